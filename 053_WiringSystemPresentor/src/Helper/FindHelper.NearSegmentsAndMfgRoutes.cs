/*
 * Static lookups over a harness design: route lengths between topology nodes, a search for text
 * figures, grouping of segment option expressions, and a list of routed circuit pairs for each
 * option case. Route work goes through PathFinder.FindPathMulti and then sums each segment's
 * VirtualLength component, looked up by id in design.Document.Topologies. The length helpers build
 * on each other: the joint-to-circuit length falls back to the node-to-node length, and the
 * nearest-node search calls the shortest-segment-map search once per candidate. The methods keep
 * no state between calls, and the CircuitPair list from the manufacturing route method carries the
 * node and segment id lists that the option grouping method reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using WiringSystem.Model;
using System.IO.Compression;
// using Lemonade.Relation; (no file declares this namespace)
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using WW.Cad.Drawing;
using WW.Cad.Model.Entities;
using WW.Cad.Model;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
// using Lemonade.Geometry._2d; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
// using WiringSystem.Presentor.HarnessBOM; (no file declares this namespace)
using DevExpress.XtraBars.Docking;
// using WiringSystem.Presentor.UserControls; (no file declares this namespace)
// using WiringSystem.Presentor.BoardInformactions; (no file declares this namespace)
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.HarnessDesigner; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{  
    #region FindHelper

    public partial class FindHelper
    {
        /// <summary>
        /// Collects every route between each consecutive pair of nodes, in the map's value order,
        /// and returns the id-to-segment map of the single shortest route over all of them. With
        /// fewer than two nodes no pair is searched and the map comes back empty.
        /// </summary>
        public static Dictionary<string, Segment> GetNearSegmentModelMapByNodeModelMap(IHarnessDesign design, Dictionary<string, Node> nodeModelMap)
        {
            List<RoutePath> findRoute = new List<RoutePath>();
            Dictionary<string, Segment> segmentModelMap = new Dictionary<string, Segment>();
            List<Node> endNodeList = new List<Node>(nodeModelMap.Values);
            ILayer segmentLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            for (int i = 0; i < endNodeList.Count - 1; i++)
            {
                Node node_j = endNodeList[i];
                Node node_k = endNodeList[i + 1];
                // Routes are chained pairwise (first to second, second to third, and so on), not
                // taken between all pairs, and every route found goes into one pool that competes
                // for shortest.
                List<RoutePath> rPath = PathFinder.FindPathMulti(node_j, node_k, design);
                findRoute.AddRange(rPath);
            }

            RoutePath endRoute = new RoutePath();
            // A route totalling 99999.99 or more can never win, so if every route is that long, or
            // none was found, the empty map is returned.
            double minLen = 99999.99;
            foreach (RoutePath routepath in findRoute)
            {
                double len = 0;
                Dictionary<string, Segment> tempmap = new Dictionary<string, Segment>();
                foreach (string seid in routepath.SegmentList)
                {
                    Segment findseg = design.Document.Topologies.FindItem<Segment>(seid);
                    // Only the first property's length is used, and First throws if a segment has
                    // no properties. Convert.ToInt32 rounds to the nearest whole number with ties
                    // to even: segments of 10.4 and 20.6 add up to 10 + 21 = 31, and 2.5 counts as
                    // 2.
                    len += Convert.ToInt32(findseg.Properties.First().VirtualLength.Value.Component);
                    // Add throws if the same segment id appears twice in one route.
                    tempmap.Add(seid, findseg);
                }
                // The strict comparison keeps the first route found among routes of equal length.
                if (minLen > len)
                {
                    minLen = len;
                    segmentModelMap = tempmap;
                }
            }

            return segmentModelMap;
        }

        /// <summary>
        /// Returns the shortest rounded route length from frNode to any node in the map, or 0 when
        /// no route to any of them exists.
        /// </summary>
        public static double GetNearLengthByNodeModelMap(IHarnessDesign design, Node frNode, Dictionary<string, Node> nodeModelMap)
        {
            List<RoutePath> findRoute = new List<RoutePath>();
            List<Node> endNodeList = new List<Node>(nodeModelMap.Values);
            for (int i = 0; i < endNodeList.Count; i++)
            {
                Node node_j = endNodeList[i];
                List<RoutePath> rPath = PathFinder.FindPathMulti(frNode, node_j, design);
                findRoute.AddRange(rPath);
            }

            // Without this guard the result would be double.MaxValue; with it, no route and a
            // zero-length route both read as 0.
            if (findRoute.Count == 0) return 0;

            RoutePath endRoute = new RoutePath();
            double minLen = double.MaxValue;
            foreach (RoutePath routepath in findRoute)
            {
                double len = 0;
                Dictionary<string, Segment> tempmap = new Dictionary<string, Segment>();
                foreach (string seid in routepath.SegmentList)
                {
                    Segment findseg = design.Document.Topologies.FindItem<Segment>(seid);
                    // Each segment is rounded and only its first property is used, as in the
                    // method above.
                    len += Convert.ToInt32(findseg.Properties.First().VirtualLength.Value.Component);
                    tempmap.Add(seid, findseg);
                }
                if (minLen > len)
                {
                    minLen = len;
                }
            }

            return minLen;
        }

        /// <summary>
        /// Shortest route length between two nodes, or 0 when PathFinder returns null or no route.
        /// </summary>
        public static double GetLengthByNodeToNode(IHarnessDesign design, Node frNode, Node toNode)
        {
            var findRoute = PathFinder.FindPathMulti(frNode, toNode, design);


            if (findRoute == null || findRoute.Count == 0) return 0;

            RoutePath endRoute = new RoutePath();
            double minLen = double.MaxValue;
            foreach (RoutePath routepath in findRoute)
            {
                double len = 0;
                Dictionary<string, Segment> tempmap = new Dictionary<string, Segment>();
                foreach (string seid in routepath.SegmentList)
                {
                    Segment findseg = design.Document.Topologies.FindItem<Segment>(seid);
                    // Unlike the two methods above, this takes the largest VirtualLength among all
                    // of the segment's properties, so a segment with properties of 120 and 150
                    // counts as 150. Max throws if a segment has no properties.
                    double vLen = findseg.Properties.Max(s => s.VirtualLength.Value.Component);
                    // Each segment is rounded to a whole number before summing, as elsewhere.
                    len += Convert.ToInt32(vLen);
                    tempmap.Add(seid, findseg);
                }
                if (minLen > len)
                {
                    minLen = len;
                }
            }

            return minLen;
        }

        /// <summary>
        /// Length of a circuit's run from one head node of a strip split joint to where circuit
        /// cirM ends, adding the joint side that starts at jNode1. When cirM's connector is itself
        /// a strip split joint spanning the same two head nodes, the length comes from the two
        /// joints' side lengths alone, with no route search.
        /// </summary>
        public static double GetLengthByJointNodeToCircuit(IHarnessDesign _design, StripSplitJointAssignment joint1, Node jNode1, CircuitReference cirM)
        {
            // Starts at MaxValue, but every path that reaches the final return assigns it.
            double val = double.MaxValue;

            ConnectorAssignment conModel = GetConnectorModelByCircuitModel(_design, cirM);
            // len2 is the joint1 side whose head is jNode1, and len3 is the opposite side. If
            // jNode1 matches neither head, len2 falls to the right side.
            double len2 = joint1.LeftJointInfo.HeadNodeId == jNode1.Id ? joint1.LeftJointInfo.Length.Component : joint1.RightJointInfo.Length.Component;
            double len3 = joint1.LeftJointInfo.HeadNodeId == jNode1.Id ? joint1.RightJointInfo.Length.Component : joint1.LeftJointInfo.Length.Component;
            var joint2 = conModel as StripSplitJointAssignment;

            // For a plain connector the result is the route from jNode1 to the circuit's node plus
            // the joint side length.
            if (joint2 == null)
            {
                Node toNode = GetNodeModelByCircuitModel(_design, cirM);
                return GetLengthByNodeToNode(_design, jNode1, toNode) + len2;
            }
            else
            {
                // The target head is the joint2 side whose circuit names include the circuit; if
                // the left side does not list it, the right side is taken.
                string toId = joint2.LeftJointInfo.CircuitNames.Contains(cirM.CircuitName) ? joint2.LeftJointInfo.HeadNodeId : joint2.RightJointInfo.HeadNodeId;
                Node toNode = _design.Document.Topologies.FindItem<Node>(toId);
                // True when both joints share the same pair of head nodes, in either orientation.
                if (joint1.LeftJointInfo.HeadNodeId == joint2.LeftJointInfo.HeadNodeId && joint1.RightJointInfo.HeadNodeId == joint2.RightJointInfo.HeadNodeId ||
                    joint1.RightJointInfo.HeadNodeId == joint2.LeftJointInfo.HeadNodeId && joint1.LeftJointInfo.HeadNodeId == joint2.RightJointInfo.HeadNodeId)
                {
                    // jL is joint1's full span, len5 is the joint2 side at toNode and len6 is its
                    // opposite side.
                    double jL = joint1.LeftJointInfo.Length.Component + joint1.RightJointInfo.Length.Component;
                    double len5 = joint2.LeftJointInfo.HeadNodeId == toNode.Id ? joint2.LeftJointInfo.Length.Component : joint2.RightJointInfo.Length.Component;
                    double len6 = joint2.LeftJointInfo.HeadNodeId == toNode.Id ? joint2.RightJointInfo.Length.Component : joint2.LeftJointInfo.Length.Component;

                    // When both ends are at the same head, only the two sides leaving that head
                    // count.
                    if (jNode1.Id == toNode.Id)
                    {
                        val = len2 + len5;
                    }
                    else
                    {
                        // Example: joint1 has left 30 and right 20 (jL 50), with jNode1 at the
                        // left head, so len2 is 30 and len3 is 20. Joint2 has left 15 and right
                        // 25, with toNode at the right head, so len5 is 25 and len6 is 15. Then 20
                        // + 15 < 50 and the result is 50 - 20 - 15 = 15. Had joint2's left been
                        // 40, 20 + 40 ≥ 50 would give 50 + 30 + 25 = 105.
                        if (len3 + len6 >= jL)
                        {
                            val = jL + len2 + len5;
                        }
                        else
                        {
                            val = jL - len3 - len6;
                        }
                    }
                }
                else
                {
                    // Joints on different head nodes fall back to a route search plus the joint1
                    // side at jNode1.
                    return GetLengthByNodeToNode(_design, jNode1, toNode) + len2;
                }
                return val;
            }
        }

        /// <summary>
        /// Finds text figures whose text contains textString, ignoring case under the current
        /// culture, first in the annotation layer and then in the presentor's figure container.
        /// Keys are the text figure's UniqueName. For a text inside a compound figure, the value
        /// stored is the whole compound figure.
        /// </summary>
        public static Dictionary<string, IFigure> GetTextFigureMapByTextString(IHarnessDesign design, string textString, bool isCompleteMatch)
        {
            Dictionary<string, IFigure> figureMap = new Dictionary<string, IFigure>();
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            if (annoLayer != null)
            {
                if (annoLayer.Figures != null)
                {
                    foreach (var figure in annoLayer.Figures)
                    {
                        #region TextFigure,
                        var tFigure = figure as TextFigure;
                        if (tFigure != null)
                        {
                            // Empty texts are skipped before matching. IndexOf finds an empty
                            // textString at 0 in any string, so an empty search matches every
                            // non-empty text, unless isCompleteMatch is set, in which case it
                            // matches nothing.
                            if (string.IsNullOrEmpty(tFigure.Text))
                            {
                                continue;
                            }
                            int index = tFigure.Text.IndexOf(textString, StringComparison.CurrentCultureIgnoreCase);
                            if (index >= 0)
                            {
                                if (isCompleteMatch)
                                {
                                    // Once a match is found, equal length means the whole text is
                                    // the search string: "W1" matches "w1" but not "W10".
                                    if (tFigure.Text.Length != textString.Length)
                                    {
                                        continue;
                                    }
                                }
                                // The first figure stored under a name wins, so annotation-layer
                                // hits take precedence over later container hits with the same
                                // UniqueName.
                                if(!figureMap.ContainsKey(tFigure.UniqueName)) figureMap.Add(tFigure.UniqueName, figure);
                            }
                        }
                        #endregion

                        #region CompoundFigure
                        var cFigure = figure as CompoundFigure;
                        if (cFigure != null)
                        {
                            foreach (var figitem in cFigure.Figures)
                            {
                                var tFig = figitem as TextFigure;
                                if (tFig == null)
                                {
                                    continue;
                                }
                                if (string.IsNullOrEmpty(tFig.Text))
                                {
                                    continue;
                                }
                                int index = tFig.Text.IndexOf(textString, StringComparison.CurrentCultureIgnoreCase);
                                if (index >= 0)
                                {
                                    if (isCompleteMatch)
                                    {
                                        if (tFig.Text.Length != textString.Length)
                                        {
                                            continue;
                                        }
                                    }
                                    // The key is the inner text's name but the value is the
                                    // compound figure, so a compound with two matching texts is
                                    // stored under two keys.
                                    if (!figureMap.ContainsKey(tFig.UniqueName)) figureMap.Add(tFig.UniqueName, figure);
                                }
                            }
                        }
                        #endregion

                    }
                }
            }
            // Second source; a figure whose name was already found in the annotation layer is not
            // added again.
            var list = design.Presentor.FigureContainer.AllFigures;
            if (list != null)
            {
                foreach (var figure in list)
                {
                    #region Text
                    // Here the category tag decides the kind: a figure tagged as text is tested
                    // only as a TextFigure, and any other figure only as a CompoundFigure.
                    if (figure.Category == (int)CustomData.TEXT_FIGURE)
                    {
                        var tFigure = figure as TextFigure;
                        if (tFigure == null)
                        {
                            continue;
                        }
                        if (string.IsNullOrEmpty(tFigure.Text))
                        {
                            continue;
                        }

                        int index = tFigure.Text.IndexOf(textString, StringComparison.CurrentCultureIgnoreCase);
                        if (index >= 0)
                        {
                            if (isCompleteMatch)
                            {
                                if (tFigure.Text.Length != textString.Length)
                                {
                                    continue;
                                }
                            }
                            if (!figureMap.ContainsKey(tFigure.UniqueName)) figureMap.Add(tFigure.UniqueName, figure);
                        }
                    }
                    #endregion
                    #region CompoundFigure
                    else
                    {
                        var cFigure = figure as CompoundFigure;
                        if (cFigure != null)
                        {
                            foreach (var figitem in cFigure.Figures)
                            {
                                var tFig = figitem as TextFigure;
                                if (tFig == null)
                                {
                                    continue;
                                }
                                if (string.IsNullOrEmpty(tFig.Text))
                                {
                                    continue;
                                }

                                int index = tFig.Text.IndexOf(textString, StringComparison.CurrentCultureIgnoreCase);
                                if (index >= 0)
                                {
                                    if (isCompleteMatch)
                                    {
                                        if (tFig.Text.Length != textString.Length)
                                        {
                                            continue;
                                        }
                                    }
                                    if (!figureMap.ContainsKey(tFig.UniqueName)) figureMap.Add(tFig.UniqueName, figure);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            return figureMap;
        }

        /// <summary>
        /// Returns the candidate in edNodeMap that is reached from stNode by the shortest route,
        /// calling GetNearSegmentModelMapByNodeModelMap on a two-node map for each candidate.
        /// </summary>
        public static Node getNearNodeBystartNodeID(IHarnessDesign design, Node stNode, Dictionary<string, Node> edNodeMap)
        {
            double MinLength = double.MaxValue;
            // A node with no route is skipped, so if every route fails, stNode is returned.
            Node edNode = new Node();
            foreach (var tnode in edNodeMap)
            {
                // Skipping stNode itself keeps the two-node map below from adding the same key
                // twice, which would throw.
                if (tnode.Key == stNode.Id) continue;
                Dictionary<string, Node> ednodeMap = new Dictionary<string, Node>();
                ednodeMap.Add(stNode.Id, stNode);
                ednodeMap.Add(tnode.Key, tnode.Value);
                Dictionary<string, Segment> nearSegmentMap = GetNearSegmentModelMapByNodeModelMap(design, ednodeMap);
                if (nearSegmentMap.Count == 0) continue;
                double TempLen = 0;
                foreach (var segment in nearSegmentMap.Values)
                {
                    // Sums first-property lengths without rounding, while the route itself was
                    // picked by rounded lengths, so this total can differ from the one used to
                    // choose the route.
                    TempLen = TempLen + segment.Properties[0].VirtualLength.Value.Component;
                }
                // The strict comparison keeps the earliest candidate in map order when lengths
                // tie.
                if (MinLength > TempLen)
                {
                    edNode = tnode.Value;
                    MinLength = TempLen;
                }
            }
            if (MinLength == double.MaxValue) return stNode;
            return edNode;
        }
        /// <summary>
        /// Groups option expressions that belong to one set of alternatives. The LHD/RHD pair comes
        /// first, then the options of every multi-property segment on the given circuit pairs, then
        /// the options around closed loops at branching nodes. Each group is a list of expressions
        /// with '-' rewritten as '^'. Expressions join the first group that already holds one of
        /// them; otherwise they form a new group.
        /// </summary>
        public static List<List<string>> GetIndependentOptList(IHarnessDesign design, List<CircuitPair> circuitPairList)
        {
            List<List<string>> independentOptList = new List<List<string>>();
            independentOptList.Add(new List<string>() { "LHD", "RHD" });

            var findNodeList = new List<Node>();
            var findSegmentList = new List<Segment>();

            // Collects each node and segment of the pairs once, skipping ids not found in the
            // topology.
            foreach (CircuitPair pair in circuitPairList)
            {
                foreach (string nodeId in pair.NodeIdList)
                {
                    Node node = design.Document.Topologies.FindItem<Node>(nodeId);
                    if (node == null) continue;
                    if (!findNodeList.Contains(node)) findNodeList.Add(node);
                }
                foreach (string segmentId in pair.SegmentIdList)
                {
                    Segment segment = design.Document.Topologies.FindItem<Segment>(segmentId);
                    if (segment == null) continue;
                    if (!findSegmentList.Contains(segment)) findSegmentList.Add(segment);
                }
            }

            foreach (Segment segment in findSegmentList)
            {
                // A segment with a single property offers no alternatives.
                if (segment.Properties.Count < 2) continue;
                int index = 987654321;
                foreach (SegmentProperty prop in segment.Properties)
                {
                    if (string.IsNullOrEmpty(prop.OptionExpression.Content))
                        continue;
                    // Expressions that combine options with '*' are left out of segment grouping,
                    // but not out of the loop grouping below.
                    if (prop.OptionExpression.Content.Contains("*"))
                    {
                        continue;
                    }
                    string expression = prop.OptionExpression.Content.Replace('-', '^');
                    // The value 987654321 means no group holds the expression, and the search
                    // stops at the first expression that is found. Example: properties "A" and
                    // "-A" become "A" and "^A". If neither is grouped, a new group [A, ^A] is
                    // added, and a later segment with "^A" and "B" adds "B" to that group.
                    index = isExistInIndependentOptList(independentOptList, expression);
                    if (index != 987654321)
                    {
                        break;
                    }
                }
                if (index == 987654321)
                {
                    List<string> newList = new List<string>();
                    foreach (SegmentProperty prop in segment.Properties)
                    {
                        if (string.IsNullOrEmpty(prop.OptionExpression.Content))
                            continue;
                        if (prop.OptionExpression.Content.Contains("*"))
                        {
                            continue;
                        }
                        string expression = prop.OptionExpression.Content.Replace('-', '^');
                        newList.Add(expression);
                    }
                    independentOptList.Add(newList);
                }
                else
                {
                    foreach (SegmentProperty prop in segment.Properties)
                    {
                        if (string.IsNullOrEmpty(prop.OptionExpression.Content))
                            continue;
                        if (prop.OptionExpression.Content.Contains("*"))
                        {
                            continue;
                        }
                        string expression = prop.OptionExpression.Content.Replace('-', '^');
                        if (!independentOptList[index].Contains(expression)) independentOptList[index].Add(expression);
                    }
                }
            }

            foreach (Node node in findNodeList)
            {
                // Closed loops are searched only from nodes where at least three segments meet.
                if (node.ConnectedSegments.Count < 3) continue;

                List<RoutePath> closedLoop = PathFinder.FindClosedLoop(node, design);
                foreach (RoutePath path in closedLoop)
                {
                    int index = 987654321;
                    foreach (string segmentId in path.SegmentList)
                    {
                        Segment segment = design.Document.Topologies.FindItem<Segment>(segmentId);
                        if (segment == null) continue;
                        bool isBreak = false;

                        foreach (SegmentProperty prop in segment.Properties)
                        {
                            if (string.IsNullOrEmpty(prop.OptionExpression.Content))
                                continue;
                            string expression = prop.OptionExpression.Content.Replace('-', '^');
                            index = isExistInIndependentOptList(independentOptList, expression);
                            if (index != 987654321)
                            {
                                isBreak = true;
                                break;
                            }
                        }
                        if (isBreak)
                        {
                            break;
                        }
                    }
                    // If no option of any loop segment is grouped yet, all options of the loop's
                    // segments form one new group, which may hold duplicates until the final pass.
                    if (index == 987654321)
                    {
                        List<string> newList = new List<string>();
                        foreach (string segmentId in path.SegmentList)
                        {
                            Segment segment = design.Document.Topologies.FindItem<Segment>(segmentId);
                            if (segment == null) continue;
                            foreach (SegmentProperty prop in segment.Properties)
                            {
                                if (string.IsNullOrEmpty(prop.OptionExpression.Content))
                                    continue;
                                string expression = prop.OptionExpression.Content.Replace('-', '^');
                                newList.Add(expression);
                            }
                        }
                        independentOptList.Add(newList);
                    }
                    else
                    {
                        foreach (string segmentId in path.SegmentList)
                        {
                            Segment segment = design.Document.Topologies.FindItem<Segment>(segmentId);
                            if (segment == null) continue;
                            foreach (SegmentProperty prop in segment.Properties)
                            {
                                if (string.IsNullOrEmpty(prop.OptionExpression.Content))
                                    continue;
                                string expression = prop.OptionExpression.Content.Replace('-', '^');
                                if (!independentOptList[index].Contains(expression)) independentOptList[index].Add(expression);
                            }
                        }
                    }
                }
            }


            // New groups are built without duplicate checks, so each group is deduplicated here,
            // keeping the order of first appearance.
            for (int i = 0; i < independentOptList.Count; i++)
            {
                independentOptList[i] = independentOptList[i].Distinct().ToList();
            }

            return independentOptList;
        }

        /// <summary>
        /// Returns the index of the first group holding the option by exact, case-sensitive string
        /// equality, or 987654321 when no group does.
        /// </summary>
        public static int isExistInIndependentOptList(List<List<string>> independentOptList, string option)
        {
            int i = 0;
            foreach (List<string> lst in independentOptList)
            {
                if (lst.Contains(option))
                    return i;
                i++;
            }

            return 987654321;
        }

        //현재 CircuitName에 연결되어 있는 Routing을 전부 가지고 오는 함수
        public static List<CircuitPair> GetRouteCircuitListByCircuitNameforMFG(IHarnessDesign design, string circuitName)
        {
            // Returns null for a null design or when exactly one circuit reference carries the
            // name. With no references, the result is an empty list.
            if (design == null) return null;

            ILayer segmentLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            List<CircuitPair> pairList = new List<CircuitPair>();
            List<CircuitReference> circuitReferenceList = GetCircuitModelMapByCircuitName(design, circuitName)
                .Values.ToList();

            if (circuitReferenceList.Count() == 1) return null;

            // With more than two references on the circuit, each pair also records the option
            // expressions of both references and both connectors.
            bool isFindEachOption = circuitReferenceList.Count() > 2 ? true : false;
            // Each unordered pair (i, j) with i < j is tried once, so n references give n(n-1)/2
            // pairs; for example, 3 references give 3 pairs.
            for (int i = 0; i < circuitReferenceList.Count; i++)
            {
                for (int j = i + 1; j < circuitReferenceList.Count; j++)
                {

                    CircuitReference cr_i = circuitReferenceList[i];
                    CircuitReference cr_j = circuitReferenceList[j];

                    Node fr_node = GetNodeModelByCircuitModel(design, cr_i);
                    Node to_node = GetNodeModelByCircuitModel(design, cr_j);

                    ConnectorAssignment conModel1 = GetConnectorModelByCircuitModel(design, cr_i);
                    ConnectorAssignment conModel2 = GetConnectorModelByCircuitModel(design, cr_j);
                    // Skips pairs on two different connectors that share a name but differ in
                    // option expression.
                    if (conModel1.Id != conModel2.Id && conModel1.OptionExpression.Content != conModel2.OptionExpression.Content &&
                        conModel1.Name == conModel2.Name)
                    {
                        continue;
                    }
                    var findRoute = PathFinder.FindPathMulti(fr_node, to_node, design);
                    // A null result from PathFinder skips the pair.
                    if (findRoute == null) continue;


                    // 여기까지 왔으면 갈 수 있다.



                    CircuitPair circuitPair = new CircuitPair() { FirstCircuitReference = cr_i, SecondCircuitReference = cr_j, };
                    // Both references sit on the same node, so the pair is recorded without a
                    // route.
                    if (fr_node == to_node)
                    {
                        //션트 연결임
                        if (conModel1.Name == conModel2.Name && conModel1.Id != conModel2.Id) continue;
                        if (isFindEachOption)
                        {
                            OptHelper.AddOptionInOptionList(circuitPair.OptionExpressions, cr_i.OptionExpression.Content);
                            OptHelper.AddOptionInOptionList(circuitPair.OptionExpressions, cr_j.OptionExpression.Content);
                            OptHelper.AddOptionInOptionList(circuitPair.OptionExpressions, conModel1.OptionExpression.Content);
                            OptHelper.AddOptionInOptionList(circuitPair.OptionExpressions, conModel2.OptionExpression.Content);
                        }
                        pairList.Add(circuitPair);
                        continue;
                    }

                    double jointLength = 0;
                    // The joint loss from both connectors is summed here and subtracted from each
                    // pair's length below.
                    jointLength += AddJointLossSegmentAndNodeIds(design, conModel1, findRoute, circuitName);
                    jointLength += AddJointLossSegmentAndNodeIds(design, conModel2, findRoute, circuitName);


                    List<string> optContentList = getRouteOptList(design
                        , findRoute, cr_i.OptionExpression.Content, cr_j.OptionExpression.Content, conModel1.OptionExpression.Content, conModel2.OptionExpression.Content);
                    // The option list drawn from the route and the four expressions is expanded
                    // into option cases, and each case is tested on its own.
                    PartListOfCases plOfc = new PartListOfCases(optContentList, new List<string>());
                    List<PartList> plList = plOfc.getCases();

                    // 만드는 과정은 여기서부터.
                    List<string> tempSegmentIdString = new List<string>();
                    foreach (RoutePath path in findRoute)
                    {
                        // Duplicate keys are tracked per path only.
                        tempSegmentIdString.Clear();
                        foreach (PartList pl in plList)
                        {
                            // A case is used only if it passes all four expressions of the
                            // references and connectors.
                            if (!pl.Pass(cr_i.OptionExpression.Content, true)) continue;
                            if (!pl.Pass(cr_j.OptionExpression.Content, true)) continue;
                            if (!pl.Pass(conModel1.OptionExpression.Content, true)) continue;
                            if (!pl.Pass(conModel2.OptionExpression.Content, true)) continue;
                            // Length starts from both references' adjustment lengths. Example: 50
                            // + 30, with segments of 100 and 200 and a joint loss of 12, gives a
                            // pair length of 380 - 12 = 368.
                            double length = cr_i.AdjustmentLength + cr_j.AdjustmentLength;
                            string segmentId = "";
                            int cnt = 0;
                            foreach (string segmentid in path.SegmentList)
                            {
                                Segment segment = design.Document.Topologies.FindItem<Segment>(segmentid);
                                double tempLength = 0;
                                string tempString = "";
                                cnt = 0;
                                // Counts the segment's properties that pass this case. Exactly one
                                // must pass for the segment's length and index to be taken in this
                                // case.
                                for (int i1 = 0; i1 < segment.Properties.Count; i1++)
                                {
                                    string option1 = segment.Properties[i1].OptionExpression.Content;
                                    if (pl.Pass(option1, true))
                                    {
                                        cnt++;
                                        tempLength = segment.Properties[i1].VirtualLength.Value.Component;
                                        tempString = i1.ToString();
                                    }
                                }

                                // Stops at the first segment without exactly one passing property;
                                // the check after the loop then skips the whole case.
                                if (cnt != 1)
                                {
                                    break;
                                }

                                length += tempLength;
                                segmentId += tempString;
                            }
                            // This is also reached with cnt 0 when the path has no segments, so
                            // such a case is skipped.
                            if (cnt != 1)
                            {
                                continue;
                            }
                            // The key holds only property indexes, not segment ids, and the key
                            // list is cleared for each path, so duplicates are detected only
                            // within one path.
                            if (tempSegmentIdString.Contains(segmentId))
                            {
                                continue;
                            }
                            tempSegmentIdString.Add(segmentId);

                            string realOptString = "";
                            // Builds the case's option string from the first OptionFair entry,
                            // joining terms with '*' and prefixing false ones with '-'. For
                            // example, {A: true, B: false} gives "A*-B".
                            if (pl.OptionFair.Count() > 0)
                            {
                                foreach (KeyValuePair<string, bool> pair in pl.OptionFair[0])
                                {
                                    if (!string.IsNullOrEmpty(realOptString)) realOptString += "*";
                                    string str = pair.Value ? pair.Key : "-" + pair.Key;
                                    realOptString += str;
                                }
                            }

                            // Every pair from one path shares that path's segment and node id
                            // lists.
                            CircuitPair temp = new CircuitPair()
                            {
                                FirstCircuitReference = cr_i,
                                SecondCircuitReference = cr_j,
                                SegmentIdList = path.SegmentList,
                                NodeIdList = path.NodeList,
                                Length = length - jointLength
                            };

                            OptHelper.AddOptionInOptionList(temp.OptionExpressions, realOptString);
                            if (isFindEachOption)
                            {
                                OptHelper.AddOptionInOptionList(temp.OptionExpressions, cr_i.OptionExpression.Content);
                                OptHelper.AddOptionInOptionList(temp.OptionExpressions, cr_j.OptionExpression.Content);
                                OptHelper.AddOptionInOptionList(temp.OptionExpressions, conModel1.OptionExpression.Content);
                                OptHelper.AddOptionInOptionList(temp.OptionExpressions, conModel2.OptionExpression.Content);
                            }
                            pairList.Add(temp);

                        }
                    }
                }
            }
            // Routable pairs sort first, then pairs with fewer option expressions. List.Sort is
            // unstable, so pairs that compare equal may change order.
            pairList.Sort(new Comparison<CircuitPair>((p1, p2) =>
            {
                if (p1.Routable != p2.Routable) return p2.Routable.CompareTo(p1.Routable);
                else return p1.OptionExpressions.Count.CompareTo(p2.OptionExpressions.Count);
            }));
            return pairList;
        }
    }
    #endregion
}
