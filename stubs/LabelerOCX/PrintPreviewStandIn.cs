/*
 * Stand-in for the label print/preview ActiveX control, used by this project's runs and tests
 * where there is no COM (not part of the product). AxLabelerOCX.AxprintPreview finds it by name
 * and hands it every call. It renders nothing: each print job becomes one line in PrintRecord.log
 * in the folder given to SetupLabelerDllLogPath (file, printer, start row and column, order, the
 * preview flag and the filter name=value pairs), and the job's events go to the host's sink:
 * PrintingStart then PrintingDone, PrintingFailed when the line cannot be written, or Failing when
 * the layout file is missing. Without preview the events come before OpenLabFile returns, as a
 * direct print does; with preview they come once the host's form is shown, as if printed from the
 * preview.
 */
namespace LabelerOCX
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public class PrintPreviewStandIn : _printPreview
    {
        /// <summary>
        /// The host control, whose form decides when a preview's events come, and the host's
        /// sink (its event multicaster) that turns the calls into the host's .NET events.
        /// </summary>
        private Control m_host;
        private __printPreview m_sink;

        private string m_sLogPath = "";
        private short m_nShowPreview;
        private short m_nPrintDone;
        private List<string> m_aLabelParameters = new List<string>();

        public PrintPreviewStandIn(Control host, __printPreview sink)
        {
            m_host = host;
            m_sink = sink;
        }

        public void Control_Resize()
        {
        }

        public short OpenLabFile(ref string strLabFileName, ref string strPrinterName, ref string sStartPrintRowZB, ref string sStartPrintColZB, ref string sPhoneBook, ref string strFilter1Name, ref string strFilter1Value, ref string strFilter2Name, ref string strFilter2Value, ref string strFilter3Name, ref string strFilter3Value)
        {
            return Print(strLabFileName, strPrinterName, sStartPrintRowZB, sStartPrintColZB, sPhoneBook,
                         new string[] { strFilter1Name, strFilter1Value, strFilter2Name, strFilter2Value, strFilter3Name, strFilter3Value });
        }

        public bool PrintPrevLL(ref object objRsStuff)
        {
            return false;
        }

        /// <summary>
        /// The installed printers, comma separated.
        /// </summary>
        public string GetPrinterNames()
        {
            List<string> names = new List<string>();
            foreach (string name in PrinterSettings.InstalledPrinters)
                names.Add(name);
            return String.Join(",", names);
        }

        public string GetDefaultPrinterName()
        {
            return new PrinterSettings().PrinterName;
        }

        /// <summary>
        /// 1 once the last job has printed, otherwise 0.
        /// </summary>
        public short IsPrintDone()
        {
            return m_nPrintDone;
        }

        public string SetupLabelerDllLogPath(ref string sPath)
        {
            m_sLogPath = sPath ?? "";
            return m_sLogPath;
        }

        public void SetupGlobals()
        {
        }

        public void LoadMyResStrings()
        {
        }

        public bool DestroyGlobals()
        {
            return true;
        }

        /// <summary>
        /// 0 prints at once, anything else shows the preview first.
        /// </summary>
        public short ShowPreview
        {
            get { return m_nShowPreview; }
            set { m_nShowPreview = value; }
        }

        /// <summary>
        /// The stand-in has no window.
        /// </summary>
        public int hwnd
        {
            get { return 0; }
        }

        public void SetControlHwnd()
        {
        }

        public short CopiesToPrint
        {
            set { }
        }

        public string Filter1
        {
            set { }
        }

        public string Filter3
        {
            set { }
        }

        public string Sort2
        {
            set { }
        }

        public string Sort3
        {
            set { }
        }

        public string Sort1
        {
            set { }
        }

        public string Filter2
        {
            set { }
        }

        public short ClearLabelParameters()
        {
            m_aLabelParameters.Clear();
            return 1;
        }

        /// <summary>
        /// The collection type carries no members here, so no key is ever found.
        /// </summary>
        public bool Exists(ref VBA.Collection col, ref object Key)
        {
            return false;
        }

        public short AddLabelParameter(ref string paramName, ref string paramVal)
        {
            m_aLabelParameters.Add(paramName);
            m_aLabelParameters.Add(paramVal);
            return 1;
        }

        /// <summary>
        /// Prints with the default settings and the pairs collected by AddLabelParameter in place
        /// of the filters.
        /// </summary>
        public short OpenLabFileWithParam(ref string strLabFileName)
        {
            return Print(strLabFileName, "", "1", "1", "0", m_aLabelParameters.ToArray());
        }

        public short OpenLabFile2(ref string strLabFileName, ref bool bSetupGlobals, ref string strPrinterName, ref string sStartPrintRowZB, ref string sStartPrintColZB, ref string sPhoneBook, ref string strFilter1Name, ref string strFilter1Value, ref string strFilter2Name, ref string strFilter2Value, ref string strFilter3Name, ref string strFilter3Value)
        {
            return OpenLabFile(ref strLabFileName, ref strPrinterName, ref sStartPrintRowZB, ref sStartPrintColZB, ref sPhoneBook, ref strFilter1Name, ref strFilter1Value, ref strFilter2Name, ref strFilter2Value, ref strFilter3Name, ref strFilter3Value);
        }

        /// <summary>
        /// Takes the job and returns 1; the outcome comes through the events. Without preview, or
        /// without a form to show it in, the job runs now; with preview it runs on the UI thread
        /// once the form is shown, which for PrintPreview is after OpenLabFile has returned and
        /// ShowDialog has started.
        /// </summary>
        private short Print(string strLabFileName, string strPrinterName, string sRow, string sColumn, string sOrder, string[] filters)
        {
            StringBuilder job = new StringBuilder();
            job.AppendFormat("file={0}\tprinter={1}\trow={2}\tcolumn={3}\torder={4}\tpreview={5}", strLabFileName, strPrinterName, sRow, sColumn, sOrder, m_nShowPreview);
            for (int i = 0; i + 1 < filters.Length; i += 2)
            {
                if (!String.IsNullOrEmpty(filters[i]))
                    job.AppendFormat("\t{0}={1}", filters[i], filters[i + 1]);
            }
            m_nPrintDone = 0;

            MethodInvoker run = delegate { RunJob(File.Exists(strLabFileName), job.ToString()); };
            Form form = m_host.FindForm();
            if (m_nShowPreview == 0 || form == null)
            {
                run();
            }
            else if (form.Visible)
            {
                form.BeginInvoke(run);
            }
            else
            {
                EventHandler shown = null;
                shown = delegate
                {
                    form.Shown -= shown;
                    form.BeginInvoke(run);
                };
                form.Shown += shown;
            }
            return 1;
        }

        private void RunJob(bool bLayoutFound, string sJob)
        {
            if (!bLayoutFound)
            {
                Record("failed: layout file missing", sJob);
                m_sink.Failing();
                return;
            }
            m_sink.PrintingStart();
            if (Record("printed", sJob))
            {
                m_nPrintDone = 1;
                m_sink.PrintingDone();
            }
            else
            {
                m_sink.PrintingFailed();
            }
        }

        /// <summary>
        /// Appends one tab-separated line: time, outcome, then the job. False when the log folder
        /// cannot be written.
        /// </summary>
        private bool Record(string sOutcome, string sJob)
        {
            try
            {
                File.AppendAllText(Path.Combine(m_sLogPath, "PrintRecord.log"),
                                   DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + sOutcome + "\t" + sJob + Environment.NewLine);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
