/*
 * Shared set-up of the tests that use the database. Connect points the data-access layer at the
 * SQL Server stand-in (stubs/SqlServer, started by .ci/run) exactly as MainForm.InitializeDatabase
 * does; test classes that use it join the collection named here, so they run one at a time.
 */
using System;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Utility;
using Xunit;

namespace Pelmevia.Tests
{
	[CollectionDefinition(Database.Collection)]
	public class DatabaseCollection
	{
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

		public static void DeleteUser(int nUserId)
		{
			WtSqlDelete oDelete = new WtSqlDelete();
			oDelete.SetTableName("users");
			oDelete.AddWhereCriteria("user_id", "=", nUserId);
			oDelete.ExecuteSql();
		}
	}
}
