using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
// using ZenbeNex.FigureEvents; (no file declares this namespace)
// using ZenbeNex.FigureStates; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using MongoDB.Bson;

namespace ZenbeNex
{
	/// <summary>
	/// 三次贝塞尔曲线
	/// </summary>
#if DUPLICATE_COPY // BezierFigure builds from 031_ZenbeNex/src/BezierFigure.cs
	public class BezierFigure : BaseFigure
	{
		//The four control points.
		private PointD[] m_controlPoints = new PointD[4];

		public BezierFigure( PointD control1, PointD control2, PointD control3, PointD control4 )
		{
			this.m_controlPoints[0] = control1;
			this.m_controlPoints[1] = control2;
			this.m_controlPoints[2] = control3;
			this.m_controlPoints[3] = control4;

			// -88 matches GeomType, and Copy and the empty constructor set the same value.
			Category = -88;

            // The fit box encloses all four control points, not only the drawn curve, since a
            // cubic Bezier stays inside its control hull.
            FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_controlPoints));
			VisibleBox = new Rectangle2D(FitBox);
			// The visible box is a scaled copy of the fit box, so it has a margin around the
			// control hull.
			VisibleBox.Scale(GeomDefine.BoundBoxScale);
		}


		public BezierFigure( PointD[] controlPoints )
			: this( controlPoints[0], controlPoints[1], controlPoints[2], controlPoints[3] )
		{
		}

		/// <summary>
		/// Leaves every control point at its default and sets no bound boxes.
		/// </summary>
		public BezierFigure()
		{
			Category = -88;
		}

		public override void SetBoundBoxes()
		{
            VisibleBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(m_controlPoints));
		}

		public override void Draw( ViewInfo viewInfo, IViewHandler vh )
		{
			// The shared stroke's join and miter limit are saved here and restored after drawing,
			// so other figures are not affected.
			LineJoin oldJoin = viewInfo.Stroke.LineJoin;
			float oldMiterLimit = viewInfo.Stroke.MiterLimit;

			SetPenProperties(viewInfo, vh);
			viewInfo.Stroke.LineJoin = LineJoin.MiterClipped;
			viewInfo.Stroke.MiterLimit = 0;

			DrawCurve(viewInfo.RenderGraphics, vh, viewInfo.Stroke);

			viewInfo.Stroke.LineJoin = oldJoin;
			viewInfo.Stroke.MiterLimit = oldMiterLimit;
		}

		public override void HighlightDraw( Graphics gfx, IViewHandler vh, Pen pen, Brush brush )
		{
			PointF pnt0 = PointF.Empty;
			pnt0.X = (float)vh.XPositionToPixel( m_controlPoints[0].X );
			pnt0.Y = (float)vh.YPositionToPixel( m_controlPoints[0].Y );

			PointF pnt1 = PointF.Empty;
			pnt1.X = (float)vh.XPositionToPixel( m_controlPoints[1].X );
			pnt1.Y = (float)vh.YPositionToPixel( m_controlPoints[1].Y );


			PointF pnt2 = PointF.Empty;
			pnt2.X = (float)vh.XPositionToPixel( m_controlPoints[2].X );
			pnt2.Y = (float)vh.YPositionToPixel( m_controlPoints[2].Y );

			PointF pnt3 = PointF.Empty;
			pnt3.X = (float)vh.XPositionToPixel( m_controlPoints[3].X );
			pnt3.Y = (float)vh.YPositionToPixel( m_controlPoints[3].Y );

			gfx.DrawBezier( pen, pnt0, pnt1, pnt2, pnt3 );
		}

		public override void HitTestDraw( Graphics gfx, IViewHandler vh, Pen pen, Brush brush )
		{
			HighlightDraw( gfx, vh, pen, brush );
		}

        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
		{
			return false;
		}

		public override bool HitTest( IHitTestInfo hitInfo, IViewHandler vh )
		{
			return HitTest( hitInfo.ScreenPoint, vh );
		}

		public bool HitTest(Point point, IViewHandler vh )
		{
			Point pnt0 = Point.Empty;
			pnt0.X = (int)vh.XPositionToPixel( m_controlPoints[0].X );
			pnt0.Y = (int)vh.YPositionToPixel( m_controlPoints[0].Y );

			Point pnt1 = Point.Empty;
			pnt1.X = (int)vh.XPositionToPixel( m_controlPoints[1].X );
			pnt1.Y = (int)vh.YPositionToPixel(  m_controlPoints[1].Y );

			// A zero-length first handle on screen is treated as a miss, and so is a zero-length
			// last handle.
			if( pnt0.Equals( pnt1 ) )
				return false;


			Point pnt2 = Point.Empty;
			pnt2.X = (int)vh.XPositionToPixel( m_controlPoints[2].X );
			pnt2.Y = (int)vh.YPositionToPixel( m_controlPoints[2].Y );

			Point pnt3 = Point.Empty;
			pnt3.X = (int)vh.XPositionToPixel( m_controlPoints[3].X );
			pnt3.Y = (int)vh.YPositionToPixel( m_controlPoints[3].Y );

			if( pnt2.Equals( pnt3 ) )
				return false;

			// The collision path comes from the factory; the code does not reset it before adding
			// this curve.
			GraphicsPath path = GraphicsFactory.CollisionPath;

			path.AddBezier( pnt0, pnt1, pnt2, pnt3 );
			// Widening by the collision pen gives the curve a clickable band instead of a
			// zero-width line.
			path.Widen(GraphicsFactory.CollisionPen);

			if( path.IsVisible( point) )
			{
				return true;
			}

			return false;
		}

        public override IFigure Copy()
        {
            // The constructor copies each element of the array, and PointD is a struct, so the
            // clone's points are independent.
            BezierFigure clonePoint = new BezierFigure(this.m_controlPoints);
            clonePoint.Category = -88;

            clonePoint.SetStrokeStyle(this);

            return clonePoint;
        }
        

		public override void Move( Vector2D delta )
		{
			// The base moves first, then every control point is shifted by the same delta.
			base.Move (delta);
			
			int size = m_controlPoints.Length;
			for( int i=0; i<size; i++ )
			{
				m_controlPoints[i].X += delta.X;
				m_controlPoints[i].Y += delta.Y;
			}
		}

		/// <summary>
		/// Moves only control points idxStart through idxEnd, both inclusive, and both must lie in
		/// 0..3. For example, (delta, 0, 1) moves the start point and its handle.
		/// </summary>
		public void Move( Vector2D delta, int idxStart, int idxEnd )
		{
			for( int i=idxStart; i<= idxEnd; i++ )
			{
				m_controlPoints[i].X += delta.X;
				m_controlPoints[i].Y += delta.Y;
			}

			// The bound box is rebuilt from the moved points.
			SetBoundBoxes();
		}

		public PointD PointAt( int idx )
		{
			if( idx < 0 || idx > 3 )
				throw new ArgumentException( "Index is out of range in CubicBezierEntity.PointAt()" );

			return m_controlPoints[idx];
		}

		public override int GeomType
		{
			get
			{
				return -88;
			}
		}

		public override int PureGeomType
		{
			get
			{
				return 16;
			}
		}

		private void DrawCurve(Graphics gfx, IViewHandler vh, Pen pen)
		{
			//Draw the curve
			PointF pnt0 = PointF.Empty;
			pnt0.X = (float)vh.XPositionToPixel(m_controlPoints[0].X);
			pnt0.Y = (float)vh.YPositionToPixel(m_controlPoints[0].Y);

			PointF pnt1 = PointF.Empty;
			pnt1.X = (float)vh.XPositionToPixel(m_controlPoints[1].X);
			pnt1.Y = (float)vh.YPositionToPixel(m_controlPoints[1].Y);

			PointF pnt2 = PointF.Empty;
			pnt2.X = (float)vh.XPositionToPixel(m_controlPoints[2].X);
			pnt2.Y = (float)vh.YPositionToPixel(m_controlPoints[2].Y);

			PointF pnt3 = PointF.Empty;
			pnt3.X = (float)vh.XPositionToPixel(m_controlPoints[3].X);
			pnt3.Y = (float)vh.YPositionToPixel(m_controlPoints[3].Y);

			gfx.DrawBezier(pen, pnt0, pnt1, pnt2, pnt3);

			//Draw the posts
			GraphicsPropertyUtil.SaveOldPenStyle(pen);
			pen.Width = 1.2f;
			pen.Color = Color.Gold;

			// Each post is a 6-pixel circle centred on a control point, 3 pixels each side.
			gfx.DrawEllipse(pen, pnt0.X - 3, pnt0.Y - 3, 6, 6);
			gfx.DrawEllipse(pen, pnt1.X - 3, pnt1.Y - 3, 6, 6);
			gfx.DrawEllipse(pen, pnt2.X - 3, pnt2.Y - 3, 6, 6);
			gfx.DrawEllipse(pen, pnt3.X - 3, pnt3.Y - 3, 6, 6);

			pen.Width = 2;
			pen.Color = Color.OrangeRed;
			pen.DashStyle = DashStyle.Dot;

			gfx.DrawLine(pen, pnt0, pnt1);
			gfx.DrawLine(pen, pnt1, pnt2);
			gfx.DrawLine(pen, pnt2, pnt3);

			GraphicsPropertyUtil.RestorePenStyle(pen);

            #region 绘制箭头
            GraphicsPropertyUtil.SaveOldPenStyle(pen);

            pen.CustomStartCap = GraphicsFactory.CustomArrowCap;

            pen.Color = Color.Silver;

            double dX = 0.0;
            double dY = 0.0;
            double Px = 0.0;
            double Py = 0.0;
            double HX = 0.0;
            double FY = 0.0;

            double item1 = 0.0;
            double item2 = 0.0;
            double t1 = 0.0;
            double t2 = 0.0;
            double t3 = 0.0;
            double t4 = 0.0;
            double t5 = 0.0;
            double u = 0.0;
            double w = 0.0;
            double x = 0.0;
            double y = 0.0;
            double z = 0.0;
            double h = 0.0;

            // Samples u in steps of 0.05, about 21 samples over [0,1]. The small tolerance lets
            // float accumulation still reach u near 1.
            for (u = 0; u <= (1+(10E-5f)); u+=0.05f)
            {
                 t1 = u * u;
                 t2 = t1 * u;
                 t3 = 1 - u;
                 t4 = t3 * t3;
                 t5 = t4 * t3;
                 // w, x, y and z are the derivative weights of the cubic Bernstein basis. For
                 // example, at u=0 they are -3, 3, 0, 0, so the tangent is 3*(P1-P0).
                 w = -3 * t4;
                 x = 3 * (3 * t1 + -4 * u + 1);
                 y = 3 * (2 + -3 * u) * u;
                 z = 3 * t1;
                 dX = w * m_controlPoints[0].X + x * m_controlPoints[1].X + y * m_controlPoints[2].X + z * m_controlPoints[3].X;
                 dY = w * m_controlPoints[0].Y + x * m_controlPoints[1].Y + y * m_controlPoints[2].Y + z * m_controlPoints[3].Y;
                 // (HX, FY) is the tangent turned 90 degrees, giving the curve normal.
                 HX = -dY;
                 FY = dX;
                 // The same variables are reused for the position weights (1-u)^3, 3(1-u)^2u,
                 // 3(1-u)u^2 and u^3.
                 w = t5;
                 x = 3 * t4 * u;
                 y = 3 * t3 * t1;
                 z = t2;
                 Px = w * m_controlPoints[0].X + x * m_controlPoints[1].X + y * m_controlPoints[2].X + z * m_controlPoints[3].X;
                 Py = w * m_controlPoints[0].Y + x * m_controlPoints[1].Y + y * m_controlPoints[2].Y + z * m_controlPoints[3].Y;
                 // h is zero where the derivative vanishes, for example when handles coincide with
                 // endpoints, and then the sample is skipped.
                 h = Math.Sqrt(HX * HX + FY * FY);
                 if (h == 0)
                     continue;
                 item1 = HX / h;
                 item2 = FY / h;
                 // The unit normal is scaled to 0.1 in world units, so the mark grows or shrinks
                 // with zoom.
                 item1 = 0.1f * item1;
                 item2 = 0.1f * item2;
                 // (item2, -item1) turns the normal back to the scaled tangent direction. The two
                 // short lines together form the direction mark at each sample.
                 dX = item2;
                 dY = -item1;
                 dX = vh.XPositionToPixel(Px + dX);
                 dY = vh.YPositionToPixel(Py + dY);


                 item1 = vh.XPositionToPixel(Px + item1);
                 item2 = vh.YPositionToPixel(Py + item2);

                 Px = vh.XPositionToPixel(Px);
                 Py = vh.YPositionToPixel(Py);
                gfx.DrawLine(pen, (float)item1, (float)item2, (float)Px, (float)Py);
                gfx.DrawLine(pen,(float) dX, 
                     (float)dY, (float)Px, (float)Py);
            }
            
             // The start cap is set to NoAnchor explicitly before the pen style is restored.
             pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
             GraphicsPropertyUtil.RestorePenStyle(pen);
            #endregion
		}

		private void DrawControlPoints(ViewInfo gfxInfo, IViewHandler vh)
		{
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

				CrossDrawer cd = DrawingConverter.GetCrossDrawer(m_controlPoints[i], vh);

                gfxInfo.RenderGraphics.DrawLine(gfxInfo.Stroke, cd.HorizontalStartX, cd.HorizontalStartY, cd.HorizontalEndX, cd.HorizontalEndY);
                gfxInfo.RenderGraphics.DrawLine(gfxInfo.Stroke, cd.VerticalStartX, cd.VerticalStartY, cd.VerticalEndX, cd.VerticalEndY);
			}
		}
	}
#endif


    /// <summary>
    /// Orders points by Y only. Points with equal Y compare as equal whatever their X.
    /// </summary>
    public class VerticalPointComparer : IComparer<PointD>
    {
        #region IComparer<PointD> 成员

        public int Compare(PointD x, PointD y)
        {
            if (x.Y < y.Y)
            {
                return -1;
            }
            else if (x.Y > y.Y)
            {
                return 1;
            }
            else
                return 0;
        }

        #endregion
    }
}
