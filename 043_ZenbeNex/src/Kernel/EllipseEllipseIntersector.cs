/*
 * Finds where two ellipses meet and classifies how they lie relative to each other. Find
 * eliminates x between the two conic equations through GetQuartic, solves the resulting quartic in
 * y, then solves ellipse0's equation for x at each root. Every such point is stored in m_points,
 * with the count in m_quantity, for GetQuantity and GetPoint to read. GetIntersectClassification
 * works on its own: it maps ellipse0 to the unit circle, diagonalizes ellipse1 by eigen
 * decomposition, and compares extreme squared distances found with GetRoots and the bisection
 * helpers against 1. RefinePoint polishes a point on ellipse0 in its angle parameter.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System;
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 求两椭圆交点的类。任意两个二次曲线相交最多有4个交点：
    /// 先由两椭圆的方程消去x得到关于y的四次多项式，求出y的根后，
    /// 再将每个y代入椭圆0的方程解出对应的x坐标
    /// </summary>
    public class EllipseEllipseIntersector
    {
        /// <summary>
        /// Result of GetIntersectClassification, with fixed numeric values 0 to 3.
        /// </summary>
        public enum Classification
        {
            EC_ELLIPSES_SEPARATED = 0,      // Ellipse0 strictly outside Ellipse1
            EC_ELLIPSES_INTERSECTING = 1,   // Ellipse0 transversaly intersects Ellipse1
            EC_ELLIPSE0_CONTAINS_ELLIPSE1 = 2,  // Ellipse0 strictly contains Ellipse1
            EC_ELLIPSE1_CONTAINS_ELLIPSE0 = 3   // Ellipse1 strictly contains Ellipse0
        };

        /// <summary>
        /// 内部类测量
        /// </summary>
        class Measurement
        {
            /// <summary>
            /// Point is the candidate (x, y). Q0 and Q1 are what Evaluate returns for each ellipse
            /// there, and Norm is the Euclidean length of (Q0, Q1). Find always sets Angle0 to 0
            /// and IsTransverse to false.
            /// </summary>
            public Vector2D Point { get; set; }
            public double Q0 { get; set; }
            public double Q1 { get; set; }
            public double Norm { get; set; }
            public double Angle0 { get; set; }
            public bool IsTransverse { get; set; }
        }


        private Ellipse2D m_ellipse0;
        private Ellipse2D m_ellipse1;
        /// <summary>
        /// Counts the valid entries of m_points. The eight slots fit four y roots times two x roots
        /// each.
        /// </summary>
        private int m_quantity;
        private readonly Vector2D[] m_points = new Vector2D[8];
        private readonly bool[] m_transverse = new bool[8];
        /// <summary>
        /// Digits requested from the polynomial solver in Find, and the precision target of
        /// RefinePoint's bisection: 10 means about 1e-10 in angle.
        /// </summary>
        public int DIGITS_ACCURACY = 10;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ellipse0">椭圆0</param>
        /// <param name="ellipse1">椭圆1</param>
        public EllipseEllipseIntersector(Ellipse2D ellipse0, Ellipse2D ellipse1)
        {
            m_ellipse0 = ellipse0;
            m_ellipse1 = ellipse1;
        }

        /// <summary>
        /// 检测椭圆中交点的方法
        /// </summary>
        public bool Test()
        {
            // Runs Find, with the same effect on stored results.
            return Find();
        }

        /// <summary>
        /// 求交点，交点的数量存在m_quantity中，交点的坐标存在m_points中
        /// </summary>
        public bool Find()
        {
            // Reset first, so a search with no roots reports zero points.
            m_quantity = 0;

            // Quartic in y whose real roots include the y values shared by both conics.
            var poly = GetQuartic(m_ellipse0, m_ellipse1);
            var solver = new Lemonade.Mathmatics.RootSolver.FastPolynomialRootFinder(1e-08);
            solver.FindB(poly, DIGITS_ACCURACY);
            var numRoots = solver.Count;
            var roots = solver.GetRoots();

            // This is the only path that sets IntersectionType; a search that finds roots leaves
            // it unchanged.
            if (numRoots == 0)
            {
                IntersectionType = IntersectionType.Empty;
                return false;
            }

            var extent0 = m_ellipse1.GetExtent(0);
            var extent1 = m_ellipse1.GetExtent(1);
            var axis0 = m_ellipse1.GetAxis(0);
            var axis1 = m_ellipse1.GetAxis(1);
            var diff = m_ellipse0.Center - m_ellipse1.Center;

            // 椭圆1的矩阵
            var rot = new Matrix2();
            m_ellipse1.GetM(ref rot);

            var vdiff = rot * diff;
            var svDiff = rot * m_ellipse0.GetAxis(0);
            var tvDiff = rot * m_ellipse0.GetAxis(1);
            var coeff = new double[6];
            coeff[0] = vdiff.DotProduct(diff) - 1.0;
            coeff[1] = 2.0 * m_ellipse0.GetExtent(0) * svDiff.DotProduct(diff);
            coeff[2] = 2.0 * m_ellipse0.GetExtent(1) * tvDiff.DotProduct(diff);
            coeff[3] = m_ellipse0.GetExtent(0) * m_ellipse0.GetExtent(0) * svDiff.DotProduct(m_ellipse0.GetAxis(0));
            coeff[4] = 2.0 * m_ellipse0.GetExtent(0) * m_ellipse0.GetExtent(1) * svDiff.DotProduct(m_ellipse0.GetAxis(1));
            coeff[5] = m_ellipse0.GetExtent(1) * m_ellipse0.GetExtent(1) * tvDiff.DotProduct(m_ellipse0.GetAxis(1));

            var constant0 = new double[6]; // 椭圆0内的常系数
            var constant1 = new double[6]; // 椭圆1内的常系数
            // constant0 describes ellipse0 as c0 + c1*x + c2*y + c3*x^2 + c4*x*y + c5*y^2, the
            // same layout GetQuartic uses.
            m_ellipse0.ToCoefficients(constant0);
            m_ellipse1.ToCoefficients(constant1);

            // 测量交点
            var measures = new List<Measurement>(8);
            var X = new Vector2D();
            // Each root y gives a quadratic in x, and each of its real roots becomes a candidate.
            // Q0 and Q1 are recorded for each candidate but do not decide whether it is kept.
            for (int i = 0; i < numRoots; ++i)
            {
                // for a root y, solve c0(x,y) = 0 for x

                #region 将y代入椭圆0的方程得出下面求ｘ根的一元二次方程

                X.Y = roots[i];
                var fpRootFinder0 = new Lemonade.Mathmatics.RootSolver.FastPolynomialRootFinder(1e-08);
                var tempPoly = new Polynomial(2);
                // Groups ellipse0's terms by powers of x: constant c0 + c2*y + c5*y^2, linear c1 +
                // c4*y, quadratic c3.
                tempPoly[0] = constant0[0] + X.Y * (constant0[2] + X.Y * constant0[5]);
                tempPoly[1] = constant0[1] + X.Y * constant0[4];
                tempPoly[2] = constant0[3];
                fpRootFinder0.FindB(tempPoly, DIGITS_ACCURACY);
                var numRoots0 = fpRootFinder0.Count;
                var roots0 = fpRootFinder0.GetRoots();

                #endregion
                for (int j = 0; j < numRoots0; ++j)
                {
                    X.X = roots0[j];

                    // 测量曲线坐标
                    var q0 = m_ellipse0.Evaluate(X);
                    var q1 = m_ellipse1.Evaluate(X);
                    var measurement = new Measurement
                    {
                        Point = new Vector2D(X.X, X.Y),
                        Q0 = q0,
                        Q1 = q1,
                        Norm = Math.Sqrt(q0 * q0 + q1 * q1),
                        Angle0 = 0.0,
                        IsTransverse = false
                    };

                    measures.Add(measurement);
                }
            }

            // Copied in root order. Slots at or beyond the count keep their earlier contents.
            for (var i = 0; i < measures.Count; i++)
                m_points[i] = measures[i].Point;

            m_quantity = measures.Count;
            return true;
        }

        /// <summary>
        /// 获取交点数量
        /// </summary>
        public int GetQuantity()
        {
            return m_quantity;
        }

        /// <summary>
        /// 获取交点
        /// </summary>
        /// <param name="i">交点的索引</param>
        public Vector2D GetPoint(int i)
        {
            // Valid for i below GetQuantity() after Find; an i of 8 or more throws
            // IndexOutOfRangeException.
            return m_points[i];
        }

        /// <summary>
        /// 获取椭圆交点的椭圆
        /// </summary>
        public Ellipse2D GetIntersectionEllipse()
        {
            return m_ellipse0;
        }

        /// <summary>
        /// 是否交点处是横相交，如果两个椭圆横相交：如果两个椭圆在其交点处的倾斜角度都不同，则这些交点是横贯的
        /// </summary>
        /// <param name="i">交点的索引</param>
        public bool IsTransverseIntersection(int i)
        {
            // Reads the flag stored for slot i, with the same index range as GetPoint.
            return m_transverse[i];
        }

        /// <summary>
        /// 工具类求两椭圆的初步关系，是否横相交或不相交、外部相交或内部相交
        /// </summary>
        public Classification GetIntersectClassification()
        {
            #region Find transforms 找到 正定且对称矩阵的解

            // 获取转换操作(线性系统)
            var v0 = m_ellipse0.Center;
            // mat0 and mat1 come from each ellipse's axes. Together with ellipse0's extents (mat3)
            // and their inverses (mat4), they move the problem into a frame where ellipse0 is the
            // unit circle at the origin. In that frame v2 is ellipse1's center and m is its
            // quadratic form.
            var mat0 = new Matrix2(m_ellipse0.Axises, true);

            var v1 = m_ellipse1.Center;
            var mat1 = new Matrix2(m_ellipse1.Axises, true);

            // Transform椭圆1向单位圆 
            var mat2 = new Matrix2(1.0 / (m_ellipse1.GetExtent(0) * m_ellipse1.GetExtent(0)), 1.0 / (m_ellipse1.GetExtent(1) * m_ellipse1.GetExtent(1)));

            var mat3 = new Matrix2(m_ellipse0.GetExtent(0), m_ellipse0.GetExtent(1));

            var mat4 = new Matrix2(1.0 / m_ellipse0.GetExtent(0), 1.0 / m_ellipse0.GetExtent(1));

            // Transform椭圆2椭圆1的中心为原点

            var v2 = mat4 * ((v1 - v0) * mat0);

            // Transform椭圆2变成单位圆环
            var mat5 = mat1.TransposeTimes(mat0 * mat3);

            var m = mat5.TransposeTimes(mat2) * mat5;

            var eigenvector = new Matrix2();
            var diagonal = new Matrix2();
            // Rotating into m's eigenvectors turns ellipse1's form into diag(lambda0, lambda1),
            // with its center at v3.
            m.EigenDecomposition(eigenvector, diagonal);

            var v3 = v2 * eigenvector;
            var lambda0 = diagonal[0, 0];
            var lambda1 = diagonal[1, 1];
            var x0Sqr = v3.X * v3.X;
            var x1Sqr = v3.Y * v3.Y;

            var numRoots = 0;
            var roots = new double[4];
            // GetRoots expects its first weight to be the larger one, so the intervals (0,1/d0),
            // (1/d0,1/d1) and (1/d1,inf) come in order. Equal eigenvalues make ellipse1 a circle,
            // which the two-argument overload handles.
            if (lambda0 > lambda1)
            {
                GetRoots(lambda0, lambda1, x0Sqr, x1Sqr, ref numRoots, roots);
            }
            else if (lambda0 < lambda1)
            {
                GetRoots(lambda1, lambda0, x1Sqr, x0Sqr, ref numRoots, roots);
            }
            else
            {
                GetRoots(lambda0, x0Sqr + x1Sqr, ref numRoots, roots);
            }

            var minValue = double.MaxValue; // 获取极小值;
            var maxValue = 0.0; // 获取极大值;
            // Each root s is a Lagrange multiplier for an extreme of |x|^2 on ellipse1's boundary.
            // From x = s*D*(x - v3), each coordinate is lambda*v3*s/(lambda*s - 1), and summ is
            // that point's squared distance from the origin.
            for (var i = 0; i < numRoots; ++i)
            {
                var y = roots[i];
                var x0 = lambda0 * v3.X * y / (lambda0 * y - 1.0);
                var x1 = lambda1 * v3.Y * y / (lambda1 * y - 1.0);
                var summ = x0 * x0 + x1 * x1;
                if (summ < minValue)
                {
                    minValue = summ;
                }

                if (summ > maxValue)
                {
                    maxValue = summ;
                }
            }

            #endregion

            // Ellipse1's whole boundary lies inside the unit circle. A minimum or maximum of
            // exactly 1, which is tangency, falls through to intersecting.
            if (maxValue < 1.0)
            {
                // ellipse0 is strictly inside ellipse1
                return Classification.EC_ELLIPSE0_CONTAINS_ELLIPSE1;
            }
            
            if (minValue > 1.0)
            {
                // The boundary is entirely outside the circle. If the origin, ellipse0's center,
                // lies outside ellipse1 the two are apart; otherwise ellipse1 surrounds ellipse0.
                if (lambda0 * x0Sqr + lambda1 * x1Sqr > 1.0)
                {
                    // ellipse0 is strictly outside ellipse1
                    return Classification.EC_ELLIPSES_SEPARATED;
                }

                // ellipse1 is strictly inside ellipse0
                return Classification.EC_ELLIPSE1_CONTAINS_ELLIPSE0;
            }

            // ellipses are intersecting transversally
            return Classification.EC_ELLIPSES_INTERSECTING;
        }


        /// <summary>
        /// 从代数上来说2次方程必将有4个交点，我们需要作以下解析得到交点的坐标，建立椭圆方程如下：
        /// 将椭圆0的解析式最终转化成如下每次对角矩阵格式，将此矩阵扩展到二次格式
        /// [    0.5*extent0[0],                      0,          origin0[0] ]   [x]
        /// X(x,y,1) [                  0, 0.5*extent0[1],          origin0[1] ] * [y] = 0
        /// [               origin0[0],    origin0[1],    G ]   [1]
        /// 由两椭圆的系数消去x，得到关于y的四次多项式
        /// </summary>
        public Polynomial GetQuartic(Ellipse2D ellipse0, Ellipse2D ellipse1)
        {
            // Each conic is written as A*x^2 + B(y)*x + C(y), with A = c3, B = c1 + c4*y and C =
            // c0 + c2*y + c5*y^2, and x is removed through the resultant of the two quadratics.
            var constant0 = new double[6];
            var constant1 = new double[6];
            ellipse0.ToCoefficients(constant0);
            ellipse1.ToCoefficients(constant1);

            // The r terms are cross products of coefficient pairs. They give A0*B1 - A1*B0 = -(r2
            // + r8*y), B0*C1 - B1*C0 = -(r0 + (r1+r3)*y + (r4+r9)*y^2 + r10*y^3) and A0*C1 - A1*C0
            // = r5 + r6*y + r7*y^2.
            var r0 = constant0[0] * constant1[1] - constant0[1] * constant1[0];
            var r1 = constant0[0] * constant1[4] - constant0[4] * constant1[0];
            var r2 = constant0[1] * constant1[3] - constant0[3] * constant1[1];
            var r3 = constant0[2] * constant1[1] - constant0[1] * constant1[2];
            var r4 = constant0[2] * constant1[4] - constant0[4] * constant1[2];
            var r5 = constant0[3] * constant1[0] - constant0[0] * constant1[3];
            var r6 = constant0[3] * constant1[2] - constant0[2] * constant1[3];
            var r7 = constant0[3] * constant1[5] - constant0[5] * constant1[3];
            var r8 = constant0[4] * constant1[3] - constant0[3] * constant1[4];
            var r9 = constant0[5] * constant1[1] - constant0[1] * constant1[5];
            var r10 = constant0[5] * constant1[4] - constant0[4] * constant1[5];
            var c0 = r1 + r3;
            var c1 = r4 + r9;
            var poly = new Polynomial(4);
            // poly equals (A0*B1 - A1*B0)(B0*C1 - B1*C0) - (A0*C1 - A1*C0)^2, the resultant with
            // its sign flipped, so the roots are the same. poly[k] collects the y^k terms.
            poly[0] = r0 * r2 - r5 * r5;
            poly[1] = r0 * r8 + c0 * r2 - 2.0 * r5 * r6;
            poly[2] = c0 * r8 + c1 * r2 - 2.0 * r5 * r7 - r6 * r6;
            poly[3] = c1 * r8 + r10 * r2 - 2.0 * r6 * r7;
            poly[4] = r10 * r8 - r7 * r7;
            return poly;
        }

        /// <summary>
        /// 这个方法主要实现，如果我们在得到椭圆中点的非常准确的坐标时候，我们就可以引用此方法
        /// 将点的坐标再精确计算并精确到小数点后多少个字符，服务于计算机计算
        /// </summary>
        public bool RefinePoint(double[] coeff, ref Vector2D point, ref double q0, ref double q1, ref double angle0)
        {
            // The point becomes an angle w on ellipse0 through its components along the axes
            // divided by the extents. poly is F(w) = coeff0 + coeff1*cos + coeff2*sin +
            // coeff3*cos^2 + coeff4*cos*sin + coeff5*sin^2, and derv is dF/dw.
            var diff = point - m_ellipse0.Center;
            var coswt = diff.DotProduct(m_ellipse0.GetAxis(0)) / m_ellipse0.GetExtent(0);
            var sinwt = diff.DotProduct(m_ellipse0.GetAxis(1)) / m_ellipse0.GetExtent(1);
            var angle = Math.Atan2(sinwt, coswt);
            var poly = coeff[0] + coeff[1] * coswt + coeff[2] * sinwt + coeff[3] * coswt * coswt + coeff[4] * coswt * sinwt + coeff[5] * sinwt * sinwt;
            var derv = -coeff[1] * sinwt + coeff[2] * coswt + 2.0 * (coeff[5] - coeff[3]) * coswt * sinwt + coeff[4] * (coswt * coswt - sinwt * sinwt);

            var newAngle = 0.0;   // 角度
            var numIters = 32;
            int i;
            // Up to 32 Newton steps search for a sign change of F, keeping a step only when it
            // lowers |F|.
            for (i = 0; i < numIters; ++i)
            {
                newAngle = angle - poly / derv;
                coswt = Math.Cos(newAngle);
                sinwt = Math.Sin(newAngle);

                var newPoly = coeff[0] + coeff[1] * coswt + coeff[2] * sinwt + coeff[3] * coswt * coswt + coeff[4] * coswt * sinwt + coeff[5] * sinwt * sinwt;

                // A sign change means a root lies between angle and newAngle, and this bracket
                // feeds the bisection below.
                if (poly * newPoly < 0.0)
                {
                    break;
                }

                var newDerv = -coeff[1] * sinwt + coeff[2] * coswt + 2.0 * (coeff[5] - coeff[3]) * coswt * sinwt + coeff[4] * (coswt * coswt - sinwt * sinwt);

                // The derivative changed sign across the step, so doubling derv halves the next
                // step from the same angle.
                if (newDerv * derv < 0.0)
                {
                    // reduce size of step
                    derv *= 2.0;
                }
                else if (Math.Abs(newPoly) < Math.Abs(poly))
                {
                    angle = newAngle;
                    poly = newPoly;
                    derv = newDerv;
                }
            }

            var closeAngle = angle;
            var converged = i < numIters;
            // The bisection count shrinks the bracket below 10^-DIGITS_ACCURACY. For a width of
            // 0.01 and 10 digits, (10*ln10 + ln0.01)/ln2 ≈ 26.6 rounds to 27 halvings, about
            // 7.5e-11.
            if (i < numIters)
            {
                var logValue = Math.Log(Math.Abs(newAngle - angle));
                var numerator = DIGITS_ACCURACY * Math.Log(10.0) + logValue;
                var denominator = Math.Log(2.0);
                var ratio = numerator / denominator;
                numIters = (int)(ratio + 0.5);
                for (i = 0; i < numIters; ++i)
                {
                    closeAngle = 0.5 * (angle + newAngle);
                    coswt = Math.Cos(closeAngle);
                    sinwt = Math.Sin(closeAngle);
                    var midPoly = coeff[0] + coeff[1] * coswt + coeff[2] * sinwt + coeff[3] * coswt * coswt + coeff[4] * coswt * sinwt + coeff[5] * sinwt * sinwt;

                    // Keeps the half whose ends differ in sign; an exact zero ends the search
                    // early.
                    var temp = poly * midPoly;
                    if (temp < 0.0)
                    {
                        newAngle = closeAngle;
                    }
                    else if (temp > 0.0)
                    {
                        angle = closeAngle;
                        poly = midPoly;
                    }
                    else
                    {
                        break;
                    }
                }

                converged = true;
            }

            // Rebuilt from the last cos and sin computed, so the point lies on ellipse0's
            // parametric form. q0 and q1 report Evaluate there.
            point = m_ellipse0.Center + m_ellipse0.GetExtent(0) * coswt * m_ellipse0.GetAxis(0) +
                    m_ellipse0.GetExtent(1) * sinwt * m_ellipse0.GetAxis(1);

            q0 = m_ellipse0.Evaluate(point);
            q1 = m_ellipse1.Evaluate(point);
            angle0 = closeAngle;

            // True once a sign change was bracketed within the 32 Newton steps.
            return converged;
        }


        #region
        //基础工具类，用来寻找根

        /// <summary>
        /// Make g(s) = d0^2 * d0c0 * (d0 * s - 1)^(-2) + d1^2 * d1c1 * (d1 * s - 1)^(-2) - 1 and dg/ds = 
        /// -2 * [d0^3 * d0c0 * (d0 * s - 1)^(-3) + d1^3 * d1c1 * (d1 * s - 1)^(-3)] as
        /// smallest to largest roots of the polynomial.  Find s = 1/d0 if f(s) > 0.
        ///Find s = 1/d1 if f(s) < 0.
        /// </summary>
        private static void BisectF(double d0, double d1, double d0c0, double d1c1, double smin, double fmin,
            double smax, double fmax, ref double s, ref double f)
        {
            // Halves the bracket while keeping f's sign at each end. isNegativeMin records which
            // end is negative, so the bracket may run either way. It stops on an exact zero, or
            // when the midpoint equals an endpoint (no double lies between), reporting that
            // endpoint's f. s and f come back as the last midpoint and its value.
            var isNegativeMin = fmin < 0.0;

            for (var i = 0; i < 256; ++i)
            {
                s = 0.5 * (smin + smax);
                if (smin < s)
                {
                    if (s < smax)
                    {
                        var tmp0 = 1.0 / (d0 * s - 1.0);
                        var tmp1 = 1.0 / (d1 * s - 1.0);
                        var tmp2 = tmp0 * tmp0;
                        var tmp3 = tmp1 * tmp1;
                        f = d0c0 * tmp2 + d1c1 * tmp3 - 1.0;
                        if (f < 0.0)
                        {
                            if (isNegativeMin)
                            {
                                smin = s;
                                fmin = f;
                            }
                            else
                            {
                                smax = s;
                                fmax = f;
                            }
                        }
                        else if (f > 0.0)
                        {
                            if (isNegativeMin)
                            {
                                smax = s;
                                fmax = f;
                            }
                            else
                            {
                                smin = s;
                                fmin = f;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        f = fmax;
                        return;
                    }
                }
                else
                {
                    f = fmin;
                    return;
                }
            }
        }

        // Assert that fmin and fmax have different signs.
        /// <summary>
        /// 对函数的导数实施二分法，确保两个相依值异号
        /// </summary>
        private static void BisectDF(double d0, double d1, double d0c0, double d1c1, double smin, double dfmin,
            double smax, double dfmax, ref double s, ref double df)
        {
            // Same halving as BisectF, but on g'(s) = -2*(d0*d0c0/(d0*s-1)^3 +
            // d1*d1c1/(d1*s-1)^3). It assumes g' is negative at smin and positive at smax, so a
            // negative midpoint always moves smin.
            for (var i = 0; i < 256; ++i)
            {
                s = 0.5 * (smin + smax);
                if (smin < s)
                {
                    if (s < smax)
                    {
                        var tmp0 = 1.0 / (d0 * s - 1.0);
                        var tmp1 = 1.0 / (d1 * s - 1.0);
                        var tmp2 = tmp0 * tmp0 * tmp0;
                        var tmp3 = tmp1 * tmp1 * tmp1;
                        df = -2.0 * (d0 * d0c0 * tmp2 + d1 * d1c1 * tmp3);
                        if (df < 0.0)
                        {
                            smin = s;
                            dfmin = df;
                        }
                        else if (df > 0.0)
                        {
                            smax = s;
                            dfmax = df;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        df = dfmax;
                        return;
                    }
                }
                else
                {
                    df = dfmin;
                    return;
                }
            }
        }

        /// <summary>
        /// Find the unique roots s in (0,min(1/d0,1/d1)) and t in (max(1/d0,1/d1),infinity) that satisfy
        /// g(s) = 0 where g(s) = d0^2 * d0c0 * (d0 * s - 1)^(-2) + d1^2 * d1c1 * (d1 * s - 1)^(-2) - 1.  We know that
        /// g(0) > 0, g'(s) < 0 for s < min(1/d0,1/d1), and g(s) > 0 for max(1/d0,1/d1) < s < infinity, so a
        /// root s := 0 and s := infinity.  A Newton bisector is used to isolate the root in an interval of floating
        /// point numbers.
        /// </summary>
        private static void GetRoots(double d0, double d1, double c0, double c1, ref int numRoots, double[] roots)
        {
            // With d0 > d1, g(s) = d0c0/(d0*s-1)^2 + d1c1/(d1*s-1)^2 - 1 has one root below 1/d0
            // and one above 1/d1. Between the poles it has two roots or none, so roots receives
            // two or four values.
            numRoots = 0;

            var delta = Math.Sqrt(2.002002002002002);
            var epsilon = Math.Sqrt(0.9990009990009991);
            var d0c0 = d0 * c0;
            var d1c1 = d1 * c1;
            var root_d0C0 = Math.Sqrt(d0c0);
            var root_d1C1 = Math.Sqrt(d1c1);
            var invD0 = 1.0 / d0;
            var invD1 = 1.0 / d1;

            // Find the unique root s in (0,min(1/d0,1/d1)).
            double smin = 0.0, fmin = 0.0;
            // The fixed factors delta and epsilon place the bracket ends on either side of the
            // first root. The asserts check f < 0 at smax and f > 0 at v, and run only in debug
            // builds.
            var v = (1.0 - delta * root_d0C0) * invD0;
            var w = (1.0 - delta * root_d1C1) * invD1;
            var smax = v < w ? v : w;
            var tmp0 = 1.0 / (d0 * smax - 1.0);
            var tmp1 = 1.0 / (d1 * smax - 1.0);
            var tmp2 = tmp0 * tmp0;
            var tmp3 = tmp1 * tmp1;
            var fmax = d0c0 * tmp2 + d1c1 * tmp3 - 1.0;
            Debug.Assert(fmax < 0.0, "Unexpected condition.\n");

            v = (1.0 - epsilon * root_d0C0) * invD0;
            tmp0 = 1.0 / (d0 * v - 1.0);
            tmp1 = 1.0 / (d1 * v - 1.0);
            tmp2 = tmp0 * tmp0;
            tmp3 = tmp1 * tmp1;
            var f = d0c0 * tmp2 + d1c1 * tmp3 - 1.0;
            Debug.Assert(f > 0.0, "Unexpected condition.\n");

            BisectF(d0, d1, d0c0, d1c1, smax, fmax, v, f, ref smin, ref fmin);

            roots[numRoots++] = smin;

            // Find the unique root s in (1/d0,1/d1), if it exists.
            var smim = 0.0;
            var fmim = 0.0;
            // Locates the minimum of g between the poles. If g is negative there, one root lies on
            // each side of it.
            BisectDF(d0, d1, d0c0, d1c1, invD0, double.MinValue, invD1, double.MaxValue, ref smim, ref fmim);
            tmp0 = 1.0 / (d0 * smim - 1.0);
            tmp1 = 1.0 / (d1 * smim - 1.0);
            tmp2 = tmp0 * tmp0;
            tmp3 = tmp1 * tmp1;
            var fmim0 = d0c0 * tmp2 + d1c1 * tmp3 - 1.0;
            if (fmim0 < 0.0)
            {
                // f grows without bound toward each pole, so the pole ends are given positive f.
                BisectF(d0, d1, d0c0, d1c1, invD0, double.MaxValue, smim, fmim0, ref smin, ref fmin);
                roots[numRoots++] = smin;

                BisectF(d0, d1, d0c0, d1c1, smim, fmim0, invD1, double.MaxValue, ref smin, ref fmin);
                roots[numRoots++] = smin;
            }

            // Find the unique root s in (max(1/d0,1/d1),infinity).
            v = (1.0 + delta * root_d0C0) * invD0;
            w = (1.0 + delta * root_d1C1) * invD1;
            smin = v > w ? v : w;
            tmp0 = 1.0 / (d0 * smin - 1.0);
            tmp1 = 1.0 / (d1 * smin - 1.0);
            tmp2 = tmp0 * tmp0;
            tmp3 = tmp1 * tmp1;
            fmin = d0c0 * tmp2 + d1c1 * tmp3 - 1.0;
            Debug.Assert(fmin < 0.0, "Unexpected condition.\n");

            v = (1.0 + epsilon * root_d1C1) * invD1;
            tmp0 = 1.0 / (d0 * v - 1.0);
            tmp1 = 1.0 / (d1 * v - 1.0);
            tmp2 = tmp0 * tmp0;
            tmp3 = tmp1 * tmp1;
            f = d0c0 * tmp2 + d1c1 * tmp3 - 1.0;
            Debug.Assert(f > 0.0, "Unexpected condition.\n");

            BisectF(d0, d1, d0c0, d1c1, v, f, smin, fmin, ref smax, ref fmax);
            roots[numRoots++] = smax;
        }



        /// <summary>
        /// 二次方程求根
        /// </summary>
        private static void GetRoots(double d0, double c0, ref int numRoots, double[] roots)
        {
            // 寻找根的两个候选数
            var root = Math.Sqrt(d0 * c0);
            // Equal weights make g(s) = d0c0/(d0*s-1)^2 - 1, so d0*s - 1 = ±sqrt(d0*c0). For d0 =
            // 1 and c0 = 4 the roots are -1 and 3.
            var invD0 = 1.0 / d0;
            numRoots = 2;
            roots[0] = (1.0 - root) * invD0;
            roots[1] = (1.0 + root) * invD0;
        }
        #endregion

        /// <summary>
        /// 椭圆0
        /// </summary>
        public Ellipse2D Ellipse2D0
        {
            get { return m_ellipse0; }
            // Replacing an ellipse does not clear earlier results; call Find again.
            set { m_ellipse0 = value; }
        }

        /// <summary>
        /// 椭圆1
        /// </summary>
        public Ellipse2D Ellipse2D1
        {
            get { return m_ellipse1; }
            set { m_ellipse1 = value; }
        }

        /// <summary>
        /// Find assigns Empty when the quartic has no real root.
        /// </summary>
        public IntersectionType IntersectionType { get; set; }
    }
}
