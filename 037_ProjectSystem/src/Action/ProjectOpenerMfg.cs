/*
 * Opens a project from the Mfg database into the project tree. Do checks the user's open-project
 * list, the MfgTree structure and all ProjectDB documents, then hands the rows to BuildProject.
 * BuildProject shows the selection dialog, rereads the project and its setting, and builds the
 * tree from that structure with an MfgTreeCompositor. If that build fails, a root node for the
 * project is added to the structure and sent instead. LogicConnectionLoadDo is a separate path
 * that only returns a project chosen from a given dictionary.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using MongoDB.Driver;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.Data;
using AccessConfigService;
using CommPackage;
using LocalizationPackage;
using DialogUI;

namespace ProjectSystem.Action
{
    internal class ProjectOpenerMfg : IProjectAction
    {
        private readonly IApp _app;
        IProjectTree _tree;

        public ProjectOpenerMfg(IApp app)
        {
            _app = app;
            // The app must be an AboveApp; otherwise the as-cast yields null and reading
            // ProjectTree throws.
            _tree = (_app as AboveApp).ProjectTree;
        }

        public bool Do()
        {
            DataTable dt = CreateDataTable();

            // Unlike the logic opener, this does not set ActiveModule; the list is read from the
            // Mfg database, as is the selected project.
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.Mfg.ToString());
            OpenProjectList opl = NetObjGetter.FindDocument<OpenProjectList>(dbName, CollectionNames.WireSys, AccessConfiguration.User, null);
            if (opl == null)
                opl = new OpenProjectList();

            bool err = false;
            // A read error or a missing MfgTree structure stops here with false, before any
            // projects are read.
            CVTreeStructure cvt = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "MfgTree", out err, null);
            if (err || cvt == null)
            {
                _app.AppendOutputTxt(MenuStrings.rslt_ErrorProjOp4);
                return false;
            }


            Dictionary<string, ProjectDB> projects = NetObjGetter.FindDocuments<ProjectDB>(dbName, CollectionNames.Project, string.Empty, "ProjectDB", null);
            // An empty project list writes an error but returns true, while a missing tree
            // structure above returns false.
            if (projects.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.rslt_ErrorProjOp3);
                return true;
            }
            else
            {
                FillDataTable(dt, opl, projects);
                return BuildProject(dt, cvt);
            }
        }

        /// <summary>
        /// Lists the caller's projects without open marks, in a dialog titled with an "MFG "
        /// prefix. Returns the chosen ProjectDB, or null on cancel, an empty id, or an id not in
        /// the dictionary. It does not touch the tree or _app.Project.
        /// </summary>
        public ProjectDB LogicConnectionLoadDo(Dictionary<string, ProjectDB> projects)
        {
            DataTable dt = CreateDataTable();

            FillDataTable(dt, projects);

            DialogUI.DlgSelectOpeningProject opener = new DialogUI.DlgSelectOpeningProject();

            opener.Text = "MFG "+opener.Text;
            opener.CanOpenProjectCallback = CanOpenProject;
            opener.User = AccessConfiguration.User;
            SetGrid(dt, opener.gcProject, opener.gvProject);

            if (opener.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return null;

            string id = opener.SelectedProjectId;
            if (string.IsNullOrEmpty(id))
                return null;

            if (!projects.ContainsKey(id))
                return null;

            return projects[id];
        }

        bool BuildProject(DataTable dt, CVTreeStructure cvt)
        {
            DialogUI.DlgSelectOpeningProject opener = new DialogUI.DlgSelectOpeningProject();

            opener.CanOpenProjectCallback = CanOpenProject;
            opener.User = AccessConfiguration.User;
            SetGrid(dt, opener.gcProject, opener.gvProject);

            if (opener.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            int i = opener.SelectedRowHandle;
            if (i < 0)
                return false;

            string id = opener.SelectedProjectId;
            if (string.IsNullOrEmpty(id))
                return false;

            TreeList prjcTree = _tree as TreeList;
            if (prjcTree == null)
                return false;

            // The chosen project is always read again by id from the Mfg database; a read error or
            // a missing document ends with false.
            bool error = false;
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, CommPackage.Apps.Mfg.ToString());
            CircuitDesignPackage.Document.ProjectDB prj = NetObjGetter.FindDocument<CircuitDesignPackage.Document.ProjectDB>(dbName, CollectionNames.Project, id, out error, null);
            if (error || prj == null)
                return false;

            var exist = true;
            CircuitDesignPackage.Setting.ProjectSetting setting = NetObjGetter.GetProjectSetting(id, out exist, true, CommPackage.Apps.Mfg.ToString(), true);
            if (setting == null)
                return false;

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));

            // The new Project for prj and its revision, both keyed by the project id, are given to
            // CVTreeBuilder together with the level-to-image map.
            Dictionary<int, int> treeNodeLevelToImgIdxMap = CVTreeBuilder.GetProjectTreeNodeLevelToImgIdxMap();
            Dictionary<string, object> loadedObject = new Dictionary<string, object>();
            loadedObject.Add(prj.Id, new Project(_app, prj));

            Dictionary<string, string> loadedVersions = new Dictionary<string, string>();
            loadedVersions.Add(prj.Id, prj.Revision);

            CVTreeBuilder ctb = new CVTreeBuilder(cvt, prjcTree, treeNodeLevelToImgIdxMap, loadedObject, loadedVersions, new MfgTreeCompositor(prjcTree));

            // When Build returns false, a level-0 node with the project's id and name is added to
            // the MfgTree structure in one message. If that send fails, the splash is closed and
            // false is returned. If it succeeds, the same steps as after a good build follow.
            if (!ctb.Build())
            {
                // 미구성 데이터 초기화
                NetDataAccess.NetMessage nm = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);
                CVTreeNode cvtNode = new CVTreeNode
                {
                    Id = prj.Id,
                    Name = prj.Name,
                    Level = 0
                };
                CVTreeStructureUpdate cvtUpdator = new CVTreeStructureUpdate(nm, cvt, cvtNode, "");
                cvtUpdator.Add();

                CircuitDesignPresentor.Network.MessageSender ms = new CircuitDesignPresentor.Network.MessageSender(nm);
                NetDataAccess.NetMessage rnm = ms.Send(true);
                // A failed send closes the loading splash before returning.
                if (rnm == null || rnm.Handshake < 0)
                {
                    if (SplashScreenManager.Default != null)
                        SplashScreenManager.CloseForm(false);
                    return false;
                }
            }

            // The opened flag is set whether the build or the fallback send succeeded. ReadOnly,
            // Setting, pen colors and the MFG report factory are applied only if the tree finds
            // the project.
            _app.Settings.AtLeastOnceOpenProject = true;
            _app.Project = _tree.FindProject(id);
            if (_app.Project != null)
            {
                _app.Project.ReadOnly = opener.ReadOnly;
                _app.Project.Setting = setting;
                CircuitDesignPresentor.GraphicsConfig.GraphicsConfigHelper.SetPenColors(setting, "");
                CVReportDBHelper.SetReportFactoryToMFG(_app.Project);
            }

            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);

            // Both the built and the fallback paths return true here.
            return true;
        }

        /// <summary>
        /// Projects already in the tree are skipped and the rest are sorted by name, then revision.
        /// Ids in the user's open-project list get a "*" mark.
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
        /// Same filtering and sorting as the other overload, but the mark column is always empty
        /// because there is no open-project list.
        /// </summary>
        void FillDataTable(DataTable dt, Dictionary<string, ProjectDB> projects)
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
                dt.Rows.Add(new object[] { pdb.Id, pdb.Name, pdb.Rev, string.Empty });
            }
        }

        /// <summary>
        /// Orders by name and uses revision only to break ties between equal names.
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
        /// The column order matches what both FillDataTable overloads write, and SetGrid relies on
        /// it by index.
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
        /// Returns true only if a constraint document exists and either allows every user or lists
        /// this user. The out flag is not used.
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
        /// Hides the id column by position, captions the other three, makes all columns read-only
        /// and fits their widths to content.
        /// </summary>
        void SetGrid(DataTable dt, GridControl gc, GridView gv)
        {
            gc.DataSource = dt;
            Localization.MenuLocalizer ml = _app.Localizer;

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
