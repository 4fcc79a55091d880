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
    /// Rectangle을 그리는 Drawer
    /// </summary>
    public class CenterPointRectDrawTool : BaseDrawTool, IController
    {
        #region field
        /// <summary>
        /// 생성된 사각형
        /// </summary>
        private readonly RectangleFigure m_rectFig;

        private Vector2D m_vecDist = new Vector2D(0, 0);
        #endregion

        #region constructor
        /// <summary>
        /// This tool always uses the base default stroke color; it has no color parameter.
        /// </summary>
        public CenterPointRectDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view) : base(selSvc, ctner, view)
        {
            m_rectFig = new RectangleFigure(0, 0, 0, 0);
            SetCursor("RectangleTool", Resource.RectangleTool);
        }
        public CenterPointRectDrawTool(ICadPresentor cp) : this(cp.SelectionService, cp.FigureContainer, cp.View) { }
        #endregion

        #region public member
        /// <summary>
        /// 왼쪽버튼 누름의 발생
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            var b = e.Button;
            var loc = e.Location;
            if (b != MouseButtons.Left) return;

            IncreaseClickCounter();

            // After the increment, 0 means the first click: the center is set and the end point is
            // placed on it so the initial preview has zero size.
            if (m_clickCounter == 0)
            {
                SnapUtil.SetPoint(m_view, loc, ref m_startPoint, false);

                m_endPoint.X = m_startPoint.X;
                m_endPoint.Y = m_startPoint.Y;
            }

            //두번째 클릭에서 도형을 생성함
            if (m_clickCounter == 1)
            {
                //만들어줘
                InitClickCounter();
                // The counter is reset first, so the next click starts a new square from a new
                // center.
                MakeFigure(loc);

                //도형을 생성함
                var figCopy = m_rectFig.Copy();
                // A copy is added because m_rectFig stays the preview object for later drags.
                CreateFigureAction(figCopy);

                //초기값으로 셋팅해줌
                Initialize();
                // A full render clears the finished preview.
                m_view.RenderAll();
            }
        }

        /// <summary>
        /// 왼쪽버튼 더블클릭 처리(안씀)
        /// </summary>
        public void OnMouseDoubleDown(MouseEventArgs e)
        { ; }

        /// <summary>
        /// 마우스 무브의 발생
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            var loc = e.Location;
            ProcessMove(loc);
        }

        /// <summary>
        /// 왼쪽버튼 up
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        { ; }

        /// <summary>
        /// 키다운의 발생
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        { ; }

        /// <summary>
        /// 업데이트(안씀)
        /// </summary>
        public void Update()
        { ; }

        /// <summary>
        /// 그리기
        /// </summary>
        /// <param name="graphics">그래픽스 개체</param>
        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                m_rectFig.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
            }
        }
        #endregion

        #region protected member
        /// <summary>
        /// 마우스 위치로 화면좌표계(이동점)을 생성
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        /// <param name="endAction">터치나 지정할 경우만 드물게 true</param>
        protected override void MakeFigure(Point mouseLocation, bool endAction = false)
        {
            // The end point sets only the half-size: the larger of the x and y distances from the
            // center. From center (0,0) to (3,-5) the half-size is 5, giving the square from
            // (-5,-5) to (5,5).
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, endAction);

            m_vecDist.X = m_endPoint.X - m_startPoint.X;
            m_vecDist.Y = m_endPoint.Y - m_startPoint.Y;
            double xDist = Math.Abs(m_vecDist.X);
            double yDist = Math.Abs(m_vecDist.Y);
            double length = Math.Max(xDist, yDist);

            m_rectFig.X1 = m_startPoint.X - length;
            m_rectFig.X2 = m_startPoint.X + length;
            m_rectFig.Y1 = m_startPoint.Y - length;
            m_rectFig.Y2 = m_startPoint.Y + length;
        }

        /// <summary>
        /// 기본 값으로 초기화
        /// </summary>
        protected override void Initialize()
        {
            m_vecDist = new Vector2D(0, 0);
            m_rectFig.X1 = 0;
            m_rectFig.X2 = 0;
            m_rectFig.Y1 = 0;
            m_rectFig.Y2 = 0;
        }
        #endregion

        #region private member
        /// <summary>
        /// 도형을 만들 수 있는가?
        /// </summary>
        public override bool CanDraw { get { return m_clickCounter >= 0; } }
        #endregion
    }
}
