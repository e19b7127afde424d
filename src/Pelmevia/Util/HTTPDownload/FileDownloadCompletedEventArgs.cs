/*
 * What FileDownloader hands its DownloadCompleted handlers: the error that ended the download, or
 * null when the whole file was saved.
 */
using System;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloadCompletedEventArgs : EventArgs
	{
		private Exception m_Error;

		public FileDownloadCompletedEventArgs(Exception error)
		{
			m_Error = error;
		}

		public Exception Error
		{
			get { return m_Error; }
		}
	}
}
