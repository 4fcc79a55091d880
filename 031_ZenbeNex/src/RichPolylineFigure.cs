/*
 * Draws a base polyline together with one offset polyline per signed offset value, plus optional
 * cap segments that join the outermost offset lines at the start and at the end. The constructor
 * and UpdatePointAt rebuild the offset components from the base points, then derive the caps from
 * them, then recompute the bound boxes. This order matters because the caps and boxes read the
 * freshly built offsets. Drawing, snapping, hit and clip tests delegate to the parts in a fixed
 * order and stop at the first part that succeeds. Mirror, scale, rotate and copy each build a new
 * figure from transformed base points and the offset values, while Move shifts the existing parts
 * in place.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenbeNex
{
	[JsonObject(MemberSerialization.OptOut)]
	public class RichPolylineFigure : BaseFigure
	{
        /// <summary>
        /// These private fields are serialized to JSON through their attributes, while the public
        /// properties below carry the MessagePack keys 10 to 16.
        /// </summary>
        [JsonProperty]
		private PolylineFigure m_basePolyline = null;
		[JsonProperty]
		private SegmentFigure m_leftSideSegment = null;
		[JsonProperty]
		private SegmentFigure m_rightSideSegment = null;
		/// <summary>
		/// Holds one entry per offset value, in the order the offsets were supplied; OffsetValues
		/// keeps that order and IsSameGeometry compares by it.
		/// </summary>
		[JsonProperty]
		private List<OffsetPolylineComponent> m_offsetPolylines = null;
        [JsonProperty]
		private bool m_showBaseLine = false;
        [JsonProperty]
		private bool m_closeLeft = false;
        [JsonProperty]
		private bool m_closeRight = false;
		public RichPolylineFigure(
			PointD[] points, 
			bool isClosed,
			List<double> offsets,
            bool closeLeftSide,
            bool closeRightSide,
            bool showBaseLine = true)
		{
			BasePolyline = new PolylineFigure(points, isClosed);
			ShowBaseLine = showBaseLine;
			// A closed base polyline has no ends, so both caps are forced off whatever the
			// arguments say.
			CloseLeftSide = isClosed ? false : closeLeftSide;
			CloseRightSide = isClosed ? false : closeRightSide;
			// The offsets must be built before the caps, because the caps are taken from the
			// offset polylines' endpoints.
			var leftCens = GetOffsetPolylineComponents(points, isClosed, offsets);
			OffsetPolylines = leftCens;
			var lineSegs = GetSideLineSegment(leftCens, CloseLeftSide, CloseRightSide);
			m_leftSideSegment = lineSegs.FirstItem;
			m_rightSideSegment = lineSegs.SecondItem;
			// Bound boxes come last because they cover the base and offset polylines just built.
			SetBoundBoxes();
			Category = -81;
		}
		/// <summary>
		/// Leaves every part null; BasePolyline and OffsetPolylines must be assigned before
		/// drawing, testing or SetBoundBoxes, because those read them without null checks.
		/// </summary>
		public RichPolylineFigure()
		{
			Category = -81;
		}
		#region IFigure 멤버
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
		{
			// The base polyline is drawn only when shown, but the offset polylines and any caps
			// are always drawn.
			if(ShowBaseLine) BasePolyline.Draw(viewInfo, vh);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				comp.Polyline.Draw(viewInfo, vh);
			}
			LeftSideSegment?.Draw(viewInfo, vh);
            RightSideSegment?.Draw(viewInfo, vh);
		}
		public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush )
		{
			if(ShowBaseLine) BasePolyline.HighlightDraw(gfx, vh, pen, brush);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				comp.Polyline.HighlightDraw(gfx, vh, pen, brush);
			}
			LeftSideSegment?.HighlightDraw(gfx, vh, pen, brush);
			RightSideSegment?.HighlightDraw(gfx, vh, pen, brush);
		}
		public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush )
		{
			// The base polyline is drawn here whatever ShowBaseLine is, and then every part is
			// drawn again through HighlightDraw.
			BasePolyline.HighlightDraw(gfx, vh, pen, brush);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				comp.Polyline.HighlightDraw(gfx, vh, pen, brush);
			}
			LeftSideSegment?.HighlightDraw(gfx, vh, pen, brush);
			RightSideSegment?.HighlightDraw(gfx, vh, pen, brush);
			HighlightDraw(gfx, vh, pen, brush);
		}
		public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y,
			ref SnapPointCategory snapCatg)
		{
			// Parts are tried in this order: base (if shown), then offsets, then the left cap,
			// then the right cap. The first part that returns true ends the search, so later parts
			// never see x, y or snapCatg.
			if(ShowBaseLine)
			{
				if(BasePolyline.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
					return true;
			}
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				if(comp.Polyline.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
					return true;
			}
			if(LeftSideSegment != null)
			{
				if(LeftSideSegment.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
					return true;
			}
			if(RightSideSegment != null)
			{
				if(RightSideSegment.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
					return true;
			}

			return false;
		}
		public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
		{
			// A hidden base polyline can't be hit; otherwise the parts are tested in the same
			// order as for snapping.
			if(ShowBaseLine)
			{
				if(BasePolyline.HitTest(hitInfo, vh))
					return true; 
			}
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				if(comp.Polyline.HitTest(hitInfo, vh))
					return true;
			}
			if(LeftSideSegment != null )
			{
				if(LeftSideSegment.HitTest(hitInfo, vh))
					return true;
			}
			if(RightSideSegment != null)
			{
				if(RightSideSegment.HitTest(hitInfo, vh))
					return true;
			}

			return false;
		}

		public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
		{
			// clipRectPoints is passed by ref through each tested part in turn, until one of them
			// reports a clip.
			if(ShowBaseLine)
			{
				if(BasePolyline.ClipTest(clipRect, ref clipRectPoints))
					return true;
			}			
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				if(comp.Polyline.ClipTest(clipRect, ref clipRectPoints))
					return true;
			}				
			if(LeftSideSegment != null )
			{
				IFigure leftSideSeg = LeftSideSegment;
				if(leftSideSeg.ClipTest(clipRect, ref clipRectPoints))
					return true;
			}
			if(RightSideSegment != null )
			{
				IFigure rightSideSeg = RightSideSegment;
				if(rightSideSeg.ClipTest(clipRect, ref clipRectPoints))
					return true;
			}
		
			return false;
		}

		public override IFigure Copy()
		{
			// The figure is rebuilt from copied base points and the current offset values, so the
			// offsets and caps are regenerated rather than cloned.
			PointD[] points = GeometryUtil.CopyPoints(BasePolyline);
			RichPolylineFigure fig = new RichPolylineFigure(points, BasePolyline.IsClosed, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.Category = -81;
			fig.SetStrokeStyle(this);
			return fig;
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
			// Returns null when the mirrored base isn't a PolylineFigure; the offset lines and
			// caps are then regenerated from the mirrored points.
			PolylineFigure pl = BasePolyline.Mirror(axis, baseValue) as PolylineFigure;
			if(pl == null) return null;
			RichPolylineFigure fig = new RichPolylineFigure(pl.Points, BasePolyline.IsClosed, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.SetStrokeStyle(this);
			return fig;

		}
		public override IFigure Mirror(PointD s, PointD e)
		{
			PolylineFigure pl = BasePolyline.Mirror(s, e) as PolylineFigure;
			if (pl == null) return null;
			RichPolylineFigure fig = new RichPolylineFigure(pl.Points, BasePolyline.IsClosed, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.SetStrokeStyle(this);
			return fig;
		}
		public override IFigure ScaleAt(double factor, PointD at)
		{
			PolylineFigure pl = BasePolyline.ScaleAt(factor, at) as PolylineFigure;
			List<double> offsets = new List<double>();
			// Offsets scale with the figure; for example, factor 2 turns offsets [1.5, -1.5] into
			// [3, -3].
			foreach(double offset in OffsetValues)
			{
				double fOff = offset * factor;
				offsets.Add(fOff);
			}
			RichPolylineFigure fig = new RichPolylineFigure(pl.Points, BasePolyline.IsClosed, offsets, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.SetStrokeStyle(this);
			return fig;
		}
		public override IFigure RotateAt(double angle, PointD at )
		{
			PolylineFigure pl = BasePolyline.RotateAt(angle, at) as PolylineFigure;
			RichPolylineFigure fig = new RichPolylineFigure(pl.Points, BasePolyline.IsClosed, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
			fig.SetStrokeStyle(this);
			return fig;
		}
		public override bool IsSameGeometry( IFigure other )
		{
			RichPolylineFigure rpfig = other as RichPolylineFigure;
			if(rpfig == null) return false;
			// The base polyline and each offset polyline are compared.
			if(!BasePolyline.IsSameGeometry(rpfig.BasePolyline)) return false;
			// Offsets must match in count and in order; the caps and ShowBaseLine are not
			// compared.
			if(OffsetPolylines.Count != rpfig.OffsetPolylines.Count) return false;
			for(int i=0; i<OffsetPolylines.Count; i++)
			{
				if(!OffsetPolylines[i].Polyline.IsSameGeometry(rpfig.OffsetPolylines[i].Polyline)) return false;
			}

			return true;
		}
		public override void Move(Vector2D delta)
		{
			// Each part is shifted by the same delta in place, unlike the other transforms, which
			// return a new figure.
			base.Move(delta);
			BasePolyline.Move(delta);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				comp.Polyline.Move(delta);
			}
			if(LeftSideSegment!=null)LeftSideSegment.Move(delta);
			if(RightSideSegment!=null) RightSideSegment.Move(delta);

		}
		public override void Save(IFigure figure)
		{
			// Copies geometry from figure into this figure's existing parts. The loop runs over
			// figure's offset count, so this figure must have at least as many offset components.
			RichPolylineFigure rpf = figure as RichPolylineFigure;
			Save(rpf.BasePolyline, this.BasePolyline);

			int count = rpf.OffsetPolylines.Count;
			for(int i=0; i<count;i++)
			{
				PolylineFigure pl = OffsetPolylines[i].Polyline;
				PolylineFigure refOffPl = rpf.OffsetPolylines[i].Polyline;
				OffsetPolylines[i].Offset = rpf.OffsetPolylines[i].Offset;
				Save(refOffPl, pl);
			}
			// A cap is copied only where this figure has one, and figure must then have the
			// matching cap.
			if(this.LeftSideSegment != null)
			{
				Save(rpf.LeftSideSegment,this.LeftSideSegment);
			}
			if(this.RightSideSegment != null)
			{
				Save(rpf.RightSideSegment, this.RightSideSegment);
			}
			// The bound boxes are copied from figure rather than recomputed.
			FitBox.Set(rpf.FitBox);
			VisibleBox.Set(rpf.VisibleBox);
		}
        #endregion
		#region IFigure 속성
        [MessagePackMember(10)]
		public PolylineFigure BasePolyline
		{
			get{return m_basePolyline;}
			set{m_basePolyline = value;}
		}
		[MessagePackMember(11)]
		public SegmentFigure LeftSideSegment
		{
			get{return m_leftSideSegment;}
			set{m_leftSideSegment = value;}
		}
		[MessagePackMember(12)]
		public SegmentFigure RightSideSegment
		{
			get{return m_rightSideSegment;}
			set{m_rightSideSegment = value;}
		}
		[MessagePackMember(13)]
		public List<OffsetPolylineComponent> OffsetPolylines
		{
			get{return m_offsetPolylines;}
			set{m_offsetPolylines = value;}
		}
		[MessagePackMember(14)]
		public bool ShowBaseLine
		{
			get{return m_showBaseLine;}
			set{m_showBaseLine = value;}
		}
		[MessagePackMember(15)]
		public bool CloseLeftSide
		{
			get{return m_closeLeft;}
			set{m_closeLeft = value;}
		}
		[MessagePackMember(16)]
		public bool CloseRightSide
		{
			get{return m_closeRight;}
			set{m_closeRight = value;}
		}
        public override void SetBoundBoxes()
        {
            // With no offsets, the figure's boxes equal the base polyline's boxes. Caps are only
            // built when there are two or more offsets, so there is nothing else to include.
            if(OffsetPolylines.Count == 0)
            {
                BasePolyline.SetBoundBoxes();
                this.FitBox = new Rectangle2D(BasePolyline.FitBox);
                this.VisibleBox = new Rectangle2D(BasePolyline.VisibleBox);
            }
            else
            {
                BasePolyline.SetBoundBoxes();
                foreach (OffsetPolylineComponent comp in OffsetPolylines)
                {
                    comp.Polyline.SetBoundBoxes();
                }
                var leftSide = LeftSideSegment;
                if (leftSide != null) leftSide.SetBoundBoxes();
                var rightSide = RightSideSegment;
                if (rightSide != null) rightSide.SetBoundBoxes();

                // The fit box spans the base and offset polylines only. Each cap joins two offset
                // endpoints, so it already lies inside that box. The base is included even when
                // hidden.
                List<PolylineFigure> polylines = GetPolylines();
                MinMaxBox fitBox = GeometryUtil.GetFitBoundBox(polylines.ConvertAll((PolylineFigure pl) => {return pl as IPolyPoint;}));
                this.FitBox = new Rectangle2D(fitBox);
                // The visible box is derived from the fit box and then enlarged by
                // GeomDefine.BoundBoxScale.
                this.VisibleBox = GeometryUtil.GetAdjustViewBoundBox(fitBox);
                this.VisibleBox.Scale(GeomDefine.BoundBoxScale);


            }
        }
		public override void SetStrokeStyle( IFigure figure )
		{
			// Applies figure's stroke style to this figure and then pushes it down to every
			// existing part.
			base.SetStrokeStyle(figure);
			BasePolyline.SetStrokeStyle(figure);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				comp.Polyline.SetStrokeStyle(figure);
			}
			var leftlSide = LeftSideSegment;
			if (leftlSide != null) leftlSide.SetStrokeStyle(figure);
			var rightSide = RightSideSegment;
			if (rightSide != null) rightSide.SetStrokeStyle(figure);
		}
		public override void SetStrokeStyle(PenStyle style)
		{
			// Same propagation as the IFigure overload: this figure first, then the base polyline,
			// the offsets and any caps.
			base.SetStrokeStyle(style);
			BasePolyline.SetStrokeStyle(style);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				comp.Polyline.SetStrokeStyle(style);
			}
			var leftSideSegent = LeftSideSegment;
			if (leftSideSegent != null) leftSideSegent.SetStrokeStyle(style);
			var rightSideSegment = RightSideSegment;
			if (rightSideSegment != null) rightSideSegment.SetStrokeStyle(style);

		}
		#endregion
		#region 기하 객체
        public override int GeomType
        {
            // This value matches the Category of -81 that the constructors assign.
            get{return -81;}
        }
        public override int PureGeomType
        {
            get{return 32;}
        }
		#endregion

		#region properties & methods
		/// <summary>
		/// Rebuilds offsets and caps from a copy of the base points with vertex idx replaced; idx
		/// must be a valid vertex index. Stroke style and bound boxes are refreshed afterwards.
		/// </summary>
		public void UpdatePointAt( double x, double y, int idx )
		{
			int count = BasePolyline.NumOfPoints;
			// The base points are copied into a fresh array, which then receives the new vertex
			// and feeds the offset rebuild.
			PointD[] points = new PointD[count];
			for(int i=0; i<count; i++)
			{
				double fX = BasePolyline.GetPointX(i);
				double fY = BasePolyline.GetPointY(i);
				points[i] = new PointD(fX, fY);
				
			}
            points[idx].X = x;
            points[idx].Y = y;
			// The base polyline is changed in place, while the offset components and caps are
			// replaced by new objects.
			BasePolyline.SetPointAt( new PointD(x, y), idx);
			// The current offset values are reused, so each offset keeps its distance and side.
			List<OffsetPolylineComponent> leftCens = GetOffsetPolylineComponents(points, BasePolyline.IsClosed, this.OffsetValues);
			OffsetPolylines = leftCens;
			var lineSegs = GetSideLineSegment(leftCens, CloseLeftSide, CloseRightSide);
			m_leftSideSegment = lineSegs.FirstItem;
			m_rightSideSegment = lineSegs.SecondItem;
			// The new offset and cap figures are restyled from this figure before the bound boxes
			// are recomputed.
			SetStrokeStyle(this);
			SetBoundBoxes();
		}

		/// <summary>
		/// Returns a new list on each read, so editing it doesn't change the components.
		/// </summary>
		public List<double> OffsetValues
		{
			get
			{
				List<double> values = new List<double>();
				foreach(var component in OffsetPolylines)
				{
					values.Add(component.Offset);
				}
				return values;
			}
		}

		/// <summary>
		/// Creates one component per offset, in the same order; an empty offsets list gives an
		/// empty result.
		/// </summary>
		protected List<OffsetPolylineComponent> GetOffsetPolylineComponents( PointD[] points, bool isClosed, List<double> offsets )
		{
			List<OffsetPolylineComponent> components = new List<OffsetPolylineComponent>();
			foreach(double offset in offsets)
			{
				OffsetPolylineComponent component = new OffsetPolylineComponent(points, offset, isClosed);
				components.Add(component);
			}
			return components;
		}
		/// <summary>
		/// Finds the components with the largest and the smallest offset, taking the first one on
		/// ties. The left cap joins their first points and the right cap joins their last points.
		/// For example, offsets [2, -2] give max index 0 and min index 1, so the left cap runs from
		/// the +2 polyline's first point to the -2 polyline's first point.
		/// </summary>
		protected Pair<SegmentFigure, SegmentFigure> GetSideLineSegment(
			List<OffsetPolylineComponent> offPolylineComponents, bool closeLeft, bool closeRight)
		{
			Pair<SegmentFigure, SegmentFigure> retSegments = new Pair<SegmentFigure, SegmentFigure>();
			// Fewer than two offsets leave both caps unassigned.
			if(offPolylineComponents.Count < 2) return retSegments;
			int totCount = offPolylineComponents.Count;
			int maxOffsetOffIdx=0;
			int minOffsetOffIdx=0;
			for(int i=1; i<totCount; i++)
			{
				var component = offPolylineComponents[i];
				if(component.Offset > offPolylineComponents[maxOffsetOffIdx].Offset)
					maxOffsetOffIdx = i;
				if(component.Offset < offPolylineComponents[minOffsetOffIdx].Offset)
					minOffsetOffIdx = i;
			}
			// The indexes can only coincide when every offset is equal, and then there is no width
			// to cap.
			if(maxOffsetOffIdx == minOffsetOffIdx)
			{
				return retSegments;
			}
			PolylineFigure maxOffsetPolyline = offPolylineComponents[maxOffsetOffIdx].Polyline;
			PolylineFigure minOffsetPolyline = offPolylineComponents[minOffsetOffIdx].Polyline;
			if(closeLeft == true)
			{
				double ps1x = maxOffsetPolyline.GetPointX(0);
				double ps1y = maxOffsetPolyline.GetPointY(0);
				double ps2x = minOffsetPolyline.GetPointX(0);
				double ps2y = minOffsetPolyline.GetPointY(0);

				retSegments.FirstItem = new SegmentFigure(ps1x, ps1y, ps2x, ps2y);
			}
			if(closeRight == true)
			{
				int maxOffsetPointIdx1 = maxOffsetPolyline.NumOfPoints-1;
				double rmps1x = maxOffsetPolyline.GetPointX(maxOffsetPointIdx1);
				double rmps1y = maxOffsetPolyline.GetPointY(maxOffsetPointIdx1);
				int minOffsetPointIdx1 = minOffsetPolyline.NumOfPoints-1;
				double rmps2x = minOffsetPolyline.GetPointX(minOffsetPointIdx1);
				double rmps2y = minOffsetPolyline.GetPointY(minOffsetPointIdx1);

				retSegments.SecondItem = new SegmentFigure(rmps1x, rmps1y, rmps2x, rmps2y);
			}
			return retSegments;
		}
		/// <summary>
		/// The base polyline is always included here, even when hidden, because this list feeds the
		/// bound boxes.
		/// </summary>
		protected List<PolylineFigure> GetPolylines()
		{
			List<PolylineFigure> retPolylines = new List<PolylineFigure>();
			retPolylines.Add(BasePolyline);
			foreach(OffsetPolylineComponent comp in OffsetPolylines)
			{
				retPolylines.Add(comp.Polyline);
			}
			return retPolylines;
		}

        public static List<double> GetOffsets( RichSegmentType rst, double offset )
        {
            // RichSegmentType.One yields an empty list, so the figure gets no offset polylines and
            // no caps. Any other value gives a symmetric pair; for example, 0.5 becomes [0.5,
            // -0.5], which GetSideLineSegment then caps.
            if(rst==RichSegmentType.One)
            {
                return new List<double>();
            }
            return new List<double>{offset, -offset};
        }

        public List<IFigure> AllPolylines
        {
            get
            {
                // Unlike GetPolylines, this list omits a hidden base and contains no caps.
                List<IFigure> polylines = new List<IFigure>();
                if(ShowBaseLine) polylines.Add(BasePolyline);
                foreach(var component in OffsetPolylines)
                {
                    polylines.Add( component.Polyline);
                }
                return polylines;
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
                Color color = value;
                base.StrokeColor = value;
                // The null checks let this setter run on a figure whose parts aren't built yet,
                // such as one made by the parameterless constructor.
                if(BasePolyline!=null)
                    BasePolyline.StrokeColor = color;
                if(OffsetPolylines!=null)
                {
                    foreach(OffsetPolylineComponent comp in this.OffsetPolylines)
                    {
                        comp.Polyline.StrokeColor = color;
                    } 
                }                
                var leftSide = LeftSideSegment;
                if (leftSide != null) leftSide.StrokeColor = color;
                var rightSide = RightSideSegment;
                if (rightSide != null) rightSide.StrokeColor = color;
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
                float thickness =value;
                base.StrokeThickness = thickness;
                // Guarded the same way as StrokeColor, and the thickness reaches every existing
                // part.
                if(BasePolyline!=null) BasePolyline.StrokeThickness = thickness;
                if(OffsetPolylines!=null)
                {
                    foreach(var component in OffsetPolylines)
                    {
                        component.Polyline.StrokeThickness = thickness;
                    }
                }
                var leftSide = LeftSideSegment;
                if (leftSide != null) leftSide.StrokeThickness = thickness;
                var rigthSide = RightSideSegment;
                if (rigthSide != null) rigthSide.StrokeThickness = thickness;
            }
        }
        #endregion
	}
}
