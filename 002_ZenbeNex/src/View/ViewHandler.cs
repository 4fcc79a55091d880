/*
 * Converts between world coordinates and pixel space, where each axis of the visible window spans
 * MaxControlSize pixels. The window is MinX..MaxX by MinY..MaxY, and the pixels per unit are
 * MaxControlSize divided by the window width or height. Y is flipped, so larger world Y values
 * give smaller pixel Y. The constructor validates the bounds and derives the ranges and scales.
 * SetViewPort changes the window only when both axis conversions stay finite.
 */
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.View
{
    public class ViewHandler : IViewHandler
    {
        /// <summary>
        /// The size-only constructor uses a window from -100 to 100 on both axes, with the origin
        /// at (0, 0).
        /// </summary>
        private const double DIMENSION = 100.0;
        /// <summary>
        /// When either visible range is at or below this width, Renderable becomes false.
        /// </summary>
        private const double RENDERABLE_VIEW_RANGE = 0.0001;
        private double m_controlSize;

        public ViewHandler(double originX, double originY, double minX, double maxX, double minY, double maxY,
            double controlSize)
        {
            // Strict ordering keeps both ranges positive, so the scales are finite and positive.
            if (minX >= maxX)
            {
                throw new System.ArgumentException("minX must be < to maxX");
            }
            if (minY >= maxY)
            {
                throw new System.ArgumentException("minY must be < to maxY");
            }

            // Overflow is caught here; for example, minX -1e308 and maxX 1e308 give an infinite
            // range, so the product is infinite and the constructor throws.
            var cx = (maxX - minX)*controlSize; 
            if (double.IsInfinity(cx) || double.IsNaN(cx))
            {
                throw new System.ArgumentException("Exceed view range of x coordinate");                
            }

            var cy = (maxY - minY)*controlSize;
            if (double.IsInfinity(cy) || double.IsNaN(cy))
            {
                throw new System.ArgumentException("Exceed view range of y coordinate");
            }

            // The MaxControlSize setter divides by ViewRangeX/Y, which are still 0 at this point.
            // ResetViewRanges must run afterwards to replace those results.
            MaxControlSize = controlSize;
            MinX = minX;
            MaxX = maxX;
            MinY = minY;
            MaxY = maxY;
            OriginX = originX;
            OriginY = originY;
            ResetViewRanges();
        }

        public ViewHandler(double controlSize)
            : this(0.0, 0.0, -DIMENSION, DIMENSION, -DIMENSION, DIMENSION, controlSize)
        {
        }

        #region Pan & Zoom

        /// <summary>
        /// Scale operation of view
        /// </summary>
        /// <param name="viewPort"></param>
        public void SetViewPort(ViewPort viewPort)
        {
            // When either check fails, the viewport is ignored without any error and the current
            // view stays.
            if (XPositionToPixelConvertable(viewPort) && YPositionToPixelConvertable(viewPort))
            {
                MinX = viewPort.MinX;
                MaxX = viewPort.MaxX;
                MinY = viewPort.MinY;
                MaxY = viewPort.MaxY;

                // Reset view range!
                ViewRangeX = viewPort.RangeX;
                ViewRangeY = viewPort.RangeY;
                // A full range spans MaxControlSize pixels; for example, a control size of 500 and
                // a range of 50 give 10 pixels per unit.
                PixelViewScaleX = MaxControlSize/viewPort.RangeX;
                PixelViewScaleY = MaxControlSize/viewPort.RangeY;
            }
        }

        #endregion Pan & Zoom

        /// <summary>
        /// The copy takes its public values and recomputes the ranges and scales from its min and
        /// max.
        /// </summary>
        public ViewHandler(ViewHandler vh)
            : this(vh.OriginX, vh.OriginY, vh.MinX, vh.MaxX, vh.MinY, vh.MaxY, vh.MaxControlSize)
        {
        }

        /// <summary>
        /// World Coordinate System To Pixel Space X Converter
        /// </summary>
        /// <param name="xPosition">World Coordinate System X Value</param>
        /// <returns></returns>
        public double XPositionToPixel(double xPosition)
        {
            // For example, with MinX -100 and scale 2.5 (500 pixels over a range of 200), x = 0
            // maps to pixel 250.
            return (xPosition - MinX)*PixelViewScaleX;
        }

        /// <summary>
        /// World Coordinate System To Pixel Space Y Converter
        /// </summary>
        /// <param name="yPosition"></param>
        /// <returns></returns>
        public double YPositionToPixel(double yPosition)
        {
            // MinY maps to pixel MaxControlSize and MaxY to 0; for example, y = 0 with MinY -100
            // and scale 2.5 gives 500 - 250 = 250.
            return (MaxControlSize - (yPosition - MinY)*PixelViewScaleY);
        }

        /// <summary>
        /// Convert From Pixel Space X To World Coordinate System X
        /// </summary>
        /// <param name="xPixel"></param>
        /// <returns></returns>
        public double XPixelToPosition(double xPixel)
        {
            // The result is measured from OriginX: the pixel offset from the origin's pixel times
            // units per pixel. With origin 0, pixel 500 gives (500 - 250) * 200 / 500 = 100.
            var xPlaneOriginInPixel = XPositionToPixel(OriginX);
            return ((xPixel - xPlaneOriginInPixel)*ViewRangeX/MaxControlSize);
        }

        /// <summary>
        /// Convert From Pixel Space Y To World Coordinate System Y
        /// </summary>
        /// <param name="yPixel"></param>
        /// <returns></returns>
        public double YPixelToPosition(double yPixel)
        {
            var yPlaneOriginInPixel = YPositionToPixel(OriginY);
            // This works out to minus the pixel offset times units per pixel; with size 500, range
            // 200 and origin pixel 250, yPixel 0 gives (500 + 50000) / 500 - 1 = 100.
            return ((MaxControlSize - (yPixel - yPlaneOriginInPixel)*ViewRangeY)/MaxControlSize - 1);
        }

        public bool CanConvertPixel
        {
            get
            {
                // The current window is run through the same checks as SetViewPort.
                var viewport = new ViewPort(MinX, MaxX, MinY, MaxY);
                if (XPositionToPixelConvertable(viewport) && YPositionToPixelConvertable(viewport))
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsVisibleRegion(IRectangle2D region)
        {
            var minX = region.X;
            var maxX = minX + region.Width;
            var minY = region.Y;
            var maxY = minY + region.Height;

            // Regions that only touch the window edge count as visible; for example, X 100 with
            // width 5 against MaxX 100.
            if ((minX > MaxX) || (maxX < MinX) || (maxY < MinY) || (minY > MaxY)) return false;
            return true;
        }

        public bool Renderable
        {
            get
            {
                if ((ViewRangeX <= RENDERABLE_VIEW_RANGE) || (ViewRangeY <= RENDERABLE_VIEW_RANGE))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Called when the MaxControlSize or MinX/MaxX or Min Y/ Max Y changed.
        /// </summary>
        private void ResetViewRanges()
        {
            // The ranges must be set before the scales, which divide by them.
            ViewRangeX = MaxX - MinX;
            ViewRangeY = MaxY - MinY;
            PixelViewScaleX = MaxControlSize/ViewRangeX;
            PixelViewScaleY = MaxControlSize/ViewRangeY;
        }

        /// <summary>
        /// Judge whether the specific ViewPort x coordinates converter valid
        /// </summary>
        /// <param name="viewPort"></param>
        /// <returns></returns>
        private bool XPositionToPixelConvertable(ViewPort viewPort)
        {
            // Maps the world position of pixel 1 into the candidate viewport; a zero RangeX yields
            // infinity or NaN, so the result is false.
            var xPixelOne = XPixelToPosition(1);
            var q = (xPixelOne - viewPort.MinX)*MaxControlSize/viewPort.RangeX;
            if (double.IsInfinity(q) || double.IsNaN(q)) return false;
            return true;
        }

        /// <summary>
        /// Judge whether the specific ViewPort y coordinates converter valid
        /// </summary>
        /// <param name="viewPort"></param>
        /// <returns></returns>
        private bool YPositionToPixelConvertable(ViewPort viewPort)
        {
            // This is the Y counterpart of the X check and flips the axis in the same way; a zero
            // RangeY gives false.
            var yPixelOne = YPixelToPosition(1);
            var q = (MaxControlSize - (yPixelOne - viewPort.MinY)*MaxControlSize/viewPort.RangeY);
            if (double.IsInfinity(q) || double.IsNaN(q)) return false;
            return true;
        }

        /// <summary>
        /// Real model coordinate of the visible model window space in x-axis
        /// </summary>
        public double MinX { get; set; }

        /// <summary>
        /// Assigning the window bounds through these properties does not update the ranges or
        /// scales; only the constructor and SetViewPort recompute them.
        /// </summary>
        public double MaxX { get; set; }

        public double MinY { get; set; }

        public double MaxY { get; set; }

        /// <summary>
        /// Only the pixel-to-position conversions use the origin; position-to-pixel ignores it.
        /// </summary>
        public double OriginX { get; set; }

        public double OriginY { get; set; }

        public double MaxControlSize
        {
            get { return m_controlSize; }
            set
            {
                // Only the scales are recomputed here, from the existing ranges.
                m_controlSize = value;
                PixelViewScaleX = m_controlSize/ViewRangeX;
                PixelViewScaleY = m_controlSize/ViewRangeY;
            }
        }

        /// <summary>
        /// Pixels per world unit on each axis.
        /// </summary>
        protected double PixelViewScaleX { get; set; }
        protected double PixelViewScaleY { get; set; }

        /// <summary>
        /// Width and height of the visible window in world units, which set the Renderable
        /// threshold.
        /// </summary>
        protected double ViewRangeX { get; set; }
        protected double ViewRangeY { get; set; }
    }
}
