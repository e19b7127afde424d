/*
 * A stand-in for the commercial grid control, for this project's runs and tests: GridEX, with only
 * the members the program calls. It shows a bound DataTable through a DataGridView in virtual
 * mode. On top sit a group-by box (drop a column header on it, or click it, to group the rows by
 * a column) and a filter row (one text box per column; a row stays when every filled box's text
 * occurs in its cell); at the bottom sits the record navigator. A header click sorts. The rows the
 * grid shows, records and group headers in display order, are its rows for GetRow, RowCount and
 * SelectedItems. The grid never edits. GetLayout and LoadLayout keep the columns' visibility,
 * widths and order, the sort keys, the groups and the group-by box as an XML string.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

#endregion

namespace Janus.Windows.GridEX
{
	public class GridEX : UserControl, ISupportInitialize
	{
		#region Members

		private static readonly ValueComparer s_Comparer = new ValueComparer();

		private GridView m_View;
		private Label m_GroupByBox;
		private Panel m_FilterBar;
		private Label m_Navigator;
		private ContextMenuStrip m_GroupMenu;
		private Form m_FieldChooser;

		private DataTable m_DataTable;
		private DataView m_DataView;
		private GridEXTable m_RootTable;
		private List<GridEXRow> m_Rows = new List<GridEXRow>();
		private List<GridEXRow> m_AllRows = new List<GridEXRow>();
		private List<GridEXSelectedItem> m_Selected;
		private HashSet<string> m_Collapsed = new HashSet<string>();
		private Dictionary<GridEXColumn, TextBox> m_FilterBoxes = new Dictionary<GridEXColumn, TextBox>();

		private FilterMode m_FilterMode = FilterMode.None;
		private InheritableBoolean m_ColumnHeaders = InheritableBoolean.Default;
		private InheritableBoolean m_RowHeaders = InheritableBoolean.Default;
		private GridLines m_GridLines = GridLines.Default;
		private bool m_bGroupByBoxVisible;
		private bool m_bRecordNavigator;
		private bool m_bColumnAutoResize;
		private bool m_bFitting;
		private bool m_bRebuilding;
		private DataGridViewColumn m_DraggedColumn;
		private int m_nDraggedFrom;
		private int m_nHold;

		#endregion Members

		#region Constructor

		public GridEX()
		{
			m_View = new GridView(delegate { FitColumns(); });
			m_View.Dock = DockStyle.Fill;
			m_View.VirtualMode = true;
			m_View.ReadOnly = true;
			m_View.AutoGenerateColumns = false;
			m_View.AllowUserToAddRows = false;
			m_View.AllowUserToDeleteRows = false;
			m_View.AllowUserToResizeRows = false;
			m_View.AllowUserToOrderColumns = true;
			m_View.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			m_View.MultiSelect = false;
			m_View.RowHeadersVisible = false;
			m_View.StandardTab = true;
			m_View.BackgroundColor = SystemColors.Window;
			m_View.CellValueNeeded += View_CellValueNeeded;
			m_View.RowPrePaint += View_RowPrePaint;
			m_View.SelectionChanged += View_SelectionChanged;
			m_View.CurrentCellChanged += delegate { UpdateNavigator(); };
			m_View.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
			m_View.CellMouseDown += View_CellMouseDown;
			m_View.MouseDown += View_MouseDown;
			m_View.MouseUp += View_MouseUp;
			m_View.CellMouseClick += View_CellMouseClick;
			m_View.CellDoubleClick += View_CellDoubleClick;
			m_View.KeyUp += delegate(object sender, KeyEventArgs e) { OnKeyUp(e); };
			m_View.ColumnWidthChanged += delegate { LayoutFilterBar(); SizeRows(); };
			m_View.ColumnDisplayIndexChanged += delegate { LayoutFilterBar(); };
			m_View.Scroll += delegate { LayoutFilterBar(); };
			m_View.SizeChanged += delegate { FitColumns(); LayoutFilterBar(); };

			m_FilterBar = new Panel();
			m_FilterBar.Dock = DockStyle.Top;
			m_FilterBar.Height = 24;
			m_FilterBar.Visible = false;

			m_GroupByBox = new Label();
			m_GroupByBox.Dock = DockStyle.Top;
			m_GroupByBox.Height = 26;
			m_GroupByBox.Visible = false;
			m_GroupByBox.BorderStyle = BorderStyle.FixedSingle;
			m_GroupByBox.BackColor = SystemColors.ControlDark;
			m_GroupByBox.ForeColor = SystemColors.ControlLightLight;
			m_GroupByBox.TextAlign = ContentAlignment.MiddleLeft;
			m_GroupByBox.Cursor = Cursors.Hand;
			m_GroupByBox.Click += GroupByBox_Click;
			m_GroupMenu = new ContextMenuStrip();

			m_Navigator = new Label();
			m_Navigator.Dock = DockStyle.Bottom;
			m_Navigator.Height = 20;
			m_Navigator.Visible = false;
			m_Navigator.TextAlign = ContentAlignment.MiddleLeft;

			// Docking runs from the last control added to the first, so the group-by box ends up
			// above the filter row and the data view takes what is left.
			Controls.Add(m_View);
			Controls.Add(m_FilterBar);
			Controls.Add(m_GroupByBox);
			Controls.Add(m_Navigator);

			SelectedItems = new GridEXSelectedItemCollection(this);
			BuiltInTexts = new GridEXBuiltInTextCollection(this);
			EditorsControlStyle = new GridEXEditorsControlStyle();
			UpdateGroupByBox();
		}

		#endregion Constructor

		#region Properties

		/// <summary>The columns, sort keys and groups; null until data is bound.</summary>
		[Browsable(false)]
		public GridEXTable RootTable
		{
			get { return m_RootTable; }
		}

		/// <summary>The number of rows shown, group headers included.</summary>
		[Browsable(false)]
		public int RowCount
		{
			get { return m_Rows.Count; }
		}

		/// <summary>The position of the current row, -1 when there is none. Setting it selects that row.</summary>
		[Browsable(false)]
		public int Row
		{
			get { return m_View.CurrentCellAddress.Y; }
			set { SetCurrentRow(value); }
		}

		[Browsable(false)]
		public GridEXSelectedItemCollection SelectedItems { get; private set; }

		[Browsable(false)]
		public GridEXBuiltInTextCollection BuiltInTexts { get; private set; }

		[Browsable(false)]
		public GridEXEditorsControlStyle EditorsControlStyle { get; private set; }

		/// <summary>Kept only; LoadLayout applies a layout.</summary>
		public GridEXLayout DesignTimeLayout { get; set; }

		/// <summary>Kept only: the grid never edits.</summary>
		public InheritableBoolean AllowEdit { get; set; }

		/// <summary>Kept only.</summary>
		public int CardWidth { get; set; }

		/// <summary>Kept only.</summary>
		public VisualStyle VisualStyle { get; set; }

		/// <summary>False keeps the group-by box from opening its column menu.</summary>
		public bool AllowGroupingMenu { get; set; } = true;

		/// <summary>Kept only.</summary>
		public bool AllowShowHide { get; set; } = true;

		public SelectionMode SelectionMode
		{
			get { return m_View.MultiSelect ? SelectionMode.MultipleSelection : SelectionMode.SingleSelection; }
			set { m_View.MultiSelect = value == SelectionMode.MultipleSelection; }
		}

		/// <summary>None hides the filter row; Automatic and Custom show it.</summary>
		public FilterMode FilterMode
		{
			get { return m_FilterMode; }
			set
			{
				m_FilterMode = value;
				UpdateFilterBar();
			}
		}

		public bool GroupByBoxVisible
		{
			get { return m_bGroupByBoxVisible; }
			set
			{
				m_bGroupByBoxVisible = value;
				m_GroupByBox.Visible = value;
			}
		}

		/// <summary>Shows the current row and the row count at the bottom, in BuiltInTexts' words.</summary>
		public bool RecordNavigator
		{
			get { return m_bRecordNavigator; }
			set
			{
				m_bRecordNavigator = value;
				m_Navigator.Visible = value;
			}
		}

		public InheritableBoolean ColumnHeaders
		{
			get { return m_ColumnHeaders; }
			set
			{
				m_ColumnHeaders = value;
				m_View.ColumnHeadersVisible = value != InheritableBoolean.False;
			}
		}

		public InheritableBoolean RowHeaders
		{
			get { return m_RowHeaders; }
			set
			{
				m_RowHeaders = value;
				m_View.RowHeadersVisible = value == InheritableBoolean.True;
			}
		}

		public GridLines GridLines
		{
			get { return m_GridLines; }
			set
			{
				m_GridLines = value;
				m_View.CellBorderStyle = value == GridLines.None ? DataGridViewCellBorderStyle.None : DataGridViewCellBorderStyle.Single;
			}
		}

		/// <summary>True stretches the shown columns over the grid's width.</summary>
		public bool ColumnAutoResize
		{
			get { return m_bColumnAutoResize; }
			set
			{
				m_bColumnAutoResize = value;
				m_View.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.Both;
				FitColumns();
			}
		}

		/// <summary>Whether the filter row shows; a hidden filter row filters nothing.</summary>
		protected virtual bool FilterRowVisible
		{
			get { return m_FilterMode != FilterMode.None; }
		}

		#endregion Properties

		#region Events

		public event EventHandler SelectionChanged;

		/// <summary>A record row was double-clicked.</summary>
		public event RowActionEventHandler RowDoubleClick;

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, e);
		}

		protected virtual void OnRowDoubleClick(RowActionEventArgs e)
		{
			if (RowDoubleClick != null)
				RowDoubleClick(this, e);
		}

		#endregion Events

		#region Binding and structure

		/// <summary>Binds a DataTable, a DataView, or a DataSet's table named by dataMember.</summary>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			m_DataView = dataSource as DataView;
			m_DataTable = m_DataView != null ? m_DataView.Table : dataSource as DataTable;
			DataSet set = dataSource as DataSet;
			if (set != null)
				m_DataTable = String.IsNullOrEmpty(dataMember) ? (set.Tables.Count > 0 ? set.Tables[0] : null) : set.Tables[dataMember];
			else if (dataSource != null && m_DataTable == null)
				throw new ArgumentException("The grid binds a DataTable, a DataView or a DataSet.");

			m_Collapsed.Clear();
			// The columns and their settings stay when the new rows have the same fields.
			bool fits = m_RootTable != null && m_DataTable != null && m_RootTable.Columns.Count == m_DataTable.Columns.Count;
			for (int i = 0; fits && i < m_DataTable.Columns.Count; i++)
				fits = m_RootTable.Columns[i].DataMember == m_DataTable.Columns[i].ColumnName;
			if (fits)
				Rebuild();
			else
				RetrieveStructure();
		}

		/// <summary>Makes a new RootTable with one column per bound field, in the fields' order.</summary>
		public void RetrieveStructure()
		{
			GridEXTable table = new GridEXTable(this);
			if (m_DataTable != null)
			{
				foreach (DataColumn dataColumn in m_DataTable.Columns)
					table.Columns.AddColumn(new GridEXColumn(table, dataColumn.ColumnName, table.Columns.Count));
			}
			m_RootTable = table;
			m_Collapsed.Clear();

			m_View.RowCount = 0;
			m_View.Columns.Clear();
			foreach (TextBox box in m_FilterBoxes.Values)
				box.Dispose();
			m_FilterBoxes.Clear();
			foreach (GridEXColumn column in table.Columns)
			{
				DataGridViewTextBoxColumn viewColumn = new DataGridViewTextBoxColumn();
				viewColumn.Name = column.Key;
				viewColumn.Tag = column;
				viewColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
				m_View.Columns.Add(viewColumn);

				TextBox box = new TextBox();
				box.Tag = column;
				box.TextChanged += delegate { Rebuild(); };
				m_FilterBoxes[column] = box;
				m_FilterBar.Controls.Add(box);
				ApplyColumn(column);
			}
			Rebuild();
		}

		#endregion Binding and structure

		#region Rows

		/// <summary>The shown row at this position, or null.</summary>
		public GridEXRow GetRow(int position)
		{
			return position >= 0 && position < m_Rows.Count ? m_Rows[position] : null;
		}

		/// <summary>Every row that passes the filter, in display order, with those of collapsed groups.</summary>
		public GridEXRow[] GetRows()
		{
			return m_AllRows.ToArray();
		}

		/// <summary>Scrolls the row at this position into view.</summary>
		public void EnsureVisible(int position)
		{
			if (position < 0 || position >= m_View.RowCount)
				return;
			if ((m_View.Rows.GetRowState(position) & DataGridViewElementStates.Displayed) != 0)
				return;
			try
			{
				m_View.FirstDisplayedScrollingRowIndex = position;
			}
			catch (InvalidOperationException)
			{
				// The grid has no room to show rows yet.
			}
		}

		/// <summary>Sizes the columns to the text they show, unless ColumnAutoResize stretches them.</summary>
		public void AutoSizeColumns()
		{
			if (m_bColumnAutoResize || m_View.Columns.Count == 0)
				return;
			m_View.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
			foreach (DataGridViewColumn viewColumn in m_View.Columns)
			{
				if (viewColumn.Width > 400)
					viewColumn.Width = 400;
			}
		}

		/// <summary>
		/// Rebuilds the shown rows from the bound rows: filter, then group and sort, then group
		/// headers. The selected and the current row are kept where they are still shown.
		/// </summary>
		internal void Rebuild()
		{
			if (m_nHold > 0)
				return;
			HashSet<object> before = new HashSet<object>(GetSelectedItems().Select(item => item.GetRow().Identity));
			GridEXRow currentRow = GetRow(Row);
			object current = currentRow == null ? null : currentRow.Identity;

			m_bRebuilding = true;
			try
			{
				m_AllRows.Clear();
				m_Rows.Clear();
				if (m_RootTable != null && m_DataTable != null)
				{
					IEnumerable<DataRow> records = m_DataView != null
						? m_DataView.Cast<DataRowView>().Select(view => view.Row)
						: m_DataTable.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted);
					records = records.Where(PassesFilter);
					AddRows(Order(records).ToList(), 0, "", true);
				}
				m_View.RowCount = 0;
				if (m_View.Columns.Count > 0)
					m_View.RowCount = m_Rows.Count;
				foreach (GridEXRow row in m_Rows)
				{
					if (current != null && current.Equals(row.Identity))
						SetCurrentRow(row.Position);
				}
				m_View.ClearSelection();
				foreach (GridEXRow row in m_Rows)
				{
					if (before.Contains(row.Identity))
						m_View.Rows[row.Position].Selected = true;
				}
				foreach (DataGridViewColumn viewColumn in m_View.Columns)
				{
					SortOrder? order = null;
					foreach (GridEXSortKey key in m_RootTable.SortKeys)
					{
						if (key.Column == viewColumn.Tag)
						{
							order = key.SortOrder;
							break;
						}
					}
					viewColumn.HeaderCell.SortGlyphDirection = order == null ? System.Windows.Forms.SortOrder.None
						: order == SortOrder.Ascending ? System.Windows.Forms.SortOrder.Ascending : System.Windows.Forms.SortOrder.Descending;
				}
				FitColumns();
				SizeRows();
				m_View.Invalidate();
			}
			finally
			{
				m_bRebuilding = false;
				m_Selected = null;
			}
			UpdateGroupByBox();
			UpdateNavigator();
			if (!before.SetEquals(GetSelectedItems().Select(item => item.GetRow().Identity)))
				OnSelectionChanged(EventArgs.Empty);
		}

		private bool PassesFilter(DataRow row)
		{
			if (!FilterRowVisible)
				return true;
			foreach (KeyValuePair<GridEXColumn, TextBox> pair in m_FilterBoxes)
			{
				string text = pair.Value.Text;
				if (text.Length > 0 && Text(row[pair.Key.DataMember]).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) < 0)
					return false;
			}
			return true;
		}

		/// <summary>Orders by the group columns (ascending), then by the sort keys; ties keep the bound order.</summary>
		private IEnumerable<DataRow> Order(IEnumerable<DataRow> records)
		{
			IOrderedEnumerable<DataRow> ordered = null;
			foreach (GridEXGroup group in Groups())
				ordered = ThenBy(ordered, records, group.Column, SortOrder.Ascending);
			foreach (GridEXSortKey key in m_RootTable.SortKeys)
			{
				if (key.Column.m_Table == m_RootTable)
					ordered = ThenBy(ordered, records, key.Column, key.SortOrder);
			}
			return ordered ?? records;
		}

		private static IOrderedEnumerable<DataRow> ThenBy(IOrderedEnumerable<DataRow> ordered, IEnumerable<DataRow> records, GridEXColumn column, SortOrder order)
		{
			Func<DataRow, object> value = row => row[column.DataMember];
			if (ordered == null)
				return order == SortOrder.Ascending ? records.OrderBy(value, s_Comparer) : records.OrderByDescending(value, s_Comparer);
			return order == SortOrder.Ascending ? ordered.ThenBy(value, s_Comparer) : ordered.ThenByDescending(value, s_Comparer);
		}

		private List<GridEXGroup> Groups()
		{
			return m_RootTable.Groups.Where(group => group.Column.m_Table == m_RootTable).ToList();
		}

		/// <summary>Adds the records, under one header row per run of equal values at each group level.</summary>
		private void AddRows(List<DataRow> records, int level, string path, bool shown)
		{
			List<GridEXGroup> groups = Groups();
			if (level >= groups.Count)
			{
				foreach (DataRow record in records)
					AddRow(new GridEXRow(m_RootTable, record), shown);
				return;
			}
			GridEXColumn column = groups[level].Column;
			int start = 0;
			while (start < records.Count)
			{
				object value = records[start][column.DataMember];
				int end = start + 1;
				while (end < records.Count && s_Comparer.Compare(records[end][column.DataMember], value) == 0)
					end++;
				string text = Text(value);
				string groupPath = path + "\u001f" + column.Key + "=" + text;
				int count = end - start;
				string caption = column.Caption + ": " + (text.Length > 0 ? text : "(empty)") + " (" + count + (count == 1 ? " item)" : " items)");
				AddRow(new GridEXRow(m_RootTable, level, groupPath, caption), shown);
				AddRows(records.GetRange(start, count), level + 1, groupPath, shown && !m_Collapsed.Contains(groupPath));
				start = end;
			}
		}

		private void AddRow(GridEXRow row, bool shown)
		{
			m_AllRows.Add(row);
			if (shown)
			{
				row.Position = m_Rows.Count;
				m_Rows.Add(row);
			}
		}

		private void ToggleGroup(GridEXRow row)
		{
			if (!m_Collapsed.Remove(row.m_sGroupPath))
				m_Collapsed.Add(row.m_sGroupPath);
			Rebuild();
		}

		/// <summary>A value as the grid shows it: empty for null, else its current-culture text.</summary>
		private static string Text(object value)
		{
			return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		#endregion Rows

		#region Selection

		internal List<GridEXSelectedItem> GetSelectedItems()
		{
			if (m_Selected == null)
			{
				m_Selected = m_View.SelectedRows.Cast<DataGridViewRow>()
					.Select(row => row.Index)
					.Where(index => index >= 0 && index < m_Rows.Count)
					.OrderBy(index => index)
					.Select(index => new GridEXSelectedItem(m_Rows[index]))
					.ToList();
			}
			return m_Selected;
		}

		internal void ClearSelection()
		{
			m_View.ClearSelection();
		}

		/// <summary>Adds a row to the selection; with single selection it becomes the current and only selected row.</summary>
		internal void SelectRow(int position)
		{
			if (!m_View.MultiSelect)
				SetCurrentRow(position);
			else if (position >= 0 && position < m_View.RowCount)
				m_View.Rows[position].Selected = true;
		}

		private void SetCurrentRow(int position)
		{
			if (position < 0 || position >= m_View.RowCount)
				return;
			DataGridViewColumn first = m_View.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
			if (first != null)
				m_View.CurrentCell = m_View[first.Index, position];
			m_View.Rows[position].Selected = true;
		}

		#endregion Selection

		#region Columns

		/// <summary>Shows a column's caption, visibility, wrapping and alignment in the view.</summary>
		internal void ApplyColumn(GridEXColumn column)
		{
			DataGridViewColumn viewColumn = ViewColumn(column);
			if (viewColumn == null)
				return;
			viewColumn.HeaderText = column.Caption;
			viewColumn.Visible = column.Visible;
			FitColumns();
			viewColumn.DefaultCellStyle.WrapMode = column.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
			int vertical = column.LineAlignment == TextAlignment.Near ? 1 : column.LineAlignment == TextAlignment.Center ? 16 : 256;
			viewColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)((1 << (int)column.TextAlignment) * vertical);
			SizeRows();

			TextBox box;
			if (!column.Visible && m_FilterBoxes.TryGetValue(column, out box))
				box.Text = "";
			LayoutFilterBar();
			UpdateGroupByBox();
		}

		/// <summary>With ColumnAutoResize, stretches or narrows the shown columns, in proportion, to the view's width.</summary>
		private void FitColumns()
		{
			List<DataGridViewColumn> shown = m_View.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
			if (!m_bColumnAutoResize || shown.Count == 0 || m_bFitting)
				return;
			m_bFitting = true;
			int room = m_View.ClientSize.Width - 2 - (m_View.RowHeadersVisible ? m_View.RowHeadersWidth : 0)
				- (m_View.VerticalScrollBarShown ? SystemInformation.VerticalScrollBarWidth : 0);
			int total = shown.Sum(c => c.Width);
			for (int i = 0; i < shown.Count && room > 0; i++)
			{
				int width = i == shown.Count - 1 ? room : Math.Max(20, shown[i].Width * room / Math.Max(total, 1));
				total -= shown[i].Width;
				room -= width;
				shown[i].Width = Math.Max(20, width);
			}
			m_bFitting = false;
		}

		/// <summary>Makes each row as high as the text of its word-wrapped cells needs.</summary>
		private void SizeRows()
		{
			List<DataGridViewColumn> wrapped = m_View.Columns.Cast<DataGridViewColumn>()
				.Where(c => c.Visible && ((GridEXColumn)c.Tag).WordWrap).ToList();
			if (wrapped.Count == 0)
				return;
			int lineHeight = m_View.RowTemplate.Height;
			for (int i = 0; i < m_Rows.Count; i++)
			{
				int height = lineHeight;
				if (m_Rows[i].RowType == RowType.Record)
				{
					foreach (DataGridViewColumn viewColumn in wrapped)
					{
						Size size = TextRenderer.MeasureText(Text(m_Rows[i].GetValue((GridEXColumn)viewColumn.Tag)), m_View.Font,
							new Size(Math.Max(viewColumn.Width - 6, 10), Int32.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
						height = Math.Max(height, size.Height + 6);
					}
				}
				if (m_View.Rows[i].Height != height)
					m_View.Rows[i].Height = height;
			}
		}

		internal int GetColumnWidth(GridEXColumn column)
		{
			DataGridViewColumn viewColumn = ViewColumn(column);
			return viewColumn == null ? 0 : viewColumn.Width;
		}

		internal void SetColumnWidth(GridEXColumn column, int width)
		{
			DataGridViewColumn viewColumn = ViewColumn(column);
			if (viewColumn != null && width > 0)
				viewColumn.Width = width;
		}

		internal int GetColumnPosition(GridEXColumn column)
		{
			DataGridViewColumn viewColumn = ViewColumn(column);
			return viewColumn == null ? column.Index : viewColumn.DisplayIndex;
		}

		internal void SetColumnPosition(GridEXColumn column, int position)
		{
			DataGridViewColumn viewColumn = ViewColumn(column);
			if (viewColumn != null)
				viewColumn.DisplayIndex = Math.Max(0, Math.Min(position, m_View.Columns.Count - 1));
		}

		private DataGridViewColumn ViewColumn(GridEXColumn column)
		{
			if (column.m_Table != m_RootTable || column.Index >= m_View.Columns.Count)
				return null;
			return m_View.Columns[column.Index];
		}

		/// <summary>Opens a small window that shows or hides the columns by a check box each.</summary>
		public void ShowFieldChooser()
		{
			if (m_RootTable == null)
				return;
			if (m_FieldChooser != null && !m_FieldChooser.IsDisposed)
			{
				m_FieldChooser.Activate();
				return;
			}
			List<GridEXColumn> columns = m_RootTable.Columns.Where(c => c.ShowInFieldChooser).ToList();
			CheckedListBox list = new CheckedListBox();
			list.Dock = DockStyle.Fill;
			list.CheckOnClick = true;
			list.IntegralHeight = false;
			foreach (GridEXColumn column in columns)
				list.Items.Add(column.Caption, column.Visible);
			list.ItemCheck += delegate(object sender, ItemCheckEventArgs e) { columns[e.Index].Visible = e.NewValue == CheckState.Checked; };

			m_FieldChooser = new Form();
			m_FieldChooser.Text = "Field Chooser";
			m_FieldChooser.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			m_FieldChooser.ShowInTaskbar = false;
			m_FieldChooser.StartPosition = FormStartPosition.Manual;
			m_FieldChooser.Size = new Size(200, 300);
			m_FieldChooser.Location = PointToScreen(new Point(Math.Max(0, Width - 200), 0));
			m_FieldChooser.Controls.Add(list);
			m_FieldChooser.Show(FindForm());
		}

		#endregion Columns

		#region Layout

		/// <summary>The columns' visibility, widths and order, the sort keys, the groups and the group-by box.</summary>
		public GridEXLayout GetLayout()
		{
			XElement table = new XElement("RootTable");
			if (m_RootTable != null)
			{
				foreach (GridEXColumn column in m_RootTable.Columns)
				{
					table.Add(new XElement("Column", new XAttribute("Key", column.Key), new XAttribute("Visible", column.Visible),
						new XAttribute("Width", column.Width), new XAttribute("Position", column.Position)));
				}
				foreach (GridEXSortKey key in m_RootTable.SortKeys)
					table.Add(new XElement("SortKey", new XAttribute("Column", key.Column.Key), new XAttribute("Order", key.SortOrder)));
				foreach (GridEXGroup group in m_RootTable.Groups)
					table.Add(new XElement("Group", new XAttribute("Column", group.Column.Key)));
			}
			XElement data = new XElement("GridEXLayoutData", table, new XElement("GroupByBoxVisible", GroupByBoxVisible));
			GridEXLayout layout = new GridEXLayout();
			layout.LayoutString = data.ToString(SaveOptions.DisableFormatting);
			return layout;
		}

		/// <summary>
		/// Applies a layout from GetLayout to the current columns. Columns it does not name keep their
		/// settings; sort keys change only when it has some; text that is no such layout changes nothing.
		/// </summary>
		public void LoadLayout(GridEXLayout layout)
		{
			XElement data;
			try
			{
				data = XElement.Parse(layout.LayoutString);
			}
			catch (XmlException)
			{
				return;
			}
			XElement box = data.Element("GroupByBoxVisible");
			if (box != null)
				GroupByBoxVisible = (bool)box;
			XElement table = data.Element("RootTable");
			if (table == null || m_RootTable == null)
				return;

			m_nHold++;
			try
			{
				List<XElement> columns = table.Elements("Column").Where(e => m_RootTable.Columns.Contains((string)e.Attribute("Key"))).ToList();
				foreach (XElement e in columns)
				{
					GridEXColumn column = m_RootTable.Columns[(string)e.Attribute("Key")];
					column.Visible = (bool?)e.Attribute("Visible") ?? column.Visible;
					column.Width = (int?)e.Attribute("Width") ?? 0;
				}
				foreach (XElement e in columns.OrderBy(e => (int?)e.Attribute("Position") ?? 0))
					m_RootTable.Columns[(string)e.Attribute("Key")].Position = (int?)e.Attribute("Position") ?? 0;

				List<XElement> keys = table.Elements("SortKey").Where(e => m_RootTable.Columns.Contains((string)e.Attribute("Column"))).ToList();
				if (keys.Count > 0)
				{
					m_RootTable.SortKeys.Clear();
					foreach (XElement e in keys)
					{
						SortOrder order = (string)e.Attribute("Order") == "Descending" ? SortOrder.Descending : SortOrder.Ascending;
						m_RootTable.SortKeys.Add(new GridEXSortKey(m_RootTable.Columns[(string)e.Attribute("Column")], order));
					}
				}
				m_RootTable.Groups.Clear();
				foreach (XElement e in table.Elements("Group").Where(e => m_RootTable.Columns.Contains((string)e.Attribute("Column"))))
					m_RootTable.Groups.Add(new GridEXGroup(m_RootTable.Columns[(string)e.Attribute("Column")]));
			}
			finally
			{
				m_nHold--;
			}
			Rebuild();
		}

		#endregion Layout

		#region Group-by box, filter row, navigator

		private void UpdateGroupByBox()
		{
			List<GridEXGroup> groups = m_RootTable == null ? new List<GridEXGroup>() : Groups();
			m_GroupByBox.Text = groups.Count == 0
				? "Drag a column header here, or click here, to group the rows by that column."
				: "Grouped by: " + String.Join(" > ", groups.Select(g => g.Column.Caption).ToArray()) + "   (click to change)";
		}

		/// <summary>Opens a menu of the columns that may group; a checked column groups the rows.</summary>
		private void GroupByBox_Click(object sender, EventArgs e)
		{
			if (m_RootTable == null || !AllowGroupingMenu)
				return;
			foreach (ToolStripItem old in m_GroupMenu.Items.Cast<ToolStripItem>().ToList())
				old.Dispose();
			m_GroupMenu.Items.Clear();
			foreach (GridEXColumn column in m_RootTable.Columns)
			{
				GridEXColumn groupColumn = column;
				GridEXGroup group = m_RootTable.Groups.FirstOrDefault(g => g.Column == groupColumn);
				if (!column.AllowGroup || (!column.Visible && group == null))
					continue;
				ToolStripMenuItem item = new ToolStripMenuItem(column.Caption);
				item.Checked = group != null;
				item.Click += delegate
				{
					if (group != null)
						m_RootTable.Groups.Remove(group);
					else
						m_RootTable.Groups.Add(new GridEXGroup(groupColumn));
				};
				m_GroupMenu.Items.Add(item);
			}
			if (m_RootTable.Groups.Count > 0)
			{
				m_GroupMenu.Items.Add(new ToolStripSeparator());
				m_GroupMenu.Items.Add("Remove All Groups", null, delegate { m_RootTable.Groups.Clear(); });
			}
			m_GroupMenu.Show(m_GroupByBox, new Point(0, m_GroupByBox.Height));
		}

		/// <summary>Shows or hides the filter row; hiding it clears its boxes, so nothing stays filtered out.</summary>
		protected void UpdateFilterBar()
		{
			bool visible = FilterRowVisible;
			m_FilterBar.Visible = visible;
			if (!visible)
			{
				m_nHold++;
				try
				{
					foreach (TextBox box in m_FilterBoxes.Values)
						box.Text = "";
				}
				finally
				{
					m_nHold--;
				}
			}
			Rebuild();
			LayoutFilterBar();
		}

		/// <summary>Puts each column's filter box right above the column.</summary>
		private void LayoutFilterBar()
		{
			foreach (KeyValuePair<GridEXColumn, TextBox> pair in m_FilterBoxes)
			{
				DataGridViewColumn viewColumn = ViewColumn(pair.Key);
				Rectangle bounds = viewColumn != null && viewColumn.Visible ? m_View.GetColumnDisplayRectangle(viewColumn.Index, false) : Rectangle.Empty;
				pair.Value.Visible = bounds.Width > 0;
				if (bounds.Width > 0)
					pair.Value.SetBounds(bounds.X, 1, bounds.Width, m_FilterBar.Height - 2);
			}
		}

		internal void UpdateNavigator()
		{
			if (m_Navigator == null || BuiltInTexts == null)
				return;
			string text = BuiltInTexts.Contains(GridEXBuiltInText.RecordCount) ? BuiltInTexts[GridEXBuiltInText.RecordCount] : BuiltInTexts[GridEXBuiltInText.RecordCountPlural];
			string[] parts = text.Split('|');
			m_Navigator.Text = " " + parts[0] + " " + (Row + 1) + " " + (parts.Length > 1 ? parts[1] : "/") + " " + RowCount;
		}

		#endregion Group-by box, filter row, navigator

		#region View events

		private void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex < 0)
				return;
			GridEXRow row = m_Rows[e.RowIndex];
			GridEXColumn column = (GridEXColumn)m_View.Columns[e.ColumnIndex].Tag;
			e.Value = row.RowType == RowType.Record ? Text(row.GetValue(column)) : "";
		}

		/// <summary>Draws a group header across the whole row: [-] or [+], then its caption.</summary>
		private void View_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || m_Rows[e.RowIndex].RowType != RowType.GroupHeader)
				return;
			GridEXRow row = m_Rows[e.RowIndex];
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			Rectangle bounds = e.RowBounds;
			using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : SystemColors.ControlLight))
				e.Graphics.FillRectangle(back, bounds);
			int indent = (m_View.RowHeadersVisible ? m_View.RowHeadersWidth : 0) + 4 + row.m_nLevel * 16;
			Rectangle textBounds = new Rectangle(bounds.X + indent, bounds.Y, Math.Max(0, bounds.Width - indent), bounds.Height);
			string text = (m_Collapsed.Contains(row.m_sGroupPath) ? "[+] " : "[-] ") + row.GroupCaption;
			TextRenderer.DrawText(e.Graphics, text, m_View.Font, textBounds, selected ? SystemColors.HighlightText : SystemColors.ControlText,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
			e.Handled = true;
		}

		private void View_SelectionChanged(object sender, EventArgs e)
		{
			m_Selected = null;
			UpdateNavigator();
			if (!m_bRebuilding)
				OnSelectionChanged(e);
		}

		/// <summary>A click on a header sorts by that column, ascending, or descending on the second click.</summary>
		private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || m_RootTable == null || e.ColumnIndex < 0)
				return;
			GridEXColumn column = (GridEXColumn)m_View.Columns[e.ColumnIndex].Tag;
			GridEXSortKeyCollection keys = m_RootTable.SortKeys;
			SortOrder order = keys.Count > 0 && keys[0].Column == column && keys[0].SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			m_nHold++;
			try
			{
				keys.Clear();
				keys.Add(new GridEXSortKey(column, order));
			}
			finally
			{
				m_nHold--;
			}
			Rebuild();
		}

		/// <summary>A left press on a header may start dragging that column to the group-by box.</summary>
		private void View_MouseDown(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = m_View.HitTest(e.X, e.Y);
			m_DraggedColumn = e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= 0
				? m_View.Columns[hit.ColumnIndex] : null;
			if (m_DraggedColumn != null)
				m_nDraggedFrom = m_DraggedColumn.DisplayIndex;
		}

		/// <summary>A right click on a row that is not selected makes it the selected row, for the context menu.</summary>
		private void View_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.RowIndex < m_View.RowCount
				&& (m_View.Rows.GetRowState(e.RowIndex) & DataGridViewElementStates.Selected) == 0)
			{
				m_View.ClearSelection();
				SetCurrentRow(e.RowIndex);
			}
		}

		/// <summary>A header dropped on the group-by box groups the rows by its column (and keeps its place).</summary>
		private void View_MouseUp(object sender, MouseEventArgs e)
		{
			DataGridViewColumn viewColumn = m_DraggedColumn;
			m_DraggedColumn = null;
			if (viewColumn == null || !m_bGroupByBoxVisible || m_RootTable == null)
				return;
			Point point = m_GroupByBox.PointToClient(m_View.PointToScreen(e.Location));
			GridEXColumn column = (GridEXColumn)viewColumn.Tag;
			if (!m_GroupByBox.ClientRectangle.Contains(point) || !column.AllowGroup || m_RootTable.Groups.Any(g => g.Column == column))
				return;
			viewColumn.DisplayIndex = m_nDraggedFrom;
			m_RootTable.Groups.Add(new GridEXGroup(column));
		}

		/// <summary>A click on a group header's [-] or [+] collapses or expands the group.</summary>
		private void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.RowIndex >= m_Rows.Count || e.ColumnIndex < 0)
				return;
			GridEXRow row = m_Rows[e.RowIndex];
			if (row.RowType != RowType.GroupHeader)
				return;
			int x = m_View.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X + e.X;
			int toggleEnd = (m_View.RowHeadersVisible ? m_View.RowHeadersWidth : 0) + 4 + row.m_nLevel * 16 + 24;
			if (x < toggleEnd)
				ToggleGroup(row);
		}

		private void View_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= m_Rows.Count)
				return;
			GridEXRow row = m_Rows[e.RowIndex];
			if (row.RowType == RowType.GroupHeader)
			{
				ToggleGroup(row);
				return;
			}
			OnDoubleClick(EventArgs.Empty);
			OnRowDoubleClick(new RowActionEventArgs(row));
		}

		#endregion View events

		#region Control overrides

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			m_View.ContextMenuStrip = ContextMenuStrip;
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			if (m_View != null)
				m_View.BackgroundColor = BackColor;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_View.Focus();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_GroupMenu.Dispose();
				if (m_FieldChooser != null)
					m_FieldChooser.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Control overrides

		#region ISupportInitialize

		public void BeginInit()
		{
			m_nHold++;
		}

		public void EndInit()
		{
			m_nHold--;
			Rebuild();
		}

		#endregion ISupportInitialize

		#region Nested types

		private class GridView : DataGridView
		{
			public GridView()
			{
				DoubleBuffered = true;
			}

			public GridView(EventHandler scrollBarShownOrHidden)
				: this()
			{
				VerticalScrollBar.VisibleChanged += scrollBarShownOrHidden;
			}

			public bool VerticalScrollBarShown
			{
				get { return VerticalScrollBar.Visible; }
			}
		}

		/// <summary>Orders values: empty first, then by the values' own order, else by their text.</summary>
		private class ValueComparer : IComparer<object>
		{
			public int Compare(object a, object b)
			{
				bool aEmpty = a == null || a is DBNull;
				bool bEmpty = b == null || b is DBNull;
				if (aEmpty || bEmpty)
					return aEmpty == bEmpty ? 0 : aEmpty ? -1 : 1;
				if (a is string && b is string)
					return String.Compare((string)a, (string)b, StringComparison.CurrentCultureIgnoreCase);
				if (a.GetType() == b.GetType() && a is IComparable)
					return ((IComparable)a).CompareTo(b);
				return String.Compare(Text(a), Text(b), StringComparison.CurrentCultureIgnoreCase);
			}
		}

		#endregion Nested types
	}
}
