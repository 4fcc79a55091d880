/*
 * Shows a tool window with two tabs built for the project-tree node currently selected in the app.
 * One tab hosts a PnlPartNumberTable and the other a PnlWireListTable, and both panels receive the
 * root id of that node and the selected id. The constructor runs the designer setup, then Init to
 * build the panels and tabs, then InitEvent to wire the tab header buttons. A header-button click
 * is dispatched by the button's string tag and the selected tab index to the matching panel's add,
 * remove, save or upload method.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;

namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// Each constant's value is identical to its identifier, giving one shared spelling for these
    /// keys.
    /// </summary>
    public class ConnectorCol
    {
        public const string Harness = "Harness";
        public const string Name = "Name";
        public const string PartNumber = "PartNumber";
        public const string QUARIRENPartNumber = "QUARIRENPartNumber";
        public const string VendorPartNumber = "VendorPartNumber";
        public const string RowId = "RowId";
    }

    public class FrmListTable : DevExpress.XtraEditors.XtraForm
    {
        private bool _isDiagramMgr = false;

        private IApp _app = null;
        private List<Option> _options = null;
        private Localization.MenuLocalizer _loc = null;

        // child form
        private PnlPartNumberTable _ppn = null;        
        private PnlWireListTable _pwl = null;

        private System.ComponentModel.IContainer components = null;
        
        public FrmListTable(IApp app, bool isDiagramMgr)
        {
            InitializeComponent();

            _isDiagramMgr = isDiagramMgr;
            _app = app;
            _loc = Localization.LocalizerUtil.GetMenuLocalizer();
            _options = new List<Option>();  
          
            // Init must run before InitEvent, because the header-button handler calls the panels
            // that Init creates.
            Init();
            InitEvent();
        }

        private void Init()
        {
            // If the selected node has no root id, the method stops before creating anything,
            // leaving both panels null and the tab control without pages.
            string rootId = _app.ProjectTree.RootNodeId(_app.ProjectTree.SelectedId);
            if (string.IsNullOrEmpty(rootId))
                return;

            _ppn = new PnlPartNumberTable(_app, rootId, _app.ProjectTree.SelectedId);
            _pwl = new PnlWireListTable(_app, rootId, _app.ProjectTree.SelectedId);

            DevExpress.XtraTab.XtraTabPage ppnPage = new DevExpress.XtraTab.XtraTabPage() { Text = _loc.GetCaption(LocalizationPackage.MenuStrings.MENUSTRING_INTERALBLANK) };
            DevExpress.XtraTab.XtraTabPage pwlPage = new DevExpress.XtraTab.XtraTabPage() { Text = _loc.GetCaption(LocalizationPackage.MenuStrings.MENUSTRING_RELEASEMENT) };

            // The wire-list page is hidden by default and shown only when the configured user
            // equals one of the two names below.
            pwlPage.PageVisible = false;
            if (AccessConfigService.AccessConfiguration.User == "UserA" ||
                AccessConfigService.AccessConfiguration.User == "UserB")
                pwlPage.PageVisible = true;

            // add control
            ppnPage.Controls.Add(_ppn);

            pwlPage.Controls.Add(_pwl);
            _ppn.Dock = DockStyle.Fill;
            _pwl.Dock = DockStyle.Fill;
            
            // add tab
            TabCtrl.TabPages.Add(ppnPage);
            // Insertion order fixes the tab indexes: the part-number page is 0 and the wire-list
            // page is 1. The switch in the header-button handler depends on these indexes.
            TabCtrl.TabPages.Add(pwlPage);
        }

        private void InitEvent()
        {
            TabCtrl.CustomHeaderButtonClick += TabCtrl_CustomHeaderButtonClick;
        }

        private void TabCtrl_CustomHeaderButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
        {
            // A button is ignored if it has no tag, if its tag is not a string, or if the tag is
            // an empty string.
            if (e.Button.Tag == null)
                return;

            string cmd = e.Button.Tag as string;
            if (string.IsNullOrEmpty(cmd))
                return;

            int index = TabCtrl.SelectedTabPageIndex;
            switch (cmd)
            {
                // Add and Del act only on the part-number tab, so on the wire-list tab they do
                // nothing.
                case "Add":
                    {
                        if (index == 0)
                            _ppn.AddPartNumber(true, -1);
                    }
                    break;
                   
                case "Del":
                    {
                        if (index == 0)
                            _ppn.RemovePartNumber();
                    }
                    break;

                // Save and Upload go to whichever panel the selected tab hosts.
                case "Save":
                    {
                        if (index == 0)
                            _ppn.SavePartNumber();

                        if (index == 1)
                            _pwl.SaveWireList();
                    }
                    break;

                case "Upload":
                    {
                        if (index == 0)
                            _ppn.UploadPartNumbers();
                        if (index == 1)
                            _pwl.UploadWireList();
                    }
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmListTable));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            this.TabCtrl = new DevExpress.XtraTab.XtraTabControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // TabCtrl
            // 
            resources.ApplyResources(this.TabCtrl, "TabCtrl");
            resources.ApplyResources(serializableAppearanceObject6, "serializableAppearanceObject6");
            resources.ApplyResources(serializableAppearanceObject7, "serializableAppearanceObject7");
            resources.ApplyResources(serializableAppearanceObject8, "serializableAppearanceObject8");
            resources.ApplyResources(serializableAppearanceObject9, "serializableAppearanceObject9");
            resources.ApplyResources(serializableAppearanceObject10, "serializableAppearanceObject10");
            this.TabCtrl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons"))), resources.GetString("TabCtrl.CustomHeaderButtons1"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons2"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons3"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons6"))), serializableAppearanceObject6, resources.GetString("TabCtrl.CustomHeaderButtons7"), resources.GetString("TabCtrl.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons9"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons11"))), resources.GetString("TabCtrl.CustomHeaderButtons12"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons13"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons14"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons17"))), serializableAppearanceObject7, resources.GetString("TabCtrl.CustomHeaderButtons18"), resources.GetString("TabCtrl.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons20"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons21")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons22"))), resources.GetString("TabCtrl.CustomHeaderButtons23"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons24"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons25"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons26"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons27"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons28"))), serializableAppearanceObject8, resources.GetString("TabCtrl.CustomHeaderButtons29"), resources.GetString("TabCtrl.CustomHeaderButtons30"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons31"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons32")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons33"))), resources.GetString("TabCtrl.CustomHeaderButtons34"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons35"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons36"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons37"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons38"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons39"))), serializableAppearanceObject9, resources.GetString("TabCtrl.CustomHeaderButtons40"), resources.GetString("TabCtrl.CustomHeaderButtons41"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons42"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons43")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons44"))), resources.GetString("TabCtrl.CustomHeaderButtons45"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons46"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons47"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons48"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons49"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons50"))), serializableAppearanceObject10, resources.GetString("TabCtrl.CustomHeaderButtons51"), resources.GetString("TabCtrl.CustomHeaderButtons52"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons53"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons54"))))});
            this.TabCtrl.Name = "TabCtrl";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked.png");
            this.imageCollection.Images.SetKeyName(2, "application_side_list.png");
            // 
            // FrmListTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmListTable";
            ((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        /// <summary>
        /// The header buttons of this control come from resources in InitializeComponent, and their
        /// tags select the command in the click handler.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TabCtrl;
        private DevExpress.Utils.ImageCollection imageCollection;
        #endregion
    }
}
