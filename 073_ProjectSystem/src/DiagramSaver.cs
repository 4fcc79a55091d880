/*
 * Saves one open circuit design to the server and reports the outcome in the app's output pane. Do
 * takes one of three paths: a close without saving only syncs shared data, an unchanged design
 * only clears per-design counters on shared connections, and a changed design is checked against
 * other users' locks, packed into one save message by NMCDiagramSave and sent. A progress splash
 * covers the network steps and is closed on each exit taken after it is shown. EnforceSaveDirty is
 * set after a rejected send so the next attempt still saves, and it is cleared after success.
 */
using System.Collections.Generic;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraSplashScreen;
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;

namespace ProjectSystem
{
    class DiagramSaver : IProjectAction
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _saveDesign;
        private readonly IProject _project;
        /// <summary>
        /// When true, Do saves nothing and only syncs shared data for a closing diagram.
        /// </summary>
        private readonly bool _closeDiagramNoneSave;
        private readonly bool _closingTab;

        /// <summary>
        /// Module that was active when the saver was built. It is used for the project lookup, the
        /// lock check and the save message, even if the active module changes later.
        /// </summary>
        private readonly string _appID;
        /// <summary>
        /// Set by ShowWatingUI so that CloseWatingUI only closes a splash this saver showed.
        /// </summary>
        private bool _showWatingUI = false;

        public DiagramSaver(IApp app, ICircuitDesign design, bool closeDiagramNonSave, bool closingTab)
        {
            _app = app;
            _saveDesign = design;
            _project = design.Project;
            _closeDiagramNoneSave = closeDiagramNonSave;
            _closingTab = closingTab;
            _appID = AccessConfiguration.ActiveModule;
        }

        public bool Do()
        {
            if (_saveDesign == null)
                return false;

            // A design without a CDocument cannot be saved, so the failure is reported and nothing
            // is sent.
            if (_saveDesign.CDocument == null)
            {
                string saveStr = _app.Localizer.GetCaption(MenuStrings.Sch_Save);
                _app.AppendOutputTxt(_app.Localizer.GetCaption(MenuStrings.System_Dbf) + " " + saveStr + " '" + _saveDesign.Name + "'" + _app.Localizer.GetCaption(MenuStrings.Over_Message_was_not_created__));
                return false;
            }

            if (_closeDiagramNoneSave)
            {
                _app.Logger.Trace(_saveDesign.Name + " Diagram not changed...");
                // The share sync result becomes the return value, and shared connection counters
                // are repaired only when it succeeds.
                bool b = _app.SyncShareBeforeCloseDiagram(_saveDesign);
                if (b)
                    RepairShareConns();
                return b;
            }

            // Nothing to undo, no dirty flag and no forced save means the server copy is current,
            // so no network call is made.
            if (!_saveDesign.ActionManager.CanUndo && !_saveDesign.EnableSaveDirty && !_saveDesign.EnforceSaveDirty)
            {
                _app.Logger.Trace(_saveDesign.Name + " Diagram not changed...");
                RepairShareConns();
                _app.AppendOutputTxt("'" + _saveDesign.Name + "'" + _app.Localizer.GetCaption(MenuStrings.___no_changes));
                return true;
            }

            // live design을 update하기 전에 이 프로젝트의 다른 사용자가 이 diagram을 열었는지 확인한다.
            _app.Logger.Trace("Begin save: " + _saveDesign.Name);
            // The splash goes up before the first network call and stays until a result is known.
            ShowWatingUI();
            ProjectDB old = NetObjGetter.FindOneDocument<ProjectDB>(Tables._projects, _project.Id, _appID);
            List<string> liveDesigns = new List<string>(_project.LiveDesignIds);
            Dictionary<string, SzLock> locks = new Dictionary<string, SzLock>();
            // locks is filled through the out parameter, and a null map is reported as an
            // unregistered-user failure before any save message is built.
            bool useOnlyThisUser = NetObjBool.OnlyUsedProjectThisUser(_project.Id, _appID, liveDesigns, out locks, old);
            if (locks == null)
            {
                CloseWatingUI();
                _app.AppendOutputTxt(MenuStrings.System_Dbf);
                _app.AppendOutputTxt(MenuStrings.Unregistered__Plz_contact_admin);
                return false;
            }
            // The lock id list sent with the save is derived by RelockingIds from the live design
            // ids and this design's id.
            List<string> newLks = NetObjUtil.RelockingIds(liveDesigns, new List<string>() { _saveDesign.Id });
            NMCDiagramSave nmds = new NMCDiagramSave(_app, _saveDesign, newLks, useOnlyThisUser, saveWithTabClose: _closingTab, appID: _appID);
            NetMessage createdMessage = nmds.Create();
            if (createdMessage == null)
            {
                CloseWatingUI();
                _app.AppendOutputTxt(MenuStrings.Unregistered__Plz_contact_admin);
                return false;
            }
            MessageSender sender = new MessageSender(createdMessage);
            NetMessage resultMessage = sender.Send(true);
            // On a reply that ProperMsg rejects, EnforceSaveDirty is set so the unchanged-design
            // shortcut above cannot skip the next save.
            bool isProper = NetObjBool.ProperMsg(resultMessage);
            if (isProper == false)
            {
                CloseWatingUI();
                _saveDesign.EnforceSaveDirty = true;
                _app.AppendOutputTxt(MenuStrings.Unregistered__Plz_contact_admin);
                return false;
            }

            CloseWatingUI();
            // Clean-up of the message builder and the share tree refresh run only after the server
            // accepted the save.
            nmds.ClearAll();

            nmds.UpdateShareTree();

            if (_saveDesign.EnforceSaveDirty == true)          //Simulation 단독 수행시 Update로 저장 되지 않음
                _saveDesign.EnforceSaveDirty = false;

            _app.AppendOutputTxt("'" + _saveDesign.Name + "' " + _app.Localizer.GetCaption(MenuStrings.Save_Complete));
            return true;
        }

        /// <summary>
        /// Removes this design's entry from UnusedSchemCountPerDesignMap on each ShareConn in the
        /// project's in-memory share connection manager. Other entity types are skipped, and a null
        /// project does nothing.
        /// </summary>
        private void RepairShareConns()
        {
            IProject project = _saveDesign.Project;
            if (project != null)
            {
                EntityManager sp = project.ShareConnMgrFromMemory;
                string did = _saveDesign.Id;
                foreach (ICircuitEntity e in sp.Entities.Values)
                {
                    ShareConn sc = e as ShareConn;
                    if (sc != null)
                        sc.UnusedSchemCountPerDesignMap.Remove(did);
                }
            }
        }

        private List<string> LockingIds(IEnumerable<string> usedIds, IEnumerable<string> existIds, Dictionary<string, SzLock> lcks)
        {
            List<string> ids = new List<string>();

            Dictionary<string, string> mapUsedIds = usedIds.ToDictionary(u => u);

            foreach (string existId in existIds)
            {
                if (lcks.ContainsKey(existId))
                    continue;

                if (!mapUsedIds.ContainsKey(existId))
                    ids.Add(existId);
            }
            return ids;
        }

        /// <summary>
        /// Any splash still open is closed before the saving panel is shown.
        /// </summary>
        private void ShowWatingUI()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));
            _showWatingUI = true;
        }

        private void CloseWatingUI()
        {
            // Passing false means no exception is thrown if the splash is already closed.
            if (_showWatingUI)
                SplashScreenManager.CloseForm(false);
        }
    }
}
