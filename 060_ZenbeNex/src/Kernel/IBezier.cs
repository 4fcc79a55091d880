namespace ZenbeNex.Kernel
{
    using Lemonade.Mathmatics;
    /// <summary>
    /// Four points of a cubic Bézier curve; the curve generally does not pass through P1 or P2.
    /// </summary>
    public interface IBezier
    {
        /// <summary>
        /// 起点
        /// </summary>
        PointD P0 { get; set; }

        /// <summary>
        /// 第一控制点
        /// </summary>
        PointD P1 { get; set; }

        /// <summary>
        /// 第二控制点
        /// </summary>
        PointD P2 { get; set; }

        /// <summary>
        /// 终止点
        /// </summary>
        PointD P3 { get; set; }
    }
}
