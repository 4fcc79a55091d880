using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CircuitDesignPackage;
using DevExpress.XtraTreeList.Nodes;
using ProjectSystem.Util;
// using Device = CircuitDesignPackage.Device; (no file declares this type)
using Foundation = CircuitDesignPackage.Foundation;
using LocalizationPackage;
using CommPackage;
using DevExpress.XtraEditors;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using PanelUI;
using PanelUI.ProjectMgr;
using CircuitDesignPresentor.Util;
using Localization;
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    /// <summary>
    /// a controller of this appliaction logic project tree.
    /// </summary>
    public class LogicProjectTreeController : CmdMgr
    {
        /// <summary>
        /// Tree panel the handlers are attached to; cast to a DevExpress TreeList where hit testing
        /// and reselection are needed, and left alone when it is another control.
        /// </summary>
        private readonly Control _tree;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="app"></param>
        /// <param name="tree"></param>
        public LogicProjectTreeController(IApp app, Control tree) : base(app)
        {
            // Handlers are attached once here and never detached, so the controller lives as long
            // as the tree.
            _tree = tree;
            _tree.MouseDoubleClick += TreeNode_MouseDoubleClick;
            _tree.MouseDown += _tree_MouseDown;
        }

        /// <summary>
        /// the function of ProjectSystem.LogicProjectTreeController initialize MenuItems.
        /// </summary>
        public void InitPanelMenus()
        {
            // Cast assumes the app is an AboveApp; any other IApp throws here.
            var panelBarItems = ((AboveApp)_app).Guis.MainMenus;

            // Every panel toolbar item is hidden the same way as the default branch of
            // UpdateProjectPanelToolbarMenus, used when no node is selected.
            panelBarItems.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
            panelBarItems.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
            panelBarItems.ControlPanelBarItem(MenuNames.PanelAddFolder, false, true);
            panelBarItems.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, true);
            panelBarItems.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
            panelBarItems.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, true);
        }

        /// <summary>
        /// the function of ProjectSystem.LogicProjectTreeController refresh MenuItems.
        /// </summary>
        public void RefreshPanelMenus(bool projectOpeningOrUnloading)
        {
            // project opening or unloading the Util.ProjectUtil.UpdateHandlers flag becomes a value of true,
            // because changing the context menus to be depending on the project database which will becomes 
            // beforehand existed. and trying to getting the database can make a multiple opening error.

            var idx = _app.ProjectTree.SelectedLevel;
            // A negative level means no node is selected, so the menus fall back to the all-hidden
            // state.
            if (idx < 0)
            {
                InitPanelMenus();
                return;
            }

            var id = _app.ProjectTree.SelectedProjectId;
            var existProject = true;

            // The database lookup is skipped while a project is opening or unloading, as the
            // existing comment explains; in that case existProject stays true and the project
            // items stay enabled.
            if (!projectOpeningOrUnloading && idx == 0 && !String.IsNullOrEmpty(id))
            {
                // Only a project node (level 0) with an id is checked against the server; folder
                // and design nodes keep existProject true, which their branches ignore anyway.
                var project = NetObjGetter.FindOneDocument<ProjectDB>(
                                    Tables.Project, id, CommPackage.Apps.Model.ToString());

                if (project == null) existProject = false;
            }

            UpdateProjectPanelToolbarMenus(idx, existProject);
        }

        private void _tree_MouseDown(object sender, MouseEventArgs e)
        {
            // Moves the selection to the node under the cursor first, so the level and ids read
            // below belong to the clicked node rather than the earlier selection.
            DevxGuiUtil.ReSelectionOnCxtMenu(_tree as DevExpress.XtraTreeList.TreeList, e.Location);

            var idx = _app.ProjectTree.SelectedLevel;
            var id = _app.ProjectTree.SelectedProjectId;
            // Unlike RefreshPanelMenus, no server lookup is done on a click: a project node with
            // an id is taken as existing.
            var existProject = false;
            if (idx == 0 && !string.IsNullOrEmpty(id)) existProject = true;


            // The toolbar is updated for every mouse button; only the context menu below is
            // limited to right clicks.
            UpdateProjectPanelToolbarMenus(idx, existProject);

            if (e.Button != MouseButtons.Right) return;

            // For a design node, no context menu is shown when its id no longer resolves to a
            // design document; an empty id skips the check and the menu still shows.
            if (idx == 2)
            {
                var childId = _app.ProjectTree.SelectedId;
                if (!string.IsNullOrEmpty(childId))
                {
                    var findDesign = NetObjGetter.FindOneDocument<DesignDB>(Tables.Project, childId,
                                                                            AccessConfigService.AccessConfiguration.ActiveModule);

                    if (findDesign == null) return;
                }
            }

            var cxtMenu = CxtMenuController(idx);
            // Levels other than 0, 1 and 2 still get the project node menu through the default
            // case.
            if (cxtMenu != null) cxtMenu.Do(e.Location, _tree);
        }

        private void TreeNode_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Blocks double clicks on empty tree space, which would otherwise act on the node
            // still selected.
            if (!ExistHitNode(e.Location)) return;

            var idx = _app.ProjectTree.SelectedLevel;
            // Only design nodes (level 2) open anything; project and folder double clicks fall
            // through to the tree's own behaviour.
            if (idx != 2) return;

            var id = _app.ProjectTree.SelectedId;

            // A design already open is only brought to front, so it is never loaded a second time.
            if (_app.ContainsDiagram(id))
            {
                _app.SetActiveDesign(id);
            }
            else
            {
                _app.LoadDesign(id, false);
            }
        }

        private bool ExistHitNode(Point location)
        {
            var treeList = _tree as DevExpress.XtraTreeList.TreeList;

            if (treeList != null)
            {
                TreeListNode node = DevxGuiUtil.HitNode(treeList, location);
                if (node != null) return true;
                return false;
            }
            // When the control is not a TreeList no hit test is possible, so every point counts as
            // a node hit.
            return true;
        }

        private ICxtMenuController CxtMenuController(int idx)
        {
            ICxtMenuController controller = null;

            switch (idx)
            {
                case 0:
                    controller = new ContextMenuController.ProjectTreeNodeCxtMenuController(_app);
                    break;
                case 2:
                    controller = new ContextMenuController.DesignTreeNodeCxtMenuController(_app);
                    break;
                case 1:
                    controller = new ContextMenuController.FolderNodeCxtMenuController(_app);
                    break;
                default:
                    controller = new ContextMenuController.ProjectTreeNodeCxtMenuController(_app);
                    break;
            }

            return controller;
        }

        /// <summary>
        /// Project Panel에 있는 Toobar에 표시되는 context menu item
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="existProject"></param>
        public void UpdateProjectPanelToolbarMenus(int idx, bool existProject)
        {
            // Same AboveApp cast as InitPanelMenus; a different IApp fails with a null reference
            // on the next line.
            var app = _app as AboveApp;
            AppGuis guis = app.Guis;
            MenuGuis menus = guis.MainMenus;

            switch (idx)
            {
                case 0: // project node
                    // On a project node the project submenu is always shown, while the other items
                    // follow existProject, e.g. false hides add folder, add diagram, reorder,
                    // refresh and print.
                    guis.ProjectPanel.SetBarItemVisibilities(existProject);

                    menus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, true, true);

                    menus.ControlPanelBarItem(MenuNames.PanelAddFolder, existProject, true);
                    menus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, existProject, true);
                    menus.ControlPanelBarItem(MenuNames.PanelAddDiagram, existProject, true);
                    menus.ControlPanelBarItem(MenuNames.PanelRefreshProject, existProject, true);
                    menus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, existProject, true);
                     
                    break;

                case 2: // design tree node
                    menus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, true);
                    break;

                case 1: // folder tree node
                    menus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
                    // A folder node only allows adding sub folders and diagrams.
                    menus.ControlPanelBarItem(MenuNames.PanelAddFolder, true, true);
                    menus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelAddDiagram, true, true);
                    menus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, true);
                    break;

                default:
                    menus.ControlPanelBarItem(MenuNames.PanelProjectSubMenu, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelReoderSheetNumbers, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelAddFolder, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelAddDiagram, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelRefreshProject, false, true);
                    menus.ControlPanelBarItem(MenuNames.PanelPrintSubMenu, false, true);
                    break;
            }
        }
    }

#if DUPLICATE_COPY // OptionPanelController builds from 037_ProjectSystem/src/OptionPanelController.cs
    public class OptionPanelController
    {
        private readonly PnlOption optionPanel;
        private readonly IApp _app;
        /// <summary>
        /// Caption of the shared options entry; stays empty until the project list is first
        /// refreshed, and projectId is compared with it to tell shared options from a project.
        /// </summary>
        private string _common = "";
        /// <summary>
        /// Fixed id of the shared option manager in the catalog table.
        /// </summary>
        private string _commonOptionsId = "CommonOptions";

        public OptionPanelController(IApp app, PnlOption opt)
        {
            _app = app;

            // Without a panel no events are hooked, and the handlers that reach optionPanel are
            // never called.
            if (opt != null)
            {
                optionPanel = opt;
                optionPanel.UpdateOptionEvent += _optionPanel_UpdateOptionEvent;
                optionPanel.DeleteOptionEvent += _optionPanel_DeleteOptionEvent;
                optionPanel.PasteOptionEvent += _optionPanel_PasteOptionEvent;
                optionPanel.RefreshProjectsEvent += _optionPanel_RefreshProjectsEvent;
                optionPanel.OptionRefreshEvent += _optionPanel_OptionRefreshEvent;
            }
        }

        private void _optionPanel_UpdateOptionEvent(string projectId, int rowId, DataRow dr, bool add)
        {
            if (string.IsNullOrEmpty(projectId)) return;

            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // CommonOptions can be updated by anyone, there is no lock information.
            bool isCommonOption = projectId.Equals(_common);

            ProjectDB pdb = null;
            string optionMgrId = _commonOptionsId;

            if (!isCommonOption)
            {
                pdb = NetObjGetter.FindOneDocument<ProjectDB>(
                    Tables.Project, projectId, activeModule);

                if (pdb == null) return;

                optionMgrId = pdb.OptionMgrId;
            }

            

            // Grid row layout: 0 option name, 1 description, 2 obsolete flag, 3 variant flag, 5
            // name before this edit; casts throw if a cell is DBNull or of another type.
            string opt = (string)dr[0];
            string desc = (string)dr[1];
            bool valid = (bool)dr[2];
            bool mult = (bool)dr[3];

            if (string.IsNullOrEmpty(opt)) return;

            // Null only when the lookup reported an error; a missing manager comes back new and
            // empty and is saved by the update below.
            EntityManager optMgr = OptionManager(optionMgrId);
            if (optMgr == null) return;
            
            Foundation.Option op = CreateOption(dr);
            // Removing the old name first turns a rename into a replace instead of leaving both
            // entries.
            string preOpt = dr[5].ToString();
            if (!string.IsNullOrEmpty(preOpt))
            {
                if (optMgr.Contains(preOpt)) optMgr.Rmv(preOpt);
            }

            optMgr.Add(op);

            // Column 5 is set to the new name before the send, so it holds the new name even when
            // the send fails.
            dr[5] = opt;

            var updateInfo = new List<NetUpdateInfo>();
            updateInfo.Add(new NetUpdateInfo(optMgr, Tables.Catalog));
            NetMessage msg = NetObjUtil.Send(true, null, updateInfo);
            if (NetObjBool.ProperMsg(msg))
            {
                optionPanel.UpdateOptToGrid(opt, desc, valid, mult, rowId, add);
                _app.Project.UpdatedCodeManagerFlag = true;

                // Options used in the design are replaced only on a real rename with both names
                // set; a newly added option stops here.
                if (string.IsNullOrEmpty(preOpt) || string.IsNullOrEmpty(opt)) return;
                if (preOpt.Equals(opt)) return;

                // pdb is null for shared options, so ReplaceOptions returns at once and nothing is
                // replaced in designs.
                ReplaceOptions(pdb, preOpt, opt);
            }
        }

        private void ReplaceOptions(ProjectDB project, string oldOpt, string uptOpt)
        {
            if (project == null) return;

            MenuLocalizer loc = _app.Localizer;
            var pdb = project as ProjectDB;

            Dictionary<string, SzLock> relJobIds;
            string content = loc.GetCaption(MenuStrings.szLocks);
            string cat = loc.GetCaption(MenuStrings.URSURE);

            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;

            // The replacement runs only when no other user holds the project; otherwise a warning
            // is shown and the option change already saved is kept.
            if (!NetObjBool.OnlyUsedProjectThisUser(pdb.Id, activeModule, new List<string>(), out relJobIds, pdb))
            {
                XtraMessageBox.Show(content, cat, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // ask replacing or not by id.
            content = loc.GetCaption(MenuStrings.REPLACE_OPTION);
            cat = loc.GetCaption(MenuStrings.URSURE);

            if (XtraMessageBox.Show(content, cat, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var replacer = new OptionReplacer(_app, project, oldOpt, uptOpt);
                ErrorCodes ec = replacer.ReplaceSingle();

                // NoData means no use of the old option was found, which is not reported as a
                // failure.
                if (ec != ErrorCodes.NoError && ec != ErrorCodes.NoData)
                    _app.AppendOutputTxt(MenuStrings.REPLACE_FAILED);
            }
        }

        private void _optionPanel_DeleteOptionEvent(string projectId, List<string> options)
        {
            if (string.IsNullOrEmpty(projectId)) return;
            if (options == null) return;
            if (options.Count == 0) return;

            string optionMgrId = OptionManagerId(projectId);
            if (string.IsNullOrEmpty(optionMgrId)) return;

            EntityManager optMgr = OptionManager(optionMgrId);
            if (optMgr == null) return;

            // Ids absent from the manager are passed to Rmv as given; the shown code does not
            // check Contains here as the paste handler does.
            foreach (string opID in options)
            {
                optMgr.Rmv(opID);
            }

            var updateInfo = new List<NetUpdateInfo>();
            updateInfo.Add(new NetUpdateInfo(optMgr, Tables.Catalog));
            NetMessage msg = NetObjUtil.Send(true, null, updateInfo);
            if (NetObjBool.ProperMsg(msg))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        private void _optionPanel_PasteOptionEvent(string projectId, DataTable dt)
        {
            if (string.IsNullOrEmpty(projectId)) return;

            // A null table throws here; only an empty one is ignored.
            int n = dt.Rows.Count;
            if (n == 0) return;

            string optionMgrId = OptionManagerId(projectId);
            if (string.IsNullOrEmpty(optionMgrId)) return;

            EntityManager optMgr = OptionManager(optionMgrId);
            if (optMgr == null) return;

            for (int i = 0; i < n; i++)
            {
                DataRow dr = dt.Rows[i];

                Foundation.Option op = CreateOption(dr);
                string opID = op.Id;
                // An existing option with the same id is replaced, so pasting twice leaves one
                // copy.
                if (optMgr.Contains(opID))
                {
                    optMgr.Rmv(opID);
                }
                optMgr.Add(op);
            }

            var updateInfo = new List<NetUpdateInfo>();
            updateInfo.Add(new NetUpdateInfo(optMgr, Tables.Catalog));
            NetMessage msg = NetObjUtil.Send(true, null, updateInfo);
            if (NetObjBool.ProperMsg(msg))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        private string OptionManagerId(string projectId)
        {
            bool hasSelectedCommonOption = projectId.Equals(_common);
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            string optionMgrId = _commonOptionsId;
            if (!hasSelectedCommonOption)
            {
                ProjectDB pdb = NetObjGetter.FindOneDocument<ProjectDB>(
                    Tables.Project, projectId, activeModule);

                // An empty id tells callers the project could not be found and they stop.
                if (pdb == null) return "";
                optionMgrId = pdb.OptionMgrId;
            }
            return optionMgrId;
        }

        private void _optionPanel_RefreshProjectsEvent()
        {
            optionPanel.ClearCombo();

            Dictionary<string, ProjectDB> projects = _app.ProjectTree.OpenProjectMap();

            if (projects.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.noCreatedProject);
                return;
            }

            string projectID = string.Empty;
            string current = string.Empty;
            var name2ID = new Dictionary<string, string>();
            var ID2name = new Dictionary<string, string>();

            Localization.MenuLocalizer loc = _app.Localizer;

            string common = loc.GetCaption(MenuStrings.Lib);
            _common = common;

            // The shared entry uses its caption as both name and id, so it is always first in the
            // combo.
            name2ID.Add(common, common);
            ID2name.Add(common, common);

            foreach (ProjectDB project in projects.Values)
            {
                // Project keys are "Name:Revision", e.g. "Main:2"; a second project with the same
                // name and revision or the same id is skipped.
                if (name2ID.ContainsKey(project.Name + ":" + project.Revision))
                {
                    continue;
                }
                else
                {
                    if (ID2name.ContainsKey(project.Id))
                    {
                        continue;
                    }
                    else
                    {
                        name2ID.Add(project.Name + ":" + project.Revision, project.Id);
                        ID2name.Add(project.Id, project.Name + ":" + project.Revision);

                        // The first project added becomes the one shown; the shared entry is used
                        // only when none was added.
                        if (string.IsNullOrEmpty(projectID)) projectID = project.Id;
                        if (string.IsNullOrEmpty(current)) current = project.Name + ":" + project.Revision;
                    }
                }
            }

            optionPanel.LoadProjects(name2ID, current);

            if (string.IsNullOrEmpty(projectID)) projectID = _common;
            if (ID2name.ContainsKey(projectID))
            {
                optionPanel.CurrentProjectName = ID2name[projectID];
                SetOptions(projectID);
            }
        }

        private void _optionPanel_OptionRefreshEvent(string projectId)
        {
            SetOptions(projectId);
        }

        private void SetOptions(string projectId)
        {
            string optionMgrId = "";

            // Throws on a null projectId.
            if (projectId.Equals(_common))
            {
                optionMgrId = _commonOptionsId;
                InitOptions(optionMgrId, null);
            }
            else
            {
                ProjectDB pdb = NetObjGetter.FindOneDocument<ProjectDB>(
                    Tables.Project, projectId, AccessConfigService.AccessConfiguration.ActiveModule);

                if (pdb != null) optionMgrId = pdb.OptionMgrId;
                // A missing project passes an empty id, and InitOptions then leaves the grid as it
                // was.
                InitOptions(optionMgrId, pdb);
            }
        }

        private void InitOptions(string optionMgrId, ICircuitEntity project)
        {
            if (string.IsNullOrEmpty(optionMgrId)) return;

            EntityManager optMgr = NetObjGetter.FindOneDocument<EntityManager>(
                Tables.Catalog, optionMgrId, 
                AccessConfigService.AccessConfiguration.ActiveModule);

            // A catalog entry that does not exist yet is created empty on the server with the
            // project as parent, or with no parent for shared options; the reply is not checked.
            if (optMgr == null)
            {
                optMgr = new EntityManager {Id = optionMgrId};
                optionPanel.SetOptionsToGrid(new List<Foundation.Option>());

                string parentId = "";
                if (project != null) parentId = project.Id; 

                var createInfo = new List<NetCreateInfo>();
                createInfo.Add(new NetCreateInfo(optMgr, Tables.Catalog, parentId));
                NetMessage msg = NetObjUtil.Send(true, null, null, createInfo);
            }
            else
            {
                List<Foundation.Option> options = optMgr.Convert<Foundation.Option>();
                optionPanel.SetOptionsToGrid(options);
            }
        }

        private EntityManager OptionManager(string optMgrId)
        {
            bool hasError = false;
            EntityManager optMgr = NetObjGetter.FindOneDocumentWithError<EntityManager>(
                Tables.Catalog, optMgrId, 
                AccessConfigService.AccessConfiguration.ActiveModule, out hasError);

            // On a read error null is returned so that a new empty manager never overwrites data
            // that failed to load.
            if (hasError) return null;
            if (optMgr == null) optMgr = new EntityManager {Id = optMgrId};
            return optMgr;
        }
       
        private Foundation.Option CreateOption(DataRow dr)
        {
            // Uses the same row layout as the update handler, and the same cast errors apply.
            string opt = (string) dr[0];
            string desc = (string) dr[1];

            return new Foundation.Option(opt, desc)
                       {
                           Obsolute = (bool) dr[2],
                           Variant = (bool) dr[3]
                       };
        }
    }
#endif
}
