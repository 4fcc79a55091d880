using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenbeNex
{
    #region DRAWER
    public class ArcDrawer
    {
        public ArcDrawer(float x, float y, float w, float h, float startAngle, float sweepAngle)
        {
            X = x;
            Y = y;
            Width = w;
            Height = h;
            StartAngle = startAngle;
            SweepAngle = sweepAngle;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float StartAngle { get; set; }
        public float SweepAngle { get; set; }
    }

#if DUPLICATE_COPY // CircleDrawer builds from 002_ZenbeNex/src/CircleDrawer.cs
    public class CircleDrawer
    {
        public CircleDrawer(float x, float y, float diameter)
        {
            X = x;
            Y = y;
            Diameter = diameter;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Diameter { get; set; }
    }
#endif

    /// <summary>
    /// Holds two segments that form a plus sign. The constructor sets Width and Height to 0, and
    /// only the center cross overwrites them.
    /// </summary>
#if DUPLICATE_COPY // CrossDrawer builds from 002_ZenbeNex/src/CrossDrawer.cs
    public class CrossDrawer
    {
        public CrossDrawer(float hx0, float hy0, float hx1, float hy1, float vx0, float vy0, float vx1, float vy1)
        {
            HorizontalStartX = hx0;
            HorizontalStartY = hy0;
            HorizontalEndX = hx1;
            HorizontalEndY = hy1;
            VerticalStartX = vx0;
            VerticalStartY = vy0;
            VerticalEndX = vx1;
            VerticalEndY = vy1;
            Width = 0;
            Height = 0;
        }

        public float HorizontalStartX { get; set; }
        public float HorizontalStartY { get; set; }
        public float HorizontalEndX { get; set; }
        public float HorizontalEndY { get; set; }

        public float VerticalStartX { get; set; }
        public float VerticalStartY { get; set; }
        public float VerticalEndX { get; set; }
        public float VerticalEndY { get; set; }

        public float Width { get; set; }
        public float Height { get; set; }
    }
#endif
    #endregion //DRAWER
    /// <summary>
    /// Each getter returns one shared static drawer and overwrites it on every call. Use the result
    /// before the next call of the same kind. Concurrent calls would clobber each other's values.
    /// </summary>
#if DUPLICATE_COPY // DrawingConverter builds from 002_ZenbeNex/src/DrawingConverter.cs
    public static class DrawingConverter
    {
        #region DRAWER
        private static readonly ArcDrawer m_arc = new ArcDrawer(0f, 0f, 1f, 1f, 0f, 1f);
        private static readonly CircleDrawer m_circle = new CircleDrawer(0f, 0f, 1f);
        private static readonly CircleDrawer m_orgCircle = new CircleDrawer(0f, 0f, 1f);
        private static readonly EllipseDrawer m_ellipse = new EllipseDrawer(0f, 0f, 1f, 1f);
        private static readonly SegmentDrawer m_segment = new SegmentDrawer(0f, 0f, 1f, 1f);
        private static readonly RectDrawer m_rect = new RectDrawer(0f, 0f, 1f, 1f);
        private static readonly CrossDrawer m_cross = new CrossDrawer(0, 0, 1, 1, -1, -1, 0, 0);
        private static readonly CrossDrawer m_centerCross = new CrossDrawer(0, 0, 1, 1, -1, -1, 0, 0);
        private static readonly IDictionary<int, PolygonDrawer> m_dicPolyDrawer = new Dictionary<int, PolygonDrawer>();
        private static readonly RectangleF m_imgRect = new RectangleF();
        #endregion

        public static float MinimumDrawDimension = 4;
        public static float MinDrawSweepAngle = 3.0001f;
        public static float CenterCrossHalfDimension = 3;
        public static float CenterCrossDimension = 6;
        /// <summary>
        /// Shared buffer returned by GetRect5Points. Every call overwrites it.
        /// </summary>
        public static PointD[] Rect5Points = new PointD[] { new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0), new PointD(0, 0) };

        /// <summary>
        /// Returns a closed outline: four corners plus the first corner again, so a polyline draws
        /// all four sides. Only a positive RotationAngle with a boundary polygon takes the rotated
        /// corners.
        /// </summary>
        public static PointD[] GetRect5Points(RectangleFigure rf)
        {
            if(rf.RotationAngle >0 && rf.BoundaryPolygon!=null)
            {
                // Reads only the first four boundary points, so the polygon needs at least four.
                for (int i = 0; i < 4; i++)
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

        public static ArcDrawer GetArcDrawer(ArcFigure arc, IViewHandler vh)
        {
            float x = (float)vh.XPositionToPixel(arc.CenterX);
            float y = (float)vh.YPositionToPixel(arc.CenterY);
            // The radius in pixels is measured along X only, which assumes X and Y use the same
            // scale. The arc's bounding box is a square of side 2r.
            float r = ((float)vh.XPositionToPixel(arc.CenterX + arc.Radius) - x);
            m_arc.X = x - r;
            m_arc.Y = y - r;
            float d = r * 2;
            m_arc.Width = d;
            m_arc.Height = d;
            double sweepAngle;
            
            //CW is sweep positive
            float endAngle = (float)arc.EndAngle;
            // When drawing in reverse, the math start angle becomes the screen start and the sweep
            // is negated below.
            if (arc.ReverseDraw)
            {
                endAngle = (float)arc.StartAngle;
            }

            // Wraps through 0 degrees, e.g. start 300 and end 30 gives 360 - 270 = 90.
            if (arc.StartAngle > arc.EndAngle)
            {
                sweepAngle = 360.0 - Math.Abs(arc.StartAngle - arc.EndAngle);
            }
            else
            {
                sweepAngle = Math.Abs(arc.EndAngle - arc.StartAngle);
            }

            //must convert the angle from math ccw to cw
            if ((endAngle >= 0 || endAngle <= 360) && (endAngle <= 90))
            {
                endAngle = 270 + (90 - endAngle);
            }
            else if (endAngle >= 90 && endAngle <= 180)
            {
                endAngle = 180 + (180 - endAngle);
            }
            else if (endAngle >= 180 && endAngle <= 270)
            {
                endAngle = 90 + (270 - endAngle);
            }
            else if (endAngle >= 270 && (endAngle <= 360 || endAngle >= 0))
            {
                endAngle = 0 + (360 - endAngle);
            }
            else
            {
                WriteLineWrapper.Println("Angle conversion not enable!");
            }

            // Starting at the converted end angle and sweeping clockwise covers the arc
            // counterclockwise from start to end. For start 30 and end 120, it begins at 240 and
            // sweeps 90 to 330.
            m_arc.StartAngle = endAngle;
            m_arc.SweepAngle = (float)sweepAngle;
            if(arc.ReverseDraw)
            {
                // A negative sweep runs counterclockwise on screen. For the reverse case it begins
                // at 330 (math 30) and goes to 240, which is the same arc traced the other way.
                m_arc.SweepAngle = -m_arc.SweepAngle;
            }
            return m_arc;
        }

        public static CircleDrawer GetCircleDrawer(CircleFigure cf,IViewHandler vh)
        {
            float x = (float)vh.XPositionToPixel(cf.CenterX);
            float y = (float)vh.YPositionToPixel(cf.CenterY);
            // Like the arc, the radius is taken from the X scale, and the result is the top-left
            // corner plus the diameter.
            float r = ((float)vh.XPositionToPixel(cf.CenterX + cf.Radius) - x);
            x = x - r;
            y = y - r;
            float d = r * 2;
            m_circle.X=x;
            m_circle.Y=y;
            m_circle.Diameter=d;
            return m_circle;
        }

        public static EllipseDrawer GetEllipseDrawer(EllipseFigure ef, IViewHandler vh)
        {
            //GDI+ is reletive location,not absolute
            float x = (float)vh.XPositionToPixel(ef.CenterX);
            float y = (float)vh.YPositionToPixel(ef.CenterY);
            float major = ((float)vh.XPositionToPixel(ef.CenterX + ef.Major) - x);
            // Subtracting Minor gives a positive pixel height only when pixel Y grows as world Y
            // shrinks.
            float minor = ((float)vh.YPositionToPixel(ef.CenterY - ef.Minor) - y);
            float width = major * 2;
            float height = minor * 2;
            m_ellipse.X = x - major;
            m_ellipse.Y = y - minor;
            m_ellipse.HalfWidth = major;
            m_ellipse.HalfHeight = minor;
            m_ellipse.Width = width;
            m_ellipse.Height = height;
            return m_ellipse;
        }

        public static CircleDrawer GetOriginCircleDrawer(double x,double y,IViewHandler vh)
        {
            float px = (float)vh.XPositionToPixel(x);
            float py = (float)vh.YPositionToPixel(y);
            // Fixed 5 px radius, so the marker stays 10 px across at any zoom.
            float r = 5;
            px = px - r;
            py = py - r;
            float d = r * 2;
            m_orgCircle.X = px;
            m_orgCircle.Y = py;
            m_orgCircle.Diameter = d;
            return m_orgCircle;
        }

        public static CircleDrawer GetOriginCircleDrawer(PointFigure pf,IViewHandler vh)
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

        public static void ToScreenLine(double x1, double y1, double x2, double y2, ILineSegment cvtLs, IViewHandler vh)
        {
            cvtLs.X1 = vh.XPositionToPixel(x1);
            cvtLs.Y1 = vh.YPositionToPixel(y1);
            cvtLs.X2 = vh.XPositionToPixel(x2);
            cvtLs.Y2 = vh.YPositionToPixel(y2);
        }

        public static PointD[] ToScreenPolygon(IPolyPoint poly, IViewHandler vh)
        {
            int num = poly.NumOfPoints;
            // The extra slot closes the ring: the last point repeats the first screen point.
            PointD[] p = new PointD[num + 1];
            for (int i = 0; i < num; i++)
            {
                double x = poly.GetPointX(i);
                double y = poly.GetPointY(i);
                double sx = vh.XPositionToPixel(x);
                double sy = vh.YPositionToPixel(y);
                p[i] = new PointD(sx, sy);
            }

            p[num] = new PointD(p[0]);
            return p;
        }

        public static RectDrawer GetRectangleDrawer(RectangleFigure rt, IViewHandler vh)
        {
            return GetRectangleDrawer(rt.X1, rt.Y1, rt.X2, rt.Y2, vh);
        }

        public static RectDrawer GetRectangleDrawer(IRectangle2D rt, IViewHandler vh)
        {
            // Passes Left, Bottom, Right, Top to match the x1, y1, x2, y2 order of the overload
            // below.
            return GetRectangleDrawer(rt.Left, rt.Bottom, rt.Right, rt.Top, vh);
        }

        /// <summary>
        /// Expects (x1, y1) as the lower-left and (x2, y2) as the upper-right corner in world
        /// units. The top pixel becomes Y. Swapped corners give a negative width or height, and
        /// CanDraw then reports false.
        /// </summary>
        public static RectDrawer GetRectangleDrawer(double x1, double y1, double x2, double y2, IViewHandler vh)
        {
            float left = (float)vh.XPositionToPixel(x1);
            float bottom = (float)vh.YPositionToPixel(y1);
            float right = (float)vh.XPositionToPixel(x2);
            float top = (float)vh.YPositionToPixel(y2);
            m_rect.X = left;
            m_rect.Y = top;
            m_rect.Width = right - left;
            m_rect.Height = bottom - top;
            return m_rect;
        }

        /// <summary>
        /// Grows every side by inflate pixels, e.g. 2 on a 10 x 10 rectangle gives 14 x 14 shifted
        /// by -2, -2. It shares m_rect with GetRectangleDrawer, so either call overwrites the
        /// other's result.
        /// </summary>
        public static RectDrawer GetInflateRectangleDrawer(double x1, double y1, double x2, double y2, float inflate, IViewHandler vh)
        {
            float left = (float)vh.XPositionToPixel(x1);
            float bottom = (float)vh.YPositionToPixel(y1);
            float right = (float)vh.XPositionToPixel(x2);
            float top = (float)vh.YPositionToPixel(y2);
            float i2 = inflate * 2;
            m_rect.X = left - inflate;
            m_rect.Y = top - inflate;
            m_rect.Width = right - left + i2;
            m_rect.Height = bottom - top + i2;
            return m_rect;
        }

        /// <summary>
        /// Drawers are cached per point count. Polygons with the same count share one instance,
        /// whose points stay from the last call until rewritten.
        /// </summary>
        public static PolygonDrawer GetPolygonDrawer(int numOfPoints)
        {
            PolygonDrawer pd;
            if (m_dicPolyDrawer.ContainsKey(numOfPoints))
                pd = m_dicPolyDrawer[numOfPoints];
            else
            {
                pd = new PolygonDrawer(numOfPoints);
                m_dicPolyDrawer.Add(numOfPoints, pd);
            }
            return pd;
        }

        /// <summary>
        /// A count of 0 or 1 yields a drawer with null Points, and SetPoint then ignores every
        /// write.
        /// </summary>
        public static PolygonDrawer GetPolygonDrawer(IPolyPoint poly, IViewHandler vh)
        {
            PolygonDrawer pd;
            int num = poly.NumOfPoints;
            if (m_dicPolyDrawer.ContainsKey(num))
                pd = m_dicPolyDrawer[num];
            else
            {
                pd = new PolygonDrawer(num);
                m_dicPolyDrawer.Add(num, pd);
            }

            for (int i = 0; i < num; i++)
            {
                double x = poly.GetPointX(i);
                double y = poly.GetPointY(i);
                float sx = (float)vh.XPositionToPixel(x);
                float sy = (float)vh.YPositionToPixel(y);
                pd.SetPoint(i, sx, sy);
            }

            return pd;
        }

        /// <summary>
        /// No closing point is added here. An array from GetRect5Points already repeats its first
        /// corner and uses the 5-point drawer.
        /// </summary>
        public static PolygonDrawer GetPolygonDrawer(PointD[] points, IViewHandler vh)
        {
            PolygonDrawer pd;
            int num = points.Length;
            if (m_dicPolyDrawer.ContainsKey(num))
                pd = m_dicPolyDrawer[num];
            else
            {
                pd = new PolygonDrawer(num);
                m_dicPolyDrawer.Add(num, pd);
            }

            for (int i = 0; i < num; i++)
            {
                double x = points[i].X;
                double y = points[i].Y;
                float sx = (float)vh.XPositionToPixel(x);
                float sy = (float)vh.YPositionToPixel(y);
                pd.SetPoint(i, sx, sy);
            }

            return pd;
        }

        public static CrossDrawer GetCrossDrawer(PointFigure pf, IViewHandler vh)
        {
            return GetCrossDrawer(pf.X, pf.Y, vh);
        }

        public static CrossDrawer GetCrossDrawer(PointD point, IViewHandler vh)
        {
            return GetCrossDrawer(point.X, point.Y, vh);
        }

        public static CrossDrawer GetCrossDrawer(double x, double y, IViewHandler vh)
        {
            float cx = (float)vh.XPositionToPixel(x);
            float cy = (float)vh.YPositionToPixel(y);
            // Half-size fixed at 5 px, independent of CenterCrossHalfDimension, so the cross is 10
            // px wide at any zoom.
            float crossHalfDimension = 5;
            float l = cx - crossHalfDimension;
            float r = cx + crossHalfDimension;
            float t = cy - crossHalfDimension;
            float b = cy + crossHalfDimension;
            m_cross.HorizontalStartX = l;
            m_cross.HorizontalStartY = cy;
            m_cross.HorizontalEndX = r;
            m_cross.HorizontalEndY = cy;
            m_cross.VerticalStartX = cx;
            m_cross.VerticalStartY = t;
            m_cross.VerticalEndX = cx;
            m_cross.VerticalEndY = b;
            return m_cross;
        }

        public static CrossDrawer GetCenterCrossDrawer(double x, double y, IViewHandler vh)
        {
            float cx = (float)vh.XPositionToPixel(x);
            float cy = (float)vh.YPositionToPixel(y);
            float crossHalfDimension = CenterCrossHalfDimension;
            float l = cx - crossHalfDimension;
            float r = cx + crossHalfDimension;
            float t = cy - crossHalfDimension;
            float b = cy + crossHalfDimension;
            // These come from CenterCrossDimension, not from the half dimension. Changing one
            // static does not update the other (3 and 6 agree by default).
            m_centerCross.Width = CenterCrossDimension;
            m_centerCross.Height = CenterCrossDimension;

            SetCrossDrawer(m_centerCross, cx, cy, l, r, t, b);
            return m_centerCross;
        }

        /// <summary>
        /// RectangleF is a struct and the field is readonly, so this returns a copy that stays the
        /// empty rectangle.
        /// </summary>
        public static RectangleF ImageDrawRect
        {
            get { return m_imgRect; }
        }

        #region PRIVATE&&PROTECTED_METHOD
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
        #endregion
    }
#endif

    /// <summary>
    /// The constructor leaves HalfWidth and HalfHeight at 0. GetEllipseDrawer sets them.
    /// </summary>
#if DUPLICATE_COPY // EllipseDrawer builds from 002_ZenbeNex/src/DrawingConvertor.cs
    public class EllipseDrawer
	{
        public EllipseDrawer(float x, float y, float width, float height)
		{
			X = x;
			Y = y;
			Width = width;
            Height = height;
		}

		public float X { get; set; }
		public float Y { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public float HalfWidth { get; set; }
		public float HalfHeight { get; set; }
	}
#endif

    /// <summary>
    /// With 0 or 1 points no array is created, so Points is null and callers must check it before
    /// drawing.
    /// </summary>
#if DUPLICATE_COPY // PolygonDrawer builds from 002_ZenbeNex/src/PolygonDrawer.cs
    public class PolygonDrawer
    {
        private readonly PointF[] m_points;
        public PolygonDrawer(int numOfPoints)
        {
            if (numOfPoints == 1 || numOfPoints == 0)
                return;

            m_points = new PointF[numOfPoints];
        }

        public void SetPoint(int idx, float x, float y)
        {
            if (m_points == null)
                return;

            // idx must be below the count given to the constructor.
            m_points[idx].X = x;
            m_points[idx].Y = y;
        }

        public PointF[] Points
        {
            get { return m_points; }
        }
    }
#endif

    public class RectDrawer
    {
        public RectDrawer(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }

        #region PUBLIC_PROPERTY
        /// <summary>
        /// Width or Height below MinimumDrawDimension pixels, including the negative size from
        /// swapped corners, reports false.
        /// </summary>
        public bool CanDraw
        {
            get { if (Width < DrawingConverter.MinimumDrawDimension || Height < DrawingConverter.MinimumDrawDimension) return false; return true; }
        }
        #endregion
    }

    public class SegmentDrawer
    {
        public SegmentDrawer(float x1, float y1, float x2, float y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }

        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }
    }
}
