/*
 * Builds and runs a SELECT: SELECT [DISTINCT] columns FROM tables [WHERE criteria] [ORDER BY x].
 * Columns may be any expression with an alias; a table named twice is taken once. Criteria are
 * joined with a lower-case " and ". ExecuteSql sends the values as parameters; ToSqlString is for
 * callers that edit the text and run it themselves, so there the values are written as escaped
 * literals.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Pelmevia.DataAccess
{
	public class WtSqlSelect
	{
		#region Private Members

		private List<string> m_alTables = new List<string>();
		private List<string> m_alColumns = new List<string>();
		private WtSqlCriteria m_oCriteria = new WtSqlCriteria();
		private string m_sOrderBy = "";
		private bool m_bDistinct = false;

		#endregion

		#region Properties

		public bool Distinct
		{
			get { return m_bDistinct; }
			set { m_bDistinct = value; }
		}

		#endregion

		#region Building

		/// <summary>
		/// Adds a table, optionally with an alias ("users u"); a table already added is ignored.
		/// </summary>
		public void AddFromTable(string sTable)
		{
			string sTrimmed = sTable.Trim();
			foreach (string sExisting in m_alTables)
			{
				if (string.Equals(sExisting, sTrimmed, System.StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
			}
			m_alTables.Add(sTrimmed);
		}

		/// <summary>
		/// Adds a column or expression ("*", "p.*", "a + ' ' + b as 'x'").
		/// </summary>
		public void AddSelectColumn(string sColumn)
		{
			m_alColumns.Add(sColumn.Trim());
		}

		/// <summary>
		/// A criterion written as it is ("approval_type is null").
		/// </summary>
		public void AddWhereCriteria(string sCriteria)
		{
			m_oCriteria.AddRaw(sCriteria);
		}

		public void AddWhereCriteria(string sColumn, string sOperator, int nValue)
		{
			m_oCriteria.Add(sColumn, sOperator, nValue, true);
		}

		/// <summary>
		/// Column compared with a text value.
		/// </summary>
		public void AddWhereCriteria(string sColumn, string sOperator, string sValue)
		{
			m_oCriteria.Add(sColumn, sOperator, sValue, true);
		}

		/// <summary>
		/// bQuote true: sValue is a text value; false: sValue is SQL (another column, a number).
		/// </summary>
		public void AddWhereCriteria(string sColumn, string sOperator, string sValue, bool bQuote)
		{
			m_oCriteria.Add(sColumn, sOperator, sValue, bQuote);
		}

		/// <summary>
		/// Column compared with a list, as in "record_status in (1, 2)".
		/// </summary>
		public void AddWhereCriteria(string sColumn, string sOperator, ArrayList alValues, bool bQuote)
		{
			m_oCriteria.Add(sColumn, sOperator, alValues, bQuote);
		}

		public void SetOrderBy(string sOrderBy)
		{
			m_sOrderBy = (sOrderBy == null) ? "" : sOrderBy.Trim();
		}

		#endregion

		#region Running

		public WtSqlResults ExecuteSql()
		{
			return ExecuteSql(null, null);
		}

		public WtSqlResults ExecuteSql(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			WtSqlParameters oParameters = new WtSqlParameters();
			string sSql = BuildSql(oParameters);
			return WtDbConnectionMgr.Execute(sqlConn, sqlTran, sSql, oParameters.Parameters, CommandType.Text);
		}

		/// <summary>
		/// The statement with its values as literals.
		/// </summary>
		public string ToSqlString()
		{
			return BuildSql(null);
		}

		#endregion

		#region Private Methods

		private string BuildSql(WtSqlParameters oParameters)
		{
			StringBuilder sbSql = new StringBuilder("SELECT ");
			if (m_bDistinct)
			{
				sbSql.Append("DISTINCT ");
			}
			sbSql.Append((m_alColumns.Count > 0) ? string.Join(", ", m_alColumns.ToArray()) : "*");
			sbSql.Append(" FROM ").Append(string.Join(", ", m_alTables.ToArray()));
			if (m_oCriteria.Count > 0)
			{
				sbSql.Append(" WHERE ").Append(m_oCriteria.Build(oParameters));
			}
			if (m_sOrderBy.Length > 0)
			{
				sbSql.Append(" ORDER BY ").Append(m_sOrderBy);
			}
			return sbSql.ToString();
		}

		#endregion
	}
}
