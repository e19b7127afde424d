/*
 * Shows drug labels and label templates in two tabbed grids and dispatches the toolbar,
 * context-menu, keyboard and quick-scan actions to whichever tab is selected. Load configures and
 * fills both grids, and every later reload saves the user's grid layout before rebuilding and
 * restores it afterwards. The cbShow choice (active or inactive) is read each time a grid query is
 * built, and the deactivate action inverts it. Selection changes go through SetDrugToolSelection
 * or SetTemplateToolSelection, which decide which buttons are enabled from privileges, the record
 * rows selected and cbShow. Copying a template creates files and folders on disk and then inserts
 * new templates, detail and label rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using Pelmevia.DataAccess;
using Pelmevia.Generated;
using WtListGrid;

namespace Pelmevia.TemplateManager
{
    public class TemplateList : System.Windows.Forms.Form
    {
        #region GUI Controls
        private System.ComponentModel.IContainer components;
        private WtListGrid.WtListGrid wtDrugList;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripPrint;
        private System.Windows.Forms.ToolStripButton toolStripEdit;
        private System.Windows.Forms.ToolStripButton toolStripApprove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripDuplicate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripHistory;
        private System.Windows.Forms.TabControl wtTabPage;
        private System.Windows.Forms.TabPage tabDrugs;
        private System.Windows.Forms.TabPage tabTemplates;
        private WtListGrid.WtListGrid wtTemplateList;
        private System.Windows.Forms.ToolStripButton toolStripHelp;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ComboBox cbShow;
        private System.Windows.Forms.TextBox tbQuickScan;
        private System.Windows.Forms.Label lblQuickScan;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton toolStripInactivate;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem contextPrint;
        private System.Windows.Forms.ToolStripMenuItem contextEdit;
        private System.Windows.Forms.ToolStripMenuItem contextCopy;
        private System.Windows.Forms.ToolStripMenuItem contextInvalidate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem contextHistory;
        private System.Windows.Forms.OpenFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripButton toolStripDone;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripDropDownButton toolStripGridOptions;
        private System.Windows.Forms.ToolStripMenuItem gridToolShowGroup;
        private System.Windows.Forms.ToolStripMenuItem gridToolShowFilter;
        private System.Windows.Forms.ToolStripMenuItem gridToolExportGrid;
        private System.Windows.Forms.ToolStripMenuItem gridToolHidden;
        private System.Windows.Forms.ToolStripMenuItem gridToolPrintGrid;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripButton toolStripLayout;

        #endregion
        #region Declarations & Constructor
        /// <summary>
        /// Read only while the form closes: when true, Members.m_frmHelp is hidden along with this
        /// window.
        /// </summary>
        private bool m_bHelp;
        /// <summary>
        /// Toggled by Alt+F5 (true) and Alt+F7 (false) on the drug grid. While true,
        /// PopulateDrugGrid drops the editable and record_status filters and adds
        /// template_detail.item_no to the query.
        /// </summary>
        private bool m_bShowDefaults;
        /// <summary>
        /// When non-empty, PopulateDrugGrid limits the drug query to rows whose ndc_number equals
        /// this value exactly.
        /// </summary>
        private string m_QuickNDC = "";
        /// <summary>
        /// Template file names stored without a backslash are resolved against this folder when a
        /// template is copied. Example: "Foo.lab" becomes StartupPath + "\Templates\Foo.lab".
        /// </summary>
        private string m_sBaseTemplatePath = System.Windows.Forms.Application.StartupPath + "\\Templates\\";
        /// <summary>
        /// Created on first use by ShowLayout and recreated once it has been disposed. Selection
        /// handlers push new image paths to it only while it is visible.
        /// </summary>
        private ViewLayout m_ViewLayout;

        public TemplateList()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion Form Level Globals & Constructor

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container, which owns the context menu, image list and tooltip.
        /// Then the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. Double-clicking either grid and the context Print item are all routed to
        /// toolStripPrint_Click. Both grids share one context menu, so every shared handler
        /// branches on wtTabPage.SelectedIndex to decide which grid it acts on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateList));
            this.wtDrugList = new WtListGrid.WtListGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.contextEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextInvalidate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.contextHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripDuplicate = new System.Windows.Forms.ToolStripButton();
            this.toolStripInactivate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripHistory = new System.Windows.Forms.ToolStripButton();
            this.toolStripApprove = new System.Windows.Forms.ToolStripButton();
            this.toolStripLayout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripGridOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.gridToolShowGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolShowFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolExportGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolHidden = new System.Windows.Forms.ToolStripMenuItem();
            this.gridToolPrintGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDone = new System.Windows.Forms.ToolStripButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.wtTabPage = new System.Windows.Forms.TabControl();
            this.tabDrugs = new System.Windows.Forms.TabPage();
            this.tabTemplates = new System.Windows.Forms.TabPage();
            this.wtTemplateList = new WtListGrid.WtListGrid();
            this.cbShow = new System.Windows.Forms.ComboBox();
            this.tbQuickScan = new System.Windows.Forms.TextBox();
            this.lblQuickScan = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wtDrugList)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.wtTabPage.SuspendLayout();
            this.tabDrugs.SuspendLayout();
            this.tabTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wtTemplateList)).BeginInit();
            this.SuspendLayout();
            // 
            // wtDrugList
            // 
            this.wtDrugList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wtDrugList.BackColor = System.Drawing.Color.White;
            this.wtDrugList.ContextMenuStrip = this.contextMenu;
            this.wtDrugList.EnableFilter = false;
            this.wtDrugList.EnableGrouping = true;
            this.wtDrugList.Location = new System.Drawing.Point(0, 0);
            this.wtDrugList.Name = "wtDrugList";
            this.wtDrugList.PageText = "Page";
            this.wtDrugList.ReportTitle = "";
            this.wtDrugList.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.wtDrugList.Size = new System.Drawing.Size(781, 456);
            this.wtDrugList.TabIndex = 0;
            this.wtDrugList.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.wtDrugList.SelectionChanged += new System.EventHandler(this.wtDrugList_SelectionChanged);
            this.wtDrugList.DoubleClick += new System.EventHandler(this.toolStripPrint_Click);
            this.wtDrugList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.wtDrugList_KeyUp);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextPrint,
            this.contextEdit,
            this.contextCopy,
            this.contextInvalidate,
            this.toolStripSeparator4,
            this.contextHistory});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(162, 120);
            // 
            // contextPrint
            // 
            this.contextPrint.Name = "contextPrint";
            this.contextPrint.Size = new System.Drawing.Size(161, 22);
            this.contextPrint.Text = "Print Drug Label";
            this.contextPrint.Click += new System.EventHandler(this.toolStripPrint_Click);
            // 
            // contextEdit
            // 
            this.contextEdit.Name = "contextEdit";
            this.contextEdit.Size = new System.Drawing.Size(161, 22);
            this.contextEdit.Text = "Edit";
            this.contextEdit.Click += new System.EventHandler(this.toolStripEdit_Click);
            // 
            // contextCopy
            // 
            this.contextCopy.Name = "contextCopy";
            this.contextCopy.Size = new System.Drawing.Size(161, 22);
            this.contextCopy.Text = "Copy";
            this.contextCopy.Click += new System.EventHandler(this.toolStripDuplicate_Click);
            // 
            // contextInvalidate
            // 
            this.contextInvalidate.Name = "contextInvalidate";
            this.contextInvalidate.Size = new System.Drawing.Size(161, 22);
            this.contextInvalidate.Text = "Invalidate";
            this.contextInvalidate.Click += new System.EventHandler(this.toolStripInactivate_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(158, 6);
            // 
            // contextHistory
            // 
            this.contextHistory.Name = "contextHistory";
            this.contextHistory.Size = new System.Drawing.Size(161, 22);
            this.contextHistory.Text = "Print History";
            this.contextHistory.Click += new System.EventHandler(this.toolStripHistory_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPrint,
            this.toolStripEdit,
            this.toolStripDuplicate,
            this.toolStripInactivate,
            this.toolStripSeparator2,
            this.toolStripHistory,
            this.toolStripApprove,
            this.toolStripLayout,
            this.toolStripSeparator1,
            this.toolStripGridOptions,
            this.toolStripHelp,
            this.toolStripSeparator3,
            this.toolStripDone});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(792, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripPrint
            // 
            this.toolStripPrint.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPrint.Name = "toolStripPrint";
            this.toolStripPrint.Size = new System.Drawing.Size(87, 22);
            this.toolStripPrint.Text = "Print Drug Label";
            this.toolStripPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripPrint.ToolTipText = "Click this button to print or create drug labels.";
            this.toolStripPrint.Click += new System.EventHandler(this.toolStripPrint_Click);
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(29, 22);
            this.toolStripEdit.Text = "&Edit";
            this.toolStripEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripEdit.ToolTipText = "Click this button to edit the selected drug or item.";
            this.toolStripEdit.Click += new System.EventHandler(this.toolStripEdit_Click);
            // 
            // toolStripDuplicate
            // 
            this.toolStripDuplicate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripDuplicate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDuplicate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDuplicate.Name = "toolStripDuplicate";
            this.toolStripDuplicate.Size = new System.Drawing.Size(36, 22);
            this.toolStripDuplicate.Text = "&Copy";
            this.toolStripDuplicate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDuplicate.ToolTipText = "Make a copy of the selected drug or template to edit.";
            this.toolStripDuplicate.Click += new System.EventHandler(this.toolStripDuplicate_Click);
            // 
            // toolStripInactivate
            // 
            this.toolStripInactivate.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripInactivate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripInactivate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripInactivate.Name = "toolStripInactivate";
            this.toolStripInactivate.Size = new System.Drawing.Size(63, 22);
            this.toolStripInactivate.Text = "Deactivate";
            this.toolStripInactivate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripInactivate.ToolTipText = "Deactivate the selected drug or template. This only hides the selected row. It can be reactivated at any time.";
            this.toolStripInactivate.Click += new System.EventHandler(this.toolStripInactivate_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripHistory
            // 
            this.toolStripHistory.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripHistory.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripHistory.Name = "toolStripHistory";
            this.toolStripHistory.Size = new System.Drawing.Size(70, 22);
            this.toolStripHistory.Text = "Print &History";
            this.toolStripHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripHistory.ToolTipText = "Show the history of drug prints.";
            this.toolStripHistory.Click += new System.EventHandler(this.toolStripHistory_Click);
            // 
            // toolStripApprove
            // 
            this.toolStripApprove.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripApprove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripApprove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripApprove.Name = "toolStripApprove";
            this.toolStripApprove.Size = new System.Drawing.Size(59, 22);
            this.toolStripApprove.Text = "Appro&vals";
            this.toolStripApprove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripApprove.ToolTipText = "Show pending print approvals.";
            this.toolStripApprove.Click += new System.EventHandler(this.toolStripApprove_Click);
            // 
            // toolStripLayout
            // 
            this.toolStripLayout.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripLayout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLayout.Name = "toolStripLayout";
            this.toolStripLayout.Size = new System.Drawing.Size(69, 22);
            this.toolStripLayout.Text = "View Layout";
            this.toolStripLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripLayout.ToolTipText = "Show Page and Label Layout";
            this.toolStripLayout.Click += new System.EventHandler(this.toolStripLayout_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripGridOptions
            // 
            this.toolStripGridOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridToolShowGroup,
            this.gridToolShowFilter,
            this.gridToolExportGrid,
            this.gridToolHidden,
            this.gridToolPrintGrid});
            this.toolStripGridOptions.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripGridOptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripGridOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripGridOptions.Name = "toolStripGridOptions";
            this.toolStripGridOptions.Size = new System.Drawing.Size(64, 22);
            this.toolStripGridOptions.Text = "List &Tools";
            this.toolStripGridOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripGridOptions.ToolTipText = "Click this button to see the grid tools.";
            this.toolStripGridOptions.DropDownOpening += new System.EventHandler(this.toolStripGridOptions_DropDownOpening);
            // 
            // gridToolShowGroup
            // 
            this.gridToolShowGroup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolShowGroup.Name = "gridToolShowGroup";
            this.gridToolShowGroup.Size = new System.Drawing.Size(161, 22);
            this.gridToolShowGroup.Text = "Show Group";
            this.gridToolShowGroup.ToolTipText = "Show or hide the group bar. Drag a column header to the group bar to group by that column.";
            this.gridToolShowGroup.Click += new System.EventHandler(this.toolStripGroup_Click);
            // 
            // gridToolShowFilter
            // 
            this.gridToolShowFilter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolShowFilter.Name = "gridToolShowFilter";
            this.gridToolShowFilter.Size = new System.Drawing.Size(161, 22);
            this.gridToolShowFilter.Text = "Show Filter";
            this.gridToolShowFilter.ToolTipText = "Show or hide the filter row. Add values into a cell in the filter row to filter the grid.";
            this.gridToolShowFilter.Click += new System.EventHandler(this.toolStripFilter_Click);
            // 
            // gridToolExportGrid
            // 
            this.gridToolExportGrid.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolExportGrid.Name = "gridToolExportGrid";
            this.gridToolExportGrid.Size = new System.Drawing.Size(161, 22);
            this.gridToolExportGrid.Text = "Export List";
            this.gridToolExportGrid.ToolTipText = "Export the contents of the grid to a file.";
            this.gridToolExportGrid.Click += new System.EventHandler(this.gridToolExportGrid_Click);
            // 
            // gridToolHidden
            // 
            this.gridToolHidden.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolHidden.Name = "gridToolHidden";
            this.gridToolHidden.Size = new System.Drawing.Size(161, 22);
            this.gridToolHidden.Text = "Hidden Columns";
            this.gridToolHidden.ToolTipText = "Show the list of hidden columns. Drag a column from the list to the grid to add it to the grid.";
            this.gridToolHidden.Click += new System.EventHandler(this.toolStripHidden_Click);
            // 
            // gridToolPrintGrid
            // 
            this.gridToolPrintGrid.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.gridToolPrintGrid.Name = "gridToolPrintGrid";
            this.gridToolPrintGrid.Size = new System.Drawing.Size(161, 22);
            this.gridToolPrintGrid.Text = "Print List";
            this.gridToolPrintGrid.ToolTipText = "Print the contents of this list.";
            this.gridToolPrintGrid.Click += new System.EventHandler(this.gridToolPrintGrid_Click);
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripHelp.Name = "toolStripHelp";
            this.toolStripHelp.Size = new System.Drawing.Size(61, 22);
            this.toolStripHelp.Text = "&Show Help";
            this.toolStripHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripHelp.ToolTipText = "Click to show the help for this window.";
            this.toolStripHelp.Click += new System.EventHandler(this.toolStripHelp_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDone
            // 
            this.toolStripDone.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripDone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDone.Name = "toolStripDone";
            this.toolStripDone.Size = new System.Drawing.Size(36, 22);
            this.toolStripDone.Text = "&Done";
            this.toolStripDone.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDone.ToolTipText = "Click to close this list window.";
            this.toolStripDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Drug_Labels.png");
            this.imageList1.Images.SetKeyName(1, "Label_Template.png");
            // 
            // wtTabPage
            // 
            this.wtTabPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wtTabPage.Controls.Add(this.tabDrugs);
            this.wtTabPage.Controls.Add(this.tabTemplates);
            this.wtTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wtTabPage.ImageList = this.imageList1;
            this.wtTabPage.Location = new System.Drawing.Point(0, 102);
            this.wtTabPage.Name = "wtTabPage";
            this.wtTabPage.SelectedIndex = 0;
            this.wtTabPage.Size = new System.Drawing.Size(792, 499);
            this.wtTabPage.TabIndex = 4;
            this.wtTabPage.SelectedIndexChanged += new System.EventHandler(this.wtTabPage_SelectedIndexChanged);
            // 
            // tabDrugs
            // 
            this.tabDrugs.Controls.Add(this.wtDrugList);
            this.tabDrugs.ImageIndex = 0;
            this.tabDrugs.Location = new System.Drawing.Point(4, 39);
            this.tabDrugs.Name = "tabDrugs";
            this.tabDrugs.Padding = new System.Windows.Forms.Padding(3);
            this.tabDrugs.Size = new System.Drawing.Size(784, 456);
            this.tabDrugs.TabIndex = 0;
            this.tabDrugs.Text = "Drug Labels";
            this.tabDrugs.UseVisualStyleBackColor = true;
            // 
            // tabTemplates
            // 
            this.tabTemplates.Controls.Add(this.wtTemplateList);
            this.tabTemplates.ImageIndex = 1;
            this.tabTemplates.Location = new System.Drawing.Point(4, 39);
            this.tabTemplates.Name = "tabTemplates";
            this.tabTemplates.Padding = new System.Windows.Forms.Padding(3);
            this.tabTemplates.Size = new System.Drawing.Size(784, 456);
            this.tabTemplates.TabIndex = 1;
            this.tabTemplates.Text = "Label Templates";
            this.tabTemplates.UseVisualStyleBackColor = true;
            // 
            // wtTemplateList
            // 
            this.wtTemplateList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.wtTemplateList.BackColor = System.Drawing.Color.White;
            this.wtTemplateList.ContextMenuStrip = this.contextMenu;
            this.wtTemplateList.EnableFilter = false;
            this.wtTemplateList.EnableGrouping = true;
            this.wtTemplateList.Location = new System.Drawing.Point(0, 0);
            this.wtTemplateList.Name = "wtTemplateList";
            this.wtTemplateList.PageText = "Page";
            this.wtTemplateList.ReportTitle = "";
            this.wtTemplateList.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this.wtTemplateList.Size = new System.Drawing.Size(786, 456);
            this.wtTemplateList.TabIndex = 1;
            this.wtTemplateList.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
            this.wtTemplateList.SelectionChanged += new System.EventHandler(this.wtTemplateList_SelectionChanged);
            this.wtTemplateList.DoubleClick += new System.EventHandler(this.toolStripPrint_Click);
            // 
            // cbShow
            // 
            this.cbShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShow.FormattingEnabled = true;
            this.cbShow.Items.AddRange(new object[] {
            "Active Only",
            "Inactive"});
            this.cbShow.Location = new System.Drawing.Point(426, 75);
            this.cbShow.Name = "cbShow";
            this.cbShow.Size = new System.Drawing.Size(108, 21);
            this.cbShow.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cbShow, "Change if you are showing active or deactivated items in the list.");
            this.cbShow.SelectedIndexChanged += new System.EventHandler(this.cbShow_SelectedIndexChanged);
            // 
            // tbQuickScan
            // 
            this.tbQuickScan.Location = new System.Drawing.Point(112, 75);
            this.tbQuickScan.Name = "tbQuickScan";
            this.tbQuickScan.Size = new System.Drawing.Size(165, 20);
            this.tbQuickScan.TabIndex = 1;
            this.toolTip1.SetToolTip(this.tbQuickScan, "Enter an NDC number or a item number to jump to that row in the list.");
            this.tbQuickScan.Enter += new System.EventHandler(this.tbQuickScan_Enter);
            this.tbQuickScan.TextChanged += new System.EventHandler(this.tbQuickScan_TextChanged);
            // 
            // lblQuickScan
            // 
            this.lblQuickScan.AutoSize = true;
            this.lblQuickScan.Location = new System.Drawing.Point(9, 78);
            this.lblQuickScan.Name = "lblQuickScan";
            this.lblQuickScan.Size = new System.Drawing.Size(92, 13);
            this.lblQuickScan.TabIndex = 0;
            this.lblQuickScan.Text = "&Quick Scan NDC:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(355, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Sho&w In List";
            // 
            // TemplateList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 601);
            this.Controls.Add(this.lblQuickScan);
            this.Controls.Add(this.wtTabPage);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbShow);
            this.Controls.Add(this.tbQuickScan);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "TemplateList";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Labels";
            this.Activated += new System.EventHandler(this.TemplateList_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateList_FormClosing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TemplateList_KeyUp);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TemplateList_HelpRequested);
            this.ResizeEnd += new System.EventHandler(this.TemplateList_ResizeEnd);
            this.Load += new System.EventHandler(this.TemplateList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wtDrugList)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.wtTabPage.ResumeLayout(false);
            this.tabDrugs.ResumeLayout(false);
            this.tabTemplates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wtTemplateList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region UI Setup
        /// <summary>
        /// Assigns the toolbar, menu and form images at run time. SetDrugToolSelection and
        /// SetTemplateToolSelection later replace several of these images whenever the tab or
        /// selection changes.
        /// </summary>
        private void LoadResources()
        {
            this.toolStripPrint.Image = Pelmevia.Resources.WtImages.Drug_Labels;
            this.toolStripEdit.Image = Pelmevia.Resources.WtImages.Edit_Drug;
            this.toolStripDuplicate.Image = Pelmevia.Resources.WtImages.Copy_Drug;
            this.toolStripInactivate.Image = Pelmevia.Resources.WtImages.Inactivate;
            this.toolStripHistory.Image = Pelmevia.Resources.WtImages.Print_History;
            this.toolStripApprove.Image = Pelmevia.Resources.WtImages.approve;

            this.toolStripGridOptions.Image = Pelmevia.Resources.WtImages.Grid_Tools;
            this.gridToolShowGroup.Image = Pelmevia.Resources.WtImages.Show_group_data;
            this.gridToolShowFilter.Image = Pelmevia.Resources.WtImages.filter;
            this.gridToolExportGrid.Image = Pelmevia.Resources.WtImages.Export;
            this.gridToolHidden.Image = Pelmevia.Resources.WtImages.verify;

            this.toolStripHelp.Image = Pelmevia.Resources.WtImages.Show_Help;
            this.toolStripDone.Image = Pelmevia.Resources.WtImages.Done;
            this.gridToolPrintGrid.Image = Pelmevia.Resources.WtImages.Print;
            this.toolStripLayout.Image = Pelmevia.Resources.WtImages.ViewLayout;

            this.contextPrint.Image = Pelmevia.Resources.WtImages.Drug_Labels;
            this.contextEdit.Image = Pelmevia.Resources.WtImages.Edit_Drug;
            this.contextCopy.Image = Pelmevia.Resources.WtImages.Copy_Drug;
            this.contextHistory.Image = Pelmevia.Resources.WtImages.Print_History;
            this.contextInvalidate.Image = Pelmevia.Resources.WtImages.Inactivate;

            this.Icon = Pelmevia.Resources.WtIcons.Rx_App;
        }

        /// <summary>
        /// Setup order matters. KeyPreview lets the form's KeyUp see Alt+G and Alt+B before child
        /// controls do. cbShow is set before either grid loads, so both queries start with
        /// record_status 1 (active). Any failure logs the error, shows it and closes the form.
        /// </summary>
        private void TemplateList_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.KeyPreview = true;
                LoadResources();
                // Setting the index raises cbShow_SelectedIndexChanged. The reload methods act
                // only when the grid already has a RootTable, so this selection change before the
                // first load only refreshes the tool states.
                this.cbShow.SelectedIndex = 0;

                // Default grid settings are applied before each load. Each load then sorts the
                // grid and restores the employee's saved layout over these defaults.
                Pelmevia.WtListGridHelper.GridHelper.SetDefaultGridSettings(wtTemplateList);
                LoadTemplates();
                Pelmevia.WtListGridHelper.GridHelper.SetDefaultGridSettings(wtDrugList);
                LoadDrugs();

                // SelectedIndex is already 0, so no change event would fire. The tab handler is
                // called directly to set the title and tools for the drug tab. With no drug rows,
                // the form opens on the templates tab instead, and setting the index raises the
                // event.
                if (wtDrugList.RowCount > 0)
                {
                    wtTabPage_SelectedIndexChanged(null, null);
                }
                else
                {
                    wtTabPage.SelectedIndex = 1;
                }
                EnableDisableUI();
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Error setting up template list dialog: " + ex.Message);
                MessageBox.Show("Error initializing the template list dialog: " + ex.Message, "Fatal Error");
                Close();
            }
        }

        /// <summary>
        /// Saves the current layout under Name+"Templates" before rebuilding, because
        /// PopulateTemplateGrid restores saved settings. Without the save, column changes made
        /// since the last save would be lost. Nothing happens if the grid was never loaded.
        /// </summary>
        private void ReloadTemplates()
        {
            if (wtTemplateList.RootTable != null)
            {
                Pelmevia.WtListGridHelper.GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Templates", wtTemplateList);
                PopulateTemplateGrid();
                Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(wtTemplateList);
            }
        }

        /// <summary>
        /// Reloads the drug grid and reselects the row that was selected before. The first cell of
        /// a drug row is template_label.drug_id, because the query selects that column first.
        /// </summary>
        private void ReloadDrugs()
        {
            if (wtDrugList.RootTable != null)
            {
                // Stays 0 when nothing is selected or the first selected item is a group row. No
                // row is reselected then, unless a row's first cell is 0.
                int templateId = 0;
                if (this.wtDrugList.SelectedItems.Count > 0 && this.wtDrugList.SelectedItems[0].RowType == RowType.Record)
                {
                    templateId = (int)this.wtDrugList.SelectedItems[0].GetRow().Cells[0].Value;
                }

                // The layout is saved before PopulateDrugGrid restores it, so the user's current
                // column arrangement survives the reload.
                Pelmevia.WtListGridHelper.GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Drugs", wtDrugList);
                PopulateDrugGrid();
                Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(wtDrugList);

                // RowCount includes group rows when grouping is on, so only Record rows are
                // compared. The first matching row is selected.
                for (int i = 0; i < this.wtDrugList.RowCount; i++)
                {
                    if (wtDrugList.GetRow(i).RowType == RowType.Record)
                    {
                        if (templateId == (int)this.wtDrugList.GetRow(i).Cells[0].Value)
                        {
                            Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtDrugList, i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the template grid and hides the columns that hold page geometry, files and
        /// internal keys. Each column is hidden only if present, because the column set comes from
        /// the query results. Any failure closes the form.
        /// </summary>
        private void LoadTemplates()
        {
            try
            {
                PopulateTemplateGrid();
                // Sets the text the grid uses for its plural record count on this list.
                this.wtTemplateList.BuiltInTexts[Janus.Windows.GridEX.GridEXBuiltInText.RecordCountPlural] = "Template:|Of";
                if (this.wtTemplateList.RootTable.Columns.Contains("label_width"))
                    this.wtTemplateList.RootTable.Columns["label_width"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("label_height"))
                    this.wtTemplateList.RootTable.Columns["label_height"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("page_width"))
                    this.wtTemplateList.RootTable.Columns["page_width"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("page_height"))
                    this.wtTemplateList.RootTable.Columns["page_height"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("template_file"))
                    this.wtTemplateList.RootTable.Columns["template_file"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("left_margin"))
                    this.wtTemplateList.RootTable.Columns["left_margin"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("top_margin"))
                    this.wtTemplateList.RootTable.Columns["top_margin"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("horizontal_space"))
                    this.wtTemplateList.RootTable.Columns["horizontal_space"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("vertical_space"))
                    this.wtTemplateList.RootTable.Columns["vertical_space"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("pitch_h"))
                    this.wtTemplateList.RootTable.Columns["pitch_h"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("pitch_v"))
                    this.wtTemplateList.RootTable.Columns["pitch_v"].Visible = false;
                if (this.wtTemplateList.RootTable.Columns.Contains("orientation"))
                    this.wtTemplateList.RootTable.Columns["orientation"].Visible = false;
                // template_id, record_status, item_no and editable are also kept out of grouping
                // and the field chooser, so the Hidden Columns tool cannot bring them back. The
                // other hidden columns stay in the chooser and can be dragged back in.
                if (this.wtTemplateList.RootTable.Columns.Contains("template_id"))
                {
                    this.wtTemplateList.RootTable.Columns["template_id"].Visible = false;
                    this.wtTemplateList.RootTable.Columns["template_id"].AllowGroup = false;
                    this.wtTemplateList.RootTable.Columns["template_id"].ShowInFieldChooser = false;
                }
                if (this.wtTemplateList.RootTable.Columns.Contains("record_status"))
                {
                    this.wtTemplateList.RootTable.Columns["record_status"].Visible = false;
                    this.wtTemplateList.RootTable.Columns["record_status"].AllowGroup = false;
                    this.wtTemplateList.RootTable.Columns["record_status"].ShowInFieldChooser = false;
                }
                if (this.wtTemplateList.RootTable.Columns.Contains("item_no"))
                {
                    this.wtTemplateList.RootTable.Columns["item_no"].Visible = false;
                    this.wtTemplateList.RootTable.Columns["item_no"].AllowGroup = false;
                    this.wtTemplateList.RootTable.Columns["item_no"].ShowInFieldChooser = false;
                }
                if (this.wtTemplateList.RootTable.Columns.Contains("editable"))
                {
                    this.wtTemplateList.RootTable.Columns["editable"].Visible = false;
                    this.wtTemplateList.RootTable.Columns["editable"].AllowGroup = false;
                    this.wtTemplateList.RootTable.Columns["editable"].ShowInFieldChooser = false;
                }

                // "Sort By" - Alphabetical by name.
                this.wtTemplateList.RootTable.SortKeys.Clear();
                // The grid starts sorted by template_name ascending. A restored layout that has
                // its own sort replaces this. If template_name is missing, the lookup throws and
                // the catch closes the form.
                GridEXColumn column = this.wtTemplateList.RootTable.Columns["template_name"];
                GridEXSortKey skByName = new GridEXSortKey(column, Janus.Windows.GridEX.SortOrder.Ascending);
                this.wtTemplateList.RootTable.SortKeys.Add(skByName);

                // The restore is followed by an immediate save, so a stored layout exists for this
                // employee even on first use. That is the layout the reload methods save over
                // later.
                Pelmevia.WtListGridHelper.GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Templates", wtTemplateList);
                Pelmevia.WtListGridHelper.GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Templates", wtTemplateList);
                // Selecting row 0 fires SelectionChanged, which updates the template tools.
                Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtTemplateList, 0);
                // Custom filter mode is set with the filter row off. The List Tools menu toggles
                // EnableFilter on later.
                this.wtTemplateList.FilterMode = Janus.Windows.GridEX.FilterMode.Custom;
                this.wtTemplateList.EnableFilter = false;
                wtTemplateList.Refresh();
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Error loading templates: " + ex.Message);
                MessageBox.Show("Error loading templates: " + ex.Message, "Fatal Error");
                Close();
            }
        }

        /// <summary>
        /// Same setup as LoadTemplates for the drug grid. Detail columns such as route, lot and the
        /// custom fields are hidden but stay in the field chooser. Only template_id is removed from
        /// grouping and the chooser.
        /// </summary>
        private void LoadDrugs()
        {
            try
            {
                PopulateDrugGrid();
                if (this.wtDrugList.RootTable.Columns.Contains("route"))
                    this.wtDrugList.RootTable.Columns["route"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("manufacturer"))
                    this.wtDrugList.RootTable.Columns["manufacturer"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("package"))
                    this.wtDrugList.RootTable.Columns["package"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("exp_date"))
                    this.wtDrugList.RootTable.Columns["exp_date"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("lot"))
                    this.wtDrugList.RootTable.Columns["lot"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("class"))
                    this.wtDrugList.RootTable.Columns["class"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("quantity"))
                    this.wtDrugList.RootTable.Columns["quantity"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("custom_1"))
                    this.wtDrugList.RootTable.Columns["custom_1"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("custom_2"))
                    this.wtDrugList.RootTable.Columns["custom_2"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("custom_3"))
                    this.wtDrugList.RootTable.Columns["custom_3"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("custom_4"))
                    this.wtDrugList.RootTable.Columns["custom_4"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("custom_5"))
                    this.wtDrugList.RootTable.Columns["custom_5"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("custom_6"))
                    this.wtDrugList.RootTable.Columns["custom_6"].Visible = false;
                if (this.wtDrugList.RootTable.Columns.Contains("template_id"))
                {
                    this.wtDrugList.RootTable.Columns["template_id"].Visible = false;
                    this.wtDrugList.RootTable.Columns["template_id"].AllowGroup = false;
                    this.wtDrugList.RootTable.Columns["template_id"].ShowInFieldChooser = false;
                }

                // "Sort By" - Alphabetical by name.
                this.wtDrugList.RootTable.SortKeys.Clear();
                // Initial sort is drug_name ascending. If that column is missing, the lookup
                // throws and the catch closes the form.
                GridEXColumn column = this.wtDrugList.RootTable.Columns["drug_name"];
                GridEXSortKey skByName = new GridEXSortKey(column, Janus.Windows.GridEX.SortOrder.Ascending);
                this.wtDrugList.RootTable.SortKeys.Add(skByName);

                // Restore, then save at once, so later ReloadDrugs calls always have a stored
                // layout to write over.
                Pelmevia.WtListGridHelper.GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Drugs", wtDrugList);
                Pelmevia.WtListGridHelper.GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Drugs", wtDrugList);
                Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtDrugList, 0);
                this.wtDrugList.FilterMode = Janus.Windows.GridEX.FilterMode.Custom;
                this.wtDrugList.EnableFilter = false;
                wtDrugList.Refresh();
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Error loading drug list: " + ex.Message);
                MessageBox.Show("Error loading drug list: " + ex.Message, "Fatal Error");
                Close();
            }
        }

        /// <summary>
        /// Runs TemplateRules.FullSQLQuery for the chosen status and loads the results into the
        /// template grid. It then sets the column captions and restores the saved layout. Errors
        /// close the form.
        /// </summary>
        private void PopulateTemplateGrid()
        {
            try
            {
                // Status code from cbShow: index 0 ("Active Only") gives 1, index 1 ("Inactive")
                // gives 2. toolStripInactivate_Click uses the opposite mapping to move rows
                // between the two views.
                int record_status = 1;
                if (cbShow.SelectedIndex == 1)
                {
                    record_status = 2;
                }

                WtSqlResults results = TemplateRules.FullSQLQuery(record_status);
                Pelmevia.WtListGridHelper.GridHelper.LoadGridWithWtSqlResults(this.wtTemplateList, results);
                // Captions are keyed by "0" plus the column name. Hashtable.Add throws on a
                // duplicate key, which the catch below turns into a closed form, so each column
                // may appear only once.
                System.Collections.Hashtable GridGroupHeaders = new System.Collections.Hashtable();

                GridGroupHeaders.Add("0item_no", "Item Number");
                GridGroupHeaders.Add("0item_description", "Description");
                GridGroupHeaders.Add("0across", "# Across");
                GridGroupHeaders.Add("0down", "# Down");
                GridGroupHeaders.Add("0left_margin", "Left Margin");
                GridGroupHeaders.Add("0top_margin", "Top Margin");
                GridGroupHeaders.Add("0label_width", "Label Width");
                GridGroupHeaders.Add("0label_height", "Label Height");
                GridGroupHeaders.Add("0horizontal_space", "Horizontal Space");
                GridGroupHeaders.Add("0vertical_space", "Vertical Space");
                GridGroupHeaders.Add("0pitch_h", "Horizontal Pitch");
                GridGroupHeaders.Add("0pitch_v", "Vertical Pitch");
                GridGroupHeaders.Add("0orientation", "Orientation");
                GridGroupHeaders.Add("0page_height", "Page Height");
                GridGroupHeaders.Add("0page_width", "Page Width");
                GridGroupHeaders.Add("0label_type", "Type");
                GridGroupHeaders.Add("0default_printer", "Default Printer");

                GridGroupHeaders.Add("0record_status", "Record Status");
                GridGroupHeaders.Add("0template_file", "Template File");
                GridGroupHeaders.Add("0template_id", "Template Id");
                GridGroupHeaders.Add("0template_name", "Item Number");
                GridGroupHeaders.Add("0editable", "Is Drug Template");

                Pelmevia.WtListGridHelper.GridHelper.LoadColumnHeaderFromGroupLabels(this.wtTemplateList, GridGroupHeaders, 0, results);
                Pelmevia.WtListGridHelper.GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Templates", wtTemplateList);

                // The enablement set here depends only on row count. The next call to
                // SetDrugToolSelection or SetTemplateToolSelection replaces it from the current
                // selection and privileges. Both grids write to the same buttons, so the grid
                // populated last wins until then.
                if (results.RowCount == 0)
                {
                    toolStripInactivate.Enabled = false;
                    toolStripDuplicate.Enabled = false;
                    toolStripPrint.Enabled = false;
                }
                else
                {
                    toolStripInactivate.Enabled = true;
                    toolStripDuplicate.Enabled = true;
                    toolStripPrint.Enabled = true;
                }
                wtTemplateList.Refresh();
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Getting populating grid: " + ex.Message);
                MessageBox.Show("Error populating template grid: " + ex.Message, "Employee List Error");
                Close();
            }
        }

        /// <summary>
        /// Builds the drug query by hand: template_label joined to template_detail on template_id.
        /// Column order matters, because every handler reads Cells[0] as drug_id. template_id must
        /// stay present for SetImageFileNames to find a row's layout.
        /// </summary>
        private void PopulateDrugGrid()
        {
            try
            {
                int record_status = 1;
                if (cbShow.SelectedIndex == 1)
                {
                    record_status = 2;
                }

                WtSqlSelect select = new WtSqlSelect();
                select.AddFromTable("template_label");
                select.AddFromTable("template_detail");
                select.AddSelectColumn("template_label.drug_id");
                select.AddSelectColumn("template_label.template_id");
                select.AddSelectColumn("template_label.ndc_number");
                select.AddSelectColumn("template_label.drug_name");
                select.AddSelectColumn("template_label.name");
                // Computed column combining the template's item number and description with a
                // space. Example: item_no "A1" and item_description "Small" give temp_desc "A1
                // Small", shown under the caption "Template".
                select.AddSelectColumn("template_detail.item_no+ ' ' +template_detail.item_description as 'temp_desc'");
                select.AddSelectColumn("template_label.form");
                select.AddSelectColumn("template_label.class");
                select.AddSelectColumn("template_label.strength");
                select.AddSelectColumn("template_label.route");
                select.AddSelectColumn("template_label.manufacturer");
                select.AddSelectColumn("template_label.package");
                select.AddSelectColumn("template_label.exp_date");
                select.AddSelectColumn("template_label.lot");
                select.AddSelectColumn("template_label.quantity");
                select.AddSelectColumn("template_label.custom_1");
                select.AddSelectColumn("template_label.custom_2");
                select.AddSelectColumn("template_label.custom_3");
                select.AddSelectColumn("template_label.custom_4");
                select.AddSelectColumn("template_label.custom_5");
                select.AddSelectColumn("template_label.custom_6");
                select.AddWhereCriteria("template_label.template_id", "=", "template_detail.template_id", false);
                // Alt+F5 mode: no editable or record_status criteria are added, so rows of every
                // status and editability are listed, with item_no added. Otherwise only rows with
                // editable "T" and the status chosen in cbShow are listed.
                if (m_bShowDefaults)
                {
                    select.AddFromTable("template_detail");
                    select.AddSelectColumn("template_detail.item_no");
                    select.AddWhereCriteria("template_detail.template_id", "=", "template_label.template_id", false);
                }
                else
                {
                    select.AddWhereCriteria("template_label.editable", "=", "T", true);
                    select.AddWhereCriteria("template_label.record_status", "=", record_status);
                }
                // Narrows the query to one exact NDC when m_QuickNDC is set. The live quick scan
                // does not use this; it searches rows already loaded.
                if (m_QuickNDC.Length > 0)
                {
                    select.AddWhereCriteria("template_label.ndc_number", "=", m_QuickNDC, true);
                }

                WtSqlResults results = select.ExecuteSql();

                Pelmevia.WtListGridHelper.GridHelper.LoadGridWithWtSqlResults(this.wtDrugList, results);
                this.wtDrugList.BuiltInTexts[Janus.Windows.GridEX.GridEXBuiltInText.RecordCountPlural] = "Drug:|Of";
                System.Collections.Hashtable GridGroupHeaders = new System.Collections.Hashtable();

                GridGroupHeaders.Add("0ndc_number", "NDC Number");
                GridGroupHeaders.Add("0drug_name", "Label Name");
                GridGroupHeaders.Add("0name", "Drug Name");
                GridGroupHeaders.Add("0package", "Package");
                GridGroupHeaders.Add("0manufacturer", "Manufacturer");
                GridGroupHeaders.Add("0form", "Form");
                GridGroupHeaders.Add("0class", "Class");
                GridGroupHeaders.Add("0route", "Route");
                GridGroupHeaders.Add("0strength", "Strength");

                GridGroupHeaders.Add("0exp_date", "Exp Date");
                GridGroupHeaders.Add("0lot", "Lot");
                GridGroupHeaders.Add("0quantity", "Quantity");
                GridGroupHeaders.Add("0custom_1", "Custom 1");
                GridGroupHeaders.Add("0custom_2", "Custom 2");
                GridGroupHeaders.Add("0custom_3", "Custom 3");
                GridGroupHeaders.Add("0custom_4", "Custom 4");
                GridGroupHeaders.Add("0custom_5", "Custom 5");
                GridGroupHeaders.Add("0custom_6", "Custom 6");

                GridGroupHeaders.Add("0drug_id", "Drug ID");
                GridGroupHeaders.Add("0template_id", "Template Id");
                GridGroupHeaders.Add("0temp_desc", "Template");

                Pelmevia.WtListGridHelper.GridHelper.LoadColumnHeaderFromGroupLabels(this.wtDrugList, GridGroupHeaders, 0, results);
                Pelmevia.WtListGridHelper.GridHelper.RestoreGridSettings(Members.LoggedInEmployee, this.Name + "Drugs", wtDrugList);

                // Unlike the template version, this checks the grid's own RowCount, which counts
                // group rows when grouping is on.
                if (this.wtDrugList.RowCount == 0)
                {
                    toolStripInactivate.Enabled = false;
                    toolStripDuplicate.Enabled = false;
                    toolStripPrint.Enabled = false;
                }
                else
                {
                    toolStripInactivate.Enabled = true;
                    toolStripDuplicate.Enabled = true;
                    toolStripPrint.Enabled = true;
                }
                wtDrugList.Refresh();
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Getting populating grid: " + ex.Message);
                MessageBox.Show("Error populating drug grid: " + ex.Message, "Employee List Error");
                Close();
            }
        }

        /// <summary>
        /// Closing raises TemplateList_FormClosing, which saves both grid layouts.
        /// </summary>
        private void btnDone_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void toolStripLayout_Click(object sender, EventArgs e)
        {
            ShowLayout();
        }
        /// <summary>
        /// Shared by the Print button, the context menu and double-clicks. On the drug tab, it
        /// opens the first selected drug in Print mode when the user holds PrintDrug; otherwise it
        /// does nothing, and errors are only logged. On the template tab with NewDrug, it opens a
        /// New-mode dialog for the drug id that GetDrugIdFromTemplate returns for the template.
        /// </summary>
        private void toolStripPrint_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                try
                {
                    if (this.wtDrugList.SelectedItems.Count > 0 &&
                        this.wtDrugList.SelectedItems[0].RowType == RowType.Record &&
                        Members.HasPrivilege(Members.AppSecurityRights.PrintDrug))
                    {
                        int id = (int)this.wtDrugList.SelectedItems[0].GetRow().Cells[0].Value;
                        PrintTemplate printtemplateForm = new PrintTemplate(PrintTemplate.Mode.Print, id);
                        printtemplateForm.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Error in Drug Print: " + ex.Message);
                }
            }
            else if (this.wtTemplateList.SelectedItems.Count > 0 &&
                     this.wtTemplateList.SelectedItems[0].RowType == RowType.Record &&
                     Members.HasPrivilege(Members.AppSecurityRights.NewDrug))
            {
                // Only the first selected item is used, even when several rows are selected.
                int id = TemplateRules.GetDrugIdFromTemplate((int)this.wtTemplateList.SelectedItems[0].GetRow().Cells[0].Value);
                PrintTemplate printtemplateForm = new PrintTemplate(PrintTemplate.Mode.New, id);
                if (printtemplateForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // After a new label is created, the drug grid reloads and the form switches to
                    // the drug tab, which raises the tab handler. The drug row whose first cell
                    // equals the dialog's m_dbTemplateDetail.TemplateId is then selected.
                    ReloadDrugs();
                    this.wtTabPage.SelectedIndex = 0;
                    for (int i = 0; i < this.wtDrugList.RowCount; i++)
                    {
                        if (wtDrugList.GetRow(i).RowType == RowType.Record)
                        {
                            if (printtemplateForm.m_dbTemplateDetail.TemplateId == (int)this.wtDrugList.GetRow(i).Cells[0].Value)
                            {
                                Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtDrugList, i);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both branches read SelectedItems[0] directly. SetDrugToolSelection and
        /// SetTemplateToolSelection enable Edit only when exactly one record row is selected. On
        /// the template tab, it loads the templates record and opens the labeler on its file
        /// without reloading the grid.
        /// </summary>
        private void toolStripEdit_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                // The drug's first cell (drug_id) is passed to the Edit-mode dialog. The grid
                // reloads only when the dialog returns OK.
                PrintTemplate printtemplateForm = new PrintTemplate(PrintTemplate.Mode.Edit, (int)this.wtDrugList.SelectedItems[0].GetRow().Cells[0].Value);
                if (printtemplateForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ReloadDrugs();
                }
            }
            else
            {
                int templateid = (int)this.wtTemplateList.SelectedItems[0].GetRow().Cells[0].Value;
                WtTemplates template = new WtTemplates();
                template.AddKeyField("template_id");
                template.TemplateId = templateid;
                // The Retrieve result is not checked here. SetTemplateToolSelection enables Edit
                // only after its own Retrieve of this id succeeded and Editable was 1.
                template.Retrieve();

                WtLabeler.StartLabelerEditMode(template.TemplateFile);
            }
        }

        /// <summary>
        /// Drug tab: opens a Duplicate-mode dialog, then reloads and selects the new copy. Template
        /// tab: makes a full copy of a template. It copies the .lab file and its layout images to a
        /// folder the user picks, inserts new templates, template_detail and template_label rows
        /// under a new id, and opens the copy in the labeler.
        /// </summary>
        private void toolStripDuplicate_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                PrintTemplate printtemplateForm = new PrintTemplate(PrintTemplate.Mode.Duplicate, (int)this.wtDrugList.SelectedItems[0].GetRow().Cells[0].Value);
                if (printtemplateForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ReloadDrugs();
                    // The copy is selected in the active view, so the filter switches back to
                    // "Active Only". Changing the index raises cbShow_SelectedIndexChanged, which
                    // reloads both grids again before the search below.
                    if (this.cbShow.SelectedIndex != 0)
                    {
                        this.cbShow.SelectedIndex = 0;
                    }
                    for (int i = 0; i < this.wtDrugList.RowCount; i++)
                    {
                        if (this.wtDrugList.GetRow(i).RowType == RowType.Record)
                        {
                            if (printtemplateForm.m_dbTemplateDetail.TemplateId == (int)this.wtDrugList.GetRow(i).Cells[0].Value)
                            {
                                Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtDrugList, i);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                try
                {
                    int templateid = (int)this.wtTemplateList.SelectedItems[0].GetRow().Cells[0].Value;
                    WtTemplates template = new WtTemplates();
                    template.AddKeyField("template_id");
                    template.TemplateId = templateid;
                    if (!template.Retrieve())
                    {
                        MessageBox.Show("Failed to find the master template", "Error");
                        return;
                    }

                    // The master label row is looked up by template_id together with editable =
                    // false. Its fields are reused for the new template's label row.
                    WtTemplateLabel templateLabel = new WtTemplateLabel();
                    templateLabel.AddKeyField("template_id");
                    templateLabel.TemplateId = templateid;
                    templateLabel.AddKeyField("editable");
                    templateLabel.Editable = false;
                    if (!templateLabel.Retrieve())
                    {
                        MessageBox.Show("Failed to find the master template", "Error");
                        return;
                    }

                    string sBasePath = this.m_sBaseTemplatePath;
                    string templateFile = template.TemplateFile;

                    // A bare file name is taken as relative to the base template folder. A value
                    // containing a backslash is used as is.
                    if (!templateFile.Contains("\\"))
                    {
                        templateFile = sBasePath + templateFile;
                    }

                    // The stored TemplateFile is passed, not the resolved path. For a bare name,
                    // GetCopyName works in sBasePath; otherwise it works in the file's own folder.
                    // It returns only the file name.
                    string newfilename = GetCopyName(sBasePath, template.TemplateFile);

                    // The starting folder for the dialog is derived from CommonAppDataPath. When
                    // the marker text is found after position 0, the path is cut just past the
                    // 26-character name and the separator after it. When it is absent (-1), the
                    // whole path is kept.
                    string outputDirectory = System.Windows.Forms.Application.CommonAppDataPath;
                    int place = outputDirectory.IndexOf("PelmeviaLabeler db Tracker", 0);
                    if (place > 0)
                    {
                        outputDirectory = outputDirectory.Substring(0, place + 27);
                    }

                    // "Templates" is appended directly to the string built above.
                    outputDirectory = outputDirectory + "Templates";
                    // A newly created folder gets an Everyone FullControl rule with
                    // ContainerInherit, ObjectInherit and InheritOnly. With InheritOnly, the rule
                    // applies to the subfolders and files created inside, not to the folder entry
                    // itself. Where the platform refuses the rule, the refusal is only logged.
                    if (!System.IO.Directory.Exists(outputDirectory))
                    {
                        System.IO.Directory.CreateDirectory(outputDirectory);
                        System.Security.AccessControl.DirectorySecurity ds = new System.Security.AccessControl.DirectorySecurity();
                        System.Security.AccessControl.FileSystemAccessRule everyoneFileSystemAccessRule =
                                new System.Security.AccessControl.FileSystemAccessRule("Everyone", System.Security.AccessControl.FileSystemRights.FullControl,
                                        System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                        System.Security.AccessControl.PropagationFlags.InheritOnly, System.Security.AccessControl.AccessControlType.Allow);

                        ds.SetAccessRule(everyoneFileSystemAccessRule);
                        try
                        {
                            System.IO.Directory.SetAccessControl(outputDirectory, ds);
                        }
                        catch (Exception ex)
                        {
                            Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "Failed to set the folder permissions: " + ex.Message);
                        }
                    }

                    // An OpenFileDialog is used to choose a save location. CheckFileExists and
                    // CheckPathExists are off, so a new file name can be typed, and ValidateNames
                    // is off as well.
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.CheckFileExists = false;
                    saveFileDialog.CheckPathExists = false;
                    saveFileDialog.DefaultExt = ".lab";
                    saveFileDialog.FileName = newfilename;
                    saveFileDialog.InitialDirectory = outputDirectory;
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.ShowHelp = false;
                    saveFileDialog.Title = "Save Label Template Copy As";
                    saveFileDialog.ValidateNames = false;

                    System.Windows.Forms.DialogResult dr = saveFileDialog.ShowDialog(this);

                    // Forward slashes in the chosen path are taken as backslashes, then the path
                    // is split at its last backslash. Example:
                    // "C:\Data\Templates\Copy1OfFoo.lab" gives newfilename "Copy1OfFoo.lab" and
                    // sNewPath "C:\Data\Templates\". With no backslash, pos is -1 and sNewPath is
                    // empty.
                    string sTemp=saveFileDialog.FileName.Replace('/', '\\');
                    int pos = sTemp.LastIndexOf(@"\");
                    newfilename = sTemp.Substring(pos+1, sTemp.Length - pos-1);
                    string sNewPath = sTemp.Substring(0, pos+1);

                    Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug,"Template Path: " + sBasePath);
                    Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "New Path: " + sNewPath);

                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        // newTempName is the name without .lab, and it names the copied layout
                        // images. Example: "Foo" gives newfilename "Foo.lab" and newTempName
                        // "Foo"; "Foo.lab" gives newTempName "Foo". EndsWith is case-sensitive
                        // here, so "Foo.LAB" becomes "Foo.LAB.lab".
                        string newTempName = newfilename;
                        if (!newfilename.EndsWith(".lab"))
                        {
                            newfilename = newfilename + ".lab";
                        }
                        else
                        {
                            newTempName = newfilename.Substring(0, newfilename.Length - 4);
                        }

                        bool confirm = false;

                        // The name box is pre-filled with the file name minus its four-character
                        // extension. The loop repeats until the name is unused or the user
                        // cancels. Cancelling returns before any file is copied or row inserted.
                        NewTemplateName form = new NewTemplateName();
                        form.tbName.Text = newfilename.Substring(0, newfilename.Length - 4);
                        while (!confirm)
                        {
                            if (form.ShowDialog(this) == DialogResult.OK)
                            {
                                // The uniqueness check looks for the name in templates with no
                                // status criterion, so inactive templates count as duplicates too.
                                WtSqlSelect select = new WtSqlSelect();
                                select.AddFromTable("templates");
                                select.AddSelectColumn("template_name");
                                select.AddWhereCriteria("template_name", "=", form.tbName.Text);

                                WtSqlResults results = select.ExecuteSql();
                                if (results.RowCount > 0)
                                {
                                    MessageBox.Show("That template name already exists. Please enter a unique template name.", "Duplicate Name");
                                }
                                else
                                {
                                    confirm = true;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }

                        // File.Copy is called with overwrite false, so it throws if the target
                        // file exists. The outer catch reports that. No database rows have been
                        // written at this point.
                        if (System.IO.File.Exists(templateFile))
                        {
                            System.IO.File.Copy(templateFile, sNewPath + newfilename, false);
                        }
                        else
                        {
                            MessageBox.Show("Failed to find the template file: " + templateFile, "Error");
                            Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "Failed to find the template file: " + templateFile);
                            return;
                        }

                        // Layout images are looked up beside the source file. Example:
                        // templateFile "C:\T\Foo.lab" gives "C:\T\Layouts\Foo", then
                        // "C:\T\Layouts\FooP.jpg" and "FooI.jpg" are copied to sNewPath +
                        // "Layouts\" + newTempName + "P.jpg" or "I.jpg". SetImageFileNames later
                        // reads these as lower-case "p.jpg" and "i.jpg".
                        string oldLayout = templateFile.Substring(0, templateFile.Length - 4);
                        string layoutDirectory = sNewPath + @"Layouts\";
                        // The Layouts folder gets the same inherit-only Everyone rule as the
                        // Templates folder above.
                        if (!System.IO.Directory.Exists(layoutDirectory))
                        {
                            System.IO.Directory.CreateDirectory(layoutDirectory);
                            System.Security.AccessControl.DirectorySecurity ds = new System.Security.AccessControl.DirectorySecurity();
                            System.Security.AccessControl.FileSystemAccessRule everyoneFileSystemAccessRule =
                                    new System.Security.AccessControl.FileSystemAccessRule("Everyone", System.Security.AccessControl.FileSystemRights.FullControl,
                                            System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                            System.Security.AccessControl.PropagationFlags.InheritOnly, System.Security.AccessControl.AccessControlType.Allow);

                            ds.SetAccessRule(everyoneFileSystemAccessRule);
                            try
                            {
                                System.IO.Directory.SetAccessControl(layoutDirectory, ds);
                            }
                            catch (Exception ex)
                            {
                                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "Failed to set the folder permissions: " + ex.Message);
                            }
                        }

                        int nLastSlash = oldLayout.LastIndexOf(@"\");
                        string sLayoutFileName = oldLayout.Substring(nLastSlash + 1, oldLayout.Length - nLastSlash - 1);
                        oldLayout = oldLayout.Substring(0, nLastSlash);
                        oldLayout = oldLayout + @"\Layouts\"+sLayoutFileName;

                        // A missing layout image is only logged at debug level. The copy continues
                        // without it, and the layout viewer will have no image for that page or
                        // label.
                        if (System.IO.File.Exists(oldLayout + "P.jpg"))
                        {
                            System.IO.File.Copy(oldLayout + "P.jpg", layoutDirectory + newTempName + "P.jpg", false);
                        }
                        else
                        {
                            Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "Failed to find the layout file: " + oldLayout + "P.jpg");
                        }

                        if (System.IO.File.Exists(oldLayout + "I.jpg"))
                        {
                            System.IO.File.Copy(oldLayout + "I.jpg", layoutDirectory + newTempName + "I.jpg", false);
                        }
                        else
                        {
                            Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "Failed to find the layout file: " + oldLayout + "I.jpg");
                        }

                        // The retrieved templates record is reused as the new row: new path and
                        // name, current time, Editable 1 and RecordStatus 1. template_id is nulled
                        // before Insert, and the first value of the returned results is read as
                        // the new id.
                        template.TemplateFile = sNewPath + newfilename;
                        template.TemplateName = form.tbName.Text;
                        template.DateAdded = DateTime.Now;
                        template.Editable = 1;  
                        template.RecordStatus = 1;
                        template.NullColumn("template_id");
                        WtSqlResults inserted = template.Insert();
                        // The templates row must be inserted first, because both the detail row
                        // and the label row are written with its new id.
                        if (inserted.RowCount > 0)
                        {
                            int newTempId = (int)inserted.GetValueAsDecimal(0, 0);
                            templateLabel.TemplateId = newTempId;
                            // The source template's detail row is read by the old id and inserted
                            // again under the new id, so the copy keeps the same page and label
                            // geometry.
                            WtTemplateDetail dTemp = new WtTemplateDetail();
                            dTemp.AddKeyField("template_id");
                            dTemp.TemplateId = templateid;
                            dTemp.Retrieve();

                            dTemp.TemplateId = newTempId;
                            dTemp.Insert();

                            // The label row copied from the master gets drug_id nulled and the new
                            // template_id before being inserted.
                            templateLabel.NullColumn("drug_id");
                            templateLabel.TemplateId = newTempId;
                            templateLabel.Insert();

                            // The labeler opens on the new file first. The grid then reloads, the
                            // filter returns to active, which may reload it again, and the new
                            // template's row is selected by its id in the first cell.
                            WtLabeler.StartLabelerEditMode(sNewPath + newfilename);
                            ReloadTemplates();
                            if (this.cbShow.SelectedIndex != 0)
                            {
                                this.cbShow.SelectedIndex = 0;
                            }
                            for (int i=0;i<this.wtTemplateList.RowCount;i++)
                            {
                                if (this.wtTemplateList.GetRow(i).RowType==RowType.Record)
                                {
                                    if (newTempId == (int)this.wtTemplateList.GetRow(i).Cells[0].Value)
                                    {
                                        Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtTemplateList, i);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Failed to insert the new template.", "Error");
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error making a copy of the template: " + ex.Message, "Error");
                    Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "Error making a copy of the template: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Returns a file name that does not yet exist in the target folder, without the folder. If
        /// sInFile contains a backslash, its own folder is used and sInPath is ignored. A missing
        /// folder is created with the inherit-only Everyone rule first.
        /// </summary>
        private string GetCopyName(string sInPath, string sInFile)
        {
            int i = 0;
            string outf = sInPath;
            string fn = sInFile;
            int pos;
            if (fn.Contains(@"\"))
            {
                pos = sInFile.LastIndexOf(@"\");
                outf = sInFile.Substring(0, pos + 1);
                fn = sInFile.Substring(pos + 1, sInFile.Length - pos - 1);
            }

            // A trailing backslash is added so the folder and prefixed name can be joined by plain
            // concatenation in the loop below.
            if (!outf.EndsWith(@"\"))
            {
                outf = outf + @"\";
            }

            string pfx = "";
            if (!System.IO.Directory.Exists(outf))
            {
                System.IO.Directory.CreateDirectory(outf);
                System.Security.AccessControl.DirectorySecurity ds = new System.Security.AccessControl.DirectorySecurity();
                System.Security.AccessControl.FileSystemAccessRule everyoneFileSystemAccessRule =
                        new System.Security.AccessControl.FileSystemAccessRule("Everyone", System.Security.AccessControl.FileSystemRights.FullControl,
                                System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                System.Security.AccessControl.PropagationFlags.InheritOnly, System.Security.AccessControl.AccessControlType.Allow);

                ds.SetAccessRule(everyoneFileSystemAccessRule);
                try
                {
                    System.IO.Directory.SetAccessControl(outf, ds);
                }
                catch (Exception ex)
                {
                    Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.debug, "Failed to set the folder permissions: " + ex.Message);
                }
            }
            // Prefixes are tried in order: none, "Copy1Of", "Copy2Of" and so on. Example: if
            // Foo.lab and Copy1OfFoo.lab exist, the result is "Copy2OfFoo.lab". If the folder
            // still does not exist, a message is shown and the unprefixed name is returned.
            if (System.IO.Directory.Exists(outf))
            {
                while (System.IO.File.Exists(outf + pfx + fn))
                {
                    i++;
                    pfx = "Copy" + i.ToString() + "Of";
                }
            }
            else
            {
                MessageBox.Show("Failed to create the directory: " + outf, "Error Creating Directory");
            }
            return pfx + fn;
        }

        /// <summary>
        /// Opens PrintHistory in Approvals mode as a modal dialog owned by this form. It does not
        /// depend on the tab or selection.
        /// </summary>
        private void toolStripApprove_Click(object sender, System.EventArgs e)
        {
            PrintHistory history = new PrintHistory(PrintHistory.eShow.Approvals);
            history.ShowDialog(this);
            history.Dispose();
        }

        /// <summary>
        /// Toggles the group-by box on the grid of the selected tab.
        /// toolStripGridOptions_DropDownOpening sets the menu text to match each time the menu
        /// opens.
        /// </summary>
        private void toolStripGroup_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                this.wtDrugList.GroupByBoxVisible = !this.wtDrugList.GroupByBoxVisible;
            }
            else
            {
                this.wtTemplateList.GroupByBoxVisible = !this.wtTemplateList.GroupByBoxVisible;
            }
        }

        /// <summary>
        /// Toggles the filter row on the selected tab's grid. The grids were loaded with
        /// FilterMode.Custom and the filter row off.
        /// </summary>
        private void toolStripFilter_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                wtDrugList.EnableFilter = !wtDrugList.EnableFilter;
            }
            else
            {
                wtTemplateList.EnableFilter = !wtTemplateList.EnableFilter;
            }
        }

        /// <summary>
        /// Opens the field chooser. It lists only columns still allowed there, so template_id and
        /// the other columns removed from the chooser during loading cannot be restored.
        /// </summary>
        private void toolStripHidden_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                this.wtDrugList.ShowFieldChooser();
            }
            else
            {
                this.wtTemplateList.ShowFieldChooser();
            }
        }

        private void toolStripLink_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("Link a template with an NDC number", "Link");
        }
        /// <summary>
        /// Opens PrintHistory in History mode. Errors are logged but not shown to the user.
        /// </summary>
        private void toolStripHistory_Click(object sender, System.EventArgs e)
        {
            try
            {
                PrintHistory history = new PrintHistory(PrintHistory.eShow.History);
                history.ShowDialog(this);
                history.Dispose();
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Error opening Print History: " + ex.Message);
            }
        }

        /// <summary>
        /// Reuses the F1 handler with null arguments. The handler ignores its arguments and picks
        /// the help topic from the selected tab.
        /// </summary>
        private void toolStripHelp_Click(object sender, System.EventArgs e)
        {
            this.TemplateList_HelpRequested(null,null);
        }

        private void TemplateList_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                HelpForm.ShowHide("Manage_Labels_Screen_-_Drug_Labels_Tab.htm", this);
            }
            else
            {
                HelpForm.ShowHide("Manage_Labels_Screen_-_Label_Templates.htm", this);
            }
        }

        /// <summary>
        /// Moves every selected record row to the other status. In the active view (index 0), rows
        /// get status 2; in the inactive view, they get 1. This is the reverse of the mapping
        /// PopulateDrugGrid and PopulateTemplateGrid use to list rows. Group rows in the selection
        /// are skipped.
        /// </summary>
        private void toolStripInactivate_Click(object sender, System.EventArgs e)
        {
            int record_status = 1;
            if (cbShow.SelectedIndex == 0)
            {
                record_status = 2;
            }

            if (this.wtTabPage.SelectedIndex == 0)
            {
                int count = 0;
                for (int i = 0; i < this.wtDrugList.SelectedItems.Count; i++)
                {
                    if (this.wtDrugList.SelectedItems[i].GetRow().RowType == RowType.Record)
                    {
                        int drug_id = (int)this.wtDrugList.SelectedItems[i].GetRow().Cells[0].Value;
                        // The drug id from the first cell is cast to DrugRules.eStatus as 1 or 2.
                        // The counts returned by SetStatus are added up, and the grid reloads only
                        // when at least one change was reported.
                        count += DrugRules.SetStatus(drug_id, (DrugRules.eStatus)record_status);
                    }
                }
                if (count > 0)
                {
                    ReloadDrugs();
                }
                else
                {
                    MessageBox.Show("Failed to deactivate the selected drug(s).", "Error");
                }
            }
            else
            {
                int count = 0;
                for (int i = 0; i < this.wtTemplateList.SelectedItems.Count; i++)
                {
                    if (this.wtTemplateList.SelectedItems[i].GetRow().RowType == RowType.Record)
                    {
                        int template_id = (int)this.wtTemplateList.SelectedItems[i].GetRow().Cells[0].Value;
                        // Same as the drug branch, with the first cell of the template row and
                        // TemplateRules.SetStatus. The grid is reloaded only when the total count
                        // is above 0.
                        count += TemplateRules.SetStatus(template_id, (TemplateRules.eStatus)record_status);
                    }
                }
                if (count > 0)
                {
                    ReloadTemplates();
                }
                else
                {
                    MessageBox.Show("Failed to deactivate the selected template(s).", "Error");
                }
            }
        }

        /// <summary>
        /// Hands the visible tab's grid to the CSV export helper.
        /// </summary>
        private void gridToolExportGrid_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                Pelmevia.WtListGridHelper.GridHelper.ExportGridToCSV(wtDrugList);
            }
            else
            {
                Pelmevia.WtListGridHelper.GridHelper.ExportGridToCSV(wtTemplateList);
            }
        }

        /// <summary>
        /// Prints the grid of the selected tab.
        /// </summary>
        private void gridToolPrintGrid_Click(object sender, System.EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                wtDrugList.PrintGrid();
            }
            else
            {
                wtTemplateList.PrintGrid();
            }
        }

        /// <summary>
        /// Runs on every close, including the Close calls in the error paths. Both layouts are
        /// saved under the logged-in employee with keys Name+"Drugs" and Name+"Templates", which
        /// are the keys that loading and reloading restore from.
        /// </summary>
        private void TemplateList_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_bHelp)
            {
                Members.m_frmHelp.Hide();
            }
            Pelmevia.WtListGridHelper.GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Drugs", wtDrugList);
            Pelmevia.WtListGridHelper.GridHelper.SaveGridSettings(Members.LoggedInEmployee, this.Name + "Templates", wtTemplateList);
        }
        #endregion

        #region User Input
        private void wtTabPage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.wtTabPage.SelectedIndex == 0)
                {
                    string helpText = @"To PRINT a drug label, double click on the drug label.";
                    helpText += "\n\n\n";
                    helpText += @"To EDIT an existing drug label click on it and then click the edit button.";
                    helpText += "\n\n\n";
                    helpText += @"To make a NEW drug label based on an existing one, click on the drug label and then click the duplicate button.";
                    helpText += "\n\n\n";
                    helpText += @"To make a NEW drug label using a new kind of label stock, click on the Label Templates tab and follow the instructions.";

                    // The window title follows the tab. The tool refresh sets captions, images and
                    // enabled states for the grid now shown, and autofit sizes its columns now
                    // that it is visible.
                    this.Text = "Manage Labels - Drug Labels";
                    SetDrugToolSelection();
                    Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(wtDrugList);
                }
                else
                {
                    string helpText = @"To CREATE a drug label from a label template, double click on the label template.";
                    helpText += "\n\n\n";
                    helpText += @"To MODIFY an existing label template click on it and then click the edit button.";
                    helpText += "\n\n\n";
                    helpText += @"To PRINT a drug label, click on the Drug Label tab and follow the instructions.";

                    this.Text = "Manage Labels - Label Templates";
                    // On the templates tab, EnableDisableUI runs after SetTemplateToolSelection.
                    // It switches on the same index, so it calls SetTemplateToolSelection again.
                    SetTemplateToolSelection();
                    this.EnableDisableUI();
                    Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(wtTemplateList);
                }
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Error setting changing tabs: " + ex.Message);
                MessageBox.Show("Error changing tabs: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Both grids reload, because each query reads cbShow when it is built. The visible tab's
        /// tools are then refreshed, since the populate methods left the buttons enabled only by
        /// row count.
        /// </summary>
        private void cbShow_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ReloadDrugs();
            ReloadTemplates();
            if (this.wtTabPage.SelectedIndex == 0)
            {
                SetDrugToolSelection();
            }
            else
            {
                SetTemplateToolSelection();
            }
        }

        /// <summary>
        /// Selects the first record row, in current grid order, whose key starts with the typed
        /// text, ignoring case. The drug tab matches on ndc_number; the template tab matches on the
        /// second cell. A cell that is not a string makes the cast throw, and the catch logs it and
        /// shows a message.
        /// </summary>
        private void tbQuickScan_TextChanged(object sender, System.EventArgs e)
        {
            string NDC = tbQuickScan.Text;
            try
            {
                if (this.wtTabPage.SelectedIndex == 0)
                {
                    for (int i = 0; i < wtDrugList.RowCount; i++)
                    {
                        if (this.wtDrugList.GetRow(i).RowType == RowType.Record)
                        {
                            string ndc = (string)this.wtDrugList.GetRow(i).Cells["ndc_number"].Value;
                            // The compared length is cut to the row's value. Example: typed "12"
                            // and ndc "12-34" compare "12" with "12", a match. Typed "12345" and
                            // ndc "123" compare "123" with "12345", no match. Empty text matches
                            // the first record row.
                            int len = NDC.Length;
                            if (len > ndc.Length)
                            {
                                len = ndc.Length;
                            }
                            if (ndc.Substring(0, len).ToUpper() == NDC.ToUpper())
                            {
                                Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtDrugList, i);
                                // A full-length match is an exact, case-insensitive NDC match,
                                // given the prefix test above. In the active view with PrintDrug,
                                // it opens the print dialog at once, so a complete scan goes
                                // straight to printing.
                                if (cbShow.SelectedIndex==0 && Members.HasPrivilege(Members.AppSecurityRights.PrintDrug))
                                {
                                    if (ndc.Length == tbQuickScan.Text.Length)
                                    {
                                        PrintTemplate printtemplateForm = new PrintTemplate(PrintTemplate.Mode.Print, (int)this.wtDrugList.SelectedItems[0].GetRow().Cells[0].Value);
                                        printtemplateForm.ShowDialog();
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < wtTemplateList.RowCount; i++)
                    {
                        if (this.wtTemplateList.GetRow(i).RowType == RowType.Record)
                        {
                            string ndc = (string)this.wtTemplateList.GetRow(i).Cells[1].Value;
                            int len = NDC.Length;
                            if (len > ndc.Length)
                            {
                                len = ndc.Length;
                            }
                            if (ndc.Substring(0, len).ToUpper() == NDC.ToUpper())
                            {
                                Pelmevia.WtListGridHelper.GridHelper.SetSelectedRow(wtTemplateList, i);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.error, "Error attempting to : " + ex.Message);
                MessageBox.Show("Error initializing the template list dialog: " + ex.Message, "Fatal Error");
            }
        }

        /// <summary>
        /// Refreshes the drug tools for the new selection. It also repoints the layout window when
        /// that window is open and visible.
        /// </summary>
        private void wtDrugList_SelectionChanged(object sender, System.EventArgs e)
        {
            SetDrugToolSelection();
            if (m_ViewLayout != null && m_ViewLayout.Visible)
            {
                SetImageFileNames();
            }
        }

        /// <summary>
        /// Same as the drug handler, for the template grid.
        /// </summary>
        private void wtTemplateList_SelectionChanged(object sender, System.EventArgs e)
        {
            SetTemplateToolSelection();
            if (m_ViewLayout != null && m_ViewLayout.Visible)
            {
                SetImageFileNames();
            }
        }
        #endregion user input

        #region UI Responses
        /// <summary>
        /// Picks the tool refresh for the selected tab. Any other index changes nothing.
        /// </summary>
        private void EnableDisableUI()
        {
            Members.HasPrivilege(Members.AppSecurityRights.Admin);

            switch (this.wtTabPage.SelectedIndex)
            {
                case 0:
                    SetDrugToolSelection();
                    break;
                case 1:
                    SetTemplateToolSelection();
                    break;
            }
        }

        /// <summary>
        /// Sets captions, images and enabled states for the drug tab from three privileges, the
        /// selected record rows and cbShow. Single-row actions (print, edit, copy) need exactly one
        /// record row and the active view. Deactivate or reactivate needs EditDrug.
        /// </summary>
        private void SetDrugToolSelection()
        {
            bool printPriv = Members.HasPrivilege(Members.AppSecurityRights.PrintDrug);
            bool editPriv = Members.HasPrivilege(Members.AppSecurityRights.EditDrug);
            bool newPriv = Members.HasPrivilege(Members.AppSecurityRights.NewDrug);

            tbQuickScan.Enabled = true;
            lblQuickScan.Text = "&Quick Scan NDC";
            toolStripApprove.Enabled = true;
            toolStripApprove.Visible = true;
            toolStripSeparator2.Visible = true;
            toolStripPrint.Text = "&Print Drug\nLabel";
            contextPrint.Text = @"&Print Drug Label";
            toolStripPrint.Image = Pelmevia.Resources.WtImages.Print_Drug;
            toolStripEdit.Image = Pelmevia.Resources.WtImages.Edit_Drug;
            toolStripDuplicate.Image = Pelmevia.Resources.WtImages.Copy_Drug;
            toolStripHistory.Visible = true;
            contextHistory.Visible = true;
            toolStripSeparator4.Visible = true;

            contextPrint.Image = Pelmevia.Resources.WtImages.Print_Drug;
            contextEdit.Image = Pelmevia.Resources.WtImages.Edit_Drug;
            contextCopy.Image = Pelmevia.Resources.WtImages.Copy_Drug;

            contextHistory.Enabled = true;
            toolStripHistory.Enabled = true;
            int numlist = 0;
            for (int i = 0; i < this.wtDrugList.SelectedItems.Count; i++)
            {
                if (this.wtDrugList.SelectedItems[i].GetRow().RowType == RowType.Record)
                {
                    numlist++;
                }
            }
            // One record selected together with a non-record row, such as a group header, counts
            // as more than one. Example: one record plus one group row gives numlist 1 then 2, so
            // print, edit and copy are disabled.
            if (numlist==1 && this.wtDrugList.SelectedItems.Count>1)
            {
                numlist++;
            }
            if (numlist==0)
            {
                toolStripPrint.Enabled = false;
                toolStripEdit.Enabled = false;
                toolStripDuplicate.Enabled = false;
                toolStripInactivate.Enabled = false;
                contextPrint.Enabled = false;
                contextEdit.Enabled = false;
                contextCopy.Enabled = false;
                contextInvalidate.Enabled = false;
                // Quick scan is disabled only when nothing is selected and the box is empty. A
                // scan already typed stays editable even if it cleared the selection.
                if (tbQuickScan.Text.Length == 0)
                {
                    tbQuickScan.Enabled = false;
                }
            }
            else if (numlist == 1)
            {
                // In the inactive view, only reactivation is offered. Print, edit and copy stay
                // off regardless of privileges.
                if (this.cbShow.SelectedIndex == 0)
                {
                    toolStripPrint.Enabled = printPriv;
                    toolStripEdit.Enabled = editPriv;
                    toolStripDuplicate.Enabled = newPriv;
                    toolStripInactivate.Enabled = editPriv;
                    contextPrint.Enabled = printPriv;
                    contextEdit.Enabled = editPriv;
                    contextCopy.Enabled = newPriv;
                }
                else
                {
                    toolStripPrint.Enabled = false;
                    toolStripEdit.Enabled = false;
                    toolStripDuplicate.Enabled = false;
                    contextPrint.Enabled = false;
                    contextEdit.Enabled = false;
                    contextCopy.Enabled = false;
                }
                contextInvalidate.Enabled = editPriv;
                toolStripInactivate.Enabled = editPriv;
            }
            else
            {
                toolStripPrint.Enabled = false;
                toolStripEdit.Enabled = false;
                toolStripDuplicate.Enabled = false;
                contextPrint.Enabled = false;
                contextEdit.Enabled = false;
                contextCopy.Enabled = false;
                contextInvalidate.Enabled = editPriv;
                toolStripInactivate.Enabled = editPriv;
            }
            // The same button and context item mean Deactivate in the active view and Reactivate
            // in the inactive view. This matches the status inversion in
            // toolStripInactivate_Click.
            if (this.cbShow.SelectedIndex == 0)
            {
                toolStripInactivate.Text = "&Deactivate";
                toolStripInactivate.Image = Pelmevia.Resources.WtImages.Inactivate;
                contextInvalidate.Text = "&Deactivate";
            }
            else
            {
                toolStripInactivate.Text = "Re&activate";
                toolStripInactivate.Image = Pelmevia.Resources.WtImages.Reactivate;
                contextInvalidate.Text = "Re&activate";
            }
        }

        /// <summary>
        /// Template-tab version of the tool refresh. NewDrug gates "Create Drug Label".
        /// EditTemplate gates copy and deactivate, and also edit, which additionally needs the
        /// template to be marked editable in the database. Approvals and history are hidden on this
        /// tab.
        /// </summary>
        private void SetTemplateToolSelection()
        {
            bool newPriv = Members.HasPrivilege(Members.AppSecurityRights.NewDrug);
            bool editPriv = Members.HasPrivilege(Members.AppSecurityRights.EditTemplate);

            toolStripApprove.Visible = false;
            toolStripSeparator2.Visible = false;
            toolStripPrint.Text = @"Create Drug" + "\n" + @"&Label";
            toolStripPrint.Image = Pelmevia.Resources.WtImages.Drug_Labels;
            toolStripEdit.Image = Pelmevia.Resources.WtImages.Edit_Labels;
            toolStripDuplicate.Image = Pelmevia.Resources.WtImages.Copy_Labels;
            contextPrint.Text = @"Create Drug &Label";
            contextPrint.Image = Pelmevia.Resources.WtImages.Drug_Labels;
            contextEdit.Image = Pelmevia.Resources.WtImages.Edit_Labels;
            contextCopy.Image = Pelmevia.Resources.WtImages.Copy_Labels;
            
            tbQuickScan.Visible = true;
            lblQuickScan.Visible = true;
            tbQuickScan.Enabled = true;
            lblQuickScan.Text = "&Quick Find";
            toolStripHistory.Visible = false;
            contextEdit.Enabled = false;
            contextHistory.Visible = false;
            toolStripSeparator4.Visible = false;
            int numlist = 0;
            for (int i = 0; i < this.wtTemplateList.SelectedItems.Count; i++)
            {
                if (this.wtTemplateList.SelectedItems[i].GetRow().RowType == RowType.Record)
                {
                    numlist++;
                }
            }
            // Same promotion as the drug tab: one record selected with another non-record row
            // counts as a multiple selection.
            if (numlist == 1 && this.wtTemplateList.SelectedItems.Count > 1)
            {
                numlist++;
            }
            if (numlist == 0)
            {
                toolStripPrint.Enabled = false;
                toolStripDuplicate.Enabled = false;
                contextPrint.Enabled = false;
                contextCopy.Enabled = false;
                contextInvalidate.Enabled = false;
                toolStripInactivate.Enabled = false;
                toolStripEdit.Enabled = false;
                contextEdit.Enabled = false;
            }
            else if (numlist == 1)
            {
                // Creating a drug label and copying a template are allowed only in the active
                // view. Deactivate or reactivate is allowed in either view.
                if (this.cbShow.SelectedIndex == 0)
                {
                    toolStripPrint.Enabled = newPriv;
                    toolStripDuplicate.Enabled = editPriv;
                    contextPrint.Enabled = newPriv;
                    contextCopy.Enabled = editPriv;
                }
                else
                {
                    toolStripPrint.Enabled = false;
                    toolStripDuplicate.Enabled = false;
                    contextPrint.Enabled = false;
                    contextCopy.Enabled = false;
                }
                contextInvalidate.Enabled = editPriv;
                toolStripInactivate.Enabled = editPriv;
                // With one record selected, every selection change reads that template's row from
                // the database. Edit is enabled only when Editable is 1 and the user holds
                // EditTemplate. If the row is not found, a message box appears and the edit states
                // stay as set above.
                int templateid = 0;
                templateid = (int)this.wtTemplateList.SelectedItems[0].GetRow().Cells[0].Value;
                WtTemplates template = new WtTemplates();
                template.AddKeyField("template_id");
                template.TemplateId = templateid;
                if (!template.Retrieve())
                {
                    MessageBox.Show("Failed to find the master template", "Error");
                }
                else
                {
                    if (template.Editable == 1)
                    {
                        toolStripEdit.Enabled = editPriv;
                        contextEdit.Enabled = editPriv;
                    }
                    else
                    {
                        toolStripEdit.Enabled = false;
                        contextEdit.Enabled = false;
                    }
                }
            }
            else
            {
                toolStripPrint.Enabled = false;
                toolStripDuplicate.Enabled = false;
                contextPrint.Enabled = false;
                contextCopy.Enabled = false;
                contextInvalidate.Enabled = editPriv;
                toolStripInactivate.Enabled = editPriv;
                toolStripEdit.Enabled = false;
                contextEdit.Enabled = false;
            }

            // Same Deactivate and Reactivate captions as on the drug tab, chosen by cbShow.
            if (this.cbShow.SelectedIndex == 0)
            {
                toolStripInactivate.Text = "&Deactivate";
                toolStripInactivate.Image = Pelmevia.Resources.WtImages.Inactivate;
                contextInvalidate.Text = "&Deactivate";
            }
            else
            {
                toolStripInactivate.Text = "Re&activate";
                toolStripInactivate.Image = Pelmevia.Resources.WtImages.Reactivate;
                contextInvalidate.Text = "Re&activate";
            }
        }
        #endregion Modal/UI Response

        /// <summary>
        /// Runs just before List Tools opens. It sets each toggle item's text to Hide or Show from
        /// the current state of the visible grid, because one menu serves both grids.
        /// </summary>
        private void toolStripGridOptions_DropDownOpening(object sender, EventArgs e)
        {
            if (this.wtTabPage.SelectedIndex == 0)
            {
                if (wtDrugList.GroupByBoxVisible)
                {
                    this.gridToolShowGroup.Text = "Hide Group";
                }
                else
                {
                    this.gridToolShowGroup.Text = "Show Group";
                }
            }
            else
            {
                if (wtTemplateList.GroupByBoxVisible)
                {
                    this.gridToolShowGroup.Text = "Hide Group";
                }
                else
                {
                    this.gridToolShowGroup.Text = "Show Group";
                }
            }

            if (this.wtTabPage.SelectedIndex == 0)
            {
                if (wtDrugList.EnableFilter)
                {
                    this.gridToolShowFilter.Text = "Hide Filter";
                }
                else
                {
                    this.gridToolShowFilter.Text = "Show Filter";
                }
            }
            else
            {
                if (wtTemplateList.EnableFilter)
                {
                    this.gridToolShowFilter.Text = "Hide Filter";
                }
                else
                {
                    this.gridToolShowFilter.Text = "Show Filter";
                }
            }
        }

        /// <summary>
        /// Alt+F5 switches the drug grid to the unfiltered query and Alt+F7 switches it back, each
        /// followed by a reload. Modifiers must be exactly Alt, so Ctrl+Alt+F5 is ignored.
        /// </summary>
        private void wtDrugList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F5)
            {
                m_bShowDefaults = true;
                ReloadDrugs();
            }
            else if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F7)
            {
                m_bShowDefaults = false;
                ReloadDrugs();
            }
        }

        /// <summary>
        /// With KeyPreview on, this sees keys before the focused control. Alt+G selects the drug
        /// tab and Alt+B the template tab, which raises the tab handler, then focus moves to that
        /// grid. e.Alt is also true when other modifiers are held.
        /// </summary>
        private void TemplateList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Alt)
            {
                if (e.KeyCode == Keys.G)
                {
                    wtTabPage.SelectedIndex = 0;
                    e.Handled = true;
                    e.SuppressKeyPress = false;
                    this.wtDrugList.Focus();
                }
                else if (e.KeyCode == Keys.B)
                {
                    wtTabPage.SelectedIndex = 1;
                    e.Handled = true;
                    e.SuppressKeyPress = false;
                    this.wtTemplateList.Focus();
                }
            }
        }

        /// <summary>
        /// Selects the existing text on entry, so the next scan or typed NDC replaces the previous
        /// search instead of appending to it.
        /// </summary>
        private void tbQuickScan_Enter(object sender, EventArgs e)
        {
            this.tbQuickScan.SelectAll();
        }

        /// <summary>
        /// Column widths are refitted once a resize finishes, and again below whenever the form is
        /// activated, for example after a modal dialog closes.
        /// </summary>
        private void TemplateList_ResizeEnd(object sender, EventArgs e)
        {
            Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(this.wtDrugList);
            Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(this.wtTemplateList);
        }

        private void TemplateList_Activated(object sender, EventArgs e)
        {
            Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(this.wtDrugList);
            Pelmevia.WtListGridHelper.GridHelper.PerformAutoFit(this.wtTemplateList);
        }

        /// <summary>
        /// Creates the layout window on first use, or again after the user closed it and it was
        /// disposed. It is shown owned by this form, its image paths are set from the current
        /// selection, and it is made visible if hidden. Errors are shown in full.
        /// </summary>
        private void ShowLayout()
        {
            try
            {
                if (m_ViewLayout == null || m_ViewLayout.IsDisposed)
                {
                    this.m_ViewLayout = new ViewLayout();
                    this.m_ViewLayout.Show(this);
                }

                SetImageFileNames();

                if (!m_ViewLayout.Visible)
                {
                    this.m_ViewLayout.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Finds the .lab file for the current selection and points the layout window at its label
        /// and page images in the Layouts subfolder. Callers must make sure m_ViewLayout exists:
        /// ShowLayout creates it, and the selection handlers check it first.
        /// </summary>
        private void SetImageFileNames()
        {
            string filePath = "";

            if (this.wtTabPage.SelectedTab == this.tabTemplates)
            {
                if (this.wtTemplateList.SelectedItems.Count > 0 && this.wtTemplateList.SelectedItems[0].RowType == RowType.Record)
                {
                    filePath = this.wtTemplateList.SelectedItems[0].GetRow().Cells["template_file"].Value.ToString();
                }
            }
            else if (this.wtDrugList.SelectedItems.Count > 0 && this.wtDrugList.SelectedItems[0].RowType == RowType.Record)
            {
                // A drug row stores only template_id, so the file is looked up in the rows
                // currently shown in the template grid. The last matching row wins. A template not
                // shown there, for example hidden by the status view, leaves the path empty.
                int templId = (int)this.wtDrugList.SelectedItems[0].GetRow().Cells["template_id"].Value;

                foreach (GridEXRow row in this.wtTemplateList.GetRows())
                {
                    if (row.RowType == RowType.Record && ((int)row.Cells["template_id"].Value).ToString().Equals(templId.ToString()))
                    {
                        filePath = row.Cells["template_file"].Value.ToString();
                    }
                }
            }

            // With no file found, both image paths are cleared so the window shows no stale
            // images.
            if (filePath.Length == 0) { 
                m_ViewLayout.ImagePathLabel = "";
                m_ViewLayout.ImagePathPage = "";
                return;
            }

            // GetLabelFilePath turns the stored value into a full path. An empty file name in the
            // result returns early and keeps the previous images.
            string fullPath = WtLabeler.GetLabelFilePath(filePath);

            string fileName = System.IO.Path.GetFileName(fullPath);
            string fullFilePath = "";
            if (fileName == null || fileName.Length == 0) { return; }

            // The name is moved into Layouts, the whole path is lower-cased, and ".lab" is
            // replaced with "i.jpg" for the label image and "p.jpg" for the page image. Example:
            // "C:\T\Foo.lab" gives "c:\t\layouts\fooi.jpg" and "c:\t\layouts\foop.jpg", the names
            // the template copy writes as FooI.jpg and FooP.jpg.
            fullFilePath = fullPath.Replace(fileName,"Layouts\\"+fileName).ToLower();
            fullFilePath = fullFilePath.Replace(".lab", "i.jpg");

            m_ViewLayout.ImagePathLabel = fullFilePath;

            fullFilePath = fullPath.Replace(fileName, "Layouts\\" + fileName).ToLower();
            fullFilePath = fullFilePath.Replace(".lab", "p.jpg");

            
            m_ViewLayout.ImagePathPage = fullFilePath;
        }
    }
}
