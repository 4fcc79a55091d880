using System.Linq;
using System.Reflection;
using AccessConfigService;
using CADvizor.Tests.Projects;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    /// <summary>Faults on job paths: each test goes the job's way to the place that was wrong.</summary>
    [Collection(ServerStandIn.Collection)]
    public class FaultJobTests
    {
        public FaultJobTests(ServerStandIn servers) { }

        // Open a project: the project panel's open button lists the projects stored where the
        // project's creation stores them, leaving out those already open; the dialog is closed.
        [Fact]
        public void OpenButtonListsTheStoredProjects()
        {
            using (var window = new MainWindowProject("Fault open"))
            {
                var app = window.App;
                var other = new CircuitDesignPackage.Document.ProjectDB { Name = "Fault open other" }; // stored by another session
                bool ok;
                CircuitDesignPresentor.Network.NetObjUtil.Send(new CircuitDesignPresentor.Network.NMCProjectCreate(other, null), true, out ok);
                System.Data.DataTable listed = null;
                ServerStandIn.WhenShown<DialogUI.DlgSelectOpeningProject>(f => { listed = (System.Data.DataTable)f.gcProject.DataSource; f.Close(); });
                typeof(ProjectSystem.PnlLogicProjectMain).GetMethod("bar_btn_project_open_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(app.Guis.ProjectPanel, new object[] { null, null });
                var ids = listed.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["ID"]).ToList();
                Assert.Contains(other.Id, ids);
                Assert.DoesNotContain(app.Project.Id, ids); // already open in the tree
            }
        }

        // A net of a twisted multicore dragged with the mouse regenerates the
        // multicore's indicators, which lie on the layer the twist put them on.
        [Fact]
        public void DraggedMulticoreNetKeepsItsIndicators()
        {
            using (var open = new OpenDiagram("Fault indicator"))
            {
                NetAndMulticoreJobTests.TwoNets(open);
                open.Key(Keys.Control | Keys.A);
                open.Click("bar_btn_add_twist");
                open.Key(Keys.Escape);
                open.Mouse("Move", 250, 120);
                open.Mouse("Down", 250, 120);
                open.Mouse("Up", 250, 120);
                open.Mouse("Down", 250, 120);
                open.Mouse("Move", 250, 110);
                open.Mouse("Move", 250, 100);
                open.Mouse("Up", 250, 100);

                open.SaveAndReopen();
                var reopened = open.Design;
                var indicators = Schms(reopened, MfgConstant.CT_INDICATOR);
                Assert.Equal(2, indicators.Length);
                Assert.All(indicators, i => Assert.NotNull(AppHelper.GetLayer(reopened, CircuitLayerCategory.DIRECTION).FindFigure(i.Id)));
            }
        }

        // The cross-sheet lookups the shared-wire, offpage and DRC jobs rest on: a sheet of the
        // project that is not open is found with its managers where the diagram creation stores
        // them (the active module's database: DesignDB in Project, managers in EntityManager).
        [Fact]
        public void ClosedSheetIsFoundByTheProjectLookups()
        {
            using (var open = new OpenDiagram("Fault sheets"))
            {
                string id = ProjectJobTests.StoreDiagram(open.App, "Closed sheet", 2);
                var project = open.App.Project;
                Assert.Equal("Closed sheet", project.FindDesignMetaFromDB(id).Name);
                Assert.Contains(id, project.FindDesigns(new[] { id }).Keys);
                Assert.Contains(id, project.FindEntityConnAndUsageMgrPairs(new[] { id }).Keys);
            }
        }

        // Copy and paste objects: the ribbon's paste item with nothing copied and an empty
        // clipboard (GetDataObject gives null then, as documented) says it has nothing it can paste.
        [Fact]
        public void PasteWithNothingCopiedSaysSo()
        {
            using (var open = new OpenDiagram("Fault paste"))
            {
                Clipboard.Clear();
                open.Click("bar_btn_paste");
                Assert.Contains(open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.Ui_EventMessage_UnknownFormatPaste), open.App.Guis.OutputTxtBox.Text);
            }
        }
    }
}
