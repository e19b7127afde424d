/*
 * Owns the resource manager that reads the embedded "LTMResources.PelmeviaResources" set from this
 * library's own assembly, together with the placeholder image and icon returned when a lookup
 * fails. InitializeResources must run before the placeholders exist and before WtIconList is
 * filled.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;

namespace Pelmevia.Resources
{
	public class WtResourceInternal
	{		
		static public bool InitializeResources()
		{
            // Replaces the manager from the field initializer with one of the same name and
            // assembly. The method always returns true.
            rmResx = new ResourceManager("LTMResources.PelmeviaResources", new WtLanguageStrings().GetType().Assembly);
			
			CreateDefault();
            WtIcons.LoadIcons();
            return true;
        }

        private static void CreateDefault()
        {
            Bitmap bmp = new Bitmap(16, 16);
            int k = 0;
            int l = 16;
            // Draws an X on an otherwise blank 16 by 16 bitmap. k rises from (0,0) to (15,15); l
            // is decremented before use, so the second stroke runs from (0,15) to (15,0).
            for(int i = 0; i != 16; ++i )
            {
                bmp.SetPixel(i, k++, Color.Red);
                bmp.SetPixel(i, l-=1, Color.Red);
            }

            IntPtr hicon = bmp.GetHicon();
            
            m_iDefault = bmp;
            m_iconDefault = Icon.FromHandle(hicon);
            return;
        }

        static public string m_sNullResources = "** Language strings not initialized";
        public static ResourceManager rmResx = new ResourceManager("LTMResources.PelmeviaResources", new WtLanguageStrings().GetType().Assembly);
        public static Icon m_iconDefault = null;
        public static Image m_iDefault = null;
    }
}
