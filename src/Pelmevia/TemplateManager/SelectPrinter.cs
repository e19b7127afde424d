/*
 * The printer selection dialog: the installed printers in a list with the current default
 * selected, OK and Cancel. The caller fills PrinterList, names the current choice in
 * DefaultPrinterSelection, may reword the prompt in lbl_Info, and reads SelectedPrinter after OK.
 * OK is available only while a printer is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelmevia.Resources;

namespace Pelmevia.TemplateManager
{
	public class SelectPrinter : Form
	{
		#region Control References

		public Label lbl_Info;
		private ListBox lbPrinters;
		private Button btnOK;
		private Button btnCancel;

		#endregion

		public SelectPrinter()
		{
			InitializeComponent();
			Icon = WtIcons.Rx_App;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbl_Info = new System.Windows.Forms.Label();
			this.lbPrinters = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbl_Info
			// 
			this.lbl_Info.Location = new System.Drawing.Point(12, 9);
			this.lbl_Info.Name = "lbl_Info";
			this.lbl_Info.Size = new System.Drawing.Size(300, 20);
			this.lbl_Info.TabIndex = 0;
			this.lbl_Info.Text = "Select the printer where all labels are printed.";
			// 
			// lbPrinters
			// 
			this.lbPrinters.IntegralHeight = false;
			this.lbPrinters.Location = new System.Drawing.Point(12, 32);
			this.lbPrinters.Name = "lbPrinters";
			this.lbPrinters.Size = new System.Drawing.Size(300, 134);
			this.lbPrinters.Sorted = true;
			this.lbPrinters.TabIndex = 1;
			this.lbPrinters.SelectedIndexChanged += new System.EventHandler(this.lbPrinters_SelectedIndexChanged);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(156, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			// 
			// SelectPrinter
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 211);
			this.Controls.Add(this.lbl_Info);
			this.Controls.Add(this.lbPrinters);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectPrinter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Printer";
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties

		public List<string> PrinterList
		{
			set
			{
				lbPrinters.Items.Clear();
				foreach (string sPrinter in value)
				{
					lbPrinters.Items.Add(sPrinter);
				}
			}
		}

		/// <summary>
		/// Selects the named printer when the list holds it; otherwise nothing is selected.
		/// </summary>
		public string DefaultPrinterSelection
		{
			set { lbPrinters.SelectedIndex = lbPrinters.FindStringExact(value ?? ""); }
		}

		/// <summary>
		/// The selected printer's name, or "" when none is selected.
		/// </summary>
		public string SelectedPrinter
		{
			get { return lbPrinters.SelectedIndex < 0 ? "" : lbPrinters.SelectedItem.ToString(); }
		}

		#endregion

		#region Event Handlers

		private void lbPrinters_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = lbPrinters.SelectedIndex >= 0;
		}

		#endregion
	}
}
