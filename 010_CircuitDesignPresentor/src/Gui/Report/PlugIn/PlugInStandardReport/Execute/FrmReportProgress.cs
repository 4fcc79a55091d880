/*
 * Shows progress while a list of reports runs on a BackgroundWorker started when the form loads.
 * DoWork calls each report's Do with the worker as sender and records the names the reports
 * return. ProgressChanged runs on the UI thread; it moves the section bar and advances the overall
 * bar each time a section reaches 100. On completion, an error or cancellation leaves the form
 * open with an OK button, and success closes it. Reports must be assigned before the form loads.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using LocalizationPackage;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute
{
    public partial class FrmReportProgress : XtraForm
    {
        IApp _app;
        ReportDocument _rDoc;
        Stopwatch _sw;
        BackgroundWorker _worker;
        MenuLocalizer _lcz;
        string _reportType;
        string _NotExistDataReport;
        int _errCnt;

        public List<AboveReport> Reports { get; set; }

        public FrmReportProgress(IApp app, ReportDocument doc = null)
        {
            InitializeComponent();
            // With the designer's Step of 1, the section bar starts at 1 instead of empty.
            progressbarSection.PerformStep();
            _app = app;
            _rDoc = doc;
            _lcz = app.Localizer;
            _errCnt = 0;
            _sw = new Stopwatch();
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.ProgressChanged += new ProgressChangedEventHandler(Worker_ProgressChanged);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            _worker.DoWork += new DoWorkEventHandler(DoWork);
            this.Load += new EventHandler(FrmProgress_Load);
            btnOk.Click += new EventHandler(btnOk_Click);
        }

        void FrmProgress_Load(object sender, EventArgs e)
        {
            lbTotal.Text = _lcz.GetCaption((MenuStrings)395);
            _sw.Start();
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread, so it only sets fields; the labels are updated from
        /// Worker_ProgressChanged on the UI thread.
        /// </summary>
        void DoWork(object sender, DoWorkEventArgs e)
        {
            if (_rDoc != null)
                _reportType = _lcz.GetCaption((MenuStrings)901);
            string reportName;
            foreach (AboveReport report in Reports)
            {
                // Set before Do so that progress raised during this report shows its type.
                _reportType = GetReportType(report.Type);
                reportName = report.Do(sender, e);
                // A non-empty name marks a report without data; the names build up as "A/B/".
                if (!string.IsNullOrEmpty(reportName))
                {
                    _errCnt++;
                    _NotExistDataReport += reportName + "/";
                }
            }
        }

        void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressbarSection.EditValue = e.ProgressPercentage;
            if (!lbTxt.Equals(_reportType))
                lbTxt.Text = _reportType;
            if (e.ProgressPercentage == 100)
            {
                if (Reports == null)
                    return;
                // Uses integer division: with 3 reports each finished section adds 33 and the bar
                // reaches 99; with 7 it adds 14 and reaches 98; the completed handler then sets
                // 100.
                int totalPercent = Convert.ToInt32(progressbarOverall.EditValue);
                progressbarOverall.EditValue = totalPercent + (100 / Reports.Count);
            }
        }

        void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lbTotal.Text = _lcz.GetCaption((MenuStrings)793);
            // An error shows its message with both bars at zero. Cancellation fills both bars and,
            // if any reports had no data, lists them, with "A/B/" trimmed to "A/B".
            if (e.Error != null || e.Cancelled)
            {
                progressbarOverall.EditValue = 0;
                progressbarSection.EditValue = 0;
                if (e.Error != null)
                {
                    lbTxt.Text = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    progressbarOverall.EditValue = 100;
                    progressbarSection.EditValue = 100;
                    if (!string.IsNullOrEmpty(_NotExistDataReport))
                    {
                        _NotExistDataReport = _NotExistDataReport.TrimEnd(new char[] { '/' });
                        lbTxt.Text = _lcz.GetCaption((MenuStrings)902) + " ['" + _NotExistDataReport + "']";
                    }
                }

                btnOk.Visible = true;
            }
            else
            {
                // Success closes the form without waiting for OK.
                progressbarOverall.EditValue = 100;
                _sw.Stop();
                lbTotal.Text = _lcz.GetCaption((MenuStrings)793);
                lbTxt.Text = _lcz.GetCaption((MenuStrings)793);
                this.Close();
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            _sw.Stop();
            this.Close();
        }

        string GetReportType(ReportType rt)
        {
            string f = string.Empty;
            // Report types not listed here return an empty caption.
            if (rt == ReportType.bom) f = _lcz.GetCaption((MenuStrings)737);
            else if (rt == ReportType.If) f = _lcz.GetCaption((MenuStrings)548);
            else if (rt == ReportType.Mounting) f = _lcz.GetCaption((MenuStrings)425);
            else if (rt == ReportType.PanelCut) f = _lcz.GetCaption((MenuStrings)557);
            else if (rt == ReportType.Wiring) f = _lcz.GetCaption((MenuStrings)695);
            else if (rt == ReportType.PanelRing) f = _lcz.GetCaption((MenuStrings)457);
            return f;
        }
    }
}
