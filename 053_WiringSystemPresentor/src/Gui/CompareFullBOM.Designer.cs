namespace WiringSystem.Presentor.Gui
{
    partial class CompareFullBOM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareFullBOM));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.ExportbarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.ExcelbarButton = new DevExpress.XtraBars.BarButtonItem();
            this.PrintbarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.FullBOMTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.FullBOMgridControl = new DevExpress.XtraGrid.GridControl();
            this.FullBOMgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.TerminalTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.TerminalgridControl = new DevExpress.XtraGrid.GridControl();
            this.TerminalgridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.WireTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.WiregridControl = new DevExpress.XtraGrid.GridControl();
            this.WiregridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.FullBOMTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridView)).BeginInit();
            this.TerminalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalgridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalgridView)).BeginInit();
            this.WireTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WiregridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WiregridView)).BeginInit();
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
            this.ExportbarSubItem,
            this.ExcelbarButton,
            this.PrintbarButton});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportbarSubItem)});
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
            // ExportbarSubItem
            // 
            this.ExportbarSubItem.Caption = "Export";
            this.ExportbarSubItem.Id = 2;
            this.ExportbarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ExcelbarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PrintbarButton)});
            this.ExportbarSubItem.Name = "ExportbarSubItem";
            // 
            // ExcelbarButton
            // 
            this.ExcelbarButton.Caption = "to Excel";
            this.ExcelbarButton.Id = 3;
            this.ExcelbarButton.Name = "ExcelbarButton";
            this.ExcelbarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExcelbarButton_ItemClick);
            // 
            // PrintbarButton
            // 
            this.PrintbarButton.Caption = "Print";
            this.PrintbarButton.Id = 4;
            this.PrintbarButton.Name = "PrintbarButton";
            this.PrintbarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintbarButton_ItemClick);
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
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 737);
            this.barDockControlBottom.Size = new System.Drawing.Size(1164, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 716);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1164, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 716);
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 21);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.FullBOMTabPage;
            this.xtraTabControl.Size = new System.Drawing.Size(1164, 716);
            this.xtraTabControl.TabIndex = 5;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.FullBOMTabPage,
            this.TerminalTabPage,
            this.WireTabPage});
            // 
            // FullBOMTabPage
            // 
            this.FullBOMTabPage.Controls.Add(this.FullBOMgridControl);
            this.FullBOMTabPage.Name = "FullBOMTabPage";
            this.FullBOMTabPage.Size = new System.Drawing.Size(1158, 687);
            this.FullBOMTabPage.Text = "Full BOM 비교결과";
            // 
            // FullBOMgridControl
            // 
            this.FullBOMgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FullBOMgridControl.Location = new System.Drawing.Point(0, 0);
            this.FullBOMgridControl.MainView = this.FullBOMgridView;
            this.FullBOMgridControl.MenuManager = this.barManager;
            this.FullBOMgridControl.Name = "FullBOMgridControl";
            this.FullBOMgridControl.Size = new System.Drawing.Size(1158, 687);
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
            // TerminalTabPage
            // 
            this.TerminalTabPage.Controls.Add(this.TerminalgridControl);
            this.TerminalTabPage.Name = "TerminalTabPage";
            this.TerminalTabPage.Size = new System.Drawing.Size(1158, 686);
            this.TerminalTabPage.Text = "Terminal 비교 결과";
            // 
            // TerminalgridControl
            // 
            this.TerminalgridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TerminalgridControl.Location = new System.Drawing.Point(0, 0);
            this.TerminalgridControl.MainView = this.TerminalgridView;
            this.TerminalgridControl.MenuManager = this.barManager;
            this.TerminalgridControl.Name = "TerminalgridControl";
            this.TerminalgridControl.Size = new System.Drawing.Size(1158, 686);
            this.TerminalgridControl.TabIndex = 1;
            this.TerminalgridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.TerminalgridView});
            // 
            // TerminalgridView
            // 
            this.TerminalgridView.GridControl = this.TerminalgridControl;
            this.TerminalgridView.Name = "TerminalgridView";
            this.TerminalgridView.OptionsView.ColumnAutoWidth = false;
            this.TerminalgridView.OptionsView.EnableAppearanceEvenRow = true;
            this.TerminalgridView.OptionsView.ShowGroupPanel = false;
            // 
            // WireTabPage
            // 
            this.WireTabPage.Controls.Add(this.WiregridControl);
            this.WireTabPage.Name = "WireTabPage";
            this.WireTabPage.Size = new System.Drawing.Size(1158, 686);
            this.WireTabPage.Text = "Wire 비교결과";
            // 
            // WiregridControl
            // 
            this.WiregridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WiregridControl.Location = new System.Drawing.Point(0, 0);
            this.WiregridControl.MainView = this.WiregridView;
            this.WiregridControl.MenuManager = this.barManager;
            this.WiregridControl.Name = "WiregridControl";
            this.WiregridControl.Size = new System.Drawing.Size(1158, 686);
            this.WiregridControl.TabIndex = 2;
            this.WiregridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WiregridView});
            // 
            // WiregridView
            // 
            this.WiregridView.GridControl = this.WiregridControl;
            this.WiregridView.Name = "WiregridView";
            this.WiregridView.OptionsView.ColumnAutoWidth = false;
            this.WiregridView.OptionsView.EnableAppearanceEvenRow = true;
            this.WiregridView.OptionsView.ShowGroupPanel = false;
            // 
            // CompareFullBOM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 737);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CompareFullBOM";
            this.Text = "CompareFullBOM";
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.FullBOMTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FullBOMgridView)).EndInit();
            this.TerminalTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TerminalgridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalgridView)).EndInit();
            this.WireTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WiregridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WiregridView)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem ExportbarSubItem;
        private DevExpress.XtraBars.BarButtonItem ExcelbarButton;
        private DevExpress.XtraBars.BarButtonItem PrintbarButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage FullBOMTabPage;
        private DevExpress.XtraGrid.GridControl FullBOMgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView FullBOMgridView;
        private DevExpress.XtraTab.XtraTabPage TerminalTabPage;
        private DevExpress.XtraGrid.GridControl TerminalgridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView TerminalgridView;
        private DevExpress.XtraTab.XtraTabPage WireTabPage;
        private DevExpress.XtraGrid.GridControl WiregridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView WiregridView;
    }
}
