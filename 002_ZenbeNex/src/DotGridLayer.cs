/*
 * Draws a background layer of one-pixel dots at the world grid spacing plus an origin marker, and
 * carries the grid settings through JSON, MessagePack and XML. Draw checks visibility, draws the
 * marker, then skips the dots when one X step is under 11 pixels on screen. DotColor keeps the
 * colour field and the brush in step.
 */
namespace ZenbeNex
{
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;
    using ZenbeNex.Util;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;
    using MsgPack.Serialization;
    using Newtonsoft.Json;

    /// <summary>
    /// 격자레이어 표시를 담당하는 클래그
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class DotGridLayer : Layer
    {
        private double m_stepX;
        private double m_stepY;
        private readonly OriginPointFigure m_originMarker;
        private readonly SolidBrush m_brush;
        private Color m_dotColor = Color.WhiteSmoke;
        private bool m_canDrawOriginMarker;

        private const int VALID_DRAW_PIXEL_GAP = 11;

        public DotGridLayer(IView view, double stepX, double stepY)
            : base(view)
        {
            Name = LayerNames.DotGrid;

            this.m_stepX = stepX;
            this.m_stepY = stepY;

            this.m_brush = GraphicsFactory.GetSolidBrush("GridLayer");
            m_brush.Color = this.m_dotColor;

            m_originMarker = new OriginPointFigure(0, 0);
            this.CanDrawOriginMarker = true;
        }

        /// <summary>
        /// MsgPack용, 인자가 없는 생성자
        /// </summary>
        public DotGridLayer()
            : base(null)
        {
            // Without a view, the name and grid steps stay unset (steps 0) until deserialization
            // fills the properties.
            this.m_brush = GraphicsFactory.GetSolidBrush("GridLayer");
            m_brush.Color = this.m_dotColor;

            m_originMarker = new OriginPointFigure(0, 0);
            this.CanDrawOriginMarker = true;
        }

        public override void Draw(ViewInfo gfxInfo, IViewHandler vh)
        {
            if (!this.CanVisible)
                return;

            if (CanDrawOriginMarker)
            {
                // The marker is drawn before the density check, so it still shows when the grid is
                // too dense for dots.
                this.m_originMarker.Draw(gfxInfo, vh);
            }

            if (!this.CanDrawDotGrid)
                return;

            SmoothingMode prevMode = gfxInfo.RenderGraphics.SmoothingMode;
            gfxInfo.RenderGraphics.SmoothingMode = SmoothingMode.HighSpeed;
            // Dot Grid
            double sx = vh.XPixelToPosition(0);
            double sy = vh.YPixelToPosition(0);

            PointD stp = GeometryUtil.SnapToGrid(sx, sy, m_stepX, m_stepY);

            // Pixel 0 maps to sx and sy, so the pixel positions one step right and one step down
            // are the on-screen step sizes tx and ty; a negative value means that axis runs the
            // other way on screen, and no dots are drawn.
            double dx = sx + m_stepX;
            double dy = sy - m_stepY;
            double tx = vh.XPositionToPixel(dx);
            double ty = vh.YPositionToPixel(dy);

            if (tx < 0 || ty < 0)
                return;

            // Dots start at the pixel of the grid point snapped from the top-left corner and
            // advance by tx and ty until they pass the control's size; each is a 1x1 rectangle
            // centred on its grid point.
            double rx = vh.XPositionToPixel(stp.X);
            double ry = vh.YPositionToPixel(stp.Y);
            for (double x = rx; x < gfxInfo.ControlWidth; x += tx)
            {
                for (double y = ry; y < gfxInfo.ControlHeight; y += ty)
                {
                    gfxInfo.RenderGraphics.FillRectangle(m_brush,
                                                         (float) x - 0.5f, (float) y - 0.5f,
                                                         1.0f, 1.0f);
                }
            }

            gfxInfo.RenderGraphics.SmoothingMode = prevMode;
        }

        [JsonProperty]
        [MessagePackMember(5)]
        public double GridStepX
        {
            get { return this.m_stepX; }
            set { this.m_stepX = value; }
        }

        [MessagePackMember(6)]
        [JsonProperty]
        public double GridStepY
        {
            get { return this.m_stepY; }
            set { this.m_stepY = value; }
        }

        [JsonProperty]
        [MessagePackMember(7)]
        [XmlIgnore]
        public Color DotColor
        {
            get { return this.m_dotColor; }
            set
            {
                Color c = value;
                // Field and brush are updated together so the next Draw uses the new colour.
                if (m_brush != null)
                {
                    m_brush.Color = c;
                }

                this.m_dotColor = c;
            }
        }
        
        [MessagePackMember(8)]
        [JsonProperty]
        public bool CanDrawOriginMarker
        {
            get { return m_canDrawOriginMarker; }
            set { m_canDrawOriginMarker = value; }
        }

        /// <summary>
        /// DotColor is excluded from XML, so this property carries the colour as a packed ARGB
        /// integer; both directions go through DotColor, which also recolours the brush.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
        public int SerializableDotColor
        {
            get { return this.DotColor.ToArgb(); }
            set
            {
                Color c = Color.FromArgb(value);
                this.DotColor = c;
            }
        }

        [XmlIgnore]
        public OriginPointFigure OriginMarker
        {
            get { return m_originMarker; }
        }

        [XmlIgnore]
        private bool CanDrawDotGrid
        {
            // Measures one X step as the pixel distance from world 0 to world m_stepX, truncated
            // to int; a step of 10 at one pixel per unit gives 10, under the limit of 11, so no
            // dots. The Y step is not checked.
            get
            {
                double zero = this.View.ViewHandler.XPositionToPixel(0);
                double pStepX = this.View.ViewHandler.XPositionToPixel(m_stepX);
                int deltaX = (int) (pStepX - zero);
                if (deltaX < VALID_DRAW_PIXEL_GAP)
                    return false;
                return true;
            }
        }
    }
}
