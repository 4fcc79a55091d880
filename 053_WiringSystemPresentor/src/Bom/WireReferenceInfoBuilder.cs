/*
 * Builds a WireReferenceInfo from a list of wire records in a single Build call. A first pass
 * groups records by PairId for each wire type and records sub, twist, twisted, PRET and hybrid
 * membership. Later passes choose each group's main core, fill the reverse maps, append shield
 * sharp and percent cores that appear in the circuit-reference map, and number the groups from 1.
 * A last step groups the circuit references of special cores by parent relation. The constructor
 * only stores its inputs. Many steps use Dictionary.Add, so a wire name repeated in the input
 * throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WiringSystem.Presentor.Management;
using MongoDB.Bson;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Model.SpecialParts; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Core;


namespace WiringSystem.Presentor.Bom
{
    public class WireReferenceInfoBuilder
    {
        IHarnessDesign m_orgDesign;
        IEnumerable<WireList> m_wires;
        string m_revisionId = "";
        /// <summary>
        /// Wire name to circuit reference ids; it decides whether a sharp or percent core joins a
        /// shield group and drives GetShieldJointMap.
        /// </summary>
        Dictionary<string, List<string>> m_wireNameToCircuitRefIdsMap; 

        public WireReferenceInfoBuilder(IHarnessDesign orgDesign, IEnumerable<WireList> wires, string revisionId, Dictionary<string, List<string>> wireNameToCircuitRefIdsMap)
        {
            this.m_orgDesign = orgDesign;
            this.m_wires = wires;
            this.m_revisionId = revisionId;
            m_wireNameToCircuitRefIdsMap = wireNameToCircuitRefIdsMap;
        }

        public WireReferenceInfo Build()
        {
            WireReferenceInfo wri = new WireReferenceInfo();

            var shieldMap = new Dictionary<string, MulticoreInfo>();
            var twistMap = new Dictionary<string, MulticoreInfo>();
            var twistedMap = new Dictionary<string, MulticoreInfo>();
            var pretMap = new Dictionary<string, MulticoreInfo>();

            // With no wire list, Build returns null and the instance created above is discarded.
            if (m_wires == null)
                return null;

            Dictionary<string, WireList> wireMap = null;
            // Keyed by wire name, since shield cores are looked up in it by name further down.
            wireMap = BOMHelper.GetWireRecordMap(m_wires, m_revisionId);

            var connectors = new Dictionary<string, string>();
            string hvChar = HarnessAppSettings.HvChar;

            foreach (WireList wireRecord in m_wires)
            {
                // 增加对隔离线标记的处理
                if (wireRecord.Sub)
                {
                    string subWireName = wireRecord.WireName;
                    wri.SubWireNames.Add(subWireName, subWireName);
                }

                var hybridId = wireRecord.HC;

                if (!connectors.ContainsKey(wireRecord.FromConnectorId))
                {
                    connectors.Add(wireRecord.FromConnectorId, wireRecord.FromConnectorId);
                }

                if (!connectors.ContainsKey(wireRecord.ToConnectorId))
                {
                    connectors.Add(wireRecord.ToConnectorId, wireRecord.ToConnectorId);
                }

                Dictionary<string, MulticoreInfo> rMap = null;
                // ShieldCore and Ethernet both form shield groups. Twist counts only when the wire
                // has no HC value, so a twist inside a hybrid cable is not twist family. Any other
                // type joins no group. The comparisons are case-sensitive.
                if (wireRecord.Wiretype.Equals("ShieldCore") || wireRecord.Wiretype.Equals("Ethernet"))
                {
                    rMap = shieldMap;    
                }
                else if (wireRecord.Wiretype.Equals("Twist") && string.IsNullOrEmpty(hybridId))
                {
                    rMap = twistMap;
                    wri.TwistNameToTwistNameMap.Add(wireRecord.WireName, wireRecord.WireName);
                }
                else if (wireRecord.Wiretype.Equals("Twisted"))
                {
                    rMap = twistedMap;
                    wri.TwistedNameToTwistedNameMap.Add(wireRecord.WireName, wireRecord.WireName);
                }
                else if (wireRecord.Wiretype.Equals("PRET"))
                {
                    rMap = pretMap;
                    wri.PretNameToPretNameMap.Add(wireRecord.WireName, wireRecord.WireName);
                }

                if(rMap != null)
                {
                    // Wires sharing a PairId form one group; the first one seen stays PairWires[0]
                    // until a sort reorders the list.
                    if (rMap.ContainsKey(wireRecord.PairId))
                    {
                        var wp = rMap[wireRecord.PairId];
                        wp.PairWires.Add(wireRecord.WireName);
                    }
                    else
                    {
                        var wp = new MulticoreInfo() { PairId = wireRecord.PairId };
                        wp.PairWires.Add(wireRecord.WireName);
                        rMap.Add(wireRecord.PairId, wp);
                    }
                }


                // Runs whatever the wire type, so a shield or twisted wire can also be a hybrid
                // member.
                if (!string.IsNullOrEmpty(hybridId))
                {
                    wri.WireNameToHybridIdMap.Add(wireRecord.WireName, hybridId);
                    // 复合缆根节点
                    if (wireRecord.WireName.Contains(hvChar))
                    {
                        wri.HybridCableRootMap.Add(wireRecord.WireName, hybridId);
                        wri.HybridCableWireCodeMap.Add(hybridId, wireRecord.InternalNumber);
                    }
                    if (!wri.HybridCables.ContainsKey(hybridId))
                        wri.HybridCables.Add(hybridId, new List<string>());
                    wri.HybridCables[hybridId].Add(wireRecord.WireName);
                    // 回路映射的编码是HC值
                    wri.HybridCoreNameToPairNumberMap.Add(wireRecord.WireName, hybridId);
                }
            }

            // Twist
            foreach (var curMc in twistMap.Values)
            {
                // For twist groups the main core is the first wire in input order, with no sort.
                var mainCore = curMc.PairWires[0];
                curMc.NumOfGeneralCores = curMc.PairWires.Count;
                wri.Twists.Add(mainCore, curMc);
                foreach (var twistedCore in curMc.PairWires)
                {
                    wri.TwistPairCoreNameToMainCoreNameMap.Add(twistedCore, mainCore);
                }
            }

            // Twisted
            foreach (var curMc in twistedMap.Values)
            {
                var mainCore = curMc.PairWires[0];
                curMc.NumOfGeneralCores = curMc.PairWires.Count;
                wri.Twisteds.Add(mainCore, curMc);
                foreach (var twistedCore in curMc.PairWires)
                {
                    wri.TwistedPairCoreNameToMainCoreNameMap.Add(twistedCore, mainCore);
                }
            }

            // Reused as scratch space by AddShieldInfo to build suffixed names.
            var sb = new StringBuilder();
            foreach (var curMc in shieldMap.Values)
            {
                // Sorting with MyComparer decides which wire becomes the main core and the library
                // key.
                curMc.PairWires.Sort(new MyComparer().Compare);
                var mainCore = curMc.PairWires[0];
                // The count is taken before AddShieldInfo appends sharp or percent cores, so those
                // cores are not counted.
                curMc.NumOfGeneralCores = curMc.PairWires.Count;
                wri.Shields.Add(mainCore, curMc);
                List<WireList> recordList = new List<WireList>();
                foreach (var core in curMc.PairWires)
                {
                    // Throws KeyNotFoundException if a grouped wire is missing from wireMap.
                    recordList.Add(wireMap[core]);
                }

                if (!wri.SpecialWireCoreNameToSpecialWireLibObjMap.ContainsKey(mainCore))
                {
                    wri.SpecialWireCoreNameToSpecialWireLibObjMap.Add(mainCore, PartLibHelper.GetSpecialWireBsonDocument(recordList));
                }

                // The sharp core is appended before the percent core, so when both exist the sharp
                // core comes first after the general cores.
                AddShieldInfo(curMc, sb, wri.ShieldMainCoreNameToSharpCoreNameMap, wri.ShieldSharpCoreNameToMainCoreNameMap, mainCore, HarnessAppSettings.SldChar);
                AddShieldInfo(curMc, sb, wri.MainCoreNameToPercentCoreNameMap, wri.PercentCoreNameToMainCoreNameMap, mainCore, HarnessAppSettings.SthChar);
                
                // Runs after AddShieldInfo, so appended sharp and percent cores also map back to
                // the main core.
                foreach(var core in curMc.PairWires)
                {
                    wri.ShieldPairCoreNameToMainCoreNameMap.Add(core, mainCore);
                }
            }

            // 给绞合编码
            int pairNum = 0;
            // Groups are numbered in dictionary enumeration order: with two twist groups, all
            // cores of the first get 1 and all cores of the second get 2.
            foreach (var curMc in wri.Twists.Values)
            {
                pairNum++;
                foreach (var coreStr in curMc.PairWires)
                {
                    wri.TwistCoreNameToPairNumberMap.Add(coreStr, pairNum);
                }
            }

            // 给 Twisted 编码
            int twistedPairNum = 0;
            foreach (var curMc in wri.Twisteds.Values)
            {
                twistedPairNum++;
                foreach (var coreStr in curMc.PairWires)
                {
                    wri.TwistedCoreNameToPairNumberMap.Add(coreStr, twistedPairNum);
                }
            }

            // 给屏蔽线编码
            int shieldPairNum = 0;
            // Shield numbering also covers appended sharp and percent cores, which get their
            // group's number.
            foreach (var curMc in wri.Shields.Values)
            {
                shieldPairNum++;
                foreach (var coreStr in curMc.PairWires)
                {
                    wri.ShieldCoreNameToPairNumberMap.Add(coreStr, shieldPairNum);
                }
            }

            // 得到有屏蔽线的回路引脚对象
            wri.SpecialJointHangOnCircuitRefsMap = GetShieldJointMap(wri);

            return wri;
        }

        /// <summary>
        /// Builds the name mainCore + shieldChar. Both maps always get the pair, but the name joins
        /// PairWires only when the circuit map lists it, so IsSharpCore and IsPercentCore are true
        /// for these names either way. Add throws if the main core is already present.
        /// </summary>
        private void AddShieldInfo(MulticoreInfo mci, StringBuilder sb, Dictionary<string, string> mainCoreToShieldCoreMap, Dictionary<string, string> shieldCoreToMainCoreMap, string mainCore, string shieldChar)
        {
            sb.Clear();
            sb.Append(mainCore);
            sb.Append(shieldChar);
            var shieldCore = sb.ToString();
            if (m_wireNameToCircuitRefIdsMap.ContainsKey(shieldCore))
                mci.PairWires.Add(shieldCore);
            mainCoreToShieldCoreMap.Add(mainCore, shieldCore);
            shieldCoreToMainCoreMap.Add(shieldCore, mainCore);
        }

        // 特殊导线的回路引用按父节点ID分组
        private Dictionary<string, List<CircuitReference>> GetShieldJointMap(WireReferenceInfo wri)
        {
            // Only names that pass IsSpecialCore on the finished info are processed, so this must
            // run after every map is filled.
            var rc = m_orgDesign.RelationContainer;
            var map = new Dictionary<string, List<CircuitReference>>();
            foreach (var wireId in m_wireNameToCircuitRefIdsMap)
            {
                if (!wri.IsSpecialCore(wireId.Key))
                    continue;

                foreach (var circuitRefId in wireId.Value)
                {
                    var cirRefrece = m_orgDesign.Document.Connectivities.FindItem<CircuitReference>(circuitRefId);
                    var o2o = rc.OneToOneRelations[circuitRefId];
                    // The parent relation id of each circuit reference's one-to-one relation is
                    // the grouping key.
                    var parentSplicId = ((IRelation)o2o).ParentRelationId;
                    // The list is created on first use, so each key ends up with at least one
                    // reference.
                    if (map.ContainsKey(parentSplicId))
                    {
                        map[parentSplicId].Add(cirRefrece);
                    }
                    else
                    {
                        map.Add(parentSplicId, new List<CircuitReference>());
                        map[parentSplicId].Add(cirRefrece);
                    }

                }
            }

            return map;
        }
    }

    public class WireStripJunctionInfo
    {
        /// <summary>
        /// JointMoveOffset is not set here and starts at 0.
        /// </summary>
        public WireStripJunctionInfo(int jointNumber, double length)
        {
            JointNumber = jointNumber;
            Length = length;
        }
        public int JointNumber { get; set; }

        public int JointMoveOffset { get; set; }

        public double Length { get; set; }
    }
}
