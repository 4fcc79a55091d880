using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class ObjectJobTests
    {
        public ObjectJobTests(ServerStandIn servers) { }

        // A device placed with the device tool and then selected with a click on its side.
        private static SchmConn SelectedDevice(OpenDiagram open)
        {
            open.Click("bar_btn_add_device");
            open.Mouse("Down", 100, 100);
            open.Mouse("Move", 200, 160);
            open.Mouse("Down", 200, 160);
            open.Mouse("Move", 100, 130);
            open.Mouse("Down", 100, 130);
            open.Mouse("Up", 100, 130);
            Assert.Single(open.Cad.SelectionService.SelectionFigures);
            return Schms(open.Design, MfgConstant.CT_D).Single();
        }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        // Work with shared objects: the ribbon's convert item (Ctrl+M) makes the selected
        // device a shared object of the project; converting it again is refused (it is shared).
        [Fact]
        public void SelectedDeviceBecomesShared()
        {
            using (var open = new OpenDiagram("Object shared"))
            {
                var device = SelectedDevice(open);
                open.Click("bar_btn_convert_shared");
                string refused = open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.EnableSharedFail);
                Assert.DoesNotContain(refused, open.App.Guis.OutputTxtBox.Text);
                open.Click("bar_btn_convert_shared");
                Assert.Contains(refused, open.App.Guis.OutputTxtBox.Text);

                open.SaveAndReopen();
                var schm = Schms(open.Design, MfgConstant.CT_D).Single();
                Assert.Equal(device.Id, schm.Id);
                Assert.True(FindQueries.Cvty(open.Design, schm).Shared);
            }
        }

        // Fit a symbol to a device: on a selected symbol (a group tagged "Symbol" with its
        // boundary) the menu's Fit To Device item sets the picking tool; a click on a device's
        // side scales the symbol onto the device's box.
        [Fact]
        public void SymbolIsFittedToThePickedDevice()
        {
            using (var open = new OpenDiagram("Object fit symbol"))
            {
                var device = open.Cad.FigureContainer.FindFigure(SelectedDevice(open).Id);
                var symbol = new global::ZenbeNex.CompoundFigure(new global::ZenbeNex.IFigure[]
                {
                    new global::ZenbeNex.RectangleFigure(0, 0, 10, 5) { Category = -4000 },
                    new global::ZenbeNex.SegmentFigure(0, 0, 10, 5) { Category = (int)global::ZenbeNex.FigureCategory.LineSegment },
                }) { Tag = "Symbol" };
                open.Cad.FigureContainer.AddFigure(symbol);
                open.Cad.SelectionService.ClearAllSelections();
                open.Cad.SelectionService.Selects(new[] { symbol });
                var menu = System.Activator.CreateInstance(typeof(ProjectSystem.AboveApp).Assembly.GetType("ProjectSystem.ContextMenuController.GeneralCxtMenuController"), open.App, false);
                ((DevExpress.Utils.Menu.DXPopupMenu)menu.GetType().GetMethod("CreateCxtMenu").Invoke(menu, null)).Items[0].GenerateClickEvent();
                open.Mouse("Move", 100, 130);
                open.Mouse("Down", 100, 130);
                Assert.Equal(device.FitBox.Left, symbol.FitBox.Left, 3);
                Assert.Equal(device.FitBox.Bottom, symbol.FitBox.Bottom, 3);
                Assert.Equal(device.FitBox.Width, symbol.FitBox.Width, 3);
                Assert.Equal(device.FitBox.Height, symbol.FitBox.Height, 3);
            }
        }

        // A double-click on the empty area of the project's share tree, below its nodes
        // and with none of them selected, places nothing.
        [Fact]
        public void DoubleClickOnTheShareTreesEmptyAreaPlacesNothing()
        {
            using (var open = new OpenDiagram("Object shared tree"))
            {
                var tree = (DevExpress.XtraTreeList.TreeList)open.App.Project.ShareTree.TreeGui;
                tree.CollapseAll();
                Application.DoEvents();
                Assert.Empty(tree.Selection);
                var at = (from y in Enumerable.Range(0, tree.Height) from x in Enumerable.Range(0, tree.Width)
                          let hit = tree.CalcHitInfo(new System.Drawing.Point(x, y))
                          where hit.Node == null && hit.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Empty
                          select new System.Drawing.Point(x, y)).Last();
                var rows = tree.GetChildAtPoint(at);
                at = rows.PointToClient(tree.PointToScreen(at));
                int figures = open.Cad.FigureContainer.AllFigures.Count();
                foreach (var e in new[] { "Down", "Up", "DoubleClick" }) OpenDiagram.Mouse(rows, e, at.X, at.Y);
                Assert.Equal(figures, open.Cad.FigureContainer.AllFigures.Count());
            }
        }

        // Assign harness codes: the nav-bar harness-code panel's add button stores a code in
        // the project's list (after its refresh button picked the open project); with the wire
        // between two devices among the selection, Ctrl+H asks for the code and gives it to the
        // wire. A code that is not in the project's list is refused and the dialog stays open.
        [Fact]
        public void WireGetsAHarnessCodeOfTheProjectList()
        {
            using (var open = new OpenDiagram("Object harness code"))
            {
                var panel = open.App.Guis.HarnessCodePanel;
                panel.BarBtnRefresh.PerformClick();
                ServerStandIn.WhenShown<PanelUI.ProjectMgr.FrmCode>(f =>
                {
                    f.Controls.Find("teCode", true).Single().Text = "H1";
                    ((DevExpress.XtraEditors.SimpleButton)f.Controls.Find("btnOk", true).Single()).PerformClick();
                });
                panel.BarBtnAddHarnessCode.PerformClick();

                WireBetweenTwoDevices(open);
                open.Key(Keys.Control | Keys.A);
                bool keptOpen = false;
                ServerStandIn.WhenShown<CircuitDesignPresentor.Gui.Editor.FrmHarnessCodeEditor>(f =>
                {
                    var text = Field<Control>(f, "Tx_Hnc");
                    var ok = Field<DevExpress.XtraEditors.SimpleButton>(f, "BtnOk");
                    text.Text = "H9";
                    ok.PerformClick();
                    keptOpen = f.Visible;
                    text.Text = "H1";
                    ok.PerformClick();
                });
                open.Key(Keys.Control | Keys.H);
                Assert.True(keptOpen);

                open.SaveAndReopen();
                Assert.Equal("H1", Wire(open).HarnessCode);
            }
        }

        // Edit texts and annotation labels: a text placed with the text tool (T) is opened
        // in the text dialog with a double-click on it; the text given there is on the sheet after
        // a save and a reopen. OK with no text keeps the dialog open.
        [Fact]
        public void TextIsEditedWithADoubleClick()
        {
            using (var open = new OpenDiagram("Object text"))
            {
                ServerStandIn.WhenShown<DialogUI.DlgSinglelineText>(f =>
                {
                    f.me_content.Text = "PUMP 1";
                    Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok").PerformClick();
                });
                open.Click("bar_btn_add_text");
                open.Mouse("Move", 200, 200);
                open.Mouse("Down", 200, 200);
                open.Key(Keys.Escape);
                var text = open.Cad.FigureContainer.AllFigures.OfType<global::ZenbeNex.TextFigure>().Single(t => t.Text == "PUMP 1");
                var view = open.Cad.View.ViewHandler;
                int x = (int)view.XPositionToPixel(text.VisibleBox.CenterX), y = (int)view.YPositionToPixel(text.VisibleBox.CenterY);
                bool keptOpen = false;
                string shown = null;
                ServerStandIn.WhenShown<DialogUI.DlgSinglelineText>(f =>
                {
                    var ok = Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok");
                    shown = f.me_content.Text;
                    f.me_content.Text = "";
                    ok.PerformClick();
                    keptOpen = f.Visible;
                    f.me_content.Text = "PUMP 2";
                    ok.PerformClick();
                });
                open.Mouse("Move", x, y);
                open.Mouse("Down", x, y);
                open.Mouse("Up", x, y);
                DoubleClick(open, x, y);
                Assert.Equal("PUMP 1", shown);
                Assert.True(keptOpen);

                open.SaveAndReopen();
                var texts = open.Cad.FigureContainer.AllFigures.OfType<global::ZenbeNex.TextFigure>().Select(t => t.Text).ToList();
                Assert.Contains("PUMP 2", texts);
                Assert.DoesNotContain("PUMP 1", texts);
            }
        }

        // A wire drawn with the wire tool between two devices placed side by side.
        private static void WireBetweenTwoDevices(OpenDiagram open)
        {
            TwoDevices(open);
            open.Click("bar_btn_add_wire");
            foreach (int x in new[] { 200, 400 })
            {
                open.Mouse("Move", x, 130);
                open.Mouse("Down", x, 130);
            }
            open.Key(Keys.Escape);
        }

        // The wire entity of the diagram's only wire.
        private static WireEntity Wire(OpenDiagram open) =>
            Schms(open.Design, MfgConstant.CT_WIRE).Select(w => FindQueries.EntityBySchmId<EntityPack>(open.Design, w.Id)).OfType<WireEntity>().Single();

        // A second press of a double-click and its release, as Windows raises them on the canvas.
        private static void DoubleClick(OpenDiagram open, int x, int y)
        {
            foreach (var e in new[] { "Down", "Up" })
                typeof(Control).GetMethod("OnMouse" + e, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(open.Cad, new object[] { new MouseEventArgs(MouseButtons.Left, 2, x, y, 0) });
            Application.DoEvents();
        }
    }
}
