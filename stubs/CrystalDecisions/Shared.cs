/*
 * Stand-in for the report engine's shared types: the connection details a table logs on with,
 * the log-on record a table takes and hands out, and the kind of a report object. Only the
 * members the project's report viewer calls are here.
 */
using System;

namespace CrystalDecisions.Shared
{
	#region ReportObjectKind

	/// <summary>
	/// Kind of an object placed in a report section. The stand-in only ever places subreports,
	/// the one kind the callers test for.
	/// </summary>
	public enum ReportObjectKind
	{
		SubreportObject
	}

	#endregion

	#region ConnectionInfo

	/// <summary>
	/// Server, database and login a table reads its rows with. Plain values, nothing is checked.
	/// </summary>
	public class ConnectionInfo
	{
		private string m_sServerName = "";
		private string m_sDatabaseName = "";
		private string m_sUserID = "";
		private string m_sPassword = "";
		private bool m_bIntegratedSecurity = false;

		public string ServerName
		{
			get { return m_sServerName; }
			set { m_sServerName = value; }
		}

		public string DatabaseName
		{
			get { return m_sDatabaseName; }
			set { m_sDatabaseName = value; }
		}

		public string UserID
		{
			get { return m_sUserID; }
			set { m_sUserID = value; }
		}

		public string Password
		{
			get { return m_sPassword; }
			set { m_sPassword = value; }
		}

		public bool IntegratedSecurity
		{
			get { return m_bIntegratedSecurity; }
			set { m_bIntegratedSecurity = value; }
		}

		/// <summary>
		/// A separate copy, so a record handed out can be edited without touching the table.
		/// </summary>
		internal ConnectionInfo Copy()
		{
			return (ConnectionInfo)MemberwiseClone();
		}
	}

	#endregion

	#region TableLogOnInfo

	/// <summary>
	/// The log-on record of one table: the table's name and its connection details.
	/// </summary>
	public class TableLogOnInfo
	{
		private string m_sTableName = "";
		private ConnectionInfo m_ConnectionInfo = new ConnectionInfo();

		public string TableName
		{
			get { return m_sTableName; }
			set { m_sTableName = value; }
		}

		public ConnectionInfo ConnectionInfo
		{
			get { return m_ConnectionInfo; }
		}

		internal TableLogOnInfo Copy()
		{
			TableLogOnInfo copy = new TableLogOnInfo();
			copy.m_sTableName = m_sTableName;
			copy.m_ConnectionInfo = m_ConnectionInfo.Copy();
			return copy;
		}
	}

	#endregion
}
