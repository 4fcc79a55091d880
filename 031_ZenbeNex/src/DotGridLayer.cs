/*
 * Draws a layer of one-pixel dots at the grid points, spaced in world units by a step along X and
 * along Y, and can also draw an origin marker at (0, 0). Draw first draws the marker if enabled.
 * It then goes on only when one X step spans at least VALID_DRAW_PIXEL_GAP pixels. To draw, it
 * snaps the world position of the control's top-left pixel to the grid, turns one step into a
 * pixel increment and fills 1x1 rectangles across the control. The dot color is kept both in
 * m_dotColor and in the brush from GraphicsFactory. The DotColor setter updates both. The grid
 * steps, color and marker flag are serialized through JSON and MessagePack.
 */
using System.Drawing;
using ZenbeNex.Model.Figure;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using ZenbeNex.View;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using MsgPack.Serialization;
using ZenbeNex.Kernel;

namespace ZenbeNex
{
    [JsonObject(MemberSerialization.OptIn)]
	public class DotGridLayer : Layer
	{
        /// <summary>
        /// Minimum on-screen width, in pixels, of one X step. For example, a step that covers 10
        /// pixels fails the check and no dots are drawn.
        /// </summary>
        private const int VALID_DRAW_PIXEL_GAP = 11;

        private double m_stepX;
        private double m_stepY;

        private readonly OriginPointFigure m_originMarker;
        private readonly SolidBrush m_brush;
        private Color m_dotColor = Color.WhiteSmoke;

        public DotGridLayer(IView view, double stepX, double stepY) : base(view)
        {
           Name = LayerNames.DotGrid;
           m_stepX = stepX;
            m_stepY = stepY;
            m_brush = GraphicsFactory.GetSolidBrush("GridLayer");
            m_brush.Color = m_dotColor;
            m_originMarker = new OriginPointFigure(0.0, 0.0);
            CanDrawOriginMarker = true;
        }

        /// <summary>
        /// Name and both steps keep their defaults here, so the steps stay 0 until GridStepX and
        /// GridStepY are set.
        /// </summary>
        public DotGridLayer() : base ()
        {
            m_brush = GraphicsFactory.GetSolidBrush("GridLayer");
            m_brush.Color = m_dotColor;
            m_originMarker = new OriginPointFigure(0.0, 0.0);
            CanDrawOriginMarker = true;
        }

        public override void Draw(ViewInfo gfxInfo, IViewHandler vh)
        {
            // A hidden layer draws nothing, not even the origin marker.
            if (!CanVisible) return;
            if (CanDrawOriginMarker)
            {
                m_originMarker.Draw(gfxInfo, vh);
            }

            // The marker is drawn before this check, so it still shows when the grid is too dense
            // to draw.
            if (!CanDrawDotGrid) return;           


            // The smoothing mode is switched to HighSpeed for the dots and restored after the
            // loops, so later drawing on the same Graphics keeps its mode.
            SmoothingMode oldSmoothMode = gfxInfo.RenderGraphics.SmoothingMode;

            gfxInfo.RenderGraphics.SmoothingMode = SmoothingMode.HighSpeed;

            // These are the world coordinates of the top-left pixel. Snapping them gives the first
            // grid point the loops start from.
            double posX = vh.XPixelToPosition(0);
            double posY = vh.YPixelToPosition(0);
            PointD gridTopLeftPoint = GeometryUtil.SnapToGrid(posX, posY,
                            m_stepX, m_stepY);

            // 格子間寸法を算出する
            double rightX = posX + m_stepX;
            // posX and posY map to pixel 0, so the pixel coordinates of points one step away equal
            // one step in pixels. For example, a 10-unit step at 3 pixels per unit gives an
            // increment of 30.
            double bottomY = posY - m_stepY;


            double incrementX = vh.XPositionToPixel(rightX);
            double incrementY = vh.YPositionToPixel(bottomY);

            // If either increment is negative, the step does not move right or down on screen, and
            // the loops would never reach the control's edge, so drawing stops here.
            if (incrementX < 0 || incrementY < 0) return;

            double stPosX = vh.XPositionToPixel(gridTopLeftPoint.X);
            double stPosY = vh.YPositionToPixel(gridTopLeftPoint.Y);

            // 格子点を描く
            for (double x = stPosX; x < gfxInfo.ControlWidth; x += incrementX)
            {
                for (double y = stPosY; y < gfxInfo.ControlHeight; y += incrementY)
                {
                    // Shifting by half a pixel centers each 1x1 dot on its grid point.
                    gfxInfo.RenderGraphics.FillRectangle(m_brush,
                                        (float)x - 0.5f , (float)y- 0.5f , 1, 1);
                }
            }

            gfxInfo.RenderGraphics.SmoothingMode = oldSmoothMode;
        }

        [JsonProperty]
        [MessagePackMember(5)]
        public double GridStepX
        {
            get { return m_stepX; }
            set { m_stepX = value; }
        }

        [JsonProperty]
        [MessagePackMember(6)]
        public double GridStepY
        {
            get { return m_stepY; }
            set { m_stepY = value; }
        }

        /// <summary>
        /// The setter also recolors the brush, so the next Draw uses the new color without
        /// rebuilding the brush.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(7)]
        [XmlIgnore]
        public Color DotColor
        {
            get => m_dotColor;
            set
            {
                var sc = value;
                if (m_brush != null)
                {
                    m_brush.Color = sc;
                }
                m_dotColor = sc;
            }
        }

        [JsonProperty]
        [MessagePackMember(8)]
        public bool CanDrawOriginMarker { set; get; }

        /// <summary>
        /// Stores DotColor as an ARGB int for XML, where DotColor itself is ignored.
        /// FromArgb(ToArgb()) returns the same color channels.
        /// </summary>
        public int SerializableDotColor
        {
            get { return DotColor.ToArgb(); }
            set { DotColor = Color.FromArgb(value); }
        }

        [XmlIgnore]
        public OriginPointFigure OriginMarker { get { return m_originMarker; } }

        [XmlIgnore]
        private bool CanDrawDotGrid
        {
            get { 
                // Only the X step is measured. The pixel difference is truncated to int, so 10.9
                // pixels counts as 10 and the grid is skipped.
                double origPx = View.ViewHandler.XPositionToPixel(0);
                double stepPx = View.ViewHandler.XPositionToPixel(m_stepX);
                int stepps = (int)(stepPx - origPx);
                if (stepps < VALID_DRAW_PIXEL_GAP) return false;
                return true;
            }
        }
    }
}
