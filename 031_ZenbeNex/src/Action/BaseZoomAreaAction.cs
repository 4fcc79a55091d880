/*
 * Fits a square region of world coordinates into a view by setting the view handler's viewport in
 * two passes and then redrawing. A subclass supplies the region through GetZoomArea. Run first
 * squares the region around its centre, sets that viewport and recentres it with FitToCenter. It
 * then measures how much world span the control's pixels cover, rescales the square by that ratio
 * plus a ten percent margin, and sets and recentres it again. TestRun takes the same steps and
 * also draws the final viewport and the zoom area as outlines into a given control.
 */
using System;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;

namespace ZenbeNex.Action
{
    public abstract class BaseZoomAreaAction : IActionRunner
    {
        protected readonly IView m_view;
        /// <summary>
        /// Set only when the view cannot convert to pixel coordinates. The early returns for a
        /// missing or too small zoom area leave it unchanged.
        /// </summary>
        protected string m_errorMessage;

        protected BaseZoomAreaAction(IView view, int controlWidth, int controlHeight)
        {
            m_view = view;
            ControlWidth = controlWidth;
            ControlHeight = controlHeight;
            m_errorMessage = "";
        }
        
        public bool Run()
        {
            IMinMaxBox zoomArea = GetZoomArea();
            if (CheckUtil.NotExistObject(zoomArea)) return false;
            // Returns false without touching the view or ErrorMessage when either side is under
            // 0.0001.
            if (zoomArea.RangeX < 0.0001f || zoomArea.RangeY < 0.0001f) return false;

            Vector2D center = new Vector2D(zoomArea.MinX + zoomArea.RangeX * 0.5f, zoomArea.MinY + zoomArea.RangeY * 0.5f);
            // The first viewport is a square using the larger half-side. A 200 by 100 area at the
            // origin gives centre (100, 50) and half-side 100, so X runs 0 to 200 and Y runs -50
            // to 150.
            double halfWidth = System.Math.Max(zoomArea.RangeX * 0.5f, zoomArea.RangeY * 0.5f);
            ViewPort initialViewPort = new ViewPort(center.X - halfWidth, center.X + halfWidth, center.Y - halfWidth, center.Y + halfWidth);
            int nctrlWidth = ControlWidth;
            int nctrlHeight = ControlHeight;
            var viewHandler = m_view.ViewHandler;
            viewHandler.SetViewPort(initialViewPort);
            FitToCenter(viewHandler, zoomArea, initialViewPort);
            // World span covered by the whole control. Y is pixel row 0 minus the bottom row, so
            // the span is positive when row 0 maps to the larger world Y.
            Vector2D pixelRange = new Vector2D(viewHandler.XPixelToPosition(nctrlWidth) - viewHandler.XPixelToPosition(0),
                viewHandler.YPixelToPosition(0) - viewHandler.YPixelToPosition(nctrlHeight));
            Vector2D ratioRate = new Vector2D(zoomArea.RangeX / pixelRange.X, zoomArea.RangeY / pixelRange.Y);
            // The larger of the two area-to-span ratios sets the scale. Example: a 200 by 100 area
            // on a span of 400 by 200 gives ratios 0.5 and 0.5, so the half-ranges are 50 and 25.
            // After the 1.1 margin the half-side is 55, and the square runs 45 to 155 in X and -5
            // to 105 in Y.
            double marginRate = System.Math.Max(ratioRate.X, ratioRate.Y);
            Vector2D newHalfRange = new Vector2D(zoomArea.RangeX * marginRate * 0.5f, zoomArea.RangeY * marginRate * 0.5f);
            double largestHalfRange = System.Math.Max(newHalfRange.X * 1.1f, newHalfRange.Y * 1.1f);
            ViewPort viewport = new ViewPort(center.X - largestHalfRange, center.X + largestHalfRange, center.Y - largestHalfRange, center.Y + largestHalfRange);
            viewHandler.SetViewPort(viewport);
            FitToCenter(viewHandler, zoomArea, viewport);
            m_view.ViewHandler.MaxControlSize = System.Math.Max(ControlWidth, ControlHeight);
            // The viewport has already been set by this point, so a false return leaves the view
            // changed but not re-rendered.
            if (!m_view.ViewHandler.CanConvertPixel)
            {
                m_errorMessage = "Can't convert to to pixel coordinate system";
                return false;
            }
            
            m_view.RenderAll(true);
            return true;
        }

        /// <summary>
        /// The outlines are added to the control's figure container before the pixel check, so they
        /// stay added even when this returns false.
        /// </summary>
        public bool TestRun(CadControl cadcon)
        {
            IMinMaxBox zoomArea = GetZoomArea();
            if (CheckUtil.NotExistObject(zoomArea)) return false;
            if (zoomArea.RangeX < 0.0001f || zoomArea.RangeY < 0.0001f) return false;

            Vector2D center = new Vector2D(zoomArea.MinX + zoomArea.RangeX * 0.5f, zoomArea.MinY + zoomArea.RangeY * 0.5f);
            double halfWidth = System.Math.Max(zoomArea.RangeX * 0.5f, zoomArea.RangeY * 0.5f);
            ViewPort initialViewPort = new ViewPort(center.X - halfWidth, center.X + halfWidth, center.Y - halfWidth, center.Y + halfWidth);
            int nctrlWidth = ControlWidth;
            int nctrlHeight = ControlHeight;
            var viewHandler = m_view.ViewHandler;
            viewHandler.SetViewPort(initialViewPort);
            FitToCenter(viewHandler, zoomArea, initialViewPort);
            Vector2D pixelRange = new Vector2D(viewHandler.XPixelToPosition(nctrlWidth) - viewHandler.XPixelToPosition(0),
                viewHandler.YPixelToPosition(0) - viewHandler.YPixelToPosition(nctrlHeight));
            Vector2D ratioRate = new Vector2D(zoomArea.RangeX / pixelRange.X, zoomArea.RangeY / pixelRange.Y);
            double marginRate = System.Math.Max(ratioRate.X, ratioRate.Y);
            Vector2D newHalfRange = new Vector2D(zoomArea.RangeX * marginRate * 0.5f, zoomArea.RangeY * marginRate * 0.5f);
            double largestHalfRange = System.Math.Max(newHalfRange.X * 1.1f, newHalfRange.Y * 1.1f);
            ViewPort viewport = new ViewPort(center.X - largestHalfRange, center.X + largestHalfRange, center.Y - largestHalfRange, center.Y + largestHalfRange);
            viewHandler.SetViewPort(viewport);
            FitToCenter(viewHandler, zoomArea, viewport);
            m_view.ViewHandler.MaxControlSize = System.Math.Max(ControlWidth, ControlHeight);

            var bountView = new Mathmatics.PointD[]
            { new Mathmatics.PointD(viewport.MinX, viewport.MinY), new Mathmatics.PointD(viewport.MaxX, viewport.MinY),
                new Mathmatics.PointD(viewport.MaxX, viewport.MaxY), new Mathmatics.PointD(viewport.MinX, viewport.MaxY)};
            var plineV = new PolylineFigure(bountView, true);
            plineV.StrokeColor = System.Drawing.Color.Blue;
            plineV.StrokeThickness = 5;
            cadcon.FigureContainer.AddFigure(plineV);

            var bountF = new Mathmatics.PointD[]
            {
                new Mathmatics.PointD(zoomArea.MinX, zoomArea.MinY), new Mathmatics.PointD(zoomArea.MaxX, zoomArea.MinY),
                new Mathmatics.PointD(zoomArea.MaxX, zoomArea.MaxY), new Mathmatics.PointD(zoomArea.MinX, zoomArea.MaxY)
            };
            var plineF = new PolylineFigure(bountF, true);
            plineF.StrokeColor = System.Drawing.Color.Yellow;
            plineF.StrokeThickness = 5;
            cadcon.FigureContainer.AddFigure(plineF);
            if (!m_view.ViewHandler.CanConvertPixel)
            {
                m_errorMessage = "Can't convert to to pixel coordinate system";
                return false;
            }
            m_view.RenderAll(true);
            return true;
        }

        public string ErrorMessage
        {
            get { return m_errorMessage; }
        }

        public object ResultObject
        {
            get { return null; }
        }

        /// <summary>
        /// Settable after construction. Run, TestRun and FitToCenter read them at call time, and
        /// MaxControlSize receives the larger of the two.
        /// </summary>
        public int ControlWidth { get; set; }
        public int ControlHeight { get; set; }

        /// <summary>
        /// Read once at the start of each run. Returning null makes Run and TestRun return false.
        /// </summary>
        public abstract IMinMaxBox GetZoomArea();

        /// <summary>
        /// offset is how far pixel column 0 lies right of the area's left edge, and how far the
        /// area's top lies above pixel row 0. Subtracting X and adding Y lines those edges up with
        /// the control's edges. center is half the leftover span: a span of 300 and an area width
        /// of 200 give 50, leaving 50 units on each side.
        /// </summary>
        private void FitToCenter(IViewHandler viewHandler, IMinMaxBox docArea, ViewPort viewPort)
        {
            int nctrlWidth = ControlWidth;
            int nctrlHeight = ControlHeight;

            var ctrlBox = new Vector2D(0f, 0f)
            {
                X = viewHandler.XPixelToPosition(nctrlWidth) - viewHandler.XPixelToPosition(0),
                Y = viewHandler.YPixelToPosition(0) - viewHandler.YPixelToPosition(nctrlHeight)
            };
            var offset = new Vector2D(viewHandler.XPixelToPosition(0) - docArea.MinX, docArea.MaxY - viewHandler.YPixelToPosition(0));
            var center = new Vector2D((ctrlBox.X - docArea.RangeX) * 0.5f, (ctrlBox.Y - docArea.RangeY) * 0.5f);
            viewPort.MinX -= offset.X;
            viewPort.MaxX -= offset.X;
            viewPort.MinX -= center.X;
            viewPort.MaxX -= center.X;
            viewPort.MinY += offset.Y;
            viewPort.MaxY += offset.Y;
            viewPort.MinY += center.Y;
            viewPort.MaxY += center.Y;
            viewHandler.SetViewPort(viewPort);
        }
    }
}
