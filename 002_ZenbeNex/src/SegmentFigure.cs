/*
 * Represents a straight line segment by its two endpoints and derives a tight FitBox and a scaled
 * VisibleBox from them. Drawing converts the endpoints to screen coordinates first, and hit, snap
 * and clip tests work against those boxes and the raw endpoints. Mirror, ScaleAt and RotateAt
 * never change this instance; each builds a new segment through the coordinate constructor, which
 * rebuilds the boxes, and copies Category and stroke style onto it. Move and Save rewrite the
 * endpoints but leave the boxes alone, so SetBoundBoxes must follow, as TableFigure.Save does.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Newtonsoft.Json;
using MsgPack.Serialization;

namespace ZenbeNex
{
    /// <summary>
    /// OptIn means only members marked JsonProperty are written to JSON, so CenterX, CenterY and
    /// Length are never stored.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SegmentFigure : BaseFigure, ILineSegment
    {
        /// <summary>
        /// These are backing fields for the serialized X1..Y2 properties; no other state holds the
        /// geometry.
        /// </summary>
        private double x1;
        private double y1;
        private double x2;
        private double y2;
        /// <summary>
        /// FitBox is the tight min/max box of the two endpoints. VisibleBox starts from the
        /// adjusted view box of that same box and is then grown by GeomDefine.BoundBoxScale.
        /// SetBoundBoxes repeats these same steps.
        /// </summary>
        public SegmentFigure(double x1, double y1, double x2, double y2)
        {
            Category = -99;
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
            double scale = GeomDefine.BoundBoxScale;
            MinMaxBox mmb = GeometryUtil.GetFitBoundBox(x1, y1, x2, y2);
            FitBox = new Rectangle2D(mmb);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(mmb);
            VisibleBox.Scale(scale);
        }
        public SegmentFigure(PointD p1, PointD p2)
            : this(p1.X , p1.Y, p2.X, p2.Y)
        {
          
        }

        public SegmentFigure(ILineSegment ls)
            : this(ls.X1, ls.Y1, ls.X2, ls.Y2)
        {

        }

        /// <summary>
        /// Leaves every endpoint at zero and never builds FitBox or VisibleBox, so SetBoundBoxes
        /// must run before HitTest, ClipTest or drawing relies on them.
        /// </summary>
        public SegmentFigure()
        {
            Category = -99;
        }

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            SegmentDrawer segDrawer = DrawingConverter.GetSegmentDrawer(this, vh);
            // The pen is set up before DrawLine so viewInfo.Stroke carries this figure's style,
            // not the last figure's.
            SetPenProperties(viewInfo, vh);
            viewInfo.RenderGraphics.DrawLine(viewInfo.Stroke, segDrawer.X1, segDrawer.Y1, segDrawer.X2, segDrawer.Y2);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            SegmentDrawer segDrawer = DrawingConverter.GetSegmentDrawer(this, vh);

            gfx.DrawLine(pen, segDrawer.X1, segDrawer.Y1, segDrawer.X2, segDrawer.Y2);
        }

        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ZenbeNex.Kernel.ILineSegment cacheLs)
        {
            SetPenProperties(vi, vh);
            // Writes the screen-space endpoints into cacheLs. ClipLine may then trim them by ref,
            // and the line is drawn only when some part stays inside the clipper. The method
            // returns true either way.
            DrawingConverter.ToScreenLine(X1, Y1, X2, Y2, cacheLs, vh);
            if (vc.ClipLine(ref cacheLs))
                vi.RenderGraphics.DrawLine(vi.Stroke, (float)cacheLs.X1, (float)cacheLs.Y1, (float)cacheLs.X2, (float)cacheLs.Y2);
            return true;
        }

        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            // Hit-test drawing reuses the highlight path, so the pixels tested match the
            // highlighted line exactly.
            this.HighlightDraw(gfx, vh, pen, brush);
        }

        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            x = X1;
            y = Y1;
            // Both endpoints report End; the endpoints are checked before the midpoint, so
            // an endpoint wins when both lie inside rect.
            snapCatg = SnapPointCategory.End;
            if (rect.Contains(x, y))
                return true;

            x = X2;
            y = Y2;
            if (rect.Contains(x, y))
                return true;

            // for ls middle
            x = X1 + (X2 - X1) * 0.5;
            y = Y1 + (Y2 - Y1) * 0.5;
            // On failure the ref outputs are not restored: x and y keep the midpoint and snapCatg
            // stays Middle.
            snapCatg = SnapPointCategory.Middle;
            if (rect.Contains(x, y))
                return true;

            return false;
        }

        public override PointD NearPoint(double x, double y)
        {
            // Finds the closest point on the segment to (x, y) by delegating to the geometry
            // helper; the endpoints are not changed.
            PointD pt = GeometryUtil.ClosestPointOnLineSegment(x, y, X1, Y1, X2, Y2, 1e-08);
            return pt;
        }

        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // The visible box is widened by the collision rectangle on each side. For example,
            // Left 0, Right 10 and width 2 accept only X in (-2, 12). Top gains and Bottom loses
            // the height, so Top is the larger Y.
            double vl = VisibleBox.Left - hitInfo.CollisionRectangle.Width;
            double vr = VisibleBox.Right + hitInfo.CollisionRectangle.Width;
            double vt = VisibleBox.Top + hitInfo.CollisionRectangle.Height;
            double vb = VisibleBox.Bottom - hitInfo.CollisionRectangle.Height;
            if (hitInfo.WorldPointX > vl && hitInfo.WorldPointX < vr
                && hitInfo.WorldPointY > vb && hitInfo.WorldPointY < vt)
            {
                // The box check is only a cheap reject. The real test is distance to the segment
                // within half the collision width.
                return GeometryUtil.IsPointOnSegment(hitInfo.WorldPointX, hitInfo.WorldPointY, X1, Y1, X2, Y2, hitInfo.CollisionRectangle.HalfWidth, false);
            }
            return false;
        }

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // FitBox intersection rejects far segments early. After it, only crossings with the
            // four edges count (top, right, bottom, left in that order), so a segment lying wholly
            // inside clipRect returns false.
            if (clipRect.Intersect(FitBox))
            {
                double x0 = clipRect.Left, y0 = clipRect.Top;
                double x1 = clipRect.Right, y1 = clipRect.Top;
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x0, y0, x1, y1).IsExist)
                    return true;
                x0 = x1; y0 = y1;
                x1 = clipRect.Right; y1 = clipRect.Bottom;
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x0, y0, x1, y1).IsExist)
                    return true;
                x0 = x1; y0 = y1;
                x1 = clipRect.Left; y1 = clipRect.Bottom;
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x0, y0, x1, y1).IsExist)
                    return true;
                x0 = x1; y0 = y1;
                x1 = clipRect.Left; y1 = clipRect.Top;
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x0, y0, x1, y1).IsExist)
                    return true;
            }
            return false;
        }

        public override IFigure Copy()
        {
            // The coordinate constructor rebuilds both boxes. Category is set to -99 rather than
            // copied from this instance.
            var newSegment = new SegmentFigure(X1, Y1, X2, Y2);
            newSegment.Category = -99;
            newSegment.SetStrokeStyle((IFigure)this);
            return newSegment;
        }

        public override IFigure MirrorX(double baseY)
        {
            // Delegates to Mirror with the flip-line value as a Y coordinate. MirrorY passes an X
            // coordinate instead.
            return Mirror(Axis.X, baseY);
        }

        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        #region Mirror Scale Rotate

        // Axis : AxisY is x value, AxisX is y value
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] pts = GeometryUtil.SegmentToPointArray(this);
            PointD[] newPts = axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(pts, baseValue) : GeometryUtil.GetFlipPointsByAxisY(pts, baseValue);
            // A null result from the flip helper passes straight through as null, and no figure is
            // created.
            if (newPts == null)
                return null;
            double x1 = newPts[0].X;
            double y1 = newPts[0].Y;
            double x2 = newPts[1].X;
            double y2 = newPts[1].Y;
            var figure = new SegmentFigure(x1, y1, x2, y2);
            figure.Category = Category;
            figure.SetStrokeStyle((IFigure)this);
            return figure;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] pts = GeometryUtil.SegmentToPointArray(this);
            if (pts == null)
                return null;
            int ptsLength = pts.Length;
            // Debug.Assert checks only in debug builds; in release a shorter array would fail at
            // the index reads below.
            System.Diagnostics.Debug.Assert(ptsLength == 2);
            PointD[] newPts = GeometryUtil.GetScaleAtPoints(pts, factor, at);
            double x1 = newPts[0].X;
            double y1 = newPts[0].Y;
            double x2 = newPts[1].X;
            double y2 = newPts[1].Y;
            var figure = new SegmentFigure(x1, y1, x2, y2);
            figure.Category = Category;
            figure.SetStrokeStyle((IFigure)this);
            return figure;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD[] pts = GeometryUtil.SegmentToPointArray(this);
            if (pts == null)
                return null;
            int ptsLength = pts.Length;
            System.Diagnostics.Debug.Assert(ptsLength == 2);

            // The angle is taken in degrees, and both endpoints turn about the same centre, so the
            // length stays unchanged.
            double radian = MathUtil.DegreeToRadian(angle);
            PointD newPt0 = GeometryUtil.GetRotatePointByRadian(at, pts[0], radian);
            PointD newPt1 = GeometryUtil.GetRotatePointByRadian(at, pts[1], radian);

            double x1 = newPt0.X;
            double y1 = newPt0.Y;
            double x2 = newPt1.X;
            double y2 = newPt1.Y;
            var figure = new SegmentFigure(x1, y1, x2, y2);
            figure.Category = Category;
            figure.SetStrokeStyle((IFigure)this);
            return figure;
        }
        #endregion

        public override bool IsSameGeometry(IFigure other)
        {
            SegmentFigure othSeg = other as SegmentFigure;
            if (othSeg == null)
                return false;
            // the SetNumOfParameter must be before the AddCompareParameter
            GeomParamComparer.NumOfParameter = 4;
            // Endpoints are paired by position, so a segment with its ends swapped is compared X1
            // against X2.
            GeomParamComparer.AddCompareParameter(0, this.X1, othSeg.X1);
            GeomParamComparer.AddCompareParameter(1, this.Y1, othSeg.Y1);
            GeomParamComparer.AddCompareParameter(2, this.X2, othSeg.X2);
            GeomParamComparer.AddCompareParameter(3, this.Y2, othSeg.Y2);
            return GeomParamComparer.Equals();
        }

        public override void Move(Vector2D delta)
        {
            // The base class moves first, then both endpoints shift by the same delta. FitBox and
            // VisibleBox are not rebuilt in this method.
            base.Move(delta);
            X1 += delta.X;
            Y1 += delta.Y;
            X2 += delta.X;
            Y2 += delta.Y;
        }

        public override void Save(IFigure figure)
        {
            SegmentFigure seg = figure as SegmentFigure;
            // Only the four coordinates are copied; Category, stroke style and the boxes stay as
            // they were.
            X1 = seg.X1;
            Y1 = seg.Y1;
            X2 = seg.X2;
            Y2 = seg.Y2;
        }
        public override void SetBoundBoxes()
        {
            double scale = GeomDefine.BoundBoxScale;
            MinMaxBox mmb = GeometryUtil.GetFitBoundBox(X1, Y1, X2, Y2);
            FitBox = new Rectangle2D(mmb);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(mmb);
            VisibleBox.Scale(scale);
        }

        #region ILineSegment Members

        /// <summary>
        /// The MessagePack member numbers 10 to 13 fix the binary layout, so changing them stops
        /// existing data from mapping back onto these properties.
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public double X1
        {
            get { return x1; }
            set { x1 = value; }
        }

        [JsonProperty]
        [MessagePackMember(11)]
        public double Y1
        {
            get { return y1; }
            set { y1 = value; }
        }

        [JsonProperty]
        [MessagePackMember(12)]
        public double X2
        {
            get { return x2; }
            set { x2 = value; }
        }

        [JsonProperty]
        [MessagePackMember(13)]
        public double Y2
        {
            get { return y2; }
            set { y2 = value; }
        }
        #endregion

        #region Property Members
        public double CenterX
        {
            // The midpoint is written as start plus half the span. For example, X1 = 2 and X2 = 6
            // give 2 + 4 × 0.5 = 4. CenterY uses the same form.
            get { return X1 + (X2-X1)*0.5; }
        }
        public double CenterY
        {
            get { return Y1 + (Y2-Y1)*0.5;}
        }
        /// <summary>
        /// Length is recomputed from the endpoints on each read and is left out of XML and JSON
        /// output.
        /// </summary>
        [XmlIgnore]
        public double Length
        {
            get { return GeometryUtil.GetDistance(X1,Y1,X2,Y2); }
        }

        public override int GeomType
        {
            // Matches the Category of -99 that the constructors assign.
            get
            { return -99; }
        }
        public override int PureGeomType
        {
            get { return 1; }
        }
        #endregion
    }
}
