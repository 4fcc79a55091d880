/*
 * Finds where two cubic Bézier curves cross and cuts both curves into pieces at those crossings.
 * Intersect calls FindIntersections, which picks a subdivision depth for each curve from the
 * second differences of its control points. RecursivelyIntersect then halves both curves, drops
 * pairs of halves whose control-point boxes do not overlap (IsIntersectBoundBox), and at the
 * deepest level intersects the end-to-end chords. The parameter pairs come back in a 2×9 array,
 * each row sorted, with -1 after the last pair when fewer than nine were found. Intersect then
 * walks those parameters in order, and ParameterSplitSubBeziers peels off the left piece at each
 * one, rescaled to the remainder left by the previous cut.
 */
#region 命名空间引入
using System;
using System.Collections.Generic;
using Lemonade.Mathmatics;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 贝塞尔曲线与贝塞尔曲线相交信息的计算器.
    /// </summary>
    public class BezierBezierIntersector
    {
        /// <summary>
        /// 计算拆分层数时使用的精度常量.
        /// </summary>
        private const long INV_EPS = 16384L;
        /// <summary>
        /// 初始化<see cref="BezierBezierIntersector"/>类
        /// 的新实例.
        /// </summary>
        /// <param name="bzr0">第一条贝塞尔曲线.</param>
        /// <param name="bzr1">第二条贝塞尔曲线</param>
        public BezierBezierIntersector(Bezier bzr0, Bezier bzr1)
        {
            m_bezier0 = bzr0;
            m_bezier1 = bzr1;
        }
        /// <summary>
        /// Intersect passes these two fields to ParameterSplitSubBeziers as the pivot, which
        /// receives the right-hand remainder after each cut. The same objects are then stored as
        /// the last piece in each row of the result.
        /// </summary>
        private readonly Bezier m_bezier0;
        private readonly Bezier m_bezier1;
        /// <summary>
        /// 求两条贝塞尔曲线的交点,并在交点处将它们拆分.
        /// </summary>
        /// <returns>
        /// 拆分后的结果的数组
        /// </returns>
        public Bezier[,] Intersect()
        {
            // Row 0 holds pieces of the first curve and row 1 pieces of the second. With at most 9
            // crossings there are 10 pieces, so there are 10 columns.
            Bezier[,] ret = new Bezier[2, 10];
            // Every slot gets its own Bezier so ParameterSplitSubBeziers has an object to write
            // each left piece into; slots past the last piece stay as default-constructed curves.
            for(int i = 0; i < 2; ++i)
            {
                for(int k = 0; k < 10; ++k)
                {
                    ret[i, k] = new Bezier();
                }
            }

            double[,] intersectionParameters;
            // Row 0 holds parameters on the first curve and row 1 on the second, each sorted
            // ascending over the filled columns.
            intersectionParameters = FindIntersections(this.m_bezier0, this.m_bezier1);
            int numberOfIntersections = 0;

            // Real parameters lie in [0, 1], so comparing against -0.5 separates a found crossing
            // from the -1 end marker without an exact floating-point equality test.
            if(intersectionParameters[0, 0] > -.5f)
            {
                // The first cut uses the parameter unchanged because the curve still spans the
                // full range [0, 1].
                this.ParameterSplitSubBeziers(intersectionParameters[0, 0], this.m_bezier0, ret[0, 0]);
                this.ParameterSplitSubBeziers(intersectionParameters[1, 0], this.m_bezier1, ret[1, 0]);

                numberOfIntersections++;

                // The bound is checked before the index is read, so at 9 crossings (no -1
                // marker) the loop stops without reading intersectionParameters[0, 9].
                while(numberOfIntersections < 9 && intersectionParameters[0, numberOfIntersections] > -0.5f)
                {
                    // After a cut at the previous parameter p, the remainder covers [p, 1]
                    // reparameterised to [0, 1], so a global parameter q maps to (q - p) / (1 -
                    // p). Example: crossings at 0.25 and 0.5 give a first cut at 0.25, then a
                    // second at (0.5 - 0.25) / 0.75 = 1/3 of the remainder.
                    double parameter =
                        (intersectionParameters[0, numberOfIntersections] - intersectionParameters[0, numberOfIntersections - 1]) / (1 - intersectionParameters[0, numberOfIntersections - 1]);

                    this.ParameterSplitSubBeziers(parameter, this.m_bezier0, ret[0, numberOfIntersections]);


                    // The second curve's row is rescaled the same way, using its own previous
                    // parameter.
                    parameter =
                        (intersectionParameters[1, numberOfIntersections] - intersectionParameters[1, numberOfIntersections - 1]) / (1 - intersectionParameters[1, numberOfIntersections - 1]);


                    this.ParameterSplitSubBeziers(parameter, this.m_bezier1, ret[1, numberOfIntersections]);

                    numberOfIntersections++;
                }
            }

            // The remainders after the last cut fill the next column, so with n crossings the
            // pieces sit in columns 0 to n. With no crossings, column 0 holds the curves passed to
            // the constructor, and the placeholder objects created for that column are replaced.
            ret[0, numberOfIntersections] = this.m_bezier0;
            ret[1, numberOfIntersections] = this.m_bezier1;
            if(numberOfIntersections > 0)
            {
                // With no crossings this assignment is skipped, so the property keeps its earlier
                // value, which is zero on a fresh instance.
                this.NumberOfSubBeziers = numberOfIntersections + 1;
            }

            return ret;
        }
        /// <summary>
        /// Set only by Intersect; it counts the pieces in each row of the returned array.
        /// </summary>
        private int numberOfSubBeziers;
        /// <summary>
        /// 获取拆分出的子曲线数目.
        /// </summary>
        public int NumberOfSubBeziers
        {
            get => numberOfSubBeziers;
            private set => numberOfSubBeziers = value;
        }
        #region Intersect Check
        /// <summary>
        /// 检查两条贝塞尔曲线的边框是否相交.
        /// </summary>
        /// <param name="a">
        /// 第一条贝塞尔曲线.
        /// </param>
        /// <param name="b">
        /// 第二条贝塞尔曲线.
        /// </param>
        /// <returns>
        /// <value>true</value>两条曲线的边框相交；否则为<value>false</value>.
        /// </returns>
        private bool IsIntersectBoundBox(Bezier a, Bezier b)
        {
            double minX, maxX, minY, maxY;
            // The box covers all four control points, and a Bézier curve never leaves the convex
            // hull of its control points, so disjoint boxes prove the curves cannot meet. The
            // endpoints seed min and max, then P2 and P1 each widen at most one side, which is
            // enough because min never exceeds max. The Y range is built the same way.
            if(a.P0.X > a.P3.X)
            {
                minX = a.P3.X;
                maxX = a.P0.X;
            }
            else
            {
                minX = a.P0.X;
                maxX = a.P3.X;
            }

            if(a.P2.X < minX)
            {
                minX = a.P2.X;
            }
            else if(a.P2.X > maxX)
            {
                maxX = a.P2.X;
            }

            if(a.P1.X < minX)
            {
                minX = a.P1.X;
            }
            else if(a.P1.X > maxX)
            {
                maxX = a.P1.X;
            }


            if(a.P0.Y > a.P3.Y)
            {
                minY = a.P3.Y;
                maxY = a.P0.Y;
            }
            else
            {
                minY = a.P0.Y;
                maxY = a.P3.Y;
            }

            if(a.P2.Y < minY)
            {
                minY = a.P2.Y;
            }
            else if(a.P2.Y > maxY)
            {
                maxY = a.P2.Y;
            }

            if(a.P1.Y < minY)
            {
                minY = a.P1.Y;
            }
            else if(a.P1.Y > maxY)
            {
                maxY = a.P1.Y;
            }

            // The same steps give the box of b, held in the variables ending in 0.
            double minX0, maxX0, minY0, maxY0;
            if(b.P0.X > b.P3.X)
            {
                minX0 = b.P3.X;
                maxX0 = b.P0.X;
            }
            else
            {
                minX0 = b.P0.X;
                maxX0 = b.P3.X;
            }

            if(b.P2.X < minX0)
            {
                minX0 = b.P2.X;
            }
            else if(b.P2.X > maxX0)
            {
                maxX0 = b.P2.X;
            }

            if(b.P1.X < minX0)
            {
                minX0 = b.P1.X;
            }
            else if(b.P1.X > maxX0)
            {
                maxX0 = b.P1.X;
            }


            if(b.P0.Y > b.P3.Y)
            {
                minY0 = b.P3.Y;
                maxY0 = b.P0.Y;
            }
            else
            {
                minY0 = b.P0.Y;
                maxY0 = b.P3.Y;
            }

            if(b.P2.Y < minY0)
            {
                minY0 = b.P2.Y;
            }
            else if(b.P2.Y > maxY0)
            {
                maxY0 = b.P2.Y;
            }

            if(b.P1.Y < minY0)
            {
                minY0 = b.P1.Y;
            }
            else if(b.P1.Y > maxY0)
            {
                maxY0 = b.P1.Y;
            }

            // Boxes count as disjoint only if one lies strictly past the other on some axis, so
            // boxes that merely touch count as overlapping. Example: if a spans X 0..1 and b spans
            // X 1..2, minX0 = 1 is not greater than maxX = 1, so the X test passes.
            if(minX > maxX0 || minY > maxY0 || minX0 > maxX || minY0 > maxY)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 递归地求出相交的边界坐标框.
        /// </summary>
        /// <param name="a">第一条贝塞尔曲线</param>
        /// <param name="t0">第一个曲线的拆分曲线坐标起点</param>
        /// <param name="t1">第一个曲线的拆分曲线坐标终点</param>
        /// <param name="deptha">第一个曲线拆分层数</param>
        /// <param name="b">第二条贝塞尔曲线</param>
        /// <param name="u0">第二个曲线的拆分曲线坐标起点</param>
        /// <param name="u1">第二个曲线的拆分曲线坐标终点</param>
        /// <param name="depthb">第二个曲线拆分层数</param>
        /// <param name="parameters">返回参数</param>
        /// <param name="index">索引</param>
        private void RecursivelyIntersect(Bezier a, double t0, double t1, int deptha, Bezier b, double u0, double u1, int depthb, double[,] parameters, ref int index)
        {
            // Each call halves whichever curves still have depth left and recurses only into pairs
            // of halves whose boxes overlap. The parameter interval [t0, t1] or [u0, u1] is halved
            // alongside, so every piece knows which part of its source curve's range it covers. A
            // depth of zero or below stops splitting that curve.
            if(deptha > 0)
            {
                Bezier[] subcurvea = a.Split();
                // Half 0 is paired with [t0, tt] and half 1 with [tt, t1]; the same pairing is
                // used for b with uu.
                double tt = (t0 + t1) * .5f;

                deptha--;
                // When both curves still have depth, all four pairings of halves are tested;
                // otherwise only a is split and b is kept whole.
                if(depthb > 0)
                {
                    Bezier[] subcurveb = b.Split();
                    double uu = (u0 + u1) * .5f;

                    depthb--;
                    if(this.IsIntersectBoundBox(subcurvea[0], subcurveb[0]))
                    {
                        this.RecursivelyIntersect(subcurvea[0], t0, tt, deptha, subcurveb[0], u0, uu, depthb, parameters,
                        ref  index);
                    }

                    if(this.IsIntersectBoundBox(subcurvea[1], subcurveb[0]))
                    {
                        this.RecursivelyIntersect(subcurvea[1], tt, t1, deptha, subcurveb[0], u0, uu, depthb, parameters,
                        ref  index);
                    }

                    if(this.IsIntersectBoundBox(subcurvea[0], subcurveb[1]))
                    {
                        this.RecursivelyIntersect(subcurvea[0], t0, tt, deptha, subcurveb[1], uu, u1, depthb, parameters,
                        ref  index);
                    }

                    if(this.IsIntersectBoundBox(subcurvea[1], subcurveb[1]))
                    {
                        this.RecursivelyIntersect(subcurvea[1], tt, t1, deptha, subcurveb[1], uu, u1, depthb, parameters,
                        ref  index);
                    }
                }
                else
                {
                    if(this.IsIntersectBoundBox(subcurvea[0], b))
                    {
                        this.RecursivelyIntersect(subcurvea[0], t0, tt, deptha, b, u0, u1, depthb, parameters,
                        ref  index);
                    }

                    if(this.IsIntersectBoundBox(subcurvea[1], b))
                    {
                        this.RecursivelyIntersect(subcurvea[1], tt, t1, deptha, b, u0, u1, depthb, parameters,
                        ref  index);
                    }
                }
            }
            else
            {
                // Here a has finished splitting while b still has depth, so only b is halved.
                if(depthb > 0)
                {
                    Bezier[] subcurveb = b.Split();
                    double uu = (u0 + u1) * .5f;

                    depthb--;

                    if(this.IsIntersectBoundBox(a, subcurveb[0]))
                    {
                        this.RecursivelyIntersect(a, t0, t1, deptha, subcurveb[0], u0, uu, depthb, parameters, ref  index);
                    }

                    if(this.IsIntersectBoundBox(a, subcurveb[1]))
                    {
                        this.RecursivelyIntersect(a, t0, t1, deptha, subcurveb[1], uu, u1, depthb, parameters, ref  index);
                    }
                }
                else
                {
                    // At the leaves each piece is treated as the straight chord from P0 to P3, and
                    // the code solves a.P0 + s·da = b.P0 + t·db for the local fractions s and t.
                    double dax = a.P3.X - a.P0.X;
                    double day = a.P3.Y - a.P0.Y;
                    double dbx = b.P3.X - b.P0.X;
                    double dby = b.P3.Y - b.P0.Y;
                    double dsx = b.P0.X - a.P0.X;
                    double dsy = b.P0.Y - a.P0.Y;

                    // D is the cross product of the two chord directions with its sign flipped. A
                    // value near zero means the chords are parallel or one has zero length, and
                    // that pair is skipped.
                    double D = dbx * day - dby * dax;

                    //表示两个线段平行
                    if(Math.Abs(1.0f + D - 1.0f) < GeomDefine.Epsilon)
                    {
                        return;
                    }

                    double D_1 = 1 / D;
                    // This is Cramer's rule on the 2×2 system: s is the fraction along a's chord
                    // and t the fraction along b's chord.
                    double s = (dbx * dsy - dby * dsx) * D_1;
                    double t = (dax * dsy - day * dsx) * D_1;

                    // Both fractions must lie in [0, 1], endpoints included, so that the chords
                    // cross between their ends.
                    if(s < 0 || s > 1 || t < 0 || t > 1)
                        return;

                    // The local chord fractions are mapped back onto the source curves' parameter
                    // ranges. Example: s = 0.5 on the leaf [0.25, 0.375] gives 0.25 + 0.5 × 0.125
                    // = 0.3125.
                    parameters[0, index] = t0 + s * (t1 - t0);
                    parameters[1, index] = u0 + t * (u1 - u0);
                    // index is passed by ref through the whole recursion, so it counts accepted
                    // leaves across every branch and always points at the next free column.
                    index++;
                }
            }
        }
        /// <summary>
        /// 针对一定的精度求出两条曲线的交点的参数坐标.
        /// </summary>
        /// <param name="a">第一条贝塞尔曲线.</param>
        /// <param name="b">第二条贝塞尔曲线.</param>
        /// <returns>
        /// 交点参数解构,返回最多9个交点数目.
        /// </returns>
        public double[,] FindIntersections(Bezier a, Bezier b)
        {
            // Nine columns fit the most points two cubic curves can share by Bézout's theorem, 3 ×
            // 3.
            double[,] parameters = new double[2, 9];
            int index = 0;

            // If even the full control-point boxes miss, no subdivision runs and index stays 0, so
            // column 0 receives the -1 marker.
            if(this.IsIntersectBoundBox(a, b))
            {
                Vector2D v0;
                Vector2D v1;

                // Each term is the absolute second difference of consecutive control points, taken
                // per component. d1 keeps the larger value on each axis, which bounds how far the
                // curve strays from its chord.
                v0 = Vector2D.Abs(a.P2 - a.P1 - (a.P1 - a.P0));
                v1 = Vector2D.Abs(a.P3 - a.P2 - (a.P2 - a.P1));
                Vector2D d1 = new Vector2D(0, 0);
                d1.X = v0.X > v1.X ? v0.X : v1.X;
                d1.Y = v0.Y > v1.Y ? v0.Y : v1.Y;

                v0 = Vector2D.Abs(b.P2 - b.P1 - (b.P1 - b.P0));
                v1 = Vector2D.Abs(b.P3 - b.P2 - (b.P2 - b.P1));
                Vector2D d2 = new Vector2D(0, 0);
                d2.X = v0.X > v1.X ? v0.X : v1.X;
                d2.Y = v0.Y > v1.Y ? v0.Y : v1.Y;

                //求出曲线的上界值
                double max = d1.X > d1.Y ? d1.X : d1.Y;
                double sqr = Math.Sqrt(2);
                int depth0;

                // A bound of zero (within Epsilon) means the control points are evenly spaced on a
                // line, so the curve is its own chord and needs no splitting.
                if(Math.Abs(max * 0.75f * sqr + 1.0f - 1.0f) < GeomDefine.Epsilon)
                {
                    depth0 = 0;
                }
                else
                {
                    // Each halving divides the second differences by 4, hence the base-4 log: the
                    // depth is the number of halvings that brings √2·¾·max down to about
                    // 1/INV_EPS. Example: max = 1 gives log4(√2 × 0.75 × 16384 ≈ 17378) ≈ 7.04, so
                    // depth 8. A very small max gives a negative depth, which RecursivelyIntersect
                    // treats like zero.
                    depth0 = (int)Math.Ceiling(Math.Log(sqr * 6 / 8 * INV_EPS * max, 4));
                }

                max = d2.X > d2.Y ? d2.X : d2.Y;
                int depth1;
                if(Math.Abs(max * 0.75f * sqr + 1.0f - 1.0f) < GeomDefine.Epsilon)
                {
                    depth1 = 0;
                }
                else
                {
                    depth1 = (int)Math.Ceiling(Math.Log(sqr * 6 / 8 * INV_EPS * max, 4));
                }

                // Both curves start with the full parameter range [0, 1].
                this.RecursivelyIntersect(a, 0, 1, depth0, b, 0, 1, depth1, parameters, ref index);
            }

            // At exactly nine crossings there is no room for the marker, and Intersect stops on
            // its own count bound instead.
            if(index < 9)
            {
                //表示索引结束的标志为-1.
                parameters[1, index] = parameters[0, index] = -1.0f;
            }

            // Only the first index entries are sorted, so the marker and any unfilled zero entries
            // after it keep their places.
            List<double> par0 = new List<double>();
            for(int i = 0; i < 9; ++i)
            {
                par0.Add(parameters[0, i]);
            }

            //对列表使用制定的比较对象对其元素进行排序
            RealComparer comparer = new RealComparer();
            par0.Sort(0, index, comparer);
            for(int i = 0; i < 9; ++i)
            {
                parameters[0, i] = par0[i];
            }

            // Row 1 is sorted by its own values, independently of row 0.
            List<double> par1 = new List<double>();
            for(int i = 0; i < 9; ++i)
            {
                par1.Add(parameters[1, i]);
            }

            par1.Sort(0, index, comparer);
            for(int i = 0; i < 9; ++i)
            {
                parameters[1, i] = par1[i];
            }

            return parameters;
        }
        /// <summary>
        /// 根据传入的参数拆分贝塞尔曲线.
        /// </summary>
        /// <param name="t">拆分参数</param>
        /// <param name="pivot">贝塞尔曲线.</param>
        /// <param name="left">贝塞尔曲线.</param>
        /// <remarks>
        /// 用left数据类型存储曲线的左半部分，
        /// 用pivot数据类型存储它的右半部分。
        /// </remarks>
        private void ParameterSplitSubBeziers(double t, Bezier pivot, Bezier left)
        {
            // This is de Casteljau's construction: each level blends neighbouring points of the
            // level above by (1 - t) and t, and the single point on level 3 lies on the curve at
            // t.
            double s = 1 - t;
            double v = t;

            PointD[][] interP = new PointD[][]
            {
                new PointD[]
                {
                    new PointD(pivot.P0),
                    new PointD(pivot.P1),
                    new PointD(pivot.P2),
                    new PointD(pivot.P3),
                },
                new PointD[]
                {
                    new PointD(0, 0),
                    new PointD(0, 0),
                    new PointD(0, 0)
                },
                new PointD[]
                {
                    new PointD(0, 0),
                    new PointD(0, 0)
                },
                new PointD[]
                {
                    new PointD(0, 0)
                }
            };

            // Example for t = 0.5 with P0 (0,0), P1 (0,1), P2 (1,1) and P3 (1,0): level 1 is
            // (0,0.5), (0.5,1), (1,0.5); level 2 is (0.25,0.75), (0.75,0.75); level 3 is
            // (0.5,0.75).
            interP[1][0].X = interP[0][0].X * s + interP[0][1].X * v;
            interP[1][0].Y = interP[0][0].Y * s + interP[0][1].Y * v;

            interP[1][1].X = interP[0][1].X * s + interP[0][2].X * v;
            interP[1][1].Y = interP[0][1].Y * s + interP[0][2].Y * v;

            interP[1][2].X = interP[0][2].X * s + interP[0][3].X * v;
            interP[1][2].Y = interP[0][2].Y * s + interP[0][3].Y * v;

            interP[2][0].X = interP[1][0].X * s + interP[1][1].X * v;
            interP[2][0].Y = interP[1][0].Y * s + interP[1][1].Y * v;

            interP[2][1].X = interP[1][1].X * s + interP[1][2].X * v;
            interP[2][1].Y = interP[1][1].Y * s + interP[1][2].Y * v;

            interP[3][0].X = interP[2][0].X * s + interP[2][1].X * v;
            interP[3][0].Y = interP[2][0].Y * s + interP[2][1].Y * v;

            // The left piece takes the first point of each level, running from the original start
            // to the split point.
            left.P0 = new PointD(interP[0][0]);
            left.P1 = new PointD(interP[1][0]);
            left.P2 = new PointD(interP[2][0]);
            left.P3 = new PointD(interP[3][0]);

            // The right piece takes the last point of each level in reverse order, running from
            // the split point to the original end, and it is written into pivot.
            pivot.P0 = new PointD(interP[3][0]);
            pivot.P1 = new PointD(interP[2][1]);
            pivot.P2 = new PointD(interP[1][2]);
            pivot.P3 = new PointD(interP[0][3]);
        }
        #endregion
    }
}
