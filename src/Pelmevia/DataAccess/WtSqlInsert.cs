/*
 * Builds and runs an INSERT of column values into one table; the values go as parameters.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

namespace Pelmevia.DataAccess
{
	public class WtSqlInsert
	{
		#region Private Members

		private string m_sTableName = "";
		private List<string> m_alColumns = new List<string>();
		private List<object> m_alValues = new List<object>();

		#endregion

		#region Building

		public void SetTableName(string sTableName)
		{
			m_sTableName = sTableName;
		}

		public void AddColumnValue(string sColumn, int nValue)
		{
			m_alColumns.Add(sColumn);
			m_alValues.Add(nValue);
		}

		public void AddColumnValue(string sColumn, string sValue)
		{
			m_alColumns.Add(sColumn);
			m_alValues.Add(sValue);
		}

		#endregion

		#region Running

		/// <summary>
		/// Inserts the row on a connection of its own; returns the number of rows inserted.
		/// </summary>
		public int ExecuteSql()
		{
			return ExecuteSql(null, null);
		}

		/// <summary>
		/// Inserts the row within the caller's transaction.
		/// </summary>
		public int ExecuteSql(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			WtSqlParameters oParameters = new WtSqlParameters();
			StringBuilder sbValues = new StringBuilder();
			for (int i = 0; i < m_alValues.Count; i++)
			{
				if (i > 0)
				{
					sbValues.Append(", ");
				}
				sbValues.Append(oParameters.Add(m_alValues[i], WtSqlValue.KindText));
			}
			string sSql = "INSERT INTO " + m_sTableName + " (" + string.Join(", ", m_alColumns.ToArray()) + ") VALUES (" + sbValues.ToString() + ")";
			return WtDbConnectionMgr.ExecuteCommand(sqlConn, sqlTran, sSql, oParameters.Parameters);
		}

		#endregion
	}
}
