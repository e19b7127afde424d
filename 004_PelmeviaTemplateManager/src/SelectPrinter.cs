/*
 * Placeholder for the printer selection dialog, owned by issue 8: it holds the members its
 * callers use so the program compiles, and opening it throws NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pelmevia.TemplateManager
{
	public class SelectPrinter : Form
	{
		public Label lbl_Info;

		public SelectPrinter()
		{
			throw new NotImplementedException("SelectPrinter is owned by issue 8");
		}

		public List<string> PrinterList
		{
			set { throw new NotImplementedException("SelectPrinter is owned by issue 8"); }
		}

		public string DefaultPrinterSelection
		{
			set { throw new NotImplementedException("SelectPrinter is owned by issue 8"); }
		}

		public string SelectedPrinter
		{
			get { throw new NotImplementedException("SelectPrinter is owned by issue 8"); }
		}
	}
}
