/*
 * Draws a dot grid on a view: one-pixel dots at a zoom-adjusted spacing, three-pixel dots on every
 * fifth step, and an optional origin marker at 0,0. Draw gets each axis step from GetViewGrid,
 * which doubles the base step until it spans more than ten pixels, reports that step to the app,
 * and hands it to the dot painters. Each painter snaps the top-left view position to the grid and
 * walks across the surface in pixel increments. Init, called by both constructors, fetches the
 * shared brush and pen, and PenColor keeps the brush color in step with the stored color.
 */
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using Newtonsoft.Json;
using MsgPack.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace CircuitDesignPresentor.ExtendLayer
{   
    /// <summary>
    /// Opt-in means only the members marked JsonProperty are written, so the derived ViewGrid
    /// values and the app reference stay out of JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CircuitGridLayer : Layer
    {
        private CircuitDesignPackage.Document.IApp _app;
        private double _stepX;
        private double _stepY;
        /// <summary>
        /// Stays WhiteSmoke until PenColor or SerializableDotColor sets it.
        /// </summary>
        private Color _color = Color.WhiteSmoke;
        private OriginPointFigure _originMarker;

        /// <summary>
        /// Shared by both dot painters; Draw resets its color from _color before each paint.
        /// </summary>
        private SolidBrush _brush;
        /// <summary>
        /// Minimum on-screen spacing in pixels; a step at or below this is doubled by GetViewGrid.
        /// </summary>
        private const int ValidPixelBound = 10;
        /// <summary>
        /// Lets GetViewGrid measure a step on either axis with the same loop.
        /// </summary>
        private delegate double Diff(double step);
        
        public CircuitGridLayer(CircuitDesignPackage.Document.IApp app, IView view, double stepX, double stepY) : base(view)
        {
            _app = app;
            _stepX = stepX;
            _stepY = stepY;
            Init();

            Name = "CircuitGridLayer";

            // Only this constructor turns the marker on; the parameterless one leaves it false
            // until a setter runs.
            CanDrawOriginMarker = true;
        }
        
        /// <summary>
        /// Passes no view and sets no steps, so both steps stay 0 until GridStepX and GridStepY are
        /// assigned.
        /// </summary>
        public CircuitGridLayer() : base(null)
        {
            Name = "CircuitGridLayer";
            Init();
        }

        /// <summary>
        /// The MessagePack numbers 5 to 8 are the member keys in packed data, so renumbering them
        /// breaks reading existing data.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(5)]
        public double GridStepX {
            get { return _stepX; }
            set { _stepX = value; }
        }

        [JsonProperty]
        [MessagePackMember(6)]
        public double GridStepY {
            get { return _stepY; }
            set { _stepY = value; }
        }

        [JsonProperty]
        [MessagePackMember(7)]
        [XmlIgnore]
        public Color PenColor {
            get { return _color; }
            set
            {
                Color realColor = value;
                if (_brush != null)
                {
                    _brush.Color = realColor;
                }
                _color = realColor;
            }
        }

        [JsonProperty]
        [MessagePackMember(8)]
        public bool CanDrawOriginMarker { get; set; }

        /// <summary>
        /// The step actually drawn, or 0 when the base step is not positive.
        /// </summary>
        public double ViewGridX {
            get { return GetViewGrid(_stepX, DiffX); }
        }

        public double ViewGridY {
            get { return GetViewGrid(_stepY, DiffY); }
        }

        [XmlIgnore]
        public OriginPointFigure OriginMarker {
            get { return _originMarker; }
        }

        /// <summary>
        /// PenColor is XmlIgnore, so this int ARGB value is the form the XML serializer writes and
        /// reads back.
        /// </summary>
        public int SerializableDotColor {
            get { return PenColor.ToArgb(); }
            set { PenColor = Color.FromArgb(value); }
        }

        public IApp App { get { return _app; } set { _app = value; } }

        private void Init()
        {
            // The factory supplies objects by resource id; Init then overrides the pen width,
            // color and dash style.
            _brush = GraphicsFactory.GetSolidBrush("CircuitGridLayerBrush");
            _brush.Color = _color;
            _largeGridPen = GraphicsFactory.GetPen("CircuitGridLayerPen");
            _largeGridPen.Width = 1;
            _largeGridPen.Color = _color;
            _largeGridPen.DashStyle = DashStyle.Dot;
            _originMarker = new OriginPointFigure(0, 0);
        }

        public override void Draw(ViewInfo gfxInfo, IViewHandler vh)
        {
            // Reports -1 first so the app sees it whenever Draw stops early, whether the layer is
            // hidden or the step is zero.
            if (_app != null) _app.SetViewGridGuiStatus(-1.0);
            if (!CanVisible) return;
            if (CanDrawOriginMarker) _originMarker.Draw(gfxInfo, vh);
            double gx = this.ViewGridX;
            double gy = this.ViewGridY;
            if (gx <= 0 || gy <= 0) return;
             // Saved here and restored after both dot passes.
             SmoothingMode prevMode = gfxInfo.RenderGraphics.SmoothingMode;
             gfxInfo.RenderGraphics.SmoothingMode = SmoothingMode.HighSpeed;

            if (_app != null) _app.SetViewGridGuiStatus(gx);

            if (_brush != null) _brush.Color = _color;

            DrawSmallDots(gfxInfo.RenderGraphics, vh, gx, gy);
            // Large dots mark every fifth small step.
            DrawLargeDots(gfxInfo.RenderGraphics, vh, gx * 5, gy * 5);
            gfxInfo.RenderGraphics.SmoothingMode = prevMode;
        }

        private void DrawSmallDots(Graphics gfx, IViewHandler vh, double gx, double gy)
        {
            if (_brush == null) return;

            double viewMinX = vh.XPixelToPosition(0);
            double viewMinY = vh.YPixelToPosition(0);
            // The snapped point is the grid position nearest the top-left corner and starts both
            // loops.
            PointD orgPt = GeometryUtil.SnapToGrid(viewMinX, viewMinY, gx, gy);

            // The pixel spacing is measured from pixel 0, since viewMinX and viewMinY map there; Y
            // subtracts the step to get the offset down the screen.
            double diffX = viewMinX + gx;
            double diffY = viewMinY - gy;
            float gxPixel = (float)vh.XPositionToPixel(diffX);
            float gyPixel = (float)vh.YPositionToPixel(diffY);
            // A negative spacing would step the loops away from the surface bounds, so nothing is
            // drawn.
            if (gxPixel < 0 || gyPixel < 0) return;

            float maxX = base.View.SurfaceWidth;
            float maxY = base.View.SurfaceHeight;
            float startX = (float)vh.XPositionToPixel(orgPt.X);
            float startY = (float)vh.YPositionToPixel(orgPt.Y);
            
            for (float x = startX; x < maxX; x+=gxPixel)
            {
                for (float y = startY; y < maxY; y+=gyPixel)
                {
                    // A 1 by 1 square centered on the grid point.
                    gfx.FillRectangle(_brush, x-0.5f, y-0.5f, 1f, 1f);
                }
            }
        }

        /// <summary>
        /// Half the side of a large dot, so each one is a 3 by 3 square.
        /// </summary>
        private const float LargeDotHalfGrid = 1.5f;
        private void DrawLargeDots(Graphics gfx, IViewHandler vh, double gx, double gy)
        {
            if (_brush == null) return;

            // GridStepPixelY measures against the negative step, which gives a positive spacing
            // when pixel Y grows as position Y falls.
            float gxPixel = (float)GridStepPixelX(gx);
            float gyPixel = (float)GridStepPixelY(gy);

            float maxX = base.View.SurfaceWidth;
            float maxY = base.View.SurfaceHeight;

            double viewMinX = vh.XPixelToPosition(0);
            double viewMinY = vh.YPixelToPosition(0);

            double orgPtX = GeometryUtil.SnapToGrid(viewMinX, gx);
            double orgPtY = GeometryUtil.SnapToGrid(viewMinY, gy);

            float startDotX = (float)vh.XPositionToPixel(orgPtX);
            float startDotY = (float)vh.YPositionToPixel(orgPtY);

            float dt = LargeDotHalfGrid;
            float ds = LargeDotHalfGrid * 2f;

            for (float j = startDotX; j < maxX; j += gxPixel)
            {
                for (float i = startDotY; i < maxY; i += gyPixel)
                {
                    gfx.FillRectangle(_brush, j - dt, i - dt, ds, ds);
                }
            }
        }

        /// <summary>
        /// Used only by DrawLargeGridLines; Init makes it dotted and one pixel wide.
        /// </summary>
        private Pen _largeGridPen;
        private void DrawLargeGridLines(Graphics gfx, IViewHandler vh, double gx, double gy)
        {
            float gxPixel = (float)GridStepPixelX(gx);
            float gyPixel = (float)GridStepPixelY(gy);

            float maxX = base.View.SurfaceWidth;
            float maxY = base.View.SurfaceHeight;

            double viewMinX = vh.XPixelToPosition(0);
            double viewMinY = vh.YPixelToPosition(0);

            // The view positions of the far surface corner bound the line ends.
            double viewMaxX = vh.XPixelToPosition(maxX);
            double viewMaxY = vh.YPixelToPosition(maxY);

            double orgX = GeometryUtil.SnapToGrid(viewMinX, gx);
            double orgY = GeometryUtil.SnapToGrid(viewMinY, gy);

            float startLineX = 0;
            float startLineY = 0;
            float posLineX = 0;
            float posLineY = 0;

            startLineX = (float)vh.XPositionToPixel(orgX);
            // Each vertical line runs from the pixel of viewMaxY to that of viewMinY, covering the
            // full surface height.
            startLineY = (float)vh.YPositionToPixel(viewMaxY);
            posLineY = (float)vh.YPositionToPixel(viewMinY);
            // The <= test also draws a line that falls exactly on the far edge.
            for (; startLineX <= maxX; startLineX += gxPixel)
            {
                posLineX = startLineX;
                
                gfx.DrawLine(_largeGridPen, startLineX, startLineY, posLineX, posLineY);
            }

            startLineY = (float)vh.YPositionToPixel(orgY);
            startLineX = (float)vh.XPositionToPixel(viewMinX);
            posLineX = (float)vh.XPositionToPixel(viewMaxX);
            for (; startLineY <= maxY; startLineY += gyPixel)
            {
                posLineY = startLineY;

                gfx.DrawLine(_largeGridPen, startLineX, startLineY, posLineX, posLineY);
            }
        }

        /// <summary>
        /// For example, with step 1 and 3 pixels per unit, spans of 3 and 6 fail the bound and 12
        /// passes, so 4 is returned. A step of 0 or less returns 0.
        /// </summary>
        private double GetViewGrid( double step, Diff diffFunc)
        {
            double diffV = diffFunc(step);
            double viewGrid = 0;
            double retStep = 0;
            if (diffV > ValidPixelBound) retStep = step;
            else if (step > 0)
            {
                viewGrid = step;
                for (;;)
                {
                    viewGrid *= 2;
                    diffV = diffFunc(viewGrid);
                    if (diffV > ValidPixelBound)
                    {
                        retStep = viewGrid;
                        break;
                    }
                }
            }
            return retStep;
        }

        /// <summary>
        /// Subtracting the pixel of 0 turns a position into a distance, so the result does not
        /// depend on scrolling.
        /// </summary>
        private double DiffX(double step)
        {
            double stepDistance = base.View.ViewHandler.XPositionToPixel(step);
            double originDistance = base.View.ViewHandler.XPositionToPixel(0);
            return stepDistance - originDistance;
        }

        /// <summary>
        /// The order is reversed from DiffX, so the result is positive when pixel Y shrinks as
        /// position Y grows.
        /// </summary>
        private double DiffY(double step)
        {
            double originDistance = base.View.ViewHandler.YPositionToPixel(0);
            double stepDistance = base.View.ViewHandler.YPositionToPixel(step);
            return originDistance - stepDistance;
        }

        /// <summary>
        /// Same measure as DiffX, used for the large-dot and line spacing.
        /// </summary>
        private double GridStepPixelX(double grid)
        {
            double diffX = base.View.ViewHandler.XPositionToPixel(grid);
            double diff2X = base.View.ViewHandler.XPositionToPixel(0.0);
            double stepX = diffX - diff2X;
            return stepX;
        }
        /// <summary>
        /// Measures against -grid, so the spacing is positive when pixel Y grows downward.
        /// </summary>
        private double GridStepPixelY(double grid)
        {
            double diffY = base.View.ViewHandler.YPositionToPixel(0.0);
            double diff2Y = base.View.ViewHandler.YPositionToPixel(-grid);
            double stepY = diff2Y - diffY;
            return stepY;
        }
    }
}
