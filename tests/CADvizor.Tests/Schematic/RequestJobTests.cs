using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor.Helper.MFG.Arrage;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataPkg.NewLibData;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class RequestJobTests
    {
        public RequestJobTests(ServerStandIn servers) { }

        private static void Press(Form f, string button) =>
            ((Button)f.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // J-46 Generate the schematic from unit requests and manage requests: the request item
        // (bar_btn_UnitRequest, Ctrl+D) opens the request window; the request list's Add item
        // stores a new request group ("NEW") in the module's RequestManagers and opens its tree in
        // the request panel. Its Execute button with fewer than three requests in the tree creates
        // nothing. The window opened again lists the stored request.
        [Fact]
        public void RequestIsAddedInTheRequestWindow()
        {
            using (var open = new OpenDiagram("Request J46"))
            {
                open.Click("bar_btn_UnitRequest");
                var list = open.App.Guis.RequestPanelList;
                var menu = Field<ContextMenuStrip>(list, "unitCtxm");
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[0]) });
                int entities = open.Design.CDocument.EntityMgr.Entities.Count;
                Field<DevExpress.XtraEditors.SimpleButton>(open.App.Guis.RequestPanel, "btn_Execute").PerformClick();
                Assert.Equal(entities, open.Design.CDocument.EntityMgr.Entities.Count);
                Application.OpenForms.OfType<FrmRequestComponent>().Single().Close();

                string db = DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.Logic.ToString());
                Assert.Contains(NetObjGetter.FindDocuments<GroupRequest>(db, CollectionNames.RequestManagers, string.Empty, "RequestManager", null).Values, r => r.Name == "NEW");
                open.Click("bar_btn_UnitRequest");
                var rows = (System.Data.DataTable)Field<DevExpress.XtraGrid.GridControl>(open.App.Guis.RequestPanelList, "Gc").DataSource;
                Assert.Contains(rows.Rows.Cast<System.Data.DataRow>(), r => (string)r["Name"] == "NEW");
                Application.OpenForms.OfType<FrmRequestComponent>().Single().Close();
            }
        }

        // An Excel wire list as frmWireList reads it: a title row, a header row, then the
        // connectors (columns 0-2) and the wires (columns 4-15) side by side.
        private static string WireList(string title, params string[][] rows)
        {
            string file = Path.Combine(Path.GetTempPath(), "j47-" + title + ".xlsx");
            var book = new NPOI.XSSF.UserModel.XSSFWorkbook();
            var sheet = book.CreateSheet("List");
            var all = new[] { new[] { title, "", "", "", "Wire" },
                new[] { "Name", "PartNo", "REMARKS", null, "PartNo", "HARN", "WIRE", "SQUA", "COL", "MAT", "FROM_CONNECTOR", "PIN_ID1", "TO_CONNECTOR", "PIN_ID2", "APPCODE", "REMARKS" } }.Concat(rows).ToArray();
            for (int r = 0; r < all.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < all[r].Length; c++)
                    if (all[r][c] != null) row.CreateCell(c).SetCellValue(all[r][c]);
            }
            using (var f = File.Create(file)) book.Write(f);
            return file;
        }

        // J-47 Auto-arrange a diagram from a wire list: the ribbon item (barBtnAutoArrage) opens
        // the wire-list window; its open button reads the Excel list and its check button places
        // the listed connectors (library parts) with their pins and routes the listed wire between
        // them. A file not in the list's format is refused with a message.
        [Fact]
        public void DiagramIsArrangedFromAWireList()
        {
            using (var open = new OpenDiagram("Arrange J47"))
            {
                var nm = new NetDataAccess.NetMessage("kim");
                NetObjAdder.AddSaveDoc(nm, DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.SymbolGraphicEditor.ToString()), CollectionNames.Connector,
                    new Connector { PartNumber = "C-47", NumberOfCavities = 2 });
                NetObjAdder.AddSaveDoc(nm, DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.Library.ToString()), CollectionNames.Wire,
                    new Wire { PartNumber = "WL-47", Material = "AVSS", CrossSectionArea = 0.5, Color = new ColorCodeElement { Abbreviation = "Bk" } });
                Assert.True(NetObjUtil.Send(nm, false, out bool ok) != null && ok);
                // The part tables as the backstage's library refresh reloads them.
                CircuitDesignPresentor.MemCachedPartLib.LoadLatestsAsModule(CommPackage.Apps.Logic.ToString(), true);
                string bad = WireList("Wires"), good = WireList("Connector",
                    new[] { "X1", "C-47", "", null, "WL-47", "", "W1", "0.5", "Bk", "AVSS", "X1", "1", "X2", "2" },
                    new[] { "X2", "C-47" });
                string notice = null;
                ServerStandIn.WhenShown<frmWireList>(f =>
                {
                    var seen = LibraryTool.WhenNoticed();
                    LibraryTool.WhenFileAsked(bad);
                    Press(f, "bntOpenFile");
                    notice = seen();
                    LibraryTool.WhenFileAsked(good);
                    Press(f, "bntOpenFile");
                    Press(f, "btnValidationChk");
                    Press(f, "btnClose");
                });
                open.Click("barBtnAutoArrage");
                Assert.Equal("The file contents do not match the format required by the program.", notice);

                open.SaveAndReopen();
                var entities = open.Design.CDocument.EntityMgr.Entities.Values;
                Assert.Equal(new[] { "X1", "X2" }, entities.OfType<ConnectorEntity>().Select(c => c.Name).OrderBy(n => n));
                Assert.Equal(4, entities.OfType<PinEntity>().Count());
                Assert.Equal("W1", entities.OfType<WireEntity>().Single().Name);
            }
        }
    }
}
