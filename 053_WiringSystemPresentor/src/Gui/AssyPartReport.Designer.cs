namespace WiringSystem.Presentor.Gui
{
    partial class AssyPartReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageConnector = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlConnector = new DevExpress.XtraGrid.GridControl();
            this.bandedGridViewConnector = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.TabPageClip = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlClip = new DevExpress.XtraGrid.GridControl();
            this.gridViewClip = new DevExpress.XtraGrid.Views.Grid.GridView();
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
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.TabPageConnector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConnector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewConnector)).BeginInit();
            this.TabPageClip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlClip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 21);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.TabPageConnector;
            this.xtraTabControl.Size = new System.Drawing.Size(813, 557);
            this.xtraTabControl.TabIndex = 5;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageConnector,
            this.TabPageClip});
            // 
            // TabPageConnector
            // 
            this.TabPageConnector.Controls.Add(this.gridControlConnector);
            this.TabPageConnector.Name = "TabPageConnector";
            this.TabPageConnector.Size = new System.Drawing.Size(807, 528);
            this.TabPageConnector.Text = "Connector";
            // 
            // gridControlConnector
            // 
            this.gridControlConnector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlConnector.Location = new System.Drawing.Point(0, 0);
            this.gridControlConnector.MainView = this.bandedGridViewConnector;
            this.gridControlConnector.Name = "gridControlConnector";
            this.gridControlConnector.Size = new System.Drawing.Size(807, 528);
            this.gridControlConnector.TabIndex = 0;
            this.gridControlConnector.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridViewConnector});
            // 
            // bandedGridViewConnector
            // 
            this.bandedGridViewConnector.GridControl = this.gridControlConnector;
            this.bandedGridViewConnector.Name = "bandedGridViewConnector";
            this.bandedGridViewConnector.OptionsPrint.AutoWidth = false;
            this.bandedGridViewConnector.OptionsView.AllowCellMerge = true;
            this.bandedGridViewConnector.OptionsView.ColumnAutoWidth = false;
            this.bandedGridViewConnector.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridViewConnector.OptionsView.ShowGroupPanel = false;
            this.bandedGridViewConnector.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridViewConnector.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.bandedGridViewConnector.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.bandedGridViewConnector_CellMerge);
            // 
            // TabPageClip
            // 
            this.TabPageClip.Controls.Add(this.gridControlClip);
            this.TabPageClip.Name = "TabPageClip";
            this.TabPageClip.Size = new System.Drawing.Size(807, 528);
            this.TabPageClip.Text = "Clip/Band cable";
            // 
            // gridControlClip
            // 
            this.gridControlClip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlClip.Location = new System.Drawing.Point(0, 0);
            this.gridControlClip.MainView = this.gridViewClip;
            this.gridControlClip.Name = "gridControlClip";
            this.gridControlClip.Size = new System.Drawing.Size(807, 528);
            this.gridControlClip.TabIndex = 1;
            this.gridControlClip.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewClip});
            // 
            // gridViewClip
            // 
            this.gridViewClip.GridControl = this.gridControlClip;
            this.gridViewClip.Name = "gridViewClip";
            this.gridViewClip.OptionsPrint.AutoWidth = false;
            this.gridViewClip.OptionsView.ColumnAutoWidth = false;
            this.gridViewClip.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewClip.OptionsView.ShowGroupPanel = false;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPrint)});
            this.barSubItem.Name = "barSubItem";
            // 
            // barButtonExcel
            // 
            this.barButtonExcel.Caption = "to Excel";
            this.barButtonExcel.Id = 3;
            this.barButtonExcel.Name = "barButtonExcel";
            this.barButtonExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExcel_ItemClick);
            // 
            // barButtonPrint
            // 
            this.barButtonPrint.Caption = "Print";
            this.barButtonPrint.Id = 4;
            this.barButtonPrint.Name = "barButtonPrint";
            this.barButtonPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPrint_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(813, 21);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 578);
            this.barDockControlBottom.Size = new System.Drawing.Size(813, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 21);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 557);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(813, 21);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 557);
            // 
            // barButtonItem
            // 
            this.barButtonItem.Caption = "Export";
            this.barButtonItem.Id = 0;
            this.barButtonItem.Name = "barButtonItem";
            // 
            // AssyPartReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 578);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AssyPartReport";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 조립자재 리스트";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.TabPageConnector.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlConnector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridViewConnector)).EndInit();
            this.TabPageClip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlClip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewClip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage TabPageConnector;
        private DevExpress.XtraGrid.GridControl gridControlConnector;
        private DevExpress.XtraTab.XtraTabPage TabPageClip;
        private DevExpress.XtraGrid.GridControl gridControlClip;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewClip;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewConnector;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonPrint;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem;
    }
}
