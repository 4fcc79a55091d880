/*
 * Builds the right-click menu for a folder node in the project tree and passes each picked item on
 * to the application. The constructor stores the active module, the selected node id and the id of
 * that node's root. The new-design and import handlers pass that root id as the project id. For
 * each module except Embedded the menu offers edit, delete, new folder and new design, and every
 * handler checks the module's edit-drawing permission first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.DocumentAdapter; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
// using CircuitDesignPresentor.Utility; (no file declares this namespace)
using DevExpress.XtraEditors;
using LocalizationPackage;
using CommPackage;
using Localization;
using CircuitDesignPresentor.Util;

namespace ProjectSystem.ContextMenuController
{
    class FolderNodeCxtMenuController : ICxtMenuController
    {
        readonly IApp _app;

        string _appID;
        string _selectedNodeID;
        /// <summary>
        /// Root of the tree branch that holds the selection, resolved once in the constructor and
        /// passed as the project id.
        /// </summary>
        string _projectId;
        #region ctor
        /// <summary>
        /// Values are captured once; the handlers act on this node even if the tree selection
        /// changes later.
        /// </summary>
        public FolderNodeCxtMenuController(IApp app)
        {
            _app = app;
            _appID = AccessConfigService.AccessConfiguration.ActiveModule;
            _selectedNodeID = _app.ProjectTree.SelectedId;
            _projectId = _app.ProjectTree.RootNodeId(_selectedNodeID);
        }
        #endregion
        #region public methods
        public void Do(Point location, Control ownerControl)
        {
            DXPopupMenu popupContainer = CreateCxtMenu();
            MenuManagerHelper.ShowMenu(popupContainer, null, null, ownerControl, location);
        }
        #endregion
        #region public methods--------------------------------------------
        /// <summary>
        /// No item has an Enabled condition, so every item shows as enabled and permission is only
        /// checked on click. The CFP, WireArtwork and fallback layouts are the same: edit and
        /// delete, then a separator before new folder and new design.
        /// </summary>
        public DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu popupContainer = new DXPopupMenu();
            AboveApp aApp = _app as AboveApp;
            AppGuis appGuis = aApp.Guis;
            // Icons are picked by position from the folder image list: 0 new folder, 1 delete, 2
            // edit, 3 new design.
            ImageCollection imgCol = appGuis.FolderNodeImgList;
            Localization.MenuLocalizer menuLocalizer = _app.Localizer;

            if (_appID == Apps.CFP.ToString())
            {

                Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_EDIT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Edit_Click, imgCol.Images[2])
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_DELETE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Delete_Click, imgCol.Images[1])
                    );
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_NEW_FOLDER);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, NewFolder_Click, imgCol.Images[0])
                    {
                        BeginGroup = true
                    }
                    );
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_NEW_DESIGN);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, NewDesign_Click, imgCol.Images[3])
                    );
            }
            else if (_appID == Apps.WireArtwork.ToString())
            {
                Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_EDIT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Edit_Click, imgCol.Images[2])
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_DELETE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Delete_Click, imgCol.Images[1])
                    );
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_NEW_FOLDER);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, NewFolder_Click, imgCol.Images[0])
                    {
                        BeginGroup = true
                    }
                    );
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_NEW_DESIGN);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, NewDesign_Click, imgCol.Images[3])
                    );
            }
            else if(_appID == Apps.Embedded.ToString())
            {
            }
            else
            {
                Localization.LocMenu locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_EDIT);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Edit_Click, imgCol.Images[2])
                    );

                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_DELETE);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, Delete_Click, imgCol.Images[1])
                    );
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_NEW_FOLDER);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, NewFolder_Click, imgCol.Images[0])
                    {
                        BeginGroup = true
                    }
                    );
                locMenu = menuLocalizer.GetMenu(LocalizationPackage.MenuStrings.FOLDER_NODE_NEW_DESIGN);
                popupContainer.Items.Add(
                    new DXMenuItem(locMenu.Caption, NewDesign_Click, imgCol.Images[3])
                    );
            }
            
            // For Embedded the menu comes back with no items.
            return popupContainer;
        }
        #endregion
        #region private methods

        /// <summary>
        /// Creates a folder under the stored node, passing the constant 1 to CreateFolder
        /// unchanged.
        /// </summary>
        void NewFolder_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.CreateFolder(_selectedNodeID, 1);
        }

        /// <summary>
        /// Deletes the stored folder node once the module's edit permission passes.
        /// </summary>
        void Delete_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.DeleteFolder(_selectedNodeID);
        }

        void Edit_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            _app.EditFolder(_selectedNodeID);
        }

        /// <summary>
        /// A new design needs both the root id from the constructor and the selected folder id.
        /// </summary>
        void NewDesign_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;

            _app.CreateNewDiagram(_projectId, _selectedNodeID);
        }

        /// <summary>
        /// Same permission check as the other handlers; imports a drawing into the selected folder
        /// of the resolved root.
        /// </summary>
        void ImportDesign_Click(object sender, System.EventArgs e)
        {
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true))
                return;
            
            _app.ImportDrawing(_projectId, _selectedNodeID);
        }
        #endregion
    }
}
