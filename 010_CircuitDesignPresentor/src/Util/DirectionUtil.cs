/*
 * Derives the four orthogonal directions (Right, Up, Left, Down) and axes from points, segments,
 * rotation angles and figure geometry in circuit diagrams. Most tests use GeometryUtil.AreEqual
 * with a tolerance, and Y is treated as growing upward: a larger end Y gives Up. Pin, plug and
 * jack directions build on one another: a jack takes the direction of its matched plug, reversed
 * by default, and a plug's direction comes from its pin placement segment relative to the plug's
 * center. Angle, GetDirectionFromAngle and the static angle table convert between directions and
 * the angles 0, 90, 180 and 270. Any input that fits no case yields Direction.NotDefined.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using ZenbeNex.Util;
using System.Windows.Forms;
using ZenbeNex.Geometries;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Util
{
    public static class DirectionUtil
    {
        /// <summary>
        /// Maps exactly the four angles 0, 90, 180 and 270 to directions; it is the inverse of
        /// Angle for the four defined directions.
        /// </summary>
        private static Dictionary<int, Direction> _dirFromAngles;
        static DirectionUtil()
        {
            _dirFromAngles = new Dictionary<int, Direction>() 
            {
                {0, Direction.Right}, 
                {90, Direction.Up},
                {180, Direction.Left},
                {270, Direction.Down}
            };
        }

        /// <summary>
        /// Rectangle에 대한 4개의 Connector에 대해 방향을 도출한다. 
        /// </summary>
        /// <param name="index">(0 = LeftTop, 1 = RightTop, 2 = RightBottom, 3 = LeftBottom)</param>
        public static Direction GetConnectorDirectionFromCornerPoints(int index, PointD startPoint, PointD endPoint)
        {
            // Only the X order of the two points decides the result, and equal X gives NotDefined;
            // for example, index 0 with start.X = 1 and end.X = 5 gives Down, and index 2 with the
            // same points gives Right.
            switch (index)
            {
                case 0:
                    if (startPoint.X < endPoint.X) return Direction.Down;
                    if (startPoint.X > endPoint.X) return Direction.Left;
                    return Direction.NotDefined;
                case 1:
                    if (startPoint.X < endPoint.X) return Direction.Up;
                    if (startPoint.X > endPoint.X) return Direction.Left;
                    return Direction.NotDefined;
                case 2:
                    if (startPoint.X < endPoint.X) return Direction.Right;
                    if (startPoint.X > endPoint.X) return Direction.Up;
                    return Direction.NotDefined;
                case 3:
                    if (startPoint.X < endPoint.X) return Direction.Right;
                    if (startPoint.X > endPoint.X) return Direction.Down;
                    return Direction.NotDefined;
            }
            // Reached for any index outside 0 to 3.
            return Direction.NotDefined;
        }

        public static Direction GetDrawDirectionFromTwoPoints(PointD startPoint, PointD endPoint)
        {
            Direction dir = Direction.NotDefined;
            // A change in X counts only when Y also differs, so a purely horizontal pair such as
            // (0,0) and (5,0) gives NotDefined, while (0,0) and (5,3) gives Right.
            if (startPoint.X < endPoint.X && !GeometryUtil.AreEqual(startPoint.Y, endPoint.Y)) dir = Direction.Right;
            if (startPoint.X > endPoint.X && !GeometryUtil.AreEqual(startPoint.Y, endPoint.Y)) dir = Direction.Left;
            return dir;
        }

        public static Direction GetOrthogonalDirection(PointD startPoint, PointD endPoint)
        {
            Direction dir = Direction.NotDefined;
            // Exact X and Y comparisons pick the sign after the tolerance test; coincident points
            // match neither strict test, so they stay NotDefined.
            if (GeometryUtil.AreEqual(startPoint.Y, endPoint.Y))
            {
                if (startPoint.X < endPoint.X) dir = Direction.Right;
                if (startPoint.X > endPoint.X) dir = Direction.Left;
            }
            if (GeometryUtil.AreEqual(startPoint.X, endPoint.X))
            {
                if (startPoint.Y < endPoint.Y) dir = Direction.Up;
                if (startPoint.Y > endPoint.Y) dir = Direction.Down;
            }

            return dir;
        }

        public static Direction CheckHorizontalDirection(PointD startPoint, PointD endPoint)
        {
            // Within tolerance of each other, the X values count as equal, so (2,0) and (2,7) give
            // NotDefined, and (2,0) and (5,0) give Right.
            if (GeometryUtil.AreEqual(startPoint.X, endPoint.X))
            {
                return Direction.NotDefined;
            }
            else
            {
                if (startPoint.X < endPoint.X) return Direction.Right;
                else if (startPoint.X > endPoint.X) return Direction.Left;
                else return Direction.NotDefined;
            }
        }

        public static Direction CheckVerticalDirection(PointD startPoint, PointD endPoint)
        {
            if (GeometryUtil.AreEqual(startPoint.Y, endPoint.Y))
            {
                return Direction.NotDefined;
            }
            else
            {
                // Increasing Y is Up and decreasing Y is Down, as in GetOrthogonalDirection.
                if (startPoint.Y < endPoint.Y) return Direction.Up;
                else if (startPoint.Y > endPoint.Y) return Direction.Down;
                else return Direction.NotDefined;
            }
        }

        /// <summary>
        /// Names the axis along which the segment varies, with tolerance 0.0001: (0,0)-(0,5) gives
        /// Y, (0,0)-(5,0) gives X, while a diagonal or a single point gives NotDefined.
        /// </summary>
        public static Coordinate GetCoordinate(double x1, double y1, double x2, double y2)
        {
            if (GeometryUtil.AreEqual(x1, x2, tor: 0.0001))
            {
                if (!GeometryUtil.AreEqual(y1, y2, tor: 0.0001)) return Coordinate.Y;
            }
            if (GeometryUtil.AreEqual(y1, y2, tor: 0.0001))
            {
                if (!GeometryUtil.AreEqual(x1, x2, tor: 0.0001)) return Coordinate.X;
            }

            return Coordinate.NotDefined;
        }

        public static Coordinate GetCoordinateFromSegment(ILineSegment lineSegmentFig)
        {
            // A null segment is treated like a degenerate one rather than raising an error.
            if (lineSegmentFig == null) return Coordinate.NotDefined;

            double x1 = lineSegmentFig.X1;
            double y1 = lineSegmentFig.Y1;
            double x2 = lineSegmentFig.X2;
            double y2 = lineSegmentFig.Y2;

            return GetCoordinate(x1, y1, x2, y2);
        }

        /// <summary>
        /// Returns the direction from the figure's FitBox center toward an axis-aligned segment;
        /// for a vertical segment at x = 10 and a center x of 4 the result is Right, and a center
        /// lying on the segment's line gives NotDefined.
        /// </summary>
        public static Direction GetSegmentDirectionFromCenterPoint(IFigure fig, IFigure segmentFig)
        {
            SegmentFigure segFig = segmentFig as SegmentFigure;
            // The segment must be a SegmentFigure; any other figure type gives NotDefined.
            if (fig == null || segFig == null) return Direction.NotDefined;

            double x1 = segFig.X1;
            double y1 = segFig.Y1;
            double x2 = segFig.X2;
            double y2 = segFig.Y2;
            double x = fig.FitBox.CenterX;
            double y = fig.FitBox.CenterY;

            if (GeometryUtil.AreEqual(x1, x2, tor: 0.0001))
            {
                if (x < x1) return Direction.Right;
                else if (x > x1) return Direction.Left;
            }
            else if (GeometryUtil.AreEqual(y1, y2, tor: 0.0001))
            {
                // For a horizontal segment, a center below it (smaller Y) gives Up, in line with Y
                // growing upward.
                if (y < y1) return Direction.Up;
                else if (y > y1) return Direction.Down;
            }

            return Direction.NotDefined;
        }

        /// <summary>
        /// Plug, Jack, Device에 대한 연관 Pin의 방향을 구한다. 
        /// Plug, Jack은 Figure의 FitBox로 방향을 계산하며 KDS의 경우 (wing 제외한)body에 대해 방향을 계산한다. 
        /// Device는 KDS에서 15도 단위로 회전이 발생하므로 본 함수를 사용할 수 없게 되었다. 
        /// </summary>
        public static Direction GetPinDirectionFromPinOwner(ICircuitDesign design, IFigure pinOwnerFig, PointD p, double tor)
        {
            if (design == null || pinOwnerFig == null) return Direction.NotDefined;

            // default box type
            RectangleFigure rect = new RectangleFigure(pinOwnerFig.FitBox);

            // KDS Plug
            SchmConn tsc = FindQueries.Schm(design, pinOwnerFig);
            if (tsc != null)
            {
                Rectangle2D bodyRect = GeometryHelper.ExtractPinPlacementBound(pinOwnerFig, tsc.Type);
                if (bodyRect != null) rect = new RectangleFigure(bodyRect);
            }

            PointD[] rectPts = GeometryUtil.Get4Points(rect);
            for (int i = 0; i < 4; i++)
            {
                PointD p2d = rectPts[i];
                // A pin within tor of a corner touches two edges at once, so it is given
                // NotDefined instead of an edge direction.
                if (GeometryUtil.AreEqual(p2d.X, p.X, tor) && GeometryUtil.AreEqual(p2d.Y, p.Y, tor))
                {
                    return Direction.NotDefined;
                }
            }

            // The intersection points are only output buffers; just the boolean result is used.
            PointD temp1 = PointD.Empty;
            PointD temp2 = PointD.Empty;
            // Each edge between consecutive corner points is tested against a circle of radius tor
            // around the pin, in the order 0-1, 1-2, 2-3, 3-0, and the first hit decides; a pin
            // off every edge gives NotDefined.
            if (IntersectionAlgorithm.SegmentCircleIntersection(rectPts[0], rectPts[1], p, tor, ref temp1, ref temp2)) return Direction.Left;
            if (IntersectionAlgorithm.SegmentCircleIntersection(rectPts[1], rectPts[2], p, tor, ref temp1, ref temp2)) return Direction.Up;
            if (IntersectionAlgorithm.SegmentCircleIntersection(rectPts[2], rectPts[3], p, tor, ref temp1, ref temp2)) return Direction.Right;
            if (IntersectionAlgorithm.SegmentCircleIntersection(rectPts[3], rectPts[0], p, tor, ref temp1, ref temp2)) return Direction.Down;

            return Direction.NotDefined;
        }

        public static Direction GetPinDirectionFromPinOwner(ICircuitDesign design, IFigure pinOwnerFig, IFigure pinFig)
        {
            ICircle circle = pinFig as ICircle;
            // Only circular pin figures are supported; the pin's center is the point tested
            // against the owner's edges.
            if (circle == null) return Direction.NotDefined;

            PointD p = new PointD(circle.CenterX, circle.CenterY);
            // The tolerance scales with the grid; for example, a MinGrid of 5 gives a radius of
            // 0.5.
            double tor = CircuitAppSettings.MinGrid * 0.1;
            return GetPinDirectionFromPinOwner(design, pinOwnerFig, p, tor);
        }

        public static Direction GetDeviceDirection(IFigure devFig)
        {
            CompoundFigure compFig = devFig as CompoundFigure;
            if (compFig == null) return Direction.NotDefined;

            // The angle is rounded to a whole degree, so 89.6 counts as 90 and gives Up; any
            // rotation other than 0 or 90, such as 180 or 270, gives NotDefined.
            double angle = Math.Round(compFig.RotationAngle);
            if (angle == 0)
            {
                return Direction.Right;
            }
            else if (angle == 90)
            {
                return Direction.Up;
            }
            else
            {
                return Direction.NotDefined;
            }
        }

        public static Direction GetPlugDirection(IFigure plugFig)
        {
            // NotDefined when the plug has no pin placement segment; otherwise the result is the
            // direction from the plug's center toward that segment.
            IFigure figSeg = GeometryHelper.ExtractPinPlacementSegmentFromPlug(plugFig);
            if (figSeg == null) return Direction.NotDefined;

            return GetSegmentDirectionFromCenterPoint(plugFig, figSeg);
        }

        public static Direction GetJackDirection(ICircuitDesign design, IFigure jackFig, bool reverse = true)
        {
            // Lookup is by the jack figure's UniqueName, and a connector with no matches yields
            // NotDefined.
            SchmConn sc = FindQueries.Schm(design, jackFig.UniqueName);
            if (sc == null) return Direction.NotDefined;
            if (!sc.ExistMatchs) return Direction.NotDefined;

            ILayer layer = AppHelper.GetLayer(design, CircuitLayerCategory.PlugJack);
            IFigure plugFig = null;
            // The first matched id found in the PlugJack layer wins, following the enumeration
            // order of MatchIds.Keys; unmatched ids are skipped.
            foreach (string id in sc.MatchIds.Keys)
            {
                plugFig = layer.FindFigure(id);
                  if (plugFig != null)
                  {
                      break;
                  }
            }
            if (plugFig == null) return Direction.NotDefined;

            return GetJackDirection(plugFig, reverse);
        }

        public static Direction GetJackDirection(IFigure plugFig, bool reverse = true)
        {
            Direction dir = GetPlugDirection(plugFig);
            // By default the jack gets the opposite of its plug's direction, so a plug facing
            // Right gives a jack facing Left; NotDefined stays NotDefined.
            if (reverse) return ReverseDirection(dir);

            return dir;
        }

        public static Direction ReverseDirection(Direction direct)
        {
            Direction nextDir = Direction.NotDefined;
            switch (direct)
            {
                case Direction.Right: return Direction.Left;
                case Direction.Left: return Direction.Right;
                case Direction.Up: return Direction.Down;
                case Direction.Down: return Direction.Up;
                default: return nextDir;
            }
        }

        /// <summary>
        /// Direction의 각도를 int로 가져온다. 디바이스 방향 표시를 위해 사용한다. 
        /// </summary>
        public static int Angle(Direction dir)
        {
            // NotDefined maps to 0, the same value as Right, so the result alone cannot tell them
            // apart.
            switch (dir)
            {
                case Direction.Right: return 0;
                case Direction.Up: return 90;
                case Direction.Left: return 180;
                case Direction.Down: return 270;
                default: return 0;
            }
        }

        public static Direction GetDirectionFromAngle(double angle)
        {
            double actAngle = angle;
            // Only one turn is removed, so 450 becomes 90 (Up), but 810 becomes 450 and gives
            // NotDefined.
            if (angle > 360) actAngle = angle - 360;

            double tor = 0.001;
            double min = 360 - tor;
            double max = 360 + tor;
            if (actAngle > min && actAngle < max) return Direction.Right;
            // Any value below 0.001, including negative angles, counts as Right, as do values
            // within 0.001 of 360.
            if (actAngle < tor) return Direction.Right;

            min = 90 - tor;
            max = 90 + tor;
            if (actAngle > min && actAngle < max) return Direction.Up;
            min = 180 - tor;
            max = 180 + tor;
            if (actAngle > min && actAngle < max) return Direction.Left;
            min = 270 - tor;
            max = 270 + tor;
            if (actAngle > min && actAngle < max) return Direction.Down;

            return Direction.NotDefined;
        }

        public static Direction FromAngleDirection(int angle)
        {
            // A dictionary lookup, so any angle other than 0, 90, 180 or 270 throws
            // KeyNotFoundException instead of returning NotDefined.
            return _dirFromAngles[angle];
        }

        public static bool IsOrthogonal(Coordinate cdnOne, Coordinate cdnTwo)
        {
            // True only for one X and one Y in either order; a matching pair or any NotDefined
            // gives false.
            if (cdnOne == Coordinate.NotDefined || cdnTwo == Coordinate.NotDefined) return false;
            if (cdnOne == Coordinate.X && cdnTwo == Coordinate.Y) return true;
            if (cdnOne == Coordinate.Y && cdnTwo == Coordinate.X) return true;
            return false;
        }
    }
}
