/*
 * Walks a schematic's connectivity graph. In this graph, node and segment connectors link through
 * glue points, and each segment's MatchIds hold its end nodes. FindPathAll and its recursive
 * helper NextPathAll start from a node and segment and push every reachable node and segment id
 * onto two stacks, depth first. They use _checkPathMap so that no segment is expanded twice.
 * FindOneLevelBranchPath follows one chain from an end node up to a junction. MakePair turns the
 * two stacks into consecutive node pairs tagged with segment id and bundle length. The constructor
 * flag sets either _design or _partDesign, and the single-branch walk reads _partDesign while the
 * other methods read _design, so the flag must match the methods called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using ZenbeNex.Controller;
using CircuitDesignPackage;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using Lemonade;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class PathFind        
    {
        private ICircuitDesign _design;
        private ICircuitDesign _partDesign;
        /// <summary>
        /// Holds the segment ids already expanded, with keys equal to values. Entries are only ever
        /// added, so segments visited in one FindPathAll call are also skipped by later calls on
        /// the same instance.
        /// </summary>
        private Dictionary<String, string> _checkPathMap;

        
        public PathFind(ICircuitDesign design, Boolean isPartDesign = false)
        {
            if (!isPartDesign)
                _design = design;
            else
                _partDesign = design;

            _checkPathMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns two arrays: element 0 holds segment ids and element 1 holds node ids. Both come
        /// from stacks, so they list the last pushed item first and the start node or start segment
        /// last.
        /// </summary>
        public IList<IList> FindPathAll(SchmConn nodeSchm, SchmConn segSchm)
        {
            List<IList> result = new List<IList>();            
            ISelectionService selectionService = _design.Presentor.SelectionService;
            
            Stack nodeRoute = new Stack();
            Stack segmentRoute = new Stack();
           
            SchmConn curNodeSchm = nodeSchm;
            SchmConn lastAddSegSchm = null;

            // Finds the far end of the starting segment: the first matched id that is not the
            // start node and resolves to a connector.
            if (segSchm.ExistMatchs)
            {
                foreach (string id in segSchm.MatchIds.Keys)
                {
                    if (id == nodeSchm.Id)
                        continue;

                    lastAddSegSchm = FindQueries.Schm(_design, id);

                    if (lastAddSegSchm != null)
                    {
                        break;
                    }
                }
            }

            nodeRoute.Push(nodeSchm.Id);
            segmentRoute.Push(segSchm.Id);

            // If the segment leads nowhere, the result holds only the start segment and the start
            // node.
            if (lastAddSegSchm == null)
            {
                result.Add(segmentRoute.ToArray());
                result.Add(nodeRoute.ToArray());
                return result;
            }

            nodeRoute.Push(lastAddSegSchm.Id);
            curNodeSchm = lastAddSegSchm;

            // Collects the segments glued at the far node, leaving out the one we arrived by. A
            // segment glued at several points appears more than once, and the visited check skips
            // the repeats.
            List<String> nextNgdIds = curNodeSchm.GluePoints.SelectMany(gp => gp.Glueiers, (gp, ge) => new { gp, ge }).Where(a => a.ge.SchemSegmentId != segSchm.Id).Select(a => a.ge.SchemSegmentId).ToList();

            foreach (String segId in nextNgdIds)
            {
                if (_checkPathMap.ContainsKey(segId))
                    continue;

                SchmConn scm = FindQueries.Schm(_design, segId);

                // Only segments with exactly two ends are followed. Others are skipped and not
                // marked visited.
                if (scm.MatchIds.Count != 2)
                {
                    continue;
                }

                // Picks the end that is not the current node. With keys {A, B} and current A,
                // First is A and is ignored, and Last gives B. With current B, First gives A, and
                // Last equals B so A stays.
                if (scm.MatchIds.Keys.First() != curNodeSchm.Id)
                    lastAddSegSchm = FindQueries.Schm(_design, scm.MatchIds.Keys.First());

                if (scm.MatchIds.Keys.Last() != curNodeSchm.Id)
                   lastAddSegSchm = FindQueries.Schm(_design, scm.MatchIds.Keys.Last());

                if (segmentRoute.Peek().ToString() != scm.Id)
                    segmentRoute.Push(scm.Id);
                    
                // The segment is marked visited before recursing, so the walk cannot come back
                // through it from the far side.
                _checkPathMap.Add(segId, segId);

                nodeRoute.Push(lastAddSegSchm.Id);

                
                NextPathAll(lastAddSegSchm, scm, nodeRoute, segmentRoute);
                    
            }

            // These arrays are reversed relative to push order; MakePair reverses them back.
            result.Add(segmentRoute.ToArray());
            result.Add(nodeRoute.ToArray());
            return result;
        }

        /// <summary>
        /// Expands each unvisited two-ended segment at curNodeSchm recursively. Nothing is popped
        /// when a branch ends, so the stacks hold every reached node and segment in visit order,
        /// with branches concatenated rather than kept apart. Only segments are tracked as visited,
        /// so a node reached by two segments is pushed twice.
        /// </summary>
        private void NextPathAll(SchmConn curNodeSchm, SchmConn lastSegSchm, Stack nodeRoute, Stack segmentRoute)
        {
            SchmConn lastAddNodeSchm = null;

            List<String> nextNgdIds = curNodeSchm.GluePoints.SelectMany(gp => gp.Glueiers, (gp, ge) => new { gp, ge }).Where(a => a.ge.SchemSegmentId != lastSegSchm.Id).Select(a => a.ge.SchemSegmentId).ToList();

            int count = 1;

            foreach (String segId in nextNgdIds)
            {
                if (_checkPathMap.ContainsKey(segId))
                    continue;
               
                SchmConn scm = FindQueries.Schm(_design, segId);

                if (scm.MatchIds.Keys.Count != 2)
                    continue;

                     
                if (scm.MatchIds.Keys.First() != curNodeSchm.Id)
                    lastAddNodeSchm = FindQueries.Schm(_design, scm.MatchIds.Keys.First());

                if (scm.MatchIds.Keys.Last() != curNodeSchm.Id)
                    lastAddNodeSchm = FindQueries.Schm(_design, scm.MatchIds.Keys.Last());

                _checkPathMap.Add(segId, segId);

                // Here the segment is pushed unconditionally, after its far node, whereas
                // FindPathAll first checks the top of the stack.
                nodeRoute.Push(lastAddNodeSchm.Id);
                segmentRoute.Push(scm.Id);

                ++count;

                NextPathAll(lastAddNodeSchm, scm, nodeRoute, segmentRoute);
            }            
        }



        /// <summary>
        /// Returns the nodes in FirstItem and the segments in SecondItem, in walk order. If
        /// startNode is null or does not have exactly one glue point, both lists come back empty.
        /// </summary>
        public Pair<List<SchmConn>, List<SchmConn>> FindOneLevelBranchPath(SchmConn startNode)
        {
            Pair<List<SchmConn>, List<SchmConn>> path = new Pair<List<SchmConn>, List<SchmConn>>(new List<SchmConn>(), new List<SchmConn>());

            if(startNode == null)
                return path;

            if ( startNode.GluePoints.Count > 1 || startNode.GluePoints.Count == 0)
            {
                return path;
            }
            
            AddTopologyByFindOneLevelBranchPath(path, startNode, null);

            return path;
        }

        /// <summary>
        /// 단일 브랜치만 가져옴.
        /// </summary>
        private void AddTopologyByFindOneLevelBranchPath(Pair<List<SchmConn>, List<SchmConn>> path, SchmConn nodeSchm, SchmConn prevFindSegSchm)
        {            
            path.FirstItem.Add(nodeSchm);        //Node걸리는 1개 포인터에는 1개의 Glueiers만 있음.

            // A node with three or more glue points is a junction. It is recorded, but the walk
            // ends there, which limits the result to one branch level.
            if(nodeSchm.GluePoints.Count > 2)
                return;

            //NodeSchm에서 분기되는 SegmentSchm 가져오기.
            string segSchmId = string.Empty;

          

            // The break leaves only the inner loop. A later glue point that has an element
            // differing from the previous segment therefore replaces the choice, so the last such
            // glue point wins.
            if (prevFindSegSchm != null)
            {
                foreach (GluePoint gp in nodeSchm.GluePoints)
                {
                    if (gp == null)
                        continue;

                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        if(ge == null)
                            continue;

                        if (!ge.SchemSegmentId.Equals(prevFindSegSchm.Id))
                        {
                            segSchmId = ge.SchemSegmentId;
                            break;
                        }
                    }
                }
            }
            else
            {
                // The start node has a single glue point, so its first glue element gives the
                // outgoing segment.
                segSchmId = nodeSchm.GluePoints[0].Glueiers[0].SchemSegmentId;
            }

            SchmConn segSchm = FindQueries.Schm(_partDesign, segSchmId);

            // The walk stops when the chosen id does not resolve to a segment.
            if(segSchm == null)
                return;

            path.SecondItem.Add(segSchm);        //SchmSegment은단일 Glueiers만 있음.

            //segSchm과 Match되지 않은 Node
            string nextNodeSchmId = segSchm.MatchIds.First().Key;

            // Takes whichever matched end is not the current node.
            if (nextNodeSchmId.Equals(nodeSchm.Id))
                nextNodeSchmId = segSchm.MatchIds.Last().Key;
            
            SchmConn nextNodeSchm = FindQueries.Schm(_partDesign, nextNodeSchmId);

            // Example: N0 has one glue point, and S0 leads to N1, which has two. S1 then leads to
            // N2, which has three. This gives nodes [N0, N1, N2] and segments [S0, S1].
            AddTopologyByFindOneLevelBranchPath(path, nextNodeSchm, segSchm);
        }

        /// <summary>
        /// 노드 경로를 (N)-(S)-(N) 형태의 Pair 목록으로 만듦.
        /// </summary>
        private IList MakePair(Stack nodeRoute, Stack segmentRoute)
            {
                // Expects the stacks filled by FindPathAll or NextPathAll; ToArray gives the top
                // item first.
                object[] nodeRo = nodeRoute.ToArray();
                object[] segmentRo = segmentRoute.ToArray();

                int iCount = 0;

                List<PairNodeInfo> rstNodes = new List<PairNodeInfo>();

                List<PairNodeInfo> finalNodes = new List<PairNodeInfo>();

                // Reversing restores push order, so the start node and start segment come first.
                List<object> temNodeRo = Enumerable.Reverse(nodeRo).ToList(), temSegmentRo = Enumerable.Reverse(segmentRo).ToList();

                //Bridge 처리
                foreach (var seg in temSegmentRo)
                {
                    // An empty segment id aborts the whole method with null. Ids with no entity or
                    // no connector are only skipped.
                    if(string.IsNullOrEmpty(seg.ToString()))
                        return null;

                    if (!_design.CDocument.EntityMgr.Entities.ContainsKey(seg.ToString()))
                        continue;
                    
                    var schm = CircuitDesignPackage.FindQueries.Schm(_design, seg.ToString());

                    if(schm == null)
                        continue;

                    // The entity is read as a WhtBundle to supply the pair's Length.
                    var wht = _design.CDocument.EntityMgr.Entities[seg.ToString()] as WhtBundle;

                    string nodeFirstKey = string.Empty;
                    string nodeSecondKey = string.Empty;

                    // The first matched key becomes the first node, and every later key overwrites
                    // the second. For a two-ended segment this gives both ends in MatchIds order.
                    foreach (var item in schm.MatchIds.Keys)
                    {
                        if (string.IsNullOrEmpty(nodeFirstKey))
                            nodeFirstKey = item;
                        else
                            nodeSecondKey = item;
                    }

                    var pair = new PairNodeInfo()
                                  {
                                      FstNodeId = nodeFirstKey,
                                      SecNodeId = nodeSecondKey,
                                      Length = wht.Length,
                                      SegmentId = schm.Id,
                                      AnnotationId = string.Empty,
                                      Angle = 0,
                                  };

                    finalNodes.Add(pair);

                }

                //그외
                string prevNodeKey = string.Empty;

                // Pairs each node with the one before it in push order: N0, N1, N2 yields (N0,N1)
                // and (N1,N2).
                foreach (var node in temNodeRo)
                {
                    string nodeFirstKey = prevNodeKey;
                    string nodeSecondKey = string.Empty;

                    if (iCount == 0)
                    {
                        ++iCount;
                        prevNodeKey = node.ToString();
                        continue;
                    }
                    else
                    {
                        //iCount == 1 -> N0, N1 , SEG_ID 
                        //iCount == 2 -> N1(same node),N2, empty
                        if (iCount == nodeRo.Count())
                        {
                            ++iCount;
                            continue;
                        }
                        else
                        {
                            nodeSecondKey = node.ToString();
                            var pair = new PairNodeInfo()
                                           {
                                               FstNodeId = nodeFirstKey,
                                               SecNodeId = nodeSecondKey,
                                               SegmentId = string.Empty,
                                               AnnotationId = string.Empty,
                                           };

                            rstNodes.Add(pair);

                            SchmConn chkSchm = CircuitDesignPackage.FindQueries.Schm(_design, nodeSecondKey);

                            // Stops after the pair whose second node has a single glue point, an
                            // end of the path.
                            if (chkSchm.GluePoints.Count == 1)
                                break;
                            
                            prevNodeKey = nodeSecondKey;

                            ++iCount;
                        }
                    }
                }

                #region REFACTORING
                // Joins the route pairs to the segment pairs in either orientation. It keeps the
                // node order from the route and takes length, angle, annotation and segment id
                // from the segment. For example, segment S1 matching {N2,N1} and route pair
                // (N1,N2) give (N1, N2, S1). Route pairs with no matching segment are dropped.
                var rs = (from ss in finalNodes
                    from nn in rstNodes
                    where (ss.FstNodeId == nn.FstNodeId && ss.SecNodeId == nn.SecNodeId) || (ss.FstNodeId == nn.SecNodeId && ss.SecNodeId == nn.FstNodeId)
                    select new {ss , nn}).Select(a => new PairNodeInfo()
                                                          {
                                                              FstNodeId = a.nn.FstNodeId, 
                                                              SecNodeId = a.nn.SecNodeId, 
                                                              AnnotationId = a.ss.AnnotationId,
                                                              Length = a.ss.Length, 
                                                              Angle = a.ss.Angle,
                                                              SegmentId = a.ss.SegmentId
                                                          }).ToArray();
                #endregion
              
                // Results follow the order of the segments in push order.
                return rs;
        }
    }
}
