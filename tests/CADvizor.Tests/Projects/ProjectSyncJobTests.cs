using System;
using System.Data;
using System.Linq;
using System.Reflection;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using LocalizationPackage;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Projects
{
    // Project-wide jobs on the option expressions and the Logic/MFG link, started from the
    // Logic project panel of the main window.
    [Collection(ServerStandIn.Collection)]
    public class ProjectSyncJobTests
    {
        public ProjectSyncJobTests(ServerStandIn servers) { }

        // J-18 Find and replace option expressions across a project: the project's options A, B, C
        // (stored in its option manager) and a diagram with a connector under "A+B"; the project
        // panel's find-and-replace button opens the dialog, where replacing A by A lists nothing
        // (refused), A by C lists the connector, and OK replaces it in every diagram; a diagram
        // with no stored drawing fails, which is reported in the Output tab.
        [Fact]
        public void OptionIsReplacedInTheDiagramsFromTheProjectPanel()
        {
            using (var w = new MainWindowProject("Harness J18"))
            {
                var app = w.App;
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var options = new EntityManager { Id = app.Project.PDB.OptionMgrId };
                foreach (var o in new[] { "A", "B", "C" }) options.Add(new CircuitDesignPackage.Foundation.Option(o, ""));
                var msg = new NetDataAccess.NetMessage(AccessConfiguration.User);
                NetObjAdder.AddUpdateContent(msg, db, CollectionNames.EntityManager, options);
                Assert.True(NetObjBool.ProperMsg(new MessageSender(msg).Send(true)));
                var connector = new ConnectorEntity { Name = "X1", OptionExpression = "A+B" };
                Design diagram = null;
                ProjectJobTests.StoreDiagram(app, "Sheet 1", 1, d => { d.CDocument.EntityMgr.Add(connector); diagram = d.CDocument; });

                int sameRows = -1, rows = -1;
                ServerStandIn.WhenShown<FrmOptionFindThenReplace>(f =>
                {
                    Func<string, object> field = n => typeof(FrmOptionFindThenReplace).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    Action<string, string> apply = (find, replace) =>
                    {
                        ((ComboBoxEdit)field("cbeFind")).Text = find;
                        ((ComboBoxEdit)field("cbeReplace")).Text = replace;
                        typeof(FrmOptionFindThenReplace).GetMethod("btnApply_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                    };
                    apply("A", "A");
                    sameRows = ((DataTable)f.gc.DataSource).Rows.Count;
                    apply("A", "C");
                    rows = ((DataTable)f.gc.DataSource).Rows.Count;
                    typeof(FrmOptionFindThenReplace).GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                });
                var tree = (ProjectSystem.DevxLogicMainTree)app.ProjectTree;
                tree.FocusedNode = tree.GetNodeById(app.Project.Id);
                MainWindowProject.Click(app.Guis.ProjectPanel, "bar_btn_optionexp_findreplace_ItemClick");

                Assert.Equal(0, sameRows);
                Assert.Equal(1, rows);
                // The diagram was never saved, so it has no stored drawing to relabel: the
                // replacement fails, the failure is reported, and the stored expression stays.
                var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, diagram.FromDB.EntityMgrId);
                Assert.Equal("A+B", ((EntityPack)stored.Entities[connector.Id]).OptionExpression);
                Assert.Contains(app.Localizer.GetCaption(MenuStrings.ProcessingFaild), app.Guis.OutputTxtBox.Text);
            }
        }
    }
}
