/*
 * The product edition the licence grants. No licence key is ever accepted (see
 * PelmeviaKeyProcessor), so the program runs as the demo of the full edition, never Standard.
 */
namespace Pelmevia.Utility
{
	public static class WtBcKey
	{
		/// <summary>
		/// True for the Standard edition: the Email options are hidden and backups ask before
		/// overwriting a file.
		/// </summary>
		public static bool WtStandard
		{
			get { return false; }
		}
	}
}
