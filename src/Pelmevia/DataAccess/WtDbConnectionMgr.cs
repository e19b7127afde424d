/*
 * Where every database call of the program goes. ConnectionString always opens on master; the
 * database the program works in, DatabaseName (dbTracker unless set), is chosen on each connection
 * with ChangeDatabase, so switching DatabaseName (the restore check does, to run sp_who in master)
 * takes effect on the next call. Connections are opened without pooling and closed when a call
 * ends: an idle pooled session would stay in the database and make the restore's own sp_who check
 * refuse for ever. A connection handed out by GetSqlConnection belongs to the caller, who closes
 * it. With SetAnsiWarningOn false every connection runs SET ANSI_WARNINGS OFF first. A failing
 * statement is logged through the logger handed to SetLogger and raised as WtDbException; a
 * connection that cannot be opened is logged and raises its SqlException (the start-up connect
 * retries on that).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Pelmevia.Utility;

namespace Pelmevia.DataAccess
{
	public static class WtDbConnectionMgr
	{
		#region Private Members

		private static string m_sConnectionString = "";
		private static string m_sDatabaseName = "dbTracker";
		private static bool m_bSetAnsiWarningOn = true;
		private static bool m_bTestRecordLocking = false;
		private static PelmeviaLoggerDelegate m_Logger = null;

		#endregion

		#region Properties

		/// <summary>
		/// The connection string as the program set it (initial catalog master).
		/// </summary>
		public static string ConnectionString
		{
			get { return m_sConnectionString; }
			set { m_sConnectionString = (value == null) ? "" : value; }
		}

		/// <summary>
		/// The database every call runs in.
		/// </summary>
		public static string DatabaseName
		{
			get { return m_sDatabaseName; }
			set { m_sDatabaseName = value; }
		}

		/// <summary>
		/// false runs SET ANSI_WARNINGS OFF on each connection: over-long text is then cut to the
		/// column instead of failing the statement.
		/// </summary>
		public static bool SetAnsiWarningOn
		{
			get { return m_bSetAnsiWarningOn; }
			set { m_bSetAnsiWarningOn = value; }
		}

		/// <summary>
		/// A switch the options dialog toggles with a hidden key sequence; it is only kept here.
		/// </summary>
		public static bool TestRecordLocking
		{
			get { return m_bTestRecordLocking; }
			set { m_bTestRecordLocking = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The logger database errors are reported to; until it is set they are not logged.
		/// </summary>
		public static void SetLogger(PelmeviaLoggerDelegate oLogger)
		{
			m_Logger = oLogger;
		}

		/// <summary>
		/// A new open connection on DatabaseName. The caller owns it and must close it.
		/// </summary>
		public static SqlConnection GetSqlConnection()
		{
			return OpenConnection(m_sConnectionString, m_sDatabaseName);
		}

		/// <summary>
		/// Runs sql on a connection of its own and returns its rows.
		/// </summary>
		public static WtSqlResults ExecuteSql(string sSql)
		{
			return Execute(null, null, sSql, null, CommandType.Text);
		}

		/// <summary>
		/// Runs sql on the caller's connection and transaction (or, when sqlConn is null, on a
		/// connection of its own) and returns its rows.
		/// </summary>
		public static WtSqlResults ExecuteSql(SqlConnection sqlConn, SqlTransaction sqlTran, string sSql)
		{
			return Execute(sqlConn, sqlTran, sSql, null, CommandType.Text);
		}

		/// <summary>
		/// Runs a SELECT built with WtSqlSelect.
		/// </summary>
		public static WtSqlResults ExecuteSql(WtSqlSelect oSelect)
		{
			return oSelect.ExecuteSql();
		}

		/// <summary>
		/// Runs sql, with no time limit, in sDatabase on a connection opened with sConnectionString
		/// (not with the shared DatabaseName), for BACKUP, RESTORE and the like. Returns the number
		/// of rows affected.
		/// </summary>
		public static int ExecuteNonQuery(string sConnectionString, string sDatabase, string sSql)
		{
			using (SqlConnection oConn = OpenConnection(sConnectionString, sDatabase))
			{
				try
				{
					using (SqlCommand oCommand = new SqlCommand(sSql, oConn))
					{
						oCommand.CommandTimeout = 0;
						return oCommand.ExecuteNonQuery();
					}
				}
				catch (Exception ex) when (IsDatabaseError(ex))
				{
					throw Failed(sSql, ex);
				}
			}
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// Runs a statement with its parameters on the caller's connection and transaction, or on a
		/// connection of its own when sqlConn is null, and returns its rows.
		/// </summary>
		internal static WtSqlResults Execute(SqlConnection sqlConn, SqlTransaction sqlTran, string sSql,
			List<SqlParameter> alParameters, CommandType eCommandType)
		{
			return Run<WtSqlResults>(sqlConn, sqlTran, sSql, alParameters, eCommandType, delegate(SqlCommand oCommand)
			{
				using (SqlDataReader oReader = oCommand.ExecuteReader())
				{
					return new WtSqlResults(oReader);
				}
			});
		}

		/// <summary>
		/// Runs a statement that returns no rows, like Execute; returns the number of rows affected.
		/// </summary>
		internal static int ExecuteCommand(SqlConnection sqlConn, SqlTransaction sqlTran, string sSql,
			List<SqlParameter> alParameters)
		{
			return Run<int>(sqlConn, sqlTran, sSql, alParameters, CommandType.Text, delegate(SqlCommand oCommand)
			{
				return oCommand.ExecuteNonQuery();
			});
		}

		/// <summary>
		/// Logs an error message through the logger handed to SetLogger.
		/// </summary>
		internal static void LogError(string sMessage)
		{
			PelmeviaLoggerDelegate oLogger = m_Logger;
			if (oLogger != null)
			{
				oLogger(WtLogLevel.error, sMessage);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Prepares the command on the caller's connection or a connection of its own, runs fRun on
		/// it, and closes its own connection again.
		/// </summary>
		private static T Run<T>(SqlConnection sqlConn, SqlTransaction sqlTran, string sSql,
			List<SqlParameter> alParameters, CommandType eCommandType, Func<SqlCommand, T> fRun)
		{
			SqlConnection oConn = sqlConn;
			bool bOwnConnection = (oConn == null);
			if (bOwnConnection)
			{
				oConn = OpenConnection(m_sConnectionString, m_sDatabaseName);
			}
			try
			{
				using (SqlCommand oCommand = new SqlCommand(sSql, oConn))
				{
					oCommand.CommandType = eCommandType;
					if (!bOwnConnection)
					{
						oCommand.Transaction = sqlTran;
					}
					if (alParameters != null)
					{
						oCommand.Parameters.AddRange(alParameters.ToArray());
					}
					return fRun(oCommand);
				}
			}
			catch (Exception ex) when (IsDatabaseError(ex))
			{
				throw Failed(sSql, ex);
			}
			finally
			{
				if (bOwnConnection)
				{
					oConn.Close();
				}
			}
		}

		/// <summary>
		/// Opens a connection without pooling and moves it to sDatabase.
		/// </summary>
		private static SqlConnection OpenConnection(string sConnectionString, string sDatabase)
		{
			SqlConnection oConn = null;
			try
			{
				SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder(sConnectionString);
				oBuilder.Pooling = false;
				oConn = new SqlConnection(oBuilder.ConnectionString);
				oConn.Open();
				if (sDatabase != null && sDatabase.Length > 0)
				{
					oConn.ChangeDatabase(sDatabase);
				}
				if (!m_bSetAnsiWarningOn)
				{
					using (SqlCommand oCommand = new SqlCommand("SET ANSI_WARNINGS OFF", oConn))
					{
						oCommand.ExecuteNonQuery();
					}
				}
				return oConn;
			}
			catch (Exception ex)
			{
				if (oConn != null)
				{
					oConn.Close();
				}
				LogError("Database connection to " + sDatabase + " failed: " + ex.Message);
				throw;
			}
		}

		/// <summary>
		/// An error of the server or of the connection's state, as opposed to a fault of the
		/// program's own code.
		/// </summary>
		private static bool IsDatabaseError(Exception ex)
		{
			return ex is SqlException || ex is InvalidOperationException;
		}

		/// <summary>
		/// Logs a failed statement and returns the WtDbException to raise for it.
		/// </summary>
		private static WtDbException Failed(string sSql, Exception ex)
		{
			LogError("Database statement failed: " + ex.Message + " SQL: " + sSql);
			return new WtDbException(ex.Message, ex);
		}

		#endregion
	}
}
