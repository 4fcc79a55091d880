using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Mfg;
using CADvizor.Tests.Network;
using CADvizor.Tests.Schematic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.Editor;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using LocalizationPackage;
using NetDataPkg;
using ProjectSystem;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Projects
{
    // Project-wide jobs on the option expressions and the Logic/MFG link, started from the
    // project panels of the main window.
    [Collection(ServerStandIn.Collection)]
    public class ProjectSyncJobTests
    {
        public ProjectSyncJobTests(ServerStandIn servers) { }

        // Find and replace option expressions across a project: the project's options A, B, C
        // (stored in its option manager) and a diagram with a connector under "A+B" and two devices,
        // saved with the ribbon's save (which stores its drawing) and closed; the project panel's find-and-replace
        // button opens the dialog, where replacing A by A lists nothing (refused), A by C lists the
        // connector, and OK replaces it in every diagram: stored, reported in the Output tab, and
        // shown when the diagram is opened again.
        [Fact]
        public void OptionIsReplacedInTheDiagramsFromTheProjectPanel()
        {
            using (var open = new OpenDiagram("Harness options"))
            {
                var app = open.App;
                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var options = new EntityManager { Id = app.Project.PDB.OptionMgrId };
                foreach (var o in new[] { "A", "B", "C" }) options.Add(new Option(o, ""));
                Store(db, options);
                var connector = new ConnectorEntity { Name = "X1", OptionExpression = "A+B" };
                open.Design.CDocument.EntityMgr.Add(connector);
                // Two devices drawn, so that the diagram has changes to save.
                SchematicJobTests.TwoDevices(open);
                var mgrId = open.Design.CDocument.FromDB.EntityMgrId;
                open.Click("bar_btn_save");
                string id = open.CloseDiagram();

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
                var tree = (DevxLogicMainTree)app.ProjectTree;
                tree.FocusedNode = tree.GetNodeById(app.Project.Id);
                MainWindowProject.Click(app.Guis.ProjectPanel, "bar_btn_optionexp_findreplace_ItemClick");

                Assert.Equal(0, sameRows);
                Assert.Equal(1, rows);
                var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, mgrId);
                Assert.Equal("C+B", ((EntityPack)stored.Entities[connector.Id]).OptionExpression);
                Assert.Contains(app.Localizer.GetCaption(MenuStrings.STR_UPDATE_OPT_CHANGED) + "(1)", app.Guis.OutputTxtBox.Text);
                Assert.DoesNotContain(app.Localizer.GetCaption(MenuStrings.ProcessingFaild), app.Guis.OutputTxtBox.Text);
                open.PressNode(id, HitInfoType.RowIndent, "Down", "Up", "DoubleClick");
                Assert.Equal("C+B", ((EntityPack)app.ActiveDesign.CDocument.EntityMgr.Entities[connector.Id]).OptionExpression);
            }
        }

        static void Store<T>(string db, T mgr, CollectionNames collection = CollectionNames.EntityManager) where T : class, MongoRepository.IEntity
        {
            var msg = new NetDataAccess.NetMessage(AccessConfiguration.User);
            NetObjAdder.AddUpdateContent(msg, db, collection, mgr);
            Assert.True(NetObjBool.ProperMsg(new MessageSender(msg).Send(true)));
        }

        // A harness-code list of one code, stored as the harness-code panel stores it.
        static void StoreCode(string db, string mgrId, string code)
        {
            var codes = new EntityManager { Id = mgrId };
            codes.Add(new HarnessCode(code, ""));
            Store(db, codes);
        }

        // The main window's working module chosen on the backstage's Start tab.
        static void Module(OpenDiagram open, string module) => DesignProgram.DesignSession.Choose(open.Package, module);

        static string[] Codes(string db, string mgrId) =>
            NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, mgrId).Entities.Keys.OrderBy(k => k).ToArray();

        // Synchronise a Logic project with its MFG project: a Logic project whose diagram has a
        // wire drawn between two devices, and the harness code H1 in its harness-code list. Its
        // panel's sync button is refused while no MFG project belongs to it. The MFG module's create
        // button makes the MFG project with that Logic project chosen as its own, which pulls H1 into
        // the MFG harness-code list; its drawing's wire list gets the wire with harness code H2 and
        // length 120, its harness-code list H2. The Logic panel's sync button then merges the MFG wire
        // data into the Logic wire and saves it, takes the MFG harness-code list into the Logic
        // project, and reports each step in the Output tab; the MFG panel's sync button takes the
        // Logic project's harness codes back into the MFG project.
        [Fact]
        public void LogicProjectTakesItsMfgProjectsWireDataWithThePanelsSyncButton()
        {
            using (new MfgModule())
            using (var open = new OpenDiagram("Harness sync"))
            {
                var app = open.App;
                var logic = app.Project.PDB;
                string logicDb = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                string mfgDb = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Mfg.ToString());
                SchematicJobTests.TwoDevices(open);
                open.Click("bar_btn_add_wire");
                foreach (int x in new[] { 200, 400 }) { open.Mouse("Move", x, 130); open.Mouse("Down", x, 130); }
                open.Click("bar_btn_save");
                var mgrIds = new[] { logic.EntityMgrId, open.Design.CDocument.FromDB.EntityMgrId };
                Func<WireEntity> storedWire = () => NetObjGetter.FindDocuments<EntityManager>(logicDb, CollectionNames.EntityManager, mgrIds)
                    .Values.SelectMany(m => m.Entities.Values).OfType<WireEntity>().Single();
                string wireId = storedWire().Id;
                open.CloseDiagram();
                StoreCode(logicDb, logic.HarnessCodeMgrId, "H1");

                var panel = app.Guis.ProjectPanel;
                var boxes = new List<string>();
                EventHandler look = (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box == null) return;
                    boxes.Add(Tray.SettingJobTests.Field<string>(box, "msgbox_text"));
                    box.Close();
                };
                Application.Idle += look;
                open.PressNode(logic.Id, HitInfoType.Cell, "Down", "Up");
                panel.bar_btn_Sync.PerformClick();
                Application.Idle -= look;
                Assert.Contains(app.Localizer.GetCaption(MenuStrings.CheckMFGProject), boxes.Single());

                Module(open, "MFG");
                ServerStandIn.WhenShown<FrmMfgProject>(f =>
                {
                    var combo = (ComboBox)f.Controls.Find("CboLogicProject", true).Single();
                    combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == logic.Name + " " + logic.Revision);
                    Ok(f, "Harness sync MFG");
                });
                app.Guis.MfgProjectPanel.bar_btn_project_create.PerformClick();
                var mfg = app.Project.PDB;
                Assert.Equal(logic.Id, mfg.RelationId);
                Assert.Equal(new[] { "H1" }, Codes(mfgDb, mfg.HarnessCodeMgrId));
                var mfgTree = (DevxMfgMainTree)app.ProjectTree;
                mfgTree.FocusedNode = mfgTree.GetNodeById(mfg.Id);
                ServerStandIn.WhenShown<FrmMfgDesign>(f => Ok(f, "Sheet 1"));
                MainWindowProject.Click(app.Guis.MfgProjectPanel, "bar_btn_add_diagram_ItemClick");
                var mfgDesign = app.ActiveDesign;
                Assert.True(app.Guis.TabView.Controller.Close(app.Guis.TabView.Documents.Single(d => d.Control == mfgDesign.Presentor)));
                var wireList = NetObjGetter.FindDocument<ReportManager>(mfgDb, CollectionNames.Report, mfgDesign.CDocument.FromDB.WireListMgrId);
                wireList.Add(new MFGWireData { Id = wireId, HARN = "H2", Len = "120" });
                Store(mfgDb, wireList, CollectionNames.Report);
                StoreCode(mfgDb, mfg.HarnessCodeMgrId, "H2");

                Module(open, "Logic");
                ((DevxLogicMainTree)app.ProjectTree).FocusedNode = ((DevxLogicMainTree)app.ProjectTree).GetNodeById(logic.Id);
                panel.bar_btn_Sync.PerformClick();

                var wire = storedWire();
                Assert.Equal("H2", wire.HarnessCode);
                Assert.Equal(120, wire.Length);
                Assert.Equal(new[] { "H2" }, Codes(logicDb, logic.HarnessCodeMgrId));
                Assert.Contains(app.Localizer.GetCaption(MenuStrings.MSG_SYNC_SUCCESS) + "(Wire Harness Code)", app.Guis.OutputTxtBox.Text);
                Assert.Contains(app.Localizer.GetCaption(MenuStrings.MSG_REFRESH_SYNC_SUCCESS) + "(Harness Code)", app.Guis.OutputTxtBox.Text);

                // The MFG panel's sync (the refresh direction) takes the Logic project's harness codes.
                StoreCode(logicDb, logic.HarnessCodeMgrId, "H3");
                Module(open, "MFG");
                open.PressNode(mfg.Id, HitInfoType.Cell, "Down", "Up");
                app.Guis.MfgProjectPanel.bar_btn_Sync.PerformClick();
                Assert.Equal(new[] { "H3" }, Codes(mfgDb, mfg.HarnessCodeMgrId));
                Assert.Contains("'Sheet 1' ECD " + app.Localizer.GetCaption(MenuStrings.MSG_REFRESH_SYNC_SUCCESS), app.Guis.OutputTxtBox.Text);
            }
        }

        // Types the name into a project or diagram dialog (the FrmLogicProject/FrmLogicDesign kinds)
        // and presses its OK button.
        static void Ok(Form f, string name)
        {
            var type = f is FrmLogicProject ? typeof(FrmLogicProject) : f.GetType().BaseType;
            ((TextBox)type.GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = name;
            type.GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }
    }
}
