/*
 * Exposes a settable pivot position as X and Y.
 */
namespace ZenbeNex
{
    public interface IPivotPoint
    {
        double PivotX { get; set; }
        double PivotY { get; set; }
    }
}
