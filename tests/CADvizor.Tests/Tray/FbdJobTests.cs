using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADVizorMain;
using CADvizor.Tests.Network;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Lemonade.Core;
using MongoRepository;
using NPOI.XSSF.UserModel;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using Xunit;
using ZenbeNex;
using ZenbeNex.Kernel;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Tray
{
    // The formboard screens of the tray's FBD window, on a design opened from its tree.
    [Collection(ServerStandIn.Collection)]
    public class FbdJobTests
    {
        // Circuit-check data: the generator reads the connector page from the open design,
        // one test point per cavity of the connector's library housing, and stores it for the
        // design's revision; the tooling-list step before any connector was read is refused.
        [Fact]
        public void CircuitCheckConnectorPageIsReadFromTheDesignAndStored()
        {
            OnDesign("P-115", w =>
            {
                var form = Open<CircuitCheckDataGenForm>(w, "btnCircuitcheckdata");
                var refused = Library.LibraryTool.WhenNoticed();
                Field<BarButtonItem>(form, "btn_toolling").PerformClick();
                Assert.Equal("커넥터 정보를 먼저 등록하세요.", refused());

                Field<BarButtonItem>(form, "btn_DWG").PerformClick();
                var saved = Library.LibraryTool.WhenNoticed();
                Field<BarButtonItem>(form, "btn_save").PerformClick();
                Assert.NotNull(saved());
                var data = new MongoRepository<CircuitCheckData>(HarnessAppSettings.BomManagerAddress).GetById(w.Design.ParentRevisionId);
                Assert.Equal(new[] { "1 1 2 1 CN1", "2 1 2 2 CN1" }, data.connTab.Select(c => string.Join(" ", c.IO, c.Connector, c.Hole, c.Pin, c.Image)));
            });
        }

        // Formboard tooling list: the assembly tooling list of the open design is written
        // into the folder chosen, one row per jig series and name with its number; OK before a
        // type is chosen is refused.
        [Fact]
        public void AssemblyToolingListIsWrittenFromTheDesign()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                OnDesign("P-116", w =>
                {
                    var form = Open<ToolingListForm>(w, "btnToolinglist");
                    var refused = Library.LibraryTool.WhenNoticed();
                    Field<SimpleButton>(form, "simpleButton_ok").PerformClick();
                    Assert.Equal("타입을 설정 하십시오.", refused());

                    Field<CheckEdit>(form, "checkEdit_조립").Checked = true;
                    WhenFolderAsked(dir);
                    Field<SimpleButton>(form, "simpleButton_folder").PerformClick();
                    ServerStandIn.WhenShown<JToolingListSpreadsheet>(sheet =>
                    {
                        var notice = Library.LibraryTool.WhenNoticed();
                        Library.LibraryTool.All(sheet).OfType<SimpleButton>().Single(b => b.Text == "Save").PerformClick();
                        Assert.NotNull(notice());
                        sheet.Close();
                    });
                    Field<SimpleButton>(form, "simpleButton_ok").PerformClick();
                });
                var sheetRead = new XSSFWorkbook(Path.Combine(dir, "Assembly Tooling List.xlsx")).GetSheetAt(0);
                Assert.Equal("JS J-10 1", string.Join(" ", sheetRead.GetRow(3).Cells.Skip(1).Select(c => c.ToString())));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A jig is deleted from an FBD design that also holds a relation with no parent item.
        [Fact]
        public void AJigIsDeletedBesideARelationWithoutParent()
        {
            OnDesign("P-117", w =>
            {
                w.Design.Category = "FBD";
                var jig = w.Design.Document.PartAssignments.GetItems<JigAssignment>().Single();
                w.Design.RelationContainer.AddOneToOneRelation(new OneToOneRelation("note"));
                new HarnessItemDeletion<JigAssignment, Node>(w.Design, AppHelper.GetLayer(w.Design, HarnessLayerType.Others), jig.Id).Execute();
                Assert.Empty(w.Design.Document.PartAssignments.GetItems<JigAssignment>());
            });
        }

        /// <summary>Makes a design of the part number through the harness panels, opens it from the
        /// FBD window's tree and draws on it, with the actions of the design program's tools, a
        /// node holding connector CN1 (library housing H-2, two cavities) and assembly jig J-10.</summary>
        private static void OnDesign(string partNumber, Action<FrmModuleScreens> job)
        {
            Design made = null;
            HarnessStore.InWindow(ModuleNames.FBD, w =>
            {
                made = HarnessStore.MakeDesign(w, partNumber);
                HarnessAppSettings.PartDB.CreatePart(new ConnectorHousing { InternalNumber = "H-2", ManufacturerNumber = "M-2", NumberOfCavities = 2 });
            });
            HarnessStore.InWindow(ModuleNames.FBD, w =>
            {
                w.Tree.FocusedNode = w.Tree.FindNodeByKeyID(made.Id);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.Tree, new object[] { EventArgs.Empty });
                var node = new Node();
                new NodeCreation(w.Design, new NodeCreationInfo { Circle = new Circle(100, 100, 5), Node = node }).Execute();
                var housing = HarnessAppSettings.PartDB.Parts<ConnectorHousing>().First(h => h.InternalNumber == "H-2");
                new ConnectorCreation(w.Design, new FBDConnectorUIInfo { ConnDBInfo = housing, LocationName = "CN1" },
                    new List<IFigure> { new RectangleFigure(90, 90, 20, 20) }, new List<IFigure>(), new List<IFigure>(), node.Id, "Connector").Execute();
                new FBDJigCreation(w.Design, new Jig { Series = "JS", Name = "J-10" }, new CompoundFigure(new List<IFigure> { new RectangleFigure(95, 80, 10, 10) }),
                    AppHelper.GetLayer(w.Design, HarnessLayerType.Node).FindFigure(node.Id), 0, "").Execute();
                try { job(w); }
                finally { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Owner == w).ToList()) f.Dispose(); }
            });
        }

        /// <summary>Clicks the window's button and gives the screen it shows.</summary>
        private static T Open<T>(FrmModuleScreens window, string button) where T : Form
        {
            ((SimpleButton)window.Controls.Find(button, true).Single()).PerformClick();
            return Application.OpenForms.OfType<T>().Single(f => f.Visible);
        }

        /// <summary>Answers the next folder picker shown, as a user does: picks the folder and
        /// clicks OK.</summary>
        private static void WhenFolderAsked(string folder)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                if (dialog == null) return;
                timer.Dispose();
                Field<FolderBrowserDialog>(dialog, "owner").SelectedPath = folder;
                Library.LibraryTool.All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
            timer.Start();
        }
    }
}
