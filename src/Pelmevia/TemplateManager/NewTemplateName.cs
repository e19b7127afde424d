/*
 * Modal dialog that collects a name for a new label template. The caller reads the text from the
 * public tbName box after the dialog returns OK. Save and Enter close with OK once text exists,
 * while Cancel asks for confirmation if the text was ever edited.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelmevia.Resources;

#endregion

namespace Pelmevia.TemplateManager
{
    /// <summary>
    /// Dialog that asks for the name of a new label template.
    /// </summary>
    public class NewTemplateName : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private Label label1;
        /// <summary>
        /// The field is public so the caller can read the name after ShowDialog returns OK. The
        /// text is not trimmed, so a name of only spaces counts as text.
        /// </summary>
        public TextBox tbName;
        /// <summary>
        /// Set by any text change, even one back to the original text, and cleared only on Load; it
        /// decides whether Cancel asks for confirmation.
        /// </summary>
        private bool m_bDirty;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripHelp;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripCancel;
        private ToolTip toolTip1;

        #region Dispose()
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds toolTip1, so disposing the container releases the tooltip.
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
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Enter a &name for the new label template:";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(15, 72);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(303, 20);
            this.tbName.TabIndex = 1;
            this.toolTip1.SetToolTip(this.tbName, "This name will be used in the template list to identify this template.");
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSave,
            this.toolStripSeparator1,
            this.toolStripHelp,
            this.toolStripSeparator2,
            this.toolStripCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(330, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSave
            // 
            this.toolStripSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Size = new System.Drawing.Size(35, 22);
            this.toolStripSave.Text = "&Save";
            this.toolStripSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripSave.ToolTipText = "Click to save the changes and close this window.";
            this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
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
            // toolStripCancel
            // 
            this.toolStripCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCancel.Name = "toolStripCancel";
            this.toolStripCancel.Size = new System.Drawing.Size(43, 22);
            this.toolStripCancel.Text = "&Cancel";
            this.toolStripCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripCancel.ToolTipText = "Click to discard changes and close this window.";
            this.toolStripCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NewTemplateName
            // 
            this.ClientSize = new System.Drawing.Size(330, 103);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewTemplateName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Template Name";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NewTemplateName_KeyUp);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NewTemplateName_HelpRequested);
            this.Load += new System.EventHandler(this.NewTemplateName_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
		/// Constructor
		/// </summary>
		public NewTemplateName()
		{
			InitializeComponent();
		}

		private void NewTemplateName_Load(object sender, System.EventArgs e)
		{
			// Clearing the flag here, on first show, means a name the caller put into tbName
			// before showing the dialog does not count as an edit, even though setting it fired
			// TextChanged.
			m_bDirty  = false;
			this.Icon = WtIcons.Rx_App;
			this.toolStripSave.Image = WtImages.Save;
			this.toolStripHelp.Image = WtImages.Show_Help;
            this.toolStripCancel.Image = WtImages.Cancel;
            // KeyPreview lets the form's KeyUp handler see Enter pressed inside the text box.
            this.KeyPreview = true;
		}

		private void tbName_TextChanged(object sender, System.EventArgs e)
		{
			 
			// Save follows the text on each change. For example, typing "a" enables it and
			// deleting that "a" disables it again.
			if (tbName.Text.Length > 0)
			    this.toolStripSave.Enabled = true;
			else
				this.toolStripSave.Enabled = false;
			m_bDirty = true;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Answering No keeps the dialog open with the typed name intact.
			if (m_bDirty) 
			{
                // Yes cancels and closes the dialog. No leaves it open.
                DialogResult result = MessageBox.Show("The name has changed do you want to cancel creating a new label template?", "Cancel", MessageBoxButtons.YesNo);
				if (result == DialogResult.Yes)
				{
					DialogResult = DialogResult.Cancel;					
					this.Close();
				}
			}
			else
			{
				DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		private void toolStripSave_Click(object sender, System.EventArgs e)
		{
			// Nothing disables Save before the first text change, so it can still be clicked while
			// the box is empty. This check stops an empty name from returning OK.
			if (tbName.Text.Length == 0)
				return;
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void NewTemplateName_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            // Both F1 and the Help button open the same help topic, with this form passed as the
            // owner.
            HelpForm.ShowHide("Copying_Templates.htm", this);
		}

		private void toolStripHelp_Click(object sender, System.EventArgs e)
		{
			// The Help button reuses the F1 handler, which reads neither argument.
			this.NewTemplateName_HelpRequested(null, null);
		}

		private void NewTemplateName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter with an empty name does nothing, matching the disabled Save button.
			if(e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) {
				// Enter uses the same non-empty rule as Save, so the caller gets OK only when
				// tbName holds at least one character.
				if (tbName.Text.Length > 0) {
					DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

	}
}
