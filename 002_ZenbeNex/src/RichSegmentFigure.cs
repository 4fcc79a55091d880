/*
 * Models a straight base line with parallel offset lines and optional closing segments that cap
 * its start and end. Construction and endpoint updates derive the offset lines from the base
 * endpoints and a list of offsets. When closing is requested, they then join the lines with the
 * largest and smallest offsets at each end. Drawing, highlighting, snapping, hit and clip tests
 * all delegate to these child segments in one order: base line when shown, offset lines, then left
 * and right caps. Transforms build a new figure from a transformed base line and the offset
 * values, and only ScaleAt changes the offsets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.View;
using System.Xml.Serialization;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// JSON serialization is opt-in, so only fields marked JsonProperty are written; MessagePack
    /// uses the numbered properties instead.
    /// </summary>
    [JsonObject(memberSerialization = Newtonsoft.Json.MemberSerialization.OptIn)]
    public class RichSegmentFigure : BaseFigure, ILineSegment, IRichLine
    {
        [JsonProperty]
        private SegmentFigure m_baseLineSegment; // 基线LineSegment

        /// <summary>
        /// Closing segment joining the start points of the largest- and smallest-offset lines. It
        /// stays unset when closing is off or no two offsets differ, and every user null-checks it.
        /// </summary>
        [JsonProperty]
        private SegmentFigure m_leftSideSegment;

        /// <summary>
        /// Closing segment joining the end points of the same two offset lines; unset under the
        /// same conditions as the left one.
        /// </summary>
        [JsonProperty]
        private SegmentFigure m_rightSideSegment;
        [JsonProperty]
        private List<OffsetLineComponent> m_offsetLines; // 偏移直线的组件列表

        [JsonProperty]
        private bool m_showBaseLine; // 是否显示基线，不显示的话，只显示偏移的两条，

        /// <summary>
        /// Read only when the side segments are rebuilt, in the constructor and in UpdateStartPoint
        /// or UpdateEndPoint.
        /// </summary>
        [JsonProperty]
        private bool m_closeLeft;

        [JsonProperty]
        private bool m_closeRight;


        /// <summary>
        /// Order matters: offset lines are built before the caps that are cut from their endpoints,
        /// and SetBoundBoxes runs last because it reads every child. For example, (0,0)-(10,0) with
        /// offsets {2,-2} and both flags true yields two offset lines and two caps.
        /// </summary>
        public RichSegmentFigure(double x1, double y1, double x2, double y2, List<double> offsets, bool closeLeftSide,
            bool closeRightSide, bool showBaseLine = true)
        {
            BaseLineSegment = new SegmentFigure(x1,y1,x2,y2);
            ShowBaseLine = showBaseLine;
            CloseLeftSide = closeLeftSide;
            CloseRightSide = closeRightSide;

            List<OffsetLineComponent> offLineComps = GetOffsetLineComponents(x1, y1, x2, y2, offsets);

            OffsetLines = offLineComps;

            Pair<SegmentFigure, SegmentFigure> pair = GetSideLineSegment(offLineComps, closeLeftSide, closeRightSide);
            m_leftSideSegment = pair.FirstItem;
            m_rightSideSegment = pair.SecondItem;
            SetBoundBoxes();

            Category = -85;
        }

        public RichSegmentFigure(PointD p1, PointD p2, List<double> offsets, bool closeLeftSide, bool closeRightSide,
            bool showBaseLine = true)
            : this(p1.X, p1.Y, p2.X, p2.Y, offsets, closeLeftSide, closeRightSide, showBaseLine)
        {
        }

        public RichSegmentFigure(ILineSegment ls, List<double> offsets, bool closeLeftSide, bool closeRightSide,
            bool showBaseLine = true)
            : this(ls.X1, ls.Y1, ls.X2, ls.Y2, offsets, closeLeftSide, closeRightSide, showBaseLine)
        {
        }

        /// <summary>
        /// Sets only Category. OffsetLines stays null until it is filled, and Draw, SetBoundBoxes
        /// and the other loops over OffsetLines need it to be non-null.
        /// </summary>
        public RichSegmentFigure()
        {
            Category = -85;
        }

        #region IFigure
        /// <summary>
        /// A hidden base line is skipped here, yet GetLines still includes it for bounds.
        /// </summary>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            if (ShowBaseLine) BaseLineSegment.Draw(viewInfo, vh);

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                comp.Line.Draw(viewInfo, vh);
            }

            if (LeftSideSegmentFigure != null) LeftSideSegmentFigure.Draw(viewInfo, vh);

            if (RightSideSegmentFigure != null) RightSideSegmentFigure.Draw(viewInfo, vh);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            if (ShowBaseLine) BaseLineSegment.HighlightDraw(gfx, vh, pen, brush);

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                comp.Line.HighlightDraw(gfx, vh, pen, brush);
            }

            if (LeftSideSegmentFigure != null) LeftSideSegmentFigure.HighlightDraw(gfx, vh, pen, brush);

            if (RightSideSegmentFigure != null) RightSideSegmentFigure.HighlightDraw(gfx, vh, pen,brush);
        }

        /// <summary>
        /// The hit-test surface is exactly the highlight drawing, so the same children and the same
        /// hidden-base-line rule apply.
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
        }

        /// <summary>
        /// The first child that snaps wins, and its writes to x, y and snapCatg are what the caller
        /// sees; later children are not tried. A hidden base line cannot be snapped to.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {
            if (ShowBaseLine)
            {
                if (BaseLineSegment.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
            }

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                if (comp.Line.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
            }

            if (LeftSideSegmentFigure != null)
            {
                if(LeftSideSegmentFigure.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
            }

            if (RightSideSegmentFigure != null)
            {
                if(RightSideSegmentFigure.IsPointInSnapRectangle(rect, ref x, ref y, ref snapCatg)) return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the children in draw order and stops at the first hit. A hidden base line cannot
        /// be hit.
        /// </summary>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            if (ShowBaseLine)
            {
                if (BaseLineSegment.HitTest(hitInfo, vh)) return true;
            }

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                if (comp.Line.HitTest(hitInfo, vh)) return true;
            }

            if (LeftSideSegmentFigure != null)
            {
                if (LeftSideSegmentFigure.HitTest(hitInfo, vh)) return true;
            }

            if (RightSideSegmentFigure != null)
            {
                if (RightSideSegmentFigure.HitTest(hitInfo, vh)) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as any child passes its clip test. clipRectPoints is handed by ref
        /// to each test in turn.
        /// </summary>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            if (ShowBaseLine)
            {
                if (BaseLineSegment.ClipTest(clipRect, ref clipRectPoints)) return true;
            }

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                if (comp.Line.ClipTest(clipRect, ref clipRectPoints)) return true;
            }

            if (LeftSideSegmentFigure != null)
            {
                if (LeftSideSegmentFigure.ClipTest(clipRect, ref clipRectPoints)) return true;
            }

            if (RightSideSegmentFigure != null)
            {
                if (RightSideSegmentFigure.ClipTest(clipRect, ref clipRectPoints)) return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds from the base line and the current offsets, so the offset lines and caps are
        /// regenerated rather than copied.
        /// </summary>
        public override IFigure Copy()
        {
            var retObj = new RichSegmentFigure(BaseLineSegment, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
            retObj.Category = -85;
            retObj.SetStrokeStyle(this);
            return retObj;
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
            var retLine = BaseLineSegment.Mirror(axis, baseValue) as ILineSegment;
            // Offset values are reused unchanged: mirroring swaps which side each offset lies on
            // relative to the new direction. The stroke style is copied, as in ScaleAt and
            // RotateAt.
            var retObj = new RichSegmentFigure(retLine, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
            retObj.SetStrokeStyle(this);
            return retObj;
        }

        /// <summary>
        /// Offsets scale with the line so the spacing stays proportional; factor 2 turns offsets
        /// {3,-3} into {6,-6}.
        /// </summary>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            var retLine = BaseLineSegment.ScaleAt(factor, at) as ILineSegment;
            var tmpOffsets = new List<double>();

            foreach (double dist in OffsetValues)
            {
                var oldValue = dist;
                var newValue = oldValue*factor;
                tmpOffsets.Add(newValue);
            }

            var retObj = new RichSegmentFigure(retLine, tmpOffsets, CloseLeftSide, CloseRightSide, ShowBaseLine);
            retObj.SetStrokeStyle(this);
            return retObj;
        }

        /// <summary>
        /// Offsets stay unchanged because rotation preserves distances from the base line.
        /// </summary>
        public override IFigure RotateAt(double angle, PointD at)
        {
            var retLine = BaseLineSegment.RotateAt(angle, at) as ILineSegment;
            var retObj = new RichSegmentFigure(retLine, OffsetValues, CloseLeftSide, CloseRightSide, ShowBaseLine);
            retObj.SetStrokeStyle(this);
            return retObj;
        }

        /// <summary>
        /// Only the base line geometry is compared. Offsets, caps and flags are not, so two figures
        /// sharing a base line but with different offsets count as the same.
        /// </summary>
        public override bool IsSameGeometry(IFigure other)
        {
            var o = other as RichSegmentFigure;
            if (o == null) return false;

            if (!BaseLineSegment.IsSameGeometry(o.BaseLineSegment)) return false;

            return true;
        }

        /// <summary>
        /// Each child segment is its own figure object, so each must be moved too; otherwise the
        /// drawn parts would stay where they were.
        /// </summary>
        public override void Move(Vector2D delta)
        {
            base.Move(delta);

            BaseLineSegment.Move(delta);

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                comp.Line.Move(delta);
            }

            if (LeftSideSegmentFigure != null) LeftSideSegmentFigure.Move(delta);

            if (RightSideSegmentFigure != null) RightSideSegmentFigure.Move(delta);
        }

        /// <summary>
        /// figure must be a RichSegmentFigure with no more offset lines than this one, since its
        /// count drives the indexing into both lists. Caps are restored only where this figure has
        /// them.
        /// </summary>
        public override void Save(IFigure figure)
        {
            var originFigure = figure as RichSegmentFigure;
            Save(originFigure.BaseLineSegment, BaseLineSegment);
            var count = originFigure.OffsetLines.Count;
            for (int i = 0; i < count; i++)
            {
                SegmentFigure sf1 = OffsetLines[i].Line;
                SegmentFigure sf2 = originFigure.OffsetLines[i].Line;
                OffsetLines[i].Offset = originFigure.OffsetLines[i].Offset;
                Save(sf2, sf1);
            }

            if (LeftSideSegmentFigure != null)
            {
                Save(originFigure.LeftSideSegmentFigure, LeftSideSegmentFigure);
            }

            if (RightSideSegmentFigure != null)
            {
                Save(originFigure.RightSideSegmentFigure, RightSideSegmentFigure);
            }

            FitBox.Set(originFigure.FitBox);
            VisibleBox.Set(originFigure.VisibleBox);
        }

        /// <summary>
        /// With no offsets, the boxes copy the base line's boxes. Otherwise each child refreshes
        /// its own boxes before the union over GetLines is taken, and only then is VisibleBox
        /// enlarged by GeomDefine.BoundBoxScale.
        /// </summary>
        public override void SetBoundBoxes()
        {
            if (OffsetLines.Count == 0)
            {
                BaseLineSegment.SetBoundBoxes();
                FitBox = new Rectangle2D(BaseLineSegment.FitBox);
                VisibleBox = new Rectangle2D(BaseLineSegment.VisibleBox);
            }
            else
            {
                BaseLineSegment.SetBoundBoxes();

                foreach (OffsetLineComponent comp in OffsetLines)
                {
                    comp.Line.SetBoundBoxes();
                }

                if (LeftSideSegmentFigure != null) LeftSideSegmentFigure.SetBoundBoxes();
                if (RightSideSegmentFigure != null) RightSideSegmentFigure.SetBoundBoxes();

                var lines = GetLines();
                var fitRect = lines.GetFitBoundBox();
                FitBox = new Rectangle2D(fitRect);
                VisibleBox = fitRect.GetAdjustViewBoundBox();
                VisibleBox.Scale(GeomDefine.BoundBoxScale);
            }
        }

        /// <summary>
        /// Styles are pushed down to every child because Draw delegates to them and each child
        /// draws with its own style.
        /// </summary>
        public override void SetStrokeStyle(IFigure figure)
        {
            base.SetStrokeStyle(figure);

            BaseLineSegment.SetStrokeStyle(figure);

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                comp.Line.SetStrokeStyle(figure);
            }

            if (LeftSideSegmentFigure != null) LeftSideSegmentFigure.SetStrokeStyle(figure);
            if (RightSideSegmentFigure != null) RightSideSegmentFigure.SetStrokeStyle(figure);
        }

        public override void SetStrokeStyle(PenStyle style)
        {
            base.SetStrokeStyle(style);

            BaseLineSegment.SetStrokeStyle(style);

            foreach (OffsetLineComponent comp in OffsetLines)
            {
                comp.Line.SetStrokeStyle(style);
            }

            if (LeftSideSegmentFigure != null) LeftSideSegmentFigure.SetStrokeStyle(style);
            if (RightSideSegmentFigure != null) RightSideSegmentFigure.SetStrokeStyle(style);
        }
        #endregion

        #region ILineSegment
        /// <summary>
        /// The endpoint setters change only the base line. Offset lines and caps keep their old
        /// positions until UpdateStartPoint or UpdateEndPoint rebuilds them.
        /// </summary>
        public double X1
        {
            get { return BaseLineSegment.X1; }
            set
            {
                var tmp = value;

                BaseLineSegment.X1 = tmp;
            }
        }

        public double Y1
        {
            get { return BaseLineSegment.Y1; }
            set
            {
                var tmp = value;
                BaseLineSegment.Y1 = tmp ;
            }
        }

        public double X2
        {
            get { return BaseLineSegment.X2; }
            set
            {
                var tmp = value;
                BaseLineSegment.X2 = tmp ;
            }
        }

        public double Y2
        {
            get { return BaseLineSegment.Y2; }
            set
            {
                var tmp = value ;
                BaseLineSegment.Y2 = tmp ;
            }
        }

        /// <summary>
        /// Midpoint of the base line: X1 2 and X2 10 give 2 + 8*0.5 = 6.
        /// </summary>
        public double CenterX
        {
            get { return X1 + (X2 - X1)*0.5; }
        }

        public double CenterY
        {
            get { return Y1 + (Y2 - Y1)*0.5; }
        }

        /// <summary>
        /// Moves the start, then regenerates the offset lines and caps from the current offsets and
        /// close flags. Bounding boxes are not recomputed here.
        /// </summary>
        public void UpdateStartPoint(double x, double y)
        {
            X1 = x;
            Y1 = y;

            List<OffsetLineComponent> offLineComps = GetOffsetLineComponents(X1, Y1, X2, Y2, OffsetValues);

            OffsetLines = offLineComps;

            Pair<SegmentFigure, SegmentFigure> pair = GetSideLineSegment(offLineComps, CloseLeftSide,CloseRightSide);
            m_leftSideSegment = pair.FirstItem;
            m_rightSideSegment = pair.SecondItem;
        }

        public void UpdateEndPoint(double x, double y)
        {
            X2 = x;
            Y2 = y;

            List<OffsetLineComponent> offLineComps = GetOffsetLineComponents(X1, Y1, X2, Y2, OffsetValues);

            OffsetLines = offLineComps;

            Pair<SegmentFigure, SegmentFigure> pair = GetSideLineSegment(offLineComps, CloseLeftSide, CloseRightSide);
            m_leftSideSegment = pair.FirstItem;
            m_rightSideSegment = pair.SecondItem;
        }

        /// <summary>
        /// Length of the base line only; offset lines and caps do not count.
        /// </summary>
        [XmlIgnore]
        public double Length
        {
            get
            {
                return GeometryUtil.GetDistance(X1, Y1, X2, Y2);
            }
        }
        #endregion
        #region IRichLine
        [MessagePackMember(10)]
        public SegmentFigure BaseLineSegment
        {
            get { return m_baseLineSegment; }
            set { m_baseLineSegment = value; }
        }

        [MessagePackMember(11)]
        public SegmentFigure LeftSideSegmentFigure
        {
            get { return m_leftSideSegment; }
            set { m_leftSideSegment = value;}
        }

        [MessagePackMember(12)]
        public SegmentFigure RightSideSegmentFigure
        {
            get { return m_rightSideSegment; }
            set { m_rightSideSegment = value; }
        }

        [MessagePackMember(13)]
        public List<OffsetLineComponent> OffsetLines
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
        /// Read-only views of the same cap objects, typed as ILineSegment.
        /// </summary>
        public ILineSegment LeftSideSegment
        {
            get { return m_leftSideSegment; }
        }

        public ILineSegment RightSideSegment
        {
            get { return m_rightSideSegment; }
        }

        /// <summary>
        /// Builds a fresh list on each call, so editing the result does not change the figure.
        /// </summary>
        public List<double> OffsetValues
        {
            get
            {
                var retList = new List<double>();
 
                foreach (OffsetLineComponent comp in OffsetLines)
                {
                    retList.Add(comp.Offset);
                }
  
                return retList;
            }
        }
        #endregion
        public override int GeomType
        {
            get { return -85; }
        }

        public override int PureGeomType
        {
            get { return 1; }
        }

        #region 计算coponents
        /// <summary>
        /// Makes one component per offset, in input order, each from the same base endpoints. An
        /// empty offsets list gives an empty result.
        /// </summary>
        protected List<OffsetLineComponent> GetOffsetLineComponents(double x1, double y1, double x2, double y2,
            List<double> offsets)
        {
            var retList = new List<OffsetLineComponent>();

            foreach (double dist in offsets)
            {
                var tmpDist = dist;
                var comp = new OffsetLineComponent(new PointD(x1,y1), new PointD(x2,y2), tmpDist);
                retList.Add(comp);
            }

            return retList;
        }

        /// <summary>
        /// Needs at least two offset lines whose offsets differ; otherwise the pair is returned
        /// unset. The largest offset's line is treated as left and the smallest as right. The first
        /// cap joins their start points and the second their end points. For {2,-2}, idxMax is 0
        /// and idxMin is 1.
        /// </summary>
        protected Pair<SegmentFigure,SegmentFigure> GetSideLineSegment(List<OffsetLineComponent> offLineComponents, bool closeLeft, bool closeRight)
        {
            var retPair = new Pair<SegmentFigure, SegmentFigure>();

            if (offLineComponents.Count < 2) return retPair;

            var count = offLineComponents.Count;
            // 找出最大和最小的
            int idxMax = 0; 
            int idxMin = 0;
            // Strict comparisons keep the first index on ties, so with {2,2,-1} idxMax stays 0.
            for (var i = 1;i < count;i++)
            {
                OffsetLineComponent comp = offLineComponents[i];
                if (comp.Offset > offLineComponents[idxMax].Offset) idxMax = i;
                if (comp.Offset < offLineComponents[idxMin].Offset) idxMin = i;
            }

            // All offsets equal, such as {1,1}, leaves both indices at 0, so no cap can be formed.
            if (idxMax == idxMin) return retPair;

            SegmentFigure leftLine = offLineComponents[idxMax].Line;
            SegmentFigure rightLine = offLineComponents[idxMin].Line;
          
            double leftX1 = leftLine.X1;
            double leftY1 = leftLine.Y1;
            double leftX2 = leftLine.X2;
            double leftY2 = leftLine.Y2;

            double rightX1 = rightLine.X1;
            double rightY1 = rightLine.Y1;
            double rightX2 = rightLine.X2;
            double rightY2 = rightLine.Y2;
            if (closeLeft)
                retPair.FirstItem = new SegmentFigure(leftX1, leftY1, rightX1, rightY1);
            if (closeRight)
                retPair.SecondItem = new SegmentFigure(leftX2, leftY2, rightX2, rightY2);
            return retPair;
        }

        /// <summary>
        /// Includes the base line even when it is hidden, so the bounds always cover it.
        /// </summary>
        protected List<ILineSegment> GetLines()
        {
            var retList = new List<ILineSegment>();
            retList.Add(BaseLineSegment);
            foreach (OffsetLineComponent comp in OffsetLines)
            {
                retList.Add(comp.Line);
            }

            if (LeftSideSegmentFigure != null) retList.Add(LeftSideSegmentFigure);
            if (RightSideSegmentFigure != null) retList.Add(RightSideSegmentFigure);

            return retList;
        }
        #endregion
        /// <summary>
        /// RichSegmentType.One gives no offsets; any other value gives a symmetric pair. Offset 2
        /// gives {2,-2}, which GetSideLineSegment treats as the left and right lines.
        /// </summary>
        public static List<double> GetOffsets(RichSegmentType rst, double offset)
        {
            if (rst == RichSegmentType.One)
            {
                return new List<double>();
            }
            else
            {
                return new List<double>() { offset,-offset};
            }
        }

        /// <summary>
        /// Same parts as GetLines but typed as IFigure, and a hidden base line is left out.
        /// </summary>
        public List<IFigure> AllSegments
        {
            get
            {
                var retList = new List<IFigure>();
 
                if (ShowBaseLine) retList.Add(BaseLineSegment);

                foreach (OffsetLineComponent comp in OffsetLines)
                {
                    retList.Add(comp.Line);
                }

                if (LeftSideSegmentFigure != null) retList.Add(LeftSideSegmentFigure);
                if (RightSideSegmentFigure != null) retList.Add(RightSideSegmentFigure);

                return retList;
            }
        }
    }
}
