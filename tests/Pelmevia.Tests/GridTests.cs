/*
 * Tests of the list grid (WtListGrid over the grid stand-in) and GridHelper, on the seeded reports
 * table of the SQL Server stand-in: the CSV export and the layout kept per user.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Pelmevia.DataAccess;
using Pelmevia.WtListGridHelper;
using Xunit;

namespace Pelmevia.Tests
{
	/// <summary>
	/// Putting the class in the shared database collection makes xUnit run it one test at a time
	/// with the other classes in that collection, since they all use the same seeded database.
	/// </summary>
	[Collection(Database.Collection)]
	public class GridTests
	{
		public GridTests()
		{
			// xUnit builds a new instance for each test, so every test connects before it touches
			// the grid or the tables.
			Database.Connect();
		}

		/// <summary>
		/// The grid shows report_id, report_name and report_active_ind for every reports row. Only
		/// report_name gets a label from the table: its key "0report_name" pairs group 0, the same
		/// group the call passes, with the column name. The other two columns keep their column
		/// names as headers, as the CSV header check shows.
		/// </summary>
		private static WtListGrid.WtListGrid LoadReports()
		{
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("reports");
			oSelect.AddSelectColumn("report_id");
			oSelect.AddSelectColumn("report_name");
			oSelect.AddSelectColumn("report_active_ind");
			WtSqlResults oResults = oSelect.ExecuteSql();
			WtListGrid.WtListGrid oGrid = new WtListGrid.WtListGrid();
			GridHelper.SetDefaultGridSettings(oGrid);
			GridHelper.LoadGridWithWtSqlResults(oGrid, oResults);
			Hashtable oLabels = new Hashtable();
			oLabels.Add("0report_name", "Report Name");
			GridHelper.LoadColumnHeaderFromGroupLabels(oGrid, oLabels, 0, oResults);
			return oGrid;
		}

		[Fact]
		public void CsvExportWritesTheShownColumnsOfTheRowsThatPassTheFilter()
		{
			string sFile = Path.GetTempFileName();
			using (WtListGrid.WtListGrid oGrid = LoadReports())
			{
				// The id cell must hold an int, so the grid keeps the column type from the
				// results. Select in LabelTests relies on the same cast.
				Assert.IsType<int>(oGrid.GetRow(0).Cells["report_id"].Value);
				// A hidden column must be left out of the export; the header asserted below has
				// only two columns.
				oGrid.RootTable.Columns["report_id"].Visible = false;
				// A descending sort on the name puts "Reserved 19" before "Reserved 10" in the
				// file.
				oGrid.RootTable.SortKeys.Add(new GridEXSortKey(oGrid.RootTable.Columns["report_name"], Janus.Windows.GridEX.SortOrder.Descending));
				oGrid.FilterMode = FilterMode.Custom;
				oGrid.EnableFilter = true;
				// Types into the filter row's box above report_name, as a user would.
				TextBox oFilter = oGrid.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextBox>())
					.Single(b => ((GridEXColumn)b.Tag).Key == "report_name");
				// The text is typed in lower case, yet the asserts expect the "Reserved 1x" rows
				// to pass the filter.
				oFilter.Text = "reserved 1";

				GridHelper.ExportGridToCSV(oGrid, sFile);
			}
			// The file is read only after the grid is disposed, and deleted before any assert can
			// fail.
			string[] asLines = File.ReadAllLines(sFile);
			File.Delete(sFile);
			// The header carries the "Report Name" label for report_name and the plain column name
			// for report_active_ind.
			Assert.Equal("Report Name,report_active_ind", asLines[0]);
			// Reserved 10 to 19 less 14, which is Employee List; newest name first.
			Assert.Equal(10, asLines.Length);
			Assert.Equal("Reserved 19,F", asLines[1]);
			Assert.Equal("Reserved 10,F", asLines[9]);
		}

		[Fact]
		public void ASavedLayoutComesBackForTheSameUserOnly()
		{
			// The setting name is unique to this run, so the row it saves matches no other run's
			// row; the finally block removes it.
			string sKey = Database.UniqueName("GridTests");
			try
			{
				using (WtListGrid.WtListGrid oGrid = LoadReports())
				{
					oGrid.RootTable.Columns["report_active_ind"].Visible = false;
					oGrid.RootTable.SortKeys.Add(new GridEXSortKey(oGrid.RootTable.Columns["report_name"], Janus.Windows.GridEX.SortOrder.Descending));
					// The layout is saved twice for the same user and key, so saving over an
					// existing layout is exercised too.
					GridHelper.SaveGridSettings(900001, sKey, oGrid);
					GridHelper.SaveGridSettings(900001, sKey, oGrid);
				}
				using (WtListGrid.WtListGrid oOther = LoadReports())
				{
					// A different user id finds nothing under the key, so the fresh grid keeps its
					// visible column and has no sort keys.
					GridHelper.RestoreGridSettings(900002, sKey, oOther);
					Assert.True(oOther.RootTable.Columns["report_active_ind"].Visible);
					Assert.Empty(oOther.RootTable.SortKeys);
				}
				using (WtListGrid.WtListGrid oSame = LoadReports())
				{
					// The first user gets back both the hidden column and the descending name
					// sort, which puts "Reserved 28" first in the seeded table.
					GridHelper.RestoreGridSettings(900001, sKey, oSame);
					Assert.False(oSame.RootTable.Columns["report_active_ind"].Visible);
					Assert.Equal("Reserved 28", oSame.GetRow(0).Cells["report_name"].Value);
				}
			}
			finally
			{
				// The delete is by setting name alone, so it removes the row whichever user id it
				// was saved under.
				Database.Delete("ui_settings", "setting_name", sKey);
			}
		}
	}
}
