using System.ComponentModel;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    partial class PnlPropertyMainTab
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPropertyMainTab));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection();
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
            this.mainTabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mainTabControl.CustomHeaderButtons"))), resources.GetString("mainTabControl.CustomHeaderButtons1"), ((int)(resources.GetObject("mainTabControl.CustomHeaderButtons2"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons3"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mainTabControl.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("mainTabControl.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("mainTabControl.CustomHeaderButtons7"), ((object)(resources.GetString("mainTabControl.CustomHeaderButtons8"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mainTabControl.CustomHeaderButtons9"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mainTabControl.CustomHeaderButtons11"))), resources.GetString("mainTabControl.CustomHeaderButtons12"), ((int)(resources.GetObject("mainTabControl.CustomHeaderButtons13"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons14"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("mainTabControl.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("mainTabControl.CustomHeaderButtons17"))), serializableAppearanceObject2, resources.GetString("mainTabControl.CustomHeaderButtons18"), ((object)(resources.GetString("mainTabControl.CustomHeaderButtons19"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("mainTabControl.CustomHeaderButtons20"))), ((bool)(resources.GetObject("mainTabControl.CustomHeaderButtons21"))))});
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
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
            this.tp_LogicGeneral.Name = "tp_LogicGeneral";
            resources.ApplyResources(this.tp_LogicGeneral, "tp_LogicGeneral");
            // 
            // tp_MfgGeneral
            // 
            this.tp_MfgGeneral.Name = "tp_MfgGeneral";
            resources.ApplyResources(this.tp_MfgGeneral, "tp_MfgGeneral");
            // 
            // tp_SymbolGeneral
            // 
            this.tp_SymbolGeneral.Name = "tp_SymbolGeneral";
            resources.ApplyResources(this.tp_SymbolGeneral, "tp_SymbolGeneral");
            // 
            // tp_Graphic
            // 
            this.tp_Graphic.Name = "tp_Graphic";
            resources.ApplyResources(this.tp_Graphic, "tp_Graphic");
            // 
            // PnlPropertyMainTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTabControl);
            this.Name = "PnlProperty";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.PnlProperty_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabControl)).EndInit();
            this.mainTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraTab.XtraTabControl mainTabControl;
        private DevExpress.XtraTab.XtraTabPage tp_LogicGeneral;
        private DevExpress.XtraTab.XtraTabPage tp_Graphic;
        private DevExpress.XtraTab.XtraTabPage tp_MfgGeneral;
        private DevExpress.XtraTab.XtraTabPage tp_SymbolGeneral;

        #endregion
    }
}
