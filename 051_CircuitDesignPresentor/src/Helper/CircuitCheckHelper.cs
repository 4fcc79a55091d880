/*
 * Answers yes/no geometry and lookup questions for circuit checks and holds no state, so the
 * methods can be called in any order. Two of the methods find a figure's schematic connection by
 * its unique name. Most of the rest compare points, segments, circles and rectangles with small
 * tolerances, often MinGrid * 0.1. Pin figures are circles whose radius is in pixels, so the pin
 * methods convert that radius to model units through the view handler before testing.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using System;

namespace CircuitDesignPresentor.Helper
{
    public class CircuitCheckHelper
    {
        /// <summary>
        /// Returns false when the figure has no schematic connection; otherwise returns that
        /// connection's ExistInnerMatchs flag.
        /// </summary>
        public static bool IsExistInnerMatched(ICircuitDesign design, IFigure figure)
        {
            var schmConn = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (schmConn == null) return false;
            else return schmConn.ExistInnerMatchs;
        }

        /// <summary>
        /// True only when a schematic connection exists for the figure and its integer Type equals
        /// the given EntityType.
        /// </summary>
        public static bool IsSchmTypeMatched(ICircuitDesign design, IFigure figure, EntityType type)
        {
            var schmConn = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (schmConn == null) return false;
            else if (schmConn.Type != (int)type) return false;
            else return true;
        }

        // tor:측정 값 오차누적을 위한 인위적인 양의 오차를 부가함. 너무 크면 오버랩 판단에 영향을 끼치니 조심할 것.
        public static bool OverlapTwoSegments(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double tor = 0.001)
        {
            // Each coordinate pair is sorted on its own, so after these swaps x1 <= x2, y1 <= y2,
            // x3 <= x4 and y3 <= y4.
            if (x1 > x2) GeometryUtil.Swap(ref x1, ref x2);
            if (y1 > y2) GeometryUtil.Swap(ref y1, ref y2);
            if (x3 > x4) GeometryUtil.Swap(ref x3, ref x4);
            if (y3 > y4) GeometryUtil.Swap(ref y3, ref y4);

            // Only the first segment is shrunk. A vertical one loses tor at each y end and a
            // horizontal one loses tor at each x end, so a point exactly at its end lies just
            // outside it. For example, (0,0)-(0,5) becomes y 0.001..4.999, and (0,5)-(0,10) then
            // only touches it.
            if (GeometryUtil.AreEqual(x1, x2, 0.0001))
            {
                y1 += tor;
                y2 -= tor;
            }

            if (GeometryUtil.AreEqual(y1, y2, 0.0001))
            {
                x1 += tor;
                x2 -= tor;
            }

            var dx1 = x2 - x1;
            var dy1 = y2 - y1;
            var dx2 = x4 - x3;
            var dy2 = y4 - y3;
            var hdy1 = dy1 / 2;
            var hdx1 = dx1 / 2;
            var hdx2 = dx2 / 2;
            var hdy2 = dy2 / 2;

            // Cross product of the two direction vectors; it is zero within Epsilon only for
            // parallel segments.
            var determinant = dx1 * dy2 - dy1 * dx2;

            // 평행한 경우임(평행한 경우는 세가지 유형이 있다: 한 선분에 다른 선분의 양 끝점이 모두 속하거나, 다른 선분의 왼쪽 혹은 오른쪽 끝에 겹쳐지거나)
            if (Math.Abs(determinant - 0) > GeomDefine.Epsilon) return false;

            // 한 선분에 다른 선분의 양 끝점이 모두 속하거나 겹쳐질 때만 참임.
            if (GeometryUtil.IsPointInSegmentRange(x1, y1, x3, y3, x4, y4)) return true;
            // Both endpoints and the midpoint of each segment are tested against the other
            // segment, in both directions; the first hit returns true.
            if (GeometryUtil.IsPointInSegmentRange(x2, y2, x3, y3, x4, y4)) return true;
            if (GeometryUtil.IsPointInSegmentRange(x1 + hdx1, y1 + hdy1, x3, y3, x4, y4)) return true;
            if (GeometryUtil.IsPointInSegmentRange(x3, y3, x1, y1, x2, y2)) return true;
            if (GeometryUtil.IsPointInSegmentRange(x4, y4, x1, y1, x2, y2)) return true;
            if (GeometryUtil.IsPointInSegmentRange(x3 + hdx2, y3 + hdy2, x1, y1, x2, y2)) return true;

            return false;
        }

        /// <summary>
        /// Returns false if either segment is null; otherwise passes the eight endpoint coordinates
        /// to the coordinate overload with the same tolerance.
        /// </summary>
        public static bool OverlapTwoSegments(ILineSegment segment1, ILineSegment segment2, double tor = 0.001)
        {
            if (segment1 == null || segment2 == null) return false;
            var x1 = segment1.X1;
            var y1 = segment1.Y1;
            var x2 = segment1.X2;
            var y2 = segment1.Y2;
            var x3 = segment2.X1;
            var y3 = segment2.Y1;
            var x4 = segment2.X2;
            var y4 = segment2.Y2;

            return OverlapTwoSegments(x1, y1, x2, y2, x3, y3, x4, y4, tor);
        }

        /// <summary>
        /// True when the segments are parallel and both ends of the inner segment lie within
        /// MinGrid * 0.1 of the outer segment. No shrinking is applied here.
        /// </summary>
        public static bool InnerSegmentToSegment(ILineSegment outSegment, ILineSegment innerSegment)
        {
            if (outSegment == null || innerSegment == null) return false;

            var x1 = outSegment.X1;
            var y1 = outSegment.Y1;
            var x2 = outSegment.X2;
            var y2 = outSegment.Y2;
            var x3 = innerSegment.X1;
            var y3 = innerSegment.Y1;
            var x4 = innerSegment.X2;
            var y4 = innerSegment.Y2;

            if (x1 > x2) GeometryUtil.Swap(ref x1, ref x2);
            if (y1 > y2) GeometryUtil.Swap(ref y1, ref y2);
            if (x3 > x4) GeometryUtil.Swap(ref x3, ref x4);
            if (y3 > y4) GeometryUtil.Swap(ref y3, ref y4);

            var dx1 = x2 - x1;
            var dy1 = y2 - y1;
            var dx2 = x4 - x3;
            var dy2 = y4 - y3;
            var determinant = dx1 * dy2 - dy1 * dx2;

            if (Math.Abs(determinant - 0) > GeomDefine.Epsilon) return false;

            // With MinGrid 10 the tolerance would be 1: each inner endpoint gets a circle of
            // radius 1, and that circle must meet the outer segment.
            var tor = CircuitAppSettings.MinGrid * 0.1;
            var innerStart = IntersectionAlgorithm.CircleSegmentIntersection(x3, y3, tor, x1, y1, x2, y2);
            var innerEnd = IntersectionAlgorithm.CircleSegmentIntersection(x4, y4, tor, x1, y1, x2, y2);

            if (innerStart.Count > 0 && innerEnd.Count > 0) return true;

            return false;
        }

        /// <summary>
        /// Tests whether a circle of radius MinGrid * 0.1 around the point meets the segment. An
        /// empty point or a null segment gives false.
        /// </summary>
        public static bool IsPointOnSegmentRange(PointD point, ILineSegment segment, bool exceptEndPoint = false)
        {
            if (point.IsEmpty) return false;

            if (segment == null) return false;

            var x0 = point.X;
            var y0 = point.Y;
            var x1 = segment.X1;
            var y1 = segment.Y1;
            var x2 = segment.X2;
            var y2 = segment.Y2;
            var tor = CircuitAppSettings.MinGrid * 0.1;
            var points = IntersectionAlgorithm.CircleSegmentIntersection(x0, y0, tor, x1, y1, x2, y2);
            if (points.Count == 0) return false;

            // With exceptEndPoint, a point within the tolerance of either end is rejected even
            // though it meets the segment.
            if (exceptEndPoint && GeometryUtil.AreEqual(new PointD(x0, y0), new PointD(x1, y1), tor)) return false;
            if (exceptEndPoint && GeometryUtil.AreEqual(new PointD(x0, y0), new PointD(x2, y2), tor)) return false;

            return true;
        }

        /// <summary>
        /// Returns false for any pin figure that is not a circle.
        /// </summary>
        public static bool IsPointInPinFigure(ICircuitDesign design, IFigure pinFig, PointD pt)
        {
            var vh = design.Presentor.View.ViewHandler;
            var c = pinFig as ICircle;
            if (c == null) return false;

            // A new Circle is built so the pin figure itself is never changed.
            var cir = new Circle(0, 0, 0);
            cir.CenterX = c.CenterX;
            cir.CenterY = c.CenterY;
            // Subtracting the position of pixel 0 removes the view offset, leaving the pixel
            // radius as a length in model units at the current zoom.
            cir.Radius = vh.XPixelToPosition(c.Radius) - vh.XPixelToPosition(0);

            if (GeometryUtil.IsPointInCircle(pt, cir)) return true;

            return false;
        }

        public static bool IsPointInPinFigure(ICircuitDesign design, IFigure pinFig, double x, double y)
        {
            return IsPointInPinFigure(design, pinFig, new PointD(x, y));
        }

        /// <summary>
        /// Widens the rectangle by tor on every side before testing, with t as the larger y and b
        /// as the smaller. For l=0, r=10, b=0, t=5 and tor=1, the point (-0.5, 5.8) is inside.
        /// </summary>
        public static bool IsPointInRectangle(double x, double y, double l, double r, double t, double b, double tor)
        {
            l = l - tor;
            r = r + tor;
            t = t + tor;
            b = b - tor;
            if ((l <= x) && (r >= x) && (b <= y) && (t >= y)) return true;
            return false;
        }

        /// <summary>
        /// Converts the pin radius the same way as IsPointInPinFigure, then reports whether that
        /// circle meets the segment at any point.
        /// </summary>
        public static bool IsIntersectedWithSegment(ICircuitDesign design, IFigure pinFig, ILineSegment segment)
        {
            var vh = design.Presentor.View.ViewHandler;
            var c = pinFig as ICircle;
            if (c == null) return false;

            var cenX = c.CenterX;
            var cenY = c.CenterY;
            var rad = vh.XPixelToPosition(c.Radius) - vh.XPixelToPosition(0);
            var x1 = segment.X1;
            var y1 = segment.Y1;
            var x2 = segment.X2;
            var y2 = segment.Y2;
            var res = IntersectionAlgorithm.CircleSegmentIntersection(cenX, cenY, rad, x1, y1, x2, y2);
            if (res.Count > 0) return true;
            return false;
        }
    }
}
