/*
 * Runs a list of report jobs on a BackgroundWorker while the window shows two bars: the detail bar
 * follows the current job's percentage, and the master bar moves on by a share each time a job
 * reaches 100. The caller assigns _reports before the form loads. The Load handler then starts the
 * stopwatch and the worker, DoWork runs the jobs in order, and the ProgressChanged and
 * RunWorkerCompleted handlers update the controls. Each job may return a name for missing data,
 * which is collected for display. On success the form closes itself; on error or cancellation it
 * resets the bars, shows a message and reveals the OK button.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using LocalizationPackage;
using Localization;

namespace PlugInIXBELORReport.Execute
{
    public partial class FrmProgress : DevExpress.XtraEditors.XtraForm
    {
        #region Constructors

        /// <summary>
        /// app must not be null because its Localizer is read at once; ri is optional and only
        /// decides the caption set before the first job runs.
        /// </summary>
        public FrmProgress(CircuitDesignPackage.Document.IApp app,
            CircuitDesignPackage.Report.ReportInfo ri=null)
        {
            InitializeComponent();

            // Advances the detail bar by its designer Step of 1, so it is not empty before work
            // starts.
            progressbarDtl.PerformStep();

            _app = app;
            _ri = ri;
            _lcz = app.Localizer;

            _sw = new System.Diagnostics.Stopwatch();
            _bw = new BackgroundWorker();

            Load += new EventHandler(FrmProgress_Load);
            // ReportProgress on this worker only works when this is true; otherwise
            // ProgressChanged is never raised.
            _bw.WorkerReportsProgress = true;
            _bw.ProgressChanged += new ProgressChangedEventHandler(_bw_ProgressChanged);
            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bw_RunWorkerCompleted);
            _bw.DoWork += new DoWorkEventHandler(DoWork);
            btnOk.Click += new EventHandler(btnOk_Click);
        }


        #endregion

        #region Events

        private void FrmProgress_Load(object sender, EventArgs e)
        {
            _sw.Start();
            // The worker starts here rather than in the constructor, so _reports must be assigned
            // between construction and showing the form.
            _bw.RunWorkerAsync();
        }
        
        /// <summary>
        /// Runs on a worker thread, so it only sets fields; the label picks up _reportType when
        /// progress is next reported.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            if (_ri != null)
                _reportType = _lcz.GetCaption(MenuStrings.currentConnecterList);
            
            foreach (CircuitDesignPackage.Report.AboveReport item in _reports)
            {
                _reportType = GetReportType(item.Type);

                // The job receives the worker as sender, together with the DoWorkEventArgs of this
                // run.
                string result = item.Do(sender, e);

                // A non-empty result names a report that had no data; names are joined with a
                // trailing "/", so "A" then "B" gives "A/B/".
                if (!string.IsNullOrEmpty(result))
                    _NotExistDataReport += result + "/";
            }
        }

        private void _bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressbarDtl.EditValue = e.ProgressPercentage;

            if (!lbTxt.Equals(_reportType))
                lbTxt.Text = _reportType;

            // The master bar gains an equal integer share per finished job: with 3 jobs it moves
            // 100 / 3 = 33 each time, reaching 99, and the completed handler then sets it to 100.
            if (e.ProgressPercentage == 100)
            {
                if (_reports == null)
                    return;

                int i = Convert.ToInt32(progressbarMst.EditValue);

                progressbarMst.EditValue = i + (100 / _reports.Count);
            }
        }

        private void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Cancelled is true when a job set Cancel on the DoWorkEventArgs; the missing-data
            // list is shown only in that case.
            if (e.Error != null || e.Cancelled)
            {
                progressbarDtl.EditValue = 0;
                progressbarMst.EditValue = 0;

                if(e.Error != null) lbTxt.Text = e.Error.Message;
                else if (e.Cancelled){
                    if(!string.IsNullOrEmpty(_NotExistDataReport))
                    {
                        // Drops the trailing separator, so "A/B/" is shown as ['A/B'].
                        _NotExistDataReport = _NotExistDataReport.TrimEnd(new char[] { '/' });
                        lbTxt.Text = _lcz.GetCaption(MenuStrings.nonexistentData) + " ['" + _NotExistDataReport + "']";
                    }
                }

                // The designer turns off the control box, so this button is the way to dismiss the
                // form after a failure.
                btnOk.Visible = true;

            }
            else
            {
                progressbarMst.EditValue = 100;

                _sw.Stop();
                lbTotal.Text = _lcz.GetCaption(MenuStrings.InspectComplete);
                lbTxt.Text = _lcz.GetCaption(MenuStrings.InspectComplete);

                // On success the form closes without waiting for the user.
                this.Close();
            }
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            _sw.Stop();

            this.Close();
        }

        #endregion

        #region Method

        /// <summary>
        /// Maps a job's type to its localized caption; types not listed here, such as the
        /// spreadsheet BOM and wiring reports, yield an empty string.
        /// </summary>
        private string GetReportType(CircuitDesignPackage.Report.ReportType rt)
        {
            string strType = "";

            if (rt == CircuitDesignPackage.Report.ReportType.CabletReport)
                strType = _lcz.GetCaption(MenuStrings.CableLinerAccessories);
            else if (rt == CircuitDesignPackage.Report.ReportType.ConnectorListReport)
                strType = _lcz.GetCaption(MenuStrings.DestinationToDestination);
            else if (rt == CircuitDesignPackage.Report.ReportType.OptionListReport)
                strType = _lcz.GetCaption(MenuStrings.current);
            else if (rt == CircuitDesignPackage.Report.ReportType.SymbolReport)
                strType = _lcz.GetCaption(MenuStrings.appearFrontSheet);
            else if(rt==CircuitDesignPackage.Report.ReportType.ConnectorCombinationReport)
                strType = _lcz.GetCaption(MenuStrings.ConnectorCombination);

            return strType;
        }

        #endregion

    }
}
