/*
 * Keeps the manufacturing project tree and its panel toolbar in step. Mouse events on the tree
 * read the current selection level and id from the app's project tree. They then enable or disable
 * six panel items and, on a right click, show a context menu chosen by level. A double click on a
 * level-2 node either activates an already open diagram or loads it. RefreshPanelMenus and
 * InitPanelMenus let other code reapply the same menu rules without a mouse event. Every item
 * toggle passes logic = false, so only the Mfg panel set in MenuGuis is touched.
 */
using System.Drawing;
using System.Windows.Forms;
using CacheDB;
// using CacheDB.Document; (no file declares this namespace)
using AccessConfigService;
using CircuitDesignPresentor.Network;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Gui.Undo; (no file declares this namespace)
using ProjectSystem.Util;
using ProjectSystem.ContextMenuController;
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController; // CircuitDesignPackage.Document has a copy; the controllers here implement this one
using CommPackage;
// using CircuitDesignPresentor.Gui.Utility; (no file declares this namespace)
// using Browser.Document; (no file declares this namespace)
using NetDataPkg;

namespace ProjectSystem.Controller
{
    public class MfgProjectTreeController : CmdMgr
    {
        /// <summary>
        /// Null when the constructor got a null control; then no mouse handlers are attached and
        /// ExistHitNode treats every point as a hit.
        /// </summary>
        private readonly System.Windows.Forms.Control _tree;

        public MfgProjectTreeController(CircuitDesignPackage.Document.IApp app, System.Windows.Forms.Control tree)
            : base(app)
        {
            if(tree != null)
            {
                _tree = tree;
                _tree.MouseDoubleClick += new MouseEventHandler(TreeNode_MouseDoubleClick);
                _tree.MouseDown += new MouseEventHandler(_tree_MouseDown);
            }
        }

        /// <summary>
        /// 초기화면에서 디자인을 선택하지 않았을 때
        /// 또는 프로젝트가 열리지 않았을 때 프로젝트 메뉴를 비활성화한다.
        /// </summary>
        public void InitPanelMenus()
        {
            // _app must be an AboveApp, or this cast yields null and the next access throws. The
            // six items disabled here are the same six that UpdateProjectPanelToolbarMenus
            // disables for level 2 or an unknown level.
            MenuGuis mg = (_app as AboveApp).Guis.MainMenus;
            mg.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
            mg.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
            mg.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
            mg.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
            mg.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
            mg.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
        }

        public void RefreshPanelMenus(bool projectOpeningOrUnloading)
        {
            // A negative level means nothing is selected, so every item is turned off and the rest
            // is skipped.
            int selNodeLevel = _app.ProjectTree.SelectedLevel;
            if (selNodeLevel < 0)
            {
                InitPanelMenus();
                return;
            }
            string selNodeId = _app.ProjectTree.SelectedProjectId;
            // Starts true, so the database check runs only for a root node with an id, and only
            // outside project opening or unloading. A failed lookup leaves only the project
            // sub-menu enabled at the root.
            bool projectExist = true;
            if (!projectOpeningOrUnloading && selNodeLevel == 0 && !string.IsNullOrEmpty(selNodeId))
            {
                ProjectDB pjdb = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectFolderTree, selNodeId, Apps.AliasBrowser.ToString());
                if (pjdb == null) projectExist = false;
            }

            UpdateProjectPanelToolbarMenus(selNodeLevel, projectExist);
        }

        /// <summary>
        /// 트리를 선택셋으로 설정하고 선택한 위치를 표시합니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _tree_MouseDown(object sender, MouseEventArgs e)
        {
            // 마우스로 현재 선택한 노드를 보이기
            DevxGuiUtil.ReSelectionOnCxtMenu(_tree as TreeList, e.Location);
            #region pannel contextmenu
            // Read after the reselection above. Unlike RefreshPanelMenus, this treats the project
            // as existing whenever a root node has an id, with no database lookup.
            int selLevel = _app.ProjectTree.SelectedLevel;
            string selNodeId = _app.ProjectTree.SelectedProjectId;
            bool projectExist = false;
            if (selLevel == 0 && !string.IsNullOrEmpty(selNodeId))
            {
                projectExist = true;
            }
            // The toolbar is updated for every mouse button; only a right click goes on to the
            // context menu.
            UpdateProjectPanelToolbarMenus(selLevel, projectExist);
            #endregion

            if (e.Button != MouseButtons.Right) return;
            // For a diagram node, a non-empty id with no DesignDB record in the active module
            // cancels the menu; an empty id still shows it.
            if (selLevel == 2)
            {
                string selDgId = _app.ProjectTree.SelectedId;
                if (!string.IsNullOrEmpty(selDgId))
                {
                    DesignDB dgdb = NetObjGetter.FindOneDocument<DesignDB>(Tables.ProjectFolderTree, selDgId, AccessConfiguration.ActiveModule);
                    if (dgdb == null) return;
                }
            }
            
            // A new controller is built for each right click and gets the click point and the tree
            // for placing the menu.
            ICxtMenuController cxtMenu = CxtMenuController(selLevel);
            if (cxtMenu != null) cxtMenu.Do(e.Location, _tree);
        }

        /// <summary>
        /// 다이어그램 디스플레이어 제목을 더블클릭하여 선택한 다이어그램을 엽니다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeNode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Double clicks on empty tree area are ignored, so the current selection is not opened
            // from a click that hit no node.
            if (!ExistHitNode(e.Location)) return;

            int l = _app.ProjectTree.SelectedLevel;
            if (l != 2) return;

            string dgId = _app.ProjectTree.SelectedId;
            // An already open diagram is only made active instead of being loaded a second time.
            if (_app.ContainsDiagram(dgId))
            {
                _app.SetActiveDesign(dgId);
            }
            else
            {
                _app.LoadDesign(dgId, false);
            }
        }

        /// <summary>
        /// Returns true when the control is not a TreeList, so the hit check never blocks a double
        /// click on another control type.
        /// </summary>
        private bool ExistHitNode(Point location)
        {
            TreeList t = _tree as TreeList;
            if (t != null)
            {
                TreeListNode hn = DevxGuiUtil.HitNode(t, location);
                if (hn != null) return true;
                return false;
            }
            return true;
        }

        private ICxtMenuController CxtMenuController(int idx)
        {
            ICxtMenuController c = null;

            // Levels 1 and 3 share the folder menu and level 2 gets the diagram menu. Level 0 and
            // any other level, negative included, fall back to the project menu.
            switch(idx)
            {
                case 0:
                    c = new ProjectTreeNodeCxtMenuController(_app);
                    break;
                case 1:
                case 3:
                    c = new FolderNodeCxtMenuController(_app);
                    break;
                case 2:  // diagram
                    c = new DesignTreeNodeCxtMenuController(_app);
                    break;
                default:
                    c = new ProjectTreeNodeCxtMenuController(_app);
                    break;
            }
            return c;
        }

        public void UpdateProjectPanelToolbarMenus(int idx, bool existProject)
        {
            AppGuis guis = (_app as AboveApp).Guis;
            MenuGuis mg = guis.MainMenus;
            switch (idx)
            {
                // At the root the project sub-menu is always enabled and the other five items
                // follow existProject. For example, existProject = false leaves only the sub-menu
                // on, while the Mfg panel visibilities are set from the same flag.
                case 0: // root level
                    guis.MfgProjectPanel.SetBarItemVisibilities(existProject);
                    mg.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, true, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddFolder, existProject, false);
                    mg.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, existProject, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddDiagram, existProject, false);
                    mg.ControlPanelBarItem(MenuNames.PanelRefreshProject, existProject, false);
                    mg.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, existProject, false);
                    break;
                case 2: // diagram
                    mg.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
                    break;
                // Folder levels enable only AddFolder and AddDiagram. So a click on a level-1 node
                // turns those two on and the other four off.
                case 1:
                case 3:
                    mg.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddFolder, true, false);
                    mg.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddDiagram, true, false);
                    mg.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
                    break;
                default:
                    mg.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
                    mg.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
                    break;
            }
        }
    }
}
