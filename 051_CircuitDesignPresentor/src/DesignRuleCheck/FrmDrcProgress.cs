/*
 * Progress dialog that runs a list of reports on one background worker. Loading the form starts
 * the stopwatch and the worker, and DoWork calls each report's Do in turn. Progress reports drive
 * the detail bar, and every report that reaches 100 moves the overall bar one share forward. On
 * success the dialog closes itself. On error or cancellation it zeroes both bars, shows a message
 * and reveals the OK button, the only way to close since the control box is turned off. _reports
 * must be assigned before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using LocalizationPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Report;
using AboveReport = CircuitDesignPresentor.Gui.Report.AboveReport; // the DRC base (CircuitDesignPackage.Report holds an older one)
using CircuitDesignPackage.Report;
using CircuitDesignPackage;
using System.ComponentModel;

namespace CircuitDesignPresentor.DesignRuleCheck {
  public partial class FrmDrcProgress : DevExpress.XtraEditors.XtraForm {

    private ReportDocument _rDoc;
    private Stopwatch _sw;
    private BackgroundWorker _bw;
    public List<AboveReport> _reports { get; set; }
    private IApp _app;
    private string _reportType;
    /// <summary>
    /// Slash-separated values returned by reports that had no data; for example, returns "A" then
    /// "B" give "A/B/".
    /// </summary>
    private string _NotExistDataReport;

    private Localization.MenuLocalizer _lcz;

    public FrmDrcProgress(IApp app, ReportDocument doc = null) {

      InitializeComponent();
      // Moves the detail bar one step, its Step being 1, before any work starts.
      progressbarDtl.PerformStep();

      _app = app;
      _rDoc = doc;
      _lcz = app.Localizer;

      _sw = new Stopwatch();
      _bw = new BackgroundWorker();
      this.Load += new EventHandler(FrmProgress_Load);
      _bw.WorkerReportsProgress = true;
      _bw.ProgressChanged += new ProgressChangedEventHandler(_bw_ProgressChanged);
      _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bw_RunWorkerCompleted);
      _bw.DoWork += new DoWorkEventHandler(DoWork);
      this.btnOk.Click += new EventHandler(btnOk_Click);
    }

    private void FrmProgress_Load(object sender, EventArgs e) {

      _sw.Start();

      // Starting in Load rather than in the constructor lets the caller set _reports after
      // construction.
      _bw.RunWorkerAsync();
    }

    private void DoWork(object sender, DoWorkEventArgs e) {

      // This caption only lasts until the loop sets one for each report.
      if (_rDoc != null) this._reportType = this._lcz.GetCaption(LocalizationPackage.MenuStrings.Report);

      foreach (var report in this._reports) {

        this._reportType = this.GetReportType(report.Type);

        string noData = report.Do(sender, e);

        if (!string.IsNullOrEmpty(noData)) this._NotExistDataReport += noData + "/";
      }
    }

    private void _bw_ProgressChanged(object sender, ProgressChangedEventArgs e) {

      this.progressbarDtl.EditValue = e.ProgressPercentage;

      if (!this.lbTxt.Equals(this._reportType)) this.lbTxt.Text = this._reportType;
      if (e.ProgressPercentage == 100) { // Dtl progress가 100 이면 Mst progress는 한 단계 (Item 개수에 따라서 다름) (Ex. Item 개수가 9이면 Mst progress는 한단계 100/9) 올라간다
        if (this._reports == null)
          return;
        // Integer division: with 9 reports each step is 100 / 9 = 11, so the bar reaches 99 and
        // the success path sets the final 100.
        var totalProgress = (100 / this._reports.Count);
        var progress = Convert.ToInt32(this.progressbarMst.EditValue);
        this.progressbarMst.EditValue = progress + totalProgress;
      }
    }

    private void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {

      if ((e.Error != null) || e.Cancelled) {
        this.progressbarDtl.EditValue = 0;
        this.progressbarMst.EditValue = 0;
        if (e.Error != null) {
          this.lbTxt.Text = e.Error.Message;
        }
        else if (e.Cancelled)
        {
          if (!string.IsNullOrEmpty(this._NotExistDataReport))
          {
            // Drops the trailing separator, so "A/B/" becomes "A/B".
            this._NotExistDataReport = this._NotExistDataReport.TrimEnd('/');
            this.lbTxt.Text = this._lcz.GetCaption(LocalizationPackage.MenuStrings.OccurRepotFail) + @" ['" + this._NotExistDataReport + @"']";
          }
        }

        this.btnOk.Visible = true;
      }
      else {

        this.progressbarMst.EditValue = 100;
        this._sw.Stop();

        this.lbTotal.Text = this._lcz.GetCaption(LocalizationPackage.MenuStrings.FinTitle);
        this.lbTxt.Text = this._lcz.GetCaption(LocalizationPackage.MenuStrings.FinTitle);
        this.Close();
      }
    }

    private void btnOk_Click(object sender, EventArgs e) {
      this._sw.Stop();
      this.Close();
    }

    /// <summary>
    /// Maps a report type to its localized caption; any other type gives an empty string and so a
    /// blank label.
    /// </summary>
    private string GetReportType(ReportType rt) {

      string repType = "";

      if (rt == ReportType.NetList) repType = this._lcz.GetCaption(LocalizationPackage.MenuStrings.cnbt);
      else if (rt == ReportType.ElectricDeviceList) repType = this._lcz.GetCaption(LocalizationPackage.MenuStrings.CrPt);
      else if (rt == ReportType.Connector) repType = this._lcz.GetCaption(LocalizationPackage.MenuStrings.CnctrRpt);
      else if (rt == ReportType.Wire) repType = this._lcz.GetCaption(LocalizationPackage.MenuStrings.WireCblHar);
      else if (rt == ReportType.DRC) repType = this._lcz.GetCaption(LocalizationPackage.MenuStrings.WarnMsg);

      return repType;
    }




  }
}
