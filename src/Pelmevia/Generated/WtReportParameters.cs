/*
 * Maps rows of the report_parameters table: three columns, registered in the constructor with no
 * identity column, and exposed as typed properties keyed by the column constants.
 * parameter_database and report_id are ints, and parameter_name is a string. Retrieval builds one
 * new object per result row through PopulateArray, and Clone copies into a freshly constructed
 * instance.
 */
using System.Data.SqlClient;
using Pelmevia;
using Pelmevia.DataAccess;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Class WtReportParameters generated for database table 'report_parameters'.
	/// </summary>
	public class WtReportParameters: WtTableObject
	{
		#region Constants

		// data members

		public const string dbTableName = "report_parameters";
		public const string cnParameterName = "parameter_name";
		public const string cnParameterDatabase = "parameter_database";
		public const string cnReportId = "report_id";

		#endregion

		#region Parameter Types

		/// <summary>
		/// The kinds of report parameter, as stored in report_parameters.parameter_database. The
		/// report dialog switches on them to show the matching input and to pass its value. 18 is
		/// taken by the dialog's own date-range type, so no member may have that value.
		/// </summary>
		public enum ParameterTypes
		{
			Period = 1,
			Employee = 2,
			NDC = 3,
			EndingDate = 4,
			FromDate = 5,
			ToDate = 6,
			Weeks = 7,
			Month = 8,
			WeeksSelect = 9,
			WeekStarts = 10,
			WeekEnds = 11,
			Percentage = 12,
			Department = 13,
			Group = 14,
			AbsenceCode = 15
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor. Generated for database table 'report_parameters'.
		/// </summary>
		public WtReportParameters()
		{
			// fields
			this.SetTableName(dbTableName);
			// No identity column is named, so none of the three registered columns is marked as
			// identity.
			this.SetIdentity(false);
			this.SetIdentityColumn("");
			// data fields
			AddField( cnParameterName, (int) WtDataType.eString, false );
			// parameter_database is registered as eInt, so ParameterDatabase is an int. The name
			// alone does not give it that type.
			AddField( cnParameterDatabase, (int) WtDataType.eInt, false );
			AddField( cnReportId, (int) WtDataType.eInt, false );
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Property for ParameterName (string)
		/// </summary>
		public string ParameterName
		{
			get 
			{
				return GetFieldValueAsString(cnParameterName);
			}
			set 
			{
				SetFieldValue(cnParameterName, value);
			}
		}
		
		/// <summary>
		/// Property for ParameterDatabase (int)
		/// </summary>
		public int ParameterDatabase
		{
			get 
			{
				return GetFieldValueAsInt(cnParameterDatabase);
			}
			set 
			{
				SetFieldValue(cnParameterDatabase, value);
			}
		}
		
		/// <summary>
		/// Property for ReportId (int)
		/// </summary>
		public int ReportId
		{
			get 
			{
				return GetFieldValueAsInt(cnReportId);
			}
			set 
			{
				SetFieldValue(cnReportId, value);
			}
		}
		
		#endregion

		#region Public Methods

		public WtReportParameters[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));		
		}

		public WtReportParameters[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));		
		}

		public static WtReportParameters PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtReportParameters obj = new WtReportParameters();
			obj.Populate(sqlResults, nRow);
			return obj;
		}
		
		public static WtReportParameters[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array length comes from RowCount, so zero rows gives an empty array rather than
			// null. Each element is a new instance filled from the row with the same index.
			WtReportParameters[] ary = new WtReportParameters[sqlResults.RowCount];
			for (int n = 0;n < sqlResults.RowCount;n++)
			{
				ary[n] = new WtReportParameters();
				ary[n].Populate(sqlResults, n);
			}
			return ary;	
		}

		public WtReportParameters Clone()
		{
			// The copy is built through the constructor, so it has all three columns registered
			// before CopyFields is called with it.
			WtReportParameters tableObj = new WtReportParameters();
			CopyFields(tableObj);
			return tableObj;
		}
		#endregion

		#region Private Members
		#endregion
	}
}
