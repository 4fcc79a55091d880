// Written from its caller because no file of the tree holds it: 070 ReportFilter puts it after the
// WiringTable as the "wire report by injection (Sachool)" table (ReportType.WireList), sharing the
// wiring table's sub-table (SubListMap) and the BOM's part list (BomListMap). The wiring table fills
// the sub-table with a copy of its rows per part number when it runs (its Do, which the progress
// form runs first); this table shows those shared rows, so what is edited in one view shows in the
// other. Follows WiringTable.
using System.ComponentModel;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using LocalizationPackage;

namespace PlugInDRARIRELReport.Execute
{
    public class SachoolWiringTable : AboveReport
    {
        private ICircuitDesign _design;

        public SachoolWiringTable(ReportDocument doc, ICircuitDesign design)
            : base(doc)
        {
            _design = design;
        }

        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            if (bw != null) bw.ReportProgress(0);

            // Without the wiring table's rows there is nothing to show: the work is cancelled with
            // the report's caption, as the wiring table does.
            if (_subListMap == null || _subListMap.Count == 0)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.WireReportBySachool);
            }
            if (bw != null) bw.ReportProgress(100);
            return string.Empty;
        }

        public override XtraUserControl Create()
        {
            if (_subListMap == null || _subListMap.Count == 0) return null;
            if (_doc == null || _doc.App == null) return null;
            string caption = _doc._lcz.GetCaption(MenuStrings.WireReportBySachool);
            return new ReportResult.Gui.PnlReportList(_subListMap, _doc.App, caption, null) { Tag = caption };
        }
    }
}
