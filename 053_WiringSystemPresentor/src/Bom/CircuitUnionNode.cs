#region[ Using Directive ]

using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using WiringSystem.Model;
using Model = WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
// using WiringSystem.Presentor.Assembly; (no file declares this namespace)
// using WiringSystem.Presentor.Drawing; (no file declares this namespace)
using WiringSystem.Presentor.Management;

#endregion

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// 보조 정보를 포함하고 있는 UnionNode 이다.
    /// </summary>
    public class CircuitUnionNode : DoubleLinkNode<WireList>
    {
        #region Properties
        /// <summary>
        /// circuit 이름
        /// </summary>
        public string CircuitName { get; set; }
        /// <summary>
        /// PairNumber 란
        /// </summary>
        public string PairNumber { get; set; }
        /// <summary>
        /// 고압 PairNumber 란
        /// </summary>
        public string HVPairNumber { get; set; }

        /// <summary>
        /// 차폐일 때 그룹번호
        /// </summary>
        public string GroupNo { get; set; }

        /// <summary>
        /// 회로의 왼쪽 콘택트
        /// </summary>
        public ContactInfo L { get; set; }
        /// <summary>
        /// 회로의 오른쪽 콘택트
        /// </summary>
        public ContactInfo R { get; set; }
        /// <summary>
        /// 회로의 Hole Path
        /// Segment id, Segment 형태로 가진다.
        /// </summary>
        public Dictionary<string, Segment> Path { get; set; }
        /// <summary>
        /// 가설 원판에서의 경로
        /// Segment or Node
        /// </summary>
        public List<TopologyItem> HolPath { get; set; }
        /// <summary>
        ///  회로 경로 길이
        /// </summary>
        public double RouteLength { get; set; }
        /// <summary>
        /// Box Part가 물리는 길이.
        /// Connector 중에 Box Part가 물리면 Box Part가 물리는 길이대신 그 값을 지정하여 설비 작업 명세서에서 라벨부착작업 시간을 계산하기 위함.
        /// </summary>
        public double BoxPartConcernLength { get; set; }
        /// <summary>
        /// 가설 원판에서의 회로 경로길이
        /// 회로 경로에서 부분별 가설원판 길이를 빼준 수치
        /// </summary>
        public double VirtualLength { get; set; }
        /// <summary>
        /// The overload that takes a path leaves PairNumber, HVPairNumber, HolPath and
        /// CombineSegmentSetPerSegment null. It also leaves BoxPartConcernLength at 0 instead of
        /// -9999, so callers must set them before using the sorts or path methods.
        /// </summary>
        public double MultibindSumOfCsa { get; set; }
        public double MultibindSumOfDia { get; set; }
        /// <summary>
        ///  특정 고객사에서만 사용하는 코아 타입.
        /// </summary>
        public CoreType CoreType { get; set; }
        /// <summary>
        /// 스트립 할 때 가동길이에 압착단말전후로 스트립튜브가 들어간 Seg에 대한 정보(Idx도 포함해야 함)
        /// HolePath Index의 Seg
        /// </summary>
        public Dictionary<string, int> BeforeCrimpingInsertTubeSegments { get; set; }
        /// <summary>
        /// path에서 segment Id 별 set을 가지고 있다.
        /// </summary>
        public Dictionary<string, List<string>> CombineSegmentSetPerSegment { get; set; }
        /// <summary>
        /// 스트립 할 때 가동길이에 압착단말전후로 스트립튜브가 들어간 Seg에 대한 정보(Idx도 포함해야 함)
        /// idx, segmentId
        /// </summary>
        public List<Pair<int, string>> OrderedBeforeCrimpingInsertTubeSegments { get; set; }
        #endregion

        #region Constructors
        public CircuitUnionNode(string circuitName, ContactInfo left, ContactInfo right)
        {
            CircuitName = circuitName;
            PairNumber = "";
            HVPairNumber = "";
            L = left;
            R = right;
            // -9999 marks that no box part length has been assigned.
            BoxPartConcernLength = -9999;
            this.CoreType = CoreType.General;
            CombineSegmentSetPerSegment = new Dictionary<string, List<string>>();
            Path = new Dictionary<string, Segment>();
            HolPath = new List<TopologyItem>();
        }

        public CircuitUnionNode(string circuitName, ContactInfo left, ContactInfo right, Dictionary<string, Segment> _Path)
        {
            CircuitName = circuitName;
            L = left;
            R = right;
            Path = _Path;
        }
        #endregion
        /// <summary>
        /// 헤드 노드인 경우 연결된 회로들의 이름을 반환한다.
        /// </summary>
        public override string ToString()
        {
            // Only a head node lists its chain. Any other node returns an empty string.
            if (!IsHead) return "";

            StringBuilder sb = new StringBuilder();
            sb.Append(CircuitName);

            // Walks the Rear links until a link is null or is not a CircuitUnionNode, separating
            // names with two spaces.
            for (CircuitUnionNode temp = Rear as CircuitUnionNode; temp != null; temp = temp.Rear as CircuitUnionNode)
            {
                sb.Append("  ");
                sb.Append(temp.CircuitName);
            }

            return sb.ToString();
        }

        #region [ 회로를 대표하는 메소드들은 체크할 부분들 위주로 반환값을 가진다 ]
        #region Simple Check Method
        public bool IsInnerConnection
        {
            get
            {
                // Counts as an inner connection only when neither end is a junction and both ends
                // name the same connector.
                if (NotJointedCircuit)
                {
                    if (L.Connector.Name.Equals(R.Connector.Name))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 회로 한쪽에 분기점이 매달려 있는 경우 찾는다.
        /// </summary>
        public ContactInfo FindParentSideContactInfo(string parentCircuitName)
        {
            foreach (string pCircuitName in L.ParentCircuitNames)
            {
                if (pCircuitName.Equals(parentCircuitName))
                    return L;
            }

            foreach (string pCircuitName in R.ParentCircuitNames)
            {
                if (pCircuitName.Equals(parentCircuitName))
                    return R;
            }

            return null;
        }
        /// <summary>
        /// 부모 회로를 포함하는 ContactInfo를 찾는다.
        /// </summary>
        public Pair<Location, ContactInfo> FindParentSideContactInfoPair(string parentCircuitName)
        {
            // Unlike FindParentSideContactInfo, this checks only the single ParentCircuitName on
            // each side. When both sides match, the left side wins.
            if (L.ParentCircuitName.Equals(parentCircuitName))
                return new Pair<Location, ContactInfo>(Location.Left, L);
            else if (R.ParentCircuitName.Equals(parentCircuitName))
                return new Pair<Location, ContactInfo>(Location.Right, R);
            else
                return null;
        }
        /// <summary>
        /// contactPointId를 이용해서 ContactInfo를 찾는다.
        /// </summary>
        public ContactInfo FindContactInfo(string contactPointId)
        {
            if (L.Cavity.ContactPoint.Equals(contactPointId))
                return L;
            else if (R.Cavity.ContactPoint.Equals(contactPointId))
                return R;
            else
                return null;
        }
        public Location FindJointLocation(string parentCircuitName)
        {
            if (L.Exist(parentCircuitName))
            {
                return Location.Left;
            }
            else if (R.Exist(parentCircuitName))
            {
                return Location.Right;
            }
            else
            {
                return Location.None;
            }
        }

        /// <summary>
        /// 회로 양쪽으로 분기점이 있는지 체크한다
        /// </summary>
        public bool IsBothJoints
        {
            get
            {
                return L.IsJunction && R.IsJunction;
            }
        }

        /// <summary>
        /// 회로의 한쪽으로만 분기점이 연결된 경우
        /// </summary>
        public bool IsSingleJoint
        {
            get
            {
                bool bothJoints = L.IsJunction && R.IsJunction;
                bool anyoneJoint = (L.IsJunction || R.IsJunction);
                return !bothJoints && anyoneJoint;
            }
        }

        /// <summary>
        /// 회로 양쪽으로 분기점이 연결되지 않은 경우
        /// </summary>
        public bool NotJointedCircuit
        {
            get
            {
                return !L.IsJunction && !R.IsJunction;
            }
        }
        /// <summary>
        /// L, R 의 커넥터 중에서 다심단자가 있는 경우.
        /// </summary>
        public bool ExistMultibindTerminal
        {
            get
            {
                return L.IsMultiBindable || R.IsMultiBindable;
            }
        }

        /// <summary>
        /// 회로의 양쪽이 모두 다심체결단자인 경우
        /// </summary>
        public bool IsBothSideMultibindTerminal
        {
            get
            {
                return L.IsMultiBindable && R.IsMultiBindable;
            }
        }

        /// <summary>
        /// 회로의 양쪽에 포함된 분기점이 같은 스트립에 포함되어 있는지의 묶음 체크
        /// </summary>
        public bool IsBothJointsAreOnSameSegment
        {
            get
            {
                if (!IsBothJoints)
                    return false;

                StripSplitJointAssignment LJoint = L.Joint;
                StripSplitJointAssignment RJoint = R.Joint;
                // Both joints belong to the same strip when their left-side head node ids match.
                if (LJoint.LeftJointInfo.HeadNodeId.Equals(RJoint.LeftJointInfo.HeadNodeId))
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Hole 경로를 반전시킬 떄 사용한다.
        /// </summary>
        public bool ReverseHolePath()
        {
            if (HolPath.Count == 0)
                return false;

            // The hole path must start at the left contact's stick node. If it does not, the path
            // is reversed. Returns true only when a reversal took place.
            if (!L.StickNode.Id.Equals(HolPath[0].Id))
            {
                HolPath.Reverse();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 행정형태표에서 회로를 그릴 때 분기점 위치가 반대로 되어있는 경우가
        /// 회로 자체를 다시 돌려주도록 함.
        /// </summary>
        public void ChangeContactLocation()
        {
            // The original ends are kept so L and R can be swapped after the joints are fixed.
            ContactInfo leftContact = L;
            ContactInfo rightContact = R;
            if (leftContact.Joint != null)
            {
                // If this circuit sits on the right half of its left joint, the halves are swapped
                // by copy so the joint matches the new side. The joint object is changed in place,
                // so every circuit that shares it sees the swap.
                if (leftContact.Joint.RightJointInfo.CircuitNames.Contains(CircuitName))
                {
                    SplitJointInfo leftTemp = new SplitJointInfo(leftContact.Joint.LeftJointInfo);
                    SplitJointInfo rightTemp = new SplitJointInfo(leftContact.Joint.RightJointInfo);
                    leftContact.Joint.LeftJointInfo = rightTemp;
                    leftContact.Joint.RightJointInfo = leftTemp;
                }
            }

            if (rightContact.Joint != null)
            {
                if (rightContact.Joint.LeftJointInfo.CircuitNames.Contains(CircuitName))
                {
                    SplitJointInfo leftTemp = new SplitJointInfo(rightContact.Joint.LeftJointInfo);
                    SplitJointInfo rightTemp = new SplitJointInfo(rightContact.Joint.RightJointInfo);
                    rightContact.Joint.LeftJointInfo = rightTemp;
                    rightContact.Joint.RightJointInfo = leftTemp;
                }
            }

            // ReverseHolePath has to run after the swap so the path is checked against the new
            // left stick node.
            L = rightContact;
            R = leftContact;

            ReverseHolePath();
        }


        /// <summary>
        /// 양쪽 콘택트와 경로가 동일한 회로인지 체크한다.
        /// </summary>
        public override bool Equals(object obj)
        {
            CircuitUnionNode p = obj as CircuitUnionNode;
            if (p == null)
                return false;

            // End pairs are matched in either orientation, so a reversed copy of the same circuit
            // is equal.
            bool bEqualCircuits = L.Equals(p.L) && R.Equals(p.R);
            if (!bEqualCircuits)
            {
                if (L.Equals(p.R) && R.Equals(p.L))
                    bEqualCircuits = true;
            }

            if (!bEqualCircuits)
                return false;

            int pathCount = p.Path.Count;
            if (pathCount != this.Path.Count)
                return false;

            int count = p.HolPath.Count;
            if (count != this.HolPath.Count)
                return false;

            // Route lengths within 0.9 of each other count as the same.
            if (System.Math.Abs(RouteLength - p.RouteLength) > 0.9)
                return false;

            // Only node positions (even indexes) are checked, and each is compared both forward
            // and mirrored. For example, with count 5, index 0 is checked against 0 or 4, and
            // index 2 against 2 or 2.
            int pathLength = count - 1;
            for (int i = 0; i < count; i += 2)
            {
                if (!HolPath[i].Id.Equals(p.HolPath[i].Id) &&
                    !HolPath[i].Id.Equals(p.HolPath[pathLength].Id))
                    return false;

                pathLength -= 2;
            }
            return true;
        }

        /// <summary>
        /// 해당 인덱스에 찾으려는 값이 존재하는지 체크한다.
        /// </summary>
        /// <param name="topologyId">스트립, 리드바, segment</param>
        /// <param name="idx">경로상 스트립, 리드, segment의 인덱스</param>
        public bool ContainsTopologyAt(string topologyId, int idx)
        {
            int count = HolPath.Count;
            // An index outside the path returns false and never throws.
            if (idx >= count || idx < 0)
                return false;

            TopologyItem item = HolPath[idx];
            return item.Id.Equals(topologyId);
        }
        /// <summary>
        /// 토폴로지 원소가 존재하는 index를 반환한다.
        /// HolePath, head, tail에 대한 제외 인덱스 값을 검색한다.   -1 반환 일때 존재하지 않는다.
        /// </summary>
        /// <param name="topologyId">스트립, 리드바, segment</param>
        public int TopologyIndexInHolePath(string topologyId)
        {
            int count = HolPath.Count;
            if (count == 0)
                return -1;

            // The two ends are checked before the interior loop, so a matching end index wins over
            // an interior repeat.
            int pathLength = count - 1;
            if (HolPath[0].Id.Equals(topologyId))
                return 0;
            else if (HolPath[pathLength].Id.Equals(topologyId))
                return pathLength;
            else
            {
                for (int i = 1; i < pathLength; ++i)
                {
                    if (HolPath[i].Id.Equals(topologyId))
                    {
                        return i;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 홀 경로에서 세그먼트만 인덱스를 반환한다.
        /// 노드부터 나열하는 형식이므로 세그먼트만 가지고 인덱스 구하는 방법을 제공합니다.
        /// </summary>
        public Dictionary<string, List<int>> ToSegmentIndexMap()
        {
            int count = HolPath.Count;
            Dictionary<string, List<int>> result = new Dictionary<string, List<int>>();
            // Odd indexes hold segments because the path alternates node, segment, node. A segment
            // passed more than once collects every index it appears at.
            for (int i = 1; i < count; i += 2)
            {
                string segmentId = HolPath[i].Id;
                if (!result.ContainsKey(segmentId))
                    result.Add(segmentId, new List<int>());

                result[segmentId].Add(i);
            }
            return result;
        }
        /// <summary>
        /// 가공순서를 조정하기 위해서 Segment Id별로 ordering을 재정렬하는 맵을 반환한다.
        /// </summary>
        public Dictionary<string, int> ToReorderSegmentIndexMap()
        {
            int count = HolPath.Count;
            Dictionary<string, int> result = new Dictionary<string, int>();
            int orderIdx = 0;
            // Each distinct segment takes the next order number on its first appearance. For
            // example, segment ids A,B,A give A=0 and B=1.
            for (int i = 1; i < count; i += 2)
            {
                if (result.ContainsKey(HolPath[i].Id))
                {
                    continue;
                }
                result.Add(HolPath[i].Id, orderIdx++);
            }
            return result;
        }
        /// <summary>
        /// 회로의 경로 방향을 체크한다.
        /// </summary>
        public Location RouteDirection(string headNodeId, string oppositeNodeId)
        {
            int count = HolPath.Count;
            int pathLength = count - 1;

            int oppositeIdx = -1;
            int idx = -1;
            // Only node positions are scanned. If a node appears twice, its last index is kept.
            for (int i = 0; i < count; i += 2)
            {
                if (HolPath[i].Id.Equals(headNodeId))
                {
                    idx = i;
                }
                if (HolPath[i].Id.Equals(oppositeNodeId))
                {
                    oppositeIdx = i;
                }
            }

            // 커넥터을 통해서 경로 시작.
            if (idx < 0 || oppositeIdx < 0)
            {
                // When one node is missing and the other sits at a path end, the missing node is
                // placed one step beyond that end so the direction can still be decided. For
                // example, with idx 0 and opposite missing, opposite becomes -2, which gives
                // Right.
                if (idx == 0 && oppositeIdx < 0)
                {
                    oppositeIdx = -2;
                }
                else if (idx == pathLength && oppositeIdx < 0)
                {
                    oppositeIdx = pathLength + 2;
                }
                else if (idx < 0 && oppositeIdx == 0)
                {
                    idx = -2;
                }
                else if (idx < 0 && oppositeIdx == pathLength)
                {
                    idx = pathLength + 2;
                }
                else
                {
                    return Location.None;
                }
            }

            if (idx - oppositeIdx > 0)
                return Location.Right;

            return Location.Left;
        }

        /// <summary>
        /// 가설원판에 저장된 정보가 Model, Bom 간의 정보가 꼬이므로 정상적으로 맞춰준다.
        /// </summary>
        public void ResetContactInfos()
        {
            // A path shorter than node-segment-node is left unchanged.
            if (HolPath.Count < 3)
                return;

            ContactInfo L = this.L;
            ContactInfo R = this.R;

            // A left junction must start the path at its connector id, and a right junction must
            // end it there. When both ends are junctions, the second reversal can undo the first.
            if (L.IsJunction)
            {
                string connectorId = L.Connector.Id;
                if (!HolPath[0].Id.Equals(connectorId))
                    HolPath.Reverse();

                // Rebinds StickNode to the path end, which may be null if that item is not a Node.
                if (!L.StickNode.Id.Equals(connectorId))
                    L.StickNode = HolPath[0] as Node;
            }

            if (R.IsJunction)
            {
                string connectorId = R.Connector.Id;
                // last is taken before any reversal. Reversing does not change the count, so last
                // remains valid.
                int last = HolPath.Count - 1;
                if (!HolPath[last].Id.Equals(connectorId))
                    HolPath.Reverse();

                if (!R.StickNode.Id.Equals(connectorId))
                    R.StickNode = HolPath[last] as Node;
            }
        }
        /// <summary>
        /// 스트립 할 때 가동길이에 압착단말전후로 스트립튜브가 들어간 Seg에 대한 정보(Idx도 포함해야 함)
        /// </summary>
        public bool ContainsCrimpTube
        {
            get
            {
                if (BeforeCrimpingInsertTubeSegments == null)
                    return false;

                if (BeforeCrimpingInsertTubeSegments.Count == 0)
                    return false;

                return true;
            }
        }

        #region 틈새 라벨 부착길이 조정
        public double LeftLength(int endSegmentIdx)
        {
            double length = 0;
            // Sums virtual lengths of the segments at odd indexes below endSegmentIdx, using the
            // first property of each segment.
            for (int i = 1; i < endSegmentIdx; i += 2)
            {
                Segment segment = HolPath[i] as Segment;
                length += segment.Properties[0].VirtualLength.Value.Component;
            }
            return length;
        }
        public double RightLength(int startSegmentIdx)
        {
            double length = 0;
            // Starts two past startSegmentIdx and steps by 2, so an odd start reads only segments.
            // An even start reads nodes, and the cast then yields null.
            for (int i = startSegmentIdx + 2, cnt = HolPath.Count; i < cnt; i += 2)
            {
                Segment segment = HolPath[i] as Segment;
                length += segment.Properties[0].VirtualLength.Value.Component;
            }
            return length;
        }
        #endregion

        #endregion
        #endregion

        public override int GetHashCode()
        {
            // Equals can be true for nodes that hash differently, so these nodes cannot be used as
            // keys in hash-based collections.
            return base.GetHashCode();
        }
    }
}
