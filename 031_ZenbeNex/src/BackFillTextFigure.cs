/*
 * Draws text over a filled background: Draw fills either the hit-test polygon or the fit box with
 * a brush, then lets the base class draw the text on top. Printing forces the fill to white by
 * setting m_enforceDraw around a Draw call. Every transform and the copy delegate to TextFigure
 * and then rebuild the result as a BackFillTextFigure carrying this figure's background color.
 * Message-pack unpacking reads the fields in a fixed order and accepts records with or without a
 * font width ratio.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Lemonade.Mathmatics;
using ZenbeNex.View;
using ZenbeNex.Util;
using MsgPack.Serialization;
using MsgPack;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// {flyout_icon_tip:BackFillTextFigure,category:Draw ,MemberAttribute:}
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class BackFillTextFigure : TextFigure, IUnpackable
    {
        /// <summary>
        /// Each constructor gets this brush by key from GraphicsFactory. Draw rewrites its color on
        /// every call before filling.
        /// </summary>
        private SolidBrush m_backFillBrush;

        /// <summary>
        /// {diDrawText, userdescription:Backfill text,MemberAttribute:}
        /// </summary>
        public BackFillTextFigure(string text, string fontFamilyName, FontStyle style, PointD position, double height, Color backgroundColor)
            : base(text, fontFamilyName, style, position, height)
        {
            BackgroundColor = backgroundColor;
            CreateBackgroundFillColor();

            Category = (int)FigureCategory.BackFillText;
        }

        /// <summary>
        /// {diDrawText, userdescription:Backfill text,MemberAttribute:}
        /// </summary>
        public BackFillTextFigure(string text, string fontFamilyName, PointD position, double height, Color backgroundColor)
            : base(text, fontFamilyName, position, height)
        {
            BackgroundColor = backgroundColor;
            CreateBackgroundFillColor();
            Category = (int)FigureCategory.BackFillText;
        }

        /// <summary>
        /// {diDrawText, userdescription:Backfill text,MemberAttribute:}
        /// </summary>
        public BackFillTextFigure(string text, PointD position, double height, Color backgroundColor)
            : base(text, position, height)
        {
            BackgroundColor = backgroundColor;
            CreateBackgroundFillColor();
            Category = (int)FigureCategory.BackFillText;
        }

        public BackFillTextFigure()
        {
            // Without arguments the background defaults to black.
            BackgroundColor = Color.Black;
            CreateBackgroundFillColor();
            Category = (int)FigureCategory.BackFillText;
        }

        #region interface IObject

        /// <summary>
        /// {diDrawText, userdescription:Backfill text,MemberAttribute:}
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // m_enforceDraw is set to true by PrintDraw, giving a white fill; otherwise the fill
            // uses BackgroundColor.
            if (m_enforceDraw)
                m_backFillBrush.Color = Color.White;
            else
                m_backFillBrush.Color = BackgroundColor;

            // The fill covers the hit-test polygon when there is one; without it, the fit box
            // rectangle is filled.
            if (m_hitTestPolygon != null)
            {
                PolygonDrawer polygon = DrawingConverter.GetPolygonDrawer(m_hitTestPolygon, vh);
                System.Drawing.PointF[] pts = polygon.Points;
                viewInfo.RenderGraphics.FillPolygon(m_backFillBrush, pts);
            }
            else
            {
                RectDrawer rect = DrawingConverter.GetRectangleDrawer(FitBox, vh);
                // The rectangle is filled when either side exceeds the minimum size, so a long,
                // thin box still gets its background.
                if (rect.Width > DrawingConverter.MinimumDrawDimension || rect.Height > DrawingConverter.MinimumDrawDimension)
                {
                    viewInfo.RenderGraphics.FillRectangle(m_backFillBrush, rect.X, rect.Y, rect.Width, rect.Height);
                }
            }

            // The base draw comes last so the text lands on top of the fill.
            base.Draw(viewInfo, vh);
        }

        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The flag is cleared after drawing so later screen draws use BackgroundColor again;
            // printing always reports success.
            m_enforceDraw = true;
            Draw(viewInfo, vh);
            m_enforceDraw = false;
            return true;
        }

        public override IFigure Copy()
        {
            // The base class does the work and returns a TextFigure, which CopyFromBase rebuilds
            // as a BackFillTextFigure.
            TextFigure figure = base.Copy() as TextFigure;
            return CopyFromBase(figure);
        }

        public override IFigure MirrorX(double baseY)
        {
            TextFigure figure = base.MirrorX(baseY) as TextFigure;
            return CopyFromBase(figure);
        }

        public override IFigure MirrorY(double baseX)
        {
            TextFigure figure = base.MirrorY(baseX) as TextFigure;
            return CopyFromBase(figure);
        }

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            TextFigure figure = base.Mirror(axis, baseValue) as TextFigure;
            return CopyFromBase(figure);
        }

        public override IFigure Mirror(PointD s, PointD e)
        {
            TextFigure figure = base.Mirror(s, e) as TextFigure;
            return CopyFromBase(figure);
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            TextFigure figure = base.ScaleAt(factor, at) as TextFigure;
            return CopyFromBase(figure);
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            TextFigure figure = base.RotateAt(angle, at) as TextFigure;
            return CopyFromBase(figure);
        }
        #endregion

        /// <summary>
        /// Reports the back-fill text category, matching the Category set by every constructor.
        /// </summary>
        public override int GeomType
        {
            get
            {
                return (int)FigureCategory.BackFillText;
            }
        }


        /// <summary>
        /// {category:BackFillTextFigure, userdescription:BackgroundColor,MemberAttribute:}
        /// </summary>
        [MessagePackMember(18)]
        [JsonProperty]
        public Color BackgroundColor { get; set; }

        private void CreateBackgroundFillColor()
        {
            SolidBrush brush = GraphicsFactory.GetSolidBrush("BackFillTextBrush");
            m_backFillBrush = brush;
        }

        /// <summary>
        /// Builds the new figure from the transformed text, font family, position and height, plus
        /// this figure's BackgroundColor. It then copies rotation, path points, font style, both
        /// boxes, fill color and width ratio; all other properties keep what the constructor set.
        /// </summary>
        private IFigure CopyFromBase(TextFigure tf)
        {
            BackFillTextFigure backFillText = new BackFillTextFigure(tf.Text, tf.FontFamilyName, new PointD(tf.X, tf.Y), tf.Height, BackgroundColor);
            backFillText.RotationAngle = tf.RotationAngle;
            backFillText.PathPoints = tf.PathPoints;
            backFillText.FontStyle = tf.FontStyle;
            backFillText.FitBox = tf.FitBox;
            backFillText.VisibleBox = tf.VisibleBox;
            backFillText.FillColor = tf.FillColor;
            backFillText.FontWidthRatio = tf.FontWidthRatio;
            return backFillText;
        }

        #region IUnpackable impletions

        /// <summary>
        /// Fields arrive in a fixed order: stroke settings, rotation, tag, category and id, then
        /// position, height, text, fill color and font data. Every value is read into a local
        /// before any property is assigned.
        /// </summary>
        public void UnpackFromMessage(Unpacker unpacker)
        {
            bool isArrayHeader = unpacker.IsArrayHeader;
            // Moves past the header to the first element of the record.
            unpacker.Read();
            //UniqueName
            string uniqueName;
            unpacker.ReadString(out uniqueName);
            //DashPatternName
            string dashPatternName;
            unpacker.ReadString(out dashPatternName);
            //strokeColor
            int strokeColor;
            unpacker.ReadInt32(out strokeColor);
            //StrokeDashStyle
            string dashStyle;
            unpacker.ReadString(out dashStyle);
            //StrokeThickness
            double strokeThickness;
            unpacker.ReadDouble(out strokeThickness);
            //RotationAngle
            double rotationAngle;
            unpacker.ReadDouble(out rotationAngle);
            //Tag
            MessagePackObject tag;
            unpacker.ReadObject(out tag);
            //Category
            int category;
            unpacker.ReadInt32(out category);
            //DataId
            string dataId;
            unpacker.ReadString(out dataId);
            //X
            double x;
            unpacker.ReadDouble(out x);
            //Y
            double y;
            unpacker.ReadDouble(out y);
            //Height
            double height;
            unpacker.ReadDouble(out height);
            //Text
            string text;
            unpacker.ReadString(out text);
            //FillColor
            int fillColor;
            unpacker.ReadInt32(out fillColor);
            //FontFamilyName
            string fontFamilyName;
            unpacker.ReadString(out fontFamilyName);
            //FontStyle
            string fontStyleName;
            unpacker.ReadString(out fontStyleName);
            //FontWidthRatio
            double fontWidthRatio = 1;
            int backgroundColor;
            // An 18-item record has no font width ratio, so the background color follows the font
            // style directly and the ratio stays 1. Any other count reads the ratio first.
            if (unpacker.ItemsCount == 18)
            {
                unpacker.ReadInt32(out backgroundColor);
            }
            else
            {
                unpacker.ReadDouble(out fontWidthRatio);
                unpacker.ReadInt32(out backgroundColor);
            }

            UniqueName = uniqueName;
            DashPatternName = dashPatternName;
            // Colors are stored as ARGB integers and enum values as their names. Enum.Parse throws
            // on an unknown name, after the properties before it have already been set.
            StrokeColor = Color.FromArgb(strokeColor);
            StrokeDashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), dashStyle);
            StrokeThickness = (float)strokeThickness;
            RotationAngle = rotationAngle;
            Tag = tag;
            Category = category;
            DataId = dataId;
            X = x;
            Y = y;
            Height = height;
            Text = text;
            FillColor = Color.FromArgb(fillColor);
            FontFamilyName = fontFamilyName;
            FontStyle = (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), fontStyleName);
            // The ratio is narrowed from double to float.
            FontWidthRatio = (float)fontWidthRatio;
            BackgroundColor = Color.FromArgb(backgroundColor);
        }
        #endregion
    }
}
