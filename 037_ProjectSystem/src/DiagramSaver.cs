/*
 * Saves an open circuit design to the server as one network message, or tidies shared state when
 * no save is needed. Do has three paths. Close-without-save defers to the app's sync decision. An
 * unchanged design only clears this design's unused counts on shared connections. Otherwise a full
 * save shows a splash form, checks project usage and locks, builds an NMCDiagramSave message,
 * sends it and updates the share tree. A failed send marks the design so the next call saves
 * again. The _showWatingUI flag ties ShowWatingUI to CloseWatingUI, so the splash is only closed
 * by the instance that showed it.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Symbol; (no file declares this namespace)
using CircuitDesignPresentor.Gui;
// using CircuitDesignPresentor.Model; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using CommPackage;
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraSplashScreen;
using CircuitDesignPackage.Connectivity;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoRepository;
using AccessConfigService;

namespace ProjectSystem
{
    class DiagramSaver : IProjectAction
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _saveDesign;
        private readonly IProject _project;
        private readonly bool _closeDiagramNoneSave;
        private readonly bool _closingTab;
        private readonly string _appId;
        private bool _showWatingUI = false;

        public DiagramSaver(IApp app, ICircuitDesign design, bool closeDiagramNonSave, bool closingTab)
        {
            _app = app;
            _saveDesign = design;
            _project = design.Project;
            _closeDiagramNoneSave = closeDiagramNonSave;
            _closingTab = closingTab;
            _appId = AccessConfiguration.ActiveModule;
        }

        public bool Do()
        {
            if (_saveDesign == null)
                return false;

            if (_saveDesign.CDocument == null)
            {
                string designCaption = _app.Localizer.GetCaption(MenuStrings.회로_도면_노드_Text);
                _app.AppendOutputTxt(
                    _app.Localizer.GetCaption(MenuStrings.작업_면저장실패) + " " +
                    designCaption + " '" + _saveDesign.Name + "'" + _app.Localizer.GetCaption(MenuStrings.작업_실패));
                return false;
            }

            // When closing without saving, the result is whatever SyncShareBeforeCloseDiagram
            // returns. Unused counts are cleared only when a sync is needed.
            if (_closeDiagramNoneSave)
            {
                _app.Logger.Trace(_saveDesign.Name + " Diagram not changed...");
                bool haveToSync = _app.SyncShareBeforeCloseDiagram(_saveDesign);
                if (haveToSync)
                    RepairShareConns();
                return haveToSync;
            }

            // Nothing to undo, no dirty flag and no forced save after a failed one means no change;
            // per-design unused counts are still cleared and the call counts as success.
            if (!_saveDesign.ActionManager.CanUndo && !_saveDesign.EnableSaveDirty && !_saveDesign.EnforceSaveDirty)
            {
                _app.Logger.Trace(_saveDesign.Name + " Diagram not changed...");
                RepairShareConns();
                _app.AppendOutputTxt("'" + _saveDesign.Name + "'" + _app.Localizer.GetCaption(MenuStrings.도면_변경전)); 
                return true;
            }
            _app.Logger.Trace("Begin save: "+ _saveDesign.Name);

            ShowWatingUI();

            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
            //project summary
            var pDBInMem = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, _project.Id);
            var liveDesigns = new List<string>(_project.LiveDesignIds);
            var canOverwrites = new Dictionary<string, SzLock>();
            // Finds out whether this user is the project's only user and fills canOverwrites with
            // locks that may be overwritten. A null dictionary signals that the query failed.
            var onlyUsedProject = NetObjBool.OnlyUsedProjectThisUser(_project.Id, _appId, liveDesigns, out canOverwrites, pDBInMem);
            // For the Tri module the lock map is replaced with an empty one, so the null check
            // below never fails for Tri.
            if (AccessConfiguration.ActiveModule == Apps.Tri.ToString())
                canOverwrites = new Dictionary<string, SzLock>();
            if (canOverwrites == null)
            {
                CloseWatingUI();
                _app.AppendOutputTxt(MenuStrings.작업_면저장실패);
                _app.AppendOutputTxt(MenuStrings.작업_연결오류);
                return false;
            }
            //lock processing
            List<string> lckIDs = NetObjUtil.RelockingIds(liveDesigns, new List<string> { _saveDesign.Id });

            NMCDiagramSave nmc = new NMCDiagramSave(_app, _saveDesign, lckIDs, onlyUsedProject, _closingTab, _appId);


            NetMessage nmSave = nmc.Create();
            if (nmSave == null)
            {
                CloseWatingUI();
                _app.AppendOutputTxt(MenuStrings.작업_연결오류);
                return false;
            }

            var sender = new MessageSender(nmSave);
            NetMessage msgResp = sender.Send(true);

            // After a failed send, EnforceSaveDirty is set so the next Do skips the unchanged
            // shortcut and saves again even with nothing to undo.
            bool succeed = NetObjBool.ProperMsg(msgResp, true);
            if (!succeed)
            {
                CloseWatingUI();
                _saveDesign.EnforceSaveDirty = true;
                _app.AppendOutputTxt(MenuStrings.작업_연결오류);
                return false;
            }

            CloseWatingUI();

            // The message builder is cleared and the share tree updated only after a response has
            // been accepted.
            nmc.ClearAll();

            nmc.UpdateShareTree();
            if(_saveDesign.EnforceSaveDirty)
                _saveDesign.EnforceSaveDirty = false;

            _app.AppendOutputTxt("'" + _saveDesign.Name + "' " +_app.Localizer.GetCaption(MenuStrings.도면_저장완료));
            return true;
        }

        /// <summary>
        /// Removes this design's entry from the per-design unused-schematic count map of every
        /// shared connection in memory. Entities that are not ShareConn are ignored, and nothing
        /// happens when the design has no project.
        /// </summary>
        private void RepairShareConns()
        {
            var proj = _saveDesign.Project;
            if(proj != null)
            {
                var mngr = proj.ShareConnMgrFromMemory;
                var designId = _saveDesign.Id;
                foreach (var item in mngr.Entities.Values)
                {
                    var sc = item as ShareConn;
                    if (sc != null)
                        sc.UnusedSchemCountPerDesignMap.Remove(designId);
                }
            }
        }
        /// <summary>
        /// Returns the existIds entries that are neither lock keys nor in usedIds, in their
        /// original order. For example, existIds [a,b,c], locks {a} and used [b] give [c].
        /// Duplicate ids in usedIds make ToDictionary throw.
        /// </summary>
        private List<string> LockingIds(IEnumerable<string> usedIds, IEnumerable<string> existIds, Dictionary<string, SzLock> lcks)
        {
            List<string> ret = new List<string>();
            Dictionary<string, string> forFastLoop = usedIds.ToDictionary(u => u);
            foreach (string ident in existIds)
            {
                if (lcks.ContainsKey(ident))
                    continue;

                if (forFastLoop.ContainsKey(ident))
                    continue;

                ret.Add(ident);
            }
            return ret;
        }

        /// <summary>
        /// Closes any splash form already open before showing the saving one, and records that this
        /// instance showed it.
        /// </summary>
        private void ShowWatingUI()
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving));
            _showWatingUI = true;
        }

        /// <summary>
        /// The flag is never reset, so later calls after the first close still call CloseForm.
        /// </summary>
        private void CloseWatingUI()
        {
            if (_showWatingUI)
                SplashScreenManager.CloseForm(false);
        }
    }
}
