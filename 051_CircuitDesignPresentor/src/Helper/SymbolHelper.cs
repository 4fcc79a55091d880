/*
 * Snaps a clicked point in a circuit design onto a corner or crossing of a nearby figure.
 * ReturnToCavityPoint sorts every figure by Category into four lists and tests which kinds
 * contain, or lie near, the point. It answers from the first kind that matched, in this order:
 * polylines, rectangles, circles, then segments. clickConunt selects the side: 0 uses the Left/Top
 * corner of a box or rays along +Y and -X, while 1 uses the Right/Bottom corner or rays along -Y
 * and +X. When nothing applies, the point comes back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
// using ZenbeNex.Print; (no file declares this namespace)
using DevExpress.XtraBars; 
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Document; (no file declares this namespace)
// using CircuitDesignPresentor.View; (no file declares this namespace)
// using LemonadeDialogUI; (no file declares this namespace)
// using ZenbeNex.Figures; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper
{
    public class SymbolHelper
    {

        /// <summary>
        /// 设置线头归属点
        /// </summary>
        /// <param name="design">图纸</param>
        /// <param name="point">点</param>
        /// <param name="clickConunt">0端点，1头点</param>
        public static PointD ReturnToCavityPoint(ICircuitDesign design, PointD point, int clickConunt)
        {
            // Each flag is set by one list: _symbolFlag by the polygon test on rectangleFigures,
            // _optionCircleFlag by the rectangle test on symbolFigures, _backgroundRectFlag by
            // circleFigures and _segmentFlag by segmentFigures.
            bool _backgroundRectFlag = false;
            bool _optionCircleFlag = false;
            bool _symbolFlag = false;
            bool _segmentFlag = false;

            List<IFigure> segmentFigures = new List<IFigure>();
            List<IFigure> circleFigures = new List<IFigure>();
            List<IFigure> rectangleFigures = new List<IFigure>();
            List<IFigure> symbolFigures = new List<IFigure>();
            // Holds the circles containing the point; it is filled only in the circle branch.
            List<CircleFigure> circleFigures1 = new List<CircleFigure>();

            // Categories -99, -96, -92 and -98 send figures to the segment, circle, polyline and
            // rectangle lists; figures of any other category are ignored.
            IEnumerable<ZenbeNex.IFigure> allFigures = design.Presentor.FigureContainer.AllFigures;
            foreach (var item in allFigures)
            {
                if (item.Category == -99)
                {
                    segmentFigures.Add(item);
                }

                if (item.Category == -96)
                {
                    circleFigures.Add(item);
                }

                if (item.Category == -92)
                {
                    rectangleFigures.Add(item);
                }

                if (item.Category == -98)
                {
                    symbolFigures.Add(item);
                }
            }

            // Each test loop stops at its first hit because it only sets a flag; the branches
            // below search again for the best figure.
            foreach (var figure in rectangleFigures)
            {
                // Figures in rectangleFigures are read as PolylineFigure and tested as polygons
                // through their Points.
                PolylineFigure polyline = figure as PolylineFigure;
                PointD[] pointDs = polyline.Points;
                if (GeometryUtil.IsPointInPolygon(point.X, point.Y, pointDs))
                {
                    _symbolFlag = true;
                    break;
                }
            }

            foreach (var figure in circleFigures)
            {
                CircleFigure circle = figure as CircleFigure;
                if (GeometryUtil.IsPointInCircle(point.X, point.Y, circle))
                {
                    _backgroundRectFlag = true;
                    break;
                }
            }

            foreach (var figure in symbolFigures)
            {
                RectangleFigure rect = figure as RectangleFigure;
                if (GeometryUtil.IsPointInRectangle(point.X,point.Y,rect.FitBox.Left,rect.FitBox.Right,rect.FitBox.Top,rect.FitBox.Bottom))
                {
                    _optionCircleFlag = true;
                    break;
                }
            }

            // Segments need not contain the point, only lie within the range that
            // IsPointInSegmentRange checks with 100.
            foreach (var figure in segmentFigures)
            {
                SegmentFigure segment = figure as SegmentFigure;
                if (GeometryUtil.IsPointInSegmentRange(point.X, point.Y, segment.X1, segment.Y1, segment.X2, segment.Y2, 100))
                {
                    _segmentFlag = true;
                    break;
                }
            }

            // Only one branch runs, in this priority, even when the point lies in several kinds of
            // figure.
            if (_symbolFlag)
            {
                PointD boxLeftPoint = new PointD();
                PointD boxLeftPoint1 = new PointD();
                double minLeftPoint = double.MaxValue;
                double minRightPoint = double.MaxValue;

                // Among all polygons containing the point, this keeps the FitBox corner nearest
                // the click: (Left, Top) for 0, (Right, Bottom) for 1. Example: for a click at
                // (12,8) inside boxes whose Left/Top are (10,10) and (2,3), the distances are
                // about 2.83 and 11.2, so (10,10) wins.
                foreach (var figure in rectangleFigures)
                {
                    PolylineFigure polyline = figure as PolylineFigure;
                    PointD[] pointDs = polyline.Points;
                    if (GeometryUtil.IsPointInPolygon(point.X, point.Y, pointDs))
                    {
                        if (clickConunt == 0)
                        {
                            boxLeftPoint.X = polyline.FitBox.Left;
                            boxLeftPoint.Y = polyline.FitBox.Top;
                            double distanceLeft = Math.Abs(GeometryUtil.GetDistance(boxLeftPoint, point));
                            if (distanceLeft < minLeftPoint)
                            {
                                minLeftPoint = distanceLeft;
                                boxLeftPoint1 = boxLeftPoint;
                            }
                        }

                        if (clickConunt == 1)
                        {
                            boxLeftPoint.X = polyline.FitBox.Right;
                            boxLeftPoint.Y = polyline.FitBox.Bottom;
                            double distanceLeft = Math.Abs(GeometryUtil.GetDistance(boxLeftPoint, point));
                            if (distanceLeft < minRightPoint)
                            {
                                minRightPoint = distanceLeft;
                                boxLeftPoint1 = boxLeftPoint;
                            }
                        }
                    }
                }

                // (0,0) is treated as "no corner chosen", and the click point is returned instead.
                if (boxLeftPoint1.X == 0 && boxLeftPoint1.Y == 0)
                    return point;
                else
                    return boxLeftPoint1;
            }
            else if (_optionCircleFlag)
            {
                PointD boxLeftPoint = new PointD();
                PointD boxLeftPoint1 = new PointD();
                double minLeftPoint = double.MaxValue;
                double minRightPoint = double.MaxValue;

                // Makes the same corner choice as the polygon branch, using the FitBox of each
                // RectangleFigure that contains the point.
                foreach (var figure in symbolFigures)
                {
                    RectangleFigure rect = figure as RectangleFigure;
                    if (GeometryUtil.IsPointInRectangle(point.X, point.Y, rect.FitBox.Left, rect.FitBox.Right, rect.FitBox.Top, rect.FitBox.Bottom))
                    {
                        if (clickConunt == 0)
                        {
                            boxLeftPoint.X = rect.FitBox.Left;
                            boxLeftPoint.Y = rect.FitBox.Top;
                            double distanceLeft = Math.Abs(GeometryUtil.GetDistance(boxLeftPoint, point));
                            if (distanceLeft < minLeftPoint)
                            {
                                minLeftPoint = distanceLeft;
                                boxLeftPoint1 = boxLeftPoint;
                            }
                        }

                        if (clickConunt == 1)
                        {
                            boxLeftPoint.X = rect.FitBox.Right;
                            boxLeftPoint.Y = rect.FitBox.Bottom;
                            double distanceLeft = Math.Abs(GeometryUtil.GetDistance(boxLeftPoint, point));
                            if (distanceLeft < minRightPoint)
                            {
                                minRightPoint = distanceLeft;
                                boxLeftPoint1 = boxLeftPoint;
                            }
                        }
                    }
                }

                if (boxLeftPoint1.X == 0 && boxLeftPoint1.Y == 0)
                    return point;
                else
                    return boxLeftPoint1;
            }
            else if (_backgroundRectFlag)
            {
                PointD boxLeftPoint = new PointD();
                PointD boxLeftPoint1 = new PointD();
                double minLeftPoint = double.MaxValue;
                double minRightPoint = double.MaxValue;

                // Every circle containing the point becomes a candidate.
                foreach (var figure in circleFigures)
                {
                    CircleFigure circle = figure as CircleFigure;
                    if (GeometryUtil.IsPointInCircle(point.X, point.Y, circle))
                    {
                        circleFigures1.Add(circle);
                    }
                }

                List<TPair<double, PointD, CircleFigure>> distanceAndIntersectionPointDs
                   = new List<TPair<double, PointD, CircleFigure>>();

                int indexUsedToRecordCircle = 0;

                // Each candidate is ranked by the distance from the click to its closest point on
                // the circle; that closest point only ranks circles and is never returned.
                foreach (var item in circleFigures1)
                {
                    PointD intersectionPoint = GeometryUtil.ClosestPointOnCircle(point.X, point.Y, item.CenterX, item.CenterY, item.Radius);

                    double distant = GeometryUtil.GetDistance(point.X, point.Y, intersectionPoint.X, intersectionPoint.Y);

                    TPair<double, PointD, CircleFigure> distanceAndIntersectionPointD
                        = new TPair<double, PointD, CircleFigure>(distant, intersectionPoint, item);

                    distanceAndIntersectionPointDs.Add(distanceAndIntersectionPointD);
                }

                double minDistance = double.MaxValue;
                // Strict < keeps the earliest candidate when distances tie.
                for (int i=0;i<distanceAndIntersectionPointDs.Count;i++)
                {
                    if (distanceAndIntersectionPointDs[i].First < minDistance)
                    {
                        minDistance = distanceAndIntersectionPointDs[i].First;

                        indexUsedToRecordCircle = i;
                    }
                }

                // Guards the indexing below: with no candidate, the click comes back unchanged.
                if (distanceAndIntersectionPointDs.Count == 0)
                    return point;

                // The result is a corner of the chosen circle's bounding square. Example: center
                // (10,20) with radius 5 gives (5,25) for 0 and (15,15) for 1.
                if (clickConunt == 0)
                {
                    boxLeftPoint.X = distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.CenterX - distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.Radius;
                    boxLeftPoint.Y = distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.CenterY + distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.Radius;
                    double distanceLeft = Math.Abs(GeometryUtil.GetDistance(boxLeftPoint, point));
                    if (distanceLeft < minLeftPoint)
                    {
                        minLeftPoint = distanceLeft;
                        boxLeftPoint1 = boxLeftPoint;
                    }
                }

                if (clickConunt == 1)
                {
                    boxLeftPoint.X = distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.CenterX + distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.Radius;
                    boxLeftPoint.Y = distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.CenterY - distanceAndIntersectionPointDs[indexUsedToRecordCircle].Third.Radius;
                    double distanceLeft = Math.Abs(GeometryUtil.GetDistance(boxLeftPoint, point));
                    if (distanceLeft < minRightPoint)
                    {
                        minRightPoint = distanceLeft;
                        boxLeftPoint1 = boxLeftPoint;
                    }
                }

                if (boxLeftPoint1.X == 0 && boxLeftPoint1.Y==0)
                    return point;
                return boxLeftPoint1;
            }
            else if (_segmentFlag)
            {
                // Rays are cast from the click: clickConunt 0 uses vectorUp and vectorLeft, and 1
                // uses vectorDown and vectorRight.
                Vector2D vectorUp = new Vector2D(0, 1);
                Vector2D vectorDown = new Vector2D(0, -1);
                Vector2D vectorLeft = new Vector2D(-1, 0);
                Vector2D vectorRight = new Vector2D(1, 0);
                Vector2D clickPoint = new Vector2D(point.X, point.Y);

                PointD resultPointD = new PointD();

                // sf1 ends as the nearest segment hit by the vertical ray, and sf2 as the nearest
                // hit by the horizontal ray.
                SegmentFigure sf1=null;
                SegmentFigure sf2=null;

                double minLeftDistance = Double.MaxValue;
                double minRightDistance = Double.MaxValue;

                // Example: for a click at (5,5) with 0, the +Y ray meets segment (0,10)-(10,10) at
                // (5,10), and the -X ray meets (0,0)-(0,10) at (0,5), making them sf1 and sf2.
                foreach (var figure in segmentFigures)
                {
                    SegmentFigure segment = figure as SegmentFigure;
                    // RayRay receives the segment as a ray from (X1,Y1) in the direction (X2-X1,
                    // Y2-Y1), with tolerance 1e-08.
                    Vector2D segment1Vector = new Vector2D(segment.X1, segment.Y1);
                    Vector2D segmentVector = new Vector2D(segment.X2-segment.X1, segment.Y2-segment.Y1);

                    if (segment != null)
                    {
                        if (clickConunt == 0)
                        {
                            PointD intersectionPoint = IntersectionAlgorithm.RayRay(clickPoint, vectorUp,segment1Vector,segmentVector,1e-08);
                            if (!intersectionPoint.IsEmpty)
                            {
                                // A segment counts only when the ray's hit point lies on it.
                                if (IntersectionAlgorithm.IsPointOnLineSegment(intersectionPoint.X, intersectionPoint.Y, segment.X1, segment.Y1, segment.X2, segment.Y2))
                                {
                                    double distanceLeft = Math.Abs(GeometryUtil.GetDistance(intersectionPoint, point));
                                    if (distanceLeft < minLeftDistance)
                                    {
                                        minLeftDistance = distanceLeft;
                                        resultPointD = intersectionPoint;
                                        sf1 = segment;
                                    }
                                }
                            }

                            // The horizontal ray keeps its own minimum, minRightDistance, so the
                            // two directions track separate nearest segments.
                            PointD intersectionPoint2 = IntersectionAlgorithm.RayRay(clickPoint, vectorLeft, segment1Vector, segmentVector,1e-08);
                            if (!intersectionPoint2.IsEmpty)
                            {
                                if (IntersectionAlgorithm.IsPointOnLineSegment(intersectionPoint2.X, intersectionPoint2.Y, segment.X1, segment.Y1, segment.X2, segment.Y2))
                                {
                                    double distanceLeft = Math.Abs(GeometryUtil.GetDistance(intersectionPoint2, point));
                                    if (distanceLeft< minRightDistance)
                                    {
                                        minRightDistance = distanceLeft;
                                        resultPointD = intersectionPoint2;
                                        sf2 = segment;
                                    }
                                }
                            }
                        }

                        // For 1 the same search runs with the downward and rightward rays.
                        if (clickConunt == 1)
                        {
                            PointD intersectionPoint = IntersectionAlgorithm.RayRay(clickPoint, vectorDown, segment1Vector, segmentVector,1e-08);
                            if (!intersectionPoint.IsEmpty)
                            {
                                if (IntersectionAlgorithm.IsPointOnLineSegment(intersectionPoint.X, intersectionPoint.Y, segment.X1, segment.Y1, segment.X2, segment.Y2))
                                {
                                    double distanceLeft = Math.Abs(GeometryUtil.GetDistance(intersectionPoint, point));
                                    if (distanceLeft < minLeftDistance)
                                    {
                                        minLeftDistance = distanceLeft;
                                        resultPointD = intersectionPoint;
                                        sf1 = segment;
                                    }
                                }
                            }

                            PointD intersectionPoint2 = IntersectionAlgorithm.RayRay(clickPoint, vectorRight, segment1Vector, segmentVector,1e-08);
                            if (!intersectionPoint2.IsEmpty)
                            {
                                if (IntersectionAlgorithm.IsPointOnLineSegment(intersectionPoint2.X, intersectionPoint2.Y, segment.X1, segment.Y1, segment.X2, segment.Y2))
                                {
                                    double distanceLeft = Math.Abs(GeometryUtil.GetDistance(intersectionPoint2, point));
                                    if (distanceLeft < minRightDistance)
                                    {
                                        minRightDistance = distanceLeft;
                                        resultPointD = intersectionPoint2;
                                        sf2 = segment;
                                    }
                                }
                            }
                        }
                    }
                }

                // Both rays must have found a segment; otherwise control falls through to return
                // the click point. The answer is the point SegmentSegment gives for sf1 and sf2,
                // with (0,0) treated as none.
                if (sf1 != null && sf2 != null)
                {
                    PointD point1= IntersectionAlgorithm.SegmentSegment(sf1.X1, sf1.Y1, sf1.X2, sf1.Y2, sf2.X1, sf2.Y1, sf2.X2, sf2.Y2);
                    if (point1.X==0 && point1.Y==0)
                        return point;

                    point.X = point1.X;
                    point.Y = point1.Y;
                    return point;
                }
            }
            // Reached when no flag is set, or when the segment branch found fewer than two
            // segments.
            return point;
        }
    }
}
