/*
 * Declares a circular arc by a settable centre, radius, start angle and end angle.
 */
namespace ZenbeNex.Kernel
{
    public interface IArc
    {
         double CenterX { get; set; }

         double CenterY { get; set; }

         double Radius { get; set; }

         double StartAngle { get; set; }

         double EndAngle { get; set; }
    }
}
