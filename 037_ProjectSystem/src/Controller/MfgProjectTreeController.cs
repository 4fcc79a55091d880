/*
 * Drives the manufacturing project tree. It listens for mouse-down and double-click events on the
 * tree, keeps seven project-panel toolbar items in step with the selected tree level, and opens a
 * level-specific context menu on right click. By the numeric level used in the switches, 0 gets
 * project behaviour, 1 and 3 folder behaviour, and 2 design behaviour. Double-clicking a design
 * node activates its diagram if it is already open and loads it otherwise. Outside callers use
 * RefreshPanelMenus or InitPanelMenus, and both require the app to be an AboveApp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraTreeList;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.View;
using LocalizationPackage;
using NetDataPkg;
using Localization;
using ProjectSystem.ContextMenuController;
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController;
using ProjectSystem.Util;
using AccessConfigService;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem.Controller
{
	public class MfgProjectTreeController : CmdMgr
	{
		readonly Control _tree;

		/// <summary>
		/// Without a tree, no handlers are attached and _tree stays null. The panel-menu methods
		/// still work because they never touch _tree.
		/// </summary>
		public MfgProjectTreeController(IApp app, Control tree) : base(app)
		{
			if (tree != null)
			{
				_tree = tree;
				_tree.MouseDoubleClick += TreeNode_MouseDoubleClick;
				_tree.MouseDown += _tree_MouseDown;
			}
		}

		public void InitPanelMenus()
		{
			// This is a direct cast, so any IApp other than AboveApp throws InvalidCastException
			// here.
			MenuGuis mainMenus = ((AboveApp)_app).Guis.MainMenus;
			mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelEcdUpdate, false, false);
		}

		public void RefreshPanelMenus(bool projectOpeningOrUnloading)
		{
			int selectedLevel = _app.ProjectTree.SelectedLevel;
			// A negative level means nothing is selected, so all seven panel items are hidden.
			if (selectedLevel < 0)
			{
				InitPanelMenus();
			}
			else
			{
				string selectedProjectId = _app.ProjectTree.SelectedProjectId;
				bool existProject = true;
				// The database lookup is skipped while a project is opening or unloading, for
				// non-project levels, or when there is no project id; in those cases existProject
				// stays true. Example: selecting a project whose document is missing from the
				// Projects collection gives existProject false, which leaves only the project
				// submenu shown.
				if (!projectOpeningOrUnloading && selectedLevel == (int)TreeIndex.ProjectIndex && !string.IsNullOrEmpty(selectedProjectId))
				{
					// Projects are looked up in the database named for the domain and the Main
					// app, whereas design lookups on right click use the active module's database.
					string databaseName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Main.ToString());
					ProjectDB projectDb = NetObjGetter.FindDocument<ProjectDB>(databaseName, CollectionNames.Projects, selectedProjectId);
					if (projectDb == null)
						existProject = false;
				}
				UpdateProjectPanelToolbarMenus(selectedLevel, existProject);
			}
		}

		#region EventHandler

		private void _tree_MouseDown(object sender, MouseEventArgs e)
		{
			// This runs before the selection is read, so the level and ids below reflect any
			// reselection made at the click point.
			DevxGuiUtil.ReSelectionOnCxtMenu(_tree as TreeList, e.Location);

			int level = _app.ProjectTree.SelectedLevel;
			string projectId = _app.ProjectTree.SelectedProjectId;
			// Unlike RefreshPanelMenus, this path makes no database check: any non-empty project
			// id at the project level counts as existing.
			bool existProject = false;
			if (level == (int)TreeIndex.ProjectIndex && !String.IsNullOrEmpty(projectId))
			{
				existProject = true;
			}
			UpdateProjectPanelToolbarMenus(level, existProject);

			// The toolbar update above runs for every mouse button; only a right click goes on to
			// the context menu.
			if (e.Button != MouseButtons.Right)
				return;

			// On a design node, the menu appears only if its document is found. An empty id skips
			// the lookup, and the menu still appears.
			if (level == (int)TreeIndex.DesignIndex)
			{
				string id = _app.ProjectTree.SelectedId;
				if (!string.IsNullOrEmpty(id))
				{
					string databaseName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
					DesignDB designDb = NetObjGetter.FindDocument<DesignDB>(databaseName, CollectionNames.Projects, id);
					if (designDb == null)
						return;
				}
			}
			ICxtMenuController cxt = CxtMenuController(level);
			if (cxt != null)
				cxt.Do(e.Location, _tree);
		}

		private void TreeNode_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			if (!ExistHitNode(e.Location))
				return;

			int level = _app.ProjectTree.SelectedLevel;
			// Only design-level nodes open on double-click.
			if (level != (int)TreeIndex.DesignIndex)
				return;

			string id = _app.ProjectTree.SelectedId;
			// An already open diagram is brought forward instead of being loaded a second time.
			if (_app.ContainsDiagram(id))
			{
				_app.SetActiveDesign(id);
			}
			else
			{
				// The sub-project controller passes true here; that flag is the only difference
				// between the two double-click handlers.
				_app.LoadDesign(id, false);
			}
		}

		#endregion

		#region Help Util

		/// <summary>
		/// Returns true when the control is not a TreeList, so the double-click is not blocked for
		/// other control types.
		/// </summary>
		private bool ExistHitNode(Point location)
		{
			TreeList tree = _tree as TreeList;
			if (tree != null)
			{
				TreeListNode node = DevxGuiUtil.HitNode(tree, location);
				return node != null;
			}

			return true;
		}

		/// <summary>
		/// Returns Cxt Menu for tree View at the instance of idx
		/// </summary>
		private ICxtMenuController CxtMenuController(int idx)
		{
			ICxtMenuController cxt = null;
			switch (idx)
			{
				case 0:
					cxt = new ProjectTreeNodeCxtMenuController(_app);
					break;
				case 1:
				case 3:
					cxt = new FolderNodeCxtMenuController(_app);
					break;
				case 2:
					cxt = new DesignTreeNodeCxtMenuController(_app);
					break;
				// Any level outside 0 to 3, including a negative one when nothing is selected,
				// falls back to the project-node menu.
				default:
					cxt = new ProjectTreeNodeCxtMenuController(_app);
					break;
			}
			return cxt;
		}


		#endregion

		public void UpdateProjectPanelToolbarMenus(int idx, bool existProject)
		{
			var guis = ((AboveApp)_app).Guis;
			var mainMenus = guis.MainMenus;
			switch (idx)
			{
				case 0:
					// At the project level the project submenu is always shown, and the other six
					// items and the panel's own bar items follow existProject.
					guis.MfgProjectPanel.SetBarItemVisibilities(existProject);
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, true, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelEcdUpdate, existProject, false);
					break;
				case 2:
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelEcdUpdate, false, false);
					break;
				// Folder levels show only Add Folder and Add Diagram.
				case 1:
				case 3:
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, true, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, true, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelEcdUpdate, false, false);
					break;
				default:
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelEcdUpdate, false, false);
					break;
			}
		}
	}
}
