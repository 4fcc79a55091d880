using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.DesignProgram;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataPkg;
using Gui.Editor;
using ProjectSystem;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    // An MFG drawing open in the design program's main window: kim logs in behind the licence
    // check (DesignSession), the window switches to the MFG module (its project tree, the MFG
    // command pool on the ribbon), a project is made with the MFG tree's create button and a
    // drawing with its add-diagram button on the project node, each dialog answered with OK; the
    // new drawing opens in a tab as the active design. The "Edit Project"/"Edit Drawing" rights
    // are given as in MfgDataListJobTests (the server stand-in holds no user detail document).
    public sealed class MfgDiagram : IDisposable
    {
        private readonly MfgModule _mfg = new MfgModule();
        private readonly string _domain = AccessConfiguration.Domain;
        public Form Main { get; }
        public PackageEditor Package { get; }
        public AboveApp App => Package.App;
        public ICircuitDesign Design => App.ActiveDesign;
        public global::ZenbeNex.CadControl Cad => (global::ZenbeNex.CadControl)Design.Presentor;

        private readonly Timer _boxes = new Timer { Interval = 100 };
        /// <summary>The answer every message box gets while the drawing is open (a user confirming).</summary>
        public DialogResult BoxAnswer = DialogResult.Yes;
        /// <summary>How many message boxes were answered.</summary>
        public int Answered;

        public MfgDiagram(string project)
        {
            _boxes.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Answered++;
                    box.DialogResult = BoxAnswer;
                }
            };
            _boxes.Start();
            Main = DesignSession.LogInAndOpen();
            Package = Main.Controls.OfType<PackageEditor>().Single();
            AccessConfiguration.ActiveModule = Apps.Mfg.ToString();
            Package.CustomizeVisibility(Apps.Mfg);
            Package.ActivateCmdPool((int)Apps.Mfg);
            var edit = new Permission { AppId = Apps.Mfg.ToString() };
            edit.Value.Add("Edit Project", "");
            edit.Value.Add("Edit Drawing", "");
            App.AuthMgr = new AuthManager(AccessConfiguration.Domain, AccessConfiguration.User, null, null, new System.Collections.Generic.List<Permission> { edit });

            var panel = App.Guis.MfgProjectPanel;
            Answer<FrmMfgProject>(project);
            panel.bar_btn_project_create.PerformClick();
            Assert.NotNull(App.Project);
            var tree = (DevxMfgMainTree)App.ProjectTree;
            tree.FocusedNode = tree.GetNodeById(App.Project.Id);
            Answer<FrmMfgDesign>("Sheet 1");
            typeof(PnlMfgProjectMain).GetMethod("bar_btn_add_diagram_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { null, null });
            Assert.True(Design != null, "diagram " + App.Guis.OutputTxtBox.Text);
            Application.DoEvents();
        }

        // Types the name into a project or diagram dialog (both FrmLogicProject/FrmLogicDesign
        // kinds) and presses its OK button when it is shown.
        private static void Answer<T>(string name) where T : Form
        {
            ServerStandIn.WhenShown<T>(f =>
            {
                var type = typeof(T).BaseType;
                ((TextBox)type.GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = name;
                type.GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            });
        }

        /// <summary>Clicks a ribbon item of the main window as a user does.</summary>
        public void Click(string barItem)
        {
            ((DevExpress.XtraBars.BarItem)typeof(PackageEditor).GetField(barItem, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Package)).PerformClick();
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
            // The grids' edit flashes (FlashGridCell) end on their second 200 ms tick.
            for (var end = DateTime.Now.AddMilliseconds(500); DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
            _boxes.Dispose();
            foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f != Main).ToList()) f.Dispose();
            DesignSession.End(Main, _domain);
            _mfg.Dispose();
        }
    }
}
