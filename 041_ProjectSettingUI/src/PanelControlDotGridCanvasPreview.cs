/*
 * A panel that draws a preview grid of small dots. The DotColor setter stores the color and
 * invalidates the panel, so the next OnPaint draws with it.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using DevxWrapper;

namespace ProjectSettingUI
{
    public class PanelControlDotGridCanvasPreview : PanelControl
    {
        private Color _dotColor = Color.White;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            int width = this.Width;
            int height = this.Height;
            // Panels smaller than 100 by 50 show no dots. At exactly 100 by 50, the dots fall at x
            // = 3, 23, 43, 63 and 83 and at y = 3, 23 and 43, giving 5 by 3 dots.
            if (width < 100 || height < 50)
                return;

            SolidBrush brush = new SolidBrush(this._dotColor);
            for (int y = 3; y < height; y += 20)
            {
                for (int x = 3; x < width; x += 20)
                {
                    g.FillRectangle(brush, x, y, 0.5f, 0.5f);
                }
            }
            brush.Dispose();
        }

        public Color DotColor
        {
            set
            {
                this._dotColor = value;
                this.Invalidate();
            }
        }
    }
}
