/*
 * Draws a point as a one-pixel dot filled in the figure's stroke colour, and as a two-pixel circle
 * outline for highlight and hit-test drawing. Every constructor ends in the (x, y) one, which sets
 * the stroke colour to red and gets the fill brush from the graphics factory by name. Copy builds
 * a new dot at the same position.
 */
using GuiLabs.Undo;
using ZenbeNex.FigureEvents;
using ZenbeNex.FigureStates;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using MongoDB.Bson;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZenbeNex
{
	public class DotPointFigure: PointFigure
	{
		private readonly SolidBrush m_fillBrush;

		public DotPointFigure( double x, double y ):base(x,y)
		{
			this.StrokeColor = Color.Red;
		
			SolidBrush fillBrush = GraphicsFactory.GetSolidBrush("DotPoint");
			m_fillBrush = fillBrush;
		}

		public DotPointFigure( PointD point ): this(point.X, point.Y)
		{
		}

		/// <summary>
		/// 重构
		/// </summary>
		public DotPointFigure(Vector2D point) : this(point.X, point.Y)
		{
		}

		public DotPointFigure()
			: this( 0, 0 )
		{
		}


		public override void Draw(ViewInfo viewInfo, IViewHandler vh )
		{
			// The brush takes StrokeColor on every draw, so a colour set after construction still
			// shows.
			m_fillBrush.Color = this.StrokeColor;

			float x = (float) vh.XPositionToPixel(X);
			float y = (float) vh.YPositionToPixel(Y);

			// The 1x1 ellipse is offset by half a pixel so that it is centred on the point. For
			// example, pixel (10, 20) fills from (9.5, 19.5).
			viewInfo.RenderGraphics.FillEllipse( m_fillBrush, (float)x -0.5f, (float)y - 0.5f, 1, 1);
		}

		public override void HighlightDraw( Graphics gfx, IViewHandler vh, Pen pen, Brush brush )
		{
			int cx = (int)vh.XPositionToPixel(this.X);
			int cy = (int)vh.YPositionToPixel(this.Y);

			// Subtracting 1 centres the 2-pixel circle on the truncated pixel. For example, (10,
			// 20) gives a box from (9, 19) to (11, 21).
			int x = cx - 1;
			int y = cy - 1;

			gfx.DrawEllipse( pen, x, y, 2, 2);
		}

		public override void HitTestDraw( Graphics gfx, IViewHandler vh, Pen pen, Brush brush )
		{
			HighlightDraw( gfx, vh, pen, brush );
		}

        public override IFigure Copy()
        {
            // The copy gets its own brush from the constructor, then takes this figure's category
            // and stroke style.
            DotPointFigure clonePoint = new DotPointFigure(this.X,this.Y);
            clonePoint.Category = this.Category;

            clonePoint.SetStrokeStyle(this);

            return clonePoint;
        }
    }
}
