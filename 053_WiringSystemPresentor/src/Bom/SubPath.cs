/*
 * Finds routes between two nodes of a harness design. SubBFS runs a breadth-first search from the
 * start node over the segments attached to each node. For every node it reaches, it records in a
 * NodeItem the node it came from, then walks those links back to build the path. Multi-path search
 * is handed to SubDFS.
 */
using System;
using System.Linq;
using System.Collections.Generic;
// using WiringSystem.Model.Basic; (no file declares this namespace)
// using WiringSystem.Model.Unit; (no file declares this namespace)
using WiringSystem.Model.Topology;
using ZenbeNex;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Pairs a node with the node it was first reached from; the start node's null Parent ends the
    /// walk back in GetPath.
    /// </summary>
    internal class NodeItem
    {
        public NodeItem(Node self, Node parent)
        {
            Self = self;
            Parent = parent;
        }

        public Node Self { get; set; }

        public Node Parent { get; set; }
    }

    /// <summary>
    /// 너비 우선 방법.
    /// Queue, Visited Node를 이용한다.
    /// </summary>
    public class SubBFS : SubPathAlgorithm
    {
        /// <summary>
        /// Shared across calls on one instance and reset by Init; the visited map is keyed by node
        /// Id.
        /// </summary>
        private Queue<NodeItem> _queue;
        private Dictionary<string, NodeItem> _visitedNodeItems;

        public SubBFS()
        {
            _queue = new Queue<NodeItem>();
            _visitedNodeItems = new Dictionary<string, NodeItem>();
        }
        /// <summary>
        /// Returns the nodes of one path from fn to tn in order, with the fewest segments because
        /// nodes are expanded breadth-first. Returns an empty list when tn cannot be reached. It
        /// does the same when fn and tn share an Id, since the start is already marked visited.
        /// </summary>
        public override List<Node> FindMonoPath(IHarnessDesign design, Node fn, Node tn)
        {
            NodeItem fni = new NodeItem(fn, null);
            Init(fni);

            //도착 노드를 발견하였드라.
            bool isFinded = false;
            var resultPath = new List<Node>();
            while (_queue.Count > 0)
            {
                // The target is found while scanning neighbors, so the rest of that node's
                // neighbors are still queued and the loop stops on its next turn.
                if (isFinded)
                {
                    break;
                }
                var nodeItem = _queue.Dequeue();
                var currentNode = nodeItem.Self;

                foreach (SegmentAttachInfo segAttInfo in currentNode.ConnectedSegments)// 인접한 간선을 찾는다
                {
                    var segmentId = segAttInfo.SegmentId;
                    var currentEdge = GetEdge(design, segmentId);
                    // Segments with no edge found in the design are skipped.
                    if (currentEdge == null) continue;
                    var neighborNodeId = GetNeighborNodeId(currentNode, currentEdge);
                    // A node is marked visited when it is queued, not when it is dequeued, so each
                    // node gets one parent and is queued once.
                    if (_visitedNodeItems.ContainsKey(neighborNodeId))
                    {
                        continue;
                    }
                    var neighborNode = GetNode(design, neighborNodeId);
                    NodeItem ni = new NodeItem(neighborNode, currentNode);

                    if (neighborNode.Id.Equals(tn.Id))
                    {
                        isFinded = true;
                        resultPath = GetPath(ni);
                    }

                    _queue.Enqueue(ni);
                    // Recorded so that GetPath can look up each parent's own parent.
                    _visitedNodeItems.Add(neighborNode.Id, ni);
                }
            }
            return resultPath;
        }

        /// <summary>
        /// Uses a new SubDFS, so this instance's queue and visited map are untouched.
        /// </summary>
        public override List<List<Node>> FindPolyPath(IHarnessDesign design, Node fn, Node tn)
        {
            SubDFS  subdfs = new SubDFS();

            return subdfs.FindPolyPath(design, fn, tn);
        }

        private void Init(NodeItem startNodeItem)
        {
            _queue.Clear();
            _queue.Enqueue(startNodeItem);

            _visitedNodeItems.Clear();
            _visitedNodeItems.Add(startNodeItem.Self.Id, startNodeItem);
        }

        /// <summary>
        /// Walks Parent links from the target back to the start, then reverses. For start A with
        /// path A-B-C, the list builds as C, B, A and returns as A, B, C. Each parent is in the
        /// visited map because it was recorded when queued.
        /// </summary>
        private List<Node> GetPath(NodeItem ni)
        {
            var result = new List<Node>
                             {
                                 ni.Self
                             };

            Node parentNode = ni.Parent;
            while (parentNode != null)
            {
                result.Add(parentNode);
                NodeItem nodeItem = _visitedNodeItems[parentNode.Id];
                parentNode = nodeItem.Parent;
            }
            result.Reverse();
            return result;
        }
    }
}
