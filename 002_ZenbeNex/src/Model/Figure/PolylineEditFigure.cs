/*
 * A polyline figure for editing, drawn as an open or closed outline through
 * DrawingConverter.GetPolygonDrawer. It keeps its points together with a fit box, a scaled visible
 * box and per-segment sub boxes. Move shifts all of these together, but replacing the points
 * through Points or SetPoints leaves the boxes as they were until SetBoundBoxes is called. Copy
 * and ScaleAt return a plain PolylineFigure rather than another edit figure. IsSameGeometry
 * compares coordinates through the static GeomParamComparer.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Lemonade.Mathmatics;
// using Lemonade.CollectionHelper; (no file declares this namespace)

using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;

namespace ZenbeNex.Model.Figure
{
	public class PolylineEditFigure : BaseFigure, IPolyPoint
	{
		public DotInfo m_dotInfos;
		protected PointD[] m_points;
		/// <summary>
		/// One box per segment from GeometryUtil.GetSubViewBoundBoxes, rebuilt by SetBoundBoxes.
		/// </summary>
		List<IRectangle2D> m_subFitBoxes;
		private bool m_isClosed;

		#region Constructors
		/// <summary>
		/// Keeps the caller's array itself, so later writes to that array change this figure's
		/// points; the boxes are computed once here.
		/// </summary>
		public PolylineEditFigure(PointD[] points, bool isClosed)
		{
			Category = (int)FigureCategory.Polyline;
			m_isClosed = isClosed;
			m_points = points;
			MinMaxBox bound = GeometryUtil.GetFitBoundBox(points);
			this.FitBox = new Rectangle2D(bound);
			this.VisibleBox = GeometryUtil.GetAdjustViewBoundBox(bound);
			this.VisibleBox.Scale(GeomDefine.BoundBoxScale);
			m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(points, isClosed);
			foreach (IRectangle2D r in m_subFitBoxes)
			{
				r.Scale(GeomDefine.BoundBoxScale);
			}
		}

		/// <summary>
		/// Copies the points into a new array and treats them as open; dotInfos is not stored, and
		/// the sub boxes are left unscaled here, unlike in the other constructor.
		/// </summary>
		public PolylineEditFigure(List<DotInfo> dotInfos, PointD[] pts)
		{
			Category = (int)FigureCategory.PolylineEdit;
			PointD[] points = null;
			points = pts;
			m_points = new PointD[points.Length];
			Array.Copy(points, m_points, points.Length);
			bool isClosed = false;
			MinMaxBox fit = GeometryUtil.GetFitBoundBox(points);
			this.FitBox = new Rectangle2D(fit);
			this.VisibleBox = GeometryUtil.GetAdjustViewBoundBox(fit);
			this.VisibleBox.Scale(GeomDefine.BoundBoxScale);

			m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(points, isClosed);
		}

		/// <summary>
		/// Leaves m_points null, so points must be assigned before drawing, copying, moving or
		/// anything else that reads them.
		/// </summary>
		public PolylineEditFigure()
		{
			Category = (int)FigureCategory.PolylineEdit;
		}
		#endregion

		public override void Draw(ViewInfo viewInfo, IViewHandler vh)
		{
			// Applies the figure's pen settings to the view's stroke, then reuses HighlightDraw
			// with that stroke.
			SetPenProperties(viewInfo, vh);
			HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
		}

		public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
		{
			PolygonDrawer pdrawer = DrawingConverter.GetPolygonDrawer((IPolyPoint)this, vh);
			if (pdrawer.Points == null)
				return;

			// Join and miter limit are restored after drawing so the pen goes back to its callers
			// unchanged.
			System.Drawing.Drawing2D.LineJoin lj = pen.LineJoin;
			float ml = pen.MiterLimit;
			pen.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
			pen.MiterLimit = 0f;
			if (m_isClosed == false)
				gfx.DrawLines(pen, pdrawer.Points);
			else
				gfx.DrawPolygon(pen, pdrawer.Points);
			
			pen.LineJoin = lj;
			pen.MiterLimit = ml;
		}

		public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
		{
			// Hit testing draws the outline with the pen only; HighlightDraw does not use the
			// brush.
			HighlightDraw(gfx, vh, pen, brush);
		}

		#region IPolyPoint members

		public PointD[] Points
		{
			get { return m_points; }
			set { m_points = value; }
		}

		/// <summary>
		/// Neither this nor the Points setter recomputes the boxes; call SetBoundBoxes afterwards.
		/// </summary>
		public void SetPoints(PointD[] points)
		{
			m_points = points;
		}

		public PointD GetPointAt(int index)
		{
			return m_points[index];
		}

		public double GetPointX(int index)
		{
			return m_points[index].X;
		}

		public double GetPointY(int index)
		{
			return m_points[index].Y;
		}

		/// <summary>
		/// Changes the stored point in place; the boxes are not updated.
		/// </summary>
		public void SetPointAt(PointD point, int index)
		{
			m_points[index].X = point.X;
			m_points[index].Y = point.Y;
		}

		/// <summary>
		/// This overload does nothing.
		/// </summary>
		public void SetPointAt(DotInfo dp, int index)
		{ }

		public int NumOfPoints
		{
			get { return m_points.Length; }
		}

		public IList<IRectangle2D> SubFitBoxes
		{
			get { return m_subFitBoxes; }
		}

		public bool IsClosed
		{
			get { return m_isClosed; }
			set { m_isClosed = value; }
		}
		#endregion IPointPoint members

		#region model member override

		/// <summary>
		/// Returns a PolylineFigure with category Polyline and copied coordinates, not another
		/// PolylineEditFigure; Tag refers to the same object.
		/// </summary>
		public override IFigure Copy()
		{
			int n = m_points.Length;
			PointD[] pts = new PointD[n];
			for (int i = 0; i < n; i++)
			{
				pts[i].X = m_points[i].X;
				pts[i].Y = m_points[i].Y;
			}

			BaseFigure f = new PolylineFigure(pts, this.IsClosed);
			f.Category = (int)FigureCategory.Polyline;
			f.Tag = this.Tag;

			f.SetStrokeStyle(this);
			return f;
		}

		public override IFigure MirrorX(double baseY)
		{
			return Mirror(Axis.X, baseY);
		}

		public override IFigure MirrorY(double baseX)
		{
			return Mirror(Axis.Y, baseX);
		}

		public override IFigure ScaleAt(double factor, PointD at)
		{
			// Also yields a PolylineFigure, but keeps this figure's Category.
			PointD[] scaled = GeometryUtil.GetScaleAtPoints(m_points, factor, at);

			PolylineFigure f = new PolylineFigure(scaled, IsClosed);
			f.Category = Category;

			f.SetStrokeStyle(this);
			return f;
		}

		public override bool IsSameGeometry(IFigure other)
		{
			int num;
			// Only another PolylineEditFigure with the same point count can match.
			PolylineEditFigure f = other as PolylineEditFigure;
			if (f == null)
				return false;
			if (this.NumOfPoints != (num = f.NumOfPoints))
				return false;
			int n = this.NumOfPoints;
			// The comparer is static, so its size is set before it is filled: X goes to slots 0 to
			// n-1 and Y to n to 2n-1, e.g. with 3 points X fills 0–2 and Y fills 3–5, and then
			// Equals compares them.
			GeomParamComparer.NumOfParameter = n + n;
			for (int i = 0; i < n; i++)
			{
				double x1 = this.GetPointX(i);
				double x2 = f.GetPointX(i);
				double y1 = this.GetPointY(i);
				double y2 = f.GetPointY(i);

				GeomParamComparer.AddCompareParameter(i, x1, x2);
				GeomParamComparer.AddCompareParameter(i + n, y1, y2);
			}

			return GeomParamComparer.Equals();
		}

		public override void Move(Vector2D delta)
		{
			base.Move(delta);

			// After the base move, the sub boxes and every point shift by the same delta so they
			// stay in step.
			foreach (IRectangle2D b in m_subFitBoxes)
			{
				b.Move(delta);
			}
			int num = m_points.Length;
			for (int i = 0; i < num; i++)
			{
				m_points[i].X += delta.X;
				m_points[i].Y += delta.Y;
			}
		}

		public override void SetBoundBoxes()
		{
			// Rebuilds the fit, visible and sub boxes from the current points and uses IsClosed
			// for the sub boxes.
			MinMaxBox fit = GeometryUtil.GetFitBoundBox(m_points);

			this.FitBox = new Rectangle2D(fit);
			this.VisibleBox = GeometryUtil.GetAdjustViewBoundBox(fit);
			this.VisibleBox.Scale(GeomDefine.BoundBoxScale);

			m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(m_points, IsClosed);
			foreach(IRectangle2D r in m_subFitBoxes)
			{
				r.Scale(GeomDefine.BoundBoxScale);
			}
		}

		public override int GeomType
		{
			// Reports the Polyline geometry type even when Category is PolylineEdit.
			get { return (int)FigureCategory.Polyline; }
		}

		#endregion model member override
	}
}
