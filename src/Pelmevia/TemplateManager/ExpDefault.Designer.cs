/*
 * Designer code of the ExpDefault dialog: the months box and the OK, Show Help and Cancel tools.
 */
namespace Pelmevia.TemplateManager
{
    public partial class ExpDefault : global::System.Windows.Forms.Form
    {
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Label lblPlus;
        private global::System.Windows.Forms.Label lblMonths;
        public global::System.Windows.Forms.NumericUpDown numPlus;
        private global::Pelmevia.Generated.WtTemplateLabel m_dbDrug;
        private global::System.Windows.Forms.ToolStrip toolStrip1;
        private global::System.Windows.Forms.ToolStripButton toolStripOk;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private global::System.Windows.Forms.ToolStripButton toolStripHelp;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private global::System.Windows.Forms.ToolStripButton toolStripCancel;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPlus = new System.Windows.Forms.Label();
            this.lblMonths = new System.Windows.Forms.Label();
            this.numPlus = new System.Windows.Forms.NumericUpDown();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripOk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numPlus)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPlus
            // 
            this.lblPlus.Location = new System.Drawing.Point(18, 50);
            this.lblPlus.Name = "lblPlus";
            this.lblPlus.Size = new System.Drawing.Size(330, 30);
            this.lblPlus.TabIndex = 0;
            this.lblPlus.Text = "When this drug label is printed, set the &expiration date this many months after the print date:";
            // 
            // numPlus
            // 
            this.numPlus.Location = new System.Drawing.Point(21, 88);
            this.numPlus.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numPlus.Name = "numPlus";
            this.numPlus.Size = new System.Drawing.Size(80, 20);
            this.numPlus.TabIndex = 1;
            this.toolTip1.SetToolTip(this.numPlus, "The number of months from the print date to the expiration date.");
            // 
            // lblMonths
            // 
            this.lblMonths.AutoSize = true;
            this.lblMonths.Location = new System.Drawing.Point(107, 90);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Size = new System.Drawing.Size(41, 13);
            this.lblMonths.TabIndex = 2;
            this.lblMonths.Text = "months";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOk,
            this.toolStripSeparator1,
            this.toolStripHelp,
            this.toolStripSeparator2,
            this.toolStripCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(366, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripOk
            // 
            this.toolStripOk.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripOk.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolStripOk.Name = "toolStripOk";
            this.toolStripOk.Size = new System.Drawing.Size(25, 22);
            this.toolStripOk.Text = "&OK";
            this.toolStripOk.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripOk.ToolTipText = "Click to use this expiration default and close the window.";
            this.toolStripOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripHelp.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolStripHelp.Name = "toolStripHelp";
            this.toolStripHelp.Size = new System.Drawing.Size(61, 22);
            this.toolStripHelp.Text = "Show &Help";
            this.toolStripHelp.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripHelp.ToolTipText = "Click to show the help for this window.";
            this.toolStripHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCancel
            // 
            this.toolStripCancel.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripCancel.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.toolStripCancel.Name = "toolStripCancel";
            this.toolStripCancel.Size = new System.Drawing.Size(43, 22);
            this.toolStripCancel.Text = "&Cancel";
            this.toolStripCancel.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripCancel.ToolTipText = "Click to keep the current expiration date and close the window.";
            this.toolStripCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ExpDefault
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 130);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lblMonths);
            this.Controls.Add(this.numPlus);
            this.Controls.Add(this.lblPlus);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExpDefault";
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Expiration Date Default";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExpDefault_HelpRequested);
            this.Load += new System.EventHandler(this.ExpDefault_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPlus)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
