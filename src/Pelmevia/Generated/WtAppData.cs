/*
 * Maps rows of the application_data table onto an object that keeps no fields of its own. Its five
 * properties read and write through the base-class accessors, keyed by the column-name constants
 * the constructor registers. The constructor declares no identity column. RetrieveArray hands the
 * results of the retrieve SQL to PopulateArray, which builds one new object per row, and Clone
 * copies into a freshly constructed instance.
 */
using System;
using System.Data.SqlClient;
using Pelmevia;
using Pelmevia.DataAccess;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Class WtAppData generated for database table 'application_data'.
	/// </summary>
	public class WtAppData: WtTableObject
	{
		#region Constants

		// data members

		public const string dbTableName = "application_data";
		public const string cnListingSeqNo = "listing_seq_no";
		public const string cnApplicationNo = "application_no";
		public const string cnProductNo = "product_no";
		public const string cnDateAdded = "date_added";
		public const string cnRecordStatus = "record_status";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor. Generated for database table 'application_data'.
		/// </summary>
		public WtAppData()
		{
			// fields
			this.SetTableName(dbTableName);
			// Passing false and naming no identity column means no column of this table is flagged
			// as identity. listing_seq_no is registered as an ordinary eInt like the rest.
			this.SetIdentity(false);
			this.SetIdentityColumn("");
			// data fields
			AddField( cnListingSeqNo, (int) WtDataType.eInt, false );
			// application_no and product_no are registered as eString, so their properties hold
			// text even where the stored values look numeric.
			AddField( cnApplicationNo, (int) WtDataType.eString, false );
			AddField( cnProductNo, (int) WtDataType.eString, false );
			AddField( cnDateAdded, (int) WtDataType.eDateTime, false );
			AddField( cnRecordStatus, (int) WtDataType.eInt, false );
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Property for ListingSeqNo (int)
		/// </summary>
		public int ListingSeqNo
		{
			get 
			{
				return GetFieldValueAsInt(cnListingSeqNo);
			}
			set 
			{
				SetFieldValue(cnListingSeqNo, value);
			}
		}
		
		/// <summary>
		/// Property for ApplicationNo (string)
		/// </summary>
		public string ApplicationNo
		{
			get 
			{
				return GetFieldValueAsString(cnApplicationNo);
			}
			set 
			{
				SetFieldValue(cnApplicationNo, value);
			}
		}
		
		/// <summary>
		/// Property for ProductNo (string)
		/// </summary>
		public string ProductNo
		{
			get 
			{
				return GetFieldValueAsString(cnProductNo);
			}
			set 
			{
				SetFieldValue(cnProductNo, value);
			}
		}
		
		/// <summary>
		/// Property for DateAdded (DateTime)
		/// </summary>
		public DateTime DateAdded
		{
			get 
			{
				return GetFieldValueAsDateTime(cnDateAdded);
			}
			set 
			{
				SetFieldValue(cnDateAdded, value);
			}
		}
		
		/// <summary>
		/// Property for RecordStatus (int)
		/// </summary>
		public int RecordStatus
		{
			get 
			{
				return GetFieldValueAsInt(cnRecordStatus);
			}
			set 
			{
				SetFieldValue(cnRecordStatus, value);
			}
		}
		
		#endregion

		#region Public Methods

		public WtAppData[] RetrieveArray()
		{
			// The query text comes from GetRetrieveSql on this instance. The results become new
			// objects through PopulateArray, and this object is left unchanged.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));		
		}

		public WtAppData[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));		
		}

		public static WtAppData PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtAppData obj = new WtAppData();
			obj.Populate(sqlResults, nRow);
			return obj;
		}
		
		public static WtAppData[] PopulateArray(WtSqlResults sqlResults)
		{
			// RowCount sets the array length, so an empty result gives a zero-length array.
			WtAppData[] ary = new WtAppData[sqlResults.RowCount];
			for (int n = 0;n < sqlResults.RowCount;n++)
			{
				ary[n] = new WtAppData();
				ary[n].Populate(sqlResults, n);
			}
			return ary;	
		}

		public WtAppData Clone()
		{
			WtAppData tableObj = new WtAppData();
			CopyFields(tableObj);
			return tableObj;
		}
		#endregion

		#region Private Members
		#endregion
	}
}
