/*
 * Holds application-wide state as static members that every form shares: the logged-in employee
 * and its security object, version strings, printer and page settings, the help window and the
 * database connection settings. The connection properties read the registry Options section once
 * and write a default back when nothing is stored. They cache the value in a private field, where
 * an empty string means not loaded yet. HasPrivilege maps an AppSecurityRights value to a
 * privilege name and asks the EmployeeSecurity object. The database helpers build WtSqlSelect
 * queries or option records, then log and swallow any failure, returning false, null or an empty
 * string instead of throwing.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Pelmevia.DataAccess;
using Pelmevia.Security;
using Pelmevia.Generated;
using Pelmevia.Utility;
using System.Drawing.Printing;

namespace Pelmevia.TemplateManager
{
    public class Members
    {
        #region Enums

        #region AppSecurityRights enum

        /// <summary>
        /// Every value needs a case in HasPrivilege; a value without one is checked as an empty
        /// privilege name.
        /// </summary>
        public enum AppSecurityRights
        {
            Admin = 0,
            Approval = 1,
            BackupRestore = 2,
            EditDrug = 3,
            EditTemplate = 4,
            NewDrug = 5,
            PrintDrug = 6,
            Reports = 7,
            SearchNDC = 8,
            Security = 9
        }

        #endregion AppSecurityRights enum

        #region enmDialogHelpTopicsType enum

        /// <summary>
        /// Numbered from 1, so the enum's default value of 0 matches no topic.
        /// </summary>
        public enum enmDialogHelpTopicsType
        {
            About_Screen = 1,
            Approvals = 2,
            Backing_Up_Your_Database = 3,
            Checking_for_NDC_Updates = 4,
            Checking_for_Software_Updates = 5,
            Creating_Drug_Labels = 6,
            Editing_Drug_Labels = 7,
            Getting_Started = 8,
            Logging_In = 9,
            Main_Screen_Overview = 10,
            Manage_Labels_Screen_Drug_Labels_Tab = 11,
            Manage_Labels_Screen_Label_Templates = 12,
            Manage_Labels_Screen_Overview = 13,
            Manage_Users_Screen = 14,
            Options_Screen = 15,
            Print_History_Screen = 16,
            Reprinting_Labels = 17,
            Restoring_Your_Database = 18,
            Search_NDC_Database_by_Label_Code = 19,
            Search_NDC_Database_by_Label_Code_Plus_Product_Code = 20,
            Search_NDC_Database_by_Manufacturer = 21,
            Search_NDC_Database_By_NDC_Number = 22,
            Search_NDC_Database_Listings_Screen_Overview = 23,
            View_Reports_Screen = 24
        }

        #endregion enmDialogHelpTopicsType enum

        #endregion Enums

        #region Fields

        private static string m_sDefaultPrinterName;
        private static bool m_bDoNotMsgIfAlreadyCurrentVersion;
        private static int m_nKeyLevel = 0;
        /// <summary>
        /// Still 0 when the m_security initializer below reads it.
        /// </summary>
        private static int m_nLoggedInEmployeeKey = 0;
        public static string m_LoggedInEmployeeName;
        public static WtSystem m_dbSystem;
        /// <summary>
        /// Static field initializers run in textual order, so this object is built with employee
        /// key 0. Setting LoggedInEmployee later does not rebuild it; only assigning
        /// EmployeeSecurity replaces it.
        /// </summary>
        private static WtSecurity m_security = new WtSecurity(m_nLoggedInEmployeeKey);
        public static string m_sAppVersion;
        public static string m_sNDDFVersion;
        public static string m_sTemplatesVersion;
        public static string m_sAvailableVersion;
        public static DateTime MinSqlDateTime = new DateTime(1900, 1, 1);
        /// <summary>
        /// Copied into the help form only when that form is created or assigned, so it has to be
        /// set before the first m_frmHelp access.
        /// </summary>
        public static string m_sHelpFile;
        public static string m_sBuild;
        public static string m_sDatabaseVersion;
        public static PrinterSettings m_PrinterSettings;
        public static PageSettings m_PageSettings;
        /// <summary>
        /// For these four fields an empty string means not loaded yet, and the matching property
        /// reads the registry while its field stays empty.
        /// </summary>
        private static string m_sDatabaseName = "";
        private static string m_sDatabaseServer = "";
        private static string m_sDatabaseUser = "";
        private static string m_sDatabasePassword = "";

        #endregion Fields

        #region DefaultPrinterName

        public static string DefaultPrinterName
        {
            get { return m_sDefaultPrinterName; }
            set { m_sDefaultPrinterName = value; }
        }

        #endregion DefaultPrinterName

        #region DoNotMsgIfAlreadyCurrentVersion

        public static bool DoNotMsgIfAlreadyCurrentVersion
        {
            get { return m_bDoNotMsgIfAlreadyCurrentVersion; }
            set { m_bDoNotMsgIfAlreadyCurrentVersion = value; }
        }

        #endregion DoNotMsgIfAlreadyCurrentVersion

        #region m_KeyLevel

        public static int KeyLevel
        {
            get { return m_nKeyLevel; }
            set { m_nKeyLevel = value; }
        }

        #endregion m_KeyLevel

        #region Method UpdateGlobalsLastUserBackup()

        /// <summary>
        /// Touches only the globals row for company_id 1, the same id CompanyID returns. If
        /// Retrieve finds no row, nothing is written and nothing is logged.
        /// </summary>
        public static void UpdateGlobalsLastUserBackup()
        {
            try
            {
                WtGlobals objGlobals = new WtGlobals();
                objGlobals.AddKeyField("company_id");
                objGlobals.CompanyId = 1;
                if (objGlobals.Retrieve())
                {
                    // DateTime.Today carries midnight as its time, so only the date of the backup
                    // is stored.
                    objGlobals.LastUserBackup = System.DateTime.Today;
                    objGlobals.Update();
                }
            }
            catch (Exception Ex)
            {
                // Errors are only logged, so the caller cannot tell whether the date was saved.
                PelmeviaLogger.Log(WtLogLevel.Error, "Failed UpdateGlobalsLastUserBackup call. " + Ex.Message);
            }
        }

        #endregion Method UpdateGlobalsLastUserBackup()

        #region Method GetListNotApproved()

        /// <summary>
        /// Returns null, not an empty array, when the query throws, so callers have to check for
        /// null before using the result.
        /// </summary>
        public static WtPrintHistory[] GetListNotApproved()
        {
            WtPrintHistory[] objWtPrintHistory = null;
            try
            {
                WtSqlSelect objWtSqlSelect = new WtSqlSelect();
                objWtSqlSelect.AddFromTable("print_history");
                objWtSqlSelect.AddSelectColumn("*");
                // Keeps rows with record_status 1 that have no approval_type. The second criterion
                // is passed as raw SQL text rather than as a column, operator and value.
                objWtSqlSelect.AddWhereCriteria("record_status", "=", 1);
                objWtSqlSelect.AddWhereCriteria("approval_type is null ");

                WtSqlResults objWtSqlResults = objWtSqlSelect.ExecuteSql();
                objWtPrintHistory = WtPrintHistory.PopulateArray(objWtSqlResults);
            }
            catch (Exception Ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "Failed GetListNotApproved call. " + Ex.Message);
            }
            return objWtPrintHistory;
        }

        #endregion Method GetListNotApproved()

        #region Method HasSettings(string sSettingName, string sSetting)

        /// <summary>
        /// True only when at least one ui_settings row matches both the name and the type. A failed
        /// query is logged and reads as false, the same as no match.
        /// </summary>
        public static bool HasSettings(string sSettingName, string sSettingType)
        {
            bool HasRecords = false;
            try
            {
                WtSqlSelect objWtSqlSelect = new WtSqlSelect();
                objWtSqlSelect.AddFromTable("ui_settings");
                objWtSqlSelect.AddSelectColumn("*");
                objWtSqlSelect.AddWhereCriteria("setting_name", "=", sSettingName, true);
                objWtSqlSelect.AddWhereCriteria("setting_type", "=", sSettingType, true);
                WtSqlResults objWtSqlResults = objWtSqlSelect.ExecuteSql();
                // Only whether a row exists matters; the selected columns are not read.
                HasRecords = objWtSqlResults.GetRowCount() > 0;
            }
            catch (Exception Ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "Failed HasSettings call. " + Ex.Message);
            }
            return HasRecords;
        }

        #endregion HasSettings(string sSettingName, string sSetting)

        #region HasPrivilege

        /// <summary>
        /// Any exception, including one from a null EmployeeSecurity, is swallowed and the right
        /// reads as denied.
        /// </summary>
        public static bool HasPrivilege(AppSecurityRights rights)
        {
            bool retVal = false;
            try
            {
                string privilege = string.Empty;

                switch (rights)
                {
                    case AppSecurityRights.Admin:
                        privilege = "admin";
                        break;
                    case AppSecurityRights.Approval:
                        privilege = "approval";
                        break;
                    case AppSecurityRights.BackupRestore:
                        privilege = "backup_restore";
                        break;
                    case AppSecurityRights.EditDrug:
                        privilege = "edit_drug";
                        break;
                    case AppSecurityRights.EditTemplate:
                        privilege = "edit_template";
                        break;
                    case AppSecurityRights.NewDrug:
                        privilege = "new_drug";
                        break;
                    case AppSecurityRights.PrintDrug:
                        // The stored name is plural, unlike the enum member, so a new lookup has
                        // to use this exact string.
                        privilege = "print_drugs";
                        break;
                    case AppSecurityRights.Reports:
                        privilege = "reports";
                        break;
                    case AppSecurityRights.SearchNDC:
                        privilege = "search_ndc";
                        break;
                    case AppSecurityRights.Security:
                        privilege = "security";
                        break;
                    default:
                        break;
                }
                // Rights come from whatever object was last assigned to EmployeeSecurity.
                WtSecurity security = EmployeeSecurity;
                retVal = security.HasPrivilege(privilege);
            }
            catch (Exception)
            {
            }
            return retVal;
        }

        #endregion HasPrivilege

        #region Method BuildCaseSelect(string sColumnName, Hashtable htValueMapping)

        /// <summary>
        /// Builds a SQL CASE expression that turns each key into a quoted literal. For example,
        /// column status with {1: Active, 2: O'Neil} gives CASE status WHEN 1 THEN 'Active' WHEN 2
        /// THEN 'O''Neil' END AS status. The WHEN clauses follow Hashtable enumeration order, which
        /// is not fixed. A null table or a non-string key throws; the error is logged and an empty
        /// string is returned.
        /// </summary>
        public static string BuildCaseSelect(string sColumnName, Hashtable htValueMapping)
        {
            string returnString = string.Empty;
            try
            {
                StringBuilder objSqlBuilder = new StringBuilder();
                objSqlBuilder.Append("CASE ");
                objSqlBuilder.Append(sColumnName);
                IDictionaryEnumerator enHashEnum = htValueMapping.GetEnumerator();
                enHashEnum.Reset();
                while (enHashEnum.MoveNext())
                {
                    DictionaryEntry deHashEntry = enHashEnum.Entry;
                    objSqlBuilder.Append(" WHEN ");
                    objSqlBuilder.Append((string) deHashEntry.Key);
                    objSqlBuilder.Append(" THEN ");
                    // A null value becomes an empty literal. Single quotes are doubled so the text
                    // stays one SQL string literal.
                    objSqlBuilder.Append("'" + ((string) deHashEntry.Value ?? string.Empty).Replace("'", "''") + "'");
                }
                // The alias repeats the column name, so the result column keeps the name it was
                // selected under.
                objSqlBuilder.Append(" END AS ");
                objSqlBuilder.Append(sColumnName);
                returnString = objSqlBuilder.ToString();
            }
            catch (Exception Ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, Ex.ToString());
            }
            return returnString;
        }

        #endregion Method BuildCaseSelect(string sColumnName, Hashtable htValueMapping)

        #region Properties

        /// <summary>
        /// Replacing this object changes the rights HasPrivilege checks for every form at once.
        /// </summary>
        public static WtSecurity EmployeeSecurity
        {
            get
            {
                return Members.m_security;
            }
            set
            {
                Members.m_security = value;
            }
        }

        /// <summary>
        /// Fixed at 1, the same literal company id UpdateGlobalsLastUserBackup uses.
        /// </summary>
        public static int CompanyID
        {
            get { return 1; }
        }

        public static int LoggedInEmployee
        {
            get { return m_nLoggedInEmployeeKey; }
            set { m_nLoggedInEmployeeKey = value; }
        }

        /// <summary>
        /// With no Database value in the registry, the first get stores a default name there and
        /// caches it. Later gets return the cache without reading the registry again.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                if (m_sDatabaseName.Length > 0)
                {
                    return m_sDatabaseName;
                }
                m_sDatabaseName = PelmeviaRegistry.GetRegistryValueAsString("Options", "Database", "");
                if (m_sDatabaseName.Length == 0)
                {
                    m_sDatabaseName = "dbTracker";
                    PelmeviaRegistry.SetRegistryValue("Options", "Database", m_sDatabaseName);
                }
                return m_sDatabaseName;
            }
            set
            {
                // Writes the registry before the cache. Setting an empty string makes the next get
                // fall back to the default and store it again.
                PelmeviaRegistry.SetRegistryValue("Options", "Database", value);
                m_sDatabaseName = value;
            }
        }

        /// <summary>
        /// Same read, default and cache steps as DatabaseName, applied to the Server value.
        /// </summary>
        public static string DatabaseServer
        {
            get
            {
                if (m_sDatabaseServer.Length > 0)
                {
                    return m_sDatabaseServer;
                }
                m_sDatabaseServer = PelmeviaRegistry.GetRegistryValueAsString("Options", "Server", "");
                if (m_sDatabaseServer.Length == 0)
                {
                    m_sDatabaseServer = @"(local)\WASPDBEXPRESS";
                    PelmeviaRegistry.SetRegistryValue("Options", "Server", m_sDatabaseServer);
                }
                return m_sDatabaseServer;
            }
            set
            {
                PelmeviaRegistry.SetRegistryValue("Options", "Server", value);
                m_sDatabaseServer = value;
            }
        }

        /// <summary>
        /// Same read, default and cache steps as DatabaseName, applied to the User value.
        /// </summary>
        public static string DatabaseUser
        {
            get
            {
                if (m_sDatabaseUser.Length > 0)
                {
                    return m_sDatabaseUser;
                }
                m_sDatabaseUser = PelmeviaRegistry.GetRegistryValueAsString("Options", "User", "");
                if (m_sDatabaseUser.Length == 0)
                {
                    m_sDatabaseUser = "RxUser";
                    PelmeviaRegistry.SetRegistryValue("Options", "User", m_sDatabaseUser);
                }
                return m_sDatabaseUser;
            }
            set
            {
                PelmeviaRegistry.SetRegistryValue("Options", "User", value);
                m_sDatabaseUser = value;
            }
        }

        /// <summary>
        /// Stored encrypted under Password. The getter decrypts what it reads and the setter
        /// encrypts before writing, so the cached field holds plain text on every path.
        /// </summary>
        public static string DatabasePassword
        {
            get
            {
                if (m_sDatabasePassword.Length > 0)
                {
                    return m_sDatabasePassword;
                }
                m_sDatabasePassword = PelmeviaCrypt.Decrypt(PelmeviaRegistry.GetRegistryValueAsString("Options", "Password", ""));
                // When the decrypted value is empty, a built-in default is cached and written back
                // encrypted.
                if (m_sDatabasePassword.Length == 0)
                {
                    m_sDatabasePassword = "<DATABASE_PASSWORD>";
                    PelmeviaRegistry.SetRegistryValue("Options", "Password", PelmeviaCrypt.Encrypt(m_sDatabasePassword));
                }
                return m_sDatabasePassword;
            }
            set
            {
                PelmeviaRegistry.SetRegistryValue("Options", "Password", PelmeviaCrypt.Encrypt(value));
                m_sDatabasePassword = value;
            }
        }

        private static HelpForm m_frmHelp_internal = null;
        /// <summary>
        /// Starts true so the first get creates the form. The Disposed handler sets it back to
        /// true, so once the window is disposed the next get builds a new one.
        /// </summary>
        private static bool m_bDisposed = true;
        public static HelpForm m_frmHelp
        {
            get
            {
                try
                {
                    // A disposed form cannot be shown again, so a new one is built and subscribed.
                    // HelpFile is copied from m_sHelpFile only at this point.
                    if (m_frmHelp_internal == null || m_bDisposed)
                    {
                        m_frmHelp_internal = new HelpForm();
                        m_frmHelp_internal.HelpFile = m_sHelpFile;
                        m_frmHelp_internal.Disposed += new EventHandler(m_frmHelp_internal_Disposed);
                        m_bDisposed = false;
                    }
                }
                catch (Exception)
                {
                    // Repeats the creation if the first attempt threw part way through. The getter
                    // still returns a form unless this second attempt also throws.
                    m_frmHelp_internal = null;
                    m_frmHelp_internal = new HelpForm();
                    m_frmHelp_internal.HelpFile = m_sHelpFile;
                    m_frmHelp_internal.Disposed += new EventHandler(m_frmHelp_internal_Disposed);
                    m_bDisposed = false;
                }

                return m_frmHelp_internal;
            }
            set
            {
                try
                {
                    // Assigns before subscribing. A null value throws on the next line, the
                    // exception is swallowed, and the field stays null, so the next get builds a
                    // new form.
                    m_frmHelp_internal = value;
                    m_frmHelp_internal.Disposed += new EventHandler(m_frmHelp_internal_Disposed);
                    m_frmHelp_internal.HelpFile = m_sHelpFile;
                    m_bDisposed = false;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only sets the flag; the old form reference stays in the field until the next get
        /// replaces it.
        /// </summary>
        private static void m_frmHelp_internal_Disposed(object sender, EventArgs e)
        {
            m_bDisposed = true;
        }

        /// <summary>
        /// Each get and set builds a fresh option record keyed on code 101 and goes to the
        /// database; nothing is cached. A failed read is logged and returns false.
        /// </summary>
        public static bool ApprovalsRequired
        {
            get
            {
                bool bRequired = false;
                try
                {
                    WtAppOption objWtAppOption = new WtAppOption();
                    objWtAppOption.AddKeyField("code");
                    objWtAppOption.Code = "101";
                    objWtAppOption.Retrieve();
                    bRequired = objWtAppOption.Flag;
                }
                catch (Exception Ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "Failed to get the Approvals Required from members. " + Ex.Message);
                }
                return bRequired;
            }
            set
            {
                try
                {
                    WtAppOption objWtAppOption = new WtAppOption();
                    objWtAppOption.AddKeyField("code");
                    objWtAppOption.Code = "101";
                    objWtAppOption.Flag = value;
                    // Update writes the flag to the code 101 row without a Retrieve first.
                    objWtAppOption.Update();
                }
                catch (Exception Ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "Failed to get the Approvals Required from members. " + Ex.Message);
                }
            }
        }

        /// <summary>
        /// Read on every call like ApprovalsRequired, but from option code 100; a failure reads as
        /// false.
        /// </summary>
        public static bool LoginRequired
        {
            get
            {
                bool bRequired = false;
                try
                {
                    WtAppOption objWtAppOption = new WtAppOption();
                    objWtAppOption.AddKeyField("code");
                    objWtAppOption.Code = "100";
                    objWtAppOption.Retrieve();
                    bRequired = objWtAppOption.Flag;
                }
                catch (Exception Ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "Failed to get the Logon Required from members. " + Ex.Message);
                }
                return bRequired;
            }
            set
            {
                try
                {
                    WtAppOption objWtAppOption = new WtAppOption();
                    objWtAppOption.AddKeyField("code");
                    objWtAppOption.Code = "100";
                    objWtAppOption.Flag = value;
                    objWtAppOption.Update();
                }
                catch (Exception Ex)
                {
                    PelmeviaLogger.Log(WtLogLevel.Error, "Failed to set the Logon Required from members. " + Ex.Message);
                }
            }
        }

        #endregion Properties
    }
}
