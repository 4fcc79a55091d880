// Written from its callers across the tree (ZenbeNex, CircuitDesignPresentor, WiringSystem.Presentor,
// Migration.Logic.IO) because no file of the tree held it. Angles named "Angle" are in degrees,
// measured counter-clockwise from +X and kept in [0, 360); "Radian" members take radians.
namespace ZenbeNex.Util
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Lemonade;
    using Lemonade.Mathmatics;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;

    public static class GeometryUtil
    {
        /// <summary>Default tolerance of the comparisons.</summary>
        public const double Tolerance = 0.0001;

        /// <summary>Step of the unit rotation angles (the UnitAngle constants).</summary>
        public const double UnitRotateAngle = 45.0;

        // ---- comparison ------------------------------------------------------------------------

        public static bool AreEqual(double a, double b) { return Math.Abs(a - b) <= Tolerance; }

        public static bool AreEqual(double a, double b, double tolerance) { return Math.Abs(a - b) <= tolerance; }

        public static bool AreEqual(PointD a, PointD b, double tolerance)
        {
            return AreEqual(a.X, b.X, tolerance) && AreEqual(a.Y, b.Y, tolerance);
        }

        public static bool AreEqual(Vector2D a, Vector2D b, double tolerance)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            return AreEqual(a.X, b.X, tolerance) && AreEqual(a.Y, b.Y, tolerance);
        }

        /// <summary>Two segments are equal when their start and end points match.</summary>
        public static bool AreEqual(ILineSegment a, ILineSegment b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null) return false;
            return AreEqual(a.X1, b.X1) && AreEqual(a.Y1, b.Y1) && AreEqual(a.X2, b.X2) && AreEqual(a.Y2, b.Y2);
        }

        public static bool CloseToTolerance(double value) { return Math.Abs(value) < Tolerance; }

        public static bool ParameterInRange(double t, double min, double max, double tolerance)
        {
            return t >= min - tolerance && t <= max + tolerance;
        }

        /// <summary>True when value lies between a and b, in either order.</summary>
        public static bool isWithIn(double a, double b, double value)
        {
            return value >= Math.Min(a, b) - Tolerance && value <= Math.Max(a, b) + Tolerance;
        }

        /// <summary>Number of decimal digits needed to show a value below one, e.g. 0.001 gives 3.</summary>
        public static int AccuracyDigits(double value)
        {
            value = Math.Abs(value);
            if (value == 0 || value >= 1.0) return 0;
            return (int)Math.Ceiling(-Math.Log10(value) - 1e-12);
        }

        /// <summary>Tolerance for a number of decimal digits: 3 gives 0.001.</summary>
        public static double Precison(int digits) { return Math.Pow(10, -digits); }

        public static double Square(double value) { return value * value; }

        public static void Swap<T>(ref T a, ref T b) { T t = a; a = b; b = t; }

        // ---- grid ------------------------------------------------------------------------------

        /// <summary>Rounds a value to the nearest multiple of the grid step; a step of zero or less keeps it.</summary>
        public static double SnapToGrid(double value, double step)
        {
            if (step <= 0) return value;
            return Math.Round(value / step, MidpointRounding.AwayFromZero) * step;
        }

        public static PointD SnapToGrid(double x, double y, double stepX, double stepY)
        {
            return new PointD(SnapToGrid(x, stepX), SnapToGrid(y, stepY));
        }

        public static PointD SnapToGrid(PointD point, PointD step) { return SnapToGrid(point.X, point.Y, step.X, step.Y); }

        // ---- distances and angles --------------------------------------------------------------

        public static double GetDistance(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
        }

        public static double GetDistance(PointD p1, PointD p2) { return GetDistance(p1.X, p1.Y, p2.X, p2.Y); }

        /// <summary>Normalizes an angle to [0, 360): -90 becomes 270, 370 becomes 10.</summary>
        public static double GetAdjustAngle(double angle)
        {
            angle %= 360.0;
            if (angle < 0) angle += 360.0;
            if (angle >= 360.0) angle -= 360.0;
            return angle;
        }

        /// <summary>Angle of the direction from (x1, y1) to (x2, y2): pointing right gives 0, up gives 90.</summary>
        public static double GetAngle(double x1, double y1, double x2, double y2)
        {
            return GetAdjustAngle(MathUtil.RadianToDegree(Math.Atan2(y2 - y1, x2 - x1)));
        }

        public static double GetAngle(PointD p1, PointD p2) { return GetAngle(p1.X, p1.Y, p2.X, p2.Y); }

        /// <summary>Direction of the vector (x, y) in radians, in [0, 2π).</summary>
        public static double GetRadian(double x, double y)
        {
            double r = Math.Atan2(y, x);
            return r < 0 ? r + 2 * Math.PI : r;
        }

        public static double GetRadian(Vector2D vec) { return GetRadian(vec.X, vec.Y); }

        /// <summary>Angle in degrees of the point (x, y) on the circle of radius r around (cx, cy).</summary>
        public static double GetCircularRotateAngle(double cx, double cy, double r, double x, double y)
        {
            return GetAngle(cx, cy, x, y);
        }

        public static double CircularRotateAngle(double cx, double cy, double r, double x, double y)
        {
            return GetCircularRotateAngle(cx, cy, r, x, y);
        }

        /// <summary>Counter-clockwise sweep from the start angle to the end angle, in [0, 360).</summary>
        public static double GetSweepAngle(double startAngle, double endAngle) { return GetAdjustAngle(endAngle - startAngle); }

        /// <summary>End angle of a sweep laid from the start angle.</summary>
        public static double GetEndRotateAngle(double startAngle, double sweepAngle) { return GetAdjustAngle(startAngle + sweepAngle); }

        /// <summary>Rounds an angle to the nearest unit rotation angle.</summary>
        public static double GetUnitAngle(double angle) { return GetTextUnitAngle(angle, UnitRotateAngle); }

        /// <summary>Rounds an angle to the nearest multiple of the step and normalizes it.</summary>
        public static double GetTextUnitAngle(double angle, double step)
        {
            if (step <= 0) return GetAdjustAngle(angle);
            return GetAdjustAngle(Math.Round(angle / step, MidpointRounding.AwayFromZero) * step);
        }

        /// <summary>The text angle in screen space, where Y grows downward, so the turn is reversed.</summary>
        public static double GetTextRotateAngle(double angle) { return GetAdjustAngle(-angle); }

        /// <summary>Angle between the lines (x1,y1)-(x2,y2) and (x3,y3)-(x4,y4), in [0, 180].</summary>
        public static double GetInnerAngle(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        {
            double ux = x2 - x1, uy = y2 - y1, vx = x4 - x3, vy = y4 - y3;
            double lu = Math.Sqrt(ux * ux + uy * uy), lv = Math.Sqrt(vx * vx + vy * vy);
            if (lu == 0 || lv == 0) return 0;
            double c = (ux * vx + uy * vy) / (lu * lv);
            return MathUtil.RadianToDegree(Math.Acos(Math.Max(-1.0, Math.Min(1.0, c))));
        }

        /// <summary>Signed angle in degrees that turns the vector (x1, y1) onto the vector (x2, y2).</summary>
        public static double RotationAngleDegree(double x1, double y1, double x2, double y2)
        {
            return MathUtil.RadianToDegree(Math.Atan2(x1 * y2 - y1 * x2, x1 * x2 + y1 * y2));
        }

        // ---- unit rotation ---------------------------------------------------------------------

        private static RotateParameter MakeRotateParameter(double cx, double cy, double radius, double angle)
        {
            double rad = MathUtil.DegreeToRadian(angle);
            return new RotateParameter
            {
                Angle = angle,
                Radius = radius,
                LocationX = cx + radius * Math.Cos(rad),
                LocationY = cy + radius * Math.Sin(rad)
            };
        }

        /// <summary>Snaps the direction from (cx, cy) to (x, y) to the unit rotation angle; the radius is kept.</summary>
        public static RotateParameter GetUnitRotateAngleParam(double cx, double cy, double x, double y)
        {
            return MakeRotateParameter(cx, cy, GetDistance(cx, cy, x, y), GetUnitAngle(GetAngle(cx, cy, x, y)));
        }

        /// <summary>Snaps the direction from (cx, cy) to (x, y) to the nearest multiple of 90 degrees.</summary>
        public static RotateParameter GetUnitRotateAngleBy90GapParam(double cx, double cy, double x, double y)
        {
            return MakeRotateParameter(cx, cy, GetDistance(cx, cy, x, y), GetTextUnitAngle(GetAngle(cx, cy, x, y), 90.0));
        }

        /// <summary>Snaps the direction from (cx, cy) to (x, y) to the nearest of the given angles.</summary>
        public static RotateParameter GetUnitRotateAngleByAppointParam(double cx, double cy, double x, double y, List<double> angles)
        {
            double angle = GetAngle(cx, cy, x, y);
            double best = angle, bestGap = double.MaxValue;
            if (angles != null)
            {
                foreach (double a in angles)
                {
                    double gap = GetSweepAngle(a, angle);
                    gap = Math.Min(gap, 360.0 - gap);
                    if (gap < bestGap) { bestGap = gap; best = GetAdjustAngle(a); }
                }
            }
            return MakeRotateParameter(cx, cy, GetDistance(cx, cy, x, y), best);
        }

        // ---- rotation, scaling and mirroring ---------------------------------------------------

        /// <summary>The point at distance r from (cx, cy) in the direction radian.</summary>
        public static PointD GetRotatePoint(double cx, double cy, double r, double radian)
        {
            return new PointD(cx + r * Math.Cos(radian), cy + r * Math.Sin(radian));
        }

        public static PointD GetRotatePoint(PointD center, double r, double radian) { return GetRotatePoint(center.X, center.Y, r, radian); }

        public static void GetRotatePoint(double cx, double cy, double r, double radian, ref double x, ref double y)
        {
            x = cx + r * Math.Cos(radian);
            y = cy + r * Math.Sin(radian);
        }

        /// <summary>Rotates (x, y) about (cx, cy) by radian.</summary>
        public static PointD GetRotatePoint(double cx, double cy, double x, double y, double radian)
        {
            double c = Math.Cos(radian), s = Math.Sin(radian);
            double dx = x - cx, dy = y - cy;
            return new PointD(cx + dx * c - dy * s, cy + dx * s + dy * c);
        }

        public static PointD GetRotatePointByRadian(PointD center, PointD point, double radian)
        {
            return GetRotatePoint(center.X, center.Y, point.X, point.Y, radian);
        }

        /// <summary>Rotates (x, y) about (cx, cy) by angle degrees.</summary>
        public static PointD GetRotatePointByAngle(double cx, double cy, double x, double y, double angle)
        {
            return GetRotatePoint(cx, cy, x, y, MathUtil.DegreeToRadian(angle));
        }

        public static PointD GetRotatePointByAngle(PointD center, PointD point, double angle)
        {
            return GetRotatePointByAngle(center.X, center.Y, point.X, point.Y, angle);
        }

        /// <summary>Scales each point about the given point by the factor, into a new array.</summary>
        public static PointD[] GetScaleAtPoints(PointD[] points, double factor, PointD at)
        {
            var result = new PointD[points.Length];
            for (int i = 0; i < points.Length; i++)
                result[i] = new PointD(at.X + (points[i].X - at.X) * factor, at.Y + (points[i].Y - at.Y) * factor);
            return result;
        }

        /// <summary>Mirrors the points across the horizontal line y = baseValue.</summary>
        public static PointD[] GetFlipPointsByAxisX(PointD[] points, double baseValue)
        {
            var result = new PointD[points.Length];
            for (int i = 0; i < points.Length; i++) result[i] = new PointD(points[i].X, 2 * baseValue - points[i].Y);
            return result;
        }

        /// <summary>Mirrors the points across the vertical line x = baseValue.</summary>
        public static PointD[] GetFlipPointsByAxisY(PointD[] points, double baseValue)
        {
            var result = new PointD[points.Length];
            for (int i = 0; i < points.Length; i++) result[i] = new PointD(2 * baseValue - points[i].X, points[i].Y);
            return result;
        }

        /// <summary>Mirrors the point across the line through s and e.</summary>
        public static PointD GetReflectionPointAtLine(PointD point, PointD s, PointD e)
        {
            PointD foot = GetOrthogonalPoint(s, e, point);
            return new PointD(2 * foot.X - point.X, 2 * foot.Y - point.Y);
        }

        public static PointD[] GetReflectionPointAtLine(PointD[] points, PointD s, PointD e)
        {
            var result = new PointD[points.Length];
            for (int i = 0; i < points.Length; i++) result[i] = GetReflectionPointAtLine(points[i], s, e);
            return result;
        }

        // ---- centres ---------------------------------------------------------------------------

        public static PointD GetCenterPoint(double x1, double y1, double x2, double y2)
        {
            return new PointD((x1 + x2) * 0.5, (y1 + y2) * 0.5);
        }

        public static PointD GetCenterPoint(PointD p1, PointD p2) { return GetCenterPoint(p1.X, p1.Y, p2.X, p2.Y); }

        public static PointD GetCenterPoint(ILineSegment ls) { return GetCenterPoint(ls.X1, ls.Y1, ls.X2, ls.Y2); }

        public static void GetCenterPoint(double x1, double y1, double x2, double y2, out double cx, out double cy)
        {
            cx = (x1 + x2) * 0.5;
            cy = (y1 + y2) * 0.5;
        }

        /// <summary>Centre of the circle through three points; collinear points give PointD.Empty.</summary>
        public static PointD GetCenterPointFrom3Points(PointD p1, PointD p2, PointD p3)
        {
            double d = 2 * (p1.X * (p2.Y - p3.Y) + p2.X * (p3.Y - p1.Y) + p3.X * (p1.Y - p2.Y));
            if (Math.Abs(d) < 1e-12) return PointD.Empty;
            double s1 = p1.X * p1.X + p1.Y * p1.Y, s2 = p2.X * p2.X + p2.Y * p2.Y, s3 = p3.X * p3.X + p3.Y * p3.Y;
            double x = (s1 * (p2.Y - p3.Y) + s2 * (p3.Y - p1.Y) + s3 * (p1.Y - p2.Y)) / d;
            double y = (s1 * (p3.X - p2.X) + s2 * (p1.X - p3.X) + s3 * (p2.X - p1.X)) / d;
            return new PointD(x, y);
        }

        public static void GetCenterPointFrom3Points(PointD p1, PointD p2, PointD p3, ref PointD center)
        {
            center = GetCenterPointFrom3Points(p1, p2, p3);
        }

        // ---- lines and segments ----------------------------------------------------------------

        /// <summary>Coefficients of the line A·x + B·y + C = 0 through the two points.</summary>
        public static void GetLineImplicitEquation(double x1, double y1, double x2, double y2, ref double a, ref double b, ref double c)
        {
            a = y2 - y1;
            b = x1 - x2;
            c = x2 * y1 - x1 * y2;
        }

        /// <summary>As GetLineImplicitEquation, scaled so that a² + b² = 1.</summary>
        public static void NormalizedImplicitLineForm(double x1, double y1, double x2, double y2, out double a, out double b, out double c)
        {
            a = 0; b = 0; c = 0;
            GetLineImplicitEquation(x1, y1, x2, y2, ref a, ref b, ref c);
            double n = Math.Sqrt(a * a + b * b);
            if (n > 0) { a /= n; b /= n; c /= n; }
        }

        /// <summary>Foot of the perpendicular from (x, y) to the line a·x + b·y + c = 0.</summary>
        public static PointD PointPerpendicular(double a, double b, double c, double x, double y)
        {
            double n = a * a + b * b;
            if (n == 0) return new PointD(x, y);
            double d = (a * x + b * y + c) / n;
            return new PointD(x - a * d, y - b * d);
        }

        /// <summary>Projection of the point onto the (infinite) line through p1 and p2.</summary>
        public static PointD GetOrthogonalPoint(PointD p1, PointD p2, PointD point)
        {
            double t = LinearParameter(point.X, point.Y, p1.X, p1.Y, p2.X, p2.Y);
            return LinePoint(p1.X, p1.Y, p2.X, p2.Y, t);
        }

        /// <summary>Parameter of the projection of (x, y) on the line from (x1, y1) (0) to (x2, y2) (1).</summary>
        public static double LinearParameter(double x, double y, double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1, dy = y2 - y1;
            double len2 = dx * dx + dy * dy;
            if (len2 == 0) return 0;
            return ((x - x1) * dx + (y - y1) * dy) / len2;
        }

        public static double LinearParameter(PointD p, double x1, double y1, double x2, double y2) { return LinearParameter(p.X, p.Y, x1, y1, x2, y2); }

        public static double LinearParameter(PointD p, PointD s, PointD e) { return LinearParameter(p.X, p.Y, s.X, s.Y, e.X, e.Y); }

        /// <summary>The point at parameter t on the line from (x1, y1) to (x2, y2).</summary>
        public static PointD LinePoint(double x1, double y1, double x2, double y2, double t)
        {
            return new PointD(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t);
        }

        public static PointD GetPointOnLineSegment(ILineSegment ls, double t) { return LinePoint(ls.X1, ls.Y1, ls.X2, ls.Y2, t); }

        public static double GetLineSegmentParameter(ILineSegment ls, PointD point)
        {
            return LinearParameter(point.X, point.Y, ls.X1, ls.Y1, ls.X2, ls.Y2);
        }

        /// <summary>
        /// Parameter of the point's projection on the segment, found from the distance to the start and
        /// the perpendicular distance already measured.
        /// </summary>
        public static double GetLineSegmentParameter(ILineSegment ls, PointD point, double perpendicular)
        {
            double len = GetDistance(ls.X1, ls.Y1, ls.X2, ls.Y2);
            if (len == 0) return 0;
            double d = GetDistance(ls.X1, ls.Y1, point.X, point.Y);
            double along = Math.Sqrt(Math.Max(0, d * d - perpendicular * perpendicular));
            double sign = (point.X - ls.X1) * (ls.X2 - ls.X1) + (point.Y - ls.Y1) * (ls.Y2 - ls.Y1) < 0 ? -1 : 1;
            return sign * along / len;
        }

        /// <summary>Y of the line through (x1, y1) and (x2, y2) at x; a vertical line gives y1.</summary>
        public static double GetYPointOnSegment(double x, double x1, double y1, double x2, double y2)
        {
            if (x1 == x2) return y1;
            return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
        }

        /// <summary>Signed distance from (x, y) to the line from (sx, sy) to (ex, ey): positive on the left.</summary>
        public static double GetPerpendicularDistance(double sx, double sy, double ex, double ey, double x, double y)
        {
            double len = GetDistance(sx, sy, ex, ey);
            if (len == 0) return GetDistance(sx, sy, x, y);
            return ((ex - sx) * (y - sy) - (ey - sy) * (x - sx)) / len;
        }

        public static double GetPerpendicularDistance(ILineSegment ls, PointD point)
        {
            return GetPerpendicularDistance(ls.X1, ls.Y1, ls.X2, ls.Y2, point.X, point.Y);
        }

        public static PointD ClosestPointOnLineSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            return ClosestPointOnLineSegment(x, y, x1, y1, x2, y2, 0.0);
        }

        /// <summary>Closest point of the segment to (x, y); a segment shorter than the tolerance gives its start.</summary>
        public static PointD ClosestPointOnLineSegment(double x, double y, double x1, double y1, double x2, double y2, double tolerance)
        {
            if (GetDistance(x1, y1, x2, y2) <= tolerance) return new PointD(x1, y1);
            double t = Math.Max(0.0, Math.Min(1.0, LinearParameter(x, y, x1, y1, x2, y2)));
            return LinePoint(x1, y1, x2, y2, t);
        }

        public static double GetDistancePointToSegment(PointD point, ILineSegment ls)
        {
            PointD c = ClosestPointOnLineSegment(point.X, point.Y, ls.X1, ls.Y1, ls.X2, ls.Y2);
            return GetDistance(point, c);
        }

        /// <summary>Closest point to (x, y) on the ray from (ox, oy) along dir.</summary>
        public static PointD ClosestPointOnRay(double x, double y, double ox, double oy, Vector2D dir)
        {
            double t = LinearParameter(x, y, ox, oy, ox + dir.X, oy + dir.Y);
            return LinePoint(ox, oy, ox + dir.X, oy + dir.Y, Math.Max(0.0, t));
        }

        /// <summary>True when (x, y) lies in the bounding box of the segment widened by the tolerance.</summary>
        public static bool IsPointInSegmentRange(double x, double y, double x1, double y1, double x2, double y2, double tolerance)
        {
            return x >= Math.Min(x1, x2) - tolerance && x <= Math.Max(x1, x2) + tolerance
                && y >= Math.Min(y1, y2) - tolerance && y <= Math.Max(y1, y2) + tolerance;
        }

        /// <summary>
        /// True when (x, y) is within the tolerance of the segment. With checkEnds false the ends are
        /// included; with true a point within the tolerance of either end is not counted.
        /// </summary>
        public static bool IsPointOnSegment(double x, double y, double x1, double y1, double x2, double y2, double tolerance, bool checkEnds)
        {
            PointD c = ClosestPointOnLineSegment(x, y, x1, y1, x2, y2);
            if (GetDistance(x, y, c.X, c.Y) > tolerance) return false;
            if (checkEnds && (GetDistance(x, y, x1, y1) <= tolerance || GetDistance(x, y, x2, y2) <= tolerance)) return false;
            return true;
        }

        /// <summary>The segment moved by the distance to its left (upper) side.</summary>
        public static ILineSegment GetOffsetLineSegmentOnUpper(ILineSegment ls, double distance)
        {
            double len = GetDistance(ls.X1, ls.Y1, ls.X2, ls.Y2);
            if (len == 0) return new LineSegment(ls);
            double nx = -(ls.Y2 - ls.Y1) / len * distance, ny = (ls.X2 - ls.X1) / len * distance;
            return new LineSegment(ls.X1 + nx, ls.Y1 + ny, ls.X2 + nx, ls.Y2 + ny);
        }

        /// <summary>The segment moved by the distance to its right (lower) side.</summary>
        public static ILineSegment GetOffsetLineSegmentOnLower(ILineSegment ls, double distance)
        {
            return GetOffsetLineSegmentOnUpper(ls, -distance);
        }

        /// <summary>
        /// Points of the chain of offset segments: consecutive segments are joined at the crossing of
        /// their lines (parallel ones at the shared end); a closed chain also joins the last to the first.
        /// </summary>
        public static List<PointD> GetOffsetPoints(List<ILineSegment> lines, bool closed)
        {
            var result = new List<PointD>();
            int n = lines.Count;
            if (n == 0) return result;
            for (int i = 0; i < n; i++)
            {
                bool hasPrev = i > 0 || closed;
                if (!hasPrev) { result.Add(new PointD(lines[i].X1, lines[i].Y1)); continue; }
                result.Add(JoinPoint(lines[(i + n - 1) % n], lines[i]));
            }
            if (!closed) result.Add(new PointD(lines[n - 1].X2, lines[n - 1].Y2));
            return result;
        }

        private static PointD JoinPoint(ILineSegment a, ILineSegment b)
        {
            double d1x = a.X2 - a.X1, d1y = a.Y2 - a.Y1, d2x = b.X2 - b.X1, d2y = b.Y2 - b.Y1;
            double den = d1x * d2y - d1y * d2x;
            if (Math.Abs(den) < 1e-12) return new PointD(b.X1, b.Y1);
            double t = ((b.X1 - a.X1) * d2y - (b.Y1 - a.Y1) * d2x) / den;
            return new PointD(a.X1 + d1x * t, a.Y1 + d1y * t);
        }

        /// <summary>
        /// Widens a polyline into a closed band: the points offset by half the width on the upper side,
        /// followed by those on the lower side in reverse order.
        /// </summary>
        public static PointD[] CreateOffsettedPolygon(PointD[] points, double width)
        {
            var lines = new List<ILineSegment>();
            for (int i = 0; i + 1 < points.Length; i++)
            {
                if (AreEqual(points[i], points[i + 1], Tolerance)) continue;
                lines.Add(new LineSegment(points[i], points[i + 1]));
            }
            if (lines.Count == 0) return new PointD[0];
            var upper = new List<ILineSegment>();
            var lower = new List<ILineSegment>();
            foreach (var l in lines)
            {
                upper.Add(GetOffsetLineSegmentOnUpper(l, width * 0.5));
                lower.Add(GetOffsetLineSegmentOnLower(l, width * 0.5));
            }
            var result = GetOffsetPoints(upper, false);
            var low = GetOffsetPoints(lower, false);
            low.Reverse();
            result.AddRange(low);
            return result.ToArray();
        }

        /// <summary>
        /// Makes the end point horizontal or vertical from the start point, choosing the axis along which
        /// the mouse moved farther in pixels.
        /// </summary>
        public static void SetOrthogonalEndPoint(Point startLocation, Point mouseLocation, PointD startPoint, ref PointD endPoint)
        {
            if (Math.Abs(mouseLocation.X - startLocation.X) >= Math.Abs(mouseLocation.Y - startLocation.Y))
                endPoint = new PointD(endPoint.X, startPoint.Y);
            else
                endPoint = new PointD(startPoint.X, endPoint.Y);
        }

        /// <summary>
        /// Makes the dragged end of the segment p1-p2 horizontal or vertical from the fixed end:
        /// sizeCategory 1 (SegmentControlCategory.StartPoint) drags p1 against p2, 2 (EndPoint)
        /// drags p2 against p1. Other categories leave the point as it is.
        /// </summary>
        public static void SetOrthogonalPoint(PointD p1, PointD p2, int sizeCategory, ref PointD point)
        {
            PointD fix;
            if (sizeCategory == (int)SegmentControlCategory.StartPoint) fix = p2;
            else if (sizeCategory == (int)SegmentControlCategory.EndPoint) fix = p1;
            else return;
            if (Math.Abs(point.X - fix.X) >= Math.Abs(point.Y - fix.Y)) point = new PointD(point.X, fix.Y);
            else point = new PointD(fix.X, point.Y);
        }

        /// <summary>Makes the point at the index horizontal or vertical from the point before it.</summary>
        public static void SetOrthogonalPointOnPolyline(IPolyPoint polyline, int index, ref PointD point)
        {
            if (index <= 0 || index > polyline.NumOfPoints) return;
            PointD prev = polyline.GetPointAt(index - 1);
            if (Math.Abs(point.X - prev.X) >= Math.Abs(point.Y - prev.Y)) point = new PointD(point.X, prev.Y);
            else point = new PointD(prev.X, point.Y);
        }

        // ---- circles, arcs and ellipses --------------------------------------------------------

        public static bool IsPointInCircle(double x, double y, double cx, double cy, double r)
        {
            return GetDistance(x, y, cx, cy) <= r;
        }

        public static bool IsPointInCircle(double x, double y, ICircle circle) { return IsPointInCircle(x, y, circle.CenterX, circle.CenterY, circle.Radius); }

        public static bool IsPointInCircle(PointD p, ICircle circle) { return IsPointInCircle(p.X, p.Y, circle); }

        public static bool Contains(ICircle circle, double x, double y) { return IsPointInCircle(x, y, circle); }

        public static PointD ClosestPointOnCircle(double x, double y, double cx, double cy, double r)
        {
            double d = GetDistance(x, y, cx, cy);
            if (d == 0) return new PointD(cx + r, cy);
            return new PointD(cx + (x - cx) / d * r, cy + (y - cy) / d * r);
        }

        /// <summary>True when the direction of (x, y) from the centre lies on the counter-clockwise sweep from start to end.</summary>
        public static bool IsPointOnArc(double x, double y, double cx, double cy, double r, double startAngle, double endAngle)
        {
            double sweep = GetSweepAngle(startAngle, endAngle);
            double a = GetSweepAngle(startAngle, GetAngle(cx, cy, x, y));
            return a <= sweep + Tolerance || a >= 360.0 - Tolerance;
        }

        public static bool IsPointOnArc(PointD p, double cx, double cy, double r, double startAngle, double endAngle)
        {
            return IsPointOnArc(p.X, p.Y, cx, cy, r, startAngle, endAngle);
        }

        /// <summary>Closest point of the arc to (x, y): on the circle when the direction is inside the sweep, else the nearer end.</summary>
        public static PointD ClosestPointOnArc(double x, double y, double cx, double cy, double r, double startAngle, double endAngle)
        {
            if (IsPointOnArc(x, y, cx, cy, r, startAngle, endAngle)) return ClosestPointOnCircle(x, y, cx, cy, r);
            PointD s = GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(startAngle));
            PointD e = GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(endAngle));
            return GetDistance(x, y, s.X, s.Y) <= GetDistance(x, y, e.X, e.Y) ? s : e;
        }

        /// <summary>Box of the arc: its ends plus every axis extreme inside the sweep.</summary>
        public static MinMaxBox GetArcBoundBox(double cx, double cy, double r, double startAngle, double endAngle)
        {
            var pts = new List<PointD>
            {
                GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(startAngle)),
                GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(endAngle))
            };
            double sweep = GetSweepAngle(startAngle, endAngle);
            for (int q = 0; q < 4; q++)
            {
                if (GetSweepAngle(startAngle, q * 90.0) <= sweep) pts.Add(GetRotatePoint(cx, cy, r, MathUtil.DegreeToRadian(q * 90.0)));
            }
            return GetFitBoundBox(pts.ToArray());
        }

        /// <summary>Arc of a DXF bulge between two points (bulge = tan of a quarter of the included angle, positive counter-clockwise).</summary>
        public static Arc BulgeToArc(PointD start, PointD end, double bulge)
        {
            double chord = GetDistance(start, end);
            double theta = 4.0 * Math.Atan(bulge);
            double r = chord / (2.0 * Math.Sin(Math.Abs(theta) / 2.0));
            double mx = (start.X + end.X) / 2.0, my = (start.Y + end.Y) / 2.0;
            double h = r * Math.Cos(theta / 2.0) * Math.Sign(bulge);
            double nx = -(end.Y - start.Y) / chord, ny = (end.X - start.X) / chord;
            double cx = mx + nx * h, cy = my + ny * h;
            double sa = GetAngle(cx, cy, start.X, start.Y), ea = GetAngle(cx, cy, end.X, end.Y);
            if (bulge < 0) Swap(ref sa, ref ea);
            return new Arc(cx, cy, r, sa, ea);
        }

        /// <summary>Point at parameter angle (radians) on the ellipse whose major axis is turned by axisAngle (radians).</summary>
        public static void GetEllipsePoint(double cx, double cy, double major, double minor, double axisAngle, double paramAngle, ref double x, ref double y)
        {
            double ex = major * Math.Cos(paramAngle), ey = minor * Math.Sin(paramAngle);
            double c = Math.Cos(axisAngle), s = Math.Sin(axisAngle);
            x = cx + ex * c - ey * s;
            y = cy + ex * s + ey * c;
        }

        /// <summary>Outline points of the ellipse, every 5 degrees; the rotation angle is in degrees.</summary>
        public static List<PointD> GetEllipsePlotPoints(double cx, double cy, double major, double minor, double rotationAngle)
        {
            var result = new List<PointD>();
            double rot = MathUtil.DegreeToRadian(rotationAngle);
            for (int i = 0; i < 72; i++)
            {
                double x = 0, y = 0;
                GetEllipsePoint(cx, cy, major, minor, rot, MathUtil.DegreeToRadian(i * 5.0), ref x, ref y);
                result.Add(new PointD(x, y));
            }
            return result;
        }

        private static void ToEllipseFrame(double x, double y, double cx, double cy, double rotation, out double u, out double v)
        {
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            u = (x - cx) * c + (y - cy) * s;
            v = -(x - cx) * s + (y - cy) * c;
        }

        public static bool IsPointInEllipse(double x, double y, double cx, double cy, double major, double minor, double rotation)
        {
            if (major == 0 || minor == 0) return false;
            double u, v;
            ToEllipseFrame(x, y, cx, cy, rotation, out u, out v);
            return u * u / (major * major) + v * v / (minor * minor) <= 1.0;
        }

        /// <summary>True when (x, y) satisfies the ellipse equation within the tolerance.</summary>
        public static bool PointOnEllipse(double x, double y, double cx, double cy, double major, double minor, double rotation, double tolerance)
        {
            if (major == 0 || minor == 0) return false;
            double u, v;
            ToEllipseFrame(x, y, cx, cy, rotation, out u, out v);
            return Math.Abs(u * u / (major * major) + v * v / (minor * minor) - 1.0) <= tolerance;
        }

        /// <summary>Coefficients of A·x² + B·xy + C·y² + D·x + E·y + F = 0 of the rotated ellipse (rotation in radians).</summary>
        public static void EllipseBivariateForm(double cx, double cy, double major, double minor, double rotation,
            out double a, out double b, out double c, out double d, out double e, out double f)
        {
            double cs = Math.Cos(rotation), sn = Math.Sin(rotation);
            double a2 = major * major, b2 = minor * minor;
            a = cs * cs / a2 + sn * sn / b2;
            b = 2 * cs * sn * (1 / a2 - 1 / b2);
            c = sn * sn / a2 + cs * cs / b2;
            d = -2 * a * cx - b * cy;
            e = -b * cx - 2 * c * cy;
            f = a * cx * cx + b * cx * cy + c * cy * cy - 1;
        }

        /// <summary>Closest point of the rotated ellipse to (x, y), by refining the parameter angle until it changes less than the tolerance.</summary>
        public static PointD ClosestPointOnEllipse(double x, double y, double cx, double cy, double major, double minor, double rotation, double tolerance)
        {
            double u, v;
            ToEllipseFrame(x, y, cx, cy, rotation, out u, out v);
            double best = 0, bestD = double.MaxValue;
            for (int i = 0; i < 72; i++)
            {
                double t = i * Math.PI / 36.0;
                double dd = Square(major * Math.Cos(t) - u) + Square(minor * Math.Sin(t) - v);
                if (dd < bestD) { bestD = dd; best = t; }
            }
            for (int it = 0; it < 50; it++)
            {
                double ct = Math.Cos(best), st = Math.Sin(best);
                double ex = major * ct - u, ey = minor * st - v;
                double g = -ex * major * st + ey * minor * ct;
                double h = major * major * st * st + minor * minor * ct * ct - ex * major * ct - ey * minor * st;
                if (h == 0) break;
                double step = g / h;
                best -= step;
                if (Math.Abs(step) < tolerance) break;
            }
            double px = 0, py = 0;
            GetEllipsePoint(cx, cy, major, minor, rotation, best, ref px, ref py);
            return new PointD(px, py);
        }

        // ---- Bézier ----------------------------------------------------------------------------

        public static void BezierPoint(PointD p0, PointD p1, PointD p2, PointD p3, double t, out double x, out double y)
        {
            double mt = 1 - t;
            double b0 = mt * mt * mt, b1 = 3 * mt * mt * t, b2 = 3 * mt * t * t, b3 = t * t * t;
            x = b0 * p0.X + b1 * p1.X + b2 * p2.X + b3 * p3.X;
            y = b0 * p0.Y + b1 * p1.Y + b2 * p2.Y + b3 * p3.Y;
        }

        /// <summary>The cubic Bézier basis matrix, so that B(t) = [t³ t² t 1] · M · P.</summary>
        public static GMatrix BezierCoffs()
        {
            return new GMatrix(4, 4, new double[] { -1, 3, -3, 1, 3, -6, 3, 0, -3, 3, 0, 0, 1, 0, 0, 0 });
        }

        /// <summary>The X and Y control point columns (4 × 1) of a cubic Bézier.</summary>
        public static Pair<GMatrix, GMatrix> BezierControlPointMatrixPair(PointD p1, PointD p2, PointD p3, PointD p4)
        {
            return new Pair<GMatrix, GMatrix>(new GMatrix(4, 1, new double[] { p1.X, p2.X, p3.X, p4.X }),
                                              new GMatrix(4, 1, new double[] { p1.Y, p2.Y, p3.Y, p4.Y }));
        }

        /// <summary>Parameter of the curve point nearest to the point: a coarse scan refined by Newton steps down to the tolerance.</summary>
        public static double ClosestBezierParameter(PointD point, PointD p0, PointD p1, PointD p2, PointD p3, double tolerance)
        {
            double best = 0, bestD = double.MaxValue;
            for (int i = 0; i <= 100; i++)
            {
                double t = i / 100.0, x, y;
                BezierPoint(p0, p1, p2, p3, t, out x, out y);
                double d = Square(x - point.X) + Square(y - point.Y);
                if (d < bestD) { bestD = d; best = t; }
            }
            for (int it = 0; it < 50; it++)
            {
                double t = best, mt = 1 - t, x, y;
                BezierPoint(p0, p1, p2, p3, t, out x, out y);
                double dx = 3 * mt * mt * (p1.X - p0.X) + 6 * mt * t * (p2.X - p1.X) + 3 * t * t * (p3.X - p2.X);
                double dy = 3 * mt * mt * (p1.Y - p0.Y) + 6 * mt * t * (p2.Y - p1.Y) + 3 * t * t * (p3.Y - p2.Y);
                double ddx = 6 * mt * (p2.X - 2 * p1.X + p0.X) + 6 * t * (p3.X - 2 * p2.X + p1.X);
                double ddy = 6 * mt * (p2.Y - 2 * p1.Y + p0.Y) + 6 * t * (p3.Y - 2 * p2.Y + p1.Y);
                double g = (x - point.X) * dx + (y - point.Y) * dy;
                double h = dx * dx + dy * dy + (x - point.X) * ddx + (y - point.Y) * ddy;
                if (h == 0) break;
                double step = g / h;
                best = Math.Max(0.0, Math.Min(1.0, t - step));
                if (Math.Abs(step) < tolerance) break;
            }
            return best;
        }

        /// <summary>Splits the four control points at t (de Casteljau) into the left and right halves.</summary>
        public static void CubicBezierSubdivision(ref PointD[] origin, ref PointD[] left, ref PointD[] right, double t)
        {
            PointD p01 = Lerp(origin[0], origin[1], t), p12 = Lerp(origin[1], origin[2], t), p23 = Lerp(origin[2], origin[3], t);
            PointD p012 = Lerp(p01, p12, t), p123 = Lerp(p12, p23, t);
            PointD m = Lerp(p012, p123, t);
            left = new PointD[] { origin[0], p01, p012, m };
            right = new PointD[] { m, p123, p23, origin[3] };
        }

        /// <summary>Splits the curve at t1 and t2 (t1 &lt; t2) into the parts before t1, between, and after t2.</summary>
        public static void CubicBezierSubdivision(ref PointD[] origin, ref PointD[] left, ref PointD[] middle, ref PointD[] right, double t1, double t2)
        {
            PointD[] rest = null;
            CubicBezierSubdivision(ref origin, ref left, ref rest, t1);
            double t = t1 >= 1.0 ? 0.0 : (t2 - t1) / (1.0 - t1);
            CubicBezierSubdivision(ref rest, ref middle, ref right, t);
        }

        private static PointD Lerp(PointD a, PointD b, double t) { return new PointD(a.X + (b.X - a.X) * t, a.Y + (b.Y - a.Y) * t); }

        /// <summary>One box per cubic piece of the spline (every three points), each around its control points.</summary>
        public static List<IRectangle2D> GetBezierSplineSubBoxes(ref PointD[] points)
        {
            var result = new List<IRectangle2D>();
            for (int i = 0; i + 3 < points.Length; i += 3)
            {
                var box = GetAdjustViewBoundBox(GetFitBoundBox(new PointD[] { points[i], points[i + 1], points[i + 2], points[i + 3] }));
                box.TagIndex = i;
                result.Add(box);
            }
            return result;
        }

        // ---- boxes and polygons ----------------------------------------------------------------

        public static MinMaxBox GetFitBoundBox(double x1, double y1, double x2, double y2)
        {
            return new MinMaxBox(Math.Min(x1, x2), Math.Max(x1, x2), Math.Min(y1, y2), Math.Max(y1, y2));
        }

        public static MinMaxBox GetFitBoundBox(PointD[] points)
        {
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
            foreach (var p in points)
            {
                minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
            }
            if (points.Length == 0) minX = maxX = minY = maxY = 0;
            return new MinMaxBox(minX, maxX, minY, maxY);
        }

        public static MinMaxBox GetFitBoundBox(List<PointD> points) { return GetFitBoundBox(points.ToArray()); }

        public static MinMaxBox GetFitBoundBox(List<ILineSegment> lines)
        {
            var pts = new List<PointD>();
            foreach (var l in lines) { pts.Add(new PointD(l.X1, l.Y1)); pts.Add(new PointD(l.X2, l.Y2)); }
            return GetFitBoundBox(pts.ToArray());
        }

        public static MinMaxBox GetFitBoundBox(List<IPolyPoint> polylines)
        {
            var pts = new List<PointD>();
            foreach (var p in polylines) pts.AddRange(p.Points);
            return GetFitBoundBox(pts.ToArray());
        }

        /// <summary>
        /// The visible box of a fit box: a side thinner than GeomDefine.MinDimension is widened to it, so
        /// thin horizontal or vertical figures stay hittable, and the box is scaled by GeomDefine.BoundBoxScale.
        /// </summary>
        public static IRectangle2D GetAdjustViewBoundBox(IMinMaxBox box)
        {
            var rect = new Rectangle2D(box);
            double min = GeomDefine.MinDimension;
            if (rect.Width < min) { double cx = rect.CenterX; rect.Width = min; rect.CenterX = cx; }
            if (rect.Height < min) { double cy = rect.CenterY; rect.Height = min; rect.CenterY = cy; }
            rect.Scale(GeomDefine.BoundBoxScale);
            return rect;
        }

        /// <summary>One visible box per edge of the point chain (plus the closing edge when closed); TagIndex is the edge's start index.</summary>
        public static List<IRectangle2D> GetSubViewBoundBoxes(PointD[] points, bool isClosed)
        {
            var result = new List<IRectangle2D>();
            int n = points.Length;
            int edges = isClosed && n > 2 ? n : n - 1;
            for (int i = 0; i < edges; i++)
            {
                PointD a = points[i], b = points[(i + 1) % n];
                var box = GetAdjustViewBoundBox(GetFitBoundBox(a.X, a.Y, b.X, b.Y));
                box.TagIndex = i;
                result.Add(box);
            }
            return result;
        }

        public static bool IsIntersectFitBox(IRectangle2D a, IRectangle2D b, bool includeTouch)
        {
            if (includeTouch)
                return a.Left <= b.Right && b.Left <= a.Right && a.Bottom <= b.Top && b.Bottom <= a.Top;
            return a.Left < b.Right && b.Left < a.Right && a.Bottom < b.Top && b.Bottom < a.Top;
        }

        /// <summary>Square of the given width centred on (x, y).</summary>
        public static Rectangle2D GetPointCollisionRect(double x, double y, double width)
        {
            return new Rectangle2D(x - width / 2.0, y - width / 2.0, width, width);
        }

        public static bool IsPointInRectangle(double x, double y, double left, double right, double top, double bottom)
        {
            return x >= Math.Min(left, right) && x <= Math.Max(left, right) && y >= Math.Min(top, bottom) && y <= Math.Max(top, bottom);
        }

        public static bool Contains(IRect rect, double x, double y)
        {
            return IsPointInRectangle(x, y, rect.X1, rect.X2, rect.Y1, rect.Y2);
        }

        public static bool Contains(IRect rect, PointD p) { return Contains(rect, p.X, p.Y); }

        /// <summary>Even-odd test of the point against the polygon.</summary>
        public static bool IsPointInPolygon(double x, double y, PointD[] polygon)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                if ((polygon[i].Y > y) != (polygon[j].Y > y)
                    && x < (polygon[j].X - polygon[i].X) * (y - polygon[i].Y) / (polygon[j].Y - polygon[i].Y) + polygon[i].X)
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>True when the segment touches the rectangle: an end inside it or a crossing with one of its edges.</summary>
        public static bool IsRectIntersectWithSegment(IRect rect, PointD s, PointD e)
        {
            if (Contains(rect, s) || Contains(rect, e)) return true;
            PointD[] c = Get4Points(rect);
            for (int i = 0; i < 4; i++)
                if (SegmentsIntersect(s, e, c[i], c[(i + 1) % 4])) return true;
            return false;
        }

        private static bool SegmentsIntersect(PointD a, PointD b, PointD c, PointD d)
        {
            double d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0))) return true;
            return (d1 == 0 && IsPointInSegmentRange(a.X, a.Y, c.X, c.Y, d.X, d.Y, 0))
                || (d2 == 0 && IsPointInSegmentRange(b.X, b.Y, c.X, c.Y, d.X, d.Y, 0))
                || (d3 == 0 && IsPointInSegmentRange(c.X, c.Y, a.X, a.Y, b.X, b.Y, 0))
                || (d4 == 0 && IsPointInSegmentRange(d.X, d.Y, a.X, a.Y, b.X, b.Y, 0));
        }

        private static double Cross(PointD o, PointD a, PointD b) { return (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X); }

        /// <summary>The four corners in the order of RectExtension.Get4Points (bottom left, top left, top
        /// right, bottom right): 051 IntersectPinPointChecker reads the edges 0-1 and 3-2 as the upright sides.</summary>
        public static PointD[] Get4Points(IRect rect)
        {
            return ZenbeNex.Kernel.RectExtension.Get4Points(rect);
        }

        public static PointD[] RectToPointArray(IRect rect) { return Get4Points(rect); }

        /// <summary>The four corners from the bottom left, counter-clockwise.</summary>
        public static PointD[] GetRect4Points(IRectangle2D rect)
        {
            return new PointD[] { new PointD(rect.Left, rect.Bottom), new PointD(rect.Right, rect.Bottom), new PointD(rect.Right, rect.Top), new PointD(rect.Left, rect.Top) };
        }

        public static PointD[] GetTextHitTestRect4Points(IRectangle2D rect) { return GetRect4Points(rect); }

        public static PointD[] GetImgHitTestRect4Points(Rectangle2D rect) { return GetRect4Points(rect); }

        /// <summary>The corners of the box turned by angle degrees about (x, y).</summary>
        public static PointD[] GetHitTestBoundary(double x, double y, Rectangle2D rect, double angle)
        {
            PointD[] corners = GetRect4Points(rect);
            for (int i = 0; i < corners.Length; i++) corners[i] = GetRotatePointByAngle(x, y, corners[i].X, corners[i].Y, angle);
            return corners;
        }

        /// <summary>Fills the four corners of the box with corners (x1, y1) and (x2, y2), turned by angle degrees about (x1, y1).</summary>
        public static void SetAlignBoxPoints(double x1, double y1, double x2, double y2, double angle, ref PointD[] points)
        {
            if (points == null || points.Length < 4) points = new PointD[4];
            points[0] = new PointD(x1, y1);
            points[1] = GetRotatePointByAngle(x1, y1, x2, y1, angle);
            points[2] = GetRotatePointByAngle(x1, y1, x2, y2, angle);
            points[3] = GetRotatePointByAngle(x1, y1, x1, y2, angle);
        }

        /// <summary>Turns the two box corners about (cx, cy) from the old angle to the new one.</summary>
        public static void GetRotatedAlignBoxPoints(double cx, double cy, double x1, double y1, double x2, double y2,
            double oldAngle, double newAngle, out PointD p1, out PointD p2)
        {
            p1 = GetRotatePointByAngle(cx, cy, x1, y1, newAngle - oldAngle);
            p2 = GetRotatePointByAngle(cx, cy, x2, y2, newAngle - oldAngle);
        }

        // ---- point arrays ----------------------------------------------------------------------

        public static PointD[] SegmentToPointArray(ILineSegment ls)
        {
            return new PointD[] { new PointD(ls.X1, ls.Y1), new PointD(ls.X2, ls.Y2) };
        }

        public static PointD[] CopyPoints(List<PointD> points) { return points.ToArray(); }

        public static PointD[] CopyPoints(IPolyPoint polyline)
        {
            var src = polyline.Points;
            var result = new PointD[src.Length];
            Array.Copy(src, result, src.Length);
            return result;
        }

        public static void CopyPointArray(ref PointD[] source, ref PointD[] target)
        {
            target = new PointD[source.Length];
            Array.Copy(source, target, source.Length);
        }
    }
}
