/*
 * The rows of one query, read completely before the connection closes. Rows and columns are
 * addressed by zero-based index; a column is also found by name, ignoring case. Values keep their
 * CLR types (grids cast them back to int or DateTime), except that whole-number columns that come
 * back as short or as long values that fit are held as int, the type the schema gives them. A
 * NULL is held as DBNull; the typed getters read it as "", 0 or 0m. The column list is there even
 * when there are no rows.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Pelmevia.DataAccess
{
	public class WtSqlResults
	{
		#region Private Members

		private List<string> m_alColumnNames = new List<string>();
		private List<object[]> m_alRows = new List<object[]>();

		#endregion

		#region Constructors

		/// <summary>
		/// Reads the first result set of oReader (statements before it that return no rows, such as
		/// the INSERT of an insert batch, are skipped).
		/// </summary>
		internal WtSqlResults(SqlDataReader oReader)
		{
			while (oReader.FieldCount == 0 && oReader.NextResult())
			{
			}
			int nColumns = oReader.FieldCount;
			Type[] aFieldTypes = new Type[nColumns];
			for (int nCol = 0; nCol < nColumns; nCol++)
			{
				m_alColumnNames.Add(oReader.GetName(nCol));
				aFieldTypes[nCol] = oReader.GetFieldType(nCol);
			}
			while (oReader.Read())
			{
				object[] aValues = new object[nColumns];
				oReader.GetValues(aValues);
				m_alRows.Add(aValues);
			}
			for (int nCol = 0; nCol < nColumns; nCol++)
			{
				NormalizeIntegerColumn(nCol, aFieldTypes[nCol]);
			}
		}

		#endregion

		#region Properties

		public int RowCount
		{
			get { return m_alRows.Count; }
		}

		public int ColumnCount
		{
			get { return m_alColumnNames.Count; }
		}

		#endregion

		#region Public Methods

		public int GetRowCount()
		{
			return m_alRows.Count;
		}

		public int GetColumnCount()
		{
			return m_alColumnNames.Count;
		}

		public string GetColumnName(int nColumn)
		{
			return m_alColumnNames[nColumn];
		}

		public string GetValueAsString(string sColumn, int nRow)
		{
			return WtSqlValue.AsString(GetValue(GetRequiredColumnIndex(sColumn), nRow));
		}

		public string GetValueAsString(int nColumn, int nRow)
		{
			return WtSqlValue.AsString(GetValue(nColumn, nRow));
		}

		public int GetValueAsInt(string sColumn, int nRow)
		{
			return WtSqlValue.AsInt(GetValue(GetRequiredColumnIndex(sColumn), nRow));
		}

		public decimal GetValueAsDecimal(int nColumn, int nRow)
		{
			return WtSqlValue.AsDecimal(GetValue(nColumn, nRow));
		}

		/// <summary>
		/// The value as read, DBNull for a NULL.
		/// </summary>
		public object GetValueAsObject(string sColumn, int nRow)
		{
			return GetValue(GetRequiredColumnIndex(sColumn), nRow);
		}

		#endregion

		#region Internal Methods

		/// <summary>
		/// The index of a column by name (exact match first, then ignoring case), or -1.
		/// </summary>
		internal int GetColumnIndex(string sColumn)
		{
			int nIndex = m_alColumnNames.IndexOf(sColumn);
			if (nIndex >= 0)
			{
				return nIndex;
			}
			for (int nCol = 0; nCol < m_alColumnNames.Count; nCol++)
			{
				if (string.Equals(m_alColumnNames[nCol], sColumn, StringComparison.OrdinalIgnoreCase))
				{
					return nCol;
				}
			}
			return -1;
		}

		internal object GetValue(int nColumn, int nRow)
		{
			return m_alRows[nRow][nColumn];
		}

		/// <summary>
		/// Makes every non-NULL value of a column a decimal (the new key of an insert).
		/// </summary>
		internal void ConvertColumnToDecimal(string sColumn)
		{
			int nCol = GetColumnIndex(sColumn);
			if (nCol < 0)
			{
				return;
			}
			foreach (object[] aValues in m_alRows)
			{
				if (!WtSqlValue.IsNull(aValues[nCol]) && !(aValues[nCol] is decimal))
				{
					aValues[nCol] = WtSqlValue.AsDecimal(aValues[nCol]);
				}
			}
		}

		#endregion

		#region Private Methods

		private int GetRequiredColumnIndex(string sColumn)
		{
			int nCol = GetColumnIndex(sColumn);
			if (nCol < 0)
			{
				throw new ArgumentException("The results hold no column named '" + sColumn + "'.", "sColumn");
			}
			return nCol;
		}

		/// <summary>
		/// short and byte columns become int; a long column becomes int when every value fits.
		/// </summary>
		private void NormalizeIntegerColumn(int nCol, Type oFieldType)
		{
			if (oFieldType == typeof(short) || oFieldType == typeof(byte))
			{
				foreach (object[] aValues in m_alRows)
				{
					if (!WtSqlValue.IsNull(aValues[nCol]))
					{
						aValues[nCol] = Convert.ToInt32(aValues[nCol]);
					}
				}
			}
			else if (oFieldType == typeof(long))
			{
				foreach (object[] aValues in m_alRows)
				{
					if (!WtSqlValue.IsNull(aValues[nCol]))
					{
						long nValue = (long)aValues[nCol];
						if (nValue < int.MinValue || nValue > int.MaxValue)
						{
							return;
						}
					}
				}
				foreach (object[] aValues in m_alRows)
				{
					if (!WtSqlValue.IsNull(aValues[nCol]))
					{
						aValues[nCol] = (int)(long)aValues[nCol];
					}
				}
			}
		}

		#endregion
	}
}
