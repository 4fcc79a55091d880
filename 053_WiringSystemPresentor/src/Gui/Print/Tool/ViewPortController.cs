/*
 * Builds the view mapping used to print the camera area, the part of the drawing chosen for
 * printing, inside the page's printable margin bounds. Run centres a square viewport on the camera
 * box and constructs a new ViewHandler from the CAD view's handler. It then resizes the viewport,
 * either for 1:1 real-size output or to scale the camera box against the margins, applying the
 * scale percentage in both cases. FitToPosition then shifts the viewport to the requested
 * horizontal and vertical alignment. DocAreaPixel separately reports the document area in pixels
 * of the live CAD view.
 */
using System;
using System.Drawing;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Gui.Print.Etc;

namespace WiringSystem.Presentor.Gui.Print.Tool {
    public class ViewPortController {
        private readonly PrintApp _printApp;
        private readonly CadControl _cad;
        private RectangleF _marginBounds;

        public ViewPortController(PrintApp pa, CadControl cadcon) {
            _printApp = pa;
            _cad = cadcon;

            // Margin bounds are read once here; later changes on the PrintApp are not seen by this
            // instance.
            _marginBounds = pa.RealMarginBounds;
        }

        /// <summary>
        /// 화면을 기준으로 카메라 출력 범위를 산정
        /// </summary>        
        public ViewHandler Run() {
            IMinMaxBox cameraMinMax = _printApp.CameraMinMax(_cad);

            // Returns null when there is no camera box or it spans less than 0.0001 in either
            // direction.
            if ( CheckUtil.NotExistObject(cameraMinMax) ) return null;
            if ( cameraMinMax.RangeX < 0.0001F || cameraMinMax.RangeY < 0.0001F )
                return null;

            Vector2D center = new Vector2D(cameraMinMax.MinX + cameraMinMax.RangeX * 0.5,
                                           cameraMinMax.MinY + cameraMinMax.RangeY * 0.5);
            // The viewport is square, with a half-size equal to half the larger side: a box of
            // 0..200 by 0..100 gives centre (100, 50) and a viewport of 0..200 by -50..150.
            double range = Math.Max(cameraMinMax.RangeX * 0.5, cameraMinMax.RangeY * 0.5);

            ViewPort vp = new ViewPort(
                center.X - range, center.X + range, center.Y - range, center.Y + range);

            // Only this new handler receives the viewports set below.
            ViewHandler vh = new ViewHandler(_cad.View.ViewHandler as ViewHandler);
            vh.SetViewPort(vp);

            // The factor is the inverse of the percentage, so 50 gives 2, which enlarges the
            // viewport and shrinks the drawing on the page. A percentage of 0 makes this decimal
            // division throw.
            decimal scalePercentage = 100 / _printApp.ScalePercentage;

            if ( _printApp.IsRealSize ) {
                double minX = vp.MinX;
                double maxX = vp.MaxX;
                double minY = vp.MinY;
                double maxY = vp.MaxY;

                double rangeX = maxX - minX; //실지 도면 x범위
                double rangeY = maxY - minY; //실지 도면 y범위

                double x1 = vh.XPositionToPixel(1);
                double x2 = vh.XPositionToPixel(0);

                double pixel = x1 - x2; //실지 도면 0 ~ 1 pixel 값

                // pixel is the pixel width of one drawing unit under the square viewport; dividing
                // it by the printer's pixels per millimetre gives the factor applied to both
                // ranges. A 200-unit range at 4 pixels per unit, with PrintOneMilimeterPixels of
                // 2, gives a factor of 2 and a new X range of 400 at 100 %.
                double expectedPixdelCnt = pixel/_printApp.PrintOneMilimeterPixels();

                double expectedRangeX = rangeX * expectedPixdelCnt * (double) scalePercentage;
                double expectedRangeY = rangeY * expectedPixdelCnt * (double) scalePercentage;

                double halfRangeX = expectedRangeX*0.5;
                double halfRangeY = expectedRangeY*0.5;

                double centerX = minX + (maxX - minX)*0.5;
                double centerY = minY + (maxY - minY)*0.5;

                vp.MinX = centerX - halfRangeX;
                vp.MaxX = centerX + halfRangeX;
                vp.MinY = centerY - halfRangeY;
                vp.MaxY = centerY + halfRangeY;

                vh.SetViewPort(vp);
                FitToPosition(vh, cameraMinMax, vp);
            }
            else {
                // offset is the margin bounds' width and height expressed in drawing units under
                // the square viewport.
                Vector2D offset = new Vector2D(0, 0) {
                    X = (vh.XPixelToPosition(_marginBounds.Width)) - (vh.XPixelToPosition(0)),
                    Y = (vh.YPixelToPosition(0)) - (vh.YPixelToPosition(_marginBounds.Height))
                };

                //offset값을 기준으로 배율만큼 줄이는 경우
                Vector2D vv = new Vector2D(cameraMinMax.RangeX/offset.X, cameraMinMax.RangeY/offset.Y);
                // The larger of the two camera-to-margin ratios is used on both axes: a 200 × 100
                // camera box with a 400 × 400 margin gives ratios 0.5 and 0.25, so 0.5 is used,
                // the ranges become 100 × 50 at 100 %, and the viewport is centre ± 50.
                double max = Math.Max(vv.X, vv.Y);
                double rangeX = cameraMinMax.RangeX*max*(double) scalePercentage;
                double rangeY = cameraMinMax.RangeY*max*(double) scalePercentage;

                Vector2D cvRange = new Vector2D(rangeX*0.5, rangeY*0.5);
                double cvMax = Math.Max(cvRange.X, cvRange.Y);
                vp = new ViewPort(center.X - cvMax, center.X + cvMax, center.Y - cvMax, center.Y + cvMax);
                vh.SetViewPort(vp);

                FitToPosition(vh, cameraMinMax, vp);
            }
            return vh;
        }
        private void FitToPosition(IViewHandler vh, IMinMaxBox docArea, ViewPort viewPort) {
            // Margin size in drawing units under the viewport the caller has just set.
            Vector2D marginOffset = new Vector2D(0, 0) {
                X = (vh.XPixelToPosition(_marginBounds.Width)) - (vh.XPixelToPosition(0)),
                Y = (vh.YPixelToPosition(0)) - (vh.YPixelToPosition(_marginBounds.Height))
            };

            Vector2D cameraToMarginBoundsMinOffset = new Vector2D(0, 0);
            Vector2D valigningOffset = new Vector2D(0, 0);

            // These are the distances from the camera box's left and top edges to the margins'
            // left and top edges, in drawing units; applying them lines those edges up.
            cameraToMarginBoundsMinOffset.X = vh.XPixelToPosition(_marginBounds.X) - docArea.MinX;
            cameraToMarginBoundsMinOffset.Y = docArea.MaxY - vh.YPixelToPosition(_marginBounds.Y);
            
            // Left and Top add no extra shift, Center adds half the unused margin space, and Right
            // and Bottom add all of it: a margin 300 units wide holding a 200-wide box gives 0, 50
            // or 100. Any other value leaves 0.
            if ( _printApp.HorizontalPosition == FitHorizontalPosition.Left )
                valigningOffset.X = 0;
            if ( _printApp.HorizontalPosition == FitHorizontalPosition.Center )
                valigningOffset.X = (marginOffset.X - docArea.RangeX)*0.5;
            if ( _printApp.HorizontalPosition == FitHorizontalPosition.Right )
                valigningOffset.X = marginOffset.X - docArea.RangeX;

            if ( _printApp.VerticalPosition == FitVerticalPosition.Top )
                valigningOffset.Y = 0;
            if ( _printApp.VerticalPosition == FitVerticalPosition.Center )
                valigningOffset.Y = (marginOffset.Y - docArea.RangeY)*0.5;
            if ( _printApp.VerticalPosition == FitVerticalPosition.Bottom )
                valigningOffset.Y = marginOffset.Y - docArea.RangeY;

            // X offsets are subtracted from the viewport and Y offsets added, because the Y
            // offsets were measured from the top downward. The shifted viewport is applied at the
            // end.
            viewPort.MinX -= cameraToMarginBoundsMinOffset.X;
            viewPort.MaxX -= cameraToMarginBoundsMinOffset.X;

            viewPort.MinX -= valigningOffset.X;
            viewPort.MaxX -= valigningOffset.X;

            viewPort.MinY += cameraToMarginBoundsMinOffset.Y;
            viewPort.MaxY += cameraToMarginBoundsMinOffset.Y;

            viewPort.MinY += valigningOffset.Y;
            viewPort.MaxY += valigningOffset.Y;
            vh.SetViewPort(viewPort);
        }

        public IMinMaxBox DocAreaPixel() {
            IMinMaxBox docArea = _cad.FigureContainer.DocumentArea;
            IViewHandler vh = _cad.View.ViewHandler;
            double minX = vh.XPositionToPixel(docArea.MinX);
            double maxX = vh.XPositionToPixel(docArea.MaxX);
            // Uses the live view's handler, not one from Run. Drawing MaxY is paired with the
            // smaller pixel value and MinY with the larger.
            double minY = vh.YPositionToPixel(docArea.MaxY);
            double maxY = vh.YPositionToPixel(docArea.MinY);
            return new MinMaxBox(minX, maxX, minY, maxY);
        }
    }
}
