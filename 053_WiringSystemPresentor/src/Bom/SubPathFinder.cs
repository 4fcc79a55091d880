/*
 * Builds, for one circuit union, an ordered list of topology items running node, segment, node
 * between its two ends, adding split-joint nodes and segments where an end is a junction. Find
 * calls Init to reset the per-union fields, pick the search nodes and case, and build forward and
 * reverse cache keys. It then reuses a cached path or searches the design with PathFinder and
 * SubDFS, trims and re-orients the result, and inserts the joints. Both paths and segment maps are
 * cached under both keys for the finder's lifetime. ToSegmentMap must follow Find for the same
 * union, since it reads the key and cache flag that Find left behind.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Diagnostics;
using Lemonade;
using Lemonade.Core;
using WiringSystem.Model;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// The fields below from _cun to _differentKey describe only the union last passed to Find, so
    /// calls on one instance must not interleave.
    /// </summary>
    public class SubPathFinder
    {
        private readonly IHarnessDesign _design;
        /// <summary>
        /// Read only by GetJointAttachedSegmentId, which looks up a junction connector's one-to-one
        /// relation and takes its parent relation id as the joint's segment id.
        /// </summary>
        private readonly IRelationContainer    _rc;

        private CircuitUnionNode _cun;
        /// <summary>
        /// Search start and end nodes, set by SetFromToNodeAndSubCategory; for joint ends these are
        /// a joint's head node, not the joint itself.
        /// </summary>
        private Node             _fn;
        private Node             _tn;
        private SubCategory      _subCatg;
        /// <summary>
        /// Reused for every key build; KeyPair clears it before each use.
        /// </summary>
        private System.Text.StringBuilder _sb;
        /// <summary>
        /// Lives across Find calls, so a pair of ends seen before in either direction is answered
        /// without a new search.
        /// </summary>
        private Dictionary<string, List<TopologyItem>>       _pathCacheMap;
        private Dictionary<string, Dictionary<string, Segment>> _segmentCacheMap;
        /// <summary>
        /// Joint id to the segment that joint sits on; cleared in every Init and filled only for
        /// junction ends.
        /// </summary>
        private Dictionary<string, string>      _jntIdToAttachedSegmentIdMap;
        private string _jntAttachedSegmentId1;
        private string _jntAttachedSegmentId2;
        private string _forwardKey;
        private string _reverseKey;
        /// <summary>
        /// Set when Find answered from the cache, telling ToSegmentMap to return the stored map
        /// instead of building one.
        /// </summary>
        private bool _useCache;
        /// <summary>
        /// False when the forward and reverse keys are equal, so nothing is stored twice under one
        /// key.
        /// </summary>
        private bool _differentKey;

        private SubPathAlgorithm _pathAlgorighm;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="resultDesign"></param>
        /// <param name="orgRc"></param>
        public SubPathFinder(IHarnessDesign resultDesign, IRelationContainer orgRc)
        {
            _design = resultDesign;
            _rc     = orgRc;

            // Create the key builder, the search algorithm and the three maps once, so the caches
            // outlive individual Find calls.
            _sb = new System.Text.StringBuilder();
            _pathAlgorighm = new SubDFS();
            _pathCacheMap                = new Dictionary<string, List<TopologyItem>>();
            _segmentCacheMap             = new Dictionary<string, Dictionary<string, Segment>>();
            _jntIdToAttachedSegmentIdMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// Sub-Main,
        /// </summary>
        /// <param name="cun"></param>
        /// <returns></returns>
        public List<TopologyItem> Find(CircuitUnionNode cun)
        {
            Init(cun);

            // A hit returns the stored list itself, not a copy.
            if (ContainsPathFromCache(_forwardKey))
            {
                _useCache = true;
                return _pathCacheMap[_forwardKey];
            }
            
            // 2개 경로 이상인 Case, 수동으로 분리해야 한다. (지 로 주)
            var nodePaths = PathFinder.FindPathMulti(_fn, _tn, _design);
            if (nodePaths.Count > 1) return null;

            var path = new List<TopologyItem>();
        
            if (_cun.NotJointedCircuit) // 일반적인 Case
            {
                path = GetPath(); 
            }
            else if (IsBothJointsAreSameSegmentAttached) // Short Case
            {
                path = GetPathBothJointsAreSameSegment();
            }
            else 
            {
                // joint 근처에 공통 node가 있는 지 검사 한다.
                var sharedNodeId = ShareNodeIdFromNearBothJoints;
                if (!string.IsNullOrEmpty(sharedNodeId))
                {
                    path = new List<TopologyItem> { (TopologyItem)GetNode(sharedNodeId) };
                }
                else
                {
                    path = GetPath();
                }

                // Routing에서 출발 방향과 Circuit에서 출발 방향이 다르다.
                if (_subCatg == SubCategory.LeftJoint) path.Reverse();

                // [left,right]Joint 삽입한다.
                InsertPathOnJoint(path, _cun.L.Joint);
                InsertPathOnJoint(path, _cun.R.Joint);
            }

            // On a fresh search the caller gets this list while the cache keeps copies.
            ApplyCacheResult(path);

            return path;
        }

        /// <summary>
        /// Keeps the items at odd indices, assuming nodes at even ones; for [n1, s1, n2, s2, n3]
        /// this yields s1 and s2, and an empty path yields an empty map.
        /// </summary>
        public Dictionary<string, Segment> ToSegmentMap(List<TopologyItem> path)
        {
            // Find hit the cache, so a map was already stored under this key.
            if (_useCache) return _segmentCacheMap[_forwardKey];
            
            var map = new Dictionary<string, Segment>();
            int count = path.Count;
            for (int i = 1; i < count; i += 2)
            {
                TopologyItem item = path[i];
                map.Add(item.Id, item as Segment);
            }

            // Both caches are filled under the same keys, so a freshly searched path has no map
            // yet and these adds meet no existing key.
            _segmentCacheMap.Add(_forwardKey, map);
            if (_differentKey) _segmentCacheMap.Add(_reverseKey, map);

            return map;
        }

        #region Private Members

        /// <summary>
        /// 경로를 저장한 Key가 있는지 확인
        /// </summary>
        /// <param name="pathKey"></param>
        /// <returns></returns>
        private bool ContainsPathFromCache(string pathKey)
        {
            if (_pathCacheMap.ContainsKey(pathKey)) return true;
            return false;
        }

        /// <summary>
        /// Initialize for each sub union
        /// </summary>
        /// <param name="cun"></param>
        private void Init(CircuitUnionNode cun)
        {
            _cun = cun;

            // Order matters: the case must be set before the keys, since FromToNodeIdPair asserts
            // it, and joint segments are recorded only after ClearAll has emptied the map.
            ClearAll();
            SetFromToNodeAndSubCategory();
            SetCacheKeys();
            SetJointAttachedSegmentIds();
        }

        /// <summary>
        /// 공통 사용들을 초기화
        /// </summary>
        private void ClearAll()
        {
            _useCache      = false;
            // Assume distinct keys until SetCacheKeys proves otherwise.
            _differentKey  = true;
            // Resetting to None lets the assert in FromToNodeIdPair catch a key build before the
            // case is chosen.
            _subCatg       = SubCategory.None;
            _jntIdToAttachedSegmentIdMap.Clear();
        }
        
        /// <summary>
        /// 경로경색을 시작할 출발지 접속부 노드(From)와 목적지 접속부 노드(To)을 셋팅하고 
        /// subPath의 Case를 결정한다.
        /// </summary>
        private void SetFromToNodeAndSubCategory()
        {
            if (_cun.NotJointedCircuit) // 일반적인 Case
            {
                _subCatg = SubCategory.General;
                _fn = _cun.L.StickNode;
                _tn = _cun.R.StickNode;
            }
            else if (_cun.IsBothJoints) // BothJoint-Case
            {
                _subCatg = SubCategory.BothJoint;
                // Both ends are joints: search from the left joint's right head node to the right
                // joint's left head node.
                _fn = GetNode(_cun.L.Joint.RightJointInfo.HeadNodeId);
                _tn = GetNode(_cun.R.Joint.LeftJointInfo.HeadNodeId);
            }
            else if (_cun.L.IsJunction) // LeftJoint-Case (Node - Joint)
            {
                _subCatg = SubCategory.LeftJoint;
                // Start at the right end's stick node and search toward the left joint's right
                // head node; Find reverses the result afterwards.
                _fn = _cun.R.StickNode;
                _tn = GetNode(_cun.L.Joint.RightJointInfo.HeadNodeId);
            }
            else // RightJoint-Case (Joint - Node)
            {
                _subCatg = SubCategory.RightJoint;
                _fn = _cun.L.StickNode;
                _tn = GetNode(_cun.R.Joint.LeftJointInfo.HeadNodeId);
            }
        }
        
        /// <summary>
        /// Set Cace keys.
        /// </summary>
        private void SetCacheKeys()
        {
            Pair<string, string> key = KeyPair();
            _forwardKey = key.FirstItem;
            _reverseKey = key.SecondItem; 
            // For example, equal from and to ids "N1" give "N1N1" both ways, so only one cache
            // entry is made.
            if (_forwardKey.Equals(_reverseKey)) _differentKey = false;
        }

        /// <summary>
        /// joint의 경계 Segment를 찾는다.
        /// </summary>
        private void SetJointAttachedSegmentIds()
        {
            // 실제 path 중, joint에 연 결된 segment_id를 찾는다.
            _jntAttachedSegmentId1 = GetJointAttachedSegmentId(_cun.L);
            // Only a junction end returns a non-empty id, so non-junction ends add nothing to the
            // map.
            if (!string.IsNullOrEmpty(_jntAttachedSegmentId1)) _jntIdToAttachedSegmentIdMap.Add(_cun.L.Joint.Id, _jntAttachedSegmentId1);

            _jntAttachedSegmentId2 = GetJointAttachedSegmentId(_cun.R);
            if (!string.IsNullOrEmpty(_jntAttachedSegmentId2)) _jntIdToAttachedSegmentIdMap.Add(_cun.R.Joint.Id, _jntAttachedSegmentId2);
        }

        /// <summary>
        /// 경로 생성에 사용할, 출발지 및 목적지 node, 접속부의 id를 조합하여 생성
        /// </summary>
        /// <returns></returns>
        private Pair<string, string> KeyPair()
        {
            // Keys use joint ids where an end is a joint, unlike _fn and _tn, which hold the
            // joints' head nodes.
            Pair<string, string> ids = FromToNodeIdPair();
            
            _sb.Clear();
            _sb.Append(ids.FirstItem);
            _sb.Append(ids.SecondItem);
            string forwardKey = _sb.ToString();

            // For ids "N1" and "J2" the forward key is "N1J2" and the reverse key is "J2N1".
            _sb.Clear();
            _sb.Append(ids.SecondItem);
            _sb.Append(ids.FirstItem);
            string reverseKey = _sb.ToString();

            return new Pair<string, string>(forwardKey, reverseKey);
        }
        
        private Pair<string, string> FromToNodeIdPair()
        {
            #region P.R.E

            Debug.Assert(_subCatg != SubCategory.None);

            #endregion
            var fromId = "";
            var toId   = "";
            // With no default branch, the None case leaves both ids empty.
            switch (_subCatg)
            {
                case SubCategory.General:
                    fromId = _cun.L.StickNode.Id;
                    toId   = _cun.R.StickNode.Id;
                    break;
                case SubCategory.LeftJoint:
                    fromId = _cun.L.Joint.Id;
                    toId   = _cun.R.StickNode.Id;
                    break;
                case SubCategory.RightJoint:
                    fromId = _cun.L.StickNode.Id;
                    toId   = _cun.R.Joint.Id;
                    break;
                case SubCategory.BothJoint:
                    fromId = _cun.L.Joint.Id;
                    toId   = _cun.R.Joint.Id;
                    break;
            }

            return new Pair<string, string>(fromId, toId);
        }

        /// <summary>
        /// 경로를 받아온다. 
        /// BothJoints-Case (지) (주) 에서, 지 > 주 는 출발지와 목적지는 다르지만, 지노드와 주노드가 같은 Id가 될 수 있다.
        /// </summary>
        /// <returns>Route List</returns>
        private List<TopologyItem> GetPath()
        {
            // When both ends share one node, the General case has no path at all, while a joint
            // case keeps that single node for joint insertion.
            if (_fn.Id.Equals(_tn.Id)) // (지)-|
            {
                if(_subCatg == SubCategory.General) return new List<TopologyItem>();
                return new List<TopologyItem> { (TopologyItem)_fn };
            }

            /// [지]에서 [주]의 경로를 찾는다.
            List<Node> nodePath = _pathAlgorighm.FindMonoPath(_design, _fn, _tn);
            
            // 1개의 경로만 나왔다. 즉, 지 > 주 로 선이 연결되어 있지 않다는 이야기
            if (nodePath.Count <= 1) return new List<TopologyItem>(); 
            
            // 지의 반대쪽에 있는 경로일 수 있으니, 방향성을 보정한다.
            return GetAdjustPath(nodePath);
        }

        /// <summary>
        /// nodePath의 방향성을 정비한다.
        /// </summary>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        private List<TopologyItem> GetAdjustPath(List<Node> nodePath)
        {
            // A two-node route whose only segment carries the single joint collapses to the stick
            // node.
            var subPath = GetSingleSegmentJointPath(nodePath);
            if (subPath != null) return subPath;

            var path = GetSegmentInsertedPath(nodePath);

            // This is the last index of the trimmed path; it is -1 when every node pair was
            // skipped.
            var pathCount = path.Count - 1;
            var pnLastIdx = nodePath.Count - 1;
            var lastNode = nodePath[pnLastIdx];

            if (pathCount < 0)
            {
                path.Add(lastNode);
                return path;
            }

            var lastSegment = path[pathCount] as Segment;
            // A path ending in a segment is closed with the last searched node; one ending in a
            // node is left as it is.
            if (lastSegment != null) path.Add(lastNode);
            
            return path;
        }

        private List<TopologyItem> GetSingleSegmentJointPath(List<Node> nodePath)
        {
            var count = nodePath.Count;
            // This applies only when the route is exactly two nodes and only one end is a joint.
            if (count == 2 && _cun.IsSingleJoint)
            {
                if (_cun.L.IsJunction)
                {
                    // If the joint's two head nodes are these two nodes, the joint lies on the
                    // only segment between them.
                    if (IsOnSameSegment(_cun.L.Joint, nodePath[0].Id, nodePath[1].Id))
                        return new List<TopologyItem>{(TopologyItem)_cun.R.StickNode};
                }
                else
                {
                    if(IsOnSameSegment(_cun.R.Joint, nodePath[0].Id, nodePath[1].Id))
                        return new List<TopologyItem> { (TopologyItem)_cun.L.StickNode };
                }
            }

            return null;
        }

        private List<TopologyItem> GetSegmentInsertedPath(List<Node> nodePath)
        {
            var nodeCount = nodePath.Count;
            var maxIdx = nodeCount - 1;

            var path = new List<TopologyItem>();
            for (var i = 0; i < maxIdx; i++)
            {
                Node curNode = nodePath[i];
                Node nextNode = nodePath[i + 1];

                // Pairs with no common segment are skipped entirely.
                string shareSegmentId = FindShareSegment(curNode, nextNode);
                if (string.IsNullOrEmpty(shareSegmentId)) continue;

                var insertSegment = true;

                // A segment that a joint sits on is left out here; InsertPathOnJoint later adds a
                // joint segment in its place.
                if (shareSegmentId.Equals(_jntAttachedSegmentId1) || shareSegmentId.Equals(_jntAttachedSegmentId2))
                    insertSegment = false;

                if (insertSegment)
                {
                    Segment segment = GetSegment(shareSegmentId);
                    path.Add(curNode);
                    path.Add(segment);
                }
                else
                {
                    // On the first pair the start node is dropped along with the joint segment.
                    // For nodes [A,B,C] where A-B carries a joint, this gives [B, s2], and
                    // GetAdjustPath adds C.
                    if (i > 0)
                    {
                        path.Add(curNode);
                    }
                }
            }

            return path;
        }

        private string FindShareSegment(Node n1, Node n2)
        {
            var curEmpty = "";

            // This returns the first common segment in n1's order, or an empty string if none
            // exists.
            foreach (var c1 in n1.ConnectedSegments)
            {
                foreach (var c2 in n2.ConnectedSegments)
                {
                    if (c1.SegmentId.Equals(c2.SegmentId))
                    {
                        curEmpty = c1.SegmentId;
                        return curEmpty;
                    }
                }
            }

            return curEmpty;
        }

        /// <summary>
        /// Joint의 이전 and 다음 ID가 같은 Segment에 놓여 있는지 여부
        /// </summary>
        /// <param name="sja"></param>
        /// <param name="prevNodeId"></param>
        /// <param name="nextNodeId"></param>
        /// <returns></returns>
        private bool IsOnSameSegment(StripSplitJointAssignment sja, string prevNodeId, string nextNodeId)
        {
            // True only if both head nodes are among the two ids, in either order; for heads P and
            // Q with ids Q and P, both flags are true.
            bool isLeftConnected  = sja.LeftJointInfo.HeadNodeId.Equals(prevNodeId) || sja.LeftJointInfo.HeadNodeId.Equals(nextNodeId);
            bool isRightConnected = sja.RightJointInfo.HeadNodeId.Equals(prevNodeId) || sja.RightJointInfo.HeadNodeId.Equals(nextNodeId);

            if (isLeftConnected && isRightConnected) return true;
            return false;
        }

        /// <summary>
        /// id로 해당 item을 반환
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private Node GetNode(string id)
        {
            Node node = _design.Document.Topologies.FindItem<Node>(id);
            return node;
        }

        private Segment GetSegment(string id)
        {
            Segment segment = _design.Document.Topologies.FindItem<Segment>(id);
            return segment;
        }

        /// <summary>
        /// joint의 양끝 Node는 어차피 조인트로 연결되어 있을 수 밖엔 없다.
        /// 따라서 이 경우는 고려할 필요가 없다.
        /// </summary>
        /// <returns></returns>
        private bool IsBothJointsAreSameSegmentAttached // (주)-|-(지)
        {
            get
            {
                // A missing id on either side means at least one end is not a junction.
                if (string.IsNullOrEmpty(_jntAttachedSegmentId1) || string.IsNullOrEmpty(_jntAttachedSegmentId2)) 
                    return false;
                else if(_jntAttachedSegmentId1.Equals(_jntAttachedSegmentId2))
                    return true;
                
                return false;
            }
        }

        /// <summary>
        /// joint 근처에 공통 node가 있는 지 검사 한다.
        /// </summary>
        private string ShareNodeIdFromNearBothJoints
        {
            get
            {
                // Only meaningful when both ends are joints.
                if (!_cun.IsBothJoints) return "";

                StripSplitJointAssignment jnt1 = _cun.L.Joint;
                StripSplitJointAssignment jnt2 = _cun.R.Joint;

                #region P.R.E:
                Dictionary<string, int> nodeCntMap = new Dictionary<string, int>();
                #endregion P.R.E:
                // The four head-node pairings are tried in this order, and the first match wins.
                if (jnt1.LeftJointInfo.HeadNodeId.Equals(jnt2.LeftJointInfo.HeadNodeId))   return jnt1.LeftJointInfo.HeadNodeId;
                if (jnt1.LeftJointInfo.HeadNodeId.Equals(jnt2.RightJointInfo.HeadNodeId))  return jnt1.LeftJointInfo.HeadNodeId;
                if (jnt1.RightJointInfo.HeadNodeId.Equals(jnt2.LeftJointInfo.HeadNodeId))  return jnt1.RightJointInfo.HeadNodeId;
                if (jnt1.RightJointInfo.HeadNodeId.Equals(jnt2.RightJointInfo.HeadNodeId)) return jnt1.RightJointInfo.HeadNodeId;

                return "";
            }
        }
         
        /// <summary>
        /// Joint의 실제 연결된 Segment를 받아온다. (주)-[Joint]-(주)
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        private string GetJointAttachedSegmentId(ContactInfo ci)
        {
            // Only junction ends have an attached segment.
            if (!ci.IsJunction) return "";

            IOneToOneRelation o2oRelation = _rc.OneToOneRelations[ci.Connector.Id];

            string segId = o2oRelation.ParentRelationId;

            return segId;
        }

        private List<TopologyItem> GetPathBothJointsAreSameSegment()
        {
            var first  = _cun.L.Connector as StripSplitJointAssignment;
            var second = _cun.R.Connector as StripSplitJointAssignment;

            // Each joint's left length is its position along the shared segment, so their
            // difference is the span between them.
            double jnt1L = first.LeftJointInfo.Length.Component;
            double jnt2L = second.LeftJointInfo.Length.Component;

            double segVlen = 0.0;
            // The joint with the smaller left length becomes first. For 30 and 120 the span is 90
            // with the 30 joint first; equal lengths swap and give 0.
            if (jnt2L > jnt1L)
            {
                segVlen = jnt2L - jnt1L; 
            }
            else
            {
                UsefulUtil.Swap(ref first, ref second);
                segVlen = jnt1L - jnt2L;
            }

            // These are new nodes named by the joint ids, not items read from the design.
            var n1 = new Node { Id = first.Id };
            var n2 = new Node { Id = second.Id };

            var seg = new Segment
            {
                Id          = _jntIdToAttachedSegmentIdMap[first.Id],
                StartNodeId = n1.Id,
                EndNodeId   = n2.Id
            };
            // The span is stored as the segment's virtual length.
            seg.Properties.Add(new SegmentProperty { VirtualLength = new HarnessLength { Value = new NumericalValue { Component = segVlen } } });

            var path = new List<TopologyItem> {n1, seg, n2};

            return path;
        }
        
        private void InsertPathOnJoint(List<TopologyItem> path, StripSplitJointAssignment sja)
        {
            if (sja == null) return;

            // Joint insertion is skipped when the path is empty or neither path end is one of the
            // joint's head nodes.
            var info = GetInsertNodeAndSegmentInfo(path, sja);
            if (info == null) return;

            var ns = GetInsertNodeAndSegment(sja, info);

            InsertNodeAndSegment(path, ns, info.ThirdItem);
        }
            
        /// <summary>
        /// joint가 들어갈 위치와, joint와 연결된 segment길이등의 정보를 추출한다.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="sja"></param>
        /// <returns></returns>
        private Triple<SplitJointInfo, TopologyItem, int> GetInsertNodeAndSegmentInfo(List<TopologyItem> path, StripSplitJointAssignment sja)
        {
            int pathCount = path.Count;
            // An empty path has no end to attach the joint to.
            if (pathCount == 0) return null;

            SplitJointInfo leftJntInfo  = sja.LeftJointInfo;
            SplitJointInfo rightJntInfo = sja.RightJointInfo;
            
            var first       = path[0];
            int pathLastIdx = pathCount - 1;
            var last        = path[pathLastIdx];

            // The first item is checked before the last and the left head before the right, so a
            // one-item path always matches at index 0.
            if (first.Id.Equals(leftJntInfo.HeadNodeId))  return new Triple<SplitJointInfo, TopologyItem, int>(leftJntInfo,  first, 0);
            if (first.Id.Equals(rightJntInfo.HeadNodeId)) return new Triple<SplitJointInfo, TopologyItem, int>(rightJntInfo, first, 0);
            
            if (last.Id.Equals(leftJntInfo.HeadNodeId))   return new Triple<SplitJointInfo, TopologyItem, int>(leftJntInfo, last, pathLastIdx);
            if (last.Id.Equals(rightJntInfo.HeadNodeId))  return new Triple<SplitJointInfo, TopologyItem, int>(rightJntInfo, last, pathLastIdx);

            return null;
        }

        /// <summary>
        /// joint가 삽입될 Node-Segment쌍을 돌려준다.
        /// </summary>
        /// <param name="sja"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private Pair<Node, Segment> GetInsertNodeAndSegment(StripSplitJointAssignment sja, Triple<SplitJointInfo, TopologyItem, int> info)
        {
            var jointNode = new Node{ Id = sja.Id };
#region P.R.E:
            string startId = "", endId = "";
            #endregion P.R.E:
            // At index 0 the new segment runs from the joint to the path's first item; otherwise
            // it runs from the last item to the joint.
            if (info.ThirdItem == 0) // path의 첫 부분에 있음
            {
                startId = sja.Id;
                endId   = info.SecondItem.Id;
            }
            else
            {
                startId = info.SecondItem.Id;
                endId   = sja.Id;
            }

            var jointSegment = new Segment { StartNodeId = startId, EndNodeId = endId };
            // Without a recorded attached segment the joint segment keeps its default id.
            if (_jntIdToAttachedSegmentIdMap.ContainsKey(sja.Id)) jointSegment.Id = _jntIdToAttachedSegmentIdMap[sja.Id];

            jointSegment.Properties.Add(new SegmentProperty
            {
                VirtualLength = new HarnessLength { Value = new NumericalValue { Component = info.FirstItem.Length.Component } }
            });

            return new Pair<Node, Segment>(jointNode, jointSegment);
        }

        /// <summary>
        /// path 적절한 위치에 주어진 node, segment를 삽입
        /// </summary>
        /// <param name="path"></param>
        /// <param name="ns"></param>
        /// <param name="idx"></param>
        private void InsertNodeAndSegment(List<TopologyItem> path, Pair<Node, Segment> ns, int idx)
        {
            Node     n = ns.FirstItem;
            Segment  s = ns.SecondItem;
            // Prepends by reversing, appending and reversing back: [A,s,B] becomes [J,sj,A,s,B].
            if (idx == 0)
            {
                path.Reverse();
                path.Add(s);
                path.Add(n);
                path.Reverse();    
            }
            else
            {
                path.Add(s);
                path.Add(n);
            }
        }

        private void ApplyCacheResult(List<TopologyItem> path)
        {
            // The forward entry is a copy, so later insertions into the returned list do not
            // change the cache.
            var fwdPath = new List<TopologyItem>(path);
            _pathCacheMap.Add(_forwardKey, fwdPath);
            if (_differentKey)
            {
                var revPath = new List<TopologyItem>(path);
                // The reverse key receives the path in reverse order, so a later lookup from the
                // other end gets items in its own direction.
                revPath.Reverse();
                _pathCacheMap.Add(_reverseKey, revPath);
            }
        }
        #endregion Private Members
    }
}
