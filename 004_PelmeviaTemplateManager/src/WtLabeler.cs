/*
 * Placeholder for the label designer link, owned by issue 7: it holds the members its callers
 * use so the program compiles, and each throws NotImplementedException.
 */
using System;

namespace Pelmevia.TemplateManager
{
	public static class WtLabeler
	{
		public static string GetLabelFilePath(string sLabelFile)
		{
			throw new NotImplementedException("WtLabeler is owned by issue 7");
		}

		public static void StartLabelerEditMode(string sLabelFile)
		{
			throw new NotImplementedException("WtLabeler is owned by issue 7");
		}
	}
}
