using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Gui.Print;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Output
{
    [Collection(ServerStandIn.Collection)]
    public class PrintDiagramJobTests
    {
        public PrintDiagramJobTests(ServerStandIn servers) { }

        /// <summary>The file the printer stand-in's queue writes each job to (.ci/printer).</summary>
        private static readonly string Paper = System.Environment.GetEnvironmentVariable("CADVIZOR_PRINT_FILE") ?? "/tmp/cadvizor-print.ps";

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>The print panel of the backstage's Print tab, where the print commands put it.</summary>
        private static PnlPrint Panel(AboveApp app) => app.Guis.BackStageTabIndexToPanelCtrls.Values.First().Controls.OfType<PnlPrint>().SingleOrDefault();

        /// <summary>The diagrams the panel's print document draws, a page each.</summary>
        private static List<global::ZenbeNex.CadControl> Pages(PnlPrint panel) => Field<PrintApp>(panel, "_printApp").CadControls;

        // Print diagrams: the ribbon's Print on the open diagram puts the print panel into the
        // backstage's Print tab with the diagram as its one page ("1 / 1"); the project panel's paper
        // print refuses while a diagram of the project is open, and once it is saved and closed loads
        // the project's diagrams into the panel, a page each; the panel's Print button sends the job
        // to the default printer (the CUPS queue of .ci/printer), which writes one PostScript page.
        [Fact]
        public void PrintPanelPrintsAPagePerDiagram()
        {
            using (var open = new OpenDiagram("Print panel"))
            {
                open.Click("bar_btn_add_line");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 300, 100);
                open.Mouse("Down", 300, 100);
                open.Click("bar_btn_print"); // Ctrl+P is this item's shortcut
                var panel = Panel(open.App);
                Assert.Equal("1 / 1", Field<DevExpress.XtraEditors.LabelControl>(panel, "labelControl_pageCount").Text);
                Assert.Same(open.Cad, Pages(panel).Single());
                Assert.Same(Field<PrintApp>(panel, "_printApp").Document, Field<PrintPreviewControl>(panel, "myPrintPreviewControl").Document);

                var projectPanel = open.App.Guis.ProjectPanel;
                var refused = LibraryTool.WhenNoticed();
                PrintJobTests.Item(projectPanel, "bar_btn_paper_print").PerformClick();
                Assert.NotNull(refused());
                Assert.Same(open.Cad, Pages(panel).Single());

                int figures = open.Cad.FigureContainer.DefaultFigures.Count();
                open.Click("bar_btn_save");
                open.App.Guis.TabView.Controller.Close(open.App.Guis.TabView.Documents.Single());
                PrintJobTests.Item(projectPanel, "bar_btn_paper_print").PerformClick();
                panel = Panel(open.App);
                var page = Pages(panel).Single();
                Assert.NotSame(open.Cad, page);
                Assert.Equal(figures, page.FigureContainer.DefaultFigures.Count());

                File.Delete(Paper);
                Field<DevExpress.XtraEditors.SimpleButton>(panel, "simpleButton_print").PerformClick();
                for (int i = 0; i < 100 && !(File.Exists(Paper) && File.ReadAllText(Paper).Contains("%%EOF")); i++) System.Threading.Thread.Sleep(200);
                string ps = File.ReadAllText(Paper);
                Assert.StartsWith("%!PS", ps);
                Assert.Contains("%%Pages: 1", ps);
            }
        }
    }
}
