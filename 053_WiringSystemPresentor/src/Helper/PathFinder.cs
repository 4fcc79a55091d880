/*
 * Searches the harness topology, a graph of Node items joined by Segment items that are looked up
 * by id in the design document, and rearranges its drawing. The Find methods walk the graph
 * depth-first. Each keeps the current route in two parallel Stack objects of ids, one for segments
 * and one for nodes, and recursive helpers push onto and pop from these as they advance and
 * backtrack. FindPath and the single-segment FindPathAll pass both stacks to MakePair, which
 * matches each segment with its neighbouring node ids and its length. Every Find method stores its
 * design in the static m_design field, which the helpers, NextFlattening and PathHightLight read,
 * so a Find call must run first on the same design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Lemonade;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using System.Collections;
// using WiringSystem.Presentor.Leveling; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
// using Lemonade.Relation; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Holds no state except m_design, so calls are not isolated from one another: every public
    /// Find method overwrites that shared field.
    /// </summary>
    public static class PathFinder
    {
        /// <summary>
        /// Design whose document is searched. It is set by each Find method and read by the
        /// recursive helpers, NextFlattening and PathHightLight, which take no design parameter.
        /// </summary>
        public static IHarnessDesign m_design;

        /// <summary>
        /// 입력된 시작노드에서 연결된 모든 가능한 경로를 탐색
        /// 조건 : 교차점은 경로에서 포함하지 않는다
        /// </summary>
        /// <param name="startNode"></param>
        /// <returns></returns>
        public static IList<IList> FindPathAll(Node startNode, Segment startSegment,IHarnessDesign design)
        {
            #region 변수선언

            // Filled in this order: the segment id array, the node id array, then the pairs from
            // MakePair.
            IList<IList> mainPath = new List<IList>();
            m_design = design;
            ILayer m_nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            Stack segmentRoute = new Stack();
            Stack nodeRoute = new Stack();

            Segment firstSegment = startSegment;

            #endregion


            #region (최초 Segment 처리)

            nodeRoute.Push(startNode.Id);

            Node node = null;
            if (startNode != null)
            {
                node = null;

                // The far end of a segment is its start node when that differs from the current
                // node, otherwise its end node; every method in this class picks the next node
                // this way.
                if (firstSegment.StartNodeId != startNode.Id)
                {
                    node = m_design.Document.Topologies.FindItem<Node>(firstSegment.StartNodeId);
                }
                else if (firstSegment.EndNodeId != startNode.Id)
                {
                    node = m_design.Document.Topologies.FindItem<Node>(firstSegment.EndNodeId);
                }

                // After crossing the first segment, the stacks hold the start node, the far node
                // and that segment; the search continues from the far node.
                segmentRoute.Push(firstSegment.Id);
                nodeRoute.Push(node.Id);

                startNode = node;

                // Ids of every other segment at the far node; each one opens a branch.
                List<string> attactSegList = startNode.ConnectedSegments.Where(fr => fr.SegmentId != firstSegment.Id).Select(fr => fr.SegmentId).ToList<string>();

                foreach (string item in attactSegList)
                {
                    Segment segment = m_design.Document.Topologies.FindItem<Segment>(item.ToString());

                    if (segment == null)
                    {
                        continue;
                    }

                    if (segment.StartNodeId != startNode.Id)
                    {
                        node = m_design.Document.Topologies.FindItem<Node>(segment.StartNodeId);
                    }
                    else if (segment.EndNodeId != startNode.Id)
                    {
                        node = m_design.Document.Topologies.FindItem<Node>(segment.EndNodeId);
                    }

                    #region 노드아이템은 하나만 추가

                    // A segment id is not pushed twice in a row, but the node id below is pushed
                    // either way.
                    if (segmentRoute.Peek().ToString() != segment.Id)
                    {
                        segmentRoute.Push(segment.Id);
                    }

                    nodeRoute.Push(node.Id);

                    #endregion

                    // NextPathAll never pops, so after this loop the stacks hold every segment and
                    // node reached from the far node, not a single path.
                    NextPathAll(node, segment, segmentRoute, nodeRoute);
                }


                // Stack.ToArray returns the last pushed id first, so both arrays run from the
                // deepest item reached back to the start node.
                IList pairedRoute = MakePair(segmentRoute, nodeRoute, m_design);
                mainPath.Add(segmentRoute.ToArray());
                mainPath.Add(nodeRoute.ToArray());
                mainPath.Add(pairedRoute);
                return mainPath;
            }

            #endregion

            return null;
        }

        /// <summary>
        /// 입력된 시작노드에서 연결된 모든 가능한 경로를 탐색
        /// 조건 : 교차점은 경로에서 포함하지 않는다
        /// </summary>
        /// <param name="startNode"></param>
        /// <returns></returns>
        public static IList<IList> FindPathAll(Node startNode, List<Segment> startSegments, IHarnessDesign design)
        {
            #region 변수선언

            IList<IList> mainPath = new List<IList>();
            m_design = design;
            ILayer m_nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            Stack segmentRoute = new Stack();
            Stack nodeRoute = new Stack();
            #endregion

            // Both stacks are shared by all start segments, so the result is the union of what
            // each one reaches, and the start node id is pushed again for each segment.
            foreach (Segment segment in startSegments)
            {
                Segment firstSegment = segment;

                Node currentNode = startNode;

                Node node = null;

                nodeRoute.Push(currentNode.Id);

                #region (최초 Segment 처리)

                if (currentNode != null)
                {
                    node = null;

                    if (firstSegment.StartNodeId != currentNode.Id)
                    {
                        node = m_design.Document.Topologies.FindItem<Node>(firstSegment.StartNodeId);
                    }
                    else if (firstSegment.EndNodeId != currentNode.Id)
                    {
                        node = m_design.Document.Topologies.FindItem<Node>(firstSegment.EndNodeId);
                    }

                    segmentRoute.Push(firstSegment.Id);
                    nodeRoute.Push(node.Id);

                    currentNode = node;

                    List<string> attactSegList = currentNode.ConnectedSegments.Where(fr => fr.SegmentId != firstSegment.Id).Select(fr => fr.SegmentId).ToList<string>();

                    foreach (string item in attactSegList)
                    {
                        Segment attSegment = m_design.Document.Topologies.FindItem<Segment>(item.ToString());

                        if (attSegment == null)
                        {
                            continue;
                        }

                        if (attSegment.StartNodeId != currentNode.Id)
                        { 
                            node = m_design.Document.Topologies.FindItem<Node>(attSegment.StartNodeId); 
                        }
                        else if (attSegment.EndNodeId != currentNode.Id) 
                        {
                            node = m_design.Document.Topologies.FindItem<Node>(attSegment.EndNodeId); 
                        }

                        #region 노드아이템은 하나만 추가

                        if (segmentRoute.Peek().ToString() != attSegment.Id)
                        {
                            segmentRoute.Push(attSegment.Id);
                        }

                        nodeRoute.Push(node.Id);

                        #endregion

                        NextPathAll(node, attSegment, segmentRoute, nodeRoute);
                    }

                }
                else
                {
                    return null;
                }
                #endregion
            }

            // No pairs are built in this overload, so the list has only two entries: segment ids
            // at index 0 and node ids at index 1.
            mainPath.Add(segmentRoute.ToArray());
            mainPath.Add(nodeRoute.ToArray());
            return mainPath;
        }

        /// <summary>
        /// 입력된제어기의 폐루프 경로탐색
        /// </summary>
        /// <param name="startNode"></param>
        /// <returns></returns>
        public static List<RoutePath> FindClosedLoop(Node startNode, IHarnessDesign design)
        {
            m_design = design;
            List<RoutePath> result = new List<RoutePath>();

            #region 변수선언

            // The node that the loop must come back to; it stays the start node for the whole
            // search.
            Node test = startNode;
            bool m_EndFlag = false;
            Node targetNode = null;
            Stack segmentRoute = new Stack();
            Stack nodeRoute = new Stack();
            // The start node id sits at the bottom of the node stack for the whole search.
            nodeRoute.Push(startNode.Id);

            #endregion


            // Each segment at the start opens one branch. The flag stops the loop after the first
            // branch that records a loop, so at most one RoutePath is returned.
            foreach (SegmentAttachInfo attatch in startNode.ConnectedSegments)
            {
                if (m_EndFlag)
                {
                    break;
                }

                Segment segment = m_design.Document.Topologies.FindItem<Segment>(attatch.SegmentId);

                if (segment == null)
                {
                    continue;
                }

                #region 다음노드

                if (segment.StartNodeId != startNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(segment.StartNodeId);
                }
                else if (segment.EndNodeId != startNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(segment.EndNodeId);
                }

                // A branch that was searched without success leaves its first segment and node on
                // the stacks, so they are popped before the next branch is pushed. If
                // NextPathCloseLoop hit a dead end, it already popped them and the stack is empty,
                // which is why the count is checked.
                if (startNode != targetNode)
                {
                    if (segmentRoute.Count != 0)
                    {
                        segmentRoute.Pop();
                        nodeRoute.Pop();
                    }
                }


                #endregion

                segmentRoute.Push(segment.Id);
                nodeRoute.Push(targetNode.Id);

                // A far end equal to the start with only one segment on the stack means that
                // segment closes the loop by itself, so this one-segment route is returned at
                // once.
                if (test.Equals(targetNode) && segmentRoute.Count == 1)
                {

                    RoutePath rp = new RoutePath();

                    // A Stack enumerates from the top, so NodeList gets the far node first and the
                    // start node last.
                    foreach (Object segStr in nodeRoute)
                    {
                        rp.NodeList.Add(segStr.ToString());
                    }

                    rp.SegmentList.Add(segmentRoute.Pop().ToString());

                    result.Add(rp);
                    return result;

                }

                if (targetNode.Id.Equals(test.Id))
                {
                    m_EndFlag = true;
                }

                // fromNode and toNode are both the start node here, so NextPathCloseLoop finishes
                // when a route comes back to it.
                NextPathCloseLoop(targetNode, startNode, test, segment, segmentRoute, nodeRoute, ref m_EndFlag, ref result);


            }//end foreach connectedseg



            return result;
        }

        /// <summary>
        /// 시작노드에서 종료 노드까지의 모든 경로
        /// </summary>
        /// <param name="startNode"></param>
        /// <param name="endNode"></param>
        /// <returns></returns>
        public static List<RoutePath> FindPathMulti(Node startNode, Node endNode, IHarnessDesign design)
        {
            m_design = design;
            List<RoutePath> result = new List<RoutePath>();

            #region 변수선언

            // Missing nodes give null, not an empty list.
            if (startNode == null || endNode == null) return null;
            bool m_EndFlag = false;
            Node targetNode = null;
            Stack segmentRoute = new Stack();
            Stack nodeRoute = new Stack();
            nodeRoute.Push(startNode.Id);

            #endregion


            foreach (SegmentAttachInfo attatch in startNode.ConnectedSegments)
            {
                if (m_EndFlag)
                {
                    break;
                }

                Segment segment = m_design.Document.Topologies.FindItem<Segment>(attatch.SegmentId);

                if (segment == null)
                {
                    continue;
                }

                #region 다음노드

                if (segment.StartNodeId != startNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(segment.StartNodeId);
                }
                else if (segment.EndNodeId != startNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(segment.EndNodeId);
                }

                // Same cleanup as in FindClosedLoop: the leftover first segment and node of the
                // previous branch are popped before this branch is pushed.
                if (startNode != targetNode)
                {
                    if (segmentRoute.Count != 0)
                    {
                        segmentRoute.Pop();
                        nodeRoute.Pop();
                    }
                }

                #endregion

                segmentRoute.Push(segment.Id);
                nodeRoute.Push(targetNode.Id);

                // When the end node is one segment away, that direct route is added and returned
                // at once. The list then holds it after any routes found through earlier branches,
                // and later branches are not searched.
                if (endNode.Equals(targetNode) && segmentRoute.Count == 1)
                {
                    #region 시작, 종료가 직결된 길

                    RoutePath rp = new RoutePath();

                    foreach (Object segStr in nodeRoute)
                    {
                        rp.NodeList.Add(segStr.ToString());
                    }

                    // The single segment is popped into the route, so the segment stack is empty
                    // again.
                    rp.SegmentList.Add(segmentRoute.Pop().ToString());

                    result.Add(rp);
                    return result;

                    #endregion
                }

                if (targetNode.Id.Equals(endNode.Id))
                {
                    m_EndFlag = true;
                }

                // NextPathMulti adds a RoutePath each time it reaches the end node and keeps
                // searching, so result collects every route it finds; each lists ids from the end
                // back to the start.
                NextPathMulti(targetNode, startNode, endNode, segment, segmentRoute, nodeRoute, ref m_EndFlag, ref result);


            }//end foreach connectedseg



            return result;
        }

        /// <summary>
        /// 시작노드에서 종료 노드까지의 경로
        /// </summary>
        /// <param name="startNode"></param>
        /// <param name="endNode"></param>
        /// <param name="design"></param>
        /// <returns></returns>
        public static IList<IList> FindPath(Node startNode, Node endNode, IHarnessDesign design)
        {
            IList<IList> mainPath = new List<IList>();
            if (startNode != null && endNode != null)
            {
                // Equal start and end ids give an empty list, not null.
                if (startNode.Id.Equals(endNode.Id)) return mainPath;
            }
            m_design = design;
            Stack segmentRoute = new Stack();
            Stack nodeRoute = new Stack();
            nodeRoute.Push(startNode.Id);
            Node targetNode = null;
            Node test = null;
            bool m_EndFlag = false;

            #region 시작노드에서 일치검색

            test = startNode;
            targetNode = endNode;



            #endregion

            #region 일치하는지 찾았으니 나감..
            // A missing end or start node gives null.
            if (targetNode == null) return null;
            if (test == null) return null;
            #endregion


            Node nextNodeTemp = null;
            #region 경로가 있을 때 
            // The search is depth-first and keeps the first route it finds, which is not
            // necessarily the shortest. For example, if start S reaches end E both through A and
            // through B, and S's segment to A is listed first, the route through A is returned.
            foreach (SegmentAttachInfo attatch in test.ConnectedSegments)
            {
                if (m_EndFlag)
                {
                    break;
                }



                Segment segment = m_design.Document.Topologies.FindItem<Segment>(attatch.SegmentId);
                if (segment == null) continue;
                #region 다음노드
                if (segment.StartNodeId != test.Id)
                {
                    nextNodeTemp = m_design.Document.Topologies.FindItem<Node>(segment.StartNodeId);
                }
                else if (segment.EndNodeId != test.Id)
                {
                    nextNodeTemp = m_design.Document.Topologies.FindItem<Node>(segment.EndNodeId);
                }
                // A failed branch leaves its first segment and node on the stacks; they are popped
                // here unless a dead end already removed them.
                if (startNode != nextNodeTemp)
                {
                    if (segmentRoute.Count != 0)
                    {
                        segmentRoute.Pop();
                        nodeRoute.Pop();
                    }
                }
                #endregion

                segmentRoute.Push(segment.Id);
                nodeRoute.Push(nextNodeTemp.Id);

                // When the first node is already the end, the flag makes NextPath return at once
                // and the loop break, leaving the one-segment route S→E on the stacks.
                if (nextNodeTemp.Id.Equals(endNode.Id))
                {
                    m_EndFlag = true;
                }

                // NextPath leaves the route it found on the stacks and unwinds through the flag.
                NextPath(nextNodeTemp, test, targetNode, segment, segmentRoute, nodeRoute, ref m_EndFlag);


            }
            #endregion

            // Null means no route joins the two nodes.
            if (!m_EndFlag) return null;

            if (nodeRoute.Count < 2) nodeRoute.Clear();
            // The stacks still hold exactly the found route, so the pairs describe that route
            // only.
            IList pairedRoute = MakePair(segmentRoute, nodeRoute, m_design);
            mainPath.Add(segmentRoute.ToArray());
            mainPath.Add(nodeRoute.ToArray());
            mainPath.Add(pairedRoute);
            return mainPath;
        }

        /// <summary>
        /// 노드~노드간 길이
        /// </summary>
        /// <param name="design"></param>
        /// <param name="node1"></param>
        /// <param name="node2"></param>
        /// <returns></returns>
        public static double GetLengthNodeToNode(IHarnessDesign design, Node node1, Node node2)
        {
            double lenght = 0;

            // The same node gives a length of 0 without a search.
            if (node1.Id.Equals(node2.Id))
                return 0;

            IList<IList> path = FindPath(node1, node2, design);

            // double.MinValue marks "no route" so it cannot be mistaken for a real zero length.
            if (path == null)
                return double.MinValue;

            // Each segment id is counted once, even if it appears more than once in the path.
            Dictionary<string, Segment> tempSegment = new Dictionary<string, Segment>();

            foreach (string segment in path[0] as Object[])
            {
                Segment seg = design.Document.Topologies.FindItem<Segment>(segment);

                if (tempSegment.ContainsKey(seg.Id))
                    continue;

                tempSegment.Add(seg.Id, seg);

                // Adds the virtual length of the segment's first property. For example, segments
                // of 120 and 80 give 200.
                lenght = lenght + seg.Properties[0].VirtualLength.Value.Component;
            }

            return lenght;
        }

        #region private 함수

        /// <summary>
        /// 경로상의 요소(Segment, Node)를 함쌍으로 만든다.
        /// </summary>
        /// <param name="segmentRoute"></param>
        /// <param name="nodeRoute"></param>
        /// <param name="design"></param>
        /// <returns></returns>
        private static IList MakePair(Stack segmentRoute, Stack nodeRoute, IHarnessDesign design)
        {
            IHarnessDesign m_design = design;
            // ToArray returns the ids top-first; the reversal below puts them back in push order,
            // with the start node first.
            object[] routeSegmentList = segmentRoute.ToArray();
            object[] routeNodeList = nodeRoute.ToArray();
            int seq = 0;

            List<PairNodeInfo> pairedSegments = new List<PairNodeInfo>();
            List<PairNodeInfo> pairedNodes = new List<PairNodeInfo>();

            string firstNodeId = "";
            string secondNodeId = "";
            List<object> routeSegmentListReverse = Enumerable.Reverse(routeSegmentList).ToList();
            List<object> routeNodeListReverse = Enumerable.Reverse(routeNodeList).ToList();
            //Segment철리
            foreach (Object segment in routeSegmentListReverse)
            {
                // An empty id or a segment with no properties makes the whole result null, not a
                // partial list.
                if (string.IsNullOrEmpty(segment.ToString())) return null;

                Segment seg = design.Document.Topologies.FindItem<Segment>(segment.ToString());
                if (seg.Properties.Count == 0) return null;

                double length = seg.Properties[0].VirtualLength.Value.Component;

                // Keeps the segment's own start and end ids, its length and its annotation, with
                // Angle fixed at 0.
                PairNodeInfo pairSeg = new PairNodeInfo()
                {
                    FirstNode_Id = seg.StartNodeId,
                    SecondNode_Id = seg.EndNodeId,
                    Length = length,
                    Segment_Id = seg.Id,
                    Annotation_Id = seg.Properties[0].VirtualLength.AnnotationId,
                    Angle = 0
                };

                pairedSegments.Add(pairSeg);

            }

            //Node철리
            foreach (Object node in routeNodeListReverse)
            {
                // Consecutive node ids are paired. For example, N1, N2, N3 in push order give
                // (N1,N2) and (N2,N3).
                if (seq == 0)
                {
                    seq++;
                    firstNodeId = node.ToString();
                    continue;
                }
                if (seq != routeNodeList.Count())
                {
                    secondNodeId = node.ToString();

                    PairNodeInfo pairNode = new PairNodeInfo()
                    {
                        FirstNode_Id = firstNodeId,
                        SecondNode_Id = secondNodeId,
                        Segment_Id = ""

                    };

                    pairedNodes.Add(pairNode);

                    //최종 종점은 더이상 SecondNodeId로 사용하는 Segment가 없기 때문에 Break한다
                    Node targetNode = design.Document.Topologies.FindItem<Node>(secondNodeId.ToString());
                    // Pairing stops at the first node after the first one that has exactly one
                    // connected segment, so later ids in the list produce no pairs.
                    if (targetNode.ConnectedSegments.Count() == 1)
                    {
                        break;
                    }

                    // The second node of this pair becomes the first node of the next pair.
                    firstNodeId = secondNodeId;

                }
                else
                {
                    //끝 차례이지만 동코드반을 방지함.
                }
                seq++;
            }

            //성능이슈 Math.Pow(n,2) [Big O(2)]

            IEnumerable<PairNodeInfo> tempPairNodes =
                pairedSegments

                .SelectMany(ss => pairedNodes, (ss, nn) => new
            {
                ss,
                nn
            })

                .Where(a =>
                a.ss.FirstNode_Id == a.nn.FirstNode_Id
            && a.ss.SecondNode_Id == a.nn.SecondNode_Id ||

            a.ss.FirstNode_Id == a.nn.SecondNode_Id
            && a.ss.SecondNode_Id == a.nn.FirstNode_Id

            )
                .Select(a => new PairNodeInfo
                {
                    FirstNode_Id = a.nn.FirstNode_Id,
                    SecondNode_Id = a.nn.SecondNode_Id,
                    Annotation_Id = a.ss.Annotation_Id,
                    Length = a.ss.Length,
                    Angle = a.ss.Angle,
                    Segment_Id = a.ss.Segment_Id
                });



            // Each segment is checked against every node pair and kept when the pair's ids equal
            // the segment's ends in either order (&& binds tighter than ||). The output takes the
            // node order from the pair and the length, annotation and id from the segment. For
            // example, segment S1 from N2 to N1 with pair (N1,N2) gives N1→N2 on S1. Pairs that no
            // segment joins, as FindPathAll's stacks can yield, produce nothing.
            return tempPairNodes.ToArray();
        }

        /// <summary>
        /// 폐루프선을 찾기 위한 경로 탐색 알고리즘
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="fromNode"></param>
        /// <param name="toNode"></param>
        /// <param name="lastSegment"></param>
        /// <param name="segmentRoute"></param>
        /// <param name="nodeRoute"></param>
        /// <param name="endFlag"></param>
        private static void NextPathCloseLoop(Node currentNode, Node fromNode, Node toNode, Segment lastSegment, Stack segmentRoute, Stack nodeRoute, ref bool endFlag, ref List<RoutePath> result)
        {
            #region Post 조건검사
            // Returns at once after a loop is recorded, so every level of the recursion unwinds.
            if (endFlag) return;
            #endregion

            #region variable
            Node targetNode = null;
            // Segments already on the route are excluded, so each segment is used at most once per
            // route; nodes are not checked, so a route can pass through a node twice.
            object[] segmentRouteList = segmentRoute.ToArray();
            var recursiveNodeList = currentNode.ConnectedSegments
                .Where(segment => !(segmentRouteList.Contains(segment.SegmentId)) && segment.SegmentId != lastSegment.Id);
            #endregion

            #region 남은 길이 없을 때
            // Dead end: pops this node's own segment and node, which the caller pushed before
            // calling.
            if (recursiveNodeList.Count() == 0)
            {
                segmentRoute.Pop();
                nodeRoute.Pop();
                return;
            }
            #endregion

            foreach (var prevSegment in recursiveNodeList)
            {
                #region Loop다중 탈출
                if (endFlag) return;
                #endregion
                Segment tmpSegment = m_design.Document.Topologies.FindItem<Segment>(prevSegment.SegmentId);

                if (tmpSegment == null)
                {
                    continue;
                }

                #region Add
                if (tmpSegment.StartNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.StartNodeId);
                }
                else if (tmpSegment.EndNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.EndNodeId);
                }

                if (targetNode == null)
                {
                    continue;
                }

                segmentRoute.Push(tmpSegment.Id);
                nodeRoute.Push(targetNode.Id);
                #endregion
                #region 종주 완료
                // FindClosedLoop passes its start node as both fromNode and toNode. The route is
                // copied top-first and the flag is set, which ends every pending call and
                // FindClosedLoop's own loop.
                if (targetNode == toNode || targetNode == fromNode)
                {
                    RoutePath rp = new RoutePath();

                    object[] s = segmentRoute.ToArray();
                    foreach (var segStr in s)
                    {
                        rp.SegmentList.Add(segStr.ToString());

                    }
                    object[] f = nodeRoute.ToArray();
                    foreach (var segStr in f)
                    {
                        rp.NodeList.Add(segStr.ToString());
                    }
                    result.Add(rp);
                    endFlag = true;
                }


                #endregion
                #region Loop다중 탈출
                if (endFlag)
                {
                    return;
                }
                #endregion
                NextPathCloseLoop(targetNode, fromNode, toNode, tmpSegment, segmentRoute, nodeRoute, ref endFlag, ref result);

                #region 되추적되고 되추적.
                // The top is tmpSegment only when the child call explored further and kept this
                // entry. A child that hit a dead end has already popped it, so this check prevents
                // a second pop.
                object peekSegment = segmentRoute.Peek();
                if (peekSegment.Equals(tmpSegment.Id))
                {

                    segmentRoute.Pop();
                    nodeRoute.Pop();

                }
                #endregion
            }

        }

        /// <summary>
        /// 경로 탐색 알고리즘(다중으로 사용)
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="fromNode"></param>
        /// <param name="toNode"></param>
        /// <param name="lastSegment"></param>
        /// <param name="segmentRoute"></param>
        /// <param name="nodeRoute"></param>
        /// <param name="endFlag"></param>
        private static void NextPathMulti(Node currentNode, Node fromNode, Node toNode, Segment lastSegment, Stack segmentRoute, Stack nodeRoute, ref bool endFlag, ref List<RoutePath> result)
        {
            #region Post 조건검사
            // Only the caller sets the flag for this search; this method never sets it.
            if (endFlag) return;
            #endregion

            #region variable
            Node targetNode = null;
            object[] segmentRouteList = segmentRoute.ToArray();
            var recursiveNodeList = currentNode.ConnectedSegments
                .Where(segment => !(segmentRouteList.Contains(segment.SegmentId)) && segment.SegmentId != lastSegment.Id);
            #endregion

            #region 남은 길이 없을 때
            if (recursiveNodeList.Count() == 0)
            {
                segmentRoute.Pop();
                nodeRoute.Pop();
                return;
            }
            #endregion

            foreach (var prevSegment in recursiveNodeList)
            {
                #region Loop다중 탈출
                if (endFlag) return;
                #endregion
                Segment tmpSegment = m_design.Document.Topologies.FindItem<Segment>(prevSegment.SegmentId);

                if (tmpSegment == null)
                {
                    continue;
                }

                #region Add
                if (tmpSegment.StartNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.StartNodeId);
                }
                else if (tmpSegment.EndNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.EndNodeId);
                }

                if (targetNode == null)
                {
                    continue;
                }

                // Nodes already on the route are skipped, so each recorded route is a simple path;
                // the start node at the bottom of the stack is always on the route.
                if (nodeRoute.Contains(targetNode.Id))
                {
                    #region 이미 방문한 노드는 건너뜀
                    continue;
                    #endregion
                }

                segmentRoute.Push(tmpSegment.Id);
                nodeRoute.Push(targetNode.Id);
                #endregion
                #region 종주 완료
                // The route is recorded, but the search goes on, including onward from the end
                // node itself.
                if (targetNode == toNode || targetNode == fromNode)
                {
                    RoutePath rp = new RoutePath();

                    object[] s = segmentRoute.ToArray();
                    foreach (var segStr in s)
                    {
                        rp.SegmentList.Add(segStr.ToString());

                    }
                    object[] f = nodeRoute.ToArray();
                    foreach (var segStr in f)
                    {
                        rp.NodeList.Add(segStr.ToString());
                    }
                    result.Add(rp);
                }


                #endregion
                NextPathMulti(targetNode, fromNode, toNode, tmpSegment, segmentRoute, nodeRoute, ref endFlag, ref result);

                #region 되추적되고 되추적.
                // Same backtracking rule as in NextPathCloseLoop: pop only if the child call did
                // not already pop at a dead end.
                object peekSegment = segmentRoute.Peek();
                if (peekSegment.Equals(tmpSegment.Id))
                {

                    segmentRoute.Pop();
                    nodeRoute.Pop();

                }
                #endregion
            }
        }

        /// <summary>
        /// 경로 탐색 알고리즘
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="fromNode"></param>
        /// <param name="toNode"></param>
        /// <param name="lastSegment"></param>
        /// <param name="segmentRoute"></param>
        /// <param name="nodeRoute"></param>
        /// <param name="endFlag"></param>
        private static void NextPath(Node currentNode, Node fromNode, Node toNode, Segment lastSegment, Stack segmentRoute, Stack nodeRoute, ref bool endFlag)
        {
            #region Post 조건검사
            // Once a route is found, every pending call returns without exploring further.
            if (endFlag) return;
            #endregion

            #region variable
            Node targetNode = null;
            object[] segmentRouteList = segmentRoute.ToArray();
            var recursiveNodeList = currentNode.ConnectedSegments
                .Where(segment => !(segmentRouteList.Contains(segment.SegmentId)) && segment.SegmentId != lastSegment.Id);
            #endregion

            #region 남은 길이 없을 때
            if (recursiveNodeList.Count() == 0)
            {
                segmentRoute.Pop();
                nodeRoute.Pop();
                return;
            }
            #endregion

            foreach (var prevSegment in recursiveNodeList)
            {
                #region Loop다중 탈출
                if (endFlag) return;
                #endregion
                Segment tmpSegment = m_design.Document.Topologies.FindItem<Segment>(prevSegment.SegmentId);

                if (tmpSegment == null)
                {
                    continue;
                }

                #region Add
                if (tmpSegment.StartNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.StartNodeId);
                }
                else if (tmpSegment.EndNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.EndNodeId);
                }

                // A segment leading to a node already on the route is skipped, so later sibling
                // segments at this node are still tried.
                if (nodeRoute.Contains(targetNode.Id))
                {
                    #region 이미 방문한 노드는 건너뜀
                    continue;
                    #endregion
                }

                segmentRoute.Push(tmpSegment.Id);
                nodeRoute.Push(targetNode.Id);
                #endregion

                #region 종주 완료
                // Returns without popping, so the stacks keep the complete route for FindPath.
                if (targetNode == toNode || targetNode == fromNode)
                {
                    endFlag = true;
                    return;
                }
                #endregion
                NextPath(targetNode, fromNode, toNode, tmpSegment, segmentRoute, nodeRoute, ref endFlag);

                #region 되추적되고 되추적.
                // Pops only while no route has been found, so the found route is kept intact as
                // the recursion unwinds.
                object peekSegment = segmentRoute.Peek();
                if (peekSegment.Equals(tmpSegment.Id))
                {
                    if (!endFlag)
                    {
                        segmentRoute.Pop();
                        nodeRoute.Pop();
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 경로 탐색 알고리즘
        /// </summary>
        /// <param name="currentNode"></param>
        /// <param name="lastSegment"></param>
        /// <param name="segmentRoute"></param>
        /// <param name="nodeRoute"></param>
        private static void NextPathAll(Node currentNode, Segment lastSegment, Stack segmentRoute, Stack nodeRoute)
        {

            #region variable
            Node targetNode = null;
            // Only the segment just used is left out here; nodes already on the node stack are
            // skipped below, so a closed loop in the layout does not repeat forever.
            var recursiveNodeList = currentNode.ConnectedSegments
                .Where(segment => segment.SegmentId != lastSegment.Id);
            #endregion

            int depth = 1;

            // Each neighbour not yet on the node stack is pushed and searched; nothing is popped
            // afterwards.
            foreach (var prevSegment in recursiveNodeList)
            {


                Segment tmpSegment = m_design.Document.Topologies.FindItem<Segment>(prevSegment.SegmentId);

                if (tmpSegment == null)
                {
                    continue;
                }

                #region Add
                if (tmpSegment.StartNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.StartNodeId);
                }
                else if (tmpSegment.EndNodeId != currentNode.Id)
                {
                    targetNode = m_design.Document.Topologies.FindItem<Node>(tmpSegment.EndNodeId);
                }

                if (nodeRoute.Contains(targetNode.Id))
                {
                    continue;
                }

                segmentRoute.Push(tmpSegment.Id);
                nodeRoute.Push(targetNode.Id);



                depth++;
                #endregion
                NextPathAll(targetNode, tmpSegment, segmentRoute, nodeRoute);

            }
        }

        /// <summary>
        /// 노드,세그먼트 평탄화
        /// </summary>
        /// <param name="startNode"></param>
        /// <param name="currentSegment"></param>
        /// <param name="branchNum">분기 깊이</param>
        public static void NextFlattening(Node startNode, Segment currentSegment, int branchNum)
        {
            // Each top-level call starts with a fresh set of visited node ids.
            NextFlattening(startNode, currentSegment, branchNum, new HashSet<string>());
        }

        private static void NextFlattening(Node startNode, Segment currentSegment, int branchNum, HashSet<string> visitedNodes)
        {
            // The start node is marked so that no branch of the recursion moves it.
            visitedNodes.Add(startNode.Id);
            ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            ILayer slayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            ILayer alayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

            Node firstNode = startNode;
            Node secondNode = null;
            Segment firstSegment = currentSegment;
            if (currentSegment.StartNodeId == startNode.Id)
            {
                secondNode = m_design.Document.Topologies.FindItem<Node>(currentSegment.EndNodeId);
            }
            else
            {
                secondNode = m_design.Document.Topologies.FindItem<Node>(currentSegment.StartNodeId);
            }

            // HashSet.Add returns false for an id that is already present, which ends this branch
            // when the layout contains a loop.
            if (!visitedNodes.Add(secondNode.Id))
            {
                return;
            }

            var connectedSegments = secondNode.ConnectedSegments.Where(segment => segment.SegmentId != currentSegment.Id);

            ICircle firstCircle = layer.FindFigure(firstNode.Id) as ICircle;
            ICircle secondCircle = layer.FindFigure(secondNode.Id) as ICircle;

            Segment firstSegmentModel = m_design.Document.Topologies.FindItem<Segment>(currentSegment.Id);



            ILineSegment firstFigure = slayer.FindFigure(firstSegment.Id) as ILineSegment;

            // For example, a virtual length of 200 places secondPoint 10 units to the right of the
            // start circle's centre.
            PointD firstPoint = new PointD(firstCircle.CenterX, firstCircle.CenterY);
            PointD secondPoint = new PointD(firstPoint.X + firstSegment.Properties[0].VirtualLength.Value.Component / 20, firstPoint.Y);

            // The angle of the segment's current line figure, before it is moved.
            double angle = GeometryUtil.GetAngle(firstFigure.X1, firstFigure.Y1, firstFigure.X2, firstFigure.Y2);

            // Odd branch numbers give 15 + angle/4 and even ones give 255 + angle/4. For example,
            // an angle of 40 gives 25 for branch 1 and 265 for branch 2. In C# a negative
            // branchNum gives a negative remainder, so no case matches and the angle is kept.
            if (branchNum % 4 == 1)
            {
                angle = 15 + angle / 4;
            }
            else if (branchNum % 4 == 2)
            {

                angle = 255 + angle / 4;
            }
            else if (branchNum % 4 == 3)
            {
                angle = 15 + angle / 4;
            }
            else if (branchNum % 4 == 0)
            {

                angle = 255 + angle / 4;
            }

            PointD otherPoint = GeometryUtil.GetRotatePointByAngle(firstPoint, secondPoint, angle);

            #region TextFigure 움직일 떄

            TextFigure text = alayer.FindFigure(firstSegment.Properties[0].VirtualLength.AnnotationId) as TextFigure;

            #endregion

            #region SegmentFigure  움직일 때
            SegmentFigure sFigure = null;
            // The new line keeps the segment's direction. When the first node is the segment's
            // end, the point is rotated a further 180 degrees and the line is drawn from it to the
            // first node.
            if (firstSegmentModel.StartNodeId == firstNode.Id)
            {
                sFigure = new SegmentFigure(firstPoint, otherPoint);

            }
            else if (firstSegmentModel.EndNodeId == firstNode.Id)
            {
                otherPoint = GeometryUtil.GetRotatePointByAngle(firstPoint, secondPoint, angle + 180);
                sFigure = new SegmentFigure(otherPoint, firstPoint);
            }
            ChangeGeometryAction geoLine = new ChangeGeometryAction(firstFigure as IFigure, sFigure);
            #endregion

            #region TextFigure 움직일 떄
            // Rebuilds the length annotation along the new line with the old text, then sizes its
            // bounding box for the current view.
            SegmentOnTextCreator txtcreater = new SegmentOnTextCreator(m_design, sFigure, text.Text, sFigure.Tag as string, new PointD(0, 0));
            TextFigure newText = txtcreater.Create();

            Rectangle2D bbox = FigureItemUtil.GetTextBoundBox(newText, m_design.Presentor.View.ViewHandler);
            newText.SetBoundBoxes(bbox);


            ChangeGeometryAction ac = new ChangeGeometryAction(text as IFigure, newText as IFigure);

            #endregion

            #region 움직일 떄
            // Moves the second node's circle by the offset from its centre to the new far point of
            // the line.
            MoveAction mAction = new MoveAction(secondCircle as IFigure, new Vector2D(otherPoint.X - secondCircle.CenterX, otherPoint.Y - secondCircle.CenterY));
            #endregion

            // The line change, the text change and the node move are recorded in one transaction,
            // so they are grouped together.
            using (var t = GuiLabs.Undo.Transaction.Create(m_design.ActionManager))
            {
                m_design.ActionManager.RecordAction(geoLine);
                m_design.ActionManager.RecordAction(ac);
                m_design.ActionManager.RecordAction(mAction);
            }


            foreach (var segment in connectedSegments)
            {
                Segment model = m_design.Document.Topologies.FindItem<Segment>(segment.SegmentId);
                if (model == null)
                {
                    continue;
                }
                // The same branch number is passed down, so every segment further along gets the
                // same angle rule; nodes already placed are not visited again.
                NextFlattening(secondNode, model, branchNum, visitedNodes);
            }
        }

        /// <summary>
        /// 경로 하이라이트
        /// </summary>
        /// <param name="MainPath"></param>
        public static void PathHightLight(IList MainPath)
        {

            // A null list does nothing.
            if (MainPath == null)
                return;

            Random rand = new Random();

            // One random colour is chosen per call, so all segments highlighted by that call share
            // it.
            Color stockColor = Color.FromArgb(rand.Next(256), rand.Next(256), rand.Next(256));

            foreach (var segItem in MainPath)
            {
                var item = segItem;

                if (item != null)
                {
                    #region 경로탐색시 라인 변경
                    //지정한 Segment 선 강조 시작
                    ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);


                    // Each item is treated as a segment id and its line figure is found on the
                    // segment layer.
                    ILineSegment cursorLine = layer.FindFigure(item.ToString()) as ILineSegment;

                    // A new figure built from the found line, with the chosen colour and thickness
                    // 3, is added to the presenter's figure container.
                    SegmentFigure changedFigure = new SegmentFigure(cursorLine) { StrokeColor = stockColor, StrokeThickness = 3 };

                    m_design.Presentor.FigureContainer.AddFigure(changedFigure);

                    // The view is rendered after each addition and once more after the loop.
                    m_design.Presentor.View.RenderAll(true);
                    #endregion
                }
            }
            m_design.Presentor.View.RenderAll(true);
        }



        #endregion

        #region Topology
        /// <summary>
        /// Startnode에서 한개의 Segment가 연결되어있고, 
        /// 단일(한 줄) 탐색 경로
        /// </summary>
        /// <param name="topologies"></param>
        /// <param name="startNode"></param>
        /// <returns></returns>
        public static Pair<List<Node>, List<Segment>> FindOneLevelBranchPath(IHarnessItemContainer topologies, Node startNode)
        {
            Pair<List<Node>, List<Segment>> path = new Pair<List<Node>, List<Segment>>(new List<Node>(), new List<Segment>());

            if (startNode == null)
            {
                return path;
            }

            // The walk starts only from a node with exactly one segment; any other count gives
            // empty lists.
            if (startNode.ConnectedSegments.Count > 1 || startNode.ConnectedSegments.Count == 0)
            {
                //OneLevel검사
                return path;
            }

            // For example, a chain N1–S1–N2–S2–N3 where N3 has three segments gives nodes
            // [N1,N2,N3] and segments [S1,S2].
            AddTopologyByFindOneLevelBranchPath(topologies, path, startNode, null);

            return path;
        }

        /// <summary>
        /// FindOneLevelBranchPath2 의 AddTopologyByFindOneLevelBranchPath2
        /// </summary>
        /// <param name="topologies"></param>
        /// <param name="path"></param>
        /// <param name="node"></param>
        /// <param name="prevFindSegment"></param>
        private static void AddTopologyByFindOneLevelBranchPath2(IHarnessItemContainer topologies,
            Pair<List<Node>, List<Segment>> path,
            Node node, Segment prevFindSegment, Bom.RemoveFigureContainer rmFigure)
        {
            #region 노드, segment 대입

            // The node is added before the stop checks, so the node where the walk stops is still
            // in the list.
            path.FirstItem.Add(node);
            #endregion

            #region Removable
            // Counts only the segments not listed in the removal container; more than two
            // remaining segments mark a branch point and stop the walk.
            int cDepth = 0;
            foreach (var item in node.ConnectedSegments)
            {
                if (rmFigure.Removers[HarnessLayerType.Segment].ContainsKey(item.SegmentId))
                {
                    continue;
                }
                else
                {
                    cDepth += 1;
                }
            }
            if (cDepth > 2)
                return;
            #endregion
            #region 다음 세그먼트 확인
            string segId = "";

            if (prevFindSegment != null)
            {
                // Takes the first segment that is neither removed nor the one just walked.
                foreach (SegmentAttachInfo attach in node.ConnectedSegments)
                {
                    if (rmFigure.Removers[HarnessLayerType.Segment].ContainsKey(attach.SegmentId))
                    {
                        continue;
                    }
                    if (!attach.SegmentId.Equals(prevFindSegment.Id))
                    {
                        segId = attach.SegmentId;
                        break;
                    }
                }
            }
            else
            {
                // At the start there is no previous segment, and the loop does not break, so the
                // last segment that is not removed is chosen.
                foreach (var item in node.ConnectedSegments)
                {
                    if (!rmFigure.Removers[HarnessLayerType.Segment].ContainsKey(item.SegmentId))
                        segId = item.SegmentId;
                }
            }

            // When no next segment is found, the walk ends at this node.
            Segment findSegment = topologies.FindItem<Segment>(segId);
            if (findSegment == null)
                return;
            #endregion

            #region segment 대입

            path.SecondItem.Add(findSegment);
            #endregion

            #region Node id 확인


            // The next node is the end of the found segment opposite the current node.
            string nId = findSegment.EndNodeId;
            if (nId.Equals(node.Id)) nId = findSegment.StartNodeId;
            Node nNode = topologies.FindItem<Node>(nId);
            #endregion

            AddTopologyByFindOneLevelBranchPath2(topologies, path, nNode, findSegment, rmFigure);


        }

        /// <summary>
        /// Startnode에서 한개의 Segment가 연결되어있고, 
        /// 단일(한 줄) 탐색 경로
        /// </summary>
        /// <param name="topologies"></param>
        /// <param name="startNode"></param>
        /// <returns></returns>
        public static Pair<List<Node>, List<Segment>> FindOneLevelBranchPath2(IHarnessItemContainer topologies, Node startNode, Bom.RemoveFigureContainer rmFigure,int Count)
        {
            Pair<List<Node>, List<Segment>> path = new Pair<List<Node>, List<Segment>>(new List<Node>(), new List<Segment>());

            if (startNode == null)
            {
                return path;
            }

            // The caller supplies the segment count instead of the node's own count; only a count
            // of 1 starts the walk.
            if (Count > 1 || Count == 0)
            {
                //OneLevel검사
                return path;
            }

            AddTopologyByFindOneLevelBranchPath2(topologies, path, startNode, null, rmFigure);

            return path;
        }

        /// <summary>
        /// FindOneLevelBranchPath 의 AddTopologyByFindOneLevelBranchPath
        /// </summary>
        /// <param name="topologies"></param>
        /// <param name="path"></param>
        /// <param name="node"></param>
        /// <param name="prevFindSegment"></param>
        private static void AddTopologyByFindOneLevelBranchPath(IHarnessItemContainer topologies,
            Pair<List<Node>, List<Segment>> path,
            Node node, Segment prevFindSegment)
        {
            #region 노드, segment 대입

            // The node is added first, so a branch point ends up as the last node of the path.
            path.FirstItem.Add(node);
            #endregion 
            // More than two segments means a branch point, so the walk stops here without adding a
            // segment.
            if (node.ConnectedSegments.Count > 2) return;
            #region 다음 세그먼트 확인
            string segId = "";

            if (prevFindSegment != null)
            {
                // Takes the first segment other than the one just walked.
                foreach (SegmentAttachInfo attach in node.ConnectedSegments)
                {
                    if (!attach.SegmentId.Equals(prevFindSegment.Id))
                    {
                        segId = attach.SegmentId;
                        break;
                    }
                }
            }
            else
            {
                // The public entry point has already ensured the start node has exactly one
                // segment.
                segId = node.ConnectedSegments[0].SegmentId;
            }

            // When no next segment is found, the walk ends and the node list is one longer than
            // the segment list.
            Segment findSegment = topologies.FindItem<Segment>(segId);
            if (findSegment == null)
                return;
            #endregion

            #region segment 대입

            path.SecondItem.Add(findSegment);
            #endregion

            #region Node id 확인


            string nId = findSegment.EndNodeId;
            if (nId.Equals(node.Id)) nId = findSegment.StartNodeId;
            Node nNode = topologies.FindItem<Node>(nId);
            #endregion

            // Continues from the opposite end of the found segment, passing that segment as the
            // one to avoid.
            AddTopologyByFindOneLevelBranchPath(topologies, path, nNode, findSegment);
        }
        #endregion
    }
}
