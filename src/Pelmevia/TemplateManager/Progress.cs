/*
 * A non-modal window that reports the progress of a loop the caller runs. The caller sets
 * ProgressTitle, ProgressOfText, ProgressMax and optionally ProgressStart, then calls ProgressInit
 * to show the window. It then calls ProgressIncrement once per item and checks ProgressCanceled
 * between items, because Cancel only sets that flag. The bar always runs from 0 to 100, and counts
 * are scaled onto it through m_dStep while the label shows the raw count. ProgressSetValue instead
 * sets the bar and label directly.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace Pelmevia.TemplateManager
{
    public class Progress : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Label lblProgress;
        private ProgressBar progressBar;
        private string m_sTitle;
        private string m_sOfText;
        private int m_nStart;
        /// <summary>
        /// Raw count of items done, as shown in the label, not the bar position.
        /// </summary>
        private double m_dProgress;
        private int m_nMax;
        /// <summary>
        /// Bar position on the 0 to 100 scale.
        /// </summary>
        private int m_nProgressPosition;
        private bool m_bProgressCanceled;
        /// <summary>
        /// Items per bar percent, ProgressMax / 100. It stays 1 until ProgressInit recomputes it.
        /// </summary>
        private double m_dStep;

        #region Dispose(bool disposing)

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose(bool disposing)

        #region InitializeComponent()

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(158, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "**Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(12, 9);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(60, 13);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "<Progress>";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(15, 25);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(364, 23);
            this.progressBar.TabIndex = 2;
            // 
            // Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 93);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Progress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "<REPLACE ME>";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion InitializeComponent()

        #region Class Properties

        #region ProgressTitle

        public string ProgressTitle
        {
            get { return m_sTitle; }
            set { m_sTitle = value; }
        }

        #endregion ProgressTitle

        #region ProgressOfText

        public string ProgressOfText
        {
            get { return m_sOfText; }
            set { m_sOfText = value; }
        }

        #endregion ProgressOfText

        #region ProgressStart

        public int ProgressStart
        {
            get { return m_nStart; }
            set { m_nStart = value; }
        }

        #endregion ProgressStart

        #region ProgressValue

        public double ProgressValue
        {
            get { return m_dProgress; }
            set { m_dProgress = value; }
        }

        #endregion ProgressValue

        #region ProgressPosition

        public int ProgressPosition
        {
            get { return m_nProgressPosition; }
            set { m_nProgressPosition = value; }
        }

        #endregion ProgressPosition

        #region ProgressMax

        public int ProgressMax
        {
            get { return m_nMax; }
            set { m_nMax = value; }
        }

        #endregion ProgressMax

        #region ProgressCanceled()

        public bool ProgressCanceled
        {
            get { return m_bProgressCanceled; }
            set { m_bProgressCanceled = value; }
        }

        #endregion ProgressCanceled()

        #endregion Class Properties

        #region Constructor Progress()

        /// <summary>
        /// With these defaults the count is 0 out of 100, so each increment moves the bar one step
        /// until ProgressInit rescales it.
        /// </summary>
        public Progress()
        {
            InitializeComponent();
            ProgressTitle = "<ProgressTitle>";
            ProgressOfText = "Of";
            ProgressMax = 100;
            ProgressValue = 0;
            ProgressPosition = 0;
            ProgressStart = 0;
            m_dStep = 1;
            ProgressCanceled = false;
        }

        #endregion Constructor Progress()

        #region ProgressInit()

        /// <summary>
        /// Must run after the Progress* properties are set, because it reads them here to work out
        /// the scale. It also replaces the window title and button text set in InitializeComponent.
        /// </summary>
        public void ProgressInit()
        {
            progressBar.Maximum = 100;
            progressBar.Minimum = 0;
            progressBar.Step = 1;
            progressBar.Value = 0;

            Text = ProgressTitle;
            btnCancel.Text = "&Cancel";

            // Example: ProgressMax 250 gives m_dStep 2.5, so ProgressStart 10 starts the bar at 4.
            // ProgressMax 0 or below gives a step of at most 0, which the check turns into
            // position 0 instead of a division.
            m_dStep = ProgressMax / 100.0;
            ProgressValue = ProgressStart;
            if (m_dStep > 0)
            {
                ProgressPosition = (int) (ProgressStart / m_dStep);
            }
            else
            {
                ProgressPosition = 0;
            }
            // ProgressStart must not exceed ProgressMax. A position above 100 is outside the bar's
            // range, and ProgressBar rejects it with an exception.
            progressBar.Value = ProgressPosition;
            lblProgress.Text = ProgressTitle + " " + ProgressValue + " " + ProgressOfText + " " + ProgressMax;
            // Uses Show, not ShowDialog, so control returns to the caller's loop; Refresh paints
            // the window at once.
            CenterToScreen();
            Show();
            Refresh();
        }

        #endregion ProgressInit()

        #region ProgressIncrement()

        /// <summary>
        /// Example with ProgressMax 250: the 25th call gives value 25, the label Title 25 Of 250
        /// and bar position 10. The 250th call reaches ProgressMax and hides the window instead of
        /// moving the bar.
        /// </summary>
        public void ProgressIncrement()
        {
            ProgressValue = ProgressValue + 1;
            lblProgress.Text = ProgressTitle + " " + ProgressValue + " " + ProgressOfText + " " + ProgressMax;
            if (ProgressValue < ProgressMax)
            {
                if (m_dStep > 0)
                {
                    int nNewPosition = (int) (ProgressValue / m_dStep);

                    // Keeps the assigned value inside the bar's 0 to 100 range.
                    if (nNewPosition <= 100)
                    {
                        progressBar.Value = nNewPosition;
                    }
                }
            }
            else
            {
                // Hide does not close or dispose the form, so later calls still update the label
                // of the hidden window.
                ProgressPosition = 100;
                Hide();
            }

            Refresh();
            Application.DoEvents();
        }

        #endregion ProgressIncrement()

        /// <summary>
        /// Sets the bar directly on its 0 to 100 scale, bypassing the count and m_dStep. Values
        /// above 100 are ignored without error, while a negative value is rejected by the bar with
        /// an exception.
        /// </summary>
        public void ProgressSetValue(int nProgress)
        {
            if (nProgress <= progressBar.Maximum)
            {
                progressBar.Value = nProgress;
                Refresh();
            }
        }

        /// <summary>
        /// Replaces the whole label, so the title and count text stay gone until the next
        /// ProgressIncrement. The label only changes when the value is accepted.
        /// </summary>
        public void ProgressSetValue(int nProgress, string sProgressText)
        {
            if (nProgress <= progressBar.Maximum)
            {
                progressBar.Value = nProgress;
                lblProgress.Text = sProgressText;
                Refresh();
            }
        }

        #region Method DisableCancelButton()

        /// <summary>
        /// Only hides the button; ProgressCanceled keeps its current value.
        /// </summary>
        public void DisableCancelButton()
        {
            btnCancel.Visible = false;
        }

        #endregion Method DisableCancelButton()

        #region Method btnCancel_Click(object sender, EventArgs e)

        /// <summary>
        /// Only records the request. The window stays up, and the work stops only when the caller
        /// reads ProgressCanceled.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ProgressCanceled = true;
        }

        #endregion Method btnCancel_Click(object sender, EventArgs e)
    }
}
