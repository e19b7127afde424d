/*
 * The notice window (HUD): MainForm.UpdateHUD posts its notices to hud_items and HUDRules.BuildPage
 * turns them into the page, here with no update server reachable.
 */
using System.Net;
using System.Reflection;
using Pelmevia.Security;
using Pelmevia.TemplateManager;
using Xunit;

namespace Pelmevia.Tests
{
	/// <summary>
	/// The class is in the shared collection because it posts to and clears the same hud_items
	/// table that other tests read.
	/// </summary>
	[Collection(Database.Collection)]
	public class HudTests
	{
		public HudTests()
		{
			Database.Connect();
		}

		/// <summary>
		/// MainForm.UpdateHUD as start-up and Log Out run it, with no update server reachable, as
		/// the super user; returns the notice page.
		/// </summary>
		internal static string UpdateHud()
		{
			// The default proxy is saved and then pointed at a proxy on this machine that is
			// expected to refuse connections. Web requests that use the default proxy then fail,
			// as they do when no update server can be reached.
			IWebProxy oProxy = WebRequest.DefaultWebProxy;
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
			try
			{
				// EmployeeSecurity is set through its type, so it stays in place for the tests
				// that run after this one.
				Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
				// The form is built, run and disposed on the forms thread that UiThread.Run
				// provides.
				UiThread.Run(() =>
				{
					using (MainForm oMain = new MainForm())
					{
						// UpdateHUD is a private instance method, so it is called through
						// reflection, with no arguments.
						typeof(MainForm).GetMethod("UpdateHUD", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oMain, null);
					}
				});
			}
			finally
			{
				// The proxy is put back in finally, so later tests get the original proxy even
				// when UpdateHUD throws.
				WebRequest.DefaultWebProxy = oProxy;
			}
			// BuildPage runs after the form is gone, so the page comes only from the notices that
			// were posted.
			return HUDRules.BuildPage();
		}

		[Fact]
		public void WithNoUpdateServerReachableTheHudSaysErrorCheckingForUpdates()
		{
			string sPage = UpdateHud();
			// The failed update check shows as an Informational span with the info image, which is
			// the layout BuildPage gives Info and Verified alerts.
			Assert.Contains("<span class=\"Informational\"><img width=\"39\" height=\"60\" src=\"info.png\" align=\"left\" hspace=\"10\">Error checking for updates</span>", sPage);
			Assert.Contains("Error connecting to the Pelmevia website to check for updates.", sPage);
			Assert.Contains("Error connecting to the Pelmevia website to check for NDC updates.", sPage);
			// The link's click action is the goweb call that the notice was built with.
			Assert.Contains("onClick=\"goweb('www.labelvendor.example')\"", sPage);
			Assert.Contains(">System Notes</span>", sPage);
		}

		[Fact]
		public void BuildPageShowsAlertsByPriorityWithVerifiedAndInfoAsInformationalThenTheSystemNotes()
		{
			// The table is cleared first, so notices from UpdateHud or other tests cannot upset
			// the order check.
			HUDRules.ClearAllItems();
			HUDRules.PostAlert(HUDRules.HUDAlertTypes.Verified, "applatest", "Your program is up to date.", "To visit our website ", HUDRules.BuildJSActionString("goweb", new string[] { "www.labelvendor.example" }));
			HUDRules.PostAlert(HUDRules.HUDAlertTypes.Info, "nddflatest", "Error checking for updates", "No answer.", "");
			// The Exclamation alert is posted last but must come first on the page, as a RedAlert
			// with the exclamation image. BuildPage therefore orders by alert type, not by the
			// order of posting.
			HUDRules.PostAlert(HUDRules.HUDAlertTypes.Exclamation, "doBackup", "Backup your database daily", "Back up now ", "newbackupclick()");
			// PostMyStuff notes appear under the System Notes heading. The check below looks for
			// this note only after that heading.
			HUDRules.PostMyStuff("Last user backup on: None");

			string sPage = HUDRules.BuildPage();
			int nBackup = sPage.IndexOf("<span class=\"RedAlert\"><img width=\"39\" height=\"60\" src=\"exclamation.png\" align=\"left\" hspace=\"10\">Backup your database daily</span>");
			int nVerified = sPage.IndexOf("<span class=\"Informational\"><img width=\"39\" height=\"60\" src=\"info.png\" align=\"left\" hspace=\"10\">Your program is up to date.</span>");
			int nInfo = sPage.IndexOf("<span class=\"Informational\"><img width=\"39\" height=\"60\" src=\"info.png\" align=\"left\" hspace=\"10\">Error checking for updates</span>");
			int nNotes = sPage.IndexOf(">System Notes</span>");
			// The page is passed as the failure message, so a wrong order shows the whole HTML.
			Assert.True(nBackup >= 0 && nVerified > nBackup && nInfo > nBackup && nNotes > nVerified && nNotes > nInfo, sPage);
			Assert.Contains("onClick=\"newbackupclick()\"", sPage);
			Assert.Contains("<span class=\"BodyText\">Last user backup on: None</span>", sPage.Substring(nNotes));
			// The table is cleared again, so the alerts posted here do not show in later pages.
			HUDRules.ClearAllItems();
		}
	}
}
