/*
 * Holds one design's entity managers, sheet, metadata record and packed geometry in memory, and
 * can re-key them with freshly generated ids. ReplaceIds runs three steps in a fixed order. First
 * it generates new ids and applies them to the managers, the sheet and possibly the metadata. Next
 * it rewrites the metadata's references through the same map. Last it remaps shared connection
 * targets and usage ids from a second map. The caller's id map is extended in place, so the
 * entries added here are still visible to the caller afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Data
{
    public class FileDesignMem
    {
        DesignDB metaData;
        CircuitSheet sheet;
        byte[] geometry;

        EntityManager entityMgr;
        EntityManager entityConnMgr;
        EntityManager schematicconnMgr;
        EntityManager usageMgr;
        EntityManager partNumMgr;

        /// <summary>
        /// Takes the managers and sheet from the design; PartNumberMgr and PackedGeometry are not
        /// read from it and stay null until set through their properties.
        /// </summary>
        public FileDesignMem(Design dgn, DesignDB metaData)
        {
            EntityMgr = dgn.EntityMgr;
            EntityConnMgr = dgn.EntityConnMgr;
            SchematicConnMgr = dgn.SchematicConnMgr;
            UsageMgr = dgn.UsageMgr;
            Sheet = dgn.Sheet;
            MetaData = metaData;
        }

        /// <summary>
        /// Leaves every member null, so callers must fill them through the properties before
        /// calling ReplaceIds, which dereferences them.
        /// </summary>
        public FileDesignMem()
        { }

        public DesignDB MetaData
        {
            get { return metaData; }
            set { metaData = value; }
        }

        public CircuitSheet Sheet
        {
            get { return sheet; }
            set { sheet = value; }
        }

        public byte[] PackedGeometry
        {
            get { return geometry; }
            set { geometry = value; }
        }

        public EntityManager EntityMgr
        {
            get { return entityMgr; }
            set { entityMgr = value; }
        }
        public EntityManager EntityConnMgr
        {
            get { return entityConnMgr; }
            set { entityConnMgr = value; }
        }
        public EntityManager SchematicConnMgr
        {
            get { return schematicconnMgr; }
            set { schematicconnMgr = value; }
        }
        public EntityManager UsageMgr
        {
            get { return usageMgr; }
            set { usageMgr = value; }
        }

        public EntityManager PartNumberMgr
        {
            get { return partNumMgr; }
            set { partNumMgr = value; }
        }

        public List<EntityManager> EntityManagers
        {
            get 
            { 
                // A new list is built on each read, so adding to it does not change this object;
                // the first four slots are always present even when null, while the part-number
                // manager is appended only when set.
                List<EntityManager> mgr = new List<EntityManager>() { EntityMgr, EntityConnMgr, SchematicConnMgr, UsageMgr };
                if (PartNumberMgr != null) mgr.Add(PartNumberMgr);
                return mgr; 
            }
        }

        /// <summary>
        /// Order matters: ReplaceMetaData looks up the manager and sheet ids that AddAndReplaceIds
        /// has just put into idMap, and throws KeyNotFoundException if any is absent. ProjectId
        /// must already be in idMap on entry, since nothing here adds it.
        /// </summary>
        public void ReplaceIds(Dictionary<string, string> idMap, Dictionary<string, string> oldToNewSharedEntityIdMap)
        {
            AddAndReplaceIds(idMap);
            ReplaceMetaData(idMap);
            ReplaceSharedIds(oldToNewSharedEntityIdMap);
        }

        private void AddAndReplaceIds(Dictionary<string, string> idMap)
        {
            //Prepare to replace all ids in the file
            List<ICircuitEntity> ents = new List<ICircuitEntity>() { EntityMgr, EntityConnMgr, SchematicConnMgr, UsageMgr, Sheet };
            if (PartNumberMgr != null) ents.Add(PartNumberMgr);
            // Metadata is re-keyed here only when the caller has not already mapped its id;
            // otherwise idMap.Add would throw on the duplicate key, and ReplaceMetaData applies
            // the caller's mapping instead.
            if (!idMap.ContainsKey(MetaData.Id)) ents.Add(MetaData);
            foreach (ICircuitEntity ent in ents)
            {
                // All new ids are recorded before any entity is changed, so each lookup in the
                // next loop still finds the old id; Dictionary.Add throws ArgumentException if two
                // entities share an old id or one is already a key.
                idMap.Add(ent.Id, Generator.NewId());
            }
            foreach (ICircuitEntity ent in ents)
            {
                ent.Id = idMap[ent.Id];
            }
        }

        private void ReplaceMetaData(Dictionary<string, string> idMap)
        {
            if (idMap.ContainsKey(MetaData.Id)) MetaData.Id = idMap[MetaData.Id];
            MetaData.ProjectId = idMap[MetaData.ProjectId];
            //Note metadata from the database will already have its parentId pointing to the new copy.
            MetaData.EntityMgrId = idMap[MetaData.EntityMgrId];
            MetaData.EntityConnMgrId = idMap[MetaData.EntityConnMgrId];
            MetaData.SchematicConnMgrId = idMap[MetaData.SchematicConnMgrId];
            MetaData.DesignUsageMgrId = idMap[MetaData.DesignUsageMgrId];
            MetaData.SheetInfoId = idMap[MetaData.SheetInfoId];
            // History and wire list references are cleared to empty rather than remapped, so the
            // re-keyed design points at neither.
            MetaData.HistoryMgrId = "";
            MetaData.WireListMgrId = "";
            string id = MetaData.PartnumberListMgrId;
            // With a part-number manager present, an id missing from idMap is left unchanged;
            // without one, the reference is cleared.
            if (PartNumberMgr != null)
            {
                if (!string.IsNullOrEmpty(id) && idMap.ContainsKey(id)) MetaData.PartnumberListMgrId = idMap[id];
            }
            else
            {
                MetaData.PartnumberListMgrId = "";
            }
        }

        private void ReplaceSharedIds(Dictionary<string, string> oldToNewSharedEntityIdMap)
        {
            // A null or empty map means there are no shared entities to rewrite, so the managers
            // are left as they are.
            if (oldToNewSharedEntityIdMap == null || oldToNewSharedEntityIdMap.Count == 0) return;

            //Replace the entity ids for Shared EntityConn
            foreach (ICircuitEntity ent in EntityConnMgr.Entities.Values)
            {
                EntityConn entConn = ent as EntityConn;
                if (entConn == null) continue;
                // Only shared connections are redirected, and for them the map is looked up by
                // EntityId, not by the connection's own id.
                if (!entConn.Shared) continue;
                if (oldToNewSharedEntityIdMap.ContainsKey(entConn.EntityId))
                {
                    entConn.EntityId = oldToNewSharedEntityIdMap[entConn.EntityId];
                }
            }

            //Replace the usage ids
            foreach (ICircuitEntity ent in UsageMgr.Entities.Values)
            {
                if (oldToNewSharedEntityIdMap.ContainsKey(ent.Id)) ent.Id = oldToNewSharedEntityIdMap[ent.Id];
            }

            // The ids above were changed in place, so the usages are copied out, the collection
            // cleared and all re-added through Adds, rebuilding it from the entities as they now
            // stand; the copy is needed because Clear would otherwise empty the values being
            // re-added.
            var usages = new List<ICircuitEntity>(UsageMgr.Entities.Values);
            UsageMgr.Entities.Clear();
            UsageMgr.Adds(usages);
        }
    }

}
