/*
 * The printers installed on this computer and the default one, through System.Drawing.Printing.
 */
using System.Collections.Generic;
using System.Drawing.Printing;

namespace Pelmevia.Utility
{
	public static class LabelerUtilFuncs
	{
		public static List<string> GetPrinterNames()
		{
			List<string> vNames = new List<string>();
			foreach (string sName in PrinterSettings.InstalledPrinters)
			{
				vNames.Add(sName);
			}
			return vNames;
		}

		/// <summary>
		/// The default printer's name, or "" when there is none.
		/// </summary>
		public static string GetLabelerDefaultPrinterName()
		{
			PrinterSettings settings = new PrinterSettings();
			return settings.IsValid ? settings.PrinterName : string.Empty;
		}
	}
}
