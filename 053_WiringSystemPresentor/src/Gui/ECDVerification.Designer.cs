namespace WiringSystem.Presentor.Gui
{
    partial class ECDVerification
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
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToXls = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ToPrnt = new DevExpress.XtraBars.BarButtonItem();
            this.btnSublist = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.MainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.ResultTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ResultControl = new DevExpress.XtraGrid.GridControl();
            this.ResultView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ECDTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ECDControl = new DevExpress.XtraGrid.GridControl();
            this.ECDView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.WireListTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.WireListControl = new DevExpress.XtraGrid.GridControl();
            this.WireListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).BeginInit();
            this.MainTabControl.SuspendLayout();
            this.ResultTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            this.ECDTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ECDControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ECDView)).BeginInit();
            this.WireListTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WireListControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireListView)).BeginInit();
            this.SuspendLayout();
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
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
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem,
            this.barButtonItem_ToXls,
            this.barButtonItem_ToPrnt,
            this.btnSublist});
            this.barManager.MainMenu = this.bar1;
            this.barManager.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Main menu";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSublist)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawBorder = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main menu";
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
            this.barButtonItem_ToXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToXls_ItemClick);
            // 
            // barButtonItem_ToPrnt
            // 
            this.barButtonItem_ToPrnt.Caption = "Print";
            this.barButtonItem_ToPrnt.Id = 4;
            this.barButtonItem_ToPrnt.Name = "barButtonItem_ToPrnt";
            this.barButtonItem_ToPrnt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToPrnt_ItemClick);
            // 
            // btnSublist
            // 
            this.btnSublist.Caption = "SubList";
            this.btnSublist.Id = 5;
            this.btnSublist.Name = "btnSublist";
            this.btnSublist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSublist_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1036, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 621);
            this.barDockControlBottom.Size = new System.Drawing.Size(1036, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 600);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1036, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 600);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTabControl.Location = new System.Drawing.Point(0, 21);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedTabPage = this.ResultTabPage;
            this.MainTabControl.Size = new System.Drawing.Size(1036, 600);
            this.MainTabControl.TabIndex = 6;
            this.MainTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.ResultTabPage,
            this.ECDTabPage,
            this.WireListTabPage});
            // 
            // ResultTabPage
            // 
            this.ResultTabPage.Controls.Add(this.ResultControl);
            this.ResultTabPage.Name = "ResultTabPage";
            this.ResultTabPage.Size = new System.Drawing.Size(1030, 571);
            this.ResultTabPage.Text = "비교 결과";
            // 
            // ResultControl
            // 
            this.ResultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResultControl.Location = new System.Drawing.Point(0, 0);
            this.ResultControl.MainView = this.ResultView;
            this.ResultControl.MenuManager = this.barManager;
            this.ResultControl.Name = "ResultControl";
            this.ResultControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit});
            this.ResultControl.Size = new System.Drawing.Size(1030, 571);
            this.ResultControl.TabIndex = 0;
            this.ResultControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ResultView});
            // 
            // ResultView
            // 
            this.ResultView.GridControl = this.ResultControl;
            this.ResultView.Name = "ResultView";
            this.ResultView.OptionsView.ColumnAutoWidth = false;
            this.ResultView.OptionsView.EnableAppearanceEvenRow = true;
            this.ResultView.OptionsView.ShowGroupPanel = false;
            this.ResultView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ResultView_CustomDrawCell);
            // 
            // repositoryItemTextEdit
            // 
            this.repositoryItemTextEdit.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.repositoryItemTextEdit.Appearance.Options.UseBackColor = true;
            this.repositoryItemTextEdit.AutoHeight = false;
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            // 
            // ECDTabPage
            // 
            this.ECDTabPage.Controls.Add(this.ECDControl);
            this.ECDTabPage.Name = "ECDTabPage";
            this.ECDTabPage.Size = new System.Drawing.Size(1030, 571);
            this.ECDTabPage.Text = "ECD";
            // 
            // ECDControl
            // 
            this.ECDControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ECDControl.Location = new System.Drawing.Point(0, 0);
            this.ECDControl.MainView = this.ECDView;
            this.ECDControl.MenuManager = this.barManager;
            this.ECDControl.Name = "ECDControl";
            this.ECDControl.Size = new System.Drawing.Size(1030, 571);
            this.ECDControl.TabIndex = 2;
            this.ECDControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ECDView});
            // 
            // ECDView
            // 
            this.ECDView.GridControl = this.ECDControl;
            this.ECDView.Name = "ECDView";
            this.ECDView.OptionsView.ColumnAutoWidth = false;
            this.ECDView.OptionsView.EnableAppearanceEvenRow = true;
            this.ECDView.OptionsView.ShowGroupPanel = false;
            // 
            // WireListTabPage
            // 
            this.WireListTabPage.Controls.Add(this.WireListControl);
            this.WireListTabPage.Name = "WireListTabPage";
            this.WireListTabPage.Size = new System.Drawing.Size(1030, 571);
            this.WireListTabPage.Text = "fenviVo WireList";
            // 
            // WireListControl
            // 
            this.WireListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WireListControl.Location = new System.Drawing.Point(0, 0);
            this.WireListControl.MainView = this.WireListView;
            this.WireListControl.MenuManager = this.barManager;
            this.WireListControl.Name = "WireListControl";
            this.WireListControl.Size = new System.Drawing.Size(1030, 571);
            this.WireListControl.TabIndex = 1;
            this.WireListControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WireListView});
            // 
            // WireListView
            // 
            this.WireListView.GridControl = this.WireListControl;
            this.WireListView.Name = "WireListView";
            this.WireListView.OptionsView.ColumnAutoWidth = false;
            this.WireListView.OptionsView.EnableAppearanceEvenRow = true;
            this.WireListView.OptionsView.ShowGroupPanel = false;
            // 
            // ECDVerification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1036, 621);
            this.Controls.Add(this.MainTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ECDVerification";
            this.Text = "ECD 검증";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).EndInit();
            this.MainTabControl.ResumeLayout(false);
            this.ResultTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ResultControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            this.ECDTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ECDControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ECDView)).EndInit();
            this.WireListTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WireListControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToXls;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToPrnt;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl MainTabControl;
        private DevExpress.XtraTab.XtraTabPage ResultTabPage;
        private DevExpress.XtraGrid.GridControl ResultControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ResultView;
        private DevExpress.XtraTab.XtraTabPage WireListTabPage;
        private DevExpress.XtraGrid.GridControl WireListControl;
        private DevExpress.XtraGrid.Views.Grid.GridView WireListView;
        private DevExpress.XtraTab.XtraTabPage ECDTabPage;
        private DevExpress.XtraGrid.GridControl ECDControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ECDView;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;
        private DevExpress.XtraBars.BarButtonItem btnSublist;
    }
}
