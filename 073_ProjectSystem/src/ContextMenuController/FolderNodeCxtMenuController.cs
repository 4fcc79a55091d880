/*
 * Builds and shows the right-click popup menu for a folder node in the project tree, offering
 * edit, delete, new folder, new drawing and import. The constructor captures the active module,
 * the tree's selected node and that node's root node id once, so every action later works on the
 * node selected when the controller was made, not on any later selection. Do builds the menu
 * through CreateCxtMenu and shows it at the given point. Each click handler first checks
 * edit-drawing permission for the captured module, returns without acting when the check fails,
 * and otherwise passes the captured ids to the app.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Util;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using Localization;
using LocalizationPackage;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem.ContextMenuController
{
    class FolderNodeCxtMenuController : ICxtMenuController
    {
        readonly IApp _app;

        //모듈 ID
        string _appID;

        //선택된 노드의 id
        string _selectedNodeID;

        //해당 노드의 프로젝트 id
        string _projectId;
        
        public FolderNodeCxtMenuController(IApp app)
        {
            _app = app;

            //프로젝트에 따라 권한이 다르기 때문에, 프로젝트ID 가져오는 로직 추가
            _appID = AccessConfiguration.ActiveModule;
            _selectedNodeID = _app.ProjectTree.SelectedId;
            // _projectId is the root node id of the selected node; new drawing and import pass it
            // together with the folder id so the app knows both the project and the target folder.
            _projectId = _app.ProjectTree.RootNodeId(_selectedNodeID);
        }

        public void Do(Point location, Control ownerControl)
        {
            var popupMenu = CreateCxtMenu();
            MenuManagerHelper.ShowMenu(popupMenu, null, null, ownerControl, location);
        }

        public DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu()
        {
            DXPopupMenu popupMenu = new DXPopupMenu();

            // menu icons
            var guis = (_app as AboveApp).Guis;
            var images = guis.FolderNodeImgList;
            
            // main menu
            var loc = _app.Localizer;
            var m = loc.GetMenu(MenuStrings.Edit);
            // Icons are taken from FolderNodeImgList by position (2 edit, 1 delete, 0 new folder,
            // 3 new drawing, 4 import), so reordering that image list changes which icon each item
            // shows.
            popupMenu.Items.Add(new DXMenuItem(m.Caption, Edit_Click, images.Images[2])); //수정

            m = loc.GetMenu(MenuStrings.Delete_4);
            popupMenu.Items.Add(new DXMenuItem(m.Caption, Delete_Click, images.Images[1])); //삭제
            
            m = loc.GetMenu(MenuStrings.MultiLine_Title);
            // BeginGroup draws a separator before new folder, splitting the edit and delete items
            // from the creation items.
            popupMenu.Items.Add(new DXMenuItem(m.Caption, NewFolder_Click, images.Images[0]) { BeginGroup = true }); //새폴더
            
            m = loc.GetMenu(MenuStrings.FileDlg_SaveAs);
            popupMenu.Items.Add(new DXMenuItem(m.Caption, NewDesign_Click, images.Images[3])); //새도면
            
            m = loc.GetMenu(MenuStrings.menu_design_Import);
            // Only the import item is disabled up front, by a fixed "Edit Drawing" check; the
            // other items stay enabled and check permission per click against the module-specific
            // auth name.
            popupMenu.Items.Add(new DXMenuItem(m.Caption, ImportDesign_Click, images.Images[4]) { Enabled = _app.EnabledByAuth("Edit Drawing", false), BeginGroup = true }); //도면가져오기

            return popupMenu;
        }

        /// <summary>
        /// The selected node becomes the parent of the new folder, with FolderMenuOptions.NewFolder
        /// telling CreateFolder which kind of creation this is.
        /// </summary>
        void NewFolder_Click(object sender, EventArgs e)
        {
            // 해당 노드 권한으로 변경
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;

            // 폴더 추가
            _app.CreateFolder(_selectedNodeID, FolderMenuOptions.NewFolder);
        }

        void Delete_Click(object sender, EventArgs e)
        {
            // 해당 노드 권한으로 변경
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;

            // 폴더 삭제
            _app.DeleteFolder(_selectedNodeID);
        }

        void Edit_Click(object sender, EventArgs e)
        {
            // 해당 노드 권한으로 변경
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;

            // 폴더 수정
            _app.EditFolder(_selectedNodeID);
        }

        void NewDesign_Click(object sender, EventArgs e)
        {
            // 해당 노드 권한으로 변경
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;

            // 도면 추가
            _app.CreateNewDiagram(_projectId, _selectedNodeID);
        }

        void ImportDesign_Click(object sender, EventArgs e)
        {
            // 해당 노드 권한으로 변경
            if (!_app.EnabledByAuth(AuthUtil.GetEditDrawingAuth(_appID), true)) return;

            // 도면 가져오기
            _app.ImportDrawing(_projectId, _selectedNodeID);
        }
    }
}
