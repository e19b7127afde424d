/*
 * Placeholder for the HTTP file downloader, owned by issue 13: it holds the members its callers
 * use so the program compiles, and creating one throws NotImplementedException.
 */
using System;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloader
	{
		public event EventHandler<FileDownloadCompletedEventArgs> DownloadCompleted
		{
			add { throw new NotImplementedException("FileDownloader is owned by issue 13"); }
			remove { throw new NotImplementedException("FileDownloader is owned by issue 13"); }
		}

		public event EventHandler<FileDownloadProgressChangedEventArgs> DownloadProgressChanged
		{
			add { throw new NotImplementedException("FileDownloader is owned by issue 13"); }
			remove { throw new NotImplementedException("FileDownloader is owned by issue 13"); }
		}

		public event EventHandler<FileDownloadStatusChangedEventArgs> DownloadStatusChanged
		{
			add { throw new NotImplementedException("FileDownloader is owned by issue 13"); }
			remove { throw new NotImplementedException("FileDownloader is owned by issue 13"); }
		}

		public FileDownloader()
		{
			throw new NotImplementedException("FileDownloader is owned by issue 13");
		}

		public void Download(string sUrl, string sDestFolder)
		{
			throw new NotImplementedException("FileDownloader is owned by issue 13");
		}
	}
}
