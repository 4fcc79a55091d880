/*
 * Records where a Bézier curve meets another curve: one parameter on the curve plus the crossing
 * point. ToCrossPointList drops the parameters and collects the points from a sequence of these
 * records.
 */
#region 命名空间引入
using System.Collections.Generic;
using Lemonade.Mathmatics;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 贝塞尔曲线与其他曲线相交重点信息数据类型.
    /// </summary>
    public class BezierIntersectionInfo
    {
        /// <summary>
        /// 初始化数据类型的<see cref="BezierIntersectionInfo"/>类的新实例.
        /// </summary>
        /// <param name="curveParam">曲线参数</param>
        /// <param name="crossPoint">与曲线相交的另一条曲线的交点</param>
        public BezierIntersectionInfo(double curveParam, PointD crossPoint)
        {
            CurveParam = curveParam;
            CrossPoint = crossPoint;
        }
        private double curveParam;
        private PointD crossPoint;
        /// <summary>
        /// 获取或设置曲线参数.
        /// </summary>
        public double CurveParam
        {
            get => curveParam;
            set => curveParam = value;
        }

        /// <summary>
        /// 获取或设置与曲线相交的另一条曲线的交点.
        /// </summary>
        public PointD CrossPoint
        {
            get => crossPoint;
            set => crossPoint = value;
        }
        /// <summary>
        /// 根据BII列表转换成交点列表.
        /// </summary>
        /// <param name="biis">BII列表</param>
        /// <returns>交点列表</returns>
        public static List<PointD> ToCrossPointList(IEnumerable<BezierIntersectionInfo> biis)
        {
            // Points come out in the enumeration order of biis, one per record with duplicates
            // kept; an empty sequence yields an empty list.
            List<PointD> list = new List<PointD>();
            foreach (BezierIntersectionInfo bii in biis)
            {
                list.Add(bii.CrossPoint);
            }
            return list;
        }
    }
}
