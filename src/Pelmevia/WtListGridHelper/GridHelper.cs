/*
 * GridHelper: what the list windows do with their grids. It loads query results into a grid (the
 * cells keep the values' own types), sets the column captions from a label table, selects a row,
 * fits the column widths, exports the shown columns and rows as CSV, and keeps each user's layout
 * of each grid in the ui_settings table: one row per user_id and setting_name (the grid's key),
 * with setting_type "GridLayout" and the layout string in setting_value.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Pelmevia.DataAccess;
using Pelmevia.Utility;

#endregion

namespace Pelmevia.WtListGridHelper
{
	public static class GridHelper
	{
		#region Constants

		private const string LayoutSettingType = "GridLayout";

		#endregion Constants

		#region Setup and loading

		/// <summary>Read-only, no filter row, no group-by box, the grouping menu and field chooser allowed.</summary>
		public static void SetDefaultGridSettings(WtListGrid.WtListGrid grid)
		{
			grid.AllowEdit = InheritableBoolean.False;
			grid.ColumnAutoResize = false;
			grid.AllowGroupingMenu = true;
			grid.AllowShowHide = true;
			grid.GroupByBoxVisible = false;
			grid.EnableFilter = false;
		}

		/// <summary>
		/// Shows the results in the grid, one column per result column in the same order. A column's
		/// cells keep the type its values came with (int, DateTime, ...); NULL is DBNull. The grid keeps
		/// its columns' settings when the columns are the same as before.
		/// </summary>
		public static void LoadGridWithWtSqlResults(WtListGrid.WtListGrid grid, WtSqlResults results)
		{
			DataTable table = new DataTable("Results");
			table.Locale = CultureInfo.CurrentCulture;
			List<string> names = new List<string>();
			for (int nCol = 0; nCol < results.ColumnCount; nCol++)
			{
				string name = results.GetColumnName(nCol);
				names.Add(name);
				Type type = null;
				for (int nRow = 0; nRow < results.RowCount; nRow++)
				{
					object value = results.GetValueAsObject(name, nRow);
					if (value == null || value is DBNull)
						continue;
					if (type == null)
						type = value.GetType();
					else if (type != value.GetType())
					{
						type = typeof(object);
						break;
					}
				}
				string columnName = name.Length > 0 ? name : "Column" + (nCol + 1);
				for (int n = 2; table.Columns.Contains(columnName); n++)
					columnName = name + n;
				table.Columns.Add(columnName, type ?? typeof(string));
			}

			table.BeginLoadData();
			for (int nRow = 0; nRow < results.RowCount; nRow++)
			{
				object[] values = new object[names.Count];
				for (int nCol = 0; nCol < names.Count; nCol++)
					values[nCol] = results.GetValueAsObject(names[nCol], nRow) ?? DBNull.Value;
				table.LoadDataRow(values, true);
			}
			table.EndLoadData();

			grid.SetDataBinding(table, "");
		}

		/// <summary>Sets each result column's caption to labels["&lt;group&gt;&lt;column name&gt;"] where there is one.</summary>
		public static void LoadColumnHeaderFromGroupLabels(WtListGrid.WtListGrid grid, Hashtable labels, int group, WtSqlResults results)
		{
			if (grid.RootTable == null || labels == null)
				return;
			for (int nCol = 0; nCol < results.ColumnCount; nCol++)
			{
				string name = results.GetColumnName(nCol);
				string key = group.ToString(CultureInfo.InvariantCulture) + name;
				object label = labels[key];
				if (label == null)
				{
					foreach (DictionaryEntry entry in labels)
					{
						if (String.Equals(Convert.ToString(entry.Key), key, StringComparison.OrdinalIgnoreCase))
							label = entry.Value;
					}
				}
				if (label != null && grid.RootTable.Columns.Contains(name))
					grid.RootTable.Columns[name].Caption = Convert.ToString(label);
			}
		}

		/// <summary>Makes the row at this position the only selected row and scrolls it into view.</summary>
		public static void SetSelectedRow(WtListGrid.WtListGrid grid, int row)
		{
			if (row < 0 || row >= grid.RowCount)
				return;
			grid.SelectedItems.Clear();
			grid.Row = row;
			grid.EnsureVisible(row);
		}

		/// <summary>Sizes the columns to their text.</summary>
		public static void PerformAutoFit(WtListGrid.WtListGrid grid)
		{
			if (grid.RootTable != null)
				grid.AutoSizeColumns();
		}

		#endregion Setup and loading

		#region CSV export

		/// <summary>Asks for a file name, then writes the grid's shown columns and rows to it as CSV.</summary>
		public static void ExportGridToCSV(WtListGrid.WtListGrid grid)
		{
			try
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Title = "Export List to CSV";
					dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
					dialog.DefaultExt = "csv";
					dialog.AddExtension = true;
					dialog.OverwritePrompt = true;
					if (dialog.ShowDialog(grid.FindForm()) == DialogResult.OK)
						ExportGridToCSV(grid, dialog.FileName);
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.Error, "Error exporting the list to CSV: " + ex.Message);
				MessageBox.Show("The list could not be exported: " + ex.Message, "Export List to CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Writes a header line of the shown columns' captions (left to right), then one line per
		/// record that passes the filter, in the grid's order. Fields with a comma, quote or line
		/// break are quoted.
		/// </summary>
		public static void ExportGridToCSV(WtListGrid.WtListGrid grid, string fileName)
		{
			List<GridEXColumn> columns = grid.GetShownColumns();
			using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
			{
				writer.WriteLine(String.Join(",", columns.Select(c => CsvField(c.Caption)).ToArray()));
				foreach (GridEXRow row in grid.GetRows())
				{
					if (row.RowType == RowType.Record)
						writer.WriteLine(String.Join(",", columns.Select(c => CsvField(Convert.ToString(row.GetValue(c), CultureInfo.CurrentCulture))).ToArray()));
				}
			}
		}

		private static string CsvField(string text)
		{
			if (text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
				return text;
			return "\"" + text.Replace("\"", "\"\"") + "\"";
		}

		#endregion CSV export

		#region Layout per user

		/// <summary>Stores the grid's layout for this user under this key, replacing the one stored before.</summary>
		public static void SaveGridSettings(int userId, string key, WtListGrid.WtListGrid grid)
		{
			if (grid.RootTable == null)
				return;
			try
			{
				string layout = grid.GetLayout().LayoutString;
				using (SqlConnection sqlConn = WtDbConnectionMgr.GetSqlConnection())
				using (SqlTransaction sqlTran = sqlConn.BeginTransaction())
				{
					WtSqlDelete delete = new WtSqlDelete();
					delete.SetTableName("ui_settings");
					delete.AddWhereCriteria("user_id", "=", userId);
					delete.AddWhereCriteria("setting_name", "=", key, true);
					delete.AddWhereCriteria("setting_type", "=", LayoutSettingType, true);
					delete.ExecuteSql(sqlConn, sqlTran);

					WtSqlInsert insert = new WtSqlInsert();
					insert.SetTableName("ui_settings");
					insert.AddColumnValue("user_id", userId);
					insert.AddColumnValue("setting_name", key);
					insert.AddColumnValue("setting_type", LayoutSettingType);
					insert.AddColumnValue("setting_value", layout);
					insert.ExecuteSql(sqlConn, sqlTran);
					sqlTran.Commit();
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.Error, "Error saving the grid settings " + key + ": " + ex.Message);
			}
		}

		/// <summary>Applies the layout this user stored under this key, if there is one.</summary>
		public static void RestoreGridSettings(int userId, string key, WtListGrid.WtListGrid grid)
		{
			if (grid.RootTable == null)
				return;
			try
			{
				WtSqlSelect select = new WtSqlSelect();
				select.AddFromTable("ui_settings");
				select.AddSelectColumn("setting_value");
				select.AddWhereCriteria("user_id", "=", userId);
				select.AddWhereCriteria("setting_name", "=", key, true);
				select.AddWhereCriteria("setting_type", "=", LayoutSettingType, true);
				WtSqlResults results = select.ExecuteSql();
				if (results.RowCount > 0)
				{
					GridEXLayout layout = new GridEXLayout();
					layout.LayoutString = results.GetValueAsString("setting_value", 0);
					grid.LoadLayout(layout);
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.Error, "Error restoring the grid settings " + key + ": " + ex.Message);
			}
		}

		#endregion Layout per user
	}
}
