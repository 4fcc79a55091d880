using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager.List;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CommPackage;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using NetDataAccess;
using NetDataPkg;
using PanelUI.ProjectMgr;
using ProjectSystem;
using ProjectSystem.Action;
using ProjectSystem.Controller;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    // The MFG module's data lists (J-93), through the MFG project tree's own create button and the
    // part-number panel's refresh, against the server stand-in.
    [Collection(ServerStandIn.Collection)]
    public class MfgDataListJobTests : IDisposable
    {
        public MfgDataListJobTests(ServerStandIn servers)
        {
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
        }

        public void Dispose()
        {
            AccessConfiguration.User = null;
            AccessConfiguration.Domain = null;
        }

        // J-93: an MFG project made with the MFG tree's create button; the part-number panel's
        // Refresh finds no part-number list under the id the project stores, so it stores an empty
        // one there, which a second refresh then reads. A refresh with no project does nothing.
        [Fact]
        public void PartNumberListOfANewMfgProjectIsStoredOnItsFirstRefresh()
        {
            string module = AccessConfiguration.ActiveModule;
            string here = Path.GetDirectoryName(typeof(MfgDataListJobTests).Assembly.Location);
            var copied = new[] { "CircuitDesignPackage.dll", "default_logic.psf", "default_mfg.psf" }
                .Where(n => File.Exists(Path.Combine(here, n)) && !File.Exists(Path.Combine(Application.StartupPath, n))).ToList();
            foreach (var n in copied) File.Copy(Path.Combine(here, n), Path.Combine(Application.StartupPath, n));
            try
            {
                AccessConfiguration.ActiveModule = Apps.Manufacturing.ToString();
                var panel = new PnlMfgProjectMain();
                // The app object without its constructor, as in the project tree tests (the main
                // window's layouts' resources are not in the tree).
                var app = (AboveApp)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(AboveApp));
                app.Guis = new AppGuis
                {
                    MfgProjectPanel = panel, OutputTxtBox = new MemoEdit(),
                    ConnectorDataPanel = new PnlConnectorData(), WireDataPanel = new PnlWireData(),
                    PartNumberDataPanel = new PnlPartNumberData(), GroupDataPanel = new PnlGroupData()
                };
                app.Localizer = Localization.LocalizerUtil.GetMenuLocalizer();
                app.Settings = new CircuitDesignPackage.Misc.Settings();
                app.ProjectTree = panel.MfgProjectMainTree;
                panel.App = app;
                var edit = new Permission { AppId = Apps.Manufacturing.ToString() };
                edit.Value.Add("Edit Project", "");
                app.AuthMgr = new AuthManager(AccessConfiguration.Domain, AccessConfiguration.User, null, null, new System.Collections.Generic.List<Permission> { edit });

                ServerStandIn.WhenShown<FrmMfgProject>(f =>
                {
                    ((TextBox)typeof(FrmLogicProject).GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = "Harness J93";
                    typeof(FrmLogicProject).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                });
                typeof(PnlMfgProjectMain).GetMethod("bar_btn_project_create_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(panel, new object[] { null, null });
                Assert.NotNull(app.Project);
                string id = app.Project.Id;

                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var project = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, id);
                Assert.Equal("Harness J93", project.Name);
                Assert.Null(NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, project.PartNumberMgrId));

                var parts = new PnlPartNumber();
                new PartNumberController(app, parts);
                var refresh = typeof(PnlPartNumber).GetMethod("RefreshPartNumber", BindingFlags.NonPublic | BindingFlags.Instance);
                refresh.Invoke(parts, null);
                Assert.Null(NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, project.PartNumberMgrId));

                parts._projectId = id;
                parts.Set();
                refresh.Invoke(parts, null);
                var stored = NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, project.PartNumberMgrId);
                Assert.NotNull(stored);
                Assert.Empty(stored.Convert<PartNumber>());
                refresh.Invoke(parts, null);
                Assert.Equal(0, ((System.Data.DataTable)((DevExpress.XtraGrid.GridControl)typeof(PnlPartNumber).GetField("Gc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(parts)).DataSource).Rows.Count);
            }
            finally
            {
                AccessConfiguration.ActiveModule = module;
                foreach (var n in copied) File.Delete(Path.Combine(Application.StartupPath, n));
            }
        }
    }
}
