using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADvizor.Tests.DesignProgram;
using CADvizor.Tests.Network;
using CircuitDesignPackage.Document;
using CommPackage;
using DevExpress.XtraTreeList;
using Gui.Editor;
using NetDataPkg;
using ProjectSystem;
using ProjectSystem.UI;
using Xunit;

namespace CADvizor.Tests.Drawing
{
    // A logic diagram opened in the main window: kim logs in against the server stand-in and the
    // main window opens behind the licence check (DesignSession) with kim's rights; the Logic
    // module is chosen on the backstage's Start tab, a project is created
    // with the project panel's create button and a diagram with its new-diagram button (each
    // dialog answered with OK), which puts the diagram's CadControl in the window's tab view.
    public sealed class OpenDiagram : IDisposable
    {
        private readonly string _domain = AccessConfiguration.Domain;
        private readonly string[] _copied;
        public Form Main { get; }
        public PackageEditor Package { get; }
        public AboveApp App => Package.App;
        public ICircuitDesign Design { get; private set; }
        public global::ZenbeNex.CadControl Cad => (global::ZenbeNex.CadControl)Design.Presentor;

        public OpenDiagram(string project)
        {
            string here = Path.GetDirectoryName(typeof(OpenDiagram).Assembly.Location);
            _copied = new[] { "CircuitDesignPackage.dll", "default_logic.psf" }
                .Where(n => !File.Exists(Path.Combine(Application.StartupPath, n))).ToArray();
            foreach (var n in _copied) File.Copy(Path.Combine(here, n), Path.Combine(Application.StartupPath, n));
            Main = DesignSession.LogInAndOpen();
            Package = Main.Controls.OfType<PackageEditor>().Single();
            DesignSession.Choose(Package, "Logic");

            var panel = App.Guis.ProjectPanel;
            ServerStandIn.WhenShown<FrmLogicProject>(f => Ok(f, project));
            panel.bar_btn_project_create.PerformClick();
            Assert.NotNull(App.Project);
            PressNode(App.Project.Id, HitInfoType.Cell, "Down", "Up");
            ServerStandIn.WhenShown<FrmLogicDesign>(f => Ok(f, "Sheet 1"));
            panel.bar_btn_add_diagram.PerformClick();
            Design = App.ActiveDesign;
            Assert.True(Design != null, "diagram " + App.Guis.OutputTxtBox.Text);
            Application.DoEvents();
        }

        private static void Ok(Form f, string name)
        {
            ((TextBox)f.GetType().GetField("_txtName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = name;
            f.GetType().GetMethod("BtnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Saves the diagram with the ribbon's save item, closes its tab and opens it again
        /// with a double-click on its node in the project tree.</summary>
        public void SaveAndReopen()
        {
            Click("bar_btn_save");
            string id = CloseDiagram();
            // The tree opens a diagram on a double-click in its node's row left of the text.
            PressNode(id, HitInfoType.RowIndent, "Down", "Up", "DoubleClick");
            Design = App.ActiveDesign;
            Assert.Equal(id, Design?.Id);
            Application.DoEvents();
        }

        /// <summary>Closes the diagram's tab; gives its id.</summary>
        public string CloseDiagram()
        {
            string id = Design.Id;
            var tabs = App.Guis.TabView;
            Assert.True(tabs.Controller.Close(tabs.Documents.Single(d => d.Control == Cad)));
            Assert.False(App.LiveDesigns.ContainsKey(id));
            return id;
        }

        /// <summary>Raises the mouse events on the project tree's node, at a point of the given part
        /// of its row, as Windows raises them on the tree's rows.</summary>
        public void PressNode(string id, HitInfoType part, params string[] events) => PressNode((TreeList)App.ProjectTree, id, part, events);

        public static void PressNode(TreeList tree, string id, HitInfoType part, params string[] events)
        {
            var node = tree.FindNodeByFieldValue("Id", id); // GetNodeById of the Logic and MFG trees
            tree.ExpandAll();
            tree.MakeNodeVisible(node); // scrolled to, as a user does when the tree is long
            // The pane may still be laid out (height 0) just after the window opens.
            for (var end = DateTime.Now.AddSeconds(10); tree.Height == 0 && DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents();
            tree.TopVisibleNodeIndex = tree.GetVisibleIndexByNode(node);
            Application.DoEvents();
            var at = (from y in Enumerable.Range(0, tree.Height) from x in Enumerable.Range(0, tree.Width)
                      let hit = tree.CalcHitInfo(new System.Drawing.Point(x, y))
                      where hit.Node == node && hit.HitInfoType == part
                      select new System.Drawing.Point(x, y)).First();
            var rows = tree.GetChildAtPoint(at);
            at = rows.PointToClient(tree.PointToScreen(at));
            foreach (var e in events) Mouse(rows, e, at.X, at.Y);
        }

        /// <summary>Clicks the main window's ribbon item of that name, as the user does.</summary>
        public void Click(string item)
        {
            ((DevExpress.XtraBars.BarItem)typeof(PackageEditor).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(Package)).PerformClick();
        }

        /// <summary>A key pressed on the canvas (with its modifiers), as Windows raises it.</summary>
        public void Key(Keys keyData)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Cad, new object[] { new KeyEventArgs(keyData) });
            Application.DoEvents();
        }

        /// <summary>A press or a move on the canvas, raised as Windows raises it on the control.</summary>
        public void Mouse(string what, int x, int y, MouseButtons button = MouseButtons.Left) => Mouse(Cad, what, x, y, button);

        public static void Mouse(Control c, string what, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        public void Dispose()
        {
            DesignSession.End(Main, _domain);
            foreach (var n in _copied) File.Delete(Path.Combine(Application.StartupPath, n));
            AccessConfiguration.User = null;
        }
    }
}
