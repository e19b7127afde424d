/*
 * Holds one row of the template_detail table, the layout of a label sheet, as an object with
 * eighteen typed properties. The constructor registers the table and each column with a STRING,
 * INT or DEC type code. Each property uses the matching base accessor, so DEC columns come back as
 * decimal values and INT columns as int values. RetrieveArray runs this instance's retrieve SQL,
 * either alone or on a caller's connection and transaction, and PopulateArray builds one new
 * object per result row. Clone returns a separate object with the same field values.
 */
namespace Pelmevia.Generated{
///<summary>
/// Class WtTemplateDetail.
///</summary>
public class WtTemplateDetail : Pelmevia.DataAccess.WtTableObject {
    ///<summary>
    /// Public constants.
    ///</summary>
    public const string dbTableName = "template_detail";
    /// <summary>
    /// Column names for template_detail must match the database spelling exactly. Being constants,
    /// their values are compiled into callers, so a rename requires rebuilding those callers too.
    /// </summary>
    public const string cnTemplateId = "template_id";
    public const string cnItemNo = "item_no";
    public const string cnItemDescription = "item_description";
    public const string cnAcross = "across";
    public const string cnDown = "down";
    public const string cnLeftMargin = "left_margin";
    public const string cnTopMargin = "top_margin";
    public const string cnLabelWidth = "label_width";
    public const string cnLabelHeight = "label_height";
    public const string cnHorizontalSpace = "horizontal_space";
    public const string cnVerticalSpace = "vertical_space";
    public const string cnPitchH = "pitch_h";
    public const string cnPitchV = "pitch_v";
    public const string cnOrientation = "orientation";
    public const string cnPageHeight = "page_height";
    public const string cnPageWidth = "page_width";
    public const string cnLabelType = "label_type";
    public const string cnRecordStatus = "record_status";
    
    /// <summary>
    /// constructor
    /// </summary>
    public WtTemplateDetail()
    {
        this.SetTableName(dbTableName);
        this.SetIdentity(false);  
        this.SetIdentityColumn("");
        // template_id is an INT, but no identity column is registered, so this class never
        // generates it; callers set TemplateId themselves.
        this.AddField(cnTemplateId, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        // item_no is registered as STRING even though it is a number-like name, so ItemNo keeps
        // any leading zeros or letters as they are.
        this.AddField(cnItemNo, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnItemDescription, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // across and down are whole-number INT columns, while every size and spacing column below
        // is DEC.
        this.AddField(cnAcross, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        this.AddField(cnDown, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        // All margin, size, spacing, pitch and page columns use DEC. This keeps their fractional
        // values exact as decimal rather than binary floating point.
        this.AddField(cnLeftMargin, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnTopMargin, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnLabelWidth, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnLabelHeight, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnHorizontalSpace, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnVerticalSpace, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnPitchH, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnPitchV, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        // orientation is an INT code. This class does not define what its values mean, and it
        // checks no range.
        this.AddField(cnOrientation, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        this.AddField(cnPageHeight, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        this.AddField(cnPageWidth, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DEC,false);
        // label_type is also a bare INT code with no range check here.
        this.AddField(cnLabelType, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        this.AddField(cnRecordStatus, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
    }
    
    /// <summary>
    /// TemplateId.
    /// </summary>
    public int TemplateId
    {
        get { return GetFieldValueAsInt(cnTemplateId); }
        set { SetFieldValue(cnTemplateId, value); }
    }
    /// <summary>
    /// ItemNo.
    /// </summary>
    public string ItemNo
    {
        get { return GetFieldValueAsString(cnItemNo); }
        set { SetFieldValue(cnItemNo, value); }
    }
    /// <summary>
    /// ItemDescription.
    /// </summary>
    public string ItemDescription
    {
        get { return GetFieldValueAsString(cnItemDescription); }
        set { SetFieldValue(cnItemDescription, value); }
    }
    /// <summary>
    /// Across.
    /// </summary>
    public int Across
    {
        get { return GetFieldValueAsInt(cnAcross); }
        set { SetFieldValue(cnAcross, value); }
    }
    /// <summary>
    /// Down.
    /// </summary>
    public int Down
    {
        get { return GetFieldValueAsInt(cnDown); }
        set { SetFieldValue(cnDown, value); }
    }
    /// <summary>
    /// LeftMargin.
    /// </summary>
    public decimal LeftMargin
    {
        // The DEC type code above and GetFieldValueAsDecimal here must agree. Changing the
        // column's type means changing the AddField call, this accessor and the property type
        // together.
        get { return GetFieldValueAsDecimal(cnLeftMargin); }
        set { SetFieldValue(cnLeftMargin, value); }
    }
    /// <summary>
    /// TopMargin.
    /// </summary>
    public decimal TopMargin
    {
        get { return GetFieldValueAsDecimal(cnTopMargin); }
        set { SetFieldValue(cnTopMargin, value); }
    }
    /// <summary>
    /// LabelWidth.
    /// </summary>
    public decimal LabelWidth
    {
        get { return GetFieldValueAsDecimal(cnLabelWidth); }
        set { SetFieldValue(cnLabelWidth, value); }
    }
    /// <summary>
    /// LabelHeight.
    /// </summary>
    public decimal LabelHeight
    {
        get { return GetFieldValueAsDecimal(cnLabelHeight); }
        set { SetFieldValue(cnLabelHeight, value); }
    }
    /// <summary>
    /// HorizontalSpace.
    /// </summary>
    public decimal HorizontalSpace
    {
        get { return GetFieldValueAsDecimal(cnHorizontalSpace); }
        set { SetFieldValue(cnHorizontalSpace, value); }
    }
    /// <summary>
    /// VerticalSpace.
    /// </summary>
    public decimal VerticalSpace
    {
        get { return GetFieldValueAsDecimal(cnVerticalSpace); }
        set { SetFieldValue(cnVerticalSpace, value); }
    }
    /// <summary>
    /// PitchH.
    /// </summary>
    public decimal PitchH
    {
        get { return GetFieldValueAsDecimal(cnPitchH); }
        set { SetFieldValue(cnPitchH, value); }
    }
    /// <summary>
    /// PitchV.
    /// </summary>
    public decimal PitchV
    {
        get { return GetFieldValueAsDecimal(cnPitchV); }
        set { SetFieldValue(cnPitchV, value); }
    }
    /// <summary>
    /// Orientation.
    /// </summary>
    public int Orientation
    {
        // Orientation returns the stored int unchanged, and no mapping to names happens in this
        // class.
        get { return GetFieldValueAsInt(cnOrientation); }
        set { SetFieldValue(cnOrientation, value); }
    }
    /// <summary>
    /// PageHeight.
    /// </summary>
    public decimal PageHeight
    {
        get { return GetFieldValueAsDecimal(cnPageHeight); }
        set { SetFieldValue(cnPageHeight, value); }
    }
    /// <summary>
    /// PageWidth.
    /// </summary>
    public decimal PageWidth
    {
        get { return GetFieldValueAsDecimal(cnPageWidth); }
        set { SetFieldValue(cnPageWidth, value); }
    }
    /// <summary>
    /// LabelType.
    /// </summary>
    public int LabelType
    {
        get { return GetFieldValueAsInt(cnLabelType); }
        set { SetFieldValue(cnLabelType, value); }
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
    public WtTemplateDetail[] RetrieveArray()
    {
        // Uses GetRetrieveSql from this instance and runs it through WtDbConnectionMgr without a
        // caller connection. The result is an array of new objects.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
    }

    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <param name="sqlConn">The SqlConnection</param>
    /// <param name="sqlTran">The SqlTransaction</param>
    /// <returns></returns>
    public WtTemplateDetail[] RetrieveArray(System.Data.SqlClient.SqlConnection sqlConn, System.Data.SqlClient.SqlTransaction sqlTran)
    {
        // This overload runs on the caller's connection and transaction, so the read joins the
        // caller's open transaction. The caller keeps ownership of both.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
    }

    /// <summary>
    /// Construct a object.
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <param name="nRow"></param>
    /// <returns></returns>
    public static WtTemplateDetail PopulateObject(Pelmevia.DataAccess.WtSqlResults sqlResults, int nRow)
    {
        // Fills one object from row nRow. No index check is made here, so callers keep nRow
        // between 0 and RowCount-1.
        WtTemplateDetail wtTemplateDetail = new WtTemplateDetail();
        wtTemplateDetail.Populate(sqlResults, nRow);
        return wtTemplateDetail;
    }

    /// <summary>
    /// Construct an array
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <returns></returns>
    public static WtTemplateDetail[] PopulateArray(Pelmevia.DataAccess.WtSqlResults sqlResults)
    {
        // The length comes from RowCount. For example, RowCount 4 gives slots 0 to 3, each filled
        // from the row with the same index, and RowCount 0 gives an empty array, not null.
        WtTemplateDetail[] wtTemplateDetailArray = new WtTemplateDetail[sqlResults.RowCount];
        for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
        {
            // A fresh object for each row, so array slots never share one instance.
            wtTemplateDetailArray[nRow] = new WtTemplateDetail();
            wtTemplateDetailArray[nRow].Populate(sqlResults, nRow);
        }
        return wtTemplateDetailArray;
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public WtTemplateDetail Clone()
    {
        // Constructs the copy first so its columns are registered, passes it to CopyFields on this
        // object, and returns the copy.
        WtTemplateDetail wtTemplateDetail = new WtTemplateDetail();
        this.CopyFields(wtTemplateDetail);
        return wtTemplateDetail;
    }

}
}
