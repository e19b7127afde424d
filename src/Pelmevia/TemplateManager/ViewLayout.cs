/*
 * Shows a label template's two layout images side by side: one label, and the whole page of
 * labels. Manage Labels opens it modeless and sets both paths each time the selection changes; an
 * empty path or a missing file leaves that side blank. The paths come lower-cased, written for a
 * file system that ignores case, so a path not found as given is matched folder by folder without
 * regard to case. It closes together with the window that opened it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelmevia.Utility;

namespace Pelmevia.TemplateManager
{
	public class ViewLayout : Form
	{
		#region GUI Controls
		private System.ComponentModel.IContainer components = null;
		private GroupBox gbLabel;
		private GroupBox gbPage;
		private PictureBox picLabel;
		private PictureBox picPage;
		#endregion

		public ViewLayout()
		{
			InitializeComponent();
			this.Icon = Pelmevia.Resources.WtIcons.Rx_App;
		}

		/// <summary>
		/// Goes when the window that opened it closes, as a window shown with an owner does.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			if (Owner != null)
			{
				Owner.FormClosed += Owner_FormClosed;
			}
			base.OnLoad(e);
		}

		private void Owner_FormClosed(object sender, FormClosedEventArgs e)
		{
			((Form)sender).FormClosed -= Owner_FormClosed;
			Close();
		}

		/// <summary>
		/// Image of a single label, for example ...\layouts\fooi.jpg.
		/// </summary>
		public string ImagePathLabel
		{
			set { ShowImage(picLabel, value); }
		}

		/// <summary>
		/// Image of the whole page of labels, for example ...\layouts\foop.jpg.
		/// </summary>
		public string ImagePathPage
		{
			set { ShowImage(picPage, value); }
		}

		/// <summary>
		/// Loads the image from a copy of the file's bytes, so the file stays free to be copied or
		/// replaced while it is shown.
		/// </summary>
		private void ShowImage(PictureBox picBox, string sPath)
		{
			Image oOld = picBox.Image;
			picBox.Image = null;
			if (oOld != null)
			{
				oOld.Dispose();
			}

			string sFile = (sPath == null || sPath.Length == 0) ? null : FindFile(sPath);
			if (sFile == null)
			{
				return;
			}
			try
			{
				picBox.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(sFile)));
			}
			catch (Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Error showing the layout image " + sFile + ": " + ex.Message);
			}
		}

		/// <summary>
		/// The file as named when it exists; otherwise each folder and the file name are looked up
		/// in their parent ignoring case. Returns null when there is no such file.
		/// </summary>
		private static string FindFile(string sPath)
		{
			if (File.Exists(sPath))
			{
				return sPath;
			}
			string sNormal = sPath.Replace('\\', Path.DirectorySeparatorChar);
			string sFound = Path.IsPathRooted(sNormal) ? Path.GetPathRoot(sNormal) : ".";
			foreach (string sPart in sNormal.Substring(Path.IsPathRooted(sNormal) ? Path.GetPathRoot(sNormal).Length : 0).Split(Path.DirectorySeparatorChar))
			{
				if (sPart.Length == 0)
				{
					continue;
				}
				if (!Directory.Exists(sFound))
				{
					return null;
				}
				string sMatch = null;
				foreach (string sEntry in Directory.GetFileSystemEntries(sFound))
				{
					if (string.Equals(Path.GetFileName(sEntry), sPart, StringComparison.OrdinalIgnoreCase))
					{
						sMatch = sEntry;
						break;
					}
				}
				if (sMatch == null)
				{
					return null;
				}
				sFound = sMatch;
			}
			return File.Exists(sFound) ? sFound : null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.gbLabel = new System.Windows.Forms.GroupBox();
			this.picLabel = new System.Windows.Forms.PictureBox();
			this.gbPage = new System.Windows.Forms.GroupBox();
			this.picPage = new System.Windows.Forms.PictureBox();
			this.gbLabel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLabel)).BeginInit();
			this.gbPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPage)).BeginInit();
			this.SuspendLayout();
			// 
			// gbLabel
			// 
			this.gbLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.gbLabel.Controls.Add(this.picLabel);
			this.gbLabel.Location = new System.Drawing.Point(12, 12);
			this.gbLabel.Name = "gbLabel";
			this.gbLabel.Size = new System.Drawing.Size(300, 400);
			this.gbLabel.TabIndex = 0;
			this.gbLabel.TabStop = false;
			this.gbLabel.Text = "Label";
			// 
			// picLabel
			// 
			this.picLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picLabel.Name = "picLabel";
			this.picLabel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picLabel.TabIndex = 0;
			this.picLabel.TabStop = false;
			// 
			// gbPage
			// 
			this.gbPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gbPage.Controls.Add(this.picPage);
			this.gbPage.Location = new System.Drawing.Point(324, 12);
			this.gbPage.Name = "gbPage";
			this.gbPage.Size = new System.Drawing.Size(310, 400);
			this.gbPage.TabIndex = 1;
			this.gbPage.TabStop = false;
			this.gbPage.Text = "Page";
			// 
			// picPage
			// 
			this.picPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picPage.Name = "picPage";
			this.picPage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picPage.TabIndex = 0;
			this.picPage.TabStop = false;
			// 
			// ViewLayout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(646, 424);
			this.Controls.Add(this.gbPage);
			this.Controls.Add(this.gbLabel);
			this.MinimizeBox = false;
			this.Name = "ViewLayout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "View Layout";
			this.gbLabel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picLabel)).EndInit();
			this.gbPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picPage)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
