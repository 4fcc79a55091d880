namespace WiringSystem.Presentor.Gui
{
    partial class CompareMFGDataForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareMFGDataForm));
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem_Export = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_toXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_toPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.BOMTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.BOMgridControl = new DevExpress.XtraGrid.GridControl();
            this.BOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SUBTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SUBgridControl = new DevExpress.XtraGrid.GridControl();
            this.SUBgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DWGTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.DWGcadControl = new ZenbeNex.CadControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.BOMTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).BeginInit();
            this.SUBTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).BeginInit();
            this.DWGTabPage.SuspendLayout();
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
            this.barSubItem_Export,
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_Export)});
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
            // barSubItem_Export
            // 
            this.barSubItem_Export.Caption = "Export";
            this.barSubItem_Export.Id = 2;
            this.barSubItem_Export.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_toXls),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_toPrint)});
            this.barSubItem_Export.Name = "barSubItem_Export";
            // 
            // barButtonItem_toXls
            // 
            this.barButtonItem_toXls.Caption = "Save File...";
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
            this.xtraTabControl.SelectedTabPage = this.BOMTabPage;
            this.xtraTabControl.Size = new System.Drawing.Size(1164, 611);
            this.xtraTabControl.TabIndex = 4;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.BOMTabPage,
            this.SUBTabPage,
            this.DWGTabPage});
            this.xtraTabControl.Selected += new DevExpress.XtraTab.TabPageEventHandler(this.xtraTabControl_Selected);
            // 
            // BOMTabPage
            // 
            this.BOMTabPage.Controls.Add(this.BOMgridControl);
            this.BOMTabPage.Name = "BOMTabPage";
            this.BOMTabPage.Size = new System.Drawing.Size(1158, 582);
            this.BOMTabPage.Text = "Usage 비교 결과";
            // 
            // BOMgridControl
            // 
            this.BOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BOMgridControl.Location = new System.Drawing.Point(0, 0);
            this.BOMgridControl.MainView = this.BOMgridView;
            this.BOMgridControl.MenuManager = this.barManager;
            this.BOMgridControl.Name = "BOMgridControl";
            this.BOMgridControl.Size = new System.Drawing.Size(1158, 582);
            this.BOMgridControl.TabIndex = 0;
            this.BOMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BOMgridView});
            // 
            // BOMgridView
            // 
            this.BOMgridView.GridControl = this.BOMgridControl;
            this.BOMgridView.Name = "BOMgridView";
            this.BOMgridView.OptionsView.ColumnAutoWidth = false;
            this.BOMgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.BOMgridView.OptionsView.ShowGroupPanel = false;
            // 
            // SUBTabPage
            // 
            this.SUBTabPage.Controls.Add(this.SUBgridControl);
            this.SUBTabPage.Name = "SUBTabPage";
            this.SUBTabPage.Size = new System.Drawing.Size(1158, 581);
            this.SUBTabPage.Text = "SubList 비교 결과";
            // 
            // SUBgridControl
            // 
            this.SUBgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SUBgridControl.Location = new System.Drawing.Point(0, 0);
            this.SUBgridControl.MainView = this.SUBgridView;
            this.SUBgridControl.MenuManager = this.barManager;
            this.SUBgridControl.Name = "SUBgridControl";
            this.SUBgridControl.Size = new System.Drawing.Size(1158, 581);
            this.SUBgridControl.TabIndex = 1;
            this.SUBgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SUBgridView});
            // 
            // SUBgridView
            // 
            this.SUBgridView.GridControl = this.SUBgridControl;
            this.SUBgridView.Name = "SUBgridView";
            this.SUBgridView.OptionsView.ColumnAutoWidth = false;
            this.SUBgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.SUBgridView.OptionsView.ShowGroupPanel = false;
            // 
            // DWGTabPage
            // 
            this.DWGTabPage.Controls.Add(this.DWGcadControl);
            this.DWGTabPage.Name = "DWGTabPage";
            this.DWGTabPage.Size = new System.Drawing.Size(1158, 581);
            this.DWGTabPage.Text = "도면 비교 결과";
            // 
            // DWGcadControl
            // 
            this.DWGcadControl.BackColor = System.Drawing.Color.Black;
            this.DWGcadControl.CanDrawHitTestBitmap = true;
            this.DWGcadControl.CrossHairColor = System.Drawing.Color.WhiteSmoke;
            this.DWGcadControl.CrossHairStyle = ZenbeNex.CrossHairStyle.Full;
            this.DWGcadControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DWGcadControl.Id = null;
            this.DWGcadControl.Location = new System.Drawing.Point(0, 0);
            this.DWGcadControl.Name = "DWGcadControl";
            this.DWGcadControl.Size = new System.Drawing.Size(1158, 581);
            this.DWGcadControl.SurfaceColor = System.Drawing.Color.Black;
            this.DWGcadControl.TabIndex = 0;
            // 
            // CompareMFGDataForm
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
            this.Name = "CompareMFGDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compare MFG data";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.BOMTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).EndInit();
            this.SUBTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).EndInit();
            this.DWGTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage BOMTabPage;
        private DevExpress.XtraTab.XtraTabPage SUBTabPage;
        private DevExpress.XtraGrid.GridControl BOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView BOMgridView;
        private DevExpress.XtraBars.BarSubItem barSubItem_Export;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_toXls;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_toPrint;
        private DevExpress.XtraGrid.GridControl SUBgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView SUBgridView;
        private DevExpress.XtraTab.XtraTabPage DWGTabPage;
        private ZenbeNex.CadControl DWGcadControl;
    }
}
