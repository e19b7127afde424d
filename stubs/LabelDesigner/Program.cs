/*
 * Stand-in for the external label designer that the program starts to edit a label template's
 * layout (not part of the product). It designs nothing: it appends one line per start to the file
 * named by the environment variable LABEL_DESIGNER_RECORD, or else to
 * <local application data>/LabelDesigner/opened-files.log, with the time, the label file it was
 * asked to open and whether that file exists, then exits.
 */
using System;
using System.IO;

namespace LabelDesigner
{
	public static class Program
	{
		public const string RecordVariable = "LABEL_DESIGNER_RECORD";

		public static int Main(string[] asArgs)
		{
			string sFile = (asArgs.Length > 0) ? asArgs[0] : "";
			string sRecord = Environment.GetEnvironmentVariable(RecordVariable);
			if (string.IsNullOrEmpty(sRecord))
			{
				sRecord = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
					"LabelDesigner", "opened-files.log");
			}
			string sFolder = Path.GetDirectoryName(sRecord);
			if (sFolder.Length > 0)
			{
				Directory.CreateDirectory(sFolder);
			}
			string sFound = (sFile.Length > 0 && File.Exists(sFile)) ? "found" : "missing";
			File.AppendAllText(sRecord, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\tedit\t" + sFile + "\t" + sFound + Environment.NewLine);
			return (sFound == "found") ? 0 : 1;
		}
	}
}
