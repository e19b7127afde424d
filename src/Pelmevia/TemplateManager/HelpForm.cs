/*
 * The help window. One instance lives in Members.m_frmHelp; ShowHide shows it beside the form
 * that asked, on the topic asked for, and hides it when asked again for the topic it shows. The
 * help file is not installed with this copy, so the window names the topic and the file it would
 * be read from.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pelmevia.Resources;

namespace Pelmevia.TemplateManager
{
	public class HelpForm : Form
	{
		#region Control References

		private Label lblTopic;
		private Label lblFile;
		private Button btnClose;

		#endregion

		private string m_sHelpFile = "";
		private string m_sTopic = "";

		public HelpForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTopic = new System.Windows.Forms.Label();
			this.lblFile = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTopic
			// 
			this.lblTopic.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 12F, System.Drawing.FontStyle.Bold);
			this.lblTopic.Location = new System.Drawing.Point(12, 12);
			this.lblTopic.Name = "lblTopic";
			this.lblTopic.Size = new System.Drawing.Size(396, 48);
			this.lblTopic.TabIndex = 0;
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(12, 66);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(396, 60);
			this.lblFile.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(333, 132);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// HelpForm
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(420, 167);
			this.Controls.Add(this.lblTopic);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.btnClose);
			this.MinimizeBox = false;
			this.Name = "HelpForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Help";
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties

		public string HelpFile
		{
			set { m_sHelpFile = value ?? ""; }
		}

		#endregion

		/// <summary>
		/// Shows the help window on sTopic (a topic page such as "About_Screen.htm"), or hides it
		/// when it already shows that topic.
		/// </summary>
		public static void ShowHide(string sTopic, Form owner)
		{
			HelpForm frm = Members.m_frmHelp;
			if (frm.Visible && frm.m_sTopic == sTopic)
			{
				frm.Hide();
				return;
			}

			frm.ShowTopic(sTopic);
			if (!frm.Visible)
			{
				frm.Show(owner);
			}
			frm.Activate();
		}

		private void ShowTopic(string sTopic)
		{
			m_sTopic = sTopic;
			string sTitle = Path.GetFileNameWithoutExtension(sTopic).Replace('_', ' ');
			Icon = WtIcons.Rx_App;
			Text = "Help - " + sTitle;
			lblTopic.Text = sTitle;
			lblFile.Text = "Topic " + sTopic + " of the help file " + m_sHelpFile
				+ (File.Exists(m_sHelpFile) ? "." : ", which is not installed.");
		}

		#region Event Handlers

		private void btnClose_Click(object sender, EventArgs e)
		{
			Hide();
		}

		#endregion
	}
}
