/*
 * Hosts the project tree and its menu bar, and sends each menu command or Delete key press to the
 * application object held in App, usually with the id currently selected in App.ProjectTree. Most
 * commands first ask App.EnabledByAuth for a permission key that AuthUtil builds from the active
 * module, and a denied check stops the action. Localize stores App and fills most captions, so it
 * has to run before the commands are used. InitButtonsEnable and SetBarItemVisibilities then
 * decide which menu items are enabled or shown, from the user's permissions and from a caller's
 * flag.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Skins;
using CircuitDesignPackage;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Util;

using ProjectSystem.Util;
using WW.Cad.Geom;
using System.Drawing;
using NLog;

namespace ProjectSystem
{
    /// <summary>
    /// Marked localizable so that the designer keeps layout, captions and images in resources;
    /// InitializeComponent reads them back through ApplyResources and GetObject.
    /// </summary>
    [System.ComponentModel.Localizable(true)]
    public class PnlLogicProjectMain : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Builds the designer layout first, because the lines below refer to bar items that
        /// InitializeComponent creates.
        /// </summary>
        public PnlLogicProjectMain()
        {
            this.InitializeComponent();

            

            // 去掉文件夹命令
            bar_btn_add_folder.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            // The attached handler is empty, so clicking the project submenu header does nothing
            // beyond opening its drop-down.
            bar_sub_project.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bar_sub_project_ItemClick);

            this.bar_btn_prj_import_quick.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bar_btn_prj_import_quick_ItemClick);

            // Lets the Delete key on the tree remove projects or diagrams through
            // ProjectMainTree_KeyDown.
            this.ProjectMainTree.KeyDown += new KeyEventHandler(this.ProjectMainTree_KeyDown);

            
        }

        /// <summary>
        /// Resets the project commands from the permissions in am. Every button is enabled first
        /// and then switched off where a permission key is missing, so calling this again after a
        /// permission change gives a consistent result. Folder, diagram, refresh, reorder and print
        /// items are not touched here.
        /// </summary>
        public void InitButtonsEnable(AuthManager am)
        {
            var auths = am.AuthPermissions;

            this.bar_btn_prj_unload.Enabled = true;
            this.bar_btn_prj_delete.Enabled = true;
            this.bar_btn_prj_edit.Enabled = true;
            this.bar_btn_prj_copy.Enabled = true;
            this.bar_btn_prj_repair.Enabled = true;
            this.bar_btn_prj_revision.Enabled = true;
            this.bar_btn_prj_export.Enabled = true;
            this.bar_btn_prj_import.Enabled = true;
            this.bar_btn_prj_import_quick.Enabled = true;
            this.bar_btn_prj_report.Enabled = true;
            this.bar_btn_uploadwirespec.Enabled = true;

            // Sync is disabled here whatever the permissions are.
            this.bar_btn_Sync.Enabled = false;

            // Without the edit-project permission, unload stays enabled because it changes nothing
            // stored, while every other project command is disabled.
            if (!auths.ContainsKey(AuthUtil.GetEditProjectAuth(Module)))
            {
                this.bar_btn_prj_unload.Enabled = true;
                this.bar_btn_prj_delete.Enabled = false;
                this.bar_btn_prj_edit.Enabled = false;
                this.bar_btn_prj_copy.Enabled = false;
                this.bar_btn_prj_repair.Enabled = false;
                this.bar_btn_prj_revision.Enabled = false;
                this.bar_btn_prj_export.Enabled = false;
                this.bar_btn_prj_import.Enabled = false;
                this.bar_btn_prj_import_quick.Enabled = false;
                this.bar_btn_uploadwirespec.Enabled = false;
            }

            // Report depends only on the report permission, so a user without edit rights can
            // still generate reports.
            if (auths.ContainsKey(AuthUtil.GetReportAuth(Module)))
                this.bar_btn_prj_report.Enabled = true;
            else
                this.bar_btn_prj_report.Enabled = false;
        }

        /// <summary>
        /// Read on every use, so the permission keys always follow the module that is active at the
        /// moment of the check, not the module at construction.
        /// </summary>
        string Module => AccessConfigService.AccessConfiguration.ActiveModule;

        private void bar_sub_project_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Shows or hides eight project-editing items together. Unload, repair, quick import,
        /// wire-spec upload and Sync keep their current visibility.
        /// </summary>
        public void SetBarItemVisibilities(bool visible)
        {
            DevExpress.XtraBars.BarItemVisibility vis = DevExpress.XtraBars.BarItemVisibility.Always;

            if (!visible)
                vis = DevExpress.XtraBars.BarItemVisibility.Never;

            var items = new System.Collections.Generic.List<DevExpress.XtraBars.BarItem>
            {
                this.bar_btn_prj_delete,
                this.bar_btn_prj_edit,
                this.bar_btn_prj_copy,
                this.bar_btn_prj_revision,
                this.bar_btn_prj_export,
                this.bar_btn_prj_import,
                this.bar_btn_prj_report,
                this.bar_btn_optionexp_findreplace
            };

            foreach (var item in items)
            {
                item.Visibility = vis;
            }
        }

        /// <summary>
        /// Stays null until Localize assigns it, and every command handler calls through it.
        /// </summary>
        public CircuitDesignPackage.Document.IApp App
        {
            get;
            set;
        }

        /// <summary>
        /// Stores app for the handlers and then replaces captions with localized text from
        /// app.Localizer.
        /// </summary>
        public void Localize(CircuitDesignPackage.Document.IApp app)
        {
            App = app;

            var loc = app.Localizer;

            // Dictionary.Add throws on a repeated key, so each MenuStrings value may appear only
            // once. Items not listed here, such as open, create, refresh, add diagram and the
            // print items, keep their resource captions.
            var dic = new System.Collections.Generic.Dictionary<LocalizationPackage.MenuStrings, DevExpress.XtraBars.BarItem>();
            dic.Add(LocalizationPackage.MenuStrings.UnloadProject, this.bar_btn_prj_unload);
            dic.Add(LocalizationPackage.MenuStrings.DeleteProject, this.bar_btn_prj_delete);
            dic.Add(LocalizationPackage.MenuStrings.EditProject, this.bar_btn_prj_edit);
            dic.Add(LocalizationPackage.MenuStrings.CopyProject, this.bar_btn_prj_copy);
            dic.Add(LocalizationPackage.MenuStrings.RevisionProject, this.bar_btn_prj_revision);
            dic.Add(LocalizationPackage.MenuStrings.RepairProject, this.bar_btn_prj_repair);
            dic.Add(LocalizationPackage.MenuStrings.ExportProject, this.bar_btn_prj_export);
            dic.Add(LocalizationPackage.MenuStrings.ImportBinarySnapshot, this.bar_btn_prj_export_binary);
            dic.Add(LocalizationPackage.MenuStrings.ImportProject, this.bar_btn_prj_import);
            dic.Add(LocalizationPackage.MenuStrings.UploadWireSpec, this.bar_btn_uploadwirespec);
            dic.Add(LocalizationPackage.MenuStrings.GenerateProjectReport, this.bar_btn_prj_report);
            dic.Add(LocalizationPackage.MenuStrings.FindAndReplaceOption, this.bar_btn_optionexp_findreplace);

            dic.Add(LocalizationPackage.MenuStrings.SyncProject, this.bar_btn_Sync);

            foreach (var kv in dic)
            {
                // The localizer returns a menu entry, and only its Caption is used.
                var lm = loc.GetMenu(kv.Key);
                kv.Value.Caption = lm.Caption;
            }
        }

        /// <summary>
        /// Reads and writes the caption of the open-project button, so callers can show the current
        /// project name on it.
        /// </summary>
        public string ProjectCaption
        {
            set
            {
                this.bar_btn_project_open.Caption = value;
            }
            get
            {
                return this.bar_btn_project_open.Caption;
            }
        }

        /// <summary>
        /// Unload runs without a permission check and acts on whatever node is selected.
        /// </summary>
        private void bar_btn_prj_unload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.App.UnloadProject(this.App.ProjectTree.SelectedId);
        }

        private void bar_btn_project_open_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.App.OpenProject();
        }

        /// <summary>
        /// Create needs no selected node and only checks the edit-project permission.
        /// </summary>
        private void bar_btn_project_create_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.CreateProject();
        }

        /// <summary>
        /// Refresh is gated by the drawing permission, not the project permission.
        /// </summary>
        private void bar_btn_project_refresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                this.App.RefreshProject(this.App.ProjectTree.SelectedId);
        }

        /// <summary>
        /// Delete, edit, copy, revision and export below follow one pattern: check edit-project
        /// permission, then pass the selected tree id to App.
        /// </summary>
        private void bar_btn_prj_delete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.DeleteProject(this.App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_edit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.EditProject(this.App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_copy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.CopyProject(this.App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_revision_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.RevisionProject(this.App.ProjectTree.SelectedId);
        }

        private void bar_btn_prj_export_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.ExportProject(this.App.ProjectTree.SelectedId, false);
        }

        private void bar_btn_prj_import_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.ImportProject();
        }

        private void bar_btn_prj_import_quick_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.ImportProject();
        }

        /// <summary>
        /// Uses the report permission, matching how InitButtonsEnable enables this button.
        /// </summary>
        private void bar_btn_prj_report_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetReportAuth(Module), true))
                this.App.GenReportInProject();
        }

        /// <summary>
        /// The constructor hides this button, so this handler is reached only if the item is made
        /// visible again.
        /// </summary>
        private void bar_btn_add_folder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                this.App.CreateFolder(this.App.ProjectTree.SelectedId, 1);
        }

        /// <summary>
        /// The selected id is passed for both arguments.
        /// </summary>
        private void bar_btn_add_diagram_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                this.App.CreateNewDiagram(this.App.ProjectTree.SelectedId, this.App.ProjectTree.SelectedId);
        }

        /// <summary>
        /// Printing runs without a permission check.
        /// </summary>
        private void bar_btn_paper_print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.App.PrintProject(this.App.ProjectTree.SelectedId);
        }
        /// <summary>
        /// The boolean chooses the PDF variant: false here, true in the colour handler below.
        /// </summary>
        private void bar_btn_export_pdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.ExportPdfProject(this.App.ProjectTree.SelectedId, false);
        }

        private void bar_btn_export_color_pdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.ExportPdfProject(this.App.ProjectTree.SelectedId, true);
        }

        private void bar_btn_prj_repair_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                this.App.RepairProject(this.App.ProjectTree.SelectedId);
        }

        private void bar_btn_optionexp_findreplace_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                this.App.ReplaceOption(this.App.ProjectTree.SelectedId);
        }

        /// <summary>
        /// Handles Delete on the tree. Level 0 deletes a project and level 2 deletes a diagram,
        /// each behind its own permission. Any other level, for example 1, is ignored.
        /// </summary>
        private void ProjectMainTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses can arrive before Localize has set App, and they are ignored then.
            if (this.App == null)
                return;

            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                var id = this.App.ProjectTree.SelectedId;
                var lev = this.App.ProjectTree.SelectedLevel;

                // EditUtil decides first whether this node may be deleted at all, before any
                // permission is checked.
                if (!EditUtil.CanDeleteTreeNode(this.App, id, lev))
                    return;

                switch (lev)
                {
                    case 0:
                        if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                            this.App.DeleteProject(id);
                        break;
                    case 2:
                        if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                            this.App.DeleteDiagram(id);
                        break;
                }
            }
        }

        /// <summary>
        /// Performs the same call as the plain export handler: ExportProject with false on the
        /// selected id.
        /// </summary>
        private void bar_btn_prj_export_binary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                this.App.ExportProject(this.App.ProjectTree.SelectedId, false);
        }

        /// <summary>
        /// Renumbering sheets is a drawing edit, so the drawing permission guards it.
        /// </summary>
        private void bar_btn_reorder_sheetlist_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                this.App.ReorderSheetNumbers(this.App.ProjectTree.SelectedId);
        }

        /// <summary>
        /// No permission check here; the button is enabled or disabled by InitButtonsEnable
        /// instead.
        /// </summary>
        private void bar_btn_uploadwirespec_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.App.UploadWireSpec();
        }

        /// <summary>
        /// Sync acts on the selected id once the drawing permission is granted. InitButtonsEnable
        /// leaves its button disabled.
        /// </summary>
        private void bar_btn_Sync_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
            {
                this.App.Sync(this.App.ProjectTree.SelectedId);
            }
        }

        /// <summary>
        /// Owns the bar managers and image collection created with it, so disposing it releases
        /// them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container only on explicit disposal, then lets the base control
        /// free its own resources.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlLogicProjectMain));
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
            this.bar_btn_prj_export = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_prj_export_binary = new DevExpress.XtraBars.BarButtonItem();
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
            this.bar_btn_Sync = new DevExpress.XtraBars.BarButtonItem();
            this.bar6 = new DevExpress.XtraBars.Bar();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.ProjectMainTree = new DevxLogicMainTree();
            this.img_coll_project = new DevExpress.Utils.ImageCollection(this.components);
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
            this.bar_btn_project_open.Id = 1;
            this.bar_btn_project_open.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_open.ImageOptions.Image")));
            this.bar_btn_project_open.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_open.ImageOptions.LargeImage")));
            this.bar_btn_project_open.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.bar_btn_project_open.Name = "bar_btn_project_open";
            this.bar_btn_project_open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_open_ItemClick);
            // 
            // bar_btn_project_create
            // 
            resources.ApplyResources(this.bar_btn_project_create, "bar_btn_project_create");
            this.bar_btn_project_create.Id = 0;
            this.bar_btn_project_create.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_create.ImageOptions.Image")));
            this.bar_btn_project_create.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_create.ImageOptions.LargeImage")));
            this.bar_btn_project_create.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.bar_btn_project_create.Name = "bar_btn_project_create";
            this.bar_btn_project_create.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_project_create_ItemClick);
            // 
            // bar_btn_prj_import_quick
            // 
            resources.ApplyResources(this.bar_btn_prj_import_quick, "bar_btn_prj_import_quick");
            this.bar_btn_prj_import_quick.Id = 35;
            this.bar_btn_prj_import_quick.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_import_quick.ImageOptions.Image")));
            this.bar_btn_prj_import_quick.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
            this.bar_btn_prj_import_quick.Name = "bar_btn_prj_import_quick";
            // 
            // bar_btn_project_refresh
            // 
            resources.ApplyResources(this.bar_btn_project_refresh, "bar_btn_project_refresh");
            this.bar_btn_project_refresh.Id = 26;
            this.bar_btn_project_refresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_project_refresh.ImageOptions.Image")));
            this.bar_btn_project_refresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L));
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
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_export),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_import),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_optionexp_findreplace, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_uploadwirespec),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_report)});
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
            this.bar_btn_prj_export.Id = 32;
            this.bar_btn_prj_export.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_export.ImageOptions.Image")));
            this.bar_btn_prj_export.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_prj_export_binary)});
            this.bar_btn_prj_export.Name = "bar_btn_prj_export";
            // 
            // bar_btn_prj_export_binary
            // 
            resources.ApplyResources(this.bar_btn_prj_export_binary, "bar_btn_prj_export_binary");
            this.bar_btn_prj_export_binary.Id = 33;
            this.bar_btn_prj_export_binary.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.bar_btn_prj_export_binary.Name = "bar_btn_prj_export_binary";
            this.bar_btn_prj_export_binary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_export_binary_ItemClick);
            // 
            // bar_btn_prj_import
            // 
            resources.ApplyResources(this.bar_btn_prj_import, "bar_btn_prj_import");
            this.bar_btn_prj_import.Id = 21;
            this.bar_btn_prj_import.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_prj_import.ImageOptions.Image")));
            this.bar_btn_prj_import.Name = "bar_btn_prj_import";
            this.bar_btn_prj_import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_prj_import_ItemClick);
            // 
            // bar_btn_optionexp_findreplace
            // 
            resources.ApplyResources(this.bar_btn_optionexp_findreplace, "bar_btn_optionexp_findreplace");
            this.bar_btn_optionexp_findreplace.Id = 31;
            this.bar_btn_optionexp_findreplace.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionexp_findreplace.ImageOptions.Image")));
            this.bar_btn_optionexp_findreplace.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionexp_findreplace.ImageOptions.LargeImage")));
            this.bar_btn_optionexp_findreplace.Name = "bar_btn_optionexp_findreplace";
            this.bar_btn_optionexp_findreplace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_optionexp_findreplace_ItemClick);
            // 
            // bar_btn_uploadwirespec
            // 
            resources.ApplyResources(this.bar_btn_uploadwirespec, "bar_btn_uploadwirespec");
            this.bar_btn_uploadwirespec.Id = 36;
            this.bar_btn_uploadwirespec.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_uploadwirespec.ImageOptions.Image")));
            this.bar_btn_uploadwirespec.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_uploadwirespec.ImageOptions.LargeImage")));
            this.bar_btn_uploadwirespec.Name = "bar_btn_uploadwirespec";
            this.bar_btn_uploadwirespec.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_uploadwirespec_ItemClick);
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
            this.bar_btn_add_folder.Name = "bar_btn_add_folder";
            this.bar_btn_add_folder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_add_folder_ItemClick);
            // 
            // bar_btn_reorder_sheetlist
            // 
            resources.ApplyResources(this.bar_btn_reorder_sheetlist, "bar_btn_reorder_sheetlist");
            this.bar_btn_reorder_sheetlist.Id = 29;
            this.bar_btn_reorder_sheetlist.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_reorder_sheetlist.ImageOptions.Image")));
            this.bar_btn_reorder_sheetlist.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q));
            this.bar_btn_reorder_sheetlist.Name = "bar_btn_reorder_sheetlist";
            this.bar_btn_reorder_sheetlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_reorder_sheetlist_ItemClick);
            // 
            // bar_btn_add_diagram
            // 
            resources.ApplyResources(this.bar_btn_add_diagram, "bar_btn_add_diagram");
            this.bar_btn_add_diagram.Id = 13;
            this.bar_btn_add_diagram.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_diagram.ImageOptions.Image")));
            this.bar_btn_add_diagram.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K));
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
            this.bar_btn_export_pdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_export_pdf_ItemClick);
            // 
            // bar_btn_export_color_pdf
            // 
            resources.ApplyResources(this.bar_btn_export_color_pdf, "bar_btn_export_color_pdf");
            this.bar_btn_export_color_pdf.Id = 30;
            this.bar_btn_export_color_pdf.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_color_pdf.ImageOptions.Image")));
            this.bar_btn_export_color_pdf.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_export_color_pdf.ImageOptions.LargeImage")));
            this.bar_btn_export_color_pdf.Name = "bar_btn_export_color_pdf";
            this.bar_btn_export_color_pdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_export_color_pdf_ItemClick);
            // 
            // bar_btn_Sync
            // 
            this.bar_btn_Sync.Id = 37;
            this.bar_btn_Sync.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_Sync.ImageOptions.Image")));
            this.bar_btn_Sync.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_Sync.ImageOptions.LargeImage")));
            this.bar_btn_Sync.Name = "bar_btn_Sync";
            this.bar_btn_Sync.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_Sync_ItemClick);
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
            // ProjectMainTree
            // 
            this.ProjectMainTree.AllowDrop = true;
            this.ProjectMainTree.App = null;
            resources.ApplyResources(this.ProjectMainTree, "ProjectMainTree");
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
            this.PerformLayout();
        }

        /// <summary>
        /// Owns the four plain dock controls but no bars.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        /// <summary>
        /// Holds every bar item and both bars, so new menu items must be added to its Items.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar5;
        private DevExpress.XtraBars.Bar bar6;
        private DevExpress.XtraBars.BarButtonItem bar_btn_export_pdf;
        /// <summary>
        /// Public so that outside code can reach the tree. Its App is left null by the designer.
        /// </summary>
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
        public DevExpress.XtraBars.BarButtonItem bar_btn_Sync;
        public DevExpress.XtraBars.BarButtonItem bar_btn_add_diagram;
        public DevExpress.XtraBars.BarSubItem bar_sub_project;
        public DevExpress.XtraBars.BarButtonItem bar_btn_add_folder;
        public DevExpress.XtraBars.BarButtonItem bar_btn_project_refresh;
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_unload;
        public DevExpress.XtraBars.BarButtonItem bar_btn_prj_repair;
        public DevExpress.XtraBars.BarButtonItem bar_btn_reorder_sheetlist;
        private DevExpress.XtraBars.BarButtonItem bar_btn_export_color_pdf;
        private DevExpress.XtraBars.BarButtonItem bar_btn_optionexp_findreplace;
        /// <summary>
        /// A submenu, not a button; its only entry is the binary export item.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem bar_btn_prj_export;
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_export_binary;
        /// <summary>
        /// Private and wired in the constructor rather than by the designer.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bar_btn_prj_import_quick;
        private DevExpress.XtraBars.BarButtonItem bar_btn_uploadwirespec;
    }
}
