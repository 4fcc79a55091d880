/*
 * Draws a dotted background grid over a circuit view: a small dot at every visible grid step, a
 * larger dot at every fifth step, and an optional origin marker. The configured logical steps are
 * turned into pixel lengths through the view handler. GetViewGrid doubles a step until its dots
 * sit more than ValidPixelBound pixels apart, so zooming out thins the grid instead of crowding
 * it. Draw reports the chosen X step to the app's grid status, or leaves -1 when no grid is drawn,
 * and then runs the small-dot and large-dot passes with one brush whose color follows PenColor.
 */
using ZenbeNex;
using ZenbeNex.View;
using CircuitDesignPackage.Document;
using Newtonsoft.Json;
using MsgPack.Serialization;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.ExtendLayer
{
    /// <summary>
    /// Under OptIn only members marked JsonProperty reach JSON: the two steps, the origin-marker
    /// flag and PenColor; ViewGridX/Y, OriginMarker, SerializableDotColor and App are left out.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CircuitGridLayer : Layer
    {
        /// <summary>
        /// A grid step must span more than this many pixels on screen before it is drawn;
        /// GetViewGrid doubles smaller steps until they pass it.
        /// </summary>
        private const int ValidPixelBound = 10;
        /// <summary>
        /// Large dots are offset by this value from their grid point and are twice it wide, which
        /// gives a 3 by 3 pixel square centered on the point.
        /// </summary>
        private const float LargeDotHalfGrid = 1.5f;

        private IApp _app;
        /// <summary>
        /// Maps a logical step length to its on-screen pixel length along one axis; DiffX and DiffY
        /// are the two implementations passed to GetViewGrid.
        /// </summary>
        private delegate double Diff(double step);
    
        /// <summary>
        /// Logical spacing between grid points before any zoom-dependent doubling.
        /// </summary>
        private double _stepX;
        private double _stepY;
        private OriginPointFigure _originMarker;
        /// <summary>
        /// Dot color; the large-grid pen takes this value only once, in Init.
        /// </summary>
        private Color _color = Color.WhiteSmoke;
        private SolidBrush _brush;
        private Pen _largeGridPen;

        [JsonProperty]
        [MessagePackMember(5)]
        public double GridStepX
        {
            get
            {
                return _stepX;
            }
            set
            {
                _stepX = value;
            }
        }

        [MessagePackMember(6)]
        [JsonProperty]
        public double GridStepY
        {
            get { return _stepY; }
            set
            {
                _stepY = value;
            }
        }

        bool _canDrawOriginMarker;
        [JsonProperty]
        [MessagePackMember(8)]
        public bool CanDrawOriginMarker
        {
            get { return _canDrawOriginMarker; }
            set { _canDrawOriginMarker = value; }
        }

        [JsonProperty]
        [MessagePackMember(7)]
        [System.Xml.Serialization.XmlIgnore]
        public Color PenColor
        {
            get
            {
                return _color;
            }
            set
            {
                var tmp = value;
                // Keeps the live brush in step so the new color is used at once.
                if (_brush != null)
                {
                    _brush.Color = tmp;
                }
                    
                _color = tmp;
            }           
        }
           
        public double ViewGridX
        {
            get
            {
                // Effective X spacing at the current zoom: the configured step, doubled as often
                // as needed to exceed ValidPixelBound pixels, or 0 when the step is not positive.
                return GetViewGrid(_stepX, new Diff(DiffX));
            }
        }

        public double ViewGridY
        {
            get
            {
                return GetViewGrid(_stepY, new Diff(DiffY));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public OriginPointFigure OriginMarker
        {
            get { return _originMarker; }
        }

        /// <summary>
        /// Round-trips PenColor as a 32-bit ARGB integer; the setter goes through PenColor, so the
        /// brush follows.
        /// </summary>
        public int SerializableDotColor
        {
            get
            {
                return PenColor.ToArgb();
            }
            set
            {
                PenColor = Color.FromArgb(value);
            }
        }

        public IApp App
        {
            get { return _app; }
            set { _app = value; }
        }

        /// <summary>
        /// Layers built this way draw the origin marker by default.
        /// </summary>
        public CircuitGridLayer(IApp app, IView view, double stepX, double stepY) : base(view)
        {
            _app = app;
            _stepX = stepX;
            _stepY = stepY;

            Init();
            Name = "CircuitGridLayer";
            CanDrawOriginMarker = true;
        }

        /// <summary>
        /// The base gets a null view and both steps stay 0, so ViewGridX/Y are 0 and Draw skips the
        /// dots until steps are assigned; CanDrawOriginMarker also stays false here.
        /// </summary>
        public CircuitGridLayer() : base(null) 
        {
            Name = "CircuitGridLayer";
            
            Init();
        }

        private void Init()
        {
            // Brush and pen are fetched from GraphicsFactory by key and then given this layer's
            // color; the pen is made 1 pixel wide and dotted.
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
            // The status is reset to -1 first, so a hidden layer or a grid that resolves to 0
            // leaves the app showing -1; only a drawn grid reports its X step.
            if (_app != null)
                _app.SetViewGridGuiStatus(-1);

            if (!CanVisible)
                return;

            // The origin marker is drawn even when the grid step below turns out invalid.
            if (CanDrawOriginMarker)
                _originMarker.Draw(gfxInfo, vh);

            var gx = ViewGridX;
            var gy = ViewGridY;
            // A non-positive step leaves nothing to draw, and returning here also keeps the dot
            // loops from advancing by zero.
            if (gx <= 0 || gy <= 0)
                return;

            // HighSpeed mode is used for the many tiny rectangles and the previous mode is
            // restored at the end, so later layers draw unchanged.
            var prevSmoothingMode = gfxInfo.RenderGraphics.SmoothingMode;
            gfxInfo.RenderGraphics.SmoothingMode = SmoothingMode.HighSpeed;
            
            if (_app != null)
                _app.SetViewGridGuiStatus(gx);

            if (_brush != null)
            {
                _brush.Color = _color;
            }
                

            DrawSmallDots(gfxInfo.RenderGraphics, vh, gx, gy);
            // Large dots mark every fifth grid step on each axis; with gx = 20 they fall 100
            // logical units apart.
            DrawLargeDots(gfxInfo.RenderGraphics, vh, gx * 5, gy * 5);
            gfxInfo.RenderGraphics.SmoothingMode = prevSmoothingMode;
        }

        private void DrawSmallDots(Graphics gfx, IViewHandler vh, double gx, double gy)
        {
            if (_brush == null)
                return;

            var pixelXOrigin = vh.XPixelToPosition(0);
            var pixelYOrigin = vh.YPixelToPosition(0);
            // The first dot sits on the grid point SnapToGrid picks for the view's pixel (0,0), so
            // dots stay locked to logical grid positions while the view pans.
            var startP = GeometryUtil.SnapToGrid(pixelXOrigin, pixelYOrigin, gx, gy);

            // The pixel length of one step is found by converting a point one step from that
            // corner back to pixels; the corner is pixel 0, so the result is the length itself.
            // With 3 pixels per unit and gx = 4 it is 12. Y subtracts gy because, as in DiffY,
            // pixel Y grows as logical Y shrinks.
            var deltax = pixelXOrigin + gx;
            var deltay = pixelYOrigin - gy;

            var tempByPixelX = (float)vh.XPositionToPixel(deltax);
            var tempByPixelY = (float)vh.YPositionToPixel(deltay);

            // A negative pixel step would carry the loops away from the right and bottom edges, so
            // nothing is drawn.
            if (tempByPixelX < 0 || tempByPixelY < 0)
                return;

            var viewportRight = View.SurfaceWidth;
            var viewportBottom = View.SurfaceHeight;
            var sx = (float)vh.XPositionToPixel(startP.X);
            var sy = (float)vh.YPositionToPixel(startP.Y);

            for (var x = sx; x < viewportRight; x += tempByPixelX)
            {
                for (var y = sy; y < viewportBottom; y += tempByPixelY)
                {
                    // Each small dot is a 1 by 1 rectangle shifted by half a pixel so it centers
                    // on the grid point.
                    gfx.FillRectangle(_brush, (float)x - 0.5f, (float)y - 0.5f, 1, 1);
                }
            }
        }

        private void DrawLargeDots(Graphics gfx, IViewHandler vh, double gx, double gy)
        {
            if (_brush == null)
                return;

            var logicalStepXInPixel = (float)GridStepPixelX(gx);
            var logicalStepYInPixel = (float)GridStepPixelY(gy);

            var viewportRight = View.SurfaceWidth;
            var viewportBottom = View.SurfaceHeight;

            var pixelXOrigin = vh.XPixelToPosition(0);
            var pixelYOrigin = vh.YPixelToPosition(0);

            // Each axis is snapped on its own here, unlike the point snap used for the small dots.
            var snappedLogicalLeft = GeometryUtil.SnapToGrid(pixelXOrigin, gx);
            var snappedLogicalBottom = GeometryUtil.SnapToGrid(pixelYOrigin, gy);

            var xslp = (float)vh.XPositionToPixel(snappedLogicalLeft);
            var yslp = (float)vh.YPositionToPixel(snappedLogicalBottom);

            var yRad = LargeDotHalfGrid;
            var xRad = LargeDotHalfGrid * 2;

            for (var x = xslp; x < viewportRight; x += logicalStepXInPixel)
            {
                for (var y = yslp; y < viewportBottom; y += logicalStepYInPixel)
                {
                    gfx.FillRectangle(_brush, x - yRad, y - yRad, xRad, xRad);
                }
            }
        }

        /// <summary>
        /// Draws dotted lines with the large-grid pen at every gx and gy step: vertical lines
        /// across the whole view height, then horizontal lines across its whole width, starting
        /// from the snapped left column and snapped row.
        /// </summary>
        private void DrawLargeGridLines(Graphics gfx, IViewHandler vh, double gx, double gy)
        {
            var logicalStepXInPixel = (float)GridStepPixelX(gx);
            var logicalStepYInPixel = (float)GridStepPixelY(gy);

            var viewportRight = View.SurfaceWidth;
            var viewportBottom = View.SurfaceHeight;

            var pixelXOrigin = vh.XPixelToPosition(0);
            var pixelYOrigin = vh.YPixelToPosition(0);

            var pixelXLast = vh.XPixelToPosition(viewportRight);
            var pixelYLast = vh.YPixelToPosition(viewportBottom);

            var snappedLogicalLeft = GeometryUtil.SnapToGrid(pixelXOrigin, gx);
            var snappedLogicalBottom = GeometryUtil.SnapToGrid(pixelYOrigin, gy);

            var x = 0f;
            var y = 0f;
            var h = 0f;
            var v = 0f;

            x = (float)vh.XPositionToPixel(snappedLogicalLeft);
            // The vertical line ends come from converting the view's bottom and top edges back to
            // pixels, so each line spans the full height.
            y = (float)vh.YPositionToPixel(pixelYLast);
            v = (float)vh.YPositionToPixel(pixelYOrigin);

            while (x <= viewportRight)
            {
                h = x;

                gfx.DrawLine(_largeGridPen, x, y, h, v);
                x += logicalStepXInPixel;
            }

            // The horizontal pass reuses x and h as the left and right ends of every line.
            y = (float)vh.YPositionToPixel(snappedLogicalBottom);
            x = (float)vh.XPositionToPixel(pixelXOrigin);
            h = (float)vh.XPositionToPixel(pixelXLast);

            while (y <= viewportBottom)
            {
                v = y;

                gfx.DrawLine(_largeGridPen, x, y, h, v);
                y += logicalStepYInPixel;
            }
        }

        /// <summary>
        /// Measured from logical 0 so any pan offset cancels; with 3 pixels per unit, grid 5 gives
        /// 15.
        /// </summary>
        private double GridStepPixelX(double grid)
        {
            var step = View.ViewHandler.XPositionToPixel(grid);
            var origin = View.ViewHandler.XPositionToPixel(0);
            var diff = step - origin;

            return diff;

        }

        private double GridStepPixelY(double grid)
        {
            var origin = View.ViewHandler.YPositionToPixel(0);
            // Uses -grid so the length comes out positive when pixel Y grows downward while
            // logical Y grows upward.
            var step = View.ViewHandler.YPositionToPixel(-grid);
            var diff = step - origin;

            return diff;
        }
        
        /// <summary>
        /// Doubling gives 1, 2, 4... times the step; a step of zero or less gives 0. If the view
        /// never grows the step, this loop never returns.
        /// </summary>
        private double GetViewGrid(double step, Diff diffFunc)
        {
            var diff = diffFunc(step);

            // Example with 4 pixels per unit and step 1: 4, then 2 gives 8, then 4 gives 16, which
            // is over 10, so 4 is returned.
            if (diff > ValidPixelBound)
                return step;
            if (step <= 0)
                return 0;

            while (true)
            {
                step *= 2;
                diff = diffFunc(step);

                if (diff > ValidPixelBound)
                    return step;
            }
        }

        /// <summary>
        /// Same measure as GridStepPixelX, in the shape the Diff delegate needs.
        /// </summary>
        private double DiffX(double step)
        {
            var step2 = View.ViewHandler.XPositionToPixel(step);
            var origin = View.ViewHandler.XPositionToPixel(0);

            return step2 - origin;
        }

        private double DiffY(double step)
        {
            var origin = View.ViewHandler.YPositionToPixel(0);
            var step2 = View.ViewHandler.YPositionToPixel(step);

            // Subtracts in the opposite order from DiffX, so a step up in logical Y still yields a
            // positive pixel length.
            return origin - step2;
        }
    }
}
