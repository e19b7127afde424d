/*
 * Drives the report-picking dialog. On load, LoadReports fills the grid from ReportRules and
 * selects a row, and LoadNDCs fills the NDC list. Each selection change hides every filter, looks
 * up the report's parameter rows, and shows only the matching controls through RefreshVisibleUI.
 * It then reloads the user list and calls StackFilterControls to pack the visible controls.
 * OpenReport looks the selected report up again by id, resolves its file path, and copies the
 * database settings from Members into a ShowReport. PassInParameters then turns each of the
 * report's parameter rows into a named value taken from the current filter controls.
 * m_nSelectedReport carries the selected row position across grid reloads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Pelmevia.DataAccess;
using Pelmevia.DataAccess.CommonDataAccess;
using Pelmevia.Generated;
using Pelmevia.DataAccess;
using Pelmevia.Utility;
using Pelmevia.Resources;
using Pelmevia.PelmeviaReportViewer;
using WtListGrid;
using Pelmevia.WtListGridHelper;

namespace Pelmevia.TemplateManager
{
    public partial class FormViewReports : Form
    {
        /// <summary>
        /// Parameter type that RefreshVisibleUI also treats as a request for the From/To date
        /// pickers, alongside the FromDate and ToDate members.
        /// </summary>
        private const int DateRangeParameterType = 18;

        public FormViewReports()
        {
            InitializeComponent();
        }

        private void LoadResources()
        {
            this.toolStripButtonViewReport.Image = WtImages.Reports;
            this.toolStripButtonCancel.Image = WtImages.Done;
            this.toolStripButtonHelp.Image = WtImages.Show_Help;

            this.Icon = WtIcons.Rx_App;
        }

        /// <summary>
        /// Order matters here. LoadReports fills the grid and triggers the selection handler, which
        /// sets up the filters, before the grid options below are applied. The dates are defaulted
        /// to the last seven days only after that. Any failure shows the message, logs it and
        /// closes the dialog. The finally block still hides the progress window and resumes layout.
        /// </summary>
        private void FormViewReports_Load(object sender, EventArgs e)
        {
            try
            {
                LoadResources();
                m_nSelectedReport = 0;

                this.SuspendLayout();
                this.pgress = new Progress();


                this.LoadLanguageStrings();
                this.LoadReports();
                this.LoadNDCs();

                // Default range runs from seven days ago to now; OpenReport refuses to run if a
                // user reverses it.
                this.dtFrom.Value = DateTime.Now.AddDays( -7 );
                this.dtTo.Value = DateTime.Now;

                GridHelper.SetDefaultGridSettings( this.gridEX1 );
                this.gridEX1.FilterMode = Janus.Windows.GridEX.FilterMode.None;
                this.gridEX1.EnableFilter = false;
                this.gridEX1.AutoSizeColumns();
                this.gridEX1.ColumnAutoResize = true;
                this.gridEX1.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                this.gridEX1.AllowGroupingMenu = false;
                this.gridEX1.AllowShowHide = false;
                this.gridEX1.RecordNavigator = false;
                this.gridEX1.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.False;

                // Column 0 holds the report id that OpenReport and the selection handler read
                // through Cells[0]; it stays in the grid but hidden, and column 1 is the visible
                // name.
                gridEX1.RootTable.Columns[1].Caption = "Report Name";
                gridEX1.RootTable.Columns[0].Visible = false;
                
                this.CenterToParent();
                this.pgress.Hide();
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                PelmeviaLogger.Log( WtLogLevel.Error, ex.Message );
                Close();
            }
            finally
            {
                this.pgress.Hide();
                this.ResumeLayout();
            }
        }

        private void LoadLanguageStrings()
        {
            Icon = WtIcons.Rx_App;
            Text = "Reports";
        }

        /// <summary>
        /// A load failure is only logged before the form closes, so the user sees no message from
        /// this path.
        /// </summary>
        private void PopulateGrid( WtSqlResults sqlResults )
        {
            try
            {
                GridHelper.LoadGridWithWtSqlResults( gridEX1, sqlResults );
                this.gridEX1.Refresh();
            }
            catch ( Exception exc )
            {
                PelmeviaLogger.Log( WtLogLevel.Error, exc.ToString() );
                Close();
            }
        }

        /// <summary>
        /// Rebuilds the grid and restores the previously selected row by position. It falls back to
        /// row 0 when the saved position is now past the end. For example, a saved position of 5
        /// with only 3 rows selects row 0. An empty result or any exception shows an error and
        /// closes the dialog.
        /// </summary>
        private void LoadReports()
        {
            try
            {
                this.SuspendLayout();

                int selectedRow = m_nSelectedReport ;  // current row position

                WtSqlResults results = null;
                int nCompany = 3;
                results = ReportRules.GetReports( 1, nCompany ); // report type 1 
                if ( results.RowCount == 0 )
                {
                    MessageBox.Show( "Error Loading Reports.", "Error" );
                    Close();
                }
                else
                {
                    PopulateGrid( results );

                    // Sorting by report_name happens after loading, so positions saved in
                    // m_nSelectedReport refer to the sorted order.
                    InitialGridSetup();

                    gridEX1.RootTable.Columns[0].Visible = false;

                    gridEX1.SelectedItems.Clear();
                    if ( gridEX1.RowCount <= selectedRow )  // > ie. total number of rows
                    {
                        selectedRow = 0;
                    }

                    if ( gridEX1.RowCount > 0 )
                    {
                        gridEX1.SelectedItems.Add( selectedRow );
                        gridEX1.EnsureVisible( selectedRow );
                        // Called directly with null arguments so the filter panel always matches
                        // the row chosen here; the handler ignores both arguments.
                        this.gridEX1_SelectionChanged( null, null );
                    }

                }

            }
            catch ( Exception exc )
            {
                MessageBox.Show( "Error Loading Reports.", "Error" );
                PelmeviaLogger.Log( WtLogLevel.Error, exc.Message );
                Close();
            }
            finally
            {
                this.ResumeLayout();
            }

        }

        /// <summary>
        /// Clears any earlier sort keys first so repeated reloads do not stack sort keys; this
        /// throws if the result set has no report_name column.
        /// </summary>
        private void InitialGridSetup()
        {
            gridEX1.RootTable.SortKeys.Clear();

            Janus.Windows.GridEX.GridEXColumn col = gridEX1.RootTable.Columns["report_name"];
            Janus.Windows.GridEX.GridEXSortKey sort = new Janus.Windows.GridEX.GridEXSortKey( col, Janus.Windows.GridEX.SortOrder.Ascending );
            gridEX1.RootTable.SortKeys.Add( sort );
        }

        /// <summary>
        /// Lays the visible criteria controls out top to bottom at a fixed indent. Each visible
        /// pair advances y by 41 and the group box height becomes y + 16. For example, with only
        /// User and Month visible, the User label sits at 16 and its combo at 33. The Month label
        /// then sits at 57 and its combo at 74. y ends at 98, so the box becomes 114 high.
        /// </summary>
        private void StackFilterControls()
        {
            // Input controls in filter panel should be stacked automatically.   Allignment
            // and spacing should be uniform

            int x = 15;  // indent
            int y = 16;  // start location
            int incY = 17;  // stack control distance

            int iDropDownDistance = 41;

            // Places the criteria box below whichever upper group is shown, checking week span
            // first, then time span, then date range. With none shown it moves up to the top of
            // the reports list.
            if ( this.groupBoxDateTimeRange.Visible == false && this.groupBoxTimeSpan.Visible == false && this.groupBoxWeekSpan.Visible == false )
            {
                this.groupBoxCriteria.Location = new System.Drawing.Point( this.groupBoxCriteria.Location.X, this.groupBoxReports.Location.Y );
            }
            else if ( this.groupBoxWeekSpan.Visible == true )
            {
                this.groupBoxCriteria.Location = new System.Drawing.Point( 270, 149 );
            }
            else if ( this.groupBoxTimeSpan.Visible == true )
            {
                this.groupBoxCriteria.Location = new System.Drawing.Point( 270, 115 );
            }
            else if ( this.groupBoxDateTimeRange.Visible == true )
            {
                this.groupBoxCriteria.Location = new System.Drawing.Point( this.groupBoxCriteria.Location.X, this.groupBoxDateTimeRange.Location.Y + this.groupBoxDateTimeRange.Size.Height + 5 );
            }
            else
            {
                this.groupBoxCriteria.Location = new System.Drawing.Point( this.groupBoxCriteria.Location.X, this.groupBoxTimeSpan.Location.Y + this.groupBoxTimeSpan.Size.Height + 5 );
            }
            

            if ( cboEmployees.Visible )
            {
                lblEmployee.Location = new Point( x, y );
                cboEmployees.Location = new Point( x, y + incY );
                y += iDropDownDistance;
            }

            if ( cboDepartments.Visible )
            {
                lblDepartment.Location = new Point( x, y );
                cboDepartments.Location = new Point( x, y + incY );
                y += iDropDownDistance;
            }

            if ( cboGroups.Visible )
            {
                lblGroup.Location = new Point( x, y );
                cboGroups.Location = new Point( x, y + incY );
                y += iDropDownDistance;
            }

            if ( cboMonth.Visible )
            {
                lblMonth.Location = new Point( x, y );
                cboMonth.Location = new Point( x, y + incY );
                y += iDropDownDistance;
            }

            if ( cboAbsenceCodes.Visible )
            {
                lblAbsenceCode.Location = new Point( x, y );
                cboAbsenceCodes.Location = new Point( x, y + incY );
                y += iDropDownDistance;
            }

            if ( cboNDCNumber.Visible )
            {
                this.lblNDCNumber.Location = new Point( x, y );
                this.cboNDCNumber.Location = new Point( x, y + incY );

                // Focus goes to the NDC combo whenever it is shown, even if other filters are also
                // visible.
                this.cboNDCNumber.Focus();

                y += iDropDownDistance;
            }

            if ( updnPercentage.Visible )
            {
                lblPercentage.Location = new Point( x, y );
                updnPercentage.Location = new Point( x, y + incY );
                y += iDropDownDistance;
            }

            //Resize filter panel to match control stack heights, keeping the controls off the edge
            if ( groupBoxCriteria.Visible )
            {
                groupBoxCriteria.Size = new Size( groupBoxCriteria.Size.Width, ( ( y ) + 16 ) );
            }
        }

        /// <summary>
        /// Report ids with special handling; only Approval is used below, by LoadEmployee to narrow
        /// the user list.
        /// </summary>
        private enum ReportsEnum 
        {
            EmployeeList = 14,
            Approval = 29,
            PrintHistory = 30,
            Packaging = 31
        }

        /// <summary>
        /// Reads the report's parameter rows by name and adds one named value per row to the
        /// viewer, using the control that RefreshVisibleUI showed for that type. Parameter types
        /// with no case here add nothing. Any exception is only logged, so the report still opens
        /// with the values added before the failure.
        /// </summary>
        private void PassInParameters( string sReportName, ShowReport sr )
        {
            try
            {
                WtReports reports = new WtReports();
                reports.AddKeyField( "report_name" );
                reports.ReportName = sReportName;

                if ( reports.Retrieve() )
                {
                    WtReportParameters rptParams = new WtReportParameters();
                    rptParams.AddKeyField( "report_id" );
                    rptParams.ReportId = reports.ReportId;

                    WtReportParameters[] paramArr = rptParams.RetrieveArray();

                    foreach ( WtReportParameters rptP in paramArr )
                    {

                        switch ( rptP.ParameterDatabase )
                        {

                            case (int)WtReportParameters.ParameterTypes.Period:    
                                // Time span indexes 0 to 3 map to A, Y, M and W. The combo also
                                // accepts typed text, which leaves SelectedIndex at -1, so the
                                // default sends A as well.
                                switch ( cboTimeSpan.SelectedIndex )
                                {
                                    case 0: // All
                                        sr.ReportParameters.Add( rptP.ParameterName, "A" );
                                        break;
                                    case 1: // Year
                                        sr.ReportParameters.Add( rptP.ParameterName, "Y" );
                                        break;
                                    case 2: // Month
                                        sr.ReportParameters.Add( rptP.ParameterName, "M" );
                                        break;
                                    case 3: // Week
                                        sr.ReportParameters.Add( rptP.ParameterName, "W" );
                                        break;
                                    default:
                                        sr.ReportParameters.Add( rptP.ParameterName, "A" );
                                        break;
                                }
                                break;        

							case (int)WtReportParameters.ParameterTypes.Employee:
								int nUserId = 0;
								// Index 0 is the "<No selection>" entry with Id -1, but the report
								// receives 0 both for it and for no selection; only a real user
								// passes that user's id.
								if (cboEmployees.SelectedIndex > 0)
								{
									WtDualObject cdoUser = (WtDualObject) cboEmployees.SelectedItem;
									nUserId = cdoUser.Id;
								}
								sr.ReportParameters.Add( rptP.ParameterName, nUserId );
								break;

                            case (int)WtReportParameters.ParameterTypes.NDC:
                                sr.ReportParameters.Add(rptP.ParameterName, this.cboNDCNumber.Text);
                                break;

							case (int)WtReportParameters.ParameterTypes.EndingDate:
                                sr.ReportParameters.Add(rptP.ParameterName, timeEnding.Value.ToShortDateString());
								break;

							case (int)WtReportParameters.ParameterTypes.FromDate:
								// The times are appended to the short date text so the range
								// covers whole days, from midnight of the first day to the last
								// second of the last.
								string sFromDateTime = dtFrom.Value.ToShortDateString() + " 00:00:00";
								sr.ReportParameters.Add( rptP.ParameterName, sFromDateTime );
								break;

							case (int)WtReportParameters.ParameterTypes.ToDate:
								string sToDateTime = dtTo.Value.ToShortDateString() + " 23:59:59";
								sr.ReportParameters.Add( rptP.ParameterName, sToDateTime );
								break;

							case (int)WtReportParameters.ParameterTypes.Weeks:  // Calculate the number weeks between 2 dates start and end dates.   Round up to weeks  
								// Sends the inclusive day count rounded up to whole weeks, never
								// less than 7. For example, from and to on the same day gives 1
								// day, which becomes 7. Nine days apart gives 10 days, 1 week, 7
								// days, and since 7 < 10 the result is 14. Thirteen days apart
								// gives 14, which is already a whole number of weeks.
								int nDays = 1;
								if (dtTo.Value.Date > dtFrom.Value.Date)
								{
									TimeSpan ts = dtTo.Value.Date - dtFrom.Value.Date;
									nDays = ts.Days + 1;  // include the end date
								}
								// make sure duration is 7, 14, 21, 28, etc. days
								int nWeeks = nDays / 7;
								int nDaysOrg = nDays;
								if ( nWeeks < 1)
									nWeeks++;
								nDays = nWeeks * 7;
								if (nDays < nDaysOrg)
									nDays += 7;

								sr.ReportParameters.Add( rptP.ParameterName, nDays );
								break;

                            case (int)WtReportParameters.ParameterTypes.Month:
								// The month list starts with "<All>" at index 0, so the index
								// equals the month number 1 to 12 and 0 means all. With nothing
								// selected the parameter is left out entirely.
								if (cboMonth.SelectedIndex < 0)
                                    break;
                                sr.ReportParameters.Add(rptP.ParameterName, cboMonth.SelectedIndex );
								break;

                            case (int)WtReportParameters.ParameterTypes.WeeksSelect:
                                int nWeeksSelect = 1;
                                sr.ReportParameters.Add(rptP.ParameterName, nWeeksSelect);
                                break;

                            case (int)WtReportParameters.ParameterTypes.WeekStarts:
                                // Parses the read-only week text box with the current culture and
                                // sends it as yyyyMMdd. Empty or unparsable text throws, and the
                                // outer catch logs it.
                                DateTime dtStart = System.Convert.ToDateTime(this.txtWeekStarts.Text);
                                String sDtStart = dtStart.ToString("yyyyMMdd");
                                sr.ReportParameters.Add(rptP.ParameterName, sDtStart);
                                break;
                            case (int)WtReportParameters.ParameterTypes.WeekEnds:
                                DateTime dtEnds = System.Convert.ToDateTime(this.txtWeekEnds.Text);
                                String sDtEnds = dtEnds.ToString("yyyyMMdd");
                                sr.ReportParameters.Add(rptP.ParameterName, sDtEnds);
                                break;
                            case (int)WtReportParameters.ParameterTypes.Percentage:
                                // Convert.ToInt32 rounds the decimal spinner value to the nearest
                                // integer, taking the even one on a tie.
                                sr.ReportParameters.Add(rptP.ParameterName, System.Convert.ToInt32(updnPercentage.Value));
								break;

						}
					}
				}
			}
			catch(Exception e)
			{
				PelmeviaLogger.Log( WtLogLevel.Error, e.Message );
			}
		}

        /// <summary>
        /// Returns the folder containing the executable with a trailing separator and "Reports\"
        /// appended. An exception is logged and leaves whatever path was built so far, possibly the
        /// empty string.
        /// </summary>
        public static string GetReportsDirectoryPath()
        {
            string szReportsPath = "";

            try
            {
                szReportsPath = Application.ExecutablePath.Substring( 0, Application.ExecutablePath.LastIndexOf( Path.DirectorySeparatorChar ) );

                int nLastIndex = Application.ExecutablePath.LastIndexOf( Path.DirectorySeparatorChar );
                if ( nLastIndex != -1 )
                {
                    szReportsPath = Application.ExecutablePath.Substring( 0, nLastIndex + 1 );
                }

                // appending directory name 
                szReportsPath += "Reports\\";
            }
            catch ( Exception ex )
            {
                PelmeviaLogger.Log( WtLogLevel.Error, ex.Message );
            }
            return szReportsPath;
        }

        private void OpenReport()
        {
            try
            {
                if ( this.gridEX1.SelectedItems.Count > 0 )
                {
                    // Control.Visible is false while the parent date-range group is hidden, so
                    // this check only applies to reports that show the range.
                    if ( this.dtFrom.Visible && this.dtTo.Visible && this.dtFrom.Value > this.dtTo.Value )
                    {
                        MessageBox.Show( "After Date occurs before From date",
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        this.dtTo.Focus();
                        return;
                    }

                    String szReportsPath = GetReportsDirectoryPath();
                    WtReports reports = new WtReports();
                    reports.AddKeyField( "report_id" );
                    // Reads the id from hidden column 0; if that cell is not a boxed int, the cast
                    // throws and the outer catch only logs it.
                    reports.ReportId = (int) this.gridEX1.SelectedItems[0].GetRow().Cells[0].Value;
                    if ( reports.Retrieve() )
                    {

                        string strReportPath = reports.ReportFilename;
                        // Only ids below 30 are placed under the reports folder; for other ids
                        // ReportFilename is used exactly as stored, so it has to be a usable path
                        // by itself.
                        if ( reports.ReportId < 30 )
                            strReportPath = szReportsPath + reports.ReportFilename;  // look in directory for template reports

                        FileInfo newFile = new FileInfo( strReportPath );
                        if ( !newFile.Exists )
                        {
                            MessageBox.Show( "Report file not found.\n\n" + newFile.FullName,
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                            // A missing file closes the whole dialog after the warning, not just
                            // this attempt.
                            Close();
                            return;
                        }

                        ShowReport sr = new ShowReport();
                        sr.ShowFilterCheckBox = false;
                        sr.Server = Members.DatabaseServer;
                        sr.Database = Members.DatabaseName;
                        sr.User = Members.DatabaseUser;
                        sr.Password = Members.DatabasePassword;
                        // Cleared before filling so that only this report's parameters, added by
                        // PassInParameters, reach the viewer.
                        sr.ReportParameters.Clear();

                        this.PassInParameters( reports.ReportName, sr );

                        sr.ShowReportViewer( strReportPath );
                    }
                    else
                    {
                        MessageBox.Show( "Error retrieving report" );
                    }
                }
                else
                {
                    MessageBox.Show( "Select a report to view" );
                }
            }
            catch ( Exception exc )
            {
                PelmeviaLogger.Log( WtLogLevel.Error, exc.Message );
            }
        }

        /// <summary>
        /// Hides every filter group and control before RefreshVisibleUI shows the ones the newly
        /// selected report needs, so filters from the previous report never remain visible.
        /// </summary>
        private void DisableAllFilters()
        {
            groupBoxDateTimeRange.Visible = false;
            this.groupBoxTimeSpan.Visible = false;
            this.groupBoxWeekSpan.Visible = false;
            this.groupBoxCriteria.Visible = false;

            groupBoxCriteria.Visible = false;
            lblEmployee.Visible = false;
            cboEmployees.Visible = false;
            lblDepartment.Visible = false;
            cboDepartments.Visible = false;
            lblGroup.Visible = false;
            cboGroups.Visible = false;
            lblMonth.Visible = false;
            cboMonth.Visible = false;
            lblAbsenceCode.Visible = false;
            cboAbsenceCodes.Visible = false;
            lblPercentage.Visible = false;
            updnPercentage.Visible = false;
            lblNDCNumber.Visible = false;
            cboNDCNumber.Visible = false;

        }

        /// <summary>
        /// Shows the controls for one parameter type, and is called once per parameter row of the
        /// selected report. Groups are only ever made visible here, so several rows can share a
        /// group. Types with no case, such as WeeksSelect, show nothing.
        /// </summary>
        private void RefreshVisibleUI( int param )
        {
            switch ( param )
            {
                case (int) WtReportParameters.ParameterTypes.Department:
                    groupBoxCriteria.Visible = true;
                    lblDepartment.Visible = true;
                    cboDepartments.Visible = true;
                    break;

                case (int)WtReportParameters.ParameterTypes.Period:
                    this.groupBoxTimeSpan.Visible = true;
                    break;

                case (int)WtReportParameters.ParameterTypes.Employee:
                    groupBoxCriteria.Visible = true;
                    lblEmployee.Visible = true;
                    cboEmployees.Visible = true;
                    break;

                case (int)WtReportParameters.ParameterTypes.EndingDate:
                    this.groupBoxTimeSpan.Visible = true;
                    break;

                case (int)WtReportParameters.ParameterTypes.FromDate: 
                    this.groupBoxDateTimeRange.Visible = true;
                    break;

                case (int)WtReportParameters.ParameterTypes.NDC:
                    groupBoxCriteria.Visible = true;
                    this.lblNDCNumber.Visible = true;
                    this.cboNDCNumber.Visible = true;
                    break;
                case (int)WtReportParameters.ParameterTypes.ToDate:
					this.groupBoxDateTimeRange.Visible = true;
					break;

				case (int)WtReportParameters.ParameterTypes.Month:
					groupBoxCriteria.Visible = true;
					lblMonth.Visible = true;
					cboMonth.Visible = true;
					break;

                case (int)WtReportParameters.ParameterTypes.WeekStarts:
                    this.groupBoxWeekSpan.Visible = true;
                    // Recomputes the week bounds from the picker's current value as soon as the
                    // week group is shown, without waiting for the user to change the date.
                    weekSelector_ValueChanged(null, null);
                    break;

                case (int)WtReportParameters.ParameterTypes.WeekEnds:
                    this.groupBoxWeekSpan.Visible = true;
                    weekSelector_ValueChanged(null, null);
                    break;


                case (int)WtReportParameters.ParameterTypes.Group:
                    groupBoxCriteria.Visible = true;
                    lblGroup.Visible = true;
                    cboGroups.Visible = true;
                    break;

                case (int)WtReportParameters.ParameterTypes.AbsenceCode:
                    groupBoxCriteria.Visible = true;
                    lblAbsenceCode.Visible = true;
                    cboAbsenceCodes.Visible = true;
                    break;

                case (int)WtReportParameters.ParameterTypes.Percentage:
                    groupBoxCriteria.Visible = true;
                    lblPercentage.Visible = true;
                    updnPercentage.Visible = true;
                    break;

                case DateRangeParameterType:
                    this.groupBoxDateTimeRange.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Escape closes the form with a Cancel result, and F1 is routed to btnHelp_Click. Both
        /// report the key as handled; every other key goes to the base class.
        /// </summary>
        protected override bool ProcessDialogKey( Keys keyData )
		{
			// Handle Escape key as same as clicking cancel button
			bool bProcessingComplete = false;

			if ( keyData == Keys.Escape )
			{	{
					this.DialogResult = DialogResult.Cancel;
					Close();
					bProcessingComplete = true;
				}
			}
			else if ( keyData == Keys.F1 ) //F1 AssociatedHelp
			{
				bProcessingComplete = true;
				btnHelp_Click( null, null );
			}

			if(!bProcessingComplete)
				bProcessingComplete = base.ProcessDialogKey( keyData );

			return bProcessingComplete;
		}

		private void buttonViewReport_Click(object sender, EventArgs e)
		{
            this.OpenReport();
		}

		private void toolStripButton_EditReport_Click(object sender, EventArgs e)
		{
			
		}

		private void toolStripButton_ImportReport_Click(object sender, EventArgs e)
		{
			
		}

		private void chkActiveOnly_CheckedChanged(object sender, EventArgs e)
		{
			LoadReports();
			
		}



        /// <summary>
        /// Fills the NDC list with a blank first entry followed by each distinct, non-empty NDC
        /// number from labels marked editable with record status 1. The blank entry lets the NDC
        /// parameter be sent as an empty string.
        /// </summary>
        private void LoadNDCs()
        {
            WtTemplateLabel ndcs = new WtTemplateLabel();
            ndcs.AddKeyField("editable");
            ndcs.Editable = true;
            ndcs.AddKeyField("record_status");
            ndcs.RecordStatus = 1;

            WtTemplateLabel[] ndcsArr = ndcs.RetrieveArray();

            cboNDCNumber.Items.Clear();
            cboNDCNumber.Items.Add("");

            foreach (WtTemplateLabel p in ndcsArr)
            {
                if (p.NdcNumber != "" && !cboNDCNumber.Items.Contains(p.NdcNumber))
                {
                    cboNDCNumber.Items.Add(p.NdcNumber);
                }
            }
        }

		/// <summary>
		/// Rebuilds the user list for the given report id with a "&lt;No selection&gt;" entry
		/// first, so the count check below always passes and index 0 is always selected. Users are
		/// active users of company 1. For the Approval report, a user is added only if a privilege
		/// row with the approval security code exists for them.
		/// </summary>
		private void LoadEmployee( int nReportId )
		{
			WtUsers wtUsers = new WtUsers();
			wtUsers.AddKeyField( "record_status" );
			wtUsers.RecordStatus = 1;
			wtUsers.AddKeyField( "company_id" );

            WtUsers[] usersArr;

                wtUsers.CompanyId = 1;
                usersArr = wtUsers.RetrieveArray();

			cboEmployees.Items.Clear();

			WtDualObject cdo = new WtDualObject(); // for =ALL
			cdo.Id = -1;
			cdo.Name = "<No selection>";
			cboEmployees.Items.Add(cdo);

			foreach ( WtUsers wtu in usersArr )
			{
				cdo = new WtDualObject();
				cdo.Id = wtu.UserId;
				cdo.Name = wtu.FirstName + " " + wtu.LastName;
				switch ( nReportId )
				{
					case (int) ReportsEnum.Approval :
						WtUserPrivileges up = new WtUserPrivileges();
						up.AddKeyField( "user_id" );
						up.UserId = wtu.UserId;
						up.AddKeyField( "security_code" );
						up.SecurityCode = "approval";
						if ( up.Retrieve( ) )
						{
							cboEmployees.Items.Add( cdo );
						}
						break;

					default:
						cboEmployees.Items.Add( cdo );
						break;
				}

			}
			if ( cboEmployees.Items.Count > 0 )
			{
				cboEmployees.SelectedIndex = 0;
			}

		}

		/// <summary>
		/// Runs on every selection change and also directly from LoadReports. It saves the row
		/// position for later reloads, resets all filters, shows those needed by the report's
		/// parameter rows, and reloads users. It then restacks the criteria panel. Errors are
		/// logged and layout is always resumed.
		/// </summary>
		private void gridEX1_SelectionChanged( object sender, EventArgs e )
		{
			/** Populate the report selection filters based on the current report selectin. **/

			try
            {
                this.SuspendLayout();

                this.DisableAllFilters();

				if ( gridEX1.SelectedItems.Count > 0 )
				{
					// save current row position
					m_nSelectedReport = gridEX1.SelectedItems[0].GetRow().Position;

					int nReport = (int) gridEX1.SelectedItems[0].GetRow().Cells[0].Value;

					WtReports report = new WtReports();
					report.AddKeyField( "report_id" );
					report.ReportId = nReport;

					// If the report row cannot be retrieved, no filters are shown, but the user
					// list is still reloaded and the panel restacked.
					if ( report.Retrieve() )
					{
						WtReportParameters rptParams = new WtReportParameters();
						rptParams.AddKeyField( "report_id" );
						rptParams.ReportId = report.ReportId;

						WtReportParameters[] paramArr = rptParams.RetrieveArray();

						foreach ( WtReportParameters rptP in paramArr )
						{
							RefreshVisibleUI( rptP.ParameterDatabase );
						}
					}
					LoadEmployee( nReport );
					StackFilterControls( );
				}
			}
			catch ( Exception exc )
			{
				PelmeviaLogger.Log( WtLogLevel.Error, exc.Message );
			}
            finally
            {
                this.ResumeLayout();
            }
		}

        /// <summary>
        /// Finds the Sunday-to-Saturday week that contains the picked date and shows its first and
        /// last day in the week text boxes PassInParameters reads. For example, a
        /// Wednesday gives a start three days earlier and an end three days later, and a Sunday
        /// gives itself through six days later.
        /// </summary>
        private void weekSelector_ValueChanged(object sender, EventArgs e)
        {
            DateTime dtValue = this.weekSelector.Value;
            DateTime dtStart = dtValue;
            DateTime dtEnds = dtValue;
            switch ( dtValue.DayOfWeek) // get day of week selected
           {
               case DayOfWeek.Friday:
                   dtStart = dtStart.AddDays(-5);
                   dtEnds = dtEnds.AddDays(1);
                   break;
               case DayOfWeek.Monday:
                   dtStart = dtStart.AddDays(-1);     
                   dtEnds = dtEnds.AddDays(5);           
                   break;
               case DayOfWeek.Saturday:
                   dtStart = dtStart.AddDays(-6);  
                   dtEnds = dtEnds.AddDays(0);      
                   break;
               case DayOfWeek.Sunday:
                   dtStart = dtStart.AddDays(0);  
                   dtEnds = dtEnds.AddDays(6);      
                   break;
               case DayOfWeek.Thursday:
                   dtStart = dtStart.AddDays(-4);
                   dtEnds = dtEnds.AddDays(2);      
                   break;
               case DayOfWeek.Tuesday:
                   dtStart = dtStart.AddDays(-2);   
                   dtEnds = dtEnds.AddDays(4);           
                   break;
               case DayOfWeek.Wednesday:
                   dtStart = dtStart.AddDays(-3);    
                   dtEnds = dtEnds.AddDays(3);          
                   break;
            }
            this.txtWeekStarts.Text = dtStart.ToShortDateString();
            this.txtWeekEnds.Text = dtEnds.ToShortDateString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripButton_DeleteReport_Click(object sender, EventArgs e)
        {
        
        }

        private void chkActiveOnly_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Double-clicking a row opens the report the same way as the toolbar button; OpenReport
        /// already catches and logs its own errors.
        /// </summary>
        private void gridEX1_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
        {
            try
            {  
                this.OpenReport();
            }
            catch (Exception exc)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, exc.Message);
            }
        }

        private void toolStripButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Routes the toolbar button through the same handler as the form's HelpRequested event, so
        /// both open the same help page.
        /// </summary>
        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            this.FormViewReports_HelpRequested(null, null);
        }

        private void FormViewReports_HelpRequested(object sender, HelpEventArgs hlpevent)
        {  
            HelpForm.ShowHide( "View_Reports_Screen.htm", this );
        }

        private void toolStripButtonViewReport_Click(object sender, EventArgs e)
        {
            this.OpenReport();
        }
    }
}
