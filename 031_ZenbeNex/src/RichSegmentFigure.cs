/*
 * Builds a line figure from a base segment, any number of parallel segments at signed offsets from
 * it, and optional cap segments that join the two outermost parallels at the start and at the end.
 * Construction and endpoint updates follow one path: offset lines are made from the base endpoints
 * and the offset list, then caps are taken from those lines' endpoints. Drawing, testing, moving
 * and styling visit the parts in a fixed order: base line, offset lines, left cap, right cap; the
 * base line is skipped there when ShowBaseLine is off. Transforms never edit parts in place. They
 * transform the base line, rebuild a new figure from it with the stored offsets and flags, and
 * copy the stroke style.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lemonade;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)

// using ZenbeNex.CommandArgs; (no file declares this namespace)
using ZenbeNex.View;

using ZenbeNex.Kernel;
using ZenbeNex.Util;

using Newtonsoft.Json;

using MsgPack.Serialization;

namespace ZenbeNex
{
    /// <summary>
    /// With opt-in serialization only the fields marked JsonProperty are written, so derived values
    /// such as OffsetValues and Length are not stored and are rebuilt from the stored parts.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RichSegmentFigure : BaseFigure,ILineSegment, IRichLine
    {
        /// <summary>
        /// Source of truth for the endpoints: X1, Y1, X2 and Y2 read and write this segment, and
        /// every transform starts from it.
        /// </summary>
        [JsonProperty]
        private SegmentFigure m_baseLineSegment;
        /// <summary>
        /// Null when the start side is not closed or when fewer than two distinct offsets exist.
        /// </summary>
        [JsonProperty]
        private SegmentFigure m_leftSideSegment;
        /// <summary>
        /// Null under the same conditions as the left cap, but for the end side.
        /// </summary>
        [JsonProperty]
        private SegmentFigure m_rightSideSegment;
        /// <summary>
        /// Offset Lines container
        /// </summary>
        [JsonProperty]
        private List<OffsetLineComponent> m_offsetLines;

        /// <summary>
        /// Only controls drawing, highlighting, testing and AllSegments; a hidden base line still
        /// counts in GetLines and the bound boxes.
        /// </summary>
        [JsonProperty]
        private bool m_showBaseLine;
        [JsonProperty]
        private bool m_closeLeft;
        [JsonProperty]
        private bool m_closeRight;

        /// <summary>
        /// Order matters: the offset lines must exist before the caps, because the caps copy their
        /// endpoints. SetBoundBoxes comes last because it reads every part.
        /// </summary>
        public RichSegmentFigure(double x1, double y1, double x2, double y2,
            List<double> offsets, bool closeLeftSide, bool closeRightSide, bool showBaseLine = true)
        {
            BaseLineSegment = new SegmentFigure(x1, y1, x2, y2);
            ShowBaseLine = showBaseLine;
            CloseLeftSide = closeLeftSide;
            CloseRightSide = closeRightSide;
            List<OffsetLineComponent> offsetLines = GetOffsetLineComponents(x1, y1, x2, y2, offsets);
            OffsetLines = offsetLines;
            Pair<SegmentFigure, SegmentFigure> sideLines = GetSideLineSegment(offsetLines, closeLeftSide, closeRightSide);
            m_leftSideSegment = sideLines.FirstItem;
            m_rightSideSegment = sideLines.SecondItem;
            SetBoundBoxes();
            Category = -85;
        }
        public RichSegmentFigure(PointD p1, PointD p2, List<double> offsets, bool closeLeftSide, bool closeRightSide, bool showBaseLine = true)
            : this(p1.X, p1.Y, p2.X, p2.Y, offsets, closeLeftSide, closeRightSide, showBaseLine)
        {
        }
        public RichSegmentFigure(ILineSegment ls, List<double> offsets, bool closeLeftSide, bool closeRightSide, bool showBaseLine =true)
            : this(ls.X1, ls.Y1, ls.X2, ls.Y2, offsets, closeLeftSide, closeRightSide,showBaseLine)
        {

        }
        /// <summary>
        /// Leaves the base line and offset list null, so every member that walks OffsetLines needs
        /// these filled first, as the JsonProperty fields can be when Json.NET deserializes.
        /// </summary>
        public RichSegmentFigure()
        {
            Category = -85;
        }


        #region IFigure implementation

        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // A hidden base line is skipped, but the offset lines and caps built from it are still
            // drawn.
            if (ShowBaseLine)
                BaseLineSegment.Draw(viewInfo, vh);
            foreach (var offlineComp in OffsetLines)
            {
                offlineComp.Line.Draw(viewInfo, vh);
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
                leftSeg.Draw(viewInfo, vh);
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
                rightSeg.Draw(viewInfo, vh);
        }
        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {

            if (ShowBaseLine)
                BaseLineSegment.HighlightDraw(gfx, vh, pen, brush);
            foreach (var offlineComp in OffsetLines)
            {
                offlineComp.Line.HighlightDraw(gfx, vh, pen, brush);
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
                leftSeg.HighlightDraw(gfx, vh, pen, brush);
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
                rightSeg.HighlightDraw(gfx, vh, pen, brush);
        }
        /// <summary>
        /// Hit-test drawing reuses the highlight path, so the hit area matches the highlighted
        /// outline, including the ShowBaseLine rule.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
        }
        /// <summary>
        /// The first part that accepts the rectangle wins, and its snap point is left in x, y and
        /// snapCatg. With a visible base line, a snap on the base line therefore takes precedence
        /// over an offset line that the same rectangle also covers.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            if (ShowBaseLine)
            {
                if (BaseLineSegment.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
                    return true;
            }
            foreach (var offlineComp in OffsetLines)
            {
                if (offlineComp.Line.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
                    return true;
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
            {
                if (leftSeg.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
                    return true;
            }
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
            {
                if (rightSeg.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Short-circuits on the first part hit, in the same order as drawing.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (ShowBaseLine)
            {
                if (BaseLineSegment.HitTest(hitInfo, vh))
                    return true;
            }
            foreach (var offlineComp in OffsetLines)
            {
                if (offlineComp.Line.HitTest(hitInfo, vh))
                    return true;
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
            {
                if (leftSeg.HitTest(hitInfo, vh))
                    return true;
            }
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
            {
                if (rightSeg.HitTest(hitInfo, vh))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True as soon as any visible part passes the clip test. The clipRectPoints array is
        /// passed on by reference to each part in turn.
        /// </summary>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            if (ShowBaseLine)
            {
                if (BaseLineSegment.ClipTest(clipRect, ref  clipRectPoints))
                    return true;
            }
            foreach (var offlineComp in OffsetLines)
            {
                if (offlineComp.Line.ClipTest(clipRect, ref  clipRectPoints))
                    return true;
            }
            if (LeftSideSegmentFigure != null)
            {
                IFigure f = LeftSideSegmentFigure;
                if (f.ClipTest(clipRect, ref  clipRectPoints))
                    return true;
            }
            if (RightSideSegmentFigure != null)
            {
                IFigure f = RightSideSegmentFigure;
                if (f.ClipTest(clipRect, ref  clipRectPoints))
                    return true;
            }
            return false;
        }
        public override IFigure Copy()
        {
            // Rebuilding from the base line and OffsetValues creates new offset and cap segments
            // instead of sharing this figure's objects. The stroke style is then copied so the
            // parts match.
            RichSegmentFigure r = new RichSegmentFigure(this.BaseLineSegment, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
            r.Category = -85;
            r.SetStrokeStyle(this);
            return r;
        }
        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }
        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }
        /// <summary>
        /// Only the base line is mirrored. The offsets are reused unchanged because mirroring keeps
        /// distances, and the offset lines and caps are regenerated around the mirrored base.
        /// </summary>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            IFigure fig = BaseLineSegment.Mirror(axis, baseValue);
            if (fig == null) return null;
            ILineSegment mirrBaseLine = fig as ILineSegment;
            RichSegmentFigure r = new RichSegmentFigure(mirrBaseLine, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
            r.SetStrokeStyle(this);
            return r;
        }
        /// <summary>
        /// Same rebuild as the axis form, mirroring the base line across the line through s and e.
        /// </summary>
        public override IFigure Mirror(PointD s, PointD e)
        {
            IFigure fig = BaseLineSegment.Mirror(s, e);
            if (fig == null) return null;
            ILineSegment mirrBaseLine = fig as ILineSegment;
            RichSegmentFigure r = new RichSegmentFigure(mirrBaseLine, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
            r.SetStrokeStyle(this);
            return r;
        }
        /// <summary>
        /// The result's stroke style is copied, as it is in Copy, RotateAt and Mirror.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            // Offsets are scaled by the same factor as the base line. For example, offsets {2, -2}
            // with factor 3 become {6, -6}. A negative factor flips their signs, so the caps are
            // rebuilt between the new outermost lines.
            ILineSegment scaledBase = BaseLineSegment.ScaleAt(factor, at) as ILineSegment;
            List<double> newOffsetValues = new List<double>();
            foreach (double i in OffsetValues)
            {
                double j = i * factor;
                newOffsetValues.Add(j);
            }
            RichSegmentFigure r = new RichSegmentFigure(scaledBase, newOffsetValues, 
                                     CloseLeftSide, CloseRightSide, ShowBaseLine);
            r.SetStrokeStyle(this);
            return r;
        }
        /// <summary>
        /// Rotation keeps distances, so the offsets are reused as they are and only the base line
        /// is rotated.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            ILineSegment rotLine = BaseLineSegment.RotateAt(angle, at) as ILineSegment;
            RichSegmentFigure r = new RichSegmentFigure(rotLine, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
            r.SetStrokeStyle(this);
            return r;
        }
        /// <summary>
        /// Only the base lines are compared, so two such figures with equal base lines but
        /// different offsets, caps or flags count as the same geometry.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            RichSegmentFigure s = other as RichSegmentFigure;
            if (s == null) return false;
            if (BaseLineSegment.IsSameGeometry(s.BaseLineSegment)) return true;
            return false;
        }
        /// <summary>
        /// Every part is moved by the same delta, so the offsets stay valid and nothing has to be
        /// rebuilt.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);
            BaseLineSegment.Move(delta);
            foreach (var offlineComp in OffsetLines)
            {
                offlineComp.Line.Move(delta);
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
                leftSeg.Move(delta);
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
                rightSeg.Move(delta);
        }
        /// <summary>
        /// Data is copied from the given figure into this one. The loop count comes from the
        /// given figure's offset lines, so this figure must have at least as many, or the indexing
        /// throws.
        /// </summary>
        public override void Save(IFigure figure)
        {
            // The cast yields null for any other figure type, and the first member access below
            // then throws.
            RichSegmentFigure r = figure as RichSegmentFigure;

            Save(r.BaseLineSegment, BaseLineSegment);

            int cnt = r.OffsetLines.Count;
            for (int i = 0; i < cnt; ++i)
            {
                SegmentFigure thisLine = OffsetLines[i].Line;
                SegmentFigure figLine = r.OffsetLines[i].Line;
                // The offset value and the line geometry are both copied from the given figure into
                // this one.
                OffsetLines[i].Offset = r.OffsetLines[i].Offset;
                Save(figLine,thisLine);
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
            {
                // A cap is copied only when this figure has one; the given figure must then have one
                // too, because its cap is passed as the source.
                Save(r.LeftSideSegmentFigure,leftSeg);
            }
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
            {
                Save(r.RightSideSegmentFigure,rightSeg);
            }
            // The boxes are copied in place from the source instead of being recomputed from the
            // copied parts.
            FitBox.Set(r.FitBox);
            VisibleBox.Set(r.VisibleBox);
        }
        /// <summary>
        /// With no offset lines there can be no caps, because caps need at least two offset lines,
        /// so the base line's own boxes are used unchanged.
        /// </summary>
        public override void SetBoundBoxes()
        {
            if (this.OffsetLines.Count == 0)
            {
                this.BaseLineSegment.SetBoundBoxes();
                FitBox = new Rectangle2D(this.BaseLineSegment.FitBox);
                VisibleBox = new Rectangle2D(this.BaseLineSegment.VisibleBox);
            }
            else
            {
                this.BaseLineSegment.SetBoundBoxes();
                foreach (var offlineComp in OffsetLines)
                {
                    offlineComp.Line.SetBoundBoxes();
                }
                IFigure leftSeg = LeftSideSegmentFigure;
                if (leftSeg != null)
                    leftSeg.SetBoundBoxes();
                IFigure rightSeg = RightSideSegmentFigure;
                if (rightSeg != null)
                    rightSeg.SetBoundBoxes();

                // The fit box is the union over the base line, all offset lines and any caps. The
                // visible box is derived from it and then enlarged by GeomDefine.BoundBoxScale.
                List<ILineSegment> lines = GetLines();
                MinMaxBox box = GeometryUtil.GetFitBoundBox(lines);
                FitBox = new Rectangle2D(box);
                VisibleBox = GeometryUtil.GetAdjustViewBoundBox(box);
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
        }
        /// <summary>
        /// The base style is set first, then pushed to each part, so every segment draws with the
        /// same style.
        /// </summary>
        public override void SetStrokeStyle(IFigure figure)
        {
            base.SetStrokeStyle(figure);
            BaseLineSegment.SetStrokeStyle(figure);
            foreach (var offlineComp in OffsetLines)
            {
                offlineComp.Line.SetStrokeStyle(figure);
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
            {
                leftSeg.SetStrokeStyle(figure);
            }
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
            {
                rightSeg.SetStrokeStyle(figure);
            }
        }
        /// <summary>
        /// Same propagation as the figure overload, but from an explicit pen style.
        /// </summary>
        public override void SetStrokeStyle(PenStyle style)
        {
            base.SetStrokeStyle(style);
            BaseLineSegment.SetStrokeStyle(style);
            foreach (var offlineComp in OffsetLines)
            {
                offlineComp.Line.SetStrokeStyle(style);
            }
            IFigure leftSeg = LeftSideSegmentFigure;
            if (leftSeg != null)
            {
                leftSeg.SetStrokeStyle(style);
            }
            IFigure rightSeg = RightSideSegmentFigure;
            if (rightSeg != null)
            {
                rightSeg.SetStrokeStyle(style);
            }
        }
        #endregion
        #region IRichLine implementation

        public double X1
        {
            get { return BaseLineSegment.X1; }
            // Only the base line changes here; the offset lines and caps keep their old positions
            // until UpdateStartPoint or UpdateEndPoint rebuilds them.
            set { double x = value; BaseLineSegment.X1 = x; }
        }
        public double Y1
        {
            get { return BaseLineSegment.Y1; }
            set { double y = value; BaseLineSegment.Y1 = y; }
        }
        public double X2
        {
            get { return BaseLineSegment.X2; }
            set { double x = value; BaseLineSegment.X2 = x; }
        }
        public double Y2
        {
            get { return BaseLineSegment.Y2; }
            set { double y = value; BaseLineSegment.Y2 = y; }
        }
        public double CenterX
        {
            // Midpoint of the base line. For example, X1 = 2 and X2 = 6 give 2 + 4 * 0.5 = 4.
            get { return X1 + (X2 - X1) * 0.5; }
        }
        public double CenterY
        {
            get { return Y1 + (Y2 - Y1) * 0.5; }
        }
        /// <summary>
        /// OffsetValues is read from the current offset lines before they are replaced, so the same
        /// offsets are kept around the moved start point. Both caps are regenerated under the
        /// current close flags.
        /// </summary>
        public void UpdateStartPoint(double x, double y)
        {
            X1 = x; Y1 = y;
            List<OffsetLineComponent> offsetLines = GetOffsetLineComponents(X1, Y1, X2, Y2, OffsetValues);
            OffsetLines = offsetLines;
            Pair<SegmentFigure, SegmentFigure> sideLines = GetSideLineSegment(offsetLines, CloseLeftSide, CloseRightSide);
            m_leftSideSegment = sideLines.FirstItem;
            m_rightSideSegment = sideLines.SecondItem;
        }
        /// <summary>
        /// Mirrors UpdateStartPoint for the end point: the offsets are kept, and the offset lines
        /// and caps are rebuilt from the new base.
        /// </summary>
        public void UpdateEndPoint(double x, double y)
        {
            X2 = x; Y2 = y;
            List<OffsetLineComponent> offsetLines = GetOffsetLineComponents(X1, Y1, X2, Y2, OffsetValues);
            OffsetLines = offsetLines;
            Pair<SegmentFigure, SegmentFigure> sideLines = GetSideLineSegment(offsetLines, CloseLeftSide, CloseRightSide);
            m_leftSideSegment = sideLines.FirstItem;
            m_rightSideSegment = sideLines.SecondItem;
        }


        [XmlIgnore]
        public  double Length
        {
            // Length of the base line only, as computed by GeometryUtil.GetDistance; offset lines
            // and caps do not count.
            get { return GeometryUtil.GetDistance(X1, Y1, X2, Y2); }
        }
        /// <summary>
        /// The MessagePack member keys identify the stored fields; changing a key breaks reading
        /// data written with the old one.
        /// </summary>
        [MessagePackMember(10)]
        public  SegmentFigure BaseLineSegment
        {
            get { return m_baseLineSegment; }
            set { m_baseLineSegment = value; }
        }

        [MessagePackMember(11)]
        public SegmentFigure LeftSideSegmentFigure
        {
            get { return m_leftSideSegment; }
            set { m_leftSideSegment = value; }
        }
        [MessagePackMember(12)]
        public SegmentFigure RightSideSegmentFigure
        {
            get { return m_rightSideSegment; }
            set { m_rightSideSegment = value; }
        }
        [MessagePackMember(13)]
        public  List<OffsetLineComponent> OffsetLines
        {
            get { return m_offsetLines; }
            set { m_offsetLines = value; }
        }
        [MessagePackMember(14)]
        public bool ShowBaseLine
        {
            get { return m_showBaseLine; }
            set { m_showBaseLine = value; }
        }

        [MessagePackMember(15)]
        public bool CloseLeftSide
        {
            get { return m_closeLeft; }
            set { m_closeLeft = value; }
        }
        [MessagePackMember(16)]
        public bool CloseRightSide
        {
            get { return m_closeRight; }
            set { m_closeRight = value; }
        }
        /// <summary>
        /// Read-only view of the same field as LeftSideSegmentFigure, typed as a line segment.
        /// </summary>
        public ILineSegment LeftSideSegment
        {
            get { return  m_leftSideSegment; }
        }
        public ILineSegment RightSideSegment
        {
            get {   return m_rightSideSegment; }
        }
        /// <summary>
        /// Returns a new list on each call, in the same order as OffsetLines, so changing it does
        /// not alter the figure.
        /// </summary>
        public List<double> OffsetValues
        {
            get
            {
                List<double> os = new List<double>();
                foreach (var o in OffsetLines)
                {
                    os.Add(o.Offset);
                }
                return os;
            }
        }

        #endregion
        /// <summary>
        /// Reports the same value that the constructors assign to Category.
        /// </summary>
        public override int GeomType
        {
            get { return -85; }
        }
        public override int PureGeomType
        {
            get { return 1; }
        }

        #region utility function

        /// <summary>
        /// Each offset yields one component built from the base endpoints and that signed distance.
        /// An empty list gives no offset lines, and a duplicate offset gives two coincident lines.
        /// </summary>
        protected List<OffsetLineComponent> GetOffsetLineComponents(double x1, double y1, double x2, double y2,
            List<double> offsets)
        {
            List<OffsetLineComponent> offsetLines = new List<OffsetLineComponent>();
            foreach (double offsetDistance in offsets)
            {
                OffsetLineComponent offsetLine = new OffsetLineComponent(new PointD(x1, y1),
                                                         new PointD(x2, y2), offsetDistance);
                offsetLines.Add(offsetLine);
            }
            return offsetLines;
        }
        /// <summary>
        /// Picks the lines with the largest and smallest offset; because the comparisons are
        /// strict, ties keep the first index. For example, offsets {2, -1, 5} give max index 2 and
        /// min index 1. The left cap joins their start points, and the right cap joins their end
        /// points.
        /// </summary>
        protected Pair<SegmentFigure, SegmentFigure> GetSideLineSegment(List<OffsetLineComponent> offLineComponents,
            bool closeLeft, bool closeRight)
        {

            Pair<SegmentFigure, SegmentFigure> pair = new Pair<SegmentFigure, SegmentFigure>();
            // With fewer than two lines, or when every offset is equal (max index equals min
            // index), both caps stay null.
            if (offLineComponents.Count < 2) return pair;
            int cnt = offLineComponents.Count;
            int maxOffsetIndex = 0, minOffsetIndex = 0;

            for (int i = 1; i < cnt; ++i)
            {
                OffsetLineComponent cmp = offLineComponents[i];
                if (cmp.Offset > offLineComponents[maxOffsetIndex].Offset)
                    maxOffsetIndex = i;
                if (cmp.Offset < offLineComponents[minOffsetIndex].Offset)
                    minOffsetIndex = i;
            }
            // For example, offsets {3, 3} leave both indices at 0, so no cap is made even if
            // closing is requested.
            if (maxOffsetIndex == minOffsetIndex) return pair;

            SegmentFigure maxOffsetSegment = offLineComponents[maxOffsetIndex].Line;
            SegmentFigure minOffsetSegment = offLineComponents[minOffsetIndex].Line;

            double leftSeg_x1 = maxOffsetSegment.X1;
            double leftSeg_y1 = maxOffsetSegment.Y1;
            double leftSeg_x2 = minOffsetSegment.X1;
            double leftSeg_y2 = minOffsetSegment.Y1;
            double rightSeg_x1 = maxOffsetSegment.X2;
            double rightSeg_y1 = maxOffsetSegment.Y2;
            double rightSeg_x2 = minOffsetSegment.X2;
            double rightSeg_y2 = minOffsetSegment.Y2;
            if (closeLeft)
                pair.FirstItem = new SegmentFigure(leftSeg_x1, leftSeg_y1,
                                                    leftSeg_x2, leftSeg_y2);
            if (closeRight)
                pair.SecondItem = new SegmentFigure(rightSeg_x1, rightSeg_y1,
                                                    rightSeg_x2, rightSeg_y2);
            return pair;
        }
        /// <summary>
        /// Includes the base line even when it is hidden, so the bound boxes always cover it.
        /// </summary>
        protected List<ILineSegment> GetLines()
        {
            List<ILineSegment> lines = new List<ILineSegment>();
            lines.Add(BaseLineSegment);
            foreach (var offlineComp in OffsetLines)
            {
                lines.Add(offlineComp.Line);
            }
            if (LeftSideSegmentFigure != null)
                lines.Add(LeftSideSegmentFigure);
            if (RightSideSegmentFigure != null)
                lines.Add(RightSideSegmentFigure);
            return lines;
        }
        /// <summary>
        /// RichSegmentType.One gives no offset lines. Any other value gives a symmetric pair; for
        /// example, offset 2.5 gives {2.5, -2.5}. An offset of 0 gives two equal values, so no caps
        /// are made.
        /// </summary>
        public static List<double> GetOffsets(RichSegmentType rst, double offset)
        {
            if (rst == RichSegmentType.One)
            {
                return new List<double>();
            }
            else
            {
                return new List<double>() { offset, -offset };
            }
        }
        /// <summary>
        /// Unlike GetLines, this leaves out a hidden base line and returns only the parts that are
        /// drawn.
        /// </summary>
        public List<IFigure> AllSegments
        {
            get
            {
                List<IFigure> res = new List<IFigure>();
                if (ShowBaseLine)
                    res.Add(BaseLineSegment);
                foreach (var offlineComp in OffsetLines)
                {
                    res.Add(offlineComp.Line);
                }
                IFigure leftSeg = LeftSideSegmentFigure;
                if (leftSeg != null)
                    res.Add(leftSeg);
                IFigure rightSeg = RightSideSegmentFigure;
                if (rightSeg != null)
                    res.Add(rightSeg);
                return res;
            }
        }
        #endregion

    }
}
