namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmAddCircuit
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddCircuit));
            this.btn_OK = new DevExpress.XtraEditors.SimpleButton();
            this.te_CircuitName = new DevExpress.XtraEditors.TextEdit();
            this.te_Option = new DevExpress.XtraEditors.TextEdit();
            this.lb_Connector = new DevExpress.XtraEditors.LabelControl();
            this.lb_Cavity = new DevExpress.XtraEditors.LabelControl();
            this.lb_CircuitName = new DevExpress.XtraEditors.LabelControl();
            this.lb_CircuitOption = new DevExpress.XtraEditors.LabelControl();
            this.lb_ConnectorTxt = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lb_Library = new DevExpress.XtraEditors.LabelControl();
            this.PopUpLibEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.PopUpLibCtrl = new DevExpress.XtraEditors.PopupContainerControl();
            this.cb_cavity = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.te_CircuitName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PopUpLibEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopUpLibCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_cavity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btn_OK.Appearance.Font")));
            this.btn_OK.Appearance.Options.UseFont = true;
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            this.btn_OK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputComplete_Event);
            // 
            // te_CircuitName
            // 
            resources.ApplyResources(this.te_CircuitName, "te_CircuitName");
            this.te_CircuitName.Name = "te_CircuitName";
            this.te_CircuitName.TabStop = false;
            this.te_CircuitName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputComplete_Event);
            this.te_CircuitName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.te_CircuitName_KeyUp);
            // 
            // te_Option
            // 
            resources.ApplyResources(this.te_Option, "te_Option");
            this.te_Option.Name = "te_Option";
            this.te_Option.TabStop = false;
            this.te_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Option_KeyDown);
            this.te_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Option_KeyPress);
            // 
            // lb_Connector
            // 
            this.lb_Connector.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Connector.Appearance.Font")));
            resources.ApplyResources(this.lb_Connector, "lb_Connector");
            this.lb_Connector.Name = "lb_Connector";
            // 
            // lb_Cavity
            // 
            this.lb_Cavity.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Cavity.Appearance.Font")));
            resources.ApplyResources(this.lb_Cavity, "lb_Cavity");
            this.lb_Cavity.Name = "lb_Cavity";
            // 
            // lb_CircuitName
            // 
            this.lb_CircuitName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_CircuitName.Appearance.Font")));
            resources.ApplyResources(this.lb_CircuitName, "lb_CircuitName");
            this.lb_CircuitName.Name = "lb_CircuitName";
            // 
            // lb_CircuitOption
            // 
            this.lb_CircuitOption.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_CircuitOption.Appearance.Font")));
            resources.ApplyResources(this.lb_CircuitOption, "lb_CircuitOption");
            this.lb_CircuitOption.Name = "lb_CircuitOption";
            // 
            // lb_ConnectorTxt
            // 
            resources.ApplyResources(this.lb_ConnectorTxt, "lb_ConnectorTxt");
            this.lb_ConnectorTxt.Name = "lb_ConnectorTxt";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.lb_Library);
            this.panelControl3.Controls.Add(this.PopUpLibEdit);
            this.panelControl3.Controls.Add(this.cb_cavity);
            this.panelControl3.Controls.Add(this.lb_Connector);
            this.panelControl3.Controls.Add(this.te_CircuitName);
            this.panelControl3.Controls.Add(this.te_Option);
            this.panelControl3.Controls.Add(this.lb_ConnectorTxt);
            this.panelControl3.Controls.Add(this.lb_Cavity);
            this.panelControl3.Controls.Add(this.lb_CircuitName);
            this.panelControl3.Controls.Add(this.lb_CircuitOption);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // lb_Library
            // 
            this.lb_Library.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Library.Appearance.Font")));
            resources.ApplyResources(this.lb_Library, "lb_Library");
            this.lb_Library.Name = "lb_Library";
            // 
            // PopUpLibEdit
            // 
            resources.ApplyResources(this.PopUpLibEdit, "PopUpLibEdit");
            this.PopUpLibEdit.Name = "PopUpLibEdit";
            this.PopUpLibEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PopUpLibEdit.Properties.Buttons"))))});
            this.PopUpLibEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PopUpLibEdit.Properties.PopupControl = this.PopUpLibCtrl;
            // 
            // PopUpLibCtrl
            // 
            resources.ApplyResources(this.PopUpLibCtrl, "PopUpLibCtrl");
            this.PopUpLibCtrl.Name = "PopUpLibCtrl";
            // 
            // cb_cavity
            // 
            resources.ApplyResources(this.cb_cavity, "cb_cavity");
            this.cb_cavity.Name = "cb_cavity";
            this.cb_cavity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_cavity.Properties.Buttons"))))});
            this.cb_cavity.SelectedIndexChanged += new System.EventHandler(this.cb_cavity_SelectedIndexChanged);
            // 
            // FrmAddCircuit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.panelControl3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmAddCircuit";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmAddCircuit_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputComplete_Event);
            ((System.ComponentModel.ISupportInitialize)(this.te_CircuitName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PopUpLibEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopUpLibCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_cavity.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton btn_OK;
        private DevExpress.XtraEditors.TextEdit te_CircuitName;
        private DevExpress.XtraEditors.TextEdit te_Option;
        private DevExpress.XtraEditors.LabelControl lb_Connector;
        private DevExpress.XtraEditors.LabelControl lb_Cavity;
        private DevExpress.XtraEditors.LabelControl lb_CircuitName;
        private DevExpress.XtraEditors.LabelControl lb_CircuitOption;
        private DevExpress.XtraEditors.LabelControl lb_ConnectorTxt;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cb_cavity;
        private DevExpress.XtraEditors.PopupContainerControl PopUpLibCtrl;
        private DevExpress.XtraEditors.PopupContainerEdit PopUpLibEdit;
        private DevExpress.XtraEditors.LabelControl lb_Library;
    }
}
