/*
 * Computes a square zoom area centred on a figure's visible box; the shorter constructor takes its
 * width and height from the view's surface size.
 */
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace ZenbeNex.Action
{
	public class ZoomToFigureAction : BaseZoomAreaAction
	{
		private readonly IFigure m_figure;

		public ZoomToFigureAction(IView view, IFigure figure)
			: base(view, view.SurfaceWidth, view.SurfaceHeight)
		{
			m_figure = figure;
		}

		public ZoomToFigureAction(IView view, IFigure figure, int width, int height)
			: base(view, width, height)
		{
			m_figure = figure;
		}

		public override IMinMaxBox GetZoomArea()
		{
			IRectangle2D visibleRect = m_figure.VisibleBox;
			// The larger side sets the square, so a 40 by 10 box centred at (5,5) gives x and y
			// both running from -15 to 25.
			var maxhalf = System.Math.Max(visibleRect.Width, visibleRect.Height)*0.5;
			double cx = visibleRect.CenterX;
			double cy = visibleRect.CenterY;

			return new MinMaxBox(cx - maxhalf, cx + maxhalf, cy - maxhalf, cy + maxhalf);
		}
	}
}
