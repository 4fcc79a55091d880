/*
 * Builds one network message that deletes a diagram's database records. Create queues delete
 * queries for the diagram's manager documents, metadata, sheet record and any optional list
 * managers whose ids are set. When the diagram is deleted on its own rather than with its project,
 * extra steps wrap those deletes. First it locks the diagram and prunes it from the Mfg tree.
 * Afterwards it releases the lock and, in LayoutDesign, repairs shared connection data and
 * renumbers the remaining diagrams. It also drops the id from the open-diagram list, the project's
 * design list and the parent folder. Reverse returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NetDataPkg;
using NetDataAccess;
using AccessConfigService;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Setting;


namespace CircuitDesignPresentor.Network
{
    // DiagramDelete 에서 Database에 실제로 Update하는 코드를 만든다. CMC추가)
    public class NMCDiagramDelete : INetMessageCreator
    {
        private readonly IProject _project;
        private readonly DesignDB _diagram;
        /// <summary>
        /// Optional; when null the open-diagram list is left alone.
        /// </summary>
        private readonly OpenDiagramList _odl;
        /// <summary>
        /// Folder node that lists the diagram as a child; empty or equal to the project id means no
        /// folder update.
        /// </summary>
        private readonly string _parentNodeId;
        /// <summary>
        /// True when the diagram is removed as part of deleting its project; this skips locking,
        /// tree and shared-data sync, and every project, folder and list update.
        /// </summary>
        private readonly bool _deleteProject;


        public NMCDiagramDelete(IProject project, DesignDB diagram, OpenDiagramList odl, string parentNodeId, bool deleteProject)
        {
            _project = project;
            _diagram = diagram;
            _odl = odl;
            _parentNodeId = parentNodeId;
            _deleteProject = deleteProject;
        }

        public NetMessage Create()
        {
            string ActiveModule = AccessConfigService.AccessConfiguration.ActiveModule;
            NetMessage nm = new NetMessage(AccessConfiguration.User, ActiveModule);

            if (!_deleteProject)
            {
                // The lock is queued before any delete so it precedes them in the message; the
                // matching release is queued after all updates further down.
                NetObjUtil.AddLocks(new List<string>() { _diagram.Id }, nm, ActiveModule);
                UpdateCVTreeStructure(nm);
            }

            // All five managers are queued for deletion from the EntityMgr table without an
            // empty-id check, unlike the optional managers below.
            List<string> managers = new List<string>() {_diagram.EntityMgrId, _diagram.EntityConnMgrId, _diagram.SchematicConnMgrId,
            _diagram.DesignUsageMgrId, _diagram.UnitRequestMgrId};
            
            foreach (string mgr in managers)
            {
                NetQuery query = new NetQuery(Operations.DELETE) { RecordId = mgr, TableType = (int)Tables.EntityMgr };
                nm.Queries.Add(query);
            }

            // Both the diagram's own metadata record and its sheet info record live in the
            // ProjectMeta table.
            NetQuery modeQuery = new NetQuery(Operations.DELETE) { RecordId = _diagram.Id, TableType = (int)Tables.ProjectMeta };
            nm.Queries.Add(modeQuery);

            NetQuery sheetQuery = new NetQuery(Operations.DELETE) { RecordId = _diagram.SheetInfoId, TableType = (int)Tables.ProjectMeta };
            nm.Queries.Add(sheetQuery);

            NetQuery sumQuery = new NetQuery(Operations.DELETE) { RecordId = _diagram.Id, TableType = 4 };
            nm.Queries.Add(sumQuery);

            // Each optional manager is queued only when its id is non-empty; the history manager
            // goes to MicroDoc, and the five list managers all go to table type 48.
            if (!string.IsNullOrEmpty(_diagram.HistoryMgrId))
                nm.Queries.Add(new NetQuery(Operations.DELETE) { RecordId = _diagram.HistoryMgrId, TableType = (int)Tables.MicroDoc });

            if (!string.IsNullOrEmpty(_diagram.WireListMgrId))
                nm.Queries.Add(new NetQuery(Operations.DELETE) { RecordId = _diagram.WireListMgrId, TableType = 48 });

            if (!string.IsNullOrEmpty(_diagram.ConnectorListMgrId))
                nm.Queries.Add(new NetQuery(Operations.DELETE) { RecordId = _diagram.ConnectorListMgrId, TableType = 48 });

            if (!string.IsNullOrEmpty(_diagram.OptionListMgrId))
                nm.Queries.Add(new NetQuery(Operations.DELETE) { RecordId = _diagram.OptionListMgrId, TableType = 48 });

            if (!string.IsNullOrEmpty(_diagram.PartnumberListMgrId))
                nm.Queries.Add(new NetQuery(Operations.DELETE) { RecordId = _diagram.PartnumberListMgrId, TableType = 48 });

            if (!string.IsNullOrEmpty(_diagram.SymbolListMgrId))
                nm.Queries.Add(new NetQuery(Operations.DELETE) { RecordId = _diagram.SymbolListMgrId, TableType = 48 });

            if (!_deleteProject)
            {
                // Lock의 Relase는 UpdateDB이후에 Commit을 수행하기 직전에 수행되어야 한다.
                NetObjUtil.AddReleaseLocks(new List<string>() { _diagram.Id }, nm);

                // SyncShared only fills sysQuery; the query is added to the message even when
                // SyncShared returns false and has put nothing into it.
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.LayoutDesign.ToString())
                {
                    NetQuery sysQuery = new NetQuery(Operations.UPDATE);
                    SyncShared(nm, sysQuery);
                    nm.Queries.Add(sysQuery);
                    UpdateDiagramSequences(nm);
                }

                if (_odl != null)
                {
                    NetQuery odlQuery = NetQuery.UpdateQuery();
                    // The caller's OpenDiagramList object itself loses the id here, before the
                    // message is sent.
                    _odl.DiagramIDs.Remove(_diagram.Id);
                    odlQuery.OpenDiagramLists.Add(_odl);
                    nm.Queries.Add(odlQuery);
                }


                // Runs last so the project and folder updates follow every delete and the lock
                // release.
                UpdateProject(nm);
            }

            return nm;
        }

        // 화이링 네비게이터에서 쓰이는 CV Tree 구조를 갱신한다.
        private void UpdateCVTreeStructure(NetMessage nm)
        {
            // Only the Mfg module keeps this tree. A missing diagram, a missing "MfgTree" document
            // or a lookup error each skip the update without adding anything to nm.
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.Mfg.ToString()) return;
            if (_diagram == null) return;

            bool hr = false;
            CVTreeStructure cvts = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.EntityMgr, "MfgTree", Apps.Mfg.ToString(), out hr);
            if (cvts == null || hr) return;

            // The node carries only the diagram id, which is enough for CVTreeStructureUpdate to
            // locate and remove it, writing its changes into nm.
            CVTreeNode node = new CVTreeNode() { Id = _diagram.Id };
            CVTreeStructureUpdate ctsUpdate = new CVTreeStructureUpdate(nm, cvts, node);
            ctsUpdate.Remove();
        }

        /// <summary>
        /// No undo message exists for a diagram delete; callers get null.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }

        // DiagramDelete는 다른 디자인의 데이터를 추가 삭제할 수 있다.
        // 다른 디자인에서 Shared 정보가 끊어질 수 있으므로 Shared를 갱신해야한다.
        private bool SyncShared(NetMessage nm, NetQuery nqu)
        {// Local Diagram에 대해서는 깨어진 Shared 정보가 없으나, Project에 대해서는 Shared가 깨어진다.
            Design design = null;
            // Loads the diagram's in-memory managers; if it cannot be loaded nothing is synced and
            // nqu stays empty.
            FileDiagramMem dia = NetObjGetter.GetDiagramMem(_diagram, false, false, out design);
            if (dia == null) return false;

            EntityManager scDiaMgr = dia.SchematicConnMgr;
            EntityManager ecDiaMgr = dia.EntityConnMgr;
            EntityManager entyDiaMgr = dia.EntityMgr;
            EntityManager usageDiaMgr = dia.UsageMgr;

            // cpm holds the project's database-backed managers, while _project holds the in-memory
            // copies. A missing memory copy is replaced by an empty manager so the Find and Rmv
            // calls below need no null checks.
            CacheProjectManager cpm = NetObjGetter.GetProjectMgrs(_project);
            if (cpm == null) return false;

            EntityManager shareProMgr = cpm.ShareConnMgr;
            EntityManager entyProMgr = cpm.EntityMgr;
            ObjectCreationManager ocm = cpm.ObjectCreationMgr;

            EntityManager scProMgr = _project.ShareConnMgrFromMemory;
            if (scProMgr == null) scProMgr = new EntityManager();

            EntityManager entyProMgrFM = _project.ShareEntityMgrFromMemory;
            if (entyProMgrFM == null) entyProMgrFM = new EntityManager();

            // rmvShares is used as a set of ids to remove; its values are always 0.
            // useShareConnectivityDB records database share connections whose usage was edited.
            // rmvPinNumbersPerPinParent groups freed pin numbers by parent entity id.
            Dictionary<string, int> rmvShares = new Dictionary<string, int>();
            List<string> useShareConnectivityDB = new List<string>();
            Dictionary<string, List<int>> rmvPinNumbersPerPinParent = new Dictionary<string, List<int>>();

            Dictionary<string, SzLock> szLock = new Dictionary<string, SzLock>();
            string moduleName = AccessConfigService.AccessConfiguration.ActiveModule;
            // The result decides later whether whole pin managers may be deleted rather than just
            // edited.
            bool onlyUsedProjectThisUser = NetObjBool.OnlyUsedProjectThisUser(_project.Id, moduleName, new List<string>(), out szLock, null);

            // For each shared entity connection, this diagram's usage is stripped from both the
            // database and memory share connections. The entity id is marked for removal when
            // HasNoUseShared finds no usage left.
            foreach (ICircuitEntity ce in ecDiaMgr.Entities.Values)
            {
                EntityConn ec = ce as EntityConn;
                if (ec == null) continue;
                if (!ec.Shared) continue;

                string entString = ec.EntityId;
                ShareConn shareDB = shareProMgr.Find<ShareConn>(entString);
                if (shareDB != null)
                {
                    useShareConnectivityDB.Add(shareDB.Id);
                    UpdateShareConn(shareDB, _diagram.Id, scDiaMgr);
                }
                ShareConn shareMem = scProMgr.Find<ShareConn>(entString);
                if (shareMem != null)
                {
                    UpdateShareConn(shareMem, _diagram.Id, scDiaMgr);
                }

                if (HasNoUseShared(shareDB, shareMem))
                    if (!rmvShares.ContainsKey(entString)) rmvShares.Add(entString, 0);

                // A project entity of Type 1000 is marked for removal even if its share connection
                // still has usage; entities of any other type, or missing ones, stop here.
                EntityPack pack = entyProMgr.Find<EntityPack>(entString);
                if (pack == null || pack.Type != 1000)
                    continue;
             
                if (!rmvShares.ContainsKey(pack.Id)) rmvShares.Add(pack.Id, 0);

                PinEntity py = pack as PinEntity;
                // A mapped-number pin frees its number in its parent's pin manager; pins without a
                // parent are skipped. Two such pins numbered 3 and 5 under parent P give the entry
                // P → [3, 5].
                if (py != null && py.MappedNumber)
                {
                    string parentID = FindQueries.ParentEntityId(ecDiaMgr, usageDiaMgr, pack);
                    if (!string.IsNullOrEmpty(parentID))
                    {
                        if (!rmvPinNumbersPerPinParent.ContainsKey(parentID)) rmvPinNumbersPerPinParent.Add(parentID, new List<int>());
                        rmvPinNumbersPerPinParent[parentID].Add(py.Number);
                    }
                }
            }

            Dictionary<string, EntityPack> removedSharedEntities = new Dictionary<string, EntityPack>();
            // 쓰이지 않는 ShareConn만을 찾아서, ShareConnMgrFromDB & ShareConnMgrFromMem & EntityMgr 에서 모두 지워준다.
            foreach (string shareId in rmvShares.Keys)
            {
                // The entity is captured before removal for name reuse. The database copy wins
                // over the memory copy because the first add keeps its key. The id is then removed
                // from all four managers.
                if (entyProMgr.Contains(shareId) && !removedSharedEntities.ContainsKey(shareId))
                    removedSharedEntities.Add(shareId, entyProMgr.Find<EntityPack>(shareId));
                if (entyProMgrFM.Contains(shareId) && !removedSharedEntities.ContainsKey(shareId))
                    removedSharedEntities.Add(shareId, entyProMgrFM.Find<EntityPack>(shareId));

                shareProMgr.Rmv(shareId);
                entyProMgr.Rmv(shareId);

                scProMgr.Rmv(shareId);
                entyProMgrFM.Rmv(shareId);
            }

            // Only the database managers are queued. When nothing was removed but database share
            // connections lost usage, only the share manager is written.
            if (rmvShares.Count > 0)
            {
                NetObjAdder.AddUpdate<EntityManager>(shareProMgr, Tables.EntityMgr, nqu);
                NetObjAdder.AddUpdate<EntityManager>(entyProMgr, Tables.EntityMgr, nqu);
            }

            if (useShareConnectivityDB.Count > 0 && rmvShares.Count == 0)
                NetObjAdder.AddUpdate<EntityManager>(shareProMgr, Tables.EntityMgr, nqu);


            // The name-creation manager is written only when ReuseObjNames reports freed diagram
            // names.
            if (ReuseObjNames(entyDiaMgr, ocm, removedSharedEntities.Values))
                NetObjAdder.AddUpdate<ObjectCreationManager>(ocm, Tables.EntityMgr, nqu);

            Dictionary<string, PinManager> pms = FindPinNumMgrs(rmvPinNumbersPerPinParent);
            // Pin managers are written only if at least one pin number was actually removed from a
            // manager that was found.
            if (SyncPinNumbers(rmvPinNumbersPerPinParent, pms)) NetObjAdder.AddUpdates<PinManager>(pms.Values, Tables.MicroDoc, nqu);

            // Whole pin managers are deleted only when no other user has this project open, so no
            // one else depends on them.
            if (onlyUsedProjectThisUser) RemoveUnusePinManagers(pms, rmvShares, nm);
            
            return true;
        }

        private bool HasNoUseShared(ShareConn scDB, ShareConn scMem)
        {
            // True when the database copy exists with empty usage and the memory copy is absent or
            // also empty. A null database copy always gives false, even if the memory copy is
            // empty.
            if (scDB != null && scMem != null)
            {
                if (scDB.EmptyUsage && scMem.EmptyUsage) return true;
            }

            if (scDB != null && scMem == null)
            {
                if (scDB.EmptyUsage) return true;
            }

            return false;
        }

        private bool ReuseObjNames(EntityManager entyMgr, ObjectCreationManager ocm, IEnumerable<EntityPack> rmvSharedEntities)
        {
            // Names are collected from the deleted diagram's entities and from the removed shared
            // entities, and both sets are released in ocm. The result reflects only the diagram
            // names, so shared names freed on their own do not trigger the ocm update.
            List<EntityPack> entities = entyMgr.Convert<EntityPack>();
            List<RemoveNameInfo> removeNames = FindQueries.RemoveNameInfos(entities);
            List<RemoveNameInfo> removeSharedNames = FindQueries.RemoveNameInfos(rmvSharedEntities);

            if (removeNames.Count == 0 && removeSharedNames.Count == 0) return false;

            ocm.RemoveNames(removeSharedNames);
            ocm.RemoveNames(removeNames);

            return removeNames.Count > 0;
        }

        private void UpdateShareConn(ShareConn sc, string rmvDesignId, EntityManager schmMgr)
        {
            if (sc == null) return;

            // After this design's schematic usage is removed, conductor usage items whose pin is
            // in the diagram's schematic manager are dropped. With 4 items and 1 pin in the
            // diagram, the list is replaced by the remaining 3; if no pin matches, the list is
            // kept.
            sc.RemoveSchmUsage(rmvDesignId);
            if (sc.ConductorConnUsageItems.Count == 0) return;

            List<ConductorConnUsageItem> availablePins = new List<ConductorConnUsageItem>();
            foreach (ConductorConnUsageItem ucc in sc.ConductorConnUsageItems)
            {
                if (!schmMgr.Contains(ucc.SchematicPinId)) availablePins.Add(ucc);
            }

            if (availablePins.Count == sc.ConductorConnUsageItems.Count) return;

            sc.ConductorConnUsageItems = availablePins;
        }

        private Dictionary<string, PinManager> FindPinNumMgrs(Dictionary<string, List<int>> rmvPinNumbersPerPinParent)
        {
            List<string> ids = new List<string>(rmvPinNumbersPerPinParent.Keys);
            string moduleName = AccessConfigService.AccessConfiguration.ActiveModule;
            // All parent ids are fetched in one lookup; ids with no stored manager are simply
            // missing from the map.
            Dictionary<string, PinManager> pms = NetObjGetter.FindDocuments<PinManager>(Tables.MicroDoc, ids, moduleName);
            return pms;
        }

        private bool SyncPinNumbers(Dictionary<string, List<int>> rmvPinNumbersPerPinParent, Dictionary<string, PinManager> pms)
        {
            int rmvCount = 0;
            foreach (KeyValuePair<string, List<int>> kvp in rmvPinNumbersPerPinParent)
            {
                string parId = kvp.Key;
                List<int> rmvPins = kvp.Value;
                // Parents without a fetched pin manager are skipped, so their numbers are neither
                // removed nor counted.
                if (!pms.ContainsKey(parId)) continue;

                PinManager pm = pms[parId];
                foreach (int rmvPin in rmvPins)
                {
                    pm.RmvPinNumber(rmvPin);
                    rmvCount++;
                }
            }

            return rmvCount > 0;
        }

        private void RemoveUnusePinManagers(Dictionary<string, PinManager> pms, Dictionary<string, int> rmvEntitis, NetMessage nm)
        {
            foreach (PinManager pm in pms.Values)
            {
                // A pin manager is deleted only when its own id is among the removed shared entity
                // ids; the delete goes straight into nm rather than the shared update query.
                if (rmvEntitis.ContainsKey(pm.Id)) NetObjAdder.AddDeleteMicroDoc(pm.Id, nm);
            }
        }

        // Project 속성정보 갱신
        private bool UpdateProject(NetMessage nm)
        {
            // A missing project metadata document returns false without queuing any project or
            // folder update.
            string moduleName = AccessConfigService.AccessConfiguration.ActiveModule;
            ProjectDB projectMeta = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectMeta, _project.Id, moduleName);
            if (projectMeta == null) return false;

            projectMeta.DesignIds.Remove(_diagram.Id);

            NetQuery query = new NetQuery(Operations.UPDATE);
            NetObjAdder.AddUpdate<ProjectDB>(projectMeta, Tables.ProjectMeta, query);
            nm.Queries.Add(query);

            // The folder manager update is added to the same query that was just placed in nm.
            UpdateFolderHierarchy(projectMeta, query);
            return true;
        }

        private bool UpdateFolderHierarchy(ProjectDB projectMeta, NetQuery nqu)
        {
            // Nothing to do when the diagram sits directly under the project root or no parent was
            // given.
            if (string.IsNullOrEmpty(_parentNodeId)) return true;
            if (_parentNodeId.Equals(_project.Id)) return true;

            string moduleName = AccessConfigService.AccessConfiguration.ActiveModule;
            EntityManager fm = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntityMgr, projectMeta.FolderMgrId, moduleName);
            if (fm == null) return false;

            // The folder manager is queued only if the parent node exists in it; a missing node
            // still returns true.
            DesignFolderNode parentNode = fm.Find<DesignFolderNode>(_parentNodeId);
            if (parentNode != null)
            {
                parentNode.ChildNodeIds.Remove(_diagram.Id);
                NetObjAdder.AddUpdate<EntityManager>(fm, Tables.EntityMgr, nqu);
            }

            return true;
        }

        private bool UpdateDiagramSequences(NetMessage nm)
        {
            string moduleName = AccessConfigService.AccessConfiguration.ActiveModule;
            // All designs of the project are sorted by their current sequence and renumbered
            // contiguously from 1, so sequences 2, 5 and 7 become 1, 2 and 3. Every design is
            // written back, even when its number is unchanged.
            Dictionary<string, DesignDB> diaMap = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.ProjectMeta, _project.Id, "DesignDB", moduleName);
            if (diaMap == null) return false;

            List<DesignDB> designs = new List<DesignDB>(diaMap.Values);
            designs.Sort(Compares.ByDiagramSequece);

            int seq = 1;
            foreach (DesignDB design in designs)
            {
                design.SequenceNumber = seq;
                seq++;
            }

            // seqQuery is filled here and added to nm.
            NetQuery seqQuery = new NetQuery(Operations.UPDATE);
            NetObjAdder.AddUpdates<DesignDB>(designs, Tables.ProjectMeta, seqQuery);
            nm.Queries.Add(seqQuery);
            return true;
        }
    }
}
