namespace WiringSystem.Presentor.Gui.Print
{
    partial class FrmCustomPaperSizeDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCustomPaperSizeDlg));
            this.spinEdit_portrait = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit_landscape = new DevExpress.XtraEditors.SpinEdit();
            this.imageComboBoxEdit_unit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.textEdit_result = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_insert = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButton_ok = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.simpleButton_remove = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControl_customPaperSize = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_portrait.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_landscape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_unit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_result.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_customPaperSize)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEdit_portrait
            // 
            resources.ApplyResources(this.spinEdit_portrait, "spinEdit_portrait");
            this.spinEdit_portrait.Name = "spinEdit_portrait";
            this.spinEdit_portrait.Properties.AccessibleDescription = resources.GetString("spinEdit_portrait.Properties.AccessibleDescription");
            this.spinEdit_portrait.Properties.AccessibleName = resources.GetString("spinEdit_portrait.Properties.AccessibleName");
            this.spinEdit_portrait.Properties.AutoHeight = ((bool)(resources.GetObject("spinEdit_portrait.Properties.AutoHeight")));
            this.spinEdit_portrait.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_portrait.Properties.Buttons"))))});
            this.spinEdit_portrait.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEdit_portrait.Properties.Mask.AutoComplete")));
            this.spinEdit_portrait.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEdit_portrait.Properties.Mask.BeepOnError")));
            this.spinEdit_portrait.Properties.Mask.EditMask = resources.GetString("spinEdit_portrait.Properties.Mask.EditMask");
            this.spinEdit_portrait.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEdit_portrait.Properties.Mask.IgnoreMaskBlank")));
            this.spinEdit_portrait.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEdit_portrait.Properties.Mask.MaskType")));
            this.spinEdit_portrait.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEdit_portrait.Properties.Mask.PlaceHolder")));
            this.spinEdit_portrait.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEdit_portrait.Properties.Mask.SaveLiteral")));
            this.spinEdit_portrait.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEdit_portrait.Properties.Mask.ShowPlaceHolders")));
            this.spinEdit_portrait.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_portrait.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_portrait.Properties.NullValuePrompt = resources.GetString("spinEdit_portrait.Properties.NullValuePrompt");
            this.spinEdit_portrait.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEdit_portrait.Properties.NullValuePromptShowForEmptyValue")));
            this.spinEdit_portrait.EditValueChanged += new System.EventHandler(this.spinEdit_portrait_EditValueChanged);
            // 
            // spinEdit_landscape
            // 
            resources.ApplyResources(this.spinEdit_landscape, "spinEdit_landscape");
            this.spinEdit_landscape.Name = "spinEdit_landscape";
            this.spinEdit_landscape.Properties.AccessibleDescription = resources.GetString("spinEdit_landscape.Properties.AccessibleDescription");
            this.spinEdit_landscape.Properties.AccessibleName = resources.GetString("spinEdit_landscape.Properties.AccessibleName");
            this.spinEdit_landscape.Properties.AutoHeight = ((bool)(resources.GetObject("spinEdit_landscape.Properties.AutoHeight")));
            this.spinEdit_landscape.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEdit_landscape.Properties.Buttons"))))});
            this.spinEdit_landscape.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEdit_landscape.Properties.Mask.AutoComplete")));
            this.spinEdit_landscape.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEdit_landscape.Properties.Mask.BeepOnError")));
            this.spinEdit_landscape.Properties.Mask.EditMask = resources.GetString("spinEdit_landscape.Properties.Mask.EditMask");
            this.spinEdit_landscape.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEdit_landscape.Properties.Mask.IgnoreMaskBlank")));
            this.spinEdit_landscape.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEdit_landscape.Properties.Mask.MaskType")));
            this.spinEdit_landscape.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEdit_landscape.Properties.Mask.PlaceHolder")));
            this.spinEdit_landscape.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEdit_landscape.Properties.Mask.SaveLiteral")));
            this.spinEdit_landscape.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEdit_landscape.Properties.Mask.ShowPlaceHolders")));
            this.spinEdit_landscape.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEdit_landscape.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEdit_landscape.Properties.NullValuePrompt = resources.GetString("spinEdit_landscape.Properties.NullValuePrompt");
            this.spinEdit_landscape.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEdit_landscape.Properties.NullValuePromptShowForEmptyValue")));
            this.spinEdit_landscape.EditValueChanged += new System.EventHandler(this.spinEdit_landscape_EditValueChanged);
            // 
            // imageComboBoxEdit_unit
            // 
            resources.ApplyResources(this.imageComboBoxEdit_unit, "imageComboBoxEdit_unit");
            this.imageComboBoxEdit_unit.Name = "imageComboBoxEdit_unit";
            this.imageComboBoxEdit_unit.Properties.AccessibleDescription = resources.GetString("imageComboBoxEdit_unit.Properties.AccessibleDescription");
            this.imageComboBoxEdit_unit.Properties.AccessibleName = resources.GetString("imageComboBoxEdit_unit.Properties.AccessibleName");
            this.imageComboBoxEdit_unit.Properties.AutoHeight = ((bool)(resources.GetObject("imageComboBoxEdit_unit.Properties.AutoHeight")));
            this.imageComboBoxEdit_unit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit_unit.Properties.Buttons"))))});
            this.imageComboBoxEdit_unit.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("imageComboBoxEdit_unit.Properties.GlyphAlignment")));
            this.imageComboBoxEdit_unit.Properties.NullValuePrompt = resources.GetString("imageComboBoxEdit_unit.Properties.NullValuePrompt");
            this.imageComboBoxEdit_unit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("imageComboBoxEdit_unit.Properties.NullValuePromptShowForEmptyValue")));
            this.imageComboBoxEdit_unit.EditValueChanged += new System.EventHandler(this.imageComboBoxEdit_unit_EditValueChanged);
            // 
            // textEdit_result
            // 
            resources.ApplyResources(this.textEdit_result, "textEdit_result");
            this.textEdit_result.Name = "textEdit_result";
            this.textEdit_result.Properties.AccessibleDescription = resources.GetString("textEdit_result.Properties.AccessibleDescription");
            this.textEdit_result.Properties.AccessibleName = resources.GetString("textEdit_result.Properties.AccessibleName");
            this.textEdit_result.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_result.Properties.AutoHeight")));
            this.textEdit_result.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_result.Properties.Mask.AutoComplete")));
            this.textEdit_result.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_result.Properties.Mask.BeepOnError")));
            this.textEdit_result.Properties.Mask.EditMask = resources.GetString("textEdit_result.Properties.Mask.EditMask");
            this.textEdit_result.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_result.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_result.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_result.Properties.Mask.MaskType")));
            this.textEdit_result.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_result.Properties.Mask.PlaceHolder")));
            this.textEdit_result.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_result.Properties.Mask.SaveLiteral")));
            this.textEdit_result.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_result.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_result.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_result.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_result.Properties.NullValuePrompt = resources.GetString("textEdit_result.Properties.NullValuePrompt");
            this.textEdit_result.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_result.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // simpleButton_insert
            // 
            resources.ApplyResources(this.simpleButton_insert, "simpleButton_insert");
            this.simpleButton_insert.Name = "simpleButton_insert";
            this.simpleButton_insert.Click += new System.EventHandler(this.simpleButton_insert_Click);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.textEdit_result);
            this.groupBox1.Controls.Add(this.labelControl2);
            this.groupBox1.Controls.Add(this.spinEdit_landscape);
            this.groupBox1.Controls.Add(this.imageComboBoxEdit_unit);
            this.groupBox1.Controls.Add(this.spinEdit_portrait);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // simpleButton_ok
            // 
            resources.ApplyResources(this.simpleButton_ok, "simpleButton_ok");
            this.simpleButton_ok.Name = "simpleButton_ok";
            this.simpleButton_ok.Click += new System.EventHandler(this.simpleButton_ok_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.simpleButton_remove);
            this.groupBox2.Controls.Add(this.simpleButton_ok);
            this.groupBox2.Controls.Add(this.listBoxControl_customPaperSize);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // simpleButton_remove
            // 
            resources.ApplyResources(this.simpleButton_remove, "simpleButton_remove");
            this.simpleButton_remove.Name = "simpleButton_remove";
            this.simpleButton_remove.Click += new System.EventHandler(this.simpleButton_remove_Click);
            // 
            // listBoxControl_customPaperSize
            // 
            resources.ApplyResources(this.listBoxControl_customPaperSize, "listBoxControl_customPaperSize");
            this.listBoxControl_customPaperSize.Name = "listBoxControl_customPaperSize";
            // 
            // FrmCustomPaperSizeDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.simpleButton_insert);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCustomPaperSizeDlg";
            this.ShowIcon = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_portrait.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit_landscape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit_unit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_result.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl_customPaperSize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SpinEdit spinEdit_portrait;
        private DevExpress.XtraEditors.SpinEdit spinEdit_landscape;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit_unit;
        private DevExpress.XtraEditors.TextEdit textEdit_result;
        private DevExpress.XtraEditors.SimpleButton simpleButton_insert;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_ok;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton simpleButton_remove;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl_customPaperSize;
    }
}
