using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using NetDataAccess;
using NetDataPkg;
using ProjectSystem;
using ProjectSystem.Action;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Projects
{
    // The symbol library's project tree and the diagram dialog of the project jobs, through the
    // project system's own classes against the server stand-in. Each test logs in as kim and
    // leaves the session as a program start finds it (no user, no domain), as the login tests
    // of the same stand-in expect.
    [Collection(ServerStandIn.Collection)]
    public class ProjectJobTests : IDisposable
    {
        private readonly System.Collections.Generic.List<string> _copied;

        public ProjectJobTests(ServerStandIn servers)
        {
            // The entity managers are packed with the model types of CircuitDesignPackage.dll, and a
            // new project's setting starts from default_logic.psf, both beside the running exe (here
            // the test runner's), as in the project dialog test.
            string here = Path.GetDirectoryName(typeof(ProjectJobTests).Assembly.Location);
            _copied = new[] { "CircuitDesignPackage.dll", "default_logic.psf" }
                .Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))).ToList();
            foreach (var n in _copied) File.Copy(Path.Combine(here, n), Path.Combine(Application.StartupPath, n));
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
        }

        public void Dispose()
        {
            AccessConfiguration.User = null;
            AccessConfiguration.Domain = null;
            foreach (var n in _copied) File.Delete(Path.Combine(Application.StartupPath, n));
        }

        // The symbol library gets its default categories once. The tree the default-category
        // action stores is the one the symbol project actions read and extend (a project node
        // added through the tree update, as SymbolProjectCreator adds it), and a later run of the
        // action finds that tree and leaves it as it is.
        [Fact]
        public void SymbolLibraryTreeIsStoredOnceAndSharedByTheSymbolActions()
        {
            var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // A symbol module job run before this one may have stored the tree already: then it stays.
            var before = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
            var names = before == null ? new[] { "Connector", "Etc", "Template" } : before.Nodes.Values.Select(n => n.Name).ToArray();
            Assert.True(new SymbolDefaultCategoryCreator(null).Do());

            var tree = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
            Assert.NotNull(tree);
            Assert.Equal(names.OrderBy(n => n), tree.Nodes.Values.Select(n => n.Name).OrderBy(n => n));

            var nm = new NetMessage(AccessConfiguration.User);
            var project = new CVTreeNode { Name = "Relays", Level = 0 };
            new CVTreeStructureUpdate(nm, tree, project, db).Add();
            var reply = new MessageSender(nm).Send(true);
            Assert.True(reply != null && reply.Handshake > 0);

            Assert.True(new SymbolDefaultCategoryCreator(null).Do());
            var after = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
            Assert.Equal(names.Concat(new[] { "Relays" }).OrderBy(n => n), after.Nodes.Values.Select(n => n.Name).OrderBy(n => n));
            Assert.Equal(tree.Nodes.Keys.OrderBy(k => k), after.Nodes.Keys.OrderBy(k => k));

            // In the main window's Symbol module the tree's New Project menu (the user has "Edit
            // Symbol Library") adds a project the dialog names to that stored tree and shows it in
            // the symbol tree with its symbol count.
            string domain = AccessConfiguration.Domain;
            Form main = DesignProgram.DesignSession.LogInAndOpen();
            try
            {
                var package = main.Controls.OfType<Gui.Editor.PackageEditor>().Single();
                DesignProgram.DesignSession.Choose(package, "Symbol");
                var app = package.App;
                var menu = Activator.CreateInstance(typeof(AboveApp).Assembly.GetType("ProjectSystem.ContextMenuController.SymbolProjectTreeNodeCxtMenuController"), app);
                ServerStandIn.WhenShown<FrmSymbolProject>(f =>
                {
                    ((TextBox)typeof(FrmSymbolProject).GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = "Sensors";
                    typeof(FrmSymbolProject).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                });
                menu.GetType().GetMethod("NewProject_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { null, EventArgs.Empty });

                var stored = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
                var sensors = stored.Nodes.Values.Single(n => n.Name == "Sensors");
                Assert.Equal(0, sensors.Level);
                Assert.Equal("Sensors (0)", ((DevxSymbolMainTree)app.SymbolProjectTree).GetName(((DevxSymbolMainTree)app.SymbolProjectTree).GetNodeById(sensors.Id)));

                // Its Edit menu renames the selected project in the stored tree and in the symbol tree.
                ServerStandIn.WhenShown<FrmSymbolProject>(f =>
                {
                    ((TextBox)typeof(FrmSymbolProject).GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = "Sensor heads";
                    typeof(FrmSymbolProject).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                });
                menu.GetType().GetMethod("EditProject_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { null, EventArgs.Empty });
                Assert.Equal("Sensor heads", NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree").Nodes[sensors.Id].Name);
                Assert.Equal("Sensor heads (0)", ((DevxSymbolMainTree)app.SymbolProjectTree).GetName(((DevxSymbolMainTree)app.SymbolProjectTree).GetNodeById(sensors.Id)));
            }
            finally
            {
                DesignProgram.DesignSession.End(main, domain);
            }
        }

        // With no stored symbol tree, the tree built from the symbol folders is stored where the
        // New Project menu reads the tree it extends.
        [Fact]
        public void BuiltSymbolTreeIsTheOneANewSymbolProjectExtends()
        {
            var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            var before = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
            var folders = new EntityManager { Id = "SymbolFolderMgrId" };
            folders.Add(new DesignFolderNode { Name = "Switches" });
            var nm = new NetMessage(AccessConfiguration.User);
            NetObjAdder.AddSaveSzDoc(nm, db, CollectionNames.Manager, folders, "EntityManager", string.Empty);
            Assert.True(new MessageSender(nm).Send(true).Handshake > 0);
            try
            {
                Assert.True(new SymbolProjectTreeBuilder(null, new DevExpress.XtraTreeList.TreeList()).Do());
                var stored = NetObjGetter.FindDocument<CVTreeStructure>(db, CollectionNames.CVTreeStructure, "SymbolTree");
                Assert.Contains("Switches", stored.Nodes.Values.Select(n => n.Name));
            }
            finally
            {
                nm = new NetMessage(AccessConfiguration.User);
                NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.Manager, folders.Id);
                NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.CVTreeStructure, "SymbolTree");
                if (before != null) new CVTreeStructureUpdate(nm, before, new System.Collections.Generic.List<CVTreeNode>(), db).Add();
                new MessageSender(nm).Send(true);
            }
        }

        // New diagram, diagram information: a new diagram's sheet follows the project's
        // sheet set (unit 1 is millimetres, any other unit inches), and editing hands back a
        // changed copy, so the stored diagram the editor compares it with keeps its old values.
        [Fact]
        public void DiagramDialogStartsFromTheSheetSetAndEditsACopy()
        {
            var setting = new ProjectSetting();
            setting.SheetSet.PaperSize = "A2";
            setting.SheetSet.GridSize = 5;
            setting.SheetSet.Unit = 0;
            using (var dlg = new FrmLogicDesign("p1", setting))
            {
                dlg.Creator();
                var sheet = dlg.GetSheet();
                Assert.Equal("A2", sheet.SizeChar);
                Assert.Equal("inch", sheet.Unit);
                Assert.Equal(5.0, sheet.GridStepX);
                var design = dlg.GetDesign();
                Assert.Equal("p1", design.ProjectId);
                Assert.Equal(sheet.Id, design.SheetInfoId);
                Assert.Null(dlg.GetProjectDB());
            }

            var stored = new DesignDB { Name = "Power", Code = "P", StartCode = 3 };
            var storedSheet = new CircuitSheet();
            using (var dlg = new FrmMfgDesign(null, "p1", setting))
            {
                dlg.Editor(stored, storedSheet, true);
                var edited = dlg.GetDesign();
                edited.Name = "Power supply";
                Assert.Equal("Power", stored.Name);
                Assert.Equal(stored.Id, edited.Id);
                Assert.Equal(3, edited.StartCode);
                Assert.Equal(storedSheet.Id, dlg.GetSheet().Id);
                Assert.NotSame(storedSheet, dlg.GetSheet());
            }
        }

        // A logic project created with the project tree's create button (the user has the
        // "Edit Project" right) is stored on the server, with its setting and user constraint under
        // the project's id, and stands in the tree as a project node that the app makes current.
        [Fact]
        public void LogicProjectCreatedFromTheTreeIsStoredAndShownInTheTree()
        {
            using (var window = new MainWindowProject("Harness created"))
            {
                var app = window.App;
                string id = app.Project.Id;
                Assert.Same(app.Project, app.ProjectTree.FindProject(id));
                Assert.Equal("Harness created", app.ProjectTree.ProjectName(id));
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                var stored = NetObjGetter.FindDocuments<ProjectDB>(db, CollectionNames.Project, "", "ProjectDB");
                Assert.Equal("Harness created", stored[id].Name);
                bool error;
                Assert.Equal(id, NetObjGetter.GetUserConstraint(id, out error, true).Id);
                Assert.Equal(id, NetObjGetter.GetProjectSetting(id, out error, false, Apps.Logic.ToString(), false).Id);
            }
        }

        // A new revision of a project whose revision is "A2", made as the project tree's
        // revision item makes it (its dialog answered with OK), is stored as revision "A3".
        [Fact]
        public void NewRevisionReplacesTheLastDigitOfTheRevision()
        {
            using (var window = new MainWindowProject("Harness revision"))
            {
                var app = window.App;
                string id = app.Project.Id;
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                var pdb = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, id);
                pdb.Revision = "A2";
                bool ok;
                NetObjUtil.Send(new NMCProjectUpdate(pdb, null), true, out ok);
                Assert.True(ok);
                ServerStandIn.WhenShown<FrmLogicProject>(f => typeof(FrmLogicProject)
                    .GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty }));

                Assert.True(app.RevisionProject(id));
                var stored = NetObjGetter.FindDocuments<ProjectDB>(db, CollectionNames.Project, "", "ProjectDB");
                Assert.Equal("A3", stored.Values.Single(p => p.DerivedId == id).Revision);
            }
        }

        // A diagram another session stored in the project (the program's own create
        // message) shows in the tree once the project is refreshed; deleted from its node's context
        // menu (the user confirms) it is gone from the store and, after another refresh, from the
        // tree.
        [Fact]
        public void DiagramShownByRefreshIsDeletedFromItsContextMenu()
        {
            using (var window = new MainWindowProject("Harness diagram refresh"))
            {
                var app = window.App;
                string id = app.Project.Id;
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                string dgnId = StoreDiagram(app, "Sheet 1", 1);

                Assert.True(app.RefreshProject(id));
                var node = ((DevxLogicMainTree)app.ProjectTree).GetNodeById(dgnId);
                Assert.NotNull(node);

                ((DevxLogicMainTree)app.ProjectTree).FocusedNode = node;
                var menu = typeof(AboveApp).Assembly.GetType("ProjectSystem.ContextMenuController.DesignTreeNodeCxtMenuController");
                var ctl = Activator.CreateInstance(menu, app);
                AnswerYes();
                menu.GetMethod("DeleteDesign_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ctl, new object[] { null, EventArgs.Empty });

                Assert.False(NetObjGetter.FindDocuments<DesignDB>(db, CollectionNames.Project, id, "DesignDB").ContainsKey(dgnId));
                Assert.True(app.RefreshProject(id));
                Assert.Null(((DevxLogicMainTree)app.ProjectTree).GetNodeById(dgnId));
            }
        }

        // A project whose folder manager is not stored still shows its diagrams once it is
        // refreshed, at the project node.
        [Fact]
        public void DiagramsOfAProjectWithoutFolderManagerShowAfterRefresh()
        {
            using (var window = new MainWindowProject("Harness refresh folders"))
            {
                var app = window.App;
                string id = app.Project.Id;
                string dgnId = StoreDiagram(app, "Sheet 1", 1);
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                var pdb = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, id);
                pdb.FolderMgrId = Generator.NewId();
                bool ok;
                NetObjUtil.Send(new NMCProjectUpdate(pdb, null), true, out ok);
                Assert.True(ok);

                Assert.True(app.RefreshProject(id));
                var node = window.Tree.GetNodeById(dgnId);
                Assert.NotNull(node);
                Assert.Same(window.Tree.GetNodeById(id), node.ParentNode);
            }
        }

        // Two sheets stored with the numbers 7 and 3 are renumbered 1 and 2 in the same order
        // with the project panel's renumber button on the selected project, on the server and in
        // the tree.
        [Fact]
        public void SheetsAreRenumberedFromTheProjectPanel()
        {
            using (var window = new MainWindowProject("Harness renumber"))
            {
                var app = window.App;
                string id = app.Project.Id;
                string seven = StoreDiagram(app, "Sheet A", 7), three = StoreDiagram(app, "Sheet B", 3);
                Assert.True(app.RefreshProject(id));
                var tree = (DevxLogicMainTree)app.ProjectTree;
                tree.FocusedNode = tree.GetNodeById(id);
                typeof(PnlLogicProjectMain).GetMethod("bar_btn_reorder_sheetlist_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(app.Guis.ProjectPanel, new object[] { null, null });

                var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                var stored = NetObjGetter.FindDocuments<DesignDB>(db, CollectionNames.Project, id, "DesignDB");
                Assert.Equal(1, stored[three].SequenceNumber);
                Assert.Equal(2, stored[seven].SequenceNumber);
                Assert.Equal(2, Convert.ToInt32(tree.GetNodeById(seven).GetValue(tree.Columns[DevxLogicMainTree.IDX_SEQ])));
            }
        }

        // A sheet in one project folder, dragged in the project tree and dropped on another
        // folder of the project, is kept in the project's stored folders under that folder only.
        [Fact]
        public void SheetDroppedOnAnotherFolderLeavesItsOldFolder()
        {
            using (var window = new MainWindowProject("Harness folder move"))
            {
                var app = window.App;
                string id = app.Project.Id;
                string sheetId = StoreDiagram(app, "Sheet 1", 1);
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                var pdb = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, id);
                var folders = NetObjGetter.GetProjectMem(pdb, id).FolderMgr;
                var power = new DesignFolderNode { Id = Generator.NewId(), Name = "Power", ParentNodeId = id };
                var lamps = new DesignFolderNode { Id = Generator.NewId(), Name = "Lamps", ParentNodeId = id };
                power.ChildNodeIds.Add(sheetId);
                folders.Add(power);
                folders.Add(lamps);
                Assert.True(NetObjUtil.SendUpdateContent(db, CollectionNames.EntityManager, folders));
                Assert.True(app.RefreshProject(id));

                var tree = window.Tree;
                tree.ExpandAll();
                Application.DoEvents();
                var sheet = tree.GetNodeById(sheetId);
                Assert.Equal(power.Id, tree.GetId(sheet.ParentNode));
                tree.FocusedNode = sheet;
                tree.Selection.Set(sheet);
                var target = tree.GetNodeById(lamps.Id);
                var at = (from y in Enumerable.Range(0, tree.Height) from x in Enumerable.Range(0, tree.Width)
                          where tree.CalcHitInfo(new System.Drawing.Point(x, y)).Node == target
                          select tree.PointToScreen(new System.Drawing.Point(x, y))).First();
                var drop = new DragEventArgs(new DataObject(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode).FullName, sheet), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { drop });

                var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, pdb.FolderMgrId);
                Assert.Equal(new[] { sheetId }, stored.Find<DesignFolderNode>(lamps.Id).ChildNodeIds);
                Assert.Empty(stored.Find<DesignFolderNode>(power.Id).ChildNodeIds);
            }
        }

        // A diagram stored in the app's project with the program's own create message, as another
        // session creates one; numbered as given, with what fill adds to it.
        internal static string StoreDiagram(AboveApp app, string name, int sequence, Action<CircuitDesignPackage.Document.CircuitDesign> fill = null)
        {
            var mgrs = NetObjGetter.GetProjectMgrs(app.Project);
            app.Project.ShareConnMgrFromMemory = mgrs.ShareConnMgr;
            app.Project.ShareEntityMgrFromMemory = mgrs.EntityMgr;
            var diagram = ProjectDataFlowJobTests.NewDiagram(name, app.Project);
            diagram.CDocument.FromDB.SequenceNumber = sequence;
            fill?.Invoke(diagram);
            var msg = new NMCDiagramCreate(app.Project.PDB, diagram, app.Project.Id, false, null).Create();
            Assert.True(new MessageSender(msg).Send(true).Handshake > 0);
            return diagram.CDocument.FromDB.Id;
        }

        // Answers the next message box with Yes, as a user confirming.
        internal static void AnswerYes() => Answer(DialogResult.Yes);

        /// <summary>Answers the next message box with <paramref name="answer"/>.</summary>
        internal static void Answer(DialogResult answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                box.DialogResult = answer;
            };
            timer.Start();
        }
    }
}
