/*
 * Works out the view area that frames a list of figures. The area is the union of their fit boxes,
 * widened in each direction to at least the minimal size and then scaled about its centre. For
 * example, boxes spanning x 0 to 10 and y 0 to 4 with a minimal size of 6 and a scale of 1.2 give
 * width 10 and height 6, half sizes 6 and 3.6, and an area from x -1 to 11 and y -1.6 to 5.6.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Action;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Util
{
    public class CircuitZoomToFiguresAction : BaseZoomAreaAction
    {
        private readonly List<IFigure> _figures;
        private readonly double _adjustZoomScale;
        private readonly double _minimalZoomVal;

        /// <summary>
        /// The base action is given the view's current surface width and height.
        /// </summary>
        public CircuitZoomToFiguresAction(IView view, List<IFigure> zoomFigures, double minimalZoomVal,double adjustZoomScale = 1) : base(view, view.SurfaceWidth, view.SurfaceHeight)
        {
            _figures = zoomFigures;
            _minimalZoomVal = minimalZoomVal;
            _adjustZoomScale = adjustZoomScale;
        }

        public override IMinMaxBox GetZoomArea()
        {
            int size = _figures.Count;
            // An empty figure list yields no zoom area.
            if (size == 0) return null;
            double left = _figures[0].FitBox.Left, right = _figures[0].FitBox.Right;
            double bottom =_figures[0].FitBox.Bottom,top = _figures[0].FitBox.Top;
            // The union box starts from the first figure's fit box and grows to take in each of
            // the others.
            for (int i = 1; i < size; i++)
            {
                IRectangle2D fitBox = _figures[i].FitBox;
                if (fitBox.Left < left) left = fitBox.Left;
                if (fitBox.Right > right) right = fitBox.Right;
                if (fitBox.Bottom < bottom) bottom = fitBox.Bottom;
                if (fitBox.Top > top) top = fitBox.Top;
            }
            double width = right - left;
            double height = top - bottom;
            // The centre is taken before the minimum is applied, so a widened box stays centred on
            // the figures.
            double centerX = left + width * 0.5;
            double centerY = bottom + height * 0.5;
            if (width < _minimalZoomVal) width = _minimalZoomVal;
            if (height < _minimalZoomVal) height = _minimalZoomVal;
            // The scale multiplies the half sizes, so values above 1 leave a margin and values
            // below 1 crop.
            double halfW = width*0.5* _adjustZoomScale;
            double halfH = height*0.5* _adjustZoomScale;
            return new MinMaxBox(centerX - halfW, centerX + halfW, centerY - halfH, centerY + halfH);
        }
    }
}
