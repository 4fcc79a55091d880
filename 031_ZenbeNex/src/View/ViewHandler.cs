using System;
using ZenbeNex.Kernel;

namespace ZenbeNex.View
{
    /// <summary>
    /// change major value when someone change the sub value!!!(ex. ViewRangeX)
    /// </summary>
    public class ViewHandler : IViewHandler
    {
        /// <summary>
        /// The Y conversion uses one size for both axes, so the pixel area is treated as square.
        /// </summary>
        double m_controlSize;        

        const double DIMENSION = 100.0;

        /// <summary>
        /// minimum view range that can be rendered
        /// </summary>
        const double RENDERABLE_VIEW_RANGE = 0.0001;

        #region properties

        /// <summary>
        /// minX
        /// </summary>
        public double MinX
        {
            get;set;
        }
        /// <summary>
        /// maxX
        /// </summary>
        public double MaxX
        {
            get; set;
        }
        /// <summary>
        /// minY
        /// </summary>
        public double MinY
        {
            get; set;
        }
        /// <summary>
        /// maxY
        /// </summary>
        public double MaxY
        {
            get; set;
        }

        /// <summary>
        /// originX
        /// </summary>
        public double OriginX
        {
            get; set;
        }
        /// <summary>
        /// originY
        /// </summary>
        public double OriginY
        {
            get; set;
        }

        /// <summary>
        /// maxControlSize
        /// </summary>
        public double MaxControlSize
        {
            // Setting this recomputes both scales from the current ranges. In the constructor the
            // ranges are still 0 at that point, so ResetViewRanges recomputes the scales later.
            get
            {
                return m_controlSize; 
            }
            set
            {
                m_controlSize = value;
                PixelViewScaleX = m_controlSize / ViewRangeX;
                PixelViewScaleY = m_controlSize / ViewRangeY;
            }
        }

        // below:supporter properties
        /// <summary>
        /// pixel view scale x
        /// </summary>
        protected double PixelViewScaleX
        {
            get; set;
        }
        /// <summary>
        /// pixel view scale y
        /// </summary>
        protected double PixelViewScaleY
        {
            get; set;
        }
        /// <summary>
        /// view range x
        /// </summary>
        protected double ViewRangeX
        {
            get; set;
        }
        /// <summary>
        /// view range y
        /// </summary>
        protected double ViewRangeY
        {
            get; set;
        }

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="originX"></param>
        /// <param name="originY"></param>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        /// <param name="minY"></param>
        /// <param name="maxY"></param>
        /// <param name="controlSize"></param>
        public ViewHandler(double originX, double originY,
            double minX, double maxX, double minY, double maxY, double controlSize)
        {
            // Equal bounds are rejected, since they would give a zero range and an infinite scale.
            if (minX >= maxX)
            {
                throw new ArgumentException("minX must be < to maxX");
            }
            if (minY >= maxY)
            {
                throw new ArgumentException("minY must be < to maxY");
            }
            // This only checks that range times size stays finite. Overflow or NaN is rejected
            // before any state is set.
            double xPosToPixel = (maxX - minX) * controlSize;
            if (Double.IsInfinity(xPosToPixel) || Double.IsNaN(xPosToPixel))
            {
                throw new ArgumentException("Exceed view range of x coordinate");
            }
            double yPosToPixel = (maxY - minY) * controlSize;
            if (Double.IsInfinity(yPosToPixel) || Double.IsNaN(yPosToPixel))
            {
                throw new ArgumentException("Exceed view range of y coordinate");
            }
            // MaxControlSize is set before the bounds, and ResetViewRanges must run last to give
            // the correct scales.
            this.MaxControlSize = controlSize;
            this.MinX = minX;
            this.MaxX = maxX;
            this.MinY = minY;
            this.MaxY = maxY;
            this.OriginX = originX;
            this.OriginY = originY;
            ResetViewRanges();
        }
        /// <summary>
        /// dafault constructor
        /// </summary>
        /// <param name="controlSize"></param>
        public ViewHandler(double controlSize)
            : this(0.0, 0.0, -100.0, 100.0, -100.0, 100.0, controlSize) { }

        /// <summary>
        /// set view region
        /// </summary>
        /// <param name="viewPort">viewport</param>
        public void SetViewPort(ViewPort viewPort)
        {
            // The new viewport is ignored when converting through it would give infinity or NaN,
            // for example when its range is 0.
            if (XPositionToPixelConvertable(viewPort) && YPositionToPixelConvertable(viewPort))
            {
                MinX = viewPort.MinX;
                MaxX = viewPort.MaxX;
                MinY = viewPort.MinY;
                MaxY = viewPort.MaxY;
                ViewRangeX = viewPort.RangeX;
                ViewRangeY = viewPort.RangeY;
                PixelViewScaleX = this.MaxControlSize / viewPort.RangeX;
                PixelViewScaleY = this.MaxControlSize / viewPort.RangeY;
            }
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="vh">ViewHandler</param>
        public ViewHandler(ViewHandler vh)
            : this(vh.OriginX, vh.OriginY, vh.MinX, vh.MaxX, vh.MinY, vh.MaxY, vh.MaxControlSize) { }

        #region ViewHandler interface

        /// <summary>
        /// convert position to pixel
        /// </summary>
        /// <param name="xPosition"></param>
        /// <returns>pixel</returns>
        public double XPositionToPixel(double xPosition)
        {
            // MinX maps to pixel 0. For example, with a range of 200 and a size of 400, x=MinX+50
            // gives pixel 100.
            return (xPosition - MinX) * PixelViewScaleX;
        }
        /// <summary>
        /// convert position to pixel
        /// </summary>
        /// <param name="yPosition"></param>
        /// <returns>pixel</returns>
        public double YPositionToPixel(double yPosition)
        {
            // Y is flipped, so MinY maps to pixel MaxControlSize and MaxY maps to pixel 0.
            return MaxControlSize - (yPosition - MinY) * PixelViewScaleY;
        }
        /// <summary>
        /// convert pixel to position
        /// </summary>
        /// <param name="xPixel"></param>
        /// <returns>position</returns>
        public double XPixelToPosition(double xPixel)
        {
            double originX = XPositionToPixel(OriginX);
            // The result is measured from OriginX rather than MinX, so it is a delta relative to
            // the origin and not the inverse of XPositionToPixel. Panning only uses differences
            // between two results.
            return (xPixel - originX) * this.ViewRangeX / MaxControlSize;
        }
        /// <summary>
        /// convert pixel to position
        /// </summary>
        /// <param name="yPixel"></param>
        /// <returns>position</returns>
        public double YPixelToPosition(double yPixel)
        {
            double originY = YPositionToPixel(OriginY);
            // Pan uses only differences between two calls, so the constant terms cancel out.
            return (MaxControlSize - (yPixel - originY) * this.ViewRangeY) / MaxControlSize - 1.0;
        }

        /// <summary>
        /// is position convertable to pixel
        /// </summary>
        public bool CanConvertPixel
        {
            get
            {
                ViewPort viewPort = new ViewPort(MinX, MaxX, MinY, MaxY);
                if (XPositionToPixelConvertable(viewPort)
                    && YPositionToPixelConvertable(viewPort))
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// A region that only touches the view boundary still counts as visible.
        /// </summary>
        public bool IsVisibleRegion(IRectangle2D region)
        {
            double startx = region.X;
            double endx = startx + region.Width;
            double starty = region.Y;
            double endy = starty + region.Height;
            if (startx <= MaxX && endx >= MinX &&
                endy >= MinY && starty <= MaxY)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// is renderable
        /// </summary>
        public bool Renderable
        {
            get
            {
                // Views at or below 0.0001 in either range are reported as not renderable.
                if (ViewRangeX <= RENDERABLE_VIEW_RANGE ||
                    ViewRangeY <= RENDERABLE_VIEW_RANGE)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Mouse positions in pixels: a move starts with no virtual offset, so the tools that add
        /// VirtualMousePos - MouseMoveStartPos to the mouse location get the location itself.
        /// </summary>
        public System.Drawing.Point VirtualMousePos { get; set; }

        public System.Drawing.Point MouseMoveStartPos { get; set; }

        public void SetMouseMovePosition(int x, int y)
        {
            MouseMoveStartPos = VirtualMousePos = new System.Drawing.Point(x, y);
        }
        #endregion

        #region helper function
        private void ResetViewRanges()
        {
            ViewRangeX = MaxX - MinX;
            ViewRangeY = MaxY - MinY;
            PixelViewScaleX = this.MaxControlSize / ViewRangeX;
            PixelViewScaleY = this.MaxControlSize / ViewRangeY;
        }
        /// <summary>
        /// A test conversion is run through the candidate viewport, and the viewport is accepted
        /// only if the result is finite.
        /// </summary>
        private bool XPositionToPixelConvertable(ViewPort viewPort)
        {
            double maxXValue = XPixelToPosition(1);
            double testMaxX = (maxXValue - viewPort.MinX) * MaxControlSize / viewPort.RangeX;
            if (Double.IsInfinity(testMaxX) || Double.IsNaN(testMaxX))
                return false;
            return true;
        }
        private bool YPositionToPixelConvertable(ViewPort viewPort)
        {
            double minYValue = YPixelToPosition(1);
            double testMaxY = MaxControlSize - (minYValue - viewPort.MinY) * MaxControlSize / viewPort.RangeY;
            if (Double.IsInfinity(testMaxY) || Double.IsNaN(testMaxY))
                return false;
            return true;
        }
        #endregion
    }
}
