/*
 * Runs the IXBELOR plug-in: it lets the user pick reports, runs them in a modal progress dialog,
 * then gathers each report's panel and errors. The panels are shown in the report main window,
 * replacing the control in column 1, row 0. Merged errors open in a separate window.
 */
using System.Collections.Generic;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPresentor.Gui.Report;
using PlugInIXBELORReport;
using PlugInIXBELORReport.Execute;
using DevExpress.XtraEditors;
using CommonReportUI.Gui.Error;
using ReportResult.Gui;
using AboveReport = CircuitDesignPackage.Report.AboveReport; // the plug-in reports' base

namespace PlugInIXBELOReport
{
    class IxbeLorReport : IPlugIn
    {
        public string Name {
            get { return "IXBELOR"; }
        }

        public void Run(IApp app, ReportDocument doc) {
            ReportFilter filter = new ReportFilter(app, doc);
            // No selected report means nothing is run or shown.
            List<AboveReport> reports = filter.Filter();

            if(reports == null || reports.Count == 0) return;

            FrmProgress frm = new FrmProgress(app, doc._ri);
            frm._reports = reports;
            // The dialog runs the reports modally; its report list is checked for null afterwards,
            // and null shows nothing.
            frm.ShowDialog();

            ReportErrResult er = new ReportErrResult();
            List<XtraUserControl> rusList = new List<XtraUserControl>();

            if(frm._reports == null) return;

            foreach(AboveReport rep in frm._reports) {
                // A report with no result gives no panel and is skipped, so its errors are not
                // merged either.
                XtraUserControl control = rep.Create();
                if(control == null)
                    continue;

                rusList.Add(control);
                er.Merge(rep.ErrResult);
            }

            FrmReportResult ui = new FrmReportResult(app, rusList, doc);

            // Without a report main window the result is built but never shown; the cast assumes
            // an FrmReportMain.
            if(app.ReportMain == null) return;
            FrmReportMain reportMain = app.ReportMain as FrmReportMain;
            reportMain.btnBack.Visible = true;
            reportMain.Text = app.Localizer.GetCaption(MenuStrings.RI_TITLE_IXBELOR_LIST);
            System.Windows.Forms.Control old = reportMain.tableLayoutPanel1.GetControlFromPosition(1, 0);
            if(old != null) reportMain.tableLayoutPanel1.Controls.Remove(old);
            reportMain.tableLayoutPanel1.Controls.Add(ui, 1, 0);
            ui.Dock = System.Windows.Forms.DockStyle.Fill;

            // The error window is opened without blocking, after the results are in place.
            if(er.ExistError) {
                FrmReportError frmErr = new FrmReportError(app, er);
                frmErr.Show();
            }
        }
    }
}
