/*
 * Asks how many months after the print date a drug label expires. Load shows the label's current
 * relative expiry (exp_plus holds months times 30; a negative value means a fixed date and shows
 * 0). The dialog changes nothing itself: on OK the caller reads the public numPlus and stores the
 * new default on the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pelmevia.TemplateManager
{
	public partial class ExpDefault : Form
	{
		public ExpDefault( global::Pelmevia.Generated.WtTemplateLabel dbLabel )
		{
			InitializeComponent();
			m_dbDrug = dbLabel;
		}

		private void ExpDefault_Load(object sender, EventArgs e)
		{
			// 45 days shows as 1 month, the same integer division PrintTemplate uses when it loads
			// the label. A value past the box's range shows as its maximum.
			int nMonths = 0;
			if ( m_dbDrug.ExpPlus > 0 )
			{
				nMonths = m_dbDrug.ExpPlus / 30;
			}
			numPlus.Value = Math.Min( nMonths, numPlus.Maximum );

			this.Icon = Pelmevia.Resources.WtIcons.Rx_App;
			toolStripHelp.Image = Pelmevia.Resources.WtImages.Show_Help;
			toolStripCancel.Image = Pelmevia.Resources.WtImages.Cancel;
			toolStripOk.Image = Pelmevia.Resources.WtImages.Done;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ExpDefault_HelpRequested( null, null );
		}

		private void ExpDefault_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpForm.ShowHide( "Creating_Drug_Labels.htm", this );
		}
	}
}
