/*
 * Downloads one file over HTTP into a folder, saving it under the last segment of its URL. The
 * transfer runs on a worker thread; the events are raised on the thread that called Download (the
 * UI thread in the program) through its synchronization context: status lines, progress in percent
 * whenever it changes (when the server announces the length), and at the end DownloadCompleted with
 * the error, if any. A failed download leaves no file behind. The request goes through the default
 * proxy, which the runtime here takes from the http_proxy environment variable.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using Pelmevia.Utility;

namespace Pelmevia.Util.HTTPDownload
{
	public class FileDownloader
	{
		#region Fields

		private const int m_nTimeoutMs = 30000;
		private const int m_nBufferSize = 8192;
		private AsyncOperation m_AsyncOperation = null;

		#endregion Fields

		#region Events

		public event EventHandler<FileDownloadCompletedEventArgs> DownloadCompleted;
		public event EventHandler<FileDownloadProgressChangedEventArgs> DownloadProgressChanged;
		public event EventHandler<FileDownloadStatusChangedEventArgs> DownloadStatusChanged;

		#endregion Events

		#region Download

		/// <summary>
		/// Starts the download and returns at once; DownloadCompleted tells how it ended.
		/// </summary>
		public void Download(string sUrl, string sDestFolder)
		{
			m_AsyncOperation = AsyncOperationManager.CreateOperation(null);
			Thread worker = new Thread(() => DownloadWorker(sUrl, sDestFolder));
			worker.IsBackground = true;
			worker.Name = "FileDownloader";
			worker.Start();
		}

		private void DownloadWorker(string sUrl, string sDestFolder)
		{
			string sFile = Path.Combine(sDestFolder, sUrl.Substring(sUrl.LastIndexOf("/") + 1));
			Exception error = null;
			try
			{
				PostStatus("Connecting to " + sUrl);
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
				request.Timeout = m_nTimeoutMs;
				request.ReadWriteTimeout = m_nTimeoutMs;
				using (WebResponse response = request.GetResponse())
				using (Stream input = response.GetResponseStream())
				{
					long nTotal = response.ContentLength;
					PostStatus("Downloading " + sUrl + " to " + sFile);
					Directory.CreateDirectory(sDestFolder);
					using (FileStream output = new FileStream(sFile, FileMode.Create, FileAccess.Write))
					{
						byte[] buffer = new byte[m_nBufferSize];
						long nReceived = 0;
						int nLastPercent = -1;
						int nRead;
						while ((nRead = input.Read(buffer, 0, buffer.Length)) > 0)
						{
							output.Write(buffer, 0, nRead);
							nReceived += nRead;
							if (nTotal > 0)
							{
								int nPercent = (int)Math.Min(100, nReceived * 100 / nTotal);
								if (nPercent != nLastPercent)
								{
									nLastPercent = nPercent;
									m_AsyncOperation.Post(state => OnDownloadProgressChanged(new FileDownloadProgressChangedEventArgs((int)state)), nPercent);
								}
							}
						}
						if (nTotal > 0 && nReceived != nTotal)
						{
							throw new IOException("The download of " + sUrl + " ended after " + nReceived + " of " + nTotal + " bytes.");
						}
					}
				}
				PostStatus("Saved " + sFile);
			}
			catch (Exception ex)
			{
				error = ex;
				PelmeviaLogger.Log(WtLogLevel.error, "Download of " + sUrl + " to " + sFile + " failed: " + ex.Message);
				try
				{
					if (File.Exists(sFile))
					{
						File.Delete(sFile);
					}
				}
				catch (Exception exDelete)
				{
					PelmeviaLogger.Log(WtLogLevel.error, "Could not delete the partial download " + sFile + ": " + exDelete.Message);
				}
				PostStatus("Download failed: " + ex.Message);
			}
			m_AsyncOperation.PostOperationCompleted(state => OnDownloadCompleted(new FileDownloadCompletedEventArgs((Exception)state)), error);
		}

		#endregion Download

		#region Raising the events

		private void PostStatus(string sMessage)
		{
			m_AsyncOperation.Post(state => OnDownloadStatusChanged(new FileDownloadStatusChangedEventArgs((string)state)), sMessage);
		}

		private void OnDownloadStatusChanged(FileDownloadStatusChangedEventArgs e)
		{
			EventHandler<FileDownloadStatusChangedEventArgs> handler = DownloadStatusChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void OnDownloadProgressChanged(FileDownloadProgressChangedEventArgs e)
		{
			EventHandler<FileDownloadProgressChangedEventArgs> handler = DownloadProgressChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void OnDownloadCompleted(FileDownloadCompletedEventArgs e)
		{
			EventHandler<FileDownloadCompletedEventArgs> handler = DownloadCompleted;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion Raising the events
	}
}
