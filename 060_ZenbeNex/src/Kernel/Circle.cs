/*
 * Stores a circle as a settable center point and radius.
 */
namespace ZenbeNex.Kernel
{
    public class Circle : ICircle, ICenter
    {
        public Circle(double cx, double cy, double r)
        {
            CenterX = cx;
            CenterY = cy;
            // No check is made, so a zero or negative radius is stored as given.
            Radius = r;
        }

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double Radius { get; set; }
    }
}
