/*
 * Static geometry and lookup checks for circuit figures. Two checks read a figure's connectivity
 * record, found by its unique name, and return false when there is no record. The segment checks
 * sort each segment's coordinates and reject non-parallel pairs with a cross product. They then
 * test end points or mid points against the other segment's range, or draw small circles of radius
 * MinGrid × 0.1 around points and test those against the segment. The pin checks convert the pin
 * circle's radius from pixels to model units through the view handler before testing.
 */
using System;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.View;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Helper
{
    public class CircuitCheckHelper
    {

        /// <summary>
        /// Returns the connectivity record's ExistInnerMatchs flag, or false when the figure's
        /// unique name has no record.
        /// </summary>
        public static bool IsExistInnerMatched(ICircuitDesign design, IFigure figure)
        {
            SchmConn scon = FindQueries.Schm(design, figure.UniqueName);
            if (scon == null)
                return false;

            return scon.ExistInnerMatchs;
        }
        /// <summary>
        /// Returns true only when a record exists and its integer Type equals the enum value, so a
        /// missing record and a different type both give false.
        /// </summary>
        public static bool IsSchmTypeMatched(ICircuitDesign design, IFigure figure, EntityType type)
        {
            SchmConn scon = FindQueries.Schm(design, figure.UniqueName);
            if (scon == null)
                return false;

            if (scon.Type != (int)type)
                return false;

            return true;
        }

        /// <summary>
        /// Tests whether two segments are parallel and share some stretch; tor shrinks a horizontal
        /// or vertical first segment at both ends before the range tests.
        /// </summary>
        public static bool OverlapTwoSegments(double x1, double y1, double x2, double y2,
                                                double x3, double y3, double x4, double y4, double tor = 0.001)
        {
            if (x1 > x2)
                GeometryUtil.Swap(ref x1, ref x2);
            if (y1 > y2)
                GeometryUtil.Swap(ref y1, ref y2);
            if (x3 > x4)
                GeometryUtil.Swap(ref x3, ref x4);
            if (y3 > y4)
                GeometryUtil.Swap(ref y3, ref y4);

            // For an axis-parallel first segment, both ends are pulled in by tor, so segments that
            // only meet end to end do not count: (0,0)-(0,10) becomes y 0.001 to 9.999, which no
            // longer reaches the start (0,10) of a second segment (0,10)-(0,20).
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

            double deltaX1 = x2 - x1;
            double deltaY1 = y2 - y1;

            double deltaX2 = x4 - x3;
            double deltaY2 = y4 - y3;

            // The mid points give one more sample per segment for the range tests that follow the
            // parallel check.
            double mx1 = x1 + deltaX1 / 2;
            double my1 = y1 + deltaY1 / 2;

            double mx2 = x3 + deltaX2 / 2;
            double my2 = y3 + deltaY2 / 2;

            // This is the cross product of the two direction vectors, which is zero only for
            // parallel or zero-length segments; for example, directions (10,0) and (0,5) give 10×5
            // − 0×0 = 50, so the pair is rejected.
            double ps = deltaX1 * deltaY2 - deltaY1 * deltaX2;

            //- 0이 아니라면 none um
            if (Math.Abs(ps - 0) > GeomDefine.Epsilon)
                return false;

            //- x1,y1이 x3,y3과 x4,y4사이에 있는지
            else if (
                GeometryUtil.IsPointInSegmentRange(x1, y1, x3, y3, x4, y4, 0)
                )
                return true;
            //- x2,y2이 x3,y3과 x4,y4사이에 있는지
            else if (
                GeometryUtil.IsPointInSegmentRange(x2, y2, x3, y3, x4, y4, 0)
                )
                return true;
            //- x1,y1과 x2,y2의 중점이 x3,y3과 x4,y4사이에 있는지
            else if (
                GeometryUtil.IsPointInSegmentRange(mx1, my1, x3, y3, x4, y4, 0)
                )
                return true;
            //- x3,y3가 x1,y1과 x2,y2사이에 있는지
            else if (
                GeometryUtil.IsPointInSegmentRange(x3, y3, x1, y1, x2, y2, 0)
                )
                return true;
            //- x4,y4가 x1,y1과 x2,y2사이에 있는지
            else if (
                GeometryUtil.IsPointInSegmentRange(x4, y4, x1, y1, x2, y2, 0)
                )
                return true;
            //- x3,y3과 x4,y4의 중점이 x1,y1과 x2,y2사이에 있는지
            else if (
                GeometryUtil.IsPointInSegmentRange(mx2, my2, x1, y1, x2, y2, 0)
                )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Unpacks both segments into coordinates and hands them to the coordinate overload; a null
        /// segment gives false.
        /// </summary>
        public static bool OverlapTwoSegments(ILineSegment segment1, ILineSegment segment2, double tor = 0.001)
        {
            if (segment1 == null || segment2 == null)
                return false;

            double x1 = segment1.X1;
            double y1 = segment1.Y1;
            double x2 = segment1.X2;
            double y2 = segment1.Y2;
            double x3 = segment2.X1;
            double y3 = segment2.Y1;
            double x4 = segment2.X2;
            double y4 = segment2.Y2;

            return OverlapTwoSegments(x1, y1, x2, y2, x3, y3, x4, y4, tor);
        }

        /// <summary>
        /// Returns true when the segments are parallel and both ends of innerSegment are close to
        /// outSegment, each end tested as a circle of radius MinGrid × 0.1 against outSegment;
        /// swapping the arguments changes the test.
        /// </summary>
        public static bool InnerSegmentToSegment(ILineSegment outSegment, ILineSegment innerSegment)
        {
            if (outSegment == null || innerSegment == null)
                return false;

            double x1 = outSegment.X1;
            double y1 = outSegment.Y1;
            double x2 = outSegment.X2;
            double y2 = outSegment.Y2;
            double x3 = innerSegment.X1;
            double y3 = innerSegment.Y1;
            double x4 = innerSegment.X2;
            double y4 = innerSegment.Y2;

            if (x1 > x2)
                GeometryUtil.Swap(ref x1, ref x2);
            if (y1 > y2)
                GeometryUtil.Swap(ref y1, ref y2);
            if (x3 > x4)
                GeometryUtil.Swap(ref x3, ref x4);
            if (y3 > y4)
                GeometryUtil.Swap(ref y3, ref y4);

            double deltaX1 = x2 - x1;
            double deltaY1 = y2 - y1;

            double deltaX2 = x4 - x3;
            double deltaY2 = y4 - y3;

            double ps = deltaX1 * deltaY2 - deltaY1 * deltaX2;

            //- 0이 아니라면 none um
            if (Math.Abs(ps - 0) > GeomDefine.Epsilon)
                return false;

            // With a MinGrid of 10, for example, the radius is 1, so each inner end is tested with
            // a circle of radius 1 against the outer segment.
            double rad = CircuitAppSettings.MinGrid * 0.1;

            List<PointD> intersections1 = IntersectionAlgorithm.CircleSegmentIntersection(x3, y3, rad, x1, y1, x2, y2);
            List<PointD> intersections2 = IntersectionAlgorithm.CircleSegmentIntersection(x4, y4, rad, x1, y1, x2, y2);

            if (intersections1.Count > 0 && intersections2.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Treats the point as on the segment when a circle of radius MinGrid × 0.1 around it meets
        /// the segment; an empty point or a null segment gives false.
        /// </summary>
        public static bool IsPointOnSegmentRange(PointD point, ILineSegment segment, bool exceptEndPoint = false)
        {
            if (point.IsEmpty)
                return false;
            if (segment == null)
                return false;

            double x = point.X;
            double y = point.Y;
            double x1 = segment.X1;
            double y1 = segment.Y1;
            double x2 = segment.X2;
            double y2 = segment.Y2;

            double rad = CircuitAppSettings.MinGrid * 0.1;

            List<PointD> intersections = IntersectionAlgorithm.CircleSegmentIntersection(x, y, rad, x1, y1, x2, y2);
            if (intersections.Count == 0)
                return false;

            // With exceptEndPoint set, points within the same radius of either end are excluded,
            // so only interior positions along the segment pass.
            if (exceptEndPoint)
            {
                if (GeometryUtil.AreEqual(new PointD(x, y), new PointD(x1, y1), rad))
                    return false;

                if (GeometryUtil.AreEqual(new PointD(x, y), new PointD(x2, y2), rad))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false for any figure that is not an ICircle; otherwise it tests the point
        /// against a circle at the pin's centre.
        /// </summary>
        public static bool IsPointInPinFigure(ICircuitDesign design, IFigure pinFig, PointD pt)
        {
            IViewHandler vh = design.Presentor.View.ViewHandler;
            ICircle circle = pinFig as ICircle;
            if (circle == null)
                return false;
            Circle c = new Circle(0, 0, 0);
            c.CenterX = circle.CenterX;
            c.CenterY = circle.CenterY;
            // The pin radius is treated as a pixel length, and subtracting the position of pixel 0
            // removes the view offset and keeps only the scale; if pixel 0 maps to 100 and pixel 4
            // to 102, a radius of 4 becomes 2 model units.
            c.Radius = vh.XPixelToPosition(circle.Radius) - vh.XPixelToPosition(0);
            if (GeometryUtil.IsPointInCircle(pt, c))
                return true;
            return false;
        }

        public static bool IsPointInPinFigure(ICircuitDesign design, IFigure pinFig, double x, double y)
        {
            return IsPointInPinFigure(design, pinFig, new PointD(x, y));
        }

        /// <summary>
        /// Grows the box by tor on every side before an inclusive test, with t the larger y and b
        /// the smaller; for example, l=0, r=10, b=0, t=5 and tor=0.5 accept (10.3, 2).
        /// </summary>
        public static bool IsPointInRectangle(double x, double y, double l, double r, double t, double b, double tor)
        {
            l -= tor;
            r += tor;
            t += tor;
            b -= tor;

            if ((l <= x && r >= x) && (b <= y && t >= y))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Uses the same pixel-to-model radius conversion as IsPointInPinFigure and returns true
        /// when the circle-segment intersection returns any point; a figure that is not a circle
        /// gives false.
        /// </summary>
        public static bool IsIntersectedWithSegment(ICircuitDesign design, IFigure pinFig, ILineSegment segment)
        {
            IViewHandler vh = design.Presentor.View.ViewHandler;
            ICircle circle = pinFig as ICircle;
            if (circle == null)
                return false;

            double x = circle.CenterX;
            double y = circle.CenterY;
            double rad = vh.XPixelToPosition(circle.Radius) - vh.XPixelToPosition(0);

            double x1 = segment.X1;
            double y1 = segment.Y1;
            double x2 = segment.X2;
            double y2 = segment.Y2;

            List<PointD> intersections = IntersectionAlgorithm.CircleSegmentIntersection(x, y, rad, x1, y1, x2, y2);
            if (intersections.Count > 0)
                return true;

            return false;
        }

    }

}
