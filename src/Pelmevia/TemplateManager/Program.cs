/*
 * The program's entry point: loads the embedded resources MainForm reads while it loads, then
 * runs the main window.
 */
using System;
using System.Windows.Forms;
using Pelmevia.Resources;

namespace Pelmevia.TemplateManager
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			WtResourceInternal.InitializeResources();
			Application.Run(new MainForm());
		}
	}
}
