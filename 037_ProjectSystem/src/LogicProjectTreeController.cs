/*
 * Keeps the project panel's toolbar items in step with the node selected in the project tree, and
 * opens context menus and designs from mouse actions on that tree. The constructor hooks mouse
 * down and double click on the tree control. Both handlers read the selection level from
 * _app.ProjectTree: level 0 maps to the project context menu, 1 to the folder menu and 2 to the
 * design menu. UpdateProjectPanelToolbarMenus holds the per-level show/hide table.
 * RefreshPanelMenus and the mouse-down handler both feed it, but only RefreshPanelMenus first
 * checks the database for the project record.
 */
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NetDataPkg;
using ProjectSystem.ContextMenuController;
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController;
using ProjectSystem.Util;

namespace ProjectSystem
{
    public class LogicProjectTreeController : CmdMgr
    {
        /// <summary>
        /// Held as a plain Control but cast to TreeList for hit testing; when it is not a TreeList,
        /// ExistHitNode reports a hit for every click.
        /// </summary>
        private readonly System.Windows.Forms.Control _tree;                                  

        public LogicProjectTreeController( IApp app, System.Windows.Forms.Control tree) : base( app )
        {
            _tree = tree;
            // Both handlers are attached once, for the life of this controller, and read the
            // selection through _app.ProjectTree rather than from the event arguments.
            _tree.MouseDoubleClick += TreeNode_MouseDoubleClick;
            _tree.MouseDown += _tree_MouseDown;
        }

        /// <summary> 초기 UI Panel 메뉴 설정 </summary>
        public void InitPanelMenus()
        {
            // Casting _app to AboveApp throws InvalidCastException if the app is some other IApp
            // implementation; the same cast is used in UpdateProjectPanelToolbarMenus.
            MenuGuis mainMenus = ((AboveApp)_app).Guis.MainMenus;
            mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
            mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
            mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, true);
            mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, true);
            mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
            mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, true);
        }

        /// <summary>  Tree의 선택(Selection)에 따른 File Menu의 활성화/비활성화 설정
        /// </summary>
        public void RefreshPanelMenus(bool projectOpeningOrUnloading)
        {
            // A negative level means nothing is selected, so the panel falls back to the initial
            // menu state.
            int level = _app.ProjectTree.SelectedLevel;
            if (level < 0)
            {
                InitPanelMenus();
            }
            else
            {
                string projectId = _app.ProjectTree.SelectedProjectId;
                // Starts as true, so the project items stay enabled unless the database lookup
                // below runs and finds nothing.
                bool existProject = true;
                // The lookup runs only for a project node with a non-empty id and only when no
                // project is being opened or unloaded. For example, with projectOpeningOrUnloading
                // true and level 0, existProject stays true and no query is made.
                if (!projectOpeningOrUnloading && (level == 0 && !string.IsNullOrEmpty(projectId)))
                {
                    // The database name comes from the configured domain and the WireING app name,
                    // not from ActiveModule as in the mouse-down design check.
                    string DbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.WireING.ToString());
                    var prjDoc = NetObjGetter.FindDocument<ProjectDB>(DbName, CollectionNames.PROJECT, projectId, null);
                    // A missing project record turns off every level-0 item except the project sub
                    // menu.
                    if (prjDoc == null)  existProject = false;                    
                }

                UpdateProjectPanelToolbarMenus(level, existProject);
            }
        }        
        /// <summary> 다중선택인 경우 선택되지 않은 노드를 선택하여 해당 Context Menu 표시
        /// 반영전 Node로 Active 변경
        /// </summary>
        private void _tree_MouseDown(object sender, MouseEventArgs e)
        {
            // Reselects the node under the cursor first, so the level and id read next belong to
            // the clicked node, not the previous selection.
            DevxGuiUtil.ReSelectionOnCxtMenu(_tree as TreeList, e.Location);

            int level = _app.ProjectTree.SelectedLevel;
            string projectId = _app.ProjectTree.SelectedProjectId;

            // No database query here: a project node with an id counts as existing. For levels 1
            // and 2 this is false, but only case 0 of UpdateProjectPanelToolbarMenus reads it.
            bool existProject = (level == 0 && !string.IsNullOrEmpty(projectId));
            UpdateProjectPanelToolbarMenus(level, existProject);

            if (e.Button == MouseButtons.Right)
            {                
                // For a design node the design record must exist in the active module's database,
                // or the handler returns and no context menu appears. An empty design id skips the
                // check and still shows the menu.
                if (level == 2)
                {
                    var designId = _app.ProjectTree.SelectedId;
                    if (!string.IsNullOrEmpty(designId))
                    {
                        string DbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
                        var designDoc = NetObjGetter.FindDocument<DesignDB>(DbName, CollectionNames.PROJECT, designId, null);
                        if (designDoc == null) return;
                    }
                }
                // A new controller is built on each right click and is given the click point and
                // the tree to show its menu.
                var cxtMenuController = CxtMenuController(level);
                if (cxtMenuController != null)
                    cxtMenuController.Do(e.Location, _tree);
            }
        }

        /// <summary> Design node에 마우스 더블 클릭 시 해당 디자인을 오픈함
        /// </summary>
        private void TreeNode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Opens a design only for a left double click that lands on a node at design level 2.
            if (e.Button != MouseButtons.Left) return;
            if (!ExistHitNode(e.Location)) return;
            var level = _app.ProjectTree.SelectedLevel;
            if (level != 2) return;

            var id = _app.ProjectTree.SelectedId;
            // A design already open is brought to the front instead of being loaded a second time.
            if (_app.ContainsDiagram(id))
            {
                _app.SetActiveDesign(id);
            }
            else
            {
                _app.LoadDesign(id, false);
            }
        }

        /// <summary>
        /// Returns whether a tree node lies under the given point. It returns true when the control
        /// is not a TreeList, so the caller then relies on the selection alone.
        /// </summary>
        private bool ExistHitNode(Point location)
        {
            var tree = _tree as TreeList;
            if (tree != null)
            {
                TreeListNode node = DevxGuiUtil.HitNode(tree, location);
                if (node != null)
                    return true;
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a tree level to a fresh context menu controller. Levels other than 1 and 2,
        /// including -1 for no selection, fall back to the project controller.
        /// </summary>
        private ICxtMenuController CxtMenuController(int idx)
        {
            ICxtMenuController menuCont = null;
            switch (idx)
            {
                case 0:
                    menuCont = new ProjectTreeNodeCxtMenuController(_app);
                    break;
                case 2:
                    menuCont = new DesignTreeNodeCxtMenuController(_app);
                    break;
                case 1:
                    menuCont = new FolderNodeCxtMenuController(_app);
                    break;
                default:
                    menuCont = new ProjectTreeNodeCxtMenuController(_app);
                    break;
            }
            return menuCont;
        }
        /// <summary>
        /// Sets each panel item per selection level. Level 0 always shows the project sub menu and
        /// ties the other items and the project panel's bar items to existProject. Level 2 shows
        /// only the print sub menu. Level 1 shows add folder and add diagram. Any other level hides
        /// all of them.
        /// </summary>
        public void UpdateProjectPanelToolbarMenus(int idx, bool existProject)
        {
            AppGuis appGuis = ((AboveApp)_app).Guis;
            MenuGuis mainMenus = appGuis.MainMenus;
            switch (idx)
            {
                case 0:
                    appGuis.ProjectPanel.SetBarItemVisibilities(existProject);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, true, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, existProject, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, existProject, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, existProject, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, existProject, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, existProject, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelWireAutoDescription, existProject, true);
                    break;
                case 2:
                    mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, true, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelWireAutoDescription, false, true);
                    break;
                case 1:
                    mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, true, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, true, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelWireAutoDescription, false, true);
                    break;
                default:
                    mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, true);
                    mainMenus.ControlPanelBarItem(MenuNames.PanelWireAutoDescription, false, true);
                    break;
            }
        }
    }
}
