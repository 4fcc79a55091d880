using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Network;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using LocalizationPackage;
using ZenbeNex;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgConnectorJobTests
    {
        public MfgConnectorJobTests(ServerStandIn servers) { }

        internal static T F<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        // A library connector made with the library tool's New on its Connector tab, before the
        // MFG module (which loads the library on activation) is opened; once per run.
        static readonly System.Collections.Generic.HashSet<string> _made = new System.Collections.Generic.HashSet<string>();
        internal static void LibraryConnector(string partNumber, int cavities)
        {
            if (_made.Contains(partNumber)) return;
            using (var tool = new LibraryTool())
            {
                tool.Tile("tile_btn_Connector");
                ServerStandIn.WhenShown<FlyoutDialog>(d =>
                {
                    var cells = LibraryTool.All(d).OfType<TableLayoutPanel>().First().Controls.Cast<Control>().ToList();
                    Control After(string label) => cells[cells.FindIndex(c => c.Text == label) + 1];
                    After("Part number *").Text = partNumber;
                    After("Number of cavities *").Text = cavities.ToString();
                    cells.OfType<SimpleButton>().Single(b => b.Text == "Save").PerformClick();
                });
                var created = LibraryTool.WhenNoticed();
                tool.Command("New");
                Assert.Equal("Created.", created());
            }
            _made.Add(partNumber);
        }

        // Enters rows in the ECD table (its list's Add items) and writes them to the drawing with
        // its design update: connectors linked to the library by part number, and wire W1 from pin
        // 1 of the first to pin 1 of the second.
        internal static void Ecd(MfgDiagram mfg, params (string name, string partNumber)[] conns)
        {
            mfg.Click("bar_btn_ECD");
            var ecd = Application.OpenForms.OfType<FrmECDTable>().Last();
            void Menu(string handler) => typeof(FrmECDTable).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ecd, new object[] { null, EventArgs.Empty });
            foreach (var (name, partNumber) in conns)
            {
                Menu("CxtMenu_ConnListAdd_Click");
                var row = F<BindingList<MFGConnectorData>>(ecd, "_bindingConnector").Last();
                row.Name = name; row.VendorPartNumber = partNumber;
            }
            Menu("CxtMenu_WireListAdd_Click");
            var w = F<BindingList<MFGWireData>>(ecd, "_bindingWire").Last();
            w.WIRE = "W1"; w.Len = "300"; w.FROM_CONNECTOR = conns[0].name; w.PIN_ID1 = "1"; w.TO_CONNECTOR = conns.Last().name; w.PIN_ID2 = "1";
            typeof(FrmECDTable).GetMethod("barButtonItem_ConnectorLibMapping_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ecd, new object[] { null, null });
            F<DevExpress.XtraBars.BarButtonItem>(ecd, "barButtonItem_designUpdate").PerformClick();
            ecd.Close();
        }

        // The connector button shows the connector list; a double click on the connector's row
        // and a click on the node, then one beside it, place the connector as text.
        internal static void Place(MfgDiagram mfg, string name, System.Drawing.Point at)
        {
            mfg.Click("bar_btn_connector");
            var grid = CircuitDesignPresentor.Helper.MFG.MFGGuiHelper.Tree_GC_Conn;
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
            int handle = view.GetRowHandle(((BindingList<CircuitDesignPresentor.Helper.ConnectorDataGrid>)grid.DataSource).ToList().FindIndex(r => r.LocationName == name));
            view.FocusedRowHandle = handle;
            view.SelectRow(handle);
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0) });
            mfg.Mouse("Move", at.X, at.Y);
            mfg.Mouse("Down", at.X, at.Y);
            mfg.Mouse("Move", at.X + 40, at.Y - 60);
            mfg.Mouse("Down", at.X + 40, at.Y - 60);
        }

        // Place manufacturing components (connector): a library connector, entered in the
        // ECD table and linked to the library, is placed on a node from the connector list; the
        // save stores it as a part of the drawing with its name and part number. A connector whose part
        // number is in no library (not linked) is refused with a message.
        [Fact]
        public void ConnectorPlacedFromTheConnectorListIsStored()
        {
            LibraryConnector("CN-82", 2);
            using (var mfg = new MfgDiagram("Harness components connector"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                var at = MfgLayoutJobTests.Nodes(mfg).Select(n => MfgLayoutJobTests.At(mfg, n)).ToArray();
                Ecd(mfg, ("C1", "CN-82"), ("C2", "CN-NONE"));
                Place(mfg, "C1", at[0]);
                int answered = mfg.Answered;
                Place(mfg, "C2", at[1]);
                Assert.True(mfg.Answered > answered);
                mfg.Click("bar_btn_save");
                var db = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                var stored = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(db, NetDataPkg.CollectionNames.EntityManager, mfg.Design.CDocument.EntityMgr.Id);
                var conn = stored.Convert<CircuitDesignPackage.Entity.MFG.Whpa>().Single();
                Assert.Equal(("C1", "CN-82"), (conn.Name, conn.PartNumber));
            }
        }

        // A drawing with one segment and connectors C1 (and C2) of library part CN-82 placed on its nodes.
        static MfgDiagram WithConnectors(string project, int count)
        {
            LibraryConnector("CN-82", 2);
            var mfg = new MfgDiagram(project);
            PlaceConnectors(mfg, count);
            return mfg;
        }

        // One segment, and connectors C1 (and C2) of library part CN-82 entered in the ECD table
        // and placed on its nodes.
        internal static void PlaceConnectors(MfgDiagram mfg, int count)
        {
            MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
            var at = MfgLayoutJobTests.Nodes(mfg).Select(n => MfgLayoutJobTests.At(mfg, n)).ToArray();
            var names = new[] { "C1", "C2" }.Take(count).ToArray();
            Ecd(mfg, names.Select(n => (n, "CN-82")).ToArray());
            for (int i = 0; i < count; i++) Place(mfg, names[i], at[i]);
        }

        // The figure of connector `name` on the connector layer.
        internal static IFigure Connector(MfgDiagram mfg, string name)
        {
            var id = mfg.Design.CDocument.EntityMgr.Convert<CircuitDesignPackage.Entity.MFG.Whpa>().Single(w => w.Name == name).Id;
            return AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Assembly).FindFigure(id);
        }

        // The item at `path` (captions: MenuStrings or text) of the context menu the canvas shows
        // for the selected MFG figure.
        internal static DXMenuItem Menu(MfgDiagram mfg, params object[] path)
        {
            var helper = typeof(ProjectSystem.AboveApp).Assembly.GetType("ProjectSystem.Util.ContextMenuHelper");
            object info = helper.GetMethod("FilteredResult").Invoke(null, new object[] { mfg.Design, mfg.Cad.SelectionService.SelectionFigures });
            object menu = helper.GetMethod("GetMfgObjCxtMenuController").Invoke(null, new[] { mfg.App, info });
            DXMenuItem item = (DXPopupMenu)menu.GetType().GetMethod("CreateCxtMenu").Invoke(menu, null);
            foreach (var s in path)
                item = ((DXSubMenuItem)item).Items.Cast<DXMenuItem>().Single(i => i.Caption == (s as string ?? mfg.App.Localizer.GetCaption((MenuStrings)s)));
            return item;
        }

        // Change how connectors are represented: a connector placed as text; the ribbon's
        // connector-type Table button asks first (No leaves the text), Yes redraws the connector
        // as a one-column table in its place; its context menu's Table 2 makes it a two-column
        // one (Table 1 is offered no more), which the save stores.
        [Fact]
        public void ConnectorShownAsATableIsStoredWithTheDrawing()
        {
            using (var mfg = WithConnectors("Harness connector table", 1))
            {
                Assert.Equal("Text", Connector(mfg, "C1").Tag);
                mfg.BoxAnswer = DialogResult.No;
                mfg.Click("bar_btn_edit_connectortype_table");
                Assert.Equal("Text", Connector(mfg, "C1").Tag);

                mfg.BoxAnswer = DialogResult.Yes;
                mfg.Click("bar_btn_edit_connectortype_table");
                Assert.Equal("Table1", Connector(mfg, "C1").Tag);
                Assert.False(Menu(mfg, MenuStrings.ChangeConnectorType, "Table", MenuStrings.SelectTable1).Enabled);
                Menu(mfg, MenuStrings.ChangeConnectorType, "Table", MenuStrings.SelectTable2).GenerateClickEvent();
                Assert.Equal("Table2", Connector(mfg, "C1").Tag);
                MfgLayoutJobTests.SaveAndReopen(mfg);
                Assert.Equal("Table2", Connector(mfg, "C1").Tag);
            }
        }

        // A click on the middle of a figure, as the user makes it.
        static void ClickOn(MfgDiagram mfg, IFigure f)
        {
            var p = new System.Drawing.Point();
            ViewUtil.ConvertToPixelCoord(mfg.Cad, new global::Lemonade.Mathmatics.PointD(f.FitBox.CenterX, f.FitBox.CenterY), ref p);
            mfg.Mouse("Move", p.X, p.Y);
            mfg.Mouse("Down", p.X, p.Y);
        }

        static string Parent(MfgDiagram mfg, string name) => FindQueries.Schm(mfg.Design, Connector(mfg, name).UniqueName).ParentId;

        // Swap connectors: the swap button picks connector C1, a click on C2 swaps their
        // nodes and shows the wires before and after; Cancel there undoes the swap, OK keeps it,
        // and the save stores it.
        [Fact]
        public void SwappedConnectorsKeepEachOthersNodeAfterASave()
        {
            using (var mfg = WithConnectors("Harness swap", 2))
            {
                string node1 = Parent(mfg, "C1"), node2 = Parent(mfg, "C2");
                Assert.NotEqual(node1, node2);
                mfg.Design.Presentor.SelectionService.ClearAllSelections();   // nothing selected: the button picks
                mfg.Click("bar_btn_SwapConnector");
                ClickOn(mfg, Connector(mfg, "C1"));
                Assert.IsType<CircuitDesignPresentor.Edit.MFG.SwapConnectorTool>(mfg.Cad.Controller);

                ServerStandIn.WhenShown<FrmSwapConnector>(f => f.DialogResult = DialogResult.Cancel);
                ClickOn(mfg, Connector(mfg, "C2"));
                Assert.Equal((node1, node2), (Parent(mfg, "C1"), Parent(mfg, "C2")));

                ServerStandIn.WhenShown<FrmSwapConnector>(f => f.DialogResult = DialogResult.OK);
                ClickOn(mfg, Connector(mfg, "C2"));
                Assert.Equal((node2, node1), (Parent(mfg, "C1"), Parent(mfg, "C2")));
                MfgLayoutJobTests.SaveAndReopen(mfg);
                Assert.Equal((node2, node1), (Parent(mfg, "C1"), Parent(mfg, "C2")));
            }
        }
    }
}
