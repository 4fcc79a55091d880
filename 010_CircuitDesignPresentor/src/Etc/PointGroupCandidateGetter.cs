/*
 * For each listed wire, finds the parts of its path before its first and after its last crossing
 * with the given edges. Points turns a wire into its ordered vertices, and PointProperties inserts
 * the kept crossings of each segment with the edges. PointGroups splits that list at crossings and
 * checks that each span between two crossings stays inside _box. BetweenPinContainer collects the
 * groups by wire id and leaves out wires that give none.
 */
using CircuitDesignPackage.Data;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using CircuitDesignPresentor.Helper;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using LocalizationPackage;

namespace CircuitDesignPresentor.Etc
{
    public class PointGroupCandidateGetter
    {
        private readonly ICircuitDesign _design;
        private readonly List<string> _wireSchmIds;
        private readonly List<EdgeInfo> _edgeInfos;
        /// <summary>
        /// Each span between two crossings must hold the midpoint of every one of its sub-segments
        /// inside this box.
        /// </summary>
        private readonly IRectangle2D _box;
        public PointGroupCandidateGetter(ICircuitDesign design, List<string> wireSchmIds
            , List<EdgeInfo> edgeInfos, IRectangle2D box)
        {
            _design = design;
            _wireSchmIds = wireSchmIds;
            _edgeInfos = edgeInfos;
            _box = box;
        }

        public Dictionary<string, List<PointGroup>> BetweenPinContainer()
        {
            var wires = new Dictionary<string, List<PointGroup>>();

            foreach (string wireSchmId in _wireSchmIds)
            {
                var groups = PointGroups(wireSchmId);
                // A wire with no points, no kept crossing, or a failed check yields an empty list
                // and gets no entry.
                if (groups.Count > 0) wires.Add(wireSchmId, groups);
            }

            return wires;
        }

        private List<PointGroup> PointGroups(string wireSchmId)
        {
            var ps = Points(wireSchmId);
            if (ps.Count == 0) return new List<PointGroup>();
            var eps = PointProperties(ps);
            var groups = new List<PointGroup>();
            var betweenPtGroups = new List<PointGroup>();

            // PointProperties adds one entry per kept crossing to the vertices, so equal counts
            // mean no crossing survived and nothing is grouped.
            int psCnt = ps.Count;
            int epsCnt = eps.Count;
            if(psCnt == epsCnt)
            {
                _design.App.AppendDbgTxt(MenuStrings.없음);
                return groups;
            }

            // eps starts and ends with a plain vertex, so the walk yields exactly two groups:
            // index 0 to the first crossing, and the last crossing to lastIdx; spans between
            // crossings are only checked. Example: [V0, X1, V1, X2, V2] gives spans 0..1 (group),
            // 1..3 (checked), 3..4 (group), then sIdx 4 finds no end and the loop breaks.
            int lastIdx = epsCnt - 1;
            int sIdx = 0;

            while (true)
            {
                var startPt = eps[sIdx];
                EdgePoint endPt = null;
                int eIdx = -1;

                for (int i = sIdx + 1; i < epsCnt; i++)
                {
                    var ep = eps[i];

                    // Stops at the next crossing, or at the last entry even though that is a plain
                    // vertex.
                    if (i == lastIdx || ep.Intersect)
                    {
                        endPt = ep;
                        eIdx = i;
                        break;
                    }
                }

                if (eIdx < 0)
                    break;

                bool pinCase = startPt.Intersect && endPt.Intersect;

                if (pinCase)
                {
                    for (int i = sIdx; i < eIdx; i++)
                    {
                        var p1 = eps[i];
                        var p2 = eps[i + 1];

                        // 속이 빈 PIN Glue
                        double mx = p1.Point.X + ((p2.Point.X - p1.Point.X) * 0.5);
                        double my = p1.Point.Y + ((p2.Point.Y - p1.Point.Y) * 0.5);
                        // A midpoint outside _box fails the whole wire, returning the still empty
                        // groups list.
                        if (!_box.Contains(mx, my))
                        {
                            _design.App.AppendDbgTxt(MenuStrings.포인트후보와겹치는_부분이_존재);
                            return groups;
                        }
                    }
                }
                else
                {
                    var betweenPtGroup = new PointGroup();

                    for (int i = sIdx; i <= eIdx; i++)
                    {
                        var ep = eps[i];
                        betweenPtGroup.PointProperties.Add(ep);
                    }

                    betweenPtGroups.Add(betweenPtGroup);
                }

                // The end becomes the next start, so neighbouring spans share their crossing
                // point.
                sIdx = eIdx;
            } // while

            int bpgsCnt = betweenPtGroups.Count;

            // With only the first and last runs as groups, this compares the first crossing with
            // the last; a wire with a single crossing has them equal and is rejected. Example:
            // [V0, X1, V2] gives groups [V0, X1] and [X1, V2], which meet at X1.
            for (int i = 0; i < bpgsCnt - 1; i++)
            {
                var group1 = betweenPtGroups[i];
                var group2 = betweenPtGroups[i + 1];

                var group1Cnt = group1.PointProperties.Count;

                var endPt = group1.PointProperties[group1Cnt - 1].Point;
                var startPt = group2.PointProperties[0].Point;

                if(endPt.X.AreEqual(startPt.X) && endPt.Y.AreEqual(startPt.Y))
                {
                    _design.App.AppendDbgTxt(MenuStrings.그룹간_포인트_겹침_1);
                    return groups;
                }

                // group2.PointProperties는 검사하지 않아도 됨... 중복 걸러졌음..
            }

            return betweenPtGroups;
        }

        private List<PointD> Points(string wireSchmId)
        {
            var ws = _design.CDocument.SchematicConnMgr.Find<SchmConn>(wireSchmId);
            var ssFigs = new Dictionary<string, ILineSegment>();
            var ssSchms = new Dictionary<string, SchmConn>();
            SchmConn sp = null; // start pin

            foreach (var segSchmId in ws.ChildIds.Keys)
            {
                var seg = CircuitFindHelper.FindFigure(_design, segSchmId, CircuitLayerCategory.CircuitWires) as ILineSegment;
                ssFigs.Add(segSchmId, seg);

                var schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(segSchmId);
                ssSchms.Add(segSchmId, schm);

                // The start segment is the first child, in ChildIds order, whose glue point 0 has
                // nothing glued and whose glue point 1 has something glued.
                if(sp is null)
                {
                    if(schm.GluePoints[0].Glueiers.Count == 0 && schm.GluePoints[1].Glueiers.Count > 0)
                    {
                        sp = schm;
                    }
                }
            }

            // A one-segment wire needs no start search: its two endpoints are returned as stored.
            if(ssFigs.Count == 1)
            {
                var segs = new List<ILineSegment>(ssFigs.Values);
                return new List<PointD> { new PointD(segs[0].X1, segs[0].Y1), new PointD(segs[0].X2, segs[0].Y2) };
            }

            var points = new List<PointD>();
            // Without a start segment a multi-segment wire gives no points, and PointGroups
            // returns empty for it.
            if (sp is null) return points;

            // After the start segment's two endpoints, each segment on the path from it adds its
            // second endpoint, so the list follows the wire from its start.
            var path = FindQueries.Path(ssSchms, sp, false);
            int end = path.Count;
            var startSeg = ssFigs[sp.Id];

            points.Add(new PointD(startSeg.X1, startSeg.Y1));
            points.Add(new PointD(startSeg.X2, startSeg.Y2));

            for (int j = 0; j < end; j++)
            {
                var schm = path[j];
                var fig = ssFigs[schm.Id];
                points.Add(new PointD(fig.X2, fig.Y2));
            }

            return points;
        }

        private List<EdgePoint> PointProperties(List<PointD> points)
        {
            int pc = points.Count;
            // The first vertex opens the list as a plain point with no EdgeInfo; points is not
            // empty here because PointGroups returns before calling with an empty list.
            var eps = new List<EdgePoint> { new EdgePoint(points[0], null, false) };

            double gridX = _design.Sheet.GridStepX;

            for (int i = 0; i < pc - 1; i++)
            {
                var start = points[i];
                var end = points[i + 1];
                var tEps = new List<EdgePoint>();

                foreach (EdgeInfo info in _edgeInfos)
                {
                    var edge = info.Edge;
                    var intPt = IntersectionAlgorithm.SegmentSegment(edge.X1, edge.Y1, edge.X2, edge.Y2
                        , start.X, start.Y, end.X, end.Y);

                    // Crossings that fall on an edge's own endpoint are only logged and dropped;
                    // all others become crossing entries tied to their EdgeInfo.
                    if (!intPt.IsEmpty)
                    {
                        if(edge.X1.AreEqual(intPt.X) && edge.Y1.AreEqual(intPt.Y))
                        {
                            _design.App.AppendDbgTxt("Intersection point & edge vertex are equal at first");
                        }
                        else if(edge.X2.AreEqual(intPt.X) && edge.Y2.AreEqual(intPt.Y))
                        {
                            _design.App.AppendDbgTxt("Intersection point & edge vertex are equal at second");
                        }
                        else
                            tEps.Add(new EdgePoint(intPt, info, true));
                    }
                } // foreach
                
                if(tEps.Count > 0)
                {
                    // Sorting by position from start to end keeps the crossings in wire order
                    // between the two vertices.
                    tEps.Sort(new SegmentPointComparer(start, end));

                    foreach (EdgePoint ep in tEps)
                    {
                        var p = ep.Point;
                        // A crossing is kept only if both coordinates already lie on the grid
                        // within AreEqual tolerance; the snapped value then replaces the computed
                        // one. Both axes use GridStepX.
                        var snapX = p.X.SnapToGrid(gridX);
                        var snapY = p.Y.SnapToGrid(gridX);

                        if (snapX.AreEqual(p.X) && snapY.AreEqual(p.Y))
                        {
                            ep.Point = new PointD(snapX, snapY);
                            eps.Add(ep);
                        }
                    }
                }

                // Closing each segment with its end vertex keeps vertices and crossings
                // interleaved in path order.
                eps.Add(new EdgePoint(end, null, false));
            } // for pc

            return eps;
        }
    }
}
