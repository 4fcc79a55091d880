namespace CircuitDesignPresentor.Gui.PropertyM
{
    partial class PnlPropertyMainTab
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPropertyMainTab));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.mainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tp_LogicGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.tp_MfgGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.tp_SymbolGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.tp_Graphic = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).BeginInit();
            this.mainTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "add.png");
            this.imageCollection1.Images.SetKeyName(1, "cancel.png");
            // 
            // mainTabControl
            // 
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            resources.ApplyResources(editorButtonImageOptions2, "editorButtonImageOptions2");
            this.mainTabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mainTabControl.CustomHeaderButtons"))), resources.GetString("mainTabControl.CustomHeaderButtons1"), ((int)(resources.GetObject("mainTabControl.CustomHeaderButtons2"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons3"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons4"))), editorButtonImageOptions1, serializableAppearanceObject1, resources.GetString("mainTabControl.CustomHeaderButtons5"), resources.GetString("mainTabControl.CustomHeaderButtons6"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mainTabControl.CustomHeaderButtons7")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mainTabControl.CustomHeaderButtons8"))), resources.GetString("mainTabControl.CustomHeaderButtons9"), ((int)(resources.GetObject("mainTabControl.CustomHeaderButtons10"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons11"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons12"))), editorButtonImageOptions2, serializableAppearanceObject2, resources.GetString("mainTabControl.CustomHeaderButtons13"), resources.GetString("mainTabControl.CustomHeaderButtons14"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mainTabControl.CustomHeaderButtons15"))))});
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedTabPage = this.tp_LogicGeneral;
            this.mainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tp_LogicGeneral,
            this.tp_MfgGeneral,
            this.tp_SymbolGeneral,
            this.tp_Graphic});
            this.mainTabControl.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.mainTabControl_CustomHeaderButtonClick);
            // 
            // tp_LogicGeneral
            // 
            resources.ApplyResources(this.tp_LogicGeneral, "tp_LogicGeneral");
            this.tp_LogicGeneral.Name = "tp_LogicGeneral";
            // 
            // tp_MfgGeneral
            // 
            resources.ApplyResources(this.tp_MfgGeneral, "tp_MfgGeneral");
            this.tp_MfgGeneral.Name = "tp_MfgGeneral";
            // 
            // tp_SymbolGeneral
            // 
            resources.ApplyResources(this.tp_SymbolGeneral, "tp_SymbolGeneral");
            this.tp_SymbolGeneral.Name = "tp_SymbolGeneral";
            // 
            // tp_Graphic
            // 
            resources.ApplyResources(this.tp_Graphic, "tp_Graphic");
            this.tp_Graphic.Name = "tp_Graphic";
            // 
            // PnlPropertyMainTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTabControl);
            this.Name = "PnlPropertyMainTab";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.PnlProperty_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraTab.XtraTabPage tp_LogicGeneral;
        private DevExpress.XtraTab.XtraTabPage tp_Graphic;
        private DevExpress.XtraTab.XtraTabPage tp_MfgGeneral;
        private DevExpress.XtraTab.XtraTabPage tp_SymbolGeneral;
    }
}
