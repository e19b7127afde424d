/*
 * Shows a modal dialog for renaming a custom field label. The constructor stores the current
 * label, Load puts it in the caption and text box, and typing marks the form dirty. Save closes
 * with OK. Cancel closes with Cancel when nothing changed and otherwise asks whether to discard.
 * FormClosing runs any other close through the Cancel logic. bExitHandled is set before each
 * deliberate close so that FormClosing does not run that logic a second time. The typed text stays
 * in the public tbNewLabel for the code that showed the dialog.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pelmevia.Utility;
namespace Pelmevia.TemplateManager
{
    /// <summary>
    /// This class implements a dialog box that allows us to get a custom label string from the user.
    /// There are only 3 action buttons, an edit control for the user to type the new name in, and a label
    /// to prompt the user.
    /// </summary>
    public partial class CustomLabel : System.Windows.Forms.Form
    {
        /// <summary>
        /// The label passed in, shown in the caption, used as the starting text and restored when
        /// edits are discarded.
        /// </summary>
        private string m_OldLabel = "";
        bool bDirty = false;
        /// <summary>
        /// Set once a handler has chosen the dialog result, so FormClosing knows the close was
        /// deliberate.
        /// </summary>
        bool bExitHandled = false;

        public CustomLabel(string sCustomLabel)
        {
            InitializeComponent();
            m_OldLabel = sCustomLabel;
        }

        /// <summary>
        /// Initialize the form controls.
        /// </summary>
        private void CustomLabel_Load(object sender, EventArgs e)
        {
            try
            {
                // Appends the old label to the designer caption, so a label of Dose gives Custom
                // Label Dose.
                this.Text = this.Text + " " + m_OldLabel;

                this.Icon = Pelmevia.Resources.WtIcons.Rx_App;
                toolStripSave.Image = Pelmevia.Resources.WtImages.Save;
                toolStripHelp.Image = Pelmevia.Resources.WtImages.Show_Help;
                toolStripCancel.Image = Pelmevia.Resources.WtImages.Cancel;

                tbNewLabel.Text = m_OldLabel;
                // Setting the text above fires TextChanged, which sets bDirty; clearing it here
                // keeps an untouched dialog from prompting on Cancel.
                bDirty = false;
                tbNewLabel.Focus();
                // Selecting the whole label lets the first keystroke replace it.
                tbNewLabel.SelectAll();
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, "Error loading the custom label screen: " + ex.Message);
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (bDirty)
            {
                DialogResult dr = MessageBox.Show("You have changed the custom label. " + 
                    "Do you want to discard those changes? Click Yes to return without making changes. Click no to save the changes.",
                    "Discard Changes?", MessageBoxButtons.YesNo);

                if (dr == DialogResult.Yes)
                {
                    // Discard the edits by restoring the original label.
                    this.tbNewLabel.Text = m_OldLabel;
                    bExitHandled = true;
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    // Answering No keeps the edits: the dialog closes with OK, the same result as
                    // Save.
                    bExitHandled = true;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else
            {
                // Assigning DialogResult on a modal form closes it; bExitHandled is set first so
                // FormClosing lets the close through unprompted.
                bExitHandled = true;
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (bDirty)
            {
                bExitHandled = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                // Just close the panel. Don't do anything since the label wasn't changed.
                bExitHandled = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void CustomLabel_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!bExitHandled)
            {
                // User closed using a mechanism that we were not aware of so treat it as
                // a cancel.
                this.btnCancel_Click(null, null);
            }
        }

        private void toolStripHelp_Click(object sender, EventArgs e)
        {
            CustomLabel_HelpRequested(null, null);
        }
        private void CustomLabel_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            HelpForm.ShowHide("Editing_Drug_Labels.htm", this);
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            bDirty = true;
        }

        private void CustomLabel_Activated(object sender, EventArgs e)
        {
            // Reselects the text each time the form is activated, not only on first load.
            tbNewLabel.Focus();
            tbNewLabel.SelectAll();
        }
    }
}
