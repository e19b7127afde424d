/*
 * The program's settings in the registry. Every value lives under the product key BaseProductKey
 * plus a section (for example "Options" or "Backup"; "" means the product key itself): the plain
 * calls use HKEY_LOCAL_MACHINE, the CurrentUser calls HKEY_CURRENT_USER. A value that is missing,
 * or cannot be read as the type asked for, gives the caller's default. Failures are logged and
 * never thrown, so a setting that cannot be stored does not stop the program.
 */
using System;
using Microsoft.Win32;

namespace Pelmevia.Utility
{
	/// <summary>
	/// Typed access to the product's registry values.
	/// </summary>
	public static class PelmeviaRegistry
	{
		#region Private Members

		private static string m_sBaseProductKey = "";

		#endregion

		#region Properties

		/// <summary>
		/// The product key below the hive root, for example SOFTWARE\Company\Product\ (a trailing
		/// backslash is allowed).
		/// </summary>
		public static string BaseProductKey
		{
			get { return m_sBaseProductKey; }
			set { m_sBaseProductKey = (value == null) ? "" : value; }
		}

		#endregion

		#region Local Machine

		public static string GetRegistryValueAsString(string sSection, string sName, string sDefault)
		{
			return ReadString(Registry.LocalMachine, sSection, sName, sDefault);
		}

		public static int GetRegistryValueAsInt(string sSection, string sName, int nDefault)
		{
			return ReadInt(Registry.LocalMachine, sSection, sName, nDefault);
		}

		public static void SetRegistryValue(string sSection, string sName, string sValue)
		{
			Write(Registry.LocalMachine, sSection, sName, (sValue == null) ? "" : sValue, RegistryValueKind.String);
		}

		public static void SetRegistryValue(string sSection, string sName, int nValue)
		{
			Write(Registry.LocalMachine, sSection, sName, nValue, RegistryValueKind.DWord);
		}

		#endregion

		#region Current User

		public static string GetCurrentUserRegistryValueAsString(string sSection, string sName, string sDefault)
		{
			return ReadString(Registry.CurrentUser, sSection, sName, sDefault);
		}

		public static int GetCurrentUserRegistryValueAsInt(string sSection, string sName, int nDefault)
		{
			return ReadInt(Registry.CurrentUser, sSection, sName, nDefault);
		}

		public static void SetCurrentUserRegistryValue(string sSection, string sName, string sValue)
		{
			Write(Registry.CurrentUser, sSection, sName, (sValue == null) ? "" : sValue, RegistryValueKind.String);
		}

		public static void SetCurrentUserRegistryValue(string sSection, string sName, int nValue)
		{
			Write(Registry.CurrentUser, sSection, sName, nValue, RegistryValueKind.DWord);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// BaseProductKey and the section joined into one subkey path.
		/// </summary>
		private static string GetKeyPath(string sSection)
		{
			string sPath = m_sBaseProductKey.TrimEnd('\\');
			if (sSection != null && sSection.Trim('\\').Length > 0)
			{
				sPath = (sPath.Length > 0) ? sPath + "\\" + sSection.Trim('\\') : sSection.Trim('\\');
			}
			return sPath;
		}

		private static object ReadValue(RegistryKey oRoot, string sSection, string sName)
		{
			try
			{
				using (RegistryKey oKey = oRoot.OpenSubKey(GetKeyPath(sSection)))
				{
					if (oKey == null)
					{
						return null;
					}
					return oKey.GetValue(sName);
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Registry read of " + GetKeyPath(sSection) + "\\" + sName + " failed: " + ex.Message);
				return null;
			}
		}

		private static string ReadString(RegistryKey oRoot, string sSection, string sName, string sDefault)
		{
			object oValue = ReadValue(oRoot, sSection, sName);
			if (oValue == null)
			{
				return sDefault;
			}
			return Convert.ToString(oValue, System.Globalization.CultureInfo.InvariantCulture);
		}

		private static int ReadInt(RegistryKey oRoot, string sSection, string sName, int nDefault)
		{
			object oValue = ReadValue(oRoot, sSection, sName);
			if (oValue is int)
			{
				return (int)oValue;
			}
			if (oValue is long)
			{
				return unchecked((int)(long)oValue);
			}
			int nValue;
			if (oValue is string && int.TryParse(((string)oValue).Trim(), out nValue))
			{
				return nValue;
			}
			return nDefault;
		}

		private static void Write(RegistryKey oRoot, string sSection, string sName, object oValue, RegistryValueKind eKind)
		{
			try
			{
				using (RegistryKey oKey = oRoot.CreateSubKey(GetKeyPath(sSection)))
				{
					oKey.SetValue(sName, oValue, eKind);
				}
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Registry write of " + GetKeyPath(sSection) + "\\" + sName + " failed: " + ex.Message);
			}
		}

		#endregion
	}
}
