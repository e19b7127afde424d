/*
 * Shows a small topmost wait window whose icon image travels along an arc while work runs. Load
 * picks the message from nPrintingType and sets the title and icon, and Activated starts the
 * timer. Each tick moves the picture and counts toward an automatic close after 1800 ticks, about
 * three minutes at the timer's default 100 ms interval. Closing hides the animation box and
 * restores the cursor.
 */
using System;
using System.Drawing;
using Pelmevia.Utility;

namespace Pelmevia.PelmeviaReportViewer
{
	public class PleaseWait : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label MsgLabel;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.PictureBox PelmeviaPicture;
		/// <summary>
		/// The n printing type
		/// </summary>
		public int nPrintingType=0;//0 for receipt dialog or 1 for ticket dialog 
		private System.Windows.Forms.PictureBox pbAnimated;
		private System.ComponentModel.IContainer components;
		private int nTime;
		private double c;
		private int nLoop;
		public PleaseWait()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PleaseWait));
			this.MsgLabel = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.PelmeviaPicture = new System.Windows.Forms.PictureBox();
			this.pbAnimated = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			this.MsgLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.MsgLabel.ForeColor = System.Drawing.SystemColors.WindowText;
			this.MsgLabel.Location = new System.Drawing.Point(48, 24);
			this.MsgLabel.Name = "MsgLabel";
			this.MsgLabel.Size = new System.Drawing.Size(296, 48);
			this.MsgLabel.TabIndex = 0;
			this.MsgLabel.Text = "**Printing receipt, please wait...";
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.PelmeviaPicture.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.PelmeviaPicture.Location = new System.Drawing.Point(20, 148);
			this.PelmeviaPicture.Name = "PelmeviaPicture";
			this.PelmeviaPicture.Size = new System.Drawing.Size(16, 16);
			this.PelmeviaPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.PelmeviaPicture.TabIndex = 2;
			this.PelmeviaPicture.TabStop = false;
			this.PelmeviaPicture.Visible = false;
			this.pbAnimated.Location = new System.Drawing.Point(376, 128);
			this.pbAnimated.Name = "pbAnimated";
			this.pbAnimated.Size = new System.Drawing.Size(296, 60);
			this.pbAnimated.TabIndex = 3;
			this.pbAnimated.TabStop = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 190);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		 this.pbAnimated,
																		 this.PelmeviaPicture,
																		 this.MsgLabel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PleaseWait";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "**PleaseWait";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PleaseWait_Closing);
			this.Load += new System.EventHandler(this.PleaseWait_Load);
			this.Activated += new System.EventHandler(this.PleaseWait_Activated);
			this.ResumeLayout(false);

		}

		private void PleaseWait_Load(object sender, System.EventArgs e)
		{
			this.Refresh();
		
			this.Text = Pelmevia.Resources.WtLanguageStrings.RPT_PLEASE_WAIT_TITLE;
			Icon = Pelmevia.Utility.PelmeviaMembers.AppIcon;

			if (nPrintingType==0)
			{
				MsgLabel.Text=Pelmevia.Resources.WtLanguageStrings.RPT_PLEASE_WAIT_MSG;
			}
			else 
			{
				MsgLabel.Text=Pelmevia.Resources.WtLanguageStrings.RPT_PLEASE_WAIT_MSG_TICKET;
			}
			PelmeviaPicture.Image=Icon.ToBitmap ();
			nTime=0;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
		}
		
		// method that encapsulates the process
		private void ProgressStart(System.Threading.ThreadStart vThread )
		{
			System.Threading.Thread DownloaderThread = new System.Threading.Thread( vThread );
			DownloaderThread.Name="print_receipt";
			try 
			{
				DownloaderThread.Start(); 
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
			} 
			catch (Exception) 
			{
				DownloaderThread.Abort();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				pbAnimated.Visible = false;
			}      
		}
		
		private void ShowAnimation()
		{
			pbAnimated.Visible = true;
		}
		
		private void PleaseWait_Activated(object sender, System.EventArgs e)
		{
			Refresh();
			timer1.Enabled=true; 
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			nTime++;
			// Fits a circle through the picture's start and end points and the top of the arc:
			// mHalfX is the half-chord, mHalfY the rise, and r=(mHalfX²+mHalfY²)/(2·mHalfY). For a
			// 400 by 200 window and a 16-pixel picture: mHalfX 192, mHalfY 92, r ≈ 246, d ≈ 154,
			// StartTheta ≈ 0.68 rad.
			double mHalfX= (this.Width-PelmeviaPicture.Width)/2;
			double mHalfY=(this.Height-PelmeviaPicture.Height)/2;
			double r=(mHalfX*mHalfX+mHalfY*mHalfY)/2/mHalfY;
			double d=r-mHalfY;
			double StartTheta= Math.Asin(d/r);
			nLoop++;
			if (nLoop>100)
				nLoop=0;
			c=StartTheta+(nLoop)*(3.14- 2.2*StartTheta)/100;
			PelmeviaPicture.Left=this.Width/2+ (int)(r*Math.Cos(c));
			PelmeviaPicture.Top=this.Height+(int)d/2-(int)(r*Math.Sin(c));
			PelmeviaPicture.Visible=true;
			if (nTime==1800)
			{
				Close();
			}
		}

		private void PleaseWait_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			pbAnimated.Visible = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}


	}
}
