// Written from its callers (009 Algorithm/BFSRoute.cs, 052 Algorithm/Routing.cs, 052 FindQueries.cs,
// the FindPathNodeToNodeCommand of 007/049 and the TopologyHelper of 010/051) because no file of the
// tree held it. It walks the same graph as BFSRoute: from a node schematic through the segments glued
// to its glue points to the connector node at the other end of each segment. Only the members that
// the callers in this assembly and the path commands need are here.
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic;
using Lemonade;

namespace CircuitDesignPackage.Algorithm
{
    /// <summary>
    /// DFS(Depth First Search) 탐색: every route between two nodes, and route lengths. Also keeps the
    /// route cache BFSRoute shares ({from-id/to-id, route}).
    /// </summary>
    public static class DFSRoute
    {
        /// <summary>
        /// Routes found by BFSRoute.FindPathNodes, keyed "fromId/toId"; callers lock it while writing.
        /// </summary>
        public static Dictionary<string, List<SchmConn>> _BFSResult = new Dictionary<string, List<SchmConn>>();

        /// <summary>
        /// 인라인 Connector: a node where exactly two segments meet and that holds exactly two
        /// connectors (the mated pair of an in-line connection), as TopologyHelper.GetInlineNodeIds
        /// tells them apart.
        /// </summary>
        public static bool isInLineConnectorNode(ICircuitDesign design, SchmConn node)
        {
            if (design == null || node == null) return false;
            if (node.AttachSegmentSchmIds.Count() != 2) return false;

            int cnt = 0;
            foreach (string childId in node.ChildIds.Keys)
            {
                SchmConn child = FindQueries.Schm(design, childId);
                if (child == null) continue;

                EntityPack childEntity = design.CDocument.EntityMgr.Find<EntityPack>(child.Id);
                if (childEntity == null) continue;
                if (childEntity.Type != (int)EntityType.Connector) continue;

                cnt++;
            }
            return cnt == 2;
        }

        /// <summary>
        /// Every route without repeated nodes from one node to another. FirstItem holds the node ids
        /// of each route from start to target, SecondItem the segment ids between them, in the same
        /// order (SecondItem[i] belongs to FirstItem[i]). Unless inLine is set, a route does not pass
        /// through an in-line connector node (one may still be the target).
        /// </summary>
        public static Pair<List<List<string>>, List<List<string>>> FindPath_Multi(ICircuitDesign design, string fromId, string toId, bool inLine)
        {
            Pair<List<List<string>>, List<List<string>>> result = new Pair<List<List<string>>, List<List<string>>>();
            result.FirstItem = new List<List<string>>();
            result.SecondItem = new List<List<string>>();

            if (design == null || string.IsNullOrEmpty(fromId) || string.IsNullOrEmpty(toId)) return result;
            SchmConn fn = FindQueries.Schm(design, fromId);
            SchmConn tn = FindQueries.Schm(design, toId);
            if (fn == null || tn == null) return result;

            List<string> nodeIds = new List<string> { fn.Id };
            List<string> segIds = new List<string>();
            HashSet<string> visited = new HashSet<string> { fn.Id };
            Visit(design, fn, tn, inLine, nodeIds, segIds, visited, result);
            return result;
        }

        /// <summary>
        /// The shortest route (by bundle length) that joins all the given end nodes: starting from
        /// the first end node, the nearest end node not yet reached is joined to the route found so
        /// far by its shortest path, until every reachable end node is on it. FirstItem holds the
        /// node ids of the route, SecondItem its segment ids, each once, in the order they were
        /// joined. Fewer than two end nodes give empty lists; an end node no segment reaches is
        /// left out. (TopologyHelper compares this length with that of the route a wire group takes.)
        /// </summary>
        public static Pair<List<string>, List<string>> FindPath_Single(ICircuitDesign design, List<string> endNodeIds)
        {
            Pair<List<string>, List<string>> result = new Pair<List<string>, List<string>>();
            result.FirstItem = new List<string>();
            result.SecondItem = new List<string>();
            if (design == null || endNodeIds == null) return result;

            List<string> ends = endNodeIds.Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            if (ends.Count < 2) return result;

            HashSet<string> onRoute = new HashSet<string> { ends[0] };
            result.FirstItem.Add(ends[0]);
            List<string> remaining = ends.Skip(1).ToList();

            while (remaining.Count > 0)
            {
                // Dijkstra from every node already on the route at once.
                Dictionary<string, double> dist = onRoute.ToDictionary(x => x, x => 0.0);
                Dictionary<string, Pair<string, string>> prev = new Dictionary<string, Pair<string, string>>();
                HashSet<string> done = new HashSet<string>();
                string reached = null;
                while (true)
                {
                    string cur = null;
                    foreach (var kv in dist)
                        if (!done.Contains(kv.Key) && (cur == null || kv.Value < dist[cur])) cur = kv.Key;
                    if (cur == null) break;
                    done.Add(cur);
                    if (remaining.Contains(cur)) { reached = cur; break; }

                    SchmConn node = FindQueries.Schm(design, cur);
                    if (node == null) continue;
                    foreach (GluePoint gp in node.GluePoints)
                    {
                        foreach (GlueElement glueier in gp.Glueiers)
                        {
                            string segId = glueier.SchemSegmentId;
                            if (string.IsNullOrEmpty(segId)) continue;
                            SchmConn seg = FindQueries.Schm(design, segId);
                            if (seg == null) continue;
                            string next = NeighborNodeId(design, node, seg);
                            if (string.IsNullOrEmpty(next) || done.Contains(next)) continue;
                            double d = dist[cur] + GetLenth(design, new List<string> { segId });
                            if (!dist.ContainsKey(next) || d < dist[next])
                            {
                                dist[next] = d;
                                prev[next] = new Pair<string, string>(cur, segId);
                            }
                        }
                    }
                }
                if (reached == null) break;

                // Walk back from the reached end node to the route and add the new part.
                List<string> newNodes = new List<string>();
                List<string> newSegs = new List<string>();
                string at = reached;
                while (!onRoute.Contains(at))
                {
                    newNodes.Insert(0, at);
                    newSegs.Insert(0, prev[at].SecondItem);
                    at = prev[at].FirstItem;
                }
                foreach (string n in newNodes) { onRoute.Add(n); result.FirstItem.Add(n); }
                foreach (string s in newSegs) if (!result.SecondItem.Contains(s)) result.SecondItem.Add(s);
                remaining.Remove(reached);
            }
            return result;
        }

        /// <summary>
        /// Total length of the given segments: the sum of the Length of their bundles (segment ids
        /// without a bundle add nothing).
        /// </summary>
        public static double GetLenth(ICircuitDesign design, List<string> segmentIds)
        {
            double length = 0.0;
            if (design == null || segmentIds == null) return length;

            foreach (string segId in segmentIds)
            {
                if (string.IsNullOrEmpty(segId)) continue;
                Entity.MFG.WhtBundle cb = design.CDocument.EntityMgr.Find<Entity.MFG.WhtBundle>(segId);
                if (cb == null) continue;
                length += cb.Length;
            }
            return length;
        }

        /// <summary>
        /// Total length of the given segment figures (TopologyHelper and HilightTool pass the
        /// figures of a route): a segment figure's UniqueName is its segment id.
        /// </summary>
        public static double GetLenth(ICircuitDesign design, List<ZenbeNex.IFigure> segmentFigures)
        {
            if (segmentFigures == null) return 0.0;
            return GetLenth(design, segmentFigures.Where(f => f != null).Select(f => f.UniqueName).ToList());
        }

        private static void Visit(ICircuitDesign design, SchmConn view, SchmConn tn, bool inLine,
            List<string> nodeIds, List<string> segIds, HashSet<string> visited,
            Pair<List<List<string>>, List<List<string>>> result)
        {
            if (view.Id.Equals(tn.Id))
            {
                result.FirstItem.Add(new List<string>(nodeIds));
                result.SecondItem.Add(new List<string>(segIds));
                return;
            }

            foreach (GluePoint gp in view.GluePoints)
            {
                foreach (GlueElement glueier in gp.Glueiers)
                {
                    string segId = glueier.SchemSegmentId;
                    if (string.IsNullOrEmpty(segId)) continue;
                    // A segment glued at both ends to this node is walked once.
                    if (segIds.Contains(segId)) continue;
                    SchmConn viewSeg = FindQueries.Schm(design, segId);
                    if (viewSeg == null) continue;

                    string neighborNodeId = NeighborNodeId(design, view, viewSeg);
                    if (string.IsNullOrEmpty(neighborNodeId) || visited.Contains(neighborNodeId)) continue;

                    SchmConn next = FindQueries.Schm(design, neighborNodeId);
                    if (next == null) continue;

                    if (!inLine && !neighborNodeId.Equals(tn.Id) && isInLineConnectorNode(design, next)) continue;

                    visited.Add(neighborNodeId);
                    nodeIds.Add(neighborNodeId);
                    segIds.Add(segId);

                    Visit(design, next, tn, inLine, nodeIds, segIds, visited, result);

                    segIds.RemoveAt(segIds.Count - 1);
                    nodeIds.RemoveAt(nodeIds.Count - 1);
                    visited.Remove(neighborNodeId);
                }
            }
        }

        /// <summary>
        /// The first connector node on the segment other than currNode, or "" if there is none.
        /// </summary>
        private static string NeighborNodeId(ICircuitDesign design, SchmConn currNode, SchmConn segment)
        {
            foreach (string cId in segment.MatchIds.Keys)
            {
                SchmConn conn = FindQueries.Schm(design, cId);
                if (conn == null) continue;
                if (conn.Id.Equals(currNode.Id)) continue;
                if (conn.Type != (int)EntityType.CONNECTOR_NODE) continue;
                return cId;
            }
            return "";
        }
    }
}
