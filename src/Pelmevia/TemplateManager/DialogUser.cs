/*
 * A modal Windows Forms dialog for adding, editing or copying a WtUsers record, driven by the mode
 * passed to the constructor. The constructor prepares the shared m_User object for that mode, Load
 * fills the Title, Manager and Department combos with values already used by active users of the
 * current company, then copies m_User into the controls. Save, or Enter in a field, copies the
 * controls back into m_User, runs ValidateUser and then inserts or updates. In Copy mode the
 * source user's privilege rows are duplicated for the new user. Cancel, Escape or the Cancel
 * button close the dialog with DialogResult.Cancel.
 */
namespace Pelmevia.TemplateManager
{
	using Pelmevia.Generated;
	using Pelmevia.DataAccess;
	using Pelmevia.Utility;
	
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// The caller keeps the WtUsers object it passes in, and this dialog edits that object in
	/// place, so field values are written to it even when saving fails or the user cancels.
	/// </summary>
	public class DialogUser : System.Windows.Forms.Form
	{
		public enum UserMode
		{
			Add,
			Update,
			Copy
		}

		/// <summary>
		/// Set once in the constructor; it decides how m_User is prepared, how Save writes to the
		/// database and whether the duplicate-name check excludes the user's own row.
		/// </summary>
		private UserMode m_Mode;
		private Pelmevia.Generated.WtUsers m_User;
		/// <summary>
		/// Holds the source user's id; it is set only in Copy mode and read by CopyPrivileges to
		/// find the rows to duplicate.
		/// </summary>
		private int m_nOldUserId;
		private System.Windows.Forms.Label FirstNameLabel;
		private System.Windows.Forms.Label StatusLabel;
		private System.Windows.Forms.Label UserPasswordLabel;
		private System.Windows.Forms.Label UserNameLabel;
		private System.Windows.Forms.Label ManagerLabel;
		private System.Windows.Forms.Label DepartmentLabel;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label LastNameLabel;
		private System.Windows.Forms.TextBox FirstNameEdit;
		private System.Windows.Forms.TextBox LastNameEdit;
		private System.Windows.Forms.ComboBox TitleCombo;
		private System.Windows.Forms.ComboBox ManangerCombo;
		private System.Windows.Forms.ComboBox DepartmentCombo;
		public System.Windows.Forms.TextBox UserNameEdit;
		private System.Windows.Forms.TextBox UserPasswordEdit;
		private System.Windows.Forms.ComboBox StatusCombo;
		private System.Windows.Forms.ToolTip TheToolTip;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripCancel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripHelp;
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			// components owns TheToolTip, so disposing it also releases the tooltip.
			if (disposing && components != null)
			{
				components.Dispose();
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
			this.FirstNameLabel = new System.Windows.Forms.Label();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.UserPasswordLabel = new System.Windows.Forms.Label();
			this.UserNameLabel = new System.Windows.Forms.Label();
			this.ManagerLabel = new System.Windows.Forms.Label();
			this.DepartmentLabel = new System.Windows.Forms.Label();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.LastNameLabel = new System.Windows.Forms.Label();
			this.FirstNameEdit = new System.Windows.Forms.TextBox();
			this.LastNameEdit = new System.Windows.Forms.TextBox();
			this.TitleCombo = new System.Windows.Forms.ComboBox();
			this.ManangerCombo = new System.Windows.Forms.ComboBox();
			this.DepartmentCombo = new System.Windows.Forms.ComboBox();
			this.UserNameEdit = new System.Windows.Forms.TextBox();
			this.UserPasswordEdit = new System.Windows.Forms.TextBox();
			this.StatusCombo = new System.Windows.Forms.ComboBox();
			this.TheToolTip = new System.Windows.Forms.ToolTip(this.components);
			
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			
			//
			// FirstNameLabel
			//
			this.FirstNameLabel.AutoSize = true;
			this.FirstNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FirstNameLabel.Location = new System.Drawing.Point(8, 59);
			this.FirstNameLabel.Name = "FirstNameLabel";
			this.FirstNameLabel.Size = new System.Drawing.Size(71, 13);
			this.FirstNameLabel.TabIndex = 0;
			this.FirstNameLabel.Text = "&First Name:";
				
			this.StatusLabel.AutoSize = true;
			this.StatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.StatusLabel.Location = new System.Drawing.Point(8, 279);
			this.StatusLabel.Name = "StatusLabel";
			this.StatusLabel.Size = new System.Drawing.Size(40, 13);
			this.StatusLabel.TabIndex = 14;
			this.StatusLabel.Text = "S&tatus:";
			
			this.UserPasswordLabel.AutoSize = true;
			this.UserPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.UserPasswordLabel.Location = new System.Drawing.Point(8, 248);
			this.UserPasswordLabel.Name = "UserPasswordLabel";
			this.UserPasswordLabel.Size = new System.Drawing.Size(78, 13);
			this.UserPasswordLabel.TabIndex = 12;
			this.UserPasswordLabel.Text = "User &Password";
			
			this.UserNameLabel.AutoSize = true;
			this.UserNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.UserNameLabel.Location = new System.Drawing.Point(8, 217);
			this.UserNameLabel.Name = "UserNameLabel";
			this.UserNameLabel.Size = new System.Drawing.Size(63, 13);
			this.UserNameLabel.TabIndex = 10;
			this.UserNameLabel.Text = "&User Name:";
			this.UserNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			
			this.ManagerLabel.AutoSize = true;
			this.ManagerLabel.Location = new System.Drawing.Point(8, 185);
			this.ManagerLabel.Name = "ManagerLabel";
			this.ManagerLabel.Size = new System.Drawing.Size(49, 13);
			this.ManagerLabel.TabIndex = 8;
			this.ManagerLabel.Text = "&Manager";
			
			this.DepartmentLabel.AutoSize = true;
			this.DepartmentLabel.Location = new System.Drawing.Point(8, 153);
			this.DepartmentLabel.Name = "DepartmentLabel";
			this.DepartmentLabel.Size = new System.Drawing.Size(65, 13);
			this.DepartmentLabel.TabIndex = 6;
			this.DepartmentLabel.Text = "&Department:";
			
			this.TitleLabel.AutoSize = true;
			this.TitleLabel.Location = new System.Drawing.Point(8, 121);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(30, 13);
			this.TitleLabel.TabIndex = 4;
			this.TitleLabel.Text = "&Title:";
			
			this.LastNameLabel.AutoSize = true;
			this.LastNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LastNameLabel.Location = new System.Drawing.Point(8, 90);
			this.LastNameLabel.Name = "LastNameLabel";
			this.LastNameLabel.Size = new System.Drawing.Size(71, 13);
			this.LastNameLabel.TabIndex = 2;
			this.LastNameLabel.Text = "&Last Name:";

			//
			// FirstNameEdit
			//
			this.FirstNameEdit.Location = new System.Drawing.Point(120, 56);
			this.FirstNameEdit.MaxLength = 50;
			this.FirstNameEdit.Name = "FirstNameEdit";
			this.FirstNameEdit.Size = new System.Drawing.Size(150, 20);
			this.FirstNameEdit.TabIndex = 1;
			this.TheToolTip.SetToolTip(this.FirstNameEdit, "User's first name");
			this.FirstNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			//
			// LastNameEdit
			//
			this.LastNameEdit.Location = new System.Drawing.Point(120, 87);
			this.LastNameEdit.MaxLength = 50;
			this.LastNameEdit.Name = "LastNameEdit";
			this.LastNameEdit.Size = new System.Drawing.Size(150, 20);
			this.LastNameEdit.TabIndex = 3;
			this.TheToolTip.SetToolTip(this.LastNameEdit, "User's last name");
			this.LastNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			//
			// TitleCombo
			//
			this.TitleCombo.Location = new System.Drawing.Point(120, 118);
			this.TitleCombo.MaxLength = 50;
			this.TitleCombo.Name = "TitleCombo";
			this.TitleCombo.Size = new System.Drawing.Size(150, 21);
			this.TitleCombo.TabIndex = 5;
			this.TheToolTip.SetToolTip(this.TitleCombo, "User's title");
			this.TitleCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			//
			// ManangerCombo
			//
			this.ManangerCombo.Location = new System.Drawing.Point(120, 182);
			this.ManangerCombo.MaxLength = 50;
			this.ManangerCombo.Name = "ManangerCombo";
			this.ManangerCombo.Size = new System.Drawing.Size(150, 21);
			this.ManangerCombo.TabIndex = 9;
			this.TheToolTip.SetToolTip(this.ManangerCombo, "This user's manager");
			this.ManangerCombo.SelectedIndexChanged += new System.EventHandler(this.ManangerCombo_SelectedIndexChanged);
			this.ManangerCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			//
			// DepartmentCombo
			//
			this.DepartmentCombo.Location = new System.Drawing.Point(120, 150);
			this.DepartmentCombo.MaxLength = 20;
			this.DepartmentCombo.Name = "DepartmentCombo";
			this.DepartmentCombo.Size = new System.Drawing.Size(150, 21);
			this.DepartmentCombo.TabIndex = 7;
			this.TheToolTip.SetToolTip(this.DepartmentCombo, "The department in which the user works");
			this.DepartmentCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			//
			// UserNameEdit
			//
			this.UserNameEdit.Location = new System.Drawing.Point(120, 214);
			this.UserNameEdit.MaxLength = 20;
			this.UserNameEdit.Name = "UserNameEdit";
			this.UserNameEdit.Size = new System.Drawing.Size(150, 20);
			this.UserNameEdit.TabIndex = 11;
			this.TheToolTip.SetToolTip(this.UserNameEdit, "The name this user will use to login to this application");
			this.UserNameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			//
			// UserPasswordEdit
			//
			this.UserPasswordEdit.Location = new System.Drawing.Point(120, 245);
			this.UserPasswordEdit.MaxLength = 20;
			this.UserPasswordEdit.Name = "UserPasswordEdit";
			this.UserPasswordEdit.PasswordChar = '*';
			this.UserPasswordEdit.Size = new System.Drawing.Size(150, 20);
			this.UserPasswordEdit.TabIndex = 13;
			this.TheToolTip.SetToolTip(this.UserPasswordEdit, "The password this user will use to login to this application");
			this.UserPasswordEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			//
			// StatusCombo
			//
			this.StatusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusCombo.Items.AddRange(new object[] {"Active", "Inactive"});
			this.StatusCombo.Location = new System.Drawing.Point(120, 276);
			this.StatusCombo.Name = "StatusCombo";
			this.StatusCombo.Size = new System.Drawing.Size(152, 21);
			this.StatusCombo.TabIndex = 15;
			this.TheToolTip.SetToolTip(this.StatusCombo, "Active users can login. Inactive users can not login.");
			this.StatusCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);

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
			this.toolStrip1.Size = new System.Drawing.Size(280, 25);
			this.toolStrip1.TabIndex = 20;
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
			this.toolStripSave.Click += new System.EventHandler(this.WtOkButton_Click);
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
			this.toolStripHelp.Click += new System.EventHandler(this.WtHelpButton_Click);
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
			this.toolStripCancel.Click += new System.EventHandler(this.toolStripCancel_Click);
			
			//
			// DialogUser
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 313);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.StatusCombo);
			this.Controls.Add(this.UserPasswordEdit);
			this.Controls.Add(this.UserNameEdit);
			this.Controls.Add(this.DepartmentCombo);
			this.Controls.Add(this.ManangerCombo);
			this.Controls.Add(this.TitleCombo);
			this.Controls.Add(this.LastNameEdit);
			this.Controls.Add(this.FirstNameEdit);
			this.Controls.Add(this.LastNameLabel);
			this.Controls.Add(this.TitleLabel);
			this.Controls.Add(this.DepartmentLabel);
			this.Controls.Add(this.ManagerLabel);
			this.Controls.Add(this.UserNameLabel);
			this.Controls.Add(this.UserPasswordLabel);
			this.Controls.Add(this.StatusLabel);
			this.Controls.Add(this.FirstNameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogUser";
			this.ShowInTaskbar = false;
			this.Text = "Add/Edit User Dialog";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogUser_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogUser_HelpRequested);
			this.Load += new System.EventHandler(this.DialogUser_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		
		/// <summary>
		/// When true, a successful save always closes the dialog; when false, Add mode clears the
		/// form for another entry instead.
		/// </summary>
		private bool m_bCloseForm = true;
		
		public DialogUser(UserMode mode, WtUsers user)
		{					
			m_User = user;			
			m_Mode = mode;

			// Update mode marks user_id as a key field on m_User before Update is called on it.
			if(mode == UserMode.Update)
			{				
				m_User.AddKeyField("user_id");
			}
			else if(mode == UserMode.Copy)
			{				
				// Copy keeps every other column of the source user but blanks the names, logon and
				// password, so ValidateUser makes the user enter new ones.
				m_nOldUserId = m_User.UserId;

				//Clear column fields that must be unique to this user
				m_User.LastName = "";
				m_User.FirstName = "";
				m_User.UserLogon = "";
				m_User.UserPassword = "";
			}
			else
			{
				// New users start in the current company with RecordStatus 1, which SetStatus
				// shows as Active.
				m_User.CompanyId = Members.CompanyID;
				m_User.RecordStatus = 1;				
			}

			// InitializeComponent runs after m_User is prepared; the controls are not filled until
			// the Load event calls LoadUser.
			InitializeComponent();
		}

		private void DialogUser_Load(object sender, System.EventArgs e)
		{
			Pelmevia.Utility.UIHelpers.SetFlatStyleToSystem(this.Controls);
			
			//Center dialog in parent			
			CenterToParent();

			LoadLanguageStrings();
			
			// The combos must be filled before LoadUser sets their Text, because filling a combo
			// clears its Items.
			PopulateComboFromUserTable(TitleCombo, "title");
			PopulateComboFromUserTable(ManangerCombo, "manager");			
			PopulateComboFromUserTable(DepartmentCombo, "department");				

			LoadUser();
		}

		private void LoadLanguageStrings()
		{			
			this.Icon = Pelmevia.Resources.WtIcons.Rx_App;
			this.toolStripSave.Image = Pelmevia.Resources.WtImages.Save;
			this.toolStripHelp.Image = Pelmevia.Resources.WtImages.Show_Help;
			this.toolStripCancel.Image = Pelmevia.Resources.WtImages.Cancel;
		}
		
		/// <summary>
		/// Maps a stored record status to a StatusCombo index. Status 0 or 1 selects index 0
		/// (Active), 2 selects index 1 (Inactive), and any other value also selects Active.
		/// </summary>
		private void SetStatus(int nStatus)
		{
			switch(nStatus)
			{					
				case 0:
				case 1:
					StatusCombo.SelectedIndex = 0;
					break;
				
				case 2:
					StatusCombo.SelectedIndex = 1;
					break;
				default:
					StatusCombo.SelectedIndex = 0;
					break;
			}
		}
		
		/*
		 * LoadUser
		 */
		private void LoadUser()
		{
			//Populate the form with the User data				
			FirstNameEdit.Text = m_User.FirstName;
			LastNameEdit.Text = m_User.LastName;
			TitleCombo.Text = m_User.Title;
			DepartmentCombo.Text = m_User.Department;
			ManangerCombo.Text = m_User.Manager;
			UserNameEdit.Text = m_User.UserLogon;
			UserPasswordEdit.Text = m_User.UserPassword;
			SetStatus(m_User.RecordStatus);
		}

		/*
		 * GetDataFromForm
		 */
		private void GetDataFromForm(WtUsers user)
		{
			//Get the data from the form
			user.FirstName = FirstNameEdit.Text;
			user.LastName = LastNameEdit.Text;
			user.Title = TitleCombo.Text;
			user.Department = DepartmentCombo.Text;
			user.Manager = ManangerCombo.Text;
			user.UserLogon = UserNameEdit.Text;
			user.UserPassword = UserPasswordEdit.Text;
			// Reverses SetStatus: index 0 (Active) is stored as 1 and index 1 (Inactive) as 2. For
			// example, a user loaded with status 0 is shown as Active and saved as 1.
			user.RecordStatus = StatusCombo.SelectedIndex + 1;
			user.CompanyId = Members.CompanyID;
		}

		/*
		 * ClearForm
		 */
		private void ClearForm()
		{
			FirstNameEdit.Text = "";
			LastNameEdit.Text = "";			
			// An index of -1 clears the selection in the editable combos, leaving them ready for
			// new typed or picked text.
			TitleCombo.SelectedIndex = -1;
			DepartmentCombo.SelectedIndex = -1;
			ManangerCombo.SelectedIndex = -1;
			UserNameEdit.Text = "";
			UserPasswordEdit.Text = "";
			StatusCombo.SelectedIndex = 0;
		}
		
		/*
		 * CopyPrivileges
		 */
		private void CopyPrivileges(int nUserId)
		{
			WtSqlSelect select = new WtSqlSelect();

			//Get the existing user's privileges, if any
			select.AddFromTable("user_privileges");
			select.AddSelectColumn("*");
			// The source rows are found by m_nOldUserId, and nUserId is used only as the owner of
			// the inserted copies.
			select.AddWhereCriteria("user_id", "=", m_nOldUserId);

			WtSqlResults results = select.ExecuteSql();

			//Create new user privileges			
			for(int i=0; i<results.GetRowCount(); i++)
			{
				WtUserPrivileges privileges;

				// Each row is loaded into a WtUserPrivileges object, given the new owner id, and
				// inserted as a separate record.
				privileges = WtUserPrivileges.PopulateObject(results, i);
				privileges.UserId = nUserId;

				privileges.Insert();
			}
			
			return;
		}

		/*
		 * WtOkButton_Click
		 */
		private void WtOkButton_Click(object sender, System.EventArgs e)
		{
			// The form data is copied into m_User before validation, so m_User already holds the
			// edited values even when validation fails.
			GetDataFromForm(m_User);

			if(ValidateUser())
			{			
				if(m_Mode == UserMode.Add)				
				{
					WtSqlResults results = m_User.Insert();
					// The database identity value comes back as a decimal; Copy mode converts it
					// to int for CopyPrivileges.
					decimal nNewUserId = (decimal)results.GetValueAsObject("Identity", 0);
				}
				else if(m_Mode == UserMode.Copy)
				{
					decimal nNewUserId = 0;

					//Create an insert of the new user
					m_User.NullColumn("user_id");
					m_User.ClearDirty("user_id");

					WtSqlResults results = m_User.Insert();
					nNewUserId = (decimal)results.GetValueAsObject("Identity", 0);

					CopyPrivileges((int)nNewUserId);					
				}
				else		//Update Mode
				{
					//If the user is logged on, stamp the logon field with the current time
					if(m_User.RecordStatus == 3)
					{
						m_User.UserLogon = System.DateTime.Now.ToString();
					}
					
					m_User.Update();
				}
			
				if(m_bCloseForm || (m_Mode == UserMode.Update) || (m_Mode == UserMode.Copy))
				{
					//Close the dialog box
					this.DialogResult = DialogResult.OK;
					Close();
				}
				else
				{
					ClearForm();					
					this.ActiveControl = FirstNameEdit;
				}
			}
		}

		/*
		 * OnKeyPress
		 */
		private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in any wired field saves through the same path as the Save button, passing
			// null event args.
			if(e.KeyChar == PelmeviaMembers.WT_KEY_ENTER)
				WtOkButton_Click(sender, null);
			else if(e.KeyChar == PelmeviaMembers.WT_KEY_ESCAPE)
			{
				this.DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/*
		 * DialogUser_Closing
		 */
		private void DialogUser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.DialogResult == DialogResult.Cancel)
			{
				// The work is done on a clone so the cancelled dialog does not write into m_User.
				// In Add mode the clone's text fields are blanked before the form values are
				// applied.
				WtUsers tempUser = m_User.Clone();

				if(m_Mode == UserMode.Add)
				{
					tempUser.FirstName = "";
					tempUser.LastName = "";
					tempUser.Manager = "";
					tempUser.UserLogon = "";
					tempUser.UserPassword = "";
					tempUser.Title = "";
					tempUser.Department = "";
				}

				tempUser.ClearDirty();
				GetDataFromForm(tempUser);

				tempUser.IsDirty();

				// In Update mode m_User is given to Retrieve, since WtOkButton_Click may already
				// have copied unsaved form values into it.
				if(m_Mode == UserMode.Update)
					m_User.Retrieve();
			}
		}

		/*
		 * PopulateComboFromUserTable
		 */		
		private void PopulateComboFromUserTable(ComboBox cb, string strField)
		{
			WtSqlSelect selectSql = new WtSqlSelect();

			selectSql.AddFromTable("users");
			selectSql.AddSelectColumn(strField);
			// The greater-than comparison with a single space keeps only values that sort after a
			// space, such as names starting with a letter, so empty entries are left out.
			// Duplicates are removed and the results are sorted.
			selectSql.AddWhereCriteria(strField, ">", " ");
			selectSql.AddWhereCriteria("company_id", "=", Members.CompanyID);
			selectSql.AddWhereCriteria("record_status", "=", 1);
			selectSql.Distinct = true;
			selectSql.SetOrderBy(strField);

			WtSqlResults results = selectSql.ExecuteSql();

			cb.Items.Clear();

			for(int i=0; i<results.GetRowCount(); i++)
			{
				cb.Items.Add(results.GetValueAsString(strField, i));
			}
		}

		
		/*
		 * ShowErrorMessage
		 */
		private void ShowErrorMessage(string strMsg)
		{
			MessageBox.Show(strMsg, "Users", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		/// <summary>
		/// The checks run in field order and stop at the first failure, which shows a message,
		/// focuses the bad field and selects its text.
		/// </summary>
		private bool ValidateUser()
		{				
			//First Name
			if(FirstNameEdit.Text.Length <= 0)
			{
				ShowErrorMessage("First Name");
				FirstNameEdit.Focus();
				FirstNameEdit.SelectAll();
				return false;
			}

			//Last Name
			if(LastNameEdit.Text.Length <= 0)
			{
				ShowErrorMessage("Last Name");
				LastNameEdit.Focus();
				LastNameEdit.SelectAll();
				return false;
			}

			//Username
			if(UserNameEdit.Text.Length <= 0)
			{
				ShowErrorMessage("Username");
				UserNameEdit.Focus();
				UserNameEdit.SelectAll();
				return false;
			}

			//Check for duplcate username
			WtSqlSelect selectSql = new WtSqlSelect();

			selectSql.AddFromTable("users");
			selectSql.AddSelectColumn("user_id");			

			//This makes sure we don't catch our own username
			if(m_Mode == UserMode.Update)
				selectSql.AddWhereCriteria("user_id", "<>", m_User.UserId);
			
			selectSql.AddWhereCriteria("user_logon", "=", UserNameEdit.Text);
			selectSql.AddWhereCriteria("record_status", "=", 1);

			WtSqlResults results = selectSql.ExecuteSql();

			if(results.GetRowCount() > 0)
			{
				ShowErrorMessage("Duplicate User Name");
				UserNameEdit.Focus();
				UserNameEdit.SelectAll();
				return false;
			}
				
			//Password
			if(UserPasswordEdit.Text.Length <= 0)
			{
				ShowErrorMessage("Password");
				UserPasswordEdit.Focus();
				UserPasswordEdit.SelectAll();
				return false;
			}
			
			return true;
		}

		/*
		 * ProcessDialogKey
		 */	
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool b = false;

			//Override the tab key/enter key behavior to go to the
			//Next tab index
			Pelmevia.Utility.UIHelpers.TabOrEnter(this.Controls, ref keyData);
	
			if (Keys.Escape == keyData)
			{
				this.DialogResult = DialogResult.Cancel;
				Close();
				b = true;
			}

			// Keys not handled here fall through to the standard dialog key processing.
			if (!b)
				b = base.ProcessDialogKey(keyData);

			return b;
		}
								
		/*
		 * WtHelpButton_Click
		 */
		private void WtHelpButton_Click(object sender, System.EventArgs e)
		{
			DialogUser_HelpRequested(null, null);
		}

		/*
		 * toolStripCancel_Click
		 */
		private void toolStripCancel_Click(object sender, System.EventArgs e)
		{			
			this.DialogResult = DialogResult.Cancel;
			Close();		
		}
				
		private void DialogUser_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			HelpForm.ShowHide("Manage_Users_Screen.htm", this);
		}
		
		private void ManangerCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
