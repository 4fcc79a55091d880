// Stand-in for DevExpress.Utils.Drawing and DevExpress.Utils.Paint (not the real library): GraphicsCache and XPaint over System.Drawing, written from the calls this project makes.
using System;
using System.Drawing;

namespace DevExpress.Utils.Paint
{
    /// <summary>Draws simple decorations such as focus rectangles.</summary>
    public partial class XPaint
    {
        private static XPaint graphics = new XPaint();

        public XPaint() { }

        public static XPaint Graphics { get { return graphics; } set { graphics = value ?? new XPaint(); } }

        public virtual void DrawFocusRectangle(System.Drawing.Graphics g, Rectangle r, Color foreColor, Color backColor)
        {
            if (!CanDraw(r)) return;
            System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, r, foreColor, backColor);
        }

        protected virtual bool CanDraw(Rectangle r)
        {
            return r.Width > 0 && r.Height > 0;
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    using DevExpress.Utils.Paint;

    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>A Graphics with the drawing helpers the painters use.</summary>
    public partial class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g)
        {
            Graphics = g;
            Paint = XPaint.Graphics;
        }

        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics) { }

        public Graphics Graphics { get; private set; }
        public XPaint Paint { get; set; }

        /// <summary>
        /// Every call creates a new brush or pen that the cache does not keep, so the caller owns
        /// it. The DevExpress GraphicsCache hands out cached brushes and pens and releases them
        /// itself.
        /// </summary>
        public Brush GetSolidBrush(Color color) { return new SolidBrush(color); }
        public Pen GetPen(Color color) { return new Pen(color); }
        public Pen GetPen(Color color, int width) { return new Pen(color, width); }

        public void FillRectangle(Brush brush, Rectangle r) { Graphics.FillRectangle(brush, r); }
        public void FillRectangle(Brush brush, RectangleF r) { Graphics.FillRectangle(brush, r); }
        public void FillRectangle(Color color, Rectangle r) { using (var b = new SolidBrush(color)) Graphics.FillRectangle(b, r); }
        public void DrawRectangle(Pen pen, Rectangle r) { Graphics.DrawRectangle(pen, r); }
        public void DrawRectangle(Color color, Rectangle r) { using (var p = new Pen(color)) Graphics.DrawRectangle(p, r); }
        public void DrawLine(Pen pen, Point a, Point b) { Graphics.DrawLine(pen, a, b); }
        public void DrawImage(Image image, Rectangle r) { Graphics.DrawImage(image, r); }
        public void DrawImage(Image image, int x, int y) { Graphics.DrawImage(image, x, y); }

        public void DrawString(string text, Font font, Brush brush, Rectangle r, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, r, format);
        }

        public void DrawString(string text, Font font, Brush brush, RectangleF r, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, r, format);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle r)
        {
            Graphics.DrawString(text, font, brush, r);
        }

        public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth)
        {
            return Graphics.MeasureString(text, font, maxWidth, format);
        }

        /// <summary>
        /// Disposing does nothing here, since nothing is cached, and the given Graphics is left to
        /// its owner.
        /// </summary>
        public void Dispose() { }
    }
}
