namespace ZenbeNex.Kernel
{
    using Lemonade.Mathmatics;
    /// <summary>
    /// 可移动
    /// </summary>
    public interface IMovable
    {
        /// <summary>
        /// 移动
        /// </summary>
        void Move(Vector2D delta);
    }
}
