/*
 * What FileDownloader hands its DownloadStatusChanged handlers: a line of text saying what the
 * download is doing (connecting, receiving, saved, failed).
 */
using System;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloadStatusChangedEventArgs : EventArgs
	{
		private string m_sMessage;

		public FileDownloadStatusChangedEventArgs(string sMessage)
		{
			m_sMessage = sMessage;
		}

		public string Message
		{
			get { return m_sMessage; }
		}
	}
}
