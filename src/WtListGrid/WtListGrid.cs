/*
 * WtListGrid: the program's list grid, a GridEX with the few switches the list windows use
 * (EnableFilter shows the filter row, EnableGrouping allows the group-by box) and PrintGrid,
 * which prints the shown columns and rows through System.Drawing.Printing after a print dialog:
 * ReportTitle on top of each page, the column captions, the rows (group headers in bold), and
 * PageText with the page number at the foot.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;

#endregion

namespace WtListGrid
{
	public class WtListGrid : GridEX
	{
		#region Members

		private bool m_bEnableFilter;
		private bool m_bEnableGrouping = true;
		private string m_sPageText = "Page";
		private string m_sReportTitle = "";

		// Print state: the next row to print and the page number.
		private int m_nPrintRow;
		private int m_nPrintPage;

		#endregion Members

		#region Properties

		/// <summary>Shows the filter row (in Automatic mode when FilterMode is None); false hides it and clears it.</summary>
		public bool EnableFilter
		{
			get { return m_bEnableFilter; }
			set
			{
				m_bEnableFilter = value;
				if (value && FilterMode == FilterMode.None)
					FilterMode = FilterMode.Automatic;
				else
					UpdateFilterBar();
			}
		}

		/// <summary>False hides the group-by box.</summary>
		public bool EnableGrouping
		{
			get { return m_bEnableGrouping; }
			set
			{
				m_bEnableGrouping = value;
				if (!value)
					GroupByBoxVisible = false;
			}
		}

		/// <summary>The word before the page number at the foot of a printed page.</summary>
		public string PageText
		{
			get { return m_sPageText; }
			set { m_sPageText = value ?? ""; }
		}

		/// <summary>The heading of each printed page; none when empty.</summary>
		public string ReportTitle
		{
			get { return m_sReportTitle; }
			set { m_sReportTitle = value ?? ""; }
		}

		protected override bool FilterRowVisible
		{
			get { return base.FilterRowVisible && m_bEnableFilter; }
		}

		#endregion Properties

		/// <summary>The shown columns, left to right, as they are printed and exported.</summary>
		internal List<GridEXColumn> GetShownColumns()
		{
			return RootTable == null ? new List<GridEXColumn>()
				: RootTable.Columns.Where(c => c.Visible).OrderBy(c => c.Position).ToList();
		}

		#region Printing

		/// <summary>Prints the shown columns and rows after the user picks a printer.</summary>
		public void PrintGrid()
		{
			if (PrinterSettings.InstalledPrinters.Count == 0)
			{
				MessageBox.Show("No printer is installed.", "Print List", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			try
			{
				using (PrintDocument document = CreatePrintDocument())
				using (PrintDialog dialog = new PrintDialog())
				{
					dialog.Document = document;
					dialog.UseEXDialog = true;
					if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
						document.Print();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("The list could not be printed: " + ex.Message, "Print List", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private PrintDocument CreatePrintDocument()
		{
			PrintDocument document = new PrintDocument();
			document.DocumentName = ReportTitle.Length > 0 ? ReportTitle : (FindForm() != null ? FindForm().Text : Name);
			document.BeginPrint += delegate
			{
				m_nPrintRow = 0;
				m_nPrintPage = 0;
			};
			document.PrintPage += PrintPage;
			return document;
		}

		/// <summary>Prints one page; the columns keep the grid's widths, narrowed in proportion when the page is too small.</summary>
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle area = e.MarginBounds;
			m_nPrintPage++;
			List<GridEXColumn> columns = GetShownColumns();
			float total = columns.Sum(c => (float)Math.Max(c.Width, 20));
			float scale = total > area.Width || ColumnAutoResize ? area.Width / Math.Max(total, 1f) : 1f;
			float[] widths = columns.Select(c => Math.Max(c.Width, 20) * scale).ToArray();

			using (Font bold = new Font(Font, FontStyle.Bold))
			using (Font titleFont = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold))
			using (StringFormat clip = new StringFormat(StringFormatFlags.NoWrap))
			using (StringFormat wrap = new StringFormat())
			{
				clip.Trimming = StringTrimming.EllipsisCharacter;
				float y = area.Top;
				if (ReportTitle.Length > 0)
				{
					g.DrawString(ReportTitle, titleFont, Brushes.Black, area.Left, y);
					y += titleFont.GetHeight(g) + 8;
				}
				if (ColumnHeaders != InheritableBoolean.False && columns.Count > 0)
				{
					float x = area.Left;
					float height = bold.GetHeight(g) + 4;
					for (int i = 0; i < columns.Count; i++)
					{
						g.DrawString(columns[i].Caption, bold, Brushes.Black, new RectangleF(x, y, widths[i], height), clip);
						x += widths[i];
					}
					y += height;
					g.DrawLine(Pens.Black, area.Left, y, area.Right, y);
					y += 2;
				}

				bool firstOnPage = true;
				while (m_nPrintRow < RowCount)
				{
					GridEXRow row = GetRow(m_nPrintRow);
					float height;
					if (row.RowType == RowType.GroupHeader)
					{
						height = bold.GetHeight(g) + 4;
						if (!firstOnPage && y + height > area.Bottom)
							break;
						g.DrawString(row.GroupCaption, bold, Brushes.Black, new RectangleF(area.Left, y, area.Width, height), clip);
					}
					else
					{
						string[] texts = columns.Select(c => Convert.ToString(row.GetValue(c), CultureInfo.CurrentCulture)).ToArray();
						height = Font.GetHeight(g);
						for (int i = 0; i < columns.Count; i++)
						{
							if (columns[i].WordWrap)
								height = Math.Max(height, g.MeasureString(texts[i], Font, (int)widths[i], wrap).Height);
						}
						height += 2;
						if (!firstOnPage && y + height > area.Bottom)
							break;
						float x = area.Left;
						for (int i = 0; i < columns.Count; i++)
						{
							g.DrawString(texts[i], Font, Brushes.Black, new RectangleF(x, y, widths[i], height), columns[i].WordWrap ? wrap : clip);
							x += widths[i];
						}
					}
					y += height;
					m_nPrintRow++;
					firstOnPage = false;
				}

				string foot = (PageText + " " + m_nPrintPage).Trim();
				SizeF footSize = g.MeasureString(foot, Font);
				g.DrawString(foot, Font, Brushes.Black, area.Left + (area.Width - footSize.Width) / 2, area.Bottom + 4);
			}
			e.HasMorePages = m_nPrintRow < RowCount;
		}

		#endregion Printing
	}
}
