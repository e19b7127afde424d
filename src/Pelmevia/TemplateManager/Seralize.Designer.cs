namespace Pelmevia.TemplateManager
{
    public partial class Seralize : global::System.Windows.Forms.Form
    {
        private global::System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Label lblPrefix;
        private global::System.Windows.Forms.GroupBox gbLocal;
        private global::System.Windows.Forms.RadioButton rbSystem;
        private global::System.Windows.Forms.Label label2;
        private global::System.Windows.Forms.Label label1;
        public global::System.Windows.Forms.TextBox tbPre;
        public global::System.Windows.Forms.RadioButton rbLocal;
        public global::System.Windows.Forms.TextBox tbPost;
        public global::System.Windows.Forms.NumericUpDown numStart;
        private global::Pelmevia.Generated.WtTemplateLabel m_dbDrug;
        private bool m_bDirty;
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
            this.lblPrefix = new System.Windows.Forms.Label();
            this.gbLocal = new System.Windows.Forms.GroupBox();
            this.tbPost = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numStart = new System.Windows.Forms.NumericUpDown();
            this.tbPre = new System.Windows.Forms.TextBox();
            this.rbLocal = new System.Windows.Forms.RadioButton();
            this.rbSystem = new System.Windows.Forms.RadioButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripOk = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new System.Drawing.Point(19, 38);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(82, 13);
            this.lblPrefix.TabIndex = 0;
            this.lblPrefix.Text = "&Prefix (optional):";
            // 
            // gbLocal
            // 
            this.gbLocal.Controls.Add(this.tbPost);
            this.gbLocal.Controls.Add(this.label2);
            this.gbLocal.Controls.Add(this.label1);
            this.gbLocal.Controls.Add(this.numStart);
            this.gbLocal.Controls.Add(this.lblPrefix);
            this.gbLocal.Controls.Add(this.tbPre);
            this.gbLocal.Location = new System.Drawing.Point(18, 105);
            this.gbLocal.Name = "gbLocal";
            this.gbLocal.Size = new System.Drawing.Size(360, 142);
            this.gbLocal.TabIndex = 2;
            this.gbLocal.TabStop = false;
            // 
            // tbPost
            // 
            this.tbPost.Location = new System.Drawing.Point(146, 103);
            this.tbPost.MaxLength = 10;
            this.tbPost.Name = "tbPost";
            this.tbPost.Size = new System.Drawing.Size(120, 20);
            this.tbPost.TabIndex = 5;
            this.toolTip1.SetToolTip(this.tbPost, "Any combination of letters and numbers that you want to put behind the serial num" +
        "ber.");
            this.tbPost.TextChanged += new System.EventHandler(this.tbPost_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Po&stfix (optional):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Starting &Number:";
            // 
            // numStart
            // 
            this.numStart.Location = new System.Drawing.Point(146, 66);
            this.numStart.Maximum = new decimal(new int[] {
            -559939585,
            902409669,
            54,
            0});
            this.numStart.Name = "numStart";
            this.numStart.Size = new System.Drawing.Size(120, 20);
            this.numStart.TabIndex = 3;
            this.toolTip1.SetToolTip(this.numStart, "The next number in the serial number chain.");
            this.numStart.ValueChanged += new System.EventHandler(this.numStart_ValueChanged);
            // 
            // tbPre
            // 
            this.tbPre.Location = new System.Drawing.Point(146, 31);
            this.tbPre.MaxLength = 10;
            this.tbPre.Name = "tbPre";
            this.tbPre.Size = new System.Drawing.Size(120, 20);
            this.tbPre.TabIndex = 1;
            this.toolTip1.SetToolTip(this.tbPre, "Any combination of letters and numbers that you want to put in front of the seria" +
        "l number.");
            this.tbPre.TextChanged += new System.EventHandler(this.tbPre_TextChanged);
            // 
            // rbLocal
            // 
            this.rbLocal.Location = new System.Drawing.Point(23, 96);
            this.rbLocal.Name = "rbLocal";
            this.rbLocal.Size = new System.Drawing.Size(342, 32);
            this.rbLocal.TabIndex = 1;
            this.rbLocal.TabStop = true;
            this.rbLocal.Text = "Use a &local serial number. This serial number only increments when this drug lab" +
    "el is printed.";
            this.toolTip1.SetToolTip(this.rbLocal, "Select this option to show a serial number that increments only when this label " +
        "is printed.");
            this.rbLocal.UseVisualStyleBackColor = true;
            this.rbLocal.CheckedChanged += new System.EventHandler(this.rbLocal_CheckedChanged);
            // 
            // rbSystem
            // 
            this.rbSystem.Location = new System.Drawing.Point(22, 63);
            this.rbSystem.Name = "rbSystem";
            this.rbSystem.Size = new System.Drawing.Size(358, 31);
            this.rbSystem.TabIndex = 0;
            this.rbSystem.TabStop = true;
            this.rbSystem.Text = "Use the &system serial number. The system serial number increments for every drug" +
    " label printed.";
            this.toolTip1.SetToolTip(this.rbSystem, "Select this option to show a system wide serial number of this label.");
            this.rbSystem.UseVisualStyleBackColor = true;
            this.rbSystem.CheckedChanged += new System.EventHandler(this.rbSystem_CheckedChanged);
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
            this.toolStrip1.Size = new System.Drawing.Size(412, 25);
            this.toolStrip1.TabIndex = 5;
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
            this.toolStripOk.ToolTipText = "Click to save the changes and close the window.";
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
            this.toolStripCancel.ToolTipText = "Click to discard changes and close the window.";
            this.toolStripCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Seralize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 258);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.rbLocal);
            this.Controls.Add(this.rbSystem);
            this.Controls.Add(this.gbLocal);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Seralize";
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seralize";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Seralize_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Seralize_HelpRequested);
            this.Load += new System.EventHandler(this.Seralize_Load);
            this.gbLocal.ResumeLayout(false);
            this.gbLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
