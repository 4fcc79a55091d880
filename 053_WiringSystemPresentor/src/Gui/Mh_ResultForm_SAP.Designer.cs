namespace WiringSystem.Presentor.Gui
{
    partial class Mh_ResultForm_SAP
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
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageHome = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlHome = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewHome = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.xtraTabPageStandardTime = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlST = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewST = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageHome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewHome)).BeginInit();
            this.xtraTabPageStandardTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewST)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageHome;
            this.xtraTabControl.Size = new System.Drawing.Size(800, 450);
            this.xtraTabControl.TabIndex = 7;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageHome,
            this.xtraTabPageStandardTime});
            // 
            // xtraTabPageHome
            // 
            this.xtraTabPageHome.Controls.Add(this.gridControlHome);
            this.xtraTabPageHome.Name = "xtraTabPageHome";
            this.xtraTabPageHome.Size = new System.Drawing.Size(794, 421);
            this.xtraTabPageHome.Text = "작업조건";
            // 
            // gridControlHome
            // 
            this.gridControlHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlHome.Location = new System.Drawing.Point(0, 0);
            this.gridControlHome.MainView = this.bandedGridViewHome;
            this.gridControlHome.Name = "gridControlHome";
            this.gridControlHome.Size = new System.Drawing.Size(794, 421);
            this.gridControlHome.TabIndex = 2;
            this.gridControlHome.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewHome});
            // 
            // bandedGridViewHome
            // 
            this.bandedGridViewHome.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridViewHome.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridViewHome.Appearance.HeaderPanel.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.None;
            this.bandedGridViewHome.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.bandedGridViewHome.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridViewHome.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridViewHome.Appearance.ViewCaption.Options.UseTextOptions = true;
            this.bandedGridViewHome.Appearance.ViewCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridViewHome.GridControl = this.gridControlHome;
            this.bandedGridViewHome.Name = "bandedGridViewHome";
            this.bandedGridViewHome.OptionsPrint.AutoWidth = false;
            this.bandedGridViewHome.OptionsView.AllowHtmlDrawHeaders = true;
            this.bandedGridViewHome.OptionsView.ColumnAutoWidth = false;
            this.bandedGridViewHome.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridViewHome.OptionsView.RowAutoHeight = true;
            this.bandedGridViewHome.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.bandedGridViewHome.OptionsView.ShowGroupPanel = false;
            this.bandedGridViewHome.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridViewHome.OptionsView.ShowIndicator = false;
            this.bandedGridViewHome.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // xtraTabPageStandardTime
            // 
            this.xtraTabPageStandardTime.Controls.Add(this.gridControlST);
            this.xtraTabPageStandardTime.Name = "xtraTabPageStandardTime";
            this.xtraTabPageStandardTime.Size = new System.Drawing.Size(794, 421);
            this.xtraTabPageStandardTime.Text = "표준시간";
            // 
            // gridControlST
            // 
            this.gridControlST.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlST.Location = new System.Drawing.Point(0, 0);
            this.gridControlST.MainView = this.bandedGridViewST;
            this.gridControlST.Name = "gridControlST";
            this.gridControlST.Size = new System.Drawing.Size(794, 421);
            this.gridControlST.TabIndex = 3;
            this.gridControlST.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewST});
            // 
            // bandedGridViewST
            // 
            this.bandedGridViewST.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridViewST.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridViewST.Appearance.HeaderPanel.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.None;
            this.bandedGridViewST.Appearance.HeaderPanel.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.bandedGridViewST.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridViewST.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridViewST.Appearance.ViewCaption.Options.UseTextOptions = true;
            this.bandedGridViewST.Appearance.ViewCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridViewST.GridControl = this.gridControlST;
            this.bandedGridViewST.Name = "bandedGridViewST";
            this.bandedGridViewST.OptionsPrint.AutoWidth = false;
            this.bandedGridViewST.OptionsView.AllowCellMerge = true;
            this.bandedGridViewST.OptionsView.AllowHtmlDrawHeaders = true;
            this.bandedGridViewST.OptionsView.ColumnAutoWidth = false;
            this.bandedGridViewST.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridViewST.OptionsView.RowAutoHeight = true;
            this.bandedGridViewST.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.bandedGridViewST.OptionsView.ShowGroupPanel = false;
            this.bandedGridViewST.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridViewST.OptionsView.ShowIndicator = false;
            this.bandedGridViewST.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // Mh_ResultForm_SAP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.xtraTabControl);
            this.Name = "Mh_ResultForm_SAP";
            this.Text = "Mh_ResultForm_SAP";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageHome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlHome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewHome)).EndInit();
            this.xtraTabPageStandardTime.ResumeLayout(false);
            this.xtraTabPageStandardTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewST)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHome;
        public DevExpress.XtraGrid.GridControl gridControlHome;
        public DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewHome;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageStandardTime;
        public DevExpress.XtraGrid.GridControl gridControlST;
        public DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewST;
    }
}
