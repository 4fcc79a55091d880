/*
 * Holds a circle's drawing position and diameter as floats; the constructor sets all three, and
 * each stays settable afterward.
 */
namespace ZenbeNex
{
    public class CircleDrawer
    {
        public CircleDrawer(float x, float y, float diameter)
        {
            this.X = x;
            this.Y = y;
            this.Diameter = diameter;
        }


        public float X { set; get; }
        public float Y { set; get; }
        public float Diameter { set; get; }
    }
}
