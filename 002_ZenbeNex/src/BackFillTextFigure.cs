/*
 * Paints a filled background under a text figure and then draws the text over it. Every
 * constructor stores the background color, takes a brush from GraphicsFactory and sets Category to
 * -83, which matches GeomType. Draw recolors the brush on each call: white while PrintDraw has
 * raised m_enforceDraw, otherwise BackgroundColor. It then fills either the hit-test polygon or
 * the fit box. Geometry operations run the TextFigure version and rebuild the result as a
 * BackFillTextFigure through CopyFromBase, keeping this figure's background color.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using Newtonsoft.Json;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Resource;
using ZenbeNex.Joint;
// using Lemonade.Graphics; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace ZenbeNex
{
    [JsonObject(MemberSerialization.OptIn)]
    public partial class BackFillTextFigure : TextFigure
    {
        /// <summary>
        /// Brush fetched by a key from GraphicsFactory; its color is reassigned at the start of
        /// every Draw, so whatever color it held before does not matter.
        /// </summary>
        private SolidBrush m_backFillBrush;

        #region Constructor
        public BackFillTextFigure(string text, string fontFamilyName, FontStyle style, PointD position, double height, Color backgroundColor)
            : base(text, fontFamilyName, style, position, height)
        {
            BackgroundColor = backgroundColor;
            CreateBackgroundFillColor();
            Category = -83;
        }

        public BackFillTextFigure(string text, string fontFamilyName, PointD position, double height, Color backgroundColor)
            : base(text, fontFamilyName, position, height)
        {
            BackgroundColor = backgroundColor;
            CreateBackgroundFillColor();
            Category = -83;
        }

        public BackFillTextFigure(string text, PointD position, double height, Color backgroundColor)
            : base(text, position, height)
        {
            BackgroundColor = backgroundColor;
            CreateBackgroundFillColor();
            Category = -83;
        }

        /// <summary>
        /// Defaults the background to black until a caller or UnpackFromMessage sets
        /// BackgroundColor.
        /// </summary>
        public BackFillTextFigure()
        {
            BackgroundColor = Color.Black;
            CreateBackgroundFillColor();
            Category = -83;
        }
        #endregion

        #region Override
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // m_enforceDraw is true only inside PrintDraw, so printed output always gets a white
            // background regardless of BackgroundColor.
            if (m_enforceDraw)
                m_backFillBrush.Color = Color.White;
            else
                m_backFillBrush.Color = BackgroundColor;

            // When a hit-test polygon exists, its view-space points are filled; otherwise the
            // FitBox rectangle is filled.
            if(m_hitTestPolygon != null)
            {
                PolygonDrawer pd = DrawingConverter.GetPolygonDrawer(m_hitTestPolygon, vh);
                PointF[] points = pd.Points;
                viewInfo.RenderGraphics.FillPolygon(m_backFillBrush, points);      

            }
            else
            {
                RectDrawer r = DrawingConverter.GetRectangleDrawer(FitBox, vh);
                // The rectangle is skipped only if both sides are at or below the minimum, so a
                // box that is thin in just one direction still fills.
                if (r.Width > DrawingConverter.MinimumDrawDimension
                    || r.Height > DrawingConverter.MinimumDrawDimension)
                {
                    viewInfo.RenderGraphics.FillRectangle(m_backFillBrush, r.X, r.Y, r.Width, r.Height);          
                }                
            }

            // The base text is drawn last so that it sits on top of the fill.
            base.Draw(viewInfo, vh);
        }

        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            m_enforceDraw = true;
            Draw(viewInfo, vh);
            m_enforceDraw = false;
            return true;
        }

        /// override the Geometry Operations ... make these to be BackFillText
        public override IFigure Copy()
        {
            // If the base result is not a TextFigure, tf is null and CopyFromBase throws on its
            // first member access.
            TextFigure tf = base.Copy() as TextFigure;
            return CopyFromBase(tf);
        }

        public override IFigure MirrorX(double baseY)
        {
            TextFigure tf = base.MirrorX(baseY) as TextFigure;
            return CopyFromBase(tf);
        }

        public override IFigure MirrorY(double baseX)
        {
            TextFigure tf = base.MirrorY(baseX) as TextFigure;
            return CopyFromBase(tf);
        }

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            TextFigure tf = base.Mirror(axis, baseValue) as TextFigure;
            return CopyFromBase(tf);
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            TextFigure tf = base.ScaleAt(factor, at) as TextFigure;
            return CopyFromBase(tf);
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            TextFigure tf = base.RotateAt(angle, at) as TextFigure;
            return CopyFromBase(tf);
        }

        public override int GeomType { get { return -83; } }
        #endregion

        #region Properties
        /// <summary>
        /// Member index 18 is the 19th positional field, which matches the longer layout that
        /// UnpackFromMessage reads.
        /// </summary>
        [Newtonsoft.Json.JsonProperty]
        [MsgPack.Serialization.MessagePackMember(18)]
        public Color BackgroundColor { get; set; }
        #endregion

        #region Backup Methods

        #region Process
        private void CreateBackgroundFillColor()
        {
            SolidBrush brush = GraphicsFactory.GetSolidBrush("BackFillTextBrush");
            m_backFillBrush = brush;
        }

        /// <summary>
        /// The rebuilt figure takes text, font, position and height from tf but BackgroundColor
        /// from this instance, then copies rotation, path points, style, boxes and fill color.
        /// </summary>
        private IFigure CopyFromBase(TextFigure tf)
        {
            BackFillTextFigure bft = new BackFillTextFigure(tf.Text, tf.FontFamilyName, new PointD(tf.X, tf.Y), tf.Height, BackgroundColor);
            bft.RotationAngle = tf.RotationAngle;
            bft.PathPoints = tf.PathPoints;
            bft.FontStyle = tf.FontStyle;
            bft.FitBox = tf.FitBox;
            bft.VisibleBox = tf.VisibleBox;
            bft.FillColor = tf.FillColor;

            return bft;
        }
        #endregion
        #endregion
    }
}
