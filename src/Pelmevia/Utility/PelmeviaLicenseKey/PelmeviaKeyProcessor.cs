/*
 * The licence check. No licence key format is known, so no key is ever accepted: ProcessKey
 * passes only while the demo grace period lasts, counted in days from the first start. The first
 * start and the latest start are kept under the timeout location in HKEY_CLASSES_ROOT as decimal
 * DateTime tick strings, values "ABC" and "CBA", the scheme PelmeviaMisc.WtRegistry.InstDate
 * uses. The latest start only moves forward, so turning the clock back gains no days. PromptKey
 * stores the key the user enters under the licence key in HKEY_LOCAL_MACHINE.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Pelmevia.Utility.PelmeviaLicenseKey
{
	public class PelmeviaKeyProcessor
	{
		#region Enums

		public enum WASPLICENSINGMODE
		{
			LIC_REG
		}

		#endregion Enums

		#region Fields

		private const string m_sFirstStartValue = "ABC";
		private const string m_sLastStartValue = "CBA";

		private string m_sWebPage = "";
		private string m_sLicRegKey = "";
		private string m_sRegKeyValueName = "";
		private int m_nAlgorithmId = 0;
		private int m_nProductId = 0;
		private int m_nProductIdAlt = 0;
		private int m_nDemoDays = 0;
		private string m_sTimeoutLocation = "";

		#endregion Fields

		#region Settings

		public void SetWebPage(string sWebPage)
		{
			m_sWebPage = sWebPage;
		}

		public void SetLicRegKey(string sLicRegKey)
		{
			m_sLicRegKey = sLicRegKey;
		}

		public void SetRegKeyValueName(string sValueName)
		{
			m_sRegKeyValueName = sValueName;
		}

		/// <summary>
		/// The key algorithm and product ids a key would be checked against; kept for the log, as
		/// no key format is known.
		/// </summary>
		public void SetAlgorithmId(int nAlgorithmId)
		{
			m_nAlgorithmId = nAlgorithmId;
		}

		public void SetValidProductIds(int nProductId, int nProductIdAlt)
		{
			m_nProductId = nProductId;
			m_nProductIdAlt = nProductIdAlt;
		}

		public void SetDemoDaysGracePeriod(int nDays)
		{
			m_nDemoDays = nDays;
		}

		/// <summary>
		/// A key path under HKEY_CLASSES_ROOT.
		/// </summary>
		public void SetTimeoutLocation(string sTimeoutLocation)
		{
			m_sTimeoutLocation = sTimeoutLocation;
		}

		#endregion Settings

		#region Demo period

		/// <summary>
		/// Records this start: the first start when none is stored yet, and the latest start when
		/// now is later than the one stored.
		/// </summary>
		public void UpdateTimeout()
		{
			DateTime dtNow = DateTime.Now;
			RegistryKey objRegKey = Registry.ClassesRoot.CreateSubKey(m_sTimeoutLocation);
			try
			{
				if (ReadTicks(objRegKey, m_sFirstStartValue) == DateTime.MinValue)
				{
					objRegKey.SetValue(m_sFirstStartValue, dtNow.Ticks.ToString());
				}
				if (ReadTicks(objRegKey, m_sLastStartValue) < dtNow)
				{
					objRegKey.SetValue(m_sLastStartValue, dtNow.Ticks.ToString());
				}
			}
			finally
			{
				objRegKey.Close();
			}
		}

		/// <summary>
		/// True while the demo grace period lasts. A stored key is not accepted (no key format is
		/// known), and without recorded start dates the check fails.
		/// </summary>
		public bool ProcessKey()
		{
			PelmeviaLogger.Log(WtLogLevel.info, "Licence: " + (GetStoredKey().Length > 0 ? "the stored key is not accepted" : "no key stored")
				+ " (algorithm " + m_nAlgorithmId.ToString() + ", products " + m_nProductId.ToString() + "/" + m_nProductIdAlt.ToString() + "); checking the demo period.");

			DateTime dtFirst = DateTime.MinValue;
			DateTime dtLast = DateTime.MinValue;
			RegistryKey objRegKey = Registry.ClassesRoot.OpenSubKey(m_sTimeoutLocation);
			if (objRegKey != null)
			{
				try
				{
					dtFirst = ReadTicks(objRegKey, m_sFirstStartValue);
					dtLast = ReadTicks(objRegKey, m_sLastStartValue);
				}
				finally
				{
					objRegKey.Close();
				}
			}
			if (dtFirst == DateTime.MinValue)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "Licence: no demo start date recorded.");
				return false;
			}

			DateTime dtNow = DateTime.Now > dtLast ? DateTime.Now : dtLast;
			double dDaysUsed = (dtNow - dtFirst).TotalDays;
			if (dDaysUsed < m_nDemoDays)
			{
				PelmeviaLogger.Log(WtLogLevel.info, "Licence: demo, " + Math.Ceiling(m_nDemoDays - dDaysUsed).ToString() + " of " + m_nDemoDays.ToString() + " days left.");
				return true;
			}
			PelmeviaLogger.Log(WtLogLevel.error, "Licence: the " + m_nDemoDays.ToString() + " day demo period ended on " + dtFirst.AddDays(m_nDemoDays).ToShortDateString() + ".");
			return false;
		}

		/// <summary>
		/// DateTime.MinValue when the value is missing.
		/// </summary>
		private static DateTime ReadTicks(RegistryKey objRegKey, string sValueName)
		{
			string sTicks = (string)objRegKey.GetValue(sValueName, DateTime.MinValue.Ticks.ToString());
			return new DateTime(Convert.ToInt64(sTicks, 10));
		}

		#endregion Demo period

		#region Key

		private string GetStoredKey()
		{
			RegistryKey objRegKey = Registry.LocalMachine.OpenSubKey(m_sLicRegKey);
			if (objRegKey == null)
			{
				return "";
			}
			try
			{
				return objRegKey.GetValue(m_sRegKeyValueName, "").ToString();
			}
			finally
			{
				objRegKey.Close();
			}
		}

		/// <summary>
		/// Asks for a key and stores what the user enters. Returns false: no key format is known,
		/// so the key cannot be verified and the program stays in its demo period.
		/// </summary>
		public bool PromptKey(WASPLICENSINGMODE mode)
		{
			using (KeyPrompt prompt = new KeyPrompt(m_sWebPage))
			{
				if (prompt.ShowDialog() != DialogResult.OK || prompt.tbKey.Text.Trim().Length == 0)
				{
					return false;
				}
				RegistryKey objRegKey = Registry.LocalMachine.CreateSubKey(m_sLicRegKey);
				try
				{
					objRegKey.SetValue(m_sRegKeyValueName, prompt.tbKey.Text.Trim());
				}
				finally
				{
					objRegKey.Close();
				}
			}
			PelmeviaLogger.Log(WtLogLevel.info, "Licence: key stored, not verified (" + mode.ToString() + ").");
			MessageBox.Show("The activation code was stored but could not be verified.", "Licensing", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}

		/// <summary>
		/// The dialog PromptKey shows.
		/// </summary>
		private class KeyPrompt : Form
		{
			private Label lblPrompt;
			public TextBox tbKey;
			private Button btnOK;
			private Button btnCancel;

			public KeyPrompt(string sWebPage)
			{
				InitializeComponent();
				lblPrompt.Text = "Enter the activation code you received from " + sWebPage + ":";
			}

			#region Windows Form Designer generated code
			private void InitializeComponent()
			{
				this.lblPrompt = new System.Windows.Forms.Label();
				this.tbKey = new System.Windows.Forms.TextBox();
				this.btnOK = new System.Windows.Forms.Button();
				this.btnCancel = new System.Windows.Forms.Button();
				this.SuspendLayout();
				// 
				// lblPrompt
				// 
				this.lblPrompt.Location = new System.Drawing.Point(12, 9);
				this.lblPrompt.Name = "lblPrompt";
				this.lblPrompt.Size = new System.Drawing.Size(330, 30);
				this.lblPrompt.TabIndex = 0;
				// 
				// tbKey
				// 
				this.tbKey.Location = new System.Drawing.Point(12, 42);
				this.tbKey.Name = "tbKey";
				this.tbKey.Size = new System.Drawing.Size(330, 20);
				this.tbKey.TabIndex = 1;
				// 
				// btnOK
				// 
				this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.btnOK.Location = new System.Drawing.Point(186, 72);
				this.btnOK.Name = "btnOK";
				this.btnOK.Size = new System.Drawing.Size(75, 23);
				this.btnOK.TabIndex = 2;
				this.btnOK.Text = "&OK";
				// 
				// btnCancel
				// 
				this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.btnCancel.Location = new System.Drawing.Point(267, 72);
				this.btnCancel.Name = "btnCancel";
				this.btnCancel.Size = new System.Drawing.Size(75, 23);
				this.btnCancel.TabIndex = 3;
				this.btnCancel.Text = "&Cancel";
				// 
				// KeyPrompt
				// 
				this.AcceptButton = this.btnOK;
				this.CancelButton = this.btnCancel;
				this.ClientSize = new System.Drawing.Size(354, 107);
				this.Controls.Add(this.lblPrompt);
				this.Controls.Add(this.tbKey);
				this.Controls.Add(this.btnOK);
				this.Controls.Add(this.btnCancel);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "KeyPrompt";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "Enter Activation Code";
				this.ResumeLayout(false);
				this.PerformLayout();
			}
			#endregion
		}

		#endregion Key
	}
}
