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
    // The MFG module's setup: kim logged in against the server stand-in, and the files the
    // program reads beside itself (the package DLL, the module's default project setting).
    internal sealed class MfgModule : IDisposable
    {
        private readonly string[] _copied;

        public MfgModule()
        {
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            string here = Path.GetDirectoryName(typeof(MfgModule).Assembly.Location);
            // The MFG project's default setting is read as default_<module>.psf; the tree's MFG
            // default is default_mfg.psf, copied under the module's name.
            string psf = "default_" + Apps.Mfg + ".psf";
            _copied = new[] { "CircuitDesignPackage.dll", psf }
                .Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))).ToArray();
            foreach (var n in _copied) File.Copy(Path.Combine(here, n == psf ? "default_mfg.psf" : n), Path.Combine(Application.StartupPath, n));
        }

        public void Dispose()
        {
            foreach (var n in _copied) File.Delete(Path.Combine(Application.StartupPath, n));
            AccessConfiguration.User = null;
            AccessConfiguration.Domain = null;
        }
    }

    // The MFG module's data lists in the main window's MFG module, through the MFG project
    // tree's own create button and the part-number panel's refresh, against the server stand-in.
    [Collection(ServerStandIn.Collection)]
    public class MfgDataListJobTests : IDisposable
    {
        private readonly MfgModule _mfg = new MfgModule();

        public MfgDataListJobTests(ServerStandIn servers) { }

        public void Dispose() => _mfg.Dispose();

        // An MFG project made with the MFG tree's create button is stored, and the MFG data
        // lists (connector, wire, part-number and group panels) are pointed at it and load it.
        [Fact]
        public void MfgProjectCreatedFromTheTreeIsLoadedByTheDataLists()
        {
            using (var window = new Projects.MainWindowProject("Harness data lists", "MFG"))
            {
                var app = window.App;
                string id = app.Project.Id;

                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var project = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, id);
                Assert.Equal("Harness data lists", project.Name);
                Assert.Null(NetObjGetter.FindDocument<EntityManager>(db, CollectionNames.EntityManager, project.PartNumberMgrId));
                Assert.Equal(id, app.Guis.PartNumberDataPanel._projectId);
                Assert.Equal(id, app.Guis.ConnectorDataPanel._projectId);
                Assert.Equal("Harness data lists", ((ProjectDB)typeof(PnlGroupData).GetField("_project", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app.Guis.GroupDataPanel)).Name);
            }
        }

        // The part-number list: its Refresh finds no list under the id the project stores,
        // so it stores an empty one there, which a second refresh reads; a refresh with no project
        // does nothing. (Its own project name: the tree refuses a second "Harness data lists" with a message box.)
        [Fact]
        public void PartNumberListOfANewMfgProjectIsStoredOnItsFirstRefresh()
        {
            using (var window = new Projects.MainWindowProject("Harness data lists parts", "MFG"))
            {
                var app = window.App;
                string id = app.Project.Id;

                var db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var project = NetObjGetter.FindDocument<ProjectDB>(db, CollectionNames.Project, id);
                Assert.Equal("Harness data lists parts", project.Name);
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
        }
    }
}
