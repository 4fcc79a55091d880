using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPresentor.Gui.MFG.Topology;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using Xunit;
using ICircle = global::ZenbeNex.Kernel.ICircle;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgLayoutJobTests
    {
        public MfgLayoutJobTests(ServerStandIn servers) { }

        // Draws a bundle segment of the given length from one point towards another with the segment button.
        internal static void Segment(MfgDiagram mfg, int x1, int y1, int x2, int y2, int length)
        {
            mfg.Click("bar_btn_segment");
            mfg.Mouse("Down", x1, y1);
            mfg.Mouse("Move", x2, y2);
            ServerStandIn.WhenShown<FrmSegment>(f =>
            {
                T Get<T>(string n) => (T)typeof(FrmSegment).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                Get<DevExpress.XtraEditors.SpinEdit>("seLength").Value = length;
                Get<DevExpress.XtraEditors.SimpleButton>("btnOk").PerformClick();
            });
            mfg.Mouse("Down", x2, y2);
        }

        internal static void Key(MfgDiagram mfg, Keys key) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mfg.Cad, new object[] { new KeyEventArgs(key) });

        // Where a node of the drawing is on the canvas, in pixels.
        internal static System.Drawing.Point At(MfgDiagram mfg, ICircle node)
        {
            var p = new System.Drawing.Point();
            global::ZenbeNex.ViewUtil.ConvertToPixelCoord(mfg.Cad, new global::Lemonade.Mathmatics.PointD(node.CenterX, node.CenterY), ref p);
            return p;
        }

        // Saves the drawing with the save button, closes its tab and opens it again with a
        // double-click on its node in the MFG project tree.
        internal static void SaveAndReopen(MfgDiagram mfg)
        {
            mfg.Click("bar_btn_save");
            string id = mfg.Design.Id;
            var tabs = mfg.App.Guis.TabView;
            Assert.True(tabs.Controller.Close(tabs.Documents.Single(d => d.Control == mfg.Cad)));
            CADvizor.Tests.Drawing.OpenDiagram.PressNode((DevExpress.XtraTreeList.TreeList)mfg.App.ProjectTree, id, DevExpress.XtraTreeList.HitInfoType.RowIndent, "Down", "Up", "DoubleClick");
            Assert.Equal(id, mfg.Design?.Id);
            Application.DoEvents();
        }

        internal static ICircle[] Nodes(MfgDiagram mfg) => AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Node).Figures.Cast<ICircle>().OrderBy(c => c.CenterX).ToArray();

        // Edit the layout (move): the layout-move button sets the move tool; a click on a node
        // picks it with its branch, a second click drops it where the mouse is; the other node of
        // the segment moves with it, also after a save and a reopen. A click beside every node picks nothing.
        [Fact]
        public void NodeMovedWithTheLayoutMoveToolIsDroppedWhereClicked()
        {
            using (var mfg = new MfgDiagram("Harness layout"))
            {
                Segment(mfg, 100, 100, 300, 100, 250);
                var before = Nodes(mfg).Select(c => (c.CenterX, c.CenterY)).ToArray();

                mfg.Click("bar_btn_edit_layout_move");
                mfg.Mouse("Move", 100, 400);
                mfg.Mouse("Down", 100, 400);
                mfg.Mouse("Move", 100, 200);
                mfg.Mouse("Down", 100, 200);
                Assert.Equal(before, Nodes(mfg).Select(c => (c.CenterX, c.CenterY)));

                mfg.Mouse("Move", 100, 100);
                mfg.Mouse("Down", 100, 100);
                mfg.Mouse("Move", 100, 200);
                mfg.Mouse("Down", 100, 200);
                var moved = Nodes(mfg).Select(c => (c.CenterX, c.CenterY)).ToArray();
                Assert.Equal(before[0].CenterX, moved[0].CenterX);
                Assert.NotEqual(before[0].CenterY, moved[0].CenterY);
                Assert.Equal((before[1].CenterX, moved[0].CenterY - before[0].CenterY), (moved[1].CenterX, moved[1].CenterY - before[1].CenterY));
                SaveAndReopen(mfg);
                Assert.Equal(moved, Nodes(mfg).Select(c => (c.CenterX, c.CenterY)));
            }
        }

        // Edit the layout (split): a node picked with one of its two segments and the
        // layout-split button set the split tool; a click drags that branch off, leaving a new node
        // with the other segment where the node was; after a save and a reopen each of the four
        // nodes holds one segment. The node picked with all its segments is no split (no split tool).
        [Fact]
        public void NodePickedWithOneSegmentIsSplitOff()
        {
            using (var mfg = new MfgDiagram("Harness layout split"))
            {
                Segment(mfg, 100, 100, 300, 100, 250);
                ServerStandIn.WhenShown<FrmSegment>(f =>
                {
                    ((DevExpress.XtraEditors.SpinEdit)typeof(FrmSegment).GetField("seLength", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Value = 200;
                    ((DevExpress.XtraEditors.SimpleButton)typeof(FrmSegment).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                });
                mfg.Mouse("Move", 450, 250);
                mfg.Mouse("Down", 450, 250);
                var segs = AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Segment).Figures.Cast<global::ZenbeNex.IFigure>().ToArray();
                // The node both segments end on (where it lies depends on the canvas's scale).
                var mid = Nodes(mfg).Single(n => segs.Cast<global::ZenbeNex.Kernel.ILineSegment>().Count(l =>
                    (Math.Abs(l.X1 - n.CenterX) < 1e-6 && Math.Abs(l.Y1 - n.CenterY) < 1e-6) || (Math.Abs(l.X2 - n.CenterX) < 1e-6 && Math.Abs(l.Y2 - n.CenterY) < 1e-6)) == 2);
                var down = segs.OrderBy(s => Math.Abs(((global::ZenbeNex.Kernel.ILineSegment)s).Y1 - ((global::ZenbeNex.Kernel.ILineSegment)s).Y2)).Last();
                mfg.Cad.SelectionService.Selects(segs.Append((global::ZenbeNex.IFigure)mid).ToArray());
                mfg.Click("bar_btn_edit_layout_split");
                Assert.IsNotType<CircuitDesignPresentor.Edit.MFG.SplitTopologyTool>(mfg.Cad.Controller);

                mfg.Cad.SelectionService.ClearAllSelections();
                mfg.Cad.SelectionService.Selects(new[] { down, (global::ZenbeNex.IFigure)mid });
                mfg.Click("bar_btn_edit_layout_split");
                Assert.IsType<CircuitDesignPresentor.Edit.MFG.SplitTopologyTool>(mfg.Cad.Controller);
                var at = At(mfg, mid);
                mfg.Mouse("Move", at.X + 100, at.Y);
                mfg.Mouse("Down", at.X + 100, at.Y);
                var split = Nodes(mfg).Select(c => (c.CenterX, c.CenterY)).ToArray();
                SaveAndReopen(mfg);
                Assert.Equal(split, Nodes(mfg).Select(c => (c.CenterX, c.CenterY)));
                Assert.All(Nodes(mfg), n => Assert.Single(FindQueries.Schm(mfg.Design, ((global::ZenbeNex.IFigure)n).UniqueName).GluePoints.SelectMany(g => g.Glueiers)));
                // The branch moved as one: each segment still ends on nodes.
                foreach (global::ZenbeNex.Kernel.ILineSegment s in AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Segment).Figures)
                    Assert.Subset(split.ToHashSet(), new[] { (s.X1, s.Y1), (s.X2, s.Y2) }.ToHashSet());
            }
        }

        // Edit the layout (merge): the layout-merge button sets the merge tool; a click picks a
        // node with its branch, a click on a node of another segment merges it there: after a save
        // and a reopen three nodes are left, the one merged onto holding both segments. A drop on a
        // node of the picked node's own branch merges nothing.
        [Fact]
        public void NodeMergedOntoAnotherSegmentsNodeJoinsTheSegments()
        {
            using (var mfg = new MfgDiagram("Harness layout merge"))
            {
                Segment(mfg, 100, 100, 300, 100, 150);
                var ab = Nodes(mfg);
                Segment(mfg, 100, 300, 300, 300, 150);
                var target = Nodes(mfg).Except(ab).OrderBy(c => c.CenterX).First();
                mfg.Click("bar_btn_edit_layout_merge");
                foreach (var n in new[] { ab[1], ab[0] })
                {
                    var p = At(mfg, n);
                    mfg.Mouse("Move", p.X, p.Y);
                    mfg.Mouse("Down", p.X, p.Y);
                }
                Assert.Equal(4, Nodes(mfg).Length);

                var at = At(mfg, target);
                mfg.Mouse("Move", at.X, at.Y);
                mfg.Mouse("Down", at.X, at.Y);
                var merged = Nodes(mfg).Select(c => (c.CenterX, c.CenterY)).ToArray();
                Assert.Equal(3, merged.Length);
                SaveAndReopen(mfg);
                Assert.Equal(merged, Nodes(mfg).Select(c => (c.CenterX, c.CenterY)));
                var glued = FindQueries.Schm(mfg.Design, ((global::ZenbeNex.IFigure)Nodes(mfg).Single(n => (n.CenterX, n.CenterY) == (target.CenterX, target.CenterY))).UniqueName);
                Assert.Equal(2, glued.GluePoints.SelectMany(g => g.Glueiers).Select(g => g.SchemSegmentId).Distinct().Count());
            }
        }

        // Analyse paths (find path): with no node selected the find-path button sets the node
        // picking tool; two nodes picked and Enter find the path between them, highlight it and
        // show its length in a message box. Enter with no node picked finds nothing.
        [Fact]
        public void PathBetweenTwoPickedNodesIsMeasured()
        {
            using (var mfg = new MfgDiagram("Harness path"))
            {
                Segment(mfg, 100, 100, 300, 100, 250);
                var at = Nodes(mfg).Select(n => At(mfg, n)).ToArray();
                mfg.Click("bar_btn_findPath");
                Key(mfg, Keys.Return);
                Assert.Equal(0, mfg.Answered);
                Assert.IsNotType<global::WiringSystem.Presentor.Tool.HilightTool>(mfg.Cad.Controller);

                foreach (var p in at) mfg.Mouse("Down", p.X, p.Y);
                Key(mfg, Keys.Return);
                Assert.Equal(1, mfg.Answered);
                Assert.IsType<global::WiringSystem.Presentor.Tool.HilightTool>(mfg.Cad.Controller);
            }
        }

        // Generate a single-product drawing: the single-harness button asks first (No makes
        // nothing); Yes opens the single-product window with a copy of the drawing for all
        // harnesses ("All Harness", the drawing's segment in it) with its material and wire BOM
        // tables placed beside the title block; a harness without wires gets no drawing of its own.
        [Fact]
        public void SingleProductWindowShowsTheWholeHarnessWithItsBomTables()
        {
            using (var mfg = new MfgDiagram("Harness single product"))
            {
                Segment(mfg, 100, 100, 300, 100, 250);
                int figures = mfg.Cad.FigureContainer.AllFigures.Count();
                mfg.BoxAnswer = DialogResult.No;
                mfg.Click("bar_btn_singleharness");
                Assert.Empty(Application.OpenForms.OfType<CircuitDesignPresentor.Gui.MFG.Component.FrmSingleProductDesign>());

                mfg.BoxAnswer = DialogResult.Yes;
                mfg.Click("bar_btn_singleharness");
                var form = Application.OpenForms.OfType<CircuitDesignPresentor.Gui.MFG.Component.FrmSingleProductDesign>().Single();
                var tabs = (DevExpress.XtraTab.XtraTabControl)typeof(CircuitDesignPresentor.Gui.MFG.Component.FrmSingleProductDesign)
                    .GetField("xtraTabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(new[] { "All Harness" }, tabs.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Select(p => p.Text));
                var copy = (global::ZenbeNex.CadControl)tabs.TabPages[0].Controls[0];
                Assert.NotSame(mfg.Cad, copy);
                Assert.Single(copy.FigureContainer.GetLayer(MfgLayerCategory.Segment.ToString()).Figures);
                Assert.Equal(figures + 2, copy.FigureContainer.AllFigures.Count());
                Assert.Equal(figures, mfg.Cad.FigureContainer.AllFigures.Count());
            }
        }

        // Place manufacturing components (label): the label button asks for the label's
        // name and description, then a click on a segment puts the label there; the save stores it
        // as a label part of the drawing. A click beside every segment places nothing.
        [Fact]
        public void LabelPutOnASegmentIsStoredWithTheDrawing()
        {
            using (var mfg = new MfgDiagram("Harness components"))
            {
                Segment(mfg, 100, 100, 300, 100, 250);
                var at = Nodes(mfg).Select(n => At(mfg, n)).ToArray();
                ServerStandIn.WhenShown<CircuitDesignPresentor.Gui.MFG.Component.FrmAddLabel>(f =>
                {
                    f.te_name.Text = "LBL-1";
                    f.me_description.Text = "Engine side";
                    ((DevExpress.XtraEditors.SimpleButton)typeof(CircuitDesignPresentor.Gui.MFG.Component.FrmAddLabel)
                        .GetField("btn_ok", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                });
                mfg.Click("bar_btn_Label");
                mfg.Mouse("Move", at[0].X, at[0].Y + 300);
                mfg.Mouse("Down", at[0].X, at[0].Y + 300);
                Assert.Empty(mfg.Design.CDocument.EntityMgr.Convert<CircuitDesignPackage.Entity.MFG.Whpa>());

                int x = (at[0].X + at[1].X) / 2;
                mfg.Mouse("Move", x, at[0].Y);
                mfg.Mouse("Down", x, at[0].Y);
                mfg.Click("bar_btn_save");
                var db = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                var stored = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(db, NetDataPkg.CollectionNames.EntityManager, mfg.Design.CDocument.EntityMgr.Id);
                var label = stored.Convert<CircuitDesignPackage.Entity.MFG.Whpa>().Single();
                Assert.Equal(("LBL-1", "Engine side"), (label.Name, label.Description));
            }
        }

        // Analyse items: a wire of item "A1" entered in the ECD table (its wire list's Add
        // item, saved with the design-update button); the item-analysis button asks first (No
        // analyses nothing), then fills the item panel with the drawing's items and shows the
        // analysis dialog.
        [Fact]
        public void ItemAnalysisListsTheItemsOfTheDrawingsWires()
        {
            using (var mfg = new MfgDiagram("Harness item analysis"))
            {
                Segment(mfg, 100, 100, 300, 100, 250);
                mfg.Click("bar_btn_ECD");
                var ecd = Application.OpenForms.OfType<CircuitDesignPresentor.Gui.MFG.Component.FrmECDTable>().Last();
                var t = typeof(CircuitDesignPresentor.Gui.MFG.Component.FrmECDTable);
                t.GetMethod("CxtMenu_WireListAdd_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ecd, new object[] { null, EventArgs.Empty });
                var wires = (System.ComponentModel.BindingList<CircuitDesignPackage.Report.MFGWireData>)t.GetField("_bindingWire", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ecd);
                var w = wires.Last();
                w.WIRE = "W1"; w.Len = "300"; w.FROM_CONNECTOR = "C1"; w.TO_CONNECTOR = "C2";
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)t.GetField("gridView_wirelist", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ecd);
                typeof(DevExpress.XtraGrid.Views.Base.ColumnView).GetMethod("EditCell", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { wires.Count - 1, view.Columns["Item"], "A1" });
                ((DevExpress.XtraBars.BarButtonItem)t.GetField("barButtonItem_designUpdate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ecd)).PerformClick();
                ecd.Close();

                var panel = (PanelUI.ProjectMgr.PnlItemData)CircuitDesignPresentor.Helper.MFG.MFGGuiHelper.Tree_UC_ItemPanel;
                mfg.BoxAnswer = DialogResult.No;
                mfg.Click("bar_btn_ItemAnalysis");
                Assert.Null(panel._itemdata);

                mfg.BoxAnswer = DialogResult.Yes;
                object shown = null;
                ServerStandIn.WhenShown<CircuitDesignPresentor.Gui.MFG.Component.FrmMFGItemAnalysis>(f => { shown = f; f.Close(); });
                mfg.Click("bar_btn_ItemAnalysis");
                Assert.NotNull(shown);
                Assert.Equal(new[] { "A1" }, panel._itemdata.Keys);
            }
        }

        // The joint tools' live length preview: a session (Start, Change, Stop) ended without a
        // commit leaves the wire-cost grid at the drawing's lengths (wire W1 has none yet), so
        // each session's change of W1 to 400 shows 400 there, not the earlier change added again.
        [Fact]
        public void JointPreviewStoppedLeavesTheWireCostGridAtTheDrawingsLengths()
        {
            MfgConnectorJobTests.LibraryConnector("CN-82", 2);
            using (var mfg = new MfgDiagram("Harness joint preview"))
            {
                MfgConnectorJobTests.Ecd(mfg, ("C1", "CN-82"), ("C2", "CN-82"));
                // The helper reads the module's grids once per process; this window's grids are
                // new, so its fields are read again, as on a first use in this window.
                typeof(GridUpdateMFG_JointLen).TypeInitializer.Invoke(null, null);
                var lens = new System.Collections.Generic.Dictionary<string, string> { { "W1", "400" } };
                for (int i = 0; i < 2; i++)
                {
                    GridUpdateMFG_JointLen.Start(mfg.App);
                    GridUpdateMFG_JointLen.Change(lens);
                    var costs = (System.Collections.Generic.IList<WireLenDataGrid>)MFGGuiHelper.Tree_GC_WireLen.DataSource;
                    Assert.Equal(400, MFGHelper.StringToDouble(costs.Single().Len));
                    GridUpdateMFG_JointLen.Stop();
                }
            }
        }
    }
}
