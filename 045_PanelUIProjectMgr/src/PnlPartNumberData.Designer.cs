namespace PanelUI.ProjectMgr
{
    partial class PnlPartNumberData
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPartNumberData));
            this.TabControl = new DevExpress.XtraTab.XtraTabControl();
            this.PartListTabPg = new DevExpress.XtraTab.XtraTabPage();
            this.PartGridControl = new DevExpress.XtraGrid.GridControl();
            this.PartGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.ImageCollection_button = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.TabControl.SuspendLayout();
            this.PartListTabPg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PartGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl
            // 
            resources.ApplyResources(this.TabControl, "TabControl");
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedTabPage = this.PartListTabPg;
            this.TabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.PartListTabPg});
            this.TabControl.Tag = "ConnectorList";
            // 
            // PartListTabPg
            // 
            resources.ApplyResources(this.PartListTabPg, "PartListTabPg");
            this.PartListTabPg.Controls.Add(this.PartGridControl);
            this.PartListTabPg.Name = "PartListTabPg";
            // 
            // PartGridControl
            // 
            resources.ApplyResources(this.PartGridControl, "PartGridControl");
            this.PartGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("PartGridControl.EmbeddedNavigator.AccessibleDescription");
            this.PartGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("PartGridControl.EmbeddedNavigator.AccessibleName");
            this.PartGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("PartGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.PartGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PartGridControl.EmbeddedNavigator.Anchor")));
            this.PartGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PartGridControl.EmbeddedNavigator.BackgroundImage")));
            this.PartGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("PartGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.PartGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PartGridControl.EmbeddedNavigator.ImeMode")));
            this.PartGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("PartGridControl.EmbeddedNavigator.MaximumSize")));
            this.PartGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("PartGridControl.EmbeddedNavigator.TextLocation")));
            this.PartGridControl.EmbeddedNavigator.ToolTip = resources.GetString("PartGridControl.EmbeddedNavigator.ToolTip");
            this.PartGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("PartGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.PartGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("PartGridControl.EmbeddedNavigator.ToolTipTitle");
            this.PartGridControl.MainView = this.PartGridView;
            this.PartGridControl.Name = "PartGridControl";
            this.PartGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.PartGridControl.ToolTipController = this.toolTipController1;
            this.PartGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.PartGridView});
            // 
            // PartGridView
            // 
            resources.ApplyResources(this.PartGridView, "PartGridView");
            this.PartGridView.GridControl = this.PartGridControl;
            this.PartGridView.IndicatorWidth = 50;
            this.PartGridView.Name = "PartGridView";
            this.PartGridView.OptionsPrint.AutoWidth = false;
            this.PartGridView.OptionsView.ShowGroupPanel = false;
            this.PartGridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.PartGridView_RowClick);
            this.PartGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.PartGridView_CustomDrawRowIndicator);
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(this.ItemCheckEdit, "ItemCheckEdit");
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style14;
            this.ItemCheckEdit.ImageOptions.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageOptions.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageOptions.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // ImageCollection_button
            // 
            this.ImageCollection_button.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection_button.ImageStream")));
            this.ImageCollection_button.Images.SetKeyName(0, "u2750.bmp");
            this.ImageCollection_button.Images.SetKeyName(1, "dwg_32.png");
            this.ImageCollection_button.Images.SetKeyName(2, "ExportToPDF_16x16.png");
            this.ImageCollection_button.Images.SetKeyName(3, "ExportToXLSX_16x16.png");
            // 
            // PnlPartNumberData
            // 
            resources.ApplyResources(this, "$this");
            this.toolTipController1.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TabControl);
            this.Name = "PnlPartNumberData";
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.PartListTabPg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PartGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PartGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection_button)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl TabControl;
        private DevExpress.XtraTab.XtraTabPage PartListTabPg;
        public DevExpress.XtraGrid.GridControl PartGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView PartGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.Utils.ImageCollection ImageCollection_button;
    }
}
