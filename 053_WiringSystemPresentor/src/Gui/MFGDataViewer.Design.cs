/*
 * Lays out the viewer form: a top main-menu bar whose Export submenu holds an Excel button and a
 * Print button wired to the two export handlers, and a tab control that fills the rest of the
 * window. The tab control has five tabs, each holding one grid control with one grid view. Every
 * grid shares the bar manager as its menu manager and is set with column auto-width off, alternate
 * even-row appearance and no group panel. Columns are not declared here.
 */
namespace WiringSystem.Presentor.Gui
{
    partial class MFGDataViewer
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
            // The components container owns the bar manager created with it, so disposing it
            // releases the bar manager as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form call still runs when disposing is false or the container is null.
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MFGDataViewer));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barSubItem = new DevExpress.XtraBars.BarSubItem();
            this.barButtonExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.BOMTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.BOMgridControl = new DevExpress.XtraGrid.GridControl();
            this.BOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SUBTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.SUBgridControl = new DevExpress.XtraGrid.GridControl();
            this.SUBgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CSTTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.CSTgridControl = new DevExpress.XtraGrid.GridControl();
            this.CSTgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.MHTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.MHgridControl = new DevExpress.XtraGrid.GridControl();
            this.MHgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CIRTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.CIRgridControl = new DevExpress.XtraGrid.GridControl();
            this.CIRgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.BOMTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).BeginInit();
            this.SUBTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).BeginInit();
            this.CSTTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridView)).BeginInit();
            this.MHTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MHgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MHgridView)).BeginInit();
            this.CIRTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CIRgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CIRgridView)).BeginInit();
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
            this.barButtonItem,
            this.barSubItem,
            this.barButtonExcel,
            this.barButtonPrint});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 6;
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
            this.barMenu.OptionsBar.AutoPopupMode = ((DevExpress.XtraBars.BarAutoPopupMode)((DevExpress.XtraBars.BarAutoPopupMode.MenuDrop | DevExpress.XtraBars.BarAutoPopupMode.MenuAlwaysVertical)));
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPrint)});
            this.barSubItem.Name = "barSubItem";
            // 
            // barButtonExcel
            // 
            this.barButtonExcel.Caption = "to Excel";
            this.barButtonExcel.Id = 3;
            this.barButtonExcel.Name = "barButtonExcel";
            this.barButtonExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportExcel_ItemClick);
            // 
            // barButtonPrint
            // 
            this.barButtonPrint.Caption = "Print";
            this.barButtonPrint.Id = 4;
            this.barButtonPrint.Name = "barButtonPrint";
            this.barButtonPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportPrint_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1154, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 632);
            this.barDockControlBottom.Size = new System.Drawing.Size(1154, 0);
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
            this.barDockControlRight.Location = new System.Drawing.Point(1154, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 611);
            // 
            // barButtonItem
            // 
            this.barButtonItem.Caption = "Export";
            this.barButtonItem.Id = 0;
            this.barButtonItem.Name = "barButtonItem";
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 21);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.BOMTabPage;
            this.xtraTabControl.Size = new System.Drawing.Size(1154, 611);
            this.xtraTabControl.TabIndex = 4;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.BOMTabPage,
            this.SUBTabPage,
            this.CSTTabPage,
            this.MHTabPage,
            this.CIRTabPage});
            // 
            // BOMTabPage
            // 
            this.BOMTabPage.Controls.Add(this.BOMgridControl);
            this.BOMTabPage.Name = "BOMTabPage";
            this.BOMTabPage.Size = new System.Drawing.Size(1148, 582);
            this.BOMTabPage.Text = "Usage";
            // 
            // BOMgridControl
            // 
            this.BOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BOMgridControl.Location = new System.Drawing.Point(0, 0);
            this.BOMgridControl.MainView = this.BOMgridView;
            this.BOMgridControl.MenuManager = this.barManager;
            this.BOMgridControl.Name = "BOMgridControl";
            this.BOMgridControl.Size = new System.Drawing.Size(1148, 582);
            this.BOMgridControl.TabIndex = 0;
            this.BOMgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BOMgridView});
            // 
            // BOMgridView
            // 
            this.BOMgridView.GridControl = this.BOMgridControl;
            this.BOMgridView.Name = "BOMgridView";
            this.BOMgridView.OptionsPrint.AutoWidth = false;
            this.BOMgridView.OptionsView.ColumnAutoWidth = false;
            this.BOMgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.BOMgridView.OptionsView.ShowGroupPanel = false;
            // 
            // SUBTabPage
            // 
            this.SUBTabPage.Controls.Add(this.SUBgridControl);
            this.SUBTabPage.Name = "SUBTabPage";
            this.SUBTabPage.Size = new System.Drawing.Size(1148, 582);
            this.SUBTabPage.Text = "SubList";
            // 
            // SUBgridControl
            // 
            this.SUBgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SUBgridControl.Location = new System.Drawing.Point(0, 0);
            this.SUBgridControl.MainView = this.SUBgridView;
            this.SUBgridControl.MenuManager = this.barManager;
            this.SUBgridControl.Name = "SUBgridControl";
            this.SUBgridControl.Size = new System.Drawing.Size(1148, 582);
            this.SUBgridControl.TabIndex = 1;
            this.SUBgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SUBgridView});
            // 
            // SUBgridView
            // 
            this.SUBgridView.GridControl = this.SUBgridControl;
            this.SUBgridView.Name = "SUBgridView";
            this.SUBgridView.OptionsPrint.AutoWidth = false;
            this.SUBgridView.OptionsView.ColumnAutoWidth = false;
            this.SUBgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.SUBgridView.OptionsView.ShowGroupPanel = false;
            // 
            // CSTTabPage
            // 
            this.CSTTabPage.Controls.Add(this.CSTgridControl);
            this.CSTTabPage.Name = "CSTTabPage";
            this.CSTTabPage.Size = new System.Drawing.Size(1148, 582);
            this.CSTTabPage.Text = "CST Data";
            // 
            // CSTgridControl
            // 
            this.CSTgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CSTgridControl.Location = new System.Drawing.Point(0, 0);
            this.CSTgridControl.MainView = this.CSTgridView;
            this.CSTgridControl.MenuManager = this.barManager;
            this.CSTgridControl.Name = "CSTgridControl";
            this.CSTgridControl.Size = new System.Drawing.Size(1148, 582);
            this.CSTgridControl.TabIndex = 2;
            this.CSTgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CSTgridView});
            // 
            // CSTgridView
            // 
            this.CSTgridView.GridControl = this.CSTgridControl;
            this.CSTgridView.Name = "CSTgridView";
            this.CSTgridView.OptionsPrint.AutoWidth = false;
            this.CSTgridView.OptionsView.ColumnAutoWidth = false;
            this.CSTgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.CSTgridView.OptionsView.ShowGroupPanel = false;
            // 
            // MHTabPage
            // 
            this.MHTabPage.Controls.Add(this.MHgridControl);
            this.MHTabPage.Name = "MHTabPage";
            this.MHTabPage.Size = new System.Drawing.Size(1148, 582);
            this.MHTabPage.Text = "M/H Data";
            // 
            // MHgridControl
            // 
            this.MHgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MHgridControl.Location = new System.Drawing.Point(0, 0);
            this.MHgridControl.MainView = this.MHgridView;
            this.MHgridControl.MenuManager = this.barManager;
            this.MHgridControl.Name = "MHgridControl";
            this.MHgridControl.Size = new System.Drawing.Size(1148, 582);
            this.MHgridControl.TabIndex = 2;
            this.MHgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MHgridView});
            // 
            // MHgridView
            // 
            this.MHgridView.GridControl = this.MHgridControl;
            this.MHgridView.Name = "MHgridView";
            this.MHgridView.OptionsPrint.AutoWidth = false;
            this.MHgridView.OptionsView.ColumnAutoWidth = false;
            this.MHgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.MHgridView.OptionsView.ShowGroupPanel = false;
            // 
            // CIRTabPage
            // 
            this.CIRTabPage.Controls.Add(this.CIRgridControl);
            this.CIRTabPage.Name = "CIRTabPage";
            this.CIRTabPage.Size = new System.Drawing.Size(1148, 582);
            this.CIRTabPage.Text = "Circuit BOM";
            // 
            // CIRgridControl
            // 
            this.CIRgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CIRgridControl.Location = new System.Drawing.Point(0, 0);
            this.CIRgridControl.MainView = this.CIRgridView;
            this.CIRgridControl.MenuManager = this.barManager;
            this.CIRgridControl.Name = "CIRgridControl";
            this.CIRgridControl.Size = new System.Drawing.Size(1148, 582);
            this.CIRgridControl.TabIndex = 2;
            this.CIRgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.CIRgridView});
            // 
            // CIRgridView
            // 
            this.CIRgridView.GridControl = this.CIRgridControl;
            this.CIRgridView.Name = "CIRgridView";
            this.CIRgridView.OptionsPrint.AutoWidth = false;
            this.CIRgridView.OptionsView.ColumnAutoWidth = false;
            this.CIRgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.CIRgridView.OptionsView.ShowGroupPanel = false;
            // 
            // MFGDataViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1154, 632);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MFGDataViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MFG data Viewer";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.BOMTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BOMgridView)).EndInit();
            this.SUBTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SUBgridView)).EndInit();
            this.CSTTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CSTgridView)).EndInit();
            this.MHTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MHgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MHgridView)).EndInit();
            this.CIRTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CIRgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CIRgridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The bar manager docks the menu bar through the four dock controls and serves as menu
        /// manager for all five grids.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage BOMTabPage;
        private DevExpress.XtraTab.XtraTabPage SUBTabPage;
        private DevExpress.XtraGrid.GridControl BOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView BOMgridView;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonPrint;
        private DevExpress.XtraGrid.GridControl SUBgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView SUBgridView;
        private DevExpress.XtraTab.XtraTabPage CSTTabPage;
        private DevExpress.XtraGrid.GridControl CSTgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView CSTgridView;
        private DevExpress.XtraTab.XtraTabPage MHTabPage;
        private DevExpress.XtraGrid.GridControl MHgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView MHgridView;
        private DevExpress.XtraTab.XtraTabPage CIRTabPage;
        private DevExpress.XtraGrid.GridControl CIRgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView CIRgridView;

    }
}
