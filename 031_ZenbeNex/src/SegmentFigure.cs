// using Lemonade.Block; (no file declares this namespace)
using ZenbeNex.Draw;
using ZenbeNex.Kernel;
using ZenbeNex.SerializationIF.Figure;
using ZenbeNex.Util;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.CollectionHelper.UtilityTool; (no file declares this namespace)
// using Lemonade.Common.Interface.Data; (no file declares this namespace)
// using Lemonade.Common.Interface.Util; (no file declares this namespace)
// using Lemonade.Cui.Convertor; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Model; (no file declares this namespace)
// using Lemonade.Support; (no file declares this namespace)
// using Lemonade.Support.Constant; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Disposing; (no file declares this namespace)
// using Lemonade.Utility.Extension; (no file declares this namespace)
// using Lemonade.Utility.Math; (no file declares this namespace)
using Newtonsoft.Json;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ZenbeNex.View;
// using Lemonade.Utility.File.Json; (no file declares this namespace)
using MsgPack.Serialization;
using System;

namespace ZenbeNex
{
    /// <summary>
    /// 선분 (코어)
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SegmentFigure : BaseFigure, ILineSegment
    {
        #region 생성자 (Constructor)

        /// <summary>
        /// 선분
        /// </summary>
        /// <param name="x1">시작 x좌표</param>
        /// <param name="y1">시작 y좌표</param>
        /// <param name="x2">끝 x좌표</param>
        /// <param name="y2">끝 y좌표</param>
        public SegmentFigure(double x1, double y1, double x2, double y2)
        {
            // Every segment carries category -99, the same value GeomType returns; the
            // parameterless constructor and Copy set it too.
            Category = -99;
            X1       = x1;
            Y1       = y1;
            X2       = x2;
            Y2       = y2;

            // The fit box is the tight min/max box of the two endpoints. The visible box is
            // derived from it, then scaled by BoundBoxScale so that thin or axis-aligned segments
            // still have an area to hit and draw.
            MinMaxBox newFitMinMaxBox = GeometryUtil.GetFitBoundBox(x1, y1, x2, y2);

            FitBox     = new Rectangle2D(newFitMinMaxBox);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(newFitMinMaxBox);

            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        /// <summary>
        /// 선분
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public SegmentFigure(PointD p1, PointD p2) : 
            this(p1.X, p1.Y, p2.X, p2.Y) 
        { }

        /// <summary>
        /// 선분
        /// </summary>
        /// <param name="ls"></param>
        public SegmentFigure(ILineSegment ls) : 
            this(ls.X1, ls.Y1, ls.X2, ls.Y2) 
        { }

        /// <summary>
        /// 선분
        /// </summary>
        public SegmentFigure()
        {
            // The parameterless constructor leaves the coordinates at zero and builds no bound
            // boxes. Deserialization uses this path, so SetBoundBoxes must run before FitBox or
            // VisibleBox is read.
            Category = -99;
        }
        #endregion 생성자 (Constructor)
        #region 그림 (Figure)

        #region 그림 그리기 (Draw Figure)

        /// <summary>
        /// 선분을 그림으로 그립니다.
        /// </summary>
        /// <param name="viewInfo">뷰 정보</param>
        /// <param name="vh">뷰 핸들러(뷰 타일 아님!!)</param>
        public override void Draw(ViewInfo viewInfo, IViewHandler vh)
        {
            // The drawer supplies the screen-space endpoints for this view handler. Pen properties
            // are set afterwards, just before the line is drawn.
            SegmentDrawer segmentDrawer = DrawingConverter.GetSegmentDrawer(this, vh);

            SetPenProperties(viewInfo, vh);

            viewInfo.RenderGraphics.DrawLine(
                viewInfo.Stroke,
                segmentDrawer.X1, segmentDrawer.Y1,
                segmentDrawer.X2, segmentDrawer.Y2);
        }

        /// <summary>
        /// 강조 그리기
        /// </summary>
        /// <param name="gfx">GDI*+ 그래픽</param>
        /// <param name="vh">뷰 핸들러</param>
        /// <param name="pen">펜</param>
        /// <param name="brush">채우기</param>
        public override void HighlightDraw(
            Graphics gfx,
            IViewHandler vh,
            Pen pen,
            Brush brush)
        {
            SegmentDrawer segmentDrawer = DrawingConverter.GetSegmentDrawer(this, vh);

            gfx.DrawLine(pen, segmentDrawer.X1, segmentDrawer.Y1, segmentDrawer.X2, segmentDrawer.Y2);
        }

        /// <summary>
        /// 클리핑 라인 베이스 출력 그리기
        /// </summary>
        /// <param name="vi">뷰 정보</param>
        /// <param name="vh">뷰 핸들러</param>
        /// <param name="cacheLs">캐쉬된 라인 세그먼트</param>
        /// <param name="vc">클립퍼</param>
        /// <returns>숨겨지지 않으면 참, 아니면 거짓</returns>
        /// <remarks>속도 향상 버젼</remarks>
        public override bool ClipLineBasePrintDraw(ViewInfo vi, IViewHandler vh, ViewClipper vc, ILineSegment cacheLs)
        {
            SetPenProperties(vi, vh);

            // The world endpoints are written into the cached segment, so no new segment is
            // allocated for each figure while printing. The clipper may then shorten it in place
            // through ref.
            DrawingConverter.ToScreenLine(X1, Y1, X2, Y2, cacheLs, vh);

            // A segment that falls wholly outside the clip area is skipped, yet the method still
            // returns true.
            if (vc.ClipLine(ref cacheLs))
                vi.RenderGraphics.DrawLine(
                    vi.Stroke,
                    (float)cacheLs.X1, (float)cacheLs.Y1,
                    (float)cacheLs.X2, (float)cacheLs.Y2);

            return true;
        }
        /// <summary>
        /// 히트 테스트 그리기 
        /// </summary>
        /// <param name="gfx">GDI*+ 그래픽</param>
        /// <param name="vh">뷰 핸들러</param>
        /// <param name="pen">펜</param>
        /// <param name="brush">채우기</param>
        public override void HitTestDraw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush)
        {
            this.HighlightDraw(gfx, vh, pen, brush);
        }

        #endregion 그림 그리기 (Draw Figure)
        #region 클릭 테스트 (Click Test)


        /// <summary>
        /// 사각형 내에 스냅 지점 포함 여부 테스트
        /// </summary>
        /// <param name="rect">사각형</param>
        /// <param name="x">x좌표(ref)</param>
        /// <param name="y">y좌표(ref)</param>
        /// <param name="snapCatg">스냅 지점 종류(ref)</param>
        /// <returns>사각형 내에 스냅 지점 포함 여부</returns>
        public override bool IsPointInSnapRectangle(
            IRectangle2D rect,
            ref double x, 
            ref double y,
            ref SnapPointCategory snapCatg)
        {
            // The order of the checks sets the snap priority: start vertex, then end vertex, then
            // midpoint. x, y and snapCatg are overwritten even when nothing matches, so on false
            // they hold the midpoint values.
            x = this.X1;
            y = this.Y1;
            snapCatg = SnapPointCategory.SegmentVertex;
            if (rect.Contains(x, y))
                return true;

            x = this.X2;
            y = this.Y2;
            if (rect.Contains(x, y))
                return true;

            // The midpoint is written as X1 + (X2 - X1) * 0.5, the same form CenterX and CenterY
            // use. For example, (0,0) to (4,2) gives (2,1).
            x = this.X1 + (this.X2 - this.X1) * 0.5;
            y = this.Y1 + (this.Y2 - this.Y1) * 0.5;
            snapCatg = SnapPointCategory.SegmentCenter;
            if (rect.Contains(x, y))
                return true;

            return false;
        }
        /// <summary>
        /// 선분의 최근점
        /// </summary>
        /// <param name="x">x좌표</param>
        /// <param name="y">y좌표</param>
        /// <returns>최근점</returns>
        public override PointD NearPoint(double x, double y)
        {
            // The 1e-08 is passed through as the tolerance argument of ClosestPointOnLineSegment.
            PointD nearPoint = GeometryUtil.ClosestPointOnLineSegment(x, y, X1, Y1, X2, Y2, 1e-08);
            
            return nearPoint;
        }

        /// <summary>
        /// 히트 테스트
        /// </summary>
        /// <param name="hitInfo">히트 테스트 정보</param>
        /// <param name="vh">뷰 핸들러</param>
        /// <returns>히트 테스트 성공 시 참, 실패 시 거짓</returns>
        public override bool HitTest(IHitTestInfo hitInfo, IViewHandler vh)
        {
            // This is a quick reject. The visible box is widened by the full collision width and
            // height on each side before the exact distance test runs. Top is increased and bottom
            // decreased, so Y grows upward in world space.
            double left = VisibleBox.Left - hitInfo.CollisionRectangle.Width;
            double right = VisibleBox.Right + hitInfo.CollisionRectangle.Width;
            double top = VisibleBox.Top + hitInfo.CollisionRectangle.Height;
            double bottom = VisibleBox.Bottom - hitInfo.CollisionRectangle.Height;
            if (hitInfo.WorldPointX > left && hitInfo.WorldPointX < right &&
                hitInfo.WorldPointY > bottom && hitInfo.WorldPointY < top)
            {
                // The exact test measures distance to the segment against half the collision
                // width.
                return GeometryUtil.IsPointOnSegment(
                    hitInfo.WorldPointX,
                    hitInfo.WorldPointY,
                    X1, Y1, X2, Y2,
                    hitInfo.CollisionRectangle.HalfWidth,
                    false);
            }
            else
                return false;
        }



        /// <summary>
        /// 클립 검사
        /// </summary>
        /// <param name="clipRect">클립 사각형</param>
        /// <param name="clipRectPoints">클립 사각형 둘레 점 배열</param>
        /// <returns>클립 성공 시 참, 실패 시 거짓</returns>
        public override bool ClipTest(IRectangle2D clipRect, ref PointD[] clipRectPoints)
        {
            // 1단계 채움 박스 검사
            if (clipRect.Intersect(FitBox))            
            {
                // 2단계 모서리 검사 (채움 박스는 일치하나 모서리는 다를 수 있기 때문에,
                // 선분 형상의 경우 정점을 기준으로 교차 여부를 검사 한다.

                double x1 = clipRect.Left, y1 = clipRect.Top,
                    x2 = clipRect.Right, y2 = clipRect.Top;

                // Overlapping boxes do not prove that the segment touches the rectangle; a
                // diagonal can cross the box corner without meeting any edge. So the four edges
                // are tested in turn: top, right, bottom, left. Each step reuses the previous end
                // corner as the next start corner.
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x1, y1, x2, y2).IsExist)
                    return true;

                // Each edge starts at the corner where the previous edge ended, so the four edges
                // close the loop back at (Left, Top).
                x1 = x2; y1 = y2;
                x2 = clipRect.Right; y2 = clipRect.Bottom;
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x1, y1, x2, y2).IsExist)
                    return true;

                x1 = x2; y1 = y2;
                x2 = clipRect.Left; y2 = clipRect.Bottom;
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x1, y1, x2, y2).IsExist)
                    return true;

                x1 = x2; y1 = y2;
                x2 = clipRect.Left; y2 = clipRect.Top;
                if (IntersectionAlgorithm.SegmentSegment(X1, Y1, X2, Y2, x1, y1, x2, y2).IsExist)
                    return true;
            }

            // A segment lying wholly inside the rectangle crosses no edge, so this method returns
            // false for it.
            return false;
        }

        #endregion 클릭 테스트 (Click Test)
        #region 복제/이동/대칭/크기/회전/변경/가동/기타 (Duplicate/Move/Mirror/Scale/Rotate/Change/Operable/Etc)

        #region 복제 (Duplicate)

        /// <summary>
        /// 그림 복제
        /// </summary>
        /// <returns>그림</returns>
        public override IFigure Copy()
        {
            // 선분
            BaseFigure newSegment = new SegmentFigure(this.X1, this.Y1, this.X2, this.Y2);

            // 기본 속성
            newSegment.Category = -99;
            // Copy always forces category -99, while Mirror, ScaleAt and RotateAt keep
            // this.Category.
            newSegment.Tag = this.Tag;
            newSegment.DataId = this.DataId;
            newSegment.SetStrokeStyle(this);

            return newSegment;
        }

        #endregion 복제 (Duplicate)
        #region 이동 (Move)
        #endregion 이동 (Move)
        #region  대칭 (Mirror)

        /// <summary>
        /// x축 대칭 그림 생성
        /// </summary>
        /// <param name="baseY">x축 기준 좌표</param>
        /// <returns>대칭된 그림</returns>
        public override IFigure MirrorX(double baseY)
        {
            return Mirror(Axis.X, baseY);
        }

        /// <summary>
        /// y축 대칭 그림 생성
        /// </summary>
        /// <param name="baseX">y축 기준 좌표</param>
        /// <returns>대칭된 그림</returns>
        public override IFigure MirrorY(double baseX)
        {
            return Mirror(Axis.Y, baseX);
        }

        /// <summary>
        /// 선분 대칭
        /// </summary>
        /// <param name="axis">x축 대칭: Axis.X, y축 대칭 : Axis.Y</param>
        /// <param name="baseValue">대칭 기준 값</param>
        /// <returns>대칭된 그림</returns>
        public override IFigure Mirror(Axis axis, double baseValue)
        {
            PointD[] points = GeometryUtil.SegmentToPointArray(this);

            PointD[] mirrorPoints = axis == Axis.X ?
                GeometryUtil.GetFlipPointsByAxisX(points, baseValue) :
                GeometryUtil.GetFlipPointsByAxisY(points, baseValue);

            // Flipping can return null, and that null is passed on to the caller.
            if (mirrorPoints == null)
                return null;

            // Index 0 comes from (X1, Y1) and index 1 from (X2, Y2), so the direction of the
            // segment is kept.
            double x1 = mirrorPoints[0].X, y1 = mirrorPoints[0].Y, x2 = mirrorPoints[1].X, y2 = mirrorPoints[1].Y;

            // 결과 생성
            SegmentFigure segmentFigure = new SegmentFigure(x1, y1, x2, y2);


            // Transforms return a new figure that keeps Category, Tag, DataId and stroke style;
            // the source figure is left unchanged.
            segmentFigure.Category = this.Category;
            segmentFigure.Tag = this.Tag;
            segmentFigure.DataId = this.DataId;

            segmentFigure.SetStrokeStyle(this);

            return segmentFigure;
        }


        /// <summary>
        /// 선분 대칭 (대칭축의 시작 좌표(s)와 끝 좌표(e)를 기준으로 )
        /// </summary>
        /// <param name="s">시작 좌표</param>
        /// <param name="e">끝 좌표</param>
        /// <returns>대칭된 그림</returns>
        public override IFigure Mirror(PointD s, PointD e)
        {
            PointD[] points = GeometryUtil.SegmentToPointArray(this);

            PointD[] mirrorPoints = GeometryUtil.GetReflectionPointAtLine(points, s, e);

            // A degenerate mirror axis, where s equals e, may yield null, and that null is
            // returned.
            if (mirrorPoints == null)
                return null;
                                    
            double x1 = mirrorPoints[0].X, y1 = mirrorPoints[0].Y, x2 = mirrorPoints[1].X, y2 = mirrorPoints[1].Y;

            // 결과 생성
            SegmentFigure segmentFigure = new SegmentFigure(x1, y1, x2, y2);

            segmentFigure.Category = this.Category;
            segmentFigure.Tag = this.Tag;
            segmentFigure.DataId = this.DataId;

            segmentFigure.SetStrokeStyle(this);

            return segmentFigure;
        }

        #endregion 대칭 (Mirror)
        #region 크기 (Scale)

        /// <summary>
        /// 지정된 위치를 중앙으로 크기조절
        /// </summary>
        /// <param name="factor">인수</param>
        /// <param name="at">지정 지점</param>
        /// <returns>크기 조절된 그림</returns>
        public override IFigure ScaleAt(double factor, PointD at)
        {
            PointD[] points = GeometryUtil.SegmentToPointArray(this);

            if (points == null)
                return null;

            int arrayCount = points.Length;
            // SegmentToPointArray is expected to return exactly the two endpoints; this is checked
            // only in debug builds.
            System.Diagnostics.Debug.Assert(arrayCount == 2);

            PointD[] scalePoints = GeometryUtil.GetScaleAtPoints(points, factor, at);
                        
            double x1 = scalePoints[0].X, y1 = scalePoints[0].Y, x2 = scalePoints[1].X, y2 = scalePoints[1].Y;

            // 결과 생성
            SegmentFigure segmentFigure = new SegmentFigure(x1, y1, x2, y2);

            segmentFigure.Category = this.Category;
            segmentFigure.Tag = this.Tag;
            segmentFigure.DataId = this.DataId;

            segmentFigure.SetStrokeStyle(this);

            return segmentFigure;
        }

        #endregion 크기 (Scale)
        #region 회전 (Rotate)

        /// <summary>
        /// 지정된 위치를 기준으로 회전
        /// </summary>
        /// <param name="angle">회전 각도</param>
        /// <param name="at">지정 지점</param>
        /// <returns>회전된 그림</returns>
        public override IFigure RotateAt(double angle, PointD at)
        {
            PointD[] points = GeometryUtil.SegmentToPointArray(this);

            if (points == null)
                return null;

            int arrayCount = points.Length;
            System.Diagnostics.Debug.Assert(arrayCount == 2);

            // The angle is given in degrees. Both endpoints are rotated about the same pivot, so
            // the length is kept; for example, 90 degrees turns (1,0) about the origin into about
            // (0,1).
            double radian = MathUtil.DegreeToRadian(angle);
            PointD firstPoint = GeometryUtil.GetRotatePointByRadian(at, points[0], radian);
            PointD secondPoint = GeometryUtil.GetRotatePointByRadian(at, points[1], radian);

            double x1 = firstPoint.X, y1 = firstPoint.Y, x2 = secondPoint.X, y2 = secondPoint.Y;

            // 결과 생성
            SegmentFigure segmentFigure = new SegmentFigure(x1, y1, x2, y2);

            segmentFigure.Category = this.Category;
            segmentFigure.Tag = this.Tag;
            segmentFigure.DataId = this.DataId;

            segmentFigure.SetStrokeStyle(this);

            return segmentFigure;
        }

        #endregion 회전 (Rotate)
        #region 변경 (Change)

        /// <summary>
        /// 동일한 형상인지 판단
        /// </summary>
        /// <param name="other">비교 그림</param>
        /// <returns>동일한 형상이면 참, 아니면 거짓</returns>
        public override bool IsSameGeometry(IFigure other)
        {
            SegmentFigure newOther = other as SegmentFigure;
            if (newOther == null)
            {
                return false;
            }
            // The shared comparer is reset to four parameters and then filled in, so it is not
            // reentrant across threads.
            GeomParamComparer.NumOfParameter = 4;
            GeomParamComparer.AddCompareParameter(0, X1, newOther.X1);
            GeomParamComparer.AddCompareParameter(1, Y1, newOther.Y1);
            GeomParamComparer.AddCompareParameter(2, X2, newOther.X2);
            GeomParamComparer.AddCompareParameter(3, Y2, newOther.Y2);

            return GeomParamComparer.Equals();
        }

        /// <summary>
        /// 이동
        /// </summary>
        /// <param name="delta">변위</param>
        public override void Move(Vector2D delta)
        {
            // The base class is moved first, then the endpoints. The bound boxes are not rebuilt
            // here.
            base.Move(delta);

            X1 += delta.X;
            Y1 += delta.Y;
            X2 += delta.X;
            Y2 += delta.Y;

        }
        /// <summary>
        /// 그림을 저장 (깊은 복제)
        /// </summary>
        /// <param name="figure">그림</param>
        public override void Save(IFigure figure)
        {
            // A figure that is not a SegmentFigure makes savedFigure null, and that throws on the
            // next line. Only the coordinates are copied; the caller must call SetBoundBoxes, as
            // TableFigure.Save does.
            SegmentFigure savedFigure = figure as SegmentFigure;

            X1 = savedFigure.X1;
            Y1 = savedFigure.Y1;
            X2 = savedFigure.X2;
            Y2 = savedFigure.Y2;
        }

        /// <summary>
        /// 그림의 경계 상자를 설정
        /// </summary>
        public override void SetBoundBoxes()
        {
            // This repeats the box setup in the full constructor and must stay in step with it.
            MinMaxBox newFitMinMaxBox = GeometryUtil.GetFitBoundBox(X1, Y1, X2, Y2);
            FitBox = new Rectangle2D(newFitMinMaxBox);
            VisibleBox = GeometryUtil.GetAdjustViewBoundBox(newFitMinMaxBox);

            VisibleBox.Scale(GeomDefine.BoundBoxScale);
        }

        #endregion 변경 (Change)
        #endregion 복제/이동/대칭/크기/회전/변경/가동/기타 (Duplicate/Move/Mirror/Scale/Rotate/Change/Operable/Etc)

        #endregion 그림 (Figure)        

        #region [ 서브 프로퍼티 ]

        /// <summary>
        /// X1
        /// </summary>
        [JsonProperty]
        [MessagePackMember(10)]
        public double X1
        {
            get;
            set;
        }

        /// <summary>
        /// Y1
        /// </summary>
        [JsonProperty]
        [MessagePackMember(11)]
        public double Y1
        {
            get;
            set;
        }

        /// <summary>
        /// X2
        /// </summary>
        [JsonProperty]
        [MessagePackMember(12)]
        public double X2
        {
            get;
            set;
        }

        /// <summary>
        /// Y2
        /// </summary>
        [JsonProperty]
        [MessagePackMember(13)]
        public double Y2
        {
            get;
            set;
        }

        public double CenterX
        {
            get
            {
                // CenterX is the midpoint, the same one snapping uses.
                return X1 + (X2 - X1) * 0.5;
            }
        }

        public double CenterY
        {
            get
            {
                return Y1 + (Y2 - Y1) * 0.5;
            }
        }

        /// <summary>
        /// 길이
        /// </summary>
        [XmlIgnore]
        public double Length
        {
            get
            {
                return GeometryUtil.GetDistance(X1, Y1, X2, Y2);
            }
        }

        /// <summary>
        /// This must match the category set in the constructors.
        /// </summary>
        public override int GeomType
        {
            get
            {
                return -99;
            }
        }
        #endregion [ 서브 프로퍼티 ]

        /// <summary>
        /// PureGeomType returns 1 and is separate from GeomType -99.
        /// </summary>
        public override int PureGeomType
        {
            get
            {
                return 1;
            }
        }
    }
}
