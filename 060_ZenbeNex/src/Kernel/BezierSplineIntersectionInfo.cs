/*
 * Records a crossing on a spline made of several Bézier pieces: which piece it is on (SubIndex),
 * the parameter within that piece, and the point. ToList filters a mixed object sequence down to
 * these records and orders them along the spline, first by piece index and then by parameter.
 */
#region 命名空间引入
using System.Collections.Generic;
using Lemonade.Mathmatics;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 贝塞尔曲线样条与曲线相交点的描述数据类型.
    /// </summary>
    public class BezierSplineIntersectionInfo
    {
        /// <summary>
        /// 初始化数据类型的<see cref="BezierSplineIntersectionInfo"/>类.
        /// </summary>
        /// <param name="subBezierIndex">贝塞尔曲线索引</param>
        /// <param name="t">曲线参数值</param>
        /// <param name="crossPoint">交点</param>
        public BezierSplineIntersectionInfo(int subBezierIndex, double t, PointD crossPoint)
        {
            SubIndex = subBezierIndex;
            Param = t;
            CrossPoint = crossPoint;
        }
        private int subIndex;
        private double param;
        private PointD crossPoint;
        /// <summary>
        /// 获取或设置贝塞尔曲线索引.
        /// </summary>
        public int SubIndex
        {
            get => subIndex;
            set => subIndex = value;
        }
        /// <summary>
        /// 获取或设置曲线参数.
        /// </summary>
        public double Param
        {
            get => param;
            set => param = value;
        }

        /// <summary>
        /// 获取或设置交点.
        /// </summary>
        public PointD CrossPoint
        {
            get => crossPoint;
            set => crossPoint = value;
        }
        /// <summary>
        /// 从对象列表中取出BSII并排序.
        /// </summary>
        /// <param name="bsiis">对象列表</param>
        /// <returns>排序后的BSII列表</returns>
        public static List<BezierSplineIntersectionInfo> ToList(IEnumerable<object> bsiis)
        {
            List<BezierSplineIntersectionInfo> list = new List<BezierSplineIntersectionInfo>();
            foreach (object o in bsiis)
            {
                // Items of other types and null items fail the pattern test and are skipped rather
                // than raising an error.
                if (o is BezierSplineIntersectionInfo info)
                    list.Add(info);
            }
            // List.Sort is not stable, so records with equal SubIndex and Param may end up in any
            // relative order.
            list.Sort(Compare);
            return list;
        }
        /// <summary>
        /// 对BSIIs进行权重比较.
        /// </summary>
        /// <param name="bsii0">第一个BSII</param>
        /// <param name="bsii1">第二个BSII</param>
        /// <returns>比较值</returns>
        private static int Compare(BezierSplineIntersectionInfo bsii0, BezierSplineIntersectionInfo bsii1)
        {
            // The piece index decides first and Param only breaks ties. Example: (1, 0.9) sorts
            // before (2, 0.1), and (2, 0.1) sorts before (2, 0.4).
            if(bsii0.SubIndex < bsii1.SubIndex)
                return -1;
            else if(bsii0.SubIndex > bsii1.SubIndex)
                return 1;
            else
            {
                double par0 = bsii0.Param;
                double par1 = bsii1.Param;

                // If either Param is NaN, both comparisons are false and the pair is reported as
                // equal.
                if(par0 < par1)
                    return -1;
                else if(par0 > par1)
                    return 1;
                else
                    return 0;
            }
        }
    }
}
