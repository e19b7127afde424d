/*
 * Builds and runs a DELETE from one table: DELETE FROM table [WHERE criteria], the criteria joined
 * with " and " and their values sent as parameters.
 */
using System.Data.SqlClient;

namespace Pelmevia.DataAccess
{
	public class WtSqlDelete
	{
		#region Private Members

		private string m_sTableName = "";
		private WtSqlCriteria m_oCriteria = new WtSqlCriteria();

		#endregion

		#region Building

		public void SetTableName(string sTableName)
		{
			m_sTableName = sTableName;
		}

		public void AddWhereCriteria(string sColumn, string sOperator, int nValue)
		{
			m_oCriteria.Add(sColumn, sOperator, nValue, true);
		}

		/// <summary>
		/// bQuote true: sValue is a text value; false: sValue is SQL (another column, a number).
		/// </summary>
		public void AddWhereCriteria(string sColumn, string sOperator, string sValue, bool bQuote)
		{
			m_oCriteria.Add(sColumn, sOperator, sValue, bQuote);
		}

		#endregion

		#region Running

		/// <summary>
		/// Deletes on a connection of its own; returns the number of rows deleted.
		/// </summary>
		public int ExecuteSql()
		{
			return ExecuteSql(null, null);
		}

		/// <summary>
		/// Deletes within the caller's transaction.
		/// </summary>
		public int ExecuteSql(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			WtSqlParameters oParameters = new WtSqlParameters();
			string sSql = "DELETE FROM " + m_sTableName;
			if (m_oCriteria.Count > 0)
			{
				sSql += " WHERE " + m_oCriteria.Build(oParameters);
			}
			return WtDbConnectionMgr.ExecuteCommand(sqlConn, sqlTran, sSql, oParameters.Parameters);
		}

		#endregion
	}
}
