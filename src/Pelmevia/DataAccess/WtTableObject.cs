/*
 * The base of the generated table classes: one object is one row of one table. The generated
 * constructor registers the table, its identity column and its fields; the generated properties
 * read and write the field store through the typed getters and SetFieldValue. The persistence
 * rules the screens rely on:
 * - Key fields (AddKeyField, repeats ignored) form the WHERE clause of Retrieve and Update.
 * - Retrieve loads the first matching row and returns true, or returns false when no row matches.
 *   ShouldThrowRetrieveError (true unless a caller turns it off) decides whether a database error
 *   while retrieving reaches the caller or is logged and reported as false; a miss never throws.
 * - Insert writes every field that holds a value, except the identity column, and returns one row
 *   whose column Identity holds the new key as a decimal (NULL for a table without identity).
 * - Update writes only the fields changed since the object was created, loaded or last saved,
 *   leaving out the key fields and the identity column; with nothing changed it does nothing.
 *   Assigning the value a field already holds (or "" to a NULL text) is not a change.
 * - Booleans are stored as 'T'/'F', DateTime.MinValue is stored as NULL, and a NULL reads as "",
 *   0, false or DateTime.MinValue. Values are sent as parameters, except in the text of
 *   GetRetrieveSql, which its callers run themselves and which therefore holds escaped literals.
 * Without a connection the calls use one of WtDbConnectionMgr's; with the caller's connection and
 * transaction they take part in that transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using Pelmevia.Utility;

namespace Pelmevia.DataAccess
{
	public abstract class WtTableObject
	{
		#region Constants

		// Type codes of the oldest generated classes; the values are those of the other families
		// (see WtDataTypes.cs). InfoType_Text is the code those classes give their whole-number
		// columns (ids, statuses), InfoType_Char their text and InfoType_Number their decimals.
		protected const int InfoType_Text = 1;
		protected const int InfoType_Char = 2;
		protected const int InfoType_Date = 3;
		protected const int InfoType_Bool = 4;
		protected const int InfoType_Number = 5;
		protected const int InfoType_Timestamp = 6;

		/// <summary>
		/// The value of AddField's third argument for a column that takes no NULL.
		/// </summary>
		protected const bool NOT_NULLABLE = false;

		#endregion

		#region Private Members

		/// <summary>
		/// One registered column. Value null means never assigned; DBNull means NULL.
		/// </summary>
		private sealed class WtField
		{
			internal string Name;
			internal int Type;
			internal bool Nullable;
			internal object Value;
			internal bool Dirty;
		}

		private string m_sTableName = "";
		private bool m_bIdentity = false;
		private string m_sIdentityColumn = "";
		private List<WtField> m_alFields = new List<WtField>();
		private Dictionary<string, WtField> m_htFields = new Dictionary<string, WtField>(StringComparer.OrdinalIgnoreCase);
		private List<string> m_alKeyFields = new List<string>();
		private bool m_bShouldThrowRetrieveError = true;

		#endregion

		#region Registration

		protected void SetTableName(string sTableName)
		{
			m_sTableName = sTableName;
		}

		protected void SetIdentity(bool bIdentity)
		{
			m_bIdentity = bIdentity;
		}

		protected void SetIdentityColumn(string sColumn)
		{
			m_sIdentityColumn = (sColumn == null) ? "" : sColumn;
		}

		/// <summary>
		/// Registers a column with its type code and whether it takes NULL.
		/// </summary>
		protected void AddField(string sColumn, int nType, bool bNullable)
		{
			WtField oField;
			if (!m_htFields.TryGetValue(sColumn, out oField))
			{
				oField = new WtField();
				oField.Name = sColumn;
				m_alFields.Add(oField);
				m_htFields.Add(sColumn, oField);
			}
			oField.Type = nType;
			oField.Nullable = bNullable;
		}

		protected void AddField(string sColumn, int nType)
		{
			AddField(sColumn, nType, false);
		}

		#endregion

		#region Field Store

		protected int GetFieldValueAsInt(string sColumn)
		{
			return WtSqlValue.AsInt(GetField(sColumn).Value);
		}

		protected string GetFieldValueAsString(string sColumn)
		{
			return WtSqlValue.AsString(GetField(sColumn).Value);
		}

		protected DateTime GetFieldValueAsDateTime(string sColumn)
		{
			return WtSqlValue.AsDateTime(GetField(sColumn).Value);
		}

		protected bool GetFieldValueAsBool(string sColumn)
		{
			return WtSqlValue.AsBool(GetField(sColumn).Value);
		}

		protected decimal GetFieldValueAsDecimal(string sColumn)
		{
			return WtSqlValue.AsDecimal(GetField(sColumn).Value);
		}

		protected byte[] GetFieldValueAsByteArray(string sColumn)
		{
			return WtSqlValue.AsByteArray(GetField(sColumn).Value);
		}

		/// <summary>
		/// Stores a value in its stored form (a bool as 'T'/'F', DateTime.MinValue as NULL). The
		/// field becomes changed unless it already held that value.
		/// </summary>
		protected void SetFieldValue(string sColumn, object oValue)
		{
			WtField oField = GetField(sColumn);
			object oDbValue = WtSqlValue.ToDbValue(oValue);
			if (oField.Value == null || !WtSqlValue.AreEqual(oField.Value, oDbValue))
			{
				oField.Value = oDbValue;
				oField.Dirty = true;
			}
		}

		/// <summary>
		/// The stored form of a password (users.user_password).
		/// </summary>
		protected static string Encrypt(string sPlain)
		{
			return PelmeviaCrypt.Encrypt(sPlain);
		}

		protected static string Decrypt(string sStored)
		{
			return PelmeviaCrypt.Decrypt(sStored);
		}

		/// <summary>
		/// Loads this object from row nRow (zero-based) of results, matching columns by name
		/// regardless of case; registered columns the results lack keep their values. The object is
		/// unchanged afterwards.
		/// </summary>
		protected void Populate(WtSqlResults sqlResults, int nRow)
		{
			foreach (WtField oField in m_alFields)
			{
				int nColumn = sqlResults.GetColumnIndex(oField.Name);
				if (nColumn >= 0)
				{
					oField.Value = WtSqlValue.ToDbValue(sqlResults.GetValue(nColumn, nRow));
				}
				oField.Dirty = false;
			}
		}

		/// <summary>
		/// Copies every field value, with its changed state, into oTarget (a new object of the same
		/// class). This object is not changed.
		/// </summary>
		protected void CopyFields(WtTableObject oTarget)
		{
			foreach (WtField oField in m_alFields)
			{
				WtField oTargetField;
				if (oTarget.m_htFields.TryGetValue(oField.Name, out oTargetField))
				{
					oTargetField.Value = oField.Value;
					oTargetField.Dirty = oField.Dirty;
				}
			}
		}

		/// <summary>
		/// SELECT of every registered column, keyed by the key fields, with the key values written
		/// as escaped literals (the callers run the text through WtDbConnectionMgr.ExecuteSql).
		/// Without key fields it selects the whole table.
		/// </summary>
		protected string GetRetrieveSql()
		{
			return BuildRetrieveSql(null);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// true (the default): a database error while retrieving reaches the caller. false: it is
		/// logged and Retrieve returns false.
		/// </summary>
		public bool ShouldThrowRetrieveError
		{
			get { return m_bShouldThrowRetrieveError; }
			set { m_bShouldThrowRetrieveError = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds a column to the key that Retrieve and Update use; a column already in it is ignored.
		/// </summary>
		public void AddKeyField(string sColumn)
		{
			WtField oField = GetField(sColumn);
			if (!IsKeyField(oField.Name))
			{
				m_alKeyFields.Add(oField.Name);
			}
		}

		public bool Retrieve()
		{
			return Retrieve(null, null);
		}

		/// <summary>
		/// Loads the first row matching the key fields; false when there is none.
		/// </summary>
		public bool Retrieve(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			try
			{
				WtSqlParameters oParameters = new WtSqlParameters();
				string sSql = BuildRetrieveSql(oParameters);
				WtSqlResults oResults = WtDbConnectionMgr.Execute(sqlConn, sqlTran, sSql, oParameters.Parameters, CommandType.Text);
				if (oResults.RowCount == 0)
				{
					return false;
				}
				Populate(oResults, 0);
				return true;
			}
			catch (Exception ex) when (!m_bShouldThrowRetrieveError && (ex is WtDbException || ex is SqlException))
			{
				WtDbConnectionMgr.LogError("Retrieve from " + m_sTableName + " failed: " + ex.Message);
				return false;
			}
		}

		public WtSqlResults Insert()
		{
			return Insert(null, null);
		}

		/// <summary>
		/// Inserts a row of every field holding a value, except the identity column. The results
		/// hold one row whose column Identity is the new key as a decimal.
		/// </summary>
		public WtSqlResults Insert(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			WtSqlParameters oParameters = new WtSqlParameters();
			List<string> alColumns = new List<string>();
			List<string> alValues = new List<string>();
			foreach (WtField oField in m_alFields)
			{
				if (WtSqlValue.IsNull(oField.Value) || IsIdentityColumn(oField.Name))
				{
					continue;
				}
				alColumns.Add(oField.Name);
				alValues.Add(oParameters.Add(oField.Value, oField.Type));
			}

			StringBuilder sbSql = new StringBuilder("INSERT INTO ").Append(m_sTableName);
			if (alColumns.Count > 0)
			{
				sbSql.Append(" (").Append(string.Join(", ", alColumns.ToArray())).Append(")");
				sbSql.Append(" VALUES (").Append(string.Join(", ", alValues.ToArray())).Append(")");
			}
			else
			{
				sbSql.Append(" DEFAULT VALUES");
			}
			sbSql.Append("; SELECT SCOPE_IDENTITY() AS [Identity]");

			WtSqlResults oResults = WtDbConnectionMgr.Execute(sqlConn, sqlTran, sbSql.ToString(), oParameters.Parameters, CommandType.Text);
			oResults.ConvertColumnToDecimal("Identity");
			ClearDirty();
			return oResults;
		}

		public int Update()
		{
			return Update(null, null);
		}

		/// <summary>
		/// Writes the changed fields to the rows matching the key fields and returns the number of
		/// rows updated; 0 without a statement when nothing changed.
		/// </summary>
		public int Update(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			WtSqlParameters oParameters = new WtSqlParameters();
			List<string> alSets = new List<string>();
			foreach (WtField oField in m_alFields)
			{
				if (!oField.Dirty || IsKeyField(oField.Name) || IsIdentityColumn(oField.Name))
				{
					continue;
				}
				alSets.Add(oField.Name + " = " + oParameters.Add(oField.Value, oField.Type));
			}
			if (alSets.Count == 0)
			{
				return 0;
			}
			if (m_alKeyFields.Count == 0)
			{
				// Without a key the statement would change every row of the table.
				string sMessage = "Update of " + m_sTableName + " refused: no key fields.";
				WtDbConnectionMgr.LogError(sMessage);
				throw new InvalidOperationException(sMessage);
			}

			string sSql = "UPDATE " + m_sTableName + " SET " + string.Join(", ", alSets.ToArray())
				+ " WHERE " + BuildKeyCriteria(oParameters);
			int nRows = WtDbConnectionMgr.ExecuteCommand(sqlConn, sqlTran, sSql, oParameters.Parameters);
			ClearDirty();
			return nRows;
		}

		/// <summary>
		/// Sets a column to NULL.
		/// </summary>
		public void NullColumn(string sColumn)
		{
			WtField oField = GetField(sColumn);
			if (!(oField.Value is DBNull))
			{
				oField.Value = DBNull.Value;
				oField.Dirty = true;
			}
		}

		/// <summary>
		/// Whether any field changed since the object was created, loaded or last saved.
		/// </summary>
		public bool IsDirty()
		{
			foreach (WtField oField in m_alFields)
			{
				if (oField.Dirty)
				{
					return true;
				}
			}
			return false;
		}

		public void ClearDirty()
		{
			foreach (WtField oField in m_alFields)
			{
				oField.Dirty = false;
			}
		}

		public void ClearDirty(string sColumn)
		{
			GetField(sColumn).Dirty = false;
		}

		#endregion

		#region Private Methods

		private WtField GetField(string sColumn)
		{
			WtField oField;
			if (sColumn == null || !m_htFields.TryGetValue(sColumn, out oField))
			{
				throw new ArgumentException("Column '" + sColumn + "' is not registered in " + m_sTableName + ".", "sColumn");
			}
			return oField;
		}

		private bool IsIdentityColumn(string sColumn)
		{
			return m_bIdentity && m_sIdentityColumn.Length > 0
				&& string.Equals(sColumn, m_sIdentityColumn, StringComparison.OrdinalIgnoreCase);
		}

		private bool IsKeyField(string sColumn)
		{
			foreach (string sKey in m_alKeyFields)
			{
				if (string.Equals(sKey, sColumn, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The SELECT of Retrieve (parameters) and GetRetrieveSql (literals, oParameters null).
		/// </summary>
		private string BuildRetrieveSql(WtSqlParameters oParameters)
		{
			StringBuilder sbSql = new StringBuilder("SELECT ");
			for (int i = 0; i < m_alFields.Count; i++)
			{
				if (i > 0)
				{
					sbSql.Append(", ");
				}
				sbSql.Append(m_alFields[i].Name);
			}
			sbSql.Append(" FROM ").Append(m_sTableName);
			if (m_alKeyFields.Count > 0)
			{
				sbSql.Append(" WHERE ").Append(BuildKeyCriteria(oParameters));
			}
			return sbSql.ToString();
		}

		/// <summary>
		/// key = value for every key field, joined with " and "; a NULL key reads "key IS NULL".
		/// </summary>
		private string BuildKeyCriteria(WtSqlParameters oParameters)
		{
			StringBuilder sbCriteria = new StringBuilder();
			foreach (string sKey in m_alKeyFields)
			{
				WtField oField = GetField(sKey);
				if (sbCriteria.Length > 0)
				{
					sbCriteria.Append(" and ");
				}
				if (WtSqlValue.IsNull(oField.Value))
				{
					sbCriteria.Append(oField.Name).Append(" IS NULL");
				}
				else
				{
					sbCriteria.Append(oField.Name).Append(" = ").Append(WtSqlParameters.ValueText(oParameters, oField.Value, oField.Type));
				}
			}
			return sbCriteria.ToString();
		}

		#endregion
	}
}
