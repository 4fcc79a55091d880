using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using LocalizationPackage;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class NetAndMulticoreJobTests
    {
        public NetAndMulticoreJobTests(ServerStandIn servers) { }

        private static string Caption(OpenDiagram open, MenuStrings s) => open.App.Localizer.GetCaption(s);

        // The entities of the diagram's schematics of that type.
        private static T[] Entities<T>(CircuitDesignPackage.Document.ICircuitDesign d, int type) where T : EntityPack =>
            Schms(d, type).Select(s => FindQueries.EntityBySchmId<EntityPack>(d, s.Id)).OfType<T>().ToArray();

        // Clicks (a move, then a press) at the points, as the drawing tools take them.
        private static void Clicks(OpenDiagram open, params int[] xy)
        {
            for (int i = 0; i < xy.Length; i += 2)
            {
                open.Mouse("Move", xy[i], xy[i + 1]);
                open.Mouse("Down", xy[i], xy[i + 1]);
                open.Mouse("Up", xy[i], xy[i + 1]);
            }
        }

        // Draw a net: the net item (bar_btn_add_net, N) sets the net tool; a click on each
        // device's side joins them with a net. A net that ends where it started is refused
        // ("same point").
        [Fact]
        public void NetJoinsTwoDevices()
        {
            using (var open = new OpenDiagram("Schematic net"))
            {
                TwoDevices(open);
                open.Click("bar_btn_add_net");
                Clicks(open, 200, 130, 300, 130, 200, 130);
                Assert.Empty(Schms(open.Design, MfgConstant.CT_NET));
                Assert.Contains(Caption(open, MenuStrings.SamePointError), open.App.Guis.OutputTxtBox.Text);

                open.Click("bar_btn_add_net");
                Clicks(open, 200, 130, 400, 130);
                open.SaveAndReopen();
                var reopened = open.Design;
                Assert.NotEmpty(Schms(reopened, MfgConstant.CT_NET));
                Assert.Single(Entities<NetEntity>(reopened, MfgConstant.CT_NET));
            }
        }

        // Set pin plating: with a pin selected, the gold item (bar_btn_make_gold_plate, G)
        // gives the pin the gold plate code "*" and a plate text beside it. With no pin selected
        // the item asks for a pin.
        [Fact]
        public void SelectedPinIsGoldPlated()
        {
            using (var open = new OpenDiagram("Schematic gold plate"))
            {
                open.Click("bar_btn_add_device");
                Clicks(open, 100, 100, 200, 160);
                Clicks(open, 100, 130); // the device is selected on its side
                open.Click("bar_btn_add_pin");
                Clicks(open, 200, 130);
                open.Key(Keys.Escape); // back to selection
                open.Click("bar_btn_make_gold_plate");
                Assert.Contains(Caption(open, MenuStrings.MenuItem_SelectPlate), open.App.Guis.OutputTxtBox.Text);

                Clicks(open, 190, 126); // the pin is selected on its ring
                open.Click("bar_btn_make_gold_plate");
                open.SaveAndReopen();
                var reopened = open.Design;
                var pin = Schms(reopened, MfgConstant.CT_P).Single();
                Assert.Equal("*", Entities<PinEntity>(reopened, MfgConstant.CT_P).Single().PlateCode);
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(pin.FollowTexts["Plate"]));
            }
        }

        // Two devices joined by a wire drawn with the wire tool at the height y.
        internal static void WiredDevices(OpenDiagram open, int y = 130)
        {
            TwoDevices(open);
            open.Click("bar_btn_add_wire");
            Clicks(open, 200, y, 400, y);
        }

        // Add splices: the centre-strip item (bar_btn_add_centerstrip, S) sets the splice
        // tool; a click on the middle of a wire puts a centre-strip splice on it. A click off any
        // wire places nothing.
        [Fact]
        public void CenterStripSpliceIsPutOnAWire()
        {
            using (var open = new OpenDiagram("Schematic splice"))
            {
                WiredDevices(open);
                open.Click("bar_btn_add_centerstrip");
                Clicks(open, 300, 250);
                Assert.Empty(Schms(open.Design, MfgConstant.CT_CENTERSTRIP_SPLICE));
                Clicks(open, 300, 130);

                open.SaveAndReopen();
                var reopened = open.Design;
                var splice = Schms(reopened, MfgConstant.CT_CENTERSTRIP_SPLICE).Single();
                Assert.IsType<SpliceEntity>(FindQueries.EntityBySchmId<EntityPack>(reopened, splice.Id));
                Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(splice.Id));
            }
        }

        // Two devices joined by two nets drawn with the net tool.
        internal static void TwoNets(OpenDiagram open)
        {
            TwoDevices(open);
            foreach (int y in new[] { 120, 140 })
            {
                open.Click("bar_btn_add_net");
                Clicks(open, 200, y, 400, y);
            }
        }

        // Create multicore cables: with the nets selected (Ctrl+A), the twist item
        // (bar_btn_add_twist) groups them into a twisted multicore with an indicator across them.
        // With no net selected the item says the multicore can't be made.
        [Fact]
        public void SelectedNetsAreTwisted()
        {
            using (var open = new OpenDiagram("Schematic twist"))
            {
                TwoNets(open);
                open.Key(Keys.Escape);
                open.Click("bar_btn_add_twist");
                Assert.Contains(Caption(open, MenuStrings.MulticoreFailure), open.App.Guis.OutputTxtBox.Text);

                open.Key(Keys.Control | Keys.A);
                open.Click("bar_btn_add_twist");
                open.SaveAndReopen();
                var reopened = open.Design;
                var multicore = Schms(reopened, (int)EntityType.Twist).Single();
                Assert.Equal((int)EntityType.Multicore_Twist, Assert.IsType<MulticoreEntity>(FindQueries.EntityBySchmId<EntityPack>(reopened, multicore.Id)).SubType);
                Assert.Equal(2, Schms(reopened, MfgConstant.CT_INDICATOR).Length);
            }
        }

        // The context menu of the figure at the point: a left click selects it and a right click
        // shows the menu that the canvas menu shower picks for the selection.
        private static DevExpress.Utils.Menu.DXPopupMenu RightClick(OpenDiagram open, int x, int y)
        {
            Clicks(open, x, y);
            open.Mouse("Down", x, y, MouseButtons.Right);
            open.Mouse("Up", x, y, MouseButtons.Right);
            var helper = typeof(ProjectSystem.AboveApp).Assembly.GetType("ProjectSystem.Util.ContextMenuHelper");
            object info = helper.GetMethod("FilteredResult").Invoke(null, new object[] { open.Design, open.Cad.SelectionService.SelectionFigures });
            object menu = helper.GetMethod("GetCircuitObjCxtMenuController").Invoke(null, new[] { open.App, info });
            return (DevExpress.Utils.Menu.DXPopupMenu)menu.GetType().GetMethod("CreateCxtMenu").Invoke(menu, null);
        }

        private static void Choose(OpenDiagram open, DevExpress.Utils.Menu.DXPopupMenu menu, MenuStrings item) =>
            menu.Items.Cast<DevExpress.Utils.Menu.DXMenuItem>().Single(i => i.Caption == Caption(open, item)).GenerateClickEvent();

        // Add and rearrange wire indicators: on a net of a multicore, the wire menu's Add
        // Indicator item sets the indicator tool; a click on the nets adds one more indicator of
        // the multicore there. A net of no multicore has no indicator items.
        [Fact]
        public void IndicatorIsAddedFromTheWireMenu()
        {
            using (var open = new OpenDiagram("Schematic indicator"))
            {
                TwoNets(open);
                open.Key(Keys.Escape);
                var plain = RightClick(open, 250, 120);
                Assert.DoesNotContain(plain.Items.Cast<DevExpress.Utils.Menu.DXMenuItem>(), i => i.Caption == Caption(open, MenuStrings.AddIndicator));

                open.Key(Keys.Control | Keys.A);
                open.Click("bar_btn_add_twist");
                open.Key(Keys.Escape);
                var menu = RightClick(open, 250, 120);
                Choose(open, menu, MenuStrings.AddIndicator);
                Clicks(open, 350, 130);
                Assert.Equal(3, Schms(open.Design, MfgConstant.CT_INDICATOR).Length);

                open.SaveAndReopen();
                var reopened = open.Design;
                Assert.All(Schms(reopened, MfgConstant.CT_INDICATOR), i => Assert.NotNull(reopened.Presentor.FigureContainer.FindFigure(i.Id)));
                Assert.Equal(3, Schms(reopened, MfgConstant.CT_INDICATOR).Length);
            }
        }

        // Rearrange wire indicators: on a net of a twisted pair of straight nets, the wire menu's Re Arrange
        // Indicator item finds no point where the nets overlap across them and leaves the
        // indicators where they are.
        [Fact]
        public void RearrangingAStraightPairsIndicatorsLeavesThemInPlace()
        {
            using (var open = new OpenDiagram("Schematic indicator rearrange"))
            {
                TwoNets(open);
                open.Key(Keys.Control | Keys.A);
                open.Click("bar_btn_add_twist");
                open.Key(Keys.Escape);
                System.Func<(double, double)[]> centres = () => Schms(open.Design, MfgConstant.CT_INDICATOR)
                    .Select(i => open.Design.Presentor.FigureContainer.FindFigure(i.Id).FitBox).Select(b => (b.CenterX, b.CenterY)).ToArray();
                var before = centres();
                Choose(open, RightClick(open, 250, 120), MenuStrings.ReArrangeIndicator);
                Assert.Equal(before, centres());
            }
        }

        private static object Field(object o, string name) =>
            o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);

        // A symbol drawing with one pin, made in the Symbol module as the symbol tests make it (the
        // symbol tree's New Project, the ribbon's New Diagram, the symbol pin button, Save).
        private static string SymbolWithAPin(out bool newTree)
        {
            string domain = AccessConfigService.AccessConfiguration.Domain;
            newTree = false;
            var main = DesignProgram.DesignSession.LogInAndOpen();
            try
            {
                var package = Symbol.SymbolJobTests.SymbolModule(main, "Symbols lamp", out newTree);
                ServerStandIn.WhenShown<ProjectSystem.UI.FrmSymbolDesign>(f =>
                {
                    ((DevExpress.XtraEditors.TextEdit)Field(f, "te_name")).Text = "Symbol-Lamp";
                    ((DevExpress.XtraEditors.SimpleButton)Field(f, "btn_ok")).PerformClick();
                });
                package.GetType().GetMethod("barBtn_newDiagram_ItemClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(package, new object[] { null, null });
                var design = package.App.ActiveDesign;
                ((DevExpress.XtraBars.BarItem)Field(package, "bar_btn_add_symbol_pin")).PerformClick();
                OpenDiagram.Mouse((Control)design.Presentor, "Move", 60, 60);
                OpenDiagram.Mouse((Control)design.Presentor, "Down", 60, 60);
                ((DevExpress.XtraBars.BarItem)Field(package, "bar_btn_save")).PerformClick();
                return design.Id;
            }
            catch
            {
                if (newTree) DropSymbolTree();
                throw;
            }
            finally { DesignProgram.DesignSession.End(main, domain); }
        }

        // A symbol tree the test's project made is dropped again (as in SymbolJobTests).
        private static void DropSymbolTree()
        {
            var nm = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);
            CircuitDesignPresentor.Network.NetObjAdder.AddDeleteDoc(nm, NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString()), NetDataPkg.CollectionNames.CVTreeStructure, "SymbolTree");
            new CircuitDesignPresentor.Network.MessageSender(nm).Send(true);
        }

        // Raises the mouse events on the tree's rows at the node's cell, as Windows raises them.
        private static void PressNode(DevExpress.XtraTreeList.TreeList tree, DevExpress.XtraTreeList.Nodes.TreeListNode node, params string[] events)
        {
            tree.ExpandAll();
            tree.MakeNodeVisible(node);
            for (var end = System.DateTime.Now.AddSeconds(10); tree.Height == 0 && System.DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
            tree.TopVisibleNodeIndex = tree.GetVisibleIndexByNode(node);
            Application.DoEvents();
            var at = (from y in Enumerable.Range(0, tree.Height) from x in Enumerable.Range(0, tree.Width)
                      let hit = tree.CalcHitInfo(new System.Drawing.Point(x, y))
                      where hit.Node == node && hit.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell
                      select new System.Drawing.Point(x, y)).First();
            var rows = tree.GetChildAtPoint(at);
            at = rows.PointToClient(tree.PointToScreen(at));
            foreach (var e in events) OpenDiagram.Mouse(rows, e, at.X, at.Y);
        }

        // Place a symbol from the symbol library: a double click on a symbol of the
        // nav-bar's Symbol list sets the symbol tool with the symbol's figures; a click on the
        // sheet places them. Without the "Edit Drawing" right the double click places nothing
        // and says the drawing is in view mode.
        [Fact]
        public void SymbolIsPlacedFromTheSymbolList()
        {
            string here = System.IO.Path.GetDirectoryName(typeof(NetAndMulticoreJobTests).Assembly.Location);
            string dll = System.IO.Path.Combine(Application.StartupPath, "CircuitDesignPackage.dll");
            bool copied = !System.IO.File.Exists(dll), newTree;
            if (copied) System.IO.File.Copy(System.IO.Path.Combine(here, "CircuitDesignPackage.dll"), dll);
            try
            {
                string symbol = SymbolWithAPin(out newTree);
                using (var open = new OpenDiagram("Schematic symbol"))
                try
                {
                    var group = (DevExpress.XtraNavBar.NavBarGroup)Field(open.Package, "nbg_symbollist");
                    group.Expanded = true;
                    Application.DoEvents();
                    var tree = (ProjectSystem.DevxSymbolMainTree)open.App.SymbolTree;
                    var node = tree.GetNodeById(symbol);
                    int before = open.Cad.FigureContainer.TotalFigures;
                    var edit = open.App.AuthMgr.Permissions.Single(p => p.Value.ContainsKey("Edit Drawing"));
                    edit.Value.Remove("Edit Drawing");
                    open.App.AuthMgr.SetAuthManager();
                    PressNode(tree, node, "Down", "Up", "DoubleClick");
                    Assert.Contains(Caption(open, MenuStrings.VisualModeDesign_Alert), open.App.Guis.OutputTxtBox.Text);

                    edit.Value.Add("Edit Drawing", "");
                    open.App.AuthMgr.SetAuthManager();
                    PressNode(tree, node, "Down", "Up", "DoubleClick");
                    Clicks(open, 300, 200);
                    int placed = open.Cad.FigureContainer.TotalFigures;
                    Assert.Equal(before + 2, placed); // the symbol drawing's frame and its pin
                    open.SaveAndReopen();
                    Assert.Equal(placed, open.Cad.FigureContainer.TotalFigures);
                }
                finally
                {
                    if (newTree) DropSymbolTree();
                }
            }
            finally
            {
                if (copied) System.IO.File.Delete(dll);
            }
        }
    }
}
