namespace PanelUI.ProjectMgr
{
    partial class PnlItemData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlItemData));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ItemtListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl_Unit = new DevExpress.XtraEditors.LabelControl();
            this.label_refresh = new DevExpress.XtraEditors.LabelControl();
            this.cbe_itemlist = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_sum = new DevExpress.XtraEditors.TextEdit();
            this.panel_chart = new System.Windows.Forms.Panel();
            this.sb_refresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.ItemtListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbe_itemlist.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_sum.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.ItemtListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ItemtListTabPg});
            this.TabControl.Tag = "";
            // 
            // ItemtListTabPg
            // 
            resources.ApplyResources(this.ItemtListTabPg, "ItemtListTabPg");
            this.ItemtListTabPg.Controls.Add(this.labelControl_Unit);
            this.ItemtListTabPg.Controls.Add(this.label_refresh);
            this.ItemtListTabPg.Controls.Add(this.cbe_itemlist);
            this.ItemtListTabPg.Controls.Add(this.labelControl1);
            this.ItemtListTabPg.Controls.Add(this.textEdit_sum);
            this.ItemtListTabPg.Controls.Add(this.panel_chart);
            this.ItemtListTabPg.Controls.Add(this.sb_refresh);
            this.ItemtListTabPg.Controls.Add(this.simpleButton1);
            this.ItemtListTabPg.Name = "ItemtListTabPg";
            // 
            // labelControl_Unit
            // 
            resources.ApplyResources(this.labelControl_Unit, "labelControl_Unit");
            this.labelControl_Unit.Name = "labelControl_Unit";
            // 
            // label_refresh
            // 
            resources.ApplyResources(this.label_refresh, "label_refresh");
            this.label_refresh.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("label_refresh.Appearance.DisabledImage")));
            this.label_refresh.Appearance.FontSizeDelta = ((int)(resources.GetObject("label_refresh.Appearance.FontSizeDelta")));
            this.label_refresh.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("label_refresh.Appearance.FontStyleDelta")));
            this.label_refresh.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("label_refresh.Appearance.GradientMode")));
            this.label_refresh.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("label_refresh.Appearance.HoverImage")));
            this.label_refresh.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("label_refresh.Appearance.Image")));
            this.label_refresh.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("label_refresh.Appearance.PressedImage")));
            this.label_refresh.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label_refresh.Name = "label_refresh";
            // 
            // cbe_itemlist
            // 
            resources.ApplyResources(this.cbe_itemlist, "cbe_itemlist");
            this.cbe_itemlist.Name = "cbe_itemlist";
            this.cbe_itemlist.Properties.AccessibleDescription = resources.GetString("cbe_itemlist.Properties.AccessibleDescription");
            this.cbe_itemlist.Properties.AccessibleName = resources.GetString("cbe_itemlist.Properties.AccessibleName");
            this.cbe_itemlist.Properties.AutoHeight = ((bool)(resources.GetObject("cbe_itemlist.Properties.AutoHeight")));
            this.cbe_itemlist.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbe_itemlist.Properties.Buttons"))))});
            this.cbe_itemlist.Properties.DropDownRows = 20;
            this.cbe_itemlist.Properties.NullValuePrompt = resources.GetString("cbe_itemlist.Properties.NullValuePrompt");
            this.cbe_itemlist.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbe_itemlist.Properties.NullValuePromptShowForEmptyValue")));
            this.cbe_itemlist.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbe_itemlist.SelectedValueChanged += new System.EventHandler(this.comboBoxEdit1_SelectedValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // textEdit_sum
            // 
            resources.ApplyResources(this.textEdit_sum, "textEdit_sum");
            this.textEdit_sum.Name = "textEdit_sum";
            this.textEdit_sum.Properties.AccessibleDescription = resources.GetString("textEdit_sum.Properties.AccessibleDescription");
            this.textEdit_sum.Properties.AccessibleName = resources.GetString("textEdit_sum.Properties.AccessibleName");
            this.textEdit_sum.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("textEdit_sum.Properties.Appearance.FontSizeDelta")));
            this.textEdit_sum.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("textEdit_sum.Properties.Appearance.FontStyleDelta")));
            this.textEdit_sum.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("textEdit_sum.Properties.Appearance.GradientMode")));
            this.textEdit_sum.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("textEdit_sum.Properties.Appearance.Image")));
            this.textEdit_sum.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit_sum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textEdit_sum.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_sum.Properties.AutoHeight")));
            this.textEdit_sum.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_sum.Properties.Mask.AutoComplete")));
            this.textEdit_sum.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_sum.Properties.Mask.BeepOnError")));
            this.textEdit_sum.Properties.Mask.EditMask = resources.GetString("textEdit_sum.Properties.Mask.EditMask");
            this.textEdit_sum.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_sum.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_sum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_sum.Properties.Mask.MaskType")));
            this.textEdit_sum.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_sum.Properties.Mask.PlaceHolder")));
            this.textEdit_sum.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_sum.Properties.Mask.SaveLiteral")));
            this.textEdit_sum.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_sum.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_sum.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_sum.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_sum.Properties.NullValuePrompt = resources.GetString("textEdit_sum.Properties.NullValuePrompt");
            this.textEdit_sum.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_sum.Properties.NullValuePromptShowForEmptyValue")));
            this.textEdit_sum.Properties.ReadOnly = true;
            // 
            // panel_chart
            // 
            resources.ApplyResources(this.panel_chart, "panel_chart");
            this.panel_chart.Name = "panel_chart";
            // 
            // sb_refresh
            // 
            resources.ApplyResources(this.sb_refresh, "sb_refresh");
            this.sb_refresh.Image = ((System.Drawing.Image)(resources.GetObject("sb_refresh.Image")));
            this.sb_refresh.Name = "sb_refresh";
            this.sb_refresh.Click += new System.EventHandler(this.sb_refresh_Click);
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton1.Image")));
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // PnlItemData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlItemData";
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.ItemtListTabPg.ResumeLayout(false);
            this.ItemtListTabPg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbe_itemlist.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_sum.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage ItemtListTabPg;
        private DevExpress.XtraEditors.TextEdit textEdit_sum;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel panel_chart;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton sb_refresh;
        private DevExpress.XtraEditors.ComboBoxEdit cbe_itemlist;
        private DevExpress.XtraEditors.LabelControl label_refresh;
        private DevExpress.XtraEditors.LabelControl labelControl_Unit;
    }
}
