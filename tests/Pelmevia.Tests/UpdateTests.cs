/*
 * Updates and downloads: the update check of Tools > Check for Program Updates, the NDC database
 * download of the notice window (WindowExternal.OnNewDB with FileDownloader, the Progress window
 * and the installer run), its failure, and the vendor pages opened in the browser. Each test starts
 * its own update server stand-in (stubs/UpdateServer) on a free loopback port, serving a folder of
 * its own, and makes it the default proxy, as http_proxy does for the program. The installer and
 * browser stand-ins write their records to files of the test's own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using NDDFInstallStandIn;
using Pelmevia.Security;
using Pelmevia.TemplateManager;
using Pelmevia.Util.HTTPDownload;
using UpdateServerStandIn;
using Xunit;
using static Pelmevia.Tests.Fields;

namespace Pelmevia.Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own server, folder and
	/// record file from the constructor, and Dispose takes them down again.
	/// </summary>
	[Collection(Database.Collection)]
	public class UpdateTests : IDisposable
	{
		private const string m_sInstallerUrl = "http://dl.vendor.example/files/NDDFInstallV2.exe";
		/// <summary>
		/// The unique names keep tests from sharing a served folder or a record file;
		/// WaitForRecords polls m_sRecord, and Dispose deletes both.
		/// </summary>
		private readonly string m_sRoot = Path.Combine(Path.GetTempPath(), Database.UniqueName("update-server-"));
		private readonly string m_sRecord = Path.Combine(Path.GetTempPath(), Database.UniqueName("stand-in-record-") + ".log");
		private readonly UpdateServer m_Server;
		private readonly IWebProxy m_OldProxy;

		public UpdateTests()
		{
			Database.Connect();
			// Runs each test as the super user for whatever Members.EmployeeSecurity governs in
			// the program.
			Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
			Directory.CreateDirectory(m_sRoot);
			// Port 0 is passed at construction, and the port the server actually listens on is
			// read from Port only after Start.
			m_Server = new UpdateServer(m_sRoot, 0);
			m_Server.Start();
			// DefaultWebProxy is process-wide, so the old value is kept for Dispose; with the
			// proxy in place, every request goes to the local server whatever host its URL names.
			m_OldProxy = WebRequest.DefaultWebProxy;
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + m_Server.Port);
		}

		public void Dispose()
		{
			// The proxy is restored before the server stops, so no later request is sent to a
			// closed port; File.Delete does not throw when no record was written.
			WebRequest.DefaultWebProxy = m_OldProxy;
			m_Server.Dispose();
			Directory.Delete(m_sRoot, true);
			File.Delete(m_sRecord);
		}

		#region Helpers

		/// <summary>
		/// Runs what is posted to it on the thread that pumps it, as the forms' own context does for
		/// the program's one UI thread. The tests need their own: Mono's forms context posts through
		/// one control made on the first forms thread of the process, and each test runs its forms
		/// on a thread of its own that outlives none of them.
		/// </summary>
		private class PumpedContext : SynchronizationContext
		{
			/// <summary>
			/// Post can be called from any thread, such as a download's worker, so every access to
			/// the queue takes this lock.
			/// </summary>
			private readonly Queue<KeyValuePair<SendOrPostCallback, object>> m_Posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

			/// <summary>
			/// Post only queues the callback, and nothing runs until PumpUntil drains the queue on
			/// its own thread; Send is not overridden, so the base class runs sent callbacks at
			/// once on the caller's thread.
			/// </summary>
			public override void Post(SendOrPostCallback d, object state)
			{
				lock (m_Posted)
				{
					m_Posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
				}
			}

			/// <summary>
			/// Installs a new one on the calling thread and returns it.
			/// </summary>
			public static PumpedContext Install()
			{
				PumpedContext oContext = new PumpedContext();
				SetSynchronizationContext(oContext);
				return oContext;
			}

			/// <summary>
			/// Runs the forms' messages and what was posted until bDone says so or a minute passed.
			/// </summary>
			public void PumpUntil(Func<bool> bDone)
			{
				// On timeout the loop just ends without throwing, so a stalled operation shows up
				// in the caller's asserts.
				DateTime dtDeadline = DateTime.Now.AddSeconds(60);
				while (!bDone() && DateTime.Now < dtDeadline)
				{
					// DoEvents keeps form messages moving, including the ticks of the
					// CloseMessageBoxes timer.
					Application.DoEvents();
					// A default pair has a null Key, which marks that nothing was dequeued on this
					// pass.
					KeyValuePair<SendOrPostCallback, object> oPosted = new KeyValuePair<SendOrPostCallback, object>();
					lock (m_Posted)
					{
						if (m_Posted.Count > 0)
						{
							oPosted = m_Posted.Dequeue();
						}
					}
					if (oPosted.Key != null)
					{
						// The callback runs outside the lock, so other threads can keep posting
						// while it runs; only one runs per pass, which keeps form messages
						// interleaved with callbacks.
						oPosted.Key(oPosted.Value);
					}
					else
					{
						// The thread sleeps only when the queue was empty, so it does not spin
						// while it waits.
						Thread.Sleep(5);
					}
				}
			}
		}

		private void Serve(string sPath, byte[] content)
		{
			string sFile = Path.Combine(m_sRoot, sPath);
			Directory.CreateDirectory(Path.GetDirectoryName(sFile));
			File.WriteAllBytes(sFile, content);
		}

		/// <summary>
		/// Closes each message box as it shows and returns its caption and text.
		/// </summary>
		private static System.Windows.Forms.Timer CloseMessageBoxes(List<string> asShown)
		{
			System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
			oTimer.Interval = 100;
			oTimer.Tick += delegate
			{
				// Message boxes are found by type name, and the list is copied first because
				// closing a form changes Application.OpenForms while it is being walked.
				foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
				{
					// Each entry is the caption, then ": ", then the text read from the box's
					// private msgbox_text field.
					asShown.Add(oForm.Text + ": " + Field<string>(oForm, "msgbox_text"));
					oForm.Close();
				}
			};
			oTimer.Start();
			// The caller disposes the timer in a using block, which stops it.
			return oTimer;
		}

		private string[] WaitForRecords(int nCount)
		{
			DateTime dtDeadline = DateTime.Now.AddSeconds(30);
			string[] asLines = new string[0];
			while (DateTime.Now < dtDeadline)
			{
				// The file is read fresh on each pass because it is written from outside the test.
				asLines = File.Exists(m_sRecord) ? File.ReadAllLines(m_sRecord) : new string[0];
				if (asLines.Length >= nCount)
				{
					break;
				}
				Thread.Sleep(100);
			}
			// After 30 seconds it returns whatever lines it has, so the caller's count assert
			// reports the shortfall.
			return asLines;
		}

		#endregion Helpers

		[Fact]
		public void CheckForProgramUpdatesReportsUpToDateForTheServedVersionAndAnUpdateForAnOlderOne()
		{
			Serve("auto_updates/dbTracker.txt", System.Text.Encoding.ASCII.GetBytes("2.3.0.0\n"));
			Serve("auto_updates/NDC_Database.txt", System.Text.Encoding.ASCII.GetBytes("2.3.1.0\n"));
			Serve("auto_updates/TemplateManager.txt", System.Text.Encoding.ASCII.GetBytes("2.3.0.0\n"));
			// Members holds static versions shared with every other test, so they are saved here
			// and put back in the finally block.
			string[] asVersions = { Members.m_sAppVersion, Members.m_sNDDFVersion, Members.m_sTemplatesVersion };
			Members.m_sAppVersion = "2.3.0.0";
			Members.m_sNDDFVersion = "2.3.0.0";
			Members.m_sTemplatesVersion = "2.3.0.0";
			List<string> asShown = new List<string>();
			try
			{
				UiThread.Run(() =>
				{
					using (MainForm oMain = new MainForm())
					using (System.Windows.Forms.Timer oTimer = CloseMessageBoxes(asShown))
					{
						// The click runs the whole check; the only message box it shows is
						// recorded and closed by the timer.
						Field<ToolStripMenuItem>(oMain, "checkForUpdatesToolStripMenuItem").PerformClick();
					}
				});
			}
			finally
			{
				Members.m_sAppVersion = asVersions[0];
				Members.m_sNDDFVersion = asVersions[1];
				Members.m_sTemplatesVersion = asVersions[2];
			}

			// The page is built after the form is disposed, so the check's results must outlive
			// the form.
			string sPage = HUDRules.BuildPage();
			Assert.Equal(new[] { "PelmeviaLabeler db Tracker: Updates retrieved, please check the Notice Window." }, asShown);
			Assert.Contains(">Your program is up to date.</span>", sPage);
			Assert.Contains(">New NDC database version now available </span>", sPage);
			Assert.Contains("onClick=\"newdbclick()\"", sPage);
			Assert.Contains(">Your label templates are up to date.</span>", sPage);
			Assert.DoesNotContain("Error checking for updates", sPage);
		}

		[Fact]
		public void TheNdcDatabaseUpdateDownloadsTheInstallerUnderTheProgressWindowAndRunsItWithAuto()
		{
			byte[] installer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NDDFInstallV2.exe"));
			Serve("files/NDDFInstallV2.exe", installer);
			// This variable names the file where the installer writes its record of how it was
			// run.
			Environment.SetEnvironmentVariable(NDDFInstall.RecordVariable, m_sRecord);
			string sDatabase = Path.Combine(Application.StartupPath, "Database");
			// Only a Database folder that this test created is removed afterwards, and it is
			// removed after the saved installer is deleted, because a non-recursive
			// Directory.Delete needs an empty folder.
			bool bMadeDatabase = !Directory.Exists(sDatabase);
			string sSaved = Path.Combine(sDatabase, "NDDFInstallV2.exe");
			bool bProgressShown = false;
			bool bProgressClosed = false;
			List<string> asShown = new List<string>();
			try
			{
				UiThread.Run(() =>
				{
					using (MainForm oMain = new MainForm())
					using (System.Windows.Forms.Timer oTimer = CloseMessageBoxes(asShown))
					{
						// The context is installed after MainForm is built, so it replaces the
						// forms context that creating a control puts on the thread.
						PumpedContext oContext = PumpedContext.Install();
						new WindowExternal(oMain).OnNewDB();
						Progress oProgress = Field<Progress>(oMain, "prg");
						// This is read as soon as OnNewDB returns, while the download is still
						// running.
						bProgressShown = oProgress.Visible && oProgress.Text == oMain.Text;
						// Completion reaches the form through posted callbacks, so pumping has to
						// go on until the form clears m_bDownloading.
						oContext.PumpUntil(() => !Field<bool>(oMain, "m_bDownloading"));
						// Closing the window must both dispose it and clear the form's reference
						// to it.
						bProgressClosed = oProgress.IsDisposed && Field<Progress>(oMain, "prg") == null;
					}
				});

				// The installer's run is seen only through its record line, so the test polls for
				// it.
				string[] asRecords = WaitForRecords(1);
				Assert.True(bProgressShown);
				Assert.True(bProgressClosed);
				Assert.Empty(asShown);
				Assert.Equal(installer, File.ReadAllBytes(sSaved));
				Assert.Single(asRecords);
				// The program names the file with backslashes, which Mono's MONO_IOMAP=all lets stand.
				Assert.EndsWith("\tran " + sSaved + "\targs /auto", asRecords[0].Replace('\\', '/'));
			}
			finally
			{
				Environment.SetEnvironmentVariable(NDDFInstall.RecordVariable, null);
				File.Delete(sSaved);
				if (bMadeDatabase && Directory.Exists(sDatabase))
				{
					Directory.Delete(sDatabase);
				}
			}
		}

		[Fact]
		public void ADownloadReportsRisingProgressOnTheCallingThreadThenCompletesWithTheWholeFile()
		{
			// Three MiB of bytes from a fixed seed make the file the same on every run and large
			// enough to raise more than two progress events.
			byte[] content = new byte[3 * 1024 * 1024];
			new Random(13).NextBytes(content);
			Serve("files/ndc-data.bin", content);
			string sFolder = Path.Combine(m_sRoot, "downloads");
			List<int> anPercent = new List<int>();
			List<string> asStatus = new List<string>();
			List<string> asEvents = new List<string>();
			bool bOffThread = false;
			bool bCompleted = false;
			// The error starts out non-null, so if completion never fires, Assert.Null fails.
			Exception error = new Exception("not completed");
			UiThread.Run(() =>
			{
				PumpedContext oContext = PumpedContext.Install();
				int nThread = Thread.CurrentThread.ManagedThreadId;
				FileDownloader oDownloader = new FileDownloader();
				// Each handler compares its thread with the pumping thread; with |=, a single
				// event raised off that thread keeps bOffThread true.
				oDownloader.DownloadStatusChanged += (s, e) => { asStatus.Add(e.Message); asEvents.Add("status"); bOffThread |= Thread.CurrentThread.ManagedThreadId != nThread; };
				oDownloader.DownloadProgressChanged += (s, e) => { anPercent.Add(e.ProgressPercentage); asEvents.Add("progress"); bOffThread |= Thread.CurrentThread.ManagedThreadId != nThread; };
				oDownloader.DownloadCompleted += (s, e) => { error = e.Error; bCompleted = true; asEvents.Add("completed"); bOffThread |= Thread.CurrentThread.ManagedThreadId != nThread; };
				oDownloader.Download("http://dl.vendor.example/files/ndc-data.bin", sFolder);
				oContext.PumpUntil(() => bCompleted);
			});

			string sSaved = Path.Combine(sFolder, "ndc-data.bin");
			Assert.Null(error);
			Assert.False(bOffThread);
			Assert.Equal(content, File.ReadAllBytes(sSaved));
			Assert.True(anPercent.Count > 2, string.Join(",", anPercent));
			// Zip with Skip(1) pairs each percentage with the next one, so the sequence must rise
			// strictly: 10,20,20 fails on the pair (20,20).
			Assert.True(anPercent.Zip(anPercent.Skip(1), (a, b) => a < b).All(b => b), string.Join(",", anPercent));
			Assert.Equal(100, anPercent.Last());
			Assert.Equal("completed", asEvents.Last());
			Assert.Equal(new[] { "Connecting to http://dl.vendor.example/files/ndc-data.bin", "Downloading http://dl.vendor.example/files/ndc-data.bin to " + sSaved, "Saved " + sSaved }, asStatus);
		}

		[Fact]
		public void AFailedDownloadShowsItsErrorAndLeavesNoFileToRun()
		{
			// Nothing is served for this test, so the installer request gets a 404 from the
			// server.
			string sSaved = Path.Combine(Path.Combine(Application.StartupPath, "Database"), "NDDFInstallV2.exe");
			List<string> asShown = new List<string>();
			bool bProgressClosed = false;
			UiThread.Run(() =>
			{
				using (MainForm oMain = new MainForm())
				using (System.Windows.Forms.Timer oTimer = CloseMessageBoxes(asShown))
				{
					PumpedContext oContext = PumpedContext.Install();
					new WindowExternal(oMain).OnNewDB();
					Progress oProgress = Field<Progress>(oMain, "prg");
					oContext.PumpUntil(() => !Field<bool>(oMain, "m_bDownloading"));
					bProgressClosed = oProgress.IsDisposed;
				}
			});

			Assert.True(bProgressClosed);
			Assert.Single(asShown);
			Assert.StartsWith("Error: ", asShown[0]);
			Assert.Contains("(404) Not Found", asShown[0]);
			// The failed download must leave no installer file behind that could be run.
			Assert.False(File.Exists(sSaved));
		}

		[Fact]
		public void ProgramUpdateNewTemplatesAndTheWebsiteOpenTheVendorPagesInTheBrowser()
		{
			string sRepo = AppDomain.CurrentDomain.BaseDirectory;
			// The search walks up from the test output folder to the folder that holds the
			// solution, where the stubs are kept.
			while (!File.Exists(Path.Combine(sRepo, "Pelmevia.sln")))
			{
				sRepo = Path.GetDirectoryName(sRepo.TrimEnd(Path.DirectorySeparatorChar));
			}
			string sPath = Environment.GetEnvironmentVariable("PATH");
			// Putting stubs/Browser first on PATH means the browser command the program starts is
			// found there, and BROWSER_RECORD tells it where to write each opened address.
			Environment.SetEnvironmentVariable("PATH", Path.Combine(Path.Combine(sRepo, "stubs"), "Browser") + Path.PathSeparator + sPath);
			Environment.SetEnvironmentVariable("BROWSER_RECORD", m_sRecord);
			List<string> asOpened = new List<string>();
			try
			{
				UiThread.Run(() =>
				{
					using (MainForm oMain = new MainForm())
					{
						WindowExternal oExternal = new WindowExternal(oMain);
						Action[] aClicks = {
							() => oExternal.OnNewApp(),
							() => oExternal.OnNewTemplates(),
							() => oExternal.OnGoWeb("www.labelvendor.example"),
							() => oExternal.OnGoWeb("")
						};
						for (int i = 0; i < aClicks.Length; i++)
						{
							aClicks[i]();
							// The test waits for line i+1 after each click and keeps the text
							// after the first tab; a missing line becomes "", so the final assert
							// shows which click opened nothing.
							string[] asLines = WaitForRecords(i + 1);
							asOpened.Add(asLines.Length > i ? asLines[i].Substring(asLines[i].IndexOf('\t') + 1) : "");
						}
					}
				});
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", sPath);
				Environment.SetEnvironmentVariable("BROWSER_RECORD", null);
			}

			// The program update and new templates clicks open the same update page, and an empty
			// address for OnGoWeb falls back to the vendor's home page.
			Assert.Equal(new[] {
				"open http://www.vendor.example/auto_updates/db_tracker_update.asp",
				"open http://www.vendor.example/auto_updates/db_tracker_update.asp",
				"open www.labelvendor.example",
				"open http://www.vendor.example"
			}, asOpened);
		}
	}
}
