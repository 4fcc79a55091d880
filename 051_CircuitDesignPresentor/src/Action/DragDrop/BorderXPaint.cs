/*
 * XPaint subclass that draws focus rectangles as four solid strips of BorderColor, each
 * BorderWidth thick, in place of the base drawing. The constructor sets the defaults to one pixel
 * and black.
 */
using DevExpress.Utils.Paint;
using System.Drawing;

namespace CircuitDesignPresentor.Action.DragDrop
{
    public class BorderXPaint : XPaint
    {
        public int BorderWidth { get; set; }
        public Color BorderColor { get; set; }

        public BorderXPaint() 
        {
            this.BorderWidth = 1;
            this.BorderColor = Color.Black;
        }
        public override void DrawFocusRectangle(Graphics g, Rectangle r, Color foreColor, Color backColor)
        {
            if (!CanDraw(r)) return;
            Brush borderBrush = new SolidBrush(BorderColor);
            // For r = (0,0,10,10) and width 1, the strips are: left 1x9, top 9x1, right 1x9 at x
            // 9, and bottom the full 10x1 at y 9.
            g.FillRectangle(borderBrush, new Rectangle(r.X, r.Y, BorderWidth, r.Height - BorderWidth));
            g.FillRectangle(borderBrush, new Rectangle(r.X, r.Y, r.Width - BorderWidth, BorderWidth));
            g.FillRectangle(borderBrush, new Rectangle(r.Right - BorderWidth, r.Y, BorderWidth, r.Height - BorderWidth));
            g.FillRectangle(borderBrush, new Rectangle(r.X, r.Bottom - BorderWidth, r.Width, BorderWidth));
        }
    }
}
