/*
 * A stand-in for the commercial grid control, for this project's runs and tests: the grid's rows
 * (records and group headers), their cells, and the selected rows.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace Janus.Windows.GridEX
{
	#region GridEXRow

	/// <summary>
	/// A row as the grid shows it. Position is its index for GetRow (-1 while its group is
	/// collapsed). A record's cells are the bound row's values, in the order of RootTable.Columns.
	/// </summary>
	public class GridEXRow
	{
		internal DataRow m_DataRow;
		internal int m_nLevel;
		internal string m_sGroupPath;
		private GridEXTable m_Table;
		private GridEXCellCollection m_Cells;

		internal GridEXRow(GridEXTable table, DataRow dataRow)
		{
			m_Table = table;
			m_DataRow = dataRow;
			RowType = RowType.Record;
			Position = -1;
		}

		internal GridEXRow(GridEXTable table, int level, string path, string caption)
		{
			m_Table = table;
			m_nLevel = level;
			m_sGroupPath = path;
			GroupCaption = caption;
			RowType = RowType.GroupHeader;
			Position = -1;
		}

		public RowType RowType { get; private set; }
		public int Position { get; internal set; }

		/// <summary>A group header's text, for example "Form: Tablet (3 items)"; empty for records.</summary>
		public string GroupCaption { get; private set; } = "";

		public GridEXCellCollection Cells
		{
			get
			{
				if (m_Cells == null)
					m_Cells = new GridEXCellCollection(this, m_Table);
				return m_Cells;
			}
		}

		/// <summary>The bound value (DBNull when empty); null on a group header.</summary>
		public object GetValue(GridEXColumn column)
		{
			return m_DataRow == null ? null : m_DataRow[column.DataMember];
		}

		/// <summary>What identifies the row across rebuilds: its data row, or its group path.</summary>
		internal object Identity
		{
			get { return (object)m_DataRow ?? m_sGroupPath; }
		}
	}

	#endregion GridEXRow

	#region Cells

	public class GridEXCell
	{
		private GridEXRow m_Row;

		internal GridEXCell(GridEXRow row, GridEXColumn column)
		{
			m_Row = row;
			Column = column;
		}

		public GridEXColumn Column { get; private set; }

		public object Value
		{
			get { return m_Row.GetValue(Column); }
		}
	}

	public class GridEXCellCollection
	{
		private GridEXRow m_Row;
		private GridEXTable m_Table;

		internal GridEXCellCollection(GridEXRow row, GridEXTable table)
		{
			m_Row = row;
			m_Table = table;
		}

		public int Count
		{
			get { return m_Table.Columns.Count; }
		}

		public GridEXCell this[int index]
		{
			get { return new GridEXCell(m_Row, m_Table.Columns[index]); }
		}

		public GridEXCell this[string key]
		{
			get { return new GridEXCell(m_Row, m_Table.Columns[key]); }
		}
	}

	#endregion Cells

	#region Selected items

	public class GridEXSelectedItem
	{
		private GridEXRow m_Row;

		internal GridEXSelectedItem(GridEXRow row)
		{
			m_Row = row;
		}

		public RowType RowType
		{
			get { return m_Row.RowType; }
		}

		public int Position
		{
			get { return m_Row.Position; }
		}

		public GridEXRow GetRow()
		{
			return m_Row;
		}
	}

	/// <summary>The selected rows, top to bottom.</summary>
	public class GridEXSelectedItemCollection
	{
		private GridEX m_Grid;

		internal GridEXSelectedItemCollection(GridEX grid)
		{
			m_Grid = grid;
		}

		private List<GridEXSelectedItem> Items
		{
			get { return m_Grid.GetSelectedItems(); }
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public GridEXSelectedItem this[int index]
		{
			get { return Items[index]; }
		}

		public void Clear()
		{
			m_Grid.ClearSelection();
		}

		/// <summary>Adds the row at this position to the selection.</summary>
		public void Add(int position)
		{
			m_Grid.SelectRow(position);
		}
	}

	#endregion Selected items
}
