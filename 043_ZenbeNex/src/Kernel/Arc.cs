/*
 * Holds a circular arc as a settable center, radius, start angle and end angle; the constructor
 * stores its five arguments as given, without checking the radius or the order of the angles.
 */
namespace ZenbeNex.Kernel
{
    public class Arc : IArc
    {
        #region Constructors..

        public Arc(double cx, double cy, double r, double startAngle, double endAngle)
        {
            CenterX = cx;
            CenterY = cy;
            Radius = r;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        #endregion

        #region Properties..

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        #endregion
    }
}
