/*
 * The "Standard" report plug-in filters the document's selected reports, runs them in the modal
 * progress dialog, then builds result controls and places the result view in the main report
 * window. Errors from every report are merged with the document's error map. If any exist, they
 * are shown in a separate modeless window after the results are placed. Nothing is shown when no
 * report is selected or when the application has no main report form.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPresentor.Gui.Report;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute;
// using CircuitDesignPresentor.Model.Document; (no file declares this namespace)
using CommonReportUI.Gui.Error;
using DevExpress.XtraTab;
using Localization;
using LocalizationPackage;
using System.Collections.Generic;
using System.Windows.Forms;
using ReportResult.Gui;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport
{
    class StandardReport : IPlugIn
    {
        public string Name
        {
            get { return "Standard"; }
        }

        

        public void Run(IApp app, ReportDocument doc)
        {
            // Filter
            #region Filter
            ReportFilter filter = new ReportFilter(app, doc);

            List<AboveReport> reports = filter.Filter();
            #endregion

            #region 필터 예외처리
            // With no selected report, the method returns before the progress dialog is created.
            if (reports == null || reports.Count == 0)
                return;
            #endregion

            // Progress
            FrmReportProgress progress = new FrmReportProgress(app, doc)
            {
                Reports = reports
            };
            // ShowDialog blocks until the progress form closes, so all reports have finished
            // running before any control is built.
            progress.ShowDialog();
            
            ReportErrResult totalReportErrResult = new ReportErrResult();
            totalReportErrResult.ErrMap = doc.ErrMap;
            #region 프로그레스 예외처리
            List<XtraUserControl> reportControls = new List<XtraUserControl>();
            if (progress.Reports == null)
                return;
            #endregion

            #region 수정
            // Each report's errors are merged even when no control is created for it.
            foreach (var report in progress.Reports)
            {
                if (report.CustomTypeInfos.ContainsKey(report.Type))
                {
                    if (report.CustomTypeInfos[report.Type].FirstItem == 1)
                    {
                        // A null control from Create is dropped, so the control list can be
                        // shorter than the report list.
                        var control = report.Create();
                        if (control != null)
                            reportControls.Add(control);
                    }

                    if (report.CustomTypeInfos[report.Type].SecondItem == 1)
                        report.CreateCustom(reportControls);
                }
                
                totalReportErrResult.Merge(report.ErrResult);
            }
            #endregion

            #region Makr UserControl
            FrmReportResult frmResult = new FrmReportResult(app, reportControls, doc);

            #region ReportMain form check 확인
            // Without a main report form the method returns here, so neither the results nor the
            // merged errors are shown.
            if (app.ReportMain == null)
            {
                return;
            }
            #endregion

            FrmReportMain form = app.ReportMain as FrmReportMain;
            form.btnBack.Visible = true;
            form.Text = app.Localizer.GetCaption(MenuStrings.창_보고서);
            // The result view goes into column 1, row 0 of the main form's layout table.
            form.tableLayoutPanel1.Controls.Add(frmResult, 1, 0);
            frmResult.Dock = DockStyle.Fill;

            #endregion

            if (totalReportErrResult.ExistError)
            {
                FrmReportError errmsg = new FrmReportError(app, totalReportErrResult);
                errmsg.Show();
            }
        }
    }
}
