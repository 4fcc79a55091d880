/*
 * Deletes a project on the server along with its related designs, after checking that neither the
 * project nor any of its designs is locked. Do collects the designs, asks for lock states of their
 * ids plus the project id, loads the project's entity manager and sends one delete message built
 * from all three. Only after that send succeeds is the project's tree node removed. Any failed
 * lookup or send makes Do return false.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using LocalizationPackage;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ProjectSystem
{
    class ProjectDeletor : IProjectAction
    {
        private readonly IApp _app;
        private readonly ProjectDB _project;
        private readonly string _projectId;

        public ProjectDeletor( IApp app , ProjectDB project)
        {
            _app = app;
            _project = project;
            // _projectId stays null when no project is given; Do returns false before using it in
            // that case.
            _projectId = _project != null ? _project.Id : null;
        }

        public bool Do()
        {
            if (_project == null) return false;

            string activeApp = AccessConfigService.AccessConfiguration.ActiveModule;
            var designDic = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.DesignDB, _projectId, "DesignDB", activeApp);
            if (designDic == null) return false;

            List<DesignDB> designList = new List<DesignDB>(designDic.Values);
            
            var ids = designList.Select(d => d.Id).ToList();
            // The project's own id is checked alongside its designs, so a lock on the project
            // alone also blocks deletion.
            ids.Add(_projectId);
            Handshakes response = Handshakes.Success;
            List<SzLock> lockStatuses = NetObjGetter.Locks(ids, activeApp, out response);

            // A null list is reported to the output pane as the cloud being unreachable.
            if(lockStatuses == null) 
            {
                _app.AppendOutputTxt(MenuStrings.Msg_CloudUnable); 
                return false; 
            }
            else if(lockStatuses.Count > 0)
            {
                // Any lock stops the whole deletion and shows a warning dialog.
                string warning = _app.Localizer.GetCaption(MenuStrings.DeleteAction_Error_Project_lock);
                string caption = _app.Localizer.GetCaption(MenuStrings.Title_Warning);
                XtraMessageBox.Show(warning, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            var entityManager = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityManager, _project.EntityMgrId, activeApp);
            if (entityManager == null) return false;

            NMCProjectDelete msgCreator = new NMCProjectDelete(_project, entityManager, designList);
            bool succeed = false;
            NetObjUtil.Send(msgCreator, true, out succeed);
            if (!succeed) return false;
            
            // The node is removed only after the server confirms deletion, so a failed send leaves
            // the tree unchanged.
            _app.ProjectTree.RemoveNode(_projectId);
            // In the V3 module the project's settings are deleted as well; that send's result is
            // not checked, so Do returns true either way.
            if (activeApp.Equals(Apps.V3.ToString())) 
            {
                var nmc = new NMCSettingDelete(_projectId);
                NetObjUtil.Send(nmc, true, out succeed);
            }
            return true;
        }
    }
}
