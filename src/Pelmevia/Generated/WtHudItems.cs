/*
 * Maps rows of the hud_items table onto WtHudItems objects. Each property reads or writes a value
 * held by the WtTableObject base, keyed by one of the column-name constants. The constructor
 * registers the table name, the identity column and every field before any value is touched. Every
 * path that builds an object through new (PopulateObject, PopulateArray and Clone) therefore gets
 * the same field set. Retrieves run the base's retrieve SQL, then PopulateArray turns each result
 * row into one object.
 */
using System;
using Pelmevia.DataAccess;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Pelmevia.Generated
{
public class WtHudItems : WtTableObject
{
   /// <summary>
   /// The column-name constants are the keys for every get and set below, so each must match the
   /// real column name exactly.
   /// </summary>
   public const string dbTableName = "hud_items";
	 public const string cnId = "id";
	 public const string cnCode = "code";
	 public const string cnTitle = "title";
	 public const string cnDescription = "description";
	 public const string cnAction = "action";
	 public const string cnPriority = "priority";
	 public const string cnActive = "active";
	 public const string cnRecordStatus = "record_status";

   public WtHudItems()
		{
		SetTableName (dbTableName);
		// Only the id column is flagged as identity here; most other tables in this set pass false
		// and an empty column name.
		SetIdentity(true);
		SetIdentityColumn(cnId);
		AddField (cnId, InfoType_Text, NOT_NULLABLE);
		AddField (cnCode, InfoType_Char, NOT_NULLABLE);
		AddField (cnTitle, InfoType_Char, NOT_NULLABLE);
		AddField (cnDescription, InfoType_Char, NOT_NULLABLE);
		AddField (cnAction, InfoType_Char, NOT_NULLABLE);
		AddField (cnPriority, InfoType_Text, NOT_NULLABLE);
		AddField (cnActive, InfoType_Bool, NOT_NULLABLE);
		AddField (cnRecordStatus, InfoType_Text, NOT_NULLABLE);
		}

	#region Properties

   public int Id
   {
      get { return GetFieldValueAsInt(cnId); }
      set { SetFieldValue(cnId, value); }
   }

   public string Code
   {
      get { return GetFieldValueAsString(cnCode); }
      set { SetFieldValue(cnCode, value); }
   }

   public string Title
   {
      get { return GetFieldValueAsString(cnTitle); }
      set { SetFieldValue(cnTitle, value); }
   }

   public string Description
   {
      get { return GetFieldValueAsString(cnDescription); }
      set { SetFieldValue(cnDescription, value); }
   }

   public string Action
   {
      get { return GetFieldValueAsString(cnAction); }
      set { SetFieldValue(cnAction, value); }
   }

   public int Priority
   {
      get { return GetFieldValueAsInt(cnPriority); }
      set { SetFieldValue(cnPriority, value); }
   }

   public bool Active
   {
      get { return GetFieldValueAsBool(cnActive); }
      set { SetFieldValue(cnActive, value); }
   }

   public int RecordStatus
   {
      get { return GetFieldValueAsInt(cnRecordStatus); }
      set { SetFieldValue(cnRecordStatus, value); }
   }

	#endregion

	#region Custom retrieves

	public WtHudItems[] RetrieveArray()
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	}

        /// <summary>
        /// Runs on the caller's connection and transaction, so the read takes part in that
        /// transaction instead of using the manager's default connection.
        /// </summary>
        public WtHudItems[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
	}

	public static WtHudItems PopulateObject(WtSqlResults sqlResults, int nRow)
	{
		WtHudItems dataObject = new WtHudItems();
		dataObject.Populate(sqlResults, nRow);
		return dataObject;
	}

	public static WtHudItems[] PopulateArray(WtSqlResults sqlResults)
	{
		// The array length equals RowCount, so an empty result gives an empty array, not null.
		WtHudItems[] dataObjects = new WtHudItems[sqlResults.RowCount];

		for (int count=0;count < sqlResults.RowCount;count++)
		{
			dataObjects[count] = new WtHudItems();
			dataObjects[count].Populate(sqlResults, count);
		}
		return dataObjects;
	}
	/// <summary>
	/// Clone of HudItems for inserting new record based on values of existing.
	/// </summary>
	public WtHudItems Clone()
	{
		WtHudItems HudItems = new WtHudItems();
		CopyFields(HudItems);
		return HudItems;
	}

	#endregion
}
}
