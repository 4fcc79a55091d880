namespace CADVizorLibrary.Gui.Form
{
    partial class AttachmentManagerForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentManagerForm));
            this.txt_imagePath = new DevExpress.XtraEditors.TextEdit();
            this.btn_file = new DevExpress.XtraEditors.SimpleButton();
            this.memo_description = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_cancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txt_imagePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memo_description.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_imagePath
            // 
            resources.ApplyResources(this.txt_imagePath, "txt_imagePath");
            this.txt_imagePath.Name = "txt_imagePath";
            this.txt_imagePath.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("txt_imagePath.Properties.Appearance.Font")));
            this.txt_imagePath.Properties.Appearance.Options.UseFont = true;
            // 
            // btn_file
            // 
            this.btn_file.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btn_file.Appearance.Font")));
            this.btn_file.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.btn_file, "btn_file");
            this.btn_file.Name = "btn_file";
            this.btn_file.Click += new System.EventHandler(this.btn_image_Click);
            // 
            // memo_description
            // 
            resources.ApplyResources(this.memo_description, "memo_description");
            this.memo_description.Name = "memo_description";
            this.memo_description.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memo_description.Properties.Appearance.Font")));
            this.memo_description.Properties.Appearance.Options.UseFont = true;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // Btn_ok
            // 
            this.Btn_ok.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Btn_ok.Appearance.Font")));
            this.Btn_ok.Appearance.Options.UseFont = true;
            this.Btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.Btn_ok, "Btn_ok");
            this.Btn_ok.Name = "Btn_ok";
            this.Btn_ok.Click += new System.EventHandler(this.Btn_ok_Click);
            // 
            // Btn_cancel
            // 
            this.Btn_cancel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Btn_cancel.Appearance.Font")));
            this.Btn_cancel.Appearance.Options.UseFont = true;
            this.Btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Btn_cancel, "Btn_cancel");
            this.Btn_cancel.Name = "Btn_cancel";
            // 
            // AttachmentManagerForm
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Btn_cancel);
            this.Controls.Add(this.Btn_ok);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.memo_description);
            this.Controls.Add(this.btn_file);
            this.Controls.Add(this.txt_imagePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AttachmentManagerForm";
            ((System.ComponentModel.ISupportInitialize)(this.txt_imagePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memo_description.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit txt_imagePath;
        private DevExpress.XtraEditors.SimpleButton btn_file;
        private DevExpress.XtraEditors.MemoEdit memo_description;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton Btn_ok;
        private DevExpress.XtraEditors.SimpleButton Btn_cancel;
    }
}
