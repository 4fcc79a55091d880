/*
 * Draws numbered cavity (hole) boxes on a symbol, either with two clicks or, while F is the last
 * key pressed, with one click on an existing shape. A click counter decides the phase: the first
 * click fixes a corner, mouse moves stretch a normalised rectangle to the snapped cursor, and the
 * second click hands the rectangle and its label to CSHoleBndCreator. After each box the counter
 * is reset, the hole number advances and the draw count grows, so the tool is ready for the next
 * box. Points snap to the sheet grid while Ctrl is held, and otherwise to the snap controller's
 * point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper;
using ZenbeNex.View;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Create.Symbol;

namespace CircuitDesignPresentor.CreationTool
{

    public class SymbolHoleDrawTool : BaseDrawTool, IController
    {
        private readonly ICircuitDesign _diagram;
        /// <summary>
        /// Rubber-band rectangle, kept normalised so that X1 ≤ X2 and Y1 ≤ Y2; it also receives the
        /// bounds found by the F-key shortcut.
        /// </summary>
        private readonly RectangleFigure _rectF;
        private ISnapController _sc;
        /// <summary>
        /// Reused hit-test request with a 12-pixel square (6 on each side) around the cursor; only
        /// its screen point changes from one test to the next.
        /// </summary>
        private HitTestInfo _hitInfo;
        private PointD _startPoint;
        private PointD _endPoint;
        private Color _drawColor;
        private Color _gripColor;
        private Color _gridColor;
        /// <summary>
        /// Grid step for Ctrl snapping, used for both axes; it stays 1.0 when the design has no
        /// symbol document.
        /// </summary>
        private double _gridX = 1.0;
        /// <summary>
        /// Number for the next box, starting from the dialog's value and increased by Initialize
        /// after each box.
        /// </summary>
        private int _holeNumber;
        private int _cavityCount;
        private int _drawCount;
        /// <summary>
        /// When set, hole numbers are shown and stored as letters.
        /// </summary>
        private bool _isAlpha;

        /// <summary>
        /// Hint notes: _ongs are always drawn, and _tngs only after the first corner click.
        /// </summary>
        private List<NoteGraphics> _ongs;
        private List<NoteGraphics> _tngs;

        /// <summary>
        /// Last key pressed; only OnKeyDown writes it, so the F shortcut stays active until another
        /// key is pressed.
        /// </summary>
        private Keys _KeyCode;

        public SymbolHoleDrawTool(ICircuitDesign diagram, Gui.Symbol.FrmHoleNumber hole, int drawCount) : base(diagram.Presentor.SelectionService, diagram.Presentor.FigureContainer, diagram.Presentor.View)
        {
            _diagram = diagram;
            _rectF = new RectangleFigure(0, 0, 0, 0);
            _sc = diagram.Presentor.SnapController;
            _hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0), new ZenbeNex.Kernel.Rectangle2D(0, 0, 0, 0)) { HitTestRectHalfPixelWidth = 6, HitTestRectPixelWidth = 12 };
            _startPoint = PointD.Empty;
            _endPoint = PointD.Empty;
            //전면 근접선 색상
            _drawColor = Color.Yellow;
            //앵커 포인트 마크 색상
            _gripColor = Color.Red;
            _gridColor = Color.LimeGreen;

            _holeNumber = hole.GetHoleNumber();
            _cavityCount = hole.CavityCount;
            _drawCount = drawCount;
            _isAlpha = hole.IsAlpha;
            if(diagram.SymDocument != null)
                _gridX = diagram.SymDocument.Sheet.GridStepX;

            ProjectSetting iSetting = new ProjectSetting();
            _ongs = NoteCreator.CreateBoundaryOneClick(iSetting);
            _tngs = NoteCreator.CreateBoundaryTwoClick(iSetting);
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // After the increment, a counter of 0 means the first corner click and 1 means the
            // second, which the StartPoint and EndPoint properties test.
            IncreaseClickCounter();

            if (StartPoint)
            {
                //F key를 누르고 있을 때
                if(_KeyCode == Keys.F)
                {
                    // With F active, a click on a closed polygon, rectangle, circle or ellipse
                    // creates the box from the shape's bounds at once and skips the second click.
                    IFigure figure = Hit(e.Location);
                    if (AutoCavityBox(figure))
                    {
                        ExcuteCavityBox();
                        Initialize();
                        _drawCount++;
                        _diagram.Presentor.View.RenderAll(true);
                        return;
                    }
                }
                // Otherwise the click fixes the first corner, and the end point is set equal to it
                // so the rectangle starts empty.
                SetStartPoint(e.Location);
                SetRectPoint();
            }
            if (EndPoint)
            {
                // 마우스가 눌려진 지점 저장
                SetEndPoint(e.Location);

                SetRectPoint();
                // The second click completes the box; Initialize then resets the counter and
                // advances the hole number for the next box.
                ExcuteCavityBox();
                Initialize();
                _drawCount++;

                _diagram.Presentor.View.RenderAll(true);
                
            }
            
        }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Refreshes the snap controller's snap point before GetPoint reads it.
            _sc.Check(e.Location);
            
            // SetRectPoint ignores the new end point until the first corner is fixed.
            SetEndPoint(e.Location);
            SetRectPoint();
            m_view.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            _KeyCode = e.KeyCode;
        }

        public void Update() { }

        #region redraw 관련
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ongs);
            if (StartPoint)
            {
                EditHelper.DrawNoteGraphics(graphics, _tngs);
            }
            DrawSnapPoint(graphics);
            DrawHoleRect(graphics);
        }


        protected override void Initialize()
        {
            // Resets the click phase and moves on to the next hole number.
            InitClickCounter();
            _holeNumber++;
        }

        private void DrawAnchorPoint(Graphics graphics)
        {
            if (DrawMode == false)
                return;

            m_defaultPen.Color = _gripColor;
            float pixelX = (float)m_view.ViewHandler.XPositionToPixel(_startPoint.X);
            float pixelY = (float)m_view.ViewHandler.YPositionToPixel(_startPoint.Y);
            float r = 12.0F;
            float hr = 6.0F;
            graphics.DrawRectangle(m_defaultPen, pixelX - hr, pixelY - hr, r, r);
        }

        private void DrawSnapPoint(Graphics graphics)
        {
            // With exactly Ctrl held, marks the grid-snapped end point with a green box crossed by
            // both diagonals; otherwise shows the snap controller's marker when it has one.
            if (Control.ModifierKeys == Keys.Control)
            {
                m_defaultPen.Color = _gridColor;
                float pixelX = (float)m_view.ViewHandler.XPositionToPixel(_endPoint.X);
                float pixelY = (float)m_view.ViewHandler.YPositionToPixel(_endPoint.Y);
                float r = 12.0F;
                float hr = 6.0F;
                graphics.DrawRectangle(m_defaultPen, pixelX - hr, pixelY - hr, r, r);
                float xMin = pixelX - hr;
                float yMin = pixelY - hr;
                float xMax = pixelX + hr;
                float yMax = pixelY + hr;
                graphics.DrawLine(m_defaultPen, xMin, yMin, xMax, yMax);
                graphics.DrawLine(m_defaultPen, xMin, yMax, xMax, yMin);
            }
            else
                if (_sc.ExistSnapPoint)
                    _sc.Draw(graphics);
        }
        private void DrawHoleRect(Graphics graphics)
        {
            if (DrawMode == false)
                return;

            
            

            //holeNumber
            PointD holeSt = new PointD(_rectF.X1 + 0.2, _rectF.Y2-2.5);
            // The label sits 0.2 in from X1 and 2.5 below Y2, at text height 2.2. Letter mode adds
            // 64 to the number, so 1 gives 'A' and 3 gives 'C', matching the text that
            // ExcuteCavityBox stores.
            TextFigure holeNumber = null;
            if (_isAlpha)
            {
                holeNumber = new TextFigure(Convert.ToChar(_holeNumber + 65-1).ToString(), holeSt, 2.2);
            }    
            else
            {
                holeNumber = new TextFigure(_holeNumber.ToString(), holeSt, 2.2);
            }
                
            m_defaultPen.Color = System.Drawing.Color.Red;
            SolidBrush _emptyBrush = new SolidBrush(System.Drawing.Color.Red);
            holeNumber.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, _emptyBrush);

            m_defaultPen.Color = _drawColor;
            _rectF.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
        }
        #endregion

        /// <summary>
        /// Normalises the corners; for example, a start of (5,8) and an end of (2,10) give X1=2,
        /// X2=5, Y1=8, Y2=10. Before the first click it returns false and leaves the rectangle
        /// untouched.
        /// </summary>
        private bool SetRectPoint()
        {
            if (DrawMode == false)
                return false;
            //시작과 끝을 알고 있음으로 rectangle의 꼭지점을 계산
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

        private void SetStartPoint(Point mouseLocation)
        {
            _startPoint = GetPoint(mouseLocation);
            _endPoint = _startPoint;
        }
        private void SetEndPoint(Point mouseLocation)
        {
            _endPoint = GetPoint(mouseLocation);
        }

        //스냅을 잡는 함수
        private PointD GetPoint(Point mouseLocation)
        {
            double x = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            double y = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
            
            // Any key combination that includes Ctrl turns on grid snapping.
            bool ctl = (Control.ModifierKeys & Keys.Control) == Keys.Control;

            //Grid Ctl
            if(ctl)
            {
                double gridX = _gridX;
                double gridY = _gridX;
                // Both axes use the X grid step.
                x = GeometryUtil.SnapToGrid(x, gridX);
                y = GeometryUtil.SnapToGrid(y, gridY);
            }
            else
            {
                // The snap point comes from the last _sc.Check made in OnMouseMove; without one,
                // the raw cursor position is used.
                if (_sc.ExistSnapPoint)
                {
                    x = _sc.SnapPointX;
                    y = _sc.SnapPointY;
                }
            }

            return new PointD(x, y);
        }
            
        //App -> cs에서 넘겨 받은 Rectangle의 정보를 가진 파일
        private void ExcuteCavityBox()
        {
            // The box is built from the current rubber-band rectangle and labelled with the same
            // number or letter the preview shows, and CSHoleBndCreator.Do then creates it.
            RectangleFigure rect = new RectangleFigure(_rectF);
            string holeNumber = _holeNumber.ToString();
            if (_isAlpha)
            {
                holeNumber = Convert.ToChar(_holeNumber + 65-1).ToString();
            }
            CSHoleBndCreator hole = new CSHoleBndCreator(_diagram,rect,holeNumber);
            hole.Do();
        }
        // CavityBox를 Figure 위에 마우스 커서를 두었을 때, 자동으로 Create 되는 함수
        private bool AutoCavityBox(IFigure f)
        {
            if (f == null)
                return false;
            // Closed polylines use the min/max box of their points; an open one yields no box
            // unless it is also one of the shapes tested below.
            if(f is IPolyPoint)
            {
                IPolyPoint poly = f as IPolyPoint;
                if (poly.IsClosed)
                {
                    ZenbeNex.Kernel.MinMaxBox fitBox = GeometryUtil.GetFitBoundBox(poly.Points);
                    if (fitBox == null)
                        return false;
                    _rectF.X1 = fitBox.MinX;
                    _rectF.Y1 = fitBox.MinY;
                    _rectF.X2 = fitBox.MaxX;
                    _rectF.Y2 = fitBox.MaxY;
                    return true;
                }
            }
            // Rectangles, circles and ellipses use their fit box from X,Y to Right,Top.
            if(f is IRect || f is ICircle||f is IEllipse)
            {
                _rectF.X1 = f.FitBox.X;
                _rectF.Y1 = f.FitBox.Y;
                _rectF.X2 = f.FitBox.Right;
                _rectF.Y2 = f.FitBox.Top;
                return true;
            }

            return false;
        }
        //mouse 위치에서 Figure를 가져오는 함수
        private IFigure Hit(Point mouseLocation)
        {
            // Hit testing needs the view to be a CadControl with hit testing enabled; otherwise no
            // figure is found, and the F shortcut falls back to a normal corner click.
            ZenbeNex.CadControl ctrl = _diagram.Presentor.View as ZenbeNex.CadControl;
            if (ctrl == null)
                return null;

            if (ctrl.HitTester.CanHitTest == false)
                return null;

            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;

            IFigure hitResult = ctrl.HitTester.Hit(_hitInfo);

             return hitResult;
        }
        //Boolean Check variable 

        private bool StartPoint
        {
            get
            {
                if (m_clickCounter == 0)
                    return true;
                return false;
            }
        }
        
        private bool EndPoint
        {
            get
            {
                if (m_clickCounter == 1)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The rectangle is updated and drawn only once the first corner is fixed, that is, while
        /// the counter is 0 or more.
        /// </summary>
        private bool DrawMode
        {
            get
            {
                if (_rectF != null && m_clickCounter >= 0)
                    return true;
                else
                    return false;
            }
        }
    }
}
