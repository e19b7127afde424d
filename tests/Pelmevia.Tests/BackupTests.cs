/*
 * Back up and restore: Tools > Backup and Tools > Restore (DialogBackup) and the daily backup of
 * MainForm.UpdateHUD, against the SQL Server stand-in. Each test works on a database of its own,
 * dbTracker11, copied from dbTracker by BACKUP and RESTORE, with its backup folder (option 400) in
 * a folder of its own; a restore there leaves the shared dbTracker alone.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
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
	public class BackupTests : IDisposable
	{
		private const string OwnDatabase = "dbTracker11";
		private const string ConfirmRestore = "Restore: You are about to replace the existing database with a backup. Any changes since the backup will be lost. Are you sure you want to restore the database?";

		private readonly string m_sFolder;
		private readonly string m_sSavedName;
		private readonly string m_sSavedServer;

		public BackupTests()
		{
			Database.Connect();
			m_sFolder = Path.Combine(Path.GetTempPath(), Database.UniqueName("pelmevia-backups-"));
			Directory.CreateDirectory(m_sFolder);
			Assert.True(PelmeviaMisc.BackupDatabase("dbTracker", m_sFolder + @"\copy.bkp"));
			Assert.True(PelmeviaMisc.RestoreDatabase(OwnDatabase, m_sFolder + @"\copy.bkp"));

			// Members' caches are set directly: their setters would write the shared registry.
			m_sSavedName = (string)MembersField("m_sDatabaseName").GetValue(null);
			m_sSavedServer = (string)MembersField("m_sDatabaseServer").GetValue(null);
			MembersField("m_sDatabaseName").SetValue(null, OwnDatabase);
			WtDbConnectionMgr.DatabaseName = OwnDatabase;
			SetOption("400", m_sFolder);
		}

		public void Dispose()
		{
			Database.Connect();
			MembersField("m_sDatabaseName").SetValue(null, m_sSavedName);
			MembersField("m_sDatabaseServer").SetValue(null, m_sSavedServer);
			WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, "master", "DROP DATABASE [" + OwnDatabase + "]");
			Directory.Delete(m_sFolder, true);
		}

		[Fact]
		public void ABackupUnderAValidNameThenAChangeThenARestoreBringsTheOldRowsBack()
		{
			int nKept = (int)Database.NewUser().Insert().GetValueAsDecimal(0, 0);

			List<string> asShown = RunMenu("backupToolStripMenuItem_Click", new[] { "a/b", "before change" }, null);

			Assert.Equal(new[] { "Backup: Invalid file name", "Backup: Backup Complete" }, asShown);
			Assert.True(File.Exists(Path.Combine(m_sFolder, "before change.bkp")));
			Assert.Equal("before change.bkp", Database.Option("401").OptionValue);
			Assert.Equal(DateTime.Today, Database.Globals().LastUserBackup);

			Database.DeleteUser(nKept);
			int nAdded = (int)Database.NewUser().Insert().GetValueAsDecimal(0, 0);

			// The restore offers the name of the last backup (option 401); it is taken as offered.
			asShown = RunMenu("restoreToolStripMenuItem_Click", new string[] { null }, null);

			Assert.Equal(new[] { "(before change.bkp)", ConfirmRestore, "Restore: Restore Succeeded" }, asShown);
			Assert.True(UserExists(nKept));
			Assert.False(UserExists(nAdded));
		}

		[Fact]
		public void ARestoreIsRefusedWhileAnotherSessionUsesTheDatabase()
		{
			Assert.True(PelmeviaMisc.BackupDatabase(OwnDatabase, m_sFolder + @"\held.bkp"));
			int nAdded = (int)Database.NewUser().Insert().GetValueAsDecimal(0, 0);

			List<string> asShown;
			using (SqlConnection oOther = WtDbConnectionMgr.GetSqlConnection())
			{
				asShown = RunMenu("restoreToolStripMenuItem_Click", new[] { "held" }, null);
			}

			Assert.Equal(new[] { ConfirmRestore, "Restore: There are open connections to the database that this program can not close. You need to close them before the restore can proceed. Sometimes a computer reboot is needed to clear all open connections." }, asShown);
			Assert.True(UserExists(nAdded));
		}

		[Fact]
		public void ABackupIntoAMissingFolderFailsAndIsNeitherRecordedNorReportedAsMade()
		{
			SetOption("400", Path.Combine(m_sFolder, "missing"));
			SetOption("401", "last.bkp");
			WtGlobals oGlobals = Database.Globals();
			oGlobals.LastUserBackup = DateTime.Today.AddDays(-3);
			oGlobals.Update();

			List<string> asShown = RunMenu("backupToolStripMenuItem_Click", new[] { "nightly" }, null);

			Assert.Equal(new[] { "Backup: Backup Failed" }, asShown);
			Assert.Equal("last.bkp", Database.Option("401").OptionValue);
			Assert.Equal(DateTime.Today.AddDays(-3), Database.Globals().LastUserBackup);

			// The daily backup into that folder fails too, and no success is posted.
			WtAppOption oDaily = Database.Option("402");
			oDaily.Flag = true;
			oDaily.Update();
			oGlobals.LastAutoBackup = DateTime.Today.AddDays(-1);
			oGlobals.Update();
			string sNotes = HudTests.UpdateHud();

			Assert.Contains("Starting backup to: ", sNotes);
			Assert.DoesNotContain("Success!", sNotes);
		}

		[Fact]
		public void TheDailyBackupRunsOncePerDayWithItsSystemNotes()
		{
			WtAppOption oDaily = Database.Option("402");
			oDaily.Flag = true;
			oDaily.Update();
			WtGlobals oGlobals = Database.Globals();
			oGlobals.LastAutoBackup = DateTime.Today.AddDays(-1);
			oGlobals.Update();
			string sFile = Path.Combine(m_sFolder, "DailyBackup.bkp");
			string sTarget = m_sFolder + @"\DailyBackup.bkp";

			string sFirst = HudTests.UpdateHud();

			Assert.True(File.Exists(sFile));
			Assert.Equal(DateTime.Today, Database.Globals().LastAutoBackup.Date);
			Assert.Contains("Last daily backup on:  " + DateTime.Today.AddDays(-1).ToShortDateString(), sFirst);
			Assert.Contains("Starting backup to: " + sTarget, sFirst);
			Assert.Contains("Success!. Daily backup stored at: " + sTarget, sFirst);

			File.Delete(sFile);
			string sSecond = HudTests.UpdateHud();

			Assert.False(File.Exists(sFile));
			Assert.Contains("Last daily backup on:  " + DateTime.Today.ToShortDateString(), sSecond);
			Assert.DoesNotContain("Starting backup to:", sSecond);
		}

		[Fact]
		public void ARestoreWhoseProbeFailsReLinksTheUsersWithATypedAdministratorLoginAndPutsTheConnectionBack()
		{
			BackUpADatabaseWithoutTables("empty.bkp");
			string sConnection = WtDbConnectionMgr.ConnectionString;

			List<string> asShown = RunMenu("restoreToolStripMenuItem_Click", new[] { "empty.bkp" }, new[] { new[] { "sa", "<sa_password>" } });

			// The restored database has no globals table: the probe fails, the Windows login is
			// refused, the users are re-linked with the login typed at the prompt, and only the
			// version check after it finds the table missing.
			Assert.Equal(4, asShown.Count);
			Assert.Equal(ConfirmRestore, asShown[0]);
			Assert.Equal("Database Login", asShown[1]);
			Assert.Equal("Restore: Restore Succeeded", asShown[2]);
			Assert.StartsWith("Restore: Restore Failed exception: ", asShown[3]);
			Assert.Contains("globals", asShown[3]);
			Assert.Equal(sConnection, WtDbConnectionMgr.ConnectionString);
		}

		[Fact]
		public void WhenTheWindowsLoginCannotReLinkTheUsersTheRestoreAsksForAnAdministratorLoginUntilCancelled()
		{
			BackUpADatabaseWithoutTables("empty.bkp");
			// A server that drops every connection: the Windows login and any typed login fail on it.
			TcpListener oRefusing = new TcpListener(IPAddress.Loopback, 0);
			oRefusing.Start();
			Thread oDropper = new Thread(() =>
			{
				try
				{
					while (true)
					{
						oRefusing.AcceptTcpClient().Close();
					}
				}
				catch (SocketException)
				{
				}
			});
			oDropper.IsBackground = true;
			oDropper.Start();
			MembersField("m_sDatabaseServer").SetValue(null, "127.0.0.1," + ((IPEndPoint)oRefusing.LocalEndpoint).Port);
			try
			{
				List<string> asShown = RunMenu("restoreToolStripMenuItem_Click", new[] { "empty.bkp" }, new[] { new[] { "admin", "wrong" }, null });

				Assert.Equal(7, asShown.Count);
				Assert.Equal(new[]
				{
					ConfirmRestore,
					"Database Login",
					"Incorrect login name or password: The login name and password you supplied are incorrect.",
					"Database Login",
					"Database Restore Incomplete: You have not supplied the correct rights to finish restoring the database. The next time you run the application it may not connect.",
					"Restore: Restore Failed. Make sure the file name is exact and the extension is included. For instance if the file name is backup.bkp, the .bkp must be included. Do not include any path to the file."
				}, asShown.Take(6));
				Assert.StartsWith("Restore: Restore Failed exception: ", asShown[6]);
			}
			finally
			{
				oRefusing.Stop();
			}
		}

		#region Helpers

		private static FieldInfo MembersField(string sName)
		{
			return typeof(Members).GetField(sName, BindingFlags.NonPublic | BindingFlags.Static);
		}

		private static void SetOption(string sCode, string sValue)
		{
			WtAppOption oOption = Database.Option(sCode);
			oOption.OptionValue = sValue;
			oOption.Update();
		}

		private static bool UserExists(int nUserId)
		{
			WtUsers oUser = new WtUsers();
			oUser.AddKeyField("user_id");
			oUser.UserId = nUserId;
			return oUser.Retrieve();
		}

		/// <summary>
		/// A backup file in the test folder of a database that holds none of the program's tables.
		/// </summary>
		private void BackUpADatabaseWithoutTables(string sFile)
		{
			string sEmpty = OwnDatabase + "e";
			WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, "master", "CREATE DATABASE [" + sEmpty + "]");
			try
			{
				Assert.True(PelmeviaMisc.BackupDatabase(sEmpty, m_sFolder + @"\" + sFile));
			}
			finally
			{
				WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, "master", "DROP DATABASE [" + sEmpty + "]");
			}
		}

		/// <summary>
		/// Runs a menu handler of MainForm and answers the windows it opens the way a user does:
		/// DialogBackup gets the next name of asNames typed in (null: the offered name, recorded in
		/// brackets) and its button clicked, and is cancelled when the names are used up; each
		/// message box is recorded as "caption: text" and answered Yes or OK; each DatabaseLogin is
		/// recorded, gets the next login and password of aasLogins, or is cancelled on null.
		/// </summary>
		private static List<string> RunMenu(string sHandler, string[] asNames, string[][] aasLogins)
		{
			Queue<string> qNames = new Queue<string>(asNames);
			Queue<string[]> qLogins = new Queue<string[]>(aasLogins ?? new string[0][]);
			List<string> asShown = new List<string>();
			UiThread.Run(() =>
			{
				using (MainForm oMain = new MainForm())
				{
					HashSet<Form> oAnswered = new HashSet<Form>();
					bool bBusy = false;
					System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
					oTimer.Interval = 200;
					oTimer.Tick += (s, e) =>
					{
						Form[] aoOpen = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != oMain).ToArray();
						foreach (Form oForm in aoOpen)
						{
							if (oForm.GetType().Name == "MessageBoxForm" && oAnswered.Add(oForm))
							{
								asShown.Add(oForm.Text + ": " + Field<string>(oForm, "msgbox_text"));
								oForm.DialogResult = Field<MessageBoxButtons>(oForm, "msgbox_buttons") == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
							}
							else if (oForm is DatabaseLogin && oAnswered.Add(oForm))
							{
								asShown.Add(oForm.Text);
								string[] asLogin = qLogins.Count > 0 ? qLogins.Dequeue() : null;
								if (asLogin == null)
								{
									oForm.DialogResult = DialogResult.Cancel;
									continue;
								}
								((DatabaseLogin)oForm).tbLogin.Text = asLogin[0];
								((DatabaseLogin)oForm).tbPassword.Text = asLogin[1];
								oForm.DialogResult = DialogResult.OK;
							}
							else if (oForm is DialogBackup && !bBusy && oForm.DialogResult == DialogResult.None && aoOpen.Length == 1)
							{
								if (qNames.Count == 0)
								{
									oForm.Close();
									continue;
								}
								string sName = qNames.Dequeue();
								TextBox tbLocation = Field<TextBox>(oForm, "tbLocation");
								if (sName == null)
								{
									asShown.Add("(" + tbLocation.Text + ")");
								}
								else
								{
									tbLocation.Text = sName;
								}
								ToolStripButton oButton = Field<ToolStripButton>(oForm, "toolStripBackup");
								bBusy = true;
								oForm.BeginInvoke(new Action(() =>
								{
									oButton.PerformClick();
									bBusy = false;
								}));
							}
						}
					};
					oTimer.Start();
					typeof(MainForm).GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oMain, new object[] { null, EventArgs.Empty });
					oTimer.Stop();
				}
			});
			return asShown;
		}

		#endregion
	}
}
