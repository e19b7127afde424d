/*
 * Gives COM callers a set of program actions: update links open a page in Internet Explorer or
 * start an installer download through the main form, backup and approval open modal dialogs, and
 * programs can be launched from the startup folder. The form passed to the constructor is the only
 * shared state, and without it the update actions do nothing.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace Pelmevia.TemplateManager
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class WindowExternal
    {
        private MainForm m_form;
        public WindowExternal(MainForm mform)
        {
            m_form = mform;
        }

        public void OnNewApp()
        {
            if (m_form != null)
            {
                OnGoWeb("http://www.vendor.example/auto_updates/db_tracker_update.asp");
            }
        }

        public void OnNewDB()
        {
            if (m_form != null)
            {
                m_form.DownloadFullUrlPath("http://dl.vendor.example/files/NDDFInstallV2.exe", "/auto", true);
            }
        }

        public void OnNewTemplates()
        {
            if (m_form != null)
            {
                OnGoWeb("http://www.vendor.example/auto_updates/db_tracker_update.asp");
            }
        }

        public void OnBackup()
        {
            DialogBackup di = new DialogBackup(DialogBackup.DialogType.Backup);
            di.ShowDialog();
            di.Dispose();
            // Only a confirmed backup stamps the last-backup time; cancelling leaves it unchanged.
            if (di.DialogResult == DialogResult.OK)
                Members.UpdateGlobalsLastUserBackup();
        }

        public void OnApprove()
        {
            PrintHistory ph = new PrintHistory(PrintHistory.eShow.Approvals);
            ph.ShowDialog();
            ph.Dispose();
        }

        public void OnGoWeb(string s)
        {
            // Null or empty input falls back to the vendor home page.
            if (s == "" || s == null)
            {
                s = "http://www.vendor.example";
            }
            Process.Start("IExplore", s);
        }

        /// <summary>
        /// Runs a program that lies inside the program's own folder, such as a downloaded installer
        /// under Database; any other program is refused.
        /// </summary>
        public void OnRunApp(string sApp, string args)
        {
            string sPath = Path.GetFullPath(Path.Combine(Application.StartupPath, sApp));
            // The appended separator keeps a sibling folder that shares the prefix from passing:
            // with startup C:\App, "..\AppX\a.exe" resolves to C:\AppX\a.exe and is refused.
            if (!sPath.StartsWith(Path.GetFullPath(Application.StartupPath) + Path.DirectorySeparatorChar))
                throw new UnauthorizedAccessException(sApp + " is not inside the program's folder.");
            Process.Start(sPath, args);
        }
    }
}
