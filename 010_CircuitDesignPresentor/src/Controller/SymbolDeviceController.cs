/*
 * Controls a selected symbol device figure. It draws the highlight and four corner grips, works
 * out on mouse down whether a grip or the body was hit, and on mouse up queues a move. Grips are
 * placed on the corners of the figure's FitBox whenever Update or a mouse down runs. The grabbed
 * grip's opposite corner is stored as the pivot for sizing. The move is not executed here; it is
 * added to the selection service's AfterMouseUpActions list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Command;
using ZenbeNex.Kernel;

// using ZenbeNex.Geometry; (no file declares this namespace)
// using Lemonade.Mathmatics.Algorithm; (no file declares this namespace)

using ZenbeNex;

using GuiLabs.Undo;
// using ZenbeNex.Command.Path; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Document;
// using ZenbeNex.Commands; (no file declares this namespace)
using System.Linq;
using CircuitDesignPresentor.GraphicsConfig;

namespace CircuitDesignPresentor.Controller
{
    public class SymbolDeviceController : BaseFigureController
    {
        /// <summary>
        /// Indexed 0 left-top, 1 right-top, 2 right-bottom and 3 left-bottom, as placed by
        /// SetGripPointsLocation.
        /// </summary>
        private List<IGripPoint> _rectGrips;
        private ICircuitDesign _design;

        /// <summary>
        /// Corner opposite the grabbed grip. It keeps its last value when no grip is grabbed.
        /// </summary>
        private PointD _startPt;
        private Pen _ghostPen;
        private Pen _selectPen;

        public SymbolDeviceController(IView view, IFigureContainer ctner,
            ISelectionService selSvc, IFigure figure) : base(view, ctner, selSvc, figure) { }
        public SymbolDeviceController(IFigure figure) : this(null, null, null, figure) { }
        /// <summary>
        /// Only this constructor sets _design, the grips and the pens, which Update, Redraw and
        /// OnMouseDown all use.
        /// </summary>
        public SymbolDeviceController(ICadPresentor cp, ICircuitDesign design, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
            _design = design;
            RectGripCreator rectGrip = new RectGripCreator(12f);
            _rectGrips = rectGrip.ControlGrips;

            _ghostPen = GraphicsConfigHelper.GetPen(255, System.Drawing.Color.White, 1f);
            _selectPen = GraphicsConfigHelper.GetPen(255, System.Drawing.Color.Orange, 1.5f);
        }

        /// <summary>
        /// 소프트웨어 종료까지 그함수는 초기화 될 수 없기 때문에 Constructor에서 사용하지 않는다.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void SetRelationControllers()
        {
            // Delegates to CircuitControlAgent with the design, this controller and its figure.
            CircuitControlAgent.SetOwnerToPinCtrl(_design, this, Figure);
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Order matters: the grips are repositioned and the hit grip found before the pivot is
        /// read from that grip's category. The body hit test runs only when no size control is
        /// active.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            SetSizeControlCategory(e.Location);
            SetStartPivotLocation();

            if (IsNotSizeControlling)
            {
                if (HitTest(hitInfo, e.X, e.Y))
                {
                    CanBodyMove = true;
                }
            }
        }  

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered)
            {
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // This guard comes first, so a click without a valid move queues nothing.
            if (IsValidMove == false) return;
            if (CanBodyMove == true) // move more than one pixel
                AddGridAction();
        }

        public override void Update()
        {
            SetGripPointsLocation();
        }
        //This method is called by SelectionService from UI thread
        public override void Redraw(Graphics graphics)
        {
                // Drawn in this order: highlight, then grips, then the ghost on top while a
                // control is in progress.
                Figure.HighlightDraw(graphics, m_view.ViewHandler, _selectPen, null);
                foreach (IGripPoint gp in _rectGrips)
                    gp.Draw(graphics, m_view.ViewHandler);
                if(IsControllingTriggered)
                    m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, _ghostPen, null);
        }

        #region Private Methods
        private void AddGridAction()
        {
            // The offset is the selection service's accumulated TotalGridLogicalMovement, not
            // mouse positions seen by this controller.
            MoveAction ma = new MoveAction(Figure, new Vector2D(m_selSvc.FigureMoveOffset.TotalGridLogicalMovement));
            m_selSvc.AfterMouseUpActions.Add(ma);
        }
        /// <summary>
        /// 핸들 사이즈 체크
        /// </summary>
        /// <param name="mouseClickPoint"></param>
        private void SetSizeControlCategory(Point mouseClickPoint)
        {
            // Grips are moved to the current FitBox first, so the hit test uses up-to-date
            // corners.
            SetGripPointsLocation();
            foreach (IGripPoint gp in _rectGrips)
            {
                // The first grip that contains the point wins. If none does, SizeCatagory keeps
                // the value it had before this call.
                if (gp.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
                {
                    SizeCatagory = gp.TagIndex;
                    break;
                }
            }
        }

        private void SetGripPointsLocation()
        {
           double grid_step = _design.SymDocument.Sheet.GridStepX;
            double left = Figure.FitBox.Left;
            double right = Figure.FitBox.Right;
            double top = Figure.FitBox.Top;
            double bottom = Figure.FitBox.Bottom;

            PointD left_top = new PointD(left, top);
            PointD right_top = new PointD(right, top);
            PointD right_bottom = new PointD(right, bottom);
            PointD left_bottom = new PointD(left, bottom);

            _rectGrips[0].SetCenterPoint(ref left_top);
            _rectGrips[1].SetCenterPoint(ref right_top);
            _rectGrips[2].SetCenterPoint(ref right_bottom);
            _rectGrips[3].SetCenterPoint(ref left_bottom);
        }

        /// <summary>
        /// BodyMove 에서는 의미가 없지만 다른 SizeControl(Body와 StartPoint가 변경되는 것)에서는 중요 인자로 사용된다.
        /// BodyMove에서는 - 1의 값을 갖는다.
        /// </summary>
        private void SetStartPivotLocation()
        {
            // The cast assumes grip TagIndex values line up with RectControlCategory members.
            RectControlCategory rccMask = (RectControlCategory)SizeCatagory;
            if (rccMask == RectControlCategory.None) return;

            // Each grabbed corner maps to the diagonally opposite grip. For a FitBox with left 0,
            // top 0, right 10 and bottom 5, grabbing TopLeft sets the pivot to grip 2 at (10, 5),
            // and BottomRight sets it to grip 0 at (0, 0).
            if (rccMask == RectControlCategory.TopLeft)
            {
                _startPt.X = _rectGrips[2].CenterPointX;
                _startPt.Y = _rectGrips[2].CenterPointY;
            }
            else if (rccMask == RectControlCategory.TopRight)
            {
                _startPt.X = _rectGrips[3].CenterPointX;
                _startPt.Y = _rectGrips[3].CenterPointY;
            }
            else if (rccMask == RectControlCategory.BottomRight)
            {
                _startPt.X = _rectGrips[0].CenterPointX;
                _startPt.Y = _rectGrips[0].CenterPointY;
            }
            else if (rccMask == RectControlCategory.BottomLeft)
            {
                _startPt.X = _rectGrips[1].CenterPointX;
                _startPt.Y = _rectGrips[1].CenterPointY;
            }
        }
        #endregion
    }
}
