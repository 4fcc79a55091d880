/*
 * Runs the manufacturing project edit dialog. It loads the MFG tree, project settings, user
 * constraint and user list from the server and shows FrmMfgProject with them. On OK it sends the
 * project update, then a combined settings and constraint update, then refreshes the project tree.
 * It returns true only when both sends succeed. If the second send fails, the project update has
 * already been sent.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using ProjectSystem.UI;
using System;
using CommPackage;
using AccessConfigService;
using System.Windows.Forms;

namespace ProjectSystem
{
    class ProjectEditorMFG : IProjectAction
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
            var isNetO = false;
            var cvTree = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.Tree, "MfgTree", Apps.MFG.ToString(), out isNetO);
            // Stops when the tree is missing or when the out flag is set.
            if (cvTree == null || isNetO) return false;

            bool netErr = true;

            Apps tempApp = Apps.MFG;
            // If ActiveModule does not parse, TryParse overwrites tempApp with the enum's default
            // value rather than keeping MFG.
            Enum.TryParse<Apps>(AccessConfiguration.ActiveModule, true, out tempApp);

            var projectSetting = NetObjGetter.GetProjectSetting(_p.Id, out netErr, true, tempApp.ToString(), true);
            if (projectSetting == null) return false;

            var dbId = _p.Id;
            var constraint = NetObjGetter.GetUserConstraint(dbId, out netErr, true);
            if (constraint == null) return false;

            var users = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.User, AccessConfiguration.Domain, null);
            if (users == null) return false;

            // Captured before editing so a changed relation id can be detected after the dialog
            // closes.
            var relationId = _p.RelationId;

            var pe = new FrmMfgProject(_p, cvTree, projectSetting, constraint, users, _canEditSettings, 3) { Text = _title };

            if (pe.ShowDialog() == DialogResult.OK)
            {
                var p = pe.GetProject();
                var pUpdate = new NMCProjectUpdate(p, null, cvTree);
                bool sendComplete = true;
                NetObjUtil.Send(pUpdate, true, out sendComplete);
                if (!sendComplete) return false;

                var settings = pe.GetProjectSetting();
                var constraint2 = pe.GetUserConstraint();

                // The edited settings and constraint are forced to the project's id before
                // sending.
                settings.Id = dbId;
                constraint2.Id = dbId;

                var sUpdate = new NMCSettingUpdate(settings, constraint2);
                NetObjUtil.Send(sUpdate, true, out sendComplete);

                if (!sendComplete) return false;

                var oldProject = _app.ProjectTree.FindProject(p.Id);
                if (oldProject != null)
                {
                    oldProject.UpdateProjectMeta(p);
                    // The report factory is reset only when the relation id changed during
                    // editing.
                    if (!string.Equals(relationId, p.RelationId)) CircuitDesignPresentor.Helper.CVReportDBHelper.SetReportFactoryToMFG(oldProject);
                }

                // Column index 3 of the project tree row receives the new project name.
                _app.ProjectTree.SetColumnValue(p.Id, 3, p.Name); 
                return true;
            }

            return false;
        }
    }
}
