/*
 * The program's help file: Initialize names it, ShowHelpIndex opens its index, or says that the
 * file is not installed.
 */
using System.IO;
using System.Windows.Forms;

namespace Pelmevia.Utility
{
	public static class PelmeviaHelp
	{
		private static string m_sHelpFile = "";

		public static void Initialize(string sHelpFile)
		{
			m_sHelpFile = sHelpFile;
			if (!File.Exists(sHelpFile))
			{
				PelmeviaLogger.Log(WtLogLevel.warn, "Help file not installed: " + sHelpFile);
			}
		}

		public static void ShowHelpIndex(Control parent)
		{
			if (File.Exists(m_sHelpFile))
			{
				Help.ShowHelpIndex(parent, m_sHelpFile);
			}
			else
			{
				MessageBox.Show("The help file is not installed: " + m_sHelpFile, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
	}
}
