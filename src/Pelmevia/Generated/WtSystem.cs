/*
 * Maps the system_data table onto WtSystem objects, covering company name, address, export
 * directory, logon flag and database version values. Each property reads or writes a value stored
 * by the WtTableObject base under one of the column constants. The constructor must register all
 * thirteen fields so that Populate and CopyFields have a slot for each. RetrieveArray runs the
 * base retrieve SQL, either on the manager's own connection or inside a caller's transaction.
 * PopulateArray then builds one object per result row.
 */
using Pelmevia.DataAccess;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Pelmevia.Generated
{
public class WtSystem : WtTableObject
{
   public const string dbTableName = "system_data";
	 public const string cnSysId = "sys_id";
	 public const string cnSysCompanyName = "sys_company_name";
	 public const string cnSysAddress = "sys_address";
	 public const string cnSysAddress2 = "sys_address2";
	 public const string cnSysExportDir = "sys_export_dir";
	 public const string cnSysCity = "sys_city";
	 public const string cnSysLogonReq = "sys_logon_req";
	 public const string cnSysState = "sys_state";
	 public const string cnSysPhoneNbr = "sys_phone_nbr";
	 public const string cnSysZipCode = "sys_zip_code";
	 public const string cnSysDbVersion = "sys_db_version";
	 public const string cnRecordTimestamp = "record_timestamp";
	 public const string cnDatabasebackup = "databasebackup";

   public WtSystem()
		{
		SetTableName (dbTableName);
		// There is no identity column, so sys_id is an ordinary field whose value comes from the
		// caller or from the loaded row.
		SetIdentity(false);
		SetIdentityColumn("");
		AddField (cnSysId, InfoType_Number, NOT_NULLABLE);
		AddField (cnSysCompanyName, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysAddress, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysAddress2, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysExportDir, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysCity, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysLogonReq, InfoType_Text, NOT_NULLABLE);
		AddField (cnSysState, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysPhoneNbr, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysZipCode, InfoType_Char, NOT_NULLABLE);
		AddField (cnSysDbVersion, InfoType_Char, NOT_NULLABLE);
		// The timestamp field is registered like the others so that rows can fill it, but its
		// property below gets no setter.
		AddField (cnRecordTimestamp, InfoType_Timestamp, NOT_NULLABLE);
		AddField (cnDatabasebackup, InfoType_Char, NOT_NULLABLE);
		}

	#region Properties

   /// <summary>
   /// SysId is the only key in these tables read as a decimal, through GetFieldValueAsDecimal, to
   /// match its InfoType_Number registration.
   /// </summary>
   public decimal SysId
   {
      get { return GetFieldValueAsDecimal(cnSysId); }
      set { SetFieldValue(cnSysId, value); }
   }

   public string SysCompanyName
   {
      get { return GetFieldValueAsString(cnSysCompanyName); }
      set { SetFieldValue(cnSysCompanyName, value); }
   }

   public string SysAddress
   {
      get { return GetFieldValueAsString(cnSysAddress); }
      set { SetFieldValue(cnSysAddress, value); }
   }

   public string SysAddress2
   {
      get { return GetFieldValueAsString(cnSysAddress2); }
      set { SetFieldValue(cnSysAddress2, value); }
   }

   public string SysExportDir
   {
      get { return GetFieldValueAsString(cnSysExportDir); }
      set { SetFieldValue(cnSysExportDir, value); }
   }

   public string SysCity
   {
      get { return GetFieldValueAsString(cnSysCity); }
      set { SetFieldValue(cnSysCity, value); }
   }

   public int SysLogonReq
   {
      get { return GetFieldValueAsInt(cnSysLogonReq); }
      set { SetFieldValue(cnSysLogonReq, value); }
   }

   public string SysState
   {
      get { return GetFieldValueAsString(cnSysState); }
      set { SetFieldValue(cnSysState, value); }
   }

   public string SysPhoneNbr
   {
      get { return GetFieldValueAsString(cnSysPhoneNbr); }
      set { SetFieldValue(cnSysPhoneNbr, value); }
   }

   public string SysZipCode
   {
      get { return GetFieldValueAsString(cnSysZipCode); }
      set { SetFieldValue(cnSysZipCode, value); }
   }

   public string SysDbVersion
   {
      get { return GetFieldValueAsString(cnSysDbVersion); }
      set { SetFieldValue(cnSysDbVersion, value); }
   }

   /// <summary>
   /// There is no setter, so code using this property can read the value but cannot assign it
   /// through the property.
   /// </summary>
   public byte[] RecordTimestamp
   {
      get { return GetFieldValueAsByteArray(cnRecordTimestamp); }
   }

   public string Databasebackup
   {
      get { return GetFieldValueAsString(cnDatabasebackup); }
      set { SetFieldValue(cnDatabasebackup, value); }
   }

	#endregion

	#region Custom retrieves

	public WtSystem[] RetrieveArray()
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	}

        public WtSystem[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
	}

	public static WtSystem PopulateObject(WtSqlResults sqlResults, int nRow)
	{
		WtSystem dataObject = new WtSystem();
		dataObject.Populate(sqlResults, nRow);
		return dataObject;
	}

	/// <summary>
	/// Each row gets its own new instance; with RowCount 2, the loop fills index 0 from row 0 and
	/// index 1 from row 1.
	/// </summary>
	public static WtSystem[] PopulateArray(WtSqlResults sqlResults)
	{
		WtSystem[] dataObjects = new WtSystem[sqlResults.RowCount];

		for (int count=0;count < sqlResults.RowCount;count++)
		{
			dataObjects[count] = new WtSystem();
			dataObjects[count].Populate(sqlResults, count);
		}
		return dataObjects;
	}
	/// <summary>
	/// Clone of System for inserting new record based on values of existing.
	/// </summary>
	public WtSystem Clone()
	{
		// The new object's constructor registers the same fields, so CopyFields has a matching
		// slot for every value it copies from this one.
		WtSystem System = new WtSystem();
		CopyFields(System);
		return System;
	}

	#endregion
}
}
