/*
 * Log in: MainForm.Login with the WtLogin dialog, answered the way a user does, against a users
 * row the test adds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.TemplateManager;
using Xunit;

namespace Pelmevia.Tests
{
	/// <summary>
	/// Tests sharing the Database collection do not run in parallel with one another, so the users
	/// rows and the static login state in Members that they touch are not raced.
	/// </summary>
	[Collection(Database.Collection)]
	public class LoginTests
	{
		public LoginTests()
		{
			Database.Connect();
		}

		[Fact]
		public void AWrongPasswordIsRefusedWithTheProgramsMessageAndTheRightOneLogsTheUserIn()
		{
			WtUsers oUser = Database.NewUser();
			oUser.RecordStatus = (int)WtDbConst.RecordStatus.ACTIVE;
			// The id Insert hands back is what Login must leave in Members, and what the finally
			// block deletes.
			int nUserId = (int)oUser.Insert().GetValueAsDecimal(0, 0);
			try
			{
				List<string> asShown = new List<string>();
				bool bLoggedIn = false;
				string sTitle = "";
				UiThread.Run(() =>
				{
					using (MainForm oMain = new MainForm())
					{
						// Types into each window that opens: first a wrong password, then the right one.
						Timer oTimer = new Timer();
						oTimer.Interval = 200;
						oTimer.Tick += (s, e) =>
						{
							// ToArray takes a snapshot, since closing a form changes
							// Application.OpenForms while it is being walked.
							foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != oMain).ToArray())
							{
								asShown.Add(oForm.Text);
								WtLogin oLogin = oForm as WtLogin;
								if (oLogin == null)
								{
									oForm.Close();
									continue;
								}
								oLogin.tbUser.Text = oUser.UserLogon;
								TextBox tbPassword = (TextBox)typeof(WtLogin).GetField("tbPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oLogin);
								// asShown.Count is 1 only for the first Log In window; the second
								// one comes after "Invalid Login", at count 3, and gets the right
								// password.
								tbPassword.Text = asShown.Count == 1 ? "wrong" : "secret";
								oLogin.DialogResult = DialogResult.OK;
							}
						};
						oTimer.Start();
						// Login is non-public, so it is called by reflection; the timer's ticks
						// answer its dialogs while it waits on them.
						bLoggedIn = (bool)typeof(MainForm).GetMethod("Login", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oMain, null);
						oTimer.Stop();
						sTitle = oMain.Text;
					}
				});

				Assert.True(bLoggedIn);
				Assert.Equal(new[] { "Log In", "Invalid Login", "Log In" }, asShown);
				Assert.Equal(nUserId, Members.LoggedInEmployee);
				Assert.Equal(nUserId, Members.EmployeeSecurity.GetUserID());
				Assert.Equal("PelmeviaLabeler db Tracker - (Tester, Ada)", sTitle);
			}
			finally
			{
				Database.DeleteUser(nUserId);
			}
		}
	}
}
