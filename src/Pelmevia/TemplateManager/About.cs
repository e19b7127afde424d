/*
 * Shows the program's version details and stored license key, and lets the user view the license
 * agreement, open the activation page, enter an activation code or copy the details to the
 * clipboard. The constructor builds the controls and wires the Load event, whose handler sets the
 * icon and picture and then fills the text boxes from the globals record, the Members class and
 * the registry. The license key lives in one local-machine registry value: GetLicense reads it,
 * and the activation handler has the key processor store a new code there before reading it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Pelmevia.Utility;
using Pelmevia.Utility.PelmeviaLicenseKey;
using Microsoft.Win32;
using Pelmevia.Generated;

namespace Pelmevia.TemplateManager
{
    public class About : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.TextBox tbLicenseKey;
        private System.Windows.Forms.Button btnLicense;
        private System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.GroupBox gbLicense;
        private System.Windows.Forms.Label lblLicenseKey;
        private System.Windows.Forms.GroupBox gbVersion;
        private System.Windows.Forms.TextBox tbAppDatabaseVersion;
        private System.Windows.Forms.Label lblDatabaseVersion;
        private System.Windows.Forms.TextBox tbApplicationVersion;
        private System.Windows.Forms.Label lblApplicationVersion;
        private System.Windows.Forms.Button btnClip;
        private System.Windows.Forms.TextBox tbNDCDatabaseVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkRegistration;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnEnterRegistrationKey;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTemplatesVersion;
        private System.Windows.Forms.Label label4;
        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the Dispose call passes true; a finalizer call passes false and skips the
            // managed components, which include the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.btnDone = new System.Windows.Forms.Button();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.tbLicenseKey = new System.Windows.Forms.TextBox();
            this.btnLicense = new System.Windows.Forms.Button();
            this.gbLicense = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEnterRegistrationKey = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.linkRegistration = new System.Windows.Forms.LinkLabel();
            this.lblLicenseKey = new System.Windows.Forms.Label();
            this.gbVersion = new System.Windows.Forms.GroupBox();
            this.tbTemplatesVersion = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbNDCDatabaseVersion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClip = new System.Windows.Forms.Button();
            this.tbAppDatabaseVersion = new System.Windows.Forms.TextBox();
            this.lblDatabaseVersion = new System.Windows.Forms.Label();
            this.tbApplicationVersion = new System.Windows.Forms.TextBox();
            this.lblApplicationVersion = new System.Windows.Forms.Label();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbLicense.SuspendLayout();
            this.gbVersion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDone
            // 
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDone.Location = new System.Drawing.Point(148, 457);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 2;
            this.btnDone.Text = "&Done";
            this.toolTip1.SetToolTip(this.btnDone, "Click to close the about screen.");
            this.btnDone.UseVisualStyleBackColor = true;
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(-2, 131);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(374, 13);
            this.lblCopyright.TabIndex = 1;
            this.lblCopyright.Text = " Copyright Pelmevia Barcode Technologies 2007-2012";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblCopyright.Click += new System.EventHandler(this.lblCopyright_Click);
            // 
            // tbLicenseKey
            // 
            this.tbLicenseKey.Location = new System.Drawing.Point(11, 32);
            this.tbLicenseKey.Name = "tbLicenseKey";
            this.tbLicenseKey.ReadOnly = true;
            this.tbLicenseKey.Size = new System.Drawing.Size(171, 20);
            this.tbLicenseKey.TabIndex = 2;
            this.tbLicenseKey.TabStop = false;
            // 
            // btnLicense
            // 
            this.btnLicense.Location = new System.Drawing.Point(196, 31);
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.Size = new System.Drawing.Size(171, 21);
            this.btnLicense.TabIndex = 0;
            this.btnLicense.Text = "&View License Agreement";
            this.toolTip1.SetToolTip(this.btnLicense, "Click to view and print the license agreement.");
            this.btnLicense.UseVisualStyleBackColor = true;
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // gbLicense
            // 
            this.gbLicense.Controls.Add(this.label2);
            this.gbLicense.Controls.Add(this.btnEnterRegistrationKey);
            this.gbLicense.Controls.Add(this.label3);
            this.gbLicense.Controls.Add(this.linkRegistration);
            this.gbLicense.Controls.Add(this.lblLicenseKey);
            this.gbLicense.Controls.Add(this.btnLicense);
            this.gbLicense.Controls.Add(this.tbLicenseKey);
            this.gbLicense.Location = new System.Drawing.Point(3, 147);
            this.gbLicense.Name = "gbLicense";
            this.gbLicense.Size = new System.Drawing.Size(371, 152);
            this.gbLicense.TabIndex = 0;
            this.gbLicense.TabStop = false;
            this.gbLicense.Text = "License Details ";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(337, 53);
            this.label2.TabIndex = 10;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // btnEnterRegistrationKey
            // 
            this.btnEnterRegistrationKey.Location = new System.Drawing.Point(196, 71);
            this.btnEnterRegistrationKey.Name = "btnEnterRegistrationKey";
            this.btnEnterRegistrationKey.Size = new System.Drawing.Size(171, 21);
            this.btnEnterRegistrationKey.TabIndex = 2;
            this.btnEnterRegistrationKey.Text = "&Enter Activation Code";
            this.toolTip1.SetToolTip(this.btnEnterRegistrationKey, "Click to enter the activation code you received in an email after activating this" +
                    " product on the Pelmevia activation web page.");
            this.btnEnterRegistrationKey.UseVisualStyleBackColor = true;
            this.btnEnterRegistrationKey.Click += new System.EventHandler(this.btnEnterRegistrationKey_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 19);
            this.label3.TabIndex = 9;
            this.label3.Text = "Activation Page:";
            // 
            // linkRegistration
            // 
            this.linkRegistration.AutoSize = true;
            this.linkRegistration.Location = new System.Drawing.Point(114, 55);
            this.linkRegistration.Name = "linkRegistration";
            this.linkRegistration.Size = new System.Drawing.Size(250, 13);
            this.linkRegistration.TabIndex = 1;
            this.linkRegistration.TabStop = true;
            this.linkRegistration.Text = "http://www.activation.example/register/register.asp";
            this.toolTip1.SetToolTip(this.linkRegistration, "Click to open the Pelmevia activation web page to get your activation code.");
            this.linkRegistration.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRegistration_LinkClicked);
            // 
            // lblLicenseKey
            // 
            this.lblLicenseKey.AutoSize = true;
            this.lblLicenseKey.Location = new System.Drawing.Point(11, 15);
            this.lblLicenseKey.Name = "lblLicenseKey";
            this.lblLicenseKey.Size = new System.Drawing.Size(65, 13);
            this.lblLicenseKey.TabIndex = 9;
            this.lblLicenseKey.Text = "License Key";
            // 
            // gbVersion
            // 
            this.gbVersion.Controls.Add(this.tbTemplatesVersion);
            this.gbVersion.Controls.Add(this.label4);
            this.gbVersion.Controls.Add(this.tbNDCDatabaseVersion);
            this.gbVersion.Controls.Add(this.label1);
            this.gbVersion.Controls.Add(this.btnClip);
            this.gbVersion.Controls.Add(this.tbAppDatabaseVersion);
            this.gbVersion.Controls.Add(this.lblDatabaseVersion);
            this.gbVersion.Controls.Add(this.tbApplicationVersion);
            this.gbVersion.Controls.Add(this.lblApplicationVersion);
            this.gbVersion.Location = new System.Drawing.Point(3, 309);
            this.gbVersion.Name = "gbVersion";
            this.gbVersion.Size = new System.Drawing.Size(371, 124);
            this.gbVersion.TabIndex = 1;
            this.gbVersion.TabStop = false;
            this.gbVersion.Text = "Version Details";
            // 
            // tbTemplatesVersion
            // 
            this.tbTemplatesVersion.Location = new System.Drawing.Point(196, 32);
            this.tbTemplatesVersion.Name = "tbTemplatesVersion";
            this.tbTemplatesVersion.ReadOnly = true;
            this.tbTemplatesVersion.Size = new System.Drawing.Size(171, 20);
            this.tbTemplatesVersion.TabIndex = 17;
            this.tbTemplatesVersion.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(196, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Templates Version";
            // 
            // tbNDCDatabaseVersion
            // 
            this.tbNDCDatabaseVersion.Location = new System.Drawing.Point(196, 71);
            this.tbNDCDatabaseVersion.Name = "tbNDCDatabaseVersion";
            this.tbNDCDatabaseVersion.ReadOnly = true;
            this.tbNDCDatabaseVersion.Size = new System.Drawing.Size(171, 20);
            this.tbNDCDatabaseVersion.TabIndex = 15;
            this.tbNDCDatabaseVersion.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(196, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "NDC Database Version";
            // 
            // btnClip
            // 
            this.btnClip.Location = new System.Drawing.Point(104, 97);
            this.btnClip.Name = "btnClip";
            this.btnClip.Size = new System.Drawing.Size(171, 21);
            this.btnClip.TabIndex = 0;
            this.btnClip.Text = "&Copy Settings to Clipboard";
            this.toolTip1.SetToolTip(this.btnClip, "Click to copy the version details to the clipboard. These can be pasted into emai" +
                    "l or online support tickets.");
            this.btnClip.UseVisualStyleBackColor = true;
            this.btnClip.Click += new System.EventHandler(this.btnClip_Click);
            // 
            // tbAppDatabaseVersion
            // 
            this.tbAppDatabaseVersion.Location = new System.Drawing.Point(11, 71);
            this.tbAppDatabaseVersion.Name = "tbAppDatabaseVersion";
            this.tbAppDatabaseVersion.ReadOnly = true;
            this.tbAppDatabaseVersion.Size = new System.Drawing.Size(171, 20);
            this.tbAppDatabaseVersion.TabIndex = 13;
            this.tbAppDatabaseVersion.TabStop = false;
            // 
            // lblDatabaseVersion
            // 
            this.lblDatabaseVersion.AutoSize = true;
            this.lblDatabaseVersion.Location = new System.Drawing.Point(11, 55);
            this.lblDatabaseVersion.Name = "lblDatabaseVersion";
            this.lblDatabaseVersion.Size = new System.Drawing.Size(146, 13);
            this.lblDatabaseVersion.TabIndex = 12;
            this.lblDatabaseVersion.Text = "Application Database Version";
            // 
            // tbApplicationVersion
            // 
            this.tbApplicationVersion.Location = new System.Drawing.Point(11, 32);
            this.tbApplicationVersion.Name = "tbApplicationVersion";
            this.tbApplicationVersion.ReadOnly = true;
            this.tbApplicationVersion.Size = new System.Drawing.Size(171, 20);
            this.tbApplicationVersion.TabIndex = 11;
            this.tbApplicationVersion.TabStop = false;
            this.toolTip1.SetToolTip(this.tbApplicationVersion, "The current running version of the application.");
            // 
            // lblApplicationVersion
            // 
            this.lblApplicationVersion.AutoSize = true;
            this.lblApplicationVersion.Location = new System.Drawing.Point(11, 16);
            this.lblApplicationVersion.Name = "lblApplicationVersion";
            this.lblApplicationVersion.Size = new System.Drawing.Size(97, 13);
            this.lblApplicationVersion.TabIndex = 10;
            this.lblApplicationVersion.Text = "Application Version";
            // 
            // pbPicture
            // 
            this.pbPicture.Location = new System.Drawing.Point(1, 1);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(381, 127);
            this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPicture.TabIndex = 4;
            this.pbPicture.TabStop = false;
            // 
            // About
            // 
            this.AcceptButton = this.btnDone;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnDone;
            this.ClientSize = new System.Drawing.Size(380, 492);
            this.Controls.Add(this.gbVersion);
            this.Controls.Add(this.gbLicense);
            this.Controls.Add(this.pbPicture);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnDone);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " About";
            this.Load += new System.EventHandler(this.About_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.About_HelpRequested);
            this.gbLicense.ResumeLayout(false);
            this.gbLicense.PerformLayout();
            this.gbVersion.ResumeLayout(false);
            this.gbVersion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public About()
        {
            // This must run first, because the Load handler fills controls that only exist after
            // this call.
            InitializeComponent();
        }

        #region Event Handlers
        private void LoadResources()
        {
            this.Icon = Pelmevia.Resources.WtIcons.Rx_App;
            pbPicture.Image = Pelmevia.Resources.WtImages.PelmeviaLabeler_DB_Splash381;
        }

        private void About_Load(object sender, EventArgs e)
        {
            try
            {
                // Resources load before details, so the icon set in code replaces the designer's
                // icon. If either step throws, the user sees a message and the form closes.
                LoadResources();
                LoadDetails();
            }
            catch (Exception z)
            {
                MessageBox.Show("Error attempting to open About screen: " + z.Message, "Error");
                PelmeviaLogger.Log(WtLogLevel.WtLogLevelError, "About Load exception: " + z.Message);
                Close();
            }
        }

        private void LoadDetails()
        {
            try
            {
                WtGlobals glob = new WtGlobals();
                // When Retrieve returns false, each database version box shows "Error". The
                // application version below comes from Members in both cases.
                if (glob.Retrieve())
                {
                    tbAppDatabaseVersion.Text = glob.DatabaseVersion;
                    tbNDCDatabaseVersion.Text = glob.NdcVersion;
                    tbTemplatesVersion.Text = glob.TemplatesVersion;
                }
                else
                {
                    tbAppDatabaseVersion.Text = "Error";
                    tbNDCDatabaseVersion.Text = "Error";
                    tbTemplatesVersion.Text = "Error";
                }
                tbApplicationVersion.Text = Members.m_sAppVersion;

                // GetLicense catches its own errors, so an unreadable license shows "Error" in its
                // box instead of reaching the catch below and closing the form.
                GetLicense();
            }
            catch (Exception z)
            {
                MessageBox.Show("Error attempting to get license information: " + z.Message, "Error");
                PelmeviaLogger.Log(WtLogLevel.WtLogLevelError, "About exception: " + z.Message);
                Close();
            }
        }

        private void GetLicense()
        {
            RegistryKey pKey = null;

            try
            {
                // OpenSubKey returns null when the key is absent. GetValue then throws, as does
                // the string cast if the value is not a string, and both cases show "Error". The
                // finally block closes the key whenever it was opened.
                pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Pelmevia Technologies\\PelmeviaLabeler db Tracker\\Options");
                tbLicenseKey.Text = (string)pKey.GetValue("License");
            }
            catch (Exception)
            {
                tbLicenseKey.Text = "Error";
            }
            finally
            {
                if (pKey != null)
                    pKey.Close();
            }
        }

        private void About_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Pressing F1 on this form opens the help page for the About screen.
            HelpForm.ShowHide("About_Screen.htm", this);
        }

        private void btnLicense_Click(object sender, EventArgs e)
        {
            try
            {
                EULAShow d = new EULAShow();
                // The dialog is modal, so this handler returns only after the agreement window
                // closes.
                d.ShowDialog();
            }
            catch (Exception z)
            {
                MessageBox.Show("Error attempting to show EULA: " + z.Message, "Error");
                PelmeviaLogger.Log(WtLogLevel.WtLogLevelError, "About EULA exception: " + z.Message);
            }
        }

        private void btnClip_Click(object sender, EventArgs e)
        {
            // Copy these to clipboard for easy pasting into email & support tickets
            string sTemp;
            // The text is built from the boxes' current contents, so any "Error" placed there by
            // Load is copied as is. The server name comes from Members and is not shown on the
            // form.
            sTemp = "Settings:";
            sTemp += "\nApp Version: " + tbApplicationVersion.Text;
            sTemp += "\nNDC Version: " + tbNDCDatabaseVersion.Text;
            sTemp += "\nDatabase Version: " + tbAppDatabaseVersion.Text;
            sTemp += "\nTemplates Version: " + tbTemplatesVersion.Text;
            sTemp += "\nServer: " + Members.DatabaseServer;
            sTemp += "\nSerial Number: " + tbLicenseKey.Text;
            Clipboard.SetText(sTemp);
        }

        #endregion
        private void linkRegistration_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The key is escaped so it stays one query value. For example, a key "AB 12" is sent
            // as "AB%2012".
            Process.Start("IExplore", linkRegistration.Text + "?serialno=" + Uri.EscapeDataString(tbLicenseKey.Text));
        }

        private void lblCopyright_Click(object sender, EventArgs e)
        {

        }

        private void btnEnterRegistrationKey_Click(object sender, EventArgs e)
        {
            try
            {
                // The registry path and value name match those GetLicense reads, so a code the
                // processor stores shows up after the refresh below.
                PelmeviaKeyProcessor key = new PelmeviaKeyProcessor();
                key.SetWebPage("www.activation.example");
                key.SetLicRegKey("SOFTWARE\\Pelmevia Technologies\\PelmeviaLabeler db Tracker\\Options");
                key.SetRegKeyValueName("License");
                key.SetAlgorithmId(6);
                key.SetValidProductIds(38, 39);
                if (key.PromptKey(PelmeviaKeyProcessor.WASPLICENSINGMODE.LIC_REG))
                    MessageBox.Show("Product activated.", "Licensing", MessageBoxButtons.OK,
                                  MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                // This runs whether or not activation succeeded, so the box always matches what
                // the registry now holds.
                GetLicense();

            }
            catch (Exception y)
            {
                // Unlike the other handlers, this one only logs the error and shows no message.
                PelmeviaLogger.Log(WtLogLevel.WtLogLevelError, y.Message);
            }

        }
    }
}
