namespace ReportResult.Gui {
    partial class PnlSymbolDrawing {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlSymbolDrawing));
            this._TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.dockMgr = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPropertyPnl = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPnl = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this._tblLayOutPnl = new System.Windows.Forms.TableLayoutPanel();
            this._GridCtrl = new DevExpress.XtraGrid.GridControl();
            this._GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this._TreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this._TableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._TabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgr)).BeginInit();
            this.dockPropertyPnl.SuspendLayout();
            this.dockPnl.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this._tblLayOutPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GridCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._TreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // _TableLayoutPanel
            // 
            resources.ApplyResources(this._TableLayoutPanel, "_TableLayoutPanel");
            this._TableLayoutPanel.Controls.Add(this._TabControl, 0, 0);
            this._TableLayoutPanel.Name = "_TableLayoutPanel";
            // 
            // _TabControl
            // 
            resources.ApplyResources(this._TabControl, "_TabControl");
            this._TabControl.Name = "_TabControl";
            // 
            // dockMgr
            // 
            this.dockMgr.Form = this;
            this.dockMgr.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPropertyPnl});
            this.dockMgr.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPnl});
            this.dockMgr.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar"});
            // 
            // dockPropertyPnl
            // 
            this.dockPropertyPnl.Controls.Add(this.controlContainer1);
            this.dockPropertyPnl.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPropertyPnl.ID = new System.Guid("b6383b74-ede8-43ef-92a6-7c1db24be0ee");
            resources.ApplyResources(this.dockPropertyPnl, "dockPropertyPnl");
            this.dockPropertyPnl.Name = "dockPropertyPnl";
            this.dockPropertyPnl.OriginalSize = new System.Drawing.Size(250, 200);
            this.dockPropertyPnl.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPropertyPnl.SavedIndex = 0;
            this.dockPropertyPnl.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1
            // 
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            this.controlContainer1.Name = "controlContainer1";
            // 
            // dockPnl
            // 
            this.dockPnl.Controls.Add(this.dockPanel1_Container);
            this.dockPnl.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPnl.ID = new System.Guid("9da2316b-71f3-4229-a272-cd7abc0c299b");
            resources.ApplyResources(this.dockPnl, "dockPnl");
            this.dockPnl.Name = "dockPnl";
            this.dockPnl.OriginalSize = new System.Drawing.Size(335, 200);
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this._tblLayOutPnl);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // _tblLayOutPnl
            // 
            resources.ApplyResources(this._tblLayOutPnl, "_tblLayOutPnl");
            this._tblLayOutPnl.Controls.Add(this._GridCtrl, 0, 2);
            this._tblLayOutPnl.Controls.Add(this._TreeList, 0, 1);
            this._tblLayOutPnl.Name = "_tblLayOutPnl";
            // 
            // _GridCtrl
            // 
            this._GridCtrl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this._GridCtrl, "_GridCtrl");
            this._GridCtrl.MainView = this._GridView;
            this._GridCtrl.Name = "_GridCtrl";
            this._GridCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._GridView});
            // 
            // _GridView
            // 
            this._GridView.GridControl = this._GridCtrl;
            this._GridView.Name = "_GridView";
            this._GridView.OptionsView.ShowGroupPanel = false;
            this._GridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this._GridView_MouseUp);
            // 
            // _TreeList
            // 
            this._TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colId});
            resources.ApplyResources(this._TreeList, "_TreeList");
            this._TreeList.Name = "_TreeList";
            this._TreeList.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this._TreeList_AfterFocusNode);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            // 
            // colId
            // 
            resources.ApplyResources(this.colId, "colId");
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // PnlSymbolDrawing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._TableLayoutPanel);
            this.Controls.Add(this.dockPnl);
            this.Name = "PnlSymbolDrawing";
            this._TableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._TabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockMgr)).EndInit();
            this.dockPropertyPnl.ResumeLayout(false);
            this.dockPnl.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this._tblLayOutPnl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GridCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._TreeList)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl _TabControl;
        private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel;
        private DevExpress.XtraBars.Docking.DockManager dockMgr;
        private DevExpress.XtraBars.Docking.DockPanel dockPnl;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private System.Windows.Forms.TableLayoutPanel _tblLayOutPnl;
        private DevExpress.XtraTreeList.TreeList _TreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colId;
        private DevExpress.XtraGrid.GridControl _GridCtrl;
        private DevExpress.XtraGrid.Views.Grid.GridView _GridView;
        private DevExpress.XtraBars.Docking.DockPanel dockPropertyPnl;
        private DevExpress.XtraBars.Docking.ControlContainer controlContainer1;
    }
}
