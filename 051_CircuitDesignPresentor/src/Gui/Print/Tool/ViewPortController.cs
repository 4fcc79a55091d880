/*
 * Builds a ViewHandler that places the CAD document on the printable area of a page. Run centers a
 * square viewport on the PrintApp's camera extent. It then scales that viewport either to true
 * millimetre size or to fit the margins, in both cases scaled by ScalePercentage. FitToPosition
 * then aligns the document inside the margins by the chosen horizontal and vertical position.
 * DocAreaPixel instead converts the document area to pixels in the control's current view.
 */
using CircuitDesignPresentor.Gui.Print.Etc;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Drawing;
using System.Linq;

namespace CircuitDesignPresentor.Gui.Print.Tool {
    public class ViewPortController {
        private readonly PrintApp _printApp;
        private readonly CadControl _cad;
        /// <summary>
        /// Taken from RealMarginBounds once, in the constructor. Later changes to the PrintApp's
        /// margins are not seen.
        /// </summary>
        private RectangleF _marginBounds;

        public ViewPortController(PrintApp pa, CadControl cadcon) {
            _printApp = pa;
            _cad = cadcon;
            _marginBounds = pa.RealMarginBounds;
        }

        public ViewHandler Run() {
            if (null == _cad) return null;

            IMinMaxBox docArea = _printApp.CameraMinMax(_cad);
            if (CheckUtil.NotExistObject(docArea)) return null;

            // A near-zero width or height returns null, which also keeps the fit branch from
            // dividing by zero.
            if (docArea.RangeX < 0.0001f || docArea.RangeY < 0.0001f) return null;
            Vector2D center = new Vector2D(docArea.MinX + docArea.RangeX * .5, docArea.MinY + docArea.RangeY * .5);
            // The viewport is a square whose half-side is the larger half-range. For example, a
            // 200×100 area centered at (100,50) gives X from 0 to 200 and Y from -50 to 150.
            double max = Math.Max(docArea.RangeX * .5, docArea.RangeY * .5);
            ViewPort viewPort = new ViewPort(center.X - max, center.X + max, center.Y - max, center.Y + max);

            // Viewports are set on this new handler, never on the control's own handler.
            ViewHandler vh = new ViewHandler(_cad.View.ViewHandler as ViewHandler);
            vh.SetViewPort(viewPort);
            // For example, 50% gives 2, so the viewport is twice as wide and the drawing prints at
            // half size. A value of 0 would throw DivideByZeroException.
            decimal scale = (100 / _printApp.ScalePercentage);

            if (_printApp.IsRealSize) {
                #region real size
                double minX = viewPort.MinX;
                double maxX = viewPort.MaxX;
                double minY = viewPort.MinY;
                double maxY = viewPort.MaxY;

                double xrange = maxX - minX;
                double yrange = maxY - minY;

                // xpix is the number of screen pixels per world unit. Dividing by the print pixels
                // per millimetre gives the ratio. For example, xrange 200, xpix 2, 4 pixels per
                // millimetre and scale 1 give a range of 100, centered as before.
                double xpix = vh.XPositionToPixel(1) - vh.XPositionToPixel(0);
                double ratio = xpix / _printApp.PrintOneMilimeterPixels();

                double view_x_range = xrange * ratio * (double)scale;
                double view_y_range = yrange * ratio * (double)scale;

                double view_x_half_range = view_x_range * .5;
                double view_y_half_range = view_y_range * .5;

                double view_center_x = minX + (maxX - minX) * .5;
                double view_center_y = minY + (maxY - minY) * .5;

                viewPort.MinX = view_center_x - view_x_half_range;
                viewPort.MaxX = view_center_x + view_x_half_range;
                viewPort.MinY = view_center_y - view_y_half_range;
                viewPort.MaxY = view_center_y + view_y_half_range;

                vh.SetViewPort(viewPort);
                FitToPosition(vh, docArea, viewPort);
                #endregion
            } else {
                #region scale to fit
                Vector2D pixelRange = new Vector2D(0, 0);
                // World units covered by the margin width and height. For Y, the top value minus
                // the bottom value gives the span.
                pixelRange.X = vh.XPixelToPosition(_marginBounds.Width) - vh.XPixelToPosition(0);
                pixelRange.Y = vh.YPixelToPosition(0) - vh.YPixelToPosition(_marginBounds.Height);


                // Each axis gives the document range per margin range, and the larger value
                // governs. For example, a 200×100 document with a 400×100 margin span gives 0.5
                // and 1. That makes the maximum 1 and halfmax 100, for a square viewport 200 wide.
                Vector2D range = new Vector2D(docArea.RangeX / pixelRange.X, docArea.RangeY / pixelRange.Y);

                double maxRange = Math.Max(range.X, range.Y);
                double x_dist_range = docArea.RangeX * maxRange * (double)scale;
                double y_dist_range = docArea.RangeY * maxRange * (double)scale;
                Vector2D half = new Vector2D(x_dist_range * .5, y_dist_range * .5);

                double halfmax = Math.Max(half.X, half.Y);
                viewPort = new ViewPort(center.X - halfmax, center.X + halfmax, center.Y - halfmax, center.Y + halfmax);
                vh.SetViewPort(viewPort);

                FitToPosition(vh, docArea, viewPort);
                #endregion
            }

            return vh;
        }
        /// <summary>
        /// docCornerDist moves the viewport so the document's left edge and top edge meet the
        /// margin's top-left corner. fitPosition then shifts it by none, half or all of the spare
        /// margin space. For example, a 300-unit span with a 200-unit document centered gives 50.
        /// Positions that match no case leave a shift of 0.
        /// </summary>
        private void FitToPosition(IViewHandler vh, IMinMaxBox docArea, ViewPort viewPort) {
            Vector2D printPixelRange = new Vector2D(0, 0);
            printPixelRange.X = vh.XPixelToPosition(_marginBounds.Width) - vh.XPixelToPosition(0);
            printPixelRange.Y = vh.YPixelToPosition(0) - vh.YPixelToPosition(_marginBounds.Height);

            Vector2D docCornerDist = new Vector2D(0, 0);
            Vector2D fitPosition = new Vector2D(0, 0);

            docCornerDist.X = vh.XPixelToPosition(_marginBounds.X) - docArea.MinX;
            docCornerDist.Y = docArea.MaxY - vh.YPixelToPosition(_marginBounds.Y);

            if (_printApp.HorizontalPosition == FitHorizontalPosition.Left) fitPosition.X = 0;
            if (_printApp.HorizontalPosition == FitHorizontalPosition.Center) fitPosition.X = (printPixelRange.X - docArea.RangeX) * .5;
            if (_printApp.HorizontalPosition == FitHorizontalPosition.Right) fitPosition.X = printPixelRange.X - docArea.RangeX;

            if (_printApp.VerticalPosition == FitVerticalPosition.Top) fitPosition.Y = 0;
            if (_printApp.VerticalPosition == FitVerticalPosition.Center) fitPosition.Y = (printPixelRange.Y - docArea.RangeY) * .5;
            if (_printApp.VerticalPosition == FitVerticalPosition.Bottom) fitPosition.Y = printPixelRange.Y - docArea.RangeY;

            viewPort.MinX -= docCornerDist.X;
            viewPort.MaxX -= docCornerDist.X;

            viewPort.MinX -= fitPosition.X;
            viewPort.MaxX -= fitPosition.X;

            viewPort.MinY += docCornerDist.Y;
            viewPort.MaxY += docCornerDist.Y;

            viewPort.MinY += fitPosition.Y;
            viewPort.MaxY += fitPosition.Y;

            vh.SetViewPort(viewPort);
        }

        /// <summary>
        /// Uses the control's own view handler and FigureContainer.DocumentArea, not the print
        /// handler or CameraMinMax.
        /// </summary>
        public IMinMaxBox DocAreaPixel() {
            IMinMaxBox docArea = _cad.FigureContainer.DocumentArea;
            IViewHandler vh = _cad.View.ViewHandler;

            double minX = vh.XPositionToPixel(docArea.MinX);
            double maxX = vh.XPositionToPixel(docArea.MaxX);
            double maxY = vh.YPositionToPixel(docArea.MaxY);
            double minY = vh.YPositionToPixel(docArea.MinY);

            return new MinMaxBox(minX, maxX, maxY, minY);
        }
    }
}
