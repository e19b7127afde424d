/*
 * Tests of Manage Users (DialogSecurity with UserNode and DialogUser), System Options
 * (DialogOptions) and the lock-out guard (SecurityRules), opened the way MainForm opens them and
 * answered the way a user does: each window that opens is handled by the next step of a script.
 * Users, privileges and option values the tests change are removed or put back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Security;
using Pelmevia.TemplateManager;
using Pelmevia.Utility;
using Xunit;
using static Pelmevia.Tests.Fields;

namespace Pelmevia.Tests
{
	[Collection(Database.Collection)]
	public class SecurityTests : IDisposable
	{
		/// <summary>
		/// These are the ids of users this test added; Dispose deletes their privilege rows first
		/// and then the users.
		/// </summary>
		private readonly List<int> m_anUsers = new List<int>();
		/// <summary>
		/// These are captured when the test instance is built, which xUnit does for each test, and
		/// Dispose puts them back because tests change these statics.
		/// </summary>
		private readonly WtSecurity m_OldSecurity = Members.EmployeeSecurity;
		private readonly int m_nOldEmployee = Members.LoggedInEmployee;

		public SecurityTests()
		{
			Database.Connect();
		}

		public void Dispose()
		{
			Members.EmployeeSecurity = m_OldSecurity;
			Members.LoggedInEmployee = m_nOldEmployee;
			foreach (int nUserId in m_anUsers)
			{
				Database.Delete("user_privileges", "user_id", nUserId);
				Database.DeleteUser(nUserId);
			}
		}

		#region Helpers

		/// <summary>
		/// One window the script waits for and what is done with it.
		/// </summary>
		private class Step
		{
			/// <summary>
			/// Decides whether the newest window is the one this step waits for.
			/// </summary>
			public Func<Form, bool> Match;
			/// <summary>
			/// Runs on the UI thread once the step has matched, and may open further windows.
			/// </summary>
			public Action<Form> Act;
		}

		private static Step On<T>(Action<T> oAct) where T : Form
		{
			// Matches any form of type T or of a type derived from it, and hands it to oAct typed
			// as T.
			return new Step { Match = f => f is T, Act = f => oAct((T)f) };
		}

		/// <summary>
		/// A message box: its text is added to asShown and it is answered with eAnswer.
		/// </summary>
		private static Step Message(List<string> asShown, DialogResult eAnswer)
		{
			// The message box is recognised by its type name, MessageBoxForm. Its text comes from
			// the private msgbox_text field, and setting DialogResult closes the modal box with
			// that answer.
			return new Step
			{
				Match = f => f.GetType().Name == "MessageBoxForm",
				Act = f =>
				{
					asShown.Add(Field<string>(f, "msgbox_text"));
					f.DialogResult = eAnswer;
				}
			};
		}

		/// <summary>
		/// Calls MainForm's toolbar handler sHandler and runs the steps, in order, on the newest
		/// window each time it matches the next step. Actions run from the message loop, so a
		/// window they open is answered by the following steps. Returns how many steps ran.
		/// </summary>
		private static int Run(string sHandler, params Step[] aSteps)
		{
			// nDone counts the matched steps. Tests compare it with the number of steps to show
			// that the script ran to the end.
			int nDone = 0;
			UiThread.Run(() =>
			{
				using (MainForm oMain = new MainForm())
				using (Timer oTimer = new Timer())
				{
					// Past this point each tick closes the newest window, so a stalled script lets
					// the handler return instead of hanging the test.
					DateTime dtGiveUp = DateTime.Now.AddSeconds(60);
					// bBusy is true while a step's action is queued, so the same window cannot be
					// matched to the next step before that action has run.
					bool bBusy = false;
					oTimer.Interval = 150;
					oTimer.Tick += delegate
					{
						// Steps look at the newest visible window other than the main form.
						// Windows that match no step are left open until the time runs out.
						Form oTop = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f != oMain);
						if (oTop == null || bBusy)
						{
							return;
						}
						if (DateTime.Now > dtGiveUp)
						{
							oTop.Close();
							return;
						}
						if (nDone < aSteps.Length && aSteps[nDone].Match(oTop))
						{
							Step oStep = aSteps[nDone++];
							bBusy = true;
							// BeginInvoke runs the action from the message loop rather than inside
							// the tick. bBusy is cleared before Act because Act may block in a
							// modal window's loop, and the ticks must go on to answer that window.
							// In the deactivate test, the dialog's Delete click opens the
							// confirmation box. The next tick matches that box to the Message step
							// and answers Yes, the click returns, and the dialog, now newest
							// again, matches the third step.
							oTop.BeginInvoke((Action)(() => { bBusy = false; oStep.Act(oTop); }));
						}
					};
					oTimer.Start();
					// The handler is found as a non-public instance method and called with the
					// main form as sender. It returns only when its windows have closed.
					typeof(MainForm).GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oMain, new object[] { oMain, EventArgs.Empty });
					oTimer.Stop();
				}
			});
			return nDone;
		}

		private static void Click(Form oForm, string sButton)
		{
			Field<ToolStripButton>(oForm, sButton).PerformClick();
		}

		/// <summary>
		/// Selects the user's node in Manage Users as a click in the tree would.
		/// </summary>
		private static UserNode SelectUser(DialogSecurity oDialog, int nUserId)
		{
			TreeView oTree = Field<TreeView>(oDialog, "UsersTreeView");
			// Single throws unless exactly one node belongs to the user. Setting SelectedNode
			// raises the tree's selection events, as a click would.
			UserNode oNode = oTree.Nodes.Cast<UserNode>().Single(n => n.m_User.UserId == nUserId);
			oTree.SelectedNode = oNode;
			return oNode;
		}

		/// <summary>
		/// Ticks or unticks the privilege in the list of the selected user.
		/// </summary>
		private static void Tick(DialogSecurity oDialog, string sCode, bool bChecked)
		{
			ArrayList alPrivileges = Field<ArrayList>(oDialog, "m_alPrivileges");
			// The index in the private m_alPrivileges list is used as the index in the checked
			// list box, so the two must list privileges in the same order. A missing code gives
			// -1, and SetItemChecked then throws.
			int nIndex = alPrivileges.Cast<WtSecurityPrivileges>().ToList().FindIndex(p => p.SecurityCode == sCode);
			Field<CheckedListBox>(oDialog, "PrivilegesListBox").SetItemChecked(nIndex, bChecked);
		}

		private static void Fill(DialogUser oDialog, string sFirst, string sLast, string sLogon, string sPassword)
		{
			Field<TextBox>(oDialog, "FirstNameEdit").Text = sFirst;
			Field<TextBox>(oDialog, "LastNameEdit").Text = sLast;
			// UserNameEdit is reachable directly; the other boxes are reached through Field.
			oDialog.UserNameEdit.Text = sLogon;
			Field<TextBox>(oDialog, "UserPasswordEdit").Text = sPassword;
		}

		/// <summary>
		/// An active users row of the test with the given privileges.
		/// </summary>
		private WtUsers AddUser(params string[] asCodes)
		{
			WtUsers oUser = Database.NewUser();
			oUser.RecordStatus = (int)WtDbConst.RecordStatus.ACTIVE;
			// The copy test checks this title.
			oUser.Title = "Pharmacist";
			// The id is recorded before any privilege row is written, so Dispose removes the user
			// even if a later insert fails.
			oUser.UserId = (int)oUser.Insert().GetValueAsDecimal(0, 0);
			m_anUsers.Add(oUser.UserId);
			foreach (string sCode in asCodes)
			{
				WtUserPrivileges oPrivilege = new WtUserPrivileges();
				oPrivilege.UserId = oUser.UserId;
				oPrivilege.SecurityCode = sCode;
				oPrivilege.RecordStatus = 1;
				oPrivilege.Insert();
			}
			return oUser;
		}

		private static string[] Privileges(int nUserId)
		{
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("user_privileges");
			oSelect.AddSelectColumn("security_code");
			oSelect.AddWhereCriteria("user_id", "=", nUserId);
			oSelect.AddWhereCriteria("record_status", "=", 1);
			WtSqlResults oResults = oSelect.ExecuteSql();
			// Returns only active privilege codes, sorted so that assertions do not depend on row
			// order.
			return Enumerable.Range(0, oResults.GetRowCount()).Select(i => oResults.GetValueAsString(0, i)).OrderBy(s => s).ToArray();
		}

		private static WtUsers ReadUser(string sColumn, object oValue)
		{
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("users");
			oSelect.AddSelectColumn("*");
			if (oValue is int)
			{
				oSelect.AddWhereCriteria(sColumn, "=", (int)oValue);
			}
			else
			{
				oSelect.AddWhereCriteria(sColumn, "=", (string)oValue);
			}
			WtSqlResults oResults = oSelect.ExecuteSql();
			// Returns null unless exactly one row matches.
			return oResults.GetRowCount() == 1 ? WtUsers.PopulateObject(oResults, 0) : null;
		}

		private static void WriteOption(string sCode, bool bFlag, string sValue)
		{
			// The current row is read first, so only the flag and the value change.
			WtAppOption oOption = Database.Option(sCode);
			oOption.Flag = bFlag;
			oOption.OptionValue = sValue;
			oOption.Update();
		}

		#endregion

		#region Manage Users

		[Fact]
		public void PrivilegesTickedInManageUsersAreSavedOnOKAndTheLoggedInUsersRightsAreRefreshed()
		{
			WtUsers oUser = AddUser("reports");
			// The logged-in user and the security are set to the new user, so the refresh after OK
			// can be observed.
			Members.LoggedInEmployee = oUser.UserId;
			Members.EmployeeSecurity = new WtSecurity(oUser.UserId);
			Assert.False(Members.EmployeeSecurity.HasPrivilege("edit_drug"));
			bool bListedTicked = false;

			int nDone = Run("toolUsers_Click", On<DialogSecurity>(d =>
			{
				SelectUser(d, oUser.UserId);
				CheckedListBox oList = Field<CheckedListBox>(d, "PrivilegesListBox");
				// The list shows privileges by display name, so the stored code reports appears
				// ticked as View Reports.
				bListedTicked = oList.CheckedItems.Cast<string>().SequenceEqual(new[] { "View Reports" });
				Tick(d, "edit_drug", true);
				Tick(d, "reports", false);
				Click(d, "toolStripButtonOK");
			}));

			Assert.Equal(1, nDone);
			Assert.True(bListedTicked);
			Assert.Equal(new[] { "edit_drug" }, Privileges(oUser.UserId));
			Assert.True(Members.EmployeeSecurity.HasPrivilege("edit_drug"));
			Assert.False(Members.EmployeeSecurity.HasPrivilege("reports"));
		}

		[Fact]
		public void TakingSecurityFromTheLastHolderWhileLoginIsRequiredIsRefusedAndNothingIsSaved()
		{
			WtUsers oUser = AddUser("security", "reports");
			WtAppOption oLogin = Database.Option("100");
			// Super-user security lets the dialog be used to remove security from everyone who
			// holds it.
			Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
			List<string> asShown = new List<string>();
			List<int> anHolders = new List<int>();
			bool bEditsKept = false;
			try
			{
				int nDone = Run("toolUsers_Click",
					On<DialogSecurity>(d =>
					{
						// Security comes off every listed user who has it, the test's user among them.
						foreach (UserNode oNode in Field<TreeView>(d, "UsersTreeView").Nodes)
						{
							if (oNode.m_Security.HasPrivilege("security"))
							{
								anHolders.Add(oNode.m_User.UserId);
								SelectUser(d, oNode.m_User.UserId);
								Tick(d, "security", false);
							}
						}
						SelectUser(d, oUser.UserId);
						Tick(d, "reports", false);
						// Option 100's flag is turned on from inside the dialog just before OK,
						// keeping its value. The finally block restores both the flag and the
						// value as they were read at the start.
						WriteOption("100", true, oLogin.OptionValue);
						// OK is refused with a message that the second step answers. The dialog is
						// still open afterwards and matches the third step.
						Click(d, "toolStripButtonOK");
					}),
					Message(asShown, DialogResult.OK),
					On<DialogSecurity>(d =>
					{
						// The dialog stays open with the edits, for the user to review.
						SelectUser(d, oUser.UserId);
						// The reports tick removed before OK must still be off, which shows the
						// edits were kept on screen even though they were not saved.
						bEditsKept = !Field<CheckedListBox>(d, "PrivilegesListBox").CheckedItems.Cast<string>().Contains("View Reports");
						Click(d, "toolStripButtonCancel");
					}));

				Assert.Equal(3, nDone);
			}
			finally
			{
				WriteOption("100", oLogin.Flag, oLogin.OptionValue);
			}

			Assert.True(bEditsKept);
			Assert.Contains(oUser.UserId, anHolders);
			Assert.Single(asShown);
			Assert.StartsWith("Note: No changes have been saved.", asShown[0]);
			// The database still holds both privileges for the user, and security for every former
			// holder.
			Assert.Equal(new[] { "reports", "security" }, Privileges(oUser.UserId));
			Assert.All(anHolders, n => Assert.Contains("security", Privileges(n)));
		}

		[Fact]
		public void AddUserRefusesMissingNamesAndADuplicateLogonThenSavesTheUserWithAnEncryptedPassword()
		{
			WtUsers oExisting = AddUser();
			string sLogon = Database.UniqueName("add-");
			List<string> asShown = new List<string>();
			bool bListed = false;

			int nDone = Run("toolUsers_Click",
				On<DialogSecurity>(d => Click(d, "toolStripButtonAddUser")),
				On<DialogUser>(u =>
				{
					// The first attempt has an empty first name and is refused with the message
					// First Name; the dialog stays open for the next step.
					Fill(u, "", "Added", sLogon, "pw-1");
					Click(u, "toolStripSave");
				}),
				Message(asShown, DialogResult.OK),
				On<DialogUser>(u =>
				{
					// The second attempt reuses an existing logon and gets Duplicate User Name.
					Fill(u, "Ann", "Added", oExisting.UserLogon, "pw-1");
					Click(u, "toolStripSave");
				}),
				Message(asShown, DialogResult.OK),
				On<DialogUser>(u =>
				{
					// Only the logon changes for the third attempt. The first name Ann and the
					// password stay from the second fill, and the save returns to Manage Users.
					u.UserNameEdit.Text = sLogon;
					Click(u, "toolStripSave");
				}),
				On<DialogSecurity>(d =>
				{
					// The new node is expected with the text last name, a comma, then first name.
					bListed = Field<TreeView>(d, "UsersTreeView").Nodes.Cast<UserNode>().Any(n => n.m_User.UserLogon == sLogon && n.Text == "Added, Ann");
					Click(d, "toolStripButtonCancel");
				}));

			WtUsers oAdded = ReadUser("user_logon", sLogon);
			if (oAdded != null)
			{
				// The user is added to cleanup before the assertions, so it is removed even when
				// one of them fails.
				m_anUsers.Add(oAdded.UserId);
			}
			Assert.Equal(7, nDone);
			Assert.Equal(new[] { "First Name", "Duplicate User Name" }, asShown);
			Assert.True(bListed);
			Assert.Equal("Ann", oAdded.FirstName);
			Assert.Equal((int)WtDbConst.RecordStatus.ACTIVE, oAdded.RecordStatus);
			// Read through WtUsers, the password is the typed text, while the raw column read next
			// must differ from it.
			Assert.Equal("pw-1", oAdded.UserPassword);
			WtSqlSelect oStored = new WtSqlSelect();
			oStored.AddFromTable("users");
			oStored.AddSelectColumn("user_password");
			oStored.AddWhereCriteria("user_id", "=", oAdded.UserId);
			Assert.NotEqual("pw-1", oStored.ExecuteSql().GetValueAsString(0, 0));
		}

		[Fact]
		public void UpdateUserSavesTheChangedNamesAndStatus()
		{
			WtUsers oUser = AddUser();

			int nDone = Run("toolUsers_Click",
				On<DialogSecurity>(d =>
				{
					SelectUser(d, oUser.UserId);
					Click(d, "toolStripButtonUpdateUser");
				}),
				On<DialogUser>(u =>
				{
					Field<TextBox>(u, "FirstNameEdit").Text = "Adele";
					// Status index 1 is expected to be saved as record status 2, with the logon
					// left as it was.
					Field<ComboBox>(u, "StatusCombo").SelectedIndex = 1;
					Click(u, "toolStripSave");
				}),
				On<DialogSecurity>(d => Click(d, "toolStripButtonCancel")));

			WtUsers oSaved = ReadUser("user_id", oUser.UserId);
			Assert.Equal(3, nDone);
			Assert.Equal("Adele", oSaved.FirstName);
			Assert.Equal(oUser.UserLogon, oSaved.UserLogon);
			Assert.Equal(2, oSaved.RecordStatus);
		}

		[Fact]
		public void CopyUserMakesANewUserWithTheSameTitleAndPrivileges()
		{
			WtUsers oSource = AddUser("edit_drug", "reports");
			string sLogon = Database.UniqueName("copy-");

			int nDone = Run("toolUsers_Click",
				On<DialogSecurity>(d =>
				{
					SelectUser(d, oSource.UserId);
					Click(d, "toolStripButtonCopyUser");
				}),
				On<DialogUser>(u =>
				{
					Fill(u, "Cora", "Copied", sLogon, "pw-2");
					Click(u, "toolStripSave");
				}),
				On<DialogSecurity>(d => Click(d, "toolStripButtonCancel")));

			WtUsers oCopy = ReadUser("user_logon", sLogon);
			if (oCopy != null)
			{
				m_anUsers.Add(oCopy.UserId);
			}
			Assert.Equal(3, nDone);
			// The copy gets its own id plus the source's title and privileges, and the source
			// keeps its privileges.
			Assert.NotEqual(oSource.UserId, oCopy.UserId);
			Assert.Equal("Pharmacist", oCopy.Title);
			Assert.Equal("pw-2", oCopy.UserPassword);
			Assert.Equal(new[] { "edit_drug", "reports" }, Privileges(oCopy.UserId));
			Assert.Equal(new[] { "edit_drug", "reports" }, Privileges(oSource.UserId));
		}

		[Fact]
		public void DeactivateUserMarksTheUserDeletedAndDropsThePrivilegesOnOK()
		{
			WtUsers oUser = AddUser("reports");
			Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
			List<string> asShown = new List<string>();

			int nDone = Run("toolUsers_Click",
				On<DialogSecurity>(d =>
				{
					SelectUser(d, oUser.UserId);
					Click(d, "toolStripButtonDeleteUser");
				}),
				Message(asShown, DialogResult.Yes),
				On<DialogSecurity>(d => Click(d, "toolStripButtonOK")));

			WtUsers oSaved = ReadUser("user_id", oUser.UserId);
			Assert.Equal(3, nDone);
			Assert.Equal(new[] { "Are you sure you want to deactivate the selected user?" }, asShown);
			// After Yes and then OK, the user is marked deleted, its logon is changed and its
			// privileges are gone.
			Assert.Equal((int)WtDbConst.RecordStatus.DELETED, oSaved.RecordStatus);
			Assert.NotEqual(oUser.UserLogon, oSaved.UserLogon);
			Assert.Empty(Privileges(oUser.UserId));
		}

		[Fact]
		public void ADeactivationIsStillSavedWhenAnotherUserIsCopiedBeforeOK()
		{
			WtUsers oUser = AddUser("reports");
			WtUsers oSource = AddUser("edit_drug");
			Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
			string sLogon = Database.UniqueName("copy-");
			List<string> asShown = new List<string>();

			int nDone = Run("toolUsers_Click",
				On<DialogSecurity>(d =>
				{
					SelectUser(d, oUser.UserId);
					Click(d, "toolStripButtonDeleteUser");
				}),
				Message(asShown, DialogResult.Yes),
				On<DialogSecurity>(d =>
				{
					SelectUser(d, oSource.UserId);
					// A copy made between the deactivation and OK must not drop the pending
					// deactivation.
					Click(d, "toolStripButtonCopyUser");
				}),
				On<DialogUser>(u =>
				{
					Fill(u, "Cora", "Copied", sLogon, "pw-3");
					Click(u, "toolStripSave");
				}),
				On<DialogSecurity>(d => Click(d, "toolStripButtonOK")));

			WtUsers oCopy = ReadUser("user_logon", sLogon);
			if (oCopy != null)
			{
				m_anUsers.Add(oCopy.UserId);
			}
			Assert.Equal(5, nDone);
			Assert.Equal((int)WtDbConst.RecordStatus.DELETED, ReadUser("user_id", oUser.UserId).RecordStatus);
			Assert.Empty(Privileges(oUser.UserId));
		}

		[Fact]
		public void DeactivateIsRefusedWithoutAdminAndForTheLoggedInUser()
		{
			WtUsers oClerk = AddUser("reports");
			WtUsers oAdmin = AddUser("admin");
			List<string> asShown = new List<string>();

			// The clerk has no admin privilege, so the first delete is refused.
			Members.EmployeeSecurity = new WtSecurity(oClerk.UserId);
			int nDone = Run("toolUsers_Click",
				On<DialogSecurity>(d =>
				{
					SelectUser(d, oAdmin.UserId);
					Click(d, "toolStripButtonDeleteUser");
				}),
				Message(asShown, DialogResult.OK),
				On<DialogSecurity>(d =>
				{
					// Security is switched to the selected admin's own, so the second delete
					// targets the current user and is refused.
					Members.EmployeeSecurity = new WtSecurity(oAdmin.UserId);
					Click(d, "toolStripButtonDeleteUser");
				}),
				Message(asShown, DialogResult.OK),
				On<DialogSecurity>(d => Click(d, "toolStripButtonOK")));

			Assert.Equal(5, nDone);
			Assert.Equal(new[] { "User needs administrative privileges to complete this operation.", "Cannot deactivate the current logged in user." }, asShown);
			Assert.Equal((int)WtDbConst.RecordStatus.ACTIVE, ReadUser("user_id", oAdmin.UserId).RecordStatus);
			// Neither refusal saved anything: the admin stays active and keeps its privilege.
			Assert.Equal(new[] { "admin" }, Privileges(oAdmin.UserId));
		}

		#endregion

		#region Options

		private static TreeNode Option(DialogOptions oDialog, string sCode)
		{
			TreeView oTree = Field<TreeView>(oDialog, "OptionsTree");
			// Top-level nodes hold the option nodes. Each option node is matched by its private
			// sCode field, and Single needs exactly one match.
			return oTree.Nodes.Cast<TreeNode>().SelectMany(r => r.Nodes.Cast<TreeNode>()).Single(n => Field<string>(n, "sCode") == sCode);
		}

		/// <summary>
		/// Selects the option and types sValue into its text box.
		/// </summary>
		private static void Type(DialogOptions oDialog, string sCode, string sValue)
		{
			// Selecting the node first makes the Value box edit that option.
			Field<TreeView>(oDialog, "OptionsTree").SelectedNode = Option(oDialog, sCode);
			Field<TextBox>(oDialog, "Value").Text = sValue;
		}

		[Fact]
		public void OptionsAreSavedOnOKWithCodes6And13And302Clamped()
		{
			string[] asCodes = { "6", "13", "302" };
			// The old rows are kept so that finally can write back each flag and value.
			Dictionary<string, WtAppOption> htOld = asCodes.ToDictionary(s => s, Database.Option);
			try
			{
				int nDone = Run("toolOptions_Click", On<DialogOptions>(o =>
				{
					Type(o, "6", "9");
					Type(o, "13", "50");
					Type(o, "302", "x");
					Click(o, "toolStripButtonOK");
				}));

				Assert.Equal(1, nDone);
				// With 9, 50 and x typed, the saved values are 4, 100 and 25.
				Assert.Equal("4", Database.Option("6").OptionValue);
				Assert.Equal("100", Database.Option("13").OptionValue);
				Assert.Equal("25", Database.Option("302").OptionValue);
			}
			finally
			{
				foreach (WtAppOption oOld in htOld.Values)
				{
					WriteOption(oOld.Code, oOld.Flag, oOld.OptionValue);
				}
			}
		}

		[Fact]
		public void APasswordOptionNeverSelectedIsSavedOnOKAsItWasStored()
		{
			// A code made from the clock's ticks modulo 100000000, prefixed with pw, creates a new
			// option row.
			string sCode = "pw" + DateTime.Now.Ticks % 100000000;
			WtAppOption oOption = new WtAppOption();
			oOption.Code = sCode;
			oOption.Type = "password";
			oOption.Name = "Mail Password";
			// The value is stored encrypted and is never selected in the dialog. OK must leave it
			// as stored, so decrypting gives the original text, which a second encryption would
			// change.
			oOption.OptionValue = PelmeviaCrypt.Encrypt("pw-opt");
			oOption.OptionSection = "Administration";
			oOption.RecordStatus = 1;
			oOption.CompanyId = 1;
			oOption.MaxLength = 20;
			oOption.Insert();
			try
			{
				int nDone = Run("toolOptions_Click", On<DialogOptions>(o => Click(o, "toolStripButtonOK")));

				Assert.Equal(1, nDone);
				Assert.Equal("pw-opt", PelmeviaCrypt.Decrypt(Database.Option(sCode).OptionValue));
			}
			finally
			{
				Database.Delete("app_options", "code", sCode);
			}
		}

		[Fact]
		public void OKWhileTheDatabaseCannotBeReachedKeepsTheOptionsOpen()
		{
			string sConnection = WtDbConnectionMgr.ConnectionString;
			Exception oUnhandled = null;
			try
			{
				int nDone = Run("toolOptions_Click",
					On<DialogOptions>(o =>
					{
						// Port 1 on the local machine with a two-second timeout makes the save
						// fail quickly while the dialog is open.
						WtDbConnectionMgr.ConnectionString = "Data Source=127.0.0.1,1;Connect Timeout=2";
						try
						{
							// Anything thrown out of the OK click is kept, so the test can assert
							// that nothing escaped.
							Click(o, "toolStripButtonOK");
						}
						catch (Exception ex)
						{
							oUnhandled = ex;
						}
					}),
					On<DialogOptions>(o => Click(o, "toolStripButtonCancel")));

				// The second step can only match if the options window is still open after the
				// failed OK.
				Assert.Equal(2, nDone);
				Assert.Null(oUnhandled);
			}
			finally
			{
				// The working connection string is put back even if an assertion fails.
				WtDbConnectionMgr.ConnectionString = sConnection;
			}
		}

		[Fact]
		public void TurningLoginRequiredOnWhileNobodyHoldsSecurityIsRefused()
		{
			WtAppOption oLogin = Database.Option("100");
			WtSqlSelect oHolders = new WtSqlSelect();
			oHolders.AddFromTable("user_privileges");
			oHolders.AddSelectColumn("user_id");
			oHolders.AddWhereCriteria("security_code", "=", "security");
			oHolders.AddWhereCriteria("record_status", "=", 1);
			// Precondition: no active user_privileges row holds security.
			Assert.Equal(0, oHolders.ExecuteSql().GetRowCount());
			List<string> asShown = new List<string>();
			try
			{
				int nDone = Run("toolOptions_Click",
					On<DialogOptions>(o =>
					{
						Field<TreeView>(o, "OptionsTree").SelectedNode = Option(o, "100");
						// Ticking the on/off check for option 100 and pressing OK must be refused
						// with a message, leaving the stored flag unchanged.
						Field<CheckBox>(o, "OnOffCheck").Checked = true;
						Click(o, "toolStripButtonOK");
					}),
					Message(asShown, DialogResult.OK));

				Assert.Equal(2, nDone);
				Assert.Single(asShown);
				Assert.StartsWith("Note: No changes have been saved.", asShown[0]);
				Assert.Equal(oLogin.Flag, Database.Option("100").Flag);
			}
			finally
			{
				WriteOption("100", oLogin.Flag, oLogin.OptionValue);
			}
		}

		#endregion
	}
}
