using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.PropertyM;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class LibraryPartJobTests
    {
        // The captions first: the grid columns the tests name (CommonCol) are read from them.
        public LibraryPartJobTests(ServerStandIn servers) => CADvizor.Tests.Reports.EnglishCaptions.Install();

        // Assign a library part to an object (library selector, library hot-key, library copy
        // and paste): a connector made in the library tool (Connector tab, New) is offered in the
        // library window that the hot key (Ctrl+X) opens for the selected plug; a double-click on
        // its row gives the plug the part, stored and shown in its property panel. The hot key
        // pressed again while the window is open does nothing (one selector at a time).
        [Fact]
        public void HotKeyGivesTheSelectedPlugALibraryPart()
        {
            using (var tool = new LibraryTool())
            {
                tool.Tile("tile_btn_Connector");
                ServerStandIn.WhenShown<FlyoutDialog>(d =>
                {
                    var edits = LibraryTool.All(d).OfType<TextEdit>().ToList();
                    edits[0].Text = "CON-40";
                    edits.OfType<SpinEdit>().First().Text = "2";
                    LibraryTool.All(d).OfType<SimpleButton>().Single(b => b.Text == "Save").PerformClick();
                });
                var created = LibraryTool.WhenNoticed();
                tool.Command("New");
                Assert.Equal("Created.", created());
            }
            using (var open = new OpenDiagram("Library hot key"))
            {
                open.Click("bar_btn_add_plug");
                foreach (var (what, x, y) in new[] { ("Down", 100, 100), ("Move", 200, 160), ("Down", 200, 160), ("Move", 100, 130), ("Down", 100, 130), ("Up", 100, 130) })
                    open.Mouse(what, x, y);
                var plug = Schms(open.Design, (int)EntityType.Plug).Single();
                Assert.Single(open.Cad.SelectionService.SelectionFigures);

                open.Key(Keys.Control | Keys.X);
                open.Key(Keys.Control | Keys.X);
                var selector = Application.OpenForms.Cast<Form>().SelectMany(LibraryTool.All).OfType<PnlLibrarySelector>().Single();
                var table = LibraryTool.All(selector).OfType<DataGridView>().Single();
                int row = selector.Gv.LocateByValue(CircuitDesignPackage.Data.CommonCol.PartNumber, "CON-40");
                string id = (string)selector.Gv.GetRowCellValue(row, "Id");
                Assert.NotEmpty(id);
                var at = table.GetRowDisplayRectangle(selector.Gv.GetVisibleIndex(row), false);
                foreach (var what in new[] { "Down", "Up", "DoubleClick" })
                    OpenDiagram.Mouse(table, what, at.X + at.Width / 2, at.Y + at.Height / 2);
                selector.FindForm().Close();

                open.SaveAndReopen();
                Assert.Equal(id, FindQueries.EntityBySchmId<ConnectorEntity>(open.Design, plug.Id).LibraryId);
                // The plug's properties, as the property panel (Ctrl+Shift+Y) shows them for it.
                open.Cad.SelectionService.Selects(new[] { open.Cad.FigureContainer.FindFigure(plug.Id) });
                open.Key(Keys.Control | Keys.Shift | Keys.Y);
                var info = Field<DevExpress.XtraGrid.Views.Grid.GridView>(open.App.Guis.MainPropertyFrm._logic, "gv_info");
                Assert.Equal("CON-40", info.GetRowCellValue(info.LocateByValue("Key", "PartNumber"), "Value"));
            }
        }

        // Edit object properties, additional properties and sub-parts: the property panel
        // (Ctrl+Shift+Y) shows the selected device; its name changed there, and its label hidden,
        // is stored with Enter. An empty name is not saved.
        [Fact]
        public void DeviceNameIsEditedInThePropertyPanel()
        {
            using (var open = new OpenDiagram("Library properties"))
            {
                open.Click("bar_btn_add_device");
                foreach (var (what, x, y) in new[] { ("Down", 100, 100), ("Move", 200, 160), ("Down", 200, 160), ("Move", 100, 130), ("Down", 100, 130), ("Up", 100, 130) })
                    open.Mouse(what, x, y);
                var device = Schms(open.Design, MfgConstant.CT_D).Single();
                open.Key(Keys.Control | Keys.Shift | Keys.Y);
                var tab = open.App.Guis.MainPropertyFrm;
                var grid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(tab._logic, "gv_info");
                int name = grid.LocateByValue("Key", "Name");
                var save = Field<DevExpress.XtraTab.XtraTabControl>(tab, "mainTabControl").CustomHeaderButtons[1];
                grid.SetRowCellValue(name, "Value", "");
                Enter(tab);
                Assert.False(save.Enabled);
                grid.SetRowCellValue(name, "Value", "D-41");
                grid.SetRowCellValue(name, "Visible", false);
                Assert.True(save.Enabled);
                Enter(tab);

                open.SaveAndReopen();
                Assert.Equal("D-41", FindQueries.EntityBySchmId<EntityPack>(open.Design, device.Id).Name);
                Assert.Equal(0, FindQueries.Schm(open.Design, device.Id).VisibleAttributes["Name"]);
            }
        }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        // Enter pressed in the property panel, as its window receives it.
        private static void Enter(Control panel)
        {
            var msg = new Message();
            panel.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { msg, Keys.Return });
        }
    }
}
