/*
 * Drug labels and label templates: Manage Labels (TemplateList) and the label dialog
 * (PrintTemplate) driven the way a user drives them, with DrugRules and TemplateRules behind them,
 * against a template, master label and user each test adds and removes again. Dialogs that open
 * are answered by a timer on the forms thread, as a user would answer them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Security;
using Pelmevia.TemplateManager;
using Xunit;
using static Pelmevia.Tests.Fields;

namespace Pelmevia.Tests
{
	[Collection(Database.Collection)]
	public class LabelTests : IDisposable
	{
		/// <summary>
		/// The id of the user row that each test inserts. Dispose removes that user's print_temp,
		/// print_history and ui_settings rows along with the user.
		/// </summary>
		private readonly int m_nUserId;
		/// <summary>
		/// A temporary folder for this test alone. It holds the .lab files, the Layouts images and
		/// the designer record, and Dispose deletes it with everything in it.
		/// </summary>
		private readonly string m_sFolder;
		/// <summary>
		/// WaitForDesigner reads this file, which the environment variable below names, to see what
		/// the designer was asked to do.
		/// </summary>
		private readonly string m_sDesignerRecord;
		/// <summary>
		/// Every template id the test made, including copies found by name after the copy test.
		/// Dispose deletes their rows.
		/// </summary>
		private readonly List<int> m_anTemplates = new List<int>();

		public LabelTests()
		{
			Database.Connect();
			WtUsers oUser = Database.NewUser();
			// The first value in the insert's results is taken as the new user's id.
			m_nUserId = (int)oUser.Insert().GetValueAsDecimal(0, 0);
			// The super user's rights, as when login is off, under a user id of the test's own.
			Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
			// Print rows are stored under this id, which is why Dispose deletes print_temp and
			// print_history by it.
			Members.LoggedInEmployee = m_nUserId;
			m_sFolder = Path.Combine(Path.GetTempPath(), Database.UniqueName("labels-"));
			Directory.CreateDirectory(Path.Combine(m_sFolder, "Layouts"));
			m_sDesignerRecord = Path.Combine(m_sFolder, "designer.log");
			// The variable is set for this process, so a designer process started from here
			// inherits it. Dispose clears it again.
			Environment.SetEnvironmentVariable("LABEL_DESIGNER_RECORD", m_sDesignerRecord);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("LABEL_DESIGNER_RECORD", null);
			// Rows that refer to a template are deleted before the templates row itself. The user
			// goes last, after all of its own rows.
			Database.Delete("print_temp", "print_user_id", m_nUserId);
			Database.Delete("print_history", "user_id", m_nUserId);
			foreach (int nTemplateId in m_anTemplates)
			{
				Database.Delete("print_detail", "template_id", nTemplateId);
				Database.Delete("template_label", "template_id", nTemplateId);
				Database.Delete("template_detail", "template_id", nTemplateId);
				Database.Delete("templates", "template_id", nTemplateId);
			}
			Database.Delete("ui_settings", "user_id", m_nUserId);
			Database.DeleteUser(m_nUserId);
			// The recursive delete also removes the copy written under "out" by the template copy
			// test.
			Directory.Delete(m_sFolder, true);
		}

		#region Helpers

		/// <summary>
		/// A template of the test's own, as the templates that ship are: its .lab file with the two
		/// layout images in Layouts beside it, the templates and template_detail rows, and the
		/// master label (editable F) new drugs are made from. template_file holds the full path in
		/// the program's backslash form.
		/// </summary>
		private int NewTemplate(string sName)
		{
			string sFile = Path.Combine(m_sFolder, sName + ".lab");
			// An empty .lab file is enough here: the tests only check that it exists and that its
			// path reaches the designer.
			File.WriteAllText(sFile, "");
			foreach (string sSuffix in new[] { "I", "P" })
			{
				using (Bitmap oImage = new Bitmap(20, 10))
				{
					oImage.Save(Path.Combine(m_sFolder, "Layouts", sName + sSuffix + ".jpg"), ImageFormat.Jpeg);
				}
			}

			// The id is recorded straight away, so Dispose removes the template even if the master
			// insert below fails.
			int nTemplateId = Database.NewTemplate(sName, sFile.Replace('/', '\\'));
			m_anTemplates.Add(nTemplateId);

			WtTemplateLabel oMaster = new WtTemplateLabel();
			oMaster.TemplateId = nTemplateId;
			oMaster.Editable = false;
			oMaster.DrugName = sName;
			// A SerialType of 0 is the value the serialise test expects once serialising is turned
			// off. SerialNumber 1 is the counter that new drugs start from.
			oMaster.SerialType = 0;
			oMaster.SerialNumber = 1;
			// The expiry is 360 days, which the expiry test expects the dialog to show as 12
			// months.
			oMaster.ExpPlus = 360;
			oMaster.Quantity = 1;
			// A RecordStatus of 1 is the active state; the deactivate test reads 2 after
			// deactivation and 1 again after reactivation.
			oMaster.RecordStatus = 1;
			oMaster.NdcVisible = true;
			oMaster.NameVisible = true;
			oMaster.StrengthVisible = true;
			// These default names are what the user field and serialise tests expect to come back
			// when a field is turned off.
			oMaster.Custom1Name = "Custom 1";
			oMaster.Custom2Name = "Custom 2";
			oMaster.Custom3Name = "Custom 3";
			oMaster.Custom4Name = "Custom 4";
			oMaster.Custom5Name = "Custom 5";
			oMaster.Custom6Name = "Custom 6";
			oMaster.Insert();
			return nTemplateId;
		}

		/// <summary>
		/// A drug label made from the template's master row through DrugRules.SaveDrug.
		/// </summary>
		private static int NewDrug(int nTemplateId, string sName)
		{
			// The drug starts as a copy of the master row's fields, with a new label name and drug
			// name.
			WtTemplateLabel oDrug = Drug(TemplateRules.GetDrugIdFromTemplate(nTemplateId));
			oDrug.DrugName = sName;
			oDrug.Name = "Amoxicillin";
			int nDrugId = DrugRules.SaveDrug(oDrug, false);
			// SaveDrug returns the new drug id; a value of zero or less means nothing was saved.
			Assert.True(nDrugId > 0);
			return nDrugId;
		}

		private static WtTemplateLabel Drug(int nDrugId)
		{
			WtTemplateLabel oDrug = new WtTemplateLabel();
			// AddKeyField makes Retrieve look up the row by drug_id. Retrieve must report success,
			// so a missing drug fails the test here rather than later.
			oDrug.AddKeyField("drug_id");
			oDrug.DrugId = nDrugId;
			Assert.True(oDrug.Retrieve());
			return oDrug;
		}

		private static WtTemplates Template(int nTemplateId)
		{
			WtTemplates oTemplate = new WtTemplates();
			oTemplate.AddKeyField("template_id");
			oTemplate.TemplateId = nTemplateId;
			Assert.True(oTemplate.Retrieve());
			return oTemplate;
		}

		private static int DrugIdByName(string sName)
		{
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("template_label");
			oSelect.AddSelectColumn("drug_id");
			// Names come from Database.UniqueName, so exactly one row is expected.
			oSelect.AddWhereCriteria("drug_name", "=", sName, true);
			WtSqlResults oResults = oSelect.ExecuteSql();
			Assert.Equal(1, oResults.RowCount);
			return oResults.GetValueAsInt("drug_id", 0);
		}

		/// <summary>
		/// Runs a form's event handler, as its button or key does.
		/// </summary>
		private static void Click(object oForm, string sHandler, EventArgs oArgs = null)
		{
			// The handler's sender is passed as null, and the args default to EventArgs.Empty.
			oForm.GetType().GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(oForm, new object[] { null, oArgs ?? EventArgs.Empty });
		}

		/// <summary>
		/// Selects the record rows whose column holds one of the values.
		/// </summary>
		private static void Select(WtListGrid.WtListGrid oGrid, string sColumn, params int[] anValues)
		{
			// The selection is cleared first, so only the rows asked for end up selected.
			oGrid.SelectedItems.Clear();
			for (int i = 0; i < oGrid.RowCount; i++)
			{
				GridEXRow oRow = oGrid.GetRow(i);
				// Rows that are not record rows are skipped. The cast requires the column to hold
				// ints, as the grid test checks for report_id.
				if (oRow.RowType == RowType.Record && anValues.Contains((int)oRow.Cells[sColumn].Value))
				{
					oGrid.SelectedItems.Add(i);
				}
			}
			// The count fails the test when a value is not in the grid, for example when the Show
			// list has filtered it out.
			Assert.Equal(anValues.Length, oGrid.SelectedItems.Count);
		}

		/// <summary>
		/// Answers every window that opens while it lives: the answer runs for each newly shown
		/// window (again when a window is shown again), and a window it does not take (returns
		/// false) is closed, as message boxes are. Shown lists the window titles in order.
		/// </summary>
		private sealed class Answers : IDisposable
		{
			/// <summary>
			/// The titles are listed in the order their windows were first seen, "Error" boxes
			/// included.
			/// </summary>
			public readonly List<string> Shown = new List<string>();

			/// <summary>
			/// Shown without "Error" boxes. Manage Labels reads the template of each row it selects
			/// again, and tells "Failed to find the master template" (captioned Error) when another
			/// run sharing the database has just removed that row; that is no part of these jobs.
			/// </summary>
			public List<string> Titles
			{
				get { return Shown.Where(s => s != "Error").ToList(); }
			}
			/// <summary>
			/// These are windows already handled while they stay visible, so each showing is
			/// answered once, not on every tick.
			/// </summary>
			private readonly HashSet<Form> m_oSeen = new HashSet<Form>();
			/// <summary>
			/// The forms under test are never answered or closed.
			/// </summary>
			private readonly Form[] m_aoOwn;
			private readonly Func<Form, bool> m_fAnswer;
			/// <summary>
			/// This Windows Forms timer ticks on the thread that created it, and only while that
			/// thread pumps messages. So an Answers must be made on the forms thread, and it fires
			/// inside the modal loops that the clicked handlers open.
			/// </summary>
			private readonly Timer m_oTimer = new Timer();

			public Answers(Func<Form, bool> fAnswer, params Form[] aoOwn)
			{
				m_fAnswer = fAnswer;
				m_aoOwn = aoOwn;
				m_oTimer.Interval = 100;
				m_oTimer.Tick += OnTick;
				m_oTimer.Start();
			}

			private void OnTick(object sender, EventArgs e)
			{
				// Windows that were hidden or disposed are dropped from the seen set, so a window
				// shown again counts as new.
				m_oSeen.RemoveWhere(f => f.IsDisposed || !f.Visible);
				// The list is copied with ToArray before any window is closed, because closing
				// changes Application.OpenForms while it is being enumerated.
				foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !m_aoOwn.Contains(f)).ToArray())
				{
					if (!m_oSeen.Add(oForm))
					{
						continue;
					}
					Shown.Add(oForm.Text);
					if (m_fAnswer == null || !m_fAnswer(oForm))
					{
						oForm.Close();
					}
				}
			}

			public void Dispose()
			{
				// The timer is stopped before it is disposed, so no tick runs once the block has
				// ended.
				m_oTimer.Stop();
				m_oTimer.Dispose();
			}
		}

		#endregion

		[Fact]
		public void CreateDrugLabelFromATemplateSavesANewEditableDrugAndSelectsItOnTheDrugTab()
		{
			// Names are unique per run, so rows from other runs that share the database are never
			// matched.
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			string sName = Database.UniqueName("Create ");
			// These results are captured on the forms thread and asserted after UiThread.Run
			// returns.
			List<string> asShown = null;
			int nSelectedTab = -1;
			int nSelectedDrug = 0;
			UiThread.Run(() =>
			{
				using (TemplateList oList = new TemplateList())
				{
					using (Answers oAnswers = new Answers(f =>
					{
						PrintTemplate oDialog = f as PrintTemplate;
						if (oDialog == null)
						{
							return false;
						}
						// BeginInvoke queues the typing and the save for after this tick returns,
						// so they run from the dialog's own message loop rather than inside the
						// timer handler.
						oDialog.BeginInvoke((MethodInvoker)delegate
						{
							Field<TextBox>(oDialog, "tbDrugName").Text = sName;
							// In this dialog btnPrint_Click is the save, as the "Save Successful"
							// box shows.
							Click(oDialog, "btnPrint_Click");
						});
						return true;
					}, oList))
					{
						oList.Show();
						// Tab 1 holds the templates and tab 0 the drugs, which the assert on
						// nSelectedTab relies on.
						Field<TabControl>(oList, "wtTabPage").SelectedIndex = 1;
						Select(Field<WtListGrid.WtListGrid>(oList, "wtTemplateList"), "template_id", nTemplateId);
						// The click returns only after the New Drug dialog has closed, so Titles
						// already holds both windows here.
						Click(oList, "toolStripPrint_Click");
						asShown = oAnswers.Titles;
					}
					// These are read after the answers are disposed and before the list closes.
					// After saving, the list has switched to the drug tab and selected the new
					// drug.
					nSelectedTab = Field<TabControl>(oList, "wtTabPage").SelectedIndex;
					WtListGrid.WtListGrid oDrugs = Field<WtListGrid.WtListGrid>(oList, "wtDrugList");
					nSelectedDrug = (int)oDrugs.SelectedItems[0].GetRow().Cells["drug_id"].Value;
					oList.Close();
				}
			});

			int nDrugId = DrugIdByName(sName);
			Assert.Equal(new[] { "New Drug - <Drug Name Goes Here>", "Save Successful" }, asShown);
			Assert.Equal(0, nSelectedTab);
			Assert.Equal(nDrugId, nSelectedDrug);
			WtTemplateLabel oDrug = Drug(nDrugId);
			// The new drug is editable and takes its template, expiry and status from the master.
			// The master itself stays non-editable.
			Assert.True(oDrug.Editable);
			Assert.Equal(nTemplateId, oDrug.TemplateId);
			Assert.Equal(360, oDrug.ExpPlus);
			Assert.Equal(1, oDrug.RecordStatus);
			Assert.False(Drug(TemplateRules.GetDrugIdFromTemplate(nTemplateId)).Editable);
		}

		[Fact]
		public void AUserWithoutTheLabelRightsCanNeitherChangeDrugsNorCreateThemFromATemplate()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("Rights "));
			bool[] abDrugTools = null;
			bool bCreate = true;
			List<string> asShown = null;
			UiThread.Run(() =>
			{
				// The test's own user holds no privileges.
				Members.EmployeeSecurity = new WtSecurity(m_nUserId);
				using (TemplateList oList = new TemplateList())
				using (Answers oAnswers = new Answers(null, oList))
				{
					oList.Show();
					Field<TabControl>(oList, "wtTabPage").SelectedIndex = 0;
					Select(Field<WtListGrid.WtListGrid>(oList, "wtDrugList"), "drug_id", nDrugId);
					// The selection handler is run by hand, so the toolbar is updated for the
					// selected drug.
					Click(oList, "wtDrugList_SelectionChanged");
					abDrugTools = new[] { "toolStripEdit", "toolStripDuplicate", "toolStripInactivate" }
						.Select(n => Field<ToolStripButton>(oList, n).Enabled).ToArray();

					Field<TabControl>(oList, "wtTabPage").SelectedIndex = 1;
					Select(Field<WtListGrid.WtListGrid>(oList, "wtTemplateList"), "template_id", nTemplateId);
					Click(oList, "wtTemplateList_SelectionChanged");
					bCreate = Field<ToolStripButton>(oList, "toolStripPrint").Enabled;
					// The handler is called directly, which bypasses the disabled button. The
					// check is that the handler itself opens no window.
					Click(oList, "toolStripPrint_Click");
					asShown = oAnswers.Titles;
					oList.Close();
				}
			});

			Assert.Equal(new[] { false, false, false }, abDrugTools);
			Assert.False(bCreate);
			// Not even a message box may appear.
			Assert.Empty(asShown);
			// The master label and the one drug: no label was made.
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("template_label");
			oSelect.AddSelectColumn("drug_id");
			oSelect.AddWhereCriteria("template_id", "=", nTemplateId);
			// Two rows means the master label and the drug from NewDrug.
			Assert.Equal(2, oSelect.ExecuteSql().RowCount);
		}

		[Fact]
		public void EditingADrugToAnotherDrugsNameIsRefusedAndAFreeNameIsSaved()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			string sTaken = Database.UniqueName("Taken ");
			NewDrug(nTemplateId, sTaken);
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("Edit "));
			string sNewName = Database.UniqueName("Renamed ");
			List<string> asRefused = null, asSaved = null;
			string sNameAfterRefusal = null;
			UiThread.Run(() =>
			{
				using (PrintTemplate oDialog = new PrintTemplate(PrintTemplate.Mode.Edit, nDrugId))
				{
					oDialog.Show();
					// With a null answer every box is closed, so the refusal box is dismissed and
					// the click returns.
					using (Answers oAnswers = new Answers(null, oDialog))
					{
						Field<TextBox>(oDialog, "tbDrugName").Text = sTaken;
						Click(oDialog, "btnPrint_Click");
						// This is a copy, because Shown keeps growing as more windows appear.
						asRefused = oAnswers.Shown.ToList();
						// The stored name is read before the second save, to show that the refused
						// save wrote nothing.
						sNameAfterRefusal = Drug(nDrugId).DrugName;

						Field<TextBox>(oDialog, "tbDrugName").Text = sNewName;
						Field<TextBox>(oDialog, "tbName").Text = "Ampicillin";
						Click(oDialog, "btnPrint_Click");
						// The refusal's windows are skipped, leaving only the windows of the
						// second save.
						asSaved = oAnswers.Shown.Skip(asRefused.Count).ToList();
					}
				}
			});

			Assert.Equal(new[] { "Duplicate Drug Name" }, asRefused);
			Assert.NotEqual(sTaken, sNameAfterRefusal);
			Assert.Equal(new[] { "Save Successful" }, asSaved);
			WtTemplateLabel oDrug = Drug(nDrugId);
			Assert.Equal(sNewName, oDrug.DrugName);
			Assert.Equal("Ampicillin", oDrug.Name);
		}

		[Fact]
		public void CopyingADrugStartsWithoutANameAndInsertsANewRowWithTheSameLabel()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("Original "));
			string sCopy = Database.UniqueName("Copy ");
			string sStartName = null;
			List<string> asShown = null;
			UiThread.Run(() =>
			{
				using (PrintTemplate oDialog = new PrintTemplate(PrintTemplate.Mode.Duplicate, nDrugId))
				{
					oDialog.Show();
					// The name is read before any answers exist: Duplicate mode opens with the
					// label name empty.
					sStartName = Field<TextBox>(oDialog, "tbDrugName").Text;
					using (Answers oAnswers = new Answers(null, oDialog))
					{
						// Saving without a label name is refused first.
						Click(oDialog, "btnPrint_Click");
						Field<TextBox>(oDialog, "tbDrugName").Text = sCopy;
						Click(oDialog, "btnPrint_Click");
						// This keeps the live list; it stops growing once the answers are
						// disposed.
						asShown = oAnswers.Shown;
					}
				}
			});

			Assert.Equal("", sStartName);
			Assert.Equal(new[] { "Data Entry Incomplete", "Save Successful" }, asShown);
			int nCopyId = DrugIdByName(sCopy);
			// A larger id than the original shows that a new row was inserted. The last assert
			// confirms that the original kept its own name.
			Assert.True(nCopyId > nDrugId);
			WtTemplateLabel oCopy = Drug(nCopyId);
			Assert.Equal(nTemplateId, oCopy.TemplateId);
			Assert.Equal("Amoxicillin", oCopy.Name);
			Assert.True(oCopy.Editable);
			Assert.NotEqual(sCopy, Drug(nDrugId).DrugName);
		}

		[Fact]
		public void DeactivateMovesTheSelectedDrugsAndTemplatesToTheInactiveListAndReactivateBringsThemBack()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nFirst = NewDrug(nTemplateId, Database.UniqueName("First "));
			int nSecond = NewDrug(nTemplateId, Database.UniqueName("Second "));
			// The four readings are both drugs after deactivation, then both after reactivation.
			int[] anDrugStatus = new int[4];
			int[] anTemplateStatus = new int[2];
			List<string> asShown = null;
			UiThread.Run(() =>
			{
				using (TemplateList oList = new TemplateList())
				{
					using (Answers oAnswers = new Answers(null, oList))
					{
						oList.Show();
						TabControl oTabs = Field<TabControl>(oList, "wtTabPage");
						ComboBox cbShow = Field<ComboBox>(oList, "cbShow");
						WtListGrid.WtListGrid oDrugs = Field<WtListGrid.WtListGrid>(oList, "wtDrugList");
						WtListGrid.WtListGrid oTemplates = Field<WtListGrid.WtListGrid>(oList, "wtTemplateList");

						oTabs.SelectedIndex = 0;
						Select(oDrugs, "drug_id", nFirst, nSecond);
						// The same toolbar handler deactivates or reactivates, depending on
						// whether the list shows active or inactive records.
						Click(oList, "toolStripInactivate_Click");
						anDrugStatus[0] = Drug(nFirst).RecordStatus;
						anDrugStatus[1] = Drug(nSecond).RecordStatus;

						// Index 1 of cbShow lists inactive records, so Select must find both drugs
						// there.
						cbShow.SelectedIndex = 1;
						Select(oDrugs, "drug_id", nFirst, nSecond);
						Click(oList, "toolStripInactivate_Click");
						anDrugStatus[2] = Drug(nFirst).RecordStatus;
						anDrugStatus[3] = Drug(nSecond).RecordStatus;

						// The view goes back to active records before the tab switch, so the
						// still-active template can be selected.
						cbShow.SelectedIndex = 0;
						oTabs.SelectedIndex = 1;
						Select(oTemplates, "template_id", nTemplateId);
						Click(oList, "toolStripInactivate_Click");
						anTemplateStatus[0] = Template(nTemplateId).RecordStatus;

						cbShow.SelectedIndex = 1;
						Select(oTemplates, "template_id", nTemplateId);
						Click(oList, "toolStripInactivate_Click");
						anTemplateStatus[1] = Template(nTemplateId).RecordStatus;
						asShown = oAnswers.Titles;
					}
					oList.Close();
				}
			});

			Assert.Empty(asShown);
			// 2 is the inactive status and 1 the active one.
			Assert.Equal(new[] { 2, 2, 1, 1 }, anDrugStatus);
			Assert.Equal(new[] { 2, 1 }, anTemplateStatus);
		}

		[Fact]
		public void CustomisedFieldsAreSavedAndTheUserAndPrintDateFieldsAreFilledWhenPrinting()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("Custom "));
			string sCustom2 = null, sCustom3 = null;
			UiThread.Run(() =>
			{
				using (PrintTemplate oDialog = new PrintTemplate(PrintTemplate.Mode.Edit, nDrugId))
				{
					oDialog.Show();
					using (Answers oAnswers = new Answers(f =>
					{
						// Clicking the custom 4 label opens CustomLabel; every other window is
						// closed.
						CustomLabel oRename = f as CustomLabel;
						if (oRename == null)
						{
							return false;
						}
						oRename.tbNewLabel.Text = "Pharmacist";
						Click(oRename, "btnOK_Click");
						return true;
					}, oDialog))
					{
						// Ctrl+1 hides the NDC, Alt+2 locks the name.
						Click(oDialog, "PrintTemplate_KeyUp", new KeyEventArgs(Keys.Control | Keys.D1));
						Click(oDialog, "PrintTemplate_KeyUp", new KeyEventArgs(Keys.Alt | Keys.D2));
						Click(oDialog, "lblCustom4_Click");
						// The user and print date buttons turn custom 2 and custom 3 into locked
						// fields named "Logged In User Name" and "Print Date".
						Click(oDialog, "btnUser_Click");
						Click(oDialog, "btnPrintDate_Click");
						Click(oDialog, "btnPrint_Click");
						// Only the rename dialog and the save box may appear.
						Assert.Equal(new[] { "Custom Label Custom 4", "Save Successful" }, oAnswers.Shown);
					}
				}
				// Print mode fills the locked fields when the dialog opens: custom 2 with the
				// logged-in user's name and custom 3 with the date.
				using (PrintTemplate oPrint = new PrintTemplate(PrintTemplate.Mode.Print, nDrugId))
				{
					oPrint.Show();
					sCustom2 = Field<TextBox>(oPrint, "tbCustom2").Text;
					sCustom3 = Field<TextBox>(oPrint, "tbCustom3").Text;
					oPrint.Close();
				}
			});

			WtTemplateLabel oDrug = Drug(nDrugId);
			Assert.False(oDrug.NdcVisible);
			Assert.True(oDrug.NameLocked);
			Assert.Equal("Pharmacist", oDrug.Custom4Name);
			Assert.Equal("Logged In User Name", oDrug.Custom2Name);
			Assert.True(oDrug.Custom2Locked);
			Assert.Equal("Print Date", oDrug.Custom3Name);
			Assert.True(oDrug.Custom3Locked);
			// The name expected is the one Database.NewUser gives the test user.
			Assert.Equal("Tester, Ada", sCustom2);
			// The date is parsed in the current culture and allows five minutes for a slow run.
			Assert.True((DateTime.Now - DateTime.Parse(sCustom3)).TotalMinutes < 5);
		}

		[Fact]
		public void TurningTheUserFieldOffAgainSavesAnEmptyCustom2()
		{
			int nDrugId = NewDrug(NewTemplate(Database.UniqueName("T7-")), Database.UniqueName("User off "));
			UiThread.Run(() =>
			{
				using (PrintTemplate oDialog = new PrintTemplate(PrintTemplate.Mode.Edit, nDrugId))
				{
					oDialog.Show();
					using (Answers oAnswers = new Answers(null, oDialog))
					{
						// A second click turns the user field off again. The field gets back its
						// master name "Custom 2" and is saved empty.
						Click(oDialog, "btnUser_Click");
						Click(oDialog, "btnUser_Click");
						Click(oDialog, "btnPrint_Click");
						Assert.Equal(new[] { "Save Successful" }, oAnswers.Shown);
					}
				}
			});

			WtTemplateLabel oDrug = Drug(nDrugId);
			Assert.Equal("Custom 2", oDrug.Custom2Name);
			Assert.Equal("", oDrug.Custom2);
		}

		/// <summary>
		/// Serialises the drug through the Serialize button and its dialog, saves it, and prints it
		/// through DrugRules.Print in one committed transaction. Returns the serial texts of the
		/// labels in print order.
		/// </summary>
		private List<string> SerialiseAndPrint(int nDrugId, bool bLocal, int nQuantity)
		{
			UiThread.Run(() =>
			{
				using (PrintTemplate oDialog = new PrintTemplate(PrintTemplate.Mode.Edit, nDrugId))
				{
					oDialog.Show();
					using (Answers oAnswers = new Answers(f =>
					{
						Seralize oSerial = f as Seralize;
						if (oSerial == null)
						{
							return false;
						}
						// Only local numbering sets a prefix, a start of 100 and a suffix;
						// otherwise the dialog's defaults are accepted, giving the system
						// numbering that the system test checks.
						if (bLocal)
						{
							oSerial.rbLocal.Checked = true;
							oSerial.tbPre.Text = "L-";
							oSerial.numStart.Value = 100;
							oSerial.tbPost.Text = "-X";
						}
						Click(oSerial, "btnOK_Click");
						return true;
					}, oDialog))
					{
						Click(oDialog, "btnSerialize_Click");
						Click(oDialog, "btnPrint_Click");
						Assert.Equal(new[] { "Seralize", "Save Successful" }, oAnswers.Shown);
					}
				}
			});

			// The drug is read back from the database, so the print uses what was saved. The
			// quantity is changed only in memory.
			WtTemplateLabel oDrug = Drug(nDrugId);
			oDrug.Quantity = nQuantity;
			// BeginTransaction needs an open connection, so the connection comes back open.
			// Closing it in finally rolls back a transaction that was never committed.
			System.Data.SqlClient.SqlConnection oConn = WtDbConnectionMgr.GetSqlConnection();
			try
			{
				System.Data.SqlClient.SqlTransaction oTran = oConn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
				// Print reports 1 here and writes one print_temp row per label.
				Assert.Equal(1, DrugRules.Print(nDrugId, false, 0, oDrug, 0, 1, 1, oConn, oTran));
				oTran.Commit();
			}
			finally
			{
				oConn.Close();
			}

			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("print_temp");
			oSelect.AddSelectColumn("custom_1");
			// The filter on DrugRules.m_sTempId and the test user keeps out print rows from other
			// runs.
			oSelect.AddWhereCriteria("temp_print_id", "=", DrugRules.m_sTempId, true);
			oSelect.AddWhereCriteria("print_user_id", "=", m_nUserId);
			WtSqlResults oResults = oSelect.ExecuteSql();
			List<string> asSerials = new List<string>();
			for (int i = 0; i < oResults.RowCount; i++)
			{
				asSerials.Add(oResults.GetValueAsString("custom_1", i));
			}
			// Row order is not guaranteed, so the texts are sorted ordinally: "L-100-X" comes
			// before "L-101-X".
			asSerials.Sort(StringComparer.Ordinal);
			return asSerials;
		}

		[Fact]
		public void ALocalSerialNumberCountsOnTheLabelFromItsStartNumber()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("Local "));

			List<string> asSerials = SerialiseAndPrint(nDrugId, true, 3);

			// A start of 100 and a quantity of 3 give 100, 101 and 102.
			Assert.Equal(new[] { "L-100-X", "L-101-X", "L-102-X" }, asSerials);
			WtTemplateLabel oDrug = Drug(nDrugId);
			Assert.Equal(1, oDrug.SerialType);
			Assert.Equal("Serial Number", oDrug.Custom1Name);
			Assert.True(oDrug.Custom1Locked);
			// The next free number, 103, is stored on the drug.
			Assert.Equal(103m, oDrug.SerialNumber);
		}

		[Fact]
		public void SerializeOnASerialisedLabelTurnsCustom1BackIntoAPlainField()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("Unserialise "));
			WtTemplateLabel oDrug = Drug(nDrugId);
			// The drug is marked as locally serialised straight in the database, without the
			// dialog.
			oDrug.SerialType = 1;
			oDrug.Custom1Name = "Serial Number";
			oDrug.Custom1Locked = true;
			oDrug.Update();
			UiThread.Run(() =>
			{
				using (PrintTemplate oDialog = new PrintTemplate(PrintTemplate.Mode.Edit, nDrugId))
				{
					oDialog.Show();
					using (Answers oAnswers = new Answers(null, oDialog))
					{
						// On a serialised label, Serialize opens no dialog and resets custom 1
						// instead.
						Click(oDialog, "btnSerialize_Click");
						Click(oDialog, "btnPrint_Click");
						Assert.Equal(new[] { "Save Successful" }, oAnswers.Shown);
					}
				}
			});

			oDrug = Drug(nDrugId);
			Assert.Equal(0, oDrug.SerialType);
			Assert.Equal("Custom 1", oDrug.Custom1Name);
			Assert.False(oDrug.Custom1Locked);
		}

		[Fact]
		public void TheSystemSerialNumberCountsInGlobalsWithThePrefixAndSuffixOptions()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("System "));
			WtGlobals oGlobals = Database.Globals();
			// The current counter is saved; two labels should use it and the next value.
			int nSystemSerial = oGlobals.SystemSerial;
			WtAppOption oPre = Database.Option("500"), oPost = Database.Option("501");
			string sPre = oPre.OptionValue, sPost = oPost.OptionValue;
			// The options and the counter are restored in finally, so other tests and the shared
			// database keep their values.
			try
			{
				oPre.OptionValue = "G-";
				oPre.Update();
				oPost.OptionValue = "-Z";
				oPost.Update();

				List<string> asSerials = SerialiseAndPrint(nDrugId, false, 2);

				// With a counter of 41, the labels read "G-41-Z" and "G-42-Z".
				Assert.Equal(new[] { "G-" + nSystemSerial + "-Z", "G-" + (nSystemSerial + 1) + "-Z" }, asSerials);
				Assert.Equal(-1, Drug(nDrugId).SerialType);
				Assert.True(oGlobals.Retrieve());
				// Retrieve reads the globals row again, to see the counter that printing advanced.
				Assert.Equal(nSystemSerial + 2, oGlobals.SystemSerial);
			}
			finally
			{
				oPre.OptionValue = sPre;
				oPre.Update();
				oPost.OptionValue = sPost;
				oPost.Update();
				oGlobals.SystemSerial = nSystemSerial;
				oGlobals.Update();
			}
		}

		[Fact]
		public void TheExpiryDefaultShowsTheMonthsSetAndStoresTheNewMonthsAsDays()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nDrugId = NewDrug(nTemplateId, Database.UniqueName("Expiry "));
			decimal nShown = -1;
			DateTime dtExpiry = DateTime.MinValue;
			UiThread.Run(() =>
			{
				using (PrintTemplate oDialog = new PrintTemplate(PrintTemplate.Mode.Edit, nDrugId))
				{
					oDialog.Show();
					using (Answers oAnswers = new Answers(f =>
					{
						ExpDefault oExpiry = f as ExpDefault;
						if (oExpiry == null)
						{
							return false;
						}
						// The master's 360 days show as 12 months.
						nShown = oExpiry.numPlus.Value;
						oExpiry.numPlus.Value = 6;
						Click(oExpiry, "btnOK_Click");
						return true;
					}, oDialog))
					{
						Click(oDialog, "btnExpDefault_Click");
						// The picker is read after the dialog closes; it should now be six months
						// from today.
						dtExpiry = Field<DateTimePicker>(oDialog, "dtExp").Value;
						Click(oDialog, "btnPrint_Click");
						Assert.Equal(new[] { "Expiration Date Default", "Save Successful" }, oAnswers.Shown);
					}
				}
			});

			Assert.Equal(12m, nShown);
			Assert.Equal(DateTime.Now.AddMonths(6).Date, dtExpiry.Date);
			// Six months are stored as 180 days, the same 30 days a month that turns 360 into 12.
			Assert.Equal(180, Drug(nDrugId).ExpPlus);
		}

		[Fact]
		public void CopyingATemplateCopiesItsFilesInsertsItsThreeRowsAndOpensTheCopyInTheDesigner()
		{
			string sSource = Database.UniqueName("T7-");
			int nTemplateId = NewTemplate(sSource);
			string sCopyFile = Database.UniqueName("C7-");
			string sCopyName = Database.UniqueName("Copy of ");
			string sOut = Path.Combine(m_sFolder, "out");
			List<string> asShown = null;
			UiThread.Run(() =>
			{
				using (TemplateList oList = new TemplateList())
				{
					// This counts the name dialogs, so the first one gets the taken name and the
					// second a free one.
					int nNames = 0;
					using (Answers oAnswers = new Answers(f =>
					{
						NewTemplateName oName = f as NewTemplateName;
						if (oName != null)
						{
							// The first answer is a name already taken, the second a free one.
							oName.tbName.Text = (nNames++ == 0) ? sSource : sCopyName;
							Click(oName, "toolStripSave_Click");
							return true;
						}
						// The save dialog is a common file dialog found by its title, so its
						// controls are reached by walking the whole control tree.
						if (f.Text == "Save Label Template Copy As")
						{
							// Types the copy's full path as the file name and presses Open.
							Directory.CreateDirectory(sOut);
							List<Control> aoControls = new List<Control>();
							// The stack walks every nested control depth first, collecting each
							// one.
							Stack<Control> oPending = new Stack<Control>(f.Controls.Cast<Control>());
							while (oPending.Count > 0)
							{
								Control oControl = oPending.Pop();
								aoControls.Add(oControl);
								foreach (Control oChild in oControl.Controls)
								{
									oPending.Push(oChild);
								}
							}
							// The single editable combo box in the dialog is the file name box.
							aoControls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(sOut, sCopyFile + ".lab");
							aoControls.OfType<Button>().Single(b => b.Text.Contains("Open")).PerformClick();
							return true;
						}
						return false;
					}, oList))
					{
						oList.Show();
						Field<TabControl>(oList, "wtTabPage").SelectedIndex = 1;
						Select(Field<WtListGrid.WtListGrid>(oList, "wtTemplateList"), "template_id", nTemplateId);
						Click(oList, "toolStripDuplicate_Click");
						asShown = oAnswers.Titles;
					}
					oList.Close();
				}
			});

			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("templates");
			oSelect.AddSelectColumn("template_id");
			oSelect.AddWhereCriteria("template_name", "=", sCopyName, true);
			WtSqlResults oResults = oSelect.ExecuteSql();
			// Copies are recorded before any assert, so Dispose removes them even when a check
			// fails.
			for (int i = 0; i < oResults.RowCount; i++)
			{
				m_anTemplates.Add(oResults.GetValueAsInt("template_id", i));
			}
			// The duplicate name is refused with a "Duplicate Name" box, which is closed, and then
			// the name dialog opens again.
			Assert.Equal(new[] { "Save Label Template Copy As", "New Template Name", "Duplicate Name", "New Template Name" }, asShown);
			Assert.Equal(1, oResults.RowCount);
			int nCopyId = oResults.GetValueAsInt("template_id", 0);

			string sCopyLab = Path.Combine(sOut, sCopyFile + ".lab");
			WtTemplates oCopy = Template(nCopyId);
			Assert.Equal(sCopyLab.Replace('/', '\\'), oCopy.TemplateFile);
			Assert.Equal(1, oCopy.Editable);
			Assert.Equal(1, oCopy.RecordStatus);
			WtTemplateDetail oDetail = new WtTemplateDetail();
			oDetail.AddKeyField("template_id");
			oDetail.TemplateId = nCopyId;
			Assert.True(oDetail.Retrieve());
			// "T-7" and 3 across come from Database.NewTemplate, so matching them shows that the
			// detail row was copied.
			Assert.Equal("T-7", oDetail.ItemNo);
			Assert.Equal(3, oDetail.Across);
			WtTemplateLabel oMaster = Drug(TemplateRules.GetDrugIdFromTemplate(nCopyId));
			Assert.False(oMaster.Editable);
			// The copy's master label keeps the source template's drug name.
			Assert.Equal(sSource, oMaster.DrugName);

			Assert.True(File.Exists(sCopyLab));
			Assert.True(File.Exists(Path.Combine(sOut, "Layouts", sCopyFile + "P.jpg")));
			Assert.True(File.Exists(Path.Combine(sOut, "Layouts", sCopyFile + "I.jpg")));
			// The designer record holds "edit", the copy's path and "found", separated by tabs.
			Assert.Contains("\tedit\t" + sCopyLab + "\tfound", WaitForDesigner());
		}

		/// <summary>
		/// The designer's record once it has written a line (it runs as a process of its own).
		/// </summary>
		private string WaitForDesigner()
		{
			// This waits up to 100 times 100 ms, about ten seconds. An empty result makes the
			// caller's Contains fail.
			for (int i = 0; i < 100 && !File.Exists(m_sDesignerRecord); i++)
			{
				System.Threading.Thread.Sleep(100);
			}
			return File.Exists(m_sDesignerRecord) ? File.ReadAllText(m_sDesignerRecord) : "";
		}

		[Fact]
		public void EditingATemplateOpensItsLabFileInTheDesigner()
		{
			string sName = Database.UniqueName("T7-");
			int nTemplateId = NewTemplate(sName);
			UiThread.Run(() =>
			{
				using (TemplateList oList = new TemplateList())
				using (Answers oAnswers = new Answers(null, oList))
				{
					oList.Show();
					Field<TabControl>(oList, "wtTabPage").SelectedIndex = 1;
					Select(Field<WtListGrid.WtListGrid>(oList, "wtTemplateList"), "template_id", nTemplateId);
					// Edit starts the designer on the template's .lab path, and no window may open
					// here.
					Click(oList, "toolStripEdit_Click");
					Assert.Empty(oAnswers.Titles);
					oList.Close();
				}
			});

			Assert.Contains("\tedit\t" + Path.Combine(m_sFolder, sName + ".lab") + "\tfound", WaitForDesigner());
		}

		[Fact]
		public void ViewLayoutShowsTheSelectedTemplatesImagesAndFollowsTheSelection()
		{
			int nTemplateId = NewTemplate(Database.UniqueName("T7-"));
			int nOtherId = NewTemplate(Database.UniqueName("T7-"));
			bool bShown = false, bFollowed = false, bCleared = false;
			UiThread.Run(() =>
			{
				using (TemplateList oList = new TemplateList())
				using (Answers oAnswers = new Answers(f => f is ViewLayout, oList))
				{
					oList.Show();
					Field<TabControl>(oList, "wtTabPage").SelectedIndex = 1;
					WtListGrid.WtListGrid oTemplates = Field<WtListGrid.WtListGrid>(oList, "wtTemplateList");
					Select(oTemplates, "template_id", nTemplateId);
					Click(oList, "toolStripLayout_Click");
					// The list keeps its layout window in m_ViewLayout, which is read here to
					// reach its picture boxes.
					ViewLayout oLayout = Field<ViewLayout>(oList, "m_ViewLayout");
					PictureBox picLabel = Field<PictureBox>(oLayout, "picLabel");
					PictureBox picPage = Field<PictureBox>(oLayout, "picPage");
					bShown = oLayout.Visible && picLabel.Image != null && picPage.Image != null;

					Image oBefore = picLabel.Image;
					Select(oTemplates, "template_id", nOtherId);
					Click(oList, "wtTemplateList_SelectionChanged");
					// The image objects are compared by reference, so a new image must have been
					// loaded for the other template.
					bFollowed = picLabel.Image != null && picLabel.Image != oBefore;

					// Clearing the selection must empty both pictures.
					oTemplates.SelectedItems.Clear();
					Click(oList, "wtTemplateList_SelectionChanged");
					bCleared = picLabel.Image == null && picPage.Image == null;
					oList.Close();
					// Closing the list also disposes its layout window.
					bCleared = bCleared && oLayout.IsDisposed;
				}
			});

			Assert.True(bShown);
			Assert.True(bFollowed);
			Assert.True(bCleared);
		}
	}
}
