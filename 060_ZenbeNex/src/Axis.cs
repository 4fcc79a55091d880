namespace ZenbeNex
{
    /// <summary>
    /// 轴
    /// </summary>
    public enum Axis
    {
        /// <summary>
        /// Values 0 and 1 let an Axis be cast to an index.
        /// </summary>
        X = 0,
        Y = 1
    }
}
