// Written for this build because no file of the tree holds it: 071_ holds only the Execute half of
// the standard report plug-in. This is its entry class, which ReportPlugin.LoadPlugins finds in the
// Plugins folder under the name "Standard" (PlugInCol.Standard, the name PnlMfgReport falls back to).
// Like 069's IxbeLorReport it runs the reports the document asks for under the progress form, then
// shows their panels in the report window and any errors they met.
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Error;
using CircuitDesignPresentor.Gui.Etc;
using CircuitDesignPresentor.Gui.Report;
using CommonReportUI.Gui.Error;
using DevExpress.XtraEditors;
using LocalizationPackage;
using PlugInStandardReport.Execute;
using ReportResult.Gui;
using AboveReport = CircuitDesignPackage.Report.AboveReport;

namespace PlugInStandardReport
{
    public class StandardReport : IPlugIn
    {
        public string Name
        {
            get { return PlugInCol.Standard; }
        }

        public void Run(IApp app, ReportDocument doc)
        {
            List<AboveReport> reports = Filter(doc);
            if (reports.Count == 0) return;

            FrmProgress frm = new FrmProgress(app, doc._ri);
            frm._reports = reports;
            frm.ShowDialog();
            if (frm._reports == null) return;

            ReportErrResult er = new ReportErrResult();
            List<XtraUserControl> rusList = new List<XtraUserControl>();
            foreach (AboveReport rep in frm._reports)
            {
                XtraUserControl control = rep.Create();
                if (control == null) continue;

                rusList.Add(control);
                er.Merge(rep.ErrResult);
            }

            FrmReportResult ui = new FrmReportResult(app, rusList, doc);

            if (app.ReportMain == null) return;
            FrmReportMain reportMain = app.ReportMain as FrmReportMain;
            reportMain.btnBack.Visible = true;
            reportMain.Text = app.Localizer.GetCaption(MenuStrings.창_보고서);
            System.Windows.Forms.Control old = reportMain.tableLayoutPanel1.GetControlFromPosition(1, 0);
            if (old != null) reportMain.tableLayoutPanel1.Controls.Remove(old);
            reportMain.tableLayoutPanel1.Controls.Add(ui, 1, 0);
            ui.Dock = System.Windows.Forms.DockStyle.Fill;

            if (er.ExistError)
            {
                FrmReportError frmErr = new FrmReportError(app, er);
                frmErr.Show();
            }
        }

        /// <summary>
        /// The reports of this plug-in the document asks for (ReportDocument.Do has gathered their
        /// objects), in the order of the standard report.
        /// </summary>
        public static List<AboveReport> Filter(ReportDocument doc)
        {
            List<AboveReport> reports = new List<AboveReport>();
            if (doc.ExecuteReports.Contains(ReportType.WireList))
                reports.Add(new ReportWireList(doc) { Type = ReportType.WireList });
            if (doc.ExecuteReports.Contains(ReportType.NetList))
                reports.Add(new ReportNetList(doc) { Type = ReportType.NetList });
            if (doc.ExecuteReports.Contains(ReportType.ElectricDeviceList))
                reports.Add(new ReportElectricDeviceList(doc) { Type = ReportType.ElectricDeviceList });
            return reports;
        }
    }
}
