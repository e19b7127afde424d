/*
 * Maps the reports table onto WtReports objects, each describing one report: its name, file name,
 * data object name, two indicator strings and a security level. The constructor marks report_id as
 * the identity column; hud_items is the only other table here that does so. It also registers all
 * seven fields that the properties read and write through the WtTableObject base. Retrieval runs
 * the base retrieve SQL, and PopulateArray turns every result row into its own object.
 */
using Pelmevia.DataAccess;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Pelmevia.Generated
{
public class WtReports : WtTableObject
{
   public const string dbTableName = "reports";
	 public const string cnReportId = "report_id";
	 public const string cnReportName = "report_name";
	 public const string cnReportFilename = "report_filename";
	 public const string cnReportDataobject = "report_dataobject";
	 public const string cnReportActiveInd = "report_active_ind";
	 public const string cnReportPelmeviaInd = "report_pelmevia_ind";
	 public const string cnReportSecurityLevel = "report_security_level";

   public WtReports()
		{
		SetTableName (dbTableName);
		SetIdentity(true);
		// report_id is passed both as the identity column and as a normal field, so it stays
		// readable and settable through ReportId.
		SetIdentityColumn(cnReportId);
		AddField (cnReportId, InfoType_Text, NOT_NULLABLE);
		AddField (cnReportName, InfoType_Char, NOT_NULLABLE);
		AddField (cnReportFilename, InfoType_Char, NOT_NULLABLE);
		AddField (cnReportDataobject, InfoType_Char, NOT_NULLABLE);
		AddField (cnReportActiveInd, InfoType_Char, NOT_NULLABLE);
		AddField (cnReportPelmeviaInd, InfoType_Char, NOT_NULLABLE);
		AddField (cnReportSecurityLevel, InfoType_Text, NOT_NULLABLE);
		}

	#region Properties

   public int ReportId
   {
      get { return GetFieldValueAsInt(cnReportId); }
      set { SetFieldValue(cnReportId, value); }
   }

   public string ReportName
   {
      get { return GetFieldValueAsString(cnReportName); }
      set { SetFieldValue(cnReportName, value); }
   }

   public string ReportFilename
   {
      get { return GetFieldValueAsString(cnReportFilename); }
      set { SetFieldValue(cnReportFilename, value); }
   }

   public string ReportDataobject
   {
      get { return GetFieldValueAsString(cnReportDataobject); }
      set { SetFieldValue(cnReportDataobject, value); }
   }

   /// <summary>
   /// Both indicator columns are strings rather than bools, so callers compare text values instead
   /// of testing true or false.
   /// </summary>
   public string ReportActiveInd
   {
      get { return GetFieldValueAsString(cnReportActiveInd); }
      set { SetFieldValue(cnReportActiveInd, value); }
   }

   public string ReportPelmeviaInd
   {
      get { return GetFieldValueAsString(cnReportPelmeviaInd); }
      set { SetFieldValue(cnReportPelmeviaInd, value); }
   }

   /// <summary>
   /// The security level is read as an int, so callers can compare levels numerically.
   /// </summary>
   public int ReportSecurityLevel
   {
      get { return GetFieldValueAsInt(cnReportSecurityLevel); }
      set { SetFieldValue(cnReportSecurityLevel, value); }
   }

	#endregion

	#region Custom retrieves

	public WtReports[] RetrieveArray()
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	}

        public WtReports[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
	}

	public static WtReports PopulateObject(WtSqlResults sqlResults, int nRow)
	{
		WtReports dataObject = new WtReports();
		dataObject.Populate(sqlResults, nRow);
		return dataObject;
	}

	public static WtReports[] PopulateArray(WtSqlResults sqlResults)
	{
		WtReports[] dataObjects = new WtReports[sqlResults.RowCount];

		for (int count=0;count < sqlResults.RowCount;count++)
		{
			dataObjects[count] = new WtReports();
			dataObjects[count].Populate(sqlResults, count);
		}
		return dataObjects;
	}
	/// <summary>
	/// Clone of Reports for inserting new record based on values of existing.
	/// </summary>
	public WtReports Clone()
	{
		// CopyFields moves this report's values into a separate new instance built with the same
		// field registration.
		WtReports reports = new WtReports();
		CopyFields(reports);
		return reports;
	}

	#endregion
}
}
