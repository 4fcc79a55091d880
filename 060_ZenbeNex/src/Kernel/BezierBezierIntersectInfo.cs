/*
 * Holds one crossing found between two curves: the parameter on the first (P) curve, the parameter
 * on the second (Q) curve, and the point where they meet. All three values are plain settable
 * properties over private fields, with no checks on their ranges or on whether they agree with
 * each other.
 */
#region 命名空间引入
using Lemonade.Mathmatics;
#endregion

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 贝塞尔曲线与贝塞尔曲线相交信息数据类型.
    /// </summary>
    public class BezierBezierIntersectInfo
    {
        /// <summary>
        /// 初始化数据类型的<see cref="BezierBezierIntersectInfo"/>类的新实例.
        /// </summary>
        /// <param name="u">p曲线的参数值.</param>
        /// <param name="v">q曲线的参数值.</param>
        /// <param name="crossPoint">两条曲线的交点.</param>
        public BezierBezierIntersectInfo(double u, double v, PointD crossPoint)
        {
            ParamP = u;
            ParamQ = v;
            CrossPoint = crossPoint;
        }
        private double paramP;
        private double paramQ;
        private PointD crossPoint;
        /// <summary>
        /// 获取或设置P曲线的参数值.
        /// </summary>
        public double ParamP
        {
            get => paramP;
            set => paramP = value;
        }

        /// <summary>
        /// 获取或设置Q曲线的参数值.
        /// </summary>
        public double ParamQ
        {
            get => paramQ;
            set => paramQ = value;
        }
        /// <summary>
        /// 获取或设置两条曲线的交点.
        /// </summary>
        public PointD CrossPoint
        {
            get => crossPoint;
            set => crossPoint = value;
        }
    }
}
