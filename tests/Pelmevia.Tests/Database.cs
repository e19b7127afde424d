/*
 * Shared set-up of the tests that use the database, and the row helpers they share (Delete,
 * Option, Globals, a test user). Connect points the data-access layer at the
 * SQL Server stand-in (stubs/SqlServer, started by .ci/run) exactly as MainForm.InitializeDatabase
 * does; test classes that use it join the collection named here, so they run one at a time, and
 * only once the program's own licence check has let them through.
 */
using System;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Utility;
using Pelmevia.Utility.PelmeviaLicenseKey;
using Xunit;

namespace Pelmevia.Tests
{
	[CollectionDefinition(Database.Collection)]
	public class DatabaseCollection : ICollectionFixture<LicenceCheck>
	{
	}

	/// <summary>
	/// The licence check MainForm_Load makes before anything else, with the program's settings:
	/// the tests of the program begin behind it and fail, as the program refuses to start, once
	/// the demo period is over with no valid key.
	/// </summary>
	public class LicenceCheck
	{
		public LicenceCheck()
		{
			PelmeviaKeyProcessor kp = new PelmeviaKeyProcessor();
			kp.SetWebPage(@"www.labelvendor.example");
			kp.SetLicRegKey(@"SOFTWARE\Pelmevia Technologies\PelmeviaLabeler db Tracker\Options");
			kp.SetRegKeyValueName("License");
			kp.SetAlgorithmId(6);
			kp.SetValidProductIds(38, 39);
			kp.SetDemoDaysGracePeriod(30);
			kp.SetTimeoutLocation(@"CLSID\{00B19F9A-0CD4-4831-840E-E5CF3E7B904A}");
			kp.UpdateTimeout();
			if (!kp.ProcessKey())
			{
				throw new InvalidOperationException("No valid license provided: the program would not start.");
			}
		}
	}

	public static class Database
	{
		public const string Collection = "Database";

		/// <summary>
		/// The program's connection settings: master in the connection string, dbTracker applied
		/// per call, ANSI warnings off, errors to the program's logger.
		/// </summary>
		public static void Connect()
		{
			WtDbConnectionMgr.ConnectionString = @"data source=(local)\WASPDBEXPRESS;initial catalog=master;persist security info=False;workstation id=Pelmevia Technologies;packet size=4096;user id=RxUser;pwd=<DATABASE_PASSWORD>;";
			WtDbConnectionMgr.DatabaseName = "dbTracker";
			WtDbConnectionMgr.SetAnsiWarningOn = false;
			WtDbConnectionMgr.SetLogger(new PelmeviaLoggerDelegate(PelmeviaLogger.Log));
		}

		/// <summary>
		/// A name no seeded or earlier row carries.
		/// </summary>
		public static string UniqueName(string sPrefix)
		{
			return sPrefix + Guid.NewGuid().ToString("N").Substring(0, 12);
		}

		/// <summary>
		/// A users row the test owns (inactive, so the program's lists leave it out); remove it
		/// with DeleteUser.
		/// </summary>
		public static WtUsers NewUser()
		{
			WtUsers oUser = new WtUsers();
			oUser.LastName = "Tester";
			oUser.FirstName = "Ada";
			oUser.UserLogon = UniqueName("test-");
			oUser.UserPassword = "secret";
			oUser.RecordStatus = (int)WtDbConst.RecordStatus.DELETED;
			oUser.CompanyId = 1;
			return oUser;
		}

		/// <summary>
		/// The globals row of company 1.
		/// </summary>
		public static WtGlobals Globals()
		{
			WtGlobals oGlobals = new WtGlobals();
			oGlobals.AddKeyField("company_id");
			oGlobals.CompanyId = 1;
			Assert.True(oGlobals.Retrieve());
			return oGlobals;
		}

		/// <summary>
		/// The app_options row of the code (company 1).
		/// </summary>
		public static WtAppOption Option(string sCode)
		{
			WtAppOption oOption = new WtAppOption();
			oOption.AddKeyField("code");
			oOption.AddKeyField("company_id");
			oOption.Code = sCode;
			oOption.CompanyId = 1;
			Assert.True(oOption.Retrieve());
			return oOption;
		}

		/// <summary>
		/// A label template the test owns: its templates row (active, editable) and its
		/// template_detail row (item "T-7", a 3 by 10 sheet). Returns the new template_id.
		/// </summary>
		public static int NewTemplate(string sName, string sFile)
		{
			WtTemplates oTemplate = new WtTemplates();
			oTemplate.TemplateName = sName;
			oTemplate.TemplateFile = sFile;
			oTemplate.DateAdded = DateTime.Today;
			oTemplate.Editable = 1;
			oTemplate.RecordStatus = 1;
			int nTemplateId = (int)oTemplate.Insert().GetValueAsDecimal(0, 0);

			WtTemplateDetail oDetail = new WtTemplateDetail();
			oDetail.TemplateId = nTemplateId;
			oDetail.ItemNo = "T-7";
			oDetail.ItemDescription = "test sheet";
			oDetail.Across = 3;
			oDetail.Down = 10;
			oDetail.LabelType = 0;
			oDetail.RecordStatus = 1;
			oDetail.Insert();
			return nTemplateId;
		}

		public static void DeleteUser(int nUserId)
		{
			Delete("users", "user_id", nUserId);
		}

		/// <summary>
		/// Deletes the rows of sTable whose sColumn holds oValue (an int or a string).
		/// </summary>
		public static void Delete(string sTable, string sColumn, object oValue)
		{
			WtSqlDelete oDelete = new WtSqlDelete();
			oDelete.SetTableName(sTable);
			if (oValue is int)
				oDelete.AddWhereCriteria(sColumn, "=", (int)oValue);
			else
				oDelete.AddWhereCriteria(sColumn, "=", (string)oValue, true);
			oDelete.ExecuteSql();
		}
	}
}
