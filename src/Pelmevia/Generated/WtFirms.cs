/*
 * Maps rows of the firms table onto a typed record built on WtTableObject. The constructor
 * registers the table name, turns identity handling off and declares thirteen columns with their
 * storage types. Every property then reads or writes its value through the base class, keyed by a
 * column-name constant. RetrieveArray runs the SQL that this instance produces through
 * WtDbConnectionMgr and hands the results to PopulateArray, which builds one fresh record per row.
 * Clone copies the registered fields into a new record.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess;
    using System.Data.SqlClient;
    
    
    public class WtFirms : WtTableObject
    {
        
        /// <summary>
        /// Passed to SetTableName in the constructor; the column constants below are the keys
        /// shared by AddField and every property accessor.
        /// </summary>
        public const string dbTableName = "firms";
        
        public const string cnLabelCode = "label_code";
        
        public const string cnFirmName = "firm_name";
        
        public const string cnAddressHeader = "address_header";
        
        public const string cnStreet = "street";
        
        public const string cnPoBox = "po_box";
        
        public const string cnForeignAddress = "foreign_address";
        
        public const string cnCity = "city";
        
        public const string cnState = "state";
        
        public const string cnZip = "zip";
        
        public const string cnProvince = "province";
        
        public const string cnCountry = "country";
        
        public const string cnDateAdded = "date_added";
        
        public const string cnRecordStatus = "record_status";
        
        /// <summary>
        /// Every accessor looks up its value by column name, so a column is only usable once it is
        /// registered here. Adding a column takes three matching pieces: a constant, an AddField
        /// call and a property using that constant. All thirteen columns are added with false as
        /// the third argument. No column is marked as identity here, unlike WtTemplateLabel, which
        /// marks drug_id.
        /// </summary>
        public WtFirms()
        {
            SetTableName(dbTableName);
            SetIdentity(false);
            SetIdentityColumn("");
            AddField(cnLabelCode, WtFieldType.DB_CHAR, false);
            AddField(cnFirmName, WtFieldType.DB_CHAR, false);
            AddField(cnAddressHeader, WtFieldType.DB_CHAR, false);
            AddField(cnStreet, WtFieldType.DB_CHAR, false);
            AddField(cnPoBox, WtFieldType.DB_CHAR, false);
            AddField(cnForeignAddress, WtFieldType.DB_CHAR, false);
            AddField(cnCity, WtFieldType.DB_CHAR, false);
            AddField(cnState, WtFieldType.DB_CHAR, false);
            AddField(cnZip, WtFieldType.DB_CHAR, false);
            AddField(cnProvince, WtFieldType.DB_CHAR, false);
            AddField(cnCountry, WtFieldType.DB_CHAR, false);
            // The only date column, registered as DB_DATETIME to match the GetFieldValueAsDateTime
            // getter used by DateAdded.
            AddField(cnDateAdded, WtFieldType.DB_DATETIME, false);
            AddField(cnRecordStatus, WtFieldType.DB_INT, false);
        }
        
        /// <summary>
        /// Each string property is a pass-through: the getter converts the stored value with
        /// GetFieldValueAsString and the setter hands the value to SetFieldValue under the same
        /// constant.
        /// </summary>
        public string LabelCode
        {
            get
            {
                return this.GetFieldValueAsString(cnLabelCode);
            }
            set
            {
                this.SetFieldValue(cnLabelCode, value);
            }
        }
        
        public string FirmName
        {
            get
            {
                return this.GetFieldValueAsString(cnFirmName);
            }
            set
            {
                this.SetFieldValue(cnFirmName, value);
            }
        }
        
        public string AddressHeader
        {
            get
            {
                return this.GetFieldValueAsString(cnAddressHeader);
            }
            set
            {
                this.SetFieldValue(cnAddressHeader, value);
            }
        }
        
        public string Street
        {
            get
            {
                return this.GetFieldValueAsString(cnStreet);
            }
            set
            {
                this.SetFieldValue(cnStreet, value);
            }
        }
        
        public string PoBox
        {
            get
            {
                return this.GetFieldValueAsString(cnPoBox);
            }
            set
            {
                this.SetFieldValue(cnPoBox, value);
            }
        }
        
        public string ForeignAddress
        {
            get
            {
                return this.GetFieldValueAsString(cnForeignAddress);
            }
            set
            {
                this.SetFieldValue(cnForeignAddress, value);
            }
        }
        
        public string City
        {
            get
            {
                return this.GetFieldValueAsString(cnCity);
            }
            set
            {
                this.SetFieldValue(cnCity, value);
            }
        }
        
        public string State
        {
            get
            {
                return this.GetFieldValueAsString(cnState);
            }
            set
            {
                this.SetFieldValue(cnState, value);
            }
        }
        
        public string Zip
        {
            get
            {
                return this.GetFieldValueAsString(cnZip);
            }
            set
            {
                this.SetFieldValue(cnZip, value);
            }
        }
        
        public string Province
        {
            get
            {
                return this.GetFieldValueAsString(cnProvince);
            }
            set
            {
                this.SetFieldValue(cnProvince, value);
            }
        }
        
        public string Country
        {
            get
            {
                return this.GetFieldValueAsString(cnCountry);
            }
            set
            {
                this.SetFieldValue(cnCountry, value);
            }
        }
        
        public System.DateTime DateAdded
        {
            get
            {
                return this.GetFieldValueAsDateTime(cnDateAdded);
            }
            set
            {
                this.SetFieldValue(cnDateAdded, value);
            }
        }
        
        public int RecordStatus
        {
            get
            {
                return this.GetFieldValueAsInt(cnRecordStatus);
            }
            set
            {
                this.SetFieldValue(cnRecordStatus, value);
            }
        }
        
        /// <summary>
        /// Runs the SQL from this instance's GetRetrieveSql through the connection manager and
        /// turns each returned row into a new WtFirms; this instance itself is not filled.
        /// </summary>
        public WtFirms[] RetrieveArray()
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
        }
        
        /// <summary>
        /// Does the same on the caller's connection and transaction, for reads that must share
        /// them.
        /// </summary>
        public WtFirms[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, this.GetRetrieveSql()));
        }
        
        /// <summary>
        /// Builds one record from row nRow; the index is not range-checked here.
        /// </summary>
        public static WtFirms PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtFirms wtFirms = new WtFirms();
            wtFirms.Populate(sqlResults, nRow);
            return wtFirms;
        }
        
        /// <summary>
        /// Element i is filled from row i on a new instance, so the constructor's field
        /// registration is in place before Populate runs. For example, RowCount 2 gives a
        /// two-element array from rows 0 and 1, and an empty result gives a zero-length array
        /// rather than null.
        /// </summary>
        public static WtFirms[] PopulateArray(WtSqlResults sqlResults)
        {
            WtFirms[] result = new WtFirms[sqlResults.RowCount];
            for (int i = 0; i < sqlResults.RowCount; i++)
            {
                result[i] = new WtFirms();
                result[i].Populate(sqlResults, i);
            }
            return result;
        }
        
        /// <summary>
        /// The copy starts as a freshly constructed record, so it has the full field set before
        /// CopyFields writes this record's values into it.
        /// </summary>
        public WtFirms Clone()
        {
            WtFirms wtFirms = new WtFirms();
            this.CopyFields(wtFirms);
            return wtFirms;
        }
    }
}
