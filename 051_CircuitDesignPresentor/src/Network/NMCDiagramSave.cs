/*
 * Builds the network message that saves one diagram together with its project's shared managers.
 * Create loads the project's entity, shared-connection, object-creation and pin managers from the
 * database. SyncShareManagers then merges the diagram's in-memory changes into those loaded
 * copies, and Create queues update queries for them, for the diagram's own managers, for
 * app-specific report managers, and for the drawing, image and history documents. The DB manager
 * fields and _nm are only set inside Create, so every sync method and CanSyncShareManagers depend
 * on Create having loaded them first. ClearAll resets the diagram's change trackers once the save
 * is done.
 */
using System.Linq;
using NetDataAccess;
using NetDataPkg;
using CircuitDesignPackage;
using Action = CircuitDesignPresentor.Action;

using CommPackage;
using NLog;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using System.Collections.Generic;
using AccessConfigService;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Report;
using MongoDB.Driver;
using System;

namespace CircuitDesignPresentor.Network {
    public class NMCDiagramSave : INetMessageCreator
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _diagram;
        private readonly IProject _project;
        // save for only this diagram on shared managers
        private readonly EntityManager _scmMem;
        private readonly EntityManager _semMem;
        /// <summary>
        /// Snapshot of the shared connections taken in the constructor; merges repair and remove
        /// entries here instead of in the project's live manager.
        /// </summary>
        private EntityManager _scmMemCpy;
        /// <summary>
        /// Shared-connection count at construction; UpdateShareTree compares it with the snapshot
        /// after MergeShareConns may have removed entries.
        /// </summary>
        private readonly int _prevSharedCounts;

        // options
        private readonly bool _useOnlyProjectThisUser;
        // closing tab (when closing, release lock)
        private readonly bool _closingTab;
        // _appId
        private readonly string _appId;

        /// <summary>
        /// Diagram ids passed to NetObjUtil.AddLocks when the message is assembled.
        /// </summary>
        private readonly List<string> _lckDiagramIds;
        // shared design contains : save clear action
        private Dictionary<string, int> _undoClearDesignIds;
        // share_used(none) -> share used(object creation manager) -> pm
        private Dictionary<string, PinManager> _pms;
        // shared entity
        private EntityManager _scmDB;
        // shared connection
        private EntityManager _semDB;
        // used by share_used(none)
        private ObjectCreationManager _ocmDB;
        /// <summary>
        /// Message under construction; MergeShareConns adds pin-manager delete queries to it, so it
        /// must exist before SyncShareManagers runs.
        /// </summary>
        private NetMessage _nm;

        public NMCDiagramSave(
            IApp app,
            ICircuitDesign diagram,
            List<string> lckDiagramIds,
            bool useOnlyProjectThisUser,
            bool closingTab,
            string appId) {

            _app = app;
            _diagram = diagram;
            _project = diagram.Project;

            _scmMem = _diagram.Project.ShareConnMgrFromMemory;
            // The copy is made here, so Create works from the shared-connection state at
            // construction time, not from the state when Create is called.
            _scmMemCpy = CopyShareConnMgr(_scmMem);
            _semMem = _diagram.Project.ShareEntityMgrFromMemory;

            _lckDiagramIds = lckDiagramIds;
            _undoClearDesignIds = new Dictionary<string, int>();
            _pms = new Dictionary<string, PinManager>();

            _prevSharedCounts = _scmMem.Entities.Count;

            _useOnlyProjectThisUser = useOnlyProjectThisUser;
            _closingTab = closingTab;
            _appId = appId;
        }
        private EntityManager CopyShareConnMgr(EntityManager scm) {
            var result = new EntityManager();
            foreach (var ce in scm.Entities.Values) {
                var sc = ce as ShareConn;
                if (sc != null) {
                    var scCpy = new ShareConn(sc);
                    result.Add(scCpy);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns null when a manager document is missing, when releasing the lock fails, or when
        /// the sync fails; otherwise it returns the filled message.
        /// </summary>
        public NetMessage Create() {
            // set nm
            _nm = new NetMessage(AccessConfiguration.User);

            // get objs from db
            // 1) get conn mgr & entity mgr
            var logger = _app.Logger;
            var pdb = _diagram.Project.PDB;
            // One database name, built from the domain and app id, is used for every query in this
            // message.
            var namePrj = DatabaseNames.GetName(AccessConfiguration.Domain, _appId);
            var mgrs = NetObjGetter.FindDocuments<EntityManager>(namePrj, CollectionNames.EntityManager,
                new List<string> { pdb.EntityMgrId, pdb.ShareConnMgrId }, null);
            if (mgrs == null){
                if (logger != null) logger.Error("Has none project's entity mgr or shared conn mgr!");
                return null;
            }
            // Both managers must be present in the result, or nothing is saved.
            if (!mgrs.ContainsKey(pdb.EntityMgrId) || !mgrs.ContainsKey(pdb.ShareConnMgrId))
                return null;

            _semDB = mgrs[pdb.EntityMgrId];
            _scmDB = mgrs[pdb.ShareConnMgrId];
            _ocmDB = NetObjGetter.FindDocument<ObjectCreationManager>(namePrj, CollectionNames.EntityManager, pdb.ObjectCreationMgrId, null);
            if (_ocmDB == null) {
                if (logger != null) logger.Error("Has none object creation mgr!");
                return null;
            }
            // 2) get pin numbers
            _pms = NetObjGetter.FindDocuments<PinManager>(namePrj, CollectionNames.PinMgr,
                _diagram.SharedPinNumberMgr.Entities.Keys, null);
            if (_pms == null) {
                _pms = new Dictionary<string, PinManager>();
                if (logger != null) logger.Error("Has none pin managers!");
            }

            // check there is some problem
            if (!CanSyncShareManagers()){
                if (logger != null) logger.Error("Can't synchronization of shared managers!");
            }

            // closing has other lock query
            if (_closingTab) {
                var dfBefClose = new NMCDiagramBeforeClose(_diagram);
                var nmBefClose = dfBefClose.Create();
                if (nmBefClose == null) {
                    if (logger != null) logger.Error("Fail to release lock!");
                    return null;
                }
                _nm.Queries.AddRange(nmBefClose.Queries);
            }

            // update db with memory
            if (!SyncShareManagers())
                return null;

            // set source of query
            var diagram = _diagram.CDocument;


            /////////////////////////
            // add query
            /////////////////////////
            NetObjUtil.AddLocks(_nm, _lckDiagramIds, _appId);
            // These four queries write back the managers changed by the sync.
            NetObjAdder.AddUpdateContent(_nm, namePrj, 
                CollectionNames.EntityManager, _semDB);
            NetObjAdder.AddUpdateContent(_nm, namePrj, 
                CollectionNames.EntityManager, _scmDB);
            NetObjAdder.AddUpdateContent(_nm, namePrj, 
                CollectionNames.EntityManager, _ocmDB);
            NetObjAdder.AddUpdateContent(_nm, namePrj, 
                CollectionNames.PinMgr, _pms.Values);
            /////////////////////////
            // wirelist manager
            NetObjAdder.AddUpdateContent<EntityManager>(_nm, namePrj,
                CollectionNames.EntityManager, diagram.EntityMgr);
            NetObjAdder.AddUpdateContent<EntityManager>(_nm, namePrj, 
                CollectionNames.EntityManager, diagram.EntityConnMgr);
            NetObjAdder.AddUpdateContent<EntityManager>(_nm, namePrj, 
                CollectionNames.EntityManager, diagram.SchematicConnMgr);
            NetObjAdder.AddUpdateContent<EntityManager>(_nm, namePrj, 
                CollectionNames.EntityManager, diagram.UsageMgr);

            NetObjAdder.AddUpdateContent<CircuitSheet>(_nm, namePrj,
                CollectionNames.Project, diagram.Sheet);


            // Extra managers depend on the app: MECLEditor adds the unit request manager, and
            // WireList adds its report managers.
            if(_appId == Apps.MECLEditor.ToString())
            {
                // Add Unrequest Manger
                NetObjAdder.AddUpdateContent<EntityManager>(_nm, namePrj,
                CollectionNames.EntityManager, diagram.UnitRequestMgr);
            }
            if (_appId == Apps.WireList.ToString()){
                NetObjAdder.AddUpdateContent<ReportManager>(_nm, namePrj, 
                    CollectionNames.Report, diagram.WireListMgr);
                NetObjAdder.AddUpdateContent<ReportManager>(_nm, namePrj, 
                    CollectionNames.Report, diagram.ConnectorListMgr);
                NetObjAdder.AddUpdateContent<ReportManager>(_nm, namePrj, 
                    CollectionNames.Report, diagram.PartnumberListMgr);
                NetObjAdder.AddUpdateContent<ReportManager>(_nm, namePrj, 
                    CollectionNames.Report, diagram.OptionListMgr);
                NetObjAdder.AddUpdateReportFigureManagerContent(_nm, namePrj, 
                    CollectionNames.Report, diagram.SymbolListMgr);
            }
            /////////////////////////

            // container
            var container =
                _diagram.Presentor.FigureContainer
                    as ZenbeNex.BasicFigureContainer;
             // The figure container is saved under the diagram id, as a whole document: the
             // create message stores a drawing only in some modules, so an update alone could
             // find none to change.
             _nm.Queries.Add(NetQueryCreator.SaveSzDrawingDoc(
                namePrj, CollectionNames.Drawing,
                container, _diagram.Id, _appId));
            // The container's images are saved as a separate document in the binary images
            // collection.
            NetObjAdder.AddSaveSzImageDoc(_nm, namePrj, CollectionNames.BinaryImages, container);
            
            // add history
            // only when not presaved
            if(UpdateSavedHistory(_nm) == 0) {
                DesignDB insDesignDB = _diagram.CDocument.FromDB;
                NetObjAdder.AddUpdateContent(_nm, namePrj, 
                    CollectionNames.Project, insDesignDB);
            }
            return _nm;
        }

        /// <summary>
        /// Call this after a successful Create. It clears the undo history of the designs that
        /// ReuseObjNamesBeforeSaveDiagram recorded, and empties the per-diagram trackers that the
        /// sync read, so the next save starts from nothing.
        /// </summary>
        public void ClearAll() {
            // clear undo history
            var prj = _diagram.App;
            prj.ClearUndoHistory(_undoClearDesignIds.Keys);

            _diagram.RemovedEntities.Entities.Clear();
            _diagram.CreatedEntities.Entities.Clear();
            _diagram.ObjectEditNameMgr.Entities.Clear();
            _diagram.SharedPinNumberMgr.Entities.Clear();
            _diagram.RemovedSharedConductorEntityIds.Clear();
            _diagram.FirstCreationThenConvertSharedIds.Clear();

            _diagram.ActionManager.Clear();
            _diagram.EnforceSaveDirty = false;
            _diagram.EnableSaveDirty = false;
        }

        /// <summary>
        /// No reverse message is produced for a save.
        /// </summary>
        public NetMessage Reverse() {
            return null;
        }
        #region shared manager pair
        /// <summary>
        /// Adds the memory difference (connections minus entities) to the DB difference and
        /// requires the sum to be 0. For example, memory 5 vs 5 and DB 7 vs 6 gives 1, which fails;
        /// differences of +1 and -1 cancel and pass.
        /// </summary>
        public bool CanSyncShareManagers() {
            var diffCounts = _scmMemCpy.Entities.Count - _semMem.Entities.Count;
            var diffDBCounts = _scmDB.Entities.Count - _semDB.Entities.Count;
            int result = diffCounts + diffDBCounts;
            return result == 0;
        }
        // update tree view of shared connect
        public bool UpdateShareTree() {
            // no change : can save
            if (_prevSharedCounts == _scmMemCpy.Entities.Count)
                return false;
            // sync tree view
            var mac = new Action.UpdateTreeAction(_diagram,
                false, true, false);
            mac.Execute();
            return true;
        }
        #endregion
        #region history
        // 0 : not saved ever
        // 1 : need to update
        // -1 : fail
        private int UpdateSavedHistory(NetMessage nm){
            if (_diagram == null || _diagram.CDocument == null ||
                _diagram.CDocument.FromDB == null)
                return -1;

            var diaDB = _diagram.CDocument.FromDB;
            var histMgrId = diaDB.HistoryMgrId;
            var result = -1;
            var isNotInDBYet = true;

            HistoryManager histMgr = null;
            var nameSpaceKM = DatabaseNames.GetName(AccessConfiguration.Domain,
                _appId);
            if (string.IsNullOrEmpty(histMgrId)) {
                histMgrId = Generator.NewId();
                histMgr = new HistoryManager {Id = histMgrId};
                diaDB.HistoryMgrId = histMgrId;
                result = 0;
                isNotInDBYet = false;
            } else {
                histMgr = NetObjGetter.FindDocument<HistoryManager>(nameSpaceKM, 
                    CollectionNames.CacheDocFolder, histMgrId, null);
                result = 1;
                isNotInDBYet = true;
                if (histMgr == null) {
                    histMgr = new HistoryManager {Id = histMgrId};
                    isNotInDBYet = false;
                }
            }

            // set history info with id
            var userId = AccessConfiguration.User;
            // The user is read from the "auth" database. If it is missing, -1 is returned and no
            // history query is added, so Create also skips the DesignDB update.
            var user = NetObjGetter.FindDocument<SzUser>("auth", 
                CollectionNames.SzUser, userId, null);
            if (user == null) return -1;

            // Save time comes from the server, not the local clock.
            var serverTime = NetObjGetter.GetServerTime();
            histMgr.SetSaveTime(_diagram.Name, user, serverTime);

            // set last history for presentor
            _app.AppendHistoryTxt(histMgr.LastHistory);


            // add output
            if (!isNotInDBYet) {
                NetObjAdder.AddSaveSzDoc(nm, nameSpaceKM, 
                    CollectionNames.CacheDocFolder, histMgr, "HistoryManager", _project.Id);
            } else {
                // when exists
                NetObjAdder.AddUpdateContent(nm, nameSpaceKM, 
                    CollectionNames.CacheDocFolder, histMgr);
            }

            return result;
        }
        #endregion
        #region shared manager
        /// <summary>
        /// Order matters. Pin numbers are synced first, then names are freed in _ocmDB.
        /// MergeShareConns can then drop the pin managers of emptied entities, new shared entities
        /// are added, and names are confirmed last against the finished _semDB. Always returns
        /// true.
        /// </summary>
        private bool SyncShareManagers() {
            // process pin manager
            SyncPinNumbers();

            // delete from manger (ex. buse, unite, unit_ref) or not register yet(reuse)
            ReuseObjNamesBeforeSaveDiagram();

            // then sync the others.
            SyncSharedObjs();

            // synchronize out of management areas.
            ConfirmObjectNames();

            return true;
        }

        /// <summary>
        /// For each ShareUsedPinNumberEntity, a missing PinManager is created with NumOfPinCreated
        /// set to its flag count and SubType taken from GetSubType. Each flag then adds or removes
        /// its number. For example, flags {1:true, 2:false} add 1 and remove 2.
        /// </summary>
        private void SyncPinNumbers() {
            foreach (var ce in _diagram.SharedPinNumberMgr.Entities.Values) {
                var pns = ce as ShareUsedPinNumberEntity;
                if (pns == null) continue;

                // create pin manager if not exists
                PinManager pm;
                if (!_pms.ContainsKey(pns.Id)) {
                    var subType = GetSubType(pns.Id);
                    _pms.Add(ce.Id, new PinManager {
                        Id = pns.Id,
                        NumOfPinCreated = pns.FlagByNumbers.Count,
                        SubType = subType
                    });
                }
                pm = _pms[pns.Id];

                // reflect number status to pin manager
                foreach (var pr in pns.FlagByNumbers) {
                    var number = pr.Key;
                    var isNocreation = !pr.Value;
                    if (isNocreation)
                        pm.RmvPinNumber(number);
                    else
                        pm.AddPinNumber(number);
                }
            }
        }

        /// <summary>
        /// Looks first in the memory shared manager, then the DB shared manager, then the diagram's
        /// entity manager. It returns SubType only for a PinContainerEntity and -1 otherwise.
        /// </summary>
        private int GetSubType(string id) {
            // find entity first
            EntityPack ce = null;
            if (_semMem.Contains(id))
                ce = _semMem.Find<EntityPack>(id);

            if (ce == null && _semDB.Contains(id))
                ce = _semDB.Find<EntityPack>(id);

            // mark : object edit mgr doesn't have pn manangers.
            // object edit manager is independant with pn mgrs.
            // register it, then find it through diagram entities. 
            if(ce == null && _diagram.CDocument.EntityMgr.Contains(id))
                ce = _diagram.CDocument.EntityMgr.Find<EntityPack>(id);

            if (ce != null) {
                var containerEntity = ce as PinContainerEntity;
                if (containerEntity != null) 
                    return containerEntity.SubType;
            }

            return -1;
        }

        /// <summary>
        /// For each object name entry of this diagram, the same entity's entry is removed from
        /// other live designs that still count usages of it. Designs with undo or redo are recorded
        /// for ClearAll. Unused names are then freed from the creation infos, and the names held by
        /// removed entities are taken out of _ocmDB.
        /// </summary>
        private void ReuseObjNamesBeforeSaveDiagram() {
            var prj = _diagram.Project;

            var scmMem = prj.ShareConnMgrFromMemory;
            foreach (var ce in _diagram.ObjectEditNameMgr.Entities.Values) {
                var ob = ce as ObjectNameMgr;
                var entityId = ob.Id;

                // first, clear object edit name manager in using designs.
                // the removed entity of current design will be
                // remove objet edit mgr as others diagram have.
                if (scmMem.Contains(entityId)) {
                    var sc = scmMem.Find<ShareConn>(entityId);
                    foreach (var pr in sc.UsedSchemCountPerDesignMap) {
                        var schmId = pr.Key;
                        var sCount = pr.Value;
                        // not removed 
                        if(sCount > 0 && prj.ContainsLiveDesign(schmId) 
                            && !_diagram.Id.Equals(schmId)) {
                            var cd = prj.FindLiveDesign(schmId);
                            // Removing another design's name entry would make its undo steps
                            // stale, so that design's id is recorded for ClearAll.
                            if(cd.ActionManager.CanUndo || cd.ActionManager.CanRedo) {
                                if (!_undoClearDesignIds.ContainsKey(schmId))
                                    _undoClearDesignIds.Add(schmId, 0);
                            }
                            if (cd.ObjectEditNameMgr.Contains(entityId))
                                cd.ObjectEditNameMgr.Rmv(entityId);
                        }
                    }
                }

                // then, reuse entity first created only there are no usages.
                foreach (var on in ob.UnusedNames) {
                    // Types that have no creation info in _ocmDB have nothing to free and are
                    // skipped.
                    if (!_ocmDB.CreationInfos.ContainsKey(on.Type)) {
                        continue;
                    }
                    var cinfo = _ocmDB.CreationInfos[on.Type];

                    // clear cinfo
                    cinfo.RmvItem(on);
                }
            }

            // wire remove pin -> pin in removed entity left
            var removedEntities = _diagram.RemovedEntities.Convert<EntityPack>();
            var removeNameInfos = FindQueries.RemoveNameInfos(removedEntities);
            _ocmDB.RemoveNames(removeNameInfos);
        }

        private void SyncSharedObjs() {
            // 1) merge sc
            MergeShareConns();

            // 2) add share entity not exist yet
            AddSharedEntitiesNotExistDB();

            // 3) replace share entity
            ReplaceShareEntities();
        }
        #region merge sc
        /// <summary>
        /// For each snapshot connection, the entry is first repaired and then either marked for
        /// removal or merged into its DB counterpart. Marked ids are removed from the snapshot, the
        /// memory entity manager and both DB managers, along with this diagram's usage and
        /// connectivity. Marked pin containers also have their pin manager dropped and deleted from
        /// the database.
        /// </summary>
        private void MergeShareConns() {
            var removeEntity = new Dictionary<string, int>();
            var doMakeEmptyEntityInPm = new List<EntityPack>();
            // copy _scmMemCpy because of
            // ignoring undo/redo,
            // delete entity and then undo multiple times.
            foreach (var ce in _scmMemCpy.Entities.Values) {
                var scMemCpy = ce as ShareConn;
                if (scMemCpy == null) continue;
                // Computed before any removal, so it reflects the loaded DB manager.
                var isNotCreatedYet = !_scmDB.Contains(scMemCpy.Id);

                // remove current design and blank
                RepairMemShareConn(scMemCpy);

                // ignore empty usage and not created yet
                // sharing usage must be removed in shared manager
                if (scMemCpy.EmptyUsage &&(isNotCreatedYet || _useOnlyProjectThisUser)) {
                    var e = _semMem.Find<EntityPack>(scMemCpy.Id);
                    if (e != null)
                        doMakeEmptyEntityInPm.Add(e);

                    removeEntity.Add(scMemCpy.Id, 0);
                }
                // Pins with empty usage are removed even when already in the DB, but they are not
                // added to doMakeEmptyEntityInPm, so their pin manager stays.
                if(scMemCpy.EmptyUsage) {
                    var pin = _semMem.Find<PinEntity>(scMemCpy.Id);
                    if(pin!=null) {
                        if (!removeEntity.ContainsKey(scMemCpy.Id))
                            removeEntity.Add(scMemCpy.Id, 0);
                    }
                }

                // don't need to merge, as not exist in db
                if (isNotCreatedYet) continue;
                // ignore previous removed
                if (removeEntity.ContainsKey(scMemCpy.Id))
                    continue;

                // merge shared conn from db
                var scDB = _scmDB.Find<ShareConn>(scMemCpy.Id);
                MergeShareConn(scMemCpy, scDB);

                //  but if both are all empty, then remove later
                var bothEmpty = scMemCpy.EmptyUsage && scDB.EmptyUsage;
                // This cannot add a duplicate key, because ids already marked were skipped above.
                if (_useOnlyProjectThisUser & bothEmpty)
                    removeEntity.Add(scMemCpy.Id, 0);
            }


            var cdUsageMgr = _diagram.CDocument.UsageMgr;
            // Each marked id is removed from all four shared managers. If this diagram has a usage
            // for it, that usage's entity connection and schematic connections go too.
            foreach (var schmId in removeEntity.Keys) {
                _scmMemCpy.Rmv(schmId);
                _semMem.Rmv(schmId);
                _scmDB.Rmv(schmId);
                _semDB.Rmv(schmId);
                if (cdUsageMgr.Contains(schmId)) {
                    var usage = FindQueries.Usage(_diagram, schmId);
                    // When no usage is found, the usage entry is left in place.
                    if (usage == null) continue;
                    var entityConnId = usage.EntityConnectivityId;
                    _diagram.CDocument.EntityConnMgr.Rmv(entityConnId);
                    foreach (var schmConnId in usage.SchmIds) {
                        _diagram.CDocument.SchematicConnMgr.Rmv(schmConnId);
                    }

                    // remove usage
                    cdUsageMgr.Rmv(schmId);
                }
            }
            var dbNames = DatabaseNames.GetName(AccessConfiguration.Domain,
                _appId);
            // Only pin containers are handled: their pin manager is dropped from _pms so it isn't
            // updated, and a delete query goes into _nm.
            foreach (var ce in doMakeEmptyEntityInPm) {
                var pc = ce as IPinContainer;
                if (pc == null) continue;

                if (_pms.ContainsKey(ce.Id))
                    _pms.Remove(ce.Id);

                NetObjAdder.AddDeleteDoc(_nm, dbNames, CollectionNames.PinMgr, ce.Id);
            }

            // remove object creation info
            _diagram.Project.RmvNames(_ocmDB, doMakeEmptyEntityInPm);
        }

        /// <summary>
        /// Folds the unused counts of other designs into the used counts, then drops this diagram's
        /// unused entry from both the snapshot and the live memory connection. For example, used
        /// {A:3} and unused {A:2, B:1, D:4}, with D as this diagram, gives used {A:5, B:1} and
        /// unused {A:2, B:1}.
        /// </summary>
        private void RepairMemShareConn(ShareConn cpyMemSc) {
            var diaId = _diagram.Id;
            var unusedMap = cpyMemSc.UnusedSchemCountPerDesignMap;
            var removeMap = new Dictionary<string, int>();
            foreach (var pr in unusedMap) {
                var schmId = pr.Key;
                var count = pr.Value;
                if (!schmId.Equals(diaId)) {
                    removeMap.Add(schmId, count);
                }
            }
            foreach (var pr in removeMap) {
                if (!cpyMemSc.UsedSchemCountPerDesignMap.ContainsKey(pr.Key)) {
                    cpyMemSc.UsedSchemCountPerDesignMap.Add(pr.Key, pr.Value);
                } else {
                    var prevValue = cpyMemSc.UsedSchemCountPerDesignMap[pr.Key];
                    prevValue += pr.Value;
                    cpyMemSc.UsedSchemCountPerDesignMap[pr.Key] = prevValue;
                }
            }
            cpyMemSc.UnusedSchemCountPerDesignMap.Remove(diaId);
            if (_scmMem.Contains(cpyMemSc.Id)) {
                var memSc = _scmMem.Find<ShareConn>(cpyMemSc.Id);
                if (memSc != null)
                    memSc.UnusedSchemCountPerDesignMap.Remove(diaId);
            }
        }

        
        /// <summary>
        /// The DB connection takes this diagram's usage count from memory. Its conductor usage list
        /// becomes memory's items that contain this diagram plus the DB's items that don't, so
        /// other designs' entries in the DB are kept.
        /// </summary>
        private void MergeShareConn(
            ShareConn scMemCpy, 
            ShareConn scDB) {
            // replace usage
            var usageCount = scMemCpy.UsageCount(_diagram.Id);
            scDB.SetUsageCount(_diagram.Id, usageCount);

            // merge conductor usage flag
            List<ConductorConnUsageItem> resultItemList = new List<ConductorConnUsageItem>();
            var containItemList = scMemCpy.ContainsConductorUsages(_diagram.Id);
            var unContainItemList = scDB.UnContainsConductorUsages(_diagram.Id);
            resultItemList.AddRange(containItemList);
            resultItemList.AddRange(unContainItemList);
            scDB.ConductorConnUsageItems = resultItemList;
        }
        #endregion

        #region add shared entities
        /// <summary>
        /// Connections missing from the DB are copied, with the unused map cleared and the
        /// usage-removal calls applied for this diagram. Each is added only when its entity exists
        /// in the memory entity manager, so both DB managers gain matching pairs. Each new entity
        /// is registered in its creation info under this diagram's id if not already there.
        /// </summary>
        private void AddSharedEntitiesNotExistDB() {
            // put new entity create wire
            var scCreated = new List<ICircuitEntity>();
            var seCreatedOnPM = new List<ICircuitEntity>();
            foreach (var ce in _scmMemCpy.Entities.Values) {
                if (_scmDB.Contains(ce.Id))
                    continue;

                var sc = ce as ShareConn;
                // A new copy is made so the snapshot entry keeps its usages.
                var sccCpy = new ShareConn(sc);
                sccCpy.UnusedSchemCountPerDesignMap.Clear();
                sccCpy.RemoveAllSchmUsages(_diagram.Id);
                sccCpy.RemoveAllConductorUsages(_diagram.Id);
                var se = _semMem.Find<ICircuitEntity>(ce.Id);
                if (se != null) {
                    scCreated.Add(sccCpy);
                    seCreatedOnPM.Add(se);
                }
            }

            // insert object creation manager
            foreach (var ce in seCreatedOnPM) {
                var ec = ce as EntityPack;
                if (ec == null) continue;
                var ocm = _ocmDB.CreationInfo(ec);
                if (ocm == null) continue;
                if(!ocm.Contains(ec))
                    ocm.AddItem(_diagram.Id, ec);
            }

            // put into queries into db
            _scmDB.Adds(scCreated);
            _semDB.Adds(seCreatedOnPM);
        }
        #endregion

        #region replace shared entities
        // only update connected entities and not exists in db
        private void ReplaceShareEntities() {
            // Keys are copied first, so ReplaceShareEntity can change _semDB while the loop runs.
            var entityKeys = new List<string>(_semDB.Entities.Keys);
            foreach (var seId in entityKeys) {
                ReplaceShareEntity(seId);
            }
        }

        // entity been used must be replaced in db
        private void ReplaceShareEntity(string entityId) {
            var entityModified = _semMem.Contains(entityId) ?
                _project.ModifiedShareEntity(_diagram.Id, entityId) : false;
            if (!entityModified)
                return;

            // entity been used must be replaced in db
            if (!_diagram.CDocument.UsageMgr.Contains(entityId))
                return;

            var seMem =
                _semMem.Find<ICircuitEntity>(entityId);
            _semDB.Replace(seMem);
            _project.RmvModifiedShareEntity(_diagram.Id, entityId);
        }
        #endregion
        #endregion
        

        #region confirm object names
        /// <summary>
        /// Marks as saved the creation-info entries of this diagram's entities, and of shared
        /// entities that shared EntityConns point to in _semDB after this save's additions.
        /// </summary>
        private void ConfirmObjectNames()
        {
            foreach (var ce in _diagram.CDocument.EntityMgr.Entities.Values) {
                var e = ce as EntityPack;
                if (e == null) continue;

                ConfirmName(e);
            }

            // check entity connectivity for pin 
            foreach (var ce in _diagram.CDocument.EntityConnMgr.Entities.Values) {
                var ec = ce as EntityConn;
                if (ec == null) continue;

                if (!ec.Shared) continue;
                var entityId = ec.EntityId;

                var ce1 =
                    _semDB.Find<EntityPack>(entityId);
                if (ce1 == null) continue;

                ConfirmName(ce1);
            }
        }

        /// <summary>
        /// Looks up the creation info for the entity, then the list under its name, and marks the
        /// first entry whose id matches; a missing info or name does nothing.
        /// </summary>
        private void ConfirmName(EntityPack ce) {
            var ocm = _ocmDB.CreationInfo(ce);
            if (ocm == null) return;

            if (!ocm.Contains(ce.Name)) return;

            var ocis = ocm.NameToEntityInfoMap[ce.Name];
            foreach (var oci in ocis) {
                if (oci.Id.Equals(ce.Id)) {
                    oci.Saved = true;
                    break;
                }
            }
        }
        #endregion
    }
}
