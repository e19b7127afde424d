/*
 * Holds the single static mapper that every lookup in the library goes through, and lets callers
 * swap its remap and replace hooks for the whole process.
 */
using System.Resources;
using System.Windows.Forms;

namespace Pelmevia.Resources
{
	/// <summary>
	/// Base class for resource access
	/// </summary>
	public class WtResourceBase : WtResourceInternal
	{
        static public WtResourceMapper rmRes = new WtResourceMapper();

        /// <summary>
        /// Replaces the previous remap handler rather than chaining to it. The change affects only
        /// WtResourceMapper.GetString.
        /// </summary>
        public static void OnMapKey(WtResourceMapper.MapKey fnHandler)
        {
            rmRes.m_RemapString = fnHandler;
        }

		public static WtResourceMapper.MapKey OnStringReplacer
		{
			get
			{
				return rmRes.m_StringReplacer;
			}

			set
			{
				rmRes.m_StringReplacer = value; 
			}
		}
	}
}
