/*
 * A closed polygon figure that fills its area with a solid color and can draw its outline over the
 * fill. Drawing turns the world points into screen points once through
 * DrawingConverter.GetPolygonDrawer, fills them with a brush taken from GraphicsFactory, and
 * reuses the same screen points for the outline. Copy, mirror, scale and rotate each build a new
 * FillPolylineFigure from transformed points, then copy stroke and fill settings across with
 * SetStrokeStyle. This class adds FillColor and CanDrawOutline to the JSON and MessagePack data.
 */
using System.Drawing;
using Lemonade.Mathmatics;

using ZenbeNex.Kernel;
using ZenbeNex.View;
using ZenbeNex.Util;
using ZenbeNex.Kernel.Filters;
using MsgPack.Serialization;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Newtonsoft.Json;

namespace ZenbeNex
{
	/// <summary>
	/// With opt-in serialization only members marked JsonProperty are written; in this class those
	/// are FillColor and CanDrawOutline.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]	// NOTE: IObject은 container객체에 포함되어 직계가 아니기 때문에 내부 fields를 object data로 취급해서 json으로 데이터화 한다.
	public class FillPolylineFigure : PolylineFigure, IFillFigure
	{
		#region Fields

		/// <summary>
		/// Reused for every fill; its Color is set from FillColor right before each fill, so
		/// changing FillColor needs no brush update.
		/// </summary>
		readonly SolidBrush m_fillBrush;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// The base is built with true and IsClosed is set again below, so this figure starts out
		/// closed.
		/// </summary>
		public FillPolylineFigure(PointD[] points, Color fillColor, bool canDrawOutline)
			: base(points, true)
		{
			Category = AutoFigureCategory.TransparencyFillPolyline;
			this.FillColor = fillColor;

			SolidBrush brush = GraphicsFactory.GetSolidBrush("FillPolylineBrushID");
			brush.Color = fillColor;
			m_fillBrush = brush;
			IsClosed = true;
			CanDrawOutline = canDrawOutline;
		}

		/// <summary>
		/// Outline drawing defaults to on. Copy and the transform methods go through this
		/// constructor, so their results draw an outline whatever the source's CanDrawOutline was.
		/// </summary>
		public FillPolylineFigure(PointD[] points, Color fillColor)
			: this(points, fillColor, true)
		{ }

		public FillPolylineFigure(IPolyPoint polyPoint, Color fillColor)
			: this(polyPoint.Points, fillColor, true)
		{ }

		/// <summary>
		/// FillColor still holds default(Color) when the brush is set up here, and CanDrawOutline
		/// stays false until assigned; the brush color is refreshed from FillColor at draw time. No
		/// points are set.
		/// </summary>
		public FillPolylineFigure()
		{
			Category = AutoFigureCategory.TransparencyFillPolyline;
			SolidBrush brush = GraphicsFactory.GetSolidBrush("FillPolylineBrushID");
			brush.Color = FillColor;
			m_fillBrush = brush;
			this.IsClosed = true;
		}

		#endregion Constructors

		#region Drawings

		public override void Draw(ZenbeNex.View.ViewInfo viewInfo, ZenbeNex.View.IViewHandler vh)
		{
			// DrawFill returns the screen points it filled, or null when there is nothing to draw,
			// and then the outline is skipped too.
			PointF[] pts = DrawFill(viewInfo, vh);
			if (pts == null)
				return;
			if (CanDrawOutline)
			{
				// Join and miter limit are read before SetPenProperties and put back after the
				// outline, so the MiterClipped join and zero miter limit used here do not carry
				// over to later drawing with the same stroke.
				System.Drawing.Drawing2D.LineJoin lj = viewInfo.Stroke.LineJoin;
				float ml = viewInfo.Stroke.MiterLimit;
				SetPenProperties(viewInfo, vh);		// 아웃라인 그리기.
				viewInfo.Stroke.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
				viewInfo.Stroke.MiterLimit = 0f;
				viewInfo.RenderGraphics.DrawPolygon(viewInfo.Stroke, pts);
				viewInfo.Stroke.LineJoin = lj;
				viewInfo.Stroke.MiterLimit = ml;
			}
		}

		/// <summary>
		/// Draws only the outline, with no fill; an open figure is drawn as connected lines and a
		/// closed one as a polygon.
		/// </summary>
		public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
		{
			PolygonDrawer pdrawer = DrawingConverter.GetPolygonDrawer((IPolyPoint)this, vh);
			if (pdrawer.Points == null)
				return;
			
			System.Drawing.Drawing2D.LineJoin lj = pen.LineJoin;
			float ml = pen.MiterLimit;
			pen.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
			pen.MiterLimit = 0f;
			if (IsClosed == false)
				gfx.DrawLines(pen, pdrawer.Points);
			else
				gfx.DrawPolygon(pen, pdrawer.Points);
			
			pen.LineJoin = lj;
			pen.MiterLimit = ml;
		}

		public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
		{
			PolygonDrawer pdrawer = DrawingConverter.GetPolygonDrawer((IPolyPoint)this, vh);
			if (pdrawer.Points == null)
				return;

			// Fills the whole polygon, so the inside area counts as the figure and not only its
			// edge.
			gfx.FillPolygon(brush, pdrawer.Points);
		}

		public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs)
		{
			// The brush color is refreshed before the base clipping overload gets it with the fill
			// flag set; true is returned whatever that call does.
			m_fillBrush.Color = FillColor;
			ClipLineBasePrintDraw(vi, vh, vc, cacheLs, true, m_fillBrush, CanDrawOutline);
			return true;
		}

		#endregion Drawings

		#region Methods
		public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
		{
			// Tests the stored world points, not screen points, so any world point inside the
			// polygon is a hit.
			return GeometryUtil.IsPointInPolygon(hitInfo.WorldPointX, hitInfo.WorldPointY, m_points);
		}
		
		#endregion Methods

		#region Model member

		public override IFigure Copy()
		{
			// Copies each coordinate into a new array so the copy and the original do not share
			// point storage.
			int n = m_points.Length;
			PointD[] pts = new PointD[n];
			for (int i = 0; i < n; i++)
			{
				pts[i].X = m_points[i].X;
				pts[i].Y = m_points[i].Y;
			}

			FillPolylineFigure f = new FillPolylineFigure(pts, FillColor);
			// Tag is carried only when it is a non-empty string, while Mirror, ScaleAt and
			// RotateAt copy any non-null Tag.
			string s = Tag as string;
			if (!string.IsNullOrEmpty(s)) f.Tag = s;
			f.Category = AutoFigureCategory.TransparencyFillPolyline;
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

		public override IFigure Mirror(Axis axis, double baseValue)
		{
			PointD[] mirrored = GetMirrorPoint(axis, baseValue);
			// Returns null when no mirrored points come back; otherwise the new figure keeps this
			// figure's Category.
			if (mirrored == null)
				return null;

			FillPolylineFigure fpf = new FillPolylineFigure(mirrored, FillColor) { Category = Category };
			if (Tag!=null) fpf.Tag = Tag;
			fpf.SetStrokeStyle(this);
			return fpf;
		}

		public override IFigure ScaleAt(double factor, PointD at)
		{
			PointD[] scaled = GeometryUtil.GetScaleAtPoints(m_points, factor, at);

			FillPolylineFigure fpf = new FillPolylineFigure(scaled, FillColor) { Category = Category };
			if (Tag != null) fpf.Tag = Tag;
			fpf.SetStrokeStyle(this);
			return fpf;
		}

		public override IFigure RotateAt(double angle, PointD at)
		{
			PointD[] rotated = GetRotateAtPoints(angle, at);

			FillPolylineFigure fpf = new FillPolylineFigure(rotated, FillColor);
			fpf.Category = Category;
			if (Tag != null) fpf.Tag = Tag;
			fpf.SetStrokeStyle(this);
			return fpf;
		}

		public override void SetStrokeStyle(IFigure figure)
		{
			this.StrokeColor = figure.StrokeColor;
			this.StrokeDashStyle = figure.StrokeDashStyle;
			this.StrokeThickness = figure.StrokeThickness;

			// Stroke color, dash style and thickness are taken from any figure, but FillColor only
			// when the source is also a FillPolylineFigure; otherwise the current fill stays.
			FillPolylineFigure pf = figure as FillPolylineFigure;
			if (pf != null)
			{
				FillColor = pf.FillColor;
				return;
			}
		}

		public override void SetStrokeStyle(PenStyle style)
		{
			this.StrokeColor = style.Color;
			this.StrokeDashStyle = style.DashStyle;
			this.StrokeThickness = style.Width;
			this.FillColor = style.FillColor;
		}

		public override PenStyle StrokeStyle
		{
			get
			{ 
				// Builds a new PenStyle on each read, so editing the returned object does not
				// change this figure; SetStrokeStyle(PenStyle) applies one.
				return new PenStyle { Color = this.StrokeColor, DashStyle = this.StrokeDashStyle, Width=this.StrokeThickness, FillColor = this.FillColor }; 
			}
		}

		#endregion Model member

		#region ICadItem members

		public override int GeomType
		{
			// GeomType reports the filled kind, while PureGeomType reports the plain polyline
			// kind.
			get { return AutoItemType.FillPolyline; }
		}

		public override int PureGeomType
		{
			get
			{
				return AutoItemType.Polyline;
			}
		}

		#endregion ICadItem members

		#region JSON properties
		
		[JsonProperty]
		[MessagePackMember(12)]
		public Color FillColor	{ get; set; }

		[MessagePackMember(13)]
		[JsonProperty]
		public bool CanDrawOutline { get; set; }
		
		#endregion

		#region Private methods

		private PointF[] DrawFill(ViewInfo vi, IViewHandler vh)
		{
			PolygonDrawer pdrawer = DrawingConverter.GetPolygonDrawer((IPolyPoint)this, vh);
			PointF[] pts = pdrawer.Points;
			if (pts == null)
				return null;

			m_fillBrush.Color = FillColor;
			vi.RenderGraphics.FillPolygon(m_fillBrush, pts);

			return pts;
		}

		#endregion Private methods
	}
}
