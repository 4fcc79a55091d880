namespace ProjectSystem
{
    partial class PnlLogicProjectMain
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlLogicProjectMain));
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barManager2 = new DevExpress.XtraBars.BarManager();
            this.bar5 = new DevExpress.XtraBars.Bar();
            this.bar_btn_project_open = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_project_create = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_import_quick = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_project_refresh = new DevExpress.XtraBars.BarButtonItem();
            this.bar_sub_project = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_prj_unload = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_delete = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_edit = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_copy = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_revision = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_repair = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_export = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_prj_export_binary = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_export_json = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_import = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_optionexp_findreplace = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_uploadwirespec = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_report = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_folder = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_reorder_sheetlist = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_diagram = new DevExpress.XtraBars.BarButtonItem();
            this.bar_sub_print = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_paper_print = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_export_pdf = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_export_color_pdf = new DevExpress.XtraBars.BarButtonItem();
            this.bar6 = new DevExpress.XtraBars.Bar();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.ProjectMainTree = new DevxLogicMainTree();
            this.img_coll_project = new DevExpress.Utils.ImageCollection();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectMainTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_coll_project)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlTop.Appearance.FontSizeDelta")));
            this.barDockControlTop.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlTop.Appearance.FontStyleDelta")));
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlBottom.Appearance.FontSizeDelta")));
            this.barDockControlBottom.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlBottom.Appearance.FontStyleDelta")));
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlLeft.Appearance.FontSizeDelta")));
            this.barDockControlLeft.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlLeft.Appearance.FontStyleDelta")));
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControlRight.Appearance.FontSizeDelta")));
            this.barDockControlRight.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControlRight.Appearance.FontStyleDelta")));
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // barManager2
            // 
            this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar5,
            this.bar6});
            this.barManager2.DockControls.Add(this.barDockControl1);
            this.barManager2.DockControls.Add(this.barDockControl2);
            this.barManager2.DockControls.Add(this.barDockControl3);
            this.barManager2.DockControls.Add(this.barDockControl4);
            this.barManager2.Form = this;
            this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bar_btn_project_create,
            this.bar_btn_project_open,
            this.bar_sub_print,
            this.bar_btn_export_pdf,
            this.bar_btn_add_diagram,
            this.bar_sub_project,
            this.bar_btn_prj_delete,
            this.bar_btn_prj_edit,
            this.bar_btn_prj_copy,
            this.bar_btn_prj_import,
            this.bar_btn_prj_report,
            this.bar_btn_prj_revision,
            this.bar_btn_add_folder,
            this.bar_btn_paper_print,
            this.bar_btn_project_refresh,
            this.bar_btn_prj_unload,
            this.bar_btn_prj_repair,
            this.bar_btn_reorder_sheetlist,
            this.bar_btn_export_color_pdf,
            this.bar_btn_optionexp_findreplace,
            this.bar_btn_prj_export,
            this.bar_btn_prj_export_binary,
            this.bar_btn_prj_export_json,
            this.bar_btn_prj_import_quick,
            this.bar_btn_uploadwirespec,
            this.bar_btn_Sync});
            this.barManager2.MainMenu = this.bar5;
            this.barManager2.MaxItemId = 38;
            this.barManager2.StatusBar = this.bar6;
            // 
            // bar5
            // 
            this.bar5.BarName = "Main menu";
            this.bar5.DockCol = 0;
            this.bar5.DockRow = 0;
            this.bar5.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_project_open),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_project_create),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_import_quick),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_project_refresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_sub_project),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_folder, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_reorder_sheetlist),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_diagram),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_sub_print, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_Sync)});
            this.bar5.OptionsBar.DisableClose = true;
            this.bar5.OptionsBar.DrawBorder = false;
            this.bar5.OptionsBar.DrawDragBorder = false;
            this.bar5.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar5, "bar5");
            // 
            // bar_btn_project_open
            // 
            resources.ApplyResources(this.bar_btn_project_open, "bar_btn_project_open");
            this.bar_btn_project_open.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_open.Glyph")));
            this.bar_btn_project_open.Id = 1;
            this.bar_btn_project_open.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.bar_btn_project_open.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_open.LargeGlyph")));
            this.bar_btn_project_open.Name = "bar_btn_project_open";
            this.bar_btn_project_open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_open_ItemClick);
            // 
            // bar_btn_project_create
            // 
            resources.ApplyResources(this.bar_btn_project_create, "bar_btn_project_create");
            this.bar_btn_project_create.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_create.Glyph")));
            this.bar_btn_project_create.Id = 0;
            this.bar_btn_project_create.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.bar_btn_project_create.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_create.LargeGlyph")));
            this.bar_btn_project_create.Name = "bar_btn_project_create";
            this.bar_btn_project_create.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_create_ItemClick);
            // 
            // bar_btn_prj_import_quick
            // 
            resources.ApplyResources(this.bar_btn_prj_import_quick, "bar_btn_prj_import_quick");
            this.bar_btn_prj_import_quick.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_import_quick.Glyph")));
            this.bar_btn_prj_import_quick.Id = 35;
            this.bar_btn_prj_import_quick.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.bar_btn_prj_import_quick.Name = "bar_btn_prj_import_quick";
            // 
            // bar_btn_project_refresh
            // 
            resources.ApplyResources(this.bar_btn_project_refresh, "bar_btn_project_refresh");
            this.bar_btn_project_refresh.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_refresh.Glyph")));
            this.bar_btn_project_refresh.Id = 26;
            this.bar_btn_project_refresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
            this.bar_btn_project_refresh.Name = "bar_btn_project_refresh";
            this.bar_btn_project_refresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_refresh_ItemClick);
            // 
            // bar_sub_project
            // 
            resources.ApplyResources(this.bar_sub_project, "bar_sub_project");
            this.bar_sub_project.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.True;
            this.bar_sub_project.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_sub_project.Glyph")));
            this.bar_sub_project.Id = 16;
            this.bar_sub_project.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_unload),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_revision),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_repair),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_export),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_import),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_optionexp_findreplace, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_uploadwirespec),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_report)});
            this.bar_sub_project.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("bar_sub_project.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.bar_sub_project.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("bar_sub_project.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.bar_sub_project.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("bar_sub_project.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.bar_sub_project.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("bar_sub_project.MenuAppearance.HeaderItemAppearance.Image")));
            this.bar_sub_project.Name = "bar_sub_project";
            this.bar_sub_project.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bar_btn_prj_unload
            // 
            resources.ApplyResources(this.bar_btn_prj_unload, "bar_btn_prj_unload");
            this.bar_btn_prj_unload.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_unload.Glyph")));
            this.bar_btn_prj_unload.Id = 27;
            this.bar_btn_prj_unload.Name = "bar_btn_prj_unload";
            this.bar_btn_prj_unload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_unload_ItemClick);
            // 
            // bar_btn_prj_delete
            // 
            resources.ApplyResources(this.bar_btn_prj_delete, "bar_btn_prj_delete");
            this.bar_btn_prj_delete.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_delete.Glyph")));
            this.bar_btn_prj_delete.Id = 17;
            this.bar_btn_prj_delete.Name = "bar_btn_prj_delete";
            this.bar_btn_prj_delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_delete_ItemClick);
            // 
            // bar_btn_prj_edit
            // 
            resources.ApplyResources(this.bar_btn_prj_edit, "bar_btn_prj_edit");
            this.bar_btn_prj_edit.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_edit.Glyph")));
            this.bar_btn_prj_edit.Id = 18;
            this.bar_btn_prj_edit.Name = "bar_btn_prj_edit";
            this.bar_btn_prj_edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_edit_ItemClick);
            // 
            // bar_btn_prj_copy
            // 
            resources.ApplyResources(this.bar_btn_prj_copy, "bar_btn_prj_copy");
            this.bar_btn_prj_copy.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_copy.Glyph")));
            this.bar_btn_prj_copy.Id = 19;
            this.bar_btn_prj_copy.Name = "bar_btn_prj_copy";
            this.bar_btn_prj_copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_copy_ItemClick);
            // 
            // bar_btn_prj_revision
            // 
            resources.ApplyResources(this.bar_btn_prj_revision, "bar_btn_prj_revision");
            this.bar_btn_prj_revision.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_revision.Glyph")));
            this.bar_btn_prj_revision.Id = 23;
            this.bar_btn_prj_revision.Name = "bar_btn_prj_revision";
            this.bar_btn_prj_revision.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_revision_ItemClick);
            // 
            // bar_btn_prj_repair
            // 
            resources.ApplyResources(this.bar_btn_prj_repair, "bar_btn_prj_repair");
            this.bar_btn_prj_repair.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_repair.Glyph")));
            this.bar_btn_prj_repair.Id = 28;
            this.bar_btn_prj_repair.Name = "bar_btn_prj_repair";
            this.bar_btn_prj_repair.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_repair_ItemClick);
            // 
            // bar_btn_prj_export
            // 
            resources.ApplyResources(this.bar_btn_prj_export, "bar_btn_prj_export");
            this.bar_btn_prj_export.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_export.Glyph")));
            this.bar_btn_prj_export.Id = 32;
            this.bar_btn_prj_export.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_export_binary),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_export_json)});
            this.bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_export.MenuAppearance.HeaderItemAppearance.Image")));
            this.bar_btn_prj_export.Name = "bar_btn_prj_export";
            // 
            // bar_btn_prj_export_binary
            // 
            resources.ApplyResources(this.bar_btn_prj_export_binary, "bar_btn_prj_export_binary");
            this.bar_btn_prj_export_binary.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.bar_btn_prj_export_binary.Id = 33;
            this.bar_btn_prj_export_binary.Name = "bar_btn_prj_export_binary";
            this.bar_btn_prj_export_binary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_export_binary_ItemClick);
            // 
            // bar_btn_prj_export_json
            // 
            resources.ApplyResources(this.bar_btn_prj_export_json, "bar_btn_prj_export_json");
            this.bar_btn_prj_export_json.Id = 34;
            this.bar_btn_prj_export_json.Name = "bar_btn_prj_export_json";
            this.bar_btn_prj_export_json.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_export_json_ItemClick);
            // 
            // bar_btn_prj_import
            // 
            resources.ApplyResources(this.bar_btn_prj_import, "bar_btn_prj_import");
            this.bar_btn_prj_import.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_import.Glyph")));
            this.bar_btn_prj_import.Id = 21;
            this.bar_btn_prj_import.Name = "bar_btn_prj_import";
            this.bar_btn_prj_import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_import_ItemClick);
            // 
            // bar_btn_optionexp_findreplace
            // 
            resources.ApplyResources(this.bar_btn_optionexp_findreplace, "bar_btn_optionexp_findreplace");
            this.bar_btn_optionexp_findreplace.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionexp_findreplace.Glyph")));
            this.bar_btn_optionexp_findreplace.Id = 31;
            this.bar_btn_optionexp_findreplace.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionexp_findreplace.LargeGlyph")));
            this.bar_btn_optionexp_findreplace.Name = "bar_btn_optionexp_findreplace";
            this.bar_btn_optionexp_findreplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_optionexp_findreplace_ItemClick);
            // 
            // bar_btn_uploadwirespec
            // 
            resources.ApplyResources(this.bar_btn_uploadwirespec, "bar_btn_uploadwirespec");
            this.bar_btn_uploadwirespec.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_uploadwirespec.Glyph")));
            this.bar_btn_uploadwirespec.Id = 36;
            this.bar_btn_uploadwirespec.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_uploadwirespec.LargeGlyph")));
            this.bar_btn_uploadwirespec.Name = "bar_btn_uploadwirespec";
            this.bar_btn_uploadwirespec.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_uploadwirespec_ItemClick);
            // 
            // bar_btn_Sync
            // 
            this.bar_btn_Sync.Id = 37;
            this.bar_btn_Sync.Name = "bar_btn_Sync";
            this.bar_btn_Sync.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_Sync_ItemClick);
            // 
            // bar_btn_prj_report
            // 
            resources.ApplyResources(this.bar_btn_prj_report, "bar_btn_prj_report");
            this.bar_btn_prj_report.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_report.Glyph")));
            this.bar_btn_prj_report.Id = 22;
            this.bar_btn_prj_report.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_report.LargeGlyph")));
            this.bar_btn_prj_report.Name = "bar_btn_prj_report";
            this.bar_btn_prj_report.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_report_ItemClick);
            // 
            // bar_btn_add_folder
            // 
            resources.ApplyResources(this.bar_btn_add_folder, "bar_btn_add_folder");
            this.bar_btn_add_folder.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_folder.Glyph")));
            this.bar_btn_add_folder.Id = 24;
            this.bar_btn_add_folder.Name = "bar_btn_add_folder";
            this.bar_btn_add_folder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_add_folder_ItemClick);
            // 
            // bar_btn_reorder_sheetlist
            // 
            resources.ApplyResources(this.bar_btn_reorder_sheetlist, "bar_btn_reorder_sheetlist");
            this.bar_btn_reorder_sheetlist.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_reorder_sheetlist.Glyph")));
            this.bar_btn_reorder_sheetlist.Id = 29;
            this.bar_btn_reorder_sheetlist.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q));
            this.bar_btn_reorder_sheetlist.Name = "bar_btn_reorder_sheetlist";
            this.bar_btn_reorder_sheetlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_reorder_sheetlist_ItemClick);
            // 
            // bar_btn_add_diagram
            // 
            resources.ApplyResources(this.bar_btn_add_diagram, "bar_btn_add_diagram");
            this.bar_btn_add_diagram.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_diagram.Glyph")));
            this.bar_btn_add_diagram.Id = 13;
            this.bar_btn_add_diagram.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
            this.bar_btn_add_diagram.Name = "bar_btn_add_diagram";
            this.bar_btn_add_diagram.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_add_diagram_ItemClick);
            // 
            // bar_sub_print
            // 
            resources.ApplyResources(this.bar_sub_print, "bar_sub_print");
            this.bar_sub_print.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.True;
            this.bar_sub_print.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_sub_print.Glyph")));
            this.bar_sub_print.Id = 6;
            this.bar_sub_print.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_sub_print.LargeGlyph")));
            this.bar_sub_print.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_paper_print),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_export_pdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_export_color_pdf)});
            this.bar_sub_print.MenuAppearance.HeaderItemAppearance.FontSizeDelta = ((int)(resources.GetObject("bar_sub_print.MenuAppearance.HeaderItemAppearance.FontSizeDelta")));
            this.bar_sub_print.MenuAppearance.HeaderItemAppearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("bar_sub_print.MenuAppearance.HeaderItemAppearance.FontStyleDelta")));
            this.bar_sub_print.MenuAppearance.HeaderItemAppearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("bar_sub_print.MenuAppearance.HeaderItemAppearance.GradientMode")));
            this.bar_sub_print.MenuAppearance.HeaderItemAppearance.Image = ((System.Drawing.Image)(resources.GetObject("bar_sub_print.MenuAppearance.HeaderItemAppearance.Image")));
            this.bar_sub_print.Name = "bar_sub_print";
            this.bar_sub_print.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bar_btn_paper_print
            // 
            resources.ApplyResources(this.bar_btn_paper_print, "bar_btn_paper_print");
            this.bar_btn_paper_print.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_paper_print.Glyph")));
            this.bar_btn_paper_print.Id = 25;
            this.bar_btn_paper_print.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_paper_print.LargeGlyph")));
            this.bar_btn_paper_print.Name = "bar_btn_paper_print";
            this.bar_btn_paper_print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_paper_print_ItemClick);
            // 
            // bar_btn_export_pdf
            // 
            resources.ApplyResources(this.bar_btn_export_pdf, "bar_btn_export_pdf");
            this.bar_btn_export_pdf.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_pdf.Glyph")));
            this.bar_btn_export_pdf.Id = 7;
            this.bar_btn_export_pdf.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_pdf.LargeGlyph")));
            this.bar_btn_export_pdf.Name = "bar_btn_export_pdf";
            this.bar_btn_export_pdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_export_pdf_ItemClick);
            // 
            // bar_btn_export_color_pdf
            // 
            resources.ApplyResources(this.bar_btn_export_color_pdf, "bar_btn_export_color_pdf");
            this.bar_btn_export_color_pdf.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_color_pdf.Glyph")));
            this.bar_btn_export_color_pdf.Id = 30;
            this.bar_btn_export_color_pdf.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_color_pdf.LargeGlyph")));
            this.bar_btn_export_color_pdf.Name = "bar_btn_export_color_pdf";
            this.bar_btn_export_color_pdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_export_color_pdf_ItemClick);
            // 
            // bar6
            // 
            this.bar6.BarName = "Status bar";
            this.bar6.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar6.DockCol = 0;
            this.bar6.DockRow = 0;
            this.bar6.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar6.OptionsBar.AllowQuickCustomization = false;
            this.bar6.OptionsBar.DrawDragBorder = false;
            this.bar6.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar6, "bar6");
            this.bar6.Visible = false;
            // 
            // barDockControl1
            // 
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            this.barDockControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControl1.Appearance.FontSizeDelta")));
            this.barDockControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControl1.Appearance.FontStyleDelta")));
            this.barDockControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl1.Appearance.GradientMode")));
            this.barDockControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl1.Appearance.Image")));
            this.barDockControl1.CausesValidation = false;
            // 
            // barDockControl2
            // 
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            this.barDockControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControl2.Appearance.FontSizeDelta")));
            this.barDockControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControl2.Appearance.FontStyleDelta")));
            this.barDockControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl2.Appearance.GradientMode")));
            this.barDockControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl2.Appearance.Image")));
            this.barDockControl2.CausesValidation = false;
            // 
            // barDockControl3
            // 
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            this.barDockControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControl3.Appearance.FontSizeDelta")));
            this.barDockControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControl3.Appearance.FontStyleDelta")));
            this.barDockControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl3.Appearance.GradientMode")));
            this.barDockControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl3.Appearance.Image")));
            this.barDockControl3.CausesValidation = false;
            // 
            // barDockControl4
            // 
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            this.barDockControl4.Appearance.FontSizeDelta = ((int)(resources.GetObject("barDockControl4.Appearance.FontSizeDelta")));
            this.barDockControl4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barDockControl4.Appearance.FontStyleDelta")));
            this.barDockControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControl4.Appearance.GradientMode")));
            this.barDockControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControl4.Appearance.Image")));
            this.barDockControl4.CausesValidation = false;
            // 
            // ProjectMainTree
            // 
            resources.ApplyResources(this.ProjectMainTree, "ProjectMainTree");
            this.ProjectMainTree.AllowDrop = true;
            this.ProjectMainTree.App = null;
            this.ProjectMainTree.Name = "ProjectMainTree";
            this.ProjectMainTree.StateImageList = this.img_coll_project;
            // 
            // img_coll_project
            // 
            this.img_coll_project.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("img_coll_project.ImageStream")));
            this.img_coll_project.InsertGalleryImage("project_16x16.png", "images/programming/project_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/programming/project_16x16.png"), 0);
            this.img_coll_project.Images.SetKeyName(0, "project_16x16.png");
            this.img_coll_project.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 1);
            this.img_coll_project.Images.SetKeyName(1, "open_16x16.png");
            this.img_coll_project.InsertGalleryImage("stepline_16x16.png", "images/chart/stepline_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/chart/stepline_16x16.png"), 2);
            this.img_coll_project.Images.SetKeyName(2, "stepline_16x16.png");
            // 
            // PnlLogicProjectMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ProjectMainTree);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "PnlLogicProjectMain";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectMainTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_coll_project)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar5;
        private DevExpress.XtraBars.Bar bar6;
        private DevExpress.XtraBars.BarButtonItem bar_btn_export_pdf;
        public DevxLogicMainTree ProjectMainTree;
        private DevExpress.Utils.ImageCollection img_coll_project;
        public DevExpress.XtraBars.BarButtonItem bar_btn_prj_delete;
        public DevExpress.XtraBars.BarButtonItem bar_btn_prj_edit;
        public DevExpress.XtraBars.BarButtonItem bar_btn_prj_copy;
        public DevExpress.XtraBars.BarButtonItem bar_btn_prj_import;
        public DevExpress.XtraBars.BarButtonItem bar_btn_prj_revision;
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_report;
        private DevExpress.XtraBars.BarButtonItem bar_btn_paper_print;
        public DevExpress.XtraBars.BarButtonItem bar_btn_project_create;
        public DevExpress.XtraBars.BarButtonItem bar_btn_project_open;
        public DevExpress.XtraBars.BarSubItem bar_sub_print;
        public DevExpress.XtraBars.BarButtonItem bar_btn_add_diagram;
        public DevExpress.XtraBars.BarSubItem bar_sub_project;
        public DevExpress.XtraBars.BarButtonItem bar_btn_add_folder;
        public DevExpress.XtraBars.BarButtonItem bar_btn_project_refresh;
        public DevExpress.XtraBars.BarButtonItem bar_btn_Sync = new DevExpress.XtraBars.BarButtonItem(); // the sync button PackageEditor registers (PanelWireAutoDescription), on the main bar as in the 037 copy
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_unload;
        public DevExpress.XtraBars.BarButtonItem bar_btn_prj_repair;
        public DevExpress.XtraBars.BarButtonItem bar_btn_reorder_sheetlist;
        private DevExpress.XtraBars.BarButtonItem bar_btn_export_color_pdf;
        private DevExpress.XtraBars.BarButtonItem bar_btn_optionexp_findreplace;
        private DevExpress.XtraBars.BarSubItem bar_btn_prj_export;
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_export_binary;
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_export_json;
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_import_quick;
        private DevExpress.XtraBars.BarButtonItem bar_btn_uploadwirespec;
    }
}
