/*
 * Internal plumbing shared by the statement builders and WtTableObject:
 * - WtSqlValue converts values on their way in and out of the database: booleans are stored as
 *   'T'/'F', DateTime.MinValue is stored as NULL, a NULL reads as "", 0, false or
 *   DateTime.MinValue, and numbers convert whatever CLR type they arrive as. It also writes a value
 *   as an escaped T-SQL literal, for the statement texts whose callers run them themselves.
 * - WtSqlParameters collects the parameters (@p0, @p1, ...) of one statement.
 * - WtSqlCriteria holds the WHERE criteria of a SELECT or DELETE and writes them joined with a
 *   lower-case " and " (the NDC search turns that into " or ").
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;

namespace Pelmevia.DataAccess
{
	#region WtSqlValue

	/// <summary>
	/// Conversions between CLR values and what the database stores.
	/// </summary>
	internal static class WtSqlValue
	{
		internal const int KindInteger = 1;
		internal const int KindText = 2;
		internal const int KindDateTime = 3;
		internal const int KindBool = 4;
		internal const int KindDecimal = 5;
		internal const int KindBinary = 6;

		internal static bool IsNull(object oValue)
		{
			return oValue == null || oValue is DBNull;
		}

		/// <summary>
		/// The form a value is kept and written in: null becomes DBNull, a bool 'T' or 'F', and
		/// DateTime.MinValue DBNull.
		/// </summary>
		internal static object ToDbValue(object oValue)
		{
			if (IsNull(oValue))
			{
				return DBNull.Value;
			}
			if (oValue is bool)
			{
				return ((bool)oValue) ? "T" : "F";
			}
			if (oValue is DateTime && (DateTime)oValue == DateTime.MinValue)
			{
				return DBNull.Value;
			}
			return oValue;
		}

		/// <summary>
		/// Whether two stored values are the same, so that assigning an equal value leaves a field
		/// clean. Numbers compare by value whatever their CLR type, and "" equals NULL (a NULL text
		/// reads as "", so writing back what was read is no change).
		/// </summary>
		internal static bool AreEqual(object oLeft, object oRight)
		{
			if (IsNull(oLeft) || IsNull(oRight))
			{
				return (IsNull(oLeft) || "".Equals(oLeft)) && (IsNull(oRight) || "".Equals(oRight));
			}
			if (IsNumber(oLeft) && IsNumber(oRight))
			{
				return Convert.ToDecimal(oLeft, CultureInfo.InvariantCulture) == Convert.ToDecimal(oRight, CultureInfo.InvariantCulture);
			}
			if (oLeft is byte[] && oRight is byte[])
			{
				byte[] abLeft = (byte[])oLeft;
				byte[] abRight = (byte[])oRight;
				if (abLeft.Length != abRight.Length)
				{
					return false;
				}
				for (int i = 0; i < abLeft.Length; i++)
				{
					if (abLeft[i] != abRight[i])
					{
						return false;
					}
				}
				return true;
			}
			return oLeft.Equals(oRight);
		}

		private static bool IsNumber(object oValue)
		{
			return oValue is int || oValue is long || oValue is short || oValue is byte || oValue is sbyte
				|| oValue is uint || oValue is ulong || oValue is ushort
				|| oValue is decimal || oValue is double || oValue is float;
		}

		#region Reading

		internal static string AsString(object oValue)
		{
			if (IsNull(oValue))
			{
				return "";
			}
			if (oValue is string)
			{
				return (string)oValue;
			}
			if (oValue is bool)
			{
				return ((bool)oValue) ? "T" : "F";
			}
			if (oValue is byte[])
			{
				return BitConverter.ToString((byte[])oValue).Replace("-", "");
			}
			return Convert.ToString(oValue, CultureInfo.CurrentCulture);
		}

		internal static int AsInt(object oValue)
		{
			if (IsNull(oValue))
			{
				return 0;
			}
			if (oValue is int)
			{
				return (int)oValue;
			}
			if (oValue is bool)
			{
				return ((bool)oValue) ? 1 : 0;
			}
			if (oValue is string)
			{
				return (int)ParseNumber((string)oValue);
			}
			return (int)Convert.ToDecimal(oValue, CultureInfo.InvariantCulture);
		}

		internal static decimal AsDecimal(object oValue)
		{
			if (IsNull(oValue))
			{
				return 0m;
			}
			if (oValue is bool)
			{
				return ((bool)oValue) ? 1m : 0m;
			}
			if (oValue is string)
			{
				return ParseNumber((string)oValue);
			}
			return Convert.ToDecimal(oValue, CultureInfo.InvariantCulture);
		}

		internal static bool AsBool(object oValue)
		{
			if (IsNull(oValue))
			{
				return false;
			}
			if (oValue is bool)
			{
				return (bool)oValue;
			}
			if (oValue is string)
			{
				string sValue = ((string)oValue).Trim().ToUpperInvariant();
				return sValue == "T" || sValue == "Y" || sValue == "1" || sValue == "TRUE" || sValue == "YES";
			}
			if (IsNumber(oValue))
			{
				return Convert.ToDecimal(oValue, CultureInfo.InvariantCulture) != 0m;
			}
			throw new InvalidCastException("A value of type " + oValue.GetType().Name + " cannot be read as a boolean.");
		}

		internal static DateTime AsDateTime(object oValue)
		{
			if (IsNull(oValue))
			{
				return DateTime.MinValue;
			}
			if (oValue is DateTime)
			{
				return (DateTime)oValue;
			}
			if (oValue is DateTimeOffset)
			{
				return ((DateTimeOffset)oValue).DateTime;
			}
			if (oValue is string)
			{
				string sValue = ((string)oValue).Trim();
				if (sValue.Length == 0)
				{
					return DateTime.MinValue;
				}
				return DateTime.Parse(sValue, CultureInfo.CurrentCulture);
			}
			throw new InvalidCastException("A value of type " + oValue.GetType().Name + " cannot be read as a date.");
		}

		internal static byte[] AsByteArray(object oValue)
		{
			if (IsNull(oValue))
			{
				return new byte[0];
			}
			if (oValue is byte[])
			{
				return (byte[])oValue;
			}
			throw new InvalidCastException("A value of type " + oValue.GetType().Name + " cannot be read as bytes.");
		}

		/// <summary>
		/// Text as a number: "" is 0, 'T'/'F' are 1/0, otherwise the invariant or current culture
		/// reading.
		/// </summary>
		private static decimal ParseNumber(string sValue)
		{
			string sTrimmed = sValue.Trim();
			if (sTrimmed.Length == 0)
			{
				return 0m;
			}
			if (sTrimmed == "T")
			{
				return 1m;
			}
			if (sTrimmed == "F")
			{
				return 0m;
			}
			decimal dValue;
			if (decimal.TryParse(sTrimmed, NumberStyles.Number, CultureInfo.InvariantCulture, out dValue)
				|| decimal.TryParse(sTrimmed, NumberStyles.Number, CultureInfo.CurrentCulture, out dValue))
			{
				return dValue;
			}
			throw new FormatException("The text '" + sValue + "' is not a number.");
		}

		#endregion

		#region Writing

		/// <summary>
		/// A parameter holding oValue in its stored form; a NULL is typed by nKind (a type code of
		/// AddField).
		/// </summary>
		internal static SqlParameter MakeParameter(string sName, object oValue, int nKind)
		{
			object oDbValue = ToDbValue(oValue);
			SqlParameter oParam = new SqlParameter();
			oParam.ParameterName = sName;
			oParam.SqlDbType = GetSqlDbType(oDbValue, nKind);
			oParam.Value = oDbValue;
			return oParam;
		}

		private static SqlDbType GetSqlDbType(object oDbValue, int nKind)
		{
			if (oDbValue is DBNull)
			{
				switch (nKind)
				{
					case KindInteger: return SqlDbType.Int;
					case KindDateTime: return SqlDbType.DateTime;
					case KindDecimal: return SqlDbType.Decimal;
					case KindBinary: return SqlDbType.VarBinary;
					default: return SqlDbType.NVarChar;
				}
			}
			if (oDbValue is int) return SqlDbType.Int;
			if (oDbValue is long) return SqlDbType.BigInt;
			if (oDbValue is short) return SqlDbType.SmallInt;
			if (oDbValue is byte) return SqlDbType.TinyInt;
			if (oDbValue is decimal) return SqlDbType.Decimal;
			if (oDbValue is double) return SqlDbType.Float;
			if (oDbValue is float) return SqlDbType.Real;
			if (oDbValue is DateTime) return SqlDbType.DateTime;
			if (oDbValue is byte[]) return SqlDbType.VarBinary;
			return SqlDbType.NVarChar;
		}

		/// <summary>
		/// oValue in its stored form as a T-SQL literal: NULL, a number, 'T'/'F', a date as
		/// 'yyyy-MM-ddTHH:mm:ss.fff' (read the same under every DATEFORMAT) or N'text' with quotes
		/// doubled.
		/// </summary>
		internal static string ToLiteral(object oValue)
		{
			object oDbValue = ToDbValue(oValue);
			if (oDbValue is DBNull)
			{
				return "NULL";
			}
			if (oDbValue is DateTime)
			{
				return "'" + ((DateTime)oDbValue).ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
			}
			if (IsNumber(oDbValue))
			{
				return Convert.ToString(oDbValue, CultureInfo.InvariantCulture);
			}
			if (oDbValue is byte[])
			{
				return "0x" + BitConverter.ToString((byte[])oDbValue).Replace("-", "");
			}
			return "N'" + Convert.ToString(oDbValue, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
		}

		#endregion
	}

	#endregion

	#region WtSqlParameters

	/// <summary>
	/// The parameters of one statement, named @p0, @p1, ... in the order they are added. Without a
	/// collection (null) the builders write literals instead.
	/// </summary>
	internal sealed class WtSqlParameters
	{
		private List<SqlParameter> m_alParameters = new List<SqlParameter>();

		/// <summary>
		/// Adds oValue and returns the text that stands for it in the statement.
		/// </summary>
		internal string Add(object oValue, int nKind)
		{
			string sName = "@p" + m_alParameters.Count.ToString(CultureInfo.InvariantCulture);
			m_alParameters.Add(WtSqlValue.MakeParameter(sName, oValue, nKind));
			return sName;
		}

		internal List<SqlParameter> Parameters
		{
			get { return m_alParameters; }
		}

		/// <summary>
		/// The text for oValue: a parameter when oParameters is given, a literal when it is null.
		/// </summary>
		internal static string ValueText(WtSqlParameters oParameters, object oValue, int nKind)
		{
			if (oParameters == null)
			{
				return WtSqlValue.ToLiteral(oValue);
			}
			return oParameters.Add(oValue, nKind);
		}
	}

	#endregion

	#region WtSqlCriteria

	/// <summary>
	/// WHERE criteria: raw text, a column compared with a value, or a column compared with a list.
	/// A value is written as a parameter (or literal) unless the caller asked for it verbatim.
	/// </summary>
	internal sealed class WtSqlCriteria
	{
		private sealed class Criterion
		{
			internal string Raw;
			internal string Column;
			internal string Operator;
			internal object Value;
			internal bool Quote;
		}

		private List<Criterion> m_alCriteria = new List<Criterion>();

		internal int Count
		{
			get { return m_alCriteria.Count; }
		}

		internal void AddRaw(string sCriteria)
		{
			Criterion oCriterion = new Criterion();
			oCriterion.Raw = sCriteria;
			m_alCriteria.Add(oCriterion);
		}

		/// <summary>
		/// Column op value; an int is always a value, a string is a value when bQuote is true and
		/// SQL text (a column, an expression) when it is false; an ArrayList is a list "(a, b)".
		/// </summary>
		internal void Add(string sColumn, string sOperator, object oValue, bool bQuote)
		{
			Criterion oCriterion = new Criterion();
			oCriterion.Column = sColumn;
			oCriterion.Operator = sOperator;
			oCriterion.Value = oValue;
			oCriterion.Quote = bQuote;
			m_alCriteria.Add(oCriterion);
		}

		/// <summary>
		/// The criteria joined with " and " (no WHERE keyword); values as parameters added to
		/// oParameters, or as literals when it is null.
		/// </summary>
		internal string Build(WtSqlParameters oParameters)
		{
			StringBuilder sbText = new StringBuilder();
			foreach (Criterion oCriterion in m_alCriteria)
			{
				if (sbText.Length > 0)
				{
					sbText.Append(" and ");
				}
				if (oCriterion.Raw != null)
				{
					sbText.Append(oCriterion.Raw.Trim());
					continue;
				}
				sbText.Append(oCriterion.Column).Append(' ').Append(oCriterion.Operator.Trim()).Append(' ');
				if (oCriterion.Value is ArrayList)
				{
					sbText.Append('(');
					bool bFirst = true;
					foreach (object oItem in (ArrayList)oCriterion.Value)
					{
						if (!bFirst)
						{
							sbText.Append(", ");
						}
						sbText.Append(ItemText(oParameters, oItem, oCriterion.Quote));
						bFirst = false;
					}
					sbText.Append(')');
				}
				else
				{
					sbText.Append(ItemText(oParameters, oCriterion.Value, oCriterion.Quote));
				}
			}
			return sbText.ToString();
		}

		private static string ItemText(WtSqlParameters oParameters, object oValue, bool bQuote)
		{
			if (!bQuote && !WtSqlValue.IsNull(oValue))
			{
				// Unquoted: SQL text as it is, a number as its literal.
				return (oValue is string) ? (string)oValue : WtSqlValue.ToLiteral(oValue);
			}
			return WtSqlParameters.ValueText(oParameters, oValue, WtSqlValue.KindText);
		}
	}

	#endregion
}
