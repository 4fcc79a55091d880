using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Network;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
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
        // MFG module (which loads the library on activation) is opened.
        internal static void LibraryConnector(string partNumber, int cavities)
        {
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
        }

        // Places connector `name` of library part `partNumber` as text on the node at canvas point
        // `at`: the ECD table's connector list gets the row, linked to the library by its part
        // number and written to the drawing with its design update; then Place.
        internal static void PlaceConnector(MfgDiagram mfg, string name, string partNumber, System.Drawing.Point at)
        {
            mfg.Click("bar_btn_ECD");
            var ecd = Application.OpenForms.OfType<FrmECDTable>().Last();
            var t = typeof(FrmECDTable);
            t.GetMethod("CxtMenu_ConnListAdd_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ecd, new object[] { null, EventArgs.Empty });
            var row = F<BindingList<MFGConnectorData>>(ecd, "_bindingConnector").Last();
            row.Name = name; row.VendorPartNumber = partNumber;
            t.GetMethod("barButtonItem_ConnectorLibMapping_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ecd, new object[] { null, null });
            F<DevExpress.XtraBars.BarButtonItem>(ecd, "barButtonItem_designUpdate").PerformClick();
            ecd.Close();
            Place(mfg, name, at);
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

        // J-80 Place manufacturing components (connector): a library connector, entered in the
        // ECD table and linked to the library, is placed on a node from the connector list; the
        // save stores it as a part of the drawing with its name and part number. A connector whose part
        // number is in no library (not linked) is refused with a message.
        [Fact]
        public void ConnectorPlacedFromTheConnectorListIsStored()
        {
            LibraryConnector("CN-80", 2);
            using (var mfg = new MfgDiagram("Harness J80 connector"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                var at = MfgLayoutJobTests.Nodes(mfg).Select(n => MfgLayoutJobTests.At(mfg, n)).ToArray();
                PlaceConnector(mfg, "C1", "CN-80", at[0]);
                int answered = mfg.Answered;
                PlaceConnector(mfg, "C2", "CN-NONE", at[1]);
                Assert.True(mfg.Answered > answered);
                mfg.Click("bar_btn_save");
                var db = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                var stored = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(db, NetDataPkg.CollectionNames.EntityManager, mfg.Design.CDocument.EntityMgr.Id);
                var conn = stored.Convert<CircuitDesignPackage.Entity.MFG.Whpa>().Single();
                Assert.Equal(("C1", "CN-80"), (conn.Name, conn.PartNumber));
            }
        }

        // J-80 Place manufacturing components (clip): with a clip in the library, the clip button
        // shows the clip dialog; a clip style, its part number and OK, then a click on a node and
        // Enter place the clip, which the save stores as a part of the drawing. OK before a clip
        // style is chosen is refused with a message and the dialog stays.
        [Fact]
        public void ClipPlacedOnANodeIsStored()
        {
            using (var mfg = new MfgDiagram("Harness J80 clip"))
            {
                var nm = new NetDataAccess.NetMessage("kim");
                NetObjAdder.AddSaveDoc(nm, NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Library.ToString()),
                    NetDataPkg.CollectionNames.ETC, new NetDataPkg.NewLibData.ETC { Type = "CLIP", PartNumber = "CL-80" });
                Assert.True(NetObjUtil.Send(nm, false, out bool ok) != null && ok);
                CircuitDesignPresentor.MFGMemCachedLib.DBSetting();
                // The clip symbol of the symbol library, under its style's name, as the cache holds it.
                CircuitDesignPresentor.MFGMemCachedLib.SymClip["CLIP"] = new System.Collections.Generic.List<global::ZenbeNex.IFigure> { new global::ZenbeNex.CircleFigure(0, 0, 1) };
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                var at = MfgLayoutJobTests.At(mfg, MfgLayoutJobTests.Nodes(mfg)[0]);
                int refused = -1;
                ServerStandIn.WhenShown<FrmAddClip>(f =>
                {
                    var ok80 = F<SimpleButton>(f, "OKButton");
                    ok80.PerformClick();
                    refused = mfg.Answered;
                    typeof(TileItem).GetMethod("RaiseItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.Clip, null);
                    f.tx_InternalNumber.Text = "CL-80";
                    ok80.PerformClick();
                });
                mfg.Click("bar_btn_clip");
                Assert.Equal(1, refused);
                mfg.Mouse("Move", at.X, at.Y);
                mfg.Mouse("Down", at.X, at.Y);
                MfgLayoutJobTests.Key(mfg, Keys.Return);
                mfg.Click("bar_btn_save");
                var db = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                var stored = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(db, NetDataPkg.CollectionNames.EntityManager, mfg.Design.CDocument.EntityMgr.Id);
                Assert.Equal("CL-80", stored.Convert<CircuitDesignPackage.Entity.MFG.Whpa>().Single().Name);
            }
        }
    }
}
