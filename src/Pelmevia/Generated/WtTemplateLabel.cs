/*
 * Maps rows of the template_label table onto a typed record built on WtTableObject, with sixty-six
 * columns. The constructor registers the table, marks drug_id as the identity column and declares
 * each column's storage type. Each property then reads or writes through the base class under a
 * column-name constant, using the getter that matches the registered type: string for DB_CHAR, int
 * for DB_INT, bool for DB_BOOL, decimal for DB_MONEY and DateTime for DB_DATETIME. Reading goes
 * through RetrieveArray, which runs this instance's retrieve SQL through WtDbConnectionMgr and
 * passes the rows to PopulateArray. PopulateArray builds one fresh record per row, and Clone
 * copies every registered field into a new record.
 */
namespace Pelmevia.Generated
{
    using Pelmevia.DataAccess;
    using System.Data.SqlClient;
    
    
    public class WtTemplateLabel : WtTableObject
    {
        
        /// <summary>
        /// Passed to SetTableName. The cn constants that follow are the only link between each
        /// property and its column, so renaming a column means changing just its constant's text.
        /// </summary>
        public const string dbTableName = "template_label";
        
        /// <summary>
        /// Named in the constructor as the identity column, and also registered as an ordinary int
        /// field.
        /// </summary>
        public const string cnDrugId = "drug_id";
        
        public const string cnTemplateId = "template_id";
        
        /// <summary>
        /// Registered as DB_BOOL and read back through GetFieldValueAsBool by Editable.
        /// </summary>
        public const string cnEditable = "editable";
        
        public const string cnDrugName = "drug_name";
        
        /// <summary>
        /// Starts the serial columns: a type code, a number, and text before and after it. The code
        /// does not combine them; it only stores each column separately.
        /// </summary>
        public const string cnSerialType = "serial_type";
        
        /// <summary>
        /// The only column registered as DB_MONEY, which is why SerialNumber is exposed as decimal
        /// rather than int.
        /// </summary>
        public const string cnSerialNumber = "serial_number";
        
        public const string cnSerialPre = "serial_pre";
        
        public const string cnSerialPost = "serial_post";
        
        /// <summary>
        /// Text column. Its visibility constant is cnNdcVisible, while the lock constant in the
        /// same position of the lock group is cnNcdLocked.
        /// </summary>
        public const string cnNdcNumber = "ndc_number";
        
        public const string cnName = "name";
        
        public const string cnForm = "form";
        
        public const string cnRoute = "route";
        
        public const string cnManufacturer = "manufacturer";
        
        public const string cnPackage = "package";
        
        public const string cnStrength = "strength";
        
        /// <summary>
        /// Holds the column text class; the constant and property carry the Class prefix because
        /// class is a C# keyword.
        /// </summary>
        public const string cnClass = "class";
        
        public const string cnLot = "lot";
        
        /// <summary>
        /// The only DB_DATETIME column in this record, read through GetFieldValueAsDateTime.
        /// </summary>
        public const string cnExpDate = "exp_date";
        
        /// <summary>
        /// Registered as DB_INT next to exp_date; no arithmetic between the two appears in this
        /// record.
        /// </summary>
        public const string cnExpPlus = "exp_plus";
        
        public const string cnQuantity = "quantity";
        
        /// <summary>
        /// First of six free-text columns, custom_1 to custom_6. Matching visibility, lock and name
        /// columns below use the same digit without the underscore, for example custom1_visible.
        /// </summary>
        public const string cnCustom1 = "custom_1";
        
        public const string cnCustom2 = "custom_2";
        
        public const string cnCustom3 = "custom_3";
        
        public const string cnCustom4 = "custom_4";
        
        public const string cnCustom5 = "custom_5";
        
        public const string cnCustom6 = "custom_6";
        
        /// <summary>
        /// Same column name and int type as in WtFirms.
        /// </summary>
        public const string cnRecordStatus = "record_status";
        
        /// <summary>
        /// Start of sixteen DB_BOOL visibility columns, one per label field plus the six custom
        /// slots, each exposed through a bool property.
        /// </summary>
        public const string cnFormVisible = "form_visible";
        
        public const string cnRouteVisible = "route_visible";
        
        public const string cnManufacturerVisible = "manufacturer_visible";
        
        public const string cnPackageVisible = "package_visible";
        
        public const string cnNameVisible = "name_visible";
        
        public const string cnStrengthVisible = "strength_visible";
        
        public const string cnClassVisible = "class_visible";
        
        public const string cnNdcVisible = "ndc_visible";
        
        public const string cnLotVisible = "lot_visible";
        
        public const string cnExpVisible = "exp_visible";
        
        public const string cnCustom1Visible = "custom1_visible";
        
        public const string cnCustom2Visible = "custom2_visible";
        
        public const string cnCustom3Visible = "custom3_visible";
        
        public const string cnCustom4Visible = "custom4_visible";
        
        public const string cnCustom5Visible = "custom5_visible";
        
        public const string cnCustom6Visible = "custom6_visible";
        
        /// <summary>
        /// Start of the sixteen matching DB_BOOL lock columns, laid out in the same order as the
        /// visibility group.
        /// </summary>
        public const string cnFormLocked = "form_locked";
        
        public const string cnRouteLocked = "route_locked";
        
        public const string cnManufacturerLocked = "manufacturer_locked";
        
        public const string cnPackageLocked = "package_locked";
        
        public const string cnNameLocked = "name_locked";
        
        public const string cnStrengthLocked = "strength_locked";
        
        public const string cnClassLocked = "class_locked";
        
        /// <summary>
        /// Column text ncd_locked, differing from ndc_visible in the visibility group. Lookups work
        /// only with the exact string here, so use cnNcdLocked or the NcdLocked property as they
        /// stand.
        /// </summary>
        public const string cnNcdLocked = "ncd_locked";
        
        public const string cnLotLocked = "lot_locked";
        
        public const string cnExpLocked = "exp_locked";
        
        public const string cnCustom1Locked = "custom1_locked";
        
        public const string cnCustom2Locked = "custom2_locked";
        
        public const string cnCustom3Locked = "custom3_locked";
        
        public const string cnCustom4Locked = "custom4_locked";
        
        public const string cnCustom5Locked = "custom5_locked";
        
        public const string cnCustom6Locked = "custom6_locked";
        
        /// <summary>
        /// Six text columns, custom1_name to custom6_name, stored alongside the custom value
        /// columns.
        /// </summary>
        public const string cnCustom1Name = "custom1_name";
        
        public const string cnCustom2Name = "custom2_name";
        
        public const string cnCustom3Name = "custom3_name";
        
        public const string cnCustom4Name = "custom4_name";
        
        public const string cnCustom5Name = "custom5_name";
        
        public const string cnCustom6Name = "custom6_name";
        
        /// <summary>
        /// Plain text column registered last.
        /// </summary>
        public const string cnDefaultPrinter = "default_printer";
        
        /// <summary>
        /// Every accessor depends on the field being registered here, so a new column needs a
        /// constant, an AddField call with the right WtFieldType and a property that uses the
        /// matching typed getter. All fields are added with false as the third argument.
        /// </summary>
        public WtTemplateLabel()
        {
            SetTableName(dbTableName);
            // Unlike WtFirms, identity is switched on here and tied to drug_id by the next call;
            // the two settings go together.
            SetIdentity(true);
            SetIdentityColumn(cnDrugId);
            AddField(cnDrugId, WtFieldType.DB_INT, false);
            AddField(cnTemplateId, WtFieldType.DB_INT, false);
            AddField(cnEditable, WtFieldType.DB_BOOL, false);
            AddField(cnDrugName, WtFieldType.DB_CHAR, false);
            AddField(cnSerialType, WtFieldType.DB_INT, false);
            // DB_MONEY matches the GetFieldValueAsDecimal getter used by SerialNumber; registering
            // it as DB_INT would not match that getter.
            AddField(cnSerialNumber, WtFieldType.DB_MONEY, false);
            AddField(cnSerialPre, WtFieldType.DB_CHAR, false);
            AddField(cnSerialPost, WtFieldType.DB_CHAR, false);
            AddField(cnNdcNumber, WtFieldType.DB_CHAR, false);
            AddField(cnName, WtFieldType.DB_CHAR, false);
            AddField(cnForm, WtFieldType.DB_CHAR, false);
            AddField(cnRoute, WtFieldType.DB_CHAR, false);
            AddField(cnManufacturer, WtFieldType.DB_CHAR, false);
            AddField(cnPackage, WtFieldType.DB_CHAR, false);
            AddField(cnStrength, WtFieldType.DB_CHAR, false);
            AddField(cnClass, WtFieldType.DB_CHAR, false);
            AddField(cnLot, WtFieldType.DB_CHAR, false);
            // Paired with the DateTime getter in ExpDate.
            AddField(cnExpDate, WtFieldType.DB_DATETIME, false);
            AddField(cnExpPlus, WtFieldType.DB_INT, false);
            AddField(cnQuantity, WtFieldType.DB_INT, false);
            AddField(cnCustom1, WtFieldType.DB_CHAR, false);
            AddField(cnCustom2, WtFieldType.DB_CHAR, false);
            AddField(cnCustom3, WtFieldType.DB_CHAR, false);
            AddField(cnCustom4, WtFieldType.DB_CHAR, false);
            AddField(cnCustom5, WtFieldType.DB_CHAR, false);
            AddField(cnCustom6, WtFieldType.DB_CHAR, false);
            AddField(cnRecordStatus, WtFieldType.DB_INT, false);
            // The visibility flags are registered in the same order as their constants.
            AddField(cnFormVisible, WtFieldType.DB_BOOL, false);
            AddField(cnRouteVisible, WtFieldType.DB_BOOL, false);
            AddField(cnManufacturerVisible, WtFieldType.DB_BOOL, false);
            AddField(cnPackageVisible, WtFieldType.DB_BOOL, false);
            AddField(cnNameVisible, WtFieldType.DB_BOOL, false);
            AddField(cnStrengthVisible, WtFieldType.DB_BOOL, false);
            AddField(cnClassVisible, WtFieldType.DB_BOOL, false);
            AddField(cnNdcVisible, WtFieldType.DB_BOOL, false);
            AddField(cnLotVisible, WtFieldType.DB_BOOL, false);
            AddField(cnExpVisible, WtFieldType.DB_BOOL, false);
            AddField(cnCustom1Visible, WtFieldType.DB_BOOL, false);
            AddField(cnCustom2Visible, WtFieldType.DB_BOOL, false);
            AddField(cnCustom3Visible, WtFieldType.DB_BOOL, false);
            AddField(cnCustom4Visible, WtFieldType.DB_BOOL, false);
            AddField(cnCustom5Visible, WtFieldType.DB_BOOL, false);
            AddField(cnCustom6Visible, WtFieldType.DB_BOOL, false);
            // The lock flags follow in the same sequence as the visibility flags, including
            // cnNcdLocked in the NDC position.
            AddField(cnFormLocked, WtFieldType.DB_BOOL, false);
            AddField(cnRouteLocked, WtFieldType.DB_BOOL, false);
            AddField(cnManufacturerLocked, WtFieldType.DB_BOOL, false);
            AddField(cnPackageLocked, WtFieldType.DB_BOOL, false);
            AddField(cnNameLocked, WtFieldType.DB_BOOL, false);
            AddField(cnStrengthLocked, WtFieldType.DB_BOOL, false);
            AddField(cnClassLocked, WtFieldType.DB_BOOL, false);
            AddField(cnNcdLocked, WtFieldType.DB_BOOL, false);
            AddField(cnLotLocked, WtFieldType.DB_BOOL, false);
            AddField(cnExpLocked, WtFieldType.DB_BOOL, false);
            AddField(cnCustom1Locked, WtFieldType.DB_BOOL, false);
            AddField(cnCustom2Locked, WtFieldType.DB_BOOL, false);
            AddField(cnCustom3Locked, WtFieldType.DB_BOOL, false);
            AddField(cnCustom4Locked, WtFieldType.DB_BOOL, false);
            AddField(cnCustom5Locked, WtFieldType.DB_BOOL, false);
            AddField(cnCustom6Locked, WtFieldType.DB_BOOL, false);
            // The custom-name columns and the default printer close the registration as text
            // fields.
            AddField(cnCustom1Name, WtFieldType.DB_CHAR, false);
            AddField(cnCustom2Name, WtFieldType.DB_CHAR, false);
            AddField(cnCustom3Name, WtFieldType.DB_CHAR, false);
            AddField(cnCustom4Name, WtFieldType.DB_CHAR, false);
            AddField(cnCustom5Name, WtFieldType.DB_CHAR, false);
            AddField(cnCustom6Name, WtFieldType.DB_CHAR, false);
            AddField(cnDefaultPrinter, WtFieldType.DB_CHAR, false);
        }
        
        /// <summary>
        /// Reads and writes drug_id like any other int column, even though it is also the
        /// registered identity column.
        /// </summary>
        public int DrugId
        {
            get
            {
                return this.GetFieldValueAsInt(cnDrugId);
            }
            set
            {
                this.SetFieldValue(cnDrugId, value);
            }
        }
        
        /// <summary>
        /// Int pass-through for template_id.
        /// </summary>
        public int TemplateId
        {
            get
            {
                return this.GetFieldValueAsInt(cnTemplateId);
            }
            set
            {
                this.SetFieldValue(cnTemplateId, value);
            }
        }
        
        /// <summary>
        /// Bool pass-through backed by the DB_BOOL editable column.
        /// </summary>
        public bool Editable
        {
            get
            {
                return this.GetFieldValueAsBool(cnEditable);
            }
            set
            {
                this.SetFieldValue(cnEditable, value);
            }
        }
        
        public string DrugName
        {
            get
            {
                return this.GetFieldValueAsString(cnDrugName);
            }
            set
            {
                this.SetFieldValue(cnDrugName, value);
            }
        }
        
        /// <summary>
        /// Int code stored as is; this record attaches no meaning to its values.
        /// </summary>
        public int SerialType
        {
            get
            {
                return this.GetFieldValueAsInt(cnSerialType);
            }
            set
            {
                this.SetFieldValue(cnSerialType, value);
            }
        }
        
        /// <summary>
        /// Exposed as decimal because the column is registered as DB_MONEY, so values set here go
        /// through SetFieldValue as decimals.
        /// </summary>
        public decimal SerialNumber
        {
            get
            {
                return this.GetFieldValueAsDecimal(cnSerialNumber);
            }
            set
            {
                this.SetFieldValue(cnSerialNumber, value);
            }
        }
        
        /// <summary>
        /// Text placed before the serial number, stored as its own column.
        /// </summary>
        public string SerialPre
        {
            get
            {
                return this.GetFieldValueAsString(cnSerialPre);
            }
            set
            {
                this.SetFieldValue(cnSerialPre, value);
            }
        }
        
        /// <summary>
        /// Text placed after the serial number, stored separately like SerialPre.
        /// </summary>
        public string SerialPost
        {
            get
            {
                return this.GetFieldValueAsString(cnSerialPost);
            }
            set
            {
                this.SetFieldValue(cnSerialPost, value);
            }
        }
        
        /// <summary>
        /// Its visibility flag is NdcVisible and the lock flag in the same position is NcdLocked.
        /// </summary>
        public string NdcNumber
        {
            get
            {
                return this.GetFieldValueAsString(cnNdcNumber);
            }
            set
            {
                this.SetFieldValue(cnNdcNumber, value);
            }
        }
        
        public string Name
        {
            get
            {
                return this.GetFieldValueAsString(cnName);
            }
            set
            {
                this.SetFieldValue(cnName, value);
            }
        }
        
        public string Form
        {
            get
            {
                return this.GetFieldValueAsString(cnForm);
            }
            set
            {
                this.SetFieldValue(cnForm, value);
            }
        }
        
        public string Route
        {
            get
            {
                return this.GetFieldValueAsString(cnRoute);
            }
            set
            {
                this.SetFieldValue(cnRoute, value);
            }
        }
        
        public string Manufacturer
        {
            get
            {
                return this.GetFieldValueAsString(cnManufacturer);
            }
            set
            {
                this.SetFieldValue(cnManufacturer, value);
            }
        }
        
        public string Package
        {
            get
            {
                return this.GetFieldValueAsString(cnPackage);
            }
            set
            {
                this.SetFieldValue(cnPackage, value);
            }
        }
        
        public string Strength
        {
            get
            {
                return this.GetFieldValueAsString(cnStrength);
            }
            set
            {
                this.SetFieldValue(cnStrength, value);
            }
        }
        
        /// <summary>
        /// Reads the class column; the property name matches the constant prefix.
        /// </summary>
        public string Class
        {
            get
            {
                return this.GetFieldValueAsString(cnClass);
            }
            set
            {
                this.SetFieldValue(cnClass, value);
            }
        }
        
        public string Lot
        {
            get
            {
                return this.GetFieldValueAsString(cnLot);
            }
            set
            {
                this.SetFieldValue(cnLot, value);
            }
        }
        
        /// <summary>
        /// DateTime pass-through for exp_date, the record's only date value.
        /// </summary>
        public System.DateTime ExpDate
        {
            get
            {
                return this.GetFieldValueAsDateTime(cnExpDate);
            }
            set
            {
                this.SetFieldValue(cnExpDate, value);
            }
        }
        
        /// <summary>
        /// Int stored beside ExpDate; nothing in this record derives one from the other.
        /// </summary>
        public int ExpPlus
        {
            get
            {
                return this.GetFieldValueAsInt(cnExpPlus);
            }
            set
            {
                this.SetFieldValue(cnExpPlus, value);
            }
        }
        
        /// <summary>
        /// Int pass-through for quantity.
        /// </summary>
        public int Quantity
        {
            get
            {
                return this.GetFieldValueAsInt(cnQuantity);
            }
            set
            {
                this.SetFieldValue(cnQuantity, value);
            }
        }
        
        /// <summary>
        /// Custom1 to Custom6 are identical string pass-throughs, each tied by its digit to a
        /// visibility flag, a lock flag and a name column further down.
        /// </summary>
        public string Custom1
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom1);
            }
            set
            {
                this.SetFieldValue(cnCustom1, value);
            }
        }
        
        public string Custom2
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom2);
            }
            set
            {
                this.SetFieldValue(cnCustom2, value);
            }
        }
        
        public string Custom3
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom3);
            }
            set
            {
                this.SetFieldValue(cnCustom3, value);
            }
        }
        
        public string Custom4
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom4);
            }
            set
            {
                this.SetFieldValue(cnCustom4, value);
            }
        }
        
        public string Custom5
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom5);
            }
            set
            {
                this.SetFieldValue(cnCustom5, value);
            }
        }
        
        public string Custom6
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom6);
            }
            set
            {
                this.SetFieldValue(cnCustom6, value);
            }
        }
        
        /// <summary>
        /// Same int status column as WtFirms.RecordStatus.
        /// </summary>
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
        /// Visibility properties from here to Custom6Visible are bool pass-throughs over the
        /// DB_BOOL columns registered in the constructor.
        /// </summary>
        public bool FormVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnFormVisible);
            }
            set
            {
                this.SetFieldValue(cnFormVisible, value);
            }
        }
        
        public bool RouteVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnRouteVisible);
            }
            set
            {
                this.SetFieldValue(cnRouteVisible, value);
            }
        }
        
        public bool ManufacturerVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnManufacturerVisible);
            }
            set
            {
                this.SetFieldValue(cnManufacturerVisible, value);
            }
        }
        
        public bool PackageVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnPackageVisible);
            }
            set
            {
                this.SetFieldValue(cnPackageVisible, value);
            }
        }
        
        public bool NameVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnNameVisible);
            }
            set
            {
                this.SetFieldValue(cnNameVisible, value);
            }
        }
        
        public bool StrengthVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnStrengthVisible);
            }
            set
            {
                this.SetFieldValue(cnStrengthVisible, value);
            }
        }
        
        public bool ClassVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnClassVisible);
            }
            set
            {
                this.SetFieldValue(cnClassVisible, value);
            }
        }
        
        /// <summary>
        /// Reads ndc_visible; compare with NcdLocked, which reads ncd_locked.
        /// </summary>
        public bool NdcVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnNdcVisible);
            }
            set
            {
                this.SetFieldValue(cnNdcVisible, value);
            }
        }
        
        public bool LotVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnLotVisible);
            }
            set
            {
                this.SetFieldValue(cnLotVisible, value);
            }
        }
        
        public bool ExpVisible
        {
            get
            {
                return this.GetFieldValueAsBool(cnExpVisible);
            }
            set
            {
                this.SetFieldValue(cnExpVisible, value);
            }
        }
        
        /// <summary>
        /// Custom1Visible to Custom6Visible follow the same index as Custom1 to Custom6.
        /// </summary>
        public bool Custom1Visible
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom1Visible);
            }
            set
            {
                this.SetFieldValue(cnCustom1Visible, value);
            }
        }
        
        public bool Custom2Visible
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom2Visible);
            }
            set
            {
                this.SetFieldValue(cnCustom2Visible, value);
            }
        }
        
        public bool Custom3Visible
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom3Visible);
            }
            set
            {
                this.SetFieldValue(cnCustom3Visible, value);
            }
        }
        
        public bool Custom4Visible
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom4Visible);
            }
            set
            {
                this.SetFieldValue(cnCustom4Visible, value);
            }
        }
        
        public bool Custom5Visible
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom5Visible);
            }
            set
            {
                this.SetFieldValue(cnCustom5Visible, value);
            }
        }
        
        public bool Custom6Visible
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom6Visible);
            }
            set
            {
                this.SetFieldValue(cnCustom6Visible, value);
            }
        }
        
        /// <summary>
        /// Lock properties from here to Custom6Locked are bool pass-throughs over the lock columns.
        /// </summary>
        public bool FormLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnFormLocked);
            }
            set
            {
                this.SetFieldValue(cnFormLocked, value);
            }
        }
        
        public bool RouteLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnRouteLocked);
            }
            set
            {
                this.SetFieldValue(cnRouteLocked, value);
            }
        }
        
        public bool ManufacturerLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnManufacturerLocked);
            }
            set
            {
                this.SetFieldValue(cnManufacturerLocked, value);
            }
        }
        
        public bool PackageLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnPackageLocked);
            }
            set
            {
                this.SetFieldValue(cnPackageLocked, value);
            }
        }
        
        public bool NameLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnNameLocked);
            }
            set
            {
                this.SetFieldValue(cnNameLocked, value);
            }
        }
        
        public bool StrengthLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnStrengthLocked);
            }
            set
            {
                this.SetFieldValue(cnStrengthLocked, value);
            }
        }
        
        public bool ClassLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnClassLocked);
            }
            set
            {
                this.SetFieldValue(cnClassLocked, value);
            }
        }
        
        /// <summary>
        /// Reads the column named ncd_locked; the property name keeps that spelling.
        /// </summary>
        public bool NcdLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnNcdLocked);
            }
            set
            {
                this.SetFieldValue(cnNcdLocked, value);
            }
        }
        
        public bool LotLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnLotLocked);
            }
            set
            {
                this.SetFieldValue(cnLotLocked, value);
            }
        }
        
        public bool ExpLocked
        {
            get
            {
                return this.GetFieldValueAsBool(cnExpLocked);
            }
            set
            {
                this.SetFieldValue(cnExpLocked, value);
            }
        }
        
        /// <summary>
        /// Custom1Locked to Custom6Locked follow the same index as the custom value and visibility
        /// properties.
        /// </summary>
        public bool Custom1Locked
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom1Locked);
            }
            set
            {
                this.SetFieldValue(cnCustom1Locked, value);
            }
        }
        
        public bool Custom2Locked
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom2Locked);
            }
            set
            {
                this.SetFieldValue(cnCustom2Locked, value);
            }
        }
        
        public bool Custom3Locked
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom3Locked);
            }
            set
            {
                this.SetFieldValue(cnCustom3Locked, value);
            }
        }
        
        public bool Custom4Locked
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom4Locked);
            }
            set
            {
                this.SetFieldValue(cnCustom4Locked, value);
            }
        }
        
        public bool Custom5Locked
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom5Locked);
            }
            set
            {
                this.SetFieldValue(cnCustom5Locked, value);
            }
        }
        
        public bool Custom6Locked
        {
            get
            {
                return this.GetFieldValueAsBool(cnCustom6Locked);
            }
            set
            {
                this.SetFieldValue(cnCustom6Locked, value);
            }
        }
        
        /// <summary>
        /// Custom1Name to Custom6Name are string pass-throughs over the custom name columns.
        /// </summary>
        public string Custom1Name
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom1Name);
            }
            set
            {
                this.SetFieldValue(cnCustom1Name, value);
            }
        }
        
        public string Custom2Name
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom2Name);
            }
            set
            {
                this.SetFieldValue(cnCustom2Name, value);
            }
        }
        
        public string Custom3Name
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom3Name);
            }
            set
            {
                this.SetFieldValue(cnCustom3Name, value);
            }
        }
        
        public string Custom4Name
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom4Name);
            }
            set
            {
                this.SetFieldValue(cnCustom4Name, value);
            }
        }
        
        public string Custom5Name
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom5Name);
            }
            set
            {
                this.SetFieldValue(cnCustom5Name, value);
            }
        }
        
        public string Custom6Name
        {
            get
            {
                return this.GetFieldValueAsString(cnCustom6Name);
            }
            set
            {
                this.SetFieldValue(cnCustom6Name, value);
            }
        }
        
        /// <summary>
        /// Text pass-through for default_printer, the last registered column.
        /// </summary>
        public string DefaultPrinter
        {
            get
            {
                return this.GetFieldValueAsString(cnDefaultPrinter);
            }
            set
            {
                this.SetFieldValue(cnDefaultPrinter, value);
            }
        }
        
        /// <summary>
        /// Runs the SQL from this instance's GetRetrieveSql through the connection manager and
        /// returns new records built from the rows; this instance is not refilled.
        /// </summary>
        public WtTemplateLabel[] RetrieveArray()
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(this.GetRetrieveSql()));
        }
        
        /// <summary>
        /// Does the same on the caller's connection and transaction, so the read shares them
        /// instead of going through the parameterless ExecuteSql call.
        /// </summary>
        public WtTemplateLabel[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
        {
            return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, this.GetRetrieveSql()));
        }
        
        /// <summary>
        /// Builds one record from row nRow; the row index is passed on unchecked.
        /// </summary>
        public static WtTemplateLabel PopulateObject(WtSqlResults sqlResults, int nRow)
        {
            WtTemplateLabel wtTemplateLabel = new WtTemplateLabel();
            wtTemplateLabel.Populate(sqlResults, nRow);
            return wtTemplateLabel;
        }
        
        /// <summary>
        /// Sizes the array from RowCount and fills element i from row i. Each element is a new
        /// instance, so its sixty-six fields are registered before Populate runs. For example,
        /// RowCount 3 gives elements from rows 0, 1 and 2, and zero rows give an empty array, never
        /// null.
        /// </summary>
        public static WtTemplateLabel[] PopulateArray(WtSqlResults sqlResults)
        {
            WtTemplateLabel[] result = new WtTemplateLabel[sqlResults.RowCount];
            for (int i = 0; i < sqlResults.RowCount; i++)
            {
                result[i] = new WtTemplateLabel();
                result[i].Populate(sqlResults, i);
            }
            return result;
        }
        
        /// <summary>
        /// The copy is constructed first so its field set and identity settings exist, then
        /// CopyFields writes this record's values into it.
        /// </summary>
        public WtTemplateLabel Clone()
        {
            WtTemplateLabel wtTemplateLabel = new WtTemplateLabel();
            this.CopyFields(wtTemplateLabel);
            return wtTemplateLabel;
        }
    }
}
