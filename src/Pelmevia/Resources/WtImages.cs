/*
 * Exposes each toolbar and screen image as a static property that asks the shared mapper in
 * WtResourceBase for the embedded resource of the same name and casts it to Image. Every getter
 * follows one pattern: start from the shared placeholder, try the lookup, and keep the placeholder
 * when the resource is missing, is not an image, or the lookup throws. The lookup uses the
 * mapper's GetObject, so key remapping and text replacement never apply to images. The placeholder
 * exists only after InitializeResources has run; before that, a failed lookup returns null.
 */
using System;
using System.Drawing;
using System.Resources;

namespace Pelmevia.Resources
{
    /// <remarks>Single Responsibility: This class should only contain code for accessing images.</remarks>
	public class WtImages
	{
		/// <summary>
		/// No getter caches its result; each read queries the resource manager again, so callers
		/// that draw an image often can keep the returned object.
		/// </summary>
		public static Image delete
		{
			get
			{		
				// Preset so that every failure path returns the placeholder without further
				// checks.
				Image  iResult = WtResourceInternal.m_iDefault;
				// The key "delete" must match the resource name exactly, including case. rmRes is
				// null only if a caller has cleared it.
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("delete");
												// ResourceManager.GetObject returns null for a
												// missing name, and this line handles that case. A
												// failed cast throws instead and ends in the empty
												// catch with the placeholder kept.
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				// Every failure returns the same static placeholder instance, so disposing a
				// returned default would affect every later caller.
				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Same pattern for key "active_projects". Lowercase and capitalised keys both occur in
		/// this class, so each key must be copied exactly.
		/// </summary>
		public static Image active_projects
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("active_projects");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "add_user". When it is absent, the red X placeholder is returned.
		/// </summary>
		public static Image add_user
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("add_user");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Approvals", with a capital A, is separate from the lowercase "approve" below; the
		/// two are never interchangeable.
		/// </summary>
		public static Image Approvals
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Approvals");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "approve". A resource of this name that is a string rather than an image makes the
		/// cast throw, and the placeholder is returned.
		/// </summary>
		public static Image approve
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("approve");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Backup". Its result is the placeholder whenever the resource set lacks this name.
		/// </summary>
		public static Image Backup
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Backup");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Cancel". If InitializeResources has not run and the lookup fails, iResult starts as
		/// null and null is returned.
		/// </summary>
		public static Image Cancel
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Cancel");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "copy", lowercase, distinct from the Copy_ keys that follow.
		/// </summary>
		public static Image copy
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("copy");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Copy_Drug"; the underscore is part of the resource name.
		/// </summary>
		public static Image Copy_Drug
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Copy_Drug");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Copy_Labels". Same fallback rules as every other image here.
		/// </summary>
		public static Image Copy_Labels
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Copy_Labels");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Copy_User". Exceptions from the manager, such as a missing resource file, are
		/// swallowed and give the placeholder.
		/// </summary>
		public static Image Copy_User
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Copy_User");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "delete_user", separate from the plain "delete" image at the top.
		/// </summary>
		public static Image delete_user
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("delete_user");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Done". The getter never throws; a failure only shows up as the placeholder image.
		/// </summary>
		public static Image Done
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Done");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Drug_Labels". Any resource renamed in the resource set must be renamed here too, or
		/// this silently returns the placeholder.
		/// </summary>
		public static Image Drug_Labels
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Drug_Labels");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "edit", lowercase, distinct from Edit_Drug and Edit_Labels.
		/// </summary>
		public static Image edit
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("edit");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Edit_Drug". The lookup is identical to the other getters; only the string differs.
		/// </summary>
		public static Image Edit_Drug
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Edit_Drug");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Edit_Labels". Falls back to the shared placeholder.
		/// </summary>
		public static Image Edit_Labels
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Edit_Labels");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Export". A returned placeholder is the same object every time, not a fresh copy.
		/// </summary>
		public static Image Export
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Export");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "filter", lowercase.
		/// </summary>
		public static Image filter
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("filter");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Grid_Tools". The missing-resource and failed-cast paths both end in the
		/// placeholder.
		/// </summary>
		public static Image Grid_Tools
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Grid_Tools");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Help", separate from "Show_Help" further down.
		/// </summary>
		public static Image Help
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Help");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "History", separate from "Print_History".
		/// </summary>
		public static Image History
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("History");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Inactivate", the counterpart key of "Reactivate" below.
		/// </summary>
		public static Image Inactivate
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Inactivate");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Information". The mapper's hooks play no part in this lookup.
		/// </summary>
		public static Image Information
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Information");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Label_Code". Case and underscores must match the resource entry.
		/// </summary>
		public static Image Label_Code
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Label_Code");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Label_Product_Code". Falls back as the others do.
		/// </summary>
		public static Image Label_Product_Code
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Label_Product_Code");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Label_Template". The placeholder is returned when the entry is absent.
		/// </summary>
		public static Image Label_Template
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Label_Template");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "ManageUsers"; there is a second entry named "ManageUsers1" below, and each is
		/// looked up independently.
		/// </summary>
		public static Image ManageUsers
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("ManageUsers");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "ManageUsers1". The trailing digit is part of the resource name.
		/// </summary>
		public static Image ManageUsers1
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("ManageUsers1");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Manufacturer", separate from "New_Manufacturer".
		/// </summary>
		public static Image Manufacturer
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Manufacturer");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "NDC_Number". The same fallback pattern applies.
		/// </summary>
		public static Image NDC_Number
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("NDC_Number");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "NDC_Updates". Any exception during lookup is discarded.
		/// </summary>
		public static Image NDC_Updates
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("NDC_Updates");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "New". The property is named New; it is an ordinary identifier here, not an
		/// operator.
		/// </summary>
		public static Image New
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("New");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "New_Manufacturer". Returns the placeholder when it is missing.
		/// </summary>
		public static Image New_Manufacturer
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("New_Manufacturer");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Options". The same pattern as the rest.
		/// </summary>
		public static Image Options
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Options");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Print", separate from the Print_ keys that follow.
		/// </summary>
		public static Image Print
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Print");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Print_Drug". Falls back to the shared placeholder.
		/// </summary>
		public static Image Print_Drug
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Print_Drug");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Print_History". The lookup bypasses key remapping.
		/// </summary>
		public static Image Print_History
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Print_History");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Print_NDC_Details". Case must match exactly.
		/// </summary>
		public static Image Print_NDC_Details
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Print_NDC_Details");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "program_updates", fully lowercase.
		/// </summary>
		public static Image program_updates
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("program_updates");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Reactivate". The same fallback as Inactivate.
		/// </summary>
		public static Image Reactivate
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Reactivate");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Reject". Returns the placeholder on any failure.
		/// </summary>
		public static Image Reject
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Reject");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Reports". The same pattern as the rest.
		/// </summary>
		public static Image Reports
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Reports");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Restore". Falls back as the others do.
		/// </summary>
		public static Image Restore
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Restore");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Save". Because the resource is an image, reading the same key through
		/// WtLanguageStrings.GetString fails the string cast.
		/// </summary>
		public static Image Save
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Save");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Search_NDC". The placeholder is returned when it is absent.
		/// </summary>
		public static Image Search_NDC
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Search_NDC");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Show_group_data", in mixed case.
		/// </summary>
		public static Image Show_group_data
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Show_group_data");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Show_Help", separate from "Help".
		/// </summary>
		public static Image Show_Help
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Show_Help");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "spacer", lowercase. The placeholder's red X replaces it if it is missing, so a gap
		/// would show a visible mark.
		/// </summary>
		public static Image spacer
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("spacer");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "tools", lowercase, separate from "Grid_Tools".
		/// </summary>
		public static Image tools
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("tools");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Update_User". The same fallback pattern applies.
		/// </summary>
		public static Image Update_User
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Update_User");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "Use_Drug". Returns the shared placeholder on failure.
		/// </summary>
		public static Image Use_Drug
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("Use_Drug");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "verify", lowercase.
		/// </summary>
		public static Image verify
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("verify");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "ViewLayout". The same pattern as the rest.
		/// </summary>
		public static Image ViewLayout
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("ViewLayout");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "PelmeviaLabeler_DB_Splash381". Large images use the same 16 by 16 placeholder when
		/// missing.
		/// </summary>
		public static Image PelmeviaLabeler_DB_Splash381
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("PelmeviaLabeler_DB_Splash381");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "PelmeviaLabeler_DB_SplashScreen". Falls back to the small placeholder.
		/// </summary>
		public static Image PelmeviaLabeler_DB_SplashScreen
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("PelmeviaLabeler_DB_SplashScreen");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
		
		/// <summary>
		/// Key "PelmeviaLabeler_Rx_SplashScreen". Same fallback as the other splash images.
		/// </summary>
		public static Image PelmeviaLabeler_Rx_SplashScreen
		{
			get
			{		
				Image  iResult = WtResourceInternal.m_iDefault;
				if ( WtResourceBase.rmRes != null ) try	{	iResult = (Image) WtResourceBase.rmRes.GetObject("PelmeviaLabeler_Rx_SplashScreen");
												if(iResult == null) iResult = WtResourceInternal.m_iDefault;}
									catch {}

				return				 iResult;		
			}
		}
	}
}
