/*
 * Holds one row of the print_temp table as an object with twenty typed column properties. The
 * constructor registers the table name and every column, with its type code, in the base class.
 * Each property then reads or writes its value through the same column-name constant, so a
 * property and its registered column always share one key. RetrieveArray runs this instance's
 * retrieve SQL, either through the connection manager alone or on a caller's connection and
 * transaction, and PopulateArray turns each result row into a new object. Clone gives a separate
 * object with the same field values.
 */
namespace Pelmevia.Generated{
///<summary>
/// Class WtPrintTemp.
///</summary>
public class WtPrintTemp : Pelmevia.DataAccess.WtTableObject {
    ///<summary>
    /// Public constants.
    ///</summary>
    public const string dbTableName = "print_temp";
    /// <summary>
    /// Column names are public constants so other code can refer to the same columns. C# compiles a
    /// constant's value into every assembly that uses it, so changing one means rebuilding those
    /// callers. Each value must match the database column's spelling exactly.
    /// </summary>
    public const string cnTempPrintId = "temp_print_id";
    public const string cnPrintDate = "print_date";
    public const string cnPrintUserId = "print_user_id";
    public const string cnNdcNumber = "ndc_number";
    public const string cnName = "name";
    public const string cnForm = "form";
    public const string cnRoute = "route";
    public const string cnManufacturer = "manufacturer";
    public const string cnPackage = "package";
    public const string cnStrength = "strength";
    public const string cnClass = "class";
    public const string cnLot = "lot";
    public const string cnExpDate = "exp_date";
    public const string cnCustom1 = "custom_1";
    public const string cnCustom2 = "custom_2";
    public const string cnCustom3 = "custom_3";
    public const string cnCustom4 = "custom_4";
    public const string cnCustom5 = "custom_5";
    public const string cnCustom6 = "custom_6";
    public const string cnRecordStatus = "record_status";
    
    /// <summary>
    /// constructor
    /// </summary>
    public WtPrintTemp()
    {
        // Registers the table and then its columns in the base class. Every property below reads
        // and writes through a column registered here, so a new column needs both an AddField call
        // and a property that uses the same constant.
        this.SetTableName(dbTableName);
        // False is passed to SetIdentity and no identity column is named; WtVNDCList is the class
        // that passes true and names its ID column.
        this.SetIdentity(false);  
        this.SetIdentityColumn("");
        // The column type goes in as the ColumnType enum cast to int. That type code has to agree
        // with the accessor its property uses. Here STRING pairs with GetFieldValueAsString, so
        // temp_print_id is held as text even though it is an id.
        this.AddField(cnTempPrintId, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // print_date is the only DATE column in this table and pairs with GetFieldValueAsDateTime
        // in PrintDate.
        this.AddField(cnPrintDate, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DATE,false);
        this.AddField(cnPrintUserId, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        this.AddField(cnNdcNumber, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnName, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnForm, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnRoute, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnManufacturer, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnPackage, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnStrength, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnClass, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnLot, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // exp_date is registered as STRING, so ExpDate is a plain string and nothing in this class
        // parses or checks it as a date.
        this.AddField(cnExpDate, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnCustom1, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnCustom2, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnCustom3, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnCustom4, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnCustom5, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnCustom6, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnRecordStatus, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
    }
    
    /// <summary>
    /// TempPrintId.
    /// </summary>
    public string TempPrintId
    {
        // No value is stored in fields of this class. Every getter and setter goes through the
        // base class by column constant, so a property always reflects the field held for that
        // column.
        get { return GetFieldValueAsString(cnTempPrintId); }
        set { SetFieldValue(cnTempPrintId, value); }
    }
    /// <summary>
    /// PrintDate.
    /// </summary>
    public System.DateTime PrintDate
    {
        get { return GetFieldValueAsDateTime(cnPrintDate); }
        set { SetFieldValue(cnPrintDate, value); }
    }
    /// <summary>
    /// PrintUserId.
    /// </summary>
    public int PrintUserId
    {
        // print_user_id and record_status are the only INT columns here, and both are read through
        // GetFieldValueAsInt.
        get { return GetFieldValueAsInt(cnPrintUserId); }
        set { SetFieldValue(cnPrintUserId, value); }
    }
    /// <summary>
    /// NdcNumber.
    /// </summary>
    public string NdcNumber
    {
        get { return GetFieldValueAsString(cnNdcNumber); }
        set { SetFieldValue(cnNdcNumber, value); }
    }
    /// <summary>
    /// Name.
    /// </summary>
    public string Name
    {
        get { return GetFieldValueAsString(cnName); }
        set { SetFieldValue(cnName, value); }
    }
    /// <summary>
    /// Form.
    /// </summary>
    public string Form
    {
        get { return GetFieldValueAsString(cnForm); }
        set { SetFieldValue(cnForm, value); }
    }
    /// <summary>
    /// Route.
    /// </summary>
    public string Route
    {
        get { return GetFieldValueAsString(cnRoute); }
        set { SetFieldValue(cnRoute, value); }
    }
    /// <summary>
    /// Manufacturer.
    /// </summary>
    public string Manufacturer
    {
        get { return GetFieldValueAsString(cnManufacturer); }
        set { SetFieldValue(cnManufacturer, value); }
    }
    /// <summary>
    /// Package.
    /// </summary>
    public string Package
    {
        get { return GetFieldValueAsString(cnPackage); }
        set { SetFieldValue(cnPackage, value); }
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
    /// Class.
    /// </summary>
    public string Class
    {
        get { return GetFieldValueAsString(cnClass); }
        set { SetFieldValue(cnClass, value); }
    }
    /// <summary>
    /// Lot.
    /// </summary>
    public string Lot
    {
        get { return GetFieldValueAsString(cnLot); }
        set { SetFieldValue(cnLot, value); }
    }
    /// <summary>
    /// ExpDate.
    /// </summary>
    public string ExpDate
    {
        get { return GetFieldValueAsString(cnExpDate); }
        set { SetFieldValue(cnExpDate, value); }
    }
    /// <summary>
    /// Custom1.
    /// </summary>
    public string Custom1
    {
        get { return GetFieldValueAsString(cnCustom1); }
        set { SetFieldValue(cnCustom1, value); }
    }
    /// <summary>
    /// Custom2.
    /// </summary>
    public string Custom2
    {
        get { return GetFieldValueAsString(cnCustom2); }
        set { SetFieldValue(cnCustom2, value); }
    }
    /// <summary>
    /// Custom3.
    /// </summary>
    public string Custom3
    {
        get { return GetFieldValueAsString(cnCustom3); }
        set { SetFieldValue(cnCustom3, value); }
    }
    /// <summary>
    /// Custom4.
    /// </summary>
    public string Custom4
    {
        get { return GetFieldValueAsString(cnCustom4); }
        set { SetFieldValue(cnCustom4, value); }
    }
    /// <summary>
    /// Custom5.
    /// </summary>
    public string Custom5
    {
        get { return GetFieldValueAsString(cnCustom5); }
        set { SetFieldValue(cnCustom5, value); }
    }
    /// <summary>
    /// Custom6.
    /// </summary>
    public string Custom6
    {
        get { return GetFieldValueAsString(cnCustom6); }
        set { SetFieldValue(cnCustom6, value); }
    }
    /// <summary>
    /// RecordStatus.
    /// </summary>
    public int RecordStatus
    {
        get { return GetFieldValueAsInt(cnRecordStatus); }
        set { SetFieldValue(cnRecordStatus, value); }
    }

    // retrieve data
    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <returns></returns>
    public WtPrintTemp[] RetrieveArray()
    {
        // Gets its SQL from this instance through GetRetrieveSql and runs it without a caller
        // connection. The returned array holds new objects, never this instance.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
    }

    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <param name="sqlConn">The SqlConnection</param>
    /// <param name="sqlTran">The SqlTransaction</param>
    /// <returns></returns>
    public WtPrintTemp[] RetrieveArray(System.Data.SqlClient.SqlConnection sqlConn, System.Data.SqlClient.SqlTransaction sqlTran)
    {
        // Runs the same query on the caller's connection and inside the caller's transaction, so
        // the read joins work the caller already has open. The caller keeps ownership of both.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
    }

    /// <summary>
    /// Construct a object.
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <param name="nRow"></param>
    /// <returns></returns>
    public static WtPrintTemp PopulateObject(Pelmevia.DataAccess.WtSqlResults sqlResults, int nRow)
    {
        // Builds one object from row nRow. Nothing here checks the index, so callers pass a value
        // from 0 to RowCount-1, as PopulateArray does.
        WtPrintTemp wtPrintTemp = new WtPrintTemp();
        wtPrintTemp.Populate(sqlResults, nRow);
        return wtPrintTemp;
    }

    /// <summary>
    /// Construct an array
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <returns></returns>
    public static WtPrintTemp[] PopulateArray(Pelmevia.DataAccess.WtSqlResults sqlResults)
    {
        // The array is sized from RowCount up front, so its length always equals the row count.
        // For example, RowCount 3 gives slots 0, 1 and 2, each filled from the row with the same
        // index. RowCount 0 gives an empty array rather than null.
        WtPrintTemp[] wtPrintTempArray = new WtPrintTemp[sqlResults.RowCount];
        for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
        {
            // A new instance for every row, so each slot is a distinct object with its own
            // registered fields rather than one shared object filled again and again.
            wtPrintTempArray[nRow] = new WtPrintTemp();
            wtPrintTempArray[nRow].Populate(sqlResults, nRow);
        }
        return wtPrintTempArray;
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public WtPrintTemp Clone()
    {
        // The new instance is built first so it has the same registered columns. It is then passed
        // to CopyFields on this object, and that new instance, not this one, is returned.
        WtPrintTemp wtPrintTemp = new WtPrintTemp();
        this.CopyFields(wtPrintTemp);
        return wtPrintTemp;
    }

}
}
