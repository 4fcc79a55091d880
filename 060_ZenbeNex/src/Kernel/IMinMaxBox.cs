/*
 * Declares bounds as settable minimum and maximum pairs, with read-only ranges and a conversion to
 * IRectangle2D.
 */
namespace ZenbeNex.Kernel
{
    public interface IMinMaxBox
    {
        double MinX { get; set; }

        double MaxX { get; set; }

        double MinY { get; set; }

        double MaxY { get; set; }

        double RangeX { get; }

        double RangeY { get; }

         IRectangle2D ToRectangle2D { get;}
    }
}
