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
    // check (DesignSession) with kim's rights, the MFG module is chosen on the backstage's Start
    // tab, a project is made with the MFG tree's create button and a drawing with its
    // add-diagram button on the project node, each dialog answered with OK; the new drawing opens
    // in a tab as the active design.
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
            DesignSession.Choose(Package, "MFG");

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

        /// <summary>Takes the drawing into the Work module as a user does: saves it with the ribbon's
        /// save and closes its tab, chooses Work on the backstage's Start tab, opens the project with
        /// the backstage's Open Project tab (picked in its dialog) and the drawing with a double-click
        /// on its node in the Work project tree.</summary>
        public void OpenInWork()
        {
            string project = App.Project.Id, id = Design.Id;
            Click("bar_btn_save");
            var tabs = App.Guis.TabView;
            Assert.True(tabs.Controller.Close(tabs.Documents.Single(d => d.Control == Cad)));
            DesignSession.Choose(Package, "Work");
            ServerStandIn.WhenShown<DialogUI.DlgSelectOpeningProject>(f =>
            {
                var rows = ((System.Data.DataTable)f.gcProject.DataSource).Rows.Cast<System.Data.DataRow>().ToList();
                f.gvProject.FocusedRowHandle = rows.FindIndex(r => (string)r["ID"] == project);
                ((Button)typeof(DialogUI.DlgSelectOpeningProject).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
            });
            Package.App.Guis.Ribbon.ShowApplicationButtonContentControl();
            Package.BackStageCtrl.SelectedTab = Package.BackStageCtrl.Items.OfType<DevExpress.XtraBars.Ribbon.BackstageViewTabItem>().Single(t => t.Name == CircuitDesignMain.Gui.BackStage.BackStageTabNames.OpenProject);
            Assert.True(App.ProjectTree.FindProject(project) != null, App.Guis.OutputTxtBox.Text);
            CADvizor.Tests.Drawing.OpenDiagram.PressNode((DevExpress.XtraTreeList.TreeList)App.ProjectTree, id, DevExpress.XtraTreeList.HitInfoType.RowIndent, "Down", "Up", "DoubleClick");
            Assert.Equal(id, Design?.Id);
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
