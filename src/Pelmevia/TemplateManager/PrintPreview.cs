/*
 * Hosts the label-printing ActiveX control and runs one print or preview job inside a single
 * database transaction. The caller sets the drug, reprint, order, start position and reject
 * properties, then calls Preview or PrintNoPreview. Print opens a connection and a ReadCommitted
 * transaction, records the print through DrugRules within it, then hands the label file, printer
 * and temp print id to the control. The transaction is committed only once printing completes and
 * is rolled back on any failure, and closing the form closes the connection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Data.SqlClient;
using Pelmevia.Utility;
using Pelmevia.DataAccess;
using Pelmevia.Security;
using Pelmevia.Resources;
using Pelmevia.Generated;
using Microsoft.Win32;

namespace Pelmevia.TemplateManager
{
    public class PrintPreview : System.Windows.Forms.Form
    {
        private int m_nDrugId;
        private bool m_bPreview;
        private bool m_bReprint;
        private int m_nInPrintId;
        /// <summary>
        /// Connection and transaction are fields because Print begins the transaction but, for a
        /// preview, the control's event handlers end it later; FormClosing closes the connection.
        /// </summary>
        private SqlConnection m_sqlConn;
        private SqlTransaction m_sqlTran;
        private WtTemplateLabel m_dbSerialDrug;
        private int m_nOrder;

        /// <summary>
        /// Start row and column default to 1 and reach OpenLabFile as strings.
        /// </summary>
        private int m_nStartRow = 1;

        private int m_nStartColumn = 1;
        private bool m_bRejectOnReprint;
        private WtPrintHistory m_printHistory;
        private System.ComponentModel.IContainer components;

        public int propDrugId
        {
            get { return m_nDrugId;}
            set { m_nDrugId = value;}
        }

        public bool propReprint
        {
            get { return m_bReprint; }
            set { m_bReprint = value; }
        }

        public int propInPrintId
        {
            get { return m_nInPrintId; }
            set { m_nInPrintId = value; }
        }
        
        public WtTemplateLabel propSerialDrug
        {
            get { return m_dbSerialDrug; }
            set { m_dbSerialDrug = value; }
        }
        
        public int propOrder
        {
            get { return m_nOrder; }
            set { m_nOrder = value;}
        }

        public int propStartRow
        {
            get { return m_nStartRow; }
            set { m_nStartRow = value;}
        }

        public int propStartColumn
        {
            get { return m_nStartColumn; }
            set { m_nStartColumn = value;}
        }

        public bool propRejectOnReprint
        {
            get { return m_bRejectOnReprint; }
            set { m_bRejectOnReprint = value;}
        }

        /// <summary>
        /// This history is passed to DrugRules.RejectPrint, which runs only when
        /// propRejectOnReprint is set and the history is not null.
        /// </summary>
        public WtPrintHistory propRejectPrint
        {
            get { return m_printHistory; }
            set { m_printHistory = value; }
        }
        public PrintPreview()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void PrintPreview_Load(object sender, System.EventArgs e)
        {
            this.Text = "Print Preview";
        }

        /// <summary>
        /// Print with the control's preview visible; Print itself opens this form modally once the
        /// label file has loaded.
        /// </summary>
        public void Preview()
        {
            m_bPreview = true;
            Print();
        }

        public void PrintNoPreview()
        {
            m_bPreview = false;
            Print();
            if (this.DialogResult != DialogResult.Abort)
                this.DialogResult = DialogResult.OK;
            Close();
        }

        private void Print()
        {
           
            m_sqlConn = WtDbConnectionMgr.GetSqlConnection();
            m_sqlTran = m_sqlConn.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);

          

            try
            {
                //Create the labeler log directory... if it doesn't exist
                String LabelerDirectory = Application.LocalUserAppDataPath;
                // The per-user data path is cut just past the 26-character name plus one more
                // character, normally the separator: "...\PelmeviaLabeler db Tracker\a\b" becomes
                // "...\PelmeviaLabeler db Tracker\". Paths without the name are used whole.
                int index = LabelerDirectory.IndexOf("PelmeviaLabeler db Tracker", 0);
                if (index > 0)
                {
                    LabelerDirectory = LabelerDirectory.Substring(0, index + 27);
                }
                if (!System.IO.Directory.Exists(LabelerDirectory))
                {
                    System.IO.Directory.CreateDirectory(@LabelerDirectory);
                    DirectorySecurity sec = new DirectorySecurity();
                    // ContainerInherit and ObjectInherit with InheritOnly make the rule apply to
                    // subfolders and files created inside the new folder rather than to the folder
                    // itself. The folder is the user's own, so the rule is for this user alone.
                    FileSystemAccessRule accRule = new FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().Name, FileSystemRights.FullControl,
                                                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                                    PropagationFlags.InheritOnly, AccessControlType.Allow);
                    sec.SetAccessRule(accRule);
                    System.IO.Directory.SetAccessControl(@LabelerDirectory, sec);
                }

                LabelerPreview.SetupLabelerDllLogPath(ref LabelerDirectory);
                // DrugRules.Print works inside this transaction and returns zero or less on
                // failure. The reject step runs only after a successful print and replaces its
                // result, so a failed reject rolls back the print record too.
                int returnValue = DrugRules.Print(propDrugId, propReprint, propInPrintId, propSerialDrug, propOrder, propStartRow, propStartColumn, m_sqlConn, m_sqlTran);
                if (returnValue > 0 && propRejectOnReprint && propRejectPrint != null)
                {
                    returnValue = DrugRules.RejectPrint(propRejectPrint, m_sqlConn, m_sqlTran);
                }
                if (returnValue <= 0)
                {
                    m_sqlTran.Rollback();
                    PelmeviaLogger.Log(WtLogLevel.ERROR, "Failed in the DrugRules.Print()");
                    this.DialogResult = DialogResult.Abort;
                    Close();
                }
                else
                {
                    // The file path, printer and temp id are read from DrugRules only after its
                    // Print has succeeded. The temp id goes to the control as the value of the
                    // temp_print_id key.
                    String Report = WtLabeler.GetLabelFilePath(DrugRules.m_sLabelFile);
                    String Printer = DrugRules.m_sPrinter;
                    String Key1 = "temp_print_id";
                    String Value1 = DrugRules.m_sTempId;
                    // OpenLabFile takes every argument by ref, so even the unused key/value pairs
                    // and the numeric settings must sit in string locals.
                    String Key2 = "";
                    String Value2  = "";
                    String Key3 = "";
                    String Value3 = "";

                    
                    String m_sStartRow = this.propStartRow.ToString();
                    String m_sStartColumn = this.propStartColumn.ToString();
                    String m_sOrder = this.propOrder.ToString();

                    LabelerPreview.ShowPreview  = 0;
                    if (m_bPreview)
                        LabelerPreview.ShowPreview = 1;
                    
                    int returnvalue = LabelerPreview.OpenLabFile(ref Report, ref Printer, ref m_sStartRow, ref m_sStartColumn, ref m_sOrder, ref Key1, ref Value1, ref Key2, 
                                                                                ref Value2, ref Key3, ref Value3);
                    

                    // A loaded preview is shown modally, and the transaction stays open until the
                    // control raises PrintingDone, PrintingFailed or Failing. A load failure rolls
                    // back and aborts. Without preview, a reprint commits here unless the
                    // control's events have already ended the transaction (its Connection is then
                    // null), while any other print leaves the commit to PrintingDone.
                    if (returnvalue > 0 && m_bPreview)
                    {
                        this.ShowDialog();
                        m_bPreview = false;
                    }
                    else if (returnvalue <= 0)
                    {
                        PelmeviaLogger.Log(WtLogLevel.ERROR, "Failed to load Print Preview. " + returnvalue.ToString());
                        MessageBox.Show("Failed to load the Print Preview. ");
                        m_sqlTran.Rollback();
                        this.DialogResult = DialogResult.Abort;
                        Close();
                    }
                    else if (m_bReprint && m_sqlTran.Connection != null)
                    {
                        m_sqlTran.Commit();
                        this.DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
            
            catch (Exception er)
            {
                // Any exception after the transaction began, from folder setup to OpenLabFile,
                // rolls it back and closes the form with Abort.
                PelmeviaLogger.Log(WtLogLevel.ERROR, "Failed to load Print Preview: " + er.Message);
                MessageBox.Show("Exception trying to load the Print Preview: " + er.Message);
                m_sqlTran.Rollback();
                this.DialogResult = DialogResult.Abort;
                Close();
            }
             
         }

        private void PrintPreview_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            HelpForm.ShowHide("Preview.htm", this);
        }

        private void PrintPreview_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_sqlConn != null)
            {
                m_sqlConn.Close();
            }
        }

        /// <summary>
        /// The user closed the control, so the form closes with Cancel; no commit or rollback
        /// happens here.
        /// </summary>
        private void axprintPreview1_Closing(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void axprintPreview1_Failing(object sender, EventArgs e)
        {
            // change the cursor from hour glass
            this.Cursor = Cursors.Default;

            PelmeviaLogger.Log(WtLogLevel.ERROR, "Failed to Print (Failing): check labeler log file for reason.");
            m_sqlTran.Rollback();
            this.DialogResult = DialogResult.Abort;
            Close();
        }

        private void axprintPreview1_PrintingStart(object sender, EventArgs e)
        {
            // change the cursor to hour glass
            this.Cursor = Cursors.WaitCursor;
        }   

        /// <summary>
        /// Rolls back and, like Failing, closes the form with Abort.
        /// </summary>
        private void axprintPreview1_PrintingFailed(object sender, EventArgs e)
        {
            PelmeviaLogger.Log(WtLogLevel.ERROR, "Failed to Print: check labeler log file for reason.");

            // change the cursor from hour glass
            this.Cursor = Cursors.Default;
            m_sqlTran.Rollback();
            this.DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// The only commit for a previewed print or for a print that is not a reprint; the form
        /// then closes with OK.
        /// </summary>
        private void axprintPreview1_PrintingDone(object sender, EventArgs e)
        {
            // change the cursor from hour glass
            this.Cursor = Cursors.Default;
            m_sqlTran.Commit();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Close() on a form that was never shown (a print without preview) disposes it
                // without FormClosing, so the connection is closed here as well.
                if (m_sqlConn != null)
                {
                    m_sqlConn.Close();
                }
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreview));
            this.LabelerPreview = new AxLabelerOCX.AxprintPreview();
            ((System.ComponentModel.ISupportInitialize)(this.LabelerPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelerPreview
            // 
            this.LabelerPreview.Enabled = true;
            this.LabelerPreview.Location = new System.Drawing.Point(-2, -2);
            this.LabelerPreview.Name = "LabelerPreview";
            this.LabelerPreview.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("LabelerPreview.OcxState")));
            this.LabelerPreview.Size = new System.Drawing.Size(816, 626);
            this.LabelerPreview.TabIndex = 0;
            this.LabelerPreview.Closing += new System.EventHandler(this.axprintPreview1_Closing);
            this.LabelerPreview.PrintingDone += new System.EventHandler(this.axprintPreview1_PrintingDone);
            this.LabelerPreview.PrintingStart += new System.EventHandler(this.axprintPreview1_PrintingStart);
            this.LabelerPreview.PrintingFailed += new System.EventHandler(this.axprintPreview1_PrintingFailed);
            this.LabelerPreview.Failing += new System.EventHandler(this.axprintPreview1_Failing);
            // 
            // PrintPreview
            // 
            this.ClientSize = new System.Drawing.Size(808, 592);
            this.Controls.Add(this.LabelerPreview);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(797, 626);
            this.Name = "PrintPreview";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.PrintPreview_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintPreview_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PrintPreview_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.LabelerPreview)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Loads and prints the label file; its events drive the commit or rollback above.
        /// </summary>
        public AxLabelerOCX.AxprintPreview LabelerPreview;
        #endregion
    }
}
