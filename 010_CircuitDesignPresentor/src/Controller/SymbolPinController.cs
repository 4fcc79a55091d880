/*
 * Drives editing of a pin figure on the canvas. A mouse press resets the controller state and
 * checks for a hit. Dragging then moves the ghost figure one grid tick at a time, and releasing
 * the mouse records a move action. Pressing Return commits the ghost into the pin figure found by
 * the collision checker, inside an undo transaction, and then clears the selection. Redraw
 * highlights the selected figure, any pins held in the pin array and, in keyboard mode, the figure
 * the collision check found. The pin array, collision checker and keyboard flag are shared between
 * these handlers and are reset by Initialize.
 */
using System.Drawing;

using ZenbeNex.Kernel;
using ZenbeNex.Controller;
using ZenbeNex;

using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.ExtendFigure;

using LocalizationPackage;

namespace CircuitDesignPresentor.Controller
{
    public class SymbolPinController : BaseFigureController
    {
        /// <summary>
        /// Supplies the action manager for undo transactions and the App used for output text. It
        /// stays null when the controller is built through the other constructors.
        /// </summary>
        private ICircuitDesign _design;
        private ICollisionChecker _collCheck;
        private PinFigure[] _pinArray;
        /// <summary>
        /// Only the three-argument constructor creates these pens, so the other constructors leave
        /// them null.
        /// </summary>
        private Pen _collisionPen, _highlightPen, _selectPen;

        public bool _moveFromKeyboard { get; set; }//just for move pin by keyboard

        public SymbolPinController(ZenbeNex.View.IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure){}

        /// <summary>
        /// Passes a null view, container and selection service to the base controller.
        /// </summary>
        public SymbolPinController(IFigure figure): this(null, null, null, figure){}

        /// <summary>
        /// Takes the view, container and selection service from the presentor. The pens it creates
        /// are red for collisions, lime green for pins and orange for the selected figure.
        /// </summary>
        public SymbolPinController(ICadPresentor cp, ICircuitDesign design, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
            _design = design;

            _collisionPen = GraphicsConfigHelper.GetPen(255, Color.Red, 1.5f);
            _highlightPen = GraphicsConfigHelper.GetPen(255, Color.LimeGreen, 1.5f);
            _selectPen = GraphicsConfigHelper.GetPen(255, Color.Orange, 1.5f);
        }

        /// <summary>
        /// Drops keyboard mode, the pin array and the collision checker, so no highlight from an
        /// earlier press survives.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _moveFromKeyboard = false;
            _pinArray = null;
            _collCheck = null;
        }

        #region Events

        public override void SetRelationControllers()
        {
            if (_moveFromKeyboard)
            {
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            // Each arrow key triggers the keyboard move and then a refresh of the dynamic view.
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Left))
            {
                MovePinFromKeyBoard(e);
                m_view.UpdateDynamicView();
            }

            if (e.KeyCode == Keys.Return)
            {
                // Return does nothing until a collision check exists and has produced a figure.
                if (_collCheck == null) return;
                if (_collCheck.CollisionFigure == null) return;

                // Grouping the save and the follow-up actions in one transaction on the design's
                // action manager lets them be undone as a single step.
                using (var action = GuiLabs.Undo.Transaction.Create(_design.ActionManager))
                {
                    SaveFig();

                    Helper.UpdateActionInfo update = new Helper.UpdateActionInfo();
                    // With no actions, this branch reports success and returns early, which skips
                    // ClearSelection and leaves the selection in place.
                    if (update.Actions.Count == 0)
                    {
                        _design.App.AppendOutputTxt(MenuStrings.SaveSuccessfully);
                        return;
                    }
                    update.ExcuteActions(_design,update.Actions);
                }
                ClearSelection();
            }

            if (e.KeyCode == Keys.Escape)
            {
                // Escape clears the selection only in keyboard mode.
                if (_moveFromKeyboard)
                    ClearSelection();
            }
        }

        public override void OnMouseDown(MouseEventArgs e, ZenbeNex.View.IHitTestInfo hitInfo)
        {
            // Every press starts from a reset state before the hit test decides whether the body
            // may move.
            Initialize();

            if (HitTest(hitInfo, e.X, e.Y))
            {
                CanBodyMove = true;
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (CanBodyMove)
            {
                // The ghost moves by the selection service's one-tick grid offset rather than by
                // the raw mouse position.
                m_ghostFigure.Move(m_selSvc.FigureMoveOffset.OneTickGridLogicalMovement);
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // Keyboard-driven moves record no move action on mouse release.
            if (_moveFromKeyboard) return;

            AddMoveAction();
        }

        #endregion
        #region Normal Methods
        public override void Update()
        {}

        public override void Redraw(Graphics graphics)
        {
            base.Figure.HighlightDraw(graphics, m_view.ViewHandler, _selectPen, null);

            if (_pinArray != null)
            {
                foreach (var ele in _pinArray)
                    ele.HighlightDraw(graphics, m_view.ViewHandler, _highlightPen, null);
            }

            if (_moveFromKeyboard)
            {
                if (_collCheck != null)
                {
                    // The collided figure is drawn red only when the check reports success.
                    if (_collCheck.Success)
                        _collCheck.CollisionFigure.HighlightDraw(graphics, m_view.ViewHandler, _collisionPen, null);
                }
            }
        }

        private void SaveFig()
        {
            // The as-cast yields null when the collided figure is not a PinFigure, and in that
            // case nothing is saved.
            var pinFig = _collCheck.CollisionFigure as PinFigure;

            if (pinFig == null) return;

            // The radius is set from the app setting before the ghost geometry is copied in, and
            // the bounding boxes are rebuilt after the copy.
            pinFig.Radius = CircuitAppSettings.PinPixelRadius;
            m_ghostFigure.Save(pinFig);
            m_ghostFigure.SetBoundBoxes();
        }

        private void ClearSelection()
        {
            _pinArray = null;
            _collCheck = null;
            // Returns the view to selection mode and re-renders everything so the highlights
            // disappear.
            m_view.RestoreSelectionMode();
            m_view.RenderAll(true);
        }

        private void SetPinCircle()
        { }

        private void MovePinFromKeyBoard(KeyEventArgs e)
        {
        }

        private int GetNextIndex(Keys keyCode)
        {
            int index = 0;

            return index;
        }

        #endregion
    }
}
