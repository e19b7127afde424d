/*
 * The products the update check knows: the program, its NDC database and its label templates.
 */
namespace PelmeviaVersion
{
	public class WtLabelerVersion
	{
		/// <summary>
		/// Cast to int for WebUpdates.CheckForUpdateByVersion; the name is the update file asked
		/// for.
		/// </summary>
		public enum WtProduct
		{
			dbTracker = 0,
			NDC_Database = 1,
			TemplateManager = 2
		}
	}
}
