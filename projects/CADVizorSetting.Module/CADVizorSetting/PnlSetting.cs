// Written from its callers because no file of the tree holds it: MainViewModel.RegisterServices
// (010/051 Mvc/ViewModel) takes "CADVizorSetting.PnlSetting" as the main module of the setting
// program and activates the modules of the namespace CADVizorSetting.Module by their InterfaceType
// (PnlUserMgr, PnlSettingMgr, PnlPluginMgr, PnlLicenseMgr); the modules put their buttons on the
// host's bottom strip once they are shown (BaseControl.OnTransitionCompleted, BottomPanel). Built
// as CircuitDesignMain's PnlPartMgr hosts its modules. The tray program (CADVizorMain FrmTray)
// shows it in a window.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Mvc;
using CircuitDesignPresentor.Mvc.Helper;
using CircuitDesignPresentor.Mvc.ViewModel;
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;

namespace CADVizorSetting
{
    /// <summary>
    /// The setting program's main panel: one button per setting module on the left, the module
    /// chosen in the middle and its command buttons at the bottom.
    /// </summary>
    public class PnlSetting : BaseControl, IMainModule, ISupportModuleLayout
    {
        private MainViewModel viewModel;

        private PanelControl navPanel;
        private SimpleButton btnUserMgr;
        private SimpleButton btnSettingMgr;
        private SimpleButton btnPluginMgr;
        private SimpleButton btnLicenseMgr;
        private PanelControl menuContainer;
        private BottomButtonPanel bottomPanel;
        private TransitionManager transitionManager1;

        public PnlSetting()
        {
            InitializeComponent();
            InitViewModel();
            // The user settings are shown first.
            SelectModule(InterfaceType.PnlUserMgr);
        }

        /// <summary>Shows the module of the type; the application the host was given (Data) is
        /// handed to modules created now.</summary>
        private void SelectModule(InterfaceType type)
        {
            viewModel.SelectModule(type, Data as IApp);
        }

        #region ISupportTransitions

        public void StartTransition(bool effective)
        {
            if (effective) transitionManager1.StartTransition(menuContainer);
        }

        public void EndTransition(bool effective)
        {
            if (effective) transitionManager1.EndTransition();
        }

        #endregion

        #region ISupportModuleLayout

        public void SaveLayoutToStream(MemoryStream ms) { }

        public void RestoreLayoutFromStream(MemoryStream ms) { }

        #endregion

        #region ViewModel

        private void InitViewModel()
        {
            viewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new MainViewModel(this));
            viewModel.ModuleAdded += viewModel_ModuleAdded;
            viewModel.ModuleRemoved += viewModel_ModuleRemoved;
            viewModel.ModuleTransitionCompleted += viewModel_ModuleTransitionCompleted;
        }

        private void viewModel_ModuleAdded(object sender, EventArgs e)
        {
            var module = sender as Control;
            if (module == null) return;
            module.Dock = DockStyle.Fill;
            module.Parent = menuContainer;
        }

        private void viewModel_ModuleRemoved(object sender, EventArgs e)
        {
            // The module is kept (the locator hands out the same instance when it is chosen again).
            var module = sender as Control;
            if (module != null) module.Parent = null;
        }

        private void viewModel_ModuleTransitionCompleted(object sender, EventArgs e)
        {
            var module = sender as BaseControl;
            if (module == null) return;
            // The module puts its buttons on the bottom strip, replacing the last module's.
            module.OnTransitionCompleted();
            module.Focus();
        }

        #endregion

        private void btnModule_Click(object sender, EventArgs e)
        {
            var button = (SimpleButton)sender;
            SelectModule((InterfaceType)button.Tag);
        }

        private SimpleButton NavButton(string name, string text, InterfaceType type, int top)
        {
            var button = new SimpleButton();
            button.Location = new Point(8, top);
            button.Name = name;
            button.Size = new Size(144, 36);
            button.Tag = type;
            button.Text = text;
            button.Click += btnModule_Click;
            return button;
        }

        private void InitializeComponent()
        {
            this.transitionManager1 = new TransitionManager();
            this.navPanel = new PanelControl();
            this.btnUserMgr = NavButton("btnUserMgr", "Users", InterfaceType.PnlUserMgr, 8);
            this.btnSettingMgr = NavButton("btnSettingMgr", "Settings", InterfaceType.PnlSettingMgr, 50);
            this.btnPluginMgr = NavButton("btnPluginMgr", "Plug-ins", InterfaceType.PnlPluginMgr, 92);
            this.btnLicenseMgr = NavButton("btnLicenseMgr", "Licences", InterfaceType.PnlLicenseMgr, 134);
            this.menuContainer = new PanelControl();
            this.bottomPanel = new BottomButtonPanel();
            this.SuspendLayout();
            // 
            // navPanel
            // 
            this.navPanel.Controls.Add(this.btnUserMgr);
            this.navPanel.Controls.Add(this.btnSettingMgr);
            this.navPanel.Controls.Add(this.btnPluginMgr);
            this.navPanel.Controls.Add(this.btnLicenseMgr);
            this.navPanel.Dock = DockStyle.Left;
            this.navPanel.Name = "navPanel";
            this.navPanel.Size = new Size(160, 600);
            // 
            // menuContainer
            // 
            this.menuContainer.Dock = DockStyle.Fill;
            this.menuContainer.Name = "menuContainer";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Name = "bottomPanel";
            // 
            // PnlSetting
            // 
            this.Controls.Add(this.menuContainer);
            this.Controls.Add(this.navPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = "PnlSetting";
            this.Size = new Size(1000, 640);
            this.ResumeLayout(false);
        }
    }
}
