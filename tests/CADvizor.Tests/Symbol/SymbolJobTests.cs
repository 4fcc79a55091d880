using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.DesignProgram;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using CommPackage;
using Gui.Editor;
using NetDataPkg;
using ProjectSystem;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Symbol
{
    // The Symbol module of the main window: kim logs in with the "Edit Symbol Library"
    // right (DesignSession) and chooses the Symbol module on the backstage's Start tab.
    [Collection(ServerStandIn.Collection)]
    public class SymbolJobTests : IDisposable
    {
        private readonly string[] _copied;

        // The symbol document's entity managers are packed with the model types of
        // CircuitDesignPackage.dll beside the running exe (the test runner's), as in the project
        // tests.
        public SymbolJobTests(ServerStandIn servers)
        {
            string here = System.IO.Path.GetDirectoryName(typeof(SymbolJobTests).Assembly.Location);
            _copied = new[] { "CircuitDesignPackage.dll" }.Where(n => !System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, n))).ToArray();
            foreach (var n in _copied) System.IO.File.Copy(System.IO.Path.Combine(here, n), System.IO.Path.Combine(Application.StartupPath, n));
        }

        public void Dispose()
        {
            foreach (var n in _copied) System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, n));
        }

        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Private).GetValue(o);
        private static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Private).Invoke(o, args);
        private static string Db => DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

        // The Symbol module with a symbol project made from the symbol tree's New Project menu (the
        // new node is the tree's focused one).
        internal static PackageEditor SymbolModule(Form main, string project, out bool newTree)
        {
            newTree = NetObjGetter.FindDocument<CVTreeStructure>(Db, CollectionNames.CVTreeStructure, "SymbolTree") == null;
            var package = main.Controls.OfType<PackageEditor>().Single();
            DesignSession.Choose(package, "Symbol");
            ServerStandIn.WhenShown<FrmSymbolProject>(f =>
            {
                Field<TextBox>(f, "_txtName").Text = project;
                Call(f, "BtnOk_Click", null, EventArgs.Empty);
            });
            Call(Activator.CreateInstance(typeof(AboveApp).Assembly.GetType("ProjectSystem.ContextMenuController.SymbolProjectTreeNodeCxtMenuController"), package.App), "NewProject_Click", null, EventArgs.Empty);
            return package;
        }

        // A symbol tree the test's project made is dropped again, so that the symbol library's
        // default categories start from no tree as in a new domain.
        private static void DropSymbolTree()
        {
            var nm = new NetDataAccess.NetMessage(AccessConfiguration.User);
            NetObjAdder.AddDeleteDoc(nm, Db, CollectionNames.CVTreeStructure, "SymbolTree");
            new MessageSender(nm).Send(true);
        }

        // A symbol drawing made with the ribbon's New Diagram on the focused symbol project.
        private static ICircuitDesign NewSymbol(PackageEditor package, string name)
        {
            ServerStandIn.WhenShown<FrmSymbolDesign>(f =>
            {
                Field<DevExpress.XtraEditors.TextEdit>(f, "te_name").Text = name;
                Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok").PerformClick();
            });
            Call(package, "barBtn_newDiagram_ItemClick", null, null);
            return package.App.ActiveDesign;
        }

        // Opens a stored symbol drawing with a double click on its node.
        private static ICircuitDesign Open(AboveApp app, string id)
        {
            var tree = (DevxSymbolMainTree)app.SymbolProjectTree;
            tree.FocusedNode = tree.GetNodeById(id);
            Call(app.ProjectSymbolTreeController, "TreeNode_MouseDoubleClick", null, null);
            return app.LiveDesigns[id];
        }

        private static void Mouse(global::ZenbeNex.CadControl cad, string what, int x, int y) =>
            typeof(Control).GetMethod("OnMouse" + what, Private).Invoke(cad, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });

        private static void Click(PackageEditor package, string item) => Field<DevExpress.XtraBars.BarButtonItem>(package, item).PerformClick();

        // Create, open, edit or delete a symbol drawing: the ribbon's New Diagram on the
        // selected symbol project asks for the drawing's name (an empty name is refused and the
        // dialog stays open), stores the symbol document and its tree node, and opens the drawing.
        [Fact]
        public void SymbolDrawingIsCreatedFromTheSymbolModule()
        {
            string domain = AccessConfiguration.Domain;
            Form main = null;
            bool newTree = false;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = SymbolModule(main, "Relays drawing", out newTree);
                bool refused = false;
                ServerStandIn.WhenShown<FrmSymbolDesign>(f =>
                {
                    var ok = Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok");
                    CADvizor.Tests.Projects.ProjectJobTests.AnswerYes();
                    ok.PerformClick();
                    refused = f.Visible && f.DialogResult == DialogResult.None;
                    Field<DevExpress.XtraEditors.TextEdit>(f, "te_name").Text = "K-Relay";
                    ok.PerformClick();
                });
                Call(package, "barBtn_newDiagram_ItemClick", null, null);
                Assert.True(refused);
                var design = package.App.ActiveDesign;
                Assert.Equal("K-Relay", NetObjGetter.FindDocument<SymbolDocument>(Db, CollectionNames.SymbolDocument, design.Id).Name);
                Assert.Equal("K-Relay", NetObjGetter.FindDocument<CVTreeStructure>(Db, CollectionNames.CVTreeStructure, "SymbolTree").Nodes[design.Id].Name);

                // Closed and opened again with a double click on its node, renamed from the node's
                // menu, then closed and deleted from it (the user confirms).
                var app = package.App;
                var tree = (DevxSymbolMainTree)app.SymbolProjectTree;
                app.Guis.TabView.Controller.Close(app.Guis.TabView.Documents.Single());
                Assert.Equal("K-Relay", Open(app, design.Id).SymDocument.Name);
                var menu = Activator.CreateInstance(typeof(AboveApp).Assembly.GetType("ProjectSystem.ContextMenuController.SymbolDesignTreeNodeCxtMenuController"), app);
                ServerStandIn.WhenShown<FrmSymbolDesign>(f =>
                {
                    Field<DevExpress.XtraEditors.TextEdit>(f, "te_name").Text = "K-Relay 2";
                    Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok").PerformClick();
                });
                Call(menu, "EditDesign_Click", null, EventArgs.Empty);
                Assert.Equal("K-Relay 2", NetObjGetter.FindDocument<SymbolDocument>(Db, CollectionNames.SymbolDocument, design.Id).Name);
                app.Guis.TabView.Controller.Close(app.Guis.TabView.Documents.Single());
                CADvizor.Tests.Projects.ProjectJobTests.AnswerYes();
                Call(menu, "DeleteDesign_Click", null, EventArgs.Empty);
                Assert.Null(NetObjGetter.FindDocument<SymbolDocument>(Db, CollectionNames.SymbolDocument, design.Id));
                Assert.False(NetObjGetter.FindDocument<CVTreeStructure>(Db, CollectionNames.CVTreeStructure, "SymbolTree").Nodes.ContainsKey(design.Id));
                Assert.Null(tree.GetNodeById(design.Id));
            }
            finally
            {
                if (newTree) DropSymbolTree();
                DesignSession.End(main, domain);
            }
        }

        // Draw symbol content: on a new symbol drawing the Symbol page's buttons place a pin
        // (a click), hole numbers 1 and 2 (two boxes of two clicks each) and, started again at 1,
        // a second hole 1; the duplicate-number check circles the two holes numbered 1; the
        // boundary button hides the hole boundaries. Saved and opened again, the drawing holds
        // the pin and the holes with their numbers.
        [Fact]
        public void SymbolPinsAndHoleNumbersAreDrawnAndChecked()
        {
            string domain = AccessConfiguration.Domain;
            Form main = null;
            bool newTree = false;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = SymbolModule(main, "Connectors pins", out newTree);
                var app = package.App;
                var design = NewSymbol(package, "Connector-Face");
                var cad = (global::ZenbeNex.CadControl)design.Presentor;
                Click(package, "bar_btn_add_symbol_pin");
                Mouse(cad, "Move", 60, 60);
                Mouse(cad, "Down", 60, 60);
                foreach (var boxes in new[] { new[] { 100, 180 }, new[] { 260 } })
                {
                    ServerStandIn.WhenShown<CircuitDesignPresentor.Gui.Symbol.FrmHoleNumber>(f => Field<DevExpress.XtraEditors.SimpleButton>(f, "btn_ok").PerformClick());
                    Click(package, "bar_btn_add_hole_number");
                    foreach (int x in boxes)
                    {
                        Mouse(cad, "Down", x, 100);
                        Mouse(cad, "Move", x + 40, 140);
                        Mouse(cad, "Down", x + 40, 140);
                    }
                }
                Assert.Equal(new[] { "1", "1", "2" }, design.SymDocument.Holes.Values.Select(h => h.Number).OrderBy(n => n));

                Click(package, "bar_btn_check_hole_number");
                Assert.Equal(2, Field<System.Collections.Generic.List<global::ZenbeNex.IFigure>>(cad.Controller, "_chs").Count);
                var bounds = cad.FigureContainer.GetLayer(SymbolLayerCategory.SymbolCavityArea.ToString());
                Click(package, "bar_btn_show_or_hide_holeboundary");
                Assert.False(bounds.CanVisible);

                Click(package, "bar_btn_save");
                app.Guis.TabView.Controller.Close(app.Guis.TabView.Documents.Single());
                var stored = Open(app, design.Id).SymDocument;
                Assert.Equal(new[] { "1", "1", "2" }, stored.Holes.Values.Select(h => h.Number).OrderBy(n => n));
                Assert.Single(stored.EntityMgr.Entities.Values.OfType<CircuitDesignPackage.Entity.PinEntity>());
            }
            finally
            {
                if (newTree) DropSymbolTree();
                DesignSession.End(main, domain);
            }
        }

        // Edit an open page template (a drawing of a project of the template kind, its category
        // cell set as that kind has it): a new grid step from its node's Edit menu leaves the
        // drawing with one sheet frame, not the old one and the new one.
        [Fact]
        public void OpenPageTemplateKeepsOneFrameWhenItsSheetIsEdited()
        {
            string domain = AccessConfiguration.Domain;
            Form main = null;
            bool newTree = false;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = SymbolModule(main, "Page templates", out newTree);
                var tree = (DevxSymbolMainTree)package.App.SymbolProjectTree;
                tree.HitNode.SetValue(tree.Columns[DevxSymbolMainTree.IDX_CATG], (int)SymbolType.SelfTemplate);
                ServerStandIn.WhenShown<FrmSymbolTemplate>(f =>
                {
                    Field<TextBox>(f, "_txtName").Text = "A3 frame";
                    Call(f, "BtnOk_Click", null, EventArgs.Empty);
                });
                Call(package, "barBtn_newDiagram_ItemClick", null, null);
                var design = package.App.ActiveDesign;
                int figures = design.Presentor.FigureContainer.DefaultFigures.Count();
                Assert.True(figures > 0);

                tree.FocusedNode = tree.GetNodeById(design.Id);
                ServerStandIn.WhenShown<FrmSymbolTemplate>(f =>
                {
                    Field<NumericUpDown>(f, "_numGridStep").Value = 5;
                    Call(f, "BtnOk_Click", null, EventArgs.Empty);
                });
                Assert.True(package.App.EditSymbolDiagram());
                Assert.Equal(5.0, design.SymDocument.Sheet.GridStepX);
                Assert.Equal(figures, design.Presentor.FigureContainer.DefaultFigures.Count());
            }
            finally
            {
                if (newTree) DropSymbolTree();
                DesignSession.End(main, domain);
            }
        }
    }
}
