/*
 * Holds a circle as a settable center and radius for both ICircle and ICenter; the constructor
 * stores its arguments unchecked.
 */
namespace ZenbeNex.Kernel
{
    public class Circle : ICircle, ICenter
    {
        public Circle(double cx, double cy, double r)
        {
            CenterX = cx;
            CenterY = cy;
            Radius = r;
        }

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double Radius { get; set; }
    }
}
