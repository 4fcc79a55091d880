/*
 * Draws a Bezier spline's control grips along with lines from each grip's point to its adjacent
 * points, converting model coordinates to pixels through the view. A first point links to index +
 * 1, a last point to index - 1, and any other grip to index - 1 and index + 2. The pen colour is
 * reset to the view's reverse colour on every Draw, which replaces the colour set at construction.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
	public class SplineRectGripsDrawer : IDrawer
	{
		public SplineRectGripsDrawer(IView view, BezierSplineFigure bzrSpline, CurveSharePointChecker pntChk, IList<IGripPoint> grips)
			: this(view, bzrSpline, pntChk, grips, GraphicsStyle.SplineControlPenColor)
		{
		}

		private SplineRectGripsDrawer(IView view, BezierSplineFigure bzrSpline, CurveSharePointChecker pntChk, IList<IGripPoint> grips, Color penColor) 
		{			
			this.m_view = view;
			this.m_spline = bzrSpline;
			this.m_pointChecker = pntChk;
			this.m_grips = grips;
            
			// Width and colour are set on the pen returned for this ID; Draw overwrites the colour
			// again each time it runs.
			this.m_pen = GraphicsFactory.GetPen("SplineControlPenID");
			this.m_pen.Width = 1;
			this.m_pen.Color = penColor;
		}

		public void Draw(Graphics graphics)
		{
            // The lines are drawn in the reverse of the view colour so they stay visible against
            // the drawing surface.
            this.m_pen.Color = DrawUtil.ReverseColor(this.m_view);
			
			foreach (var grip in this.m_grips)
			{
				var index = grip.TagIndex;
				var srcPoint = this.m_spline.GetPointAt(index);
				var srcX = (float)this.m_view.ViewHandler.XPositionToPixel(srcPoint.X);
				var srcY = (float)this.m_view.ViewHandler.YPositionToPixel(srcPoint.Y);

				float x, y;
				// The first point has only a following neighbour, so a single line goes to index +
				// 1.
				if (this.m_pointChecker.IsFirstPoint(index))
				{
					var p2 = this.m_spline.GetPointAt(index + 1);
					x = (float)this.m_view.ViewHandler.XPositionToPixel(p2.X);
					y = (float)this.m_view.ViewHandler.YPositionToPixel(p2.Y);
					graphics.DrawLine(this.m_pen, srcX, srcY, x, y);
				}
				else if (this.m_pointChecker.IsLastPoint(index))
				{
					var p0 = this.m_spline.GetPointAt(index - 1);
					x = (float)this.m_view.ViewHandler.XPositionToPixel(p0.X);
					y = (float)this.m_view.ViewHandler.YPositionToPixel(p0.Y);
					graphics.DrawLine(this.m_pen, srcX, srcY, x, y);
				}
				else
				{
					// Index + 1 is skipped here because, in UpdatePoints, a through point's
					// partner at index + 1 shares its position, so the outer points are index - 1
					// and index + 2.
					var p0 = this.m_spline.GetPointAt(index - 1);
					x = (float)this.m_view.ViewHandler.XPositionToPixel(p0.X);
					y = (float)this.m_view.ViewHandler.YPositionToPixel(p0.Y);
					graphics.DrawLine(this.m_pen, srcX, srcY, x, y);

					var p2 = this.m_spline.GetPointAt(index + 2);
					x = (float)this.m_view.ViewHandler.XPositionToPixel(p2.X);
					y = (float)this.m_view.ViewHandler.YPositionToPixel(p2.Y);
					graphics.DrawLine(this.m_pen, srcX, srcY, x, y);
				}

				// The grip is drawn after its lines so it sits on top of them.
				grip.Draw(graphics, this.m_view.ViewHandler);
			}
		}

		/// <summary>
		/// Exposed so the controller's Update can detect when the figure instance has been
		/// replaced.
		/// </summary>
		public BezierSplineFigure Spline { get { return this.m_spline; } }

		private readonly IView m_view;
		private readonly IList<IGripPoint> m_grips;
		private readonly BezierSplineFigure m_spline;
		private readonly CurveSharePointChecker m_pointChecker;
		private readonly Pen m_pen;
	}
}
