/*
 * Wraps the shared resource manager with two swappable hooks: one remaps a key before GetString
 * reads it, and the other post-processes the text found. GetObject skips both hooks.
 */
using System.Resources;

namespace Pelmevia.Resources
{
	/// <summary>
	/// Maps label keys to language specific resoures
	/// </summary>
	public class WtResourceMapper
	{
        public delegate string MapKey(string sLabel);

        public WtResourceMapper.MapKey m_RemapString;
        public WtResourceMapper.MapKey m_StringReplacer;
        /// <summary>
        /// Returning "" tells GetString to use the key as given.
        /// </summary>
        public string DefaultMap(string sLabel)
        {
            return "";
        }

        public string DefaultStringReplacer(string sRes)
        {
            return sRes;
        }

		public WtResourceMapper()
		{
            m_RemapString = new MapKey(DefaultMap);
            m_StringReplacer = new MapKey(DefaultStringReplacer);

        }

        public string GetString(string str)
        {
            string s = "";
            string sRes = "";
            try
            {
                // An empty result or a throwing hook both fall back to the original key. For
                // example, a hook mapping "OK" to "btn_ok" makes the lookup use "btn_ok".
                if ((sRes = m_RemapString(str)) == "")
                {
                    sRes = str;
                }
            }
            catch
            {
                sRes = str;
            }

			finally
			{
				// Runs in finally, so the lookup happens whether or not the remap hook threw;
				// exceptions raised here still propagate to the caller.
				s = WtResourceInternal.rmResx.GetString(sRes);
				s = m_StringReplacer(s);
			}

            return s;
        }

		public object GetObject(string sKey)
		{
			return WtResourceInternal.rmResx.GetObject(sKey);  
		}
	}
}
