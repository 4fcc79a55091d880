using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.DesignProgram;
using CADvizor.Tests.Network;
using CircuitDesignMain;
using CircuitDesignMain.Gui.BackStage;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Gui.Editor;
using ProjectSystem;
using ProjectSystem.UI;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace CADvizor.Tests.Projects
{
    /// <summary>
    /// The main window behind its licence check (DesignSession) in the module chosen on the
    /// backstage's Start tab (Logic, or MFG), with a project made with that module's project panel's
    /// create button, its dialog answered with OK.
    /// </summary>
    internal sealed class MainWindowProject : IDisposable
    {
        private readonly string _domain = AccessConfiguration.Domain;
        private readonly string[] _copied;
        public readonly Form Main;
        public readonly PackageEditor Package;
        public AboveApp App => Package.App;
        public DevxLogicMainTree Tree => (DevxLogicMainTree)App.ProjectTree;

        public MainWindowProject(string project, string module = "Logic")
        {
            string here = Path.GetDirectoryName(typeof(MainWindowProject).Assembly.Location);
            _copied = new[] { "CircuitDesignPackage.dll", "default_logic.psf" }
                .Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))).ToArray();
            foreach (var n in _copied) File.Copy(Path.Combine(here, n), Path.Combine(Application.StartupPath, n));
            Main = DesignSession.LogInAndOpen();
            Package = Main.Controls.OfType<PackageEditor>().Single();
            DesignSession.Choose(Package, module);
            if (module == "MFG")
            {
                Name<FrmMfgProject>(project);
                App.Guis.MfgProjectPanel.bar_btn_project_create.PerformClick();
            }
            else
            {
                Name<FrmLogicProject>(project);
                App.Guis.ProjectPanel.bar_btn_project_create.PerformClick();
            }
            Assert.NotNull(App.Project);
        }

        // Types the name into the project dialog (an FrmLogicProject kind) and presses its OK.
        private static void Name<T>(string name) where T : FrmLogicProject
        {
            ServerStandIn.WhenShown<T>(f =>
            {
                ((TextBox)typeof(FrmLogicProject).GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = name;
                typeof(FrmLogicProject).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            });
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
            AccessConfiguration.User = null;
        }
    }

    [Collection(ServerStandIn.Collection)]
    public class SessionJobTests
    {
        public SessionJobTests(ServerStandIn servers) { }

        static BarItem Item(PackageEditor package, string name)
        {
            return (BarItem)typeof(PackageEditor).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(package);
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>Opens every link to the server again, as ReConnectOnMiddleware does.</summary>
        static void Reconnect()
        {
            var network = new System.Collections.Generic.Dictionary<string, int> { { PersistentNetwork.ConnMw, 0 }, { PersistentNetwork.ConnAuth, 0 } };
            PersistentNetwork.Connects(network);
            PersistentNetwork.Reconnect(network);
        }

        // Reconnect / log in again after the network is lost: the link to the server drops
        // (the server ends kim's session) and the program marks the network lost, as a request
        // without an answer does. The page header's login button shows the login dialog with kim's
        // name filled in and fixed; with the password typed, OK connects and logs in again.
        // Cancelling the dialog leaves the network lost.
        [Fact]
        public void LoginButtonLogsInAgainAfterTheConnectionIsLost()
        {
            string domain = AccessConfiguration.Domain;
            Form main = null;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = main.Controls.OfType<PackageEditor>().Single();
                PersistentNetwork.Disconnects();
                PersistentNetwork.DelayOrDisconnected = true;
                Assert.False(NetObjBool.Logined("kim"));

                ServerStandIn.WhenShown<frmLogin>(f => f.Close());
                Item(package, "bar_btn_login").PerformClick();
                Assert.False(NetObjBool.Logined("kim"));

                string user = null;
                ServerStandIn.WhenShown<frmLogin>(f =>
                {
                    user = f.teUser.Text + "/" + f.teUser.Enabled;
                    f.tePW.Text = ServerStandIn.KimPassword;
                    ((SimpleButton)typeof(frmLogin).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                });
                Item(package, "bar_btn_login").PerformClick();
                Assert.Equal("kim/False", user);
                Assert.False(PersistentNetwork.DelayOrDisconnected);
                Assert.True(NetObjBool.Logined("kim"));
            }
            finally
            {
                PersistentNetwork.DelayOrDisconnected = false;
                DesignSession.End(main, domain);
            }
        }

        // Exit the program: with a line drawn on an open diagram, the backstage Exit tab's
        // Exit asks whether to close; No keeps the window open. Yes saves the diagram, saves the
        // user's quick-access toolbar and disconnects: the server has ended kim's session.
        [Fact]
        public void BackstageExitSavesTheDiagramAndEndsTheSession()
        {
            using (var open = new CADvizor.Tests.Drawing.OpenDiagram("Harness exit"))
            {
                var ddb = open.Design.CDocument.FromDB;
                open.Click("bar_btn_add_line");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 300, 100);
                open.Mouse("Down", 300, 100);
                int figures = open.Cad.FigureContainer.TotalFigures;
                string qat = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CADVizor\QuickAccessMenus.xml";
                File.Delete(qat);
                // The button's click, as on the backstage's Exit tab (PerformClick needs it shown).
                var exit = All(open.Main).OfType<BsExit>().Single();
                Action click = () => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(All(exit).OfType<SimpleButton>().Single(b => b.Text == "Exit"), new object[] { EventArgs.Empty });
                ProjectJobTests.Answer(DialogResult.No);
                click();
                Assert.False(open.Main.IsDisposed);
                try
                {
                    ProjectJobTests.Answer(DialogResult.Yes);
                    click();
                    Assert.True(open.Main.IsDisposed);
                    Assert.True(File.Exists(qat));
                }
                finally
                {
                    Reconnect();
                }
                Assert.False(NetObjBool.Logined("kim"));
                CircuitDesignPackage.Document.Design stored;
                var mem = NetObjGetter.GetDiagramMem(ddb, false, true, out stored);
                Assert.Equal(figures, NetObjGetter.FindFigureContainerFromBinary(null, mem.PackedGeometry).TotalFigures);
            }
        }

        // View program information / open the user manual: the page header's information item
        // shows the about box, titled with the program's version from Version.ini beside the
        // program (none without the file); its manual item shows HelpFile's manual, page by page
        // (an empty viewer without the file).
        [Fact]
        public void InformationAndManualOpenFromThePageHeader()
        {
            string domain = AccessConfiguration.Domain;
            string version = Path.Combine(Application.StartupPath, "Version.ini"), help = Path.Combine(Application.StartupPath, "HelpFile");
            Form main = null;
            try
            {
                main = DesignSession.LogInAndOpen();
                var package = main.Controls.OfType<PackageEditor>().Single();
                string plain = null, versioned = null;
                ServerStandIn.WhenShown<FrmTalrerioInfoScroller>(f => { plain = f.Text; f.Close(); });
                Item(package, "bar_btn_info").PerformClick();
                File.WriteAllText(version, "[Info]\nMajor=3\nMinor=1\nSmall=7\n");
                ServerStandIn.WhenShown<FrmTalrerioInfoScroller>(f => { versioned = f.Text; f.Close(); });
                Item(package, "bar_btn_info").PerformClick();
                Assert.Equal(plain + " 3.1.7", versioned);

                Item(package, "bar_btn_question").PerformClick();
                Assert.Empty(All(Application.OpenForms.OfType<FrmTalrerioHelp>().Single()).OfType<FlowLayoutPanel>().Single().Controls);
                Directory.CreateDirectory(help);
                var pdf = new PdfDocumentBuilder();
                pdf.AddPage(PageSize.A4);
                pdf.AddPage(PageSize.A4);
                File.WriteAllBytes(Path.Combine(help, "TorroRo Package Manual (Mix).pdf"), pdf.Build());
                Item(package, "bar_btn_question").PerformClick();
                var manual = Application.OpenForms.OfType<FrmTalrerioHelp>().Last();
                Assert.Equal(2, All(manual).OfType<FlowLayoutPanel>().Single().Controls.Count);
                foreach (var f in Application.OpenForms.OfType<FrmTalrerioHelp>().ToList()) f.Dispose();
            }
            finally
            {
                File.Delete(version);
                if (Directory.Exists(help)) Directory.Delete(help, true);
                DesignSession.End(main, domain);
            }
        }

        // Unload (close) a project / refresh it from the server: a diagram another session
        // stored shows once the project panel's refresh button reloads the project; the unload
        // button takes the project out of the tree (nothing is deleted on the server). Unloading
        // with nothing selected does nothing.
        [Fact]
        public void ProjectIsRefreshedAndUnloadedFromThePanel()
        {
            using (var w = new MainWindowProject("Harness refresh"))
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

        // The project panel's open item carries the localizer's open-project
        // caption, and the unload item beside it does not.
        [Fact]
        public void OpenAndUnloadItemsOfTheProjectPanelAreCaptionedApart()
        {
            using (var w = new MainWindowProject("Harness refresh captions"))
            {
                var panel = w.App.Guis.ProjectPanel;
                string open = w.App.Localizer.GetMenu(LocalizationPackage.MenuStrings.ProjectOpen).Caption;
                Assert.Equal(open, panel.bar_btn_project_open.Caption);
                Assert.NotEqual(open, Output.PrintJobTests.Item(panel, "bar_btn_prj_unload").Caption);
            }
        }
    }
}
