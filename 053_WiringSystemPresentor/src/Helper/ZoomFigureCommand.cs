/*
 * Zooms a view onto one figure. The base action gets the view's surface size, and GetZoomArea
 * refreshes the figure's bounds, then returns a box centred on the figure and scaled by the given
 * factor.
 */
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace WiringSystem.Presentor.Helper
{
    public class ZoomFigureCommand : BaseZoomAreaAction
    {
        private readonly IFigure m_figure;
        private double m_zoomScale;

        public ZoomFigureCommand(IView view, IFigure figure, double zoomScale) : base(view, view.SurfaceWidth, view.SurfaceHeight)
        {
            m_figure = figure;
            m_zoomScale = zoomScale;
        }

        public override IMinMaxBox GetZoomArea()
        {
            m_figure.SetBoundBoxes();

            double right = m_figure.FitBox.Right;
            double top = m_figure.FitBox.Top;
            double left = m_figure.FitBox.Left;
            double bottom = m_figure.FitBox.Bottom;

            double width = right - left;
            double height = top - bottom;
            double centerX = (right + left) / 2.0;
            double centerY = (top + bottom) / 2.0;
            // Each half-extent is the full size times half the scale. For example, a 10-by-4 box
            // centred at (5,2) with scale 2 gives x -5 to 15 and y -2 to 6.
            double halfWidth = width*(m_zoomScale/2.0);
            double halfheight = height*(m_zoomScale/2.0);

            return new MinMaxBox(centerX - halfWidth, centerX + halfWidth, centerY - halfheight, centerY + halfheight);
        }
    }
}
