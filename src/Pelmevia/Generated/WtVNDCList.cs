/*
 * Holds one row of vNDCList as an object with twenty typed properties; this is the only class in
 * this set registered with an identity column, ID. The constructor registers that identity and
 * every column with its type code in the base class, and each property reads and writes its value
 * by the matching constant. RetrieveArray runs this instance's retrieve SQL, either alone or on a
 * caller's connection and transaction, and PopulateArray turns each result row into a new object.
 * Clone returns a separate object with the same field values.
 */
namespace Pelmevia.Generated{
///<summary>
/// Class WtVNDCList.
///</summary>
public class WtVNDCList : Pelmevia.DataAccess.WtTableObject {
    ///<summary>
    /// Public constants.
    ///</summary>
    public const string dbTableName = "vNDCList";
    /// <summary>
    /// These names are upper case and must match the source columns exactly. As compile-time
    /// constants, their values are built into callers, so a rename needs those callers rebuilt.
    /// </summary>
    public const string cnId = "ID";
    public const string cnProductndc = "PRODUCTNDC";
    public const string cnNdcpackagecode = "NDCPACKAGECODE";
    public const string cnPackagedescription = "PACKAGEDESCRIPTION";
    public const string cnProducttypename = "PRODUCTTYPENAME";
    public const string cnProprietaryname = "PROPRIETARYNAME";
    public const string cnProprietarynamesuffix = "PROPRIETARYNAMESUFFIX";
    public const string cnNonproprietaryname = "NONPROPRIETARYNAME";
    public const string cnDosageformname = "DOSAGEFORMNAME";
    public const string cnRoutename = "ROUTENAME";
    public const string cnStartmarketingdate = "STARTMARKETINGDATE";
    public const string cnEndmarketingdate = "ENDMARKETINGDATE";
    public const string cnMarketingcategoryname = "MARKETINGCATEGORYNAME";
    public const string cnApplicationnumber = "APPLICATIONNUMBER";
    public const string cnLabelername = "LABELERNAME";
    public const string cnSubstancename = "SUBSTANCENAME";
    public const string cnStrength = "STRENGTH";
    public const string cnPharmClasses = "PHARM_CLASSES";
    public const string cnDeaschedule = "DEASCHEDULE";
    public const string cnNumberonly = "NUMBERONLY";
    
    /// <summary>
    /// constructor
    /// </summary>
    public WtVNDCList()
    {
        this.SetTableName(dbTableName);
        // This is the only class here that passes true to SetIdentity.
        this.SetIdentity(true);  
        // The identity column is given as the literal "ID" rather than cnId. Both hold the same
        // text, so renaming the column means changing both places.
        this.SetIdentityColumn("ID");
        // ID is still registered as an ordinary INT field, so Id can be read after a retrieve and
        // also has a setter.
        this.AddField(cnId, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        this.AddField(cnProductndc, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // NDCPACKAGECODE and PRODUCTNDC are both strings, so any leading zeros and dashes are kept
        // as stored.
        this.AddField(cnNdcpackagecode, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnPackagedescription, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnProducttypename, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnProprietaryname, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnProprietarynamesuffix, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnNonproprietaryname, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnDosageformname, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnRoutename, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // Both marketing-date columns are registered as STRING. Startmarketingdate and
        // Endmarketingdate therefore return raw text, and no date parsing happens in this class.
        this.AddField(cnStartmarketingdate, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnEndmarketingdate, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnMarketingcategoryname, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnApplicationnumber, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnLabelername, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnSubstancename, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // STRENGTH is text here, and nothing in this class splits out a number or unit.
        this.AddField(cnStrength, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnPharmClasses, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnDeaschedule, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // NUMBERONLY is registered as STRING, so Numberonly returns text, not a numeric type.
        this.AddField(cnNumberonly, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
    }
    
    /// <summary>
    /// Id.
    /// </summary>
    public int Id
    {
        // Id reads ID through GetFieldValueAsInt, which matches the INT type code it was
        // registered with.
        get { return GetFieldValueAsInt(cnId); }
        set { SetFieldValue(cnId, value); }
    }
    /// <summary>
    /// Productndc.
    /// </summary>
    public string Productndc
    {
        get { return GetFieldValueAsString(cnProductndc); }
        set { SetFieldValue(cnProductndc, value); }
    }
    /// <summary>
    /// Ndcpackagecode.
    /// </summary>
    public string Ndcpackagecode
    {
        get { return GetFieldValueAsString(cnNdcpackagecode); }
        set { SetFieldValue(cnNdcpackagecode, value); }
    }
    /// <summary>
    /// Packagedescription.
    /// </summary>
    public string Packagedescription
    {
        get { return GetFieldValueAsString(cnPackagedescription); }
        set { SetFieldValue(cnPackagedescription, value); }
    }
    /// <summary>
    /// Producttypename.
    /// </summary>
    public string Producttypename
    {
        get { return GetFieldValueAsString(cnProducttypename); }
        set { SetFieldValue(cnProducttypename, value); }
    }
    /// <summary>
    /// Proprietaryname.
    /// </summary>
    public string Proprietaryname
    {
        get { return GetFieldValueAsString(cnProprietaryname); }
        set { SetFieldValue(cnProprietaryname, value); }
    }
    /// <summary>
    /// Proprietarynamesuffix.
    /// </summary>
    public string Proprietarynamesuffix
    {
        get { return GetFieldValueAsString(cnProprietarynamesuffix); }
        set { SetFieldValue(cnProprietarynamesuffix, value); }
    }
    /// <summary>
    /// Nonproprietaryname.
    /// </summary>
    public string Nonproprietaryname
    {
        get { return GetFieldValueAsString(cnNonproprietaryname); }
        set { SetFieldValue(cnNonproprietaryname, value); }
    }
    /// <summary>
    /// Dosageformname.
    /// </summary>
    public string Dosageformname
    {
        get { return GetFieldValueAsString(cnDosageformname); }
        set { SetFieldValue(cnDosageformname, value); }
    }
    /// <summary>
    /// Routename.
    /// </summary>
    public string Routename
    {
        get { return GetFieldValueAsString(cnRoutename); }
        set { SetFieldValue(cnRoutename, value); }
    }
    /// <summary>
    /// Startmarketingdate.
    /// </summary>
    public string Startmarketingdate
    {
        get { return GetFieldValueAsString(cnStartmarketingdate); }
        set { SetFieldValue(cnStartmarketingdate, value); }
    }
    /// <summary>
    /// Endmarketingdate.
    /// </summary>
    public string Endmarketingdate
    {
        get { return GetFieldValueAsString(cnEndmarketingdate); }
        set { SetFieldValue(cnEndmarketingdate, value); }
    }
    /// <summary>
    /// Marketingcategoryname.
    /// </summary>
    public string Marketingcategoryname
    {
        get { return GetFieldValueAsString(cnMarketingcategoryname); }
        set { SetFieldValue(cnMarketingcategoryname, value); }
    }
    /// <summary>
    /// Applicationnumber.
    /// </summary>
    public string Applicationnumber
    {
        get { return GetFieldValueAsString(cnApplicationnumber); }
        set { SetFieldValue(cnApplicationnumber, value); }
    }
    /// <summary>
    /// Labelername.
    /// </summary>
    public string Labelername
    {
        get { return GetFieldValueAsString(cnLabelername); }
        set { SetFieldValue(cnLabelername, value); }
    }
    /// <summary>
    /// Substancename.
    /// </summary>
    public string Substancename
    {
        get { return GetFieldValueAsString(cnSubstancename); }
        set { SetFieldValue(cnSubstancename, value); }
    }
    /// <summary>
    /// Strength.
    /// </summary>
    public string Strength
    {
        get { return GetFieldValueAsString(cnStrength); }
        set { SetFieldValue(cnStrength, value); }
    }
    /// <summary>
    /// PharmClasses.
    /// </summary>
    public string PharmClasses
    {
        get { return GetFieldValueAsString(cnPharmClasses); }
        set { SetFieldValue(cnPharmClasses, value); }
    }
    /// <summary>
    /// Deaschedule.
    /// </summary>
    public string Deaschedule
    {
        get { return GetFieldValueAsString(cnDeaschedule); }
        set { SetFieldValue(cnDeaschedule, value); }
    }
    /// <summary>
    /// Numberonly.
    /// </summary>
    public string Numberonly
    {
        get { return GetFieldValueAsString(cnNumberonly); }
        set { SetFieldValue(cnNumberonly, value); }
    }

    // retrieve data
    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <returns></returns>
    public WtVNDCList[] RetrieveArray()
    {
        // Gets the query from GetRetrieveSql on this instance and runs it through
        // WtDbConnectionMgr without a caller connection, returning new objects.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
    }

    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <param name="sqlConn">The SqlConnection</param>
    /// <param name="sqlTran">The SqlTransaction</param>
    /// <returns></returns>
    public WtVNDCList[] RetrieveArray(System.Data.SqlClient.SqlConnection sqlConn, System.Data.SqlClient.SqlTransaction sqlTran)
    {
        // Runs on the caller's connection and transaction so the read joins the caller's open
        // transaction. The caller keeps ownership of both.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
    }

    /// <summary>
    /// Construct a object.
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <param name="nRow"></param>
    /// <returns></returns>
    public static WtVNDCList PopulateObject(Pelmevia.DataAccess.WtSqlResults sqlResults, int nRow)
    {
        // Fills one object from row nRow with no index check, so callers keep nRow from 0 to
        // RowCount-1.
        WtVNDCList wtVNDCList = new WtVNDCList();
        wtVNDCList.Populate(sqlResults, nRow);
        return wtVNDCList;
    }

    /// <summary>
    /// Construct an array
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <returns></returns>
    public static WtVNDCList[] PopulateArray(Pelmevia.DataAccess.WtSqlResults sqlResults)
    {
        // The array is sized from RowCount, so its length always matches. For example, RowCount 5
        // fills slots 0 to 4 in row order, and RowCount 0 returns an empty array, not null.
        WtVNDCList[] wtVNDCListArray = new WtVNDCList[sqlResults.RowCount];
        for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
        {
            // Each row gets its own new object, whose constructor registers the identity setting
            // and all twenty columns again.
            wtVNDCListArray[nRow] = new WtVNDCList();
            wtVNDCListArray[nRow].Populate(sqlResults, nRow);
        }
        return wtVNDCListArray;
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public WtVNDCList Clone()
    {
        // The copy is constructed first so it has the same identity setting and columns. It is
        // then passed to CopyFields on this object and returned.
        WtVNDCList wtVNDCList = new WtVNDCList();
        this.CopyFields(wtVNDCList);
        return wtVNDCList;
    }

}
}
