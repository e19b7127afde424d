/*
 * Shows print records for medication labels in one grid, in one of two modes: all past prints, or
 * prints still waiting for approval. The mode and the optional date range decide which SQL query
 * fills the grid, and the date range is kept in the user's registry between sessions. Approve,
 * reject and reprint each act on the selected record rows, then call ListRefresh so the current
 * print stays selected after the grid is reloaded. Approve and reject, and the reject-on-reprint
 * option, first need CanApprove to succeed, because CanApprove also records who is approving. Grid
 * layouts are restored and saved per employee under a separate key for each mode.
 */
namespace Pelmevia.TemplateManager
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Janus.Windows.GridEX;
    using Pelmevia.DataAccess;
    using Pelmevia.Generated;
    using Pelmevia.Resources;
    using Pelmevia.TemplateManager;
    using Pelmevia.Utility;
    using Pelmevia.WtListGridHelper;

    /// <summary>
    /// Label print history and approvals window. Opening it runs the Load handler, which sets the
    /// controls, and those changes fire the handlers that query the database and fill the grid.
    /// </summary>
    public class PrintHistory : Form
    {
        /// <summary>
        /// Set once in the Load handler from the logged-in employee's approval privilege. When
        /// true, CanApprove skips the login prompt.
        /// </summary>
        private bool m_bCanApprove;
        /// <summary>
        /// Current mode, first taken from the constructor and then updated whenever the Show combo
        /// changes. Every refresh path reads it to choose between the prints query and the
        /// approvals query.
        /// </summary>
        private Pelmevia.TemplateManager.PrintHistory.eShow m_oShow;
        /// <summary>
        /// User id written on approve and reject records. CanApprove sets it, so it holds a valid
        /// value only after CanApprove has returned true in the same action.
        /// </summary>
        private int m_nApprovedBy;
        /// <summary>
        /// print_id of the first selected record row, saved before a reload and reselected after
        /// it; -1 means nothing is stored.
        /// </summary>
        private int m_nFirstSelectedPrintId = -1;
        private IContainer components;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripReprint;
        private ToolStripButton toolStripApprove;
        private WtListGrid.WtListGrid wtPrintHistoryList;
        private ToolStripSeparator toolStripSeparator1;
        private ComboBox cbShow;
        private DateTimePicker dtFrom;
        private Label lblShow;
        private Label label2;
        private Label label3;
        private DateTimePicker dtTo;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem contextReprint;
        private ToolStripMenuItem contextApprove;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripDone;
        private ToolStripSeparator toolStripApproveSeperator;
        private ToolStripButton toolStripReject;
        private ToolStripDropDownButton gridTools;
        private ToolStripMenuItem gridToolsGroup;
        private ToolStripMenuItem gridToolsFilter;
        private ToolStripMenuItem gridToolsExport;
        private ToolStripMenuItem gridToolsPrint;
        private ToolStripMenuItem gridToolsHidden;
        private ToolStripButton toolStripHelp;
        private CheckBox cbFilter;
        private ToolTip toolTip1;
        private ToolStripMenuItem contextReject;

        /// <summary>
        /// The form must be shown for Load to run, because the grid is only filled when Load sets
        /// the Show combo index.
        /// </summary>
        public PrintHistory(Pelmevia.TemplateManager.PrintHistory.eShow oShow)
        {
            this.InitializeComponent();
            this.m_oShow = oShow;
        }

        /// <summary>
        /// Returns true when approval rights are confirmed and sets m_nApprovedBy to the approver.
        /// An employee who already has the privilege is used at once. Anyone else gets a login
        /// dialog that repeats until the entered user has the "approval" security code or the
        /// dialog is cancelled.
        /// </summary>
        private bool CanApprove()
        {
            bool bApproved = false;
            if (this.m_bCanApprove)
            {
                bApproved = true;
                this.m_nApprovedBy = Members.LoggedInEmployee;
                return bApproved;
            }
            // The login dialog is created once and shown again on each pass, so a failed attempt
            // re-prompts instead of ending the action.
            WtLogin login = new WtLogin(true);
            bool bDone = false;
            while (!bDone)
            {
                // Any result other than OK ends the loop with bApproved still false, so the calling
                // action does nothing.
                if (login.ShowDialog() != DialogResult.OK)
                {
                    bDone = true;
                    continue;
                }
                string userLogon = login.tbUser.Text;
                string getPassword = login.GetPassword;
                // Looks up an active user (record_status 1) whose logon and password both match
                // the entered values, using them as key fields.
                WtUsers users = new WtUsers();
                users.AddKeyField("user_logon");
                users.AddKeyField("user_password");
                users.AddKeyField("record_status");
                users.UserLogon = userLogon;
                users.UserPassword = getPassword;
                users.RecordStatus = 1;
                if (!users.Retrieve())
                {
                    MessageBox.Show("The Login or Password was incorrect.");
                    // A wrong login loops back and shows the dialog again.
                    continue;
                }
                // Checks for a privilege row that pairs this user id with the "approval" security
                // code.
                WtUserPrivileges privileges = new WtUserPrivileges();
                privileges.AddKeyField("user_id");
                privileges.UserId = users.UserId;
                privileges.AddKeyField("security_code");
                privileges.SecurityCode = "approval";
                if (privileges.Retrieve())
                {
                    bDone = true;
                    bApproved = true;
                    // The approver recorded is the user who signed in here, not the employee
                    // running the application.
                    this.m_nApprovedBy = users.UserId;
                    continue;
                }
                MessageBox.Show("The Login and Password was correct but that login does not have approval rights.");
            }
            return bApproved;
        }

        /// <summary>
        /// Turns the date pickers on or off to match the checkbox, then reloads through ListRefresh
        /// so the selected print is kept. When the box is unchecked, both queries leave out the
        /// date criteria.
        /// </summary>
        private void cbFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cbFilter.Checked)
            {
                this.dtTo.Enabled = true;
                this.dtFrom.Enabled = true;
            }
            else
            {
                this.dtTo.Enabled = false;
                this.dtFrom.Enabled = false;
            }
            this.ListRefresh();
        }

        /// <summary>
        /// Switching mode sets the title, m_oShow and the record-count caption, then reloads. This
        /// path calls the populate methods directly rather than ListRefresh, so the earlier
        /// selection is not restored.
        /// </summary>
        private void cbShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "Print History" and index 1 is "Pending Approvals", the same order as the
            // designer's item list.
            if (this.cbShow.SelectedIndex == 0)
            {
                this.Text = "Print History";
                this.m_oShow = Pelmevia.TemplateManager.PrintHistory.eShow.History;
                this.wtPrintHistoryList.BuiltInTexts[GridEXBuiltInText.RecordCount] = "Print:|Of";
                this.PopulatePrintsGrid();
            }
            else
            {
                this.Text = "Pending Approvals";
                this.m_oShow = Pelmevia.TemplateManager.PrintHistory.eShow.Approvals;
                this.wtPrintHistoryList.BuiltInTexts[GridEXBuiltInText.RecordCount] = "Approval:|Of";
                this.PopulateApprovalsGrid();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A date change reloads the current mode directly. When the date filter is off, the dates
        /// are not used in the query, so the rows come back the same.
        /// </summary>
        private void dtFrom_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_oShow == Pelmevia.TemplateManager.PrintHistory.eShow.Approvals)
            {
                this.PopulateApprovalsGrid();
            }
            else
            {
                this.PopulatePrintsGrid();
            }
        }

        private void dtTo_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_oShow == Pelmevia.TemplateManager.PrintHistory.eShow.Approvals)
            {
                this.PopulateApprovalsGrid();
            }
            else
            {
                this.PopulatePrintsGrid();
            }
        }

        /// <summary>
        /// These grid tool handlers act only on the grid's display, export and print features. None
        /// of them queries the database again.
        /// </summary>
        private void gridToolsExport_Click(object sender, EventArgs e)
        {
            GridHelper.ExportGridToCSV(this.wtPrintHistoryList);
        }

        private void gridToolsFilter_Click(object sender, EventArgs e)
        {
            this.wtPrintHistoryList.EnableFilter = !this.wtPrintHistoryList.EnableFilter;
        }

        private void gridToolsHidden_Click(object sender, EventArgs e)
        {
            this.wtPrintHistoryList.ShowFieldChooser();
        }

        private void gridToolsPrint_Click(object sender, EventArgs e)
        {
            this.wtPrintHistoryList.PrintGrid();
        }

        /// <summary>
        /// Sets the menu captions just before the drop-down opens, so each one names the action its
        /// click will take: a visible group box offers "Hide Group", a hidden one offers "Show
        /// Group".
        /// </summary>
        private void gridTools_DropDownOpening(object sender, EventArgs e)
        {
            if (this.wtPrintHistoryList.GroupByBoxVisible)
            {
                this.gridToolsGroup.Text = "Hide Group";
            }
            else
            {
                this.gridToolsGroup.Text = "Show Group";
            }
            if (this.wtPrintHistoryList.EnableFilter)
            {
                this.gridToolsFilter.Text = "Hide Filter";
            }
            else
            {
                this.gridToolsFilter.Text = "Show Filter";
            }
        }

        /// <summary>
        /// Builds the controls. The context menu items share click handlers with the matching
        /// toolbar buttons, and cbFilter starts unchecked, so checking it in LoadResources fires
        /// CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripReprint = new System.Windows.Forms.ToolStripButton();
            this.toolStripApproveSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripApprove = new System.Windows.Forms.ToolStripButton();
            this.toolStripReject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.gridTools = new System.Windows.Forms.ToolStripDropDownButton();
            this.gridToolsGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolsFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolsExport = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolsHidden = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolsPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDone = new System.Windows.Forms.ToolStripButton();
            this.wtPrintHistoryList = new WtListGrid.WtListGrid();
            this.cbShow = new System.Windows.Forms.ComboBox();
            this.dtFrom = new System.Windows.Forms.DateTimePicker();
            this.lblShow = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtTo = new System.Windows.Forms.DateTimePicker();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextReprint = new System.Windows.Forms.ToolStripMenuItem();
            this.contextApprove = new System.Windows.Forms.ToolStripMenuItem();
            this.cbFilter = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextReject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wtPrintHistoryList)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripReprint,
            this.toolStripApproveSeperator,
            this.toolStripApprove,
            this.toolStripReject,
            this.toolStripSeparator1,
            this.gridTools,
            this.toolStripHelp,
            this.toolStripSeparator2,
            this.toolStripDone});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(734, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripReprint
            // 
            this.toolStripReprint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripReprint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripReprint.Name = "toolStripReprint";
            this.toolStripReprint.Size = new System.Drawing.Size(46, 22);
            this.toolStripReprint.Text = "Re&print";
            this.toolStripReprint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripReprint.ToolTipText = "Select this button to reprint the selected drug labels.";
            this.toolStripReprint.Click += new System.EventHandler(this.toolStripReprint_Click);
            // 
            // toolStripApproveSeperator
            // 
            this.toolStripApproveSeperator.Name = "toolStripApproveSeperator";
            this.toolStripApproveSeperator.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripApprove
            // 
            this.toolStripApprove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripApprove.Name = "toolStripApprove";
            this.toolStripApprove.Size = new System.Drawing.Size(52, 22);
            this.toolStripApprove.Text = "&Approve";
            this.toolStripApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripApprove.ToolTipText = "Click this button to approve the selected print.";
            this.toolStripApprove.Click += new System.EventHandler(this.toolStripApprove_Click);
            // 
            // toolStripReject
            // 
            this.toolStripReject.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripReject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripReject.Name = "toolStripReject";
            this.toolStripReject.Size = new System.Drawing.Size(42, 22);
            this.toolStripReject.Text = "&Reject";
            this.toolStripReject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripReject.ToolTipText = "Click to reject the selected print.";
            this.toolStripReject.Click += new System.EventHandler(this.toolStripReject_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // gridTools
            // 
            this.gridTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridToolsGroup,
            this.gridToolsFilter,
            this.gridToolsExport,
            this.gridToolsHidden,
            this.gridToolsPrint});
            this.gridTools.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.gridTools.Name = "gridTools";
            this.gridTools.Size = new System.Drawing.Size(64, 22);
            this.gridTools.Text = "List Tools";
            this.gridTools.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.gridTools.ToolTipText = "Click to view the list tools.";
            this.gridTools.DropDownOpening += new System.EventHandler(this.gridTools_DropDownOpening);
            // 
            // gridToolsGroup
            // 
            this.gridToolsGroup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolsGroup.Name = "gridToolsGroup";
            this.gridToolsGroup.Size = new System.Drawing.Size(161, 22);
            this.gridToolsGroup.Text = "Show Group";
            this.gridToolsGroup.ToolTipText = "Click to show the group by box in the list.";
            this.gridToolsGroup.Click += new System.EventHandler(this.toolStripGroup_Click);
            // 
            // gridToolsFilter
            // 
            this.gridToolsFilter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolsFilter.Name = "gridToolsFilter";
            this.gridToolsFilter.Size = new System.Drawing.Size(161, 22);
            this.gridToolsFilter.Text = "Show Filter";
            this.gridToolsFilter.ToolTipText = "Click to show the filter by row in the list.";
            this.gridToolsFilter.Click += new System.EventHandler(this.gridToolsFilter_Click);
            // 
            // gridToolsExport
            // 
            this.gridToolsExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolsExport.Name = "gridToolsExport";
            this.gridToolsExport.Size = new System.Drawing.Size(161, 22);
            this.gridToolsExport.Text = "Export List";
            this.gridToolsExport.ToolTipText = "Click to export the list to a file.";
            this.gridToolsExport.Click += new System.EventHandler(this.gridToolsExport_Click);
            // 
            // gridToolsHidden
            // 
            this.gridToolsHidden.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolsHidden.Name = "gridToolsHidden";
            this.gridToolsHidden.Size = new System.Drawing.Size(161, 22);
            this.gridToolsHidden.Text = "Hidden Columns";
            this.gridToolsHidden.ToolTipText = "Click to view the hidden columns.";
            this.gridToolsHidden.Click += new System.EventHandler(this.gridToolsHidden_Click);
            // 
            // gridToolsPrint
            // 
            this.gridToolsPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolsPrint.Name = "gridToolsPrint";
            this.gridToolsPrint.Size = new System.Drawing.Size(161, 22);
            this.gridToolsPrint.Text = "Print List";
            this.gridToolsPrint.ToolTipText = "Click to print the list.";
            this.gridToolsPrint.Click += new System.EventHandler(this.gridToolsPrint_Click);
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripHelp.Name = "toolStripHelp";
            this.toolStripHelp.Size = new System.Drawing.Size(61, 22);
            this.toolStripHelp.Text = "Show &Help";
            this.toolStripHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripHelp.ToolTipText = "Click to show the help for this window.";
            this.toolStripHelp.Click += new System.EventHandler(this.toolStripHelp_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDone
            // 
            this.toolStripDone.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDone.Name = "toolStripDone";
            this.toolStripDone.Size = new System.Drawing.Size(36, 22);
            this.toolStripDone.Text = "&Done";
            this.toolStripDone.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDone.ToolTipText = "Click to close this window.";
            this.toolStripDone.Click += new System.EventHandler(this.toolStripDone_Click);
            // 
            // wtPrintHistoryList
            // 
            this.wtPrintHistoryList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wtPrintHistoryList.BackColor = System.Drawing.Color.White;
            this.wtPrintHistoryList.ContextMenuStrip = this.contextMenu;
            this.wtPrintHistoryList.EnableFilter = false;
            this.wtPrintHistoryList.EnableGrouping = true;
            this.wtPrintHistoryList.Location = new System.Drawing.Point(0, 86);
            this.wtPrintHistoryList.Name = "wtPrintHistoryList";
            this.wtPrintHistoryList.PageText = "Page";
            this.wtPrintHistoryList.RecordNavigator = true;
            this.wtPrintHistoryList.ReportTitle = "";
            this.wtPrintHistoryList.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.wtPrintHistoryList.Size = new System.Drawing.Size(734, 367);
            this.wtPrintHistoryList.TabIndex = 7;
            this.toolTip1.SetToolTip(this.wtPrintHistoryList, "Select a print or multiple prints.");
            this.wtPrintHistoryList.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.wtPrintHistoryList.SelectionChanged += new System.EventHandler(this.wtPrintHistoryList_SelectionChanged);
            // 
            // cbShow
            // 
            this.cbShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShow.FormattingEnabled = true;
            this.cbShow.Items.AddRange(new object[] {
            "Print History",
            "Pending Approvals"});
            this.cbShow.Location = new System.Drawing.Point(47, 59);
            this.cbShow.Name = "cbShow";
            this.cbShow.Size = new System.Drawing.Size(141, 21);
            this.cbShow.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbShow, "Select which data you are viewing in the list.");
            this.cbShow.SelectedIndexChanged += new System.EventHandler(this.cbShow_SelectedIndexChanged);
            // 
            // dtFrom
            // 
            this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFrom.Location = new System.Drawing.Point(359, 60);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new System.Drawing.Size(98, 20);
            this.dtFrom.TabIndex = 4;
            this.toolTip1.SetToolTip(this.dtFrom, "Select the first date you want included in the list of prints.");
            this.dtFrom.ValueChanged += new System.EventHandler(this.dtFrom_ValueChanged);
            // 
            // lblShow
            // 
            this.lblShow.AutoSize = true;
            this.lblShow.Location = new System.Drawing.Point(9, 64);
            this.lblShow.Name = "lblShow";
            this.lblShow.Size = new System.Drawing.Size(37, 13);
            this.lblShow.TabIndex = 0;
            this.lblShow.Text = "&Show:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(316, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Fro&m:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(478, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "&To:";
            // 
            // dtTo
            // 
            this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTo.Location = new System.Drawing.Point(504, 60);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new System.Drawing.Size(98, 20);
            this.dtTo.TabIndex = 6;
            this.toolTip1.SetToolTip(this.dtTo, "Select the last date you want included in the list of prints.");
            this.dtTo.ValueChanged += new System.EventHandler(this.dtTo_ValueChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextReprint,
            this.contextApprove,
            this.contextReject});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(127, 70);
            // 
            // contextReprint
            // 
            this.contextReprint.Name = "contextReprint";
            this.contextReprint.Size = new System.Drawing.Size(126, 22);
            this.contextReprint.Text = "Reprint";
            this.contextReprint.Click += new System.EventHandler(this.toolStripReprint_Click);
            // 
            // contextApprove
            // 
            this.contextApprove.Name = "contextApprove";
            this.contextApprove.Size = new System.Drawing.Size(126, 22);
            this.contextApprove.Text = "Approve";
            this.contextApprove.Click += new System.EventHandler(this.toolStripApprove_Click);
            // 
            // cbFilter
            // 
            this.cbFilter.AutoSize = true;
            this.cbFilter.Location = new System.Drawing.Point(212, 63);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(89, 17);
            this.cbFilter.TabIndex = 2;
            this.cbFilter.Text = "&Filter By Date";
            this.toolTip1.SetToolTip(this.cbFilter, "Check this box to filter the list by date. If the box is unchecked the list shows" +
                    " all prints.");
            this.cbFilter.UseVisualStyleBackColor = true;
            this.cbFilter.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // contextReject
            // 
            this.contextReject.Name = "contextReject";
            this.contextReject.Size = new System.Drawing.Size(126, 22);
            this.contextReject.Text = "Reject";
            this.contextReject.Click += new System.EventHandler(this.toolStripReject_Click);
            // 
            // PrintHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 455);
            this.Controls.Add(this.cbFilter);
            this.Controls.Add(this.lblShow);
            this.Controls.Add(this.wtPrintHistoryList);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtTo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbShow);
            this.Controls.Add(this.dtFrom);
            this.Controls.Add(this.toolStrip);
            this.MinimizeBox = false;
            this.Name = "PrintHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print History";
            this.Activated += new System.EventHandler(this.PrintHistory_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintHistory_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PrintHistory_HelpRequested);
            this.Load += new System.EventHandler(this.PrintHistory_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wtPrintHistoryList)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Reload that keeps the selection. StoreSelected must run before the populate call,
        /// because repopulating replaces the grid rows, and PickStoredSelected must run after it,
        /// to find the same print_id again in the new rows.
        /// </summary>
        private void ListRefresh()
        {
            this.StoreSelected();
            if (this.m_oShow == Pelmevia.TemplateManager.PrintHistory.eShow.Approvals)
            {
                this.PopulateApprovalsGrid();
            }
            else
            {
                this.PopulatePrintsGrid();
            }
            this.PickStoredSelected();
        }

        /// <summary>
        /// Fills the approvals grid and sets it up for first use. The print_id key column is hidden
        /// and kept out of grouping and the field chooser, the default sort is newest print first,
        /// and the saved per-employee layout is applied and written back.
        /// </summary>
        private void LoadApprovals()
        {
            this.PopulateApprovalsGrid();
            // RootTable can be null if the load failed, so each setup step checks it before
            // touching the columns.
            if ((this.wtPrintHistoryList.RootTable != null) && this.wtPrintHistoryList.RootTable.Columns.Contains("print_id"))
            {
                this.wtPrintHistoryList.RootTable.Columns["print_id"].Visible = false;
                this.wtPrintHistoryList.RootTable.Columns["print_id"].AllowGroup = false;
                this.wtPrintHistoryList.RootTable.Columns["print_id"].ShowInFieldChooser = false;
            }
            if (this.wtPrintHistoryList.RootTable != null)
            {
                this.wtPrintHistoryList.RootTable.SortKeys.Clear();
                GridEXColumn column = this.wtPrintHistoryList.RootTable.Columns["print_date"];
                GridEXSortKey key = new GridEXSortKey(column, Janus.Windows.GridEX.SortOrder.Descending);
                this.wtPrintHistoryList.RootTable.SortKeys.Add(key);
            }
            // The saved layout is restored after the default sort is set, so a sort the user saved
            // replaces the default. Saving straight afterwards writes the merged result under the
            // same key.
            GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Approvals", this.wtPrintHistoryList);
            GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Approvals", this.wtPrintHistoryList);
            if (this.wtPrintHistoryList.RootTable != null)
            {
                GridHelper.SetSelectedRow(this.wtPrintHistoryList, 0);
            }
            this.wtPrintHistoryList.FilterMode = FilterMode.Automatic;
            this.wtPrintHistoryList.EnableFilter = false;
        }

        /// <summary>
        /// Same setup as LoadApprovals for the history mode, using the "Prints" settings key.
        /// Unlike LoadApprovals, it reads RootTable without a null check.
        /// </summary>
        private void LoadPrints()
        {
            this.PopulatePrintsGrid();
            this.wtPrintHistoryList.RootTable.SortKeys.Clear();
            GridEXColumn column = this.wtPrintHistoryList.RootTable.Columns["print_date"];
            GridEXSortKey key = new GridEXSortKey(column, Janus.Windows.GridEX.SortOrder.Descending);
            this.wtPrintHistoryList.RootTable.SortKeys.Add(key);
            GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Prints", this.wtPrintHistoryList);
            GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Prints", this.wtPrintHistoryList);
            GridHelper.SetSelectedRow(this.wtPrintHistoryList, 0);
            this.wtPrintHistoryList.FilterMode = FilterMode.Automatic;
            this.wtPrintHistoryList.EnableFilter = false;
        }

        /// <summary>
        /// Sets the toolbar and menu images and the window icon. Checking cbFilter here fires
        /// cbFilter_CheckedChanged, which reloads the grid in the constructor's mode before the
        /// saved dates are applied.
        /// </summary>
        private void LoadResources()
        {
            this.toolStripReprint.Image = WtImages.Print_Drug;
            this.toolStripApprove.Image = WtImages.Approvals;
            this.toolStripReject.Image = WtImages.Reject;
            this.toolStripDone.Image = WtImages.Done;
            this.toolStripHelp.Image = WtImages.Show_Help;
            this.contextReprint.Image = WtImages.Print_Drug;
            this.contextApprove.Image = WtImages.Approvals;
            this.contextReject.Image = WtImages.Reject;
            this.gridTools.Image = WtImages.Grid_Tools;
            this.gridToolsExport.Image = WtImages.Export;
            this.gridToolsFilter.Image = WtImages.filter;
            this.gridToolsGroup.Image = WtImages.Show_group_data;
            this.gridToolsHidden.Image = WtImages.verify;
            this.gridToolsPrint.Image = WtImages.Print;
            this.cbFilter.Checked = true;
            base.Icon = WtIcons.Rx_App;
            base.CenterToParent();
        }

        /// <summary>
        /// Searches every grid row in order and selects the first record row whose print_id matches
        /// the stored id. Group rows are skipped because they have no print_id cell. If the print
        /// is no longer listed, for example an approved print gone from the pending list, this
        /// method selects nothing.
        /// </summary>
        private void PickStoredSelected()
        {
            if (this.m_nFirstSelectedPrintId > 0)
            {
                for (int i = 0; i < this.wtPrintHistoryList.RowCount; i++)
                {
                    if ((this.wtPrintHistoryList.GetRow(i).RowType == RowType.Record) && (((int) this.wtPrintHistoryList.GetRow(i).Cells["print_id"].Value) == this.m_nFirstSelectedPrintId))
                    {
                        GridHelper.SetSelectedRow(this.wtPrintHistoryList, i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Queries prints that are still awaiting approval, joining each print to its detail row
        /// (drug name, expiry, lot), its template label and the user who printed it. It then labels
        /// the columns and applies this mode's saved layout. Any error is logged and shown, and the
        /// window closes.
        /// </summary>
        private void PopulateApprovalsGrid()
        {
            WtSqlSelect select;
            try
            {
                select = new WtSqlSelect();
                select.AddFromTable("print_history");
                select.AddSelectColumn("print_history.print_id");
                select.AddSelectColumn("print_date");
                select.AddSelectColumn("print_detail.drug_name");
                select.AddSelectColumn("print_detail.exp_date");
                select.AddSelectColumn("print_detail.lot");
                // The quoted keys are SQL literals, so the reprint column shows Yes or No instead
                // of the stored T or F.
                Hashtable cases = new Hashtable();
                cases.Add("'T'", "Yes");
                cases.Add("'F'", "No");
                string column = Members.BuildCaseSelect("reprint", cases);
                select.AddSelectColumn(column);
                // Joins first and last name into one full_name column, so "Printed By" shows as
                // one field.
                select.AddSelectColumn("users.first_name + ' ' + users.last_name as 'full_name'");
                select.AddFromTable("template_label");
                select.AddFromTable("print_detail");
                select.AddFromTable("users");
                // The final false argument passes the right side as a column name, making these
                // lines join conditions rather than comparisons with literal values.
                select.AddWhereCriteria("print_history.user_id", "=", "users.user_id", false);
                select.AddWhereCriteria("print_history.drug_id", "=", "template_label.drug_id", false);
                select.AddWhereCriteria("print_history.print_id", "=", "print_detail.print_id", false);
                // isnull maps a null approved_by_id to 5, so a row passes when approved_by_id is
                // null or equal to 5.
                select.AddWhereCriteria("isnull(approved_by_id,5) = 5");
                if (this.cbFilter.Checked)
                {
                    // The lower bound is inclusive and the upper bound is the day after dtTo,
                    // exclusive, so every time on the To date is included. Example: From 3/1 and
                    // To 3/5 give print_date >= 3/1 and < 3/6, which keeps a print at 3/5 23:59.
                    // The dates are sent as short date strings in the current culture's format.
                    select.AddWhereCriteria("print_history.print_date", ">=", this.dtFrom.Value.ToShortDateString());
                    select.AddWhereCriteria("print_history.print_date", "<", this.dtTo.Value.AddDays(1.0).ToShortDateString());
                }
                WtSqlResults sqlResults = select.ExecuteSql();
                GridHelper.LoadGridWithWtSqlResults(this.wtPrintHistoryList, sqlResults);
                // Keys start with the group number 0, which is passed to
                // LoadColumnHeaderFromGroupLabels below. Some entries have no matching column in
                // this query and only take effect if such a column is present.
                Hashtable labels = new Hashtable();
                labels.Add("0print_date", "Print Date");
                labels.Add("0reprint", "Reprint");
                labels.Add("0first_name", "Printed By First");
                labels.Add("0last_name", "Printed By Last");
                labels.Add("0drug_name", "Drug Name");
                labels.Add("0approved_by_id", "Approved By");
                labels.Add("0approved_date", "Approved Date");
                labels.Add("0approval_type", "Approval Type");
                labels.Add("0full_name", "Printed By");
                labels.Add("0exp_date", "Exp Date");
                labels.Add("0lot", "Lot");
                GridHelper.LoadColumnHeaderFromGroupLabels(this.wtPrintHistoryList, labels, 0, sqlResults);
                GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Approvals", this.wtPrintHistoryList);
                // Sets the record-count caption from the Show combo rather than from m_oShow. The
                // two can differ only while the Load handler is still running.
                if (this.cbShow.SelectedIndex == 0)
                {
                    this.wtPrintHistoryList.BuiltInTexts[GridEXBuiltInText.RecordCount] = "Print:|Of";
                }
                else
                {
                    this.wtPrintHistoryList.BuiltInTexts[GridEXBuiltInText.RecordCount] = "Approval:|Of";
                }
                this.wtPrintHistoryList.Refresh();
                GridHelper.PerformAutoFit(this.wtPrintHistoryList);
            }
            catch (Exception exception)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "Getting populating grid: " + exception.Message);
                MessageBox.Show("Error populating grid: " + exception.Message, "Employee List Error");
                this.Close();
            }

        }

        /// <summary>
        /// Queries all prints joined to their printing user, template label and template detail,
        /// optionally limited by date. The reprint and approval status columns are added only when
        /// approvals are required. Errors are handled the same way as in PopulateApprovalsGrid.
        /// </summary>
        private void PopulatePrintsGrid()
        {
            WtSqlSelect select;
            try
            {
                select = new WtSqlSelect();
                select.AddFromTable("print_history");
                select.AddSelectColumn("print_history.print_id");
                // print_id is selected twice: the original column is read by the selection and
                // action code, and the copy named printkey is the one shown to users as "Print
                // Id".
                select.AddSelectColumn("print_history.print_id as 'printkey'");
                select.AddSelectColumn("print_history.print_date");
                select.AddSelectColumn("template_label.drug_name");
                if (Members.ApprovalsRequired)
                {
                    Hashtable cases = new Hashtable();
                    cases.Add("'T'", "Yes");
                    cases.Add("'F'", "No");
                    string column = Members.BuildCaseSelect("reprint", cases);
                    select.AddSelectColumn(column);
                }
                select.AddSelectColumn("users.first_name + ' ' + users.last_name as 'full_name'");
                if (Members.ApprovalsRequired)
                {
                    // Turns the stored approval_type codes into text: 0 Pending, 1 Approved, 2
                    // Rejected. toolStripApprove_Click writes 1.
                    Hashtable htApprovalTypes = new Hashtable();
                    htApprovalTypes.Add("0", "Pending");
                    htApprovalTypes.Add("1", "Approved");
                    htApprovalTypes.Add("2", "Rejected");
                    string sApprovalCase = Members.BuildCaseSelect("approval_type", htApprovalTypes);
                    select.AddSelectColumn(sApprovalCase);
                }
                select.AddSelectColumn("rejected_comment");
                select.AddFromTable("users");
                select.AddFromTable("template_label");
                select.AddWhereCriteria("print_history.user_id", "=", "users.user_id", false);
                select.AddWhereCriteria("print_history.drug_id", "=", "template_label.drug_id", false);
                if (this.cbFilter.Checked)
                {
                    select.AddWhereCriteria("print_history.print_date", ">=", this.dtFrom.Value.ToShortDateString());
                    select.AddWhereCriteria("print_history.print_date", "<", this.dtTo.Value.AddDays(1.0).ToShortDateString());
                }
                // The template_detail join is added after the date criteria. Every print row must
                // have a template detail row, or it drops out of the list.
                select.AddFromTable("template_detail");
                select.AddSelectColumn("item_no + ' ' + item_description as 'template'");
                select.AddWhereCriteria("template_label.template_id", "=", "template_detail.template_id", false);
                WtSqlResults sqlResults = select.ExecuteSql();
                GridHelper.LoadGridWithWtSqlResults(this.wtPrintHistoryList, sqlResults);
                Hashtable labels = new Hashtable();
                labels.Add("0print_date", "Print Date");
                labels.Add("0printkey", "Print Id");
                labels.Add("0reprint", "Reprint");
                labels.Add("0full_name", "Printed By");
                labels.Add("0drug_name", "Drug Name");
                labels.Add("0approved_by_id", "Approved By");
                labels.Add("0approved_date", "Approved Date");
                labels.Add("0approval_type", "Approval Type");
                labels.Add("0rejected_comment", "Reject Reason");
                labels.Add("0template", "Template Description");
                GridHelper.LoadColumnHeaderFromGroupLabels(this.wtPrintHistoryList, labels, 0, sqlResults);
                GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Prints", this.wtPrintHistoryList);
                if (this.cbShow.SelectedIndex == 0)
                {
                    this.wtPrintHistoryList.BuiltInTexts[GridEXBuiltInText.RecordCount] = "Print:|Of";
                }
                else
                {
                    this.wtPrintHistoryList.BuiltInTexts[GridEXBuiltInText.RecordCount] = "Approval:|Of";
                }
                this.wtPrintHistoryList.Refresh();
                GridHelper.PerformAutoFit(this.wtPrintHistoryList);
            }
            catch (Exception exception)
            {
                PelmeviaLogger.Log(WtLogLevel.ERROR, "Getting populating grid: " + exception.Message);
                MessageBox.Show("Error populating grid: " + exception.Message, "Employee List Error");
                this.Close();
            }

        }

        /// <summary>
        /// Autofits the columns each time the window gets focus, so widths follow any data loaded
        /// while it was in the background.
        /// </summary>
        private void PrintHistory_Activated(object sender, EventArgs e)
        {
            GridHelper.PerformAutoFit(this.wtPrintHistoryList);
        }

        /// <summary>
        /// Saves the date range under the same registry values that the Load handler reads, so the
        /// next opening starts from it. The grid layout is saved under the key for the mode shown
        /// in the combo.
        /// </summary>
        private void PrintHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "Approve Filter Start", this.dtFrom.Value.ToShortDateString());
            PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "Approve Filter End", this.dtTo.Value.ToShortDateString());
            if (this.cbShow.SelectedIndex == 0)
            {
                GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Prints", this.wtPrintHistoryList);
            }
            else
            {
                GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Approvals", this.wtPrintHistoryList);
            }
        }

        /// <summary>
        /// Opens the help page for the current mode. The event argument is never read, which lets
        /// toolStripHelp_Click pass null.
        /// </summary>
        private void PrintHistory_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (this.cbShow.SelectedIndex == 1)
            {
                HelpForm.ShowHide("Approvals.htm", this);
            }
            else
            {
                HelpForm.ShowHide("Print_History_Screen.htm", this);
            }
        }

        /// <summary>
        /// Startup order matters: LoadResources fires the first reload, and each date assignment
        /// fires its ValueChanged handler. Setting the Show combo index, which starts at -1, fires
        /// cbShow_SelectedIndexChanged, which sets the final mode and fills the grid.
        /// </summary>
        private void PrintHistory_Load(object sender, EventArgs e)
        {
            this.LoadResources();
            // If no range is stored, the defaults cover the last seven days up to today.
            string strStart = PelmeviaRegistry.GetCurrentUserRegistryValueAsString("Options", "Approve Filter Start", DateTime.Today.AddDays(-7.0).ToShortDateString());
            string strEnd = PelmeviaRegistry.GetCurrentUserRegistryValueAsString("Options", "Approve Filter End", DateTime.Today.ToShortDateString());
            DateTime dtStart = DateTime.Today.AddDays(-7.0);
            DateTime dtEnd = DateTime.Today;
            // A stored date that no longer parses, after a change of the regional date format for
            // example, keeps its default.
            DateTime dtStored;
            if (DateTime.TryParse(strStart, out dtStored))
                dtStart = dtStored;
            if (DateTime.TryParse(strEnd, out dtStored))
                dtEnd = dtStored;
            this.dtFrom.Value = dtStart;
            this.dtTo.Value = dtEnd;
            // The end date is moved forward to today when the stored end is earlier. Example: a
            // range saved as 3/1 to 3/5 and reopened on 3/9 becomes 3/1 to 3/9.
            if (this.dtTo.Value < DateTime.Today)
            {
                this.dtTo.Value = DateTime.Today;
            }
            if (this.m_oShow == Pelmevia.TemplateManager.PrintHistory.eShow.Approvals)
            {
                this.Text = "Pending Approvals";
                GridHelper.SetDefaultGridSettings(this.wtPrintHistoryList);
                this.cbShow.SelectedIndex = 1;
            }
            else
            {
                this.Text = "Print History";
                GridHelper.SetDefaultGridSettings(this.wtPrintHistoryList);
                this.cbShow.SelectedIndex = 0;
            }
            // Approval rights are read once here, so CanApprove uses the rights the employee had
            // when the window opened.
            this.m_bCanApprove = Members.HasPrivilege(Members.AppSecurityRights.Approval);
            this.toolStripReprint.Enabled = false;
            this.contextReprint.Enabled = false;
            // Reprint starts disabled and is enabled only for employees with the PrintDrug
            // privilege. The SelectionChanged handler applies the same check again.
            if (Members.HasPrivilege(Members.AppSecurityRights.PrintDrug))
            {
                this.toolStripReprint.Enabled = true;
                this.contextReprint.Enabled = true;
            }
            // Without required approvals, the mode combo and approve controls are hidden, so the
            // window stays in the mode it opened with.
            if (!Members.ApprovalsRequired)
            {
                this.cbShow.Visible = false;
                this.lblShow.Visible = false;
                this.toolStripApprove.Visible = false;
                this.contextApprove.Visible = false;
                this.toolStripApproveSeperator.Visible = false;
            }
            // Called directly with null arguments to set the button states for the starting
            // selection. The handler does not read its arguments.
            this.wtPrintHistoryList_SelectionChanged(null, null);
        }

        /// <summary>
        /// Saves the print_id of the first selected record row, skipping group header rows. The id
        /// is reset to -1 first, so an empty selection or one with only group rows saves nothing.
        /// </summary>
        private void StoreSelected()
        {
            this.m_nFirstSelectedPrintId = -1;
            if (this.wtPrintHistoryList.SelectedItems.Count > 0)
            {
                bool bFound = false;
                int nItem = 0;
                while (!bFound && (nItem < this.wtPrintHistoryList.SelectedItems.Count))
                {
                    if (this.wtPrintHistoryList.SelectedItems[nItem].GetRow().RowType == RowType.Record)
                    {
                        this.m_nFirstSelectedPrintId = (int) this.wtPrintHistoryList.SelectedItems[nItem].GetRow().Cells["print_id"].Value;
                        bFound = true;
                    }
                    nItem++;
                }
            }
        }

        /// <summary>
        /// Approves every selected record row after CanApprove succeeds. Each row is loaded again
        /// from the database by print_id and print_date before it is changed, and rows already
        /// approved are counted and left unchanged.
        /// </summary>
        private void toolStripApprove_Click(object sender, EventArgs e)
        {
            WtPrintHistory history;
            int nAlreadyApproved = 0;
            int nNotFound = 0;
            if (this.CanApprove())
            {
                for (int i = 0; i < this.wtPrintHistoryList.SelectedItems.Count; i++)
                {
                    // Group rows in a multiple selection have no print_id cell, so only record
                    // rows are processed.
                    if (this.wtPrintHistoryList.SelectedItems[i].GetRow().RowType == RowType.Record)
                    {
                        int nPrintId = (int) this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["print_id"].Value;
                        DateTime time = (DateTime) this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["print_date"].Value;
                        history = new WtPrintHistory();
                        // print_id and print_date together are the key for Retrieve, so both are
                        // read from the grid row.
                        history.AddKeyField("print_id");
                        history.AddKeyField("print_date");
                        history.PrintId = nPrintId;
                        history.PrintDate = time;
                        if (history.Retrieve())
                        {
                            // Approving writes approval type 1, the current approver id, the
                            // current time, and clears any earlier reject reason.
                            if (history.ApprovalType != 1)
                            {
                                history.ApprovalType = 1;
                                history.ApprovedById = this.m_nApprovedBy;
                                history.RejectedComment = "";
                                history.ApprovedDate = DateTime.Now;
                                history.Update();
                            }
                            else
                            {
                                nAlreadyApproved++;
                            }
                            continue;
                        }
                        nNotFound++;
                        PelmeviaLogger.Log(WtLogLevel.WARN, "Error approving: (Print id) " + history.PrintId);
                    }
                }
                // Only the count of already approved rows is shown. Rows that could not be loaded
                // are logged as warnings.
                if (nAlreadyApproved > 0)
                {
                    MessageBox.Show("Some of the labels you selected were already approved and were not updated. " + nAlreadyApproved.ToString(), "Already Approved");
                }
                this.ListRefresh();
            }
            return;
        }

        /// <summary>
        /// Returns OK to the caller. The FormClosing handler then saves the dates and the grid
        /// layout.
        /// </summary>
        private void toolStripDone_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void toolStripGroup_Click(object sender, EventArgs e)
        {
            this.wtPrintHistoryList.GroupByBoxVisible = !this.wtPrintHistoryList.GroupByBoxVisible;
        }

        private void toolStripHelp_Click(object sender, EventArgs e)
        {
            this.PrintHistory_HelpRequested(null, null);
        }

        /// <summary>
        /// Rejects each selected record row after CanApprove succeeds, asking for a reason for
        /// every print. The change is written by DrugRules.RejectPrint, and a result of zero or
        /// less is counted as an already rejected print.
        /// </summary>
        private void toolStripReject_Click(object sender, EventArgs e)
        {
            WtPrintHistory history;
            int nAlreadyRejected = 0;
            int nNotFound = 0;
            if (this.CanApprove())
            {
                for (int i = 0; i < this.wtPrintHistoryList.SelectedItems.Count; i++)
                {
                    if (this.wtPrintHistoryList.SelectedItems[i].GetRow().RowType == RowType.Record)
                    {
                        int nPrintId = (int) this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["print_id"].Value;
                        DateTime time = (DateTime) this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["print_date"].Value;
                        history = new WtPrintHistory();
                        history.AddKeyField("print_id");
                        history.AddKeyField("print_date");
                        history.PrintId = nPrintId;
                        history.PrintDate = time;
                        if (history.Retrieve())
                        {
                            // The reason is cleared first, so a value loaded from the database is
                            // not kept when the dialog gives a new one.
                            history.RejectedComment = "";
                            RejectComment comment = new RejectComment();
                            comment.propInfoText = string.Format("Print Id: {0}\nPrint Date: {1}\nDrug Name: {2}", nPrintId.ToString(), time.ToString(), this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["drug_name"].Value);
                            // Cancelling the reason dialog ends the whole method: prints already
                            // handled in this loop keep their new state, the rest are untouched,
                            // and the refresh below is skipped.
                            if (comment.ShowDialog() == DialogResult.OK)
                            {
                                history.RejectedComment = comment.tbReason.Text;
                                history.ApprovedById = this.m_nApprovedBy;
                            }
                            else
                            {
                                return;
                            }
                            if (DrugRules.RejectPrint(history) <= 0)
                            {
                                nAlreadyRejected++;
                            }
                            continue;
                        }
                        nNotFound++;
                        PelmeviaLogger.Log(WtLogLevel.WARN, "Error rejecting: (Print id) " + history.PrintId);
                    }
                }
                if (nAlreadyRejected > 0)
                {
                    MessageBox.Show("Some of the labels you selected were already rejected and were not updated. " + nAlreadyRejected.ToString(), "Already Rejected");
                }
                this.ListRefresh();
            }
            return;
        }

        /// <summary>
        /// Reprints each selected record row without a preview. The user can choose, once for the
        /// whole batch, to also reject the original prints. That choice applies only if CanApprove
        /// then succeeds; otherwise the reprint continues without rejecting.
        /// </summary>
        private void toolStripReprint_Click(object sender, EventArgs e)
        {
            WtPrintHistory history;
            WtTemplateLabel label;
            bool bRejectOnReprint = false;
            if ((MessageBox.Show("You are about to reprint. Do you want to also reject the previous prints after the reprint? Click Yes to allow reject of previous prints on reprint, or No to perform the Reprint only and reject the previous prints later.", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) && this.CanApprove())
            {
                bRejectOnReprint = true;
            }
            for (int i = 0; i < this.wtPrintHistoryList.SelectedItems.Count; i++)
            {
                if (this.wtPrintHistoryList.SelectedItems[i].GetRow().RowType == RowType.Record)
                {
                    // Rows whose print record cannot be loaded again are skipped without a
                    // message.
                    int nPrintId = (int) this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["print_id"].Value;
                    DateTime time = (DateTime) this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["print_date"].Value;
                    history = new WtPrintHistory();
                    history.AddKeyField("print_id");
                    history.AddKeyField("print_date");
                    history.PrintId = nPrintId;
                    history.PrintDate = time;
                    if (!history.Retrieve())
                    {
                        continue;
                    }
                    // The template label is loaded by the print's drug id and passed to the
                    // preview for the reprint. If it is missing, the reprint is logged as an error
                    // and skipped.
                    label = new WtTemplateLabel();
                    label.AddKeyField("drug_id");
                    label.DrugId = history.DrugId;
                    if (label.Retrieve())
                    {
                        PrintPreview preview = new PrintPreview();
                        preview.propDrugId = history.DrugId;
                        preview.propReprint = true;
                        preview.propInPrintId = nPrintId;
                        preview.propSerialDrug = label;
                        // Order 0 with start row and column 1 make the reprint start at the first
                        // label position.
                        preview.propOrder = 0;
                        preview.propStartRow = 1;
                        preview.propStartColumn = 1;
                        if (bRejectOnReprint)
                        {
                            // A reject reason is asked for each print only when the batch chose to
                            // reject. Cancelling ends the method, skipping the remaining rows and
                            // the refresh.
                            RejectComment comment = new RejectComment();
                            comment.propInfoText = string.Format("Print Id: {0}\nPrint Date: {1}\nDrug Name: {2}", nPrintId.ToString(), time.ToString(), this.wtPrintHistoryList.SelectedItems[i].GetRow().Cells["drug_name"].Value);
                            if (comment.ShowDialog() == DialogResult.OK)
                            {
                                history.RejectedComment = comment.tbReason.Text;
                                history.ApprovedById = this.m_nApprovedBy;
                            }
                            else
                            {
                                return;
                            }
                        }
                        // The loaded record, with any reason and approver set above, goes to the
                        // preview, which carries out the reject-on-reprint.
                        preview.propRejectOnReprint = bRejectOnReprint;
                        preview.propRejectPrint = history;
                        preview.PrintNoPreview();
                    }
                    else
                    {
                        PelmeviaLogger.Log(WtLogLevel.ERROR, "Print: Error getting local copy of the drug to increment the serial number.");
                    }
                }
            }
            this.ListRefresh();
        }

        /// <summary>
        /// Enables the actions by the number of selected record rows. Selecting only group rows
        /// counts as no selection. Reprint also depends on the PrintDrug privilege, checked each
        /// time the selection changes.
        /// </summary>
        private void wtPrintHistoryList_SelectionChanged(object sender, EventArgs e)
        {
            int nSelectedRecords = 0;
            for (int i = 0; i < this.wtPrintHistoryList.SelectedItems.Count; i++)
            {
                if (this.wtPrintHistoryList.SelectedItems[i].GetRow().RowType == RowType.Record)
                {
                    nSelectedRecords++;
                }
            }
            if (nSelectedRecords > 0)
            {
                this.toolStripApprove.Enabled = true;
                this.toolStripReject.Enabled = true;
                if (Members.HasPrivilege(Members.AppSecurityRights.PrintDrug))
                {
                    this.toolStripReprint.Enabled = true;
                    this.contextReprint.Enabled = true;
                }
                else
                {
                    this.toolStripReprint.Enabled = false;
                    this.contextReprint.Enabled = false;
                }
            }
            else
            {
                this.toolStripApprove.Enabled = false;
                this.toolStripReject.Enabled = false;
                this.toolStripReprint.Enabled = false;
                this.contextReprint.Enabled = false;
                this.contextReject.Enabled = false;
                this.contextApprove.Enabled = false;
            }
        }

        /// <summary>
        /// Chooses which list the window opens with. The Show combo indexes 0 and 1 match History
        /// and Approvals in that order.
        /// </summary>
        public enum eShow
        {
            History,
            Approvals
        }
    }
}
