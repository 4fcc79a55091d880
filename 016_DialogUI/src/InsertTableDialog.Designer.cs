namespace DialogUI
{
    partial class InsertTableDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertTableDialog));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.BtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.BtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SpinEditCol = new DevExpress.XtraEditors.SpinEdit();
            this.SpinEditRow = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditCol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditRow.Properties)).BeginInit();
            this.SuspendLayout();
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
            // BtnOk
            // 
            resources.ApplyResources(this.BtnOk, "BtnOk");
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            // 
            // SpinEditCol
            // 
            resources.ApplyResources(this.SpinEditCol, "SpinEditCol");
            this.SpinEditCol.Name = "SpinEditCol";
            this.SpinEditCol.Properties.AccessibleDescription = resources.GetString("SpinEditCol.Properties.AccessibleDescription");
            this.SpinEditCol.Properties.AccessibleName = resources.GetString("SpinEditCol.Properties.AccessibleName");
            this.SpinEditCol.Properties.AutoHeight = ((bool)(resources.GetObject("SpinEditCol.Properties.AutoHeight")));
            this.SpinEditCol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SpinEditCol.Properties.Buttons"))))});
            this.SpinEditCol.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("SpinEditCol.Properties.Mask.AutoComplete")));
            this.SpinEditCol.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("SpinEditCol.Properties.Mask.BeepOnError")));
            this.SpinEditCol.Properties.Mask.EditMask = resources.GetString("SpinEditCol.Properties.Mask.EditMask");
            this.SpinEditCol.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("SpinEditCol.Properties.Mask.IgnoreMaskBlank")));
            this.SpinEditCol.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("SpinEditCol.Properties.Mask.MaskType")));
            this.SpinEditCol.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("SpinEditCol.Properties.Mask.PlaceHolder")));
            this.SpinEditCol.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("SpinEditCol.Properties.Mask.SaveLiteral")));
            this.SpinEditCol.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("SpinEditCol.Properties.Mask.ShowPlaceHolders")));
            this.SpinEditCol.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("SpinEditCol.Properties.Mask.UseMaskAsDisplayFormat")));
            this.SpinEditCol.Properties.NullValuePrompt = resources.GetString("SpinEditCol.Properties.NullValuePrompt");
            this.SpinEditCol.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("SpinEditCol.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // SpinEditRow
            // 
            resources.ApplyResources(this.SpinEditRow, "SpinEditRow");
            this.SpinEditRow.Name = "SpinEditRow";
            this.SpinEditRow.Properties.AccessibleDescription = resources.GetString("SpinEditRow.Properties.AccessibleDescription");
            this.SpinEditRow.Properties.AccessibleName = resources.GetString("SpinEditRow.Properties.AccessibleName");
            this.SpinEditRow.Properties.AutoHeight = ((bool)(resources.GetObject("SpinEditRow.Properties.AutoHeight")));
            this.SpinEditRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SpinEditRow.Properties.Buttons"))))});
            this.SpinEditRow.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("SpinEditRow.Properties.Mask.AutoComplete")));
            this.SpinEditRow.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("SpinEditRow.Properties.Mask.BeepOnError")));
            this.SpinEditRow.Properties.Mask.EditMask = resources.GetString("SpinEditRow.Properties.Mask.EditMask");
            this.SpinEditRow.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("SpinEditRow.Properties.Mask.IgnoreMaskBlank")));
            this.SpinEditRow.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("SpinEditRow.Properties.Mask.MaskType")));
            this.SpinEditRow.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("SpinEditRow.Properties.Mask.PlaceHolder")));
            this.SpinEditRow.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("SpinEditRow.Properties.Mask.SaveLiteral")));
            this.SpinEditRow.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("SpinEditRow.Properties.Mask.ShowPlaceHolders")));
            this.SpinEditRow.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("SpinEditRow.Properties.Mask.UseMaskAsDisplayFormat")));
            this.SpinEditRow.Properties.NullValuePrompt = resources.GetString("SpinEditRow.Properties.NullValuePrompt");
            this.SpinEditRow.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("SpinEditRow.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // InsertTableDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SpinEditRow);
            this.Controls.Add(this.SpinEditCol);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertTableDialog";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditCol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditRow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton BtnOk;
        private DevExpress.XtraEditors.SimpleButton BtnCancel;
        private DevExpress.XtraEditors.SpinEdit SpinEditCol;
        private DevExpress.XtraEditors.SpinEdit SpinEditRow;
    }
}
