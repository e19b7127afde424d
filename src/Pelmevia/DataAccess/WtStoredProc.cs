/*
 * Runs a stored procedure (without arguments) in WtDbConnectionMgr.DatabaseName and returns its
 * first result set, as the restore check does with sp_who.
 */
using System.Data;

namespace Pelmevia.DataAccess
{
	public class WtStoredProc
	{
		#region Private Members

		private string m_sProcName = "";

		#endregion

		#region Properties

		public string ProcName
		{
			get { return m_sProcName; }
			set { m_sProcName = value; }
		}

		#endregion

		#region Running

		public WtSqlResults ExecuteSql()
		{
			return WtDbConnectionMgr.Execute(null, null, m_sProcName, null, CommandType.StoredProcedure);
		}

		#endregion
	}
}
