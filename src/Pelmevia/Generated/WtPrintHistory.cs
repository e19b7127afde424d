/*
 * Maps the print_history table onto WtPrintHistory objects. Each row records who printed which
 * drug label and when, whether it was a reprint, and the approval details tied to it. Values live
 * in the WtTableObject base under the column constants, and the typed properties convert them on
 * each read. The table has no identity column, so print_id is set and stored like any other field.
 * Loading goes from the base retrieve SQL through PopulateArray, one object per row.
 */
using System;
using Pelmevia.DataAccess;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Pelmevia.Generated
{
public class WtPrintHistory : WtTableObject
{
   public const string dbTableName = "print_history";
	 public const string cnPrintId = "print_id";
	 public const string cnUserId = "user_id";
	 public const string cnDrugId = "drug_id";
	 public const string cnPrintDate = "print_date";
	 public const string cnReprint = "reprint";
	 public const string cnRecordStatus = "record_status";
	 public const string cnApprovedById = "approved_by_id";
	 public const string cnApprovedDate = "approved_date";
	 public const string cnApprovalType = "approval_type";
	 public const string cnReprintId = "reprint_id";
	 public const string cnRejectedComment = "rejected_comment";

   public WtPrintHistory()
		{
		SetTableName (dbTableName);
		SetIdentity(false);
		SetIdentityColumn("");
		AddField (cnPrintId, InfoType_Text, NOT_NULLABLE);
		AddField (cnUserId, InfoType_Text, NOT_NULLABLE);
		AddField (cnDrugId, InfoType_Text, NOT_NULLABLE);
		// Two separate date fields are kept, print_date and approved_date, and each is read back
		// as a DateTime.
		AddField (cnPrintDate, InfoType_Date, NOT_NULLABLE);
		AddField (cnReprint, InfoType_Bool, NOT_NULLABLE);
		AddField (cnRecordStatus, InfoType_Text, NOT_NULLABLE);
		AddField (cnApprovedById, InfoType_Text, NOT_NULLABLE);
		AddField (cnApprovedDate, InfoType_Date, NOT_NULLABLE);
		AddField (cnApprovalType, InfoType_Text, NOT_NULLABLE);
		AddField (cnReprintId, InfoType_Text, NOT_NULLABLE);
		AddField (cnRejectedComment, InfoType_Char, NOT_NULLABLE);
		}

	#region Properties

   public int PrintId
   {
      get { return GetFieldValueAsInt(cnPrintId); }
      set { SetFieldValue(cnPrintId, value); }
   }

   public int UserId
   {
      get { return GetFieldValueAsInt(cnUserId); }
      set { SetFieldValue(cnUserId, value); }
   }

   public int DrugId
   {
      get { return GetFieldValueAsInt(cnDrugId); }
      set { SetFieldValue(cnDrugId, value); }
   }

   public DateTime PrintDate
   {
      get { return GetFieldValueAsDateTime(cnPrintDate); }
      set { SetFieldValue(cnPrintDate, value); }
   }

   /// <summary>
   /// Reprint is a bool registered as InfoType_Bool, while ReprintId below is a separate int
   /// column; setting one goes to a different field key than the other.
   /// </summary>
   public bool Reprint
   {
      get { return GetFieldValueAsBool(cnReprint); }
      set { SetFieldValue(cnReprint, value); }
   }

   public int RecordStatus
   {
      get { return GetFieldValueAsInt(cnRecordStatus); }
      set { SetFieldValue(cnRecordStatus, value); }
   }

   public int ApprovedById
   {
      get { return GetFieldValueAsInt(cnApprovedById); }
      set { SetFieldValue(cnApprovedById, value); }
   }

   public DateTime ApprovedDate
   {
      get { return GetFieldValueAsDateTime(cnApprovedDate); }
      set { SetFieldValue(cnApprovedDate, value); }
   }

   public int ApprovalType
   {
      get { return GetFieldValueAsInt(cnApprovalType); }
      set { SetFieldValue(cnApprovalType, value); }
   }

   public int ReprintId
   {
      get { return GetFieldValueAsInt(cnReprintId); }
      set { SetFieldValue(cnReprintId, value); }
   }

   public string RejectedComment
   {
      get { return GetFieldValueAsString(cnRejectedComment); }
      set { SetFieldValue(cnRejectedComment, value); }
   }

	#endregion

	#region Custom retrieves

	public WtPrintHistory[] RetrieveArray()
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	}

        /// <summary>
        /// Pass the connection and transaction of the work in progress, so that rows written
        /// earlier in that same transaction can be read back here.
        /// </summary>
        public WtPrintHistory[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
	}

	public static WtPrintHistory PopulateObject(WtSqlResults sqlResults, int nRow)
	{
		WtPrintHistory dataObject = new WtPrintHistory();
		dataObject.Populate(sqlResults, nRow);
		return dataObject;
	}

	public static WtPrintHistory[] PopulateArray(WtSqlResults sqlResults)
	{
		// The array is sized once from RowCount: with 0 rows the result is an empty array, and
		// with 3 rows it holds objects for rows 0, 1 and 2 in result order.
		WtPrintHistory[] dataObjects = new WtPrintHistory[sqlResults.RowCount];

		for (int count=0;count < sqlResults.RowCount;count++)
		{
			dataObjects[count] = new WtPrintHistory();
			dataObjects[count].Populate(sqlResults, count);
		}
		return dataObjects;
	}
	/// <summary>
	/// Clone of Print_history for inserting new record based on values of existing.
	/// </summary>
	public WtPrintHistory Clone()
	{
		// The clone starts from this record's values; with no identity column set, nothing in this
		// class assigns a new print_id for the new row.
		WtPrintHistory print_history = new WtPrintHistory();
		CopyFields(print_history);
		return print_history;
	}

	#endregion
}
}
