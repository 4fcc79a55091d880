namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 这里描述相交的类型。
    /// </summary>
    public enum IntersectionType
    {
        /// <summary>
        /// 不相交
        /// </summary>
        Empty,
        /// <summary>
        /// 相交为点
        /// </summary>
        Point,
        /// <summary>
        /// 相交为线段
        /// </summary>
        Segment,
        /// <summary>
        /// 相交于射线
        /// </summary>
        Ray,
        /// <summary>
        /// 相交于定向直线
        /// </summary>
        Line,
        /// <summary>
        /// 相交于多边形
        /// </summary>
        Polygon,
        /// <summary>
        /// 相交于平面
        /// </summary>
        Plane,
        /// <summary>
        /// 相交于几何体
        /// </summary>
        Polyhedron,
        /// <summary>
        /// 其他，不描述或无法准确描述的情况
        /// </summary>
        Other
    }
}
