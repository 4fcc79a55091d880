using System.Collections.Generic;
using System.Linq;
// using CircuitDesignPackage.Data.ManagerBase; (no file declares this namespace)
// using CircuitDesignPackage.Data.Interface; (no file declares this namespace)
using CircuitDesignPackage.Document;
using Lemonade;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Holds one project in memory with its entity managers and build lists, so the whole set can
    /// be re-identified as a copy with every cross-reference kept consistent.
    /// </summary>
    public class FileProjectMem
    {
        public FileProjectMem()
        {
            BuildLists = new List<BuildListDB>();
            OriginalProjectId = "";
            Tag = "";
        }
        public FileProjectMem(ProjectDB prjMeta, string originalProjectId)
        {
            MetaData = prjMeta;
            BuildLists = new List<BuildListDB>();
            OriginalProjectId = originalProjectId;
            Tag = "";
        }

        public ProjectDB MetaData { get; set; }
        public EntityManager EntityMgr { get; set; }
        public EntityManager ShareConnMgr { get; set; }
        public EntityManager PinNumberMgr { get; set; }
        public EntityManager OptionMgr { get; set; }
        public EntityManager HarnessMgr { get; set; }
        public EntityManager FolderMgr { get; set; }
        public ObjectCreationManager ObjCreationMgr { get; set; }
        public List<BuildListDB> BuildLists { get; set; }

        public string OriginalProjectId { get; set; }

        public Setting.ProjectSetting Setting { get; set; }
        public Setting.UserConstraint UserCst { get; set; }

        public string Tag { get; set; }

        public List<EntityManager> EntityManagers(string activeModule)
        {
            if(FolderMgr == null) FolderMgr = new EntityManager() { Id = MetaData.FolderMgrId };
            var entMgrs = new List<EntityManager>()
            {
                EntityMgr,
                ShareConnMgr,
                OptionMgr,
                HarnessMgr,
                FolderMgr
            };

            return entMgrs;
        }
        /// <summary>
        /// Order matters: the general map must hold design, folder and manager ids before later
        /// steps look them up. Returns the general map first and the shared-entity map second.
        /// </summary>
        public Pair<Dictionary<string, string>, Dictionary<string, string>> ReplaceIds(bool canRevision)
        {
            var allIdMap = new Dictionary<string, string>();
            // Also maps OriginalProjectId to the new project id, which ReplaceBuildLists reads.
            AddAndReplaceIds(allIdMap);                              // 1. Project Data entities
            ReplaceBuildLists(allIdMap);                             // 2. Build lists
            ReplaceShareConnConcernDiagramId(allIdMap);              // 3. Concern Diagram Id for ShareConnectors
            // Must run after AddAndReplaceIds, because it indexes idMap directly and throws on any
            // design id that is absent.
            ReplaceFolderNodes(allIdMap);                            // 4. Design Folders
            // Runs after ReplaceFolderNodes, so a folder id already in idMap keeps that mapped
            // value.
            ReplaceCVTreeNodeIds(allIdMap);
            // Manager ids were already replaced in place, so this reads MetaData's stored ids
            // through the map; any id missing from the map throws KeyNotFoundException.
            ReplaceMetaDataLinks(allIdMap);
            var sharedIdMaps = ReplaceSharedIds(allIdMap, canRevision);
            var returned = new Pair<Dictionary<string, string>, Dictionary<string, string>>(allIdMap, sharedIdMaps);
            return returned;
        }

        /// <summary>
        /// Gives every entity and shared connector a fresh id, then rebuilds the managers so their
        /// dictionary keys match the new ids.
        /// </summary>
        private Dictionary<string, string> ReplaceSharedIds(Dictionary<string, string> generalIdMap, bool canRevision)
        {
            var sharedIdMap = new Dictionary<string, string>();
            foreach (var x in EntityMgr.Entities.Values)
            {
                var oldId = x.Id;
                var newId = Generator.NewId();
                // Add throws if two entities share an old id.
                sharedIdMap.Add(oldId, newId);
                x.Id = newId;
                var pinMgr = PinNumberMgr.Find<Manager.PinManager>(oldId);
                // A pin manager is keyed by its owning entity's id and must follow the rename.
                if (pinMgr != null) pinMgr.Id = newId;
            }

            // Ids are assigned in a separate pass before any renaming, so parent and match lookups
            // below resolve regardless of iteration order. Ids already mapped from EntityMgr reuse
            // that entity's new id.
            foreach (var shareConn in ShareConnMgr.Entities.Values)
            {
                if (!sharedIdMap.ContainsKey(shareConn.Id))
                {
                    sharedIdMap.Add(shareConn.Id, Generator.NewId());
                }
            }
            foreach (var shareConn in ShareConnMgr.Entities.Values)
            {
                var oldId = shareConn.Id;
                shareConn.Id = sharedIdMap[oldId];

                var sc = shareConn as Connectivity.ShareConn;
                if (sc != null)
                {
                    if (canRevision)
                    {
                        // Keeps the pre-copy id on the connector so the copy remains traceable to
                        // its source.
                        sc.AddRevisionEntityId(oldId);
                    }
                    ReplaceSharedConnKeyRelations(sc, generalIdMap, sharedIdMap);
                }
            }


            // The dictionaries are still keyed by old ids after the renames, so each is cleared
            // and refilled to re-key by the new Id.
            var eList = new List<ICircuitEntity>(EntityMgr.Entities.Values);
            EntityMgr.Entities.Clear();
            EntityMgr.Adds(eList);

            var scList = new List<ICircuitEntity>(ShareConnMgr.Entities.Values);
            ShareConnMgr.Entities.Clear();
            ShareConnMgr.Adds(scList);

            var pList = new List<ICircuitEntity>(PinNumberMgr.Entities.Values);
            PinNumberMgr.Entities.Clear();
            PinNumberMgr.Adds(pList);

            foreach (var creationInfo in ObjCreationMgr.CreationInfos.Values)
            {
                foreach (var nameLinksList in creationInfo.NameToEntityInfoMap.Values)
                {
                    foreach (var nameLink in nameLinksList)
                    {
                        var oldLinkId = nameLink.Id;
                        // Name links can point to shared entities or designs; ids that appear in
                        // neither map are left unchanged.
                        if (sharedIdMap.ContainsKey(oldLinkId)) nameLink.Id = sharedIdMap[oldLinkId];
                        var oldLinkDesignId = nameLink.DesignId;
                        if (generalIdMap.ContainsKey(oldLinkDesignId)) nameLink.DesignId = generalIdMap[oldLinkDesignId];
                    }
                }
            }
            return sharedIdMap;
        }

        /// <summary>
        /// Rewrites design and shared-connector references inside one connector; unmapped design
        /// ids stay as they are.
        /// </summary>
        private void ReplaceSharedConnKeyRelations(Connectivity.ShareConn sc, Dictionary<string, string> genIdMap, Dictionary<string, string> sharedIdMap)
        {
            // UsedSchemCountPerDesignMap
            var usedSchemCountPerDesignMap = new Dictionary<string, int>();
            foreach (var kvp in sc.UsedSchemCountPerDesignMap)
            {
                var designId = kvp.Key;
                var newDesignId = kvp.Key;
                if (genIdMap.ContainsKey(designId)) newDesignId = genIdMap[designId];
                var count = kvp.Value;
                // Add throws if two old design ids map to the same new id.
                usedSchemCountPerDesignMap.Add(newDesignId, count);
            }

            sc.UsedSchemCountPerDesignMap = usedSchemCountPerDesignMap;

            // ConductorConnUsageItems;
            foreach (var item in sc.ConductorConnUsageItems)
            {
                var designId = item.PinOwnerDesignId;
                if (genIdMap.ContainsKey(designId)) item.PinOwnerDesignId = genIdMap[designId];
            }
            // ParentId
            if (sc.ExistParent && sharedIdMap.ContainsKey(sc.ParentId))
                sc.ParentId = sharedIdMap[sc.ParentId];
            // MatchIds, InnerMatchIds
            if (sc.MatchIds.Count > 0)
            {
                var newMatchIds = new Dictionary<string, string>();
                foreach (var id in sc.MatchIds.Keys)
                {
                    if (sharedIdMap.ContainsKey(id))
                    {
                        var newId = sharedIdMap[id];
                        newMatchIds.Add(newId, newId);
                    }
                }
                sc.MatchIds = newMatchIds;
            }
            if (sc.InnerMatchIds.Count > 0)
            {
                var newInnerMatchIds = new Dictionary<string, string>();
                foreach (var id in sc.InnerMatchIds.Keys)
                {
                    if (sharedIdMap.ContainsKey(id))
                    {
                        var newId = sharedIdMap[id];
                        newInnerMatchIds.Add(newId, newId);
                    }
                }
                sc.InnerMatchIds = newInnerMatchIds;
            }
        }

        /// <summary>
        /// Gives the project and its managers new ids, and gives each design a new id that is
        /// recorded in idMap for later steps.
        /// </summary>
        private void AddAndReplaceIds(Dictionary<string, string> idMap)
        {
            var entities = new List<ICircuitEntity>()
            {
                MetaData,
                EntityMgr,
                ShareConnMgr,
                OptionMgr,
                HarnessMgr,
                FolderMgr,
                ObjCreationMgr,
            };
            foreach (var entity in entities)
            {
                // Duplicate manager ids receive one shared new id.
                if (!idMap.ContainsKey(entity.Id)) idMap.Add(entity.Id, Generator.NewId());
            }
            foreach (var entity in entities)
            {
                entity.Id = idMap[entity.Id];
            }
            if (!idMap.ContainsKey(OriginalProjectId))
            {
                // Lets references to the source project resolve to the copy's id.
                idMap.Add(OriginalProjectId, MetaData.Id);
            }
            var newDesignDict = new Dictionary<string, string>();
            foreach (var kvp in MetaData.DesignIds)
            {
                var newDesignId = Generator.NewId();
                // Throws if a design id equals a manager or project id that is already mapped.
                idMap.Add(kvp.Key, newDesignId);
                newDesignDict.Add(newDesignId, newDesignId);
            }
            MetaData.DesignIds.Clear();
            MetaData.DesignIds = null;
            MetaData.DesignIds = newDesignDict;
            // These list managers are not copied, so they only receive fresh ids and no mapping is
            // recorded.
            MetaData.WireListMgrId = Generator.NewId();
            MetaData.ConnListMgrId = Generator.NewId();
            MetaData.OptionListMgrId = Generator.NewId();
            MetaData.PartNumberMgrId = Generator.NewId();
            MetaData.SymbolDrawingMgrId = Generator.NewId();

        }

        private void ReplaceBuildLists(Dictionary<string, string> idMap)    // 2. Build Lists
        {
            foreach (var buildList in BuildLists)
            {
                var oldId = buildList.Id;
                var newId = Generator.NewId();
                buildList.Id = newId;
                // Recorded so that later lookups, such as MetaData.BuildListIds, can resolve build
                // list ids.
                idMap.Add(oldId, newId);
                buildList.ProjectId = idMap[OriginalProjectId];
                var designIds = new List<string>();
                for (int i = 0, iMax = buildList.DesignIds.Count; i < iMax; i++)
                {
                    if (idMap.ContainsKey(buildList.DesignIds[i]))
                    {
                        designIds.Add(idMap[buildList.DesignIds[i]]);
                    }
                }
                buildList.DesignIds = designIds;
            }
        }

        /// <summary>
        /// Unlike ReplaceSharedConnKeyRelations, this drops usage entries whose design id is not
        /// mapped.
        /// </summary>
        private void ReplaceShareConnConcernDiagramId(Dictionary<string, string> idMap)    // 3. ShareConnMgr ConcernDiagramId
        {
            foreach (var entity in ShareConnMgr.Entities.Values)
            {
                var shareConn = entity as Connectivity.ShareConn;
                var newUsedSchemCountPerDesignMap = new Dictionary<string, int>();
                if (shareConn != null)
                {
                    foreach (var kvp in shareConn.UsedSchemCountPerDesignMap)
                    {
                        if (idMap.ContainsKey(kvp.Key))
                        {
                            var key = idMap[kvp.Key];
                            int val = kvp.Value;
                            newUsedSchemCountPerDesignMap.Add(key, val);
                        }
                    }
                    shareConn.UsedSchemCountPerDesignMap = newUsedSchemCountPerDesignMap;

                    foreach (var item in shareConn.ConductorConnUsageItems)
                    {
                        var designId = item.PinOwnerDesignId;
                        if (idMap.ContainsKey(designId)) item.PinOwnerDesignId = idMap[designId];
                    }
                }
            }
        }

        private void ReplaceCVTreeNodeIds(Dictionary<string, string> idMap) // 5. CVTreeNode Id
        {
            // The folder manager is treated as a CVTreeNode tree only when its first entry is one;
            // otherwise nothing is done.
            if (FolderMgr.Entities.Count == 0) return;
            var first = FolderMgr.Entities.Values.First() as Misc.CVTreeNode;
            if (first == null) return;
            var concernDiagramIdsMap = new Dictionary<string, string>();
            foreach (var entity in FolderMgr.Entities.Values)
            {
                var cvTreeNode = entity as Misc.CVTreeNode;
                if (cvTreeNode == null)
                {
                }
                else if (idMap.ContainsKey(cvTreeNode.Id))
                {
                    concernDiagramIdsMap.Add(cvTreeNode.Id, idMap[cvTreeNode.Id]);
                }
                else
                {
                    concernDiagramIdsMap.Add(cvTreeNode.Id, Generator.NewId());
                }
            }
            foreach (var entity in FolderMgr.Entities.Values)
            {
                var cvTreeNode = entity as Misc.CVTreeNode;
                if (cvTreeNode == null)
                {
                }
                else
                {
                    if (concernDiagramIdsMap.ContainsKey(cvTreeNode.Id))
                        cvTreeNode.Id = concernDiagramIdsMap[cvTreeNode.Id];
                    // Parent ids outside the folder set keep their current value.
                    if (concernDiagramIdsMap.ContainsKey(cvTreeNode.ParentId))
                        cvTreeNode.ParentId = concernDiagramIdsMap[cvTreeNode.ParentId];
                }
            }
            var folderList = new List<ICircuitEntity>(FolderMgr.Entities.Values);
            FolderMgr.Entities.Clear();
            FolderMgr.Adds(folderList);
        }
        /// <summary>
        /// Only references that point outside the folder set, which are design ids, are remapped. A
        /// folder-to-folder link keeps its old id here, and ReplaceCVTreeNodeIds rewrites those.
        /// </summary>
        private void ReplaceFolderNodes(Dictionary<string, string> idMap) // 4. Design Folders
        {
            var oldFolderDict = new Dictionary<string, int>();
            foreach (var entity in FolderMgr.Entities.Values)
            {
                oldFolderDict.Add(entity.Id, 0);
            }
            foreach (var entity in FolderMgr.Entities.Values)
            {
                var designFolderNode = entity as Foundation.DesignFolderNode;
                if (designFolderNode == null)
                {
                }
                else
                {
                    if (!oldFolderDict.ContainsKey(designFolderNode.ParentNodeId))
                    {
                        // Indexer throws if an external parent id was never mapped.
                        designFolderNode.ParentNodeId = idMap[designFolderNode.ParentNodeId];
                    }
                    var count = designFolderNode.ChildNodeIds.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var childId = designFolderNode.ChildNodeIds[i];
                        if (!oldFolderDict.ContainsKey(childId))
                        {
                            designFolderNode.ChildNodeIds[i] = idMap[childId];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds BuildListIds from the renamed build lists instead of mapping the old list.
        /// </summary>
        private void ReplaceMetaDataLinks(Dictionary<string, string> idMap)
        {
            MetaData.EntityMgrId = idMap[MetaData.EntityMgrId];
            MetaData.ShareConnMgrId = idMap[MetaData.ShareConnMgrId];
            MetaData.OptionMgrId = idMap[MetaData.OptionMgrId];
            MetaData.HarnessCodeMgrId = idMap[MetaData.HarnessCodeMgrId];
            MetaData.FolderMgrId = idMap[MetaData.FolderMgrId];
            MetaData.ObjectCreationMgrId = idMap[MetaData.ObjectCreationMgrId];
            MetaData.BuildListIds.Clear();
            foreach (var buildList in BuildLists)
            {
                MetaData.BuildListIds.Add(buildList.Id);
            }
        }
    }
#if DUPLICATE_COPY // ImportProjectData builds from 009_CircuitDesignPackage/src/Data/ImportProjectData.cs
    public class ImportProjectData
    {
        public ImportProjectData()
        {
            Designs = new List<FileDiagramMem>();
        }

        private FileProjectMem Project { get; set; }
        private List<FileDiagramMem> Designs { get; set; }
    }
#endif
}
