/*
 * Maps the report_labels table onto WtReportLabels objects. Each row ties a report id and a form
 * id to database field names and two label texts. The properties are thin typed views over values
 * the WtTableObject base keeps under the column constants. Objects come from the retrieve methods,
 * from PopulateObject for a single chosen row, or from Clone, and each path starts with the
 * constructor's field registration.
 */
using Pelmevia.DataAccess;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Pelmevia.Generated
{
public class WtReportLabels : WtTableObject
{
   public const string dbTableName = "report_labels";
	 /// <summary>
	 /// cnDbFieldReport, cnDbField and cnField name three separate columns. All three are strings,
	 /// so the compiler cannot catch a swapped constant in a get or set.
	 /// </summary>
	 public const string cnRptId = "rpt_id";
	 public const string cnDbFieldReport = "db_field_report";
	 public const string cnRptLabel = "rpt_label";
	 public const string cnRptLabel2 = "rpt_label2";
	 public const string cnFormId = "form_id";
	 public const string cnDbField = "db_field";
	 public const string cnField = "field";

   public WtReportLabels()
		{
		SetTableName (dbTableName);
		SetIdentity(false);
		SetIdentityColumn("");
		AddField (cnRptId, InfoType_Text, NOT_NULLABLE);
		AddField (cnDbFieldReport, InfoType_Char, NOT_NULLABLE);
		AddField (cnRptLabel, InfoType_Char, NOT_NULLABLE);
		AddField (cnRptLabel2, InfoType_Char, NOT_NULLABLE);
		AddField (cnFormId, InfoType_Text, NOT_NULLABLE);
		AddField (cnDbField, InfoType_Char, NOT_NULLABLE);
		AddField (cnField, InfoType_Char, NOT_NULLABLE);
		}

	#region Properties

   public int RptId
   {
      get { return GetFieldValueAsInt(cnRptId); }
      set { SetFieldValue(cnRptId, value); }
   }

   public string DbFieldReport
   {
      get { return GetFieldValueAsString(cnDbFieldReport); }
      set { SetFieldValue(cnDbFieldReport, value); }
   }

   public string RptLabel
   {
      get { return GetFieldValueAsString(cnRptLabel); }
      set { SetFieldValue(cnRptLabel, value); }
   }

   public string RptLabel2
   {
      get { return GetFieldValueAsString(cnRptLabel2); }
      set { SetFieldValue(cnRptLabel2, value); }
   }

   public int FormId
   {
      get { return GetFieldValueAsInt(cnFormId); }
      set { SetFieldValue(cnFormId, value); }
   }

   public string DbField
   {
      get { return GetFieldValueAsString(cnDbField); }
      set { SetFieldValue(cnDbField, value); }
   }

   public string Field
   {
      get { return GetFieldValueAsString(cnField); }
      set { SetFieldValue(cnField, value); }
   }

	#endregion

	#region Custom retrieves

	public WtReportLabels[] RetrieveArray()
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	}

        public WtReportLabels[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
	}

	/// <summary>
	/// Reads exactly one row, nRow, from results the caller already has; the index must lie between
	/// 0 and RowCount minus 1, for example 0 to 4 when five rows came back.
	/// </summary>
	public static WtReportLabels PopulateObject(WtSqlResults sqlResults, int nRow)
	{
		WtReportLabels dataObject = new WtReportLabels();
		dataObject.Populate(sqlResults, nRow);
		return dataObject;
	}

	public static WtReportLabels[] PopulateArray(WtSqlResults sqlResults)
	{
		WtReportLabels[] dataObjects = new WtReportLabels[sqlResults.RowCount];

		for (int count=0;count < sqlResults.RowCount;count++)
		{
			dataObjects[count] = new WtReportLabels();
			dataObjects[count].Populate(sqlResults, count);
		}
		return dataObjects;
	}
	/// <summary>
	/// Clone of Report_labels for inserting new record based on values of existing.
	/// </summary>
	public WtReportLabels Clone()
	{
		// The copy is a separate instance built by the constructor, ready to be changed and saved
		// as a new row while this object stays as loaded.
		WtReportLabels report_labels = new WtReportLabels();
		CopyFields(report_labels);
		return report_labels;
	}

	#endregion
}
}
