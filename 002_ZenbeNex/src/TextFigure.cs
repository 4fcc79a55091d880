/*
 * Represents a piece of text placed in world coordinates by an anchor point (X, Y), a height and a
 * rotation angle, and draws, hit-tests, clips, moves, copies, mirrors, scales and rotates it.
 * Drawing converts world positions to pixels through the view handler and either renders the
 * glyphs through a scaled and rotated Graphics transform or, when the pixel height is small, draws
 * only an outline. For rotated text a four-point polygon in m_hitTestPolygon, also exposed as
 * PathPoints, is used for hit testing, clipping and outline drawing, and SetBoundBoxes, Move, Save
 * and the transform methods keep it in step with the anchor. Mirror, ScaleAt, RotateAt and Copy
 * return new figures, while Move and Save change this one. State is restored from MessagePack by
 * UnpackFromMessage in a fixed read order, or through the attributed properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Serialization;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using MsgPack;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace ZenbeNex
{
    /// <summary>
    /// Opt-in serialization means Json.NET writes only the members marked JsonProperty, which are
    /// the eight text properties below; the MessagePackMember indexes 10 to 17 fix their positions
    /// among the packed members.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TextFigure : BaseFigure, IText, IHitTestBoundary, IUnpackable
    {
        /// <summary>
        /// the Text hit test range polygon, contains four points
        /// </summary>

        public PointD[] m_hitTestPolygon;
        /// <summary>
        /// Font passed to DrawString and MeasureString; it is replaced through the Font property
        /// whenever FontFamilyName or FontStyle is assigned, so it follows those two values.
        /// </summary>
        private Font m_font;
        /// <summary>
        /// Pen taken from GraphicsFactory under a fixed key; Draw sets its colour to FillColor
        /// before each use, so the colour given in the constructors does not last past the first
        /// draw.
        /// </summary>
        private readonly Pen m_pen;
        /// <summary>
        /// Brush taken from GraphicsFactory under the same key as the pen; Draw also sets its
        /// colour to FillColor before each use.
        /// </summary>
        private readonly SolidBrush m_fillBrush;
        /// <summary>
        /// When true, HighlightDraw renders the glyphs whatever their pixel height and then
        /// returns; PrintDraw turns it on only for the length of one Draw call.
        /// </summary>
        public bool m_enforceDraw;

        #region SerializeField
        /// <summary>
        /// World x of the text anchor; Move, ScaleAt and RotateAt move this point, and
        /// SetBoundBoxes rotates the box corners about it.
        /// </summary>
        private double m_x;
        private double m_y;
        /// <summary>
        /// Text height in world units; HighlightDraw converts it to pixels, and ScaleAt multiplies
        /// it by the scale factor.
        /// </summary>
        private double m_height;
        private string m_text;
        private Color m_fillColor;
        /// <summary>
        /// Default family used by the parameterless constructor to pick a font before any other
        /// family is assigned.
        /// </summary>
        private string m_fontFamilyName = "Arial";
        private FontStyle m_fontStyle = FontStyle.Regular;
        /// <summary>
        /// Horizontal stretch applied on top of the pixel height when drawing; constructors set it
        /// to 1, and HighlightDraw raises any value below 0.1 to 0.1.
        /// </summary>
        private float m_fontWidthRatio;
        #endregion
        #region ctor
        /// <summary>
        /// Full constructor that the other constructors and Copy, ScaleAt and RotateAt build on.
        /// </summary>
        public TextFigure(string text, string fontFamilyName, FontStyle style, PointD position, double height)
        {
            // Same value that GeomType returns and that Copy assigns again.
            Category = -86;

            m_font = GraphicsFactory.GetFont(fontFamilyName, style);
            m_pen = GraphicsFactory.GetPen("TextFigureID");
            m_pen.Color = Color.Cyan;
            m_pen.Width = StrokeThickness;
            m_pen.DashStyle =  StrokeDashStyle;


            // Each of these two setters fetches a font again; the style setter runs second, so
            // m_font ends as the font for the given family and style together.
            FontFamilyName = fontFamilyName;
            FontStyle = style;
            Text = text;
            X = position.X;
            Y = position.Y;
            Height = height;
            StrokeColor = FillColor;
            FillColor = Color.Cyan;
            // The brush is fetched here, after FillColor has been set, so it starts with that
            // colour.
            SolidBrush brh = GraphicsFactory.GetSolidBrush("TextFigureID");
            brh.Color = FillColor;
            m_fillBrush = brh;
            FontWidthRatio = 1;
            m_enforceDraw = false;
        }

        /// <summary>
        /// Uses the regular style.
        /// </summary>
        public TextFigure(string text, string fontFamilyName, PointD position, double height)
            : this(text, fontFamilyName, FontStyle.Regular, position, height)
        {

        }
        /// <summary>
        /// Uses the Arial family and the regular style.
        /// </summary>
        public TextFigure(string text, PointD position, double height)
            : this(text, "Arial", FontStyle.Regular, position, height)
        {

        }
        /// <summary>
        /// Leaves the text, position and height at their default values; the font comes from the
        /// default family and style fields.
        /// </summary>
        public TextFigure()
        {
            Category = -86;

            m_font = GraphicsFactory.GetFont(FontFamilyName, FontStyle);
            m_pen = GraphicsFactory.GetPen("TextFigureID");
            // m_fillColor is still the default Color value here, so the pen and brush start with
            // it until Draw sets them.
            m_pen.Color =  FillColor;
            m_pen.Width =  StrokeThickness;
            m_pen.DashStyle = StrokeDashStyle;

            SolidBrush brh = GraphicsFactory.GetSolidBrush("TextFigureID");
            brh.Color = FillColor;
            m_fillBrush = brh;
            FontWidthRatio = 1;
            m_enforceDraw = false;
        }
        #endregion



        #region IDrawable members
        /// <summary>
        /// Draws with this figure's own pen and brush after setting both to the current FillColor,
        /// so a FillColor change shows on the next draw.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            m_fillBrush.Color = FillColor;
            m_pen.Color = FillColor;
            HighlightDraw(viewInfo.RenderGraphics, vh, m_pen, m_fillBrush);
        }

        /// <summary>
        /// Chooses one of three results by the text height in pixels: glyphs above
        /// DrawableMaxFontHeight or when forced, nothing below MinAllowFontHeight, and an outline
        /// in between.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            if (string.IsNullOrEmpty(Text)) return;
            if (pen == null || brush == null) return;
            double wrdPosx = X;
            double wrdPosy = Y;
            // realHeightPix is the pixel y of the anchor minus the pixel y of the top; it is
            // positive when the view maps larger world y to smaller pixel y, e.g. anchor at pixel
            // 200 and top at pixel 180 gives 20.
            double tessellateX = vh.XPositionToPixel(wrdPosx);
            double tessellateY = vh.YPositionToPixel(wrdPosy);
            double heightPix = vh.YPositionToPixel(wrdPosy + Height);
            double realHeightPix = tessellateY - heightPix;
            double textRotateAngle = GeometryUtil.GetTextRotateAngle(RotationAngle);
            double radian = MathUtil.DegreeToRadian(textRotateAngle);

            double rotatedXPointx = 0;
            double rotatedXPointy = 0;
            // The top point of the unrotated text is rotated with Height and the angle; its pixel
            // offset from the anchor is used below to shift the drawing origin.
            GeometryUtil.GetRotatePoint(wrdPosx, wrdPosy + Height, Height, radian, ref rotatedXPointx, ref rotatedXPointy);
            double rotatedX = vh.XPositionToPixel(rotatedXPointx);
            double rotatedY = vh.YPositionToPixel(rotatedXPointy);

            if (brush == null)
            {
                brush = m_fillBrush;
            }

            if (realHeightPix > GraphicsDefine.DrawableMaxFontHeight || m_enforceDraw)

            {
                // Transforms compose in order: a shift by the negated offset of the rotated point,
                // a move of the origin to the anchor x and the top pixel y, a rotation by the
                // negated angle, then the scale.
                gfx.TranslateTransform(-(float)(rotatedX - tessellateX), -(float)(rotatedY - tessellateY));
                gfx.TranslateTransform((float)tessellateX, (float)heightPix);
                gfx.RotateTransform((float)-RotationAngle);
                // A ratio below 0.1 is raised to 0.1 and written back to the property, so the
                // horizontal scale cannot fall to zero or below.
                if (FontWidthRatio < 0.1) FontWidthRatio = 0.1f;
                // The font's own size is multiplied by realHeightPix vertically and by
                // realHeightPix times FontWidthRatio horizontally; at 20 pixels and ratio 0.5 the
                // factors are 10 and 20.
                gfx.ScaleTransform((float)realHeightPix * FontWidthRatio, (float)realHeightPix);
                gfx.DrawString(Text, m_font, brush, 0, 0);
                // Resets to the identity matrix so later drawing on this Graphics is not shifted,
                // rotated or scaled; any transform the caller had set is cleared as well.
                gfx.ResetTransform();

                if (m_enforceDraw) return;
            }
            else if (realHeightPix < GraphicsDefine.MinAllowFontHeight)
            {
                // Text shorter than MinAllowFontHeight pixels is not drawn at all, not even as an
                // outline.
                return;
            }
            else
            {
                // Rotated text is outlined with its stored polygon; when that polygon is null
                // nothing is drawn.
                if (System.Math.Abs(RotationAngle) > 0)
                {
                    if (m_hitTestPolygon != null)
                    {
                        DrawUtil.DrawPolygon(gfx, pen, vh, m_hitTestPolygon);
                    }
                }
                else
                {
                    // MeasureString gives the size at the font's own size, and multiplying by
                    // realHeightPix matches the glyph scale; a 0.6 by 1.2 measure at 20 pixels
                    // gives a 12 by 24 rectangle drawn down from the top pixel.
                    SizeF boundBox = gfx.MeasureString(Text, m_font);
                    double textWidthPix = boundBox.Width * realHeightPix;
                    double textHeightPix = boundBox.Height * realHeightPix;
                    gfx.DrawRectangle(pen, (float)tessellateX, (float)heightPix, (float)textWidthPix, (float)textHeightPix);
                }
            }
        }

        /// <summary>
        /// Draws the highlight first, then an outline: the polygon for rotated text that has one,
        /// otherwise the FitBox converted to pixels.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
            if (System.Math.Abs(RotationAngle) > 0 && m_hitTestPolygon != null)
            {
                DrawUtil.DrawPolygon(gfx, pen, vh, m_hitTestPolygon);
            }
            else
            {
                if (string.IsNullOrEmpty(Text)) return;
                IRectangle2D box = FitBox;
                float left = (float)vh.XPositionToPixel(box.Left);
                float bottom = (float)vh.YPositionToPixel(box.Bottom);
                float right = (float)vh.XPositionToPixel(box.Right);
                float top = (float)vh.YPositionToPixel(box.Top);
                float width = right - left;
                // Pixel top is subtracted from pixel bottom because pixel y grows the other way
                // from world y; if the view maps them otherwise, width or height comes out
                // negative and nothing is drawn.
                float height = bottom - top;
                if (width < 0 || height < 0) return;
                gfx.DrawRectangle(pen, left, top, width, height);
            }
        }

        /// <summary>
        /// Turns on m_enforceDraw for one Draw call so the glyphs print at any pixel size, then
        /// turns it off; it returns true in every case.
        /// </summary>
        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            m_enforceDraw = true;
            Draw(viewInfo,vh);
            m_enforceDraw = false;
            return true;
        }

        /// <summary>
        /// The anchor is the only snap point, reported as an End point; x and y receive the anchor
        /// even when the rectangle does not contain it.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.End;
            x = X;
            y = Y;
            return rect.Contains(X, Y);
        }
        #endregion
        #region hittest
        /// <summary>
        /// Rotated text that has a polygon is hit by point-in-polygon; unrotated text, or rotated
        /// text without a polygon, is hit by containment in VisibleBox.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (System.Math.Abs(RotationAngle) > 0)
            {
                if (m_hitTestPolygon != null)
                {
                    return GeometryUtil.IsPointInPolygon(hitInfo.WorldPointX, hitInfo.WorldPointY, m_hitTestPolygon);
                }
            }
            return this.VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY);
        }
        #endregion

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // Within one degree of 0, 90, 180 or 270 the FitBox is treated as matching the text,
            // so a box intersection is used; e.g. 90.5 takes this path while 45 or a negative
            // angle goes on to the polygon tests.
            if ((this.RotationAngle >= 0.0 && this.RotationAngle < 1.0) || (this.RotationAngle > 89.0 && this.RotationAngle < 91.0) || (this.RotationAngle > 179.0 && this.RotationAngle < 181.0) || (this.RotationAngle > 269.0 && this.RotationAngle < 271.0))
            {
                return FitBox.Intersect(clipRect);
            }

            double startx = 0, starty = 0, endx = 0, endy = 0;
            // With a four-point polygon this gives three edges, 0 to 1, 1 to 2 and 2 to 3, of the
            // clip rectangle; the closing edge 3 to 0 is tested after the loop.
            int count = m_hitTestPolygon.Length - 1;
            for (int i = 0; i < count; i++)
            {
                startx = clipRectPoints[i].X;
                starty = clipRectPoints[i].Y;
                endx = clipRectPoints[i + 1].X;
                endy = clipRectPoints[i + 1].Y;
                if (this.IntersectionWithHitTestPolygon(startx, starty, endx, endy)) return true;
            }
            startx = clipRectPoints[3].X;
            starty = clipRectPoints[3].Y;
            endx = clipRectPoints[0].X;
            endy = clipRectPoints[0].Y;
            if (this.IntersectionWithHitTestPolygon(startx, starty, endx, endy)) return true;

            // With no crossing edges, one shape may still lie wholly inside the other.
            if (clipRect.Contains(m_hitTestPolygon[0].X, m_hitTestPolygon[0].Y)) return true;
            // Since no edges cross, testing one corner of each shape is enough to tell whether
            // either lies wholly inside the other.
            if (GeometryUtil.IsPointInPolygon(clipRectPoints[0].X, clipRectPoints[0].Y, m_hitTestPolygon)) return true;

            return false;
        }

        #region common public methods

        /// <summary>
        /// base.Move updates the base figure's state; here the anchor and every polygon point shift
        /// by the same delta so the polygon stays aligned with the text.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            X += delta.X;
            Y += delta.Y;
            if (m_hitTestPolygon != null)
            {
                for (int i = 0; i < m_hitTestPolygon.Length; i++)
                {
                    m_hitTestPolygon[i].X += delta.X;
                    m_hitTestPolygon[i].Y += delta.Y;
                }
            }
        }
        #endregion
        #region figure transform
        // transform figures methods

        public override void Save(IFigure figure)
        {
            // Copies the angle, anchor, text, font, height and ratio from another TextFigure into
            // this one; colours, tag and boxes are not copied, and input that is not a TextFigure
            // is ignored.
            TextFigure fig = figure as TextFigure;
            if (fig != null)
            {
                RotationAngle = fig.RotationAngle;
                X = fig.X;
                Y = fig.Y;
                Text = fig.Text;
                FontFamilyName = fig.FontFamilyName;
                FontStyle = fig.FontStyle;
                Height = fig.Height;
                FontWidthRatio = fig.FontWidthRatio;
                // A source with no polygon clears this figure's polygon too, so an old polygon is
                // not left behind.
                if (fig.PathPoints!=null)
                {
                    int count = fig.PathPoints.Length;
                    PointD[] ptPosition = new PointD[count];
                    fig.PathPoints.CopyTo(ptPosition, 0);
                    m_hitTestPolygon = ptPosition;
                }else
                {
                    m_hitTestPolygon = null;
                }
                
            }
        }
        /// <summary>
        /// Builds the copy through the full constructor, then sets the colour, angle, new box
        /// objects, ratio and polygon on it.
        /// </summary>
        public override IFigure Copy()
        {
            TextFigure cp = new TextFigure(Text, FontFamilyName, FontStyle, new PointD(X, Y), Height);
            cp.FillColor = FillColor;
            cp.RotationAngle = RotationAngle;
            cp.FitBox = new Rectangle2D(FitBox);
            cp.VisibleBox = new Rectangle2D(VisibleBox);
            cp.FontWidthRatio = FontWidthRatio;
            if (PathPoints!=null)
            {
                int count = m_hitTestPolygon.Length;
                PointD[] ptPosition = new PointD[count];
                PathPoints.CopyTo(ptPosition, 0);
                cp.PathPoints = ptPosition;
            }


            // Category is set again to the fixed value the constructors use rather than taken from
            // this figure.
            cp.Category = -86;
            // Only a non-empty string tag is carried over; a tag of any other type is left off the
            // copy.
            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag)) 
            {
                cp.Tag = tag;
            }

            return cp;
        }

        /// <summary>
        /// Mirrors across a horizontal line at baseY.
        /// </summary>
        public override ZenbeNex.IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        /// <summary>
        /// Mirrors across a vertical line at baseX.
        /// </summary>
        public override ZenbeNex.IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        /// <summary>
        /// Flips only the VisibleBox centre, moves a copy so its centre lands on the flipped point,
        /// then rotates that copy about its new centre to turn the text direction.
        /// </summary>
        public override ZenbeNex.IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] position = new PointD[] { new PointD(VisibleBox.CenterX, VisibleBox.CenterY) };
            PointD[] points;
            if (axis == Axis.X)
                points = GeometryUtil.GetFlipPointsByAxisX(position, baseValue);
            else
                points = GeometryUtil.GetFlipPointsByAxisY(position, baseValue);
            // If the flip helper returns null, null is returned and no copy is made.
            if (points == null) return null;
            double flipX = points[0].X;
            double flipY = points[0].Y;
            IFigure fig = Copy();
            Vector2D v = new Vector2D(flipX - VisibleBox.CenterX, flipY - VisibleBox.CenterY);
            fig.Move(v);
            PointD p = new PointD(fig.VisibleBox.CenterX, fig.VisibleBox.CenterY);
            double angle = 0;
            // The added angle depends on the quadrant: 30 degrees gets 300 and ends at 330, and
            // 120 gets minus 60 and ends at 60, after RotateAt adds and adjusts the result.
            if (fig.RotationAngle >= 0 && fig.RotationAngle < 90)
            {
                angle = 360 - fig.RotationAngle * 2;
            }
            else if (fig.RotationAngle >= 90 && fig.RotationAngle < 180)
            {
                angle = 180 - fig.RotationAngle * 2;
            }
            else if (fig.RotationAngle >= 180 && fig.RotationAngle < 270)
            {
                angle = 540 - fig.RotationAngle * 2;
            }
            else
            {
                angle = 360 - fig.RotationAngle * 2;
            }
            fig = fig.RotateAt(angle, p);
            return fig;
        }

        /// <summary>
        /// Scales the anchor, the stored polygon and the corners of the FitBox about the given
        /// point; with factor 2 about the origin, anchor (1, 1) becomes (2, 2) and height 3 becomes
        /// 6.
        /// </summary>
        public override ZenbeNex.IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] scalePoint = GeometryUtil.GetScaleAtPoints(new PointD[] { new PointD(X, Y) }, factor, at);
            PointD[] newPoints = null;
            if (m_hitTestPolygon != null)
            {
                newPoints = GeometryUtil.GetScaleAtPoints(m_hitTestPolygon, factor, at);
            }
            PointD[] hitTestPolygon = GeometryUtil.GetTextHitTestRect4Points(FitBox);
            hitTestPolygon = GeometryUtil.GetScaleAtPoints(hitTestPolygon, factor, at);
            double newHeight = Height * factor;
            // Both boxes of the new figure are the bounding box of the scaled FitBox corners.
            Rectangle2D box = new Rectangle2D(GeometryUtil.GetFitBoundBox(hitTestPolygon));
            TextFigure textFig = new TextFigure(Text, FontFamilyName, FontStyle, scalePoint[0], newHeight);
            textFig.FillColor = FillColor;
            textFig.RotationAngle = RotationAngle;
            textFig.FitBox = new Rectangle2D(box);
            textFig.VisibleBox = new Rectangle2D(box);
            textFig.FontWidthRatio = FontWidthRatio;
            // The scaled polygon is set only when this figure has one, so unrotated text without a
            // polygon stays without one.
            if (newPoints != null)
            {
                textFig.PathPoints = newPoints;
            }
            textFig.Category = Category;
            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag)) 
            {
                textFig.Tag = tag;
            }
            return textFig;
        }

        /// <summary>
        /// Returns a new figure turned by angle degrees about the given point, with the text angle
        /// normalised and the polygon and boxes rebuilt.
        /// </summary>
        public override ZenbeNex.IFigure RotateAt(double angle, PointD at)
        {
            // angleDiff holds the current angle in radians; the anchor is first turned back by it
            // and then forward by the new total angle.
            double angleDiff = MathUtil.DegreeToRadian(RotationAngle);
            double textAngle = RotationAngle + angle;
            // text angle range must from 0 to 360
            textAngle = GeometryUtil.GetAdjustAngle(textAngle);
            double radian = MathUtil.DegreeToRadian(textAngle);

            PointD point = GeometryUtil.GetRotatePointByRadian(at, new PointD(X, Y), -angleDiff);
            // The net turn of the anchor equals the added angle: at 30 degrees plus 60, the anchor
            // turns by minus 30 and then plus 90.
            PointD newPoint = GeometryUtil.GetRotatePointByRadian(at, point, radian);

            PointD[] hitTestPoints = new PointD[4];
            // Rotated text undoes its stored polygon, which must hold four points here; unrotated
            // text builds four corners from the FitBox instead.
            if (System.Math.Abs(RotationAngle) > 0)
            {
                hitTestPoints[0] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[0], -angleDiff);
                hitTestPoints[1] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[1], -angleDiff);
                hitTestPoints[2] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[2], -angleDiff);
                hitTestPoints[3] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[3], -angleDiff);
            }
            else
            {
                hitTestPoints = GeometryUtil.GetTextHitTestRect4Points(FitBox);
            }
            PointD[] newHitTestPoints = new PointD[] { new PointD(), new PointD(), new PointD(), new PointD() };
            int count = hitTestPoints.Length;
            for (int i = 0; i < count; i++)
            {
                PointD tempPoint = GeometryUtil.GetRotatePointByRadian(at, hitTestPoints[i], radian);
                newHitTestPoints[i].X = tempPoint.X;
                newHitTestPoints[i].Y = tempPoint.Y;
            }

            // FitBox and VisibleBox of the result are the bounding box of the turned polygon.
            Rectangle2D box = new Rectangle2D(GeometryUtil.GetFitBoundBox(newHitTestPoints));

            TextFigure textFig = new TextFigure(Text, FontFamilyName, FontStyle, newPoint, Height);
            textFig.FillColor = FillColor;
            textFig.RotationAngle = textAngle;
            textFig.FitBox = new Rectangle2D(box);
            textFig.VisibleBox = new Rectangle2D(box);
            textFig.FontWidthRatio = FontWidthRatio;
            // The polygon is kept on the result only when the final angle is not zero.
            if (System.Math.Abs(textAngle) > 0)
            {
                textFig.PathPoints = newHitTestPoints;
            }
            textFig.Category = Category;
            string tag = Tag as string;
            if (!string.IsNullOrEmpty(tag)) 
            {
                textFig.Tag = tag;
            }
            return textFig;
        }

        /// <summary>
        /// identify whether this figure is the same with other(only Geometry parameter).
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool IsSameGeometry(IFigure other)
        {
            // Compares the FitBox position and size and the rotation angle only; text, font and
            // height are not compared.
            TextFigure otherFig = other as TextFigure;
            if (otherFig == null) return false;
            
            IRectangle2D otherFitBox = otherFig.FitBox;
            // The comparer's count of five is set before the five values are added at indexes 0 to
            // 4.
            GeomParamComparer.NumOfParameter = 5;
            GeomParamComparer.AddCompareParameter(0, this.FitBox.X, otherFitBox.X);
            GeomParamComparer.AddCompareParameter(1, this.FitBox.Y, otherFitBox.Y);
            GeomParamComparer.AddCompareParameter(2, this.FitBox.Width, otherFitBox.Width);
            GeomParamComparer.AddCompareParameter(3, this.FitBox.Height, otherFitBox.Height);
            GeomParamComparer.AddCompareParameter(4, this.RotationAngle,otherFig.RotationAngle);
            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// compute FitBox for text, and VisibleBox of BaseFigure. 
        /// </summary>
        public override void SetBoundBoxes(IRectangle2D box)
        {
            // Both boxes start as the given box and are then replaced by the bounding box of the
            // rotated polygon.
            VisibleBox = new Rectangle2D(box);
            FitBox = new Rectangle2D(box);
            if (System.Math.Abs(RotationAngle) >= 0)
            {
                // The box corners are rotated about the anchor by the current angle; at 0 degrees
                // the polygon equals the corners and both boxes stay the given box.
                PointD[] hitTestPoints = GeometryUtil.GetTextHitTestRect4Points(box);
                PointD position = new PointD(X, Y);
                int count = hitTestPoints.Length;
                double textAngle = MathUtil.DegreeToRadian(RotationAngle);
                for (int i = 0; i < count; i++)
                {
                    hitTestPoints[i] = GeometryUtil.GetRotatePointByRadian(position, hitTestPoints[i], textAngle);
                }
                m_hitTestPolygon = hitTestPoints;
                VisibleBox = new Rectangle2D( GeometryUtil.GetFitBoundBox(m_hitTestPolygon));
                FitBox = new Rectangle2D(VisibleBox);
            }else
	        {
                m_hitTestPolygon = null;
	        }
        }
        #endregion
        #region properties
        /// <summary>
        /// Gets and sets the polygon array itself with no copy, so a figure that takes an array
        /// shares it with whoever passed it in.
        /// </summary>
        public PointD[] PathPoints
        {
            get
            {
                return m_hitTestPolygon;
            }
            set
            {
                m_hitTestPolygon = value;
            }
        }

        /// <summary>
        /// FillColor is taken only from a figure that implements IText; other figures give only the
        /// stroke settings.
        /// </summary>
        public override void SetStrokeStyle(IFigure figure)
        {
            StrokeColor = figure.StrokeColor;
            StrokeDashStyle = figure.StrokeDashStyle;
            StrokeThickness = figure.StrokeThickness;
            if (figure is IText)
            {
                FillColor = (figure as IText).FillColor;
            }
        }

        /// <summary>
        /// Unlike the overload above, this one always sets FillColor, because PenStyle carries a
        /// fill colour.
        /// </summary>
        public override void SetStrokeStyle(PenStyle style)
        {
            StrokeColor = style.Color;
            StrokeDashStyle = style.DashStyle;
            StrokeThickness = style.Width;

            FillColor = style.FillColor;
        }

        /// <summary>
        /// Packs the stroke colour, dash style, width and FillColor into a new PenStyle on each
        /// read.
        /// </summary>
        public override PenStyle StrokeStyle
        {
            get
            {
                PenStyle style = new PenStyle
                {
                    Color = StrokeColor,
                    DashStyle = StrokeDashStyle,
                    Width = StrokeThickness,
                    FillColor = FillColor
                };
                return style;
            }
        }

        public override int GeomType
        {
            get { return -86; }
        }

        /// <summary>
        /// Each of the two property setters already fetches a font, and the last line fetches it
        /// once more for the family and style together.
        /// </summary>
        public void SetFont(string fontFamilyName, FontStyle fontStyle)
        {
            this.FontFamilyName = fontFamilyName;
            this.FontStyle = fontStyle;
            this.Font = GraphicsFactory.GetFont(fontFamilyName, fontStyle);
        }

        [JsonProperty]
        [MessagePackMember(10)]
        public double X
        {
            get { return m_x; }
            set { m_x = value; }
        }

        [JsonProperty]
        [MessagePackMember(11)]
        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        [MessagePackMember(12)]
        [JsonProperty]
        public double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        [MessagePackMember(13)]
        [JsonProperty]
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        [MessagePackMember(14)]
        [JsonProperty]
        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; }
        }

        [MessagePackMember(15)]
        [JsonProperty]
        public string FontFamilyName
        {
            get
            {
                return m_fontFamilyName;
            }
            set
            {
                m_fontFamilyName = value;
                // Uses the current style, so setting the family before the style gives a font for
                // the new family with the old style until the style is set.
                Font = GraphicsFactory.GetFont(FontFamilyName, FontStyle);
            }
        }

        [MessagePackMember(16)]
        [JsonProperty]
        public FontStyle FontStyle
        {
            get
            {
                return m_fontStyle;
            }
            set
            {
                m_fontStyle = value;
                // Uses the current family together with the new style.
                Font = GraphicsFactory.GetFont(FontFamilyName, m_fontStyle);
            }
        }

        [JsonProperty]
        [MessagePackMember(17)]
        public float FontWidthRatio
        {
            get { return m_fontWidthRatio; }
            set { m_fontWidthRatio = value; }
        }

        /// <summary>
        /// Not stored by XmlSerializer; it is rebuilt from the family name and style whenever
        /// either is assigned.
        /// </summary>
        [XmlIgnore]
        public Font Font
        {
            get
            {
                return m_font;
            }
            private set
            {
                m_font = value;
            }
        }

        #endregion

        #region functions
        /// <summary>
        /// Tests one segment against the polygon's four edges, 0 to 1, 1 to 2, 2 to 3 and 3 to 0,
        /// and returns true at the first crossing; the polygon needs at least four points.
        /// </summary>
        private bool IntersectionWithHitTestPolygon(double x0, double y0, double x1, double y1)
        {
            double x2 = 0, x3 = 0, y2 = 0, y3 = 0;
            int count = 3;
            for (int i = 0; i < count; i++)
            {
                x2 = m_hitTestPolygon[i].X;
                y2 = m_hitTestPolygon[i].Y;
                x3 = m_hitTestPolygon[i + 1].X;
                y3 = m_hitTestPolygon[i + 1].Y;
                PointD pt = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, x2, y2, x3, y3);
                if (pt.IsExist)
                {
                    return true;
                }
            }
            x2 = m_hitTestPolygon[3].X;
            y2 = m_hitTestPolygon[3].Y;
            x3 = m_hitTestPolygon[0].X;
            y3 = m_hitTestPolygon[0].Y;
            PointD pt1 = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, x2, y2, x3, y3);
            if (pt1.IsExist)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region serialization

        #region msgpark
        /// <summary>
        /// Reads the items in a fixed order that must match the order in which they were packed:
        /// nine base figure values, then anchor, height, text, fill colour, family, style and an
        /// optional ratio.
        /// </summary>
        public void UnpackFromMessage(Unpacker unpacker)
        {
            var isarray = unpacker.IsArrayHeader;

            // Read is called once before the field reads, and each following Read call takes the
            // next item.
            unpacker.Read();

            string uniqueName = null;
            unpacker.ReadString(out uniqueName);
            string dashPatternName = null;
            unpacker.ReadString(out dashPatternName);
            int strokeColor;
            // Colours are stored as ARGB integers and turned back with Color.FromArgb.
            unpacker.ReadInt32(out strokeColor);
            string strokeDashStyle = null;
            unpacker.ReadString(out strokeDashStyle);
            double strokeThickness;
            unpacker.ReadDouble(out strokeThickness);
            double rotationAngle;
            unpacker.ReadDouble(out rotationAngle);
            MessagePackObject tagObject;
            unpacker.ReadObject(out tagObject);
            int category;
            unpacker.ReadInt32(out category);
            string dataId = null;
            unpacker.ReadString(out dataId);
            double x;
            unpacker.ReadDouble(out x);
            double y;
            unpacker.ReadDouble(out y);
            double height;
            unpacker.ReadDouble(out height);
            string text;
            unpacker.ReadString(out text);
            int fillColor;
            unpacker.ReadInt32(out fillColor);
            string fontFamilyName;
            unpacker.ReadString(out fontFamilyName);
            string fontStyle;
            unpacker.ReadString(out fontStyle);
            double ratio = 1.0;
            // The ratio is read only when the header reports 18 items; otherwise it stays 1.0.
            if (unpacker.ItemsCount == 18) unpacker.ReadDouble(out ratio);
            // Values are assigned only after all reads finish, so an error while reading leaves
            // the figure's fields untouched.
            UniqueName = uniqueName;
            this.DashPatternName = dashPatternName;
            this.StrokeColor = Color.FromArgb(strokeColor);
            // Enum.Parse throws on a name that is not a DashStyle member, after the earlier
            // assignments have already been made.
            this.StrokeDashStyle = (DashStyle)System.Enum.Parse(typeof(DashStyle), strokeDashStyle);
            this.StrokeThickness = (float)strokeThickness;
            this.RotationAngle = rotationAngle;
            // A string tag is stored as a string, so Copy, ScaleAt and RotateAt, which carry only
            // string tags over, keep it.
            this.Tag = tagObject.IsTypeOf<string>() == true ? (object)tagObject.AsString() : tagObject;
            Category = category;
            DataId = dataId;
            this.X = x;
            this.Y = y;
            this.Height = height;
            this.Text = text;
            this.FillColor = Color.FromArgb(fillColor);
            // The family is set before the style, so the font is fetched twice and ends matching
            // both values.
            this.FontFamilyName = fontFamilyName;
            // Enum.Parse throws on a name that is not a FontStyle member, leaving the ratio unset.
            this.FontStyle = (FontStyle)System.Enum.Parse(typeof(FontStyle), fontStyle);
            this.FontWidthRatio = (float)ratio;
        }
        #endregion
        #endregion
    }
}
