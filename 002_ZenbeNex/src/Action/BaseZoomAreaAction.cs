/*
 * Zooms a view so that a box chosen by a subclass fills the drawing surface with a margin. Run
 * gets the box from GetZoomArea and sets a square viewport around its center. FitToCenter then
 * shifts that square so the box sits in the middle of the control. Run measures how much world
 * space the control spans, rescales the square with a 10% margin, centers it again and renders.
 * TestRun repeats these steps and also adds outlines of the final viewport and the box.
 * ControlWidth and ControlHeight give the pixel size used by every conversion.
 */
using System;
using Lemonade.Core;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Mathmatics = Lemonade.Mathmatics;
using Lemonade;

namespace ZenbeNex.Action
{
    /// <summary>
    /// Compute the range to be ZoomAreaAction.
    /// </summary>
    public abstract class BaseZoomAreaAction : IActionRunner
    {
        #region Private Data members

        // 업무 로직을 수행하는 뷰어
        protected readonly View.IView m_view;
        // 에러 메시지
        protected string m_errorMessage;

        #endregion

        #region Constructor Ds And Finalizer

        /// <summary>
        /// Initializes a new instance of the BaseZoomAreaAction class
        /// </summary>
        /// <param name="view">Figure container</param>
        /// <param name="controlWidth">Draw object's width</param>
        /// <param name="controlHeight">Draw object's height</param>
        protected BaseZoomAreaAction(View.IView view, int controlWidth, int controlHeight)
        {
            m_view = view;
            ControlWidth = controlWidth;
            ControlHeight = controlHeight;
            m_errorMessage = "";
        }

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Supplies the world-space box to zoom to. If CheckUtil reports no object, or the box is
        /// narrower than 0.0001 in either direction, Run and TestRun return false before the
        /// viewport is touched.
        /// </summary>
        public abstract IMinMaxBox GetZoomArea();

        #endregion

        #region IActionRunner Members

        public bool Run()
        {
            IMinMaxBox zoomArea = GetZoomArea();
            if (CheckUtil.NotExistObject(zoomArea))
                return false;

            if (zoomArea.RangeX < 0.0001f || zoomArea.RangeY < 0.0001f)
                return false;

            Mathmatics.Vector2D center = new Mathmatics.Vector2D(zoomArea.MinX + zoomArea.RangeX * 0.5, zoomArea.MinY + zoomArea.RangeY * 0.5);
            // Half of the longer side, so the first viewport is a square that holds the whole box.
            // For example, a 100 by 40 box centered at (50, 20) gives x from 0 to 100 and y from
            // -30 to 70.
            double fixValue = Math.Max(zoomArea.RangeX * 0.5, zoomArea.RangeY * 0.5);

            ViewPort vp = new ViewPort(center.X - fixValue, center.X + fixValue, center.Y - fixValue, center.Y + fixValue);

            int width = ControlWidth;
            int height = ControlHeight;

            IViewHandler vh = m_view.ViewHandler;
            // The handler must hold this viewport before FitToCenter runs, because FitToCenter
            // reads the handler's current pixel-to-world mapping.
            vh.SetViewPort(vp);
            FitToCenter(vh, zoomArea, vp);

            // World width and height that the control covers under the current viewport. The Y
            // terms are ordered so the height comes out positive when pixel row 0 maps to the
            // larger world Y.
            Mathmatics.Vector2D controlRange = new Mathmatics.Vector2D(vh.XPixelToPosition(width) - vh.XPixelToPosition(0), vh.YPixelToPosition(0) - vh.YPixelToPosition(height));
            Mathmatics.Vector2D normalizeRange = new Mathmatics.Vector2D(zoomArea.RangeX / (controlRange.X), zoomArea.RangeY / (controlRange.Y));

            double compareValue = Math.Max(normalizeRange.X, normalizeRange.Y);

            Mathmatics.Vector2D extension = new Mathmatics.Vector2D(zoomArea.RangeX * compareValue * 0.5, zoomArea.RangeY * compareValue * 0.5);

            double marginScale = 1.1f;

            // Worked example: the control covers 100 by 50 world units and the box is 100 by 40.
            // The ratios are 1 and 0.8, so compareValue is 1 and extension is (50, 20). With the
            // 1.1 margin these become 55 and 22, so the new square's half-width is 55.
            double extensionValue = Math.Max(extension.X * marginScale, extension.Y * marginScale);

            vp = new ViewPort(center.X - extensionValue, center.X + extensionValue, center.Y - extensionValue, center.Y + extensionValue);

            // The rescaled square is installed and centered again, because the earlier shift
            // applied only to the first square.
            vh.SetViewPort(vp);
            FitToCenter(vh, zoomArea, vp);

            m_view.ViewHandler.MaxControlSize = (double)Math.Max(ControlWidth, ControlHeight);

            // This check comes after both viewport changes. On failure the handler keeps the new
            // viewport, but nothing is rendered.
            if (m_view.ViewHandler.CanConvertPixel == false)
            {
                m_errorMessage = "Can't convert to to pixel coordinate system";
                return false;
            }

            m_view.RenderAll(true);

            return true;
        }

        /// <summary>
        /// Runs the same zoom on the view as Run. It then adds to the given control's figure
        /// container a blue closed outline of the final viewport and a yellow closed outline of the
        /// zoom box. Both are added before the pixel check, so they stay even when false is
        /// returned.
        /// </summary>
        public bool TestRun(CadControl cadcon)
        {
            IMinMaxBox zoomArea = GetZoomArea();
            if (CheckUtil.NotExistObject(zoomArea))
                return false;

            if (zoomArea.RangeX < 0.0001f || zoomArea.RangeY < 0.0001f)
                return false;

            Mathmatics.Vector2D center = new Mathmatics.Vector2D(zoomArea.MinX + zoomArea.RangeX * 0.5, zoomArea.MinY + zoomArea.RangeY * 0.5);
            double fixValue = Math.Max(zoomArea.RangeX * 0.5, zoomArea.RangeY * 0.5);

            ViewPort vp = new ViewPort(center.X - fixValue, center.X + fixValue, center.Y - fixValue, center.Y + fixValue);

            int width = ControlWidth;
            int height = ControlHeight;

            IViewHandler vh = m_view.ViewHandler;
            vh.SetViewPort(vp);
            FitToCenter(vh, zoomArea, vp);

            Mathmatics.Vector2D controlRange = new Mathmatics.Vector2D(vh.XPixelToPosition(width) - vh.XPixelToPosition(0), vh.YPixelToPosition(0) - vh.YPixelToPosition(height));
            Mathmatics.Vector2D normalizeRange = new Mathmatics.Vector2D(zoomArea.RangeX / (controlRange.X), zoomArea.RangeY / (controlRange.Y));

            double compareValue = Math.Max(normalizeRange.X, normalizeRange.Y);

            Mathmatics.Vector2D extension = new Mathmatics.Vector2D(zoomArea.RangeX * compareValue * 0.5, zoomArea.RangeY * compareValue * 0.5);

            double marginScale = 1.1f;

            double extensionValue = Math.Max(extension.X * marginScale, extension.Y * marginScale);

            vp = new ViewPort(center.X - extensionValue, center.X + extensionValue, center.Y - extensionValue, center.Y + extensionValue);

            vh.SetViewPort(vp);
            FitToCenter(vh, zoomArea, vp);

            m_view.ViewHandler.MaxControlSize = (double)Math.Max(ControlWidth, ControlHeight);

            Mathmatics.PointD[] pts;
            PolylineFigure pl;
            pts = new Mathmatics.PointD[]
                    {
                        new Mathmatics.PointD(vp.MinX, vp.MinY),
                        new Mathmatics.PointD(vp.MaxX, vp.MinY),
                        new Mathmatics.PointD(vp.MaxX, vp.MaxY),
                        new Mathmatics.PointD(vp.MinX, vp.MaxY),                        
                    };

            pl = new PolylineFigure(pts, true) { StrokeColor = System.Drawing.Color.Blue, StrokeThickness = 5 };
            cadcon.FigureContainer.AddFigure(pl);

            Mathmatics.PointD[] pts1;
            PolylineFigure pl1;
            pts1 = new Mathmatics.PointD[]
                    {
                        new Mathmatics.PointD(zoomArea.MinX, zoomArea.MinY),
                        new Mathmatics.PointD(zoomArea.MaxX, zoomArea.MinY),
                        new Mathmatics.PointD(zoomArea.MaxX, zoomArea.MaxY),
                        new Mathmatics.PointD(zoomArea.MinX, zoomArea.MaxY),                        
                    };

            pl1 = new PolylineFigure(pts1, true) { StrokeColor = System.Drawing.Color.Yellow, StrokeThickness = 5 };
            cadcon.FigureContainer.AddFigure(pl1);

            if (m_view.ViewHandler.CanConvertPixel == false)
            {
                m_errorMessage = "Can't convert to to pixel coordinate system";
                return false;
            }

            m_view.RenderAll(true);

            return true;
        }

        /// <summary>
        /// Empty unless a run failed on pixel conversion. A later successful run does not reset it.
        /// </summary>
        public string ErrorMessage
        {
            get { return m_errorMessage; }
        }

        public object ResultObject
        {
            get { return null; }
        }

        #endregion

        #region Protected Attributes

        public int ControlWidth { get; set; }

        public int ControlHeight { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shifts the viewport so the box is centered in the control. topLeft is the gap from the
        /// control's top-left world corner to the box's (MinX, MaxY), and middle is half the spare
        /// room on each axis. Example: the control's left edge is at x 0, the box MinX is 10, the
        /// control range is 100 and the box range is 60. topLeft.X is then -10 and middle.X is 20,
        /// so the viewport moves 10 to the left. The box then lands 20 units in from each side.
        /// </summary>
        private void FitToCenter(IViewHandler viewHandler, IMinMaxBox docArea, ViewPort viewPort)
        {
            int width = ControlWidth;
            int height = ControlHeight;

            Mathmatics.Vector2D contrlRange = new Mathmatics.Vector2D(0.0, 0.0);
            contrlRange.X = viewHandler.XPixelToPosition(width) - viewHandler.XPixelToPosition(0);
            contrlRange.Y = viewHandler.YPixelToPosition(0) - viewHandler.YPixelToPosition(height);

            Mathmatics.Vector2D topLeft = new Mathmatics.Vector2D(viewHandler.XPixelToPosition(0) - docArea.MinX, docArea.MaxY - viewHandler.YPixelToPosition(0));
            Mathmatics.Vector2D middle = new Mathmatics.Vector2D((contrlRange.X - docArea.RangeX) * 0.5, (contrlRange.Y - docArea.RangeY) * 0.5);

            viewPort.MinX -= topLeft.X;
            viewPort.MaxX -= topLeft.X;

            viewPort.MinX -= middle.X;
            viewPort.MaxX -= middle.X;

            viewPort.MinY += topLeft.Y;
            viewPort.MaxY += topLeft.Y;

            viewPort.MinY += middle.Y;
            viewPort.MaxY += middle.Y;

            viewHandler.SetViewPort(viewPort);
        }

        #endregion
    }
}
