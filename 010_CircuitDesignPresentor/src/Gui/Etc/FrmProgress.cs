/*
 * A progress dialog that runs a list of reports on a BackgroundWorker and shows their progress.
 * Callers set _reports before the form loads. The Load handler starts the stopwatch and the
 * worker, and DoWork runs each report's Do in turn, passing the worker and its event args and
 * collecting the names returned. Progress events drive the detail bar and raise the overall bar
 * whenever a report reaches 100. On completion the form closes on success; otherwise it shows the
 * error or interrupted-report message and reveals the OK button, which closes it.
 */
using System;
using DevExpress.XtraEditors;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using CircuitDesignPackage.Report;
using LocalizationPackage;
using CircuitDesignPackage.Document;

namespace   CircuitDesignPresentor.Gui.Etc
{
    public partial class FrmProgress : XtraForm
    {
        #region Fields

        private ReportInfo                  _ri;
        private Stopwatch                   _sw;
        private BackgroundWorker            _bw;
        private IApp                        _app;
        private string                      _reportType;
        private string                      _NotExistDataReport;
        private Localization.MenuLocalizer  _lcz;

        private List<AboveReport>   alr;
        #endregion

        #region Constructors

        public FrmProgress(IApp app, ReportInfo ri = null)
        {
            InitializeComponent();
            // Steps the detail bar once at creation; its Step is 1.
            progressbarDtl.PerformStep();

            _app = app;
            _ri = ri;
            _lcz = app.Localizer;

            _sw = new System.Diagnostics.Stopwatch();

            _bw = new BackgroundWorker();
            // The worker is started from Load rather than here, so the _reports list assigned
            // after construction is the one DoWork sees.
            this.Load += new System.EventHandler(this.FrmProgress_Load);
            // WorkerReportsProgress must be true, or any ReportProgress call made during a report
            // would throw.
            _bw.WorkerReportsProgress       = true;
            _bw.ProgressChanged             += new ProgressChangedEventHandler(_bw_ProgressChanged);
            _bw.RunWorkerCompleted          += new RunWorkerCompletedEventHandler(_bw_RunWorkerCompleted);
            _bw.DoWork                      += new DoWorkEventHandler(DoWork);
            this.btnOk.Click                += new System.EventHandler(this.btnOk_Click);
        }

        public List<AboveReport> _reports
        {
            get { return alr; }
            set { alr = value; }
        }
        #endregion
        private void FrmProgress_Load(object sender, EventArgs e)
        {
            _sw.Start();
            _bw.RunWorkerAsync();
        }
        #region background worker func

        // background worker의 작업을 정의 한다.
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            // The TOTAL caption set here is replaced by the first report's type name as soon as
            // the loop runs, unless _reports is empty.
            if (_ri != null)   _reportType = _lcz.GetCaption(MenuStrings.TOTAL);

            string reportNames;
            foreach (var r in _reports)
            {
                // _reportType is written on the worker thread and read in _bw_ProgressChanged, so
                // the label shows the type of the report currently running.
                _reportType = GetReportType(r.Type);
                reportNames = r.Do(sender, e);

                // Each non-empty returned name is appended with a trailing slash, so names A then
                // B give A/B/.
                if (!string.IsNullOrEmpty(reportNames))
                    _NotExistDataReport += reportNames + "/";
            }
        }

        private void _bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // progress bar 값 설정.
            progressbarDtl.EditValue = e.ProgressPercentage;
            if (!lbTxt.Equals(_reportType))
                lbTxt.Text = _reportType;
            if (e.ProgressPercentage == 100)
            {
                if (_reports == null)
                    return;
                int prePbv = Convert.ToInt32(progressbarMst.EditValue);
                // Integer division: with three reports each completed report adds 33, so the bar
                // reaches 99 until the completed handler sets it to 100.
                progressbarMst.EditValue = prePbv + (100 / _reports.Count);
            }
        }

        private void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is true when a report set Cancel on the DoWorkEventArgs it received. In
            // that case, and on error, both bars are reset and the form stays open until OK is
            // clicked.
            if (e.Error != null || e.Cancelled)
            {
                // total progress bar 초기화
                progressbarDtl.EditValue = 0;   
                progressbarMst.EditValue = 0;

                if (e.Error != null)
                {
                    lbTxt.Text = e.Error.Message;
                }
                else if (e.Cancelled)
                {
                    if (!string.IsNullOrEmpty(_NotExistDataReport))
                    {
                        // The trailing slash is trimmed, so A/B/ is shown as the interrupt caption
                        // followed by ['A/B'].
                        _NotExistDataReport = _NotExistDataReport.TrimEnd('/');
                        lbTxt.Text = _lcz.GetCaption(MenuStrings.ReportInterrupt)+ " [" + "'" + _NotExistDataReport + "'" + "]";
                    }
                }
                btnOk.Visible = true;
            }
            else
            {
                // On success the overall bar is set to 100, which also covers what the integer
                // steps in _bw_ProgressChanged left short, and the form closes at once.
                progressbarMst.EditValue = 100;
                _sw.Stop();
                lbTotal.Text = _lcz.GetCaption(MenuStrings.END);
                lbTxt.Text = _lcz.GetCaption(MenuStrings.END);

                this.Close();
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            _sw.Stop();
            this.Close();
        }

        private string GetReportType(ReportType rt)
        {
            string t = "";
            // Any report type not listed here gives an empty caption.
            if (rt == ReportType.ERD)           t = _lcz.GetCaption(MenuStrings.ERD);
            else if (rt == ReportType.BoM)      t = _lcz.GetCaption(MenuStrings.BoM);
            else if (rt == ReportType.Panel)    t = _lcz.GetCaption(MenuStrings.panelDesignReport);
            else if (rt == ReportType.MCCB)     t = _lcz.GetCaption(MenuStrings.MCCB);
            else if (rt == ReportType.LoadList) t = _lcz.GetCaption(MenuStrings.LLTable);
            return t;
        }
        #endregion
    }
}
