using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using ProjectSystem.UI;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using DevExpress.Utils.Menu;
using LocalizationPackage;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Projects
{
    // Diagram jobs in the main window's project tree, each started from the diagram node's
    // context menu as a right click on the node builds it.
    [Collection(ServerStandIn.Collection)]
    public class DiagramJobTests
    {
        public DiagramJobTests(ServerStandIn servers) { }

        /// <summary>The item of the selected diagram node's context menu that has the caption of <paramref name="item"/>.</summary>
        internal static DXMenuItem DiagramMenu(AboveApp app, MenuStrings item)
        {
            var type = typeof(AboveApp).Assembly.GetType("ProjectSystem.ContextMenuController.DesignTreeNodeCxtMenuController");
            var menu = (DXPopupMenu)type.GetMethod("CreateCxtMenu").Invoke(Activator.CreateInstance(type, app), null);
            var caption = app.Localizer.GetCaption(item);
            return menu.Items.Cast<DXMenuItem>().Single(i => i.Caption == caption);
        }

        // Open a diagram: a diagram made with the project panel's new-diagram button, a line
        // drawn on it, saved with the ribbon's save item and its tab closed, opens again with a
        // double-click on its node (OpenDiagram.SaveAndReopen) in a document tab as the app's live,
        // active, editable diagram with the line; once open, its node's Open item is disabled.
        [Fact]
        public void DiagramOpensFromItsNode()
        {
            using (var open = new OpenDiagram("Harness reopen"))
            {
                var app = open.App;
                string dgn = open.Design.Id;
                open.Click("bar_btn_add_line");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 300, 100);
                open.Mouse("Down", 300, 100);
                int figures = open.Cad.FigureContainer.TotalFigures;
                open.SaveAndReopen();

                Assert.True(app.ContainsDiagram(dgn), app.Guis.OutputTxtBox.Text);
                Assert.Equal(dgn, app.ActiveDesign.Id);
                Assert.Equal("Sheet 1", app.ActiveDesign.CDocument.FromDB.Name);
                Assert.False(app.ActiveDesign.ReadOnly);
                Assert.Contains(app.Guis.TabView.Documents, d => d.Control == open.Cad);
                Assert.Equal(figures, open.Cad.FigureContainer.TotalFigures);
                Assert.False(DiagramMenu(app, MenuStrings.DIAGRAM_OPEN).Enabled);
            }
        }

        // Copy a diagram: an MFG drawing, saved and closed, is copied from its node's Copy
        // item; the dialog takes the copy's name and revision (an empty name is refused and the
        // dialog stays open). The copy is stored in the project under a new id, stands in the
        // tree and opens with the source's sheet.
        [Fact]
        public void MfgDiagramIsCopiedFromItsNodesContextMenu()
        {
            using (var open = new CADvizor.Tests.Mfg.MfgDiagram("Harness copy"))
            {
                var app = open.App;
                string src = open.Design.Id, project = app.Project.Id, size = open.Design.CDocument.Sheet.SizeChar;
                var cad = open.Cad;
                open.Click("bar_btn_save");
                var tabs = app.Guis.TabView;
                Assert.True(tabs.Controller.Close(tabs.Documents.Single(d => d.Control == cad)));
                var tree = (DevxMfgMainTree)app.ProjectTree;
                tree.FocusedNode = tree.GetNodeById(src);

                bool refused = false;
                ServerStandIn.WhenShown<FrmMfgDesignCopy>(f =>
                {
                    var ok = typeof(FrmMfgDesignCopy).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                    Func<string, TextBox> box = n => (TextBox)typeof(FrmMfgDesignCopy).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    box("_txtName").Text = "";
                    ok.Invoke(f, new object[] { null, EventArgs.Empty });
                    refused = f.Visible && f.DialogResult == DialogResult.None;
                    box("_txtName").Text = "Sheet 1 copy";
                    box("_txtRevision").Text = "B";
                    ok.Invoke(f, new object[] { null, EventArgs.Empty });
                });
                DiagramMenu(app, MenuStrings.DIAGRAM_COPY).GenerateClickEvent();
                Assert.True(refused);

                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var copy = NetObjGetter.FindDocuments<DesignDB>(db, CollectionNames.Project, project, "DesignDB").Values.Single(d => d.Name == "Sheet 1 copy");
                Assert.NotEqual(src, copy.Id);
                Assert.Equal("B", copy.Revision);
                Assert.Contains(copy.Id, NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, project).DesignIds.Keys);
                Assert.NotNull(tree.GetNodeById(copy.Id));

                tree.FocusedNode = tree.GetNodeById(copy.Id);
                DiagramMenu(app, MenuStrings.DIAGRAM_OPEN).GenerateClickEvent();
                Assert.Equal(copy.Id, app.ActiveDesign.Id);
                Assert.Equal(size, app.ActiveDesign.CDocument.Sheet.SizeChar);
            }
        }
    }
}
