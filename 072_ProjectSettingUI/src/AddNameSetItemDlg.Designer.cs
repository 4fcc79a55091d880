namespace ProjectSettingUI
{
    partial class AddNameSetItemDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddNameSetItemDlg));
            this.ddbObjects = new DevExpress.XtraEditors.DropDownButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // ddbObjects
            // 
            resources.ApplyResources(this.ddbObjects, "ddbObjects");
            this.ddbObjects.Name = "ddbObjects";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            // 
            // AddNameSetItemDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ddbObjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddNameSetItemDlg";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnOk;
        public DevExpress.XtraEditors.DropDownButton ddbObjects;
    }
}
