/*
 * Loads a project's shared connectivity manager, shared entity manager, object creation manager,
 * stored pin managers and per-design diagram managers from the database. It then reconciles them
 * so that usage counts, shared entities, name registrations, parent links, pin managers and cable
 * cross references agree with each other, and writes the result back in one message.
 * ProjectRepairer.Repair drives a fixed sequence of private steps that share state only through
 * the fields filled by CollectDocuments. Each step reads what earlier steps left behind, so the
 * order matters: the removal map built early is consumed by name repair, pin manager recovery and
 * the database update.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using NLog;
using System;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using Lemonade;
using CircuitDesignPackage.Connectivity;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;
using CircuitDesignPackage.Data;

namespace ProjectSystem
{
    /// <summary>
    /// Holds the state of a single repair run. Every private method works on fields that
    /// CollectDocuments fills, so none of them can do useful work until CollectDocuments has
    /// returned true.
    /// </summary>
    public class ProjectRepairer
    {
        //********************************** Member Variables ***************************************
        #region Member Variables
        private readonly IApp _app;
        /// <summary>
        /// Source of the database managers and the design list. It is also the target of pin
        /// manager removal and of the final creation manager update.
        /// </summary>
        private readonly Project _project;
        private readonly Logger _logger;

        //from database
        private EntityManager _scm;
        /// <summary>
        /// Shared entities keyed by id. Ids are expected to match those in _scm, and RemoveGarbages
        /// drops any _scm entry that has no matching id here.
        /// </summary>
        private EntityManager _sem;
        /// <summary>
        /// Holds creation infos keyed by EntityType. Each one maps a name to a list of
        /// NameLinkInfo, and every name repair step edits these lists.
        /// </summary>
        private ObjectCreationManager _ocm;
        /// <summary>
        /// Designs that belong to the project, keyed by design id. A design id missing from here
        /// counts as a removed design.
        /// </summary>
        private Dictionary<string, DesignDB> _designs;
        /// <summary>
        /// Pin managers rebuilt by RecoverPinManagers. UpdateDB writes them out as a batch.
        /// </summary>
        private List<PinManager> _uptPms;
        /// <summary>
        /// Pin managers already stored, keyed by pin container id. They are read only to carry
        /// NumOfPinCreated over into the rebuilt managers.
        /// </summary>
        private Dictionary<string, PinManager> _pms;
        /// <summary>
        /// Per design id, a triple of schematic connectivity manager (FirstItem), entity
        /// connectivity manager (SecondItem) and usage manager (ThirdItem), in the order
        /// CollectDocuments builds it.
        /// </summary>
        private Dictionary<string, Triple<EntityManager, EntityManager, EntityManager>> _documents;
        /// <summary>
        /// Entity manager of each loaded design. It shares its keys with _documents.
        /// </summary>
        private Dictionary<string, EntityManager> _entityMgrs;

        // update to database
        private Dictionary<string, int> _updateUsageMgrDesignIds;
        #endregion

        //********************************** Public Methods ***************************************
        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="app"></param>
        /// <param name="project"></param>
        public ProjectRepairer(IApp app, Project project)
        {
            this._app = app;
            this._project = project;
            this._logger = app.Logger;
            this._pms = new Dictionary<string, PinManager>();
            this._uptPms = new List<PinManager>();
            // The static CachedFinder caches of connectivity, usage and diagram managers are
            // cleared when the repairer is constructed, not when Repair runs.
            CachedFinder.ClearCvtyAndUsageManagers();
            CachedFinder.ClearDiagramManagers();
        }

        /// <summary>
        /// Repairs the project
        /// </summary>
        /// <returns></returns>
        public bool Repair()
        {
            // If any of the shared managers, the pin managers or the diagram managers cannot be
            // loaded, Repair returns false before anything is modified.
            bool result = CollectDocuments();
            if (result == false)
                return false;

            // modify diagram usages
            _logger.Trace("------- Begin to clear shared objects -------");
            // Usages are reconciled first per design, then per shared connectivity. Both passes
            // drop schematic usage items whose schematic no longer exists and adjust
            // UsedSchemCountPerDesignMap, so the counts are final before CollectSharedRmvEntities
            // tests EmptyUsage.
            ModifyDiagramUsages();

            // modify share connectivities
            ModifyShareConnectivities();

            // collect removal entities by shared connectivity
            var rmvSharedEntities = CollectSharedRmvEntities(); // KEY : REMOVAL ENTITIES ID

            // collect garbage entities
            var garbageShareds = CollectGarbageSharedEntities(); // KEY : REMOVAL ENTITIES ID
            // recovert shared connectivity
            var reShareds = RecoverShareConns(garbageShareds);
            // rmvSharedEntities holds connectivities left without usage, garbageShareds holds
            // shared entities with no connectivity, and reShareds holds the garbage that
            // RecoverShareConns could not give a connectivity.
            _logger.Trace("number of removal entities : " + rmvSharedEntities.Count);
            _logger.Trace("number of garbage entities : " + garbageShareds.Count);
            _logger.Trace("number of real garbage entities : " + reShareds.Count);
            // Garbage that received a new connectivity stays in the project. Only the
            // unrecoverable part is copied into rmvSharedEntities, which is the map passed to
            // every later step, so the total logged next is taken from it.
            DictionaryUtil.Copy(reShareds, rmvSharedEntities);
            _logger.Trace("total removal entities : " + rmvSharedEntities.Count);

            // Removal runs before name repair and pin manager recovery because those steps look
            // entities up in _sem and _scm and must no longer find the removed ones.
            RemoveGarbages(rmvSharedEntities);

            // repair names in box master
            RepairNames(rmvSharedEntities);
            // Unused name links are pruned before used design entities are registered, so a name
            // whose links all vanished is deleted and can then be added back fresh from the design
            // entity managers.
            RepairUnusedGeneralEntityNames(rmvSharedEntities);
            RepairUsedGeneralEntityNames();

            // recover parent-child relation of shared connectivity
            RecoverSharedConnRelations();

            // recover pin managers
            RecoverPinManagers(rmvSharedEntities);

            // recover cross references
            RecoverCrossReferences();

            // This step can also remove shared entities whose id appears in a design entity
            // manager. Those removals are not added to rmvSharedEntities.
            RecoverNamesAttrs();

            // Reconciles creation info names with the entities that actually exist and with their
            // current names, then hands the creation manager to the project.
            RecoverCreateInInfoEntityNames();

            // update DB
            bool updateResult = UpdateDB(rmvSharedEntities);
            // On a failed send Repair returns false, but the in-memory managers keep every change
            // made above.
            if (updateResult == false)
            {
                _logger.Trace("error to update DB in repairing project");
                return false;
            }

            _logger.Trace("------- End of clear shared objects -------");
            return true;

        }
        #endregion
        //********************************** Private Methods ***************************************
        #region Private Methods
        private bool CollectDocuments()
        {
            // Each of the three shared managers is required. A null one returns false immediately,
            // and fields assigned before that point keep their values.
            _scm = _project.ShareConnMgrFromDB;
            if (_scm == null)
                return false;

            _sem = _project.ShareEntityMgrFromDB;
            if (_sem == null)
                return false;

            _ocm = _project.ObjectCreationMgrFromDB;
            if (_ocm == null)
                return false;

            // Pin managers are fetched only for shared entities implementing IPinContainer, using
            // their entity ids as document keys.
            var pcEntityIds = new List<string>();
            foreach ( var e in _sem.Entities.Values)
            {
                var pc = e as IPinContainer;
                if (pc == null)
                    continue;
                pcEntityIds.Add(e.Id);
            }
            // The pin manager database name is built from the CirTreeOfService app, while UpdateDB
            // writes into the database named after the active module.
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CirTreeOfService.ToString());
            _pms = NetObjGetter.FindDocuments<PinManager>(dbName, CollectionNames.PinMgrs, pcEntityIds);
            if (_pms == null)
                return false;

            _documents = new Dictionary<string, Triple<EntityManager, EntityManager, EntityManager>>();
            _entityMgrs = new Dictionary<string, EntityManager>();

            // Fills _designs, which later steps use to tell a removed design from one that merely
            // was not loaded.
            _designs = _project.FindDesigns();
            _updateUsageMgrDesignIds = new Dictionary<string, int>();

            // Used only as a set of categories to load: basic symbols, diagrams, system blocks and
            // modules. The int values carry no meaning here.
            var categories = new Dictionary<DocumentCategory, int>();
            categories.Add(DocumentCategory.BasicSymbol, 0);
            categories.Add(DocumentCategory.Diagram, 0);
            categories.Add(DocumentCategory.SystemBlock, 0);
            categories.Add(DocumentCategory.Module, 0);
            // Returns, per design id, the schematic connectivity, entity connectivity, usage and
            // entity managers of that design.
            var fileDiagramMems = NetObjGetter.GetDiagramMems(_designs.Values, categories);
            if (fileDiagramMems == null)
                return false;

            foreach( var kv in fileDiagramMems)
            {
                var schmMgr = kv.Value.SchematicConnMgr;
                var entityConnMgr = kv.Value.EntityConnMgr;
                var usageMgr = kv.Value.UsageMgr;
                var entityMgr = kv.Value.EntityMgr;
                // The triple order set here (schematic, entity connectivity, usage) is what every
                // FirstItem, SecondItem and ThirdItem access relies on.
                _documents.Add(kv.Key, new Triple<EntityManager, EntityManager, EntityManager>(schmMgr, entityConnMgr, usageMgr));
                _entityMgrs.Add(kv.Key, entityMgr);
            }

            return true;
        }

        /// <summary>
        /// Walks each loaded design's usage manager. Every Usage is trimmed to the schematic usage
        /// items whose id still exists in that design's schematic manager. A Usage with a ShareConn
        /// then gets that design's count set to the surviving number, and a Usage left empty is
        /// removed. Example: a usage has 3 items and 1 schematic is gone, so 2 remain; if the
        /// ShareConn recorded 3 for this design it becomes 2, and if the design was not recorded,
        /// IncreaseUsage adds it with 2.
        /// </summary>
        private void ModifyDiagramUsages()
        {
            _logger.Trace("Removal or recovery usages in design...");
            foreach (var kv in _documents)
            {
                var designId = kv.Key;
                var v = kv.Value;
                var schm = v.FirstItem;
                var usage = v.ThirdItem;

                // Ids are collected and removed after the loop because usage.Entities is being
                // enumerated.
                var rmvIds = new List<string>();

                foreach (var e in usage.Entities.Values)
                {
                    var u = e as Usage;
                    if (u == null)
                        continue;

                    var schmIds = new List<SchemUsageItem>();
                    foreach (var item in u.SchemUsageItems)
                    {
                        var schmId = item.Id;
                        if (schm.Contains(schmId))
                            schmIds.Add(item);
                    }
                    // The list is reassigned only when at least one item was dropped.
                    if (schmIds.Count != u.SchemUsageItems.Count)
                        u.SchemUsageItems = schmIds;

                    if (schmIds.Count == 0)
                        rmvIds.Add(u.Id);

                    // A usage with no matching ShareConn is still trimmed and possibly removed,
                    // but has no count to update.
                    var shareConn = _scm.Find<ShareConn>(u.Id);
                    if (shareConn == null)
                        continue;

                    // An emptied usage is skipped here. Its stale count entry is dropped later by
                    // ModifyShareConnectivities, because the usage itself is removed below.
                    if (schmIds.Count == 0)
                        continue;

                    if (shareConn.ExistUsage(designId))
                    {
                        int count = shareConn.UsedSchemCountPerDesignMap[designId];
                        if (schmIds.Count != count)
                        {
                            _logger.Trace("recover usage, old count = " + count + ", new count = " + schmIds.Count);
                            shareConn.UsedSchemCountPerDesignMap[designId] = schmIds.Count;
                        }
                    }
                    else
                    {
                        shareConn.IncreaseUsage(designId, schmIds.Count);
                    }

                } // end foreach usage items in design

                // Marks the design so UpdateDB writes its usage manager back.
                if (rmvIds.Count > 0)
                {
                    if (_updateUsageMgrDesignIds.ContainsKey(designId) == false)
                        _updateUsageMgrDesignIds.Add(designId, 0);
                }

                if (rmvIds.Count > 0)
                    _logger.Trace("remove " + rmvIds.Count + " usage items in design : " + designId);
                // Removal happens after the enumeration of usage.Entities has finished, so the
                // manager is not modified while it is being iterated.
                foreach(var rmvId in rmvIds)
                {
                    _logger.Trace("    remove entity id: " + rmvId);
                    if (_updateUsageMgrDesignIds.ContainsKey(designId) == false)
                        _updateUsageMgrDesignIds.Add(designId, 0);
                    usage.Rmv(rmvId);
                }
            }
            _logger.Trace("End of removal usages in design...");
        }

        /// <summary>
        /// Reconciles from the connectivity side. For each ShareConn, every design in its count map
        /// is checked against the loaded designs and that design's usage manager, and the count is
        /// corrected, dropped or removed together with the usage.
        /// </summary>
        private void ModifyShareConnectivities()
        {
            _logger.Trace("Removal shared connectivities & entities...");
            foreach (var kv in _scm.Entities)
            {
                var shareConn = kv.Value as ShareConn;
                if (shareConn == null)
                    continue;

                // The keys are copied because the loop removes entries from
                // UsedSchemCountPerDesignMap.
                var uses = new List<string>(shareConn.UsedSchemCountPerDesignMap.Keys); // clone entire uses item, to avoid exception
                foreach(var use in uses) // use => design id
                {
                    // remove usage managers in diagram
                    if (_documents.ContainsKey(use) == false)
                    {
                        shareConn.RemoveSchmUsage(use);
                        continue;
                    }

                    var schmMgr = _documents[use].FirstItem;
                    var usageMgr = _documents[use].ThirdItem;

                    // The design still exists but has no usage for this connectivity, so only the
                    // count entry is dropped.
                    if (usageMgr.Contains(shareConn.Id) == false)
                    {
                        shareConn.UsedSchemCountPerDesignMap.Remove(use);
                        continue;
                    }

                    // Find cannot miss here because Contains succeeded just above. The usage's
                    // items are trimmed the same way ModifyDiagramUsages does.
                    var usages = usageMgr.Find<Usage>(shareConn.Id);
                    var schmIds = new List<SchemUsageItem>();

                    foreach (var item in usages.SchemUsageItems)
                    {
                        var schmId = item.Id;
                        if (schmMgr.Contains(schmId))
                            schmIds.Add(item);
                    }
                    if (schmIds.Count != usages.SchemUsageItems.Count)
                        usages.SchemUsageItems = schmIds;

                    // remove usage items
                    if ( schmIds.Count == 0)
                    {
                        if (_updateUsageMgrDesignIds.ContainsKey(use) == false)
                            _updateUsageMgrDesignIds.Add(use, 0);
                        usageMgr.Rmv(shareConn.Id);
                        shareConn.RemoveSchmUsage(use);
                    }
                    else
                    {
                        // Otherwise the stored count is replaced by the number of surviving items.
                        // Example: stored 4, surviving 3 gives 3.
                        int num = schmIds.Count;
                        int origNum = shareConn.UsedSchemCountPerDesignMap[use];
                        if (num != origNum)
                            shareConn.UsedSchemCountPerDesignMap[use] = num;
                    }
                }
            }
        }

        /// <summary>
        /// Drops count entries for designs no longer in _designs. Every ShareConn then left with
        /// EmptyUsage goes into the returned map under its id, with the matching EntityPack from
        /// _sem as value, or null when _sem has none.
        /// </summary>
        private Dictionary<string, EntityPack> CollectSharedRmvEntities() // KEY: the id of entity pack
        {
            _logger.Trace("Removal shared connectivities & entities...");
            var rmvEntities = new Dictionary<string, EntityPack>(); // KEY : ID OF ENTITY PACK
            foreach (var kv in _scm.Entities)
            {
                var shareConn = kv.Value as ShareConn;
                if (shareConn == null)
                    continue;
                var rmvDesings = new List<string>(shareConn.UsedSchemCountPerDesignMap.Keys);
                var rmvItems = new List<string>();
                foreach (var use in rmvDesings)
                {
                    // Tested against _designs rather than _documents, so an unloaded design that
                    // still belongs to the project keeps its entry at this point.
                    if (_designs.ContainsKey(use))
                        continue;
                    rmvItems.Add(use);

                }
                foreach (var item in rmvItems)
                {
                    shareConn.UsedSchemCountPerDesignMap.Remove(item);
                }

                // remove empty share connectivities
                if (shareConn.EmptyUsage)
                {
                    // The null placeholder makes sure the id is removed even without a shared
                    // entity. Later consumers handle null values through their as-casts.
                    rmvEntities.Add(shareConn.Id, null);
                    var entity = _sem.Find<EntityPack>(shareConn.Id);
                    if (entity != null)
                    {
                        _logger.Error("id : " + entity.Id + ", name : " + entity.Name);
                        rmvEntities[shareConn.Id] = entity;
                    }
                    else
                        _logger.Error("id : " + shareConn.Id + ", name : null");
                }
            }

            return rmvEntities;
        }

        /// <summary>
        /// Returns every EntityPack in _sem whose id has no entry in _scm, keyed by id: shared
        /// entities that lost their connectivity.
        /// </summary>
        private Dictionary<string, EntityPack> CollectGarbageSharedEntities()
        {
            _logger.Trace("collects garbage shared entities...");
            var garbageEntities = new Dictionary<string, EntityPack>();
            foreach (var e in _sem.Entities.Values)
            {
                var em = e as EntityPack;
                if (em == null)
                    continue;
                if (_scm.Contains(e.Id) == false)
                {
                    _logger.Error("     garbage shared id:" + e.Id + ", type:" + em.Type);
                    garbageEntities.Add(e.Id, em);
                }
            }
            return garbageEntities;
        }

        /// <summary>
        /// Builds a fresh ShareConn for each garbage entity. In every loaded design whose usage
        /// manager has a usage with that id, it counts the schematic usage items that still exist
        /// and trims the usage to them. Connectivities that are not EmptyUsage are added to _scm,
        /// and the rest are returned with their entities for removal. Example: id X is used in
        /// design A with 2 existing schematics, so X is recreated with A:2 and kept; id Y has no
        /// usage anywhere, so it is returned.
        /// </summary>
        private Dictionary<String, EntityPack> RecoverShareConns(Dictionary<string, EntityPack> garbageShareds)
        {
            _logger.Trace("Begin recover shared connectivities...");
            
            var nonRecoverMap = new Dictionary<string, EntityPack>();

            // recover shared connectivities
            var entityIdConnShareConn = new Dictionary<string, ShareConn>(); // Key : entityIds in garbageShareds
            foreach (var garbageShared in garbageShareds.Values)
            {
                // Keys of garbageShareds are entity ids, so each garbage entity gets exactly one
                // new connectivity.
                entityIdConnShareConn.Add(garbageShared.Id, new ShareConn(garbageShared.Id));

                foreach (var kv in _documents)
                {
                    var designId = kv.Key;
                    var schmMgr = kv.Value.FirstItem;
                    var usageMgr = kv.Value.ThirdItem;

                    if (!usageMgr.Contains(garbageShared.Id))
                        continue;

                    var usage = usageMgr.Find<Usage>(garbageShared.Id);
                    var existSchmIds = new List<SchemUsageItem>();
                    foreach (var item in usage.SchemUsageItems)
                        if (schmMgr.Contains(item.Id))
                            existSchmIds.Add(item);
                    // all schemIds in usage manager are disappear, to avoid recovery parent-child relation. That must assure entity pack exist.
                    entityIdConnShareConn[garbageShared.Id].IncreaseUsage(designId,existSchmIds.Count);
                    // uses existing parameter "Count" to recovery parent-child relation in function RecoverSharedConnRelations
                    usage.SchemUsageItems = existSchmIds;
                } // end foreach documents
            } // end foreach garbageShareds.values

            // skip shared connectivities with empty entities
            int recoverCount = 0;
            foreach( var conn in entityIdConnShareConn.Values)
            {
                if (conn.EmptyUsage)
                {
                    if( garbageShareds.ContainsKey(conn.Id) )
                        nonRecoverMap.Add(conn.Id, garbageShareds[conn.Id]);
                    continue;
                }

                // Adding the connectivity to _scm keeps the entity out of the removal map and
                // makes it eligible for parent recovery and pin manager rebuilding.
                _scm.Add(conn);
                recoverCount++;
            }
            if( recoverCount > 0 )
                _logger.Trace("total recover shared connectivities : " + recoverCount);
            _logger.Trace("End");

            return nonRecoverMap;
        }

        /// <summary>
        /// In every creation info, removes each NameLinkInfo whose Id is in the removal map, then
        /// deletes names left with no links. Example: name W1 with links to ids a and b, where b is
        /// removed, keeps only a; a name whose only link is removed disappears.
        /// </summary>
        private void RepairNames(Dictionary<string, EntityPack> rmvSharedEntities)
        {
            _logger.Trace("Removal shared names...");

            foreach (var ci in _ocm.CreationInfos.Values)
            {
                // The keys are copied because values are reassigned while iterating.
                var keys = new List<string>(ci.NameToEntityInfoMap.Keys);
                var removeMap = new Dictionary<string, int>();
                foreach (var name in keys)
                {
                    var idInfos = ci.NameToEntityInfoMap[name];
                    int origNum = idInfos.Count;
                    var nonRmvElems = new List<NameLinkInfo>();
                    foreach (var idInfo in idInfos)
                    {
                        if (!rmvSharedEntities.ContainsKey(idInfo.Id))
                        {
                            nonRmvElems.Add(idInfo);
                            continue;
                        }
                        _logger.Error("remove name : " + name + ", id : " + idInfo.Id);
                    }
                    if (origNum != nonRmvElems.Count)
                        ci.NameToEntityInfoMap[name] = nonRmvElems;

                    if (nonRmvElems.Count == 0)
                        removeMap.Add(name, 0);
                }

                // Empty names are collected and deleted after the loop, so NameToEntityInfoMap is
                // not altered while it is being enumerated.
                if (removeMap.Count > 0)
                    _logger.Trace("Entire removal names...");
                else
                    continue;

                // entire removal
                foreach (var name in removeMap.Keys)
                {
                    _logger.Error(" Remove name:" + name);
                    ci.NameToEntityInfoMap.Remove(name);
                }
            }
        }

        /// <summary>
        /// Per creation info, keeps links without a design id (shared ones). It silently drops
        /// links to removed shared entities or to designs no longer in the project, and keeps links
        /// for project designs that were not loaded. For loaded designs it looks the id up in the
        /// design's ThirdItem (its usage manager); misses are counted in existNum. Afterwards:
        /// every link missing removes the name, no misses leaves the list untouched, and a mix
        /// replaces the list with keepElems. Example: [shared, A present, B missing] gives existNum
        /// 1 of 3, so the list becomes [shared, A].
        /// </summary>
        private void RepairUnusedGeneralEntityNames(Dictionary<string, EntityPack> rmvSharedEntities)
        {
            _logger.Trace("Removal names...");
            foreach (var ci in _ocm.CreationInfos.Values)
            {
                var removeKeys = new List<string>();
                var keepKeys = new Dictionary<string, List<NameLinkInfo>>();
                foreach (var kv in ci.NameToEntityInfoMap)
                {
                    var name = kv.Key;
                    var elems = kv.Value;
                    var origNum = elems.Count;
                    var existNum = 0;
                    var keepElems = new List<NameLinkInfo>();
                    foreach (var elem in elems)
                    {
                        var designId = elem.DesignId;
                        if (string.IsNullOrEmpty(designId)) // shared entity
                        {
                            keepElems.Add(elem);
                            continue;
                        }

                        var entityId = elem.Id;
                        if (rmvSharedEntities.ContainsKey(entityId)) // removed shared entity
                            continue;

                        if (_designs.ContainsKey(designId) == false) // removed design
                            continue;

                        // A project design with no entry in _documents was not loaded, so its
                        // link is kept as it is.
                        if (_documents.ContainsKey(designId) == false)
                        {
                            keepElems.Add(elem);
                            continue;
                        }
                        var schmMgr = _documents[designId].ThirdItem;
                        if (schmMgr.Contains(entityId)) // exists
                            keepElems.Add(elem);
                        else // removed entity
                            ++existNum;
                    }
                    // existNum can equal origNum only if every link belonged to a loaded design
                    // and none of their ids were found.
                    if (existNum == origNum) // all elements do not exist, remove name.
                        removeKeys.Add(name);
                    else if (existNum == 0)  // all elements exist, keep name.
                        continue;
                    else
                    {
                        // In the mixed case keepElems holds at least the links that were found, so
                        // the name is rewritten with those.
                        if (keepElems.Count > 0) // one element exist, repair name.   
                            keepKeys.Add(name, keepElems);
                    }
                }

                // Removals and rewrites are applied after the enumeration of NameToEntityInfoMap
                // has finished.
                foreach (var removeEle in removeKeys)
                {
                    ci.NameToEntityInfoMap.Remove(removeEle);
                }

                // to fix InvalidOperationException: Collection was modified; enumeration operation may not execute.
                var removeKeyResotre = new List<string>(keepKeys.Keys);
                foreach (var resotreKey in removeKeyResotre)
                {
                    ci.NameToEntityInfoMap[resotreKey] = keepKeys[resotreKey];
                }
            }
        }

        /// <summary>
        /// For every EntityPack in each loaded design's entity manager, apart from conductors,
        /// registers the entity's name in its creation info when ci.Contains reports it absent. The
        /// new link carries the design id and is marked Saved.
        /// </summary>
        private void RepairUsedGeneralEntityNames()
        {
            _logger.Trace("Add used general entity names...");
            foreach (var kv in _entityMgrs)
            {
                var designId = kv.Key;
                var entityMgr = kv.Value;
                foreach (var item in entityMgr.Entities.Values)
                {
                    var entity = item as EntityPack;
                    if (entity == null)
                        continue;
                    var ci = _ocm.CreationInfo(entity);
                    if (ci == null)
                        continue;
                    var type = (EntityType)(entity.Type);
                    if (type == EntityType.Conductor)
                        continue;
                    if (ci.Contains(entity))
                        continue;
                    NameLinkInfo nli = new NameLinkInfo
                    {
                        Id = entity.Id,
                        DesignId = designId,
                        Saved = true,
                    };
                    ci.AddItem(entity.Name, nli);
                }
            }
        }
        /// <summary>
        /// Each id in the removal map loses its pin manager in the project (when the value is a pin
        /// container the project holds a manager for), its shared entity and its connectivity.
        /// Afterwards every connectivity whose id has no shared entity is removed as well, so each
        /// remaining _scm entry has a match in _sem.
        /// </summary>
        private void RemoveGarbages( Dictionary<string,EntityPack> rmvEntities /*Key : id of entity pack*/)
        {
            foreach( var kv in rmvEntities)
            {
                var pc = kv.Value as IPinContainer;
                if (pc != null &&
                    _project.ContainsPinManager(kv.Key))
                    _project.RmvPinManager(kv.Key);

                _sem.Rmv(kv.Key);
                _scm.Rmv(kv.Key);
            }
            var doubleCheckRmvIds = new List<string>();
            // Ids are collected first because _scm.Entities is being enumerated.
            foreach( var id in _scm.Entities.Keys)
            {
                if (_sem.Contains(id) == false)
                    doubleCheckRmvIds.Add(id);
            }
            foreach( var id in doubleCheckRmvIds)
            {
                _scm.Rmv(id);
            }
        }

        /// <summary>
        /// For each parentless ShareConn that has usage and a shared entity, takes one design from
        /// its count map. It then follows the design's usage, the first schematic of that usage,
        /// that schematic's entity connectivity, its parent entity connectivity and the parent's
        /// EntityId. If that entity is shared, it becomes the connectivity's ParentId. Any missing
        /// link along the way skips the connectivity.
        /// </summary>
        private void RecoverSharedConnRelations()
        {
            _logger.Trace("Recover shared connectivitiy's relations...");
            foreach (var kv in _scm.Entities)
            {
                var conn = kv.Value as ShareConn;
                if (conn == null || conn.ExistParent || conn.EmptyUsage)
                    continue;

                if (_sem.Contains(conn.Id) == false)
                    continue;

                // Keys.First() returns whichever design enumerates first, so with several designs
                // only that one is consulted.
                var designId = conn.UsedSchemCountPerDesignMap.Keys.First(); // random find only one

                // A design that exists in the project but was not loaded cannot be followed, and
                // the connectivity stays without a parent.
                if (_documents.ContainsKey(designId) == false)
                    continue;

                var schmMgr = _documents[designId].FirstItem;
                var esmMgr = _documents[designId].SecondItem;
                var usageMgr = _documents[designId].ThirdItem;
                var usage = usageMgr.Find<Usage>(conn.Id);

                if (usage == null || usage.EmptyUsageCount)
                    continue;

                var schemId = usage.SchmIds.First(); // every design must only exist one schemIds, informer contributor
                var schm = schmMgr.Find<SchmConn>(schemId);
                if (schm == null)
                    continue;
                var deConn = esmMgr.Find<EntityConn>(schm.EntityConnId);
                if (deConn == null)
                    continue;

                if (deConn.ExistParent == false)
                    continue;

                var deParentConn = esmMgr.Find<EntityConn>(deConn.ParentId);
                if (deParentConn == null)
                    continue;

                var parentEntityId = deParentConn.EntityId;
                // The parent must be a shared entity, so a parent that lives only inside one
                // design is not linked.
                if (_sem.Contains(parentEntityId) == false)
                    continue;

                conn.ParentId = parentEntityId;
                LogRecoverParentChildRelation(parentEntityId, conn.Id);
            } // end foreach sharedConnectivity
            _logger.Trace("-----------------------------------------------");
        }

        /// <summary>
        /// Callers have already checked that both ids exist in _sem, so both lookups are expected
        /// to succeed.
        /// </summary>
        private void LogRecoverParentChildRelation(string parentId, string childId)
        {
            var pe = _sem.Find<EntityPack>(parentId);
            var ce = _sem.Find<EntityPack>(childId);
            _logger.Trace("Parent name : " + pe.Name + ", id : " + parentId + " Child name : " + ce.Name + ", id : " + childId);
        }
        /// <summary>
        /// Maps pin container id to pins in two passes. First, each shared PinContainerEntity with
        /// a connectivity gets the design child pins returned by FindQueries. Second, each shared
        /// PinEntity whose connectivity has a ParentId in _sem and a non-empty count map is
        /// appended to its parent's list. Then every container not being removed gets a new
        /// PinManager. Example: 4 pins, stored manager says 6 created, 2 pins mapped, so
        /// NumOfPinCreated becomes 6 and two numbers are recorded.
        /// </summary>
        private void RecoverPinManagers(Dictionary<string,EntityPack> rmvEntities)
        {
            _logger.Trace("Recover pin managers...");
            var pcIdPinsMap = new Dictionary<string, List<PinEntity>>(); // KEY: PinContainer Id
            foreach (var kv in _scm.Entities)
            {
                var shareConn = kv.Value as ShareConn;
                if (shareConn == null)
                    continue;

                if (_sem.Contains(shareConn.Id) == false)
                    continue;

                var pinContainer = _sem.Find<PinContainerEntity>(shareConn.Id);
                if (pinContainer == null)
                    continue;
                // A container is queried at most once, even if it were met again.
                if (pcIdPinsMap.ContainsKey(pinContainer.Id))
                    continue;
                var pins = FindQueries.AllDesignChildPinCacheEntities<PinEntity>(_app, _sem, shareConn);
                if (pins == null)
                    continue;
                pcIdPinsMap.Add(pinContainer.Id, pins);
            }

            foreach (var kv in _scm.Entities)
            {
                var shareConn = kv.Value as ShareConn;
                if (shareConn == null || shareConn.ExistParent == false || shareConn.UsedSchemCountPerDesignMap.Count == 0)
                    continue;

                if (_sem.Contains(shareConn.Id) == false)
                    continue;

                if (_sem.Contains(shareConn.ParentId) == false)
                    continue;


                var pin = _sem.Find<PinEntity>(shareConn.Id);
                if (pin == null)
                    continue;
                var pinContainerId = shareConn.ParentId;

                // A parent that was not collected in the first pass gets an empty list before the
                // pin is added.
                if (pcIdPinsMap.ContainsKey(pinContainerId) == false)
                    pcIdPinsMap.Add(pinContainerId, new List<PinEntity>());
                pcIdPinsMap[pinContainerId].Add(pin);
            }
            _logger.Trace("Number of recover pin containers : " + pcIdPinsMap.Count);

            foreach (var pcIdPinsKv in pcIdPinsMap)
            {
                // Containers being removed get no manager, because UpdateDB deletes their
                // documents.
                if (rmvEntities.ContainsKey(pcIdPinsKv.Key))
                    continue;
                var pinContainer = _sem.Find<EntityPack>(pcIdPinsKv.Key);
                var pins = pcIdPinsKv.Value;
                if (pins == null) // never
                    continue;
                int pcNum = pins.Count;
                // A stored count wins over the current number of pins, so pin numbering continues
                // from the stored count.
                if (_pms.ContainsKey(pcIdPinsKv.Key))
                    pcNum = _pms[pcIdPinsKv.Key].NumOfPinCreated;
                var newPm = new PinManager(pcIdPinsKv.Key) { NumOfPinCreated = pcNum };
                _uptPms.Add(newPm);
                _logger.Trace("    Update pin manager. Pin container name : " + pinContainer.Name + ", id : " + pinContainer.Id  + ", pin numbers : " + pcNum);
                _logger.Trace("    Mapped pin numbers...");
                foreach (var pin in pins) 
                {
                    // Pins without a mapped number are still counted in pcNum but add no number to
                    // the manager.
                    if(pin.MappedNumber == false)
                        continue; 
                    newPm.AddPinNumber(pin.Number); // pm only record mapped number.
                    _logger.Trace("       " + pin.Number);
                }
            }
            _logger.Trace("-----------------------------------------------");
        }

        /// <summary>
        /// For every shared ElectricCable entity with a ShareConn, rebuilds ConductorConnUsageItems
        /// from scratch. For each loaded design in the cable's count map, it scans the schematics
        /// of the cable's usage that have matches, and every matched pin schematic id with a
        /// non-empty cross-reference string yields an item carrying the design id, pin schematic id
        /// and that string.
        /// </summary>
        private void RecoverCrossReferences()
        {
            _logger.Trace("Recover cross references...");
            var eeType = (int)EntityType.ElectricCable;
            // One CircuitDesign object is reused for all designs. Its id, name and four managers
            // are overwritten before each lookup, so the queries below always see the current
            // design.
            var design = new CircuitDesign();
            design.CDocument = new CircuitDesignPackage.Document.Design();

            foreach (var e in _sem.Entities.Values)
            {
                var se = e as EntityPack;
                if (se == null)
                    continue;

                if (se.Type != eeType)
                    continue;

                var conn = _scm.Find<ShareConn>(e.Id);
                if (conn == null)
                    continue;
                var connInfos = new List<ConductorConnUsageItem>();
                _logger.Trace("    wire name:" + se.Name + ", id:" + e.Id);
                foreach (var designId in conn.UsedSchemCountPerDesignMap.Keys)
                {
                    // Designs that were not loaded are skipped, so their cross references are lost
                    // when the list is replaced below.
                    if (_documents.ContainsKey(designId) == false)
                        continue;
                    var designDb = _designs[designId];
                    var triple = _documents[designId];

                    design.Project = _project;
                    design.Id = designDb.Id;
                    design.Name = designDb.Name;
                    design.CDocument.SchematicConnMgr = triple.FirstItem;
                    design.CDocument.EntityConnMgr = triple.SecondItem;
                    design.CDocument.UsageMgr = triple.ThirdItem;
                    design.CDocument.EntityMgr = _entityMgrs[designId];

                    var usage = FindQueries.Usage(design, e.Id);
                    if (usage == null)
                        continue;
                    if (usage.EmptyUsageCount)
                        continue;
                    foreach (var schmId in usage.SchmIds)
                    {
                        var schm = design.Schm(schmId);
                        if (schm == null)
                            continue;
                        if (schm.ExistMatchs == false)
                            continue;
                        foreach (var pinSchmId in schm.MatchIds.Keys)
                        {
                            var criString = FindQueries.WireConnectionInfoString(design, _sem, pinSchmId);
                            if (String.IsNullOrEmpty(criString))
                                continue;
                            ConductorConnUsageItem item = new ConductorConnUsageItem()
                            {
                                PinOwnerDesignId = designId,
                                SchematicPinId = pinSchmId,
                                CrossReferenceInfo = criString,
                            };

                            connInfos.Add(item);
                            _logger.Trace("    cri string : " + criString + ", pin owner design id & name : " + designId + "{"+designDb.Name+"}" + ", pin schm id : " + pinSchmId);
                        }
                    }
                }
                // The list is replaced even when empty, which clears any earlier items for the
                // cable.
                conn.ConductorConnUsageItems = connInfos;
                _logger.Trace("     number of conductor connections: " + connInfos.Count);
            }
            _logger.Trace("-----------------------------------------------");
        }

        /// <summary>
        /// Maps every entity id to its design id using the design entity managers, and every
        /// remaining shared id to an empty design id. A shared entity whose id also appears in a
        /// design is counted as a mismatch and removed from _sem and _scm. Other shared EntityPacks
        /// whose name is missing from their creation info are added through AddItem. Finally every
        /// name link is marked Saved and takes its design id from the map.
        /// </summary>
        private void RecoverNamesAttrs()
        {
            var entityIdDesignMap = new Dictionary<string, string>();// KEY : entity id, VALUE : design id
            foreach (var kv in _entityMgrs)
            {
                var designId = kv.Key;
                var entityMgr = kv.Value;
                foreach (var e in entityMgr.Entities.Values)
                {
                    // Add throws if the same entity id occurs in the entity managers of two
                    // designs.
                    entityIdDesignMap.Add(e.Id, designId);
                }
            }
            var mismatchIds = new Dictionary<string, int>();
            foreach (var e in _sem.Entities.Values)
            {
                if (entityIdDesignMap.ContainsKey(e.Id))
                {
                    mismatchIds.Add(e.Id, 0);
                    continue;
                }
                // An empty design id marks the entity as shared. The later steps test for exactly
                // this value.
                entityIdDesignMap.Add(e.Id, ""); // design id is "" for shared entity

                // recover names in shared entity manager.
                var se = e as EntityPack;
                if (se != null)
                {
                    var ci = _ocm.CreationInfo(se);
                    if (ci != null)
                        if (ci.NameToEntityInfoMap.ContainsKey(se.Name) == false)
                            ci.AddItem("", se);
                }
            }

            _logger.Error("mismatch general & shared count: " + mismatchIds.Count);
            _logger.Error("mismatch shared info...");
            foreach (var kv in mismatchIds)
            {

                // The lookup only feeds the log. Removal below happens whether or not the id is an
                // EntityPack.
                var se = _sem.Find<EntityPack>(kv.Key);
                if (se != null)
                {
                    var designId = entityIdDesignMap[kv.Key];
                    var designName = "";
                    if (_designs.ContainsKey(designId))
                        designName = _designs[designId].Name;
                    _logger.Trace("name: " + se.Name + ", design name: " + designName);
                }
                _sem.Rmv(kv.Key);
                _scm.Rmv(kv.Key);
            }

            foreach (var ci in _ocm.CreationInfos.Values)
            {
                foreach (var kv in ci.NameToEntityInfoMap)
                {
                    foreach (var nameLinkInfo in kv.Value)
                    {
                        // Links whose id appears in neither map keep their old design id but are
                        // still marked Saved.
                        nameLinkInfo.Saved = true;
                        if (entityIdDesignMap.ContainsKey(nameLinkInfo.Id))
                            nameLinkInfo.DesignId = entityIdDesignMap[nameLinkInfo.Id];
                    }
                }
            }
        }

        /// <summary>
        /// Runs four passes over the creation infos. First it drops links whose design is loaded
        /// but whose id is absent from that design's ThirdItem, also removing the id from the
        /// design's entity manager. Second it drops dangling shared or design links. Third it
        /// renames name keys to the current entity names. Last it registers any design entity whose
        /// name is missing. It then passes the result to the project.
        /// </summary>
        private void RecoverCreateInInfoEntityNames()
        {
            //=======================================================================
            //delete entity Id refer entityMgr has remove
            Dictionary<EntityType, Dictionary<string, string>> repairEntityName = new Dictionary<EntityType, Dictionary<string, string>> { };
            // Both removal maps are keyed by creation info type, then by name, then list the links
            // to drop. They are applied only after scanning, so NameToEntityInfoMap is never
            // modified while being enumerated.
            Dictionary<EntityType, Dictionary<string, List<NameLinkInfo>>> entityMapToRemoveMap = new Dictionary<EntityType, Dictionary<string, List<NameLinkInfo>>> { };
            // Collects links with an empty design id whose id is not in _sem, and links whose
            // non-empty design id has no loaded entity manager.
            Dictionary<EntityType, Dictionary<string, List<NameLinkInfo>>> entityMgrRemoveMap = new Dictionary<EntityType, Dictionary<string, List<NameLinkInfo>>> { };
            foreach (var pair in _ocm.CreationInfos)
            {
                foreach (var keyValue in pair.Value.NameToEntityInfoMap)
                {
                    foreach (var nameLinkInfo in keyValue.Value)
                    {
                        // Checked against ThirdItem, the design's usage manager in the triple, not
                        // against its entity manager.
                        if (_documents.ContainsKey(nameLinkInfo.DesignId))
                        {
                            if (!_documents[nameLinkInfo.DesignId].ThirdItem.Entities.ContainsKey(nameLinkInfo.Id))
                            {
                                if (!entityMapToRemoveMap.ContainsKey(pair.Key))
                                    entityMapToRemoveMap.Add(pair.Key, new Dictionary<string, List<NameLinkInfo>>());
                                if (!entityMapToRemoveMap[pair.Key].ContainsKey(keyValue.Key))
                                    entityMapToRemoveMap[pair.Key].Add(keyValue.Key, new List<NameLinkInfo>());
                                entityMapToRemoveMap[pair.Key][keyValue.Key].Add(nameLinkInfo);
                            }
                        }
                    }
                }
            }
            foreach (var pair in entityMapToRemoveMap)
            {
                if (!_ocm.CreationInfos.ContainsKey(pair.Key))
                    continue;
                foreach (var refIdPair in pair.Value)
                {
                    if (!_ocm.CreationInfos[pair.Key].NameToEntityInfoMap.ContainsKey(refIdPair.Key))
                        continue;
                    foreach (var item in refIdPair.Value)
                    {
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refIdPair.Key].Remove(item);
                        if (_entityMgrs.ContainsKey(item.DesignId))
                        {
                            // The entity id is removed from the design's entity manager too, so
                            // the final pass does not register it again.
                            _entityMgrs[item.DesignId].Entities.Remove(item.Id);
                        }
                    }

                    // Names left with no links after the removal are deleted from the creation
                    // info.
                    if (_ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refIdPair.Key].Count() == 0)//if removed count == entity count, remove entity from creationInfo
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.Remove(refIdPair.Key);
                }
            }
            //-----------------------------------------------------------------------------------
            foreach (var pair in _ocm.CreationInfos)
            {
                if (!entityMgrRemoveMap.ContainsKey(pair.Key))
                    entityMgrRemoveMap.Add(pair.Key, new Dictionary<string, List<NameLinkInfo>>());
                foreach (var keyValue in pair.Value.NameToEntityInfoMap)
                {
                    foreach (var nameLinkInfo in keyValue.Value)
                    {
                        // Shared links are checked against _sem. Design links are dropped only
                        // when their design was not loaded at all.
                        if (nameLinkInfo.DesignId == "" && !_sem.Entities.ContainsKey(nameLinkInfo.Id))
                        {
                            if (!entityMgrRemoveMap[pair.Key].ContainsKey(keyValue.Key))
                                entityMgrRemoveMap[pair.Key].Add(keyValue.Key, new List<NameLinkInfo>());
                            entityMgrRemoveMap[pair.Key][keyValue.Key].Add(nameLinkInfo);
                        }
                        else if (nameLinkInfo.DesignId != "" && !_entityMgrs.ContainsKey(nameLinkInfo.DesignId))
                        {
                            if (!entityMgrRemoveMap[pair.Key].ContainsKey(keyValue.Key))
                                entityMgrRemoveMap[pair.Key].Add(keyValue.Key, new List<NameLinkInfo>());
                            entityMgrRemoveMap[pair.Key][keyValue.Key].Add(nameLinkInfo);
                        }
                    }
                }
            }
            foreach (var pair in entityMgrRemoveMap)
            {
                if (!_ocm.CreationInfos.ContainsKey(pair.Key))
                    continue;
                foreach (var refIdPair in pair.Value)
                {
                    if (!_ocm.CreationInfos[pair.Key].NameToEntityInfoMap.ContainsKey(refIdPair.Key))
                        continue;
                    foreach (var item in refIdPair.Value)
                    {
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refIdPair.Key].Remove(item);
                    }
                    // Names emptied by this pass are deleted as well.
                    if (_ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refIdPair.Key].Count() == 0)//if removed count == entity count, remove entity from creationInfo
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.Remove(refIdPair.Key);
                }
            }
            //---------------check entity name dismatch----------------------------
            foreach (var pair in _ocm.CreationInfos)
            {
                // Finds names whose linked entity now carries a different name. For each name only
                // the first mismatch found is recorded, as old name to new name. Example: name W1
                // links to an entity now named W2, so W1 maps to W2.
                if (!repairEntityName.ContainsKey(pair.Key))
                    repairEntityName.Add(pair.Key, new Dictionary<string, string>());
                foreach (var keyValue in pair.Value.NameToEntityInfoMap)
                {
                    foreach (var nameLinkInfo in keyValue.Value)
                    {
                        if (_sem.Entities.ContainsKey(nameLinkInfo.Id))
                        {
                            EntityPack entityPack = _sem.Entities[nameLinkInfo.Id] as EntityPack;
                            if (entityPack.Name != keyValue.Key)//From dsmDB & entityMgr
                                if (!repairEntityName[pair.Key].ContainsKey(keyValue.Key))
                                    repairEntityName[pair.Key].Add(keyValue.Key, entityPack.Name);
                        }
                        else if (_entityMgrs.ContainsKey(nameLinkInfo.DesignId))
                        {
                            if (_entityMgrs[nameLinkInfo.DesignId].Entities.ContainsKey(nameLinkInfo.Id))
                            {
                                EntityPack entityPack = _entityMgrs[nameLinkInfo.DesignId].Entities[nameLinkInfo.Id] as EntityPack;
                                if (entityPack.Name != keyValue.Key)
                                    if (!repairEntityName[pair.Key].ContainsKey(keyValue.Key))
                                        repairEntityName[pair.Key].Add(keyValue.Key, entityPack.Name);
                            }
                        }
                    }
                }
            }
            //-----------------------------------------------------
            //repair creationInfo entity name
            foreach (var pair in repairEntityName)
            {
                // Applies each old-to-new rename inside its creation info. A pair whose old name
                // is no longer present is ignored.
                if (!_ocm.CreationInfos.ContainsKey(pair.Key))
                    continue;
                foreach (var refPair in pair.Value)
                {
                    // If the new name is not taken yet, the whole link list moves under it.
                    if (_ocm.CreationInfos[pair.Key].NameToEntityInfoMap.ContainsKey(refPair.Key) && !_ocm.CreationInfos[pair.Key].NameToEntityInfoMap.ContainsKey(refPair.Value))
                    {
                        var items = _ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refPair.Key];
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.Remove(refPair.Key);
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.Add(refPair.Value, items);
                    }
                    else if (_ocm.CreationInfos[pair.Key].NameToEntityInfoMap.ContainsKey(refPair.Key) && _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.ContainsKey(refPair.Value))
                    {
                        // If both names exist, the two lists are merged under the new name: old
                        // links first, then the links already under the new name. Only the first
                        // link per design id is kept, and later links for the same design only
                        // copy a non-empty HarnessCode or Option onto it. Example: W1 [A1] and W2
                        // [A2, B] become W2 [A1, B], with A1 taking A2's codes.
                        var idKeyItems = _ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refPair.Key];
                        var idValueItems = _ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refPair.Value];
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.Remove(refPair.Key);
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.Remove(refPair.Value);
                        _ocm.CreationInfos[pair.Key].NameToEntityInfoMap.Add(refPair.Value, new List<NameLinkInfo>());
                        List<string> designIds = new List<string>();
                        foreach (var nameLink in idKeyItems.Concat(idValueItems))
                        {
                            if (designIds.Contains(nameLink.DesignId))
                            {
                                foreach (var nameLinkExist in _ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refPair.Value])
                                {
                                    if (nameLinkExist.DesignId == nameLink.DesignId)
                                    {
                                        if (nameLink.HarnessCode != "")
                                        {
                                            nameLinkExist.HarnessCode = nameLink.HarnessCode;
                                        }
                                        if (nameLink.Option != "")
                                        {
                                            nameLinkExist.Option = nameLink.Option;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                _ocm.CreationInfos[pair.Key].NameToEntityInfoMap[refPair.Value].Add(nameLink);
                                designIds.Add(nameLink.DesignId);
                            }
                        }

                    }
                }
            }
            //-------------------------------------------------------------------------------------------
            //recover creationInfo lack entity info-from entityMgr
            foreach (var itemEntityMgr in _entityMgrs)
            {
                // Adds a single link for a design entity only when its name is absent from its
                // type's creation info. A name that already exists gains no link for this design.
                foreach (var itemEntityName in itemEntityMgr.Value.Entities)
                {
                    EntityPack entity = itemEntityName.Value as EntityPack;
                    EntityType entityType = (EntityType)entity.Type;
                    // Entity types without a creation info are skipped.
                    if (!_ocm.CreationInfos.ContainsKey(entityType))
                        continue;
                    if (!_ocm.CreationInfos[entityType].NameToEntityInfoMap.ContainsKey(entity.Name))
                    {
                        _ocm.CreationInfos[entityType].NameToEntityInfoMap.Add(entity.Name, new List<NameLinkInfo>());
                        NameLinkInfo nameLinkInfo = new NameLinkInfo();
                        nameLinkInfo.DesignId = itemEntityMgr.Key;
                        nameLinkInfo.Id = entity.Id;
                        nameLinkInfo.HarnessCode = entity.HarnessCode;
                        nameLinkInfo.Option = entity.OptionExpression;
                        _ocm.CreationInfos[entityType].NameToEntityInfoMap[entity.Name].Add(nameLinkInfo);
                    }
                }
            }
            //--------DB update---------
            _project.UpdateCreationManager(_ocm);
        }
        /// <summary>
        /// Builds one NetMessage. It updates the project info when design relations changed, writes
        /// the shared connectivity, shared entity and object creation managers, deletes the project
        /// cache document, deletes the documents of removed pin containers, writes the rebuilt pin
        /// managers and writes every marked usage manager. It returns whether the reply is proper.
        /// </summary>
        private bool UpdateDB(Dictionary<string,EntityPack> rmvEntities)
        {
            var netMessage = new NetMessage(AccessConfiguration.User);
            // All writes go to the database named after the active module.
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
            // clear shared objects & remove garbages
            if (IsDifferProjectToDesignRelations(_project.PDB))
                NetObjAdder.AddUpdateContent<ProjectDB>(netMessage, dbName, CollectionNames.PrjInfo, _project.PDB);
            NetObjAdder.AddUpdateContent<EntityManager>(netMessage, dbName, CollectionNames.EntityMgr, _scm);
            NetObjAdder.AddUpdateContent<EntityManager>(netMessage, dbName, CollectionNames.EntityMgr, _sem);
            NetObjAdder.AddUpdateContent<ObjectCreationManager>(netMessage, dbName, CollectionNames.EntityMgr, _ocm);

            // remove project cache
            NetObjAdder.AddDeleteDoc(netMessage, dbName, CollectionNames.PrjCache, _project.Id);

            // remove rmvPins
            var rmvPCIds = new List<string>();
            // Only values that are pin containers are deleted. Null placeholders from
            // CollectSharedRmvEntities fail the cast and are skipped.
            foreach (var e in rmvEntities.Values)
            {
                var pinContainer = e as IPinContainer;
                if (pinContainer == null)
                    continue;
                rmvPCIds.Add(e.Id);
            }
            NetObjAdder.AddDeleteDoc(netMessage, dbName, CollectionNames.PrjInfo, rmvPCIds);
            NetObjAdder.AddUpdateContent<PinManager>(netMessage, dbName, CollectionNames.PinMgrs, _uptPms);

            // update diagram usage managers 
            if (_updateUsageMgrDesignIds.Count > 0)
                _logger.Trace("number of updated usage managers in diagram:" + _updateUsageMgrDesignIds.Count);
            // Every marked id came from a key of _documents, so the lookup below finds an entry.
            foreach (var designId in _updateUsageMgrDesignIds.Keys)
            {
                var usageMgr = _documents[designId].ThirdItem;
                if (usageMgr != null)
                    NetObjAdder.AddUpdateContent<EntityManager>(netMessage, dbName, CollectionNames.EntityMgr, usageMgr);
            }


            MessageSender sender = new MessageSender(netMessage);
            NetMessage replyMessage = sender.Send(true);
            // A single reply decides the result for the whole batch.
            if (NetObjBool.ProperMsg(replyMessage))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Calls AddDesign on the given ProjectDB for every id in _designs and returns true when at
        /// least one call returned true. Example: three designs, one newly added, gives true.
        /// </summary>
        private bool IsDifferProjectToDesignRelations(ProjectDB updateProjectDb)
        {
            var designIds = _designs.Keys;
            bool isChange = false;
            foreach (var id in designIds)
            {
                if (updateProjectDb.AddDesign(id))
                    isChange = true;
            }
            return isChange;
        }
        #endregion
    }
}
