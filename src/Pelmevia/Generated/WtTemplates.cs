/*
 * Maps rows of the templates table onto an object that keeps no fields of its own; properties go
 * through the base-class accessors keyed by the column constants. The constructor marks
 * template_id as the identity column and registers each column's type. template_file is stored
 * only as text; this class never opens or checks the file it names. Retrieval, row population and
 * Clone follow the same one-new-object-per-row pattern as the other table mappings.
 */
using System;
using System.Data.SqlClient;
using Pelmevia;
using Pelmevia.DataAccess;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Class WtTemplates generated for database table 'templates'.
	/// </summary>
	public class WtTemplates: WtTableObject
	{
		#region Constants

		// data members

		public const string dbTableName = "templates";
		public const string cnTemplateId = "template_id";
		public const string cnTemplateName = "template_name";
		public const string cnTemplateFile = "template_file";
		public const string cnDateAdded = "date_added";
		public const string cnEditable = "editable";
		public const string cnRecordStatus = "record_status";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor. Generated for database table 'templates'.
		/// </summary>
		public WtTemplates()
		{
			// fields
			this.SetTableName(dbTableName);
			// template_id is marked as the identity column here. This is the same column name that
			// WtPrintDetail stores in its TemplateId property.
			this.SetIdentity(true);
			this.SetIdentityColumn(cnTemplateId);
			// data fields
			AddField( cnTemplateId, (int) WtDataType.eInt, false );
			AddField( cnTemplateName, (int) WtDataType.eString, false );
			AddField( cnTemplateFile, (int) WtDataType.eString, false );
			AddField( cnDateAdded, (int) WtDataType.eDateTime, false );
			// In this table editable is registered as eInt, so the Editable property below is an
			// int. The editable column of WtPrintDetail is registered as eBool instead.
			AddField( cnEditable, (int) WtDataType.eInt, false );
			AddField( cnRecordStatus, (int) WtDataType.eInt, false );
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Property for TemplateId (int)
		/// </summary>
		public int TemplateId
		{
			get 
			{
				return GetFieldValueAsInt(cnTemplateId);
			}
			set 
			{
				SetFieldValue(cnTemplateId, value);
			}
		}
		
		/// <summary>
		/// Property for TemplateName (string)
		/// </summary>
		public string TemplateName
		{
			get 
			{
				return GetFieldValueAsString(cnTemplateName);
			}
			set 
			{
				SetFieldValue(cnTemplateName, value);
			}
		}
		
		/// <summary>
		/// Property for TemplateFile (string)
		/// </summary>
		public string TemplateFile
		{
			get 
			{
				return GetFieldValueAsString(cnTemplateFile);
			}
			set 
			{
				SetFieldValue(cnTemplateFile, value);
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
		/// Property for Editable (int)
		/// </summary>
		public int Editable
		{
			get 
			{
				// This uses GetFieldValueAsInt to match the eInt registration. Code that copies
				// this value into WtPrintDetail.Editable, which is a bool, has to convert it.
				return GetFieldValueAsInt(cnEditable);
			}
			set 
			{
				SetFieldValue(cnEditable, value);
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

		public WtTemplates[] RetrieveArray()
		{
			// The retrieve SQL comes from GetRetrieveSql on this instance, and each returned row
			// becomes a new WtTemplates object.
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));		
		}

		public WtTemplates[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));		
		}

		public static WtTemplates PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtTemplates obj = new WtTemplates();
			obj.Populate(sqlResults, nRow);
			return obj;
		}
		
		public static WtTemplates[] PopulateArray(WtSqlResults sqlResults)
		{
			// RowCount sets the array length, so zero rows gives an empty array, and each element
			// is filled from the row with the same index.
			WtTemplates[] ary = new WtTemplates[sqlResults.RowCount];
			for (int n = 0;n < sqlResults.RowCount;n++)
			{
				ary[n] = new WtTemplates();
				ary[n].Populate(sqlResults, n);
			}
			return ary;	
		}

		public WtTemplates Clone()
		{
			WtTemplates tableObj = new WtTemplates();
			CopyFields(tableObj);
			return tableObj;
		}
		#endregion

		#region Private Members
		#endregion
	}
}
