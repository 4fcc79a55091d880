namespace ProjectSettingUI
{
    partial class AddPaperSizeDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddPaperSizeDlg));
            this.ddbPaperSize = new DevExpress.XtraEditors.DropDownButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // ddbPaperSize
            // 
            resources.ApplyResources(this.ddbPaperSize, "ddbPaperSize");
            this.ddbPaperSize.Name = "ddbPaperSize";
            this.ddbPaperSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ddbPaperSize_KeyDown);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // AddPaperSizeDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ddbPaperSize);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddPaperSizeDlg";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnOk;
        public DevExpress.XtraEditors.DropDownButton ddbPaperSize;
    }
}
