using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Symbol;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.GraphicsConfig;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// 심볼공동(Hole) 객체 그리기 도구
    /// </summary>
    public class SymbolHoleFirstDrawTool : BaseDrawTool, IController
    {
        #region Private Fields
        /// <summary>
        /// 작업 도면 객체
        /// </summary>
        private readonly ICircuitDesign _diagram;

        /// <summary>
        /// 드로잉에 사용될 공동(Hole)객체의 사각형 도형
        /// </summary>
        private readonly RectangleFigure _rectF;

        /// <summary>
        /// 십자 모양의 점선을 구성하는 라인 도형들
        /// </summary>
        private readonly List<SegmentFigure> _crossFs;

        /// <summary>
        /// 스냅 포인트 감지 객체
        /// </summary>
        private ISnapController _sc;

        /// <summary>
        /// 히트테스팅 인포 객체
        /// </summary>
        private HitTestInfo _hitInfo;

        /// <summary>
        /// 드로잉 색
        /// </summary>
        private Color _drawColor;

        /// <summary>
        /// 그리드 색
        /// </summary>
        private Color _gridColor;

        /// <summary>
        /// 시작 포인트
        /// </summary>
        private PointD _startPoint;

        /// <summary>
        /// 끝내기 포인트
        /// </summary>
        private PointD _endPoint;

        /// <summary>
        /// 크로스 헤어 색
        /// </summary>
        private Pen _crossPen;

        /// <summary>
        /// 그리드 스탭
        /// </summary>
        private double _grid = 1;

        /// <summary>
        /// 첫번째 클릭 안내 노트
        /// </summary>
        private List<NoteGraphics> _ongs;

        /// <summary>
        /// 두번째 클릭 안내 노트
        /// </summary>
        private List<NoteGraphics> _tngs;

        /// <summary>
        /// 키코드 정보
        /// </summary>
        private Keys _KeyCode;
        #endregion

        /// <summary>
        /// Creates a new instance of the SymbolHoleFirstDrawTool class.
        /// </summary>
        /// <param name="diagram">The Circuit Diagram</param>
        public SymbolHoleFirstDrawTool(ICircuitDesign diagram)
            : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            // The tool owns one preview rectangle and two crosshair segments and reuses them on
            // every mouse move, so nothing is allocated per event.
            _diagram = diagram;
            _rectF = new RectangleFigure(0, 0, 0, 0);
            _crossFs = new List<SegmentFigure>();
            _crossFs.Add(new SegmentFigure());
            _crossFs.Add(new SegmentFigure());
            _sc = diagram.Presentor.SnapController;
            // The hit-test box is 12 pixels wide, 6 on each side of the cursor, and only its
            // screen point is updated per hit test.
            _hitInfo = new HitTestInfo(new System.Drawing.Point(0, 0), new PointD(0, 0), new Rectangle2D(0, 0, 0, 0));
            _hitInfo.HitTestRectHalfPixelWidth = 6;
            _hitInfo.HitTestRectPixelWidth = 12;
            _startPoint = PointD.Empty;
            _endPoint = PointD.Empty;
            _drawColor = Color.Yellow;
            _gridColor = Color.LimeGreen;
            _crossPen = new Pen(Color.LightBlue);

            // With no symbol document the grid step stays 1, so Ctrl-snapping rounds to whole
            // drawing units.
            if (diagram.SymDocument != null)
                _grid = diagram.SymDocument.Sheet.GridStepX;

            // A fresh ProjectSetting is used here rather than the project's own, so the guide
            // notes are built from its values.
            ProjectSetting setting = new ProjectSetting();
            _ongs = NoteCreator.CheckBoundaryOneClick(setting);
            _tngs = NoteCreator.CheckBoundaryTwoClick(setting);
        }

        #region Method
        /// <summary>
        /// OnKeyDown
        /// </summary>
        /// <param name="e">KeyEventArgs 객체</param>
        public void OnKeyDown(KeyEventArgs e)
        {
            _KeyCode = e.KeyCode;
        }

        /// <summary>
        /// IController 인터페이스 OnMouseDoubleDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// IController 인터페이스 OnMouseDown 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button advances the two-click sequence; other buttons leave the
            // counter untouched.
            if (e.Button != MouseButtons.Left)
                return;

            // The counter is raised before the checks, so the first click reads as count 0 and the
            // second as count 1, assuming the base starts the counter below zero.
            base.IncreaseClickCounter();

            // StartPoint and EndPoint test different counter values, so one click can take at most
            // one of these two branches.
            if (StartPoint)
            {
                SetStartPoint(e.Location);

                SetRectPoint();
            }

            if (EndPoint)
            {
                // The end point is taken again from the click itself, not from the last mouse
                // move, so the created box matches where the user clicked.
                SetEndPoint(e.Location);

                SetRectPoint();

                // The hole is created before the counter is reset, while _rectF still holds the
                // final corners.
                ExcuteCavityBox();

                // Resetting the counter lets the next click start a new rectangle, so holes can be
                // drawn one after another without leaving the tool.
                Initialize();

                _diagram.Presentor.View.RenderAll(true);
            }
        }

        /// <summary>
        /// IController 인터페이스 OnMouseMove 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseMove(MouseEventArgs e)
        {
            // The snap check runs before SetEndPoint because GetPoint reads the snap point that
            // this call finds.
            _sc.Check(e.Location);

            SetEndPoint(e.Location);

            // 그리기
            _crossFs[0].X1 = _endPoint.X - 100;
            _crossFs[0].Y1 = _endPoint.Y;
            _crossFs[0].X2 = _endPoint.X + 100;
            _crossFs[0].Y2 = _endPoint.Y;

            _crossFs[1].X1 = _endPoint.X;
            _crossFs[1].Y1 = _endPoint.Y - 100;
            _crossFs[1].X2 = _endPoint.X;
            _crossFs[1].Y2 = _endPoint.Y + 100;

            // The rectangle is rebuilt on every move so the preview follows the cursor from the
            // fixed start corner.
            SetRectPoint();

            m_view.UpdateDynamicView();
        }

        /// <summary>
        /// IController 인터페이스 OnMouseUp 메서드
        /// </summary>
        /// <param name="e">MouseEventArgs 객체</param>
        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 Redraw 메서드
        /// </summary>
        /// <param name="graphics">Graphics 객체</param>
        public void Redraw(Graphics graphics)
        {
            // The first-click note is always drawn; the second-click note is added only while
            // waiting for the first corner.
            EditHelper.DrawNoteGraphics(graphics, _ongs);
            if (StartPoint)
            {
                EditHelper.DrawNoteGraphics(graphics, _tngs);
            }

            DrawSnapPoint(graphics);

            DrawCrossHair(graphics);

            DrawHoleRect(graphics);
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 Initialize 재정의
        /// </summary>
        protected override void Initialize()
        {
            base.InitClickCounter();
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 Update 메서드
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 ExcuteCavityBox 메서드
        /// </summary>
        private void ExcuteCavityBox()
        {
            // A copy of the preview is passed on, so the creator's figure is not changed when
            // _rectF is reused for the next hole.
            RectangleFigure vFit = new RectangleFigure(_rectF);

            CSHoleBndCreator cavityRectCreator = new CSHoleBndCreator(_diagram, vFit, null);

            cavityRectCreator.Do();
        }

        // drawing functions
        /// <summary>
        /// Cavity Box를 graphics에 그리기
        /// </summary>
        /// <param name="graphics">Graphics 객체</param>
        private void DrawHoleRect(Graphics graphics)
        {
            // DrawMode is false before the first click, assuming the base starts the counter below
            // zero, so no stale rectangle is drawn then.
            if (!DrawMode)
            {
                return;
            }

            m_defaultPen.Color = _drawColor;
            _rectF.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 SetRectPoint 메서드
        /// </summary>
        /// <returns>설정 여부</returns>
        private bool SetRectPoint()
        {
            if (!DrawMode)
            {
                return false;
            }

            // The corners are normalised so X1 and Y1 are always the minimum; for example, start
            // (5,8) and end (2,3) give X1=2, Y1=3, X2=5, Y2=8.
            _rectF.X1 = _startPoint.X;
            _rectF.Y1 = _startPoint.Y;
            _rectF.X2 = _endPoint.X;
            _rectF.Y2 = _endPoint.Y;

            if (_startPoint.X > _endPoint.X)
            {
                _rectF.X1 = _endPoint.X;
                _rectF.X2 = _startPoint.X;
            }

            if (_startPoint.Y > _endPoint.Y)
            {
                _rectF.Y1 = _endPoint.Y;
                _rectF.Y2 = _startPoint.Y;
            }

            return true;
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 StartPoint 변수 설정
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        private void SetStartPoint(System.Drawing.Point mouseLocation)
        {
            _startPoint = GetPoint(mouseLocation);
            // The end point starts equal to the start point, so the first preview is a zero-size
            // rectangle until the mouse moves.
            _endPoint = _startPoint;
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 EndPoint 변수 설정
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        private void SetEndPoint(System.Drawing.Point mouseLocation)
        {
            _endPoint = GetPoint(mouseLocation);
        }

        /// <summary>
        /// 마우스 위치에 해당하는 도면 좌표 얻기
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        /// <returns>PointD 형식의 좌표</returns>
        private PointD GetPoint(System.Drawing.Point mouseLocation)
        {
            double pntX = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double pntY = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

            // Holding Ctrl snaps to the grid and ignores object snap; without Ctrl an object snap
            // point, if one was found, replaces the raw position.
            bool gridSnapCheck = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            if (gridSnapCheck)
            {
                // For example, with a grid step of 2.5, a position of 6.2 snaps to a multiple of
                // 2.5 as GeometryUtil.SnapToGrid rounds.
                pntX = GeometryUtil.SnapToGrid(pntX, _grid);
                pntY = GeometryUtil.SnapToGrid(pntY, _grid);
            }
            else
            {
                if (_sc.ExistSnapPoint)
                {
                    pntX = _sc.SnapPointX;
                    pntY = _sc.SnapPointY;
                }
            }

            return new PointD(pntX, pntY);
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 DrawSnapPoint 메서드
        /// </summary>
        /// <param name="graphics">Graphics 객체</param>
        protected void DrawSnapPoint(Graphics graphics)
        {
            // grid snap 체크 (Ctrl key 누른 상태 체크)
            if (Control.ModifierKeys == Keys.Control)
            {
                m_defaultPen.Color = _gridColor;
                float gridX = (float)m_view.ViewHandler.XPositionToPixel(_endPoint.X);
                float gridY = (float)m_view.ViewHandler.YPositionToPixel(_endPoint.Y);

                // The marker is a 12-pixel square centred on the snapped point, with an X drawn
                // across its diagonals.
                float rectRadius = 12.0f;

                float rectHalfRadius = rectRadius / 2.0f;

                graphics.DrawRectangle(m_defaultPen, gridX - rectHalfRadius, gridY - rectHalfRadius, rectRadius, rectRadius);

                float x1 = gridX - rectHalfRadius;
                float y1 = gridY - rectHalfRadius;
                float x2 = gridX + rectHalfRadius;
                float y2 = gridY + rectHalfRadius;
                graphics.DrawLine(m_defaultPen, x1, y1, x2, y2);
                graphics.DrawLine(m_defaultPen, x1, y2, x2, y1);
            }
            else if (_sc.ExistSnapPoint)
                _sc.Draw(graphics);
        }

        /// <summary>
        /// SymbolHoleFirstDrawTool class의 DrawCrossHair 메서드
        /// </summary>
        /// <param name="graphics">Graphics 객체</param>
        protected void DrawCrossHair(Graphics graphics)
        {
            // Unlike Hit, this cast is not null-checked, so Presentor must be a CadControl for the
            // crosshair to draw.
            CadControl cadControl = _diagram.Presentor as CadControl;

            int width = cadControl.Width;
            int height = cadControl.Height;

            var viewHandler = _diagram.Presentor.View.ViewHandler;

            float drawEndpointX = (float)viewHandler.XPositionToPixel(_crossFs[0].CenterX);
            float drawEndpointY = (float)viewHandler.YPositionToPixel(_crossFs[0].CenterY);

            Color surfaceColor = _diagram.Presentor.View.SurfaceColor;
            Color gridColor = Color.LimeGreen;
            // The crosshair colour is derived from the view background and lime green, so it stays
            // visible on either light or dark surfaces.
            Color crossHairColor = CircuitDrawingColors.ApplyComplementaryColor(surfaceColor, gridColor);

            // A new pen is created on every redraw.
            Pen crossHairPen = new Pen(crossHairColor, 1);
            crossHairPen.DashStyle = DashStyle.Dot;

            graphics.DrawLine(crossHairPen, 0f, drawEndpointY, width, drawEndpointY);
            graphics.DrawLine(crossHairPen, drawEndpointX, 0f, drawEndpointX, height);
        }

        /// <summary>
        /// HitTest 정보 설정 및 히트 아이템 얻기
        /// </summary>
        /// <param name="mouseLocation">마우스 위치</param>
        /// <returns>IFigure 객체</returns>
        private IFigure Hit(System.Drawing.Point mouseLocation)
        {
            var cadControl = _diagram.Presentor.View as CadControl;
            if (cadControl == null)
            {
                return null;
            }

            if (!cadControl.HitTester.CanHitTest)
            {
                return null;
            }

            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;

            var hit = cadControl.HitTester.Hit(_hitInfo);

            return hit;
        }
        #endregion

        #region Properties
        /// <summary>
        /// StartPoint 판별
        /// </summary>
        private bool StartPoint
        {
            get
            {
                if (m_clickCounter == 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// EndPoint 판별
        /// </summary>
        private bool EndPoint
        {
            get
            {
                if (m_clickCounter == 1)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// DrawMode 판별
        /// </summary>
        private bool DrawMode
        {
            get
            {
                // After the first click the counter is never negative, so this is true for the
                // rest of the two-click sequence.
                if (_rectF != null && m_clickCounter >= 0)
                    return true;
                else
                    return false;
            }
        }
        #endregion
    }
}
