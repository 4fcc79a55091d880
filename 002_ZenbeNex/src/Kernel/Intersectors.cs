/*
 * Computes the crossing points of two drawing figures and appends them to a list the caller
 * supplies. Intersect reads each figure's PureGeomType, which is a single flag such as segment 1,
 * circle 2, arc 4, ellipse 8, Bezier 16 or polyline 32. It ORs the two flags into a key that picks
 * one handler from a lazily built static table, and it passes the lower-typed figure first so each
 * handler can cast its arguments in a fixed order. Handlers that touch a Bezier spline split it
 * into 4-point cubic pieces, and they can also record, per spline UniqueName, which piece and
 * curve parameter each crossing came from.
 */
using System;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using ZenbeNex.Util;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Intersect two entities.
    /// </summary>
    public static class Intersectors
    {
        /// <summary>
        /// Signature shared by every pair handler: f0 is always the figure with the smaller type
        /// flag, crossings are appended to ips, and paramInfos, when non-null, gathers Bezier
        /// parameter records keyed by spline UniqueName.
        /// </summary>
        private delegate void FuncIntersect(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos = null);
        /// <summary>
        /// Dispatch table keyed by the OR of two type flags; a pair of equal types maps to the flag
        /// itself, because x | x == x. It stays empty until the first Intersect call fills it.
        /// </summary>
        private static Dictionary<int, FuncIntersect> _intersectFuncs = new Dictionary<int, FuncIntersect>();

        /// <summary>
        /// Calc cross points between two figures.
        /// ONLY:
        ///   LineSegment, Polyline, ArcFigure, Ellipsefigure, CircleFigure, BezierSplineFigure
        ///   
        ///   Line-semgnet
        ///   Line-circle
        ///   Line-arc
        ///   Line-Ellipse
        ///   Line-BezierSpline
        ///   Line-Polyline
        ///  
        ///   Circle-Circle
        ///   Circle-Arc
        ///   Circle-Ellipse
        ///   Circle-BezierSpline
        ///   Circle-Polyline
        ///   
        ///   Arc-Arc
        ///   Arc-Ellipse
        ///   Arc-BezierSpline
        ///   Arc-Polyline
        ///   
        ///   Ellipse-Ellipse
        ///   Ellipse-BezierSpline
        ///   Ellipse-Polyline
        ///   
        ///   BezierSpline-BezierSpline
        ///   BezierSpline-Polyline
        /// </summary>
        public static void Intersect(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos = null)
        {
            // Fills the dispatch table on first use; later calls return at once because the table
            // is already non-empty.
            Init();
            
            int gt0 = f0.PureGeomType;
            int gt1 = f1.PureGeomType;

            // A type of 0 has no entry in the table, so such figures are skipped and ips is left
            // untouched.
            if (gt0 == 0 || gt1 == 0)
                return;

            IFigure f0_ = f0;
            IFigure f1_ = f1;

            // Handlers expect the lower flag first, so the figures are swapped when needed. For
            // example, an arc (4) with a segment (1) becomes f0_ = segment and f1_ = arc, and key
            // 5 selects SnA.
            if (gt0 > gt1)
            {
                f0_ = f1;
                f1_ = f0;
            }

            // The OR is order-independent, so the key is the same whatever order the caller passes
            // the figures in; with single-bit flags it also equals their sum for different types.
            int sum = gt0 | gt1;

            // A key with no handler is ignored silently. Results are only ever appended, so ips
            // keeps whatever the caller already had in it, and nothing here removes duplicate
            // points.
            if (_intersectFuncs.ContainsKey(sum))
            {
                FuncIntersect f = _intersectFuncs[sum];
                // The trace prints the types in the caller's original order, not the swapped order
                // handed to the handler.
                WriteLineWrapper.Println("Intersection gt0: {0}, gt1: {1}", gt0, gt1);
                f(f0_, f1_, ips, paramInfos);
                WriteLineWrapper.Println("End intersection");
            }
        }

        /// <summary>
        /// Registers one handler per unordered type pair: six self-pairs and fifteen mixed pairs.
        /// The key of each mixed pair is its two flags ORed together, for example 2 | 8 = 10 for
        /// circle-ellipse.
        /// </summary>
        private static void Init()
        {
            // A non-empty table means registration already happened; without this check a second
            // Add of the same key would throw.
            if (_intersectFuncs.Count > 0)
                return;

            _intersectFuncs.Add(1, SnS);    // Segment
            _intersectFuncs.Add(3, SnC);    // Segment-Circle
            _intersectFuncs.Add(5, SnA);    // Segment-Arc
            _intersectFuncs.Add(9, SnE);    // Segment-Ellipse
            _intersectFuncs.Add(17, SnB);   // Segment-Bezier
            _intersectFuncs.Add(33, SnP);   // Segment-Polyline
            
            _intersectFuncs.Add(2, CnC);    // Circle
            _intersectFuncs.Add(6, CnA);    // Circle-Arc
            _intersectFuncs.Add(10, CnE);   // Circle-Ellipse
            _intersectFuncs.Add(18, CnB);   // Circle-Bezier
            _intersectFuncs.Add(34, CnP);   // Circle-Polyline
            
            _intersectFuncs.Add(4, AnA);    // Arc
            _intersectFuncs.Add(12, AnE);   // Arc-Ellipse
            _intersectFuncs.Add(20, AnB);   // Arc-Bezier
            _intersectFuncs.Add(36, AnP);   // Arc-Polyline
            
            _intersectFuncs.Add(8, EnE);    // Ellipse
            _intersectFuncs.Add(24, EnB);   // Ellipse-Bezier
            _intersectFuncs.Add(40, EnP);   // Ellipse-Polyline
            
            _intersectFuncs.Add(16, BnB);   // Bezier
            _intersectFuncs.Add(48, BnP);   // Bezier-Polyline

            _intersectFuncs.Add(32, PnP);   // Polyline-Polyline
        }

        #region Line-Others
        /// <summary>
        /// Segment-segment: a single crossing at most. The algorithm signals "none" with an empty
        /// PointD, which is filtered out below.
        /// </summary>
        private static void SnS(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ILineSegment line0 = f0 as ILineSegment;
            ILineSegment line1 = f1 as ILineSegment;
            PointD ip = IntersectionAlgorithm.SegmentSegment(
                line0.X1, line0.Y1, line0.X2, line0.Y2,
                line1.X1, line1.Y1, line1.X2, line1.Y2);

            if (!ip.IsEmpty)
                ips.Add(ip);
        }

        /// <summary>
        /// Segment-circle: a segment can cross a circle at up to two points. Each result slot is
        /// appended only when the algorithm leaves it non-empty.
        /// </summary>
        private static void SnC(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;
            ICircle circle = f1 as ICircle;
            
            PointD ip1 = new PointD(0, 0);
            PointD ip2 = new PointD(0, 0);
            IntersectionAlgorithm.SegmentCircle(
                line.X1, line.Y1, line.X2, line.Y2,
                circle.CenterX, circle.CenterY, circle.Radius, ref ip1, ref ip2);

            // Tangent or one-sided hits fill at most one slot; the two checks are independent, so
            // either slot may be the one that is filled.
            if (!ip1.IsEmpty)
                ips.Add(ip1);

            if (!ip2.IsEmpty)
                ips.Add(ip2);
        }

        /// <summary>
        /// Segment-arc works like segment-circle, but the arc's start and end angles are also
        /// passed, so only crossings on the drawn part of the arc come back through the two out
        /// slots.
        /// </summary>
        private static void SnA(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;
            IArc arc = f1 as IArc;

            PointD ip1 = new PointD(0, 0);
            PointD ip2 = new PointD(0, 0);
            IntersectionAlgorithm.SegmentArc(
                line.X1, line.Y1, line.X2, line.Y2,
                arc.CenterX, arc.CenterY, arc.StartAngle, arc.EndAngle,
                arc.Radius, out ip1, out ip2);

            if (!ip1.IsEmpty)
                ips.Add(ip1);

            if (!ip2.IsEmpty)
                ips.Add(ip2);
        }

        /// <summary>
        /// Segment-ellipse: the algorithm returns a whole list, so every point is appended as is.
        /// </summary>
        private static void SnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;
            IEllipse ellipse = f1 as IEllipse;

            // Ellipse rotation is stored in degrees, while the algorithm takes radians; 90 degrees
            // becomes about 1.5708.
            double rotAngle = MathUtil.DegreeToRadian(ellipse.RotationAngle);

            List<PointD> tmp = IntersectionAlgorithm.SegmentEllipse(
                line.X1, line.Y1,
                line.X2, line.Y2,
                ellipse.CenterX, ellipse.CenterY,
                ellipse.Major, ellipse.Minor,
                rotAngle);

            ips.AddRange(tmp);
        }

        /// <summary>
        /// Segment-Bezier: the spline's points are read as consecutive independent groups of four
        /// (start, two controls, end). Each group is intersected with the segment as its own cubic.
        /// </summary>
        private static void SnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;

            BezierSplineFigure bf = f1 as BezierSplineFigure;
            // Integer division drops any leftover points. A spline with 10 points yields 2 cubics
            // from points 0-7, and points 8-9 are ignored.
            int curveCount = bf.NumOfPoints / 4;
            for (int i = 0; i < curveCount; i++)
            {
                for (int j = 0; j < 4; ++j)
                {
                    int idx = i * 4 + j;
                    double x = bf.GetPointX(idx);
                    double y = bf.GetPointY(idx);
                    // The four control points are staged in the shared static buffer
                    // GeomResource.LogicalBezierPoints. This overwrites whatever it held, and the
                    // values are read back right after.
                    GeomResource.LogicalBezierPoints[j].X = x;
                    GeomResource.LogicalBezierPoints[j].Y = y;
                }

                PointD p0 = GeomResource.LogicalBezierPoints[0];
                PointD p1 = GeomResource.LogicalBezierPoints[1];
                PointD p2 = GeomResource.LogicalBezierPoints[2];
                PointD p3 = GeomResource.LogicalBezierPoints[3];


                // 0.0001 is the tolerance handed to the Bezier solver. Each returned info carries
                // the crossing point and the curve parameter on this cubic.
                List<BezierLineIntersectionInfo> bips = IntersectionAlgorithm.SegmentBezier(line.X1, line.Y1, line.X2, line.Y2, p0, p1, p2, p3, 0.0001);
                foreach (BezierLineIntersectionInfo ip in bips)
                {
                    ips.Add(ip.CrossPoint);

                    // Parameter records are built only when the caller asks for them. Each one
                    // stores the cubic's index i, the parameter within that cubic and the crossing
                    // point, under the spline's UniqueName.
                    if (paramInfos != null)
                    {
                        // The per-spline list is created on the first crossing, so a spline that
                        // never crosses gets no entry at all.
                        if (!paramInfos.ContainsKey(bf.UniqueName))
                            paramInfos.Add(bf.UniqueName, new List<Object>());

                        paramInfos[bf.UniqueName].Add(new BezierSplineIntersectionInfo(i, ip.CurveParam, new PointD(ip.CrossPoint)));
                    }
                }
            }
        }

        /// <summary>
        /// Segment-polyline: the segment is tested against every edge between consecutive vertices,
        /// and then against the closing edge when the polyline is closed.
        /// </summary>
        private static void SnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;
            // SnapUtil.GetPoly supplies the vertex source for the second figure; its result is
            // used without a null check here.
            IPolyPoint polyline = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int i = 0, NumOfPoints = polyline.NumOfPoints, NumOfPoints_1 = NumOfPoints - 1;
            for (; i < NumOfPoints; ++i)
            {
                x0 = polyline.GetPointX(i); y0 = polyline.GetPointY(i);
                // This guard skips the last vertex, which has no successor, so an open polyline of
                // n vertices yields n - 1 edges. For example, 4 vertices give edges 0-1, 1-2 and
                // 2-3.
                if (!(i + 1 > NumOfPoints_1))
                {
                    x1 = polyline.GetPointX(i + 1); y1 = polyline.GetPointY(i + 1);
                    PointD ip = IntersectionAlgorithm.SegmentSegment(line.X1, line.Y1, line.X2, line.Y2, x0, y0, x1, y1);
                    if (!ip.IsEmpty)
                        ips.Add(ip);
                }
            }

            // A closed polyline adds one more edge, passed from vertex 0 to the last vertex.
            if (polyline.IsClosed)
            {
                x0 = polyline.GetPointX(0); y0 = polyline.GetPointY(0); x1 = polyline.GetPointX(NumOfPoints_1); y1 = polyline.GetPointY(NumOfPoints_1);
                PointD ip = IntersectionAlgorithm.SegmentSegment(line.X1, line.Y1, line.X2, line.Y2, x0, y0, x1, y1);
                if (!ip.IsEmpty)
                    ips.Add(ip);
            }
        }
        #endregion

        #region Circle-Others
        /// <summary>
        /// Circle-circle delegates entirely to the algorithm, which returns 0, 1 or 2 points
        /// depending on how the circles lie.
        /// </summary>
        private static void CnC(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ICircle c0 = f0 as ICircle;
            ICircle c1 = f1 as ICircle;

            List<PointD> tmp = IntersectionAlgorithm.CircleCircle(
                c0.CenterX, c0.CenterY, c0.Radius,
                c1.CenterX, c1.CenterY, c1.Radius);

            ips.AddRange(tmp);
        }

        /// <summary>
        /// Circle-arc passes the arc's angles straight to the algorithm, so the filtering to the
        /// drawn span happens there rather than here.
        /// </summary>
        private static void CnA(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ICircle c0 = f0 as ICircle;
            IArc arc = f1 as IArc;

            List<PointD> tmp = IntersectionAlgorithm.CircleArc(
                c0.CenterX, c0.CenterY, c0.Radius,
                arc.CenterX, arc.CenterY, arc.Radius, arc.StartAngle, arc.EndAngle);

            ips.AddRange(tmp);
        }

        /// <summary>
        /// Circle-ellipse treats the circle as an ellipse with both axes equal to its radius and
        /// rotation 0, and reuses the general ellipse-ellipse solver.
        /// </summary>
        private static void CnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ICircle c0 = f0 as ICircle;
            IEllipse ellipse = f1 as IEllipse;

            List<PointD> tmp = IntersectionAlgorithm.EllipseEllipse(
                c0.CenterX, c0.CenterY, c0.Radius, c0.Radius, 0,
                ellipse.CenterX, ellipse.CenterY, ellipse.Major, ellipse.Minor, MathUtil.DegreeToRadian(ellipse.RotationAngle));

            ips.AddRange(tmp);
        }

        /// <summary>
        /// Circle-Bezier walks the spline's 4-point cubics the same way SnB does, staging each one
        /// in the shared buffer.
        /// </summary>
        private static void CnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ICircle circle = f0 as ICircle;

            BezierSplineFigure bf = f1 as BezierSplineFigure;
            int curveCount = bf.NumOfPoints / 4;
            for (int i = 0; i < curveCount; i++)
            {
                for (int j = 0; j < 4; ++j)
                {
                    int idx = i * 4 + j;
                    double x = bf.GetPointX(idx);
                    double y = bf.GetPointY(idx);
                    GeomResource.LogicalBezierPoints[j].X = x;
                    GeomResource.LogicalBezierPoints[j].Y = y;
                }

                // The whole shared buffer is passed as the four control points of the current
                // cubic, so it must be fully refilled before this call.
                List<BezierIntersectionInfo> bips = IntersectionAlgorithm.CircleBezier(
                    circle.CenterX, circle.CenterY, circle.Radius, GeomResource.LogicalBezierPoints);

                foreach (BezierIntersectionInfo ip in bips)
                {
                    ips.Add(ip.CrossPoint);

                    if (paramInfos != null)
                    {
                        if (!paramInfos.ContainsKey(bf.UniqueName))
                            paramInfos.Add(bf.UniqueName, new List<Object>());

                        paramInfos[bf.UniqueName].Add(new BezierSplineIntersectionInfo(i, ip.CurveParam, new PointD(ip.CrossPoint)));
                    }
                }
            }
        }

        /// <summary>
        /// Circle-polyline runs the segment-circle test on each edge, so every edge can add up to
        /// two points.
        /// </summary>
        private static void CnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            ICircle circle = f0 as ICircle;
            IPolyPoint polyline = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int i = 0, NumOfPoints = polyline.NumOfPoints, NumOfPoints_1 = NumOfPoints - 1;
            for (; i < NumOfPoints; ++i)
            {
                x0 = polyline.GetPointX(i); y0 = polyline.GetPointY(i);
                // The last vertex has no successor and is skipped; the closing edge is handled
                // after the loop.
                if (!(i + 1 > NumOfPoints_1))
                {
                    x1 = polyline.GetPointX(i + 1); y1 = polyline.GetPointY(i + 1);
                    PointD ip0 = new PointD(0, 0), ip1 = new PointD(0, 0);
                    IntersectionAlgorithm.SegmentCircle(x0, y0, x1, y1, circle.CenterX, circle.CenterY, circle.Radius, ref ip0, ref ip1);

                    if (!ip0.IsEmpty)
                        ips.Add(ip0);

                    if (!ip1.IsEmpty)
                        ips.Add(ip1);
                }
            }

            // The closing edge from vertex 0 to the last vertex is tested only for closed
            // polylines.
            if (polyline.IsClosed)
            {
                x0 = polyline.GetPointX(0); y0 = polyline.GetPointY(0); x1 = polyline.GetPointX(NumOfPoints_1); y1 = polyline.GetPointY(NumOfPoints_1);
                PointD ip0 = new PointD(0, 0), ip1 = new PointD(0, 0);
                IntersectionAlgorithm.SegmentCircle(x0, y0, x1, y1, circle.CenterX, circle.CenterY, circle.Radius, ref ip0, ref ip1);

                if (!ip0.IsEmpty)
                    ips.Add(ip0);

                if (!ip1.IsEmpty)
                    ips.Add(ip1);
            }
        }

        #endregion

        #region Arc-Others
        /// <summary>
        /// Arc-arc passes both arc objects whole to the algorithm, which reads their geometry
        /// itself.
        /// </summary>
        private static void AnA(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            IArc arc0 = f0 as IArc;
            IArc arc1 = f1 as IArc;

            List<PointD> tmp = IntersectionAlgorithm.ArcArc(arc0, arc1);
            ips.AddRange(tmp);
        }

        /// <summary>
        /// Arc-ellipse first intersects the arc's full circle with the ellipse, then keeps only the
        /// points that fall inside the arc's angular span.
        /// </summary>
        private static void AnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            IArc arc = f0 as IArc;
            IEllipse ellipse = f1 as IEllipse;

            //IArc => Ellipse
            double r = arc.Radius;
            // The arc's circle is rebuilt as an Ellipse2D centred on the arc, with unit-direction
            // axes scaled by r, (r,0) and (0,r), and both semi-axis lengths set to r.
            Ellipse2D ell = new Ellipse2D(
                new Vector2D(arc.CenterX, arc.CenterY),
                    new Vector2D[] { new Vector2D(r, 0), new Vector2D(0, r) },
                    new double[] { r, r });
            ell.RotationAngle = 0;

            // This returns crossings over the whole circle, including any on the undrawn part of
            // the arc.
            List<PointD> tmp = IntersectionAlgorithm.EllipseEllipse(ell, ellipse);

            // IsPointOnArc keeps only crossings between the arc's start and end angles. For
            // example, an arc from 0 to 90 degrees keeps a hit at 45 degrees and drops one at 180.
            foreach (PointD ip in tmp)
            {
                if (GeometryUtil.IsPointOnArc(ip, arc.CenterX, arc.CenterY, r, arc.StartAngle, arc.EndAngle))
                    ips.Add(ip);
            }
        }

        /// <summary>
        /// Arc-Bezier reuses the circle-Bezier solver on the arc's full circle, then filters each
        /// hit by the arc's angles.
        /// </summary>
        private static void AnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            IArc arc = f0 as IArc;

            BezierSplineFigure bf = f1 as BezierSplineFigure;
            int curveCount = bf.NumOfPoints / 4;
            for (int i = 0; i < curveCount; i++)
            {
                for (int j = 0; j < 4; ++j)
                {
                    int idx = i * 4 + j;
                    double x = bf.GetPointX(idx);
                    double y = bf.GetPointY(idx);
                    GeomResource.LogicalBezierPoints[j].X = x;
                    GeomResource.LogicalBezierPoints[j].Y = y;
                }

                // Crossings are computed for the complete circle of radius arc.Radius; the arc's
                // angles are applied only afterwards.
                List<BezierIntersectionInfo> bips = IntersectionAlgorithm.CircleBezier(
                    arc.CenterX, arc.CenterY, arc.Radius, GeomResource.LogicalBezierPoints);

                foreach (BezierIntersectionInfo ip in bips)
                {
                    // Hits outside the arc's span are dropped before both the point list and the
                    // parameter records, so the two stay in step.
                    if (!GeometryUtil.IsPointOnArc(ip.CrossPoint, arc.CenterX, arc.CenterY, arc.Radius, arc.StartAngle, arc.EndAngle))
                        continue;

                    ips.Add(ip.CrossPoint);
                    if (paramInfos != null)
                    {
                        if (!paramInfos.ContainsKey(bf.UniqueName))
                            paramInfos.Add(bf.UniqueName, new List<Object>());

                        paramInfos[bf.UniqueName].Add(new BezierSplineIntersectionInfo(i, ip.CurveParam, new PointD(ip.CrossPoint)));
                    }
                }
            }
        }

        /// <summary>
        /// Arc-polyline runs the arc-object overload of SegmentArc on each edge, and on the closing
        /// edge when the polyline is closed.
        /// </summary>
        private static void AnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            IArc arc = f0 as IArc;
            IPolyPoint polyline = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int i = 0, NumOfPoints = polyline.NumOfPoints, NumOfPoints_1 = NumOfPoints - 1;
            for (; i < NumOfPoints; ++i)
            {
                x0 = polyline.GetPointX(i); y0 = polyline.GetPointY(i);
                if (!(i + 1 > NumOfPoints_1))
                {
                    x1 = polyline.GetPointX(i + 1); y1 = polyline.GetPointY(i + 1);
                    PointD ip0 = new PointD(0, 0), ip1 = new PointD(0, 0);
                    // Both out slots are always assigned by the call; each is appended only when
                    // it is non-empty.
                    IntersectionAlgorithm.SegmentArc(x0, y0, x1, y1, arc, out ip0, out ip1);

                    if (!ip0.IsEmpty)
                        ips.Add(ip0);

                    if (!ip1.IsEmpty)
                        ips.Add(ip1);
                }
            }

            // The closing edge is tested only for closed polylines, from vertex 0 to the last
            // vertex.
            if (polyline.IsClosed)
            {
                x0 = polyline.GetPointX(0); y0 = polyline.GetPointY(0); x1 = polyline.GetPointX(NumOfPoints_1); y1 = polyline.GetPointY(NumOfPoints_1);
                PointD ip0 = new PointD(0, 0), ip1 = new PointD(0, 0);
                IntersectionAlgorithm.SegmentArc(x0, y0, x1, y1, arc, out ip0, out ip1);

                if (!ip0.IsEmpty)
                    ips.Add(ip0);

                if (!ip1.IsEmpty)
                    ips.Add(ip1);
            }
        }
        #endregion

        #region Ellipse-Others
        /// <summary>
        /// Ellipse-ellipse passes both ellipse objects to the solver and appends every point it
        /// returns.
        /// </summary>
        private static void EnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            IEllipse e0 = f0 as IEllipse;
            IEllipse e1 = f1 as IEllipse;

            List<PointD> tmp = IntersectionAlgorithm.EllipseEllipse(e0, e1);
            ips.AddRange(tmp);
        }

        /// <summary>
        /// Ellipse-Bezier walks the spline's 4-point cubics through the shared buffer and
        /// intersects each one with the ellipse object.
        /// </summary>
        private static void EnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            IEllipse ellipse = f0 as IEllipse;

            BezierSplineFigure bf = f1 as BezierSplineFigure;
            int curveCount = bf.NumOfPoints / 4;
            for (int i = 0; i < curveCount; i++)
            {
                for (int j = 0; j < 4; ++j)
                {
                    int idx = i * 4 + j;
                    double x = bf.GetPointX(idx);
                    double y = bf.GetPointY(idx);
                    GeomResource.LogicalBezierPoints[j].X = x;
                    GeomResource.LogicalBezierPoints[j].Y = y;
                }

                // The ellipse object is passed whole, so here the solver reads the ellipse's
                // rotation itself, unlike SnE and CnE, which convert it from degrees first.
                List<BezierIntersectionInfo> bips = IntersectionAlgorithm.EllipseBezier(ellipse, GeomResource.LogicalBezierPoints);
                foreach (BezierIntersectionInfo ip in bips)
                {
                    ips.Add(ip.CrossPoint);

                    if (paramInfos != null)
                    {
                        if (!paramInfos.ContainsKey(bf.UniqueName))
                            paramInfos.Add(bf.UniqueName, new List<Object>());

                        paramInfos[bf.UniqueName].Add(new BezierSplineIntersectionInfo(i, ip.CurveParam, new PointD(ip.CrossPoint)));
                    }
                }
            }
        }

        /// <summary>
        /// Ellipse-polyline appends the full result list of the segment-ellipse test for each edge.
        /// </summary>
        private static void EnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            IEllipse ellipse = f0 as IEllipse;
            IPolyPoint polyline = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int i = 0, NumOfPoints = polyline.NumOfPoints, NumOfPoints_1 = NumOfPoints - 1;
            for (; i < NumOfPoints; ++i)
            {
                x0 = polyline.GetPointX(i); y0 = polyline.GetPointY(i);
                if (!(i + 1 > NumOfPoints_1))
                {
                    x1 = polyline.GetPointX(i + 1); y1 = polyline.GetPointY(i + 1);
                    // Each edge can return several points, and they are appended with no
                    // de-duplication at shared vertices.
                    List<PointD> tmp = IntersectionAlgorithm.SegmentEllipse(x0, y0, x1, y1, ellipse);
                    ips.AddRange(tmp);
                }
            }

            // The closed case adds the edge between the last vertex and vertex 0.
            if (polyline.IsClosed)
            {
                x0 = polyline.GetPointX(0); y0 = polyline.GetPointY(0); x1 = polyline.GetPointX(NumOfPoints_1); y1 = polyline.GetPointY(NumOfPoints_1);
                List<PointD> tmp = IntersectionAlgorithm.SegmentEllipse(x0, y0, x1, y1, ellipse);
                ips.AddRange(tmp);
            }
        }
        
        #endregion

        #region Beier-other
        
        /// <summary>
        /// Bezier-Bezier tests every cubic of the first spline against every cubic of the second.
        /// Two splines with 3 and 5 cubics make 15 solver calls.
        /// </summary>
        private static void BnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            BezierSplineFigure bf0 = f0 as BezierSplineFigure;
            BezierSplineFigure bf1 = f1 as BezierSplineFigure;
            // Each count is the number of whole 4-point groups; leftover points beyond a multiple
            // of four are not used.
            int curveCountP = bf0.NumOfPoints / 4, curveCountQ = bf1.NumOfPoints / 4;

            // Private 4-point buffers are used here instead of the shared GeomResource buffer,
            // because two cubics must be held at the same time.
            PointD[] p = new PointD[] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) },
                     q = new PointD[] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };

            for (int i = 0; i < curveCountP; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    int idx = i * 4 + j;
                    p[j].X = bf0.GetPointX(idx); p[j].Y = bf0.GetPointY(idx);
                }

                // The q buffer is reloaded for each inner cubic, while p keeps the current outer
                // cubic throughout the inner loop.
                for (int k = 0; k < curveCountQ; k++)
                {
                    for (int m = 0; m < 4; ++m)
                    {
                        int idx = k * 4 + m;
                        q[m].X = bf1.GetPointX(idx); q[m].Y = bf1.GetPointY(idx);
                    }

                    // The result holds each crossing with its parameter on p (ParamP) and on q
                    // (ParamQ), found to a tolerance of 0.0001.
                    List<BezierBezierIntersectInfo> list = IntersectionAlgorithm.Bezier3Bezier3(p, q, 0.0001);

                    // A null result means no crossings for this pair, and the loop moves to the
                    // next one.
                    if (list == null)
                        continue;

                    foreach (var v in list)
                    {
                        ips.Add(v.CrossPoint);
                        // Each crossing is recorded for both splines, with each spline's own cubic
                        // index (i for the first, k for the second) and its own parameter.
                        if (paramInfos != null)
                        {
                            if (!paramInfos.ContainsKey(bf0.UniqueName))
                                paramInfos.Add(bf0.UniqueName, new List<Object>());

                            if (!paramInfos.ContainsKey(bf1.UniqueName))
                                paramInfos.Add(bf1.UniqueName, new List<Object>());

                            // If both figures share one UniqueName, both records land in the same
                            // list.
                            paramInfos[bf0.UniqueName].Add(new BezierSplineIntersectionInfo(i, v.ParamP, new PointD(v.CrossPoint)));
                            paramInfos[bf1.UniqueName].Add(new BezierSplineIntersectionInfo(k, v.ParamQ, new PointD(v.CrossPoint)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bezier-polyline tests each cubic of the spline against every polyline edge, and records
        /// parameters only for the spline side.
        /// </summary>
        private static void BnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            BezierSplineFigure bf0 = f0 as BezierSplineFigure;
            IPolyPoint polyline = SnapUtil.GetPoly(f1, 0);
            int curveCountP = bf0.NumOfPoints / 4;
            PointD[] p = new PointD[] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };
            // These vertex counts are read once and reused for every cubic, so the edge list is
            // walked again for each cubic.
            int numpoly = polyline.NumOfPoints, numpoly_1 = numpoly - 1;
            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            for (int i = 0; i < curveCountP; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    int idx = i * 4 + j;
                    p[j].X = bf0.GetPointX(idx); p[j].Y = bf0.GetPointY(idx);
                }

                // Unlike SnP, the closing edge is handled inside the loop: at the last vertex, k +
                // 1 has no successor, so the edge is formed only when the polyline is closed.
                for (int k = 0; k < numpoly; ++k)
                {
                    x0 = polyline.GetPointX(k); y0 = polyline.GetPointY(k);
                    bool isCalc = false;
                    ///// The last point.
                    if (!(k + 1 > numpoly_1))
                    {
                        isCalc = true;
                        x1 = polyline.GetPointX(k + 1); y1 = polyline.GetPointY(k + 1);
                    }

                    // For a closed polyline the last vertex joins back to vertex 0, so 4 closed
                    // vertices give 4 edges, with the last one running 3-0.
                    if (k == numpoly_1 && polyline.IsClosed)
                    {
                        isCalc = true;
                        x1 = polyline.GetPointX(0); y1 = polyline.GetPointY(0);
                    }

                    // On an open polyline's last vertex no edge is formed, and the solver is not
                    // called.
                    if (isCalc)
                    {
                        // p[0] to p[3] are the current cubic's start, two controls and end, and
                        // the tolerance matches the other Bezier solvers here.
                        List<BezierLineIntersectionInfo> list = IntersectionAlgorithm.SegmentBezier(x0, y0, x1, y1, p[0], p[1], p[2], p[3], 0.0001);
                        foreach (var v in list)
                        {
                            ips.Add(v.CrossPoint);
                            if (paramInfos != null)
                            {
                                if (!paramInfos.ContainsKey(bf0.UniqueName))
                                    paramInfos.Add(bf0.UniqueName, new List<Object>());

                                paramInfos[bf0.UniqueName].Add(new BezierSplineIntersectionInfo(i, v.CurveParam, new PointD(v.CrossPoint)));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Polyline-Others
        /// <summary>
        /// Polyline-polyline tests every edge of the first polyline against every edge of the
        /// second with the segment-segment test, adding one point at most per edge pair.
        /// </summary>
        private static void PnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<Object>> paramInfos)
        {
            // The second argument differs between the two calls (0 and 1), and these are the only
            // GetPoly results in the file that are checked for null.
            IPolyPoint p0 = SnapUtil.GetPoly(f0, 0);
            IPolyPoint p1 = SnapUtil.GetPoly(f1, 1);

            // If either vertex source is missing, nothing is added.
            if (p0 == null || p1 == null)
                return;

            int p0c = p0.NumOfPoints;
            int p1c = p1.NumOfPoints;
            int p0c_1 = p0c - 1;
            int p1c_1 = p1c - 1;
            double x0 = 0, y0 = 0, x1 = 0, y1 = 0, x2 = 0, y2 = 0, x3 = 0, y3 = 0;
            // The outer edge ending at vertex i + 1, or at 0 when the polyline is closed, is fixed
            // before all inner edges are scanned.
            for (int i = 0; i < p0c; ++i)
            {
                x0 = p0.GetPointX(i); y0 = p0.GetPointY(i);
                bool isCalc = false;
                if (!(i + 1 > p0c_1))
                {
                    isCalc = true;
                    x1 = p0.GetPointX(i + 1); y1 = p0.GetPointY(i + 1);
                }

                // The closing edge last-to-0 exists only for a closed first polyline.
                if (i == p0c_1 && p0.IsClosed)
                {
                    isCalc = true;
                    x1 = p0.GetPointX(0); y1 = p0.GetPointY(0);
                }

                // isCalc is false only at the last vertex of an open polyline, which is the final
                // iteration anyway, so breaking here ends the outer loop with no edge skipped.
                if (!isCalc)
                    break;

                // Every edge of the second polyline is formed with the same rules, using x2, y2 to
                // x3, y3 as its endpoints.
                for (int j = 0; j < p1c; ++j)
                {
                    x2 = p1.GetPointX(j); y2 = p1.GetPointY(j);
                    bool isCalc2 = false;
                    if (!(j + 1 > p1c_1))
                    {
                        isCalc2 = true;
                        x3 = p1.GetPointX(j + 1); y3 = p1.GetPointY(j + 1);
                    }

                    // The closing edge of the second polyline joins its last vertex back to vertex
                    // 0.
                    if (j == p1c_1 && p1.IsClosed)
                    {
                        isCalc2 = true;
                        x3 = p1.GetPointX(0); y3 = p1.GetPointY(0);
                    }

                    // Open second polylines skip their last vertex here with no edge, and the
                    // inner loop then ends on its own.
                    if (isCalc2)
                    {
                        // One crossing at most per edge pair; an empty result means the edges do
                        // not meet.
                        PointD v = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, x2, y2, x3, y3);

                        if (!v.IsEmpty)
                        {
                            ips.Add(v);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
