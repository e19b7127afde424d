/*
 * Exposes the two application icons both as properties that fall back to the shared placeholder
 * icon and as entries in a shared ImageList that InitializeResources fills.
 */
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.Resources
{
    /// <remarks>This class is to keep all icons organized in the product.</remarks>
    public class WtIcons
    {
        /// <summary>
        /// Filled only by LoadIcons. Each call appends, so a second call adds copies at indices 2
        /// and 3.
        /// </summary>
        public static ImageList WtIconList = new ImageList();

        /// <summary>
        /// The values 0 and 1 match the order in which LoadIcons adds the icons, so they can index
        /// WtIconList.Images.
        /// </summary>
        public enum WtIconEnum
        {
            App,
            Rx_App
        }

        static public void LoadIcons()
        {
            // Unlike the properties below, this has no null check or placeholder fallback. It
            // reads through the mapper's GetObject, which skips key remapping.
            WtIconList.Images.Add((Icon)WtResourceBase.rmRes.GetObject("App"));
            WtIconList.Images.Add((Icon)WtResourceBase.rmRes.GetObject("Rx_App"));
        }

        static public Icon Rx_App
        {
            get
            {
                // This stays null until CreateDefault has run, so before InitializeResources a
                // failed lookup returns null.
                Icon iResult = WtResourceInternal.m_iconDefault;
                if (WtResourceBase.rmRes != null) try
                    {
                        iResult = (Icon)WtResourceBase.rmRes.GetObject("Rx_App");
                        if (iResult == null) iResult = WtResourceInternal.m_iconDefault;
                    }
                    catch { }

                return iResult;
            }
        }

        static public Icon App
        {
            get
            {
                Icon iResult = WtResourceInternal.m_iconDefault;
                if (WtResourceBase.rmRes != null) try
                    {
                        iResult = (Icon)WtResourceBase.rmRes.GetObject("App");
                        if (iResult == null) iResult = WtResourceInternal.m_iconDefault;
                    }
                    catch { }

                return iResult;
            }
        }
    }
}
