/*
 * The levels the program logs at. The callers spell the same level several ways (error, Error,
 * ERROR, WtLogLevelError, Exception), so the aliases share one value. The values are also the
 * thresholds stored in the registry value Options\LogLevel and handed to PelmeviaLogger.LogLevel: a
 * message is written when its level is at least the threshold. The start-up log check in MainForm
 * names them: Error 3, Fatal 3, Force 3, Info 2, Warning 1, Verbose 0.
 */
namespace Pelmevia.Utility
{
	/// <summary>
	/// Log levels. Aliases of one level share its value, so casting to int and back keeps the level.
	/// </summary>
	public enum WtLogLevel
	{
		#region Verbose 0

		verbose = 0,
		debug = 0,
		DEBUG = 0,

		#endregion

		#region Warning 1

		warning = 1,
		warn = 1,
		WARN = 1,

		#endregion

		#region Info 2

		info = 2,
		Info = 2,

		#endregion

		#region Error 3

		error = 3,
		Error = 3,
		ERROR = 3,
		WtLogLevelError = 3,
		Exception = 3,
		fatal = 3,
		force = 3

		#endregion
	}
}
