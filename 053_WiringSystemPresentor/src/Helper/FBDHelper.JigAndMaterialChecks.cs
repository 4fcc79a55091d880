/*
 * Runs a series of static design-rule checks over a harness design. Each check scans one kind of
 * item (nodes, jig assignments, clip assignments, or grommet and protection assignments) and
 * returns a new dictionary of DRCErrorListDataGrid rows keyed by the id of the item it reports.
 * The checks share no state and need no call order, so a caller can run any subset and merge the
 * results. They read the topology and part-assignment collections in design.Document, figures from
 * the node and segment layers or the presentor's FigureContainer, and
 * design.RelationContainer.OneToOneRelations, which links an attached item's id to its parent id.
 * Each row carries the id, a category label, a name, a message and a severity color of "Red" or
 * "Blue".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Mathmatics;
// using UserControls; (no file declares this namespace)
// using WiringSystem.Common; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui.FBD_UI;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        // class 1
        // 꺽임 지그로 조립되어야할 노드가 성형 지그로 조립됨
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit7(IHarnessDesign design)
        {
            // Keyed by jig assignment id. Each ContainsKey check before Add stops Dictionary.Add
            // from throwing on a repeated key, so the first row for a jig is kept.
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();

            // Node figures from this layer supply the FitBox centres used as segment end
            // coordinates for the angle test.
            ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            IList<Node> nodes = design.Document.Topologies.GetItems<Node>();
            foreach (Node node in nodes)
            {
                bool flag = false;
                // A node with one segment has no pair of segments that could form an angle, so it
                // is skipped.
                if (node.ConnectedSegments.Count == 1)
                {
                    continue;
                }

                // Each segment i is compared with every other segment j, so a pair is met twice,
                // as (i, j) and as (j, i), until a hit stops the node.
                for (int i = 0; i < node.ConnectedSegments.Count; i++)
                {
                    // Set once this node has produced a row, so no further pairs are measured for
                    // it.
                    if (flag)
                    {
                        break;
                    }

                    // Segment ids that do not resolve in the topology are skipped.
                    Segment target = design.Document.Topologies.FindItem<Segment>(node.ConnectedSegments[i].SegmentId);
                    if (target == null)
                    {
                        continue;
                    }

                    IFigure targetNodeStart = nodeLayer.FindFigure(target.StartNodeId);
                    IFigure targetNodeEnd = nodeLayer.FindFigure(target.EndNodeId);
                    // The swap orients the segment so targetNodeStart is this node's figure and
                    // targetNodeEnd is the far end. For example, a segment stored with StartNodeId
                    // set to the far node is swapped, so both vectors start at the shared node and
                    // the angle is measured there.
                    if (!node.Id.Equals(targetNodeStart.UniqueName))
                    {
                        UsefulUtil.Swap(ref targetNodeStart, ref targetNodeEnd);
                    }

                    for (int j = 0; j < node.ConnectedSegments.Count; j++)
                    {
                        // Skips pairing a segment with itself, matched by id.
                        if (node.ConnectedSegments[i].SegmentId == node.ConnectedSegments[j].SegmentId)
                        {
                            continue;
                        }

                        Segment other = design.Document.Topologies.FindItem<Segment>(node.ConnectedSegments[j].SegmentId);
                        if (other == null)
                        {
                            continue;
                        }

                        IFigure otherNodeStart = nodeLayer.FindFigure(other.StartNodeId);
                        IFigure otherNodeEnd = nodeLayer.FindFigure(other.EndNodeId);
                        if (!node.Id.Equals(otherNodeStart.UniqueName))
                        {
                            UsefulUtil.Swap(ref otherNodeStart, ref otherNodeEnd);
                        }

                        // Both segments are passed as start and end centre coordinates. The window
                        // is exclusive: 90 or 94.9 qualifies, while exactly 85 or 95 does not.
                        double angle = GeometryUtil.GetInnerAngle(targetNodeStart.FitBox.CenterX, targetNodeStart.FitBox.CenterY, targetNodeEnd.FitBox.CenterX, targetNodeEnd.FitBox.CenterY, otherNodeStart.FitBox.CenterX, otherNodeStart.FitBox.CenterY, otherNodeEnd.FitBox.CenterX, otherNodeEnd.FitBox.CenterY);
                        // 사이각(90도 근처일 때)
                        if (85 < angle && angle < 95)
                        {
                            // 해당 노드에 대한 조립 U자 지그 정보를 얻어옴
                            JigAssignment jigM = FindJigMByNodeIdAndJigSeries(design, node.Id, "조립 U자");
                            // Looks up the jig on this node with the series "조립 U자". When none is
                            // found, continue moves on to the next j rather than the next node.
                            if (jigM == null)
                                continue;

                            // A jig whose JigSeries is null or empty is not reported.
                            if (string.IsNullOrEmpty(jigM.JigSeries))
                                continue;

                            if (errorBoard.ContainsKey(jigM.Id))
                                continue;

                            // Blue row under category "Jig", named by JigName.
                            DRCErrorListDataGrid error = new DRCErrorListDataGrid(jigM.Id, "Jig", jigM.JigName, "", "조립 U자 지그 확인 ", "Blue", "", "");
                            errorBoard.Add(jigM.Id, error);
                            // Setting the flag and breaking ends the j loop, and the check at the
                            // top of the i loop then ends the node, so each node adds at most one
                            // row.
                            flag = true;
                            break;
                        }
                    }
                }
            }

            // Empty when no node has a qualifying angle with a matching jig.
            return errorBoard;
        }

        // class 2
        // 꺽임 지그 사용불가 노드
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit8(IHarnessDesign design)
        {
            // Keyed by jig assignment id, with the same first-row-wins guard as the other checks.
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();
            IList<Node> nodes = design.Document.Topologies.GetItems<Node>();
            foreach (Node node in nodes)
            {
                // 연결 선로가 1개 뿐이거나, 2개 초과일시 
                if (node.ConnectedSegments.Count == 1 || node.ConnectedSegments.Count > 2)
                {
                    // 해당 노드에 대한 꺽임 지그 정보를 얻어옴         
                    JigAssignment jigM = FindJigMByNodeIdAndJigSeries(design, node.Id, "조립 L");
                    // Reached only for nodes with exactly one segment or with three or more. A
                    // node with exactly two segments never has its "조립 L" jig looked up. For
                    // example, a three-segment node carrying such a jig yields a Red row.
                    if (jigM == null)
                        continue;

                    // An empty JigSeries means the jig is not reported.
                    if (string.IsNullOrEmpty(jigM.JigSeries))
                        continue;

                    if (errorBoard.ContainsKey(jigM.Id))
                        continue;

                    // Red row under category "Jig".
                    DRCErrorListDataGrid error = new DRCErrorListDataGrid(jigM.Id, "Jig", jigM.JigName, "", "꺽임 지그 확인 ", "Red", "", "");
                    errorBoard.Add(jigM.Id, error);
                }
            }

            // Empty when no node outside the two-segment case carries a matching jig.
            return errorBoard;
        }

        // class 3
        // 지그 첨부 여부
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit9(IHarnessDesign design)
        {
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();

            // Used only by the "IP-09" branch to find the parent node's figure.
            ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            IList<JigAssignment> jigMs = design.Document.PartAssignments.GetItems<JigAssignment>();
            // Only jigs named exactly "성형지그" or "끝단지그", or exactly "IP-09", are examined. All
            // other names produce nothing.
            foreach (JigAssignment jigM in jigMs)
            {
                // 완전히 default인 지그인지 확인
                if (jigM.JigName.Equals("성형지그") || jigM.JigName.Equals("끝단지그"))
                {
                    // The jig's drawn figure is looked up by assignment id. A jig with no figure
                    // cannot be judged and is skipped.
                    IFigure figureJig = design.Presentor.FigureContainer.FindFigure(jigM.Id);
                    if (figureJig == null)
                    {
                        continue;
                    }

                    // default인 경우 파란색으로 칠해줬으므로
                    if (figureJig.StrokeColor == System.Drawing.Color.Blue)
                    {
                        // Only a stroke equal to System.Drawing.Color.Blue is reported. Any other
                        // stroke color passes.
                        if (errorBoard.ContainsKey(jigM.Id))
                            continue;

                        DRCErrorListDataGrid error = new DRCErrorListDataGrid(jigM.Id, "Jig", jigM.JigName, "", "Default 적용 지그 확인 ", "Blue", "", "");
                        errorBoard.Add(jigM.Id, error);
                    }
                }
                else if (jigM.JigName.Equals("IP-09"))
                {
                    // The "as" cast yields null for any figure that is not a CompoundFigure, and
                    // that case is skipped.
                    CompoundFigure figureJig = design.Presentor.FigureContainer.FindFigure(jigM.Id) as CompoundFigure;
                    if (figureJig != null)
                    {
                        // Checking ContainsKey before using the indexer avoids
                        // KeyNotFoundException for jigs that have no relation. ParentRelationId is
                        // then taken as the node the jig is attached to.
                        IOneToOneRelation oneToOne = design.RelationContainer.OneToOneRelations.ContainsKey(jigM.Id) ? design.RelationContainer.OneToOneRelations[jigM.Id] : null;
                        if (oneToOne != null)
                        {
                            string nodeId = oneToOne.ParentRelationId;
                            if (!string.IsNullOrEmpty(nodeId))
                            {
                                IFigure figureNode = nodeLayer.FindFigure(nodeId);
                                if (figureNode != null)
                                {
                                    // Distance from the jig's pivot to the node's FitBox centre,
                                    // rounded to one decimal so it can be compared exactly with
                                    // the expected spacing. For example, 24.96 becomes 25.0.
                                    double distance = Math.Round(GeometryUtil.GetDistance(figureJig.PivotX, figureJig.PivotY, figureNode.FitBox.CenterX, figureNode.FitBox.CenterY), 1);
                                    List<ConnectorAssignment> connectors = FindHelper.GetConnectorModelListByNodeId(design, figureNode.UniqueName);
                                    // Nodes without connectors have no expected spacing, so the
                                    // jig is skipped.
                                    if (connectors.Count == 0)
                                    {
                                        continue;
                                    }

                                    // Expected spacing by connector count is 20 for one and 25 for
                                    // two. With more than two it stays 25 unless any connector's
                                    // SeriesName contains "MULT" (case-sensitive substring), in
                                    // which case it becomes 40.
                                    double check = 0;
                                    if (connectors.Count == 1)
                                        check = 20;
                                    else if (connectors.Count == 2)
                                        check = 25;
                                    else if (connectors.Count > 2)
                                    {
                                        check = 25;
                                        foreach (ConnectorAssignment ca in connectors)
                                        {
                                            if (ca.SeriesName.Contains("MULT"))
                                            {
                                                check = 40;
                                                break;
                                            }
                                        }
                                    }

                                    // 지그 이격거리가 기준 거리가 아닐 경우 에러 보드에 추가
                                    if (distance != check)
                                    {
                                        // Reached when the rounded distance differs at all from
                                        // the expected value. For example, three connectors with
                                        // one "MULT" and a distance of 39.96 round to 40.0 and
                                        // pass, while 40.2 is reported. The continue here moves on
                                        // to the next jig.
                                        if (errorBoard.ContainsKey(jigM.Id))
                                            continue;

                                        // Blue row with the spacing message.
                                        DRCErrorListDataGrid error = new DRCErrorListDataGrid(jigM.Id, "Jig", jigM.JigName, "", "지그 이격 거리 확인", "Blue", "", "");
                                        errorBoard.Add(jigM.Id, error);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Holds at most one row per jig id from either branch.
            return errorBoard;
        }

        // class 4
        // 지그 실부하 오차
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit10(IHarnessDesign design)
        {
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();

            ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);

            // Every jig assignment is examined except the excluded names below.
            IList<JigAssignment> jigMs = design.Document.PartAssignments.GetItems<JigAssignment>();
            foreach (JigAssignment jigM in jigMs)
            {
                // KPSD || IP-09 || KTHU(50/100/150) || SL || JW || 성형 || 끝단인 경우 제외
                if (jigM.JigName.Equals("KPSD") || jigM.JigName.Equals("IP-09") || 
                    jigM.JigName.Contains("KTHU") || jigM.JigName.Contains("SL") || 
                    jigM.JigName.Contains("JW") || jigM.JigName.Contains("성형지그") || jigM.JigName.Contains("끝단지그"))
                {
                    // "KPSD" and "IP-09" must match exactly. The other five names match as
                    // substrings anywhere in JigName, so any name merely containing "SL" or "JW"
                    // is also excluded.
                    continue;
                }
                
                {
                    // Same lookup chain as the "IP-09" branch of DRCCircuit9: a compound figure,
                    // then the one-to-one parent node id, then the node figure. A failure at any
                    // step skips the jig silently.
                    CompoundFigure figureJig = design.Presentor.FigureContainer.FindFigure(jigM.Id) as CompoundFigure;
                    if (figureJig != null)
                    {
                        IOneToOneRelation oneToOne = design.RelationContainer.OneToOneRelations.ContainsKey(jigM.Id) ? design.RelationContainer.OneToOneRelations[jigM.Id] : null;
                        if (oneToOne != null)
                        {
                            string nodeId = oneToOne.ParentRelationId;
                            if (!string.IsNullOrEmpty(nodeId))
                            {
                                IFigure figureNode = nodeLayer.FindFigure(nodeId);
                                if (figureNode != null)
                                {
                                    // Rounded to 0.1 before the test, so an offset of 0.14 rounds
                                    // to 0.1 and passes, while 0.16 rounds to 0.2 and is reported.
                                    double distance = Math.Round(GeometryUtil.GetDistance(figureJig.PivotX, figureJig.PivotY, figureNode.FitBox.CenterX, figureNode.FitBox.CenterY), 1);
                                    // 0.1 초과 차이나면  
                                    if (distance > 0.1)
                                    {
                                        if (errorBoard.ContainsKey(jigM.Id))
                                            continue;

                                        // The rounded distance is concatenated into the message
                                        // using the current culture's number format, for example a
                                        // prefix of "0.2mm". The row is Red.
                                        DRCErrorListDataGrid error = new DRCErrorListDataGrid(jigM.Id, "Jig", jigM.JigName, "", distance + "mm 천공위치 이탈", "Red", "", "");
                                        errorBoard.Add(jigM.Id, error);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Empty when every examined jig sits within 0.1 of its node centre.
            return errorBoard;
        }

        // class 5
        // 지그 첨부 클립 사진 유무
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit11(IHarnessDesign design)
        {
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();

            // Each clip assignment is checked for a picture attached to it through a one-to-one
            // relation.
            IList<ClipAssignment> clipAssigns = design.Document.PartAssignments.GetItems<ClipAssignment>();
            // Scanned in full for every clip, so the cost grows with clips times relations.
            IDictionary<string, IOneToOneRelation> oneToOnes = design.RelationContainer.OneToOneRelations;
            foreach (ClipAssignment clip in clipAssigns)
            {
                // Reset per clip and set only when an image child is found.
                bool flag = false;
                foreach (KeyValuePair<string, IOneToOneRelation> oneToOne in oneToOnes)
                {
                    // Relations whose parent is this clip are candidates. The relation key is the
                    // child's id.
                    if (oneToOne.Value.ParentRelationId.Equals(clip.Id))
                    {
                        // The child counts only if its figure is an ImageFigure. Other child
                        // figures, or missing ones, let the scan continue.
                        ImageFigure figureClip = design.Presentor.FigureContainer.FindFigure(oneToOne.Key) as ImageFigure;
                        if (figureClip == null)
                        {
                            continue;
                        }

                        flag = true;
                        break;
                    }
                }

                // A clip with no relations, or with only non-image children, gets a row.
                if (!flag)
                {
                    if (errorBoard.ContainsKey(clip.Id))
                        continue;

                    // Red row under category "Clip", named by ManufactureNumber.
                    DRCErrorListDataGrid error = new DRCErrorListDataGrid(clip.Id, "Clip", clip.ManufactureNumber, "", "클립 사진 누락", "Red", "", "");
                    errorBoard.Add(clip.Id, error);
                }
            }

            // Empty when every clip has an image child.
            return errorBoard;
        }

        // class 6
        // DB 내, 해당 자재코드 미등록
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit12(IHarnessDesign design, Dictionary<string, EtcPart> etcMap)
        {
            // Keyed by clip assignment id.
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();

            // Each clip's InternalNumber is validated against the etcMap parts passed in by the
            // caller.
            IList<ClipAssignment> clipAssigns = design.Document.PartAssignments.GetItems<ClipAssignment>();
            foreach (ClipAssignment clip in clipAssigns)
            {
                // Reset per clip. It is set only by a match in the etcMap scan.
                bool isExist = false;
                // 자재코드가 없을 경우
                if (string.IsNullOrEmpty(clip.InternalNumber))
                {
                    // A null or empty InternalNumber is reported at once without consulting
                    // etcMap.
                    if (errorBoard.ContainsKey(clip.Id))
                        continue;

                    DRCErrorListDataGrid error = new DRCErrorListDataGrid(clip.Id, "Clip", clip.ManufactureNumber, "", "라이브러리 미등록 자재", "Red", "", "");
                    errorBoard.Add(clip.Id, error);
                }
                else
                {
                    // Only the values of etcMap are used, scanned linearly. A match needs an
                    // exact, case-sensitive InternalNumber equality and a MaterialType containing
                    // "CLIP". For example, a part with the same number but MaterialType "GROMMET"
                    // does not count.
                    foreach (KeyValuePair<string, EtcPart> etcKeyVal in etcMap)
                    {
                        // EtcPart에 존재하고 METERIALTYPE이 CLIP인 경우
                        if (etcKeyVal.Value.InternalNumber.Equals(clip.InternalNumber) && etcKeyVal.Value.MaterialType.Contains("CLIP"))
                        {
                            isExist = true;
                            break;
                        }
                    }

                    // No part matched on both conditions, so the clip is reported with the same
                    // message as the empty-number case.
                    if (!isExist)
                    {
                        if (errorBoard.ContainsKey(clip.Id))
                            continue;

                        DRCErrorListDataGrid error = new DRCErrorListDataGrid(clip.Id, "Clip", clip.ManufactureNumber, "", "라이브러리 미등록 자재", "Red", "", "");
                        errorBoard.Add(clip.Id, error);
                    }
                }
            }

            // Empty when every clip has a number found among etcMap's clip-type parts.
            return errorBoard;
        }

        // class 7
        // 선로 위 / 노드 근처 자재 1mm 이상 이탈 (외곽)
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit13(IHarnessDesign design)
        {
            // Keyed by grommet or protection assignment id, both in this one dictionary.
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();

            // Both layers are needed: the segment layer confirms the segment is drawn, and the
            // node layer supplies the end coordinates.
            ILayer segmentLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            ILayer nodeLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            IList<GrommetAssignment> grommetAssigns = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            IList<ProtectionAssignment> protectorAssigns = design.Document.PartAssignments.GetItems<ProtectionAssignment>();

            // A grommet passes when the midpoint of at least one of its reference segments lies
            // inside or on any child shape of its compound figure.
            foreach (GrommetAssignment grommet in grommetAssigns)
            {
                // Grommets without a CompoundFigure are not judged and produce no row.
                CompoundFigure figureGrommet = design.Presentor.FigureContainer.FindFigure(grommet.Id) as CompoundFigure;
                if (figureGrommet != null)
                {
                    bool flag = false;
                    // A segment is considered only if it exists both in the topology and on the
                    // segment layer, and both of its end node figures are found.
                    foreach (string targetSegmentId in grommet.ReferenceSegments)
                    {
                        IFigure figureSegment = segmentLayer.FindFigure(targetSegmentId);
                        Segment targetSegment = design.Document.Topologies.FindItem<Segment>(targetSegmentId);
                        if (targetSegment == null || figureSegment == null)
                            continue;

                        IFigure figureStart = nodeLayer.FindFigure(targetSegment.StartNodeId);
                        IFigure figureEnd = nodeLayer.FindFigure(targetSegment.EndNodeId);
                        if (figureStart == null || figureEnd == null)
                        {
                            continue;
                        }

                        // Midpoint of the two node centres, not of the drawn path. For example,
                        // nodes at (0,0) and (100,40) give (50,20).
                        PointD centerPoint = GeometryUtil.GetCenterPoint(figureStart.FitBox.CenterX, figureStart.FitBox.CenterY, figureEnd.FitBox.CenterX, figureEnd.FitBox.CenterY);
                        // Each child is tested against four shape types in turn. The "as" cast
                        // yields null on a mismatch, so only the branch matching its type runs,
                        // and the first hit breaks out.
                        foreach (IFigure figure in figureGrommet.Figures)
                        {
                            PolylineFigure poly = figure as PolylineFigure;
                            if (poly != null)
                            {
                                PointD[] points = poly.Points;
                                // grommet 좌표 내에 선로의 중심점 좌표가 있으면 멈춤.
                                if (GeometryUtil.IsPointInPolygon(centerPoint.X, centerPoint.Y, points))
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            RectangleFigure rect = figure as RectangleFigure;
                            if (rect != null)
                            {
                                // The rectangle bounds come from the child's FitBox, passed in the
                                // order Left, Right, Top, Bottom.
                                if (GeometryUtil.IsPointInRectangle(centerPoint.X, centerPoint.Y, rect.FitBox.Left, rect.FitBox.Right, rect.FitBox.Top, rect.FitBox.Bottom))
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            CircleFigure circle = figure as CircleFigure;
                            if (circle != null)
                            {
                                if (GeometryUtil.IsPointInCircle(centerPoint.X, centerPoint.Y, circle.CenterX, circle.CenterY, circle.Radius))
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            LineSegment line = figure as LineSegment;
                            if (line != null)
                            {
                                // A line child counts when IsPointOnSegment accepts the midpoint
                                // for the line's endpoints with the arguments 1 and false.
                                if (GeometryUtil.IsPointOnSegment(centerPoint.X, centerPoint.Y, line.X1, line.Y1, line.X2, line.Y2, 1, false))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }

                        // One matching segment is enough, so the remaining reference segments are
                        // not checked.
                        if (flag)
                        {
                            break;
                        }
                    }

                    // A grommet with no reference segments, or with none that resolve, keeps the
                    // flag false and is reported.
                    if (!flag)
                    {
                        if (errorBoard.ContainsKey(grommet.Id))
                            continue;

                        // Blue row under category "Grommet", named by InternalNumber.
                        DRCErrorListDataGrid error = new DRCErrorListDataGrid(grommet.Id, "Grommet", grommet.InternalNumber, "", "Grommet 이탈 확인", "Blue", "", "");
                        errorBoard.Add(grommet.Id, error);
                    }
                }
            }

            // Protections go through the same midpoint-inside-shape test; only the category label
            // and message differ.
            foreach (ProtectionAssignment protect in protectorAssigns)
            {
                // Protections without a CompoundFigure produce no row.
                CompoundFigure figureProtect = design.Presentor.FigureContainer.FindFigure(protect.Id) as CompoundFigure;
                if (figureProtect != null)
                {
                    bool flag = false;
                    foreach (string targetSegmentId in protect.ReferenceSegments)
                    {
                        IFigure figureSegment = segmentLayer.FindFigure(targetSegmentId);
                        Segment targetSegment = design.Document.Topologies.FindItem<Segment>(targetSegmentId);
                        if (targetSegment == null || figureSegment == null)
                            continue;

                        IFigure figureStart = nodeLayer.FindFigure(targetSegment.StartNodeId);
                        IFigure figureEnd = nodeLayer.FindFigure(targetSegment.EndNodeId);
                        if (figureStart == null || figureEnd == null)
                        {
                            continue;
                        }

                        PointD centerPoint = GeometryUtil.GetCenterPoint(figureStart.FitBox.CenterX, figureStart.FitBox.CenterY, figureEnd.FitBox.CenterX, figureEnd.FitBox.CenterY);
                        foreach (IFigure figure in figureProtect.Figures)
                        {
                            // Same four shape tests as for grommets, in the same order.
                            PolylineFigure poly = figure as PolylineFigure;
                            if (poly != null)
                            {
                                PointD[] points = poly.Points;
                                // protector 좌표 내에 선로의 중심점 좌표가 있으면 멈춤.
                                if (GeometryUtil.IsPointInPolygon(centerPoint.X, centerPoint.Y, points))
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            RectangleFigure rect = figure as RectangleFigure;
                            if (rect != null)
                            {
                                if (GeometryUtil.IsPointInRectangle(centerPoint.X, centerPoint.Y, rect.FitBox.Left, rect.FitBox.Right, rect.FitBox.Top, rect.FitBox.Bottom))
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            CircleFigure circle = figure as CircleFigure;
                            if (circle != null)
                            {
                                if (GeometryUtil.IsPointInCircle(centerPoint.X, centerPoint.Y, circle.CenterX, circle.CenterY, circle.Radius))
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            LineSegment line = figure as LineSegment;
                            if (line != null)
                            {
                                if (GeometryUtil.IsPointOnSegment(centerPoint.X, centerPoint.Y, line.X1, line.Y1, line.X2, line.Y2, 1, false))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                        }

                        if (flag)
                        {
                            break;
                        }
                    }

                    // Reported when no reference segment's midpoint fell inside or on any child
                    // shape.
                    if (!flag)
                    {
                        if (errorBoard.ContainsKey(protect.Id))
                            continue;
                        // Blue row under category "Protector".
                        DRCErrorListDataGrid error = new DRCErrorListDataGrid(protect.Id, "Protector", protect.InternalNumber, "", "Protector 이탈 확인", "Blue", "", "");
                        errorBoard.Add(protect.Id, error);
                    }
                }
            }

            // Contains grommet rows first, then protection rows.
            return errorBoard;
        }

        // class 8
        // 끝단 부 무테이핑
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit14(IHarnessDesign design)
        {
            // Rows are keyed by node id.
            Dictionary<string, DRCErrorListDataGrid> errorBoard = new Dictionary<string, DRCErrorListDataGrid>();

            IList<Node> nodes = design.Document.Topologies.GetItems<Node>();
            IList<ConnectorAssignment> connectorAssigns = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            // Used to find which node each connector assignment is attached to.
            IDictionary<string, IOneToOneRelation> oneToOnes = design.RelationContainer.OneToOneRelations;

            foreach (Node node in nodes)
            {
                bool flag = false;
                // Only end nodes with exactly one segment are checked. All other nodes produce
                // nothing.
                if (node.ConnectedSegments.Count == 1)
                {
                    // Every connector assignment is scanned to find those whose relation parent is
                    // this node.
                    foreach (ConnectorAssignment connectorAssign in connectorAssigns)
                    {
                        // Ends the connector scan once an exempting connector has been found.
                        if (flag)
                        {
                            break;
                        }

                        // Connectors with no relation, or with an empty parent id, cannot belong
                        // to the node and are skipped.
                        if (oneToOnes.ContainsKey(connectorAssign.Id))
                        {
                            string nodeId = oneToOnes[connectorAssign.Id].ParentRelationId;
                            if (string.IsNullOrEmpty(nodeId))
                            {
                                continue;
                            }

                            if (node.Id.Equals(nodeId))
                            {
                                // Only associated entries whose Category equals the int value of
                                // AssignmentCategoryType.Default, and whose item is a
                                // DefaultAssignment, are examined.
                                foreach (KeyValuePair<string, AssignmentInfo> assignVal in connectorAssign.AssociatedPartAssignments)
                                {
                                    if (assignVal.Value.Category == (int)AssignmentCategoryType.Default)
                                    {
                                        DefaultAssignment defaultAssign = assignVal.Value.AssignmentItem as DefaultAssignment;
                                        if (defaultAssign == null)
                                        {
                                            continue;
                                        }

                                        // A "MOLDINGDIRECTION" default on any connector at this
                                        // node exempts the node from the taping check.
                                        if (defaultAssign.Type.Equals("MOLDINGDIRECTION"))
                                        {
                                            flag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Exempt nodes add no row.
                    if (flag)
                    {
                        continue;
                    }

                    // Index 0 is the node's only segment, since the count was checked to be
                    // exactly one.
                    string segmentId = node.ConnectedSegments[0].SegmentId;
                    Segment segment = design.Document.Topologies.FindItem<Segment>(segmentId);
                    if (segment == null)
                    {
                        continue;
                    }

                    // Reads the first PartProperties entry's taping material. A row is added when
                    // its Name is anything other than "NONE"; "NONE" adds nothing.
                    if (!segment.PartProperties[0].TappingMaterial.Name.Equals("NONE"))
                    {
                        if (errorBoard.ContainsKey(segment.Id))
                            continue;

                        // Red row under category "Node" with an empty name column, keyed by the
                        // node id.
                        DRCErrorListDataGrid error = new DRCErrorListDataGrid(node.Id, "Node", "", "", "끝단부 무테이핑 누락", "Red", "", "");
                        errorBoard.Add(node.Id, error);
                    }
                }
            }

            // Empty when no unexempted end node meets the taping condition.
            return errorBoard;
        }
    }
}
