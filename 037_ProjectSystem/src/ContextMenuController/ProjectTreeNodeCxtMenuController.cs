/*
 * Builds and shows the right-click menu for a project node in the project tree. It picks items by
 * the module read at construction, and enables each item from the tree selection, the selected
 * project's live-design state and the user's permissions. Do calls CreateCxtMenu and displays the
 * result; CreateCxtMenu adds one block of items per module, then hands the menu to
 * UnableCxtMenusWhenReadOnlyProject for read-only projects. Each click handler checks permission
 * again through the AuthUtil name for the module, then calls the matching IApp operation, mostly
 * on the tree's SelectedId. Report_Click first asks CanExcuteReport for the lock documents of the
 * project's designs and may ask the user to confirm before the report is generated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using CommPackage;

using NetDataPkg;
using NetDataAccess;

using CircuitDesignPresentor.Util;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using Lemonade;

namespace ProjectSystem.ContextMenuController
{
    class ProjectTreeNodeCxtMenuController : ICxtMenuController
    {

        /// <summary>
        /// Application services used by every step here: the project tree selection, the localizer,
        /// permission checks and the project operations themselves.
        /// </summary>
        private readonly IApp _app;
        /// <summary>
        /// Module name read once in the constructor. The branches in CreateCxtMenu and the AuthUtil
        /// lookups in the handlers compare against this copy, so a later change to
        /// AccessConfiguration.ActiveModule does not change this instance's menus.
        /// </summary>
        private readonly string _appID;

        public ProjectTreeNodeCxtMenuController(IApp app)
        {
            _app = app;
            _appID = AccessConfiguration.ActiveModule;
        }

        public void Do(Point location, Control ownerControl)
        {
            // A new menu is built on every call, so enabled states reflect the selection and
            // permissions at the moment the menu opens.
            DXPopupMenu cxtMenu = CreateCxtMenu();
            MenuManagerHelper.ShowMenu(cxtMenu, null, null, ownerControl, location);
        }

        // 第一層(Depth == 0 的Project Node)ProjectNode的context view
        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu cxtMenu = new DXPopupMenu();
            // A SelectedLevel below zero means no node is selected. With -1, projectNodeSelected
            // and emptyLiveDiagram are both false, so every item is added disabled except the
            // Harness import item, which depends only on permission.
            int selectedLevel = _app.ProjectTree.SelectedLevel;
            bool projectNodeSelected = selectedLevel >= 0;
            // Items that act on the whole project (close, inspection, revision, copy, delete,
            // export) require this flag. Since it is false whenever nothing is selected, it also
            // implies a selection.
            bool emptyLiveDiagram = EmptyLiveDiagram(projectNodeSelected);
            // The cast requires the IApp to be an AboveApp; any other implementation throws
            // InvalidCastException here.
            AppGuis guis = ((AboveApp)_app).Guis;
            DevExpress.Utils.ImageCollection imgs = guis.ProjectNodeImgList;
            Localization.MenuLocalizer menuLoc = _app.Localizer;
            // An empty image list yields a menu with no items, and the read-only pass below is
            // skipped.
            if (imgs.Images.Count == 0) return cxtMenu;

            // The LogicPage module gets the fullest set: revision, copy, a two-format export
            // submenu, add diagram, sheet ordering, option replacement and report, on top of the
            // common project items.
            if (_appID == Apps.LogicPage.ToString())
            {
                Localization.LocMenu cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.CLOSE_PROJECT_MENU);
                // Closing needs no permission, only an empty live design in the selected project.
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, UnloadProject_Click, imgs.Images[16]) { Enabled = emptyLiveDiagram });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.PROJECT_INSPECTION_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, PepairProject_Click, imgs.Images[18])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Drawing")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.PROJECT_REVISION_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, RevisionProject_Click, imgs.Images[6])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.COPY_PROJECT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, CopyProject_Click, imgs.Images[5])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.EDIT_MENU);
                // Editing, importing and adding need only a selected node plus permission, not an
                // empty live design.
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, EditProject_Click, imgs.Images[4])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.DELETE_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, DeleteProject_Click, imgs.Images[3])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.EXPORT_PROJECT_MENU);
                // Enabled, Image and BeginGroup are set on the submenu; its two children carry
                // none of these of their own.
                DXSubMenuItem exportMenu = new DXSubMenuItem(cxt.Caption)
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project"),
                    Image = imgs.Images[7],
                    BeginGroup = true
                };
                cxtMenu.Items.Add(exportMenu);

                // Both children call ExportProject: the XML item passes false and the JSON item
                // passes true as the second argument.
                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.XML_LOGICPDF_MENU);
                exportMenu.Items.Add(new DXMenuItem(cxt.Caption, ExportProject_Click));

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.JSON_LOGICPDF_MENU);
                exportMenu.Items.Add(new DXMenuItem(cxt.Caption, ExportProjectJson_Click));

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.IMPORT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, ImportProject_Click, imgs.Images[8])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.ADD_DIAGRAM_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, NewDesign_Click, imgs.Images[11])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.SORT_SHEET_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, ReorderSheetNumbers_Click, imgs.Images[17])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.REPLACE_OPTION_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, ReplaceOption_Click, imgs.Images[20])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Drawing")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.PROJECT_REPORT_MENU);
                // The report item needs the separate "Logic Report" permission, and its handler
                // also checks design locks before generating.
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, Report_Click, imgs.Images[9])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Logic Report")
                });
            }
            else if (_appID == Apps.Harness.ToString())
            {
                // Harness module: the common project items plus folder and top wiring diagram
                // creation, with export as a single item rather than a submenu.
                Localization.LocMenu cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.CLOSE_PROJECT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, UnloadProject_Click, imgs.Images[16]) { Enabled = emptyLiveDiagram });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.PROJECT_INSPECTION_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, PepairProject_Click, imgs.Images[18])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Drawing")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.EDIT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, EditProject_Click, imgs.Images[4])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.DELETE_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, DeleteProject_Click, imgs.Images[3])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.EXPORT_PROJECT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, ExportProject_Click, imgs.Images[7])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project"),
                    BeginGroup = true
                });
                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.IMPORT_MENU);

                // Here import is enabled by permission alone, so it stays available even with no
                // node selected.
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, ImportProject_Click, imgs.Images[8])
                {
                    Enabled = EnabledByAuth("Edit Project"),
                    BeginGroup = true
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.ADD_FOLDER_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, NewFolder_Click, imgs.Images[10])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.ADD_TOP_WIRING_DIAGRAM_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, NewDesign_Click, imgs.Images[11])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Drawing")
                });
            }
            else if (_appID == Apps.SystemDiagram.ToString())
            {
                // The SystemDiagram module offers only close and inspection.
                Localization.LocMenu cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.CLOSE_PROJECT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, UnloadProject_Click, imgs.Images[16]) { Enabled = emptyLiveDiagram });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.PROJECT_INSPECTION_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, PepairProject_Click, imgs.Images[18])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Drawing")
                });
            }
            else
            {
                // Any other module gets the Harness set, except that import also requires a
                // selected node.
                Localization.LocMenu cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.CLOSE_PROJECT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, UnloadProject_Click, imgs.Images[16]) { Enabled = emptyLiveDiagram });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.PROJECT_INSPECTION_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, PepairProject_Click, imgs.Images[18])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Drawing")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.EDIT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, EditProject_Click, imgs.Images[4])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.DELETE_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, DeleteProject_Click, imgs.Images[3])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.EXPORT_PROJECT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, ExportProject_Click, imgs.Images[7])
                {
                    Enabled = emptyLiveDiagram && EnabledByAuth("Edit Project"),
                    BeginGroup = true
                });


                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.IMPORT_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, ImportProject_Click, imgs.Images[8])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Project")
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.ADD_FOLDER_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, NewFolder_Click, imgs.Images[10])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });

                cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.ADD_TOP_WIRING_DIAGRAM_MENU);
                cxtMenu.Items.Add(new DXMenuItem(cxt.Caption, NewDesign_Click, imgs.Images[11])
                {
                    Enabled = projectNodeSelected && EnabledByAuth("Edit Drawing")
                });
            }
            //唯讀Project不要顯示根權選單
            UnableCxtMenusWhenReadOnlyProject(cxtMenu);
            return cxtMenu;
        }

        bool EnabledByAuth(string authStr)
        {
            // Passes false as the second argument, while the click handlers pass true when they
            // recheck. The menu uses fixed permission names; the handlers use names that AuthUtil
            // maps from the module.
            bool Authority = _app.EnabledByAuth(authStr, false);
            return Authority;
        }


        //根據Project的權限屬性，來enable/disable static cxt menu item
        void UnableCxtMenusWhenReadOnlyProject(DXSubMenuItem dsm)
        {
            // Returns without changes when nothing is selected, the menu is null, the selection
            // has no project id, the project is not found or it is not read-only.
            int level = _app.ProjectTree.SelectedLevel;
            if (level < 0 || dsm == null)
                return;
            string projId = _app.ProjectTree.SelectedProjectId;
            if (string.IsNullOrEmpty(projId))
                return;
            IProject proj = _app.ProjectTree.FindProject(projId);
            if (proj == null)
                return;
            bool readOnly = proj.ReadOnly;
            if (!readOnly)
                return;
            // Keyed by localized caption, so the two captions must differ or Add throws
            // ArgumentException. Both entries map to true, and the dictionary goes to
            // GUIUtil.UnableCxtMenus together with the menu.
            Dictionary<string, bool> israwMenu = new Dictionary<string, bool>();
            Localization.MenuLocalizer menuLoc = _app.Localizer;
            Localization.LocMenu cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.CLOSE_PROJECT_MENU);
            israwMenu.Add(cxt.Caption, true);
            cxt = menuLoc.GetMenu(LocalizationPackage.MenuStrings.PROJECT_REPORT_MENU);
            israwMenu.Add(cxt.Caption, true);
            GUIUtil.UnableCxtMenus(dsm, israwMenu);
        }

        private bool EmptyLiveDiagram(bool projectNodeSelected)
        {
            // Without a selection there is no project to test, so the answer is false.
            if (!projectNodeSelected) return false;
            // Looks the project up by the tree's SelectedId. The result is true only when the
            // project is found and its EmptyLiveDesign flag is set; a missing project gives false.
            IProject proj = _app.ProjectTree.FindProject(_app.ProjectTree.SelectedId);
            if (proj != null)
            {
                if (proj.EmptyLiveDesign)
                    return true;
            }
            return false;
        }

        private void NewProject_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            _app.CreateProject();
        }

        private void UnloadProject_Click(object sender, EventArgs e)
        {
            // No permission check at click time, matching the menu item, whose enabled state
            // depends only on the live design.
            _app.UnloadProject(_app.ProjectTree.SelectedId);
        }

        private void DeleteProject_Click(object sender, EventArgs e)
        {
            // Project-level handlers recheck the module's edit-project permission when clicked,
            // because the menu's Enabled values were computed when it opened.
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            _app.DeleteProject(_app.ProjectTree.SelectedId);
        }

        private void EditProject_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            _app.EditProject(_app.ProjectTree.SelectedId);
        }

        private void CopyProject_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            _app.CopyProject(_app.ProjectTree.SelectedId);
        }

        private void RevisionProject_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            _app.RevisionProject(_app.ProjectTree.SelectedId);
        }


        private void PepairProject_Click(object sender, EventArgs e)
        {
            // Inspection uses the edit-drawing permission, as its menu item does.
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.RepairProject(_app.ProjectTree.SelectedId);
        }

        private void ExportProject_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            // Same call as the JSON handler but with false as the second argument. The XML submenu
            // item and the single export item of the other modules both use this handler.
            _app.ExportProject(_app.ProjectTree.SelectedId, false);
        }

        private void ExportProjectJson_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            _app.ExportProject(_app.ProjectTree.SelectedId, true);
        }

        private void ImportProject_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true))
                return;
            // Import takes no id, so it does not act on the current selection.
            _app.ImportProject();
        }

        private void Report_Click(object sender, EventArgs e)
        {
            bool canExcute;
            // CanExcuteReport returns null when the project document cannot be loaded, which ends
            // the click before any permission check. Otherwise canExcute is true exactly when no
            // design has a lock.
            List<SzLock> locks = CanExcuteReport(out canExcute);
            if (locks == null)
                return;
            if (!_app.EnabledByAuth(AuthUtil.GetReportAuth(_appID), true))
                return;
            if (canExcute)
            {
                _app.GenReportInProject();
            }
            else
            {
                // Counts locks held by users other than the current one; locks held only by this
                // user trigger no prompt. Example: three locks, two held by this user and one by
                // another, give a count of 1, so the confirmation is shown.
                int usingLockCount = 0;
                foreach (SzLock l in locks)
                {
                    if (AccessConfiguration.User != l.User)
                        usingLockCount++;
                }
                if (usingLockCount > 0)
                {
                    // A null message aborts the report, and answering No aborts too; Yes falls
                    // through to generation.
                    Pair<string, string> lockMsg = GUIUtil.LockMsg(_app, locks);
                    if (lockMsg == null)
                        return;
                    string msgCaption = lockMsg.FirstItem;
                    string msg = lockMsg.SecondItem;
                    if (XtraMessageBox.Show(msg, msgCaption, MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
                // Reached when every lock belongs to the current user or the user has confirmed.
                _app.GenReportInProject();
            }
        }

        void ReplaceOption_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.ReplaceOption(_app.ProjectTree.SelectedId);
        }

        void WireSpecUpload_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.UploadWireSpec();
        }

        protected void NewFolder_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.CreateFolder(_app.ProjectTree.SelectedId, 1);
        }

        protected void NewHarnessItem_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.CreateFolder(_app.ProjectTree.SelectedId, 3);
        }

        protected void ReorderSheetNumbers_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.ReorderSheetNumbers(_app.ProjectTree.SelectedId);
        }

        protected void NewDesign_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.CreateNewDiagram(_app.ProjectTree.SelectedId, _app.ProjectTree.SelectedId);
        }

        protected void ImportDesign_Click(object sender, EventArgs e)
        {
            string selId = _app.ProjectTree.SelectedId;
            if (string.IsNullOrEmpty(selId))
                return;
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.ImportDrawing(selId, selId);
        }

        private List<SzLock> CanExcuteReport(out bool canExcute)
        {
            canExcute = false;
            // Works on the project that owns the selection, read from the database named for the
            // current domain and module.
            string projectId = _app.ProjectTree.SelectedProjectId;
            // The database name is derived from AccessConfiguration at call time, not from the
            // _appID cached in the constructor.
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            ProjectDB projectDB = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.ProjectDB, projectId);
            if (projectDB == null)
                return null;
            // The keys of the project's DesignIds map are the design ids looked up as lock
            // documents in the lock collection of the "auth" database.
            var designIDs = projectDB.DesignIds.Keys;
            Dictionary<string, SzLock> designIDWithLock = NetObjGetter.FindDocuments<SzLock>("auth", CollectionNames.lock_doc, designIDs);
            //有些Design可有可能沒有Lock，所以需額外判斷。
            List<SzLock> allLocks = new List<SzLock>();
            // Flattens the found lock documents into a list for Report_Click and GUIUtil.LockMsg.
            foreach (var kvp in designIDWithLock)
            {
                allLocks.Add(kvp.Value);
            }
            // An empty list means no design is locked, so the report can run at once. A non-empty
            // list leaves canExcute false, and the caller inspects the lock owners.
            if (allLocks.Count == 0)
            {
                canExcute = true;
            }
            return allLocks;
        }
    }
}
