using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;
using AboveReport = CircuitDesignPresentor.Gui.Report.AboveReport;
using CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport;
using Xunit;

namespace CADvizor.Tests.Reports
{
    // J-62: the connector list as the standard report runs it: the report window's choice goes
    // through ReportFilter, the progress form runs Do, and Create gives the result panel.
    public class LogicReportJobTests
    {
        public LogicReportJobTests() => EnglishCaptions.Install();

        [Fact]
        public void ConnectorListGroupsConnectorsByTheirHarnessCodes()
        {
            var design = new DesignDB { Id = "d1", Name = "MAIN-A", SchematicConnMgrId = "scm", EntityConnMgrId = "ecm", EntityMgrId = "em" };
            EntityManager schm = new EntityManager(), conn = new EntityManager(), ent = new EntityManager();
            foreach (var c in new[] { ("x2", "H1,H2"), ("x1", "H1") })
            {
                schm.Add(new SchmConn("s-" + c.Item1, "ec-" + c.Item1) { Type = SchmConn.CONNECTOR });
                conn.Add(new EntityConn("e-" + c.Item1) { Id = "ec-" + c.Item1 });
                ent.Add(new ConnectorEntity { Id = "e-" + c.Item1, Name = c.Item1.ToUpperInvariant(), HarnessCode = c.Item2 });
            }
            var doc = new ReportDocument(null, "p1", "BL1", new List<string> { "d1" }, new List<ReportType> { ReportType.ConnectorList });
            doc.DesignMap.Add("d1", design);
            doc.ModelMap.Add("scm", schm);
            doc.ModelMap.Add("ecm", conn);
            doc.ModelMap.Add("em", ent);
            doc.SharedEntyMgr = new EntityManager();
            doc.Do();

            AboveReport report = Assert.Single(new ReportFilter(null, doc).Filter());
            Assert.Equal(string.Empty, report.Do(new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null)));
            using (var panel = report.Create())
            {
                var grids = All(panel).OfType<DevExpress.XtraGrid.GridControl>().Where(g => g.Name.StartsWith("m_Gc")).ToList();
                Assert.Equal(new[] { "m_GcH1", "m_GcH2" }, grids.Select(g => g.Name));
                Assert.Equal(new[] { "X1", "X2" }, ((IEnumerable<ConnectorData>)grids[0].DataSource).Select(r => r.Name));
                Assert.Equal(new[] { "X2" }, ((IEnumerable<ConnectorData>)grids[1].DataSource).Select(r => r.Name));
            }
            Assert.False(report.ErrResult.ExistError);
        }

        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }
}
