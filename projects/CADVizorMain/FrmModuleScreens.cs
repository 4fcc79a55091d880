// Written for the tray because the tree has no module window for FBD and Cost: the
// harness program's steps, whose start is not in the tree: the stores connected for the logged-in
// user, the project tree, the design picked in it opened on a canvas; and the module's screens of
// WiringSystem.Presentor (053_), one button each, which creates and shows the real form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Tool;
using ZenbeNex;

namespace CADVizorMain
{
    public class FrmModuleScreens : XtraForm
    {
        private readonly FlowLayoutPanel screensPanel;

        /// <summary>The logged-in user's record in the harness user store (null when it holds none).</summary>
        public UserMgr_M User { get; private set; }

        /// <summary>The project tree; each node's record is a ProjectTreeItem.</summary>
        public TreeList Tree { get; private set; }

        /// <summary>The canvas the picked design is opened on.</summary>
        public CadControl Canvas { get; private set; }

        /// <summary>The open design (null until one is opened); its selection is
        /// Design.Presentor.SelectionService.SelectionFigures.</summary>
        public IHarnessDesign Design { get; private set; }

        /// <param name="category">The design category the module's tree is built for.</param>
        /// <param name="screens">Each screen's caption and how its form is created from this window.</param>
        public FrmModuleScreens(string title, string category, IEnumerable<KeyValuePair<string, Func<FrmModuleScreens, Form>>> screens)
        {
            // The user store first, where the login's id names the user; then every store for that user.
            HarnessAppSettings.SetConfigAndConnectDB(null);
            User = HarnessAppSettings.UserAuthManagerDB.Find<UserMgr_M>(u => u.UserId.Equals(AccessConfiguration.User));
            HarnessAppSettings.SetConfigAndConnectDB(User);

            screensPanel = new FlowLayoutPanel();
            Tree = new TreeList();
            Canvas = new CadControl();
            SuspendLayout();
            screensPanel.Dock = DockStyle.Right;
            screensPanel.AutoScroll = true;
            screensPanel.FlowDirection = FlowDirection.TopDown;
            screensPanel.Name = "screensPanel";
            screensPanel.Padding = new Padding(8);
            screensPanel.Width = 264;
            screensPanel.WrapContents = false;
            foreach (KeyValuePair<string, Func<FrmModuleScreens, Form>> screen in screens)
            {
                var button = new SimpleButton();
                button.Name = "btn" + screen.Key.Replace(" ", string.Empty);
                button.Size = new Size(220, 32);
                button.Text = screen.Key;
                button.Click += (s, e) => screen.Value(this).Show(this);
                screensPanel.Controls.Add(button);
            }
            Tree.Dock = DockStyle.Left;
            Tree.Name = "tlProject";
            Tree.OptionsBehavior.Editable = false;
            Tree.Width = 240;
            Tree.Columns.AddVisible("Name");
            Tree.DoubleClick += (s, e) => OpenDesign();
            Canvas.Dock = DockStyle.Fill;
            Canvas.Name = "canvas";
            ClientSize = new Size(1000, 640);
            Controls.Add(Canvas);
            Controls.Add(Tree);
            Controls.Add(screensPanel);
            Name = "FrmModuleScreens";
            StartPosition = FormStartPosition.CenterScreen;
            Text = title;
            ResumeLayout(false);
            MainFormTreeInit.InitDataProject(Tree, category, User);
        }

        /// <summary>Opens the design of the tree's focused node on the canvas.</summary>
        private void OpenDesign()
        {
            var item = Tree.GetDataRecordByNode(Tree.FocusedNode) as ProjectTreeItem;
            if (item != null && item.Type == TreeNodeNames.Design)
                Design = new DesignLoader(Canvas, item.ID, null).Create();
        }
    }
}
