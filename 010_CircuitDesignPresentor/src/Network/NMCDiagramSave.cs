/*
 * Builds the network message that saves an open circuit diagram, and first reconciles the
 * project's shared managers with the copies fetched from the server. The constructor snapshots the
 * in-memory shared connection manager. Create then fetches the server's shared entity, shared
 * connection, object creation and pin managers. It merges this diagram's shared usage, pin numbers
 * and object names into those fetched objects, and queues update and create queries for them along
 * with the diagram's own managers, drawing, images and save history. Delete queries raised during
 * the merge go into the same message. CanSyncShareManagers and UpdateShareTree read state that
 * Create sets, and ClearAll uses design ids that Create collects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NetDataPkg;
using NetDataAccess;
using NLog;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using MongoRepository;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Data;
using CommPackage;
using AccessConfigService;
using System.IO;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Implements INetMessageCreator: Create produces the save message and Reverse produces none.
    /// The memory snapshot and counts are taken once in the constructor, and the server managers
    /// once per Create.
    /// </summary>
    public class NMCDiagramSave : INetMessageCreator
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _diagram;
        private readonly IProject _project;

        /// <summary>
        /// _scmMem and _semMem are the project's live in-memory shared connection and shared entity
        /// managers. Shared entities are removed from _semMem directly during the merge, while
        /// connection usage is merged through the copy.
        /// </summary>
        private readonly EntityManager _scmMem;
        private readonly EntityManager _semMem;
        /// <summary>
        /// Holds copies of only the ShareConn entries of _scmMem, so merging can adjust and remove
        /// usage without touching the live ShareConn objects, except where RepairMemShareConn
        /// writes back.
        /// </summary>
        private EntityManager _scmMemCpy;

        /// <summary>
        /// Total entity count of _scmMem at construction. UpdateShareTree compares it with the
        /// copy's count after Create has removed unused shared connections.
        /// </summary>
        private readonly int _prevSharedCounts;

        /// <summary>
        /// When set, MergeShareConns also drops an unused shared connection that the server still
        /// has.
        /// </summary>
        private readonly bool _useOnlyProjectThisUser;
        /// <summary>
        /// When set, Create puts the queries from NMCDiagramBeforeClose at the front of the
        /// message.
        /// </summary>
        private readonly bool _closingTab;

        private readonly string _appID;

        private readonly List<string> _lckDiagramIds;

        /// <summary>
        /// Used as a set, and every value is 0. It holds ids of other live designs whose edit-name
        /// entry was removed while they had undo or redo steps, and ClearAll clears their undo
        /// history.
        /// </summary>
        private Dictionary<string, int> _undoClearDesignIds;

        // out ref
        private Dictionary<string, PinManager> _pms;
        /// <summary>
        /// Server copies fetched by Create. Every sync step reads or writes them, so they are null
        /// until Create has run.
        /// </summary>
        private EntityManager _scmDB;
        private EntityManager _semDB;
        private ObjectCreationManager _ocmDB;

        /// <summary>
        /// Created at the start of Create. It receives delete queries from MergeShareConns before
        /// the final update and create queries are appended.
        /// </summary>
        private NetMessage _nm;

        public NMCDiagramSave(IApp app, ICircuitDesign diagram, List<string> lckDiagramIds, bool useOnlyProjectThisUser, bool closingTab, string appid)
        {
            _app = app;
            _diagram = diagram;
            _project = diagram.Project;
            _scmMem = _diagram.Project.ShareConnMgrFromMemory;
            // The copy is taken at construction, so shared connections added to memory after this
            // point are not part of this save's merge.
            _scmMemCpy = CopyShareConnMgr(_scmMem);
            _semMem = _diagram.Project.ShareEntityMgrFromMemory;

            _lckDiagramIds = lckDiagramIds;

            _undoClearDesignIds = new Dictionary<string, int>();

            _pms = new Dictionary<string, PinManager>();

            _prevSharedCounts = _scmMem.Entities.Count;

            _useOnlyProjectThisUser = useOnlyProjectThisUser;
            _closingTab = closingTab;

            _appID = appid;
        }

        /// <summary>
        /// Builds a new manager holding a ShareConn copy-constructed from each ShareConn in scm.
        /// Entries of any other type are skipped, so the result can be smaller than scm.
        /// </summary>
        private EntityManager CopyShareConnMgr(EntityManager scm)
        {
            EntityManager ret = new EntityManager();
            foreach (ICircuitEntity e in scm.Entities.Values)
            {
                ShareConn sc = e as ShareConn;
                if (sc == null) continue;
                ShareConn cpy = new ShareConn(sc);
                ret.Add(cpy);
            }
            return ret;
        }
        // client
        public NetMessage Create()
        {
            // Must exist before SyncShareManagers runs, because MergeShareConns adds microdoc
            // delete queries to this message.
            _nm = new NetMessage(AccessConfigService.AccessConfiguration.User, _appID);

            Logger logger = _app.Logger;
            ProjectDB pdb = _diagram.Project.PDB;
            // Both shared managers come from one call keyed by the ids in ProjectDB. A null result
            // or a missing key aborts the save with null, so no partial message is returned.
            Dictionary<string, EntityManager> dd = NetObjGetter.FindDocuments<EntityManager>
                (Tables.Entity, new List<string>() { pdb.EntityMgrId, pdb.ShareConnMgrId }, _appID);

            if (dd == null)
            {
                if (logger != null) logger.Error("Has none project's entity mgr or shared conn mgr!");
                return null;
            }

            if (!dd.ContainsKey(pdb.EntityMgrId) || !dd.ContainsKey(pdb.ShareConnMgrId))
                return null;

            this._semDB = dd[pdb.EntityMgrId];
            this._scmDB = dd[pdb.ShareConnMgrId];

            this._ocmDB = NetObjGetter.FindOneDocument<ObjectCreationManager>(Tables.Entity, pdb.ObjectCreationMgrId, _appID);
            if (_ocmDB == null)
            {
                if (logger != null) logger.Error("Has none object creation mgr!");
                return null;
            }

            // Pin managers are fetched for each id in the diagram's shared pin number manager, and
            // ids missing from the result are created later in SyncPinNumbers. A null result
            // becomes an empty dictionary so the save continues.
            this._pms = NetObjGetter.FindDocuments<PinManager>(Tables.MicroDoc, _diagram.SharedPinNumberMgr.Entities.Keys, _appID);

            if (_pms == null)
            {
                _pms = new Dictionary<string, PinManager>();
                if (logger != null) logger.Error("Has none pin managers!");
            }

            // A failed count check is only logged, and the save still goes on to
            // SyncShareManagers.
            if (!CanSyncShareManagers())
            {
                if (logger != null) logger.Error("Can't synchronization of shared managers!");
            }
            // 도면에서 세마포를 release한다.
            if (_closingTab)
            {
                // Its queries are copied into _nm ahead of all others, and failure to build it
                // aborts the save.
                NMCDiagramBeforeClose ndc = new NMCDiagramBeforeClose(_diagram);
                NetMessage nm0 = ndc.Create();

                if (nm0 == null)
                {
                    if (logger != null) logger.Error("Fail to release lock!");
                    return null;
                }
                this._nm.Queries.AddRange(nm0.Queries);
            }

            // SyncShareManagers edits the fetched server managers in place, and the updates added
            // below use those edited objects.
            if (!SyncShareManagers()) return null;

            // 기존DB에 있는 도면 문서들의 ID를 가져온다.
            List<string> exiImgIds = NetObjGetter.ExistImageIds(_appID);

            if (exiImgIds == null)
            {
                exiImgIds = new List<string>();
                if (logger != null) logger.Error("Has none of image ids!");
            }

            // 공통 쿼리
            NetQuery uq = NetQuery.UpdateQuery();
            Design design = _diagram.CDocument;
            
            // lock셋팅.
            NetObjUtil.AddLocks(_lckDiagramIds, _nm, _appID);

            // One update query gathers the three shared managers, the pin managers, and the
            // diagram's own managers and sheet.
            NetObjAdder.AddUpdate<EntityManager>(_semDB, Tables.Entity, uq);
            NetObjAdder.AddUpdate<EntityManager>(_scmDB, Tables.Entity, uq);
            NetObjAdder.AddUpdate<ObjectCreationManager>(_ocmDB, Tables.Entity, uq);
            NetObjAdder.AddUpdates<PinManager>(_pms.Values, Tables.MicroDoc, uq);
            NetObjAdder.AddUpdate<EntityManager>(design.EntityMgr, Tables.Entity, uq);
            NetObjAdder.AddUpdate<EntityManager>(design.EntityConnMgr, Tables.Entity, uq);
            NetObjAdder.AddUpdate<EntityManager>(design.SchematicConnMgr, Tables.Entity, uq);
            NetObjAdder.AddUpdate<EntityManager>(design.UsageMgr, Tables.Entity, uq);
            NetObjAdder.AddUpdate<CircuitSheet>(design.Sheet, Tables.Design, uq);

            // Extra managers are written only for the Harness and Report application ids. Any
            // other id saves just the common set.
            if (_appID == Apps.Harness.ToString())
            {
                NetObjAdder.AddUpdate<EntityManager>(design.UnitRequestMgr, Tables.Entity, uq);
            }
            if (_appID == Apps.Report.ToString())
            {
                NetObjAdder.AddUpdate<ReportManager>(design.WireListMgr, Tables.Report, uq);
                NetObjAdder.AddUpdate<ReportManager>(design.ConnectorListMgr, Tables.Report, uq);
                NetObjAdder.AddUpdate<ReportManager>(design.PartnumberListMgr, Tables.Report, uq);
                NetObjAdder.AddUpdate<ReportManager>(design.OptionListMgr, Tables.Report, uq);
                NetObjAdder.AddUpdateReportFigureMgr(design.SymbolListMgr, uq);
            }
            BasicFigureContainer bfc = _diagram.Presentor.FigureContainer as BasicFigureContainer;
            
            NetObjAdder.AddUpdateDrawingDoc(bfc, _diagram.Id, uq);

            NetQuery cq = NetQuery.CreateQuery();

            // Image documents go to a separate create query, with the ids already on the server
            // passed along.
            NetObjAdder.AddImageDoc(bfc, exiImgIds, cq);

            // History도 기존공유폴더 등록되어 있지 않으면 microdoc에 저장한다. 그외는 업데이트 한다.
            if (this.UpdateSavedHistory(cq, uq) == 0)
            {
                DesignDB rt = _diagram.CDocument.FromDB;
                NetObjAdder.AddUpdate<DesignDB>(rt, Tables.Design, uq);
            }

            // The update query is added to the message before the create query.
            _nm.Queries.Add(uq);
            _nm.Queries.Add(cq);

           return _nm;
        }

        /// <summary>
        /// Resets the diagram's change tracking. It clears the undo history of the designs
        /// collected in _undoClearDesignIds, empties the removed, created, edit-name and shared pin
        /// number managers and both shared id lists, clears the action manager, and lowers both
        /// save-dirty flags. Before Create has run the id set is empty, so only this diagram is
        /// reset.
        /// </summary>
        public void ClearAll()
        {
            IApp app = _diagram.App;
            app.ClearUndoHistory(_undoClearDesignIds.Keys);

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
        /// Returns null, so no reversing message exists for a save.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }

        /// <summary>
        /// Compares shared connections with shared entities, in memory and on the server, by
        /// summing the two differences. Memory with 5 connections and 5 entities plus a server with
        /// 4 and 3 gives 0 + 1 = 1, which fails. Differences of -1 and +1 sum to 0 and pass. Needs
        /// the server managers from Create.
        /// </summary>
        public bool CanSyncShareManagers()
        {
            int memCount = _scmMemCpy.Entities.Count - _semMem.Entities.Count;
            int dbCount = _scmDB.Entities.Count - _semDB.Entities.Count;
            int counts = memCount + dbCount;
            return counts == 0;
        }

        /// <summary>
        /// Runs a tree update when the count taken at construction differs from the copy's count
        /// after merging. For example, 10 at construction with 2 connections removed leaves 8, so
        /// the action runs and true is returned.
        /// </summary>
        public bool UpdateShareTree()
        {
            if (_prevSharedCounts != _scmMemCpy.Entities.Count)
            {
                UpdateTreeAction uta = new UpdateTreeAction(_diagram, false, true, false);
                uta.Execute();
                return true;
            }
            return false;
        }
                
        /// <summary>
        /// Adds a save-time entry to the diagram's history manager and queues it. Returns -1 when
        /// the diagram, its document, FromDB or the user is missing. Returns 0 when a new history
        /// id was generated, and 1 when an id already existed.
        /// </summary>
        private int UpdateSavedHistory(NetQuery cq, NetQuery uq)
        {
            if (_diagram == null) return -1;
            if (_diagram.CDocument == null) return -1;
            if (_diagram.CDocument.FromDB == null) return -1;

            DesignDB rt = _diagram.CDocument.FromDB;
            string historyId = rt.HistoryMgrId;
            HistoryManager hm = null;
            int ret = -1;
            bool none = true;
            // With no id yet, a new manager is created and its id is written onto FromDB, which is
            // why Create then updates the DesignDB.
            if (string.IsNullOrEmpty(historyId))
            {
                historyId = Generator.NewId();
                hm = new HistoryManager() { Id = historyId };
                rt.HistoryMgrId = historyId;
                ret = 0; none = false;
            }
            else
            { // microdoc이라서 서버DB에 없을 수 있다.
                hm = NetObjGetter.FindOneDocument<HistoryManager>(Tables.MicroDoc, historyId, _appID);
                // none stays true only when the server returned the record, which selects an
                // update instead of a create below.
                ret = 1; none = true;
                if (hm == null)
                {
                    hm = new HistoryManager() { Id = historyId };
                    none = false;
                }
            }

            // Without the user, no save time is recorded and no history query is added.
            SzUser user = NetObjGetter.GetSzInfoAsUserAuth<SzUser>(Tables.System, AccessConfiguration.User, "");

            if (user == null) return -1;

            string time = NetObjGetter.GetTime();
            // The save time is recorded under the diagram name, and the resulting last entry is
            // appended to the app's history text.
            hm.SetSaveTime(_diagram.Name, user, time);
            _app.AppendHistoryTxt(hm.LastHistory);

            // none is false when the manager was built here, so it is created as a new microdoc
            // under the project; otherwise the fetched one is updated.
            if (!none)
            {
                NetObjAdder.AddCreateMicroDoc<HistoryManager>(hm, "HistoryManager", _project.Id, cq);
            }
            else
            {
                NetObjAdder.AddUpdate<HistoryManager>(hm, Tables.MicroDoc, uq);
            }
            return ret;
        }

        /// <summary>
        /// Order matters: pin numbers and name reuse adjust the fetched managers first,
        /// SyncSharedObjs then removes, adds and replaces shared entries, and ConfirmObjectNames
        /// runs last so that shared entities just added to _semDB are confirmed too. Always returns
        /// true.
        /// </summary>
        private bool SyncShareManagers()
        {
            SyncPinNumbers();
            ReuseObjNamesBeforeSaveDiagram();
            SyncSharedObjs();
            ConfirmObjectNames();
            return true;
        }
        
        /// <summary>
        /// Copies the diagram's used and free pin flags into the server pin managers, creating any
        /// manager the server lacks.
        /// </summary>
        private void SyncPinNumbers()
        {
            foreach (ICircuitEntity e in _diagram.SharedPinNumberMgr.Entities.Values)
            {
                ShareUsedPinNumberEntity supe = e as ShareUsedPinNumberEntity;
                if (supe == null) continue;

                if (!_pms.ContainsKey(supe.Id))
                {
                    // A missing pin manager starts with NumOfPinCreated equal to the number of
                    // flags and the sub type looked up from the entity.
                    int subType = GetSubType(supe.Id);
                    _pms.Add(e.Id, new PinManager() { Id = supe.Id, NumOfPinCreated = supe.FlagByNumbers.Count, SubType = subType });
                }
                PinManager pm = _pms[supe.Id];

                // Each flag is applied to the server copy: true adds the pin number and false
                // removes it. For example, flags {1: true, 2: false} add pin 1 and remove pin 2.
                foreach (KeyValuePair<int, bool> kv in supe.FlagByNumbers)
                {
                    int pinNum = kv.Key;
                    bool free = !kv.Value;
                    if (free) pm.RmvPinNumber(pinNum);
                    else pm.AddPinNumber(pinNum);
                }
            }
        }

        /// <summary>
        /// Searches memory shared entities, then server shared entities, then the diagram's own
        /// entity manager, and stops at the first EntityPack found. Returns its SubType if it is a
        /// PinContainerEntity, otherwise -1, which is also the result when the id is found nowhere.
        /// </summary>
        private int GetSubType(string id)
        {
            EntityPack ce = null;
            if (_semMem.Contains(id))
                ce = _semMem.Find<EntityPack>(id);
            if (ce == null && _semDB.Contains(id))
                ce = _semDB.Find<EntityPack>(id);
            if (ce == null && _diagram.CDocument.EntityMgr.Contains(id))
                ce = _diagram.CDocument.EntityMgr.Find<EntityPack>(id);

            if (ce != null)
            {
                PinContainerEntity pce = ce as PinContainerEntity;
                if (pce != null)
                    return pce.SubType;
            }
            return -1;
        }

        private void ReuseObjNamesBeforeSaveDiagram()
        {
            IProject prj = _diagram.Project;
            EntityManager scm = prj.ShareConnMgrFromMemory;

            // edit이름들 중, Usage정보 일치되면 DB 편집이름 예약 삭제, 도면 편집이름들에서도 정보 뒤져서 일치사항 삭제, 사용된 이름 정보 삭제
            foreach (ICircuitEntity e in _diagram.ObjectEditNameMgr.Entities.Values)
            {
                // Every entry of ObjectEditNameMgr is expected to be an ObjectNameMgr, since
                // onm.Id is read without a null check.
                ObjectNameMgr onm = e as ObjectNameMgr;
                string id = onm.Id;

                // Uses the live memory connection manager, not the copy, to find which other
                // designs use the shared object.
                if (scm.Contains(id))
                {
                    ShareConn sc = scm.Find<ShareConn>(id);
                    foreach (KeyValuePair<string, int> kv in sc.UsedSchemCountPerDesignMap)
                    {
                        string designId = kv.Key;
                        int schmCount = kv.Value;

                        // Only other open designs with a positive schematic count are touched.
                        // Their edit-name entry for this id is removed, and if they have undo or
                        // redo steps they are recorded for ClearAll.
                        if (schmCount > 0 && prj.ContainsLiveDesign(designId) && !_diagram.Id.Equals(designId))
                        {
                            ICircuitDesign cd = prj.FindLiveDesign(designId);
                            if (cd.ActionManager.CanUndo || cd.ActionManager.CanRedo)
                            {
                                if (!_undoClearDesignIds.ContainsKey(designId)) _undoClearDesignIds.Add(designId, 0);
                            }
                            if (cd.ObjectEditNameMgr.Contains(id)) cd.ObjectEditNameMgr.Rmv(id);
                        }
                    }
                }
                // 이름 재사용하는 부분
                foreach (ObjectName on in onm.UnusedNames)
                {
                    // Unused names of a type with no creation info on the server are skipped.
                    if (!_ocmDB.CreationInfos.ContainsKey(on.Type)) continue;

                    ObjectCreationInfo oci = _ocmDB.CreationInfos[on.Type];
                    oci.RmvItem(on);
                }
            }
            // Names of entities removed from the diagram are also released from the server
            // creation manager.
            List<EntityPack> rEntities = _diagram.RemovedEntities.Convert<EntityPack>();

            List<RemoveNameInfo> removedNameInfos = FindQueries.RemoveNameInfos(rEntities);
            _ocmDB.RemoveNames(removedNameInfos);
        }

        /// <summary>
        /// Merge runs before add, so connections removed by MergeShareConns are no longer in the
        /// copy and are not added. Replace runs last over the server entity set, which now includes
        /// the additions.
        /// </summary>
        private void SyncSharedObjs()
        {
            MergeShareConns();
            AddSharedEntitiesNotExistDB();
            ReplaceShareEntities();
        }

        /// <summary>
        /// Decides which shared connections to drop and merges the rest into the server copies. For
        /// example, a copied connection X with empty usage and no server record leaves _scmMemCpy,
        /// _semMem, _scmDB and _semDB. If _semMem held an EntityPack X implementing IPinContainer,
        /// its pin manager is dropped and a delete query is added.
        /// </summary>
        private void MergeShareConns()
        {
            Dictionary<string, int> removeSharedEntityIds = new Dictionary<string, int>();
            List<EntityPack> removeEntitiesList = new List<EntityPack>();

            foreach (ICircuitEntity e in _scmMemCpy.Entities.Values)
            {
                ShareConn mscCpy = e as ShareConn;
                if (mscCpy == null) continue;
                
                // True when the server has no record of this shared connection.
                bool none = !_scmDB.Contains(mscCpy.Id);

                // Usage counts are repaired before EmptyUsage is read below.
                RepairMemShareConn(mscCpy);

                // An unused connection is removed when it is new to the server or only this user
                // uses the project. Its memory EntityPack, if any, is queued for deletion.
                if (mscCpy.EmptyUsage && (none || _useOnlyProjectThisUser))
                {
                    EntityPack sem = _semMem.Find<EntityPack>(mscCpy.Id);
                    if (sem != null) removeEntitiesList.Add(sem);
                    removeSharedEntityIds.Add(mscCpy.Id, 0);
                }
                // An unused connection whose memory entity is a PinEntity is removed regardless of
                // the server or user flag, but is not queued for deletion.
                if (mscCpy.EmptyUsage)
                {
                    PinEntity sem = _semMem.Find<PinEntity>(mscCpy.Id);
                    if (sem != null)
                    {
                        if (!removeSharedEntityIds.ContainsKey(mscCpy.Id)) removeSharedEntityIds.Add(mscCpy.Id, 0);
                    }
                }

                // New connections are left for AddSharedEntitiesNotExistDB, and removed ones need
                // no merge.
                if (none) continue;

                if (removeSharedEntityIds.ContainsKey(mscCpy.Id)) continue;

                ShareConn scDB = _scmDB.Find<ShareConn>(mscCpy.Id);
                MergeShareConn(mscCpy, scDB);

                // After merging, a connection unused in both copies is removed when only this user
                // uses the project.
                bool remove = mscCpy.EmptyUsage && scDB.EmptyUsage;
                if (_useOnlyProjectThisUser && remove) removeSharedEntityIds.Add(mscCpy.Id, 0);
            }

            EntityManager usageMgr = _diagram.CDocument.UsageMgr;
            // Each removed id leaves all four managers. If this diagram uses it, its entity
            // connectivity, schematic connections and usage are dropped too; when no Usage is
            // found, the id stays in usageMgr.
            foreach (string deleteId in removeSharedEntityIds.Keys)
            {
                _scmMemCpy.Rmv(deleteId);
                _semMem.Rmv(deleteId);
                _scmDB.Rmv(deleteId);
                _semDB.Rmv(deleteId);
                if (usageMgr.Contains(deleteId))
                {
                    Usage u = FindQueries.Usage(_diagram, deleteId);
                    if (u == null) continue;
                    string ecId = u.EntityConnectivityId;
                    _diagram.CDocument.EntityConnMgr.Rmv(ecId);
                    foreach (string scId in u.SchmIds)
                    {
                        _diagram.CDocument.SchematicConnMgr.Rmv(scId);
                    }
                    usageMgr.Rmv(deleteId);
                }
            }
            // Only queued pin containers lose their pin manager and get a delete query. Dropping
            // the pin manager keeps Create from writing it back afterwards.
            foreach (EntityPack ce in removeEntitiesList)
            {
                IPinContainer ipc = ce as IPinContainer;
                if (ipc == null) continue;

                if (_pms.ContainsKey(ce.Id)) _pms.Remove(ce.Id);
                NetObjAdder.AddDeleteMicroDoc(ce.Id, _nm);
            }
            // Names of all queued entities are released in the server creation manager.
            _diagram.Project.RmvNames(_ocmDB, removeEntitiesList);
        }
        /// <summary>
        /// Folds unused schematic counts recorded for other designs into the copy's used counts,
        /// then drops this diagram's unused entry from the copy and from the live ShareConn. For
        /// diagram D with unused {D: 2, E: 3} and used {E: 1}, used becomes {E: 4} and unused
        /// becomes {E: 3}.
        /// </summary>
        private void RepairMemShareConn(ShareConn cpyMemSc)
        {
            string diagramId = _diagram.Id;
            Dictionary<string, int> unusedCounts = cpyMemSc.UnusedSchemCountPerDesignMap;
            Dictionary<string, int> removedCounts = new Dictionary<string, int>();
            foreach(KeyValuePair<string, int> kv in unusedCounts)
            {
                string key = kv.Key;
                int value = kv.Value;

                if (!key.Equals(diagramId))
                {
                    removedCounts.Add(key, value);
                }
            }
            foreach(KeyValuePair<string, int> kv in removedCounts)
            {
                if (!cpyMemSc.UsedSchemCountPerDesignMap.ContainsKey(kv.Key))
                {
                    cpyMemSc.UsedSchemCountPerDesignMap.Add(kv.Key, kv.Value);
                }
                else
                {
                    int val = cpyMemSc.UsedSchemCountPerDesignMap[kv.Key];
                    val += kv.Value;
                    cpyMemSc.UsedSchemCountPerDesignMap[kv.Key] = val;
                }
            }
            cpyMemSc.UnusedSchemCountPerDesignMap.Remove(diagramId);

            if (_scmMem.Contains(cpyMemSc.Id))
            {
                ShareConn memSc = _scmMem.Find<ShareConn>(cpyMemSc.Id);
                if (memSc != null) memSc.UnusedSchemCountPerDesignMap.Remove(diagramId);
            }
        }

        /// <summary>
        /// Writes this diagram's part of the memory copy into the server record. The usage count
        /// for this diagram is set to the copy's count. The conductor usage list is rebuilt from
        /// the copy's items for this diagram plus the server's items not for this diagram, so
        /// memory's items replace the server's for this diagram.
        /// </summary>
        private void MergeShareConn(ShareConn scMemCpy, ShareConn scDB)
        {
            int useCount = scMemCpy.UsageCount(_diagram.Id);

            scDB.SetUsageCount(_diagram.Id, useCount);

            // ContainsUsage가 true, scDB에서는 false
            List<ConductorConnUsageItem> ucuis = new List<ConductorConnUsageItem>();
            IEnumerable<ConductorConnUsageItem> scMemCpyContains = scMemCpy.ContainsConductorUsages(_diagram.Id);
            IEnumerable<ConductorConnUsageItem> scDBNotContains = scDB.UnContainsConductorUsages(_diagram.Id);

            ucuis.AddRange(scMemCpyContains);
            ucuis.AddRange(scDBNotContains);

            scDB.ConductorConnUsageItems = ucuis;            
        }

        /// <summary>
        /// Adds shared connections that exist in memory but not on the server. Each one is copied
        /// with its unused counts cleared and this diagram's schematic and conductor usages
        /// removed, and is added only when _semMem holds the matching entity. Such entities are
        /// also registered under this diagram in the server creation manager when not already
        /// present.
        /// </summary>
        private void AddSharedEntitiesNotExistDB()
        {
            List<ICircuitEntity> scNewAndUses = new List<ICircuitEntity>();
            List<ICircuitEntity> seNewAndUses = new List<ICircuitEntity>();

            foreach (ICircuitEntity e in _scmMemCpy.Entities.Values)
            {
                if (_scmDB.Contains(e.Id)) continue;

                ShareConn mc = e as ShareConn;
                // Every entry of _scmMemCpy is a ShareConn, since CopyShareConnMgr adds nothing
                // else, so this cast does not yield null.
                ShareConn sc = new ShareConn(mc);
                sc.UnusedSchemCountPerDesignMap.Clear();
                sc.RemoveAllSchmUsages(_diagram.Id);
                sc.RemoveAllConductorUsages(_diagram.Id);
                ICircuitEntity se = _semMem.Find<ICircuitEntity>(e.Id); // 할 수 없이 _semMem에서 찾음.
                if (se != null)
                {
                    scNewAndUses.Add(sc);
                    seNewAndUses.Add(se);
                }
            }
            foreach(ICircuitEntity e in seNewAndUses)
            {
                EntityPack ce = e as EntityPack;
                if (ce == null) continue;

                ObjectCreationInfo oci = _ocmDB.CreationInfo(ce);

                if(oci == null)
                {
                    // Conductor/Group이나 BezierPoly는 넘어가 준다. 
                    continue;
                }
                if (!oci.Contains(ce)) oci.AddItem(_diagram.Id, ce);
            }
            // Connections and entities are added in matching pairs, only for those whose shared
            // entity was found.
            _scmDB.Adds(scNewAndUses);
            _semDB.Adds(seNewAndUses);
        }

        private void ReplaceShareEntities()
        {
            // The keys are copied first so the loop does not enumerate _semDB.Entities while
            // Replace writes into _semDB.
            List<string> entityIds = new List<string>(_semDB.Entities.Keys);
            foreach(string entityId in entityIds)
            {
                ReplaceShareEntity(entityId);
            }
        }

        /// <summary>
        /// Replaces the server copy with memory's only when the entity is in memory, the project
        /// marks it as modified by this diagram, and this diagram uses it. The mark is then
        /// cleared, so entities modified but not used here stay marked.
        /// </summary>
        private void ReplaceShareEntity(string entityId)
        {
            if (_semMem.Contains(entityId) &&
                            _project.ModifiedShareEntity(_diagram.Id, entityId) &&
                            _diagram.CDocument.UsageMgr.Contains(entityId))
            {
                ICircuitEntity se = _semMem.Find<ICircuitEntity>(entityId);

                _semDB.Replace(se);

                _project.RmvModifiedShareEntity(_diagram.Id, entityId);
            }
        }
        /// <summary>
        /// Marks names as saved for every EntityPack in the diagram and for each shared entity that
        /// a shared EntityConn points at. The latter are looked up in _semDB, so entities added
        /// earlier in this save are included and ids missing there are skipped.
        /// </summary>
        private void ConfirmObjectNames()
        {
            foreach (ICircuitEntity e in _diagram.CDocument.EntityMgr.Entities.Values)
            {
                ICircuitEntity ice = e as ICircuitEntity;
                EntityPack ce = ice as EntityPack;
                if (ce == null) continue;

                ConfirmName(ce);
            }
            // figure이 아닌 connector, partnumber, option
            foreach (ICircuitEntity e in _diagram.CDocument.EntityConnMgr.Entities.Values)
            {
                ICircuitEntity ice = e as ICircuitEntity;
                EntityConn entityConn = ice as EntityConn;
                if (entityConn == null) continue;

                // Non-shared connections are not confirmed here.
                if (!entityConn.Shared) continue;

                string entId = entityConn.EntityId;

                EntityPack ent = _semDB.Find<EntityPack>(entId);
                if (ent == null) continue;

                ConfirmName(ent);
            }
        }

        /// <summary>
        /// Looks up the name's link list in the entity's creation info and sets Saved on the first
        /// link whose Id equals the entity's. Entities with no creation info or an unregistered
        /// name are left unchanged.
        /// </summary>
        private void ConfirmName(EntityPack ce)
        {
            ObjectCreationInfo oci = _ocmDB.CreationInfo(ce);
            if (oci == null) return;
            if (!oci.Contains(ce.Name)) return;
            List<NameLinkInfo> nlis = oci.NameToEntityInfoMap[ce.Name];
            foreach (NameLinkInfo nli in nlis)
            {
                if (nli.Id.Equals(ce.Id))
                {
                    nli.Saved = true;
                    break;
                }
            }
        }
    }
}
