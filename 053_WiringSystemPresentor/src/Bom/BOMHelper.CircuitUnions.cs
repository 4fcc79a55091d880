/*
 * Turns a harness design and its wire list into circuit union nodes, joint and link numbers,
 * segment bundle diameters and terminal bills for BOM output. Wire records are keyed by name and
 * grouped with their circuit references. GetCircuitUnionNodes then pairs each circuit's two ends
 * into a node, GetMainCircuitSplitInfoMap groups live joints under their main circuits, and
 * InsertJointTopologiesOnMainCircuits splices joint nodes into each main circuit's hole path.
 * Later steps read those spliced hole paths to measure distances, pick swap directions, reset
 * special cores and hand out the link numbers built by GetLinkInfoMap. Static fields hold shared
 * scratch pairs and two single-revision caches, so some returned objects change on the next call
 * and ClearCaches empties both caches. Other helpers clean part-numbered drawings, re-lay circuit
 * labels, fill sub-record joint columns, build the terminal bill and delete manufacturing records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraSplashScreen;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Core;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Foundation;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report.Data;

namespace WiringSystem.Presentor.Bom
{
    public static class BOMHelper
    {
        /// <summary>
        /// Only GetMultiBindLocationPair writes this pair, and it sets both items on every call.
        /// Any caller that stores the returned reference sees it change on the next call.
        /// </summary>
        static Pair<Location, Location> m_multiBindWirePosition = new Pair<Location, Location>(Location.Left, Location.Left);
        /// <summary>
        /// Scratch pair filled by GetJointParentCircuitInfo. GetContactInfo copies the list
        /// reference and joint type out of it at once. Each call puts a newly built list into
        /// FirstItem, so a list already copied out is not changed by later calls.
        /// </summary>
        static Pair<List<string>, JointType> m_jointInfo = new Pair<List<string>, JointType>(new List<string>(), JointType.General);
        static Pair<Node, Location> m_junctionRouteInfo = new Pair<Node, Location>(null, Location.None);
        static LineSegment m_ls = new LineSegment(0, 0, 0, 0);
        /// <summary>
        /// Cache of wire tables keyed by revision id. It is null until the first GetWireRecordMap
        /// call, and it never holds more than one revision because that method clears it before
        /// adding.
        /// </summary>
        static Dictionary<string, Dictionary<string, WireList>> m_wireRecordMap;
        /// <summary>
        /// Link number cache keyed by revision id, following the same one-revision rule in
        /// GetLinkInfoMap. ClearCaches empties it without setting it to null.
        /// </summary>
        static Dictionary<string, Dictionary<string, LinkInfo>> m_linkInfoMapByRevision;
        /// <summary>
        /// Returns wire records without the circuits named by removed references. This includes
        /// their other end too, because removal goes by name.
        /// </summary>
        public static List<WireList> GetPartNumberedWireRecords(IHarnessDesign orgDesign, IEnumerable<WireList> orgWireRecords, IDictionary<string, string> removedCircuitReferenceMap)
        {
            // ToDictionary throws when two records share a wire name. GetWireRecordMap differs
            // here, because it keeps the first record and skips the rest.
            var wireRecordMap = orgWireRecords.ToDictionary(wireRecord => wireRecord.WireName);
            // Keys of the removed map are circuit reference ids. Each one is resolved in the
            // original design, and only references whose circuit name is still a key get removed.
            // The query runs lazily inside the loop, so when a second removed reference carries
            // the same name, the Where check drops it because the first removal already took the
            // key.
            foreach (var rmvCRef in removedCircuitReferenceMap.Keys
                                    .Select(rmvCircuitRef => orgDesign.Document.Connectivities
                                    .FindItem<CircuitReference>(rmvCircuitRef))
                                    .Where(cr => wireRecordMap.ContainsKey(cr.CircuitName)))
            {
                wireRecordMap.Remove(rmvCRef.CircuitName);
            }
            // A new list is returned, so the input sequence and the temporary map are not shared
            // with the caller.
            return new List<WireList>(wireRecordMap.Values);
        }
        /// <summary>
        /// Both caches are emptied in place and stay non-null. The next GetWireRecordMap or
        /// GetLinkInfoMap call misses its revision key and rebuilds.
        /// </summary>
        public static void ClearCaches()
        {
            if (m_wireRecordMap != null) m_wireRecordMap.Clear();
            if (m_linkInfoMapByRevision != null) m_linkInfoMapByRevision.Clear();
        }
        /// <summary>
        /// Circuit reference ids are grouped by circuit name in name order, leaving out removed
        /// references.
        /// </summary>
        public static Dictionary<string, List<string>> GetWireNameToCircuitReferenceIdsMap(IHarnessDesign orgDesign, IDictionary<string, string> removedCircuitReferenceMap)
        {
            // A null design gives null, not an empty map, so callers have to check the result
            // before using it.
            if (orgDesign == null) return null;
            var retMap = new Dictionary<string, List<string>>();
            // OrderBy is stable, so the ids under one name keep the design's item order.
            // GetCircuitUnionNodes takes ids [0] and [1] in that order as its starting L and R,
            // before its own ordering rules apply.
            var crs = orgDesign.Document.Connectivities.GetItems<CircuitReference>().OrderBy(w => w.CircuitName);
            foreach (CircuitReference cr in crs)
            {
                // A name gets a key only when one of its references survives removal. Example: if
                // the first reference is removed and the second is not, the key is created by the
                // second. A name whose references are all removed never appears, not even with an
                // empty list.
                if (retMap.ContainsKey(cr.CircuitName))
                {
                    if (!removedCircuitReferenceMap.ContainsKey(cr.Id))
                    {
                        List<string> ids = retMap[cr.CircuitName];
                        ids.Add(cr.Id);
                    }
                }
                else
                {
                    if (!removedCircuitReferenceMap.ContainsKey(cr.Id))
                    {
                        var ids = new List<string>() { cr.Id };
                        retMap.Add(cr.CircuitName, ids);
                    }
                }
            }
            return retMap;
        }
        /// <summary>
        /// Reports connectors whose parent node no longer exists in the part-numbered design.
        /// </summary>
        internal static List<WireConnectionError> getConnectorConnectionError(IHarnessDesign m_design, IHarnessDesign m_PtnDesign, Dictionary<string, Type> removeIds)
        {
            // Collects one error per connector assignment that survives removal but whose parent
            // node is gone from the part-numbered design.
            List<WireConnectionError> _NodeConnects = new List<WireConnectionError>();
            IList<ConnectorAssignment> connectorAssignments = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            IDictionary<string, IOneToOneRelation> o2os = m_design.RelationContainer.OneToOneRelations;
            foreach (ConnectorAssignment connAssign in connectorAssignments)
            {
                // Removed assignments are skipped, because the part-numbered design is expected to
                // have lost their nodes anyway.
                if (removeIds.ContainsKey(connAssign.Id)) continue;

                // The relation comes from the original design. The parent id it gives is then
                // checked against the part-numbered design's topology. An assignment with no
                // relation makes this indexer throw.
                string topoId = o2os[connAssign.Id].ParentRelationId;
                var topo = m_PtnDesign.Document.Topologies.FindItem<Node>(topoId);

                // The error count argument is always 0 for this kind of break.
                if (null == topo)
                    _NodeConnects.Add(new WireConnectionError(connAssign.Name, 0, "커넥터-노드 연결 끊김."));
            }
            return _NodeConnects;
        }
        /// <summary>
        /// Only one revision is cached, so asking for a different revision drops the cached one.
        /// The first record for a duplicate wire name wins.
        /// </summary>
        public static Dictionary<string, WireList> GetWireRecordMap(IEnumerable<WireList> wireRecords, string revisionId)
        {
            // A cache hit returns the same dictionary instance. Any change a caller makes to it is
            // seen by every later caller for that revision.
            if (m_wireRecordMap != null && m_wireRecordMap.ContainsKey(revisionId))
                return m_wireRecordMap[revisionId];

            // Only the outer cache is cleared. Inner tables handed out for the old revision keep
            // their contents for whoever still holds them.
            if (m_wireRecordMap != null) m_wireRecordMap.Clear();
            m_wireRecordMap = new Dictionary<string, Dictionary<string, WireList>>();

            var wireTable = new Dictionary<string, WireList>();
            foreach (var wireRecord in wireRecords)
            {
                // With duplicate wire names the first record wins and later ones are ignored
                // silently.
                if (wireTable.ContainsKey(wireRecord.WireName)) continue;
                wireTable.Add(wireRecord.WireName, wireRecord);
            }

            m_wireRecordMap.Add(revisionId, wireTable);
            return wireTable;
        }
        public static WireReferenceInfo GetWireReferenceInfo(IHarnessDesign orgDesign, IEnumerable<WireList> wireRecords, string revisionId, Dictionary<string, List<string>> wireNameToCircuitRefIdsMap)
        {
            // No caching happens here. Each call builds a new WireReferenceInfo from the given
            // records and map.
            return new WireReferenceInfoBuilder(orgDesign, wireRecords, revisionId, wireNameToCircuitRefIdsMap).Build();
        }
        public static void RemoveSubWires(Dictionary<string, CircuitUnionNode> cunMap, IEnumerable<string> subWireNames, Dictionary<string, List<string>> wireNameToCircuitRefIdsMap)
        {
            // Both maps are edited in place. Names missing from either map are ignored, so one
            // list of sub wire names can be passed even when only some of them are present.
            foreach (string sw in subWireNames)
            {
                if (wireNameToCircuitRefIdsMap.ContainsKey(sw))
                {
                    wireNameToCircuitRefIdsMap.Remove(sw);
                }
                if (cunMap.ContainsKey(sw)) cunMap.Remove(sw);
            }
        }
        /// <summary>
        /// Multi-bind contact points are those shared by more than one circuit.
        /// </summary>
        public static Dictionary<string, ContactPoint> GetAllMultiBindWireContactPointMap(IHarnessDesign orgDesign)
        {
            // Unlike GetMultiBindWireContactPointMap, removed circuit references are not taken
            // into account here. Every contact point listing more than one reference counts.
            var cpMap = new Dictionary<string, ContactPoint>();
            var cpes = orgDesign.Document.Connectivities.GetItems<ContactPoint>();
            // The second Where runs lazily while items are added, so a contact point id that
            // appears twice in the item list is added only once.
            foreach (ContactPoint cp in cpes.Where(cp => cp.CircuitReferencesID.Count > 1)
                                            .Where(cp => !cpMap.ContainsKey(cp.Id)))
            {
                cpMap.Add(cp.Id, cp);
            }
            return cpMap;
        }
        public static Dictionary<string, ContactPoint> GetMultiBindWireContactPointMap(IHarnessDesign orgDesign, IDictionary<string, string> rmvCircuitPoints, IDictionary<string, CircuitUnionNode> cuns)
        {
            var multiBindCps = new Dictionary<string, ContactPoint>();
            // Both ends of every union node are checked. A contact point reached from several
            // nodes is added once, because the helper skips ids it has already seen.
            foreach (CircuitUnionNode cun in cuns.Values)
            {
                AddMultiBindWiredContactPoint(orgDesign, cun.L, rmvCircuitPoints, multiBindCps);
                AddMultiBindWiredContactPoint(orgDesign, cun.R, rmvCircuitPoints, multiBindCps);
            }
            return multiBindCps;
        }
        /// <summary>
        /// Counts a contact as multi-bind only when at least two of its circuits survive removal.
        /// </summary>
        private static void AddMultiBindWiredContactPoint(IHarnessDesign orgDesign, ContactInfo ci, IDictionary<string, string> rmvCircuitPoints, IDictionary<string, ContactPoint> multiBindCps)
        {
            // Joint ends are skipped, so only contacts in connector or ultrasonic cavities can be
            // multi-bind here.
            if (ci.IsJunction) return;
            string cpId = ci.Cavity.ContactPoint;
            ContactPoint cp = orgDesign.Document.Connectivities.FindItem<ContactPoint>(cpId);
            // Contacts with one reference or none leave early, before the removed references are
            // counted.
            int circuitCount = cp.CircuitReferencesID.Count;
            if (circuitCount <= 1) return;
            if (multiBindCps.ContainsKey(cpId)) return;
            // Counts how many of this contact's circuit reference ids are keys in the removed map.
            // Example: 3 references with 1 removed leaves 2 live ones, and the contact is added.
            // With 2 removed only 1 is live, and it is skipped.
            int removeCount = cp.CircuitReferencesID.Count(rmvCircuitPoints.ContainsKey);
            int liveCount = circuitCount - removeCount;
            if (liveCount < 2) return;
            multiBindCps.Add(cpId, cp);
        }
        /// <summary>
        /// The returned pair is a shared static that is reset on every call, so a held reference
        /// changes when the method is called again.
        /// </summary>
        public static Pair<Location, Location> GetMultiBindLocationPair(string contactPointId, CircuitUnionNode cun1, CircuitUnionNode cun2)
        {
            // Both items start Left. An item turns Right only when the contact id equals that
            // node's R cavity contact, so a contact on neither end of a node reads as Left.
            m_multiBindWirePosition.FirstItem = Location.Left;
            m_multiBindWirePosition.SecondItem = Location.Left;
            if (contactPointId.Equals(cun1.R.Cavity.ContactPoint)) m_multiBindWirePosition.FirstItem = Location.Right;
            if (contactPointId.Equals(cun2.R.Cavity.ContactPoint)) m_multiBindWirePosition.SecondItem = Location.Right;
            return m_multiBindWirePosition;
        }
        /// <summary>
        /// Single-node form of the pair test above. It returns a new value on each call instead of
        /// the shared pair.
        /// </summary>
        public static Location GetMultiBindLocation(string contactPointId, CircuitUnionNode cun)
        {
            Location loc = Location.Left;
            if (contactPointId.Equals(cun.R.Cavity.ContactPoint)) loc = Location.Right;
            return loc;
        }
        /// <summary>
        /// Builds one union node per circuit name that has exactly two live circuit references.
        /// Names with any other count are reported as incomplete, unless they are missing from the
        /// wire table or are sub wires. Shield and percent cores are skipped here.
        /// </summary>
        public static Dictionary<string, CircuitUnionNode> GetCircuitUnionNodes(IHarnessDesign orgDesign, IHarnessDesign outDesign, Pair<RemoveFigureContainer, PartNumberDesingOutput> partNumberOutputs, WireReferenceInfo wri, IDictionary<string, List<string>> wireNameToCircuitReferenceIdsMap, IDictionary<string, WireList> wireTable, List<WireConnectionError> addWireConnErrors)
        {
            // Keyed by circuit name. Each value pairs the two resolved ends, ordered by the rules
            // below.
            var ret = new Dictionary<string, CircuitUnionNode>();
            foreach (var nameCRefId in wireNameToCircuitReferenceIdsMap)
            {
                // Any count other than exactly two is handled here. Example: a single reference
                // left after removal, or three references sharing one name.
                int count = nameCRefId.Value.Count;
                if (count < 2 || count > 2)
                {
                    if (!wireTable.ContainsKey(nameCRefId.Key)) continue;//Bartender에서 무시할 수 있는 코어
                    // Sub wires with an odd reference count are expected and are not reported.
                    if (wireTable[nameCRefId.Key].Sub) continue;
                    addWireConnErrors.Add(new WireConnectionError(nameCRefId.Key, nameCRefId.Value.Count, "불완전한 회로 구성"));
                    continue;
                }
                if (wri.IsShieldOrPercentCore(nameCRefId.Key))
                {
                    continue;
                }
                
                string circuitName = nameCRefId.Key;
                // The two ids come in the order built by GetWireNameToCircuitReferenceIdsMap. That
                // is only a starting order, and the checks below may swap the ends.
                string cRefId0 = nameCRefId.Value[0];
                string cRefId1 = nameCRefId.Value[1];

                // GetContactInfo may write to a strip split joint in the original design.
                // Resolving both ends here can therefore change shared joint data.
                ContactInfo cInfo0 = GetContactInfo(orgDesign, outDesign, wri, cRefId0);
                ContactInfo cInfo1 = GetContactInfo(orgDesign, outDesign, wri, cRefId1);

                //커넥터 넘버가 작은 컨택트가 L, 같으면 cavity index 가 큰 컨택트가 L.
                if (!cInfo0.IsJunction && !cInfo1.IsJunction)
                {
                    // The ordering only applies when neither end is a joint; a joint end keeps the
                    // reference order. Example: connector numbers 5 and 3 swap so the 3 end
                    // becomes L. Numbers 4 and 4 with cavity names "2" and "7" swap so cavity 7
                    // becomes L. Convert.ToInt32 throws when a cavity name is not numeric.
                    int cInfo0Numbering = cInfo0.ConnectorNumber;
                    int cInfo1Numbering = cInfo1.ConnectorNumber;
                    // A number of 0 or less counts as not yet numbered, and the connector id
                    // comparison below is used instead.
                    if (cInfo0Numbering > 0 && cInfo1Numbering > 0)
                    {
                        if (cInfo0Numbering > cInfo1Numbering)
                        {
                            UsefulUtil.Swap(ref cInfo0, ref cInfo1);
                        }
                        else if (cInfo0Numbering == cInfo1Numbering)
                        {
                            int cInfo0Idx = Convert.ToInt32(cInfo0.Cavity.Name);
                            int cInfo1Idx = Convert.ToInt32(cInfo1.Cavity.Name);
                            if (cInfo0Idx < cInfo1Idx) UsefulUtil.Swap(ref cInfo0, ref cInfo1);
                        }
                    }
                    else // connector 가 Assignment 가 미 할당인 경우에는 아직 순서가 정해지지 않는다 -> ConnectorId 가 작은것이 L
                    {
                        // When either end has no numbering yet, the connector id that sorts lower
                        // becomes L so the order is still stable.
                        if (cInfo0.Connector.Id.CompareTo(cInfo1.Connector.Id) > 0) UsefulUtil.Swap(ref cInfo0, ref cInfo1);  
                    }
                }

                // The node holds the two contact infos in the final L/R order chosen above.
                var cun = new CircuitUnionNode(circuitName, cInfo0, cInfo1) { CircuitName = circuitName };
                // A circuit missing from the wire table still becomes a node, only without Data,
                // and it skips the from/to check.
                if (wireTable.ContainsKey(circuitName))
                {
                    cun.Data = wireTable[circuitName];
                    // A wire whose from and to connector/pin strings are equal cannot form a sub
                    // list, so it is reported but still kept.
                    if (!string.IsNullOrEmpty(cun.Data.FromConnectorId + cun.Data.FromPinId) && cun.Data.FromConnectorId + cun.Data.FromPinId == cun.Data.ToConnectorId + cun.Data.ToPinId) addWireConnErrors.Add(new WireConnectionError(circuitName, 0, "From - To 위치가 동일함. SUBLIST 구성 불가."));
                }

                // A circuit whose joint tag was removed by part numbering is reported and left
                // out. The count argument is 0 when both joint ends are gone and 1 when only one
                // is gone.
                if (cun.L.IsJunction)
                {
                    // RemoveIds comes from the part-numbering output and holds joint tags that
                    // were dropped for this part number.
                    if (partNumberOutputs.SecondItem.RemoveIds.ContainsKey(cun.L.Connector.Id))
                    {
                        if (cun.R.IsJunction)
                        {
                            if (partNumberOutputs.SecondItem.RemoveIds.ContainsKey(cun.R.Connector.Id))
                            {
                                addWireConnErrors.Add(new WireConnectionError(circuitName, 0, "조인트 태그 삭제됨"));
                            }
                            else
                            {
                                addWireConnErrors.Add(new WireConnectionError(circuitName, 1, "조인트 태그 삭제됨"));
                            }
                        }
                        else
                        {
                            addWireConnErrors.Add(new WireConnectionError(circuitName, 1, "조인트 태그 삭제됨"));
                        }
                        continue;
                    }
                    //else junction tag 는 살아있고
                    //net 그대로만 출력
                }
                // Reached when L is not a joint or is a live joint. A removed R joint is reported
                // with count 1, since the case where both ends are removed already continued
                // above.
                if (cun.R.IsJunction)
                {
                    if (partNumberOutputs.SecondItem.RemoveIds.ContainsKey(cun.R.Connector.Id))
                    {
                        addWireConnErrors.Add(new WireConnectionError(circuitName, 1, "조인트 태그 삭제됨"));
                        continue;
                    }
                    //else junction tag 는 살아있고
                    //net 그대로만 출력
                }

                // Names are keys of the input map, so Add cannot meet a duplicate here.
                ret.Add(circuitName, cun);
            }
            return ret;
        }
        /// <summary>
        /// Resolves one circuit reference to its cavity, its connector or joint, and its stick node
        /// in the output design. For a strip split joint, the first cavity of its slots stands in
        /// for the contact, and the joint's InternalNumber is overwritten with "JOINT" on the
        /// shared original.
        /// </summary>
        static ContactInfo GetContactInfo(IHarnessDesign orgDesign, IHarnessDesign outDesign, WireReferenceInfo wri, string circuitReferenceId)
        {
            Lemonade.Core.IRelationContainer rc = orgDesign.RelationContainer;
            // The circuit reference's relation parent is either a cavity or a strip split joint.
            // Both branches below start from this parent id.
            IOneToOneRelation o2o = rc.OneToOneRelations[circuitReferenceId];
            var cInfo = new ContactInfo();
            cInfo.CircuitPoint = orgDesign.Document.Connectivities.FindItem<CircuitReference>(circuitReferenceId);
            // Set from the parent id first. When the parent is a strip split joint, the slot loop
            // below replaces it.
            cInfo.Cavity = orgDesign.Document.Connectivities.FindItem<CavityAssignment>(o2o.ParentRelationId);

            StripSplitJointAssignment ssja = orgDesign.Document.PartAssignments.FindItem<StripSplitJointAssignment>(o2o.ParentRelationId);
            if (ssja != null)
            {
                ssja.InternalNumber = "JOINT";
                // The inner loop breaks after the first cavity of each slot, but the outer loop
                // goes on. The first cavity of the last slot that has any cavity is the one that
                // stays.
                foreach (SlotAssignment slt in ssja.SlotAssignments.Select(slotId => orgDesign.Document.Connectivities.FindItem<SlotAssignment>(slotId)))
                {
                    foreach (CavityAssignment cvt in slt.CavityAssignments.Select(cvtId => orgDesign.Document.Connectivities.FindItem<CavityAssignment>(cvtId)))
                    {
                        cInfo.Cavity = cvt;
                        break;
                    }
                }
                // Connector holds a new object built from the joint. Its Id is set to the joint's
                // id because RemoveIds and the link number map are both looked up by this id
                // later.
                cInfo.Connector = new StripSplitJointAssignment(ssja);
                cInfo.Connector.Id = ssja.Id;
                // The shared scratch pair is read at once, before any other call can overwrite it.
                Pair<List<string>, JointType> mainCircuitInfo = GetJointParentCircuitInfo(wri, ssja);
                List<string> pcs = mainCircuitInfo.FirstItem;
                // When the parent list is empty, ParentCircuitName is left as it was.
                if(pcs.Count>0) cInfo.ParentCircuitName = pcs[0];
                cInfo.ParentCircuitNames = mainCircuitInfo.FirstItem;
                cInfo.JointType = mainCircuitInfo.SecondItem;
                // No ConnectorNumber is set for a joint end, which is one reason the ordering in
                // GetCircuitUnionNodes runs only for non-joint ends.
                cInfo.StickNode = GetNode(orgDesign, outDesign, ssja.Id);
            }
            else
            {
                // The cavity's relation parent is tried first as a connector assignment, then as
                // an ultrasonic assignment. When neither matches, Connector, ConnectorNumber and
                // StickNode stay unset.
                IOneToOneRelation cavityO2O = rc.OneToOneRelations[cInfo.Cavity.Id];
                string slotId = cavityO2O.ParentRelationId;
                ConnectorAssignment ca = orgDesign.Document.PartAssignments.FindItem<ConnectorAssignment>(slotId);
                if (ca != null)
                {
                    // Connector holds a new object built from the assignment, with the original id
                    // copied so that id lookups still match the design.
                    cInfo.Connector = new ConnectorAssignment(ca);
                    cInfo.Connector.Id = ca.Id;
                    cInfo.ConnectorNumber = ca.Numbering;
                    cInfo.StickNode = GetNode(orgDesign, outDesign, ca.Id);
                }
                else
                {
                    UltraSonicAssignment ua = orgDesign.Document.PartAssignments.FindItem<UltraSonicAssignment>(slotId);
                    if (ua != null)
                    {
                        cInfo.Connector = new UltraSonicAssignment(ua);
                        cInfo.Connector.Id = ua.Id;
                        // In this branch ca is null, so the numbering comes from the ultrasonic
                        // assignment.
                        cInfo.ConnectorNumber = ua.Numbering;
                        cInfo.StickNode = GetNode(orgDesign, outDesign, ua.Id);
                    }
                }
            }
            return cInfo;
        }
        /// <summary>
        /// Finds the node a part hangs on. A part attached to a segment maps to that segment's
        /// start node, and an unplaced part gives null.
        /// </summary>
        static Node GetNode(IHarnessDesign orgDesign, IHarnessDesign outDesign, string connectorId)
        {
            Lemonade.Core.IRelationContainer rc = orgDesign.RelationContainer;
            // The relation comes from the original design, but the node and segment are looked up
            // in the output design. A part whose parent was removed there gives null.
            IOneToOneRelation o2o = rc.OneToOneRelations[connectorId];
            Node node = outDesign.Document.Topologies.FindItem<Node>(o2o.ParentRelationId);
            if (node != null) return node;
            Segment seg = outDesign.Document.Topologies.FindItem<Segment>(o2o.ParentRelationId);
            // Only the segment's start node is used, so a part on a segment always maps to that
            // segment's start end.
            if (seg != null) return outDesign.Document.Topologies.FindItem<Node>(seg.StartNodeId);
            return null;
        }
        /// <summary>
        /// The returned pair is a shared static instance that is overwritten on each call, so
        /// callers must copy its items before calling again.
        /// </summary>
        static Pair<List<string>, JointType> GetJointParentCircuitInfo(WireReferenceInfo wri, StripSplitJointAssignment sja)
        {
            //jo 연결된 subwire 의 toWire 가 parent circuit name.
            //to wire 가 multicore or hybrid 인 경우는 to name 을 paren name 으로 간주.
            string mcn = sja.MainCircuit;

            // With no main circuit the joint is treated as special. Its parent names are the
            // multicore names on either side, and that list can be empty.
            if (string.IsNullOrEmpty(mcn))
            {
                m_jointInfo.FirstItem = GetMulticoreNames(wri, sja);
                m_jointInfo.SecondItem = JointType.Special;
                return m_jointInfo;
            }
            else
            {
                // A joint with a main circuit gets a one-item list holding that name, and it is
                // typed General.
                m_jointInfo.FirstItem = new List<string>() { mcn };
                m_jointInfo.SecondItem = JointType.General;
                return m_jointInfo;
            }
        }
        public static Pair<Location, string> FindJointFlowOutNodeInfo(StripSplitJointAssignment ssja, string jointCircuitName)
        {
            // A null joint gives Location.None with an empty head node id.
            if (ssja == null) return new Pair<Location, string>(Location.None, "");
            // A circuit listed on the left side gets the left head node. Any other circuit, even
            // one listed on neither side, falls through to Right.
            bool bl = ssja.LeftJointInfo.CircuitNames.Contains(jointCircuitName);
            if (bl) return new Pair<Location, string>(Location.Left, ssja.LeftJointInfo.HeadNodeId);
            return new Pair<Location, string>(Location.Right, ssja.RightJointInfo.HeadNodeId);
        }
        public static bool CanSwapBoxJointLocation(CircuitUnionNode mainCun, CircuitUnionNode jointCun, StripSplitJointAssignment sja)
        {
            // Gives the side of jointCun on which the main circuit's joint sits. The swap is
            // allowed only when that side of sja actually lists jointCun.
            Location fjl = jointCun.FindJointLocation(mainCun.CircuitName);

            if (fjl == Location.Left && sja.LeftJointInfo.CircuitNames.Contains(jointCun.CircuitName)) return true;
            else if (fjl == Location.Right && sja.RightJointInfo.CircuitNames.Contains(jointCun.CircuitName)) return true;
            else return false;
        }
        public static bool CanSwapHasNoneParentJointLocation(CircuitUnionNode cun)
        {
            StripSplitJointAssignment lSja = cun.L.Joint;
            StripSplitJointAssignment rSja = cun.R.Joint;
            // Both-null joints leave bl false. With two joints, a non-ultrasonic L needs L's left
            // side and R's right side to list the circuit. An ultrasonic L with a non-ultrasonic R
            // only needs L's left side. Two ultrasonic joints never allow the swap.
            bool bl = false;
            string circuitName = cun.CircuitName;
            //junction tag 가 live 일 때
            if (lSja != null && rSja == null)
            {
                if (lSja.LeftJointInfo.Contains(circuitName)) bl = true;
            }
            else if (lSja == null && rSja != null)
            {
                if (rSja.RightJointInfo.Contains(circuitName)) bl = true;
            }
            else if (lSja != null && rSja != null)
            {
                if (!lSja.IsUltraSonicMelting)
                {
                    if (lSja.LeftJointInfo.Contains(circuitName) && rSja.RightJointInfo.Contains(circuitName)) bl = true;
                }
                else
                {
                    if (lSja.IsUltraSonicMelting && rSja.IsUltraSonicMelting) { }
                    else if (lSja.LeftJointInfo.Contains(circuitName))  
                        bl = true;
                }
            }
            return bl;
        }
        public static bool CanSwapShieldJointLocation(IHarnessDesign orgDesign, IHarnessDesign outDesign, CircuitUnionNode sharpCun, CircuitUnionNode jointCun)
        {
            // A circuit compared with itself never swaps.
            if (sharpCun.CircuitName.Equals(jointCun.CircuitName)) return false;
            Pair<Location, ContactInfo> jslAndParentCi = jointCun.FindParentSideContactInfoPair(sharpCun.CircuitName);
            if (jslAndParentCi == null) return false;//까맣게 탄 특별 합선 회로의 경우.

            Location jsl = jslAndParentCi.FirstItem;
            // Id of the joint on the parent side of the joint circuit. It is matched against the
            // special joints of the sharp circuit below.
            string parentJsja = jslAndParentCi.SecondItem.Connector.Id;
            string shapSide = "";
            string percentSide = "";

            // A sharp circuit with no special joint on either end never swaps.
            if (sharpCun.L.SpecialJoint == null && sharpCun.R.SpecialJoint == null) return false;
            // shapSide holds the L special joint id and percentSide holds the R one. A side
            // without a special joint stays empty.
            if (sharpCun.L.SpecialJoint != null) shapSide = sharpCun.L.SpecialJoint.Id;
            if (sharpCun.R.SpecialJoint != null) percentSide = sharpCun.R.SpecialJoint.Id;

            // No swap is needed when the parent joint is the sharp circuit's L joint and sits on
            // the left, or its R joint and sits on the right. Every other combination asks for a
            // swap.
            if (shapSide.Equals(parentJsja) && jsl == Location.Left) 
                return false;
            else if (percentSide.Equals(parentJsja) && jsl == Location.Right) 
                return false;
            else return true;
        }
        /// <summary>
        /// A single-joint branch may swap when its joint side differs from the main flow direction.
        /// The flow direction comes from where the joint sits relative to the branch head node on
        /// the main path.
        /// </summary>
        public static bool CanSwapJointLocation(IHarnessDesign orgDesign, IHarnessDesign outDesign, CircuitUnionNode mainCun, CircuitUnionNode jointCun, Dictionary<string, CircuitUnionNode> cuns, WireReferenceInfo wri)
        {
            if (jointCun.IsBothJoints)
            {
                // Branches with joints at both ends use the path comparison in
                // CanSwapBothJointLocation instead.
                return CanSwapBothJointLocation(orgDesign, outDesign, mainCun, jointCun, cuns, wri);
            }
            else
            {
                // The end of the branch that faces the main circuit, so joint.Joint is the joint
                // it hangs from.
                ContactInfo joint = jointCun.FindParentSideContactInfo(mainCun.CircuitName);
                Pair<Location, string> jslAndParentCi = FindJointFlowOutNodeInfo(joint.Joint, jointCun.CircuitName);
                Location jsl = jslAndParentCi.FirstItem;
                string parentJsja = jslAndParentCi.SecondItem;
                // Both indices are positions in the main circuit's hole path, which holds the
                // spliced joint nodes. -1 means the id is not on the path.
                int parentSja = mainCun.TopologyIndexInHolePath(joint.Connector.Id);
                int flowOutCntPoint = mainCun.TopologyIndexInHolePath(parentJsja);

                // When the head node is not on the main path, the opposite main end is used as the
                // flow-out point.
                if (flowOutCntPoint < 0)
                {
                    if (jsl == Location.Right)
                        flowOutCntPoint = mainCun.TopologyIndexInHolePath(mainCun.L.Connector.Id);
                    else 
                        flowOutCntPoint = mainCun.TopologyIndexInHolePath(mainCun.R.Connector.Id);
                }
                Location mainFlowDir = Location.Left;
                // Example: joint at index 6 and flow-out node at index 4 give delta -2, so the
                // main flow reads Right. A flow-out node at 8 gives +2, which stays Left.
                int delta = flowOutCntPoint - parentSja;
                if (delta < 0) mainFlowDir = Location.Right;

                Location cjl = jointCun.FindJointLocation(mainCun.CircuitName);

                // Swapping is asked for only when the branch's joint side differs from the main
                // flow direction.
                if (cjl == mainFlowDir) return false;
                else return true;
            }
        }
        /// <summary>
        /// When both joint ends lie on the main path, the answer is whether L comes after R.
        /// Otherwise the known end is compared with the node two steps further along the joint
        /// path, toward R when L is on the main path and toward L when it is not. A missing node
        /// gives index -1.
        /// </summary>
        public static bool CanSwapBothJointLocation(IHarnessDesign orgDesign, IHarnessDesign outDesign, CircuitUnionNode mainCun, CircuitUnionNode jointCun, Dictionary<string, CircuitUnionNode> cuns, WireReferenceInfo wri)
        {
            // With no main circuit there is no path to compare against, so no swap.
            if (mainCun == null) return false;
            int sjaIdxL = mainCun.TopologyIndexInHolePath(jointCun.L.Connector.Id);
            int sjaIdxR = mainCun.TopologyIndexInHolePath(jointCun.R.Connector.Id);

            // Example: L joint at index 8 and R joint at index 4 on the main path give true,
            // because L comes after R.
            if (sjaIdxL >= 0 && sjaIdxR >= 0) return sjaIdxL > sjaIdxR;

            bool thereSjaL = sjaIdxL >= 0;
            // The joint end found on the main path is used as the reference. When L is missing,
            // R's id and index take its place.
            string resetSjaId = jointCun.L.Connector.Id;
            int resetSjaIdx = sjaIdxL;
            if (!thereSjaL)
            {
                resetSjaId = jointCun.R.Connector.Id;
                resetSjaIdx = sjaIdxR;
            }
            int jntNodeIdx = jointCun.TopologyIndexInHolePath(resetSjaId);
            // Hole paths alternate node and segment, so two steps away is the next node along the
            // joint circuit's own path. That node is looked for on the main path next.
            string comparePointId = thereSjaL ? jointCun.HolPath[jntNodeIdx + 2].Id : jointCun.HolPath[jntNodeIdx - 2].Id;

            int comparePointIdx = mainCun.TopologyIndexInHolePath(comparePointId);

            // When the reference is R, the two indices are swapped so the same delta test holds.
            // Example: R at 5 with the neighbour at 3 becomes 5 minus 3, which is positive, so no
            // swap.
            if(!thereSjaL)
                UsefulUtil.Swap(ref resetSjaIdx, ref comparePointIdx);
                
            int idxDelta = comparePointIdx - resetSjaIdx;
            if (idxDelta < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns route distances from the joint split point to each end node of the main circuit.
        /// The key is the L stick node for the joint side and the R stick node for the other side.
        /// longerLeft is true when the joint side is longer.
        /// </summary>
        public static Dictionary<string, double> GetNodeToSplitPointDistances(CircuitUnionNode mainCun, string _Jid, string _Lid, string _Rid, double _Llen, double _Rlen, out bool longerLeft)
        {
                // _Jid : 특정 전선 joint 태그 ( leader 이면 junction tag )
                // _Lid : _Jid 에 연결된 start node
                // _Rid : _Jid 에 연결된 end node
                // _Len : _Lid ~ _Jid or _Jid ~ _Rid 의 길이
            longerLeft = false;
            var dists = new Dictionary<string, double>();
            // An empty map comes back for a null main circuit or an empty path, and longerLeft
            // stays false.
            if (mainCun == null) return dists;
            if (mainCun.HolPath.Count == 0) return dists;

            // _atJSJ gathers the joint side length and _atNoneJSJ the other side. Both start at 0
            // and pick up the split offset before the segment sums.
            double _atJSJ = 0;
            double _atNoneJSJ = 0;
            int jndex = 0;
            // 일단 short 쪽 조정 끝 점 기준으로
            int _Llidx = mainCun.TopologyIndexInHolePath(_Lid);
            // An end node that is not on the path falls back to the joint's own index, and its
            // extra length is dropped.
            if (_Llidx < 0)
            {
                _Llidx = mainCun.TopologyIndexInHolePath(_Jid);
                _Llen = 0;
            }
            int _Rlidx = mainCun.TopologyIndexInHolePath(_Rid);
            if (_Rlidx < 0)
            {
                _Rlidx = mainCun.TopologyIndexInHolePath(_Jid);
                _Rlen = 0;
            }

            // The nearer of the two indices marks the split. Its extra length is added to the
            // joint side and taken from the other side so the total stays the same.
            if (_Llidx < _Rlidx)
            {
                jndex = _Llidx;
                _atJSJ += _Llen;
                _atNoneJSJ -= _Llen;
            }
            else
            {
                jndex = _Rlidx;
                _atJSJ += _Rlen;
                _atNoneJSJ -= _Rlen;
            }
            // 특정 조인트까지의 routelength 계산
            int n = mainCun.HolPath.Count;

            // Odd indices are segments. The first loop sums segments before the split, the second
            // sums segments after it.
            for (int it = 1; it < jndex; it += 2)
            {
                // Example: path N0 S1(10) N2 S3(20) N4 S5(30) N6 with _Lid at index 4 (_Llen 5)
                // and _Rid at 6. The split is at 4, so _atJSJ is 5+10+20 = 35 and _atNoneJSJ is
                // -5+30 = 25, and longerLeft is true.
                var sg = mainCun.HolPath[it] as Segment;
                _atJSJ += sg.Properties[0].VirtualLength.Value.Component;
            }
            // The split index is a node index, so jndex+1 is the first segment after it. Example:
            // jndex 4 starts the sum at S5.
            for (int it = jndex+1; it < n; it += 2)
            {
                var sg = mainCun.HolPath[it] as Segment;
                _atNoneJSJ += sg.Properties[0].VirtualLength.Value.Component;
            }


            // Equal lengths leave longerLeft false.
            if(_atJSJ>_atNoneJSJ) longerLeft = true;

            // The dictionary throws when both stick nodes share an id.
            dists.Add(mainCun.L.StickNode.Id, _atJSJ);
            // Both keys come from the main circuit's stick nodes, so an end whose StickNode is
            // null cannot be keyed here.
            dists.Add(mainCun.R.StickNode.Id, _atNoneJSJ);

            return dists;
        }
        static string GetJointAttachmentSegmentId(IHarnessDesign orgDesign, StripSplitJointAssignment sja)
        {
            // A null joint gives an empty id, so a circuit end without a joint never matches a
            // segment id in the splice step.
            if (sja == null) return "";
            Lemonade.Core.IRelationContainer rc = orgDesign.RelationContainer;
            // A joint's relation parent is the segment it sits on, in the original design.
            IOneToOneRelation o2o = rc.OneToOneRelations[sja.Id];
            return o2o.ParentRelationId;
        }
        public static Segment GetSegmentOnJoint(IHarnessDesign orgDesign, IHarnessDesign outDesign, ConnectorAssignment jointAssg)
        {
            Lemonade.Core.IRelationContainer rc = orgDesign.RelationContainer;
            // The relation comes from the original design and the segment from the output design.
            // A parent that is not a segment there gives null.
            IOneToOneRelation o2o = rc.OneToOneRelations[jointAssg.Id];
            string segId = o2o.ParentRelationId;
            return outDesign.Document.Topologies.FindItem<Segment>(segId);
        }
        public static double GetRouteLength(CircuitUnionNode cun)
        {
            // Sums the first property's virtual length over every segment in Path, so an empty
            // path gives 0.
            return cun.Path.Values.Sum(segment => segment.Properties[0].VirtualLength.Value.Component);
        }
        /// <summary>
        /// Sums the adjustment length of the far contact for each box-joint end. The -9999 sentinel
        /// means no box joint on either end, and inner connections get the fixed default length.
        /// </summary>
        public static double GetBoxPartConcernLength(CircuitUnionNode cun)
        {
            if (cun.IsInnerConnection) return HarnessAppSettings.DefaultInnerCircuitLength;
            double la = 0.0;
            double lb = 0.0;
            // fb reports the left end and fa the right. Example: L is a box joint and R is a
            // connector with adjustment 15, so la is 15, lb is 0 and the result is 15.
            bool fb = GetOneSideBoxJointLength(cun, cun.L, Location.Left, ref la);
            bool fa = GetOneSideBoxJointLength(cun, cun.R, Location.Right, ref lb);
            if (!fb && !fa) return -9999;
            return la + lb;
        }
        public static bool GetOneSideBoxJointLength(CircuitUnionNode cun, ContactInfo cpi, Location contactPointLoc, ref double len)
        {
            // len is left untouched whenever this returns false, so the caller's starting value of
            // 0 stays.
            if (!cpi.IsJunction) return false;
            // A joint end is expected to carry a StripSplitJointAssignment here, because the cast
            // result is used without a null check.
            StripSplitJointAssignment sja = cpi.Connector as StripSplitJointAssignment;
            if (!sja.IsBoxJoint) return false;
            // The length comes from the opposite end's circuit reference. A box joint on the left
            // takes R's adjustment, and one on the right takes L's.
            if (contactPointLoc == Location.Left)
            {
                len = cun.R.CircuitPoint.AdjustmentLength;
            }
            else
            {
                len = cun.L.CircuitPoint.AdjustmentLength;
            }
            return true;
        }
        /// <summary>
        /// When both ends are joints on one segment, opposite sides cost 0, crossed sides cost two
        /// reverse-branch lengths, and anything else costs one. For each single joint end, one
        /// reverse-branch length is added unless its head node sits at index 2 or Count - 3 of the
        /// path.
        /// </summary>
        public static double GetJointCorrectionLength(CircuitUnionNode cun, ContactInfo lc, ContactInfo rc, bool isBothSegment)
        {
            double reverseL = 0.0;
            double reviseR = 0.0;
            int pathCount = cun.HolPath.Count;
            StripSplitJointAssignment sslLeft = lc.Joint;
            StripSplitJointAssignment sslRight = rc.Joint;
            if (isBothSegment)
            {
                // bl is true when the left joint's left length is smaller than the right joint's,
                // which marks which joint comes first along the shared segment. The side tests
                // below use it.
                bool bl = sslLeft.LeftJointInfo.Length.Component < sslRight.LeftJointInfo.Length.Component;
                // Example with reverse-branch length 50: when the circuit leaves both joints
                // toward each other it costs 0, when it leaves both the other way it costs 100,
                // and mixed sides cost 50.
                if (bl && sslLeft.RightJointInfo.CircuitNames.Contains(cun.CircuitName) && sslRight.LeftJointInfo.CircuitNames.Contains(cun.CircuitName)
                    || !bl && sslLeft.LeftJointInfo.CircuitNames.Contains(cun.CircuitName) && sslRight.RightJointInfo.CircuitNames.Contains(cun.CircuitName))
                {
                    return 0.0;
                }
                else if (bl && sslLeft.LeftJointInfo.CircuitNames.Contains(cun.CircuitName) && sslRight.RightJointInfo.CircuitNames.Contains(cun.CircuitName)
                    || !bl && sslLeft.RightJointInfo.CircuitNames.Contains(cun.CircuitName) && sslRight.LeftJointInfo.CircuitNames.Contains(cun.CircuitName))
                {
                    return HarnessAppSettings.ReverseBranchCircuitLength * 2.0;
                }
                else return HarnessAppSettings.ReverseBranchCircuitLength;
            }
            else
            {
                if (!lc.IsJunction)
                {
                    reverseL = 0.0;
                }
                else
                {
                    bool bl = sslLeft.LeftJointInfo.CircuitNames.Contains(cun.CircuitName);
                    // Index 2 is the node after the path's first segment and pathCount - 3 is the
                    // node before the last segment. Example: a 7-item path checks indices 2 and 4.
                    int indexL = 2;
                    int secondRightIndex = pathCount - 3;
                    // The head node is taken from the side of the joint that lists this circuit. A
                    // circuit not on the left side uses the right head.
                    string leftHeadNodeId = sslLeft.LeftJointInfo.HeadNodeId;
                    if (!bl) leftHeadNodeId = sslLeft.RightJointInfo.HeadNodeId;
                    if (cun.ContainsTopologyAt(leftHeadNodeId, indexL)
                        || cun.ContainsTopologyAt(leftHeadNodeId, secondRightIndex))
                        reverseL = 0.0;
                    else reverseL = HarnessAppSettings.ReverseBranchCircuitLength;
                }

                if (!rc.IsJunction)
                {
                    reviseR = 0.0;
                }
                else
                {
                    // Mirrors the left-end test for the R joint, using the same two path
                    // positions.
                    bool bl = sslRight.LeftJointInfo.CircuitNames.Contains(cun.CircuitName);
                    int indexR = 2;
                    int secondRightIndex = pathCount - 3;
                    string rightHeadNodeId = sslRight.LeftJointInfo.HeadNodeId;
                    if (!bl) rightHeadNodeId = sslRight.RightJointInfo.HeadNodeId;
                    if (cun.ContainsTopologyAt(rightHeadNodeId, indexR)
                        || cun.ContainsTopologyAt(rightHeadNodeId, secondRightIndex))
                        reviseR = 0.0;
                    else reviseR = HarnessAppSettings.ReverseBranchCircuitLength;
                }
                return reverseL + reviseR;
            }
            
        }
        public static Location BranchCircuitRouteDir(CircuitUnionNode cun, StripSplitJointAssignment sja)
        {
            string parentHeadNodeId = "";
            string childHeadNodeId = "";

            // When a circuit is listed on both sides, the right-side check runs second and wins.
            if (sja.LeftJointInfo.Contains(cun.CircuitName))
            {
                parentHeadNodeId = sja.LeftJointInfo.HeadNodeId;
                childHeadNodeId = sja.RightJointInfo.HeadNodeId;
            }
            if (sja.RightJointInfo.Contains(cun.CircuitName))
            {
                parentHeadNodeId = sja.RightJointInfo.HeadNodeId;
                childHeadNodeId = sja.LeftJointInfo.HeadNodeId;
            }
            // A circuit on neither side of the joint gives Location.None without asking the route.
            if (string.IsNullOrEmpty(parentHeadNodeId)) return Location.None;

            return cun.RouteDirection(parentHeadNodeId, childHeadNodeId);
        }
        public static Dictionary<string, List<string>> GetSegmentToJointIdsMap(IHarnessDesign orgDesign)
        {
            var ret = new Dictionary<string, List<string>>();
            Lemonade.Core.IRelationContainer rc = orgDesign.RelationContainer;
            IList<StripSplitJointAssignment> ssjas = orgDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            foreach (StripSplitJointAssignment ssja in ssjas)
            {
                // Joints are grouped by their relation parent, the segment they sit on. A joint
                // without a relation makes this indexer throw.
                IOneToOneRelation o2o = rc.OneToOneRelations[ssja.Id];
                string segmentId = o2o.ParentRelationId;
                if (ret.ContainsKey(segmentId))
                {
                    ret[segmentId].Add(ssja.Id);
                }
                else
                {
                    var nids = new List<string>() { ssja.Id };
                    ret.Add(segmentId, nids);
                }
            }
            return ret;
        }
        public static List<string> GetMulticoreNames(WireReferenceInfo wri, StripSplitJointAssignment sja)
        {
            var ret = new List<string>();
            string sldChar = HarnessAppSettings.SldChar;
            string sthChar = HarnessAppSettings.SthChar;
            string hvChar = HarnessAppSettings.HvChar;
            var circuitNames = new List<string>();
            circuitNames.AddRange(sja.LeftJointInfo.CircuitNames);
            circuitNames.AddRange(sja.RightJointInfo.CircuitNames);
            foreach (string at in circuitNames)
            {
                // A name counts when it contains any of the three marker strings from the
                // settings. Left-side names come before right-side ones, and a name listed on both
                // sides is added twice.
                if (at.Contains(sldChar) || at.Contains(sthChar) || at.Contains(hvChar))
                {
                    ret.Add(at);
                }
            }
            return ret;
        }
        public static string GetHybridCoreName(WireReferenceInfo wri, StripSplitJointAssignment sja)
        {//하나만 존재해야하는 조인트
            // Left names are searched first. The first hybrid root found on either side is
            // returned, and an empty string comes back when there is none.
            if (sja.LeftJointInfo.CircuitNames.Count > 0)
            {
                foreach (string wireName in sja.LeftJointInfo.CircuitNames.Where(wri.IsHybridRoot))
                {
                    return wireName;
                }
            }
            if (sja.RightJointInfo.CircuitNames.Count > 0)
            {
                foreach (string wireName in sja.RightJointInfo.CircuitNames.Where(wri.IsHybridRoot))
                {
                    return wireName;
                }
            }
            return "";
        }
        /// <summary>
        /// Groups the live joints under their main circuit. Joints with no main circuit group under
        /// each multicore name as shield, or under the joint's own id. Circuit names on a copied
        /// joint are cut down to circuits that have union nodes.
        /// </summary>
        public static Dictionary<string, MainCircuitSplitInfo> GetMainCircuitSplitInfoMap(IHarnessDesign orgDesign, Dictionary<string, CircuitUnionNode> cuns, Dictionary<string, Type> rmvs, WireReferenceInfo wri)
        {
            var mainCircuitSplitInfoMap = new Dictionary<string, MainCircuitSplitInfo>();
            IList<StripSplitJointAssignment> ssjas = orgDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();

            // isNewSplit decides whether the info is added to the map. An existing entry is reused
            // and changed in place.
            bool isNewSplit = true;
            foreach (StripSplitJointAssignment originalJoint in ssjas)
            {
                if (rmvs.ContainsKey(originalJoint.Id)) continue;
                // The trimmed name lists are set on this copy, not on originalJoint.
                StripSplitJointAssignment ssja = new StripSplitJointAssignment(originalJoint);
                List<string> leftJointedWires = new List<string>();
                List<string> rightJointedWires = new List<string>();

                // Only names that became union nodes are kept. Example: a joint listing A, B and C
                // where B has no node keeps A and C.
                for (int i = 0; i < ssja.LeftJointInfo.CircuitNames.Count; i++)
                {
                    if (cuns.ContainsKey(ssja.LeftJointInfo.CircuitNames[i]))
                        leftJointedWires.Add(ssja.LeftJointInfo.CircuitNames[i]);
                }
                ssja.LeftJointInfo.CircuitNames = leftJointedWires;

                for (int i = 0; i < ssja.RightJointInfo.CircuitNames.Count; i++)
                {
                    if (cuns.ContainsKey(ssja.RightJointInfo.CircuitNames[i]))
                        rightJointedWires.Add(ssja.RightJointInfo.CircuitNames[i]);
                }
                ssja.RightJointInfo.CircuitNames = rightJointedWires;

                MainCircuitSplitInfo mainCircuitSplitInfo = null;
                CoreType coreType = CoreType.General;
                List<string> multiCoreMainCircuitNames = new List<string>();
                // With no main circuit the keys are the multicore names, typed Shield. When there
                // are none, the joint's own id is the single key, typed General.
                if (string.IsNullOrEmpty(ssja.MainCircuit))
                {
                    multiCoreMainCircuitNames = GetMulticoreNames(wri, ssja);
                    if (multiCoreMainCircuitNames.Count > 0)
                        coreType = CoreType.Shield;
                    else
                        multiCoreMainCircuitNames.Add(ssja.Id);
                }
                else
                {
                    multiCoreMainCircuitNames.Add(ssja.MainCircuit);
                }

                int keyCount = multiCoreMainCircuitNames.Count;
                for (int i = 0; i < keyCount; i++)
                {
                    string circuitName = multiCoreMainCircuitNames[i];
                    // A later joint with the same main circuit adds its children to the existing
                    // entry. The ultrasonic and none-parent flags are set only by the first joint
                    // that created the entry.
                    if (mainCircuitSplitInfoMap.ContainsKey(circuitName))
                    {
                        mainCircuitSplitInfo = mainCircuitSplitInfoMap[circuitName];
                        isNewSplit = false;
                    }
                    else
                    {
                        mainCircuitSplitInfo = new MainCircuitSplitInfo(circuitName, coreType);
                        mainCircuitSplitInfo.IsUltraSonicMeltingJoint = ssja.IsUltraSonicMelting;
                        mainCircuitSplitInfo.IsNoneParentJoint = true;
                        isNewSplit = true;
                    }

                    // Shield groups keep every joint they pass through. ResetSpecialCores later
                    // reads the first two of these as the core's ends.
                    if (coreType == CoreType.Shield)
                        mainCircuitSplitInfo.SpecialJoints.Add(ssja);

                    // One ChildSplitInfo is built per slot of the joint.
                    foreach (string slotId in ssja.SlotAssignments)
                    {
                        SlotAssignment sa = orgDesign.Document.Connectivities.FindItem<SlotAssignment>(slotId);
                        ChildSplitInfo csi = new ChildSplitInfo(ssja);

                        foreach (ContactPoint contactPoint in sa.CavityAssignments.Select(cvId => orgDesign.Document.Connectivities.FindItem<CavityAssignment>(cvId)).Select(cv => orgDesign.Document.Connectivities.FindItem<ContactPoint>(cv.ContactPoint)))
                        {
                            // Each contact point overwrites the previous list, so only the last
                            // cavity of a slot supplies the children.
                            csi.CircuitUnionNodes = GetChildCircuitUnionNodes(orgDesign, contactPoint.CircuitReferencesID, cuns, wri);
                        }

                        if (csi.CircuitUnionNodes.Count > 0)
                        {
                            // For a general joint only the first key collects split infos. Shield
                            // groups add them under every core name.
                            if(i==0 || mainCircuitSplitInfo.CoreType == CoreType.Shield)
                                mainCircuitSplitInfo.SplitInfos.Add(csi);
                        }
                        else
                        {
                            // A shield slot with no surviving children marks the group as cut off.
                            // General joints record nothing in that case.
                            if (coreType == CoreType.Shield)
                                mainCircuitSplitInfo.ExistCutOffShield = true;
                        }
                    }
                    // New entries are added only after all their slots are processed. Reused
                    // entries are already in the map.
                    if (isNewSplit)
                    {
                        mainCircuitSplitInfoMap.Add(circuitName, mainCircuitSplitInfo);
                    }
                }
            }
            // Sorting runs once after every joint has been added, so the order does not depend on
            // the joint list order.
            foreach (MainCircuitSplitInfo mcsi in mainCircuitSplitInfoMap.Values)
            {
                mcsi.Sort();
            }
            return mainCircuitSplitInfoMap;
        }
        public static void InsertJointTopologiesOnMainCircuits(IHarnessDesign orgDesign, IHarnessDesign outDesign, IEnumerable<MainCircuitSplitInfo> mcsis, Dictionary<string, CircuitUnionNode> cunMap)
        {
            // Each main circuit's hole path is replaced in turn. Later steps that look up joint
            // ids in hole paths depend on this having run.
            foreach (MainCircuitSplitInfo mcsi in mcsis)
            {
                InsertJointTopologiesOnMainCircuit(orgDesign, outDesign, mcsi, cunMap);
            }
        }
        /// <summary>
        /// Splices the joints of one main circuit into its hole path. The path alternates Node and
        /// Segment, so even indices hold nodes and odd indices hold segments. Each segment carrying
        /// joints is replaced by node, piece, joint node, piece ... node, and the piece lengths are
        /// the gaps between joint positions.
        /// </summary>
        static void InsertJointTopologiesOnMainCircuit(IHarnessDesign orgDesign, IHarnessDesign outDesign, MainCircuitSplitInfo mcsi, Dictionary<string, CircuitUnionNode> cunMap)
        {
            if (!cunMap.ContainsKey(mcsi.CircuitName)) return;//2nd Check_ 

            CircuitUnionNode cun = cunMap[mcsi.CircuitName];
            if (cun.HolPath.Count == 0) return;//2nd Check_ 

            // Joints on one main circuit are grouped by the segment they sit on, so each segment
            // is cut once with all of its joints.
            Dictionary<string, List<StripSplitJointAssignment>> jointsPerSegmentId = GetJointsPerSegmentId(orgDesign, outDesign, mcsi);

            // Each splice changes the path length, so the segment index is looked up again for
            // every segment and not stored beforehand.
            foreach (KeyValuePair<string, List<StripSplitJointAssignment>> pair in jointsPerSegmentId)
            {
                string segmentId = pair.Key;
                List<StripSplitJointAssignment> shouldInsertedJntAssgs = pair.Value;

                // Taken before the sort below, so it is the first joint in grouping order. It
                // decides the fallback segment, the flow test and the segment length.
                StripSplitJointAssignment jntAssg = shouldInsertedJntAssgs[0];
                int jointSegmentIdx = cun.TopologyIndexInHolePath(segmentId);

                // The segment is not on the path, so the joint is assumed to sit on the first
                // segment (index 1) when it shares a head node with the left joint. Otherwise it
                // goes on the last segment (Count - 2).
                if (jointSegmentIdx < 0)
                {   
                    var left = cun.L.Joint;
                    if (jntAssg.ExistSameHeadNodeId(left)) jointSegmentIdx = 1;
                    else jointSegmentIdx = cun.HolPath.Count - 2;
                }
                // The joints are ordered by their distance from the segment start, so the
                // generated nodes follow their position along the segment.
                shouldInsertedJntAssgs.Sort(CompareJointByLeftLength);//Segment 시작 지점으로 부터의 거리가 작은 순으로 정렬
                int totalCountOfJointsPerSegment = shouldInsertedJntAssgs.Count;
                // The nodes on either side of the segment being replaced. The hole path alternates
                // node and segment, so they are at idx - 1 and idx + 1.
                Node segNodeL = cun.HolPath[jointSegmentIdx - 1] as Node;
                Node segNodeR = cun.HolPath[jointSegmentIdx + 1] as Node;
                var jointedNodes = new List<Node>();
                var nodePaths = new List<Node>();
                bool invertedJointFlow = !IsJointNormalFlowOnMain(orgDesign, cun, jntAssg, jointSegmentIdx);
                // The end nodes are swapped when the joint flow runs against the main path. The
                // pieces are built in joint order and the whole run is reversed again below.
                if (invertedJointFlow) UsefulUtil.Swap(ref segNodeL, ref segNodeR);

                Segment seog = GetSegmentOnJoint(orgDesign, outDesign, jntAssg);
                // The run spans 0 to the segment's virtual length. When the circuit's own end
                // joint sits on this segment, that joint's LeftJointInfo length replaces the
                // matching bound.
                double jointLocL = 0;
                double jointLocR = seog.Properties[0].VirtualLength.Value.Component;
                string jLeftSegId = GetJointAttachmentSegmentId(orgDesign, cun.L.Joint);
                string jRightSegId = GetJointAttachmentSegmentId(orgDesign, cun.R.Joint);
                if (seog.Id.Equals(jLeftSegId))
                    jointLocL = cun.L.Joint.LeftJointInfo.Length.Component;
                if (seog.Id.Equals(jRightSegId))
                    jointLocR = cun.R.Joint.LeftJointInfo.Length.Component;
                // The bounds are kept ascending, so the first gap is measured from the lower
                // bound.
                if (jointLocL > jointLocR) UsefulUtil.Swap(ref jointLocL, ref jointLocR);

                // Positions run lower bound, each joint's left length in sorted order, then upper
                // bound. There is one more gap than there are joints.
                var jointsLocs = new List<double>() { jointLocL };
                for (int i = 0; i < totalCountOfJointsPerSegment; i++)
                {
                    jointsLocs.Add(shouldInsertedJntAssgs[i].LeftJointInfo.Length.Component);//node 의 index 순서와 location
                }
                jointsLocs.Add(jointLocR);
                int n = jointsLocs.Count;
                var cutPoses = new List<double>();
                // Piece lengths are absolute differences between consecutive positions. Example:
                // bounds 0 and 100 with joints at 30 and 70 give 30, 40, 30.
                for (int it = 1; it < n; it++)
                {
                    double diff = jointsLocs[it] - jointsLocs[it - 1];
                    // Taking the absolute value keeps every gap non-negative, even when a joint's
                    // left length lies outside the bounds.
                    if (diff < 0) diff *= -1;
                    cutPoses.Add(diff);
                }


                for (int i = 0; i < totalCountOfJointsPerSegment; i++)
                {
                    // New joint nodes carry only the joint's id. That is enough for
                    // TopologyIndexInHolePath to find them later by joint id.
                    nodePaths.Add(new Node() { Id = shouldInsertedJntAssgs[i].Id });
                }

                jointedNodes.Add(segNodeL);
                jointedNodes.AddRange(nodePaths);
                jointedNodes.Add(segNodeR);

                int NCount = jointedNodes.Count;
                // Index of the closing node in jointedNodes. It is the one node not added to
                // jointedPath.
                int jointedPathSegmentsLastSeg = jointedNodes.Count - 1;
                var jointedPath = new List<TopologyItem>();

                // Example with two joints: the nodes L, J1, J2, R give segment, J1, segment, J2,
                // segment. Three pieces take their lengths from the three gaps.
                for (int i = 1; i < NCount; i++)
                {
                    // Each new piece reuses the original segment id, so later lookups by id still
                    // find the cut pieces.
                    var segment = new Segment { Id = segmentId, StartNodeId = jointedNodes[i - 1].Id, EndNodeId = jointedNodes[i].Id };
                    segment.Properties.Add(new SegmentProperty { VirtualLength = new HarnessLength(new NumericalValue { Component = cutPoses[i - 1] }) });
                    jointedPath.Add(segment);
                    // The intermediate joint nodes are added between pieces, but the closing node
                    // is not, because RightPath starts with it.
                    if (i != jointedPathSegmentsLastSeg) jointedPath.Add(jointedNodes[i]);
                }
                if (invertedJointFlow) jointedPath.Reverse();//Joint 에 의해서 Cut 된 Segment 가 역순으로 들어온건 거꾸로 뒤집자.


                var LeftPath = new List<TopologyItem>();

                // Items 0 to idx-1 keep the original path up to and including the left node of the
                // replaced segment.
                for (int i = 0; i < jointSegmentIdx; i++)
                {
                    LeftPath.Add(cun.HolPath[i]);
                }

                var RightPath = new List<TopologyItem>();
                var NodeCnt = cun.HolPath.Count;
                // Items from idx+1 on start with the right node, which the cut run does not
                // repeat.
                for (int i = jointSegmentIdx + 1; i < NodeCnt; i++)
                {
                    RightPath.Add(cun.HolPath[i]);
                }

                var Connection = new List<TopologyItem>();
                Connection.AddRange(LeftPath);
                Connection.AddRange(jointedPath);
                Connection.AddRange(RightPath);

                // Left part (up to and excluding the old segment), cut pieces, then right part
                // (from the next node on) replace the old path.
                cun.HolPath = Connection;
            }
        }
        /// <summary>
        /// Decides whether the joint's left head node lines up with the left node of the segment on
        /// the main path. When both ends are joints on the same segment, their left lengths decide
        /// it instead.
        /// </summary>
        static bool IsJointNormalFlowOnMain(IHarnessDesign orgDesign, CircuitUnionNode mainCun, StripSplitJointAssignment ssja, int jointSegmentIdx)
        {
            // The nodes next to the joint's segment on the main path. They are compared with the
            // joint's two head nodes.
            Node larg = mainCun.HolPath[jointSegmentIdx - 1] as Node;
            Node rarg = mainCun.HolPath[jointSegmentIdx + 1] as Node;
            string l = ssja.LeftJointInfo.HeadNodeId;
            string r = ssja.RightJointInfo.HeadNodeId;
            // With no joints on the main circuit, only the left head matching the left neighbour
            // counts as normal flow.
            if (mainCun.NotJointedCircuit)//no joint cun
                return larg.Id.Equals(l);
            // A main circuit with one joint end accepts either head matching its own side.
            if (!mainCun.IsBothJoints) return larg.Id.Equals(l) || rarg.Id.Equals(r);
            var lssja = mainCun.L.Joint;
            var rssja = mainCun.R.Joint;
            string llSid = GetSegmentId(orgDesign.RelationContainer, lssja.Id);
            string lrSid = GetSegmentId(orgDesign.RelationContainer, rssja.Id);
            //2개 조인트 둘다 segment id 와 일치
            if (!llSid.Equals(lrSid)) return larg.Id.Equals(l) || rarg.Id.Equals(r);
            // Both end joints sit on one segment, so their left lengths decide. The flow is normal
            // when the L joint lies nearer the segment start.
            double ll = lssja.LeftJointInfo.Length.Component;
            double lr = rssja.LeftJointInfo.Length.Component;
            return ll < lr;
        }
        static Dictionary<string, List<StripSplitJointAssignment>> GetJointsPerSegmentId(IHarnessDesign orgDesign, IHarnessDesign outDesign, MainCircuitSplitInfo mcsi)
        {
            var jointsPerSegmentId = new Dictionary<string, List<StripSplitJointAssignment>>();
            var nzJoints = new Dictionary<string, StripSplitJointAssignment>();
            // The joint on the parent side of each child is collected once per id, so several
            // children hanging from one joint add it once.
            foreach (ChildSplitInfo splitInfo in mcsi.SplitInfos)
            {
                foreach (CircuitUnionNode cun in splitInfo.CircuitUnionNodes)
                {
                    ContactInfo joint = cun.FindParentSideContactInfo(mcsi.CircuitName);
                    StripSplitJointAssignment sja = joint.Joint;
                    if (sja != null && !nzJoints.ContainsKey(sja.Id))
                        nzJoints.Add(sja.Id, sja);
                }
            }
            // Special joints of a shield group are added too, even when no child hangs from them.
            foreach (StripSplitJointAssignment sja in mcsi.SpecialJoints)
            {
                if (!nzJoints.ContainsKey(sja.Id))
                    nzJoints.Add(sja.Id, sja);
            }
            foreach (StripSplitJointAssignment sja in nzJoints.Values)
            {
                // Grouped by the output design's segment that the joint sits on, so the keys are
                // the segment ids used in the hole path.
                Segment seog = GetSegmentOnJoint(orgDesign, outDesign, sja);
                if (!jointsPerSegmentId.ContainsKey(seog.Id))
                    jointsPerSegmentId.Add(seog.Id, new List<StripSplitJointAssignment>());
                jointsPerSegmentId[seog.Id].Add(sja);
            }
            return jointsPerSegmentId;
        }
        static int CompareJointByLeftLength(StripSplitJointAssignment sja1, StripSplitJointAssignment sja2)
        {
            // Equal left lengths compare as 0. List.Sort is not stable, so joints at the same
            // position may come out in either order.
            double val1 = sja1.LeftJointInfo.Length.Component;
            double val2 = sja2.LeftJointInfo.Length.Component;
            if (val1 < val2) return -1;//val1 이 리스트안에서 상대적으로 보다 앞자리에 위치하도록 정렬한다.
            if (val1 > val2) return 1;
            return 0;
        }
        public static Dictionary<string, string> GetLastJointCircuitNameMap(IDictionary<string, MainCircuitSplitInfo> mcsis)
        {
            var lastJointCircuitNameMap = new Dictionary<string, string>();
            // For each split info the last child node in its sorted order is taken. The map is
            // used as a set, with key and value both the name.
            foreach (string lastName in from mcsi in mcsis.Values
                                        from csi in mcsi.SplitInfos
                                        let lastIdx = csi.CircuitUnionNodes.Count - 1
                                        let lastCun = csi.CircuitUnionNodes[lastIdx]
                                        select lastCun.CircuitName
                                        into lastName where !lastJointCircuitNameMap.ContainsKey(lastName)
                                        select lastName)
            {
                lastJointCircuitNameMap.Add(lastName, lastName);
            }
            return lastJointCircuitNameMap;
        }
        /// <summary>
        /// Keeps the last child per joint number in list order, leaving out children with joints at
        /// both ends.
        /// </summary>
        public static Dictionary<string, string> GetLastJointCircuitNameMap(IEnumerable<CircuitUnionNode> headCuns, WireReferenceInfo wri)
        {
            var lastJointCircuitNameMap = new Dictionary<string, string>();
            foreach (CircuitUnionNode cun in headCuns)
            {
                // Only head nodes start a chain. Other nodes in headCuns are skipped because they
                // are reached from their head.
                if (!cun.IsHead) continue;

                var jointNumberUsedMap = new Dictionary<int, string>();
                // Walks the chain from the head in list order. A later child overwrites an earlier
                // one for the same joint number.
                foreach (Lemonade.DoubleLinkNode<WireList> it in cun)
                {
                    var child = it as CircuitUnionNode;
                    int lJntNmbr = child.L.JointNumber;
                    int rJntNmbr = child.R.JointNumber;
                    // Children with joints at both ends never count as the last child for either
                    // number.
                    if (lJntNmbr > 0 && rJntNmbr > 0) continue;
                    if (lJntNmbr > 0)
                    {
                        if (!jointNumberUsedMap.ContainsKey(lJntNmbr))
                            jointNumberUsedMap.Add(lJntNmbr, child.CircuitName);
                        else jointNumberUsedMap[lJntNmbr] = child.CircuitName;
                    }
                    if (rJntNmbr > 0)
                    {
                        if (!jointNumberUsedMap.ContainsKey(rJntNmbr))
                            jointNumberUsedMap.Add(rJntNmbr, child.CircuitName);
                        else jointNumberUsedMap[rJntNmbr] = child.CircuitName;
                    }
                }

                // Across heads the first head to claim a name keeps it, and later duplicates are
                // skipped.
                foreach (string lastJointCircuitName in jointNumberUsedMap.Values.Where(lastJointCircuitName => !lastJointCircuitNameMap.ContainsKey(lastJointCircuitName)))
                {
                    lastJointCircuitNameMap.Add(lastJointCircuitName, lastJointCircuitName);
                }
            }
            return lastJointCircuitNameMap;
        }
        /// <summary>
        /// The first circuit seen per joint number wins, both within a chain and across heads.
        /// </summary>
        public static Dictionary<int, string> GetFirstJointNumberToCircuitNameMap(IEnumerable<CircuitUnionNode> headCuns, WireReferenceInfo wri)
        {
            var ret = new Dictionary<int, string>();
            foreach (CircuitUnionNode cun in headCuns)
            {
                if (!cun.IsHead) continue;
                var jointNumberUsedMap = new Dictionary<int, string>();
                foreach (Lemonade.DoubleLinkNode<WireList> it in cun)
                {
                    var child = it as CircuitUnionNode;
                    // Special cores are left out here, unlike in the last-joint name map.
                    if (wri.IsSpecialCore(child.CircuitName)) continue;
                    int lJntNmbr = child.L.JointNumber;
                    int rJntNmbr = child.R.JointNumber;
                    // Example: chain A(L joint 3), B(R joint 3), C(L joint 5) gives 3 to A and 5
                    // to C, and B is never recorded.
                    if (lJntNmbr > 0)
                    {
                        if (!jointNumberUsedMap.ContainsKey(lJntNmbr))
                            jointNumberUsedMap.Add(lJntNmbr, child.CircuitName);
                    }
                    if (rJntNmbr > 0)
                    {
                        if (!jointNumberUsedMap.ContainsKey(rJntNmbr))
                            jointNumberUsedMap.Add(rJntNmbr, child.CircuitName);
                    }
                }

                foreach (KeyValuePair<int, string> kvp in jointNumberUsedMap)
                {
                    if (!ret.ContainsKey(kvp.Key)) ret.Add(kvp.Key, kvp.Value);
                }
            }
            return ret;
        }
        /// <summary>
        /// Within a chain the last circuit wins, but across heads the first head to use a number
        /// keeps it.
        /// </summary>
        public static Dictionary<int, string> GetLastJointNumberToCircuitNameMap(IEnumerable<CircuitUnionNode> headCuns, WireReferenceInfo wri)
        {
            var ret = new Dictionary<int, string>();
            foreach (CircuitUnionNode cun in headCuns)
            {
                if (!cun.IsHead) continue;
                var jointNumberUsedMap = new Dictionary<int, string>();
                foreach (Lemonade.DoubleLinkNode<WireList> it in cun)
                {
                    var child = it as CircuitUnionNode;
                    // Special cores are skipped, as in the first-number map.
                    if (wri.IsSpecialCore(child.CircuitName)) continue;
                    int lJntNmbr = child.L.JointNumber;
                    int rJntNmbr = child.R.JointNumber;
                    // Same walk as the first-number map, but a repeat number is overwritten.
                    // Example: A then B on joint 3 leaves B.
                    if (lJntNmbr > 0)
                    {
                        if (!jointNumberUsedMap.ContainsKey(lJntNmbr))
                            jointNumberUsedMap.Add(lJntNmbr, child.CircuitName);
                        else jointNumberUsedMap[lJntNmbr] = child.CircuitName;
                    }
                    if (rJntNmbr > 0)
                    {
                        if (!jointNumberUsedMap.ContainsKey(rJntNmbr))
                            jointNumberUsedMap.Add(rJntNmbr, child.CircuitName);
                        else jointNumberUsedMap[rJntNmbr] = child.CircuitName;
                    }
                }

                foreach (KeyValuePair<int, string> kvp in jointNumberUsedMap)
                {
                    if (!ret.ContainsKey(kvp.Key)) ret.Add(kvp.Key, kvp.Value);
                }
            }
            return ret;
        }
        /// <summary>
        /// Distinct child circuits on one contact point, leaving out special cores. They are sorted
        /// by CircuitNameComparator.Junction only when two or more children all have a junction at
        /// both ends.
        /// </summary>
        static List<CircuitUnionNode> GetChildCircuitUnionNodes(IHarnessDesign orgDesign, IEnumerable<string> circuitRefIds, Dictionary<string, CircuitUnionNode> cunMap, WireReferenceInfo wri)
        {
            var childCunList = new List<CircuitUnionNode>();
            bool notAllJunctions = true;
            // Reference ids are resolved to circuit names. Special cores and names without a union
            // node are dropped before any dedupe.
            foreach (var cun in circuitRefIds.Select(crId => orgDesign.Document.Connectivities.FindItem<CircuitReference>(crId)).Where(cr => !wri.IsSpecialCore(cr.CircuitName)).Where(cr => cunMap.ContainsKey(cr.CircuitName)).Select(cr => cunMap[cr.CircuitName]))
            {
                // A circuit reached through two references on the same contact is listed once.
                if (childCunList.Any(c => c.CircuitName.Equals(cun.CircuitName))) continue;
                // A single child with joints at both ends is enough to turn sorting on.
                if (cun.L.IsJunction && cun.R.IsJunction) notAllJunctions = false;
                childCunList.Add(cun);
            }

            // A lone child is returned without sorting.
            if (childCunList.Count == 1) return childCunList;

            if (notAllJunctions)return childCunList;


            childCunList.Sort(CircuitNameComparator.Junction);
            return childCunList;
        }
        /// <summary>
        /// Joint link numbers start at 1 in joint list order, followed by multi-bind contact
        /// points. Only one revision is cached, and asking for another revision rebuilds it.
        /// </summary>
        public static Dictionary<string, LinkInfo> GetLinkInfoMap(IHarnessDesign orgDesign, string revisionId)
        {
            if (m_linkInfoMapByRevision != null && m_linkInfoMapByRevision.ContainsKey(revisionId))
                return m_linkInfoMapByRevision[revisionId];

            // The old cache is dropped completely, so only the revision built below stays cached.
            if (m_linkInfoMapByRevision != null)
            {
                m_linkInfoMapByRevision.Clear();
                m_linkInfoMapByRevision = null;
            }

            m_linkInfoMapByRevision = new Dictionary<string, Dictionary<string, LinkInfo>>();
            IList<StripSplitJointAssignment> ssjas = orgDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();

            var linkInfoMap = new Dictionary<string, LinkInfo>();
            // Example: three joints get 1, 2 and 3, then two multi-bind contact points get 4 and
            // 5. Numbers depend on the item order in the design.
            int count = 1;
            foreach (StripSplitJointAssignment sja in ssjas)
            {
                linkInfoMap.Add(sja.Id, new LinkInfo(sja.Id, count, LinkCategory.Joint));
                count++;
            }

            // Multi-bind points come from every contact with more than one reference, so removed
            // references can still give a contact a number.
            Dictionary<string, ContactPoint> contactPointMap = GetAllMultiBindWireContactPointMap(orgDesign);

            foreach (ContactPoint cp in contactPointMap.Values)
            {
                linkInfoMap.Add(cp.Id, new LinkInfo(cp.Id, count, LinkCategory.MultiBind));
                count++;
            }

            m_linkInfoMapByRevision.Add(revisionId, linkInfoMap);
            return linkInfoMap;
        }

        public static void AddCircuitsOnSegment(WireList wireRecord, Dictionary<string, Segment> path, Dictionary<string, SegmentContainCicuitInfo> segmentContainCircuitInfoMap)
        {
            // A null record adds nothing, and no segment entry is created for it.
            if (wireRecord == null) return;
            string wireId = wireRecord.WireName;
            SegmentContainCicuitInfo info = null;
            // Path keys are segment ids. Each segment gets its info entry on first use and is
            // reused after that.
            foreach (string sid in path.Keys)
            {
                if (!segmentContainCircuitInfoMap.ContainsKey(sid))
                {
                    info = new SegmentContainCicuitInfo(sid);
                    segmentContainCircuitInfoMap.Add(sid, info);
                }
                else
                {
                    info = segmentContainCircuitInfoMap[sid];
                }

                // The first record for a wire name stays on a segment, so repeated calls for the
                // same wire do not add it twice.
                if (!info.Circuits.ContainsKey(wireId))
                {
                    info.Circuits.Add(wireId, wireRecord);
                }
            }
        }
        /// <summary>
        /// For each segment this sets the bundle diameter and wire count on the matching segment in
        /// the output figure design. A missing segment id in either design throws.
        /// </summary>
        public static void AddSegmentDiameterOnSegment(IHarnessDesign CurrDesign, List<string> ExceptWires, 
            Dictionary<string, SegmentContainCicuitInfo> SegmentContainCircuitInfoMap, IDictionary<string, WireList> wireRecordMap, Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDesign)
        {
            // Ids removed on the Others layer. Joints among them are not counted toward the
            // segment's circuits.
            var removerPartId = outputDesign.FirstItem.Removers[HarnessLayerType.Others];
            foreach (KeyValuePair<string, SegmentContainCicuitInfo> sci in SegmentContainCircuitInfoMap)
            {
                bool isNoJoint = false;
                // The segment comes from CurrDesign, but the results are written to the segment
                // with the same id in the output figure design.
                var segment = CurrDesign.Document.Topologies.FindItem<Segment>(sci.Key);
                // Strip split joints that sit on the segment and are not removed add every circuit
                // they join to the segment's circuit set. This lets joint branches count toward
                // the bundle.
                foreach (var sja in segment.Assignments.Where(segAssign => !removerPartId.ContainsKey(segAssign.Id)).Where(segAssign => segAssign.Category == (int)ItemCategory.StripSplitJointAssignment).Select(segAssign => CurrDesign.Document.PartAssignments.FindItem<StripSplitJointAssignment>(segAssign.Id)))
                {
                    foreach (string cid in sja.LeftJointInfo.CircuitNames)
                    {
                        // The record is looked up by the circuit name with '#' removed, after the
                        // null and key checks below.
                        var wireName = cid.Replace("#", "");
                        if (wireRecordMap == null || !wireRecordMap.ContainsKey(wireName)) continue;
                        if (!sci.Value.Circuits.ContainsKey(cid)) sci.Value.Circuits.Add(cid, wireRecordMap[wireName]);
                        // Any joined wire that is not Ethernet turns on the joint allowance in
                        // GetSegDiameter. A segment with only Ethernet joint wires gets none.
                        if (wireRecordMap[wireName].Wiretype != "Ethernet") isNoJoint = true;
                    }
                    foreach (string cid in sja.RightJointInfo.CircuitNames)
                    {
                        var wireName = cid.Replace("#", "");
                        if (wireRecordMap == null || !wireRecordMap.ContainsKey(wireName)) continue;
                        if (!sci.Value.Circuits.ContainsKey(cid)) sci.Value.Circuits.Add(cid, wireRecordMap[wireName]);
                        if (wireRecordMap[wireName].Wiretype != "Ethernet") isNoJoint = true;
                    }
                }
                // The segment's AdditionalWidth is added on top of the estimated bundle diameter.
                double diameter = GetSegDiameter(sci.Value.Circuits.Values.ToList(), isNoJoint) + segment.Properties[0].AdditionalWidth.Value.Component;
                
                // GetSegDiameter got a new ToList copy, so its in-place sort leaves the circuit
                // dictionary alone. The count includes circuits added through joints above.
                var itemCnt = sci.Value.Circuits.Count;
                // The segment is figure only when every circuit on it is in ExceptWires. One wire
                // outside the list sets it false.
                var isFigure = true;
                // The segment counts as figure only when every circuit on it is in ExceptWires.
                foreach (var item in sci.Value.Circuits.Where(w => !ExceptWires.Contains(w.Value.WireName)))
                    {
                        isFigure = false;
                        break;
                    }
                // Values go to both the segment info and the output figure design's segment, which
                // is looked up twice by the same id.
                sci.Value.SegmentDiameter = diameter;
                sci.Value.isFigureOnly = isFigure;
                //Setting Figure
                outputDesign.FirstItem.Design.Document.Topologies.FindItem<Segment>(sci.Key).Thickness = diameter;
                outputDesign.FirstItem.Design.Document.Topologies.FindItem<Segment>(sci.Key).WireCount = itemCnt;
            }
        }
        /// <summary>
        /// Estimates a bundle diameter from the wires in one segment. Wires with no pair id or no
        /// wire type add their own outside diameter. Pairs tagged Twist/Twisted or PRET add one
        /// scaled diameter per pair id, so the second core of a pair is skipped. ShieldCore and
        /// Ethernet wires only raise the branch count.
        /// </summary>
        public static double GetSegDiameter(List<WireList> segWires, bool isJointed)
        {
            // Pair ids already counted. Only the first core of each pair adds to the sums.
            var pairIds = new List<string>();
            // Multipliers applied to the outside diameter of a twisted or PRET pair before
            // squaring.
            double twistCoef = 1.7999999523162842;
            double pretCoef = 2.0;
            double sumCondiA = 0.0;
            double sumCondiB = 0.0;

            // ShieldCore and Ethernet wires are counted here and nowhere else. They lower the
            // count used to pick the plain-sum branch.
            int brnchWireCount = 0;

            // The list is sorted largest diameter first, and this sorts the caller's list in
            // place. The fallback below reads segWires[0] and segWires[1] as the two thickest
            // wires.
            segWires.Sort(wireDiaSort);

            foreach (var sw in segWires)
            {
                if (string.IsNullOrEmpty(sw.PairId) || string.IsNullOrEmpty(sw.Wiretype))
                {
                    // Example: a 2.0 wire without pair id adds 4.0 to the squares and 2.0 to the
                    // plain sum.
                    sumCondiA += Math.Pow(sw.OutsideDiaMeter, 2);
                    sumCondiB += sw.OutsideDiaMeter;
                    continue;
                }

                if (sw.Wiretype.Equals("ShieldCore") || sw.Wiretype.Equals("Ethernet"))
                {
                    brnchWireCount++;
                    continue;
                }

                // The second core of a pair is skipped, yet it still counts in segWires.Count
                // below.
                if (pairIds.Contains(sw.PairId)) continue;

                double twistOrPret = 1.0;
                if (sw.Wiretype.Equals("Twist") || sw.Wiretype.Equals("Twisted")) twistOrPret = twistCoef;
                if (sw.Wiretype.Equals("PRET")) twistOrPret = pretCoef;

                // Example: a twisted pair of 1.5 wires adds about 2.7 to the plain sum and about
                // 7.3 to the squares, once for the pair.
                sumCondiA += Math.Pow(twistOrPret * sw.OutsideDiaMeter, 2);
                sumCondiB += twistOrPret * sw.OutsideDiaMeter;

                pairIds.Add(sw.PairId);
            }

            // The allowances apply only when the caller reports a jointed segment. 8.5 is added
            // under the root and 2.0 to the plain sums.
            var sumForBoxJoint = isJointed ? 8.5 : 0.0;
            var sumForBoxJointExcept = isJointed ? 2.0 : 0.0;

            // Despite its name this is the full wire count, with branch wires and second pair
            // cores included.
            var wirecountExceptBranch = segWires.Count;
            // The spread factor depends on the full wire count, branch wires included. Exactly 3
            // wires gives 1.25, up to 22 or 76 and above gives 1.3, and 23..75 gives 1.35.
            // Example: 30 wires uses 1.35.
            var squareDiv = wirecountExceptBranch == 3 ? 1.25 : wirecountExceptBranch <= 22 || wirecountExceptBranch >= 76 ? 1.3 : 1.35;

            double diameterReturn = 0.0;
            // With fewer than 3 non-branch wires the diameter is the plain sum of diameters.
            // Example: 2.0 + 1.6 with a joint gives 3.6 + 2.0 = 5.6.
            if (wirecountExceptBranch - brnchWireCount < 3)
            {
                // Example: four wires, two of them ShieldCore, leave 4 - 2 = 2, so this branch
                // sums just the other two diameters.
                diameterReturn = sumCondiB + sumForBoxJointExcept;
            }
            else
            {
                // Otherwise the diameter is the root of the summed squares, plus 8.5 when jointed,
                // times the spread factor. Example: squares summing to 40, not jointed, 3 wires
                // gives sqrt(40) * 1.25, about 7.9.
                diameterReturn = Math.Sqrt(sumCondiA + sumForBoxJoint) * squareDiv;
                // The result is never smaller than the two thickest wires side by side plus the
                // joint allowance. This branch needs at least two entries in segWires.
                var diameterWithThickAndSuker = segWires[0].OutsideDiaMeter + segWires[1].OutsideDiaMeter + sumForBoxJointExcept;
                if (diameterWithThickAndSuker > diameterReturn)
                    diameterReturn = diameterWithThickAndSuker;
            }
            return diameterReturn;
        }
        /// <summary>
        /// This comparer sorts by outside diameter, largest first.
        /// </summary>
        static int wireDiaSort(WireList w1, WireList w2)
        {
            // Larger diameters sort first. Equal diameters compare as 0 and may end up in either
            // order.
            if (w1.OutsideDiaMeter > w2.OutsideDiaMeter) return -1;
            if (w2.OutsideDiaMeter > w1.OutsideDiaMeter) return 1;
            return 0;
        }
        public static double GetTotalSquare(MainCircuitSplitInfo mcsi, string jointCircuitName)
        {
            // A joint circuit not found among the split infos gives 0.
            int idx = mcsi.GetSplitInfoIndex(jointCircuitName);
            if (idx < 0) return 0.0;
            var csi = mcsi.SplitInfos[idx];
            // Adds the cross-section area of every child in that split info. Every child is
            // expected to carry Data.
            return csi.CircuitUnionNodes.Aggregate(0.0, (current, cun) => current + cun.Data.CrossSectionAreaVal);
        }
        public static void GivePairNumberAndCoreType(IEnumerable<CircuitUnionNode> cuns, WireReferenceInfo wri)
        {
            // One builder is reused and cleared for each shield name.
            var pairNumberSb = new StringBuilder();
            foreach (var cun in cuns)
            {
                string name = cun.CircuitName;
                // Shield is checked before twist, so a name in both families is given the
                // S-prefixed shield number.
                if (wri.IsShieldFamily(name))
                {
                    string pairNum = wri.GetShieldPairNumber(name).ToString();
                    pairNumberSb.Clear();
                    pairNumberSb.Append("S");
                    pairNumberSb.Append(pairNum);
                    cun.PairNumber = pairNumberSb.ToString();
                    cun.CoreType = CoreType.Shield;
                }
                else if (wri.IsTwistFamily(name))
                {
                    cun.PairNumber = wri.GetTwistPairNumber(name).ToString();
                    cun.CoreType = CoreType.Twist;
                }
                // The hybrid pair number is set for every node, whatever its core type.
                cun.HVPairNumber = wri.GetHybridPairNumber(name);
            }
        }
        static double GetSharpCoreLength(CircuitUnionNode cun, int lJntNodeIdx, int rJntNodeIdx)
        {
            double len = 0.0;
            // Joint node indices are even, so +1 is the first segment after the left joint.
            // Example: joints at 2 and 8 sum the segments at 3, 5 and 7.
            for (int i = lJntNodeIdx + 1; i < rJntNodeIdx; i += 2)
            {
                var sg = cun.HolPath[i] as Segment;
                len += sg.Properties[0].VirtualLength.Value.Component;
            }
            return len;
        }
        /// <summary>
        /// Each special core spans its two special joints taken in path order. Its length is the
        /// sum of the segments between them. A core cut off at either joint gets length 0.
        /// </summary>
        public static void ResetSpecialCores(Dictionary<string, CircuitUnionNode> cunMap, Dictionary<string, MainCircuitSplitInfo> mainCircuitSplitInfoMap, WireReferenceInfo wri)
        {
            foreach (CircuitUnionNode sharpCun in cunMap.Values)
            {
                // Only special cores that have their own split info entry are reset.
                if (!wri.IsSpecialCore(sharpCun.CircuitName)) continue;
                string mainCore = sharpCun.CircuitName;
                if (!mainCircuitSplitInfoMap.ContainsKey(mainCore)) continue;

                MainCircuitSplitInfo mcsi = mainCircuitSplitInfoMap[mainCore];
                // Expects at least two special joints on a special core's split info.
                StripSplitJointAssignment lSja = mcsi.SpecialJoints[0];
                StripSplitJointAssignment rSja = mcsi.SpecialJoints[1];
                int l = sharpCun.TopologyIndexInHolePath(lSja.Id);
                int r = sharpCun.TopologyIndexInHolePath(rSja.Id);
                // The two joints are reordered together with their indices, so lSja always sits
                // earlier on the path.
                if (l > r)
                {
                    UsefulUtil.Swap(ref l, ref r);
                    UsefulUtil.Swap(ref lSja, ref rSja);
                }
                // The hang-on map is keyed by joint id, and a missing joint makes this indexer
                // throw. A joint with no reference named after the core gives a null circuit
                // point.
                CircuitReference sharpCircuitRef0 = GetSpecialCircuitReference(sharpCun.CircuitName, wri.SpecialJointHangOnCircuitRefsMap[lSja.Id]);
                CircuitReference sharpCircuitRef1 = GetSpecialCircuitReference(sharpCun.CircuitName, wri.SpecialJointHangOnCircuitRefsMap[rSja.Id]);
                sharpCun.L.CircuitPoint = sharpCircuitRef0;
                sharpCun.R.CircuitPoint = sharpCircuitRef1;
                sharpCun.RouteLength = GetSharpCoreLength(sharpCun, l, r);
                sharpCun.VirtualLength = sharpCun.RouteLength;
                sharpCun.L.SpecialJoint = lSja;
                sharpCun.R.SpecialJoint = rSja;

                // A cut-off at either or both ends zeroes both lengths that were just set.
                Location caseOfJunction = CutoffLocation(lSja, rSja);

                if (caseOfJunction != Location.None)
                {
                    sharpCun.RouteLength = 0;
                    sharpCun.VirtualLength = 0;
                }

                // The percent core is reset last, so it copies the lengths after the cut-off check
                // above.
                ResetPercentCore(sharpCun, lSja.Id, rSja.Id, cunMap, wri);
            }
        }
        static void ResetPercentCore(CircuitUnionNode percentCun, string lJntId, string rJntId, Dictionary<string, CircuitUnionNode> cunMap, WireReferenceInfo wri)
        {
            string percentCoreName = percentCun.CircuitName;
            // Two map lookups lead from the percent core's name to the node that gets rewritten.
            // If any lookup misses, nothing is changed.
            if (!wri.PercentCoreNameToMainCoreNameMap.ContainsKey(percentCoreName)) return;

            string sharpCoreName = wri.PercentCoreNameToMainCoreNameMap[percentCoreName];
            if (!wri.MainCoreNameToPercentCoreNameMap.ContainsKey(sharpCoreName)) return;

            string mainCoreName = wri.MainCoreNameToPercentCoreNameMap[sharpCoreName];
            if (!cunMap.ContainsKey(mainCoreName)) return;

            CircuitUnionNode mainCun = cunMap[mainCoreName];

            // The references are found by the target node's name, on the same two joints as the
            // percent core.
            CircuitReference sharpCircuitRef0 = GetSpecialCircuitReference(mainCoreName, wri.SpecialJointHangOnCircuitRefsMap[lJntId]);
            CircuitReference sharpCircuitRef1 = GetSpecialCircuitReference(mainCoreName, wri.SpecialJointHangOnCircuitRefsMap[rJntId]);
            mainCun.L.CircuitPoint = sharpCircuitRef0;
            mainCun.R.CircuitPoint = sharpCircuitRef1;
            // The target keeps the percent core's own circuit points as its sharp points.
            mainCun.L.SharpCircuitPoint = percentCun.L.CircuitPoint;
            mainCun.R.SharpCircuitPoint = percentCun.R.CircuitPoint;
            mainCun.L.SpecialJoint = percentCun.L.SpecialJoint;
            mainCun.R.SpecialJoint = percentCun.R.SpecialJoint;
            // Lengths are copied, so a percent core cut off to 0 passes 0 on.
            mainCun.RouteLength = percentCun.RouteLength;
            mainCun.VirtualLength = percentCun.VirtualLength;
        }
        /// <summary>
        /// Special cores take numbers from their two special joints. A cut-off end is cleared to 0,
        /// and a right-side cut-off also flips the whole shield or hybrid group so the kept number
        /// sits on R.
        /// </summary>
        public static void GiveLinkNumber(Dictionary<string, CircuitUnionNode> cunMap, Dictionary<string, MainCircuitSplitInfo> mainCircuitSplitInfoMap, Dictionary<string, LinkInfo> linkInfoMap, WireReferenceInfo wri)
        {
            foreach (CircuitUnionNode cun in cunMap.Values)
            {
                bool isSpecCore = wri.IsSpecialCore(cun.CircuitName);
                // A plain circuit with no joints gets no numbers. Special cores go on even when
                // they are not jointed.
                if (cun.NotJointedCircuit && !isSpecCore) continue;

                if (isSpecCore)
                {
                    StripSplitJointAssignment lSja = cun.L.SpecialJoint;
                    StripSplitJointAssignment rSja = cun.R.SpecialJoint;
                    // Special cores missing either special joint keep whatever numbers they had.
                    if (lSja == null || rSja == null) continue;
                    int lNmbr = linkInfoMap[lSja.Id].Number;
                    int rNmbr = linkInfoMap[rSja.Id].Number;
                    cun.L.JointNumber = lNmbr;
                    cun.R.JointNumber = rNmbr;

                    Location caseOfJunction = CutoffLocation(lSja, rSja);

                    if (caseOfJunction != Location.None)
                    {
                        // Example with lNmbr 4 and rNmbr 7: a left cut-off gives L 0 and R 7. A
                        // right cut-off flips the group and gives L 0 and R 4. A cut-off on both
                        // gives 0 and 0.
                        int counterJntNbr = rNmbr;
                        if (caseOfJunction == Location.Right)
                        {
                            SwapPositionOnMulticoreOrHybrid(cun.CircuitName, cunMap, mainCircuitSplitInfoMap, wri);
                            counterJntNbr = lNmbr;
                        }
                        if (caseOfJunction == Location.Both)
                        {
                            cun.L.JointNumber = 0;
                            cun.R.JointNumber = 0;
                        }
                        else
                        {
                            cun.L.JointNumber = 0;
                            cun.R.JointNumber = counterJntNbr;
                        }
                    }
                    continue;
                }

                // Ordinary joint ends take the number of their joint. Non-joint ends are left
                // unchanged.
                if (cun.L.IsJunction)
                {
                    int lNmbr = linkInfoMap[cun.L.Connector.Id].Number;
                    cun.L.JointNumber = lNmbr;
                }
                if (cun.R.IsJunction)
                {
                    int rNmbr = linkInfoMap[cun.R.Connector.Id].Number;
                    cun.R.JointNumber = rNmbr;
                }
            }
        }
        /// <summary>
        /// A joint holding exactly one circuit in total counts as a cut-off for that side.
        /// </summary>
        static Location CutoffLocation(StripSplitJointAssignment lSja, StripSplitJointAssignment rSja)
        {
            int lTotalCount = lSja.LeftJointInfo.CircuitNames.Count + lSja.RightJointInfo.CircuitNames.Count;
            int rTotalCount = rSja.LeftJointInfo.CircuitNames.Count + rSja.RightJointInfo.CircuitNames.Count;
            // Example: an L joint listing one circuit and an R joint listing three give Left. One
            // circuit on both gives Both.
            if (lTotalCount == 1 && rTotalCount == 1) return Location.Both;
            if (lTotalCount == 1) return Location.Left;
            if (rTotalCount == 1) return Location.Right;
            return Location.None;
        }
        static string GetSegmentId(Lemonade.Core.IRelationContainer rc, string jointId)
        {
            // A joint without a relation makes this indexer throw.
            IOneToOneRelation o2o = rc.OneToOneRelations[jointId];
            return o2o.ParentRelationId;
        }
        public static void SwapPositions(CircuitUnionNode cun, Dictionary<string, CircuitUnionNode> cuns, Dictionary<string, MainCircuitSplitInfo> mcsis, WireReferenceInfo wri)
        {
            // The chain is copied into a list before any node is flipped, so flipping does not
            // disturb the walk.
            var cc = new List<DoubleLinkNode<WireList>>(cun);
            foreach (CircuitUnionNode child in cc.Select(it => it as CircuitUnionNode))
            {
                // Special cores flip their whole shield or hybrid group. Other children flip
                // alone.
                if (wri.IsSpecialCore(child.CircuitName))
                {
                    SwapPositionOnMulticoreOrHybrid(child.CircuitName, cuns, mcsis, wri);
                }
                else
                {
                    child.ChangeContactLocation();
                }
            }
        }
        public static Pair<string, string> GetMulticoredParentCircuits(CircuitUnionNode cun, WireReferenceInfo wri)
        {
            // A side whose parent circuit is not a multi cable stays an empty string.
            var ret = new Pair<string, string>("", "");
            if (wri.IsMultiCable(cun.L.ParentCircuitName)) ret.FirstItem = cun.L.ParentCircuitName;
            if (wri.IsMultiCable(cun.R.ParentCircuitName)) ret.SecondItem = cun.R.ParentCircuitName;
            return ret;
        }
        public static void SwapPositionOnMulticoreOrHybrid(string memberCoreName, Dictionary<string, CircuitUnionNode> cuns, Dictionary<string, MainCircuitSplitInfo> mcsis, WireReferenceInfo wri)
        {
            IEnumerable<string> coreNames = null;
            // Hybrid membership is checked first. Any other name is expected to be in the shield
            // pair map, and a name in neither map makes the indexer throw.
            if (wri.IsHybridMember(memberCoreName))
            {
                string hybridCableId = wri.WireNameToHybridIdMap[memberCoreName];
                coreNames = wri.HybridCables[hybridCableId];
            }
            else
            {
                string mainCableName = wri.ShieldPairCoreNameToMainCoreNameMap[memberCoreName];
                coreNames = wri.Shields[mainCableName].PairWires;
            }
            SwapPositionOnShieldOrHybrid(memberCoreName, coreNames, cuns, mcsis);
        }
        /// <summary>
        /// The pivot core always flips. Other members flip unless their connector numbers already
        /// show the opposite orientation to the pivot.
        /// </summary>
        static void SwapPositionOnShieldOrHybrid(string pivotCoreName, IEnumerable<string> coreNames, Dictionary<string, CircuitUnionNode> cuns, Dictionary<string, MainCircuitSplitInfo> mcsis)
        {
            if (!cuns.ContainsKey(pivotCoreName)) return;

            CircuitUnionNode pivotCore = cuns[pivotCoreName];
            // The pivot's connector numbers are read before anything flips, so members are
            // compared with the pivot's old orientation.
            int pivotLCvtr = pivotCore.L.ConnectorNumber;
            int pivotRCvtr = pivotCore.R.ConnectorNumber;

            foreach (string cn in coreNames)
            {
                if (!cuns.ContainsKey(cn)) continue;
                CircuitUnionNode shieldMember = cuns[cn];

                if (cn.Equals(pivotCoreName))
                {
                    shieldMember.ChangeContactLocation();
                }
                else
                {
                    // Members with their own split info flip as single nodes. Others flip every
                    // node of their chain, starting from FirstNode.
                    if (mcsis.ContainsKey(cn))
                    {
                        //하나의 shield 구성에서 SHARP && % CORE 가 존재하고, %(테스트되고 있는 유닛) 를 움직이려는하는 상황에서 % 와 mainCore 이 소속된
                        //mainCore 과만 페어링 되어 있으므로 지나치면서 혹시 모를 예외 상황을 제외해준다.
                        if (pivotLCvtr == shieldMember.R.ConnectorNumber || pivotRCvtr == shieldMember.L.ConnectorNumber) continue;
                        shieldMember.ChangeContactLocation();
                    }
                    else
                    {
                        var memberChilds = new List<DoubleLinkNode<WireList>>(shieldMember.FirstNode);
                        foreach (CircuitUnionNode child in memberChilds.Select(it => it as CircuitUnionNode).Where(child => child != null))
                        {
                            // Example: pivot L connector 3 and R connector 9. A child whose R
                            // connector is 3 already points the other way and is skipped.
                            if(pivotLCvtr == child.R.ConnectorNumber || pivotRCvtr == child.L.ConnectorNumber) continue;
                            child.ChangeContactLocation();
                        }
                    }
                }
            }
        }
        public static Dictionary<string, MainCircuitSplitInfo> GetCutOffMainCircuitSplitInfoMap(IDictionary<string, MainCircuitSplitInfo> mcsis, WireReferenceInfo wri)
        {
            // Keeps special cores whose split infos have no child node at all. A special core with
            // no split infos also counts as cut off.
            return (from mcsi in mcsis.Values where wri.IsSpecialCore(mcsi.CircuitName) select new { mcsi, csis = mcsi.SplitInfos } into a select new { a, existChildCun = a.csis.Any(csi => csi.CircuitUnionNodes.Count > 0) } into a where !a.existChildCun select a.a.mcsi).ToDictionary(mcsi => mcsi.CircuitName);
        }
        #region 파일 Import 용
        /// <summary>
        /// Counts circuit references per circuit name. A complete two-ended circuit has 2.
        /// </summary>
        public static Dictionary<string, int> CircuitPerCircuitContactPointsMap(IHarnessDesign design)
        {
            var ret = new Dictionary<string, int>();

            if (design == null) return ret;
            IList<CircuitReference> crs = design.Document.Connectivities.GetItems<CircuitReference>();
            foreach (CircuitReference cr in crs)
            {
                string circuitName = cr.CircuitName;
                // Each reference adds one to its circuit name. Example: a circuit split across a
                // joint can reach 3.
                if (ret.ContainsKey(circuitName))
                {
                    int count = ret[circuitName];
                    count++;
                    ret[circuitName] = count;
                }
                else
                {
                    ret.Add(circuitName, 1);
                }
            }
            return ret;
        }

        public static Dictionary<string, List<string>> ParentHangOnAnnotationsMap(IHarnessDesign design)
        {
            var ret = new Dictionary<string, List<string>>();
            if (design == null) return ret;

            // Every one-to-one relation id is grouped under its parent id. Relations without a
            // parent are skipped.
            foreach (IOneToOneRelation o2o in design.RelationContainer.OneToOneRelations.Values)
            {
                string parentId = o2o.ParentRelationId;
                if (string.IsNullOrEmpty(parentId)) continue;

                if (!ret.ContainsKey(parentId))
                {
                    ret.Add(parentId, new List<string>());

                }
                ret[parentId].Add(o2o.Id);
            }
            return ret;
        }
        #endregion
        #region 자동 치수 수정
        public static List<CircuitAdjustmentInfo> GetCircuitAdjustmentEditInfos(IHarnessDesign design)
        {
            IRelationContainer relationCon = design.RelationContainer;
            IList<CircuitReference> cRefs = design.Document.Connectivities.GetItems<CircuitReference>();
            var ret = new List<CircuitAdjustmentInfo>();
            foreach (CircuitReference crf in cRefs)
            {
                // Every circuit reference is expected to have a relation, because the indexer
                // throws otherwise.
                IOneToOneRelation o2o = relationCon.OneToOneRelations[crf.Id];
                StripSplitJointAssignment sja = design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(o2o.ParentRelationId);
                // References that hang on a strip split joint are left out.
                if (sja != null) continue;

                CavityAssignment cavity = design.Document.Connectivities.FindItem<CavityAssignment>(o2o.ParentRelationId);
                IOneToOneRelation cavityO2O = relationCon.OneToOneRelations[cavity.Id];
                string slotId = cavityO2O.ParentRelationId;
                // The cavity's parent is tried first as a connector and then as an ultrasonic
                // part. A reference under anything else gives no entry.
                ConnectorAssignment connAssign = design.Document.PartAssignments.FindItem<ConnectorAssignment>(slotId);
                if (connAssign != null)
                {
                    ret.Add(new CircuitAdjustmentInfo(crf, connAssign));
                    continue;
                }


                UltraSonicAssignment part = design.Document.PartAssignments.FindItem<UltraSonicAssignment>(slotId);
                if (part != null)
                {
                    ret.Add(new CircuitAdjustmentInfo(crf, part));
                    continue;
                }
            }
            return ret;
        }
        #endregion

        static CircuitReference GetSpecialCircuitReference(string sharpCoreName, IEnumerable<CircuitReference> crs)
        {
            // The first reference whose circuit name matches exactly. Null when there is none.
            return crs.FirstOrDefault(cr => cr.CircuitName.Equals(sharpCoreName));
        }

        public static List<string> GetExceptTopologies(IHarnessDesign Design, Dictionary<string,SegmentContainCicuitInfo> SegmentsInfoDic)
        {
            List<string> ExceptTopologyList = new List<string>();

            return ExceptTopologyList;
        }
        public static bool IsExceptBom(IHarnessDesign Design, string ModelId, List<string> ExceptTopologyList)
        {
            IOneToOneRelation o2o = null;

            // A model with no relation is never excepted.
            if (Design.RelationContainer.OneToOneRelations.ContainsKey(ModelId))
            {
                o2o = Design.RelationContainer.OneToOneRelations[ModelId];
                if (ExceptTopologyList.Contains(o2o.ParentRelationId)) return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the list is not empty and every referenced segment is excepted.
        /// </summary>
        public static bool IsExceptBomFromOneMoreRelation(IHarnessDesign Design, IList<string> refSegments, List<string> ExceptTopologyList)
        {
            int count = refSegments.Count;
            int matchCount = 0;

            foreach (var segment in refSegments)
            {
                if (ExceptTopologyList.Contains(segment)) matchCount++;
            }

            // Example: 3 segments with 3 excepted gives true, and 2 excepted gives false.
            if (count == 0) return false;
            else if (count == matchCount) return true;
            return false;
        }

        /// <summary>
        /// Returns wire names whose option expression fails the part number. A part without options
        /// removes nothing.
        /// </summary>
        public static Dictionary<string, string> ExceptCircuitNamesOnPartNumber(Revision rev, PartList partNum)
        {
            Dictionary<string, string> retCircuits = new Dictionary<string, string>();
            if (rev == null) return retCircuits;
            if (partNum == null) return retCircuits;
            // With no option pairs every wire passes, so nothing is excepted.
            if (partNum.OptionFair.Count == 0) return retCircuits;
            var wires = rev.WireList;

 
            foreach (WireList wire in wires)
            {
                // Key and value are both the wire name. A name listed twice is tested once.
                if (retCircuits.ContainsKey(wire.WireName)) continue;
                if (!partNum.Pass(wire.OptionExpression, true)) retCircuits.Add(wire.WireName, wire.WireName);
            }

            return retCircuits;
        }


        /// <summary>
        /// Circuits default to group 0101. A circuit missing from the map gets a marker text
        /// instead.
        /// </summary>
        public static Dictionary<string, List<string>> GroupNoOnSegments(IHarnessDesign design,Dictionary<string, SegmentContainCicuitInfo> CircuitDic, Dictionary<string, CircuitReference> CircuitMap)
        {
            Dictionary<string, List<string>> SegmentSignalTypeDic = new Dictionary<string, List<string>>();

            foreach (string segmentId in CircuitDic.Keys)
            {
                // Segment ids are unique keys of CircuitDic, so each gets exactly one list.
                if (SegmentSignalTypeDic.ContainsKey(segmentId)) continue;
                SegmentSignalTypeDic.Add(segmentId, new List<string>());
                foreach (var circuit in CircuitDic[segmentId].Circuits)
                {
                    // The default group applies when the circuit is known but has no group number.
                    // Unknown circuits get the marker text.
                    string groupNo = "0101";

                    if (CircuitMap.ContainsKey(circuit.Key))
                    {
                        groupNo = "0101";
                        if (!String.IsNullOrEmpty(CircuitMap[circuit.Key].GroupNo))
                            groupNo = CircuitMap[circuit.Key].GroupNo;
                    }
                    else
                        groupNo = circuit.Key + "존재하지 않음";

                    // One entry is added per circuit on the segment, and repeated group numbers
                    // are kept.
                    SegmentSignalTypeDic[segmentId].Add(groupNo);
                }
            }
            return SegmentSignalTypeDic;
        }

        public static Dictionary<string, LibErrInfo> FindOmitCircuits(IHarnessDesign design, IList<WireList> wireList)
        {
            IList<CircuitReference> _CircuitList = design.Document.Connectivities.GetItems<CircuitReference>();
            Dictionary<string, LibErrInfo> _ErrList = new Dictionary<string, LibErrInfo>();
            LibErrInfo _AddError;
            foreach (WireList wire in wireList)
            {
                //sub추가 cat 외장인쇄
                if (wire.Sub && wire.Wiretype.Equals("Shield")) continue;

                // A linear scan of all circuit references for each wire, matched by exact name.
                bool isRegion = _CircuitList.Any(circuitModel => circuitModel.CircuitName.Equals(wire.WireName));

                if (!isRegion)
                {
                    _AddError = new LibErrInfo(LibType.WireList, wire.WireName, "도면에서 회로를 찾을 수 없습니다.", "");
                    _ErrList.Add(wire.WireName, _AddError);
                }
            }
            return _ErrList;
        }
        public static Dictionary<string, LibErrInfo> FindNotRegCircuits(IHarnessDesign design, IList<WireList> wireList)
        {
            IList<CircuitReference> _CircuitList = design.Document.Connectivities.GetItems<CircuitReference>();
            Dictionary<string, LibErrInfo> _ErrList = new Dictionary<string, LibErrInfo>();
            LibErrInfo _AddError;
            foreach (CircuitReference circuit in _CircuitList)
            {
                // Every circuit reference is checked. The ContainsKey below keeps one error per
                // name when a circuit has several references.
                bool isExist = wireList.Any(wire => wire.WireName.Equals(circuit.CircuitName));

                if (!isExist)
                {
                    //예시: 회로에서 #1, #2, #3 WIRE LIST: #1, #2 인 경우 #3존재 
                    if (_ErrList.ContainsKey(circuit.CircuitName)) continue;
                    _AddError = new LibErrInfo(LibType.WireList, circuit.CircuitName, "WireList에 등록되지 않은 회로입니다.", "");
                    _ErrList.Add(circuit.CircuitName, _AddError);
                }
            }
            return _ErrList;
        }

        public static Dictionary<string, Pair<Segment, List<TubeAssignment>>> GetSegmentPerBeforeCrimpingTubes(IHarnessDesign orgDesign, IHarnessDesign ptnDesign, Dictionary<string, string> rmvTubes)
        {
            IList<TubeAssignment> tas = orgDesign.Document.PartAssignments.GetItems<TubeAssignment>();
            Lemonade.Core.IRelationContainer rc = orgDesign.RelationContainer;
            var tbDic = new Dictionary<string, Pair<Segment, List<TubeAssignment>>>();

            foreach (TubeAssignment ta in tas)
            {
                // Tubes are skipped when removed, not marked as before clamping, without a
                // relation, or sitting on a segment absent from the part-numbered design.
                if (rmvTubes.ContainsKey(ta.Id))
                    continue;
                if (!ta.IsBeforeClampping) continue;
                if (!rc.OneToOneRelations.ContainsKey(ta.Id)) continue;//2nd Check
                IOneToOneRelation o2o = rc.OneToOneRelations[ta.Id];
                string segId = o2o.ParentRelationId;
                Segment seg = ptnDesign.Document.Topologies.FindItem<Segment>(segId);

                if (seg == null) continue;

                // The segment object comes from the part-numbered design. The tubes are listed in
                // design order.
                if (!tbDic.ContainsKey(segId)) tbDic.Add(segId, new Pair<Segment, List<TubeAssignment>>(seg, new List<TubeAssignment>()));
                tbDic[segId].SecondItem.Add(ta);
            }
            return tbDic;
        }

        public static Dictionary<string, List<Pair<string, Type>>> GetPerSlotAttachedParts(IHarnessDesign hd)
        {
            var ret = new Dictionary<string, List<Pair<string, Type>>>();
            Lemonade.Core.IRelationContainer rc = hd.RelationContainer;
            IList<EtcAssignment> etcs = hd.Document.PartAssignments.GetItems<EtcAssignment>();
            foreach (EtcAssignment etc in etcs)
            {
                // Etc parts are keyed by their relation parent. Parts without a relation or parent
                // are skipped.
                if (!rc.OneToOneRelations.ContainsKey(etc.Id)) continue;
                string slotId = rc.OneToOneRelations[etc.Id].ParentRelationId;
                if (string.IsNullOrEmpty(slotId)) continue;
                AddPartOnSlot(ret, slotId, etc.Id, ItemCategory.EtcAssignment);
            }
            IList<DefaultAssignment> dfts = hd.Document.PartAssignments.GetItems<DefaultAssignment>();
            foreach (DefaultAssignment dft in dfts)
            {
                // Default parts use their ParentId directly, without the empty check applied to
                // etc parts.
                AddPartOnSlot(ret, dft.ParentId, dft.Id, ItemCategory.DefaultAssignment);
            }
            return ret;
        }
        static void AddPartOnSlot(Dictionary<string, List<Pair<string, Type>>> perSlotParts, string slotId, string partId, ItemCategory catg)
        {
            if (!perSlotParts.ContainsKey(slotId)) perSlotParts.Add(slotId, new List<Pair<string, Type>>());
            // Each part is stored with the runtime type converted from its category.
            Type t = ItemCategoryConverter.ToType(catg);
            perSlotParts[slotId].Add(new Pair<string, Type>(partId, t));
        }
        /// <summary>
        /// Removes part-numbered items from a copied design. It also unlinks their contact
        /// references, associations and joint circuit names, then re-lays the labels.
        /// </summary>
        public static void CleanPartnumberDrawing(IHarnessDesign copyDesign, PartNumberDesingOutput pdo)
        {
            var rmvCircuitNames = new Dictionary<string, int>();
            Type hpt = ItemCategoryConverter.ToType(ItemCategory.CircuitReference);
            // Ids of circuit references removed by part numbering, keyed by reference id.
            Dictionary<string, string> cvtIdRmvStickCps = pdo.RmvIdsFromType(hpt);
            foreach (var cvtIdRmvStickCp in cvtIdRmvStickCps)
            {
                // Circuit names are gathered before anything is removed, because FindItem cannot
                // find a reference once it is gone.
                var cp = copyDesign.Document.Connectivities.FindItem<CircuitReference>(cvtIdRmvStickCp.Key);
                if (cp != null && !rmvCircuitNames.ContainsKey(cp.CircuitName)) rmvCircuitNames.Add(cp.CircuitName, 0);
            }
            foreach (KeyValuePair<string, Type> kvp in pdo.RemoveIds)
            {
                // Each removed id is tried in both the part-assignment and connectivity
                // containers, since the type alone does not say which one holds it.
                copyDesign.Document.PartAssignments.RemoveItem(kvp.Key, kvp.Value);
                copyDesign.Document.Connectivities.RemoveItem(kvp.Key, kvp.Value);
            }

            IList<ContactPoint> cps = copyDesign.Document.Connectivities.GetItems<ContactPoint>();
            foreach (ContactPoint cp in cps)
            {
                var rms = new List<string>();
                // Ids to drop are collected first, because removing from the list while
                // enumerating it would throw.
                foreach (string crId in cp.CircuitReferencesID)
                {
                    if (cvtIdRmvStickCps.ContainsKey(crId))
                        rms.Add(crId);
                }
                foreach (string crId in rms)
                {
                    cp.CircuitReferencesID.Remove(crId);
                }
            }
            IEnumerable<BaseItem> assigns = copyDesign.Document.PartAssignments.AllItems();
            foreach (BaseItem bi in assigns)
            {
                var pa = bi as PartAssignment;
                if (pa == null) continue;
                var rms = new List<string>();
                // Association keys are collected before removal for the same reason.
                foreach (string paId in pa.AssociatedPartAssignments.Keys)
                {
                    if (pdo.RemoveIds.ContainsKey(paId))
                        rms.Add(paId);
                }
                foreach (string paId in rms)
                {
                    pa.AssociatedPartAssignments.Remove(paId);
                }
            }
            IList<StripSplitJointAssignment> sjas = copyDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            foreach (StripSplitJointAssignment sja in sjas)
            {
                var rms = new List<string>();
                // Names of removed circuits are collected and then taken off each joint side.
                foreach (string cn in sja.LeftJointInfo.CircuitNames)
                {
                    if (rmvCircuitNames.ContainsKey(cn))
                        rms.Add(cn);
                }
                foreach (string rn in rms)
                {
                    sja.LeftJointInfo.CircuitNames.Remove(rn);
                }
                //circuitNames 가 이분트리로 구성되어있음으로 읽어드리는 중에 삭제할 수 없음.
                var rms2 = new List<string>();
                foreach (string cn in sja.RightJointInfo.CircuitNames)
                {
                    if (rmvCircuitNames.ContainsKey(cn))
                        rms2.Add(cn);
                }
                foreach (string rn in rms2)
                {
                    sja.RightJointInfo.CircuitNames.Remove(rn);
                }
            }
            // Labels are re-laid last, after every removal and unlink.
            ResetCircuitFigurePosition(copyDesign);
        }

        /// <summary>
        /// Re-stacks circuit labels below each cavity figure, moving each label's hanging figures
        /// by the same amount. Vertical spacing is 6.5 per row, and rows wrap after 7 with a
        /// horizontal step of 20.
        /// </summary>
        static void ResetCircuitFigurePosition(IHarnessDesign design)
        {
            ILayer layer = design.GetLayer(HarnessLayerType.Annotation);
            IDictionary<string, IOneToOneRelation> O2OMap = design.RelationContainer.OneToOneRelations;
            double letterH;
            double sum;
            var margin = 6.5;

            var parentHangOnMap = new Dictionary<string, List<string>>();
            // Maps each cavity to the ids of its circuit references. Cavities without circuits are
            // skipped.
            IList<CavityAssignment> cavityAssignments = design.Document.Connectivities.GetItems<CavityAssignment>();
            foreach (CavityAssignment cavity in cavityAssignments)
            {
                Dictionary<string, CircuitReference> circuitMap = design.GetCircuitModelMapByCavityModel(cavity);
                if (circuitMap == null || circuitMap.Count == 0) continue;
                parentHangOnMap.Add(cavity.Id, circuitMap.Keys.ToList()); 
            }

            foreach (var o2o in parentHangOnMap)
            {
                IFigure cFig = layer.FindFigure(o2o.Key);
                if (cFig == null) continue;

                var cRefCount = o2o.Value.Count();
                switch (cRefCount)
                {
                    case 1:
                        letterH = cFig.FitBox.Top - margin - margin;
                        break;
                    case 2:
                        letterH = cFig.FitBox.Top - margin - (margin / 2);
                        break;
                    default:
                        letterH = cFig.FitBox.Top - margin;
                        break;
                }

                // Labels are anchored just inside the cavity figure's left edge, at its top.
                var prntPt = new PointD(cFig.FitBox.Left + 0.5, cFig.FitBox.Top);
                var circuitCount = 0;
                foreach (var cRefId in o2o.Value)
                {
                    IFigure figure = layer.FindFigure(cRefId);
                    if (figure == null) continue;

                    // The label's left edge and vertical centre are moved onto the target point.
                    var chPt = new PointD(figure.FitBox.Left, figure.FitBox.CenterY);

                    circuitCount++;
                    sum = 0;
                    // Integer division comes first. Example: the 9th circuit gives cnt 1 and row
                    // 2, with an offset of 28.
                    double cnt = Convert.ToDouble(circuitCount / 7);
                    cnt = Math.Truncate(cnt);

                    if (cnt > 0)
                    {
                        int r = circuitCount % 7;
                        circuitCount = r == 0 ? 7 : r;
                        sum = r == 0 ? 20 * (cnt - 1) + 8 : 20 * cnt + 8;
                    }

                    // Example for a cavity with three labels: the third lands 2.0 + 6.5 * 2 = 15
                    // below the cavity top.
                    var delta = new Vector2D();
                    if (cRefCount == 1) delta = new Vector2D(prntPt.X - chPt.X + sum, prntPt.Y - (chPt.Y + 2.0 + margin));
                    else if (cRefCount == 2) delta = new Vector2D(prntPt.X - chPt.X + sum, prntPt.Y - (chPt.Y + 2.0 + (margin / 2) + margin * (circuitCount - 1)));
                    else delta = new Vector2D(prntPt.X - chPt.X + sum, prntPt.Y - (chPt.Y + 2.0 + margin * (circuitCount - 1)));
                    figure.Move(delta);
                    // Every relation is scanned for figures hanging on this reference, and they
                    // move by the same delta.
                    foreach (KeyValuePair<string, IOneToOneRelation> item in O2OMap)
                    {
                        if (item.Value.ParentRelationId.Equals(cRefId))
                        {
                            IFigure cFig2 = layer.FindFigure(item.Key);
                            if (cFig2 != null) cFig2.Move(delta);
                        }
                    }   
                }
            }
        }
        /// <summary>
        /// Fills joint symbol columns and sub-record link fields. Symbols are padded to a fixed
        /// width, and the joint counts fall back to 1.
        /// </summary>
        public static void CreateASC_G(ref List<WireSubRecordDX> _SubDatas)
        {
            // Reused for every record and overwritten before each use.
            string[] _ASC_G = new string[7];
            // Each entry pairs one symbol character with the text after '/'. That text is appended
            // whenever the symbol appears.
            string[] _ArrowSym = new string[16]
            {
                "◁/41655 ",
                "◀/41656 ",
                "▷/41657 ",
                "▶/41658 ",
                "━/42668 ",
                "┃/42669 ",
                "┏/42670 ",
                "┓/42671 ",
                "┛/42672 ",
                "┗/42673 ",
                "┣/42674 ",
                "┳/42675 ",
                "┫/42676 ",
                "┻/42677 ",
                "╋/42678 ",
                " /32 "
            };

            foreach (WireSubRecordDX wire in _SubDatas)
            {
                // The link text is cut to its first 20 characters.
                wire.lnk_ind2 = wire.lnk_ind2.Length > 20 ? wire.lnk_ind2.Substring(0, 20) : wire.lnk_ind2;
                // Each symbol is padded to a total width of 7, and a longer symbol is kept as it is.
                _ASC_G[0] = (wire.j_sym1 ?? "").PadRight(7, ' ');
                _ASC_G[1] = (wire.j_sym2 ?? "").PadRight(7, ' ');
                _ASC_G[2] = (wire.j_sym3 ?? "").PadRight(7, ' ');
                _ASC_G[3] = (wire.j_sym4 ?? "").PadRight(7, ' ');
                _ASC_G[4] = (wire.j_sym5 ?? "").PadRight(7, ' ');
                _ASC_G[5] = (wire.j_sym6 ?? "").PadRight(7, ' ');
                _ASC_G[6] = (wire.j_sym7 ?? "").PadRight(7, ' ');
                // The padded symbols are written back, so the record always leaves with width-7
                // symbol fields.
                wire.j_sym1 = _ASC_G[0];
                wire.j_sym2 = _ASC_G[1];
                wire.j_sym3 = _ASC_G[2];
                wire.j_sym4 = _ASC_G[3];
                wire.j_sym5 = _ASC_G[4];
                wire.j_sym6 = _ASC_G[5];
                wire.j_sym7 = _ASC_G[6];

                // Defaults for records without joint symbols: no symbol codes and fixed
                // placeholder sub numbers.
                string ascTmp = "";
                string tw_l = "00000";
                string tw_r = "00000";

                // After padding, all-blank symbols fail this test, so such records skip the code
                // and joint-count work.
                if (!string.IsNullOrWhiteSpace(_ASC_G[0] + _ASC_G[1] + _ASC_G[2] + _ASC_G[3] + _ASC_G[4] + _ASC_G[5] + _ASC_G[6]))
                {
                    foreach (string str in _ASC_G.Where(str=>str!=null))
                    {
                        foreach (char sch in str.ToArray())
                        {
                            // Padding spaces match the table's space entry as well, so each pad
                            // space also appends that entry's text. Characters without an entry
                            // add nothing.
                            ascTmp = _ArrowSym
                                .Where(sym => sym.Split('/')[0] == sch.ToString())
                                .Aggregate(ascTmp, (current, sym) => current + sym.Split('/')[1]);
                        }
                    }
                    //tw_l
                    if (wire.sl != 0)
                    {
                        // tw_l starts as the first record whose sl or sr equals this number, the
                        // record itself included. Any record with an m field equal to it then
                        // overrides it, and the last such record wins.
                        int tNum = wire.sl;
                        string tw_j = "";
                        wire.fjcd = "S";
                        foreach (WireSubRecordDX w in _SubDatas)
                        {
                            // Wrapping values in '|' makes the match exact on whole numbers, so 1
                            // does not match 12.
                            if (("|" + w.sl + "|" + w.sr + "|").Contains("|" + tNum + "|"))
                            {
                                if (tw_j == "") tw_j = w.subno;
                                wire.ftcnt = wire.ftcnt + 1;
                            }
                            if (("|" + w.m1 + "|" + w.m2 + "|" + w.m3 + "|" + w.m4 + "|").Contains("|" + tNum + "|"))
                            {
                                if (w.m1 == tNum) { wire.fjcd = "M1"; wire.fjdim = w.mdim1.ToString(); }
                                if (w.m2 == tNum) { wire.fjcd = "M2"; wire.fjdim = w.mdim2.ToString(); }
                                if (w.m3 == tNum) { wire.fjcd = "M3"; wire.fjdim = w.mdim3.ToString(); }
                                if (w.m4 == tNum) { wire.fjcd = "M4"; wire.fjdim = w.mdim4.ToString(); }
                                // The M code and dimension come from the last matching m field,
                                // and every match also raises ftcnt.
                                tw_j = w.subno;
                                wire.ftcnt = wire.ftcnt + 1;
                            }
                        }
                        tw_l = tw_j;
                       
                    }
                    else if (wire.tl != 0)
                    {
                        // Used only when sl is 0. Matches records whose tl or tr equals tl and
                        // marks the end T.
                        int tNum = wire.tl;
                        string tw_j = "";
                        foreach (WireSubRecordDX wsx in _SubDatas.Where(wsx => ("|" + wsx.tl + "|" + wsx.tr + "|").Contains("|" + tNum + "|")))
                        {
                            if (tw_j == "") tw_j = wsx.subno;
                            wire.ftcnt = wire.ftcnt + 1;
                        }
                        tw_l = tw_j;
                        wire.fjcd = "T";
                    }
                    //tw_r
                    if (wire.sr != 0)
                    {
                        // Mirrors the left-end logic for the right end, filling tjcd, tjdim, ttcnt
                        // and tw_r.
                        int tNum = wire.sr;
                        string tw_j = "";
                        wire.tjcd = "S";
                        foreach (WireSubRecordDX w in _SubDatas)
                        {
                            if (("|" + w.sl + "|" + w.sr + "|").Contains("|" + tNum + "|"))
                            {
                                if (tw_j == "") tw_j = w.subno;
                                wire.ttcnt = wire.ttcnt + 1;
                            }
                            if (("|" + w.m1 + "|" + w.m2 + "|" + w.m3 + "|" + w.m4 + "|").Contains("|" + tNum + "|"))
                            {
                                if (w.m1 == tNum) { wire.tjcd = "M1"; wire.tjdim = w.mdim1.ToString(); }
                                if (w.m2 == tNum) { wire.tjcd = "M2"; wire.tjdim = w.mdim2.ToString(); }
                                if (w.m3 == tNum) { wire.tjcd = "M3"; wire.tjdim = w.mdim3.ToString(); }
                                if (w.m4 == tNum) { wire.tjcd = "M4"; wire.tjdim = w.mdim4.ToString(); }
                                tw_j = w.subno;
                                wire.ttcnt = wire.ttcnt + 1;
                            }
                        }
                        tw_r = tw_j;
                        
                    }
                    else if (wire.tr != 0)
                    {
                        int tNum = wire.tr;
                        string tw_j = "";
                        foreach (WireSubRecordDX wsx in _SubDatas.Where(wsx => ("|" + wsx.tl + "|" + wsx.tr + "|").Contains("|" + tNum + "|")))
                        {
                            if (tw_j == "") tw_j = wsx.subno;
                            wire.ttcnt = wire.ttcnt + 1;
                        }
                        tw_r = tw_j;
                        wire.tjcd = "T";
                    }
                }
                // Counts add to whatever ftcnt and ttcnt the record held, and they are raised to
                // at least 1.
                if (wire.ftcnt == 0) wire.ftcnt = 1;
                if (wire.ttcnt == 0) wire.ttcnt = 1;
                wire.asc_g = ascTmp;
                wire.tw_l = tw_l;
                wire.tw_r = tw_r;

                string _TS = "";
                // Only Z records get a twist side. All others end with an empty ts.
                if (wire.rf1 == "Z")
                {
                    int prevDx = 0;
                    int prevDy = 0;
                    string prevLoc = "";
                    string prevRoc = "";
                    int twdx = 0;
                    int twdy = 0;
                    string loc = "";
                    string roc = "";
                    // Keeps the last two records that share this twist id, then compares how far
                    // they differ in tw_in and fw_in to choose the side.
                    foreach (WireSubRecordDX wsx in _SubDatas.Where(wsx => wsx.tw == wire.tw))
                    {
                        twdx = prevDx; twdy = prevDy; loc = prevLoc; roc = prevRoc;

                        prevDx = wsx.tw_in;
                        prevDy = wsx.fw_in;
                        prevLoc = wsx.l_c_loc;
                        prevRoc = wsx.r_c_loc;
                    }

                    // Example: tw_in 10 then 14 and fw_in 5 then 20 give dx 4 and dy 15, so the
                    // side is L before the location checks.
                    int dx = prevDx >= twdx ? prevDx - twdx : twdx - prevDx;
                    int dy = prevDy >= twdy ? prevDy - twdy : twdy - prevDy;

                    _TS = dy >= dx ? "L" : "R";
                    // A change in left location forces R, and a change in right location forces L.
                    // The right check runs last and wins.
                    if (loc != prevLoc) _TS = "R";
                    if (roc != prevRoc) _TS = "L";
                }
                wire.ts = _TS;
            }
        }

        /// <summary>
        /// Sub wires are excluded unless their pair contains a wire whose name carries the Sth
        /// marker.
        /// </summary>
        internal static List<string> GetExceptWireNames(IEnumerable<WireList> wireList)
        {
            var ret = new List<string>();
            var hvPairList = new List<string>();
            // Pair ids of every wire whose name contains the Sth marker.
            foreach (var wire in wireList.Where(w=>w.WireName.Contains(HarnessAppSettings.SthChar)))
            {
                hvPairList.Add(wire.PairId);
            }
            // Sub wires sharing one of those pair ids stay out of the result.
            foreach (var wire in wireList.Where(w => w.Sub && !hvPairList.Contains(w.PairId)))
            {
                ret.Add(wire.WireName);
            }
            return ret;
        }

        /// <summary>
        /// Builds a deduplicated terminal bill keyed by terminal, wire-size signature and seal or
        /// insulation material. Each option case of each multi-wire cavity is evaluated separately.
        /// </summary>
        public static Dictionary<string, CompressBom> GetCompressDic(IHarnessDesign m_design, BomReferenceInfo bri)
        {
            var CompressDic = new Dictionary<string, CompressBom>();
            var wireDic = new Dictionary<string, WireList>();
            // The revision comes from the design's parent revision id. It supplies the wire list,
            // the part lists and the manufacturing revision.
            Revision rev = HarnessProjectHelper.GetRevisionByRevisionId(m_design.ParentRevisionId);
            List<string> optlist = Helper.OptHelper.GetExclusiveOptList(rev.PartList);
            // The first record per wire name is kept.
            foreach (WireList wireL in rev.WireList) if (!wireDic.ContainsKey(wireL.WireName)) wireDic.Add(wireL.WireName, wireL);
            // Any open wait form is closed before a new one is shown, so only one progress form is
            // up.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Bill Of Material");
            SplashScreenManager.Default.SetWaitFormDescription("Analysis of crimp conditions");
            IList<ConnectorAssignment> connectorAssignments = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            int jj = 0;
            foreach (ConnectorAssignment connAssign in connectorAssignments)
            {

                jj++;
                SplashScreenManager.Default.SetWaitFormDescription("Analysis of crimp conditions" + "["+jj.ToString()+"/"+ connectorAssignments.Count().ToString() + "]");
                Dictionary<string, CavityAssignment> cvtMap = m_design.GetCavityModelMapByConnectorModel(connAssign);

                foreach (CavityAssignment cvt in cvtMap.Values)
                {

                    Dictionary<string, CircuitReference> crMap = m_design.GetCircuitModelMapByCavityModel(cvt);

                    if (crMap.Count == 0) continue;
                    // A single-wire cavity skips the option filter, so its wire counts in every
                    // case.
                    bool singleWire = crMap.Count == 1;
                    var optionExps = new List<string>();

                    // Option expressions of all circuits in the cavity define the option cases
                    // checked below.
                    foreach (CircuitReference crf in crMap.Values) optionExps.Add(crf.OptionExpression.Content);
                    MongoDB.Bson.BsonDocument cvtInfo = PartLibHelper.Cavity(connAssign.InternalNumber, "", cvt.Name);
                    // Cavities the part library cannot resolve are skipped.
                    if (cvtInfo == null) continue;
                    string cvtId = PartGetter.Id(cvtInfo);
                    string waterProof = CavityGetter.WaterproofTypeCode(cvtInfo);
                    // Wire signatures already handled in this cavity, so option cases that select
                    // the same wires are processed once.
                    var temInfo = new List<string>();

                    var ptCases = new PartListOfCases(optionExps, optlist);
                    // When the option case depth is over 11, the revision's part lists are used
                    // instead of enumerating combinations.
                    var ptCasesPack = ptCases._depth > 11 ? new List<PartList>(rev.PartList) : ptCases.getCases();

                    foreach (PartList pt in ptCasesPack)
                    {
                        var wirePs = new List<WireProp>();
                        string plateMtr = "";
                        string strSq = "";
                        double sumSqr = 0;
                        string wireMt = "";
                        string manuPN = "";
                        var tmpTermnl = new List<string>();
                        var readyToTmpTermnl_wData = new WireList();
                        string newTermnl = "";
                        string newTermnl_insMt = "";
                        string optionExp = "";

                        foreach (CircuitReference crf in crMap.Values)
                        {
                            if (!wireDic.ContainsKey(crf.CircuitName)) continue;
                            // In a multi-wire cavity only wires whose option passes this case
                            // count.
                            if (!singleWire && !pt.Pass(crf.OptionExpression.Content, true)) continue;
                            var wProp = new WireProp(wireDic[crf.CircuitName]);
                            wirePs.Add(wProp);
                            // The last non-empty plate material among the wires is kept, and strSq
                            // holds the material of the last wire.
                            if (!string.IsNullOrEmpty(crf.PlateMaterial)) plateMtr = crf.PlateMaterial;
                            strSq = wProp.Material;
                            sumSqr += wProp.CSA;
                            // Example: options A and B+C join as A*(B+C). Options containing * or
                            // + are wrapped in brackets.
                            if(!string.IsNullOrEmpty(optionExp)&&!string.IsNullOrEmpty(wProp.option)) optionExp = optionExp + "*";
                            optionExp = optionExp + (wProp.option.Contains("*") || wProp.option.Contains("+") ? "(" + wProp.option + ")" : wProp.option);
                            wireMt = getAbbrevationCode(wProp, bri);
                            // The size code is CSA * 100 padded to 4 characters. Example: 0.5 mm²
                            // gives 0050 plus the material code.
                            string csa = (wProp.CSA * 100).ToString().PadLeft(4, '0') + wireMt + "+";
                            tmpTermnl.Add(csa);
                            readyToTmpTermnl_wData = wireDic[crf.CircuitName];
                            // The insulation marker is set when any wire's reference lists that
                            // material.
                            if (crf.Materials.Contains("ZRESI-2RJTP")) newTermnl_insMt = "ZRESI-2RJTP";
                        }

                        // A case that selects no wire adds nothing.
                        if (wirePs.Count() == 0) continue;
                        // The pieces are sorted before being joined, so the same wires in any
                        // order give one key.
                        string compTmplnl = tmpTermnl.OrderBy(s => s).Aggregate("", (current, wsq) => current + wsq);
                        if (temInfo.Contains(compTmplnl)) continue;
                        temInfo.Add(compTmplnl);
                        // The cavity's material type overrides the wires' plate material, and the
                        // connector's plate material overrides both.
                        if (!String.IsNullOrEmpty(((BaseItem)cvt).MaterialType)) plateMtr = ((BaseItem)cvt).MaterialType;
                        string plateMtrUse = !string.IsNullOrEmpty(connAssign.PlateMaterial) ? connAssign.PlateMaterial : plateMtr;
                        // Several wires use the multi-bind lookup. One wire uses the
                        // single-terminal lookup by CSA sum and material.
                        MongoDB.Bson.BsonDocument tInfo = wirePs.Count > 1 ? PartLibHelper.GetMultibindTerminal(cvtId, wirePs, plateMtrUse, out manuPN) : PartLibHelper.GetTerminal(cvtId, sumSqr, plateMtrUse, strSq, out manuPN);
                        if (tInfo == null) continue;
                        // A terminal whose manufacturer part number is filled in is left out of
                        // this bill.
                        if (!string.IsNullOrEmpty(manuPN)) continue;

                        // The terminal number used in the key and in the bill.
                        newTermnl = PartGetter.InternalNumber(tInfo);

                        if (waterProof.Equals("W"))
                        {
                            // Waterproof cavities allow one wire only and need a seal lookup to
                            // succeed.
                            if (wirePs.Count > 1) continue;//다실링에 병렬다선 없음.
                            PartReturnVal ss = PartLibHelper.GetSealInternalNumber(cvtInfo, readyToTmpTermnl_wData);
                            // A failed seal lookup drops this case.
                            if (ss.ErrorCode.Equals("?WSEAL")) continue;
                            newTermnl_insMt = ss.InternalNumber;
                        }

                        // The key joins terminal, wire signature and insulation material. Repeats
                        // anywhere in the design are listed once.
                        string ObjKey = newTermnl + compTmplnl + newTermnl_insMt;
                        if (CompressDic.ContainsKey(ObjKey)) continue;

                        string partNumber = "";
                        string mfgPartNumber = "";
                        // The first part list matching the options that already has a created BOM
                        // is preferred. Otherwise the last matching one is used.
                        foreach (PartList ptList in rev.PartList)
                        {
                            if (ptList.Pass(optionExp, true))
                            {
                                mfgPartNumber = ptList.PartNumber + "-" + rev.ManufacturingRevision;
                                if (rev.CreatedBomList.Contains(ptList.PartNumber))
                                {
                                    partNumber = ptList.PartNumber + "-" + rev.ManufacturingRevision;
                                    break;
                                }
                            }
                        }
                        if (string.IsNullOrEmpty(partNumber)) partNumber = mfgPartNumber;

                        string connectorId = connAssign.InternalNumber;
                        // The connector number is cut before its first '['. Example: "ABC[2]"
                        // gives "ABC", and a '[' at index 0 keeps the whole text.
                        int index = connAssign.InternalNumber.IndexOf("[");
                        if (index >0) connectorId = connAssign.InternalNumber.Substring(0, index);
                        CompressDic.Add(ObjKey, new CompressBom {Terminal = newTermnl, WireInfo = compTmplnl, Sqaure = sumSqr.ToString("#0.#0").PadRight(4, '0'), InsMaterial = newTermnl_insMt, PartNumber = partNumber, Circuit = readyToTmpTermnl_wData.WireName,Connector = connectorId });


                    }
                }

            }
            // Joint pass: each cavity with exactly one circuit whose name contains '%' is listed
            // from its circuit's own terminals, under the fixed connector name HEV_JOINT.
            IList<StripSplitJointAssignment> ssjas = m_design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            // Joint pass over every strip split joint, using only its first slot.
            foreach (StripSplitJointAssignment sja in ssjas)
            {

                SlotAssignment sAssign = m_design.Document.Connectivities.FindItem<SlotAssignment>(sja.SlotAssignments[0]);
                foreach (string cvtID in sAssign.CavityAssignments)
                {
                    CavityAssignment cvt = m_design.Document.Connectivities.FindItem<CavityAssignment>(cvtID);
                    Dictionary<string, CircuitReference> crMap = m_design.GetCircuitModelMapByCavityModel(cvt);
                    // Only cavities holding exactly one circuit are listed.
                    if (crMap.Count != 1) continue;
                    List<WireProp> wirePs = new List<WireProp>();
                    string plateMtr = "";
                    string strSq = "";
                    double sumSqr = 0;
                    string wireMt = "";
                    var tmpTermnl = new List<string>();
                    var readyToTmpTermnl_wData = new WireList();
                    CircuitReference crf = crMap.First().Value;
                    if (!crf.CircuitName.Contains("%")) continue;
                    if (!wireDic.ContainsKey(crf.CircuitName)) continue;
                    var wProp = new WireProp(wireDic[crf.CircuitName]);
                    wirePs.Add(wProp);
                    if (!string.IsNullOrEmpty(crf.PlateMaterial)) plateMtr = crf.PlateMaterial;
                    strSq = wProp.Material;
                    sumSqr += wProp.CSA;
                    wireMt = getAbbrevationCode(wProp, bri);
                    string csa = (wProp.CSA * 100).ToString().PadLeft(4, '0') + wireMt + "+";
                    string terminal = "";
                    // Terminals are joined with '+', in the reference's own order.
                    for (int i = 0; i < crf.Terminals.Count(); i++)
                    {
                        if (i > 0) terminal += "+";
                        terminal += crf.Terminals[i];
                    }
                    if (string.IsNullOrEmpty(terminal)) continue;
                    // This key has no insulation part, so it never collides with a connector key
                    // that has one.
                    string ObjKey = terminal + csa;
                    if (CompressDic.ContainsKey(ObjKey)) continue;
                    string partNumber = "";
                    string mfgPartNumber = "";
                    // Part numbers are found by the wire's own option, with the same created-BOM
                    // preference as the connector pass.
                    foreach (PartList ptList in rev.PartList)
                    {
                        if (ptList.Pass(wProp.option, true))
                        {
                            mfgPartNumber = ptList.PartNumber + "-" + rev.ManufacturingRevision;
                            if (rev.CreatedBomList.Contains(ptList.PartNumber))
                            {
                                partNumber = ptList.PartNumber + "-" + rev.ManufacturingRevision;
                                break;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(partNumber)) partNumber = mfgPartNumber;
                    CompressDic.Add(ObjKey, new CompressBom() { Terminal = terminal, WireInfo = csa, Sqaure = sumSqr.ToString("#0.#0").PadRight(4, '0'), InsMaterial = "", PartNumber = partNumber, Circuit = crf.CircuitName, Connector = "HEV_JOINT" });

                }
            }
            // Closes the wait form shown at the start.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            return CompressDic;
        }

        /// <summary>
        /// Lookup order is special-wire part, then general material plus CSA, then special by
        /// internal number or material, and "??" when none is found.
        /// </summary>
        static string getAbbrevationCode(WireProp wireP, BomReferenceInfo bri)
        {
            if (HarnessAppSettings.isSpecialWire(wireP.WireName) && bri.SpecialwirePartDic.ContainsKey(wireP.internalNumber))
                return bri.SpecialwirePartDic[wireP.internalNumber].Abbrevation;

            // The key is material text followed by the CSA number. Example: material X with CSA
            // 0.5 looks up X0.5.
            if (bri.GeneralwirePartDic.ContainsKey(wireP.Material + wireP.CSA))
                return bri.GeneralwirePartDic[wireP.Material + wireP.CSA].Abbrevation;

            if (bri.SpecialwirePartDic.ContainsKey(wireP.internalNumber)) return bri.SpecialwirePartDic[wireP.internalNumber].Abbrevation;
            if (bri.SpecialwirePartDic.ContainsKey(wireP.Material)) return bri.SpecialwirePartDic[wireP.Material].Abbrevation;
            return "??";
        }

        /// <summary>
        /// Deletes the record for each part number from each manufacturing pool. A missing record
        /// throws inside its own try and is skipped, so one missing pool does not stop the others.
        /// </summary>
        public static void MFGdataDelete(IList<string> delPartnumList, string revId)
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("BOM DB 정리");
            SplashScreenManager.Default.SetWaitFormDescription("BOM DB 읽는 중...");
            // The revision is loaded only to read its manufacturing revision for the record key.
            Revision rev = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(revId);
            var bomMr = new MongoRepository.MongoRepository<MFGBomDataPool>(HarnessAppSettings.BomManagerAddress);
            var subMr = new MongoRepository.MongoRepository<MFGSubDataPool>(HarnessAppSettings.BomManagerAddress);
            var cstMr = new MongoRepository.MongoRepository<MFGCstDataPool>(HarnessAppSettings.BomManagerAddress);
            var cst2Mr = new MongoRepository.MongoRepository<MFGCst2DataPool>(HarnessAppSettings.BomManagerAddress);
            var mhMr = new MongoRepository.MongoRepository<MFGMhDataPool>(HarnessAppSettings.BomManagerAddress);
            var cirMr = new MongoRepository.MongoRepository<MFGCirDataPool>(HarnessAppSettings.BomManagerAddress);
            var heatTubeMr = new MongoRepository.MongoRepository<MFGHeatTubeDataPool>(HarnessAppSettings.BomManagerAddress);
            int total = delPartnumList.Count();
            int ij = 1;
            foreach (string partnumber in delPartnumList)
            {
                SplashScreenManager.Default.SetWaitFormDescription("[" + ij.ToString() + "/" + total.ToString() + "] " + partnumber + " 삭제 중...");
                ij++;
                // Records are stored under part number plus "-" plus manufacturing revision.
                string manufacturePN = partnumber + "-" + rev.ManufacturingRevision;
                try
                {
                    // The query is filtered to this revision, and the first match is deleted. No
                    // match leaves bData null, and the failing Delete is caught.
                    MFGBomDataPool bData = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", manufacturePN)).Find(m => m.RevisionId == revId);
                    bomMr.Delete(bData.Id);
                }
                catch { }
                try
                {
                    MFGSubDataPool bData = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", manufacturePN)).Find(m => m.RevisionId == revId);
                    subMr.Delete(bData.Id);
                }
                catch { }
                try
                {
                    MFGCstDataPool bData = HarnessAppSettings.BomManagerDB.FindQuery<MFGCstDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", manufacturePN)).Find(m => m.RevisionId == revId);
                    cstMr.Delete(bData.Id);
                }
                catch { }
                try
                {
                    MFGCst2DataPool bData = HarnessAppSettings.BomManagerDB.FindQuery<MFGCst2DataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", manufacturePN)).Find(m => m.RevisionId == revId);
                    cst2Mr.Delete(bData.Id);
                }
                catch { }
                try
                {
                    MFGMhDataPool bData = HarnessAppSettings.BomManagerDB.FindQuery<MFGMhDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", manufacturePN)).
                        Find(m => m.RevisionId == revId);
                    mhMr.Delete(bData.Id);
                }
                catch { }

                try
                {
                    MFGCirDataPool bData = HarnessAppSettings.BomManagerDB.FindQuery<MFGCirDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", manufacturePN)).Find(m => m.RevisionId == revId);
                    cirMr.Delete(bData.Id);
                }
                catch { }

                try
                {
                    MFGHeatTubeDataPool bData = HarnessAppSettings.BomManagerDB.FindQuery<MFGHeatTubeDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber", manufacturePN)).Find(m => m.RevisionId == revId);
                    heatTubeMr.Delete(bData.Id);
                }
                catch { }
            }

            // Closes the wait form after every part number has been tried.
            SplashScreenManager.CloseForm();
        }
        /// <summary>
        /// Keeps shield wires whose base core is Ethernet. The base core is assumed to exist in the
        /// list.
        /// </summary>
        public static Dictionary<string, WireList> GetEthernetSharpMap(IList<WireList> wirelist)
        {
            var retWireMap = new Dictionary<string, WireList>();

            foreach (WireList wire in wirelist.Where(w => w.WireName.Contains(HarnessAppSettings.SldChar)))
            {
                // The core name is the shield name with the marker removed. The core's type
                // decides whether the shield is kept.
                string coreName = wire.WireName.Replace(HarnessAppSettings.SldChar, "");
                WireList coreWire = wirelist.FirstOrDefault(w => w.WireName == coreName);
                if (coreWire.Wiretype != "Ethernet") continue;
                // A copy of each record is stored, keyed by wire name.
                retWireMap.Add(wire.WireName, new WireList(wire));
            }
            return retWireMap;
        }
        public static Dictionary<string, WireList> GetSubwireMap(IList<WireList> wirelist)
        {
            var retWireMap = new Dictionary<string, WireList>();
            foreach (WireList wire in wirelist.Where(w => w.Sub))
            {
                // Sub wires are copied into a map keyed by wire name.
                retWireMap.Add(wire.WireName, new WireList(wire));
            }
            return retWireMap;
        }

        public static Dictionary<string, List<TwistFomula>> GetTwistFomula()
        {
            var twistFomulaMap = new Dictionary<string, List<TwistFomula>>();
            // All formulas are grouped by material code, and the database order is kept within
            // each group.
            IList<TwistFomula> dts = HarnessAppSettings.BomManagerDB.Items<TwistFomula>();
            foreach (TwistFomula ft in dts)
            {
                if (!twistFomulaMap.ContainsKey(ft.MaterialCode)) 
                {
                    twistFomulaMap.Add(ft.MaterialCode, new List<TwistFomula>());
                }
                twistFomulaMap[ft.MaterialCode].Add(ft);
            }
            return twistFomulaMap;
        }
    }
}
