namespace CADVizorLibrary
{
    partial class CADVizorLibraryApp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CADVizorLibraryApp));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btn_connector = new DevExpress.XtraBars.BarButtonItem();
            this.btn_wire = new DevExpress.XtraBars.BarButtonItem();
            this.btn_colorMgr = new DevExpress.XtraBars.BarButtonItem();
            this.btn_materialMgr = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_windowarrange_vertical = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_windowarrange_horizontal = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_windowarrange_spreadout = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Refresh = new DevExpress.XtraBars.BarButtonItem();
            this.bar_item_skin_ribbon_gallery = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.bar_btn_connector = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_wire = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_colorMgr = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_materialMgr = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_save = new DevExpress.XtraBars.BarButtonItem();
            this.user_status = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5bar_btn_question = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_info = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_question = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_favorite = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_xmlUploader = new DevExpress.XtraBars.BarButtonItem();
            this.btn_new = new DevExpress.XtraBars.BarButtonItem();
            this.btn_delete = new DevExpress.XtraBars.BarButtonItem();
            this.btn_editor = new DevExpress.XtraBars.BarButtonItem();
            this.btn_favorite = new DevExpress.XtraBars.BarButtonItem();
            this.btn_xmlUploader = new DevExpress.XtraBars.BarButtonItem();
            this.btn_filter = new DevExpress.XtraBars.BarButtonItem();
            this.btn_codes = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_codeMgr = new DevExpress.XtraBars.BarButtonItem();
            this.HomePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.EditorGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.CatalogGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.CodeGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.WindowGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ConvertGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.Group = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager();
            this.panel_favorite = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.FavoriteMainGridControl = new DevExpress.XtraGrid.GridControl();
            this.FavoriteMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager();
            this.MaintabbedView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.panel_favorite.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FavoriteMainGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FavoriteMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaintabbedView)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.btn_connector,
            this.btn_wire,
            this.btn_colorMgr,
            this.btn_materialMgr,
            this.bar_btn_windowarrange_vertical,
            this.bar_btn_windowarrange_horizontal,
            this.bar_btn_windowarrange_spreadout,
            this.btn_Refresh,
            this.bar_item_skin_ribbon_gallery,
            this.bar_btn_connector,
            this.bar_btn_wire,
            this.bar_btn_colorMgr,
            this.bar_btn_materialMgr,
            this.bar_btn_save,
            this.user_status,
            this.barButtonItem7,
            this.barButtonItem5bar_btn_question,
            this.bar_btn_info,
            this.bar_btn_question,
            this.bar_btn_favorite,
            this.bar_btn_xmlUploader,
            this.btn_new,
            this.btn_delete,
            this.btn_editor,
            this.btn_favorite,
            this.btn_xmlUploader,
            this.btn_filter,
            this.btn_codes,
            this.bar_btn_codeMgr});
            this.ribbonControl1.MaxItemId = 33;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageHeaderItemLinks.Add(this.user_status);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bar_btn_info);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bar_btn_question);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bar_btn_favorite);
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.HomePage});
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.bar_btn_save);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.bar_btn_connector);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.bar_btn_wire);
            this.ribbonControl1.Toolbar.ItemLinks.Add(this.bar_btn_codeMgr);
            // 
            // btn_connector
            // 
            resources.ApplyResources(this.btn_connector, "btn_connector");
            this.btn_connector.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_connector.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_connector.Glyph")));
            this.btn_connector.Id = 1;
            this.btn_connector.Name = "btn_connector";
            this.btn_connector.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // btn_wire
            // 
            resources.ApplyResources(this.btn_wire, "btn_wire");
            this.btn_wire.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_wire.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_wire.Glyph")));
            this.btn_wire.Id = 2;
            this.btn_wire.Name = "btn_wire";
            this.btn_wire.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // btn_colorMgr
            // 
            resources.ApplyResources(this.btn_colorMgr, "btn_colorMgr");
            this.btn_colorMgr.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_colorMgr.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_colorMgr.Glyph")));
            this.btn_colorMgr.Id = 4;
            this.btn_colorMgr.Name = "btn_colorMgr";
            this.btn_colorMgr.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // btn_materialMgr
            // 
            resources.ApplyResources(this.btn_materialMgr, "btn_materialMgr");
            this.btn_materialMgr.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_materialMgr.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_materialMgr.Glyph")));
            this.btn_materialMgr.Id = 5;
            this.btn_materialMgr.Name = "btn_materialMgr";
            this.btn_materialMgr.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bar_btn_windowarrange_vertical
            // 
            resources.ApplyResources(this.bar_btn_windowarrange_vertical, "bar_btn_windowarrange_vertical");
            this.bar_btn_windowarrange_vertical.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_windowarrange_vertical.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_vertical.Glyph")));
            this.bar_btn_windowarrange_vertical.Id = 6;
            this.bar_btn_windowarrange_vertical.Name = "bar_btn_windowarrange_vertical";
            // 
            // bar_btn_windowarrange_horizontal
            // 
            resources.ApplyResources(this.bar_btn_windowarrange_horizontal, "bar_btn_windowarrange_horizontal");
            this.bar_btn_windowarrange_horizontal.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_windowarrange_horizontal.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_horizontal.Glyph")));
            this.bar_btn_windowarrange_horizontal.Id = 7;
            this.bar_btn_windowarrange_horizontal.Name = "bar_btn_windowarrange_horizontal";
            // 
            // bar_btn_windowarrange_spreadout
            // 
            resources.ApplyResources(this.bar_btn_windowarrange_spreadout, "bar_btn_windowarrange_spreadout");
            this.bar_btn_windowarrange_spreadout.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_windowarrange_spreadout.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_spreadout.Glyph")));
            this.bar_btn_windowarrange_spreadout.Id = 8;
            this.bar_btn_windowarrange_spreadout.Name = "bar_btn_windowarrange_spreadout";
            // 
            // btn_Refresh
            // 
            resources.ApplyResources(this.btn_Refresh, "btn_Refresh");
            this.btn_Refresh.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_Refresh.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_Refresh.Glyph")));
            this.btn_Refresh.Id = 9;
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bar_item_skin_ribbon_gallery
            // 
            resources.ApplyResources(this.bar_item_skin_ribbon_gallery, "bar_item_skin_ribbon_gallery");
            this.bar_item_skin_ribbon_gallery.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_item_skin_ribbon_gallery.Id = 11;
            this.bar_item_skin_ribbon_gallery.Name = "bar_item_skin_ribbon_gallery";
            // 
            // bar_btn_connector
            // 
            resources.ApplyResources(this.bar_btn_connector, "bar_btn_connector");
            this.bar_btn_connector.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_connector.Glyph")));
            this.bar_btn_connector.Id = 12;
            this.bar_btn_connector.Name = "bar_btn_connector";
            // 
            // bar_btn_wire
            // 
            resources.ApplyResources(this.bar_btn_wire, "bar_btn_wire");
            this.bar_btn_wire.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_wire.Glyph")));
            this.bar_btn_wire.Id = 13;
            this.bar_btn_wire.Name = "bar_btn_wire";
            // 
            // bar_btn_colorMgr
            // 
            resources.ApplyResources(this.bar_btn_colorMgr, "bar_btn_colorMgr");
            this.bar_btn_colorMgr.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_colorMgr.Glyph")));
            this.bar_btn_colorMgr.Id = 14;
            this.bar_btn_colorMgr.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_colorMgr.LargeGlyph")));
            this.bar_btn_colorMgr.Name = "bar_btn_colorMgr";
            // 
            // bar_btn_materialMgr
            // 
            resources.ApplyResources(this.bar_btn_materialMgr, "bar_btn_materialMgr");
            this.bar_btn_materialMgr.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_materialMgr.Glyph")));
            this.bar_btn_materialMgr.Id = 15;
            this.bar_btn_materialMgr.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_materialMgr.LargeGlyph")));
            this.bar_btn_materialMgr.Name = "bar_btn_materialMgr";
            // 
            // bar_btn_save
            // 
            resources.ApplyResources(this.bar_btn_save, "bar_btn_save");
            this.bar_btn_save.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_save.Glyph")));
            this.bar_btn_save.Id = 16;
            this.bar_btn_save.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_save.LargeGlyph")));
            this.bar_btn_save.Name = "bar_btn_save";
            // 
            // user_status
            // 
            resources.ApplyResources(this.user_status, "user_status");
            this.user_status.Glyph = ((System.Drawing.Image)(resources.GetObject("user_status.Glyph")));
            this.user_status.Id = 17;
            this.user_status.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("user_status.LargeGlyph")));
            this.user_status.Name = "user_status";
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.Glyph")));
            this.barButtonItem7.Id = 19;
            this.barButtonItem7.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.LargeGlyph")));
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem5bar_btn_question
            // 
            resources.ApplyResources(this.barButtonItem5bar_btn_question, "barButtonItem5bar_btn_question");
            this.barButtonItem5bar_btn_question.Id = 20;
            this.barButtonItem5bar_btn_question.Name = "barButtonItem5bar_btn_question";
            // 
            // bar_btn_info
            // 
            resources.ApplyResources(this.bar_btn_info, "bar_btn_info");
            this.bar_btn_info.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_info.Glyph")));
            this.bar_btn_info.Id = 21;
            this.bar_btn_info.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_info.LargeGlyph")));
            this.bar_btn_info.Name = "bar_btn_info";
            // 
            // bar_btn_question
            // 
            resources.ApplyResources(this.bar_btn_question, "bar_btn_question");
            this.bar_btn_question.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_question.Glyph")));
            this.bar_btn_question.Id = 22;
            this.bar_btn_question.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_question.LargeGlyph")));
            this.bar_btn_question.Name = "bar_btn_question";
            // 
            // bar_btn_favorite
            // 
            resources.ApplyResources(this.bar_btn_favorite, "bar_btn_favorite");
            this.bar_btn_favorite.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_favorite.Glyph")));
            this.bar_btn_favorite.Id = 23;
            this.bar_btn_favorite.Name = "bar_btn_favorite";
            // 
            // bar_btn_xmlUploader
            // 
            resources.ApplyResources(this.bar_btn_xmlUploader, "bar_btn_xmlUploader");
            this.bar_btn_xmlUploader.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_xmlUploader.Glyph")));
            this.bar_btn_xmlUploader.Id = 24;
            this.bar_btn_xmlUploader.Name = "bar_btn_xmlUploader";
            // 
            // btn_new
            // 
            resources.ApplyResources(this.btn_new, "btn_new");
            this.btn_new.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_new.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_new.Glyph")));
            this.btn_new.Id = 25;
            this.btn_new.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_new.LargeGlyph")));
            this.btn_new.Name = "btn_new";
            // 
            // btn_delete
            // 
            resources.ApplyResources(this.btn_delete, "btn_delete");
            this.btn_delete.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_delete.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_delete.Glyph")));
            this.btn_delete.Id = 26;
            this.btn_delete.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_delete.LargeGlyph")));
            this.btn_delete.Name = "btn_delete";
            // 
            // btn_editor
            // 
            resources.ApplyResources(this.btn_editor, "btn_editor");
            this.btn_editor.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_editor.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_editor.Glyph")));
            this.btn_editor.Id = 27;
            this.btn_editor.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_editor.LargeGlyph")));
            this.btn_editor.Name = "btn_editor";
            // 
            // btn_favorite
            // 
            resources.ApplyResources(this.btn_favorite, "btn_favorite");
            this.btn_favorite.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_favorite.Id = 28;
            this.btn_favorite.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_favorite.LargeGlyph")));
            this.btn_favorite.Name = "btn_favorite";
            // 
            // btn_xmlUploader
            // 
            resources.ApplyResources(this.btn_xmlUploader, "btn_xmlUploader");
            this.btn_xmlUploader.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_xmlUploader.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_xmlUploader.Glyph")));
            this.btn_xmlUploader.Id = 29;
            this.btn_xmlUploader.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_xmlUploader.LargeGlyph")));
            this.btn_xmlUploader.Name = "btn_xmlUploader";
            // 
            // btn_filter
            // 
            resources.ApplyResources(this.btn_filter, "btn_filter");
            this.btn_filter.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_filter.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_filter.Glyph")));
            this.btn_filter.Id = 30;
            this.btn_filter.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_filter.LargeGlyph")));
            this.btn_filter.Name = "btn_filter";
            this.btn_filter.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // btn_codes
            // 
            resources.ApplyResources(this.btn_codes, "btn_codes");
            this.btn_codes.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.btn_codes.Glyph = ((System.Drawing.Image)(resources.GetObject("btn_codes.Glyph")));
            this.btn_codes.Id = 31;
            this.btn_codes.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btn_codes.LargeGlyph")));
            this.btn_codes.Name = "btn_codes";
            this.btn_codes.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bar_btn_codeMgr
            // 
            resources.ApplyResources(this.bar_btn_codeMgr, "bar_btn_codeMgr");
            this.bar_btn_codeMgr.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_codeMgr.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_codeMgr.Glyph")));
            this.bar_btn_codeMgr.Id = 32;
            this.bar_btn_codeMgr.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_codeMgr.LargeGlyph")));
            this.bar_btn_codeMgr.Name = "bar_btn_codeMgr";
            // 
            // HomePage
            // 
            this.HomePage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.EditorGroup,
            this.CatalogGroup,
            this.CodeGroup,
            this.WindowGroup,
            this.ConvertGroup,
            this.Group,
            this.ribbonPageGroup1});
            this.HomePage.Name = "HomePage";
            resources.ApplyResources(this.HomePage, "HomePage");
            // 
            // EditorGroup
            // 
            this.EditorGroup.ItemLinks.Add(this.btn_new);
            this.EditorGroup.ItemLinks.Add(this.btn_delete);
            this.EditorGroup.Name = "EditorGroup";
            resources.ApplyResources(this.EditorGroup, "EditorGroup");
            // 
            // CatalogGroup
            // 
            this.CatalogGroup.ItemLinks.Add(this.btn_connector);
            this.CatalogGroup.ItemLinks.Add(this.btn_wire);
            this.CatalogGroup.Name = "CatalogGroup";
            resources.ApplyResources(this.CatalogGroup, "CatalogGroup");
            // 
            // CodeGroup
            // 
            this.CodeGroup.ItemLinks.Add(this.btn_codes);
            this.CodeGroup.Name = "CodeGroup";
            resources.ApplyResources(this.CodeGroup, "CodeGroup");
            // 
            // WindowGroup
            // 
            this.WindowGroup.ItemLinks.Add(this.bar_btn_windowarrange_vertical);
            this.WindowGroup.ItemLinks.Add(this.bar_btn_windowarrange_horizontal);
            this.WindowGroup.ItemLinks.Add(this.bar_btn_windowarrange_spreadout);
            this.WindowGroup.Name = "WindowGroup";
            resources.ApplyResources(this.WindowGroup, "WindowGroup");
            // 
            // ConvertGroup
            // 
            this.ConvertGroup.AllowMinimize = false;
            this.ConvertGroup.AllowTextClipping = false;
            this.ConvertGroup.ItemLinks.Add(this.btn_xmlUploader);
            this.ConvertGroup.Name = "ConvertGroup";
            resources.ApplyResources(this.ConvertGroup, "ConvertGroup");
            // 
            // Group
            // 
            this.Group.AllowTextClipping = false;
            this.Group.ItemLinks.Add(this.btn_favorite);
            this.Group.ItemLinks.Add(this.btn_Refresh);
            this.Group.Name = "Group";
            resources.ApplyResources(this.Group, "Group");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.bar_item_skin_ribbon_gallery);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panel_favorite});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // panel_favorite
            // 
            resources.ApplyResources(this.panel_favorite, "panel_favorite");
            this.panel_favorite.Controls.Add(this.dockPanel1_Container);
            this.panel_favorite.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panel_favorite.ID = new System.Guid("87e6b063-cee7-4cce-a4c2-d861787573a4");
            this.panel_favorite.Name = "panel_favorite";
            this.panel_favorite.Options.ShowAutoHideButton = false;
            this.panel_favorite.Options.ShowCloseButton = false;
            this.panel_favorite.OriginalSize = new System.Drawing.Size(251, 200);
            this.panel_favorite.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.panel_favorite.SavedIndex = 0;
            this.panel_favorite.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Controls.Add(this.FavoriteMainGridControl);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // FavoriteMainGridControl
            // 
            resources.ApplyResources(this.FavoriteMainGridControl, "FavoriteMainGridControl");
            this.FavoriteMainGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("FavoriteMainGridControl.EmbeddedNavigator.AccessibleDescription");
            this.FavoriteMainGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("FavoriteMainGridControl.EmbeddedNavigator.AccessibleName");
            this.FavoriteMainGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.FavoriteMainGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.Anchor")));
            this.FavoriteMainGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.BackgroundImage")));
            this.FavoriteMainGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.FavoriteMainGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.ImeMode")));
            this.FavoriteMainGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.Margin")));
            this.FavoriteMainGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.MaximumSize")));
            this.FavoriteMainGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.TextLocation")));
            this.FavoriteMainGridControl.EmbeddedNavigator.ToolTip = resources.GetString("FavoriteMainGridControl.EmbeddedNavigator.ToolTip");
            this.FavoriteMainGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("FavoriteMainGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.FavoriteMainGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("FavoriteMainGridControl.EmbeddedNavigator.ToolTipTitle");
            this.FavoriteMainGridControl.MainView = this.FavoriteMainGridView;
            this.FavoriteMainGridControl.MenuManager = this.ribbonControl1;
            this.FavoriteMainGridControl.Name = "FavoriteMainGridControl";
            this.FavoriteMainGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.FavoriteMainGridView});
            // 
            // FavoriteMainGridView
            // 
            resources.ApplyResources(this.FavoriteMainGridView, "FavoriteMainGridView");
            this.FavoriteMainGridView.GridControl = this.FavoriteMainGridControl;
            this.FavoriteMainGridView.Name = "FavoriteMainGridView";
            this.FavoriteMainGridView.OptionsFind.ShowClearButton = false;
            this.FavoriteMainGridView.OptionsFind.ShowCloseButton = false;
            this.FavoriteMainGridView.OptionsFind.ShowFindButton = false;
            this.FavoriteMainGridView.OptionsView.ShowGroupPanel = false;
            this.FavoriteMainGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.FavoriteMainGridView_ShowingEditor);
            this.FavoriteMainGridView.DoubleClick += new System.EventHandler(this.FavoriteMainGridView_DoubleClick);
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.MenuManager = this.ribbonControl1;
            this.documentManager1.View = this.MaintabbedView;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.MaintabbedView});
            // 
            // CADVizorLibraryApp
            // 
            resources.ApplyResources(this, "$this");
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.Appearance.FontSizeDelta = ((int)(resources.GetObject("CADVizorLibraryApp.Appearance.FontSizeDelta")));
            this.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("CADVizorLibraryApp.Appearance.FontStyleDelta")));
            this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("CADVizorLibraryApp.Appearance.GradientMode")));
            this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("CADVizorLibraryApp.Appearance.Image")));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonControl1);
            this.Name = "CADVizorLibraryApp";
            this.Ribbon = this.ribbonControl1;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CADVizorLibraryApp_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.panel_favorite.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FavoriteMainGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FavoriteMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaintabbedView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage HomePage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup WindowGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup Group;
        private DevExpress.XtraBars.BarButtonItem btn_connector;
        private DevExpress.XtraBars.BarButtonItem btn_wire;
        private DevExpress.XtraBars.BarButtonItem btn_colorMgr;
        private DevExpress.XtraBars.BarButtonItem btn_materialMgr;
        private DevExpress.XtraBars.BarButtonItem bar_btn_windowarrange_vertical;
        private DevExpress.XtraBars.BarButtonItem bar_btn_windowarrange_horizontal;
        private DevExpress.XtraBars.BarButtonItem bar_btn_windowarrange_spreadout;
        private DevExpress.XtraBars.BarButtonItem btn_Refresh;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup CatalogGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup CodeGroup;
        private DevExpress.XtraBars.SkinRibbonGalleryBarItem bar_item_skin_ribbon_gallery;
        private DevExpress.XtraBars.BarButtonItem bar_btn_connector;
        private DevExpress.XtraBars.BarButtonItem bar_btn_wire;
        private DevExpress.XtraBars.BarButtonItem bar_btn_colorMgr;
        private DevExpress.XtraBars.BarButtonItem bar_btn_materialMgr;
        private DevExpress.XtraBars.BarButtonItem bar_btn_save;
        private DevExpress.XtraBars.BarButtonItem user_status;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5bar_btn_question;
        private DevExpress.XtraBars.BarButtonItem bar_btn_info;
        private DevExpress.XtraBars.BarButtonItem bar_btn_question;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView MaintabbedView;
        private DevExpress.XtraBars.BarButtonItem bar_btn_favorite;
        private DevExpress.XtraBars.BarButtonItem bar_btn_xmlUploader;
        private DevExpress.XtraBars.Docking.DockPanel panel_favorite;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraGrid.GridControl FavoriteMainGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView FavoriteMainGridView;
        private DevExpress.XtraBars.BarButtonItem btn_new;
        private DevExpress.XtraBars.BarButtonItem btn_delete;
        private DevExpress.XtraBars.BarButtonItem btn_editor;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup EditorGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ConvertGroup;
        private DevExpress.XtraBars.BarButtonItem btn_favorite;
        private DevExpress.XtraBars.BarButtonItem btn_xmlUploader;
        private DevExpress.XtraBars.BarButtonItem btn_filter;
        private DevExpress.XtraBars.BarButtonItem btn_codes;
        private DevExpress.XtraBars.BarButtonItem bar_btn_codeMgr;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
    }
}
