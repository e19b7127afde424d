/*
 * Tests of label printing against the SQL Server stand-in and the label control stand-in: the
 * print window (PrintTemplate in Print mode, also opened by TemplateList's quick scan) with and
 * without preview, PrintPreview and DrugRules.Print, the printer choices of MainForm, and
 * PrintHistory's history, approve, reject and reprint. Each test owns two users (a clerk who may
 * print and an approver), a template with its detail row and layout file, and a drug label on it;
 * they and every print row they got are removed afterwards. The program's registry settings go
 * to a key of the test's own, deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Microsoft.Win32;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Security;
using Pelmevia.TemplateManager;
using Pelmevia.Utility;
using Xunit;
using static Pelmevia.Tests.Fields;

namespace Pelmevia.Tests
{
	[Collection(Database.Collection)]
	public class PrintingTests : IDisposable
	{
		/// <summary>
		/// Every user NewUser makes gets this password, and SignIn types it, so any test user can
		/// sign in to WtLogin.
		/// </summary>
		private const string m_sPassword = "secret";

		/// <summary>
		/// Unique per test instance; the constructor points PelmeviaRegistry.BaseProductKey here,
		/// so settings such as the print history's date range land in a key that Dispose removes
		/// under HKEY_CURRENT_USER.
		/// </summary>
		private readonly string m_sRegistryKey = @"SOFTWARE\" + Database.UniqueName("Pelmevia Printing Tests ");
		/// <summary>
		/// These three hold static program state as it was before the constructor changed it;
		/// Dispose puts them back.
		/// </summary>
		private readonly string m_sSavedRegistryKey;
		private readonly int m_nSavedEmployee;
		private readonly WtSecurity m_oSavedSecurity;

		private readonly WtUsers m_oClerk;
		private readonly WtUsers m_oApprover;
		private readonly int m_nTemplateId;
		private readonly int m_nDrugId;
		private readonly string m_sDrugName;
		/// <summary>
		/// A unique NDC, so that a quick scan of the whole number finds only this test's drug.
		/// </summary>
		private readonly string m_sNdc = Database.UniqueName("I8-");
		private readonly string m_sLayout;
		/// <summary>
		/// True only if the constructor had to create the layout folder; Dispose then removes it,
		/// and only once it is empty.
		/// </summary>
		private readonly bool m_bLayoutFolderMade;

		public PrintingTests()
		{
			Database.Connect();
			m_sSavedRegistryKey = PelmeviaRegistry.BaseProductKey;
			PelmeviaRegistry.BaseProductKey = m_sRegistryKey;
			m_nSavedEmployee = Members.LoggedInEmployee;
			m_oSavedSecurity = Members.EmployeeSecurity;

			// The clerk holds only print_drugs; the approver also holds approval, which the
			// approval and rejection tests rely on.
			m_oClerk = NewUser("print_drugs");
			m_oApprover = NewUser("print_drugs", "approval");

			string sFile = Database.UniqueName("Printing") + ".lab";
			m_nTemplateId = Database.NewTemplate(sFile, sFile);

			WtTemplateLabel oDrug = new WtTemplateLabel();
			oDrug.TemplateId = m_nTemplateId;
			oDrug.Editable = true;
			m_sDrugName = "000 " + sFile;
			oDrug.DrugName = m_sDrugName;
			oDrug.SerialType = 1;
			// With prefix SN-, number 100 and suffix -X the labels read SN-100-X, SN-101-X and so
			// on; each label of a new print moves SerialNumber on by one, so three labels leave it
			// at 103.
			oDrug.SerialNumber = 100;
			oDrug.SerialPre = "SN-";
			oDrug.SerialPost = "-X";
			oDrug.NdcNumber = m_sNdc;
			oDrug.Name = "Amoxicillin";
			oDrug.Form = "Tablet";
			oDrug.Route = "Oral";
			oDrug.Manufacturer = "Acme";
			oDrug.Package = "100 Tablets";
			oDrug.Strength = "500 mg";
			oDrug.Class = "Antibiotic";
			oDrug.Lot = "";
			oDrug.ExpPlus = 12;
			// Quantity 2 matches the two temp rows that the stored-print tests expect when no
			// count is chosen in a window.
			oDrug.Quantity = 2;
			oDrug.RecordStatus = 1;
			oDrug.NdcVisible = true;
			oDrug.NameVisible = true;
			oDrug.LotVisible = true;
			oDrug.ExpVisible = true;
			oDrug.Custom1Visible = true;
			oDrug.Custom1Locked = true;
			oDrug.Custom1Name = "Serial";
			oDrug.DefaultPrinter = "";
			// Insert returns the new row's id in its first cell; the tests key every drug lookup
			// on it.
			m_nDrugId = (int)oDrug.Insert().GetValueAsDecimal(0, 0);

			// The layout file goes where WtLabeler looks for the template's file; backslashes
			// there are what MONO_IOMAP maps.
			m_sLayout = WtLabeler.GetLabelFilePath(sFile).Replace('\\', '/');
			string sFolder = Path.GetDirectoryName(m_sLayout);
			m_bLayoutFolderMade = !Directory.Exists(sFolder);
			Directory.CreateDirectory(sFolder);
			File.WriteAllText(m_sLayout, "test layout");

			// Each test starts signed in as the clerk; tests that need approval rights call LogIn
			// again.
			LogIn(m_oClerk);
		}

		public void Dispose()
		{
			// Rows that carry the drug, template or user ids are removed before the drug, template
			// and user rows themselves.
			Database.Delete("print_temp", "print_user_id", m_oClerk.UserId);
			Database.Delete("print_temp", "print_user_id", m_oApprover.UserId);
			Database.Delete("print_history", "drug_id", m_nDrugId);
			Database.Delete("print_detail", "drug_id", m_nDrugId);
			Database.Delete("template_label", "drug_id", m_nDrugId);
			Database.Delete("template_detail", "template_id", m_nTemplateId);
			Database.Delete("templates", "template_id", m_nTemplateId);
			foreach (WtUsers oUser in new[] { m_oClerk, m_oApprover })
			{
				Database.Delete("user_privileges", "user_id", oUser.UserId);
				Database.Delete("ui_settings", "user_id", oUser.UserId);
				Database.DeleteUser(oUser.UserId);
			}
			File.Delete(m_sLayout);
			// A folder that existed before this test, or that holds other files now, stays.
			if (m_bLayoutFolderMade && !Directory.EnumerateFileSystemEntries(Path.GetDirectoryName(m_sLayout)).Any())
			{
				Directory.Delete(Path.GetDirectoryName(m_sLayout));
			}
			Registry.CurrentUser.DeleteSubKeyTree(m_sRegistryKey, false);
			PelmeviaRegistry.BaseProductKey = m_sSavedRegistryKey;
			Members.LoggedInEmployee = m_nSavedEmployee;
			Members.EmployeeSecurity = m_oSavedSecurity;
		}

		#region Helpers

		/// <summary>
		/// An active user with the given privileges and the password m_sPassword.
		/// </summary>
		private static WtUsers NewUser(params string[] asPrivileges)
		{
			WtUsers oUser = Database.NewUser();
			oUser.RecordStatus = (int)WtDbConst.RecordStatus.ACTIVE;
			// Set before Insert, so the stored row carries the shared password.
			oUser.UserPassword = m_sPassword;
			// The id is written back onto the object because the privilege rows, LogIn and Dispose
			// all read oUser.UserId.
			oUser.UserId = (int)oUser.Insert().GetValueAsDecimal(0, 0);
			foreach (string sPrivilege in asPrivileges)
			{
				WtUserPrivileges oPrivilege = new WtUserPrivileges();
				oPrivilege.UserId = oUser.UserId;
				oPrivilege.SecurityCode = sPrivilege;
				oPrivilege.RecordStatus = 1;
				oPrivilege.Insert();
			}
			return oUser;
		}

		/// <summary>
		/// What MainForm's log in leaves behind.
		/// </summary>
		private static void LogIn(WtUsers oUser)
		{
			// Members holds the signed-in user statically; prints and approvals are recorded
			// against whoever is set here, as the history assertions check.
			Members.LoggedInEmployee = oUser.UserId;
			Members.EmployeeSecurity = new WtSecurity(oUser.UserId);
		}

		private static void Invoke(object oObject, string sMethod)
		{
			// Calls a non-public event handler the way a menu click would, with a null sender and
			// empty event arguments.
			oObject.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oObject, new object[] { null, EventArgs.Empty });
		}

		/// <summary>
		/// Runs fnRun on a forms thread and hands each form to fnAnswer once each time it shows
		/// (later, from the message loop, as a user would act on it); message boxes are answered
		/// with their first button unless fnAnswer does so. Returns the titles of the forms shown,
		/// in order, message boxes as "message: " and their text.
		/// </summary>
		private static List<string> Drive(Action fnRun, Func<Form, bool> fnAnswer)
		{
			List<string> asShown = new List<string>();
			UiThread.Run(() =>
			{
				// Forms already handed to fnAnswer; a form drops out once hidden, so showing it
				// again counts as a new showing.
				HashSet<Form> oSeen = new HashSet<Form>();
				using (Timer oTimer = new Timer())
				{
					oTimer.Interval = 150;
					oTimer.Tick += delegate
					{
						oSeen.RemoveWhere(f => !f.Visible);
						foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !oSeen.Contains(f)).ToList())
						{
							oSeen.Add(oForm);
							// Message boxes are recognised by class name alone.
							bool bMessage = oForm.GetType().Name == "MessageBoxForm";
							asShown.Add(bMessage ? "message: " + MessageText(oForm) : oForm.Text);
							// BeginInvoke runs the answer later from the message loop, after this
							// tick has returned; a modal dialog the answer opens then pumps
							// messages, and further ticks can answer that dialog in turn.
							oForm.BeginInvoke((MethodInvoker)delegate
							{
								// An unanswered message box would keep fnRun waiting, so it gets
								// OK; other forms that fnAnswer declines are left open.
								if (!fnAnswer(oForm) && bMessage)
								{
									oForm.DialogResult = DialogResult.OK;
								}
							});
						}
					};
					oTimer.Start();
					// fnRun shows a modal window whose message loop drives the ticks; the timer is
					// disposed as soon as fnRun returns.
					fnRun();
				}
			});
			return asShown;
		}

		private static string MessageText(Form oMessage)
		{
			// msgbox_text is a private field of the message box form; where it is absent, the
			// form's Text is used instead.
			FieldInfo oText = oMessage.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return oText == null ? oMessage.Text : (string)oText.GetValue(oMessage);
		}

		/// <summary>
		/// Signs in WtLogin as a user does.
		/// </summary>
		private static void SignIn(WtLogin oLogin, WtUsers oUser)
		{
			oLogin.tbUser.Text = oUser.UserLogon;
			Field<TextBox>(oLogin, "tbPassword").Text = m_sPassword;
			oLogin.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Prints the drug as it is stored, as the print window hands it on, and returns its history.
		/// </summary>
		private WtPrintHistory PrintStored()
		{
			UiThread.Run(() =>
			{
				using (PrintPreview oPreview = new PrintPreview())
				{
					// The drug is read back from the database, so the print uses its stored fields
					// and current serial number.
					oPreview.propDrugId = m_nDrugId;
					oPreview.propSerialDrug = Drug();
					oPreview.PrintNoPreview();
				}
			});
			// The newest history row by PrintDate is the one this print wrote.
			return Histories().Last();
		}

		private WtTemplateLabel Drug()
		{
			WtTemplateLabel oDrug = new WtTemplateLabel();
			oDrug.AddKeyField("drug_id");
			oDrug.DrugId = m_nDrugId;
			Assert.True(oDrug.Retrieve());
			return oDrug;
		}

		/// <summary>
		/// The drug's print_history rows, oldest first.
		/// </summary>
		private WtPrintHistory[] Histories()
		{
			WtPrintHistory oHistory = new WtPrintHistory();
			oHistory.AddKeyField("drug_id");
			oHistory.DrugId = m_nDrugId;
			// Ordered by PrintDate so that, after a reprint, index 0 is the original and index 1
			// the reprint, both with the same print_id.
			return oHistory.RetrieveArray().OrderBy(h => h.PrintDate).ToArray();
		}

		private WtPrintDetail[] Details()
		{
			WtPrintDetail oDetail = new WtPrintDetail();
			oDetail.AddKeyField("drug_id");
			oDetail.DrugId = m_nDrugId;
			return oDetail.RetrieveArray();
		}

		private static WtPrintTemp[] Temps(string sTempId)
		{
			WtPrintTemp oTemp = new WtPrintTemp();
			oTemp.AddKeyField("temp_print_id");
			oTemp.TempPrintId = sTempId;
			// Ordering by Custom1, the serial text, puts SN-100-X before SN-101-X, matching the
			// order in which the serials were given.
			return oTemp.RetrieveArray().OrderBy(t => t.Custom1).ToArray();
		}

		/// <summary>
		/// Finds temp rows by the printing user, which needs no temp id.
		/// </summary>
		private WtPrintTemp[] TempsOf(WtUsers oUser)
		{
			WtPrintTemp oTemp = new WtPrintTemp();
			oTemp.AddKeyField("print_user_id");
			oTemp.PrintUserId = oUser.UserId;
			return oTemp.RetrieveArray();
		}

		/// <summary>
		/// The label control stand-in's line for the job with this temp id. Run from a test host,
		/// the per-user data path does not name the program, so the log folder is that path whole.
		/// </summary>
		private static string Recorded(string sTempId)
		{
			string sRecord = Path.Combine(Application.LocalUserAppDataPath, "PrintRecord.log");
			// Last picks the most recent job line for that temp id; each line ends with a tab and
			// temp_print_id=.
			return File.ReadAllLines(sRecord).Last(s => s.EndsWith("\ttemp_print_id=" + sTempId));
		}

		/// <summary>
		/// Waits for the next second, so that the next print gets a temp id of its own.
		/// </summary>
		private static void NextSecond()
		{
			DateTime dtStart = DateTime.Now;
			// Temp ids end in the time to the second, so two prints within one second would share
			// one; a call at 10:15:07.400, for example, waits until 10:15:08.
			while (DateTime.Now.ToString("yyyyMMddHHmmss") == dtStart.ToString("yyyyMMddHHmmss"))
			{
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>
		/// Shows PrintHistory, selects the rows of these prints, runs sAction's toolbar button and
		/// closes the window; fnAnswer answers the windows the action opens.
		/// </summary>
		private static List<string> OnHistory(PrintHistory.eShow oShow, WtPrintHistory[] aoPrints, string sButton, Func<Form, bool> fnAnswer)
		{
			return Drive(() =>
			{
				using (PrintHistory oHistory = new PrintHistory(oShow))
				{
					oHistory.ShowDialog();
				}
			}, oForm =>
			{
				// Only the PrintHistory window is driven here; anything the toolbar action opens
				// goes to fnAnswer.
				PrintHistory oHistory = oForm as PrintHistory;
				if (oHistory == null)
				{
					return fnAnswer(oForm);
				}
				WtListGrid.WtListGrid oGrid = Field<WtListGrid.WtListGrid>(oHistory, "wtPrintHistoryList");
				oGrid.SelectedItems.Clear();
				// A row matches on print_id and print_date together, because a reprint keeps the
				// original's print_id and only its date tells the two apart.
				foreach (GridEXRow oRow in oGrid.GetRows().Where(r => aoPrints.Any(p => p.PrintId == (int)r.Cells["print_id"].Value && p.PrintDate == (DateTime)r.Cells["print_date"].Value)))
				{
					oGrid.SelectedItems.Add(oRow.Position);
				}
				// Fails the test if any requested print was not listed, instead of acting on a
				// smaller selection.
				Assert.Equal(aoPrints.Length, oGrid.SelectedItems.Count);
				// PerformClick returns once the action and any modal windows it opened are done,
				// so Close comes after the action.
				Field<ToolStripButton>(oHistory, sButton).PerformClick();
				oHistory.Close();
				return true;
			});
		}

		/// <summary>
		/// Answers a reprint as a user does: Yes to its question, sReason as the reject comment.
		/// </summary>
		private static Func<Form, bool> ReprintAnswers(string sReason)
		{
			return oForm =>
			{
				RejectComment oComment = oForm as RejectComment;
				if (oComment != null)
				{
					oComment.tbReason.Text = sReason;
					oComment.DialogResult = DialogResult.OK;
					return true;
				}
				if (oForm.GetType().Name == "MessageBoxForm")
				{
					// The reprint question is answered Yes; returning true keeps Drive from
					// answering OK on top.
					oForm.DialogResult = DialogResult.Yes;
					return true;
				}
				return false;
			};
		}

		#endregion

		[Fact]
		public void PrintingWithoutPreviewWritesTheHistoryASnapshotAndATempRowPerLabelAndAdvancesTheSerial()
		{
			// A unique lot, so the snapshot and temp-row checks cannot match another run's rows.
			string sLot = Database.UniqueName("LOT-");
			DateTime dtExp = new DateTime(2031, 5, 17);
			string sPrinter = null;
			List<string> asShown = Drive(() =>
			{
				using (PrintTemplate oPrint = new PrintTemplate(PrintTemplate.Mode.Print, m_nDrugId))
				{
					oPrint.ShowDialog();
				}
			}, oForm =>
			{
				if (!(oForm is PrintTemplate))
				{
					return false;
				}
				Field<ComboBox>(oForm, "cbLot").Text = sLot;
				Field<DateTimePicker>(oForm, "dtExp").Value = dtExp;
				// Three labels: serials 100, 101 and 102 are used, and the drug's counter ends at
				// 103.
				Field<NumericUpDown>(oForm, "numPrint").Value = 3;
				// Order, row and column reappear in the recorded job line as order=1, row=2 and
				// column=3.
				Field<ComboBox>(oForm, "cbPrintOrder").SelectedIndex = 1;
				Field<NumericUpDown>(oForm, "numRow").Value = 2;
				Field<NumericUpDown>(oForm, "numColumn").Value = 3;
				ComboBox cbPrinter = Field<ComboBox>(oForm, "cbPrinter");
				// Takes the last printer when the list has any; sPrinter keeps whatever text the
				// box then shows, empty or not, for the job line check.
				if (cbPrinter.Items.Count > 0)
				{
					cbPrinter.SelectedIndex = cbPrinter.Items.Count - 1;
				}
				sPrinter = cbPrinter.Text;
				Field<CheckBox>(oForm, "cbPreview").Checked = false;
				Field<ToolStripButton>(oForm, "toolStripPrint").PerformClick();
				return true;
			});

			// Only the print window showed: no message box came up.
			Assert.Equal(1, asShown.Count);
			WtPrintHistory oHistory = Histories().Single();
			Assert.Equal(m_oClerk.UserId, oHistory.UserId);
			Assert.False(oHistory.Reprint);
			WtPrintDetail oSnapshot = Details().Single();
			Assert.Equal(oSnapshot.PrintId, oHistory.PrintId);
			Assert.Equal(sLot, oSnapshot.Lot);
			Assert.Equal(dtExp, oSnapshot.ExpDate.Date);
			// The clerk's id padded to ten digits, then the date and time as yyyyMMddHHmmss.
			Assert.Matches("^" + m_oClerk.UserId.ToString("D10") + @"\d{14}$", DrugRules.m_sTempId);
			WtPrintTemp[] aoTemps = Temps(DrugRules.m_sTempId);
			Assert.Equal(new[] { "SN-100-X", "SN-101-X", "SN-102-X" }, aoTemps.Select(t => t.Custom1));
			Assert.All(aoTemps, t => Assert.Equal(sLot, t.Lot));
			// The temp rows hold the expiry as short date text, not as a date.
			Assert.All(aoTemps, t => Assert.Equal(dtExp.ToShortDateString(), t.ExpDate));
			Assert.All(aoTemps, t => Assert.Equal(m_sNdc, t.NdcNumber));
			Assert.Equal(103m, Drug().SerialNumber);
			string sJob = Recorded(DrugRules.m_sTempId);
			// The job line names the layout by its full path from WtLabeler and records the
			// choices made in the window.
			Assert.Contains("\tprinted\tfile=" + WtLabeler.GetLabelFilePath(Path.GetFileName(m_sLayout)) + "\tprinter=" + sPrinter + "\trow=2\tcolumn=3\torder=1\tpreview=0\t", sJob);
		}

		[Fact]
		public void PrintingWithPreviewCommitsOnceTheControlHasPrintedFromThePreview()
		{
			Drive(() =>
			{
				using (PrintTemplate oPrint = new PrintTemplate(PrintTemplate.Mode.Print, m_nDrugId))
				{
					oPrint.ShowDialog();
				}
			}, oForm =>
			{
				if (!(oForm is PrintTemplate))
				{
					return false;
				}
				Field<ComboBox>(oForm, "cbLot").Text = "L1";
				Field<CheckBox>(oForm, "cbPreview").Checked = true;
				Field<ToolStripButton>(oForm, "toolStripPrint").PerformClick();
				return true;
			});

			Assert.Single(Histories());
			// Two temp rows with the count left as the window opened, the same number the drug's
			// Quantity holds.
			Assert.Equal(2, Temps(DrugRules.m_sTempId).Length);
			Assert.Contains("\tpreview=1\t", Recorded(DrugRules.m_sTempId));
		}

		[Fact]
		public void QuickScanningTheWholeNdcOpensThePrintWindowForThatDrug()
		{
			List<string> asShown = Drive(() =>
			{
				using (TemplateList oList = new TemplateList())
				{
					oList.ShowDialog();
				}
			}, oForm =>
			{
				if (oForm is TemplateList)
				{
					// Typing the full NDC into the quick scan box is what brings up the print
					// window for this drug.
					Field<TextBox>(oForm, "tbQuickScan").Text = m_sNdc;
					oForm.Close();
					return true;
				}
				if (oForm is PrintTemplate)
				{
					Field<ComboBox>(oForm, "cbLot").Text = "L2";
					Field<CheckBox>(oForm, "cbPreview").Checked = false;
					Field<ToolStripButton>(oForm, "toolStripPrint").PerformClick();
					return true;
				}
				return false;
			});

			// The list's title first, then the print window titled with the drug's name.
			Assert.Equal(new[] { "Manage Labels - Drug Labels", "Print Drug - " + m_sDrugName }, asShown);
			Assert.Equal(m_oClerk.UserId, Histories().Single().UserId);
		}

		[Fact]
		public void APrintWhoseLayoutFileIsMissingRollsBackEverythingButTheTempRows()
		{
			// Removing the layout file makes the print fail after the temp rows are written.
			File.Delete(m_sLayout);
			DialogResult oResult = DialogResult.None;
			UiThread.Run(() =>
			{
				using (PrintPreview oPreview = new PrintPreview())
				{
					oPreview.propDrugId = m_nDrugId;
					oPreview.propSerialDrug = Drug();
					oPreview.Preview();
					oResult = oPreview.DialogResult;
				}
			});

			// Abort is the dialog result the failed print leaves.
			Assert.Equal(DialogResult.Abort, oResult);
			Assert.Empty(Histories());
			Assert.Empty(Details());
			// The serial is still 100: the counter update was rolled back with the history and
			// snapshot.
			Assert.Equal(100m, Drug().SerialNumber);
			// The temp rows are written outside the transaction, for the control's own connection.
			Assert.Equal(2, TempsOf(m_oClerk).Length);
			Assert.Contains("\tfailed: layout file missing\t", Recorded(TempsOf(m_oClerk)[0].TempPrintId));
		}

		[Fact]
		public void ChoosingTheDefaultLabelPrinterStoresItInGlobals()
		{
			WtGlobals oGlobals = Database.Globals();
			// Globals is one shared row, so its printer and the static member are saved here and
			// restored in finally.
			string sSavedPrinter = oGlobals.DefaultPrinter;
			string sSavedMember = Members.DefaultPrinterName;
			List<string> asPrinters = LabelerUtilFuncs.GetPrinterNames();
			Assert.NotEmpty(asPrinters);
			string sChosen = asPrinters.Last();
			try
			{
				// Cleared so the selection window opens with nothing chosen, as the next assertion
				// checks.
				Members.DefaultPrinterName = "";
				List<string> asShown = Drive(() =>
				{
					using (MainForm oMain = new MainForm())
					{
						Invoke(oMain, "printSetupToolStripMenuItem_Click");
					}
				}, oForm =>
				{
					if (!(oForm is SelectPrinter))
					{
						return false;
					}
					ListBox lbPrinters = Field<ListBox>(oForm, "lbPrinters");
					Assert.Equal(-1, lbPrinters.SelectedIndex);
					Assert.Equal(asPrinters.OrderBy(s => s), lbPrinters.Items.Cast<string>());
					lbPrinters.SelectedItem = sChosen;
					Field<Button>(oForm, "btnOK").PerformClick();
					return true;
				});

				// After OK, MainForm confirms the choice in a message box naming the printer.
				Assert.Equal(new[] { "Select Printer", "message: The default printer is set to: " + sChosen }, asShown);
				Assert.Equal(sChosen, Members.DefaultPrinterName);
				// Retrieve re-reads the row, so the check sees what was stored, not the object's
				// old field.
				Assert.True(oGlobals.Retrieve());
				Assert.Equal(sChosen, oGlobals.DefaultPrinter);
			}
			finally
			{
				oGlobals.DefaultPrinter = sSavedPrinter;
				oGlobals.Update();
				Members.DefaultPrinterName = sSavedMember;
			}
		}

		[Fact]
		public void TheReportPrinterItemOffersTheStoredChoiceAndStoresTheNewOneInGlobals()
		{
			WtGlobals oGlobals = Database.Globals();
			string sSaved = oGlobals.DefaultReportPrinter;
			List<string> asPrinters = LabelerUtilFuncs.GetPrinterNames();
			Assert.NotEmpty(asPrinters);
			try
			{
				// A known stored value, so the test can see that the window offers it.
				oGlobals.DefaultReportPrinter = asPrinters.First();
				oGlobals.Update();
				string sOffered = null, sPrompt = null;
				Drive(() =>
				{
					using (MainForm oMain = new MainForm())
					{
						Invoke(oMain, "setDefaultReportPrinterToolStripMenuItem_Click");
					}
				}, oForm =>
				{
					SelectPrinter oSelect = oForm as SelectPrinter;
					if (oSelect == null)
					{
						return false;
					}
					sOffered = oSelect.SelectedPrinter;
					sPrompt = oSelect.lbl_Info.Text;
					Field<ListBox>(oForm, "lbPrinters").SelectedItem = asPrinters.Last();
					Field<Button>(oForm, "btnOK").PerformClick();
					return true;
				});

				// The window was offered the stored printer and prompted for reports.
				Assert.Equal(asPrinters.First(), sOffered);
				Assert.Equal("Select the printer where all reports are printed.", sPrompt);
				Assert.True(oGlobals.Retrieve());
				Assert.Equal(asPrinters.Last(), oGlobals.DefaultReportPrinter);
			}
			finally
			{
				oGlobals.DefaultReportPrinter = sSaved;
				oGlobals.Update();
			}
		}

		[Fact]
		public void PrintHistoryListsThePrintsOfTheDateRangeAndKeepsTheRange()
		{
			WtPrintHistory oPrint = PrintStored();
			List<bool> abListed = new List<bool>();
			Drive(() =>
			{
				using (PrintHistory oHistory = new PrintHistory(PrintHistory.eShow.History))
				{
					oHistory.ShowDialog();
				}
			}, oForm =>
			{
				WtListGrid.WtListGrid oGrid = Field<WtListGrid.WtListGrid>(oForm, "wtPrintHistoryList");
				// Evaluated again after each change, since the range and the filter box each
				// change which rows the grid holds.
				Func<bool> fnListed = () => oGrid.GetRows().Any(r => (int)r.Cells["print_id"].Value == oPrint.PrintId);
				abListed.Add(fnListed());
				// From tomorrow onward, today's print falls outside the range.
				Field<DateTimePicker>(oForm, "dtFrom").Value = DateTime.Today.AddDays(1);
				abListed.Add(fnListed());
				// Without the filter, the print is listed again whatever the range.
				Field<CheckBox>(oForm, "cbFilter").Checked = false;
				abListed.Add(fnListed());
				oForm.Close();
				return true;
			});

			Assert.Equal(new[] { true, false, true }, abListed);
			// The range is stored under Options as short date text, in the key the constructor set
			// up.
			Assert.Equal(DateTime.Today.AddDays(1).ToShortDateString(), PelmeviaRegistry.GetCurrentUserRegistryValueAsString("Options", "Approve Filter Start", ""));
			Assert.Equal(DateTime.Today.ToShortDateString(), PelmeviaRegistry.GetCurrentUserRegistryValueAsString("Options", "Approve Filter End", ""));
		}

		[Fact]
		public void AStoredRangeThatNoLongerReadsAsDatesOpensPrintHistoryOnTheLastSevenDays()
		{
			// Stored strings the window is expected not to read as dates; it must then fall back
			// to a range of its own.
			PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "Approve Filter Start", "31.12.2026");
			PelmeviaRegistry.SetCurrentUserRegistryValue("Options", "Approve Filter End", "31.12.2026");
			List<DateTime> adtRange = new List<DateTime>();
			Drive(() =>
			{
				using (PrintHistory oHistory = new PrintHistory(PrintHistory.eShow.History))
				{
					oHistory.ShowDialog();
				}
			}, oForm =>
			{
				adtRange.Add(Field<DateTimePicker>(oForm, "dtFrom").Value.Date);
				adtRange.Add(Field<DateTimePicker>(oForm, "dtTo").Value.Date);
				oForm.Close();
				return true;
			});

			Assert.Equal(new[] { DateTime.Today.AddDays(-7), DateTime.Today }, adtRange);
		}

		[Fact]
		public void ApprovingWithoutTheRightAsksForAnApproverToSignInAndRecordsThem()
		{
			WtPrintHistory oPrint = PrintStored();
			// ApprovalsRequired is static and shared, so it is restored in finally.
			bool bSaved = Members.ApprovalsRequired;
			try
			{
				Members.ApprovalsRequired = true;
				int nLogIns = 0;
				List<string> asShown = OnHistory(PrintHistory.eShow.Approvals, new[] { oPrint }, "toolStripApprove", oForm =>
				{
					WtLogin oLogin = oForm as WtLogin;
					if (oLogin == null)
					{
						return false;
					}
					// First the clerk, who may not approve, then the approver.
					SignIn(oLogin, ++nLogIns == 1 ? m_oClerk : m_oApprover);
					return true;
				});

				// The clerk's correct sign-in is refused for lacking approval rights, and a second
				// sign-in window follows.
				Assert.Equal(new[] { "Pending Approvals", "Approval Log In", "message: The Login and Password was correct but that login does not have approval rights.", "Approval Log In" }, asShown);
				WtPrintHistory oApproved = Histories().Single();
				// ApprovalType 1 marks an approval; the rejection tests expect 2.
				Assert.Equal(1, oApproved.ApprovalType);
				Assert.Equal(m_oApprover.UserId, oApproved.ApprovedById);
				// ApprovedDate was set at approval time, within the last minute.
				Assert.True((DateTime.Now - oApproved.ApprovedDate).TotalMinutes < 1);
			}
			finally
			{
				Members.ApprovalsRequired = bSaved;
			}
		}

		[Fact]
		public void RejectingRecordsTheReasonAndTheApproverAndARejectedPrintIsNotRejectedAgain()
		{
			WtPrintHistory oPrint = PrintStored();
			// Signed in as the approver, who is then recorded as the one who rejected.
			LogIn(m_oApprover);
			Func<Form, bool> fnReason = oForm =>
			{
				RejectComment oComment = oForm as RejectComment;
				if (oComment == null)
				{
					return false;
				}
				oComment.tbReason.Text = "Smudged";
				oComment.DialogResult = DialogResult.OK;
				return true;
			};
			List<string> asShown = OnHistory(PrintHistory.eShow.History, new[] { oPrint }, "toolStripReject", fnReason);

			Assert.Equal(new[] { "Print History", "Reject Print" }, asShown);
			WtPrintHistory oRejected = Histories().Single();
			Assert.Equal(2, oRejected.ApprovalType);
			Assert.Equal("Smudged", oRejected.RejectedComment);
			Assert.Equal(m_oApprover.UserId, oRejected.ApprovedById);

			// Rejecting the same print again must leave it alone.
			asShown = OnHistory(PrintHistory.eShow.History, new[] { oPrint }, "toolStripReject", fnReason);

			Assert.Equal(new[] { "Print History", "Reject Print", "message: Some of the labels you selected were already rejected and were not updated. 1" }, asShown);
			// An unchanged ApprovedDate shows the row was not written again.
			Assert.Equal(oRejected.ApprovedDate, Histories().Single().ApprovedDate);
		}

		[Fact]
		public void ReprintingFromTheSnapshotWithRejectRejectsTheOriginalInTheSameCommit()
		{
			WtPrintHistory oPrint = PrintStored();
			WtTemplateLabel oDrug = Drug();
			// Renamed after the first print, so the temp rows below show whether the reprint reads
			// the snapshot or the drug.
			oDrug.Name = "Renamed after printing";
			oDrug.Update();
			LogIn(m_oApprover);
			// A new second gives the reprint a temp id distinct from the first print's, so Temps
			// finds only the reprint's rows.
			NextSecond();
			List<string> asShown = OnHistory(PrintHistory.eShow.History, new[] { oPrint }, "toolStripReprint", ReprintAnswers("Torn"));

			// The history window, the reprint question, then the reject comment.
			Assert.Equal(3, asShown.Count);
			Assert.StartsWith("message: You are about to reprint.", asShown[1]);
			Assert.Equal("Reject Print", asShown[2]);
			WtPrintHistory[] aoHistories = Histories();
			Assert.Equal(2, aoHistories.Length);
			Assert.Equal(2, aoHistories[0].ApprovalType);
			Assert.Equal("Torn", aoHistories[0].RejectedComment);
			Assert.True(aoHistories[1].Reprint);
			// The reprint keeps the original's print_id and names it in ReprintId; only PrintDate
			// tells the two rows apart.
			Assert.Equal(oPrint.PrintId, aoHistories[1].PrintId);
			Assert.Equal(oPrint.PrintId, aoHistories[1].ReprintId);
			Assert.Equal(m_oApprover.UserId, aoHistories[1].UserId);
			WtPrintTemp[] aoTemps = Temps(DrugRules.m_sTempId);
			Assert.Equal(2, aoTemps.Length);
			Assert.All(aoTemps, t => Assert.Equal("Amoxicillin", t.Name));
			// The snapshot's serial start is reused; the drug's counter does not move.
			Assert.Equal(new[] { "SN-100-X", "SN-101-X" }, aoTemps.Select(t => t.Custom1));
			// Still 102, where the first print of two labels left it.
			Assert.Equal(102m, Drug().SerialNumber);
		}

		[Fact]
		public void AReprintWhoseOriginalCannotBeRejectedAgainIsRolledBack()
		{
			WtPrintHistory oPrint = PrintStored();
			// RejectPrint updates by these two key fields, which name exactly this one print.
			oPrint.AddKeyField("print_id");
			oPrint.AddKeyField("print_date");
			Assert.Equal(1, DrugRules.RejectPrint(oPrint));
			LogIn(m_oApprover);
			List<string> asShown = OnHistory(PrintHistory.eShow.History, new[] { oPrint }, "toolStripReprint", ReprintAnswers("Again"));

			// The same three windows appear even though the reprint then fails.
			Assert.Equal(3, asShown.Count);
			WtPrintHistory oOriginal = Histories().Single();
			Assert.Equal(2, oOriginal.ApprovalType);
			// The comment is still the empty one from the direct rejection, not Again, and there
			// is no second snapshot: the reprint left nothing behind.
			Assert.Equal("", oOriginal.RejectedComment);
			Assert.Single(Details());
		}
	}
}
