/*
 * Declares a rectangle with settable X, Y, Width, Height and centre values, and read-only edges
 * and half sizes. It also offers scaling, moving, copying through Set, and containment and overlap
 * tests against points and other rectangles.
 */
namespace ZenbeNex.Kernel
{
    using Lemonade.Mathmatics;
    public interface IRectangle2D
    {
        void Scale(double ratio);

        bool Contains(double x, double y);

        bool Contains(IPoint point);

        bool Contains(IRectangle2D rect);

        bool Intersect(IRectangle2D rect);
        void Move(Vector2D delta);
        double X { get; set; }

        double Y { get; set; }

        double Left { get; }

        double Right { get; }

        double Top { get; }

        double Bottom { get; }

        double Width { get; set; }

        double Height { get; set; }

        double HalfWidth { get; }

        double HalfHeight { get; }

        double CenterX { get; set; }

        double CenterY { get; set; }

        int TagIndex { get; set; }

        bool IsEmpty { get; }


        void Set(IRectangle2D rect);
    }
}
