/*
 * Holds one design's sheet, five entity managers, five report managers and its DesignDB metadata
 * record together, so their ids can be renumbered as a unit. ReplaceIds runs three steps in order.
 * First, AddAndReplaceIds gives each unmapped entity, metadata record and report-manager id a new
 * id in idMap and renames those objects. Second, ReplaceMetaData rewrites the metadata's stored
 * references through the same map. Third, ReplaceSharedIds points shared connections and usages at
 * ids from a second map. The caller owns idMap, so ids it already maps are reused instead of
 * regenerated.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.ModelConverter;

namespace CircuitDesignPackage.Data
{
    public class FileDiagramMem
    {
        #region Constructors
        /// <summary>
        /// Takes the sheet and every manager from dgn; PackedGeometry is not set here and stays
        /// null.
        /// </summary>
        public FileDiagramMem(Design dgn, DesignDB metaData)
        {
            MetaData = metaData;
            Sheet = dgn.Sheet;
            EntityMgr = dgn.EntityMgr;
            EntityConnMgr = dgn.EntityConnMgr;
            SchematicConnMgr = dgn.SchematicConnMgr;
            UsageMgr = dgn.UsageMgr;
            UnitRequestMgr = dgn.UnitRequestMgr;
            WireListMgr = dgn.WireListMgr;
            ConnectorListMgr = dgn.ConnectorListMgr;
            OptionListMgr = dgn.OptionListMgr;
            PartnumberListMgr = dgn.PartnumberListMgr;
            SymbolListMgr = dgn.SymbolListMgr;
        }

        /// <summary>
        /// Leaves every property null; ReplaceIds reads MetaData and the five report managers
        /// without null checks, so they must be set before calling it.
        /// </summary>
        public FileDiagramMem() { }
        #endregion

        #region Properties
        public DesignDB MetaData { get; set; }
        public CircuitSheet Sheet { get; set; }
        public EntityManager EntityMgr { get; set; }
        public EntityManager EntityConnMgr { get; set; }
        public EntityManager SchematicConnMgr { get; set; }
        public EntityManager UsageMgr { get; set; }
        public EntityManager UnitRequestMgr { get; set; }
        public byte[] PackedGeometry { get; set; }
        public Report.ReportManager WireListMgr { get; set; }
        public Report.ReportManager ConnectorListMgr { get; set; }
        public Report.ReportManager OptionListMgr { get; set; }
        public Report.ReportManager PartnumberListMgr { get; set; }
        public Report.ReportFigureManager SymbolListMgr { get; set; }

        /// <summary>
        /// Builds a new list on each get with the five entity managers in a fixed order, null
        /// entries included; adding to the returned list does not change this object.
        /// </summary>
        public List<EntityManager> EntityManagers
        {
            get
            {
                List<EntityManager> emgr = new List<EntityManager>
                {
                    EntityMgr,
                    EntityConnMgr,
                    SchematicConnMgr,
                    UsageMgr,
                    UnitRequestMgr
                };
                return emgr;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Step 2 only rewrites metadata fields whose current value is a key in idMap, so it needs
        /// the keys that step 1 adds, such as the report-manager ids.
        /// </summary>
        public void ReplaceIds(Dictionary<string, string> idMap, Dictionary<string, string> oldToNewSharedEntityIdMap)
        {
            //1. Add ids into idMap from the entities and replace old ids with new ones.
            AddAndReplaceIds(idMap);

            //2. Replace ids from MetaData using idMap.
            ReplaceMetaData(idMap);

            //3. Replace ids from shared entities using oldToNewSharedEntityIdMap.
            ReplaceSharedIds(oldToNewSharedEntityIdMap);
        }

        /// <summary>
        /// Sheet and the entity managers may be null and are skipped, but MetaData and the report
        /// managers may not be.
        /// </summary>
        private void AddAndReplaceIds(Dictionary<string, string> idMap)
        {
            List<ICircuitEntity> entities = new List<ICircuitEntity>
            {
                EntityMgr,
                EntityConnMgr,
                SchematicConnMgr,
                UsageMgr,
                UnitRequestMgr,
                Sheet
            };

            // When MetaData's id is already mapped it is left out here, and ReplaceMetaData
            // renames it instead; either way it ends with the mapped id.
            if (!idMap.ContainsKey(MetaData.Id)) entities.Add(MetaData);

            // First pass only fills the map: an id shared by two entities, or one the caller
            // already mapped, gets no second new id.
            foreach (ICircuitEntity entity in entities)
            {
                if (entity == null) continue;
                if (idMap.ContainsKey(entity.Id)) continue;
                idMap.Add(entity.Id, Generator.NewId());
            }

            // Every non-null entity's id is now a key, so this lookup cannot miss; ids the caller
            // mapped take the caller's value.
            foreach (ICircuitEntity entity in entities)
            {
                if (entity == null) continue;
                entity.Id = idMap[entity.Id];
            }

            // Report managers are mapped by the ids stored in MetaData, not by their own Id
            // properties.
            if (!idMap.ContainsKey(MetaData.WireListMgrId))
                idMap.Add(MetaData.WireListMgrId, Generator.NewId());

            if (!idMap.ContainsKey(MetaData.ConnectorListMgrId))
                idMap.Add(MetaData.ConnectorListMgrId, Generator.NewId());

            if (!idMap.ContainsKey(MetaData.OptionListMgrId))
                idMap.Add(MetaData.OptionListMgrId, Generator.NewId());

            if (!idMap.ContainsKey(MetaData.PartnumberListMgrId))
                idMap.Add(MetaData.PartnumberListMgrId, Generator.NewId());

            if (!idMap.ContainsKey(MetaData.SymbolListMgrId))
                idMap.Add(MetaData.SymbolListMgrId, Generator.NewId());

            // No null check here, unlike the entity loop, so each report manager must exist.
            WireListMgr.Id = idMap[MetaData.WireListMgrId];
            ConnectorListMgr.Id = idMap[MetaData.ConnectorListMgrId];
            OptionListMgr.Id = idMap[MetaData.OptionListMgrId];
            PartnumberListMgr.Id = idMap[MetaData.PartnumberListMgrId];
            SymbolListMgr.Id = idMap[MetaData.SymbolListMgrId];
        }

        /// <summary>
        /// Each field changes only when its current value is a key in idMap; for example, a
        /// ProjectId the caller never mapped stays as it is, while WireListMgrId, mapped in step 1,
        /// now matches WireListMgr.Id.
        /// </summary>
        private void ReplaceMetaData(Dictionary<string, string> idMap)
        {
            if (idMap.ContainsKey(MetaData.Id))
                MetaData.Id = idMap[MetaData.Id];
            if (idMap.ContainsKey(MetaData.ProjectId))
                MetaData.ProjectId = idMap[MetaData.ProjectId];
            if (idMap.ContainsKey(MetaData.EntityMgrId))
                MetaData.EntityMgrId = idMap[MetaData.EntityMgrId];
            if (idMap.ContainsKey(MetaData.EntityConnMgrId))
                MetaData.EntityConnMgrId = idMap[MetaData.EntityConnMgrId];
            if (idMap.ContainsKey(MetaData.SchematicConnMgrId))
                MetaData.SchematicConnMgrId = idMap[MetaData.SchematicConnMgrId];
            if (idMap.ContainsKey(MetaData.DesignUsageMgrId))
                MetaData.DesignUsageMgrId = idMap[MetaData.DesignUsageMgrId];
            if (idMap.ContainsKey(MetaData.UnitRequestMgrId))
                MetaData.UnitRequestMgrId = idMap[MetaData.UnitRequestMgrId];
            if (idMap.ContainsKey(MetaData.SheetInfoId))
                MetaData.SheetInfoId = idMap[MetaData.SheetInfoId];
            if (idMap.ContainsKey(MetaData.WireListMgrId))
                MetaData.WireListMgrId = idMap[MetaData.WireListMgrId];
            if (idMap.ContainsKey(MetaData.ConnectorListMgrId))
                MetaData.ConnectorListMgrId = idMap[MetaData.ConnectorListMgrId];
            if (idMap.ContainsKey(MetaData.OptionListMgrId))
                MetaData.OptionListMgrId = idMap[MetaData.OptionListMgrId];
            if (idMap.ContainsKey(MetaData.PartnumberListMgrId))
                MetaData.PartnumberListMgrId = idMap[MetaData.PartnumberListMgrId];
            if (idMap.ContainsKey(MetaData.SymbolListMgrId))
                MetaData.SymbolListMgrId = idMap[MetaData.SymbolListMgrId];
        }

        private void ReplaceSharedIds(Dictionary<string, string> oldToNewSharedEntityIdMap)
        {
            // With no shared mapping there is nothing to redirect, so connections and usages stay
            // untouched.
            if (oldToNewSharedEntityIdMap == null || oldToNewSharedEntityIdMap.Count == 0) return;

            // Only EntityConn items marked Shared have their EntityId redirected; other entries
            // and unmapped ids keep their values.
            if (EntityConnMgr != null)
            foreach (ICircuitEntity entity in EntityConnMgr.Entities.Values)
            {
                EntityConn conn = entity as EntityConn;
                if (conn == null) continue;
                if (!conn.Shared) continue;
                if (oldToNewSharedEntityIdMap.ContainsKey(conn.EntityId))
                {
                    conn.EntityId = oldToNewSharedEntityIdMap[conn.EntityId];
                }
            }

            // Usages are renamed by their own Id, not by a referenced id as the connections above
            // are.
            if (UsageMgr == null) return;
            foreach (ICircuitEntity entity in UsageMgr.Entities.Values)
            {
                if (oldToNewSharedEntityIdMap.ContainsKey(entity.Id))
                    entity.Id = oldToNewSharedEntityIdMap[entity.Id];
            }

            //To re-add child list after renaming ids.
            List<ICircuitEntity> usages = new List<ICircuitEntity>(UsageMgr.Entities.Values);
            // The values are copied out before Clear, so the renamed usages survive and are handed
            // back to Adds.
            UsageMgr.Entities.Clear();
            UsageMgr.Adds(usages);
        }
        #endregion
    }
}
