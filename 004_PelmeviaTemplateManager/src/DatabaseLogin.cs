/*
 * Placeholder for the SQL administrator login dialog, owned by issue 11: it holds the members its
 * callers use so the program compiles, and opening it throws NotImplementedException.
 */
using System;
using System.Windows.Forms;

namespace Pelmevia.TemplateManager
{
	public class DatabaseLogin : Form
	{
		public TextBox tbLogin;
		public TextBox tbPassword;

		public DatabaseLogin()
		{
			throw new NotImplementedException("DatabaseLogin is owned by issue 11");
		}
	}
}
