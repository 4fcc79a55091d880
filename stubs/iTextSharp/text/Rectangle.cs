// Stand-in for iTextSharp 4.x (not the real library): Rectangle, RectangleReadOnly and PageSize, written from the calls this project makes.
namespace iTextSharp.text
{
    /// <summary>A rectangle in PDF points, lower-left (Left, Bottom) to upper-right (Right, Top).</summary>
    public class Rectangle
    {
        public Rectangle(float llx, float lly, float urx, float ury)
        {
            Left = System.Math.Min(llx, urx);
            Bottom = System.Math.Min(lly, ury);
            Right = System.Math.Max(llx, urx);
            Top = System.Math.Max(lly, ury);
        }

        public Rectangle(float urx, float ury)
            : this(0, 0, urx, ury)
        {
        }

        protected Rectangle(Rectangle rectangle)
            : this(rectangle.Left, rectangle.Bottom, rectangle.Right, rectangle.Top)
        {
        }

        public float Left { get; private set; }

        public float Bottom { get; private set; }

        public float Right { get; private set; }

        public float Top { get; private set; }

        public float Width
        {
            get { return Right - Left; }
        }

        public float Height
        {
            get { return Top - Bottom; }
        }

        /// <summary>The same rectangle turned by 90 degrees: width and height swapped.</summary>
        public Rectangle Rotate()
        {
            return new Rectangle(Bottom, Left, Top, Right);
        }
    }

    /// <summary>A rectangle that is not changed after it is made (all rectangles here are read-only).</summary>
    public class RectangleReadOnly : Rectangle
    {
        public RectangleReadOnly(Rectangle rectangle)
            : base(rectangle)
        {
        }
    }

    /// <summary>Standard page sizes in points.</summary>
    public static class PageSize
    {
        /// <summary>ISO A2, 420 x 594 mm.</summary>
        public static readonly Rectangle A2 = new RectangleReadOnly(new Rectangle(1191, 1684));
    }
}
