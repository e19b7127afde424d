/*
 * Shows the licence text from License.txt in the program's startup folder as a one-column,
 * read-only grid that can be printed. On Load the form sets its icon and toolbar images and then
 * calls SetupGrid. SetupGrid builds a DataTable with one row per file line and binds it. Only
 * after RetrieveStructure has created the grid's columns does it set the text column to wrap.
 * Print sends the bound rows to the grid's print routine. Done and a failed load both leave the
 * dialog result as Cancel.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Pelmevia.Resources;
using Pelmevia.Utility;

#endregion

namespace Pelmevia.TemplateManager
{
    public class EULAShow : Form
    {
        private IContainer components;
        /// <summary>
        /// Used through GridEX members such as SetDataBinding, RootTable and PrintGrid, and it is
        /// the only control that holds the licence rows.
        /// </summary>
        private WtListGrid.WtListGrid gridEX1;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripDone;

        #region Dispose(bool disposing)

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container; the child controls are released by
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose(bool disposing)

        #region InitializeComponent()

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEXLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.gridEX1 = new WtListGrid.WtListGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDone = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridEX1
            // 
            this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridEX1.BackColor = System.Drawing.SystemColors.Control;
            this.gridEX1.CardWidth = 484;
            this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            gridEXLayout.LayoutString = "<GridEXLayoutData><FormatStyles Collection=\"true\"><Style0 ID=\"FormatStyle1\"><Key>FormatStyle1</Key></Style0></FormatStyles></GridEXLayoutData>";
            this.gridEX1.DesignTimeLayout = gridEXLayout;
            this.gridEX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridEX1.EnableFilter = false;
            this.gridEX1.EnableGrouping = true;
            this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.None;
            this.gridEX1.Location = new System.Drawing.Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.PageText = "Page";
            this.gridEX1.ReportTitle = "";
            this.gridEX1.Size = new System.Drawing.Size(543, 430);
            this.gridEX1.TabIndex = 27;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridEX1);
            this.panel1.Location = new System.Drawing.Point(1, 67);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(543, 430);
            this.panel1.TabIndex = 28;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPrint,
            this.toolStripSeparator1,
            this.toolStripDone});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(546, 25);
            this.toolStrip1.TabIndex = 30;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripPrint
            // 
            this.toolStripPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPrint.Name = "toolStripPrint";
            this.toolStripPrint.Size = new System.Drawing.Size(33, 22);
            this.toolStripPrint.Text = "&Print";
            this.toolStripPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripPrint.ToolTipText = "Click to print the license agreement.";
            this.toolStripPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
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
            // EULAShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 509);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EULAShow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "License Agreement";
            this.Load += new System.EventHandler(this.EULAShow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion InitializeComponent()

        #region Constructor EULAShow()

        public EULAShow()
        {
            InitializeComponent();
        }

        #endregion Constructor EULAShow()

        #region Method SetupGrid()

        /// <summary>
        /// Any failure, such as a missing or unreadable License.txt, is logged and the form is
        /// closed instead of showing an error box.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                //Setup the grid
                gridEX1.FilterMode = FilterMode.None;
                gridEX1.EnableFilter = false;
                gridEX1.EnableGrouping = false;
                gridEX1.AutoSizeColumns();
                gridEX1.ColumnAutoResize = true;
                gridEX1.AllowEdit = InheritableBoolean.False;
                gridEX1.AllowGroupingMenu = false;
                gridEX1.AllowShowHide = false;
                gridEX1.RecordNavigator = false;
                gridEX1.RowHeaders = InheritableBoolean.False;
                gridEX1.BackColor = SystemColors.Control;
                gridEX1.ColumnHeaders = InheritableBoolean.False;
                gridEX1.GridLines = GridLines.None;

                DataTable dt = new DataTable("ROOT");
                DataColumn column;

                //Create the column
                column = new DataColumn("LicenseText", typeof (string));
                dt.Columns.Add(column);


                // Each line becomes one row, so blank lines stay as empty rows and keep the gaps
                // between paragraphs, and an empty file gives a grid with no rows. The path comes
                // from Application.StartupPath, so the file has to sit beside the executable.
                string[] readText = File.ReadAllLines(Application.StartupPath + @"\License.txt");
                for (int nCount = 0; nCount < readText.Length; nCount++)
                {
                    dt.Rows.Add(new object[] {readText[nCount]});
                }

                // RetrieveStructure then builds RootTable columns from the table's single
                // LicenseText column. The column settings below depend on that step, because
                // before it the lookup finds no column.
                gridEX1.SetDataBinding(dt, "");

                gridEX1.RetrieveStructure();

                // Sized again because the earlier call ran before any column existed.
                gridEX1.AutoSizeColumns();
                gridEX1.ColumnAutoResize = true;


                gridEX1.RootTable.Columns["LicenseText"].EditType = EditType.MultiLine;
                gridEX1.RootTable.Columns["LicenseText"].WordWrap = true;
                // A high line limit together with word wrap lets a long licence line make its row
                // taller instead of cutting the text off.
                gridEX1.RootTable.Columns["LicenseText"].MaxLines = 10000;
                gridEX1.RootTable.Columns["LicenseText"].LineAlignment = TextAlignment.Near;
                gridEX1.RootTable.Columns["LicenseText"].TextAlignment = TextAlignment.Near;
            }
            catch (Exception ex)
            {
                // Handled here, so the catch in EULAShow_Load never sees a grid failure and shows
                // no message box for it.
                PelmeviaLogger.Log(WtLogLevel.Error, "Exception setting up EULA grid: " + ex.Message);
                Close();
            }
        }

        #endregion Method SetupGrid()

        #region Method EULAShow_Load(object sender, EventArgs e)

        /// <summary>
        /// Load runs before the form first appears. If the icon or images throw, SetupGrid is
        /// skipped and the message box is shown instead.
        /// </summary>
        private void EULAShow_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = WtIcons.Rx_App;
                toolStripPrint.Image = WtImages.Print;
                toolStripDone.Image = WtImages.Done;
                SetupGrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand,
                                MessageBoxDefaultButton.Button1);
                // Reports Cancel to a caller that opened the dialog with ShowDialog.
                DialogResult = DialogResult.Cancel;
            }
        }

        #endregion Method EULAShow_Load(object sender, EventArgs e)

        #region Print Button Handler

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints only what SetupGrid loaded, using the grid's own print routine.
            gridEX1.PrintGrid();
        }

        #endregion Print Button Handler

        #region Done Button Handler

        private void toolStripDone_Click(object sender, EventArgs e)
        {
            // Done reports Cancel, the same result as a failed load, because the dialog has no
            // accept result.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion Done Button Handler
    }
}
