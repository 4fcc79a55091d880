/*
 * Runs the same tree-event and panel-menu flow as the manufacturing tree controller, but for the
 * sub project tree. It manages six panel items, with no ECD update item, and passes true when
 * loading a design on double-click. Mouse-down reselects the node at the click point, refreshes
 * the toolbar for the selected level, and on right click opens the context menu for that level.
 * RefreshPanelMenus and InitPanelMenus are the public entry points and both cast the app to
 * AboveApp.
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
using ICxtMenuController = ProjectSystem.ContextMenuController.ICxtMenuController; // CircuitDesignPackage.Document has a copy; the controllers here implement this one
using ProjectSystem.Util;
using AccessConfigService;
using DevExpress.XtraTreeList.Nodes;

namespace ProjectSystem.Controller
{
	public class SubProjectTreeController : CmdMgr
	{
		readonly Control _tree;

		public SubProjectTreeController(IApp app, Control tree) : base(app)
		{
			// With a null tree, no events are wired, but the toolbar methods remain usable.
			if (tree != null)
			{
				_tree = tree;
				_tree.MouseDoubleClick += TreeNode_MouseDoubleClick;
				_tree.MouseDown += _tree_MouseDown;
			}
		}

		public void InitPanelMenus()
		{
			// This is a direct cast, so the app must be an AboveApp or an InvalidCastException is
			// thrown.
			MenuGuis mainMenus = ((AboveApp)_app).Guis.MainMenus;
			mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
			mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
		}

		public void RefreshPanelMenus(bool projectOpeningOrUnloading)
		{
			int selectedLevel = _app.ProjectTree.SelectedLevel;
			// Nothing is selected, so every panel item is hidden.
			if (selectedLevel < 0)
			{
				InitPanelMenus();
			}
			else
			{
				string selectedProjectId = _app.ProjectTree.SelectedProjectId;
				bool existProject = true;
				// Only a settled project-level selection with an id is checked against the Main
				// database. Every other case keeps existProject true, so the toolbar shows items
				// freely while a project is opening or unloading.
				if (!projectOpeningOrUnloading && selectedLevel == (int)TreeIndex.ProjectIndex && !string.IsNullOrEmpty(selectedProjectId))
				{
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
			// The selection is refreshed before it is read, so the level below belongs to the node
			// at the click point.
			DevxGuiUtil.ReSelectionOnCxtMenu(_tree as TreeList, e.Location);

			int level = _app.ProjectTree.SelectedLevel;
			string projectId = _app.ProjectTree.SelectedProjectId;
			bool existProject = false;
			// No database round trip here: a non-empty project id at the project level is enough
			// for the project items to be enabled.
			if (level == (int)TreeIndex.ProjectIndex && !String.IsNullOrEmpty(projectId))
			{
				existProject = true;
			}
			UpdateProjectPanelToolbarMenus(level, existProject);

			// Left clicks stop after the toolbar update.
			if (e.Button != MouseButtons.Right)
				return;

			if (level == (int)TreeIndex.DesignIndex)
			{
				string id = _app.ProjectTree.SelectedId;
				if (!string.IsNullOrEmpty(id))
				{
					// The design is looked up in the active module's database. If it is not found,
					// the menu is suppressed; an empty id skips the lookup.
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
			if (level != (int)TreeIndex.DesignIndex)
				return;

			string id = _app.ProjectTree.SelectedId;
			// An open diagram is only activated, which avoids a second load.
			if (_app.ContainsDiagram(id))
			{
				_app.SetActiveDesign(id);
			}
			else
			{
				// True is passed here where the manufacturing controller passes false.
				_app.LoadDesign(id, true);
			}
		}

		#endregion

		#region Help Util

		private bool ExistHitNode(Point location)
		{
			// When the control is not a TreeList, the method returns true and the double-click
			// goes ahead.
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
				default:
					// Unknown levels, including a negative one, get the project-node menu, so a
					// menu object is always returned.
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
					// At the project level the submenu stays visible and the remaining five items
					// track existProject.
					guis.MfgProjectPanel.SetBarItemVisibilities(existProject);
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, true, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, existProject, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, existProject, false);
					break;
				case 2:
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
					break;
				// Folder levels enable only Add Folder and Add Diagram.
				case 1:
				case 3:
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, true, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, true, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
					break;
				default:
					mainMenus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, false);
					mainMenus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, false);
					break;
			}
		}
	}
}
