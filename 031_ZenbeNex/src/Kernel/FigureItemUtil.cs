/*
 * Static helpers that move between model positions and screen pixels through an IViewHandler and
 * build geometry from figures. They cover brush, collision and bound boxes, polygons sampled from
 * arcs, circles, ellipses and chained paths, and text measurement, alignment and stacking offsets.
 * Text work runs in a fixed order: GetExactTextSize measures through GDI+, GetTextBoundBox scales
 * that size to the view, and the move-vector methods place text boxes using those bounds. Several
 * results are static buffers reused across calls, namely the rectangle outline array and the
 * cached dash arrays. A caller that keeps one must copy it before the next call overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.View;

namespace ZenbeNex.Kernel
{
    /// <summary>
    /// Holds only static members and shared static buffers, so every caller shares the same
    /// returned arrays.
    /// </summary>
    public class FigureItemUtil
    {
        #region Fields

        #region private Fields
        /// <summary>
        /// Five-point outline buffer that GetPolygon(RectangleFigure) refills and returns. The
        /// fifth point repeats the first so the outline draws closed.
        /// </summary>
        private static readonly System.Drawing.Point[] m_rectPolyPoints = new System.Drawing.Point[]{System.Drawing.Point.Empty,System.Drawing.Point.Empty,System.Drawing.Point.Empty,
                                                                                     System.Drawing.Point.Empty,System.Drawing.Point.Empty};

        private static readonly Lemonade.Mathmatics.PointD[] m_rectPoints = new Lemonade.Mathmatics.PointD[]{Lemonade.Mathmatics.PointD.Empty,Lemonade.Mathmatics.PointD.Empty,
                                                                                     Lemonade.Mathmatics.PointD.Empty,Lemonade.Mathmatics.PointD.Empty };

        private static readonly Rectangle2D m_collRect = new Rectangle2D(0, 0, 0, 0);
        /// <summary>
        /// Refilled by GetBrushRectangle. Rectangle is a struct, so callers receive a copy rather
        /// than this field.
        /// </summary>
        private static System.Drawing.Rectangle m_brushRect = new System.Drawing.Rectangle(0, 0, 0, 0);
        private static readonly RotateParameter m_rotParam = new RotateParameter() { Angle = 0, Radius = 0, LocationX = 0, LocationY = 0 };

        /// <summary>
        /// Dash arrays cached by entry count. Every pattern with the same count gets the same array
        /// back, rewritten on each ConvertToGdiDashPattern call.
        /// </summary>
        private static Dictionary<int, float[]> m_dashPatterns = new Dictionary<int, float[]>();

        private const double MIN_SCALE_RATIO = 0.25;

        #endregion

        #endregion

        /// <summary>
        /// Private constructor, so the class is never instantiated and is used only through its
        /// static members.
        /// </summary>
        private FigureItemUtil() { }

        /// <summary>
        /// Treats (x1, y1) as the lower-left and (x2, y2) as the upper-right model corner, so y2
        /// maps to the smaller pixel Y. It then pads 5 pixels on every side. Example: corners at
        /// pixels (100, 200) and (150, 120) give X 95, Y 115, width 60, height 90.
        /// </summary>
        public static System.Drawing.Rectangle GetBrushRectangle(double x1, double y1, double x2, double y2, IViewHandler vh)
        {
            // The casts truncate toward zero, so fractional pixel positions lose their fraction
            // before the padding is added.
            int brushCenterX1 = (int)vh.XPositionToPixel(x1);
            int brushCenterY1 = (int)vh.YPositionToPixel(y1);
            int brushCenterX2 = (int)vh.XPositionToPixel(x2);
            int brushCenterY2 = (int)vh.YPositionToPixel(y2);
            int brushX = brushCenterX1;
            int brushY = brushCenterY2;
            int brushWidth = brushCenterX2 - brushCenterX1;
            int brushHeight = brushCenterY1 - brushCenterY2;
            m_brushRect.X = brushX - 5;
            m_brushRect.Y = brushY - 5;
            m_brushRect.Width = brushWidth + 10;
            m_brushRect.Height = brushHeight + 10;
            return m_brushRect;
        }

        /// <summary>
        /// Converts both corners to pixels and fills the outline in the order (x1,y1), (x2,y1),
        /// (x2,y2), (x1,y2), then back to the start. The returned array is the shared buffer, so
        /// the next call overwrites it.
        /// </summary>
        public static System.Drawing.Point[] GetPolygon(RectangleFigure rectFig, IViewHandler vh)
        {
            int x1 = (int)vh.XPositionToPixel(rectFig.X1);
            int y1 = (int)vh.YPositionToPixel(rectFig.Y1);
            int x2 = (int)vh.XPositionToPixel(rectFig.X2);
            int y2 = (int)vh.YPositionToPixel(rectFig.Y2);

            m_rectPolyPoints[0].X = x1;
            m_rectPolyPoints[0].Y = y1;
            m_rectPolyPoints[1].X = x2;
            m_rectPolyPoints[1].Y = y1;
            m_rectPolyPoints[2].X = x2;
            m_rectPolyPoints[2].Y = y2;
            m_rectPolyPoints[3].X = x1;
            m_rectPolyPoints[3].Y = y2;
            m_rectPolyPoints[4].X = x1;
            m_rectPolyPoints[4].Y = y1;

            return m_rectPolyPoints;
        }

        /// <summary>
        /// Builds a pixel square of side 2 × collideHalfDimension centred on screenPoint, converts
        /// it to model space and widens each side by tor. The result is written into rect rather
        /// than returned. Example: point (50, 40) with half size 3 covers pixels 47..53 by 37..43
        /// before conversion.
        /// </summary>
        public static void GetPointCollisionRect(System.Drawing.Point screenPoint, int collideHalfDimension, IViewHandler vh, IRectangle2D rect, double tor = 0.0)
        {
            int collRectX1 = screenPoint.X - collideHalfDimension;
            int collRectX2 = screenPoint.X + collideHalfDimension;
            int collRectY1 = screenPoint.Y - collideHalfDimension;
            int collRectY2 = screenPoint.Y + collideHalfDimension;
            double posRectX1 = vh.XPixelToPosition(collRectX1) - tor;
            // The top pixel row maps to the larger model Y, so tor is added here and subtracted
            // from the bottom, and rect.Y takes the lower value.
            double posRectY1 = vh.YPixelToPosition(collRectY1) + tor;
            double posRectX2 = vh.XPixelToPosition(collRectX2) + tor;
            double posRectY2 = vh.YPixelToPosition(collRectY2) - tor;
            rect.X = posRectX1;
            rect.Y = posRectY2;
            rect.Width = posRectX2 - posRectX1;
            rect.Height = posRectY1 - posRectY2;
        }

        /// <summary>
        /// Returns the union of all FitBoxes. The array must have at least one element, the first
        /// must be non-null, and later null entries are skipped. Example: boxes (0,0,2,2) and
        /// (1,-1,3,2) give (0,-1,4,3).
        /// </summary>
        public static Rectangle2D GetBoundBox(IFigure[] figures)
        {
            double xMin = figures[0].FitBox.X;
            double yMin = figures[0].FitBox.Y;
            double xMax = xMin + figures[0].FitBox.Width;
            double yMax = yMin + figures[0].FitBox.Height;

            int num = figures.Length;

            if (num == 1)
                return new Rectangle2D(figures[0].FitBox);

            for (int i = 1; i < num; i++)
            {
                if (figures[i] == null)
                    continue;

                double x1 = figures[i].FitBox.X;
                double y1 = figures[i].FitBox.Y;
                double x2 = x1 + figures[i].FitBox.Width;
                double y2 = y1 + figures[i].FitBox.Height;

                if (xMin > x1)
                    xMin = x1;
                if (xMax < x2)
                    xMax = x2;
                if (yMin > y1)
                    yMin = y1;
                if (yMax < y2)
                    yMax = y2;
            }

            return new Rectangle2D(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        /// <summary>
        /// Chains path elements into one point list. A single closed poly-point figure returns its
        /// own points unchanged. Otherwise line segments add both endpoints, open poly-points add
        /// all points, and arcs add sampled points. A closed poly-point found while chaining
        /// returns an empty list.
        /// </summary>
        public static List<PointD> GetPathPolygon(IFigure[] figures)
        {
            //number of elements in the path
            int num = figures.Length;

            List<PointD> wuLinPolygon = new List<PointD>();

            if (num == 1)
            {
                IFigure fig = figures[0];
                if (fig is IPolyPoint)
                {
                    IPolyPoint polyPoint = fig as IPolyPoint;
                    if (polyPoint.IsClosed)
                    {
                        wuLinPolygon.AddRange(polyPoint.Points.Select(pnt => new PointD(pnt.X, pnt.Y)));
                        return wuLinPolygon;
                    }
                }
            }

            for (int i = 0; i < num; i++)
            {
                IFigure fig = figures[i];
                int lastIndex = wuLinPolygon.Count - 1;

                #region add the boundary points into wuLinPolygon
                // lastIndex is taken before this element is added, so it points at the previous
                // element's final point. That point is removed below so shared joints appear once.
                if (fig is ILineSegment)
                {
                    ILineSegment lineFig = fig as ILineSegment;
                    wuLinPolygon.Add(new PointD(lineFig.X1, lineFig.Y1));
                    wuLinPolygon.Add(new PointD(lineFig.X2, lineFig.Y2));
                }
                else if (fig is IPolyPoint)
                {
                    IPolyPoint polyFig = fig as IPolyPoint;

                    if (polyFig.IsClosed)
                        return new List<PointD>();

                    wuLinPolygon.AddRange(polyFig.Points.Select(pnt => new PointD(pnt.X, pnt.Y)));
                }
                else if (fig is IArc)
                {
                    // Only arcs are checked for direction. Segments and poly-points are appended
                    // in their stored order.
                    List<PointD> polygon = GetPolygon(fig as IArc);
                    int cnt = wuLinPolygon.Count;

                    if (cnt > 1)
                    {
                        // On the second element, if the first element's end does not meet the
                        // arc's start, the points gathered so far are reversed so that their far
                        // end becomes the joint.
                        if (i == 1)
                        {
                            if (polygon[0] != wuLinPolygon[wuLinPolygon.Count - 1])
                            {
                                wuLinPolygon.Reverse();
                            }
                        }
                        // If the arc's start still differs from the list's last point, the arc is
                        // walked backwards instead.
                        if (polygon[0] != wuLinPolygon[wuLinPolygon.Count - 1])
                        {
                            polygon.Reverse();
                        }
                    }
                    wuLinPolygon.AddRange(polygon.Select(pnt => new PointD(pnt.X, pnt.Y)));
                }
                else
                {
                    WriteLineWrapper.Println("Not support element type!!!");
                }
                #endregion

                #region remove the duplicate point
                // Example: segment (0,0)-(1,0) followed by (1,0)-(1,1) first holds
                // [(0,0),(1,0),(1,0),(1,1)]. Removing index 1 leaves [(0,0),(1,0),(1,1)].
                if ((lastIndex) < 0)
                {
                    continue;
                }
                wuLinPolygon.RemoveAt(lastIndex);
                #endregion
            }

            return wuLinPolygon;
        }

        /// <summary>
        /// Samples the ellipse with step π/numOfSegments, giving 2 × numOfSegments points around a
        /// full turn. Sampling starts one step past angle 0 and ends at 2π, so the point for angle
        /// 0 comes last. Example: numOfSegments 4 gives eight points at π/4, π/2, …, 2π.
        /// </summary>
        public static List<PointD> GetPolygon(IEllipse ellipse, int numOfSegments)
        {
            List<PointD> polygon = new List<PointD>();
            double xc = ellipse.CenterX;
            double yc = ellipse.CenterY;
            double majorRadius = ellipse.Major;
            double minorRadius = ellipse.Minor;
            double rotateAngle = MathUtil.DegreeToRadian(ellipse.RotationAngle);

            double step = Math.PI / numOfSegments;

            // The extra half step absorbs floating-point drift in the accumulated angle, so the
            // final 2π sample is not lost.
            double endPI = Math.PI * 2 + step * 0.5;

            double x = 0, y = 0;
            for (double i = step; i < endPI; i += step)
            {
                GeometryUtil.GetEllipsePoint(xc, yc, majorRadius, minorRadius, rotateAngle, i, ref x, ref y);
                polygon.Add(new PointD(x, y));
            }
            return polygon;
        }

        /// <summary>
        /// Returns numOfSegments + 1 points counterclockwise from (centre + radius, centre), ending
        /// back near the start. Each step rotates the previous offset by 2π/numOfSegments.
        /// </summary>
        public static List<PointD> GetPolygon(ICircle circle, int numOfSegments)
        {
            List<PointD> polygon = new List<PointD>();

            double circleRadian = Math.PI * 2 / numOfSegments;
            double tanRadian = Math.Tan(circleRadian);
            double cosRadian = Math.Cos(circleRadian);

            double centerX = circle.CenterX;
            double centerY = circle.CenterY;
            double radius = circle.Radius;

            double x1 = radius;
            double y1 = 0;

            double x = x1;
            double y = y1;

            polygon.Add(new PointD(x1 + centerX, y1 + centerY));

            for (int i = 0; i < numOfSegments; i++)
            {
                double partialX = -y1;
                double partialY = x1;

                // Adding the perpendicular scaled by tan θ and then multiplying by cos θ gives x
                // cos θ − y sin θ and y cos θ + x sin θ, an exact rotation. Example with 8
                // segments: (r, 0) becomes (0.707r, 0.707r).
                x = x + partialX * tanRadian;
                y = y + partialY * tanRadian;

                x = x * cosRadian;
                y = y * cosRadian;

                polygon.Add(new PointD(x + centerX, y + centerY));

                x1 = x;
                y1 = y;
            }

            return polygon;
        }

        /// <summary>
        /// Samples the arc counterclockwise in π/20 (9°) steps and always includes the exact start
        /// and end angles.
        /// </summary>
        public static List<PointD> GetPolygon(IArc arcFig)
        {
            List<PointD> polygon = new List<PointD>();

            double centerX = arcFig.CenterX;
            double centerY = arcFig.CenterY;
            double radius = arcFig.Radius;

            double startRadian = MathUtil.DegreeToRadian(arcFig.StartAngle);
            double endRadian = MathUtil.DegreeToRadian(arcFig.EndAngle);

            // A start angle greater than the end angle wraps through zero: the arc is sampled from
            // the start up to 2π, then from 0 up to the end. Example: 350° to 20° gives 350, 359,
            // 360, 9, 18 and 20 degrees.
            if (arcFig.StartAngle > arcFig.EndAngle)
            {
                double step1 = startRadian + Math.PI / 20;
                double end1 = Math.PI * 2;

                polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, startRadian));
                for (double i = step1; i < end1; i += Math.PI / 20)
                {
                    polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, i));
                }
                polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, end1));

                step1 = Math.PI / 20;
                end1 = endRadian;
                for (double i = step1; i < end1; i += Math.PI / 20)
                {
                    polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, i));
                }
                polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, end1));
            }
            else
            {
                double step = startRadian + Math.PI / 20;
                double end = endRadian;

                polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, startRadian));

                for (double i = step; i < end; i += Math.PI / 20)
                {
                    polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, i));
                }
                polygon.Add(GeometryUtil.GetRotatePoint(centerX, centerY, radius, end));
            }

            return polygon;
        }

        /// <summary>
        /// Outputs the text's unrotated bound box as tr and the align box as ar. ar is anchored at
        /// (abx1, aby1).
        /// </summary>
        public static void GetBoxes(IText abText, IViewHandler vh, double abx1, double aby1, double abx2, double aby2, double rotAngle, out IRectangle2D tr, out IRectangle2D ar)
        {
            double width = 0;
            double height = 0;

            // For a rotated box, the far corner is rotated back by −rotAngle about the first
            // corner, so width and height are measured along the box's own axes.
            if (rotAngle > GeomDefine.Epsilon)
            {
                PointD rotCenter = new PointD(abx1, aby1);
                double rotRadian = MathUtil.DegreeToRadian(rotAngle);
                PointD outPnt = GeometryUtil.GetRotatePointByRadian(rotCenter, new PointD(abx2, aby2), -rotRadian);

                width = outPnt.X - abx1;
                height = outPnt.Y - aby1;
            }
            else
            {
                width = abx2 - abx1;
                height = aby2 - aby1;
            }

            Rectangle2D tr1 = GetTextBoundBox(abText, vh);
            Rectangle2D ar1 = new Rectangle2D(abx1, aby1, width, height);

            // Next coordinate is the return value
            tr = tr1;
            ar = ar1;
        }

        /// <summary>
        /// Forwards the corners of the TextAlignBox to the coordinate overload.
        /// </summary>
        public static Vector2D GetAlignBoxTextMoveVector(IText abText, IViewHandler vh, TextAlignBox ab, double rotAngle, int alignCatg)
        {
            return GetAlignBoxTextMoveVector(abText, vh, ab.X1, ab.Y1, ab.X2, ab.Y2, rotAngle, alignCatg);
        }
          
        /// <summary>
        /// alignCatg 1 to 9 selects rows top, middle and bottom, and within each row left, centre
        /// and right. Example: 1 is top-left and 9 is bottom-right. Any other value leaves the
        /// offset at zero before rotation.
        /// </summary>
        public static Vector2D GetAlignBoxTextMoveVector(IText abText, IViewHandler vh, double abx1, double aby1, double abx2, double aby2, double rotAngle, int alignCatg)
        {
            IRectangle2D tr = null;
            IRectangle2D ar = null;

            GetBoxes(abText, vh, abx1, aby1, abx2, aby2, rotAngle, out tr, out ar);

            double dxOrg = 0.0;
            double dyOrg = 0.0;

            // Left and right alignment keep an inward gap of 10% of the text height. Example:
            // ar.Left 10, tr.Left 12 and height 5 give dx = 10 − 12 + 0.5 = −1.5.
            double margin = abText.Height * 0.1;

            switch (alignCatg)
            {
                case 1:
                    dxOrg = ar.Left - tr.Left + margin;
                    dyOrg = ar.Top - tr.Top;
                    break;
                case 2:
                    dxOrg = ar.CenterX - tr.CenterX;
                    dyOrg = ar.Top - tr.Top;
                    break;
                case 3:
                    dxOrg = ar.Right - tr.Right - margin;
                    dyOrg = ar.Top - tr.Top;
                    break;
                case 4:
                    dxOrg = ar.Left - tr.Left + margin;
                    dyOrg = ar.CenterY - tr.CenterY;
                    break;
                case 5:
                    dxOrg = ar.CenterX - tr.CenterX;
                    dyOrg = ar.CenterY - tr.CenterY;
                    break;
                case 6:
                    dxOrg = ar.Right - tr.Right - margin;
                    dyOrg = ar.CenterY - tr.CenterY;
                    break;
                case 7:
                    dxOrg = ar.Left - tr.Left + margin;
                    dyOrg = ar.Bottom - tr.Bottom;
                    break;
                case 8:
                    dxOrg = ar.CenterX - tr.CenterX;
                    dyOrg = ar.Bottom - tr.Bottom;
                    break;
                case 9:
                    dxOrg = ar.Right - tr.Right - margin;
                    dyOrg = ar.Bottom - tr.Bottom;
                    break;
            }

            // The offset is computed in the unrotated frame. The shifted origin is rotated about
            // the first box corner, and the returned vector runs from the original origin to that
            // rotated point.
            if (rotAngle > GeomDefine.Epsilon)
            {
                PointD rotCenter = new PointD(abx1, aby1);
                double rotRadian = MathUtil.DegreeToRadian(rotAngle);
                double origX = abText.X;
                double origY = abText.Y;
                double orgAfterRotX = origX + dxOrg;
                double orgAftereRotY = origY + dyOrg;
                PointD rotVec = GeometryUtil.GetRotatePointByRadian(rotCenter, new PointD(orgAfterRotX, orgAftereRotY), rotRadian);

                dxOrg = rotVec.X - origX;
                dyOrg = rotVec.Y - origY;
            }
            return new Vector2D(dxOrg, dyOrg);
        }

        /// <summary>
        /// Null or empty text is replaced with "" on the figure itself. It then gets a box one text
        /// height wide and almost no height tall at (X, Y), so later code still has a box.
        /// </summary>
        public static Rectangle2D GetTextBoundBox(IText txt, IViewHandler vh)
        {
            if (!string.IsNullOrEmpty(txt.Text))
            {
                return GetTextBoundBox(txt.X, txt.Y, txt.Height, txt.Text, txt.Font, txt.FontWidthRatio, vh);
            }
            else
            {
                txt.Text = "";
                return new Rectangle2D(txt.X, txt.Y, txt.Height, txt.Height * 0.0001);
            }
        }

        /// <summary>
        /// Scales the per-unit measured size by the text's height in pixels, then maps it back to
        /// model space. The box's top sits at y + height, and any extra rendered height hangs below
        /// y. Example: height 10 measured as 12 gives a box from y − 2 to y + 10. Only the width is
        /// scaled by fontWidthRatio.
        /// </summary>
        public static Rectangle2D GetTextBoundBox(double x, double y, double height, string text, Font font, float fontWidthRatio, IViewHandler vh)
        {
            double x1 = x;
            double y1 = y;

            double piexlX0 = vh.XPixelToPosition(0);
            double pixelX1 = vh.XPositionToPixel(x1);

            double pixelY1 = vh.YPositionToPixel(y1);
            double pixelY2 = vh.YPositionToPixel(y + height);
            double charPixelHeight = pixelY1 - pixelY2;

            //calc the moving distance if any margin in x direction
            double xMarginPixel = 0;
            float marginFromLeft = 0;
            System.Drawing.SizeF size = GetExactTextSize(text, font, out marginFromLeft);
            xMarginPixel = marginFromLeft * charPixelHeight;

            // Subtracting the position of pixel 0 turns the pixel margin into a model distance
            // rather than a model coordinate.
            double xOffset = vh.XPixelToPosition(xMarginPixel) - piexlX0;

            double w = size.Width * charPixelHeight;
            double h = size.Height * charPixelHeight;

            //the rendering text size might be greater than the actual desired height,also we need x margin
            double posX2 = vh.XPixelToPosition(pixelX1 + w);
            double posY2 = vh.YPixelToPosition(pixelY1 - h);

            double width = posX2 - x1;
            double calHeight = posY2 - y1;

            double offsetH = calHeight - height;

            return new Rectangle2D(x1 + xOffset, y1 - offsetH, width * fontWidthRatio, calHeight);
        }

        /// <summary>
        /// Measures through Graphics.MeasureString, whose result includes GDI+ layout padding,
        /// unlike the range measurement in GetExactTextSize.
        /// </summary>
        public static SizeF GetRoughTextSize(string text, Font font)
        {
            Graphics gObj = GraphicsFactory.GraphicsInstance;
            return gObj.MeasureString(text, font);
        }

        /// <summary>
        /// Measures the tight bounds of the whole string as one character range, with no wrapping,
        /// inside a layout box too large to clip. xMargin is the left offset where the glyphs
        /// start. Both sizes are multiplied by 0.001, and GetTextBoundBox multiplies the result by
        /// the character height in pixels.
        /// </summary>
        public static SizeF GetExactTextSize(string text, Font font, out float xMargin)
        {
            Font thousandPixelUnitFont = GraphicsFactory.GetThousandPixelUnitFont(font);

            int len = text.Length;

            CharacterRange[] ranges = new CharacterRange[] { new CharacterRange(0, len) };

            RectangleF startRect = new RectangleF(0, 0, 1000000, 1000000);

            StringFormat format = new StringFormat();
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.SetMeasurableCharacterRanges(ranges);

            Graphics gObj = GraphicsFactory.GraphicsInstance;
            // The Graphics object comes from a shared factory, so measurement is serialised on it.
            lock (gObj)
            {
                Region[] rangeRegions = gObj.MeasureCharacterRanges(text, thousandPixelUnitFont, startRect, format);

                RectangleF size = rangeRegions[0].GetBounds(gObj);

                float ratio = 0.001f;

                xMargin = size.X * ratio;

                return new SizeF(size.Width * ratio, size.Height * ratio);
            }
        }

        /// <summary>
        /// Returns the text origin that centres its visible box in txtFitBox, not a relative
        /// offset. The origin sits VisibleBox.Height − Height above the visible box's bottom, the
        /// same layout GetTextBoundBox builds. It throws if the figure is not IText.
        /// </summary>
        public static Vector2D GetTextMoveVector(IRectangle2D txtFitBox, BaseFigure txtEntity)
        {
            if (!(txtEntity is IText))
                throw new ArgumentException("txtEntity is not IText");

            double halfWidth = txtEntity.VisibleBox.HalfWidth;
            double halfHeight = txtEntity.VisibleBox.HalfHeight;

            double txtBoxCenterX = txtFitBox.CenterX;
            double txtBoxCenterY = txtFitBox.CenterY;

            double heightMargin = (txtEntity.VisibleBox.Height - (txtEntity as TextFigure).Height);

            return new Vector2D(txtBoxCenterX - halfWidth, txtBoxCenterY - halfHeight + heightMargin);
        }

        /// <summary>
        /// Difference between the two box centres, so adding it to containedBox centres it on
        /// fitBox.
        /// </summary>
        public static Vector2D GetBoxMoveVector(IRectangle2D fitBox, IRectangle2D containedBox)
        {
            double fitBoxCenterX = fitBox.CenterX;
            double fitBoxCenterY = fitBox.CenterY;

            double containBoxCenterX = containedBox.CenterX;
            double containBoxCenterY = containedBox.CenterY;

            return new Vector2D(fitBoxCenterX - containBoxCenterX, fitBoxCenterY - containBoxCenterY);
        }

        /// <summary>
        /// Stacks containTxt above subTxt and splits the unused height equally above and below the
        /// pair. Example: fit box 0..10 with two 3-high texts gives margins of 2, so containTxt
        /// spans 5..8 and subTxt spans 2..5.
        /// </summary>
        public static Vector2D GetContainTextMoveVector(IRectangle2D txtFitBox, TextFigure containTxt, BaseFigure subTxt)
        {
            double totalTextHeight = containTxt.VisibleBox.Height + subTxt.VisibleBox.Height;

            double marginSpace = txtFitBox.Height - totalTextHeight;
            double singleMargin = marginSpace * 0.5;

            double halfWidth = containTxt.VisibleBox.HalfWidth;
            double halfHeight = containTxt.VisibleBox.HalfHeight;

            double txtBoxCenterX = txtFitBox.CenterX;
            double txtBoxCenterY = txtFitBox.Top - halfHeight - singleMargin;

            double heightMargin = (containTxt.VisibleBox.Height - containTxt.Height);

            return new Vector2D(txtBoxCenterX - halfWidth, txtBoxCenterY - halfHeight + heightMargin);
        }

        /// <summary>
        /// Single-text form: the whole leftover height is split equally, which centres containTxt
        /// vertically in the box.
        /// </summary>
        public static Vector2D GetContainTextMoveVector(IRectangle2D txtFitBox, TextFigure containTxt)
        {
            double totalTextHeight = containTxt.VisibleBox.Height;

            double marginSpace = txtFitBox.Height - totalTextHeight;
            double singleMargin = marginSpace * 0.5;

            double halfWidth = containTxt.VisibleBox.HalfWidth;
            double halfHeight = containTxt.VisibleBox.HalfHeight;

            double txtBoxCenterX = txtFitBox.CenterX;
            double txtBoxCenterY = txtFitBox.Top - halfHeight - singleMargin;

            double heightMargin = (containTxt.VisibleBox.Height - containTxt.Height);

            return new Vector2D(txtBoxCenterX - halfWidth, txtBoxCenterY - halfHeight + heightMargin);
        }

        /// <summary>
        /// Places subTxt at the bottom of the same stack as the three-argument
        /// GetContainTextMoveVector, resting singleMargin above the fit box's bottom edge.
        /// </summary>
        public static Vector2D GetSubTextMoveVector(IRectangle2D txtFitBox, TextFigure containTxt, TextFigure subTxt)
        {
            double totalTextHeight = containTxt.VisibleBox.Height + subTxt.VisibleBox.Height;

            double marginSpace = txtFitBox.Height - totalTextHeight;
            double singleMargin = marginSpace * 0.5;

            double halfWidth = subTxt.VisibleBox.HalfWidth;
            double halfHeight = subTxt.VisibleBox.HalfHeight;

            double txtBoxCenterX = txtFitBox.CenterX;
            double txtBoxCenterY = txtFitBox.Bottom + halfHeight + singleMargin;

            double heightMargin = (subTxt.VisibleBox.Height - subTxt.Height);

            return new Vector2D(txtBoxCenterX - halfWidth, txtBoxCenterY - halfHeight + heightMargin);
        }

        /// <summary>
        /// GDI+ dash entries are multiples of the pen width. Each model length is therefore
        /// converted to a pixel length and divided by strokeThickness. Example: thickness 2 with an
        /// entry spanning 8 pixels gives 4. Entries near zero become one pixel, which is 0.5 here.
        /// The returned array is cached by length and rewritten by later calls.
        /// </summary>
        public static float[] ConvertToGdiDashPattern(ref float[] cadDash, float strokeThickness, IViewHandler vh)
        {
            int num = cadDash.Length;
            float inverseThickness = 1 / strokeThickness;

            float[] gdiDash = null;
            if (m_dashPatterns.ContainsKey(num))
            {
                gdiDash = m_dashPatterns[num];
            }
            else
            {
                gdiDash = new float[num];
                m_dashPatterns.Add(num, gdiDash);
            }

            for (int j = 0; j < num; j++)
            {
                if (Math.Abs(cadDash[j]) < 1e-08)
                {
                    //dash pixel length must be equal or greater than 1
                    gdiDash[j] = 1 * inverseThickness;
                }
                else
                {
                    //transform to GDI dash pattern (double value --> (pixel length/strokeThickness))
                    double zeroPix = vh.XPositionToPixel(0);
                    double num_pix = vh.XPositionToPixel(cadDash[j]);
                    gdiDash[j] = (float)(num_pix - zeroPix) * inverseThickness;
                }
            }

            return gdiDash;
        }

        /// <summary>
        /// Acts only on a TextFigure whose FitBox is still empty. It measures the text and stores
        /// the result through SetBoundBoxes.
        /// </summary>
        public static void SetTextBoundBoxesBeforeAddContainer(IFigure figure, IViewHandler vh)
        {
            TextFigure txtFig = figure as TextFigure;
            if (txtFig != null)
            {
                if (txtFig.FitBox.IsEmpty)
                {
                    Rectangle2D box = GetTextBoundBox(txtFig, vh);
                    txtFig.SetBoundBoxes(box);

                    #region set AlignBoxTextFigure
                    AlignBoxTextFigure alignTxtFig = figure as AlignBoxTextFigure;
                    if (alignTxtFig != null)
                    {
                        // The align box is read from FitBox after SetBoundBoxes, with X1/Y1 at the
                        // bottom-left and X2/Y2 at the top-right.
                        alignTxtFig.AlignBoxX1 = txtFig.FitBox.Left;
                        alignTxtFig.AlignBoxY1 = txtFig.FitBox.Bottom;
                        alignTxtFig.AlignBoxX2 = txtFig.FitBox.Right;
                        alignTxtFig.AlignBoxY2 = txtFig.FitBox.Top;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Always re-measures the text figure. It returns false, changing nothing, when the figure
        /// is not a TextFigure.
        /// </summary>
        public static bool SetTextBoundBoxes(IFigure txtFigure, IViewHandler vh)
        {
            TextFigure txtFig = txtFigure as TextFigure;
            if (txtFig != null)
            {
                Rectangle2D box = GetTextBoundBox(txtFig, vh);
                txtFig.SetBoundBoxes(box);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the point to the ellipse's centre and rotates it by −RotationAngle (Matrix.Rotate
        /// takes degrees). It then tests x²/Major² + y²/Minor² against 1 ± allowTolerence. The
        /// tolerance applies to this normalised value, not to a distance. Example: Major 2, Minor 1
        /// and relative point (2, 0) give exactly 1.
        /// </summary>
        public static bool IsPointOnEllipse(double x, double y, EllipseFigure ellipse, double allowTolerence)
        {
            float tempX = (float)(x - ellipse.CenterX);
            float tempY = (float)(y - ellipse.CenterY);
            Matrix m = GraphicsFactory.HitTestMatrix;

            m.Rotate((float)-ellipse.RotationAngle);
            PointF[] pnts = new PointF[] { new PointF(tempX, tempY) };
            m.TransformPoints(pnts);
            double a = ellipse.Major * ellipse.Major;
            double b = ellipse.Minor * ellipse.Minor;
            double x1 = pnts[0].X * pnts[0].X;
            double y1 = pnts[0].Y * pnts[0].Y;

            double ee = x1 / a + y1 / b;
            if (ee >= 1 - allowTolerence && ee <= 1 + allowTolerence)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Flattens nested CompoundFigures depth-first into their non-compound leaves in order. A
        /// non-compound figure yields a list holding only itself.
        /// </summary>
        public static List<IFigure> GetContainFigures(IFigure figure)
        {
            List<IFigure> addFigures = new List<IFigure>();
            AddContainFigureRecursively(addFigures, figure);
            return addFigures;
        }

        private static void AddContainFigureRecursively(List<IFigure> addFigures, IFigure figure)
        {
            CompoundFigure compFigure = figure as CompoundFigure;
            if (compFigure != null)
            {
                foreach (IFigure item in compFigure.Figures)
                {
                    AddContainFigureRecursively(addFigures, item);
                }
            }
            else
            {
                addFigures.Add(figure);
            }
        }
    }
}
