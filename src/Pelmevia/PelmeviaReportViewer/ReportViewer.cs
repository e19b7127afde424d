/*
 * The report viewer window ShowReport opens. ShowReport hands it the report file, the database
 * logon, the named parameter values and ten formula filters. On load it shows PleaseWait, loads
 * the report file, points the tables of the report and of its subreports at the program's
 * database with ShowReport.SetConnectionInfo and SetConnectionInfo4SubReports, sets each
 * parameter, joins the non-empty formula filters into the record selection formula and hands the
 * report to the viewer control. A report that fails to load is logged, shown in a message box and
 * the window closes. ShowFilter shows a check box that displays the selection formula in use.
 */
#region Using Directives
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Pelmevia.Utility;

#endregion

namespace Pelmevia.PelmeviaReportViewer
{
	/// <summary>
	/// Modal window that loads one report and shows it in the report viewer control.
	/// </summary>
	public class ReportViewer : System.Windows.Forms.Form
	{
		#region Members

		private System.ComponentModel.IContainer components = null;
		private Panel m_pnlTop;
		private CheckBox m_chkShowFilter;
		private Label m_lblFilter;
		private Button m_btnClose;
		private CrystalReportViewer m_crViewer;

		private ReportDocument m_rptDocument = null;
		private string m_strReportSource = "";
		private bool m_bShowFilter = true;
		private string m_strUser = "";
		private string m_strPassword = "";
		private string m_strDatabase = "";
		private string m_strServer = "";
		private string m_strIntegrated = "NO";
		private Hashtable m_htParameters = new Hashtable();
		/// <summary>
		/// FormulaFilter0 to FormulaFilter9, in order.
		/// </summary>
		private string[] m_strFormulaFilters = new string[] { "", "", "", "", "", "", "", "", "", "" };

		#endregion

		#region Properties

		/// <summary>
		/// Path of the report file to load.
		/// </summary>
		public string ReportSource
		{
			get { return m_strReportSource; }
			set { m_strReportSource = value; }
		}

		/// <summary>
		/// Shows the check box that displays the record selection formula.
		/// </summary>
		public bool ShowFilter
		{
			get { return m_bShowFilter; }
			set { m_bShowFilter = value; }
		}

		public string User
		{
			get { return m_strUser; }
			set { m_strUser = value; }
		}

		public string Password
		{
			get { return m_strPassword; }
			set { m_strPassword = value; }
		}

		public string Database
		{
			get { return m_strDatabase; }
			set { m_strDatabase = value; }
		}

		public string Server
		{
			get { return m_strServer; }
			set { m_strServer = value; }
		}

		/// <summary>
		/// "NO" logs the tables on with User and Password; anything else uses integrated security
		/// (ShowReport.SetConnectionInfo decides).
		/// </summary>
		public string Integrated
		{
			get { return m_strIntegrated; }
			set { m_strIntegrated = value; }
		}

		/// <summary>
		/// Parameter values by parameter name, each set on the report as it stands.
		/// </summary>
		public Hashtable ReportParameters
		{
			get { return m_htParameters; }
			set { m_htParameters = value; }
		}

		public string FormulaFilter0 { get { return m_strFormulaFilters[0]; } set { m_strFormulaFilters[0] = value; } }
		public string FormulaFilter1 { get { return m_strFormulaFilters[1]; } set { m_strFormulaFilters[1] = value; } }
		public string FormulaFilter2 { get { return m_strFormulaFilters[2]; } set { m_strFormulaFilters[2] = value; } }
		public string FormulaFilter3 { get { return m_strFormulaFilters[3]; } set { m_strFormulaFilters[3] = value; } }
		public string FormulaFilter4 { get { return m_strFormulaFilters[4]; } set { m_strFormulaFilters[4] = value; } }
		public string FormulaFilter5 { get { return m_strFormulaFilters[5]; } set { m_strFormulaFilters[5] = value; } }
		public string FormulaFilter6 { get { return m_strFormulaFilters[6]; } set { m_strFormulaFilters[6] = value; } }
		public string FormulaFilter7 { get { return m_strFormulaFilters[7]; } set { m_strFormulaFilters[7] = value; } }
		public string FormulaFilter8 { get { return m_strFormulaFilters[8]; } set { m_strFormulaFilters[8] = value; } }
		public string FormulaFilter9 { get { return m_strFormulaFilters[9]; } set { m_strFormulaFilters[9] = value; } }

		#endregion

		#region Construction and Dispose()

		public ReportViewer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.m_pnlTop = new System.Windows.Forms.Panel();
			this.m_chkShowFilter = new System.Windows.Forms.CheckBox();
			this.m_lblFilter = new System.Windows.Forms.Label();
			this.m_btnClose = new System.Windows.Forms.Button();
			this.m_crViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.m_pnlTop.SuspendLayout();
			this.SuspendLayout();
			//
			// m_pnlTop
			//
			this.m_pnlTop.Controls.Add(this.m_btnClose);
			this.m_pnlTop.Controls.Add(this.m_lblFilter);
			this.m_pnlTop.Controls.Add(this.m_chkShowFilter);
			this.m_pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_pnlTop.Location = new System.Drawing.Point(0, 0);
			this.m_pnlTop.Name = "m_pnlTop";
			this.m_pnlTop.Size = new System.Drawing.Size(792, 34);
			this.m_pnlTop.TabIndex = 0;
			//
			// m_chkShowFilter
			//
			this.m_chkShowFilter.AutoSize = true;
			this.m_chkShowFilter.Location = new System.Drawing.Point(12, 9);
			this.m_chkShowFilter.Name = "m_chkShowFilter";
			this.m_chkShowFilter.Size = new System.Drawing.Size(78, 17);
			this.m_chkShowFilter.TabIndex = 0;
			this.m_chkShowFilter.Text = "Show &filter";
			this.m_chkShowFilter.CheckedChanged += new System.EventHandler(this.m_chkShowFilter_CheckedChanged);
			//
			// m_lblFilter
			//
			this.m_lblFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblFilter.AutoEllipsis = true;
			this.m_lblFilter.Location = new System.Drawing.Point(100, 10);
			this.m_lblFilter.Name = "m_lblFilter";
			this.m_lblFilter.Size = new System.Drawing.Size(590, 16);
			this.m_lblFilter.TabIndex = 1;
			this.m_lblFilter.Visible = false;
			//
			// m_btnClose
			//
			this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnClose.Location = new System.Drawing.Point(705, 5);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Size = new System.Drawing.Size(75, 23);
			this.m_btnClose.TabIndex = 2;
			this.m_btnClose.Text = "&Close";
			//
			// m_crViewer
			//
			this.m_crViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_crViewer.Location = new System.Drawing.Point(0, 34);
			this.m_crViewer.Name = "m_crViewer";
			this.m_crViewer.Size = new System.Drawing.Size(792, 532);
			this.m_crViewer.TabIndex = 1;
			//
			// ReportViewer
			//
			this.CancelButton = this.m_btnClose;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.m_crViewer);
			this.Controls.Add(this.m_pnlTop);
			this.MinimizeBox = false;
			this.Name = "ReportViewer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Report Viewer";
			this.Load += new System.EventHandler(this.ReportViewer_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReportViewer_FormClosed);
			this.m_pnlTop.ResumeLayout(false);
			this.m_pnlTop.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Events

		/// <summary>
		/// Loads the report under PleaseWait and hands it to the viewer. Any failure is logged and
		/// shown, and the window then closes.
		/// </summary>
		private void ReportViewer_Load(object sender, EventArgs e)
		{
			PleaseWait frmWait = ShowPleaseWait();
			try
			{
				if (Pelmevia.Utility.PelmeviaMembers.AppIcon != null)
				{
					Icon = Pelmevia.Utility.PelmeviaMembers.AppIcon;
				}
				Text = "Report Viewer - " + System.IO.Path.GetFileNameWithoutExtension(m_strReportSource);
				m_chkShowFilter.Visible = m_bShowFilter;

				m_rptDocument = new ReportDocument();
				m_rptDocument.Load(m_strReportSource);

				ShowReport.SetConnectionInfo(m_rptDocument, m_strServer, m_strDatabase, m_strUser, m_strPassword, m_strIntegrated);
				ShowReport.SetConnectionInfo4SubReports(m_rptDocument, m_strServer, m_strDatabase, m_strUser, m_strPassword, m_strIntegrated);

				if (m_htParameters != null)
				{
					foreach (DictionaryEntry de in m_htParameters)
					{
						m_rptDocument.SetParameterValue(de.Key.ToString(), de.Value);
					}
				}

				// Each non-empty filter slot is one condition; all of them must hold.
				string sFormula = "";
				foreach (string sFilter in m_strFormulaFilters)
				{
					if (sFilter != null && sFilter.Trim().Length > 0)
					{
						sFormula += (sFormula.Length > 0 ? " and " : "") + "(" + sFilter.Trim() + ")";
					}
				}
				m_rptDocument.RecordSelectionFormula = sFormula;

				m_crViewer.ReportSource = m_rptDocument;
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.Error, "Report " + m_strReportSource + ": " + ex.Message);
				CloseWait(frmWait);
				frmWait = null;
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				BeginInvoke(new MethodInvoker(Close));
			}
			finally
			{
				CloseWait(frmWait);
			}
		}

		private void m_chkShowFilter_CheckedChanged(object sender, EventArgs e)
		{
			string sFormula = m_rptDocument == null ? "" : m_rptDocument.RecordSelectionFormula;
			m_lblFilter.Text = "Filter: " + (sFormula.Length > 0 ? sFormula : "(none)");
			m_lblFilter.Visible = m_chkShowFilter.Checked;
		}

		private void ReportViewer_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_crViewer.ReportSource = null;
			m_rptDocument = null;
		}

		#endregion

		#region PleaseWait

		/// <summary>
		/// Shows the wait window while the report loads. The wait window is only a courtesy, so a
		/// failure to show it is logged and the report still loads.
		/// </summary>
		private PleaseWait ShowPleaseWait()
		{
			try
			{
				PleaseWait frmWait = new PleaseWait();
				frmWait.Show();
				frmWait.Refresh();
				return frmWait;
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.Error, "PleaseWait: " + ex.Message);
				return null;
			}
		}

		private static void CloseWait(PleaseWait frmWait)
		{
			if (frmWait != null)
			{
				frmWait.Close();
				frmWait.Dispose();
			}
		}

		#endregion
	}
}
