/*
 * Keeps a harness code panel in step with harness code lists stored on the server as EntityManager
 * documents. The constructor wires five panel events. The update, delete and paste handlers each
 * resolve the manager id for the chosen project, load or create the manager, change its entries
 * and send the whole manager back as an update; they set the project's UpdatedCodeManagerFlag only
 * when the reply is proper. The project refresh handler fills the project combo and loads the
 * first project's codes through SetHnc, which also saves a manager the first time it is created.
 * The localized Common caption held in _common maps to a fixed manager id instead of a project
 * lookup.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Network;
using AccessConfigService;
// using AccessConfigService.Adapter; (no file declares this namespace)
using CommPackage;
using MongoDB.Driver;
using NetDataAccess;
using NetDataPkg;
using PanelUI.ProjectMgr;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Data;

namespace ProjectSystem.Controller
{
    public class HarnessCodePanelController
    {
        private PnlHarnessCode hnCodePanel;
        private readonly IApp _app;

        /// <summary>
        /// Holds the localized Common caption once the project list has been refreshed. Until then
        /// it is empty, so no non-empty project id is treated as the common list.
        /// </summary>
        private string _common = "";
        /// <summary>
        /// Document id of the shared manager used when the Common entry is chosen.
        /// </summary>
        private string _commonHarnessCodesId = "CommonHarnessCodes";

        public HarnessCodePanelController(IApp app, PnlHarnessCode hnc)
        {
            _app = app;

            // With a null panel no handlers are attached, and the private handlers below are only
            // reached through these subscriptions.
            if (null != hnc) {
                hnCodePanel = hnc;
                hnCodePanel.UpdateHarnessCodeEvent += new PnlHarnessCode.UpdateHncHandler(hnCodePanel_UpdateHncEvent);
                hnCodePanel.DeleteHarnessCodeEvent += new PnlHarnessCode.DeleteHncHandler(hnCodePanel_DeleteHncEvent);
                hnCodePanel.PasteHarnessCodeEvent += new PnlHarnessCode.PasteHncHandler(hnCodePanel_PasteHncEvent);
                hnCodePanel.RefreshProjectsEvent += new PnlHarnessCode.RefreshProjectsHandler(hnCodePanel_RefreshProjectsEvent);
                hnCodePanel.HarnessCodeRefreshEvent += new PnlHarnessCode.RefreshHandler(hnCodePanel_HarnessCodeRefreshEvent);
            }
        }

        /// <summary>
        /// Uses three row columns: 0 holds the harness code, 1 the source, and 3 the key the row
        /// held before the edit, which is empty for a new row. The old key is removed before the
        /// new code is added, so renaming a code replaces the entry rather than leaving both.
        /// </summary>
        private void hnCodePanel_UpdateHncEvent(string projectId, int rowId, DataRow dr, bool IsAdd)
        {
            if (string.IsNullOrEmpty(projectId))
            {
                return;
            }
            string harnessCode = (string)dr[0];
            string source = (string)dr[1];
            if (string.IsNullOrEmpty(harnessCode))
            {
                return;
            }

            bool firstCreate = false;
            // Get HarnessCode EntityManager.
            string hncMgrId = HarnessCodeManagerId(projectId);
            // A null manager means the project id could not be resolved or the lookup timed out,
            // and nothing is changed.
            EntityManager hncManager = HncManager(hncMgrId, out firstCreate);
            if (null == hncManager)
            {
                return;
            }
           
            HarnessCode hc = CreateHarnessCode(dr);
            string org = dr[3].ToString();
            if (!string.IsNullOrEmpty(org))
            {
                if (hncManager.Contains(org))
                {
                    hncManager.Rmv(org);
                }
            }
            hncManager.Add(hc);
            // Column 3 now holds the new code, so the next edit of this row removes this entry.
            // This is set before the server reply is checked.
            dr[3] = harnessCode;
                    
            // Send NetMessage with HarnessCode EntityManager.
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            NetObjAdder.AddUpdateContent(msg, dbName, CollectionNames.EntityManager, hncManager);
            bool timeOut = false;
            // Sends synchronously and waits for a reply; the timeout flag is not inspected, and
            // ProperMsg alone decides success.
            NetMessage returnMsg = NetObjUtil.Send(msg, true, out timeOut);
            if (NetObjBool.ProperMsg(returnMsg))
            {
                // Update Harness Codes To Grid.
                hnCodePanel.UpdateHncToGrid(harnessCode, source, rowId, IsAdd);

                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        /// <summary>
        /// Removes each listed key from the loaded manager and then sends the whole manager back in
        /// one update message.
        /// </summary>
        private void hnCodePanel_DeleteHncEvent(string projectId, List<string> hncs)
        {
            if (string.IsNullOrEmpty(projectId))
            {
                return;
            }
            if (hncs == null)
            {
                return;
            }
            if (hncs.Count == 0)
            {
                return;
            }
            string hncMgrId = HarnessCodeManagerId(projectId);
            bool firstCreate = false;
            EntityManager hncManager = HncManager(hncMgrId, out firstCreate);
            if (null == hncManager)
            {
                return;
            }
            foreach (string s in hncs)
            {
                hncManager.Rmv(s);
            }

            NetMessage msg = new NetMessage(AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            NetObjAdder.AddUpdateContent(msg, dbName, CollectionNames.EntityManager, hncManager);
            bool timeOut = false;
            NetMessage returnMsg = NetObjUtil.Send(msg, true, out timeOut);
            if (NetObjBool.ProperMsg(returnMsg))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        /// <summary>
        /// Each pasted row becomes a HarnessCode keyed by its Name, and an existing entry with that
        /// key is replaced, so if a paste repeats a name the last row wins. All rows are applied
        /// locally before one update message is sent, and the grid is not refreshed by this
        /// handler.
        /// </summary>
        private void hnCodePanel_PasteHncEvent(string projectId, DataTable dt)
        {
            if (string.IsNullOrEmpty(projectId))
            {
                return;
            }
            int rowCount = dt.Rows.Count;
            if (rowCount == 0)
            {
                return;
            }
            bool firstCreate = false;
            //Get HarnessCode EntityManager.
            string hncMgrId = HarnessCodeManagerId(projectId);
            EntityManager hncManager = HncManager(hncMgrId, out firstCreate);
            if (null == hncManager)
            {
                return;
            }

            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = dt.Rows[i];
                HarnessCode hc = CreateHarnessCode(dr);
                string key = hc.Name;
                if (hncManager.Contains(key))
                {
                    hncManager.Rmv(key);
                }
                hncManager.Add(hc);
            }

            // Send NetMessage with HarnessCode EntityManager.
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            NetObjAdder.AddUpdateContent(msg, dbName, CollectionNames.EntityManager, hncManager);
            bool timeOut = false;
            NetMessage returnMsg = NetObjUtil.Send(msg, true, out timeOut);
            if (NetObjBool.ProperMsg(returnMsg))
            {
                _app.Project.UpdatedCodeManagerFlag = true;
            }
        }

        /// <summary>
        /// Rebuilds the combo from the open projects. prjInfo maps display text "Name:Revision" to
        /// id, and prjInfo2 maps id back to display text; both start with the Common caption mapped
        /// to itself. For example, project "A" revision 1 with id p1 gives {"A:1": p1} and {p1:
        /// "A:1"}, the combo shows "A:1" and SetHnc("p1") runs.
        /// </summary>
        private void hnCodePanel_RefreshProjectsEvent()
        {
            hnCodePanel.ClearCombo();
            Dictionary<string, ProjectDB> openedPrjs = _app.ProjectTree.OpenProjectMap();
            if (openedPrjs.Count == 0)
            {
                _app.AppendOutputTxt(MenuStrings.OpenedProjectDoesNotExist);
                return;
            }
            string canvasId = string.Empty;
            string canvasName = string.Empty;
            Dictionary<string, string> prjInfo = new Dictionary<string, string>();
            Dictionary<string, string> prjInfo2 = new Dictionary<string, string>();
            var loc = _app.Localizer;
            var selectfrom = loc.GetCaption(MenuStrings.Header_SelectProject);
            _common = loc.GetCaption(MenuStrings.CommonText);
            prjInfo.Add(_common, _common);
            prjInfo2.Add(_common, _common);
            foreach (ProjectDB prj in openedPrjs.Values)
            {
                // Skips a project whose display text or id is already listed, so each entry
                // appears once. A project whose display text equals the Common caption is also
                // skipped.
                if (prjInfo.ContainsKey(prj.Name + ":" + prj.Revision))
                {
                    continue;
                }
                if (prjInfo2.ContainsKey(prj.Id))
                {
                    continue;
                }
                prjInfo.Add(prj.Name + ":" + prj.Revision, prj.Id);
                prjInfo2.Add(prj.Id, prj.Name + ":" + prj.Revision);

                // The first project accepted becomes the initially selected one.
                if (string.IsNullOrEmpty(canvasId))
                    canvasId = prj.Id;
                if (string.IsNullOrEmpty(canvasName))
                    canvasName = prj.Name + ":" + prj.Revision;
            }
            hnCodePanel.LoadProjects(prjInfo, canvasName);
            // If every project was skipped, Common is selected instead. prjInfo2 always holds
            // _common and every accepted id, so the check below passes in both cases.
            if (string.IsNullOrEmpty(canvasId))
                canvasId = _common;
            if (prjInfo2.ContainsKey(canvasId))
            {
                hnCodePanel.CurrentProjectName = prjInfo2[canvasId];
                SetHnc(canvasId);
            }
        }

        private void hnCodePanel_HarnessCodeRefreshEvent(string projectId)
        {
            SetHnc(projectId);
        }

        /// <summary>
        /// Loads the manager for the project and shows its codes in the grid. If the manager did
        /// not exist yet, it is first saved as a new document; when that save fails, the grid is
        /// left untouched.
        /// </summary>
        private void SetHnc(string projectId)
        {
            if (string.IsNullOrEmpty(projectId))
            {
                return;
            }
            bool firstCreate = false;
            // Get HarnessCode EntityManager.
            string hncMgrId = HarnessCodeManagerId(projectId);
            var hncManager = HncManager(hncMgrId, out firstCreate);
            if (null == hncManager)
            {
                return;
            }
            if (firstCreate)
            {
                // Send NetMessage With EntityManager.
                string id = projectId;
                // The common manager is saved with an empty id argument and a project manager with
                // the project id.
                bool isCommon = projectId.Equals(_common);
                if (isCommon)
                    id = string.Empty;
                NetMessage msg = new NetMessage(AccessConfiguration.User);
                string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                NetObjAdder.AddSaveSzDoc(msg, dbName, CollectionNames.EntityManager, hncManager, "EntityManager", id);
                bool timeOut = false;
                NetMessage returnMsg = NetObjUtil.Send(msg, true, out timeOut);
                if (!NetObjBool.ProperMsg(returnMsg))
                {
                    return;
                }
            }
            
            List<HarnessCode> hncList = hncManager.Convert<HarnessCode>();
            hnCodePanel.SetHncsToGrid(hncList);
        }

        /// <summary>
        /// Returns null when the id is empty or the lookup timed out. When no document is found, it
        /// returns a new empty manager carrying the requested id and sets firstCreate, so SetHnc
        /// knows to save it.
        /// </summary>
        private EntityManager HncManager(string hncMgrId, out bool firstCreate)
        {
            firstCreate = false;
            if (string.IsNullOrEmpty(hncMgrId))
                return null;
            bool timeOut = false;
            // Find HarnessCode EntityManager.
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            var hncManager = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.EntityManager, hncMgrId, out timeOut, null);
            if (timeOut)
                return null;
            if (null == hncManager)
            {
                firstCreate = true;
                hncManager = new EntityManager();
                hncManager.Id = hncMgrId;
            }
            return hncManager;
        }

        /// <summary>
        /// Returns the fixed common id for the Common caption and the project's HarnessCodeMgrId
        /// otherwise. When the project document is not found it returns an empty string, which
        /// HncManager turns into null.
        /// </summary>
        private string HarnessCodeManagerId(string projectId)
        {
            bool isCommon = projectId.Equals(_common);
            string id = _commonHarnessCodesId;
            if (!isCommon)
            {
                string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
                var prj = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId, null);
                if (null == prj)
                    return string.Empty;
                id = prj.HarnessCodeMgrId;
            }
            return id;
        }

        /// <summary>
        /// Column 0 becomes the first constructor argument and column 1 the second. The direct
        /// casts throw if either cell is not a string, DBNull included.
        /// </summary>
        private HarnessCode CreateHarnessCode(DataRow dr)
        {
            string table = (string)dr[0];
            string name = (string)dr[1];

            HarnessCode hc = new HarnessCode(table, name);
            return hc;
        }
    }
}
