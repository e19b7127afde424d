/*
 * The database administrator login the restore asks for when the restored database could not be
 * re-linked with the built-in administrator: a login name and a password, OK and Cancel. The
 * caller reads tbLogin and tbPassword after OK and shows a new dialog after each refusal.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Resources;

namespace Pelmevia.TemplateManager
{
	/// <summary>
	/// The OK and Cancel buttons close the dialog through their DialogResult values, so this form
	/// has no click handlers.
	/// </summary>
	public class DatabaseLogin : Form
	{
		#region Control References

		private Label lblPrompt;
		private Label lblLogin;
		public TextBox tbLogin;
		private Label lblPassword;
		/// <summary>
		/// InitializeComponent masks it with '*', but Text still holds the password as typed.
		/// </summary>
		public TextBox tbPassword;
		private Button btnOK;
		private Button btnCancel;

		#endregion

		public DatabaseLogin()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPrompt = new System.Windows.Forms.Label();
			this.lblLogin = new System.Windows.Forms.Label();
			this.tbLogin = new System.Windows.Forms.TextBox();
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
			this.lblPrompt.Size = new System.Drawing.Size(300, 32);
			this.lblPrompt.TabIndex = 0;
			this.lblPrompt.Text = "Enter the login name and password of a database administrator to finish restoring the database.";
			// 
			// lblLogin
			// 
			this.lblLogin.Location = new System.Drawing.Point(12, 52);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(80, 20);
			this.lblLogin.TabIndex = 1;
			this.lblLogin.Text = "&Login name:";
			// 
			// tbLogin
			// 
			this.tbLogin.Location = new System.Drawing.Point(98, 49);
			this.tbLogin.Name = "tbLogin";
			this.tbLogin.Size = new System.Drawing.Size(214, 20);
			this.tbLogin.TabIndex = 2;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 81);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(80, 20);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "&Password:";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(98, 78);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(214, 20);
			this.tbPassword.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(156, 112);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 112);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			// 
			// DatabaseLogin
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 147);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.lblLogin);
			this.Controls.Add(this.tbLogin);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatabaseLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Database Login";
			this.Load += new System.EventHandler(this.DatabaseLogin_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Event Handlers

		private void DatabaseLogin_Load(object sender, EventArgs e)
		{
			Icon = WtIcons.Rx_App;
			// Typing starts in the login box, and Enter from either box presses OK because it is
			// the AcceptButton.
			ActiveControl = tbLogin;
		}

		#endregion
	}
}
