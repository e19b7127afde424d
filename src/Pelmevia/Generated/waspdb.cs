/*
 * Maps eight database tables onto typed record classes that all derive from
 * Pelmevia.DataAccess.WtTableObject and follow one pattern. Each constructor registers the table name,
 * turns identity off and declares every column with a DbDataType. Each property then reads or
 * writes one of those columns through the same name constant, using the typed getter that matches
 * the declared type. Rows are loaded by RetrieveArray, which runs the SQL from GetRetrieveSql
 * through WtDbConnectionMgr.ExecuteSql and hands the results to the static PopulateArray, which
 * builds one new object per row. Clone builds a new instance through the constructor, so its field
 * list exists before CopyFields fills it.
 */
namespace Pelmevia.Generated
{
/// <summary>
/// Table:  globals
/// </summary>
public class WtGlobals : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// Every name constant in this class does two jobs: it is the key passed to AddField in the
    /// constructor, and it is the key the matching property reads and writes. Changing one string
    /// therefore changes the column this class addresses in both places. Because these are public
    /// const, their values are compiled into any other assembly that uses them, and that assembly
    /// must be rebuilt after an edit.
    /// </summary>
    public const string dbTableName           = "globals";
    /// <summary>
    /// company_id is also declared, with the same string and Int type, in WtSecurityPrivileges. The
    /// two constants are separate, so renaming the column means editing both.
    /// </summary>
    public const string cnCompanyId           = "company_id";
    public const string cnCompanyName         = "company_name";
    public const string cnLastUserBackup      = "last_user_backup";
    public const string cnLastAutoBackup      = "last_auto_backup";
    public const string cnLogonRequired       = "logon_required";
    public const string cnSystemSerial        = "system_serial";
    public const string cnPrintCount          = "print_count";
    public const string cnLabelCount          = "label_count";
    public const string cnAppVersion          = "app_version";
    public const string cnNdcVersion          = "ndc_version";
    public const string cnDatabaseVersion     = "database_version";
    public const string cnTemplatesVersion    = "templates_version";
    /// <summary>
    /// The value is the column name exactly as it is registered and queried. Changing its spelling
    /// here changes the column this class addresses. Renaming only the constant or the property
    /// changes nothing in the database mapping, since both are referenced by symbol.
    /// </summary>
    public const string cnNdcSerarchCount     = "ndc_serarch_count";
    public const string cnApprovalRequired    = "approval_required";
    public const string cnDefaultPrinter      = "default_printer";
    public const string cnSerialPre           = "serial_pre";
    public const string cnSerialPost          = "serial_post";
    public const string cnDefaultReportPrinter = "default_report_printer";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtGlobals()
    {
        // The table name is registered before any field. The constant is public, so other code can
        // name the table without creating an instance.
        SetTableName(dbTableName);

        // Identity is switched off and SetIdentityColumn gets an empty string instead of a column
        // name. As a result, company_id gets no special registration and is added with AddField
        // like the other columns.
        SetIdentity( false );
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnCompanyId, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
        // Each call pairs a name constant with a DbDataType cast to int. The type chosen here must
        // agree with the getter its property uses: Int with GetFieldValueAsInt, VarChar with
        // GetFieldValueAsString, DateTime with GetFieldValueAsDateTime and Bit with
        // GetFieldValueAsBool. All eighteen columns pass false as the third argument.
        AddField( cnCompanyName, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnLastUserBackup, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.DateTime, false );
        AddField( cnLastAutoBackup, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.DateTime, false );
        AddField( cnLogonRequired, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Bit, false );
        AddField( cnSystemSerial, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
        // print_count, label_count and ndc_serarch_count are declared VarChar, so their properties
        // are strings. Code that does arithmetic on them must parse the text first, for example
        // int.Parse on "12".
        AddField( cnPrintCount, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnLabelCount, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnAppVersion, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnNdcVersion, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDatabaseVersion, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnTemplatesVersion, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnNdcSerarchCount, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnApprovalRequired, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Bit, false );
        AddField( cnDefaultPrinter, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnSerialPre, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnSerialPost, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDefaultReportPrinter, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
    }

    /// <summary>
    /// Each property is a pass-through: the getter converts the stored field value with a typed
    /// reader, and the setter stores value under the same constant. The data itself lives in the
    /// base class's field storage, keyed by cnCompanyId.
    /// </summary>
    public int CompanyId
    {
        get
        {
            return GetFieldValueAsInt( cnCompanyId );
        }

        set
        {
            SetFieldValue( cnCompanyId, value );
        }
    }
    public string CompanyName
    {
        get
        {
            return GetFieldValueAsString( cnCompanyName );
        }

        set
        {
            SetFieldValue( cnCompanyName, value );
        }
    }
    /// <summary>
    /// LastUserBackup and LastAutoBackup return System.DateTime, a value type, so callers never
    /// receive null here. How a missing database value is represented is decided by
    /// GetFieldValueAsDateTime.
    /// </summary>
    public System.DateTime LastUserBackup
    {
        get
        {
            return GetFieldValueAsDateTime( cnLastUserBackup );
        }

        set
        {
            SetFieldValue( cnLastUserBackup, value );
        }
    }
    public System.DateTime LastAutoBackup
    {
        get
        {
            return GetFieldValueAsDateTime( cnLastAutoBackup );
        }

        set
        {
            SetFieldValue( cnLastAutoBackup, value );
        }
    }
    /// <summary>
    /// Bit columns surface as bool through GetFieldValueAsBool. LogonRequired and ApprovalRequired
    /// are the only two such flags in this table.
    /// </summary>
    public bool LogonRequired
    {
        get
        {
            return GetFieldValueAsBool( cnLogonRequired );
        }

        set
        {
            SetFieldValue( cnLogonRequired, value );
        }
    }
    public int SystemSerial
    {
        get
        {
            return GetFieldValueAsInt( cnSystemSerial );
        }

        set
        {
            SetFieldValue( cnSystemSerial, value );
        }
    }
    public string PrintCount
    {
        get
        {
            return GetFieldValueAsString( cnPrintCount );
        }

        set
        {
            SetFieldValue( cnPrintCount, value );
        }
    }
    public string LabelCount
    {
        get
        {
            return GetFieldValueAsString( cnLabelCount );
        }

        set
        {
            SetFieldValue( cnLabelCount, value );
        }
    }
    /// <summary>
    /// The four version columns are VarChar and come back as plain strings. Ordinal string
    /// comparison orders them by text, not by number: "10" sorts before "9". Any code comparing
    /// versions must split and parse them first.
    /// </summary>
    public string AppVersion
    {
        get
        {
            return GetFieldValueAsString( cnAppVersion );
        }

        set
        {
            SetFieldValue( cnAppVersion, value );
        }
    }
    public string NdcVersion
    {
        get
        {
            return GetFieldValueAsString( cnNdcVersion );
        }

        set
        {
            SetFieldValue( cnNdcVersion, value );
        }
    }
    public string DatabaseVersion
    {
        get
        {
            return GetFieldValueAsString( cnDatabaseVersion );
        }

        set
        {
            SetFieldValue( cnDatabaseVersion, value );
        }
    }
    public string TemplatesVersion
    {
        get
        {
            return GetFieldValueAsString( cnTemplatesVersion );
        }

        set
        {
            SetFieldValue( cnTemplatesVersion, value );
        }
    }
    public string NdcSerarchCount
    {
        get
        {
            return GetFieldValueAsString( cnNdcSerarchCount );
        }

        set
        {
            SetFieldValue( cnNdcSerarchCount, value );
        }
    }
    public bool ApprovalRequired
    {
        get
        {
            return GetFieldValueAsBool( cnApprovalRequired );
        }

        set
        {
            SetFieldValue( cnApprovalRequired, value );
        }
    }
    public string DefaultPrinter
    {
        get
        {
            return GetFieldValueAsString( cnDefaultPrinter );
        }

        set
        {
            SetFieldValue( cnDefaultPrinter, value );
        }
    }
    public string SerialPre
    {
        get
        {
            return GetFieldValueAsString( cnSerialPre );
        }

        set
        {
            SetFieldValue( cnSerialPre, value );
        }
    }
    public string SerialPost
    {
        get
        {
            return GetFieldValueAsString( cnSerialPost );
        }

        set
        {
            SetFieldValue( cnSerialPost, value );
        }
    }
    public string DefaultReportPrinter
    {
        get
        {
            return GetFieldValueAsString( cnDefaultReportPrinter );
        }

        set
        {
            SetFieldValue( cnDefaultReportPrinter, value );
        }
    }

    /// <summary>
    /// Builds the retrieval SQL from this instance with GetRetrieveSql, runs it through
    /// WtDbConnectionMgr.ExecuteSql, and converts every returned row with PopulateArray. The result
    /// holds only new WtGlobals objects, never this instance.
    /// </summary>
    public WtGlobals[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// Works like the overload above but forwards the caller's sqlConn and sqlTran to ExecuteSql
    /// along with the same SQL text. This method neither opens, commits nor disposes either of
    /// them.
    /// </summary>
    public WtGlobals[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtGlobals object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtGlobals PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        // A fresh instance is needed so that its constructor registers the globals field list
        // before Populate copies row nRow into it.
        WtGlobals  dbTable = new WtGlobals();

        // nRow indexes sqlResults the same way PopulateArray does with i, counting from 0, so 0
        // reads the first row.
        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtGlobals objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtGlobals[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        // The array is sized from RowCount, so an empty result gives a zero-length array rather
        // than null. A null sqlResults throws NullReferenceException at this line.
        WtGlobals[] dbObjecs = new WtGlobals[sqlResults.RowCount];

        // With RowCount 3 the loop runs for i = 0, 1 and 2, filling each slot from the row with
        // the same index. RowCount is read again on every test, so it must not grow while the loop
        // runs, or i would pass the array's length and throw IndexOutOfRangeException.
        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            // Each slot gets its own instance. Reusing one object would leave every element
            // referring to the same instance, holding whatever the last Populate call wrote.
            dbObjecs[i] = new WtGlobals();
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtGlobals Clone()
    {
        // The copy is created through the constructor so it carries the same table name and field
        // definitions. CopyFields then runs on this object with p as its target.
        WtGlobals p = new WtGlobals();

        // The cast only widens p to the base type that CopyFields accepts; no conversion takes
        // place.
        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}

/// <summary>
/// Table:  unit_lookup
/// </summary>
public class WtUnitLookup : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// unit_lookup shares the unit, date_added and record_status column names with other tables
    /// here. Each class declares its own constants, so renaming a shared column means editing every
    /// class that lists it.
    /// </summary>
    public const string dbTableName           = "unit_lookup";
    public const string cnUnit                = "unit";
    public const string cnTranslation         = "translation";
    public const string cnDateAdded           = "date_added";
    public const string cnRecordStatus        = "record_status";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtUnitLookup()
    {
        SetTableName(dbTableName);

        // With identity off, the unit column is registered as an ordinary VarChar field, the same
        // way as translation.
        SetIdentity( false );
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnUnit, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnTranslation, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDateAdded, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.DateTime, false );
        // record_status is Int in every table that has it, and RecordStatus reads it with
        // GetFieldValueAsInt. A change of type must be made in each class separately.
        AddField( cnRecordStatus, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
    }

    /// <summary>
    /// Unit and Translation both come back as strings through GetFieldValueAsString, matching their
    /// VarChar registration.
    /// </summary>
    public string Unit
    {
        get
        {
            return GetFieldValueAsString( cnUnit );
        }

        set
        {
            SetFieldValue( cnUnit, value );
        }
    }
    public string Translation
    {
        get
        {
            return GetFieldValueAsString( cnTranslation );
        }

        set
        {
            SetFieldValue( cnTranslation, value );
        }
    }
    /// <summary>
    /// No code in this class assigns DateAdded; it is stored and read like any other column.
    /// </summary>
    public System.DateTime DateAdded
    {
        get
        {
            return GetFieldValueAsDateTime( cnDateAdded );
        }

        set
        {
            SetFieldValue( cnDateAdded, value );
        }
    }
    public int RecordStatus
    {
        get
        {
            return GetFieldValueAsInt( cnRecordStatus );
        }

        set
        {
            SetFieldValue( cnRecordStatus, value );
        }
    }

    /// <summary>
    /// Returns an empty array, not null, when the query yields no rows, because PopulateArray sizes
    /// the array from RowCount.
    /// </summary>
    public WtUnitLookup[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// The connection and transaction are passed through unchanged with the same SQL text that the
    /// parameterless overload uses.
    /// </summary>
    public WtUnitLookup[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtUnitLookup object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtUnitLookup PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        // The constructor runs first so that Populate has the four unit_lookup fields to fill.
        WtUnitLookup  dbTable = new WtUnitLookup();

        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtUnitLookup objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtUnitLookup[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        // For an empty lookup table RowCount is 0, the loop body never runs, and the zero-length
        // array is returned as is.
        WtUnitLookup[] dbObjecs = new WtUnitLookup[sqlResults.RowCount];

        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            dbObjecs[i] = new WtUnitLookup();
            // Populate fills the object that was just created in this slot, so element i always
            // mirrors row i.
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtUnitLookup Clone()
    {
        // The new object starts with the unit_lookup definition from its constructor, then
        // receives this object's values through CopyFields.
        WtUnitLookup p = new WtUnitLookup();

        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}

/// <summary>
/// Table:  report_names
/// </summary>
public class WtReportNames : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// report_names declares rpt_id as an ordinary Int field; with identity turned off below, its
    /// value comes only from the database row or from a caller's assignment to RptId.
    /// </summary>
    public const string dbTableName           = "report_names";
    public const string cnRptId               = "rpt_id";
    public const string cnRptType             = "rpt_type";
    public const string cnRptDisplayOrder     = "rpt_display_order";
    public const string cnRptName             = "rpt_name";
    public const string cnRptFileName         = "rpt_file_name";
    public const string cnRptDefaultName      = "rpt_default_name";
    public const string cnRptFilter           = "rpt_filter";
    public const string cnRptShowDialog       = "rpt_show_dialog";
    public const string cnRptToolTips         = "rpt_tool_tips";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtReportNames()
    {
        SetTableName(dbTableName);

        // Identity is off, as in every class here, so no column is singled out by
        // SetIdentityColumn.
        SetIdentity( false );
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnRptId, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
        AddField( cnRptType, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
        AddField( cnRptDisplayOrder, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
        AddField( cnRptName, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnRptFileName, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnRptDefaultName, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        // rpt_filter and rpt_show_dialog are Bit columns and become the bool properties RptFilter
        // and RptShowDialog. The other seven columns are Int or VarChar.
        AddField( cnRptFilter, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Bit, false );
        AddField( cnRptShowDialog, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Bit, false );
        AddField( cnRptToolTips, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
    }

    /// <summary>
    /// RptId, RptType and RptDisplayOrder are all Int and read with GetFieldValueAsInt.
    /// </summary>
    public int RptId
    {
        get
        {
            return GetFieldValueAsInt( cnRptId );
        }

        set
        {
            SetFieldValue( cnRptId, value );
        }
    }
    public int RptType
    {
        get
        {
            return GetFieldValueAsInt( cnRptType );
        }

        set
        {
            SetFieldValue( cnRptType, value );
        }
    }
    /// <summary>
    /// RptDisplayOrder is only a stored value: PopulateArray keeps rows in the order sqlResults
    /// returns them, so any ordering by display order has to come from the SQL.
    /// </summary>
    public int RptDisplayOrder
    {
        get
        {
            return GetFieldValueAsInt( cnRptDisplayOrder );
        }

        set
        {
            SetFieldValue( cnRptDisplayOrder, value );
        }
    }
    public string RptName
    {
        get
        {
            return GetFieldValueAsString( cnRptName );
        }

        set
        {
            SetFieldValue( cnRptName, value );
        }
    }
    public string RptFileName
    {
        get
        {
            return GetFieldValueAsString( cnRptFileName );
        }

        set
        {
            SetFieldValue( cnRptFileName, value );
        }
    }
    public string RptDefaultName
    {
        get
        {
            return GetFieldValueAsString( cnRptDefaultName );
        }

        set
        {
            SetFieldValue( cnRptDefaultName, value );
        }
    }
    public bool RptFilter
    {
        get
        {
            return GetFieldValueAsBool( cnRptFilter );
        }

        set
        {
            SetFieldValue( cnRptFilter, value );
        }
    }
    public bool RptShowDialog
    {
        get
        {
            return GetFieldValueAsBool( cnRptShowDialog );
        }

        set
        {
            SetFieldValue( cnRptShowDialog, value );
        }
    }
    /// <summary>
    /// RptToolTips is a single VarChar column returned as one string.
    /// </summary>
    public string RptToolTips
    {
        get
        {
            return GetFieldValueAsString( cnRptToolTips );
        }

        set
        {
            SetFieldValue( cnRptToolTips, value );
        }
    }

    /// <summary>
    /// Each call runs a new query, so repeated calls return separate arrays of separate objects.
    /// </summary>
    public WtReportNames[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// This overload uses the same SQL as the parameterless one; only the connection and
    /// transaction handed to ExecuteSql differ.
    /// </summary>
    public WtReportNames[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtReportNames object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtReportNames PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        // PopulateObject is the single-row counterpart of PopulateArray and does the same two
        // steps for one index.
        WtReportNames  dbTable = new WtReportNames();

        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtReportNames objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtReportNames[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        // Slots are filled in row order, so index i in the returned array is row i of sqlResults.
        WtReportNames[] dbObjecs = new WtReportNames[sqlResults.RowCount];

        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            // A new WtReportNames is created for each row so that the nine registered fields exist
            // before Populate writes into them.
            dbObjecs[i] = new WtReportNames();
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtReportNames Clone()
    {
        // The clone's field list comes from its own constructor, not from this object; only the
        // values are copied.
        WtReportNames p = new WtReportNames();

        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}

/// <summary>
/// Table:  registered_sites
/// </summary>
public class WtRegSites : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// Every column of registered_sites except date_added and record_status is VarChar, including
    /// fei_no and last_reg_year.
    /// </summary>
    public const string dbTableName           = "registered_sites";
    public const string cnFeiNo               = "fei_no";
    /// <summary>
    /// last_reg_year is text, so LastRegYear is a string. Ordinal comparison only orders such
    /// values correctly when they have the same length: "99" sorts after "100".
    /// </summary>
    public const string cnLastRegYear         = "last_reg_year";
    public const string cnName                = "name";
    public const string cnStreet              = "street";
    public const string cnCity                = "city";
    public const string cnState               = "state";
    public const string cnZip                 = "zip";
    public const string cnIsoCountryCode      = "iso_country_code";
    public const string cnCountry             = "country";
    public const string cnDateAdded           = "date_added";
    public const string cnRecordStatus        = "record_status";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtRegSites()
    {
        SetTableName(dbTableName);

        // With identity off, fei_no is registered as a plain VarChar field and receives no special
        // handling from the constructor.
        SetIdentity( false );
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnFeiNo, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnLastRegYear, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnName, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnStreet, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnCity, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnState, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnZip, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnIsoCountryCode, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnCountry, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDateAdded, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.DateTime, false );
        // record_status is the last of the eleven fields registered, matching the last constant
        // declared above.
        AddField( cnRecordStatus, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
    }

    public string FeiNo
    {
        get
        {
            return GetFieldValueAsString( cnFeiNo );
        }

        set
        {
            SetFieldValue( cnFeiNo, value );
        }
    }
    public string LastRegYear
    {
        get
        {
            return GetFieldValueAsString( cnLastRegYear );
        }

        set
        {
            SetFieldValue( cnLastRegYear, value );
        }
    }
    public string Name
    {
        get
        {
            return GetFieldValueAsString( cnName );
        }

        set
        {
            SetFieldValue( cnName, value );
        }
    }
    public string Street
    {
        get
        {
            return GetFieldValueAsString( cnStreet );
        }

        set
        {
            SetFieldValue( cnStreet, value );
        }
    }
    public string City
    {
        get
        {
            return GetFieldValueAsString( cnCity );
        }

        set
        {
            SetFieldValue( cnCity, value );
        }
    }
    /// <summary>
    /// The property State reads the column named state; it is a string field like the other address
    /// parts.
    /// </summary>
    public string State
    {
        get
        {
            return GetFieldValueAsString( cnState );
        }

        set
        {
            SetFieldValue( cnState, value );
        }
    }
    public string Zip
    {
        get
        {
            return GetFieldValueAsString( cnZip );
        }

        set
        {
            SetFieldValue( cnZip, value );
        }
    }
    /// <summary>
    /// IsoCountryCode and Country are separate columns. No code in this class ties one to the
    /// other, and each setter changes only its own field.
    /// </summary>
    public string IsoCountryCode
    {
        get
        {
            return GetFieldValueAsString( cnIsoCountryCode );
        }

        set
        {
            SetFieldValue( cnIsoCountryCode, value );
        }
    }
    public string Country
    {
        get
        {
            return GetFieldValueAsString( cnCountry );
        }

        set
        {
            SetFieldValue( cnCountry, value );
        }
    }
    public System.DateTime DateAdded
    {
        get
        {
            return GetFieldValueAsDateTime( cnDateAdded );
        }

        set
        {
            SetFieldValue( cnDateAdded, value );
        }
    }
    public int RecordStatus
    {
        get
        {
            return GetFieldValueAsInt( cnRecordStatus );
        }

        set
        {
            SetFieldValue( cnRecordStatus, value );
        }
    }

    /// <summary>
    /// The returned array can be empty but never null, since PopulateArray always allocates one.
    /// </summary>
    public WtRegSites[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// sqlConn and sqlTran are forwarded together with the SQL text from GetRetrieveSql.
    /// </summary>
    public WtRegSites[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtRegSites object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtRegSites PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        WtRegSites  dbTable = new WtRegSites();

        // Populate reads row nRow of sqlResults into the fields this constructor registered.
        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtRegSites objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtRegSites[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        // A zero-length result yields a zero-length array. A null sqlResults throws
        // NullReferenceException when RowCount is read.
        WtRegSites[] dbObjecs = new WtRegSites[sqlResults.RowCount];

        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            // One instance per row is required, because each Populate call fills a single object.
            dbObjecs[i] = new WtRegSites();
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtRegSites Clone()
    {
        WtRegSites p = new WtRegSites();

        // p is passed as the target of CopyFields after its constructor has set up the
        // registered_sites field list.
        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}

/// <summary>
/// Table:  security_privileges
/// </summary>
public class WtSecurityPrivileges : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// security_privileges has three columns. company_id matches WtGlobals in name and Int type,
    /// but the two classes keep separate constants.
    /// </summary>
    public const string dbTableName           = "security_privileges";
    public const string cnSecurityCode        = "security_code";
    public const string cnDescription         = "description";
    public const string cnCompanyId           = "company_id";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtSecurityPrivileges()
    {
        SetTableName(dbTableName);

        // Identity is off here too, so security_code is added below as an ordinary VarChar field.
        SetIdentity( false );
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnSecurityCode, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDescription, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        // company_id is the only Int column in this table and is read with GetFieldValueAsInt.
        AddField( cnCompanyId, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
    }

    /// <summary>
    /// SecurityCode and Description are read and written as strings, matching their VarChar
    /// registration.
    /// </summary>
    public string SecurityCode
    {
        get
        {
            return GetFieldValueAsString( cnSecurityCode );
        }

        set
        {
            SetFieldValue( cnSecurityCode, value );
        }
    }
    public string Description
    {
        get
        {
            return GetFieldValueAsString( cnDescription );
        }

        set
        {
            SetFieldValue( cnDescription, value );
        }
    }
    /// <summary>
    /// CompanyId is a plain stored value; this class does not check it against the company_id held
    /// in globals.
    /// </summary>
    public int CompanyId
    {
        get
        {
            return GetFieldValueAsInt( cnCompanyId );
        }

        set
        {
            SetFieldValue( cnCompanyId, value );
        }
    }

    /// <summary>
    /// Builds the SQL with GetRetrieveSql and returns one new WtSecurityPrivileges per returned
    /// row.
    /// </summary>
    public WtSecurityPrivileges[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// Same query as the parameterless overload, run on the caller's connection and transaction.
    /// </summary>
    public WtSecurityPrivileges[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtSecurityPrivileges object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtSecurityPrivileges PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        WtSecurityPrivileges  dbTable = new WtSecurityPrivileges();

        // The object built on the line above is the one filled from row nRow and returned.
        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtSecurityPrivileges objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtSecurityPrivileges[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        WtSecurityPrivileges[] dbObjecs = new WtSecurityPrivileges[sqlResults.RowCount];

        // The loop bound is RowCount, so the array is filled exactly from index 0 to RowCount - 1
        // with nothing left null.
        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            dbObjecs[i] = new WtSecurityPrivileges();
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtSecurityPrivileges Clone()
    {
        WtSecurityPrivileges p = new WtSecurityPrivileges();

        // CopyFields runs on this object and writes into p, which already has the three
        // security_privileges fields.
        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}

/// <summary>
/// Table:  formulations
/// </summary>
public class WtFormulations : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// formulations and dosage both carry listing_seq_no as Int. Neither class checks that a
    /// matching row exists in the other table.
    /// </summary>
    public const string dbTableName           = "formulations";
    public const string cnListingSeqNo        = "listing_seq_no";
    /// <summary>
    /// strength is VarChar and kept apart from unit, so Strength and Unit come back as two separate
    /// strings.
    /// </summary>
    public const string cnStrength            = "strength";
    /// <summary>
    /// unit has the same column name as in unit_lookup, but this class does not look values up
    /// there; it stores whatever string is assigned.
    /// </summary>
    public const string cnUnit                = "unit";
    public const string cnIngredientName      = "ingredient_name";
    public const string cnDateAdded           = "date_added";
    public const string cnRecordStatus        = "record_status";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtFormulations()
    {
        SetTableName(dbTableName);

        SetIdentity( false );
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnListingSeqNo, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
        // strength is registered as VarChar, so StrengthItem values are never converted to a
        // number by this class.
        AddField( cnStrength, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnUnit, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnIngredientName, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDateAdded, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.DateTime, false );
        AddField( cnRecordStatus, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
    }

    /// <summary>
    /// ListingSeqNo is the only Int property besides RecordStatus and is read with
    /// GetFieldValueAsInt.
    /// </summary>
    public int ListingSeqNo
    {
        get
        {
            return GetFieldValueAsInt( cnListingSeqNo );
        }

        set
        {
            SetFieldValue( cnListingSeqNo, value );
        }
    }
    public string Strength
    {
        get
        {
            return GetFieldValueAsString( cnStrength );
        }

        set
        {
            SetFieldValue( cnStrength, value );
        }
    }
    public string Unit
    {
        get
        {
            return GetFieldValueAsString( cnUnit );
        }

        set
        {
            SetFieldValue( cnUnit, value );
        }
    }
    public string IngredientName
    {
        get
        {
            return GetFieldValueAsString( cnIngredientName );
        }

        set
        {
            SetFieldValue( cnIngredientName, value );
        }
    }
    public System.DateTime DateAdded
    {
        get
        {
            return GetFieldValueAsDateTime( cnDateAdded );
        }

        set
        {
            SetFieldValue( cnDateAdded, value );
        }
    }
    public int RecordStatus
    {
        get
        {
            return GetFieldValueAsInt( cnRecordStatus );
        }

        set
        {
            SetFieldValue( cnRecordStatus, value );
        }
    }

    /// <summary>
    /// The returned array holds new objects in the order the query returned its rows.
    /// </summary>
    public WtFormulations[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// The caller's sqlConn and sqlTran go to ExecuteSql unchanged, with the same SQL text as the
    /// other overload.
    /// </summary>
    public WtFormulations[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtFormulations object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtFormulations PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        WtFormulations  dbTable = new WtFormulations();

        // Populate fills the six formulations fields of the fresh object from row nRow.
        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtFormulations objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtFormulations[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        // An empty query result gives a zero-length array rather than null.
        WtFormulations[] dbObjecs = new WtFormulations[sqlResults.RowCount];

        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            // Each row gets its own WtFormulations, so elements never share field values.
            dbObjecs[i] = new WtFormulations();
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtFormulations Clone()
    {
        WtFormulations p = new WtFormulations();

        // p receives this object's values after its constructor has defined the same six fields.
        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}

/// <summary>
/// Table:  dosage
/// </summary>
public class WtDosage : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// dosage pairs listing_seq_no with two VarChar columns, dose_form and dosage_name, plus the
    /// date_added and record_status columns common to several tables here.
    /// </summary>
    public const string dbTableName           = "dosage";
    public const string cnListingSeqNo        = "listing_seq_no";
    public const string cnDoseForm            = "dose_form";
    public const string cnDosageName          = "dosage_name";
    public const string cnDateAdded           = "date_added";
    public const string cnRecordStatus        = "record_status";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtDosage()
    {
        SetTableName(dbTableName);

        SetIdentity( false );
        // The identity column argument is an empty string, and identity is off, as in every table
        // in this namespace.
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnListingSeqNo, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
        // dose_form and dosage_name are both VarChar and come back as strings through
        // GetFieldValueAsString.
        AddField( cnDoseForm, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDosageName, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDateAdded, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.DateTime, false );
        AddField( cnRecordStatus, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
    }

    /// <summary>
    /// ListingSeqNo uses the same column name and Int type as in WtFormulations; the two constants
    /// are declared separately.
    /// </summary>
    public int ListingSeqNo
    {
        get
        {
            return GetFieldValueAsInt( cnListingSeqNo );
        }

        set
        {
            SetFieldValue( cnListingSeqNo, value );
        }
    }
    public string DoseForm
    {
        get
        {
            return GetFieldValueAsString( cnDoseForm );
        }

        set
        {
            SetFieldValue( cnDoseForm, value );
        }
    }
    public string DosageName
    {
        get
        {
            return GetFieldValueAsString( cnDosageName );
        }

        set
        {
            SetFieldValue( cnDosageName, value );
        }
    }
    public System.DateTime DateAdded
    {
        get
        {
            return GetFieldValueAsDateTime( cnDateAdded );
        }

        set
        {
            SetFieldValue( cnDateAdded, value );
        }
    }
    public int RecordStatus
    {
        get
        {
            return GetFieldValueAsInt( cnRecordStatus );
        }

        set
        {
            SetFieldValue( cnRecordStatus, value );
        }
    }

    /// <summary>
    /// Runs the query from GetRetrieveSql and wraps each returned row in a new WtDosage.
    /// </summary>
    public WtDosage[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// The transaction-aware overload sends the same SQL through ExecuteSql on the supplied
    /// connection and transaction.
    /// </summary>
    public WtDosage[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtDosage object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtDosage PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        WtDosage  dbTable = new WtDosage();

        // The row index nRow follows the same zero-based numbering as i in PopulateArray.
        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtDosage objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtDosage[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        WtDosage[] dbObjecs = new WtDosage[sqlResults.RowCount];

        // With RowCount 2 the loop fills slots 0 and 1 from rows 0 and 1, then stops.
        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            dbObjecs[i] = new WtDosage();
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtDosage Clone()
    {
        WtDosage p = new WtDosage();

        // The cast widens p for CopyFields; the clone keeps its own WtDosage type when returned.
        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}

/// <summary>
/// Table:  route_lookup
/// </summary>
public class WtRouteLookup : Pelmevia.DataAccess.WtTableObject
{
    /// <summary>
    /// route_lookup has the same shape as unit_lookup, with route_code in place of unit. Its
    /// translation, date_added and record_status constants repeat the strings declared there.
    /// </summary>
    public const string dbTableName           = "route_lookup";
    public const string cnRouteCode           = "route_code";
    public const string cnTranslation         = "translation";
    public const string cnDateAdded           = "date_added";
    public const string cnRecordStatus        = "record_status";

    /// <summary>
    /// Constructor - used to populate definition of table
    /// </summary>
    public WtRouteLookup()
    {
        SetTableName(dbTableName);

        SetIdentity( false );
        // With identity off, route_code is registered with AddField as a plain VarChar column.
        SetIdentityColumn( "" );

        // Database fields definition

        AddField( cnRouteCode, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        // translation is VarChar, as in unit_lookup, and is read with GetFieldValueAsString.
        AddField( cnTranslation, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.VarChar, false );
        AddField( cnDateAdded, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.DateTime, false );
        AddField( cnRecordStatus, (int)Pelmevia.DataAccess.WtClassDataMgr.DbDataType.Int, false );
    }

    /// <summary>
    /// RouteCode and Translation are stored independently; setting one leaves the other unchanged.
    /// </summary>
    public string RouteCode
    {
        get
        {
            return GetFieldValueAsString( cnRouteCode );
        }

        set
        {
            SetFieldValue( cnRouteCode, value );
        }
    }
    public string Translation
    {
        get
        {
            return GetFieldValueAsString( cnTranslation );
        }

        set
        {
            SetFieldValue( cnTranslation, value );
        }
    }
    public System.DateTime DateAdded
    {
        get
        {
            return GetFieldValueAsDateTime( cnDateAdded );
        }

        set
        {
            SetFieldValue( cnDateAdded, value );
        }
    }
    public int RecordStatus
    {
        get
        {
            return GetFieldValueAsInt( cnRecordStatus );
        }

        set
        {
            SetFieldValue( cnRecordStatus, value );
        }
    }

    /// <summary>
    /// Returns an empty array, not null, when route_lookup yields no rows.
    /// </summary>
    public WtRouteLookup[] RetrieveArray()
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( GetRetrieveSql() ) );
    }

    /// <summary>
    /// The caller's connection and transaction are forwarded with the same SQL text; this method
    /// neither opens nor closes either of them.
    /// </summary>
    public WtRouteLookup[] RetrieveArray( 
        System.Data.SqlClient.SqlConnection    sqlConn, 
        System.Data.SqlClient.SqlTransaction   sqlTran )
    {
        return PopulateArray( Pelmevia.DataAccess.WtDbConnectionMgr.ExecuteSql( sqlConn, sqlTran, GetRetrieveSql() ) );
    }

    #region Static methods

    /// <summary>
    /// Creates new WtRouteLookup object and populates it with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    /// <param name="nRow" type="int">
    /// <para>
    /// Row number in WtSqlResults.
    /// </para>
    /// </param>
    public static WtRouteLookup PopulateObject(
        Pelmevia.DataAccess.WtSqlResults   sqlResults, 
        int                            nRow )
    {
        WtRouteLookup  dbTable = new WtRouteLookup();

        // The freshly constructed object has the four route_lookup fields that Populate fills from
        // row nRow.
        dbTable.Populate( sqlResults, nRow );

        return dbTable;            
    }

    /// <summary>
    /// Populates array of WtRouteLookup objects with values from WtSqlResults. 
    /// </summary>
    /// <param name="sqlResults" type="Pelmevia.DataAccess.WtSqlResults">
    /// <para>
    /// Object containing results of Sql query.
    /// </para>
    /// </param>
    public static WtRouteLookup[] PopulateArray(
        Pelmevia.DataAccess.WtSqlResults   sqlResults )
    {
        // The array length equals RowCount, so every slot is assigned before it is returned.
        WtRouteLookup[] dbObjecs = new WtRouteLookup[sqlResults.RowCount];

        for ( int i = 0; i < sqlResults.RowCount; i++ )
        {
            // A separate WtRouteLookup per row keeps each element's field values independent.
            dbObjecs[i] = new WtRouteLookup();
            dbObjecs[i].Populate( sqlResults, i );
        }

        return dbObjecs;            
    }

    #endregion

    /// <summary>
    /// Returns a new object with this object's field values
    /// </summary>
    public WtRouteLookup Clone()
    {
        WtRouteLookup p = new WtRouteLookup();

        // CopyFields writes this object's values into p, which already has the route_lookup
        // definition from its constructor.
        CopyFields( ( Pelmevia.DataAccess.WtTableObject ) p );

        return p;
    }
}
}
