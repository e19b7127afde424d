/*
 * A stand-in for the commercial grid control, for this project's runs and tests: the root table
 * with its columns, sort keys and groups. Every change is passed on to the grid, which redraws
 * its columns or rebuilds its rows.
 */
#region

using System;
using System.Collections.ObjectModel;

#endregion

namespace Janus.Windows.GridEX
{
	#region GridEXTable

	/// <summary>The grid's columns, sort keys and groups; made by GridEX.RetrieveStructure.</summary>
	public class GridEXTable
	{
		internal GridEX m_Grid;

		internal GridEXTable(GridEX grid)
		{
			m_Grid = grid;
			Columns = new GridEXColumnCollection(this);
			SortKeys = new GridEXSortKeyCollection(this);
			Groups = new GridEXGroupCollection(this);
		}

		public GridEXColumnCollection Columns { get; private set; }
		public GridEXSortKeyCollection SortKeys { get; private set; }
		public GridEXGroupCollection Groups { get; private set; }

		internal void RowsChanged()
		{
			if (m_Grid.RootTable == this)
				m_Grid.Rebuild();
		}
	}

	#endregion GridEXTable

	#region GridEXColumn

	/// <summary>One bound field. Key and DataMember are the field's name; Index is its place in Columns.</summary>
	public class GridEXColumn
	{
		internal GridEXTable m_Table;
		private string m_sCaption;
		private bool m_bVisible = true;
		private bool m_bWordWrap;
		private TextAlignment m_TextAlignment = TextAlignment.Near;
		private TextAlignment m_LineAlignment = TextAlignment.Center;

		internal GridEXColumn(GridEXTable table, string key, int index)
		{
			m_Table = table;
			Key = key;
			DataMember = key;
			Index = index;
			m_sCaption = key;
		}

		public string Key { get; private set; }
		public string DataMember { get; private set; }
		public int Index { get; private set; }

		public string Caption
		{
			get { return m_sCaption; }
			set { m_sCaption = value; Changed(); }
		}

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; Changed(); }
		}

		public bool WordWrap
		{
			get { return m_bWordWrap; }
			set { m_bWordWrap = value; Changed(); }
		}

		public TextAlignment TextAlignment
		{
			get { return m_TextAlignment; }
			set { m_TextAlignment = value; Changed(); }
		}

		public TextAlignment LineAlignment
		{
			get { return m_LineAlignment; }
			set { m_LineAlignment = value; Changed(); }
		}

		/// <summary>False keeps the column out of grouping.</summary>
		public bool AllowGroup { get; set; } = true;

		/// <summary>False keeps the column out of the field chooser.</summary>
		public bool ShowInFieldChooser { get; set; } = true;

		/// <summary>Kept only: the grid never edits.</summary>
		public EditType EditType { get; set; }

		/// <summary>Kept only: wrapped rows grow to fit their text.</summary>
		public int MaxLines { get; set; } = 1;

		/// <summary>The width in pixels, as shown.</summary>
		public int Width
		{
			get { return m_Table.m_Grid.GetColumnWidth(this); }
			set { m_Table.m_Grid.SetColumnWidth(this, value); }
		}

		/// <summary>The place among the shown columns, left to right.</summary>
		public int Position
		{
			get { return m_Table.m_Grid.GetColumnPosition(this); }
			set { m_Table.m_Grid.SetColumnPosition(this, value); }
		}

		private void Changed()
		{
			if (m_Table.m_Grid.RootTable == m_Table)
				m_Table.m_Grid.ApplyColumn(this);
		}
	}

	#endregion GridEXColumn

	#region GridEXColumnCollection

	public class GridEXColumnCollection : ReadOnlyCollection<GridEXColumn>
	{
		internal GridEXColumnCollection(GridEXTable table)
			: base(new System.Collections.Generic.List<GridEXColumn>())
		{
		}

		/// <summary>The column with this key; throws when there is none, as the callers expect.</summary>
		public GridEXColumn this[string key]
		{
			get
			{
				GridEXColumn column = Find(key);
				if (column == null)
					throw new ArgumentException("No column '" + key + "' in the grid.");
				return column;
			}
		}

		public bool Contains(string key)
		{
			return Find(key) != null;
		}

		internal GridEXColumn Find(string key)
		{
			foreach (GridEXColumn column in Items)
			{
				if (String.Equals(column.Key, key, StringComparison.OrdinalIgnoreCase))
					return column;
			}
			return null;
		}

		internal void AddColumn(GridEXColumn column)
		{
			Items.Add(column);
		}
	}

	#endregion GridEXColumnCollection

	#region Sort keys and groups

	public class GridEXSortKey
	{
		public GridEXSortKey(GridEXColumn column, SortOrder sortOrder)
		{
			if (column == null)
				throw new ArgumentNullException("column");
			Column = column;
			SortOrder = sortOrder;
		}

		public GridEXColumn Column { get; private set; }
		public SortOrder SortOrder { get; private set; }
	}

	/// <summary>
	/// A list of the table's that re-sorts or re-groups the rows whenever it changes.
	/// </summary>
	public class GridEXTableCollection<T> : Collection<T>
	{
		private GridEXTable m_Table;

		internal GridEXTableCollection(GridEXTable table)
		{
			m_Table = table;
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			m_Table.RowsChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			m_Table.RowsChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			m_Table.RowsChanged();
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			m_Table.RowsChanged();
		}
	}

	/// <summary>The sort keys, first key first. Adding or clearing re-sorts the rows.</summary>
	public class GridEXSortKeyCollection : GridEXTableCollection<GridEXSortKey>
	{
		internal GridEXSortKeyCollection(GridEXTable table) : base(table)
		{
		}
	}

	public class GridEXGroup
	{
		public GridEXGroup(GridEXColumn column)
		{
			if (column == null)
				throw new ArgumentNullException("column");
			Column = column;
		}

		public GridEXColumn Column { get; private set; }
	}

	/// <summary>The grouping columns, outermost first. Rows are grouped by equal values, ascending.</summary>
	public class GridEXGroupCollection : GridEXTableCollection<GridEXGroup>
	{
		internal GridEXGroupCollection(GridEXTable table) : base(table)
		{
		}
	}

	#endregion Sort keys and groups
}
