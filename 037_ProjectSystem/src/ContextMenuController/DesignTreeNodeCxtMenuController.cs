/*
 * Builds the right-click menu for a drawing node in the project tree and runs the action picked
 * from it. The constructor reads the active module, the selected node id and a user record once,
 * and the menu and most click handlers then work on that stored node. CreateCxtMenu picks a set of
 * items per module. It enables each item from three things: whether the drawing is already open,
 * whether the active design has pending changes, and the user's edit right. It then hands the menu
 * to a read-only pass. Several handlers check the node level and the module's edit permission
 * again before calling into the application.
 */
using System;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.DB.Parser.Base; (no file declares this namespace)
using MongoDB.Driver;
using MongoDB.Bson;
// using CircuitDesignPackage.DB.Model; (no file declares this namespace)
// using CircuitDesignPackage.DB.Parser; (no file declares this namespace)
// using CircuitDesignPackage.DB.Parser.Helper; (no file declares this namespace)
using PanelUI;
// using CircuitDesignCommands.Exporter; (no file declares this namespace)
// using CircuitDesignPresentor.ExtractHelper; (no file declares this namespace)
using CircuitDesignPresentor.Helper.MFG;
using CommPackage;
// using PairInfoPackage; (no file declares this namespace)
// using CircuitDesignPresentor.CADvizorRecord; (no file declares this namespace)
using System.Windows.Forms;
using System.Collections.Generic;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
// using CircuitDesignPresentor.DocumentAdapter; (no file declares this namespace)
// using CircuitDesignPresentor.Report; (no file declares this namespace)
using System.IO;
using CircuitDesignPresentor.Util;

namespace ProjectSystem.ContextMenuController
{
    /// <summary>
    /// Implements ICxtMenuController, so the project tree can ask it to build and show a menu
    /// through Do.
    /// </summary>
    class DesignTreeNodeCxtMenuController : ICxtMenuController
    {
        /// <summary>
        /// Application facade used for tree lookups, diagram state, localized captions, permission
        /// checks and every action the menu starts.
        /// </summary>
        readonly IApp _app;
        /// <summary>
        /// Active module name from the access configuration. It is compared with Apps enum names to
        /// choose the menu layout, and passed to AuthUtil to pick the edit-drawing permission.
        /// </summary>
        string _appID;
        /// <summary>
        /// Node id captured at construction; ExportDrawing_Click and ReleaseLock_Click read the
        /// tree's current selection instead of this value.
        /// </summary>
        string _selectedNodeID;
        /// <summary>
        /// User document looked up once per controller in the "auth" database's user collection,
        /// keyed by the configured user.
        /// </summary>
        SzUser _su;
        #region ctor
        /// <summary>
        /// All fields are filled from the current tree selection and configuration here; if the
        /// controller outlives a selection change, its menu states and handlers still refer to the
        /// earlier node.
        /// </summary>
        public DesignTreeNodeCxtMenuController(IApp app)
        {
            _app = app;
            _appID = AccessConfigService.AccessConfiguration.ActiveModule;
            _selectedNodeID = _app.ProjectTree.SelectedId;
            _su = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.AUTH_USER, AccessConfigService.AccessConfiguration.User, null);
        }
        #endregion
        #region public methods--------------------------------------------
        /// <summary>
        /// Builds a new menu on every call, so item states reflect the application state at the
        /// moment the menu is shown.
        /// </summary>
        public void Do(Point location, Control ownerControl)
        {
            DXPopupMenu popupContainer = CreateCxtMenu();
            MenuManagerHelper.ShowMenu(popupContainer, null, null, ownerControl, location);
        }
        #endregion
        #region public methods
        /// <summary>
        /// Three flags are computed first and then drive Enabled on the items. For example, with an
        /// open drawing, one undoable edit and the edit right, Save is enabled while Open, Delete
        /// and lock release are disabled.
        /// </summary>
        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu popupContainer = new DXPopupMenu();
            bool existsLoadedDiagram = false;
            bool design_mod = false;
            bool eduFlag = false;

            // Only level-2 nodes count as drawings; for any other level existsLoadedDiagram stays
            // false, which leaves Open enabled and DXF import and Save disabled.
            if (IsDesignNode)
            {
                if (_app.ContainsDiagram(_selectedNodeID))
                    existsLoadedDiagram = true;
            }
            // Looks at the active design rather than the selected node's design; with no active
            // design design_mod stays false, so Save is disabled.
            if (_app.ActiveDesign != null)
            {
                {
                    if (_app.ActiveDesign.ActionManager.CanUndo || _app.ActiveDesign.EnableSaveDirty)
                        design_mod = true;
                }
            }
            // Only these three domains enable the project database update item in the MFG
            // menu.
            if (AccessConfigService.AccessConfiguration.Domain == "BRIMENIX" || AccessConfigService.AccessConfiguration.Domain == "EDU" || AccessConfigService.AccessConfiguration.Domain == "ZENROTEC")
            {
                {
                    eduFlag = true;
                }
            }
            // Icons are taken from the diagram image list by position, e.g. Images[0] for Open,
            // Images[7] for DXF import and Images[11] for lock release.
            AboveApp aApp = _app as AboveApp;
            AppGuis appGuis = aApp.Guis;
            ImageCollection imgCol = appGuis.DiagramNodeImgList;
            Localization.MenuLocalizer menuLocalizer = _app.Localizer;

            // The CFP layout has six items: open, save, edit, delete, DXF import and lock release.
            if (_appID == Apps.CFP.ToString())
            {
                Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_OPEN);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, OpenDiagram_Click, imgCol.Images[0])
                    {
                        Enabled = !existsLoadedDiagram
                    }
                    );

                // Save needs all three: the drawing open, pending changes and the edit right.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_SAVE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, SaveDiagram_Click, imgCol.Images[1])
                    {
                        Enabled = existsLoadedDiagram && design_mod && EnabledByAuth("Edit Drawing")
                    }
                    );

                // Edit depends only on the permission, not on whether the drawing is open.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_EDIT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, EditDesign_Click, imgCol.Images[2])
                    {
                        Enabled = EnabledByAuth("Edit Drawing")
                    }
                    );

                // Delete is offered only while the drawing is closed.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_DEL);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, DeleteDesign_Click, imgCol.Images[3])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );

                // DXF import needs the drawing open, the opposite of Delete's condition.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_DXF_IMPORT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Import_Click, imgCol.Images[7])
                    {
                        Enabled = existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );

                // Lock release, like Delete, needs the drawing closed.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_LOCK_RELEASE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, ReleaseLock_Click, imgCol.Images[11])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );
            }
            else if (_appID == Apps.Mfg.ToString())
            {
                // The Mfg layout adds copy, DSI export and import, and project DB update to the
                // common items, and has no DXF import.
                Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_OPEN);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, OpenDiagram_Click, imgCol.Images[0])
                    {
                        Enabled = !existsLoadedDiagram
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_SAVE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, SaveDiagram_Click, imgCol.Images[1])
                    {
                        Enabled = existsLoadedDiagram && design_mod && EnabledByAuth("Edit Drawing")

                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_EDIT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, EditDesign_Click, imgCol.Images[2])
                    {
                        Enabled = EnabledByAuth("Edit Drawing")
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_DEL);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, DeleteDesign_Click, imgCol.Images[3])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );

                // Copy is allowed only while the drawing is closed.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_COPY);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, CopyDesign_Click, imgCol.Images[14])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );
                // The DSI items of the 073 copy's menu: export or import the active drawing.
                popupContainer.Items.Add(new DXMenuItem(menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.ExportDSI_MFG).Caption, ExportDSI_Click, imgCol.Images[13]) { Enabled = existsLoadedDiagram && EnabledByAuth("Edit Drawing") });
                popupContainer.Items.Add(new DXMenuItem(menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.ImportDSI_MFG).Caption, ImportDSI_Click, imgCol.Images[13]) { Enabled = existsLoadedDiagram && EnabledByAuth("Edit Drawing") });
                // BeginGroup puts a separator before lock release and DB update.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_LOCK_RELEASE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, ReleaseLock_Click, imgCol.Images[11])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing"),
                        BeginGroup = true
                    }
                    );

                // DB update reuses Open's icon (Images[0]) and also needs eduFlag from the domain
                // check above.
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.PROJECT_DB_UPDATE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, ProjectDbUpdate_Click, imgCol.Images[0])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing") && eduFlag
                    }
                    );
            }
            else if(_appID == Apps.Embedded.ToString())
            {
                // The Embedded layout has only open, DXF import and lock release.
                Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_OPEN);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, OpenDiagram_Click, imgCol.Images[0])
                    {
                        Enabled = !existsLoadedDiagram
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_DXF_IMPORT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Import_Click, imgCol.Images[7])
                    {
                        Enabled = existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_LOCK_RELEASE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, ReleaseLock_Click, imgCol.Images[11])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );
            }
            else
            {
                // Any other module gets the same six items as CFP.
                Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_OPEN);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, OpenDiagram_Click, imgCol.Images[0])
                    {
                        Enabled = !existsLoadedDiagram
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_SAVE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, SaveDiagram_Click, imgCol.Images[1])
                    {
                        Enabled = existsLoadedDiagram && design_mod && EnabledByAuth("Edit Drawing")
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_EDIT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, EditDesign_Click, imgCol.Images[2])
                    {
                        Enabled = EnabledByAuth("Edit Drawing")
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_DEL);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, DeleteDesign_Click, imgCol.Images[3])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_DXF_IMPORT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Import_Click, imgCol.Images[7])
                    {
                        Enabled = existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_LOCK_RELEASE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, ReleaseLock_Click, imgCol.Images[11])
                    {
                        Enabled = !existsLoadedDiagram && EnabledByAuth("Edit Drawing")
                    }
                    );
            }
            // Runs last, so on a read-only drawing it can change the Enabled values set above.
            UnableCxtMenusWhenReadOnlyProject(popupContainer);
            return popupContainer;
        }
        #endregion
        #region private methods
        /// <summary>
        /// Menu-time check with the literal "Edit Drawing" and false as the second argument, while
        /// the click handlers use AuthUtil.GetEditDrawingAuth with true.
        /// </summary>
        bool EnabledByAuth(string authStr)
        {
            return _app.EnabledByAuth(authStr, false);
        }

        /// <summary>
        /// Returns at once unless the selected node is a read-only diagram or the menu is null.
        /// Otherwise it builds a map keyed by localized caption that holds only Open, set to true,
        /// and passes it with the menu to GUIUtil.UnableCxtMenus.
        /// </summary>
        void UnableCxtMenusWhenReadOnlyProject(DevExpress.Utils.Menu.DXSubMenuItem dsm)
        {
            if (!_app.IsReadOnlyDiagram(_selectedNodeID))
                return;
            if (dsm == null)
                return;
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            Localization.MenuLocalizer menuLocalizer = _app.Localizer;
            Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.DIAGRAM_OPEN);
            dic.Add(locMenu.Caption, true);
            GUIUtil.UnableCxtMenus(dsm, dic);
        }


        /// <summary>
        /// With the drawing open it only shows the close-first message. Otherwise it checks the
        /// module's edit permission and exports, using the node's display name from the tree.
        /// </summary>
        void ExportDrawing_Click(object sender, System.EventArgs e)
        {
            // In the MFG module, export only shows a placeholder message and returns.
            if (_appID == Apps.Mfg.ToString())
            {
                XtraMessageBox.Show("Coming soon.");
                return;
            }
            string nodeId = _app.ProjectTree.SelectedId;
            if (_app.ContainsDiagram(nodeId))
            {
                string title = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.CLOSE_DRAWING_FIRST);
                string msg = _app.Localizer.GetCaption(LocalizationPackage.MenuStrings.CLOSE_DRAWING_MSG);
                XtraMessageBox.Show(title, msg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                TreeListNode node = _app.ProjectTree.GetNodeById(nodeId);
                string designName = _app.ProjectTree.GetName(node);
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;
                _app.ExportDrawing(designName, nodeId);
            }
        }

        /// <summary>
        /// Returns without a message when the current selection is not a drawing, its id is empty,
        /// it has no parent or the permission is missing. UnlockDiagram gets the parent id together
        /// with the drawing id and the project's design name.
        /// </summary>
        void ReleaseLock_Click(object sender, System.EventArgs e)
        {
            if (!IsDesignNode)
                return;
            string nodeId = _app.ProjectTree.SelectedId;
            if (string.IsNullOrEmpty(nodeId))
                return;
            string parentId = _app.ProjectTree.ParentNodeId(nodeId);
            if (string.IsNullOrEmpty(parentId))
                return;

            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            string designName = _app.Project.DesignName(nodeId);
            _app.UnlockDiagram(parentId, nodeId, designName);
        }

        /// <summary>
        /// No permission check here; the menu item was only enabled with the edit right and
        /// eduFlag.
        /// </summary>
        void ProjectDbUpdate_Click(object sender, System.EventArgs e)
        {
            if (IsDesignNode)
            {
                _app.ProjectItemUpdate(_selectedNodeID);
            }
        }

        /// <summary>
        /// Guarded by the module's report permission rather than the edit permission.
        /// </summary>
        void Report_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetReportAuth(_appID), true))
                return;
            _app.GenReportInProject();
        }

        /// <summary>
        /// Opening is not gated by permission, neither here nor in the menu.
        /// </summary>
        void OpenDiagram_Click(object sender, System.EventArgs e)
        {
            if (IsDesignNode)
            {
                _app.LoadDesign(_selectedNodeID, false);
            }
        }

        /// <summary>
        /// Saves the live design found by the stored node id, which is not necessarily the
        /// ActiveDesign that enabled the menu item.
        /// </summary>
        void SaveDiagram_Click(object sender, System.EventArgs e)
        {
            if (IsDesignNode)
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;
                ICircuitDesign design = _app.GetLiveDesign(_selectedNodeID);
                _app.SaveDiagram(design, false, false);
            }
        }

        /// <summary>
        /// Same pattern as Save: a level-2 node, then the module's edit permission, then the app
        /// call with the stored node id.
        /// </summary>
        void EditDesign_Click(object sender, System.EventArgs e)
        {
            if (IsDesignNode)
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;
                _app.EditDesign(_selectedNodeID);
            }
        }

        void CopyDesign_Click(object sender, System.EventArgs e)
        {
            if (IsDesignNode)
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;
                _app.CopyDesign(_selectedNodeID);
            }
        }

        void DeleteDesign_Click(object sender, System.EventArgs e)
        {
            if (IsDesignNode)
            {
                if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                    return;
                _app.DeleteDiagram(_selectedNodeID);
            }
        }

        /// <summary>
        /// Does no node-level check and returns quietly if the app is not an AboveApp; the import
        /// goes through the app's edit commands.
        /// </summary>
        void Import_Click(object sender, System.EventArgs e)
        {
            AboveApp aApp = _app as AboveApp;
            if (aApp == null)
                return;
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            aApp.EditCmds.ImportDxf();
        }

        /// <summary>
        /// Works on the active design, not the selected node. The exporter is created before the
        /// dialog, and nothing is written unless the user confirms a file name.
        /// </summary>
        void ExportDSI_Click(object sender, EventArgs e)
        {
            if (_app == null || _app.ActiveDesign == null)
                return;
            DSI_Export_CADvizorMFG export = new DSI_Export_CADvizorMFG(_app.ActiveDesign, "dsnId", "lorlevel");
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "CADvizor.dsi";
            dlg.Filter = "DSI File (*.dsi)|*.dsi";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                export.Export(dlg.FileName);
                XtraMessageBox.Show("save complete DSI file.");
            }
        }

        /// <summary>
        /// Builds the importer from the active design, the app and the chosen path, then re-renders
        /// the whole view so the result is shown.
        /// </summary>
        void ImportDSI_Click(object sender, EventArgs e)
        {
            if (_app == null || _app.ActiveDesign == null)
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "DSI Files|*.dsi";
            dlg.Title = "Select DSI file.";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DSI_Import_CADvizorMFG import = new DSI_Import_CADvizorMFG(_app.ActiveDesign, _app, dlg.FileName);
                _app.ActiveDesign.Presentor.View.RenderAll(true);
                XtraMessageBox.Show("Complete DSI file import.");
            }
        }

        /// <summary>
        /// Reads the tree's current selected level on every call, so it can disagree with
        /// _selectedNodeID after the selection changes; any level other than 2 gives false.
        /// </summary>
        bool IsDesignNode
        {
            get
            {
                int level = _app.ProjectTree.SelectedLevel;
                if (level == 2)
                    return true;
                return false;
            }
        }
        #endregion
    }
}
