/*
 * Maps the packages table onto WtPackages objects. Each holds a listing sequence number, package
 * code, size and type text, the date added and a record status. The typed properties read and
 * write the WtTableObject field store by column constant. Every loader and Clone depend on the
 * constructor registering all six fields. PopulateArray turns result rows into objects one to one.
 */
using System;
using Pelmevia.DataAccess;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace Pelmevia.Generated
{
public class WtPackages : WtTableObject
{
   public const string dbTableName = "packages";
	 public const string cnListingSeqNo = "listing_seq_no";
	 public const string cnPackageCode = "package_code";
	 public const string cnPackageSize = "package_size";
	 public const string cnPackageType = "package_type";
	 public const string cnDateAdded = "date_added";
	 public const string cnRecordStatus = "record_status";

   public WtPackages()
		{
		SetTableName (dbTableName);
		SetIdentity(false);
		// This class shares the listing_seq_no column name with the schedule table, and neither
		// class marks it as identity.
		SetIdentityColumn("");
		AddField (cnListingSeqNo, InfoType_Text, NOT_NULLABLE);
		AddField (cnPackageCode, InfoType_Char, NOT_NULLABLE);
		AddField (cnPackageSize, InfoType_Char, NOT_NULLABLE);
		AddField (cnPackageType, InfoType_Char, NOT_NULLABLE);
		AddField (cnDateAdded, InfoType_Date, NOT_NULLABLE);
		AddField (cnRecordStatus, InfoType_Text, NOT_NULLABLE);
		}

	#region Properties

   public int ListingSeqNo
   {
      get { return GetFieldValueAsInt(cnListingSeqNo); }
      set { SetFieldValue(cnListingSeqNo, value); }
   }

   public string PackageCode
   {
      get { return GetFieldValueAsString(cnPackageCode); }
      set { SetFieldValue(cnPackageCode, value); }
   }

   /// <summary>
   /// Package size is kept as a string rather than a number, so any arithmetic on it needs a parse
   /// first.
   /// </summary>
   public string PackageSize
   {
      get { return GetFieldValueAsString(cnPackageSize); }
      set { SetFieldValue(cnPackageSize, value); }
   }

   public string PackageType
   {
      get { return GetFieldValueAsString(cnPackageType); }
      set { SetFieldValue(cnPackageType, value); }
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

	public WtPackages[] RetrieveArray()
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));
	}

        public WtPackages[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
	{
		return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));
	}

	/// <summary>
	/// Builds a fresh object and fills it from row nRow only; other rows in the same results are
	/// ignored.
	/// </summary>
	public static WtPackages PopulateObject(WtSqlResults sqlResults, int nRow)
	{
		WtPackages dataObject = new WtPackages();
		dataObject.Populate(sqlResults, nRow);
		return dataObject;
	}

	public static WtPackages[] PopulateArray(WtSqlResults sqlResults)
	{
		WtPackages[] dataObjects = new WtPackages[sqlResults.RowCount];

		for (int count=0;count < sqlResults.RowCount;count++)
		{
			dataObjects[count] = new WtPackages();
			dataObjects[count].Populate(sqlResults, count);
		}
		return dataObjects;
	}
	/// <summary>
	/// Clone of Packages for inserting new record based on values of existing.
	/// </summary>
	public WtPackages Clone()
	{
		// The new instance's own constructor supplies the field set that CopyFields writes into.
		WtPackages packages = new WtPackages();
		CopyFields(packages);
		return packages;
	}

	#endregion
}
}
