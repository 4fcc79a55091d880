// Written from its caller because no file of the tree holds it: Program.Main (004_) runs
// Application.Run(new FrmTray()) after a good login and releases its mutex when the message loop
// ends. ModuleNames (004_) gives the captions of the six modules the tray menu offers.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorSetting;
using DevExpress.XtraEditors;

namespace CADVizorMain
{
    /// <summary>
    /// The tray launcher: a notification-area icon whose menu starts the modules. Logic and MFG
    /// start the design program (CircuitDesignMain.exe beside this one) as a process with the
    /// domain and user of the login, which runs its own licence check; Library, Setting, FBD and
    /// Cost open their windows in this process. The form itself is never shown.
    /// </summary>
    public partial class FrmTray : XtraForm
    {
        private IContainer components;
        private NotifyIcon notifyIcon;
        private ContextMenuStrip trayMenu;
        private ToolStripMenuItem miLogic;
        private ToolStripMenuItem miMFG;
        private ToolStripMenuItem miFBD;
        private ToolStripMenuItem miCost;
        private ToolStripMenuItem miLibrary;
        private ToolStripMenuItem miSetting;
        private ToolStripMenuItem miExit;

        private XtraForm _settingForm;

        public FrmTray()
        {
            InitializeComponent();
        }

        /// <summary>Opens the library tool (NewLibrary FrmLibrary); FrmTray.Library.cs holds it.</summary>
        partial void OpenLibrary();

        /// <summary>Opens the FBD module window; FrmTray.Harness.cs holds it.</summary>
        partial void OpenFBD();

        /// <summary>Opens the Cost module window; FrmTray.Harness.cs holds it.</summary>
        partial void OpenCost();

        protected override void SetVisibleCore(bool value)
        {
            // Only the tray icon is shown; Application.Run still runs the message loop for it.
            base.SetVisibleCore(false);
        }

        private void miDesign_Click(object sender, EventArgs e)
        {
            // Program.Main(args) of the design program reads the domain and the user and skips its
            // login form; its licence check runs as at every start.
            string exe = Path.Combine(Application.StartupPath, "CircuitDesignMain.exe");
            var psi = new ProcessStartInfo(exe, "\"" + AccessConfiguration.Domain + "\" \"" + AccessConfiguration.User + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Application.StartupPath
            };
            try
            {
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, ((ToolStripItem)sender).Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miFBD_Click(object sender, EventArgs e)
        {
            OpenFBD();
        }

        private void miCost_Click(object sender, EventArgs e)
        {
            OpenCost();
        }

        private void miLibrary_Click(object sender, EventArgs e)
        {
            OpenLibrary();
        }

        private void miSetting_Click(object sender, EventArgs e)
        {
            // One setting window at a time: choosing Setting again brings it to the front.
            if (_settingForm != null && !_settingForm.IsDisposed)
            {
                _settingForm.Activate();
                return;
            }
            _settingForm = new XtraForm();
            _settingForm.Text = ModuleNames.Setting;
            _settingForm.ClientSize = new Size(1000, 640);
            _settingForm.StartPosition = FormStartPosition.CenterScreen;
            var pnlSetting = new PnlSetting();
            pnlSetting.Dock = DockStyle.Fill;
            _settingForm.Controls.Add(pnlSetting);
            _settingForm.Show();
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            // Closes the module windows of this process and ends Application.Run; the design
            // programs started as processes go on.
            notifyIcon.Visible = false;
            Application.ExitThread();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.notifyIcon = new NotifyIcon(this.components);
            this.trayMenu = new ContextMenuStrip(this.components);
            this.miLogic = new ToolStripMenuItem();
            this.miMFG = new ToolStripMenuItem();
            this.miFBD = new ToolStripMenuItem();
            this.miCost = new ToolStripMenuItem();
            this.miLibrary = new ToolStripMenuItem();
            this.miSetting = new ToolStripMenuItem();
            this.miExit = new ToolStripMenuItem();
            this.trayMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // trayMenu
            // 
            this.trayMenu.Items.AddRange(new ToolStripItem[] {
            this.miLogic,
            this.miMFG,
            this.miFBD,
            this.miCost,
            this.miLibrary,
            this.miSetting,
            new ToolStripSeparator(),
            this.miExit});
            this.trayMenu.Name = "trayMenu";
            // 
            // menu items
            // 
            this.miLogic.Name = "miLogic";
            this.miLogic.Text = ModuleNames.Logic;
            this.miLogic.Click += new EventHandler(this.miDesign_Click);
            this.miMFG.Name = "miMFG";
            this.miMFG.Text = ModuleNames.MFG;
            this.miMFG.Click += new EventHandler(this.miDesign_Click);
            this.miFBD.Name = "miFBD";
            this.miFBD.Text = ModuleNames.FBD;
            this.miFBD.Click += new EventHandler(this.miFBD_Click);
            this.miCost.Name = "miCost";
            this.miCost.Text = ModuleNames.Cost;
            this.miCost.Click += new EventHandler(this.miCost_Click);
            this.miLibrary.Name = "miLibrary";
            this.miLibrary.Text = ModuleNames.Library;
            this.miLibrary.Click += new EventHandler(this.miLibrary_Click);
            this.miSetting.Name = "miSetting";
            this.miSetting.Text = ModuleNames.Setting;
            this.miSetting.Click += new EventHandler(this.miSetting_Click);
            this.miExit.Name = "miExit";
            this.miExit.Text = "Exit";
            this.miExit.Click += new EventHandler(this.miExit_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.trayMenu;
            this.notifyIcon.Icon = SystemIcons.Application;
            this.notifyIcon.Text = "CADVizor";
            this.notifyIcon.Visible = true;
            // 
            // FrmTray
            // 
            this.ClientSize = new Size(200, 100);
            this.Name = "FrmTray";
            this.ShowInTaskbar = false;
            this.Text = "CADVizor";
            this.trayMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
