/*
 * Backs a project panel whose menu bar (built in InitializeComponent) sends each click to the host
 * IApp, mostly for the node selected in App.ProjectTree. The host calls Localize first, which
 * stores the IApp and sets captions; until then App is null and only the tree's key handler
 * tolerates that. InitButtonsEnable and SetBarItemVisibilities are two independent gates, one on
 * Enabled and one on Visibility, driven by the host. Most handlers also re-check a permission
 * through App.EnabledByAuth. Edit-project handlers check the project key and edit-drawing handlers
 * check the drawing key, both built for the module that is active at click time.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

using CircuitDesignPackage;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;
using LocalizationPackage;
using Localization;
using ProjectSystem.Util;

namespace ProjectSystem
{
    [Localizable(true)]
    public partial class PnlLogicProjectMain : DevExpress.XtraEditors.XtraUserControl
    {
        public PnlLogicProjectMain()
        {
            // Builds all bar items, their captions and shortcuts from resources, and the click
            // wiring for most of them, so it must run before any item is touched below.
            InitializeComponent();

            // Hides the add-folder button whatever InitButtonsEnable or SetBarItemVisibilities
            // later do, since neither of them touches this item.
            bar_btn_add_folder.Visibility = BarItemVisibility.Never;

            bar_sub_project.ItemClick += new ItemClickEventHandler(bar_sub_project_ItemClick);

            bar_btn_prj_import_quick.ItemClick += new ItemClickEventHandler(bar_btn_prj_import_quick_ItemClick);

            ProjectMainTree.KeyDown += new System.Windows.Forms.KeyEventHandler(ProjectMainTree_KeyDown);
        }

        /// <summary>
        /// Only the presence of a key in AuthPermissions counts; its value is ignored. Each call
        /// starts from everything enabled, so calling it again after a permission change gives a
        /// fresh result rather than keeping earlier disables.
        /// </summary>
        public void InitButtonsEnable(AuthManager am)
        {
            Dictionary<string, string> auths = am.AuthPermissions;

            // Reset to "Activated"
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
            bar_btn_uploadwirespec.Enabled = true;

            // Without the edit-project key for the active module, the panel becomes a viewer:
            // unload stays usable and the project-changing items are disabled. Refresh, add
            // diagram, reorder and sync are not in either list, so this method never disables
            // them.
            if (!auths.ContainsKey(AuthUtil.GetEditProjectAuth(Module)))
            {
                // Simple viewer
                bar_btn_prj_unload.Enabled = true;

                bar_btn_prj_delete.Enabled = false;
                bar_btn_prj_edit.Enabled = false;
                bar_btn_prj_copy.Enabled = false;
                bar_btn_prj_repair.Enabled = false;
                bar_btn_prj_revision.Enabled = false;
                bar_btn_prj_export.Enabled = false;
                bar_btn_prj_import.Enabled = false;
                bar_btn_prj_import_quick.Enabled = false;
                bar_btn_uploadwirespec.Enabled = false;
            }
            // Report depends only on the report key, so a viewer without edit rights can still
            // have it enabled.
            if (auths.ContainsKey(AuthUtil.GetReportAuth(Module)))
                bar_btn_prj_report.Enabled = true;
            else
                bar_btn_prj_report.Enabled = false;
        }

        /// <summary>
        /// Read on every call, so permission keys always follow the module that is active at that
        /// moment, not the one active when the panel was built.
        /// </summary>
        private string Module
        {
            get { return AccessConfigService.AccessConfiguration.ActiveModule; }
        }

        private void bar_sub_project_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Unlike InitButtonsEnable this hides rather than disables, and covers a different set:
        /// repair, unload, quick import and wire-spec upload stay visible even with false.
        /// </summary>
        public void SetBarItemVisibilities(bool visible)
        {
            BarItemVisibility bv = BarItemVisibility.Always;
            if (!visible) bv = BarItemVisibility.Never;

            List<BarItem> disable_bar_items = new List<BarItem>()
            {
                this.bar_btn_prj_delete,
                this.bar_btn_prj_edit,
                this.bar_btn_prj_copy,
                this.bar_btn_prj_revision,
                this.bar_btn_prj_export,
                this.bar_btn_prj_import,
                this.bar_btn_prj_report,
                this.bar_btn_optionexp_findreplace,
            };

            foreach (BarItem bar_item in disable_bar_items)
            {
                bar_item.Visibility = bv;
            }
        }

        private IApp bf;
        public IApp App
        {
            get { return bf; }
            set { bf = value; }
        }

        /// <summary>
        /// Must be called before any button handler runs, because those handlers dereference App
        /// without a null check.
        /// </summary>
        public void Localize(IApp app)
        {
            App = app;
            MenuLocalizer ml = app.Localizer;

            // Only these 13 items get runtime captions; every other item keeps the caption loaded
            // from resources. A MenuStrings key repeated here would throw on construction of the
            // dictionary.
            Dictionary<MenuStrings, BarItem> bl_pairs = new Dictionary<MenuStrings, BarItem>()
            {
				{MenuStrings.ProjectOpen, this.bar_btn_project_open},
				{MenuStrings.ProjectDelete, this.bar_btn_prj_delete},
                {MenuStrings.ProjectEdit, this.bar_btn_prj_edit},
				{MenuStrings.ProjectCopy, this.bar_btn_prj_copy},
				{MenuStrings.ProjectRevision, this.bar_btn_prj_revision},
                {MenuStrings.ProjectRepair, this.bar_btn_prj_repair},
				{MenuStrings.ProjectExport, this.bar_btn_prj_export},
                {MenuStrings.ProjectExportBinary, this.bar_btn_prj_export_binary},
                {MenuStrings.ProjectExportJson, this.bar_btn_prj_export_json},
				{MenuStrings.ProjectImport, this.bar_btn_prj_import},
                {MenuStrings.ProjectUploadWirespec, this.bar_btn_uploadwirespec},
				{MenuStrings.ReportInProject, this.bar_btn_prj_report},
                { MenuStrings.Optionexp_FindReplace, this.bar_btn_optionexp_findreplace },
            };

            foreach (KeyValuePair<MenuStrings, BarItem> kvp in bl_pairs)
            {
                LocMenu lm = ml.GetMenu(kvp.Key);

                // This also overwrites the open button's caption, so a ProjectCaption set before
                // Localize is lost; set it afterwards.
                kvp.Value.Caption = lm.Caption;
            }
        }

        /// <summary>
        /// Title of project item
        /// </summary>
        public string ProjectCaption
        {
            // The project title is stored as the open button's caption and has no field of its
            // own.
            get { return bar_btn_project_open.Caption; }
            set { bar_btn_project_open.Caption = value; }
        }

        private void bar_btn_prj_unload_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unload, open, print and wire-spec upload run with no EnabledByAuth check, so any
            // limit on them comes from the button's Enabled state alone.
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
            // Refresh checks the drawing key, not the project key, so a user with drawing rights
            // alone can refresh.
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
            // The same call with false is made by the binary export item; the json item passes
            // true.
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
            // Identical to the menu import handler, so both entry points stay in step only if both
            // are changed together.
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

        private void bar_btn_optionexp_findreplace_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                App.ReplaceOption(App.ProjectTree.SelectedId);
        }

        private void ProjectMainTree_KeyDown(object sender, KeyEventArgs e)
        {
            // Ever null when it's not activated
            if (App == null) return;

            if (e.KeyCode == Keys.Delete)
            {
                var id = App.ProjectTree.SelectedId;
                var selectedLevel = App.ProjectTree.SelectedLevel;

                // Check security level
                if (!EditUtil.CanDeleteTreeNode(App, id, selectedLevel)) return;

                // Level 2 deletes a diagram under the drawing key and level 0 a project under the
                // project key. Any other level, such as 1, falls through and the key press does
                // nothing.
                switch (selectedLevel)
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

        private void bar_btn_prj_export_binary_ItemClick(object sender, ItemClickEventArgs e)
        {
            // invoked by binary
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.ExportProject(App.ProjectTree.SelectedId, false);
        }

        private void bar_btn_prj_export_json_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(Module), true))
                App.ExportProject(App.ProjectTree.SelectedId, true);
        }

        private void bar_btn_reorder_sheetlist_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                App.ReorderSheetNumbers(App.ProjectTree.SelectedId);
        }

        private void bar_btn_uploadwirespec_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Called with no id, unlike most handlers here, so the selection in the project tree
            // is not passed along.
            App.UploadWireSpec();
        }

        private void bar_btn_Sync_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Sync is gated by the drawing key and acts on the node selected in the tree.
            if (App.EnabledByAuth(AuthUtil.GetEditDrawingAuth(Module), true))
                App.Sync(App.ProjectTree.SelectedId);
        }
    }
}
