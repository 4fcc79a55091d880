namespace WiringSystem.Presentor.Gui
{
    partial class PnlFullBom
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer _components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            Full = new DevExpress.XtraTab.XtraTabPage();
            FullBOMgridControl = new DevExpress.XtraGrid.GridControl();
            FullBOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl)).BeginInit();
            xtraTabControl.SuspendLayout();
            Full.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(FullBOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(FullBOMgridView)).BeginInit();
            SuspendLayout();
            // 
            // xtraTabControl
            // 
            xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl.Location = new System.Drawing.Point(0, 0);
            xtraTabControl.Name = "xtraTabControl";
            xtraTabControl.SelectedTabPage = Full;
            xtraTabControl.Size = new System.Drawing.Size(1120, 657);
            xtraTabControl.TabIndex = 7;
            xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { Full });
            // 
            // Full
            // 
            Full.Controls.Add(FullBOMgridControl);
            Full.Name = "Full";
            Full.Size = new System.Drawing.Size(1114, 628);
            Full.Text = "Full";
            // 
            // FullBOMgridControl
            // 
            FullBOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            FullBOMgridControl.Location = new System.Drawing.Point(0, 0);
            FullBOMgridControl.MainView = FullBOMgridView;
            FullBOMgridControl.Name = "FullBOMgridControl";
            FullBOMgridControl.Size = new System.Drawing.Size(1114, 628);
            FullBOMgridControl.TabIndex = 1;
            FullBOMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { FullBOMgridView });
            // 
            // FullBOMgridView
            // 
            FullBOMgridView.GridControl = FullBOMgridControl;
            FullBOMgridView.Name = "FullBOMgridView";
            FullBOMgridView.OptionsView.ColumnAutoWidth = false;
            FullBOMgridView.OptionsView.ShowGroupPanel = false;
            // 
            // PnlFullBom
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(xtraTabControl);
            Name = "PnlFullBom";
            Size = new System.Drawing.Size(1120, 657);
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl)).EndInit();
            xtraTabControl.ResumeLayout(false);
            Full.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(FullBOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(FullBOMgridView)).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage Full;
        private DevExpress.XtraGrid.GridControl FullBOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView FullBOMgridView;

    }
}
