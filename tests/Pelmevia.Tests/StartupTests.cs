/*
 * Start-up: MainForm's database check against the SQL Server stand-in, and the globals row the
 * main window reads its versions from.
 */
using System.Reflection;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.TemplateManager;
using Xunit;

namespace Pelmevia.Tests
{
	/// <summary>
	/// Sharing the Database collection makes xUnit run this class one test at a time with every
	/// other class that uses the same database.
	/// </summary>
	[Collection(Database.Collection)]
	public class StartupTests
	{
		[Fact]
		public void TheDatabaseCheckConnectsWithTheRegistrySettingsAndFindsVersion10()
		{
			bool bConnected = false;
			UiThread.Run(() =>
			{
				using (MainForm oMain = new MainForm())
				{
					// InitializeDatabase is private, so it is called through reflection on a forms
					// thread of its own; the cast assumes it returns a bool, and anything it
					// throws reaches UiThread.Run wrapped in a TargetInvocationException.
					bConnected = (bool)typeof(MainForm).GetMethod("InitializeDatabase", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oMain, null);
				}
			});

			Assert.True(bConnected);
			Assert.Equal("dbTracker", WtDbConnectionMgr.DatabaseName);
			Assert.Contains(@"data source=(local)\WASPDBEXPRESS;initial catalog=master;", WtDbConnectionMgr.ConnectionString);

			// The globals row is fetched by the company_id key, so the key field and its value
			// must be set before Retrieve, which the test expects to find a row for company 1.
			WtGlobals oGlobals = new WtGlobals();
			oGlobals.AddKeyField("company_id");
			oGlobals.CompanyId = 1;
			Assert.True(oGlobals.Retrieve());
			Assert.StartsWith("1.0", oGlobals.DatabaseVersion);
			Assert.False(string.IsNullOrEmpty(oGlobals.AppVersion));
		}
	}
}
