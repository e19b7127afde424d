/*
 * Maps one row of the print_detail table onto an object that keeps no C# fields of its own: every
 * property reads or writes one column through GetFieldValueAs... and SetFieldValue, keyed by the
 * column-name constants. The constructor must run first, because it names the table, marks
 * print_id as the identity column and registers each column with its WtDataType. RetrieveArray
 * runs the SQL from GetRetrieveSql through WtDbConnectionMgr and hands the results to
 * PopulateArray, which builds one new object per returned row. Clone builds a fresh instance
 * through the same constructor, so the copy has the same column set, and then calls CopyFields.
 */
using System;
using System.Data.SqlClient;
using Pelmevia;
using Pelmevia.DataAccess;

namespace Pelmevia.Generated
{
	/// <summary>
	/// Class WtPrintDetail generated for database table 'print_detail'.
	/// </summary>
	public class WtPrintDetail: WtTableObject
	{
		#region Constants

		// data members

		public const string dbTableName = "print_detail";
		/// <summary>
		/// Each constant is the one key shared by the AddField call in the constructor and by the
		/// getter and setter of the matching property. Changing the string here changes all three
		/// uses together. Changing the key in only one place would leave a property asking for a
		/// column that was never registered under that name.
		/// </summary>
		public const string cnPrintId = "print_id";
		public const string cnDrugId = "drug_id";
		public const string cnTemplateId = "template_id";
		/// <summary>
		/// editable is registered as eBool in this table and read through GetFieldValueAsBool. The
		/// editable column in WtTemplates is registered as eInt instead, so the two Editable
		/// properties have different C# types.
		/// </summary>
		public const string cnEditable = "editable";
		public const string cnDrugName = "drug_name";
		/// <summary>
		/// The serial columns have mixed types as registered in the constructor: serial_type is
		/// eInt, serial_number is eDecimal, and serial_pre and serial_post are eString.
		/// </summary>
		public const string cnSerialType = "serial_type";
		public const string cnSerialNumber = "serial_number";
		public const string cnSerialPre = "serial_pre";
		public const string cnSerialPost = "serial_post";
		public const string cnNdcNumber = "ndc_number";
		public const string cnName = "name";
		public const string cnForm = "form";
		public const string cnRoute = "route";
		public const string cnManufacturer = "manufacturer";
		public const string cnPackage = "package";
		public const string cnStrength = "strength";
		public const string cnClass = "class";
		public const string cnLot = "lot";
		public const string cnExpDate = "exp_date";
		public const string cnExpPlus = "exp_plus";
		public const string cnQuantity = "quantity";
		/// <summary>
		/// The six custom value columns are spelled with an underscore before the digit (custom_1).
		/// The visible, locked and name columns for the same slot have no underscore
		/// (custom1_visible, custom1_locked, custom1_name). Copy the exact spelling of each group
		/// when adding or renaming a slot.
		/// </summary>
		public const string cnCustom1 = "custom_1";
		public const string cnCustom2 = "custom_2";
		public const string cnCustom3 = "custom_3";
		public const string cnCustom4 = "custom_4";
		public const string cnCustom5 = "custom_5";
		public const string cnCustom6 = "custom_6";
		public const string cnRecordStatus = "record_status";
		/// <summary>
		/// The visible flags are declared in this order: form, route, manufacturer, package, name,
		/// strength, class, ndc, lot, exp, then custom1 to custom6. The locked flags below follow
		/// the same order. All of them are registered as eBool and have a bool property each.
		/// </summary>
		public const string cnFormVisible = "form_visible";
		public const string cnRouteVisible = "route_visible";
		public const string cnManufacturerVisible = "manufacturer_visible";
		public const string cnPackageVisible = "package_visible";
		public const string cnNameVisible = "name_visible";
		public const string cnStrengthVisible = "strength_visible";
		public const string cnClassVisible = "class_visible";
		public const string cnNdcVisible = "ndc_visible";
		public const string cnLotVisible = "lot_visible";
		public const string cnExpVisible = "exp_visible";
		public const string cnCustom1Visible = "custom1_visible";
		public const string cnCustom2Visible = "custom2_visible";
		public const string cnCustom3Visible = "custom3_visible";
		public const string cnCustom4Visible = "custom4_visible";
		public const string cnCustom5Visible = "custom5_visible";
		public const string cnCustom6Visible = "custom6_visible";
		/// <summary>
		/// The locked flags follow the same field order as the visible flags above, one per field,
		/// each registered as eBool. Nothing in this class links a locked flag to its visible flag
		/// or to the value column; any such rule lives in the code that reads these properties.
		/// </summary>
		public const string cnFormLocked = "form_locked";
		public const string cnRouteLocked = "route_locked";
		public const string cnManufacturerLocked = "manufacturer_locked";
		public const string cnPackageLocked = "package_locked";
		public const string cnNameLocked = "name_locked";
		public const string cnStrengthLocked = "strength_locked";
		public const string cnClassLocked = "class_locked";
		/// <summary>
		/// The lock flag in the ndc position of the order uses the constant cnNcdLocked, the column
		/// ncd_locked and the property NcdLocked. Search for that exact spelling when tracing it,
		/// since a search for ndc finds only NdcNumber and NdcVisible.
		/// </summary>
		public const string cnNcdLocked = "ncd_locked";
		public const string cnLotLocked = "lot_locked";
		public const string cnExpLocked = "exp_locked";
		public const string cnCustom1Locked = "custom1_locked";
		public const string cnCustom2Locked = "custom2_locked";
		public const string cnCustom3Locked = "custom3_locked";
		public const string cnCustom4Locked = "custom4_locked";
		public const string cnCustom5Locked = "custom5_locked";
		public const string cnCustom6Locked = "custom6_locked";
		/// <summary>
		/// The six name columns are plain eString values, one per custom slot. They are stored
		/// separately from the custom_N values and the customN flags, and this class never combines
		/// them.
		/// </summary>
		public const string cnCustom1Name = "custom1_name";
		public const string cnCustom2Name = "custom2_name";
		public const string cnCustom3Name = "custom3_name";
		public const string cnCustom4Name = "custom4_name";
		public const string cnCustom5Name = "custom5_name";
		public const string cnCustom6Name = "custom6_name";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor. Generated for database table 'print_detail'.
		/// </summary>
		public WtPrintDetail()
		{
			// fields
			this.SetTableName(dbTableName);
			// Passing true here and naming print_id on the next line marks print_id as this
			// table's identity column. WtAppData and WtReportParameters pass false and name no
			// column instead.
			this.SetIdentity(true);
			this.SetIdentityColumn(cnPrintId);
			// data fields
			AddField( cnPrintId, (int) WtDataType.eInt, false );
			// Every column is registered with a WtDataType code cast to int and the same trailing
			// false. The type given here has to agree with the typed getter of the matching
			// property. For example, serial_number is eDecimal and is read by
			// GetFieldValueAsDecimal; exp_date is eDateTime and is read by
			// GetFieldValueAsDateTime.
			AddField( cnDrugId, (int) WtDataType.eInt, false );
			AddField( cnTemplateId, (int) WtDataType.eInt, false );
			AddField( cnEditable, (int) WtDataType.eBool, false );
			AddField( cnDrugName, (int) WtDataType.eString, false );
			AddField( cnSerialType, (int) WtDataType.eInt, false );
			// serial_number is the only decimal column in this mapping. That is why SerialNumber
			// below is a decimal property rather than an int.
			AddField( cnSerialNumber, (int) WtDataType.eDecimal, false );
			AddField( cnSerialPre, (int) WtDataType.eString, false );
			AddField( cnSerialPost, (int) WtDataType.eString, false );
			AddField( cnNdcNumber, (int) WtDataType.eString, false );
			AddField( cnName, (int) WtDataType.eString, false );
			AddField( cnForm, (int) WtDataType.eString, false );
			AddField( cnRoute, (int) WtDataType.eString, false );
			AddField( cnManufacturer, (int) WtDataType.eString, false );
			AddField( cnPackage, (int) WtDataType.eString, false );
			AddField( cnStrength, (int) WtDataType.eString, false );
			AddField( cnClass, (int) WtDataType.eString, false );
			AddField( cnLot, (int) WtDataType.eString, false );
			// exp_date is registered as eDateTime and exp_plus as a separate eInt column. The
			// constructor only registers them; no code in this class relates one to the other.
			AddField( cnExpDate, (int) WtDataType.eDateTime, false );
			AddField( cnExpPlus, (int) WtDataType.eInt, false );
			AddField( cnQuantity, (int) WtDataType.eInt, false );
			AddField( cnCustom1, (int) WtDataType.eString, false );
			AddField( cnCustom2, (int) WtDataType.eString, false );
			AddField( cnCustom3, (int) WtDataType.eString, false );
			AddField( cnCustom4, (int) WtDataType.eString, false );
			AddField( cnCustom5, (int) WtDataType.eString, false );
			AddField( cnCustom6, (int) WtDataType.eString, false );
			// record_status is an eInt column that also appears, with the same name and type, in
			// WtAppData and WtTemplates.
			AddField( cnRecordStatus, (int) WtDataType.eInt, false );
			AddField( cnFormVisible, (int) WtDataType.eBool, false );
			AddField( cnRouteVisible, (int) WtDataType.eBool, false );
			AddField( cnManufacturerVisible, (int) WtDataType.eBool, false );
			AddField( cnPackageVisible, (int) WtDataType.eBool, false );
			AddField( cnNameVisible, (int) WtDataType.eBool, false );
			AddField( cnStrengthVisible, (int) WtDataType.eBool, false );
			AddField( cnClassVisible, (int) WtDataType.eBool, false );
			AddField( cnNdcVisible, (int) WtDataType.eBool, false );
			AddField( cnLotVisible, (int) WtDataType.eBool, false );
			AddField( cnExpVisible, (int) WtDataType.eBool, false );
			AddField( cnCustom1Visible, (int) WtDataType.eBool, false );
			AddField( cnCustom2Visible, (int) WtDataType.eBool, false );
			AddField( cnCustom3Visible, (int) WtDataType.eBool, false );
			AddField( cnCustom4Visible, (int) WtDataType.eBool, false );
			AddField( cnCustom5Visible, (int) WtDataType.eBool, false );
			AddField( cnCustom6Visible, (int) WtDataType.eBool, false );
			AddField( cnFormLocked, (int) WtDataType.eBool, false );
			AddField( cnRouteLocked, (int) WtDataType.eBool, false );
			AddField( cnManufacturerLocked, (int) WtDataType.eBool, false );
			AddField( cnPackageLocked, (int) WtDataType.eBool, false );
			AddField( cnNameLocked, (int) WtDataType.eBool, false );
			AddField( cnStrengthLocked, (int) WtDataType.eBool, false );
			AddField( cnClassLocked, (int) WtDataType.eBool, false );
			AddField( cnNcdLocked, (int) WtDataType.eBool, false );
			AddField( cnLotLocked, (int) WtDataType.eBool, false );
			AddField( cnExpLocked, (int) WtDataType.eBool, false );
			AddField( cnCustom1Locked, (int) WtDataType.eBool, false );
			AddField( cnCustom2Locked, (int) WtDataType.eBool, false );
			AddField( cnCustom3Locked, (int) WtDataType.eBool, false );
			AddField( cnCustom4Locked, (int) WtDataType.eBool, false );
			AddField( cnCustom5Locked, (int) WtDataType.eBool, false );
			AddField( cnCustom6Locked, (int) WtDataType.eBool, false );
			AddField( cnCustom1Name, (int) WtDataType.eString, false );
			AddField( cnCustom2Name, (int) WtDataType.eString, false );
			AddField( cnCustom3Name, (int) WtDataType.eString, false );
			AddField( cnCustom4Name, (int) WtDataType.eString, false );
			AddField( cnCustom5Name, (int) WtDataType.eString, false );
			AddField( cnCustom6Name, (int) WtDataType.eString, false );
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Property for PrintId (int)
		/// </summary>
		public int PrintId
		{
			get 
			{
				// This returns whatever GetFieldValueAsInt gives for the identity column. On an
				// object that was only constructed and not filled by Populate, nothing in this
				// class has assigned print_id.
				return GetFieldValueAsInt(cnPrintId);
			}
			set 
			{
				SetFieldValue(cnPrintId, value);
			}
		}
		
		/// <summary>
		/// Property for DrugId (int)
		/// </summary>
		public int DrugId
		{
			get 
			{
				// DrugId and TemplateId below are stored as bare ints. This class never loads the
				// drug row or the WtTemplates row they refer to; callers resolve those themselves.
				return GetFieldValueAsInt(cnDrugId);
			}
			set 
			{
				SetFieldValue(cnDrugId, value);
			}
		}
		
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
		/// Property for Editable (bool)
		/// </summary>
		public bool Editable
		{
			get 
			{
				// This reads editable as a bool through GetFieldValueAsBool, matching its eBool
				// registration. The getter would need to change if the AddField type were changed.
				return GetFieldValueAsBool(cnEditable);
			}
			set 
			{
				SetFieldValue(cnEditable, value);
			}
		}
		
		/// <summary>
		/// Property for DrugName (string)
		/// </summary>
		public string DrugName
		{
			get 
			{
				return GetFieldValueAsString(cnDrugName);
			}
			set 
			{
				SetFieldValue(cnDrugName, value);
			}
		}
		
		/// <summary>
		/// Property for SerialType (int)
		/// </summary>
		public int SerialType
		{
			get 
			{
				return GetFieldValueAsInt(cnSerialType);
			}
			set 
			{
				SetFieldValue(cnSerialType, value);
			}
		}
		
		/// <summary>
		/// Property for SerialNumber (decimal)
		/// </summary>
		public decimal SerialNumber
		{
			get 
			{
				// This uses GetFieldValueAsDecimal because serial_number is registered as
				// eDecimal. Reading it as an int here would not match the registered type.
				return GetFieldValueAsDecimal(cnSerialNumber);
			}
			set 
			{
				SetFieldValue(cnSerialNumber, value);
			}
		}
		
		/// <summary>
		/// Property for SerialPre (string)
		/// </summary>
		public string SerialPre
		{
			get 
			{
				return GetFieldValueAsString(cnSerialPre);
			}
			set 
			{
				SetFieldValue(cnSerialPre, value);
			}
		}
		
		/// <summary>
		/// Property for SerialPost (string)
		/// </summary>
		public string SerialPost
		{
			get 
			{
				return GetFieldValueAsString(cnSerialPost);
			}
			set 
			{
				SetFieldValue(cnSerialPost, value);
			}
		}
		
		/// <summary>
		/// Property for NdcNumber (string)
		/// </summary>
		public string NdcNumber
		{
			get 
			{
				return GetFieldValueAsString(cnNdcNumber);
			}
			set 
			{
				SetFieldValue(cnNdcNumber, value);
			}
		}
		
		/// <summary>
		/// Property for Name (string)
		/// </summary>
		public string Name
		{
			get 
			{
				return GetFieldValueAsString(cnName);
			}
			set 
			{
				SetFieldValue(cnName, value);
			}
		}
		
		/// <summary>
		/// Property for Form (string)
		/// </summary>
		public string Form
		{
			get 
			{
				return GetFieldValueAsString(cnForm);
			}
			set 
			{
				SetFieldValue(cnForm, value);
			}
		}
		
		/// <summary>
		/// Property for Route (string)
		/// </summary>
		public string Route
		{
			get 
			{
				return GetFieldValueAsString(cnRoute);
			}
			set 
			{
				SetFieldValue(cnRoute, value);
			}
		}
		
		/// <summary>
		/// Property for Manufacturer (string)
		/// </summary>
		public string Manufacturer
		{
			get 
			{
				return GetFieldValueAsString(cnManufacturer);
			}
			set 
			{
				SetFieldValue(cnManufacturer, value);
			}
		}
		
		/// <summary>
		/// Property for Package (string)
		/// </summary>
		public string Package
		{
			get 
			{
				return GetFieldValueAsString(cnPackage);
			}
			set 
			{
				SetFieldValue(cnPackage, value);
			}
		}
		
		/// <summary>
		/// Property for Strength (string)
		/// </summary>
		public string Strength
		{
			get 
			{
				return GetFieldValueAsString(cnStrength);
			}
			set 
			{
				SetFieldValue(cnStrength, value);
			}
		}
		
		/// <summary>
		/// Property for Class (string)
		/// </summary>
		public string Class
		{
			get 
			{
				return GetFieldValueAsString(cnClass);
			}
			set 
			{
				SetFieldValue(cnClass, value);
			}
		}
		
		/// <summary>
		/// Property for Lot (string)
		/// </summary>
		public string Lot
		{
			get 
			{
				return GetFieldValueAsString(cnLot);
			}
			set 
			{
				SetFieldValue(cnLot, value);
			}
		}
		
		/// <summary>
		/// Property for ExpDate (DateTime)
		/// </summary>
		public DateTime ExpDate
		{
			get 
			{
				// ExpDate is read through GetFieldValueAsDateTime. This class adds nothing to it;
				// ExpPlus is a separate int, and any date arithmetic between the two happens in
				// callers.
				return GetFieldValueAsDateTime(cnExpDate);
			}
			set 
			{
				SetFieldValue(cnExpDate, value);
			}
		}
		
		/// <summary>
		/// Property for ExpPlus (int)
		/// </summary>
		public int ExpPlus
		{
			get 
			{
				return GetFieldValueAsInt(cnExpPlus);
			}
			set 
			{
				SetFieldValue(cnExpPlus, value);
			}
		}
		
		/// <summary>
		/// Property for Quantity (int)
		/// </summary>
		public int Quantity
		{
			get 
			{
				return GetFieldValueAsInt(cnQuantity);
			}
			set 
			{
				SetFieldValue(cnQuantity, value);
			}
		}
		
		/// <summary>
		/// Property for Custom1 (string)
		/// </summary>
		public string Custom1
		{
			get 
			{
				return GetFieldValueAsString(cnCustom1);
			}
			set 
			{
				SetFieldValue(cnCustom1, value);
			}
		}
		
		/// <summary>
		/// Property for Custom2 (string)
		/// </summary>
		public string Custom2
		{
			get 
			{
				return GetFieldValueAsString(cnCustom2);
			}
			set 
			{
				SetFieldValue(cnCustom2, value);
			}
		}
		
		/// <summary>
		/// Property for Custom3 (string)
		/// </summary>
		public string Custom3
		{
			get 
			{
				return GetFieldValueAsString(cnCustom3);
			}
			set 
			{
				SetFieldValue(cnCustom3, value);
			}
		}
		
		/// <summary>
		/// Property for Custom4 (string)
		/// </summary>
		public string Custom4
		{
			get 
			{
				return GetFieldValueAsString(cnCustom4);
			}
			set 
			{
				SetFieldValue(cnCustom4, value);
			}
		}
		
		/// <summary>
		/// Property for Custom5 (string)
		/// </summary>
		public string Custom5
		{
			get 
			{
				return GetFieldValueAsString(cnCustom5);
			}
			set 
			{
				SetFieldValue(cnCustom5, value);
			}
		}
		
		/// <summary>
		/// Property for Custom6 (string)
		/// </summary>
		public string Custom6
		{
			get 
			{
				return GetFieldValueAsString(cnCustom6);
			}
			set 
			{
				SetFieldValue(cnCustom6, value);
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
		
		/// <summary>
		/// Property for FormVisible (bool)
		/// </summary>
		public bool FormVisible
		{
			get 
			{
				// The visible and locked properties from here on are one-to-one bool wrappers over
				// their registered flag columns. Setting one only changes that column's value on
				// this object.
				return GetFieldValueAsBool(cnFormVisible);
			}
			set 
			{
				SetFieldValue(cnFormVisible, value);
			}
		}
		
		/// <summary>
		/// Property for RouteVisible (bool)
		/// </summary>
		public bool RouteVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnRouteVisible);
			}
			set 
			{
				SetFieldValue(cnRouteVisible, value);
			}
		}
		
		/// <summary>
		/// Property for ManufacturerVisible (bool)
		/// </summary>
		public bool ManufacturerVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnManufacturerVisible);
			}
			set 
			{
				SetFieldValue(cnManufacturerVisible, value);
			}
		}
		
		/// <summary>
		/// Property for PackageVisible (bool)
		/// </summary>
		public bool PackageVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnPackageVisible);
			}
			set 
			{
				SetFieldValue(cnPackageVisible, value);
			}
		}
		
		/// <summary>
		/// Property for NameVisible (bool)
		/// </summary>
		public bool NameVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnNameVisible);
			}
			set 
			{
				SetFieldValue(cnNameVisible, value);
			}
		}
		
		/// <summary>
		/// Property for StrengthVisible (bool)
		/// </summary>
		public bool StrengthVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnStrengthVisible);
			}
			set 
			{
				SetFieldValue(cnStrengthVisible, value);
			}
		}
		
		/// <summary>
		/// Property for ClassVisible (bool)
		/// </summary>
		public bool ClassVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnClassVisible);
			}
			set 
			{
				SetFieldValue(cnClassVisible, value);
			}
		}
		
		/// <summary>
		/// Property for NdcVisible (bool)
		/// </summary>
		public bool NdcVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnNdcVisible);
			}
			set 
			{
				SetFieldValue(cnNdcVisible, value);
			}
		}
		
		/// <summary>
		/// Property for LotVisible (bool)
		/// </summary>
		public bool LotVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnLotVisible);
			}
			set 
			{
				SetFieldValue(cnLotVisible, value);
			}
		}
		
		/// <summary>
		/// Property for ExpVisible (bool)
		/// </summary>
		public bool ExpVisible
		{
			get 
			{
				return GetFieldValueAsBool(cnExpVisible);
			}
			set 
			{
				SetFieldValue(cnExpVisible, value);
			}
		}
		
		/// <summary>
		/// Property for Custom1Visible (bool)
		/// </summary>
		public bool Custom1Visible
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom1Visible);
			}
			set 
			{
				SetFieldValue(cnCustom1Visible, value);
			}
		}
		
		/// <summary>
		/// Property for Custom2Visible (bool)
		/// </summary>
		public bool Custom2Visible
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom2Visible);
			}
			set 
			{
				SetFieldValue(cnCustom2Visible, value);
			}
		}
		
		/// <summary>
		/// Property for Custom3Visible (bool)
		/// </summary>
		public bool Custom3Visible
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom3Visible);
			}
			set 
			{
				SetFieldValue(cnCustom3Visible, value);
			}
		}
		
		/// <summary>
		/// Property for Custom4Visible (bool)
		/// </summary>
		public bool Custom4Visible
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom4Visible);
			}
			set 
			{
				SetFieldValue(cnCustom4Visible, value);
			}
		}
		
		/// <summary>
		/// Property for Custom5Visible (bool)
		/// </summary>
		public bool Custom5Visible
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom5Visible);
			}
			set 
			{
				SetFieldValue(cnCustom5Visible, value);
			}
		}
		
		/// <summary>
		/// Property for Custom6Visible (bool)
		/// </summary>
		public bool Custom6Visible
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom6Visible);
			}
			set 
			{
				SetFieldValue(cnCustom6Visible, value);
			}
		}
		
		/// <summary>
		/// Property for FormLocked (bool)
		/// </summary>
		public bool FormLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnFormLocked);
			}
			set 
			{
				SetFieldValue(cnFormLocked, value);
			}
		}
		
		/// <summary>
		/// Property for RouteLocked (bool)
		/// </summary>
		public bool RouteLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnRouteLocked);
			}
			set 
			{
				SetFieldValue(cnRouteLocked, value);
			}
		}
		
		/// <summary>
		/// Property for ManufacturerLocked (bool)
		/// </summary>
		public bool ManufacturerLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnManufacturerLocked);
			}
			set 
			{
				SetFieldValue(cnManufacturerLocked, value);
			}
		}
		
		/// <summary>
		/// Property for PackageLocked (bool)
		/// </summary>
		public bool PackageLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnPackageLocked);
			}
			set 
			{
				SetFieldValue(cnPackageLocked, value);
			}
		}
		
		/// <summary>
		/// Property for NameLocked (bool)
		/// </summary>
		public bool NameLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnNameLocked);
			}
			set 
			{
				SetFieldValue(cnNameLocked, value);
			}
		}
		
		/// <summary>
		/// Property for StrengthLocked (bool)
		/// </summary>
		public bool StrengthLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnStrengthLocked);
			}
			set 
			{
				SetFieldValue(cnStrengthLocked, value);
			}
		}
		
		/// <summary>
		/// Property for ClassLocked (bool)
		/// </summary>
		public bool ClassLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnClassLocked);
			}
			set 
			{
				SetFieldValue(cnClassLocked, value);
			}
		}
		
		/// <summary>
		/// Property for NcdLocked (bool)
		/// </summary>
		public bool NcdLocked
		{
			get 
			{
				// This reads the ncd_locked column, which is the lock flag in the ndc position of
				// the flag order.
				return GetFieldValueAsBool(cnNcdLocked);
			}
			set 
			{
				SetFieldValue(cnNcdLocked, value);
			}
		}
		
		/// <summary>
		/// Property for LotLocked (bool)
		/// </summary>
		public bool LotLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnLotLocked);
			}
			set 
			{
				SetFieldValue(cnLotLocked, value);
			}
		}
		
		/// <summary>
		/// Property for ExpLocked (bool)
		/// </summary>
		public bool ExpLocked
		{
			get 
			{
				return GetFieldValueAsBool(cnExpLocked);
			}
			set 
			{
				SetFieldValue(cnExpLocked, value);
			}
		}
		
		/// <summary>
		/// Property for Custom1Locked (bool)
		/// </summary>
		public bool Custom1Locked
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom1Locked);
			}
			set 
			{
				SetFieldValue(cnCustom1Locked, value);
			}
		}
		
		/// <summary>
		/// Property for Custom2Locked (bool)
		/// </summary>
		public bool Custom2Locked
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom2Locked);
			}
			set 
			{
				SetFieldValue(cnCustom2Locked, value);
			}
		}
		
		/// <summary>
		/// Property for Custom3Locked (bool)
		/// </summary>
		public bool Custom3Locked
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom3Locked);
			}
			set 
			{
				SetFieldValue(cnCustom3Locked, value);
			}
		}
		
		/// <summary>
		/// Property for Custom4Locked (bool)
		/// </summary>
		public bool Custom4Locked
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom4Locked);
			}
			set 
			{
				SetFieldValue(cnCustom4Locked, value);
			}
		}
		
		/// <summary>
		/// Property for Custom5Locked (bool)
		/// </summary>
		public bool Custom5Locked
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom5Locked);
			}
			set 
			{
				SetFieldValue(cnCustom5Locked, value);
			}
		}
		
		/// <summary>
		/// Property for Custom6Locked (bool)
		/// </summary>
		public bool Custom6Locked
		{
			get 
			{
				return GetFieldValueAsBool(cnCustom6Locked);
			}
			set 
			{
				SetFieldValue(cnCustom6Locked, value);
			}
		}
		
		/// <summary>
		/// Property for Custom1Name (string)
		/// </summary>
		public string Custom1Name
		{
			get 
			{
				// The CustomNName properties return the label text stored for each custom slot.
				// They are independent of the Custom1 to Custom6 value properties.
				return GetFieldValueAsString(cnCustom1Name);
			}
			set 
			{
				SetFieldValue(cnCustom1Name, value);
			}
		}
		
		/// <summary>
		/// Property for Custom2Name (string)
		/// </summary>
		public string Custom2Name
		{
			get 
			{
				return GetFieldValueAsString(cnCustom2Name);
			}
			set 
			{
				SetFieldValue(cnCustom2Name, value);
			}
		}
		
		/// <summary>
		/// Property for Custom3Name (string)
		/// </summary>
		public string Custom3Name
		{
			get 
			{
				return GetFieldValueAsString(cnCustom3Name);
			}
			set 
			{
				SetFieldValue(cnCustom3Name, value);
			}
		}
		
		/// <summary>
		/// Property for Custom4Name (string)
		/// </summary>
		public string Custom4Name
		{
			get 
			{
				return GetFieldValueAsString(cnCustom4Name);
			}
			set 
			{
				SetFieldValue(cnCustom4Name, value);
			}
		}
		
		/// <summary>
		/// Property for Custom5Name (string)
		/// </summary>
		public string Custom5Name
		{
			get 
			{
				return GetFieldValueAsString(cnCustom5Name);
			}
			set 
			{
				SetFieldValue(cnCustom5Name, value);
			}
		}
		
		/// <summary>
		/// Property for Custom6Name (string)
		/// </summary>
		public string Custom6Name
		{
			get 
			{
				return GetFieldValueAsString(cnCustom6Name);
			}
			set 
			{
				SetFieldValue(cnCustom6Name, value);
			}
		}
		
		#endregion

		#region Public Methods

		/// <summary>
		/// This runs the SQL returned by GetRetrieveSql on this instance through
		/// WtDbConnectionMgr.ExecuteSql and passes the results to PopulateArray. The objects
		/// returned are new instances, and this object itself is not filled.
		/// </summary>
		public WtPrintDetail[] RetrieveArray()
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(GetRetrieveSql()));		
		}

		/// <summary>
		/// This runs the same retrieve SQL, but hands the caller's SqlConnection and SqlTransaction
		/// to ExecuteSql. Nothing here opens, commits or disposes them, so they stay owned by the
		/// caller.
		/// </summary>
		public WtPrintDetail[] RetrieveArray(SqlConnection sqlConn, SqlTransaction sqlTran)
		{
			return PopulateArray(WtDbConnectionMgr.ExecuteSql(sqlConn, sqlTran, GetRetrieveSql()));		
		}

		/// <summary>
		/// This builds a new object through the constructor, so the columns are registered, and
		/// then fills it from row nRow of the results. Rows are indexed from zero, as in
		/// PopulateArray.
		/// </summary>
		public static WtPrintDetail PopulateObject(WtSqlResults sqlResults, int nRow)
		{
			WtPrintDetail obj = new WtPrintDetail();
			obj.Populate(sqlResults, nRow);
			return obj;
		}
		
		public static WtPrintDetail[] PopulateArray(WtSqlResults sqlResults)
		{
			// The array length is taken from RowCount, so a result with zero rows gives an empty
			// array rather than null. A null sqlResults fails here with a NullReferenceException.
			WtPrintDetail[] ary = new WtPrintDetail[sqlResults.RowCount];
			for (int n = 0;n < sqlResults.RowCount;n++)
			{
				ary[n] = new WtPrintDetail();
				// Each row gets its own new instance, so elements never share field values. For
				// example, three rows give ary[0] to ary[2], filled from rows 0 to 2 in order.
				ary[n].Populate(sqlResults, n);
			}
			return ary;	
		}

		public WtPrintDetail Clone()
		{
			// The copy is created through the constructor, so it already has the table name, the
			// identity settings and the full field list before CopyFields is called.
			WtPrintDetail tableObj = new WtPrintDetail();
			// CopyFields is handed the new instance, and the filled copy is returned. This object
			// is not changed by the call.
			CopyFields(tableObj);
			return tableObj;
		}
		#endregion

		#region Private Members
		#endregion
	}
}
