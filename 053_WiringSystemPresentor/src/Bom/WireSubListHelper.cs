/*
 * Builds and adjusts the circuit union nodes that feed a wire sub-list bill of materials; each
 * node carries a wire record and a left and right contact info. Static helpers add cloned sharp
 * and percent cores beside shield cores, realign hybrid cores, route each node over the output
 * design and store its lengths, and then fix split distances, sort order and contact orientation.
 * Later passes pick joint terminals, multi-bind terminals and shrink tubes for contacts, and
 * collect joint position errors. All state lives in the dictionaries and nodes passed in, mostly
 * keyed by circuit name. Fields such as HolPath and Path, which SetCircuitRouteInfo writes, are
 * read by later methods.
 */
using Lemonade;
// using Lemonade.CadControl; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using MongoDB.Bson;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.Routing; (no file declares this namespace)
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Topology.Sketch; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.SheetOption; (no file declares this namespace)

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Has no fields of its own. Each member is static, and its results go into its return value or
    /// into the dictionaries and nodes passed to it.
    /// </summary>
    public class WireSubListHelper
    {
        /// <summary>
        /// 쉴드코어가 Cut-off 될 경우 원래 코어 이름들의 UnionNode를 생성해 줌
        /// sharpCore(일본 특수 회로 규격)가 적용되었을떄에는 sharpCore는 sharpName으로 percent는 percentName으로 바꾸어 복제
        /// </summary>
        public static void AddSpecialCore(
            Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, WireList> wireRecordMap,
            Dictionary<string, List<string>> wireNameToCircuitRefIdsMap,
            WireReferenceInfo wri)
        {
            // For each shield name that also has a node in cunMap, looks up its sharp and percent
            // core names. When such a name has circuit references, adds a new node that copies the
            // shield node's left and right contact infos and takes its record from wireRecordMap.
            // New nodes go straight into cunMap, so Dictionary.Add throws if a node of that name
            // is already there. The loop walks wri.Shields, not cunMap, so adding during it is
            // allowed.
            foreach (var shieldName in wri.Shields.Keys)
            {
                if (!cunMap.ContainsKey(shieldName)) continue;

                CircuitUnionNode oldCun = cunMap[shieldName];

                // The lookup key is the shield node's CircuitName. wireNameToCircuitRefIdsMap
                // serves only as a presence test; its lists are not read.
                var sharpSpecialWireName = wri.ShieldMainCoreNameToSharpCoreNameMap[oldCun.CircuitName];
                if (wireNameToCircuitRefIdsMap.ContainsKey(sharpSpecialWireName))
                {
                    // new ContactInfo(...) gives the clone its own contact objects built from the
                    // shield node's, rather than sharing the same instances. Later edits to the
                    // clone's ends, such as flips or terminal assignment, therefore go to those
                    // new objects.
                    CircuitUnionNode sharpCun = new CircuitUnionNode(sharpSpecialWireName, new ContactInfo(oldCun.L), new ContactInfo(oldCun.R));
                    sharpCun.Data = wireRecordMap[sharpSpecialWireName];
                    cunMap.Add(sharpCun.CircuitName, sharpCun);
                }

                var percentSpecialWireName = wri.MainCoreNameToPercentCoreNameMap[oldCun.CircuitName];
                if (wireNameToCircuitRefIdsMap.ContainsKey(percentSpecialWireName))
                {
                    CircuitUnionNode percentCun = new CircuitUnionNode(percentSpecialWireName, new ContactInfo(oldCun.L), new ContactInfo(oldCun.R));
                    percentCun.Data = wireRecordMap[percentSpecialWireName];
                    cunMap.Add(percentCun.CircuitName, percentCun);
                }


            }
        }

        /// <summary>
        /// Does the same lookup as AddSpecialCore, but keyed by the loop's shield name. The sharp
        /// and percent clones go into a new dictionary that is returned, and cunMap is left
        /// unchanged. An empty result means no shield in cunMap had a sharp or percent core with
        /// circuit references.
        /// </summary>
        public static Dictionary<string, CircuitUnionNode> AddedSpecialCores(
            Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, WireList> wireRecordMap,
            Dictionary<string, List<string>> wireNameToCircuitRefIdsMap,
            WireReferenceInfo wri)
        {
            Dictionary<string, CircuitUnionNode> sharpCunMap = new Dictionary<string, CircuitUnionNode>();
            foreach (var shieldName in wri.Shields.Keys)
            {
                if (!cunMap.ContainsKey(shieldName)) continue;

                CircuitUnionNode oldCun = cunMap[shieldName];

                var sharpSpecialWireName = wri.ShieldMainCoreNameToSharpCoreNameMap[shieldName];
                if (wireNameToCircuitRefIdsMap.ContainsKey(sharpSpecialWireName))
                {
                    CircuitUnionNode sharpCun = new CircuitUnionNode(sharpSpecialWireName, new ContactInfo(oldCun.L), new ContactInfo(oldCun.R));
                    sharpCun.Data = wireRecordMap[sharpSpecialWireName];
                    sharpCunMap.Add(sharpCun.CircuitName, sharpCun);
                }

                var percentSpecialWireName = wri.MainCoreNameToPercentCoreNameMap[shieldName];
                if (wireNameToCircuitRefIdsMap.ContainsKey(percentSpecialWireName))
                {
                    CircuitUnionNode percentCun = new CircuitUnionNode(percentSpecialWireName, new ContactInfo(oldCun.L), new ContactInfo(oldCun.R));
                    percentCun.Data = wireRecordMap[percentSpecialWireName];
                    sharpCunMap.Add(percentCun.CircuitName, percentCun);
                }
            }

            return sharpCunMap;
        }

        /// <summary>
        /// 하이브리드 코어는 두 연결부가 다를 수 있으므로 상대방 코어의 연결부로 맞추어준다
        /// </summary>
        public static void ResetHybridCores(
            Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, WireList> wireRecordMap,
            WireReferenceInfo wri)
        {
            // For each root core and the hybrid cable it belongs to, the root node takes copies of
            // the contact infos of the first other core of that cable that has a node. Example:
            // cable H lists cores A, B, C with root A; if B has no node in cunMap but C does, A's
            // L and R are rebuilt from C's. Roots without a node, unknown cables, and cables with
            // no other core in cunMap are left as they are.
            foreach (KeyValuePair<string, string> kvp in wri.HybridCableRootMap)
            {
                var rootCoreName = kvp.Key;
                var hybridCableName = kvp.Value;
                if (!cunMap.ContainsKey(rootCoreName)) continue;
                if (!wri.HybridCables.ContainsKey(hybridCableName)) continue;

                List<string> cabelCoreNames = wri.HybridCables[hybridCableName];
                string otherCoreName = "";
                foreach (var name in cabelCoreNames)
                {
                    if (name.Equals(rootCoreName)) continue;
                    if (!cunMap.ContainsKey(name)) continue;

                    otherCoreName = name;
                    break;
                }
                // No partner core with a node was found, so the root keeps its own contacts.
                if (string.IsNullOrEmpty(otherCoreName)) continue;

                //기존 코어의 커넥션 포인트와 상대방의 커넥션 포인트를 동일시 한다.
                var rootCoreCun = cunMap[rootCoreName];
                var otherCoreCun = cunMap[otherCoreName];

                // Both ends are replaced with new ContactInfo objects built from the partner's.
                // The root gets the partner's connection points but does not share instances with
                // it.
                rootCoreCun.L = new ContactInfo(otherCoreCun.L);
                rootCoreCun.R = new ContactInfo(otherCoreCun.R);
                
            }

        }

        /// <summary>
        /// 분리하는 쉴드 코어 또는 고압 코어 중에 연결부의 닫혀있는 인티그리티가 연결되어 있지 않은 경우
        ///  -> 그런 경우 원선코어로만 스트리퍼가 있다고 봐야 한다. 
        /// </summary>
        public static Dictionary<string, CircuitUnionNode> BrokenShieldOrHighVoltageCircuitUnionNodes(
            IHarnessDesign orgDesign,
            Dictionary<string, Type> removeMap,
            Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, CircuitUnionNode> enforceAddedSharpCoreCunMap,
            WireReferenceInfo wri)
        {
            // Finds main shield or high-voltage names that are not joined at exactly two strip
            // split joints, and returns their nodes keyed by name as cut-off nodes. First it
            // counts, per multicore name, the joint assignments that are not in removeMap and have
            // an empty MainCircuit. Then it checks each key of enforceAddedSharpCoreCunMap against
            // those counts.
            IList<StripSplitJointAssignment> jointAssigns = orgDesign.Document.PartAssignments.GetItems<StripSplitJointAssignment>();

            Dictionary<string, int> shieldCoreNameCountMap = new Dictionary<string, int>();
            Dictionary<string, CircuitUnionNode> cutOffCuns = new Dictionary<string, CircuitUnionNode>();

            // Candidate names are copied from enforceAddedSharpCoreCunMap's keys into a list
            // before the loop; cunMap only supplies nodes, not candidates.
            List<string> cunKeyList = new List<string>(enforceAddedSharpCoreCunMap.Keys);

            foreach (StripSplitJointAssignment jointAssign in jointAssigns)
            {
                if (removeMap.ContainsKey(jointAssign.Id)) continue;
                // Only assignments with an empty MainCircuit are counted; those with a main
                // circuit are passed over. BOMHelper.GetMulticoreNames gives the names each
                // counted joint touches, and each name's count rises by one per joint.
                if (string.IsNullOrEmpty(jointAssign.MainCircuit))  //하드커넥터 등의 개체일때에는 메인회로가 없으므로 제외
                {
                    List<string> multicoreNames = BOMHelper.GetMulticoreNames(wri, jointAssign);

                    foreach (var mcName in multicoreNames)
                    {
                        if (shieldCoreNameCountMap.ContainsKey(mcName))
                        {
                            int joinCnt = shieldCoreNameCountMap[mcName];
                            ++joinCnt;
                            shieldCoreNameCountMap[mcName] = joinCnt;
                        }
                        else
                            shieldCoreNameCountMap.Add(mcName, 1);
                    }
                }
            }

            foreach (string cunName in cunKeyList)
            {
                // Names containing SthChar or HvChar are skipped, as are names registered in
                // wri.SubWireNames. Only the remaining main names are compared against the counts.
                if (cunName.Contains(HarnessAppSettings.SthChar)) continue;  //sharp도 percent도 아닌경우만 비교
                if (cunName.Contains(HarnessAppSettings.HvChar)) continue;  //고압 케이블은 차폐가아님
                if (wri.SubWireNames.ContainsKey(cunName)) continue;  //메인 차폐가 아닌 서브 차폐 또는 서브 고압은 제외

                string multiCoreName = cunName;
                // A count of exactly 2 counts as joined. Example: a name seen at one joint (count
                // 1), at three joints (count 3) or at none is treated as broken and its node goes
                // into the result; only a count of 2 is passed over.
                bool isShieldOrHvCoreJoined = shieldCoreNameCountMap.ContainsKey(multiCoreName) && (shieldCoreNameCountMap[multiCoreName] == 2);
                if (isShieldOrHvCoreJoined) continue;  //차폐가 살아 있는 경우는 아래의 문제가 발생되지 않으니 넘어감

                if (cutOffCuns.ContainsKey(cunName)) continue;  //이미 같은 이름의 차폐 분리가 추가되어 있으면 넘어감

                //스트리퍼가 없는 곳으로 터진 코어 추가
                if (enforceAddedSharpCoreCunMap.ContainsKey(cunName))
                    cutOffCuns.Add(cunName, enforceAddedSharpCoreCunMap[cunName]);

                if (cunMap.ContainsKey(cunName))
                    cutOffCuns.Add(cunName, cunMap[cunName]);

            }

            return cutOffCuns;
        }

        /// <summary>
        /// UnionNode 에는 Split쪽의 위치정보가 저장되지 않고 MainCircuitSplitInfo 정보에 저장되어 있으니 이를 UnionNode로 복사함 
        /// </summary>
        public static void SetSplitDistances(Dictionary<string, MainCircuitSplitInfo> mcsiMap, Dictionary<string, CircuitUnionNode> cunsMap)
        {
            // Copies split positions onto each main circuit's ChildSplitInfo entries. For every
            // split it adds a base distance to the cavity wire add-in length, the contact's
            // adjustment length, and strip and joint body lengths from HarnessAppSettings, then
            // sorts the splits. Circuits with no node of the same name, and shield core splits,
            // are skipped.
            foreach (MainCircuitSplitInfo mcsi in mcsiMap.Values)
            {
                var sameNamedUnionNode = cunsMap.ContainsKey(mcsi.CircuitName);
                if (!sameNamedUnionNode) continue;

                if (mcsi.CoreType == CoreType.Shield) continue;  //해당 서비스에서는 차폐코어 분기는 사실상 유효하지 않음

                CircuitUnionNode cun = null;

                if (cunsMap.ContainsKey(mcsi.CircuitName))
                    cun = cunsMap[mcsi.CircuitName];

                if (cun == null) continue;

                // Every split of the circuit is measured against the same node and its left
                // contact, so only the per-split distance entries differ from one split to the
                // next.
                int count = mcsi.SplitInfos.Count;
                for (int i = 0; i < count; i++)
                {
                    double distance = 0.0;
                    double stickNodeStripLen = 0.0;
                    double jointBodyLen = 0.0;

                    // For a node that is not an inner connection, the base distance is the split's
                    // stored distance to the node the left contact sticks to, or 0 when that node
                    // id has no entry. The joint position strip length is then added.
                    if (!cun.IsInnerConnection)
                    {
                        string key = cun.L.StickNode.Id;
                        distance = mcsi.SplitInfos[i].ToNodeDistances.ContainsKey(key) ?
                            mcsi.SplitInfos[i].ToNodeDistances[key] : 0.0;

                        stickNodeStripLen = HarnessAppSettings.JointPositionStripLength;

                        // When the left end is a junction, the reverse branch length is added if
                        // either side of that joint starts at the node at index 2 of HolPath and
                        // does not list this circuit. HolPath is set by SetCircuitRouteInfo, and
                        // this index needs at least three items in it.
                        if (cun.L.IsJunction)
                        {
                            string reverseBranchStart = cun.HolPath[2].Id;

                            if (cun.L.Joint.LeftJointInfo.HeadNodeId == reverseBranchStart &&
                                !cun.L.Joint.LeftJointInfo.CircuitNames.Contains(mcsi.CircuitName))
                            {
                                jointBodyLen = HarnessAppSettings.ReverseBranchCircuitLength;
                            }

                            if (cun.L.Joint.RightJointInfo.HeadNodeId == reverseBranchStart &&
                                !cun.L.Joint.RightJointInfo.CircuitNames.Contains(mcsi.CircuitName))
                            {
                                jointBodyLen = HarnessAppSettings.ReverseBranchCircuitLength;
                            }
                        }
                    }
                    else
                    {
                        // An inner connection takes its base distance from the left joint info
                        // length of the split's own joint, with no strip length and no joint body
                        // length.
                        distance = mcsi.SplitInfos[i].Joint.LeftJointInfo.Length.Component;
                        stickNodeStripLen = 0.0;
                    }

                    double cavityWireInLength = 0.0;
                    // The cavity lookup and the adjustment length both use the left contact in
                    // either branch, so these lengths are always taken from the L side.
                    BsonDocument cavity = PartLibHelper.Cavity(cun.L);
                    if (cavity != null)
                    {
                        cavityWireInLength = CavityGetter.WireAddInLengthIn(cavity);
                    }

                    double wireAddUpLength = cun.L.CircuitPoint.AdjustmentLength;

                    // Example: a node distance of 120, a cavity add-in of 5 and an adjustment of 3
                    // store 128. The settings' strip length is added to that, plus the reverse
                    // branch length when that case applied.
                    distance = distance + cavityWireInLength + wireAddUpLength + stickNodeStripLen + jointBodyLen;

                    mcsi.SplitInfos[i].Distance = distance;
                }

                //경로에서 순서 오류가 발생하는 것을 방지하기 위해 경로에 따라 소팅을 한번함
                if (mcsi.SplitInfos.Count > 1)
                    mcsi.SplitInfos.Sort(CircuitNameComparator.ChildSplitJointInfo);
            }
        }

        public static void SetCircuitRouteInfo(
            IHarnessDesign orgDesign,
            IHarnessDesign outDesign,
            Dictionary<string, CircuitUnionNode> cunMap,
            WireSubListMidOutput wsmo,
            List<WireConnectionError> wireRouteErrs)
        {
            // Routes every node with both stick nodes over the output design's topology, using the
            // original design's relation container, then stores the full path, the per-segment
            // path and the lengths. Failures are added to wireRouteErrs with 2 as the second
            // argument and the node is skipped, so its lengths and segment circuits stay unset.
            SubPathFinder sf = new SubPathFinder(outDesign, orgDesign.RelationContainer);

            foreach (CircuitUnionNode cun in cunMap.Values)
            {
                if (cun.L.StickNode == null || cun.R.StickNode == null) continue;  //씰 또는 한쪽 끝이 끊어진 회로는 구 경로 찾기에서 제외한다.

                // A null path from SubPathFinder.Find is recorded as a multiple-path failure.
                List<TopologyItem> path = sf.Find(cun);

                if (path == null)
                {
                    wireRouteErrs.Add(new WireConnectionError(cun.CircuitName, 2, "회로 경로생성 실패 - 다중경로"));
                    continue;
                }

                //정형 경로를 설정
                cun.HolPath = path;

                //구간 별 경로 설정
                cun.Path = sf.ToSegmentMap(path);

                // SetCrimpTubePartNumbers reads cun.Path, so it has to follow the assignment of
                // Path above.
                cun.ResetContactInfos();

                SetCrimpTubePartNumbers(cun,wsmo);
                // An empty segment map is an error only when the two ends stick to different
                // nodes. Both ends on one node is a zero-segment route, and it still gets lengths
                // below.
                if (cun.Path.Count == 0)
                {
                    if (cun.L.StickNode.Id != cun.R.StickNode.Id)
                    {
                        wireRouteErrs.Add(new WireConnectionError(cun.CircuitName, 2, "회로 경로생성 실패"));
                        continue;
                    }
                }

                // VirtualLength keeps the route length before the joint correction, while
                // RouteLength includes it. Example: a route of 1000 with a joint correction of 15
                // stores VirtualLength 1000 and RouteLength 1015.
                double routeLen = BOMHelper.GetRouteLength(cun);
                double virLen = routeLen; /*virLen for tube(차폐그룹 또는 qpc 그룹 길이 계산)*/
                double jointCorrectionLength = BOMHelper.GetJointCorrectionLength(cun, cun.L, cun.R, cun.IsBothJointsAreOnSameSegment); //스트립 조인트 보정 길이
                routeLen += jointCorrectionLength; //최종길이는 BOM 조인트 보정길이가 같이 합산됨 
                cun.VirtualLength = virLen;
                cun.RouteLength = routeLen;

                cun.BoxPartConcernLength = BOMHelper.GetBoxPartConcernLength(cun);

                //라우트의 각 세그먼트에 회로를 추가
                BOMHelper.AddCircuitsOnSegment(cun.Data, cun.Path, wsmo.SegmentContainCircuitInfoMap);

            }
        }

        private static void SetCrimpTubePartNumbers(CircuitUnionNode cun, WireSubListMidOutput wsmo)
        {
            // With no crimping tubes in wsmo, the node's existing BeforeCrimpingInsertTubeSegments
            // is left untouched.
            if (wsmo.BeforeCrimpingTubesPerSegmentMap.Count == 0) return;

            // Builds a map of the node's path segments that also appear in
            // BeforeCrimpingTubesPerSegmentMap, each with value 0 as a placeholder for the part
            // found later. Example: path segments S1, S2, S3 with tubes listed on S2 and S9 give
            // {S2: 0}.
            Dictionary<string, int> dummyCrimpTubes = new Dictionary<string, int>();

            foreach (string path in cun.Path.Keys)
            {
                if (wsmo.BeforeCrimpingTubesPerSegmentMap.ContainsKey(path) && !dummyCrimpTubes.ContainsKey(path))
                    dummyCrimpTubes.Add(path, 0);
            }

            //파트는 나중에 구해준다.
            cun.BeforeCrimpingInsertTubeSegments = dummyCrimpTubes;
        }

        public static List<CircuitUnionNode> SortCircuitUnionNodes(Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, MainCircuitSplitInfo> mcsiMap,
            WireReferenceInfo wri)
        {
            // Orders all nodes into one list for the sub-list. Isolated nodes are split into
            // shield family, twist family and single groups. Each non-isolated head node starts a
            // chain that is walked to orient each member against the one before it; the chain is
            // then grouped as multi-bind, seal joint, shield joint or plain joint. The walk writes
            // as it goes: it swaps joint side infos, flips contact locations and moves positions
            // through BOMHelper.
            List<CircuitUnionNode> singleCuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> shieldFamilyCuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> twistFamilyCuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> noLineCuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> multibindCuns = new List<CircuitUnionNode>();

            //헤드회로 분류 작업 - 단독, 그룹별
            foreach (CircuitUnionNode cun in cunMap.Values)
            {
                // Non-isolated nodes that are not heads are not collected here; they are only
                // handled if a head's enumeration yields them.
                if (cun.Isolated)
                {
                    if (wri.IsShieldFamily(cun.CircuitName))
                    {
                        shieldFamilyCuns.Add(cun);
                    }
                    else if (wri.IsTwistFamily(cun.CircuitName))
                    {
                        twistFamilyCuns.Add(cun);
                    }
                    else
                    {
                        singleCuns.Add(cun);
                    }
                }
                else
                {
                    if (cun.IsHead) noLineCuns.Add(cun); //라인이 없는 웰드류 회로
                }
            }

            List<CircuitUnionNode> tmlCnt2Cuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> tmlCnt3MoreCuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> sealJointCuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> shieldJointCuns = new List<CircuitUnionNode>();
            List<CircuitUnionNode> dumyJointCuns = new List<CircuitUnionNode>();
            Dictionary<int, List<CircuitUnionNode>> shieldPairMap = new Dictionary<int, List<CircuitUnionNode>>();
            foreach (var cun in noLineCuns)
            {
                // The chain is copied into a list by enumerating the head node. Each item is then
                // cast back to CircuitUnionNode, so every member is expected to be one.
                List<DoubleLinkNode<WireList>> chkCuns = new List<DoubleLinkNode<WireList>>(cun);

                bool basicExistMt = false; //멀티바인드 여부체크
                bool noPartJoint = true; //컨넥터 배치도 -> 파츠 리스트 이미지의 조합 확인 

                ////////////////////////////
                if (chkCuns.Count >= 2)  //2개 이상 조인트 조건
                {
                    CircuitUnionNode beforeCun = null;
                    bool isFirstCircuitUnionNode = true;
                    List<CircuitUnionNode> chkUnions = new List<CircuitUnionNode>();

                    for (int i = 0; i < chkCuns.Count; i++)
                    {
                        var curCun = (chkCuns[i] as CircuitUnionNode);

                        if (curCun.ExistMultibindTerminal) basicExistMt = true;

                        //왼쪽이 조인트 -> LeftJointInfo.ClusterId 값 갱신 ( 순서 맞춤)
                        if (curCun.L.Joint != null && curCun.L.Joint.LeftJointInfo.CircuitNames.Contains(curCun.CircuitName))
                        {
                            // When the left joint's LeftJointInfo lists this circuit, the two side
                            // infos are swapped so that side moves to RightJointInfo. New
                            // SplitJointInfo copies are written onto the joint object itself, so
                            // anything else reading that joint sees the new sides.
                            SplitJointInfo oldLeftInfo = new SplitJointInfo(curCun.L.Joint.LeftJointInfo);
                            SplitJointInfo oldRightInfo = new SplitJointInfo(curCun.L.Joint.RightJointInfo);
                            curCun.L.Joint.LeftJointInfo = oldRightInfo;
                            curCun.L.Joint.RightJointInfo = oldLeftInfo;
                        }

                        //오른쪽이 조인트 -> LeftJointInfo.ClusterId 값 갱신 ( 순서 맞춤)
                        if (curCun.R.Joint != null && curCun.R.Joint.RightJointInfo.CircuitNames.Contains(curCun.CircuitName))
                        {
                            // Mirror of the step above for the right end: the side listing this
                            // circuit is moved to LeftJointInfo.
                            SplitJointInfo oldLeftInfo = new SplitJointInfo(curCun.R.Joint.LeftJointInfo);
                            SplitJointInfo oldRightInfo = new SplitJointInfo(curCun.R.Joint.RightJointInfo);
                            curCun.R.Joint.LeftJointInfo = oldRightInfo;
                            curCun.R.Joint.RightJointInfo = oldLeftInfo;
                        }

                        //--------------------------------------------
                        //컨넥터 배치도 순서 조합
                        //--------------------------------------------
                        bool axChange = false;

                        /* 
                        1번 커넥터                                       2번 커넥터
                        -----> [L][ WIRE ][R] [L][ WIRE ][R] [L][WIRE][R] ----->
                        */

                        ///분류작업 R Multi면서 첫번째 작업시 - 순서 변환대상 추가
                        if (isFirstCircuitUnionNode && curCun.R.IsMultiBindable) axChange = true;


                        /////////////////////////////////////
                        //이전 Union에서 조인트 대상 검색함 
                        /////////////////////////////////////
                        //밑의 모든 if 문이 통과되지 비교된 회로를 못찾아서 Valiable 값 보관용
                        if (!isFirstCircuitUnionNode)
                        {
                            // From the second member on, the previous member is searched for in
                            // chkUnions by the left end, then by the right end. When both ends
                            // match, the left match wins unless only the right end is
                            // multi-bindable. With no match at all, the first earlier member
                            // branching off this circuit is taken, which can leave beforeCun null.
                            string chkConPt = curCun.L.Cavity.ContactPoint;
                            int lJntNo = curCun.L.JointNumber;
                            CircuitUnionNode leftChkCun = getPrevCunBychkCun(chkUnions, chkConPt, lJntNo, curCun.CircuitName, curCun.L.Joint);

                            chkConPt = curCun.R.Cavity.ContactPoint;
                            int rJntNo = curCun.R.JointNumber;
                            CircuitUnionNode rightChkCun = getPrevCunBychkCun(chkUnions, chkConPt, rJntNo, curCun.CircuitName, curCun.R.Joint);

                            if (leftChkCun != null && rightChkCun != null)
                            {
                                // axChange only decides what the block after these tests does:
                                // true leaves the member's contacts as they are, and false lets it
                                // be flipped or moved. For the first member it is true only when
                                // its right end is multi-bindable.
                                beforeCun = leftChkCun;
                                if (!curCun.L.IsMultiBindable && curCun.R.IsMultiBindable) beforeCun = rightChkCun;
                            }
                            else if (leftChkCun != null) beforeCun = leftChkCun;
                            else if (rightChkCun != null) beforeCun = rightChkCun;
                            else beforeCun = getBranchCunByMainName(chkUnions, curCun.CircuitName);
                        }
                        //////////////////////////////////

                        //1회는 무조건 skip
                        isFirstCircuitUnionNode = false; //first check true로 갱신해준다.

                        /*
                        -> 이 회로가 시작하는 1번 커넥터
                        [L][I][R],[L][II][R],[L][III][R] -> 이 회로가 시작하는 2번 커넥터
                        각 회로에 대한 비교 -> ... ->

                        -> 이 회로 시작  -> 첫번째 비교 순서가 true 인경우 ->2번 분류작업 모드 -> [L][BEFORE CIRCUIT][R] 이런식으로 비교값이 저장됨
                                                                                    -> ------
                        */

                        //2번 분류작업 모드 - 이전 회로가    ㅡㅡㅡㅡㅡ>
                        if (beforeCun != null)
                        {
                            //---------------------------------------------------------
                            //첫번째 접해진 커넥터 비교 -  L끼리 또는 R 끼리 비교
                            //---------------------------------------------------------
                            if (curCun.L.IsMultiBindable && beforeCun.L.Cavity.Id == curCun.L.Cavity.Id) //첫번째 경우는 L-L
                                axChange = true;
                            else if (curCun.R.IsMultiBindable && beforeCun.R.Cavity.Id == curCun.R.Cavity.Id) //첫번째 경우는 R-R
                                axChange = true;
                            //--------------------------------
                            //조인트 번호가 같은 경우 체크 
                            //L - L or L - R
                            //--------------------------------  
                            else if (curCun.L.Joint != null && curCun.L.JointNumber > 0 && curCun.L.JointNumber == beforeCun.L.JointNumber)
                            {
                                // A shared positive left joint number keeps the orientation when
                                // both circuits are listed on the same side of that joint,
                                // whichever side that is.
                                List<string> curJntLeftClusterIdHeads = curCun.L.Joint.LeftJointInfo.CircuitNames;
                                List<string> curJntRightClusterIdHeads = curCun.L.Joint.RightJointInfo.CircuitNames;
                                if (curJntLeftClusterIdHeads.Contains(curCun.CircuitName) && curJntLeftClusterIdHeads.Contains(beforeCun.CircuitName)) axChange = true;
                                if (curJntRightClusterIdHeads.Contains(curCun.CircuitName) && curJntRightClusterIdHeads.Contains(beforeCun.CircuitName)) axChange = true;
                            }
                            //R - R or R - L
                            else if (curCun.R.Joint != null && curCun.R.JointNumber > 0 && curCun.R.JointNumber == beforeCun.R.JointNumber)
                            {
                                // The same test for a shared positive right joint number.
                                List<string> curJntLeftClusterIdHeads = curCun.R.Joint.LeftJointInfo.CircuitNames;
                                List<string> curJntRightClusterIdHeads = curCun.R.Joint.RightJointInfo.CircuitNames;
                                if (curJntLeftClusterIdHeads.Contains(curCun.CircuitName) && curJntLeftClusterIdHeads.Contains(beforeCun.CircuitName)) axChange = true;
                                if (curJntRightClusterIdHeads.Contains(curCun.CircuitName) && curJntRightClusterIdHeads.Contains(beforeCun.CircuitName)) axChange = true;
                            }
                            //이전회로가 L - 연결회수 , 연결된 양쪽 회로가 모두 조인트
                            else if (curCun.L.Joint != null && curCun.L.JointNumber > 0 && curCun.L.JointNumber == beforeCun.R.JointNumber)
                            {
                                // This circuit's left joint number equals the previous member's
                                // right one. The orientation is kept only when this circuit is on
                                // the joint's right side and the previous member is on its left
                                // side.
                                List<string> curJntLeftClusterIdHeads = curCun.L.Joint.LeftJointInfo.CircuitNames;
                                List<string> curJntRightClusterIdHeads = curCun.L.Joint.RightJointInfo.CircuitNames;
                                if (curJntRightClusterIdHeads.Contains(curCun.CircuitName) && curJntLeftClusterIdHeads.Contains(beforeCun.CircuitName)) axChange = true;
                            }
                            //이전회로가 R -연결회수
                            else if (curCun.R.Joint != null && curCun.R.JointNumber > 0 && curCun.R.JointNumber == beforeCun.L.JointNumber)
                            {
                                // This circuit's right joint number equals the previous member's
                                // left one. The orientation is kept only when this circuit is on
                                // the joint's left side and the previous member is on its right
                                // side.
                                List<string> curJntLeftClusterIdHeads = curCun.R.Joint.LeftJointInfo.CircuitNames;
                                List<string> curJntRightClusterIdHeads = curCun.R.Joint.RightJointInfo.CircuitNames;
                                if (curJntLeftClusterIdHeads.Contains(curCun.CircuitName) && curJntRightClusterIdHeads.Contains(beforeCun.CircuitName)) axChange = true;
                            }
                            else
                            {
                                if (curCun.L.Joint != null || curCun.R.Joint != null)
                                {
                                    //첫번째 조인트 혹은 연장조인트 일때
                                    if (curCun.L.Joint != null && !string.IsNullOrEmpty(curCun.L.Joint.MainCircuit)
                                        && (curCun.L.JointNumber == beforeCun.L.JointNumber || curCun.L.JointNumber == beforeCun.R.JointNumber))
                                    {
                                        // When this circuit's left joint has a main circuit and
                                        // its number matches either end of the previous member,
                                        // the joint head node on this circuit's side becomes the
                                        // pivot. isSameDerection then compares the previous
                                        // member's path, as the main path, with this one there.
                                        StripSplitJointAssignment jnt = curCun.L.Joint;
                                        string stickNodeId = jnt.LeftJointInfo.CircuitNames.Contains(curCun.CircuitName) ? jnt.LeftJointInfo.HeadNodeId : jnt.RightJointInfo.HeadNodeId;
                                        axChange = isSameDerection(beforeCun.HolPath, curCun.HolPath, stickNodeId);
                                    }
                                    //두번째 조인트 \혹은 연장조인트 일때
                                    else if (curCun.R.Joint != null && !string.IsNullOrEmpty(curCun.R.Joint.MainCircuit)
                                        && (curCun.R.JointNumber == beforeCun.L.JointNumber || curCun.R.JointNumber == beforeCun.R.JointNumber))
                                    {
                                        StripSplitJointAssignment jnt = curCun.R.Joint;
                                        string stickNodeId = jnt.LeftJointInfo.CircuitNames.Contains(curCun.CircuitName) ? jnt.LeftJointInfo.HeadNodeId : jnt.RightJointInfo.HeadNodeId;
                                        axChange = isSameDerection(beforeCun.HolPath, curCun.HolPath, stickNodeId);
                                    }
                                    //현재 회로가 조인트, 비교회로가 메인회로
                                    else if (curCun.L.Joint != null && !string.IsNullOrEmpty(curCun.L.Joint.MainCircuit)
                                        && curCun.L.Joint.MainCircuit == beforeCun.CircuitName)
                                    {
                                        // When the previous member is this joint's main circuit,
                                        // beforeCun is re-read from cunMap under that name. The
                                        // orientation comes from whether the joint's left head
                                        // node appears no later than its right head node along the
                                        // main circuit's path.
                                        beforeCun = cunMap[curCun.L.Joint.MainCircuit];
                                        axChange = isLeftBranchDirection(curCun.L.Joint, beforeCun.HolPath);
                                    }
                                    //반대 케이스
                                    else if (curCun.R.Joint != null && !string.IsNullOrEmpty(curCun.R.Joint.MainCircuit)
                                        && curCun.R.Joint.MainCircuit == beforeCun.CircuitName)
                                    {
                                        beforeCun = cunMap[curCun.R.Joint.MainCircuit];
                                        axChange = isLeftBranchDirection(curCun.R.Joint, beforeCun.HolPath);
                                    }
                                    else //shield family not (팬텀쉴드)
                                    {
                                        // With no shared joint left to test, a previous member
                                        // that is a special core or shield family member keeps the
                                        // orientation only through an equal positive joint number
                                        // at the same end.
                                        if (wri.IsSpecialCore(beforeCun.CircuitName) || wri.IsShieldFamily(beforeCun.CircuitName))
                                        {
                                            if (beforeCun.L.JointNumber > 0 && beforeCun.L.JointNumber == curCun.L.JointNumber) axChange = true;
                                            if (beforeCun.R.JointNumber > 0 && beforeCun.R.JointNumber == curCun.R.JointNumber) axChange = true;
                                        }
                                        else
                                        {
                                            // isBrC2L1 turns false when either joint of the
                                            // previous member lists this circuit on its
                                            // LeftJointInfo. The test then moves from this
                                            // circuit's left joint to its right joint, and the
                                            // orientation is kept when that joint lists the
                                            // previous member on either side.
                                            bool isBrC2L1 = true; //beforeCun.CircuitName is sharpCore - curCun.CircuitName(Line) - 메인 쉴드 일때 현재 오른쪽에 차폐가 오는 경우 체크
                                            if (beforeCun.L.Joint != null && beforeCun.L.Joint.LeftJointInfo.CircuitNames.Contains(curCun.CircuitName)) isBrC2L1 = false;
                                            if (beforeCun.R.Joint != null && beforeCun.R.Joint.LeftJointInfo.CircuitNames.Contains(curCun.CircuitName)) isBrC2L1 = false;
                                            if (isBrC2L1)
                                            {
                                                if (curCun.L.Joint != null)
                                                {
                                                    if (curCun.L.Joint.LeftJointInfo.CircuitNames.Contains(beforeCun.CircuitName) ||
                                                        curCun.L.Joint.RightJointInfo.CircuitNames.Contains(beforeCun.CircuitName)) axChange = true;
                                                }
                                            }
                                            else
                                            {
                                                if (curCun.R.Joint != null)
                                                {
                                                    if (curCun.R.Joint.LeftJointInfo.CircuitNames.Contains(beforeCun.CircuitName) ||
                                                        curCun.R.Joint.RightJointInfo.CircuitNames.Contains(beforeCun.CircuitName)) axChange = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    //첫번째 조인트 혹은 연장조인트 일때
                                    if (beforeCun.L.Joint != null && beforeCun.L.Joint.MainCircuit == curCun.CircuitName)
                                    {
                                        // With no joints on this circuit, the roles are reversed.
                                        // If the previous member branches off this circuit, this
                                        // circuit's path is the main path in isSameDerection,
                                        // pivoted on the head node on the previous member's side.
                                        StripSplitJointAssignment jnt = beforeCun.L.Joint;
                                        string stickNodeId = jnt.LeftJointInfo.CircuitNames.Contains(beforeCun.CircuitName) ? jnt.LeftJointInfo.HeadNodeId : jnt.RightJointInfo.HeadNodeId;
                                        axChange = isSameDerection(curCun.HolPath, beforeCun.HolPath, stickNodeId);
                                    }
                                    //두번째 조인트 \혹은 연장조인트 일때
                                    else if (beforeCun.R.Joint != null && beforeCun.R.Joint.MainCircuit == curCun.CircuitName)
                                    {
                                        StripSplitJointAssignment jnt = beforeCun.R.Joint;
                                        string stickNodeId = jnt.LeftJointInfo.CircuitNames.Contains(beforeCun.CircuitName) ? jnt.LeftJointInfo.HeadNodeId : jnt.RightJointInfo.HeadNodeId;
                                        axChange = isSameDerection(curCun.HolPath, beforeCun.HolPath, stickNodeId);
                                    }
                                    else
                                    {
                                        // Otherwise only special core or shield family circuits
                                        // can keep their orientation, through an equal positive
                                        // joint number at the same end.
                                        if (wri.IsSpecialCore(curCun.CircuitName) || wri.IsShieldFamily(curCun.CircuitName))
                                        {
                                            if (beforeCun.L.JointNumber > 0 && beforeCun.L.JointNumber == curCun.L.JointNumber) axChange = true;
                                            if (beforeCun.R.JointNumber > 0 && beforeCun.R.JointNumber == curCun.R.JointNumber) axChange = true;
                                        }
                                    }
                                }
                            }
                        }


                        if (!axChange) //위의 경우 매칭이 필요 없음 ==> 스트립 차트 순서에 따라가야함 - 요구 사항 2020.06.09 조치
                        {
                            // When nothing above kept the orientation, special cores, shield
                            // family and hybrid members are moved through
                            // BOMHelper.SwapPositionOnMulticoreOrHybrid. They are also flipped
                            // when an end shares a positive joint number with the opposite end of
                            // the previous member. Any other circuit is flipped with
                            // ChangeContactLocation.
                            if (wri.IsSpecialCore(curCun.CircuitName) || wri.IsShieldFamily(curCun.CircuitName) || wri.IsHybridMember(curCun.CircuitName))
                            {
                                BOMHelper.SwapPositionOnMulticoreOrHybrid(curCun.CircuitName, cunMap, mcsiMap, wri);

                                //연결될 회로가 존재하고 코어의 경우 앞에 연결된 조인트와 같은 회수로 연결될 경우 체크 100% 확인 
                                if (beforeCun != null && (
                                        (beforeCun.L.JointNumber > 0 && beforeCun.L.JointNumber == curCun.R.JointNumber) ||
                                        (beforeCun.R.JointNumber > 0 && beforeCun.R.JointNumber == curCun.L.JointNumber)
                                        ))
                                {
                                    curCun.ChangeContactLocation();
                                }
                            }
                            else
                            {
                                //1차선 쉴드가 출력되기 위한 체크용 
                                curCun.ChangeContactLocation();
                            }
                        }

                        //갑자기 차폐 코어 발견시 쉴도 패밀리 입력부로 이전
                        if (wri.IsShieldFamily(curCun.CircuitName))
                        {
                            // Shield family members are also grouped by shield pair number in
                            // shieldPairMap, which lives across all chains of this call.
                            int shieldPairNumber = wri.GetShieldPairNumber(curCun.CircuitName);

                            if (shieldPairMap.ContainsKey(shieldPairNumber))
                            {
                                List<CircuitUnionNode> curPairMap = shieldPairMap[shieldPairNumber];
                                //기존 쌍과 반대 케이스인 경우 순서를 다시 한번 체크하도록 유도함 - ex) 1:6 2:7의 짝에 16 글자가 들어가지만 17글자가 오는 경우도 있기에 코드 추가 함
                                bool isReverse = false;
                                foreach (CircuitUnionNode otherPairCun in curPairMap)
                                {
                                    // A member counts as reversed when its connector numbers
                                    // mirror those of an earlier member of the same pair, L
                                    // against R and R against L. Example: an earlier member
                                    // running connector 3 to 8 and this one running 8 to 3.
                                    if (otherPairCun.L.ConnectorNumber == curCun.R.ConnectorNumber && otherPairCun.R.ConnectorNumber == curCun.L.ConnectorNumber)
                                    {
                                        isReverse = true;
                                        break;
                                    }
                                }

                                if (isReverse)
                                {
                                    // A reversed member flips itself and every earlier member of
                                    // this chain, from index i down to 0, with
                                    // ChangeContactLocation. This includes members that were
                                    // already flipped above.
                                    for (int k = i; k >= 0; k--)
                                    {
                                        CircuitUnionNode tmpCun = (chkCuns[k] as CircuitUnionNode);
                                        tmpCun.ChangeContactLocation();
                                    }
                                }


                                // Every shield family member is added to its pair list after the
                                // check, so the first member seen for a pair number is only
                                // recorded here.
                                shieldPairMap[shieldPairNumber].Add(curCun);
                            }
                            else
                            {
                                var newPiarMap = new List<CircuitUnionNode>();
                                newPiarMap.Add(curCun);
                                shieldPairMap.Add(shieldPairNumber, newPiarMap);
                            }
                        }


                        //비교를 위한 상태 변환 세팅
                        beforeCun = curCun;

                        //현재회로는 isolated Group에서 빠진 단독 회로 리스트에 추가
                        //리스트 추가 이유는 현재회로가 위치를 변경 시킬 수 있으니 chkCns에 참조하지 않음
                        chkUnions.Add(curCun);
                    }
                }

                // After the walk, a chain counts as multi-bind when any member has a multi-bind
                // terminal. Otherwise it is a seal joint chain only when its first member is
                // NotJointedCircuit and every later member IsSingleJoint.
                if (!basicExistMt)
                {
                    var cun1 = chkCuns[0] as CircuitUnionNode;
                    //최상위 Serial/선급 -> 기존 코드 -> 유지 - 어쩔수 없었음 
                    if (!cun1.NotJointedCircuit) noPartJoint = false;

                    if (noPartJoint)
                    {
                        int limit = chkCuns.Count;
                        for (int j = 1; j < limit; j++)
                        {
                            var cun2 = (chkCuns[j] as CircuitUnionNode);

                            if (!cun2.IsSingleJoint)
                            {
                                noPartJoint = false;
                                break;
                            }
                        }
                    }
                }

                // Multi-bind chains are split by size: exactly two members go to tmlCnt2Cuns,
                // three or more to tmlCnt3MoreCuns.
                if (basicExistMt)
                {
                    if (chkCuns.Count == 2) tmlCnt2Cuns.Add(cun);
                    else tmlCnt3MoreCuns.Add(cun);
                }
                else if (noPartJoint)
                {
                    sealJointCuns.Add(cun);
                }
                else
                {
                    // A joint chain that is not a seal joint goes to the shield joint group when
                    // any member is a special core, and to the plain joint group otherwise.
                    bool shieldAndJnt = false;
                    foreach (var item in chkCuns)
                    {
                        var temp = item as CircuitUnionNode;
                        if (!wri.IsSpecialCore(temp.CircuitName)) continue;

                        shieldAndJnt = true;
                        break;
                    }

                    if (shieldAndJnt) shieldJointCuns.Add(cun);
                    else dumyJointCuns.Add(cun);
                }
            }

            //정렬 작업 해보자 원본 코드에 작성된 원칙은 훼손하지 않고 정렬함. 원본대로 하는 기존 저장된 동일 형상 매칭 가능토록 유지한다.
            singleCuns.Sort(CircuitNameComparator.Default);
            // Each group uses its own comparator, and sealJointCuns and shieldJointCuns share
            // ShieldAndJoint. dumyJointCuns is not sorted, so it keeps the order in which its
            // heads came out of cunMap.
            twistFamilyCuns.Sort(CircuitNameComparator.Twist);
            shieldFamilyCuns.Sort(CircuitNameComparator.ShieldFamily);
            tmlCnt2Cuns.Sort(CircuitNameComparator.OnlyTwoMultibind);
            tmlCnt3MoreCuns.Sort(CircuitNameComparator.MoreTwoMultibind);
            sealJointCuns.Sort(CircuitNameComparator.ShieldAndJoint);
            shieldJointCuns.Sort(CircuitNameComparator.ShieldAndJoint);

            //최종반환될 소팅된 회로 리스트
            List<CircuitUnionNode> sortedCuns = new List<CircuitUnionNode>();
            // The output order is singles, twist family, shield family, two-member multi-bind,
            // larger multi-bind, seal joint, plain joint and, last, shield joint chains. For the
            // chain groups only each chain's head node is in the list.
            sortedCuns.AddRange(singleCuns);
            sortedCuns.AddRange(twistFamilyCuns);
            sortedCuns.AddRange(shieldFamilyCuns);
            sortedCuns.AddRange(tmlCnt2Cuns);
            sortedCuns.AddRange(tmlCnt3MoreCuns);
            sortedCuns.AddRange(sealJointCuns);
            sortedCuns.AddRange(dumyJointCuns);
            sortedCuns.AddRange(shieldJointCuns);

            return sortedCuns;
        }

        /// <summary>
        /// Returns the first earlier member whose left or right joint has the given circuit as its
        /// main circuit, or null. List order decides which member wins.
        /// </summary>
        private static CircuitUnionNode getBranchCunByMainName(List<CircuitUnionNode> chkCuns, string mainCircuitName)
        {
            foreach (CircuitUnionNode cun in chkCuns)
            {
                //이전 분기가 하나의 분기가 빠졌으면 대상으로 인식 
                if ((cun.L.Joint != null && cun.L.Joint.MainCircuit == mainCircuitName) ||
                     (cun.R.Joint != null && cun.R.Joint.MainCircuit == mainCircuitName))
                {
                    return cun;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first earlier member that passes any of three tests, checked per member in
        /// list order. The tests are: the same contact point at either end, skipped when the
        /// circuit name contains "#"; a shared joint number at either end; or being the main
        /// circuit of the given joint. A jntNo of 0 or less disables the joint test.
        /// </summary>
        private static CircuitUnionNode getPrevCunBychkCun(List<CircuitUnionNode> chkCuns,
            string cntPnt, int jntNo, string circuitName, StripSplitJointAssignment cunJnt)
        {
            foreach (CircuitUnionNode cun in chkCuns) //2번째 검증회로 부터
            {
                //메인회로가 존재하는 회로는 메인 회로랑 연결된 곳으로 위치 함 
                if (!circuitName.Contains("#"))
                {
                    if (cun.R.Cavity.ContactPoint == cntPnt || cun.L.Cavity.ContactPoint == cntPnt) return cun;
                }

                //조인트 체크
                if (jntNo > 0 && (cun.R.JointNumber == jntNo || cun.L.JointNumber == jntNo))
                    return cun;

                //메인 회로 여부 체크
                if (cunJnt != null && cun.CircuitName == cunJnt.MainCircuit)
                    return cun;
            }

            return null;
        }

        /// <summary>
        /// Checks whether two paths share a neighbour next to a shared node. Only even indices are
        /// searched, so nodes are expected at even positions with other items between them, and
        /// 9999 marks an index that was not found. Example: branch path A,s,B,s,C and main path
        /// X,s,B,s,C with node B both have B at index 2 and C at index 4, so the result is true.
        /// With no common neighbour, or B missing from either path, the result is false.
        /// </summary>
        private static bool isSameDerection(List<TopologyItem> mainPath, List<TopologyItem> brcPath, string stNodeId)
        {
            int pBefIdx = 9999, pIdx = 9999, pNxIdx = 9999;
            int mBefIdx = 9999, mIdx = 9999, mNxIdx = 9999;

            //분기에서 희망하는 스틱노드 인덱스 647 같은 값 찾기
            for (int i = 0; i < brcPath.Count; i += 2)
            {
                if (brcPath[i].Id.Equals(stNodeId))
                {
                    pIdx = i;
                    if (pIdx > 1) pBefIdx = pIdx - 2;

                    if (brcPath.Count > pIdx + 1) pNxIdx = pIdx + 2;
                    break;
                }
            }

            //분기에서 희망하는 스틱노드 인덱스 647 같은 값 찾기
            for (int i = 0; i < mainPath.Count; i += 2)
            {
                if (mainPath[i].Id.Equals(stNodeId))
                {
                    mIdx = i;
                    if (mIdx > 1) mBefIdx = mIdx - 2;

                    if (mainPath.Count > mIdx + 1) mNxIdx = mIdx + 2;
                    break;
                }
            }

            //메인 경로와 분기쪽 인접 노드가 같은 방향이면 true
            if (pBefIdx < 9999 && mBefIdx < 9999) if (brcPath[pBefIdx].Id == mainPath[mBefIdx].Id) return true;
            if (pNxIdx < 9999 && mNxIdx < 9999) if (brcPath[pNxIdx].Id == mainPath[mNxIdx].Id) return true;

            return false;
        }

        /// <summary>
        /// Returns true when the joint's left head node appears at or before its right head node
        /// along the path. Indices start at 0, so a head node missing from the path counts as index
        /// 0, and a node seen twice keeps its last index. Example: left head at 4 and right head at
        /// 2 gives false; left head missing and right head at 2 gives true.
        /// </summary>
        private static bool isLeftBranchDirection(StripSplitJointAssignment cunJoint, List<TopologyItem> HolPath)
        {
            int leftIndex = 0, rightIndex = 0;
            for (int x = 0; x < HolPath.Count; x += 2)
            {
                if (HolPath[x].Id.Equals(cunJoint.LeftJointInfo.HeadNodeId)) leftIndex = x;
                if (HolPath[x].Id.Equals(cunJoint.RightJointInfo.HeadNodeId)) rightIndex = x;
            }

            return leftIndex <= rightIndex;
        }


        /// <summary>
        /// For each multi-bind contact point, resolves the point's circuit references in the
        /// original design to nodes in cunMap. It picks one multi-bind terminal from the cavity of
        /// the first node's contact at that point, the plate material and all the wires, then
        /// writes that terminal and its error text onto every node's contact at the point.
        /// </summary>
        public static void SetMultiBindSideTerminalLib(IHarnessDesign orgDesign,
            Dictionary<string, ContactPoint> multiBindWireCpMap,
            Dictionary<string, CircuitUnionNode> cunMap)
        {
            //1,2차선 바인드단자 찾기 
            foreach (ContactPoint mbp in multiBindWireCpMap.Values)
            {
                // Names without a node in cunMap are dropped, so cuns follows the order of the
                // point's references, and its first node supplies the cavity.
                List<CircuitUnionNode> cuns = mbp.CircuitReferencesID.Select(crId => orgDesign.Document.Connectivities.FindItem<CircuitReference>(crId))
                    .Select(cr => cr.CircuitName)
                    .Where(circuitName => cunMap.ContainsKey(circuitName))
                    .Select(circuitName => cunMap[circuitName])
                    .ToList();

                // A multi-bind point with no circuits, or whose first circuit has no Data, gets no
                // terminal, and the later points are still handled.
                if (cuns.Count == 0 || cuns[0].Data == null) continue;

                ContactInfo ci = cuns[0].FindContactInfo(mbp.Id);
                BsonDocument cavity = PartLibHelper.Cavity(ci);
                if (cavity == null) continue;

                string cavityId = PartGetter.Id(cavity);
                // The connector's plate material wins when it is not empty; otherwise the contact
                // point's own plate material is used.
                string plateMaterial = !string.IsNullOrEmpty(ci.CircuitPoint.PlateMaterialByConnector) ?
                    ci.CircuitPoint.PlateMaterialByConnector : ci.CircuitPoint.PlateMaterial;

                List<WireProp> wires = new List<WireProp>();
                foreach (CircuitUnionNode cun in cuns)
                    wires.Add(new WireProp(cun.Data));

                // Every node at the point gets totals over all its wires. Example: two wires of
                // 0.5 and 0.85 CSA give each node a MultibindSumOfCsa of 1.35, and their diameters
                // are summed the same way.
                for (int i = 0; i < wires.Count; i++)
                {
                    cuns[i].MultibindSumOfCsa = wires.Sum(w => w.CSA);
                    cuns[i].MultibindSumOfDia = wires.Sum(w => w.diameter);
                }

                string errSrtNumber = "";
                BsonDocument multiBindTmlDocument = PartLibHelper.GetMultibindTerminal(cavityId, wires, plateMaterial, out errSrtNumber);
                // When the nodes disagree on plate material at this point, the error text from the
                // terminal lookup is replaced by a message from the MFG error library.
                bool isDiffCircuitUnionNotes = ContainsDiffPlateMaterial(cuns, mbp.Id); //대상 CircuitUnionNode가 다른 경우 Error 추가 
                //같은 판체인 경우는 문제가 없지만 다른 제품 모재인데 동일 타입인 경우를 체크하기 위함 
                if (isDiffCircuitUnionNotes) errSrtNumber = HarnessAppSettings.ErrorMessageLib.MFG.Message(210).Content;

                // Nodes without a contact at this point are filtered out, so only contacts on the
                // point receive the terminal.
                List<ContactInfo> mtcs = cuns.Select(cun => cun.FindContactInfo(mbp.Id)).Where(mci => mci != null)
                    .ToList();

                foreach (ContactInfo ct in mtcs)
                {
                    ct.Terminal = multiBindTmlDocument;
                    ct.TerminalError = errSrtNumber;
                }
            }
        }

        /// <summary>
        /// For each split of each main circuit, picks a joint terminal from the combined
        /// cross-section area of the joined wires, or the ultrasonic melt terminal for ultrasonic
        /// joints. The terminal and its error text are written onto the parent-side contact of
        /// every node in the split.
        /// </summary>
        public static void SetJointSideTerminalLib(WireReferenceInfo wri,
            Dictionary<string, MainCircuitSplitInfo> mcsiMap,
            Dictionary<string, CircuitUnionNode> cunMap)
        {
            // 조인트 접속단자 조합 설정 // RRP-231 [조인트 정보는 접속단자의 수량이 아닌 전선코어 인치, 접속단자 2P오류 상세] 처럼 커넥터가 2P 접속 단자 조합이라도 접속단자는 1개만 필요하다.    
            WireList jointRecord = new WireList();  //jointRecord data가 null이면 중간 조인트가 된다 //datarecord가 fn 스트립  jointrecord가 bn일떈 BN스트립 1P짜리로 가져온다
            // jointRecord is one WireList shared by all splits. Only its CrossSectionAreaVal is
            // set before each lookup, so each lookup sees the current split's value.
            foreach (var mcsi in mcsiMap.Values)
            {
                foreach (ChildSplitInfo csi in mcsi.SplitInfos)
                {
                    BsonDocument tmlDoc = null;

                    string errStr = "";
                    if (mcsi.IsUltraSonicMeltingJoint) tmlDoc = PartLibHelper.GetUltraSonicMeltTerminal(out errStr);
                    else
                    {
                        double jntCsa = csi.GetTotalSquareForJointTerminal();
                        double mainCsa = 0.0;

                        //동일 회로명 - 조인트 대상 체크 멀티 조인트의 경우 여러개의 회로로 조인트 연결이 가능
                        Dictionary<string, int> mainCircuitNameCheckMap = new Dictionary<string, int>();
                        // The main circuit always counts. When an end's ExistInMultiParents is
                        // true for this main circuit, all of that end's parent circuit names are
                        // added, each once; the map's keys serve only as a set.
                        mainCircuitNameCheckMap.Add(mcsi.CircuitName, 0);

                        //라인-조인트-부모회로의 경우 연결대상 체크 --> 해당 쿼리 실행 2020.09.07 
                        foreach (var cun in csi.CircuitUnionNodes)
                        {
                            if (cun.L.ExistInMultiParents(mcsi.CircuitName))
                            {
                                foreach (var name in cun.L.ParentCircuitNames)
                                {
                                    if (mainCircuitNameCheckMap.ContainsKey(name)) continue;
                                    mainCircuitNameCheckMap.Add(name, 0);
                                }
                            }

                            if (cun.R.ExistInMultiParents(mcsi.CircuitName))
                            {
                                foreach (var name in cun.R.ParentCircuitNames)
                                {
                                    if (mainCircuitNameCheckMap.ContainsKey(name)) continue;
                                    mainCircuitNameCheckMap.Add(name, 0);
                                }
                            }
                        }

                        //접속단자의 갯수를 구합니다. - 접속단자의 조합은 일반 전선 + 특수 전선을 조합으로 조합 가능
                        foreach (string mainCircuitName in mainCircuitNameCheckMap.Keys)
                        {
                            // Each distinct main or parent name adds its area through
                            // MainCsaForFindJointTml, and names without a node add 0. Example: a
                            // split area of 1.25 with a main of 0.5 and one more parent of 0.85
                            // gives 2.6 before MathUtil.Truncate.
                            double oneOfMainCsa = MainCsaForFindJointTml(wri, cunMap, mainCircuitName);
                            mainCsa += oneOfMainCsa;
                        }

                        double totalCsa = MathUtil.Truncate(mainCsa + jntCsa, 2);
                        jointRecord.CrossSectionAreaVal = totalCsa;
                        jointRecord.CrossSectionAreaVal = jointRecord.CrossSectionAreaVal;
                        tmlDoc = PartLibHelper.GetJointTerminal(jointRecord, "B", out errStr, false);

                        if (!string.IsNullOrEmpty(errStr))
                        {
                            // Lookup errors get the total area appended, so the message shows the
                            // value that was looked up.
                            errStr = errStr + " [ Total CSA : " + jointRecord.CrossSectionAreaVal + " ]";
                        }
                    }

                    foreach (CircuitUnionNode cun in csi.CircuitUnionNodes)
                    {
                        // When a node has no parent-side contact for this main circuit, the
                        // terminal goes on its right end if its left connector id differs from the
                        // main circuit name, and on its left end otherwise.
                        ContactInfo ci = cun.FindParentSideContactInfo(mcsi.CircuitName);

                        if (ci != null)
                        {
                            ci.Terminal = tmlDoc;
                            ci.TerminalError = errStr;
                        }
                        else
                        {
                            ContactInfo line = cun.L;
                            string csiName = mcsi.CircuitName;

                            if (!line.Connector.Id.Equals(csiName)) line = cun.R;

                            line.Terminal = tmlDoc;
                            line.TerminalError = errStr;
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Groups every non-junction wire end by connector when that connector has a shrink tube
        /// code. All those ends then get one earth shrink tube part number, chosen from the
        /// connector's code and the combined size from GetEarthArea. A node with both ends on the
        /// same such connector is listed twice and adds its record twice.
        /// </summary>
        public static void SetEarthAttachedShrinkLib(Dictionary<string, CircuitUnionNode> cunMap)
        {
            Dictionary<string, List<WireList>> earthConnMap = new Dictionary<string, List<WireList>>();
            Dictionary<string, ConnectorAssignment> connMap = new Dictionary<string, ConnectorAssignment>();

            foreach (CircuitUnionNode cun in cunMap.Values)
            {
                AddEarthAttachedWire(cun, cun.L, earthConnMap, connMap);
                AddEarthAttachedWire(cun, cun.R, earthConnMap, connMap);
            }

            foreach (KeyValuePair<string, List<WireList>> kvp in earthConnMap)
            {
                // A null record means the connector collected a wire with no Data, and that
                // connector is skipped.
                if (kvp.Value.Contains(null)) continue; //조인트 스트립

                //EARTH를 한곳에 전부 랩핑함
                List<WireList> recordList = kvp.Value;
                double totalCsa = GetEarthArea(recordList);

                ConnectorAssignment conn = connMap[kvp.Key];
                // The part number depends only on the connector's ShrinkTubeCode and the combined
                // size, so all wires at one connector share a single tube.
                string shrinkPartNumber = PartLibHelper.GetEarthAttachShrinkTubeInternalNumber(conn.ShrinkTubeCode, totalCsa);

                // Each record is mapped back to its node by WireName, so record names must match
                // cunMap keys. The node's ends are then matched to this connector by id, which
                // sets both ends when both are on it.
                List<CircuitUnionNode> cunList = recordList.Select(wireRecord => cunMap[wireRecord.WireName]).ToList();

                foreach (CircuitUnionNode cun in cunList)
                {
                    if (cun.L.Connector.Id.Equals(kvp.Key)) cun.L.ShrinkTubePartNumber = shrinkPartNumber;
                    if (cun.R.Connector.Id.Equals(kvp.Key)) cun.R.ShrinkTubePartNumber = shrinkPartNumber;
                }
            }
        }

        /// <summary>
        /// Returns twice the square root of the summed squared outside diameters divided by pi.
        /// Example: diameters 2.0 and 3.0 give 4 + 9 = 13; 13 / π ≈ 4.138; its square root ≈ 2.034;
        /// times 2 ≈ 4.07. An empty list gives 0.
        /// </summary>
        public static double GetEarthArea(List<WireList> wireList)
        {
            double totalArea = wireList.Sum(wireRecord => wireRecord.OutsideDiaMeter * wireRecord.OutsideDiaMeter);
            double area = Math.Sqrt(totalArea / Math.PI) * 2.0;
            return area;
        }

        /// <summary>
        /// For each main circuit's splits, chooses a joint shrink tube part number and writes it on
        /// the parent-side contact of every node in the split. An IsSpecialCore circuit cut off at
        /// both ends gets special joint tubes on its two ends and nothing else. Otherwise an
        /// IsSharpCore circuit on a non-ultrasonic joint uses the shield tube calculation, and
        /// everything else uses the joint or ultrasonic tube lookup by total area.
        /// </summary>
        public static void SetJointShrinkLib(IHarnessDesign orgDesign, WireReferenceInfo wri,
            Dictionary<string, MainCircuitSplitInfo> mcsiMap,
            Dictionary<string, CircuitUnionNode> cunMap,
            Dictionary<string, WireList> wireMap)
        {
            foreach (MainCircuitSplitInfo mcsi in mcsiMap.Values)
            {
                CircuitUnionNode bothCutOffCun = null; //전부 잘리면서 리스트에서 찾아냄
                if (cunMap.ContainsKey(mcsi.CircuitName))
                    bothCutOffCun = cunMap[mcsi.CircuitName];

                bool sharpCore = wri.IsSpecialCore(mcsi.CircuitName);
                bool shieldCore = wri.IsSharpCore(mcsi.CircuitName);

                //양쪽 모두 연결이 없는 경우 - 쉴드 일때 조인트 수축튜브 확인
                if (IsBothSideCutOffSpecialCore(sharpCore, mcsi, bothCutOffCun))
                {
                    // Each end uses its own SpecialJoint, and the loop moves on without reading
                    // any splits, since this case requires the split list to be empty.
                    bothCutOffCun.L.ShrinkTubePartNumber = GetSpecialJointShrinkPartNumber(mcsi.CircuitName, bothCutOffCun.L, bothCutOffCun.L.SpecialJoint, wri, wireMap);
                    bothCutOffCun.R.ShrinkTubePartNumber = GetSpecialJointShrinkPartNumber(mcsi.CircuitName, bothCutOffCun.R, bothCutOffCun.R.SpecialJoint, wri, wireMap);
                    continue;
                }

                bool isUltraSonic = mcsi.IsUltraSonicMeltingJoint;

                foreach (ChildSplitInfo csi in mcsi.SplitInfos)
                {
                    int count = csi.CircuitUnionNodes.Count;
                    if (count > 0)
                    {
                        string partNumber = "";

                        // The contact is taken from the split's first node only. That one contact
                        // decides the joint, and so the part number, for every node of the split.
                        ContactInfo contact = csi.CircuitUnionNodes[0].FindParentSideContactInfo(mcsi.CircuitName);

                        //sharpCore 특수 케이스-----------------------------------
                        //소속된 그룹이 없는 경우 
                        //쉴드 관점에서 중간 라인의 조인트는 자신의 부모 라인이라는 개념이 종료됨 
                        //무조건 대표 페어 코어인 상태기 때문에 현재 연결되어 있는 라인이 부모 라인이라는 개념으로 만듬
                        if (contact == null && bothCutOffCun == null)
                        {
                            // When the first node has no parent-side contact and the main circuit
                            // has no node, that node's end whose connector id is the main circuit
                            // name stands in, with the left end as default.
                            contact = csi.CircuitUnionNodes[0].L;
                            if (csi.CircuitUnionNodes[0].R.Connector.Id.Equals(mcsi.CircuitName)) contact = csi.CircuitUnionNodes[0].R;
                        }
                        //--------------------------------------------------------

                        if (contact != null)
                        {
                            StripSplitJointAssignment jnt = contact.Joint;

                            // The shield tube path applies only when the main circuit is an
                            // IsSharpCore name and the joint is not ultrasonic. Ultrasonic joints
                            // of such circuits fall through to the Ultra lookup below.
                            if (shieldCore && !isUltraSonic)
                            {
                                partNumber = GetSpecialJointShrinkPartNumber(mcsi.CircuitName, contact, jnt, wri, wireMap);

                                //한개라도 커넥터에 연결되있는 경우 다른쪽 연결 부분도 변경
                                if (mcsi.ExistCutOffShield)
                                {
                                    // With a cut-off shield present, the cut-off node's end also
                                    // gets a special tube: its left end by default, or its right
                                    // end when the right joint number is 0 or less. This reads
                                    // bothCutOffCun, so it relies on the main circuit having a
                                    // node whenever ExistCutOffShield is set.
                                    StripSplitJointAssignment cutOffJnt = bothCutOffCun.L.SpecialJoint;
                                    ContactInfo cutOffContact = bothCutOffCun.L;
                                    Location cutOffLocation = Location.Left;
                                    if (bothCutOffCun.R.JointNumber <= 0)  //단독이면 해당 케이스
                                    {
                                        cutOffJnt = bothCutOffCun.R.SpecialJoint;
                                        cutOffContact = bothCutOffCun.R;
                                        cutOffLocation = Location.Right;
                                    }

                                    string cutOffPartNumber = GetSpecialJointShrinkPartNumber(mcsi.CircuitName, cutOffContact, cutOffJnt, wri, wireMap);
                                    if (cutOffLocation == Location.Left)
                                        bothCutOffCun.L.ShrinkTubePartNumber = cutOffPartNumber;
                                    else
                                        bothCutOffCun.R.ShrinkTubePartNumber = cutOffPartNumber;
                                }
                            }
                            else
                            {
                                ApplyShrinkTubeType applyType = ApplyShrinkTubeType.Joint;
                                if (isUltraSonic) applyType = ApplyShrinkTubeType.Ultra;
                                // The compared area is the split's shrink tube total, plus the
                                // main node's cross-section area when that node and its record
                                // exist.
                                double compareArea = csi.GetTotalSquareForShirinkTube();

                                if (bothCutOffCun != null)
                                {
                                    if (bothCutOffCun.Data != null)
                                    {
                                        compareArea += bothCutOffCun.Data.CrossSectionAreaVal;
                                    }
                                }

                                partNumber = PartLibHelper.GetShrinkTubeInternalNumber(applyType, jnt.ShrinkTubeCode, jnt.ShrinkTubeColor, compareArea, 0);
                            }
                        }

                        // Nodes without a parent-side contact get the part number on their end
                        // whose connector id is the main circuit name, left by default. An empty
                        // part number is written too, replacing any earlier value.
                        foreach (CircuitUnionNode csiCun in csi.CircuitUnionNodes)
                        {
                            ContactInfo ci = csiCun.FindParentSideContactInfo(mcsi.CircuitName);
                            if (ci != null)
                            {
                                ci.ShrinkTubePartNumber = partNumber;
                            }
                            else
                            {
                                ci = csiCun.L;
                                if (csiCun.R.Connector.Id.Equals(mcsi.CircuitName)) ci = csiCun.R;
                                ci.ShrinkTubePartNumber = partNumber;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when the flag is set, both arguments are present, the split list is empty and
        /// neither end has a positive joint number.
        /// </summary>
        private static bool IsBothSideCutOffSpecialCore(bool sharpCore, MainCircuitSplitInfo mcsi, CircuitUnionNode cun)
        {
            if (!sharpCore) return false;
            else if (mcsi == null || cun == null) return false;
            else if (mcsi.SplitInfos.Count == 0 && cun.L.JointNumber <= 0 && cun.R.JointNumber <= 0) return true;
            else return false;
        }

        //지면 연결 또는 메인 쉴드 둘 다 없는 경우 조인트 수축 마킹 부분 확인
        private static string GetSpecialJointShrinkPartNumber(string shieldCoreName, ContactInfo ci, StripSplitJointAssignment shieldJnt, WireReferenceInfo wri, Dictionary<string, WireList> wireMap)
        {
            // Returns an empty part number, meaning no tube, when the joint's tube code counts as
            // empty and either the contact has terminals or the core name contains SthChar. With
            // an empty code on an SldChar name, it also returns empty when the matching percent
            // name is one of the multicore's pair wires, or when the multicore's wire type is
            // "Ethernet".
            if (ci.CircuitPoint.Terminals.Count > 0 && PartLibHelper.IsEmptyJointTubeCode(shieldJnt.ShrinkTubeCode)) return "";
            else if (shieldCoreName.Contains(HarnessAppSettings.SthChar) && PartLibHelper.IsEmptyJointTubeCode(shieldJnt.ShrinkTubeCode)) return "";
            else
            {
                //비어 있는 제품 코드만 체크 하기 자체 배열바 렌더러에 의한 부품번호 출력 기능으로 변경됨 
                if ((PartLibHelper.IsEmptyJointTubeCode(shieldJnt.ShrinkTubeCode)) && shieldCoreName.Contains(HarnessAppSettings.SldChar))
                {
                    //차폐가 존재하는지 체크한다.
                    string percentCoreName = shieldCoreName.Replace(HarnessAppSettings.SldChar, HarnessAppSettings.SthChar);
                    // The SldChar name is mapped to its percent name by swapping SldChar for
                    // SthChar, and to its multicore through ShieldSharpCoreNameToMainCoreNameMap
                    // and Shields.
                    string multicoreName = wri.ShieldSharpCoreNameToMainCoreNameMap[shieldCoreName];
                    MulticoreInfo coreInfo = wri.Shields[multicoreName];

                    //sharp가 존재하는 경우는 sharp이랑 percent랑 조립되도록 설정하지만
                    //sharp가 없고 percent는 존재하는 상태의 경우에는 percent도 보이지 않게 init 딴 조치함
                    if (coreInfo.PairWires.Contains(percentCoreName)) return "";

                    //==>이건 TW차폐 제거 2019. 12. 20 - 쉴드도 존재 하지 않는 경우 race인 경우 조인트 수축 튜브 삽입이 되지 않도록 조치
                    if (wireMap[multicoreName].Wiretype.Equals("Ethernet")) return "";
                }

                double compareSum = 0.0;
                int amountOfCore = 0;
                int chkAmount = 0;

                //특수 케이스 일반 전선 케이스는 자기 자신이 일반전선인 경우 자기것을 가지고 쉴드 합계를 가져오는 경우가 존재
                if (ci.ParentCircuitNames.Count == 0)
                {
                    // With no parent circuits, the contact's own core name is looked up instead,
                    // and a name unknown to ShieldSharpCoreNameToMainCoreNameMap gives an empty
                    // result.
                    if (!wri.ShieldSharpCoreNameToMainCoreNameMap.ContainsKey(shieldCoreName)) return "";

                    string multicoreName = wri.ShieldSharpCoreNameToMainCoreNameMap[shieldCoreName];
                    MulticoreInfo coreInfo = wri.Shields[multicoreName];

                    var onlyGeneralCores = coreInfo.OnlyGeneralCores(wri);
                    double myCsaSum = onlyGeneralCores.Select(coreName => wireMap[coreName]).Sum(wireRecord => wireRecord.CrossSectionAreaVal);
                    int myCount = coreInfo.NumOfGeneralCores;

                    compareSum += myCsaSum;
                    amountOfCore += myCount;
                    chkAmount++;
                }
                //일반적인 케이스
                else
                {
                    // Each parent that maps to a shield multicore adds the summed cross-section
                    // area of that multicore's general cores and its general core count. Parents
                    // without a mapping are skipped, and if none map the result is empty.
                    foreach (string pn in ci.ParentCircuitNames)
                    {
                        if (!wri.ShieldSharpCoreNameToMainCoreNameMap.ContainsKey(pn)) continue;

                        string multicoreName = wri.ShieldSharpCoreNameToMainCoreNameMap[pn];
                        MulticoreInfo coreInfo = wri.Shields[multicoreName];

                        var onlyGeneralCores = coreInfo.OnlyGeneralCores(wri);
                        double myCsaSum = onlyGeneralCores.Select(coreName => wireMap[coreName]).Sum(wireRecord => wireRecord.CrossSectionAreaVal);
                        int myCount = coreInfo.NumOfGeneralCores;

                        compareSum += myCsaSum;
                        amountOfCore += myCount;
                        chkAmount++;
                    }
                }

                //연결이 전부 끊키면서 수축튜브 계산이 이루어지지 않을 수 있음
                //소거법으로 채울 수 없도록 하고 수축튜브 업을 수행
                //이렇게 될시 수축튜브 내부에 삽입을 적용할 수 있게됨 - 계산식

                if (chkAmount == 0) return "";

                // Example: two parents whose multicores have general cores summing to 1.0 with 2
                // cores and 0.5 with 1 core give a compareSum of 1.5 and a core count of 3. The
                // count is raised to 4 because there is more than one parent.
                if (ci.ParentCircuitNames.Count > 1) amountOfCore += 1;

                var tubeBonified = ApplyShrinkTubeType.Shield;
                // The shield tube lookup gets the joint's own tube code and colour together with
                // these totals.
                string partNumber = PartLibHelper.GetShrinkTubeInternalNumber(tubeBonified, shieldJnt.ShrinkTubeCode, shieldJnt.ShrinkTubeColor, compareSum, amountOfCore);

                return partNumber;
            }
        }

        /// <summary>
        /// 쉴드 특수 케이스에서 연장 코어 또는 연장 고압 케이블 처럼 중간에 빠진 CircuitUnionNode가 언어 연결이되어있다.
        /// 한쪽은 연결된 UC가 존재하나 한쪽은 존재하지 않아서 구 경로 생성 체크에서 빠졌고 SubListProvider에서 CircuitUnionNode의 값을
        /// CreateWireBomLineData가 호출된 Bom에 생성된 BomLIneData에 메인회로 정보가 없어서 리스팅 되지 않는다.
        /// 쉴드케이스에서 차폐 코어 삭제 하지 않고 단선된 상태만 발생 시키는 조건이 있기 때문 일반선 처럼 UC가 단선되면 Cuts off로 처리함...
        /// 원인을 찾아 처리 하려고 하였으나 작업의 난이도가 매우 높아 하드코딩으로 해결함...
        /// 스트립 차트는 CircuitUnionNode의 갯수에 의존하여 로직이 값음 아마 BomLineData 또한 중간에 연결선이 빠진 형상이 표시되어야 하나
        /// 그퍼는 아닌 것 같음...
        /// </summary>
        public static Dictionary<string, string> GetSkipHolLengthAdjustmentCircuits(Dictionary<string, CircuitUnionNode> cunMap, WireReferenceInfo wri)
        {
            // Walks nodes that are not joined at both ends and are not special cores. For the
            // junction end it finds the parent node under that end's ParentCircuitName, logging to
            // Debug and skipping when the parent has no node. When both ends report IsJunction,
            // the right end is taken as the joint side.
            List<CircuitUnionNode> cunList = new List<CircuitUnionNode>(cunMap.Values);
            Dictionary<string, string> fillCutOffCircuits = new Dictionary<string, string>();

            foreach (CircuitUnionNode cun in cunList)
            {
                if (cun.IsBothJoints) continue; //양쪽 조인트가 연결된 회로는 고려하지 않는다. 한쪽 커넥터하고만 연결된 조인트만 체크함

                if (wri.IsSpecialCore(cun.CircuitName)) continue; //조인트 -> 차폐 or 고압 케이블이였어서 일반 회로가 아니면 false **제안서

                //체크된 회로의 부모가 연결된 회로 확인된 조인트 회로의 깡통 부모를 체크
                string bothJntCunName = ""; string chkCunName = "";
                ContactInfo jntInfo = null, chkInfo = null;

                if (cun.L.IsJunction)
                {
                    jntInfo = cun.L; chkInfo = cun.R;
                }

                if (cun.R.IsJunction)
                {
                    jntInfo = cun.R; chkInfo = cun.L;
                }

                if (jntInfo == null || chkInfo == null) continue; //메인조인트 모두 발견 하지 못한 경우는 예외 처리에 포함할 필요가 없음 !!

                // The junction end's ParentCircuitName names the node the other side hangs from,
                // and an empty name leaves nothing to check.
                bothJntCunName = jntInfo.ParentCircuitName; //연결된 반대쪽 부모 CircuitUnionNode의 회로명
                if (string.IsNullOrEmpty(bothJntCunName)) continue;

                if (!cunMap.ContainsKey(bothJntCunName))
                {
                    Debug.WriteLine("조인트 부모 없음 : " + cun.CircuitName + " [부모 회로 : " + bothJntCunName + "]");
                    continue;
                }

                if (wri.IsSpecialCore(bothJntCunName)) continue; //메인 차폐 또는 메인 고압케이블이였어서 일반 회로가 아니면 false **제안서

                chkCunName = chkInfo.Connector.Id; //연결되지 않은 쪽 조인트 커넥터 체크 대상

                //키가 존재하지 않는 경우 도출 못함...
                CircuitUnionNode brCun = cunMap[bothJntCunName]; //대상 회로 
                // The parent's non-junction connector ids are compared with the connector id at
                // this node's other end.
                string brcCunName1 = "", brcCunName2 = ""; //비교 회로
                if (!brCun.L.IsJunction) brcCunName1 = brCun.L.Connector.Id; //왼쪽이 조인트가 아니면 할당
                if (!brCun.R.IsJunction) brcCunName2 = brCun.R.Connector.Id; //오른쪽이 조인트가 아니면 할당

                if (brcCunName1.Equals(chkCunName) || brcCunName2.Equals(chkCunName))
                {
                    //정확하게 상위의 커넥터가 존재하는 케이스가 아님 대충 붙여주는 케이스 이거 처럼 
                    //이 경우는 해당 회로에 대해서 패쓰
                }
            }

            return fillCutOffCircuits;
        }

        /// <summary>
        /// Gives the area that one main or parent circuit adds to a joint terminal lookup. It is 0
        /// without a node. For an IsSharpCore name it is the shield cross-section area of its
        /// special wire, or 0 when there is none. Otherwise it is the record's
        /// JointCrossSectionArea when above 0.00001, else its CrossSectionAreaVal, or 0 without a
        /// record; the small threshold treats a zero stored joint area as unset.
        /// </summary>
        private static double MainCsaForFindJointTml(WireReferenceInfo wri, Dictionary<string, CircuitUnionNode> cunMap, string circuitName)
        {
            if (!cunMap.ContainsKey(circuitName)) return 0.0;

            double mainCsa = 0.0;

            if (wri.IsSharpCore(circuitName))
            {
                BsonDocument specialWire = wri.GetSpecialWire(circuitName);
                if (specialWire != null)
                {
                    mainCsa = SpecialWireGetter.ShieldCrossSectionArea(specialWire);
                }
            }
            else
            {
                if (cunMap[circuitName].Data != null)
                {
                    double holDividedCsa = cunMap[circuitName].Data.JointCrossSectionArea;
                    if (holDividedCsa > 0.00001) mainCsa = holDividedCsa;
                    else mainCsa = cunMap[circuitName].Data.CrossSectionAreaVal;
                }
            }

            return mainCsa;
        }

        /// <summary>
        /// 멀티 바인드 단자의 차이는 색상뿐이므로 극히 일부 색상 차이가 발생하는 경우는 예외처리한다
        /// </summary>
        private static bool ContainsDiffPlateMaterial(List<CircuitUnionNode> cuns, string contactPointId)
        {
            // Returns true as soon as a later node's contact at the point has a different
            // PlateMaterial from the reference. Nodes without a contact there are ignored, the
            // comparison is an exact string match, and false means none differed.
            int cunCount = cuns.Count;
            int checkStartIndex = 0;
            string myPlate = "";

            for (int i = 0; i < cunCount; i++)
            {
                ContactInfo found = cuns[0].FindContactInfo(contactPointId);
                if (found != null)
                {
                    myPlate = found.CircuitPoint.PlateMaterial;
                    checkStartIndex = i + 1;
                    break;
                }
            }

            for (int i = checkStartIndex; i < cunCount; i++)
            {
                ContactInfo cunCt = cuns[i].FindContactInfo(contactPointId);
                if (cunCt != null)
                {
                    if (myPlate.Equals(cunCt.CircuitPoint.PlateMaterial) == false) return true;
                }
            }

            return false;
        }

        //shrink tube preview 대상에 추가함 - 다이얼로그에서 같은 형상으로만 결속하여 생성
        private static void AddEarthAttachedWire(CircuitUnionNode cun, ContactInfo ci,
            Dictionary<string, List<WireList>> earthConnMap, Dictionary<string, ConnectorAssignment> connMap)
        {
            // Junction ends and connectors without a shrink tube code are not collected. The first
            // sighting of a connector registers it in both maps, so connMap holds an entry for
            // every key of earthConnMap.
            if (ci.IsJunction) return;

            ConnectorAssignment conn = ci.Connector;

            if (string.IsNullOrEmpty(conn.ShrinkTubeCode)) return;

            if (!earthConnMap.ContainsKey(conn.Id))
            {
                connMap.Add(conn.Id, conn);
                earthConnMap.Add(conn.Id, new List<WireList>());
            }

            List<WireList> records = earthConnMap[conn.Id];
            // A null Data is added as it is, and SetEarthAttachedShrinkLib then skips the whole
            // connector.
            records.Add(cun.Data);
        }

        /// <summary>
        /// Collects each distinct strip split joint used as the connector at either end of any
        /// node, then returns CheckJointPosition's errors for them. Ends whose connector is not a
        /// strip split joint are ignored.
        /// </summary>
        public static List<WireConnectionError> jointPositionErrCircuitUnionNodes(IHarnessDesign m_outDesign, Dictionary<string, CircuitUnionNode> cunMap)
        {
            List<WireConnectionError> jReturn = new List<WireConnectionError>();
            Dictionary<string, StripSplitJointAssignment> jReturnMap = new Dictionary<string, StripSplitJointAssignment>();

            foreach (CircuitUnionNode RloU in cunMap.Values)
            {
                StripSplitJointAssignment RloJnt = RloU.L.Connector as StripSplitJointAssignment;

                if (RloJnt != null)
                { if (!jReturnMap.ContainsKey(RloJnt.Id)) jReturnMap.Add(RloJnt.Id, RloJnt); }

                StripSplitJointAssignment RroJnt = RloU.R.Connector as StripSplitJointAssignment;

                if (RroJnt != null)
                { if (!jReturnMap.ContainsKey(RroJnt.Id)) jReturnMap.Add(RroJnt.Id, RroJnt); }
            }

            jReturn.AddRange(CheckJointPosition(m_outDesign, cunMap, jReturnMap));
            return jReturn;

        }

        private static List<WireConnectionError> CheckJointPosition(IHarnessDesign m_outDesign, Dictionary<string, CircuitUnionNode> cunMap, Dictionary<string, StripSplitJointAssignment> jntMap)
        {
            List<WireConnectionError> err = new List<WireConnectionError>();

            foreach (var joint in jntMap.Values)
            {
                // Box joints are skipped. For the others, the main circuit name and each shield
                // circuit name on either side are checked against cunMap.
                if (joint.IsBoxJoint) continue;
                Dictionary<string, string> jointedUnionNodes = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(joint.MainCircuit)) jointedUnionNodes.Add(joint.MainCircuit, joint.MainCircuit);

                // Shield circuit names are keyed with SldChar removed, so a shield circuit is
                // checked against the node of its base name, while any error is reported under the
                // full shield name.
                foreach (var shieldCircuitName in joint.LeftJointInfo.CircuitNames.Where(w => w.Contains(HarnessAppSettings.SldChar)))
                    jointedUnionNodes.Add(shieldCircuitName.Replace(HarnessAppSettings.SldChar, ""), shieldCircuitName);

                foreach (var shieldCircuitName in joint.RightJointInfo.CircuitNames.Where(w => w.Contains(HarnessAppSettings.SldChar)))
                    jointedUnionNodes.Add(shieldCircuitName.Replace(HarnessAppSettings.SldChar, ""), shieldCircuitName);

                // Each found node must have the segment between the joint's two head nodes in its
                // HolPath. A negative index adds an error with 0 as its second argument and the
                // off-path message.
                foreach (var _mapping in jointedUnionNodes.Where(W => cunMap.ContainsKey(W.Key)))
                {
                    var circuit = cunMap[_mapping.Key];
                    var _Segment = WiringSystem.Presentor.Helper.FindHelper.GetSegmentModelByFromToNodeID(m_outDesign, joint.LeftJointInfo.HeadNodeId, joint.RightJointInfo.HeadNodeId);
                    var idx = circuit.TopologyIndexInHolePath(_Segment.Id);

                    //해당 회로가 다른 경로
                    if (idx < 0)
                    {
                        var chkErr = new WireConnectionError(_mapping.Value, 0);
                        chkErr.Message = "조인트가 경로를 벗어났습니다.";
                        err.Add(chkErr);
                    }
                }


            }

            return err;
        }

    }
}
