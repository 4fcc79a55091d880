/*
 * Builds and shows the right-click menu for a project tree node, and sends each chosen item to the
 * matching action on the app. Do calls CreateCxtMenu and hands the result to MenuManagerHelper at
 * the given point. CreateCxtMenu reads the tree's selection level and whether the selected project
 * has an empty live design, and combines these with named permission checks to set each item's
 * Enabled flag. Which items appear depends on the module id captured in the constructor. Read-only
 * projects are passed to GUIUtil.UnableCxtMenus last, and most click handlers check the permission
 * again before calling the app with the tree's selected id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;

using DevExpress.Utils;
using DevExpress.Utils.Menu;

using LocalizationPackage;
using Localization;

using NetDataPkg;

using Lemonade;

using CommPackage;

using AccessConfigService;

namespace ProjectSystem.ContextMenuController
{
    class ProjectTreeNodeCxtMenuController : ICxtMenuController
    {
        private readonly IApp _app;
        /// <summary>
        /// Read once from AccessConfiguration.ActiveModule when the controller is built, so a later
        /// change of active module does not change which items this instance offers;
        /// CanExcuteReport reads ActiveModule directly instead.
        /// </summary>
        private readonly string _appID;
        public ProjectTreeNodeCxtMenuController(IApp app)
        {
            _app = app;
            _appID = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public void Do(Point location, Control ownerControl)
        {
            // A new menu is built on every call, so the enabled states match the selection and
            // permissions at the moment of the click.
            DXPopupMenu mainMenu = CreateCxtMenu();
            // ShowMenu will create menu if it is still skeleton.
            DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(mainMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu mainMenu = new DXPopupMenu();

            var selLevel = _app.ProjectTree.SelectedLevel;
            // A SelectedLevel of zero or more counts as a selected node; a negative level means
            // nothing is selected.
            var projNodeSelected = selLevel >= 0;
            // This is false whenever no node is selected, so every item gated on it is disabled in
            // that case as well.
            var isEmptyLiveDiagram = EmptyLiveDiagram(projNodeSelected);

            // IconSize @256 bug
            // https://www.devexpress.com/Support/Center/Question/Details/T403254/problem-with-icons-in-context-menu-with-length-256
            var above = (_app as AboveApp);
            var guis = above.Guis;

            var imgs = guis.ProjectNodeImgList;
            var mgr = _app.Localizer;

            // With no images loaded the menu comes back with no items at all, and the read-only
            // pass below is skipped.
            if (imgs.Images.Count == 0) return mainMenu;

            // menu items
            var locm = mgr.GetMenu(MenuStrings.UnloadProject);
            // Unload is gated only on the empty live design, with no permission check here or in
            // UnloadProject_Click; Repair also needs "Edit Drawing".
            mainMenu.Items.Add(new DXMenuItem(locm.Caption, UnloadProject_Click, imgs.Images[16]) { Enabled = isEmptyLiveDiagram });
            locm = mgr.GetMenu(MenuStrings.RepairProject);
            mainMenu.Items.Add(new DXMenuItem(locm.Caption, PepairProject_Click, imgs.Images[18]) { Enabled = isEmptyLiveDiagram && EnabledByAuth("Edit Drawing") });

            // Revision and Copy exist only in the module compared against Apps here; both need an
            // empty live design and "Edit Project".
            if (_appID == Apps.LorleVelWMSWindows.ToString())
            {
                locm = mgr.GetMenu(MenuStrings.RevisionProject);
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, RevisionProject_Click, imgs.Images[6]) { Enabled = isEmptyLiveDiagram && EnabledByAuth("Edit Project") });
                locm = mgr.GetMenu(MenuStrings.CopyProject);
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, CopyProject_Click, imgs.Images[5]) { Enabled = isEmptyLiveDiagram && EnabledByAuth("Edit Project") });
            }

            locm = mgr.GetMenu(MenuStrings.EditProject);
            // Edit needs only a selected node, while Delete below also needs the selected
            // project's live design to be empty.
            mainMenu.Items.Add(new DXMenuItem(locm.Caption, EditProject_Click, imgs.Images[4]) { Enabled = projNodeSelected && EnabledByAuth("Edit Project") });
            locm = mgr.GetMenu(MenuStrings.DeleteProject);
            mainMenu.Items.Add(new DXMenuItem(locm.Caption, DeleteProject_Click, imgs.Images[3]) { Enabled = isEmptyLiveDiagram && EnabledByAuth("Edit Project") });

            #region project export
            locm = mgr.GetMenu(MenuStrings.ExportProject);

            // In this module, export is a submenu whose two entries call ExportProject with false
            // and with true. Every other module gets a single item that uses the false form.
            if (_appID == Apps.LorleVelWMSWindows.ToString())
            {
                var expMenu = new DXSubMenuItem(locm.Caption) { Enabled = isEmptyLiveDiagram && EnabledByAuth("Edit Project"), BeginGroup = true };
                expMenu.Image = imgs.Images[7];
                mainMenu.Items.Add(expMenu);

                locm = mgr.GetMenu(MenuStrings.ExportProject_msgpack);
                expMenu.Items.Add(new DXMenuItem(locm.Caption, ExportProject_Click));
                locm = mgr.GetMenu(MenuStrings.ExportProject_json);
                expMenu.Items.Add(new DXMenuItem(locm.Caption, ExportProjectJson_Click));
            }
            else // appId != _appLorleVelWmsWindows
            {
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, ExportProject_Click, imgs.Images[7]) { Enabled = isEmptyLiveDiagram && EnabledByAuth("Edit Project"), BeginGroup = true });
            }
            #endregion


            locm = mgr.GetMenu(MenuStrings.ImportProject);
            // Import depends only on selection and permission, not on the live design state.
            mainMenu.Items.Add(new DXMenuItem(locm.Caption, ImportProject_Click, imgs.Images[8])
            {
                Enabled = projNodeSelected && EnabledByAuth("Edit Project")
            });

            if (_appID == Apps.LorleVelWMSWindows.ToString())
            {
                locm = mgr.GetMenu(MenuStrings.NewShtNum);
                // This module reuses NewDesign_Click for its new-sheet item, so it creates a
                // diagram exactly as the New Drawing item does elsewhere.
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, NewDesign_Click, imgs.Images[11])
                {
                    Enabled = projNodeSelected && EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });

                locm = mgr.GetMenu(MenuStrings.AdjustSheetNumber);
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, ReorderSheetNumbers_Click, imgs.Images[17])
                {
                    Enabled = projNodeSelected && EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });

                locm = mgr.GetMenu(MenuStrings.ReplaceDevice_ReplaceDeviceOption);
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, ReplaceOption_Click, imgs.Images[20])
                {
                    Enabled = projNodeSelected && EnabledByAuth("Edit Drawing")
                });

                locm = mgr.GetMenu(MenuStrings.PrintSheetList);
                // The sheet-list report is gated on "Logic Report" rather than the editing
                // permissions used by the other items.
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, Report_Click, imgs.Images[9])
                {
                    Enabled = projNodeSelected && EnabledByAuth("Logic Report")
                });
            }
            else
            {
                locm = mgr.GetMenu(MenuStrings.NewFolder);
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, NewFolder_Click, imgs.Images[10])
                {
                    Enabled = projNodeSelected && EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });
                locm = mgr.GetMenu(MenuStrings.NewDrawing);
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, NewDesign_Click, imgs.Images[11])
                {
                    Enabled = projNodeSelected && EnabledByAuth("Edit Drawing")
                });
                locm = mgr.GetMenu(MenuStrings.ImportDrawing);
                // Unlike the other items, this one is enabled even with no node selected;
                // ImportDesign_Click returns when the selected id is empty.
                mainMenu.Items.Add(new DXMenuItem(locm.Caption, ImportDesign_Click, imgs.Images[19])
                {
                    Enabled = EnabledByAuth("Edit Drawing"),
                    BeginGroup = true
                });
            }
            // Runs after every item is added, so the read-only pass sees the complete menu.
            UnableCxtMenusWhenReadOnlyProject(mainMenu);
            return mainMenu;
        }

        /// <summary>
        /// While the menu is built, permissions are checked with false as the second argument; the
        /// click handlers pass true.
        /// </summary>
        private bool EnabledByAuth(string authStr)
        {
            return _app.EnabledByAuth(authStr, false);
        }

        /// <summary>
        /// Returns and leaves the menu unchanged when no node is selected, the menu is null, the
        /// selected project id is empty, no project matches it, or the project is not read-only.
        /// </summary>
        private void UnableCxtMenusWhenReadOnlyProject(DXSubMenuItem dsm)
        {
            var selLevel = _app.ProjectTree.SelectedLevel;
            if (selLevel < 0 || dsm == null) return;

            var projId = _app.ProjectTree.SelectedProjectId;
            if (string.IsNullOrEmpty(projId)) return;

            var proj = _app.ProjectTree.FindProject(projId);
            if (proj == null) return;

            var readOnly = proj.ReadOnly;
            if (!readOnly) return;

            // Keys are the localized captions of Unload and Print Sheet List, so matching depends
            // on the current language's strings. Dictionary.Add throws if the two captions are
            // equal.
            var names = new Dictionary<string, bool>();
            var mgr = _app.Localizer;
            var locm = mgr.GetMenu(LocalizationPackage.MenuStrings.UnloadProject);
            names.Add(locm.Caption, true);

            locm = mgr.GetMenu(MenuStrings.PrintSheetList);
            names.Add(locm.Caption, true);

            // Operator가 readOnly 프로젝트를 편집하지 못하도록 채운다.
            CircuitDesignPresentor.Util.GUIUtil.UnableCxtMenus(dsm, names);
        }

        /// <summary>
        /// True only when a node is selected, a project is found for SelectedId, and that project
        /// reports EmptyLiveDesign; every other case gives false.
        /// </summary>
        private bool EmptyLiveDiagram(bool projectNodeSelected)
        {
            if (!projectNodeSelected) return false;

            var proj = _app.ProjectTree.FindProject(_app.ProjectTree.SelectedId);
            if (proj != null)
            {
                if (proj.EmptyLiveDesign)
                    return true;
            }
            return false;
        }

        private void NewProject_Click(object sender, System.EventArgs e)
        {
            // Each handler repeats the permission check with true as the second argument and stops
            // when it fails, so an item enabled at menu time can still do nothing.
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            _app.CreateProject();
        }

        private void UnloadProject_Click(object sender, System.EventArgs e)
        {
            // No permission check is made before unloading.
            _app.UnloadProject(_app.ProjectTree.SelectedId);
        }

        private void DeleteProject_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            _app.DeleteProject(_app.ProjectTree.SelectedId);
        }

        private void EditProject_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            _app.EditProject(_app.ProjectTree.SelectedId);
        }

        private void CopyProject_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            _app.CopyProject(_app.ProjectTree.SelectedId);
        }

        private void RevisionProject_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            _app.RevisionProject(_app.ProjectTree.SelectedId);
        }

        private void PepairProject_Click(object sender, System.EventArgs e)
        {
            // Repair is checked against the edit-drawing permission, matching the "Edit Drawing"
            // gate on its menu item.
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            _app.RepairProject(_app.ProjectTree.SelectedId);
        }

        private void ExportProject_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            // The false flag is the form used by the single export item and by the first export
            // submenu entry; ExportProjectJson_Click passes true.
            _app.ExportProject(_app.ProjectTree.SelectedId,  false);
        }

        private void ExportProjectJson_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            _app.ExportProject(_app.ProjectTree.SelectedId, true);
        }

        private void ImportProject_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditProjectAuth(_appID), true)) return;
            _app.ImportProject();
        }

        /// <summary>
        /// Example: if the selected project's designs hold three locks, two by the current user and
        /// one by someone else, len becomes 1 and the user must confirm before the report runs. If
        /// all three locks belong to the current user, len stays 0 and the report runs without
        /// asking.
        /// </summary>
        private void Report_Click(object sender, System.EventArgs e)
        {
            bool canExcute = false;
            var locks = CanExcuteReport(out canExcute);
            // A null list means CanExcuteReport found no project, so nothing happens and no
            // permission prompt is shown.
            if (locks == null) return;
            if (!_app.EnabledByAuth(AuthUtil.GetReportAuth(_appID), true)) return;
            // With no locks at all, the report runs at once.
            if(canExcute)
            {
                _app.GenReportInProject();
                return;
            }

            var len = 0;
            foreach (var sz in locks)
            {
                if (AccessConfiguration.User != sz.User) len++;
            }

            if (len > 0)
            {
                var lockMsg = CircuitDesignPresentor.Util.GUIUtil.LockMsg(_app, locks);
                // If GUIUtil builds no message, the report is not run.
                if (lockMsg == null) return;
                string caption = lockMsg.FirstItem;
                string wmessage = lockMsg.SecondItem;
                if (DevExpress.XtraEditors.XtraMessageBox.Show(wmessage, caption, System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No) return;
            }

            _app.GenReportInProject();
        }

        private void ReplaceOption_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            _app.ReplaceOption(_app.ProjectTree.SelectedId);
        }

        private void WireSpecUpload_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            _app.UploadWireSpec();
        }

        private void NewFolder_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            // CreateFolder is called with 1 here; NewHarnessItem_Click makes the same call with 3.
            _app.CreateFolder(_app.ProjectTree.SelectedId, 1);
        }

        private void NewHarnessItem_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            _app.CreateFolder(_app.ProjectTree.SelectedId, 3);
        }

        private void ReorderSheetNumbers_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            _app.ReorderSheetNumbers(_app.ProjectTree.SelectedId);
        }

        private void NewDesign_Click(object sender, EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            // The selected id is passed as both arguments.
            _app.CreateNewDiagram(_app.ProjectTree.SelectedId, _app.ProjectTree.SelectedId);
        }

        private void ImportDesign_Click(object sender, EventArgs e)
        {
            var projId = _app.ProjectTree.SelectedId;
            // An empty selection exits before the permission check, so no check is made for that
            // case.
            if (string.IsNullOrEmpty(projId)) return;

            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;
            _app.ImportDrawing(projId, projId);
        }

        /// <summary>
        /// Looks up the project for SelectedProjectId in the Project table of the active module,
        /// then queries locks for every design id the project holds. canExcute is true only when
        /// that lock list is empty; a missing project returns null and leaves canExcute false.
        /// </summary>
        private List<SzLock> CanExcuteReport(out bool canExcute)
        {
            canExcute = false;

            var projId = _app.ProjectTree.SelectedProjectId;
            var proj = NetObjGetter.FindOneDocument<ProjectDB>(NetDataPkg.Tables.Project, projId, AccessConfigService.AccessConfiguration.ActiveModule);
            if (proj == null) return null;

            var values = proj.DesignIds.Keys;
            var hs = Handshakes.Report;
            var locks = NetObjGetter.Locks(values, AccessConfigService.AccessConfiguration.ActiveModule, out hs);
            if (locks.Count == 0) canExcute = true;
            return locks;
        }
    }
}
