/*
 * The reject reason dialog: shows which print is being rejected (propInfoText) and takes the
 * reason in the public tbReason box, which the caller stores as the print's rejected comment
 * after OK. Cancel leaves the print as it is.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Resources;

namespace Pelmevia.TemplateManager
{
	public class RejectComment : Form
	{
		#region Control References

		private Label lblInfo;
		private Label lblReason;
		/// <summary>
		/// Multiline with AcceptsReturn, so Enter adds a new line instead of pressing OK, and input
		/// stops at 255 characters.
		/// </summary>
		public TextBox tbReason;
		private Button btnOK;
		private Button btnCancel;

		#endregion

		public RejectComment()
		{
			InitializeComponent();
			Icon = WtIcons.Rx_App;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblReason = new System.Windows.Forms.Label();
			this.tbReason = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 9);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(330, 48);
			this.lblInfo.TabIndex = 0;
			// 
			// lblReason
			// 
			this.lblReason.Location = new System.Drawing.Point(12, 62);
			this.lblReason.Name = "lblReason";
			this.lblReason.Size = new System.Drawing.Size(330, 18);
			this.lblReason.TabIndex = 1;
			this.lblReason.Text = "&Reason for rejecting this print:";
			// 
			// tbReason
			// 
			this.tbReason.AcceptsReturn = true;
			this.tbReason.Location = new System.Drawing.Point(12, 83);
			this.tbReason.MaxLength = 255;
			this.tbReason.Multiline = true;
			this.tbReason.Name = "tbReason";
			this.tbReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbReason.Size = new System.Drawing.Size(330, 80);
			this.tbReason.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(186, 173);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(267, 173);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			// 
			// RejectComment
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(354, 208);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblReason);
			this.Controls.Add(this.tbReason);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RejectComment";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reject Print";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Properties

		/// <summary>
		/// The print being rejected, shown above the reason.
		/// </summary>
		public string propInfoText
		{
			// The property is write-only and sets the label directly, so it works any time after
			// construction, before or after ShowDialog.
			set { lblInfo.Text = value; }
		}

		#endregion
	}
}
