using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Library;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor.Helper.MFG.Arrage;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using NetDataPkg.NewLibData;
using ProjectSystem.UI;
using DevExpress.XtraTreeList;
using PanelUI.ProjectMgr;
using Xunit;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class RequestJobTests
    {
        // The captions first: the library grid columns the generation test names (CommonCol).
        public RequestJobTests(ServerStandIn servers) => CADvizor.Tests.Reports.EnglishCaptions.Install();

        private static void Press(Form f, string button) =>
            ((Button)f.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // Generate the schematic from unit requests and manage requests: the request item
        // (bar_btn_UnitRequest, Ctrl+D) opens the request window; the request list's Add item
        // stores a new request group ("NEW") in the module's RequestManagers and opens its tree in
        // the request panel. Its Execute button with fewer than three requests in the tree creates
        // nothing. The window opened again lists the stored request.
        [Fact]
        public void RequestIsAddedInTheRequestWindow()
        {
            using (var open = new OpenDiagram("Request add"))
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

        // Right-click the request tree with no node focused (as on an empty tree): the menu opens
        // with the Add items, and its Edit item does nothing.
        [Fact]
        public void RequestMenuOpensWithNoNodeFocused()
        {
            using (var open = new OpenDiagram("Request menu"))
            {
                open.Click("bar_btn_UnitRequest");
                var list = Field<ContextMenuStrip>(open.App.Guis.RequestPanelList, "unitCtxm");
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(list, new object[] { new ToolStripItemClickedEventArgs(list.Items[0]) });
                var panel = open.App.Guis.RequestPanel;
                Field<TreeList>(panel, "treeList").FocusedNode = null;
                var menu = Field<ContextMenuStrip>(panel, "unitCtxm");
                typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(menu, new object[] { new System.ComponentModel.CancelEventArgs() });
                Assert.NotEmpty(((ToolStripMenuItem)menu.Items[1]).DropDownItems);
                menu.Items[0].PerformClick();
                Application.OpenForms.OfType<FrmRequestComponent>().Single().Close();
            }
        }

        // A symbol with one pin made in the Symbol module, as the symbol placing test makes one, in a symbol
        // project of the request kind the symbol selector offers under a module (invisible connector).
        private static string RequestSymbol(out bool newTree)
        {
            string domain = AccessConfiguration.Domain;
            var main = DesignProgram.DesignSession.LogInAndOpen();
            try
            {
                // Registered before SymbolModule's answer, so it runs first: the project's kind.
                ServerStandIn.WhenShown<FrmSymbolProject>(f => Field<ComboBox>(f, "_cboCategory").SelectedItem = PartType.kRequestInvisibleConn);
                var package = Symbol.SymbolJobTests.SymbolModule(main, "Requests feed", out newTree);
                ServerStandIn.WhenShown<FrmSymbolDesign>(f =>
                {
                    Field<DevExpress.XtraEditors.TextEdit>(f, "te_name").Text = "Request-Feed";
                    Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok").PerformClick();
                });
                package.GetType().GetMethod("barBtn_newDiagram_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(package, new object[] { null, null });
                var design = package.App.ActiveDesign;
                Field<DevExpress.XtraBars.BarItem>(package, "bar_btn_add_symbol_pin").PerformClick();
                OpenDiagram.Mouse((Control)design.Presentor, "Move", 60, 60);
                OpenDiagram.Mouse((Control)design.Presentor, "Down", 60, 60);
                Field<DevExpress.XtraBars.BarItem>(package, "bar_btn_save").PerformClick();
                return design.Id;
            }
            finally { DesignProgram.DesignSession.End(main, domain); }
        }

        // Double-clicks the node when its tree shows (the cursor on it, as the handler reads it).
        private static void WhenPicked<T>(System.Func<T, TreeList> tree, string id) where T : Control
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var owner = Application.OpenForms.Cast<Form>().Where(f => f.Visible).SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault();
                if (owner == null) return;
                timer.Dispose();
                var t = tree(owner);
                OpenDiagram.PressNode(t, id, HitInfoType.Cell, "Down", "Up");
                var node = t.FindNodeByFieldValue("Id", id);
                var at = (from y in Enumerable.Range(0, t.Height) from x in Enumerable.Range(0, t.Width)
                          let hit = t.CalcHitInfo(new System.Drawing.Point(x, y))
                          where hit.Node == node && hit.HitInfoType == HitInfoType.Cell select new System.Drawing.Point(x, y)).First();
                Cursor.Position = t.PointToScreen(at);
                OpenDiagram.PressNode(t, id, HitInfoType.Cell, "DoubleClick");
            };
            timer.Start();
        }

        // Generate the schematic from unit requests: in the request window (Ctrl+D) a new
        // request's module gets a symbol picked in the symbol selector, a connector under it gets
        // a library connector (the tree's Library button), and the symbol's pin is mapped to the
        // connector's pin 1 (pin grid, pin window). Execute draws the module as a device and
        // places the connector with its library part and the mapped pin, and the symbol as a
        // device with its pin, and draws the net from the symbol's pin to the connector's pin.
        [Fact]
        public void SchematicIsGeneratedFromRequests()
        {
            using (var tool = new LibraryTool())
            {
                tool.Tile("tile_btn_Connector");
                ServerStandIn.WhenShown<DevExpress.XtraBars.Docking2010.Views.WindowsUI.FlyoutDialog>(d =>
                {
                    var edits = LibraryTool.All(d).OfType<DevExpress.XtraEditors.TextEdit>().ToList();
                    edits[0].Text = "CON-46";
                    edits.OfType<DevExpress.XtraEditors.SpinEdit>().First().Text = "2";
                    LibraryTool.All(d).OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Text == "Save").PerformClick();
                });
                var created = LibraryTool.WhenNoticed();
                tool.Command("New");
                Assert.Equal("Created.", created());
            }
            string dll = Path.Combine(Application.StartupPath, "CircuitDesignPackage.dll");
            bool copied = !File.Exists(dll), newTree = false;
            if (copied) File.Copy(Path.Combine(Path.GetDirectoryName(typeof(RequestJobTests).Assembly.Location), "CircuitDesignPackage.dll"), dll);
            try
            {
                string symbol = RequestSymbol(out newTree);
                using (var open = new OpenDiagram("Request generation"))
                try
                {
                    open.Click("bar_btn_UnitRequest");
                    var menu = Field<ContextMenuStrip>(open.App.Guis.RequestPanelList, "unitCtxm");
                    typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items[0]) });
                    var panel = open.App.Guis.RequestPanel;
                    var tree = Field<TreeList>(panel, "treeList");
                    var data = panel.requestManager.treeData;
                    var add = ((ToolStripMenuItem)Field<ContextMenuStrip>(panel, "unitCtxm").Items[1]).DropDownItems[2];
                    tree.FocusedNode = tree.FindNodeByFieldValue("Id", data[0].Id);
                    WhenPicked<PanelUI.ProjectMgr.PnlSymbol>(p => p.GetTree(), symbol);
                    add.PerformClick();
                    var feed = data.Last();
                    tree.FocusedNode = tree.FindNodeByFieldValue("Id", feed.Id);
                    add.PerformClick();
                    var conn = data.Last();
                    Assert.Equal(new[] { (int)PartType.kRequestDev, (int)PartType.kRequestInvisibleConn, (int)PartType.kRequestConn }, data.Select(r => r.Type));

                    tree.FocusedNode = tree.FindNodeByFieldValue("Id", conn.Id);
                    var library = tree.RepositoryItems.OfType<DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit>().Single();
                    library.GetType().GetMethod("RaiseButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(library, new object[] { new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(library.Buttons[0]) });
                    var selector = Application.OpenForms.Cast<Form>().SelectMany(LibraryTool.All).OfType<CircuitDesignPresentor.Gui.PropertyM.PnlLibrarySelector>().Single();
                    var table = LibraryTool.All(selector).OfType<DataGridView>().Single();
                    int row = selector.Gv.LocateByValue(CircuitDesignPackage.Data.CommonCol.PartNumber, "CON-46");
                    string part = (string)selector.Gv.GetRowCellValue(row, "Id");
                    var at = table.GetRowDisplayRectangle(selector.Gv.GetVisibleIndex(row), false);
                    foreach (var what in new[] { "Down", "Up", "DoubleClick" })
                        OpenDiagram.Mouse(table, what, at.X + at.Width / 2, at.Y + at.Height / 2);
                    Assert.Equal(new[] { "1", "2" }, conn.PinName.Keys); // the part's two cavities

                    // The symbol's pins in the pin grid, as a click on its node shows them.
                    tree.FocusedNode = tree.FindNodeByFieldValue("Id", feed.Id);
                    panel.SetPinMapGridControl(feed);
                    ServerStandIn.WhenShown<FrmRequestInfo>(f =>
                    {
                        var gv = Field<DevExpress.XtraGrid.Views.Grid.GridView>(f, "Gv");
                        gv.SetRowCellValue(gv.LocateByValue("Pin Number", "1"), "Use", true);
                        // A click on the Save button (which takes no focus, so PerformClick passes it by).
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<DevExpress.XtraEditors.SimpleButton>(f, "saveBtn"), new object[] { System.EventArgs.Empty });
                    });
                    var pins = Field<DevExpress.XtraGrid.GridControl>(panel, "Gc");
                    var cell = (from y in Enumerable.Range(0, pins.Height) from x in Enumerable.Range(0, pins.Width)
                                let hit = ((DevExpress.XtraGrid.Views.Grid.GridView)pins.MainView).CalcHitInfo(new System.Drawing.Point(x, y))
                                where hit.InRowCell && hit.Column.VisibleIndex == 2 select new System.Drawing.Point(x, y)).First();
                    OpenDiagram.Mouse(pins, "Down", cell.X, cell.Y);
                    Assert.Equal("1", feed.PinRequest.Single().ToName);

                    Field<DevExpress.XtraEditors.SimpleButton>(panel, "btn_Execute").PerformClick();
                    Application.OpenForms.OfType<FrmRequestComponent>().Single().Close();
                    open.SaveAndReopen();
                    var entities = open.Design.CDocument.EntityMgr.Entities.Values;
                    Assert.Equal(new[] { "DEV1", "Request-Feed" }, entities.OfType<DeviceEntity>().Select(d => d.Name).OrderBy(n => n));
                    Assert.Equal(part, entities.OfType<ConnectorEntity>().Single(c => c.Name == conn.Name).LibraryId);
                    Assert.Equal(new[] { "1", "PIN1" }, entities.OfType<PinEntity>().Select(p => p.Name).OrderBy(n => n)); // the connector pin the map names, the symbol's pin
                    // The net the generation draws joins the two pins (a segment of it ends on each).
                    var net = entities.OfType<NetEntity>().Single();
                    Assert.All(entities.OfType<PinEntity>(), p => Assert.Contains(FindQueries.Schms(open.Design, p.Id).SelectMany(s => s.AttachSegmentSchmIds), g => FindQueries.EntityBySchmId<EntityPack>(open.Design, FindQueries.Schm(open.Design, g).ParentId)?.Id == net.Id));
                }
                finally
                {
                    if (newTree) // the symbol tree the test made is dropped again (as in the symbol placing test)
                    {
                        var nm = new NetDataAccess.NetMessage(AccessConfiguration.User);
                        NetObjAdder.AddDeleteDoc(nm, DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString()), CollectionNames.CVTreeStructure, "SymbolTree");
                        new MessageSender(nm).Send(true);
                    }
                }
            }
            finally
            {
                if (copied) File.Delete(dll);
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

        // Auto-arrange a diagram from a wire list: the ribbon item (barBtnAutoArrage) opens
        // the wire-list window; its open button reads the Excel list and its check button places
        // the listed connectors (library parts) with their pins and routes the listed wire between
        // them. A file not in the list's format is refused with a message.
        [Fact]
        public void DiagramIsArrangedFromAWireList()
        {
            using (var open = new OpenDiagram("Arrange wire list"))
            {
                var nm = new NetDataAccess.NetMessage("kim");
                NetObjAdder.AddSaveDoc(nm, DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.SymbolGraphicEditor.ToString()), CollectionNames.Connector,
                    new Connector { PartNumber = "C-47", NumberOfCavities = 2 });
                NetObjAdder.AddSaveDoc(nm, DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.Library.ToString()), CollectionNames.Wire,
                    new Wire { PartNumber = "WL-47", Material = "CAVUS", CrossSectionArea = 0.75, Color = new ColorCodeElement { Abbreviation = "Rd" } });
                Assert.True(NetObjUtil.Send(nm, false, out bool ok) != null && ok);
                // The part tables as the backstage's library refresh reloads them.
                CircuitDesignPresentor.MemCachedPartLib.LoadLatestsAsModule(CommPackage.Apps.Logic.ToString(), true);
                string bad = WireList("Wires"), good = WireList("Connector",
                    new[] { "X1", "C-47", "", null, "WL-47", "", "W1", "0.75", "Rd", "CAVUS", "X1", "1", "X2", "2" },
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
                File.Delete(bad);
                File.Delete(good);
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
