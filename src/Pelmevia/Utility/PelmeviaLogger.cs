/*
 * The program's log: PelmeviaLogger appends one line per message to the file named by
 * LogFileName, leaving out messages below the LogLevel threshold (see WtLogLevel for the values).
 * While LogMachineInfo is on, each message written is followed by a block describing the machine
 * and the process; MainForm uses that once for MachineInfo.log before it switches to the ordinary
 * log file. PelmeviaLoggerDelegate is the shape of Log, the form in which the data-access layer is
 * handed the logger (WtDbConnectionMgr.SetLogger).
 */
using System;
using System.IO;
using System.Text;

namespace Pelmevia.Utility
{
	/// <summary>
	/// A method that logs one message at one level, such as PelmeviaLogger.Log.
	/// </summary>
	public delegate void PelmeviaLoggerDelegate(WtLogLevel eLevel, string sMessage);

	/// <summary>
	/// Static file logger shared by the whole process.
	/// </summary>
	public static class PelmeviaLogger
	{
		#region Private Members

		private static readonly object m_oLock = new object();
		private static string m_sLogFileName = "";
		private static bool m_bLogMachineInfo = false;
		private static int m_nLogLevel = (int)WtLogLevel.verbose;

		#endregion

		#region Properties

		/// <summary>
		/// The file messages are appended to. Until it is set nothing is written.
		/// </summary>
		public static string LogFileName
		{
			get { return m_sLogFileName; }
			set { m_sLogFileName = (value == null) ? "" : value; }
		}

		/// <summary>
		/// While true, every message written is followed by the machine information block.
		/// </summary>
		public static bool LogMachineInfo
		{
			get { return m_bLogMachineInfo; }
			set { m_bLogMachineInfo = value; }
		}

		/// <summary>
		/// The threshold: a message is written when (int)its level is at least this value.
		/// </summary>
		public static int LogLevel
		{
			get { return m_nLogLevel; }
			set { m_nLogLevel = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Appends sMessage to the log file when eLevel reaches the threshold. A logger never throws:
		/// a file that cannot be written loses the message.
		/// </summary>
		public static void Log(WtLogLevel eLevel, string sMessage)
		{
			if ((int)eLevel < m_nLogLevel || m_sLogFileName.Length == 0)
			{
				return;
			}

			StringBuilder sbText = new StringBuilder();
			sbText.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
			sbText.Append(" [").Append((int)eLevel).Append("] ");
			sbText.Append(sMessage);
			sbText.Append(Environment.NewLine);
			if (m_bLogMachineInfo)
			{
				sbText.Append(GetMachineInfo());
			}

			lock (m_oLock)
			{
				try
				{
					File.AppendAllText(m_sLogFileName, sbText.ToString());
				}
				catch (Exception)
				{
					// Nothing else can report a failure of the log itself.
				}
			}
		}

		#endregion

		#region Private Methods

		private static string GetMachineInfo()
		{
			StringBuilder sbInfo = new StringBuilder();
			sbInfo.Append("    Machine: ").Append(Environment.MachineName).Append(Environment.NewLine);
			sbInfo.Append("    User: ").Append(Environment.UserDomainName).Append("\\").Append(Environment.UserName).Append(Environment.NewLine);
			sbInfo.Append("    Operating system: ").Append(Environment.OSVersion.ToString()).Append(Environment.NewLine);
			sbInfo.Append("    64-bit OS: ").Append(Environment.Is64BitOperatingSystem).Append(", 64-bit process: ").Append(Environment.Is64BitProcess).Append(Environment.NewLine);
			sbInfo.Append("    Runtime: ").Append(Environment.Version.ToString()).Append(Environment.NewLine);
			sbInfo.Append("    Processors: ").Append(Environment.ProcessorCount).Append(Environment.NewLine);
			sbInfo.Append("    Culture: ").Append(System.Globalization.CultureInfo.CurrentCulture.Name).Append(Environment.NewLine);
			sbInfo.Append("    Command line: ").Append(Environment.CommandLine).Append(Environment.NewLine);
			sbInfo.Append("    Current directory: ").Append(Environment.CurrentDirectory).Append(Environment.NewLine);
			return sbInfo.ToString();
		}

		#endregion
	}
}
