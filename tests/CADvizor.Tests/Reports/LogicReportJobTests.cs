/*
 * Checks the connector list report in two ways. One goes through the main window's report panel on
 * a drawn diagram with two plugs; the other builds a ReportDocument from hand-made managers and
 * runs ReportFilter, Do and Create directly. The hand-built path needs the same order each time:
 * fill DesignMap, ModelMap and SharedEntyMgr, call doc.Do, filter down to the single report, run
 * its Do, then Create the panel. The last test exports from that panel to a path whose folder does
 * not exist and expects an IOException.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;
using AboveReport = CircuitDesignPresentor.Gui.Report.AboveReport;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using Xunit;

namespace CADvizor.Tests.Reports
{
    [Collection(ServerStandIn.Collection)]
    public class LogicReportJobTests
    {
        public LogicReportJobTests(ServerStandIn servers) => EnglishCaptions.Install();

        // Generate logic reports: the main window's report item opens the report window; with a
        // build list of the diagram chosen and only the connector list checked, Report (No to the rule
        // check) docks the result view, whose All grid lists the diagram's placed connectors.
        // Report with no report type checked only warns.
        [Fact]
        public void ConnectorListOfPlacedConnectorsFromTheRibbon()
        {
            using (var open = new OpenDiagram("Report connectors"))
            {
                // Each pass clicks the plug tool and presses at two corners, (x, 100) and (x+100,
                // 160), so the two plugs land apart at x 100 and x 400.
                foreach (int x in new[] { 100, 400 })
                {
                    open.Click("bar_btn_add_plug");
                    open.Mouse("Down", x, 100);
                    open.Mouse("Move", x + 100, 160);
                    open.Mouse("Down", x + 100, 160);
                }
                open.Click("bar_btn_save");
                // The connector names are read from the saved design and sorted, which is the
                // order the result grid must list them in.
                var names = Schematic.SchematicJobTests.Schms(open.Design, MfgConstant.CT_PLUG)
                    .Select(p => ((ConnectorEntity)FindQueries.EntityBySchmId<EntityPack>(open.Design, p.Id)).Name).OrderBy(n => n).ToList();
                // Both plugs must have got distinct, non-empty names, or the grid comparison below
                // would prove little.
                Assert.Equal(2, names.Where(n => !string.IsNullOrEmpty(n)).Distinct().Count());
                open.CloseDiagram();

                var panel = Output.BuildListJobTests.ReportPanel(open);
                var window = panel.FindForm();
                // The build lists are loaded and the first one is selected before the report types
                // are set.
                panel.btn_BuildList.PerformClick();
                panel.Lsb_BuildList.SelectedIndex = 0;
                // Every report type is unchecked, so the first Report run has nothing to report.
                foreach (var c in new[] { panel.ChkE_ConnectorList, panel.ChkE_NetList, panel.ChkE_ElectricDevice, panel.ChkE_OptionList,
                    panel.ChkE_SymbolDrawing, panel.ChkE_WireList, panel.ChkE_WireListWithDevice }) c.Checked = false;
                // The warning for no checked type is answered OK, and no result view may appear.
                Projects.ProjectJobTests.Answer(DialogResult.OK);
                panel.btn_Report.PerformClick();
                Assert.Empty(window.Controls.Find("FrmReportResult", true));

                panel.ChkE_ConnectorList.Checked = true;
                // No is the answer to the rule-check question, so the report runs without the
                // check.
                Projects.ProjectJobTests.Answer(DialogResult.No);
                panel.btn_Report.PerformClick();
                var result = window.Controls.Find("FrmReportResult", true).Single();
                var grid = All(result).OfType<DevExpress.XtraGrid.GridControl>().Single(g => g.Name == "AllGc");
                // The All grid's rows must match the sorted names exactly, in both count and
                // order.
                Assert.Equal(names, ((IEnumerable<ConnectorData>)grid.DataSource).Select(r => r.Name));
            }
        }

        // The connector list's per-harness tabs, as the standard report runs it: ReportFilter,
        // Do, and Create gives the result panel with a grid per harness code.
        [Fact]
        public void ConnectorListGroupsConnectorsByTheirHarnessCodes()
        {
            // Connector X2 belongs to harnesses H1 and H2 and X1 to H1 only. X2 is added first,
            // yet the H1 grid lists X1 before X2.
            var design = new DesignDB { Id = "d1", Name = "MAIN-A", SchematicConnMgrId = "scm", EntityConnMgrId = "ecm", EntityMgrId = "em" };
            EntityManager schm = new EntityManager(), conn = new EntityManager(), ent = new EntityManager();
            foreach (var c in new[] { ("x2", "H1,H2"), ("x1", "H1") })
            {
                schm.Add(new SchmConn("s-" + c.Item1, "ec-" + c.Item1) { Type = SchmConn.CONNECTOR });
                conn.Add(new EntityConn("e-" + c.Item1) { Id = "ec-" + c.Item1 });
                ent.Add(new ConnectorEntity { Id = "e-" + c.Item1, Name = c.Item1.ToUpperInvariant(), HarnessCode = c.Item2 });
            }
            // The document covers design d1 with only the ConnectorList type, so the filter yields
            // exactly one report.
            var doc = new ReportDocument(null, "p1", "BL1", new List<string> { "d1" }, new List<ReportType> { ReportType.ConnectorList });
            doc.DesignMap.Add("d1", design);
            doc.ModelMap.Add("scm", schm);
            doc.ModelMap.Add("ecm", conn);
            doc.ModelMap.Add("em", ent);
            // SharedEntyMgr is set to an empty manager, and the document's Do runs only after all
            // the maps are filled.
            doc.SharedEntyMgr = new EntityManager();
            doc.Do();

            AboveReport report = Assert.Single(new ReportFilter(null, doc).Filter());
            // The test expects Do to return an empty string; ErrResult is checked again after
            // Create.
            Assert.Equal(string.Empty, report.Do(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null)));
            using (var panel = report.Create())
            {
                var grids = All(panel).OfType<DevExpress.XtraGrid.GridControl>().Where(g => g.Name.StartsWith("m_Gc")).ToList();
                // A comma-separated harness code gives one grid per code, H1 and H2, each named
                // m_Gc plus the code.
                Assert.Equal(new[] { "m_GcH1", "m_GcH2" }, grids.Select(g => g.Name));
                Assert.Equal(new[] { "X1", "X2" }, ((IEnumerable<ConnectorData>)grids[0].DataSource).Select(r => r.Name));
                Assert.Equal(new[] { "X2" }, ((IEnumerable<ConnectorData>)grids[1].DataSource).Select(r => r.Name));
            }
            Assert.False(report.ErrResult.ExistError);
        }

        // Exporting the connector list into a folder that does not exist fails visibly
        // instead of passing as if the file were written.
        [Fact]
        public void ConnectorListExportIntoAMissingFolderFails()
        {
            EntityManager schm = new EntityManager(), conn = new EntityManager(), ent = new EntityManager();
            schm.Add(new SchmConn("s-x1", "ec-x1") { Type = SchmConn.CONNECTOR });
            conn.Add(new EntityConn("e-x1") { Id = "ec-x1" });
            ent.Add(new ConnectorEntity { Id = "e-x1", Name = "X1", HarnessCode = "H1" });
            var doc = new ReportDocument(null, "p1", "BL1", new List<string> { "d1" }, new List<ReportType> { ReportType.ConnectorList });
            doc.DesignMap.Add("d1", new DesignDB { Id = "d1", Name = "MAIN-A", SchematicConnMgrId = "scm", EntityConnMgrId = "ecm", EntityMgrId = "em" });
            doc.ModelMap.Add("scm", schm);
            doc.ModelMap.Add("ecm", conn);
            doc.ModelMap.Add("em", ent);
            doc.SharedEntyMgr = new EntityManager();
            doc.Do();
            AboveReport report = Assert.Single(new ReportFilter(null, doc).Filter());
            report.Do(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null));
            using (var panel = (ReportResult.Gui.PnlConnectorList)report.Create())
                Assert.ThrowsAny<System.IO.IOException>(() => panel.ExportToExcel(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName(), "list.xlsx")));
        }

        /// <summary>
        /// The same depth-first walk over the whole control tree, each control before its children.
        /// </summary>
        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }
}
