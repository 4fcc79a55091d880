using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using PanelUI.ProjectMgr;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Projects
{
    [Collection(ServerStandIn.Collection)]
    public class ListManagerJobTests : IDisposable
    {
        /// <summary>
        /// Names of the files this instance copied into the startup folder. Files that were already
        /// there are left out, so Dispose never deletes them.
        /// </summary>
        private readonly string[] _copied;

        public ListManagerJobTests(ServerStandIn servers)
        {
            string here = Path.GetDirectoryName(typeof(ListManagerJobTests).Assembly.Location);
            _copied = new[] { "CircuitDesignPackage.dll", "default_logic.psf" }
                .Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))).ToArray();
            foreach (var n in _copied) File.Copy(Path.Combine(here, n), Path.Combine(Application.StartupPath, n));
            // A failed login fails the constructor, and so every test in the class fails.
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
        }

        public void Dispose()
        {
            // Resets the session to the state a program start finds (no user, no domain), which
            // later test classes expect before their own login.
            AccessConfiguration.User = null;
            AccessConfiguration.Domain = null;
            foreach (var n in _copied) File.Delete(Path.Combine(Application.StartupPath, n));
        }

        // Browse and edit the data lists, the list manager: its Save header button stores the
        // connector list its grid holds (the rows an upload puts there) in the project's
        // connector-list manager (073 ConnectorListController); a Save before any list was put
        // in the grid stores nothing.
        [Fact]
        public void ListManagerSaveStoresTheConnectorListUnderTheProject()
        {
            using (var window = new MainWindowProject("List manager"))
            {
                var app = window.App;
                // Built from the logged-in domain and the active module. The project and its list
                // managers are looked up in this database.
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var project = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, app.Project.Id);
                // Gives the form only a connector panel; the wire panel is null.
                using (var frm = new FrmListMgr(project.Id, new PnlConnectorData { _app = app }, null))
                {
                    frm.Show();
                    // Lets the shown form finish laying out its controls before the tree is
                    // searched.
                    Application.DoEvents();
                    // Single throws unless exactly one button in the form has the text "Save".
                    var save = Controls(frm).OfType<Button>().Single(b => b.Text == "Save");
                    save.PerformClick();
                    // Save with an empty grid stores no manager document under the project's
                    // connector-list id.
                    Assert.Null(NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, project.ConnListMgrId));

                    var conn = Controls(frm).OfType<PnlConnectorData>().Single();
                    // Puts one connector row into the grid, as an upload would.
                    conn.UpdateConnectorListToGrid(new ConnectorData { Harness = "H1", Name = "X1", Series = "S-100", VendorPartNumber = "V-7" }, -1, true);
                    save.PerformClick();
                    var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, project.ConnListMgrId);
                    // Assert.Single fails unless exactly one connector was stored, so the row is
                    // not duplicated.
                    var cd = Assert.Single(stored.Convert<ConnectorData>());
                    Assert.Equal(new[] { "H1", "X1", "S-100", "V-7" }, new[] { cd.Harness, cd.Name, cd.Series, cd.VendorPartNumber });
                }
            }
        }

        // On the list manager's wire-list tab, its Save header button stores the wire list
        // its grid holds (the table an upload puts there) in the project's wire-list manager (073
        // WireListController), where the list is found again.
        [Fact]
        public void ListManagerSaveStoresTheWireListUnderTheProject()
        {
            using (var window = new MainWindowProject("List manager wires"))
            {
                var app = window.App;
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var project = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, app.Project.Id);
                // Gives the form only a wire panel.
                using (var frm = new FrmListMgr(project.Id, null, new PnlWireData { App = app }))
                {
                    frm.Show();
                    Application.DoEvents();
                    var tabs = Controls(frm).OfType<DevExpress.XtraTab.XtraTabControl>().First();
                    // The second page is the wire-list tab. Save acts on the list of the selected
                    // tab.
                    tabs.SelectedTabPage = tabs.TabPages[1];
                    var table = new DataTable();
                    // Rows.Add fills values by position, so the row below must follow this column
                    // order.
                    foreach (var c in new[] { "Harn", "Wire", "Squa", "Color", "Mat", "FromConnector", "Pin1", "T1", "ToConnector", "Pin2", "T2", "Option" })
                        table.Columns.Add(c);
                    table.Rows.Add("H1", "W1", "0.5", "R", "AVSS", "X1", "1", "T-1", "X2", "2", "T-2", "");
                    Controls(frm).OfType<PnlWireData>().Single().UpdateWireListToGrid(table, true);
                    Controls(frm).OfType<Button>().Single(b => b.Text == "Save").PerformClick();

                    var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, project.WireListMgrId);
                    var wire = Assert.Single(stored.Convert<WireData>());
                    Assert.Equal(new[] { "H1", "W1", "X1", "X2" }, new[] { wire.HARN, wire.WIRE, wire.FROM_CONNECTOR, wire.TO_CONNECTOR });
                }
            }
        }

        // The list table's part-number and wire-list panels for the selected diagram, made as
        // FrmListTable makes them, on a diagram that has neither list yet (068 PartTableController,
        // WireTableController): their Save, with nothing ever put in the grid, does not fail.
        [Fact]
        public void ListTableSaveOfAnEmptyGridDoesNotFail()
        {
            using (var open = new OpenDiagram("List table wires"))
            {
                var tree = open.App.ProjectTree;
                // Pressing the diagram's node selects it, so SelectedId and RootNodeId below refer
                // to that diagram and its project.
                open.PressNode(open.Design.Id, DevExpress.XtraTreeList.HitInfoType.Cell, "Down", "Up");
                Assert.Equal(open.Design.Id, tree.SelectedId);
                using (var parts = new PnlPartNumberTable(open.App, tree.RootNodeId(tree.SelectedId), tree.SelectedId))
                    Assert.Null(Record.Exception(() => parts.SavePartNumber()));
                using (var wires = new PnlWireListTable(open.App, tree.RootNodeId(tree.SelectedId), tree.SelectedId))
                    Assert.Null(Record.Exception(() => wires.SaveWireList()));
            }
        }

        /// <summary>
        /// Depth-first: each child is followed by all of its descendants, and c itself is left out.
        /// For example, a form holding panel P, which holds button B, yields P and then B.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Controls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));
        }
    }
}
