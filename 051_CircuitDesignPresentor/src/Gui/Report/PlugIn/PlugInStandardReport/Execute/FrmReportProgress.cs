/*
 * Modal progress dialog that runs a list of reports one after another on a BackgroundWorker and
 * shows per-report and overall progress. Loading the form starts the worker, so Reports must be
 * assigned before the form is shown. Each report's Do receives the worker as sender and drives the
 * section bar through ProgressChanged. Each time a report reaches 100, the overall bar advances by
 * that report's share. On normal completion the form closes itself; on an error or cancellation it
 * keeps the bars and a message visible and shows the OK button for the user to close it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using CircuitDesignPackage.Document;
// using Lemonade.Utility; (no file declares this namespace)
using Lemonade;
using DevExpress.Utils.Drawing;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic;
using System.ComponentModel.Design;
using System.Diagnostics;
using Localization;
using LocalizationPackage;
using CircuitDesignPresentor.Gui.Report;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute
{
    public partial class FrmReportProgress : DevExpress.XtraEditors.XtraForm
    {
        #region Fields
        
        private IApp _app;
        private ReportDocument _rDoc;

        private Stopwatch _sw;
        private BackgroundWorker _worker;


        MenuLocalizer _lcz;
        /// <summary>
        /// Localized name of the report currently running. DoWork writes it on the worker thread,
        /// and ProgressChanged reads it on the UI thread to label the section bar.
        /// </summary>
        private string _reportType;
        /// <summary>
        /// Names of reports whose Do returned a non-empty string, each followed by '/', e.g.
        /// "A/B/". They are shown only when the work ends cancelled.
        /// </summary>
        private string _NotExistDataReport;
        int _errCnt;
        #endregion

        #region Properties
        public List<AboveReport> Reports { get; set; }
        #endregion

        #region Constructor
        public FrmReportProgress(IApp app, ReportDocument doc = null)
        {
            InitializeComponent();
            // Step is 1 in the designer, so the section bar starts at 1 before any report runs.
            progressbarSection.PerformStep();
            _app = app;
            _rDoc = doc;
            _lcz = app.Localizer;
            _errCnt = 0;
            _sw = new Stopwatch();

            _worker = new BackgroundWorker();
            // Needed so the reports can call ReportProgress through the worker passed as sender;
            // without it that call throws InvalidOperationException.
            _worker.WorkerReportsProgress = true;
            _worker.ProgressChanged += Worker_ProgressChanged;
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            _worker.DoWork += DoWork;

            this.Load += FrmProgress_Load;
            btnOk.Click += btnOk_Click;
        }

        

        private void FrmProgress_Load(object sender, EventArgs e)
        {
            lbTotal.Text = _lcz.GetCaption(MenuStrings.프로그레스_전체진행);
            _sw.Start();
            _worker.RunWorkerAsync();
        }
        #endregion

        #region Method

        #region BackgroundWorker메서드
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            if (_rDoc != null)
                _reportType = _lcz.GetCaption(MenuStrings.프로그레스_도면리스트_취득);

            // Reports run strictly in list order, one after another, on the worker thread.
            foreach (var report in Reports)
            {
                _reportType = GetReportType(report.Type);
                // A non-empty return names a report that produced no data; it is counted and
                // collected rather than stopping the loop.
                string errRptName = report.Do(sender, e);
                if (!string.IsNullOrEmpty(errRptName))
                {
                    _errCnt++;
                    _NotExistDataReport += errRptName + "/";
                }
            }
        }
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressbarSection.EditValue = e.ProgressPercentage;

            if (!lbTxt.Equals(_reportType))
                lbTxt.Text = _reportType;

            // Integer division gives each finished report an equal whole-number share. With 3
            // reports, each adds 33 to reach 99, and the completion handler sets the final 100.
            if (e.ProgressPercentage == 100)
            {
                if (Reports == null)
                    return;

                int totalPercentageLevel = Convert.ToInt32(progressbarOverall.EditValue);
                progressbarOverall.EditValue = totalPercentageLevel + 100 / Reports.Count;
            }
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lbTotal.Text = _lcz.GetCaption(MenuStrings.프로그레스_작업완료);

            // An exception from any report's Do arrives here as e.Error, and its message replaces
            // the section label.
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
                    // Cancellation fills both bars and lists the collected no-data report names in
                    // brackets, with the trailing '/' removed.
                    progressbarOverall.EditValue = 100;
                    progressbarSection.EditValue = 100;
                    if (!string.IsNullOrEmpty(_NotExistDataReport))
                    {
                        _NotExistDataReport = _NotExistDataReport.TrimEnd('/');
                        lbTxt.Text = _lcz.GetCaption(MenuStrings.프로그레스_NotExistData) + " ['" + _NotExistDataReport + "']";
                    }
                }
                // On this path the dialog stays open until the OK button closes it.
                btnOk.Visible = true;
            }
            else
            {
                progressbarOverall.EditValue = 100;
                _sw.Stop();

                lbTotal.Text = _lcz.GetCaption(MenuStrings.프로그레스_작업완료);
                lbTxt.Text = _lcz.GetCaption(MenuStrings.프로그레스_작업완료);
                // Closing ends ShowDialog in the caller, which then builds the report controls.
                Close();
            }
        }
        #endregion

        private void btnOk_Click(object sender, EventArgs e)
        {
            _sw.Stop();
            this.Close();
        }

        #region Init form
        /// <summary>
        /// Returns an empty string for types not listed, such as ElectricDeviceList, so the section
        /// label is blank while such a report runs.
        /// </summary>
        private string GetReportType(ReportType rt)
        {
            string retStr = string.Empty;
            if (rt == ReportType.WireList)
                retStr = _lcz.GetCaption(MenuStrings.리포트_결선도표);
            else if (rt == ReportType.NetList)
                retStr = _lcz.GetCaption(MenuStrings.리포트_전선리스트);
            else if (rt == ReportType.ConnectorList)
                retStr = _lcz.GetCaption(MenuStrings.리포트_접속부리스트);
            else if (rt == ReportType.OptionList)
                retStr = _lcz.GetCaption(MenuStrings.리포트_부속목록);
            else if (rt == ReportType.SymbolDrawing)
                retStr = _lcz.GetCaption(MenuStrings.리포트_심벌도면);
            else if (rt == ReportType.PortingList)
                retStr = _lcz.GetCaption(MenuStrings.리포트_호칭목록);

            return retStr;
        }
        #endregion
        #endregion
    }
}
