/*
 * Placeholder for the downloader's status event data, owned by issue 13: it holds the member
 * its callers use so the program compiles, and reading it throws NotImplementedException.
 */
using System;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloadStatusChangedEventArgs : EventArgs
	{
		public string Message
		{
			get { throw new NotImplementedException("FileDownloadStatusChangedEventArgs is owned by issue 13"); }
		}
	}
}
