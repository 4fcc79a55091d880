/*
 * A node in the harness topology. It is a TopologyItem that lists the segments attached to it,
 * each with a Position, and holds a node type, bend radius and clip assignment id. The copy
 * constructor copies the base item fields, assignments and processing instructions through
 * TopologyCopyHelper, then builds new objects for its own members. Copy wraps that constructor, so
 * code holding only a BaseItem gets a separate Node with the same Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Topology
{
    /// <summary>
    /// 노드 정보
    /// </summary>
	public class Node : TopologyItem
    {
        public Node()
        {
            NodeType = NodeType.General;
            BendRadius = new NumericalValue();
            ConnectedSegments = new List<SegmentAttachInfo>();
            ClipAssignmentId = "";
            // Set after the BaseItem constructor has put None in Category.
            Category = (int)ItemCategory.Node;
        }

        public Node(Node node)
            : base()
        {
            TopologyCopyHelper.SetBaseProperty(node, this);
            NodeType = node.NodeType;
            BendRadius = new NumericalValue(node.BendRadius);

            ConnectedSegments = new List<SegmentAttachInfo>();
            foreach (SegmentAttachInfo attach in node.ConnectedSegments)
            {
                // A new SegmentAttachInfo per entry means removing or editing connections on the
                // copy leaves the source node's list unchanged.
                ConnectedSegments.Add(new SegmentAttachInfo(attach.SegmentId, attach.Position));
            }

            ClipAssignmentId = node.ClipAssignmentId;

            // Set again because SetBaseProperty does not copy Category.
            Category = (int)ItemCategory.Node;
        }

        /// <summary>
        /// 노드 타입
        /// </summary>
        public NodeType NodeType { get; set; }
        
        /// <summary>
        /// 밴딩 반경((mm))
        /// </summary>
        public NumericalValue BendRadius { get; set; }

        /// <summary>
        /// 클립 부자재 식별자
        /// </summary>
        public string ClipAssignmentId { get; set; }

        /// <summary>
        /// 연결된 세그먼트
        /// </summary>
        public IList<SegmentAttachInfo> ConnectedSegments { get; set; }

        /// <summary>
        /// 단말 노드 여부
        /// </summary>
        public bool IsTerminal { get { return ConnectedSegments.Count <= 1; } }

        /// <summary>
        /// 세그먼트 연결을 삭제한다.
        /// </summary>
        /// <param name="segmentId">삭제할 세그먼트 식별자</param>
        /// <returns></returns>
        public bool RemoveSegmentConnection(string segmentId)
        {
            // A null or empty id returns false without scanning, and the default SegmentAttachInfo
            // has an empty id, so it can never be removed through this method.
            if (string.IsNullOrEmpty(segmentId)) return false;

            int removalIndex = -1;
            int count = ConnectedSegments.Count;
            for (int i = 0; i < count; ++i)
            {
                // Only the first match is removed. For a list holding segments A, B, A, removing A
                // leaves B, A, so duplicate entries need one call each.
                if(ConnectedSegments[i].SegmentId.Equals(segmentId))
                {
                    removalIndex = i;
                    break;
                }
            }

            // No match leaves the list unchanged and reports false.
            if (removalIndex == -1) return false;
            ConnectedSegments.RemoveAt(removalIndex);
            return true;
        }

        public override BaseItem Copy()
        {
            Node copy = new Node(this);
            return copy;
        }
    }
}
