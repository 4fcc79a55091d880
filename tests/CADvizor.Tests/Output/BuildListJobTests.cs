using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui.Report;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Output
{
    [Collection(ServerStandIn.Collection)]
    public class BuildListJobTests
    {
        public BuildListJobTests(ServerStandIn servers) { }

        /// <summary>The report window the main window's report item opens (the user has the
        /// "Logic Report" right besides the edit rights), and its logic report panel.</summary>
        internal static PnlLogicReport ReportPanel(OpenDiagram open, string item = "bar_btn_report")
        {
            open.Click(item);
            var window = Application.OpenForms.OfType<FrmReportMain>().Last(f => f.Visible);
            return window.Controls.Find("PnlLogicReport", true).OfType<PnlLogicReport>().Last();
        }

        internal static List<BuildListDB> Stored(string projectId) =>
            NetObjGetter.FindDocuments<BuildListDB>(DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CadIntegrationReport.ToString()),
                CollectionNames.Designs, projectId, "BuildListDB").Values.ToList();

        // Manage report build lists: the report window's build-list button stores the checked
        // diagrams as "BuildList 1" in the project; the same diagrams again are refused (the user
        // is told which list holds them); the list's Delete menu removes it from the store.
        [Fact]
        public void BuildListIsStoredRefusedTwiceAndDeleted()
        {
            using (var open = PrintJobTests.DrawnAndClosed("Report build list"))
            {
                var panel = ReportPanel(open);
                panel.btn_BuildList.PerformClick();
                var list = Assert.Single(Stored(open.App.Project.Id));
                Assert.Equal("BuildList 1", list.Name);
                Assert.Equal(new[] { open.Design.Id }, list.DesignIds);
                Assert.Equal(new[] { "BuildList 1" }, panel.Lsb_BuildList.Items.Cast<object>().Select(i => i.ToString()));

                PrintJobTests.WhenShown("MessageBoxForm", f => f.DialogResult = DialogResult.OK);
                panel.btn_BuildList.PerformClick();
                Assert.Single(Stored(open.App.Project.Id));

                panel.Lsb_BuildList.SelectedIndex = 0;
                panel.Lsb_BuildList.ContextMenuStrip.Items[1].PerformClick();
                Assert.Empty(Stored(open.App.Project.Id));
                Assert.Empty(panel.Lsb_BuildList.Items);
            }
        }
    }
}
