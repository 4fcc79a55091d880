/*
 * Finds a shortest chain of connection nodes between two nodes by breadth-first search over glue
 * points and their glued segments, caching each found route in DFSRoute._BFSResult. FindPathNodes
 * orders the two endpoints by id and seeds the queue and visited map through Init. It expands each
 * node through NeighborNodeId, and once the target is reached, Path rebuilds the route from the
 * visited map's back links. The queue and visited map are instance fields shared across calls and
 * cleared at the start of each search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Converters;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Algorithm
{
    /// <summary>
    /// Pairs a node with the node it was reached from; a null PrevNode marks the search's starting
    /// node, which ends the walk in Path.
    /// </summary>
    public class PathNode
    {
        public PathNode(SchmConn curr, SchmConn prev)
        {
            CurrNode = curr;
            PrevNode = prev;
        }
        public SchmConn CurrNode { get; set; }
        public SchmConn PrevNode { get; set; }
    }
    public class BFSRoute
    {
        private Queue<PathNode> _queue;
        private Dictionary<string, PathNode> _visitPathNodes;

        public BFSRoute()
        {
            _queue = new Queue<PathNode>();
            _visitPathNodes = new Dictionary<string, PathNode>();
        }
        public List<SchmConn> FindPathNodes(ICircuitDesign design, SchmConn fn, SchmConn tn, bool inLine = true, bool useHistory = false)
        {
            // The key is built from the ids as passed, before sorting, so (a, b) and (b, a) are
            // cached under separate keys even though both searches start from the lower id.
            string key = fn.Id + "/" + tn.Id;
            if (useHistory && DFSRoute._BFSResult.ContainsKey(key))
                return DFSRoute._BFSResult[key];

            inLine = false;
            var nodeIdsList = new List<SchmConn>() { fn, tn };
            // Sorting makes the search always begin at the smaller id, so the returned path runs
            // from lower to higher id; for example, with ids "B7" and "A3" the path starts at
            // "A3".
            nodeIdsList.Sort(delegate (SchmConn p1, SchmConn p2)
            {
                if (p1.Id != p2.Id)
                    return p1.Id.CompareTo(p2.Id);
                else
                    return 0;
            });
            fn = nodeIdsList[0];
            tn = nodeIdsList[1];
            var startPathNode = new PathNode(fn, null);
            Init(startPathNode);    // queue, visit init

            bool complete = false;
            var reverseTraceResult = new List<SchmConn>();
            while (_queue.Count > 0)
            {
                if (complete)
                {
                    break;
                }
                PathNode pn = _queue.Dequeue();
                SchmConn node = pn.CurrNode;
                foreach (var point in node.GluePoints)
                {
                    foreach (var segment in point.Glueiers)
                    {
                        var gluedSegId = segment.SchemSegmentId;
                        SchmConn gluedSegment = FindQueries.Schm(design, gluedSegId);
                        if (string.IsNullOrEmpty(gluedSegId) || gluedSegment == null) continue;

                        var gluedNodeId = NeighborNodeId(design, node, gluedSegment);
                        if (_visitPathNodes.ContainsKey(gluedNodeId))
                        {
                            continue;
                        }
                        var gluedNode = FindQueries.Schm(design, gluedNodeId);
                        if (string.IsNullOrEmpty(gluedNodeId) || gluedNode == null)
                        {
                            continue;
                        }
                        // In-line connector nodes are not passed through; one is accepted only
                        // when it is the target itself.
                        if (!inLine && DFSRoute.isInLineConnectorNode(design, gluedNode))
                        {
                            if (!gluedNodeId.Equals(tn.Id))
                            {
                                continue;
                            }
                        }

                        PathNode nextPathNode = new PathNode(gluedNode, node);
                        // Reaching the target sets complete, but the current node's remaining
                        // segments are still scanned and the outer loop stops only at its next
                        // check; the visited map keeps the target from being added twice.
                        if (gluedNodeId.Equals(tn.Id))
                        {
                            complete = true;
                            reverseTraceResult = Path(nextPathNode);
                        }
                        _queue.Enqueue(nextPathNode);
                        // Marking nodes visited at enqueue time means each node is queued once and
                        // keeps its first, shortest predecessor.
                        _visitPathNodes.Add(gluedNodeId, nextPathNode);
                    }
                }
            }
            if (complete)
            {
                // Only successful searches are cached; a failed search returns an empty list and
                // stores nothing.
                lock (DFSRoute._BFSResult)
                {
                    if (!DFSRoute._BFSResult.ContainsKey(key))
                        DFSRoute._BFSResult.Add(key, reverseTraceResult);
                    else
                        DFSRoute._BFSResult[key] = reverseTraceResult;
                }
            }
            return reverseTraceResult;
        }

        private void Init(PathNode startPathNode)
        {
            _queue.Clear();
            _queue.Enqueue(startPathNode);
            _visitPathNodes.Clear();
            _visitPathNodes.Add(startPathNode.CurrNode.Id, startPathNode);
        }
        /// <summary>
        /// Returns the first matched id that resolves to a glue-segment node other than currNode,
        /// or "" when none qualifies, which the caller skips.
        /// </summary>
        private string NeighborNodeId(ICircuitDesign design, SchmConn currNode, SchmConn segment)
        {
            foreach (string neighborId in segment.MatchIds.Keys)
            {
                SchmConn nei = FindQueries.Schm(design, neighborId);
                if (nei == null)
                {
                    continue;
                }
                if (nei.Id.Equals(currNode.Id) || !(nei.Type == (int)DEFINED.SCH.SchmType.GLUE_SEGMENT))
                {
                    continue;
                }
                return neighborId;
            }
            return "";
        }
        /// <summary>
        /// For a route with start A, middle node B and target C, this collects C, B and A by
        /// following PrevNode through the visited map, then reverses the list to A, B, C.
        /// </summary>
        private List<SchmConn> Path(PathNode pn)
        {
            List<SchmConn> traceResult = new List<SchmConn>() { pn.CurrNode };
            var iterate = pn.PrevNode;
            while (iterate != null)
            {
                traceResult.Add(iterate);
                var node = _visitPathNodes[iterate.Id];
                iterate = node.PrevNode;
            }
            traceResult.Reverse();
            return traceResult;
        }
    }
}
