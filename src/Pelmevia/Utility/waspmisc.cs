/*
 * Gathers process-wide helpers for the desktop client. They cover culture-aware number formatting
 * and NumericUpDown correction, file-name checks, detection of SQL timeouts wrapped in
 * WtException, and SQL Server backup and restore run against master through WtDbConnectionMgr. The
 * nested WtRegistry class holds typed getters and setters over registry values. Most of them go
 * through PelmeviaRegistry by section and value name, while the conduit key and the two
 * tick-valued dates open HKLM and HKCR keys directly. Several string settings keep a static copy
 * that their setter fills, so a value written in this process is returned without another registry
 * read. Every member is static, so all state is shared by every caller in the process.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Text;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Threading;
using System.Net;

using Pelmevia.DataAccess;
using Pelmevia.Resources;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using System.Globalization;
using System.Drawing.Printing;

namespace Pelmevia.Utility
{
  /// <summary>
  /// Holds only static members. Its field initialisers run when the type is first touched, so
  /// RelativePath captures Application.StartupPath at that moment.
  /// </summary>
  public class PelmeviaMisc
  {
		#region Compatibility Methods
    /// <summary>
    /// Uses the standard "N" specifier with the current culture, which adds group separators and
    /// the culture's default number of decimal digits. For example, 1234.5 becomes "1,234.50" under
    /// en-US and "1.234,50" under de-DE.
    /// </summary>
    public static string FormattedNumber(decimal dValue)
    {
      string sFormattedNumber;

      sFormattedNumber = dValue.ToString("N", CultureInfo.CurrentCulture.NumberFormat);
      return (sFormattedNumber);
    }

    /// <summary>
    /// A process-wide flag with no logic of its own; it starts false and changes only when a caller
    /// sets it.
    /// </summary>
    public static bool WtAuditMode
    {
      get 
      {
        return m_bAuditMode;
      }

      set
      {
        m_bAuditMode = value;
      }
    }


    /// <summary>
    /// Returns a fixed registry path string; nothing here opens the key.
    /// </summary>
    public static string WtOldPelmeviaAppRegistryKey
    {
      get { return PelmeviaMisc.sWtOldKey; }

    }

    public static string WtMSWinCurrVerAppPathKey
    {
      get { return PelmeviaMisc.sWtMSWinCurrVerAppPathKey; }

    }

    /// <summary>
    /// Defaults to the startup folder with a trailing backslash, so callers can append a file name
    /// directly. The setter replaces it for every later caller in the process.
    /// </summary>
    public static string RelativePath
    {
      get { return PelmeviaMisc.csRelativePath; }
      set { PelmeviaMisc.csRelativePath = value; }
    }

    /// <summary>
    /// Empty until a caller sets it, and shared by the whole process.
    /// </summary>
    public static string UserName
    {
      get { return PelmeviaMisc.m_sUserName; }

      set { PelmeviaMisc.m_sUserName = value; }
    }

    private static bool m_bAuditMode = false;

    private static string sWtOldKey = @"Software\Pelmevia Bar Code Technologies\";
    private static string sWtMSWinCurrVerAppPathKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths";
    private static string csRelativePath = System.Windows.Forms.Application.StartupPath + @"\";


    private static string m_sUserName = "";

    private static DateTime m_dtLast = new DateTime();

    #endregion Compatibility Methods
	#region Error Handling

	/// <summary>
	/// Handle the WtException raised by PDA secton and check whether this is Timeout error.
	/// </summary>
	/// <param name="excp">Exception object</param>
	/// <returns> true - if it is timeout error.
	///  false - otherwise</returns>
	public static bool IsDatabaseTimeoutError(System.Exception excp)
	{
		// Returns true only when all four checks pass: the exception is a WtException, its error
		// number is 1002, it wraps an original exception, and that original is a SqlException
		// whose lower-cased message starts with "timeout expired". Any other input, including
		// null, falls through to false.
		if(excp is WtException)
		{
			WtException e = (WtException)excp;
			int iErrorNumber = e.GetErrorNumber();
			if(iErrorNumber == WtDbException.DatabaseErrorNumber)
			{
				if(e.GetOriginalException() != null)
				{
					if(e.GetOriginalException() is System.Data.SqlClient.SqlException)
					{
						System.Data.SqlClient.SqlException objSqlException =
							(System.Data.SqlClient.SqlException)e.GetOriginalException();
						// The match is on message text lowered with the current culture, so a
						// SqlException whose message is worded or localised differently is not
						// counted as a timeout.
						if(objSqlException.Message.ToLower().StartsWith("timeout expired"))
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	#endregion Error Handling

	#region Installation Utility Functions

	/// <summary>
	/// Shows a modal box with fixed text and returns once the user closes it. It neither logs nor
	/// throws, so stopping is left to the caller.
	/// </summary>
	public static void InstallationError()
	{
		MessageBox.Show("Installation Error");
	}

	#endregion Installation Utility Functions

  /// <summary>
  /// Acts only when sender is a NumericUpDown; any other sender is ignored. It uses the current
  /// culture's currency separators to trim extra decimal digits, repair text that starts with a
  /// decimal or group separator, and clamp the value to Minimum and Maximum. The first three steps
  /// work by sending simulated keystrokes.
  /// </summary>
  public static void ValidateUpDownControlOnGrid(object sender)
  {
    string strDecSep = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
    string strThouSep = CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator;

    if (sender is NumericUpDown)
    {
      UpDownBase s = (UpDownBase)sender;
      string strText = s.Text;
      int nDecimalPlaces = ((NumericUpDown)sender).DecimalPlaces;
      decimal dMaximum = ((NumericUpDown)sender).Maximum;
      decimal dMinimum = ((NumericUpDown)sender).Minimum;

      //remove() the exra digits
      int nDecSepIndex = strText.IndexOf(strDecSep);
      // Example with "." as separator and DecimalPlaces 2: in "12.345" the separator is at index
      // 2, so 6 - 3 = 3 digits follow it. Since 3 > 2, focus moves to the control and one
      // Backspace is queued. A separator at index 0 is handled by the next step instead.
      if (nDecSepIndex > 0)
      {
        int i = strText.Length - (nDecSepIndex+1);
        if (i > nDecimalPlaces)
        {
          s.Focus();
          // SendKeys.Send queues the key without waiting, so s.Text read below can still hold the
          // untrimmed text.
          SendKeys.Send("{BACKSPACE}");
        }
      }

      //add to string if entered string beginning with decimal
      if (s.Text.StartsWith(strDecSep))
      {
        // SendWait blocks until the keys are processed, so the checks below see the text the
        // keystrokes produced.
        SendKeys.SendWait("{BACKSPACE}0" + strDecSep);
      }

      if (s.Text.StartsWith(strThouSep))
      {
        // Clears the text, then sends Backspace, "0" and F2 in place of input that began with a
        // group separator.
        s.Text = "";
        s.Focus();
        SendKeys.SendWait("{BACKSPACE}0{F2}");
      }

      //make sure value is within max/min bounds
      if (s.Text.Length > 0)
      {
        try
        {
          decimal d;

          // decimal.Parse uses the current culture, so group separators are accepted. With Maximum
          // 100, "150" is replaced by "100". Text that fails to parse is cleared. The bound is
          // written back with ToString(), which also uses the current culture.
          d = decimal.Parse(s.Text);
          if ( d > dMaximum)
          {
            //check if bound is exceeded
            s.Text = dMaximum.ToString();
          }
          else if ( d < dMinimum)
          {
            s.Text = dMinimum.ToString();
          }
        }
        catch (System.FormatException )
        {
          s.Text = "";
        }
      }
    }
  }

  /// <summary>
  /// Returns the first character of the current thread culture's NumberDecimalSeparator, e.g. ','
  /// under de-DE.
  /// </summary>
  public static char DetermineCultureSeparator()
  {
    NumberFormatInfo nfi = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;
    return nfi.NumberDecimalSeparator[0];

  }

  /// <summary>
  /// sName must not be null. Returns false when the name is empty or whitespace only, or contains
  /// any character from Path.GetInvalidFileNameChars, which includes path separators. So "report
  /// 1.bkp" passes, while "   " and "a/b" fail.
  /// </summary>
  public static bool IsValidFileName(string sName)
  {
    char[] aInvalidChars = System.IO.Path.GetInvalidFileNameChars();
    bool bIsValid = (sName.IndexOfAny(aInvalidChars) == -1) && !sName.Trim().Equals(string.Empty);
    return bIsValid;
  }

  /// <summary>
  /// Returns true when the command completes and false only on WtDbException; any other exception
  /// reaches the caller. The command runs against master using WtDbConnectionMgr's shared
  /// connection string.
  /// </summary>
  public static bool BackupDatabase(string strDatabase, string strFile)
  {
    bool bRetVal = true;
    // WITH INIT overwrites any backup sets already in the file, and STATS = 10 makes SQL Server
    // report progress every 10 percent.
    StringBuilder sbCmd = new StringBuilder("BACKUP DATABASE [#DBNAME#] TO  DISK = N'#LOCATION#' WITH  INIT " +
                                            ",  NOUNLOAD " +
                                            ",  NAME = N'NDC Backup'" +
                                            ",  NOSKIP " +
                                            ",  STATS = 10" +
                                            ",  NOFORMAT");

    // Both values are spliced into the SQL text, so each is escaped for where it lands: ']' is
    // doubled inside the bracketed name and a single quote is doubled inside the N'...' literal.
    // For example, database a]b and file C:\a'b.bkp become [a]]b] and N'C:\a''b.bkp'. Null inputs
    // become empty text.
    sbCmd = sbCmd.Replace("#DBNAME#", (strDatabase ?? "").Replace("]", "]]"));
    sbCmd = sbCmd.Replace("#LOCATION#", (strFile ?? "").Replace("'", "''"));
    
    try
    {
      // The log lines carry the full command, including the file path.
      PelmeviaLogger.Log(WtLogLevel.info, "Starting database backup: " + sbCmd.ToString());
      WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, "master", sbCmd.ToString());
      PelmeviaLogger.Log(WtLogLevel.info, "Finished database backup: " + sbCmd.ToString());
    }
    catch(Pelmevia.DataAccess.WtDbException ex)
    {
      PelmeviaLogger.Log(WtLogLevel.error, "Exception durring database backup: " + ex.Message);
      bRetVal = false;
    }

    return bRetVal;
  }


  /// <summary>
  /// Follows the same contract as BackupDatabase: true on success, false only on WtDbException.
  /// </summary>
  public static bool RestoreDatabase(string strDatabase, string strFile)
  {
    bool bRetVal = true;
    // WITH REPLACE lets the restore overwrite an existing database of that name. Running from
    // master keeps this connection out of the target database, which the restore must use
    // exclusively.
    StringBuilder sbCmd = new StringBuilder("RESTORE DATABASE [#DBNAME#] FROM DISK = '#LOCATION#' WITH REPLACE");

    // Escaping matches BackupDatabase; the file literal here has no N prefix.
    sbCmd = sbCmd.Replace("#DBNAME#", (strDatabase ?? "").Replace("]", "]]"));
    sbCmd = sbCmd.Replace("#LOCATION#", (strFile ?? "").Replace("'", "''"));
    
    try
    {
      PelmeviaLogger.Log(WtLogLevel.info, "Starting database restore: " + sbCmd.ToString());
      WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, "master", sbCmd.ToString());
      PelmeviaLogger.Log(WtLogLevel.info, "Finished database restore: " + sbCmd.ToString());
    }
    catch(Pelmevia.DataAccess.WtDbException ex)
    {
      PelmeviaLogger.Log(WtLogLevel.info, "Exception durring restore: " + ex.Message);
      bRetVal = false;
    }

    return bRetVal;
  }

  #region Registry Entry Functions

  #region PelmeviaRootRegistryKeys

  /// <summary>
  /// Static class used to contain all the registry entry variables. To keep functions such as Init Assembly from
  /// getting overly long and complex.
  /// 
  /// This class also includes the various registry entry getters and setters.
  /// </summary>
  public class WtRegistry
  {
    #region Root

    #endregion Root

    #region Last Import Export File Path

    /// <summary>
    /// Null means no value has been set in this process. The getter then reads the registry on
    /// every call without storing the result, so only the setter fills this field.
    /// </summary>
    static private string m_strLastImportExportDirectory = null;
    static public string LastImportExportDirectory
    {
      get
      {
        if (m_strLastImportExportDirectory != null)
          return m_strLastImportExportDirectory;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("Options", "LastImportExportDirectory", "");
      }
      set
      {
        // Once set, the cached copy wins over the registry for the rest of the process, so a later
        // outside change to the value is not seen.
        m_strLastImportExportDirectory = value;
        PelmeviaRegistry.SetRegistryValue("Options", "LastImportExportDirectory", value);
      }
    }

    #endregion Last Import Export File Path


    #region Dynamic Registry Settings

    /// <summary>
    /// Execution Type is either Standalone, Client or Server.
    /// </summary>
    static public string ExecutionType
    {
      get
      {
          // Lower-cased so callers can compare against lower-case names; unset reads as "".
          return PelmeviaRegistry.GetRegistryValueAsString("Options", "Execution Type", "").ToLower();
      }
    }

    static public string LicenseServer
    {
      // Falls back to this machine's DNS host name, so an unset value points at the local machine.
      get { return PelmeviaRegistry.GetRegistryValueAsString("Options", "License Server", Dns.GetHostName()); }
    }

    static public int LicensePort
    {
      get { return PelmeviaRegistry.GetRegistryValueAsInt("Options", "License Port", 10000); }
    }

    static private string m_strBkpName = null;
    static public string LastBackupName
    {
      get
      {
        // Uses the same cache pattern as LastImportExportDirectory; the fixed path is only the
        // fallback passed to the registry read.
        if (m_strBkpName != null)
          return m_strBkpName;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("Backup", "LastBackupFileName", @"C:\MobileInventory.bkp");
      }
      set
      {
        m_strBkpName = value;
        PelmeviaRegistry.SetRegistryValue("Backup", "LastBackupFileName", value);
      }
    }

    static private string m_strLastPalmUser = null;

    static public string LastPalmUser
    {
      get
      {
        if (m_strLastPalmUser != null)
          return m_strLastPalmUser;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("PDA", "LastPalmUser", "");
      }
      set
      {
        m_strLastPalmUser = value;
        PelmeviaRegistry.SetRegistryValue("PDA", "LastPalmUser", value);
      }
    }

    static public int PdaTransferDirection
    {
      // Stored and returned as a raw int with fallback 1; nothing here checks its range.
      get { return PelmeviaRegistry.GetRegistryValueAsInt("PDA", "PdaTransferDirection", 1); }
      set
      {
        PelmeviaRegistry.SetRegistryValue("PDA", "PdaTransferDirection", value);
      }
    }

    static public int SqlDatabaseTimeOut
    {
      get { 
        // Falls back to 15. There is no range check, so zero or negative values pass straight
        // through to whatever reads this.
        return PelmeviaRegistry.GetRegistryValueAsInt("Options", "Database Timeout", 15); }
      set 
      {
        PelmeviaRegistry.SetRegistryValue("Options", "Database Timeout", value);
      }
    }


    static private string m_strSyncDialogTitle  = null;

    static public string SyncDialogTitle
    {

      get
      {
        if (m_strSyncDialogTitle != null)
          return m_strSyncDialogTitle;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("PDA", "SyncDialogTitle", "");
      }
      set
      {
        m_strSyncDialogTitle = value;
        PelmeviaRegistry.SetRegistryValue("PDA", "SyncDialogTitle", value);
      }
    }
    #endregion Dynamic Registry Settings

    #region Pelmevia installation registry entries
    static private string m_strDatabaseServer = null;

    static public string DatabaseServer
    {
      get
      {
        // Unlike the settings above, this getter caches its first registry read, and there is no
        // setter. A change to the Server value is therefore seen only by a new process. The
        // fallback names the local machine ('.') with instance waspdb.
        if (m_strDatabaseServer != null)
          return m_strDatabaseServer;

        m_strDatabaseServer = PelmeviaRegistry.GetRegistryValueAsString("Options", "Server", @".\waspdb");

        return m_strDatabaseServer;
      }
    }

    static private string m_strDatabase = null;

    static public string Database
    {
      get
      {
        // Cached on first read, like DatabaseServer; the fallback is empty.
        if (m_strDatabase != null)
          return m_strDatabase;

        m_strDatabase = PelmeviaRegistry.GetRegistryValueAsString("Options", "Database", "");

		return m_strDatabase;
      }
    }

    /// <summary>
    /// Pelmevia Application Path. (where the executable files are)
    /// </summary>
    static private string m_strAppPath = null;

    static public string ApplicationPath
    {
      get
      {
        // Reads the value "path" with an empty section name. The fallback ".\" is relative to the
        // current directory.
        if (m_strAppPath != null)
          return m_strAppPath;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("", "path", @".\");
      }
      set
      {
        m_strAppPath = value;
        PelmeviaRegistry.SetRegistryValue("", "path", value);
      }
    }

    static private string m_strPrcName = null;
    static public string PdaPrcFileName
    {
      get
      {
        if (m_strPrcName != null)
          return m_strPrcName;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("PDA", "PRC File Name", "");
      }
      set
      {
        m_strPrcName = value;
        // The setter writes "Prc File Name" while the getter reads "PRC File Name". Registry value
        // names are case-insensitive, so both address the same value.
        PelmeviaRegistry.SetRegistryValue("PDA", "Prc File Name", value);
      }
    }

    static private string m_strPdbName = null;
    static public string PdaPdbFileName
    {
      get
      {
        if (m_strPdbName != null)
          return m_strPdbName;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("PDA", "PDB File Name", "");
      }
      set
      {
        m_strPdbName = value;
        PelmeviaRegistry.SetRegistryValue("PDA", "PDB File Name", value);
      }
    }

    static private string m_strPdaAppName = null;
    static public string PdaAppName
    {
      get
      {
        if (m_strPdaAppName != null)
          return m_strPdaAppName;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("PDA", "App Name", "");
      }
      set
      {
        m_strPdaAppName = value;
        PelmeviaRegistry.SetRegistryValue("PDA", "App Name", value);
      }
    }

    static private string m_strRegistryBaseEntry = @"Software\Pelmevia Technologies";

    public static string RegistryBaseEntry
    {
      // ConduitRegKeyEntry reads this field on every access, so changing it redirects that
      // property.
      get { return WtRegistry.m_strRegistryBaseEntry; }
      set { WtRegistry.m_strRegistryBaseEntry = value; }
    }

    /// <summary> 
    /// Please Note that no logging can be performed on this condition!
    /// </summary>
    public static string ConduitRegKeyEntry
    {
      get
      {
        string strConduitRegKey = "";

        // Opens the key read-only under HKLM directly, not through PelmeviaRegistry. A missing key
        // yields "", and the finally closes the key even if the read fails.
        RegistryKey objRootKey = Registry.LocalMachine;
        RegistryKey objRegKey = objRootKey.OpenSubKey(WtRegistry.m_strRegistryBaseEntry);
        if (objRegKey != null)
        {
          try
          {
            // A missing value yields the "" default; ToString turns a non-string value, such as a
            // DWORD, into its text.
            strConduitRegKey = objRegKey.GetValue("ConduitRegKey", "").ToString();
          }
          finally
          {
            objRegKey.Close();
          }
        }

        return strConduitRegKey;
      }
      set
      {
        RegistryKey objRootKey = Registry.LocalMachine;
        // CreateSubKey creates the key if it is missing and opens it writable. Writing under HKLM
        // needs administrative rights, and a refusal surfaces as an exception to the caller.
        RegistryKey objRegKey = objRootKey.CreateSubKey(WtRegistry.m_strRegistryBaseEntry);
        if (objRegKey != null)
        {
          try
          {
            objRegKey.SetValue("ConduitRegKey", value);
          }
          finally
          {
            objRegKey.Close();
          }
        }

      }
    }
    #endregion Pelmevia installation registry entries

    #region PelmeviaRegistryKeys

    static private string m_strUserLogon = null;
    static public string UserLogon
    {
      get
      {
        if (m_strUserLogon != null)
          return m_strUserLogon;
        else
          return PelmeviaRegistry.GetRegistryValueAsString("Options", "User", "Admin");
      }
      set
      {
        m_strUserLogon = value;
        PelmeviaRegistry.SetRegistryValue("Options", "User", value);
      }
    }

    static public WtLogLevel LogLevel
    {
      get
      {
        // Stored as the enum's int value with warn as fallback; the cast does not check that the
        // stored number is a defined WtLogLevel.
        return (WtLogLevel)PelmeviaRegistry.GetRegistryValueAsInt("Options", "LogLevel", (int)WtLogLevel.warn);
      }
      set
      {
        PelmeviaRegistry.SetRegistryValue("Options", "LogLevel", (int)value);
      }
    }

    static public string LicenseKey
    {
      get
      {
          // A plain registry string with no caching, so every read goes to the registry.
          return PelmeviaRegistry.GetRegistryValueAsString("Options", "License", "");
      }
      set
      {
        PelmeviaRegistry.SetRegistryValue("Options", "License", value);
      }
    }

    static private int m_nFromSite = -1;
    static public int FromSite
    {
      get
      {
        if (m_nFromSite >= 0)
          return m_nFromSite;
        else
          return PelmeviaRegistry.GetRegistryValueAsInt("Options", "From Site", 0);
      }
      set
      {
        PelmeviaRegistry.SetRegistryValue("Options", "From Site", value);
      }
    }

    static private int m_nToSite = -1;
    static public int ToSite
    {
      get
      {
        if (m_nToSite >= 0)
          return m_nToSite;
        else
          return PelmeviaRegistry.GetRegistryValueAsInt("Options", "To Site", 0);
      }
      set
      {
        PelmeviaRegistry.SetRegistryValue("Options", "To Site", value);
      }
    }


    static public string PalmEnabled
    {
      get
      {
        // Returned upper-cased, and "" when unset, so callers compare against upper-case text.
        // PocketPCEnabled and WDTEnabled below work the same way.
        return PelmeviaRegistry.GetRegistryValueAsString("Options", "Palm Installed", "").ToUpper();
      }
    }
    
    static public string PocketPCEnabled
    {
      get
      {
        return PelmeviaRegistry.GetRegistryValueAsString("Options", "PocketPC Installed", "").ToUpper();
      }
    }

    static public string WDTEnabled
    {
      get
      {
        return PelmeviaRegistry.GetRegistryValueAsString("Options", "WDT2200 Installed", "").ToUpper();
      }
    }

    static DateTime m_dtInst = DateTime.MinValue;
    static public DateTime InstDate
    {
      get
      {
        if (m_dtInst > DateTime.MinValue)
          return m_dtInst;

        DateTime dtInstDate = DateTime.MinValue;
        // Reads directly from HKEY_CLASSES_ROOT under a fixed CLSID key, not through
        // PelmeviaRegistry; a missing key returns DateTime.MinValue.
        RegistryKey objRootKey = Registry.ClassesRoot;
        string strKey = @"CLSID\{E790B7D1-8C69-4576-8193-6E66C2C52AC1}";
        RegistryKey objRegKey = objRootKey.OpenSubKey(strKey);
        if (objRegKey != null)
        {
          try
          {
            // The value is held as a decimal string of DateTime ticks. When it is absent, the
            // MinValue tick count "0" is used, which parses back to DateTime.MinValue. A
            // non-numeric string makes Convert.ToInt64 throw FormatException, and a non-string
            // registry type makes the cast throw.
            string strInstallValue = (string)objRegKey.GetValue("ABC", DateTime.MinValue.Ticks.ToString());
            dtInstDate = new DateTime(Convert.ToInt64(strInstallValue, 10));
          }
          finally
          {
            objRegKey.Close();
          }
        }

        return dtInstDate;
      }
      set
      {
        RegistryKey objRootKey = Registry.ClassesRoot;
        string strKey = @"CLSID\{E790B7D1-8C69-4576-8193-6E66C2C52AC1}";
        // CreateSubKey makes the key if it is absent, so the first write also creates it.
        RegistryKey objRegKey = objRootKey.CreateSubKey(strKey);
        if (objRegKey != null)
        {
          try
          {
            try
            {
              // Writes value.Ticks as decimal text, the same form the getter parses.
              string strInstallDate = new DateTime(value.Ticks).Ticks.ToString();
              objRegKey.SetValue("ABC", strInstallDate);
            }
            catch (System.Exception ex)
            {
              // Any failure is logged in full and replaced by WtException 5001, so callers see
              // only that number. The finally still closes the key.
              PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
              throw new WtException(5001);
            }
          }
          finally
          {
            objRegKey.Close();
          }
        }

      }
    }

    /// <summary>
    /// Separate from PelmeviaMisc.m_dtLast despite the same name; this field belongs to WtRegistry.
    /// </summary>
    static DateTime m_dtLast = DateTime.MinValue;
    static public DateTime InstLastDate
    {
      get
      {
        if (m_dtLast > DateTime.MinValue)
          return m_dtLast;

        DateTime dtLastDate = DateTime.MinValue;
        RegistryKey objRootKey = Registry.ClassesRoot;
        string strKey = @"CLSID\{E790B7D1-8C69-4576-8193-6E66C2C52AC1}";
        RegistryKey objRegKey = objRootKey.OpenSubKey(strKey);
        if (objRegKey != null)
        {
          try
          {
            // Same scheme as InstDate, stored under the value name "CBA" in the same key.
            string strInstallValue = (string)objRegKey.GetValue("CBA", DateTime.MinValue.Ticks.ToString());
            dtLastDate = new DateTime(Convert.ToInt64(strInstallValue, 10));
          }
          finally
          {
            objRegKey.Close();
          }
        }

        return dtLastDate;
      }
      set
      {
        RegistryKey objRootKey = Registry.ClassesRoot;
        string strKey = @"CLSID\{E790B7D1-8C69-4576-8193-6E66C2C52AC1}";
        RegistryKey objRegKey = objRootKey.CreateSubKey(strKey);
        if (objRegKey != null)
        {
          try
          {
            try
            {
              string strInstallDate = new DateTime(value.Ticks).Ticks.ToString();
              objRegKey.SetValue("CBA", strInstallDate);
            }
            catch (System.Exception ex)
            {
              PelmeviaLogger.Log(WtLogLevel.error, ex.ToString());
              // Errors are handled as in InstDate's setter: logged, then rethrown as WtException
              // 5001.
              throw new WtException(5001);
            }
          }
          finally
          {
            objRegKey.Close();
          }
        }

      }
    }

    #region MODIFIED REPORT PRINTING

    static public bool PrintReceiptAdd
    {
      get
      {
        int temp;
        // Stored as 0 or 1. The getter treats any non-zero number as true and falls back to 0
        // (false). The other Print and Email flags below use the same encoding, each under its own
        // value name.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptAdd", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptAdd", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptAdd", 1);
      }
    }

    static public bool PrintReceiptReceive
    {
      get
      {
        int temp;
        // Same 0/1 encoding, under value PrintReceiptReceive.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptReceive", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptReceive", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptReceive", 1);
      }
    }

    static public bool PrintLabelAdd
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintLabelAdd", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintLabelAdd", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintLabelAdd", 1);
      }
    }

    static public bool PrintLabelReceive
    {
      get
      {
        int temp;
        // Same 0/1 encoding, under value PrintLabelReceive.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintLabelReceive", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintLabelReceive", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintLabelReceive", 1);
      }
    }

    static public bool PrintLoadTicketAdd
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintLoadTicketAdd", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintLoadTicketAdd", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintLoadTicketAdd", 1);
      }
    }

    static public bool PrintAdd
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintAdd", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintAdd", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintAdd", 1);
      }
    }

    static public int PrintLoadTicketAddNo
    {
      get
      {
        int temp;
        // A plain int with fallback 1, not a 0/1 flag, and no range check.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintLoadTicketAddNo", 1);
        return temp;
      }
      set
      {
        PelmeviaRegistry.SetRegistryValue("Options", "PrintLoadTicketAddNo", value);
      }
    }

    static public int PrintReceiptAddNo
    {
      get
      {
        int temp;
        // A plain int with fallback 1, like PrintLoadTicketAddNo.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptAddNo", 1);
        return temp;
      }
      set
      {
        PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptAddNo", value);
      }
    }

    static public bool PrintReceiptRemove
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptRemove", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptRemove", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptRemove", 1);
      }
    }

    static public bool PrintReceiptMove
    {
      get
      {
        int temp;
        // Same 0/1 encoding, under value PrintReceiptMove.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptMove", 0);
        if  (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptMove", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptMove", 1);
      }
    }

    static public bool PrintReceiptCheckIn
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptCheckIn", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptCheckIn", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptCheckIn", 1);
      }
    }

    static public bool PrintReceiptCheckOut
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptCheckOut", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptCheckOut", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptCheckOut", 1);
      }
    }

    static public bool PrintReceiptAudit
    {
      get
      {
        int temp;
        // Same 0/1 encoding, under value PrintReceiptAudit.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptAudit", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptAudit", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptAudit", 1);
      }
    }

    static public bool PrintReceiptAdjust
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintReceiptAdjust", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptAdjust", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintReceiptAdjust", 1);
      }
    }

    static public bool PrintPO
    {
      get
      {
        int temp;
        // PrintPO, PrintPickOrder and PrintPickSlip each have a matching Email flag below, stored
        // under a separate value name.
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintPO", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintPO", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintPO", 1);
      }
    }

    static public bool PrintPickOrder
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintPickOrder", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintPickOrder", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintPickOrder", 1);
      }
    }

    static public bool PrintPickSlip
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "PrintPickSlip", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "PrintPickSlip", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "PrintPickSlip", 1);
      }
    }

    static public bool EmailPO
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "EmailPO", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "EmailPO", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "EmailPO", 1);
      }
    }

    static public bool EmailPickOrder
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "EmailPickOrder", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "EmailPickOrder", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "EmailPickOrder", 1);
      }
    }

    static public bool EmailPickSlip
    {
      get
      {
        int temp;
        temp = PelmeviaRegistry.GetRegistryValueAsInt("Options", "EmailPickSlip", 0);
        if (temp == 0) //0 = false
          return false;
        else
          return true;
      }
      set
      {
        // Like every flag setter here, this writes on every set, even when the value is unchanged.
        if (value == false) //0 = false
          PelmeviaRegistry.SetRegistryValue("Options", "EmailPickSlip", 0);
        else
          PelmeviaRegistry.SetRegistryValue("Options", "EmailPickSlip", 1);
      }
    }

    #endregion
    #endregion PelmeviaRegistryKeys
  }
  #endregion PelmeviaRootRegistryKeys

  #endregion Registry Entry Functions

    #region Language Utility Functions

    #endregion Language Utility Functions
}
}
