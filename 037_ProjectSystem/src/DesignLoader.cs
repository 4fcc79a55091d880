/*
 * Opens a stored circuit design from the database into an editor tab and decides whether the user
 * gets it editable or view-only. Do first looks for a lock record and for an entry in the
 * project's open-diagram list. Either one can prompt the user to cancel or accept view-only. The
 * choice is kept in the mutable _readOnly field, and every later step reads it. Do then reconciles
 * the project's in-memory shared connection and entity managers with the cached project manager,
 * either adopting the cached ones or merging them through MergeSharedObjs and MergeShareConn.
 * Finally it loads, decorates and registers the design, activates its tab and shows its save
 * history.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.IO;
// using CircuitDesignPresentor.Model; (no file declares this namespace)
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Presentor; (no file declares this namespace)
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Util;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using LocalizationPackage;
using NetDataAccess;
using NetDataPkg;
using ProjectSettingUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
// using Lemonade.Utility; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Driver;
using MongoRepository;
using AccessConfigService;
// using CircuitDesignPackage.Document.Symbol; (no file declares this namespace)

namespace ProjectSystem
{
    /// <summary>
    /// Each instance loads one design id. Do can switch _readOnly from false to true, so an
    /// instance is meant for a single Do call.
    /// </summary>
    class DesignLoader
    {
        private readonly IApp _app;
        private readonly string _loadingDesignId;
        /// <summary>
        /// Not readonly, because a lock or open-list prompt that the user accepts downgrades the
        /// load to view-only.
        /// </summary>
        private bool _readOnly;

        public DesignLoader(IApp app, string loadingId, bool readOnly)
        {
            _app = app;
            _loadingDesignId = loadingId;
            _readOnly = readOnly;
        }

        /// <summary>
        /// Returns the first failure reason it meets, or Cancel when the user declines a prompt.
        /// Otherwise it returns Ok once the design is open in a tab.
        /// </summary>
        public DiagramLoadResult Do()
        {
            if (string.IsNullOrEmpty(_loadingDesignId))
                return DiagramLoadResult.WrongDiagramId;

            // The lock check only matters for an editable load; a view-only request skips straight
            // to fetching the design.
            if (!_readOnly)
            {
                bool errorOcc = false;
                SzLock szlck =
                    NetObjGetter.FindDocument<SzLock>("auth", CollectionNames.Lock, _loadingDesignId, out errorOcc);

                // Any lookup error ends the load before the user is prompted, so a connection
                // problem never opens the design.
                if (errorOcc)
                {
                    _app.AppendOutputTxt(MenuStrings.작업_연결오류);
                    return DiagramLoadResult.FailLockCheck;
                }

                // A lock record exists: OK continues as view-only and Cancel aborts the whole
                // load.
                if (szlck != null)
                {
                    var lockDesc = GUIUtil.LockMsgLoad(_app, szlck);
                    string messageCaption = lockDesc.FirstItem;
                    string message = lockDesc.SecondItem;
                    if (XtraMessageBox.Show(message, messageCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                        DialogResult.Cancel)
                    {
                        return DiagramLoadResult.Cancel; //Action : Cancel
                    }
                    else
                    {
                        _readOnly = true; //Action : View Only
                    }
                }
            }

            string appId = AccessConfiguration.ActiveModule;
            // The Tri module reads and writes through the circuit application's database. For
            // example, ActiveModule "Tri" gives appId equal to Apps.CIRCUIT.ToString(), so the
            // CIRCUIT-only branches below also run for Tri.
            if (appId == Apps.Tri.ToString())
                appId = Apps.CIRCUIT.ToString();

            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, appId);
            DesignDB designDB =
                NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Project, _loadingDesignId);

            if (designDB == null)
                return DiagramLoadResult.DBError;

            // The design record must belong to a project already present in the project tree;
            // otherwise the load is reported as a database error.
            IProject project = _app.ProjectTree.FindProject(designDB.ProjectId);
            if (project == null)
                return DiagramLoadResult.DBError;

            // Later steps expect a non-null project setting, so an empty default is supplied.
            if (project.Setting == null)
                project.Setting = new ProjectSetting();

            if (!_readOnly)
            {
                OpenDiagramList openDiagramLst = NetObjGetter.GetOpenDiagramList(project.Id, appId);
                if (openDiagramLst == null)
                {
                    return DiagramLoadResult.DBError;
                }

                // Only circuit designs are checked against the open-diagram list.
                if (appId.Equals(Apps.CIRCUIT.ToString()))
                {
                    // The design already has an entry in the open list, recorded with a user. The
                    // prompt names that user, and accepting it opens the design view-only.
                    if (openDiagramLst.DiagramIDs.ContainsKey(_loadingDesignId))
                    {
                        string loginer = openDiagramLst.DiagramIDs[_loadingDesignId].User;
                        Pair<string, string> pairs = GUIUtil.AbnormallyCloseDiagamMsgLoad(_app, loginer, _loadingDesignId);

                        string messageCaption = pairs.FirstItem;
                        string message = pairs.SecondItem;
                        // The splash form is closed first so the message box is visible to the
                        // user.
                        SplashScreenManager.CloseForm();

                        if (XtraMessageBox.Show(message, messageCaption,
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return DiagramLoadResult.Cancel;
                        }
                        else
                        {
                            _readOnly = true;
                        }
                    }
                }
            }

            // The lock is looked up again at this point, after the open-list prompt. The lookup is
            // skipped when either earlier prompt already made the load view-only.
            if (!_readOnly)
            {
                bool errorOcc = false;
                SzLock szlck =
                    NetObjGetter.FindDocument<SzLock>("auth", CollectionNames.Lock, _loadingDesignId, out errorOcc);

                if (errorOcc)
                {
                    _app.AppendOutputTxt(MenuStrings.작업_연결오류);
                    return DiagramLoadResult.FailLockCheck;
                }

                if (szlck != null)
                {
                    var lockDesc = GUIUtil.LockMsgLoad(_app, szlck);
                    string messageCaption = lockDesc.FirstItem;
                    string message = lockDesc.SecondItem;
                    if (XtraMessageBox.Show(message, messageCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                        DialogResult.Cancel)
                    {
                        return DiagramLoadResult.Cancel; //Action : Cancel
                    }
                    else
                    {
                        _readOnly = true; //Action : View Only
                    }
                }
            }


            CacheProjectManager cpmDB = NetObjGetter.GetCacheProjectManager(project);
            if (cpmDB == null)
                return DiagramLoadResult.DBError;

            // With no live designs in the project, the cached managers are taken as they are and
            // local modification marks are cleared. Otherwise the open designs' in-memory edits
            // have to be merged with the cached state.
            if (project.EmptyLiveDesign)
            {
                project.ClearModifiedShareEntityMgr();
                project.ShareConnMgrFromMemory = cpmDB.ShareConnMgr;
                project.ShareEntityMgrFromMemory = cpmDB.EntityMgr;
                project.ObjectCreationMgrFromMemory = cpmDB.ObjectCreationMgr;
            }
            else
            {
              MergeSharedObjs(project, cpmDB);
            }
            
            // The cache manager is pointed at the project's in-memory managers, so the tree
            // building and refresh below see the adopted or merged shared state.
            cpmDB.ShareConnMgr = project.ShareConnMgrFromMemory;
            cpmDB.EntityMgr = project.ShareEntityMgrFromMemory;

            DiagramMsgPackLoader loader = new DiagramMsgPackLoader(_app, designDB, null);

            ICircuitDesign design = loader.Load(_readOnly);
            if (design == null)
                return DiagramLoadResult.DBError;

            IOHelper.SetImages(design);
            IOHelper.SetImagesForSymbol(design);

            project.AddLiveDesign(design.Id);
            project.ActiveDesign = design;
            // The flag is set from the final _readOnly, after every prompt has had its say.
            design.ReadOnly = _readOnly;

            design.Project = project;

            string colorKey = NetObjGetter.GetUserCanvasColorKey(design.Project.Id, AccessConfiguration.User);
            CircuitCanvasColorConvertor setColor = new CircuitCanvasColorConvertor(design, colorKey);
            setColor.Do();

            // _app must be an AboveApp here; its GUI image list, share tree and request activation
            // are used.
            AppGuis guis = (_app as AboveApp).Guis;
            design.ObjectTree = TreeFactory.CreateDesignTree(design, guis.ObjectTreeImgList, cpmDB);
            // Only circuit designs, which include Tri, are refreshed against the cached project
            // and get the share tree and request panels activated.
            if (appId == Apps.CIRCUIT.ToString())
            {
                DiagramRefresher refresher = new DiagramRefresher(design, cpmDB, null);
                refresher.Refresh();

                (_app as AboveApp).ActivateShareTree(design, cpmDB);
                (_app as AboveApp).ActivateRequest(design);
            }

            _app.ActivateTab(design, DiagramActions.FromDB);


            //SetValidations
            var newDesignBeforeMoveThinker = new CircuitBeforeMoveThinker(_app, design.Presentor.SelectionService);
            var newLengthConstraints = new ConductorLengthConstraint(design.Presentor.SelectionService);
            var newDesignAfterMoveThinker = new CircuitAfterMoveThinker(design.Presentor.SelectionService);
            var cancelCmdAction = new CircuitAppCancelAction(design);


            string title = _app.Localizer.GetCaption(MenuStrings.도면_불러옴);
            _app.AppendOutputTxt("");
            _app.AppendOutputTxt("'" + designDB.Name + "' " + title);

            // When the design record names a history manager, the history output is rebuilt with
            // one line per save time. The last saver is shown only when a user id is stored.
            if (!string.IsNullOrEmpty(designDB.HistoryMgrId))
            {
                HistoryManager manager =
                    NetObjGetter.FindDocument<HistoryManager>(dbName, CollectionNames.DesignHistory,
                        designDB.HistoryMgrId);
                if (manager != null)
                {
                    _app.ClearHistoryTxt();
                    foreach (string saveTime in manager.SaveTimes)
                    {
                        _app.AppendHistoryTxt(saveTime);
                    }
                    string userId = manager.LastUserId;
                    if (!String.IsNullOrEmpty(userId))
                        _app.ShowSaveTime(userId, manager.LastTime);
                }
            }

            return DiagramLoadResult.Ok;
        }

        /// <summary>
        /// Brings the project's in-memory shared managers up to date with the cached copies while
        /// keeping entities this session has modified. Do calls it only when live designs exist.
        /// The order matters: new ids are collected before anything is added, so step three never
        /// merges them.
        /// </summary>
        private void MergeSharedObjs(IProject project, CacheProjectManager cpmDB)
        {
            if (project == null || cpmDB == null) return;
            if (project.EmptyLiveDesign) return;

            // The cached manager's ShareConnMgr holds the shared connections and its EntityMgr
            // holds the shared objects; the in-memory managers pair up the same way.
            EntityManager entitymgrDB = cpmDB.ShareConnMgr;
            EntityManager entityobjDB = cpmDB.EntityMgr;

            EntityManager entitymgr = project.ShareConnMgrFromMemory;
            EntityManager entityobj = project.ShareEntityMgrFromMemory;
            List<string> createdIds = new List<string>();


            // New shared items are ids that the cache has as a connection and as an object but
            // memory lacks. For example, cached connections {A,B}, memory {A} and cached objects
            // {B} give createdIds {B}. An id missing from the cached objects is not treated as
            // new.
            foreach(ICircuitEntity entity in entitymgrDB.Entities.Values)
            {
                if (!entitymgr.Contains(entity.Id) && entityobjDB.Contains(entity.Id))
                    createdIds.Add(entity.Id);
            }

            // Cached objects overwrite memory copies only when this session has not modified them,
            // so local unsaved edits survive the merge.
            foreach (ICircuitEntity createdInDB in entityobjDB.Entities.Values)
            {
                if (entityobj.Contains(createdInDB.Id) && !project.ModifiedShareEntity(createdInDB.Id))
                    entityobj.Replace(createdInDB);
            }

            // Connections that exist both in memory and in the cache get this design's usage data
            // refreshed from the cache. Entities that are not ShareConn are skipped.
            foreach (ICircuitEntity entity in entitymgr.Entities.Values)
            {
                if (!entitymgrDB.Contains(entity.Id))
                    continue;
                var sconnFromMemory = entity as ShareConn;
                if (sconnFromMemory == null)
                {
                    continue;
                }
                var sconnFromDB = entitymgrDB.Find<ShareConn>(entity.Id);
                MergeShareConn(project, sconnFromMemory, sconnFromDB);
            }

            // The new ids are added to both in-memory managers. Each side is added only when the
            // cache actually returns an entity for that id.
            foreach (var shareId in createdIds)
            {
                var createdShareConn = entitymgrDB.Find<ICircuitEntity>(shareId);
                if (createdShareConn != null)
                    entitymgr.Add(createdShareConn);

                var createdShareObj = entityobjDB.Find<ICircuitEntity>(shareId);
                if (createdShareObj != null)
                    entityobj.Add(createdShareObj);
            }
        }

        /// <summary>
        /// Replaces only the loading design's part of a shared connection with the cached values
        /// and leaves other designs' in-memory usage untouched. The result list has the other
        /// designs' items first, followed by this design's items from the cache.
        /// </summary>
        private void MergeShareConn(IProject project, ShareConn scMem, ShareConn scDB)
        {
            int Count = scDB.UsageCount(_loadingDesignId);
            scMem.SetUsageCount(_loadingDesignId, Count);
        
            List<ConductorConnUsageItem> newlist = new List<ConductorConnUsageItem>();
            var containedConnURs = scDB.ContainsConductorUsages(_loadingDesignId);
            var OthersURs = scMem.UnContainsConductorUsages(_loadingDesignId);
            newlist.AddRange(OthersURs);
            newlist.AddRange(containedConnURs);
            scMem.ConductorConnUsageItems = newlist;
        }

       

    }
}
