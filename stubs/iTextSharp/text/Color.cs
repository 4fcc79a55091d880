// Stand-in for iTextSharp 4.x (not the real library): the Color of strokes, fills and annotations, written from the calls this project makes.
using PdfSharp.Drawing;

namespace iTextSharp.text
{
    /// <summary>
    /// An RGB colour. As in iTextSharp 4, the alpha value is kept but drawing is always opaque.
    /// </summary>
    public class Color
    {
        public static readonly Color WHITE = new Color(255, 255, 255);
        public static readonly Color BLACK = new Color(0, 0, 0);
        public static readonly Color RED = new Color(255, 0, 0);
        public static readonly Color GRAY = new Color(128, 128, 128);
        public static readonly Color LIGHT_GRAY = new Color(192, 192, 192);

        private readonly int m_red;
        private readonly int m_green;
        private readonly int m_blue;
        private readonly int m_alpha;

        public Color(int red, int green, int blue)
            : this(red, green, blue, 255)
        {
        }

        public Color(System.Drawing.Color color)
            : this(color.R, color.G, color.B, color.A)
        {
        }

        public Color(int red, int green, int blue, int alpha)
        {
            m_red = Clamp(red);
            m_green = Clamp(green);
            m_blue = Clamp(blue);
            m_alpha = Clamp(alpha);
        }

        internal XColor ToXColor()
        {
            return XColor.FromArgb(m_red, m_green, m_blue);
        }

        private static int Clamp(int value)
        {
            return value < 0 ? 0 : value > 255 ? 255 : value;
        }
    }
}
