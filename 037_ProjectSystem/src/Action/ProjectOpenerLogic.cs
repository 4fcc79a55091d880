/*
 * Lets the user pick a project from the Logic database and loads it into the project tree. Do
 * reads the user's open-project list and all ProjectDB documents. FillDataTable turns those not
 * yet in the tree into sorted grid rows. BuildProject shows the selection dialog, fetches the
 * setting, builds the tree behind a loading splash and sets _app.Project. The constructor sets the
 * shared ActiveModule, which Do and BuildProject then read to name the database.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using LocalizationPackage;
using Localization;
using MongoDB.Driver;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Data;
using DialogUI;
using AccessConfigService;
using CommPackage;

namespace ProjectSystem.Action
{
    internal class ProjectOpenerLogic : IProjectAction
    {
        private readonly IApp _app;
        IProjectTree _tree;

        public ProjectOpenerLogic(IApp app)
        {
            // ActiveModule is global configuration. Setting it here switches the database name for
            // every later reader, not just this class.
            AccessConfiguration.ActiveModule = Apps.Logic.ToString();

            _app = app;
            // The app must be an AboveApp; otherwise the as-cast yields null and reading
            // ProjectTree throws.
            _tree = (_app as AboveApp).ProjectTree;
        }

        public bool Do()
        {
            DataTable dt = CreateDataTable();

            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            // A missing open-project list is replaced by an empty one, so no row gets the open
            // mark.
            OpenProjectList opl = NetObjGetter.FindDocument<OpenProjectList>(dbName, CollectionNames.WireSys, AccessConfiguration.User, null);
            if (opl == null)
                opl = new OpenProjectList();

            Dictionary<string, ProjectDB> projects = NetObjGetter.FindDocuments<ProjectDB>(dbName, CollectionNames.Project, string.Empty, "ProjectDB", null);
            // With no projects at all, an error is written to the output and the dialog is never
            // shown.
            if (projects.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.rslt_ErrorProjOp3);
                return false;
            }
            else
            {
                FillDataTable(dt, opl, projects);
                return BuildProject(dt, projects);
            }
        }

        bool BuildProject(System.Data.DataTable dt, Dictionary<string, ProjectDB> projects)
        {
            DialogUI.DlgSelectOpeningProject opener = new DialogUI.DlgSelectOpeningProject();

            opener.CanOpenProjectCallback = CanOpenProject;
            opener.User = AccessConfiguration.User;
            SetGrid(dt, opener.gcProject, opener.gvProject);

            if (opener.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A cancelled dialog, a negative row handle or an empty id all end with false
                // before anything is loaded.
                int i = opener.SelectedRowHandle;
                if (i < 0)
                    return false;

                string id = opener.SelectedProjectId;
                if (string.IsNullOrEmpty(id))
                    return false;

                TreeList prjcTree = _tree as TreeList;
                if (prjcTree == null)
                    return false;

                // The setting is read before the splash is shown, so a missing setting aborts
                // without any splash to close.
                CircuitDesignPackage.Setting.ProjectSetting setting = NetObjGetter.GetProjectSetting(id, out var exist, true, CommPackage.Apps.Logic.ToString(), true);
                if (setting == null)
                    return false;

                Dictionary<string, ProjectDB> selectedProjects = new Dictionary<string, ProjectDB>();
                // The chosen id can be missing from the list read in Do. In that case it is read
                // again by id, and a read error or a missing document returns false.
                if (projects.ContainsKey(id))
                {
                    selectedProjects.Add(id, projects[id]);
                }
                else
                {
                    bool error = false;
                    string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                    CircuitDesignPackage.Document.ProjectDB prj = NetObjGetter.FindDocument<CircuitDesignPackage.Document.ProjectDB>(dbName, CollectionNames.Project, id, out error, null);
                    if (error || prj == null)
                        return false;
                    selectedProjects.Add(id, prj);
                }

                // Any splash already showing is closed first, so only the loading splash is up
                // while the tree is built.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));

                ProjectTreeBuilder ptb = new ProjectTreeBuilder(_app, prjcTree, selectedProjects);
                var f = ptb.Do();
                // The opened flag and _app.Project are set only when the tree build succeeds.
                // Setting and ReadOnly are applied only if the tree then finds the project.
                if (f)
                {
                    _app.Settings.AtLeastOnceOpenProject = true;
                    _app.Project = _tree.FindProject(id);
                    if (_app.Project != null)
                    {
                        _app.Project.Setting = setting;
                        _app.Project.ReadOnly = opener.ReadOnly;
                    }
                }

                // Pen colors are applied from the setting even when the tree build failed.
                GraphicsConfigHelper.SetPenColors(setting, "");

                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm(false);

                return f;
            }
            else
                return false;
        }

        /// <summary>
        /// Projects already in the tree are skipped and the rest are sorted. Ids in the user's
        /// open-project list get a "*" in the last column. Example: Beta/1, Alpha/2, Alpha/1 become
        /// rows Alpha/1, Alpha/2, Beta/1.
        /// </summary>
        void FillDataTable(DataTable dt, OpenProjectList opl, Dictionary<string, ProjectDB> projects)
        {
            List<SimpleProjectData> lspd = new List<SimpleProjectData>();
            foreach (KeyValuePair<string, ProjectDB> pair in projects)
            {
                IProject exist = _tree.FindProject(pair.Key);
                if (exist != null)
                    continue;

                SimpleProjectData data = new SimpleProjectData();
                data.Id = pair.Key;
                data.Name = pair.Value.Name;
                data.Rev = pair.Value.Revision;
                lspd.Add(data);
            }

            lspd.Sort(SortProject);

            foreach (SimpleProjectData pdb in lspd)
            {
                string mark = "";
                if (opl.Projects.ContainsKey(pdb.Id))
                    mark = "*";

                dt.Rows.Add(new object[] { pdb.Id, pdb.Name, pdb.Rev, mark });
            }
        }

        /// <summary>
        /// Orders by name and falls back to revision only when the names compare equal.
        /// </summary>
        int SortProject(SimpleProjectData p1, SimpleProjectData p2)
        {
            int name = p1.Name.CompareTo(p2.Name);
            if (name == 0)
                return p1.Rev.CompareTo(p2.Rev);
            else
                return name;
        }

        /// <summary>
        /// The four string columns follow the order FillDataTable writes them: id, name, revision,
        /// mark. SetGrid addresses them by that position.
        /// </summary>
        DataTable CreateDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("A", typeof(string));
            dt.Columns.Add("B", typeof(string));
            dt.Columns.Add("C", typeof(string));

            return dt;
        }

        /// <summary>
        /// Access is granted only when a constraint document exists and either allows every user or
        /// lists this user; no document means no access. The out flag is not used.
        /// </summary>
        bool CanOpenProject(string projectId, string user)
        {
            bool ignore = true;
            UserConstraint uc = NetObjGetter.GetUserConstraint(projectId, out ignore, true);
            if (uc == null)
                return false;

            if (uc.NoLimitUserAccess || uc.ParticipantUsers.ContainsKey(user))
                return true;

            return false;
        }

        /// <summary>
        /// Column 0 holds the id and is hidden, and columns 1 to 3 get localized captions. Every
        /// column is made read-only, then sized to its content.
        /// </summary>
        void SetGrid(DataTable dt, GridControl gc, GridView gv)
        {
            gc.DataSource = dt;
            MenuLocalizer ml = _app.Localizer;

            gv.Columns[0].Visible = false;
            gv.Columns[1].Caption = ml.GetCaption(MenuStrings.ptc_panel_name);
            gv.Columns[2].Caption = ml.GetCaption(MenuStrings.itm_Revision);
            gv.Columns[3].Caption = ml.GetCaption(MenuStrings.pvc_connect_state);

            foreach (var item in gv.Columns)
            {
                GridColumn col = item as GridColumn;
                if (col != null)
                {
                    col.OptionsColumn.AllowEdit = false;
                }
            }
            gv.BestFitColumns();
        }
    }
}
