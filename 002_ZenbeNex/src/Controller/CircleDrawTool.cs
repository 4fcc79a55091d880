/*
 * Interactive tool that draws a circle in two clicks. The first left click places a snapped center
 * and opens a small text box. Between clicks, MakeFigure rebuilds the preview: the circle radius,
 * a center-to-edge segment and a radius label. The second click, or Return in the box, commits the
 * circle through CreateFigureAction. With a snap point the snapped radius is used; otherwise the
 * radius comes from the typed value or the rounded preview value. Escape or a successful commit
 * disposes the box and returns the view to selection mode.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Model.Figure;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace ZenbeNex.Controller
{
    /// <summary>
    /// 원 도형 생성 툴
    /// </summary>
    public class CircleDrawTool : BaseDrawTool, IController
    {
        /// <summary>
        /// Fill color, used only when DrawType is not CircleDrawType.None. The main constructor
        /// sets it to SkyBlue.
        /// </summary>
        Color m_fillColor;
        CircleDrawType m_drawType;
        #region Private Methods
        /// <summary>
        /// 원 도형 생성 툴 생성자
        /// </summary>
        /// <param name="selSvc"></param>
        /// <param name="ctner"></param>
        /// <param name="view"></param>
        /// <param name="strokeColor"></param>
        public CircleDrawTool(ISelectionService selSvc,
                              IFigureContainer ctner,
                              IView view,
                              Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            // One CircleFigure serves as the tool's preview for its whole life. CreateFigure
            // builds the committed figures from it.
            m_circle = new CircleFigure(0, 0, 0);

            m_viewInfo = new ViewInfo();
            {
                m_viewInfo.Stroke = GraphicsFactory.GetPen("PreViewPenID");
            }

            m_font = new System.Drawing.Font("Arial", 15f, System.Drawing.FontStyle.Regular);

            // Redraw skips null preview parts until MakeFigure first creates them.
            m_radiusTxtFigure = null;
            m_segmentFigure = null;


            SetCursor("CircleTool", Resource.CircleTool);

            FillColor = Color.SkyBlue;
            // None gives an outline circle built by Copy. Any other value wraps the circle in a
            // FillCircleFigure.
            DrawType = CircleDrawType.None;

        }
        /// <summary>
        /// 원 도형 생성툴 생성자
        /// </summary>
        /// <param name="selSvc"></param>
        /// <param name="ctner"></param>
        /// <param name="view"></param>
        public CircleDrawTool(ISelectionService selSvc,
                              IFigureContainer ctner,
                              IView view)
            : this(selSvc, ctner, view, DrawUtil.ReverseColor(view))
        {

        }
        /// <summary>
        /// 원 도형 생성툴 생성자
        /// </summary>
        /// <param name="cp"></param>
        /// <param name="strokeColor"></param>
        public CircleDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        {

        }
        /// <summary>
        /// 원 도형 생성툴 생성자
        /// </summary>
        /// <param name="cp"></param>
        public CircleDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
        {
        }


        #endregion

        #region Public Methods
        /// <summary>
        /// 기본 채우기(fill) 색상
        /// </summary>
        public Color FillColor { get { return m_fillColor; } set { m_fillColor = value; } }
        /// <summary>
        /// 그리는 원 도형 종류
        /// </summary>
        public CircleDrawType DrawType { get { return m_drawType; } set { m_drawType = value; } }

        /// <summary>
        /// 마우스 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The first branch runs when the counter reads 0 after this increment, and the second
            // when it is above 0. One click never takes both.
            IncreaseClickCounter();

            if (m_clickCounter == 0)
            {
                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);

                m_circle.CenterX = m_startPoint.X;
                m_circle.CenterY = m_startPoint.Y;
                // This tiny positive radius stays in place until MakeFigure sets the real one.
                m_circle.Radius = 0.000001f;

                //EditBox생성
                m_textBox = new TextBox();
                m_textBox.Size = new System.Drawing.Size(70, 30);
                m_textBox.KeyDown += new KeyEventHandler(m_textBox_KeyDown);


                // The box is shown only when an active control exists, but it is created and
                // hooked to key handling either way.
                if (m_activeCadcontrol != null)
                    m_activeCadcontrol.Controls.Add(m_textBox);
          
            }

            if (m_clickCounter > 0)
            {
                // The second click resets the counter, sets the end point with the decision flag
                // on, and then commits.
                InitClickCounter();
                MakeFigure(e.Location, true);
                CreateFigure();
            }
        }

        /// <summary>
        /// 에디트박스 키다운 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits through the same path as the second click. If the typed text is not a
            // number, CreateFigure shows a message and the box stays open.
            if (e.KeyCode == Keys.Return)     //그림 그리기
            {
                CreateFigure();
            }
            else if (e.KeyCode == Keys.Escape)   //그림 그리기 취소
            {
                // Escape drops the box and leaves without creating a figure.
                m_textBox.Dispose();
                m_view.RestoreSelectionMode();
            }
        }

        /// <summary>
        /// 마우스 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        /// <summary>
        /// 마우스 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
        }

        /// <summary>
        /// 마우스 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseUp(MouseEventArgs e)
        {

        }

        /// <summary>
        /// 키보드 이벤트 핸들러
        /// </summary>
        /// <param name="e"></param>
        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {

        }

        /// <summary>
        /// Update
        /// </summary>
        public void Update()
        {

        }



        /// <summary>
        /// 그래픽 타임을 통한 Redraw 
        /// </summary>
        /// <param name="graphics"></param>
        public void Redraw(Graphics graphics)
        {
            // A negative counter means drawing has not started, so nothing is previewed. CanDraw
            // uses the same test.
            if (m_clickCounter < 0) return;

            // The segment preview draws through m_viewInfo, so it needs this frame's Graphics
            // first.
            m_viewInfo.RenderGraphics = graphics;

            if (m_circle != null)
            {
                m_circle.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null); 
            }


            if (m_segmentFigure != null)
            {
                m_segmentFigure.Draw(m_viewInfo, m_view.ViewHandler); //도형을 그림
            }

            if (m_radiusTxtFigure != null)
            {
                if (!string.IsNullOrEmpty(m_radiusTxtFigure.Text))
                {
                    // The label height is recomputed from GetShowTxtHeight on every redraw, before
                    // the label is drawn.
                    double showHeight = GetShowTxtHeight();

                    m_radiusTxtFigure.Height = showHeight;
                    m_radiusTxtFigure.HighlightDraw(graphics, m_view.ViewHandler, m_textPen, m_textBrush); //글자 그림
                }
            }
        }

        #endregion

        #region IFigureMaker 멤버

        /// <summary>
        /// 원 도형 생성 메서드
        /// </summary>
        /// <param name="mouseLocation"></param>
        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            // The decision flag is passed to SnapUtil.SetPoint. OnMouseDown passes true when it
            // sets the end point.
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, decision);

            PointD centerPoint = new PointD(m_circle.CenterX, m_circle.CenterY);
            PointD ellipsePoint = new PointD(m_endPoint.X, m_endPoint.Y);

            double radius = GeometryUtil.GetDistance(ellipsePoint, centerPoint);

            // Math.Round without a mode rounds halves to even, so 3.46 gives 3.5 and 2.25 gives
            // 2.2.
            double drawingRadius = Math.Round(radius, 1); //반올림한 값 0.00도 두번째 자리 반올림해서 0.0으로 나오게 함
            ISnapController snapController = GetSnapController();
            // Without a snap point, the circle takes the rounded radius so that it matches the
            // label. With one, it keeps the exact distance and passes through the snapped point.
            if (snapController.ExistSnapPoint == false)
            {
                radius = drawingRadius;
            }

            // The label sits halfway along x and level with the end point. A center of (0,0) and
            // an end of (3,4) give radius 5 and a label at (2.5,4).
            PointD radiusTxtPoint = new PointD(
                centerPoint.X + (radius / 2),
               ellipsePoint.Y);

            m_segmentFigure = new SegmentFigure(centerPoint, ellipsePoint); //cneter point에서 ellipse point까지 선 그림

            //동일 색상 지정
            m_segmentFigure.StrokeColor = DrawUtil.ReverseColor(m_view.SurfaceColor);

            //원의 반지름 텍스트 생성
            m_radiusTxtFigure = new TextFigure(drawingRadius.ToString(), radiusTxtPoint, 5);


            m_circle.Radius = radius;
        }

        /// <summary>
        /// 원 도형 생성 가능 검증
        /// </summary>
        public override bool CanDraw
        {
            get
            {
                if (m_clickCounter >= 0)
                    return true;

                return false;
            }
        }
        #endregion

        #region 원 도형 생성을 위한 내부 메서드
        /// <summary>
        /// 원 도형 생성 메서드
        /// </summary>
        private void CreateFigure()
        {
            // There are two ways to commit. With a snap point, the current preview circle is used
            // as it is; otherwise the radius is read back from text.
            ISnapController controller = GetSnapController();

            //스냅이 존재 하지 않을 시에는 가상의 포인터로 원의 반지름을 설정 할 수 있다.
            if (controller.ExistSnapPoint)
            {
                IFigure figure = null;
                if (DrawType == CircleDrawType.None)
                    figure = m_circle.Copy();
                else
                    figure = new FillCircleFigure(m_circle, FillColor);

                CreateFigureAction(figure);

                // The box is disposed after each commit, and OnMouseDown makes a new one on the
                // next first click.
                m_textBox.Dispose();

                m_view.RestoreSelectionMode();
            }
            else
            {
                double radius = 0;
                bool parsed = false;
                if (!string.IsNullOrEmpty(m_textBox.Text))
                {
                    parsed = double.TryParse(m_textBox.Text, out radius);  //에딧박스에 입력받은 값으로 반지름 설정
                }
                else
                {
                    radius = Convert.ToDouble(m_radiusTxtFigure.Text);
                    parsed = true;
                }

                if (parsed)
                {
                    IFigure figure = null;

                    // GetAngle's result is converted from degrees, so the radius is laid along the
                    // center-to-end direction. That distance is measured back and rounded to one
                    // decimal before it becomes the circle radius.
                    double angle = GeometryUtil.GetAngle(m_circle.CenterX, m_circle.CenterY, m_endPoint.X, m_endPoint.Y);
                    PointD centerPoint = new PointD(m_circle.CenterX, m_circle.CenterY);

                    PointD testPoint = GeometryUtil.GetRotatePoint(centerPoint, radius, MathUtil.DegreeToRadian(angle));
                    radius = Math.Round(GeometryUtil.GetDistance(testPoint, centerPoint), 1);
                    m_circle.Radius = radius;

                    if (DrawType == CircleDrawType.None)
                        figure = m_circle.Copy();
                    else
                        figure = new FillCircleFigure(m_circle, FillColor);

                    CreateFigureAction(figure);

                    m_textBox.Dispose();

                    m_view.RestoreSelectionMode();
                }
                else
                {
                    // On a bad number nothing is disposed and selection mode is not restored, so
                    // the user can type again.
                    MessageBox.Show("숫자를 입력하십시오.");
                }
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Carries the preview pen and, set by each Redraw, the frame's Graphics used to draw the
        /// segment.
        /// </summary>
        readonly ViewInfo m_viewInfo;
        readonly CircleFigure m_circle;
        TextFigure m_radiusTxtFigure;
        IFigure m_segmentFigure;
        System.Drawing.Font m_font;
        #endregion

    }
}
