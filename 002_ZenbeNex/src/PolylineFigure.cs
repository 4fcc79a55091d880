/*
 * Represents an open or closed chain of vertices as a drawable figure. It keeps the vertex array
 * together with three kinds of bounding data: a tight FitBox, a scaled VisibleBox, and one scaled
 * sub box per segment. Drawing, snapping, nearest-point, hit and clip tests walk consecutive
 * vertex pairs, and add the last-to-first segment when IsClosed is set. Mirror, ScaleAt, RotateAt
 * and Copy build new figures through the main constructor, so their boxes are rebuilt. Move,
 * SetPointAt, SetPoints and Save change this figure in place, and only Move also shifts the sub
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.Figures;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// 다중 선
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PolylineFigure : BaseFigure, IPolyPoint
    {
        /// <summary>
        /// Vertices in drawing order. Segment i runs from vertex i to vertex i+1, and a closed
        /// figure adds a segment from the last vertex back to vertex 0.
        /// </summary>
        protected PointD[] m_points;
        /// <summary>
        /// Per-segment boxes from GetSubViewBoundBoxes. ClipTest and DefaultHitTest read each box's
        /// TagIndex as the segment's start vertex, and treat the last index as the closing segment
        /// back to vertex 0.
        /// </summary>
        private List<IRectangle2D> m_subFitBoxes;

        /// <summary>
        /// 다각형의 꼭지점 생성자.
        /// </summary>
        /// <param name="points">다각형의 꼭지점</param>
        /// <param name="isClosed">다각형 닫기 여부.
        /// TRUE가 닫힌 다각형. FALSE 열린 다각형.
        /// </param>
        public PolylineFigure(PointD[] points, bool isClosed)
        {
            // A null array is rejected before anything is allocated.
            if (points == null) throw new ArgumentException("points doesn't not null");
            // Closing needs at least three vertices, so two points with isClosed true throw. Open
            // figures accept any length, including zero or one point.
            if (!(points.Length >= 3 || isClosed == false))
                throw new ArgumentException("isClosed argument is not applied because points length " +
                    "doesn't satisfy setting to isClosed option.\n " +
                    "Required points length is more than 3!");

            // A new array of the same length is allocated and handed to CopyPointArray to be
            // filled.
            m_points = new PointD[points.Length];
            GeometryUtil.CopyPointArray(ref points, ref m_points);
            // Sub boxes are built from the caller's array and the closing flag, then each is
            // enlarged by the same BoundBoxScale used for VisibleBox.
            m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(points, isClosed);
            foreach(IRectangle2D r in m_subFitBoxes)
            {
                r.Scale(GeomDefine.BoundBoxScale);
            }

            Category = -92;
            // FitBox is the tight extent of the vertices. VisibleBox is an adjusted, scaled copy
            // that HitTest uses as a quick reject.
            MinMaxBox minMaxBox = GeometryUtil.GetFitBoundBox(points);
            FitBox = new Rectangle2D(minMaxBox);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(minMaxBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
            IsClosed = isClosed;
        }

        public PolylineFigure(PointD[] points)
            : this(points, false)
        { }

        public PolylineFigure(IPolyPoint polyPoint)
            : this(polyPoint.Points, false)
        { }

        public PolylineFigure(IPolyPoint polyPoint, bool isClosed)
            : this(polyPoint.Points, isClosed)
        { }

        /// <summary>
        /// Leaves m_points, the sub boxes and both bound boxes unset. Points must be assigned and
        /// SetBoundBoxes called before any member that reads them.
        /// </summary>
        public PolylineFigure()
        {
            Category = -92;
        }

        #region IFigure Members
        /// <summary>
        /// Serialized under MessagePack key 10 and as an opt-in JSON property. The setter swaps the
        /// array reference without rebuilding any bounding box.
        /// </summary>
        [MsgPack.Serialization.MessagePackMember(10), JsonProperty]
        public PointD[] Points
        {
            get { return m_points; }
            set { m_points = value; }
        }

        [JsonProperty, MsgPack.Serialization.MessagePackMember(11)]
        public bool IsClosed { get; set; }

        /// <summary>
        /// Replaces the array reference only. FitBox, VisibleBox and the sub boxes keep describing
        /// the old vertices until SetBoundBoxes runs.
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
        /// Writes the coordinates into the existing slot, so the vertex count and IsClosed stay as
        /// they were, and the boxes are not refreshed.
        /// </summary>
        public void SetPointAt(PointD point, int index)
        {
            m_points[index].X = point.X;
            m_points[index].Y = point.Y;
        }

        public int NumOfPoints
        {
            get { return m_points.Length; }
        }
        #endregion

        #region override IFigure
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // Configures viewInfo.Stroke for this figure, then reuses the highlight path with that
            // stroke and no brush.
            SetPenProperties(viewInfo, vh);
            HighlightDraw(viewInfo.RenderGraphics, vh, viewInfo.Stroke, null);
        }

        public override void HighlightDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            PolygonDrawer pd = DrawingConverter.GetPolygonDrawer(this, vh);
            if (pd.Points == null) return;

            // The pen's join style and miter limit are saved here and restored at the end, so a
            // shared pen leaves this call unchanged for other figures.
            LineJoin lj;
            lj = pen.LineJoin;
            float miterLimit = pen.MiterLimit;
            pen.LineJoin = LineJoin.MiterClipped;
            pen.MiterLimit = 0.0f;

            // Open figures draw only the listed segments, while DrawPolygon adds the closing edge
            // itself.
            if (IsClosed == false) gfx.DrawLines(pen, pd.Points);
            else gfx.DrawPolygon(pen, pd.Points);

            pen.LineJoin = lj;
            pen.MiterLimit = miterLimit;
        }

        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs)
        {
            // Draws the outline only, with no fill and no brush, and reports true whatever was
            // drawn.
            ClipLineBasePrintDraw(vi, vh, vc, cacheLs, false, null, true);
            return true;
        }

        /// <summary>
        /// Draw hit test for highlighted IFigure<see langword="."/>
        /// </summary>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            HighlightDraw(gfx, vh, pen, brush);
        }

        /// <summary>
        /// Scans vertex by vertex: first the vertex itself as an end snap, then the midpoint to the
        /// next vertex as a center snap, returning on the first one inside rect. The ref outputs
        /// are overwritten during the scan, so on a false return they hold the last values tested,
        /// not the caller's input.
        /// </summary>
        public override bool IsPointInSnapRectangle(IRectangle2D rect, ref double x, ref double y, ref SnapPointCategory snapCatg)
        {   
            int length = m_points.Length;
            int lastIdx = length - 1;

            double LineCenterPointX = 0.0;
            double LineCenterPointY = 0.0;

            double nextPointX = 0.0;
            double nextPointY = 0.0;

            for (int a = 0; a < length; a++)
            {
                //make end point snap option
                snapCatg = SnapPointCategory.end;
                x = m_points[a].X;
                y = m_points[a].Y;
                if(rect.Contains(x, y)) return true;

                //make center point snap option
                snapCatg = SnapPointCategory.center;
                int nextIdx = a + 1;
                // The last vertex has no following vertex. For three points the checks run: end 0,
                // mid 0-1, end 1, mid 1-2, end 2.
                if (nextIdx <= lastIdx)
                {
                    nextPointX = m_points[nextIdx].X;
                    nextPointY = m_points[nextIdx].Y;
                    GeometryUtil.GetCenterPoint(x, y, nextPointX, nextPointY,
                        ref LineCenterPointX, ref LineCenterPointY);
                    if(rect.Contains(LineCenterPointX, LineCenterPointY))
                    {
                        x = LineCenterPointX; y = LineCenterPointY;
                        return true;
                    }
                }
            }
            
            // The closing segment's midpoint is tried only after every vertex and inner midpoint
            // has missed.
            if (IsClosed)
            {
                snapCatg = SnapPointCategory.center;
                x = m_points[0].X;
                y = m_points[0].Y;
                nextPointX = m_points[lastIdx].X;
                nextPointY = m_points[lastIdx].Y;
                GeometryUtil.GetCenterPoint(x, y, nextPointX, nextPointY,
                        ref LineCenterPointX, ref LineCenterPointY);
                if (rect.Contains(LineCenterPointX, LineCenterPointY))
                {
                    x = LineCenterPointX; y = LineCenterPointY;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// IFigure 상에서 가장 x, y 좌표와 가까이에 있는 점을 반환합니다.
        /// </summary>
        /// <param name="x">X-Coordinate</param>
        /// <param name="y">Y-Coordinate</param>
        /// <returns>IFigure 상에서 가장 x, y 좌표와 가까이에 있는 점</returns>
        public override PointD NearPoint(double x, double y)
        {
            // Collects the closest point on every segment, using a 1e-08 tolerance, and then keeps
            // the one nearest the query. For the open chain (0,0),(10,0),(10,10) and query (5,3),
            // the candidates are (5,0) at distance 3 and (10,3) at distance 5, so (5,0) is
            // returned.
            int length = m_points.Length;
            int lastIdx = length - 1;

            double stX = 0.0;
            double stY = 0.0;
            double endX = 0.0;
            double endY = 0.0;

            List<PointD> nearPoints = new List<PointD>();
            for (int a = 0; a < length; a++)
            {
                stX = m_points[a].X; stY = m_points[a].Y;
                int nextIdx = a + 1;
                if (nextIdx <= lastIdx)
                {
                    endX = m_points[nextIdx].X; endY = m_points[nextIdx].Y;
                    PointD nearPoint = GeometryUtil.ClosestPointOnLineSegment(x, y, stX, stY, endX, endY, 1e-08);
                    nearPoints.Add(nearPoint);
                }
            }

            if (IsClosed)
            {
                stX = m_points[0].X; stY = m_points[0].Y;
                endX = m_points[lastIdx].X; endY = m_points[lastIdx].Y;
                PointD nearPoint = GeometryUtil.ClosestPointOnLineSegment(x, y, stX, stY, endX, endY, 1e-08);
                nearPoints.Add(nearPoint);
            }

            // With fewer than two vertices there are no candidates, and this (MaxValue, MaxValue)
            // point is returned unchanged.
            PointD closestPoint = new PointD(Double.MaxValue, Double.MaxValue);
            PointD measuredPoint = new PointD(x, y);
            double minRange = Double.MaxValue;
            foreach(PointD point in nearPoints)
            {
                double range = GeometryUtil.GetDistance(point, measuredPoint);
                // The comparison is strict, so on equal distances the earlier segment's point
                // wins.
                if(range < minRange)
                {
                    minRange = range;
                    closestPoint = point;
                }
            }
            return closestPoint;
        }

        /// <summary>
        /// IHitTestInfo가 IFigure와 충돌하는지를 반환합니다.
        /// 충돌했으면 TRUE를, 충돌하지 않았으면 FALSE를 반환합니다.
        /// 본 메서드는 BoundBox 충돌을 먼저하여 연산횟수를 절약하고
        /// 따라서 BoundBox 충돌 테스트가 일치하지 않는 것들을
        /// 빠르게 필터링하는 효과가 있습니다.
        /// 
        /// 본 메서드는 wpf에서 제공하는 HitTestResult를 반환하는
        /// IntersectionDetail을 반환하는 메서드를 사용할 수 있습니다.
        /// 그러나 본 과정에서 BoundBox 필터링이 불가능하고
        /// 일단 충돌된 Curve 전부를 반환하므로 필터링에 효과적이지 않습니다.
        /// </summary>
        /// <param name="hitInfo">TestHitInfo 객체이지만
        /// Area Test를 지원하기 위해 제공한 인터페이스 객체입니다.</param>
        /// <returns>TRUE 충돌. FALSE 미충돌..</returns>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // Queries outside the scaled VisibleBox are rejected before any segment math. Inside
            // it, every segment is tested and the sub boxes are not consulted.
            if (!VisibleBox.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY))
                return false;
            
            return NoCheckSubBoxesHitTest(hitInfo);
        }

        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // A clip rectangle that misses the tight FitBox cannot touch any segment, so the
            // method returns at once.
            if (FitBox.Intersect(clipRect) == false) return false;

            // Only segments whose scaled sub box meets clipRect are tested against the clip edges.
            List<IRectangle2D> collisionRects = m_subFitBoxes.FindAll(collRect =>
                collRect.Intersect(clipRect));

            int idx = 0;
            double mx, my, sx, sy, cx, cy, cxx, cyy;
            int numOfClipPoints = clipRectPoints.Length;
            int numOfThisPoints = m_points.Length;

            foreach (Rectangle2D collRect in collisionRects)
            {
                idx = collRect.TagIndex;
                // A TagIndex equal to the last vertex selects the closing segment from that vertex
                // back to vertex 0.
                if (idx == (numOfThisPoints - 1))
                {
                    mx = m_points[idx].X;
                    my = m_points[idx].Y;
                    cx = m_points[0].X;
                    cy = m_points[0].Y;
                }
                else
                {
                    mx = m_points[idx].X;
                    my = m_points[idx].Y;
                    cx = m_points[idx + 1].X;
                    cy = m_points[idx + 1].Y;
                }

                // Tests the segment against clip edges 0-1, 1-2 and 2-3, then against edge 3-0
                // below. clipRectPoints is therefore indexed as four corners and needs at least
                // four entries.
                for (int a = 0; a < numOfClipPoints - 1; a++)
                {
                    cxx = clipRectPoints[a].X;
                    cyy = clipRectPoints[a].Y;
                    sx = clipRectPoints[a + 1].X;
                    sy = clipRectPoints[a + 1].Y;
                    PointD pp = IntersectionAlgorithm.SegmentSegment(mx, my, cx, cy, cxx, cyy, sx, sy);
                    if (pp.IsExist) return true;
                }
                cxx = clipRectPoints[3].X;
                cyy = clipRectPoints[3].Y;
                sx = clipRectPoints[0].X;
                sy = clipRectPoints[0].Y;
                PointD rp = IntersectionAlgorithm.SegmentSegment(mx, my, cx, cy, cxx, cyy, sx, sy);
                if (rp.IsExist) return true;
            }

            return false;
        }

        /// <summary>
        /// IFigure 객체에서 복사한 데이터를
        /// 현재의 MultiLineIFigure 객체에 복사합니다.
        /// </summary>
        /// <param name="figure">MultiLineIFigure</param>
        public override void Save(IFigure figure)
        {
            // Copies coordinates from the argument into this figure's own array. Arguments of
            // another type or with a different vertex count are ignored without any error, and the
            // bounding boxes are not rebuilt.
            PolylineFigure to = figure as PolylineFigure;
            if (to == null) return;

            if (NumOfPoints == to.NumOfPoints)
            {
                for (int a = 0; a < NumOfPoints; a++)
                {
                    PointD p = to.GetPointAt(a);
                    m_points[a].X = p.X;
                    m_points[a].Y = p.Y;
                }
            }
        }

        /// <summary>
        /// 자신을 복사한 IFigure 객체를 생성하여 반환합니다.
        /// </summary>
        /// <returns>자신을 복사한 IFigure 객체</returns>
        public override IFigure Copy()
        {
            int length = m_points.Length;
            // Builds a fresh array so the copy and the original never share vertex storage. The
            // constructor then rebuilds the copy's boxes, and Tag and stroke style are carried
            // over.
            PointD[] copyPoints = new PointD[length];
            for (int a = 0; a < length; a++)
            {
                copyPoints[a].X = m_points[a].X;
                copyPoints[a].Y = m_points[a].Y;
            }
            BaseFigure copyFigure =  new PolylineFigure(copyPoints, IsClosed);
            copyFigure.Category = -92;
            copyFigure.Tag = this.Tag;
            copyFigure.SetStrokeStyle(this);

            return copyFigure;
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
        /// 대칭 복사를 수행합니다.
        /// </summary>
        /// <param name="axis">대칭 복사 수행 축 인덱스. X: 0, Y: 1</param>
        /// <param name="baseValue">대칭 축 기준이 되는 절대 좌표 값</param>
        /// <returns>대칭 복사된 객체</returns>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] mirrorPoints = GetMirrorPoint(axis, baseValue);
            // A null result from GetMirrorPoint is passed straight back to the caller instead of a
            // figure.
            if (mirrorPoints == null) return null;

            PolylineFigure result =
                new PolylineFigure(mirrorPoints, IsClosed) { Category = this.Category };
            result.SetStrokeStyle(this);

            return result;
        }

        public override IFigure ScaleAt(double factor, PointD at)
        {
            // The scaled vertices go through the main constructor, so the new figure's boxes match
            // its new size, and Category and stroke are copied from this figure.
            PointD[] points = GeometryUtil.GetScaleAtPoints(m_points, factor, at);
            PolylineFigure result = new PolylineFigure(points, IsClosed);
            result.Category = this.Category;
            result.SetStrokeStyle(this);
            return result;
        }

        public override IFigure RotateAt(double angle, PointD at)
        {
            // Rotation is computed per vertex about at, and the closing flag, Category and stroke
            // are carried over to the new figure.
            PointD[] points = GetRotateAtPoints(angle, at);
            PolylineFigure result = new PolylineFigure(points, IsClosed);
            result.Category = this.Category;
            result.SetStrokeStyle(this);
            return result;
        }

        public override bool IsSameGeometry(IFigure other)
        {
            PolylineFigure polyOther = other as PolylineFigure;
            if (polyOther == null) return false;

            // Figures with different vertex counts are never the same geometry, so no comparison
            // is set up.
            if (!(NumOfPoints == polyOther.NumOfPoints)) return false;

            int lengthOfPoints = NumOfPoints;
            // The shared comparer is sized for 2n values: X of vertex a at slot a, Y at slot a+n.
            // With 3 points, X fills slots 0 to 2 and Y fills slots 3 to 5, and Equals then judges
            // all of them together.
            GeomParamComparer.NumOfParameter = lengthOfPoints + lengthOfPoints;
            for (int a = 0; a < (lengthOfPoints); a++)
            {
                double othX = GetPointX(a);
                double tarX = polyOther.GetPointX(a);
                double othY = GetPointY(a);
                double tarY = polyOther.GetPointY(a);
                GeomParamComparer.AddCompareParameter(a, othX, tarX);
                GeomParamComparer.AddCompareParameter(a + lengthOfPoints, othY, tarY);
            }
            return GeomParamComparer.Equals();
        }

        public override void Move(Vector2D delta)
        {
            // The base class moves its own state first. The sub boxes and vertices are then
            // shifted by the same delta instead of being recomputed.
            base.Move(delta);

            foreach (IRectangle2D r in m_subFitBoxes)
            {
                r.Move(delta);
            }
            int length = m_points.Length;
            for (int a = 0; a < length; a++)
            {
                m_points[a].X += delta.X;
                m_points[a].Y += delta.Y;
            }
        }

        /// <summary>
        /// Recomputes every box from the current vertices and IsClosed, with the same steps the
        /// constructor uses. Call it after SetPoints, the Points setter, SetPointAt or Save.
        /// </summary>
        public override void SetBoundBoxes()
        {
            //set bound box
            MinMaxBox minMaxBox = GeometryUtil.GetFitBoundBox(m_points);
            FitBox = new Rectangle2D(minMaxBox);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(minMaxBox);
            VisibleBox.Scale(GeomDefine.BoundBoxScale);
            //set subFit boxes
            m_subFitBoxes = GeometryUtil.GetSubViewBoundBoxes(m_points, IsClosed);
            foreach (IRectangle2D r in m_subFitBoxes)
            {
                r.Scale(GeomDefine.BoundBoxScale);
            }
        }

        public override int GeomType
        {
            // Returns the same value the constructors assign to Category.
            get { return -92; }
        }

        public override int PureGeomType
        {
            get { return 32; }
        }
        #endregion

        #region Other public function
        public IList<IRectangle2D> SubFitBoxes
        {
            // Returns the live internal list, so changes made through it affect ClipTest and hit
            // testing.
            get { return m_subFitBoxes; }
        }
        #endregion

        #region Protected Functions

        /// <summary>
        /// 대칭된 점들을 구하여 반환. 대칭 축 X, Y 인덱스로 조작.
        /// X: 0, Y: 1
        /// 대칭 축에서 기준 되는 절대 좌표를 입력.
        /// Axis X라면 baseValue는 Y축에서 사용되는 절대좌표, 반대도 동일함.
        /// </summary>
        /// <param name="axis">대칭 축</param>
        /// <param name="baseValue">기준되는 절대 좌표</param>
        /// <returns></returns>
        protected PointD[] GetMirrorPoint(Axis axis, double baseValue)
        {
            // Axis.X flips about the line y = baseValue, and Axis.Y flips about x = baseValue.
            PointD[] mirrorPoints =
                    axis == Axis.X ? GeometryUtil.GetFlipPointsByAxisX(m_points, baseValue) :
                                     GeometryUtil.GetFlipPointsByAxisY(m_points, baseValue);

            if (mirrorPoints == null) return null;

            // The result is sized by this figure's vertex count and filled from the flipped points
            // one coordinate at a time.
            int length = NumOfPoints;
            PointD[] points = new PointD[length];
            for (int a = 0; a < length; a++)
            {
                points[a].X = mirrorPoints[a].X;
                points[a].Y = mirrorPoints[a].Y;
            }
            return points;
        }

        protected PointD[] GetRotateAtPoints(double angle, PointD at)
        {
            int length = NumOfPoints;
            PointD[] points = new PointD[length];
            // angle is taken in degrees and converted once. Each vertex is then rotated about at
            // by that radian amount.
            double radian = MathUtil.DegreeToRadian(angle);
            for (int a = 0; a < length; a++)
            {
                PointD p = GeometryUtil.GetRotatePointByRadian(at, m_points[a], radian);
                points[a].X = p.X;
                points[a].Y = p.Y;
            }
            return points;
        }

        protected void ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs,
            bool fillDraw, Brush fillBrush, bool drawOutline)
        {
            // Like HighlightDraw, this forces a clipped miter join with limit 0 on the stroke and
            // restores the saved values at the end.
            SetPenProperties(vi, vh);
            LineJoin lj = vi.Stroke.LineJoin;
            float miterLimit = vi.Stroke.MiterLimit;
            vi.Stroke.LineJoin = LineJoin.MiterClipped;
            vi.Stroke.MiterLimit = 0.0f;

            //clip every segment to the view
            int lastIdx = Points.Length - 1;
            List<LineSegment> clippedLines = new List<LineSegment>();
            PointD st, end;
            for (int a = 0; a < lastIdx; a++)
            {
                st = Points[a];
                end = Points[a + 1];
                DrawingConverter.ToScreenLine(st.X, st.Y, end.X, end.Y, cacheLs, vh);
                // cacheLs is reused for every segment and may be changed by ClipLine, so each
                // visible result is copied into a new LineSegment before the next one overwrites
                // it.
                if (vc.ClipLine(ref cacheLs))
                {
                    clippedLines.Add(new LineSegment(cacheLs));
                }
            }
            if (IsClosed)
            {
                st = Points[lastIdx];
                end = Points[0];
                DrawingConverter.ToScreenLine(st.X, st.Y, end.X, end.Y, cacheLs, vh);
                if (vc.ClipLine(ref cacheLs))
                {
                    clippedLines.Add(new LineSegment(cacheLs));
                }
            }

            //group connected segments into chains
            List<List<LineSegment>> chains = new List<List<LineSegment>>();
            if (clippedLines.Count > 0)
            {
                chains.Add(new List<LineSegment>());
                chains[0].Add(clippedLines[0]);
            }
            for (int a = 1; a < clippedLines.Count; a++)
            {
                LineSegment prev = clippedLines[a - 1];
                LineSegment cur = clippedLines[a];
                bool isConnected = GeometryUtil.AreEqual(prev.X2, cur.X1, 0.0001) &&
                                   GeometryUtil.AreEqual(prev.Y2, cur.Y1, 0.0001);
                if (!isConnected)
                {
                    chains.Add(new List<LineSegment>());
                }
                chains[chains.Count - 1].Add(cur);
            }

            List<PointF[]> outlines = new List<PointF[]>();
            foreach (List<LineSegment> chain in chains)
            {
                // A chain of k segments becomes k+1 points: the first segment's start, then each
                // segment's end.
                List<PointF> chainPoints = new List<PointF>();
                chainPoints.Add(new PointF((float)chain[0].X1, (float)chain[0].Y1));
                foreach (LineSegment ls in chain)
                {
                    chainPoints.Add(new PointF((float)ls.X2, (float)ls.Y2));
                }
                outlines.Add(chainPoints.ToArray());
            }

            if (fillDraw)
            {
                // The fill clips the whole screen polygon instead of using the chains, and skips
                // results with fewer than three points. It is painted before the outlines so they
                // stay on top.
                PointD[] screenPolygon = DrawingConverter.ToScreenPolygon(this, vh);
                PointF[] clippedPolygon = vc.ClipPolygon(screenPolygon);
                if (clippedPolygon.Length > 2) vi.RenderGraphics.FillPolygon(fillBrush, clippedPolygon);
            }

            if (drawOutline)
            {
                foreach (PointF[] outline in outlines)
                {
                    vi.RenderGraphics.DrawLines(vi.Stroke, outline);
                }
            }

            vi.Stroke.LineJoin = lj;
            vi.Stroke.MiterLimit = miterLimit;
        }

        #endregion

        #region hit test
        private bool NoCheckSubBoxesHitTest(IHitTestInfo hitInfo)
        {
            double mx = hitInfo.WorldPointX;
            double my = hitInfo.WorldPointY;
            // Half the collision rectangle's width serves as the distance tolerance around each
            // segment.
            double lineWidth = hitInfo.CollisionRectangle.HalfWidth;
            double sx = 0.0, sy = 0.0, cx = 0.0, cy = 0.0;
            // idx is the last vertex. The loop covers segments 0 to idx-1, and the closing segment
            // idx to 0 is added below only for closed figures.
            int idx = m_points.Length - 1;
            for (int a = 0; a < idx; a++)
            {
                sx = m_points[a].X;
                sy = m_points[a].Y;
                cx = m_points[a + 1].X;
                cy = m_points[a + 1].Y;

                if (GeometryUtil.IsPointOnSegment(
                    mx, my, sx, sy, cx, cy, lineWidth, false))
                {
                    return true;
                }
            }

            if (IsClosed)
            {
                sx = m_points[idx].X;
                sy = m_points[idx].Y;
                cx = m_points[0].X;
                cy = m_points[0].Y;

                if (GeometryUtil.IsPointOnSegment(
                    mx, my, sx, sy, cx, cy, lineWidth, false))
                {
                    return true;
                }
            }

            return false;
        }

        private bool DefaultHitTest(IHitTestInfo hitInfo)
        {
            List<IRectangle2D> collisionRects;

            // With more than one sub box, only those containing the query point are kept. A single
            // box, or an empty list, is used as it is.
            if (m_subFitBoxes.Count > 1)
            {
                collisionRects = m_subFitBoxes.FindAll(collRect =>
                collRect.Contains(hitInfo.WorldPointX, hitInfo.WorldPointY));
            }
            else
            {
                collisionRects = m_subFitBoxes;
            }

            int idx = -1;
            double mx = hitInfo.WorldPointX;
            double my = hitInfo.WorldPointY;
            double lineWidth = hitInfo.CollisionRectangle.HalfWidth;
            double sx = 0.0, sy = 0.0, cx = 0.0, cy = 0.0;

            int numOfPoints = m_points.Length;
            foreach (Rectangle2D collRect in collisionRects)
            {
                idx = collRect.TagIndex;
                if (idx == (numOfPoints - 1))
                {
                    sx = m_points[idx].X;
                    sy = m_points[idx].Y;
                    cx = m_points[0].X;
                    cy = m_points[0].Y;
                }
                else
                {
                    sx = m_points[idx].X;
                    sy = m_points[idx].Y;
                    cx = m_points[idx + 1].X;
                    cy = m_points[idx + 1].Y;
                }
                // A segment counts as hit when either endpoint lies inside the collision rectangle
                // or the query point lies within the half-width of the segment.
                if (hitInfo.CollisionRectangle.Contains(sx, sy))
                {
                    return true;
                }
                if (hitInfo.CollisionRectangle.Contains(cx, cy))
                {
                    return true;
                }
                if (GeometryUtil.IsPointOnSegment(
                    mx, my, sx, sy, cx, cy, lineWidth, false))
                {
                    return true;
                }
            }
            return false;
        }

        private bool LinearSearchHitTest(IHitTestInfo hitInfo)
        {
            int length = m_points.Length;
            double sx = m_points[0].X, sy = m_points[0].Y;
            double cx, cy;
            for (int a = 1; a < length; a++)
            {
                cx = m_points[a].X;
                cy = m_points[a].Y;

                // Interpolates the segment's y at the query x by the ratio |tx - sx| / |cx - sx|,
                // then tests that point against the collision rectangle. For the segment
                // (0,0)-(10,10) with tx = 4, the ratio is 0.4 and ty = 4.
                double tx = hitInfo.WorldPointX;
                double subLength = Math.Abs(tx - sx);
                double divide = subLength / Math.Abs(cx - sx);
                double ty = ((1.0 - divide) * sy) + (divide * cy);
                if (hitInfo.CollisionRectangle.Contains(tx, ty)) return true;
                sx = cx; sy = cy;
            }
            return false;
        }

        private bool RecursiveSearchHitTest(IHitTestInfo hitInfo)
        {
            bool isFind = false;
            // Searches the whole vertex range, and the ref flag records whether any sub-search
            // found a hit.
            PartitionSearch(0, m_points.Length - 1, ref isFind, hitInfo);
            return isFind;
        }

        private void PartitionSearch(int strIdx, int endIdx, ref bool isFind,
            IHitTestInfo hitInfo)
        {
            // Splits the range at its middle, and both halves include halfIdx. For 0..4, the
            // halves are 0..2 and 2..4.
            int halfIdx = (strIdx + endIdx) / 2;
            PartitionSearchNext(strIdx, halfIdx, ref isFind, hitInfo);
            PartitionSearchNext(halfIdx, endIdx, ref isFind, hitInfo);
        }

        private void PartitionSearchNext(int strIdx, int endIdx, ref bool isFind,
            IHitTestInfo hitInfo)
        {
            // Once a hit is recorded, every remaining call returns immediately. Empty, reversed or
            // out-of-range spans also stop here, which ends the recursion.
            if (isFind) return;
            if (strIdx < 0 || endIdx < 0 || strIdx > endIdx ||
                endIdx >= m_points.Length) return;

            double sx = m_points[strIdx].X, sy = m_points[strIdx].Y;
            double cx = 0.0, cy = 0.0;

            // The walk starts with the segment from strIdx to itself, then follows each vertex
            // pair up to endIdx. Each step tests the segment's y at the query x against the
            // collision rectangle.
            int idx = strIdx;
            while (idx <= endIdx)
            {
                cx = m_points[idx].X;
                cy = m_points[idx].Y;
                double tx = hitInfo.WorldPointX;
                double ty = GeometryUtil.GetYPointOnSegment(tx, sx, sy, cx, cy);
                if (hitInfo.CollisionRectangle.Contains(tx, ty))
                {
                    isFind = true;
                    return;
                }
                sx = cx; sy = cy;
                idx++;
            }

            // After a full walk misses, both sides of the midpoint are searched again, excluding
            // mid itself. For 0..2, mid is 1, so the spans 0..0 and 2..2 follow.
            int mid = (strIdx + endIdx) / 2;
            PartitionSearchNext(strIdx, mid - 1, ref isFind, hitInfo);
            PartitionSearchNext(mid + 1, endIdx, ref isFind, hitInfo);
        }
        #endregion
    }
}
