using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Pelmevia.DataAccess;
using Pelmevia.DataAccess.CommonDataAccess;
using Pelmevia.Generated;
using Pelmevia.DataAccess;
using Pelmevia.Utility;
using Pelmevia.Resources;
using Pelmevia.PelmeviaReportViewer;
using WtListGrid;
using Pelmevia.WtListGridHelper;

namespace Pelmevia.TemplateManager
{
	partial class FormViewReports
	{
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBoxCriteria = new System.Windows.Forms.GroupBox();
			this.lblNDCNumber = new System.Windows.Forms.Label();
			this.cboNDCNumber = new System.Windows.Forms.ComboBox();
			this.groupBoxWeekSpan = new System.Windows.Forms.GroupBox();
			this.txtWeekEnds = new System.Windows.Forms.TextBox();
			this.txtWeekStarts = new System.Windows.Forms.TextBox();
			this.lblWeekOf = new System.Windows.Forms.Label();
			this.lblWeekStarts = new System.Windows.Forms.Label();
			this.lblWeekEnds = new System.Windows.Forms.Label();
			this.weekSelector = new System.Windows.Forms.DateTimePicker();
			this.lblAbsenceCode = new System.Windows.Forms.Label();
			this.cboAbsenceCodes = new System.Windows.Forms.ComboBox();
			this.lblPercentage = new System.Windows.Forms.Label();
			this.updnPercentage = new System.Windows.Forms.NumericUpDown();
			this.lblMonth = new System.Windows.Forms.Label();
			this.cboMonth = new System.Windows.Forms.ComboBox();
			this.cboGroups = new System.Windows.Forms.ComboBox();
			this.lblGroup = new System.Windows.Forms.Label();
			this.cboDepartments = new System.Windows.Forms.ComboBox();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.cboEmployees = new System.Windows.Forms.ComboBox();
			this.lblEmployee = new System.Windows.Forms.Label();
			this.dtTo = new System.Windows.Forms.DateTimePicker();
			this.lblTo = new System.Windows.Forms.Label();
			this.dtFrom = new System.Windows.Forms.DateTimePicker();
			this.lblFrom = new System.Windows.Forms.Label();
			this.groupBoxReports = new System.Windows.Forms.GroupBox();
			this.gridEX1 = new WtListGrid.WtListGrid();
			this.groupBoxDateTimeRange = new System.Windows.Forms.GroupBox();
			this.groupBoxTimeSpan = new System.Windows.Forms.GroupBox();
			this.cboTimeSpan = new System.Windows.Forms.ComboBox();
			this.lblTimeSpan = new System.Windows.Forms.Label();
			this.lblEnding = new System.Windows.Forms.Label();
			this.timeEnding = new System.Windows.Forms.DateTimePicker();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonViewReport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
			this.groupBoxCriteria.SuspendLayout();
			this.groupBoxWeekSpan.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.updnPercentage ) ).BeginInit();
			this.groupBoxReports.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.gridEX1 ) ).BeginInit();
			this.groupBoxDateTimeRange.SuspendLayout();
			this.groupBoxTimeSpan.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxCriteria
			// 
			this.groupBoxCriteria.Controls.Add( this.lblNDCNumber );
			this.groupBoxCriteria.Controls.Add( this.cboNDCNumber );
			this.groupBoxCriteria.Controls.Add( this.groupBoxWeekSpan );
			this.groupBoxCriteria.Controls.Add( this.lblAbsenceCode );
			this.groupBoxCriteria.Controls.Add( this.cboAbsenceCodes );
			this.groupBoxCriteria.Controls.Add( this.lblPercentage );
			this.groupBoxCriteria.Controls.Add( this.updnPercentage );
			this.groupBoxCriteria.Controls.Add( this.lblMonth );
			this.groupBoxCriteria.Controls.Add( this.cboMonth );
			this.groupBoxCriteria.Controls.Add( this.cboGroups );
			this.groupBoxCriteria.Controls.Add( this.lblGroup );
			this.groupBoxCriteria.Controls.Add( this.cboDepartments );
			this.groupBoxCriteria.Controls.Add( this.lblDepartment );
			this.groupBoxCriteria.Controls.Add( this.cboEmployees );
			this.groupBoxCriteria.Controls.Add( this.lblEmployee );
			this.groupBoxCriteria.Location = new System.Drawing.Point(273, 128);
			this.groupBoxCriteria.Name = "groupBoxCriteria";
			this.groupBoxCriteria.Size = new System.Drawing.Size( 235, 352 );
			this.groupBoxCriteria.TabIndex = 0;
			this.groupBoxCriteria.TabStop = false;
			this.groupBoxCriteria.Text = "Criteria";
			// 
			// lblNDCNumber
			// 
			this.lblNDCNumber.AutoSize = true;
			this.lblNDCNumber.Location = new System.Drawing.Point( 15, 217 );
			this.lblNDCNumber.Name = "lblNDCNumber";
			this.lblNDCNumber.Size = new System.Drawing.Size( 33, 13 );
			this.lblNDCNumber.TabIndex = 39;
			this.lblNDCNumber.Text = "&NDC:";
			this.lblNDCNumber.Visible = false;
			// 
			// cboNDCNumber
			// 
			this.cboNDCNumber.FormattingEnabled = true;
			this.cboNDCNumber.Location = new System.Drawing.Point( 15, 234 );
			this.cboNDCNumber.Name = "cboNDCNumber";
			this.cboNDCNumber.Size = new System.Drawing.Size( 205, 21 );
			this.cboNDCNumber.TabIndex = 38;
			this.toolTip1.SetToolTip(this.cboNDCNumber, "Select the NDC you want to show on the report.");
			this.cboNDCNumber.Visible = false;
			// 
			// groupBoxWeekSpan
			// 
			this.groupBoxWeekSpan.Controls.Add( this.txtWeekEnds );
			this.groupBoxWeekSpan.Controls.Add( this.txtWeekStarts );
			this.groupBoxWeekSpan.Controls.Add( this.lblWeekOf );
			this.groupBoxWeekSpan.Controls.Add( this.lblWeekStarts );
			this.groupBoxWeekSpan.Controls.Add( this.lblWeekEnds );
			this.groupBoxWeekSpan.Controls.Add( this.weekSelector );
			this.groupBoxWeekSpan.Location = new System.Drawing.Point(1, 275);
			this.groupBoxWeekSpan.Name = "groupBoxWeekSpan";
			this.groupBoxWeekSpan.Size = new System.Drawing.Size( 235, 88 );
			this.groupBoxWeekSpan.TabIndex = 37;
			this.groupBoxWeekSpan.TabStop = false;
			this.groupBoxWeekSpan.Text = "Week Span";
			// 
			// txtWeekEnds
			// 
			this.txtWeekEnds.BackColor = System.Drawing.SystemColors.Control;
			this.txtWeekEnds.Location = new System.Drawing.Point(127, 53);
			this.txtWeekEnds.Name = "txtWeekEnds";
			this.txtWeekEnds.ReadOnly = true;
			this.txtWeekEnds.Size = new System.Drawing.Size( 93, 20 );
			this.txtWeekEnds.TabIndex = 17;
			// 
			// txtWeekStarts
			// 
			this.txtWeekStarts.BackColor = System.Drawing.SystemColors.Control;
			this.txtWeekStarts.Location = new System.Drawing.Point(12, 53);
			this.txtWeekStarts.Name = "txtWeekStarts";
			this.txtWeekStarts.ReadOnly = true;
			this.txtWeekStarts.Size = new System.Drawing.Size( 93, 20 );
			this.txtWeekStarts.TabIndex = 16;
			// 
			// lblWeekOf
			// 
			this.lblWeekOf.AutoSize = true;
			this.lblWeekOf.Location = new System.Drawing.Point(12, 16);
			this.lblWeekOf.Name = "lblWeekOf";
			this.lblWeekOf.Size = new System.Drawing.Size( 81, 13 );
			this.lblWeekOf.TabIndex = 15;
			this.lblWeekOf.Text = "Select week of:";
			// 
			// lblWeekStarts
			// 
			this.lblWeekStarts.AutoSize = true;
			this.lblWeekStarts.Location = new System.Drawing.Point(12, 36);
			this.lblWeekStarts.Name = "lblWeekStarts";
			this.lblWeekStarts.Size = new System.Drawing.Size( 69, 13 );
			this.lblWeekStarts.TabIndex = 13;
			this.lblWeekStarts.Text = "Week Starts:";
			// 
			// lblWeekEnds
			// 
			this.lblWeekEnds.AutoSize = true;
			this.lblWeekEnds.Location = new System.Drawing.Point(127, 36);
			this.lblWeekEnds.Name = "lblWeekEnds";
			this.lblWeekEnds.Size = new System.Drawing.Size( 63, 13 );
			this.lblWeekEnds.TabIndex = 12;
			this.lblWeekEnds.Text = "Week Ends";
			// 
			// weekSelector
			// 
			this.weekSelector.CustomFormat = "";
			this.weekSelector.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.weekSelector.Location = new System.Drawing.Point(127, 12);
			this.weekSelector.Name = "weekSelector";
			this.weekSelector.Size = new System.Drawing.Size( 93, 20 );
			this.weekSelector.TabIndex = 11;
			this.weekSelector.ValueChanged += new System.EventHandler(this.weekSelector_ValueChanged);
			// 
			// lblAbsenceCode
			// 
			this.lblAbsenceCode.AutoSize = true;
			this.lblAbsenceCode.Location = new System.Drawing.Point(15, 176);
			this.lblAbsenceCode.Name = "lblAbsenceCode";
			this.lblAbsenceCode.Size = new System.Drawing.Size( 80, 13 );
			this.lblAbsenceCode.TabIndex = 22;
			this.lblAbsenceCode.Text = "&Absence Code:";
			// 
			// cboAbsenceCodes
			// 
			this.cboAbsenceCodes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAbsenceCodes.FormattingEnabled = true;
			this.cboAbsenceCodes.Location = new System.Drawing.Point(15, 193);
			this.cboAbsenceCodes.Name = "cboAbsenceCodes";
			this.cboAbsenceCodes.Size = new System.Drawing.Size( 205, 21 );
			this.cboAbsenceCodes.TabIndex = 21;
			// 
			// lblPercentage
			// 
			this.lblPercentage.AutoSize = true;
			this.lblPercentage.Location = new System.Drawing.Point(12, 76);
			this.lblPercentage.Name = "lblPercentage";
			this.lblPercentage.Size = new System.Drawing.Size( 65, 13 );
			this.lblPercentage.TabIndex = 20;
			this.lblPercentage.Text = "&Percentage:";
			// 
			// updnPercentage
			// 
			this.updnPercentage.Location = new System.Drawing.Point(15, 93);
			this.updnPercentage.Name = "updnPercentage";
			this.updnPercentage.Size = new System.Drawing.Size( 64, 20 );
			this.updnPercentage.TabIndex = 0;
			// 
			// lblMonth
			// 
			this.lblMonth.AutoSize = true;
			this.lblMonth.Location = new System.Drawing.Point(15, 136);
			this.lblMonth.Name = "lblMonth";
			this.lblMonth.Size = new System.Drawing.Size( 40, 13 );
			this.lblMonth.TabIndex = 19;
			this.lblMonth.Text = "&Month:";
			// 
			// cboMonth
			// 
			this.cboMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMonth.FormattingEnabled = true;
			this.cboMonth.Items.AddRange( new object[] {
            "<All>",
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December"} );
			this.cboMonth.Location = new System.Drawing.Point(15, 153);
			this.cboMonth.Name = "cboMonth";
			this.cboMonth.Size = new System.Drawing.Size( 205, 21 );
			this.cboMonth.TabIndex = 14;
			// 
			// cboGroups
			// 
			this.cboGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGroups.FormattingEnabled = true;
			this.cboGroups.Location = new System.Drawing.Point(15, 112);
			this.cboGroups.Name = "cboGroups";
			this.cboGroups.Size = new System.Drawing.Size( 205, 21 );
			this.cboGroups.TabIndex = 17;
			// 
			// lblGroup
			// 
			this.lblGroup.AutoSize = true;
			this.lblGroup.Location = new System.Drawing.Point(15, 96);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size( 39, 13 );
			this.lblGroup.TabIndex = 18;
			this.lblGroup.Text = "&Group:";
			// 
			// cboDepartments
			// 
			this.cboDepartments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDepartments.FormattingEnabled = true;
			this.cboDepartments.Location = new System.Drawing.Point(15, 72);
			this.cboDepartments.Name = "cboDepartments";
			this.cboDepartments.Size = new System.Drawing.Size( 205, 21 );
			this.cboDepartments.TabIndex = 15;
			// 
			// lblDepartment
			// 
			this.lblDepartment.AutoSize = true;
			this.lblDepartment.Location = new System.Drawing.Point(15, 56);
			this.lblDepartment.Name = "lblDepartment";
			this.lblDepartment.Size = new System.Drawing.Size( 65, 13 );
			this.lblDepartment.TabIndex = 16;
			this.lblDepartment.Text = "Depar&tment:";
			// 
			// cboEmployees
			// 
			this.cboEmployees.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboEmployees.FormattingEnabled = true;
			this.cboEmployees.Location = new System.Drawing.Point(15, 32);
			this.cboEmployees.Name = "cboEmployees";
			this.cboEmployees.Size = new System.Drawing.Size( 205, 21 );
			this.cboEmployees.TabIndex = 13;
			this.toolTip1.SetToolTip(this.cboEmployees, "Select the user you want to show on the report.");
			// 
			// lblEmployee
			// 
			this.lblEmployee.AutoSize = true;
			this.lblEmployee.Location = new System.Drawing.Point(15, 16);
			this.lblEmployee.Name = "lblEmployee";
			this.lblEmployee.Size = new System.Drawing.Size( 29, 13 );
			this.lblEmployee.TabIndex = 14;
			this.lblEmployee.Text = "&User";
			// 
			// dtTo
			// 
			this.dtTo.CustomFormat = "";
			this.dtTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtTo.Location = new System.Drawing.Point(127, 39);
			this.dtTo.Name = "dtTo";
			this.dtTo.Size = new System.Drawing.Size( 93, 20 );
			this.dtTo.TabIndex = 11;
			this.toolTip1.SetToolTip(this.dtTo, "Enter the last day you want to include in the report.");
			// 
			// lblTo
			// 
			this.lblTo.AutoSize = true;
			this.lblTo.Location = new System.Drawing.Point(127, 22);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size( 23, 13 );
			this.lblTo.TabIndex = 12;
			this.lblTo.Text = "&To:";
			// 
			// dtFrom
			// 
			this.dtFrom.CustomFormat = "";
			this.dtFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtFrom.Location = new System.Drawing.Point(12, 39);
			this.dtFrom.Name = "dtFrom";
			this.dtFrom.Size = new System.Drawing.Size( 93, 20 );
			this.dtFrom.TabIndex = 9;
			this.toolTip1.SetToolTip(this.dtFrom, "Enter the first day you want include in the report.");
			// 
			// lblFrom
			// 
			this.lblFrom.AutoSize = true;
			this.lblFrom.Location = new System.Drawing.Point(12, 22);
			this.lblFrom.Name = "lblFrom";
			this.lblFrom.Size = new System.Drawing.Size( 33, 13 );
			this.lblFrom.TabIndex = 10;
			this.lblFrom.Text = "&From:";
			// 
			// groupBoxReports
			// 
			this.groupBoxReports.Controls.Add( this.gridEX1 );
			this.groupBoxReports.Location = new System.Drawing.Point(4, 58);
			this.groupBoxReports.Name = "groupBoxReports";
			this.groupBoxReports.Size = new System.Drawing.Size( 264, 300 );
			this.groupBoxReports.TabIndex = 31;
			this.groupBoxReports.TabStop = false;
			this.groupBoxReports.Text = "Reports";
			// 
			// gridEX1
			// 
			this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.gridEX1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.gridEX1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.gridEX1.EnableFilter = false;
			this.gridEX1.EnableGrouping = true;
			this.gridEX1.Location = new System.Drawing.Point(6, 19);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.PageText = "Page";
			this.gridEX1.ReportTitle = "";
			this.gridEX1.Size = new System.Drawing.Size( 252, 275 );
			this.gridEX1.TabIndex = 26;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
			this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
			this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
			// 
			// groupBoxDateTimeRange
			// 
			this.groupBoxDateTimeRange.Controls.Add( this.lblFrom );
			this.groupBoxDateTimeRange.Controls.Add( this.dtFrom );
			this.groupBoxDateTimeRange.Controls.Add( this.lblTo );
			this.groupBoxDateTimeRange.Controls.Add( this.dtTo );
			this.groupBoxDateTimeRange.Location = new System.Drawing.Point(274, 58);
			this.groupBoxDateTimeRange.Name = "groupBoxDateTimeRange";
			this.groupBoxDateTimeRange.Size = new System.Drawing.Size( 235, 64 );
			this.groupBoxDateTimeRange.TabIndex = 35;
			this.groupBoxDateTimeRange.TabStop = false;
			this.groupBoxDateTimeRange.Text = "Date/Time Range";
			// 
			// groupBoxTimeSpan
			// 
			this.groupBoxTimeSpan.Controls.Add( this.cboTimeSpan );
			this.groupBoxTimeSpan.Controls.Add( this.lblTimeSpan );
			this.groupBoxTimeSpan.Controls.Add( this.lblEnding );
			this.groupBoxTimeSpan.Controls.Add( this.timeEnding );
			this.groupBoxTimeSpan.Location = new System.Drawing.Point(274, 479);
			this.groupBoxTimeSpan.Name = "groupBoxTimeSpan";
			this.groupBoxTimeSpan.Size = new System.Drawing.Size( 235, 60 );
			this.groupBoxTimeSpan.TabIndex = 36;
			this.groupBoxTimeSpan.TabStop = false;
			this.groupBoxTimeSpan.Text = "Timespan";
			// 
			// cboTimeSpan
			// 
			this.cboTimeSpan.FormattingEnabled = true;
			this.cboTimeSpan.Items.AddRange( new object[] {
            "All",
            "Last Year",
            "Last Month",
            "Last Week"} );
			this.cboTimeSpan.Location = new System.Drawing.Point(12, 33);
			this.cboTimeSpan.Name = "cboTimeSpan";
			this.cboTimeSpan.Size = new System.Drawing.Size( 93, 21 );
			this.cboTimeSpan.TabIndex = 14;
			// 
			// lblTimeSpan
			// 
			this.lblTimeSpan.AutoSize = true;
			this.lblTimeSpan.Location = new System.Drawing.Point(12, 15);
			this.lblTimeSpan.Name = "lblTimeSpan";
			this.lblTimeSpan.Size = new System.Drawing.Size( 61, 13 );
			this.lblTimeSpan.TabIndex = 13;
			this.lblTimeSpan.Text = "Ti&me Span:";
			// 
			// lblEnding
			// 
			this.lblEnding.AutoSize = true;
			this.lblEnding.Location = new System.Drawing.Point(127, 15);
			this.lblEnding.Name = "lblEnding";
			this.lblEnding.Size = new System.Drawing.Size( 43, 13 );
			this.lblEnding.TabIndex = 12;
			this.lblEnding.Text = "E&nding:";
			// 
			// timeEnding
			// 
			this.timeEnding.CustomFormat = "";
			this.timeEnding.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.timeEnding.Location = new System.Drawing.Point(127, 32);
			this.timeEnding.Name = "timeEnding";
			this.timeEnding.Size = new System.Drawing.Size( 93, 20 );
			this.timeEnding.TabIndex = 11;
			// 
			// toolStrip
			// 
			this.toolStrip.Font = new System.Drawing.Font( "Arial", 9.75F );
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonViewReport,
            this.toolStripSeparator2,
            this.toolStripButtonHelp,
            this.toolStripSeparator1,
            this.toolStripButtonCancel} );
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size( 513, 25 );
			this.toolStrip.TabIndex = 37;
			this.toolStrip.Text = "toolStrip1";
			// 
			// toolStripButtonViewReport
			// 
			this.toolStripButtonViewReport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonViewReport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonViewReport.Name = "toolStripButtonViewReport";
			this.toolStripButtonViewReport.Size = new System.Drawing.Size( 82, 22 );
			this.toolStripButtonViewReport.Text = "View &Report";
			this.toolStripButtonViewReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonViewReport.ToolTipText = "Click to view the selected report.";
			this.toolStripButtonViewReport.Click += new System.EventHandler(this.toolStripButtonViewReport_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripButtonHelp
			// 
			this.toolStripButtonHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHelp.Name = "toolStripButtonHelp";
			this.toolStripButtonHelp.Size = new System.Drawing.Size( 74, 22 );
			this.toolStripButtonHelp.Text = "Show &Help";
			this.toolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonHelp.ToolTipText = "Click to show the help for this window.";
			this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripButtonCancel
			// 
			this.toolStripButtonCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCancel.Name = "toolStripButtonCancel";
			this.toolStripButtonCancel.Size = new System.Drawing.Size( 42, 22 );
			this.toolStripButtonCancel.Text = "&Done";
			this.toolStripButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonCancel.ToolTipText = "Click to close this window.";
			this.toolStripButtonCancel.Click += new System.EventHandler(this.toolStripButtonCancel_Click);
			// 
			// FormViewReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 513, 368 );
			this.Controls.Add( this.toolStrip );
			this.Controls.Add( this.groupBoxTimeSpan );
			this.Controls.Add( this.groupBoxDateTimeRange );
			this.Controls.Add( this.groupBoxReports );
			this.Controls.Add( this.groupBoxCriteria );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormViewReports";
			this.ShowInTaskbar = false;
			this.Text = "View Reports";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormViewReports_HelpRequested);
			this.Load += new System.EventHandler(this.FormViewReports_Load);
			this.groupBoxCriteria.ResumeLayout( false );
			this.groupBoxCriteria.PerformLayout();
			this.groupBoxWeekSpan.ResumeLayout( false );
			this.groupBoxWeekSpan.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.updnPercentage ) ).EndInit();
			this.groupBoxReports.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.gridEX1 ) ).EndInit();
			this.groupBoxDateTimeRange.ResumeLayout( false );
			this.groupBoxDateTimeRange.PerformLayout();
			this.groupBoxTimeSpan.ResumeLayout( false );
			this.groupBoxTimeSpan.PerformLayout();
			this.toolStrip.ResumeLayout( false );
			this.toolStrip.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private GroupBox groupBoxCriteria;
		private DateTimePicker dtFrom;
		private Label lblFrom;
		private DateTimePicker dtTo;
		private Label lblTo;
		private ComboBox cboDepartments;
		private Label lblDepartment;
		private ComboBox cboEmployees;
		private Label lblEmployee;
		private ComboBox cboGroups;
		private Label lblGroup;
		private GroupBox groupBoxReports;
		private WtListGrid.WtListGrid gridEX1;
		private System.Collections.Hashtable htEmpId = new System.Collections.Hashtable();
		private System.Collections.Hashtable htDepts = new System.Collections.Hashtable();
		private System.Collections.Hashtable htGroups = new System.Collections.Hashtable();
        private System.Collections.Hashtable htAbCodes = new System.Collections.Hashtable();
        private GroupBox groupBoxDateTimeRange;
        private GroupBox groupBoxTimeSpan;
        private Label lblEnding;
        private DateTimePicker timeEnding;
        private Label lblTimeSpan;
        private ComboBox cboTimeSpan;
        private ComboBox cboMonth;
        private NumericUpDown updnPercentage;
        private Label lblMonth;
        private Label lblPercentage;
        private Label lblAbsenceCode;
        private ComboBox cboAbsenceCodes;
        private GroupBox groupBoxWeekSpan;
        private TextBox txtWeekStarts;
        private Label lblWeekOf;
        private Label lblWeekStarts;
        private Label lblWeekEnds;
        private DateTimePicker weekSelector;
        private TextBox txtWeekEnds;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonViewReport;
        private ToolStripButton toolStripButtonCancel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonHelp;
        private Label lblNDCNumber;
        private ComboBox cboNDCNumber;
        private ToolStripSeparator toolStripSeparator2;
        private ToolTip toolTip1;
        private int m_nSelectedReport;
        private Progress pgress;
    }
}
