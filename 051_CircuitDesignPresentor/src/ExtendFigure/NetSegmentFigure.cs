/*
 * Represents a net wire between two endpoints that may be bent into an arc, and draws, transforms
 * and bounds it as a set of child figures. SetElements builds that set from the endpoints and the
 * optional owned ArcFigure: the arc plus straight connectors from the first endpoint to the arc
 * start and from the second to the arc end when they are more than 0.0001 apart, or a single
 * segment when there is no arc. Drawing, hit testing and SetBoundBoxes all rebuild the set first,
 * so it matches the coordinates at those calls. Each transform returns a new figure built from
 * transformed endpoints and a transformed arc, passed through ConvertArcLine, which copies the arc
 * and recomputes the boxes.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Diagnostics;

namespace CircuitDesignPresentor.ExtendFigure
{
    /// <summary>
    /// Opt-in serialization writes only members marked JsonProperty; in this class that is
    /// ArcFigure, while _figures is rebuilt from it rather than stored.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class NetSegmentFigure : SegmentFigure
    {
        /// <summary>
        /// The figure's own arc, never a caller's instance: ConvertArcLine stores a copy or saves
        /// values into the existing one. Null means the net is a straight segment.
        /// </summary>
        ArcFigure _arcF = null;
        /// <summary>
        /// Child figures built by SetElements; a new list replaces it on every draw, hit test and
        /// bounding-box update.
        /// </summary>
        List<IFigure> _figures = null;

        /// <summary>
        /// The arc argument is copied, not kept; a null or non-ArcFigure argument gives a straight
        /// segment.
        /// </summary>
        public NetSegmentFigure(double x1, double y1, double x2, double y2, IFigure arcF) : base(x1, y1, x2, y2)
        {
            ConvertArcLine(arcF);
        }
        public NetSegmentFigure(PointD p1, PointD p2, IFigure arcF) : this(p1.X, p1.Y, p2.X, p2.Y, arcF)
        {
        }
        public NetSegmentFigure(ILineSegment ls, IFigure arcF) : this(ls.X1, ls.Y1, ls.X2, ls.Y2, arcF)
        {
         
        }

        /// <summary>
        /// Starts as a plain segment with no arc and computes its bounding boxes.
        /// </summary>
        public NetSegmentFigure() : base()
        {
            ConvertLine();
        }

        /// <summary>
        /// Applies the base pen settings, then draws every child figure with the view's stroke
        /// through HighlightDraw.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            base.SetPenProperties(viewInfo, vh);
            this.HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
        }

        /// <summary>
        /// Rebuilds the children so connectors match the current endpoints, converts each to pixel
        /// coordinates through DrawingConverter, and draws segments as lines and arcs as arcs. The
        /// brush is not used.
        /// </summary>
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            SetElements();

            foreach (IFigure figure in _figures)
            {
                SegmentFigure sfigure = figure as SegmentFigure;
                if(sfigure != null)
                {
                    SegmentDrawer sd = DrawingConverter.GetSegmentDrawer(sfigure, vh);
                    gfx.DrawLine(pen, sd.X1, sd.Y1, sd.X2, sd.Y2);
                }
                ArcFigure arcF = figure as ArcFigure;
                if (arcF != null)
                {
                    ArcDrawer arc = DrawingConverter.GetArcDrawer(arcF, vh);
                    // Arcs that are too small, sweep too little, or have a non-finite position are
                    // skipped rather than passed to Graphics.DrawArc; connector lines are still
                    // drawn.
                    if (UnableArcDraw(arc))
                    {
                        continue;
                    }
                    gfx.DrawArc(pen, arc.X, arc.Y, arc.Width, arc.Height, arc.StartAngle, arc.SweepAngle);
                }
            }
        }

        /// <summary>
        /// Hit testing paints the same shapes as highlighting, so the clickable area follows the
        /// arc and connectors, not just the straight chord.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            this.HighlightDraw(gfx, vh, pen, brush);
        }

        /// <summary>
        /// The arc is copied here and copied again by the constructor, so the copy shares no arc
        /// with this figure; category and stroke style are carried over.
        /// </summary>
        public override IFigure Copy()
        {
            IFigure arcF = null;
            if(_arcF != null)
                arcF = _arcF.Copy();
            NetSegmentFigure copy = new NetSegmentFigure(X1, Y1, X2, Y2, arcF);
            copy.Category = this.Category;
            copy.SetStrokeStyle(this);
            return copy;
        }

        #region Transformable Members

        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        /// <summary>
        /// Flips both endpoints about the line at baseValue and mirrors the arc separately; if the
        /// arc's transform returns something other than an ArcFigure, ConvertArcLine drops it and
        /// the result is a straight segment. Returns null when GeometryUtil yields no flipped
        /// points.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] pts = GeometryUtil.SegmentToPointArray((ILineSegment)this);
            PointD[] flipPts = (axis == Axis.X) ? GeometryUtil.GetFlipPointsByAxisX(pts, baseValue) : GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);

            if (flipPts == null) return null;

            double fx1 = flipPts[0].X;
            double fy1 = flipPts[0].Y;
            double fx2 = flipPts[1].X;
            double fy2 = flipPts[1].Y;
            IFigure arcF = null;
            if(_arcF != null)
                arcF = _arcF.Mirror(axis, baseValue);
            NetSegmentFigure flipfig = new NetSegmentFigure(fx1, fy1, fx2, fy2, arcF);
            flipfig.Category = this.Category;
            flipfig.SetStrokeStyle(this);
            return flipfig;
        }

        /// <summary>
        /// Scales endpoints and arc about the same point with the same factor, so the connectors
        /// built later still run from the endpoints to the arc ends.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] pts = GeometryUtil.SegmentToPointArray((ILineSegment)this);

            if (pts == null) return null;

            Debug.Assert(pts.Length == 2);

            PointD[] scalepts = GeometryUtil.GetScaleAtPoints(pts, factor, at);
            double x1 = scalepts[0].X;
            double y1 = scalepts[0].Y;
            double x2 = scalepts[1].X;
            double y2 = scalepts[1].Y;

            IFigure arcF = null;
            if(_arcF != null)
                arcF = _arcF.ScaleAt(factor, at);
            NetSegmentFigure scalefig = new NetSegmentFigure(x1, y1, x2, y2, arcF);
            scalefig.Category = this.Category;
            scalefig.SetStrokeStyle(this);
            return scalefig;
        }

        /// <summary>
        /// The angle arrives in degrees: the endpoints are rotated with it converted to radians,
        /// while the arc receives the original angle through its own RotateAt.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD[] pts = GeometryUtil.SegmentToPointArray((ILineSegment)this);

            if (pts == null) return null;

            Debug.Assert(pts.Length == 2);

            double radian = MathUtil.DegreeToRadian(angle);
            PointD p1 = GeometryUtil.GetRotatePointByRadian(at, pts[0], radian);
            PointD p2 = GeometryUtil.GetRotatePointByRadian(at, pts[1], radian);

            double x1 = p1.X;
            double y1 = p1.Y;
            double x2 = p2.X;
            double y2 = p2.Y;

            IFigure arcF = null;
            if(_arcF != null)
                arcF = _arcF.RotateAt(angle, at);
            NetSegmentFigure rotatefig = new NetSegmentFigure(x1, y1, x2, y2, arcF);
            rotatefig.Category = this.Category;
            rotatefig.SetStrokeStyle(this);
            return rotatefig;
        }

        /// <summary>
        /// Equal only to another NetSegmentFigure whose arc presence matches; when both have arcs,
        /// both the endpoint geometry from the base class and the arc geometry must match.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            NetSegmentFigure net = other as NetSegmentFigure;
            if (net == null) return false;
            if (this.ArcFigure == null && net.ArcFigure != null) return false;
            if (this.ArcFigure != null && net.ArcFigure == null) return false;
            bool isSameSeg = base.IsSameGeometry(other);
            if (this.ArcFigure == null && net.ArcFigure == null) return isSameSeg;
            bool isSameArc = this.ArcFigure.IsSameGeometry(net.ArcFigure);
            if (isSameSeg && isSameArc) return true;

            return false;
        }

        /// <summary>
        /// Moves endpoints and arc by the same delta; the child list is not rebuilt here and picks
        /// up the new positions at the next SetElements call.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            if (this.ArcFigure != null)
            {
                this.ArcFigure.Move(delta);
            }
        }

        /// <summary>
        /// Copies endpoints from another NetSegmentFigure, then its arc state; ConvertArcLine
        /// writes into the existing arc if there is one, and either branch recomputes the bounding
        /// boxes. Other figure types are ignored.
        /// </summary>
        public override void Save(IFigure figure)
        {
            NetSegmentFigure netF = figure as NetSegmentFigure;
            if (netF == null) return;
            X1 = netF.X1;
            Y1 = netF.Y1;
            X2 = netF.X2;
            Y2 = netF.Y2;
            if(netF.ArcFigure != null)
                this.ConvertArcLine(netF.ArcFigure);
            else
                ConvertLine();
        }

        /// <summary>
        /// FitBox is the combined box of the children, so it covers the arc's bulge as well as the
        /// endpoints; VisibleBox is a copy enlarged by GeomDefine.BoundBoxScale.
        /// </summary>
        public sealed override void SetBoundBoxes()
        {
            SetElements();
            foreach (IFigure f in _figures)
            {
                if (f == null)
                    continue;
                f.SetBoundBoxes();
            }
            this.FitBox = FigureItemUtil.GetBoundBox(_figures.ToArray());
            this.VisibleBox = new Rectangle2D(this.FitBox);
            this.VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// The arc is added first, then the connector from (X1,Y1) to the arc start and the one
        /// from (X2,Y2) to the arc end, each only when its gap exceeds 0.0001; an arc starting
        /// exactly at (X1,Y1) gives no first connector.
        /// </summary>
        private void SetElements()
        {
            _figures = new List<IFigure>();

            if (_arcF != null)
            {
                _figures.Add(_arcF);

                if (!GeometryUtil.AreEqual(new PointD(X1, Y1), _arcF.StartPoint, 0.0001))
                    _figures.Add(new SegmentFigure(new PointD(X1, Y1), _arcF.StartPoint));

                if (!GeometryUtil.AreEqual(new PointD(X2, Y2), _arcF.EndPoint, 0.0001))
                    _figures.Add(new SegmentFigure(new PointD(X2, Y2), _arcF.EndPoint));
                
            }
            else
            {
                _figures.Add(new SegmentFigure(X1, Y1, X2, Y2));
            }

            // Children take this figure's stroke style so they draw like the net itself.
            foreach(IFigure f in _figures)
            {
                f.SetStrokeStyle(this);
            }
        }
#endregion

        /// <summary>
        /// True when the converted arc is narrower or lower than
        /// DrawingConverter.MinimumDrawDimension, sweeps less than MinDrawSweepAngle, or has an
        /// infinite or NaN corner.
        /// </summary>
        private bool UnableArcDraw(ArcDrawer arc)
        {
            if (arc.Width < DrawingConverter.MinimumDrawDimension ||
                arc.Height < DrawingConverter.MinimumDrawDimension ||
                arc.SweepAngle < DrawingConverter.MinDrawSweepAngle)
                return true;

            if (float.IsInfinity(arc.X) ||
                float.IsInfinity(arc.Y) ||
                float.IsNaN(arc.X) ||
                float.IsNaN(arc.Y))
                return true;

            return false;
        }

        /// <summary>
        /// Serialized arc. The private setter routes through ConvertArcLine, so an assigned value
        /// is copied and the bounding boxes recomputed.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(14)]
        public IFigure ArcFigure
        {
            get
            {
                return this._arcF;
            }
            private set
            {
                ConvertArcLine(value);
            }
        }

        /// <summary>
        /// The list from the most recent SetElements; it is replaced rather than updated, so a held
        /// reference goes stale after the next draw or bounds update.
        /// </summary>
        public List<IFigure> Figures
        {
            get
            {
                return this._figures;
            }
        }

        /// <summary>
        /// Intersects the given segment with the arc only, not the connectors; returns an empty
        /// list when there is no arc or it does not implement IArc. Center, radius and start and
        /// end angles go to IntersectionAlgorithm unchanged.
        /// </summary>
        public List<PointD> ArcSegmentIntersectionPoints(double sx, double sy, double ex, double ey)
        {
            List<PointD> res = new List<PointD>();

            if (ArcFigure == null) return res;

            IArc arc = ArcFigure as IArc;
            if (arc == null) return res;

            double cx = arc.CenterX;
            double cy = arc.CenterY;
            double r = arc.Radius;
            double sr = arc.StartAngle;
            double er = arc.EndAngle;

            return IntersectionAlgorithm.ArcSegmentIntersection(cx, cy, r, sr, er, sx, sy, ex, ey);
        }

        /// <summary>
        /// An ArcFigure is saved into the existing arc, or copied when there is none; null or any
        /// other figure type clears the arc. Always ends by recomputing the bounding boxes, which
        /// also rebuilds the children.
        /// </summary>
        public void ConvertArcLine(IFigure arcF)
        {
            if(arcF != null)
            {
                ArcFigure ar = arcF as ArcFigure;
                if(ar != null)
                {
                    if (_arcF != null)
                    {
                        _arcF.Save(ar);
                    }
                    else
                    {
                        _arcF = ar.Copy() as ArcFigure;
                    }
                }
                else
                {
                    this._arcF = null;
                }
            }
            else
            {
                _arcF = null;
            }
            SetBoundBoxes();
        }

        /// <summary>
        /// Drops the arc so the net becomes a straight segment between its endpoints, and
        /// recomputes the boxes.
        /// </summary>
        public void ConvertLine()
        {
            this._arcF = null;
            SetBoundBoxes();
        }
    }
}
