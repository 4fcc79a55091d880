namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute
{
    partial class FrmReportProgress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportProgress));
            this.progressbarSection = new DevExpress.XtraEditors.ProgressBarControl();
            this.lbTxt = new DevExpress.XtraEditors.LabelControl();
            this.progressbarOverall = new DevExpress.XtraEditors.ProgressBarControl();
            this.lbTotal = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarSection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarOverall.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressbarSection
            // 
            resources.ApplyResources(this.progressbarSection, "progressbarSection");
            this.progressbarSection.Name = "progressbarSection";
            this.progressbarSection.Properties.AccessibleDescription = resources.GetString("progressbarSection.Properties.AccessibleDescription");
            this.progressbarSection.Properties.AccessibleName = resources.GetString("progressbarSection.Properties.AccessibleName");
            this.progressbarSection.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("progressbarSection.Properties.Appearance.FontSizeDelta")));
            this.progressbarSection.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarSection.Properties.Appearance.FontStyleDelta")));
            this.progressbarSection.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarSection.Properties.Appearance.GradientMode")));
            this.progressbarSection.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressbarSection.Properties.Appearance.Image")));
            this.progressbarSection.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressbarSection.Properties.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("progressbarSection.Properties.AppearanceDisabled.FontSizeDelta")));
            this.progressbarSection.Properties.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarSection.Properties.AppearanceDisabled.FontStyleDelta")));
            this.progressbarSection.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarSection.Properties.AppearanceDisabled.GradientMode")));
            this.progressbarSection.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressbarSection.Properties.AppearanceDisabled.Image")));
            this.progressbarSection.Properties.AppearanceFocused.FontSizeDelta = ((int)(resources.GetObject("progressbarSection.Properties.AppearanceFocused.FontSizeDelta")));
            this.progressbarSection.Properties.AppearanceFocused.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarSection.Properties.AppearanceFocused.FontStyleDelta")));
            this.progressbarSection.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarSection.Properties.AppearanceFocused.GradientMode")));
            this.progressbarSection.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressbarSection.Properties.AppearanceFocused.Image")));
            this.progressbarSection.Properties.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("progressbarSection.Properties.AppearanceReadOnly.FontSizeDelta")));
            this.progressbarSection.Properties.AppearanceReadOnly.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarSection.Properties.AppearanceReadOnly.FontStyleDelta")));
            this.progressbarSection.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarSection.Properties.AppearanceReadOnly.GradientMode")));
            this.progressbarSection.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressbarSection.Properties.AppearanceReadOnly.Image")));
            this.progressbarSection.Properties.AutoHeight = ((bool)(resources.GetObject("progressbarSection.Properties.AutoHeight")));
            this.progressbarSection.Properties.DisplayFormat.FormatString = "0\"%\"";
            this.progressbarSection.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.progressbarSection.Properties.ShowTitle = true;
            this.progressbarSection.Properties.Step = 1;
            // 
            // lbTxt
            // 
            resources.ApplyResources(this.lbTxt, "lbTxt");
            this.lbTxt.Name = "lbTxt";
            // 
            // progressbarOverall
            // 
            resources.ApplyResources(this.progressbarOverall, "progressbarOverall");
            this.progressbarOverall.Name = "progressbarOverall";
            this.progressbarOverall.Properties.AccessibleDescription = resources.GetString("progressbarOverall.Properties.AccessibleDescription");
            this.progressbarOverall.Properties.AccessibleName = resources.GetString("progressbarOverall.Properties.AccessibleName");
            this.progressbarOverall.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("progressbarOverall.Properties.Appearance.FontSizeDelta")));
            this.progressbarOverall.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarOverall.Properties.Appearance.FontStyleDelta")));
            this.progressbarOverall.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarOverall.Properties.Appearance.GradientMode")));
            this.progressbarOverall.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressbarOverall.Properties.Appearance.Image")));
            this.progressbarOverall.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressbarOverall.Properties.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("progressbarOverall.Properties.AppearanceDisabled.FontSizeDelta")));
            this.progressbarOverall.Properties.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarOverall.Properties.AppearanceDisabled.FontStyleDelta")));
            this.progressbarOverall.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarOverall.Properties.AppearanceDisabled.GradientMode")));
            this.progressbarOverall.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("progressbarOverall.Properties.AppearanceDisabled.Image")));
            this.progressbarOverall.Properties.AppearanceFocused.FontSizeDelta = ((int)(resources.GetObject("progressbarOverall.Properties.AppearanceFocused.FontSizeDelta")));
            this.progressbarOverall.Properties.AppearanceFocused.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarOverall.Properties.AppearanceFocused.FontStyleDelta")));
            this.progressbarOverall.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarOverall.Properties.AppearanceFocused.GradientMode")));
            this.progressbarOverall.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("progressbarOverall.Properties.AppearanceFocused.Image")));
            this.progressbarOverall.Properties.AppearanceReadOnly.FontSizeDelta = ((int)(resources.GetObject("progressbarOverall.Properties.AppearanceReadOnly.FontSizeDelta")));
            this.progressbarOverall.Properties.AppearanceReadOnly.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("progressbarOverall.Properties.AppearanceReadOnly.FontStyleDelta")));
            this.progressbarOverall.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("progressbarOverall.Properties.AppearanceReadOnly.GradientMode")));
            this.progressbarOverall.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("progressbarOverall.Properties.AppearanceReadOnly.Image")));
            this.progressbarOverall.Properties.AutoHeight = ((bool)(resources.GetObject("progressbarOverall.Properties.AutoHeight")));
            this.progressbarOverall.Properties.DisplayFormat.FormatString = "0\"%\"";
            this.progressbarOverall.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.progressbarOverall.Properties.ShowTitle = true;
            this.progressbarOverall.Properties.Step = 1;
            // 
            // lbTotal
            // 
            resources.ApplyResources(this.lbTotal, "lbTotal");
            this.lbTotal.Name = "lbTotal";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            // 
            // FrmReportProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.progressbarOverall);
            this.Controls.Add(this.lbTxt);
            this.Controls.Add(this.progressbarSection);
            this.Name = "FrmReportProgress";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.progressbarSection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarOverall.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ProgressBarControl progressbarSection;
        private DevExpress.XtraEditors.LabelControl lbTxt;
        private DevExpress.XtraEditors.ProgressBarControl progressbarOverall;
        private DevExpress.XtraEditors.LabelControl lbTotal;
        private DevExpress.XtraEditors.SimpleButton btnOk;
    }
}
