/*
 * The log in dialog: a user name and a password, OK and Cancel. The caller checks what was
 * entered and shows the dialog again after a refusal, so each showing clears the password.
 * WtLogin(false) is the log in at start-up and Log Out; WtLogin(true) asks a user who may
 * approve prints to sign.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Resources;
using Pelmevia.Security;

namespace Pelmevia.TemplateManager
{
	/// <summary>
	/// Builds the form, then rewords it for approval; whenever it becomes visible, the
	/// VisibleChanged handler empties the password and sets the focus. The caller reads tbUser.Text
	/// and GetPassword after OK and checks them itself.
	/// </summary>
	public class WtLogin : Form
	{
		#region Control References

		private Label lblPrompt;
		private Label lblUser;
		public TextBox tbUser;
		private Label lblPassword;
		private TextBox tbPassword;
		private Button btnOK;
		private Button btnCancel;

		#endregion

		public WtLogin(bool bApproval)
		{
			InitializeComponent();

			// Must come after InitializeComponent, which creates lblPrompt and sets the default
			// title and prompt that these lines replace.
			if (bApproval)
			{
				Text = "Approval Log In";
				lblPrompt.Text = "Log in as a user who may approve label prints.";
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPrompt = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.tbUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPrompt
			// 
			this.lblPrompt.Location = new System.Drawing.Point(12, 9);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(270, 20);
			this.lblPrompt.TabIndex = 0;
			this.lblPrompt.Text = "Enter your user name and password.";
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(12, 38);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(70, 20);
			this.lblUser.TabIndex = 1;
			this.lblUser.Text = "&User:";
			// 
			// tbUser
			// 
			this.tbUser.Location = new System.Drawing.Point(88, 35);
			this.tbUser.Name = "tbUser";
			this.tbUser.Size = new System.Drawing.Size(194, 20);
			this.tbUser.TabIndex = 2;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 67);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(70, 20);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "&Password:";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(88, 64);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(194, 20);
			this.tbPassword.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(126, 98);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(207, 98);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			// 
			// WtLogin
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(294, 133);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.tbUser);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WtLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Log In";
			this.VisibleChanged += new System.EventHandler(this.WtLogin_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Properties

		public string GetPassword
		{
			get { return tbPassword.Text; }
		}

		#endregion

		/// <summary>
		/// The day's supervisor password, the same as WtSecurity's.
		/// </summary>
		public string getRollingPassword(int nLen)
		{
			return WtSecurity.getRollingPassword(nLen);
		}

		#region Event Handlers

		private void WtLogin_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				Icon = WtIcons.Rx_App;
				tbPassword.Clear();
				tbUser.SelectAll();
				// If the user name is still filled in, the focus goes to the password box; if it
				// is empty, the focus goes to the user name box.
				ActiveControl = tbUser.Text.Length > 0 ? (Control)tbPassword : tbUser;
			}
		}

		#endregion
	}
}
