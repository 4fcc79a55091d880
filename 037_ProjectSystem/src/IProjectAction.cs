using System.Collections.Generic;
using NetDataPkg;
using CircuitDesignPackage.Document;
using System;
using System.Linq;
using Lemonade;
using System.Windows.Forms;
using Localization;
using LocalizationPackage;
using AccessConfigService;
using NetDataAccess;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Etc;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CommPackage;

namespace ProjectSystem
{
    internal class ProjectCreator : IProjectAction
    {
        private readonly IApp _app;

        public ProjectCreator(IApp app)
        {
            _app = app;
        }

        /// <summary>
        /// Returns true when the active module matches none of the three branches, so nothing is
        /// created.
        /// </summary>
        public bool Do()
        {
            MenuLocalizer collection = _app.Localizer;
            string title = collection.GetCaption( MenuStrings.Project ) + " " + collection.GetCaption( MenuStrings.New );
            string useApp = AccessConfiguration.ActiveModule;
            if (useApp == Apps.Logic.ToString())
            {
                return CreateLogicProject( title );
            }
            else if (useApp == Apps.Mfg.ToString())
            {
                return CreateMfgProject( title );
            }
            else if(useApp == Apps.Harness.ToString())
            {
                return _app.CreateSymbolProject();
            }
            return true;
        }

        private bool CreateLogicProject(string title)
        {
            bool serverError = true;
            Apps app = Apps.Wire;
            // If the active module name does not parse, TryParse resets app to its default value
            // and does not keep Apps.Wire.
            Enum.TryParse( AccessConfiguration.ActiveModule, true, out app );
            // An empty id asks for a setting that is not tied to any project yet; a null result
            // aborts before any dialog is shown.
            ProjectSetting setting = NetObjGetter.GetProjectSetting( "", out serverError, true, app.ToString(), true );
            if (setting == null)
            {
                return false;
            }
            UserConstraint constraint = NetObjGetter.GetUserConstraint( "", out serverError, true );
            if (constraint == null)
            {
                return false;
            }
            string domain = DatabaseNames.GetName( AccessConfiguration.Domain, AccessConfiguration.ActiveModule );
            var dic = NetObjGetter.FindDocuments<ProjectDB>( domain, CollectionNames.Project, "", "ProjectDB" );
            var users = NetObjGetter.GetSzUsers( AccessConfiguration.Domain );
            var frm = new UI.FrmLogicProject( dic, null, setting, users, constraint, false, true, 1 ) { Text = title };
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            ProjectDB project = frm.GetProject();
            // Project and settings are sent as two separate requests; if the second fails, the
            // first has already been sent and is not rolled back.
            NMCProjectCreate request = new NMCProjectCreate( project, null );
            bool result1 = false;
            NetObjUtil.Send( request, true, out result1 );
            var newSetting = frm.GetProjectSetting();
            var newConstraint = frm.GetUserConstraint();
            // Setting and constraint take the project's id so they stay keyed to the project they
            // belong to.
            newSetting.Id = project.Id;
            newConstraint.Id = project.Id;
            var request2 = new NMCSettingCreate( newSetting, newConstraint );
            bool result2 = false;
            NetObjUtil.Send( request2, true, out result2 );
            // Either failed send shows the same message and skips adding the project to the tree.
            if (!result1 || !result2)
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                string message = localizer.GetCaption( MenuStrings.FailLocalWrite );
                string messageTitle = localizer.GetCaption( MenuStrings.Message );
                XtraMessageBox.Show( message, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand );

                return false;
            }
            _app.ProjectTree.AppendNode( project );
            // The project is looked up again after AppendNode because the tree holds its own
            // IProject for this id; the new setting is applied to that object.
            _app.Project = _app.ProjectTree.FindProject( project.Id );
            if (_app.Project != null)
            {
                _app.Project.Setting = newSetting;
            }
            GraphicsConfigHelper.SetPenColors( newSetting, "" );
            return true;
        }

        private bool CreateMfgProject(string title)
        {
            bool serverError = false;
            string domain = DatabaseNames.GetName( AccessConfiguration.Domain, Apps.Mfg.ToString() );
            CVTreeStructure shareTree = NetObjGetter.FindDocument<CVTreeStructure>( domain, CollectionNames.CVTreeStructure, "MfgTree", out serverError );
            // A server error aborts, but a tree that simply does not exist yet is created below
            // and marked FirstCreate.
            if (serverError) return false;
            if (shareTree == null) shareTree = new CVTreeStructure() { Id = "MfgTree", FirstCreate = true };
            bool isSuccess = true;
            Apps app = Apps.Wire;
            Enum.TryParse( AccessConfiguration.ActiveModule, true, out app );
            ProjectSetting setting = NetObjGetter.GetProjectSetting( "", out isSuccess, true, app.ToString(), true );
            if (setting == null)
            {
                return false;
            }
            UserConstraint constraint = NetObjGetter.GetUserConstraint( "", out isSuccess, true );
            if (constraint == null)
            {
                return false;
            }
            var dic = NetObjGetter.FindDocuments<ProjectDB>( domain, CollectionNames.Project, "", "ProjectDB" );
            var users = NetObjGetter.GetSzUsers( AccessConfiguration.Domain );
            var frm = new UI.FrmMfgProject( dic, null, shareTree, setting, constraint, users, false, true, 1 ) { Text = title };
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            ProjectDB project = frm.GetProject();
            // The shared tree goes with the create request so the server can store it with the new
            // project.
            NMCProjectCreate request = new NMCProjectCreate( project, shareTree );

            bool result1 = false;
            NetObjUtil.Send( request, true, out result1 );

            var newSetting = frm.GetProjectSetting();
            var newConstraint = frm.GetUserConstraint();
            newSetting.Id = project.Id;
            newConstraint.Id = project.Id;
            var request2 = new NMCSettingCreate( newSetting, newConstraint );
            bool result2 = false;
            NetObjUtil.Send( request2, true, out result2 );
            if (!result1 || !result2)
            {
                MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
                string message = localizer.GetCaption( MenuStrings.FailLocalWrite );
                string messageTitle = localizer.GetCaption( MenuStrings.Message );
                XtraMessageBox.Show( message, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand );

                return false;
            }
            // Logic/harness sync runs only after both sends succeeded and before the node is
            // appended.
            CircuitDesignPresentor.Etc.LogicMFGSync.LogicHarnessCodeMFGIntoUpdate( project );
            _app.ProjectTree.AppendNode( project );

            _app.Project = _app.ProjectTree.FindProject( project.Id );
            if (_app.Project != null)
            {
                _app.Project.Setting = newSetting;
                CVReportDBHelper.SetReportFactoryToMFG( _app.Project );
            }

            // Data panels exist only on AboveApp; each gets the new project id before Set reloads
            // it.
            var app2 = _app as AboveApp;
            if (app2 != null)
            {
                app2.Guis.ConnectorDataPanel._projectId = project.Id;
                app2.Guis.ConnectorDataPanel.Set();
                app2.Guis.WireDataPanel._projectId = project.Id;
                app2.Guis.WireDataPanel.Set();
                app2.Guis.PartNumberDataPanel._projectId = project.Id;
                app2.Guis.PartNumberDataPanel.Set();
                app2.Guis.GroupDataPanel._projectId = project.Id;
                app2.Guis.GroupDataPanel.Set();
            }

            return true;
        }
    }

    internal class ProjectDeletor : IProjectAction
    {
        private readonly IApp _app;
        private readonly ProjectDB _project;
        private readonly string _projectId;

        public ProjectDeletor(IApp app, ProjectDB project)
        {
            _app = app;
            _project = project;
            _projectId = project?.Id;
        }

        public bool Do()
        {
            // A null project also gives a null _projectId, so this guard protects every lookup
            // below.
            if (_project == null)
            {
                return false;
            }
            
            bool serverError = false;
            string module = AccessConfiguration.ActiveModule;
            string moduleDBName = DatabaseNames.GetName( AccessConfiguration.Domain, module );
            var dic = NetObjGetter.FindDocuments<DesignDB>( moduleDBName, CollectionNames.Project, _projectId, "DesignDB", out serverError );
            if (serverError) return false;

            // Lock check covers every design in the project plus the project itself, so a lock
            // held on any single design also blocks the delete.
            var designs = new List<DesignDB>( dic.Values );
            List<string> serarchIds = designs.Select( d => d.Id ).ToList();
            serarchIds.Add( _projectId );

            var locks = NetObjGetter.FindDocuments<SzLock>( "auth", CollectionNames.SzLock, serarchIds, out serverError );
            if (serverError)
            {
                _app.AppendOutputTxt( MenuStrings.OnServerErrorPleaseRerun );
                return false;
            }

            // Any lock found, held by anyone, refuses the delete; no lock owner is compared
            // against the current user.
            if (locks.Count > 0)
            {
                string msg = _app.Localizer.GetCaption( MenuStrings.IsUsedByOtherUser );
                string title = _app.Localizer.GetCaption( MenuStrings.Message );
                XtraMessageBox.Show( msg, title, MessageBoxButtons.OK, MessageBoxIcon.Hand );

                return false;
            }

            // A missing entity manager aborts before anything is sent, so a project without one
            // cannot be deleted here.
            var entityMgr = NetObjGetter.FindDocument<EntityManager>( moduleDBName, CollectionNames.Mfg_Documents, _project.EntityMgrId );
            if (entityMgr == null)
            {
                return false;
            }

            NMCProjectDelete request = new NMCProjectDelete( _project, entityMgr, designs );
            bool result = false;
            NetObjUtil.Send( request, true, out result );



            // Only a failed project delete aborts; the settings delete below reuses result, but
            // its outcome is ignored and true is still returned.
            if (result == false)
            {
                return false;
            }
            // The tree node is removed only after the server confirmed the project delete, so a
            // failed delete leaves the tree unchanged.
            _app.ProjectTree.RemoveNode( _projectId );
            // Settings and constraints are deleted only in the Logic module; other modules leave
            // them on the server.
            if(module.Equals(Apps.Logic.ToString()))
            {
                NMCSettingDelete request2 = new NMCSettingDelete( _projectId );
                NetObjUtil.Send( request2, true, out result );
            }
            return true;
        }
    }

    internal class ProjectEditor : IProjectAction
    {
        private readonly IApp _app;
        private readonly string _nodeId;
        private readonly bool _canEditProjectSettings;

        public ProjectEditor(IApp app, string folderId, bool canEditProjectSettings)
        {
            _app = app;
            _nodeId = folderId;
            _canEditProjectSettings = canEditProjectSettings;
        }

        public bool Do()
        {
            if (string.IsNullOrEmpty( _nodeId ))
            {
                return false;
            }

            string module = AccessConfiguration.ActiveModule;
            // Editing works on the root project of the selected node, so any node inside a project
            // edits that project.
            string rootId = _app.ProjectTree.RootNodeId( _nodeId );
            bool serverError = false;
            var localizer = _app.Localizer;

            string moduleDBName = DatabaseNames.GetName( AccessConfiguration.Domain, module );
            ProjectDB project = NetObjGetter.FindDocument<ProjectDB>( moduleDBName, CollectionNames.Project, rootId, out serverError );
            // A missing project with no server error returns true after the message, so callers
            // see it as handled, not failed.
            if ((project == null) && !serverError)
            {
                string message2 = localizer.GetCaption( MenuStrings.ThereIsNoSelectedProject );
                string messageTitle2 = localizer.GetCaption( MenuStrings.Error );
                XtraMessageBox.Show( message2, messageTitle2, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                return true;
            }
            if (serverError)
            {
                string message2 = localizer.GetCaption( MenuStrings.FailLocalWrite );
                string messageTitle2 = localizer.GetCaption( MenuStrings.Message );
                XtraMessageBox.Show( message2, messageTitle2, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                return false;
            }
            string title = localizer.GetCaption( MenuStrings.Project ) + " " + localizer.GetCaption( MenuStrings.Edit ); ;
            IProjectAction editor = null;
            // Any module other than Logic gets the manufacturing editor.
            if (module.Equals( Apps.Logic.ToString() ))
            {
                editor = new ProjectEditorLogic(_app, project, title, _canEditProjectSettings);
            }
            else
            {
                editor = new ProjectEditorMFG( _app, project, title, _canEditProjectSettings );
            }
            bool result = editor.Do();
            return result;
        }
    }

    internal class ProjectEditorLogic : IProjectAction
    {
        private readonly IApp _app;
        private readonly ProjectDB _p;
        private readonly string _title;
        private readonly bool _canEditSettings;

        public ProjectEditorLogic(IApp app, ProjectDB p, string title, bool canEditSettings)
        {
            _app = app;
            _p = p;
            _title = title;
            _canEditSettings = canEditSettings;
        }

        public bool Do()
        {
            string id = _p.Id;
            bool serverError = true;
            ProjectSetting setting = NetObjGetter.GetProjectSetting(id, out serverError, true, Apps.Logic.ToString(), true);
            if (setting == null)
            {
                return false;
            }
            UserConstraint constraint = NetObjGetter.GetUserConstraint(id, out serverError, true);
            if (constraint == null)
            {
                return false;
            }
            // proj is dereferenced here without a null check, although later steps do check it.
            IProject proj = _app.ProjectTree.FindProject( id );
            // The current color set is copied before the dialog so the converters below can map
            // from the old colors after proj.Setting is replaced.
            ColorSet colorSet = FindSettings.ColorSet (proj.Setting, "");
            colorSet = new ColorSet( colorSet );

            string domain = DatabaseNames.GetName( AccessConfiguration.Domain, AccessConfiguration.ActiveModule );
            var dic = NetObjGetter.FindDocuments<ProjectDB>( domain, CollectionNames.Project, "", "ProjectDB" );
            var users = NetObjGetter.GetSzUsers( AccessConfiguration.Domain );
            var frm = new UI.FrmLogicProject( dic, _p, setting, users, constraint, false, _canEditSettings, 3 ) { Text = _title };
            if (frm.ShowDialog() == DialogResult.OK)
            {
                ProjectDB project = frm.GetProject();
                NMCProjectUpdate request = new NMCProjectUpdate( project, null );

                bool result1 = true;
                NetObjUtil.Send( request, true,out result1 );

                ProjectSetting newSetting = frm.GetProjectSetting();
                UserConstraint newConstraint = frm.GetUserConstraint();
                newSetting.Id = id;
                newConstraint.Id = id;
                bool result2 = true;
                // Setting and constraint changes are sent only when editing them is allowed;
                // result2 stays true otherwise.
                if(_canEditSettings)
                {
                    var request2 = new NMCSettingUpdate( newSetting, newConstraint );
                    NetObjUtil.Send( request2, true, out result2 );
                }

                if (result1 == false || result2 == false)
                {
                    return false;
                }

                if (proj != null && _canEditSettings)
                {
                    proj.Setting = newSetting;
                    string UserName = AccessConfiguration.User;

                    SzUser user = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.SzUser, UserName);
                    if (user != null)
                    {
                        // A per-user canvas color key in the new constraint replaces the project
                        // default for the current user.
                        if (newConstraint.CanvasColorKeyPerUsers.ContainsKey(user.Id))
                            proj.Setting.DefaultColorSetKey = newConstraint.CanvasColorKeyPerUsers[user.Id];
                    }

                    foreach (ICircuitDesign circuit in proj.LiveDesigns)
                    {
                        // Only designs still live in the project are recolored and redrawn.
                        if (!proj.ContainsLiveDesign(circuit.Id)) continue;

                        CircuitCanvasColorConvertor helper = new CircuitCanvasColorConvertor(circuit, proj.Setting.DefaultColorSetKey, colorSet); ;
                        helper.Do();
                        helper.RenderAll();
                    }
                    GraphicsConfigHelper.SetPenColors(newSetting, proj.Setting.DefaultColorSetKey);
                }
                if (proj != null)
                {
                    proj.UpdateProjectMeta( project );
                }


                _app.UpdateBackColorGallery();
                // project meta modification will modify project tree value
                _app.ProjectTree.SetColumnValue( id, 3, project.Name );
                _app.ProjectTree.SetColumnValue(id, 4, project.Revision);

                return true;
            }
            return false;
        }

    }


    internal class ProjectEditorMFG : IProjectAction
    {
        private readonly IApp _app;
        private readonly ProjectDB _p;
        private readonly string _title;
        private readonly bool _canEditSettings;

        public ProjectEditorMFG(IApp app, ProjectDB p, string title, bool canEditSettings)
        {
            _app = app;
            _p = p;
            _title = title;
            _canEditSettings = canEditSettings;
        }

        public bool Do()
        {
            bool serverError = false;
            string domain = DatabaseNames.GetName( AccessConfiguration.Domain, Apps.Mfg.ToString() );
            CVTreeStructure shareTree = NetObjGetter.FindDocument<CVTreeStructure>(domain,CollectionNames.CVTreeStructure,"MfgTree",out serverError );

            // Unlike creation, editing needs an existing shared tree and fails if it is missing.
            if (shareTree == null || serverError) return false;

            bool isSuccess = true;
            Apps app = Apps.Wire;
            Enum.TryParse( AccessConfiguration.ActiveModule, true, out app );
            // The setting is fetched with this project's id, so the dialog starts from the
            // project's stored setting.
            ProjectSetting setting = NetObjGetter.GetProjectSetting( _p.Id, out isSuccess, true, app.ToString(), true );
            if (setting == null)
            {
                return false;
            }

            string id = _p.Id;
            UserConstraint constraint = NetObjGetter.GetUserConstraint( id, out isSuccess, true );
            if (constraint == null)
            {
                return false;
            }

            var dic = NetObjGetter.FindDocuments<ProjectDB>( domain, CollectionNames.Project, "", "ProjectDB" );
            var users = NetObjGetter.GetSzUsers( AccessConfiguration.Domain );

            string relationId = _p.RelationId;

            var frm = new UI.FrmMfgProject( dic, _p, shareTree, setting, constraint, users, false, _canEditSettings, 3 ) { Text = _title };
            if(frm.ShowDialog() == DialogResult.OK)
            {
                ProjectDB project = frm.GetProject();
                NMCProjectUpdate request = new NMCProjectUpdate( project, shareTree );

                bool result1 = true;
                NetObjUtil.Send( request, true, out result1 );
                if (!result1) return false;

                ProjectSetting newSetting = frm.GetProjectSetting();
                UserConstraint newConstraint = frm.GetUserConstraint();
                newSetting.Id = id;
                newConstraint.Id = id;

                // The settings update is sent even when _canEditSettings is false; result1 is
                // reused for it.
                var request2 = new NMCSettingUpdate( newSetting, newConstraint );
                NetObjUtil.Send( request2, true, out result1 );

                if (!result1) return false;

                IProject proj = _app.ProjectTree.FindProject( project.Id );
                if (proj != null)
                {
                    proj.UpdateProjectMeta( project );
                    // The report factory is reset only when the relation id changed in the dialog.
                    if(!string.Equals(relationId, project.RelationId))
                        CVReportDBHelper.SetReportFactoryToMFG(proj);
                }
                CircuitDesignPresentor.Etc.LogicMFGSync.LogicHarnessCodeMFGIntoUpdate( project );
                _app.ProjectTree.SetColumnValue( project.Id, 3, project.Name );
                // The manufacturing tree keeps the revision in column 5, not column 4.
                _app.ProjectTree.SetColumnValue( project.Id, 5, project.Revision );
                return true;
            }
            return false;
        }

    }

    internal class ProjectUnloader : IProjectAction
    {
        private readonly IApp _app;
        private readonly string _projectId;

        public ProjectUnloader(IApp app, string projectId)
        {
            _app = app;
            _projectId = projectId;
        }

        public bool Do()
        {
            string module = AccessConfiguration.ActiveModule;
            // The check is on _projectId, and the project looked up is the same one.
            if (string.IsNullOrEmpty( _projectId ))
            {
                return false;
            }
            IProject pro = _app.ProjectTree.FindProject( _projectId );
            if (pro == null)
            {
                return false;
            }
            // Unloading is refused while the project still has live designs.
            if (!pro.EmptyLiveDesign)
            {
                _app.AppendOutputTxt( MenuStrings.CannotUnloadProjectToUseProjectApps );
                return false;
            }
            // Only the tree node is removed; nothing is sent to the server.
            _app.ProjectTree.RemoveNode( _projectId );
            return true;
        }
    }


    /// <summary>
    /// Builds the design's object tree and the project's shared tree on demand, then activates the
    /// shared tree for that design.
    /// </summary>
#if DUPLICATE_COPY // ShareTreeActivator builds from 073_ProjectSystem/src/ShareTreeActivator.cs
    internal class ShareTreeActivator : IProjectAction
    {
        private readonly AboveApp _app;
        private readonly ICircuitDesign _icd;
        private readonly CacheProjectManager _cpm;
        private bool _refreshShareTree = false;

        public ShareTreeActivator(AboveApp app, ICircuitDesign icd, CacheProjectManager cpm, bool refreshShareTree = false)
        {
            _app = app;
            _icd = icd;
            _cpm = cpm;
            _refreshShareTree = refreshShareTree;
        }

        public bool Do()
        {
            if (_icd == null) return false;
            if (_icd.Project == null) return false;
            if (_icd.ObjectTree == null) _icd.ObjectTree = TreeFactory.CreateDesignTree(_icd, _app.Guis.ObjectTreeImgList, _cpm);
            // The shared tree is rebuilt when it is missing or a refresh was requested; otherwise
            // the existing one is reused.
            if (_icd.Project.ShareTree == null || _refreshShareTree)
            {
                if (_icd.Project.ShareTree != null) _icd.Project.ShareTree = null;
                _icd.Project.ShareTree = TreeFactory.CreateShareTree(_icd.Project, _app.Guis.ShareTreeImgList, _cpm);
            }

            // The container control is replaced only on refresh, so a first build with no refresh
            // does not swap the GUI here.
            if (_refreshShareTree && _icd.Project.ShareTree != null)
            {
                _app.Guis.ShareTreeContainer.Controls.Clear();
                _app.Guis.ShareTreeContainer.Controls.Add(_icd.Project.ShareTree.TreeGui);
            }

            _icd.Project.ShareTree.Activate(_icd, null, false);          
            return true;
        }
    }
#endif
}
