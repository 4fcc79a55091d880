namespace DialogUI
{
    partial class HarnessCodeSelectionFilterDialog
    {
        /// <summary>
        /// 필요한 디자이너 변수입니다.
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
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HarnessCodeSelectionFilterDialog));
            this.sbOk = new DevExpress.XtraEditors.SimpleButton();
            this.chk_btn_select_all = new DevExpress.XtraEditors.CheckButton();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridHarnessCodeFilter = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHarnessCodeFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // sbOk
            // 
            resources.ApplyResources(this.sbOk, "sbOk");
            this.sbOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbOk.Name = "sbOk";
            // 
            // chk_btn_select_all
            // 
            resources.ApplyResources(this.chk_btn_select_all, "chk_btn_select_all");
            this.chk_btn_select_all.Checked = true;
            this.chk_btn_select_all.Name = "chk_btn_select_all";
            this.chk_btn_select_all.CheckedChanged += new System.EventHandler(this.chk_btn_select_all_CheckedChanged);
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.gridHarnessCodeFilter);
            this.panelControl1.Name = "panelControl1";
            // 
            // gridHarnessCodeFilter
            // 
            resources.ApplyResources(this.gridHarnessCodeFilter, "gridHarnessCodeFilter");
            this.gridHarnessCodeFilter.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridHarnessCodeFilter.EmbeddedNavigator.AccessibleDescription");
            this.gridHarnessCodeFilter.EmbeddedNavigator.AccessibleName = resources.GetString("gridHarnessCodeFilter.EmbeddedNavigator.AccessibleName");
            this.gridHarnessCodeFilter.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.Anchor")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.BackgroundImage")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.ImeMode")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.MaximumSize")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.TextLocation")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.ToolTip = resources.GetString("gridHarnessCodeFilter.EmbeddedNavigator.ToolTip");
            this.gridHarnessCodeFilter.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridHarnessCodeFilter.EmbeddedNavigator.ToolTipIconType")));
            this.gridHarnessCodeFilter.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridHarnessCodeFilter.EmbeddedNavigator.ToolTipTitle");
            this.gridHarnessCodeFilter.MainView = this.gridView1;
            this.gridHarnessCodeFilter.Name = "gridHarnessCodeFilter";
            this.gridHarnessCodeFilter.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.GridControl = this.gridHarnessCodeFilter;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFind.ShowClearButton = false;
            this.gridView1.OptionsFind.ShowCloseButton = false;
            this.gridView1.OptionsFind.ShowFindButton = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // HarnessCodeSelectionFilterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.chk_btn_select_all);
            this.Controls.Add(this.sbOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "HarnessCodeSelectionFilterDialog";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHarnessCodeFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.SimpleButton sbOk;
        public DevExpress.XtraEditors.CheckButton chk_btn_select_all;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        public DevExpress.XtraGrid.GridControl gridHarnessCodeFilter;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
