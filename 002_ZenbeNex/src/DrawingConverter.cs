/*
 * Maps model-space figures to pixel-space drawer objects through the view handler's X and Y
 * position-to-pixel conversions. Each Get method fills and returns a shared static drawer instead
 * of creating one: a single instance each for arcs, circles, origin markers, ellipses, segments,
 * rectangles, crosses and centre crosses, and polygon drawers cached by point count. A returned
 * drawer is therefore overwritten by the next call of the same kind and must be used before then.
 * Circular shapes take their pixel radius from the X mapping alone, and rectangle and ellipse code
 * subtracts pixel Y values in reverse order to follow the flipped device Y axis.
 */
namespace ZenbeNex
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using ZenbeNex.Kernel;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;
    // using Lemonade.Utility; (no file declares this namespace)

    public static class DrawingConverter
    {
        /// <summary>
        /// Unit-sized starting values; the shape fields are overwritten on each Get call before the
        /// drawer is returned.
        /// </summary>
        private static readonly ArcDrawer m_arc     = new ArcDrawer(0f, 0f, 1f, 1f, 0f, 1f);
        private static readonly CircleDrawer m_circle = new CircleDrawer(0f, 0f, 1f);
        /// <summary>
        /// Kept apart from m_circle so fetching an origin marker does not overwrite a circle drawer
        /// still in use.
        /// </summary>
        private static readonly CircleDrawer m_orgCircle = new CircleDrawer(0f, 0f, 1f);
        private static readonly EllipseDrawer m_ellipse = new EllipseDrawer(0f, 0f, 1f, 1f);

        private static readonly SegmentDrawer m_segment = new SegmentDrawer(0f, 0f, 1f, 1f);
        private static readonly RectDrawer m_rect = new RectDrawer(0f, 0f, 1f, 1f);

        private static readonly CrossDrawer m_cross = new CrossDrawer(0f, 0f, 1f, 1f, -1f, -1f, 0f, 0f);
        /// <summary>
        /// Separate from m_cross for the same reason: GetCrossDrawer and GetCenterCrossDrawer each
        /// fill only their own instance.
        /// </summary>
        private static readonly CrossDrawer m_centerCross = new CrossDrawer(0f, 0f, 1f, 1f, -1f, -1f, 0f, 0f);
        /// <summary>
        /// One drawer per point count, created on first request and reused afterwards, so two
        /// polygons with the same count share, and overwrite, the same drawer.
        /// </summary>
        private static readonly IDictionary<int, PolygonDrawer> m_dicPolyDrawer = new Dictionary<int, PolygonDrawer>();

        private static readonly RectangleF m_imgRect;

        public static float MinimumDrawDimension = 4f;
        public static float MinDrawSweepAngle = 3.0001f;

        /// <summary>
        /// Half and full size of the centre cross in pixels; GetCenterCrossDrawer uses the half for
        /// arm length and the full size for Width and Height, so they are kept in a 1:2 ratio (3
        /// and 6).
        /// </summary>
        public static float CenterCrossHalfDimension = 3;
        public static float CenterCrossDimension = 6;
        /// <summary>
        /// Shared buffer returned by GetRect5Points; every call rewrites and returns this same
        /// array.
        /// </summary>
        public static PointD[] Rect5Points = new PointD[] { new PointD(0,0), new PointD(0,0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };

        /// <summary>
        /// Builds a closed outline in model coordinates: four corners followed by the first corner
        /// again, so drawing consecutive pairs closes the shape.
        /// </summary>
        public static PointD[] GetRect5Points(RectangleFigure rf)
        {
            // Only a positive RotationAngle with a boundary polygon present uses the polygon's
            // first four points; otherwise the corners are (X1,Y1), (X2,Y1), (X2,Y2), (X1,Y2).
            if (rf.RotationAngle > 0 && rf.BoundaryPolygon != null)
            {
                for (int i = 0; i < 4; ++i)
                {
                    Rect5Points[i].X = rf.BoundaryPolygon.Points[i].X;
                    Rect5Points[i].Y = rf.BoundaryPolygon.Points[i].Y;
                }
                Rect5Points[4].X = rf.BoundaryPolygon.Points[0].X;
                Rect5Points[4].Y = rf.BoundaryPolygon.Points[0].Y;
            }
            else
            {
                Rect5Points[0].X = rf.X1;
                Rect5Points[0].Y = rf.Y1;
                Rect5Points[1].X = rf.X2;
                Rect5Points[1].Y = rf.Y1;
                Rect5Points[2].X = rf.X2;
                Rect5Points[2].Y = rf.Y2;
                Rect5Points[3].X = rf.X1;
                Rect5Points[3].Y = rf.Y2;
                Rect5Points[4].X = rf.X1;
                Rect5Points[4].Y = rf.Y1;
            }
            return Rect5Points;
        }

        /// <summary>
        /// Fills the shared arc drawer with a square bounding box around the centre plus start and
        /// sweep angles converted for the device.
        /// </summary>
        public static ArcDrawer GetArcDrawer(ArcFigure arc, IViewHandler vh)
        {
            float cX = (float)vh.XPositionToPixel(arc.CenterX);
            float cY = (float)vh.YPositionToPixel(arc.CenterY);
            // The pixel radius comes from the X mapping and is used for both axes: with the centre
            // at pixel 100 and centre+radius at 130, rX is 30, the box starts at 70 and is 60 wide
            // and high.
            float rX = (float)vh.XPositionToPixel(arc.CenterX + arc.Radius) - cX;
            m_arc.X = cX - rX;
            m_arc.Y = cY - rX; // rX = rY
            float d = rX * 2;
            m_arc.Width = d; // diameter
            m_arc.Height = d;

            double sweepAngle2;
            // Drawing starts from the end angle by default and from the start angle when
            // ReverseDraw is set.
            float startAngle2 = (float)arc.EndAngle;
            if (arc.ReverseDraw)
            {
                startAngle2 = (float)arc.StartAngle;
            }

            // The sweep is the span from start up to end, wrapping past 360: start 300 and end 60
            // give 360 - 240 = 120, while start 30 and end 90 give 60.
            if (arc.StartAngle > arc.EndAngle)
            {
                sweepAngle2 = 360.0 - Math.Abs(arc.StartAngle - arc.EndAngle);
            }
            else
            {
                sweepAngle2 = Math.Abs(arc.EndAngle - arc.StartAngle);
            }
            // Every branch below yields 360 minus the angle, mirroring it for the downward device
            // Y axis: 30 becomes 330, 120 becomes 240, 200 becomes 160, 300 becomes 60 and 0
            // becomes 360.
            if (startAngle2 >= 0 || startAngle2 <= 360f)
            {
                if (startAngle2 <= 90)
                {
                    startAngle2 = 270f + (90f - startAngle2);
                }
                else if (startAngle2 >= 90f && startAngle2 <= 180f) // 2./3. quardant
                {
                    startAngle2 = 180f + (180f - startAngle2);
                }
                else if (startAngle2 >= 180f && startAngle2 <= 270f) // 3./4. quardant
                {
                    startAngle2 = 90f + (270 - startAngle2);
                }
                else if (startAngle2 >= 270f && (startAngle2 <= 360f || startAngle2 >= 0f)) // 4./1. quardant
                {
                    startAngle2 = 0f + (360f - startAngle2);
                }
            }
            else
            {
                WriteLineWrapper.Println("Angle conversion not enable!");
            }
            m_arc.StartAngle = startAngle2;
            m_arc.SweepAngle = (float)sweepAngle2;

            // With ReverseDraw the mirrored start angle is used and the sweep is negated: start
            // 30, end 90 gives start 330 and sweep -60 instead of start 270 and sweep 60.
            if (arc.ReverseDraw)
            {
                m_arc.SweepAngle = -m_arc.SweepAngle;
            }

            return m_arc;
        }

        /// <summary>
        /// Same radius rule as arcs: the pixel radius comes from the X mapping, and the centre is
        /// moved up and left by it so X and Y mark the top-left of the bounding square.
        /// </summary>
        public static CircleDrawer GetCircleDrawer(CircleFigure cf, IViewHandler vh)
        {
            float cX = (float)vh.XPositionToPixel(cf.CenterX);
            float cY = (float)vh.YPositionToPixel(cf.CenterY);
            float radiusDiff = (float)vh.XPositionToPixel(cf.CenterX + cf.Radius) - cX;
            cX -= radiusDiff;
            cY -= radiusDiff;
            float diameter = radiusDiff * 2;

            m_circle.X = cX;
            m_circle.Y = cY;
            m_circle.Diameter = diameter;

            return m_circle;
        }

        public static EllipseDrawer GetEllipseDrawer(EllipseFigure ef, IViewHandler vh)
        {
            float cX = (float)vh.XPositionToPixel(ef.CenterX);
            float cY = (float)vh.YPositionToPixel(ef.CenterY);

            float halfWidth = (float)vh.XPositionToPixel(ef.CenterX + ef.Major) - cX;
            // Half height is measured to CenterY minus Minor so the pixel difference is positive
            // on a downward device Y; a centre at pixel 200 and that point at 240 give half height
            // 40, Y 160 and height 80.
            float halfHeigh = (float)vh.YPositionToPixel(ef.CenterY - ef.Minor) - cY;

            float width = halfWidth * 2;
            float height = halfHeigh * 2;

            m_ellipse.X = cX - halfWidth;
            m_ellipse.Y = cY - halfHeigh;
            m_ellipse.HalfWidth = halfWidth;
            m_ellipse.HalfHeight = halfHeigh;
            m_ellipse.Width = width;
            m_ellipse.Height = height;

            return m_ellipse;
        }

        /// <summary>
        /// The marker has a fixed 5-pixel radius at any zoom, so its 10-pixel box starts 5 pixels
        /// left of and above the point.
        /// </summary>
        public static CircleDrawer GetOriginCircleDrawer(double x, double y, IViewHandler vh)
        {
            float cx = (float)vh.XPositionToPixel(x);
            float cy = (float)vh.YPositionToPixel(y);

            float rY = 5;
            cx -= rY;
            cy -= rY;
            float d = rY * 2;

            m_orgCircle.X = cx;
            m_orgCircle.Y = cy;
            m_orgCircle.Diameter = d;
            return m_orgCircle;
        }

        public static CircleDrawer GetOriginCircleDrawer(PointFigure pf, IViewHandler vh)
        {
            return GetOriginCircleDrawer(pf.X, pf.Y, vh);
        }

        public static SegmentDrawer GetSegmentDrawer(SegmentFigure sf, IViewHandler vh)
        {
            m_segment.X1 = (float)vh.XPositionToPixel(sf.X1);
            m_segment.Y1 = (float)vh.YPositionToPixel(sf.Y1);
            m_segment.X2 = (float)vh.XPositionToPixel(sf.X2);
            m_segment.Y2 = (float)vh.YPositionToPixel(sf.Y2);

            return m_segment;
        }

        /// <summary>
        /// Writes into the caller's segment at double precision and touches no shared drawer.
        /// </summary>
        public static void ToScreenLine(double x1, double y1, double x2, double y2, ILineSegment cvtLs, IViewHandler vh)
        {
            cvtLs.X1 = vh.XPositionToPixel(x1);
            cvtLs.Y1 = vh.YPositionToPixel(y1);
            cvtLs.X2 = vh.XPositionToPixel(x2);
            cvtLs.Y2 = vh.YPositionToPixel(y2);
        }

        /// <summary>
        /// Returns a new array rather than a cached drawer, with one extra slot: the last entry
        /// copies the first point so the ring is closed, e.g. a triangle yields four points.
        /// </summary>
        public static PointD[] ToScreenPolygon(IPolyPoint poly, IViewHandler vh)
        {
            int num = poly.NumOfPoints;
            PointD[] ret = new PointD[num + 1];

            for (int i = 0; i < num; i++)
            {
                double px = poly.GetPointX(i);
                double py = poly.GetPointY(i);
                double cvtX = vh.XPositionToPixel(px);
                double cvtY = vh.YPositionToPixel(py);
                ret[i] = new PointD(cvtX, cvtY);
            }

            ret[num] = new PointD(ret[0]);
            return ret;
        }

        public static RectDrawer GetRectangleDrawer(RectangleFigure rt, IViewHandler vh)
        {
            return GetRectangleDrawer(rt.X1, rt.Y1, rt.X2, rt.Y2, vh);
        }

        public static RectDrawer GetRectangleDrawer(IRectangle2D rt, IViewHandler vh)
        {
            return GetRectangleDrawer(rt.Left, rt.Bottom, rt.Right, rt.Top, vh);
        }

        /// <summary>
        /// Treats y1 as the lower model edge and y2 as the upper one, as the IRectangle2D overload
        /// passes Bottom then Top; the height is y1's pixel value minus y2's.
        /// </summary>
        public static RectDrawer GetRectangleDrawer(double x1, double y1, double x2, double y2, IViewHandler vh)
        {
            float x1i = (float)vh.XPositionToPixel(x1);
            float y1i = (float)vh.YPositionToPixel(y1);
            float x2i = (float)vh.XPositionToPixel(x2);
            float y2i = (float)vh.YPositionToPixel(y2);

            m_rect.X = x1i;
            m_rect.Y = y2i; // inverse cad coord system's y to drawing device
            m_rect.Width = x2i - x1i;
            m_rect.Height = y1i - y2i; // reverse x and y delta.

            return m_rect;
        }

        /// <summary>
        /// Grows each side by inflate pixels: with inflate 2 the box moves 2 left and 2 up and
        /// becomes 4 wider and 4 taller.
        /// </summary>
        public static RectDrawer GetInflateRectangleDrawer(double x1, double y1, double x2, double y2, float inflate, IViewHandler vh)
        {
            float x1i = (float)vh.XPositionToPixel(x1);
            float y1i = (float)vh.YPositionToPixel(y1);
            float x2i = (float)vh.XPositionToPixel(x2);
            float y2i = (float)vh.YPositionToPixel(y2);

            float doubleInflate = inflate * 2;
            m_rect.X = x1i - inflate;
            m_rect.Y = y2i - inflate; // inverse cad coord system's y to drawing device
            m_rect.Width = x2i - x1i + doubleInflate;
            m_rect.Height = y1i - y2i + doubleInflate; // reverse x and y delta.

            return m_rect;
        }

        /// <summary>
        /// Returns the cached drawer for this count without setting any points; the caller fills
        /// them.
        /// </summary>
        public static PolygonDrawer GetPolygonDrawer(int numOfPoints)
        {
            PolygonDrawer pdr;
            if (m_dicPolyDrawer.ContainsKey(numOfPoints))
            {
                pdr = m_dicPolyDrawer[numOfPoints];
            }
            else
            {
                pdr = new PolygonDrawer(numOfPoints);
                m_dicPolyDrawer.Add(numOfPoints, pdr);
            }
            return pdr;
        }

        /// <summary>
        /// Unlike ToScreenPolygon this adds no closing point: the drawer holds exactly NumOfPoints
        /// pixel points.
        /// </summary>
        public static PolygonDrawer GetPolygonDrawer(IPolyPoint poly, IViewHandler vh)
        {
            PolygonDrawer pdr;
            int num = poly.NumOfPoints;
            if (m_dicPolyDrawer.ContainsKey(num))
            {
                pdr = m_dicPolyDrawer[num];
            }
            else
            {
                pdr = new PolygonDrawer(num);
                m_dicPolyDrawer.Add(num, pdr);
            }

            for (int i = 0; i < num; i++)
            {
                double px = poly.GetPointX(i);
                double py = poly.GetPointY(i);
                float cvtX = (float)vh.XPositionToPixel(px);
                float cvtY = (float)vh.YPositionToPixel(py);
                pdr.SetPoint(i, cvtX, cvtY);
            }

            return pdr;
        }

        /// <summary>
        /// The point count is the array length, so passing the closed five-point output of
        /// GetRect5Points fetches the drawer cached under 5 and keeps the repeated first point.
        /// </summary>
        public static PolygonDrawer GetPolygonDrawer(PointD[] points, IViewHandler vh)
        {
            PolygonDrawer pdr;
            int num = points.Length;
            if (m_dicPolyDrawer.ContainsKey(num))
            {
                pdr = m_dicPolyDrawer[num];
            }
            else
            {
                pdr = new PolygonDrawer(num);
                m_dicPolyDrawer.Add(num, pdr);
            }

            for (int i = 0; i < num; i++)
            {
                double px = points[i].X;
                double py = points[i].Y;
                float cvtX = (float)vh.XPositionToPixel(px);
                float cvtY = (float)vh.YPositionToPixel(py);
                pdr.SetPoint(i, cvtX, cvtY);
            }

            return pdr;
        }

        public static CrossDrawer GetCrossDrawer(PointFigure pf, IViewHandler vh)
        {
            return GetCrossDrawer(pf.X, pf.Y, vh);
        }

        public static CrossDrawer GetCrossDrawer(PointD point, IViewHandler vh)
        {
            return GetCrossDrawer(point.X, point.Y, vh);
        }

        /// <summary>
        /// Arms are a fixed 5 pixels on each side: a point at pixel (50, 80) gives a horizontal
        /// line from 45 to 55 at y 80 and a vertical line from 75 to 85 at x 50. Width and Height
        /// are not set here.
        /// </summary>
        public static CrossDrawer GetCrossDrawer(double x, double y, IViewHandler vh)
        {
            float cx = (float)vh.XPositionToPixel(x);
            float cy = (float)vh.YPositionToPixel(y);
            float left = cx - 5;
            float right = cx + 5;
            float top = cy - 5;
            float bottom = cy + 5;
            m_cross.HorizontalStartX = left;
            m_cross.HorizontalStartY = cy;
            m_cross.HorizontalEndX = right;
            m_cross.HorizontalEndY = cy;
            m_cross.VerticalStartX = cx;
            m_cross.VerticalStartY = top;
            m_cross.VerticalEndX = cx;
            m_cross.VerticalEndY = bottom;
            return m_cross;
        }

        /// <summary>
        /// Arm length follows CenterCrossHalfDimension instead of the fixed 5 used by
        /// GetCrossDrawer; with the default 3 the cross spans 6 pixels each way.
        /// </summary>
        public static CrossDrawer GetCenterCrossDrawer(double x, double y, IViewHandler vh)
        {
            float cx = (float)vh.XPositionToPixel(x);
            float cy = (float)vh.YPositionToPixel(y);

            float left = cx - CenterCrossHalfDimension;
            float right = cx + CenterCrossHalfDimension;
            float top = cy - CenterCrossHalfDimension;
            float bottom = cy + CenterCrossHalfDimension;

            m_centerCross.Width = CenterCrossDimension;
            m_centerCross.Height = CenterCrossDimension;

            SetCrossDrawer(m_centerCross, cx, cy, left, right, top, bottom);
            return m_centerCross;
        }

        public static RectangleF ImageDrawRect
        {
            get { return m_imgRect; }
        }

        /// <summary>
        /// The horizontal arm runs from l to r at cy and the vertical arm from t to b at cx.
        /// </summary>
        private static void SetCrossDrawer(CrossDrawer cross, float cx, float cy, float l, float r, float t, float b)
        {
            cross.HorizontalStartX = l;
            cross.HorizontalStartY = cy;
            cross.HorizontalEndX = r;
            cross.HorizontalEndY = cy;
            cross.VerticalStartX = cx;
            cross.VerticalStartY = t;
            cross.VerticalEndX = cx;
            cross.VerticalEndY = b;
        }
    }
}
