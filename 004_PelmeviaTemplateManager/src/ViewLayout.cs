/*
 * Placeholder for the template layout viewer, owned by issue 7: it holds the members its callers
 * use so the program compiles, and opening it throws NotImplementedException.
 */
using System;
using System.Windows.Forms;

namespace Pelmevia.TemplateManager
{
	public class ViewLayout : Form
	{
		public ViewLayout()
		{
			throw new NotImplementedException("ViewLayout is owned by issue 7");
		}

		public string ImagePathLabel
		{
			set { throw new NotImplementedException("ViewLayout is owned by issue 7"); }
		}

		public string ImagePathPage
		{
			set { throw new NotImplementedException("ViewLayout is owned by issue 7"); }
		}
	}
}
