// Written for this build because no file of the tree holds it: 070_ has no class that implements the
// plug-in interface. This is its entry class, which ReportPlugin.LoadPlugins finds in the Plugins
// folder under the name "DRARIREL" (PlugInCol.DRARIREL). Like 069's IxbeLorReport it runs the
// tables its ReportFilter picks under the progress form, then shows their panels in the report
// window and any errors they met.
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
using ReportResult.Gui;
using AboveReport = CircuitDesignPackage.Report.AboveReport;

namespace PlugInDRARIRELReport
{
    public class DrarirelReport : IPlugIn
    {
        public string Name
        {
            get { return PlugInCol.DRARIREL; }
        }

        public void Run(IApp app, ReportDocument doc)
        {
            ReportFilter filter = new ReportFilter(app, doc);
            List<AboveReport> reports = filter.Filter();
            if (reports == null || reports.Count == 0) return;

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
    }
}
