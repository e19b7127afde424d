/*
 * Why an update check could not say what the server offers. The values differ from
 * WebUpdateStatus', since one switch reads both.
 */
namespace Pelmevia.Updates
{
	public enum WebUpdateStatusCodes
	{
		/// <summary>
		/// No answer from the update server: not reachable, timed out or no usable update file.
		/// </summary>
		ServerConnectTimedOut = -1
	}
}
