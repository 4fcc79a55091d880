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
    // The Symbol module of the main window (J-75..J-77): kim logs in, the main window switches to
    // the Symbol module, and the user gets the "Edit Symbol Library" right (read from the user's
    // detail document, which the server stand-in does not hold).
    [Collection(ServerStandIn.Collection)]
    public class SymbolJobTests
    {
        public SymbolJobTests(ServerStandIn servers) { }

        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Private).GetValue(o);
        private static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Private).Invoke(o, args);
        private static string Db => DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString());

        // The Symbol module with a symbol project made from the symbol tree's New Project menu (the
        // new node is the tree's focused one).
        internal static PackageEditor SymbolModule(Form main, string project)
        {
            var package = main.Controls.OfType<PackageEditor>().Single();
            package.CustomizeVisibility(Apps.Symbol);
            package.ActivateCmdPool((int)Apps.Symbol);
            var edit = new Permission { AppId = Apps.Symbol.ToString() };
            edit.Value.Add("Edit Symbol Library", "");
            package.App.AuthMgr = new AuthManager(AccessConfiguration.Domain, AccessConfiguration.User, null, null, new System.Collections.Generic.List<Permission> { edit });
            ServerStandIn.WhenShown<FrmSymbolProject>(f =>
            {
                Field<TextBox>(f, "_txtName").Text = project;
                Call(f, "BtnOk_Click", null, EventArgs.Empty);
            });
            Call(Activator.CreateInstance(typeof(AboveApp).Assembly.GetType("ProjectSystem.ContextMenuController.SymbolProjectTreeNodeCxtMenuController"), package.App), "NewProject_Click", null, EventArgs.Empty);
            return package;
        }

        // J-76 Create, open, edit or delete a symbol drawing: the ribbon's New Diagram on the
        // selected symbol project asks for the drawing's name (an empty name is refused and the
        // dialog stays open), stores the symbol document and its tree node, and opens the drawing.
        [Fact]
        public void SymbolDrawingIsCreatedFromTheSymbolModule()
        {
            string domain = AccessConfiguration.Domain;
            Form main = null;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = SymbolModule(main, "Relays J76");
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
                tree.FocusedNode = tree.GetNodeById(design.Id);
                Call(app.ProjectSymbolTreeController, "TreeNode_MouseDoubleClick", null, null);
                Assert.Equal("K-Relay", app.LiveDesigns[design.Id].SymDocument.Name);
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
                DesignSession.End(main, domain);
            }
        }
    }
}
