/*
 * Gathers the pin entities, and the wires on them, that hang under a parent connection, both in
 * the given design and in other designs that share it, and turns a wire-to-multicore map into
 * short group labels. ChildPinAndWireEntities queries the given design through FindQueries; for a
 * connection that is not a pin it also walks the ShareConn's per-design map, using loaded designs
 * or temporary ones built from cached managers. When the optional mis dictionary is passed, it
 * fills it with multicore info. That filled dictionary is the input WireToMulticoreGroupInfos
 * expects, so the two methods are meant to be called in that order.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.Informations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper
{
    public static class CircuitUpdateHelper {
        /// <summary>
        /// 특정 핀 Entitity에 연결된 LinkInfo를 구합니다. icd가 parentEc의 SchmConn(psc)의 자식 도면의 경우, List(PinConnWiresInfo)의 Count는 1이 될수 없으면, icd가 parentEc의 SchmConn(psc)의 쉐어 도면의 경우, List(PinConnWiresInfo) Count는 1 이상일 수 있습니다.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="cacheEntMgr"></param>
        /// <param name="parentEc"></param>
        /// <param name="parentSc"></param>
        /// <param name="mis"></param>
        /// <returns></returns>
        public static List<PinConnWiresInfo> ChildPinAndWireEntities(ICircuitDesign icd, EntityManager cacheEntMgr, EntityConn parentEc, SchmConn parentSc, Dictionary<string, Pair<string, EntityType>> mis = null) {
            List<PinConnWiresInfo> pwts = new List<PinConnWiresInfo>();
            // A null parent yields an empty list, never null.
            if (parentEc == null) return pwts;
            // A pin connection is answered from the given design alone; the shared-design walk
            // below is skipped.
            if (parentEc.EntityChar == EntityCharacter.Pin) {
                List<Pair<EntityPack, List<EntityPack>>> pews = FindQueries.ChildPinAndWireEntitiesInDesign(icd, cacheEntMgr, parentEc, parentSc, mis);
                foreach (var pew in pews) {
                    pwts.Add(new PinConnWiresInfo {
                        DiagramId = icd.Id
                        ,
                        DiagramName = icd.Name
                        ,
                        Pin = pew.FirstItem
                        ,
                        Wires = pew.SecondItem
                    });
                }
                return pwts;
            }
            // Otherwise the parent's EntityId is used as the key for the share connection lookup
            // here and for the usage lookups in each other design.
            string pinEntityId = parentEc.EntityId;
            EntityPack pinEpk = FindQueries.EntityById(icd, pinEntityId);
            ShareConn parentShc = icd.Project.ShareConnMgrFromMemory.Find(pinEntityId);
            List<Pair<EntityPack, List<EntityPack>>> pwpairs = FindQueries.ChildPinAndWireEntitiesInDesign(icd, cacheEntMgr, parentEc, parentSc, mis);
            foreach (var pw in pwpairs) {
                pwts.Add(new PinConnWiresInfo {
                    DiagramId = icd.Id
                    ,
                    DiagramName = icd.Name
                    ,
                    Pin = pw.FirstItem
                    ,
                    Wires = pw.SecondItem
                });
            }
            // Cached managers are fetched for the designs in the share map; the result may be
            // null, which the loop checks before using it.
            var notLivedDics = CachedFinder.NotLivedDiagramMgrs(icd, parentShc.UsedSchemCountPerDesignMap.Keys);
            foreach (string childIcdId in parentShc.UsedSchemCountPerDesignMap.Keys) {
                // The given design was already queried above, so it is skipped to avoid adding its
                // pins twice.
                if (childIcdId.Equals(icd.Id)) continue;
                ICircuitDesign childIcd = icd.Project.FindLiveDesign(childIcdId);
                // A design that is not loaded is rebuilt as a temporary CircuitDesign from its
                // cached managers, so the FindQueries calls below read it the same way; a design
                // that is neither loaded nor cached is skipped.
                if (childIcd == null) {
                    if (notLivedDics == null || !notLivedDics.ContainsKey(childIcdId)) continue;
                    CacheDiagramManagers cdm = notLivedDics[childIcdId];
                    childIcd = new CircuitDesign { CDocument = new Design() };
                    childIcd.Id = cdm.Meta.Id;
                    childIcd.Name = cdm.Meta.Name;
                    childIcd.CDocument.SchematicConnMgr = cdm.Schms;
                    childIcd.CDocument.EntityConnMgr = cdm.Cvtys;
                    childIcd.CDocument.UsageMgr = cdm.Usages;
                    childIcd.CDocument.EntityMgr = cdm.Models;
                }
                // The usage lists the schematics in this design where the shared entity is placed;
                // with no usage the design contributes nothing.
                CircuitDesignPackage.Manager.Usage usage = childIcd.CDocument.UsageMgr.Find(pinEntityId);
                if (usage == null) continue;
                string childIcdName = childIcd.Name;
                foreach (var schUse in usage.SchemUsageItems) {
                    string childSchId = schUse.Id;
                    SchmConn childParentSc = FindQueries.Schm(childIcd, childSchId);
                    if (childParentSc == null) continue;
                    // Only schematic connections with children are searched; each child is
                    // resolved to its entity connection and then to its entity.
                    if (!childParentSc.ExistChilds) continue;
                    foreach (string childScId in childParentSc.ChildIds.Keys) {
                        SchmConn childSc = FindQueries.Schm(childIcd, childScId);
                        if (childSc == null) continue;
                        EntityConn childEc = FindQueries.Cvty(childIcd, childSc.EntityConnId);
                        if (childEc == null) continue;
                        // Entities are looked up in the shared cacheEntMgr, not in the child
                        // design's own EntityMgr.
                        EntityPack epk = cacheEntMgr.Find(childEc.EntityId);
                        if (epk == null) {
                            continue;
                        }
                        EntityType et = (EntityType)epk.Type;
                        // Only entities whose type is Pin are reported; other children are
                        // ignored.
                        if (et != EntityType.Pin) {
                            continue;
                        }
                        var ti = new PinConnWiresInfo();
                        ti.DiagramId = childIcd.Id;
                        ti.DiagramName = childIcd.Name;
                        ti.Pin = epk;
                        var wires = FindQueries.GetWireEntities(childIcd, cacheEntMgr, childSc);
                        // When no wires are found, Wires keeps whatever value the new
                        // PinConnWiresInfo starts with.
                        if (wires != null) ti.Wires = wires;
                        pwts.Add(ti);
                        // key is wire entity id, value is first is multicore entity id, second is multicore type as enum
                        if (mis != null) {
                            // Multicore info for this child schematic is merged into the caller's
                            // dictionary, which the caller can later pass to
                            // WireToMulticoreGroupInfos.
                            var tmis = FindQueries.MulticoreInfos(childIcd, cacheEntMgr, childSc);
                            DictionaryUtil.Copy(tmis, mis);
                        }
                    }
                }
            }
            return pwts;
        }

        /// <summary>
        /// Key is WireId, Value is String expressing Multicore Group Info
        /// </summary>
        /// <param name="mis"></param>
        /// <returns></returns>
        public static Dictionary<string, string> WireToMulticoreGroupInfos(Dictionary<string, Pair<string, EntityType>> mis) {
            var res = new Dictionary<string, string>();
            // Null or empty input gives an empty result.
            if (mis == null || mis.Count == 0) return res;
            // WireEntityId - MulticoreEntityId
            var mid_mcgtype_map = new Dictionary<string, string>();
            // MulticoreEntityIds already numbered
            var mul_pwids_map = new Dictionary<string, int>();
            var tul_pwids_map = new Dictionary<string, int>(); // Total
            var cab_pwids_map = new Dictionary<string, int>(); // Cable
            var wg_pwids_map = new Dictionary<string, int>(); // WireGroup
            // Each multicore kind has its own counter starting at 1: tc for MulticoreWirePin
            // ("T"), cc for MulticoreWire ("C"), sc for MulticoreWireGroup ("S"). Numbers follow
            // the enumeration order of mis.
            int tc = 1, sc = 1, cc = 1;
            foreach (var item in mis) {
                string wireId = item.Key;
                string mcId = item.Value.FirstItem;
                EntityType et = item.Value.SecondItem;
                // Keys of mis are unique, so this Add cannot hit a duplicate.
                mid_mcgtype_map.Add(wireId, mcId);
                // Each multicore id is numbered once, so wires sharing it get the same label. E.g.
                // w1→m1, w2→m1, w3→m2 (all MulticoreWire) and w4→m3 (MulticoreWirePin) give m1=C1,
                // m2=C2, m3=T1, so w1 and w2 get "(C1)", w3 gets "(C2)" and w4 gets "(T1)".
                if (mul_pwids_map.ContainsKey(mcId)) continue;
                mul_pwids_map.Add(mcId, 0);
                // Any other entity type is marked as seen but gets no number, so its wires produce
                // no label.
                switch (et) {
                    case EntityType.MulticoreWirePin: {
                            tul_pwids_map.Add(mcId, tc); tc++;
                            break;
                        }
                    case EntityType.MulticoreWire: {
                            cab_pwids_map.Add(mcId, cc); cc++;
                            break;
                        }
                    case EntityType.MulticoreWireGroup: {
                            wg_pwids_map.Add(mcId, sc); sc++;
                            break;
                        }
                }
            }
            var sb = new StringBuilder();
            foreach (var item in mid_mcgtype_map) {
                string wid = item.Key;
                string mid = item.Value;
                var tt = string.Empty;
                sb.Clear();
                sb.Append("(");
                // The seen check above places each multicore id in at most one of the three maps,
                // so at most one of these lines sets tt.
                if (tul_pwids_map.ContainsKey(mid)) tt = "T" + tul_pwids_map[mid];
                if (wg_pwids_map.ContainsKey(mid)) tt = "S" + wg_pwids_map[mid];
                if (cab_pwids_map.ContainsKey(mid)) tt = "C" + cab_pwids_map[mid];
                sb.Append(tt); sb.Append(")");
                // A wire whose multicore has no number is left out of the result rather than
                // getting an empty "()".
                if (string.IsNullOrEmpty(tt)) continue;
                res.Add(wid, sb.ToString());
            }
            return res;
        }
    }
}
