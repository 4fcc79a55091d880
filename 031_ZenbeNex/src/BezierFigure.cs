/*
 * Represents a cubic Bezier figure defined by four control points in model coordinates. Drawing,
 * highlighting and hit testing each map the points to pixels through the view handler. Draw also
 * overlays edit aids: circles at the control points, a dotted control polygon, and small tangent
 * and normal arrows sampled along the curve. Moving updates the points and the boxes; a partial
 * move rebuilds only the visible box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Kernel;
// using ZenbeNex.Resource; (Resource is a class here; no file declares this namespace)
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
    public class BezierFigure : BaseFigure
    {
        /// <summary>
        /// FitBox is the tight bounding box of the four points. VisibleBox starts as a copy of it
        /// enlarged by GeomDefine.BoundBoxScale.
        /// </summary>
        public BezierFigure(PointD control1, PointD control2, PointD control3, PointD control4)
        {
            m_controlPoints[0] = control1;
            m_controlPoints[1] = control2;
            m_controlPoints[2] = control3;
            m_controlPoints[3] = control4;
            this.Category = -88;
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_controlPoints));
            VisibleBox = new Rectangle2D(FitBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// Uses the first four elements and ignores any extras. A null array throws
        /// NullReferenceException, and one shorter than four throws IndexOutOfRangeException.
        /// </summary>
        public BezierFigure(PointD[] controlPoints):this(controlPoints[0],controlPoints[1],controlPoints[2],controlPoints[3])
        {
        }

        /// <summary>
        /// Leaves the control point array at its default entries and the bound boxes at the base
        /// zero rectangles.
        /// </summary>
        public BezierFigure()
        {          
            this.Category = -88;
        }

        /// <summary>
        /// Sets VisibleBox to the unscaled tight box of the points. FitBox is not recomputed,
        /// unlike in the four-point constructor.
        /// </summary>
        public override void SetBoundBoxes()
        {
            VisibleBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_controlPoints));
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // Only line join and miter limit are saved and restored around the draw. The color,
            // width and dash changes from SetPenProperties stay on the shared pen.
            LineJoin oldLineJoin = viewInfo.Stroke.LineJoin;
            float oldMiterLimit = viewInfo.Stroke.MiterLimit;

            SetPenProperties(viewInfo, vh);

            viewInfo.Stroke.LineJoin = LineJoin.MiterClipped;
            viewInfo.Stroke.MiterLimit = 0;

            DrawCurve(viewInfo.RenderGraphics, vh, viewInfo.Stroke);

            viewInfo.Stroke.LineJoin = oldLineJoin;
            viewInfo.Stroke.MiterLimit = oldMiterLimit;
        }

        /// <summary>
        /// Draws only the bare curve with the caller's pen, without the control point overlays that
        /// Draw adds.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            PointF point1 = PointF.Empty;
            point1.X = (float)vh.XPositionToPixel(m_controlPoints[0].X);
            point1.Y = (float)vh.YPositionToPixel(m_controlPoints[0].Y);

            PointF point2 = PointF.Empty;
            point2.X = (float)vh.XPositionToPixel(m_controlPoints[1].X);
            point2.Y = (float)vh.YPositionToPixel(m_controlPoints[1].Y);

            PointF point3 = PointF.Empty;
            point3.X = (float)vh.XPositionToPixel(m_controlPoints[2].X);
            point3.Y = (float)vh.YPositionToPixel(m_controlPoints[2].Y);

            PointF point4 = PointF.Empty;
            point4.X = (float)vh.XPositionToPixel(m_controlPoints[3].X);
            point4.Y = (float)vh.YPositionToPixel(m_controlPoints[3].Y);

            gfx.DrawBezier(pen, point1, point2, point3, point4);           
        }

        /// <summary>
        /// Hit-test drawing reuses the highlight path, so both render the same bare curve.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            this.HighlightDraw(gfx, vh, pen, brush);
        }

        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y,  ref SnapPointCategory snapCatg)
        {
            return false;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // Uses only the screen point from hitInfo.
            Point point = hitInfo.ScreenPoint;
            return this.HitTest(point, vh);
        }

        /// <summary>
        /// Returns false when all four control points land on the same pixel, so a collapsed
        /// curve cannot be picked at the current zoom.
        /// </summary>
        public bool HitTest(Point point, IViewHandler vh)
        {
            Point point1 = Point.Empty;
            point1.X = (int)vh.XPositionToPixel(m_controlPoints[0].X);
            point1.Y = (int)vh.YPositionToPixel(m_controlPoints[0].Y);

            Point point2 = Point.Empty;
            point2.X = (int)vh.XPositionToPixel(m_controlPoints[1].X);
            point2.Y = (int)vh.YPositionToPixel(m_controlPoints[1].Y);

            Point point3 = Point.Empty;
            point3.X = (int)vh.XPositionToPixel(m_controlPoints[2].X);
            point3.Y = (int)vh.YPositionToPixel(m_controlPoints[2].Y);

            Point point4 = Point.Empty;
            point4.X = (int)vh.XPositionToPixel(m_controlPoints[3].X);
            point4.Y = (int)vh.YPositionToPixel(m_controlPoints[3].Y);

            if (point1.Equals(point2) && point2.Equals(point3) && point3.Equals(point4))
                return false;

            // Widening the Bezier with the collision pen turns the one-pixel curve into a band. A
            // click within that pen's width of the curve then counts as a hit.
            GraphicsPath path = GraphicsFactory.CollisionPath;
            path.AddBezier(point1, point2, point3, point4);
            path.Widen(GraphicsFactory.CollisionPen);

            if (path.IsVisible(point))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// The clone is built from this figure's points, so it gets fresh boxes and a new
        /// UniqueName. Only the stroke color, dash style and thickness are carried over.
        /// </summary>
        public override IFigure Copy()
        {
            BezierFigure clone = new BezierFigure(m_controlPoints);           
            clone.Category = -88;
            clone.SetStrokeStyle(this);
            return clone;
        }

        /// <summary>
        /// The base call shifts FitBox and VisibleBox. The loop then shifts each of the four points
        /// by the same delta.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            int cnt = m_controlPoints.Length;
            for (int i = 0; i < cnt; i++)
            {
                m_controlPoints[i].X += delta.X;
                m_controlPoints[i].Y += delta.Y;
            }
        }
        /// <summary>
        /// Moves only the points idxStart to idxEnd inclusive, which must be within 0 to 3. The
        /// visible box is rebuilt from the moved points.
        /// </summary>
        public void Move(Vector2D delta,int idxStart,int idxEnd)
        {
            // If idxStart is greater than idxEnd, no point moves, but the visible box is still
            // rebuilt. Indexes outside 0 to 3 throw IndexOutOfRangeException.
            for (int i = idxStart; i <= idxEnd; i++)
            {
                m_controlPoints[i].X += delta.X;
                m_controlPoints[i].Y += delta.Y;
            }
            SetBoundBoxes();
        }

      
        /// <summary>
        /// Indexes outside 0 to 3 throw ArgumentException.
        /// </summary>
        public PointD PointAt(int idx)
        {
            if (idx < 0 || idx > 3)
                throw new ArgumentException("Index is out of range in CubicBezierEntity.PointAt()");

            return m_controlPoints[idx];
        }

        public override int GeomType
        {
            get { return -88; }
        }

        public override int PureGeomType
        {
            get { return 16; }
        }

        private void DrawCurve(Graphics gfx, IViewHandler vh, Pen pen)
        {
            PointF point1 = PointF.Empty;
            point1.X = (float)vh.XPositionToPixel(m_controlPoints[0].X);
            point1.Y = (float)vh.YPositionToPixel(m_controlPoints[0].Y);

            PointF point2 = PointF.Empty;
            point2.X = (float)vh.XPositionToPixel(m_controlPoints[1].X);
            point2.Y = (float)vh.YPositionToPixel(m_controlPoints[1].Y);

            PointF point3 = PointF.Empty;
            point3.X = (float)vh.XPositionToPixel(m_controlPoints[2].X);
            point3.Y = (float)vh.YPositionToPixel(m_controlPoints[2].Y);

            PointF point4 = PointF.Empty;
            point4.X = (float)vh.XPositionToPixel(m_controlPoints[3].X);
            point4.Y = (float)vh.YPositionToPixel(m_controlPoints[3].Y);

            // Draws the curve itself with the stroke set up by Draw. Everything after this draws
            // edit aids.
            gfx.DrawBezier(pen, point1, point2, point3, point4);

            // The save and restore pair brackets the overlay drawing. It draws gold circles 6
            // pixels wide centred on each point, then a dotted orange-red control polygon
            // P0-P1-P2-P3.
            GraphicsPropertyUtil.SaveOldPenStyle(pen);
            pen.Width = 1.2f;
            pen.Color = Color.Gold;
            gfx.DrawEllipse(pen, point1.X - 3, point1.Y - 3, 6, 6);
            gfx.DrawEllipse(pen, point2.X - 3, point2.Y - 3, 6, 6);
            gfx.DrawEllipse(pen, point3.X - 3, point3.Y - 3, 6, 6);
            gfx.DrawEllipse(pen, point4.X - 3, point4.Y - 3, 6, 6);

            pen.Width = 2;
            pen.Color = Color.OrangeRed;
            pen.DashStyle = DashStyle.Dot;
            gfx.DrawLine(pen, point1, point2);
            gfx.DrawLine(pen, point2, point3);
            gfx.DrawLine(pen, point3, point4);
            GraphicsPropertyUtil.RestorePenStyle(pen);


            GraphicsPropertyUtil.SaveOldPenStyle(pen);
            // The custom start cap puts an arrowhead on the far end of each short line drawn
            // below.
            pen.CustomStartCap = GraphicsFactory.CustomArrowCap;
            pen.Color = Color.Silver;
            double tunx = 0;
            double tuny = 0;
            double dy = 0;
            double dx = 0;
            double dist = 0;
            double ndy = 0;
            double ndx = 0;
            double at = 0;
            double t2 = 0;
            double omt = 0;
            double omt2 = 0;
            double b0 = 0;
            double b1 = 0;
            double b2 = 0;
            double b3 = 0;
            double ox, oy, cx1, cy1;
            // t is a double stepped by the float 0.05f, which gives samples at 0, 0.05, and so on
            // up to about 1.0. That makes 21 samples; the 1.0001 bound keeps the t of about 1.0
            // sample despite float rounding.
            for (double t = 0; t <= 1.0001f; t += 0.05f)
            {
                t2 = t * t;
                at = t2 * t;
                omt = 1 - t;
                omt2 = omt * omt;
                // ox and oy are the Bezier derivative without its factor of 3: -(1-t)²P0 +
                // (3t²-4t+1)P1 + (2-3t)tP2 + t²P3. For example, at t=0 this reduces to P1-P0.
                ox = -3 * omt2 * m_controlPoints[0].X + 3 * (3 * t2 - 4 * t + 1) * m_controlPoints[1].X + 3 * (2 - 3 * t) * t * m_controlPoints[2].X + 3 * t2 * m_controlPoints[3].X;
                oy = -3 * omt2 * m_controlPoints[0].Y + 3 * (3 * t2 - 4 * t + 1) * m_controlPoints[1].Y + 3 * (2 - 3 * t) * t * m_controlPoints[2].Y + 3 * t2 * m_controlPoints[3].Y;
                // (tunx, tuny) = (-oy, ox) is the derivative rotated 90 degrees, that is, the
                // curve normal.
                tunx = -1 * oy;
                tuny = ox;
                // These are the Bernstein weights (1-t)³, 3(1-t)²t, 3(1-t)t² and t³. They give the
                // curve point (cx1, cy1); at t=0 it equals P0 and at t=1 it equals P3.
                b1 = omt2 * omt;
                b2 = 3 * omt2 * t;
                b3 = 3 * omt * t2;
                b0 = at;
                cx1 = b1 * m_controlPoints[0].X + b2 * m_controlPoints[1].X + b3 * m_controlPoints[2].X + b0 * m_controlPoints[3].X;
                cy1 = b1 * m_controlPoints[0].Y + b2 * m_controlPoints[1].Y + b3 * m_controlPoints[2].Y + b0 * m_controlPoints[3].Y;
                // The normal is scaled to length 0.1 in model units. When the derivative is zero,
                // dist is zero and the sample is skipped.
                dist = Math.Sqrt(tunx * tunx + tuny * tuny);
                if (dist == 0)
                    continue;
                // After scaling, dy and dx hold the normal's x and y parts. (ox, oy) is rebuilt
                // from them as the unit tangent times 0.1, since dx is ox/dist and -dy is oy/dist.
                dy = tunx / dist;
                dx = tuny / dist;
                dy *= 0.1f;
                dx *= 0.1f;
                ox = dx;
                oy = -dy;
                // The tangent and normal tips and the curve point are all converted to pixels, so
                // each arrow's length depends on zoom.
                ox = vh.XPositionToPixel(cx1 + ox);
                oy = vh.YPositionToPixel(cy1 + oy);
                dy = vh.XPositionToPixel(cx1 + dy);
                dx = vh.YPositionToPixel(cy1 + dx);
                cx1 = vh.XPositionToPixel(cx1);
                cy1 = vh.YPositionToPixel(cy1);

                // The first line is the normal arrow and the second is the tangent arrow, each
                // running from its tip to the curve point.
                gfx.DrawLine(pen, (float)dy, (float)dx, (float)cx1, (float)cy1);
                gfx.DrawLine(pen, (float)ox, (float)oy, (float)cx1, (float)cy1);
            }
            // Resets the start cap before restoring the pen style.
            pen.StartCap = LineCap.NoAnchor;
            GraphicsPropertyUtil.RestorePenStyle(pen);
        }

        private void DrawControlPoints(ViewInfo gfxInfo, IViewHandler vh)
        {
            // Draws a cross at each control point with a 1-pixel solid pen. The first point is
            // black and the other three are red.
            gfxInfo.Stroke.DashStyle = DashStyle.Solid;
            gfxInfo.Stroke.Width = 1;
            gfxInfo.Stroke.Color = Color.Red;

            for (int i = 0; i < 4; i++)
            {
                if (i != 0)
                {
                    gfxInfo.Stroke.Color = Color.Red;
                }
                else
                {
                    gfxInfo.Stroke.Color = Color.Black;
                }

                CrossDrawer cross = DrawingConverter.GetCrossDrawer(m_controlPoints[i], vh);
                gfxInfo.RenderGraphics.DrawLine(gfxInfo.Stroke, cross.HorizontalStartX, cross.HorizontalStartY, cross.HorizontalEndX, cross.HorizontalEndY);
                gfxInfo.RenderGraphics.DrawLine(gfxInfo.Stroke, cross.VerticalStartX, cross.VerticalStartY, cross.VerticalEndX, cross.VerticalEndY);
            }
        }       

        /// <summary>
        /// Always holds exactly four points, in order: start, first control, second control, end.
        /// </summary>
        private PointD[] m_controlPoints = new PointD[4];
    }
}
