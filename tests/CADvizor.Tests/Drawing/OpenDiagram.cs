using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using ProjectSystem;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Drawing
{
    // A logic diagram opened the way the project tree opens one: kim logs in against the server
    // stand-in, a project is created with the tree's create button and a diagram with the app's
    // new-diagram action (its dialog answered with OK), which puts the diagram's CadControl on a
    // form under Xvfb. The app object is the J-08 test's (made without its constructor).
    public sealed class OpenDiagram : IDisposable
    {
        private readonly string _module = AccessConfiguration.ActiveModule;
        private readonly string[] _copied;
        public AboveApp App { get; }
        public ICircuitDesign Design { get; }
        public global::ZenbeNex.CadControl Cad => (global::ZenbeNex.CadControl)Design.Presentor;

        public OpenDiagram(string project)
        {
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            string here = Path.GetDirectoryName(typeof(OpenDiagram).Assembly.Location);
            _copied = new[] { "CircuitDesignPackage.dll", "default_logic.psf" }
                .Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))).ToArray();
            foreach (var n in _copied) File.Copy(Path.Combine(here, n), Path.Combine(Application.StartupPath, n));
            App = CADvizor.Tests.Projects.ProjectJobTests.ProjectFromTree(project);
            // The windows and the command managers the jobs start from, as the app's constructor makes them.
            App.Guis.MainMenus = new MenuGuis();
            App.Guis.TabView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView();
            App.Guis.ObjectTreeContainer = new Panel();
            App.Guis.ShareTreeContainer = new Panel();
            App.RepeatFactory = new CircuitDesignPackage.RepeatFactory();
            App.PrimitiveDrawingCmds = new PrimitiveDrawingCmdMgr(App);

            ServerStandIn.WhenShown<FrmLogicDesign>(f =>
            {
                ((TextBox)typeof(FrmLogicDesign).GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = "Sheet 1";
                typeof(FrmLogicDesign).GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            });
            Design = App.CreateNewDiagram(App.Project.Id, App.Project.Id);
            Assert.True(Design != null, "diagram " + App.Guis.OutputTxtBox.Text);
            if (Cad.Parent == null) new Form { Controls = { Cad } }.Show();
            Cad.Dock = DockStyle.Fill;
            Application.DoEvents();
        }

        /// <summary>A press or a move on the canvas, raised as Windows raises it on the control.</summary>
        public void Mouse(string what, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Cad, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        public void Dispose()
        {
            AccessConfiguration.ActiveModule = _module;
            foreach (var n in _copied) File.Delete(Path.Combine(Application.StartupPath, n));
            AccessConfiguration.User = null;
            AccessConfiguration.Domain = null;
        }
    }
}
