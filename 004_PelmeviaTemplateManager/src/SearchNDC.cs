/*
 * Placeholder for the NDC search form, owned by issue 9: it holds the members its callers use
 * so the program compiles, and opening it throws NotImplementedException.
 */
using System;
using System.Windows.Forms;

namespace Pelmevia.TemplateManager
{
	public class SearchNDC : Form
	{
		public TextBox txtSearchValue;

		public SearchNDC()
		{
			throw new NotImplementedException("SearchNDC is owned by issue 9");
		}

		public bool UseSelectedRecordEnabled
		{
			set { throw new NotImplementedException("SearchNDC is owned by issue 9"); }
		}

		public SearchNDCResult SearchNDCResult
		{
			get { throw new NotImplementedException("SearchNDC is owned by issue 9"); }
		}

		public void OnSearchNDCComplete()
		{
			throw new NotImplementedException("SearchNDC is owned by issue 9");
		}
	}
}
