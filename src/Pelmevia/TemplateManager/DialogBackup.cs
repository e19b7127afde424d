/*
 * Shows a small dialog that either backs up the current database to a .bkp file or restores it
 * from one, with the mode fixed by the constructor and read by every handler. The folder comes
 * from a company-keyed app option and only the file name is typed in. A successful backup saves
 * that name back to the option that prefills the box next time. A restore first checks sp_who for
 * sessions on the database, then probes the restored database and, if that fails, re-links its
 * users through other connections, ending with a login prompt. Several steps change the shared
 * DatabaseName or ConnectionString of WtDbConnectionMgr, which every later query uses.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Resources;
using Pelmevia.Utility;

namespace Pelmevia.TemplateManager
{
    public class DialogBackup : Form
    {
        public enum DialogType
        {
            Backup = 0,
            Restore = 1,
        }

        /// <summary>
        /// Used both when the restore call fails and when the restored database can't be
        /// reconnected. It warns against typing a path because GetBackupPath supplies the folder.
        /// </summary>
        private const string RestoreFailedMessage = "Restore Failed. Make sure the file name is exact and the extension is included. For instance if the file name is backup.bkp, the .bkp must be included. Do not include any path to the file.";

        private DialogType m_dlgType;
        private Label LocationLabel;
        private ToolTip LocationToolTip;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripBackup;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripHelp;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripCancel;
        private TextBox tbLocation;
        private IContainer components;

        public DialogBackup(DialogType dlgType)
        {
            m_dlgType = dlgType;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ** placeholder captions and the Backup button text are replaced by
        /// LoadLanguageStrings on load. The single action button is wired to WtOkButton_Click in
        /// both modes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.LocationLabel = new Label();
            this.LocationToolTip = new ToolTip(this.components);
            this.toolStrip1 = new ToolStrip();
            this.toolStripBackup = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripHelp = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripCancel = new ToolStripButton();
            this.tbLocation = new TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LocationLabel
            // 
            this.LocationLabel.Location = new Point(5, 69);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new Size(100, 20);
            this.LocationLabel.TabIndex = 0;
            this.LocationLabel.Text = "**Backup File::";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripBackup,
                this.toolStripSeparator1,
                this.toolStripHelp,
                this.toolStripSeparator2,
                this.toolStripCancel});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(382, 25);
            this.toolStrip1.TabIndex = 16;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripBackup
            // 
            this.toolStripBackup.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripBackup.ImageTransparentColor = Color.Magenta;
            this.toolStripBackup.Name = "toolStripBackup";
            this.toolStripBackup.Size = new Size(45, 22);
            this.toolStripBackup.Text = "&Backup";
            this.toolStripBackup.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripBackup.ToolTipText = "Click to create a backup with the name below.";
            this.toolStripBackup.Click += new EventHandler(this.WtOkButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripHelp.ImageTransparentColor = Color.Magenta;
            this.toolStripHelp.Name = "toolStripHelp";
            this.toolStripHelp.Size = new Size(61, 22);
            this.toolStripHelp.Text = "Show &Help";
            this.toolStripHelp.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripHelp.ToolTipText = "Click to show the help for this window.";
            this.toolStripHelp.Click += new EventHandler(this.WtHelpButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // toolStripCancel
            // 
            this.toolStripCancel.ImageScaling = ToolStripItemImageScaling.None;
            this.toolStripCancel.ImageTransparentColor = Color.Magenta;
            this.toolStripCancel.Name = "toolStripCancel";
            this.toolStripCancel.Size = new Size(43, 22);
            this.toolStripCancel.Text = "&Cancel";
            this.toolStripCancel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolStripCancel.ToolTipText = "Click to close this window.";
            this.toolStripCancel.Click += new EventHandler(this.toolStripCancel_Click);
            // 
            // tbLocation
            // 
            this.tbLocation.Location = new Point(111, 66);
            this.tbLocation.Name = "tbLocation";
            this.tbLocation.Size = new Size(266, 20);
            this.tbLocation.TabIndex = 1;
            // 
            // DialogBackup
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(382, 113);
            this.Controls.Add(this.tbLocation);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.LocationLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBackup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "**Backup Database";
            this.HelpRequested += new HelpEventHandler(this.DialogBackup_HelpRequested);
            this.Load += new EventHandler(this.DialogBackup_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void DialogBackup_Load(object sender, EventArgs e)
        {
            LoadFiles();
            LoadLanguageStrings();
        }

        private void LoadLanguageStrings()
        {
            Icon = PelmeviaMembers.AppIcon;
            if (m_dlgType == DialogType.Backup)
            {
                toolStripBackup.Image = WtImages.Backup;
                this.Text = "Backup";
                LocationLabel.Text = "Backup &File:";
                LocationToolTip.SetToolTip(tbLocation, "Enter the file name for this backup.");
            }
            else
            {
                toolStripBackup.Image = WtImages.Restore;
                this.Text = "Restore";
                LocationLabel.Text = "Restore &File:";
                LocationToolTip.SetToolTip(tbLocation, "Enter the file name to restore.");
                toolStripBackup.Text = "Restore";
                toolStripBackup.ToolTipText = "Click to restore the database using the file listed below.";
            }
            toolStripHelp.Image = WtImages.Show_Help;
            toolStripCancel.Image = WtImages.Cancel;
        }

        /// <summary>
        /// Prefills the box with the saved name from option 401, the same option BackupDatabase
        /// updates. If no row is found, the box stays empty.
        /// </summary>
        private void LoadFiles()
        {
            WtAppOption oOption = new WtAppOption();
            oOption.AddKeyField("code");
            oOption.AddKeyField("company_id");
            oOption.Code = "401";
            oOption.CompanyId = Members.CompanyID;
            if (oOption.Retrieve())
            {
                tbLocation.Text = oOption.OptionValue;
            }
        }

        private void WtOkButton_Click(object sender, EventArgs e)
        {
            if (m_dlgType == DialogType.Backup)
            {
                BackupDatabase();
                return;
            }
            RestoreDatabase();
        }

        /// <summary>
        /// UIHelpers.TabOrEnter may rewrite keyData through its ref parameter, so the Escape test
        /// and the base handling see the possibly translated key. Escape cancels and closes without
        /// reaching the base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool bHandled = false;
            UIHelpers.TabOrEnter(this.Controls, ref keyData);
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                bHandled = true;
            }
            if (!bHandled)
            {
                bHandled = base.ProcessDialogKey(keyData);
            }
            return bHandled;
        }

        private void WtHelpButton_Click(object sender, EventArgs e)
        {
            // The null arguments are never read by the handler, which looks only at m_dlgType.
            DialogBackup_HelpRequested(null, null);
        }

        private void toolStripCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void DialogBackup_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (m_dlgType == DialogType.Backup)
            {
                HelpForm.ShowHide("Backing_Up_Your_Database.htm", this);
                return;
            }
            HelpForm.ShowHide("Restoring_Your_Database.htm", this);
        }

        /// <summary>
        /// Returned as a StringBuilder so callers can append a separator and the file name
        /// directly.
        /// </summary>
        private StringBuilder GetBackupPath()
        {
            WtAppOption oOption = new WtAppOption();
            oOption.AddKeyField("code");
            oOption.AddKeyField("company_id");
            oOption.Code = "400";
            oOption.CompanyId = Members.CompanyID;
            oOption.Retrieve();
            return new StringBuilder(oOption.OptionValue);
        }

        /// <summary>
        /// Returns the record rather than its value, so BackupDatabase can set OptionValue and call
        /// Update on that same company row.
        /// </summary>
        private WtAppOption GetBackupName()
        {
            WtAppOption oOption = new WtAppOption();
            oOption.AddKeyField("code");
            oOption.AddKeyField("company_id");
            oOption.Code = "401";
            oOption.CompanyId = Members.CompanyID;
            oOption.Retrieve();
            return oOption;
        }

        private void BackupDatabase()
        {
            // The name is validated before any path is built. Returning here leaves the dialog
            // open so the name can be corrected.
            if (!PelmeviaMisc.IsValidFileName(tbLocation.Text.Trim()))
            {
                MessageBox.Show("Invalid file name", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            bool bResult = true;
            StringBuilder sbFileName = new StringBuilder();
            StringBuilder sbPath = GetBackupPath();
            // A trailing backslash is added only to a non-empty folder: C:\Backups becomes
            // C:\Backups\, while an empty folder leaves just the file name.
            if (!sbPath.ToString().Equals(string.Empty) && !sbPath.ToString().EndsWith("\\"))
            {
                sbPath.Append('\\');
            }
            sbFileName.Append(tbLocation.Text.Trim());
            // The ToLower test makes the check case-insensitive, so nightly becomes nightly.bkp
            // while Nightly.BKP is kept as typed. With folder C:\Backups, the full path becomes
            // C:\Backups\nightly.bkp.
            if (!tbLocation.Text.Trim().ToLower().EndsWith(".bkp"))
            {
                sbFileName.Append(".bkp");
            }
            sbPath.Append(sbFileName);

            try
            {
                // The overwrite prompt appears only when WtBcKey.WtStandard is true and the file
                // already exists. Answering No returns before the cursor changes and leaves the
                // dialog open.
                if (WtBcKey.WtStandard && File.Exists(sbPath.ToString())
                    && MessageBox.Show("Overwrite file", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                bResult = PelmeviaMisc.BackupDatabase(WtDbConnectionMgr.DatabaseName, sbPath.ToString());
                if (bResult)
                {
                    // Stores only the file name, not the folder, so LoadFiles can prefill it and
                    // GetBackupPath supplies the folder again.
                    WtAppOption oOption = GetBackupName();
                    oOption.OptionValue = sbFileName.ToString();
                    oOption.Update();
                    MessageBox.Show("Backup Complete", "Backup");
                }
                else
                {
                    MessageBox.Show("Backup Failed", "Backup");
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                PelmeviaLogger.Log(WtLogLevel.Error, ex.Message);
                MessageBox.Show("Backup Failed: " + ex.Message, "Backup");
                bResult = false;
            }

            // The dialog closes with OK only after a successful backup; failures leave it open for
            // another try.
            if (bResult)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The finally block always restores the default cursor and closes the dialog with OK
        /// whenever bResult is true at exit.
        /// </summary>
        private void RestoreDatabase()
        {
            bool bResult = false;
            bool bConnected = false;
            try
            {
                try
                {
                    // Confirmation comes before the name check. Answering No skips everything and
                    // leaves bResult false, so the dialog stays open.
                    DialogResult oAnswer = MessageBox.Show("You are about to replace the existing database with a backup. Any changes since the backup will be lost. Are you sure you want to restore the database?", "Restore", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    this.Cursor = Cursors.WaitCursor;
                    if (oAnswer == DialogResult.Yes)
                    {
                        bResult = true;
                        if (!PelmeviaMisc.IsValidFileName(tbLocation.Text.Trim()))
                        {
                            MessageBox.Show("Invalid file name", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            bResult = false;
                            return;
                        }
                        // The extension test ignores case. The .bkp is added to the text box
                        // itself so the completed name is visible, and the path is built from the
                        // trimmed text.
                        if (!tbLocation.Text.Trim().EndsWith(".bkp", true, null))
                        {
                            tbLocation.Text += ".bkp";
                        }
                        StringBuilder sbPath = GetBackupPath();
                        if (!sbPath.ToString().Equals(string.Empty) && !sbPath.ToString().EndsWith("\\"))
                        {
                            sbPath.Append('\\');
                        }
                        sbPath.Append(tbLocation.Text.Trim());

                        try
                        {
                            // CheckForConnections has already shown its warning when it returns
                            // true, so nothing is restored.
                            if (CheckForConnections())
                            {
                                bResult = false;
                                return;
                            }

                            bResult = PelmeviaMisc.RestoreDatabase(WtDbConnectionMgr.DatabaseName, sbPath.ToString());
                            if (bResult)
                            {
                                // Saved because the fallbacks below overwrite the shared
                                // connection string; it is put back once the connection
                                // attempts end.
                                string sOriginalConnection = WtDbConnectionMgr.ConnectionString;
                                try
                                {
                                    // A probe query against the restored database on the normal connection. If
                                    // it succeeds, the restored database is used as is and no
                                    // re-linking runs.
                                    WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, WtDbConnectionMgr.DatabaseName, "select * from globals");
                                    bConnected = true;
                                }
                                catch
                                {
                                    // Reached when the probe throws. The next attempt points the
                                    // shared connection string at master on the configured server
                                    // under the current Windows login, then re-links the users
                                    // with it.
                                    PelmeviaLogger.Log(WtLogLevel.Info, "Restore Database: Connection attempt for dbTracker failed");
                                    string sServer = Members.DatabaseServer;
                                    string sBaseConnection = "data source=" + sServer + ";initial catalog=master;persist security info=False;workstation id=Pelmevia Technologies;packet size=4096;";
                                    string sConnection = sBaseConnection + "integrated security=SSPI;";
                                    WtDbConnectionMgr.ConnectionString = sConnection;
                                    try
                                    {
                                        RemapDatabaseUsers();
                                        bConnected = true;
                                    }
                                    catch (Exception)
                                    {
                                        PelmeviaLogger.Log(WtLogLevel.Info, "Connection attempt with Windows login failed");
                                        bool bRetry = true;
                                        // Keeps prompting until a supplied login re-links the
                                        // users or the prompt is cancelled. Each attempt swaps the
                                        // shared connection string to the entered credentials on
                                        // the same master connection text.
                                        while (bRetry)
                                        {
                                            DatabaseLogin oLogin = new DatabaseLogin();
                                            if (oLogin.ShowDialog() == DialogResult.OK)
                                            {
                                                SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder(sBaseConnection);
                                                oBuilder.UserID = oLogin.tbLogin.Text.Trim();
                                                oBuilder.Password = oLogin.tbPassword.Text.Trim();
                                                WtDbConnectionMgr.ConnectionString = oBuilder.ConnectionString;
                                                try
                                                {
                                                    RemapDatabaseUsers();
                                                    bRetry = false;
                                                    bConnected = true;
                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show("The login name and password you supplied are incorrect.", "Incorrect login name or password");
                                                    PelmeviaLogger.Log(WtLogLevel.Info, "Connection attempt with user supplied login and password: " + ex.Message);
                                                }
                                            }
                                            else
                                            {
                                                // Cancelling ends the loop with bConnected false,
                                                // which leads to the restore-failed message below.
                                                MessageBox.Show("You have not supplied the correct rights to finish restoring the database. The next time you run the application it may not connect.", "Database Restore Incomplete");
                                                PelmeviaLogger.Log(WtLogLevel.Info, "Restore failed to connect and user failed to supply valid admin login.");
                                                bRetry = false;
                                                bConnected = false;
                                            }
                                            oLogin.Dispose();
                                        }
                                    }
                                }

                                WtDbConnectionMgr.ConnectionString = sOriginalConnection;
                                if (bConnected)
                                {
                                    MessageBox.Show("Restore Succeeded", "Restore");
                                }
                                else
                                {
                                    bResult = false;
                                    MessageBox.Show(RestoreFailedMessage, "Restore");
                                }
                            }
                            else
                            {
                                MessageBox.Show(RestoreFailedMessage, "Restore");
                            }

                            // Reads the globals row for company 1 and converts DatabaseVersion
                            // from its fifth character onward, so a value like ABCD12.5 yields
                            // 12.5. A shorter value or a non-numeric tail throws into the catch
                            // below.
                            WtGlobals oGlobals = new WtGlobals();
                            oGlobals.AddKeyField("company_id");
                            oGlobals.CompanyId = 1;
                            oGlobals.Retrieve();
                            Convert.ToDecimal(oGlobals.DatabaseVersion.Substring(4, oGlobals.DatabaseVersion.Length - 4));
                        }
                        catch (Exception ex)
                        {
                            // Catches failures from the session check, the restore, the fallbacks
                            // and the version read. The cursor is reset first so the message box
                            // shows with a normal cursor.
                            this.Cursor = Cursors.Default;
                            PelmeviaLogger.Log(WtLogLevel.Error, ex.Message);
                            MessageBox.Show("Restore Failed exception: " + ex.Message, "Restore");
                            bResult = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Outer catch for anything thrown outside the inner try, such as the name
                    // check or the folder lookup.
                    PelmeviaLogger.Log(WtLogLevel.Error, "Exception in restore: " + ex.Message);
                    MessageBox.Show("Restore Failed exception: " + ex.Message, "Restore");
                    bResult = false;
                }
            }
            finally
            {
                if (bResult)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// sp_change_users_login with Update_One links a database user to the server login of the
        /// given name, pairing RxUser and RxReader with their same-named logins. This matters
        /// because a restored database can hold users no longer linked to server logins. Both calls
        /// go to the program's database over whatever connection string is current, so callers set it first, and
        /// any failure throws back to them.
        /// </summary>
        private static void RemapDatabaseUsers()
        {
            WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, WtDbConnectionMgr.DatabaseName, "sp_change_users_login 'Update_One', 'RxUser', 'RxUser'");
            WtDbConnectionMgr.ExecuteNonQuery(WtDbConnectionMgr.ConnectionString, WtDbConnectionMgr.DatabaseName, "sp_change_users_login 'Update_One', 'RxReader', 'RxReader'");
        }

        /// <summary>
        /// Switches the shared DatabaseName to master so sp_who runs there, then compares each
        /// session's dbname to the target without regard to case. The finally block puts the name
        /// back even if the procedure throws, since every later query depends on it.
        /// </summary>
        private bool CheckForConnections()
        {
            string sDatabaseName = WtDbConnectionMgr.DatabaseName;
            bool bFound = false;
            try
            {
                WtDbConnectionMgr.DatabaseName = "master";
                WtStoredProc oProc = new WtStoredProc();
                oProc.ProcName = "sp_who";
                WtSqlResults oResult = oProc.ExecuteSql();
                for (int nRow = 0; nRow < oResult.GetRowCount(); nRow++)
                {
                    // Stops at the first match, so the warning appears once however many sessions
                    // are open.
                    if (oResult.GetValueAsString("dbname", nRow).ToLower().Equals(sDatabaseName.ToLower()))
                    {
                        MessageBox.Show("There are open connections to the database that this program can not close. You need to close them before the restore can proceed. Sometimes a computer reboot is needed to clear all open connections.", "Restore", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        bFound = true;
                        break;
                    }
                }
            }
            finally
            {
                WtDbConnectionMgr.DatabaseName = sDatabaseName;
            }
            return bFound;
        }
    }
}
