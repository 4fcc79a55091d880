/*
 * Repairs a project's shared connectivity, shared entity and object-creation name data against the
 * diagram managers of each design, then saves the result in one network message. Repair runs the
 * steps in a fixed order. CollectDocuments fills the fields that every later step reads. The two
 * usage passes trim usages down to schematic connectivities that still exist, and the collection
 * steps then find shared connectivities with no usage left and shared entities that have no
 * connectivity. The single removal map they build drives garbage removal, name cleanup and pin
 * manager rebuilding. UpdateDB turns the edited managers, _uptPms and the designs marked in
 * _updateUsageMgrDesignIds into queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataPkg;
using NLog;
using Lemonade;
using AccessConfigService;

namespace ProjectSystem
{
    public class ProjectRepairer
    {
        private readonly IApp _app;
        private readonly Project _project;
        private readonly Logger _logger;

        /// <summary>
        /// Shared connectivity manager. Its entries are paired with entries of _sem by id, so a
        /// ShareConn and its shared entity have the same id.
        /// </summary>
        private EntityManager _scm;
        private EntityManager _sem;
        /// <summary>
        /// Holds one ObjectCreationInfo per creation kind; their NameToEntityInfoMap entries link a
        /// name to the entity ids that use it.
        /// </summary>
        private ObjectCreationManager _ocm;
        /// <summary>
        /// Every design of the project, keyed by design id; _documents may hold fewer designs, only
        /// those whose diagram data was loaded.
        /// </summary>
        private Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Pin managers rebuilt by RecoverPinManagers, which UpdateDB writes as updates.
        /// </summary>
        private List<PinManager> _uptPms;
        /// <summary>
        /// Pin managers already stored for the shared pin containers, keyed by container id;
        /// RecoverPinManagers reads them only to keep NumOfPinCreated.
        /// </summary>
        private Dictionary<string, PinManager> _pms;
        /// <summary>
        /// Per loaded design id: FirstItem is the schematic connectivity manager, SecondItem the
        /// entity connectivity manager and ThirdItem the usage manager.
        /// </summary>
        private Dictionary<string, Triple<EntityManager, EntityManager, EntityManager>> _documents;
        private Dictionary<string, EntityManager> _entityMgrs;
        /// <summary>
        /// Used as a set, with every value 0: designs whose usage manager lost entries, so UpdateDB
        /// must save that manager.
        /// </summary>
        private Dictionary<string, int> _updateUsageMgrDesignIds;
        
        public ProjectRepairer(IApp app, Project project)
        {
            _app = app;
            _logger = app.Logger;
            _project = project;
            _pms = new Dictionary<string, PinManager>();
            _uptPms = new List<PinManager>();
            // Both finder caches are emptied before any repair step runs, so that lookups made
            // during the repair don't reuse managers cached earlier.
            CachedFinder.ClearCvtyAndUsageManagers();
            CachedFinder.ClearDiagramManagers();
        }

        public bool Repair()
        {
            // collect some documents
            bool ret = CollectDocuments();
            // A missing manager stops the repair before anything is changed; after this point,
            // changes are made to the loaded objects and only UpdateDB writes them out.
            if (!ret) return false;
            // remove shared object;

            _logger.Trace("------- Begin to clear shared objects -------");
            // 1. modify diagram's usages
            ModifyDiagramUsages();
            // 2. modify usages in shared connectivity
            ModifyShareConnectivities();
            // 3. collect removal entities
            Dictionary<string, EntityPack> bigRemovalEntities = CollectSharedRmvEntities();
            // Garbage here means shared entities with no shared connectivity; RecoverShareConns
            // rebuilds a connectivity for those still used by a design and returns only the rest.
            Dictionary<string, EntityPack> garbageShareds = CollectGarbageSharedEntities();
            Dictionary<string, EntityPack> realGarbageShareds = RecoverShareConns(garbageShareds);
            _logger.Trace("number of removal entities : " + bigRemovalEntities.Count);
            _logger.Trace("number of garbage entities : " + garbageShareds.Count);
            _logger.Trace("number of real garbage entities : " + realGarbageShareds.Count);
            // The two maps never share an id: removal entries are ids found in _scm, while the
            // garbage ids were missing from _scm and were not added back. The merged map is the
            // one every later step reads.
            DictionaryUtil.Copy(realGarbageShareds, bigRemovalEntities);
            _logger.Trace("total removal entities : " + bigRemovalEntities.Count);
            // 4. remove garbages
            RemoveGarbages(bigRemovalEntities);
            // 5. remove names
            RepairNames(bigRemovalEntities);
            // Runs after RepairNames, which has already dropped links to removed ids, and drops
            // links whose design no longer holds a usage for the id.
            RepairUnusedGeneralEntityNames(bigRemovalEntities);
            // 6. restore general entity name
            RepairUsedGeneralEntityNames();
            // 7. restore relation between schematic connectivity & entity connecitivity
            RecoverSharedConnRelations();
            // 8. add pin infos
            RecoverPinManagers(bigRemovalEntities);
            // 9. recover cross reference infomation in pins
            RecoverCrossReferences();
            // 10. recover name attributes
            RecoverNamesAttrs();
            // All earlier edits reach the database only here; a reply that is not proper makes
            // Repair return false.
            ret = UpdateDB(bigRemovalEntities);
            if (!ret) return false;

            _logger.Trace("------- End of clear shared objects -------");
            return true;
        }

        private bool CollectDocuments()
        {
            // shared connectivity manager
            _scm = _project.ShareConnMgrFromDB;
            if (_scm == null) return false;

            // shared entity manager
            _sem = _project.ShareEntityMgrFromDB;
            if (_sem == null) return false;

            _ocm = _project.ObjectCreationMgrFromDB;
            if (_ocm == null) return false;


            // Only shared entities that are pin containers have their pin managers fetched.
            List<string> pinContainerEntityIds = new List<string>();
            foreach (var entity in _sem.Entities.Values)
            {
                var pinContainer = entity as IPinContainer;
                if (pinContainer == null) continue;
                pinContainerEntityIds.Add(entity.Id);
            }

            // The result is keyed by pin container id; RecoverPinManagers reads it to keep each
            // container's NumOfPinCreated.
            _pms = NetObjGetter.FindDocuments<PinManager>(NetDataPkg.Tables.PinManager,
                pinContainerEntityIds, Apps.Brilator.ToString());

            if (_pms == null) return false;

            _documents = new Dictionary<string, Triple<EntityManager, EntityManager, EntityManager>>();
            _entityMgrs = new Dictionary<string, EntityManager>();
            _designs = _project.FindDesigns();
            _updateUsageMgrDesignIds = new Dictionary<string, int>();
            // Lists the categories of design data to load for each design; every value is 0.
            Dictionary<DocumentCategory, int> documentCategoryMap = new Dictionary<DocumentCategory, int>();
            documentCategoryMap.Add(DocumentCategory.Document, 0);
            documentCategoryMap.Add(DocumentCategory.SchematicConn, 0);
            documentCategoryMap.Add(DocumentCategory.EntityConn, 0);
            documentCategoryMap.Add(DocumentCategory.Diagram, 0);
            // Keys of the result are design ids; these become the keys of _documents and
            // _entityMgrs.
            Dictionary<string, FileDiagramMem> docMemMap = NetObjGetter.GetDiagramMems(_designs.Values,
                documentCategoryMap);

            if (docMemMap == null) return false;

            foreach (KeyValuePair<string, FileDiagramMem> kv in docMemMap)
            {
                EntityManager schm = kv.Value.SchematicConnMgr;
                EntityManager encm = kv.Value.EntityConnMgr;
                EntityManager usagem = kv.Value.UsageMgr;
                EntityManager entm = kv.Value.EntityMgr;
                // The triple order (schematic connectivity, entity connectivity, usage) is what
                // every later step relies on for FirstItem, SecondItem and ThirdItem.
                _documents.Add(kv.Key, new Triple<EntityManager, EntityManager, EntityManager>(schm, encm, usagem));
                _entityMgrs.Add(kv.Key, entm);
            }
            return true;
        }

        /// <summary>
        /// Works from each design's usages. Every usage is cut down to the schematic items that
        /// still exist in that design, and a usage with no item left is deleted. The matching
        /// ShareConn's count for the design is then set to the new item count, or added with it
        /// when missing. Example: a usage with 3 items, one of which is no longer in the schematic
        /// manager, keeps 2; a recorded count of 3 becomes 2.
        /// </summary>
        private void ModifyDiagramUsages()
        {
            _logger.Trace("Removal or recovery usages in design...");

            /* Options:
                1. remove all unfound schematic connectivity ids in usage.
                2. remove unfound schematic connectivity ids in shared connectivity's parent, child & usedSchmCountMap.
                3. remove unfound usages which are empty.
                4. remove unfound shared connectivitives which are empty.
             */
            foreach (var item in _documents)
            {
                string designId = item.Key;
                Triple<EntityManager, EntityManager, EntityManager> documents = item.Value;
                EntityManager schm = documents.FirstItem;
                EntityManager usagem = documents.ThirdItem;

                List<string> removalUsageIds = new List<string>();
                foreach (ICircuitEntity value in usagem.Entities.Values)
                {
                    var usage = value as Usage;
                    if (usage == null) continue;
                    List<SchemUsageItem> items = new List<SchemUsageItem>();
                    foreach (SchemUsageItem item2 in usage.SchemUsageItems)
                    {
                        string itemId = item2.Id;
                        if (schm.Contains(itemId)) items.Add(item2);
                    }
                    // The item list is only replaced when some item was dropped.
                    if (items.Count != usage.SchemUsageItems.Count) usage.SchemUsageItems = items;
                    // Empty usages are removed after the loop, not while usagem.Entities is still
                    // being enumerated.
                    if (items.Count == 0) removalUsageIds.Add(usage.Id);

                    // increase / decrease usage count
                    ShareConn sc = _scm.Find<ShareConn>(usage.Id);
                    // An empty usage leaves the count untouched here; once the usage is removed,
                    // ModifyShareConnectivities finds no usage for the design and drops the count
                    // entry.
                    if (sc != null && items.Count > 0)
                    {
                        if (sc.ExistUsage(designId))
                        {
                            int count = sc.UsedSchemCountPerDesignMap[designId];
                            if (items.Count != count)
                            {
                                _logger.Trace("recover usage, old count = " + count + ", new count = " + items.Count);
                                sc.UsedSchemCountPerDesignMap[designId] = items.Count;
                            }
                        }
                        else
                        {
                            sc.IncreaseUsage(designId, items.Count);
                        }
                    }
                }
                // Marks the design so that UpdateDB saves its usage manager.
                if (removalUsageIds.Count > 0 && !_updateUsageMgrDesignIds.ContainsKey(designId))
                    _updateUsageMgrDesignIds.Add(designId, 0);

                if (removalUsageIds.Count > 0)
                    _logger.Trace("remove " + removalUsageIds.Count + " usage items in design : " + designId);
                foreach (string usageId in removalUsageIds)
                {
                    _logger.Trace("    remove entity id: " + usageId);
                    if (!_updateUsageMgrDesignIds.ContainsKey(designId))
                        _updateUsageMgrDesignIds.Add(designId, 0);
                    usagem.Rmv(usageId);
                }
            }
            _logger.Trace("End of removal usages in design...");
        }

        /// <summary>
        /// Works from the shared side: each ShareConn's per-design counts are checked against the
        /// loaded usages. A design that is not loaded loses its usage through RemoveSchmUsage. A
        /// design with no usage for the id loses its count entry. Otherwise the usage is trimmed as
        /// in ModifyDiagramUsages, removed when empty, or has its count set to the trimmed item
        /// count.
        /// </summary>
        private void ModifyShareConnectivities()
        {
            _logger.Trace("Removal shared connectivities & entities...");

            foreach (var kv in _scm.Entities)
            {
                ShareConn sc = kv.Value as ShareConn;
                if (sc == null) continue;
                // The keys are copied because entries of the count map are removed inside the
                // loop.
                List<string> idsDesignIds = new List<string>(sc.UsedSchemCountPerDesignMap.Keys);
                foreach (string designId in idsDesignIds)
                {
                    if (!_documents.ContainsKey(designId))
                    {
                        sc.RemoveSchmUsage(designId);
                        continue;
                    }
                    EntityManager schm = _documents[designId].FirstItem;
                    EntityManager usagem = _documents[designId].ThirdItem;
                    // Usages deleted by ModifyDiagramUsages reach this branch, so their stale
                    // count entries are dropped here.
                    if (!usagem.Contains(sc.Id))
                    {
                        sc.UsedSchemCountPerDesignMap.Remove(designId);
                        continue;
                    }
                    else
                    {
                        Usage usage = usagem.Find<Usage>(sc.Id);
                        List<SchemUsageItem> items = new List<SchemUsageItem>();
                        foreach (SchemUsageItem item2 in usage.SchemUsageItems)
                        {
                            string itemId = item2.Id;
                            if (schm.Contains(itemId)) items.Add(item2);
                        }
                        if (items.Count != usage.SchemUsageItems.Count) usage.SchemUsageItems = items;
                        // Removing the last item deletes both the usage and the ShareConn's usage
                        // for this design, and marks the usage manager for saving.
                        if (items.Count == 0)
                        {
                            if(!_updateUsageMgrDesignIds.ContainsKey(designId))
                                _updateUsageMgrDesignIds.Add(designId, 0);
                            usagem.Rmv(sc.Id);
                            sc.RemoveSchmUsage(designId);
                        }
                        else
                        {
                            int newCnt = items.Count;
                            int oldCnt = sc.UsedSchemCountPerDesignMap[designId];
                            if (newCnt != oldCnt)
                                sc.UsedSchemCountPerDesignMap[designId] = newCnt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops count entries for designs that are no longer in the project, then marks every
        /// ShareConn whose usage is empty for removal. The map value is the shared EntityPack with
        /// the same id, or null when _sem has none. Later steps cope with a null value:
        /// RemoveGarbages and UpdateDB only cast it to IPinContainer, and the name steps read only
        /// the keys.
        /// </summary>
        private Dictionary<string, EntityPack> CollectSharedRmvEntities()
        {
            _logger.Trace("Removal shared connectivities & entities...");

            Dictionary<string, EntityPack> rmvEntities = new Dictionary<string, EntityPack>();

            foreach (var kv in _scm.Entities)
            {
                ShareConn sc = kv.Value as ShareConn;
                if (sc == null) continue;
                List<string> idsDesignIds = new List<string>(sc.UsedSchemCountPerDesignMap.Keys);
                List<string> removalDesignIds = new List<string>();
                foreach (string designId in idsDesignIds)
                {
                    // Checks _designs, the project's design list, not _documents; a design that is
                    // in the project but not loaded keeps its count here.
                    if (!_designs.ContainsKey(designId))
                        removalDesignIds.Add(designId);
                }
                foreach (string designId in removalDesignIds)
                {
                    sc.UsedSchemCountPerDesignMap.Remove(designId);
                }

                if (sc.EmptyUsage)
                {
                    // The id is recorded first with a null value so that it is removed even when
                    // no shared entity matches it.
                    rmvEntities.Add(sc.Id, null);
                    EntityPack ep = _sem.Find<EntityPack>(sc.Id);
                    if (ep != null)
                    {
                        _logger.Error("id : " + ep.Id + ", name : " + ep.Name);
                        rmvEntities[sc.Id] = ep;
                    }
                    else _logger.Error("id : " + sc.Id + ", name : null");
                }
            }
            return rmvEntities;
        }

        /// <summary>
        /// Picks out shared EntityPacks that have no entry of the same id in _scm. This runs before
        /// RemoveGarbages, so none of these has been deleted yet.
        /// </summary>
        private Dictionary<string, EntityPack> CollectGarbageSharedEntities()
        {
            _logger.Trace("collects garbage shared entities...");
            Dictionary<string, EntityPack> garbageShareds = new Dictionary<string, EntityPack>();
            foreach (var entity in _sem.Entities.Values)
            {
                EntityPack sharedEp = entity as EntityPack;
                if (sharedEp == null) continue;
                if (_scm.Contains(entity.Id)) continue;
                _logger.Error("     garbage shared id:" + entity.Id + ", type:" + sharedEp.Type);
                garbageShareds.Add(entity.Id, sharedEp);
            }
            return garbageShareds;
        }

        /// <summary>
        /// For each garbage entity, a fresh ShareConn with the same id is built. For every loaded
        /// design that has a usage under that id, the usage's items are trimmed to existing
        /// schematic connectivities and their count is added to the new connectivity.
        /// Connectivities that end with usage are added to _scm; the rest, paired with their
        /// entities, are returned as real garbage. Example: id X used in design A by 3 items, 2 of
        /// them still present, gets IncreaseUsage(A, 2) and is added back.
        /// </summary>
        private Dictionary<string, EntityPack> RecoverShareConns(Dictionary<string, EntityPack> garbageShareds)
        {
            _logger.Trace("Begin recover shared connectivities...");
            Dictionary<string, EntityPack> realGarbageShareds = new Dictionary<string, EntityPack>();
            Dictionary<string, ShareConn> recoverConns = new Dictionary<string, ShareConn>();
            foreach (EntityPack garbageEp in garbageShareds.Values)
            {
                recoverConns.Add(garbageEp.Id, new ShareConn(garbageEp.Id));
                foreach (var kv in _documents)
                {
                    string designId = kv.Key;
                    Triple<EntityManager, EntityManager, EntityManager> documents = kv.Value;
                    EntityManager schm = documents.FirstItem;
                    EntityManager usagem = documents.ThirdItem;
                    if (!usagem.Contains(garbageEp.Id)) continue;
                    Usage usage = usagem.Find<Usage>(garbageEp.Id);
                    List<SchemUsageItem> items = new List<SchemUsageItem>();
                    foreach (SchemUsageItem item2 in usage.SchemUsageItems)
                    {
                        if (schm.Contains(item2.Id)) items.Add(item2);
                    }
                    recoverConns[garbageEp.Id].IncreaseUsage(designId, items.Count);
                    // The trimmed list is written back to the usage whether or not any item was
                    // dropped.
                    usage.SchemUsageItems = items;
                }
            }

            int realRecovers = 0;
            foreach (ShareConn sc in recoverConns.Values)
            {
                if (sc.EmptyUsage)
                {
                    if (garbageShareds.ContainsKey(sc.Id))
                        realGarbageShareds.Add(sc.Id, garbageShareds[sc.Id]);
                    continue;
                }
                // A recovered connectivity joins _scm here, so it takes part in every later step
                // as a normal shared connectivity.
                _scm.Add(sc);
                realRecovers++;
            }
            if(realRecovers > 0) _logger.Trace("total recover shared connectivities : " + realRecovers);
            _logger.Trace("End");
            return realGarbageShareds;
        }

        /// <summary>
        /// Drops, in every creation info, the name links whose id is in the removal map; a name
        /// left with no links is removed completely. Example: name N linked to ids a and b, with b
        /// being removed, keeps only a; if both are removed, N is deleted.
        /// </summary>
        private void RepairNames(Dictionary<string, EntityPack> rmvSharedEntities)
        {
            _logger.Trace("Removal shared names...");
            foreach (ObjectCreationInfo info in _ocm.CreationInfos.Values)
            {
                // The names are copied first because entries of the map are reassigned inside the
                // loop.
                List<string> names = new List<string>(info.NameToEntityInfoMap.Keys);
                Dictionary<string, int> removalNames = new Dictionary<string, int>();
                foreach (string name in names)
                {
                    List<NameLinkInfo> nameList = info.NameToEntityInfoMap[name];
                    int ori = nameList.Count;
                    List<NameLinkInfo> newList = new List<NameLinkInfo>();
                    foreach (NameLinkInfo link in nameList)
                    {
                        if (!rmvSharedEntities.ContainsKey(link.Id))
                            newList.Add(link);
                        else _logger.Error("remove name : " + name + ", id : " + link.Id);
                    }
                    if (ori != newList.Count) info.NameToEntityInfoMap[name] = newList;
                    // Emptied names are only collected here and removed after the loop over names
                    // ends.
                    if (newList.Count == 0) removalNames.Add(name, 0);
                }

                if(removalNames.Count > 0) _logger.Trace("Entire removal names...");
                foreach (string key in removalNames.Keys)
                {
                    _logger.Error(" Remove name:" + key);
                    info.NameToEntityInfoMap.Remove(key);
                }
            }
        }

        /// <summary>
        /// Checks name links against the loaded designs. A link with no design id is kept. A link
        /// to a removed id or to a design outside the project is dropped. A link to a design that
        /// is not loaded is kept. Any other link is kept only if that design's usage manager
        /// (ThirdItem) holds its id; each failure adds to removalCount.
        /// </summary>
        private void RepairUnusedGeneralEntityNames(Dictionary<string, EntityPack> rmvSharedEntities)
        {
            _logger.Trace("Removal names...");
            foreach (ObjectCreationInfo info in _ocm.CreationInfos.Values)
            {
                List<string> removalNames = new List<string>();
                Dictionary<string, List<NameLinkInfo>> newNameLinkInfo = new Dictionary<string, List<NameLinkInfo>>();
                foreach (KeyValuePair<string, List<NameLinkInfo>> kv in info.NameToEntityInfoMap)
                {
                    string name = kv.Key;
                    List<NameLinkInfo> nameList = kv.Value;

                    int ori = nameList.Count;
                    int removalCount = 0;
                    List<NameLinkInfo> newList = new List<NameLinkInfo>();
                    foreach (NameLinkInfo link in nameList)
                    {
                        string designId = link.DesignId;
                        if (String.IsNullOrEmpty(designId))
                        {
                            newList.Add(link);
                            continue;
                        }
                        string id = link.Id;
                        if (rmvSharedEntities.ContainsKey(id))
                        {
                            continue;
                        }

                        if (!_designs.ContainsKey(designId))
                        {
                            continue;
                        }
                        if (!_documents.ContainsKey(designId))
                        {
                            newList.Add(link);
                            continue;
                        }
                        EntityManager em = _documents[designId].ThirdItem;
                        if (em.Contains(id)) newList.Add(link);
                        else removalCount++;
                    }
                    // Only the usage manager failures are counted, so the name is removed only
                    // when every one of its links failed that check. Links dropped for the other
                    // reasons don't count.
                    if (removalCount == ori)
                    {
                        removalNames.Add(name);
                        continue;
                    }
                    // The list is replaced only when at least one link failed the usage check.
                    // Example: 2 links, one failing, one kept, give removalCount 1 and a new list
                    // of 1.
                    if (removalCount == 0) continue;
                    if (newList.Count > 0) newNameLinkInfo.Add(name, newList);
                }
                // Removals and replacements are applied after the loop, once
                // info.NameToEntityInfoMap is no longer being enumerated.
                foreach (string name in removalNames)
                {
                    info.NameToEntityInfoMap.Remove(name);
                }

                List<string> names = new List<string>(newNameLinkInfo.Keys);
                foreach (string name in names)
                {
                    info.NameToEntityInfoMap[name] = newNameLinkInfo[name];
                }
            }
        }

        /* Description : If our database's name maps doesn't containes general entity's name,
         *                  this function will restore its relations.
         * Reason : logic issue or database operating error.
         */
        private void RepairUsedGeneralEntityNames()
        {
            _logger.Trace("Add used general entity names...");
            // Each design's entity manager is scanned: entities that are not EntityPacks, have no
            // creation info, are GovComponent or are already listed are skipped. Each remaining
            // entity gets a link saved under its own name with this design's id.
            foreach (var kv in _entityMgrs)
            {
                string designId = kv.Key;
                EntityManager em = kv.Value;
                foreach (ICircuitEntity value in em.Entities.Values)
                {
                    EntityPack item = value as EntityPack;
                    if (item == null) continue;
                    ObjectCreationInfo info = _ocm.CreationInfo(item);
                    if (info == null) continue;
                    EntityType type = (EntityType)item.Type;
                    if (type == EntityType.GovComponent) continue;
                    if (info.Contains(item)) continue;
                    NameLinkInfo nameLinkInfo = new NameLinkInfo()
                    {
                        Id = item.Id,
                        DesignId = designId,
                        Saved = true
                    };
                    info.AddItem(item.Name, nameLinkInfo);
                }
            }
        }

        /// <summary>
        /// Deletes each removal id from _sem and _scm, and deletes its pin manager from the project
        /// when the entity is a pin container that has one. A null map value skips the pin manager
        /// step.
        /// </summary>
        private void RemoveGarbages(Dictionary<string, EntityPack> rmvEntities)
        {
            foreach (var kv in rmvEntities)
            {
                IPinContainer ipc = kv.Value as IPinContainer;
                if (ipc != null && _project.ContainsPinManager(kv.Key)) _project.RmvPinManager(kv.Key);
                _sem.Rmv(kv.Key);
                _scm.Rmv(kv.Key);
            }

            // remove false child shared conn
            List<string> removals = new List<string>();
            // The ids are gathered first because _scm.Rmv changes the collection being enumerated.
            // Afterwards every id left in _scm also exists in _sem.
            foreach (string id in _scm.Entities.Keys)
            {
                if (_sem.Contains(id)) continue;
                removals.Add(id);
            }
            foreach (string removal in removals)
            {
                _scm.Rmv(removal);
            }
        }

        /// <summary>
        /// Restores a missing parent for each shared connectivity that has usage and is present in
        /// _sem, using only the first design in its count map. The path runs from the usage's first
        /// schematic connectivity to its entity connectivity, then to that connectivity's parent
        /// entity connectivity, whose EntityId becomes the parent when it is a shared entity. Any
        /// missing link in that chain skips the connectivity.
        /// </summary>
        private void RecoverSharedConnRelations()
        {
            _logger.Trace("Recover shared connectivitiy's relations...");
            foreach (var kv in _scm.Entities)
            {
                ShareConn sc = kv.Value as ShareConn;
                if (sc == null || sc.ExistParent || sc.EmptyUsage) continue;
                if (!_sem.Contains(sc.Id)) continue;
                // Only one design is looked at, the first key of the count map, and only the first
                // schematic id of its usage at 520.
                string designId = sc.UsedSchemCountPerDesignMap.Keys.First();
                if (!_documents.ContainsKey(designId)) continue;
                EntityManager schm = _documents[designId].FirstItem;
                EntityManager encm = _documents[designId].SecondItem;
                EntityManager usagem = _documents[designId].ThirdItem;
                Usage usage = usagem.Find<Usage>(sc.Id);
                if (usage == null || usage.EmptyUsageCount) continue;
                string schmId = usage.SchmIds.First();
                SchmConn schmConn = schm.Find<SchmConn>(schmId);
                if (schmConn == null) continue;
                EntityConn ec = encm.Find<EntityConn>(schmConn.EntityConnId);
                if (ec == null) continue;
                if (!ec.ExistParent) continue;
                EntityConn pec = encm.Find<EntityConn>(ec.ParentId);
                if (pec == null) continue;
                string psaId = pec.EntityId;
                if (!_sem.Contains(psaId)) continue;
                sc.ParentId = psaId;
                LogRecoverParentChildRelation(psaId, sc.Id);
            }
            _logger.Trace("-----------------------------------------------");
        }

        private void LogRecoverParentChildRelation(string parentId, string childId)
        {
            // Both ids were checked against _sem by the caller before this is called.
            EntityPack parentEp = _sem.Find<EntityPack>(parentId);
            EntityPack childEp = _sem.Find<EntityPack>(childId);
            _logger.Trace("Parent name : " + parentEp.Name + ", id : " + parentId +
                " Child name : " + childEp.Name + ", id : " + childId);
        }

        /// <summary>
        /// Rebuilds a pin manager for every shared pin container. The first pass takes a container
        /// whose shared entity is a PinContainerEntity together with its child pin entities. The
        /// second pass adds each shared PinEntity that has a parent and usage to its parent's list,
        /// creating the list if needed. Each list becomes a new PinManager whose mapped pin numbers
        /// are re-added.
        /// </summary>
        private void RecoverPinManagers(Dictionary<string, EntityPack> rmvEntities)
        {
            _logger.Trace("Recover pin managers...");
            Dictionary<string, List<PinEntity>> pinContainer = new Dictionary<string, List<PinEntity>>();
            foreach (var kv in _scm.Entities)
            {
                // outter pin container
                ShareConn sc = kv.Value as ShareConn;
                if (sc == null) continue;
                if (!_sem.Contains(sc.Id)) continue;
                PinContainerEntity pce = _sem.Find<PinContainerEntity>(sc.Id);
                if (pce == null) continue;
                // A container that already has a list is skipped.
                if (pinContainer.ContainsKey(pce.Id)) continue;
                List<PinEntity> pinEntities = FindQueries.AllDesignChildPinCacheEntities<PinEntity>(_app, _sem, sc);
                if (pinEntities == null) continue;
                pinContainer.Add(pce.Id, pinEntities);
            }

            // inner pin container
            foreach (var kv in _scm.Entities)
            {
                ShareConn sc = kv.Value as ShareConn;
                if (sc == null || !sc.ExistParent || sc.UsedSchemCountPerDesignMap.Count == 0) continue;
                if (!_sem.Contains(sc.Id)) continue;
                if (!_sem.Contains(sc.ParentId)) continue;
                PinEntity pe = _sem.Find<PinEntity>(sc.Id);
                if (pe == null) continue;
                string parentId = sc.ParentId;
                if (!pinContainer.ContainsKey(parentId))
                    pinContainer.Add(parentId, new List<PinEntity>());
                pinContainer[parentId].Add(pe);
            }

            _logger.Trace("Number of recover pin containers : " + pinContainer.Count);
            foreach (var kv in pinContainer)
            {
                if (rmvEntities.ContainsKey(kv.Key)) continue;
                EntityPack ep = _sem.Find<EntityPack>(kv.Key);
                List<PinEntity> pinEntities = kv.Value;
                if (pinEntities == null) continue;
                int pinNumbers = pinEntities.Count;
                // An existing manager's NumOfPinCreated wins over the pin count. Example: 4 pins
                // and no stored manager give 4; a stored manager reporting 7 gives 7.
                if (_pms.ContainsKey(kv.Key)) pinNumbers = _pms[kv.Key].NumOfPinCreated;
                PinManager pm = new PinManager(kv.Key) { NumOfPinCreated = pinNumbers };
                _uptPms.Add(pm);
                _logger.Trace("    Update pin manager. Pin container name : " + ep.Name +
                              ", id : " + ep.Id + ", pin numbers : " + pinNumbers);

                // find removal numbers mappings
                _logger.Trace("    Mapped pin numbers...");
                foreach (PinEntity pe in pinEntities)
                {
                    // Only pins whose MappedNumber is set have their numbers recorded in the new
                    // manager.
                    if (!pe.MappedNumber) continue;
                    pm.AddPinNumber(pe.Number);
                    _logger.Trace("       " + pe.Number);
                }
            }
            _logger.Trace("-----------------------------------------------");
        }

        /// <summary>
        /// Rebuilds ConductorConnUsageItems for every shared wire entity that has a shared
        /// connectivity. For each loaded design in its count map, the wire's usage is found, and
        /// every schematic connectivity of that usage yields one item per matched schematic id
        /// whose connection info string is not empty.
        /// </summary>
        private void RecoverCrossReferences()
        {
            _logger.Trace("Recover cross references...");
            const int wireType = (int)EntityType.Wire;
            // One CircuitDesign is reused; its id, name and four managers are overwritten for each
            // design, so the FindQueries calls see only the current design's data.
            CircuitDesign cd = new CircuitDesign {CDocument = new Design()};

            foreach (var value in _sem.Entities.Values)
            {
                var wire = value as EntityPack;
                if (wire == null) continue;
                if (wire.Type != wireType) continue;
                ShareConn sc = _scm.Find<ShareConn>(value.Id);
                if (sc == null) continue;

                List<ConductorConnUsageItem> conductorConUsages = new List<ConductorConnUsageItem>();
                _logger.Trace("    wire name:" + wire.Name + ", id:" + value.Id);
                foreach (string designId in sc.UsedSchemCountPerDesignMap.Keys)
                {
                    if (!_documents.ContainsKey(designId)) continue;
                    DesignDB design = _designs[designId];
                    Triple<EntityManager, EntityManager, EntityManager> docs = _documents[designId];

                    cd.Project = _project;
                    cd.Id = design.Id;
                    cd.Name = design.Name;
                    cd.CDocument.SchematicConnMgr = docs.FirstItem;
                    cd.CDocument.EntityConnMgr = docs.SecondItem;
                    cd.CDocument.UsageMgr = docs.ThirdItem;
                    cd.CDocument.EntityMgr = _entityMgrs[designId];


                    Usage usage = FindQueries.Usage(cd, value.Id);
                    if (usage == null) continue;
                    if (usage.EmptyUsageCount) continue;
                    foreach (string schmId in usage.SchmIds)
                    {
                        SchmConn schm = FindQueries.Schm(cd, schmId);
                        if (schm == null) continue;
                        if (!schm.ExistMatchs) continue;
                        foreach (string matchedSchmId in schm.MatchIds.Keys)
                        {
                            string matchInfo = FindQueries.WireConnectionInfoString(cd, _sem, matchedSchmId);
                            if (String.IsNullOrEmpty(matchInfo)) continue;
                            ConductorConnUsageItem conItem = new ConductorConnUsageItem()
                            {
                                PinOwnerDesignId = designId,
                                SchematicPinId = matchedSchmId,
                                CrossReferenceInfo = matchInfo
                            };
                            conductorConUsages.Add(conItem);
                            _logger.Trace("    cri string : " + matchInfo + ", pin owner design id & name : " +
                                          designId + "{" + design.Name + "}, pin schm id : " + matchedSchmId);
                        }
                    }
                }
                // The list is replaced even when empty, so a wire with no matches ends with no
                // conductor connection items.
                sc.ConductorConnUsageItems = conductorConUsages;
                _logger.Trace("     number of conductor connections: " + conductorConUsages.Count);
            }
            _logger.Trace("-----------------------------------------------");
        }

        private void RecoverNamesAttrs()
        {
            // Maps entity ids to design ids, first from every design's entity manager.
            // Dictionary.Add throws if the same id appears in two designs' entity managers, so ids
            // must be unique across designs here.
            Dictionary<string, string> schmAttrToDesignId = new Dictionary<string, string>();
            foreach (KeyValuePair<string, EntityManager> kv in _entityMgrs)
            {
                string designId = kv.Key;
                EntityManager em = kv.Value;
                foreach (ICircuitEntity value in em.Entities.Values)
                {
                    schmAttrToDesignId.Add(value.Id, designId);
                }
            }

            // check up share entity
            var removeShared = new Dictionary<string, int>();
            foreach (ICircuitEntity sharedValue in _sem.Entities.Values)
            {
                // if shared entity already exist
                if (schmAttrToDesignId.ContainsKey(sharedValue.Id))
                    removeShared.Add(sharedValue.Id, 0);
                else
                {
                    // Shared entities map to an empty design id, which at the end becomes the
                    // DesignId of their name links. A shared EntityPack whose name is missing from
                    // its creation info is added through AddItem("", ep).
                    schmAttrToDesignId.Add(sharedValue.Id, "");
                    EntityPack ep = sharedValue as EntityPack;
                    if (ep != null)
                    {
                        ObjectCreationInfo info = _ocm.CreationInfo(ep);
                        if (info != null)
                        {
                            if (!info.NameToEntityInfoMap.ContainsKey(ep.Name))
                                info.AddItem("", ep);
                        }
                    }
                }
            }

            _logger.Error("mismatch general & shared count: " + removeShared.Count);
            _logger.Error("mismatch shared info...");
            foreach (var kv in removeShared)
            {
                // The entity is looked up only for logging; the ids are removed from _sem and _scm
                // whether or not the lookup finds an EntityPack.
                EntityPack removeEp = _sem.Find<EntityPack>(kv.Key);
                if (removeEp != null)
                {
                    string designId = schmAttrToDesignId[kv.Key];
                    string designName = "";
                    if (_designs.ContainsKey(designId))
                        designName = _designs[designId].Name;
                    _logger.Trace("name: " + removeEp.Name + ", design name: " + designName);
                }
                // remove
                _sem.Rmv(kv.Key);
                _scm.Rmv(kv.Key);
            }

            // check up crefnames
            foreach (ObjectCreationInfo info in _ocm.CreationInfos.Values)
            {
                foreach (var kv in info.NameToEntityInfoMap)
                {
                    foreach (NameLinkInfo value in kv.Value)
                    {
                        // Every link is marked saved. DesignId is set from the map: a design id
                        // for design entities, empty for shared ones; links whose id is in neither
                        // keep their DesignId.
                        value.Saved = true;

                        if (schmAttrToDesignId.ContainsKey(value.Id))
                            value.DesignId = schmAttrToDesignId[value.Id];
                    }
                }
            }
        }

        private bool UpdateDB(Dictionary<string, EntityPack> rmvEntities)
        {
            // One message carries all changes. The project delete query and the small-document
            // deletes are added to msg.Queries first, then the single update query holding every
            // update is added at the end.
            NetMessage msg = new NetMessage(AccessConfiguration.User, Apps.Brilator.ToString());
            NetQuery query = new NetQuery(Operations.Update);

            // The check adds missing designs to the project DB itself, so the project DB is added
            // to the update only when that changed it.
            if(IsDifferProjectToDesignRelations(_project.PDB))
                NetObjAdder.AddUpdate(_project.PDB, Tables.PDB, query);

            NetObjAdder.AddUpdate(_scm, Tables.EntityMgr, query);
            NetObjAdder.AddUpdate(_sem, Tables.EntityMgr, query);
            NetObjAdder.AddUpdate(_ocm, Tables.EntityMgr, query);

            NetQuery deleteQr = NetQuery.DeleteQuery((int)Tables.Project, _project.Id);
            msg.Queries.Add(deleteQr);
            // Only removed entities that are pin containers have their small document deleted;
            // null map values fail the cast and are skipped.
            foreach (EntityPack ep in rmvEntities.Values)
            {
                IPinContainer ipc = ep as IPinContainer;
                if (ipc != null)
                {
                    NetObjAdder.AddDeleteSmallDoc(ep.Id, msg);
                }
            }

            foreach (PinManager pm in _uptPms)
            {
                NetObjAdder.AddUpdate(pm, Tables.PinManager, query);
            }

            if (_updateUsageMgrDesignIds.Count > 0)
                _logger.Trace("number of updated usage managers in diagram:" + _updateUsageMgrDesignIds.Count);
            // Every marked design came from _documents, so the lookup below finds it.
            foreach (string designId in _updateUsageMgrDesignIds.Keys)
            {
                EntityManager em = _documents[designId].ThirdItem;
                if(em != null)
                    NetObjAdder.AddUpdate(em, Tables.EntityMgr, query);
            }

            msg.Queries.Add(query);
            MessageSender ms = new MessageSender(msg);
            // The send waits for the reply; Repair's result depends on whether ProperMsg accepts
            // that reply.
            NetMessage rcvMsg = ms.Send(true);
            if (NetObjBool.ProperMsg(rcvMsg)) return true;
            return false;
        }

        /// <summary>
        /// Adds every project design id to the project DB and reports whether any AddDesign call
        /// returned true. The loop does not stop at the first true, so all designs are added.
        /// Example: designs A and B with only A present: AddDesign(B) returns true, so the result
        /// is true.
        /// </summary>
        private bool IsDifferProjectToDesignRelations(ProjectDB updateProjectDb)
        {
            var designIds = _designs.Keys;
            bool differ = false;
            foreach (var designId in designIds)
            {
                if (updateProjectDb.AddDesign(designId)) differ = true;
            }
            return differ;
        }
    }
}
