/*
 * Stand-in for the report engine's viewer control. It draws no report: it shows a plain text
 * summary of what it was handed (report file, each table's log-on without the password,
 * parameter values, record selection formula) and appends one line per viewed report to a
 * record file, so users and tests can see what a report run was asked for. The record file is
 * the path in the environment variable REPORT_VIEWER_RECORD, or else
 * <local application data>/CrystalDecisions/viewed-reports.log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : UserControl
	{
		#region Members

		public const string RecordVariable = "REPORT_VIEWER_RECORD";

		private TextBox m_txtSummary;
		private object m_ReportSource = null;

		#endregion

		#region Construction

		public CrystalReportViewer()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.m_txtSummary = new TextBox();
			this.SuspendLayout();
			//
			// m_txtSummary
			//
			this.m_txtSummary.BackColor = SystemColors.Window;
			this.m_txtSummary.Dock = DockStyle.Fill;
			this.m_txtSummary.Font = new Font(FontFamily.GenericMonospace, 9F);
			this.m_txtSummary.Multiline = true;
			this.m_txtSummary.Name = "m_txtSummary";
			this.m_txtSummary.ReadOnly = true;
			this.m_txtSummary.ScrollBars = ScrollBars.Both;
			this.m_txtSummary.WordWrap = false;
			//
			// CrystalReportViewer
			//
			this.Controls.Add(this.m_txtSummary);
			this.Name = "CrystalReportViewer";
			this.Size = new Size(600, 400);
			this.ResumeLayout(false);
		}

		#endregion

		#region Public members

		/// <summary>
		/// The report to view: a loaded report document. Setting one shows its summary and adds
		/// it to the record file.
		/// </summary>
		public object ReportSource
		{
			get { return m_ReportSource; }
			set
			{
				if (value != null && !(value is ReportDocument))
				{
					throw new ArgumentException("The viewer shows a loaded report document.", "value");
				}
				m_ReportSource = value;
				m_txtSummary.Text = "";
				if (value != null)
				{
					ReportDocument report = (ReportDocument)value;
					string sRecordError = AppendRecord(report);
					m_txtSummary.Text = Summary(report) + (sRecordError == null ? "" : "\r\nRecord not written: " + sRecordError + "\r\n");
				}
			}
		}

		#endregion

		#region Summary and record

		private static string Summary(ReportDocument report)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("This viewer draws no report. It was handed:\r\n\r\n");
			sb.Append("Report file: " + report.FileName + "\r\n\r\nTables:\r\n");
			List<KeyValuePair<string, Table>> tables = report.AllTables();
			foreach (KeyValuePair<string, Table> entry in tables)
			{
				ConnectionInfo ci = entry.Value.LogOnInfo.ConnectionInfo;
				sb.Append("  " + (entry.Key == "" ? "" : "(subreport " + entry.Key + ") ") + entry.Value.Name +
					" at " + entry.Value.Location + ": server " + ci.ServerName + ", database " + ci.DatabaseName +
					(ci.IntegratedSecurity ? ", integrated security" : ", user " + ci.UserID) + "\r\n");
			}
			if (tables.Count == 0)
			{
				sb.Append("  (none)\r\n");
			}
			sb.Append("\r\nParameters:\r\n");
			foreach (KeyValuePair<string, object> p in report.Parameters.OrderBy(p => p.Key, StringComparer.Ordinal))
			{
				sb.Append("  " + p.Key + " = " + ValueText(p.Value) + (p.Value == null ? "" : " (" + p.Value.GetType().Name + ")") + "\r\n");
			}
			if (report.Parameters.Count == 0)
			{
				sb.Append("  (none)\r\n");
			}
			sb.Append("\r\nRecord selection formula:\r\n  " + (report.RecordSelectionFormula == "" ? "(none)" : report.RecordSelectionFormula) + "\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// Appends one line of tab-separated name=value fields: time, report, server, database,
		/// user, integrated (each logon field lists the distinct values of all tables, comma
		/// separated), parameters (name=value pairs separated by ';', by name) and filter. Returns
		/// the error message when the line could not be written.
		/// </summary>
		private static string AppendRecord(ReportDocument report)
		{
			try
			{
				string sPath = Environment.GetEnvironmentVariable(RecordVariable);
				if (string.IsNullOrEmpty(sPath))
				{
					sPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CrystalDecisions"), "viewed-reports.log");
				}
				string sDir = Path.GetDirectoryName(Path.GetFullPath(sPath));
				Directory.CreateDirectory(sDir);

				List<ConnectionInfo> logons = report.AllTables().Select(t => t.Value.LogOnInfo.ConnectionInfo).ToList();
				Func<Func<ConnectionInfo, string>, string> distinct = f => string.Join(",", logons.Select(f).Distinct().ToArray());
				string[] fields = new string[] {
					"time=" + DateTime.Now.ToString("s", CultureInfo.InvariantCulture),
					"report=" + report.FileName,
					"server=" + distinct(c => c.ServerName),
					"database=" + distinct(c => c.DatabaseName),
					"user=" + distinct(c => c.UserID),
					"integrated=" + distinct(c => c.IntegratedSecurity ? "true" : "false"),
					"parameters=" + string.Join(";", report.Parameters.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + ValueText(p.Value)).ToArray()),
					"filter=" + report.RecordSelectionFormula };
				string sLine = string.Join("\t", fields.Select(f => f.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ')).ToArray());
				File.AppendAllText(sPath, sLine + Environment.NewLine);
				return null;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		private static string ValueText(object value)
		{
			return value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		#endregion
	}
}
