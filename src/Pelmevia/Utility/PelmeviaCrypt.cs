/*
 * Reversible scrambling of the passwords the program stores: the database password in the
 * registry, password-type options and the users' passwords (through WtTableObject). It only keeps
 * them from being read at a glance; it is not a protection against anyone who has this code.
 * Scheme: the UTF-8 bytes of the text, byte i combined by XOR with byte (i mod 16) of a fixed
 * 16-byte key and with (i * 29 + 7) mod 256, then written as Base64. The same text always gives the
 * same result, so an encrypted value can be compared in SQL; "" stays "".
 */
using System;
using System.Text;

namespace Pelmevia.Utility
{
	/// <summary>
	/// Encrypt and Decrypt of stored passwords; Decrypt(Encrypt(s)) == s.
	/// </summary>
	public static class PelmeviaCrypt
	{
		#region Private Members

		private static readonly byte[] m_abKey = Encoding.ASCII.GetBytes("LblTracker#Store");

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the stored form of sPlain; null and "" give "".
		/// </summary>
		public static string Encrypt(string sPlain)
		{
			if (string.IsNullOrEmpty(sPlain))
			{
				return "";
			}
			return Convert.ToBase64String(Scramble(Encoding.UTF8.GetBytes(sPlain)));
		}

		/// <summary>
		/// Returns the plain text of a value made by Encrypt. null, "" and text that Encrypt cannot
		/// have made give "".
		/// </summary>
		public static string Decrypt(string sStored)
		{
			if (string.IsNullOrEmpty(sStored))
			{
				return "";
			}
			try
			{
				byte[] abPlain = Scramble(Convert.FromBase64String(sStored.Trim()));
				return new UTF8Encoding(false, true).GetString(abPlain);
			}
			catch (FormatException)
			{
				return "";
			}
			catch (ArgumentException)
			{
				return "";
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// The XOR step; applying it twice gives the input back.
		/// </summary>
		private static byte[] Scramble(byte[] abInput)
		{
			byte[] abOutput = new byte[abInput.Length];
			for (int i = 0; i < abInput.Length; i++)
			{
				abOutput[i] = (byte)(abInput[i] ^ m_abKey[i % m_abKey.Length] ^ (byte)((i * 29 + 7) & 0xFF));
			}
			return abOutput;
		}

		#endregion
	}
}
