/*
 * Maps rows of the report_hidden_fields table to objects with one string column. The constructor
 * registers the table and column with the WtTableObject base, and the property reads and writes
 * that column by name. Retrieval runs the query from GetRetrieveSql through WtDbConnectionMgr,
 * then builds one populated instance per result row.
 */
using System.Data.SqlClient;
using Pelmevia.DataAccess;

namespace Pelmevia.Generated
{
	///<summary>WtReportHiddenFields object
	// Database: quavirio, Table: report_hidden_fields
	//</summary>
	public class WtReportHiddenFields : WtTableObject
	{
		public const string dbTableName = "report_hidden_fields";
		public const string cnHiddenFields = "hidden_fields";
		// Constructors
		public WtReportHiddenFields()
		{
			// The constructor registers the column here, so every instance, including those built
			// by PopulateArray and Clone, can use HiddenFields.
			SetTableName(dbTableName);
			SetIdentity(false);
			SetIdentityColumn("");
			AddField(cnHiddenFields, WtDbType.dbString, false);
		}

		///<Summary>Get/Set hidden_fields</Summary>
		public string HiddenFields
		{
			get { return GetFieldValueAsString(cnHiddenFields); }
			set { SetFieldValue(cnHiddenFields, (object)value); }
		}

		///<Summary>Fetch objects from the database (for calls outside the web service)</Summary>
		public WtReportHiddenFields[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
		}

		///<Summary>Fetch objects from the database (for calls within a transaction or for web service use)</Summary>
		public WtReportHiddenFields[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			// Passes on the caller's connection and transaction, so the read runs inside that
			// transaction.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
		}

		///<summary>Populates a WtReportHiddenFields object from the given Db results</summary>
		public static WtReportHiddenFields PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtReportHiddenFields outobj = new WtReportHiddenFields();
			outobj.Populate(sqlResults, nRow);
			return outobj;
		}


		///<summary>Populates an array of WtReportHiddenFields objects from the given Db results</summary>
		public static WtReportHiddenFields[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array length equals RowCount, so zero rows gives an empty array rather than
			// null.
			WtReportHiddenFields[] outarray = new WtReportHiddenFields[sqlResults.RowCount];
			for (int i = 0; i < sqlResults.RowCount; ++i)
			{
				outarray[i] = new WtReportHiddenFields();
				outarray[i].Populate(sqlResults, i);
			}
			return outarray;
		}


		public WtReportHiddenFields Clone()
		{
			// A new instance already has its table and column registered before CopyFields is
			// given it.
			WtReportHiddenFields copy = new WtReportHiddenFields();
			CopyFields(copy);
			return copy;
		}
	}
}
