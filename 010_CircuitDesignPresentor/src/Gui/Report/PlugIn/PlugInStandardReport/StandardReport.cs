/*
 * Runs the standard report plug-in: ReportFilter picks the reports, FrmReportProgress processes
 * them in a modal dialog, and the controls each report produces are shown in an FrmReportResult
 * placed inside the app's main report form. Every processed report's errors are merged into one
 * ReportErrResult, and an error window opens only when that result holds errors.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using CommonReportUI.Gui.Error;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute;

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
            ReportFilter filter = new ReportFilter(app, doc);
            List<AboveReport> reports = filter.Filter();

            // A null or empty filter result ends the run before any window opens.
            if (reports == null || reports.Count == 0)
                return;

            FrmReportProgress frmReportProgress = new FrmReportProgress(app, doc);
            frmReportProgress.Reports = reports;
            frmReportProgress.ShowDialog();

            // 사용자 에러 리포트 목록을 엑셀로 export 때문에 struture Error에 setting 해준다.
            ReportErrResult targetResult = new ReportErrResult();
            // Seeding with the document's error map keeps its entries alongside the per-report
            // errors merged in the loop below.
            targetResult.ErrMap = doc.ErrMap;

            // XtraUserControl 배열 선언
            List<XtraUserControl> targetReports = new List<XtraUserControl>();

            // The list is read back from the progress form after the dialog closes, so a null here
            // ends the run with no result form.
            if (frmReportProgress.Reports == null) return;
            foreach (AboveReport report in frmReportProgress.Reports)
            {
                if (report.CustomTypeInfos.ContainsKey(report.Type))
                {
                    // A report adds a standard control when its type's FirstItem is 1 and custom
                    // controls when SecondItem is 1, so both can apply. A report with no entry for
                    // its type adds nothing but still contributes its errors.
                    if (report.CustomTypeInfos[report.Type].FirstItem == 1)
                    {
                        XtraUserControl reportControl = report.Create();
                        if (reportControl != null)
                            targetReports.Add(reportControl);
                    }
                    if (report.CustomTypeInfos[report.Type].SecondItem == 1)
                        report.CreateCustom(targetReports);
                }

                // Anyway need process for sending Err result.
                targetResult.Merge(report.ErrResult);
            }

            ReportResult.Gui.FrmReportResult frmReportResult = new ReportResult.Gui.FrmReportResult(app, targetReports, doc);

            // Without a main report form the result form is built but never shown, and no error
            // window opens.
            if (app.ReportMain == null) return;
            FrmReportMain frmReportMain = app.ReportMain as FrmReportMain;

            // show btnBack which will popup front form of mainform
            frmReportMain.btnBack.Visible = true;
            frmReportMain.Text = app.Localizer.GetCaption(LocalizationPackage.MenuStrings.Standard);

            frmReportMain.tableLayoutPanel1.Controls.Add(frmReportResult, 1, 0);
            frmReportResult.Dock = System.Windows.Forms.DockStyle.Fill;

            // Err에 항목이 추가되어 있으면 결과창을 띄운다
            if (targetResult.ExistError)
            {
                FrmReportError frmError = new FrmReportError(app, targetResult);
                frmError.Show();
            }
        }
    }
}
