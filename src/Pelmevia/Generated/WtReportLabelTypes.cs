/*
 * Holds one row of report_label_types as an object with four typed properties: an id, a display
 * order and two names. The constructor registers the table and its columns in the base class, and
 * each property reads and writes by the same constant. RetrieveArray runs this instance's retrieve
 * SQL and PopulateArray builds one new object per row. Clone returns a separate object with the
 * same field values.
 */
namespace Pelmevia.Generated{
///<summary>
/// Class WtReportLabelTypes.
///</summary>
public class WtReportLabelTypes : Pelmevia.DataAccess.WtTableObject {
    ///<summary>
    /// Public constants.
    ///</summary>
    public const string dbTableName = "report_label_types";
    public const string cnTypeId = "type_id";
    /// <summary>
    /// type_display_order is an INT, but nothing in this class sorts by it. Arrays keep the order
    /// in which the query returns the rows.
    /// </summary>
    public const string cnTypeDisplayOrder = "type_display_order";
    public const string cnTypeName = "type_name";
    public const string cnTypeDefaultName = "type_default_name";
    
    /// <summary>
    /// constructor
    /// </summary>
    public WtReportLabelTypes()
    {
        // Registered without an identity column, so TypeId is never generated here and is set like
        // any other field.
        this.SetTableName(dbTableName);
        this.SetIdentity(false);  
        this.SetIdentityColumn("");
        this.AddField(cnTypeId, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        this.AddField(cnTypeDisplayOrder, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        // type_name and type_default_name are separate strings. This class does not fall back from
        // one to the other.
        this.AddField(cnTypeName, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnTypeDefaultName, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
    }
    
    /// <summary>
    /// TypeId.
    /// </summary>
    public int TypeId
    {
        get { return GetFieldValueAsInt(cnTypeId); }
        set { SetFieldValue(cnTypeId, value); }
    }
    /// <summary>
    /// TypeDisplayOrder.
    /// </summary>
    public int TypeDisplayOrder
    {
        get { return GetFieldValueAsInt(cnTypeDisplayOrder); }
        set { SetFieldValue(cnTypeDisplayOrder, value); }
    }
    /// <summary>
    /// TypeName.
    /// </summary>
    public string TypeName
    {
        get { return GetFieldValueAsString(cnTypeName); }
        set { SetFieldValue(cnTypeName, value); }
    }
    /// <summary>
    /// TypeDefaultName.
    /// </summary>
    public string TypeDefaultName
    {
        get { return GetFieldValueAsString(cnTypeDefaultName); }
        set { SetFieldValue(cnTypeDefaultName, value); }
    }

    // retrieve data
    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <returns></returns>
    public WtReportLabelTypes[] RetrieveArray()
    {
        // Takes its query from GetRetrieveSql on this instance and returns new objects rather than
        // this one.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
    }

    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <param name="sqlConn">The SqlConnection</param>
    /// <param name="sqlTran">The SqlTransaction</param>
    /// <returns></returns>
    public WtReportLabelTypes[] RetrieveArray(System.Data.SqlClient.SqlConnection sqlConn, System.Data.SqlClient.SqlTransaction sqlTran)
    {
        // Runs within the caller's connection and transaction, which the caller keeps owning.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
    }

    /// <summary>
    /// Construct a object.
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <param name="nRow"></param>
    /// <returns></returns>
    public static WtReportLabelTypes PopulateObject(Pelmevia.DataAccess.WtSqlResults sqlResults, int nRow)
    {
        WtReportLabelTypes wtReportLabelTypes = new WtReportLabelTypes();
        wtReportLabelTypes.Populate(sqlResults, nRow);
        return wtReportLabelTypes;
    }

    /// <summary>
    /// Construct an array
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <returns></returns>
    public static WtReportLabelTypes[] PopulateArray(Pelmevia.DataAccess.WtSqlResults sqlResults)
    {
        // Length equals RowCount, with each slot filled from the row of the same index. Zero rows
        // give an empty array, not null.
        WtReportLabelTypes[] wtReportLabelTypesArray = new WtReportLabelTypes[sqlResults.RowCount];
        for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
        {
            wtReportLabelTypesArray[nRow] = new WtReportLabelTypes();
            wtReportLabelTypesArray[nRow].Populate(sqlResults, nRow);
        }
        return wtReportLabelTypesArray;
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public WtReportLabelTypes Clone()
    {
        // Constructs the copy, passes it to CopyFields on this object, and returns the copy, not
        // this instance.
        WtReportLabelTypes wtReportLabelTypes = new WtReportLabelTypes();
        this.CopyFields(wtReportLabelTypes);
        return wtReportLabelTypes;
    }

}
}
