/*
 * Mouse controller for a rectangular hole figure in a symbol document. On mouse down it either
 * picks one of four corner grips for resizing, fixing the opposite corner as the pivot, or starts
 * a body move when the figure is hit. While the mouse moves, the ghost figure follows, either
 * moved by the offset or rebuilt as a rectangle from the pivot to the cursor. On mouse up the
 * change is committed as a grid-snapped action when Shift is held and as a free action otherwise.
 * A body move also moves the hole's linked text figure, found through a map built once from the
 * symbol document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Document;
using ZenbeNex.Controller;
using ZenbeNex.View;
// using CircuitDesignPresentor.Service; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using System.Drawing;
// using CircuitDesignPresentor.Controller.Action; (no file declares this namespace)
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.Controller.Symbol
{
    public class SymbolHoleController : BaseCircuitController
    {
        /// <summary>
        /// Indexes into _rectGrips; the order left-top, right-top, right-bottom, left-bottom must
        /// match SetGripPointsLocation and SetStartPivotLocation.
        /// </summary>
        private const int LeftTopGrip = 0;
        private const int RightTopGrip = 1;
        private const int RightBottomGrip = 2;
        private const int LeftBottomGrip = 3;

        /// <summary>
        /// Rebuilt on every resize move and saved into the ghost figure.
        /// </summary>
        RectangleFigure _refRect = null;
        /// <summary>
        /// Fixed corner of a resize, taken from the grip opposite the one grabbed.
        /// </summary>
        PointD _startPoint = PointD.Empty;

        List<IGripPoint> _rectGrips = new List<IGripPoint>();

        /// <summary>
        /// Maps a hole figure's UniqueName to the id of its text figure; it stays empty when there
        /// is no symbol document.
        /// </summary>
        Dictionary<string, string> _holeBndToCavtyMap = new Dictionary<string, string>();

        public SymbolHoleController(ICircuitDesign design, IFigure figure):base(design, figure)
        {
            IGripCreator gripCreator = new RectGripCreator(12f);
            _rectGrips = gripCreator.ControlGrips;

            _refRect = new RectangleFigure(0, 0, 0, 0);

            SymbolDocument selSymDoc = _design.SymDocument;
            if (selSymDoc != null)
                _holeBndToCavtyMap = selSymDoc.BoundaryAreaIdToHoleTxtIds();
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void SetRelationControllers()
        {
        }

        /// <summary>
        /// SetSizeControlCategory must run before SetStartPivotLocation, because the pivot depends
        /// on which grip was hit. A body move starts only when no grip was hit and the figure
        /// itself was hit.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            SetSizeControlCategory(e.Location);
            SetStartPivotLocation();

            if (IsNotSizeControlling)
            {
                if (HitTest(e.X, e.Y))
                {
                    CanBodyMove = true;
                }
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered)
                return;

            if (CanBodyMove)
            {
                // With Shift the ghost moves by the grid-snapped tick, otherwise by the free tick.
                if (Control.ModifierKeys == Keys.Shift)
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                else
                    GhostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
            }
            else
            {
                double gridStepX = _design.Sheet.GridStepX;
                double gridStepY = _design.Sheet.GridStepY;

                PointD endPoint = new PointD(0, 0);
                if (Control.ModifierKeys == Keys.Shift)
                    AppHelper.SetSnapPoint(_design, e.Location, ref endPoint);
                else
                    AppHelper.SetPoint(_design, e.Location, ref endPoint);

                // Corners are normalized so X1 and Y1 hold the smaller values; for example, a
                // start of (10,10) and an end of (4,20) give X1=4, X2=10, Y1=10 and Y2=20.
                _refRect = new RectangleFigure(0, 0, 0, 0);
                _refRect.X1 = _startPoint.X;
                _refRect.Y1 = _startPoint.Y;
                _refRect.X2 = endPoint.X;
                _refRect.Y2 = endPoint.Y;

                if (_startPoint.X > endPoint.X)
                {
                    _refRect.X1 = endPoint.X;
                    _refRect.X2 = _startPoint.X;
                }
                if (_startPoint.Y > endPoint.Y)
                {
                    _refRect.Y1 = endPoint.Y;
                    _refRect.Y2 = _startPoint.Y;
                }

                GhostFigure.Save(_refRect);
                GhostFigure.SetBoundBoxes();
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (!IsValidMove)
                return;

            if (Control.ModifierKeys == Keys.Shift)
                AddGridAction();
            else
                AddFreeAction();

            // Only a body move carries the linked text along; a resize leaves it in place.
            if (CanBodyMove)
            {
                AddTextActions();
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void Redraw(Graphics graphics)
        {
            // The figure and its grips are always drawn; the ghost is drawn only while a control
            // is in progress.
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);

            foreach (IGripPoint grip in _rectGrips)
                grip.Draw(graphics, _view.ViewHandler);

            if (IsControllingTriggered)
            {
                GhostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
            }
        }

        public override void Update()
        {
            SetGripPointsLocation();
        }

        /// <summary>
        /// Grips are first re-placed at the current fit box, then the first grip containing the
        /// click sets SizeCatagory; a miss leaves it unchanged.
        /// </summary>
        private void SetSizeControlCategory(Point mouseClickPoint)
        {
            SetGripPointsLocation();

            foreach (IGripPoint grip in _rectGrips)
            {
                if (grip.Contains(_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
                {
                    SizeCatagory = grip.TagIndex;
                    break;
                }
            }
        }

        private void SetGripPointsLocation()
        {
            double left = Figure.FitBox.Left;
            double right = Figure.FitBox.Right;
            double top = Figure.FitBox.Top;
            double bottom = Figure.FitBox.Bottom;

            PointD leftTop = new PointD(left, top);
            PointD rightTop = new PointD(right, top);
            PointD rightBottom = new PointD(right, bottom);
            PointD leftBottom = new PointD(left, bottom);

            _rectGrips[LeftTopGrip].SetCenterPoint(ref leftTop);
            _rectGrips[RightTopGrip].SetCenterPoint(ref rightTop);
            _rectGrips[RightBottomGrip].SetCenterPoint(ref rightBottom);
            _rectGrips[LeftBottomGrip].SetCenterPoint(ref leftBottom);
        }

        /// <summary>
        /// Maps the grabbed corner to the opposite grip's center; for example, TopLeft uses
        /// RightBottom. The None category leaves _startPoint unchanged.
        /// </summary>
        private void SetStartPivotLocation()
        {
            RectControlCategory rectCtrlController = (RectControlCategory)SizeCatagory;
            if (rectCtrlController == RectControlCategory.None)
                return;

            if (rectCtrlController == RectControlCategory.TopLeft)
            {
                _startPoint.X = _rectGrips[RightBottomGrip].CenterPointX;
                _startPoint.Y = _rectGrips[RightBottomGrip].CenterPointY;
            }
            else if (rectCtrlController == RectControlCategory.TopRight)
            {
                _startPoint.X = _rectGrips[LeftBottomGrip].CenterPointX;
                _startPoint.Y = _rectGrips[LeftBottomGrip].CenterPointY;
            }
            else if (rectCtrlController == RectControlCategory.BottomRight)
            {
                _startPoint.X = _rectGrips[LeftTopGrip].CenterPointX;
                _startPoint.Y = _rectGrips[LeftTopGrip].CenterPointY;
            }
            else if (rectCtrlController == RectControlCategory.BottomLeft)
            {
                _startPoint.X = _rectGrips[RightTopGrip].CenterPointX;
                _startPoint.Y = _rectGrips[RightTopGrip].CenterPointY;
            }
        }

        /// <summary>
        /// Moves the hole's text by the total offset, grid-snapped when Shift is held, matching the
        /// ghost. Nothing happens when there is no mapped text, when AppHelper.NotSelected returns
        /// false for it, or when its figure is not found.
        /// </summary>
        private void AddTextActions()
        {
            if (!_holeBndToCavtyMap.ContainsKey(Figure.UniqueName))
                return;

            string cavtyModelCodeId = _holeBndToCavtyMap[Figure.UniqueName];
            if (!AppHelper.NotSelected(_design, cavtyModelCodeId))
                return;

            IFigure txtFig = _design.Presentor.FigureContainer.FindFigure(cavtyModelCodeId);
            if (txtFig == null)
                return;

            Vector2D moveVector = new Vector2D(0, 0);
            if (Control.ModifierKeys == Keys.Shift)
                moveVector = new Vector2D(_selService.FigureMoveOffset.TotalGridLogicalMovement);
            else
                moveVector = new Vector2D(_selService.FigureMoveOffset.TotalLogicalMovement);

            AddMoveAction(txtFig, moveVector);
        }           
    }    
}
