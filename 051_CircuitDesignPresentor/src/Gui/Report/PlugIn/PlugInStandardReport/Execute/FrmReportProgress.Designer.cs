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

        #region Windows Form Designer generated code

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
            this.progressbarSection.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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
            this.progressbarOverall.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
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

        #endregion

        private DevExpress.XtraEditors.ProgressBarControl progressbarSection;
        private DevExpress.XtraEditors.LabelControl lbTxt;
        private DevExpress.XtraEditors.ProgressBarControl progressbarOverall;
        private DevExpress.XtraEditors.LabelControl lbTotal;
        private DevExpress.XtraEditors.SimpleButton btnOk;
    }
}
