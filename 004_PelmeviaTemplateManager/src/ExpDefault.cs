/*
 * Placeholder for the expiry default dialog, owned by issue 7: it holds the members its callers
 * use so the program compiles, and opening it throws NotImplementedException.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Generated;

namespace Pelmevia.TemplateManager
{
	public class ExpDefault : Form
	{
		public NumericUpDown numPlus;

		public ExpDefault(WtTemplateLabel dbTemplateLabel)
		{
			throw new NotImplementedException("ExpDefault is owned by issue 7");
		}
	}
}
