/*
 * The NDC search window. The toolbar picks the search: by NDC number (any text matched against
 * every column of the vNDCList view), by label code, by label code plus product code (and
 * optionally package code), or by manufacturer name; the queries are those of SearchNDCRules.
 * The rows found show in the list below. A manufacturer leads to its label code's products, a
 * product to its packages, and a package to its NDC listing. With UseSelectedRecordEnabled the
 * window is a picker: Use Selected closes it with OK and hands the selected listing back in
 * SearchNDCResult.m_dbListings (null when no listing is selected).
 */
#region Using Directives
using System;
using System.Collections;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Resources;
using Pelmevia.Utility;
using Pelmevia.WtListGridHelper;

#endregion

namespace Pelmevia.TemplateManager
{
	/// <summary>
	/// Searches the NDC database and, when asked, hands the chosen listing back.
	/// </summary>
	public class SearchNDC : System.Windows.Forms.Form
	{
		#region Enums

		/// <summary>
		/// The current value, held in m_eSearchType, picks the panel shown, the button Enter
		/// presses, what a double-click opens and the help topic.
		/// </summary>
		private enum eSearchType
		{
			NDCNumber = 0,
			LabelCode = 1,
			LabelProductCode = 2,
			Manufacturer = 3
		}

		#endregion Enums

		#region Control References

		private System.ComponentModel.IContainer components;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripNDCNumber;
		private ToolStripButton toolStripLabelCode;
		private ToolStripButton toolStripLabelProductCode;
		private ToolStripButton toolStripManufacturer;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton toolStripUseSelected;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripHelp;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripButton toolStripCancel;
		private Panel pnlNDCNumber;
		private Label lblSearchValue;
		/// <summary>
		/// This is the one search box a caller can fill; OpenRow or the user fills the others.
		/// </summary>
		public TextBox txtSearchValue;
		private Button btnSearchNDC;
		private Panel pnlLabelCode;
		private Label lblLabelCode;
		private TextBox txtLabelCode;
		private Button btnSearchLabelCode;
		private Panel pnlLabelProductCode;
		private Label lblLabelCode2;
		private TextBox txtLabelCode2;
		private Label lblProductCode;
		/// <summary>
		/// Holds at most four characters. An entry shorter than four can start the "*" retry in
		/// SearchByLabelProductCode.
		/// </summary>
		private TextBox txtProductCode;
		private Label lblPackageCode;
		private TextBox txtPackageCode;
		private Button btnSearchProductCode;
		private Panel pnlManufacturer;
		private Label lblManufacturer;
		private TextBox txtManufacturer;
		private CheckBox chkIncludes;
		private Button btnSearchManufacturer;
		private Label lblStatus;
		private WtListGrid.WtListGrid wtNDCList;
		private ToolTip toolTip1;

		#endregion Control References

		#region Members

		/// <summary>
		/// Only ShowSearchType changes this.
		/// </summary>
		private eSearchType m_eSearchType = eSearchType.NDCNumber;
		/// <summary>
		/// One object for the window's life: each NDC number search overwrites m_sNDC, and
		/// UseSelected overwrites m_dbListings.
		/// </summary>
		private SearchNDCResult m_SearchNDCResult = new SearchNDCResult();
		private bool m_bUseSelectedRecordEnabled = false;
		// The label and product codes of the last label + product code search, as searched; its
		// rows carry only the package code.
		private string m_sLabelCode = "";
		/// <summary>
		/// After the three-digit retry this holds the "*" form, and OpenRow builds the package's
		/// NDC number from it.
		/// </summary>
		private string m_sProductCode = "";

		#endregion Members

		#region Dispose()
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripNDCNumber = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabelCode = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabelProductCode = new System.Windows.Forms.ToolStripButton();
			this.toolStripManufacturer = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripUseSelected = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
			this.pnlNDCNumber = new System.Windows.Forms.Panel();
			this.lblSearchValue = new System.Windows.Forms.Label();
			this.txtSearchValue = new System.Windows.Forms.TextBox();
			this.btnSearchNDC = new System.Windows.Forms.Button();
			this.pnlLabelCode = new System.Windows.Forms.Panel();
			this.lblLabelCode = new System.Windows.Forms.Label();
			this.txtLabelCode = new System.Windows.Forms.TextBox();
			this.btnSearchLabelCode = new System.Windows.Forms.Button();
			this.pnlLabelProductCode = new System.Windows.Forms.Panel();
			this.lblLabelCode2 = new System.Windows.Forms.Label();
			this.txtLabelCode2 = new System.Windows.Forms.TextBox();
			this.lblProductCode = new System.Windows.Forms.Label();
			this.txtProductCode = new System.Windows.Forms.TextBox();
			this.lblPackageCode = new System.Windows.Forms.Label();
			this.txtPackageCode = new System.Windows.Forms.TextBox();
			this.btnSearchProductCode = new System.Windows.Forms.Button();
			this.pnlManufacturer = new System.Windows.Forms.Panel();
			this.lblManufacturer = new System.Windows.Forms.Label();
			this.txtManufacturer = new System.Windows.Forms.TextBox();
			this.chkIncludes = new System.Windows.Forms.CheckBox();
			this.btnSearchManufacturer = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.wtNDCList = new WtListGrid.WtListGrid();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1.SuspendLayout();
			this.pnlNDCNumber.SuspendLayout();
			this.pnlLabelCode.SuspendLayout();
			this.pnlLabelProductCode.SuspendLayout();
			this.pnlManufacturer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.wtNDCList)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripNDCNumber,
			this.toolStripLabelCode,
			this.toolStripLabelProductCode,
			this.toolStripManufacturer,
			this.toolStripSeparator1,
			this.toolStripUseSelected,
			this.toolStripSeparator2,
			this.toolStripHelp,
			this.toolStripSeparator3,
			this.toolStripCancel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(900, 38);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripNDCNumber
			// 
			this.toolStripNDCNumber.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripNDCNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripNDCNumber.Name = "toolStripNDCNumber";
			this.toolStripNDCNumber.Text = "&NDC Number";
			this.toolStripNDCNumber.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripNDCNumber.ToolTipText = "Click to search by NDC number or any other text of a listing.";
			this.toolStripNDCNumber.Click += new System.EventHandler(this.toolStripNDCNumber_Click);
			// 
			// toolStripLabelCode
			// 
			this.toolStripLabelCode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabelCode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripLabelCode.Name = "toolStripLabelCode";
			this.toolStripLabelCode.Text = "&Label Code";
			this.toolStripLabelCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripLabelCode.ToolTipText = "Click to list the products of a label code.";
			this.toolStripLabelCode.Click += new System.EventHandler(this.toolStripLabelCode_Click);
			// 
			// toolStripLabelProductCode
			// 
			this.toolStripLabelProductCode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabelProductCode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripLabelProductCode.Name = "toolStripLabelProductCode";
			this.toolStripLabelProductCode.Text = "Label + &Product Code";
			this.toolStripLabelProductCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripLabelProductCode.ToolTipText = "Click to list the packages of a label code and product code.";
			this.toolStripLabelProductCode.Click += new System.EventHandler(this.toolStripLabelProductCode_Click);
			// 
			// toolStripManufacturer
			// 
			this.toolStripManufacturer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripManufacturer.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripManufacturer.Name = "toolStripManufacturer";
			this.toolStripManufacturer.Text = "&Manufacturer";
			this.toolStripManufacturer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripManufacturer.ToolTipText = "Click to search the manufacturers by name.";
			this.toolStripManufacturer.Click += new System.EventHandler(this.toolStripManufacturer_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
			// 
			// toolStripUseSelected
			// 
			this.toolStripUseSelected.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripUseSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripUseSelected.Name = "toolStripUseSelected";
			this.toolStripUseSelected.Text = "&Use Selected";
			this.toolStripUseSelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripUseSelected.ToolTipText = "Click to use the selected listing for the drug label.";
			this.toolStripUseSelected.Visible = false;
			this.toolStripUseSelected.Click += new System.EventHandler(this.toolStripUseSelected_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
			this.toolStripSeparator2.Visible = false;
			// 
			// toolStripHelp
			// 
			this.toolStripHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripHelp.Name = "toolStripHelp";
			this.toolStripHelp.Text = "Show &Help";
			this.toolStripHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripHelp.ToolTipText = "Click to show the help for this search.";
			this.toolStripHelp.Click += new System.EventHandler(this.toolStripHelp_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
			// 
			// toolStripCancel
			// 
			this.toolStripCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCancel.Name = "toolStripCancel";
			this.toolStripCancel.Text = "&Close";
			this.toolStripCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripCancel.ToolTipText = "Click to close this window without using a listing.";
			this.toolStripCancel.Click += new System.EventHandler(this.toolStripCancel_Click);
			// 
			// pnlNDCNumber
			// 
			this.pnlNDCNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlNDCNumber.Controls.Add(this.lblSearchValue);
			this.pnlNDCNumber.Controls.Add(this.txtSearchValue);
			this.pnlNDCNumber.Controls.Add(this.btnSearchNDC);
			this.pnlNDCNumber.Location = new System.Drawing.Point(0, 44);
			this.pnlNDCNumber.Name = "pnlNDCNumber";
			this.pnlNDCNumber.Size = new System.Drawing.Size(900, 56);
			this.pnlNDCNumber.TabIndex = 1;
			// 
			// lblSearchValue
			// 
			this.lblSearchValue.AutoSize = true;
			this.lblSearchValue.Location = new System.Drawing.Point(12, 6);
			this.lblSearchValue.Name = "lblSearchValue";
			this.lblSearchValue.TabIndex = 0;
			this.lblSearchValue.Text = "Enter the NDC &number, or any part of a name, manufacturer or other detail of the listing:";
			// 
			// txtSearchValue
			// 
			this.txtSearchValue.Location = new System.Drawing.Point(12, 24);
			this.txtSearchValue.Name = "txtSearchValue";
			this.txtSearchValue.Size = new System.Drawing.Size(400, 20);
			this.txtSearchValue.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtSearchValue, "With or without dashes, e.g. 12345-0101-01 or 12345010101.");
			// 
			// btnSearchNDC
			// 
			this.btnSearchNDC.Location = new System.Drawing.Point(420, 22);
			this.btnSearchNDC.Name = "btnSearchNDC";
			this.btnSearchNDC.Size = new System.Drawing.Size(75, 23);
			this.btnSearchNDC.TabIndex = 2;
			this.btnSearchNDC.Text = "&Search";
			this.btnSearchNDC.Click += new System.EventHandler(this.btnSearchNDC_Click);
			// 
			// pnlLabelCode
			// 
			this.pnlLabelCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlLabelCode.Controls.Add(this.lblLabelCode);
			this.pnlLabelCode.Controls.Add(this.txtLabelCode);
			this.pnlLabelCode.Controls.Add(this.btnSearchLabelCode);
			this.pnlLabelCode.Location = new System.Drawing.Point(0, 44);
			this.pnlLabelCode.Name = "pnlLabelCode";
			this.pnlLabelCode.Size = new System.Drawing.Size(900, 56);
			this.pnlLabelCode.TabIndex = 2;
			this.pnlLabelCode.Visible = false;
			// 
			// lblLabelCode
			// 
			this.lblLabelCode.AutoSize = true;
			this.lblLabelCode.Location = new System.Drawing.Point(12, 6);
			this.lblLabelCode.Name = "lblLabelCode";
			this.lblLabelCode.TabIndex = 0;
			this.lblLabelCode.Text = "Enter the l&abel code (the first part of the NDC number):";
			// 
			// txtLabelCode
			// 
			this.txtLabelCode.Location = new System.Drawing.Point(12, 24);
			this.txtLabelCode.MaxLength = 6;
			this.txtLabelCode.Name = "txtLabelCode";
			this.txtLabelCode.Size = new System.Drawing.Size(100, 20);
			this.txtLabelCode.TabIndex = 1;
			// 
			// btnSearchLabelCode
			// 
			this.btnSearchLabelCode.Location = new System.Drawing.Point(120, 22);
			this.btnSearchLabelCode.Name = "btnSearchLabelCode";
			this.btnSearchLabelCode.Size = new System.Drawing.Size(75, 23);
			this.btnSearchLabelCode.TabIndex = 2;
			this.btnSearchLabelCode.Text = "&Search";
			this.btnSearchLabelCode.Click += new System.EventHandler(this.btnSearchLabelCode_Click);
			// 
			// pnlLabelProductCode
			// 
			this.pnlLabelProductCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlLabelProductCode.Controls.Add(this.lblLabelCode2);
			this.pnlLabelProductCode.Controls.Add(this.txtLabelCode2);
			this.pnlLabelProductCode.Controls.Add(this.lblProductCode);
			this.pnlLabelProductCode.Controls.Add(this.txtProductCode);
			this.pnlLabelProductCode.Controls.Add(this.lblPackageCode);
			this.pnlLabelProductCode.Controls.Add(this.txtPackageCode);
			this.pnlLabelProductCode.Controls.Add(this.btnSearchProductCode);
			this.pnlLabelProductCode.Location = new System.Drawing.Point(0, 44);
			this.pnlLabelProductCode.Name = "pnlLabelProductCode";
			this.pnlLabelProductCode.Size = new System.Drawing.Size(900, 56);
			this.pnlLabelProductCode.TabIndex = 3;
			this.pnlLabelProductCode.Visible = false;
			// 
			// lblLabelCode2
			// 
			this.lblLabelCode2.AutoSize = true;
			this.lblLabelCode2.Location = new System.Drawing.Point(12, 6);
			this.lblLabelCode2.Name = "lblLabelCode2";
			this.lblLabelCode2.TabIndex = 0;
			this.lblLabelCode2.Text = "L&abel code:";
			// 
			// txtLabelCode2
			// 
			this.txtLabelCode2.Location = new System.Drawing.Point(12, 24);
			this.txtLabelCode2.MaxLength = 6;
			this.txtLabelCode2.Name = "txtLabelCode2";
			this.txtLabelCode2.Size = new System.Drawing.Size(100, 20);
			this.txtLabelCode2.TabIndex = 1;
			// 
			// lblProductCode
			// 
			this.lblProductCode.AutoSize = true;
			this.lblProductCode.Location = new System.Drawing.Point(124, 6);
			this.lblProductCode.Name = "lblProductCode";
			this.lblProductCode.TabIndex = 2;
			this.lblProductCode.Text = "P&roduct code:";
			// 
			// txtProductCode
			// 
			this.txtProductCode.Location = new System.Drawing.Point(124, 24);
			this.txtProductCode.MaxLength = 4;
			this.txtProductCode.Name = "txtProductCode";
			this.txtProductCode.Size = new System.Drawing.Size(100, 20);
			this.txtProductCode.TabIndex = 3;
			// 
			// lblPackageCode
			// 
			this.lblPackageCode.AutoSize = true;
			this.lblPackageCode.Location = new System.Drawing.Point(236, 6);
			this.lblPackageCode.Name = "lblPackageCode";
			this.lblPackageCode.TabIndex = 4;
			this.lblPackageCode.Text = "Pac&kage code (optional):";
			// 
			// txtPackageCode
			// 
			this.txtPackageCode.Location = new System.Drawing.Point(236, 24);
			this.txtPackageCode.MaxLength = 2;
			this.txtPackageCode.Name = "txtPackageCode";
			this.txtPackageCode.Size = new System.Drawing.Size(100, 20);
			this.txtPackageCode.TabIndex = 5;
			// 
			// btnSearchProductCode
			// 
			this.btnSearchProductCode.Location = new System.Drawing.Point(348, 22);
			this.btnSearchProductCode.Name = "btnSearchProductCode";
			this.btnSearchProductCode.Size = new System.Drawing.Size(75, 23);
			this.btnSearchProductCode.TabIndex = 6;
			this.btnSearchProductCode.Text = "&Search";
			this.btnSearchProductCode.Click += new System.EventHandler(this.btnSearchProductCode_Click);
			// 
			// pnlManufacturer
			// 
			this.pnlManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlManufacturer.Controls.Add(this.lblManufacturer);
			this.pnlManufacturer.Controls.Add(this.txtManufacturer);
			this.pnlManufacturer.Controls.Add(this.chkIncludes);
			this.pnlManufacturer.Controls.Add(this.btnSearchManufacturer);
			this.pnlManufacturer.Location = new System.Drawing.Point(0, 44);
			this.pnlManufacturer.Name = "pnlManufacturer";
			this.pnlManufacturer.Size = new System.Drawing.Size(900, 56);
			this.pnlManufacturer.TabIndex = 4;
			this.pnlManufacturer.Visible = false;
			// 
			// lblManufacturer
			// 
			this.lblManufacturer.AutoSize = true;
			this.lblManufacturer.Location = new System.Drawing.Point(12, 6);
			this.lblManufacturer.Name = "lblManufacturer";
			this.lblManufacturer.TabIndex = 0;
			this.lblManufacturer.Text = "Enter the manu&facturer's name:";
			// 
			// txtManufacturer
			// 
			this.txtManufacturer.Location = new System.Drawing.Point(12, 24);
			this.txtManufacturer.Name = "txtManufacturer";
			this.txtManufacturer.Size = new System.Drawing.Size(300, 20);
			this.txtManufacturer.TabIndex = 1;
			// 
			// chkIncludes
			// 
			this.chkIncludes.AutoSize = true;
			this.chkIncludes.Location = new System.Drawing.Point(320, 26);
			this.chkIncludes.Name = "chkIncludes";
			this.chkIncludes.TabIndex = 2;
			this.chkIncludes.Text = "Anywhere in the &name";
			this.toolTip1.SetToolTip(this.chkIncludes, "Checked: the text may stand anywhere in the name. Unchecked: the name starts with it.");
			// 
			// btnSearchManufacturer
			// 
			this.btnSearchManufacturer.Location = new System.Drawing.Point(480, 22);
			this.btnSearchManufacturer.Name = "btnSearchManufacturer";
			this.btnSearchManufacturer.Size = new System.Drawing.Size(75, 23);
			this.btnSearchManufacturer.TabIndex = 3;
			this.btnSearchManufacturer.Text = "&Search";
			this.btnSearchManufacturer.Click += new System.EventHandler(this.btnSearchManufacturer_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.Location = new System.Drawing.Point(12, 104);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(876, 18);
			this.lblStatus.TabIndex = 5;
			// 
			// wtNDCList
			// 
			this.wtNDCList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.wtNDCList.BackColor = System.Drawing.Color.White;
			this.wtNDCList.EnableFilter = false;
			this.wtNDCList.EnableGrouping = false;
			this.wtNDCList.Location = new System.Drawing.Point(0, 126);
			this.wtNDCList.Name = "wtNDCList";
			this.wtNDCList.PageText = "Page";
			this.wtNDCList.RecordNavigator = true;
			this.wtNDCList.ReportTitle = "";
			this.wtNDCList.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
			this.wtNDCList.Size = new System.Drawing.Size(900, 394);
			this.wtNDCList.TabIndex = 6;
			this.toolTip1.SetToolTip(this.wtNDCList, "Double-click a row to open it.");
			this.wtNDCList.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.wtNDCList.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.wtNDCList_RowDoubleClick);
			// 
			// SearchNDC
			// 
			this.ClientSize = new System.Drawing.Size(900, 520);
			this.Controls.Add(this.wtNDCList);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.pnlManufacturer);
			this.Controls.Add(this.pnlLabelProductCode);
			this.Controls.Add(this.pnlLabelCode);
			this.Controls.Add(this.pnlNDCNumber);
			this.Controls.Add(this.toolStrip1);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(560, 320);
			this.Name = "SearchNDC";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search NDC Database";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchNDC_HelpRequested);
			this.Load += new System.EventHandler(this.SearchNDC_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.pnlNDCNumber.ResumeLayout(false);
			this.pnlNDCNumber.PerformLayout();
			this.pnlLabelCode.ResumeLayout(false);
			this.pnlLabelCode.PerformLayout();
			this.pnlLabelProductCode.ResumeLayout(false);
			this.pnlLabelProductCode.PerformLayout();
			this.pnlManufacturer.ResumeLayout(false);
			this.pnlManufacturer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.wtNDCList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Constructor

		public SearchNDC()
		{
			InitializeComponent();
			GridHelper.SetDefaultGridSettings(this.wtNDCList);
			// Opening on the NDC number search sets AcceptButton and focus to txtSearchValue. A
			// caller that fills that box and calls OnSearchNDCComplete then needs no panel switch.
			ShowSearchType(eSearchType.NDCNumber);
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// True shows Use Selected, which closes the window with OK and hands the selected listing
		/// back; false (the default) leaves the window a search only.
		/// </summary>
		public bool UseSelectedRecordEnabled
		{
			get { return m_bUseSelectedRecordEnabled; }
			set
			{
				m_bUseSelectedRecordEnabled = value;
				// InitializeComponent hides Use Selected and its separator, and only this setter
				// shows them.
				this.toolStripUseSelected.Visible = value;
				this.toolStripSeparator2.Visible = value;
				// Only the caption changes; the button always closes with DialogResult.Cancel.
				this.toolStripCancel.Text = value ? "&Cancel" : "&Close";
			}
		}

		/// <summary>
		/// The searched NDC text and the listing handed back; m_dbListings stays null unless Use
		/// Selected was clicked on a listing.
		/// </summary>
		public SearchNDCResult SearchNDCResult
		{
			// Each call returns the same object, so after the dialog closes it holds what the last
			// search and Use Selected left.
			get { return m_SearchNDCResult; }
		}

		#endregion Properties

		#region Searches

		/// <summary>
		/// Runs the NDC number search for the text in txtSearchValue: the listings with the text in
		/// any column of vNDCList. Callers that fill txtSearchValue call this before ShowDialog.
		/// </summary>
		public void OnSearchNDCComplete()
		{
			if (m_eSearchType != eSearchType.NDCNumber)
			{
				// The caller may fill the box while another search is on show, so the NDC panel is
				// shown first; this also empties the list.
				ShowSearchType(eSearchType.NDCNumber);
			}
			string sValue = this.txtSearchValue.Text.Trim();
			// The value is stored before the empty check and before the query, so m_sNDC holds the
			// last attempt even when it finds nothing or fails.
			m_SearchNDCResult.m_sNDC = sValue;
			if (sValue.Length == 0)
			{
				ShowNothingFound("Enter an NDC number or other text to search for.");
				return;
			}
			try
			{
				// The text is only trimmed here, so dashes reach the rules as typed.
				WtSqlResults results = SearchNDCRules.GetNDCNewSearch(sValue);
				ShowResults(results, "listing", "No NDC listing matches \"" + sValue + "\".", "ID");
			}
			catch (Exception ex)
			{
				// Any exception from the query or from filling the grid is logged, reported in the
				// status line and in a message box, and leaves the list empty.
				ShowSearchError("Search NDC by NDC number", ex);
			}
		}

		/// <summary>
		/// Lists the active products of the label code, padded to six digits.
		/// </summary>
		private void SearchByLabelCode()
		{
			string sLabelCode = this.txtLabelCode.Text.Trim();
			if (sLabelCode.Length == 0)
			{
				ShowNothingFound("Enter a label code to search for.");
				return;
			}
			try
			{
				string sFormatted = "";
				// The formatted code is queried, while the raw entry is kept for the nothing-found
				// message.
				SearchNDCRules.FormatLabelerCode(sLabelCode, ref sFormatted);
				WtSqlResults results = SearchNDCRules.GetNDCbyLabelerCode(sFormatted);
				// OpenRow reads label_code and product_code from these rows, so those two columns
				// must stay in the result.
				ShowResults(results, "product", "No product has the label code " + sLabelCode + ".", "listing_seq_no");
			}
			catch (Exception ex)
			{
				ShowSearchError("Search NDC by label code", ex);
			}
		}

		/// <summary>
		/// Lists the packages of the product, of one package when a package code is given. A
		/// product code of up to three digits that finds nothing as four digits is tried again in
		/// the form the database keeps three-digit product codes ("*" and three digits).
		/// </summary>
		private void SearchByLabelProductCode()
		{
			string sLabelCode = this.txtLabelCode2.Text.Trim();
			string sProductCode = this.txtProductCode.Text.Trim();
			string sPackageCode = this.txtPackageCode.Text.Trim();
			if (sLabelCode.Length == 0 || sProductCode.Length == 0)
			{
				ShowNothingFound("Enter a label code and a product code to search for.");
				return;
			}
			try
			{
				// Formatted into fields rather than locals because OpenRow rebuilds the package's
				// NDC number from them; they keep these values even when the search finds nothing
				// or fails.
				SearchNDCRules.FormatLabelerCode(sLabelCode, ref m_sLabelCode);
				SearchNDCRules.FormatProductCode(sProductCode, ref m_sProductCode);
				WtSqlResults results = SearchNDCRules.GetNDCByLabelerCodeAndProductCode(m_sLabelCode, m_sProductCode, sPackageCode);
				// Only a short entry is retried. For example, product code "12" is first queried
				// in its four-digit form, and on zero rows again in the "*" form. A four-digit
				// entry gets one query only.
				if (results.RowCount == 0 && sProductCode.Length < 4)
				{
					// This overwrites m_sProductCode, so the "*" form is what OpenRow uses for
					// rows found by the retry.
					SearchNDCRules.FormatProductCode2(sProductCode, ref m_sProductCode);
					// The package code goes in as typed, trimmed; when it is empty, every package
					// of the product is listed.
					results = SearchNDCRules.GetNDCByLabelerCodeAndProductCode(m_sLabelCode, m_sProductCode, sPackageCode);
				}
				// The message quotes the codes as entered, not as formatted.
				ShowResults(results, "package", "No package has the label code " + sLabelCode + " and product code " + sProductCode
					+ (sPackageCode.Length > 0 ? " and package code " + sPackageCode : "") + ".", "listing_seq_no");
			}
			catch (Exception ex)
			{
				ShowSearchError("Search NDC by label and product code", ex);
			}
		}

		/// <summary>
		/// Lists the manufacturers whose name starts with the text, or holds it anywhere when
		/// chkIncludes is checked.
		/// </summary>
		private void SearchByManufacturer()
		{
			string sName = this.txtManufacturer.Text.Trim();
			if (sName.Length == 0)
			{
				ShowNothingFound("Enter a manufacturer's name to search for.");
				return;
			}
			try
			{
				// chkIncludes is read when the search runs, so changing it needs a new search to
				// take effect.
				WtSqlResults results = SearchNDCRules.GetNDCMfg(sName, this.chkIncludes.Checked);
				// OpenRow reads label_code from these rows to open the manufacturer's products.
				ShowResults(results, "manufacturer", "No manufacturer's name " + (this.chkIncludes.Checked ? "holds" : "starts with") + " \"" + sName + "\".", "firm_label_code");
			}
			catch (Exception ex)
			{
				ShowSearchError("Search NDC by manufacturer", ex);
			}
		}

		#endregion Searches

		#region Private Methods

		/// <summary>
		/// Shows the criteria of one kind of search and empties the list.
		/// </summary>
		private void ShowSearchType(eSearchType eType)
		{
			m_eSearchType = eType;
			// All four panels share one location, so they swap in place; exactly one shows and one
			// toolbar button is checked.
			this.pnlNDCNumber.Visible = (eType == eSearchType.NDCNumber);
			this.pnlLabelCode.Visible = (eType == eSearchType.LabelCode);
			this.pnlLabelProductCode.Visible = (eType == eSearchType.LabelProductCode);
			this.pnlManufacturer.Visible = (eType == eSearchType.Manufacturer);
			this.toolStripNDCNumber.Checked = (eType == eSearchType.NDCNumber);
			this.toolStripLabelCode.Checked = (eType == eSearchType.LabelCode);
			this.toolStripLabelProductCode.Checked = (eType == eSearchType.LabelProductCode);
			this.toolStripManufacturer.Checked = (eType == eSearchType.Manufacturer);
			// Enter then runs the search of the panel on show, and focus moves to that panel's
			// first box.
			switch (eType)
			{
				case eSearchType.NDCNumber:
					this.AcceptButton = this.btnSearchNDC;
					this.ActiveControl = this.txtSearchValue;
					break;
				case eSearchType.LabelCode:
					this.AcceptButton = this.btnSearchLabelCode;
					this.ActiveControl = this.txtLabelCode;
					break;
				case eSearchType.LabelProductCode:
					this.AcceptButton = this.btnSearchProductCode;
					this.ActiveControl = this.txtLabelCode2;
					break;
				case eSearchType.Manufacturer:
					this.AcceptButton = this.btnSearchManufacturer;
					this.ActiveControl = this.txtManufacturer;
					break;
			}
			// The list is always emptied, because OpenRow reads a row by the current search type;
			// rows from another type would be read with the wrong columns.
			this.wtNDCList.SetDataBinding(null, "");
			this.lblStatus.Text = "";
		}

		/// <summary>
		/// Shows the rows found with readable captions, the key column hidden and the first row
		/// selected, or says that nothing was found.
		/// </summary>
		private void ShowResults(WtSqlResults results, string sRowName, string sNothingFound, string sHiddenColumn)
		{
			// Zero rows also unbinds the grid, so an earlier search's rows do not stay on show.
			if (results.RowCount == 0)
			{
				ShowNothingFound(sNothingFound);
				return;
			}
			GridHelper.LoadGridWithWtSqlResults(this.wtNDCList, results);
			// Every key of GetColumnCaptions starts with "0", the same number passed here.
			GridHelper.LoadColumnHeaderFromGroupLabels(this.wtNDCList, GetColumnCaptions(), 0, results);
			// The column is hidden only when the result has it.
			if (this.wtNDCList.RootTable.Columns.Contains(sHiddenColumn))
			{
				this.wtNDCList.RootTable.Columns[sHiddenColumn].Visible = false;
				this.wtNDCList.RootTable.Columns[sHiddenColumn].ShowInFieldChooser = false;
			}
			GridHelper.PerformAutoFit(this.wtNDCList);
			// The first row is preselected so Use Selected works without a click.
			GridHelper.SetSelectedRow(this.wtNDCList, 0);
			// For example, one listing gives "1 listing found.", and three products give "3
			// products found. Double-click a row to open it.". Listings get no hint, since a
			// double-click on one only hands it back in picker mode.
			this.lblStatus.Text = results.RowCount.ToString() + " " + sRowName + (results.RowCount == 1 ? "" : "s") + " found."
				+ (m_eSearchType == eSearchType.NDCNumber ? "" : " Double-click a row to open it.");
		}

		private void ShowNothingFound(string sMessage)
		{
			// Unbinding leaves no stale row that a double-click or Use Selected could act on.
			this.wtNDCList.SetDataBinding(null, "");
			this.lblStatus.Text = sMessage;
		}

		private void ShowSearchError(string sSearch, Exception ex)
		{
			// The log line starts with the search name, e.g. "Search NDC by label code: ",
			// followed by the exception message.
			PelmeviaLogger.Log(WtLogLevel.Error, sSearch + ": " + ex.Message);
			ShowNothingFound("The search failed.");
			MessageBox.Show("The search failed: " + ex.Message, "Search NDC Database");
		}

		private static Hashtable GetColumnCaptions()
		{
			// Hashtable keys are case-sensitive, so "0ROUTENAME" and "0route_name" are separate
			// entries; Add throws on an exact duplicate, so a new key must not repeat one already
			// here.
			Hashtable labels = new Hashtable();
			labels.Add("0NDCPACKAGECODE", "NDC");
			labels.Add("0PROPRIETARYNAME", "Name");
			labels.Add("0PACKAGEDESCRIPTION", "Package");
			labels.Add("0LABELERNAME", "Manufacturer");
			labels.Add("0DOSAGEFORMNAME", "Form");
			labels.Add("0ROUTENAME", "Route");
			labels.Add("0STRENGTH", "Strength");
			labels.Add("0PRODUCTNDC", "Product NDC");
			labels.Add("0STARTMARKETINGDATE", "Marketing Start");
			labels.Add("0ENDMARKETINGDATE", "Marketing End");
			labels.Add("0MARKETINGCATEGORYNAME", "Marketing Category");
			labels.Add("0APPLICATIONNUMBER", "Application No");
			labels.Add("0SUBSTANCENAME", "Substance");
			labels.Add("0PHARM_CLASSES", "Pharmacologic Class");
			labels.Add("0DEASCHEDULE", "DEA Schedule");
			labels.Add("0PROPRIETARYNAMESUFFIX", "Name Suffix");
			labels.Add("0NONPROPRIETARYNAME", "Generic Name");
			labels.Add("0PRODUCTTYPENAME", "Product Type");
			labels.Add("0product_code", "Product Code");
			labels.Add("0trade_name", "Trade Name");
			labels.Add("0firm_name", "Manufacturer");
			labels.Add("0strength_unit", "Strength");
			labels.Add("0label_code", "Label Code");
			labels.Add("0application_no", "Application No");
			labels.Add("0package_type", "Package Type");
			labels.Add("0package_size", "Package Size");
			labels.Add("0route_name", "Route");
			labels.Add("0route_code", "Route Code");
			labels.Add("0package_code", "Package Code");
			labels.Add("0country", "Country");
			labels.Add("0city", "City");
			labels.Add("0state", "State");
			labels.Add("0province", "Province");
			labels.Add("0address_header", "Address Header");
			labels.Add("0foreign_address", "Foreign Address");
			labels.Add("0po_box", "PO Box");
			labels.Add("0street", "Street");
			labels.Add("0zip", "Zip");
			return labels;
		}

		/// <summary>
		/// The selected record row, or null.
		/// </summary>
		private GridEXRow GetSelectedRow()
		{
			// Only a record row counts; when nothing is selected, or the selection is a non-record
			// row, the result is null.
			if (this.wtNDCList.SelectedItems.Count > 0 && this.wtNDCList.SelectedItems[0].RowType == RowType.Record)
			{
				return this.wtNDCList.SelectedItems[0].GetRow();
			}
			return null;
		}

		/// <summary>
		/// Opens the next search for the row: a manufacturer's products, a product's packages, a
		/// package's NDC listing.
		/// </summary>
		private void OpenRow(GridEXRow row)
		{
			// The drill-down runs manufacturer, then label code, then label plus product code,
			// then NDC number; each step fills the next panel's boxes, switches to it and runs its
			// search.
			switch (m_eSearchType)
			{
				case eSearchType.Manufacturer:
					// Convert.ToString turns a null or DBNull cell into "", and the label code
					// search then asks for a code instead of querying.
					this.txtLabelCode.Text = Convert.ToString(row.Cells["label_code"].Value).Trim();
					ShowSearchType(eSearchType.LabelCode);
					SearchByLabelCode();
					break;
				case eSearchType.LabelCode:
					this.txtLabelCode2.Text = Convert.ToString(row.Cells["label_code"].Value).Trim();
					this.txtProductCode.Text = Convert.ToString(row.Cells["product_code"].Value).Trim();
					// Cleared so every package of the product is listed, not one left from an
					// earlier search.
					this.txtPackageCode.Text = "";
					ShowSearchType(eSearchType.LabelProductCode);
					SearchByLabelProductCode();
					break;
				case eSearchType.LabelProductCode:
					// A three-digit product code is kept as "*" and its digits; the listing's NDC
					// number has the digits only.
					string sNDC = SearchNDCRules.FormatFullNDCCode(m_sLabelCode, m_sProductCode,
						Convert.ToString(row.Cells["package_code"].Value).Trim());
					// m_sLabelCode and m_sProductCode hold the codes of the search that produced
					// these rows.
					this.txtSearchValue.Text = sNDC.Replace("*", "");
					ShowSearchType(eSearchType.NDCNumber);
					// When no listing matches, the status line says so and the list stays empty.
					OnSearchNDCComplete();
					break;
				case eSearchType.NDCNumber:
					// Outside picker mode, a double-click on a listing does nothing.
					if (m_bUseSelectedRecordEnabled)
					{
						UseSelected();
					}
					break;
			}
		}

		/// <summary>
		/// Hands the selected listing back (nothing when none is selected) and closes with OK.
		/// </summary>
		private void UseSelected()
		{
			// Reset first, so a missing row or a failed Retrieve hands back null rather than an
			// earlier listing.
			m_SearchNDCResult.m_dbListings = null;
			// Only a listing row can be handed back; from any other search type the window still
			// closes with OK, with m_dbListings null.
			GridEXRow row = (m_eSearchType == eSearchType.NDCNumber) ? GetSelectedRow() : null;
			if (row != null)
			{
				WtVNDCList dbListing = new WtVNDCList();
				dbListing.AddKeyField(WtVNDCList.cnId);
				dbListing.Id = (int)row.Cells[WtVNDCList.cnId].Value;
				// When Retrieve returns false, m_dbListings stays null, yet the window still
				// closes with OK.
				if (dbListing.Retrieve())
				{
					m_SearchNDCResult.m_dbListings = dbListing;
				}
			}
			this.DialogResult = DialogResult.OK;
			// Setting DialogResult closes a modal form by itself, and Close also covers a form
			// shown modeless.
			this.Close();
		}

		#endregion Private Methods

		#region Event Handlers

		private void SearchNDC_Load(object sender, System.EventArgs e)
		{
			this.Icon = WtIcons.Rx_App;
			this.toolStripNDCNumber.Image = WtImages.NDC_Number;
			this.toolStripLabelCode.Image = WtImages.Label_Code;
			this.toolStripLabelProductCode.Image = WtImages.Label_Product_Code;
			this.toolStripManufacturer.Image = WtImages.Manufacturer;
			this.toolStripUseSelected.Image = WtImages.Use_Drug;
			this.toolStripHelp.Image = WtImages.Show_Help;
			this.toolStripCancel.Image = WtImages.Cancel;
		}

		private void toolStripNDCNumber_Click(object sender, System.EventArgs e)
		{
			ShowSearchType(eSearchType.NDCNumber);
		}

		private void toolStripLabelCode_Click(object sender, System.EventArgs e)
		{
			ShowSearchType(eSearchType.LabelCode);
		}

		private void toolStripLabelProductCode_Click(object sender, System.EventArgs e)
		{
			ShowSearchType(eSearchType.LabelProductCode);
		}

		private void toolStripManufacturer_Click(object sender, System.EventArgs e)
		{
			ShowSearchType(eSearchType.Manufacturer);
		}

		private void btnSearchNDC_Click(object sender, System.EventArgs e)
		{
			OnSearchNDCComplete();
		}

		private void btnSearchLabelCode_Click(object sender, System.EventArgs e)
		{
			SearchByLabelCode();
		}

		private void btnSearchProductCode_Click(object sender, System.EventArgs e)
		{
			SearchByLabelProductCode();
		}

		private void btnSearchManufacturer_Click(object sender, System.EventArgs e)
		{
			SearchByManufacturer();
		}

		private void wtNDCList_RowDoubleClick(object sender, RowActionEventArgs e)
		{
			// Only record rows open; a null row or any other row type is ignored.
			if (e.Row != null && e.Row.RowType == RowType.Record)
			{
				OpenRow(e.Row);
			}
		}

		/// <summary>
		/// On a listing, hands it back; on a manufacturer, product or package, opens it first.
		/// </summary>
		private void toolStripUseSelected_Click(object sender, System.EventArgs e)
		{
			GridEXRow row = GetSelectedRow();
			// On a manufacturer, product or package row, Use Selected drills down one step instead
			// of closing. With no row selected, or on the listing search, it closes through
			// UseSelected.
			if (m_eSearchType != eSearchType.NDCNumber && row != null)
			{
				OpenRow(row);
			}
			else
			{
				UseSelected();
			}
		}

		private void toolStripCancel_Click(object sender, System.EventArgs e)
		{
			// m_dbListings is not reset here.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void SearchNDC_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// F1 always opens the overview topic, whichever search is on show; the toolbar Help
			// picks the topic of the current search instead.
			HelpForm.ShowHide(Members.enmDialogHelpTopicsType.Search_NDC_Database_Listings_Screen_Overview.ToString() + ".htm", this);
		}

		/// <summary>
		/// Shows the help topic of the search on show.
		/// </summary>
		private void toolStripHelp_Click(object sender, System.EventArgs e)
		{
			// This is the topic for NDCNumber, the one case the switch leaves out.
			Members.enmDialogHelpTopicsType eTopic = Members.enmDialogHelpTopicsType.Search_NDC_Database_By_NDC_Number;
			switch (m_eSearchType)
			{
				case eSearchType.LabelCode:
					eTopic = Members.enmDialogHelpTopicsType.Search_NDC_Database_by_Label_Code;
					break;
				case eSearchType.LabelProductCode:
					eTopic = Members.enmDialogHelpTopicsType.Search_NDC_Database_by_Label_Code_Plus_Product_Code;
					break;
				case eSearchType.Manufacturer:
					eTopic = Members.enmDialogHelpTopicsType.Search_NDC_Database_by_Manufacturer;
					break;
			}
			// Clicking again while the same topic is on show hides the help window, through
			// ShowHide.
			HelpForm.ShowHide(eTopic.ToString() + ".htm", this);
		}

		#endregion Event Handlers
	}
}
