using System;
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace ZenbeNex
{
	/// <summary>
	/// Description of RichPolylineFigure.
	/// </summary>
	// This is the object to serialzable with Json, MemberSerialization.OptIn mean that need &quot;JsonPropertyAttribute&quot; atthribure to mark the serializated fields.
	[JsonObject(MemberSerialization.OptIn)]
	public class RichPolylineFigure : BaseFigure
	{
		// The base polyline. the multi lines are all offset from this polyline.
		[JsonProperty]
		private PolylineFigure m_basePolyline;
		
		// If it is closed, will has side line.
		[JsonProperty]
		private SegmentFigure m_leftSideSegment,m_rightSideSegment;
		
		// all the polylines.
		[JsonProperty]
		private List<OffsetPolylineComponent> m_offsetPolylines;
		
		// if draw or hit test for base polyline.
		[JsonProperty]
		private bool  m_showBaseLine;
		
		[JsonProperty]
		private bool m_closeLeft, m_closeRight;

		public RichPolylineFigure(PointD[] points, bool isClosed, List<double> offsets, bool closeLeftSide, bool closeRightSide, bool showBaseLine = true)
		{
			BasePolyline = new PolylineFigure(points, isClosed);
			ShowBaseLine = showBaseLine;
			
			// If it is closed, then do not need close side.
			CloseLeftSide = (isClosed == true) ? false : closeLeftSide;
			CloseRightSide = (isClosed == true) ? false : closeRightSide;
			
			// Set the offset, after the base polyline changed, the offsets must be changed.
			List<OffsetPolylineComponent> offPolylines = GetOffsetPolylineComponents(points, isClosed, offsets);
			OffsetPolylines = offPolylines;
			
			// Make Segments;
			var leftRightSegment = GetSideLineSegment(offPolylines, CloseLeftSide, CloseRightSide);
			m_leftSideSegment = leftRightSegment.FirstItem;
			m_rightSideSegment = leftRightSegment.SecondItem;
			
			SetBoundBoxes();
			
			Category = (int)GeomCategory.RichLine;
		}
		
		// The constructor is for the serializetion with Json.
		// If there is no empty constructor, the Json serialization will throw exception.
		public RichPolylineFigure()
		{
			Category = (int)GeomCategory.RichLine;
		}

		// Must Implemented:

		public override void Draw(ViewInfo viewInfo, IViewHandler vh)
		{
			// Draw base line.
			if(ShowBaseLine) BasePolyline.Draw(viewInfo, vh);
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				polylineComp.Polyline.Draw(viewInfo, vh);
			}
			
			// The two side line.
			if(LeftSideSegment != null) LeftSideSegment.Draw(viewInfo, vh);
			if(RightSideSegment != null) RightSideSegment.Draw(viewInfo, vh);
		}

		public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
		{
			// Draw base line.
			if(ShowBaseLine) BasePolyline.HighlightDraw(gfx, vh, pen, brush);
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				polylineComp.Polyline.HighlightDraw(gfx, vh, pen, brush);
			}
			
			// The two side line.
			if(LeftSideSegment != null) LeftSideSegment.HighlightDraw(gfx, vh, pen, brush);
			if(RightSideSegment != null) RightSideSegment.HighlightDraw(gfx, vh, pen, brush);
		}

		/// <summary>
		/// The base line is always drawn here, even when ShowBaseLine is false, so hit-test drawing
		/// covers it regardless of that setting.
		/// </summary>
		public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
		{
			// Draw base line.
			BasePolyline.HighlightDraw(gfx, vh, pen, brush);

			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				polylineComp.Polyline.HighlightDraw(gfx, vh, pen, brush);
			}
			
			// The two side line.
			if(LeftSideSegment != null) LeftSideSegment.HighlightDraw(gfx, vh, pen, brush);
			if(RightSideSegment != null) RightSideSegment.HighlightDraw(gfx, vh, pen, brush);
			
			// Also draw it self highlight.
			this.HighlightDraw(gfx, vh, pen, brush);
		}

		/// <summary>
		/// The first child that reports a snap wins, and x, y and snapCatg hold that child's
		/// result. The order is base, offsets, then left and right caps.
		/// </summary>
		public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
		{
			// Draw base line.
			if(ShowBaseLine)
			{
				if(BasePolyline.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
			}
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				if(polylineComp.Polyline.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
			}
			
			// The two side line.
			if(LeftSideSegment != null)
			{
				if(LeftSideSegment.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
			}
			if(RightSideSegment != null)
			{
				if(RightSideSegment.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
			}

			return false;
		}

		/// <summary>
		/// The test stops at the first child that is hit. The base line is skipped when it is
		/// hidden.
		/// </summary>
		public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
		{
			// Draw base line.
			if(ShowBaseLine)
			{
				if(BasePolyline.HitTest(hitInfo, vh)) return true;
			}
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				if(polylineComp.Polyline.HitTest(hitInfo, vh)) return true;
			}
			
			// The two side line.
			if(LeftSideSegment != null)
			{
				if(LeftSideSegment.HitTest(hitInfo, vh)) return true;
			}
			if(RightSideSegment != null)
			{
				if(RightSideSegment.HitTest(hitInfo, vh)) return true;
			}

			return false;
		}

		public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
		{
			// Draw base line.
			if(ShowBaseLine)
			{
				if(BasePolyline.ClipTest(clipRect, ref clipRectPoints)) return true;
			}
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				if(polylineComp.Polyline.ClipTest(clipRect, ref clipRectPoints)) return true;
			}
			
			// The two side line.
			if(LeftSideSegment != null)
			{
				if(LeftSideSegment.ClipTest(clipRect, ref clipRectPoints)) return true;
			}
			if(RightSideSegment != null)
			{
				if(RightSideSegment.ClipTest(clipRect, ref clipRectPoints)) return true;
			}
			return false;
		}

		/// <summary>
		/// The points are copied so that the new figure does not share point storage with this one.
		/// The offset lines and caps are regenerated by the constructor.
		/// </summary>
		public override IFigure Copy()
		{
			PointD[] points = GeometryUtil.CopyPoints(BasePolyline);
			RichPolylineFigure fig = new RichPolylineFigure(points, BasePolyline.IsClosed,
			                                                OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
			
			fig.Category = (int)GeomCategory.RichLine;
			fig.SetStrokeStyle(this);

			return fig;
		}

		public override IFigure MirrorX(double baseY)
		{
			return Mirror(Axis.XAxis, baseY);
		}

		public override IFigure MirrorY(double baseX)
		{
			return Mirror(Axis.YAxis, baseX);
		}
		
		/// <summary>
		/// The figure is rebuilt from the mirrored base points with the same offsets, so the offset
		/// lines and caps are regenerated instead of being mirrored one by one.
		/// </summary>
		public override IFigure Mirror(Axis axis, double baseValue)
		{
			var opl = BasePolyline.Mirror(axis, baseValue) as PolylineFigure;
			var fig = new RichPolylineFigure(opl.Points, BasePolyline.IsClosed, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.SetStrokeStyle(this);
			return fig;
		}

		/// <summary>
		/// Offsets are distances, so they scale with the geometry. An offset of 5 at factor 2
		/// becomes 10. The offset lines are then rebuilt from the scaled base points.
		/// </summary>
		public override IFigure ScaleAt(double factor, PointD at)
		{
			var opl = BasePolyline.ScaleAt(factor, at) as PolylineFigure;
			var offsets = new List<double>();
			foreach(var offset in OffsetValues)
			{
				double x = offset;
				var off = x * factor;
				offsets.Add(off);
			}
			var fig = new RichPolylineFigure(opl.Points, BasePolyline.IsClosed, offsets, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.SetStrokeStyle(this);
			return fig;
		}

		/// <summary>
		/// The figure is rebuilt from the rotated base points. Offsets are distances, so they are
		/// unchanged by rotation.
		/// </summary>
		public override IFigure RotateAt(double angle, PointD at)
		{
			var opl = BasePolyline.RotateAt(angle, at) as PolylineFigure;
			var fig = new RichPolylineFigure(opl.Points, BasePolyline.IsClosed, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.SetStrokeStyle(this);
			return fig;
		}

		public override bool IsSameGeometry(IFigure other)
		{
			var rl = other as RichPolylineFigure;
			if(rl == null)
				return false;
			if(!BasePolyline.IsSameGeometry(rl.BasePolyline))
				return false;
			if(OffsetPolylines.Count != rl.OffsetPolylines.Count)
				return false;
			for(int i = 0; i < OffsetPolylines.Count; ++i)
			{
				if(!OffsetPolylines[i].Polyline.IsSameGeometry(rl.OffsetPolylines[i].Polyline))
					return false;
			}
			return true;
		}

		/// <summary>
		/// The base figure and every part are moved by the same delta so they stay aligned.
		/// </summary>
		public override void Move(Vector2D delta)
		{
			base.Move(delta);

			// Draw base line.
			BasePolyline.Move(delta);
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				polylineComp.Polyline.Move(delta);
			}
			
			// The two side line.
			if(LeftSideSegment != null) LeftSideSegment.Move(delta);
			if(RightSideSegment != null) RightSideSegment.Move(delta);
		}

		public override void Save(IFigure figure)
		{
			// Save the base line.
			var fig = figure as RichPolylineFigure;
			Save(fig.BasePolyline, BasePolyline);
			
			// Save the offset lines.
			int numOfPolyline = fig.OffsetPolylines.Count;
			
			// m_offsetPolylines.Count may be zero,
			// the SetBoundBoxes() only excute when this count is greater than 0.
			for(int i = 0; i < numOfPolyline; ++i)
			{
				var figPl = OffsetPolylines[i].Polyline;
				var newFigPl = fig.OffsetPolylines[i].Polyline;
				
				OffsetPolylines[i].Offset = fig.OffsetPolylines[i].Offset;
				Save(newFigPl, figPl);
			}
			// Save the left side line.
			if(LeftSideSegment != null)
			{
				Save(fig.LeftSideSegment, LeftSideSegment);
			}
			
			// Save the right side line.
			if(RightSideSegment != null)
			{
				Save(fig.RightSideSegment, RightSideSegment);
			}
			
			FitBox.Set(fig.FitBox);
			VisibleBox.Set(fig.VisibleBox);
		}

		/// <summary>
		/// With no offset lines the boxes follow the base polyline alone. Otherwise the fit box
		/// covers the base and all offset lines. The caps run between end points of offset lines,
		/// so they fall inside that box as well.
		/// </summary>
		public override void SetBoundBoxes()
		{
			if(OffsetPolylines.Count == 0)
			{
				BasePolyline.SetBoundBoxes();
				FitBox = new Rectangle2D(BasePolyline.FitBox);
				VisibleBox = new Rectangle2D(BasePolyline.VisibleBox);
			}
			else
			{
				BasePolyline.SetBoundBoxes();
				foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
				{
					polylineComp.Polyline.SetBoundBoxes();
				}
				if(LeftSideSegment != null) LeftSideSegment.SetBoundBoxes();
				if(RightSideSegment != null) RightSideSegment.SetBoundBoxes();
				
				// Get all the lines.
				var lines = GetPolylines();
				
				// Get the fit box.
				var fitBox = GeometryUtil.GetFitBoundBox(lines.ConvertAll<IPolyPoint>(pl=>pl));
				FitBox = new Rectangle2D(fitBox);
				VisibleBox = GeometryUtil.GetAdjustViewBoundBox(fitBox);
				
				// Scale up the view
				VisibleBox.Scale(GeomDefine.BoundBoxScale);
			}
		}

		/// <summary>
		/// The style is pushed to every part, because each one draws with its own pen.
		/// </summary>
		public override void SetStrokeStyle(IFigure figure)
		{
			base.SetStrokeStyle(figure);
			
			// Draw base line.
			BasePolyline.SetStrokeStyle(figure);
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				polylineComp.Polyline.SetStrokeStyle(figure);
			}
			
			// The two side line.
			if(LeftSideSegment != null) LeftSideSegment.SetStrokeStyle(figure);
			if(RightSideSegment != null) RightSideSegment.SetStrokeStyle(figure);
		}

		public override void SetStrokeStyle(PenStyle style)
		{
			base.SetStrokeStyle(style);
			
			// Draw base line.
			BasePolyline.SetStrokeStyle(style);
			
			// Draw multi lines.
			foreach(OffsetPolylineComponent polylineComp in OffsetPolylines)
			{
				polylineComp.Polyline.SetStrokeStyle(style);
			}
			
			// The two side line.
			if(LeftSideSegment != null) LeftSideSegment.SetStrokeStyle(style);
			if(RightSideSegment != null) RightSideSegment.SetStrokeStyle(style);
		}
		
		/// <summary>
		/// idx must be a valid index into the base polyline. The offset lines and caps are rebuilt
		/// from the updated copy of the base points, because they cannot be patched in place.
		/// </summary>
		public void UpdatePointAt(double x, double y, int idx)
		{
			int numOfPoints = BasePolyline.NumOfPoints;
			
			// Get the new points.
			PointD[] points = new PointD[numOfPoints];
			for(int i = 0; i < numOfPoints; ++i)
			{
				double xx = BasePolyline.GetPointX(i);
				double yy = BasePolyline.GetPointY(i);
				points[i] = new PointD(xx, yy);
			}
			points[idx].X = x;
			points[idx].Y = y;
			BasePolyline.SetPointAt(new PointD(x, y), idx);

			// Update the offset lines.
			var offPolylines = GetOffsetPolylineComponents(points, BasePolyline.IsClosed, OffsetValues);
			OffsetPolylines = offPolylines;
			
			// Update the side segment line.
			var leftRightSegment = GetSideLineSegment(offPolylines, CloseLeftSide, CloseRightSide);
			m_leftSideSegment = leftRightSegment.FirstItem;
			m_rightSideSegment = leftRightSegment.SecondItem;
			
			SetStrokeStyle(this);
			SetBoundBoxes();
		}

		public override int GeomType
		{
			get
			{
				return (int)GeomCategory.RichLine;
			}
		}

		/// <summary>
		/// PureGeomType reports the underlying shape as a polyline, while GeomType reports the rich
		/// line category.
		/// </summary>
		public override int PureGeomType
		{
			get
			{
				return (int)GeomCategory.Polyline;
			}
		}
		/// <summary>
		/// These MessagePack member ids identify stored fields. Changing or reusing them breaks
		/// data that has already been serialized.
		/// </summary>
		[MessagePackMember(10)]
		public PolylineFigure BasePolyline
		{
			get
			{
			    return m_basePolyline;
			}
			set
			{
				m_basePolyline = value;
			}
		}
		[MessagePackMember(11)]
		public SegmentFigure LeftSideSegment
		{
			get
			{
			    return m_leftSideSegment;
			}
			set
			{
			    m_leftSideSegment = value;
			}
		}
		[MessagePackMember(12)]
		public SegmentFigure RightSideSegment
		{
			get
			{
			    return m_rightSideSegment;
			}
			set
			{
			    m_rightSideSegment = value;
			}
		}
		[MessagePackMember(13)]
		public List<OffsetPolylineComponent> OffsetPolylines
		{
			get
			{
			    return m_offsetPolylines;
			}
			set
			{
			    m_offsetPolylines = value;
			}
		}
		[MessagePackMember(14)]
		public bool ShowBaseLine
		{
			get
			{
			    return m_showBaseLine;
			}
			set
			{
			    m_showBaseLine = value;
			}
		}
		[MessagePackMember(15)]
		public bool CloseLeftSide
		{
			get
			{
				return m_closeLeft;
			}
			set
			{
				m_closeLeft = value;
			}
		}
		[MessagePackMember(16)]
		public bool CloseRightSide
		{
			get
			{
				return m_closeRight;
			}
			set
			{
				m_closeRight = value;
			}
		}
		
		/// <summary>
		/// A new list is built on every read, in the same order as OffsetPolylines. Changing it
		/// does not affect the figure.
		/// </summary>
		public List<double> OffsetValues
		{
			get
			{
				List<double> offsets = new List<double>();
				foreach(OffsetPolylineComponent comp in OffsetPolylines)
				{
					offsets.Add(comp.Offset);
				}
				return offsets;
			}
		}
		
		protected List<OffsetPolylineComponent> GetOffsetPolylineComponents(PointD[] points, bool isClosed, List<double> offsets)
		{
			List<OffsetPolylineComponent> offPolylines = new List<OffsetPolylineComponent>();
			foreach(double offset in offsets)
			{
				double o = (double)offset;
				OffsetPolylineComponent comp = new OffsetPolylineComponent(points, o, isClosed);
				offPolylines.Add(comp);
			}
			return offPolylines;
		}
		
		// The first item is the left side line. the second item is the right side line.
		protected Pair<SegmentFigure, SegmentFigure> GetSideLineSegment(List<OffsetPolylineComponent> offPolylineComponents, bool closeLeft, bool closeRight)
		{
			var sideLine = new Pair<SegmentFigure, SegmentFigure>();
			
			// If the polylines are no more than one, there will be no side lines.
			if(offPolylineComponents.Count < 2) return sideLine;
			
			// Find the max and min offset. Index 0 and index (count - 1) is the max and min one in fact.
			// But I would not like to rely on it.
			int maxOffIdx = 0, minOffIdx = 0;
			int count = offPolylineComponents.Count;
			for(int i = 1; i < count; ++i)
			{
				var comp = (OffsetPolylineComponent)offPolylineComponents[i];
				if(comp.Offset > offPolylineComponents[maxOffIdx].Offset) maxOffIdx = i;
				if(comp.Offset < offPolylineComponents[minOffIdx].Offset) minOffIdx = i;
			}
			
			// If the max and min is the same, it means there sre no offset, return empty.
			// Do not have to worr about this exception: base offset is not zero, but the max offset equals to the min.
			// because the offsets can not be there numer, they must be reciprocal to each other.
			if(maxOffIdx == minOffIdx) return sideLine;
			
			// Get the left and right index.
			var leftComp = offPolylineComponents[maxOffIdx];
			var rightComp = offPolylineComponents[minOffIdx];
			
			var leftPolyline = leftComp.Polyline;
			var rightPolyline = rightComp.Polyline;
			
			// Every offset line is built from the same base points, so both outer lines are
			// assumed to have the same point count.
			var npt = leftPolyline.NumOfPoints;
			int lastIdx = npt - 1;
			
			if(closeLeft)
			{
				// Get the left side segment.
				double leftBeginX = leftPolyline.GetPointX(0);
				double leftBeginY = leftPolyline.GetPointY(0);
				double leftEndX = rightPolyline.GetPointX(0);
				double leftEndY = rightPolyline.GetPointY(0);
				
				sideLine.FirstItem = new SegmentFigure(leftBeginX, leftBeginY, leftEndX, leftEndY);
			}
			
			if(closeRight)
			{
				// Get the right side line.
				int rightIdx = leftPolyline.NumOfPoints - 1;
				double rightBeginX = leftPolyline.GetPointX(rightIdx);
				double rightBeginY = leftPolyline.GetPointY(rightIdx);
				int endIdx = rightPolyline.NumOfPoints - 1;
				double rightEndX = rightPolyline.GetPointX(endIdx);
				double rightEndY = rightPolyline.GetPointY(endIdx);
				
				sideLine.SecondItem = new SegmentFigure(rightBeginX, rightBeginY, rightEndX, rightEndY);
			}

			return sideLine;
		}
		
		protected List<PolylineFigure> GetPolylines()
		{
			var lines = new List<PolylineFigure>();

			lines.Add(BasePolyline);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				lines.Add(comp.Polyline);
			}
			return lines;
		}
		
		/// <summary>
		/// RichSegmentType.One gives no offset lines. Any other type gives a symmetric pair; an
		/// offset of 3 gives {3, -3}, so the 3 line becomes the left side.
		/// </summary>
		public static List<double> GetOffsets(RichSegmentType rst, double offset)
		{
			if(rst == RichSegmentType.One)
			{
				return new List<double>();
			}
			else	// Return offset and -offset.
			{
				return new List<double>{offset, -offset};
			}
		}
		
		/// <summary>
		/// The hidden base line is left out, so this list matches what Draw renders apart from the
		/// caps.
		/// </summary>
		public List<IFigure> AllPolylines
		{
			get
			{
				List<IFigure> figures = new List<IFigure>();
				if(ShowBaseLine) figures.Add(BasePolyline);
				foreach(var off in OffsetPolylines)
				{
					figures.Add(off.Polyline);
				}
				return figures;
			}
		}

		public override Color StrokeColor
		{
			get
			{
				return base.StrokeColor;
			}
			set
			{
				// Each part carries its own color, so every part is updated to keep the figure
				// looking like one stroke.
				var hh = value;
				base.StrokeColor = value;
				if(BasePolyline != null) BasePolyline.StrokeColor = hh;
				if(OffsetPolylines != null)
				{
					foreach(OffsetPolylineComponent comp in OffsetPolylines)
					{
						comp.Polyline.StrokeColor = hh;
					}
				}
				if(LeftSideSegment != null) LeftSideSegment.StrokeColor = hh;
				if(RightSideSegment != null) RightSideSegment.StrokeColor = hh;
			}
		}

		public override float StrokeThickness
		{
			get
			{
				return base.StrokeThickness;
			}
			set
			{
				var hh = value;
				base.StrokeThickness = hh;
				if(BasePolyline != null) BasePolyline.StrokeThickness = hh;
				if(OffsetPolylines != null)
				{
					foreach(OffsetPolylineComponent comp in OffsetPolylines)
					{
						comp.Polyline.StrokeThickness = hh;
					}
				}
				if(LeftSideSegment != null) LeftSideSegment.StrokeThickness = hh;
				if(RightSideSegment != null) RightSideSegment.StrokeThickness = hh;
			}
		}
	}
}
