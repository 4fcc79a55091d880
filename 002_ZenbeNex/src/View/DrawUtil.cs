/*
 * Static helpers that convert world-coordinate shapes to pixels through DrawingConverter and an
 * IViewHandler, then draw them with GDI+, plus small color utilities. Box helpers draw a center
 * line instead when the converted box cannot be drawn as a rectangle. Marker helpers draw fixed
 * pixel-size symbols, and the color helpers derive contrasting colors from the view's background.
 */
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Windows.Forms;

namespace ZenbeNex.View
{
	public static class DrawUtil
	{
		#region Draw BOX

		public static void DrawBox(Graphics graphics, Pen pen, IViewHandler vh, IRectangle2D box)
		{
			var drawer = DrawingConverter.GetRectangleDrawer(box.X, box.Y, box.Right, box.Top, vh);
			if (drawer.CanDraw)
			{
				graphics.DrawRectangle(pen, drawer.X, drawer.Y, drawer.Width, drawer.Height);
			}
			else
			{
				if (drawer.Width > drawer.Height)
				{
					float y = drawer.Y + (drawer.Height * 0.5f);
					graphics.DrawLine(pen, drawer.X, y, drawer.X + drawer.Width, y);
				}
				else
				{
					float x = drawer.X + (drawer.Width * 0.5f);
					graphics.DrawLine(pen, x, drawer.Y, x, drawer.Y + drawer.Height);
				}
			}
		}

		/// <summary>
		/// Same fallback as DrawBox, with the inflate amount applied by the converter.
		/// </summary>
		public static void DrawInflateBox(Graphics graphics, Pen pen, IViewHandler vh, IRectangle2D box, float inflate)
		{
			var drawer = DrawingConverter.GetInflateRectangleDrawer(box.X, box.Y, box.Right, box.Top, inflate, vh);

			if (drawer.CanDraw)
			{
				graphics.DrawRectangle(pen, drawer.X, drawer.Y, drawer.Width, drawer.Height);
			}
			else
			{
				if (drawer.Width > drawer.Height)
				{
					float y = drawer.Y + (drawer.Height * 0.5f);
					graphics.DrawLine(pen, drawer.X, y, drawer.X + drawer.Width, y);
				}
				else
				{
					float x = drawer.X + (drawer.Width * 0.5f);
					graphics.DrawLine(pen, x, drawer.Y, x, drawer.Y + drawer.Height);
				}
			}
		}

		public static void DrawFillBox(Graphics graphics, Brush brush, IViewHandler vh, IRectangle2D box)
		{
			var drawer = DrawingConverter.GetRectangleDrawer(box.X, box.Y, box.Right, box.Top, vh);
			// Unlike DrawBox there is no fallback here or in DrawEllipse: a box that cannot be
			// drawn is skipped.
			if (drawer.CanDraw)
				graphics.FillRectangle(brush, drawer.X, drawer.Y, drawer.Width, drawer.Height);
		}

		public static void DrawEllipse(Graphics graphics, Pen pen, IViewHandler vh, IRectangle2D box)
		{
			var drawer = DrawingConverter.GetRectangleDrawer(box.X, box.Y, box.Right, box.Top, vh);
			if (drawer.CanDraw)
				graphics.DrawEllipse(pen, drawer.X, drawer.Y, drawer.Width, drawer.Height);
		}

		#endregion

		#region Draw Polylines

		public static void DrawLines(Graphics graphics, Pen pen, IViewHandler vh, PointD[] points)
		{
			var drawer = DrawingConverter.GetPolygonDrawer(points, vh);
			graphics.DrawLines(pen, drawer.Points);
		}

		public static void DrawPolygon(Graphics graphics, Pen pen, IViewHandler vh, PointD[] points)
		{
			var drawer = DrawingConverter.GetPolygonDrawer(points, vh);
			graphics.DrawPolygon(pen, drawer.Points);
		}

		public static void DrawFillPolygon(Graphics graphics, Brush brush, IViewHandler vh, PointD[] points)
		{
			var drawer = DrawingConverter.GetPolygonDrawer(points, vh);
			graphics.FillPolygon(brush, drawer.Points);
		}

		#endregion

		#region Draw Snap

		public static void DrawCenterCross(Graphics graphics, Pen pen, IViewHandler vh, double x, double y)
		{
			var drawer = DrawingConverter.GetCenterCrossDrawer(x, y, vh);
			graphics.DrawLine(pen, drawer.HorizontalStartX, drawer.HorizontalStartY, drawer.HorizontalEndX, drawer.HorizontalEndY);
			graphics.DrawLine(pen, drawer.VerticalStartX, drawer.VerticalStartY, drawer.VerticalEndX, drawer.VerticalEndY);
			// The ellipse's top-left corner is the left end of the horizontal line and the top end
			// of the vertical line.
			graphics.DrawEllipse(pen, drawer.HorizontalStartX, drawer.VerticalStartY, drawer.Width, drawer.Height);
		}

		/// <summary>
		/// Draws an X with a fixed 8-pixel span at any zoom; center (100,50) gives the lines
		/// (96,46)-(104,54) and (104,46)-(96,54).
		/// </summary>
		public static void DrawX(Graphics graphics, Pen pen, IViewHandler vh, double x, double y)
		{
			float centerX = (float)vh.XPositionToPixel(x);
			float centerY = (float)vh.YPositionToPixel(y);
			graphics.DrawLine(pen, centerX - 4, centerY - 4, centerX + 4, centerY + 4);
			graphics.DrawLine(pen, centerX + 4, centerY - 4, centerX - 4, centerY + 4);
		}

		#endregion

		public static void DrawImage(Graphics graphics, IViewHandler vh, Image img, double x, double y, double rotAngle)
		{
			var rect = DrawingConverter.ImageDrawRect;
			float px = (float)vh.XPositionToPixel(x);
			float py = (float)vh.YPositionToPixel(y);

			rect.X = px;
			rect.Y = py + img.Height;	//* 좌표계가달라서
			rect.Width = img.Width;
			rect.Height = img.Height;

			double x0 = x;
			double y0 = y;
			double x0_dest = vh.XPixelToPosition(rect.Y);

			// Only positive angles rotate. Zero or negative angles take the plain path, which
			// draws the image with its top-left at (px, py - height), so its bottom edge sits on
			// the anchor row.
			if (rotAngle > 0)
			{
				double py0_pos = vh.YPositionToPixel(x0_dest);
				double py_pos = vh.YPositionToPixel(y0);
				double angle = MathUtil.DegreeToRadian(rotAngle);

				double dest_x = 0.0, dest_y = 0.0;
				GeometryUtil.GetRotatePoint(x0, y0, (x0_dest - y0), angle, ref dest_x, ref dest_y);

				double py_dest = vh.YPositionToPixel(dest_y);

				float diffY = (float)(py_pos - py0_pos);
				float ppx = (float)vh.XPositionToPixel(x);
				float ppy = (float)vh.YPositionToPixel(y);

				float diffX = ppx - rect.X;
				float diffY_Img = ppy - (float)(rect.Y + diffY);

				// The offsets cancel, so ppx works out to px and ppy to py. The origin therefore
				// moves to the anchor pixel, and the image, drawn at (0,0), rotates about its
				// top-left corner by -rotAngle degrees.
				ppx = rect.X + diffX;
				ppy = rect.Y + diffY + diffY_Img;

				rect.X = 0;
				rect.Y = 0;
				graphics.TranslateTransform(ppx, ppy);
				graphics.RotateTransform(-(float)rotAngle);

				graphics.DrawImage(img, rect);

				// ResetTransform clears the whole transform, including any transform the caller
				// set before this call.
				graphics.ResetTransform();
			}

			else
				graphics.DrawImage(img, px, py - rect.Height);
		}

		public static int ToArgb(uint r, uint g, uint b)
		{
			// r,g,b is between 0 and 255
			uint alpha = 0xFF000000;
			// Each channel is masked to 8 bits after shifting, so values above 255 wrap (r = 300
			// keeps 44). r=255, g=128, b=0 packs to 0xFFFF8000, which is negative as an int.
			uint r0 = (r << 16) & 0x00FF0000;
			uint g0 = (g << 8) & 0x0000FF00;
			uint b0 = (b) & 0x000000FF;
			int color = (int)(alpha | r0 | g0 | b0);
			return color;
		}

		/// <summary>
		/// HashIdToColor and ColorToHashID round-trip a color through its 32-bit ARGB value.
		/// </summary>
		public static Color HashIdToColor(int hash)
		{
			return Color.FromArgb(hash);
		}

		public static int ColorToHashID(Color color)
		{
			return color.ToArgb();
		}


		public static Color ReverseColor(Color color)
		{
            // Inverts each channel at full opacity; (30,60,90) becomes (225,195,165).
            return Color.FromArgb(255, 255 - color.R, 255 - color.G, 255 - color.B);
		}

		public static Color ReverseColor(IView view)
		{
            // Returns white when the view is not a WinForms control, since there is then no
            // background color to read.
            var vc = view as Control;
            if (vc != null)
            {
                return ReverseColor(vc.BackColor);            
            }           
            return Color.White;
		}

		public static Color ComplementaryColor(Color color)
		{
            // Reflects each channel between the smallest and largest channel: for (200,100,50) the
            // sum is 50+200=250, giving (50,150,200). Each result stays within that min-max range,
            // so no channel leaves 0-255.
            var arr = new []{color.R, color.G, color.B};
            System.Array.Sort(arr);
            var sum = arr[0] + arr[2];
            return Color.FromArgb(255, sum - color.R, sum - color.G, sum - color.B);
		}

		public static Color ComplementaryColor(IView view)
		{
            var vc = view as Control;
            if (vc != null)
            {
                return ComplementaryColor(vc.BackColor);
            }            
            return Color.White;
		}
	}
}
