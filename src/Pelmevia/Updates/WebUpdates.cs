/*
 * Asks the vendor's update server over HTTP which version of a product it offers and compares it
 * with the version installed. The server holds one plain text file per product, named after
 * WtLabelerVersion.WtProduct (dbTracker.txt, NDC_Database.txt, TemplateManager.txt), whose first
 * line is the newest version, optionally followed by the word "mandatory". The request goes
 * through the default proxy, which the runtime here takes from the http_proxy environment variable.
 */
using System;
using System.IO;
using System.Net;
using PelmeviaVersion;
using Pelmevia.Utility;

namespace Pelmevia.Updates
{
	public static class WebUpdates
	{
		#region Fields

		private const int m_nTimeoutMs = 10000;
		private static string m_sWorkingDirectory = "";

		#endregion Fields

		#region Properties

		/// <summary>
		/// The folder the updates work in; callers set it before each check, and a failed check
		/// names it in the log.
		/// </summary>
		public static string WorkingDirectory
		{
			set { m_sWorkingDirectory = value; }
		}

		#endregion Properties

		#region Update check

		/// <summary>
		/// Returns a WebUpdateStatus value, or WebUpdateStatusCodes.ServerConnectTimedOut when the
		/// server gives no usable answer. sNewVersion receives the version the server offers.
		/// A newer major number is a new version (a paid upgrade), anything else newer an update.
		/// </summary>
		public static int CheckForUpdateByVersion(int nProduct, int nSubProduct, int nLanguageId, string sCurrentVersion, ref string sServerUrl, ref string sNewVersion)
		{
			string sUrl = sServerUrl + ((WtLabelerVersion.WtProduct)nProduct).ToString() + ".txt"
				+ "?version=" + Uri.EscapeDataString(sCurrentVersion ?? "")
				+ "&sub=" + nSubProduct.ToString() + "&lang=" + nLanguageId.ToString();
			string sAnswer;
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
				request.Timeout = m_nTimeoutMs;
				request.ReadWriteTimeout = m_nTimeoutMs;
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				{
					sAnswer = reader.ReadLine();
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.warn, "Update check " + sUrl + " (working folder " + m_sWorkingDirectory + ") failed: " + ex.Message);
				return (int)WebUpdateStatusCodes.ServerConnectTimedOut;
			}

			string[] parts = (sAnswer ?? "").Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			int[] nServed = parts.Length > 0 ? ParseVersion(parts[0]) : null;
			if (nServed == null)
			{
				PelmeviaLogger.Log(WtLogLevel.warn, "Update check " + sUrl + ": no version in the answer '" + sAnswer + "'");
				return (int)WebUpdateStatusCodes.ServerConnectTimedOut;
			}
			sNewVersion = parts[0];
			bool bMandatory = parts.Length > 1 && parts[1].Equals("mandatory", StringComparison.OrdinalIgnoreCase);

			int[] nCurrent = ParseVersion(sCurrentVersion) ?? new int[] { 0 };
			int nCompare = CompareVersions(nServed, nCurrent);
			PelmeviaLogger.Log(WtLogLevel.info, "Update check " + sUrl + ": server offers " + sNewVersion + (bMandatory ? " (mandatory)" : ""));
			if (nCompare <= 0)
			{
				return (int)WebUpdateStatus.UpToDate;
			}
			if (nServed[0] > nCurrent[0])
			{
				return (int)(bMandatory ? WebUpdateStatus.NewMandatoryVersionAvailable : WebUpdateStatus.NewOptionalVersionAvailable);
			}
			return (int)(bMandatory ? WebUpdateStatus.NewMandatoryUpdateAvailable : WebUpdateStatus.NewOptionalUpdateAvailable);
		}

		/// <summary>
		/// "1.0.2.0" gives {1, 0, 2, 0}; null when any part is not a number.
		/// </summary>
		private static int[] ParseVersion(string sVersion)
		{
			if (string.IsNullOrEmpty(sVersion))
			{
				return null;
			}
			string[] parts = sVersion.Trim().Split('.');
			int[] nParts = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				if (!int.TryParse(parts[i], out nParts[i]))
				{
					return null;
				}
			}
			return nParts;
		}

		/// <summary>
		/// Missing parts count as 0, so 1.0 equals 1.0.0.0.
		/// </summary>
		private static int CompareVersions(int[] nLeft, int[] nRight)
		{
			for (int i = 0; i < Math.Max(nLeft.Length, nRight.Length); i++)
			{
				int nL = i < nLeft.Length ? nLeft[i] : 0;
				int nR = i < nRight.Length ? nRight[i] : 0;
				if (nL != nR)
				{
					return nL.CompareTo(nR);
				}
			}
			return 0;
		}

		#endregion Update check
	}
}
