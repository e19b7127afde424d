/*
 * The language the update check asks the update server for.
 */
namespace Pelmevia.Updates
{
	public class WtLanguageStrings
	{
		/// <summary>
		/// English (United States), as a locale id.
		/// </summary>
		public const int LANGUAGE_ID = 1033;
	}
}
