using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.DesignProgram;
using CADvizor.Tests.Network;
using CommPackage;
using Gui.Editor;
using ProjectSystem;
using Xunit;

namespace CADvizor.Tests.Projects
{
    /// <summary>
    /// The main window behind its licence check (DesignSession) in the Logic module, with a project
    /// made with its project panel's create button; the rights the window reads from the user's
    /// detail document (not in the server stand-in) are given as in ProjectFromTree.
    /// </summary>
    internal sealed class MainWindowProject : IDisposable
    {
        private readonly string _domain = AccessConfiguration.Domain, _module = AccessConfiguration.ActiveModule;
        private readonly string[] _copied;
        public readonly Form Main;
        public readonly PackageEditor Package;
        public AboveApp App => Package.App;
        public DevxLogicMainTree Tree => (DevxLogicMainTree)App.ProjectTree;

        public MainWindowProject(string project)
        {
            string here = Path.GetDirectoryName(typeof(MainWindowProject).Assembly.Location);
            _copied = new[] { "CircuitDesignPackage.dll", "default_logic.psf" }
                .Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))).ToArray();
            foreach (var n in _copied) File.Copy(Path.Combine(here, n), Path.Combine(Application.StartupPath, n));
            Main = DesignSession.LogInAndOpen();
            Package = Main.Controls.OfType<PackageEditor>().Single();
            Package.CustomizeVisibility(Apps.Logic);
            AccessConfiguration.ActiveModule = Apps.Logic.ToString();
            ProjectJobTests.CreateWithPanel(App, App.Guis.ProjectPanel, project);
        }

        /// <summary>Runs the handler of a control's item (a ribbon or panel button) as its click does.</summary>
        public static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, null });
        }

        public void Dispose()
        {
            foreach (var n in _copied) File.Delete(Path.Combine(Application.StartupPath, n));
            DesignSession.End(Main, _domain);
            AccessConfiguration.ActiveModule = _module;
            AccessConfiguration.User = null;
        }
    }

    [Collection(ServerStandIn.Collection)]
    public class SessionJobTests
    {
        public SessionJobTests(ServerStandIn servers) { }

        // J-10 Unload (close) a project / refresh it from the server: a diagram another session
        // stored shows once the project panel's refresh button reloads the project; the unload
        // button takes the project out of the tree (nothing is deleted on the server). Unloading
        // with nothing selected does nothing.
        [Fact]
        public void ProjectIsRefreshedAndUnloadedFromThePanel()
        {
            using (var w = new MainWindowProject("Harness J10"))
            {
                string id = w.App.Project.Id;
                string dgn = ProjectJobTests.StoreDiagram(w.App, "Sheet 1", 1);
                w.Tree.FocusedNode = w.Tree.GetNodeById(id);
                MainWindowProject.Click(w.App.Guis.ProjectPanel, "bar_btn_project_refresh_ItemClick");
                Assert.NotNull(w.Tree.GetNodeById(dgn));

                MainWindowProject.Click(w.App.Guis.ProjectPanel, "bar_btn_prj_unload_ItemClick");
                Assert.Null(w.Tree.GetNodeById(id));
                Assert.Null(w.App.ProjectTree.FindProject(id));
                var db = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
                Assert.NotNull(CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitDesignPackage.Document.ProjectDB>(db, NetDataPkg.CollectionNames.Project, id));
                Assert.False(w.App.UnloadProject(w.App.ProjectTree.SelectedId));
            }
        }
    }
}
