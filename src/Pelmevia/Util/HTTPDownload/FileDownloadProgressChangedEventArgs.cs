/*
 * What FileDownloader hands its DownloadProgressChanged handlers: how much of the file has arrived,
 * in percent of the length the server announced.
 */
using System;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloadProgressChangedEventArgs : EventArgs
	{
		private int m_nProgressPercentage;

		public FileDownloadProgressChangedEventArgs(int nProgressPercentage)
		{
			m_nProgressPercentage = nProgressPercentage;
		}

		public int ProgressPercentage
		{
			get { return m_nProgressPercentage; }
		}
	}
}
