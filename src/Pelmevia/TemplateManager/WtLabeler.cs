/*
 * The link between the program and its label template files: where a template's .lab file lies,
 * and starting the external label designer on it. A template_file value without a backslash is a
 * file in the Templates folder beside the program; any other value is a full path. The designer,
 * LabelDesigner.exe, is looked up in the application path the registry names (value "path" of the
 * product key, ".\" when it is missing).
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Pelmevia.Utility;

namespace Pelmevia.TemplateManager
{
	public static class WtLabeler
	{
		/// <summary>
		/// File name of the label designer in the application path.
		/// </summary>
		private const string m_sDesignerFile = "LabelDesigner.exe";

		/// <summary>
		/// The full path of a template's label file. Example: "Sample.lab" gives
		/// StartupPath + "\Templates\Sample.lab"; "C:\T\Foo.lab" is returned as it is.
		/// </summary>
		public static string GetLabelFilePath(string sLabelFile)
		{
			if (sLabelFile.Contains("\\"))
			{
				return sLabelFile;
			}
			return Application.StartupPath + "\\Templates\\" + sLabelFile;
		}

		/// <summary>
		/// Opens the label file in the label designer and returns without waiting for it. Returns
		/// false, after logging and telling the user, when the designer cannot be started.
		/// </summary>
		public static bool StartLabelerEditMode(string sLabelFile)
		{
			string sDesigner = PelmeviaMisc.WtRegistry.ApplicationPath;
			if (!sDesigner.EndsWith("\\") && !sDesigner.EndsWith("/"))
			{
				sDesigner = sDesigner + "\\";
			}
			sDesigner = sDesigner + m_sDesignerFile;
			string sFile = GetLabelFilePath(sLabelFile);

			try
			{
				// Both as full paths in the system's own form: the designer then finds the file
				// whatever its working folder, and the relative ".\" default is resolved here.
				ProcessStartInfo oStart = new ProcessStartInfo(Path.GetFullPath(sDesigner), "\"" + Path.GetFullPath(sFile) + "\"");
				oStart.UseShellExecute = false;
				Process.Start(oStart);
				PelmeviaLogger.Log(WtLogLevel.debug, "Label designer started: " + sDesigner + " " + sFile);
				return true;
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error starting the label designer " + sDesigner + " for " + sFile + ": " + ex.Message);
				MessageBox.Show("Failed to start the label designer (" + sDesigner + "): " + ex.Message, "Label Designer");
				return false;
			}
		}
	}
}
