/*
 * Edits an existing logic project's metadata and settings through FrmLogicProject and pushes the
 * results to the server. Do first loads the project setting, user constraint, user list and
 * project cache table, and it stops with false if any of them is null. After the dialog is
 * accepted, the project record is always sent, and the settings are sent only when
 * _canEditSettings is true. A failure of either send returns false before local state is touched.
 * If the project is open locally, its settings and live diagram colours are then refreshed, and
 * the project tree's name and revision columns are updated in either case.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using CommPackage;
using NetDataPkg;
using ProjectSystem.UI;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjectSystem
{
    class ProjectEditorLogic : IProjectAction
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
            string projectId = _p.Id;
            bool isChanged = true;
            ProjectSetting projectSetting = NetObjGetter.GetProjectSetting(projectId, out isChanged, true, Apps.CIRCUIT.ToString(), true);
            if (projectSetting == null)
                return false;

            UserConstraint userConstraint = NetObjGetter.GetUserConstraint(projectId, out isChanged, true);
            if (userConstraint == null)
                return false;

            List<SzUser> users = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables._users, AccessConfiguration.Domain);
            if (users == null)
                return false;

            Dictionary<string, ProjectDB> projects = new Dictionary<string, ProjectDB>();
            AttrTable attrTable = NetObjGetter.GetProjectCacheTable(out projects, Apps.CIRCUIT.ToString());
            if (attrTable == null)
                return false;

            IProject project = _app.ProjectTree.FindProject(projectId);
            ColorSet colorSet = null;
            if (project != null)
            {
                // The copy is taken before the dialog runs, so it holds the colours in effect
                // before the edit and is handed to each diagram's converter below.
                colorSet = FindSettings.ColorSet(project.Setting);
                colorSet = new ColorSet(colorSet); //강제로 변경시켜 diagram도 setting되게 한다.
            }

            FrmLogicProject frmLogicProject = new FrmLogicProject(_p, attrTable, projectSetting, users, userConstraint, isForNewProject: false, canEditSettings: _canEditSettings)
            {
                Text = _title,
            };

            if (frmLogicProject.ShowDialog() != DialogResult.OK)
                return false;

            ProjectDB savedProject = frmLogicProject.GetProject();
            NMCProjectUpdate pnu = new NMCProjectUpdate(savedProject, attrTable);
            bool result = true;
            // Send reports success through result. A failure here does not stop the settings send
            // below, but either failure makes Do return false.
            NetObjUtil.Send(pnu, true, out result);
            ProjectSetting savedProjectSetting = frmLogicProject.GetProjectSetting();
            UserConstraint savedUserConstraint = frmLogicProject.GetUserConstraint();

            // Both objects returned by the dialog are keyed by the project id before they are
            // sent.
            savedProjectSetting.Id = projectId;
            savedUserConstraint.Id = projectId;
            bool result2 = true;
            // When settings cannot be edited, result2 stays true and only the project record
            // decides the outcome.
            if (_canEditSettings)
            {
                NMCSettingUpdate settingUpdate = new NMCSettingUpdate(savedProjectSetting, savedUserConstraint);
                NetObjUtil.Send(settingUpdate, true, out result2);
            }

            if (result == false || result2 == false)
                return false;

            if (project != null)
            {
                if (_canEditSettings)
                {
                    project.Setting = savedProjectSetting;
                    // If the constraint stores a canvas colour key for the current user's id, that
                    // key overrides the project default.
                    SzUser me = NetObjGetter.GetSzInfoAsUserAuth<SzUser>(Tables._users, AccessConfiguration.User);
                    if (me != null)
                    {
                        if (savedUserConstraint.CanvasColorKeyPerUsers.ContainsKey(me.Id))
                            project.Setting.DefaultColorSetKey = savedUserConstraint.CanvasColorKeyPerUsers[me.Id];
                    }

                    foreach (ICircuitDesign d in project.LiveDesigns)
                    {
                        // Each design is checked with ContainsLiveDesign before recolouring, and
                        // designs it rejects are skipped.
                        if (!project.ContainsLiveDesign(d.Id))
                            continue;

                        // Each live diagram is converted from the pre-edit colour set to the new
                        // colour key and then fully re-rendered.
                        CircuitCanvasColorConvertor convertor = new CircuitCanvasColorConvertor(d, project.Setting.DefaultColorSetKey, colorSet);
                        convertor.Do();
                        convertor.RenderAll();
                    }

                    // Pen colours are set once, after all diagrams have been converted.
                    GraphicsConfigHelper.SetPenColors(savedProjectSetting, project.Setting.DefaultColorSetKey);
                }

                if (project != null)
                {
                    // Project metadata is updated whether or not settings were editable.
                    project.UpdateProjectMeta(savedProject);
                }
            }

            _app.UpdateBackColorGallery();

            // Columns 3 and 4 receive the saved name and revision. This runs even when the project
            // is not open locally.
            _app.ProjectTree.SetColumnValue(projectId, 3, savedProject.Name);
            _app.ProjectTree.SetColumnValue(projectId, 4, savedProject.Revision);

            return true;
        }
    }
}
