/*
 * Builds the network message that saves shared design state when one diagram is closed. Create
 * first loads the stored entity, share-connection, object-creation and pin managers and the
 * open-diagram list, and returns null if any of them is missing. GetUnusedShareEntities then
 * updates the in-memory share connections for this diagram and collects the shared entities no
 * diagram uses any more. That list feeds the name clean-up, the pin-number sync and the
 * pin-manager deletions. Each of these steps adds its own query to a single message, and that
 * message ends by releasing this diagram's lock.
 */
using NetDataPkg;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramSyncBeforeClose : INetMessageCreator
    {
        /// <summary>
        /// Diagram being closed; its Id is removed from the open list and its lock is released.
        /// </summary>
        private readonly CircuitDesignPackage.Document.ICircuitDesign _diagram;
        /// <summary>
        /// Diagram ids to lock. Create removes from this list the ids that already have lock
        /// documents, so the caller's list is changed.
        /// </summary>
        private readonly List<string> _lckDiagramIds;

        public NMCDiagramSyncBeforeClose(CircuitDesignPackage.Document.ICircuitDesign diagram, List<string> lckDiagramIds)
        {
            _diagram = diagram;
            _lckDiagramIds = lckDiagramIds;
        }

        public NetDataAccess.NetMessage Create()
        {
            // Every lookup below comes before any message is built, so a missing document makes
            // Create return null with nothing queued.
            CircuitDesignPackage.Document.ProjectDB projectDB = _diagram.Project.PDB;

            string appId = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);

            CircuitDesignPackage.Document.EntityManager scmDB = NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(
                dbName, CollectionNames.EntityManager, projectDB.ShareConnMgrId);
            if (scmDB == null) return null;

            CircuitDesignPackage.Document.EntityManager emDB = NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(
                dbName, CollectionNames.EntityManager, _diagram.CDocument.FromDB.EntityMgrId);
            if (emDB == null) return null;

            CircuitDesignPackage.Document.ObjectCreationManager ocmDB = NetObjGetter.FindDocument<CircuitDesignPackage.Document.ObjectCreationManager>(
                dbName, CollectionNames.EntityManager, projectDB.ObjectCreationMgrId);
            if (ocmDB == null) return null;

            // The project metadata is cast to CircuitDocument only to read its Id, which keys the
            // open-diagram list.
            OpenDiagramList odl = NetObjGetter.GetOpenDiagramList(((CircuitDesignPackage.Document.CircuitDocument)projectDB).Id, appId);
            if (odl == null) return null;

            // Pin managers are fetched by the same ids that key the diagram's shared pin-number
            // records, which lets SyncPinNumbers pair them by id.
            List<string> pmIds = new List<string>(_diagram.SharedPinNumberMgr.Entities.Keys);
            Dictionary<string, CircuitDesignPackage.Manager.PinManager> pmDBs = NetObjGetter.FindDocuments<CircuitDesignPackage.Manager.PinManager>(
                dbName, CollectionNames.PinMgr, pmIds);
            if (pmDBs == null) return null;

            // This call changes the in-memory share connections before any lock is checked, so it
            // runs even if Create later returns a message that is never sent.
            List<CircuitDesignPackage.Entity.EntityPack> unusedShareEntities = GetUnusedShareEntities(scmDB);

            NetDataAccess.NetMessage nm = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);

            // Only ids with no stored lock document are passed to AddLocks. For example, from ids
            // {A, B} with a lock already stored for A, only B is locked.
            if (_lckDiagramIds.Count != 0)
            {
                Dictionary<string, NetDataAccess.SzLock> lcks = NetObjGetter.FindDocuments<NetDataAccess.SzLock>(
                    "auth", CollectionNames.SzLock, _lckDiagramIds);

                foreach (var kvp in lcks) { _lckDiagramIds.Remove(kvp.Value.Id); }
                NetObjUtil.AddLocks(nm, _lckDiagramIds, appId);
            }

            // The saved list no longer contains this diagram. Other entries in the list are kept
            // as loaded.
            odl.DiagramIDs.Remove(_diagram.Id);
            NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.OpenDiagramList, odl);

            // The object-creation manager is queued for update only when name clean-up reports
            // that it changed.
            if (ClearNamesBeforeCloseDiagram(unusedShareEntities, emDB, ocmDB))
                NetObjAdder.AddUpdateContent(nm, dbName, CollectionNames.EntityManager, ocmDB);

            if (SyncPinNumbers(unusedShareEntities, pmDBs))
                NetObjAdder.AddUpdateContent(nm, dbName, CollectionNames.PinMgr, pmDBs.Values);


            // The return value is ignored; the method always returns true.
            AddDeletionQueriesUnusedPinManagers(nm, dbName, unusedShareEntities);

            // Releasing the lock is queued last, after every save, update and delete for this
            // diagram.
            List<string> lckIds = new List<string>() { _diagram.Id };
            NetObjUtil.AddReleaseLocks(nm, lckIds);

            return nm;
        }
        /// <summary>
        /// Returns null; there is no undo message for this close.
        /// </summary>
        public NetDataAccess.NetMessage Reverse()
        {
            return null;
        }
        /// <summary>
        /// Walks every ShareConn in the in-memory share-connection manager and skips other entity
        /// types. A connection missing from the stored manager loses this diagram's usage, and if
        /// no usage is left, its matching entity from the in-memory shared-entity manager is
        /// returned. A connection that is still stored takes this diagram's usage count from the
        /// stored copy, so memory matches the database.
        /// </summary>
        private List<CircuitDesignPackage.Entity.EntityPack> GetUnusedShareEntities(CircuitDesignPackage.Document.EntityManager scmDB)
        {
            CircuitDesignPackage.Document.EntityManager scm = _diagram.Project.ShareConnMgrFromMemory;
            CircuitDesignPackage.Document.EntityManager sem = _diagram.Project.ShareEntityMgrFromMemory;
            List<CircuitDesignPackage.Entity.EntityPack> unusedShareEntities = new List<CircuitDesignPackage.Entity.EntityPack>();

            string dgrmId = _diagram.Id;
            foreach (var entity in scm.Entities.Values)
            {
                CircuitDesignPackage.Connectivity.ShareConn otherSE = entity as CircuitDesignPackage.Connectivity.ShareConn;
                if (otherSE == null) continue;

                // Clears this diagram's per-design unused count for every share connection,
                // whichever branch follows.
                otherSE.UnusedSchemCountPerDesignMap.Remove(dgrmId);

                if (!scmDB.Contains(entity.Id))
                {
                    otherSE.RemoveSchmUsage(dgrmId);
                    if (otherSE.EmptyUsage)
                    {
                        CircuitDesignPackage.Entity.EntityPack sxi = sem.Find<CircuitDesignPackage.Entity.EntityPack>(entity.Id);
                        // An entity with no usage is left out when the shared-entity manager has
                        // no EntityPack under that id.
                        if (sxi != null) unusedShareEntities.Add(sxi);
                    }
                }
                else
                {
                    CircuitDesignPackage.Connectivity.ShareConn fromDBShareConn = scmDB.Find<CircuitDesignPackage.Connectivity.ShareConn>(entity.Id);

                    int usageCount = fromDBShareConn.UsageCount(dgrmId);
                    otherSE.SetUsageCount(dgrmId, usageCount);
                }
            }

            return unusedShareEntities;
        }
        /// <summary>
        /// Frees the names reserved in the object-creation manager by entities this diagram
        /// created, removed or renamed, and by unused shared entities. Returns true when ocm may
        /// have changed, so that Create queues its update.
        /// </summary>
        private bool ClearNamesBeforeCloseDiagram(
            List<CircuitDesignPackage.Entity.EntityPack> unusedShareEntities,
            CircuitDesignPackage.Document.EntityManager diagramEM,
            CircuitDesignPackage.Document.ObjectCreationManager ocm)
        {
            int totalCount = unusedShareEntities.Count + _diagram.RemovedEntities.Count + _diagram.CreatedEntities.Count + _diagram.ObjectEditNameMgr.Count;
            // A cheap first exit when there is nothing at all to free.
            if (totalCount == 0) return false;

            List<CircuitDesignPackage.Entity.EntityPack> newObjsToFree = new List<CircuitDesignPackage.Entity.EntityPack>();

            foreach (CircuitDesignPackage.Entity.EntityPack sxi in unusedShareEntities)
            {
                // Unused shared entities that still exist in the diagram's stored manager are not
                // freed here.
                if (!diagramEM.Contains(sxi.Id)) newObjsToFree.Add(sxi);
            }

            // Unused shared ids are stripped from the created and removed lists, so their names
            // are not freed through those lists as well as through newObjsToFree.
            foreach (CircuitDesignPackage.Entity.EntityPack sxi in unusedShareEntities)
            {
                if (_diagram.CreatedEntities.Contains(sxi.Id)) _diagram.CreatedEntities.Rmv(sxi.Id);
                if (_diagram.RemovedEntities.Contains(sxi.Id)) _diagram.RemovedEntities.Rmv(sxi.Id);
            }

            // The keys are copied first because Rmv changes the collection being looped over. A
            // removed entity that still exists in the stored manager keeps its name.
            List<string> remIds = new List<string>(_diagram.RemovedEntities.Entities.Keys);
            foreach (string remId in remIds)
            {
                if (diagramEM.Contains(remId)) _diagram.RemovedEntities.Rmv(remId);
            }

            // Counted again after the filtering. For example, with 2 unused shared entities that
            // are both still stored and no other changes, the first count is 2 but this count is
            // 0, so the method returns false.
            totalCount = newObjsToFree.Count + _diagram.RemovedEntities.Count + _diagram.CreatedEntities.Count + _diagram.ObjectEditNameMgr.Count;
            if (totalCount == 0) return false;

            _diagram.Project.RmvNames(ocm, newObjsToFree);
            _diagram.Project.RmvNames(ocm, _diagram.RemovedEntities.Convert<CircuitDesignPackage.Entity.EntityPack>());
            _diagram.Project.RmvNames(ocm, _diagram.CreatedEntities.Convert<CircuitDesignPackage.Entity.EntityPack>());

            CircuitDesignPackage.Document.IProject project = _diagram.Project;
            //map to find entity in the rollback names if the shared entity is one of the unused shared entities
            Dictionary<string, int> ignoreMap = RmvKeys(unusedShareEntities);

            // Each rename record returns its rollback names to the creation info of their type,
            // unless UsedSharedEntity holds for it.
            foreach (var entity in _diagram.ObjectEditNameMgr.Entities.Values)
            {
                CircuitDesignPackage.Manager.ObjectNameMgr onm = entity as CircuitDesignPackage.Manager.ObjectNameMgr;
                string id = onm.Id;

                //if is used shared entity, it's all in the list of the shared entities to be free (in this method, duplicates)
                if (CircuitDesignPackage.BoolQueries.UsedSharedEntity(project, _diagram.Id, id, ignoreMap))
                {
                    continue;
                }

                foreach (var rb in onm.RollbackNames)
                {
                    // Rollback names with no type, or with a type that has no creation info, are
                    // skipped.
                    if (rb.Type == CircuitDesignPackage.EntityType.None) continue;

                    if (!ocm.CreationInfos.ContainsKey(rb.Type)) continue;
                    CircuitDesignPackage.Manager.ObjectCreationInfo info = ocm.CreationInfos[rb.Type];
                    if (info == null) continue;

                    info.RmvItem(rb);
                }
            }

            return true;
        }
        /// <summary>
        /// Applies this diagram's pending pin-number flags to the stored pin managers. Returns true
        /// whenever the diagram has any shared pin records, even if every record is skipped.
        /// </summary>
        private bool SyncPinNumbers(List<CircuitDesignPackage.Entity.EntityPack> unusedShareEntities, Dictionary<string, CircuitDesignPackage.Manager.PinManager> pms)
        {
            if (_diagram.SharedPinNumberMgr.Entities.Count == 0) return false;

            //map to find entity in the rollback names if the shared entity is one of the unused shared entities
            Dictionary<string, int> ignoreMap = RmvKeys(unusedShareEntities);

            foreach (CircuitDesignPackage.Document.ICircuitEntity entity in _diagram.SharedPinNumberMgr.Entities.Values)
            {
                CircuitDesignPackage.Entity.ShareUsedPinNumberEntity suu = entity as CircuitDesignPackage.Entity.ShareUsedPinNumberEntity;

                // Pin managers of unused shared entities are deleted by
                // AddDeletionQueriesUnusedPinManagers, so they are not updated.
                if (ignoreMap.ContainsKey(suu.Id))
                {
                    continue;
                }

                if (!pms.ContainsKey(suu.Id))
                {
                    continue;
                }

                CircuitDesignPackage.Manager.PinManager pm = pms[suu.Id];
                // A true flag removes the number. A false flag removes it if UseFirst(n) holds and
                // adds it otherwise. For example, {3:true, 5:false} with UseFirst(5) false removes
                // 3 and adds 5.
                foreach (KeyValuePair<int, bool> kvp in suu.FlagByNumbers)
                {
                    int n = kvp.Key;
                    bool flagAdd = kvp.Value;
                    if (flagAdd)
                    {
                        pm.RmvPinNumber(n);
                    }
                    else
                    {
                        if (suu.UseFirst(n)) pm.RmvPinNumber(n);
                        else pm.AddPinNumber(n);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Queues one delete for the pin managers of the unused shared entities that implement
        /// IPinContainer. If none of them does, the id list passed on is empty.
        /// </summary>
        private bool AddDeletionQueriesUnusedPinManagers(NetDataAccess.NetMessage nm, string dbName, List<CircuitDesignPackage.Entity.EntityPack> unusedShareEntities)
        {
            if (unusedShareEntities.Count == 0) return true;

            List<string> ids = new List<string>();
            foreach (CircuitDesignPackage.Entity.EntityPack sxi in unusedShareEntities)
            {
                CircuitDesignPackage.Entity.IPinContainer pc = sxi as CircuitDesignPackage.Entity.IPinContainer;
                if (pc == null) continue;

                ids.Add(sxi.Id);
            }

            NetObjAdder.AddDeleteDoc(nm, dbName, CollectionNames.PinMgr, ids);

            return true;
        }
        /// <summary>
        /// Drops this diagram's modified mark from each in-memory shared entity that its document's
        /// usage manager contains.
        /// </summary>
        private void DscModifiedShareEntity()
        {
            CircuitDesignPackage.Document.IProject project = _diagram.Project;
            CircuitDesignPackage.Document.EntityManager scm = project.ShareEntityMgrFromMemory;
            foreach (string id in scm.Entities.Keys)
            {
                if (_diagram.CDocument.UsageMgr.Contains(id)) project.RmvModifiedShareEntity(_diagram.Id, id);
            }
        }
        /// <summary>
        /// Removes the unused shared entities from both in-memory shared managers. When at least
        /// one was given, it runs UpdateTreeAction once.
        /// </summary>
        private void RmvSharedConcerns(List<CircuitDesignPackage.Entity.EntityPack> unusedShareEntities)
        {
            CircuitDesignPackage.Document.EntityManager shareConnMgr = _diagram.Project.ShareConnMgrFromMemory;
            CircuitDesignPackage.Document.EntityManager shareEntityMgr = _diagram.Project.ShareEntityMgrFromMemory;

            foreach (CircuitDesignPackage.Entity.EntityPack sxi in unusedShareEntities)
            {
                shareConnMgr.Rmv(sxi.Id);
                shareEntityMgr.Rmv(sxi.Id);
            }

            if (unusedShareEntities.Count > 0)
            {
                CircuitDesignPresentor.Action.UpdateTreeAction updAction = new CircuitDesignPresentor.Action.UpdateTreeAction(_diagram, false, true, false);
                updAction.Execute();
            }
        }
        /// <summary>
        /// Builds a lookup keyed by entity id whose values are not read. A duplicate id in the list
        /// makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, int> RmvKeys(List<CircuitDesignPackage.Entity.EntityPack> unusedShareEntities)
        {
            Dictionary<string, int> ignoreMap = new Dictionary<string, int>();

            foreach (CircuitDesignPackage.Entity.EntityPack sxi in unusedShareEntities)
            {
                ignoreMap.Add(sxi.Id, 0); //dummy
            }

            return ignoreMap;
        }
    }
}
