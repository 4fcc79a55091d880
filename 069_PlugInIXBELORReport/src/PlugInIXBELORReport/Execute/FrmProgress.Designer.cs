namespace PlugInIXBELORReport.Execute
{
    partial class FrmProgress
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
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



        #region Fields

        private CircuitDesignPackage.Report.ReportInfo _ri = null;
        private System.Diagnostics.Stopwatch _sw;
        private System.ComponentModel.BackgroundWorker _bw;
        private CircuitDesignPackage.Document.IApp _app;

        private string _reportType = null;
        private string _NotExistDataReport = null;
        private Localization.MenuLocalizer _lcz = null;

        #endregion

        #region Properties
        public System.Collections.Generic.List<CircuitDesignPackage.Report.AboveReport> _reports
        {
            get { return av; }
            set { av = value; }
        }
        private System.Collections.Generic.List<CircuitDesignPackage.Report.AboveReport> av = null;


        #endregion

    }
}
