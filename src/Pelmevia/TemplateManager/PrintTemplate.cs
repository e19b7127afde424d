/*
 * Edits and prints one drug label record, a WtTemplateLabel looked up by drug id, in a dialog
 * whose behaviour depends on the Mode passed to the constructor. On Load, SetupFields copies the
 * label, its template and its template detail into the controls. HideNLock then applies each
 * field's shown and locked flags, and in Print mode MoveFields first restacks the visible fields
 * and fills the serial number, user name and print date placeholders. Every TextChanged,
 * CheckedChanged and button handler writes straight back into m_dbTemplateLabel, the shared state
 * that Save hands either to DrugRules.SaveDrug or to PrintPreview. MakeDirty and ClearDirty track
 * unsaved edits for the save button and the close prompts, so Load must clear the flag last, after
 * its own control updates have fired those handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using Microsoft.Win32;

using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Resources;
using Pelmevia.Utility;

namespace Pelmevia.TemplateManager {
	/// <summary>
	/// Summary description for PrintTemplate.
	/// </summary>
	public class PrintTemplate : System.Windows.Forms.Form {
		/// <summary>
		/// Chooses how the dialog behaves. Print hides the lock checkboxes and show/hide buttons,
		/// stacks the visible fields and prints. Edit, Duplicate and New keep every field in place
		/// with its controls and save the record instead, and Duplicate and New also start with an
		/// empty label name.
		/// </summary>
		public enum Mode {
			Print=0,
			Edit=1,
			Duplicate=2,
			Reprint=3,
			New=4
		}
		/// <summary>
		/// Set once by the constructor and read by almost every method; Print mode is the one that
		/// skips dirty tracking and routes Save to printing.
		/// </summary>
		private Mode m_Mode = Mode.Print;
		/// <summary>
		/// Key of the WtTemplateLabel row loaded by SetupFields; LoadAvailPrinterList also uses it
		/// to find the saved default printer and skips that lookup when it is 0 or less.
		/// </summary>
		private int m_nDrugId = 0;
		/// <summary>
		/// Unsaved-edit flag read by PrintTemplate_FormClosing; MakeDirty sets it only outside
		/// Print mode, while Save and ClearDirty reset it.
		/// </summary>
		private bool m_bDirty = false;

		/// <summary>
		/// Container that owns toolTip1, so Dispose releases the tool tip with it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblNDC;
		private System.Windows.Forms.TextBox tbNDC;
		private System.Windows.Forms.DateTimePicker dtExp;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblRoute;
		private System.Windows.Forms.Label lblManu;
		private System.Windows.Forms.Label lblPackage;
		private System.Windows.Forms.Label lblStrength;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblClass;
		private System.Windows.Forms.Label lblLot;
		private System.Windows.Forms.TextBox tbCustom1;
		private System.Windows.Forms.Label lblExp;
		private System.Windows.Forms.Label lblCustom1;
		private System.Windows.Forms.Label lblCustom2;
		private System.Windows.Forms.TextBox tbCustom2;
		private System.Windows.Forms.Label lblCustom3;
		private System.Windows.Forms.TextBox tbCustom3;
		private System.Windows.Forms.Label lblCustom4;
		private System.Windows.Forms.TextBox tbCustom4;
		private System.Windows.Forms.Label lblCustom5;
		private System.Windows.Forms.TextBox tbCustom5;
		private System.Windows.Forms.Label lblCustom6;
		private System.Windows.Forms.TextBox tbCustom6;
		private System.Windows.Forms.CheckBox checkNDC;
		private System.Windows.Forms.CheckBox checkName;
		private System.Windows.Forms.CheckBox checkManu;
		private System.Windows.Forms.CheckBox checkRoute;
		private System.Windows.Forms.CheckBox checkPackage;
		private System.Windows.Forms.CheckBox checkStrength;
		private System.Windows.Forms.CheckBox checkClass;
		private System.Windows.Forms.CheckBox checkLot;
		private System.Windows.Forms.CheckBox checkExp;
		private System.Windows.Forms.CheckBox checkCustom1;
		private System.Windows.Forms.CheckBox checkCustom2;
		private System.Windows.Forms.CheckBox checkCustom3;
		private System.Windows.Forms.CheckBox checkCustom4;
		private System.Windows.Forms.CheckBox checkCustom5;
		private System.Windows.Forms.CheckBox checkCustom6;
		private System.Windows.Forms.TextBox tbDrugName;
		private System.Windows.Forms.Label lblDrugName;
		private System.Windows.Forms.Button btnShowNDC;
		private System.Windows.Forms.Button btnShowName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnShowManu;
		private System.Windows.Forms.Button btnShowRoute;
		private System.Windows.Forms.Button btnShowPackage;
		private System.Windows.Forms.Button btnShowStrength;
		private System.Windows.Forms.Button btnShowClass;
		private System.Windows.Forms.Button btnShowLot;
		private System.Windows.Forms.Button btnShowExp;
		private System.Windows.Forms.Button btnShowCustom1;
		private System.Windows.Forms.Button btnShowCustom2;
		private System.Windows.Forms.Button btnShowCustom3;
		private System.Windows.Forms.Button btnShowCustom4;
		private System.Windows.Forms.Button btnShowCustom5;
		private System.Windows.Forms.Button btnShowCustom6;
		private System.Windows.Forms.TextBox tbManufacturer;
		private System.Windows.Forms.TextBox tbRoute;
		private System.Windows.Forms.TextBox tbPackage;
		private System.Windows.Forms.TextBox tbStrength;
		private System.Windows.Forms.TextBox tbClass;
		private System.Windows.Forms.NumericUpDown numPrint;
		private System.Windows.Forms.ComboBox cbPrinter;
		private System.Windows.Forms.Label lblQuantity;
		private System.Windows.Forms.Label lblPrinter;
		private System.Windows.Forms.Button btnSerialize;
		private System.Windows.Forms.GroupBox gbPrint;
		private System.Windows.Forms.Button btnUser;
		private System.Windows.Forms.Button btnPrintDate;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnExpDefault;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripPrint;
		private System.Windows.Forms.ToolStripButton toolStripHelp;
		private System.Windows.Forms.ToolStripButton toolStripCancel;
		private System.Windows.Forms.TextBox tbForm;
		private System.Windows.Forms.Button btnShowForm;
		private System.Windows.Forms.CheckBox checkForm;
		private System.Windows.Forms.Label lblForm;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ComboBox cbLot;
		private System.Windows.Forms.NumericUpDown numRow;
		private System.Windows.Forms.NumericUpDown numColumn;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbPrintOrder;
		private System.Windows.Forms.CheckBox cbPreview;

		/// <summary>
		/// Template row whose id comes from the label record; SetupFields uses it only to reach the
		/// template detail.
		/// </summary>
		WtTemplates m_dbTemplate = new WtTemplates();
		/// <summary>
		/// The label record that every field handler writes into. Save passes this same object to
		/// DrugRules.SaveDrug or to PrintPreview, so on-screen changes reach those calls without
		/// any copy step here.
		/// </summary>
		public WtTemplateLabel m_dbTemplateLabel = new WtTemplateLabel();
		/// <summary>
		/// Supplies the sheet's Across and Down counts that limit the start row and column, and the
		/// item number and description used as the print group's title.
		/// </summary>
		public WtTemplateDetail m_dbTemplateDetail = new WtTemplateDetail();
		/// <summary>
		/// Logged-in user's record, retrieved only in Print mode so that MoveFields can put the
		/// user's name into Custom 2.
		/// </summary>
		WtUsers m_dbUser = new WtUsers();

		/// <summary>
		/// Only stores the mode and drug id; nothing is read from the database until the Load event
		/// runs SetupFields.
		/// </summary>
		public PrintTemplate(Mode nMode, int nDrugId) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_Mode = nMode;
			m_nDrugId = nDrugId;
			// Lets the form see key presses before the focused control, which PrintTemplate_KeyUp
			// needs for its Alt and Ctrl shortcuts.
			KeyPreview = true;
		}
		/// <summary>
		/// Fills the printer list and picks a default in priority order: the printer saved on this
		/// drug's label row, then Members.DefaultPrinterName, then the first printer. For example,
		/// if the saved name is no longer installed, FindStringExact returns -1 and the first entry
		/// is chosen. With no printers at all, nothing is selected.
		/// </summary>
		private void LoadAvailPrinterList() {
			System.Collections.Generic.List<string> vPrinterNames = LabelerUtilFuncs.GetPrinterNames();
            cbPrinter.Items.Clear();
			foreach(string sl in vPrinterNames) {
                cbPrinter.Items.Add(sl);
            }
			if (cbPrinter.Items.Count > 0) {
                string sDefault = "";
				if (m_nDrugId > 0) {
					// A separate record is read here, so the saved printer comes from the database
					// row rather than from m_dbTemplateLabel.
					WtTemplateLabel dbEdit = new WtTemplateLabel();
					dbEdit.AddKeyField("drug_id");
					dbEdit.DrugId=m_nDrugId;
					if (dbEdit.Retrieve()) {
						sDefault = dbEdit.DefaultPrinter;
					}
				}

				if (sDefault=="") {
					sDefault = Members.DefaultPrinterName;
				}
				int nIndex = cbPrinter.FindStringExact(sDefault);
				// Setting SelectedIndex raises comboBox1_SelectedIndexChanged, which copies the
				// name into DefaultPrinter and marks the form dirty; Load clears that flag
				// afterwards.
				if (nIndex >= 0) {
                    cbPrinter.SelectedIndex = nIndex;
				} else {
					cbPrinter.SelectedIndex = 0;
				}
			}

		}

		/// <summary>
		/// Sets up in a fixed order. It hides every lock checkbox and show/hide button, loads data
		/// into the controls and loads the printers. The mode then decides which controls HideNLock
		/// brings back. Any exception is logged, and the dialog stays open with whatever was set up
		/// before it.
		/// </summary>
		private void PrintTemplate_Load(object sender, System.EventArgs e) {
			try {
				// All of these start hidden, so SetVisible and SetLock, called through HideNLock,
				// are the only code that shows them again for the fields and modes that need them.
				checkCustom1.Visible = false;
				checkCustom2.Visible = false;
				checkCustom3.Visible = false;
				checkCustom4.Visible = false;
				checkCustom5.Visible = false;
				checkCustom6.Visible = false;
				checkClass.Visible = false;
				checkExp.Visible = false;
				checkLot.Visible = false;
				checkManu.Visible = false;
				checkName.Visible = false;
				checkNDC.Visible = false;
				checkPackage.Visible = false;
				checkRoute.Visible = false;
				checkStrength.Visible = false;
				checkForm.Visible = false;
				btnShowClass.Visible = false;
				btnShowExp.Visible = false;
				btnShowLot.Visible = false;
				btnShowManu.Visible = false;
				btnShowName.Visible = false;
				btnShowNDC.Visible = false;
				btnShowPackage.Visible = false;
				btnShowRoute.Visible = false;
				btnShowStrength.Visible = false;
				btnShowForm.Visible = false;
				btnShowCustom1.Visible = false;
				btnShowCustom2.Visible = false;
				btnShowCustom3.Visible = false;
				btnShowCustom4.Visible = false;
				btnShowCustom5.Visible = false;
				btnShowCustom6.Visible = false;

				// SetupFields must run before HideNLock and MoveFields, because both read the
				// visible and locked flags from the record it retrieves.
				SetupFields();
				LoadAvailPrinterList();

				// Index 0 is "Across, then down"; Save passes this index to PrintPreview as the
				// print order.
				cbPrintOrder.SelectedIndex = 0;

				this.Icon = WtIcons.Rx_App;

				toolStripHelp.Image = WtImages.Show_Help;
				toolStripCancel.Image = WtImages.Cancel;

				// The search button stays disabled unless the user holds the SearchNDC right; the
				// same right gates the prompt in tbNDC_Leave.
				btnSearch.Enabled = false;
				if (Members.HasPrivilege(Members.AppSecurityRights.SearchNDC)) {
					btnSearch.Enabled = true;
				}

				if (m_Mode == Mode.Print) {
					// The user record is needed only to fill the Logged In User Name placeholder
					// in MoveFields, so it is read only when someone is logged in.
					if (Members.LoggedInEmployee > 0) {
						m_dbUser.AddKeyField("user_id");
						m_dbUser.UserId = Members.LoggedInEmployee;
						m_dbUser.Retrieve();
					}
					// In Print mode the visible fields are restacked into compact columns and the
					// editing-only buttons are hidden, leaving just the values and the print
					// settings.
					MoveFields();
					HideNLock();
					toolStripPrint.Text = "&Print";
					toolStripPrint.Image = WtImages.Print_Drug;
					tbDrugName.Visible=false;
					lblDrugName.Visible = false;
					btnSerialize.Visible = false;
					btnUser.Visible = false;
					btnPrintDate.Visible = false;
					btnSearch.Visible = false;
					btnExpDefault.Visible=false;
				} else if (m_Mode == Mode.Edit) {
					// HideNLock runs in each listed mode; SetVisible and SetLock read m_Mode
					// themselves to decide which buttons and checkboxes appear.
					HideNLock();
					toolStripPrint.Text = "Sa&ve";
					toolStripPrint.Image = WtImages.Save;
				} else if (m_Mode == Mode.Duplicate || m_Mode == Mode.New) {
					HideNLock();
					tbDrugName.Text = "";
					toolStripPrint.Text = "Sa&ve";
					toolStripPrint.Image = WtImages.Save;
				}
				// Titles the print settings group with the template detail's item number and
				// description.
				gbPrint.Text = m_dbTemplateDetail.ItemNo + " " + m_dbTemplateDetail.ItemDescription;
				// Called directly so that the window title is built for the current mode even when
				// the label name has not changed.
				tbDrugName_TextChanged(null,null);
				// The preview choice is kept per Windows user. A missing value defaults to 1,
				// which keeps the designer's checked state. Unchecking fires
				// cbPreview_CheckedChanged, which writes 0 back.
				int nPreview = PelmeviaRegistry.GetCurrentUserRegistryValueAsInt("Options", "Preview", 1);
				if (nPreview == 0) {
					cbPreview.Checked = false;
				}
				// Must run last. The control assignments above fired TextChanged, CheckedChanged
				// and SelectedIndexChanged handlers that called MakeDirty, and without this step a
				// freshly opened dialog would ask to save on close.
				ClearDirty();
			} catch(Exception ex) {
				PelmeviaLogger.Log(WtLogLevel.Exception, "Error loading the print / edit drug window: " + ex.Message);
			}
		}
		/// <summary>
		/// Loads the label record by drug id, then its template and template detail, and copies
		/// every value into the controls. Each Text assignment fires the matching TextChanged
		/// handler, which writes the same value back into m_dbTemplateLabel and marks the form
		/// dirty.
		/// </summary>
		private void SetupFields() {
			m_dbTemplateLabel.AddKeyField("drug_id");
			m_dbTemplateLabel.DrugId = m_nDrugId;
			// A label or template record that cannot be retrieved asks the dialog to close.
			if (!m_dbTemplateLabel.Retrieve()) {
				this.Close();
			}
			m_dbTemplate.AddKeyField("template_id");
			m_dbTemplate.TemplateId = m_dbTemplateLabel.TemplateId;
			if (!m_dbTemplate.Retrieve()) {
				this.Close();
			}
			m_dbTemplateDetail.AddKeyField("template_id");
			m_dbTemplateDetail.TemplateId = m_dbTemplate.TemplateId;
			m_dbTemplateDetail.Retrieve();

			// Limits the start position to the template sheet; with Down 4 and Across 3, the start
			// can be row 1 to 4 and column 1 to 3.
			numRow.Minimum = 1;
			numColumn.Minimum = 1;
			numRow.Maximum = m_dbTemplateDetail.Down;
			numColumn.Maximum = m_dbTemplateDetail.Across;

			// With a single column there is no order to choose and no start column, so both
			// controls are disabled; a single row likewise disables the start row.
			if (m_dbTemplateDetail.Across <= 1) {
				cbPrintOrder.Enabled = false;
				numColumn.Enabled = false;
			}
			if (m_dbTemplateDetail.Down <= 1) {
				numRow.Enabled = false;
			}

			tbNDC.Text = m_dbTemplateLabel.NdcNumber;
			tbName.Text = m_dbTemplateLabel.Name;
			tbManufacturer.Text = m_dbTemplateLabel.Manufacturer;
			tbRoute.Text = m_dbTemplateLabel.Route;
			tbPackage.Text = m_dbTemplateLabel.Package;
			tbStrength.Text = m_dbTemplateLabel.Strength;
			tbClass.Text = m_dbTemplateLabel.Class;
			tbForm.Text = m_dbTemplateLabel.Form;
			tbCustom1.Text = m_dbTemplateLabel.Custom1;
			tbCustom2.Text = m_dbTemplateLabel.Custom2;
			tbCustom3.Text = m_dbTemplateLabel.Custom3;
			tbCustom4.Text = m_dbTemplateLabel.Custom4;
			tbCustom5.Text = m_dbTemplateLabel.Custom5;
			tbCustom6.Text = m_dbTemplateLabel.Custom6;
			tbDrugName.Text = m_dbTemplateLabel.DrugName;
			numPrint.Value = m_dbTemplateLabel.Quantity;
			// The lot list is filled from print history before the saved lot is selected, so the
			// saved lot can be matched against it.
			SetLot(m_dbTemplateLabel.DrugId);
			// A saved lot missing from the recent history is inserted at the top and selected, so
			// it is never dropped; an empty lot leaves nothing selected.
			if (m_dbTemplateLabel.Lot.Length>0) {
				if (cbLot.Items.Contains(m_dbTemplateLabel.Lot)) {
					cbLot.SelectedIndex = cbLot.Items.IndexOf(m_dbTemplateLabel.Lot);
				} else {
					cbLot.Items.Insert(0,m_dbTemplateLabel.Lot);
					cbLot.SelectedIndex = 0;
				}
			} else {
				cbLot.SelectedIndex = -1;
			}
			lblCustom1.Text = m_dbTemplateLabel.Custom1Name;
			lblCustom2.Text = m_dbTemplateLabel.Custom2Name;
			lblCustom3.Text = m_dbTemplateLabel.Custom3Name;
			lblCustom4.Text = m_dbTemplateLabel.Custom4Name;
			lblCustom5.Text = m_dbTemplateLabel.Custom5Name;
			lblCustom6.Text = m_dbTemplateLabel.Custom6Name;
			// An ExpPlus of 0 or more means the expiry is relative and holds months times 30. So
			// 90 gives three months from today, and 45 gives one month because of integer
			// division. A negative value means the fixed ExpDate is used.
			if (m_dbTemplateLabel.ExpPlus>=0) {
				int nPlus = m_dbTemplateLabel.ExpPlus;
				int nMonths = nPlus / 30;
				dtExp.Value = DateTime.Now.AddMonths(nMonths);
				// Setting dtExp.Value raises dtExp_ValueChanged, which sets ExpPlus to -1;
				// restoring the value here keeps the relative setting.
				m_dbTemplateLabel.ExpPlus = nPlus;
			} else {
				dtExp.Value = m_dbTemplateLabel.ExpDate;
			}

		}
		/// <summary>
		/// Applies the record's per-field shown and locked flags to the controls. Each Checked
		/// assignment raises the box's CheckedChanged handler, which calls SetLock to make the
		/// input read-only or editable. An assignment that leaves a box unchanged raises nothing,
		/// so those fields keep their current state.
		/// </summary>
		private void HideNLock() {
			SetVisible(btnShowNDC,checkNDC, lblNDC, tbNDC, m_dbTemplateLabel.NdcVisible);
			SetVisible(btnShowName,checkName, lblName, tbName, m_dbTemplateLabel.NameVisible);
			SetVisible(btnShowManu,checkManu, lblManu, tbManufacturer, m_dbTemplateLabel.ManufacturerVisible);
			SetVisible(btnShowRoute,checkRoute, lblRoute, tbRoute, m_dbTemplateLabel.RouteVisible);
			SetVisible(btnShowPackage,checkPackage, lblPackage, tbPackage, m_dbTemplateLabel.PackageVisible);
			SetVisible(btnShowStrength,checkStrength, lblStrength, tbStrength, m_dbTemplateLabel.StrengthVisible);
			SetVisible(btnShowClass,checkClass, lblClass, tbClass, m_dbTemplateLabel.ClassVisible);
			SetVisible(btnShowForm,checkForm, lblForm, tbForm, m_dbTemplateLabel.FormVisible);
			SetVisible(btnShowLot,checkLot, lblLot, cbLot, m_dbTemplateLabel.LotVisible);
			SetVisible(btnShowExp,checkExp, lblExp, dtExp, m_dbTemplateLabel.ExpVisible);
			SetVisible(btnShowCustom1, checkCustom1, lblCustom1, tbCustom1, m_dbTemplateLabel.Custom1Visible);
			SetVisible(btnShowCustom2, checkCustom2, lblCustom2, tbCustom2, m_dbTemplateLabel.Custom2Visible);
			SetVisible(btnShowCustom3, checkCustom3, lblCustom3, tbCustom3, m_dbTemplateLabel.Custom3Visible);
			SetVisible(btnShowCustom4, checkCustom4, lblCustom4, tbCustom4, m_dbTemplateLabel.Custom4Visible);
			SetVisible(btnShowCustom5, checkCustom5, lblCustom5, tbCustom5, m_dbTemplateLabel.Custom5Visible);
			SetVisible(btnShowCustom6, checkCustom6, lblCustom6, tbCustom6, m_dbTemplateLabel.Custom6Visible);
			
			checkCustom1.Checked = m_dbTemplateLabel.Custom1Locked;
			checkCustom2.Checked = m_dbTemplateLabel.Custom2Locked;
			checkCustom3.Checked = m_dbTemplateLabel.Custom3Locked;
			checkCustom4.Checked = m_dbTemplateLabel.Custom4Locked;
			checkCustom5.Checked = m_dbTemplateLabel.Custom5Locked;
			checkCustom6.Checked = m_dbTemplateLabel.Custom6Locked;
			checkNDC.Checked = m_dbTemplateLabel.NcdLocked;
			checkName.Checked = m_dbTemplateLabel.NameLocked;
			checkRoute.Checked = m_dbTemplateLabel.RouteLocked;
			checkPackage.Checked = m_dbTemplateLabel.PackageLocked;
			checkStrength.Checked = m_dbTemplateLabel.StrengthLocked;
			checkClass.Checked = m_dbTemplateLabel.ClassLocked;
			checkForm.Checked = m_dbTemplateLabel.FormLocked;
			checkLot.Checked = m_dbTemplateLabel.LotLocked;
			checkExp.Checked = m_dbTemplateLabel.ExpLocked;
			checkManu.Checked = m_dbTemplateLabel.ManufacturerLocked;

			// Tool tips are chosen from the locked flags, with different wording for locked and
			// editable fields.
			SetToolTips(btnShowNDC, checkNDC, tbNDC, m_dbTemplateLabel.NcdLocked, lblNDC);
			SetToolTips(btnShowName, checkName, tbName, m_dbTemplateLabel.NameLocked, lblName);
			SetToolTips(btnShowManu, checkManu, tbManufacturer, m_dbTemplateLabel.ManufacturerLocked, lblManu);
			SetToolTips(btnShowRoute, checkRoute, tbRoute, m_dbTemplateLabel.RouteLocked, lblRoute);
			SetToolTips(btnShowPackage, checkPackage, tbPackage, m_dbTemplateLabel.PackageLocked, lblPackage);
			SetToolTips(btnShowStrength, checkStrength, tbStrength, m_dbTemplateLabel.StrengthLocked, lblStrength);
			SetToolTips(btnShowClass, checkClass, tbClass, m_dbTemplateLabel.ClassLocked, lblClass);
			SetToolTips(btnShowForm, checkForm, tbForm, m_dbTemplateLabel.FormLocked, lblForm);
			SetToolTips(btnShowLot, checkLot, cbLot, m_dbTemplateLabel.LotLocked, lblLot);
			SetToolTips(btnShowExp, checkExp, dtExp, m_dbTemplateLabel.ExpLocked, lblExp);
			SetToolTips(btnShowCustom1, checkCustom1, tbCustom1, m_dbTemplateLabel.Custom1Locked, lblCustom1);
			SetToolTips(btnShowCustom2, checkCustom2, tbCustom2, m_dbTemplateLabel.Custom2Locked, lblCustom2);
			SetToolTips(btnShowCustom3, checkCustom3, tbCustom3, m_dbTemplateLabel.Custom3Locked, lblCustom3);
			SetToolTips(btnShowCustom4, checkCustom4, tbCustom4, m_dbTemplateLabel.Custom4Locked, lblCustom4);
			SetToolTips(btnShowCustom5, checkCustom5, tbCustom5, m_dbTemplateLabel.Custom5Locked, lblCustom5);
			SetToolTips(btnShowCustom6, checkCustom6, tbCustom6, m_dbTemplateLabel.Custom6Locked, lblCustom6);

			// Outside Print mode the custom labels get a border, marking them as clickable for
			// renaming through the lblCustom click handlers.
			if (m_Mode != Mode.Print) {
				lblCustom1.BorderStyle = BorderStyle.FixedSingle;
				lblCustom2.BorderStyle = BorderStyle.FixedSingle;
				lblCustom3.BorderStyle = BorderStyle.FixedSingle;
				lblCustom4.BorderStyle = BorderStyle.FixedSingle;
				lblCustom5.BorderStyle = BorderStyle.FixedSingle;
				lblCustom6.BorderStyle = BorderStyle.FixedSingle;
			}
		}
		/// <summary>
		/// Used in Print mode only. It stacks the visible standard fields in the left column and
		/// the visible custom fields in the right column, so hidden fields leave no gaps. It then
		/// fills the special custom fields with their print-time values.
		/// </summary>
		private void MoveFields() {
			int nIndex = 0;
			MoveFields(tbNDC, lblNDC, m_dbTemplateLabel.NdcVisible,m_dbTemplateLabel.NcdLocked, ref nIndex);
			MoveFields(tbName, lblName, m_dbTemplateLabel.NameVisible, m_dbTemplateLabel.NameLocked, ref nIndex);
			MoveFields(tbManufacturer, lblManu, m_dbTemplateLabel.ManufacturerVisible, m_dbTemplateLabel.ManufacturerLocked, ref nIndex);
			MoveFields(tbRoute, lblRoute, m_dbTemplateLabel.RouteVisible, m_dbTemplateLabel.RouteLocked, ref nIndex);
			MoveFields(tbPackage, lblPackage, m_dbTemplateLabel.PackageVisible, m_dbTemplateLabel.PackageLocked, ref nIndex);
			MoveFields(tbStrength, lblStrength, m_dbTemplateLabel.StrengthVisible, m_dbTemplateLabel.StrengthLocked, ref nIndex);
			MoveFields(tbClass, lblClass, m_dbTemplateLabel.ClassVisible, m_dbTemplateLabel.ClassLocked, ref nIndex);
			MoveFields(tbForm, lblForm, m_dbTemplateLabel.FormVisible, m_dbTemplateLabel.FormLocked, ref nIndex);
			MoveFields(cbLot, lblLot, m_dbTemplateLabel.LotVisible, m_dbTemplateLabel.LotLocked, ref nIndex);
			MoveFields(dtExp, lblExp, m_dbTemplateLabel.ExpVisible, m_dbTemplateLabel.ExpLocked, ref nIndex);

			// The custom fields have their own column, so their slot counter restarts at 0.
			nIndex = 0;
			MoveCustomFields(tbCustom1,lblCustom1,m_dbTemplateLabel.Custom1Visible,m_dbTemplateLabel.Custom1Locked,ref nIndex);
			MoveCustomFields(tbCustom2,lblCustom2,m_dbTemplateLabel.Custom2Visible,m_dbTemplateLabel.Custom2Locked,ref nIndex);
			MoveCustomFields(tbCustom3,lblCustom3,m_dbTemplateLabel.Custom3Visible,m_dbTemplateLabel.Custom3Locked,ref nIndex);
			MoveCustomFields(tbCustom4,lblCustom4,m_dbTemplateLabel.Custom4Visible,m_dbTemplateLabel.Custom4Locked,ref nIndex);
			MoveCustomFields(tbCustom5,lblCustom5,m_dbTemplateLabel.Custom5Visible,m_dbTemplateLabel.Custom5Locked,ref nIndex);
			MoveCustomFields(tbCustom6,lblCustom6,m_dbTemplateLabel.Custom6Visible,m_dbTemplateLabel.Custom6Locked,ref nIndex);

			// The substitutions below depend on the exact label names set by btnSerialize_Click,
			// btnUser_Click and btnPrintDate_Click, and on the field being locked; a field with
			// any other name prints its stored value.
			if (m_dbTemplateLabel.Custom1Locked && m_dbTemplateLabel.Custom1Name=="Serial Number") {
				// SerialType 1 shows the local serial as prefix, number and suffix; any other type
				// shows a placeholder instead of a number.
				if (m_dbTemplateLabel.SerialType == 1) { // local
					tbCustom1.Text = m_dbTemplateLabel.SerialPre + m_dbTemplateLabel.SerialNumber + m_dbTemplateLabel.SerialPost;
				} else { // must be global
					tbCustom1.Text = "<System Serial Number>";
				}
			}
			if (m_dbTemplateLabel.Custom2Locked && m_dbTemplateLabel.Custom2Name=="Logged In User Name") {
				// The name is "Last, First" when both parts are present and only the last name
				// otherwise; the super user is shown as Admin.
				if (m_dbUser != null && m_dbUser.UserId != Pelmevia.Security.WtSecurity.m_SuperUserId) {
					String sName = m_dbUser.LastName;
					if (sName.Length>0 && m_dbUser.FirstName.Length>0) {
						sName = sName + ", " + m_dbUser.FirstName;
					}
					tbCustom2.Text = sName;
				} else {
					tbCustom2.Text = "Admin";
				}
			}
			if (m_dbTemplateLabel.Custom3Locked && m_dbTemplateLabel.Custom3Name=="Print Date") {
				// The print date uses the current culture's default date and time format.
				tbCustom3.Text = DateTime.Now.ToString();
			}
		}

		/// <summary>
		/// Adds up to five distinct lot numbers previously printed for this drug to the lot list,
		/// newest first. print_detail is joined to print_history on print_id and sorted by
		/// print_date descending. Lots already in the list are skipped and do not count toward the
		/// five. A query failure is logged and leaves the list as far as it got.
		/// </summary>
		private void SetLot(int nDrugId) {
			try {
				WtSqlSelect dbSelect = new WtSqlSelect();
				dbSelect.AddFromTable("print_history");
				dbSelect.AddFromTable("print_detail");
				dbSelect.AddSelectColumn("print_detail.lot");
				dbSelect.AddWhereCriteria("print_detail.print_id","=", "print_history.print_id",false);
				dbSelect.SetOrderBy("print_date desc");
				dbSelect.AddWhereCriteria("print_detail.drug_id","=",nDrugId);
				WtSqlResults dbRes = dbSelect.ExecuteSql();
				int rows = dbRes.RowCount;
				int nCounter = 0;
				for (int x=0;x<rows;x++) {
					String sLot = dbRes.GetValueAsString("lot",x);
					if (!cbLot.Items.Contains(sLot)) {
						cbLot.Items.Add(sLot);
						nCounter++;
					}
					// For example, history lots A, A, B, C, D, E, F add A, B, C, D and E, then
					// stop.
					if (nCounter >= 5) {
						break;
					}
				}


			} catch(Exception ex) {
				PelmeviaLogger.Log(WtLogLevel.Exception, "Error loading the lot history: " + ex.Message);
			}

		}

		/// <summary>
		/// Shows or hides one field's input and sets its show/hide button. A shown field becomes a
		/// tab stop, and in edit modes its lock checkbox and a Hide button appear. A hidden field's
		/// input disappears, and in Print mode its label does too. Edit modes keep a Show button so
		/// the field can be brought back. The tool tip describes what the button will do next.
		/// </summary>
		private void SetVisible(Button btnObject, CheckBox checkObject, Label labelObject, Object tbObject,bool bState) {
			// The ampersand marks a mnemonic in the label text and is stripped so it does not
			// appear in the tool tip wording.
			string sLabel = labelObject.Text;
			sLabel = sLabel.Replace("&","");
			if (bState) {
				// Only TextBox, DateTimePicker and ComboBox inputs are handled; an input of any
				// other type is left as it is.
				if (tbObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					((System.Windows.Forms.TextBox)tbObject).Visible = true;
					((System.Windows.Forms.TextBox)tbObject).TabStop = true;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.DateTimePicker)) {
					((System.Windows.Forms.DateTimePicker)tbObject).Visible = true;
					((System.Windows.Forms.DateTimePicker)tbObject).TabStop = true;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.ComboBox)) {
					((System.Windows.Forms.ComboBox)tbObject).Visible = true;
					((System.Windows.Forms.ComboBox)tbObject).TabStop = true;
				}
				if (m_Mode != Mode.Print) {
					checkObject.Visible = true;
					btnObject.Visible = true;
					btnObject.Text = "Hide";
				} else {
					checkObject.Visible = false;
				}
				toolTip1.SetToolTip(btnObject,"Press this button to hide the " + sLabel + " from the user when printing this label."); 
			} else {
				if (tbObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					((System.Windows.Forms.TextBox)tbObject).Visible = false;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.DateTimePicker)) {
					((System.Windows.Forms.DateTimePicker)tbObject).Visible = false;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.ComboBox)) {
					((System.Windows.Forms.ComboBox)tbObject).Visible = false;
				}
				if (m_Mode == Mode.Print) {
					labelObject.Visible = false;
				} else {
					btnObject.Visible = true;
				}
				checkObject.Visible = false;
				btnObject.Text = "Show";
				toolTip1.SetToolTip(btnObject,"Press this button to show the " + sLabel + " when printing this label."); 
			}
			// Every call marks the form dirty, including the calls HideNLock makes during Load,
			// which Load clears at its end.
			MakeDirty();
		}
		/// <summary>
		/// Sets tool tips for a field's input and lock checkbox by lock state. A locked field's
		/// input is described as the value that will print, and an unlocked one asks for the value
		/// to be entered.
		/// </summary>
		private void SetToolTips(Button btnObject, CheckBox checkObject, Object tbObject, bool bState, Label labelObject) {
			string sLabel = labelObject.Text;
			sLabel = sLabel.Replace("&","");
			if (bState) {
				if (tbObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					toolTip1.SetToolTip((TextBox)tbObject,"The " + sLabel + " that will appear on the label."); 
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.DateTimePicker)) {
					toolTip1.SetToolTip((DateTimePicker)tbObject,"The " + sLabel + " that will appear on the label."); 
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.ComboBox)) {
					toolTip1.SetToolTip((ComboBox)tbObject,"The " + sLabel + " that will appear on the label."); 
				}
				toolTip1.SetToolTip(checkObject,"Check this box to edit " + sLabel + " or allow it to be changed at print time."); 
			} else {
				if (tbObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					if (m_Mode != Mode.Print) {
						toolTip1.SetToolTip((TextBox)tbObject,"Enter the " + sLabel + " here."); 
					} else {
						toolTip1.SetToolTip((TextBox)tbObject,"Enter the " + sLabel + " here."); 
					}
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.DateTimePicker)) {
					if (m_Mode != Mode.Print) {
						toolTip1.SetToolTip((DateTimePicker)tbObject,"Enter the " + sLabel + " here."); 
					} else {
						toolTip1.SetToolTip((DateTimePicker)tbObject,"Enter the " + sLabel + " here."); 
					}
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.ComboBox)) {
					if (m_Mode != Mode.Print) {
						toolTip1.SetToolTip((ComboBox)tbObject,"Enter the " + sLabel + " here."); 
					} else {
						toolTip1.SetToolTip((ComboBox)tbObject,"Enter the " + sLabel + " here."); 
					}
				}
				toolTip1.SetToolTip(checkObject,"Check this box to prevent " + sLabel + " from being changed at print time."); 
			}
		}

		/// <summary>
		/// Locks or unlocks one field's input. A locked TextBox becomes read-only, and a locked
		/// DateTimePicker or ComboBox is disabled; either way the input leaves the tab order. The
		/// show/hide button is shown outside Print mode and hidden in Print mode, whatever the lock
		/// state.
		/// </summary>
		private void SetLock(Button btnObject, CheckBox checkObject, Object tbObject, bool bState, Label labelObject) {
			string sLabel = labelObject.Text;
			sLabel = sLabel.Replace("&","");
			if (bState) {
				if (tbObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					((TextBox)tbObject).ReadOnly = true;
					((TextBox)tbObject).TabStop = false;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.DateTimePicker)) {
					((DateTimePicker)tbObject).Enabled = false;
					((DateTimePicker)tbObject).TabStop = false;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.ComboBox)) {
					((ComboBox)tbObject).Enabled = false;
					((ComboBox)tbObject).TabStop = false;
				}
				if (m_Mode != Mode.Print) {
					btnObject.Visible = true;
				} else {
					btnObject.Visible = false;
				}
			} else {
				if (tbObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					((TextBox)tbObject).ReadOnly = false;
					((TextBox)tbObject).TabStop = true;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.DateTimePicker)) {
					((DateTimePicker)tbObject).Enabled = true;
					((DateTimePicker)tbObject).TabStop = true;
				} else if (tbObject.GetType() == typeof(System.Windows.Forms.ComboBox)) {
					((ComboBox)tbObject).Enabled = true;
					((ComboBox)tbObject).TabStop = true;
				}
				if (m_Mode != Mode.Print) {
					btnObject.Visible = true;
				} else {
					btnObject.Visible = false;
				}
			}
			MakeDirty();
		}
		/// <summary>
		/// Places a visible field's label and input in the next left-column slot, 37 pixels apart.
		/// The label sits at y = 66 + 37 × slot and the input 14 pixels lower. For example, the
		/// third visible field gets slot 2, so its label lands at y 140 and its input at y 154.
		/// Hidden fields do not advance the slot counter.
		/// </summary>
		private void MoveFields(Object inputObject, Label lblObject, bool bVisible, bool bEnabled, ref int nIndex) {
			if (bVisible) {
				Point pCoords = new Point(21,66 + 37 * nIndex);
				lblObject.Location = pCoords;
				pCoords = new Point(21, 80 + 37 * nIndex);
				if (inputObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					((TextBox)inputObject).Location = pCoords;
				} else if (inputObject.GetType() == typeof(System.Windows.Forms.DateTimePicker)) {
					((DateTimePicker)inputObject).Location = pCoords;
				} else if (inputObject.GetType() == typeof(System.Windows.Forms.ComboBox)) {
					((ComboBox)inputObject).Location = pCoords;
				}
				nIndex++;
			}
			MakeDirty();
		}
		/// <summary>
		/// Stacks the custom fields the same way at x 331. The label sits at y = 65 + 37 × slot and
		/// the input at y = 80 + 37 × slot. Any input that is not a TextBox is cast to
		/// DateTimePicker.
		/// </summary>
		private void MoveCustomFields(Object inputObject, Label lblObject, bool bVisible, bool bEnabled, ref int nIndex) {
			if (bVisible) {
				Point pCoords = new Point(331,65 + 37 * nIndex);
				lblObject.Location = pCoords;
				pCoords = new Point(331, 80 + 37 * nIndex);
				if (inputObject.GetType() == typeof(System.Windows.Forms.TextBox)) {
					((TextBox)inputObject).Location = pCoords;
				} else {
					((DateTimePicker)inputObject).Location = pCoords;
				}
				nIndex++;
			}
			MakeDirty();
		}

		/// <summary>
		/// Each show/hide handler flips the field's visible flag on the record and lets SetVisible
		/// redraw the controls to match; PrintTemplate_KeyUp calls these handlers for the Ctrl
		/// shortcuts.
		/// </summary>
		private void btnShowNDC_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.NdcVisible = !m_dbTemplateLabel.NdcVisible;
			SetVisible(btnShowNDC,checkNDC,lblNDC,tbNDC,m_dbTemplateLabel.NdcVisible);
		}
		private void btnShowName_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.NameVisible = !m_dbTemplateLabel.NameVisible;
			SetVisible(btnShowName,checkName, lblName,tbName,m_dbTemplateLabel.NameVisible);
		}
		private void btnShowManu_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.ManufacturerVisible = !m_dbTemplateLabel.ManufacturerVisible;
			SetVisible(btnShowManu,checkManu, lblManu,tbManufacturer,m_dbTemplateLabel.ManufacturerVisible);
		}
		private void btnShowRoute_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.RouteVisible = !m_dbTemplateLabel.RouteVisible;
			SetVisible(btnShowRoute,checkRoute, lblRoute,tbRoute,m_dbTemplateLabel.RouteVisible);
		}
		private void btnShowPackage_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.PackageVisible = !m_dbTemplateLabel.PackageVisible;
			SetVisible(btnShowPackage,checkPackage, lblPackage,tbPackage,m_dbTemplateLabel.PackageVisible);
		}
		private void btnShowStrength_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.StrengthVisible = !m_dbTemplateLabel.StrengthVisible;
			SetVisible(btnShowStrength,checkStrength, lblStrength,tbStrength,m_dbTemplateLabel.StrengthVisible);
		}
		private void btnShowClass_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.ClassVisible = !m_dbTemplateLabel.ClassVisible;
			SetVisible(btnShowClass,checkClass, lblClass,tbClass,m_dbTemplateLabel.ClassVisible);
		}
		private void btnShowForm_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.FormVisible = !m_dbTemplateLabel.FormVisible;
			SetVisible(btnShowForm,checkForm, lblForm,tbForm,m_dbTemplateLabel.FormVisible);
		}
		private void btnShowLot_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.LotVisible = !m_dbTemplateLabel.LotVisible;
			SetVisible(btnShowLot,checkLot, lblLot,cbLot,m_dbTemplateLabel.LotVisible);
		}
		private void btnShowExp_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.ExpVisible = !m_dbTemplateLabel.ExpVisible;
			SetVisible(btnShowExp,checkExp,lblExp,dtExp,m_dbTemplateLabel.ExpVisible);
		}
		private void btnShowCustom1_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom1Visible = !m_dbTemplateLabel.Custom1Visible;
			SetVisible(btnShowCustom1,checkCustom1, lblCustom1,tbCustom1,m_dbTemplateLabel.Custom1Visible);
		}
		private void btnShowCustom2_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom2Visible = !m_dbTemplateLabel.Custom2Visible;
			SetVisible(btnShowCustom2,checkCustom2, lblCustom2,tbCustom2,m_dbTemplateLabel.Custom2Visible);
		}
		private void btnShowCustom3_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom3Visible = !m_dbTemplateLabel.Custom3Visible;
			SetVisible(btnShowCustom3,checkCustom3, lblCustom3,tbCustom3,m_dbTemplateLabel.Custom3Visible);
		}
		private void btnShowCustom4_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom4Visible = !m_dbTemplateLabel.Custom4Visible;
			SetVisible(btnShowCustom4,checkCustom4, lblCustom4,tbCustom4,m_dbTemplateLabel.Custom4Visible);
		}
		private void btnShowCustom5_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom5Visible = !m_dbTemplateLabel.Custom5Visible;
			SetVisible(btnShowCustom5,checkCustom5, lblCustom5,tbCustom5,m_dbTemplateLabel.Custom5Visible);
		}
		private void btnShowCustom6_Click(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom6Visible = !m_dbTemplateLabel.Custom6Visible;
			SetVisible(btnShowCustom6, checkCustom6, lblCustom6, tbCustom6,m_dbTemplateLabel.Custom6Visible);
		}
		/// <summary>
		/// Each lock handler copies the checkbox state into the record's locked flag and applies it
		/// through SetLock. They also run when HideNLock, the Alt shortcuts, or the serial, user
		/// and print date buttons set Checked in code.
		/// </summary>
		private void checkNDC_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.NcdLocked = checkNDC.Checked;
			SetLock(btnShowNDC,checkNDC,tbNDC,m_dbTemplateLabel.NcdLocked,lblNDC);
		}
		private void checkName_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.NameLocked = checkName.Checked;
			SetLock(btnShowName,checkName,tbName,m_dbTemplateLabel.NameLocked,lblName);
		}
		private void checkManu_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.ManufacturerLocked = checkManu.Checked;
			SetLock(btnShowManu,checkManu,tbManufacturer,m_dbTemplateLabel.ManufacturerLocked,lblManu);
		}
		private void checkRoute_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.RouteLocked = checkRoute.Checked;
			SetLock(btnShowRoute,checkRoute,tbRoute,m_dbTemplateLabel.RouteLocked,lblRoute);
		}
		private void checkPackage_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.PackageLocked = checkPackage.Checked;
			SetLock(btnShowPackage,checkPackage,tbPackage,m_dbTemplateLabel.PackageLocked,lblPackage);
		}
		private void checkStrength_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.StrengthLocked = checkStrength.Checked;
			SetLock(btnShowStrength,checkStrength,tbStrength,m_dbTemplateLabel.StrengthLocked,lblStrength);
		}
		private void checkClass_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.ClassLocked = checkClass.Checked;
			SetLock(btnShowClass,checkClass,tbClass,m_dbTemplateLabel.ClassLocked,lblClass);
		}
		private void checkForm_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.FormLocked = checkForm.Checked;
			SetLock(btnShowForm,checkForm,tbForm,m_dbTemplateLabel.FormLocked,lblForm);
		}
		private void checkLot_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.LotLocked = checkLot.Checked;
			SetLock(btnShowLot,checkLot,cbLot,m_dbTemplateLabel.LotLocked,lblLot);
		}
		private void checkExp_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.ExpLocked = checkExp.Checked;
			SetLock(btnShowExp,checkExp,dtExp,m_dbTemplateLabel.ExpLocked,lblExp);
		}
		private void checkCustom1_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom1Locked = checkCustom1.Checked;
			SetLock(btnShowCustom1,checkCustom1,tbCustom1,m_dbTemplateLabel.Custom1Locked,lblCustom1);
		}
		private void checkCustom2_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom2Locked = checkCustom2.Checked;
			SetLock(btnShowCustom2,checkCustom2,tbCustom2,m_dbTemplateLabel.Custom2Locked,lblCustom2);
		}
		private void checkCustom3_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom3Locked = checkCustom3.Checked;
			SetLock(btnShowCustom3,checkCustom3,tbCustom3,m_dbTemplateLabel.Custom3Locked,lblCustom3);
		}
		private void checkCustom4_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom4Locked = checkCustom4.Checked;
			SetLock(btnShowCustom4,checkCustom4,tbCustom4,m_dbTemplateLabel.Custom4Locked,lblCustom4);
		}
		private void checkCustom5_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom5Locked = checkCustom5.Checked;
			SetLock(btnShowCustom5,checkCustom5,tbCustom5,m_dbTemplateLabel.Custom5Locked,lblCustom5);
		}
		private void checkCustom6_CheckedChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom6Locked = checkCustom6.Checked;
			SetLock(btnShowCustom6,checkCustom6,tbCustom6,m_dbTemplateLabel.Custom6Locked,lblCustom6);
		}
		/// <summary>
		/// Builds the window title from the mode and the label name, using a placeholder title when
		/// the name is empty. In Print mode with no name, the NDC number becomes the title. The
		/// name is also the record's DrugName, which Save requires outside Print mode.
		/// </summary>
		private void tbDrugName_TextChanged(object sender, System.EventArgs e) {
			if (tbDrugName.Text.Length==0) {
				if (m_Mode == Mode.Edit) {
					this.Text = "Edit Drug - <Drug Name Goes Here>";
				} else if (m_Mode == Mode.New) {
					this.Text = "New Drug - <Drug Name Goes Here>";
				} else if (m_Mode == Mode.Duplicate) {
					this.Text = "Duplicate Drug - <New Drug Name Goes Here>";
				} else if (m_Mode == Mode.Print) {
					this.Text = m_dbTemplateLabel.NdcNumber;
				}
			} else {
				if (m_Mode == Mode.Edit) {
					this.Text = "Edit Drug - ";
				} else if (m_Mode == Mode.New) {
					this.Text = "New Drug - ";
				} else if (m_Mode == Mode.Duplicate) {
					this.Text = "Duplicate Drug - ";
				} else if (m_Mode == Mode.Print) {
					this.Text = "Print Drug - ";
				} else {this.Text = "";
				}
				this.Text = this.Text + tbDrugName.Text;
			}
			m_dbTemplateLabel.DrugName= tbDrugName.Text;
			MakeDirty();
		}
		/// <summary>
		/// Typing in the NDC box only marks the form dirty; the record's NdcNumber is updated in
		/// tbNDC_Leave or by the search.
		/// </summary>
		private void tbNDC_TextChanged(object sender, System.EventArgs e) {
			MakeDirty();
		}

		/// <summary>
		/// Pressing Enter in the NDC box runs the same check as leaving it, so the lookup prompt
		/// appears without tabbing away.
		/// </summary>
		private void tbNDC_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return) {
				tbNDC_Leave(sender, e);
			}
		}

		/// <summary>
		/// Runs only when the NDC text differs from the record and focus did not move to the search
		/// button, whose own click handles the lookup. Users with the SearchNDC right are asked
		/// whether to fill the drug fields. Yes opens the search and rebuilds the label name from
		/// name, package and strength. Cancel restores the previous NDC and reselects it. No keeps
		/// the typed value.
		/// </summary>
		private void tbNDC_Leave(object sender, System.EventArgs e) {
			if (this.ActiveControl != btnSearch && tbNDC.Text != m_dbTemplateLabel.NdcNumber) {
				if (Members.HasPrivilege(Members.AppSecurityRights.SearchNDC)) {
					DialogResult dr = 
						MessageBox.Show(
							"Do you want to automatically populate the drug fields from the NDC database based on the NDC you entered? The search NDC window will open. Select the correct drug then click Use Selected.", 
							"Auto Update?"
							, MessageBoxButtons.YesNoCancel);
					if (dr == DialogResult.Yes) {
						btnSearch_Click(null, null);
						tbDrugName.Text = tbName.Text + " " + tbPackage.Text + " " + tbStrength.Text;
					} else if (dr == DialogResult.Cancel) {
						tbNDC.Text = m_dbTemplateLabel.NdcNumber;
						tbNDC.Focus();
						tbNDC.SelectAll();
					} else {
						m_dbTemplateLabel.NdcNumber = tbNDC.Text;
					}
				}
				m_dbTemplateLabel.NdcNumber = tbNDC.Text;
			}
		}
		/// <summary>
		/// Looks a drug up by NDC in the listings, packages, firms, routes, schedule and dosage
		/// tables and fills the form fields. The digits are split from the right: the last 2 are
		/// the package code, the 4 before them the product code, and the rest the labeler code,
		/// zero-padded on the left to 6. For example, "12345678901" gives package "01", product
		/// "6789" and labeler "012345".
		/// </summary>
		private void GetFromNDC(string sNDC) {
			string sLabel = "";
			string sProduct = "";
			string sPackage = "";
			if (sNDC.Trim().Length>1) {
				sPackage=sNDC.Substring(sNDC.Length - 2,2);
			}
			if (sNDC.Trim().Length>5) {
				sProduct=sNDC.Substring(sNDC.Length - 6,4);
			}
			if (sNDC.Trim().Length>6) {
				sLabel=sNDC.Substring(0,sNDC.Length - 6);
				for(int x=sLabel.Length;x<6;x++) {
					sLabel = "0" + sLabel;
				}
			}
			WtListings dbListing = new WtListings();
			dbListing.AddKeyField("label_code");
			dbListing.AddKeyField("product_code");
			dbListing.LabelCode = sLabel;
			dbListing.ProductCode = sProduct;
			dbListing.ShouldThrowRetrieveError = false;
			// When that split finds no listing, a second split takes the 3 digits before the
			// package as the product, prefixed with *, and the rest as the labeler. For
			// "12345678901" that gives product "*789" and labeler "123456". A second miss shows a
			// message and leaves the fields unchanged.
			if (!dbListing.Retrieve()) {
				if (sNDC.Trim().Length>4) {
					sProduct=sNDC.Substring(sNDC.Length - 5,3);
					sProduct="*" + sProduct;
				}
				if (sNDC.Trim().Length>5) {
					sLabel=sNDC.Substring(0,sNDC.Length - 5);
				}
				// Zeros are prepended until the labeler code has 6 characters; a code that is
				// already 6 or longer is kept as it is.
				for(int x=sLabel.Length;x<6;x++) {
					sLabel = "0" + sLabel;
				}
				dbListing.LabelCode = sLabel;
				dbListing.ProductCode = sProduct;
				if (!dbListing.Retrieve()) {
					System.Windows.Forms.MessageBox.Show("The NDC number you entered was not found. The drug may not be in the database yet or the NDC number you entered may not be complete. Please enter the entire NDC number from the drug bottle.","No Drug found by that number");
					return;
				}
			}
			tbName.Text = dbListing.TradeName;
			// Strength and unit are joined with no space between them.
			tbStrength.Text = dbListing.Strength + dbListing.Unit;

			WtPackages dbPackage = new WtPackages();
			dbPackage.AddKeyField("listing_seq_no");
			dbPackage.AddKeyField("package_code");
			dbPackage.ListingSeqNo = dbListing.ListingSeqNo;
			dbPackage.PackageCode = sPackage;
			// Package, manufacturer, route and class are cleared before each lookup, so a miss
			// leaves them empty rather than holding the previous drug's value. Form is replaced
			// only when a dosage row is found.
			tbPackage.Text = "";
			if (dbPackage.Retrieve()) {
				tbPackage.Text = dbPackage.PackageType + " " + dbPackage.PackageSize;
			}
			WtFirms dbFirm = new WtFirms();
			dbFirm.AddKeyField("label_code");
			dbFirm.LabelCode = sLabel;
			tbManufacturer.Text = "";
			if (dbFirm.Retrieve()) {
				tbManufacturer.Text = dbFirm.FirmName;
			}
			WtRoutes dbRoute = new WtRoutes();
			dbRoute.AddKeyField("listing_seq_no");
			dbRoute.ListingSeqNo = dbListing.ListingSeqNo;
			tbRoute.Text = "";
			if (dbRoute.Retrieve()) {
				tbRoute.Text = dbRoute.RouteName;
			}
			WtSchedule dbSchedule = new WtSchedule();
			dbSchedule.AddKeyField("listing_seq_no");
			dbSchedule.ListingSeqNo = dbListing.ListingSeqNo;
			tbClass.Text = "";
			if (dbSchedule.Retrieve()) {
				// DEA schedules 1 to 5 become C1 to C5 and any other number shows Unknown Class; a
				// drug with no schedule row is Unclassified.
				switch (dbSchedule.DeaSchedule) {
					case 1:
						tbClass.Text = "C1";
						break;
					case 2:
						tbClass.Text = "C2";
						break;
					case 3:
						tbClass.Text = "C3";
						break;
					case 4:
						tbClass.Text = "C4";
						break;
					case 5:
						tbClass.Text = "C5";
						break;
					default:
						tbClass.Text = "Unknown Class";
						break;
				}
			} else {
				tbClass.Text = "Unclassified";
			}
			WtDosage dbDosage = new WtDosage();
			dbDosage.AddKeyField("listing_seq_no");
			dbDosage.ListingSeqNo = dbListing.ListingSeqNo;
			if (dbDosage.Retrieve()) {
				tbForm.Text = dbDosage.DosageName;
			}
		}
		/// <summary>
		/// Each of these TextChanged handlers copies its box into the matching record field on
		/// every keystroke and marks the form dirty, so the record always holds what is on screen.
		/// </summary>
		private void tbName_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Name = tbName.Text;
			MakeDirty();
		}
		private void tbManufacturer_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Manufacturer = tbManufacturer.Text;
			MakeDirty();
		}
		private void tbRoute_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Route = tbRoute.Text;
			MakeDirty();
		}
		private void tbPackage_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Package = tbPackage.Text;
			MakeDirty();
		}
		private void tbStrength_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Strength = tbStrength.Text;
			MakeDirty();
		}
		private void tbClass_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Class = tbClass.Text;
			MakeDirty();
		}
		private void tbForm_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Form = tbForm.Text;
			MakeDirty();
		}
		private void tbCustom1_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom1 = tbCustom1.Text;
			MakeDirty();
		}
		private void tbCustom2_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom2 = tbCustom2.Text;
			MakeDirty();
		}
		private void tbCustom3_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom3 = tbCustom3.Text;
			MakeDirty();
		}
		private void tbCustom4_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom4 = tbCustom4.Text;
			MakeDirty();
		}
		private void tbCustom5_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom5 = tbCustom5.Text;
			MakeDirty();
		}
		private void tbCustom6_TextChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.Custom6 = tbCustom6.Text;
			MakeDirty();
		}

		private void numPrint_ValueChanged(object sender, System.EventArgs e) {
			// The quantity is copied as a whole number; the designer allows values from 0 up to
			// 999999999.
			m_dbTemplateLabel.Quantity = (int)numPrint.Value;
			MakeDirty();
		}



		/// <summary>
		/// Choosing a date by hand switches the expiry from relative to fixed by setting ExpPlus to
		/// -1, the marker that SetupFields tests.
		/// </summary>
		private void dtExp_ValueChanged(object sender, System.EventArgs e) {
			m_dbTemplateLabel.ExpDate = dtExp.Value;
			m_dbTemplateLabel.ExpPlus = -1;
		}

		/// <summary>
		/// Both picking a lot from history and typing a new one store the combo text as the
		/// record's lot.
		/// </summary>
		private void cbLot_SelectedIndexChanged(object sender, EventArgs e) {
			m_dbTemplateLabel.Lot = cbLot.Text;
			MakeDirty();
		}

		/// <summary>
		/// Selecting all on entry lets the user overwrite the lot by typing.
		/// </summary>
		private void cbLot_Enter(object sender, EventArgs e) {
			cbLot.SelectAll();
		}

		private void cbLot_TextChanged(object sender, EventArgs e) {
			m_dbTemplateLabel.Lot = cbLot.Text;
			MakeDirty();
		}

		/// <summary>
		/// Handles the Cancel toolbar button. Outside Print mode, when the record reports unsaved
		/// changes, the user chooses: Yes saves and closes with OK, No discards and closes with
		/// Cancel, and Cancel keeps the dialog open.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			if (m_dbTemplateLabel.IsDirty() && m_Mode != Mode.Print) {
				DialogResult dr = 
					MessageBox.Show(
						"Some of the details on this drug label have changed. Do you want to save those changes before closing?", 
						"Save?"
						, MessageBoxButtons.YesNoCancel);
				if (dr == DialogResult.Yes) {
					if (Save()) {
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				} else if (dr == DialogResult.No) {
					// Clearing the flag first stops PrintTemplate_FormClosing from asking the same
					// question again during Close.
					ClearDirty();
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
			} else {
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		/// <summary>
		/// Stores the preview choice as 1 or 0 under Options, Preview for the current Windows user;
		/// PrintTemplate_Load reads it back next time.
		/// </summary>
		private void cbPreview_CheckedChanged(object sender, System.EventArgs e) {
			if (cbPreview.Checked) {
				PelmeviaRegistry.SetCurrentUserRegistryValue("Options","Preview",1);
			} else {
				PelmeviaRegistry.SetCurrentUserRegistryValue("Options","Preview",0);
			}
		}

		/// <summary>
		/// Handles the Print or Save toolbar button. DoPrint validates and then prints or saves. On
		/// success, Print mode just closes, while edit modes confirm the save and close with OK; on
		/// failure the dialog stays open for correction.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e) {
			toolStrip1.Focus();
			if (m_Mode == Mode.Print) {
				if (DoPrint()) {
					this.Close();
				} else {
					// didn't save or cancel, so leave the window open.
				}
			} else {
				if (DoPrint()) {
					MessageBox.Show("The changes to this drug were successfully saved.","Save Successful");
					this.DialogResult = DialogResult.OK;
					this.Close();
				} else {
					// didn't save or cancel, so leave the window open.
				}
			}
		}
		/// <summary>
		/// In Print mode, checks the fields in screen order and stops at the first one that is
		/// shown, not locked and empty, reporting it and moving focus there; locked or hidden
		/// fields are never required. It then calls Save, which prints in Print mode and saves
		/// otherwise, and returns Save's result. The wait cursor covers both the check and the
		/// save.
		/// </summary>
		private bool DoPrint() {
			bool bSuccess = true;
			this.Cursor = Cursors.WaitCursor;
			// Validate data entry
			if (m_Mode == Mode.Print) {
				// Only the first failing field is reported; fixing it and printing again reveals
				// the next.
				if (tbNDC.Text.Length==0 && m_dbTemplateLabel.NdcVisible && !m_dbTemplateLabel.NcdLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter an NDC number to print this label.","Data Entry Incomplete");
					tbNDC.Focus();
					bSuccess = false;
				} else if (tbName.Text.Length==0 && m_dbTemplateLabel.NameVisible && !m_dbTemplateLabel.NameLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a drug name to print this label.","Data Entry Incomplete");
					tbName.Focus();
					bSuccess = false;
				} else if (tbManufacturer.Text.Length==0 && m_dbTemplateLabel.ManufacturerVisible && !m_dbTemplateLabel.ManufacturerLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a manufacturer to print this label.","Data Entry Incomplete");
					tbManufacturer.Focus();
					bSuccess = false;
				} else if (tbRoute.Text.Length==0 && m_dbTemplateLabel.RouteVisible && !m_dbTemplateLabel.RouteLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a route to print this label.", "Data Entry Incomplete");
					tbRoute.Focus();
					bSuccess = false;
				} else if (tbPackage.Text.Length==0 && m_dbTemplateLabel.PackageVisible && !m_dbTemplateLabel.PackageLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a package to print this label.","Data Entry Incomplete");
					tbPackage.Focus();
					bSuccess = false;
				} else if (tbStrength.Text.Length==0 && m_dbTemplateLabel.StrengthVisible && !m_dbTemplateLabel.StrengthLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a strength to print this label.","Data Entry Incomplete");
					tbStrength.Focus();
					bSuccess = false;
				} else if (tbClass.Text.Length==0 && m_dbTemplateLabel.ClassVisible && !m_dbTemplateLabel.ClassLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a class to print this label.","Data Entry Incomplete");
					tbClass.Focus();
					bSuccess = false;
				} else if (tbForm.Text.Length==0 && m_dbTemplateLabel.FormVisible && !m_dbTemplateLabel.FormLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a form to print this label.","Data Entry Incomplete");
					tbForm.Focus();
					bSuccess = false;
				} else if (cbLot.Text.Length==0 && m_dbTemplateLabel.LotVisible && !m_dbTemplateLabel.LotLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a lot to print this label.","Data Entry Incomplete");
					cbLot.Focus();
					bSuccess = false;
				} else if (dtExp.Value <= DateTime.MinValue && m_dbTemplateLabel.ExpVisible && !m_dbTemplateLabel.ExpLocked) {
					System.Windows.Forms.MessageBox.Show("You must enter a expiration date to print this label.","Data Entry Incomplete");
					dtExp.Focus();
					bSuccess = false;
				}
			}
			if (bSuccess) {
				if (m_Mode == Mode.Print) {
					if (Save()) {
						bSuccess = true;
					} else {
						// didn't save or cancel, so leave the window open.
						bSuccess = false;
					}
				} else {
					tbDrugName.Focus();
					if (Save()) {
						bSuccess = true;
					} else {
						// didn't save or cancel, so leave the window open.
						bSuccess = false;
					}
				}
			}
			this.Cursor = Cursors.Default;
			return bSuccess;
		}

		/// <summary>
		/// In the edit modes, saves the record through DrugRules.SaveDrug, telling it whether this
		/// is an update (Edit) or an insert (New, Duplicate). A positive return is the saved drug
		/// id. -1 is reported as a duplicate label name and -99 as a failed save, each leaving the
		/// dialog open; other values return false without a message. In Print mode it instead hands
		/// the record and print settings to PrintPreview.
		/// </summary>
		private bool Save() {
			bool bSuccess = false;
			if (m_Mode == Mode.Duplicate || m_Mode == Mode.Edit || m_Mode == Mode.New) {
				// The label name is used only to pick the drug from the list; it must not be blank
				// or only spaces.
				if (tbDrugName.Text.Trim().Length <= 0) {
					System.Windows.Forms.MessageBox.Show("You must enter a drug label name to save this label. This is the name that will be used in the list. It will not show up on the drug label.","Data Entry Incomplete");
					tbDrugName.Focus();
					return false;
				}
				int nDrugId = DrugRules.SaveDrug(m_dbTemplateLabel, m_Mode==Mode.Edit);
				if (nDrugId > 0) {
					m_bDirty = false;
					bSuccess = true;
					// After a save, the saved drug id is kept as the template detail's TemplateId,
					// where TemplateList reads it back to select the new row, and the chosen printer
					// is stored on the saved row, so LoadAvailPrinterList selects it next time;
					// ClearDirty then disables the save button.
					m_dbTemplateDetail.AddKeyField("template_id");
					m_dbTemplateDetail.TemplateId = nDrugId;
					m_dbTemplateDetail.Retrieve();
					WtTemplateLabel dbEdit = new WtTemplateLabel();
					dbEdit.AddKeyField("drug_id");
					dbEdit.DrugId = nDrugId;
					if (dbEdit.Retrieve()) {
						dbEdit.DefaultPrinter = cbPrinter.Text;
						dbEdit.Update();
						ClearDirty();
					}
				} else if (nDrugId==-1) {
					System.Windows.Forms.MessageBox.Show("There is already a drug with the drug name you specified. This is the name you use to pick the drug out of the list. It is not printed on the label so it can be anything. Please enter a different name.","Duplicate Drug Name");
					tbDrugName.Focus();
				} else if (nDrugId == -99) {
					System.Windows.Forms.MessageBox.Show("Failed to save the drug. Check the log file for more information.","Exception Saving");
				}
			} else {
				// The selected printer goes on the record, which PrintPreview receives through
				// propSerialDrug together with the drug id, order index and start position.
				m_dbTemplateLabel.DefaultPrinter = cbPrinter.Text;
				PrintPreview pvw = new PrintPreview();
				pvw.propDrugId = m_dbTemplateLabel.DrugId;
				pvw.propReprint = false;
				pvw.propInPrintId = 0;
				pvw.propSerialDrug = m_dbTemplateLabel;
				// Order index 0 is across then down and 1 is down then across; start row and
				// column are 1-based and limited by SetupFields to the sheet size.
				pvw.propOrder = cbPrintOrder.SelectedIndex;
				pvw.propStartRow = (int)numRow.Value;
				pvw.propStartColumn = (int)numColumn.Value;
				// The user's preview choice decides between showing the preview and printing
				// straight away; either way, the preview object's DialogResult decides success.
				if (cbPreview.Checked) {
					pvw.Preview();
				} else {
					pvw.PrintNoPreview();
				}
				// A Cancel result returns false, which keeps this dialog open so the settings can
				// be changed and printing retried.
				DialogResult dbResult = pvw.DialogResult;
				if (dbResult == DialogResult.Cancel) {
					bSuccess = false;
				} else {
					bSuccess = true;
					ClearDirty();
				}
			}
			return bSuccess;
		}
		/// <summary>
		/// Marks unsaved edits and enables the save button, outside Print mode only; in Print mode
		/// this pair never disables the print button.
		/// </summary>
		private void MakeDirty() {
			if (m_Mode != Mode.Print) {
				toolStripPrint.Enabled = true;
				m_bDirty = true;
			}
		}
		/// <summary>
		/// Resets the unsaved flag in every mode; outside Print mode it also disables the save
		/// button until the next edit.
		/// </summary>
		private void ClearDirty() {
			if (m_Mode != Mode.Print) {
				toolStripPrint.Enabled = false;
			}
			m_bDirty = false;
		}
		/// <summary>
		/// The last guard on close, whatever triggered it. With unsaved edits outside Print mode,
		/// Yes saves and closes with OK unless Save fails, which keeps the dialog open. Cancel
		/// keeps it open, and No lets it close without saving.
		/// </summary>
		private void PrintTemplate_FormClosing(object sender, FormClosingEventArgs e) {
			if (m_bDirty && m_Mode != Mode.Print) {
				DialogResult dr = 
					MessageBox.Show(
						"Some of the details on this drug label have changed. Do you want to save those changes before closing?", 
						"Save?"
						, MessageBoxButtons.YesNoCancel);
				if (dr == DialogResult.Yes) {
					if (Save()) { 
						this.DialogResult = DialogResult.OK;
					} else {
						e.Cancel = true;
					}
				} else if (dr == DialogResult.Cancel) {
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Outside Print mode, clicking a custom label opens CustomLabel to rename it and stores
		/// the new name on the record; the other five handlers do the same for their fields. A
		/// locked field renamed by hand to Serial Number, Logged In User Name or Print Date gets
		/// the same print-time substitution in MoveFields as the buttons give.
		/// </summary>
		private void lblCustom1_Click(object sender, EventArgs e) {
			if (m_Mode!=Mode.Print) {
				CustomLabel dbCustomLabel = new CustomLabel(lblCustom1.Text);
				DialogResult dialRes = dbCustomLabel.ShowDialog();
				if (dialRes==DialogResult.OK) {
					lblCustom1.Text = dbCustomLabel.tbNewLabel.Text;
					m_dbTemplateLabel.Custom1Name = lblCustom1.Text;
				}
			}
		}

		private void lblCustom2_Click(object sender, EventArgs e) {
			if (m_Mode!=Mode.Print) {
				CustomLabel dbCustomLabel = new CustomLabel(lblCustom2.Text);
				DialogResult dialRes = dbCustomLabel.ShowDialog();
				if (dialRes==DialogResult.OK) {
					lblCustom2.Text = dbCustomLabel.tbNewLabel.Text;
					m_dbTemplateLabel.Custom2Name = lblCustom2.Text;
				}
			}
		}

		private void lblCustom3_Click(object sender, EventArgs e) {
			if (m_Mode!=Mode.Print) {
				CustomLabel dbCustomLabel = new CustomLabel(lblCustom3.Text);
				DialogResult dialRes = dbCustomLabel.ShowDialog();
				if (dialRes==DialogResult.OK) {
					lblCustom3.Text = dbCustomLabel.tbNewLabel.Text;
					m_dbTemplateLabel.Custom3Name = lblCustom3.Text;
				}
			}
		}

		private void lblCustom4_Click(object sender, EventArgs e) {
			if (m_Mode!=Mode.Print) {
				CustomLabel dbCustomLabel = new CustomLabel(lblCustom4.Text);
				DialogResult dialRes = dbCustomLabel.ShowDialog();
				if (dialRes==DialogResult.OK) {
					lblCustom4.Text = dbCustomLabel.tbNewLabel.Text;
					m_dbTemplateLabel.Custom4Name = lblCustom4.Text;
				}
			}
		}

		private void lblCustom5_Click(object sender, EventArgs e) {
			if (m_Mode!=Mode.Print) {
				CustomLabel dbCustomLabel = new CustomLabel(lblCustom5.Text);
				DialogResult dialRes = dbCustomLabel.ShowDialog();
				if (dialRes==DialogResult.OK) {
					lblCustom5.Text = dbCustomLabel.tbNewLabel.Text;
					m_dbTemplateLabel.Custom5Name = lblCustom5.Text;
				}
			}
		}

		private void lblCustom6_Click(object sender, EventArgs e) {
			if (m_Mode!=Mode.Print) {
				CustomLabel dbCustomLabel = new CustomLabel(lblCustom6.Text);
				DialogResult dialRes = dbCustomLabel.ShowDialog();
				if (dialRes==DialogResult.OK) {
					lblCustom6.Text = dbCustomLabel.tbNewLabel.Text;
					m_dbTemplateLabel.Custom6Name = lblCustom6.Text;
				}
			}
		}

		/// <summary>
		/// Toggles Custom 1 as a serial number. If it already is one, it reverts to a plain,
		/// unlocked Custom 1 with SerialType 0. Otherwise the Seralize dialog supplies prefix,
		/// suffix and start number. Local mode (SerialType 1) previews the first serial; prefix A,
		/// start 100 and suffix X show A100X. Any other choice sets SerialType -1 with a
		/// placeholder. The field is then renamed and locked, so MoveFields substitutes it at print
		/// time.
		/// </summary>
		private void btnSerialize_Click(object sender, EventArgs e) {
			if (lblCustom1.Text == "Serial Number") {
				lblCustom1.Text = "Custom 1";
				tbCustom1.Text = "";
				checkCustom1.Checked = false;
				m_dbTemplateLabel.Custom1Name = lblCustom1.Text;
				m_dbTemplateLabel.SerialType = 0;
			} else {
				Seralize dbSerialize = new Seralize(m_dbTemplateLabel);
				DialogResult dialSerialize = dbSerialize.ShowDialog();
				if (dialSerialize== DialogResult.OK) {
					m_dbTemplateLabel.SerialPost = dbSerialize.tbPost.Text;
					m_dbTemplateLabel.SerialPre = dbSerialize.tbPre.Text;
					m_dbTemplateLabel.SerialNumber = dbSerialize.numStart.Value;
					if (dbSerialize.rbLocal.Checked) {
						m_dbTemplateLabel.SerialType = 1;
						tbCustom1.Text = m_dbTemplateLabel.SerialPre + m_dbTemplateLabel.SerialNumber + m_dbTemplateLabel.SerialPost;
					} else {
						m_dbTemplateLabel.SerialType = -1;
						tbCustom1.Text = "<Global Serial Number>";
					}
					lblCustom1.Text = "Serial Number";
					m_dbTemplateLabel.Custom1Name = lblCustom1.Text;
					// Checking the box raises checkCustom1_CheckedChanged, which locks the input
					// through SetLock.
					checkCustom1.Checked = true;
					checkCustom1.Visible = true;
					tbCustom1.Visible = true;
				}
			}
			MakeDirty();
		}

		/// <summary>
		/// Toggles Custom 2 between a plain field and the logged-in user's name. The name is set
		/// and locked so that MoveFields replaces the placeholder with the printing user's name.
		/// </summary>
		private void btnUser_Click(object sender, EventArgs e) {
			if (lblCustom2.Text == "Logged In User Name") {
				lblCustom2.Text = "Custom 2";
				tbCustom2.Text = "";
				checkCustom2.Checked = false;
				m_dbTemplateLabel.Custom2Name = lblCustom2.Text;
				m_dbTemplateLabel.Custom2 = "";
			} else {
				lblCustom2.Text = "Logged In User Name";
				tbCustom2.Text = "<Logged In User Name>";
				checkCustom2.Checked = true;
				m_dbTemplateLabel.Custom2Name = lblCustom2.Text;
				m_dbTemplateLabel.Custom2 = "<Logged In User Name>";
				checkCustom2.Visible = true;
				tbCustom2.Visible = true;
			}
			MakeDirty();
		}

		/// <summary>
		/// Toggles Custom 3 between a plain field and the print date, which MoveFields fills with
		/// the current date and time when printing.
		/// </summary>
		private void btnPrintDate_Click(object sender, EventArgs e) {
			if (lblCustom3.Text == "Print Date") {
				lblCustom3.Text = "Custom 3";
				tbCustom3.Text = "";
				checkCustom3.Checked = false;
				m_dbTemplateLabel.Custom3Name = lblCustom3.Text;
			} else {
				lblCustom3.Text = "Print Date";
				tbCustom3.Text = "<Print Date>";
				checkCustom3.Checked = true;
				m_dbTemplateLabel.Custom3Name = lblCustom3.Text;
				checkCustom3.Visible = true;
				tbCustom3.Visible = true;
			}
			MakeDirty();
		}


		/// <summary>
		/// Opens the NDC search, prefilled and already searched when an NDC has been typed. On an
		/// OK result it copies the listing's name, strength, package, labeler, route, schedule and
		/// dosage form into the fields, and rebuilds the label name as name, package and strength
		/// separated by spaces. An OK result with no listing clears the drug fields and the label
		/// name but leaves NDC and form. Errors are logged, not shown.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e) {
			try {
				SearchNDC searchNDC = new SearchNDC();
				searchNDC.UseSelectedRecordEnabled = true;
				if (tbNDC.Text.Length > 0) {
					searchNDC.txtSearchValue.Text = tbNDC.Text.Trim();
					searchNDC.OnSearchNDCComplete();
				}
				DialogResult dialResult = searchNDC.ShowDialog();
				if (dialResult == DialogResult.OK) {
					SearchNDCResult dbResult = searchNDC.SearchNDCResult;
					if (dbResult.m_dbListings != null) {
						tbName.Text = dbResult.m_dbListings.Proprietaryname;
						tbStrength.Text = dbResult.m_dbListings.Strength;
						tbPackage.Text = dbResult.m_dbListings.Packagedescription;
						tbManufacturer.Text = dbResult.m_dbListings.Labelername;
						tbRoute.Text = dbResult.m_dbListings.Routename;
						tbClass.Text = dbResult.m_dbListings.Deaschedule;
						tbForm.Text = dbResult.m_dbListings.Dosageformname;
						tbDrugName.Text = tbName.Text + " " + tbPackage.Text + " " + tbStrength.Text;
						tbNDC.Text = dbResult.m_dbListings.Numberonly;
						// Committing the NDC to the record here makes tbNDC_Leave see no change,
						// so it does not ask to search again for the same number.
						m_dbTemplateLabel.NdcNumber = tbNDC.Text;
					} else {
						System.Windows.Forms.MessageBox.Show("The NDC search did not result in a valid drug. Please enter the entire NDC number from the drug bottle or execute a new search.","No Drug found by that number");
						tbName.Text = "";
						tbStrength.Text = "";
						tbPackage.Text = "";
						tbManufacturer.Text = "";
						tbRoute.Text = "";
						tbClass.Text = "";
						tbDrugName.Text = "";
					}
				}
			} catch(Exception ex) {
				PelmeviaLogger.Log(WtLogLevel.Exception, "Error in Search NDC from Print: " + ex.Message);
			}
		}

		/// <summary>
		/// Opens ExpDefault to choose a number of months. The picker shows today plus those months,
		/// and ExpPlus stores months times 30, so 6 becomes 180, which SetupFields divides back
		/// into months on the next load.
		/// </summary>
		private void btnExpDefault_Click(object sender, EventArgs e) {
			ExpDefault dbExpDefault = new ExpDefault(m_dbTemplateLabel);
			if (dbExpDefault.ShowDialog() == DialogResult.OK) {
				dtExp.Value = DateTime.Now.AddMonths((int)dbExpDefault.numPlus.Value);
				// ExpPlus must be set after dtExp.Value, because the value change resets it to -1
				// through dtExp_ValueChanged.
				m_dbTemplateLabel.ExpPlus = (int)dbExpDefault.numPlus.Value *30;
				MakeDirty();
			}
		}

		/// <summary>
		/// Any printer change marks the form dirty and goes straight onto the record, so both Save
		/// paths see it.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e) {
			MakeDirty();
			m_dbTemplateLabel.DefaultPrinter = cbPrinter.Text;
		}

		/// <summary>
		/// Picks the help topic by mode: printing for Print, creating for New, and editing for
		/// every other mode.
		/// </summary>
		private void PrintTemplate_HelpRequested(object sender, HelpEventArgs hlpevent) {
			if (m_Mode == Mode.Print) {
				HelpForm.ShowHide("Printing_Drug_Labels.htm", this);
			} else {
				if (m_Mode == Mode.New) {
					HelpForm.ShowHide("Creating_Drug_Labels.htm", this);
				} else {
					HelpForm.ShowHide("Editing_Drug_Labels.htm", this);
				}
			}
		}

		private void toolStripHelp_Click(object sender, EventArgs e) {
			// Reuses the F1 handler, which does not read its sender or arguments.
			PrintTemplate_HelpRequested(null, null);
		}

		/// <summary>
		/// Keyboard shortcuts, seen first because of KeyPreview. Alt with Shift unlocks and plain
		/// Alt locks; digits 1 to 9 and 0 pick NDC, name, manufacturer, route, package, strength,
		/// class, form, lot and expiry. Custom fields use Alt+Shift+Q to Y to unlock and
		/// Alt+NumPad1 to 6 to lock. Ctrl with the same digits or NumPad keys toggles visibility
		/// through the show/hide handlers.
		/// </summary>
		private void PrintTemplate_KeyUp(object sender, KeyEventArgs e) {
			if (e.Alt && e.Shift) {
				e.Handled = true;
				e.SuppressKeyPress = true;
				// Setting Checked raises the checkbox's CheckedChanged handler, so these shortcuts
				// go through SetLock just as a click would.
				switch (e.KeyCode) {
					case Keys.D1:
						checkNDC.Checked = false;
						break;
					case Keys.D2:
						checkName.Checked = false;
						break;
					case Keys.D3:
						checkManu.Checked = false;
						break;
					case Keys.D4:
						checkRoute.Checked = false;
						break;
					case Keys.D5:
						checkPackage.Checked = false;
						break;
					case Keys.D6:
						checkStrength.Checked = false;
						break;
					case Keys.D7:
						checkClass.Checked = false;
						break;
					case Keys.D8:
						checkForm.Checked = false;
						break;
					case Keys.D9:
						checkLot.Checked = false;
						break;
					case Keys.D0:
						checkExp.Checked = false;
						break;
					case Keys.Q:
						checkCustom1.Checked = false;
						break;
					case Keys.W:
						checkCustom2.Checked = false;
						break;
					case Keys.E:
						checkCustom3.Checked = false;
						break;
					case Keys.R:
						checkCustom4.Checked = false;
						break;
					case Keys.T:
						checkCustom5.Checked = false;
						break;
					case Keys.Y:
						checkCustom6.Checked = false;
						break;
					// A key that is not a shortcut clears Handled and SuppressKeyPress again so
					// that it reaches the focused control.
					default:
						e.Handled = false;
						e.SuppressKeyPress = false;
						break;
				}
			} else if (e.Alt && !e.Shift) {
				e.Handled = true;
				e.SuppressKeyPress = true;
				switch (e.KeyCode) {
					case Keys.D1:
						checkNDC.Checked = true;
						break;
					case Keys.D2:
						checkName.Checked = true;
						break;
					case Keys.D3:
						checkManu.Checked = true;
						break;
					case Keys.D4:
						checkRoute.Checked = true;
						break;
					case Keys.D5:
						checkPackage.Checked = true;
						break;
					case Keys.D6:
						checkStrength.Checked = true;
						break;
					case Keys.D7:
						checkClass.Checked = true;
						break;
					case Keys.D8:
						checkForm.Checked = true;
						break;
					case Keys.D9:
						checkLot.Checked = true;
						break;
					case Keys.D0:
						checkExp.Checked = true;
						break;
					case Keys.NumPad1:
						checkCustom1.Checked = true;
						break;
					case Keys.NumPad2:
						checkCustom2.Checked = true;
						break;
					case Keys.NumPad3:
						checkCustom3.Checked = true;
						break;
					case Keys.NumPad4:
						checkCustom4.Checked = true;
						break;
					case Keys.NumPad5:
						checkCustom5.Checked = true;
						break;
					case Keys.NumPad6:
						checkCustom6.Checked = true;
						break;
					default:
						e.Handled = false;
						e.SuppressKeyPress = false;
						break;
				}
			}
			// Modifiers must be exactly Control, so Ctrl combined with Alt or Shift does nothing
			// here.
			if (e.Modifiers == Keys.Control) {
				switch (e.KeyCode) {
					case Keys.D1:
						btnShowNDC_Click(null, null);
						e.Handled = true;
						break;
					case Keys.D2:
						btnShowName_Click(null, null);
						e.Handled = true;
						break;
					case Keys.D3:
						btnShowManu_Click(null, null);
						e.Handled = true;
						break;
					case Keys.D4:
						btnShowRoute_Click(null, null);
						e.Handled = true;
						break;
					case Keys.D5:
						btnShowPackage_Click(null, null);
						e.Handled = true;
						break;
					case Keys.D6:
						btnShowStrength_Click(null, null);
						break;
					case Keys.D7:
						btnShowClass_Click(null, null);
						break;
					case Keys.D8:
						btnShowForm_Click(null, null);
						break;
					case Keys.D9:
						btnShowLot_Click(null, null);
						break;
					case Keys.D0:
						btnShowExp_Click(null, null);
						break;
					case Keys.NumPad1:
						btnShowCustom1_Click(null, null);
						break;
					case Keys.NumPad2:
						btnShowCustom2_Click(null, null);
						break;
					case Keys.NumPad3:
						btnShowCustom3_Click(null, null);
						break;
					case Keys.NumPad4:
						btnShowCustom4_Click(null, null);
						break;
					case Keys.NumPad5:
						btnShowCustom5_Click(null, null);
						break;
					case Keys.NumPad6:
						btnShowCustom6_Click(null, null);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Left empty; the shortcuts are handled on key up.
		/// </summary>
		private void PrintTemplate_KeyDown(object sender, KeyEventArgs e) {
		}

		/// <summary>
		/// Each Enter handler below selects the whole text, so typing replaces the value instead of
		/// adding to it.
		/// </summary>
		private void tbNDC_Enter(object sender, EventArgs e) {
			tbNDC.SelectAll();
		}

		private void tbName_Enter(object sender, EventArgs e) {
			tbName.SelectAll();
		}

		private void tbManufacturer_Enter(object sender, EventArgs e) {
			tbManufacturer.SelectAll();
		}

		private void tbRoute_Enter(object sender, EventArgs e) {
			tbRoute.SelectAll();
		}

		private void tbPackage_Enter(object sender, EventArgs e) {
			tbPackage.SelectAll();
		}

		private void tbStrength_Enter(object sender, EventArgs e) {
			tbStrength.SelectAll();
		}

		private void tbClass_Enter(object sender, EventArgs e) {
			tbClass.SelectAll();
		}

		private void tbForm_Enter(object sender, EventArgs e) {
			tbForm.SelectAll();
		}

		private void tbDrugName_Enter(object sender, EventArgs e) {
			tbDrugName.SelectAll();
		}

		private void tbCustom1_Enter(object sender, EventArgs e) {
			tbCustom1.SelectAll();
		}

		private void tbCustom2_Enter(object sender, EventArgs e) {
			tbCustom2.SelectAll();
		}

		private void tbCustom3_Enter(object sender, EventArgs e) {
			tbCustom3.SelectAll();
		}

		private void tbCustom4_Enter(object sender, EventArgs e) {
			tbCustom4.SelectAll();
		}

		private void tbCustom5_Enter(object sender, EventArgs e) {
			tbCustom5.SelectAll();
		}

		private void tbCustom6_Enter(object sender, EventArgs e) {
			tbCustom6.SelectAll();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components owns toolTip1, so disposing it releases the tool tip along with the form.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.lblNDC = new System.Windows.Forms.Label();
			this.tbNDC = new System.Windows.Forms.TextBox();
			this.dtExp = new System.Windows.Forms.DateTimePicker();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkNDC = new System.Windows.Forms.CheckBox();
			this.lblCustom1 = new System.Windows.Forms.Label();
			this.lblCustom2 = new System.Windows.Forms.Label();
			this.lblCustom3 = new System.Windows.Forms.Label();
			this.lblCustom4 = new System.Windows.Forms.Label();
			this.lblCustom5 = new System.Windows.Forms.Label();
			this.lblCustom6 = new System.Windows.Forms.Label();
			this.numPrint = new System.Windows.Forms.NumericUpDown();
			this.cbPrinter = new System.Windows.Forms.ComboBox();
			this.btnSerialize = new System.Windows.Forms.Button();
			this.btnUser = new System.Windows.Forms.Button();
			this.btnPrintDate = new System.Windows.Forms.Button();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnExpDefault = new System.Windows.Forms.Button();
			this.lblRoute = new System.Windows.Forms.Label();
			this.lblManu = new System.Windows.Forms.Label();
			this.lblPackage = new System.Windows.Forms.Label();
			this.lblStrength = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblClass = new System.Windows.Forms.Label();
			this.lblLot = new System.Windows.Forms.Label();
			this.tbCustom1 = new System.Windows.Forms.TextBox();
			this.lblExp = new System.Windows.Forms.Label();
			this.tbCustom2 = new System.Windows.Forms.TextBox();
			this.tbCustom3 = new System.Windows.Forms.TextBox();
			this.tbCustom4 = new System.Windows.Forms.TextBox();
			this.tbCustom5 = new System.Windows.Forms.TextBox();
			this.tbCustom6 = new System.Windows.Forms.TextBox();
			this.checkName = new System.Windows.Forms.CheckBox();
			this.checkManu = new System.Windows.Forms.CheckBox();
			this.checkRoute = new System.Windows.Forms.CheckBox();
			this.checkPackage = new System.Windows.Forms.CheckBox();
			this.checkStrength = new System.Windows.Forms.CheckBox();
			this.checkClass = new System.Windows.Forms.CheckBox();
			this.checkLot = new System.Windows.Forms.CheckBox();
			this.checkExp = new System.Windows.Forms.CheckBox();
			this.checkCustom1 = new System.Windows.Forms.CheckBox();
			this.checkCustom2 = new System.Windows.Forms.CheckBox();
			this.checkCustom3 = new System.Windows.Forms.CheckBox();
			this.checkCustom4 = new System.Windows.Forms.CheckBox();
			this.checkCustom5 = new System.Windows.Forms.CheckBox();
			this.checkCustom6 = new System.Windows.Forms.CheckBox();
			this.tbDrugName = new System.Windows.Forms.TextBox();
			this.lblDrugName = new System.Windows.Forms.Label();
			this.btnShowNDC = new System.Windows.Forms.Button();
			this.btnShowName = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnShowManu = new System.Windows.Forms.Button();
			this.btnShowRoute = new System.Windows.Forms.Button();
			this.btnShowPackage = new System.Windows.Forms.Button();
			this.btnShowStrength = new System.Windows.Forms.Button();
			this.btnShowClass = new System.Windows.Forms.Button();
			this.btnShowLot = new System.Windows.Forms.Button();
			this.btnShowExp = new System.Windows.Forms.Button();
			this.btnShowCustom1 = new System.Windows.Forms.Button();
			this.btnShowCustom2 = new System.Windows.Forms.Button();
			this.btnShowCustom3 = new System.Windows.Forms.Button();
			this.btnShowCustom4 = new System.Windows.Forms.Button();
			this.btnShowCustom5 = new System.Windows.Forms.Button();
			this.btnShowCustom6 = new System.Windows.Forms.Button();
			this.tbManufacturer = new System.Windows.Forms.TextBox();
			this.tbRoute = new System.Windows.Forms.TextBox();
			this.tbPackage = new System.Windows.Forms.TextBox();
			this.tbStrength = new System.Windows.Forms.TextBox();
			this.tbClass = new System.Windows.Forms.TextBox();
			this.lblQuantity = new System.Windows.Forms.Label();
			this.lblPrinter = new System.Windows.Forms.Label();
			this.gbPrint = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbPrintOrder = new System.Windows.Forms.ComboBox();
			this.numRow = new System.Windows.Forms.NumericUpDown();
			this.numColumn = new System.Windows.Forms.NumericUpDown();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
			this.tbForm = new System.Windows.Forms.TextBox();
			this.btnShowForm = new System.Windows.Forms.Button();
			this.checkForm = new System.Windows.Forms.CheckBox();
			this.lblForm = new System.Windows.Forms.Label();
			this.cbLot = new System.Windows.Forms.ComboBox();
			this.cbPreview = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.numPrint)).BeginInit();
			this.gbPrint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numColumn)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblNDC
			// 
			this.lblNDC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblNDC.Location = new System.Drawing.Point(27, 66);
			this.lblNDC.Name = "lblNDC";
			this.lblNDC.Size = new System.Drawing.Size(166, 13);
			this.lblNDC.TabIndex = 0;
			this.lblNDC.Text = "&NDC Number";
			// 
			// tbNDC
			// 
			this.tbNDC.Location = new System.Drawing.Point(25, 80);
			this.tbNDC.Name = "tbNDC";
			this.tbNDC.Size = new System.Drawing.Size(222, 20);
			this.tbNDC.TabIndex = 1;
			this.toolTip1.SetToolTip(this.tbNDC, "Enter the NDC number for this drug.");
			this.tbNDC.Enter += new System.EventHandler(this.tbNDC_Enter);
			this.tbNDC.Leave += new System.EventHandler(this.tbNDC_Leave);
			this.tbNDC.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbNDC_KeyUp);
			this.tbNDC.TextChanged += new System.EventHandler(this.tbNDC_TextChanged);
			// 
			// dtExp
			// 
			this.dtExp.CustomFormat = "";
			this.dtExp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtExp.Location = new System.Drawing.Point(25, 419);
			this.dtExp.Name = "dtExp";
			this.dtExp.Size = new System.Drawing.Size(222, 20);
			this.dtExp.TabIndex = 19;
			this.dtExp.ValueChanged += new System.EventHandler(this.dtExp_ValueChanged);
			// 
			// checkNDC
			// 
			this.checkNDC.AutoSize = true;
			this.checkNDC.Location = new System.Drawing.Point(7, 83);
			this.checkNDC.Name = "checkNDC";
			this.checkNDC.Size = new System.Drawing.Size(15, 14);
			this.checkNDC.TabIndex = 50;
			this.checkNDC.TabStop = false;
			this.toolTip1.SetToolTip(this.checkNDC, "Check this box to lock the value into the NDC number field. Uncheck it to edit th" +
        "e NDC number.");
			this.checkNDC.UseVisualStyleBackColor = true;
			this.checkNDC.CheckedChanged += new System.EventHandler(this.checkNDC_CheckedChanged);
			// 
			// lblCustom1
			// 
			this.lblCustom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCustom1.Location = new System.Drawing.Point(332, 64);
			this.lblCustom1.Name = "lblCustom1";
			this.lblCustom1.Size = new System.Drawing.Size(190, 15);
			this.lblCustom1.TabIndex = 22;
			this.lblCustom1.Text = "Custom &1";
			this.toolTip1.SetToolTip(this.lblCustom1, "Click this label to customize the name.");
			this.lblCustom1.Click += new System.EventHandler(this.lblCustom1_Click);
			// 
			// lblCustom2
			// 
			this.lblCustom2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCustom2.Location = new System.Drawing.Point(332, 103);
			this.lblCustom2.Name = "lblCustom2";
			this.lblCustom2.Size = new System.Drawing.Size(190, 15);
			this.lblCustom2.TabIndex = 24;
			this.lblCustom2.Text = "Custom &2";
			this.toolTip1.SetToolTip(this.lblCustom2, "Click this label to customize the name.");
			this.lblCustom2.Click += new System.EventHandler(this.lblCustom2_Click);
			// 
			// lblCustom3
			// 
			this.lblCustom3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCustom3.Location = new System.Drawing.Point(332, 142);
			this.lblCustom3.Name = "lblCustom3";
			this.lblCustom3.Size = new System.Drawing.Size(190, 15);
			this.lblCustom3.TabIndex = 26;
			this.lblCustom3.Text = "Custom &3";
			this.toolTip1.SetToolTip(this.lblCustom3, "Click this label to customize the name.");
			this.lblCustom3.Click += new System.EventHandler(this.lblCustom3_Click);
			// 
			// lblCustom4
			// 
			this.lblCustom4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCustom4.Location = new System.Drawing.Point(332, 180);
			this.lblCustom4.Name = "lblCustom4";
			this.lblCustom4.Size = new System.Drawing.Size(190, 15);
			this.lblCustom4.TabIndex = 28;
			this.lblCustom4.Text = "Custom &4";
			this.toolTip1.SetToolTip(this.lblCustom4, "Click this label to customize the name.");
			this.lblCustom4.Click += new System.EventHandler(this.lblCustom4_Click);
			// 
			// lblCustom5
			// 
			this.lblCustom5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCustom5.Location = new System.Drawing.Point(332, 218);
			this.lblCustom5.Name = "lblCustom5";
			this.lblCustom5.Size = new System.Drawing.Size(190, 15);
			this.lblCustom5.TabIndex = 30;
			this.lblCustom5.Text = "Custom &5";
			this.toolTip1.SetToolTip(this.lblCustom5, "Click this label to customize the name.");
			this.lblCustom5.Click += new System.EventHandler(this.lblCustom5_Click);
			// 
			// lblCustom6
			// 
			this.lblCustom6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCustom6.Location = new System.Drawing.Point(332, 254);
			this.lblCustom6.Name = "lblCustom6";
			this.lblCustom6.Size = new System.Drawing.Size(190, 15);
			this.lblCustom6.TabIndex = 32;
			this.lblCustom6.Text = "Custom &6";
			this.toolTip1.SetToolTip(this.lblCustom6, "Click this label to customize the name.");
			this.lblCustom6.Click += new System.EventHandler(this.lblCustom6_Click);
			// 
			// numPrint
			// 
			this.numPrint.Location = new System.Drawing.Point(6, 33);
			this.numPrint.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
			this.numPrint.Name = "numPrint";
			this.numPrint.Size = new System.Drawing.Size(120, 20);
			this.numPrint.TabIndex = 1;
			this.toolTip1.SetToolTip(this.numPrint, "The number of labels to print. (Not the number of pages)");
			this.numPrint.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numPrint.ValueChanged += new System.EventHandler(this.numPrint_ValueChanged);
			// 
			// cbPrinter
			// 
			this.cbPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrinter.FormattingEnabled = true;
			this.cbPrinter.Location = new System.Drawing.Point(6, 118);
			this.cbPrinter.Name = "cbPrinter";
			this.cbPrinter.Size = new System.Drawing.Size(353, 21);
			this.cbPrinter.TabIndex = 9;
			this.toolTip1.SetToolTip(this.cbPrinter, "Select the printer where this drug will print.");
			this.cbPrinter.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// btnSerialize
			// 
			this.btnSerialize.Location = new System.Drawing.Point(610, 80);
			this.btnSerialize.Name = "btnSerialize";
			this.btnSerialize.Size = new System.Drawing.Size(74, 22);
			this.btnSerialize.TabIndex = 37;
			this.btnSerialize.Text = "Seriali&ze";
			this.toolTip1.SetToolTip(this.btnSerialize, "Press this button to set Custom 1 to a serial number for this drug.");
			this.btnSerialize.UseVisualStyleBackColor = true;
			this.btnSerialize.Click += new System.EventHandler(this.btnSerialize_Click);
			// 
			// btnUser
			// 
			this.btnUser.Location = new System.Drawing.Point(610, 119);
			this.btnUser.Name = "btnUser";
			this.btnUser.Size = new System.Drawing.Size(74, 22);
			this.btnUser.TabIndex = 38;
			this.btnUser.Text = "&User";
			this.toolTip1.SetToolTip(this.btnUser, "Press this button to set Custom 2 to be the name of the user who is printing this" +
        " drug.");
			this.btnUser.UseVisualStyleBackColor = true;
			this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
			// 
			// btnPrintDate
			// 
			this.btnPrintDate.Location = new System.Drawing.Point(610, 157);
			this.btnPrintDate.Name = "btnPrintDate";
			this.btnPrintDate.Size = new System.Drawing.Size(74, 22);
			this.btnPrintDate.TabIndex = 39;
			this.btnPrintDate.Text = "Print &Date";
			this.toolTip1.SetToolTip(this.btnPrintDate, "Press this button to set Custom 3 to be the date this drug was printed.");
			this.btnPrintDate.UseVisualStyleBackColor = true;
			this.btnPrintDate.Click += new System.EventHandler(this.btnPrintDate_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(141, 57);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(106, 22);
			this.btnSearch.TabIndex = 35;
			this.btnSearch.Text = "N&DC Search";
			this.toolTip1.SetToolTip(this.btnSearch, "Click this button to use the NDC Search to pick the drug for this label.");
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnExpDefault
			// 
			this.btnExpDefault.Location = new System.Drawing.Point(141, 396);
			this.btnExpDefault.Name = "btnExpDefault";
			this.btnExpDefault.Size = new System.Drawing.Size(106, 22);
			this.btnExpDefault.TabIndex = 36;
			this.btnExpDefault.TabStop = false;
			this.btnExpDefault.Text = "E&xp Date Default";
			this.toolTip1.SetToolTip(this.btnExpDefault, "Click this button to set a default expiration date when this label is printed.");
			this.btnExpDefault.UseVisualStyleBackColor = true;
			this.btnExpDefault.Click += new System.EventHandler(this.btnExpDefault_Click);
			// 
			// lblRoute
			// 
			this.lblRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRoute.Location = new System.Drawing.Point(27, 177);
			this.lblRoute.Name = "lblRoute";
			this.lblRoute.Size = new System.Drawing.Size(132, 13);
			this.lblRoute.TabIndex = 6;
			this.lblRoute.Text = "&Route";
			// 
			// lblManu
			// 
			this.lblManu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblManu.Location = new System.Drawing.Point(27, 138);
			this.lblManu.Name = "lblManu";
			this.lblManu.Size = new System.Drawing.Size(166, 13);
			this.lblManu.TabIndex = 4;
			this.lblManu.Text = "&Manufacturer";
			// 
			// lblPackage
			// 
			this.lblPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPackage.Location = new System.Drawing.Point(27, 212);
			this.lblPackage.Name = "lblPackage";
			this.lblPackage.Size = new System.Drawing.Size(146, 13);
			this.lblPackage.TabIndex = 8;
			this.lblPackage.Text = "P&ackage";
			// 
			// lblStrength
			// 
			this.lblStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStrength.Location = new System.Drawing.Point(27, 249);
			this.lblStrength.Name = "lblStrength";
			this.lblStrength.Size = new System.Drawing.Size(143, 13);
			this.lblStrength.TabIndex = 10;
			this.lblStrength.Text = "&Strength";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(25, 114);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(222, 20);
			this.tbName.TabIndex = 3;
			this.tbName.Enter += new System.EventHandler(this.tbName_Enter);
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.Location = new System.Drawing.Point(27, 101);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(188, 13);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "Drug Name / &Generic Name";
			// 
			// lblClass
			// 
			this.lblClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblClass.Location = new System.Drawing.Point(27, 286);
			this.lblClass.Name = "lblClass";
			this.lblClass.Size = new System.Drawing.Size(128, 13);
			this.lblClass.TabIndex = 12;
			this.lblClass.Text = "C&lass";
			// 
			// lblLot
			// 
			this.lblLot.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLot.Location = new System.Drawing.Point(27, 360);
			this.lblLot.Name = "lblLot";
			this.lblLot.Size = new System.Drawing.Size(118, 13);
			this.lblLot.TabIndex = 16;
			this.lblLot.Text = "Lo&t";
			// 
			// tbCustom1
			// 
			this.tbCustom1.Location = new System.Drawing.Point(332, 80);
			this.tbCustom1.Name = "tbCustom1";
			this.tbCustom1.Size = new System.Drawing.Size(222, 20);
			this.tbCustom1.TabIndex = 23;
			this.tbCustom1.Enter += new System.EventHandler(this.tbCustom1_Enter);
			this.tbCustom1.TextChanged += new System.EventHandler(this.tbCustom1_TextChanged);
			// 
			// lblExp
			// 
			this.lblExp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExp.Location = new System.Drawing.Point(27, 405);
			this.lblExp.Name = "lblExp";
			this.lblExp.Size = new System.Drawing.Size(175, 13);
			this.lblExp.TabIndex = 18;
			this.lblExp.Text = "&Expiration Date";
			// 
			// tbCustom2
			// 
			this.tbCustom2.Location = new System.Drawing.Point(332, 119);
			this.tbCustom2.Name = "tbCustom2";
			this.tbCustom2.Size = new System.Drawing.Size(222, 20);
			this.tbCustom2.TabIndex = 25;
			this.tbCustom2.Enter += new System.EventHandler(this.tbCustom2_Enter);
			this.tbCustom2.TextChanged += new System.EventHandler(this.tbCustom2_TextChanged);
			// 
			// tbCustom3
			// 
			this.tbCustom3.Location = new System.Drawing.Point(332, 158);
			this.tbCustom3.Name = "tbCustom3";
			this.tbCustom3.Size = new System.Drawing.Size(222, 20);
			this.tbCustom3.TabIndex = 27;
			this.tbCustom3.Enter += new System.EventHandler(this.tbCustom3_Enter);
			this.tbCustom3.TextChanged += new System.EventHandler(this.tbCustom3_TextChanged);
			// 
			// tbCustom4
			// 
			this.tbCustom4.Location = new System.Drawing.Point(332, 196);
			this.tbCustom4.Name = "tbCustom4";
			this.tbCustom4.Size = new System.Drawing.Size(222, 20);
			this.tbCustom4.TabIndex = 29;
			this.tbCustom4.Enter += new System.EventHandler(this.tbCustom4_Enter);
			this.tbCustom4.TextChanged += new System.EventHandler(this.tbCustom4_TextChanged);
			// 
			// tbCustom5
			// 
			this.tbCustom5.Location = new System.Drawing.Point(332, 234);
			this.tbCustom5.Name = "tbCustom5";
			this.tbCustom5.Size = new System.Drawing.Size(222, 20);
			this.tbCustom5.TabIndex = 31;
			this.tbCustom5.Enter += new System.EventHandler(this.tbCustom5_Enter);
			this.tbCustom5.TextChanged += new System.EventHandler(this.tbCustom5_TextChanged);
			// 
			// tbCustom6
			// 
			this.tbCustom6.Location = new System.Drawing.Point(332, 270);
			this.tbCustom6.Name = "tbCustom6";
			this.tbCustom6.Size = new System.Drawing.Size(222, 20);
			this.tbCustom6.TabIndex = 33;
			this.tbCustom6.Enter += new System.EventHandler(this.tbCustom6_Enter);
			this.tbCustom6.TextChanged += new System.EventHandler(this.tbCustom6_TextChanged);
			// 
			// checkName
			// 
			this.checkName.AutoSize = true;
			this.checkName.Location = new System.Drawing.Point(7, 117);
			this.checkName.Name = "checkName";
			this.checkName.Size = new System.Drawing.Size(15, 14);
			this.checkName.TabIndex = 51;
			this.checkName.TabStop = false;
			this.checkName.UseVisualStyleBackColor = true;
			this.checkName.CheckedChanged += new System.EventHandler(this.checkName_CheckedChanged);
			// 
			// checkManu
			// 
			this.checkManu.AutoSize = true;
			this.checkManu.Location = new System.Drawing.Point(7, 157);
			this.checkManu.Name = "checkManu";
			this.checkManu.Size = new System.Drawing.Size(15, 14);
			this.checkManu.TabIndex = 52;
			this.checkManu.TabStop = false;
			this.checkManu.UseVisualStyleBackColor = true;
			this.checkManu.CheckedChanged += new System.EventHandler(this.checkManu_CheckedChanged);
			// 
			// checkRoute
			// 
			this.checkRoute.AutoSize = true;
			this.checkRoute.Location = new System.Drawing.Point(7, 195);
			this.checkRoute.Name = "checkRoute";
			this.checkRoute.Size = new System.Drawing.Size(15, 14);
			this.checkRoute.TabIndex = 53;
			this.checkRoute.TabStop = false;
			this.checkRoute.UseVisualStyleBackColor = true;
			this.checkRoute.CheckedChanged += new System.EventHandler(this.checkRoute_CheckedChanged);
			// 
			// checkPackage
			// 
			this.checkPackage.AutoSize = true;
			this.checkPackage.Location = new System.Drawing.Point(7, 229);
			this.checkPackage.Name = "checkPackage";
			this.checkPackage.Size = new System.Drawing.Size(15, 14);
			this.checkPackage.TabIndex = 54;
			this.checkPackage.TabStop = false;
			this.checkPackage.UseVisualStyleBackColor = true;
			this.checkPackage.CheckedChanged += new System.EventHandler(this.checkPackage_CheckedChanged);
			// 
			// checkStrength
			// 
			this.checkStrength.AutoSize = true;
			this.checkStrength.Location = new System.Drawing.Point(7, 265);
			this.checkStrength.Name = "checkStrength";
			this.checkStrength.Size = new System.Drawing.Size(15, 14);
			this.checkStrength.TabIndex = 55;
			this.checkStrength.TabStop = false;
			this.checkStrength.UseVisualStyleBackColor = true;
			this.checkStrength.CheckedChanged += new System.EventHandler(this.checkStrength_CheckedChanged);
			// 
			// checkClass
			// 
			this.checkClass.AutoSize = true;
			this.checkClass.Location = new System.Drawing.Point(7, 303);
			this.checkClass.Name = "checkClass";
			this.checkClass.Size = new System.Drawing.Size(15, 14);
			this.checkClass.TabIndex = 56;
			this.checkClass.TabStop = false;
			this.checkClass.UseVisualStyleBackColor = true;
			this.checkClass.CheckedChanged += new System.EventHandler(this.checkClass_CheckedChanged);
			// 
			// checkLot
			// 
			this.checkLot.AutoSize = true;
			this.checkLot.Location = new System.Drawing.Point(7, 376);
			this.checkLot.Name = "checkLot";
			this.checkLot.Size = new System.Drawing.Size(15, 14);
			this.checkLot.TabIndex = 58;
			this.checkLot.TabStop = false;
			this.checkLot.UseVisualStyleBackColor = true;
			this.checkLot.CheckedChanged += new System.EventHandler(this.checkLot_CheckedChanged);
			// 
			// checkExp
			// 
			this.checkExp.AutoSize = true;
			this.checkExp.Location = new System.Drawing.Point(7, 422);
			this.checkExp.Name = "checkExp";
			this.checkExp.Size = new System.Drawing.Size(15, 14);
			this.checkExp.TabIndex = 59;
			this.checkExp.TabStop = false;
			this.checkExp.UseVisualStyleBackColor = true;
			this.checkExp.CheckedChanged += new System.EventHandler(this.checkExp_CheckedChanged);
			// 
			// checkCustom1
			// 
			this.checkCustom1.AutoSize = true;
			this.checkCustom1.Location = new System.Drawing.Point(311, 84);
			this.checkCustom1.Name = "checkCustom1";
			this.checkCustom1.Size = new System.Drawing.Size(15, 14);
			this.checkCustom1.TabIndex = 60;
			this.checkCustom1.TabStop = false;
			this.checkCustom1.UseVisualStyleBackColor = true;
			this.checkCustom1.CheckedChanged += new System.EventHandler(this.checkCustom1_CheckedChanged);
			// 
			// checkCustom2
			// 
			this.checkCustom2.AutoSize = true;
			this.checkCustom2.Location = new System.Drawing.Point(311, 120);
			this.checkCustom2.Name = "checkCustom2";
			this.checkCustom2.Size = new System.Drawing.Size(15, 14);
			this.checkCustom2.TabIndex = 61;
			this.checkCustom2.TabStop = false;
			this.checkCustom2.UseVisualStyleBackColor = true;
			this.checkCustom2.CheckedChanged += new System.EventHandler(this.checkCustom2_CheckedChanged);
			// 
			// checkCustom3
			// 
			this.checkCustom3.AutoSize = true;
			this.checkCustom3.Location = new System.Drawing.Point(311, 161);
			this.checkCustom3.Name = "checkCustom3";
			this.checkCustom3.Size = new System.Drawing.Size(15, 14);
			this.checkCustom3.TabIndex = 62;
			this.checkCustom3.TabStop = false;
			this.checkCustom3.UseVisualStyleBackColor = true;
			this.checkCustom3.CheckedChanged += new System.EventHandler(this.checkCustom3_CheckedChanged);
			// 
			// checkCustom4
			// 
			this.checkCustom4.AutoSize = true;
			this.checkCustom4.Location = new System.Drawing.Point(311, 199);
			this.checkCustom4.Name = "checkCustom4";
			this.checkCustom4.Size = new System.Drawing.Size(15, 14);
			this.checkCustom4.TabIndex = 63;
			this.checkCustom4.TabStop = false;
			this.checkCustom4.UseVisualStyleBackColor = true;
			this.checkCustom4.CheckedChanged += new System.EventHandler(this.checkCustom4_CheckedChanged);
			// 
			// checkCustom5
			// 
			this.checkCustom5.AutoSize = true;
			this.checkCustom5.Location = new System.Drawing.Point(311, 237);
			this.checkCustom5.Name = "checkCustom5";
			this.checkCustom5.Size = new System.Drawing.Size(15, 14);
			this.checkCustom5.TabIndex = 64;
			this.checkCustom5.TabStop = false;
			this.checkCustom5.UseVisualStyleBackColor = true;
			this.checkCustom5.CheckedChanged += new System.EventHandler(this.checkCustom5_CheckedChanged);
			// 
			// checkCustom6
			// 
			this.checkCustom6.AutoSize = true;
			this.checkCustom6.Location = new System.Drawing.Point(311, 273);
			this.checkCustom6.Name = "checkCustom6";
			this.checkCustom6.Size = new System.Drawing.Size(15, 14);
			this.checkCustom6.TabIndex = 65;
			this.checkCustom6.TabStop = false;
			this.checkCustom6.UseVisualStyleBackColor = true;
			this.checkCustom6.CheckedChanged += new System.EventHandler(this.checkCustom6_CheckedChanged);
			// 
			// tbDrugName
			// 
			this.tbDrugName.Location = new System.Drawing.Point(25, 461);
			this.tbDrugName.Name = "tbDrugName";
			this.tbDrugName.Size = new System.Drawing.Size(222, 20);
			this.tbDrugName.TabIndex = 21;
			this.tbDrugName.Enter += new System.EventHandler(this.tbDrugName_Enter);
			this.tbDrugName.TextChanged += new System.EventHandler(this.tbDrugName_TextChanged);
			// 
			// lblDrugName
			// 
			this.lblDrugName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDrugName.Location = new System.Drawing.Point(27, 445);
			this.lblDrugName.Name = "lblDrugName";
			this.lblDrugName.Size = new System.Drawing.Size(186, 13);
			this.lblDrugName.TabIndex = 20;
			this.lblDrugName.Text = "La&bel Name";
			// 
			// btnShowNDC
			// 
			this.btnShowNDC.Location = new System.Drawing.Point(253, 79);
			this.btnShowNDC.Name = "btnShowNDC";
			this.btnShowNDC.Size = new System.Drawing.Size(44, 22);
			this.btnShowNDC.TabIndex = 40;
			this.btnShowNDC.TabStop = false;
			this.btnShowNDC.Text = "Show";
			this.btnShowNDC.UseVisualStyleBackColor = true;
			this.btnShowNDC.Click += new System.EventHandler(this.btnShowNDC_Click);
			// 
			// btnShowName
			// 
			this.btnShowName.Location = new System.Drawing.Point(253, 114);
			this.btnShowName.Name = "btnShowName";
			this.btnShowName.Size = new System.Drawing.Size(44, 22);
			this.btnShowName.TabIndex = 41;
			this.btnShowName.TabStop = false;
			this.btnShowName.Text = "Show";
			this.btnShowName.UseVisualStyleBackColor = true;
			this.btnShowName.Click += new System.EventHandler(this.btnShowName_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(303, 61);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(2, 410);
			this.groupBox1.TabIndex = 53;
			this.groupBox1.TabStop = false;
			// 
			// btnShowManu
			// 
			this.btnShowManu.Location = new System.Drawing.Point(253, 153);
			this.btnShowManu.Name = "btnShowManu";
			this.btnShowManu.Size = new System.Drawing.Size(44, 22);
			this.btnShowManu.TabIndex = 42;
			this.btnShowManu.TabStop = false;
			this.btnShowManu.Text = "Show";
			this.btnShowManu.UseVisualStyleBackColor = true;
			this.btnShowManu.Click += new System.EventHandler(this.btnShowManu_Click);
			// 
			// btnShowRoute
			// 
			this.btnShowRoute.Location = new System.Drawing.Point(253, 190);
			this.btnShowRoute.Name = "btnShowRoute";
			this.btnShowRoute.Size = new System.Drawing.Size(44, 22);
			this.btnShowRoute.TabIndex = 43;
			this.btnShowRoute.TabStop = false;
			this.btnShowRoute.Text = "Show";
			this.btnShowRoute.UseVisualStyleBackColor = true;
			this.btnShowRoute.Click += new System.EventHandler(this.btnShowRoute_Click);
			// 
			// btnShowPackage
			// 
			this.btnShowPackage.Location = new System.Drawing.Point(253, 225);
			this.btnShowPackage.Name = "btnShowPackage";
			this.btnShowPackage.Size = new System.Drawing.Size(44, 22);
			this.btnShowPackage.TabIndex = 44;
			this.btnShowPackage.TabStop = false;
			this.btnShowPackage.Text = "Show";
			this.btnShowPackage.UseVisualStyleBackColor = true;
			this.btnShowPackage.Click += new System.EventHandler(this.btnShowPackage_Click);
			// 
			// btnShowStrength
			// 
			this.btnShowStrength.Location = new System.Drawing.Point(253, 262);
			this.btnShowStrength.Name = "btnShowStrength";
			this.btnShowStrength.Size = new System.Drawing.Size(44, 22);
			this.btnShowStrength.TabIndex = 45;
			this.btnShowStrength.TabStop = false;
			this.btnShowStrength.Text = "Show";
			this.btnShowStrength.UseVisualStyleBackColor = true;
			this.btnShowStrength.Click += new System.EventHandler(this.btnShowStrength_Click);
			// 
			// btnShowClass
			// 
			this.btnShowClass.Location = new System.Drawing.Point(253, 299);
			this.btnShowClass.Name = "btnShowClass";
			this.btnShowClass.Size = new System.Drawing.Size(44, 22);
			this.btnShowClass.TabIndex = 46;
			this.btnShowClass.TabStop = false;
			this.btnShowClass.Text = "Show";
			this.btnShowClass.UseVisualStyleBackColor = true;
			this.btnShowClass.Click += new System.EventHandler(this.btnShowClass_Click);
			// 
			// btnShowLot
			// 
			this.btnShowLot.Location = new System.Drawing.Point(253, 374);
			this.btnShowLot.Name = "btnShowLot";
			this.btnShowLot.Size = new System.Drawing.Size(44, 22);
			this.btnShowLot.TabIndex = 48;
			this.btnShowLot.TabStop = false;
			this.btnShowLot.Text = "Show";
			this.btnShowLot.UseVisualStyleBackColor = true;
			this.btnShowLot.Click += new System.EventHandler(this.btnShowLot_Click);
			// 
			// btnShowExp
			// 
			this.btnShowExp.Location = new System.Drawing.Point(253, 419);
			this.btnShowExp.Name = "btnShowExp";
			this.btnShowExp.Size = new System.Drawing.Size(44, 22);
			this.btnShowExp.TabIndex = 49;
			this.btnShowExp.TabStop = false;
			this.btnShowExp.Text = "Show";
			this.btnShowExp.UseVisualStyleBackColor = true;
			this.btnShowExp.Click += new System.EventHandler(this.btnShowExp_Click);
			// 
			// btnShowCustom1
			// 
			this.btnShowCustom1.Location = new System.Drawing.Point(560, 80);
			this.btnShowCustom1.Name = "btnShowCustom1";
			this.btnShowCustom1.Size = new System.Drawing.Size(44, 22);
			this.btnShowCustom1.TabIndex = 66;
			this.btnShowCustom1.TabStop = false;
			this.btnShowCustom1.Text = "Show";
			this.btnShowCustom1.UseVisualStyleBackColor = true;
			this.btnShowCustom1.Click += new System.EventHandler(this.btnShowCustom1_Click);
			// 
			// btnShowCustom2
			// 
			this.btnShowCustom2.Location = new System.Drawing.Point(560, 119);
			this.btnShowCustom2.Name = "btnShowCustom2";
			this.btnShowCustom2.Size = new System.Drawing.Size(44, 22);
			this.btnShowCustom2.TabIndex = 67;
			this.btnShowCustom2.TabStop = false;
			this.btnShowCustom2.Text = "Show";
			this.btnShowCustom2.UseVisualStyleBackColor = true;
			this.btnShowCustom2.Click += new System.EventHandler(this.btnShowCustom2_Click);
			// 
			// btnShowCustom3
			// 
			this.btnShowCustom3.Location = new System.Drawing.Point(560, 157);
			this.btnShowCustom3.Name = "btnShowCustom3";
			this.btnShowCustom3.Size = new System.Drawing.Size(44, 22);
			this.btnShowCustom3.TabIndex = 68;
			this.btnShowCustom3.TabStop = false;
			this.btnShowCustom3.Text = "Show";
			this.btnShowCustom3.UseVisualStyleBackColor = true;
			this.btnShowCustom3.Click += new System.EventHandler(this.btnShowCustom3_Click);
			// 
			// btnShowCustom4
			// 
			this.btnShowCustom4.Location = new System.Drawing.Point(560, 196);
			this.btnShowCustom4.Name = "btnShowCustom4";
			this.btnShowCustom4.Size = new System.Drawing.Size(44, 22);
			this.btnShowCustom4.TabIndex = 69;
			this.btnShowCustom4.TabStop = false;
			this.btnShowCustom4.Text = "Show";
			this.btnShowCustom4.UseVisualStyleBackColor = true;
			this.btnShowCustom4.Click += new System.EventHandler(this.btnShowCustom4_Click);
			// 
			// btnShowCustom5
			// 
			this.btnShowCustom5.Location = new System.Drawing.Point(560, 234);
			this.btnShowCustom5.Name = "btnShowCustom5";
			this.btnShowCustom5.Size = new System.Drawing.Size(44, 22);
			this.btnShowCustom5.TabIndex = 70;
			this.btnShowCustom5.TabStop = false;
			this.btnShowCustom5.Text = "Show";
			this.btnShowCustom5.UseVisualStyleBackColor = true;
			this.btnShowCustom5.Click += new System.EventHandler(this.btnShowCustom5_Click);
			// 
			// btnShowCustom6
			// 
			this.btnShowCustom6.Location = new System.Drawing.Point(560, 270);
			this.btnShowCustom6.Name = "btnShowCustom6";
			this.btnShowCustom6.Size = new System.Drawing.Size(44, 22);
			this.btnShowCustom6.TabIndex = 71;
			this.btnShowCustom6.TabStop = false;
			this.btnShowCustom6.Text = "Show";
			this.btnShowCustom6.UseVisualStyleBackColor = true;
			this.btnShowCustom6.Click += new System.EventHandler(this.btnShowCustom6_Click);
			// 
			// tbManufacturer
			// 
			this.tbManufacturer.Location = new System.Drawing.Point(25, 153);
			this.tbManufacturer.Name = "tbManufacturer";
			this.tbManufacturer.Size = new System.Drawing.Size(222, 20);
			this.tbManufacturer.TabIndex = 5;
			this.tbManufacturer.Enter += new System.EventHandler(this.tbManufacturer_Enter);
			this.tbManufacturer.TextChanged += new System.EventHandler(this.tbManufacturer_TextChanged);
			// 
			// tbRoute
			// 
			this.tbRoute.Location = new System.Drawing.Point(25, 190);
			this.tbRoute.Name = "tbRoute";
			this.tbRoute.Size = new System.Drawing.Size(222, 20);
			this.tbRoute.TabIndex = 7;
			this.tbRoute.Enter += new System.EventHandler(this.tbRoute_Enter);
			this.tbRoute.TextChanged += new System.EventHandler(this.tbRoute_TextChanged);
			// 
			// tbPackage
			// 
			this.tbPackage.Location = new System.Drawing.Point(25, 225);
			this.tbPackage.Name = "tbPackage";
			this.tbPackage.Size = new System.Drawing.Size(222, 20);
			this.tbPackage.TabIndex = 9;
			this.tbPackage.Enter += new System.EventHandler(this.tbPackage_Enter);
			this.tbPackage.TextChanged += new System.EventHandler(this.tbPackage_TextChanged);
			// 
			// tbStrength
			// 
			this.tbStrength.Location = new System.Drawing.Point(25, 262);
			this.tbStrength.Name = "tbStrength";
			this.tbStrength.Size = new System.Drawing.Size(222, 20);
			this.tbStrength.TabIndex = 11;
			this.tbStrength.Enter += new System.EventHandler(this.tbStrength_Enter);
			this.tbStrength.TextChanged += new System.EventHandler(this.tbStrength_TextChanged);
			// 
			// tbClass
			// 
			this.tbClass.Location = new System.Drawing.Point(25, 299);
			this.tbClass.Name = "tbClass";
			this.tbClass.Size = new System.Drawing.Size(222, 20);
			this.tbClass.TabIndex = 13;
			this.tbClass.Enter += new System.EventHandler(this.tbClass_Enter);
			this.tbClass.TextChanged += new System.EventHandler(this.tbClass_TextChanged);
			// 
			// lblQuantity
			// 
			this.lblQuantity.AutoSize = true;
			this.lblQuantity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQuantity.Location = new System.Drawing.Point(3, 19);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(84, 13);
			this.lblQuantity.TabIndex = 0;
			this.lblQuantity.Text = "Print &Quantity";
			// 
			// lblPrinter
			// 
			this.lblPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPrinter.Location = new System.Drawing.Point(6, 103);
			this.lblPrinter.Name = "lblPrinter";
			this.lblPrinter.Size = new System.Drawing.Size(133, 13);
			this.lblPrinter.TabIndex = 8;
			this.lblPrinter.Text = "Pr&inter";
			// 
			// gbPrint
			// 
			this.gbPrint.Controls.Add(this.cbPreview);
			this.gbPrint.Controls.Add(this.label3);
			this.gbPrint.Controls.Add(this.label2);
			this.gbPrint.Controls.Add(this.label1);
			this.gbPrint.Controls.Add(this.cbPrintOrder);
			this.gbPrint.Controls.Add(this.numRow);
			this.gbPrint.Controls.Add(this.numColumn);
			this.gbPrint.Controls.Add(this.lblQuantity);
			this.gbPrint.Controls.Add(this.lblPrinter);
			this.gbPrint.Controls.Add(this.numPrint);
			this.gbPrint.Controls.Add(this.cbPrinter);
			this.gbPrint.Location = new System.Drawing.Point(311, 314);
			this.gbPrint.Name = "gbPrint";
			this.gbPrint.Size = new System.Drawing.Size(367, 144);
			this.gbPrint.TabIndex = 34;
			this.gbPrint.TabStop = false;
			this.gbPrint.Text = "Print Settings";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(226, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Start Column";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(144, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Start Row";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "&Order";
			// 
			// cbPrintOrder
			// 
			this.cbPrintOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPrintOrder.FormattingEnabled = true;
			this.cbPrintOrder.Items.AddRange(new object[] {
            "Across, then down",
            "Down, then across"});
			this.cbPrintOrder.Location = new System.Drawing.Point(6, 76);
			this.cbPrintOrder.Name = "cbPrintOrder";
			this.cbPrintOrder.Size = new System.Drawing.Size(121, 21);
			this.cbPrintOrder.TabIndex = 3;
			// 
			// numRow
			// 
			this.numRow.Location = new System.Drawing.Point(147, 77);
			this.numRow.Name = "numRow";
			this.numRow.Size = new System.Drawing.Size(64, 20);
			this.numRow.TabIndex = 5;
			// 
			// numColumn
			// 
			this.numColumn.Location = new System.Drawing.Point(229, 76);
			this.numColumn.Name = "numColumn";
			this.numColumn.Size = new System.Drawing.Size(64, 20);
			this.numColumn.TabIndex = 7;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPrint,
            this.toolStripSeparator1,
            this.toolStripHelp,
            this.toolStripSeparator2,
            this.toolStripCancel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(690, 25);
			this.toolStrip1.TabIndex = 83;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripPrint
			// 
			this.toolStripPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripPrint.Name = "toolStripPrint";
			this.toolStripPrint.Size = new System.Drawing.Size(33, 22);
			this.toolStripPrint.Text = "&Print";
			this.toolStripPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripPrint.ToolTipText = "Click to print or save this drug.";
			this.toolStripPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripHelp
			// 
			this.toolStripHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripHelp.Name = "toolStripHelp";
			this.toolStripHelp.Size = new System.Drawing.Size(61, 22);
			this.toolStripHelp.Text = "Show &Help";
			this.toolStripHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripHelp.ToolTipText = "Click to show the help for this window.";
			this.toolStripHelp.Click += new System.EventHandler(this.toolStripHelp_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripCancel
			// 
			this.toolStripCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCancel.Name = "toolStripCancel";
			this.toolStripCancel.Size = new System.Drawing.Size(43, 22);
			this.toolStripCancel.Text = "&Cancel";
			this.toolStripCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripCancel.ToolTipText = "Click to discard changes and close this window.";
			this.toolStripCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tbForm
			// 
			this.tbForm.Location = new System.Drawing.Point(25, 337);
			this.tbForm.Name = "tbForm";
			this.tbForm.Size = new System.Drawing.Size(222, 20);
			this.tbForm.TabIndex = 15;
			this.tbForm.Enter += new System.EventHandler(this.tbForm_Enter);
			this.tbForm.TextChanged += new System.EventHandler(this.tbForm_TextChanged);
			// 
			// btnShowForm
			// 
			this.btnShowForm.Location = new System.Drawing.Point(253, 336);
			this.btnShowForm.Name = "btnShowForm";
			this.btnShowForm.Size = new System.Drawing.Size(44, 22);
			this.btnShowForm.TabIndex = 47;
			this.btnShowForm.TabStop = false;
			this.btnShowForm.Text = "Show";
			this.btnShowForm.UseVisualStyleBackColor = true;
			this.btnShowForm.Click += new System.EventHandler(this.btnShowForm_Click);
			// 
			// checkForm
			// 
			this.checkForm.AutoSize = true;
			this.checkForm.Location = new System.Drawing.Point(7, 340);
			this.checkForm.Name = "checkForm";
			this.checkForm.Size = new System.Drawing.Size(15, 14);
			this.checkForm.TabIndex = 57;
			this.checkForm.TabStop = false;
			this.checkForm.UseVisualStyleBackColor = true;
			this.checkForm.CheckedChanged += new System.EventHandler(this.checkForm_CheckedChanged);
			// 
			// lblForm
			// 
			this.lblForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblForm.Location = new System.Drawing.Point(27, 323);
			this.lblForm.Name = "lblForm";
			this.lblForm.Size = new System.Drawing.Size(128, 13);
			this.lblForm.TabIndex = 14;
			this.lblForm.Text = "&Form";
			// 
			// cbLot
			// 
			this.cbLot.FormattingEnabled = true;
			this.cbLot.Location = new System.Drawing.Point(25, 374);
			this.cbLot.Name = "cbLot";
			this.cbLot.Size = new System.Drawing.Size(222, 21);
			this.cbLot.TabIndex = 17;
			this.cbLot.Enter += new System.EventHandler(this.cbLot_Enter);
			this.cbLot.SelectedIndexChanged += new System.EventHandler(this.cbLot_SelectedIndexChanged);
			this.cbLot.TextChanged += new System.EventHandler(this.cbLot_TextChanged);
			// 
			// cbPreview
			// 
			this.cbPreview.AutoSize = true;
			this.cbPreview.Checked = true;
			this.cbPreview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbPreview.Location = new System.Drawing.Point(178, 33);
			this.cbPreview.Name = "cbPreview";
			this.cbPreview.Size = new System.Drawing.Size(112, 17);
			this.cbPreview.TabIndex = 10;
			this.cbPreview.Text = "Preview Labels";
			this.cbPreview.UseVisualStyleBackColor = true;
			this.cbPreview.CheckedChanged += new System.EventHandler(this.cbPreview_CheckedChanged);
			// 
			// PrintTemplate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(690, 499);
			this.Controls.Add(this.cbLot);
			this.Controls.Add(this.lblForm);
			this.Controls.Add(this.tbForm);
			this.Controls.Add(this.btnShowForm);
			this.Controls.Add(this.checkForm);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.btnExpDefault);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnPrintDate);
			this.Controls.Add(this.btnUser);
			this.Controls.Add(this.gbPrint);
			this.Controls.Add(this.btnSerialize);
			this.Controls.Add(this.tbClass);
			this.Controls.Add(this.tbStrength);
			this.Controls.Add(this.tbPackage);
			this.Controls.Add(this.tbRoute);
			this.Controls.Add(this.tbManufacturer);
			this.Controls.Add(this.btnShowCustom6);
			this.Controls.Add(this.btnShowCustom5);
			this.Controls.Add(this.btnShowCustom4);
			this.Controls.Add(this.btnShowCustom3);
			this.Controls.Add(this.btnShowCustom2);
			this.Controls.Add(this.btnShowCustom1);
			this.Controls.Add(this.btnShowExp);
			this.Controls.Add(this.btnShowLot);
			this.Controls.Add(this.btnShowClass);
			this.Controls.Add(this.btnShowStrength);
			this.Controls.Add(this.btnShowPackage);
			this.Controls.Add(this.btnShowRoute);
			this.Controls.Add(this.btnShowManu);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnShowName);
			this.Controls.Add(this.btnShowNDC);
			this.Controls.Add(this.lblDrugName);
			this.Controls.Add(this.tbDrugName);
			this.Controls.Add(this.checkCustom6);
			this.Controls.Add(this.checkCustom5);
			this.Controls.Add(this.checkCustom4);
			this.Controls.Add(this.checkCustom3);
			this.Controls.Add(this.checkCustom2);
			this.Controls.Add(this.checkCustom1);
			this.Controls.Add(this.checkExp);
			this.Controls.Add(this.checkLot);
			this.Controls.Add(this.checkClass);
			this.Controls.Add(this.checkStrength);
			this.Controls.Add(this.checkPackage);
			this.Controls.Add(this.checkRoute);
			this.Controls.Add(this.checkManu);
			this.Controls.Add(this.checkName);
			this.Controls.Add(this.checkNDC);
			this.Controls.Add(this.tbCustom6);
			this.Controls.Add(this.tbCustom5);
			this.Controls.Add(this.tbCustom4);
			this.Controls.Add(this.tbCustom3);
			this.Controls.Add(this.tbCustom2);
			this.Controls.Add(this.lblExp);
			this.Controls.Add(this.tbCustom1);
			this.Controls.Add(this.lblLot);
			this.Controls.Add(this.lblClass);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblStrength);
			this.Controls.Add(this.lblPackage);
			this.Controls.Add(this.lblManu);
			this.Controls.Add(this.lblRoute);
			this.Controls.Add(this.dtExp);
			this.Controls.Add(this.tbNDC);
			this.Controls.Add(this.lblNDC);
			this.Controls.Add(this.lblCustom1);
			this.Controls.Add(this.lblCustom2);
			this.Controls.Add(this.lblCustom3);
			this.Controls.Add(this.lblCustom4);
			this.Controls.Add(this.lblCustom5);
			this.Controls.Add(this.lblCustom6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintTemplate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "<Template Name Goes Here>";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintTemplate_FormClosing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PrintTemplate_KeyUp);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PrintTemplate_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PrintTemplate_KeyDown);
			this.Load += new System.EventHandler(this.PrintTemplate_Load);
			((System.ComponentModel.ISupportInitialize)(this.numPrint)).EndInit();
			this.gbPrint.ResumeLayout(false);
			this.gbPrint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numColumn)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
