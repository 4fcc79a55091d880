/*
 * Zoom action that frames a list of figures: it merges their fit boxes, keeps the center, enforces
 * a minimum width and height, and scales the half-extents by an adjustment factor to give the
 * target area. The base action gets the view's surface size.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Kernel;
using ZenbeNex.View;
namespace CircuitDesignPresentor.Util
{
    public class CircuitZoomToFiguresAction : BaseZoomAreaAction
    {
        private readonly List<IFigure> _figures;
        private readonly double _adjustZoomScale;
        private readonly double _minimalZoomVal;
        public CircuitZoomToFiguresAction(IView view, List<IFigure> zoomFigures, double minimalZoomVal, double adjustZoomScale = 1)
            : base(view, view.SurfaceWidth, view.SurfaceHeight)
        {
            _figures = zoomFigures;
            _minimalZoomVal = minimalZoomVal;
            _adjustZoomScale = adjustZoomScale;
        }
        /// <summary>
        /// Gets the zoom area.
        /// </summary>
        /// <returns>IMinMaxBox.</returns>
        public override IMinMaxBox GetZoomArea()
        {
            var cntFig = _figures.Count;
            // An empty list returns null, so there is no zoom area.
            if (cntFig == 0) return null;
            var minX = _figures[0].FitBox.Left;
            var maxX = _figures[0].FitBox.Right;
            var minY = _figures[0].FitBox.Bottom;
            var maxY = _figures[0].FitBox.Top;
            for (var i = 1; i < cntFig; i++)
            {
                var fb = _figures[i].FitBox;
                if (fb.Left < minX) minX = fb.Left;
                if (fb.Right > maxX) maxX = fb.Right;
                if (fb.Bottom < minY) minY = fb.Bottom;
                if (fb.Top > maxY) maxY = fb.Top;
            }
            var w = maxX - minX;
            var h = maxY - minY;
            var x = minX + w * 0.5;
            var y = minY + h * 0.5;
            // Clamping after taking the center grows the box symmetrically. With figures spanning
            // X 0..4 and Y 0..10, a minimum of 6 and scale 1.2: center (2,5), half-extents 3.6 and
            // 6, area X -1.6..5.6, Y -1..11.
            if (w < _minimalZoomVal) w = _minimalZoomVal;
            if (h < _minimalZoomVal) h = _minimalZoomVal;
            var ww = w * 0.5 * _adjustZoomScale;
            var hh = h * 0.5 * _adjustZoomScale;
            return new MinMaxBox(x - ww, x+ww ,y- hh ,y+hh);
        }
    }
}
