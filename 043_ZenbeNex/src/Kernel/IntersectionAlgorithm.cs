/*
 * Static routines that find where pairs of 2D shapes meet: segments, rays, polylines, circles,
 * arcs, rotated ellipses and cubic Bézier curves. Most of them write one shape as a parametric
 * curve, substitute it into the other shape's implicit equation, and solve the resulting
 * polynomial with a closed form or one of the Lemonade root finders. The roots are then filtered
 * by parameter range or tolerance and turned back into points. Arc variants call the matching
 * circle routine and keep only points that GeometryUtil.IsPointOnArc accepts. A miss is signalled
 * by PointD.Empty or IsEmpty flags, by an empty list, or by null when two Bézier bounding boxes
 * are disjoint. The only shared state is a pair of scratch rectangles that CircleBezier rewrites
 * on each call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
// using Lemonade.Utility; (no file declares this namespace)
using Lemonade.Mathmatics;
using GeometryUtil = ZenbeNex.Util.GeometryUtil;
using FastPolynomialRootFinder = Lemonade.Mathmatics.RootSolver.FastPolynomialRootFinder;
using PolynomialRootFinder = Lemonade.Mathmatics.RootSolver.PolynomialRootFinder;
using CubicPolynomialSolver = Lemonade.Mathmatics.RootSolver.CubicPolynomialSolver;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Every member is static, so nothing is held per caller. The only state is the two rectangle
    /// fields below, and only CircleBezier reads or writes them.
    /// </summary>
    public static class IntersectionAlgorithm
    {
        /// <summary>
        /// Scratch square around the circle passed to CircleBezier. Each call sets its position and
        /// size before testing it against m_bezierRect, so values from an earlier call are never
        /// read.
        /// </summary>
        private static Rectangle2D m_circleRect;
        /// <summary>
        /// Scratch bounding box of the four Bézier control points in CircleBezier. Its left and top
        /// come from the smallest X and Y of the control points, and its width and height from the
        /// spread between the smallest and largest values.
        /// </summary>
        private static Rectangle2D m_bezierRect;

        /// <summary>
        /// A static constructor runs once, before the class is first used. Its values do not
        /// matter, because CircleBezier writes X, Y, Width and Height of both rectangles before it
        /// calls Intersect.
        /// </summary>
        static IntersectionAlgorithm()
        {
            m_circleRect = new Rectangle2D(double.MinValue, double.MinValue, 1.0, 1.0);
            m_bezierRect = new Rectangle2D(double.MinValue, double.MinValue, 1.0, 1.0);
        }


        #region intersection of circle,segment,arc

        /// <summary>
        /// Splits the points into coordinates and forwards them to SegmentCircle. The return value
        /// and the two ref points mean exactly what they mean there.
        /// </summary>
        public static bool SegmentCircleIntersection(PointD P, PointD Q, PointD C, double R, ref PointD interPoint0,
                                                     ref PointD interPoint1)
        {
            return SegmentCircle(P.X, P.Y,
                                 Q.X, Q.Y,
                                 C.X, C.Y,
                                 R,
                                 ref interPoint0, ref interPoint1);
        }

        /// <summary>
        /// Substitutes the segment X(t) = P + t(Q − P) into |X − C|² = r², which gives a·t² + b·t +
        /// c = 0. A root counts only when 0 ≤ t ≤ 1. The result is true when at least one root lies
        /// on the segment. Both ref points are reset to empty first, so leftover values from the
        /// caller never leak into the result.
        /// </summary>
        public static bool SegmentCircle(double px, double py,
                                        double qx, double qy,
                                        double cx, double cy,
                                        double r,
                                        ref PointD interPoint0,
                                        ref PointD interPoint1)
        {
            // a is the squared segment length, b is twice the dot product of (Q − P) with (P − C),
            // and c is |P − C|² − r² written out in full. Example: P(0,0), Q(4,0), C(2,0), r = 1
            // gives a = 16, b = −16, c = 3.
            double a = (qx - px) * (qx - px) +
                       (qy - py) * (qy - py);

            double b = 2.0 * ((qx - px) * (px - cx) + (qy - py) * (py - cy));

            double c = cx * cx + cy * cy + px * px + py * py
                            - 2.0 * (cx * px + cy * py) - r * r;

            // Discriminant of the quadratic in t. With the example above, i = 256 − 192 = 64.
            double i = b * b - 4.0 * a * c;

            interPoint0.IsEmpty = true;
            interPoint1.IsEmpty = true;
            bool flag = false;

            // Only values below −1e-8 count as a miss. This lets a tangent whose discriminant is
            // slightly negative from rounding fall through to the root computation.
            if (i < -1E-08)
            {

                flag = false;
            }
            else
            {
                double sqrt_i = Math.Sqrt(i);
                double inv_2_a = 2.0 * a;

                // For a > 0, t0 is the larger root and t1 the smaller. In the example, sqrt_i = 8
                // and 2a = 32, so t0 = (16 + 8)/32 = 0.75 and t1 = (16 − 8)/32 = 0.25.
                double t0 = (-b + sqrt_i) / inv_2_a;
                double t1 = (-b - sqrt_i) / inv_2_a;

                // The infinite line can cross the circle while both crossings fall outside the
                // segment, for example when the whole segment lies inside the circle. In that case
                // nothing is reported and the method returns false.
                if ((t0 < 0 || t0 > 1.0) && (t1 < 0 || t1 > 1.0))
                {
                    flag = false;
                }
                else
                {
                    double t_inv = 0.0;

                    // interPoint0 takes the smaller root t1, so it is the crossing nearer P.
                    // interPoint1 takes t0. In the example, interPoint0 = (1,0) and interPoint1 =
                    // (3,0). For a tangent, t0 equals t1 and both points receive the same
                    // coordinates.
                    if (0.0 <= t1 && t1 <= 1.0)
                    {
                        flag = true;
                        interPoint0.IsEmpty = false;
                        t_inv = 1.0 - t1;
                        // Linear interpolation (1 − t)·P + t·Q. It puts t = 0 at P and t = 1 at Q.
                        interPoint0.X = t_inv * px + t1 * qx;
                        interPoint0.Y = t_inv * py + t1 * qy;
                    }

                    if (0.0 <= t0 && t0 <= 1.0)
                    {
                        flag = true;
                        interPoint1.IsEmpty = false;
                        t_inv = 1.0 - t0;
                        interPoint1.X = t_inv * px + t0 * qx;
                        interPoint1.Y = t_inv * py + t0 * qy;
                    }
                }

            }
            // flag is set to true only inside the two in-range branches, so true always comes with
            // at least one non-empty ref point.
            return flag;

        }

        /// <summary>
        /// Solves P1 + t1·(P2 − P1) = P3 + t2·(P4 − P3) with 2D cross products, where d is the
        /// cross product of the two direction vectors. Example: segments (0,0)–(2,2) and
        /// (0,2)–(2,0) give d = −8, t1 = −4/−8 = 0.5 and t2 = 0.5, so the result is (1,1).
        /// </summary>
        public static PointD SegmentSegment(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
        {
            double xd1 = (x2 - x1);
            double yd1 = (y2 - y1);
            double xd2 = (x4 - x3);
            double yd2 = (y4 - y3);
            double d = xd1 * yd2 - yd1 * xd2;


            // A near-zero d means the segments are parallel or collinear. Overlapping collinear
            // segments also return PointD.Empty. Epsilon is compared with an unscaled cross
            // product, so this test depends on how long the segments are.
            if (Math.Abs(d - 0) < GeomDefine.Epsilon)
            {
                return PointD.Empty;
            }

            double xd3 = x3 - x1;
            double yd3 = y3 - y1;

            // t1 is the parameter along the first segment, where 0 is (x1,y1) and 1 is (x2,y2).
            double t1 = (xd3 * yd2 - yd3 * xd2) / d;

            // The accepted window is widened by Epsilon on both sides, so a crossing that lands on
            // an endpoint still counts even after small rounding errors.
            double left = -GeomDefine.Epsilon;
            double right = 1.0 + GeomDefine.Epsilon;

            if (t1 < left || t1 > right)
                return PointD.Empty;

            // t2 is the parameter along the second segment. It is checked only after t1 passes,
            // which saves a division when the first test already fails.
            double t2 = (xd3 * yd1 - yd3 * xd1) / d;

            if (t2 < left || t2 > right)
                return PointD.Empty;

            // Clamping keeps the returned point inside the first segment when t1 was accepted only
            // because of the Epsilon margin.
            if (t1 < 0) t1 = 0;
            if (t1 > 1) t1 = 1;

            // The point is rebuilt from the first segment alone, so its coordinates follow that
            // segment's parameterisation.
            return new PointD(x1 + t1 * xd1, y1 + t1 * yd1);

        }

        /// <summary>
        /// Tests the segment against each consecutive pair of polyline vertices and collects the
        /// hits in vertex order. A crossing exactly at a shared vertex can be reported by both
        /// neighbouring edges, so the list may hold the same point twice. Edges parallel to the
        /// segment add nothing.
        /// </summary>
        public static List<PointD> SegmentPolylineIntersection(double x1, double y1, double x2, double y2, PointD[] points)
        {

            List<PointD> intersectPoints = new List<PointD>();

            // n is the number of edges. With fewer than two points there is no edge, and an empty
            // list is returned.
            int n = points.Length - 1;

            if (n < 1) return intersectPoints;

            for (int i = 0; i < n; i++)
            {
                double x3 = points[i].X;
                double y3 = points[i].Y;
                double x4 = points[i + 1].X;
                double y4 = points[i + 1].Y;

                PointD t = SegmentSegment(x1, y1, x2, y2, x3, y3, x4, y4);
                if (!t.IsEmpty) intersectPoints.Add(t);

            }

            return intersectPoints;

        }

        /// <summary>
        /// Intersects the segment with the full circle, then marks as empty each point that does
        /// not lie on the arc. Because SegmentCircle receives interPoint1 in its first slot,
        /// interPoint1 is the candidate nearer (px,py). The start and end angles go unchanged to
        /// GeometryUtil.IsPointOnArc, in whatever unit that helper uses.
        /// </summary>
        public static void SegmentArc(double px, double py,
                                    double qx, double qy,
                                    double cx, double cy,
                                    double startAngle, double endAngle, double radius,
                                    out PointD interPoint1,
                                    out PointD interPoint2)
        {
            interPoint1 = PointD.Empty;
            interPoint2 = PointD.Empty;
            SegmentCircle(px, py, qx, qy, cx, cy, radius, ref interPoint1, ref interPoint2);

            // Each candidate is filtered on its own. One point may survive while the other is
            // cleared, so callers must check both outputs instead of relying on their order.
            if (interPoint1.IsExist)
            {
                if (!GeometryUtil.IsPointOnArc(interPoint1, cx, cy, radius, startAngle, endAngle))
                    interPoint1.IsEmpty = true;
            }
            if (interPoint2.IsExist)
            {
                if (!GeometryUtil.IsPointOnArc(interPoint2, cx, cy, radius, startAngle, endAngle))
                    interPoint2.IsEmpty = true;
            }


        }

        /// <summary>
        /// Reads the center, angles and radius from the IArc and forwards them to the coordinate
        /// overload. The outputs keep the same order and meaning.
        /// </summary>
        public static void SegmentArc(double px, double py,
                                  double qx, double qy, IArc a,
                                  out PointD ip1,
                                  out PointD ip2)
        {
            SegmentArc(px, py, qx, qy, a.CenterX, a.CenterY,
                        a.StartAngle, a.EndAngle, a.Radius, out ip1, out ip2);
        }
        #endregion

        #region intersection of segment,conical,circle with ellipse

        #region Ellipse intersection



        /// <summary>
        /// Find the points of intersection between two arbitrarily rotated ellipses.
        /// </summary>
        /// <param name="e0">First ellipse.</param>
        /// <param name="e1">Second ellipse.</param>
        /// <returns>List of points of intersection.</returns>
        public static List<PointD> EllipseEllipse(IEllipse e0, IEllipse e1)
        {
            // Forwards the IEllipse fields to the coordinate overload. RotationAngle is passed
            // through without any unit conversion, unlike the SegmentEllipse and EllipseBezier
            // overloads, which run it through MathUtil.DegreeToRadian.
            return EllipseEllipse(e0.CenterX, e0.CenterY, e0.Major, e0.Minor, e0.RotationAngle,
                     e1.CenterX, e1.CenterY, e1.Major, e1.Minor, e1.RotationAngle);
        }

        /// <summary>
        /// Find the points of intersection between two arbitrarily rotated ellipses.
        /// </summary>
        /// <param name="cx1">Center X value of ellipse 1.</param>
        /// <param name="cy1">Center Y value of ellipse 1.</param>
        /// <param name="semiMajor1">Semi-major axis length of ellipse 1.</param>
        /// <param name="semiMinor1">Semi-minor axis length of ellipse 1.</param>
        /// <param name="angle1">Angle of rotation of ellipse 1.</param>
        /// <param name="cx2">Center X value of ellipse 2.</param>
        /// <param name="cy2">Center Y value of ellipse 2.</param>
        /// <param name="semiMajor2">Semi-major axis length of ellipse 2.</param>
        /// <param name="semiMinor2">Semi-minor axis length of ellipse 2.</param>
        /// <param name="angle2">Angle of rotation of ellipse 2.</param>
        /// <returns>List of points of intersection.</returns>
        public static List<PointD> EllipseEllipse(double cx1, double cy1, double semiMajor1, double semiMinor1, double angle1,
                                                 double cx2, double cy2, double semiMajor2, double semiMinor2, double angle2)
        {

            // Each ellipse becomes the six coefficients of its general conic equation A·X² + B·XY
            // + C·Y² + D·X + E·Y + F = 0. Conjunction needs both sets to build one polynomial in a
            // single variable.
            double Ax1, Bx1, Cx1, Dx1, Ex1, Fx1;
            GeometryUtil.EllipseBivariateForm(cx1, cy1, semiMajor1, semiMinor1, angle1, out Ax1, out Bx1, out Cx1, out Dx1, out Ex1, out Fx1);

            double Ax2, Bx2, Cx2, Dx2, Ex2, Fx2;
            GeometryUtil.EllipseBivariateForm(cx2, cy2, semiMajor2, semiMinor2, angle2, out Ax2, out Bx2, out Cx2, out Dx2, out Ex2, out Fx2);
           
            double a4, a3, a2, a1, a0;
            // The out arguments are given in reverse: Conjunction's z0 lands in a4 and its z4
            // lands in a0. Because the array below lists a4 first, quarticCoefficients[k] ends up
            // holding z_k.
            Conjunction(Ax1, Bx1, Cx1, Dx1, Ex1, Fx1, Ax2, Bx2, Cx2, Dx2, Ex2, Fx2,
                         out a4, out a3, out a2, out a1, out a0);

            double[] quarticCoefficients = { a4, a3, a2, a1, a0 };
            double[] listX = new double[4];
            double[] listY = new double[4];

            // Only the first count entries of listX are read by the loop below, one candidate per
            // returned root.
            int count = ZenbeNex.Util.RootSolver.Quartic(quarticCoefficients, ref listX, ref listY);
           
            List<PointD> intersectPoints = new List<PointD>();

            //choose real solutions only on two ellipses
            for (int i = 0; i < count; i++)
            {
                // Each root is used as the Y coordinate. Ellipse 1's equation then becomes a
                // quadratic in X: Ax1·X² + (Bx1·Y + Dx1)·X + (Cx1·Y² + Ex1·Y + Fx1) = 0. value and
                // valueSqrt are its middle and constant coefficients.
                var x = listX[i];
                var value = Bx1 * x + Dx1;
                var valueSqrt = Cx1 * x * x + Ex1 * x + Fx1;
                var delta = Math.Sqrt(value * value - 4 * Ax1 * valueSqrt);
                var t = 2.0 * Ax1;
                // The two X solutions of that quadratic, from the quadratic formula with divisor
                // 2·Ax1.
                double y1 = (-value + delta) / t;
                double y2 = (-value - delta) / t;

                // y1 is kept when it lies on both ellipses within 1e-8. Otherwise y2 is added with
                // no further test, so every root adds exactly one point and the list length equals
                // count. The points are built as (X, Y), so y1 or y2 is the X coordinate and x is
                // the Y coordinate.
                if (GeometryUtil.PointOnEllipse(y1, x, cx1, cy1, semiMajor1, semiMinor1, angle1, 1E-08) &&
                   GeometryUtil.PointOnEllipse(y1, x, cx2, cy2, semiMajor2, semiMinor2, angle2, 1E-08))
                    intersectPoints.Add(new PointD(y1, x));
                else
                    intersectPoints.Add(new PointD(y2, x));
            }

            return intersectPoints;

        }

        /// <summary>
        /// Conjunction of two implicit ellipse equations 
        /// F1(x,y)=AX^2+BXY+CY^2+DX+EY+F=0
        /// F2(x,y)=A1X^2+B1XY+C1Y^2+D1X+E1Y+F1=0
        /// transform into one variable equations:F(X)=a0+a1*X+a2*X^2+a3*X^3+a4*X^4
        /// </summary>
        public static void Conjunction(
                double a, double b, double c, double d, double e, double f,
                double a1, double b1, double c1, double d1, double e1, double f1,
                out double z0, out double z1, out double z2, out double z3, out double z4)
        {

            // k2 to k13 are the squares of the twelve inputs, reused across the five terms. z0
            // equals (a·f1 − a1·f)² − (a·d1 − a1·d)(d·f1 − d1·f), the resultant of the two conics
            // in X when Y = 0. z4 has the same shape built from a, b and c. So X is eliminated,
            // and z_k is the coefficient of the k-th power of Y, which is why EllipseEllipse
            // treats each root as a Y value.
            double k2 = GeometryUtil.Square(a);
            double k3 = GeometryUtil.Square(b);
            double k4 = GeometryUtil.Square(c);
            double k5 = GeometryUtil.Square(d);
            double k6 = GeometryUtil.Square(e);
            double k7 = GeometryUtil.Square(f);
            double k8 = GeometryUtil.Square(a1);
            double k9 = GeometryUtil.Square(b1);
            double k10 = GeometryUtil.Square(c1);
            double k11 = GeometryUtil.Square(d1);
            double k12 = GeometryUtil.Square(e1);
            double k13 = GeometryUtil.Square(f1);

            //z0
            z0 = f * a * k11 + k2 * k13 - d * a * d1 * f1 + k8 * k7
                            - 2.0 * a * f1 * a1 * f - d * d1 * a1 * f + a1 * k5 * f1;

            //z1
            z1 = e1 * k5 * a1 - f1 * d1 * a * b - 2.0 * a * f1 * a1 * e - f * a1 * b1 * d
                    + 2.0 * d1 * b1 * a * f + 2.0 * e1 * f1 * k2 + k11 * a * e - e1 * d1 * a * d
                    - 2.0 * a * e1 * a1 * f - f * a1 * d1 * b + 2.0 * f * e * k8 - f1 * b1 * a * d - e * a1 * d1 * d
                    + 2.0 * f1 * b * a1 * d;

            //z2
            z2 = k12 * k2 + 2.0 * c1 * f1 * k2 - e * a1 * d1 * b + f1 * a1 * k3 - e * a1 * b1 * d - f1 * b1 * a * b
                - 2.0 * a * e1 * a1 * e + 2.0 * d1 * b1 * a * e - c1 * d1 * a * d - 2.0 * a * c1 * a1 * f + k9 * a * f
                + 2.0 * e1 * b * a1 * d + k6 * k8 - c * a1 * d1 * d - e1 * b1 * a * d + 2.0 * f * c * k8 - f * a1 * b1 * b
                + c1 * k5 * a1 + k11 * a * c - e1 * d1 * a * b - 2.0 * a * f1 * a1 * c;

            //z3
            z3 = -2.0 * a * a1 * c * e1 + e1 * a1 * k3 + 2.0 * c1 * b * a1 * d - c * a1 * b1 * d + k9 * a * e
                - e1 * b1 * a * b - 2.0 * a * c1 * a1 * e - e * a1 * b1 * b - c1 * b1 * a * d + 2.0 * e1 * c1 * k2
                + 2.0 * e * c * k8 - c * a1 * d1 * b + 2.0 * d1 * b1 * a * c - c1 * d1 * a * b;

            //z4
            z4 = k2 * k10 - 2.0 * a * c1 * a1 * c + k8 * k4 - b * a * b1 * c1 - b * b1 * a1 * c
                + k3 * a1 * c1 + c * a * k9;

        }

        #endregion

        #region Segment bezier and ellipse intersection

        /// <summary>
        /// Substitutes the cubic Bézier into the implicit line a·X + b·Y + c = 0 and solves the
        /// resulting cubic in t. Each kept root gives the curve parameter, the line parameter and
        /// the point. Curve roots must lie exactly in [0,1]. epsilon only widens the accepted range
        /// on the line.
        /// </summary>
        public static List<BezierLineIntersectionInfo> SegmentBezier(double x1, double y1, double x2, double y2,
                                                        PointD p1, PointD p2, PointD p3, PointD p4, double epsilon = 0.0001)
        {
            // BezierCoffs supplies the basis matrix. The pair holds one row matrix of control X
            // values and one of control Y values, and both are multiplied by the same basis below.
            GMatrix cofMatrix = GeometryUtil.BezierCoffs();
            var pair = GeometryUtil.BezierControlPointMatrixPair(p1, p2, p3, p4);
            var cpMatrixX = pair.FirstItem;
            var cpMatrixY = pair.SecondItem;


            /// 根据线的两端点确定直线方程：aX+bY+c=0
            double a = 0, b = 0, c = 0;
            // The line coefficients are filled through out parameters from the segment's two end
            // points.
            GeometryUtil.NormalizedImplicitLineForm(x1, y1, x2, y2, out a, out b, out c);
            //得到基矩阵与点坐标矩阵的乘积
            var producX = cpMatrixX * cofMatrix;
            // Each product row holds power-basis coefficients of one coordinate. Column 0 goes
            // with t³ and column 3 with the constant, as the assignments into polyne show.
            var producY = cpMatrixY * cofMatrix;


            /// 将贝塞尔曲线方程代入直线方程得到一元三次方程
            double px = producX[0, 0] * a + producY[0, 0] * b;
            // Each coefficient of a·x(t) + b·y(t) + c is the same line combination of the matching
            // X and Y coefficients. c joins only the constant term sx.
            double qx = producX[0, 1] * a + producY[0, 1] * b;
            double rx = producX[0, 2] * a + producY[0, 2] * b;
            double sx = producX[0, 3] * a + producY[0, 3] * b + c;

            Polynomial polyne = new Polynomial(3);
            polyne[3] = px;
            polyne[2] = qx;
            polyne[1] = rx;
            polyne[0] = sx;

            /// 求解一元三次方程得到t的值
            FastPolynomialRootFinder finder = new FastPolynomialRootFinder(1E-08);
            // Only the first Count entries returned by GetRoots are used as roots of the cubic.
            finder.FindB(polyne, 8);

            int rootCount = finder.Count;
            double[] roots = finder.GetRoots();

            //得到交点列表
            var pointList = new List<BezierLineIntersectionInfo>();

            for (int i = 0; i < rootCount; i++)
            {
                var t = roots[i];
                // No tolerance is applied to the curve parameter here, unlike CircleBezier and
                // EllipseBezier, which accept t within GeomDefine.Epsilon of the ends.
                if (t >= 0 && t <= 1)
                {
                    double xValue = 0, yValue = 0;
                    GeometryUtil.BezierPoint(p1, p2, p3, p4, t, out xValue, out yValue);
                    // lineT places the curve point on the segment, with 0 at (x1,y1) and 1 at
                    // (x2,y2). It is accepted within epsilon outside either end, and
                    // ParameterInRange also receives 0.0001.
                    var lineT = GeometryUtil.LinearParameter(xValue, yValue, x1, y1, x2, y2);
                    double leftBoundary = 0.0 - epsilon;
                    double rightBoundary = 1.0 + epsilon;
                    if (GeometryUtil.ParameterInRange(lineT, leftBoundary, rightBoundary, 0.0001))
                    {
                        pointList.Add(new BezierLineIntersectionInfo(t, lineT, new PointD(xValue, yValue)));

                        var pInter = GeometryUtil.LinePoint(x1, y1, x2, y2, lineT);

                    }

                }
            }

            return pointList;

        }

        /// <summary>  
        /// find the curve parameters of all intersection points between bezier and line 
        /// </summary>  
        public static List<double> SegmentBezierIntersection(double sx, double sy, double ex, double ey, ref PointD[] ctlPoints)
        {
            // Debug.Assert is checked only in debug builds, so release callers must pass exactly
            // four control points. The power-basis form is x(t) = Ax·t³ + Bx·t² + Cx·t + Dx.
            // Example: control X values 0, 1, 2, 3 give Ax = 0, Bx = 0, Cx = 3 and Dx = 0, so x(t)
            // = 3t.
            Debug.Assert(ctlPoints.Length == 4);
            double Ax = (-ctlPoints[0].X + 3.0 * ctlPoints[1].X + -3.0 * ctlPoints[2].X + ctlPoints[3].X);
            double Bx = (3.0 * ctlPoints[0].X - 6.0 * ctlPoints[1].X + 3.0 * ctlPoints[2].X);
            double Cx = (-3.0 * ctlPoints[0].X + 3.0 * ctlPoints[1].X);
            double Dx = (ctlPoints[0].X);
            double Ay = (-ctlPoints[0].Y + 3.0 * ctlPoints[1].Y + -3.0 * ctlPoints[2].Y + ctlPoints[3].Y);
            double By = (3.0 * ctlPoints[0].Y - 6.0 * ctlPoints[1].Y + 3.0 * ctlPoints[2].Y);
            double Cy = (-3.0 * ctlPoints[0].Y + 3.0 * ctlPoints[1].Y);
            double Dy = (ctlPoints[0].Y);

            //transform the line to canonical form
            double A = 0, B = 0, C = 0;
            // A, B and C are filled by reference with the implicit form of the line through the
            // two points.
            GeometryUtil.GetLineImplicitEquation(sx, sy, ex, ey, ref A, ref B, ref C);

            //for each segment, simultaneously solve the segment and the line
            //the segment is defined as:
            // F(t,x,y) = x-a3*t*t*t-a2*t*t-a1*t-a0
            // F(t,y) = y-b3*t*t*t-b2*t*t-b1*t-b0
            //the line is defined as:
            // A*x+ B*y + C = 0
            //simultaneous solving generated the following:
            double a = Ax * A + Ay * B;
            double b = Bx * A + By * B;
            double c = Cx * A + Cy * B;
            // d holds both the curve's constant terms and the line's C, so the cubic a·t³ + b·t² +
            // c·t + d is zero exactly where the curve meets the infinite line.
            double d = Dx * A + Dy * B + C;

            var polySolver = new CubicPolynomialSolver(a, b, c, d);

            // The solver's roots are returned as they are. They are not limited to [0,1] or to the
            // segment's extent, so callers must apply both range checks. ctlPoints is passed by
            // ref but is not written to.
            var listOfRoots = polySolver.Solve();

            return listOfRoots;
        }

        #endregion

        #region Segment ellispe and circle intersection
        /// <summary>
        /// Converts the stored rotation angle from degrees to radians before forwarding. The other
        /// overload expects radians.
        /// </summary>
        public static List<PointD> SegmentEllipse(double sx, double sy, double ex, double ey, IEllipse e)
        {
            return SegmentEllipse(sx, sy, ex, ey, e.CenterX, e.CenterY, e.Major, e.Minor, MathUtil.DegreeToRadian(e.RotationAngle));
        }

        /// <summary>
        /// Builds the ellipse's implicit equation, substitutes the line y = m·x + n, solves the
        /// quadratic in x and keeps roots inside the segment's bounding box. This requires ex ≠ sx,
        /// because the slope divides by ex − sx. A tangent gives a zero discriminant, so the same
        /// point can be added twice.
        /// </summary>
        public static List<PointD> SegmentEllipse(double sx, double sy, double ex, double ey, double cx, double cy, double major, double minor,
                                                  double rotRadian)
        {
            List<PointD> pointList = new List<PointD>();

            double majorM2 = major * major;
            double minorM2 = minor * minor;
            // Rotating by −rotRadian brings points into the ellipse's own axes. With rotRadian =
            // 0, cos = 1 and sin = 0, so A = 1/major², B = 0 and C = 1/minor², the familiar
            // axis-aligned form.
            double cosAngle = Math.Cos(-rotRadian);
            double sinAngle = Math.Sin(-rotRadian);
            double cosM2 = (cosAngle * cosAngle);
            double sinM2 = (sinAngle * sinAngle);

            double A = cosM2 / majorM2 + sinM2 / minorM2;
            double B = -2.0 * cosAngle * sinAngle
                        * (1.0 / majorM2 - 1.0 / minorM2);
            double C = sinM2 / majorM2 + cosM2 / minorM2;

            // D, E and F move the ellipse from the origin to (cx, cy). The −1 in F comes from the
            // right-hand side of x²/major² + y²/minor² = 1.
            double D = -(2.0 * A * cx + B * cy);
            double E = -(2.0 * C * cy + B * cx);
            double F = A * cx * cx + B * cx * cy + C * cy * cy - 1.0;

            //compute line parameters like:
            //y=m*x+n

            double m = (ey - sy) / (ex - sx);

            // n is the y-intercept, taken from the start point. Together with m it describes the
            // infinite line through both end points.
            double n = -(m * sx) + sy;


            // After substituting y = m·x + n, these are the x², x¹ and x⁰ coefficients of A·x² +
            // B·xy + C·y² + D·x + E·y + F = 0.
            double value = B * m + C * m * m + A;
            double valueSecond = B * n + 2.0 * C * m * n + E * m + D;
            double valueThird = C * n * n + E * n + F;

            double delta = valueSecond * valueSecond - 4.0 * value * valueThird;

            // A slightly negative discriminant is allowed through, so near-tangent lines are still
            // solved.
            if (delta < -1E-08)
                return pointList;

            double sqrtDelta = Math.Sqrt(delta);
            double t = 2.0 * value;
            // Example: center (0,0), major = minor = 1, no rotation, segment (−2,0)–(2,0). This
            // gives m = 0, n = 0, value = 1, valueSecond = 0, valueThird = −1 and delta = 4, so x
            // = ±1.
            double paramX1 = (-valueSecond + sqrtDelta) / t;
            double paramX2 = (-valueSecond - sqrtDelta) / t;

            //test the line segment range
            double leftX = sx;
            // The candidates already lie on the infinite line, so containment in the segment's
            // axis-aligned box is the same as lying on the segment. In the example, (1,0) and
            // (−1,0) both fit the box [−2,2]×[0,0].
            double rightX = ex;
            double topY = sy;
            double bottomY = ey;

            if (leftX > rightX)
            {
                GeometryUtil.Swap(ref leftX, ref rightX);
            }

            if (topY > bottomY)
            {
                GeometryUtil.Swap(ref topY, ref bottomY);
            }


            // Each root is tested and added on its own. Results follow root order: the "+ sqrt"
            // root first, then the "− sqrt" root.
            var valX = paramX1;
            var valY = m * paramX1 + n;
            if ((valX >= leftX && valX <= rightX) &&
                (valY >= topY && valY <= bottomY))
                pointList.Add(new PointD(valX, valY));

            //for the second value
            valX = paramX2;
            valY = m * paramX2 + n;
            if ((valX >= leftX && valX <= rightX) &&
                (valY >= topY && valY <= bottomY))
                pointList.Add(new PointD(valX, valY));

            return pointList;

        }






        #endregion

        #region Circle bezier and ellipse intersection
        //find all intersection of circle and bezier
        public static List<BezierIntersectionInfo> CircleBezier(double cx, double cy, double r, PointD[] ctlPoints)
        {

            // Writes |B(t) − C|² − r² = 0 as a degree-six polynomial in t and keeps the roots
            // within GeomDefine.Epsilon of [0,1]. The circle's bounding square and the
            // control-point box are filled into the static fields and tested first, which gives a
            // cheap early exit.
            Debug.Assert(ctlPoints.Length == 4);
            m_circleRect.X = cx - r;
            m_circleRect.Y = cy - r;
            m_circleRect.Width = r * 2.0;
            m_circleRect.Height = r * 2.0;

            double left = double.MaxValue;
            double right = double.MinValue;
            double top = double.MaxValue;
            double bottom = double.MinValue;

            for (int i = 0; i < 4; i++)
            {
                var x = ctlPoints[i].X;
                var y = ctlPoints[i].Y;

                // A cubic Bézier lies inside the convex hull of its control points, so the min/max
                // box of the four points bounds the whole curve.
                if (x < left) left = x;
                if (x > right) right = x;
                if (y < top) top = y;
                if (y > bottom) bottom = y;

            }

            m_bezierRect.X = left;
            m_bezierRect.Y = top;
            m_bezierRect.Width = right - left;
            m_bezierRect.Height = bottom - top;

            //The beziercurve's bounding rect must be intersect the circle's bounding rect
            //otherwise return directly
            if (!m_circleRect.Intersect(m_bezierRect))
                return new List<BezierIntersectionInfo>();

            // a to d are the power-basis X coefficients of the curve, and e to h those of Y. The
            // center is subtracted from the constants d and h, so they describe B(t) − C directly.
            double a = -ctlPoints[0].X + 3.0 * ctlPoints[1].X + -3.0 * ctlPoints[2].X + ctlPoints[3].X;
            double b = 3.0 * ctlPoints[0].X - 6.0 * ctlPoints[1].X + 3.0 * ctlPoints[2].X;
            double c = -3.0 * ctlPoints[0].X + 3.0 * ctlPoints[1].X;
            double d = ctlPoints[0].X - cx;

            double e = -ctlPoints[0].Y + 3.0 * ctlPoints[1].Y + -3.0 * ctlPoints[2].Y + ctlPoints[3].Y;
            double f = 3.0 * ctlPoints[0].Y - 6.0 * ctlPoints[1].Y + 3.0 * ctlPoints[2].Y;
            double g = -3.0 * ctlPoints[0].Y + 3.0 * ctlPoints[1].Y;
            double h = ctlPoints[0].Y - cy;

            double[] roots = new double[7];

            // roots[k] is the coefficient of t^k in (a t³ + b t² + c t + d)² + (e t³ + f t² + g t
            // + h)² − r². Example: control points (0,0), (1,0), (2,0), (3,0) with center (1.5,0)
            // and r = 0.75 give 9t² − 9t + 1.6875, whose roots are t = 0.25 and t = 0.75.
            roots[6] = a * a + e * e;
            roots[5] = 2.0 * a * b + 2.0 * e * f;
            roots[4] = 2.0 * a * c + b * b + (2.0 * e * g + f * f);
            roots[3] = 2.0 * a * d + 2.0 * b * c + (2.0 * e * h + 2.0 * f * g);
            roots[2] = 2.0 * b * d + c * c + (2.0 * f * h + g * g);
            roots[1] = 2.0 * c * d + 2.0 * g * h;
            roots[0] = d * d + h * h - r * r;

            List<BezierBezierIntersectInfo> relist = new List<BezierBezierIntersectInfo>();

            FastPolynomialRootFinder finder = new FastPolynomialRootFinder(1E-06);
            Polynomial polyRoots = new Polynomial(6);
            for (int i = 0; i < 7; ++i)
            {
                polyRoots[i] = roots[i];
            }
            // The coefficients are copied in ascending order into a degree-six Polynomial, and
            // only the first finder.Count values of GetRoots are read afterwards.
            finder.FindB(polyRoots, 0, 1, 6);

            double[] t = finder.GetRoots();
            int count = finder.Count;

            var biList = new List<BezierIntersectionInfo>();

            double tolerance = GeomDefine.Epsilon;

            for (int i = 0; i < count; ++i)
            {
                double t0 = t[i];

                // The tolerance lets roots that rounding pushes just past 0 or 1 still count. t0
                // is passed on as it is, without clamping.
                if (t0 > -tolerance && t0 < 1.0 + tolerance)
                {
                    // The point is recomputed from the curve at t0, not from the circle, so it
                    // lies on the Bézier even when the root is slightly inaccurate.
                    var p0 = BezierSplineHelper.GetPoint(ref ctlPoints, t0);
                    var bi = new BezierIntersectionInfo(t0, p0);
                    biList.Add(bi);
                }
            }
            return biList;
        }

        public static List<BezierIntersectionInfo> EllipseBezier(double cx, double cy, double major, double minor, double rotRadian, PointD[] ctlPoints)
        {

            // Substitutes the power-basis cubic into the ellipse's implicit conic equation, which
            // gives a degree-six polynomial in t. Roots whose imaginary part and range both pass
            // GeomDefine.Epsilon are kept. Unlike CircleBezier, it does no bounding-box pre-test.
            Debug.Assert(ctlPoints.Length == 4);
            double majorM2 = major * major;
            double minorM2 = minor * minor;
            double cosAngle = Math.Cos(-rotRadian);
            double sinAngle = Math.Sin(-rotRadian);
            double cosM2 = (cosAngle * cosAngle);
            double sinM2 = (sinAngle * sinAngle);

            //compute the coefficients of the implicit ecuation for the ellipse:
            // Ax^2 + Bxy + Cy^2 + Dx + Ey + F = 0
            double A = cosM2 / majorM2 + sinM2 / minorM2;
            // These are the same conic coefficients as in SegmentEllipse. For rotRadian = 0 they
            // reduce to A = 1/major², B = 0 and C = 1/minor².
            double B = -2.0 * cosAngle * sinAngle
                        * (1.0 / majorM2 - 1.0 / minorM2);
            double C = sinM2 / majorM2 + cosM2 / minorM2;

            double D = -(2.0 * A * cx + B * cy);
            double E = -(2.0 * C * cy + B * cx);
            double F = A * cx * cx + B * cx * cy + C * cy * cy - 1.0;


            double a = -ctlPoints[0].X + 3.0 * ctlPoints[1].X + -3.0 * ctlPoints[2].X + ctlPoints[3].X;
            double b = 3.0 * ctlPoints[0].X - 6.0 * ctlPoints[1].X + 3.0 * ctlPoints[2].X;
            double c = -3.0 * ctlPoints[0].X + 3.0 * ctlPoints[1].X;
            double d = ctlPoints[0].X;
            double e = -ctlPoints[0].Y + 3.0 * ctlPoints[1].Y + -3.0 * ctlPoints[2].Y + ctlPoints[3].Y;
            double f = 3.0 * ctlPoints[0].Y - 6.0 * ctlPoints[1].Y + 3.0 * ctlPoints[2].Y;
            double g = -3.0 * ctlPoints[0].Y + 3.0 * ctlPoints[1].Y;
            double h = ctlPoints[0].Y;

            double[] root = new double[7];
            // This array runs in descending order, unlike CircleBezier: root[0] is the t⁶
            // coefficient and root[6] the constant. D and E first appear at root[3], because the
            // linear terms D·x + E·y reach at most degree three.
            root[0] = A * (a * a) + B * (a * e) + C * (e * e);
            root[1] = A * (2.0 * a * b) + B * (a * f + e * b) + C * (2.0 * e * f);
            root[2] = A * (2.0 * a * c + b * b) + B * (a * g + b * f + e * c) + C * (2.0 * e * g + f * f);
            root[3] = A * (2.0 * a * d + 2.0 * b * c) + B * (a * h + e * d + f * c + g * b) + C * (2.0 * e * h + 2.0 * f * g)
                                    + D * a + E * e;
            root[4] = A * (2.0 * b * d + c * c) + B * (b * h + c * g + f * d) + C * (2.0 * f * h + g * g) + D * b
                        + E * f;
            root[5] = A * (2.0 * c * d) + B * (c * h + g * d) + C * (2.0 * g * h) + D * c + E * g;

            // The constant term is the conic evaluated at the curve's start point (d, h). It is
            // zero exactly when the control point at t = 0 lies on the ellipse.
            root[6] = F + A * d * d + B * d * h + C * h * h + D * d + E * h;

            PolynomialRootFinder rootFinder = new PolynomialRootFinder(6, root);
            rootFinder.Solve();

            var pointList = new List<BezierIntersectionInfo>();

            double tolerance = GeomDefine.Epsilon;

            // rootFinder.Degree bounds the loop, and each root is read as separate real and
            // imaginary parts.
            for (int i = 0; i < rootFinder.Degree; ++i)
            {
                double imaginary = rootFinder.GetImaginary(i);

                // Complex roots from the solver count as real when their imaginary part is below
                // GeomDefine.Epsilon. Only then is the real part used as a curve parameter.
                if (Math.Abs(imaginary) < tolerance)
                {

                    double t = rootFinder.GetReal(i);
                    if (t > -tolerance && t < 1.0 + tolerance)
                    {
                        var point = BezierSplineHelper.GetPoint(ref ctlPoints, t);

                        var biInfo = new BezierIntersectionInfo(t, point);

                        pointList.Add(biInfo);

                    }
                }

            }

            return pointList;
        }

        /// <summary>
        /// Converts the stored rotation from degrees to radians before forwarding, as
        /// SegmentEllipse does.
        /// </summary>
        public static List<BezierIntersectionInfo> EllipseBezier(IEllipse e, PointD[] ctlPoints)
        {
            return EllipseBezier(e.CenterX, e.CenterY, e.Major, e.Minor, MathUtil.DegreeToRadian(e.RotationAngle), ctlPoints);
        }


        #endregion

        #endregion

        #region Circle,arc

        /// <summary>
        /// Returns either no points or exactly two. A tangent gives two equal points, because h
        /// becomes zero. Circles that are too far apart, nested, or coincident within Epsilon give
        /// an empty list.
        /// </summary>
        public static List<PointD> CircleCircle(double cx0, double cy0, double r0, double cx1, double cy1, double r1)
        {
            double d = GeometryUtil.GetDistance(cx0, cy0, cx1, cy1);

            var pointList = new List<PointD>();

            //与圆心不在同一点

            if (d > r0 + r1)
                return pointList;

            // One circle lies strictly inside the other. This also covers concentric circles whose
            // radii differ.
            if (d < Math.Abs(r0 - r1))
                return pointList;

            // Coincident circles share infinitely many points, and none is reported. This check
            // also keeps the later divisions by d away from zero in that case.
            if (d < GeomDefine.Epsilon && Math.Abs(r0 - r1) < GeomDefine.Epsilon)
                return pointList;

            double d2 = d * d;
            double r02 = r0 * r0;
            double r12 = r1 * r1;
            // a is the distance from the first center to the foot of the chord, along the line
            // between the centers. Example: centers (0,0) and (8,0), both radii 5: d = 8, a = (25
            // − 25 + 64)/16 = 4, so (ox, oy) = (4,0).
            double a = (r02 - r12 + d2) / (2.0 * d);
            double ox = cx0 + a * (cx1 - cx0) / d;
            double oy = cy0 + a * (cy1 - cy0) / d;

            // h is half the chord length. Math.Abs keeps rounding from producing the square root
            // of a tiny negative number at tangency. In the example, h = sqrt(25 − 16) = 3.
            double h = Math.Sqrt(Math.Abs(r02 - a * a));
            double rx = (cx1 - cx0) / d;
            double ry = (cy1 - cy0) / d;

            // The points are offset from the chord foot by ±h along the perpendicular (ry, −rx).
            // The example gives (4,−3) first, then (4,3).
            pointList.Add(new PointD(ox + h * ry, oy + -h * rx));
            pointList.Add(new PointD(ox + -h * ry, oy + h * rx));

            return pointList;
        }

        /// <summary>
        /// Intersects the two full circles and keeps only points that lie on both arcs, so anywhere
        /// from zero to two points are returned.
        /// </summary>
        public static List<PointD> ArcArc(double cx0, double cy0, double r0, double startAngle0, double endAngle0,
                                         double cx1, double cy1, double r1, double startAngle1, double endAngle1)
        {
            var intersectPts = CircleCircle(cx0, cy0, r0, cx1, cy1, r1);

            return intersectPts.Where(point => GeometryUtil.IsPointOnArc(point, cx0, cy0, r0, startAngle0, endAngle0)
                                            && GeometryUtil.IsPointOnArc(point, cx1, cy1, r1, startAngle1, endAngle1)).ToList();
        }

        /// <summary>
        /// Unpacks both IArc objects and forwards their center, radius and angles to the coordinate
        /// overload.
        /// </summary>
        public static List<PointD> ArcArc(IArc a0, IArc a1)
        {
            return ArcArc(a0.CenterX, a0.CenterY, a0.Radius, a0.StartAngle, a0.EndAngle,
                          a1.CenterX, a1.CenterY, a1.Radius, a1.StartAngle, a1.EndAngle);
        }

        /// <summary>
        /// The first circle is taken whole and only the second has an arc range, so the filter
        /// checks points against the arc at (cx1, cy1) only.
        /// </summary>
        public static List<PointD> CircleArc(double cx0, double cy0, double r0, double cx1, double cy1, double r1,
                                            double startAngle, double endAngle)
        {
            var intersectPts = CircleCircle(cx0, cy0, r0, cx1, cy1, r1);

            return intersectPts.Where(point => GeometryUtil.IsPointOnArc(point, cx1, cy1, r1, startAngle, endAngle)).ToList();
        }


        /// <summary>
        /// Solves the circle against the infinite line through the segment, then keeps roots within
        /// the segment range. Vertical segments get their own branch, because the slope would
        /// divide by zero there. A tangent gives a zero discriminant and the same point twice.
        /// </summary>
        public static List<PointD> CircleSegmentIntersection(double cx, double cy, double radius, double sx, double sy,
                                                                double ex, double ey)
        {

            List<PointD> pointList = new List<PointD>();

            double dX = ex - sx;
            double dY = ey - sy;

            double p0, p1, p2, i, value1, value2;
            double linePointX;

            double x1 = 0, x2 = 0, y1 = 0, y2 = 0;

            const float epsilon = 0.0001f;

            //vertical line
            if (Math.Abs(dX - 0) < GeomDefine.Epsilon)
            {
                // Vertical case: x is fixed at sx, and the circle equation becomes the quadratic
                // y² − 2·cy·y + (cy² − r² + (sx − cx)²) = 0, with leading coefficient p1 = 1.
                linePointX = sx;
                x1 = linePointX;
                x2 = linePointX;

                p0 = linePointX - cx;
                p1 = 1.0;
                p2 = -2.0 * cy;
                i = cy * cy - radius * radius + p0 * p0;


                value1 = 2.0 * p1;
                value2 = p2 * p2 - 4.0 * p1 * i;

                if (value2 < 0)
                {
                    return pointList;
                }

                // Example: center (0,0), r = 5, segment (3,−10)–(3,10). This gives p0 = 3, p2 = 0,
                // i = −16 and value2 = 64, so y = ±4, and both (3,4) and (3,−4) are candidates.
                double _f = Math.Sqrt(value2);

                y1 = (-p2 + _f) / value1;
                y2 = (-p2 - _f) / value1;

            }
            else
            {

                //y=ax+b
                double a = dY / dX;
                // Non-vertical case: y = a·x + b is substituted into (x − cx)² + (y − cy)² = r².
                // p0 is the intercept measured from cy, which gives (1 + a²)·x² + p2·x + i = 0.
                double b = -(a * sx) + sy;

                p0 = b - cy;
                p1 = 1 + a * a;
                p2 = -2.0 * (cx - a * p0);
                i = cx * cx + p0 * p0 - radius * radius;


                value1 = 2.0 * p1;
                value2 = p2 * p2 - 4.0 * p1 * i;

                if (value2 < 0)
                {
                    return pointList;
                }

                double _f = Math.Sqrt(value2);

                x1 = (-p2 + _f) / value1;
                x2 = (-p2 - _f) / value1;

                // The y values come back through the line equation, so both candidates lie exactly
                // on the infinite line.
                y1 = x1 * a + b;
                y2 = x2 * a + b;
            }

            //If the intersection point on line-segment
            if (GeometryUtil.IsPointInSegmentRange(x1, y1, sx, sy, ex, ey, epsilon))
            {
                // IsPointInSegmentRange receives the float tolerance 0.0001f. Each candidate is
                // checked on its own, and the "+ sqrt" root comes first.
                pointList.Add(new PointD(x1, y1));
            }

            if (GeometryUtil.IsPointInSegmentRange(x2, y2, sx, sy, ex, ey, epsilon))
            {
                pointList.Add(new PointD(x2, y2));
            }

            return pointList;

        }



        /// <summary>
        /// Intersects the segment with the full circle and keeps only the points on the arc between
        /// startAngle and endAngle.
        /// </summary>
        public static List<PointD> ArcSegmentIntersection(double cx, double cy, double radius, double startAngle, double endAngle,
                                                           double sx, double sy, double ex, double ey)
        {
            var intersectPts = CircleSegmentIntersection(cx, cy, radius, sx, sy, ex, ey);

            return intersectPts.Where(point => GeometryUtil.IsPointOnArc(point, cx, cy, radius, startAngle, endAngle)).ToList();
        }
        #endregion








        #region 射线射线交点
        /// <summary>
        /// Solves r0.Origin + s·r0.Direction = r1.Origin + u·r1.Direction with perpendicular dot
        /// products. param1 is the parameter along r0 and param0 the one along r1. Both must be
        /// non-negative for the point to lie on both rays. Near-parallel rays, as judged by
        /// GeometryUtil.CloseToTolerance, return PointD.Empty.
        /// </summary>
        public static PointD RayRayIntersection(IRay2D r0, IRay2D r1)
        {
            Vector2D fStart = r1.Origin - r0.Origin;
            double dotD0PerpD1 = Vector2D.DotPerpendicular(r0.Direction, r1.Direction);
            if (!GeometryUtil.CloseToTolerance(dotD0PerpD1))
            {
                double invDotD0PerpD1 = 1.0 / dotD0PerpD1;
                double dotStartPerpD0 = Vector2D.DotPerpendicular(fStart, r0.Direction);
                double dotStartPerpD1 = Vector2D.DotPerpendicular(fStart, r1.Direction);
                double param1 = dotStartPerpD1 * invDotD0PerpD1;
                double param0 = dotStartPerpD0 * invDotD0PerpD1;

                if (param1 >= 0 && param0 >= 0)
                {
                    // The point is rebuilt from r0 alone using param1, so its accuracy follows the
                    // first ray's parameter.
                    Vector2D intPoint = r0.Origin + param1 * r0.Direction;
                    return new PointD(intPoint.X, intPoint.Y);
                }

            }

            return PointD.Empty;
        }

        /// <summary>
        /// Same computation as RayRayIntersection, taking origins and directions as vectors. The
        /// parallel test here is an exact comparison with zero, so nearly parallel rays still get a
        /// far-off intersection.
        /// </summary>
        public static PointD RayRay(Vector2D s1, Vector2D dir1, Vector2D s2, Vector2D dir2, double epsilon = 1e-8)
        {
            Vector2D fStart = s2 - s1;
            double dotD0PerpD1 = Vector2D.DotPerpendicular(dir1, dir2);

            if (dotD0PerpD1 != 0)
            {
                double invDotD0PerpD1 = 1.0 / dotD0PerpD1;
                double dotStartPerpD0 = Vector2D.DotPerpendicular(fStart, dir1);
                double dotStartPerpD1 = Vector2D.DotPerpendicular(fStart, dir2);
                double param1 = dotStartPerpD1 * invDotD0PerpD1;
                double param0 = dotStartPerpD0 * invDotD0PerpD1;

                //以下判别若有epsilon，那么延长相加出交点的结论是错的

                if (param1 >= 0 && param0 >= 0)
                {
                    // s1 + param1·dir1 is the point on the first ray, since param1 was shown to be
                    // the parameter along dir1.
                    Vector2D intPoint = s1 + param1 * dir1;
                    return new PointD(intPoint.X, intPoint.Y);
                }
            }

            return PointD.Empty;


        }


        /// <summary>
        /// Treats the segment as a ray from its start along (end − start), so RayRay already
        /// demands a non-negative parameter on it. LinearParameter then places the hit along the
        /// segment, and the hit is kept only within [0,1] with the given tolerance.
        /// </summary>
        public static PointD RayLineSegment(Vector2D rayStart, Vector2D rayDir, double sx, double sy, double ex, double ey, double epsilon = 0.0001)
        {
            Vector2D lineStart = new Vector2D(sx, sy);
            Vector2D lindDir = new Vector2D(ex - sx, ey - sy);

            var ip = RayRay(rayStart, rayDir, lineStart, lindDir, epsilon);

            if (ip.IsEmpty)
                return ip;

            double param = GeometryUtil.LinearParameter(ip, sx, sy, ex, ey);

            if (GeometryUtil.ParameterInRange(param, 0.0, 1.0, epsilon))
                return ip;
            else
                return PointD.Empty;

        }



        /// <summary>
        /// Covers the whole infinite line with two rays. The first starts at (sx, sy) toward (ex,
        /// ey), and the second starts at (ex, ey) toward (sx, sy). A hit on either is returned, and
        /// the first ray takes priority. The result is empty only when the ray misses or runs
        /// parallel.
        /// </summary>
        public static PointD RayLine(Vector2D rayStart, Vector2D rayDir, double sx, double sy, double ex, double ey, double epsilon = 0.0001)
        {

            Vector2D lineStart = new Vector2D(sx, sy);
            Vector2D lindDir = new Vector2D(ex - sx, ey - sy);

            PointD pt = RayRay(rayStart, rayDir, lineStart, lindDir, epsilon);

            if (!pt.IsEmpty)
                return pt;

            // Reusing the two vectors reverses the line's direction. Points behind the start point
            // now have a non-negative parameter on this second ray.
            lineStart.X = ex;
            lineStart.Y = ey;
            lindDir.X = sx - ex;
            lindDir.Y = sy - ey;

            PointD pt0 = RayRay(rayStart, rayDir, lineStart, lindDir, epsilon);

            return pt0;
        }
        #endregion

        #region 贝塞尔
        /// <summary>
        /// Expects at least four points in each array and uses indices 0 to 3 as the control points
        /// of each curve.
        /// </summary>
        public static List<BezierBezierIntersectInfo> Bezier3Bezier3(PointD[] bps0, PointD[] bps1, Double precision = 0.0001)
        {
            return Bezier3Bezier3(bps0[0], bps0[1], bps0[2], bps0[3], bps1[0], bps1[1], bps1[2], bps1[3], precision);
        }

        /// <summary>
        /// 三次贝塞尔曲线求交
        /// </summary>
        /// <returns>交点列表；两条曲线的包围盒不相交时返回null</returns>
        public static List<BezierBezierIntersectInfo> Bezier3Bezier3(PointD p1, PointD p2, PointD p3, PointD p4,
                                       PointD q1, PointD q2, PointD q3, PointD q4, double precison = 0.0001)
        {
            // Shared end points are found first and recorded with parameters 0 or 1 on each curve,
            // where the first value belongs to the p curve and the second to the q curve. The
            // point is copied from the p end.
            var infos = new List<BezierBezierIntersectInfo>();

            if (GeometryUtil.AreEqual(p1, q1, precison))
                infos.Add(new BezierBezierIntersectInfo(0, 0, new PointD(p1)));

            if (GeometryUtil.AreEqual(p1, q4, precison))
                infos.Add(new BezierBezierIntersectInfo(0, 1, new PointD(p1)));

            if (GeometryUtil.AreEqual(p4, q1, precison))
                infos.Add(new BezierBezierIntersectInfo(1, 0, new PointD(p4)));

            if (GeometryUtil.AreEqual(p4, q4, precison))
                infos.Add(new BezierBezierIntersectInfo(1, 1, new PointD(p4)));

            //compute the left,right,top,bottom bounding box.
            const int size = 3;

            // Each box starts at the curve's first control point and is widened by the other
            // three. The loop fills both boxes in a single pass.
            double left0 = p1.X;
            double right0 = p1.X;
            double top0 = p1.Y;
            double bottom0 = p1.Y;

            double left1 = q1.X;
            double right1 = q1.X;
            double top1 = q1.Y;
            double bottom1 = q1.Y;

            var c0 = new PointD[] { p2, p3, p4 };
            var c1 = new PointD[] { q2, q3, q4 };

            for (int i = 0; i < size; i++)
            {
                double x = c0[i].X;
                double y = c0[i].Y;

                if (x < left0) left0 = x;
                if (x > right0) right0 = x;
                if (y < top0) top0 = y;
                if (y > bottom0) bottom0 = y;


                x = c1[i].X;
                y = c1[i].Y;
                if (x < left1) left1 = x;
                if (x > right1) right1 = x;
                if (y < top1) top1 = y;
                if (y > bottom1) bottom1 = y;
            }

            //Test the intersection of two bounding rectangles
            if (left1 > right0 || right1 < left0 ||
                bottom1 < top0 || top1 > bottom0)
            {
                // The endpoint matches collected above are discarded with this null, so callers
                // must check for null before reading the list.
                return null;
            }

            //compute the coffs of poly expression

            PointD p1X = new PointD(p1);
            // The PointD copy constructor is used, so later arithmetic works on copies and the
            // caller's control points are never modified.
            PointD p2X = new PointD(p2);
            PointD p3X = new PointD(p3);
            PointD p4X = new PointD(p4);

            PointD q1X = new PointD(q1);
            PointD q2X = new PointD(q2);
            PointD q3X = new PointD(q3);
            PointD q4X = new PointD(q4);

            //系数矩阵
            //             |-1   3  -3   1|   |P1|
            //[t^3,t^2,t,1]| 3  -6   3   0| * |P2|
            //             |-3   3   0   0|   |P3|
            //             | 1   0   0   0|   |P4|

            PointD tmp = PointD.Empty;

            //扩展空间
            PointD p1X0 = PointD.Empty;
            // After the block below, p4X0 holds the t³ coefficient, p3X0 the t², p2X0 the t¹ and
            // p1X0 the constant of the p curve, and the q names follow the same pattern. Example:
            // control X values 0, 1, 2, 3 give 0, 0, 3, 0 for the four X components.
            PointD p2X0 = PointD.Empty;
            PointD p3X0 = PointD.Empty;
            PointD p4X0 = PointD.Empty;

            PointD q1X0 = PointD.Empty;
            PointD q2X0 = PointD.Empty;
            PointD q3X0 = PointD.Empty;
            PointD q4X0 = PointD.Empty;

            // Multiply and Add return new points and their results are reassigned, so the copies
            // p1X to p4X keep their original values for the next coefficient.
            tmp = p1X.Multiply(-1.0);
            tmp = tmp.Add(p2X.Multiply(3.0).Add(p3X.Multiply(-3.0).Add(p4X)));
            p4X0 = new PointD(tmp.X, tmp.Y);

            tmp = p1X.Multiply(3.0);
            tmp = tmp.Add(p2X.Multiply(-6.0).Add(p3X.Multiply(3.0)));
            p3X0 = new PointD(tmp.X, tmp.Y);

            tmp = p1X.Multiply(-3.0);
            tmp = tmp.Add(p2X.Multiply(3.0));
            p2X0 = new PointD(tmp.X, tmp.Y);

            p1X0 = new PointD(p1X.X, p1X.Y);

            tmp = q1X.Multiply(-1.0);
            tmp = tmp.Add(q2X.Multiply(3.0).Add(q3X.Multiply(-3.0).Add(q4X)));
            q4X0 = new PointD(tmp.X, tmp.Y);

            tmp = q1X.Multiply(3.0);
            tmp = tmp.Add(q2X.Multiply(-6.0).Add(q3X.Multiply(3.0)));
            q3X0 = new PointD(tmp.X, tmp.Y);

            tmp = q1X.Multiply(-3.0);
            tmp = tmp.Add(q2X.Multiply(3.0));
            q2X0 = new PointD(tmp.X, tmp.Y);

            q1X0 = new PointD(q1X.X, q1X.Y);

            // tmpV values are squares and cubes of the coefficient components, computed once
            // because the degree-nine terms below reuse them many times.
            double tmpV1 = p1X0.X * p1X0.X;
            double tmpV2 = p1X0.X * p1X0.X * p1X0.X;
            double tmpV3 = p1X0.Y * p1X0.Y;
            double tmpV4 = p1X0.Y * p1X0.Y * p1X0.Y;

            double tmpV5 = p2X0.X * p2X0.X;
            double tmpV6 = p2X0.X * p2X0.X * p2X0.X;
            double tmpV7 = p2X0.Y * p2X0.Y;
            double tmpV8 = p2X0.Y * p2X0.Y * p2X0.Y;

            double tmpV9 = p3X0.X * p3X0.X;
            double tmpV10 = p3X0.X * p3X0.X * p3X0.X;
            double tmpV11 = p3X0.Y * p3X0.Y;
            double tmpV12 = p3X0.Y * p3X0.Y * p3X0.Y;

            double tmpV13 = p4X0.X * p4X0.X;
            double tmpV14 = p4X0.X * p4X0.X * p4X0.X;
            double tmpV15 = p4X0.Y * p4X0.Y;
            double tmpV16 = p4X0.Y * p4X0.Y * p4X0.Y;

            double tmpV17 = q1X0.X * q1X0.X;
            double tmpV18 = q1X0.X * q1X0.X * q1X0.X;
            double tmpV19 = q1X0.Y * q1X0.Y;
            double tmpV20 = q1X0.Y * q1X0.Y * q1X0.Y;

            double tmpV21 = q2X0.X * q2X0.X;
            double tmpV22 = q2X0.X * q2X0.X * q2X0.X;
            double tmpV23 = q2X0.Y * q2X0.Y;

            double tmpV25 = q3X0.X * q3X0.X;
            double tmpV26 = q3X0.X * q3X0.X * q3X0.X;
            double tmpV27 = q3X0.Y * q3X0.Y;

            double tmpV29 = q4X0.X * q4X0.X;
            double tmpV30 = q4X0.X * q4X0.X * q4X0.X;
            double tmpV31 = q4X0.Y * q4X0.Y;
            double tmpV32 = q4X0.Y * q4X0.Y * q4X0.Y;


            //------------------polynomial coffs of the intersect responding to x---------------------------

            var Coff = new Polynomial(9);

            // Coff[9] equals (p4X0.Y·q4X0.X − p4X0.X·q4X0.Y)³, the cube of the cross product of
            // the two curves' t³ coefficients. It vanishes when those coefficients are parallel or
            // zero, for example when either curve's cubic term is zero, and the polynomial then
            // has a lower true degree.
            Coff[9] = -tmpV14 * tmpV32 + tmpV16 * tmpV30 - 3 * p4X0.X * tmpV15 * tmpV29 * q4X0.Y + 3 * tmpV13 * p4X0.Y * q4X0.X * tmpV31;

            // The lower coefficients Coff[8] to Coff[0] are expanded products of the same
            // power-basis components. Their roots are used below as parameters of the q curve,
            // since each root is plugged into the q coefficients.
            Coff[8] = -6 * p4X0.X * q3X0.X * tmpV15 * q4X0.X * q4X0.Y + 6 * tmpV13 * p4X0.Y * q3X0.Y * q4X0.X * q4X0.Y
                + 3 * q3X0.X * tmpV16 * tmpV29 - 3 * tmpV14 * q3X0.Y * tmpV31 - 3 * p4X0.X * tmpV15 * q3X0.Y * tmpV29
                + 3 * tmpV13 * q3X0.X * p4X0.Y * tmpV31;

            Coff[7] = -6 * q2X0.X * p4X0.X * tmpV15 * q4X0.X * q4X0.Y - 6 * p4X0.X * q3X0.X * tmpV15 * q3X0.Y * q4X0.X
                + 6 * tmpV13 * q3X0.X * p4X0.Y * q3X0.Y * q4X0.Y + 3 * q2X0.X * tmpV16 * tmpV29 + 3 * tmpV25 * tmpV16 * q4X0.X
                + 3 * q2X0.X * tmpV13 * p4X0.Y * tmpV31 - 3 * p4X0.X * q2X0.Y * tmpV15 * tmpV29 - 3 * p4X0.X * tmpV25 * tmpV15 * q4X0.Y
                + tmpV13 * p4X0.Y * q4X0.X * (6 * q2X0.Y * q4X0.Y + 3 * tmpV27)
                + tmpV14 * (-q2X0.Y * tmpV31 - 2 * tmpV27 * q4X0.Y - q4X0.Y * (2 * q2X0.Y * q4X0.Y + tmpV27));

            Coff[6] = p2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q4X0.X * q4X0.Y - p2X0.Y * p3X0.X * p4X0.X * p4X0.Y * q4X0.X * q4X0.Y
                + 6 * q2X0.X * q3X0.X * tmpV16 * q4X0.X + 3 * p2X0.X * p3X0.X * p4X0.X * p4X0.Y * tmpV31
                + 6 * p1X0.X * p4X0.X * tmpV15 * q4X0.X * q4X0.Y - 3 * p2X0.X * p3X0.X * tmpV15 * q4X0.X * q4X0.Y
                - 3 * p2X0.Y * p3X0.Y * p4X0.X * p4X0.Y * tmpV29 - 6 * p1X0.Y * tmpV13 * p4X0.Y * q4X0.X * q4X0.Y
                - 6 * q1X0.X * p4X0.X * tmpV15 * q4X0.X * q4X0.Y + 3 * p2X0.Y * p3X0.Y * tmpV13 * q4X0.X * q4X0.Y
                - 2 * p3X0.X * tmpV11 * p4X0.X * q4X0.X * q4X0.Y - 6 * q2X0.X * p4X0.X * q3X0.X * tmpV15 * q4X0.Y
                - 6 * q2X0.X * p4X0.X * tmpV15 * q3X0.Y * q4X0.X - 6 * p4X0.X * q2X0.Y * q3X0.X * tmpV15 * q4X0.X
                + 6 * q2X0.X * tmpV13 * p4X0.Y * q3X0.Y * q4X0.Y + 2 * tmpV9 * p3X0.Y * p4X0.Y * q4X0.X * q4X0.Y
                + tmpV26 * tmpV16 - 3 * p1X0.X * tmpV16 * tmpV29 + 3 * p1X0.Y * tmpV14 * tmpV31 + 3 * q1X0.X * tmpV16 * tmpV29
                + tmpV12 * p4X0.X * tmpV29 - tmpV10 * p4X0.Y * tmpV31 - 3 * p1X0.X * tmpV13 * p4X0.Y * tmpV31
                + 3 * p1X0.Y * p4X0.X * tmpV15 * tmpV29 - 2 * p2X0.X * p3X0.Y * tmpV13 * tmpV31 + p2X0.X * p3X0.Y * tmpV15 * tmpV29
                - p2X0.Y * p3X0.X * tmpV13 * tmpV31 + 2 * p2X0.Y * p3X0.X * tmpV15 * tmpV29 + 3 * q1X0.X * tmpV13 * p4X0.Y * tmpV31
                - p3X0.X * tmpV11 * p4X0.Y * tmpV29 - 3 * q1X0.Y * p4X0.X * tmpV15 * tmpV29 + tmpV9 * p3X0.Y * p4X0.X * tmpV31
                - 3 * p4X0.X * tmpV25 * tmpV15 * q3X0.Y
                + tmpV13 * p4X0.Y * q4X0.X * (6 * q1X0.Y * q4X0.Y + 6 * q2X0.Y * q3X0.Y)
                + tmpV13 * q3X0.X * p4X0.Y * (6 * q2X0.Y * q4X0.Y + 3 * tmpV27)
                + tmpV14 * (-2 * q2X0.Y * q3X0.Y * q4X0.Y - q1X0.Y * tmpV31 - q3X0.Y * (2 * q2X0.Y * q4X0.Y + tmpV27)
                    - q4X0.Y * (2 * q1X0.Y * q4X0.Y + 2 * q2X0.Y * q3X0.Y));

            Coff[5] = 6 * p2X0.X * p3X0.X * p4X0.X * p4X0.Y * q3X0.Y * q4X0.Y + p2X0.X * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y * q4X0.Y
                + p2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q3X0.Y * q4X0.X - p2X0.Y * p3X0.X * p4X0.X * q3X0.X * p4X0.Y * q4X0.Y
                - p2X0.Y * p3X0.X * p4X0.X * p4X0.Y * q3X0.Y * q4X0.X - 6 * p2X0.Y * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y * q4X0.X
                - 6 * p1X0.X * q3X0.X * tmpV16 * q4X0.X + 6 * q1X0.X * q3X0.X * tmpV16 * q4X0.X
                + 6 * p1X0.Y * tmpV14 * q3X0.Y * q4X0.Y + 2 * tmpV12 * p4X0.X * q3X0.X * q4X0.X
                - 2 * tmpV10 * p4X0.Y * q3X0.Y * q4X0.Y + 6 * p1X0.X * p4X0.X * q3X0.X * tmpV15 * q4X0.Y
                + 6 * p1X0.X * p4X0.X * tmpV15 * q3X0.Y * q4X0.X + 6 * p1X0.Y * p4X0.X * q3X0.X * tmpV15 * q4X0.X
                - 3 * p2X0.X * p3X0.X * q3X0.X * tmpV15 * q4X0.Y - 3 * p2X0.X * p3X0.X * tmpV15 * q3X0.Y * q4X0.X
                + 2 * p2X0.X * p3X0.Y * q3X0.X * tmpV15 * q4X0.X + 4 * p2X0.Y * p3X0.X * q3X0.X * tmpV15 * q4X0.X
                - 6 * p1X0.X * tmpV13 * p4X0.Y * q3X0.Y * q4X0.Y - 6 * p1X0.Y * tmpV13 * q3X0.X * p4X0.Y * q4X0.Y
                - 6 * p1X0.Y * tmpV13 * p4X0.Y * q3X0.Y * q4X0.X - 4 * p2X0.X * p3X0.Y * tmpV13 * q3X0.Y * q4X0.Y
                - 6 * q1X0.X * p4X0.X * q3X0.X * tmpV15 * q4X0.Y - 6 * q1X0.X * p4X0.X * tmpV15 * q3X0.Y * q4X0.X
                - 2 * p2X0.Y * p3X0.X * tmpV13 * q3X0.Y * q4X0.Y + 3 * p2X0.Y * p3X0.Y * tmpV13 * q3X0.X * q4X0.Y
                + 3 * p2X0.Y * p3X0.Y * tmpV13 * q3X0.Y * q4X0.X - 2 * p3X0.X * tmpV11 * p4X0.X * q3X0.X * q4X0.Y
                - 2 * p3X0.X * tmpV11 * p4X0.X * q3X0.Y * q4X0.X - 2 * p3X0.X * tmpV11 * q3X0.X * p4X0.Y * q4X0.X
                - 6 * q1X0.Y * p4X0.X * q3X0.X * tmpV15 * q4X0.X - 6 * q2X0.X * p4X0.X * q2X0.Y * tmpV15 * q4X0.X
                - 6 * q2X0.X * p4X0.X * q3X0.X * tmpV15 * q3X0.Y + 6 * q1X0.X * tmpV13 * p4X0.Y * q3X0.Y * q4X0.Y
                + 2 * tmpV9 * p3X0.Y * p4X0.X * q3X0.Y * q4X0.Y + 2 * tmpV9 * p3X0.Y * q3X0.X * p4X0.Y * q4X0.Y
                + 2 * tmpV9 * p3X0.Y * p4X0.Y * q3X0.Y * q4X0.X + 3 * q2X0.X * tmpV25 * tmpV16 + 3 * tmpV21 * tmpV16 * q4X0.X
                - 3 * p4X0.X * q2X0.Y * tmpV25 * tmpV15 - 3 * tmpV21 * p4X0.X * tmpV15 * q4X0.Y
                + tmpV13 * q3X0.X * p4X0.Y * (6 * q1X0.Y * q4X0.Y + 6 * q2X0.Y * q3X0.Y)
                + tmpV13 * p4X0.Y * q4X0.X * (6 * q1X0.Y * q3X0.Y + 3 * tmpV23)
                + q2X0.X * tmpV13 * p4X0.Y * (6 * q2X0.Y * q4X0.Y + 3 * tmpV27)
                + tmpV14 * (-2 * q1X0.Y * q3X0.Y * q4X0.Y - q4X0.Y * (2 * q1X0.Y * q3X0.Y + tmpV23)
                    - q2X0.Y * (2 * q2X0.Y * q4X0.Y + tmpV27) - q3X0.Y * (2 * q1X0.Y * q4X0.Y + 2 * q2X0.Y * q3X0.Y));

            Coff[4] = p2X0.X * q2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q4X0.Y + p2X0.X * p3X0.Y * p4X0.X * q2X0.Y * p4X0.Y * q4X0.X
                + p2X0.X * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y * q3X0.Y - p2X0.Y * p3X0.X * q2X0.X * p4X0.X * p4X0.Y * q4X0.Y
                - p2X0.Y * p3X0.X * p4X0.X * q2X0.Y * p4X0.Y * q4X0.X - p2X0.Y * p3X0.X * p4X0.X * q3X0.X * p4X0.Y * q3X0.Y
                - 6 * p2X0.Y * q2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q4X0.X - 6 * p1X0.X * q2X0.X * tmpV16 * q4X0.X
                + 6 * q1X0.X * q2X0.X * tmpV16 * q4X0.X + 2 * q2X0.X * tmpV12 * p4X0.X * q4X0.X
                + 6 * p1X0.X * q2X0.X * p4X0.X * tmpV15 * q4X0.Y + 6 * p1X0.X * p4X0.X * q2X0.Y * tmpV15 * q4X0.X
                + 6 * p1X0.X * p4X0.X * q3X0.X * tmpV15 * q3X0.Y + 6 * p1X0.Y * q2X0.X * p4X0.X * tmpV15 * q4X0.X
                - 3 * p2X0.X * p3X0.X * q2X0.X * tmpV15 * q4X0.Y - 3 * p2X0.X * p3X0.X * q2X0.Y * tmpV15 * q4X0.X
                - 3 * p2X0.X * p3X0.X * q3X0.X * tmpV15 * q3X0.Y + 2 * p2X0.X * q2X0.X * p3X0.Y * tmpV15 * q4X0.X
                + 4 * p2X0.Y * p3X0.X * q2X0.X * tmpV15 * q4X0.X - 6 * p1X0.Y * q2X0.X * tmpV13 * p4X0.Y * q4X0.Y
                - 6 * p1X0.Y * tmpV13 * q2X0.Y * p4X0.Y * q4X0.X - 6 * p1X0.Y * tmpV13 * q3X0.X * p4X0.Y * q3X0.Y
                - 6 * q1X0.X * q2X0.X * p4X0.X * tmpV15 * q4X0.Y - 6 * q1X0.X * p4X0.X * q2X0.Y * tmpV15 * q4X0.X
                - 6 * q1X0.X * p4X0.X * q3X0.X * tmpV15 * q3X0.Y + 3 * p2X0.Y * q2X0.X * p3X0.Y * tmpV13 * q4X0.Y
                - 3 * p2X0.Y * p3X0.Y * p4X0.X * tmpV25 * p4X0.Y + 3 * p2X0.Y * p3X0.Y * tmpV13 * q2X0.Y * q4X0.X
                + 3 * p2X0.Y * p3X0.Y * tmpV13 * q3X0.X * q3X0.Y - 2 * p3X0.X * q2X0.X * tmpV11 * p4X0.X * q4X0.Y
                - 2 * p3X0.X * q2X0.X * tmpV11 * p4X0.Y * q4X0.X - 2 * p3X0.X * tmpV11 * p4X0.X * q2X0.Y * q4X0.X
                - 2 * p3X0.X * tmpV11 * p4X0.X * q3X0.X * q3X0.Y - 6 * q1X0.Y * q2X0.X * p4X0.X * tmpV15 * q4X0.X
                - 6 * q2X0.X * p4X0.X * q2X0.Y * q3X0.X * tmpV15 + 6 * q1X0.Y * tmpV13 * q2X0.Y * p4X0.Y * q4X0.X
                + 2 * tmpV9 * q2X0.X * p3X0.Y * p4X0.Y * q4X0.Y + 2 * tmpV9 * p3X0.Y * q2X0.Y * p4X0.Y * q4X0.X
                + 2 * tmpV9 * p3X0.Y * q3X0.X * p4X0.Y * q3X0.Y - 3 * p1X0.X * tmpV25 * tmpV16 + 3 * q1X0.X * tmpV25 * tmpV16
                + 3 * tmpV21 * q3X0.X * tmpV16 + tmpV12 * p4X0.X * tmpV25 + 3 * p1X0.Y * p4X0.X * tmpV25 * tmpV15
                + p2X0.X * p3X0.Y * tmpV25 * tmpV15 + 2 * p2X0.Y * p3X0.X * tmpV25 * tmpV15 - p3X0.X * tmpV11 * tmpV25 * p4X0.Y
                - 3 * q1X0.Y * p4X0.X * tmpV25 * tmpV15 - 3 * tmpV21 * p4X0.X * tmpV15 * q3X0.Y
                + tmpV9 * p3X0.Y * p4X0.X * (2 * q2X0.Y * q4X0.Y + tmpV27)
                + p2X0.X * p3X0.X * p4X0.X * p4X0.Y * (6 * q2X0.Y * q4X0.Y + 3 * tmpV27)
                + q2X0.X * tmpV13 * p4X0.Y * (6 * q1X0.Y * q4X0.Y + 6 * q2X0.Y * q3X0.Y)
                + tmpV10 * p4X0.Y * (-2 * q2X0.Y * q4X0.Y - tmpV27)
                + p1X0.Y * tmpV14 * (6 * q2X0.Y * q4X0.Y + 3 * tmpV27)
                + p2X0.Y * p3X0.X * tmpV13 * (-2 * q2X0.Y * q4X0.Y - tmpV27)
                + p2X0.X * p3X0.Y * tmpV13 * (-4 * q2X0.Y * q4X0.Y - 2 * tmpV27)
                + p1X0.X * tmpV13 * p4X0.Y * (-6 * q2X0.Y * q4X0.Y - 3 * tmpV27)
                + tmpV13 * q3X0.X * p4X0.Y * (6 * q1X0.Y * q3X0.Y + 3 * tmpV23)
                + q1X0.X * tmpV13 * p4X0.Y * (6 * q2X0.Y * q4X0.Y + 3 * tmpV27)
                + tmpV14 * (-2 * q1X0.Y * q2X0.Y * q4X0.Y - q3X0.Y * (2 * q1X0.Y * q3X0.Y + tmpV23)
                    - q1X0.Y * (2 * q2X0.Y * q4X0.Y + tmpV27) - q2X0.Y * (2 * q1X0.Y * q4X0.Y + 2 * q2X0.Y * q3X0.Y));

            Coff[3] = -p1X0.X * p2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q4X0.Y + p1X0.X * p2X0.Y * p3X0.X * p4X0.X * p4X0.Y * q4X0.Y
                + 6 * p1X0.X * p2X0.Y * p3X0.Y * p4X0.X * p4X0.Y * q4X0.X - 6 * p1X0.Y * p2X0.X * p3X0.X * p4X0.X * p4X0.Y * q4X0.Y
                - p1X0.Y * p2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q4X0.X + p1X0.Y * p2X0.Y * p3X0.X * p4X0.X * p4X0.Y * q4X0.X
                + p2X0.X * p2X0.Y * p3X0.X * p3X0.Y * p4X0.X * q4X0.Y - p2X0.X * p2X0.Y * p3X0.X * p3X0.Y * p4X0.Y * q4X0.X
                + p2X0.X * q1X0.X * p3X0.Y * p4X0.X * p4X0.Y * q4X0.Y + p2X0.X * q1X0.Y * p3X0.Y * p4X0.X * p4X0.Y * q4X0.X
                + p2X0.X * q2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q3X0.Y + p2X0.X * p3X0.Y * p4X0.X * q2X0.Y * q3X0.X * p4X0.Y
                - q1X0.X * p2X0.Y * p3X0.X * p4X0.X * p4X0.Y * q4X0.Y - 6 * q1X0.X * p2X0.Y * p3X0.Y * p4X0.X * p4X0.Y * q4X0.X
                - p2X0.Y * p3X0.X * q1X0.Y * p4X0.X * p4X0.Y * q4X0.X - p2X0.Y * p3X0.X * q2X0.X * p4X0.X * p4X0.Y * q3X0.Y
                - p2X0.Y * p3X0.X * p4X0.X * q2X0.Y * q3X0.X * p4X0.Y - 6 * p2X0.Y * q2X0.X * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y
                - 6 * p1X0.X * q1X0.X * tmpV16 * q4X0.X - 6 * p1X0.X * q2X0.X * q3X0.X * tmpV16
                - 2 * p1X0.X * tmpV12 * p4X0.X * q4X0.X + 6 * q1X0.X * q2X0.X * q3X0.X * tmpV16
                + 2 * q1X0.X * tmpV12 * p4X0.X * q4X0.X + 2 * q2X0.X * tmpV12 * p4X0.X * q3X0.X
                + 2 * p1X0.Y * tmpV10 * p4X0.Y * q4X0.Y - 6 * p1X0.X * p1X0.Y * p4X0.X * tmpV15 * q4X0.X
                + 3 * p1X0.X * p2X0.X * p3X0.X * tmpV15 * q4X0.Y - 2 * p1X0.X * p2X0.X * p3X0.Y * tmpV15 * q4X0.X
                - 4 * p1X0.X * p2X0.Y * p3X0.X * tmpV15 * q4X0.X + 3 * p1X0.Y * p2X0.X * p3X0.X * tmpV15 * q4X0.X
                + 6 * p1X0.X * p1X0.Y * tmpV13 * p4X0.Y * q4X0.Y + 6 * p1X0.X * q1X0.X * p4X0.X * tmpV15 * q4X0.Y
                - 3 * p1X0.X * p2X0.Y * p3X0.Y * tmpV13 * q4X0.Y + 2 * p1X0.X * p3X0.X * tmpV11 * p4X0.X * q4X0.Y
                + 2 * p1X0.X * p3X0.X * tmpV11 * p4X0.Y * q4X0.X + 6 * p1X0.X * q1X0.Y * p4X0.X * tmpV15 * q4X0.X
                + 6 * p1X0.X * q2X0.X * p4X0.X * tmpV15 * q3X0.Y + 6 * p1X0.X * p4X0.X * q2X0.Y * q3X0.X * tmpV15
                + 4 * p1X0.Y * p2X0.X * p3X0.Y * tmpV13 * q4X0.Y + 6 * p1X0.Y * q1X0.X * p4X0.X * tmpV15 * q4X0.X
                + 2 * p1X0.Y * p2X0.Y * p3X0.X * tmpV13 * q4X0.Y - 3 * p1X0.Y * p2X0.Y * p3X0.Y * tmpV13 * q4X0.X
                + 2 * p1X0.Y * p3X0.X * tmpV11 * p4X0.X * q4X0.X + 6 * p1X0.Y * q2X0.X * p4X0.X * q3X0.X * tmpV15
                - 3 * p2X0.X * q1X0.X * p3X0.X * tmpV15 * q4X0.Y + 2 * p2X0.X * q1X0.X * p3X0.Y * tmpV15 * q4X0.X
                + p2X0.X * p2X0.Y * tmpV11 * p4X0.X * q4X0.X - 3 * p2X0.X * p3X0.X * q1X0.Y * tmpV15 * q4X0.X
                - 3 * p2X0.X * p3X0.X * q2X0.X * tmpV15 * q3X0.Y - 3 * p2X0.X * p3X0.X * q2X0.Y * q3X0.X * tmpV15
                + 2 * p2X0.X * q2X0.X * p3X0.Y * q3X0.X * tmpV15 + 4 * q1X0.X * p2X0.Y * p3X0.X * tmpV15 * q4X0.X
                + 4 * p2X0.Y * p3X0.X * q2X0.X * q3X0.X * tmpV15 - 2 * p1X0.X * tmpV9 * p3X0.Y * p4X0.Y * q4X0.Y
                - 6 * p1X0.Y * q1X0.X * tmpV13 * p4X0.Y * q4X0.Y - 6 * p1X0.Y * q1X0.Y * tmpV13 * p4X0.Y * q4X0.X
                - 6 * p1X0.Y * q2X0.X * tmpV13 * p4X0.Y * q3X0.Y - 2 * p1X0.Y * tmpV9 * p3X0.Y * p4X0.X * q4X0.Y
                - 2 * p1X0.Y * tmpV9 * p3X0.Y * p4X0.Y * q4X0.X - 6 * p1X0.Y * tmpV13 * q2X0.Y * q3X0.X * p4X0.Y
                - p2X0.X * p2X0.Y * tmpV9 * p4X0.Y * q4X0.Y - 2 * p2X0.X * tmpV7 * p4X0.X * p4X0.Y * q4X0.X
                + 3 * q1X0.X * p2X0.Y * p3X0.Y * tmpV13 * q4X0.Y - 2 * q1X0.X * p3X0.X * tmpV11 * p4X0.X * q4X0.Y
                - 2 * q1X0.X * p3X0.X * tmpV11 * p4X0.Y * q4X0.X - 6 * q1X0.X * q1X0.Y * p4X0.X * tmpV15 * q4X0.X
                - 6 * q1X0.X * q2X0.X * p4X0.X * tmpV15 * q3X0.Y - 6 * q1X0.X * p4X0.X * q2X0.Y * q3X0.X * tmpV15
                + 3 * p2X0.Y * q1X0.Y * p3X0.Y * tmpV13 * q4X0.X + 3 * p2X0.Y * q2X0.X * p3X0.Y * tmpV13 * q3X0.Y
                + 3 * p2X0.Y * p3X0.Y * tmpV13 * q2X0.Y * q3X0.X - 2 * p3X0.X * q1X0.Y * tmpV11 * p4X0.X * q4X0.X
                - 2 * p3X0.X * q2X0.X * tmpV11 * p4X0.X * q3X0.Y - 2 * p3X0.X * q2X0.X * tmpV11 * q3X0.X * p4X0.Y
                - 2 * p3X0.X * tmpV11 * p4X0.X * q2X0.Y * q3X0.X - 6 * q1X0.Y * q2X0.X * p4X0.X * q3X0.X * tmpV15
                - tmpV7 * p3X0.X * p3X0.Y * p4X0.X * q4X0.X + 2 * q1X0.X * tmpV9 * p3X0.Y * p4X0.Y * q4X0.Y
                + 6 * q1X0.Y * tmpV13 * q2X0.Y * q3X0.X * p4X0.Y + 2 * tmpV5 * p2X0.Y * p4X0.X * p4X0.Y * q4X0.Y
                + tmpV5 * p3X0.X * p3X0.Y * p4X0.Y * q4X0.Y + 2 * tmpV9 * q1X0.Y * p3X0.Y * p4X0.Y * q4X0.X
                + 2 * tmpV9 * q2X0.X * p3X0.Y * p4X0.Y * q3X0.Y + 2 * tmpV9 * p3X0.Y * q2X0.Y * q3X0.X * p4X0.Y
                + tmpV22 * tmpV16 + 3 * tmpV1 * tmpV16 * q4X0.X - 3 * tmpV3 * tmpV14 * q4X0.Y + 3 * tmpV17 * tmpV16 * q4X0.X
                + tmpV8 * tmpV13 * q4X0.X - tmpV6 * tmpV15 * q4X0.Y - p2X0.X * tmpV7 * tmpV13 * q4X0.Y
                + tmpV5 * p2X0.Y * tmpV15 * q4X0.X - 3 * tmpV1 * p4X0.X * tmpV15 * q4X0.Y + 3 * tmpV3 * tmpV13 * p4X0.Y * q4X0.X
                - tmpV5 * tmpV11 * p4X0.X * q4X0.Y + tmpV7 * tmpV9 * p4X0.Y * q4X0.X - 3 * tmpV21 * p4X0.X * q2X0.Y * tmpV15
                - 3 * tmpV17 * p4X0.X * tmpV15 * q4X0.Y + 3 * tmpV19 * tmpV13 * p4X0.Y * q4X0.X
                + p2X0.X * p3X0.X * p4X0.X * p4X0.Y * (6 * q1X0.Y * q4X0.Y + 6 * q2X0.Y * q3X0.Y)
                + tmpV10 * p4X0.Y * (-2 * q1X0.Y * q4X0.Y - 2 * q2X0.Y * q3X0.Y)
                + p1X0.Y * tmpV14 * (6 * q1X0.Y * q4X0.Y + 6 * q2X0.Y * q3X0.Y)
                + p2X0.Y * p3X0.X * tmpV13 * (-2 * q1X0.Y * q4X0.Y - 2 * q2X0.Y * q3X0.Y)
                + tmpV9 * p3X0.Y * p4X0.X * (2 * q1X0.Y * q4X0.Y + 2 * q2X0.Y * q3X0.Y)
                + p2X0.X * p3X0.Y * tmpV13 * (-4 * q1X0.Y * q4X0.Y - 4 * q2X0.Y * q3X0.Y)
                + p1X0.X * tmpV13 * p4X0.Y * (-6 * q1X0.Y * q4X0.Y - 6 * q2X0.Y * q3X0.Y)
                + q1X0.X * tmpV13 * p4X0.Y * (6 * q1X0.Y * q4X0.Y + 6 * q2X0.Y * q3X0.Y)
                + q2X0.X * tmpV13 * p4X0.Y * (6 * q1X0.Y * q3X0.Y + 3 * tmpV23)
                + tmpV14 * (-2 * q1X0.Y * q2X0.Y * q3X0.Y - tmpV19 * q4X0.Y - q2X0.Y * (2 * q1X0.Y * q3X0.Y + tmpV23)
                    - q1X0.Y * (2 * q1X0.Y * q4X0.Y + 2 * q2X0.Y * q3X0.Y));

            Coff[2] = -p1X0.X * p2X0.X * p3X0.Y * p4X0.X * p4X0.Y * q3X0.Y + p1X0.X * p2X0.Y * p3X0.X * p4X0.X * p4X0.Y * q3X0.Y
                + 6 * p1X0.X * p2X0.Y * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y - 6 * p1X0.Y * p2X0.X * p3X0.X * p4X0.X * p4X0.Y * q3X0.Y
                - p1X0.Y * p2X0.X * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y + p1X0.Y * p2X0.Y * p3X0.X * p4X0.X * q3X0.X * p4X0.Y
                + p2X0.X * p2X0.Y * p3X0.X * p3X0.Y * p4X0.X * q3X0.Y - p2X0.X * p2X0.Y * p3X0.X * p3X0.Y * q3X0.X * p4X0.Y
                + p2X0.X * q1X0.X * p3X0.Y * p4X0.X * p4X0.Y * q3X0.Y + p2X0.X * q1X0.Y * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y
                + p2X0.X * q2X0.X * p3X0.Y * p4X0.X * q2X0.Y * p4X0.Y - q1X0.X * p2X0.Y * p3X0.X * p4X0.X * p4X0.Y * q3X0.Y
                - 6 * q1X0.X * p2X0.Y * p3X0.Y * p4X0.X * q3X0.X * p4X0.Y - p2X0.Y * p3X0.X * q1X0.Y * p4X0.X * q3X0.X * p4X0.Y
                - p2X0.Y * p3X0.X * q2X0.X * p4X0.X * q2X0.Y * p4X0.Y - 6 * p1X0.X * q1X0.X * q3X0.X * tmpV16
                - 2 * p1X0.X * tmpV12 * p4X0.X * q3X0.X + 2 * q1X0.X * tmpV12 * p4X0.X * q3X0.X
                + 2 * p1X0.Y * tmpV10 * p4X0.Y * q3X0.Y - 6 * p1X0.X * p1X0.Y * p4X0.X * q3X0.X * tmpV15
                + 3 * p1X0.X * p2X0.X * p3X0.X * tmpV15 * q3X0.Y - 2 * p1X0.X * p2X0.X * p3X0.Y * q3X0.X * tmpV15
                - 4 * p1X0.X * p2X0.Y * p3X0.X * q3X0.X * tmpV15 + 3 * p1X0.Y * p2X0.X * p3X0.X * q3X0.X * tmpV15
                + 6 * p1X0.X * p1X0.Y * tmpV13 * p4X0.Y * q3X0.Y + 6 * p1X0.X * q1X0.X * p4X0.X * tmpV15 * q3X0.Y
                - 3 * p1X0.X * p2X0.Y * p3X0.Y * tmpV13 * q3X0.Y + 2 * p1X0.X * p3X0.X * tmpV11 * p4X0.X * q3X0.Y
                + 2 * p1X0.X * p3X0.X * tmpV11 * q3X0.X * p4X0.Y + 6 * p1X0.X * q1X0.Y * p4X0.X * q3X0.X * tmpV15
                + 6 * p1X0.X * q2X0.X * p4X0.X * q2X0.Y * tmpV15 + 4 * p1X0.Y * p2X0.X * p3X0.Y * tmpV13 * q3X0.Y
                + 6 * p1X0.Y * q1X0.X * p4X0.X * q3X0.X * tmpV15 + 2 * p1X0.Y * p2X0.Y * p3X0.X * tmpV13 * q3X0.Y
                - 3 * p1X0.Y * p2X0.Y * p3X0.Y * tmpV13 * q3X0.X + 2 * p1X0.Y * p3X0.X * tmpV11 * p4X0.X * q3X0.X
                - 3 * p2X0.X * q1X0.X * p3X0.X * tmpV15 * q3X0.Y + 2 * p2X0.X * q1X0.X * p3X0.Y * q3X0.X * tmpV15
                + p2X0.X * p2X0.Y * tmpV11 * p4X0.X * q3X0.X - 3 * p2X0.X * p3X0.X * q1X0.Y * q3X0.X * tmpV15
                - 3 * p2X0.X * p3X0.X * q2X0.X * q2X0.Y * tmpV15 + 4 * q1X0.X * p2X0.Y * p3X0.X * q3X0.X * tmpV15
                - 2 * p1X0.X * tmpV9 * p3X0.Y * p4X0.Y * q3X0.Y - 6 * p1X0.Y * q1X0.X * tmpV13 * p4X0.Y * q3X0.Y
                - 6 * p1X0.Y * q1X0.Y * tmpV13 * q3X0.X * p4X0.Y - 6 * p1X0.Y * q2X0.X * tmpV13 * q2X0.Y * p4X0.Y
                - 2 * p1X0.Y * tmpV9 * p3X0.Y * p4X0.X * q3X0.Y - 2 * p1X0.Y * tmpV9 * p3X0.Y * q3X0.X * p4X0.Y
                - p2X0.X * p2X0.Y * tmpV9 * p4X0.Y * q3X0.Y - 2 * p2X0.X * tmpV7 * p4X0.X * q3X0.X * p4X0.Y
                + 3 * q1X0.X * p2X0.Y * p3X0.Y * tmpV13 * q3X0.Y - 2 * q1X0.X * p3X0.X * tmpV11 * p4X0.X * q3X0.Y
                - 2 * q1X0.X * p3X0.X * tmpV11 * q3X0.X * p4X0.Y - 6 * q1X0.X * q1X0.Y * p4X0.X * q3X0.X * tmpV15
                - 6 * q1X0.X * q2X0.X * p4X0.X * q2X0.Y * tmpV15 + 3 * p2X0.Y * q1X0.Y * p3X0.Y * tmpV13 * q3X0.X
                + 3 * p2X0.Y * q2X0.X * p3X0.Y * tmpV13 * q2X0.Y - 2 * p3X0.X * q1X0.Y * tmpV11 * p4X0.X * q3X0.X
                - 2 * p3X0.X * q2X0.X * tmpV11 * p4X0.X * q2X0.Y - tmpV7 * p3X0.X * p3X0.Y * p4X0.X * q3X0.X
                + 2 * q1X0.X * tmpV9 * p3X0.Y * p4X0.Y * q3X0.Y - 3 * p2X0.Y * tmpV21 * p3X0.Y * p4X0.X * p4X0.Y
                + 6 * q1X0.Y * q2X0.X * tmpV13 * q2X0.Y * p4X0.Y + 2 * tmpV5 * p2X0.Y * p4X0.X * p4X0.Y * q3X0.Y
                + tmpV5 * p3X0.X * p3X0.Y * p4X0.Y * q3X0.Y + 2 * tmpV9 * q1X0.Y * p3X0.Y * q3X0.X * p4X0.Y
                + 2 * tmpV9 * q2X0.X * p3X0.Y * q2X0.Y * p4X0.Y - 3 * p1X0.X * tmpV21 * tmpV16 + 3 * q1X0.X * tmpV21 * tmpV16
                + 3 * tmpV1 * q3X0.X * tmpV16 - 3 * tmpV3 * tmpV14 * q3X0.Y + 3 * tmpV17 * q3X0.X * tmpV16
                + tmpV21 * tmpV12 * p4X0.X + tmpV8 * tmpV13 * q3X0.X - tmpV6 * tmpV15 * q3X0.Y
                + 3 * p1X0.Y * tmpV21 * p4X0.X * tmpV15 - p2X0.X * tmpV7 * tmpV13 * q3X0.Y + p2X0.X * tmpV21 * p3X0.Y * tmpV15
                + 2 * p2X0.Y * p3X0.X * tmpV21 * tmpV15 + tmpV5 * p2X0.Y * q3X0.X * tmpV15 - p3X0.X * tmpV21 * tmpV11 * p4X0.Y
                - 3 * q1X0.Y * tmpV21 * p4X0.X * tmpV15 - 3 * tmpV1 * p4X0.X * tmpV15 * q3X0.Y
                + 3 * tmpV3 * tmpV13 * q3X0.X * p4X0.Y - tmpV5 * tmpV11 * p4X0.X * q3X0.Y + tmpV7 * tmpV9 * q3X0.X * p4X0.Y
                - 3 * tmpV17 * p4X0.X * tmpV15 * q3X0.Y + 3 * tmpV19 * tmpV13 * q3X0.X * p4X0.Y
                + tmpV9 * p3X0.Y * p4X0.X * (2 * q1X0.Y * q3X0.Y + tmpV23)
                + p2X0.X * p3X0.X * p4X0.X * p4X0.Y * (6 * q1X0.Y * q3X0.Y + 3 * tmpV23)
                + tmpV10 * p4X0.Y * (-2 * q1X0.Y * q3X0.Y - tmpV23)
                + p1X0.Y * tmpV14 * (6 * q1X0.Y * q3X0.Y + 3 * tmpV23)
                + p2X0.Y * p3X0.X * tmpV13 * (-2 * q1X0.Y * q3X0.Y - tmpV23)
                + p2X0.X * p3X0.Y * tmpV13 * (-4 * q1X0.Y * q3X0.Y - 2 * tmpV23)
                + p1X0.X * tmpV13 * p4X0.Y * (-6 * q1X0.Y * q3X0.Y - 3 * tmpV23)
                + q1X0.X * tmpV13 * p4X0.Y * (6 * q1X0.Y * q3X0.Y + 3 * tmpV23)
                + tmpV14 * (-2 * q1X0.Y * tmpV23 - tmpV19 * q3X0.Y - q1X0.Y * (2 * q1X0.Y * q3X0.Y + tmpV23));

            Coff[1] = -p1X0.X * p2X0.X * p3X0.Y * p4X0.X * q2X0.Y * p4X0.Y + p1X0.X * p2X0.Y * p3X0.X * p4X0.X * q2X0.Y * p4X0.Y
                + 6 * p1X0.X * p2X0.Y * q2X0.X * p3X0.Y * p4X0.X * p4X0.Y - 6 * p1X0.Y * p2X0.X * p3X0.X * p4X0.X * q2X0.Y * p4X0.Y
                - p1X0.Y * p2X0.X * q2X0.X * p3X0.Y * p4X0.X * p4X0.Y + p1X0.Y * p2X0.Y * p3X0.X * q2X0.X * p4X0.X * p4X0.Y
                - p2X0.X * p2X0.Y * p3X0.X * q2X0.X * p3X0.Y * p4X0.Y + p2X0.X * p2X0.Y * p3X0.X * p3X0.Y * p4X0.X * q2X0.Y
                + p2X0.X * q1X0.X * p3X0.Y * p4X0.X * q2X0.Y * p4X0.Y + 6 * p2X0.X * p3X0.X * q1X0.Y * p4X0.X * q2X0.Y * p4X0.Y
                + p2X0.X * q1X0.Y * q2X0.X * p3X0.Y * p4X0.X * p4X0.Y - q1X0.X * p2X0.Y * p3X0.X * p4X0.X * q2X0.Y * p4X0.Y
                - 6 * q1X0.X * p2X0.Y * q2X0.X * p3X0.Y * p4X0.X * p4X0.Y - p2X0.Y * p3X0.X * q1X0.Y * q2X0.X * p4X0.X * p4X0.Y
                - 6 * p1X0.X * q1X0.X * q2X0.X * tmpV16 - 2 * p1X0.X * q2X0.X * tmpV12 * p4X0.X
                + 6 * p1X0.Y * q1X0.Y * tmpV14 * q2X0.Y + 2 * q1X0.X * q2X0.X * tmpV12 * p4X0.X
                + 2 * p1X0.Y * tmpV10 * q2X0.Y * p4X0.Y - 2 * tmpV10 * q1X0.Y * q2X0.Y * p4X0.Y
                - 6 * p1X0.X * p1X0.Y * q2X0.X * p4X0.X * tmpV15 + 3 * p1X0.X * p2X0.X * p3X0.X * q2X0.Y * tmpV15
                - 2 * p1X0.X * p2X0.X * q2X0.X * p3X0.Y * tmpV15 - 4 * p1X0.X * p2X0.Y * p3X0.X * q2X0.X * tmpV15
                + 3 * p1X0.Y * p2X0.X * p3X0.X * q2X0.X * tmpV15 + 6 * p1X0.X * p1X0.Y * tmpV13 * q2X0.Y * p4X0.Y
                + 6 * p1X0.X * q1X0.X * p4X0.X * q2X0.Y * tmpV15 - 3 * p1X0.X * p2X0.Y * p3X0.Y * tmpV13 * q2X0.Y
                + 2 * p1X0.X * p3X0.X * q2X0.X * tmpV11 * p4X0.Y + 2 * p1X0.X * p3X0.X * tmpV11 * p4X0.X * q2X0.Y
                + 6 * p1X0.X * q1X0.Y * q2X0.X * p4X0.X * tmpV15 + 4 * p1X0.Y * p2X0.X * p3X0.Y * tmpV13 * q2X0.Y
                + 6 * p1X0.Y * q1X0.X * q2X0.X * p4X0.X * tmpV15 + 2 * p1X0.Y * p2X0.Y * p3X0.X * tmpV13 * q2X0.Y
                - 3 * p1X0.Y * p2X0.Y * q2X0.X * p3X0.Y * tmpV13 + 2 * p1X0.Y * p3X0.X * q2X0.X * tmpV11 * p4X0.X
                - 3 * p2X0.X * q1X0.X * p3X0.X * q2X0.Y * tmpV15 + 2 * p2X0.X * q1X0.X * q2X0.X * p3X0.Y * tmpV15
                + p2X0.X * p2X0.Y * q2X0.X * tmpV11 * p4X0.X - 3 * p2X0.X * p3X0.X * q1X0.Y * q2X0.X * tmpV15
                + 4 * q1X0.X * p2X0.Y * p3X0.X * q2X0.X * tmpV15 - 6 * p1X0.X * q1X0.Y * tmpV13 * q2X0.Y * p4X0.Y
                - 2 * p1X0.X * tmpV9 * p3X0.Y * q2X0.Y * p4X0.Y - 6 * p1X0.Y * q1X0.X * tmpV13 * q2X0.Y * p4X0.Y
                - 6 * p1X0.Y * q1X0.Y * q2X0.X * tmpV13 * p4X0.Y - 2 * p1X0.Y * tmpV9 * q2X0.X * p3X0.Y * p4X0.Y
                - 2 * p1X0.Y * tmpV9 * p3X0.Y * p4X0.X * q2X0.Y - p2X0.X * p2X0.Y * tmpV9 * q2X0.Y * p4X0.Y
                - 4 * p2X0.X * q1X0.Y * p3X0.Y * tmpV13 * q2X0.Y - 2 * p2X0.X * tmpV7 * q2X0.X * p4X0.X * p4X0.Y
                + 3 * q1X0.X * p2X0.Y * p3X0.Y * tmpV13 * q2X0.Y - 2 * q1X0.X * p3X0.X * q2X0.X * tmpV11 * p4X0.Y
                - 2 * q1X0.X * p3X0.X * tmpV11 * p4X0.X * q2X0.Y - 6 * q1X0.X * q1X0.Y * q2X0.X * p4X0.X * tmpV15
                - 2 * p2X0.Y * p3X0.X * q1X0.Y * tmpV13 * q2X0.Y + 3 * p2X0.Y * q1X0.Y * q2X0.X * p3X0.Y * tmpV13
                - 2 * p3X0.X * q1X0.Y * q2X0.X * tmpV11 * p4X0.X - tmpV7 * p3X0.X * q2X0.X * p3X0.Y * p4X0.X
                + 6 * q1X0.X * q1X0.Y * tmpV13 * q2X0.Y * p4X0.Y + 2 * q1X0.X * tmpV9 * p3X0.Y * q2X0.Y * p4X0.Y
                + 2 * tmpV5 * p2X0.Y * p4X0.X * q2X0.Y * p4X0.Y + tmpV5 * p3X0.X * p3X0.Y * q2X0.Y * p4X0.Y
                + 2 * tmpV9 * q1X0.Y * q2X0.X * p3X0.Y * p4X0.Y + 2 * tmpV9 * q1X0.Y * p3X0.Y * p4X0.X * q2X0.Y
                + 3 * tmpV1 * q2X0.X * tmpV16 - 3 * tmpV3 * tmpV14 * q2X0.Y + 3 * tmpV17 * q2X0.X * tmpV16
                + tmpV8 * q2X0.X * tmpV13 - tmpV6 * q2X0.Y * tmpV15 - 3 * tmpV19 * tmpV14 * q2X0.Y
                - p2X0.X * tmpV7 * tmpV13 * q2X0.Y + tmpV5 * p2X0.Y * q2X0.X * tmpV15 - 3 * tmpV1 * p4X0.X * q2X0.Y * tmpV15
                + 3 * tmpV3 * q2X0.X * tmpV13 * p4X0.Y - tmpV5 * tmpV11 * p4X0.X * q2X0.Y + tmpV7 * tmpV9 * q2X0.X * p4X0.Y
                - 3 * tmpV17 * p4X0.X * q2X0.Y * tmpV15 + 3 * tmpV19 * q2X0.X * tmpV13 * p4X0.Y;

            Coff[0] = p1X0.X * p1X0.Y * p2X0.X * p3X0.Y * p4X0.X * p4X0.Y - p1X0.X * p1X0.Y * p2X0.Y * p3X0.X * p4X0.X * p4X0.Y
                + p1X0.X * p2X0.X * p2X0.Y * p3X0.X * p3X0.Y * p4X0.Y - p1X0.Y * p2X0.X * p2X0.Y * p3X0.X * p3X0.Y * p4X0.X
                - p1X0.X * p2X0.X * q1X0.Y * p3X0.Y * p4X0.X * p4X0.Y + 6 * p1X0.X * q1X0.X * p2X0.Y * p3X0.Y * p4X0.X * p4X0.Y
                + p1X0.X * p2X0.Y * p3X0.X * q1X0.Y * p4X0.X * p4X0.Y - p1X0.Y * p2X0.X * q1X0.X * p3X0.Y * p4X0.X * p4X0.Y
                - 6 * p1X0.Y * p2X0.X * p3X0.X * q1X0.Y * p4X0.X * p4X0.Y + p1X0.Y * q1X0.X * p2X0.Y * p3X0.X * p4X0.X * p4X0.Y
                - p2X0.X * q1X0.X * p2X0.Y * p3X0.X * p3X0.Y * p4X0.Y + p2X0.X * p2X0.Y * p3X0.X * q1X0.Y * p3X0.Y * p4X0.X
                + p2X0.X * q1X0.X * q1X0.Y * p3X0.Y * p4X0.X * p4X0.Y - q1X0.X * p2X0.Y * p3X0.X * q1X0.Y * p4X0.X * p4X0.Y
                - 2 * p1X0.X * q1X0.X * tmpV12 * p4X0.X + 2 * p1X0.Y * tmpV10 * q1X0.Y * p4X0.Y
                - 3 * p1X0.X * p1X0.Y * p2X0.X * p3X0.X * tmpV15 - 6 * p1X0.X * p1X0.Y * q1X0.X * p4X0.X * tmpV15
                + 3 * p1X0.X * p1X0.Y * p2X0.Y * p3X0.Y * tmpV13 - 2 * p1X0.X * p1X0.Y * p3X0.X * tmpV11 * p4X0.X
                - 2 * p1X0.X * p2X0.X * q1X0.X * p3X0.Y * tmpV15 - p1X0.X * p2X0.X * p2X0.Y * tmpV11 * p4X0.X
                + 3 * p1X0.X * p2X0.X * p3X0.X * q1X0.Y * tmpV15 - 4 * p1X0.X * q1X0.X * p2X0.Y * p3X0.X * tmpV15
                + 3 * p1X0.Y * p2X0.X * q1X0.X * p3X0.X * tmpV15 + 6 * p1X0.X * p1X0.Y * q1X0.Y * tmpV13 * p4X0.Y
                + 2 * p1X0.X * p1X0.Y * tmpV9 * p3X0.Y * p4X0.Y + 2 * p1X0.X * p2X0.X * tmpV7 * p4X0.X * p4X0.Y
                + 2 * p1X0.X * q1X0.X * p3X0.X * tmpV11 * p4X0.Y + 6 * p1X0.X * q1X0.X * q1X0.Y * p4X0.X * tmpV15
                - 3 * p1X0.X * p2X0.Y * q1X0.Y * p3X0.Y * tmpV13 + 2 * p1X0.X * p3X0.X * q1X0.Y * tmpV11 * p4X0.X
                + p1X0.X * tmpV7 * p3X0.X * p3X0.Y * p4X0.X + p1X0.Y * p2X0.X * p2X0.Y * tmpV9 * p4X0.Y
                + 4 * p1X0.Y * p2X0.X * q1X0.Y * p3X0.Y * tmpV13 - 3 * p1X0.Y * q1X0.X * p2X0.Y * p3X0.Y * tmpV13
                + 2 * p1X0.Y * q1X0.X * p3X0.X * tmpV11 * p4X0.X + 2 * p1X0.Y * p2X0.Y * p3X0.X * q1X0.Y * tmpV13
                + p2X0.X * q1X0.X * p2X0.Y * tmpV11 * p4X0.X - 3 * p2X0.X * q1X0.X * p3X0.X * q1X0.Y * tmpV15
                - 2 * p1X0.X * tmpV9 * q1X0.Y * p3X0.Y * p4X0.Y - 6 * p1X0.Y * q1X0.X * q1X0.Y * tmpV13 * p4X0.Y
                - 2 * p1X0.Y * q1X0.X * tmpV9 * p3X0.Y * p4X0.Y - 2 * p1X0.Y * tmpV5 * p2X0.Y * p4X0.X * p4X0.Y
                - p1X0.Y * tmpV5 * p3X0.X * p3X0.Y * p4X0.Y - 2 * p1X0.Y * tmpV9 * q1X0.Y * p3X0.Y * p4X0.X
                - 2 * p2X0.X * q1X0.X * tmpV7 * p4X0.X * p4X0.Y - p2X0.X * p2X0.Y * tmpV9 * q1X0.Y * p4X0.Y
                + 3 * q1X0.X * p2X0.Y * q1X0.Y * p3X0.Y * tmpV13 - 2 * q1X0.X * p3X0.X * q1X0.Y * tmpV11 * p4X0.X
                - q1X0.X * tmpV7 * p3X0.X * p3X0.Y * p4X0.X + 3 * tmpV3 * p2X0.X * p3X0.X * p4X0.X * p4X0.Y
                + 3 * p2X0.X * p3X0.X * tmpV19 * p4X0.X * p4X0.Y + 2 * q1X0.X * tmpV9 * q1X0.Y * p3X0.Y * p4X0.Y
                - 3 * tmpV1 * p2X0.Y * p3X0.Y * p4X0.X * p4X0.Y + 2 * tmpV5 * p2X0.Y * q1X0.Y * p4X0.X * p4X0.Y
                + tmpV5 * p3X0.X * q1X0.Y * p3X0.Y * p4X0.Y - 3 * tmpV17 * p2X0.Y * p3X0.Y * p4X0.X * p4X0.Y
                - tmpV2 * tmpV16 + tmpV4 * tmpV14 + tmpV18 * tmpV16 - tmpV20 * tmpV14
                - 3 * p1X0.X * tmpV17 * tmpV16 - p1X0.X * tmpV8 * tmpV13 + 3 * tmpV1 * q1X0.X * tmpV16
                + p1X0.Y * tmpV6 * tmpV15 + 3 * p1X0.Y * tmpV19 * tmpV14 + q1X0.X * tmpV8 * tmpV13
                + tmpV1 * tmpV12 * p4X0.X - 3 * tmpV3 * q1X0.Y * tmpV14 - tmpV3 * tmpV10 * p4X0.Y
                + tmpV17 * tmpV12 * p4X0.X - tmpV6 * q1X0.Y * tmpV15 - tmpV10 * tmpV19 * p4X0.Y
                - p1X0.X * tmpV5 * p2X0.Y * tmpV15 + p1X0.Y * p2X0.X * tmpV7 * tmpV13
                - 3 * p1X0.X * tmpV3 * tmpV13 * p4X0.Y - p1X0.X * tmpV7 * tmpV9 * p4X0.Y
                + p1X0.Y * tmpV5 * tmpV11 * p4X0.X - p2X0.X * tmpV7 * q1X0.Y * tmpV13
                + 3 * tmpV1 * p1X0.Y * p4X0.X * tmpV15 + tmpV1 * p2X0.X * p3X0.Y * tmpV15
                + 2 * tmpV1 * p2X0.Y * p3X0.X * tmpV15 - 2 * tmpV3 * p2X0.X * p3X0.Y * tmpV13
                - tmpV3 * p2X0.Y * p3X0.X * tmpV13 + tmpV5 * q1X0.X * p2X0.Y * tmpV15
                - 3 * p1X0.X * tmpV19 * tmpV13 * p4X0.Y + 3 * p1X0.Y * tmpV17 * p4X0.X * tmpV15
                + p2X0.X * tmpV17 * p3X0.Y * tmpV15 - 2 * p2X0.X * tmpV19 * p3X0.Y * tmpV13
                + q1X0.X * tmpV7 * tmpV9 * p4X0.Y - p2X0.Y * p3X0.X * tmpV19 * tmpV13
                - tmpV1 * p3X0.X * tmpV11 * p4X0.Y - 3 * tmpV1 * q1X0.Y * p4X0.X * tmpV15
                + 3 * tmpV3 * q1X0.X * tmpV13 * p4X0.Y + tmpV3 * tmpV9 * p3X0.Y * p4X0.X
                - tmpV5 * q1X0.Y * tmpV11 * p4X0.X + 2 * tmpV17 * p2X0.Y * p3X0.X * tmpV15
                + 3 * q1X0.X * tmpV19 * tmpV13 * p4X0.Y - tmpV17 * p3X0.X * tmpV11 * p4X0.Y
                - 3 * tmpV17 * q1X0.Y * p4X0.X * tmpV15 + tmpV9 * tmpV19 * p3X0.Y * p4X0.X;

            // Among coefficients with magnitude below 1, the largest AccuracyDigits value is
            // recorded. Starting at int.MinValue means that when no coefficient is below 1, the
            // comparison below fails and Ra is doubled instead.
            int xMaxExponent = int.MinValue;
            for (int i = 0; i < 10; ++i)
            {
                double coffi = Math.Abs(Coff[i]);
                // only terms with coefficients smaller than 1.0 can desert the party
                if (coffi < 1.0)
                {
                    int tempRa = GeometryUtil.AccuracyDigits(coffi);
                    if (tempRa > xMaxExponent)
                    {
                        xMaxExponent = tempRa;
                    }
                }
            }
            // Ra starts from the digit count of the requested precision and grows by the larger of
            // that count and the one recorded above. Precison(Ra) turns it into the tolerance for
            // every finder below, and Ra is also the last argument to each FindB call.
            int Ra = GeometryUtil.AccuracyDigits(precison);
            if (xMaxExponent > Ra)
                Ra += xMaxExponent;
            else
                Ra += Ra;
            var precXD = GeometryUtil.Precison(Ra);
            var polyFinderX = new FastPolynomialRootFinder(precXD);
            // Only the first Count values of GetRoots are treated as roots, and each one is a
            // candidate parameter on the q curve.
            polyFinderX.FindB(Coff, 0d, 1d, Ra);
            var xRoots = polyFinderX.GetRoots();
            var xRootCounts = polyFinderX.Count;

            //-------------polynomial coffs of the intersect responding to y---------------------------

            for (int i = 0; i < xRootCounts; ++i)
            {
                // x_t is a parameter on the q curve. For each one, the p curve is searched for a
                // parameter at which both of its coordinates match q(x_t).
                var x_t = xRoots[i];

                //Y
                var CoffY = new Polynomial(3);
                // This cubic is p's X(s) minus q's X(x_t), so its roots are p parameters that
                // match only the X coordinate.
                CoffY[3] = p4X0.X;
                CoffY[2] = p3X0.X;
                CoffY[1] = p2X0.X;
                CoffY[0] = p1X0.X - q1X0.X - x_t * q2X0.X - x_t * x_t * q3X0.X - x_t * x_t * x_t * q4X0.X;

                var polyFinderY = new FastPolynomialRootFinder(precXD);
                polyFinderY.FindB(CoffY, 0d, 1d, Ra);
                var yRootCounts = polyFinderY.Count;
                var yRoots = polyFinderY.GetRoots();

                //-------------polynomial coffs of the intersect responding to xResult---------------------------

                var CoffX = new Polynomial(3);
                // The same equation for the Y coordinates. A true intersection needs one parameter
                // s that solves both cubics.
                CoffX[3] = p4X0.Y;
                CoffX[2] = p3X0.Y;
                CoffX[1] = p2X0.Y;
                CoffX[0] = p1X0.Y - q1X0.Y - x_t * q2X0.Y - x_t * x_t * q3X0.Y - x_t * x_t * x_t * q4X0.Y;

                var polyFinderXResult = new FastPolynomialRootFinder(precXD);
                polyFinderXResult.FindB(CoffX, 0d, 1d, Ra);
                var xResultRootCounts = polyFinderXResult.Count;
                var xResultRoots = polyFinderXResult.GetRoots();

                // Both cubics must have roots before any pairing is tried. Otherwise this q
                // parameter gives no intersection.
                if (yRootCounts > 0 && xResultRootCounts > 0)
                {
                    for (int j = 0; j < yRootCounts; ++j)
                    {
                        double y_t = yRoots[j];
                        if (y_t >= 0d && y_t <= 1d)
                        {
                            for (int k = 0; k < xResultRootCounts; ++k)
                            {
                                // A root of the X cubic and a root of the Y cubic that agree
                                // within precison are taken as one p parameter. Each matching pair
                                // adds an entry, so close root pairs can add several entries for
                                // one x_t.
                                double v = Math.Abs(y_t - xResultRoots[k]);
                                if (v < precison)// No check for 0 <= x || x <= 1, since already bounded
                                {
                                    PointD tmp1;
                                    PointD tmp2;
                                    PointD tmp3;
                                    // The point is evaluated on the q curve at x_t in power form,
                                    // q4X0·x³ + q3X0·x² + q2X0·x + q1X0. The p parameter y_t is
                                    // listed first, matching the endpoint entries above.
                                    tmp3 = q4X0.Multiply(x_t * x_t * x_t);
                                    tmp2 = q3X0.Multiply(x_t * x_t);
                                    tmp1 = tmp3.Add(tmp2.Add(q2X0.Multiply(x_t).Add(q1X0)));
                                    //solution
                                    infos.Add(new BezierBezierIntersectInfo(y_t, x_t, tmp1));
                                }
                            }
                        }
                    }
                }
            }

            return infos;
        }

        #endregion

        /// <summary>
        /// Only the parameter along the segment's dominant axis is tested, so the point is assumed
        /// to lie on the line already. The range [0,1] has no tolerance, so end points count and
        /// anything beyond them does not.
        /// </summary>
        public static bool IsPointOnLineSegment(double x, double y, double x1, double y1, double x2, double y2)
        {
            double t = LinearParameter(x, y, x1, y1, x2, y2);
            if (ParameterInRange(t, 0.0, 1.0))
                return true;
            else
                return false;

        }

        /// <summary>
        ///向量比值
        /// </summary>
        public static double LinearParameter(double x, double y, double x1, double y1, double x2, double y2)
        {
            // Uses the axis along which the segment changes more, which avoids dividing by a tiny
            // span. Example: segment (0,0)–(4,2) and point (2,1): xDiff = 4 is larger than yDiff =
            // 2, so the result is (2 − 0)/4 = 0.5.
            double xDiff = Math.Abs(x2 - x1);
            if (xDiff == 0.0)
            {
                // A vertical segment falls back to Y. If the segment is a single point, the
                // division below is by zero, which gives NaN or an infinity that ParameterInRange
                // then rejects.
                return LinearParameter(y, y1, y2);
            }
            else
            {
                double yDiff = Math.Abs(y2 - y1);
                if (xDiff > yDiff)
                    return LinearParameter(x, x1, x2);
                else
                    return LinearParameter(y, y1, y2);
            }

        }

        public static double LinearParameter(double v, double v1, double v2)
        {
            // The fraction of the way from v1 to v2 at which v lies: 0 at v1, 1 at v2, and outside
            // [0,1] beyond either end.
            return (v - v1) / (-(v1) + (v2));
        }

        /// <summary>
        /// Inclusive range test with no tolerance. A NaN t fails both comparisons and returns
        /// false.
        /// </summary>
        public static bool ParameterInRange(double t, double l, double r)
        {

            if (t >= l && t <= r)
                return true;
            else
                return false;

        }
    }
}
