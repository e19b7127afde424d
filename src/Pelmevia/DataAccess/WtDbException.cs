/*
 * The exceptions of the data-access layer. WtException carries an error number and, where it
 * stands for another exception, that original exception. WtDbException is what a failed database
 * statement raises: error number 1002, the SqlException (or other error) as the original, and its
 * message as the message, so PelmeviaMisc.IsDatabaseTimeoutError can recognise a timeout.
 */
using System;

namespace Pelmevia.DataAccess
{
	/// <summary>
	/// An error identified by a number, optionally wrapping the exception that caused it.
	/// </summary>
	public class WtException : Exception
	{
		#region Private Members

		private int m_nErrorNumber;
		private Exception m_exOriginal;

		#endregion

		#region Constructors

		public WtException(int nErrorNumber)
			: base("Error " + nErrorNumber)
		{
			m_nErrorNumber = nErrorNumber;
			m_exOriginal = null;
		}

		protected WtException(int nErrorNumber, string sMessage, Exception exOriginal)
			: base(sMessage, exOriginal)
		{
			m_nErrorNumber = nErrorNumber;
			m_exOriginal = exOriginal;
		}

		#endregion

		#region Public Methods

		public int GetErrorNumber()
		{
			return m_nErrorNumber;
		}

		public Exception GetOriginalException()
		{
			return m_exOriginal;
		}

		#endregion
	}

	/// <summary>
	/// A database statement failed.
	/// </summary>
	public class WtDbException : WtException
	{
		/// <summary>
		/// The error number every database failure carries.
		/// </summary>
		internal const int DatabaseErrorNumber = 1002;

		internal WtDbException(string sMessage, Exception exOriginal)
			: base(DatabaseErrorNumber, sMessage, exOriginal)
		{
		}
	}
}
