/*
 * Holds one row of the dosage_lookup table, which pairs a dose form with its translation, as an
 * object with four typed properties. The constructor registers the table and its columns in the
 * base class, and each property reads and writes by the same constant. RetrieveArray runs this
 * instance's retrieve SQL and PopulateArray builds one new object per row. Clone returns a
 * separate object with the same field values.
 */
namespace Pelmevia.Generated{
///<summary>
/// Class WtDosageLookup.
///</summary>
public class WtDosageLookup : Pelmevia.DataAccess.WtTableObject {
    ///<summary>
    /// Public constants.
    ///</summary>
    public const string dbTableName = "dosage_lookup";
    /// <summary>
    /// Must match the dosage_lookup column names exactly, and callers compile these values in as
    /// constants.
    /// </summary>
    public const string cnDoseForm = "dose_form";
    public const string cnTranslation = "translation";
    public const string cnDateAdded = "date_added";
    public const string cnRecordStatus = "record_status";
    
    /// <summary>
    /// constructor
    /// </summary>
    public WtDosageLookup()
    {
        // Registered without an identity column, so nothing here generates a key for a row.
        this.SetTableName(dbTableName);
        this.SetIdentity(false);  
        this.SetIdentityColumn("");
        // dose_form and translation are both plain strings. This class does not enforce that
        // dose_form is unique.
        this.AddField(cnDoseForm, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        this.AddField(cnTranslation, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.STRING,false);
        // date_added is the only DATE column here, and DateAdded reads it through
        // GetFieldValueAsDateTime.
        this.AddField(cnDateAdded, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.DATE,false);
        this.AddField(cnRecordStatus, (int) Pelmevia.DataAccess.WtColumnInfo.ColumnType.INT,false);
    }
    
    /// <summary>
    /// DoseForm.
    /// </summary>
    public string DoseForm
    {
        get { return GetFieldValueAsString(cnDoseForm); }
        set { SetFieldValue(cnDoseForm, value); }
    }
    /// <summary>
    /// Translation.
    /// </summary>
    public string Translation
    {
        get { return GetFieldValueAsString(cnTranslation); }
        set { SetFieldValue(cnTranslation, value); }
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
    public WtDosageLookup[] RetrieveArray()
    {
        // Query text comes from this instance's GetRetrieveSql, and the rows become new objects.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
    }

    /// <summary>
    /// Retrieve array from database
    /// </summary>
    /// <param name="sqlConn">The SqlConnection</param>
    /// <param name="sqlTran">The SqlTransaction</param>
    /// <returns></returns>
    public WtDosageLookup[] RetrieveArray(System.Data.SqlClient.SqlConnection sqlConn, System.Data.SqlClient.SqlTransaction sqlTran)
    {
        // Runs inside the caller's connection and transaction, which the caller keeps owning.
        return PopulateArray(Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
    }

    /// <summary>
    /// Construct a object.
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <param name="nRow"></param>
    /// <returns></returns>
    public static WtDosageLookup PopulateObject(Pelmevia.DataAccess.WtSqlResults sqlResults, int nRow)
    {
        WtDosageLookup wtDosageLookup = new WtDosageLookup();
        wtDosageLookup.Populate(sqlResults, nRow);
        return wtDosageLookup;
    }

    /// <summary>
    /// Construct an array
    /// </summary>
    /// <param name="sqlResults"></param>
    /// <returns></returns>
    public static WtDosageLookup[] PopulateArray(Pelmevia.DataAccess.WtSqlResults sqlResults)
    {
        // Array length equals RowCount. If two rows share the same dose_form, both appear as
        // separate objects in row order, and 0 rows give an empty array.
        WtDosageLookup[] wtDosageLookupArray = new WtDosageLookup[sqlResults.RowCount];
        for (int nRow = 0; nRow < sqlResults.RowCount; ++nRow)
        {
            wtDosageLookupArray[nRow] = new WtDosageLookup();
            wtDosageLookupArray[nRow].Populate(sqlResults, nRow);
        }
        return wtDosageLookupArray;
    }

    /// <summary>
    /// Clone
    /// </summary>
    /// <returns></returns>
    public WtDosageLookup Clone()
    {
        // Builds the copy through the constructor, passes it to CopyFields on this object, and
        // returns it.
        WtDosageLookup wtDosageLookup = new WtDosageLookup();
        this.CopyFields(wtDosageLookup);
        return wtDosageLookup;
    }

}
}
