namespace ProjectSystem.UI
{
    partial class FrmProjectIO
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProjectIO));
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.AccessibleDescription = resources.GetString("progressBar.Properties.AccessibleDescription");
            this.progressBar.Properties.AccessibleName = resources.GetString("progressBar.Properties.AccessibleName");
            this.progressBar.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("progressBar.Properties.Appearance.FontSizeDelta")));
            this.progressBar.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressBar.Properties.Appearance.FontStyleDelta")));
            this.progressBar.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.Appearance.GradientMode")));
            this.progressBar.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.Appearance.Image")));
            this.progressBar.Properties.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("progressBar.Properties.AppearanceDisabled.FontSizeDelta")));
            this.progressBar.Properties.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressBar.Properties.AppearanceDisabled.FontStyleDelta")));
            this.progressBar.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.AppearanceDisabled.GradientMode")));
            this.progressBar.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.AppearanceDisabled.Image")));
            this.progressBar.Properties.AppearanceFocused.FontSizeDelta = ((int)(resources.GetObject("progressBar.Properties.AppearanceFocused.FontSizeDelta")));
            this.progressBar.Properties.AppearanceFocused.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressBar.Properties.AppearanceFocused.FontStyleDelta")));
            this.progressBar.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.AppearanceFocused.GradientMode")));
            this.progressBar.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.AppearanceFocused.Image")));
            this.progressBar.Properties.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("progressBar.Properties.AppearanceReadOnly.FontSizeDelta")));
            this.progressBar.Properties.AppearanceReadOnly.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressBar.Properties.AppearanceReadOnly.FontStyleDelta")));
            this.progressBar.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressBar.Properties.AppearanceReadOnly.GradientMode")));
            this.progressBar.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressBar.Properties.AppearanceReadOnly.Image")));
            this.progressBar.Properties.AutoHeight = ((bool)(resources.GetObject("progressBar.Properties.AutoHeight")));
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // FrmProjectIO
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmProjectIO";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.SimpleButton btnExport;
    }
}
