/*
 * Walks a schematic connectivity graph in which nodes and segments are SchmConn items, linked
 * through glue points (node to segment) and MatchIds (segment to its two end nodes). FindPathAll
 * runs a depth-first traversal over _design from a node along a starting segment, recording every
 * node and segment it reaches on two stacks, while _checkPathMap marks segments already walked.
 * FindOneLevelBranchPath follows a single chain over _partDesign from an end node up to a branch
 * node. MakePair turns the two route stacks into node pairs that carry each segment's bundle
 * length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Annotation;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Operations.Interface;
using CircuitDesignPackage.Schematic;
using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)
namespace CircuitDesignPresentor.Helper.MFG
{
    public class PathFind
    {
        private ICircuitDesign _design { get; set; }
        private ICircuitDesign _partDesign { get; set; }
        /// <summary>
        /// Segment ids already walked, with each id used as both key and value. FindPathAll and
        /// NextPathAll fill it and nothing clears it, so a second FindPathAll on the same instance
        /// skips every segment the first call reached.
        /// </summary>
        private Dictionary<string, string> _checkPathMap { get; set; }


        /// <summary>
        /// Only one of _design and _partDesign is set. FindPathAll and MakePair read _design, while
        /// FindOneLevelBranchPath reads _partDesign, so the flag must match the methods the
        /// instance will be used for.
        /// </summary>
        public PathFind(ICircuitDesign design,bool isPartDesign = false)
        {
            if (!isPartDesign) _design = design;
            else _partDesign = design;
            _checkPathMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns a two-element list: segment ids first, then node ids, each as an array with the
        /// most recently pushed id first. Nothing is popped, so the stacks hold the whole
        /// depth-first visit, not a single path.
        /// </summary>
        public IList<IList> FindPathAll(SchmConn nodeSchm, SchmConn segSchm)
        {
            var returnNodes = new List<IList>();
            var selectService = _design.Presentor.SelectionService;
            Stack nodeRoute = new Stack();
            Stack segmentRoute = new Stack();
            var curNodeSchm = nodeSchm;
            SchmConn otherItemSchm = null;
            // The far node of the starting segment is the first MatchIds key, other than nodeSchm,
            // that resolves in the design.
            if (segSchm.ExistMatchs)
            {
                foreach (var key in segSchm.MatchIds.Keys)
                {
                    if (key == nodeSchm.Id)
                    {
                        continue;
                    }
                    otherItemSchm = FindQueries.Schm(_design, key);
                    if (otherItemSchm != null)
                    {
                        break;
                    }
                }
            }
                
            nodeRoute.Push(nodeSchm.Id);
            segmentRoute.Push(segSchm.Id);

            nodeRoute.Push(otherItemSchm.Id);
            curNodeSchm = otherItemSchm;
            // Segments glued to the far node, other than the starting segment, are the branches to
            // explore.
            var segmentIds = curNodeSchm.GluePoints
                                .SelectMany(gp => gp.Glueiers,
                                            (gp, ge) => new { gp, ge })
                                .Where(a => a.ge.SchemSegmentId != segSchm.Id)
                                .Select(a => a.ge.SchemSegmentId).ToList();
            foreach (var segmentId in segmentIds)
            {
                if (_checkPathMap.ContainsKey(segmentId))
                {
                    continue;
                }
                var nextSegSchm = FindQueries.Schm(_design, segmentId);
                // Only segments with exactly two end nodes are followed.
                if (nextSegSchm.MatchIds.Count != 2)
                {
                    continue;
                }
                // The end that is not the current node becomes the next node; if both ends differ
                // from it, the last key wins.
                if (nextSegSchm.MatchIds.Keys.First() != curNodeSchm.Id)
                {
                    otherItemSchm = FindQueries.Schm(_design, nextSegSchm.MatchIds.Keys.First());
                }
                if (nextSegSchm.MatchIds.Keys.Last() != curNodeSchm.Id)
                {
                    otherItemSchm = FindQueries.Schm(_design, nextSegSchm.MatchIds.Keys.Last());
                }

                // A segment equal to the top of the segment stack is not pushed a second time.
                var returnSegSchmId = segmentRoute.Peek().ToString();
                if (returnSegSchmId != nextSegSchm.Id)
                {
                    segmentRoute.Push(nextSegSchm.Id);
                }
                // The segment is marked before recursing so the walk cannot come back along it,
                // which keeps loops in the graph from recursing endlessly.
                _checkPathMap.Add(segmentId, segmentId);
                nodeRoute.Push(otherItemSchm.Id);

                NextPathAll(otherItemSchm, nextSegSchm, nodeRoute, segmentRoute);
            }
            returnNodes.Add(segmentRoute.ToArray());
            returnNodes.Add(nodeRoute.ToArray());
            return returnNodes;
        }

        /// <summary>
        /// Recursive step of FindPathAll. For each unvisited two-ended segment at curNodeSchm,
        /// other than the one it arrived on, it marks the segment, pushes the far node and the
        /// segment, and descends. Branches are explored one after another on the same shared
        /// stacks.
        /// </summary>
        private void NextPathAll(SchmConn curNodeSchm,SchmConn lastSegSchm,Stack nodeRoute,Stack segmentRoute)
        {
            SchmConn otherItemSchm = null;
            var segmentIds = curNodeSchm.GluePoints
                                .SelectMany(gp => gp.Glueiers,
                                            (gp, ge) => new { gp, ge })
                                .Where(a => a.ge.SchemSegmentId != lastSegSchm.Id)
                                .Select(a => a.ge.SchemSegmentId).ToList();
            int i = 1;
            foreach (var segmentId in segmentIds)
            {
                
                if (_checkPathMap.ContainsKey(segmentId))
                {                 
                    continue;
                }
                var nextSegSchm = FindQueries.Schm(_design, segmentId);
                if (nextSegSchm.MatchIds.Keys.Count != 2)
                {
                    continue;
                }
                if (nextSegSchm.MatchIds.Keys.First() != curNodeSchm.Id)
                {
                    otherItemSchm = FindQueries.Schm(_design, nextSegSchm.MatchIds.Keys.First());
                }
                if (nextSegSchm.MatchIds.Keys.Last() != curNodeSchm.Id)
                {
                    otherItemSchm = FindQueries.Schm(_design, nextSegSchm.MatchIds.Keys.Last());
                }
                _checkPathMap.Add(segmentId, segmentId);
                nodeRoute.Push(otherItemSchm.Id);                
                segmentRoute.Push(nextSegSchm.Id);
                i++;
                NextPathAll(otherItemSchm, nextSegSchm, nodeRoute, segmentRoute);
            }
        }
        
        /// <summary>
        /// Returns empty lists unless startNode exists and has exactly one glue point, that is, it
        /// is a chain end. Example: end A, segment s1, B with two glue points, segment s2, C with
        /// three glue points gives nodes [A, B, C] and segments [s1, s2].
        /// </summary>
        public Pair<List<SchmConn>, List<SchmConn>> FindOneLevelBranchPath(SchmConn startNode)
        {
            var path = new Pair<List<SchmConn>, List<SchmConn>>(new List<SchmConn>(), new List<SchmConn>());

            if (startNode == null) return path;
            else if (startNode.GluePoints.Count > 1 || startNode.GluePoints.Count == 0) return path;
            else
            {
                AddTopologyByFindOneLevelBranchPath(path, startNode, null);

                return path;
            }
        }

        private void AddTopologyByFindOneLevelBranchPath(Pair<List<SchmConn>, List<SchmConn>> path, SchmConn nodeSchm, SchmConn prevFindSegSchm)
        {
            path.FirstItem.Add(nodeSchm);
            // A node with more than two glue points is a branch, so it is recorded and the walk
            // stops there.
            if (nodeSchm.GluePoints.Count > 2)
            {
                return;
            }

            string segSchmId = string.Empty;
            // Away from the start, the next segment is one glued to the node other than the
            // segment just arrived on. The break leaves only the inner loop, so a later glue point
            // holding such a segment overrides an earlier one.
            if (prevFindSegSchm != null)
            {
                foreach (var gluePoint in nodeSchm.GluePoints)
                {
                    if (gluePoint == null)
                    {
                        continue;
                    }

                    foreach (var glueElement in gluePoint.Glueiers)
                    {
                        if (glueElement == null)
                        {
                            continue;
                        }

                        if (!glueElement.SchemSegmentId.Equals(prevFindSegSchm.Id))
                        {
                            segSchmId = glueElement.SchemSegmentId;
                            break;
                        }
                    }
                }
            }
            else
            {
                // The start node has exactly one glue point, and its first glued segment begins
                // the walk.
                segSchmId = nodeSchm.GluePoints[0].Glueiers[0].SchemSegmentId;
            }
            var nextFindSegSchm = FindQueries.Schm(_partDesign, segSchmId);
            // The walk also ends when no segment is found for the chosen id, so the segment list
            // can be one shorter than the node list.
            if (nextFindSegSchm == null) return;
            path.SecondItem.Add(nextFindSegSchm);
            // The next node is the segment's other end: its first key, or its last key when the
            // first key is the current node.
            var nextNodeId = nextFindSegSchm.MatchIds.First().Key;
            if (nextNodeId.Equals(nodeSchm.Id)) nextNodeId = nextFindSegSchm.MatchIds.Last().Key;

            var nextFindNodeSchm = FindQueries.Schm(_partDesign, nextNodeId);

            AddTopologyByFindOneLevelBranchPath(path, nextFindNodeSchm, nextFindSegSchm);
        }

        /// <summary>
        /// Converts the route stacks into PairNodeInfo records for consecutive nodes joined by a
        /// segment, and returns null if any segment id is empty. Example: nodes pushed a, b, c give
        /// pairs (a, b) and (b, c). A segment whose keys are b then a matches (a, b) in reverse and
        /// yields FstNodeId a, SecNodeId b, with that segment's length.
        /// </summary>
        private IList MakePair(Stack nodeRoute, Stack segmentRoute)
        {
            var nodeArr = nodeRoute.ToArray();
            var segmentArr = segmentRoute.ToArray();
            var prevConId = 0;
            var rstNodes = new List<PairNodeInfo>();
            var segmentInfoNodes = new List<PairNodeInfo>();
            // ToArray lists a stack top first, so reversing restores push order.
            var reversedNodes = nodeArr.Reverse().ToList();
            var reversedSegments = segmentArr.Reverse().ToList();
            foreach (var seg in reversedSegments)
            {
                if (string.IsNullOrEmpty(seg.ToString()))
                {
                    return null;
                }

                // Segments with no entity or no schematic item are skipped rather than failing the
                // whole conversion.
                if (!_design.CDocument.EntityMgr.Entities.ContainsKey(seg.ToString()))
                {
                    continue;
                }
                var segSchmConn = FindQueries.Schm(_design, seg.ToString());
                if (segSchmConn == null)
                {
                    continue;
                }
                var entity = _design.CDocument.EntityMgr.Entities[seg.ToString()] as WhtBundle;
                var fstNodeId = string.Empty;
                var secNodeId = string.Empty;
                // The first key becomes FstNodeId and any later key overwrites SecNodeId, so with
                // two keys these are the two ends in key order.
                foreach (var key in segSchmConn.MatchIds.Keys)
                {
                    if (string.IsNullOrEmpty(fstNodeId))
                        fstNodeId = key;
                    else
                        secNodeId = key;
                }
                var tmpNodeInfo = new PairNodeInfo
                {
                    FstNodeId = fstNodeId,
                    SecNodeId = secNodeId,
                    Length = entity.Length,
                    SegmentId = segSchmConn.Id,
                    AnnotationId = string.Empty,
                    Angle = 0
                };
                segmentInfoNodes.Add(tmpNodeInfo);
            }

            string firstNodeId = string.Empty;
            foreach (var c in reversedNodes)
            {
                string secondNodeId = string.Empty;

                // The first node only opens the first pair.
                if (prevConId == 0)
                {
                    prevConId += 1;
                    firstNodeId = c.ToString();
                    continue;
                }
                if (prevConId != nodeArr.Count())
                {
                    secondNodeId = c.ToString();

                    var targetFreaPair = new PairNodeInfo
                    {
                        FstNodeId = firstNodeId,
                        SecNodeId = secondNodeId,
                        SegmentId = string.Empty,
                        AnnotationId = string.Empty
                    };

                    rstNodes.Add(targetFreaPair);
                    var checkNode = FindQueries.Schm(_design, secondNodeId);
                    // A node with a single glue point ends the chain, so nodes after it are not
                    // paired.
                    if (checkNode.GluePoints.Count == 1)
                    {
                        break;
                    }
                    firstNodeId = secondNodeId;
                }
                prevConId += 1;
            }
            // Joins segments to node pairs in either orientation, taking node order from the route
            // and length and segment id from the segment. A segment that matches several pairs
            // yields several records.
            var rst = segmentInfoNodes
                .SelectMany(ss => rstNodes,
                            (ss, nn) => new { ss, nn })
                .Where(a => (a.ss.FstNodeId == a.nn.FstNodeId && a.ss.SecNodeId == a.nn.SecNodeId) ||
                            (a.ss.FstNodeId == a.nn.SecNodeId && a.ss.SecNodeId == a.nn.FstNodeId))
                .Select(a => new PairNodeInfo
                {
                    FstNodeId = a.nn.FstNodeId,
                    SecNodeId = a.nn.SecNodeId,
                    AnnotationId = a.ss.AnnotationId,
                    Length = a.ss.Length,
                    Angle = a.ss.Angle,
                    SegmentId = a.ss.SegmentId
                });

            return rst.ToArray();
        }
    }
}
