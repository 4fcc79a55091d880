/*
 * Opens a project from the Mfg database. Do reads the current user's OpenProjectList, the
 * "MfgTree" tree structure and every ProjectDB, then fills a table with the projects not already
 * present in the project tree. BuildProject shows the selection dialog and loads the chosen
 * project's document and setting. It then builds the tree behind a loading splash and makes the
 * found project the app's current one. If the tree build fails, a level-0 node for the project is
 * sent as a tree-structure update before continuing.
 */
using System;
using NetDataPkg;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using System.Collections.Generic;
using NetDataAccess;
using CircuitDesignPresentor.Action;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using LocalizationPackage;
using MongoDB.Driver;
using DialogUI;
using DevExpress.XtraTreeList;
using CircuitDesignPackage;


namespace ProjectSystem.Action
{
    internal class ProjectOpenerSub : IProjectAction
    {
        readonly IApp _app;
        IProjectTree _tree;

        public ProjectOpenerSub(IApp app)
        {
            _app = app;

            // The constructor requires the app to be an AboveApp, since the cast result is
            // dereferenced directly.
            _tree = (_app as AboveApp).ProjectTree;
        }

        public bool Do()
        {
            // The column order ID, A, B, C matches the row values (id, name, revision, open mark)
            // written by FillDataTable and the column indexes captioned in SetGrid.
            DataTable dt = CreateDataTable();            

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Mfg.ToString());
            // The list is keyed by the current user; when none exists, an empty list is used, so
            // no project gets the "*" mark.
            OpenProjectList opl = NetObjGetter.FindDocument<OpenProjectList>(dbName, CollectionNames.WireSys, AccessConfigService.AccessConfiguration.User);
            if (opl == null) opl = new OpenProjectList();

            bool noDoc = false;
            CVTreeStructure cvts = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "MfgTree", out noDoc);
            if (noDoc || cvts == null)
            {
                _app.AppendOutputTxt(MenuStrings.FailedToReadTree);
                return false;
            }

            // All ProjectDB entries in Project, keyed by project ID.
            Dictionary<string, ProjectDB> projects = NetObjGetter.FindDocuments<ProjectDB>(dbName, CollectionNames.Project, string.Empty, "ProjectDB");
            // Having no projects is reported but returns true, so no dialog is shown and the
            // caller does not treat it as a failure.
            if (projects.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.NoProject);
                return true;
            }

            FillDataTable(dt, opl, projects);

            return BuildProject(dt, cvts);
        }

        bool BuildProject(DataTable dt, CVTreeStructure cvt)
        {
            DlgSelectOpeningProject frmSelectProject = new DlgSelectOpeningProject();
            frmSelectProject.CanOpenProjectCallback = CanOpenProject;
            frmSelectProject.User = AccessConfigService.AccessConfiguration.User;

            SetGrid(dt, frmSelectProject.gcProject, frmSelectProject.gvProject);

            // Cancelling, having no selected row, an empty project ID or a tree that is not a
            // TreeList all return false with no message.
            if (frmSelectProject.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;

            int selectedRow = frmSelectProject.SelectedRowHandle;
            if (selectedRow < 0) return false;

            string selectedProjectId = frmSelectProject.SelectedProjectId;
            if (string.IsNullOrEmpty(selectedProjectId)) return false;

            TreeList tl = _tree as TreeList;
            if (tl == null) return false;

            bool noDoc = false;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Mfg.ToString());
            ProjectDB projectDoc = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, selectedProjectId, out noDoc);
            if (noDoc || projectDoc == null) return false;


            bool noSetting = true;
            ProjectSetting projectSetting = NetObjGetter.GetProjectSetting(selectedProjectId, out noSetting, true, CommPackage.Apps.Mfg.ToString(), true);
            // noSetting is not consulted; only a null setting stops the open.
            if (projectSetting == null) return false;

            // Any splash form already open is closed first, so that showing the loading form does
            // not collide with it.
            if(DevExpress.XtraSplashScreen.SplashScreenManager.Default !=null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading));


            Dictionary<int, int> levelToImgIdMap = CVTreeBuilder.GetProjectTreeNodeLevelToImgIdxMap();
            // Both the cache and the revision map are seeded with only the selected project, so
            // the builder receives just this one Project instance.
            Dictionary<string, object> cachedProjects = new Dictionary<string, object>();
            Project p = new Project(_app, projectDoc);
            cachedProjects.Add(projectDoc.Id, p);
            Dictionary<string, string> revisions = new Dictionary<string, string>();
            revisions.Add(projectDoc.Id, projectDoc.Revision);
            CVTreeBuilder tb = new CVTreeBuilder(cvt, tl, levelToImgIdMap, cachedProjects, revisions, new SubTreeCompositor(tl));
            // When Build fails, a level-0 node with the project's ID and name is added to the tree
            // structure and sent; a null reply or a negative Handshake counts as failure, and any
            // other reply continues as though the build had succeeded.
            if (!tb.Build())
            {
                NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                CVTreeNode nd = new CVTreeNode() { Id = projectDoc.Id, Name = projectDoc.Name, Level = 0 };
                CVTreeStructureUpdate csu = new CVTreeStructureUpdate(msg, cvt, nd, "");

                csu.Add();

                MessageSender sender = new MessageSender(msg);
                NetMessage nmAdd = sender.Send(true);
                // This early return happens after the loading form was shown, so it is closed
                // first on this path.
                if (nmAdd == null || nmAdd.Handshake < 0)
                {
                    if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                        DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
                    return false;
                }
            }


            _app.Settings.AtLeastOnceOpenProject = true;
            // If FindProject returns null, the read-only flag, setting, pen colours and report
            // factory are skipped, yet the method still returns true.
            _app.Project = _tree.FindProject(selectedProjectId);
            if (_app.Project != null)
            {
                _app.Project.ReadOnly = frmSelectProject.ReadOnly;
                _app.Project.Setting = projectSetting;
                CircuitDesignPresentor.GraphicsConfig.GraphicsConfigHelper.SetPenColors(projectSetting, "");
                CircuitDesignPresentor.Helper.CVReportDBHelper.SetReportFactoryToMFG(_app.Project);
            }

            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

            return true;
        }

        void FillDataTable(DataTable dt, OpenProjectList opl, Dictionary<string, ProjectDB> projects)
        {
            List<CircuitDesignPackage.Misc.SimpleProjectData> tempLi = new List<CircuitDesignPackage.Misc.SimpleProjectData>();

            // Projects already present in the tree are left out of the table. Sorting is by name,
            // then by revision string; for example, revisions "2" and "10" of "Alpha" order as
            // "10" before "2" because the comparison is on strings.
            foreach (KeyValuePair<string, ProjectDB> kvp in projects)
            {
                IProject ip = _tree.FindProject(kvp.Key);
                if (ip != null) continue;

                CircuitDesignPackage.Misc.SimpleProjectData spd = new CircuitDesignPackage.Misc.SimpleProjectData() { Id = kvp.Key, Name = kvp.Value.Name, Rev = kvp.Value.Revision };

                tempLi.Add(spd);
            }

            string key;

            tempLi.Sort(SortProject);

            foreach (CircuitDesignPackage.Misc.SimpleProjectData spd in tempLi)
            {
                key = "";
                // A "*" in column C marks a project listed in the user's OpenProjectList.
                if (opl.Projects.ContainsKey(spd.Id)) key = "*";
                dt.Rows.Add(spd.Id, spd.Name, spd.Rev, key);
            }

        }


        int SortProject(CircuitDesignPackage.Misc.SimpleProjectData p1, CircuitDesignPackage.Misc.SimpleProjectData p2)
        {
            int ret = p1.Name.CompareTo(p2.Name);
            if (ret == 0) return p1.Rev.CompareTo(p2.Rev);

            return ret;
        }

        DataTable CreateDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", Type.GetType("System.String"));
            dt.Columns.Add("A", Type.GetType("System.String"));
            dt.Columns.Add("B", Type.GetType("System.String"));            
            dt.Columns.Add("C", Type.GetType("System.String"));

            return dt;
        }

        bool CanOpenProject(string projectId, string user)
        {
            bool noUserConstraint = true;
            UserConstraint uc = NetObjGetter.GetUserConstraint(projectId, out noUserConstraint, true);
            if (uc == null) return false; //에러            
            // A null constraint denies access; otherwise the user may open the project if access
            // is unrestricted or the user is a key in ParticipantUsers.
            if (uc.NoLimitUserAccess || uc.ParticipantUsers.ContainsKey(user)) return true;

            return false;
        }

        void SetGrid(DataTable dt, GridControl gc, GridView gv)
        {
            gc.DataSource = dt;

            Localization.MenuLocalizer ml = _app.Localizer;

            // Columns are addressed by index, so this depends on the order set in CreateDataTable;
            // the ID column stays hidden but is still bound.
            gv.Columns[0].Visible = false;
            gv.Columns[1].Caption = ml.GetCaption(MenuStrings.Name);
            gv.Columns[2].Caption = ml.GetCaption(MenuStrings.Revision);
            gv.Columns[3].Caption = ml.GetCaption(MenuStrings.Owner);

            foreach (object o in gv.Columns)
            {
                GridColumn gc1 = o as GridColumn;
                if (gc1 != null)
                {
                    gc1.OptionsColumn.AllowEdit = false;
                }
            }

            gv.BestFitColumns();
        }
    }
}
