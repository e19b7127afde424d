/*
 * Process-wide values the forms share with the core library: the registry base entry, the
 * application icon, the key characters dialogs compare KeyPressEventArgs.KeyChar with, and the
 * product edition.
 */
using System.Drawing;
using Pelmevia.Resources;

namespace Pelmevia.Utility
{
	public static class PelmeviaMembers
	{
		#region Edition

		/// <summary>
		/// Edition names, compared with strMIProductType.
		/// </summary>
		public static class WtMIProductType
		{
			public const string Standard = "Standard";
		}

		/// <summary>
		/// The edition this copy runs as; it follows WtBcKey.WtStandard.
		/// </summary>
		public static string strMIProductType
		{
			get { return WtBcKey.WtStandard ? WtMIProductType.Standard : string.Empty; }
		}

		#endregion Edition

		#region Keys

		public const char WT_KEY_ENTER = '\r';
		public const char WT_KEY_ESCAPE = (char)27;

		#endregion Keys

		#region Registry and icon

		/// <summary>
		/// The same setting as PelmeviaMisc.WtRegistry.RegistryBaseEntry, which reads it.
		/// </summary>
		public static string RegistryBaseEntry
		{
			set { PelmeviaMisc.WtRegistry.RegistryBaseEntry = value; }
		}

		public static Icon AppIcon
		{
			get { return WtIcons.Rx_App; }
		}

		#endregion Registry and icon
	}
}
