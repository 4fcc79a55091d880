/*
 * Lets the user choose a project that is not yet in the project tree and loads it into that tree.
 * Do reads the cached project list and this user's open-project list. It then fills a table with
 * the projects missing from the tree, sorted by name and then revision. BuildProject shows that
 * table in a selection dialog, which checks access through CanOpenProject. It then fetches the
 * chosen project's settings and database record, builds the tree under a loading splash screen,
 * and attaches the settings and read-only flag to the new project node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Gui;
using CommPackage;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DialogUI;
using LocalizationPackage;
using NetDataPkg;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MenuStrings = LocalizationPackage.MenuStrings;

namespace ProjectSystem.Action
{
    class ProjectOpenerLogic : IProjectAction
    {
        private readonly CircuitDesignPackage.Document.IApp _app;
        private IProjectTree _tree;
        public ProjectOpenerLogic(CircuitDesignPackage.Document.IApp app)
        {
            // Sets the module before Do runs, because Do passes ActiveModule as the key for its
            // list and document lookups.
            AccessConfiguration.ActiveModule = Apps.Project.ToString();
            _app = app;
            // The constructor dereferences the as-cast result, so app must be an AboveApp.
            _tree = (_app as AboveApp).ProjectTree;
        }

        public bool Do()
        {
            DataTable dt = CreateDataTable();
            string currentUser = AccessConfiguration.User;

            Dictionary<string, ProjectDB> dicProjects = new Dictionary<string, ProjectDB>();
            // The dictionary created above is replaced through the out parameter. A null table
            // means no project list is configured, which is reported and counts as a failure.
            AttrTable collection = NetObjGetter.GetProjectCacheTable(out dicProjects, AccessConfiguration.ActiveModule, AttrTableKeys.ProjectList);
            if (collection == null)
            {
                _app.AppendOutputTxt(MenuStrings.Access_Project_List_Not_Configured);
                return false;
            }

            // A missing open-project list is treated as empty, so FillDataTable can still look ids
            // up in it.
            OpenProjectList openProjectList = NetObjGetter.FindOneDocument<OpenProjectList>(Tables.OpenProjectList, currentUser, AccessConfiguration.ActiveModule);
            if (openProjectList == null)
                openProjectList = new OpenProjectList();

            List<SimpleProjectData> sData = CreateSimplePrjDatas(collection);
            // When every listed project is already in the tree there is nothing to offer, and this
            // is reported as success rather than failure.
            if (sData.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.Access_Project_no_opening_project);
                return true;
            }

            FillDataTable(dt, openProjectList, sData);

            return BuildProject(dt, dicProjects);
        }

        private bool BuildProject(DataTable dt, Dictionary<string, ProjectDB> projects)
        {
            DlgSelectOpeningProject dlg = new DlgSelectOpeningProject();
            dlg.CanOpenProjectCallback = new DlgSelectOpeningProject.DeleCanOpenProject(CanOpenProject);
            dlg.User = AccessConfiguration.User;
            SetGrid(dt, dlg.gcProject, dlg.gvProject);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                int prjRowHandle = dlg.SelectedRowHandle;
                // A negative row handle means no grid row was selected.
                if (prjRowHandle < 0)
                    return false;

                string projectId = dlg.SelectedProjectId;
                if (string.IsNullOrEmpty(projectId))
                    return false;

                TreeList tree = _tree as TreeList;
                if (tree == null)
                    return false;

                bool err = true;
                // Only a null setting aborts the open.
                ProjectSetting setting = NetObjGetter.GetProjectSetting(projectId, out err, true, Apps.Project.ToString(), true);
                if (setting == null)
                    return false;

                // The tree builder is given a one-entry dictionary. It reuses the cached record
                // when there is one; otherwise it fetches the record by id, and either a lookup
                // error or a null record aborts.
                Dictionary<string, ProjectDB> project = new Dictionary<string, ProjectDB>();
                if (projects.ContainsKey(projectId))
                {
                    project.Add(projectId, projects[projectId]);
                }
                else
                {
                    bool error = false;
                    ProjectDB db = NetObjGetter.FindOneDocumentWithError<ProjectDB>(
                        NetDataPkg.Tables.OpenProjectList, projectId, AccessConfiguration.ActiveModule, out error);
                    if  (error||db == null) return false;

                    project.Add(projectId, db);
                }


                // Closes any splash screen already shown before the loading form is displayed.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
                ProjectTreeBuilder TreeBuilder = new ProjectTreeBuilder(_app, tree, project);
                bool ret = TreeBuilder.Do();

                if (ret)
                {
                    // The settings and the dialog's read-only choice are applied only when the
                    // built project can be found in the tree by its id.
                    _app.Settings.AtLeastOnceOpenProject = true;
                    _app.Project = _tree.FindProject(projectId);
                    if (_app.Project != null)
                    {
                        _app.Project.Setting = setting;
                        _app.Project.ReadOnly = dlg.ReadOnly;
                    }
                }

                // Pen colors are set from the setting whether or not the build succeeded.
                GraphicsConfigHelper.SetPenColors( setting, "");

                if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
                return ret;
            }
            else
                return false;
        }

        /// <summary>
        /// Adds one row per project in list order, again skipping ids already in the tree. The
        /// fourth column is "*" when the user's open-project list holds that id and empty
        /// otherwise; for example, a project with id P1 listed there gives the row P1, name, rev,
        /// "*".
        /// </summary>
        private void FillDataTable(DataTable dt, OpenProjectList opl, List<SimpleProjectData> sProjects)
        {
            IProject project;
            foreach (SimpleProjectData sdata in sProjects)
            {
                project = _tree.FindProject(sdata.Id);
                if (project != null)
                    continue;
                string opened = "";
                if (opl.Projects.ContainsKey(sdata.Id))
                    opened = "*";
                dt.Rows.Add(new object[] { sdata.Id, sdata.Name, sdata.Rev, opened });
            }
        }

        /// <summary>
        /// Uses each record's key as the id, its first column value as the name and its second as
        /// the revision. Projects already in the tree are skipped, and the result is sorted with
        /// SortProject.
        /// </summary>
        private List<SimpleProjectData> CreateSimplePrjDatas(AttrTable at)
        {
            List<SimpleProjectData> datas = new List<SimpleProjectData>();
            foreach (KeyValuePair<string, AttrRecord> pair in at.Records)
            {
                IProject project = _tree.FindProject(pair.Key);
                if (project != null)
                    continue;

                SimpleProjectData data = new SimpleProjectData() { Id = pair.Key, Name = pair.Value.ColDatas[0], Rev = pair.Value.ColDatas[1] };
                datas.Add(data);
            }

            datas.Sort(new Comparison<SimpleProjectData>(SortProject));

            return datas;
        }

        /// <summary>
        /// SetGrid relies on the column positions: index 0 holds the hidden id, and indexes 1 to 3
        /// get the name, revision and opened captions.
        /// </summary>
        private DataTable CreateDataTable()
        {
            DataTable dt = new DataTable()
                               {
                                   Columns =
                                       {
                                           {"ID", typeof(string)},
                                           {"A", typeof(string)},
                                           {"B", typeof(string)},
                                           {"C", typeof(string)}
                                       }
                               };

            return dt;
        }

        /// <summary>
        /// Called by the dialog to check access. A null constraint denies access; otherwise access
        /// is granted when access is unrestricted or the user is a key in ParticipantUsers.
        /// </summary>
        private bool CanOpenProject(string projectId, string user)
        {
            bool err = true;
            UserConstraint constraint = NetObjGetter.GetUserConstraint(projectId, out err, true);
            if (constraint == null) return false;

            if (constraint.NoLimitUserAccess || constraint.ParticipantUsers.ContainsKey(user))
                return true;

            return false;
        }

        private void SetGrid(DataTable dt, DevExpress.XtraGrid.GridControl gc,
            GridView gv)
        {
            gc.DataSource = dt;
            Localization.MenuLocalizer localizer = _app.Localizer;
            gv.Columns[0].Visible = false;
            gv.Columns[1].Caption = localizer.GetCaption(MenuStrings.PRJ_Project_Name);
            gv.Columns[2].Caption = localizer.GetCaption(MenuStrings.PRJ_Rev);
            gv.Columns[3].Caption = localizer.GetCaption(MenuStrings.PRJ_Opened);

            // Every grid column is made read-only, then the column widths are fitted to their
            // contents.
            foreach (object column in gv.Columns)
            {
                if (column is GridColumn == false)
                    continue;
                GridColumn gc1 = column as GridColumn;
                gc1.OptionsColumn.AllowEdit = false;

            }
            gv.BestFitColumns();
        }

        /// <summary>
        /// Compares by name and then by revision, using culture-sensitive string comparison rather
        /// than numeric comparison. For example, revisions "10" and "2" under the same name sort
        /// "10" first because '1' comes before '2'.
        /// </summary>
        private int SortProject(SimpleProjectData p1, SimpleProjectData p2)
        {
            int ret = p1.Name.CompareTo(p2.Name);
            if (ret == 0)
                return p1.Rev.CompareTo(p2.Rev);
            else
                return ret;
        }
    }
}
