/*
 * Holds the fixed English texts used as window titles, button labels, messages and query fragments
 * across the viewer's dialogs. All of them are compile-time constants read through the class name.
 */
using System;

namespace Pelmevia.Resources
{
	internal class WtLanguageStrings
	{
		//ReportViewer.cs
		public const string DIALOG_VIEWER_TITLE = "Report Viewer";
		public const string DIALOG_VIEWER_FILTER_SETUP = "Viewer Filter Setup";
		//FindAdvanced.cs
		public const string DIALOG_FIND_ADVANCED_NOT_LIKE = " NOT LIKE ";
		/// <summary>
		/// The LIKE and NOT LIKE fragments carry a space on each side so they can sit directly
		/// between a field and a value: "Name" + " LIKE " + "'A%'" gives "Name LIKE 'A%'".
		/// </summary>
		public const string DIALOG_FIND_ADVANCED_LIKE = " LIKE ";
		/// <summary>
		/// IS NULL takes no value after it, so its padding only has to separate it from the field
		/// name in front.
		/// </summary>
		public const string DIALOG_FIND_ADVANCED_IS_NULL = " IS NULL ";
		public const string DIALOG_FIND_ADVANCED_IS_NOT_NULL = " IS NOT NULL ";
		//EditFilterLabel.cs
		public const string DIALOG_EDITFILTERLABEL_TITLE = "Edit Filter Label";
		public const string DIALOG_EDITFILTERLABEL_BTN_SAVE = "&Save";
		public const string DIALOG_EDITFILTERLABEL_BTN_CANCEL = "&Cancel";
		public const string BTNHELP = "&Help";
		public const string DIALOG_EDITFILTERLABEL_DATAGRID_C1 = "Column 1";
		public const string DIALOG_EDITFILTERLABEL_DATAGRID_C2 = "Column 2";
		//PleaseWait.cs
		public const string RPT_PLEASE_WAIT_TITLE = "Progress Dialog";
		/// <summary>
		/// PleaseWait shows this message when its nPrintingType is 0, and the ticket text on the
		/// next line for any other value.
		/// </summary>
		public const string RPT_PLEASE_WAIT_MSG = "Please Wait...";
		public const string RPT_PLEASE_WAIT_MSG_TICKET = "Please Wait.";
        public const string BTN_CLOSE = "C&lose";
		public const string DIALOG_HELP = "Help";
		public const string DIALOG_FILTER_TITLE = "Filter";
		public const string DIALOG_FIND_FIELD = "Field";
		public const string DIALOG_FIND_VALUE = "Value";
		public const string DIALOG_OK = "&OK";
		public const string DIALOG_FIND_ADVANCED_OPERATOR = "Advanced";
		public const string DIALOG_FILTER_ADD = "Add";
		public const string DIALOG_FIND_ADVANCED_DELETE = "Delete";
		public const string DIALOG_FIND_ADVANCED_CHECK = "Check";
		public const string DIALOG_FILTER_DELETEALL = "Delete all";
		public const string DIALOG_FILTER_FILTER_SETUP = "Setup";
		public const string DIALOG_FILTER_FILTER_LIST = "List";
		public const string DIALOG_FILTER_NO_FILTER = "No Filter";
		public const string DIALOG_FILTER_NO_DIALOG = "No Dialog";
		public const string TRUE = "True";
		public const string FALSE = "False";
		public const string DIALOG_FILTER_NOT_VALID = "Not Valid";
		public const string DIALOG_FILTER_SETUP = "Setup";
		public const string DIALOG_FILTER_REPLACE_ASK = "Replace?";
		public const string DIALOG_FILTER_REPLACE_CAPTION = "Information";
		/// <summary>
		/// Padded like the LIKE fragments, so joining the conditions "A=1" and "B=2" with it yields
		/// "A=1 AND B=2".
		/// </summary>
		public const string DIALOG_FILTER_AND = " AND ";
		public const string DIALOG_FILTER_DELETE = "Delete";
		public const string DIALOG_FILTER_NO_ERRORS = "No errors";
		public const string DIALOG_FILTER_CHECK = "Check";
		public const string COMBO_MORE = "More";
		public const string DIALOG_FILTER_DELETE_ALL = "Delete all";
		public const string DIALOG_REPORTS_FILTER = "Filter";
		public const string DIALOG_REPORTS_BROWSE_TITLE = "Browse";

		/// <summary>
		/// Every member is const, so callers never need an instance, and this constructor sets
		/// nothing.
		/// </summary>
		public WtLanguageStrings()
		{}
	}

}
