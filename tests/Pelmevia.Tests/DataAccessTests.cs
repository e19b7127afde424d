/*
 * Tests of the data-access layer (Pelmevia.DataAccess) through the generated table classes, as the
 * program uses them, against the SQL Server stand-in and the seeded dbTracker schema. Every row a
 * test adds is removed again.
 */
using System;
using System.Collections;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Xunit;

namespace Pelmevia.Tests
{
	/// <summary>
	/// Joining this collection makes these tests run one at a time with the other database tests,
	/// and only after the LicenceCheck fixture has passed.
	/// </summary>
	[Collection(Database.Collection)]
	public class DataAccessTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test starts from the connection
		/// settings Connect sets.
		/// </summary>
		public DataAccessTests()
		{
			Database.Connect();
		}

		[Fact]
		public void InsertReturnsTheNewIdentityAndRetrieveAndUpdateRoundTrip()
		{
			WtUsers oNew = Database.NewUser();
			oNew.ChangedPassword = true;
			WtSqlResults oInserted = oNew.Insert();
			// The identity comes back boxed as a decimal; it must be unboxed to decimal before the
			// cast to int, or the unboxing throws.
			int nUserId = (int)(decimal)oInserted.GetValueAsObject("Identity", 0);
			try
			{
				Assert.True(nUserId > 0);
				// The same identity also sits at column 0 of row 0, the form the other tests read.
				Assert.Equal(nUserId, (int)oInserted.GetValueAsDecimal(0, 0));

				WtUsers oLoaded = new WtUsers();
				oLoaded.AddKeyField("user_id");
				// The key field is added twice here, and the Retrieve below is still expected to
				// find the row.
				oLoaded.AddKeyField("user_id");
				oLoaded.UserId = nUserId;
				Assert.True(oLoaded.Retrieve());
				Assert.Equal(oNew.UserLogon, oLoaded.UserLogon);
				// NewUser set the password to "secret", and it reads back as that same text.
				Assert.Equal("secret", oLoaded.UserPassword);
				Assert.True(oLoaded.ChangedPassword);
				// An object just filled by Retrieve has no pending changes.
				Assert.False(oLoaded.IsDirty());

				oLoaded.FirstName = "Grace";
				oLoaded.Update();

				WtUsers oReloaded = new WtUsers();
				oReloaded.AddKeyField("user_id");
				oReloaded.UserId = nUserId;
				Assert.True(oReloaded.Retrieve());
				Assert.Equal("Grace", oReloaded.FirstName);
				Assert.Equal("Tester", oReloaded.LastName);
			}
			finally
			{
				Database.DeleteUser(nUserId);
			}
		}

		[Fact]
		public void UpdateWritesOnlyTheFieldsChangedSinceLoading()
		{
			WtUsers oNew = Database.NewUser();
			int nUserId = (int)oNew.Insert().GetValueAsDecimal(0, 0);
			try
			{
				WtUsers oFirst = new WtUsers();
				oFirst.AddKeyField("user_id");
				oFirst.UserId = nUserId;
				oFirst.Retrieve();
				// The clone holds the same loaded values as oFirst and is given its own key field
				// so its Update can find the row.
				WtUsers oSecond = oFirst.Clone();
				oSecond.AddKeyField("user_id");

				oFirst.LastName = "Lovelace";
				oFirst.Update();
				// Writing back what was read (a NULL title reads as "") is no change.
				oSecond.Title = oSecond.Title;
				// NewUser already set company 1, so assigning 1 again leaves the object unchanged,
				// as the next assertion checks.
				oSecond.CompanyId = 1;
				Assert.False(oSecond.IsDirty());
				// Only FirstName is pending here, so this Update leaves oFirst's LastName of
				// "Lovelace" in place, as the final checks show.
				oSecond.FirstName = "Augusta";
				oSecond.Update();
				// Once saved, nothing is left to write.
				Assert.Equal(0, oSecond.Update());

				WtUsers oCheck = new WtUsers();
				oCheck.AddKeyField("user_id");
				oCheck.UserId = nUserId;
				oCheck.Retrieve();
				Assert.Equal("Lovelace", oCheck.LastName);
				Assert.Equal("Augusta", oCheck.FirstName);
			}
			finally
			{
				Database.DeleteUser(nUserId);
			}
		}

		[Fact]
		public void RetrieveThatFindsNoRowReturnsFalseAndLeavesTheObject()
		{
			WtUsers oUser = new WtUsers();
			oUser.AddKeyField("user_logon");
			oUser.AddKeyField("record_status");
			oUser.UserLogon = Database.UniqueName("nobody-");
			oUser.RecordStatus = 1;

			// No row has this freshly made logon, so the fields keep their defaults: UserId 0 and
			// LastName "".
			Assert.False(oUser.Retrieve());
			Assert.Equal(0, oUser.UserId);
			Assert.Equal("", oUser.LastName);
		}

		[Fact]
		public void WritesInARolledBackTransactionAreGone()
		{
			WtUsers oNew = Database.NewUser();
			// BeginTransaction needs an open connection, so the connection comes back already
			// open.
			System.Data.SqlClient.SqlConnection oConn = WtDbConnectionMgr.GetSqlConnection();
			try
			{
				System.Data.SqlClient.SqlTransaction oTran = oConn.BeginTransaction();
				oNew.Insert(oConn, oTran);

				WtUsers oInside = new WtUsers();
				oInside.AddKeyField("user_logon");
				oInside.UserLogon = oNew.UserLogon;
				// The uncommitted row is visible only through the same connection and transaction.
				Assert.True(oInside.Retrieve(oConn, oTran));

				oTran.Rollback();
			}
			finally
			{
				oConn.Close();
			}

			// This lookup runs outside the rolled-back transaction, so the row must be gone.
			WtUsers oAfter = new WtUsers();
			oAfter.AddKeyField("user_logon");
			oAfter.UserLogon = oNew.UserLogon;
			Assert.False(oAfter.Retrieve());
		}

		[Fact]
		public void BooleansAreStoredAsTOrFAndMinValueAndNullsRoundTrip()
		{
			WtUsers oNew = Database.NewUser();
			oNew.ChangedPassword = false;
			// DateTime.MinValue is written as NULL and read back as MinValue; Title was never set,
			// so it is NULL and reads as "".
			oNew.DateUpdated = DateTime.MinValue;
			int nUserId = (int)oNew.Insert().GetValueAsDecimal(0, 0);
			try
			{
				WtSqlSelect oSelect = new WtSqlSelect();
				oSelect.AddFromTable("users");
				oSelect.AddSelectColumn("changed_password");
				oSelect.AddSelectColumn("date_updated");
				oSelect.AddSelectColumn("title");
				oSelect.AddWhereCriteria("user_id", "=", nUserId);
				WtSqlResults oRaw = oSelect.ExecuteSql();
				Assert.Equal("F", oRaw.GetValueAsString("changed_password", 0));
				Assert.IsType<DBNull>(oRaw.GetValueAsObject("date_updated", 0));
				Assert.IsType<DBNull>(oRaw.GetValueAsObject("title", 0));

				WtUsers oLoaded = new WtUsers();
				oLoaded.AddKeyField("user_id");
				oLoaded.UserId = nUserId;
				oLoaded.Retrieve();
				Assert.False(oLoaded.ChangedPassword);
				Assert.Equal(DateTime.MinValue, oLoaded.DateUpdated);
				Assert.Equal("", oLoaded.Title);

				// A date survives to the millisecond the database keeps; NullColumn writes NULL.
				DateTime dtStamp = new DateTime(2024, 2, 29, 13, 45, 30, 500);
				oLoaded.DateUpdated = dtStamp;
				oLoaded.ChangedPassword = true;
				oLoaded.Update();
				// NullColumn is saved by its own Update, after the first Update has saved the date
				// and the flag.
				oLoaded.NullColumn("last_name");
				oLoaded.Update();

				WtUsers oCheck = new WtUsers();
				oCheck.AddKeyField("user_id");
				// Keying on changed_password = true finds the row only if true was stored as 'T'.
				oCheck.AddKeyField("changed_password");
				oCheck.UserId = nUserId;
				oCheck.ChangedPassword = true;
				Assert.True(oCheck.Retrieve());
				Assert.Equal(dtStamp, oCheck.DateUpdated);
				Assert.Equal("", oCheck.LastName);
			}
			finally
			{
				Database.DeleteUser(nUserId);
			}
		}

		[Fact]
		public void SelectBuilderRunsAliasesListsAndCriteria()
		{
			ArrayList alStatus = new ArrayList();
			alStatus.Add(1);
			alStatus.Add(2);
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("app_options o");
			oSelect.AddFromTable("app_options o");
			oSelect.AddSelectColumn("o.code");
			oSelect.AddSelectColumn("o.name + ' (' + o.option_section + ')' as 'Full_Label'");
			// With false, the list is expected to go in as written rather than as a quoted
			// literal.
			oSelect.AddWhereCriteria("o.record_status", "in", alStatus, false);
			oSelect.AddWhereCriteria("o.company_id", "=", 1);
			oSelect.AddWhereCriteria("o.code", "=", "100");
			// Here false puts the column in as written, so it is compared with itself and filters
			// out no rows.
			oSelect.AddWhereCriteria("o.company_id", "=", "o.company_id", false);
			oSelect.SetOrderBy("o.code");

			WtSqlResults oResults = oSelect.ExecuteSql();
			// Only code 100 matches, and column names are looked up without regard to case
			// ("CODE", "full_label").
			Assert.Equal(1, oResults.RowCount);
			Assert.Equal(2, oResults.GetColumnCount());
			Assert.Equal("100", oResults.GetValueAsString("CODE", 0));
			// The label is built as name + " (" + option_section + ")", giving "Login Required
			// (Administration)".
			Assert.Equal("Login Required (Administration)", oResults.GetValueAsString("full_label", 0));
		}

		[Fact]
		public void ToSqlStringWritesEscapedLiteralsJoinedWithLowerCaseAnd()
		{
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("app_options");
			oSelect.AddSelectColumn("code");
			oSelect.AddWhereCriteria("name", "like", "%O'Brien%");
			oSelect.AddWhereCriteria("code", "=", "100", true);

			string sSql = oSelect.ToSqlString();
			// String literals get an N prefix, apostrophes are doubled, and criteria are joined
			// with lower-case "and".
			Assert.Equal("SELECT code FROM app_options WHERE name like N'%O''Brien%' and code = N'100'", sSql);
			// The caller runs the text itself, here turned into an OR search as the NDC search does.
			Assert.Equal(0, WtDbConnectionMgr.ExecuteSql(sSql).RowCount);
			// Code 100's name is not like O'Brien, so with AND no row matches; with OR, the code
			// alone matches one row.
			Assert.Equal(1, WtDbConnectionMgr.ExecuteSql(sSql.Replace(" and ", " or ")).RowCount);
		}

		[Fact]
		public void NoSessionStaysInTheDatabaseOnceACallHasEnded()
		{
			WtGlobals oGlobals = new WtGlobals();
			oGlobals.AddKeyField("company_id");
			oGlobals.CompanyId = 1;
			// This Retrieve opens a session on dbTracker, and that session must be gone by the
			// time the call returns.
			Assert.True(oGlobals.Retrieve());

			string sDatabase = WtDbConnectionMgr.DatabaseName;
			// sp_who is run from master so that this call's own session is not listed under
			// dbTracker.
			WtDbConnectionMgr.DatabaseName = "master";
			try
			{
				WtStoredProc oProc = new WtStoredProc();
				oProc.ProcName = "sp_who";
				WtSqlResults oSessions = oProc.ExecuteSql();
				for (int nRow = 0; nRow < oSessions.GetRowCount(); nRow++)
				{
					Assert.NotEqual(sDatabase.ToLower(), oSessions.GetValueAsString("dbname", nRow).ToLower());
				}
			}
			finally
			{
				// The name is put back so that later tests run against dbTracker again.
				WtDbConnectionMgr.DatabaseName = sDatabase;
			}
		}
	}
}
