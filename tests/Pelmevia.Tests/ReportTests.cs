/*
 * Tests of the report job (FormViewReports, ShowReport, ReportViewer and the report engine
 * stand-in) against the SQL Server stand-in: the list comes from the reports table, every
 * parameter kind reaches the viewer with the value the dialog computed, and a "from" date after
 * the "to" date is refused. What the viewer was handed is read back from the stand-in's record
 * file, which these tests point at a file of their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Janus.Windows.GridEX;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.TemplateManager;
using Xunit;
using static Pelmevia.Tests.Fields;

namespace Pelmevia.Tests
{
	[Collection(Database.Collection)]
	public class ReportTests : IDisposable
	{
		/// <summary>
		/// One record path serves all tests of the class and is built from a unique name in the
		/// temp folder. Each test's constructor points the viewer's record variable at it, and
		/// Dispose deletes it, so every test starts with no file.
		/// </summary>
		private static readonly string m_sRecord = Path.Combine(Path.GetTempPath(), Database.UniqueName("viewed-reports-") + ".log");

		public ReportTests()
		{
			Database.Connect();
			// This is set before any form opens, so whatever the viewer writes during the test
			// lands in this class's file.
			Environment.SetEnvironmentVariable(CrystalReportViewer.RecordVariable, m_sRecord);
		}

		public void Dispose()
		{
			File.Delete(m_sRecord);
		}

		#region Helpers

		private static WtListGrid.WtListGrid Grid(FormViewReports oForm)
		{
			return Field<WtListGrid.WtListGrid>(oForm, "gridEX1");
		}

		/// <summary>
		/// Selects the report's row as a click would.
		/// </summary>
		private static void SelectReport(FormViewReports oForm, int nReportId)
		{
			// Column 0 holds the report id, and Single throws unless exactly one row has it. The
			// selection is cleared first so that only this report is selected when View Report
			// runs.
			GridEXRow oRow = Grid(oForm).GetRows().Single(r => (int)r.Cells[0].Value == nReportId);
			Grid(oForm).SelectedItems.Clear();
			Grid(oForm).SelectedItems.Add(oRow.Position);
		}

		/// <summary>
		/// Clicks View Report and closes each window it opens (the viewer, a message box) once it
		/// shows; returns their titles.
		/// </summary>
		private static List<string> ViewReport(FormViewReports oForm)
		{
			List<string> asOpened = new List<string>();
			using (Timer oTimer = new Timer())
			{
				// The WinForms timer ticks on this thread, so it only fires while a message loop
				// is pumping. A modal window opened by the click runs such a loop, and the tick
				// closes that window from inside it, which lets PerformClick return.
				oTimer.Interval = 200;
				oTimer.Tick += delegate
				{
					// The list is copied before any window closes, because closing a form changes
					// Application.OpenForms. The form under test and non-modal windows are left
					// alone.
					foreach (Form oOpen in Application.OpenForms.Cast<Form>().Where(f => f != oForm && f.Visible && f.Modal).ToList())
					{
						asOpened.Add(oOpen.Text);
						oOpen.Close();
					}
				};
				oTimer.Start();
				// PerformClick runs the handler synchronously. Once it returns, the using block
				// disposes the timer, so no tick fires afterwards and the list of titles is
				// complete.
				Field<ToolStripButton>(oForm, "toolStripButtonViewReport").PerformClick();
			}
			return asOpened;
		}

		private static string[] Records()
		{
			// A missing file means nothing has been viewed yet, which counts as zero records.
			return File.Exists(m_sRecord) ? File.ReadAllLines(m_sRecord) : new string[0];
		}

		private static Dictionary<string, string> Pairs(IEnumerable<string> asPairs)
		{
			// Each non-empty entry is split at its first '=', so a value may itself contain '='.
			// An entry with no '=', or a repeated key, throws.
			return asPairs.Where(s => s.Length > 0).ToDictionary(s => s.Substring(0, s.IndexOf('=')), s => s.Substring(s.IndexOf('=') + 1));
		}

		private static int NewReport(string sName, string sFile)
		{
			WtReports oReport = new WtReports();
			oReport.ReportName = sName;
			oReport.ReportFilename = sFile;
			oReport.ReportActiveInd = "T";
			// The new id is read from the first column of the first row that Insert returns.
			return (int)oReport.Insert().GetValueAsDecimal(0, 0);
		}

		#endregion

		[Fact]
		public void TheListShowsTheActiveReportsOfTheReportsTable()
		{
			// A unique name lets the new row be looked up by name in the listed dictionary, and
			// ToDictionary throws if two listed reports share a name.
			string sName = Database.UniqueName("Report ");
			int nReportId = NewReport(sName, "none.rpt");
			try
			{
				using (FormViewReports oForm = new FormViewReports())
				{
					oForm.Show();
					Dictionary<string, int> oListed = Grid(oForm).GetRows().ToDictionary(r => (string)r.Cells["report_name"].Value, r => (int)r.Cells[0].Value);
					Assert.Equal(nReportId, oListed[sName]);
					// Ids 14 and 31 are seeded rows expected under these names, and the seeded
					// Reserved 01 must not be listed.
					Assert.Equal(14, oListed["Employee List"]);
					Assert.Equal(31, oListed["Packaging"]);
					Assert.False(oListed.ContainsKey("Reserved 01"));
				}
			}
			finally
			{
				Database.Delete("reports", "report_id", nReportId);
			}
		}

		[Fact]
		public void EachParameterKindReachesTheViewerWithTheValueTheDialogComputed()
		{
			string sFile = Path.Combine(Path.GetTempPath(), Database.UniqueName("Report") + ".rpt");
			// The report file has to exist. The record's report field must echo this path, and the
			// viewer's title uses the file name without its extension.
			File.WriteAllText(sFile, "table users dbTracker.dbo.users\n");
			WtUsers oUser = Database.NewUser();
			oUser.RecordStatus = 1;
			int nUserId = (int)oUser.Insert().GetValueAsDecimal(0, 0);
			int nReportId = NewReport(Database.UniqueName("Report "), sFile);
			try
			{
				// One parameter is inserted per member of ParameterTypes, named after the member
				// and typed by its numeric value. The final assertion compares the whole set, so a
				// new member needs its own entry in oExpected.
				foreach (WtReportParameters.ParameterTypes eType in Enum.GetValues(typeof(WtReportParameters.ParameterTypes)))
				{
					WtReportParameters oParameter = new WtReportParameters();
					oParameter.ParameterName = eType.ToString();
					oParameter.ParameterDatabase = (int)eType;
					oParameter.ReportId = nReportId;
					oParameter.Insert();
				}

				using (FormViewReports oForm = new FormViewReports())
				{
					oForm.Show();
					SelectReport(oForm, nReportId);
					Field<ComboBox>(oForm, "cboTimeSpan").SelectedIndex = 2;
					ComboBox oEmployees = Field<ComboBox>(oForm, "cboEmployees");
					// Single requires the inserted user, stored with record status 1, to appear
					// exactly once among the employee items.
					oEmployees.SelectedItem = oEmployees.Items.Cast<Pelmevia.DataAccess.CommonDataAccess.WtDualObject>().Single(o => o.Id == nUserId);
					Field<ComboBox>(oForm, "cboNDCNumber").Text = "12345-0101-01";
					Field<DateTimePicker>(oForm, "timeEnding").Value = new DateTime(2024, 3, 15);
					// The from and to pickers are given times to show that the parameters drop
					// them: the from value becomes the start of its day and the to value the last
					// second of its day.
					Field<DateTimePicker>(oForm, "dtFrom").Value = new DateTime(2024, 3, 1, 9, 30, 0);
					Field<DateTimePicker>(oForm, "dtTo").Value = new DateTime(2024, 3, 10, 17, 0, 0);
					Field<ComboBox>(oForm, "cboMonth").SelectedIndex = 3;
					// The picked day is a Wednesday. WeekStarts and WeekEnds expect the Sunday
					// before it and the Saturday after it, written as yyyyMMdd.
					Field<DateTimePicker>(oForm, "weekSelector").Value = new DateTime(2024, 3, 13);
					Field<NumericUpDown>(oForm, "updnPercentage").Value = 42;

					// Exactly one window is expected, the viewer titled after the report file; a
					// message box would add a second title.
					Assert.Equal(new string[] { "Report Viewer - " + Path.GetFileNameWithoutExtension(sFile) }, ViewReport(oForm));
				}

				// The last line is the latest viewing. It holds tab-separated key=value fields,
				// and its parameters field holds name=value entries split by ';'.
				Dictionary<string, string> oRecord = Pairs(Records().Last().Split('\t'));
				Assert.Equal(sFile, oRecord["report"]);
				// The four connection fields are joined with '|' so that one assertion checks them
				// all, and integrated security must be off.
				Assert.Equal(Members.DatabaseServer + "|" + Members.DatabaseName + "|" + Members.DatabaseUser + "|false",
					oRecord["server"] + "|" + oRecord["database"] + "|" + oRecord["user"] + "|" + oRecord["integrated"]);
				Dictionary<string, string> oExpected = new Dictionary<string, string>
				{
					{ "Period", "M" },
					{ "Employee", nUserId.ToString() },
					{ "NDC", "12345-0101-01" },
					{ "EndingDate", new DateTime(2024, 3, 15).ToShortDateString() },
					{ "FromDate", new DateTime(2024, 3, 1).ToShortDateString() + " 00:00:00" },
					{ "ToDate", new DateTime(2024, 3, 10).ToShortDateString() + " 23:59:59" },
					{ "Weeks", "14" },
					{ "Month", "3" },
					{ "WeeksSelect", "1" },
					{ "WeekStarts", "20240310" },
					{ "WeekEnds", "20240316" },
					{ "Percentage", "42" },
				};
				// Both sides are ordered by key, so the comparison ignores the order in which the
				// parameters were written.
				Assert.Equal(oExpected.OrderBy(p => p.Key), Pairs(oRecord["parameters"].Split(';')).OrderBy(p => p.Key));
			}
			finally
			{
				Database.Delete("report_parameters", "report_id", nReportId);
				Database.Delete("reports", "report_id", nReportId);
				Database.DeleteUser(nUserId);
				File.Delete(sFile);
			}
		}

		[Fact]
		public void AFromDateAfterTheToDateIsRefused()
		{
			// The record count is taken first; an unchanged count after the click shows that the
			// refused request reached no viewer.
			int nRecords = Records().Length;
			using (FormViewReports oForm = new FormViewReports())
			{
				oForm.Show();
				SelectReport(oForm, 30);
				// The to date is set first, to yesterday, and then the from date to today, which
				// puts the from date after the to date.
				Field<DateTimePicker>(oForm, "dtTo").Value = DateTime.Today.AddDays(-1);
				Field<DateTimePicker>(oForm, "dtFrom").Value = DateTime.Today;

				// The only window expected is the message box titled Reports. No viewer opens, and
				// the report list stays shown.
				Assert.Equal(new string[] { "Reports" }, ViewReport(oForm));
				Assert.True(oForm.Visible);
			}
			Assert.Equal(nRecords, Records().Length);
		}
	}
}
