/*
 * Shows a sizable tool window holding one tab page that hosts the wire code list table. Clicking a
 * tab header button calls the matching table operation (insert into the library DB, add, save or
 * upload), chosen by the button's string Tag. InitializeComponent must run before Init, because
 * Init adds the page to TabCtrl, which the designer code creates.
 */
using CircuitDesignMain.Gui.Editor.Library;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using Localization;
using LocalizationPackage;

namespace CircuitDesignMain.Gui.Editor.Library.UI.Util
{
    public class ui_CodeList : XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        private XtraTabControl TabCtrl;

        /// <summary>
        /// Application object, passed on to the table control that Init creates.
        /// </summary>
        IApp _app;

        MenuLocalizer _loc;

        // Wire Code List
        ucWireCodeListTable _uwcl;



        public ui_CodeList(IApp app)
        {
            // Creates TabCtrl and its four header buttons from the form's resources, so the page
            // added by Init has a control to go into.
            InitializeComponent();
            _app = app;
            _loc = LocalizerUtil.GetMenuLocalizer();
            Init();
            InitEvent();
        }

        void Init()
        {
            // The table is created once and handles every header button action.
            _uwcl = new ucWireCodeListTable(_app);

            XtraTabPage wireCode = new XtraTabPage();
            wireCode.Text = _loc.GetCaption(MenuStrings.Ribbon_Edit_Name);
            wireCode.Controls.Add(_uwcl);
            // Fill docking makes the table resize with the tab page.
            _uwcl.Dock = System.Windows.Forms.DockStyle.Fill;

            TabCtrl.TabPages.Add(wireCode);
        }

        void InitEvent()
        {
            TabCtrl.CustomHeaderButtonClick += TabCtrl_CustomHeaderButtonClick;
        }

        void TabCtrl_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            var tag = e.Button.Tag as string;
            // A button with no string Tag does nothing, and so does a Tag that no case matches.
            if (string.IsNullOrEmpty(tag)) return;
            switch (tag)
            {
                case "Insert":
                    _uwcl.InsertWireDataToLibraryDB();
                    break;
                case "Add":
                    _uwcl.AddWireCode();
                    break;
                case "Save":
                    _uwcl.SaveWireCodeList();
                    break;
                case "Upload":
                    _uwcl.UploadWireCodeList();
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ui_CodeList));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.TabCtrl = new XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).BeginInit();
            this.SuspendLayout();
            // 
            // TabCtrl
            // 
            resources.ApplyResources(this.TabCtrl, "TabCtrl");
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
            resources.ApplyResources(serializableAppearanceObject3, "serializableAppearanceObject3");
            resources.ApplyResources(serializableAppearanceObject4, "serializableAppearanceObject4");
            this.TabCtrl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons"))), resources.GetString("TabCtrl.CustomHeaderButtons1"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons2"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons3"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("TabCtrl.CustomHeaderButtons7"), resources.GetString("TabCtrl.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons9"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons11"))), resources.GetString("TabCtrl.CustomHeaderButtons12"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons13"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons14"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons17"))), serializableAppearanceObject2, resources.GetString("TabCtrl.CustomHeaderButtons18"), resources.GetString("TabCtrl.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons20"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons21")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons22"))), resources.GetString("TabCtrl.CustomHeaderButtons23"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons24"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons25"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons26"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons27"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons28"))), serializableAppearanceObject3, resources.GetString("TabCtrl.CustomHeaderButtons29"), resources.GetString("TabCtrl.CustomHeaderButtons30"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons31"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons32")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("TabCtrl.CustomHeaderButtons33"))), resources.GetString("TabCtrl.CustomHeaderButtons34"), ((int)(resources.GetObject("TabCtrl.CustomHeaderButtons35"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons36"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons37"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("TabCtrl.CustomHeaderButtons38"))), ((System.Drawing.Image)(resources.GetObject("TabCtrl.CustomHeaderButtons39"))), serializableAppearanceObject4, resources.GetString("TabCtrl.CustomHeaderButtons40"), resources.GetString("TabCtrl.CustomHeaderButtons41"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("TabCtrl.CustomHeaderButtons42"))), ((bool)(resources.GetObject("TabCtrl.CustomHeaderButtons43"))))});
            this.TabCtrl.Name = "TabCtrl";
            // 
            // ui_CodeList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ui_CodeList";
            ((System.ComponentModel.ISupportInitialize)(this.TabCtrl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
