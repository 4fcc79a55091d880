using System.Windows.Forms;
using System.Drawing;
using System;
using System.Windows.Input;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
// using ZenbeNex.MultiTouch; (no file declares this namespace)
using ZenbeNex.Action;
// using ZenbeNex.Operator; (no file declares this namespace)

namespace ZenbeNex.Controller
{
    /// <summary>
    /// 중심점을 기준으로 원을 그리기 위한 툴
    /// </summary>
    public class CenterArcDrawTool : BaseDrawTool, IController
    {
        #region field
        /// <summary>
        /// 원에 대한 리소스 변수
        /// </summary>
        protected ArcFigure m_arc;

        /// <summary>
        /// 시작점을 설정하는 클릭카운터 인스턴스
        /// </summary>
        protected const int SET_START_POINT = 0;

        /// <summary>
        /// 끝점을 설정하는 클릭카운터 인스턴스
        /// </summary>
        protected const int SET_END_POINT = 1;

        /// <summary>
        /// 원을 추가하는 클릭카운터 인스턴스
        /// </summary>
        protected const int ADD_FIGURE = 2;

        /// <summary>
        /// 도형을 하이라이트하는 인스턴스를 생성한다.
        /// </summary>
        protected ArcHighlightDrawer m_arcHighlightDrawer;

        /// <summary>
        /// 회전축 라인
        /// </summary>
        protected SegmentFigure m_rotAxis;

        /// <summary>
        /// 중심점을 나타내기 위한 십자선 펜
        /// </summary>
        private readonly Pen m_crossPen;

        /// <summary>
        /// 마우스 이동점
        /// </summary>
        private PointD m_movePoint = PointD.Empty;
        #endregion

        #region constructor
        /// <summary>
        /// 중심점을 기준으로 해서 원을 그리는 생성자
        /// </summary>
        /// <param name="selSvc"></param>
        /// <param name="ctner"></param>
        /// <param name="view"></param>
        /// <param name="strokeColor"></param>
        public CenterArcDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            // The arc is created once and reused for the preview; each confirmed arc is added as a
            // copy, so this instance is never handed to the container.
            m_arc = new ArcFigure(0, 0, 0, 0, 0);

            //도형 강조 표시를 한다.
            var revColor = DrawUtil.ReverseColor(view.SurfaceColor);
            // The highlight drawer holds this same arc instance, so m_arc must not be replaced
            // after construction or the highlight stops following it.
            m_arcHighlightDrawer = new ArcHighlightDrawer(m_arc, revColor);

            //회전축을 만든다.
            m_rotAxis = new SegmentFigure(0, 0, 0, 0);

            //중심 십자선용 펜 얻기
            m_crossPen = GraphicsFactory.GetPen("CrossPenID");
            // The pen comes from a shared factory by ID, so changing its color and width here may
            // affect other users of the same ID.
            m_crossPen.Color = GraphicsStyle.CrossPenColor;
            m_crossPen.Width = 1;

            SetCursor("ArcTool", Resource.ArcTool);
        }

        public CenterArcDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view)
            : this(selSvc, ctner, view, DrawUtil.ReverseColor(view))
        {

        }

        public CenterArcDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        { }

        public CenterArcDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
        { }
        #endregion

        #region public member
        /// <summary>
        /// 왼쪽 버튼 눌렀을때 클릭횟수 증가
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button advances the click sequence; other buttons leave the state
            // unchanged.
            if (e.Button != MouseButtons.Left) return;

            // The counter is raised before the checks below, so each branch sees the
            // post-increment value: 0 sets the center, 1 sets radius and start angle, 2 adds the
            // arc.
            IncreaseClickCounter();

            //중심점을 set함
            if (CanSetStartPoint)
            {
                //중심점을 설정한다.(마우스 무브에서는 중심점을 결정하기 힘들다.)
                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);

                // The center is fixed on the click rather than on move, since a snapped position
                // during motion is not final.
                m_arc.CenterX = m_startPoint.X;
                m_arc.CenterY = m_startPoint.Y;

                //회전축의 시작점을 설정한다.
                m_rotAxis.X1 = m_arc.CenterX;
                // Both ends of the rotation axis start at the center, giving a zero-length axis
                // until the mouse moves.
                m_rotAxis.Y1 = m_arc.CenterY;
                m_rotAxis.X2 = m_arc.CenterX;
                m_rotAxis.Y2 = m_arc.CenterY;

                // Resetting angles and radius here keeps values from a previous arc out of the new
                // preview.
                Initialize();
            }

            //끝점을 결정함
            if (CanSetEndPoint)
            {
                //끝점을 설정한다.
                SnapUtil.SetPoint(m_view, e.Location, ref m_endPoint, true);
                // The second click sets both the radius and the start angle; start and end are
                // equal at first, so the sweep is zero until the mouse moves.
                var param = GeometryUtil.GetUnitRotateAngleParam(m_arc.CenterX, m_arc.CenterY, m_endPoint.X, m_endPoint.Y);

                //반경과 시작각도를 구한다.
                m_arc.Radius = param.Radius;
                m_arc.StartAngle = param.Angle;
                m_arc.EndAngle = m_arc.StartAngle;
            }

            if (CanAddFigure)
            {
                // The counter is reset before the size check, so a rejected degenerate arc still
                // returns the tool to the center-picking state.
                InitClickCounter();

                //반경이나 각도 차이가 너무 작으면 추가하지 않음
                if (m_arc.Radius < 0.0001f || Math.Abs(m_arc.StartAngle - m_arc.EndAngle) < 0.0001f)
                    return;

                // The end point is recomputed with decision true so the committed end uses the
                // final snap instead of the last preview position.
                MakeFigure(e.Location, true);
                UpdateArcParameters();

                // A copy is added because m_arc keeps being edited by the preview.
                var tempArc = m_arc.Copy();
                CreateFigureAction(tempArc);

                //selection mode로 돌아간다.
                m_view.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { ; }

        /// <summary>
        /// 마우스가 움질일 때는 내부적으로 마우스 무브를 처리한다.
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
        }

        /// <summary>
        /// While no center is placed, only the axis endpoint tracks the mouse; the arc itself is
        /// updated only after the first click.
        /// </summary>
        protected override void PrepareGeomWhenMouseMove(Point p)
        {
            //중심점 설정이면 회전축을 그린다.
            if (CanSetStartPoint)
            {
                SnapUtil.SetPoint(m_view, p, ref m_movePoint, false);
                var param = GeometryUtil.GetUnitRotateAngleParam(m_arc.CenterX, m_arc.CenterY, m_movePoint.X, m_movePoint.Y);

                m_rotAxis.X2 = param.LocationX;
                m_rotAxis.Y2 = param.LocationY;
            }

            //원그리기를 위해선 두번째 클릭 이상을 해야한다.
            if (CanDraw)
            {
                // MakeFigure sets the end angle first; UpdateArcParameters then derives end points
                // and sweep from those angles, so this order matters.
                MakeFigure(p, false);
                UpdateArcParameters();
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        { ; }

        public void OnKeyDown(KeyEventArgs e)
        { ; }

        public void Update()
        { ; }

        /// <summary>
        /// 그려진다.
        /// </summary>
        /// <param name="graphics"></param>
        public void Redraw(Graphics graphics)
        {
            //중심점이 찍혔으면 중심선과 회전축을 그린다.
            if (CanSetStartPoint)
            {
                // The cross and axis are shown only before the center is placed.
                DrawUtil.DrawCenterCross(graphics, m_crossPen, m_view.ViewHandler, m_arc.CenterX, m_arc.CenterY);
                m_rotAxis.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
            }

            //원을 강조 표시와 함께 그린다.
            if (CanDraw)
            {
                m_arc.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
                m_arcHighlightDrawer.Draw(graphics, m_view.ViewHandler);
            }
        }
        #endregion

        #region protected member
        /// <summary>
        /// This overwrites m_endPoint, which the second click used to set the radius; the radius
        /// stays fixed and only the end angle follows the mouse.
        /// </summary>
        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, decision);
            m_arc.EndAngle = GeometryUtil.GetCircularRotateAngle(m_arc.CenterX, m_arc.CenterY, m_arc.Radius,
                                                       m_endPoint.X, m_endPoint.Y);
            MakeUnitSweepAngle();
        }

        /// <summary>
        /// 지정한 단위각으로 현을 구한다.
        /// </summary>
        protected void MakeUnitSweepAngle()
        {
            //스냅이 있을 시에는 스냅에만 집중한다.
            var snapCompo = GetSnapController();
            // With an active snap point the raw end angle is kept, so the snapped position wins
            // over rounding to a unit angle.
            if (snapCompo != null && snapCompo.ExistSnapPoint) return;

            double sweepAngle = GeometryUtil.GetSweepAngle(m_arc.StartAngle, m_arc.EndAngle);
            double unitSweepAngle = GeometryUtil.GetUnitAngle(sweepAngle);

            // The end angle is rewritten only when rounding changes the sweep by more than 0.0001.
            bool hasDiff = Math.Abs(unitSweepAngle - sweepAngle) > 0.0001f;
            if (hasDiff)
            {
                double newEndAngle = GeometryUtil.GetEndRotateAngle(m_arc.StartAngle, unitSweepAngle);
                m_arc.EndAngle = newEndAngle;
            }
        }

        /// <summary>
        /// 기본 값으로 초기화
        /// </summary>
        protected override void Initialize()
        {
            m_arc.StartAngle = 0;
            m_arc.EndAngle = 0;
            m_arc.Radius = 0;
        }

        /// <summary>
        /// 정확도를 높이기 위해 scl에 있는 함수 대신, util에 있는 함수를 이용해서 하나하나 구함
        /// </summary>
        protected void UpdateArcParameters()
        {
            // Start and end points are derived from the center, radius and degree angles converted
            // to radians.
            m_arc.StartPoint = GeometryUtil.GetRotatePoint(m_arc.CenterX, m_arc.CenterY, m_arc.Radius, MathUtil.DegreeToRadian(m_arc.StartAngle));
            m_arc.EndPoint = GeometryUtil.GetRotatePoint(m_arc.CenterX, m_arc.CenterY, m_arc.Radius, MathUtil.DegreeToRadian(m_arc.EndAngle));
            m_arc.SweepAngle = GeometryUtil.GetSweepAngle(m_arc.StartAngle, m_arc.EndAngle);
        }
        #endregion

        #region private member
        /// <summary>
        /// 중심점 지정인가?
        /// </summary>
        protected bool CanSetStartPoint { get { return m_clickCounter == SET_START_POINT; } }

        /// <summary>
        /// 끝점 지정인가?
        /// </summary>
        protected bool CanSetEndPoint { get { return m_clickCounter == SET_END_POINT; } }

        /// <summary>
        /// 호를 추가할 수 있는가?
        /// </summary>
        protected bool CanAddFigure { get { return m_clickCounter == ADD_FIGURE; } }

        /// <summary>
        /// 도형을 만들 수 있는가?
        /// </summary>
        public override bool CanDraw { get { return m_clickCounter >= 1; } }
        #endregion
    }
}
