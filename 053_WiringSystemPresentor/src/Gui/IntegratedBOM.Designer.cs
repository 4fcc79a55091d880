namespace WiringSystem.Presentor.Gui
{
    partial class IntegratedBOM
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegratedBOM));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_toXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_toPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.FullBOMTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.FullBOMgridControl = new DevExpress.XtraGrid.GridControl();
            this.FullBOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.FullSUBTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.FullSUBgridControl = new DevExpress.XtraGrid.GridControl();
            this.FullSUBgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.MatrixBOMTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.MatrixBOMgridControl = new DevExpress.XtraGrid.GridControl();
            this.MatrixBOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.HeatTubeTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.HeatTubegridControl = new DevExpress.XtraGrid.GridControl();
            this.HeatTubegridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.FullBOMTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridView)).BeginInit();
            this.FullSUBTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FullSUBgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullSUBgridView)).BeginInit();
            this.MatrixBOMTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MatrixBOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatrixBOMgridView)).BeginInit();
            this.HeatTubeTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeatTubegridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeatTubegridView)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem,
            this.barButtonItem_toXls,
            this.barButtonItem_toPrint});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 5;
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem)});
            this.barMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMenu.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.barMenu.OptionsBar.DisableClose = true;
            this.barMenu.OptionsBar.DisableCustomization = true;
            this.barMenu.OptionsBar.DrawBorder = false;
            this.barMenu.OptionsBar.DrawDragBorder = false;
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barSubItem
            // 
            this.barSubItem.Caption = "Export";
            this.barSubItem.Id = 2;
            this.barSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_toXls),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_toPrint)});
            this.barSubItem.Name = "barSubItem";
            // 
            // barButtonItem_toXls
            // 
            this.barButtonItem_toXls.Caption = "to Excel";
            this.barButtonItem_toXls.Id = 3;
            this.barButtonItem_toXls.Name = "barButtonItem_toXls";
            this.barButtonItem_toXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportExcel_ItemClick);
            // 
            // barButtonItem_toPrint
            // 
            this.barButtonItem_toPrint.Caption = "Print";
            this.barButtonItem_toPrint.Id = 4;
            this.barButtonItem_toPrint.Name = "barButtonItem_toPrint";
            this.barButtonItem_toPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportPrint_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1164, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 632);
            this.barDockControlBottom.Size = new System.Drawing.Size(1164, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 611);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1164, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 611);
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 21);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.FullBOMTabPage;
            this.xtraTabControl.Size = new System.Drawing.Size(1164, 611);
            this.xtraTabControl.TabIndex = 6;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.FullBOMTabPage,
            this.FullSUBTabPage,
            this.MatrixBOMTabPage,
            this.HeatTubeTabPage,
            this.xtraTabPage1});
            this.xtraTabControl.Selected += new DevExpress.XtraTab.TabPageEventHandler(this.xtraTabControl_Selected);
            // 
            // FullBOMTabPage
            // 
            this.FullBOMTabPage.Controls.Add(this.FullBOMgridControl);
            this.FullBOMTabPage.Name = "FullBOMTabPage";
            this.FullBOMTabPage.Size = new System.Drawing.Size(1158, 582);
            this.FullBOMTabPage.Text = "Full BOM";
            // 
            // FullBOMgridControl
            // 
            this.FullBOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FullBOMgridControl.Location = new System.Drawing.Point(0, 0);
            this.FullBOMgridControl.MainView = this.FullBOMgridView;
            this.FullBOMgridControl.MenuManager = this.barManager;
            this.FullBOMgridControl.Name = "FullBOMgridControl";
            this.FullBOMgridControl.Size = new System.Drawing.Size(1158, 582);
            this.FullBOMgridControl.TabIndex = 0;
            this.FullBOMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FullBOMgridView});
            // 
            // FullBOMgridView
            // 
            this.FullBOMgridView.GridControl = this.FullBOMgridControl;
            this.FullBOMgridView.Name = "FullBOMgridView";
            this.FullBOMgridView.OptionsView.ColumnAutoWidth = false;
            this.FullBOMgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.FullBOMgridView.OptionsView.ShowGroupPanel = false;
            // 
            // FullSUBTabPage
            // 
            this.FullSUBTabPage.Controls.Add(this.FullSUBgridControl);
            this.FullSUBTabPage.Name = "FullSUBTabPage";
            this.FullSUBTabPage.Size = new System.Drawing.Size(1158, 582);
            this.FullSUBTabPage.Text = "Full SUB";
            // 
            // FullSUBgridControl
            // 
            this.FullSUBgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FullSUBgridControl.Location = new System.Drawing.Point(0, 0);
            this.FullSUBgridControl.MainView = this.FullSUBgridView;
            this.FullSUBgridControl.MenuManager = this.barManager;
            this.FullSUBgridControl.Name = "FullSUBgridControl";
            this.FullSUBgridControl.Size = new System.Drawing.Size(1158, 582);
            this.FullSUBgridControl.TabIndex = 1;
            this.FullSUBgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FullSUBgridView});
            // 
            // FullSUBgridView
            // 
            this.FullSUBgridView.GridControl = this.FullSUBgridControl;
            this.FullSUBgridView.Name = "FullSUBgridView";
            this.FullSUBgridView.OptionsView.ColumnAutoWidth = false;
            this.FullSUBgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.FullSUBgridView.OptionsView.ShowGroupPanel = false;
            // 
            // MatrixBOMTabPage
            // 
            this.MatrixBOMTabPage.Controls.Add(this.MatrixBOMgridControl);
            this.MatrixBOMTabPage.Name = "MatrixBOMTabPage";
            this.MatrixBOMTabPage.Size = new System.Drawing.Size(1158, 582);
            this.MatrixBOMTabPage.Text = "Matrix BOM";
            // 
            // MatrixBOMgridControl
            // 
            this.MatrixBOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MatrixBOMgridControl.Location = new System.Drawing.Point(0, 0);
            this.MatrixBOMgridControl.MainView = this.MatrixBOMgridView;
            this.MatrixBOMgridControl.MenuManager = this.barManager;
            this.MatrixBOMgridControl.Name = "MatrixBOMgridControl";
            this.MatrixBOMgridControl.Size = new System.Drawing.Size(1158, 582);
            this.MatrixBOMgridControl.TabIndex = 1;
            this.MatrixBOMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MatrixBOMgridView});
            // 
            // MatrixBOMgridView
            // 
            this.MatrixBOMgridView.GridControl = this.MatrixBOMgridControl;
            this.MatrixBOMgridView.Name = "MatrixBOMgridView";
            this.MatrixBOMgridView.OptionsView.ColumnAutoWidth = false;
            this.MatrixBOMgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.MatrixBOMgridView.OptionsView.ShowGroupPanel = false;
            // 
            // HeatTubeTabPage
            // 
            this.HeatTubeTabPage.Controls.Add(this.HeatTubegridControl);
            this.HeatTubeTabPage.Name = "HeatTubeTabPage";
            this.HeatTubeTabPage.Size = new System.Drawing.Size(1158, 582);
            this.HeatTubeTabPage.Text = "Heat Tube List";
            // 
            // HeatTubegridControl
            // 
            this.HeatTubegridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HeatTubegridControl.Location = new System.Drawing.Point(0, 0);
            this.HeatTubegridControl.MainView = this.HeatTubegridView;
            this.HeatTubegridControl.MenuManager = this.barManager;
            this.HeatTubegridControl.Name = "HeatTubegridControl";
            this.HeatTubegridControl.Size = new System.Drawing.Size(1158, 582);
            this.HeatTubegridControl.TabIndex = 2;
            this.HeatTubegridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.HeatTubegridView});
            // 
            // HeatTubegridView
            // 
            this.HeatTubegridView.GridControl = this.HeatTubegridControl;
            this.HeatTubegridView.Name = "HeatTubegridView";
            this.HeatTubegridView.OptionsView.ColumnAutoWidth = false;
            this.HeatTubegridView.OptionsView.EnableAppearanceEvenRow = true;
            this.HeatTubegridView.OptionsView.ShowGroupPanel = false;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.PageVisible = false;
            this.xtraTabPage1.Size = new System.Drawing.Size(1158, 582);
            this.xtraTabPage1.Text = "Full BOM with Item";
            // 
            // IntegratedBOM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 632);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IntegratedBOM";
            this.Text = "IntegratedBOM";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.FullBOMTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridView)).EndInit();
            this.FullSUBTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FullSUBgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullSUBgridView)).EndInit();
            this.MatrixBOMTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MatrixBOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MatrixBOMgridView)).EndInit();
            this.HeatTubeTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HeatTubegridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeatTubegridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_toXls;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_toPrint;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage FullBOMTabPage;
        private DevExpress.XtraGrid.GridControl FullBOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView FullBOMgridView;
        private DevExpress.XtraTab.XtraTabPage MatrixBOMTabPage;
        private DevExpress.XtraGrid.GridControl MatrixBOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView MatrixBOMgridView;
        private DevExpress.XtraTab.XtraTabPage HeatTubeTabPage;
        private DevExpress.XtraGrid.GridControl HeatTubegridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView HeatTubegridView;
        private DevExpress.XtraTab.XtraTabPage FullSUBTabPage;
        private DevExpress.XtraGrid.GridControl FullSUBgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView FullSUBgridView;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
    }
}
