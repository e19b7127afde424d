/*
 * Shows a label's serial settings and tracks whether the user changed them. Load fills the
 * controls from the label, and setting them fires the change handlers, so the dirty flag is
 * cleared only as the last step. Only SerialType is written straight into the label when a radio
 * button changes; the prefix, postfix and start value stay in the public controls. On close,
 * unsaved changes prompt a Yes/No that can turn the result into OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.TemplateManager
{
	public partial class Seralize : Form
	{
		public Seralize( global::Pelmevia.Generated.WtTemplateLabel dbLabel )
		{
			InitializeComponent();
			m_dbDrug = dbLabel;
		}

		private void Seralize_Load(object sender, EventArgs e)
		{
			SetupType();
			tbPre.Text	 = m_dbDrug.SerialPre;
			tbPost.Text	 = m_dbDrug.SerialPost;
			// NumericUpDown rejects a value outside its range (default Minimum 0), so a negative
			// serial number throws here.
			numStart.Value	 = (int)m_dbDrug.SerialNumber;

			this.Icon = Pelmevia.Resources.WtIcons.Rx_App;
			toolStripHelp.Image = Pelmevia.Resources.WtImages.Show_Help;
			toolStripCancel.Image = Pelmevia.Resources.WtImages.Cancel;
			toolStripOk.Image = Pelmevia.Resources.WtImages.Done;			
			// Must stay last: SetupType and the assignments above all mark the form dirty.
			ClearDirty();
		}

		private void SetupType()
		{
			// Zero means system numbering; any other value means local, and only then is the local
			// group enabled.
			if ( m_dbDrug.SerialType == 0 )
			{
				rbSystem.Checked = true;
				rbLocal.Checked = false;
				gbLocal.Enabled = false;
			}
			else
			{
				rbLocal.Checked = true;
				rbSystem.Checked = false;
				gbLocal.Enabled = true;
			}

			// Any type switch counts as a change.
			MakeDirty();
		}

		private void rbSystem_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking the other button fires its handler with Checked false, which does
			// nothing, so the two handlers cannot loop.
			if ( rbSystem.Checked )
			{
				rbLocal.Checked = false;
				m_dbDrug.SerialType = 0;
				SetupType();
			}
		}

		private void rbLocal_CheckedChanged(object sender, EventArgs e)
		{
			if ( rbLocal.Checked )
			{
				rbSystem.Checked = false;
				m_dbDrug.SerialType = 1;
				SetupType();
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;			
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void Seralize_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing with the window's close box or Cancel lands here too; answering No leaves
			// the result as it was.
			if ( DialogResult != DialogResult.OK && m_bDirty )
			{
				DialogResult result = MessageBox.Show("You made changes to the serialization options for this drug label. " +
						"Do you want to save those changes?", "Save Changes?", MessageBoxButtons.YesNo);
				if ( result == DialogResult.Yes )
				{
					DialogResult = DialogResult.OK;
				}
			}
		}

		private void MakeDirty()
		{
			m_bDirty = true;
		}

		private void ClearDirty()
		{
			m_bDirty = false;
		}

		private void tbPre_TextChanged(object sender, EventArgs e)
		{
			MakeDirty();
		}

		private void tbPost_TextChanged(object sender, EventArgs e)
		{
			MakeDirty();
		}

		private void numStart_ValueChanged(object sender, EventArgs e)
		{
			MakeDirty();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			// The help handler ignores its arguments, so nulls are fine.
			Seralize_HelpRequested( null, null );
		}

		private void Seralize_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpForm.ShowHide( "Creating_Drug_Labels.htm", this );
		}
	}
}
