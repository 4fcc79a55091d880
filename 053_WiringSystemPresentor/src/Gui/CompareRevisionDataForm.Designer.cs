namespace WiringSystem.Presentor.Gui
{
    partial class CompareRevisionDataForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareRevisionDataForm));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ToPrnt = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.DWGTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.PartNumberTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.PTNgridControl = new DevExpress.XtraGrid.GridControl();
            this.PTNgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.WireListTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.WIREgridControl = new DevExpress.XtraGrid.GridControl();
            this.WIREgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DWGTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.DWGcadControl = new ZenbeNex.CadControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DWGTabControl)).BeginInit();
            this.DWGTabControl.SuspendLayout();
            this.PartNumberTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PTNgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PTNgridView)).BeginInit();
            this.WireListTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WIREgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WIREgridView)).BeginInit();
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
            this.barSubItem,
            this.barButtonItem_ToXls,
            this.barButtonItem_ToPrnt});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToXls),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToPrnt)});
            this.barSubItem.Name = "barSubItem";
            // 
            // barButtonItem_ToXls
            // 
            this.barButtonItem_ToXls.Caption = "Save File...";
            this.barButtonItem_ToXls.Id = 3;
            this.barButtonItem_ToXls.Name = "barButtonItem_ToXls";
            this.barButtonItem_ToXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportExcel_ItemClick);
            // 
            // barButtonItem_ToPrnt
            // 
            this.barButtonItem_ToPrnt.Caption = "Print";
            this.barButtonItem_ToPrnt.Id = 4;
            this.barButtonItem_ToPrnt.Name = "barButtonItem_ToPrnt";
            this.barButtonItem_ToPrnt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportPrint_ItemClick);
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
            // DWGTabControl
            // 
            this.DWGTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DWGTabControl.Location = new System.Drawing.Point(0, 21);
            this.DWGTabControl.Name = "DWGTabControl";
            this.DWGTabControl.SelectedTabPage = this.PartNumberTabPage;
            this.DWGTabControl.Size = new System.Drawing.Size(1164, 611);
            this.DWGTabControl.TabIndex = 5;
            this.DWGTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.PartNumberTabPage,
            this.WireListTabPage,
            this.DWGTabPage});
            this.DWGTabControl.Selected += new DevExpress.XtraTab.TabPageEventHandler(this.xtraTabControl_Selected);
            // 
            // PartNumberTabPage
            // 
            this.PartNumberTabPage.Controls.Add(this.PTNgridControl);
            this.PartNumberTabPage.Name = "PartNumberTabPage";
            this.PartNumberTabPage.Size = new System.Drawing.Size(1158, 582);
            this.PartNumberTabPage.Text = "PartNumber 비교 결과";
            // 
            // PTNgridControl
            // 
            this.PTNgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PTNgridControl.Location = new System.Drawing.Point(0, 0);
            this.PTNgridControl.MainView = this.PTNgridView;
            this.PTNgridControl.MenuManager = this.barManager;
            this.PTNgridControl.Name = "PTNgridControl";
            this.PTNgridControl.Size = new System.Drawing.Size(1158, 582);
            this.PTNgridControl.TabIndex = 0;
            this.PTNgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PTNgridView});
            // 
            // PTNgridView
            // 
            this.PTNgridView.GridControl = this.PTNgridControl;
            this.PTNgridView.Name = "PTNgridView";
            this.PTNgridView.OptionsView.ColumnAutoWidth = false;
            this.PTNgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.PTNgridView.OptionsView.ShowGroupPanel = false;
            this.PTNgridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.PTNgridView_RowCellStyle);
            // 
            // WireListTabPage
            // 
            this.WireListTabPage.Controls.Add(this.WIREgridControl);
            this.WireListTabPage.Name = "WireListTabPage";
            this.WireListTabPage.Size = new System.Drawing.Size(1158, 581);
            this.WireListTabPage.Text = "WireList 비교 결과";
            // 
            // WIREgridControl
            // 
            this.WIREgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WIREgridControl.Location = new System.Drawing.Point(0, 0);
            this.WIREgridControl.MainView = this.WIREgridView;
            this.WIREgridControl.MenuManager = this.barManager;
            this.WIREgridControl.Name = "WIREgridControl";
            this.WIREgridControl.Size = new System.Drawing.Size(1158, 581);
            this.WIREgridControl.TabIndex = 1;
            this.WIREgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WIREgridView});
            // 
            // WIREgridView
            // 
            this.WIREgridView.GridControl = this.WIREgridControl;
            this.WIREgridView.Name = "WIREgridView";
            this.WIREgridView.OptionsView.ColumnAutoWidth = false;
            this.WIREgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.WIREgridView.OptionsView.ShowGroupPanel = false;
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
            // CompareRevisionDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 632);
            this.Controls.Add(this.DWGTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CompareRevisionDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Compare Revision Data";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DWGTabControl)).EndInit();
            this.DWGTabControl.ResumeLayout(false);
            this.PartNumberTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PTNgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PTNgridView)).EndInit();
            this.WireListTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WIREgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WIREgridView)).EndInit();
            this.DWGTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToXls;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToPrnt;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl DWGTabControl;
        private DevExpress.XtraTab.XtraTabPage PartNumberTabPage;
        private DevExpress.XtraGrid.GridControl PTNgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView PTNgridView;
        private DevExpress.XtraTab.XtraTabPage WireListTabPage;
        private DevExpress.XtraGrid.GridControl WIREgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView WIREgridView;
        private DevExpress.XtraTab.XtraTabPage DWGTabPage;
        private ZenbeNex.CadControl DWGcadControl;
    }
}
