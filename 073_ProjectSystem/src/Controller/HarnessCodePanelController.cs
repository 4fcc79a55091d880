using System;
using System.Collections.Generic;
using System.Data;

using MongoRepository;

using ZenbeNex;

using PanelUI;
using PanelUI.ProjectMgr;

using LocalizationPackage;
using Localization;

using CommPackage;

using NetDataPkg;

using AccessConfigService;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;

namespace ProjectSystem.Controller
{
    public class HarnessCodePanelController
    {
        PnlHarnessCode hnCodePanel;

        private readonly IApp _app;

        /// <summary>
        /// Localized caption used as the pseudo project id for shared codes; it is empty until the
        /// project refresh event sets it.
        /// </summary>
        private string _common = "";

        private string _commonHarnessCodesId = "CommonHarnessCodes";

        public HarnessCodePanelController(IApp app, PnlHarnessCode hnc)
        {
            _app = app;
            
            if (hnc != null)
            {
                this.hnCodePanel = hnc;
                this.hnCodePanel.UpdateHarnessCodeEvent += new PnlHarnessCode.UpdateHncHandler(hnCodePanel_UpdateHncEvent);
                this.hnCodePanel.DeleteHarnessCodeEvent += new PnlHarnessCode.DeleteHncHandler(hnCodePanel_DeleteHncEvent);
                this.hnCodePanel.PasteHarnessCodeEvent += new PnlHarnessCode.PasteHncHandler(hnCodePanel_PasteHncEvent);
                this.hnCodePanel.RefreshProjectsEvent += new PnlHarnessCode.RefreshProjectsHandler(hnCodePanel_RefreshProjectsEvent);
                this.hnCodePanel.HarnessCodeRefreshEvent += new PnlHarnessCode.RefreshHandler(hnCodePanel_HarnessCodeRefreshEvent);
            }
        }

        private void hnCodePanel_UpdateHncEvent(string projectId, int rowId, DataRow dr, bool IsAdd)
        {
            if (string.IsNullOrEmpty(projectId)) return;

            // Column 0 holds the code number, column 1 the harness code and column 3 the previous
            // number of the row.
            string num = (string)dr[0];
            string harnesscode = (string)dr[1];

            if (string.IsNullOrEmpty(num)) return;

            string HarnessCodeManagerId = this.HarnessCodeManagerId(projectId);
            
            bool firstCreate = false;
            EntityManager em = HncManager(HarnessCodeManagerId, out firstCreate);
            if (em == null) return;

            HarnessCode hc = CreateHarnessCode(dr);

            // On an edit that renamed the number, the entry under the old number is removed before
            // the new one is added.
            string beforeHarnessCode = dr[3].ToString();
            if (!string.IsNullOrEmpty(beforeHarnessCode))
            {
                if (em.Contains(beforeHarnessCode))
                    em.Rmv(beforeHarnessCode);
            }

            em.Add(hc);
            // Stores the new number as the row's previous number so that the next edit removes the
            // right entry.
            dr[3] = num;

            List<NetUpdateInfo> upList = new List<NetUpdateInfo>();
            upList.Add(new NetUpdateInfo(em, Tables.Manager));

            // The whole manager is sent as one update; the grid and project flag change only when
            // the server accepts it.
            NetMessage msg = NetObjUtil.Send(true, null, upList, null);

            if (NetObjBool.ProperMsg(msg))
            {
                this.hnCodePanel.UpdateHncToGrid(num, harnesscode, rowId, IsAdd);
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        private void hnCodePanel_DeleteHncEvent(string projectId, List<string> hncs)
        {
            if (string.IsNullOrEmpty(projectId)) return;
            if (hncs == null) return;
            if (hncs.Count == 0) return;

            string HarnessCodeManagerId = this.HarnessCodeManagerId(projectId);
            
            bool firstCreate = false;
            EntityManager em = HncManager(HarnessCodeManagerId, out firstCreate);
            if (em == null) return;

            foreach (string num in hncs)
            {
                // Numbers that are not in the manager are passed to Rmv unchecked, unlike in the
                // update and paste paths.
                em.Rmv(num);
            }

            List<NetUpdateInfo> upList = new List<NetUpdateInfo>();
            upList.Add(new NetUpdateInfo(em, Tables.Manager));
            
            NetMessage msg = NetObjUtil.Send(true, null, upList, null);

            if (NetObjBool.ProperMsg(msg))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        private void hnCodePanel_PasteHncEvent(string projectId, DataTable dt)
        {
            if (string.IsNullOrEmpty(projectId)) return;
            
            
            // The project is looked up only to confirm it exists; a missing project aborts the
            // paste unless the shared entry is selected.
            ProjectDB project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDESC , projectId , AccessConfiguration.ActiveModule);
            if (project == null && !projectId.Equals(_common)) return;

            int totalRow = dt.Rows.Count;
            if (totalRow == 0) return;

            string HarnessCodeManagerId = this.HarnessCodeManagerId(projectId);
            
            bool firstCreate = false;
            EntityManager em = HncManager(HarnessCodeManagerId, out firstCreate);
            if (em == null) return;

            for (int i = 0; i < totalRow; i++)
            {
                DataRow dr = dt.Rows[i];
                HarnessCode hc = CreateHarnessCode(dr);

                string num = hc.Name;
                // Pasted rows replace any existing code with the same number, and later rows win
                // over earlier duplicates.
                if (em.Contains(num))
                {
                    em.Rmv(num);
                }

                em.Add(hc);
            }

            List<NetUpdateInfo> upList = new List<NetUpdateInfo>();
            upList.Add(new NetUpdateInfo(em, Tables.Manager));

            NetMessage msg = NetObjUtil.Send(true, null, upList, null);

            if (NetObjBool.ProperMsg(msg))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        private void hnCodePanel_RefreshProjectsEvent()
        {

            this.hnCodePanel.ClearCombo();

            Dictionary<string, ProjectDB> openProjects = _app.ProjectTree.OpenProjectMap();

            if (openProjects.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.CommonProjectNotChoise);
            }
            else
            {
                string firstProjectId = string.Empty;
                string firstProjectName = string.Empty;

                Dictionary<string, string> projectNames = new Dictionary<string, string>();
                Dictionary<string, string> projectIDs = new Dictionary<string, string>();

                MenuLocalizer localizer = _app.Localizer;
                string common = localizer.GetCaption(MenuStrings.CommonHarnessCode);
                _common = localizer.GetCaption(MenuStrings.CommonShare);

                // The shared entry is always listed first, keyed by its caption in both maps.
                projectNames.Add(_common, _common);
                projectIDs.Add(_common, _common);

                foreach (var project in openProjects.Values)
                {

                    // Projects are deduplicated both by "name:revision" display text and by id;
                    // the first one seen is kept.
                    if (projectNames.ContainsKey(project.Name + ":" + project.Revision))
                    {
                        continue;
                    }

                    if (projectIDs.ContainsKey(project.Id))
                    {
                        continue;
                    }

                    projectNames.Add(project.Name + ":" + project.Revision, project.Id);
                    projectIDs.Add(project.Id, project.Name + ":" + project.Revision);

                    if (string.IsNullOrEmpty(firstProjectId))
                        firstProjectId = project.Id;

                    if (string.IsNullOrEmpty(firstProjectName))
                        firstProjectName = project.Name + ":" + project.Revision;
                }

                this.hnCodePanel.LoadProjects(projectNames, firstProjectName);

                // With no usable project, the shared codes are shown instead.
                if (string.IsNullOrEmpty(firstProjectId)) 
                    firstProjectId = _common;

                if (projectIDs.ContainsKey(firstProjectId))
                {
                    this.hnCodePanel.CurrentProjectName = projectIDs[firstProjectId];
                    SetHnc(firstProjectId);
                }
            }
        }

        private void hnCodePanel_HarnessCodeRefreshEvent(string projectId)
        {
            SetHnc(projectId);
        }
        
        private void SetHnc(string projectId)
        {
            if (string.IsNullOrEmpty(projectId)) return;

            bool firstCreate = false;
            string HarnessCodeManagerId = this.HarnessCodeManagerId(projectId);

            EntityManager em = HncManager(HarnessCodeManagerId, out firstCreate);
            if (em == null) return;

            // A manager that did not exist on the server is created there first; shared managers
            // use an empty container id, project ones their project id.
            if(firstCreate)
            {
                string containerId = projectId;
                bool isSharingCase = projectId.Equals(_common);

                if (isSharingCase) containerId = string.Empty;
                
                List<NetCreateInfo> upList = new List<NetCreateInfo>();
                upList.Add(new NetCreateInfo(em, Tables.Manager, containerId));

                NetMessage msg = NetObjUtil.Send(true, null, null, upList);
                // If creation fails the grid keeps its previous contents.
                if (!NetObjBool.ProperMsg(msg)) return;
            }

            List<HarnessCode> hcs = em.Convert<HarnessCode>();
            this.hnCodePanel.SetHncsToGrid(hcs);
        }

        private EntityManager HncManager(string hncMgrId, out bool firstCreate)
        {
            firstCreate = false;

            if (string.IsNullOrEmpty(hncMgrId)) return null;

            bool hasErr = false;
            EntityManager em = NetObjGetter.FindOneDocumentWithError<EntityManager>(Tables.Manager, hncMgrId, AccessConfiguration.ActiveModule, out hasErr);
            // A lookup error returns null so callers do nothing, whereas a plain miss yields a new
            // unsaved manager flagged firstCreate.
            if (hasErr) return null;

            if (em == null)
            {
                firstCreate = true;
                em = new EntityManager { Id = hncMgrId };
            }

            return em;
        }

        private string HarnessCodeManagerId(string projectId)
        {
            // Shared codes use the fixed id "CommonHarnessCodes"; project codes use the project's
            // HarnessCodeMgrId, or empty when the project is missing.
            bool isSharingCase = projectId.Equals(_common);
            string activeModule = AccessConfiguration.ActiveModule;
            string managerId = this._commonHarnessCodesId;

            if (!isSharingCase)
            {
                ProjectDB project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDESC, projectId, activeModule);
                if (project == null) return string.Empty;

                managerId = project.HarnessCodeMgrId;
            }

            return managerId;
        }

        private HarnessCode CreateHarnessCode(DataRow dr)
        {
            string num = (string)dr[0];
            string harnesscode = (string)dr[1];

            HarnessCode hc = new HarnessCode(num, harnesscode);
            return hc;

        }
    }
}
