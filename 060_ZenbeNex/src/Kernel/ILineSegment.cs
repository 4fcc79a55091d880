/*
 * Declares a segment by two settable endpoints, with read-only Length, CenterX and CenterY values.
 */
namespace ZenbeNex.Kernel
{
    public interface ILineSegment
    {
        double X1 { get; set; }

        double Y1 { get; set; }

        double X2 { get; set; }

        double Y2 { get; set; }


        double Length { get; }


        double CenterX { get; }

        double CenterY { get; }
    }
}
