/*
 * Stand-in for the vendor's NDC database installer NDDFInstallV2.exe, used by this project's runs
 * and tests (not part of the product). The update server stand-in serves it as the NDC database
 * download; the program saves it in its Database folder and runs it with /auto. It installs
 * nothing: it appends one line to $NDC_INSTALLER_RECORD (default
 * ~/.local/share/NDDFInstall/installs.log) with the time, the file it ran from and its arguments.
 */
using System;
using System.IO;
using System.Reflection;

namespace NDDFInstallStandIn
{
	public static class NDDFInstall
	{
		public const string RecordVariable = "NDC_INSTALLER_RECORD";

		public static int Main(string[] args)
		{
			string sRecord = Environment.GetEnvironmentVariable(RecordVariable);
			if (string.IsNullOrEmpty(sRecord))
			{
				sRecord = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "NDDFInstall"), "installs.log");
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sRecord)));
			File.AppendAllText(sRecord, DateTime.Now.ToString("s") + "\tran " + Assembly.GetExecutingAssembly().Location + "\targs " + string.Join(" ", args) + Environment.NewLine);
			return 0;
		}
	}
}
