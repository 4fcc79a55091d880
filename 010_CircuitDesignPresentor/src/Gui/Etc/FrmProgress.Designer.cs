namespace CircuitDesignPresentor.Gui.Etc
{
    partial class FrmProgress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProgress));
            this.progressbarDtl = new DevExpress.XtraEditors.ProgressBarControl();
            this.lbTxt = new DevExpress.XtraEditors.LabelControl();
            this.progressbarMst = new DevExpress.XtraEditors.ProgressBarControl();
            this.lbTotal = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarDtl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarMst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressbarDtl
            // 
            resources.ApplyResources(this.progressbarDtl, "progressbarDtl");
            this.progressbarDtl.Name = "progressbarDtl";
            this.progressbarDtl.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressbarDtl.Properties.DisplayFormat.FormatString = "0\"%\"";
            this.progressbarDtl.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.progressbarDtl.Properties.ShowTitle = true;
            this.progressbarDtl.Properties.Step = 1;
            // 
            // lbTxt
            // 
            resources.ApplyResources(this.lbTxt, "lbTxt");
            this.lbTxt.Name = "lbTxt";
            // 
            // progressbarMst
            // 
            resources.ApplyResources(this.progressbarMst, "progressbarMst");
            this.progressbarMst.Name = "progressbarMst";
            this.progressbarMst.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressbarMst.Properties.DisplayFormat.FormatString = "0\"%\"";
            this.progressbarMst.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.progressbarMst.Properties.ShowTitle = true;
            this.progressbarMst.Properties.Step = 1;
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
            // FrmProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.progressbarMst);
            this.Controls.Add(this.lbTxt);
            this.Controls.Add(this.progressbarDtl);
            this.Name = "FrmProgress";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.progressbarDtl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressbarMst.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.ProgressBarControl progressbarDtl;
        private DevExpress.XtraEditors.LabelControl lbTxt;
        private DevExpress.XtraEditors.ProgressBarControl progressbarMst;
        private DevExpress.XtraEditors.LabelControl lbTotal;
        private DevExpress.XtraEditors.SimpleButton btnOk;
    }
}
