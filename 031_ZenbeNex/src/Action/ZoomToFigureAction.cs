/*
 * Zooms the view to a square around a figure's visible box, with the side taken from the box's
 * larger dimension. One constructor uses the view's surface size and the other takes an explicit
 * control size.
 */
using System;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Action
{
    public class ZoomToFigureAction : BaseZoomAreaAction
    {
        private readonly IFigure m_figure;
        
        public ZoomToFigureAction(IView view, IFigure figure) : base(view, view.SurfaceWidth, view.SurfaceHeight)
        {
            m_figure = figure;
        }

        public ZoomToFigureAction(IView view, IFigure figure, int width, int height) : base(view, width, height)
        {
            m_figure = figure;
        }

        public override IMinMaxBox GetZoomArea()
        {
            IRectangle2D visibleBox = m_figure.VisibleBox;
            // A 30 by 12 box centred at (5, 5) gives range 15, so both axes run from -10 to 20.
            double range = System.Math.Max(visibleBox.Width, visibleBox.Height) * 0.5f;
            var center = new Vector2D(visibleBox.CenterX,
                visibleBox.CenterY);

            return new MinMaxBox(
                center.X - range, 
                center.X + range,
                center.Y - range, 
                center.Y + range);
        }
    }
}
