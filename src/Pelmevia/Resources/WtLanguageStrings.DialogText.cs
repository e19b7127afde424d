/*
 * Holds fixed English UI text as const strings for the backup and restore dialogs, the options
 * tree, user profile messages, and the report viewer and filter dialogs. The class is internal and
 * every member is const, so the values are compiled into the code that uses them within this
 * assembly. No instance is needed to use them.
 */
using System;

namespace Pelmevia.Resources
{
	/// <summary>
	/// Summary description for ResourceStrings.
	/// </summary>
	public partial class WtLanguageStrings
	{
        /// <summary>
        /// An empty constructor; nothing reads instance state, since every member is a compile-time
        /// constant.
        /// </summary>
        public WtLanguageStrings()
        {
        }

          #region Backup Restore Dialog Properties
          public const string BACKUP_TITLE = "Backup";
          public const string BACKUP_LOCATION_LABEL = "Backup file";
          public const string BACKUP_LOCATION_TOOLTIP = "Backup file name";

          public const string RESTORE_TITLE = "Restore";
          public const string RESTORE_LOCATION_LABEL = "Restore file";
          public const string RESTORE_LOCATION_TOOLTIP = "Restore file name";

          /// <summary>
          /// In Windows Forms captions, '&amp;' marks the next letter as the underlined access key,
          /// so "&amp;Cancel" answers Alt+C. Keep exactly one '&amp;' per caption.
          /// </summary>
          public const string DIALOG_CANCEL = "&Cancel";
          public const string DIALOG_HELP = "&Help";
          public const string LABEL_SHOW_HELP = "Show Help";
          public const string DIALOG_OK = "&OK";

          /// <summary>
          /// A base name without extension; the ".bkp" suffix is held separately in
          /// BACKUP_FILE_EXTENSION.
          /// </summary>
          public const string BACKUP_DEFAULT_FILENAME = "PelmeviaNDC";

          public const string BACKUP_FILE_EXTENSION = ".bkp";
          public const string BACKUP_RESTORE_INVALID_FILENAME = "Invalid file name";
          public const string OVERWRITE_FILE = "Overwrite file";
          public const string MESSAGE_TITLE = "Message";
          public const string RESTORE_ARE_YOU_SURE = "Are you sure?";

          public const string DIALOG_BACKUP_UPGRADE_FAILED = "Backup Upgrade failed.";
          public const string DIALOG_BACKUP_UPGRADE_FILE_NOT_FOUND = "Backup Upgrade file not found.";
          public const string RESTORE_OPEN_CONNECTIONS = "Restore Open Connections.";

          #endregion Backup Restore UC Properties

          #region Eudora contants
          #endregion

          #region Database Object names
          public const string OPTIONS_DATABASE_ROOT = "Database";
          public const string OPTIONS_SERIALIZATION = "Serialization";
          public const string OPTIONS_ADMINISTRATION_ROOT = "Administration";
          public const string OPTIONS_SUPPORT_ROOT = "Support";
		public const string OPTIONS_EMAIL_ROOT = "Email Root";

		public const string OPTIONS_DIALOG_TITLE = "Options";
          public const string OPTIONS_DIALOG_CHECK_TEXT = "Yes";

		  #region  Users Profile contants
		public const string USER_MSG_CAPTION = "Users";
		public const string USER_MSG_FIRSTNAME = "First Name";
		public const string USER_MSG_LASTNAME = "Last Name";
		public const string USER_MSG_USERNAME = "Username";
		public const string USER_MSG_DUPLOGON = "Duplicate User Name" ;
		public const string USER_MSG_PASSWORD = "Password";
		#endregion
		#endregion


	#region Reporting contants

	public const string COL_REPORTNAME = "Report Name";

	public const string DIALOG_VIEWER_TITLE = "Report Viewer";
	public const string DIALOG_VIEWER_FILTER_SETUP = "Viewer Filter Setup";

    /// <summary>
    /// Unlike the captions, these hold SQL comparison keywords padded with spaces. The exact
    /// spacing is part of each value, so editing it changes any text built from them.
    /// </summary>
    public const string DIALOG_FIND_ADVANCED_NOT_LIKE = " NOT LIKE ";
	public const string DIALOG_FIND_ADVANCED_LIKE = " LIKE ";
	public const string DIALOG_FIND_ADVANCED_IS_NULL = " IS NULL ";
	public const string DIALOG_FIND_ADVANCED_IS_NOT_NULL = " IS NOT NULL ";
	
	public const string DIALOG_EDITFILTERLABEL_TITLE = "Edit Filter Label";

	public const string DIALOG_EDITFILTERLABEL_BTN_SAVE = "&Save";
	public const string DIALOG_EDITFILTERLABEL_BTN_CANCEL = "&Cancel";
	public const string BTNHELP = "&Help";

	public const string DIALOG_EDITFILTERLABEL_DATAGRID_C1 = "Column 1";
	public const string DIALOG_EDITFILTERLABEL_DATAGRID_C2 = "Column 2";

	public const string RPT_PLEASE_WAIT_TITLE = "Progress Dialog";
	public const string RPT_PLEASE_WAIT_MSG = "Please Wait...";

	public const string RPT_PLEASE_WAIT_MSG_TICKET = "Please Wait.";


	/// <summary>
	/// The access key here is L, not C.
	/// </summary>
	public const string BTN_CLOSE = "C&lose";

	public const string DIALOG_FILTER_TITLE = "Filter";
	public const string DIALOG_FIND_FIELD = "Field";
	public const string DIALOG_FIND_VALUE = "Value";
	public const string DIALOG_FIND_ADVANCED_OPERATOR = "Advanced";
	public const string DIALOG_FILTER_ADD = "Add";
	public const string DIALOG_FIND_ADVANCED_DELETE = "Delete";
	public const string DIALOG_FIND_ADVANCED_CHECK = "Check";
	public const string DIALOG_FILTER_DELETEALL = "Delete all";
	public const string DIALOG_FILTER_FILTER_SETUP = "Setup";
	public const string DIALOG_FILTER_FILTER_LIST = "List";
	public const string DIALOG_FILTER_NO_FILTER = "No Filter";
	public const string DIALOG_FILTER_NO_DIALOG = "No Dialog";
	/// <summary>
	/// These match bool.ToString() output, "True" and "False", so text from a formatted bool
	/// compares equal without extra mapping.
	/// </summary>
	public const string TRUE = "True";
	public const string FALSE = "False";
	public const string DIALOG_FILTER_NOT_VALID = "Not Valid";
	public const string DIALOG_FILTER_SETUP = "Setup";

	
    public const string MSG_ERRORREPORTFILENOTEXIST = "Report file not found.";
    public const string MSG_ERRORRETRIEVINGREPORT = "Error retrieving report";
	public const string MSG_SELECTREPORTLISTTOVIEW = "Select a report to view";
	public const string MSG_FROM_AFTER_TO = "After Date occurs before From date";
    /// <summary>
    /// BTN_CANCEL, DIALOG_CANCEL and DIALOG_EDITFILTERLABEL_BTN_CANCEL hold the same text as
    /// separate constants, so changing one leaves the others as they are.
    /// </summary>
    public const string BTN_CANCEL = "&Cancel";

	#endregion Reporting contants
	}
}
