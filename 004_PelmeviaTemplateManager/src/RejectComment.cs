/*
 * Placeholder for the reject reason dialog, owned by issue 8: it holds the members its callers
 * use so the program compiles, and opening it throws NotImplementedException.
 */
using System;
using System.Windows.Forms;

namespace Pelmevia.TemplateManager
{
	public class RejectComment : Form
	{
		public TextBox tbReason;

		public RejectComment()
		{
			throw new NotImplementedException("RejectComment is owned by issue 8");
		}

		public string propInfoText
		{
			set { throw new NotImplementedException("RejectComment is owned by issue 8"); }
		}
	}
}
