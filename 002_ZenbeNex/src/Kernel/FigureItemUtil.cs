/*
 * Static helpers that convert figures between world coordinates and screen pixels through
 * IViewHandler. They build point lists approximating rectangles, arcs, circles, ellipses and
 * chained paths, compute bounding and collision boxes, measure text with GDI+, and work out where
 * text must move to fit or align inside a box. Text bounds flow from GetExactTextSize through
 * GetTextBoundBox into the SetTextBoundBoxes helpers and the align-box vector code. Several
 * methods write into static objects (the polygon array, the dash-pattern cache, the shared
 * Graphics and hit-test matrix), so arrays they return change on the next call, and calls from
 * several threads would share them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.View;

namespace ZenbeNex.Kernel
{
    public class FigureItemUtil
    {
        /// <summary>
        /// Private constructor; all members are static.
        /// </summary>
        private FigureItemUtil()
        {
        }
        /// <summary>
        /// Holds five points so the outline closes back on its first corner. Every
        /// GetPolygon(RectangleFigure, ...) call fills and returns this same array.
        /// </summary>
        private readonly static Point[] m_rectPolyPoints = new Point[]
        {
            Point.Empty, Point.Empty, Point.Empty, Point.Empty, Point.Empty
        };
        private readonly static PointD[] m_rectPoints = new PointD[]
        {
            PointD.Empty, PointD.Empty,PointD.Empty, PointD.Empty
        };

        private readonly static Rectangle2D m_collRect = new Rectangle2D(0, 0, 0, 0);
        private static Rectangle m_brushRect = new Rectangle(0, 0, 0, 0);
        private readonly static RotateParameter m_rotParam = new RotateParameter() { Angle = 0, Radius = 0, LocationX = 0, LocationY = 0 };

        /// <summary>
        /// Converts both corners to pixels and treats (x1, y2) as the top-left, then pads 5 pixels
        /// on every side. Example: pixel corners (10, 50) and (30, 20) give X=5, Y=15, Width=30,
        /// Height=40. Rectangle is a struct, so callers receive a copy of m_brushRect.
        /// </summary>
        public static Rectangle GetBrushRectangle(double x1, double y1, double x2, double y2, IViewHandler vh)
        {
            int ix1 = (int)vh.XPositionToPixel(x1);
            int iy1 = (int)vh.YPositionToPixel(y1);
            int ix2 = (int)vh.XPositionToPixel(x2);
            int iy2 = (int)vh.YPositionToPixel(y2);

            int rectX = ix1;
            int rectY = iy2;
            int rectWidth = ix2 - ix1;
            int rectHeight = iy1 - iy2;

            m_brushRect.X = rectX - 5;
            m_brushRect.Y = rectY - 5;
            m_brushRect.Width = rectWidth + 10;
            m_brushRect.Height = rectHeight + 10;
            return m_brushRect;
        }
        /// <summary>
        /// Writes the rectangle's pixel corners in the order (x1,y1), (x2,y1), (x2,y2), (x1,y2),
        /// then back to (x1,y1). The same array instance is returned each time, so a caller must
        /// use or copy it before calling again.
        /// </summary>
        public static Point[] GetPolygon(RectangleFigure rectFig, IViewHandler vh)
        {
            int ix1 = (int)vh.XPositionToPixel(rectFig.X1);
            int iy1 = (int)vh.YPositionToPixel(rectFig.Y1);
            int ix2 = (int)vh.XPositionToPixel(rectFig.X2);
            int iy2 = (int)vh.YPositionToPixel(rectFig.Y2);

            m_rectPolyPoints[0].X = ix1;
            m_rectPolyPoints[0].Y = iy1;
            m_rectPolyPoints[1].X = ix2;
            m_rectPolyPoints[1].Y = iy1;
            m_rectPolyPoints[2].X = ix2;
            m_rectPolyPoints[2].Y = iy2;
            m_rectPolyPoints[3].X = ix1;
            m_rectPolyPoints[3].Y = iy2;
            m_rectPolyPoints[4].X = ix1;
            m_rectPolyPoints[4].Y = iy1;
            return m_rectPolyPoints;
        }

        /// <summary>
        /// Writes into rect the world-space box covered by a square of 2 * collideHalfDimension
        /// pixels around screenPoint, grown by tor on each side. The pixel row minY becomes the
        /// larger world y (y1) and maxY the smaller (y2), so rect.Y is the bottom edge. Example:
        /// half dimension 3 gives a 6-pixel square before the tolerance is added.
        /// </summary>
        public static void GetPointCollisionRect(Point screenPoint, int collideHalfDimension, IViewHandler vh, IRectangle2D rect, double tor = 0.0)
        {
            int minX = screenPoint.X - collideHalfDimension;
            int maxX = screenPoint.X + collideHalfDimension;
            int minY = screenPoint.Y - collideHalfDimension;
            int maxY = screenPoint.Y + collideHalfDimension;
            double x1 = vh.XPixelToPosition(minX) - tor;
            double y1 = vh.YPixelToPosition(minY) + tor;
            double x2 = vh.XPixelToPosition(maxX) + tor;
            double y2 = vh.YPixelToPosition(maxY) - tor;

            rect.X = x1;
            rect.Y = y2;
            rect.Width = x2 - x1;
            rect.Height = y1 - y2;
        }

        /// <summary>
        /// Union of the FitBox of each figure. figures[0] seeds the extremes and is read without a
        /// null check; null entries after it are skipped. A single figure gets a new Rectangle2D
        /// built from its FitBox.
        /// </summary>
        public static Rectangle2D GetBoundBox(IFigure[] figures)
        {
            double minX = figures[0].FitBox.X;
            double minY = figures[0].FitBox.Y;
            double maxX = minX + figures[0].FitBox.Width;
            double maxY = minY + figures[0].FitBox.Height;
            int count = figures.Length;
            if (count == 1)
                return new Rectangle2D(figures[0].FitBox);
            for (int i = 1; i < count; ++i)
            {
                if (figures[i] == null) continue;
                double localMinX = figures[i].FitBox.X;
                double localMinY = figures[i].FitBox.Y;
                double localMaxX = localMinX + figures[i].FitBox.Width;
                double localMaxY = localMinY + figures[i].FitBox.Height;

                if (minX > localMinX) minX = localMinX;
                if (maxX < localMaxX) maxX = localMaxX;
                if (minY > localMinY) minY = localMinY;
                if (maxY < localMaxY) maxY = localMaxY;
            }

            return new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Chains line segments, open polylines and arcs into one point list in array order. A lone
        /// closed polyline returns its own points, while a closed polyline inside a longer array
        /// makes the result empty. Other figure types add no points and only print a message.
        /// </summary>
        public static List<PointD> GetPathPolygon(IFigure[] figures)
        {
            int count = figures.Length;
            List<PointD> polyPoints = new List<PointD>();
            IFigure fig;

            if (count == 1)
            {
                fig = figures[0];
                if (fig is IPolyPoint)
                {
                    var polyLine = fig as IPolyPoint;
                    if (polyLine.IsClosed)
                    {
                        polyPoints.AddRange(polyLine.Points.Select(pnt => new PointD(pnt.X, pnt.Y)));
                        return polyPoints;
                    }
                }
            }

            for (int i = 0; i < count; ++i)
            {
                fig = figures[i];
                // Position of the last point collected before this figure; the entry at this index
                // is removed after the figure's points are appended.
                int prevIndex = polyPoints.Count - 1;
                if (fig is ILineSegment)
                {
                    var lineSeg = fig as ILineSegment;
                    polyPoints.Add(new PointD(lineSeg.X1, lineSeg.Y1));
                    polyPoints.Add(new PointD(lineSeg.X2, lineSeg.Y2));
                }
                else if (fig is IPolyPoint)
                {
                    var polyLine = fig as IPolyPoint;
                    if (polyLine.IsClosed) return new List<PointD>();
                    polyPoints.AddRange(polyLine.Points.Select(pnt => new PointD(pnt.X, pnt.Y)));
                }
                else if (fig is IArc)
                {
                    List<PointD> arcPolygon = GetPolygon(fig as IArc);


                    int curCount = polyPoints.Count;
                    // With at least two points collected, the arc is made to start where the path
                    // ends. At the second figure only, the collected points are reversed first if
                    // they do not already end at the arc's start. The arc itself is then reversed
                    // if the ends still differ. PointD != is used, so points must match exactly.
                    if (curCount > 1)
                    {
                        if (i == 1)
                        {
                            if (arcPolygon[0] != polyPoints[polyPoints.Count - 1])
                            {
                                polyPoints.Reverse();
                            }
                        }
                        if (arcPolygon[0] != polyPoints[polyPoints.Count - 1])
                        {
                            arcPolygon.Reverse();
                        }

                    }
                    polyPoints.AddRange(arcPolygon.Select(pnt => new PointD(pnt.X, pnt.Y)));
                }
                else
                {
                    WriteLineWrapper.Println("Not support element type!!!");
                }

                // For the first figure prevIndex is -1, so nothing is removed.
                if (prevIndex >= 0)
                {
                    polyPoints.RemoveAt(prevIndex);
                }
            }

            return polyPoints;
        }

        /// <summary>
        /// Samples at a fixed step of PI / numOfSegments radians, so a full turn yields 2 *
        /// numOfSegments points. With numOfSegments = 4 the step is PI/4 and the angles run PI/4,
        /// PI/2, ..., 2*PI, giving 8 points.
        /// </summary>
        public static List<PointD> GetPolygon(IEllipse ellipse, int numOfSegments)
        {
            List<PointD> ptls = new List<PointD>();
            double cenX = ellipse.CenterX;
            double cenY = ellipse.CenterY;
            double a = ellipse.Major;
            double b = ellipse.Minor;
            double rotAngle = ellipse.RotationAngle.DegreeToRadian();
            double startAngle = Math.PI / numOfSegments; //start at one point, because both the begin point and end point are same point, so ignore the end point.
            // The extra half step keeps 2*PI inside the loop even when the summed angle rounds
            // slightly above it.
            double endAngle = MathUtil.PI2 + startAngle * 0.5;
            double pntX = 0;
            double pntY = 0;
            for (double angle = startAngle; angle < endAngle; angle += startAngle)
            {
                ZenbeNex.Util.GeometryUtil.GetEllipsePoint(cenX, cenY, a, b, rotAngle, angle, ref pntX, ref pntY);
                ptls.Add(new PointD(pntX, pntY));
            }
            return ptls;
        }

        /// <summary>
        /// Produces numOfSegments + 1 points, the last one back near the start, by rotating the
        /// previous point through theta = 2*PI / numOfSegments. Adding (-y, x) * tan(theta) and
        /// then scaling by cos(theta) gives x*cos - y*sin and x*sin + y*cos, an exact rotation
        /// apart from rounding that builds up over the steps. Example: r = 1 and 8 segments move
        /// (1,0) to about (0.707, 0.707). The center is added only when storing, so the rotation
        /// works about the origin.
        /// </summary>
        public static List<PointD> GetPolygon(ICircle circle, int numOfSegments)
        {
            List<PointD> ptls = new List<PointD>();
            double theta = MathUtil.PI2 / numOfSegments;
            double p = Math.Tan(theta);
            double cs = Math.Cos(theta);

            double cenX = circle.CenterX;
            double cenY = circle.CenterY;
            double r = circle.Radius;

            double x = r;
            double y = 0;

            double tmpX = x;
            double tmpY = y;

            ptls.Add(new PointD(x + cenX, y + cenY));


            for (int i = 0; i < numOfSegments; ++i)
            {
                double tempX = -y;
                double tempY = x;

                tmpX += tempX * p;
                tmpY += tempY * p;

                tmpX *= cs;
                tmpY *= cs;

                ptls.Add(new PointD(tmpX + cenX, tmpY + cenY));
                x = tmpX;
                y = tmpY;
            }
            return ptls;
        }

        /// <summary>
        /// Places points every PI/20 radians (9 degrees) from StartAngle to EndAngle, which are in
        /// degrees, and adds the exact start and end points as well. When StartAngle &gt; EndAngle
        /// the arc crosses 0: points run from the start up to 2*PI, then from PI/20 up to the end.
        /// Example: 350 to 20 degrees gives 350, 359, 360, 9, 18 and 20 degrees.
        /// </summary>
        public static List<PointD> GetPolygon(IArc arcFig)
        {
            List<PointD> ptls = new List<PointD>();

            double cenX = arcFig.CenterX;
            double cenY = arcFig.CenterY;
            double radii = arcFig.Radius;
            const double rotDelta = Math.PI / 20.0; //当源图像不是圆形时, 需要延长多边形精度需减小此值
            double rotAngle = arcFig.StartAngle.DegreeToRadian();
            double rotAngle2 = arcFig.EndAngle.DegreeToRadian();

            double startAngle;
            double endAngle;

            if (arcFig.StartAngle > arcFig.EndAngle)
            {
                startAngle = rotAngle + rotDelta;
                endAngle = MathUtil.PI2;
                ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, rotAngle));
                for (double i = startAngle; i < endAngle; i += rotDelta)
                {
                    ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, i));
                }
                ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, endAngle));
                startAngle = rotDelta;
                endAngle = rotAngle2;
                for (double i = startAngle; i < endAngle; i += rotDelta)
                {
                    ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, i));
                }
                ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, endAngle));
            }
            else
            {
                // The loop begins one step past the start because the exact start point is added
                // just below.
                startAngle = rotAngle + rotDelta;
                endAngle = rotAngle2;
                ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, rotAngle));
                for (double i = startAngle; i < endAngle; i += rotDelta)
                {
                    ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, i));
                }
                ptls.Add(Cad.Util.GeometryUtil.GetRotatePoint(cenX, cenY, radii, endAngle));
            }

            return ptls;
        }

        /// <summary>
        /// Returns the measured text box in tr and the align box in ar, with the align box keeping
        /// (abx1, aby1) as its origin. When rotated, the far corner is turned back by the angle
        /// around that origin, so width and height are measured along the box's own axes.
        /// </summary>
        public static void GetBoxes(IText abText, IViewHandler vh, double abx1, double aby1, double abx2, double aby2, double rotAngle, out IRectangle2D tr, out IRectangle2D ar)
        {
            double width = 0;
            double height = 0;
            if (rotAngle > GeomDefine.Epsilon) //abText要预先反方向旋转，才能求出逆矩阵转换后的对齐框
            {
                PointD oriPnt = new PointD(abx1, aby1);
                double r = rotAngle.DegreeToRadian();
                var p = Cad.Util.GeometryUtil.GetRotatePointByRadian(oriPnt, new PointD(abx2, aby2), -r);
                width = p.X - abx1;
                height = p.Y - aby1;
            }
            else
            {
                width = abx2 - abx1;
                height = aby2 - aby1;
            }

            IRectangle2D textRect = GetTextBoundBox(abText, vh);
            Rectangle2D abRect = new Rectangle2D(abx1, aby1, width, height);

            tr = textRect;
            ar = abRect;
        }

        /// <summary>
        /// Finds the shift that puts the text box against the align box as alignCatg, a
        /// TextAlignMode value cast to int, requests. Left, center or right picks which x edges
        /// must match, and top, middle or bottom picks the y edges. Unknown values give a zero
        /// vector. Example: TOP_LEFT with align left 10 and text left 12 gives mvX = -2.
        /// </summary>
        public static Vector2D GetAlignBoxTextMoveVector(IText abText, IViewHandler vh, double abx1, double aby1, double abx2, double aby2, double rotAngle, int alignCatg)
        {
            IRectangle2D textRect;
            IRectangle2D abRect;
            GetBoxes(abText, vh, abx1, aby1, abx2, aby2, rotAngle, out textRect, out abRect);
            double mvX = 0.0;
            double mvY = 0.0;

            switch (alignCatg)
            {
                case (int)TextAlignMode.TOP_LEFT:
                    mvX = abRect.Left - textRect.Left;
                    mvY = abRect.Top - textRect.Top;
                    break;
                case (int)TextAlignMode.TOP_CENTER:
                    mvX = abRect.CenterX - textRect.CenterX;
                    mvY = abRect.Top - textRect.Top;
                    break;
                case (int)TextAlignMode.TOP_RIGHT:
                    mvX = abRect.Right - textRect.Right;
                    mvY = abRect.Top - textRect.Top;
                    break;
                case (int)TextAlignMode.MIDDLE_LEFT:
                    mvX = abRect.Left - textRect.Left;
                    mvY = abRect.CenterY - textRect.CenterY;
                    break;
                case (int)TextAlignMode.MIDDLE_CENTER:
                    mvX = abRect.CenterX - textRect.CenterX;
                    mvY = abRect.CenterY - textRect.CenterY;
                    break;
                case (int)TextAlignMode.MIDDLE_RIGHT:
                    mvX = abRect.Right - textRect.Right;
                    mvY = abRect.CenterY - textRect.CenterY;
                    break;
                case (int)TextAlignMode.BOTTOM_LEFT:
                    mvX = abRect.Left - textRect.Left;
                    mvY = abRect.Bottom - textRect.Bottom;
                    break;
                case (int)TextAlignMode.BOTTOM_CENTER:
                    mvX = abRect.CenterX - textRect.CenterX;
                    mvY = abRect.Bottom - textRect.Bottom;
                    break;
                case (int)TextAlignMode.BOTTOM_RIGHT:
                    mvX = abRect.Right - textRect.Right;
                    mvY = abRect.Bottom - textRect.Bottom;
                    break;
            }

            // For a rotated align box the offset was found in unrotated axes. The moved text
            // position is rotated about (abx1, aby1) by the angle, and the vector runs from the
            // text's current position to that point.
            if (rotAngle > GeomDefine.Epsilon)
            {
                PointD abtmp = new PointD(abx1, aby1);

                var r = rotAngle.DegreeToRadian();
                double tx = abText.X;
                double ty = abText.Y;
                double mvTX = tx + mvX;
                double mvTY = ty + mvY;
                var p = Cad.Util.GeometryUtil.GetRotatePointByRadian(abtmp, new PointD(mvTX, mvTY), r);
                mvX = p.X - tx;
                mvY = p.Y - ty;
            }

            return new Vector2D(mvX, mvY);
        }

        /// <summary>
        /// For null or empty text, Text is set to an empty string and the result is a box at (X, Y)
        /// whose width equals Height and whose height is Height * 0.0001.
        /// </summary>
        public static Rectangle2D GetTextBoundBox(IText txt, IViewHandler vh)
        {
            if (!string.IsNullOrEmpty(txt.Text))
            {
                return GetTextBoundBox(txt.X, txt.Y, txt.Height, txt.Text, txt.Font, txt.FontWidthRatio, vh);
            }
            else //fallback处理, 防止发生NullReferenceException
            {
                txt.Text = "";
                return new Rectangle2D(txt.X, txt.Y, txt.Height, txt.Height * 0.0001);
            }
        }

        /// <summary>
        /// Measures the text as fractions of the font size, multiplies by the text's pixel height
        /// uTotalHeight, and converts back to world units. Example: pixel height 20 and a measured
        /// width of 2.5 give 50 pixels. The left ink offset becomes a world distance by subtracting
        /// the world position of pixel 0. The box is shifted down by the measured height beyond the
        /// nominal height, so its top stays at y + height. Its width is scaled by fontWidthRatio.
        /// </summary>
        public static Rectangle2D GetTextBoundBox(double x, double y, double height, string text, System.Drawing.Font font, float fontWidthRatio, IViewHandler vh)
        {
            double resX = x;
            double resY = y;

            double zeroPosX = vh.XPixelToPosition(0);

            double txtLeft = vh.XPositionToPixel(resX);
            double uy = vh.YPositionToPixel(y);
            double uheight = vh.YPositionToPixel(y + height);

            double uTotalHeight = uy - uheight;

            double xmargin = 0;

            float xm = 0;
            var textSize = GetExactTextSize(text, font, out xm);

            double xMarginPixel = xm * uTotalHeight;
            xmargin = (vh.XPixelToPosition(xMarginPixel) - zeroPosX);

            double pixelWidth = textSize.Width * uTotalHeight;
            double pixelHeight = textSize.Height * uTotalHeight;

            double ex = vh.XPixelToPosition(txtLeft + pixelWidth);
            double ey = vh.YPixelToPosition(uy - pixelHeight);

            double resWidth = ex - resX;
            double resHeight = ey - resY;

            double moveY = resHeight - height;

            return new Rectangle2D(resX + xmargin, resY - moveY, resWidth * fontWidthRatio, resHeight);
        }

        /// <summary>
        /// Plain MeasureString on the shared Graphics, in the font's own size and including the
        /// padding GDI+ adds, unlike GetExactTextSize.
        /// </summary>
        public static SizeF GetRoughTextSize(string text, System.Drawing.Font font)
        {
            System.Drawing.Graphics graphics = GraphicsFactory.GraphicsInstance;
            System.Drawing.SizeF roughSize = graphics.MeasureString(text, font);
            return roughSize;
        }

        /// <summary>
        /// Gets the tight bounds of the whole string from MeasureCharacterRanges. It uses the font
        /// GraphicsFactory returns for a thousand-pixel size, a very large layout box, and NoWrap
        /// so the text stays on one line. Multiplying by 0.001 gives multiples of the font size, so
        /// a measured width of 2500 becomes 2.5. xMargin is the left offset of the range on the
        /// same scale.
        /// </summary>
        public static SizeF GetExactTextSize(string text, System.Drawing.Font font, out float xMargin)
        {
            System.Drawing.Font tmpFont = GraphicsFactory.GetThousandPixelUnitFont(font);
            int sensorNum = text.Length;
            System.Drawing.CharacterRange[] ranges = new System.Drawing.CharacterRange[] { new System.Drawing.CharacterRange(0, sensorNum) };

            System.Drawing.RectangleF measureRect = new System.Drawing.RectangleF(0, 0, 1000000, 1000000);
            System.Drawing.StringFormat strfmt = new System.Drawing.StringFormat();
            strfmt.FormatFlags = System.Drawing.StringFormatFlags.NoWrap;
            strfmt.SetMeasurableCharacterRanges(ranges);

            System.Drawing.Graphics graphics = GraphicsFactory.GraphicsInstance;
            System.Drawing.Region[] regs = graphics.MeasureCharacterRanges(text, tmpFont, measureRect, strfmt);
            var textRect = regs[0].GetBounds(graphics);
            const float ratio = 0.001f;
            xMargin = textRect.X * ratio;
            return new System.Drawing.SizeF(textRect.Width * ratio, textRect.Height * ratio);
        }

        #region TEXT MOVE

        /// <summary>
        /// Returns the lower-left position that centers the text's visible box in txtFitBox, not a
        /// difference from its current place. diffH adds the amount by which the visible box is
        /// taller than the nominal text height. Throws ArgumentException when txtEntity is not
        /// IText.
        /// </summary>
        public static Vector2D GetTextMoveVector(IRectangle2D txtFitBox, BaseFigure txtEntity)
        {
            if (!(txtEntity is IText)) throw new ArgumentException("txtEntity is not IText");
            double visHalfWidth = txtEntity.VisibleBox.HalfWidth;
            double visHalfHeight = txtEntity.VisibleBox.HalfHeight;
            double cx = txtFitBox.CenterX;
            double cy = txtFitBox.CenterY;
            double diffH = txtEntity.VisibleBox.Height - (txtEntity as TextFigure).Height;
            return new Vector2D(cx - visHalfWidth, cy - visHalfHeight + diffH);
        }

        /// <summary>
        /// Vector that moves containedBox so its center lands on fitBox's center.
        /// </summary>
        public static Vector2D GetBoxMoveVector(IRectangle2D fitBox, IRectangle2D containedBox)
        {
            double cx = fitBox.CenterX;
            double cy = fitBox.CenterY;
            double containedCX = containedBox.CenterX;
            double containedCY = containedBox.CenterY;
            return new Vector2D(cx - containedCX, cy - containedCY);
        }

        /// <summary>
        /// Stacks containTxt above subTxt in txtFitBox, splits the unused height equally above and
        /// below the pair, and returns containTxt's lower-left position, with upy as the upper
        /// text's center. Example: box height 10 and visible heights 3 and 2 leave 5, so upy = Top
        /// - 1.5 - 2.5 = Top - 4.
        /// </summary>
        public static Vector2D GetContainTextMoveVector(IRectangle2D txtFitBox, TextFigure containTxt, BaseFigure subTxt)
        {
            double totalTxtHeight = containTxt.VisibleBox.Height + subTxt.VisibleBox.Height;
            double minusSpace = txtFitBox.Height - totalTxtHeight;
            double halfMinusSpace = minusSpace * 0.5;
            double visHalfWidth = containTxt.VisibleBox.HalfWidth;
            double visHalfHeight = containTxt.VisibleBox.HalfHeight;
            double cx = txtFitBox.CenterX;
            double upy = txtFitBox.Top - visHalfHeight - halfMinusSpace;
            double diffH = containTxt.VisibleBox.Height - containTxt.Height;
            return new Vector2D(cx - visHalfWidth, upy - visHalfHeight + diffH);
        }

        /// <summary>
        /// Single-text form: the one visible box is centered vertically. Example: box height 10 and
        /// text height 4 give upy = Top - 2 - 3 = Top - 5, the box center.
        /// </summary>
        public static Vector2D GetContainTextMoveVector(IRectangle2D txtFitBox, TextFigure containTxt)
        {
            double totalTxtHeight = containTxt.VisibleBox.Height;
            double minusSpace = txtFitBox.Height - totalTxtHeight;
            double halfMinusSpace = minusSpace * 0.5;
            double visHalfWidth = containTxt.VisibleBox.HalfWidth;
            double visHalfHeight = containTxt.VisibleBox.HalfHeight;
            double cx = txtFitBox.CenterX;
            double upy = txtFitBox.Top - visHalfHeight - halfMinusSpace;
            double diffH = containTxt.VisibleBox.Height - containTxt.Height;
            return new Vector2D(cx - visHalfWidth, upy - visHalfHeight + diffH);
        }

        /// <summary>
        /// Lower-text counterpart of the two-text GetContainTextMoveVector. The sub text's center
        /// sits halfMinusSpace plus its own half height above the box bottom, so calls with the
        /// same pair form one centered stack.
        /// </summary>
        public static Vector2D GetSubTextMoveVector(IRectangle2D txtFitBox, TextFigure containTxt, TextFigure subTxt)
        {
            double totalTxtHeight = containTxt.VisibleBox.Height + subTxt.VisibleBox.Height;
            double minusSpace = txtFitBox.Height - totalTxtHeight;
            double halfMinusSpace = minusSpace * 0.5;

            double visHalfWidth = subTxt.VisibleBox.HalfWidth;
            double visHalfHeight = subTxt.VisibleBox.HalfHeight;
            double cx = txtFitBox.CenterX;
            double upy = txtFitBox.Bottom + visHalfHeight + halfMinusSpace;
            double diffH = subTxt.VisibleBox.Height - subTxt.Height;
            return new Vector2D(cx - visHalfWidth, upy - visHalfHeight + diffH);
        }
        #endregion

        private static Dictionary<int, float[]> m_dashPatterns = new Dictionary<int, float[]>();
        /// <summary>
        /// Converts a CAD dash pattern in world lengths into GDI+ dash values, which count in pen
        /// widths. Each length becomes pixels, measured from world 0, and is divided by
        /// strokeThickness; with stroke 2, a 5-pixel dash becomes 2.5. The returned array is cached
        /// by length and reused, so a later call with the same length overwrites it.
        /// </summary>
        public static float[] ConvertToGdiDashPattern(ref float[] cadDash, float strokeThickness, IViewHandler vh)
        {
            int len = cadDash.Length;
            float penWidth = 1.0f / strokeThickness;
            float[] gdiDash = null;
            if (m_dashPatterns.ContainsKey(len))
            {
                gdiDash = m_dashPatterns[len];
            }
            else
            {
                gdiDash = new float[len];
                m_dashPatterns.Add(len, gdiDash);
            }

            for (int i = 0; i < len; ++i)
            {
                if (Math.Abs(cadDash[i]) < 1e-8)
                {
                    // A zero length becomes one pixel, which is 1 / strokeThickness pen widths.
                    gdiDash[i] = 1.0f * penWidth;
                }
                else
                {
                    double dx0 = vh.XPositionToPixel(0);
                    double dx = vh.XPositionToPixel(cadDash[i]);
                    gdiDash[i] = (float)(dx - dx0) * penWidth;
                }
            }

            return gdiDash;
        }
        const double MIN_SCALE_RATIO = 0.25;

        /// <summary>
        /// Only acts on a TextFigure whose FitBox is still empty. It measures the text and stores
        /// the bounds, and for an AlignBoxTextFigure it also copies the fit box corners into the
        /// align box: X1/Y1 at left/bottom and X2/Y2 at right/top.
        /// </summary>
        public static void SetTextBoundBoxesBeforeAddContainer(IFigure figure, IViewHandler vh)
        {
            TextFigure text = figure as TextFigure;
            if (text != null)
            {
                if (text.FitBox.IsEmpty)
                {
                    Rectangle2D bound = GetTextBoundBox(text, vh);
                    text.SetBoundBoxes(bound);
                    AlignBoxTextFigure absubtxt = figure as AlignBoxTextFigure;
                    if (absubtxt != null)
                    {
                        absubtxt.AlignBoxX1 = text.FitBox.Left;
                        absubtxt.AlignBoxY1 = text.FitBox.Bottom;
                        absubtxt.AlignBoxX2 = text.FitBox.Right;
                        absubtxt.AlignBoxY2 = text.FitBox.Top;
                    }
                }
            }
        }

        /// <summary>
        /// 计算字段名称所占长度
        /// </summary>
        public static bool SetTextBoundBoxes(IFigure txtFigure, IViewHandler vh)
        {
            // Unlike SetTextBoundBoxesBeforeAddContainer this always measures again. It returns
            // false only when the figure is not a TextFigure.
            TextFigure text = txtFigure as TextFigure;
            if (text == null) return false;
            Rectangle2D bound = GetTextBoundBox(text, vh);
            text.SetBoundBoxes(bound);
            return true;
        }

        /// <summary>
        /// Moves the point into the ellipse's frame: centered at the origin and rotated by minus
        /// RotationAngle degrees through the shared HitTestMatrix. It then tests x²/a² + y²/b²
        /// against 1 ± allowTolerence. Example: Major 2, Minor 1, unrotated, and a point 2 right of
        /// the center give exactly 1 and pass.
        /// </summary>
        public static bool IsPointOnEllipse(double x, double y, EllipseFigure ellipse, double allowTolerence)
        {
            float pntX = (float)(x - ellipse.CenterX);
            float pntY = (float)(y - ellipse.CenterY);
            System.Drawing.Drawing2D.Matrix mtx = GraphicsFactory.HitTestMatrix;
            mtx.Rotate((float)-ellipse.RotationAngle);
            System.Drawing.PointF[] pnts = new[] { new System.Drawing.PointF(pntX, pntY) };
            mtx.TransformPoints(pnts);

            double aaPowOfTwo = ellipse.Major * ellipse.Major;
            double bbPowOfTwo = ellipse.Minor * ellipse.Minor;
            double xPowOfTwo = pnts[0].X * pnts[0].X;
            double yPowOfTwo = pnts[0].Y * pnts[0].Y;
            double coelli = (xPowOfTwo) / aaPowOfTwo + (yPowOfTwo) / bbPowOfTwo;

            if (coelli >= 1 - allowTolerence && coelli <= 1 + allowTolerence)
            {
                return true;
            }

            return false;
        }

        public static List<IFigure> GetContainFigures(IFigure figure)
        {
            List<IFigure> addFigures = new List<IFigure>();
            AddContainFigureRecursively(addFigures, figure);
            return addFigures;
        }

        /// <summary>
        /// Depth-first flattening: nested compounds are expanded in order, and only their
        /// non-compound leaves are added, never the compound objects themselves.
        /// </summary>
        private static void AddContainFigureRecursively(List<IFigure> addFigures, IFigure figure)
        {
            if (figure is CompoundFigure)
            {
                foreach (var fig in (figure as CompoundFigure).Figures)
                {
                    AddContainFigureRecursively(addFigures, fig);
                }
            }
            else
            {
                addFigures.Add(figure);
            }
        }

    }
}
