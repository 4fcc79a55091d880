/*
 * Exposes one settable PointD array, PathPoints, for hit testing.
 */
namespace ZenbeNex.Kernel
{
    using Lemonade.Mathmatics;
    public interface IHitTestBoundary
    {
         PointD[] PathPoints { get; set; }
    }
}
