namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmECDTable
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmECDTable));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItem_designUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.bti_downWirelist = new DevExpress.XtraBars.BarButtonItem();
            this.bti_downConlist = new DevExpress.XtraBars.BarButtonItem();
            this.bti_wirelistUpload = new DevExpress.XtraBars.BarButtonItem();
            this.bti_connectorlistUpload = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.bti_print = new DevExpress.XtraBars.BarButtonItem();
            this.bti_excelFigureInsert = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ConnectorLibMapping = new DevExpress.XtraBars.BarButtonItem();
            this.bti_help = new DevExpress.XtraBars.BarButtonItem();
            this.bti_partnumberlistUpload = new DevExpress.XtraBars.BarButtonItem();
            this.bti_downPartnumberlist = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_EditMode = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage_home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.xtraTabPage_conlist = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_connectorlist = new DevExpress.XtraGrid.GridControl();
            this.gridView_connectorlist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage_wirelist = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_wirelist = new DevExpress.XtraGrid.GridControl();
            this.gridView_wirelist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabControl_parent = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage_partlist = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl_partlist = new DevExpress.XtraGrid.GridControl();
            this.gridView_partlist = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            this.xtraTabPage_conlist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_connectorlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_connectorlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.xtraTabPage_wirelist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_wirelist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_wirelist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_parent)).BeginInit();
            this.xtraTabControl_parent.SuspendLayout();
            this.xtraTabPage_partlist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_partlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_partlist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barButtonItem_designUpdate,
            this.bti_downWirelist,
            this.bti_downConlist,
            this.bti_wirelistUpload,
            this.bti_connectorlistUpload,
            this.barButtonItem2,
            this.barButtonItem3,
            this.bti_print,
            this.bti_excelFigureInsert,
            this.barButtonItem_ConnectorLibMapping,
            this.bti_help,
            this.bti_partnumberlistUpload,
            this.bti_downPartnumberlist,
            this.barButtonItem_EditMode});
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.MaxItemId = 21;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage_home});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Above;
            // 
            // barButtonItem_designUpdate
            // 
            resources.ApplyResources(this.barButtonItem_designUpdate, "barButtonItem_designUpdate");
            this.barButtonItem_designUpdate.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_designUpdate.Glyph")));
            this.barButtonItem_designUpdate.Id = 1;
            this.barButtonItem_designUpdate.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_designUpdate.LargeGlyph")));
            this.barButtonItem_designUpdate.Name = "barButtonItem_designUpdate";
            this.barButtonItem_designUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_designUpdate_ItemClick);
            // 
            // bti_downWirelist
            // 
            resources.ApplyResources(this.bti_downWirelist, "bti_downWirelist");
            this.bti_downWirelist.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_downWirelist.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_downWirelist.Glyph")));
            this.bti_downWirelist.Id = 7;
            this.bti_downWirelist.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_downWirelist.LargeGlyph")));
            this.bti_downWirelist.Name = "bti_downWirelist";
            this.bti_downWirelist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_wirelistdown_ItemClick);
            // 
            // bti_downConlist
            // 
            resources.ApplyResources(this.bti_downConlist, "bti_downConlist");
            this.bti_downConlist.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_downConlist.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_downConlist.Glyph")));
            this.bti_downConlist.Id = 8;
            this.bti_downConlist.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_downConlist.LargeGlyph")));
            this.bti_downConlist.Name = "bti_downConlist";
            this.bti_downConlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_connectorlistdown_ItemClick);
            // 
            // bti_wirelistUpload
            // 
            resources.ApplyResources(this.bti_wirelistUpload, "bti_wirelistUpload");
            this.bti_wirelistUpload.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_wirelistUpload.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_wirelistUpload.Glyph")));
            this.bti_wirelistUpload.Id = 10;
            this.bti_wirelistUpload.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_wirelistUpload.LargeGlyph")));
            this.bti_wirelistUpload.Name = "bti_wirelistUpload";
            this.bti_wirelistUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_wirelistUpload_ItemClick);
            // 
            // bti_connectorlistUpload
            // 
            resources.ApplyResources(this.bti_connectorlistUpload, "bti_connectorlistUpload");
            this.bti_connectorlistUpload.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_connectorlistUpload.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_connectorlistUpload.Glyph")));
            this.bti_connectorlistUpload.Id = 11;
            this.bti_connectorlistUpload.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_connectorlistUpload.LargeGlyph")));
            this.bti_connectorlistUpload.Name = "bti_connectorlistUpload";
            this.bti_connectorlistUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_connectorlistUpload_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem2.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.Glyph")));
            this.barButtonItem2.Id = 12;
            this.barButtonItem2.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.LargeGlyph")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem3.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.Glyph")));
            this.barButtonItem3.Id = 13;
            this.barButtonItem3.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.LargeGlyph")));
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // bti_print
            // 
            resources.ApplyResources(this.bti_print, "bti_print");
            this.bti_print.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_print.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_print.Glyph")));
            this.bti_print.Id = 14;
            this.bti_print.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_print.LargeGlyph")));
            this.bti_print.Name = "bti_print";
            this.bti_print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_print_ItemClick);
            // 
            // bti_excelFigureInsert
            // 
            resources.ApplyResources(this.bti_excelFigureInsert, "bti_excelFigureInsert");
            this.bti_excelFigureInsert.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_excelFigureInsert.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_excelFigureInsert.Glyph")));
            this.bti_excelFigureInsert.Id = 15;
            this.bti_excelFigureInsert.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_excelFigureInsert.LargeGlyph")));
            this.bti_excelFigureInsert.Name = "bti_excelFigureInsert";
            this.bti_excelFigureInsert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_excelFigureInsert_ItemClick);
            // 
            // barButtonItem_ConnectorLibMapping
            // 
            resources.ApplyResources(this.barButtonItem_ConnectorLibMapping, "barButtonItem_ConnectorLibMapping");
            this.barButtonItem_ConnectorLibMapping.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_ConnectorLibMapping.Glyph")));
            this.barButtonItem_ConnectorLibMapping.Id = 16;
            this.barButtonItem_ConnectorLibMapping.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_ConnectorLibMapping.LargeGlyph")));
            this.barButtonItem_ConnectorLibMapping.Name = "barButtonItem_ConnectorLibMapping";
            this.barButtonItem_ConnectorLibMapping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ConnectorLibMapping_ItemClick);
            // 
            // bti_help
            // 
            resources.ApplyResources(this.bti_help, "bti_help");
            this.bti_help.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_help.Glyph")));
            this.bti_help.Id = 17;
            this.bti_help.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_help.LargeGlyph")));
            this.bti_help.Name = "bti_help";
            this.bti_help.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_help_ItemClick);
            // 
            // bti_partnumberlistUpload
            // 
            resources.ApplyResources(this.bti_partnumberlistUpload, "bti_partnumberlistUpload");
            this.bti_partnumberlistUpload.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_partnumberlistUpload.Glyph")));
            this.bti_partnumberlistUpload.Id = 18;
            this.bti_partnumberlistUpload.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_partnumberlistUpload.LargeGlyph")));
            this.bti_partnumberlistUpload.Name = "bti_partnumberlistUpload";
            this.bti_partnumberlistUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_partnumberlistUpload_ItemClick);
            // 
            // bti_downPartnumberlist
            // 
            resources.ApplyResources(this.bti_downPartnumberlist, "bti_downPartnumberlist");
            this.bti_downPartnumberlist.Glyph = ((System.Drawing.Image)(resources.GetObject("bti_downPartnumberlist.Glyph")));
            this.bti_downPartnumberlist.Id = 19;
            this.bti_downPartnumberlist.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bti_downPartnumberlist.LargeGlyph")));
            this.bti_downPartnumberlist.Name = "bti_downPartnumberlist";
            this.bti_downPartnumberlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bti_downPartnumberlist_ItemClick);
            // 
            // barButtonItem_EditMode
            // 
            resources.ApplyResources(this.barButtonItem_EditMode, "barButtonItem_EditMode");
            this.barButtonItem_EditMode.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_EditMode.Glyph")));
            this.barButtonItem_EditMode.Id = 20;
            this.barButtonItem_EditMode.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem_EditMode.LargeGlyph")));
            this.barButtonItem_EditMode.Name = "barButtonItem_EditMode";
            this.barButtonItem_EditMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_EditMode_ItemClick);
            // 
            // ribbonPage_home
            // 
            this.ribbonPage_home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup6,
            this.ribbonPageGroup2,
            this.ribbonPageGroup4,
            this.ribbonPageGroup5});
            this.ribbonPage_home.Name = "ribbonPage_home";
            resources.ApplyResources(this.ribbonPage_home, "ribbonPage_home");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_designUpdate);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_EditMode);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.AllowTextClipping = false;
            this.ribbonPageGroup6.ItemLinks.Add(this.bti_wirelistUpload);
            this.ribbonPageGroup6.ItemLinks.Add(this.bti_connectorlistUpload);
            this.ribbonPageGroup6.ItemLinks.Add(this.bti_partnumberlistUpload);
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem_ConnectorLibMapping);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            resources.ApplyResources(this.ribbonPageGroup6, "ribbonPageGroup6");
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.AllowTextClipping = false;
            this.ribbonPageGroup2.ItemLinks.Add(this.bti_downWirelist);
            this.ribbonPageGroup2.ItemLinks.Add(this.bti_downConlist);
            this.ribbonPageGroup2.ItemLinks.Add(this.bti_downPartnumberlist);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.AllowTextClipping = false;
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup4.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup4.ItemLinks.Add(this.bti_help);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            resources.ApplyResources(this.ribbonPageGroup4, "ribbonPageGroup4");
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.AllowTextClipping = false;
            this.ribbonPageGroup5.ItemLinks.Add(this.bti_print);
            this.ribbonPageGroup5.ItemLinks.Add(this.bti_excelFigureInsert);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            resources.ApplyResources(this.ribbonPageGroup5, "ribbonPageGroup5");
            // 
            // xtraTabPage_conlist
            // 
            this.xtraTabPage_conlist.Controls.Add(this.gridControl_connectorlist);
            this.xtraTabPage_conlist.Name = "xtraTabPage_conlist";
            resources.ApplyResources(this.xtraTabPage_conlist, "xtraTabPage_conlist");
            // 
            // gridControl_connectorlist
            // 
            resources.ApplyResources(this.gridControl_connectorlist, "gridControl_connectorlist");
            this.gridControl_connectorlist.MainView = this.gridView_connectorlist;
            this.gridControl_connectorlist.MenuManager = this.ribbonControl1;
            this.gridControl_connectorlist.Name = "gridControl_connectorlist";
            this.gridControl_connectorlist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_connectorlist});
            this.gridControl_connectorlist.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_connectorlist_MouseClick);
            // 
            // gridView_connectorlist
            // 
            this.gridView_connectorlist.GridControl = this.gridControl_connectorlist;
            this.gridView_connectorlist.IndicatorWidth = 60;
            this.gridView_connectorlist.Name = "gridView_connectorlist";
            this.gridView_connectorlist.OptionsView.ColumnAutoWidth = false;
            this.gridView_connectorlist.OptionsView.ShowGroupPanel = false;
            this.gridView_connectorlist.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_connectorlist_FocusedRowChanged);
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // xtraTabPage_wirelist
            // 
            this.xtraTabPage_wirelist.Controls.Add(this.gridControl_wirelist);
            this.xtraTabPage_wirelist.Name = "xtraTabPage_wirelist";
            resources.ApplyResources(this.xtraTabPage_wirelist, "xtraTabPage_wirelist");
            // 
            // gridControl_wirelist
            // 
            resources.ApplyResources(this.gridControl_wirelist, "gridControl_wirelist");
            this.gridControl_wirelist.MainView = this.gridView_wirelist;
            this.gridControl_wirelist.MenuManager = this.ribbonControl1;
            this.gridControl_wirelist.Name = "gridControl_wirelist";
            this.gridControl_wirelist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_wirelist,
            this.gridView2});
            this.gridControl_wirelist.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_wirelist_MouseClick);
            // 
            // gridView_wirelist
            // 
            this.gridView_wirelist.GridControl = this.gridControl_wirelist;
            this.gridView_wirelist.IndicatorWidth = 60;
            this.gridView_wirelist.Name = "gridView_wirelist";
            this.gridView_wirelist.OptionsView.ShowGroupPanel = false;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl_wirelist;
            this.gridView2.Name = "gridView2";
            // 
            // xtraTabControl_parent
            // 
            resources.ApplyResources(this.xtraTabControl_parent, "xtraTabControl_parent");
            this.xtraTabControl_parent.Name = "xtraTabControl_parent";
            this.xtraTabControl_parent.SelectedTabPage = this.xtraTabPage_wirelist;
            this.xtraTabControl_parent.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage_wirelist,
            this.xtraTabPage_conlist,
            this.xtraTabPage_partlist});
            // 
            // xtraTabPage_partlist
            // 
            this.xtraTabPage_partlist.Controls.Add(this.gridControl_partlist);
            this.xtraTabPage_partlist.Name = "xtraTabPage_partlist";
            resources.ApplyResources(this.xtraTabPage_partlist, "xtraTabPage_partlist");
            // 
            // gridControl_partlist
            // 
            resources.ApplyResources(this.gridControl_partlist, "gridControl_partlist");
            this.gridControl_partlist.MainView = this.gridView_partlist;
            this.gridControl_partlist.MenuManager = this.ribbonControl1;
            this.gridControl_partlist.Name = "gridControl_partlist";
            this.gridControl_partlist.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit});
            this.gridControl_partlist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_partlist});
            this.gridControl_partlist.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_partlist_MouseClick);
            // 
            // gridView_partlist
            // 
            this.gridView_partlist.GridControl = this.gridControl_partlist;
            this.gridView_partlist.IndicatorWidth = 60;
            this.gridView_partlist.Name = "gridView_partlist";
            this.gridView_partlist.OptionsView.ColumnAutoWidth = false;
            this.gridView_partlist.OptionsView.ShowGroupPanel = false;
            // 
            // ItemCheckEdit
            // 
            resources.ApplyResources(this.ItemCheckEdit, "ItemCheckEdit");
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Images = this.imageCollection;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked.png");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl_parent);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmECDTable";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            this.xtraTabPage_conlist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_connectorlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_connectorlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.xtraTabPage_wirelist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_wirelist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_wirelist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl_parent)).EndInit();
            this.xtraTabControl_parent.ResumeLayout(false);
            this.xtraTabPage_partlist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_partlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_partlist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_designUpdate;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_home;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem bti_downWirelist;
        private DevExpress.XtraBars.BarButtonItem bti_downConlist;
        private DevExpress.XtraBars.BarButtonItem bti_wirelistUpload;
        private DevExpress.XtraBars.BarButtonItem bti_connectorlistUpload;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem bti_print;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_conlist;
        private DevExpress.XtraGrid.GridControl gridControl_connectorlist;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_connectorlist;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_wirelist;
        private DevExpress.XtraGrid.GridControl gridControl_wirelist;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_wirelist;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl_parent;
        private DevExpress.XtraBars.BarButtonItem bti_excelFigureInsert;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage_partlist;
        private DevExpress.XtraGrid.GridControl gridControl_partlist;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_partlist;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ConnectorLibMapping;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEdit;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraBars.BarButtonItem bti_help;
        private DevExpress.XtraBars.BarButtonItem bti_partnumberlistUpload;
        private DevExpress.XtraBars.BarButtonItem bti_downPartnumberlist;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_EditMode;
    }
}
