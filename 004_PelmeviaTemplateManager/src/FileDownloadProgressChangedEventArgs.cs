/*
 * Placeholder for the downloader's progress event data, owned by issue 13: it holds the member
 * its callers use so the program compiles, and reading it throws NotImplementedException.
 */
using System;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloadProgressChangedEventArgs : EventArgs
	{
		public int ProgressPercentage
		{
			get { throw new NotImplementedException("FileDownloadProgressChangedEventArgs is owned by issue 13"); }
		}
	}
}
