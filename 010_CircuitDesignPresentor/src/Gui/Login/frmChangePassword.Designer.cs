namespace CircuitDesignPresentor.Gui.Login
{
    partial class frmChangePassword
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public DevExpress.XtraEditors.TextEdit teChangePW;
        public DevExpress.XtraEditors.TextEdit teExistPW;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        public DevExpress.XtraEditors.TextEdit teConfirmPW;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        public DevExpress.XtraEditors.TextEdit teUser;
        private DevExpress.XtraEditors.LabelControl labelControl4;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangePassword));
            this.teChangePW = new DevExpress.XtraEditors.TextEdit();
            this.teExistPW = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.teConfirmPW = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.teUser = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.teChangePW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teExistPW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teConfirmPW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // teChangePW
            // 
            resources.ApplyResources(this.teChangePW, "teChangePW");
            this.teChangePW.Name = "teChangePW";
            this.teChangePW.Properties.AccessibleDescription = resources.GetString("teChangePW.Properties.AccessibleDescription");
            this.teChangePW.Properties.AccessibleName = resources.GetString("teChangePW.Properties.AccessibleName");
            this.teChangePW.Properties.AutoHeight = ((bool)(resources.GetObject("teChangePW.Properties.AutoHeight")));
            this.teChangePW.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teChangePW.Properties.Mask.AutoComplete")));
            this.teChangePW.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teChangePW.Properties.Mask.BeepOnError")));
            this.teChangePW.Properties.Mask.EditMask = resources.GetString("teChangePW.Properties.Mask.EditMask");
            this.teChangePW.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teChangePW.Properties.Mask.IgnoreMaskBlank")));
            this.teChangePW.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teChangePW.Properties.Mask.MaskType")));
            this.teChangePW.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teChangePW.Properties.Mask.PlaceHolder")));
            this.teChangePW.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teChangePW.Properties.Mask.SaveLiteral")));
            this.teChangePW.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teChangePW.Properties.Mask.ShowPlaceHolders")));
            this.teChangePW.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teChangePW.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teChangePW.Properties.NullValuePrompt = resources.GetString("teChangePW.Properties.NullValuePrompt");
            this.teChangePW.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teChangePW.Properties.NullValuePromptShowForEmptyValue")));
            this.teChangePW.Properties.PasswordChar = '●';
            // 
            // teExistPW
            // 
            resources.ApplyResources(this.teExistPW, "teExistPW");
            this.teExistPW.Name = "teExistPW";
            this.teExistPW.Properties.AccessibleDescription = resources.GetString("teExistPW.Properties.AccessibleDescription");
            this.teExistPW.Properties.AccessibleName = resources.GetString("teExistPW.Properties.AccessibleName");
            this.teExistPW.Properties.AutoHeight = ((bool)(resources.GetObject("teExistPW.Properties.AutoHeight")));
            this.teExistPW.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teExistPW.Properties.Mask.AutoComplete")));
            this.teExistPW.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teExistPW.Properties.Mask.BeepOnError")));
            this.teExistPW.Properties.Mask.EditMask = resources.GetString("teExistPW.Properties.Mask.EditMask");
            this.teExistPW.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teExistPW.Properties.Mask.IgnoreMaskBlank")));
            this.teExistPW.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teExistPW.Properties.Mask.MaskType")));
            this.teExistPW.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teExistPW.Properties.Mask.PlaceHolder")));
            this.teExistPW.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teExistPW.Properties.Mask.SaveLiteral")));
            this.teExistPW.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teExistPW.Properties.Mask.ShowPlaceHolders")));
            this.teExistPW.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teExistPW.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teExistPW.Properties.NullValuePrompt = resources.GetString("teExistPW.Properties.NullValuePrompt");
            this.teExistPW.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teExistPW.Properties.NullValuePromptShowForEmptyValue")));
            this.teExistPW.Properties.PasswordChar = '●';
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // teConfirmPW
            // 
            resources.ApplyResources(this.teConfirmPW, "teConfirmPW");
            this.teConfirmPW.Name = "teConfirmPW";
            this.teConfirmPW.Properties.AccessibleDescription = resources.GetString("teConfirmPW.Properties.AccessibleDescription");
            this.teConfirmPW.Properties.AccessibleName = resources.GetString("teConfirmPW.Properties.AccessibleName");
            this.teConfirmPW.Properties.AutoHeight = ((bool)(resources.GetObject("teConfirmPW.Properties.AutoHeight")));
            this.teConfirmPW.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teConfirmPW.Properties.Mask.AutoComplete")));
            this.teConfirmPW.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teConfirmPW.Properties.Mask.BeepOnError")));
            this.teConfirmPW.Properties.Mask.EditMask = resources.GetString("teConfirmPW.Properties.Mask.EditMask");
            this.teConfirmPW.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teConfirmPW.Properties.Mask.IgnoreMaskBlank")));
            this.teConfirmPW.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teConfirmPW.Properties.Mask.MaskType")));
            this.teConfirmPW.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teConfirmPW.Properties.Mask.PlaceHolder")));
            this.teConfirmPW.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teConfirmPW.Properties.Mask.SaveLiteral")));
            this.teConfirmPW.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teConfirmPW.Properties.Mask.ShowPlaceHolders")));
            this.teConfirmPW.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teConfirmPW.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teConfirmPW.Properties.NullValuePrompt = resources.GetString("teConfirmPW.Properties.NullValuePrompt");
            this.teConfirmPW.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teConfirmPW.Properties.NullValuePromptShowForEmptyValue")));
            this.teConfirmPW.Properties.PasswordChar = '●';
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // teUser
            // 
            resources.ApplyResources(this.teUser, "teUser");
            this.teUser.Name = "teUser";
            this.teUser.Properties.AccessibleDescription = resources.GetString("teUser.Properties.AccessibleDescription");
            this.teUser.Properties.AccessibleName = resources.GetString("teUser.Properties.AccessibleName");
            this.teUser.Properties.AutoHeight = ((bool)(resources.GetObject("teUser.Properties.AutoHeight")));
            this.teUser.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teUser.Properties.Mask.AutoComplete")));
            this.teUser.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teUser.Properties.Mask.BeepOnError")));
            this.teUser.Properties.Mask.EditMask = resources.GetString("teUser.Properties.Mask.EditMask");
            this.teUser.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teUser.Properties.Mask.IgnoreMaskBlank")));
            this.teUser.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teUser.Properties.Mask.MaskType")));
            this.teUser.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teUser.Properties.Mask.PlaceHolder")));
            this.teUser.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teUser.Properties.Mask.SaveLiteral")));
            this.teUser.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teUser.Properties.Mask.ShowPlaceHolders")));
            this.teUser.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teUser.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teUser.Properties.NullValuePrompt = resources.GetString("teUser.Properties.NullValuePrompt");
            this.teUser.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teUser.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // frmChangePassword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.teUser);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.teConfirmPW);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.teChangePW);
            this.Controls.Add(this.teExistPW);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmChangePassword";
            ((System.ComponentModel.ISupportInitialize)(this.teChangePW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teExistPW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teConfirmPW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
