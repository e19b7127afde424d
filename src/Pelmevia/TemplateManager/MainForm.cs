/*
 * The main window of a labelling and NDC-tracking desktop program. Its Load handler runs a fixed
 * startup chain and closes or exits the application at the first fatal step. The chain is:
 * single-instance mutex, logger, registry bases, licence check, database connection, globals row,
 * icons, login, security-based enabling, HTML notice page, window placement, help, default
 * printer, and old-print cleanup. The notice page is a WebBrowser showing hud.htm. UpdateHUD
 * refills HUDRules with update, backup and approval alerts and pushes the built HTML into the page
 * through the script function SetNewsText. Menu and toolbar handlers open dialogs or rerun
 * UpdateHUD, and DownloadFullUrlPath fetches one file at a time into the Database folder and can
 * start it once the download ends.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using PelmeviaVersion;

using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Security;

using Pelmevia.Updates;
using Pelmevia.Util.HTTPDownload;
using Pelmevia.Utility;
using Pelmevia.Utility.PelmeviaLicenseKey;
using Pelmevia.Resources;



namespace Pelmevia.TemplateManager
{
	/// <summary>
	/// Window state, login security and the notice page are tied together here: most handlers end
	/// by calling EnableDisableUI or UpdateHUD so the controls and alerts match the current user's
	/// privileges.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		public const int GWL_EXSTYLE = -20;
		public const int WS_EX_TRANSPARENT = 32;

		#region Control References

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStrip toolStrip;		
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;		
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolListLabels;
		private System.Windows.Forms.ToolStripButton toolOptions;
		private System.Windows.Forms.ToolStripButton toolUsers;
		private System.Windows.Forms.ToolStripMenuItem printSetupToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuOptions;
		private System.Windows.Forms.ToolStripMenuItem optionLargeButtons;
		private System.Windows.Forms.ToolStripMenuItem optionSmallButtons;
		private System.Windows.Forms.ToolStripMenuItem optionList;
		private System.Windows.Forms.ImageList imageListSmall;
		private System.Windows.Forms.ImageList imageListLarge;
		private System.Windows.Forms.ToolStripMenuItem logOutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripReports;
		private System.Windows.Forms.ToolStripButton toolStripNDC;		
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem approveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CheckForNDCUpdatesToolStripMenuItem;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStripMenuItem setDefaultReportPrinterToolStripMenuItem;

		// Mutex
		public static System.Threading.Mutex MutApp;
        #endregion

        // Alerts
		private string m_sPage = System.Windows.Forms.Application.StartupPath + "\\hud.htm";

		// Download
		private Progress prg = new Progress();
		/// <summary>
		/// Set while a download is running so DownloadFullUrlPath ignores a second request; it is
		/// cleared by DownloadProgressComplete or by any early return from a failed delete.
		/// </summary>
		private bool m_bDownloading = false;
		/// <summary>
		/// A new downloader is created for each download, and its three events are wired to the
		/// handlers at the end of this class.
		/// </summary>
		private FileDownloader m_HTTPDownloader = null;
		/// <summary>
		/// Holds the text after the last '/' of the URL, so the same name is used to delete the old
		/// local copy and to start the downloaded file.
		/// </summary>
		private string m_sProgName = "";
		/// <summary>
		/// The parameters and the launch flag are kept in fields because DownloadProgressComplete
		/// only receives the event arguments and needs both values later.
		/// </summary>
		private string m_sParam = "";
		private bool m_bRun = true;

		// DLL Import Functions
		[DllImport("user32.dll", SetLastError = true)]
		static extern int GetWindowLong(IntPtr hWnd, int nIndex);
		/// <summary>
		/// These two user32 imports read and write a window's extended style long.
		/// </summary>
		[DllImport("user32.dll")]
		static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		/// <summary>
		/// Only the controls are built here; the startup work needs a visible form for its message
		/// boxes and runs in MainForm_Load.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();

			// With KeyPreview set, the form sees keystrokes before the focused control does, which
			// lets ProcessDialogKey catch F1 anywhere in the window.
			KeyPreview = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds the context menu, tooltip and both image lists,
			// because they were created with it, so disposing it releases them together.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout: a 24-pixel menu strip at the top, a 52-pixel tool strip at y=24, and
		/// a panel from y=79 that anchors on all sides and holds the browser docked to Fill. Button
		/// images and some texts are left empty here and supplied later by LoadResources. The
		/// report-printer menu item starts hidden, and Load, FormClosing and HelpRequested are
		/// wired to this form's handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.contextMenuOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.optionLargeButtons = new System.Windows.Forms.ToolStripMenuItem();
			this.optionSmallButtons = new System.Windows.Forms.ToolStripMenuItem();
			this.optionList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolListLabels = new System.Windows.Forms.ToolStripButton();
			this.toolOptions = new System.Windows.Forms.ToolStripButton();
			this.toolUsers = new System.Windows.Forms.ToolStripButton();
			this.toolStripReports = new System.Windows.Forms.ToolStripButton();
			this.toolStripNDC = new System.Windows.Forms.ToolStripButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setDefaultReportPrinterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.logOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.approveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CheckForNDCUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
			this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.panel1 = new System.Windows.Forms.Panel();
			this.contextMenuOptions.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuOptions
			// 
			this.contextMenuOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.optionLargeButtons,
				this.optionSmallButtons,
				this.optionList});
			this.contextMenuOptions.Name = "contextMenuOptions";
			this.contextMenuOptions.Size = new System.Drawing.Size(153, 70);
			// 
			// optionLargeButtons
			// 
			this.optionLargeButtons.Name = "optionLargeButtons";
			this.optionLargeButtons.Size = new System.Drawing.Size(152, 22);
			this.optionLargeButtons.Text = "Large Buttons";
			// 
			// optionSmallButtons
			// 
			this.optionSmallButtons.Name = "optionSmallButtons";
			this.optionSmallButtons.Size = new System.Drawing.Size(152, 22);
			this.optionSmallButtons.Text = "Small Buttons";
			// 
			// optionList
			// 
			this.optionList.Name = "optionList";
			this.optionList.Size = new System.Drawing.Size(152, 22);
			this.optionList.Text = "List";
			// 
			// toolStrip
			// 
			this.toolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.toolStrip.AutoSize = false;
			this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolListLabels,
				this.toolOptions,
				this.toolUsers,
				this.toolStripReports,
				this.toolStripNDC});
			this.toolStrip.Location = new System.Drawing.Point(0, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(820, 52);
			this.toolStrip.Stretch = true;
			this.toolStrip.TabIndex = 3;
			this.toolStrip.Text = "toolStrip1";
			// 
			// toolListLabels
			// 
			this.toolListLabels.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolListLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolListLabels.Name = "toolListLabels";
			this.toolListLabels.Size = new System.Drawing.Size(41, 49);
			this.toolListLabels.Text = "Labels";
			this.toolListLabels.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolListLabels.ToolTipText = "Click this button to create and print drug labels.";
			this.toolListLabels.Click += new System.EventHandler(this.toolListLabels_Click);
			// 
			// toolOptions
			// 
			this.toolOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolOptions.Name = "toolOptions";
			this.toolOptions.Size = new System.Drawing.Size(48, 49);
			this.toolOptions.Text = "&Options";
			this.toolOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolOptions.ToolTipText = "Click this button to modify the system options.";
			this.toolOptions.Click += new System.EventHandler(this.toolOptions_Click);
			// 
			// toolUsers
			// 
			this.toolUsers.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolUsers.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolUsers.Name = "toolUsers";
			this.toolUsers.Size = new System.Drawing.Size(79, 49);
			this.toolUsers.Text = "&Manage Users";
			this.toolUsers.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolUsers.ToolTipText = "Click this button to manage users and set user security.";
			this.toolUsers.Click += new System.EventHandler(this.toolUsers_Click);
			// 
			// toolStripReports
			// 
			this.toolStripReports.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripReports.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripReports.Name = "toolStripReports";
			this.toolStripReports.Size = new System.Drawing.Size(49, 49);
			this.toolStripReports.Text = "&Reports";
			this.toolStripReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripReports.ToolTipText = "Click this button to view reports.";
			this.toolStripReports.Click += new System.EventHandler(this.toolStripReports_Click);
			// 
			// toolStripNDC
			// 
			this.toolStripNDC.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripNDC.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripNDC.Name = "toolStripNDC";
			this.toolStripNDC.Size = new System.Drawing.Size(68, 49);
			this.toolStripNDC.Text = "&NDC Search";
			this.toolStripNDC.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripNDC.ToolTipText = "Click this button to search the NDC database.";
			this.toolStripNDC.Click += new System.EventHandler(this.toolStripNDC_Click);
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.toolsToolStripMenuItem,
				this.helpToolStripMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(820, 24);
			this.menuStrip.TabIndex = 4;
			this.menuStrip.Text = "menuStrip";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.printSetupToolStripMenuItem,
				this.setDefaultReportPrinterToolStripMenuItem,
				this.toolStripSeparator1,
				this.logOutToolStripMenuItem,
				this.toolStripSeparator2,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
			// 
			// printSetupToolStripMenuItem
			// 
			this.printSetupToolStripMenuItem.Name = "printSetupToolStripMenuItem";
			this.printSetupToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
			this.printSetupToolStripMenuItem.Text = "Set Default &Label Printer";
			this.printSetupToolStripMenuItem.ToolTipText = "Select this menu option to configure the printers.";
			this.printSetupToolStripMenuItem.Click += new System.EventHandler(this.printSetupToolStripMenuItem_Click);
			// 
			// setDefaultReportPrinterToolStripMenuItem
			// 
			this.setDefaultReportPrinterToolStripMenuItem.Name = "setDefaultReportPrinterToolStripMenuItem";
			this.setDefaultReportPrinterToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
			this.setDefaultReportPrinterToolStripMenuItem.Text = "Set Default &Report Printer";
			this.setDefaultReportPrinterToolStripMenuItem.Visible = false;
			this.setDefaultReportPrinterToolStripMenuItem.Click += new System.EventHandler(this.setDefaultReportPrinterToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
			// 
			// logOutToolStripMenuItem
			// 
			this.logOutToolStripMenuItem.Name = "logOutToolStripMenuItem";
			this.logOutToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
			this.logOutToolStripMenuItem.Text = "Log &Out";
			this.logOutToolStripMenuItem.ToolTipText = "Select this menu item to log out of the program.";
			this.logOutToolStripMenuItem.Click += new System.EventHandler(this.logOutToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(207, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
			this.exitToolStripMenuItem.Text = "&Exit";
			this.exitToolStripMenuItem.ToolTipText = "Select this menu option to exit the program.";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.backupToolStripMenuItem,
				this.restoreToolStripMenuItem,
				this.approveToolStripMenuItem,
				this.CheckForNDCUpdatesToolStripMenuItem,
				this.checkForUpdatesToolStripMenuItem,
				this.toolStripSeparator5,
				this.optionsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.toolsToolStripMenuItem.Text = "&Tools";
			// 
			// backupToolStripMenuItem
			// 
			this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
			this.backupToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.backupToolStripMenuItem.Text = "&Backup";
			this.backupToolStripMenuItem.ToolTipText = "Select this option to create a backup of the database.";
			this.backupToolStripMenuItem.Click += new System.EventHandler(this.backupToolStripMenuItem_Click);
			// 
			// restoreToolStripMenuItem
			// 
			this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			this.restoreToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.restoreToolStripMenuItem.Text = "&Restore";
			this.restoreToolStripMenuItem.ToolTipText = "Select this option to restore the database from a previous backup.";
			this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
			// 
			// approveToolStripMenuItem
			// 
			this.approveToolStripMenuItem.Name = "approveToolStripMenuItem";
			this.approveToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.approveToolStripMenuItem.Text = "&Approve";
			this.approveToolStripMenuItem.ToolTipText = "Click this button to view a list of pending approvals.";
			this.approveToolStripMenuItem.Click += new System.EventHandler(this.approveToolStripMenuItem_Click);
			// 
			// CheckForNDCUpdatesToolStripMenuItem
			// 
			this.CheckForNDCUpdatesToolStripMenuItem.Name = "CheckForNDCUpdatesToolStripMenuItem";
			this.CheckForNDCUpdatesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.CheckForNDCUpdatesToolStripMenuItem.Text = "Check for &NDC Updates";
			this.CheckForNDCUpdatesToolStripMenuItem.ToolTipText = "Click this option to check for updates to the NDC database.";
			this.CheckForNDCUpdatesToolStripMenuItem.Click += new System.EventHandler(this.CheckForNDCUpdatesToolStripMenuItem_Click);
			// 
			// checkForUpdatesToolStripMenuItem
			// 
			this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
			this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.checkForUpdatesToolStripMenuItem.Text = "&Check for Program Updates";
			this.checkForUpdatesToolStripMenuItem.ToolTipText = "Select this option to check for updates to this program.";
			this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(214, 6);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
			this.optionsToolStripMenuItem.Text = "&Options";
			this.optionsToolStripMenuItem.ToolTipText = "Select this option to set system options.";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.indexToolStripMenuItem,
				this.toolStripSeparator4,
				this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// indexToolStripMenuItem
			// 
			this.indexToolStripMenuItem.Name = "indexToolStripMenuItem";
			this.indexToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
			this.indexToolStripMenuItem.Text = "&Index";
			this.indexToolStripMenuItem.ToolTipText = "Select this option to view the help file.";
			this.indexToolStripMenuItem.Click += new System.EventHandler(this.indexToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(111, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.ToolTipText = "Select this option to view the about screen.";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// imageListSmall
			// 
			this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
			this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSmall.Images.SetKeyName(0, "imageList");
			this.imageListSmall.Images.SetKeyName(1, "imageLarge");
			this.imageListSmall.Images.SetKeyName(2, "imageSmall");
			// 
			// imageListLarge
			// 
			this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageListLarge.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.ScriptErrorsSuppressed = true;
			this.webBrowser1.Size = new System.Drawing.Size(820, 525);
			this.webBrowser1.TabIndex = 8;
			this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.webBrowser1);
			this.panel1.Location = new System.Drawing.Point(0, 79);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(820, 525);
			this.panel1.TabIndex = 9;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(820, 603);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip);
			this.Controls.Add(this.toolStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(500, 300);
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PelmeviaLabeler db Tracker";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.contextMenuOptions.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Sets each toolbar button and Tools menu item from the current security rights, so it
		/// must run after Login or the super-user assignment has set EmployeeSecurity. The two
		/// update-check menu items are not set here; UpdateHUD sets them.
		/// </summary>
		private void EnableDisableUI()
		{
			bool bCanApplyChanges = Members.HasPrivilege(Members.AppSecurityRights.Admin);
			toolOptions.Enabled   = bCanApplyChanges || Members.HasPrivilege(Members.AppSecurityRights.Admin);
			toolUsers.Enabled = Members.HasPrivilege(Members.AppSecurityRights.Security);
			toolStripReports.Enabled = Members.HasPrivilege(Members.AppSecurityRights.Reports);
			toolStripNDC.Enabled = Members.HasPrivilege(Members.AppSecurityRights.SearchNDC);

			// Backup and Restore share one right and are always enabled or disabled together.
			backupToolStripMenuItem.Enabled = Members.HasPrivilege(Members.AppSecurityRights.BackupRestore);
			restoreToolStripMenuItem.Enabled = Members.HasPrivilege(Members.AppSecurityRights.BackupRestore);

			approveToolStripMenuItem.Enabled = Members.HasPrivilege(Members.AppSecurityRights.Approval);

			optionsToolStripMenuItem.Enabled = bCanApplyChanges || Members.HasPrivilege(Members.AppSecurityRights.Admin);

		}

		/// <summary>
		/// Assigns the toolbar and menu images from the resource classes after the designer has
		/// built the controls. It also sets the window icon and the titles.
		/// </summary>
		private void LoadResources()
		{
			//
			// Image strips
			//
			// Main tool bar
			toolListLabels.Image = Pelmevia.Resources.WtImages.Drug_Labels;
			toolOptions.Image = Pelmevia.Resources.WtImages.Options;
			toolUsers.Image = Pelmevia.Resources.WtImages.ManageUsers;
			toolStripReports.Image = Pelmevia.Resources.WtImages.Reports;			
			toolStripNDC.Image = Pelmevia.Resources.WtImages.Search_NDC;

			// Main Menu

			// File
			backupToolStripMenuItem.Image = WtImages.Backup;
			restoreToolStripMenuItem.Image = WtImages.Restore;


			// Tools
			optionsToolStripMenuItem.Image = Pelmevia.Resources.WtImages.Options;

			CheckForNDCUpdatesToolStripMenuItem.Image = WtImages.NDC_Updates;

			checkForUpdatesToolStripMenuItem.Image = WtImages.program_updates;

			approveToolStripMenuItem.Image = Pelmevia.Resources.WtImages.approve;

			//  File
			printSetupToolStripMenuItem.Image = WtImages.Print;
			logOutToolStripMenuItem.Image = WtImages.Update_User;
			exitToolStripMenuItem.Image = WtImages.Done;
			helpToolStripMenuItem.Image = WtImages.Help;
			aboutToolStripMenuItem.Image = WtImages.Information;
			indexToolStripMenuItem.Image = WtImages.Help;
			toolsToolStripMenuItem.Image = WtImages.tools;
			fileToolStripMenuItem.Image = WtImages.active_projects;


			//
			// Titles
			//
			this.Icon = WtIcons.Rx_App;
			this.Text = "PelmeviaLabeler db Tracker";
			// This replaces the designer text "Labels" on the first toolbar button.
			toolListLabels.Text = "Manage &Labels";
		}

		/// <summary>
		/// Runs every startup step in order. Each fatal failure shows a message, calls
		/// Application.Exit (or Close for the mutex case) and returns, so no later step runs with
		/// half-initialised state. Non-fatal failures (directory permissions, printer lookup) are
		/// only logged or shown. The outer catch traps anything the inner blocks do not.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			//
			// Set a Mutex make sure only one copy of this application is running at any one time
			//
			try
			{
				bool bExitApplication = false;
				try
				{
					bool bAlreadyExists = false; 
					// By the Mutex constructor's contract, the out flag is true when this call
					// created the named mutex and took ownership of it.
					MutApp = new System.Threading.Mutex(true, "dbTrackerMutex", out bAlreadyExists);
					if (bAlreadyExists)
					{
						// When the mutex was created here, this sets the flag to false and startup
						// continues.
						bExitApplication = !bAlreadyExists;
					}
					else
					{
						// When the mutex already existed, the code waits up to 3000 ms to take
						// ownership; failing to get it within that time means another instance
						// holds the mutex, and the form closes.
						bExitApplication = !MutApp.WaitOne( 3000, false );
					}
					if(bExitApplication)
					{
						MessageBox.Show(@"There is already one copy of this application running on this machine.", @"Error Starting Application", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
				catch(Exception ex)
				{
					// After an exception here, bExitApplication keeps its initial false value, so
					// startup carries on after the message.
					MessageBox.Show(@"Exception preventing multiple copies of the application from running at the same time on one PC: " + ex.Message, @"Fatal Error");	
				}

				if(bExitApplication)
				{
					// Close ends the Load handler early; the return stops the logger and later
					// steps from running in a closing form.
					this.Close();
					return;
				}

				//
				// Start the Logger
				//
				string sAppData;
				string sLogPath;

				try
				{
					// CommonAppDataPath is created first because the permission step and
					// UpdateHUD's WebUpdates.WorkingDirectory both use it.
					if (!Directory.Exists(Application.CommonAppDataPath))
					{
						Directory.CreateDirectory(Application.CommonAppDataPath);	
					}

					try
					{
						sAppData = Application.CommonAppDataPath;

						// The last seven characters of the path are removed and the access rule is
						// applied to the directory that results. A path shorter than seven
						// characters makes Substring throw, and the catch below only logs that.
						sAppData = sAppData.Substring(0, sAppData.Length-7);

						DirectoryInfo diAppData = new DirectoryInfo(sAppData);
						DirectorySecurity dsAppData = diAppData.GetAccessControl();
						// Adds an allow rule giving the Everyone group full control of that
						// directory; if this fails, startup goes on with the existing permissions.
						dsAppData.AddAccessRule(new FileSystemAccessRule("Everyone",FileSystemRights.FullControl,AccessControlType.Allow));      // Also available for Directory
						diAppData.SetAccessControl(dsAppData);
					}
					catch(Exception ex)
					{
						PelmeviaLogger.Log(WtLogLevel.force, "Failed to set the CommonAppDataPath path permissions: " + ex.Message);
					}
	
					if (!Directory.Exists(Application.LocalUserAppDataPath))
					{
						Directory.CreateDirectory(Application.LocalUserAppDataPath);	
					}

					if (!Directory.Exists(Application.UserAppDataPath))
					{
						Directory.CreateDirectory(Application.UserAppDataPath);	
					}

					sLogPath = Application.LocalUserAppDataPath;
					// "PelmeviaLabeler db Tracker" has 26 characters, so cutting at nIndex+27
					// keeps the path up to and including the character after the name. For
					// example, "...\PelmeviaLabeler db Tracker\1.0\x" becomes "...\PelmeviaLabeler
					// db Tracker\". When the name is not found (-1), or sits at index 0, the whole
					// path is kept.
					int nIndex = sLogPath.IndexOf("PelmeviaLabeler db Tracker",0);
					if(nIndex>0)
					{
						sLogPath = sLogPath.Substring(0,nIndex+27);
					}

					if (!Directory.Exists(sLogPath))
					{
						Directory.CreateDirectory(sLogPath);	
					}

					try
					{
						// The rule here names only the current Windows identity, unlike the
						// Everyone rule on the common folder above.
						DirectoryInfo diLogPath = new DirectoryInfo(sLogPath);
						DirectorySecurity dsLogPath = diLogPath.GetAccessControl();
						// The log folder is the user's own, so the rule is for this user alone.
						dsLogPath.AddAccessRule(new FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().Name,FileSystemRights.FullControl,AccessControlType.Allow));      // Also available for Directory
						diLogPath.SetAccessControl(dsLogPath);
					}
					catch(Exception ex)
					{
						PelmeviaLogger.Log(WtLogLevel.force, "Failed to set the log path permissions: " + ex.Message);
					}


					// Logins Log File
					string sMachinePath = sLogPath;
					// The file name is appended with no separator, so the trimmed path's trailing
					// character acts as the separator.
					sMachinePath = sMachinePath + "MachineInfo.log";

					// MachineInfo.log is written only when it does not exist yet, so machine
					// details and a timestamp are recorded once, on the first run for this user.
					if (!File.Exists(sMachinePath))
					{
						PelmeviaLogger.LogFileName = sMachinePath;
						PelmeviaLogger.LogMachineInfo = true;
						PelmeviaLogger.LogLevel = (int)WtLogLevel.verbose;
						PelmeviaLogger.Log(WtLogLevel.info, System.DateTime.Now.ToString());
					}

					// Actual Log File
					sLogPath = sLogPath + "dbTracker.log";
					
					// The logger is then switched to dbTracker.log, with machine info off. Later
					// calls in this process write there.
					PelmeviaLogger.LogFileName = sLogPath;
					PelmeviaLogger.LogMachineInfo = false;
					PelmeviaLogger.LogLevel = (int)WtLogLevel.verbose;

					PelmeviaLogger.Log(WtLogLevel.info, "***********************************");
					PelmeviaLogger.Log(WtLogLevel.info, "* Starting PelmeviaLabeler db Tracker *");
					PelmeviaLogger.Log(WtLogLevel.info, "***********************************");
				}
				catch(Exception ex)
				{
					MessageBox.Show(@"Error initalizing the logger: " + ex.Message, @"Startup Error");
					Application.Exit();	
					return;
				}


				//
				// Populate any globals used by the core library.
				//
				try
				{
                    // Both registry bases must be set before any PelmeviaRegistry read, including
                    // the LogLevel read two lines below and the window-position reads later in
                    // Load.
                    PelmeviaMembers.RegistryBaseEntry = @"SOFTWARE\Pelmevia Technologies\PelmeviaLabeler db Tracker";
					PelmeviaRegistry.BaseProductKey = @"SOFTWARE\Pelmevia Technologies\PelmeviaLabeler db Tracker\"; 

					PelmeviaLogger.Log(WtLogLevel.force, "***********************************");
					// The level configured under Options\LogLevel replaces verbose; when the value
					// is absent, it falls back to the error level.
					PelmeviaLogger.LogLevel = PelmeviaRegistry.GetRegistryValueAsInt("Options", "LogLevel", (int)WtLogLevel.error);
					// One test line is written at each level, so the log shows which levels pass
					// the configured threshold.
					PelmeviaLogger.Log(WtLogLevel.error, "Log Check: Log Level Error 3");
					PelmeviaLogger.Log(WtLogLevel.fatal, "Log Check: Log Level Fatal 3");
					PelmeviaLogger.Log(WtLogLevel.force, "Log Check: Log Level Force 3");
					PelmeviaLogger.Log(WtLogLevel.info, "Log Check: Log Level Info 2");
					PelmeviaLogger.Log(WtLogLevel.warning, "Log Check: Log Level Warning 1");					
					PelmeviaLogger.Log(WtLogLevel.verbose, "Log Check: Log Level Verbose 0");					
					PelmeviaLogger.Log(WtLogLevel.force,"***********************************");					
				}
				catch(Exception ex)
				{
					PelmeviaLogger.Log(WtLogLevel.fatal, "Error setting up global variables: " + ex.Message);
					MessageBox.Show(@"Error setting up global variables: " + ex.Message, @"Fatal Error");
					Application.Exit();
					return;
				}

				PelmeviaLogger.Log(WtLogLevel.info, "* InitializedRegistry");
				//
				// Validate the software is licenced to run on this PC.
				//
				try
				{		
					// Configures the licence processor with a registry key, value name, algorithm,
					// product ids, demo grace period and timeout location, then refreshes the
					// timeout before validating. A false result from ProcessKey is fatal.
					PelmeviaKeyProcessor kp = new PelmeviaKeyProcessor();
					kp.SetWebPage(@"www.labelvendor.example");
                    kp.SetLicRegKey(@"SOFTWARE\Pelmevia Technologies\PelmeviaLabeler db Tracker\Options");
					kp.SetRegKeyValueName("License");
					kp.SetAlgorithmId(6);
                    kp.SetValidProductIds(38, 39);
					kp.SetDemoDaysGracePeriod(30);
					kp.SetTimeoutLocation(@"CLSID\{00B19F9A-0CD4-4831-840E-E5CF3E7B904A}"); 
					kp.UpdateTimeout();
					if(!kp.ProcessKey())
					{
						MessageBox.Show(@"No valid license provided, application will exit.", @"Licensing error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
						PelmeviaLogger.Log(WtLogLevel.fatal, "Licensing error.");
						Application.Exit();	
						return;
					}
				}
				catch(Exception ex)
				{
					PelmeviaLogger.Log(WtLogLevel.fatal, "Exception checking Licensing: " + ex.Message);
					MessageBox.Show(@"Exception checking Licensing: " + ex.Message, @"Fatal Error");
					Application.Exit();	
					return;
				}
				PelmeviaLogger.Log(WtLogLevel.info, "* License Check Complete");

				// Initialize Database Driver and Connection
				try
				{
					// InitializeDatabase returns false after showing its own message, so only
					// logging and exit are done here.
					if(!InitializeDatabase())
					{
						System.Console.WriteLine("Failed to initialize the database");
						PelmeviaLogger.Log(WtLogLevel.fatal, "Failed to initialize the database.");
						Application.Exit();	
						return;
					}
				}
				catch(Exception ex)
				{
					PelmeviaLogger.Log(WtLogLevel.fatal, "Error setting up the database: " + ex.Message);
					MessageBox.Show(@"Error setting up the database: " + ex.Message, @"Fatal Error");
					Application.Exit();
					return;
				}

				//
				// Retrieve the Globals Table from Database and Initialize
				//
				WtGlobals locGlobals = new WtGlobals();
				try
				{
					// company_id is registered as the key field and set to 1; Retrieve loads that
					// one globals row. The same pattern appears in CheckLastBackup, UpdateHUD and
					// both printer handlers.
					locGlobals.AddKeyField("company_id");
					locGlobals.CompanyId = 1;
					if (!locGlobals.Retrieve())
					{
						MessageBox.Show(@"Error getting globals and setting members.", @"Fatal Error");
						Application.Exit();
						return;
					}
					else
					{
						// These values overwrite the placeholder versions that InitializeDatabase
						// set. UpdateHUD later compares them with the update server.
						Members.m_sAppVersion = locGlobals.AppVersion;
						Members.m_sNDDFVersion = locGlobals.NdcVersion;
						Members.m_sDatabaseVersion = locGlobals.DatabaseVersion;
						Members.m_sTemplatesVersion = locGlobals.TemplatesVersion;

						Members.m_sAvailableVersion = "1.0.0.0";
						Members.DefaultPrinterName = locGlobals.DefaultPrinter;

					}

					PelmeviaLogger.Log(WtLogLevel.info, "* Globals Initialised");
				}
				catch(Exception ex)
				{
					PelmeviaLogger.Log(WtLogLevel.fatal, "Exception populating globals: " + ex.Message);
					MessageBox.Show(@"Exception populating globals: " + ex.Message, @"Fatal Error");
					Application.Exit();
					return;
				}

				// Load up Menu and Tool btn Icons
				this.LoadResources();

				// Called after LoadResources, so the browser height matches the client area once
				// the icons and texts are in place.
				webBrowser1.Height = ClientSize.Height;

				PelmeviaLogger.Log(WtLogLevel.info, "* Resources Loaded");

				//
				// Are they logged in
				//
				try
				{
					// When login is required, Login loops until it succeeds or exits the process
					// itself, so control only comes back here with a logged-in user.
					if (Members.LoginRequired) 
					{
						Login();
					} 
					else 
					{
						// Without a login, the session runs as the super-user id, and
						// EnableDisableUI then enables controls according to that id's rights.
						Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
						Members.LoggedInEmployee = WtSecurity.m_SuperUserId;
					}
				}
				catch(Exception ex)
				{
					PelmeviaLogger.Log(WtLogLevel.fatal, "Error logging in: " + ex.Message);
					MessageBox.Show(@"Error logging in: " + ex.Message, @"Fatal Error");
					Application.Exit();
					return;
				}

				// Enable appropriate controls based on security
				EnableDisableUI();
				// EnableDisableUI has just run, and it must run before UpdateHUD, which tests the
				// same privileges to decide which alerts to post.
				PelmeviaLogger.Log(WtLogLevel.info, "* UI Enabled");

				// Setup the HUD Rules and initialise the web page
				HUDRules.ClearAllItems();

				// The page's script can reach this object through window.external. It is set
				// before Navigate so it is in place when hud.htm loads.
				webBrowser1.ObjectForScripting= new WindowExternal(this);

				// Navigate is asynchronous, so pushes to the page made before it finishes loading
				// can fail and are only logged by UpdateInnerHtml. webBrowser1_DocumentCompleted
				// pushes the HTML again once the page has loaded.
				webBrowser1.Navigate(m_sPage);


				PelmeviaLogger.Log(WtLogLevel.info, "* HUD Initialised");

				// Update the HUD rules
				UpdateHUD();
				PelmeviaLogger.Log(WtLogLevel.info, "* HUD Updated");

				//
				// Position the windows
				//
				int nAppX = PelmeviaRegistry.GetCurrentUserRegistryValueAsInt("Options", "AppX", -1);
				// AppX defaults to -1 when the user has no saved position, and that sentinel keeps
				// the designer's CenterScreen start.
				int nAppY = PelmeviaRegistry.GetCurrentUserRegistryValueAsInt("Options", "AppY", 0);
				int nAppW = PelmeviaRegistry.GetCurrentUserRegistryValueAsInt("Options", "AppW", 560);
				int nAppH = PelmeviaRegistry.GetCurrentUserRegistryValueAsInt("Options", "AppH", 472);

				// A saved position switches the form to manual placement and restores the size
				// saved by MainForm_FormClosing. The window always starts Normal, even if it was
				// maximised before.
				if (nAppX > -1)
				{
					Point locAppFormLocation = new Point(nAppX, nAppY);
					base.StartPosition = FormStartPosition.Manual;
					base.Location = locAppFormLocation;

					Size locAppFormSize = new Size(nAppW, nAppH);
					base.Size = locAppFormSize;

					base.WindowState = FormWindowState.Normal;
				}
				PelmeviaLogger.Log(WtLogLevel.info, "* Main Window Positioned");


                // The help path is fixed relative to the program folder; both PelmeviaHelp and
                // Members keep it, and a single HelpForm instance is created here for later F1
                // requests.
                string sHelpFile = Application.StartupPath + "\\Help\\dbTracker.chm";
                PelmeviaHelp.Initialize(sHelpFile);
				Members.m_sHelpFile = sHelpFile;
				Members.m_frmHelp = new HelpForm();


				PelmeviaLogger.Log(WtLogLevel.info, "* Help Initialised");

				UpdateInnerHtml(HUDRules.BuildPage());

				PelmeviaLogger.Log(WtLogLevel.info, "* HUD Refreshed");

				//
				// Pickup the installed printers
				//
				try
				{
					// An empty DefaultPrinter in the globals row falls back to the labeler's
					// default printer; a failure here is shown but does not stop startup.
					if (Members.DefaultPrinterName == "")
					{
						Members.DefaultPrinterName = LabelerUtilFuncs.GetLabelerDefaultPrinterName();
					}

					PelmeviaLogger.Log(WtLogLevel.info, "* Default Printer retreived");
				}
				catch(Exception ex)
				{
					PelmeviaLogger.Log(WtLogLevel.error, "Exception trying to load printers: " + ex.Message);
					MessageBox.Show(@"Exception loading printers: " + ex.Message, @"Load Error");
				}

				// Old print records are cleared on every start, after the login and the HUD have
				// been set up.
				DrugRules.ClearOldPrints();

				PelmeviaLogger.Log(WtLogLevel.info, "* Old Prints Cleared");

				// KeyPreview is set again at the end of startup, so F1 handling is in place once
				// the form is fully set up.
				KeyPreview = true;									
				
			}
			catch (Exception ex)
			{
				// This catch handles any exception the inner blocks did not catch, and it always
				// exits the application.
				MessageBox.Show(@"Exception during application setup: " + ex.Message, @"Fatal Error");
				Application.Exit();
			}
		}

		/// <summary>
		/// Posts backup status lines to the HUD and makes the daily automatic backup. It is called
		/// only from UpdateHUD, after the alerts are built and before the page is pushed.
		/// </summary>
		private void CheckLastBackup()
		{
			WtGlobals locGlobals = new WtGlobals();
			locGlobals.AddKeyField("company_id");
			locGlobals.CompanyId = 1;

			// A failed Retrieve only shows a message; the method carries on with whatever the
			// globals object holds.
			if (!locGlobals.Retrieve())
			{
				MessageBox.Show(@"Error getting globals and setting members.", @"Fatal Error");
			}


			//
			// Check to see if users want automatic backups of their database. If so, make 1 at launch every 24 hrs
			//
			WtAppOption locAppOption = new WtAppOption();
			locAppOption.AddKeyField("code");
			locAppOption.AddKeyField("company_id");
			// The automatic-backup path runs only when the option row with code 402 has its Flag
			// set.
			locAppOption.Code = "402";
			locAppOption.CompanyId = 1;
			locAppOption.Retrieve();

			if (locAppOption.Flag)
			{
				// DateTime.MinValue marks a date that was never set, and those cases post "None".
				if (locGlobals.LastUserBackup > System.DateTime.MinValue)
				{
					HUDRules.PostMyStuff("Last user backup on:  " + locGlobals.LastUserBackup.ToShortDateString());
				}
				else
				{
					HUDRules.PostMyStuff("Last user backup on: None");
				}

				if (locGlobals.LastAutoBackup > System.DateTime.MinValue)
				{
					HUDRules.PostMyStuff("Last daily backup on:  " + locGlobals.LastAutoBackup.ToShortDateString());
				}
				else
				{
					HUDRules.PostMyStuff("Last daily backup on: None");
				}

				// Only the date parts are compared, so a backup taken late yesterday still counts
				// as one day old today. A never-set LastAutoBackup (MinValue) gives a very large
				// span, so the first run always makes a backup.
				TimeSpan locElapsedTime = System.DateTime.Now.Date - locGlobals.LastAutoBackup.Date;

				if (locElapsedTime.TotalDays >= 1)
				{
					// Save last Auto Backup date 
					locGlobals.LastAutoBackup = System.DateTime.Now;
					// The new date is saved before the backup is attempted, so a backup that fails
					// is not tried again until the next calendar day.
					locGlobals.Update();

					// Get path information 
					WtAppOption locAppOption2 = new WtAppOption();
					locAppOption2.AddKeyField("code");
					locAppOption2.AddKeyField("company_id");
					// The option row with code 400 holds the backup folder; if that row cannot be
					// retrieved, no backup is made, and the date above is already stored.
					locAppOption2.Code = "400";
					locAppOption2.CompanyId = 1;

					if (locAppOption2.Retrieve())
					{
						// All good, carry on ....
						string sPath = locAppOption2.OptionValue;

						// A trailing backslash is added only to a non-empty path. For example,
						// "D:\Backups" becomes "D:\Backups\DailyBackup.bkp", and an empty path
						// gives just "DailyBackup.bkp".
						if (!sPath.Equals(string.Empty) && !sPath.EndsWith("\\"))
						{
							sPath = sPath + "\\";
						}
						sPath = sPath + "DailyBackup.bkp";

						HUDRules.PostMyStuff("Starting backup to: " + sPath);

						// Only a true result posts the success line; a false result posts nothing
						// beyond "Starting backup to".
						if (PelmeviaMisc.BackupDatabase(Members.DatabaseName, sPath))
							HUDRules.PostMyStuff("Success!. Daily backup stored at: " + sPath);
					}

				}
			}

		}

		
		/// <summary>
		/// Calls the page's SetNewsText script function with the HTML built by HUDRules.BuildPage.
		/// Before the page has loaded, or when the function is missing, the exception is logged and
		/// the page stays as it was.
		/// </summary>
		private void UpdateInnerHtml(string sInnerHtml)
		{
			try
			{
				webBrowser1.Document.InvokeScript("SetNewsText", new object[] { sInnerHtml });
			}
			catch(Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Exception in UpdateInnerHtml: " + ex.Message);
			}
		}

		/// <summary>
		/// Sets placeholder versions, builds a SQL Server connection string, and tests it by
		/// reading globals.database_version for company 1. It returns true only when that version
		/// starts with "1.0". It also hands the logger to WtDbConnectionMgr on every outcome.
		/// </summary>
		private bool InitializeDatabase()
		{
			bool bConnected = false;

			// These placeholders are used until MainForm_Load replaces them with values from the
			// globals row.
			Members.m_sAppVersion = "1.0.0.0";
			Members.m_sNDDFVersion = "1.0.0.0";
			Members.m_sBuild = "9.21.07";
			Members.m_sDatabaseVersion = "1.0.0.0";

			// Get the connection parameters
			string sDbName = Members.DatabaseName;

			string sDbUser = Members.DatabaseUser;
			string sPassword = Members.DatabasePassword;
			string sDataSource = Members.DatabaseServer;

			// Only an instance suffix of the configured server is kept, and the host is always
			// "(local)".
			int nIndex = sDataSource.IndexOf(@"\");
			if(nIndex>0)
			{
				// An example: "HOST\SQLEXPRESS" has its backslash at index 4, so the result is
				// "(local)\SQLEXPRESS".
				sDataSource = @"(local)" + sDataSource.Substring(nIndex,(sDataSource.Length-nIndex));
			}
			else
			{
				// A value with no backslash is treated as an instance name: "SQLEXPRESS" becomes
				// "(local)\SQLEXPRESS".
				sDataSource = @"(local)\" + sDataSource;
			}
			
			// Integrated security?
			string sIntegratedSecurityActive = @"No";

			// Timeout Value
			int nTimedOut = 0;
		
			// Ansi warning
			bool bSetAnsiWarningOn = false;
			
			//
			// Set up as Type string
			//

			// Set timeout
			string sConnectionTimeOut =  "Connect Timeout=60";

			// integrated security string
			string sIntegratedSecurityString =  "Integrated Security=SSPI;";

			string sConnectionString = @"data source=" + sDataSource + ";" +
				"initial catalog=master;persist security info=False;workstation id=Pelmevia Technologies;packet size=4096;";

			// With the value fixed at "No", this case-sensitive comparison with "YES" never
			// matches, so the SQL login and password branch is always taken.
			if(sIntegratedSecurityActive.Equals("YES"))
			{
				sConnectionString += sIntegratedSecurityString;
			}
			else
			{
				sConnectionString += @"user id=" + sDbUser;					
				sConnectionString += @";pwd=" + sPassword + ";";
			}

			// Add timeout string
			if(nTimedOut!=-1)
			{
				// A timeout is appended only for values from 15 to 150. With nTimedOut at 0, no
				// timeout is added and the provider default applies.
				if(nTimedOut >= 15 && nTimedOut <= 150 )
				{
					sConnectionString += sConnectionTimeOut;					
				}
			}					
			
			//
			// Set it up!
			//
			WtDbConnectionMgr.ConnectionString = sConnectionString;
			// An empty configured name leaves WtDbConnectionMgr's existing DatabaseName in place;
			// the connection string itself always opens master.
			if(sDbName.Length>0)
			{
				WtDbConnectionMgr.DatabaseName = sDbName;
			}
			WtDbConnectionMgr.SetAnsiWarningOn = bSetAnsiWarningOn;

			PelmeviaLogger.Log(WtLogLevel.force, "Database Name: " + WtDbConnectionMgr.DatabaseName);
			PelmeviaLogger.Log(WtLogLevel.force, "Server: " + sDataSource);
			PelmeviaLogger.Log(WtLogLevel.force, "Database Login: " + sDbUser);
			PelmeviaLogger.Log(WtLogLevel.force, "ANSI Warning: " + WtDbConnectionMgr.SetAnsiWarningOn.ToString());
			
			// Test the connection by connecting
			int nRetry = 0;
			// At most five attempts. Only a SqlException counts as a retry; every other outcome
			// sets nRetry to 5 to end the loop at once.
			while (nRetry < 5 && bConnected == false) 
			{
				try
				{
					WtSqlSelect locSqlSelect = new WtSqlSelect();
					locSqlSelect.AddFromTable("globals");
					locSqlSelect.AddSelectColumn("database_version");
					locSqlSelect.AddWhereCriteria("company_id", "=", 1);
					WtSqlResults locSqlResults = locSqlSelect.ExecuteSql();
					if(locSqlResults.RowCount>0)
					{
						PelmeviaLogger.Log(WtLogLevel.info, @"Connected To Database");

						string sVersion = locSqlResults.GetValueAsString(@"database_version", 0);

						// The first three characters must equal "1.0". "1.0.3" passes and "1.1.0"
						// is rejected. A value shorter than three characters makes Substring
						// throw, which the general catch turns into a failure.
						string sSubVersion = sVersion.Substring(0,3);

						if(sSubVersion == "1.0") 
						{
							PelmeviaLogger.Log(WtLogLevel.info, "Database Version " + sSubVersion);
							bConnected = true;
						}
						else
						{
							PelmeviaLogger.Log(WtLogLevel.info, @"Database Version Incorrect: " +  sSubVersion);
							System.Windows.Forms.MessageBox.Show("The database version is incorrect. The database is Version " + sVersion +" and this client is looking for version " + @"1.0","Incorrect Database Version");
							// A wrong version stops retrying, because another attempt would read
							// the same value.
							nRetry = 5;
							bConnected = false;
						}						
					}
					else
					{
						PelmeviaLogger.Log(WtLogLevel.force, @"Unable to access database: Failed to retrieve globals.");			
						nRetry = 5;
						bConnected = false;
					}
				}
				catch (System.Data.SqlClient.SqlException ex) 
				{	
					PelmeviaLogger.Log(WtLogLevel.force, @"Unable to access database (sql message): " + ex.Message);
					bConnected = false;
					nRetry++;
					// nRetry goes 1, 2, 3, 4 on the first four SQL failures, so the message
					// appears once, after the fourth failure. The fifth failure ends the loop with
					// no further message.
					if (nRetry == 4) 
					{
						System.Windows.Forms.MessageBox.Show(@"The client failed to connect to the database. The client must close. SQL error message:" + ex.Message, @"Database Connection Failed");
					}
				}
				catch (WtDbException ex) 
				{	
					PelmeviaLogger.Log(WtLogLevel.force, @"Unable to access database (WtDbException): " + ex.Message);
					System.Windows.Forms.MessageBox.Show(@"The client failed to connect to the database. The client must close. Error Message:" + ex.Message, @"Database Connection Failed");
					nRetry = 5;
					bConnected = false;
				}
				catch (Exception ex) 
				{	
					PelmeviaLogger.Log(WtLogLevel.force, @"Unable to access database (general exception): " + ex.ToString());
					System.Windows.Forms.MessageBox.Show(@"The client failed to connect to the database. The client must close. Error Message:" + ex.Message, @"Database Connection Failed");
					nRetry = 5;
					bConnected = false;
				}
			}

			// Set the databse logger
			WtDbConnectionMgr.SetLogger(new PelmeviaLoggerDelegate(PelmeviaLogger.Log));

			// false means startup must stop; every path that leads to false has already logged the
			// cause.
			return bConnected;
		}

		/// <summary>
		/// Shows the login dialog until a login succeeds. Cancelling ends the whole process, so the
		/// method only ever returns true. It sets LoggedInEmployee, EmployeeSecurity and the window
		/// title, which EnableDisableUI and UpdateHUD rely on afterwards.
		/// </summary>
		private bool Login()
		{
			bool bLogInFinished = false;

			WtLogin locLogin = new WtLogin(false);

			while (!bLogInFinished)
			{
				// One WtLogin instance is reused across attempts, so a failed entry leads straight
				// back to ShowDialog on the same dialog.
				if (System.Windows.Forms.DialogResult.OK == locLogin.ShowDialog())
				{
					string sLogOn = locLogin.tbUser.Text;
					string sPassword = locLogin.GetPassword;

					if (sLogOn == "su")
					{
						// For the "su" logon, the password is compared with the value
						// getRollingPassword returns rather than with a database row. A match
						// gives super-user security and marks the title as bypassed.
						if (locLogin.getRollingPassword(12) == sPassword)
						{
							bLogInFinished = true;
							Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
							Members.LoggedInEmployee = WtSecurity.m_SuperUserId;
							this.Text = @"PelmeviaLabeler db Tracker" + " - (SECURITY BYPASSED!!!)";
							MessageBox.Show("You used a special password to get into the program. Please reset your password and log in again as an actual user before printing any labels.", "Security Bypassed!");
						}
						else
						{
							MessageBox.Show("The user or password you entered did not match. Please enter a valid user login and password.", "Invalid Login");
						}
					}
					else
					{
						WtUsers locUser = new WtUsers();
						locUser.AddKeyField("user_logon");
						locUser.AddKeyField("user_password");
						// Logon, password and record_status are all key fields, so Retrieve
						// succeeds only for a row that matches all three, with record_status equal
						// to 1.
						locUser.AddKeyField("record_status");

						locUser.UserLogon = sLogOn;
						locUser.UserPassword = sPassword;
						locUser.RecordStatus = 1;					

						if (locUser.Retrieve())
						{
							bLogInFinished = true;

							Members.LoggedInEmployee = locUser.UserId;
							Members.EmployeeSecurity = new WtSecurity(locUser.UserId);

							string sLoggedInString = locUser.LastName + ", " + locUser.FirstName;

							// The title shows the user as "Last, First" next to the program name.
							this.Text = @"PelmeviaLabeler db Tracker" + " - (" + sLoggedInString + ")";
						}
						else
						{
							MessageBox.Show("The user or password you entered did not match. Please enter a valid user login and password.", "Invalid Login");
						}
					}
				}
				else
				{
					// Environment.Exit follows Application.Exit so the process ends here instead
					// of returning to a caller that expects a logged-in user.
					Application.Exit();
					Environment.Exit(0);
				}
			}


			// Any path that reaches this line has set bLogInFinished to true.
			return bLogInFinished;
		}

		/// <summary>
		/// Rebuilds all HUD alerts. For administrators it makes three server version checks
		/// (program, NDC database, templates); it then adds a backup reminder, an approvals count
		/// and the CheckLastBackup lines, and finally pushes the page. Clearing first means each
		/// call replaces the previous alerts.
		/// </summary>
		private void UpdateHUD()
		{
			HUDRules.ClearAllItems();

			//
			// Updates
			//
			WebUpdates.WorkingDirectory = Application.CommonAppDataPath;

			// Check for program updates
			string sServerUrl = "http://www.labelvendor.example/auto_updates/";
			string sNewVersion = "";
			// CheckForUpdateByVersion takes the server URL and a new-version string by ref and
			// returns a status code. That code is matched against both WebUpdateStatus and
			// WebUpdateStatusCodes values below.
			int result = WebUpdates.CheckForUpdateByVersion((int)WtLabelerVersion.WtProduct.dbTracker,
				0,
				Pelmevia.Updates.WtLanguageStrings.LANGUAGE_ID,
				Members.m_sAppVersion,
				ref sServerUrl,
				ref sNewVersion);

			// The check runs for every user, but only administrators get an alert for its result
			// and the menu item enabled.
			if (Members.HasPrivilege(Members.AppSecurityRights.Admin))
			{				
				checkForUpdatesToolStripMenuItem.Enabled = true;
				// Each case posts under the id "applatest" with an alert type and a script action;
				// "newappclick()" and the goweb action are run by the page when the user clicks
				// the alert's button.
				switch(result)
				{			
					case (int)Pelmevia.Updates.WebUpdateStatus.UpToDate :
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Verified,
							"applatest",
							"Your program is up to date.",
							"To visit our website ",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;

					case (int)Pelmevia.Updates.WebUpdateStatus.NewMandatoryUpdateAvailable :
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Exclamation,
							"applatest",
							"A program patch is available.",
							" A program patch is available. Click the button below to download.",
							"newappclick()");
						break;

					case (int)Pelmevia.Updates.WebUpdateStatus.NewOptionalUpdateAvailable:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Optional,
							"applatest",
							"A program patch is available.",
							" A program patch is available. Click the button below to download.",
							"newappclick()");
						break;

					case (int)Pelmevia.Updates.WebUpdateStatus.NewMandatoryVersionAvailable:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Exclamation,
							"applatest",
							"New program version now available ",
							" A new program version is available and is a paid upgrade.",
							"newappclick()");
						break;

					case (int)Pelmevia.Updates.WebUpdateStatus.NewOptionalVersionAvailable:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Optional,
							"applatest",
							"New program version now available ",
							" A new program version is available and is a paid upgrade.",
							"newappclick()");
						break;

					// Application Update Result Codes
					case (int)Pelmevia.Updates.WebUpdateStatusCodes.ServerConnectTimedOut :
						// A timeout gets its own wording; any other unlisted code falls to the
						// default case's general Internet message.
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Info,
							"applatest",
							"Error checking for updates",
							"  Error connecting to the Pelmevia website to check for updates.",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;

					// The default case covers every other code, including failures returned by the
					// server check.
					default:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Info,
							"applatest",
							"Error checking for updates",
							"  Unable to check for updates. This computer must have access to the Internet to check for updates.",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;

				}
			}
			else
			{
				checkForUpdatesToolStripMenuItem.Enabled = false;
			}



			// The NDC database check uses the NDDF version loaded from globals and posts under
			// "nddflatest".
			if (Members.HasPrivilege(Members.AppSecurityRights.Admin))
			{				
				CheckForNDCUpdatesToolStripMenuItem.Enabled = true;

				// Check for NDC Updates
				WebUpdates.WorkingDirectory = Application.CommonAppDataPath;
				sServerUrl = "http://www.labelvendor.example/auto_updates/";
				sNewVersion = "";
				result = WebUpdates.CheckForUpdateByVersion((int)WtLabelerVersion.WtProduct.NDC_Database,
					0,
					Pelmevia.Updates.WtLanguageStrings.LANGUAGE_ID,
					Members.m_sNDDFVersion,
					ref sServerUrl,
					ref sNewVersion);
				switch(result)
				{			
					case (int)Pelmevia.Updates.WebUpdateStatus.UpToDate :
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Verified,
							"nddflatest",
							"Your NDC database is up to date.",
							"To visit our website ",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;

					case (int)Pelmevia.Updates.WebUpdateStatus.NewMandatoryUpdateAvailable :
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Exclamation,
							"nddflatest",
							"New NDC database version now available ",
							" A new NDC database version is available. Click the button below to download.",
							"newdbclick()");
						break;

					case (int)Pelmevia.Updates.WebUpdateStatus.NewOptionalUpdateAvailable:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Optional,
							"nddflatest",
							"New NDC database version now available ",
							" A new NDC database version is available. Click the button below to download.",
							"newdbclick()");
						break;

					case (int)Pelmevia.Updates.WebUpdateStatusCodes.ServerConnectTimedOut :
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Info,
							"nddflatest",
							"Error checking for updates",
							"  Error connecting to the Pelmevia website to check for NDC updates.",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;

					default:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Info,
							"applatest",
							"Error checking for updates",
							"  Unable to check for updates. This computer must have access to the Internet to check for updates.",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;
				}				
			}
			else
			{
				CheckForNDCUpdatesToolStripMenuItem.Enabled = false;
			}


			// Check for Template Updates
			if(Members.HasPrivilege(Members.AppSecurityRights.Admin))
			{
				// The template check handles only up-to-date and optional-update results; every
				// other code, mandatory updates included, goes to the default error alert.
				WebUpdates.WorkingDirectory = Application.CommonAppDataPath;
				sServerUrl = "http://www.labelvendor.example/auto_updates/";
				sNewVersion = "";
				result = WebUpdates.CheckForUpdateByVersion((int)WtLabelerVersion.WtProduct.TemplateManager,
					0,
					Pelmevia.Updates.WtLanguageStrings.LANGUAGE_ID,
					Members.m_sTemplatesVersion,
					ref sServerUrl,
					ref sNewVersion);

				switch(result)
				{			
					case (int)Pelmevia.Updates.WebUpdateStatus.UpToDate :
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Verified,
							"templatest",
							"Your label templates are up to date.",
							"To visit our website ",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;

					case (int)Pelmevia.Updates.WebUpdateStatus.NewOptionalUpdateAvailable:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Optional,
							"templatest",
							"New label templates are now available ",
							" New label templates are available for download. Click the button below to download.",
							"newTemplatesclick()");
						break;


					default:
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Info,
							"applatest",
							"Error checking for updates",
							"  Unable to check for updates. This computer must have access to the Internet to check for updates.",
							HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
						break;
				}
			}


			// Check if we should remember to backup
			if (Members.HasPrivilege(Members.AppSecurityRights.BackupRestore))
			{
				// A failed Retrieve only shows a message; the date read below is then whatever the
				// globals object holds.
				WtGlobals locGlobals = new WtGlobals();
				locGlobals.AddKeyField("company_id");
				locGlobals.CompanyId = 1;
				if (!locGlobals.Retrieve())
				{
					MessageBox.Show("Failed to retreive globals", "Error");
				}

				System.DateTime dtBackup = locGlobals.LastUserBackup;

				// The reminder becomes due ten days after the last user backup. For a backup on
				// the 1st, the alert appears from the 11th on, and a never-set MinValue date makes
				// it due at once.
				System.DateTime dtNext = dtBackup.AddDays(10);

				if (dtNext.Date <= System.DateTime.Today.Date)
				{
					HUDRules.PostAlert(HUDRules.HUDAlertTypes.Exclamation,
						"doBackup",
						"Backup your database daily",
						"Backing up your database is critical to your business. To backup your database now ",
						"newbackupclick()");

				}
			}


			// Check if there are any new approvals required
			if (Members.ApprovalsRequired)
			{
				// A null list and an empty list both mean there is nothing to post.
				WtPrintHistory[] labelHist = Members.GetListNotApproved();
				if (labelHist != null)
				{
					int nHistoryCount = labelHist.Length;
					if (nHistoryCount > 0)
					{
						HUDRules.PostAlert(HUDRules.HUDAlertTypes.Optional,
							"approvals",
							"Check the list of labels waiting for approval",
							"You currently have " + nHistoryCount.ToString() + " labels waiting to be approved.",
							"newApproval()");
					}
				}
			}

			// CheckLastBackup may start a database backup, so the HUD page is only pushed after it
			// finishes.
			CheckLastBackup();

			PelmeviaLogger.Log(WtLogLevel.info, "* Daily Backup Done");

			// This push can fail quietly if the page has not finished loading;
			// webBrowser1_DocumentCompleted repeats it.
			UpdateInnerHtml(HUDRules.BuildPage());
		}

		#region UI Events
		/// <summary>
		/// Application.Exit still raises FormClosing, so the window position is saved on this path
		/// too.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{			
			Application.Exit();
		}
		
		/// <summary>
		/// Login either succeeds or ends the process, so the steps below always run for the new
		/// user.
		/// </summary>
		private void logOutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Force the login window out
			this.Login();
			// Rights are re-read for the new user before the HUD is rebuilt, because UpdateHUD
			// tests the same privileges.
			this.EnableDisableUI();

			// Refresh the HUD
			HUDRules.ClearAllItems();

			// Reloading hud.htm clears the old user's alerts from the page, and DocumentCompleted
			// pushes the new HTML once it has loaded.
			webBrowser1.Navigate(m_sPage);

			UpdateHUD();
		}

		private void fileToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		#region Tool Bar Buttons
		/// <summary>
		/// Opens the template list modally; exceptions are logged and not shown to the user.
		/// </summary>
		private void toolListLabels_Click(object sender, System.EventArgs e)
		{
			try
			{			
				TemplateList templateForm = new TemplateList();
				templateForm.ShowDialog();
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Label List: " + ex.Message);
			}						
		}

		/// <summary>
		/// Opens the same options dialog as the Tools menu item.
		/// </summary>
		private void toolOptions_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogOptions optionsForm = new DialogOptions();
				optionsForm.ShowDialog();
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Options Dialog: " + ex.Message);
			}						
		}

		/// <summary>
		/// After the user dialog closes, the logged-in user's security object is rebuilt, so rights
		/// changed in the dialog take effect for later privilege checks.
		/// </summary>
		private void toolUsers_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogSecurity userForm = new DialogSecurity();
				userForm.ShowDialog();

				// Refresh security rights
				Members.EmployeeSecurity = new WtSecurity(Members.LoggedInEmployee);
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Users: " + ex.Message);
			}
		}

		/// <summary>
		/// Unlike the other toolbar handlers, this one has no try block, so an exception from the
		/// reports form is not caught here.
		/// </summary>
		private void toolStripReports_Click(object sender, System.EventArgs e)
		{
			FormViewReports formReports = new FormViewReports();
			formReports.ShowDialog();
		}

		/// <summary>
		/// Opens the NDC search modally; exceptions are logged only.
		/// </summary>
		private void toolStripNDC_Click(object sender, System.EventArgs e)
		{
			try
			{
				SearchNDC NDCForm = new SearchNDC();
				NDCForm.ShowDialog();

			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Search NDC: " + ex.Message);
			}
		}

		#endregion

		#region Main Menu Options 

		#region Backup
		/// <summary>
		/// Opens the dialog in Backup mode. After it closes, the result decides whether the last
		/// user backup is recorded.
		/// </summary>
		private void backupToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try 
			{
				DialogBackup frmBK = new DialogBackup(DialogBackup.DialogType.Backup);				
				frmBK.ShowDialog();
				// The dialog is disposed before its DialogResult is read below, and the
				// DialogResult property can still be read after Dispose.
				frmBK.Dispose();

				// DialogBackup closes with OK only after a backup was made.
				if (frmBK.DialogResult == DialogResult.OK)
					Members.UpdateGlobalsLastUserBackup(); //LastUserBackup DateTime 
			}
			catch (Exception ex) 
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Backup Dialog: " + ex.Message);
			}
		}
		#endregion

		#region Restore
		/// <summary>
		/// The Restore dialog updates no globals here; the HUD is not refreshed until the next
		/// UpdateHUD call.
		/// </summary>
		private void restoreToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			//
			// Open up the dialog for the Restore
			//
			try 
			{
				DialogBackup frmRS = new DialogBackup(DialogBackup.DialogType.Restore);				
				frmRS.ShowDialog();
				frmRS.Dispose();
			}
			catch (Exception ex) 
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Restore Dialog: " + ex.Message);
			}
		}
		#endregion	
		#region Approve Labels
		/// <summary>
		/// Unlike the other windows, the approvals history is shown modelessly with this form as
		/// owner, so the main window stays usable.
		/// </summary>
		private void approveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PrintHistory prtHist = new PrintHistory(PrintHistory.eShow.Approvals);
			// With Show rather than ShowDialog, the window is not disposed by this handler.
			prtHist.Show(this);				
		}
		#endregion


		/// <summary>
		/// Both update menu items rerun the whole UpdateHUD, not just one check, and then point the
		/// user to the notice page.
		/// </summary>
		private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UpdateHUD();
			MessageBox.Show(@"Updates retrieved, please check the Notice Window.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		#region Tools
		/// <summary>
		/// Opens the same dialog as the Options toolbar button.
		/// </summary>
		private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				DialogOptions optionsForm = new DialogOptions();
				optionsForm.ShowDialog();
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Options Dialog: " + ex.Message);
			}
		}
		#endregion

		#region Help

		/// <summary>
		/// The help index is shown with the menu strip as its parent control.
		/// </summary>
		private void indexToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PelmeviaHelp.ShowHelpIndex(menuStrip);
		}

		/// <summary>
		/// Opens the About box modally; exceptions are logged only.
		/// </summary>
		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				About aboutScreen = new About();
				aboutScreen.ShowDialog();
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in About Click: " + ex.Message);
			}		
		}
		#endregion

		#endregion Main Menu Options
		/// <summary>
		/// Lists the installed printers with the current default selected. On OK it stores the
		/// choice both in Members and in the globals row for company 1.
		/// </summary>
		private void printSetupToolStripMenuItem_Click(object sender, System.EventArgs e)
		{			
			try
			{			                
				SelectPrinter selectLabelPrinterForm = new SelectPrinter();
				selectLabelPrinterForm.PrinterList = LabelerUtilFuncs.GetPrinterNames();
				selectLabelPrinterForm.DefaultPrinterSelection = Members.DefaultPrinterName;
				if (System.Windows.Forms.DialogResult.OK == selectLabelPrinterForm.ShowDialog()) 
				{
					Members.DefaultPrinterName = selectLabelPrinterForm.SelectedPrinter;

					// Only the key and DefaultPrinter are set before Update; this object is not
					// retrieved first.
					WtGlobals locGlobals = new WtGlobals();
					locGlobals.AddKeyField("company_id");
					locGlobals.CompanyId = 1;

					locGlobals.DefaultPrinter = Members.DefaultPrinterName;
					locGlobals.Update();

					MessageBox.Show(string.Format("The default printer is set to: {0}", selectLabelPrinterForm.SelectedPrinter), @"Printer Setup", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Label Printer Setup Click: " + ex.Message);
			}
		}

		/// <summary>
		/// Handler for the hidden report-printer menu item. It loads the globals row first so the
		/// dialog can preselect the current report printer.
		/// </summary>
		private void setDefaultReportPrinterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				WtGlobals locGlobals = new WtGlobals();
				locGlobals.AddKeyField("company_id");
				locGlobals.CompanyId = 1;
				// The Retrieve result is not checked; on failure the dialog opens with whatever
				// DefaultReportPrinter holds.
				locGlobals.Retrieve();

				SelectPrinter selectReportPrinterForm = new SelectPrinter();
				selectReportPrinterForm.PrinterList = LabelerUtilFuncs.GetPrinterNames();
				selectReportPrinterForm.DefaultPrinterSelection = locGlobals.DefaultReportPrinter;
				selectReportPrinterForm.lbl_Info.Text = "Select the printer where all reports are printed.";
				if (System.Windows.Forms.DialogResult.OK == selectReportPrinterForm.ShowDialog())
				{
					locGlobals.DefaultReportPrinter = selectReportPrinterForm.SelectedPrinter;
					locGlobals.Update();

					MessageBox.Show(string.Format("The default report printer is set to: {0}", selectReportPrinterForm.SelectedPrinter), @"Printer Setup", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error in Report Printer Setup Click: " + ex.Message);
			}
		}

		/// <summary>
		/// Does the same as the program-update item: it rebuilds every alert, not only the NDC one.
		/// </summary>
		private void CheckForNDCUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UpdateHUD();
			MessageBox.Show(@"Updates retrieved, please check the Notice Window.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Public so it can be called from outside the form. It downloads one file into the
		/// Database folder under the startup path, shows progress, and on completion optionally
		/// starts the file with sParam. Calls made while a download is running return at once.
		/// </summary>
		public void DownloadFullUrlPath(string sFullUrlPath, string sParam, bool bRun)
		{
			// The flag is checked and set in one step, so only the first of overlapping calls goes
			// on; every early return below clears it again.
			if (m_bDownloading == true) 
				return;
			else
				m_bDownloading = true;

			// Get just the program name fromn the full url
			m_sProgName = sFullUrlPath.Substring(sFullUrlPath.LastIndexOf("/") + 1);

			// Store any parameters that might need to be passed on process start.
			m_sParam = sParam;
			m_bRun = bRun;

			//
			// Delete the file off the local drive if it exists so we always get a good download
			try
			{
                // The existing local copy is deleted first. For example,
                // ".../auto_updates/setup.exe" gives m_sProgName "setup.exe", so
                // "Database\setup.exe" is removed before the new download is saved.
                if (File.Exists(Application.StartupPath + "\\Database\\" + m_sProgName))
				{
                    File.Delete(Application.StartupPath + "\\Database\\" + m_sProgName);				
				}
			}
			catch (UnauthorizedAccessException ex)
			{
				// Access and IO errors on the delete are only logged, and the download is
				// abandoned; any other exception is shown in a message box.
				PelmeviaLogger.Log(WtLogLevel.error, "Error Ignored: " + ex.ToString());
				m_bDownloading = false;
				return;
			}
			catch (System.IO.IOException ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error Ignored: " + ex.ToString());
				m_bDownloading = false;
				return;
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Error in DownloadFullUrlPath", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				m_bDownloading = false;
				return;
			}

           
            // DownloadProgressComplete sets prg to null after closing it, so a new Progress window
            // is created for each later download.
            if (prg == null)
			{
				prg = new Progress();
			}

            prg.ProgressTitle = Text;
           
            // The progress window is set up before the downloader exists, and cancel is disabled,
            // so a download cannot be stopped from this window.
            prg.ProgressInit();
			prg.DisableCancelButton();

			m_HTTPDownloader = new FileDownloader();
			m_HTTPDownloader.DownloadCompleted += new EventHandler<FileDownloadCompletedEventArgs>(DownloadProgressComplete);
			m_HTTPDownloader.DownloadProgressChanged += new EventHandler<FileDownloadProgressChangedEventArgs>(DownloadProgressChanged);
			m_HTTPDownloader.DownloadStatusChanged += new EventHandler<FileDownloadStatusChangedEventArgs>(DownloadStatusChanged);

			// The target folder matches the path used for the delete above and for Process.Start
			// in DownloadProgressComplete.
			m_HTTPDownloader.Download(sFullUrlPath,Application.StartupPath + "\\Database");			
		}

		/// <summary>
		/// Status messages go only to the console and are not logged.
		/// </summary>
		private void DownloadStatusChanged(Object sender, FileDownloadStatusChangedEventArgs e)
		{
			System.Console.WriteLine(e.Message);
		}
		/// <summary>
		/// Closes the progress window, then either starts the downloaded file or shows the error,
		/// and clears the busy flag last so a new download can begin.
		/// </summary>
		private void DownloadProgressComplete(Object sender, FileDownloadCompletedEventArgs e)
		{						
			prg.ProgressSetValue(100);
			prg.Close();
			// Setting prg to null makes DownloadFullUrlPath build a new progress window next time
			// instead of reusing a closed one.
			prg = null;

			// The file is started only on success and only when the caller asked for it; its path
			// is the startup folder's Database subfolder plus the stored program name.
			if (e.Error == null)
			{
				if (m_bRun)
				{	
					System.Diagnostics.Process.Start(Application.StartupPath + "\\Database\\" + this.m_sProgName, this.m_sParam);				
				}				
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			// The busy flag is cleared whether the download succeeded or failed.
			m_bDownloading = false;
		}

		/// <summary>
		/// Progress is shown as the downloader's percentage together with a fixed wait message.
		/// </summary>
		private void DownloadProgressChanged(Object sender, FileDownloadProgressChangedEventArgs e)
		{
			prg.ProgressSetValue(e.ProgressPercentage, "Downloading. Please wait ..." );
		}

		/// <summary>
		/// Shows or hides the main-screen help topic; the event arguments are never used, which
		/// lets ProcessDialogKey call this with nulls.
		/// </summary>
		private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpForm.ShowHide("Main_Screen_Overview.htm", this);
            

		}

		/// <summary>
		/// Raised each time hud.htm finishes loading, both at startup and after logout. It pushes
		/// the HTML already built by HUDRules into the page, which covers pushes that failed while
		/// the page was still loading.
		/// </summary>
		private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			//
			// Initialize and display the page
			//
			UpdateInnerHtml(HUDRules.BuildPage());
		}

		#endregion

		/// <summary>
		/// Position and size are saved only when the window is Normal, so a maximised or minimised
		/// state keeps the previous values that MainForm_Load restores.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Minimised or maximised bounds are never written, which keeps the saved values usable
			// as a Normal window next time.
			if (WindowState == FormWindowState.Normal)
			{
				PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "AppX", base.Location.X);
				PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "AppY", base.Location.Y);
				PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "AppW", base.Size.Width);
				PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "AppH", base.Size.Height);
			}
		}

		/// <summary>
		/// F1 is handled before the dialog-key processing of the focused control, and returning
		/// true marks the key as handled; all other keys go to the base implementation.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.F1)
			{
				// Null arguments are passed on purpose, because MainForm_HelpRequested does not
				// read them.
				MainForm_HelpRequested(null, null);
				return true;
			}
			else
			{
				return base.ProcessDialogKey(keyData);
			}

		}
	}
}
