/*
 * Builds a map from wire name to a linked node for one harness design and revision. Each node
 * records the wire's contacts and how the wire chains to others at splits and joints. Build runs
 * fixed steps: it creates a node for each non-special wire with its contact infos, adds empty
 * nodes for shield sharp cores, and gathers the wires linked at each strip split joint assignment
 * for each main core. It also marks wires that share a multi-wire contact point as bound together.
 * It then links nodes in three passes: special main cores, the other main cores, and single-core
 * joints without a main circuit. Every pass changes the same node objects that end up in the
 * returned map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using Lemonade.Core;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// 设计图中内部线束线体连接构造类
    /// </summary>
    public class WireConnectionBuilder
    {
        /// <summary>
        /// Reads revision.WireList at once, so a revision object has to be passed here.
        /// </summary>
        public WireConnectionBuilder(IHarnessDesign design, Revision revision)
        {
            m_design = design;
            m_wireRecords = revision.WireList;
            m_revision = revision;
        }

        public Dictionary<string, WireConnectionInfo> Build()
        {
            // With no revision the id stays empty. The id goes to BOMHelper together with the wire
            // lists to build the wire reference info.
            string revisionId = "";
            if (m_revision != null)
                revisionId = m_revision.Id;
            Dictionary<string, List<string>> wireNameToCircuitReferenceIdsMap =
                BOMHelper.GetWireNameToCircuitReferenceIdsMap(m_design, new Dictionary<string, string>());
            WireReferenceInfo wri = BOMHelper.GetWireReferenceInfo(m_design, m_wireRecords, revisionId, wireNameToCircuitReferenceIdsMap);
            // Without reference info nothing is built, and the caller gets null instead of a map.
            if (wri == null) return null;
            Dictionary<string, WireConnectionInfo> wireConnInfoMap = GetWireConnectionInfos(wri, wireNameToCircuitReferenceIdsMap);
            // Has to follow GetWireConnectionInfos, because it reads shield wire nodes by name and
            // adds sharp core nodes to the same map. Since the split map is built afterwards,
            // those added nodes can appear there as main cores.
            InforceAddShieldCore(wireConnInfoMap, wri);
            Dictionary<string, MainWireSplitLinkInfo> mainWireLinkInfoMap = GetMainWireSplitInfoMap(wireConnInfoMap, wri);
            // While it collects the points, it also flags each contact info that first reaches a
            // shared contact point as a twin bind.
            Dictionary<string, ContactPoint> multiBindContactPointMap = GetMultiBindWireContactPointMap(wireConnInfoMap);

            // Records special main wires whose shield main core has already been attached, so that
            // core is attached only once per wire.
            Dictionary<string, int> existBindCoreNames = new Dictionary<string, int>();
            foreach (ContactPoint cp in multiBindContactPointMap.Values)
            {
                // Keyed by wire name, so a wire reached through several circuit references at the
                // same point is counted once.
                Dictionary<string, WireConnectionInfo> bindWires = new Dictionary<string, WireConnectionInfo>();
                foreach (string circuitReferId in cp.CircuitReferencesID)
                {
                    CircuitReference cir = m_design.Document.Connectivities.FindItem<CircuitReference>(circuitReferId);
                    // A circuit name with no entry is skipped. That happens for
                    // special cores, which GetWireConnectionInfos leaves out.
                    WireConnectionInfo wci;
                    if (wireConnInfoMap.TryGetValue(cir.CircuitName, out wci) == false) continue;
                    if (bindWires.ContainsKey(wci.WireName) == true) continue;
                    bindWires.Add(wci.WireName, wci);
                }

                // Each wire at the point gets the name of every other wire there. With wires A, B
                // and C, A gains B and C, B gains A and C, and C gains A and B. A name that is
                // already present is not added again.
                List<WireConnectionInfo> leftMultiBindWires = new List<WireConnectionInfo>(bindWires.Values);
                foreach (var wci in leftMultiBindWires)
                {
                    var others = from w in bindWires.Values where !w.WireName.Equals(wci.WireName) select w;
                    foreach (var bw in others)
                    {
                        if (wci.BindTogetherWireNameMap.ContainsKey(bw.WireName) == false)
                        {
                            wci.BindTogetherWireNameMap.Add(bw.WireName, bw.WireName);
                        }
                    }
                }
            }


            //------------------------------------
            // 将连接线的头尾部拼上
            //------------------------------------
            Dictionary<string, List<string>> frontDirectionConns = new Dictionary<string, List<string>>();
            // First linking pass: only main wires that wri reports as special cores are handled
            // here. The other main wires are left to the second pass below.
            foreach (KeyValuePair<string, MainWireSplitLinkInfo> kv in mainWireLinkInfoMap)
            {
                if (wireConnInfoMap.ContainsKey(kv.Key) == false) continue;
                WireConnectionInfo mainWire = wireConnInfoMap[kv.Key];
                
                if (wri.IsSpecialCore(mainWire.WireName)==false)                    
                {
                    continue;
                }

                if (existBindCoreNames.ContainsKey(mainWire.WireName) == false)
                {
                    existBindCoreNames.Add(mainWire.WireName, 1);
                    // The shield main core goes in front of the chain. When no name is returned,
                    // this main wire's split wires are skipped as well. A returned name must have
                    // a node in the map, or the indexer throws.
                    string shieldMainCoreName = wri.GetShieldMainCoreName(mainWire.WireName);
                    if (string.IsNullOrEmpty(shieldMainCoreName)) continue;
                    mainWire.AttachAtFirstFront(wireConnInfoMap[shieldMainCoreName]);
                }


                foreach (WireConnectionInfo splitWire in kv.Value.LinkedWireConnections.Values)
                {
                    // A split wire already in the main wire's chain is not attached twice.
                    // Contains walks the chain and compares wire names.
                    if (Contains(mainWire, splitWire.WireName)==true)
                    {
                        continue;
                    }
                    // A split wire that already belongs to a chain is joined by its first node,
                    // after the main wire's last node.
                    if (splitWire.ExistFront || splitWire.ExistRear)
                    {//只要存在拆分线有头部或者尾部
                        mainWire.AttachAtLastRear(splitWire.FirstNode);
                        continue;
                    }
                    // A split wire that is itself a main wire, or whose contacts are all
                    // junctions, is reversed when it is a chain head and then joined in front of
                    // the main wire.
                    if (mainWireLinkInfoMap.ContainsKey(splitWire.WireName) == true
                        || splitWire.IsBridgeRole)
                    {//有连接线，但是当前的连接线也是主连接线的话                       
                        if (splitWire.IsHead)
                        {
                            DoubleLinkHelper.Reverse<string>(splitWire);
                        }
                        mainWire.AttachAtFirstFront(splitWire);                        
                        continue;
                    }

                    if (splitWire.ExistFront || splitWire.ExistRear)
                    {
                        if (frontDirectionConns.ContainsKey(splitWire.WireName) == false)
                            frontDirectionConns.Add(splitWire.WireName, new List<string>());
                        frontDirectionConns[splitWire.WireName].Add(mainWire.WireName);
                    }
                    else
                        mainWire.AttachAtLastRear(splitWire);
                }
            }

            // Each parent wire is joined at most once across all entries. Its first node goes
            // after the front wire's last node, which is taken once before the inner loop.
            Dictionary<string, bool> existedInFrontDirectionWireMap = new Dictionary<string, bool>();
            foreach (KeyValuePair<string, List<string>> kv in frontDirectionConns)
            {
                WireConnectionInfo frontWire = wireConnInfoMap[kv.Key];

                List<string> parentWireNames = kv.Value;
                if (parentWireNames == null) continue;
                int count = parentWireNames.Count;
                var lastNode = frontWire.LastNode;
                for (int i = 0; i < count; i++)
                {
                    if (existedInFrontDirectionWireMap.ContainsKey(parentWireNames[i])) continue;
                    existedInFrontDirectionWireMap.Add(parentWireNames[i], true);
                    WireConnectionInfo infoTemp = wireConnInfoMap[parentWireNames[i]];
                    // 针对两个拆分线的连接，基本原则应是头拼尾
                  
                    var firstNode = infoTemp.FirstNode;
                    lastNode.AttachAtLastRear(firstNode);
                }
            }


            //-----------------------------
            //主芯线的尾端连接应在头端被封住时自动拼上
            //------------------------------
            foreach (KeyValuePair<string, MainWireSplitLinkInfo> kv in mainWireLinkInfoMap)
            {
                if (wireConnInfoMap.ContainsKey(kv.Key) == false) continue;
                WireConnectionInfo mainWire = wireConnInfoMap[kv.Key];
                if (wri.IsSpecialCore(mainWire.WireName))
                {
                    continue;
                }

                // 针对一个拆分线的连接，基本原则应是头拼尾
                foreach (WireConnectionInfo splitWire in kv.Value.LinkedWireConnections.Values)
                {
                    // A node's Data is its wire name. This skips a split wire whose chain already
                    // starts with a node carrying the main wire's name.
                    if (splitWire.FirstNode != null)
                    {
                        if (mainWire.Data.Equals(splitWire.FirstNode.Data))
                        {
                            continue;
                        }
                    }
                    // A main wire that already has a front node takes the split wire in front;
                    // otherwise the split wire goes at the rear. ReOrder is called with true in
                    // the front case and false in the rear case, and its result is what gets
                    // attached.
                    if (mainWire.ExistFront)
                    {
                        var headSplitWireNode = DoubleLinkHelper.ReOrder<string>(splitWire, true);
                        mainWire.AttachAtFirstFront(headSplitWireNode);
                    }
                    else
                    {
                        var tailSplitWire = DoubleLinkHelper.ReOrder<string>(splitWire, false);
                        mainWire.AttachAtLastRear(tailSplitWire);
                    }
                }
            }


            //---------------------------------------------------
            // 单芯线的拼接
            //---------------------------------------------------
            var stripSplitAss = m_design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            //记录所有连接线名称，计算次数
            Dictionary<string, int> existConnWire = new Dictionary<string, int>();
            // Third pass, single-core joints, which uses only assignments without a main circuit.
            // existConnWire counts how many such assignments name each circuit.
            // jointExcludeWireNames holds the ids of assignments that name a special wire, and
            // multiJointWires holds names that occur in two or more assignments.
            Dictionary<string, int> jointExcludeWireNames = new Dictionary<string, int>();
            Dictionary<string, bool> multiJointWires = new Dictionary<string, bool>();

            foreach (var item in stripSplitAss)
            {
                if (string.IsNullOrEmpty(item.MainCircuit) == false) continue;
                List<string> conNames = new List<string>(item.AllCircuitNames);
                var sheildCircuitNames = conNames.Where(c => HarnessAppSettings.isSpecialWire(c)).ToList();
                if (sheildCircuitNames.Count > 0)
                {
                    // Assignment ids must be unique here, because Dictionary.Add throws on a
                    // repeated key.
                    jointExcludeWireNames.Add(item.Id, 0);
                    continue;
                }
                foreach (var cirName in item.AllCircuitNames)
                {
                    if (existConnWire.ContainsKey(cirName))
                    {
                        int n = existConnWire[cirName];
                        n++;
                        existConnWire[cirName] = n;
                        if (n >= 2)
                        {
                            if (multiJointWires.ContainsKey(cirName) == false) multiJointWires.Add(cirName, true);
                        }
                    }
                    else
                    {
                        existConnWire.Add(cirName, 1);
                    }
                }
            }
            // Walks the same assignments again in the same order. Counting each name back down
            // shows whether it still occurs in a later assignment.
            foreach (var item in stripSplitAss)
            {
                if (string.IsNullOrEmpty(item.MainCircuit) == false) continue;
                if (jointExcludeWireNames.ContainsKey(item.Id))
                    continue;

                var cirNames = new List<string>(item.AllCircuitNames);
                List<string> leftCirNames = new List<string>();
                string headCirName = "";
                // Example: X occurs in J1 and J2, Y only in J1 and Z only in J2, so X=2 (multi),
                // Y=1 and Z=1. In J1, X drops to 1 and Y to 0, so both are left; X comes first,
                // becomes the head and gets Y attached. In J2, X drops to 0 and, being multi,
                // becomes the head. Z is then the only left name, so J2 links nothing.
                foreach (var name in cirNames)
                {
                    // Every name here was counted in the first walk, because both walks skip the
                    // same assignments, so the indexer finds it.
                    existConnWire[name]--;
                    if (existConnWire[name] == 0 && multiJointWires.ContainsKey(name) == false)
                    {
                        leftCirNames.Add(name);
                    }
                    else
                    {
                        if (existConnWire[name] == 1) leftCirNames.Add(name);
                        else headCirName = name;
                    }
                }

                int count = leftCirNames.Count;
                // A joint with at most one left name has nothing to link.
                if (count <= 1)
                {
                    continue;
                }

                // 将一个同电位号的芯线连接上

                //唯一头部
                if (string.IsNullOrEmpty(headCirName))
                    headCirName = leftCirNames[0];
                // When the counts give no head, the first left name becomes the head. A head
                // without a node skips the whole joint.
                if (wireConnInfoMap.ContainsKey(headCirName) == false) continue;
                WireConnectionInfo headWci = wireConnInfoMap[headCirName];
                for (int i = 1; i < count; i++)
                {
                    var tempCirName = leftCirNames[i];
                    if (wireConnInfoMap.ContainsKey(tempCirName) == false) continue;
                    WireConnectionInfo tempWci = wireConnInfoMap[tempCirName];
                    // An isolated node is attached as it is. A chained node is attached by its
                    // first node, unless either chain already holds the other's name, which keeps
                    // a wire out of a chain it is already in.
                    if (tempWci.Isolated)
                    {
                        headWci.AttachAtLastRear(tempWci);
                    }
                    else
                    {
                        if (Contains(headWci, tempCirName) || Contains(tempWci, headCirName)) continue;
                        headWci.AttachAtLastRear(tempWci.FirstNode);
                    }
                }
            }

            return wireConnInfoMap;
        }

        //------------------------------------------------

        private bool Contains(WireConnectionInfo wci, string wireName)
        {
            // Walks the chain enumerated from wci and matches by WireName. Nodes that are not
            // WireConnectionInfo are passed over, and a null wci gives false.
            if (wci == null) return false;
            foreach (DoubleLinkNode<string> wln in wci)
            {
                WireConnectionInfo wci1 = wln as WireConnectionInfo;
                if (wci1 == null) continue;
                if (wci1.WireName.Equals(wireName))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 带屏蔽共模芯场合，添加并自动加上屏蔽芯线与所有共模芯线的脱开端连接
        /// </summary>
        private void InforceAddShieldCore(Dictionary<string, WireConnectionInfo> wireConnInfoMap, 
            WireReferenceInfo wri)
        {
            // Each shield wire that has a node gets an empty node for its sharp core, whose name
            // is looked up by the shield wire's name. That lookup map must hold the name, and the
            // sharp core name must not already be a key, or Add throws.
            foreach (string wName in wri.Shields.Keys)
            {
                if (wireConnInfoMap.ContainsKey(wName) == false) continue;
                WireConnectionInfo wci = wireConnInfoMap[wName];
                string sharpCoreName = wri.ShieldMainCoreNameToSharpCoreNameMap[wci.WireName];
                WireConnectionInfo wci1 = new WireConnectionInfo(sharpCoreName);
                wireConnInfoMap.Add(sharpCoreName, wci1);
            }
        }

        /// <summary>
        ///  将所要的线体信息封装起来，对应LinkedWireConnections的Key,所有连接点信息对应LinkedWireConnections的Value
        /// </summary>
        private Dictionary<string, WireConnectionInfo> GetWireConnectionInfos(WireReferenceInfo wri,
            Dictionary<string, List<string>> wireNameToCircuitReferenceIdsMap)
        {
            // Special cores get no node here. Each other wire gets one contact info per circuit
            // reference id, in the order the ids are listed.
            Dictionary<string, WireConnectionInfo> wireConnInfoMap = new Dictionary<string, WireConnectionInfo>();
            foreach (KeyValuePair<string, List<string>> kv in wireNameToCircuitReferenceIdsMap)
            {
                if (wri.IsSpecialCore(kv.Key)) continue;
                WireConnectionInfo wci = new WireConnectionInfo(kv.Key);
                foreach (string circuitReferenceId in kv.Value)
                {
                    WireContactInfo ci = GetContactInfo(circuitReferenceId);
                    wci.ContactInfos.Add(ci);
                }
                wireConnInfoMap.Add(wci.WireName, wci);
            }
            return wireConnInfoMap;
        }

        private WireContactInfo GetContactInfo(string circuitReferenceId)
        {
            // The parent id of the one-to-one relation is looked up both as a cavity assignment
            // and as a strip split joint assignment. A match on the strip split joint assignment
            // marks the contact as a junction.
            WireContactInfo ci = new WireContactInfo();
            ci.CircuitReference = m_design.Document.Connectivities
                .FindItem<CircuitReference>(circuitReferenceId);            
            IRelationContainer ircontainer = m_design.RelationContainer;
            var oneToOneRelation = ircontainer.OneToOneRelations[circuitReferenceId];
            ci.CavityAssignment = m_design.Document.Connectivities.FindItem<CavityAssignment>(oneToOneRelation.ParentRelationId);
            StripSplitJointAssignment ssja = m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(oneToOneRelation.ParentRelationId);
            if (ssja != null)
            {
                ci.IsJunction = true;
            }
            return ci;
        }

        /// <summary>
        /// 找出主芯部分的分线
        /// </summary>
        private Dictionary<string, MainWireSplitLinkInfo> GetMainWireSplitInfoMap(Dictionary<string, WireConnectionInfo> wireConnInfoMap,
            WireReferenceInfo wri)
        {
            Dictionary<string, MainWireSplitLinkInfo> mainWireLinkInfoMap = new Dictionary<string, MainWireSplitLinkInfo>();
            IList<StripSplitJointAssignment> strippieces = m_design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            // For each assignment, the main cores are its MainCircuit or, when that is empty, the
            // multicore names that BOMHelper derives. Each main core with a node collects the
            // non-special wires found through slot assignments, cavity assignments and contact
            // points. Assignments that share a main core add to the same entry, and each wire name
            // is kept once.
            foreach (StripSplitJointAssignment s in strippieces)
            {
                MainWireSplitLinkInfo mwsli = null;
                List<string> mainCoreNames = new List<string>();
                if (string.IsNullOrEmpty(s.MainCircuit) == true)
                {
                    mainCoreNames = BOMHelper.GetMulticoreNames(wri, s);
                }
                else
                {
                    mainCoreNames.Add(s.MainCircuit);
                }
                foreach (string mainCoreName in mainCoreNames)
                {
                    if (string.IsNullOrEmpty(mainCoreName)) continue;
                    if (wireConnInfoMap.ContainsKey(mainCoreName) == false) continue;
                    if (mainWireLinkInfoMap.ContainsKey(mainCoreName) == false)
                        mainWireLinkInfoMap.Add(mainCoreName, new MainWireSplitLinkInfo());
                    mwsli = mainWireLinkInfoMap[mainCoreName];
                    foreach (string sloAssId in s.SlotAssignments)
                    {
                        SlotAssignment slotAss = m_design.Document.Connectivities.FindItem<SlotAssignment>(sloAssId);
                        foreach (string cavId in slotAss.CavityAssignments)
                        {
                            CavityAssignment cavAss = m_design.Document.Connectivities.FindItem<CavityAssignment>(cavId);
                            ContactPoint cp = m_design.Document.Connectivities.FindItem<ContactPoint>(cavAss.ContactPoint);
                            List<WireConnectionInfo> wcis = GetLinkedWireConnectionInfos(cp.CircuitReferencesID, wireConnInfoMap, wri);
                            foreach (WireConnectionInfo wci in wcis)
                            {
                                if (mwsli.LinkedWireConnections.ContainsKey(wci.WireName) == false)
                                    mwsli.LinkedWireConnections.Add(wci.WireName, wci);
                            }
                        }
                    }
                }
            }
            return mainWireLinkInfoMap;
        }

  


        private List<WireConnectionInfo> GetLinkedWireConnectionInfos(
            IEnumerable<string> circuitRefIds,
            Dictionary<string, WireConnectionInfo> wireConnInfoMap,
            WireReferenceInfo wri)
        {
            List<WireConnectionInfo> wcis = new List<WireConnectionInfo>();
            // Resolves circuit reference ids to existing nodes in id order. Special cores and
            // names without a node are dropped.
            foreach (string circuitRefId in circuitRefIds)
            {
                CircuitReference circuitRef = m_design.Document.Connectivities.FindItem<CircuitReference>(circuitRefId);
                if (wri.IsSpecialCore(circuitRef.CircuitName)) continue;
                if (wireConnInfoMap.ContainsKey(circuitRef.CircuitName))
                {
                    WireConnectionInfo wci = wireConnInfoMap[circuitRef.CircuitName];
                    wcis.Add(wci);
                }
            }
            return wcis;
        }

        private Dictionary<string, ContactPoint> GetMultiBindWireContactPointMap(Dictionary<string, WireConnectionInfo> wireConnInfoMap)
        {
            Dictionary<string, ContactPoint> multiBindCps = new Dictionary<string, ContactPoint>();
            // Only the contact info that first adds a point is flagged. If wires A and B share
            // point X and A's contact is reached first, A's contact gets IsTwinBind and B's does
            // not.
            foreach (WireConnectionInfo wci in wireConnInfoMap.Values)
            {
                foreach (WireContactInfo ci in wci.ContactInfos)
                {
                    if (AddMultiBindWiredContactPoint(multiBindCps, ci))
                    {
                        ci.IsTwinBind = true;
                    }
                }
            }
            return multiBindCps;
        }

        private bool AddMultiBindWiredContactPoint(Dictionary<string, ContactPoint> multiBindCps,
        WireContactInfo ci)
        {
            // Junction contacts and contacts without a cavity never count. A point counts only
            // when more than one circuit reference uses it, and true comes back only for the call
            // that first adds it.
            if (ci.IsJunction) return false;
            if (ci.CavityAssignment == null) return false;

            string cpId = ci.CavityAssignment.ContactPoint;
            ContactPoint cp = m_design.Document.Connectivities.FindItem<ContactPoint>(cpId);

            if (cp.CircuitReferencesID.Count > 1)
            {
                if (multiBindCps.ContainsKey(cpId) == false)
                {
                    multiBindCps.Add(cpId, cp);
                    return true;
                }
            }
   
            return false;
        }


        private IHarnessDesign m_design;
        /// <summary>
        /// Wire lists of the revision, handed to BOMHelper together with the revision id.
        /// </summary>
        private IEnumerable<WireList> m_wireRecords;
        private Revision m_revision;


        
    }

    /// <summary>
    /// The constructor sets Data to the wire name, so chain checks that compare Data are comparing
    /// wire names.
    /// </summary>
    public class WireConnectionInfo : DoubleLinkNode<string>
    {
        public WireConnectionInfo(string wireName)
        {
            WireName = wireName;
            ContactInfos = new List<WireContactInfo>();
            BindTogetherWireNameMap = new Dictionary<string, string>();
            this.Data = wireName;
        }



        public string WireName { get; set; }

        public List<WireContactInfo> ContactInfos { get; set; }


        /// <summary>
        /// True when every contact is a junction, and also for a wire with no contacts, such as the
        /// sharp core nodes added by InforceAddShieldCore.
        /// </summary>
        public bool IsBridgeRole
        {
            get
            {
                foreach (var cf in ContactInfos)
                {
                    if (cf.IsJunction == false) return false;
                }
                return true;
            }
        }

        /// <summary>
        /// True when any contact was flagged as the first to reach a shared contact point.
        /// </summary>
        public bool ExistTwinBind
        {
            get
            {
                foreach (var cf in ContactInfos)
                {
                    if (cf.IsTwinBind == true) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Used as a set of the names of wires that share a contact point with this one; each key
        /// and its value are the same name.
        /// </summary>
        public Dictionary<string, string> BindTogetherWireNameMap { get; set; }
    }

    /// <summary>
    /// 加工目的连接点信息
    /// </summary>
    public class WireContactInfo
    {
        public WireContactInfo()
        {
            IsJunction = false;
            IsTwinBind = false;
        }
        public CircuitReference CircuitReference { get; set; }

        public CavityAssignment CavityAssignment { get; set; }

        public bool IsJunction { get; set; }

        public bool IsTwinBind { get; set; }
    }

    public class MainWireSplitLinkInfo
    {
        public MainWireSplitLinkInfo()
        {
            LinkedWireConnections = new Dictionary<string, WireConnectionInfo>();
        }

        /// <summary>
        /// For one main core, the wires found at its strip split joint points, keyed by wire name.
        /// </summary>
        public Dictionary<string, WireConnectionInfo> LinkedWireConnections { get; set; }
    }
}
