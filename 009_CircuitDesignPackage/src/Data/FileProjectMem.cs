/*
 * Holds one project in memory, made up of the project record, its entity managers, build lists,
 * settings and constraints, and can give all of it fresh ids. ReplaceIds runs the renumbering in a
 * fixed order: manager, project and design ids first, then build lists, shared connector design
 * references, folder and tree nodes, the project record's manager links, and finally the entities
 * inside the managers. Each step writes old-to-new ids into a general map that later steps read,
 * so reordering the calls can leave references at old ids or make dictionary lookups throw. The
 * caller gets back the general map and a separate map for renumbered entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Enc = System.Text.Encoding;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Logging;
using Lemonade;
// using Lemonade.Localize; (no file declares this namespace)
// using Lemonade.Debuggers; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
using MsgPack.Serialization;
using CircuitDesignPackage.Document;
using MongoDB.Bson;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Foundation;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Widgets; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Controls;
using CircuitDesignPackage.Format.Component;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Service;
using CircuitDesignPackage.Misc.DrawingHandler.Symbol;
using CircuitDesignPackage.Export;
using Lemonade.Mathmatics;
using System.IO.Compression;
using CircuitDesignPackage.Definition;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Report.Creator.PinTable;

namespace CircuitDesignPackage.Data
{
    public class FileProjectMem
    {
        // 프로젝트
        public FileProjectMem()
        {
            // Starts with no build lists and empty id and tag strings. MetaData and the managers
            // stay null until they are set.
            BuildLists = new List<BuildListDB>();
            OriginalProjectId = string.Empty;
            Tag = string.Empty; 
        }
        
        /// <summary>
        /// ReplaceIds maps OriginalProjectId to MetaData's new Id, and ReplaceBuildLists relies on
        /// that mapping.
        /// </summary>
        public FileProjectMem(ProjectDB prjMeta, string originalProjectId )
        {
            MetaData = prjMeta;
            BuildLists = new List<BuildListDB>();
            OriginalProjectId = originalProjectId;
            Tag = string.Empty;
        }

        // properties
        public ProjectDB MetaData { get; set; }
        public EntityManager EntityMgr { get; set; }
        public EntityManager ShareConnMgr { get; set; }
        public EntityManager PinNumberMgr { get; set; }
        public EntityManager OptionMgr { get; set; }
        public EntityManager HarnessMgr { get; set; }
        public EntityManager FolderMgr { get; set; }
        public ObjectCreationManager ObjCreationMgr { get; set; }
        // Buildlist는 모듈 EntityMgr에 있는 도면과 연동된다.
        public List<BuildListDB> BuildLists { get; set; }
        public string OriginalProjectId { get; set; }

        public ProjectSetting Setting { get; set; }
        public UserConstraint UserCst { get; set; }

        public string Tag { get; set; }

        /// <summary>
        /// Returns five managers in a fixed order: entity, shared connector, option, harness and
        /// folder; PinNumberMgr is not included. When FolderMgr is absent it is created empty with
        /// the id recorded in MetaData, so MetaData must be set. The other entries may be null.
        /// </summary>
        public List<EntityManager> EntityManagers(string activeModule)
        {
            if (FolderMgr == null)
                FolderMgr = new EntityManager() { Id = MetaData.FolderMgrId };
            List<EntityManager> emList = new List<EntityManager>() { EntityMgr, ShareConnMgr, OptionMgr, HarnessMgr, FolderMgr };

            return emList;
        }

        /// <summary>
        /// Returns the general map first and the map for renumbered entities second. When
        /// canRevision is true, each shared connector also records its old id through
        /// AddRevisionEntityId.
        /// </summary>
        public Pair<Dictionary<string, string>, Dictionary<string, string>> ReplaceIds(bool canRevision)
        {
            Dictionary<string, string> generalIdMap, sharedIdMap;
            generalIdMap = new Dictionary<string, string>();
            AddAndReplaceIds(generalIdMap);
            ReplaceBuildLists(generalIdMap);
            ReplaceShareConnConcernDiagramId(generalIdMap);
            ReplaceFolderNodes(generalIdMap);
            ReplaceCVTreeNodeIds(generalIdMap);
            ReplaceMetaDataLinks(generalIdMap);
            sharedIdMap = ReplaceSharedIds(generalIdMap, canRevision);

            Pair<Dictionary<string, string>, Dictionary<string, string>> result;
            result = new Pair<Dictionary<string, string>, Dictionary<string, string>>(generalIdMap, sharedIdMap);
            return result;
        }
        /// <summary>
        /// Gives every entity in EntityMgr and ShareConnMgr a new id and returns the old-to-new
        /// map. Each entity's PinManager is found by the entity's old id and takes the same new id.
        /// ShareConn ids are all mapped before any is changed, so parent and match references
        /// between connectors can be rewritten with the full map. An id already mapped from
        /// EntityMgr keeps that new id, so an entity present in both managers stays matched.
        /// </summary>
        private Dictionary<string, string> ReplaceSharedIds(Dictionary<string, string> generalIdMap, bool canRevision)
        {
            // Ctp나 ConductorGroup의 Id 치환
            Dictionary<string, string> sharedIdMap = new Dictionary<string, string>();

            String oldId, newId;
            foreach (ICircuitEntity e in EntityMgr.Entities.Values)
            {
                oldId = e.Id;
                newId = Generator.NewId();
                sharedIdMap.Add(oldId, newId);
                e.Id = newId;
                PinManager pm = PinNumberMgr.Find<PinManager>(oldId);
                if (pm != null)
                    pm.Id = newId;
            }

            ICircuitEntity se;
            foreach (ICircuitEntity e in ShareConnMgr.Entities.Values)
            {
                se = e;
                if (!sharedIdMap.ContainsKey(se.Id))
                {
                    sharedIdMap.Add(se.Id, Generator.NewId());
                }
            }

            string scOldId;
            ShareConn sc;
            foreach (ICircuitEntity e in ShareConnMgr.Entities.Values)
            {
                se = e;
                scOldId = se.Id;
                se.Id = sharedIdMap[scOldId];

                sc = se as ShareConn;
                if (sc != null)
                {
                    if (canRevision)
                    {
                        sc.AddRevisionEntityId(scOldId);
                    }
                    ReplaceSharedConnKeyRelations(sc, generalIdMap, sharedIdMap);
                }
            }

            // Each manager is cleared and refilled from its own entities, which now carry their
            // new ids.
            List<ICircuitEntity> entities;
            entities = new List<ICircuitEntity>(EntityMgr.Entities.Values);
            EntityMgr.Entities.Clear();
            EntityMgr.Adds(entities);

            entities = new List<ICircuitEntity>(ShareConnMgr.Entities.Values);
            ShareConnMgr.Entities.Clear();
            ShareConnMgr.Adds(entities);

            entities = new List<ICircuitEntity>(PinNumberMgr.Entities.Values);
            PinNumberMgr.Entities.Clear();
            PinNumberMgr.Adds(entities);

            
            // Name links in object creation info are rewritten, with entity ids going through the
            // shared map and design ids through the general map. Ids absent from a map stay as
            // they are.
            foreach (ObjectCreationInfo creationInfo in ObjCreationMgr.CreationInfos.Values)
            {
                foreach (List<NameLinkInfo> NameToEntityInfoMap in creationInfo.NameToEntityInfoMap.Values)
                {
                    foreach (NameLinkInfo info in NameToEntityInfoMap)
                    {
                        string id = info.Id;
                        if (sharedIdMap.ContainsKey(id))
                            info.Id = sharedIdMap[id];

                        string designId = info.DesignId;
                        if (generalIdMap.ContainsKey(designId))
                            info.DesignId = generalIdMap[designId];
                    }
                }
            }
            return sharedIdMap;
        }
        /// <summary>
        /// Rewrites one shared connector's references. Per-design usage counts and pin-owner design
        /// ids go through the general map, and keys it lacks are kept. ParentId goes through the
        /// shared map only when the connector has a parent. MatchIds and InnerMatchIds are rebuilt
        /// with each new id as both key and value, ids absent from the shared map are dropped, and
        /// empty sets are left untouched.
        /// </summary>
        private void ReplaceSharedConnKeyRelations(ShareConn sc, Dictionary<string, string> genIdMap, Dictionary<string, string> sharedIdMap)
        {
            // UsedSchemCountPerDesignMap Key 수정
            Dictionary<string, int> newUsedMap = new Dictionary<string, int>();
            string key, newKey;
            int count;
            foreach (KeyValuePair<string, int> pair in sc.UsedSchemCountPerDesignMap)
            {
                key = pair.Key;
                newKey = pair.Key;
                // Keys already renumbered by ReplaceShareConnConcernDiagramId are not keys of this
                // map, so they pass through unchanged.
                if (genIdMap.ContainsKey(key))
                    newKey = genIdMap[key];
                count = pair.Value;
                newUsedMap.Add(newKey, count);
            }
            sc.UsedSchemCountPerDesignMap = newUsedMap;

            // ConductorConnUsageItems 수정
            string designId;
            foreach (ConductorConnUsageItem cuc in sc.ConductorConnUsageItems)
            {
                designId = cuc.PinOwnerDesignId;
                if (genIdMap.ContainsKey(designId))
                    cuc.PinOwnerDesignId = genIdMap[designId];
            }

            // ParentId 수정
            if (sc.ExistParent && sharedIdMap.ContainsKey(sc.ParentId))
                sc.ParentId = sharedIdMap[sc.ParentId];
            
            // MatchIds 수정
            Dictionary<string, string> newGeneralIdList;
            string newId;
            if (sc.MatchIds.Count > 0)
            {
                newGeneralIdList = new Dictionary<string, string>();
                foreach (var id in sc.MatchIds.Keys)
                {
                    if (sharedIdMap.ContainsKey(id))
                    {
                        newId = sharedIdMap[id];
                        newGeneralIdList.Add(newId, newId);
                    }
                }
                sc.MatchIds = newGeneralIdList;
            }

            // InnerMatchIds 수정
            if (sc.InnerMatchIds.Count > 0)
            {
                newGeneralIdList = new Dictionary<string, string>();
                foreach (var id in sc.InnerMatchIds.Keys)
                {
                    if (sharedIdMap.ContainsKey(id))
                    {
                        newId = sharedIdMap[id];
                        newGeneralIdList.Add(newId, newId);
                    }
                }
                sc.InnerMatchIds = newGeneralIdList;
            }
        }
        /// <summary>
        /// Maps the ids of the project record and its six managers to new ids and applies them. The
        /// first pass fills the map and the second applies it, so records that share an id get the
        /// same new id. OriginalProjectId then maps to the project's new id, unless it equals one
        /// of those old ids and is already mapped.
        /// </summary>
        private void AddAndReplaceIds(Dictionary<string, string> idMap)
        {
            List<ICircuitEntity> metaEntities = new List<ICircuitEntity>() { MetaData, EntityMgr, ShareConnMgr, OptionMgr, HarnessMgr, FolderMgr, ObjCreationMgr};
            ICircuitEntity e;
            foreach (ICircuitEntity o in metaEntities)
            {
                e = o;
                if (!idMap.ContainsKey(e.Id))
                    idMap.Add(e.Id, Generator.NewId());
            }
            foreach (ICircuitEntity o in metaEntities)
            {
                e = o;
                e.Id = idMap[e.Id];
            }

            if (!idMap.ContainsKey(OriginalProjectId))
            {
                idMap.Add(OriginalProjectId, MetaData.Id);
            }

			// Each design id gets a new id, which is stored in DesignIds as both key and value.
			// Design ids must differ from ids already mapped, because Add throws on a duplicate
			// key.
			Dictionary<string, string> newDesignIds = new Dictionary<string, string>();
            string newDesignId;
            foreach (KeyValuePair<string, string> pair in MetaData.DesignIds)
            {
                newDesignId = Generator.NewId();
                idMap.Add(pair.Key, newDesignId);
                newDesignIds.Add(newDesignId, newDesignId);
            }
            MetaData.DesignIds.Clear();
            MetaData.DesignIds = null;
            MetaData.DesignIds = newDesignIds;

            // These list manager ids get fresh ids without a map entry, so no other reference is
            // rewritten to follow them.
            MetaData.WireListMgrId = Generator.NewId();
            MetaData.ConnListMgrId = Generator.NewId();
            MetaData.OptionListMgrId = Generator.NewId();
            MetaData.PartNumberMgrId = Generator.NewId();
            MetaData.SymbolDrawingMgrId = Generator.NewId();
        }
        /// <summary>
        /// Gives each build list a new id, records it in the map, and points the list at the
        /// project's new id, which AddAndReplaceIds must already have mapped. Its design ids are
        /// rewritten through the map in order, and any not found are dropped. For example, [d1, dX]
        /// with only d1 mapped becomes [d1'].
        /// </summary>
        private void ReplaceBuildLists(Dictionary<string, string> idMap)
        {
            // BuildList Id 수정
            string oldId, newId;
            List<string> newIds;
            int idCount, i;
            foreach (BuildListDB blDB in BuildLists)
            {
                oldId = blDB.Id;
                newId = Generator.NewId();
                blDB.Id = newId;
                idMap.Add(oldId, newId);
                blDB.ProjectId = idMap[OriginalProjectId];

                newIds = new List<string>();
                idCount = blDB.DesignIds.Count;
                for (i = 0; i < idCount; i++)
                {
                    if (idMap.ContainsKey(blDB.DesignIds[i]))
                    {
                        newIds.Add(idMap[blDB.DesignIds[i]]);
                    }
                }
                blDB.DesignIds = newIds;
            }
        }
        /// <summary>
        /// For each shared connector, rebuilds the per-design usage counts keyed by new design ids
        /// and drops designs missing from the map. Pin-owner design ids found in the map are
        /// rewritten. Entities that are not ShareConn are skipped.
        /// </summary>
        private void ReplaceShareConnConcernDiagramId(Dictionary<string, string> idMap)
        {
            ShareConn sc;
            Dictionary<string, int> newUsedMap;
            string id, newId;
            int count;
            foreach (ICircuitEntity e in ShareConnMgr.Entities.Values)
            {
                sc = e as ShareConn;
                newUsedMap = new Dictionary<string, int>();
                if (sc != null)
                {
                    foreach (KeyValuePair<string, int> pair in sc.UsedSchemCountPerDesignMap)
                    {
                        if (idMap.ContainsKey(pair.Key))
                        {
                            id = idMap[pair.Key];
                            count = pair.Value;
                            newUsedMap.Add(id, count);
                        }
                    }
                    sc.UsedSchemCountPerDesignMap = newUsedMap;

                    foreach (ConductorConnUsageItem cuc in sc.ConductorConnUsageItems)
                    {
                        newId = cuc.PinOwnerDesignId;
                        if (idMap.ContainsKey(newId))
                            cuc.PinOwnerDesignId = idMap[newId];
                    }

                }
            }
        }
        /// <summary>
        /// Runs only when the folder manager's first entity is a CVTreeNode. Each tree node takes
        /// its new id from the general map if present, otherwise a fresh id. Parent ids that name
        /// another tree node follow that node, and the manager is then refilled with the renumbered
        /// nodes.
        /// </summary>
        private void ReplaceCVTreeNodeIds(Dictionary<string, string> idMap) 
        {
            if (FolderMgr.Entities.Count == 0)
                return;

            var node = FolderMgr.Entities.Values.First() as CVTreeNode;
            if (node == null) return; // design node는 처리 불필요.
            
            Dictionary<string, string> navIdMap = new Dictionary<string, string>();
            ICircuitEntity e;
            CVTreeNode cvNode;

            foreach (ICircuitEntity o in FolderMgr.Entities.Values)
            {
                e = o;
                cvNode = e as CVTreeNode;
                if (cvNode == null) continue;
                if (idMap.ContainsKey(cvNode.Id))
                {
                    navIdMap.Add(cvNode.Id, idMap[cvNode.Id]);
                }
                else
                {
                    navIdMap.Add(cvNode.Id, Generator.NewId());
                }
            }

            foreach (ICircuitEntity o in FolderMgr.Entities.Values)
            {
                e = o;
                cvNode = e as CVTreeNode;
                if (cvNode == null) continue;
                if (navIdMap.ContainsKey(cvNode.Id)) cvNode.Id = navIdMap[cvNode.Id];
                
                if (navIdMap.ContainsKey(cvNode.ParentId)) cvNode.ParentId = navIdMap[cvNode.ParentId];
            }

            List<ICircuitEntity> entities = new List<ICircuitEntity>(FolderMgr.Entities.Values);
            FolderMgr.Entities.Clear();
            FolderMgr.Adds(entities);


        }
        /// <summary>
        /// For design folder nodes, rewrites parent and child ids that do not name an entity in the
        /// folder manager, using the general map. Links between folder nodes keep their ids. Every
        /// such outside id must be in the map, because the indexer throws otherwise. navIdMap
        /// serves only as a set of folder entity ids.
        /// </summary>
        private void ReplaceFolderNodes(Dictionary<string, string> idMap)
        { 
            Dictionary<string, int> navIdMap = new Dictionary<string,int>();

            ICircuitEntity e;
            DesignFolderNode fn;
            foreach (ICircuitEntity o in FolderMgr.Entities.Values)
            {
                e = o;
                navIdMap.Add(e.Id, 0);
            }
            foreach (ICircuitEntity o in FolderMgr.Entities.Values)
            {
                e = o;
                fn = e as DesignFolderNode;
                if (fn == null) continue;

                if (!navIdMap.ContainsKey(fn.ParentNodeId))
                {
                    fn.ParentNodeId = idMap[fn.ParentNodeId];
                }

                int idCount = fn.ChildNodeIds.Count;
                for (int i = 0; i < idCount; i++)
                {
                    string oldId = fn.ChildNodeIds[i];
                    if (!navIdMap.ContainsKey(oldId))
                    {
                        fn.ChildNodeIds[i] = idMap[oldId];
                    }
                }
            }
        }
        /// <summary>
        /// Points the project record at its managers' new ids, and each old id must have been
        /// mapped by AddAndReplaceIds. BuildListMap is rebuilt from the build lists, so
        /// ReplaceBuildLists must run before this.
        /// </summary>
        private void ReplaceMetaDataLinks(Dictionary<string, string> idMap)
        {
            // 치환 대상 EntityManager Id 수정
            MetaData.EntityMgrId = idMap[MetaData.EntityMgrId];
            MetaData.ShareConnMgrId = idMap[MetaData.ShareConnMgrId];
            MetaData.OptionMgrId = idMap[MetaData.OptionMgrId];
            MetaData.HarnessCodeMgrId = idMap[MetaData.HarnessCodeMgrId];
            MetaData.FolderMgrId = idMap[MetaData.FolderMgrId];
            MetaData.ObjectCreationMgrId = idMap[MetaData.ObjectCreationMgrId];

            // BuildListMap 수정
            MetaData.BuildListMap.Clear();
            foreach (BuildListDB blDB in BuildLists)
            {
                MetaData.BuildListMap.Add(blDB.Id);
            }
        }
    }
}
