using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Snapshot of one diagram's sheet, entity managers and report managers, paired with its
    /// DesignDB record so all ids can be reassigned together when a diagram is copied.
    /// </summary>
    public class FileDiagramMem
    {
        /// <summary>
        /// Only references are taken from dgn, so later id changes here also apply to the managers
        /// held by that Design.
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

        public FileDiagramMem()
        {

        }

        public DesignDB MetaData { get; set; }
        public CircuitSheet Sheet { get; set; }
        public EntityManager EntityMgr { get; set; }
        public EntityManager EntityConnMgr { get; set; }
        public EntityManager SchematicConnMgr { get; set; }
        public EntityManager UsageMgr { get; set; }
        public EntityManager UnitRequestMgr { get; set; }
        public byte[] PackedGeometry { get; set; }

        public ReportManager WireListMgr { get; set; }
        public ReportManager ConnectorListMgr { get; set; }
        public ReportManager OptionListMgr { get; set; }
        public ReportManager PartnumberListMgr { get; set; }
        public ReportFigureManager SymbolListMgr { get; set; }

        /// <summary>
        /// A new list on every get; adding to or removing from it never changes this object. Report
        /// managers and Sheet are not included.
        /// </summary>
        public List<EntityManager> EntityManagers
        {
            get
            {
                List<EntityManager> ems = new List<EntityManager>()
                {
                    EntityMgr,
                    EntityConnMgr,
                    SchematicConnMgr,
                    UsageMgr,
                    UnitRequestMgr,
                };

                return ems;
            }
        }

        /// <summary>
        /// Order matters: AddAndReplaceIds fills idMap with fresh ids before ReplaceMetaData reads
        /// it, so the metadata's manager id fields can find their new values.
        /// </summary>
        public void ReplaceIds(Dictionary<string, string> idMap, Dictionary<string, string> oldToNewSharedEntityIdMap)
        {
            AddAndReplaceIds(idMap);
            ReplaceMetaData(idMap);
            ReplaceSharedIds(oldToNewSharedEntityIdMap);
        }

        /// <summary>
        /// idMap is shared and mutated: an old id already present keeps its earlier mapping, so ids
        /// mapped by an earlier call are reused instead of duplicated.
        /// </summary>
        private void AddAndReplaceIds(Dictionary<string, string> idMap)
        {
            #region 펴기
            List<ICircuitEntity> objs = new List<ICircuitEntity>()
            {
                EntityMgr,
                EntityConnMgr,
                SchematicConnMgr,
                UsageMgr,
                UnitRequestMgr,
                Sheet
            };

            // MetaData joins the renamed set only when its id is not yet mapped; otherwise
            // ReplaceMetaData applies the existing mapping.
            if (idMap.ContainsKey(MetaData.Id) == false)
                objs.Add(MetaData);
            #endregion 펴기

            #region 아이디 생성
            foreach (ICircuitEntity obj in objs)
            {
                // Null managers are skipped both here and in the rename loop, so a diagram without
                // one of them still copies.
                if (obj == null)
                    continue;

                string oldId = obj.Id;

                if (idMap.ContainsKey(oldId))
                    continue;

                string newId = Generator.NewId();
                idMap.Add(oldId, newId);
            }
            #endregion 아이디 생성

            #region 아이디 변경
            // Runs after every id has been mapped, so each lookup below finds its key.
            foreach (ICircuitEntity co in objs)
            {
                if (co == null)
                    continue;

                co.Id = idMap[co.Id];
            }
            #endregion 아이디 변경

            #region Report Manager
            // Report managers are keyed by the ids stored in MetaData, not by their own Id, so
            // ReplaceMetaData can later rewrite these fields from the same map. These managers
            // must not be null.
            if (idMap.ContainsKey(MetaData.WireListMgrId) == false)
                idMap.Add(MetaData.WireListMgrId, Generator.NewId());

            if (idMap.ContainsKey(MetaData.ConnectorListMgrId) == false)
                idMap.Add(MetaData.ConnectorListMgrId, Generator.NewId());

            if (idMap.ContainsKey(MetaData.OptionListMgrId) == false)
                idMap.Add(MetaData.OptionListMgrId, Generator.NewId());

            if (idMap.ContainsKey(MetaData.PartnumberListMgrId) == false)
                idMap.Add(MetaData.PartnumberListMgrId, Generator.NewId());

            if (idMap.ContainsKey(MetaData.SymbolListMgrId) == false)
                idMap.Add(MetaData.SymbolListMgrId, Generator.NewId());

            WireListMgr.Id = idMap[MetaData.WireListMgrId];
            ConnectorListMgr.Id = idMap[MetaData.ConnectorListMgrId];
            OptionListMgr.Id = idMap[MetaData.OptionListMgrId];
            PartnumberListMgr.Id = idMap[MetaData.PartnumberListMgrId];
            SymbolListMgr.Id = idMap[MetaData.SymbolListMgrId];
            #endregion Report Manager
        }

        private void ReplaceMetaData(Dictionary<string, string> idMap)
        {
            #region Design DB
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
            #endregion Design DB
        }

        private void ReplaceSharedIds(Dictionary<string, string> oldToNewSharedEntityIdMap)
        {
            // Null or empty map means no shared entities were re-keyed, so shared references stay
            // as they are.
            if (oldToNewSharedEntityIdMap == null || oldToNewSharedEntityIdMap.Count == 0)
                return;

            #region Entity Conn 공유 엔티티 아이디 변경
            if (EntityConnMgr != null)
            foreach (ICircuitEntity ce in EntityConnMgr.Entities.Values)
            {
                EntityConn cvty = ce as EntityConn;

                if (cvty == null)
                    continue;

                // Only shared connectivity points at project-level entities; local ones are
                // handled through idMap.
                if (!cvty.Shared)
                    continue;

                if (oldToNewSharedEntityIdMap.ContainsKey(cvty.EntityId))
                {
                    cvty.EntityId = oldToNewSharedEntityIdMap[cvty.EntityId];
                }
            }
            #endregion Entity Conn 공유 엔티티 아이디 변경

            #region Design Usage 공유 엔티티 아이디 변경
            if (UsageMgr == null)
                return;
            // Usage entries carry the shared entity's id as their own Id.
            foreach(ICircuitEntity usage in UsageMgr.Entities.Values)
            {
                if (oldToNewSharedEntityIdMap.ContainsKey(usage.Id))               
                    usage.Id = oldToNewSharedEntityIdMap[usage.Id];
            }

            // Entities is reloaded because its keys still hold the old ids after the Id change;
            // Adds re-keys them from the new ids.
            List<ICircuitEntity> changedEntities = new List<ICircuitEntity>(UsageMgr.Entities.Values);

            UsageMgr.Entities.Clear();
            UsageMgr.Adds(changedEntities);
            #endregion Design Usage 공유 엔티티 아이디 변경
        }
    }

    /// <summary>
    /// Keys of one diagram's copied records; the int values in ManagerKeys are not read here, so it
    /// is used as a key set.
    /// </summary>
#if DUPLICATE_COPY // FileDiagramCopyFault builds from 009_CircuitDesignPackage/src/Data/Models.cs
    public class FileDiagramCopyFault
    {
        public FileDiagramCopyFault()
        {
            MetaDataId = "";
            GeomDataKey = "";
            SheetInfoKey = "";
            ManagerKeys = new Dictionary<string, int>();
        }

        public string Id { get; set; }
        public string MetaDataId { get; set; }
        public string GeomDataKey { get; set; }
        public string SheetInfoKey { get; set; }
        public Dictionary<string, int> ManagerKeys { get; set; }
    }
#endif
}
