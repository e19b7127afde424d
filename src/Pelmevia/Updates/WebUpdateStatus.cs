/*
 * What an update check found. The values differ from WebUpdateStatusCodes', since one switch
 * reads both.
 */
namespace Pelmevia.Updates
{
	public enum WebUpdateStatus
	{
		UpToDate = 0,
		NewMandatoryUpdateAvailable = 1,
		NewOptionalUpdateAvailable = 2,
		NewMandatoryVersionAvailable = 3,
		NewOptionalVersionAvailable = 4
	}
}
