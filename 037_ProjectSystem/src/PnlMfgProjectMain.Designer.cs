using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using Localization;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars.Docking;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ProjectSystem.Util;

namespace ProjectSystem
{
    [Localizable(true)]
    public class PnlMfgProjectMain : XtraUserControl
    {
        #region Designer
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar5;
        private DevExpress.XtraBars.Bar bar6;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;

        private DevExpress.XtraBars.BarButtonItem bar_btn_export_pdf;
        public DevxMfgMainTree MfgProjectMainTree;
        private DevExpress.Utils.ImageCollection img_coll_project;
        
        public BarButtonItem bar_btn_prj_delete;
        public BarButtonItem bar_btn_prj_edit;
        public BarButtonItem bar_btn_prj_copy;
        public BarButtonItem bar_btn_prj_export;
        public BarButtonItem bar_btn_prj_import;
        public BarButtonItem bar_btn_prj_revision;
        private BarButtonItem bar_btn_prj_report;
        private BarButtonItem bar_btn_paper_print;
        public BarButtonItem bar_btn_project_create;
        public BarButtonItem bar_btn_project_open;
        public BarSubItem bar_sub_print;
        public BarButtonItem bar_btn_add_diagram;
        public BarSubItem bar_sub_project;
        public BarButtonItem bar_btn_add_folder;
        public BarButtonItem bar_btn_project_refresh;
        private BarButtonItem bar_btn_prj_unload;
        public BarButtonItem bar_btn_prj_repair;
        public BarButtonItem bar_btn_reorder_sheetlist;
        private BarButtonItem bar_btn_prj_import_quick;
        private BarButtonItem bar_btn_export_color_pdf;
        public BarButtonItem bar_btn_Sync;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlMfgProjectMain));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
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
            this.bar_btn_prj_export = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_import = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_prj_report = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_folder = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_reorder_sheetlist = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_diagram = new DevExpress.XtraBars.BarButtonItem();
            this.bar_sub_print = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_paper_print = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_export_pdf = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_export_color_pdf = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_Sync = new DevExpress.XtraBars.BarButtonItem();
            this.bar6 = new DevExpress.XtraBars.Bar();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.MfgProjectMainTree = new ProjectSystem.DevxMfgMainTree();
            this.img_coll_project = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MfgProjectMainTree)).BeginInit();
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

            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.barManager1;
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
            this.bar_btn_prj_export,
            this.bar_btn_prj_import,
            this.bar_btn_prj_report,
            this.bar_btn_prj_revision,
            this.bar_btn_add_folder,
            this.bar_btn_paper_print,
            this.bar_btn_project_refresh,
            this.bar_btn_prj_unload,
            this.bar_btn_prj_repair,
            this.bar_btn_reorder_sheetlist,
            this.bar_btn_prj_import_quick,
            this.bar_btn_export_color_pdf,
            this.bar_btn_Sync});
            this.barManager2.MainMenu = this.bar5;
            this.barManager2.MaxItemId = 33;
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
            this.bar_btn_project_open.Id = 1;
            this.bar_btn_project_open.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_open.ImageOptions.Image")));
            this.bar_btn_project_open.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_open.ImageOptions.LargeImage")));
            this.bar_btn_project_open.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.bar_btn_project_open.Name = "bar_btn_project_open";
            this.bar_btn_project_open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_open_ItemClick);
            // 
            // bar_btn_project_create
            // 
            resources.ApplyResources(this.bar_btn_project_create, "bar_btn_project_create");
            this.bar_btn_project_create.Id = 0;
            this.bar_btn_project_create.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_create.ImageOptions.Image")));
            this.bar_btn_project_create.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_create.ImageOptions.LargeImage")));
            this.bar_btn_project_create.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.bar_btn_project_create.Name = "bar_btn_project_create";
            this.bar_btn_project_create.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_create_ItemClick);
            // 
            // bar_btn_prj_import_quick
            // 
            resources.ApplyResources(this.bar_btn_prj_import_quick, "bar_btn_prj_import_quick");
            this.bar_btn_prj_import_quick.Id = 30;
            this.bar_btn_prj_import_quick.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_import_quick.ImageOptions.Image")));
            this.bar_btn_prj_import_quick.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.bar_btn_prj_import_quick.Name = "bar_btn_prj_import_quick";
            this.bar_btn_prj_import_quick.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_import_quick_ItemClick);
            // 
            // bar_btn_project_refresh
            // 
            resources.ApplyResources(this.bar_btn_project_refresh, "bar_btn_project_refresh");
            this.bar_btn_project_refresh.Id = 26;
            this.bar_btn_project_refresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_refresh.ImageOptions.Image")));
            this.bar_btn_project_refresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
            this.bar_btn_project_refresh.Name = "bar_btn_project_refresh";
            this.bar_btn_project_refresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_refresh_ItemClick);

            // 
            // bar_sub_project
            // 
            this.bar_sub_project.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.bar_sub_project, "bar_sub_project");
            this.bar_sub_project.Id = 16;
            this.bar_sub_project.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_sub_project.ImageOptions.Image")));
            this.bar_sub_project.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_unload),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_copy),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_revision),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_repair),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_export, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_import),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_report, true)});
            this.bar_sub_project.Name = "bar_sub_project";
            this.bar_sub_project.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bar_btn_prj_unload
            // 
            resources.ApplyResources(this.bar_btn_prj_unload, "bar_btn_prj_unload");
            this.bar_btn_prj_unload.Id = 27;
            this.bar_btn_prj_unload.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_unload.ImageOptions.Image")));
            this.bar_btn_prj_unload.Name = "bar_btn_prj_unload";
            this.bar_btn_prj_unload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_unload_ItemClick);
            // 
            // bar_btn_prj_delete
            // 
            resources.ApplyResources(this.bar_btn_prj_delete, "bar_btn_prj_delete");
            this.bar_btn_prj_delete.Id = 17;
            this.bar_btn_prj_delete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_delete.ImageOptions.Image")));
            this.bar_btn_prj_delete.Name = "bar_btn_prj_delete";
            this.bar_btn_prj_delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_delete_ItemClick);
            // 
            // bar_btn_prj_edit
            // 
            resources.ApplyResources(this.bar_btn_prj_edit, "bar_btn_prj_edit");
            this.bar_btn_prj_edit.Id = 18;
            this.bar_btn_prj_edit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_edit.ImageOptions.Image")));
            this.bar_btn_prj_edit.Name = "bar_btn_prj_edit";
            this.bar_btn_prj_edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_edit_ItemClick);
            // 
            // bar_btn_prj_copy
            // 
            resources.ApplyResources(this.bar_btn_prj_copy, "bar_btn_prj_copy");
            this.bar_btn_prj_copy.Id = 19;
            this.bar_btn_prj_copy.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_copy.ImageOptions.Image")));
            this.bar_btn_prj_copy.Name = "bar_btn_prj_copy";
            this.bar_btn_prj_copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_copy_ItemClick);
            // 
            // bar_btn_prj_revision
            // 
            resources.ApplyResources(this.bar_btn_prj_revision, "bar_btn_prj_revision");
            this.bar_btn_prj_revision.Id = 23;
            this.bar_btn_prj_revision.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_revision.ImageOptions.Image")));
            this.bar_btn_prj_revision.Name = "bar_btn_prj_revision";
            this.bar_btn_prj_revision.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_revision_ItemClick);
            // 
            // bar_btn_prj_repair
            // 
            resources.ApplyResources(this.bar_btn_prj_repair, "bar_btn_prj_repair");
            this.bar_btn_prj_repair.Id = 28;
            this.bar_btn_prj_repair.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_repair.ImageOptions.Image")));
            this.bar_btn_prj_repair.Name = "bar_btn_prj_repair";
            this.bar_btn_prj_repair.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_repair_ItemClick);
            // 
            // bar_btn_prj_export
            // 
            resources.ApplyResources(this.bar_btn_prj_export, "bar_btn_prj_export");
            this.bar_btn_prj_export.Id = 20;
            this.bar_btn_prj_export.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_export.ImageOptions.Image")));
            this.bar_btn_prj_export.Name = "bar_btn_prj_export";
            this.bar_btn_prj_export.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_export_ItemClick);
            // 
            // bar_btn_prj_import
            // 
            resources.ApplyResources(this.bar_btn_prj_import, "bar_btn_prj_import");
            this.bar_btn_prj_import.Id = 21;
            this.bar_btn_prj_import.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_import.ImageOptions.Image")));
            this.bar_btn_prj_import.Name = "bar_btn_prj_import";
            this.bar_btn_prj_import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_import_ItemClick);
            // 
            // bar_btn_prj_report
            // 
            resources.ApplyResources(this.bar_btn_prj_report, "bar_btn_prj_report");
            this.bar_btn_prj_report.Id = 22;
            this.bar_btn_prj_report.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_report.ImageOptions.Image")));
            this.bar_btn_prj_report.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_report.ImageOptions.LargeImage")));
            this.bar_btn_prj_report.Name = "bar_btn_prj_report";
            this.bar_btn_prj_report.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_report_ItemClick);
            // 
            // bar_btn_add_folder
            // 
            resources.ApplyResources(this.bar_btn_add_folder, "bar_btn_add_folder");
            this.bar_btn_add_folder.Id = 24;
            this.bar_btn_add_folder.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_folder.ImageOptions.Image")));
            this.bar_btn_add_folder.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M));
            this.bar_btn_add_folder.Name = "bar_btn_add_folder";
            this.bar_btn_add_folder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_add_folder_ItemClick);
            // 
            // bar_btn_reorder_sheetlist
            // 
            resources.ApplyResources(this.bar_btn_reorder_sheetlist, "bar_btn_reorder_sheetlist");
            this.bar_btn_reorder_sheetlist.Id = 29;
            this.bar_btn_reorder_sheetlist.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_reorder_sheetlist.ImageOptions.Image")));
            this.bar_btn_reorder_sheetlist.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q));
            this.bar_btn_reorder_sheetlist.Name = "bar_btn_reorder_sheetlist";
            this.bar_btn_reorder_sheetlist.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bar_btn_reorder_sheetlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_reorder_sheetlist_ItemClick);
            // 
            // bar_btn_add_diagram
            // 
            resources.ApplyResources(this.bar_btn_add_diagram, "bar_btn_add_diagram");
            this.bar_btn_add_diagram.Id = 13;
            this.bar_btn_add_diagram.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_diagram.ImageOptions.Image")));
            this.bar_btn_add_diagram.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
            this.bar_btn_add_diagram.Name = "bar_btn_add_diagram";
            this.bar_btn_add_diagram.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_add_diagram_ItemClick);
            // 
            // bar_sub_print
            // 
            this.bar_sub_print.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.bar_sub_print, "bar_sub_print");
            this.bar_sub_print.Id = 6;
            this.bar_sub_print.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_sub_print.ImageOptions.Image")));
            this.bar_sub_print.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_sub_print.ImageOptions.LargeImage")));
            this.bar_sub_print.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_paper_print),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_export_pdf),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_export_color_pdf)});
            this.bar_sub_print.Name = "bar_sub_print";
            this.bar_sub_print.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bar_btn_paper_print
            // 
            resources.ApplyResources(this.bar_btn_paper_print, "bar_btn_paper_print");
            this.bar_btn_paper_print.Id = 25;
            this.bar_btn_paper_print.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_paper_print.ImageOptions.Image")));
            this.bar_btn_paper_print.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_paper_print.ImageOptions.LargeImage")));
            this.bar_btn_paper_print.Name = "bar_btn_paper_print";
            this.bar_btn_paper_print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_paper_print_ItemClick);
            // 
            // bar_btn_export_pdf
            // 
            resources.ApplyResources(this.bar_btn_export_pdf, "bar_btn_export_pdf");
            this.bar_btn_export_pdf.Id = 7;
            this.bar_btn_export_pdf.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_pdf.ImageOptions.Image")));
            this.bar_btn_export_pdf.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_pdf.ImageOptions.LargeImage")));
            this.bar_btn_export_pdf.Name = "bar_btn_export_pdf";
            this.bar_btn_export_pdf.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bar_btn_export_pdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_export_pdf_ItemClick);
            // 
            // bar_btn_export_color_pdf
            // 
            resources.ApplyResources(this.bar_btn_export_color_pdf, "bar_btn_export_color_pdf");
            this.bar_btn_export_color_pdf.Id = 31;
            this.bar_btn_export_color_pdf.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_color_pdf.ImageOptions.Image")));
            this.bar_btn_export_color_pdf.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_color_pdf.ImageOptions.LargeImage")));
            this.bar_btn_export_color_pdf.Name = "bar_btn_export_color_pdf";
            this.bar_btn_export_color_pdf.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bar_btn_export_color_pdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_export_color_pdf_ItemClick);
            // 
            // bar_btn_Sync
            // 
            this.bar_btn_Sync.Id = 32;
            this.bar_btn_Sync.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_Sync.ImageOptions.Image")));
            this.bar_btn_Sync.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_Sync.ImageOptions.LargeImage")));
            this.bar_btn_Sync.Name = "bar_btn_Sync";
            this.bar_btn_Sync.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bar_btn_Sync.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_sync_ItemClick);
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
            this.barDockControl1.CausesValidation = false;
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            this.barDockControl1.Manager = this.barManager2;
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            this.barDockControl2.Manager = this.barManager2;
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            this.barDockControl3.Manager = this.barManager2;
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            this.barDockControl4.Manager = this.barManager2;
            // 
            // MfgProjectMainTree
            // 
            this.MfgProjectMainTree.AllowDrop = true;
            this.MfgProjectMainTree.App = null;
            this.MfgProjectMainTree.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.MfgProjectMainTree, "MfgProjectMainTree");
            this.MfgProjectMainTree.Name = "MfgProjectMainTree";
            this.MfgProjectMainTree.StateImageList = this.img_coll_project;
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
            this.img_coll_project.Images.SetKeyName(3, "diagram_MFG.png");
            // 
            // PnlMfgProjectMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MfgProjectMainTree);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "PnlMfgProjectMain";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MfgProjectMainTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.img_coll_project)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public PnlMfgProjectMain()
        {
            InitializeComponent();

            MfgProjectMainTree.Columns["Seq."].Visible = false;
            #region Reorder Sheetlist에 대한 초기설정
            this.bar_btn_add_folder.Visibility = BarItemVisibility.Never;
            this.bar_sub_project.ItemClick += new ItemClickEventHandler(bar_sub_project_ItemClick);
            this.MfgProjectMainTree.KeyDown += MfgProjectMainTree_KeyDown;
            this.bar_btn_Sync.Visibility = BarItemVisibility.Always;
            #endregion
        }

        public void InitButtonsEnable(AuthManager am)
        {
            Dictionary<string, string> auths = am.AuthPermissions;
            bar_btn_prj_unload.Enabled = true;
            bar_btn_prj_delete.Enabled = true;
            bar_btn_prj_edit.Enabled = true;
            bar_btn_prj_copy.Enabled = true;
            bar_btn_prj_repair.Enabled = true;
            bar_btn_prj_revision.Enabled = true;
            bar_btn_prj_export.Enabled = true;
            bar_btn_prj_import.Enabled = true;
            bar_btn_prj_import_quick.Enabled = true;
            bar_btn_prj_report.Enabled = true;
            bar_btn_Sync.Enabled = true;
            
            if(!auths.ContainsKey(AuthUtil.GetEditProjectAuth(Module)))
            {
                bar_btn_prj_unload.Enabled = false;
                bar_btn_prj_delete.Enabled = false;
                bar_btn_prj_edit.Enabled = false;
                bar_btn_prj_copy.Enabled = false;
                bar_btn_prj_repair.Enabled = false;
                bar_btn_prj_revision.Enabled = false;
                bar_btn_prj_export.Enabled = false;
                bar_btn_prj_import.Enabled = false;
                bar_btn_prj_import_quick.Enabled = false;
            }


            if (auths.ContainsKey(AuthUtil.GetReportAuth(Module)))
                bar_btn_prj_report.Enabled = true;
            else
                bar_btn_prj_report.Enabled = false;
            
        }

        private String Module
        {
            get
            {
                return AccessConfigService.AccessConfiguration.ActiveModule;
            }
        }


        #region Event Handlers

        private void bar_sub_project_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        #endregion

        public void SetBarItemVisibilities(bool visible)
        {
            BarItemVisibility viewOption;
            if (visible) viewOption = BarItemVisibility.Always;
            else viewOption = BarItemVisibility.Never;

            List<BarButtonItem> buttonItems = new List<BarButtonItem>() {
                bar_btn_prj_delete, bar_btn_prj_edit, bar_btn_prj_copy, bar_btn_prj_revision,
                bar_btn_prj_export,bar_btn_prj_import, bar_btn_prj_report};

            foreach (BarButtonItem buttonItem in buttonItems)
            {
                buttonItem.Visibility = viewOption;
            }
        }

        public IApp App { get; set; }

        public void Localize(IApp app)
        {
            App = app;
            MenuLocalizer localizer = app.Localizer;

            Dictionary<MenuStrings, BarButtonItem> buttons = new Dictionary<MenuStrings, BarButtonItem>();
            buttons.Add(MenuStrings.Menu_Project_Unload, bar_btn_prj_unload);
            buttons.Add(MenuStrings.Menu_Project_Delete, bar_btn_prj_delete);
            buttons.Add(MenuStrings.Menu_Project_Edit, bar_btn_prj_edit);
            buttons.Add(MenuStrings.Menu_Project_Copy, bar_btn_prj_copy);
            buttons.Add(MenuStrings.Menu_Project_SheetList_Control, bar_btn_prj_revision);
            buttons.Add(MenuStrings.Menu_Project_DrawingCheck_Repair, bar_btn_prj_repair);
            buttons.Add(MenuStrings.Menu_Project_Export, bar_btn_prj_export);
            buttons.Add(MenuStrings.Menu_Project_Import, bar_btn_prj_import);
            buttons.Add(MenuStrings.Menu_Project_Print, bar_btn_prj_report);
            buttons.Add(MenuStrings.Menu_Project_Sync, bar_btn_Sync);

            foreach (KeyValuePair<MenuStrings, BarButtonItem> button in buttons)
            {
                LocMenu menu = localizer.GetMenu(button.Key);

                button.Value.Caption = menu.Caption;
            }
        }

        public string ProjectCaption
        {
            get
            {
                return bar_btn_project_open.Caption;
            }
            set
            {
                bar_btn_project_open.Caption = value;
            }
        }

        private void bar_btn_prj_unload_ItemClick(object sender, ItemClickEventArgs e)
        {
            App.UnloadProject(App.ProjectTree.SelectedId);
        }

        private void bar_btn_project_open_ItemClick(object sender, ItemClickEventArgs e)
        {
            App.OpenProject();
        }

        private void bar_btn_project_create_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.CreateProject();
        }

        private void bar_btn_project_refresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                App.RefreshProject(App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_delete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.DeleteProject(App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_edit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.EditProject(App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.CopyProject(App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_revision_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.RevisionProject(App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_export_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.ExportProject(App.ProjectTree.SelectedId, false);
        }

        private void bar_btn_prj_import_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.ImportProject();
        }

        private void bar_btn_prj_import_quick_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.ImportProject();
        }

        private void bar_btn_prj_report_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetReportAuth(Module), true))
                App.GenReportInProject();
        }

        private void bar_btn_add_folder_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                App.CreateFolder(App.ProjectTree.SelectedId, 1);
        }

        private void bar_btn_reorder_sheets_ItemClick(object sender, ItemClickEventArgs e)
        {
            App.ReorderSheetNumbers(App.ProjectTree.SelectedId);
        }

        private void bar_btn_add_diagram_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                App.CreateNewDiagram(App.ProjectTree.SelectedId, App.ProjectTree.SelectedId);
        }

        private void bar_btn_paper_print_ItemClick(object sender, ItemClickEventArgs e)
        {
            App.PrintProject(App.ProjectTree.SelectedId);
        }

        private void bar_btn_export_pdf_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.ExportPdfProject(App.ProjectTree.SelectedId, false);
        }

        private void bar_btn_export_color_pdf_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.ExportPdfProject(App.ProjectTree.SelectedId, true);
        }

        private void bar_btn_prj_repair_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                App.RepairProject(App.ProjectTree.SelectedId);
        }

        private void MfgProjectMainTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (App == null) return;

            if (e.KeyCode == Keys.Delete)
            {
                string id = App.ProjectTree.SelectedId;
                int level = App.ProjectTree.SelectedLevel;

                if (!EditUtil.CanDeleteTreeNode(App, id, level)) return;

                switch (level)
                {
                    case 2:
                        if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                            App.DeleteDiagram(id);
                        break;
                    case 0:
                        if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                            App.DeleteProject(id);
                        break;
                }
            }
        }

        private void bar_btn_reorder_sheetlist_ItemClick(object sender, ItemClickEventArgs e)
        {
            App.ReorderSheetNumbers(App.ProjectTree.SelectedId);
        }

        private void bar_btn_sync_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
            {                
                App.LogicSync(App.ProjectTree.SelectedId);
            }
        }
    }
}
