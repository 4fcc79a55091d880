/*
 * Static helpers that draw boxes, polylines, crosses, markers and images, given in view
 * coordinates, onto a Graphics, plus small colour conversions. Positions are turned into pixels
 * through the IViewHandler, mostly via DrawingConverter, which returns a pixel-space drawer for
 * each shape.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.View
{
    public static class DrawUtil
    {
        /// <summary>
        /// Outlines the converted box when its RectDrawer reports CanDraw. Otherwise it draws a
        /// single line through the middle of the box along its longer side, so a box 40 pixels wide
        /// and 0 high shows as a horizontal line at its Y.
        /// </summary>
        public static void DrawBox(Graphics graphics, Pen pen, IViewHandler vh, IRectangle2D box)
        {
            RectDrawer rectDrawer = DrawingConverter.GetRectangleDrawer(box.X, box.Y, box.Right, box.Top, vh);
            if (rectDrawer.CanDraw)
            {
                graphics.DrawRectangle(pen, rectDrawer.X, rectDrawer.Y, rectDrawer.Width, rectDrawer.Height);
            }
            else
            {
                if (rectDrawer.Width > rectDrawer.Height)
                {
                    float y = rectDrawer.Y + rectDrawer.Height*0.5f;
                    graphics.DrawLine(pen, rectDrawer.X, y, rectDrawer.X + rectDrawer.Width, y);
                }
                else
                {
                    float x = rectDrawer.X + rectDrawer.Width*0.5f;
                    graphics.DrawLine(pen, x, rectDrawer.Y, x, rectDrawer.Y + rectDrawer.Height);
                }
            }
        }
        /// <summary>
        /// Works like DrawBox, except the box comes from GetInflateRectangleDrawer with the given
        /// inflate amount.
        /// </summary>
        public static void DrawInflateBox(Graphics graphics, Pen pen, IViewHandler vh, IRectangle2D box, float inflate)
        {
            RectDrawer rectDrawer = DrawingConverter.GetInflateRectangleDrawer(box.X, box.Y, box.Right, box.Top, inflate, vh);
            if (rectDrawer.CanDraw)
            {
                graphics.DrawRectangle(pen, rectDrawer.X, rectDrawer.Y, rectDrawer.Width, rectDrawer.Height);
            }
            else
            {
                if (rectDrawer.Width > rectDrawer.Height)
                {
                    float y = rectDrawer.Y + rectDrawer.Height * 0.5f;
                    graphics.DrawLine(pen, rectDrawer.X, y, rectDrawer.X + rectDrawer.Width, y);
                }
                else
                {
                    float x = rectDrawer.X + rectDrawer.Width * 0.5f;
                    graphics.DrawLine(pen, x, rectDrawer.Y, x, rectDrawer.Y + rectDrawer.Height);
                }
            }
        }
        /// <summary>
        /// Fills only when CanDraw is true; unlike DrawBox, there is no line fallback, so nothing
        /// is drawn otherwise.
        /// </summary>
        public static void DrawFillBox(Graphics graphics, Brush brush, IViewHandler vh, IRectangle2D box)
        {
            RectDrawer rectDrawer = DrawingConverter.GetRectangleDrawer(box.X, box.Y, box.Right, box.Top, vh);
            if (rectDrawer.CanDraw)
                graphics.FillRectangle(brush, rectDrawer.X, rectDrawer.Y, rectDrawer.Width, rectDrawer.Height);
        }
        public static void DrawEllipse(Graphics graphics, Pen pen, IViewHandler vh, IRectangle2D box)
        {
            RectDrawer rectDrawer = DrawingConverter.GetRectangleDrawer(box.X, box.Y, box.Right, box.Top, vh);
            if (rectDrawer.CanDraw) graphics.DrawEllipse(pen, rectDrawer.X, rectDrawer.Y, rectDrawer.Width, rectDrawer.Height);
        }
        /// <summary>
        /// Converts each point to pixels and draws an open polyline; DrawPolygon draws the closed
        /// outline and DrawFillPolygon fills it.
        /// </summary>
        public static void DrawLines(Graphics graphics, Pen pen, IViewHandler vh, PointD[] points)
        {
            PolygonDrawer polygonDrawer = DrawingConverter.GetPolygonDrawer(points, vh);
            graphics.DrawLines(pen, polygonDrawer.Points);
        }
        public static void DrawPolygon(Graphics graphics, Pen pen, IViewHandler vh, PointD[] points)
        {
            PolygonDrawer polygonDrawer = DrawingConverter.GetPolygonDrawer(points, vh);
            graphics.DrawPolygon(pen, polygonDrawer.Points);
        }
        public static void DrawFillPolygon(Graphics graphics, Brush brush, IViewHandler vh, PointD[] points)
        {
            PolygonDrawer polygonDrawer = DrawingConverter.GetPolygonDrawer(points, vh);
            graphics.FillPolygon(brush, polygonDrawer.Points);
        }
        /// <summary>
        /// Draws both arms of the cross, then an ellipse whose bounding box starts at the left end
        /// of the horizontal arm and the top of the vertical arm.
        /// </summary>
        public static void DrawCenterCross(Graphics graphics, Pen pen, IViewHandler vh, double x, double y)
        {
            CrossDrawer crossDrawer = DrawingConverter.GetCenterCrossDrawer(x, y, vh);
            graphics.DrawLine(pen, crossDrawer.HorizontalStartX, crossDrawer.HorizontalStartY, crossDrawer.HorizontalEndX,
                              crossDrawer.HorizontalEndY);
            graphics.DrawLine(pen, crossDrawer.VerticalStartX, crossDrawer.VerticalStartY, crossDrawer.VerticalEndX,
                              crossDrawer.VerticalEndY);
            graphics.DrawEllipse(pen, crossDrawer.HorizontalStartX, crossDrawer.VerticalStartY, crossDrawer.Width,
                                 crossDrawer.Height);
        }
        /// <summary>
        /// Draws an X that is 8 pixels across, centred on the point, at the same size at every zoom
        /// level.
        /// </summary>
        public static void DrawX(Graphics graphics, Pen pen, IViewHandler vh, double x, double y)
        {
            var pixelX = (float)vh.XPositionToPixel(x);
            var pixelY = (float)vh.YPositionToPixel(y);
            graphics.DrawLine(pen, pixelX - 4, pixelY - 4, pixelX + 4, pixelY + 4);
            graphics.DrawLine(pen, pixelX + 4, pixelY - 4, pixelX - 4, pixelY + 4);
        }
        /// <summary>
        /// Without a positive angle, the image is drawn with its top-left corner img.Height pixels
        /// above the point. With a positive angle, the origin is moved to the point and rotated by
        /// minus rotAngle degrees, and the image is drawn with its top-left corner at the new
        /// origin. ResetTransform then clears every transform on graphics, including any the caller
        /// had set.
        /// </summary>
        public static void DrawImage(Graphics graphics, IViewHandler vh, Image img, double x, double y, double rotAngle)
        {
            var imgRect = DrawingConverter.ImageDrawRect;
            var pixelX = (float)vh.XPositionToPixel(x);
            var pixelY = (float)vh.YPositionToPixel(y);
            imgRect.X = pixelX;
            imgRect.Y = (float)(pixelY + img.Height);
            imgRect.Width = img.Width;
            imgRect.Height = img.Height;
            double xl = x, yl = y;
            double ynl = vh.XPixelToPosition(imgRect.Y);
            if (rotAngle > 0)
            {
                double ynh = vh.YPositionToPixel(ynl);
                double yh = vh.YPositionToPixel(yl);
                double rad = MathUtil.DegreeToRadian(rotAngle);
                double dx=0, dy=0;
                GeometryUtil.GetRotatePoint(xl, yl, ynl - yl, rad, ref dx, ref dy);
                double drawPx =vh.YPositionToPixel(dy);

                float h = (float)(yh - ynh);
                float rotateX = (float)vh.XPositionToPixel(x);
                float rotateY = (float)vh.YPositionToPixel(y);

                float rotatePx = (rotateX - imgRect.X);
                float rotateTy = (rotateY - (imgRect.Y + h));
                rotateX = imgRect.X + rotatePx;
                rotateY = imgRect.Y + h + rotateTy;
                imgRect.X = 0;
                imgRect.Y = 0;
                graphics.TranslateTransform(rotateX, rotateY);
                graphics.RotateTransform(-(float)rotAngle);
                graphics.DrawImage(img, imgRect);
                graphics.ResetTransform();
            }
            else
            {
                graphics.DrawImage(img, pixelX, pixelY - imgRect.Height);
            }
        }
        /// <summary>
        /// Packs the low 8 bits of each channel into an opaque ARGB value. For example, r = 255, g
        /// = 128, b = 0 gives 0xFFFF8000, which is -32768 as an int, and r = 300 keeps only 0x2C.
        /// Because the alpha byte sets the sign bit, the result is always negative.
        /// </summary>
        public static int ToArgb(uint r, uint g, uint b)
        {
            uint temp = 0xFF000000;
            uint tempr = (r << 16) & 0xFF0000;
            uint tempg = (g << 8) & 0xFF00;
            uint tempb = (b << 0) & 0xFF;
            int ret = (int)(temp | tempr | tempg | tempb);
            return ret;
        }
        /// <summary>
        /// HashIdToColor and ColorToHashID convert between a Color and its ARGB int, so a colour
        /// can serve as an integer key and be turned back.
        /// </summary>
        public static Color HashIdToColor(int hash)
        {
            return Color.FromArgb(hash);
        }
        public static int ColorToHashID(Color color)
        {
            return color.ToArgb();
        }
        /// <summary>
        /// Inverts each channel and forces alpha to 255, so (10, 200, 255) becomes (245, 55, 0).
        /// </summary>
        public static Color ReverseColor(Color color)
        {
            return Color.FromArgb(255, 255 - color.R, 255 - color.G, 255 - color.B);
        }
        /// <summary>
        /// Only a view that is a Control has a BackColor to read; any other view gets white.
        /// ComplementaryColor(IView) follows the same rule.
        /// </summary>
        public static Color ReverseColor(IView view)
        {
            Control control = view as Control;
            if (control != null)
            {
                return ReverseColor(control.BackColor);
            }
            return Color.White;
        }
        /// <summary>
        /// Subtracts each channel from the sum of the smallest and largest channels. For example,
        /// (200, 50, 100) gives a sum of 250 and the result (50, 200, 150). Each result lies
        /// between the smallest and largest input channel, so it stays within 0..255.
        /// </summary>
        public static Color ComplementaryColor(Color color)
        {
            byte[] colorArray = {color.R, color.G, color.B};
            System.Array.Sort(colorArray);
            int addRange = colorArray[0] + colorArray[2];
            return Color.FromArgb(255, addRange - color.R, addRange - color.G, addRange - color.B);
        }
        public static Color ComplementaryColor(IView view)
        {
            Control control = view as Control;
            if (control != null)
            {
                return ComplementaryColor(control.BackColor);
            }
            return Color.White;
        }
    }
}
