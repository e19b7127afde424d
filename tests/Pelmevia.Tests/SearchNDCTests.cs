/*
 * The NDC search: the SearchNDC window opened from the main toolbar, each kind of search on the
 * seeded NDC rows, and the label editor (PrintTemplate) filling its fields from the listing chosen
 * there, through its Search button and through leaving the NDC box.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Pelmevia.DataAccess;
using Pelmevia.Security;
using Pelmevia.TemplateManager;
using Xunit;
using static Pelmevia.Tests.Fields;

namespace Pelmevia.Tests
{
	[Collection(Database.Collection)]
	public class SearchNDCTests
	{
		/// <summary>
		/// These flags cover both public and non-public instance members, so Call can invoke the
		/// forms' private event handlers by name.
		/// </summary>
		private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public SearchNDCTests()
		{
			Database.Connect();
		}

		#region Helpers

		private static void Call(object oForm, string sMethod, params object[] aoArgs)
		{
			// A wrong method name gives a null MethodInfo and so a NullReferenceException. An
			// exception thrown inside the handler arrives wrapped in a TargetInvocationException.
			oForm.GetType().GetMethod(sMethod, Any).Invoke(oForm, aoArgs);
		}

		private static void Search(SearchNDC oSearch, string sKindButton, string sSearchButton, params string[] asBoxAndText)
		{
			// The kind button is clicked before the boxes are filled. Passing no box/text pairs
			// searches again with whatever the boxes already hold, as the manufacturer test does
			// after ticking its check box.
			Field<ToolStripButton>(oSearch, sKindButton).PerformClick();
			// Arguments come as box-name and text pairs; an odd count throws when the last text is
			// read.
			for (int i = 0; i < asBoxAndText.Length; i += 2)
			{
				Field<TextBox>(oSearch, asBoxAndText[i]).Text = asBoxAndText[i + 1];
			}
			Field<Button>(oSearch, sSearchButton).PerformClick();
		}

		private static string[] Column(SearchNDC oSearch, string sColumn)
		{
			// Convert.ToString turns null and DBNull cells into empty strings, so rows without a
			// value still give an entry.
			return Field<WtListGrid.WtListGrid>(oSearch, "wtNDCList").GetRows()
				.Select(r => Convert.ToString(r.Cells[sColumn].Value)).ToArray();
		}

		private static string Status(SearchNDC oSearch)
		{
			return Field<Label>(oSearch, "lblStatus").Text;
		}

		private static void DoubleClickRow(SearchNDC oSearch, int nRow)
		{
			WtListGrid.WtListGrid oGrid = Field<WtListGrid.WtListGrid>(oSearch, "wtNDCList");
			// The handler is called directly with an event for the chosen row, which is what a
			// user's double-click would produce.
			Call(oSearch, "wtNDCList_RowDoubleClick", oGrid, new RowActionEventArgs(oGrid.GetRow(nRow)));
		}

		/// <summary>
		/// Starts oOpen on a forms thread; when the search window shows, hands it to oUse and, unless
		/// oUse closed it, closes it.
		/// </summary>
		private static void WithSearchWindow(Action oOpen, Action<SearchNDC> oUse, Func<Form, bool> oOtherWindow = null)
		{
			Exception oError = null;
			// Everything runs on the forms thread started by UiThread.Run. oError carries a
			// failure from oUse back out of that thread, where ExceptionDispatchInfo rethrows it
			// with its own stack once Run returns.
			UiThread.Run(() =>
			{
				// The timer is started before oOpen, which blocks in the search window's or the
				// editor's message loop, so the ticks run inside that loop.
				Timer oTimer = new Timer();
				oTimer.Interval = 100;
				oTimer.Tick += (s, e) =>
				{
					// This takes a snapshot of the visible forms, since closing one changes
					// OpenForms.
					foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
					{
						SearchNDC oSearch = oForm as SearchNDC;
						if (oSearch == null)
						{
							// Any window that is not the search window goes to oOtherWindow. If it
							// returns true, this tick ends with the timer still running, so the
							// search window can be found on a later tick; if it returns false, the
							// loop moves on to the next form.
							if (oOtherWindow != null && oOtherWindow(oForm))
								return;
							continue;
						}
						// The timer is stopped before oUse so that the callback runs only once,
						// even if oUse opens windows whose loops keep pumping ticks.
						oTimer.Stop();
						try
						{
							oUse(oSearch);
						}
						catch (Exception ex)
						{
							oError = ex;
						}
						// The window is closed here unless oUse already closed it, for example
						// through Use Selected, so that oOpen can return.
						if (oSearch.Visible)
							oSearch.Close();
						return;
					}
				};
				oTimer.Start();
				oOpen();
				// This stops the timer in case the search window never appeared.
				oTimer.Stop();
			});
			if (oError != null)
				ExceptionDispatchInfo.Capture(oError).Throw();
		}

		private static void FromToolbar(Action<SearchNDC> oUse)
		{
			WithSearchWindow(() =>
			{
				using (MainForm oMain = new MainForm())
				{
					// The handler is invoked with the main form as sender. The using block
					// disposes the main form after the search window has been handled and closed.
					Call(oMain, "toolStripNDC_Click", oMain, EventArgs.Empty);
				}
			}, oUse);
		}

		#endregion Helpers

		#region Stand-alone search (toolbar NDC Search)

		[Fact]
		public void TheToolbarSearchFindsListingsByNDCNumberAndByTextInAnyColumn()
		{
			// This starts as true so that the assertion fails if the callback never ran; in
			// toolbar mode the Use Selected button is expected to be hidden.
			bool bUseSelectedShown = true;
			string[] asByNumber = null, asByDashes = null, asByClass = null, asByApplication = null;
			string sStatus = "";
			FromToolbar(oSearch =>
			{
				bUseSelectedShown = Field<ToolStripButton>(oSearch, "toolStripUseSelected").Visible;
				// The digits-only number must find the one dashed package code, and the status
				// must report one listing.
				Search(oSearch, "toolStripNDCNumber", "btnSearchNDC", "txtSearchValue", "34567040401");
				asByNumber = Column(oSearch, "NDCPACKAGECODE");
				sStatus = Status(oSearch);
				// A partial dashed code matches both packages of that product. The class text and
				// the application number search other columns, and the application number must not
				// bring in Lorazepam.
				Search(oSearch, "toolStripNDCNumber", "btnSearchNDC", "txtSearchValue", "12345-0101");
				asByDashes = Column(oSearch, "NDCPACKAGECODE");
				Search(oSearch, "toolStripNDCNumber", "btnSearchNDC", "txtSearchValue", "benzodiazepine");
				asByClass = Column(oSearch, "PROPRIETARYNAME");
				Search(oSearch, "toolStripNDCNumber", "btnSearchNDC", "txtSearchValue", "ANDA900303");
				asByApplication = Column(oSearch, "PROPRIETARYNAME");
			});

			Assert.False(bUseSelectedShown);
			Assert.Equal(new[] { "34567-0404-01" }, asByNumber);
			Assert.Equal("1 listing found.", sStatus);
			Assert.Contains("12345-0101-01", asByDashes);
			Assert.Contains("12345-0101-02", asByDashes);
			Assert.Contains("Lorazepam", asByClass);
			Assert.Contains("Ibuprofen", asByApplication);
			Assert.DoesNotContain("Lorazepam", asByApplication);
		}

		[Fact]
		public void TheLabelCodeSearchPadsTheCodeToSixDigitsAndListsTheLabelersProducts()
		{
			string[] asCodes = null, asProducts = null, asNames = null;
			FromToolbar(oSearch =>
			{
				// Five digits are typed, and every listed label code is expected as six digits
				// with a leading zero.
				Search(oSearch, "toolStripLabelCode", "btnSearchLabelCode", "txtLabelCode", "12345");
				asCodes = Column(oSearch, "label_code");
				asProducts = Column(oSearch, "product_code");
				asNames = Column(oSearch, "trade_name");
			});

			Assert.All(asCodes, s => Assert.Equal("012345", s));
			Assert.Contains("0101", asProducts);
			Assert.Contains("0202", asProducts);
			// Only the two names are kept, so the assertion checks their order in the grid,
			// Amoxicillin before Lisinopril, whatever else is listed.
			Assert.Equal(new[] { "Amoxicillin", "Lisinopril" }, asNames.Where(s => s == "Amoxicillin" || s == "Lisinopril").ToArray());
		}

		[Fact]
		public void TheLabelAndProductCodeSearchListsThePackagesOrOnePackageAndAPackageOpensItsListing()
		{
			string[] asAll = null, asOne = null, asListing = null;
			string sNDC = "";
			FromToolbar(oSearch =>
			{
				// An empty package code lists every package of the product. The product is typed
				// as 101, and the listing's NDC later shows it as 0101.
				Search(oSearch, "toolStripLabelProductCode", "btnSearchProductCode", "txtLabelCode2", "12345", "txtProductCode", "101", "txtPackageCode", "");
				asAll = Column(oSearch, "package_code");
				// Only the package box changes here. The label and product codes stay from the
				// previous search, which narrows the list to package 02.
				Search(oSearch, "toolStripLabelProductCode", "btnSearchProductCode", "txtPackageCode", "02");
				asOne = Column(oSearch, "package_size");
				DoubleClickRow(oSearch, 0);
				// Double-clicking the package writes its dashed NDC into the search box and lists
				// that NDC's listing.
				sNDC = oSearch.txtSearchValue.Text;
				asListing = Column(oSearch, "PACKAGEDESCRIPTION");
			});

			// The codes are sorted because the grid order of the two packages is not part of the
			// test.
			Assert.Equal(new[] { "01", "02" }, asAll.OrderBy(s => s).ToArray());
			Assert.Equal(new[] { "500" }, asOne);
			Assert.Equal("12345-0101-02", sNDC);
			Assert.Equal(new[] { "500 CAPSULE in 1 BOTTLE (12345-0101-02)" }, asListing);
		}

		[Fact]
		public void TheManufacturerSearchMatchesTheStartOfTheNameOrAnywhereAndAFirmOpensItsProducts()
		{
			string[] asStart = null, asAnywhere = null, asProducts = null;
			string sStartStatus = "", sLabelCode = "";
			FromToolbar(oSearch =>
			{
				Search(oSearch, "toolStripManufacturer", "btnSearchManufacturer", "txtManufacturer", "Generics");
				asStart = Column(oSearch, "firm_name");
				sStartStatus = Status(oSearch);
				// The same text is searched again with chkIncludes ticked, because Search called
				// without pairs leaves the box as typed.
				Field<CheckBox>(oSearch, "chkIncludes").Checked = true;
				Search(oSearch, "toolStripManufacturer", "btnSearchManufacturer");
				asAnywhere = Column(oSearch, "firm_name");
				// The firm's row index is looked up by name, since the grid may hold other
				// matches.
				int nRow = Array.IndexOf(asAnywhere, "Sample Generics Co.");
				DoubleClickRow(oSearch, nRow);
				sLabelCode = Field<TextBox>(oSearch, "txtLabelCode").Text;
				asProducts = Column(oSearch, "trade_name");
			});

			Assert.Empty(asStart);
			Assert.Equal("No manufacturer's name starts with \"Generics\".", sStartStatus);
			Assert.Contains("Sample Generics Co.", asAnywhere);
			// Double-clicking the firm fills the label code box with its six-digit code and lists
			// the firm's products.
			Assert.Equal("023456", sLabelCode);
			Assert.Contains("Ibuprofen", asProducts);
		}

		/// <summary>
		/// A three-digit product code is kept in listings as "*" and the digits; the search finds it
		/// and the package leads to the listing whose NDC has the digits only.
		/// </summary>
		[Fact]
		public void AThreeDigitProductCodeIsFoundInItsStarredFormAndItsPackageOpensItsListing()
		{
			// Four random digits make up this test's label code, NDC and names. The listing number
			// ranges from 900000000 to 999999998.
			string sDigits = new Random().Next(1000, 9999).ToString();
			string sLabelCode = "09" + sDigits;
			string sNDC = "9" + sDigits + "-789-01";
			int nListing = 900000000 + new Random().Next(0, 99999999);
			Insert("firms", "label_code", sLabelCode, "firm_name", "Test Firm " + sDigits, "record_status", 1);
			// The product code is stored with a leading '*', while the NDC row below holds only
			// the bare digits 789.
			Insert("listings", "listing_seq_no", nListing, "label_code", sLabelCode, "product_code", "*789", "strength", "5", "unit", "MG", "trade_name", "Testazol", "record_status", 1);
			Insert("packages", "listing_seq_no", nListing, "package_code", "01", "package_size", "30", "package_type", "BOX", "record_status", 1);
			Insert("routes", "listing_seq_no", nListing, "route_code", "001", "route_name", "ORAL", "record_status", 1);
			Insert("ndc_products", "NDCPACKAGECODE", sNDC, "PRODUCTNDC", "9" + sDigits + "-789", "PROPRIETARYNAME", "Testazol", "NUMBERONLY", "9" + sDigits + "78901");
			try
			{
				string[] asPackages = null, asListing = null;
				FromToolbar(oSearch =>
				{
					// The label code is typed with five characters, one fewer than the six stored
					// for the firm.
					Search(oSearch, "toolStripLabelProductCode", "btnSearchProductCode", "txtLabelCode2", "9" + sDigits, "txtProductCode", "789", "txtPackageCode", "");
					asPackages = Column(oSearch, "package_size");
					DoubleClickRow(oSearch, 0);
					asListing = Column(oSearch, "NDCPACKAGECODE");
				});

				Assert.Equal(new[] { "30" }, asPackages);
				Assert.Equal(new[] { sNDC }, asListing);
			}
			finally
			{
				// Rows are deleted in the reverse order of insertion, with the dependent rows
				// going before the firm.
				Database.Delete("ndc_products", "NDCPACKAGECODE", sNDC);
				Database.Delete("routes", "listing_seq_no", nListing);
				Database.Delete("packages", "listing_seq_no", nListing);
				Database.Delete("listings", "listing_seq_no", nListing);
				Database.Delete("firms", "label_code", sLabelCode);
			}
		}

		[Fact]
		public void AToolbarSearchForTextWithAndInItFindsTheListingThatHoldsThatText()
		{
			string sNDC = "9" + new Random().Next(1000, 9999) + "-456-01";
			// Only NDCPACKAGECODE and PROPRIETARYNAME are set on this row.
			Insert("ndc_products", "NDCPACKAGECODE", sNDC, "PROPRIETARYNAME", "Sodium and Potassium Chloride");
			try
			{
				string[] asFound = null;
				FromToolbar(oSearch =>
				{
					Search(oSearch, "toolStripNDCNumber", "btnSearchNDC", "txtSearchValue", "Sodium and Potassium");
					asFound = Column(oSearch, "NDCPACKAGECODE");
				});

				// The whole phrase, with its 'and', must narrow the result down to the single
				// inserted row.
				Assert.Equal(new[] { sNDC }, asFound);
			}
			finally
			{
				Database.Delete("ndc_products", "NDCPACKAGECODE", sNDC);
			}
		}

		#endregion Stand-alone search (toolbar NDC Search)

		#region Picking a listing

		[Fact]
		public void AnEmptyOrUnmatchedSearchSaysSoAndUseSelectedHandsBackNothing()
		{
			string sEmpty = "", sUnmatched = "";
			int nRows = -1;
			DialogResult eResult = DialogResult.None;
			SearchNDCResult oResult = null;
			string sText = Database.UniqueName("nothing-");
			WithSearchWindow(() =>
			{
				using (SearchNDC oSearch = new SearchNDC())
				{
					// Use Selected is enabled here, unlike in the toolbar search, so the
					// callback's click is answered.
					oSearch.UseSelectedRecordEnabled = true;
					// OnSearchNDCComplete runs before the window is shown. The timer only takes
					// visible forms, so it leaves this window alone until ShowDialog.
					oSearch.OnSearchNDCComplete();
					sEmpty = Status(oSearch);
					oSearch.txtSearchValue.Text = sText;
					oSearch.OnSearchNDCComplete();
					sUnmatched = Status(oSearch);
					nRows = Column(oSearch, "ID").Length;
					// ShowDialog pumps the loop in which the timer finds the window and clicks Use
					// Selected with no row selected. The dialog still ends with OK, but the result
					// holds no listings.
					eResult = oSearch.ShowDialog();
					oResult = oSearch.SearchNDCResult;
				}
			}, oSearch => Field<ToolStripButton>(oSearch, "toolStripUseSelected").PerformClick());

			Assert.Equal("Enter an NDC number or other text to search for.", sEmpty);
			Assert.Equal("No NDC listing matches \"" + sText + "\".", sUnmatched);
			Assert.Equal(0, nRows);
			Assert.Equal(DialogResult.OK, eResult);
			Assert.Null(oResult.m_dbListings);
		}

		#endregion Picking a listing

		#region Label editor (PrintTemplate)

		/// <summary>
		/// Opens the label editor on the seeded sample template's label as for a new label, runs
		/// oEdit on it while the search window is answered by oUse (and other windows by
		/// oOtherWindow), and returns the editor's field texts.
		/// </summary>
		private static string[] EditLabel(Action<PrintTemplate> oEdit, Action<SearchNDC> oUse, Func<Form, bool> oOtherWindow = null)
		{
			string[] asFields = null;
			WtSecurity oSecurity = Members.EmployeeSecurity;
			// The editor runs under the super user's security, and the previous security is put
			// back in finally.
			Members.EmployeeSecurity = new WtSecurity(WtSecurity.m_SuperUserId);
			try
			{
				// The drug id comes from template 1, the seeded sample template.
				int nDrugId = TemplateRules.GetDrugIdFromTemplate(1);
				WithSearchWindow(() =>
				{
					using (PrintTemplate oEditor = new PrintTemplate(PrintTemplate.Mode.New, nDrugId))
					{
						// The editor uses Show, not ShowDialog. Its search window is modal, and
						// that window's loop is where the timer answers it.
						oEditor.Show();
						oEdit(oEditor);
						// The fields are read in this fixed order, which the tests' expected
						// arrays follow.
						asFields = new[] { "tbNDC", "tbName", "tbStrength", "tbPackage", "tbManufacturer", "tbRoute", "tbClass", "tbForm", "tbDrugName" }
							.Select(s => Field<TextBox>(oEditor, s).Text).ToArray();
						// ClearDirty is called through reflection before Close, so the test's
						// edits are no longer marked as changed when the editor closes.
						Call(oEditor, "ClearDirty");
						oEditor.Close();
					}
				}, oUse, oOtherWindow);
			}
			finally
			{
				Members.EmployeeSecurity = oSecurity;
			}
			return asFields;
		}

		[Fact]
		public void TheLabelEditorsSearchButtonFillsTheFieldsFromTheChosenListing()
		{
			string[] asFound = null;
			string[] asFields = EditLabel(oEditor =>
			{
				Field<TextBox>(oEditor, "tbNDC").Text = "34567040401";
				Call(oEditor, "btnSearch_Click", null, null);
			}, oSearch =>
			{
				asFound = Column(oSearch, "NDCPACKAGECODE");
				Field<ToolStripButton>(oSearch, "toolStripUseSelected").PerformClick();
			});

			Assert.Equal(new[] { "34567-0404-01" }, asFound);
			// The NDC box keeps the digits-only form. The drug name joins the proprietary name,
			// the package description and the strength with spaces.
			Assert.Equal(new[] { "34567040401", "Lorazepam", "1 mg", "100 TABLET in 1 BOTTLE (34567-0404-01)", "Demo Therapeutics LLC", "ORAL", "CIV", "TABLET",
				"Lorazepam 100 TABLET in 1 BOTTLE (34567-0404-01) 1 mg" }, asFields);
		}

		[Fact]
		public void LeavingAChangedNDCAndAnsweringYesFillsTheFieldsFromTheChosenListing()
		{
			string sAsked = "";
			string[] asFields = EditLabel(oEditor =>
			{
				Field<TextBox>(oEditor, "tbNDC").Text = "23456-0303-01";
				// Leaving the box with a changed NDC raises the Auto Update? prompt, which
				// oOtherWindow answers before the search window is handled.
				Call(oEditor, "tbNDC_Leave", null, EventArgs.Empty);
			}, oSearch => Field<ToolStripButton>(oSearch, "toolStripUseSelected").PerformClick(),
			oForm =>
			{
				if (oForm.Text != "Auto Update?")
					return false;
				sAsked = oForm.Text;
				// Setting DialogResult closes the modal prompt with Yes. Returning true ends that
				// tick, so the search window is taken on a later one.
				oForm.DialogResult = DialogResult.Yes;
				return true;
			});

			Assert.Equal("Auto Update?", sAsked);
			// The dashed NDC that was typed comes back digits only, and this listing has no class,
			// so tbClass is empty.
			Assert.Equal(new[] { "23456030301", "Ibuprofen", "200 mg", "100 TABLET in 1 BOTTLE (23456-0303-01)", "Sample Generics Co.", "ORAL", "", "TABLET",
				"Ibuprofen 100 TABLET in 1 BOTTLE (23456-0303-01) 200 mg" }, asFields);
		}

		#endregion Label editor (PrintTemplate)

		#region Test rows

		private static void Insert(string sTable, params object[] aoColumnAndValue)
		{
			WtSqlInsert oInsert = new WtSqlInsert();
			oInsert.SetTableName(sTable);
			for (int i = 0; i < aoColumnAndValue.Length; i += 2)
			{
				// Column names and values alternate. Int values use the int overload and every
				// other value is cast to string, so any other type throws InvalidCastException.
				if (aoColumnAndValue[i + 1] is int)
					oInsert.AddColumnValue((string)aoColumnAndValue[i], (int)aoColumnAndValue[i + 1]);
				else
					oInsert.AddColumnValue((string)aoColumnAndValue[i], (string)aoColumnAndValue[i + 1]);
			}
			oInsert.ExecuteSql();
		}

		#endregion Test rows
	}
}
