/*
 * A stand-in for the commercial grid control, for this project's runs and tests: the enums, the
 * built-in texts, the layout holder and the event arguments the program names.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace Janus.Windows.GridEX
{
	#region Enums

	public enum InheritableBoolean { Default, True, False }

	/// <summary>None hides the filter row; Automatic and Custom show it (one text box per column).</summary>
	public enum FilterMode { None, Automatic, Custom }

	public enum SortOrder { Ascending, Descending }

	public enum SelectionMode { SingleSelection, MultipleSelection }

	/// <summary>Kept only; the stand-in draws every style the same way.</summary>
	public enum VisualStyle { Standard, VS2005, Office2003, Office2007 }

	public enum GridLines { Default, None }

	public enum EditType { TextBox, MultiLine }

	public enum TextAlignment { Near, Center, Far }

	public enum ButtonAppearance { Regular }

	/// <summary>A data row, or the header row of a group.</summary>
	public enum RowType { Record, GroupHeader }

	/// <summary>
	/// The record navigator's text, "label|separator", for example "Print:|Of" shows "Print: 3 Of 10".
	/// </summary>
	public enum GridEXBuiltInText { RecordCount, RecordCountPlural }

	#endregion Enums

	#region GridEXBuiltInTextCollection

	public class GridEXBuiltInTextCollection
	{
		private Dictionary<GridEXBuiltInText, string> m_Texts = new Dictionary<GridEXBuiltInText, string>();
		private GridEX m_Grid;

		internal GridEXBuiltInTextCollection(GridEX grid)
		{
			m_Grid = grid;
		}

		public string this[GridEXBuiltInText text]
		{
			get
			{
				string value;
				return m_Texts.TryGetValue(text, out value) ? value : "Record:|Of";
			}
			set
			{
				m_Texts[text] = value;
				m_Grid.UpdateNavigator();
			}
		}

		internal bool Contains(GridEXBuiltInText text)
		{
			return m_Texts.ContainsKey(text);
		}
	}

	#endregion GridEXBuiltInTextCollection

	#region GridEXLayout, editors style, event arguments

	/// <summary>A grid's layout as a string: see GridEX.GetLayout and GridEX.LoadLayout.</summary>
	public class GridEXLayout
	{
		public string LayoutString { get; set; } = "";
	}

	public class GridEXEditorsControlStyle
	{
		public ButtonAppearance ButtonAppearance { get; set; }
	}

	public class RowActionEventArgs : EventArgs
	{
		public RowActionEventArgs(GridEXRow row)
		{
			Row = row;
		}

		public GridEXRow Row { get; private set; }
	}

	public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

	#endregion GridEXLayout, editors style, event arguments
}
