/*
 * Replaces the inherited focus rectangle with a solid outline. The outline's thickness and colour
 * come from two settable properties, and it is painted as four filled strips along the edges of
 * the given rectangle.
 */
using System;
using DevExpress.Utils.Paint;
using System.Drawing;

namespace CircuitDesignPresentor.Action.DragDrop
{
    /// <summary>
    /// 自己繪製的焦點矩形
    /// </summary>
    public class BorderXPaint : XPaint
    {
        /// <summary>
        /// 持有焦點矩形的邊框像素
        /// <para>默認1像素</para>
        /// </summary>
        public int BorderWidth { get; set; }

        /// <summary>
        /// 持有焦點矩形的顏色
        /// <para>默認黑色</para>
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// 構造函數
        /// </summary>
        public BorderXPaint()
        {
            // A new painter draws a one-pixel black outline until these properties are changed.
            BorderWidth = 1;
            BorderColor = Color.Black;
        }

        /// <summary>
        /// 重載繪製焦點矩形
        /// </summary>
        public override void DrawFocusRectangle(Graphics g, Rectangle r, Color foreColor, Color backColor)
        {
            if (!CanDraw(r)) return;
            // The strips tile the border without gaps. For r = (0,0,10,6) and width 1, the left
            // strip is (0,0,1,5), the top (0,0,9,1) and the right (9,0,1,5). The bottom strip
            // (0,5,10,1) runs the full width and closes both lower corners.
            Brush brush = new SolidBrush(BorderColor);
            //繪製焦點矩形左邊
            g.FillRectangle(brush, new Rectangle(r.X, r.Y, BorderWidth, r.Height - BorderWidth));
            //繪製焦點矩形上邊
            g.FillRectangle(brush, new Rectangle(r.X, r.Y, r.Width - BorderWidth, BorderWidth));
            //繪製焦點矩形右邊
            g.FillRectangle(brush, new Rectangle(r.Right - BorderWidth, r.Y, BorderWidth, r.Height - BorderWidth));
            //繪製焦點矩形下邊
            g.FillRectangle(brush, new Rectangle(r.X, r.Bottom - BorderWidth, r.Width, BorderWidth));
        }
    }
}
