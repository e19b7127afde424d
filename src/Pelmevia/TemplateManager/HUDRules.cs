/*
 * Stores status panel entries in the hud_items table and turns them back into one HTML fragment.
 * All posting methods go through PostMsg, which inserts a row with priority 1 to 3 for alerts or 4
 * for System Notes, and record status 1. The three clear methods delete rows by priority range, so
 * alerts and System Notes can be wiped separately. BuildPage reads alerts in priority order and
 * renders each as a header, body text and an optional button whose onClick runs a call built by
 * BuildJSActionString. It then appends every System Note under one header, and logs and returns
 * the HTML.
 */
using System;
using System.Linq;
using System.Text;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Utility;

namespace Pelmevia.TemplateManager
{
    /// <summary>
    /// HUD Rules
    /// 
    /// I used this as a chance to make a class to do most of the interaction
    /// with the database and the UI. BuildPage returns the HTML for the HUD.
    /// This should in theory keep the
    /// MainPage class from having to know all about getting the data and such.
    /// </summary>
    internal class HUDRules
    {
        /// <summary>
        /// Values stored in the priority column; lower numbers render first, and 4 marks System
        /// Notes rather than alerts.
        /// </summary>
        private enum HUDPriorities
        {
            RedAlert = 1,
            Optional = 2,
            InfoAction = 3,
            MyStuff = 4
        };

        /// <summary>
        /// Alert kinds share their numbers with the first three priorities, so casting to int
        /// yields the stored priority directly, for example Optional gives 2.
        /// </summary>
        public enum HUDAlertTypes
        {
            Exclamation = (int) HUDPriorities.RedAlert,
            Optional = (int) HUDPriorities.Optional,
            Informational = (int) HUDPriorities.InfoAction,
            Info = Informational,
            Verified = Informational
        };

        /// <summary>
        /// Internal method to actually insert the item into the database.
        /// </summary>
        /// <param name="hudPriority"></param>
        /// <param name="sCode"></param>
        /// <param name="sHeadline"></param>
        /// <param name="sDesc"></param>
        /// <param name="sJSAction"></param>
        private static void PostMsg(int hudPriority, string sCode, string sHeadline, string sDesc, string sJSAction)
        {
            WtHudItems obj = new WtHudItems();
            obj.Active = true;
            obj.Action = sJSAction;
            obj.Code = sCode;
            obj.Description = sDesc;
            obj.Priority = hudPriority;
            // Status 1 matches the record_status filter BuildPage uses, so newly posted items are
            // picked up.
            obj.RecordStatus = 1;
            obj.Title = sHeadline;
            obj.Insert();
        }

        /// <summary>
        /// Posts a general alert to the HUD. The rest of the fields are somewhat constant,
        /// but this helps with the Javascript that we build.
        /// </summary>
        /// <param name="alertType"></param>
        /// <param name="sCode"></param>
        /// <param name="sHeadline"></param>
        /// <param name="sDesc"></param>
        /// <param name="sJSAction"></param>
        public static void PostAlert(HUDAlertTypes alertType, string sCode, string sHeadline, string sDesc, string sJSAction)
        {
            PostMsg((int) alertType, sCode, sHeadline, sDesc, sJSAction);
        }

        /// <summary>
        /// Posts an alert to the My Stuff part of the HUD. These are statements that contain a system message.
        /// </summary>
        /// <param name="msg"></param>
        public static void PostMyStuff(string msg)
        {
            // System Notes always use priority 4, a fixed code and title, and an empty action;
            // BuildPage shows only their description.
            PostMsg((int)HUDPriorities.MyStuff, "mystuff", "System Notes", msg, "");
        }

        /// <summary>
        /// This method clears out ALL BUT THE MYSTUFF statements. In theory, any mystuff is a system
        /// related message and doesn't have an active role in prescribing. The other items will all
        /// wipe out each and every time the page is refreshed such as when they prescribe a med.
        /// </summary>
        public static void ClearAlerts()
        {
            WtSqlDelete del = new WtSqlDelete();
            del.SetTableName("hud_items");
            // Removes priorities 1 to 3 and leaves the priority 4 System Notes in place.
            del.AddWhereCriteria("priority", "<", (int)HUDPriorities.MyStuff);
            del.ExecuteSql();
        }

        /// <summary>
        /// This method deletes all the MYSTUFF statements and leave the others alone.
        /// </summary>
        public static void ClearMyStuff()
        {
            WtSqlDelete del = new WtSqlDelete();
            del.SetTableName("hud_items");
            del.AddWhereCriteria("priority", "=", (int)HUDPriorities.MyStuff);
            del.ExecuteSql();
        }

        /// <summary>
        /// This method deletes all the statements from the hud_items table. This has the effect of
        /// clearing both the statements that we use for alerts as well as the statements
        /// that we use for mystuff.
        /// </summary>
        public static void ClearAllItems()
        {
            WtSqlDelete del = new WtSqlDelete();
            del.SetTableName("hud_items");
            // Every row posted through this class has priority 1 to 4, so the greater-than-zero
            // test matches all of them.
            del.AddWhereCriteria("priority", ">", 0);
            del.ExecuteSql();
        }

        /// <summary>
        /// Gets the string to use as the hyperlink for the HUD Item.
        /// </summary>
        /// <param name="sFnName"></param>
        /// <returns></returns>
        public static string BuildJSActionString(string sFnName)
        {
            // Delegates with an empty argument array, so a name such as refresh becomes refresh().
            return (BuildJSActionString(sFnName, new string[] { }));
        }

        /// <summary>
        /// Builds the Javascript callback action method. The return value will be placed in the
        /// WtHudItems -> Action column.
        /// </summary>
        /// <param name="sFnName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string BuildJSActionString(string sFnName, string[] args)
        {
            // Each argument is wrapped in single quotes and joined by commas, so showDrug with a
            // and b gives showDrug('a','b'). Single quotes let the result sit inside the
            // double-quoted onClick attribute that GetButtonText writes.
            string sResults = sFnName + "(";
            int iCnt = 0;
            foreach (string s in args)
            {
                // iCnt only serves to skip the comma before the first argument.
                if (iCnt > 0)
                    sResults = sResults + ",";

                sResults = sResults + "'" + (s ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\x22") + "'";
                iCnt++;
            }

            sResults = sResults + ")";
            return sResults;
        }

        /// <summary>
        /// just build the header for the Alerts and the System Notes.
        /// </summary>
        /// <param name="ptype"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string GetParagraphHeader(Int32 ptype, string s)
        {
            string retval = string.Empty;

            // Both arrays are indexed by ptype minus 1, so ptype must be 1 to 4. Priority 2 gives
            // class Optional with optional.png, and priority 4 reuses the Informational style and
            // icon. Any other value throws IndexOutOfRangeException.
            string[] classnames = { "RedAlert", "Optional", "Informational", "Informational" };
            string[] imgnames = { "exclamation.png", "optional.png", "info.png", "info.png" };

            retval += string.Format("<span class=\"{0}\">", classnames[ptype - 1]);
            retval += string.Format("<img width=\"39\" height=\"60\" src=\"{0}\" align=\"left\" hspace=\"10\">", imgnames[ptype - 1]);
            retval += s;
            retval += "</span>";

            retval += "<br>";

            return retval;
        }

        private static string GetParagraphNormalText(string s)
        {
            string retval = string.Empty;

            retval += "<span class=\"BodyText\">";
            retval += s;
            retval += "</span>";

            retval += "<br>";

            return retval;
        }

        private static string GetButtonText(string sid, string sonclicktext)
        {
            string retval = string.Empty;

            // The item id becomes the element id and the stored action string becomes its click
            // handler, so clicking the image runs the call built by BuildJSActionString.
            retval += string.Format("<img width=80 height=20 src=\"image001.png\" id=\"{0}\" onClick=\"{1}\">",
                    sid,
                    sonclicktext);
            retval += "<br><br>";
            return retval;
        }

        /// <summary>
        /// This is the method that builds the HTML page that is inserted into the hud. The way this page is built
        /// is that we read the database which contains two basic levels of "things to do". The top level is the list
        /// of tasks or jobs that need to be performed. The bottom level is the messages that are displayed about
        /// the system. These are called "MyStuff".
        ///  
        /// </summary>
        /// <returns></returns>
        public static string BuildPage()
        {
            StringBuilder hudstr = new StringBuilder();

            hudstr.AppendLine("<p>");

            WtSqlSelect sel = new WtSqlSelect();
            sel.AddFromTable("hud_items");
            sel.AddSelectColumn("action");
            sel.AddSelectColumn("active");
            sel.AddSelectColumn("code");
            sel.AddSelectColumn("description");
            sel.AddSelectColumn("id");
            sel.AddSelectColumn("priority");
            sel.AddSelectColumn("record_status");
            sel.AddSelectColumn("title");
            sel.AddWhereCriteria("priority", "<", (int)HUDPriorities.MyStuff); // don't select mystuff from this part
            sel.AddWhereCriteria("record_status", "=", 1); // only return undeleted results
            // Ascending priority puts red alerts first, then optional, then informational items.
            sel.SetOrderBy("priority ASC ");
            WtSqlResults results = sel.ExecuteSql();

            // OK for each record in the results, I'm going to write a line of html.
            WtHudItems[] alerts = WtHudItems.PopulateArray(results);
            int iCnt = 0;

            for (iCnt = 0; iCnt < alerts.Length; iCnt++)
            {
                hudstr.AppendLine(GetParagraphHeader(alerts[iCnt].Priority, alerts[iCnt].Title));
                hudstr.AppendLine(GetParagraphNormalText(alerts[iCnt].Description));
                // Items posted with an empty action get a header and text but no button.
                if (!alerts[iCnt].Action.Equals(string.Empty))
                {
                    hudstr.AppendLine(GetButtonText(alerts[iCnt].Id.ToString(),
                         alerts[iCnt].Action));
                }
            }

            // Uses priority and record_status as key fields, set to 4 and 1, to fetch the System
            // Notes rows.
            WtHudItems obj = new WtHudItems();
            obj.AddKeyField("priority");
            obj.Priority = (int) HUDRules.HUDPriorities.MyStuff;
            obj.AddKeyField("record_status");
            obj.RecordStatus = 1;
            WtHudItems[] mystuff = obj.RetrieveArray();

            // One shared header with priority 3 styling comes before all System Notes, which are
            // then listed as body text only.
            hudstr.AppendLine(GetParagraphHeader((int)HUDPriorities.InfoAction, "System Notes"));

            for (iCnt = 0; iCnt < mystuff.Length; iCnt++)
            {
                // Append is enough here because each fragment already ends with a br tag.
                hudstr.Append(GetParagraphNormalText(mystuff[iCnt].Description));
            }

            hudstr.AppendLine("</p>");

            string sformattedHTML = hudstr.ToString();
            // The full HTML is logged at Info level between start and end markers before it is
            // returned.
            PelmeviaLogger.Log(WtLogLevel.Info, "WEBPAGE START");
            PelmeviaLogger.Log(WtLogLevel.Info, sformattedHTML);
            PelmeviaLogger.Log(WtLogLevel.Info, "WEBPAGE END");

            return (sformattedHTML);
        }

    }
}
