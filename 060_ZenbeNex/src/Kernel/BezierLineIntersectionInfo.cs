/*
 * Records one crossing of a Bézier curve and a line: a parameter on each and the shared point. The
 * values are stored as given, with no range checks.
 */
#region 命名空间引入
using Lemonade.Mathmatics;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 贝塞尔曲线与直线求交结果的数据类型.
    /// </summary>
    public class BezierLineIntersectionInfo
    {
        /// <summary>
        /// 初始化数据类型的<see cref="BezierLineIntersectionInfo"/>类.
        /// </summary>
        /// <param name="curveParam">曲线参数</param>
        /// <param name="lineParam">直线参数</param>
        /// <param name="crossPoint">交点</param>
        public BezierLineIntersectionInfo(double curveParam, double lineParam, PointD crossPoint)
        {
            // Each argument goes straight into its matching property; nothing checks that the
            // point actually lies at either parameter.
            CurveParam = curveParam;
            LineParam = lineParam;
            CrossPoint = crossPoint;
        }
        private double curveParam;
        private double lineParam;
        private PointD crossPoint;
        /// <summary>
        /// 获取或设置曲线参数值.
        /// </summary>
        public double CurveParam
        {
            get => curveParam;
            set => curveParam = value;
        }
        /// <summary>
        /// 获取或设置直线参数值.
        /// </summary>
        public double LineParam
        {
            get => lineParam;
            set => lineParam = value;
        }
        /// <summary>
        /// 获取或设置交点.
        /// </summary>
        public PointD CrossPoint
        {
            get => crossPoint;
            set => crossPoint = value;
        }
    }
}
