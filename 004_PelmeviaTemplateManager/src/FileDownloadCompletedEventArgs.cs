/*
 * Placeholder for the downloader's completion event data, owned by issue 13: it holds the member
 * its callers use so the program compiles, and reading it throws NotImplementedException.
 */
using System;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloadCompletedEventArgs : EventArgs
	{
		public Exception Error
		{
			get { throw new NotImplementedException("FileDownloadCompletedEventArgs is owned by issue 13"); }
		}
	}
}
