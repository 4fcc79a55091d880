namespace ZenbeNex.Controller
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ZenbeNex.Command;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using ZenbeNex.View;
    using Lemonade.Mathmatics;



    /// <summary>
    /// Bezier Spline을 그리는 Controller 클래스
    /// </summary>
    public class BezierSplineDrawTool : BaseDrawTool, IController
    {
        /// <summary>
        /// A spline needs at least two points; with one click plus the cursor position a preview
        /// already appears during the move.
        /// </summary>
        private const int MIN_SPLINE_POINT = 2;
        private BezierSplineFigure m_spline;
        private readonly List<PointD> m_controlPoints;

        
        /// <summary>
        /// All constructors must create the control point list and set the curve cursor; the list
        /// is never null afterwards.
        /// </summary>
        public BezierSplineDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            this.m_controlPoints = new List<PointD>();

            this.SetCursor("CurveTool", Resource.CurveTool);
        }

        /// <summary>
        /// Initializes a new instance of the BezierSplineDrawTool class.
        /// </summary>
        public BezierSplineDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
            : base(selSvc, ctner, view, DrawUtil.ReverseColor(view))
        {
            this.m_controlPoints = new List<PointD>();

            this.SetCursor("CurveTool", Resource.CurveTool);
        }

        /// <summary>
        /// Initializes a new instance of the BezierSplineDrawTool class.
        /// </summary>
        public BezierSplineDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        {
        }

        /// <summary>
        /// Uses the reverse of the view's background colour as the stroke so the curve stays
        /// visible on the view.
        /// </summary>
        public BezierSplineDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View
                , DrawUtil.ReverseColor(cp.View))
        {
        }

        #region IController Implements
        /// <summary>
        /// 마우스 버튼 누름 이벤트 핸들러
        /// </summary>
        /// <param name="e">
        /// 이벤트 인자
        /// </param>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The click counter is reset in EndDraw, so it counts the clicks of the curve
                // being drawn.
                this.IncreaseClickCounter();

                // 마우스 버튼 한 번 누를 때마다 점 추가
                SnapUtil.SetPoint(base.m_view, e.Location, ref base.m_startPoint, true);
                // A copy of the snapped start point is stored, so later changes to m_startPoint do
                // not move points already placed.
                this.m_controlPoints.Add(new PointD(this.m_startPoint));
            }
        }

        /// <summary>
        /// 마우스 버튼의 더블클릭 이벤트 핸들러
        /// </summary>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// 마우스 이동 이벤트 핸들러
        /// </summary>
        /// <param name="e">
        /// 이벤트 인자
        /// </param>
        public void OnMouseMove(MouseEventArgs e)
        {
            this.ProcessMove(e.Location);
        }

        /// <summary>
        /// 마우스 버튼 뗌 이벤트 핸들러
        /// </summary>
        /// <param name="e">
        /// 이벤트 인자
        /// </param>
        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Keyboard Down 이벤트 핸들러
        /// </summary>
        /// <param name="e">
        /// 이벤트 인자
        /// </param>
        public void OnKeyDown(KeyEventArgs e)
        {
            // Enter is the only way to finish the curve; a double click does nothing in this tool.
            if (e.KeyCode == Keys.Return)
                this.EndDraw();
        }

        /// <summary>
        /// 객체 상태 갱신
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// 리드로우
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (this.CanDraw)
            {
                if (this.m_spline != null)
                {
                    // The preview only exists after a mouse move has built m_spline, so it can
                    // still be null while CanDraw is true.
                    this.m_spline.HighlightDraw(graphics, this.m_view.ViewHandler, this.m_defaultPen, null);
                }
            }
        }
        #endregion

        protected override void MakeFigure(Point mouseLocation, bool endAction = false)
        {
            SnapUtil.SetPoint(this.m_view, mouseLocation, ref m_endPoint, endAction);

            // Works on a copy so the cursor point is a temporary last point and never joins
            // m_controlPoints. Example: 3 clicks plus the cursor give a preview with 4 points.
            var allPoints = this.m_controlPoints.ToList();
            allPoints.Add(new PointD(this.m_endPoint));

            // Control Point 에 마우스 위치상의 점도 임시로 추가함
            this.m_spline = CanMakeSpline(allPoints.Count)
                ? new BezierSplineFigure(allPoints.ToArray()) : null;
        }

        protected override void Initialize()
        {
            m_spline = null;
            this.m_controlPoints.Clear();
        }

        /// <summary>
        /// m_controlPoints 에 최소한 점이 1개 있나?
        /// </summary>
        public override bool CanDraw
        {
            // True once a single click has been made; Redraw still checks m_spline, since one
            // point alone does not make a spline.
            get { return m_controlPoints.Count >= 1; }
        }

        protected bool CanMakeSpline(int numOfPoint)
        {
            if (numOfPoint < MIN_SPLINE_POINT)
                return false;
            return true;
        }

        /// <summary>
        /// 도형 생성을 완료하고 Draw 단계를 종료함
        /// </summary>
        private void EndDraw()
        {
            // The counter is reset even when too few points exist, so Enter with one point ends
            // the click sequence without creating a figure.
            this.InitClickCounter();

            // 만들어진 도형 테이블에 추가하기
            if (this.CanMakeSpline(this.m_controlPoints.Count))
            {
                // The points are copied so the new figure does not share the tool's list, which
                // Initialize clears.
                IFigure arc = new BezierSplineFigure(GeometryUtil.CopyPoints(this.m_controlPoints));
                // Goes through an action so the created figure can be undone.
                CreateFigureAction(arc);
                this.m_view.RestoreSelectionMode();
            }
        }
    }
}
