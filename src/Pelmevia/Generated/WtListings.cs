/*
 * Holds one row of the listings table as an object with nine typed column properties. The
 * constructor registers the table and its columns with type codes in the base class, and each
 * property reads and writes its value by the same constant. RetrieveArray runs this instance's
 * retrieve SQL, with or without a caller's connection and transaction. PopulateArray turns every
 * result row into a new object, and Clone returns a separate object carrying the same field
 * values.
 */
namespace Pelmevia.Generated{
///<summary>
/// Class WtListings.
///</summary>
public class WtListings : Pelmevia.DataAccess.WtTableObject {
    ///<summary>
    /// Public constants.
    ///</summary>
    public const string dbTableName = "listings";
    /// <summary>
    /// These values must match the listings column names exactly. As constants they are compiled
    /// into any caller, so renaming one requires rebuilding that caller.
    /// </summary>
    public const string cnListingSeqNo = "listing_seq_no";
    public const string cnLabelCode = "label_code";
    public const string cnProductCode = "product_code";
    public const string cnStrength = "strength";
    public const string cnUnit = "unit";
    public const string cnRxOtc = "rx_otc";
    public const string cnTradeName = "trade_name";
    public const string cnDateAdded = "date_added";
    public const string cnRecordStatus = "record_status";
    
    /// <summary>
    /// constructor
    /// </summary>
    public WtListings()
    {
        this.SetTableName(dbTableName);
        this.SetIdentity(false);  
        this.SetIdentityColumn("");
        // listing_seq_no is an INT column, but the table is registered without an identity column,
        // so nothing in this class assigns sequence numbers.
        this.AddField(cnListingSeqNo, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
        this.AddField(cnLabelCode, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnProductCode, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnStrength, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnUnit, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // rx_otc is held as a plain string, and this class enforces no set of allowed values for
        // it.
        this.AddField(cnRxOtc, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnTradeName, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // date_added is the only DATE column here, which is why DateAdded is the only DateTime
        // property.
        this.AddField(cnDateAdded, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DATE,false);
        this.AddField(cnRecordStatus, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
    }
    
    /// <summary>
    /// ListingSeqNo.
    /// </summary>
    public int ListingSeqNo
    {
        get { return GetFieldValueAsInt(cnListingSeqNo); }
        set { SetFieldValue(cnListingSeqNo, value); }
    }
    /// <summary>
    /// LabelCode.
    /// </summary>
    public string LabelCode
    {
        get { return GetFieldValueAsString(cnLabelCode); }
        set { SetFieldValue(cnLabelCode, value); }
    }
    /// <summary>
    /// ProductCode.
    /// </summary>
    public string ProductCode
    {
        get { return GetFieldValueAsString(cnProductCode); }
        set { SetFieldValue(cnProductCode, value); }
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
    /// Unit.
    /// </summary>
    public string Unit
    {
        get { return GetFieldValueAsString(cnUnit); }
        set { SetFieldValue(cnUnit, value); }
    }
    /// <summary>
    /// RxOtc.
    /// </summary>
    public string RxOtc
    {
        get { return GetFieldValueAsString(cnRxOtc); }
        set { SetFieldValue(cnRxOtc, value); }
    }
    /// <summary>
    /// TradeName.
    /// </summary>
    public string TradeName
    {
        get { return GetFieldValueAsString(cnTradeName); }
        set { SetFieldValue(cnTradeName, value); }
    }
    /// <summary>
    /// DateAdded.
    /// </summary>
    public System.DateTime DateAdded
    {
        get { return GetFieldValueAsDateTime(cnDateAdded); }
        set { SetFieldValue(cnDateAdded, value); }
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
    public WtListings[] RetrieveArray()
    {
        // Query text comes from GetRetrieveSql on this instance and runs through WtDbConnectionMgr
        // with no caller connection. The results come back as new objects.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
    }

    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <param name="sqlConn">The SqlConnection</param>
    /// <param name="sqlTran">The SqlTransaction</param>
    /// <returns></returns>
    public WtListings[] RetrieveArray(System.Data.SqlClient.SqlConnection sqlConn, System.Data.SqlClient.SqlTransaction sqlTran)
    {
        // Runs on the caller's connection and transaction, so the read takes part in the caller's
        // open unit of work. The caller keeps ownership of both.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
    }

    /// <summary>
    /// Construct a object.
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <param name="nRow"></param>
    /// <returns></returns>
    public static WtListings PopulateObject(Pelmevia.DataAccess.WtSqlResults sqlResults, int nRow)
    {
        WtListings wtListings = new WtListings();
        wtListings.Populate(sqlResults, nRow);
        return wtListings;
    }

    /// <summary>
    /// Construct an array
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <returns></returns>
    public static WtListings[] PopulateArray(Pelmevia.DataAccess.WtSqlResults sqlResults)
    {
        // Array length always equals RowCount. For example, 2 rows give slots 0 and 1 filled in
        // row order, and 0 rows give an empty array, not null.
        WtListings[] wtListingsArray = new WtListings[sqlResults.RowCount];
        for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
        {
            wtListingsArray[nRow] = new WtListings();
            wtListingsArray[nRow].Populate(sqlResults, nRow);
        }
        return wtListingsArray;
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public WtListings Clone()
    {
        // Builds the copy's column registration through the constructor before CopyFields runs,
        // then returns that new object.
        WtListings wtListings = new WtListings();
        this.CopyFields(wtListings);
        return wtListings;
    }

}
}
