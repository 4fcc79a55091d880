/*
 * Splits each wire path into point groups, which are sections cut where the wire crosses device
 * edges. Points lists a wire's vertices in path order, and PointProperties adds the grid-aligned
 * edge crossings as intersection points. PointGroups then walks from one crossing to the next:
 * sections bounded by crossings at both ends must stay inside the box, and the other sections
 * become groups. Every rejection logs a debug message and yields no groups for that wire.
 * BetweenPinContainer collects the non-empty results by wire id.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Helper;
using LocalizationPackage;

namespace CircuitDesignPresentor.Etc
{
    public class PointGroupCandidateGetter
    {
        private readonly ICircuitDesign _design;
        private readonly List<string> _wireSchmIds;
        private readonly List<EdgeInfo> _edgeInfos;
        private readonly IRectangle2D _box;

        public PointGroupCandidateGetter(ICircuitDesign design, 
            List<string> wireSchmIds , List<EdgeInfo> edgeInfos , IRectangle2D box)
        {
            _design = design;
            _wireSchmIds = wireSchmIds;
            _edgeInfos = edgeInfos;
            _box = box;
        }

        /// <summary>
        /// Wires that produce no groups, including rejected ones, are left out of the returned map.
        /// </summary>
        public Dictionary<string , List<PointGroup>> BetweenPinContainer()
        {
            var container = new Dictionary<string , List<PointGroup>>();
            foreach (var wireSchmId in _wireSchmIds)
            {
                var groups = PointGroups(wireSchmId);
                if (groups.Count > 0) container.Add(wireSchmId, groups);
            }

            return container;
        }

        //와이어 배선마다 포인트 추출
        private List<PointGroup> PointGroups(string wireSchmId)
        {
            var points = Points(wireSchmId);
            if (points.Count == 0) return new List<PointGroup>();
            var pointProps = PointProperties(points);
            var groups = new List<PointGroup>();
            var selGroups = new List<PointGroup>();

            //0.Filtering
            var pointN = points.Count;
            var pointPropN = pointProps.Count;
            // The property list holds the vertices plus any kept crossings, so equal counts mean
            // the wire crosses no edge at a usable point. The wire is rejected in that case.
            if (pointN == pointPropN)
            {
                _design.App.AppendDbgTxt(MenuStrings.ModifyFailedBecauseSectionSelectionNotMatched);
                return groups;
            }

            //1.구간생성
            var lastIndex = pointPropN - 1;
            int index = 0;
            // Each pass runs from index to the next crossing or the last vertex. The loop ends
            // once index sits on the last vertex and no further end exists. For example, A, X1, B,
            // X2, C with X1 and X2 as crossings gives the sections A..X1, X1..X2 and X2..C.
            while (true)
            {
                var from = pointProps[index];
                EdgePoint to = null;
                int toIndex = -1;
                for (var n = index+1 ; n < pointPropN ; n++)
                {
                    var currProp = pointProps[n];
                    if (n == lastIndex || currProp.Intersect)
                    {
                        to = currProp;
                        toIndex = n;
                        break;
                    }
                }

                //구간생성(디바이스선 ~ 디바이스선)
                if (toIndex < 0) break;

                // A section that starts and ends on crossings lies between two edges. The midpoint
                // of each of its pieces must be inside _box; in the example, the midpoints of X1-B
                // and B-X2. One midpoint outside rejects the whole wire.
                var insideBetweenPinArea = from.Intersect && to.Intersect;
                if (insideBetweenPinArea)
                {
                    for (var n = index; n < toIndex; n++)
                    {
                        var cFrom = pointProps[n];
                        var cTo = pointProps[n + 1];
                        var midPointX = cFrom.Point.X + (cTo.Point.X - cFrom.Point.X) * 0.5;
                        var midPointY = cFrom.Point.Y + (cTo.Point.Y - cFrom.Point.Y) * 0.5;
                        if (!_box.Contains(midPointX, midPointY))
                        {
                            _design.App.AppendDbgTxt(MenuStrings.ModifyFailedBecauseEdgeAndEdgeIntersected);
                            return groups;
                        }
                    }
                }
                else
                {
                    // Other sections keep both of their end points. In the example, A..X1 and
                    // X2..C become the two groups.
                    var group = new PointGroup();
                    for ( var n = index ; n <= toIndex ; n++)
                    {
                        var prop = pointProps[n];
                        group.PointProperties.Add(prop);
                    }
                    selGroups.Add(group);
                }

                //증가
                index = toIndex;
            }

            //Filtering
            var selN = selGroups.Count;
            // Neighbouring groups that meet at the same point have no inside section between them.
            // For example, a wire crossing only X1 gives A..X1 and X1..C, and that case is
            // rejected.
            for (var n = 0; n < selN - 1; n++)
            {
                var g1 = selGroups[n];
                var g2 = selGroups[n + 1];
                var lastIndex1 = g1.PointProperties.Count;
                var p1 = g1.PointProperties[lastIndex1 - 1].Point;
                var p2 = g2.PointProperties[0].Point;
                var equalX = GeometryUtil.AreEqual(p1.X, p2.X, 0.0001);
                var equalY = GeometryUtil.AreEqual(p1.Y, p2.Y, 0.0001);
                if (equalX && equalY)
                {
                    _design.App.AppendDbgTxt(MenuStrings.ModifyFailedBecauseWrongSection);
                    return groups;
                }
            }

            return selGroups;
        }

        //와이어 배선의 모든 좌표 - 디바이스선 좌표는 제외됨
        private List<PointD> Points(string wireSchmId)
        {
            var wireSchmConn = _design.CDocument.SchematicConnMgr.Find<SchmConn>(wireSchmId);

            //스마트와이어의 모든 선분들에 대한 구성정보 모음
            var wireSegments = new Dictionary<string, ILineSegment>();
            var wireConnMap = new Dictionary<string, SchmConn>();
            SchmConn headComp = null;
            // Builds segment and connection maps for every child of the wire. The head is the
            // first segment with no glueiers on glue point 0 and at least one on glue point 1.
            foreach (var cId in wireSchmConn.ChildIds.Keys)
            {
                var segment = CircuitFindHelper.FindFigure(_design, cId, CircuitLayerCategory.Wire) as ILineSegment;
                wireSegments.Add(cId, segment);

                var segmentConn = _design.CDocument.SchematicConnMgr.Find<SchmConn>(cId);
                wireConnMap.Add(cId, segmentConn);

                //시작점 - 초기 한번만 실행
                if (headComp == null)
                {
                    if (segmentConn.GluePoints[0].Glueiers.Count == 0 && segmentConn.GluePoints[1].Glueiers.Count > 0)
                    {
                        headComp = segmentConn;
                    }
                }
            }

            //와이어본체 선이 하나일 때
            if (wireSegments.Count == 1)
            {
                var values = new List<ILineSegment>(wireSegments.Values);
                var statPoint = new[] {new PointD(values[0].X1, values[0].Y1), new PointD(values[0].X2, values[0].Y2)};
                return new List<PointD>() { statPoint[0], statPoint[1] };
            }

            // (1)선분 각각 존재하는 좌표 추출
            var points = new List<PointD>();
            // With no head found, an empty list is returned, and PointGroups then yields no
            // groups.
            if (headComp == null) return points;
            //연결성
            var lineConns = FindQueries.Path(wireConnMap, headComp, false);
            var lineN = lineConns.Count;
            var headSegment = wireSegments[headComp.Id];
            points.Add(new PointD(headSegment.X1, headSegment.Y1));
            points.Add(new PointD(headSegment.X2, headSegment.Y2));

            // Only X2 of each segment on the path is appended after the head's two points. This
            // relies on each path segment starting where the previous one ends.
            for (var n = 0; n < lineN; n++)
            {
                var lineConn = lineConns[n];
                var lineSegment = wireSegments[lineConn.Id];
                points.Add(new PointD(lineSegment.X2, lineSegment.Y2));
            }

            return points;
        }

        private List<EdgePoint> PointProperties(List<PointD> points)
        {
            //Data
            var pointN = points.Count;
            // Starts with the first vertex as a non-crossing point; points must not be empty
            // because points[0] is read.
            var properties = new List<EdgePoint>(){new EdgePoint(points[0], null, false)};
            var grid = _design.Sheet.GridStepX;

            //Extraction
            for (var n = 0; n < pointN - 1; n++)
            {
                var p1 = points[n];
                var p2 = points[n + 1];

                var currProps = new List<EdgePoint>();
                foreach (var edgeData in _edgeInfos)
                {
                    var edge = edgeData.Edge;
                    // Each wire piece is tested against every edge, and all crossings on that
                    // piece are gathered before ordering.
                    var pt = IntersectionAlgorithm.SegmentSegment(edge.X1, edge.Y1, edge.X2, edge.Y2, p1.X, p1.Y, p2.X, p2.Y);
                    if (!pt.IsEmpty)
                    {
                        // Crossings that land on an edge endpoint are only logged and are not
                        // recorded as crossings.
                        if(GeometryUtil.AreEqual(edge.X1, pt.X, 0.0001) && GeometryUtil.AreEqual(edge.Y1, pt.Y, 0.0001))
                            _design.App.AppendDbgTxt("Intersection point & edge vertex are equal at first");
                        else if (GeometryUtil.AreEqual(edge.X2, pt.X, 0.0001) && GeometryUtil.AreEqual(edge.Y2, pt.Y, 0.0001))
                            _design.App.AppendDbgTxt("Intersection point & edge vertex are equal at second");
                        else
                            currProps.Add(new EdgePoint(pt, edgeData, true));
                    }
                }
                //디바이스선과의 교점 정렬 - 순서가 중요하므로(P1 -> P2순)
                if (currProps.Count > 0)
                {
                    // Sorting along p1 to p2 keeps the crossings in wire order, which the section
                    // walk depends on.
                    currProps.Sort(new SegmentPointComparer(p1, p2));
                    foreach (var prop in currProps)
                    {
                        var ip = prop.Point;
                        var snapX = GeometryUtil.SnapToGrid(ip.X, grid);
                        var snapY = GeometryUtil.SnapToGrid(ip.Y, grid);
                        // Only crossings already on the grid within 0.0001 are kept, stored as
                        // their exact snapped point. With a grid of 10, (30.00005, 20) becomes
                        // (30, 20), while (30, 12.5) is dropped without a message.
                        if (GeometryUtil.AreEqual(snapX, ip.X, 0.0001) && GeometryUtil.AreEqual(snapY, ip.Y, 0.0001))
                        {
                            prop.Point = new PointD(snapX, snapY);
                            properties.Add(prop);
                        }
                    }
                }
                //추출된 좌표
                properties.Add(new EdgePoint(p2, null, false));
            }

            return properties;
        }
    }
}
