/*
 * Gathers database login, ten formula filter strings and a parameter table through properties.
 * ShowReportViewer resolves a report path, by file dialog when the path is empty, and copies every
 * setting into a modal ReportViewer form. SetConnectionInfo points each table of a loaded report
 * at one server and database, rewrites qualified table locations and retries up to three passes
 * when a rewrite throws. SetConnectionInfo4SubReports finds every subreport object and runs
 * SetConnectionInfo on it. InitializeDatabase builds a SQL Server connection string for
 * WtDbConnectionMgr and logs it with the password masked. Settings are plain fields with no
 * validation and are read only when a method runs.
 */
using System;
using System.Windows.Forms;
using Pelmevia.DataAccess;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;

using System.IO;
using Pelmevia.Utility;
using System.Collections;
using CrystalDecisions.Shared;

namespace Pelmevia.PelmeviaReportViewer{
    /// <summary>
    /// This is the main class for Report Viewer
    /// </summary>
    public class ShowReport
    {
        /// <summary>
        /// Forwarded as ReportViewer.ShowFilter; it stays true unless a caller turns it off.
        /// </summary>
        private bool m_bShowFilterCheckBox = true;
        private string m_strUser="";
        private string m_strPassword="";
        private string m_strDatabase = "";
        private string m_strServer = "";
        /// <summary>
        /// Login mode flag. InitializeDatabase uses SSPI only for the exact text "YES", while
        /// SetConnectionInfo uses integrated security for anything other than the exact text "NO".
        /// A value such as "yes" therefore counts as a SQL login in one and as integrated in the
        /// other. It has no property and is passed to the viewer as it stands.
        /// </summary>
        private string m_strIntegrated = "NO";
        /// <summary>
        /// Ten independent filter slots, empty by default. Each is handed to the viewer property
        /// with the same number, and none is combined or checked here.
        /// </summary>
        private string m_strFormulaFilter0 = "";
        private string m_strFormulaFilter1="";
        private string m_strFormulaFilter2="";
        private string m_strFormulaFilter3="";
        private string m_strFormulaFilter4="";
        private string m_strFormulaFilter5="";
        private string m_strFormulaFilter6="";
        private string m_strFormulaFilter7="";
        private string m_strFormulaFilter8="";
        private string m_strFormulaFilter9="";
        /// <summary>
        /// Starts empty and is given to the viewer as the same Hashtable instance. Replacing it
        /// through the ReportParameters setter, including with null, changes what the next
        /// ShowReportViewer call passes.
        /// </summary>
        private System.Collections.Hashtable m_htParameters=new Hashtable();

        /// <summary>
        /// Gets or sets the formula filter0.
        /// </summary>
        /// <value>The formula filter0.</value>
        public string FormulaFilter0
        {
            get
            {
                return m_strFormulaFilter0;
            }
            set
            {
                m_strFormulaFilter0=value;
            }
        }
        /// <summary>
        /// Gets or sets the formula filter1.
        /// </summary>
        /// <value>The formula filter1.</value>
        public string FormulaFilter1
        {
            get
            {
                return m_strFormulaFilter1;
            }
            set
            {
                m_strFormulaFilter1=value;
            }
        }

        /// <summary>
        /// Gets or sets the formula filter2.
        /// </summary>
        /// <value>The formula filter2.</value>
        public string FormulaFilter2
        {
            get
            {
                return m_strFormulaFilter2;
            }
            set
            {
                m_strFormulaFilter2=value;
            }
        }

        /// <summary>
        /// Gets or sets the formula filter3.
        /// </summary>
        /// <value>The formula filter3.</value>
        public string FormulaFilter3
        {
            get
            {
                return m_strFormulaFilter3;
            }
            set
            {
                m_strFormulaFilter3=value;
            }
        }
        /// <summary>
        /// Gets or sets the formula filter4.
        /// </summary>
        /// <value>The formula filter4.</value>
        public string FormulaFilter4
        {
            get
            {
                return m_strFormulaFilter4;
            }
            set
            {
                m_strFormulaFilter4=value;
            }
        }
        /// <summary>
        /// Gets or sets the formula filter5.
        /// </summary>
        /// <value>The formula filter5.</value>
        public string FormulaFilter5
        {
            get
            {
                return m_strFormulaFilter5;
            }
            set
            {
                m_strFormulaFilter5=value;
            }
        }
        /// <summary>
        /// Gets or sets the formula filter6.
        /// </summary>
        /// <value>The formula filter6.</value>
        public string FormulaFilter6
        {
            get
            {
                return m_strFormulaFilter6;
            }
            set
            {
                m_strFormulaFilter6=value;
            }
        }
        /// <summary>
        /// Gets or sets the formula filter7.
        /// </summary>
        /// <value>The formula filter7.</value>
        public string FormulaFilter7
        {
            get
            {
                return m_strFormulaFilter7;
            }
            set
            {
                m_strFormulaFilter7=value;
            }
        }
        /// <summary>
        /// Gets or sets the formula filter8.
        /// </summary>
        /// <value>The formula filter8.</value>
        public string FormulaFilter8
        {
            get
            {
                return m_strFormulaFilter8;
            }
            set
            {
                m_strFormulaFilter8=value;
            }
        }
        /// <summary>
        /// Gets or sets the formula filter9.
        /// </summary>
        /// <value>The formula filter9.</value>
        public string FormulaFilter9
        {
            get
            {
                return m_strFormulaFilter9;
            }
            set
            {
                m_strFormulaFilter9=value;
            }
        }
		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
        public string Password
        {
            get
            {
                return m_strPassword;
            }
            set
            {
                m_strPassword=value;
            }
        }
		/// <summary>
		/// Gets or sets the database.
		/// </summary>
		/// <value>The database.</value>
        public string Database
        {
            get
            {
                return m_strDatabase;
            }
            set
            {
                m_strDatabase=value;
            }
        }
		/// <summary>
		/// Gets or sets the server.
		/// </summary>
		/// <value>The server.</value>
        public string Server
        {
            get
            {
                return m_strServer;
            }
            set
            {
                m_strServer=value;
            }
        }
		/// <summary>
		/// Gets or sets a value indicating whether [show filter check box].
		/// </summary>
		/// <value><c>true</c> if [show filter check box]; otherwise, <c>false</c>.</value>
        public bool ShowFilterCheckBox
        {
            get
            {
                return m_bShowFilterCheckBox;
            }
            set
            {
                m_bShowFilterCheckBox=value;
            }
        }
		/// <summary>
		/// Gets or sets the user.
		/// </summary>
		/// <value>The user.</value>
        public string User
        {
            get
            {
                return m_strUser;
            }
            set
            {
                m_strUser=value;
            }
        }
		/// <summary>
		/// Gets or sets the report parameters.
		/// </summary>
		/// <value>The report parameters.</value>
        public Hashtable ReportParameters
        {
            get
            {
                return m_htParameters;
            }
            set
            {
                m_htParameters=value;
            }
        }
		/// <summary>
		/// Shows the report viewer.
		/// </summary>
		/// <param name="sReportFileName">Name of the s report file.</param>
        public void ShowReportViewer(string sReportFileName)
        {
            try
            {
                // Only the exact empty string opens the file dialog. A null name skips the dialog
                // and then fails at the Length check below, which the catch turns into a message
                // box.
                if (sReportFileName=="")
                {
                    OpenFileDialog OpenFileDialog1=new OpenFileDialog();
                    OpenFileDialog1.CheckFileExists=true;
                    OpenFileDialog1.CheckPathExists=true;
                    OpenFileDialog1.DefaultExt=".rpt";
                    OpenFileDialog1.Filter="Report files (*.rpt)|*.rpt";
                    OpenFileDialog1.Title="Browse";
                    DialogResult dlgResult=OpenFileDialog1.ShowDialog();
                    if (dlgResult==DialogResult.OK)
                    {
                        sReportFileName=OpenFileDialog1.FileName;
                    }
                    else
                    {
                        // On cancel the name stays empty, so the Length check below ends the call
                        // without showing anything.
                        sReportFileName="";
                    }
                }

                if (sReportFileName.Length>0)
                {
                    FileInfo ReportInfo=new FileInfo(sReportFileName);
                    // A path that does not exist is passed over silently: no viewer and no
                    // message.
                    if (ReportInfo.Exists)
                    {
                        // The wait cursor covers building the form and is restored only after the
                        // modal viewer returns.
                        Cursor.Current=Cursors.WaitCursor;
                        ReportViewer frmReportViewer=new ReportViewer();
                        // The path string itself is handed over as the report source.
                        frmReportViewer.ReportSource=sReportFileName;
                        frmReportViewer.ShowFilter=m_bShowFilterCheckBox;
                        frmReportViewer.User=m_strUser;
                        frmReportViewer.Password=m_strPassword;
                        frmReportViewer.Database=m_strDatabase;
                        frmReportViewer.Server=m_strServer;
                        frmReportViewer.Integrated=m_strIntegrated;
						// Passes the property, which returns the same Hashtable as m_htParameters.
						frmReportViewer.ReportParameters=ReportParameters;
                        frmReportViewer.FormulaFilter0=m_strFormulaFilter0;
                        frmReportViewer.FormulaFilter1=m_strFormulaFilter1;
                        frmReportViewer.FormulaFilter2=m_strFormulaFilter2;
                        frmReportViewer.FormulaFilter3=m_strFormulaFilter3;
                        frmReportViewer.FormulaFilter4=m_strFormulaFilter4;
                        frmReportViewer.FormulaFilter5=m_strFormulaFilter5;
                        frmReportViewer.FormulaFilter6=m_strFormulaFilter6;
                        frmReportViewer.FormulaFilter7=m_strFormulaFilter7;
                        frmReportViewer.FormulaFilter8=m_strFormulaFilter8;
                        frmReportViewer.FormulaFilter9=m_strFormulaFilter9;
                        // ShowDialog returns only when the user closes the viewer. Close and
                        // Dispose then release the form and its controls before the cursor is
                        // reset.
                        frmReportViewer.ShowDialog();
                        frmReportViewer.Close();
                        frmReportViewer.Dispose();
                        Cursor.Current=Cursors.Default;
                    }
                }
            }
            catch(Exception exc)
            {
                // Any exception from the dialog, the file check or the viewer ends the call here
                // with only its message shown, and the cursor reset above is then skipped.
                MessageBox.Show(exc.Message);
            }
        }
		/// <summary>
		/// Initializes the database.
		/// </summary>
	    private void InitializeDatabase() 
		{
			// Appended in place of user id and password when Windows authentication is chosen.
			string IntegratedLogon="Integrated Security=SSPI;";
			
			// The connection always opens against master, and the target database is handed to
			// WtDbConnectionMgr separately below. With server "SRV1" the string begins "data
			// source=SRV1;initial catalog=master;".
			string connStr="data source="+ 
				this.m_strServer+ ";"+ 
				"initial catalog=master;"+ 
				"persist security info=False;"+
				"workstation id=Report Station;packet size=4096;";
				
			// Only the exact, case-sensitive "YES" selects SSPI. Any other value, including "NO",
			// appends a SQL login built from the user and password fields.
			if (m_strIntegrated.Equals("YES"))
			{
				connStr += IntegratedLogon;
			}	
			else
			{
				connStr += "user id=" + this.m_strUser;
				connStr += ";pwd=" + m_strPassword + ";";
			}
			WtDbConnectionMgr.ConnectionString = connStr;
			// An empty database name leaves WtDbConnectionMgr.DatabaseName as it was.
			if (this.m_strDatabase.Length > 0)
			{
				WtDbConnectionMgr.DatabaseName = this.m_strDatabase ;
			}

			// Reads the string back from the manager, so the masking works on what the manager
			// actually holds.
			string logConnStr = WtDbConnectionMgr.ConnectionString;
			// Masks the password before logging: everything from ";pwd=" on is cut and replaced,
			// so "...;user id=sa;pwd=abc;" is logged as "...;user id=sa;pwd=****;". An integrated
			// string has no ";pwd=", gives -1 and is logged unchanged. The null check keeps
			// IndexOf from being called on null.
			int pwdIndex = logConnStr == null ? -1 : logConnStr.IndexOf(";pwd=");
			if (pwdIndex >= 0)
			{
				logConnStr = logConnStr.Substring(0, pwdIndex) + ";pwd=****;";
			}
			PelmeviaLogger.Log(WtLogLevel.DEBUG, logConnStr);
			PelmeviaLogger.Log(WtLogLevel.DEBUG, WtDbConnectionMgr.DatabaseName);
			PelmeviaLogger.Log(WtLogLevel.DEBUG, WtDbConnectionMgr.SetAnsiWarningOn.ToString());
		}
		/// <summary>
		/// Sets the connection info.
		/// </summary>
		/// <param name="Report">The report.</param>
		/// <param name="m_strServer">The m_str server.</param>
		/// <param name="m_strDatabase">The m_str database.</param>
		/// <param name="m_strUser">The m_str user.</param>
		/// <param name="m_strPassword">The m_str password.</param>
		/// <param name="m_strIntegrated">The m_str integrated.</param>
		public static void SetConnectionInfo(ReportDocument Report,string m_strServer, string m_strDatabase,string m_strUser, string m_strPassword,string m_strIntegrated)
		{
			// Declared outside the try so the finally block can reuse the variable while logging.
			TableLogOnInfo logOnInfo=new TableLogOnInfo() ;
			try
			{
				bool bProblema=false;
				// Pass counter for the retry loop; it is logged as 0 before the first pass.
				int k=0; 
				PelmeviaLogger.Log(WtLogLevel.DEBUG, "Loop Number kk: "+k.ToString());
				// Each pass counts k up, and the loop repeats only while k is below 3 and the last
				// reverse pass flagged an error, so there are at most three passes. Trace: a
				// forward failure on pass 1 clears the flag, runs the reverse pass, and only if
				// that also throws does pass 2 start.
				do
				{
					bProblema=false;
					k++;
          
					for (int i=0;i<Report.Database.Tables.Count; i++)
					{
						// Takes the table's current log-on details, edits their ConnectionInfo in
						// place and pushes them back with ApplyLogOnInfo below.
						logOnInfo=Report.Database.Tables[i].LogOnInfo;
						ConnectionInfo connectInfo=logOnInfo.ConnectionInfo;

						connectInfo.DatabaseName = m_strDatabase;
						connectInfo.ServerName=m_strServer;
						// Anything other than the exact "NO" switches to integrated security and
						// blanks user and password, so the given credentials are ignored.
						if (m_strIntegrated!="NO")
						{
							connectInfo.IntegratedSecurity=true;
							connectInfo.UserID="";
							connectInfo.Password="";
						}
						else
						{
							connectInfo.IntegratedSecurity=false;
							connectInfo.UserID=m_strUser;
							connectInfo.Password=m_strPassword;
						}
						// Ties the log-on info to this table by name before it is applied.
						logOnInfo.TableName=Report.Database.Tables[i].Name;
						PelmeviaLogger.Log(WtLogLevel.DEBUG, "1 logOnInfo.TableName: "+logOnInfo.TableName.ToString());
						Report.Database.Tables[i].ApplyLogOnInfo(logOnInfo) ; 
						try
						{
							// Only a location with a dot after its first character is rewritten:
							// the part after the last dot is kept and prefixed with the trimmed
							// database and ".dbo.". With database " Sales ", the location
							// "Old.dbo.Orders" becomes "Sales.dbo.Orders", while "Orders" and
							// ".Orders" are left as they are.
							if (Report.Database.Tables[i].Location.IndexOf(".") > 0)
							{
								Report.Database.Tables[i].Location= m_strDatabase.Trim() + ".dbo." + 
									Report.Database.Tables[i].Location.Substring(Report.Database.Tables[i].Location.LastIndexOf(".")+1);
							}
							else
							{
								// Writes the unchanged location back; an exception here counts the
								// same as a failed rewrite.
								Report.Database.Tables[i].Location= Report.Database.Tables[i].Location;
							}
							PelmeviaLogger.Log(WtLogLevel.DEBUG, "1 Report.Database.Tables[i].Location: "+i.ToString()+"  "+Report.Database.Tables[i].Location);
						}
						catch (Exception)
						{
							// A failure on one table does not stop the pass; the flag only decides
							// whether the reverse pass runs.
							bProblema=true;
						}
					}

					if (bProblema)
					{
						// Cleared so that only errors in the reverse pass below can cause another
						// outer pass.
						bProblema=!bProblema;
						PelmeviaLogger.Log(WtLogLevel.DEBUG, "2-Server: "+m_strServer);
						PelmeviaLogger.Log(WtLogLevel.DEBUG, "2-Database: "+m_strDatabase);
						PelmeviaLogger.Log(WtLogLevel.DEBUG, "2-Integrated Security: "+m_strIntegrated);

						// Second attempt, walking the tables from last to first. Unlike the
						// forward pass it never sets IntegratedSecurity, and it always assigns the
						// given user and password whatever the integrated flag says.
						for (int i=Report.Database.Tables.Count-1;i>=0;i--)
						{
							logOnInfo=Report.Database.Tables[i].LogOnInfo;
							ConnectionInfo connectInfo=logOnInfo.ConnectionInfo;

							connectInfo.DatabaseName = m_strDatabase;
							connectInfo.ServerName=m_strServer;
							connectInfo.UserID=m_strUser;
							connectInfo.Password=m_strPassword;
							logOnInfo.TableName=Report.Database.Tables[i].Name;
							PelmeviaLogger.Log(WtLogLevel.DEBUG, "2 logOnInfo.TableName: "+logOnInfo.TableName.ToString());
							Report.Database.Tables[i].ApplyLogOnInfo(logOnInfo) ;
							try
							{
								if (Report.Database.Tables[i].Location.IndexOf(".") > 0)
								{
									Report.Database.Tables[i].Location= m_strDatabase.Trim()+ ".dbo." + 
										Report.Database.Tables[i].Location.Substring(Report.Database.Tables[i].Location.LastIndexOf(".")+1);
								}
								else
								{
									Report.Database.Tables[i].Location= Report.Database.Tables[i].Location;
								}
								PelmeviaLogger.Log(WtLogLevel.DEBUG, "2 Report.Database.Tables[i].Location: "+i.ToString()+"  "+Report.Database.Tables[i].Location);
							
							}
							catch (Exception)
							{
								// Only this flag keeps the outer loop going.
								bProblema=true;
							}

						}
					}
				}while ((k<3)&& bProblema!=false);

			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs after success, after three failing passes, or after an error swallowed by
				// the empty catch. It logs each table's final server, database, user and location;
				// the password is never written to the log.
				for (int i=Report.Database.Tables.Count-1;i>=0;i--)
				{
					logOnInfo=Report.Database.Tables[i].LogOnInfo;
					ConnectionInfo connectInfo=logOnInfo.ConnectionInfo;
					PelmeviaLogger.Log(WtLogLevel.DEBUG, "Table "+i.ToString()+" Info:");
					PelmeviaLogger.Log(WtLogLevel.DEBUG, "3 logOnInfo.TableName: "+logOnInfo.TableName.ToString()) ; 
					PelmeviaLogger.Log(WtLogLevel.DEBUG, "3-Server: "+connectInfo.ServerName) ;
					PelmeviaLogger.Log(WtLogLevel.DEBUG, "3-Database: "+connectInfo.DatabaseName) ;
					PelmeviaLogger.Log(WtLogLevel.DEBUG, "3-User ID: "+connectInfo.UserID) ;
					PelmeviaLogger.Log(WtLogLevel.DEBUG, "3 Report.Database.Tables[i].Location: "+i.ToString()+"  "+Report.Database.Tables[i].Location);	
				}
			}
		}
	
		/// <summary>
		/// Sets the connection info4 sub reports.
		/// </summary>
		/// <param name="crReport">The cr report.</param>
		/// <param name="m_strServer">The m_str server.</param>
		/// <param name="m_strDatabase">The m_str database.</param>
		/// <param name="m_strUser">The m_str user.</param>
		/// <param name="m_strPassword">The m_str password.</param>
		/// <param name="m_strIntegrated">The m_str integrated.</param>
		public static void SetConnectionInfo4SubReports(ReportDocument crReport, string m_strServer, string m_strDatabase,string m_strUser, string m_strPassword,string m_strIntegrated)
		{
			CrystalDecisions.CrystalReports.Engine.Section section1;
			CrystalDecisions.CrystalReports.Engine.ReportObject reportObject;
			string subRepName= "";
			CrystalDecisions.CrystalReports.Engine.SubreportObject subReport;
			// Stays null until the first subreport is opened, and is never used if the report
			// has none.
			ReportDocument subRepDoc=null;
			// Visits every object in every section, so subreports anywhere in the layout are
			// found.
			for (int n =0; n < crReport.ReportDefinition.Sections.Count; n++) 
			{
				section1 = crReport.ReportDefinition.Sections[n];
				for (int i = 0; i < section1.ReportObjects.Count; i++)
				{
					reportObject = section1.ReportObjects[i];
					// Only subreport objects matter; every other object kind is skipped.
					if (reportObject.Kind == ReportObjectKind.SubreportObject)
					{
						subReport = (CrystalDecisions.CrystalReports.Engine.SubreportObject)reportObject;
						subRepName = subReport.SubreportName;
						// Opens the embedded subreport by the name stored on its object, giving a
						// ReportDocument whose own tables can be re-pointed.
						subRepDoc = crReport.OpenSubreport(subRepName);
						// Each subreport gets the same settings through SetConnectionInfo. The
						// main report's own tables are not touched here, so callers run
						// SetConnectionInfo on it as well. Subreports are not searched for further
						// subreports.
						SetConnectionInfo(subRepDoc,m_strServer, m_strDatabase, m_strUser, m_strPassword,m_strIntegrated);
					}
				}
			}
		}
    }

}
