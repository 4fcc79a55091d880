/*
 * Runs design-rule checks over a harness design. Each DRCCircuit method is static, starts from an
 * empty dictionary of DRCErrorListDataGrid rows and returns it. Rows are keyed by the offending
 * item's id, UniqueName or name, or by a fixed label. The methods share no state, so they can run
 * in any order. They read drawing figures through AppHelper.GetLayer and the presentor's default
 * figures, items from design.Document's part assignments and topologies, and the one-to-one
 * relations that bind connectors, jigs and clips to a parent node id.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;

using Lemonade.Core;
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Serialization; (no file declares this namespace)
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using WiringSystem.CommonInterface; (no file declares this namespace)
using WiringSystem.Presentor.Gui.FBD_UI;
// using WiringSystem.Presentor.Kernel.Database.Report; (no file declares this namespace)
using NPOI.XSSF.UserModel;
#endregion Imports




namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// 1. Object initiation functions
    /// 2. Object manipulation functions.
    /// </summary>
    public partial class FBDHelper
    {

        #region DRC방법 Nodepoint 1 중복되는게 있으면 체크 DRC방법 1004 

        /// <summary>
        /// 같은 좌표에 있거나 서로 겹치는 Node를 찾음
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit15(IHarnessDesign design)
        {
            // Gathers the node figures into a list, then checks every ordered pair of distinct
            // figures twice: first by the distance between fit-box centers, then by whether
            // circles drawn around those centers intersect. A flagged node is recorded in drcDic
            // and its partner in sameNodeListID, so the reverse pair does not flag the partner
            // too.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();
            Dictionary<string, ZenbeNex.IFigure> drcDic = new Dictionary<string, ZenbeNex.IFigure>();
            List<ZenbeNex.IFigure> Figurelist = new List<ZenbeNex.IFigure>();
            ZenbeNex.ILayer circuitLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            // A node in this list was already matched as someone's partner and is never flagged
            // itself. For two coincident nodes A and B, only the one that comes first in the list
            // gets a row.
            List<string> sameNodeListID = new List<string>();
            foreach (IFigure shape in circuitLayer.Figures)
            {
                // The Contains check keeps a figure from entering the list twice if the layer
                // yields it more than once. List order decides which node of a pair is reported.
                if (!Figurelist.Contains(shape))
                {
                    Figurelist.Add(shape);
                }
            }

            // Both (i, j) and (j, i) are visited. Example: A, B and C share one center, in that
            // order. On (A,B), A is flagged and B listed as partner. On (A,C), A is already
            // flagged, so C is not listed. B is then skipped as a partner, and C is flagged on
            // (C,A). The result holds A and C.
            for (int i = 0; i < Figurelist.Count; i++)
            {
                for (int j = 0; j < Figurelist.Count; j++)
                {
                    ZenbeNex.IFigure node = Figurelist[i] as ZenbeNex.IFigure;
                    ZenbeNex.IFigure nextnode = Figurelist[j] as ZenbeNex.IFigure;
                    // Figures are compared by UniqueName, so a figure is never tested against
                    // itself. Two figures that share a UniqueName are never tested against each
                    // other either.
                    if (node.UniqueName == nextnode.UniqueName)
                    {
                        continue;
                    }
                    double distanceResult = GeometryUtil.GetDistance(node.FitBox.CenterX, node.FitBox.CenterY, nextnode.FitBox.CenterX, nextnode.FitBox.CenterY);

                    // 두 노드의 중심좌표간 거리가 0(혹은 1)인경우 동일좌표  - 임의의 연결이있는경우
                    if (Math.Abs(distanceResult) < 1)
                    {
                        // A center gap under 1 drawing unit counts as the same coordinate. For
                        // example, centers (10, 10) and (10.5, 10) are 0.5 apart and are flagged.
                        // A node already flagged, or already listed as a partner, is skipped.
                        if ((!drcDic.ContainsKey(node.UniqueName)) && (!sameNodeListID.Contains(node.UniqueName)))
                        {
                            if (!drcDic.ContainsKey(node.UniqueName))
                            {
                                drcDic.Add(node.UniqueName, node);
                            }
                            if (!sameNodeListID.Contains(nextnode.UniqueName))
                            {
                                sameNodeListID.Add(nextnode.UniqueName);
                            }

                            // DRC에러 리스트에 추가- 같은노드가 있는경우
                            if (!errorDrc.ContainsKey(node.UniqueName))
                            {
                                // The row is keyed by the node's UniqueName, with type "Node" and
                                // color "Red".
                                DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(node.UniqueName, "Node", "", "", "노드 링크 미연결", "Red");

                                errorDrc.Add(node.UniqueName, drcResult);

                            }
                        }

                    }
                    // Treats each node as a circle centered on its fit box, with HalfWidth as the
                    // radius. Any returned intersection point applies the same flag and partner
                    // rules. This test shares drcDic, sameNodeListID and errorDrc with the
                    // distance test, so a node gets at most one row across both tests.
                    List<Lemonade.Mathmatics.PointD> IntersectPoint = IntersectionAlgorithm.CircleCircle(node.FitBox.CenterX, node.FitBox.CenterY, node.FitBox.HalfWidth, nextnode.FitBox.CenterX, nextnode.FitBox.CenterY, nextnode.FitBox.HalfWidth);

                    if (IntersectPoint.Count != 0)
                    {
                        if ((!drcDic.ContainsKey(node.UniqueName)) && (!sameNodeListID.Contains(node.UniqueName)))
                        {
                            if (!drcDic.ContainsKey(node.UniqueName))
                            {
                                drcDic.Add(node.UniqueName, node);
                            }
                            if (!sameNodeListID.Contains(nextnode.UniqueName))
                            {
                                sameNodeListID.Add(nextnode.UniqueName);
                            }

                            // DRC에러 리스트에 추가- 같은노드가 있는경우
                            if (!errorDrc.ContainsKey(node.UniqueName))
                            {
                                DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(node.UniqueName, "Node", "", "", "노드 링크 미연결", "Red");

                                errorDrc.Add(node.UniqueName, drcResult);
                            }
                        }
                    }
                }
            }

            return errorDrc;
        }

        #endregion

        #region DRC 16Connector

        /// <summary>
        /// Connector가 Orphan일때, checking. 
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit16(IHarnessDesign design)
        {
            // Reports connectors that have an internal number and a figure on the Others layer but
            // are bound to no node. It also reports connectors whose bound parent id does not
            // resolve to a Node in the topology. Both cases use the same message.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            Dictionary<string, ZenbeNex.IFigure> drcDic = new Dictionary<string, ZenbeNex.IFigure>();

            ZenbeNex.ILayer circuitLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);

            // Relations are looked up by connector Id. The ParentRelationId of an entry is read as
            // the id of the node the connector hangs on.
            IDictionary<string, Lemonade.Core.IOneToOneRelation> oneRelations = design.RelationContainer.OneToOneRelations;


            IList<WiringSystem.Model.PartAssignments.ConnectorAssignment> conlist = design.Document.PartAssignments.GetItems<WiringSystem.Model.PartAssignments.ConnectorAssignment>();
            foreach (WiringSystem.Model.PartAssignments.ConnectorAssignment con in conlist)
            {
                // Connectors with a null or empty InternalNumber are not checked.
                if (string.IsNullOrEmpty(con.InternalNumber))
                {
                    continue;
                }

                // The figure is looked up by the assignment Id, so only connectors drawn on the
                // Others layer are checked.
                IFigure shape = circuitLayer.FindFigure(con.Id);
                if (shape == null)
                {
                    continue;
                }
                // No relation keyed by the connector Id means the connector is bound to nothing.
                if (!oneRelations.ContainsKey(con.Id))
                {
                    // Node에 바인딩 되지않은 Connector를 찾음
                    if (!errorDrc.ContainsKey(con.Id))
                    {
                        DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(con.Id, "Connector", con.InternalNumber, "", "커넥터 링크 미연결", "Red");

                        errorDrc.Add(con.Id, drcResult);

                    }
                }
                else
                {
                    IOneToOneRelation o2oRelation = oneRelations[con.Id];

                    string nodeId = o2oRelation.ParentRelationId;
                    // A parent id that FindItem<Node> cannot resolve is treated like a missing
                    // binding.
                    WiringSystem.Model.Topology.Node NodeinDesign = design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Node>(nodeId);
                    if (NodeinDesign == null)
                    {
                        if (!errorDrc.ContainsKey(nodeId))
                        {
                            DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(con.Id, "Connector", con.InternalNumber, "", "커넥터 링크 미연결", "Red");

                            errorDrc.Add(con.Id, drcResult);
                        }
                    }
                }
            }
            return errorDrc;
        }

        #endregion


        #region Segment 간섭 검사 Logic

        /// <summary>
        /// Segment 간섭 부분 Logic
        /// 1. Segment 교차일 때, Node 위는 예외
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit17(IHarnessDesign design)
        {
            // Tests every ordered pair of drawn segments for crossings. A crossing whose first
            // intersection point lands on a node center after rounding counts as a normal
            // junction. Any other crossing is reported under the first segment of the pair, once
            // per pair at most.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IList<Segment> segments = design.Document.Topologies.GetItems<Segment>();

            ZenbeNex.ILayer shapeLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);

            // Holds both segments of each reported pair. Any later pair involving either segment
            // is dropped. If A crosses B and C, only A is reported: B and C each meet the saved A,
            // and A already has a row.
            List<string> savedSegmentIDList = new List<string>();

            // Node centers used to exempt crossings that happen on a node.
            Dictionary<string, Lemonade.Mathmatics.PointD> AllNodeCenterPointList = FBDHelper.GetAllNodeCenterPointMapBydesign(design);

            for (int i = 0; i < segments.Count; i++)
            {
                for (int j = 0; j < segments.Count; j++)
                {
                    if (segments[i].Id != segments[j].Id)
                    {
                        // Segment figures are found by topology Id on the Segment layer. A pair is
                        // skipped when either segment has no figure.
                        IFigure cableA = shapeLayer.FindFigure(segments[i].Id) as IFigure;
                        IFigure cableB = shapeLayer.FindFigure(segments[j].Id) as IFigure;
                        if ((cableA == null) || (cableB == null))
                        {
                            continue;
                        }

                        List<PointD> Interpoint = new List<PointD>();

                        Intersectors.Intersect(cableA, cableB, Interpoint, null);
                        if (Interpoint.Count != 0)
                        {

                            // 노드에서 교차하는 것은 정상적
                            bool isReport = false;
                            foreach (KeyValuePair<string, Lemonade.Mathmatics.PointD> node in AllNodeCenterPointList)
                            {
                                // Only Interpoint[0] is compared, and both coordinates are rounded
                                // with Math.Round's default midpoint-to-even rule. Example: a node
                                // at (100.4, 50.6) and a crossing at (99.6, 51.2) both round to
                                // (100, 51), so the pair is skipped. Further intersection points
                                // are ignored.
                                if ((Math.Round(node.Value.X) == Math.Round(Interpoint[0].X)) && (Math.Round(node.Value.Y) == Math.Round(Interpoint[0].Y)))
                                {
                                    // isReport becomes true when the crossing sits on a node; the
                                    // pair is then skipped.
                                    isReport = true;
                                    break;
                                }
                            }
                            if (isReport)
                            {
                                continue;
                            }


                            // A segment that already has a row gets no second one. Neither segment
                            // of the pair may already be saved from an earlier report.
                            if (!errorDrc.ContainsKey(segments[i].Id))
                            {
                                if (savedSegmentIDList.Contains(segments[i].Id))
                                {
                                    continue;
                                }
                                if (savedSegmentIDList.Contains(segments[j].Id))
                                {
                                    continue;
                                }

                                DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(segments[i].Id, "Segment", "", "", "세그먼트 간섭", "Blue");

                                errorDrc.Add(segments[i].Id, drcResult);

                                if (!savedSegmentIDList.Contains(segments[i].Id))
                                {
                                    savedSegmentIDList.Add(segments[i].Id);
                                }
                                if (!savedSegmentIDList.Contains(segments[j].Id))
                                {
                                    savedSegmentIDList.Add(segments[j].Id);
                                }
                            }
                        }
                    }
                }
            }
            return errorDrc;
        }
        #endregion

        #region SL 지그 세그먼트 검사

        /// <summary>
        /// SL 지그가 놓인 Node에 연결된 두 Segment 중 50mm 미만인 것이 있는지 검사
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit18(IHarnessDesign design)
        {
            // For each jig whose name contains "SL", finds the node it is bound to and the two
            // segments meeting there. The jig is reported when either segment's virtual length is
            // below 50.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IList<WiringSystem.Model.PartAssignments.JigAssignment> jiglist = design.Document.PartAssignments.GetItems<WiringSystem.Model.PartAssignments.JigAssignment>();
            ZenbeNex.ILayer nodelayer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            foreach (WiringSystem.Model.PartAssignments.JigAssignment jig in jiglist)
            {
                // string.Contains is an ordinal, case-sensitive substring test, so "SL" anywhere
                // in the name matches, but "sl" does not.
                if (!jig.JigName.Contains("SL"))
                {
                    continue;
                }

                IOneToOneRelation o2oRelation;
                // The jig's node comes from the one-to-one relation keyed by the jig Id. Jigs with
                // no relation, a null relation, an empty parent id or an unresolved node are
                // skipped.
                if (!design.RelationContainer.OneToOneRelations.TryGetValue(jig.Id, out o2oRelation) || o2oRelation == null)
                {
                    continue;
                }

                string nodeId = o2oRelation.ParentRelationId;
                if (string.IsNullOrEmpty(nodeId))
                {
                    continue;
                }

                WiringSystem.Model.Topology.Node node = design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Node>(nodeId);
                if (node == null)
                {
                    continue;
                }
                // Only nodes with exactly two connected segments are checked. Nodes with one
                // segment, or with three or more, are ignored.
                if (node.ConnectedSegments.Count != 2)
                {
                    continue;
                }

                // Each length is read from the first part property's VirtualLength value
                // component.
                Segment segmentA = design.Document.Topologies.FindItem<Segment>(node.ConnectedSegments[0].SegmentId);
                Segment segmentB = design.Document.Topologies.FindItem<Segment>(node.ConnectedSegments[1].SegmentId);

                // The comparison is strict, so a length of 50 passes and 49.9 is flagged. Both
                // segments are tested, but the ContainsKey guard leaves one row per jig: lengths
                // 30 and 20 still give one row.
                if (segmentA.PartProperties[0].VirtualLength.Value.Component < 50)
                {
                    if (!errorDrc.ContainsKey(jig.Id))
                    {
                        DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(jig.Id, "Jig", jig.JigName, "", "50mm미만 세그먼트 검사", "Blue");

                        errorDrc.Add(jig.Id, drcResult);
                    }
                }
                if (segmentB.PartProperties[0].VirtualLength.Value.Component < 50)
                {
                    if (!errorDrc.ContainsKey(jig.Id))
                    {
                        DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(jig.Id, "Jig", jig.JigName, "", "50mm미만 세그먼트 검사", "Blue");

                        errorDrc.Add(jig.Id, drcResult);
                    }
                }
            }
            return errorDrc;
        }

        /// <summary>
        /// SL 지그가 놓인 Node에 연결된 두 Segment의 테이핑 자재에 COT(콜게이트)가 있는지 검사
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit19(IHarnessDesign design)
        {
            // Uses the same "SL" jig and two-segment node filter as DRCCircuit18. It then reads
            // the layout info of both segments and reports the jig when any of the three tapping
            // materials of either segment contains "COT".
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IList<WiringSystem.Model.PartAssignments.JigAssignment> jiglist = design.Document.PartAssignments.GetItems<WiringSystem.Model.PartAssignments.JigAssignment>();
            ZenbeNex.ILayer nodelayer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            foreach (WiringSystem.Model.PartAssignments.JigAssignment jig in jiglist)
            {
                if (!jig.JigName.Contains("SL"))
                {
                    continue;
                }

                IOneToOneRelation o2oRelation;
                if (!design.RelationContainer.OneToOneRelations.TryGetValue(jig.Id, out o2oRelation) || o2oRelation == null)
                {
                    continue;
                }

                string nodeId = o2oRelation.ParentRelationId;
                if (string.IsNullOrEmpty(nodeId))
                {
                    continue;
                }

                WiringSystem.Model.Topology.Node node = design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Node>(nodeId);
                if (node == null)
                {
                    continue;
                }
                if (node.ConnectedSegments.Count != 2)
                {
                    continue;
                }

                // A null layout skips that segment's test.
                Layoutinfo layoutA = GetLayoutInfo(design, node.ConnectedSegments[0].SegmentId);
                Layoutinfo layoutB = GetLayoutInfo(design, node.ConnectedSegments[1].SegmentId);

                if (layoutA != null)
                {
                    // Matching is a case-sensitive substring test, so "COT" anywhere in a material
                    // name counts.
                    if (layoutA.Tapping1Material.Contains("COT") || layoutA.Tapping2Material.Contains("COT") || layoutA.Tapping3Material.Contains("COT"))
                    {
                        if (!errorDrc.ContainsKey(jig.Id))
                        {
                            DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(jig.Id, "Jig", jig.JigName, "", "콜게이트 적용 확인", "Blue");

                            errorDrc.Add(jig.Id, drcResult);
                            // Once segment A yields a row, the jig is done and segment B is not
                            // examined.
                            continue;
                        }
                    }
                }
                if (layoutB != null)
                {
                    if (layoutB.Tapping1Material.Contains("COT") || layoutB.Tapping2Material.Contains("COT") || layoutB.Tapping3Material.Contains("COT"))
                    {
                        if (!errorDrc.ContainsKey(jig.Id))
                        {
                            DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(jig.Id, "Jig", jig.JigName, "", "콜게이트 적용 확인", "Blue");

                            errorDrc.Add(jig.Id, drcResult);
                        }
                    }
                }
            }
            return errorDrc;
        }
        #endregion

        #region 동일 커넥터 옵션 검사

        /// <summary>
        /// 같은 이름의 Connector 중 옵션이 같은 것이 있는지 검사
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit20(IHarnessDesign design)
        {
            // Groups connectors by Name, keeping list order. For each name shared by two or more
            // connectors, looks for two entries with different Ids and equal
            // OptionExpression.Content, and reports one row per such name.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IList<WiringSystem.Model.PartAssignments.ConnectorAssignment> conlist = design.Document.PartAssignments.GetItems<WiringSystem.Model.PartAssignments.ConnectorAssignment>();
            Dictionary<string, List<WiringSystem.Model.PartAssignments.ConnectorAssignment>> conByName = new Dictionary<string, List<WiringSystem.Model.PartAssignments.ConnectorAssignment>>();

            foreach (WiringSystem.Model.PartAssignments.ConnectorAssignment con in conlist)
            {
                if (!conByName.ContainsKey(con.Name))
                {
                    List<WiringSystem.Model.PartAssignments.ConnectorAssignment> sameNameList = new List<WiringSystem.Model.PartAssignments.ConnectorAssignment>();
                    sameNameList.Add(con);
                    conByName.Add(con.Name, sameNameList);
                }
                else
                {
                    conByName[con.Name].Add(con);
                }
            }

            foreach (KeyValuePair<string, List<WiringSystem.Model.PartAssignments.ConnectorAssignment>> item in conByName)
            {
                // A name held by a single connector cannot clash and is skipped.
                if (item.Value.Count <= 1)
                {
                    continue;
                }

                bool isSameOption = false;
                // The inner break leaves the j loop, and the isSameOption test at the top of the i
                // loop ends the outer loop. Example: three connectors named X with options a, b,
                // a: i=0 matches j=2, the search stops, and X gets one row. With a, b, c no pair
                // matches and X is not reported.
                for (int i = 0; i < item.Value.Count; i++)
                {
                    if (isSameOption)
                    {
                        break;
                    }
                    for (int j = 0; j < item.Value.Count; j++)
                    {
                        // Comparing Ids skips the entry itself and any repeat of the same
                        // assignment.
                        if (item.Value[i].Id == item.Value[j].Id)
                        {
                            continue;
                        }
                        if (item.Value[i].OptionExpression.Content == item.Value[j].OptionExpression.Content)
                        {
                            isSameOption = true;
                            break;
                        }
                    }
                }

                if (isSameOption)
                {
                    if (!errorDrc.ContainsKey(item.Key))
                    {
                        // Both the key and the name field are the connector name, with type
                        // "Text", so this result is keyed by name rather than by Id.
                        DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(item.Key, "Text", item.Key, "", "동일 커넥터 옵션 확인", "Blue");

                        errorDrc.Add(item.Key, drcResult);
                    }
                }
            }
            return errorDrc;
        }
        #endregion

        #region FBD 타이틀 및 템플릿 검사

        /// <summary>
        /// Circuit 21. FBDTitle, FBDtemplate Figure가 있는지 검사
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit21(IHarnessDesign design)
        {
            // Scans the Others layer for a figure tagged "FBDTitle" and one tagged "FBDtemplate".
            // Each one not found produces a fixed-key red row, so the result holds at most two
            // rows.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            ZenbeNex.ILayer othersLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            bool titleExist = false;
            bool templateExist = false;

            foreach (IFigure figure in othersLayer.Figures)
            {
                if (figure.Tag == null)
                {
                    continue;
                }
                // Tag.Equals needs a tag equal to the literal; a tag that only contains the text
                // does not count. The template tag must match with its lowercase "t" as written.
                if (figure.Tag.Equals("FBDTitle"))
                    titleExist = true;
                if (figure.Tag.Equals("FBDtemplate"))
                    templateExist = true;
            }

            if (!titleExist)
            {
                if (!errorDrc.ContainsKey("FBDTitle"))
                    errorDrc.Add("FBDTitle", new DRCErrorListDataGrid("FBDTitle", "", "", "", "FBDTitle 누락", "Red"));
            }
            if (!templateExist)
            {
                if (!errorDrc.ContainsKey("FBDtemplate"))
                    errorDrc.Add("FBDtemplate", new DRCErrorListDataGrid("FBDtemplate", "", "", "", "FBDtemplate 누락", "Red"));
            }

            return errorDrc;
        }
        #endregion

        #region FBD 연결 연관 DRC
        /// <summary>
        /// Circuit 22. for DRC ; FBD Segment - 가설선 - Node - 성형지그 - connector connect state
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit22(IHarnessDesign design)
        {
            // For each connector, looks among its associated part assignments for a
            // DefaultAssignment of type "MOLDINGDIRECTION". When one exists and the connector's
            // node resolves, a jig found by name on that node is required. If none is found, a red
            // row keyed by the connector Id is added.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IList<WiringSystem.Model.PartAssignments.ConnectorAssignment> conlist = design.Document.PartAssignments.GetItems<WiringSystem.Model.PartAssignments.ConnectorAssignment>();

            IDictionary<string, Lemonade.Core.IOneToOneRelation> oneRelations = design.RelationContainer.OneToOneRelations;

            foreach (WiringSystem.Model.PartAssignments.ConnectorAssignment con in conlist)
            {
                // Null handling
                string nodeId = String.Empty;
                // nodeId stays empty when the connector has no relation. Only a relation with an
                // empty parent id skips the whole connector.
                if (oneRelations.ContainsKey(con.Id))
                {
                    nodeId = oneRelations[con.Id].ParentRelationId;
                    if (String.IsNullOrEmpty(nodeId))
                    {
                        continue;
                    }
                }



                // Only associated entries whose Category equals -9989 and whose AssignmentItem is
                // a DefaultAssignment go on to the node and jig lookup.
                foreach (var item in con.AssociatedPartAssignments)
                {

                    // Dependent PartAssingment is not employed shoud be jumped


                    if (item.Value.Category != -9989)
                    {
                        continue;
                    }


                    // Jig-> Default-> Assignment Item ->Jig Name

                    WiringSystem.Model.PartAssignments.DefaultAssignment damoAssin = item.Value.AssignmentItem as WiringSystem.Model.PartAssignments.DefaultAssignment;
                    if (damoAssin == null)
                    {
                        continue;
                    }

                    // The type match is exact and case-sensitive.
                    if (!damoAssin.Type.Equals("MOLDINGDIRECTION"))
                    {
                        continue;
                    }

                    // The node is looked up with the connector's nodeId. If it cannot be found,
                    // that entry is skipped without a row.
                    Node node = design.Document.Topologies.FindItem<Node>(nodeId);
                    if (node == null)
                    {
                        continue;
                    }



                    // A null result means no jig on the node matched the given name. The row is
                    // added once per connector, and the loop moves on to the next associated
                    // entry.
                    WiringSystem.Model.PartAssignments.JigAssignment jigm = FindJigMByNodeIdAndJigName(design, node.Id, "성형");
                    if (jigm == null)
                    {
                        if (!errorDrc.ContainsKey(con.Id))
                            errorDrc.Add(con.Id, new DRCErrorListDataGrid(con.Id, "Connector", "", "", "성형지그 누락", "Red"));
                        continue;
                    }
                }

            }
            return errorDrc;
        }
        #endregion
        #region Jig 검사
        /// <summary>
        /// 23. 클립 체크
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit23(IHarnessDesign design)
        {
            // Each clip bound to a node must have a jig on that node found by series with the
            // given literal. Clips without a jig get a red row keyed by the clip Id.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IList<ClipAssignment> clipAssignments = design.Document.PartAssignments.GetItems<ClipAssignment>();

            IDictionary<string, Lemonade.Core.IOneToOneRelation> oneRelations = design.RelationContainer.OneToOneRelations;

            foreach (ClipAssignment clip in clipAssignments)
            {
                // Null handling
                string nodeId = String.Empty;
                // Clips with no relation are not checked at all. A relation with an empty parent
                // id also skips the clip.
                if (oneRelations.ContainsKey(clip.Id))
                {
                    nodeId = oneRelations[clip.Id].ParentRelationId;
                    if (String.IsNullOrEmpty(nodeId))
                    {
                        continue;
                    }

                    JigAssignment jigclipassembly = FindJigMByNodeIdAndJigSeries(design, nodeId, "클립검출");

                    if (jigclipassembly == null)
                    {
                        if (!errorDrc.ContainsKey(clip.Id))
                            errorDrc.Add(clip.Id, new DRCErrorListDataGrid(clip.Id, "Clip", "", "", "클립 검출지그 누락", "Red"));
                        continue;
                    }
                }
            }
            return errorDrc;
        }
        /// <summary>
        /// 24.
        /// 1. FBD 내에 인터페이스 모듈, 멀티 커넥터, 회로 검사용 지그와 커넥터 회로검사지그 
        /// 이 세가지의 Figure를 찾는다. 이후 설계릴의 이름으로 구조와 회로를 구분한다.
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit24(IHarnessDesign design,bool designType, string designName)
        {
            // Walks the default figures once, setting three flags from tag substrings. Each flag
            // still false at the end yields a fixed-key red row, so the result holds at most three
            // rows.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IEnumerable<ZenbeNex.IFigure> figureList =design.Presentor.FigureContainer.DefaultFigures;
            bool InterfaceExist = false;
            bool MultiConnectorExist = false;
            bool CircuitElectricJigExist = false;

            foreach (var item in figureList)
            {
                // Tags that are null, or whose ToString is empty, are skipped.
                if(item.Tag==null)
                {
                    continue;
                }
                if(string.IsNullOrEmpty(item.Tag.ToString()))
                {
                    continue;
                }
                // In this else-if chain a figure sets at most one flag per visit. Example: a tag
                // containing both "Interface" and "MultiConnector" sets only the interface flag;
                // the same tag on a later figure then reaches the multi-connector branch.
                if(item.Tag.ToString().Contains("Interface") && !InterfaceExist)
                {
                    InterfaceExist= true;
                }
                else if(item.Tag.ToString().Contains("MultiConnector") && !MultiConnectorExist)
                {
                    MultiConnectorExist= true;
                }
                else if(item.Tag.ToString().Contains("ConnectorCircuitCheckJig") && !CircuitElectricJigExist)
                {
                    // A check-jig figure only counts when designType is false and designName
                    // contains "구조", or when designName equals "회로" exactly. Example: designType
                    // true and designName "구조" leave the flag false, so a row is reported even
                    // though the figure exists.
                    if(!designType && designName.Contains("구조"))
                        CircuitElectricJigExist= true;
                    if(designName.Equals("회로"))
                        CircuitElectricJigExist= true;
                }
            }
            if(!InterfaceExist)
            {
                if (!errorDrc.ContainsKey("인터페이스모듈누락"))
                    errorDrc.Add("인터페이스모듈누락", new DRCErrorListDataGrid("인터페이스모듈누락", "", "", "", "인터페이스모듈 누락", "Red"));
            }
            if(!MultiConnectorExist)
            {
                if (!errorDrc.ContainsKey("멀티커넥터누락"))
                    errorDrc.Add("멀티커넥터누락", new DRCErrorListDataGrid("멀티커넥터누락", "", "", "", "멀티커넥터 누락", "Red"));
            }
            if(!CircuitElectricJigExist)
            {
                if (!errorDrc.ContainsKey("회로검사지그누락"))
                    errorDrc.Add("회로검사지그누락", new DRCErrorListDataGrid("회로검사지그누락", "", "", "", "회로검사지그 누락", "Red"));
            }
            return errorDrc;
        }

        /// <summary>
        /// 27. 커넥터 회로검사지그가 다른 Figure와 겹치는지 검사
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit27(IHarnessDesign design)
        {
            // Collects the figures whose tag contains "ConnectorCircuitCheckJig" and tests each
            // against every default figure for fit-box overlap. A jig that overlaps anything gets
            // one red row keyed by its UniqueName.
            Dictionary<string, DRCErrorListDataGrid> errorDrc = new Dictionary<string, DRCErrorListDataGrid>();

            IEnumerable<ZenbeNex.IFigure> figureList = design.Presentor.FigureContainer.DefaultFigures;
            List<ZenbeNex.IFigure> checkJigList = new List<ZenbeNex.IFigure>();

            foreach (var item in figureList)
            {
                if (item.Tag == null)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(item.Tag.ToString()))
                {
                    continue;
                }
                if (item.Tag.ToString().Contains("ConnectorCircuitCheckJig"))
                {
                    checkJigList.Add(item);
                }
            }

            // The comparison list includes every default figure, other check jigs among them. Only
            // the jig itself is excluded, by UniqueName.
            List<ZenbeNex.IFigure> allFigures = figureList.ToList();
            for (int i = 0; i < checkJigList.Count; i++)
            {
                for (int j = 0; j < allFigures.Count; j++)
                {
                    if (checkJigList[i].UniqueName == allFigures[j].UniqueName)
                    {
                        continue;
                    }
                    // Any figure whose fit box Intersect reports as overlapping the jig's box
                    // triggers the row. Later overlaps with the same jig add nothing.
                    if (!checkJigList[i].FitBox.Intersect(allFigures[j].FitBox))
                    {
                        continue;
                    }
                    if (!errorDrc.ContainsKey(checkJigList[i].UniqueName))
                    {
                        DRCErrorListDataGrid drcResult = new DRCErrorListDataGrid(checkJigList[i].UniqueName, "Jig", "", "", "회로검사지그 간섭", "Red");

                        errorDrc.Add(checkJigList[i].UniqueName, drcResult);
                    }
                }
            }
            return errorDrc;
        }

        #endregion

    }
}
