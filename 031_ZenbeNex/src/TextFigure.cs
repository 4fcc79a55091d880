/*
 * Draws a text string at an anchor point (X, Y) whose Height is in world units, by scaling a font
 * through the Graphics transform so the glyphs follow the current zoom. When RotationAngle is
 * nonzero, a four-corner polygon (m_hitTestPolygon, also exposed as PathPoints) stands for the
 * text box in hit testing, clipping, moving and outline drawing; otherwise FitBox and VisibleBox
 * are used. ScaleAt, RotateAt and the mirror methods return new figures and leave this one as it
 * is, while Save pulls another figure's values into this one. Draw sets the pen and brush colours
 * and then calls HighlightDraw, and PrintDraw switches to a lower size threshold for that one
 * call. UnpackFromMessage reads the fields from a MessagePack array in a fixed order.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Resource;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Point = Lemonade.Mathmatics.PointD;
using Rectangle = System.Drawing.Rectangle;

namespace ZenbeNex
{
    /// <summary>
    /// With opt-in serialization, Json.NET writes only the members marked [JsonProperty]. The font,
    /// the pen, the brush and the hit-test polygon are therefore left out of JSON output.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TextFigure : BaseFigure, IText, IHitTestBoundary, MsgPack.IUnpackable
    {
        /// <summary>
        /// Holds the world-space corners of the rotated text box. RotateAt and
        /// IntersectionWithHitTestPolygon index elements 0 to 3 directly, so the array must hold at
        /// least four points whenever it is set. It may be null, and the drawing and hit-test paths
        /// then fall back to the boxes.
        /// </summary>
        public Point[] m_hitTestPolygon;
        private string m_fontFamilyName = "Arial";
        private FontStyle m_fontStyle = FontStyle.Regular;
        private Font m_font;
        private readonly Pen m_pen;
        private readonly SolidBrush m_fillBrush;

        /// <summary>
        /// When true, HighlightDraw uses GraphicsDefine.MinAllowFontHeight instead of
        /// DrawableMaxFontHeight as the pixel-height threshold for drawing real glyphs. PrintDraw
        /// raises it only for the length of one Draw call.
        /// </summary>
        public bool m_enforceDraw;

        #region constructor
        public TextFigure(string text, string fontFamilyName, FontStyle style, Point position, double height)
        {
            Category = GeometryType.TextFigure;
            m_font = GraphicsFactory.GetFont(fontFamilyName, style);

            m_pen = GraphicsFactory.GetPen("TextFigureID");
            lock (m_pen)
            {
                m_pen.Color = Color.Cyan;
                m_pen.Width = StrokeThickness;
                m_pen.DashStyle = StrokeDashStyle;
            }

            // The FontFamilyName and FontStyle setters each fetch Font again from GraphicsFactory,
            // which replaces the m_font set above. The family is set first, so the second fetch
            // uses the final family together with the new style.
            FontFamilyName = fontFamilyName;
            FontStyle = style;
            Text = text;
            X = position.X;
            Y = position.Y;
            Height = height;
            StrokeColor = FillColor;
            FillColor = Color.Cyan;

            SolidBrush brush = GraphicsFactory.GetSolidBrush("TextFigureID");
            lock (brush)
            {
                brush.Color = FillColor;
            }
            m_fillBrush = brush;

            // A ratio of 1 means HighlightDraw scales the glyphs equally in x and y.
            FontWidthRatio = 1f;

            m_enforceDraw = false;
        }

        public TextFigure(string text, string fontFamilyName, Point position, double height)
            : this(text, fontFamilyName, FontStyle.Regular, position, height)
        {
        }

        public TextFigure(string text, Point position, double height)
            : this(text, "Arial", FontStyle.Regular, position, height)
        {
        }

        /// <summary>
        /// Starts from the field defaults (Arial, Regular). Text, position and Height keep their
        /// type defaults until properties or UnpackFromMessage set them.
        /// </summary>
        public TextFigure()
        {
            Category = GeometryType.TextFigure;
            m_font = GraphicsFactory.GetFont(FontFamilyName, FontStyle);

            m_pen = GraphicsFactory.GetPen("TextFigureID");
            m_pen.Color = FillColor;
            m_pen.Width = StrokeThickness;
            m_pen.DashStyle = StrokeDashStyle;

            SolidBrush brush = GraphicsFactory.GetSolidBrush("TextFigureID");
            brush.Color = FillColor;
            m_fillBrush = brush;

            FontWidthRatio = 1f;

            m_enforceDraw = false;
        }
        #endregion

        #region override IFigure method
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The pen and the fill brush both take FillColor, so the outline fallbacks in
            // HighlightDraw appear in the same colour as the text.
            m_fillBrush.Color = FillColor;
            m_pen.Color = FillColor;
            HighlightDraw(viewInfo.RenderGraphics, vh, m_pen, m_fillBrush);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // An empty string or a missing pen or brush draws nothing.
            if (string.IsNullOrEmpty(Text)) return;
            if (pen == null || brush == null) return;

            double cx = X;
            double cy = Y;
            // ox and oy are the pixel position of the anchor, and left is the pixel y of the top
            // edge (cy + Height). For example, if world y 10 maps to pixel 200 and world y 12 maps
            // to pixel 180, a Height of 2 gives an expectHeight of 20 pixels. If the view maps y
            // the other way, expectHeight comes out negative.
            double ox = vh.XPositionToPixel(cx);
            double oy = vh.YPositionToPixel(cy);
            double left = vh.YPositionToPixel(cy + Height);
            double expectHeight = oy - left;

            double rotatedAngle = GeometryUtil.GetTextRotateAngle(RotationAngle);
            double a = MathUtil.DegreeToRadian(rotatedAngle);
            double rotatedX = 0.0;
            double rotatedY = 0.0;
            // The point one Height above the anchor is rotated by the adjusted angle, and its
            // pixel position (rpx, rpy) supplies the offset applied by the first
            // TranslateTransform below.
            GeometryUtil.GetRotatePoint(cx, cy + Height, Height, a, ref rotatedX, ref rotatedY);
            double rpx = vh.XPositionToPixel(rotatedX);
            double rpy = vh.YPositionToPixel(rotatedY);

            if (brush == null) { brush = m_fillBrush; }

            bool isDrawable = false;

            // Printing uses the smaller minimum height, so text can be printed at sizes where
            // on-screen drawing would fall back to an outline.
            if (m_enforceDraw)
            {
                if (expectHeight > GraphicsDefine.MinAllowFontHeight)
                    isDrawable = true;
            }
            else
            {
                if (expectHeight > GraphicsDefine.DrawableMaxFontHeight)
                    isDrawable = true;
            }

            if (isDrawable)
            {
                // GDI+ prepends each transform by default, so the glyph points are scaled first,
                // then rotated by -RotationAngle, then moved to (ox, left), and finally shifted by
                // the offset between the anchor and the rotated point.
                gfx.TranslateTransform((float)-(rpx - ox), (float)-(rpy - oy));
                gfx.TranslateTransform((float)ox, (float)left);
                gfx.RotateTransform((float)-RotationAngle);

                // The clamp writes back to the property, so a ratio below 0.1 stays at 0.1 after
                // the figure is drawn once.
                if (FontWidthRatio < 0.1)
                    FontWidthRatio = 0.1f;

                // Each font unit becomes expectHeight pixels tall, and the width is multiplied
                // further by FontWidthRatio. For example, an expectHeight of 20 with a ratio of
                // 0.8 gives a scale of (16, 20).
                gfx.ScaleTransform((float)expectHeight * FontWidthRatio, (float)expectHeight);

                // Any exception from DrawString is dropped, so ResetTransform below still runs.
                try
                {
                    gfx.DrawString(Text, m_font, brush, 0, 0);
                }
                catch
                {
                }

                // ResetTransform returns gfx to the identity matrix. Any transform the caller had
                // set on this Graphics is lost as well.
                gfx.ResetTransform();
            }
            else
            {
                // For text below the threshold, only an outline is drawn. Rotated text uses the
                // polygon when it exists and otherwise draws nothing. Unrotated text gets a
                // rectangle sized by MeasureString and multiplied by the same expectHeight used
                // for the glyphs.
                if (Math.Abs(RotationAngle) > 0.0)
                {
                    if (m_hitTestPolygon != null)
                    {
                        DrawUtil.DrawPolygon(gfx, pen, vh, m_hitTestPolygon);
                    }
                }
                else
                {
                    SizeF stringSize = gfx.MeasureString(Text, m_font);
                    double w = stringSize.Width * expectHeight;
                    double h = stringSize.Height * expectHeight;
                    gfx.DrawRectangle(pen, (int)ox, (int)left, (int)w, (int)h);
                }
            }
        }

        /// <summary>
        /// Draws the text first and then adds an outline: the polygon for rotated text, or else
        /// FitBox converted to pixels. In pixel space Bottom maps below Top, so a negative width or
        /// height means the box is inverted, and no rectangle is drawn.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
            if (Math.Abs(RotationAngle) > 0.0 && m_hitTestPolygon != null)
            {
                DrawUtil.DrawPolygon(gfx, pen, vh, m_hitTestPolygon);
            }
            else
            {
                if (string.IsNullOrEmpty(Text)) return;
                IRectangle2D boxRect = FitBox;

                float left = (float)vh.XPositionToPixel(boxRect.Left);
                float bottom = (float)vh.YPositionToPixel(boxRect.Bottom);
                float right = (float)vh.XPositionToPixel(boxRect.Right);
                float top = (float)vh.YPositionToPixel(boxRect.Top);

                float w = right - left;
                float h = bottom - top;

                if (w < 0 || h < 0) return;

                gfx.DrawRectangle(pen, left, top, w, h);
            }
        }

        public override bool PrintDraw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The flag is cleared after Draw returns, so only this call uses the print threshold.
            m_enforceDraw = true;
            Draw(viewInfo, vh);
            m_enforceDraw = false;

            return true;
        }

        /// <summary>
        /// The anchor (X, Y) is the only snap point, and the out values are set to it even when the
        /// rectangle misses.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            snapCatg = SnapPointCategory.SpecialPoint;
            x = X;
            y = Y;

            return rect.Contains(X, Y);
        }

        /// <summary>
        /// Rotated text with a polygon is tested against the polygon. All other cases, including
        /// rotated text with no polygon, use the axis-aligned VisibleBox.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (Math.Abs(RotationAngle) > 0.0)
            {
                if (m_hitTestPolygon != null)
                {
                    return GeometryUtil.IsPointInPolygon(hitInfo.WorldPointX, hitInfo.WorldPointY, m_hitTestPolygon);
                }
            }

            return VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY);
        }

        public override bool ClipTest(IRectangle2D clipRect, ref Point[] clipRectPoints)
        {
            // Within about one degree of 0, 90, 180 or 270 the box is close enough to
            // axis-aligned, so FitBox is tested directly. The 0 band covers only 0 up to 1, so an
            // angle such as 359.5 takes the polygon branch.
            if ((RotationAngle >= 0 && RotationAngle < 1) ||
                (RotationAngle > 89 && RotationAngle < 91) ||
                (RotationAngle > 179 && RotationAngle < 181) ||
                (RotationAngle > 269 && RotationAngle < 271))
            {
                return FitBox.Intersect(clipRect);
            }
            else
            {
                double x0, y0, x1, y1;
                // The polygon's length bounds the loop, but the loop indexes clipRectPoints. With
                // a four-point polygon this checks clip edges 0-1, 1-2 and 2-3, and the edge 3-0
                // is checked next. clipRectPoints must therefore have at least four points, and
                // m_hitTestPolygon must not be null in this branch.
                int pointCount = m_hitTestPolygon.Length - 1;
                for (int i = 0; i < pointCount; ++i)
                {
                    x0 = clipRectPoints[i].X;
                    y0 = clipRectPoints[i].Y;
                    x1 = clipRectPoints[i + 1].X;
                    y1 = clipRectPoints[i + 1].Y;

                    if (IntersectionWithHitTestPolygon(x0, y0, x1, y1)) return true;
                }

                x0 = clipRectPoints[3].X;
                y0 = clipRectPoints[3].Y;
                x1 = clipRectPoints[0].X;
                y1 = clipRectPoints[0].Y;

                if (IntersectionWithHitTestPolygon(x0, y0, x1, y1)) return true;

                // With no crossing edges, one shape may still lie wholly inside the other.
                if (clipRect.Contains(m_hitTestPolygon[0].X, m_hitTestPolygon[0].Y)) return true;
                // This second check covers a clip rectangle that lies wholly inside the rotated
                // text.
                if (GeometryUtil.IsPointInPolygon(clipRectPoints[0].X, clipRectPoints[0].Y, m_hitTestPolygon)) return true;

                return false;
            }
        }

        public override void Move(Vector2D delta)
        {
            // The base class moves its own state first, and then the anchor and every polygon
            // corner are shifted by the same delta.
            base.Move(delta);

            X += delta.X;
            Y += delta.Y;

            if (m_hitTestPolygon != null)
            {
                for (int i = 0; i < m_hitTestPolygon.Length; ++i)
                {
                    m_hitTestPolygon[i].X += delta.X;
                    m_hitTestPolygon[i].Y += delta.Y;
                }
            }
        }

        public override void Save(IFigure figure)
        {
            // A figure that is not a TextFigure is ignored. Only rotation, position, text, font,
            // height, width ratio and polygon are taken; colours, boxes and Tag keep their current
            // values.
            TextFigure textFigure = figure as TextFigure;
            if (textFigure != null)
            {
                // Base
                RotationAngle = textFigure.RotationAngle;

                // TextFigure
                X = textFigure.X;
                Y = textFigure.Y;
                Text = textFigure.Text;
                FontFamilyName = textFigure.FontFamilyName;
                FontStyle = textFigure.FontStyle;
                Height = textFigure.Height;
                FontWidthRatio = textFigure.FontWidthRatio;

                if (textFigure.PathPoints != null)
                {
                    // The polygon is copied into a new array, so later moves of this figure do not
                    // change the source figure's array.
                    int pathLength = textFigure.PathPoints.Length;
                    Point[] destArr = new Point[pathLength];
                    textFigure.PathPoints.CopyTo(destArr, 0);
                    m_hitTestPolygon = destArr;
                }
                else
                {
                    m_hitTestPolygon = null;
                }
            }
        }

        public override IFigure Copy()
        {
            // The constructor sets FillColor to cyan, and the initializer then overwrites it with
            // this figure's colour. Both boxes are built as new Rectangle2D objects, so the copy
            // does not share them.
            TextFigure copyFigure = new TextFigure(this.Text, this.FontFamilyName, this.FontStyle, new Point(this.X, this.Y), this.Height)
            {
                FillColor = this.FillColor,
                RotationAngle = this.RotationAngle,
                FitBox = new Rectangle2D(this.FitBox),
                VisibleBox = new Rectangle2D(this.VisibleBox)
            };
            copyFigure.FontWidthRatio = this.FontWidthRatio;
            copyFigure.DataId = this.DataId;

            if (this.PathPoints != null)
            {
                // PathPoints returns m_hitTestPolygon, so the length and the source array both
                // come from the same field.
                int pathLength = m_hitTestPolygon.Length;
                Point[] destArr = new Point[pathLength];
                this.PathPoints.CopyTo(destArr, 0);
                copyFigure.PathPoints = destArr;
            }

            copyFigure.Category = GeometryType.TextFigure;

            // Tag is carried over only when it is a non-empty string; any other Tag is left null
            // on the copy.
            string signValue = this.Tag as string;

            if (!string.IsNullOrEmpty(signValue))
            {
                copyFigure.Tag = signValue;
            }

            return copyFigure;
        }

        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        public override IFigure Mirror(Axis axis, double baseValue)
        {
            // Only the centre of VisibleBox is reflected. The text's shape is not reflected;
            // MirrorFigure recreates the mirrored look by moving and rotating a copy.
            Point[] s = { new Point(VisibleBox.CenterX, VisibleBox.CenterY) };
            Point[] t = axis == Axis.X ?
                GeometryUtil.GetFlipPointsByAxisX(s, baseValue) : GeometryUtil.GetFlipPointsByAxisY(s, baseValue);

            return MirrorFigure(t, axis);
        }

        /// <summary>
        /// This overload reflects across the line through s and e. MirrorFigure's default axis only
        /// affects figures tagged "MoldingDirectionSymbol".
        /// </summary>
        public override IFigure Mirror(Point s, Point e)
        {
            Point[] centerPoint = { new Point(VisibleBox.CenterX, VisibleBox.CenterY) };
            Point[] mirrorPoints = GeometryUtil.GetReflectionPointAtLine(centerPoint, s, e);

            return MirrorFigure(mirrorPoints);
        }

        /// <summary>
        /// Moves a copy so that its VisibleBox centre lands on the reflected point, then rotates it
        /// about that centre by newAngle. newAngle is a change added to the current angle, not the
        /// final angle.
        /// </summary>
        private IFigure MirrorFigure(Point[] mirrorPoints, Axis axis = Axis.X)
        {
            if (mirrorPoints == null) return null;

            double dx = mirrorPoints[0].X;
            double dy = mirrorPoints[0].Y;

            IFigure newFigure = Copy();

            Vector2D delta = new Vector2D(dx - VisibleBox.CenterX, dy - VisibleBox.CenterY);
            newFigure.Move(delta);
            Point center = new Point(newFigure.VisibleBox.CenterX, newFigure.VisibleBox.CenterY);

            double newAngle = 0;

            // For this tag, the angle changes by 180 only when it is exactly 90 or 270 for the X
            // axis, or exactly 0 or 180 for the Y axis. Every other case rotates by 0.
            if (newFigure.Tag != null && newFigure.Tag.ToString() == "MoldingDirectionSymbol")
            {
                if (axis == Axis.X && (newFigure.RotationAngle == 90 || newFigure.RotationAngle == 270))
                {
                    newAngle = 180;
                }
                else if (axis == Axis.Y && (newFigure.RotationAngle == 0 || newFigure.RotationAngle == 180))
                {
                    newAngle = 180;
                }
            }
            else
            {
                // The angle sum passed on depends on the quadrant. For example, 30 gives a change
                // of 300 and a sum of 330, 120 gives a sum of 60, 200 gives 340, and 300 gives 60.
                // The same rule applies to either axis.
                if (newFigure.RotationAngle >= 0 && newFigure.RotationAngle < 90)
                {
                    newAngle = 360 - (newFigure.RotationAngle * 2);
                }
                else if (newFigure.RotationAngle >= 90 && newFigure.RotationAngle < 180)
                {
                    newAngle = 180 - (newFigure.RotationAngle * 2);
                }
                else if (newFigure.RotationAngle >= 180 && newFigure.RotationAngle < 270)
                {
                    newAngle = 540 - (newFigure.RotationAngle * 2);
                }
                else
                {
                    newAngle = 360 - (newFigure.RotationAngle * 2);
                }
            }
            // RotateAt always returns a new figure, even when newAngle is 0.
            newFigure = newFigure.RotateAt(newAngle, center);

            return newFigure;
        }

        /// <summary>
        /// The anchor, the polygon and the four FitBox corners are all scaled about the same point,
        /// and Height is multiplied by the same factor. The new FitBox and VisibleBox are both the
        /// bounds of the scaled corners.
        /// </summary>
        public override IFigure ScaleAt(double factor, Point at)
        {
            Point[] centerPoint = GeometryUtil.GetScaleAtPoints(new Point[] { new Point(this.X, this.Y) }, factor, at);
            Point[] newPoints = null;

            if (this.m_hitTestPolygon != null)
            {
                newPoints = GeometryUtil.GetScaleAtPoints(this.m_hitTestPolygon, factor, at);
            }

            Point[] rectPoints = GeometryUtil.GetTextHitTestRect4Points(this.FitBox);
            rectPoints = GeometryUtil.GetScaleAtPoints(rectPoints, factor, at);

            double newHeight = this.Height * factor;
            Rectangle2D rect = new Rectangle2D(GeometryUtil.GetFitBoundBox(rectPoints));
            TextFigure textFigure = new TextFigure(this.Text, this.FontFamilyName, this.FontStyle, centerPoint[0], newHeight)
            {
                FillColor = this.FillColor,
                RotationAngle = this.RotationAngle,
                FitBox = new Rectangle2D(rect),
                VisibleBox = new Rectangle2D(rect)
            };

            textFigure.FontWidthRatio = this.FontWidthRatio;

            if (newPoints != null)
            {
                textFigure.PathPoints = newPoints;
            }

            textFigure.Category = this.Category;
            textFigure.DataId = this.DataId;
            string signValue = this.Tag as string;

            if (!string.IsNullOrEmpty(signValue))
            {
                textFigure.Tag = signValue;
            }

            return textFigure;
        }

        public override IFigure RotateAt(double angle, Point at)
        {
            // Both the anchor and the corners are first rotated back by the old angle about at,
            // then rotated by the new total angle. The net turn about at is therefore angle. For
            // example, an old angle of 30 plus 15 means undoing 30 and applying 45.
            double beforeRadian = MathUtil.DegreeToRadian(this.RotationAngle);
            double rotatedAngle = this.RotationAngle + angle;
            rotatedAngle = GeometryUtil.GetAdjustAngle(rotatedAngle);

            double rotateRadian = MathUtil.DegreeToRadian(rotatedAngle);
            Point rotationCenter = GeometryUtil.GetRotatePointByRadian(at, new Point(this.X, this.Y), -beforeRadian);
            Point newCenter = GeometryUtil.GetRotatePointByRadian(at, rotationCenter, rotateRadian);

            Point[] newPoints = new Point[4];
            // Rotated text takes its corners from the polygon, which must be set. Unrotated text
            // takes them from FitBox, where the undo step has nothing to undo.
            if (Math.Abs(RotationAngle) > 0.0)
            {
                newPoints[0] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[0], -beforeRadian);
                newPoints[1] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[1], -beforeRadian);
                newPoints[2] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[2], -beforeRadian);
                newPoints[3] = GeometryUtil.GetRotatePointByRadian(at, m_hitTestPolygon[3], -beforeRadian);
            }
            else
            {
                newPoints = GeometryUtil.GetTextHitTestRect4Points(FitBox);
            }

            Point[] rotatePoints = new Point[4];
            int pointLen = newPoints.Length;
            for (int pIdx = 0; pIdx < pointLen; pIdx++)
            {
                Point rotatePoint = GeometryUtil.GetRotatePointByRadian(
                    at,
                    newPoints[pIdx],
                    rotateRadian);

                rotatePoints[pIdx].X = rotatePoint.X;
                rotatePoints[pIdx].Y = rotatePoint.Y;
            }

            // Both new boxes are the axis-aligned bounds of the rotated corners.
            Rectangle2D rect = new Rectangle2D(GeometryUtil.GetFitBoundBox(rotatePoints));
            TextFigure textFigure = new TextFigure(this.Text, this.FontFamilyName, this.FontStyle, newCenter, Height)
            {
                FillColor = this.FillColor,
                RotationAngle = rotatedAngle,
                FitBox = new Rectangle2D(rect),
                VisibleBox = new Rectangle2D(rect)
            };

            textFigure.FontWidthRatio = this.FontWidthRatio;

            // The polygon is attached only when the adjusted angle is nonzero, so a result of 0
            // falls back to box-based hit testing.
            if(Math.Abs(rotatedAngle) > 0.0)
            {
                textFigure.PathPoints = rotatePoints;
            }

            textFigure.Category = this.Category;
            textFigure.DataId = this.DataId;
            string signValue = this.Tag as string;

            if (!string.IsNullOrEmpty(signValue))
            {
                textFigure.Tag = signValue;
            }

            return textFigure;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            // Two figures count as the same geometry when GeomParamComparer matches their FitBox
            // position and size and their RotationAngle. Text and font are not compared. The
            // comparer's slot count is set before slots 0 to 4 are filled.
            TextFigure sameCheckFigure = other as TextFigure;

            if (sameCheckFigure == null) return false;

            IRectangle2D otherFitBox = sameCheckFigure.FitBox;
            GeomParamComparer.NumOfParameter = 5;
            GeomParamComparer.AddCompareParameter(0, FitBox.X, otherFitBox.X);
            GeomParamComparer.AddCompareParameter(1, FitBox.Y, otherFitBox.Y);
            GeomParamComparer.AddCompareParameter(2, FitBox.Width, otherFitBox.Width);
            GeomParamComparer.AddCompareParameter(3, FitBox.Height, otherFitBox.Height);
            GeomParamComparer.AddCompareParameter(4, this.RotationAngle, sameCheckFigure.RotationAngle);

            return GeomParamComparer.Equals();
        }

        public override void SetBoundBoxes(IRectangle2D box)
        {
            // box is treated as the unrotated text box. Its corners are rotated about the anchor
            // by RotationAngle, and both boxes are replaced by the bounds of the result. At an
            // angle of 0 the corners stay in place, so the boxes equal box.
            VisibleBox = new Rectangle2D(box);
            FitBox = new Rectangle2D(box);

            if (Math.Abs(RotationAngle) >= 0.0)
            {
                Point[] points = GeometryUtil.GetTextHitTestRect4Points(box);
                Point center = new Point(X, Y);
                int length = points.Length;
                double radian = MathUtil.DegreeToRadian(RotationAngle);

                for (int i = 0; i < length; ++i)
                {
                    points[i] = GeometryUtil.GetRotatePointByRadian(center, points[i], radian);
                }

                m_hitTestPolygon = points;

                VisibleBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_hitTestPolygon));
                FitBox = new Rectangle2D(VisibleBox);
            }
            else
            {
                m_hitTestPolygon = null;
            }
        }

        #endregion

        /// <summary>
        /// Returns and accepts the same array, without copying it, so any change a caller makes to
        /// it changes hit testing and clipping directly.
        /// </summary>
        public Point[] PathPoints
        {
            get { return m_hitTestPolygon; }
            set { m_hitTestPolygon = value; }
        }

        #region interface IStrokeStyle
        public override void SetStrokeStyle(IFigure figure)
        {
            StrokeColor = figure.StrokeColor;
            StrokeDashStyle = figure.StrokeDashStyle;
            StrokeThickness = figure.StrokeThickness;
            IText tf = figure as IText;

            // FillColor is the text colour, so it is taken only from another text figure.
            if (tf != null)
            {
                this.FillColor = tf.FillColor;
            }
        }

        public override void SetStrokeStyle(PenStyle style)
        {
            StrokeColor = style.Color;
            StrokeDashStyle = style.DashStyle;
            StrokeThickness = style.Width;
            this.FillColor = style.FillColor;
        }

        /// <summary>
        /// Each read builds a new PenStyle, so changing the returned object does not affect the
        /// figure.
        /// </summary>
        public override PenStyle StrokeStyle => new PenStyle()
        {
            Color = this.StrokeColor,
            DashStyle = this.StrokeDashStyle,
            Width = this.StrokeThickness,
            FillColor = this.FillColor
        };

        #endregion

        #region interface IGeom
        public override int GeomType => GeometryType.TextFigure;

        #endregion

        #region interface IText
        /// <summary>
        /// MessagePackMember keys 10 to 17 number the text-specific members for MsgPack
        /// serialization.
        /// </summary>
        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(10)]
        public double X { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(11)]
        public double Y { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(12)]
        public double Height { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(13)]
        public string Text { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(14)]
        public Color FillColor { get; set; }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(15)]
        public string FontFamilyName
        {
            get { return m_fontFamilyName; }
            // Changing the family fetches the font again with the current style.
            set
            {
                m_fontFamilyName = value;
                Font = GraphicsFactory.GetFont(FontFamilyName, FontStyle);
            }
        }

        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(16)]
        public FontStyle FontStyle
        {
            get { return m_fontStyle; }
            // Changing the style fetches the font again with the current family.
            set
            {
                m_fontStyle = value;
                Font = GraphicsFactory.GetFont(FontFamilyName, m_fontStyle);
            }
        }

        /// <summary>
        /// The horizontal scale factor for the glyphs. HighlightDraw raises values below 0.1 to
        /// 0.1.
        /// </summary>
        [JsonProperty]
        [MsgPack.Serialization.MessagePackMember(17)]
        public float FontWidthRatio { get; set; }

        /// <summary>
        /// XmlSerializer skips Font, and only the members of this class can assign it.
        /// </summary>
        [XmlIgnore]
        public Font Font
        {
            get { return m_font; }
            private set { m_font = value; }
        }

        public void SetFont(string fontFamilyName, FontStyle fontStyle)
        {
            // The two setters already fetch the font, so the last line fetches it once more with
            // the same values.
            FontFamilyName = fontFamilyName;
            FontStyle = fontStyle;
            Font = GraphicsFactory.GetFont(fontFamilyName, fontStyle);
        }
        #endregion

        #region internal
        /// <summary>
        /// Tests one segment against the four polygon edges 0-1, 1-2, 2-3 and 3-0. Only the first
        /// four points are used, and any others are ignored.
        /// </summary>
        private bool IntersectionWithHitTestPolygon(double x0, double y0, double x1, double y1)
        {
            double x2 = 0;
            double y2 = 0;
            double x3 = 0;
            double y3 = 0;
            PointD intersectPoint;

            for (int i = 0; i < 3; ++i)
            {
                x2 = m_hitTestPolygon[i].X;
                y2 = m_hitTestPolygon[i].Y;
                x3 = m_hitTestPolygon[i + 1].X;
                y3 = m_hitTestPolygon[i + 1].Y;

                intersectPoint = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, x2, y2, x3, y3);
                if (intersectPoint.IsExist) return true;
            }

            x2 = m_hitTestPolygon[3].X;
            y2 = m_hitTestPolygon[3].Y;
            x3 = m_hitTestPolygon[0].X;
            y3 = m_hitTestPolygon[0].Y;

            intersectPoint = IntersectionAlgorithm.SegmentSegment(x0, y0, x1, y1, x2, y2, x3, y3);
            if (intersectPoint.IsExist) return true;

            return false;
        }
        #endregion

        #region interface IUnpackable
        public void UnpackFromMessage(MsgPack.Unpacker unpacker)
        {
            // Read moves the unpacker onto the array, so ItemsCount below reflects that array's
            // length. The reads that follow must keep this exact field order.
            unpacker.Read();

            string uniqueName;
            unpacker.ReadString(out uniqueName);
            string dashPatternName;
            unpacker.ReadString(out dashPatternName);
            int strokeColor;
            // Both colours are stored as ARGB integers, and the dash style and font style are
            // stored as enum names. Enum.Parse throws on a name that does not match the enum.
            unpacker.ReadInt32(out strokeColor);
            string strokeDashStyle;
            unpacker.ReadString(out strokeDashStyle);
            double strokeThickness;
            unpacker.ReadDouble(out strokeThickness);
            double rotationAngle;
            unpacker.ReadDouble(out rotationAngle);
            MsgPack.MessagePackObject tag;
            unpacker.ReadObject(out tag);
            int category;
            unpacker.ReadInt32(out category);
            string dataId;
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

            // Arrays without the extra trailing ratio item leave the ratio at 1.0. It is read only
            // when the array reports 18 items.
            double fontWidthRatio = 1.0;
            if (unpacker.ItemsCount == 18L)
            {
                unpacker.ReadDouble(out fontWidthRatio);
            }

            UniqueName = uniqueName;
            DashPatternName = dashPatternName;
            StrokeColor = Color.FromArgb(strokeColor);
            StrokeDashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), strokeDashStyle);
            StrokeThickness = (float)strokeThickness;
            RotationAngle = rotationAngle;
            // A string tag is stored as a .NET string, and any other tag stays a
            // MessagePackObject.
            Tag = tag.IsTypeOf<string>() == true ? (object)tag.AsString() : tag;
            Category = category;
            DataId = dataId;
            X = x;
            Y = y;
            Height = height;
            Text = text;
            FillColor = Color.FromArgb(fillColor);
            // The family is set before the style, so after both setters run Font matches the final
            // pair.
            FontFamilyName = fontFamilyName;
            FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), fontStyle);
            FontWidthRatio = (float)fontWidthRatio;
        }
        #endregion
    }
}
