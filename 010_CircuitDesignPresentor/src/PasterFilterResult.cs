/*
 * Holds the shared state of one paste operation. The constructor assigns fresh ids to every copied
 * schematic and primitive figure from the CopyInfo, then creates empty tables that the individual
 * pasters fill in as they build new objects. Pasters ask for new ids through PastedSchmId and
 * PastedCvtyId, record what they create in the Paste* and Pasted* tables, and later read those
 * tables back, for example FindPasteEntity walks from schematic to connectivity to entity. Only
 * the two id maps are filled at construction; every other table starts empty and is populated by
 * whoever holds this result.
 */
using System.Collections.Generic;
using System.Text;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;

namespace CircuitDesignPresentor
{
    public class PasterFilterResult
    {
        protected ICircuitDesign _design;
        protected StringBuilder _sb;

        /// <summary>
        /// ci must carry a Document, because BuildRelationTable reads it before the constructor
        /// finishes.
        /// </summary>
        public PasterFilterResult(ICircuitDesign design, CopyInfo ci)
        {
            this._design = design;
            this._sb = new StringBuilder();
            this.CopyInfo = ci;

            Devices = new Dictionary<string, DevicePaster>();
            Connectors = new Dictionary<string, ConnectorPaster>();
            Wires = new Dictionary<string, WirePaster>();
            Multicores = new Dictionary<string, MulticorePaster>();
            Annotations = new Dictionary<string, AnnotationPaster>();
            Primitives = new Dictionary<string, PrimitiveFigurePaster>();

            // Runs before the remaining tables are created; this is fine because it only touches
            // the two id maps, which it creates itself.
            BuildRelationTable(ci);

            // Paster를 이룸..
            PastedPinContainerCvtys = new Dictionary<string, EntityConn>();
            PastedPinCvtys = new Dictionary<string, EntityConn>();
            PastedPinContainers = new Dictionary<string, EntityPack>();
            PastedPins = new Dictionary<string, EntityPack>();

            PasteSchms = new Dictionary<string, SchmConn>();
            PasteCvtys = new Dictionary<string, EntityConn>();
            PasteEntys = new Dictionary<string, EntityPack>();
            PasteUsages = new Dictionary<string, Usage>();
            PasteGeoms = new Dictionary<string, AbstractAction>();
            PasteFigures = new Dictionary<string, IFigure>();

            OldSharedCvtyIdToPstCvties = new Dictionary<string, EntityConn>();
            OldSharedEntys = new Dictionary<string, EntityPack>();
            SharedCvtys = new Dictionary<string, EntityConn>();
            SharedEntys = new Dictionary<string, EntityPack>();
            SharedUsgs = new Dictionary<string, Usage>();
            SharedConns = new Dictionary<string, ShareConn>();

            // These two map ids rather than objects; NumOfOldPinCreates uses NewToOldEntityIds to
            // get from a pasted entity back to its source entity.
            OldSharedCvtyIdToEntyIds = new Dictionary<string, string>();
            NewToOldEntityIds = new Dictionary<string, string>();

            ParentAndChilds = new Dictionary<string, Pair<EntityPack, List<EntityPack>>>();

            OldPinMgrs = new Dictionary<string, PinManager>();


            LastOrders = new Dictionary<string, int>();

            // Used as a set: only the keys matter, and every entry added here is true.
            AllowOffpageTypes = new Dictionary<EntityType, bool>();
            AllowOffpageTypes.Add(EntityType.Offpage, true);                  // 2000
            AllowOffpageTypes.Add(EntityType.MultiCore, true);                // 3000
            AllowOffpageTypes.Add(EntityType.ChildMultiCore, true);           // 3002
            AllowOffpageTypes.Add(EntityType.LineTerminalMulticore, true);    // 3003


            // A second key set of the same kind, also filled only with true values.
            AllowConnectorTypes = new Dictionary<EntityType, bool>();
            AllowConnectorTypes.Add(EntityType.ChildMultiCore, true);           // 3002
            AllowConnectorTypes.Add(EntityType.LineTerminalMulticore, true);    // 3003
            AllowConnectorTypes.Add(EntityType.Connector, true);                // 3001
            AllowConnectorTypes.Add(EntityType.MultiCore, true);                // 3000

            OldNames = new Dictionary<string, string>(); 
        }

        /// <summary>
        /// Only assigned in the constructor; WirePaster reads its Document to fetch source
        /// schematics by their old ids.
        /// </summary>
        public CopyInfo CopyInfo
        {
            get;
            private set;
        }

        public Dictionary<string, DevicePaster> Devices
        {
            get;
            set;
        }

        public Dictionary<string, ConnectorPaster> Connectors
        {
            get;
            set;
        }

        public Dictionary<string, MulticorePaster> Multicores
        {
            get;
            set;
        }

        public Dictionary<string, WirePaster> Wires
        {
            get;
            set;
        }

        public Dictionary<string, AnnotationPaster> Annotations
        {
            get;
            set;
        }

        public Dictionary<string, PrimitiveFigurePaster> Primitives
        {
            get;
            set;
        }

        public Dictionary<string, CircuitDesignPackage.Connectivity.SchmConn> PasteSchms
        {
            get;
            private set;
        }

        public Dictionary<string, CircuitDesignPackage.Connectivity.EntityConn> PasteCvtys
        {
            get;
            private set;
        }
        public Dictionary<string, CircuitDesignPackage.Entity.EntityPack> PasteEntys
        {
            get;
            private set;
        }

        public Dictionary<string, CircuitDesignPackage.Manager.Usage> PasteUsages
        {
            get;
            private set;
        }

        public Dictionary<string, AbstractAction> PasteGeoms
        {
            get;
            private set;
        }

        public Dictionary<string, IFigure> PasteFigures
        {
            get;
            private set;
        }

        /// <summary>
        /// [스키매틱Id, Paste된 스키매틱Id]
        /// </summary>
        public Dictionary<string, string> OldSchmToPastedSchmIds
        {
            get;
            set;
        }

        public Dictionary<string, string> PastedSchmToPastedCvtyIds
        {
            get;
            set;
        }

        public Dictionary<string, EntityConn> PastedPinContainerCvtys
        {
            get;
            set;
        }

        public Dictionary<string, EntityConn> PastedPinCvtys
        {
            get;
            set;
        }

        public Dictionary<string, CircuitDesignPackage.Entity.EntityPack> PastedPinContainers
        {
            get;
            set;
        }

        public Dictionary<string, CircuitDesignPackage.Entity.EntityPack> PastedPins
        {
            get;
            set;
        }

        /// <summary>
        /// [공유되는 Connectivity의 달라는 Schem의 Connectivity의 Id, 다른 Schem의  Connectivity]
        /// </summary>
        public Dictionary<string, EntityConn> OldSharedCvtyIdToPstCvties
        {
            get;
            set;
        }

        public Dictionary<string, CircuitDesignPackage.Entity.EntityPack> OldSharedEntys
        {
            get;
            set;
        }

        public Dictionary<string, CircuitDesignPackage.Connectivity.EntityConn> SharedCvtys
        {
            get;
            set;
        }

        public Dictionary<string, EntityPack> SharedEntys
        {
            get;
            set;
        }

        public Dictionary<string, Usage> SharedUsgs
        {
            get;
            set;
        }

        public Dictionary<string, ShareConn> SharedConns
        {
            get;
            set;
        }

        /// <summary>
        /// [Shared By Schm의 Cvty Id, Pin의 새 EntityId]
        /// </summary>
        public Dictionary<string, string> OldSharedCvtyIdToEntyIds
        {
            get;
            set;
        }

        public Dictionary<string, string> NewToOldEntityIds
        {
            get;
            set;
        }

        public Dictionary<string, Pair<EntityPack, List<EntityPack>>> ParentAndChilds
        {
            get;
            set;
        }

        public Dictionary<string, PinManager> OldPinMgrs
        {
            get;
            set;
        }

        public Dictionary<string, int> LastOrders
        {
            get;
            set;
        }

        public Dictionary<EntityType, bool> AllowOffpageTypes
        {
            get;
            set;
        }

        public Dictionary<EntityType, bool> AllowConnectorTypes
        {
            get;
            set;
        }

        public Dictionary<string, string> OldNames
        {
            get;
            set;
        }

        public ObjectCreationManager Ocm
        {
            get;
            set;
        }

        public ProjectDB ProjectCache
        {
            get;
            set;
        }

        /// <summary>
        /// Exposes the single builder created in the constructor, so every holder of this result
        /// appends to the same text.
        /// </summary>
        public StringBuilder SB
        {
            get
            {
                return _sb;
            }
        }

        /// <summary>
        /// Gives each source schematic a new id, and decides its new connectivity id. When the
        /// source connectivity has the Connectorr character, all schematics pointing at it share
        /// one new id through the local map; otherwise each schematic gets its own. Example:
        /// schematics A and B both referencing connector connectivity C map to one new id X, while
        /// two schematics referencing a non-connector connectivity get two different new ids.
        /// Schematics with no connectivity are stored with "" as their connectivity id.
        /// </summary>
        private void BuildRelationTable(CopyInfo ci) //초기 Paster Mapping Table
        {                      
            OldSchmToPastedSchmIds = new Dictionary<string, string>();
            PastedSchmToPastedCvtyIds = new Dictionary<string, string>();
            CopyDocument srcDov = ci.Document;
            // Lives only for this call, so connector sharing is resolved within one copied
            // document.
            Dictionary<string, string> srcOwnerCvtyIdToPstCvtyIdmap = new Dictionary<string, string>();

            //schm과 cvty Id를 변경. 매칭 되는 것을 PastedSchmToPastedCvtyIds에
            foreach (ICircuitEntity e in srcDov.SchmMgr.Entities.Values)
            {
                CircuitDesignPackage.Connectivity.SchmConn sc = e as SchmConn;
                string newSchmId = CircuitDesignPackage.Generator.NewId();
                OldSchmToPastedSchmIds.Add(sc.Id, newSchmId);

                string newCvtyId = "";
                var cvty = srcDov.CvtyMgr.Find<EntityConn>(sc.EntityConnId);
                if (cvty != null && cvty.EntityChar == EntityCharacter.Connectorr)
                {
                    if (!srcOwnerCvtyIdToPstCvtyIdmap.ContainsKey(cvty.Id))
                    {
                        srcOwnerCvtyIdToPstCvtyIdmap.Add(cvty.Id, CircuitDesignPackage.Generator.NewId());
                    }
                    newCvtyId = srcOwnerCvtyIdToPstCvtyIdmap[cvty.Id];
                }
                else
                {
                    newCvtyId = CircuitDesignPackage.Generator.NewId();                 
                }

                // Storing "" instead of skipping the entry keeps one connectivity entry per pasted
                // schematic, so PastedCvtyId returns "" here but null for ids it has never seen.
                if (sc.ExistConnectivity)
                {
                    PastedSchmToPastedCvtyIds.Add(newSchmId, newCvtyId);
                }
                else
                {
                    PastedSchmToPastedCvtyIds.Add(newSchmId, "");
                }
            }

            // Figures get ids in the same map as schematics, so PastedSchmId works for both. An id
            // already mapped as a schematic keeps that mapping. Figures get no connectivity entry,
            // so PastedCvtyId returns null for them.
            foreach (string figureId in ci.PrimitiveFigureIds.Keys)
            {
                if (OldSchmToPastedSchmIds.ContainsKey(figureId))
                {
                    continue;
                }

                OldSchmToPastedSchmIds.Add(figureId, CircuitDesignPackage.Generator.NewId());
            }
        }

        /// <summary>
        /// Drops both the schematic mapping and its connectivity mapping, so afterwards
        /// PastedSchmId returns null for the old id and callers treat it as not pasted. Returns
        /// false and changes nothing when the id is unknown.
        /// </summary>
        public bool RemoveSchm(string oldSchmId)
        {
            if (!OldSchmToPastedSchmIds.ContainsKey(oldSchmId))
                return false;

            string pastedSchmId = OldSchmToPastedSchmIds[oldSchmId];
            OldSchmToPastedSchmIds.Remove(oldSchmId);
            PastedSchmToPastedCvtyIds.Remove(pastedSchmId);

            return true;
        }

        /// <summary>
        /// Returns null both for a null or empty id and for an id with no mapping.
        /// </summary>
        public string PastedSchmId(string oldSchmId)
        {
            if (string.IsNullOrEmpty(oldSchmId)) return null;

            if (OldSchmToPastedSchmIds.ContainsKey(oldSchmId))
                return OldSchmToPastedSchmIds[oldSchmId];

            return null;
        }

        /// <summary>
        /// Expects a pasted schematic id, not a source id. Returns "" for a pasted schematic
        /// without connectivity and null for unknown ids.
        /// </summary>
        public string PastedCvtyId(string pstSchmId)
        {
            if (string.IsNullOrEmpty(pstSchmId)) return null;

            if (PastedSchmToPastedCvtyIds.ContainsKey(pstSchmId))
                return PastedSchmToPastedCvtyIds[pstSchmId];

            return null;
        }

        /// <summary>
        /// Follows pasted schematic, then its connectivity in PasteCvtys, then that connectivity's
        /// entity in PasteEntys. Returns null at the first missing link, including when the
        /// schematic has no connectivity, so it only succeeds after all three tables have been
        /// filled for this schematic.
        /// </summary>
        public EntityPack FindPasteEntity(string pstSchmId)
        {
            if (!PasteSchms.ContainsKey(pstSchmId))
                return null;

            SchmConn sc = PasteSchms[pstSchmId];

            if (!sc.ExistConnectivity)
                return null;

            if (!PasteCvtys.ContainsKey(sc.EntityConnId))
                return null;

            EntityConn cvty = PasteCvtys[sc.EntityConnId];

            if (!PasteEntys.ContainsKey(cvty.EntityId))
                return null;

            return PasteEntys[cvty.EntityId];

        }

        /// <summary>
        /// Maps the pasted container's entity id back to its source entity id, then reads how many
        /// pins that source PinManager created. Returns 0 if either lookup misses or the stored
        /// manager is null.
        /// </summary>
        public int NumOfOldPinCreates(string pastedPinContainerEntityId)
        {
            if (!NewToOldEntityIds.ContainsKey(pastedPinContainerEntityId))
                return 0;

            string oldEntityId = NewToOldEntityIds[pastedPinContainerEntityId];

            if (!OldPinMgrs.ContainsKey(oldEntityId))
                return 0;

            PinManager pm = OldPinMgrs[oldEntityId];

            if (pm == null)
                return 0;
            
            return pm.NumOfPinCreated;
        }
    }
}
