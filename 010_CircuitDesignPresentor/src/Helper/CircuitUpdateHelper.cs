/*
 * Gathers the terminal pins that sit under a parent entity, each paired with its wires and tagged
 * with the diagram it was found in, and turns collected multicore group data into short labels.
 * For a calculation entity only the given design is searched. For any other entity the given
 * design is searched first, then every other design recorded in the parent's share connection,
 * using the live design when open and otherwise a CircuitDesign assembled from cached managers.
 * When a mis dictionary is passed, multicore details found along the way are merged into it, and
 * WireToMulticoreGroupInfos later numbers those groups per type.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.CacheDBAdapter; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Manager.Search; (no file declares this namespace)
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.Helper
{
    public static class CircuitUpdateHelper
    {
        /// <summary>
        /// Returns an empty list when parentEc is null. cacheEntMgr is where pin and wire entities
        /// are looked up for every design visited, including the cached ones.
        /// </summary>
        public static List<PinConnWiresInfo> ChildPinAndWireEntities(ICircuitDesign icd, EntityManager cacheEntMgr, EntityConn parentEc
                , SchmConn parentSc, Dictionary<String, Pair<String, EntityType>> mis = null)
        {
            List<PinConnWiresInfo> pieces = new List<PinConnWiresInfo>();
            if (parentEc == null) return pieces;
            // Calculation entities stop after the given design's own pin and wire pairs.
            if (parentEc.EntityChar == EntityCharacter.CalculationEntity)
            {
                List<Pair<EntityPack, List<EntityPack>>> pairs = FindQueries.ChildPinAndWireEntitiesInDesign<EntityPack, EntityPack>(icd,
                    cacheEntMgr, parentEc, parentSc, mis);
                foreach (var item in pairs)
                {
                    pieces.Add(new PinConnWiresInfo
                    {
                        DiagramId = icd.Id,
                        DiagramName = icd.Name,
                        Pin = item.FirstItem,
                        Wires = item.SecondItem,
                    });
                }
                return pieces;
            }
            String ParentEntityId = parentEc.EntityId;
            EntityPack parentEpack = FindQueries.EntityById<EntityPack>(icd, ParentEntityId);
            // The share connection's UsedSchemCountPerDesignMap keys are the design ids using this
            // parent entity; the other designs are walked from those keys.
            ShareConn scp = icd.Project.ShareConnMgrFromMemory.Find<ShareConn>(ParentEntityId);
            List<Pair<EntityPack, List<EntityPack>>> pairs2 = FindQueries.ChildPinAndWireEntitiesInDesign<EntityPack, EntityPack>(icd,
                    cacheEntMgr, parentEc, parentSc, mis);
            foreach (var item in pairs2)
            {
                pieces.Add(new PinConnWiresInfo
                {
                    DiagramId = icd.Id,
                    DiagramName = icd.Name,
                    Pin = item.FirstItem,
                    Wires = item.SecondItem,
                });
            }

            // Cached managers are fetched once for all listed design ids; a design that is neither
            // live nor in this result is skipped below.
            Dictionary<String, CircuitDesignPackage.Document.CacheDiagramManagers> notLivedDiagramMgrs = CachedFinder.NotLivedDiagramMgrs(icd,
                     scp.UsedSchemCountPerDesignMap.Keys);
            foreach (String DesignId in scp.UsedSchemCountPerDesignMap.Keys)
            {
                // The given design was already covered by the query above, so it is skipped to
                // avoid duplicate pieces.
                if (DesignId.Equals(icd.Id))
                    continue;
                ICircuitDesign liveCd = icd.Project.FindLiveDesign(DesignId);
                if (liveCd == null)
                {
                    if (notLivedDiagramMgrs == null || !notLivedDiagramMgrs.ContainsKey(DesignId))
                        continue;
                    CircuitDesignPackage.Document.CacheDiagramManagers cacheDmg = notLivedDiagramMgrs[DesignId];
                    // A design that is not open is rebuilt as a detached CircuitDesign holding the
                    // cached schematic, connectivity, usage and entity managers, so the lookups
                    // below treat it like a live one.
                    liveCd = new CircuitDesign()
                    {
                        CDocument = new Design()
                    };
                    liveCd.Id = cacheDmg.Meta.Id;
                    liveCd.Name = cacheDmg.Meta.Name;
                    ((Design)liveCd.CDocument).SchematicConnMgr = cacheDmg.Schms;
                    ((Design)liveCd.CDocument).EntityConnMgr = cacheDmg.Cvtys;
                    ((Design)liveCd.CDocument).UsageMgr = cacheDmg.Usages;
                    ((Design)liveCd.CDocument).EntityMgr = cacheDmg.Models;
                }

                // A design with no usage record for the parent entity contributes nothing.
                CircuitDesignPackage.Manager.Usage sameDesignUsage = liveCd.CDocument.UsageMgr.Find<CircuitDesignPackage.Manager.Usage>(ParentEntityId);
                if (sameDesignUsage == null)
                    continue;
                String sameDisplayName = liveCd.Name;
                
                List<CircuitDesignPackage.Manager.SchemUsageItem> ss = sameDesignUsage.SchemUsageItems;
                // Each schematic usage of the parent is expanded to its child schematic
                // connections; a child whose schematic, connection or entity cannot be resolved is
                // skipped.
                foreach (CircuitDesignPackage.Manager.SchemUsageItem schemUsageItem in ss)
                {
                    String chemId = schemUsageItem.Id;
                    SchmConn chemSou = FindQueries.Schm(liveCd, chemId);
                    if (chemSou == null)
                        continue;
                    if (!chemSou.ExistChilds)
                        continue;
                    foreach (String child in chemSou.ChildIds.Keys)
                    {
                        SchmConn child_schSrc = FindQueries.Schm(liveCd, child);
                        if (child_schSrc == null)
                            continue;
                        EntityConn child_sourceCvys = FindQueries.Cvty(liveCd, child_schSrc.EntityConnId);
                        if (child_sourceCvys == null)
                            continue;
                        EntityPack child_sourceEntity = cacheEntMgr.Find<EntityPack>(child_sourceCvys.EntityId);
                        if (child_sourceEntity == null)
                            continue;
                        EntityType child_ctype = (EntityType)child_sourceEntity.Type;
                        // Only Wire_TerminalPin children become pieces; other child types are
                        // ignored.
                        if (child_ctype != EntityType.Wire_TerminalPin)
                            continue;
                        PinConnWiresInfo piece = new PinConnWiresInfo();
                        piece.DiagramId = liveCd.Id;
                        piece.DiagramName = liveCd.Name;
                        piece.Pin = child_sourceEntity;
                        List<EntityPack> wires = FindQueries.GetWireEntities<EntityPack>(liveCd, cacheEntMgr, child_schSrc);
                        // If no wire list is found the piece keeps whatever Wires PinConnWiresInfo
                        // starts with.
                        if (wires != null)
                            piece.Wires = wires;
                        pieces.Add(piece);
                        // Multicore details are gathered per pin only when the caller supplied a
                        // dictionary to receive them.
                        if (mis != null)
                        {
                            var DicByCacheDb2 = FindQueries.MulticoreInfos(liveCd, cacheEntMgr, child_schSrc);
                            DictionaryUtil.Copy(DicByCacheDb2, mis);
                        }
                    }
                }
            }

            return pieces;
        }

        /// <summary>
        /// Maps each key of mis to a label such as (T1): T, S or C by the group's type, then the
        /// group's number among groups of that type. Numbering starts at 1 per type and follows the
        /// order group ids first appear while enumerating mis; a group id keeps the type of its
        /// first entry. Example: a→(g1,ToolGroup), b→(g2,SensorGroup), c→(g1,ToolGroup),
        /// d→(g3,ToolGroup) gives a (T1), b (S1), c (T1), d (T2). Keys whose group has another type
        /// get no entry; null or empty input returns an empty map.
        /// </summary>
        public static Dictionary<String, String> WireToMulticoreGroupInfos(Dictionary<String, Pair<String, EntityType>> mis)
        {
            Dictionary<String, String> map = new Dictionary<string, string>();
            if (mis == null || mis.Count == 0)
                return map;
            var ContactId_GroupId_Dic = new Dictionary<String, String>();
            var Exist_GroupId_Dic = new Dictionary<String, int>();

            Dictionary<String, int> TG_IdIndex = new Dictionary<string, int>();
            Dictionary<String, int> SG_IdIndex = new Dictionary<string, int>();
            Dictionary<String, int> CG_IdIndex = new Dictionary<string, int>();
            int TG_BaseIndex = 1;
            int SG_BaseIndex = 1;
            int CG_BaseIndex = 1;
            foreach (var item in mis) // (F,(Id,Type))
            {
                String F = item.Key;
                String Id = item.Value.FirstItem;
                EntityType Type = item.Value.SecondItem;

                // Every key is recorded, while numbering below happens only the first time a group
                // id is seen.
                ContactId_GroupId_Dic.Add(F, Id);
                if (Exist_GroupId_Dic.ContainsKey(Id))
                    continue;
                else
                    Exist_GroupId_Dic.Add(Id, 0);

                switch (Type)
                {
                    case EntityType.Connector_ToolGroup:
                        {
                            TG_IdIndex.Add(Id, TG_BaseIndex);
                            TG_BaseIndex++;
                        }
                        break;
                    case EntityType.Connector_SensorGroup:
                        {
                            SG_IdIndex.Add(Id, SG_BaseIndex);
                            SG_BaseIndex++;
                        }
                        break;
                    case EntityType.Connector_CalGroup:
                        {
                            CG_IdIndex.Add(Id, CG_BaseIndex);
                            CG_BaseIndex++;
                        }
                        break;
                }
            }
            StringBuilder sb = new StringBuilder();
            foreach (var item in ContactId_GroupId_Dic)
            {
                String contactId = item.Key;
                String groupId = item.Value;
                String content = string.Empty;
                sb.Clear();
                sb.Append("(");
                if (TG_IdIndex.ContainsKey(groupId))
                    content = "T" + TG_IdIndex[groupId];
                if (SG_IdIndex.ContainsKey(groupId))
                    content = "S" + SG_IdIndex[groupId];
                if (CG_IdIndex.ContainsKey(groupId))
                    content = "C" + CG_IdIndex[groupId];
                sb.Append(content);
                sb.Append(")");
                // The brackets are built before this check, but a key with no label is dropped
                // here.
                if (string.IsNullOrEmpty(content)) continue;

                map.Add(contactId, sb.ToString());
            }

            return map;
        }
    }
}
