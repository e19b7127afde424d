/*
 * Maps the schedule table onto WtSchedule objects backed by the WtTableObject field store. Each
 * row pairs a listing sequence number with a dea_schedule value, its date added and a record
 * status. The constructor registers the four fields with no identity column. Every loader and
 * Clone rely on that field list, because each creates its objects through new.
 */
using System;
using Pelmevia.DataAccess;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Pelmevia.Generated
{
public class WtSchedule : WtTableObject
{
   public const string dbTableName = "schedule";
	 public const string cnListingSeqNo = "listing_seq_no";
	 public const string cnDeaSchedule = "dea_schedule";
	 public const string cnDateAdded = "date_added";
	 public const string cnRecordStatus = "record_status";

   public WtSchedule()
		{
		SetTableName (dbTableName);
		// Without an identity column, listing_seq_no and the other values are whatever the caller
		// sets or the loaded row supplies.
		SetIdentity(false);
		SetIdentityColumn("");
		AddField (cnListingSeqNo, InfoType_Text, NOT_NULLABLE);
		AddField (cnDeaSchedule, InfoType_Text, NOT_NULLABLE);
		AddField (cnDateAdded, InfoType_Date, NOT_NULLABLE);
		AddField (cnRecordStatus, InfoType_Text, NOT_NULLABLE);
		}

	#region Properties

   public int ListingSeqNo
   {
      get { return GetFieldValueAsInt(cnListingSeqNo); }
      set { SetFieldValue(cnListingSeqNo, value); }
   }

   public int DeaSchedule
   {
      get { return GetFieldValueAsInt(cnDeaSchedule); }
      set { SetFieldValue(cnDeaSchedule, value); }
   }

   public DateTime DateAdded
   {
      get { return GetFieldValueAsDateTime(cnDateAdded); }
      set { SetFieldValue(cnDateAdded, value); }
   }

   public int RecordStatus
   {
      get { return GetFieldValueAsInt(cnRecordStatus); }
      set { SetFieldValue(cnRecordStatus, value); }
   }

	#endregion

	#region Custom retrieves

	public WtSchedule[] RetrieveArray()
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	}

        /// <summary>
        /// Use this overload inside an open transaction: the SQL goes through the given connection
        /// and transaction.
        /// </summary>
        public WtSchedule[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
	}

	public static WtSchedule PopulateObject(WtSqlResults sqlResults, int nRow)
	{
		WtSchedule dataObject = new WtSchedule();
		dataObject.Populate(sqlResults, nRow);
		return dataObject;
	}

	public static WtSchedule[] PopulateArray(WtSqlResults sqlResults)
	{
		// A RowCount of zero yields a zero-length array, and the loop never runs.
		WtSchedule[] dataObjects = new WtSchedule[sqlResults.RowCount];

		for (int count=0;count < sqlResults.RowCount;count++)
		{
			dataObjects[count] = new WtSchedule();
			dataObjects[count].Populate(sqlResults, count);
		}
		return dataObjects;
	}
	/// <summary>
	/// Clone of Schedule for inserting new record based on values of existing.
	/// </summary>
	public WtSchedule Clone()
	{
		WtSchedule Schedule = new WtSchedule();
		CopyFields(Schedule);
		return Schedule;
	}

	#endregion
}
}
