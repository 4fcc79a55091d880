/*
 * Computes the intersection points of two figures (segments, circles, arcs, ellipses, Bezier
 * splines and poly figures) by sending each unordered pair of figure kinds to its own handler.
 * Intersect fills a static table on first use, keyed by the bitwise OR of the two PureGeomType
 * codes. It then orders the pair so the figure with the lower code comes first and calls the
 * matching handler. Each handler casts its figures and splits splines into four-point pieces and
 * polys into segments. It passes the math to IntersectionAlgorithm and appends the results to the
 * caller's list, so earlier contents are kept. Only the spline handlers also fill paramInfos,
 * keyed by the spline's UniqueName.
 */
namespace ZenbeNex.Kernel
{
    using System.Collections.Generic;

    using Lemonade.Mathmatics;
    using ZenbeNex.Util;

    public static class Intersectors
    {
        #region Internal variables

        /// <summary>
        /// Common handler signature. f0 is the figure with the lower or equal type code, because
        /// Intersect swaps the pair before the call. paramInfos may be null, and then handlers skip
        /// recording curve parameters.
        /// </summary>
        private delegate void FuncIntersect(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos = null);

        /// <summary>
        /// Static dispatch table shared by all calls. It is empty until the first Intersect call,
        /// when Init fills it.
        /// </summary>
        private static Dictionary<int, FuncIntersect> _intersectFuncs = new Dictionary<int, FuncIntersect>();

        #endregion

        #region External interface

        /// <summary>
        /// Calculate the intersection points of two figures.
        /// </summary>
        /// <param name="f0">figure 0</param>
        /// <param name="f1">figure 1</param>
        /// <param name="ips">intersection points</param>
        /// <param name="paramInfos">the param infos of BezierSpline intersections</param>
        public static void Intersect(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos = null)
        {
            // Init is idempotent, so calling it on every entry costs only a Count check once the
            // table is filled.
            Init();

            int gt0 = f0.PureGeomType;
            int gt1 = f1.PureGeomType;
            // A code of zero on either side has no handler, so nothing is appended to ips.
            if (gt0 == 0 || gt1 == 0)
                return;

            IFigure ff0 = f0, ff1 = f1;
            // The handlers cast f0 to the lower-coded kind. Example: a circle (2) and a segment
            // (1) arrive as gt0=2, gt1=1, so they are swapped and SnC gets the segment as f0.
            if (gt0 > gt1)
            {
                ff0 = f1;
                ff1 = f0;
            }

            // OR is symmetric, so the key does not depend on the order. Two figures of the same
            // kind give their own code back (1|1 = 1), and a mixed pair gives the sum of two
            // distinct bits (1|2 = 3).
            int code = gt0 | gt1;
            // A pair with no entry is silently ignored, and ips is left unchanged.
            if (_intersectFuncs.ContainsKey(code))
            {
                FuncIntersect fi = _intersectFuncs[code];

                // The logged codes are the caller's original order, not the swapped order.
                WriteLineWrapper.Println("Intersection gt0: {0}, gt1: {1}", gt0, gt1);
                fi(ff0, ff1, ips, paramInfos);
                WriteLineWrapper.Println("End intersection");
            }
        }

        #endregion

        #region  Internal functions

        /// <summary>
        /// Fills the table on the first call. Because of the Count guard, later calls return at
        /// once. Dictionary.Add would throw on a repeated key, so the guard is what keeps a second
        /// fill from happening.
        /// </summary>
        private static void Init()
        {
            if (_intersectFuncs.Count > 0)
                return;

            // Rows with a segment as the lower figure: 1 alone plus 1 OR'ed with 2, 4, 8, 16 and
            // 32 (circle, arc, ellipse, spline, poly).
            _intersectFuncs.Add(1, SnS);
            _intersectFuncs.Add(3, SnC);
            _intersectFuncs.Add(5, SnA);
            _intersectFuncs.Add(9, SnE);
            _intersectFuncs.Add(17, SnB);
            _intersectFuncs.Add(33, SnP);

            // Circle rows use bit 2. The segment–circle pair is already registered above under 3.
            _intersectFuncs.Add(2, CnC);
            _intersectFuncs.Add(6, CnA);
            _intersectFuncs.Add(10, CnE);
            _intersectFuncs.Add(18, CnB);
            _intersectFuncs.Add(34, CnP);

            // Arc rows use bit 4. Each later group drops the pairs with kinds whose bits are
            // lower.
            _intersectFuncs.Add(4, AnA);
            _intersectFuncs.Add(12, AnE);
            _intersectFuncs.Add(20, AnB);
            _intersectFuncs.Add(36, AnP);

            _intersectFuncs.Add(8, EnE);
            _intersectFuncs.Add(24, EnB);
            _intersectFuncs.Add(40, EnP);

            _intersectFuncs.Add(16, BnB);
            _intersectFuncs.Add(48, BnP);

            // 32|32 = 32. This is the single-kind key for two poly figures.
            _intersectFuncs.Add(32, PnP);
        }

        /// <summary>
        /// Segment against segment. At most one point is added, and only when the returned point is
        /// not IsEmpty.
        /// </summary>
        private static void SnS(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ILineSegment l0 = f0 as ILineSegment;
            ILineSegment l1 = f1 as ILineSegment;
            PointD ip = IntersectionAlgorithm.SegmentSegment(l0.X1, l0.Y1, l0.X2, l0.Y2, l1.X1, l1.Y1, l1.X2, l1.Y2);
            if (!ip.IsEmpty)
                ips.Add(ip);
        }

        private static void SnC(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;
            ICircle circle = f1 as ICircle;
            PointD ip0 = new PointD(0, 0);
            PointD ip1 = new PointD(0, 0);
            // ip0 and ip1 are passed by ref and may be overwritten. Each is appended only when it
            // is not IsEmpty, so zero, one or two points are added.
            IntersectionAlgorithm.SegmentCircle(line.X1, line.Y1, line.X2, line.Y2, circle.CenterX, circle.CenterY, circle.Radius, ref ip0, ref ip1);
            if (!ip0.IsEmpty)
                ips.Add(ip0);
            if (!ip1.IsEmpty)
                ips.Add(ip1);
        }

        private static void SnA(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;
            IArc arc = f1 as IArc;
            PointD ip0 = new PointD(0, 0);
            PointD ip1 = new PointD(0, 0);
            // Uses out parameters, so the (0,0) initial values above are always replaced by the
            // algorithm's results.
            IntersectionAlgorithm.SegmentArc(line.X1, line.Y1, line.X2, line.Y2, arc.CenterX, arc.CenterY, arc.StartAngle, arc.EndAngle, arc.Radius, out ip0, out ip1);
            if (!ip0.IsEmpty)
                ips.Add(ip0);
            if (!ip1.IsEmpty)
                ips.Add(ip1);
        }

        private static void SnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ILineSegment line = f0 as ILineSegment;
            IEllipse ellipse = f1 as IEllipse;
            // The ellipse's RotationAngle is in degrees and is converted here, because
            // SegmentEllipse takes radians.
            double ra = MathUtil.DegreeToRadian(ellipse.RotationAngle);
            List<PointD> isecPts = IntersectionAlgorithm.SegmentEllipse(
                line.X1, line.Y1, line.X2, line.Y2,
                ellipse.CenterX, ellipse.CenterY, ellipse.Major, ellipse.Minor, ra);
            ips.AddRange(isecPts);
        }

        private static void SnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ILineSegment l0 = f0 as ILineSegment;
            BezierSplineFigure lb1 = f1 as BezierSplineFigure;
            // Integer division gives the number of four-point pieces. Example: 10 points give 2
            // pieces, built from indices 0–3 and 4–7. Points 8 and 9 take part in no piece.
            int nbs = lb1.NumOfPoints / 4;

            //Process every piece of BezierCurve
            for (int i = 0; i < nbs; i++)
            {
                // Copies piece i's control points, indices 4i to 4i+3, into slots 0–3 of the
                // GeomResource.LogicalBezierPoints buffer. The buffer is overwritten for each
                // piece.
                for (int j = 0; j < 4; j++)
                {
                    int k = i * 4 + j;
                    double xk = lb1.GetPointX(k);
                    double yk = lb1.GetPointY(k);
                    GeomResource.LogicalBezierPoints[j].X = xk;
                    GeomResource.LogicalBezierPoints[j].Y = yk;
                }

                PointD b0 = GeomResource.LogicalBezierPoints[0];
                PointD b1 = GeomResource.LogicalBezierPoints[1];
                PointD b2 = GeomResource.LogicalBezierPoints[2];
                PointD b3 = GeomResource.LogicalBezierPoints[3];
                // Segment against one Bezier piece with tolerance 0.0001. Each hit carries its
                // point and its parameter on that piece.
                List<BezierLineIntersectionInfo> bizs = IntersectionAlgorithm.SegmentBezier(l0.X1, l0.Y1, l0.X2, l0.Y2, b0, b1, b2, b3, 0.0001);
                foreach (var biz in bizs)
                {
                    ips.Add(biz.CrossPoint);
                    // Records which piece (i) and which curve parameter produced the point. The
                    // list for this spline's UniqueName is created when the first hit for that
                    // name arrives.
                    if (paramInfos != null)
                    {
                        if (!paramInfos.ContainsKey(lb1.UniqueName))
                            paramInfos.Add(lb1.UniqueName, new List<object>());
                        paramInfos[lb1.UniqueName].Add(new BezierSplineIntersectionInfo(i, biz.CurveParam, new PointD(biz.CrossPoint)));
                    }
                }
            }
        }

        /// <summary>
        /// Segment v.s. Poly
        /// </summary>
        private static void SnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ILineSegment l0 = f0 as ILineSegment;
            // The second figure is turned into an IPolyPoint whose vertices are visited in index
            // order.
            IPolyPoint poly = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            PointD ip;

            int numPts = poly.NumOfPoints;
            int maxNum = numPts - 1;
            // Each vertex i below maxNum forms the segment (i, i+1), and the last vertex starts no
            // segment. Example: 4 points give segments 0–1, 1–2 and 2–3.
            for (int i = 0; i < numPts; i++)
            {
                x0 = poly.GetPointX(i);
                y0 = poly.GetPointY(i);
                if (i + 1 <= maxNum)
                {
                    x1 = poly.GetPointX(i + 1);
                    y1 = poly.GetPointY(i + 1);
                    ip = IntersectionAlgorithm.SegmentSegment(l0.X1, l0.Y1, l0.X2, l0.Y2, x0, y0, x1, y1);
                    if (!ip.IsEmpty)
                        ips.Add(ip);
                }
            }

            // A closed poly adds the closing segment, taken here from vertex 0 to vertex maxNum.
            // Hits are not deduplicated, so a point on a shared vertex may be reported by more
            // than one segment.
            if (poly.IsClosed)      //handle the last segment
            {
                x0 = poly.GetPointX(0);
                y0 = poly.GetPointY(0);
                x1 = poly.GetPointX(maxNum);
                y1 = poly.GetPointY(maxNum);
                ip = IntersectionAlgorithm.SegmentSegment(l0.X1, l0.Y1, l0.X2, l0.Y2, x0, y0, x1, y1);
                if (!ip.IsEmpty)
                    ips.Add(ip);
            }
        }

        private static void CnC(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ICircle c0 = f0 as ICircle;
            ICircle c1 = f1 as ICircle;

            // Whatever points CircleCircle returns are appended as they are.
            var isecPts = IntersectionAlgorithm.CircleCircle(c0.CenterX, c0.CenterY, c0.Radius, c1.CenterX, c1.CenterY, c1.Radius);
            ips.AddRange(isecPts);
        }

        private static void CnA(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ICircle circle = f0 as ICircle;
            IArc arc = f1 as IArc;

            // The arc's start and end angles go to CircleArc, which is left to limit the results
            // to the arc's span.
            var isecPts = IntersectionAlgorithm.CircleArc(circle.CenterX, circle.CenterY, circle.Radius, arc.CenterX, arc.CenterY, arc.Radius,
                            arc.StartAngle, arc.EndAngle);
            ips.AddRange(isecPts);
        }

        private static void CnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ICircle circle = f0 as ICircle;
            IEllipse ellipse = f1 as IEllipse;

            // The circle is expressed as an ellipse with both axes equal to its radius and
            // rotation 0. This lets the general ellipse–ellipse routine serve this pair.
            var isecPts = IntersectionAlgorithm.EllipseEllipse(circle.CenterX, circle.CenterY, circle.Radius, circle.Radius, 0.0,
                ellipse.CenterX, ellipse.CenterY, ellipse.Major, ellipse.Minor, MathUtil.DegreeToRadian(ellipse.RotationAngle));
            ips.AddRange(isecPts);
        }

        private static void CnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ICircle circle = f0 as ICircle;
            BezierSplineFigure bsp = f1 as BezierSplineFigure;
            // Same splitting as SnB: NumOfPoints / 4 pieces of four consecutive control points,
            // with any remainder left out.
            int nbs = bsp.NumOfPoints / 4;

            //Process every piece of BezierCurve
            for (int i = 0; i < nbs; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int k = i * 4 + j;
                    double xk = bsp.GetPointX(k);
                    double yk = bsp.GetPointY(k);
                    GeomResource.LogicalBezierPoints[j].X = xk;
                    GeomResource.LogicalBezierPoints[j].Y = yk;
                }

                // The circle routine reads the shared buffer, which now holds piece i.
                List<BezierIntersectionInfo> bzs =
                    IntersectionAlgorithm.CircleBezier(circle.CenterX, circle.CenterY, circle.Radius, GeomResource.LogicalBezierPoints);

                foreach (var bz in bzs)
                {
                    ips.Add(bz.CrossPoint);
                    if (paramInfos != null)
                    {
                        if (!paramInfos.ContainsKey(bsp.UniqueName))
                            paramInfos.Add(bsp.UniqueName, new List<object>());
                        paramInfos[bsp.UniqueName].Add(new BezierSplineIntersectionInfo(i, bz.CurveParam, new PointD(bz.CrossPoint)));
                    }
                }
            }
        }

        private static void CnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            ICircle circle = f0 as ICircle;
            IPolyPoint poly = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int numPts = poly.NumOfPoints;
            int maxNum = numPts - 1;
            // Same segment walk as SnP. Each segment can yield up to two circle hits, and each hit
            // is appended when it is not IsEmpty.
            for (int i = 0; i < numPts; i++)
            {
                x0 = poly.GetPointX(i);
                y0 = poly.GetPointY(i);
                if (i + 1 <= maxNum)
                {
                    x1 = poly.GetPointX(i + 1);
                    y1 = poly.GetPointY(i + 1);
                    PointD ip0 = new PointD(0, 0);
                    PointD ip1 = new PointD(0, 0);
                    IntersectionAlgorithm.SegmentCircle(x0, y0, x1, y1, circle.CenterX, circle.CenterY, circle.Radius, ref ip0, ref ip1);
                    if (!ip0.IsEmpty)
                        ips.Add(ip0);
                    if (!ip1.IsEmpty)
                        ips.Add(ip1);
                }
            }

            // Closing segment of a closed poly, from vertex 0 to vertex maxNum.
            if (poly.IsClosed)      //handle the last segment
            {
                x0 = poly.GetPointX(0);
                y0 = poly.GetPointY(0);
                x1 = poly.GetPointX(maxNum);
                y1 = poly.GetPointY(maxNum);
                PointD ip0 = new PointD(0, 0);
                PointD ip1 = new PointD(0, 0);
                IntersectionAlgorithm.SegmentCircle(x0, y0, x1, y1, circle.CenterX, circle.CenterY, circle.Radius, ref ip0, ref ip1);
                if (!ip0.IsEmpty)
                    ips.Add(ip0);
                if (!ip1.IsEmpty)
                    ips.Add(ip1);
            }
        }

        private static void AnA(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            IArc arc0 = f0 as IArc;
            IArc arc1 = f1 as IArc;

            // ArcArc receives both arc figures directly and does all the work.
            var isecPts = IntersectionAlgorithm.ArcArc(arc0, arc1);
            ips.AddRange(isecPts);
        }

        private static void AnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            IArc arc = f0 as IArc;
            IEllipse ellipse = f1 as IEllipse;

            double r = arc.Radius;
            // Builds the full circle that the arc lies on, as an ellipse with axis vectors (r,0)
            // and (0,r) and both radii r. Any point on that circle may come back, so the results
            // are filtered below.
            Ellipse2D ell = new Ellipse2D(new Vector2D(arc.CenterX, arc.CenterY), new Vector2D[] { new Vector2D(r, 0), new Vector2D(0, r) }, new double[] { r, r });
            ell.RotationAngle = 0;
            var pts = IntersectionAlgorithm.EllipseEllipse(ell, ellipse);
            foreach (var isp in pts)
            {
                // Keeps only the points that fall within the arc's start–end span.
                if (GeometryUtil.IsPointOnArc(isp, arc.CenterX, arc.CenterY, r, arc.StartAngle, arc.EndAngle))
                    ips.Add(isp);
            }
        }

        /// <summary>
        /// Intersects each spline piece with the arc's full circle, then drops the hits that lie
        /// outside the arc's span.
        /// </summary>
        private static void AnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            IArc arc = f0 as IArc;
            BezierSplineFigure bsp = f1 as BezierSplineFigure;
            int nbs = bsp.NumOfPoints / 4;

            //Process every piece of BezierCurve
            for (int i = 0; i < nbs; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int k = i * 4 + j;
                    double xk = bsp.GetPointX(k);
                    double yk = bsp.GetPointY(k);
                    GeomResource.LogicalBezierPoints[j].X = xk;
                    GeomResource.LogicalBezierPoints[j].Y = yk;
                }

                List<BezierIntersectionInfo> bzs =
                    IntersectionAlgorithm.CircleBezier(arc.CenterX, arc.CenterY, arc.Radius, GeomResource.LogicalBezierPoints);

                foreach (var bz in bzs)
                {
                    // Skipped hits add neither a point nor a parameter record, so ips and
                    // paramInfos stay in step.
                    if (!GeometryUtil.IsPointOnArc(bz.CrossPoint, arc.CenterX, arc.CenterY,
                        arc.Radius, arc.StartAngle, arc.EndAngle))
                        continue;

                    ips.Add(bz.CrossPoint);
                    if (paramInfos != null)
                    {
                        if (!paramInfos.ContainsKey(bsp.UniqueName))
                            paramInfos.Add(bsp.UniqueName, new List<object>());
                        paramInfos[bsp.UniqueName].Add(new BezierSplineIntersectionInfo(i, bz.CurveParam, new PointD(bz.CrossPoint)));
                    }
                }
            }
        }

        private static void AnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            IArc arc = f0 as IArc;
            IPolyPoint poly = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int numPts = poly.NumOfPoints;
            int maxNum = numPts - 1;
            for (int i = 0; i < numPts; i++)
            {
                x0 = poly.GetPointX(i);
                y0 = poly.GetPointY(i);
                if (i + 1 <= maxNum)
                {
                    x1 = poly.GetPointX(i + 1);
                    y1 = poly.GetPointY(i + 1);
                    PointD ip0 = new PointD(0, 0);
                    PointD ip1 = new PointD(0, 0);
                    // Uses the overload that takes the arc figure itself, rather than its separate
                    // fields as in SnA.
                    IntersectionAlgorithm.SegmentArc(x0, y0, x1, y1, arc, out ip0, out ip1);
                    if (!ip0.IsEmpty)
                        ips.Add(ip0);
                    if (!ip1.IsEmpty)
                        ips.Add(ip1);
                }
            }

            // Closing segment of a closed poly, from vertex 0 to vertex maxNum.
            if (poly.IsClosed)      //handle the last segment
            {
                x0 = poly.GetPointX(0);
                y0 = poly.GetPointY(0);
                x1 = poly.GetPointX(maxNum);
                y1 = poly.GetPointY(maxNum);
                PointD ip0 = new PointD(0, 0);
                PointD ip1 = new PointD(0, 0);
                IntersectionAlgorithm.SegmentArc(x0, y0, x1, y1, arc, out ip0, out ip1);
                if (!ip0.IsEmpty)
                    ips.Add(ip0);
                if (!ip1.IsEmpty)
                    ips.Add(ip1);
            }
        }

        private static void EnE(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            IEllipse ellipse0 = f0 as IEllipse;
            IEllipse ellipse1 = f1 as IEllipse;

            // Uses the overload that takes both ellipse figures, so the rotation is handled inside
            // the algorithm.
            var isecPts = IntersectionAlgorithm.EllipseEllipse(ellipse0, ellipse1);
            ips.AddRange(isecPts);
        }

        private static void EnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            IEllipse ellipse = f0 as IEllipse;
            BezierSplineFigure bsp = f1 as BezierSplineFigure;
            int nbs = bsp.NumOfPoints / 4;

            //Process every piece of BezierCurve
            for (int i = 0; i < nbs; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int k = i * 4 + j;
                    double xk = bsp.GetPointX(k);
                    double yk = bsp.GetPointY(k);
                    GeomResource.LogicalBezierPoints[j].X = xk;
                    GeomResource.LogicalBezierPoints[j].Y = yk;
                }

                // Ellipse against the current piece held in the shared buffer. The per-piece
                // bookkeeping below matches CnB.
                List<BezierIntersectionInfo> bzs = IntersectionAlgorithm.EllipseBezier(ellipse, GeomResource.LogicalBezierPoints);

                foreach (var bz in bzs)
                {
                    ips.Add(bz.CrossPoint);
                    if (paramInfos != null)
                    {
                        if (!paramInfos.ContainsKey(bsp.UniqueName))
                            paramInfos.Add(bsp.UniqueName, new List<object>());
                        paramInfos[bsp.UniqueName].Add(new BezierSplineIntersectionInfo(i, bz.CurveParam, new PointD(bz.CrossPoint)));
                    }
                }
            }
        }

        private static void EnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            IEllipse ellipse = f0 as IEllipse;
            IPolyPoint poly = SnapUtil.GetPoly(f1, 0);

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int numPts = poly.NumOfPoints;
            int maxNum = numPts - 1;
            for (int i = 0; i < numPts; i++)
            {
                x0 = poly.GetPointX(i);
                y0 = poly.GetPointY(i);
                if (i + 1 <= maxNum)
                {
                    x1 = poly.GetPointX(i + 1);
                    y1 = poly.GetPointY(i + 1);
                    // Each open segment (i, i+1) is tested against the ellipse, and every returned
                    // point is appended.
                    var isecPts = IntersectionAlgorithm.SegmentEllipse(x0, y0, x1, y1, ellipse);
                    ips.AddRange(isecPts);
                }
            }

            // Closing segment of a closed poly, from vertex 0 to vertex maxNum.
            if (poly.IsClosed)      //handle the last segment
            {
                x0 = poly.GetPointX(0);
                y0 = poly.GetPointY(0);
                x1 = poly.GetPointX(maxNum);
                y1 = poly.GetPointY(maxNum);
                var isecPts = IntersectionAlgorithm.SegmentEllipse(x0, y0, x1, y1, ellipse);
                ips.AddRange(isecPts);
            }
        }

        private static void BnB(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            BezierSplineFigure bsp0 = f0 as BezierSplineFigure;
            BezierSplineFigure bsp1 = f1 as BezierSplineFigure;
            // Each spline is split into NumOfPoints / 4 pieces. Every piece of the first spline is
            // tested against every piece of the second. Example: 8 and 12 points give 2 × 3 = 6
            // piece pairs.
            int nbs0 = bsp0.NumOfPoints / 4;
            int nbs1 = bsp1.NumOfPoints / 4;

            // Local four-point buffers, refilled in place for each piece instead of using the
            // GeomResource buffer.
            PointD[] bz0 = new PointD[4] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };
            PointD[] bz1 = new PointD[4] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };
            for (int i = 0; i < nbs0; i++)
            {
                //For every bezier curve in bsp0 
                for (int j = 0; j < 4; j++)
                {
                    int ind = i * 4 + j;
                    bz0[j].X = bsp0.GetPointX(ind);
                    bz0[j].Y = bsp0.GetPointY(ind);
                }

                // The inner loop refills bz1 for each piece n, while bz0 keeps piece i of the
                // first spline.
                for (int n = 0; n < nbs1; n++)
                {
                    //For every bezier curve in bsp1
                    for (int j = 0; j < 4; j++)
                    {
                        int ind = n * 4 + j;
                        bz1[j].X = bsp1.GetPointX(ind);
                        bz1[j].Y = bsp1.GetPointY(ind);
                    }

                    List<BezierBezierIntersectInfo> info = IntersectionAlgorithm.Bezier3Bezier3(bz0, bz1, 0.0001);
                    // A null result means no intersections for this piece pair.
                    if (info == null)
                        continue;
                    foreach (var bbInfo in info)
                    {
                        ips.Add(bbInfo.CrossPoint);

                        if (paramInfos != null)
                        {
                            // Both splines get a list. If both figures share a UniqueName, both
                            // records land in the same list.
                            if (!paramInfos.ContainsKey(bsp0.UniqueName))
                                paramInfos.Add(bsp0.UniqueName, new List<object>());
                            if (!paramInfos.ContainsKey(bsp1.UniqueName))
                                paramInfos.Add(bsp1.UniqueName, new List<object>());

                            // ParamP belongs to the first spline's piece i, and ParamQ to the
                            // second spline's piece n. The same crossing is recorded once under
                            // each name.
                            paramInfos[bsp0.UniqueName].Add(new BezierSplineIntersectionInfo(i, bbInfo.ParamP, new PointD(bbInfo.CrossPoint)));
                            paramInfos[bsp1.UniqueName].Add(new BezierSplineIntersectionInfo(n, bbInfo.ParamQ, new PointD(bbInfo.CrossPoint)));
                        }
                    }
                }
            }
        }

        private static void BnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            BezierSplineFigure bsp = f0 as BezierSplineFigure;
            IPolyPoint poly = SnapUtil.GetPoly(f1, 0);

            // Outer loop over Bezier pieces, inner loop over poly segments. So each piece is
            // tested against every segment.
            int nbs0 = bsp.NumOfPoints / 4;
            PointD[] bz = new PointD[4] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            int numPts = poly.NumOfPoints;
            int maxNum = numPts - 1;
            for (int i = 0; i < nbs0; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    int ind = i * 4 + j;
                    bz[j].X = bsp.GetPointX(ind);
                    bz[j].Y = bsp.GetPointY(ind);
                }

                for (int k = 0; k < numPts; k++)
                {
                    x0 = poly.GetPointX(k);
                    y0 = poly.GetPointY(k);

                    // Unlike SnP, the closing segment here is found inside the loop and runs from
                    // the last vertex back to vertex 0. Example: 3 closed points give 0–1, 1–2 and
                    // 2–0.
                    bool hasSeg = false;
                    if (k + 1 <= maxNum)
                    {
                        hasSeg = true;
                        x1 = poly.GetPointX(k + 1);
                        y1 = poly.GetPointY(k + 1);
                    }
                    // Only reached on the final vertex. For a closed single-point poly, this pairs
                    // vertex 0 with itself.
                    if (k == maxNum && poly.IsClosed)      //handle the last segment
                    {
                        hasSeg = true;
                        x1 = poly.GetPointX(0);
                        y1 = poly.GetPointY(0);
                    }

                    if (hasSeg)
                    {
                        // Tolerance 0.0001, as in SnB. CurveParam refers to the current piece i.
                        var bzInfos = IntersectionAlgorithm.SegmentBezier(x0, y0, x1, y1, bz[0], bz[1], bz[2], bz[3], 0.0001);
                        foreach (var bzInfo in bzInfos)
                        {
                            ips.Add(bzInfo.CrossPoint);
                            if (paramInfos != null)
                            {
                                if (!paramInfos.ContainsKey(bsp.UniqueName))
                                    paramInfos.Add(bsp.UniqueName, new List<object>());
                                paramInfos[bsp.UniqueName].Add(new BezierSplineIntersectionInfo(i, bzInfo.CurveParam, new PointD(bzInfo.CrossPoint)));
                            }
                        }
                    }
                }
            }
        }

        private static void PnP(IFigure f0, IFigure f1, List<PointD> ips, Dictionary<string, List<object>> paramInfos)
        {
            // The two figures are converted with different second arguments to GetPoly. Either
            // conversion yielding null ends the method with nothing added.
            IPolyPoint poly0 = SnapUtil.GetPoly(f0, 0);
            IPolyPoint poly1 = SnapUtil.GetPoly(f1, 1);
            if (poly0 == null || poly1 == null)
                return;

            int numPts0 = poly0.NumOfPoints;
            int numPts1 = poly1.NumOfPoints;
            int maxNumP0 = numPts0 - 1;
            int maxNumP1 = numPts1 - 1;

            double x0 = 0, y0 = 0, x1 = 0, y1 = 0, u0 = 0, v0 = 0, u1 = 0, v1 = 0;
            // Each segment of the first poly is tested against every segment of the second.
            // Segments are (i, i+1), plus last to first when closed.
            for (int i = 0; i < numPts0; i++)
            {
                x0 = poly0.GetPointX(i);
                y0 = poly0.GetPointY(i);

                bool hasSeg = false;
                if (i + 1 <= maxNumP0)
                {
                    hasSeg = true;
                    x1 = poly0.GetPointX(i + 1);
                    y1 = poly0.GetPointY(i + 1);
                }
                if (i == maxNumP0 && poly0.IsClosed)      //handle the last segment
                {
                    hasSeg = true;
                    x1 = poly0.GetPointX(0);
                    y1 = poly0.GetPointY(0);
                }

                // hasSeg is false only on the final vertex of an open poly. So this return just
                // ends the walk once every real segment has been processed.
                if (!hasSeg)
                    return;

                // Same segment rule for the second poly, with closing segment maxNumP1 to 0 when
                // it is closed.
                for (int j = 0; j < numPts1; j++)
                {
                    u0 = poly1.GetPointX(j);
                    v0 = poly1.GetPointY(j);

                    hasSeg = false;
                    if (j + 1 <= maxNumP1)
                    {
                        hasSeg = true;
                        u1 = poly1.GetPointX(j + 1);
                        v1 = poly1.GetPointY(j + 1);
                    }
                    if (j == maxNumP1 && poly1.IsClosed)      //handle the last segment
                    {
                        hasSeg = true;
                        u1 = poly1.GetPointX(0);
                        v1 = poly1.GetPointY(0);
                    }

                    // A non-empty crossing is appended. Poly pairs add nothing to paramInfos.
                    if (hasSeg)
                    {
                        PointD ip = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, u0, v0, u1, v1);
                        if (!ip.IsEmpty)
                        {
                            ips.Add(ip);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
