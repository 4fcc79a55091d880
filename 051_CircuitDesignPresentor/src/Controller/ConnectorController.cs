/*
 * Lets a user drag or resize a connector figure, with the behaviour chosen by the active
 * configuration module. A mouse press records whether a corner grip or the body was hit. Mouse
 * moves then either shift the ghost figure by the move offset or, in the Logic module, build a
 * snapped rectangle from the fixed opposite corner and reshape the ghost as a plug or jack. On
 * mouse up in Logic, a PlugControl or JackControl chosen from the schema type applies the result
 * and adds actions for connector symbols and name texts; in MFG only the grid action is added.
 * SetRelationControllers links related controllers and then saves the ghost.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CheckMoves; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.DrawLogics; (no file declares this namespace)
// using CircuitDesignPresentor.Controller.Cable; (no file declares this namespace)
// using CircuitDesignPresentor.Controller.Circuit; (no file declares this namespace)
// using CircuitDesignPresentor.Controller.Involution.Subproject.Wire; (no file declares this namespace)
using CircuitDesignPresentor.Etc;
// using CircuitDesignPresentor.Generation; (no file declares this namespace)
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Etc; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using ZenbeNex.Util.Geometry; (no file declares this namespace)
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Windows.Forms;
// using ViewLogics; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
// using CircuitDesignPresentor.Util.Schema; (no file declares this namespace)
using Rectangle2D = ZenbeNex.Kernel.Rectangle2D;
using CommPackage;
// using CircuitDesignPresentor.Models; (no file declares this namespace)
// using ZenbeNex.Test; (no file declares this namespace)
using CircuitDesignPresentor.Collision;
using System;
using AccessConfigService;
using Lemonade;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Moves and resizes connectors. In the Logic module plugs and jacks are resized by corner
    /// grips; in the MFG module the connector moves with its children and annotations.
    /// </summary>
    public partial class ConnectorController : BaseCircuitController
    {
        /// <summary>
        /// Fixed corner for a grip resize. SetStartPivotLocation sets it, and each move uses it as
        /// one corner of _refBndF; it is not snapped to the grid.
        /// </summary>
        private PointD _startPoint = PointD.Empty;
        /// <summary>
        /// Corner grips that SetGripPointsLocation places in the order top-left, top-right,
        /// bottom-right, bottom-left. Indexes 0 to 3 are used directly, so the creator must supply
        /// at least four grips.
        /// </summary>
        private List<IGripPoint> _rectGrips = new List<IGripPoint>();
        /// <summary>
        /// Rectangle dragged out during a resize, rebuilt on each move. Operator passes its current
        /// value to the plug or jack operation.
        /// </summary>
        private RectangleFigure _refBndF;
        /// <summary>
        /// Set when a body drag starts with Shift held on a single selection. It stops
        /// SetRelationControllers from linking the device controller and is passed to the mouse-up
        /// operation.
        /// </summary>
        private bool _disConnectionMode;
        private PinOwnerCollisionChecker pocChecker;

        /// <summary>
        /// In the MFG module this is true when the figure itself is in the selection; a non-body
        /// drag then moves the ghost by the raw offset instead of the grid-snapped one.
        /// </summary>
        public bool CanSelfMove { get; set; }

        public ConnectorController(ICircuitDesign design, IFigure figure)
      : base(design, figure)
        {
            IGripCreator gCreator = new RectGripCreator(12f);
            _rectGrips = gCreator.ControlGrips;
            pocChecker = new PinOwnerCollisionChecker(design, false);
            // The preview wire list must exist before any move, because CreateGhostWireAtConnector
            // adds to it and Redraw empties it.
            wireGhostFigure = new List<IFigure>();
        }

        public override void Initialize()
        {
            base.Initialize();
            // Every Initialize clears disconnection mode, including the one at the start of
            // OnMouseDown, so the mode lasts only for the drag in which Shift was seen.
            _disConnectionMode = false;
        }

        public override void SetRelationControllers()
        {
            // Logic links pin owner, inline and (unless disconnecting) device controllers; MFG
            // links children, the connection table and annotations instead.
            if (AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                CircuitControlAgent.SetPinOwnerToPinController(_design, this, Figure);
                CircuitControlAgent.SetInlineToConnectorController(_design, this, Figure);

                if (!_disConnectionMode) CircuitControlAgent.SetConnectorToDeviceController(_design, this, Figure);
            }
            else if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString()) 
            {
                if (_selService.SelectionFigures.ContainsKey(Figure.UniqueName)) CanSelfMove = true;
                CircuitControlAgent.SetObjectToChild(_design, this, Figure);
                CircuitControlAgent.SetObjectToConnectionTable(_design, this, Figure);
                CircuitControlAgent.SetObjectToAnnotation(_design, this, Figure);
            }

            // SaveGhostControlFigure runs after the links in both modules.
            SaveGhostControlFigure();
        }
        /// <summary>
        /// Null means there is nothing to do. That is the case outside the Logic module, when the
        /// schema type is neither plug nor terminal, and when no schema is found.
        /// </summary>
        private IControllerOperation Operator()
        {
            if (AccessConfiguration.ActiveModule != Apps.Logic.ToString()) return null;
            var entType = FigureSchmType();

            if (entType == EntityType.TERMINAL_PLUG)
                return new PlugControl(_design, Figure, GhostFigure, _refBndF);
            
            if (entType == EntityType.TERMINAL)
                return new JackControl(_design, Figure, GhostFigure, _refBndF);

            return null;
        }
        public override void OnKeyDown(KeyEventArgs e)
        {
            // R asks the plug or jack operation for its key action and then re-renders the whole
            // view; other keys and other connector types are ignored.
            if (e.KeyCode == Keys.R)
            {
                IControllerOperation kco = Operator();
                if (kco == null) return;

                kco.KeyDownOperate();
                _design.Presentor.View.RenderAll(true);
            }
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize runs first so that flags from the previous drag are cleared before this
            // press is classified.
            Initialize();

            if (IsNotSizeControlling)
            {
                if (AccessConfiguration.ActiveModule == Apps.Logic.ToString())
                {
                    // The grip hit test runs first; the body hit test runs only when no grip is
                    // under the cursor, so a grip on the body's edge wins over a move.
                    SetSizeControlCategory(e.Location);
                    SetStartPivotLocation();

                    // IsNotSizeControlling is read again because SetSizeControlCategory may have
                    // just set a grip category.
                    if (IsNotSizeControlling)
                    {
                        if (HitTest(e.X, e.Y))
                        {
                            CanBodyMove = true;

                            // If terminal have connected wires, set flag cablemode
                            if (ThisSingleSelection && KeyHelper.IsShiftKeyDown()) _disConnectionMode = true;
                            else _disConnectionMode = false;
                        }
                    }

                }
                if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                {
                    // There are no grips in MFG, so only a body hit starts a move.
                    if (Figure.HitTest(hitInfo, _view.ViewHandler))
                        CanBodyMove = true;
                }
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;

            var movePnt = new PointD(0, 0);
            // SetLocationOfFigureWhileMoving fills movePnt, and the resize branch below uses it as
            // the free corner of the rectangle.
            SetLocationOfFigureWhileMoving(e, ref movePnt);
            
            if (CanBodyMove)
            {
                // While segment point moves are frozen, a body drag stops here, without moving the
                // ghost or running AutoRayActor.
                if (CircuitControlAgent.FreezeSegmentPointMove) return;

                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                _ghostFigure.SetBoundBoxes();

                if (AccessConfiguration.ActiveModule == Apps.Logic.ToString())
                {   if (ControlKeys.IsShiftKeyPressed) CreateGhostWireAtConnector(); }
            }
            else
            {
                if (AccessConfiguration.ActiveModule == Apps.Logic.ToString())
                {
                    // Rebuilt from the pivot and the snapped cursor so that X1 <= X2 and Y1 <= Y2.
                    // Example: with pivot (40, 40) and cursor (12.3, 55), where snapping gives 10
                    // and 55, X swaps to X1 = 10 and X2 = 40, while Y stays Y1 = 40, Y2 = 55.
                    _refBndF = new RectangleFigure(0, 0, 0, 0);
                    _refBndF.X1 = _startPoint.X;
                    _refBndF.Y1 = _startPoint.Y;
                    _refBndF.X2 = GeometryUtil.SnapToGrid(movePnt.X, Grid);
                    _refBndF.Y2 = GeometryUtil.SnapToGrid(movePnt.Y, Grid);

                    if (_startPoint.X > movePnt.X)
                    {
                        _refBndF.X1 = GeometryUtil.SnapToGrid(movePnt.X, Grid);
                        _refBndF.X2 = _startPoint.X;
                    }

                    if (_startPoint.Y > movePnt.Y)
                    {
                        _refBndF.Y1 = GeometryUtil.SnapToGrid(movePnt.Y, Grid);
                        _refBndF.Y2 = _startPoint.Y;
                    }

                    GhostFigureUpdator();
                } else if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                {
                    var offset = _selService.FigureMoveOffset;
                    // In MFG a drag that did not hit the body still moves the ghost: by the raw
                    // offset when the figure is itself selected, otherwise by the grid offset.
                    _ghostFigure.Move(CanSelfMove? offset.OneTickLogicalMovement: offset.OneTickGridLogicalMovement);
                }
            }
            // AutoRayActor runs only on moves flagged TickGridMovement, for body moves and resizes
            // alike.
            if (TickGridMovement) AutoRayActor.Do(_ghostFigure, CanBodyMove);
        }

        /// <summary>
        /// Runs on each Shift body move in Logic. The polylines last only until the next Redraw,
        /// which clears the list.
        /// </summary>
        private void CreateGhostWireAtConnector()
        {
            // Pairs the ghost's child pins with the pins of the figure it touches, by index, to
            // preview wires, up to the shorter of the two lists.
            var constraint = pocChecker.ChildPins(FindQueries.Schm(_design, _ghostFigure));
            var ifConnectConstraint = new List<IFigure>();
            // The touched figure's pins are collected only when the connector touches another
            // figure's edge, that is when the result is anything but default_keep. Otherwise the
            // outer list stays empty and no wire is previewed.
            var keep = pocChecker.CheckContactConnectorEdge(Figure);
            if (keep != ContactConnectorDirection.default_keep)
                ifConnectConstraint = pocChecker.ChildPins(FindQueries.Schm(_design, pocChecker.SelectFigure));

            if (constraint != null && ifConnectConstraint != null)
            {
                for (int i = 0; i < ifConnectConstraint.Count && i < constraint.Count; i++)
                {
                    // Each preview wire is a two-point polyline from the touched pin's center to
                    // the ghost pin's center; for example, 3 ghost pins and 2 touched pins give 2
                    // wires.
                    var innerPinBnd = new PointD(constraint[i].FitBox.CenterX, constraint[i].FitBox.CenterY);
                    var outerPinBnd = new PointD(ifConnectConstraint[i].FitBox.CenterX, ifConnectConstraint[i].FitBox.CenterY);
                    var figurePoints = new List<PointD>();
                    figurePoints.Add(outerPinBnd);
                    figurePoints.Add(innerPinBnd);
                    wireGhostFigure.Add(new PolylineFigure(figurePoints.ToArray()));
                }
            }
        }
  

        public override void OnMouseUp(MouseEventArgs e)
        {
            // Nothing happens unless the drag covered grid movement and was a valid move.
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;

            // Edge contact is evaluated on the real figure before any module-specific step, in
            // both modules.
            pocChecker.ContactConnectorEdge(Figure);

            if (AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                IControllerOperation c = Operator();
                if (c == null) return;

                c.MouseUpOperate(SizeCatagory, _disConnectionMode);
                // When the operation reports no action, the method returns before any follow or
                // grid action is added.
                if (!c.ExcuteAction) return;

                if (CanBodyMove)
                {
                    // Only body moves carry the connector symbol and name text along; resizes add
                    // just the grid action.
                    AddFollowSymbolMoveActionsByMove(CircuitLayerCategory.SCHM_CONNECTOR_SYMBOL);
                    AddFollowTxtMoveActionsByMove(CircuitLayerCategory.SCHM_CONNECTOR_NAME_TEXT);
                }

                AddGridAction();
            }
            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                AddGridAction();
            }
        }

        public override void Redraw(System.Drawing.Graphics graphics)
        {
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);

            // Grips are drawn at their last positions, which Update and SetSizeControlCategory
            // refresh.
            foreach (var g in _rectGrips) g.Draw(graphics, _view.ViewHandler);

            if (IsControllingTriggered)
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);


            if (wireGhostFigure != null)
            {
                foreach (var f in wireGhostFigure) f.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);
                // Cleared after drawing so that each preview shows only the wires from the latest
                // move.
                wireGhostFigure.Clear();
            }

            LayoutAlgorithm.AutoRouter.Draw(Figure.UniqueName, graphics, _view.ViewHandler);

            AutoRayActor.Draw(graphics, _view.ViewHandler, Figure);

        }

        public override void Update()
        {
            SetGripPointsLocation();
        }

        private void SetSizeControlCategory(System.Drawing.Point mouseClickPoint)
        {
            SetGripPointsLocation();

            foreach (var g in _rectGrips)
            {
                // The first grip containing the click sets the category and ends the loop; with no
                // hit this loop leaves the category untouched.
                if (g.Contains(_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
                {
                    SizeCatagory = g.TagIndex;
                    break;
                }
            }
        }

        /// <summary>
        /// Puts the grip centers on the fit box corners, so the grips follow the figure after moves
        /// and resizes once Update runs.
        /// </summary>
        private void SetGripPointsLocation()
        {
            double left = Figure.FitBox.Left;
            double right = Figure.FitBox.Right;
            double top = Figure.FitBox.Top;
            double bottom = Figure.FitBox.Bottom;

            var pnt1 = new PointD(left, top);
            var pnt2 = new PointD(right, top);
            var pnt3 = new PointD(right, bottom);
            var pnt4 = new PointD(left, bottom);

            _rectGrips[0].SetCenterPoint(ref pnt1);
            _rectGrips[1].SetCenterPoint(ref pnt2);
            _rectGrips[2].SetCenterPoint(ref pnt3);
            _rectGrips[3].SetCenterPoint(ref pnt4);
        }
        private void SetStartPivotLocation()
        {
            // SizeCatagory is the tag of the dragged grip: grips 0 to 3 carry the tags TopLeft to
            // BottomLeft (1 to 4), and the pivot is the grip opposite the dragged one.
            var category = (RectControlCategory)SizeCatagory;
            // Nothing is set when no grip was hit.
            if (category == RectControlCategory.None) return;

            double offset = 0.0f;
            var schmType = FigureSchmType();

            if (schmType == EntityType.TERMINAL)
            {
                // For a terminal, the pivot is shifted by the horizontal gap between the pin
                // placement bound and the fit box. Other types use offset 0, which gives the exact
                // opposite corner.
                Rectangle2D pinFitBox = GeometryHelper.ExtractPinPlacementBound(Figure, (int)schmType);
                IRectangle2D fitBndF = Figure.FitBox;
                offset = pinFitBox.X - fitBndF.X;
            }

            // Example: with fit box corners (10, 20) and (50, 60) and offset 4, dragging TopLeft
            // takes grip 2 at (50, 60) and gives the pivot (46, 64).
            if (category == RectControlCategory.TopLeft)
            {
                _startPoint.X = _rectGrips[2].CenterPointX - offset;
                _startPoint.Y = _rectGrips[2].CenterPointY + offset;

            }

            if (category == RectControlCategory.TopRight)
            {
                _startPoint.X = _rectGrips[3].CenterPointX + offset;
                _startPoint.Y = _rectGrips[3].CenterPointY + offset;
            }

            if (category == RectControlCategory.BottomRight)
            {
                _startPoint.X = _rectGrips[0].CenterPointX + offset;
                _startPoint.Y = _rectGrips[0].CenterPointY - offset;
            }

            if (category == RectControlCategory.BottomLeft)
            {
                _startPoint.X = _rectGrips[1].CenterPointX - offset;
                _startPoint.Y = _rectGrips[1].CenterPointY - offset;
            }

        }

        private void GhostFigureUpdator()
        {
            // Does nothing until the first resize move has built _refBndF.
            if (_refBndF == null) return;

            var entType = FigureSchmType();
            IFigure ghost = null;

            if (entType == EntityType.TERMINAL_PLUG)
            {
                // Plug and jack ghosts are rebuilt from the rectangle using the current figure's
                // direction; for any other type the ghost stays unchanged.
                var dir = DirectionUtil.GetPlugDirection(_figure);
                ghost = GeometryHelper.ConvertPlugConnectorFigure(_design, _refBndF, dir, false);
            }

            if (entType == EntityType.TERMINAL)
            {
                var dir = DirectionUtil.GetJackDirection(_design, _figure, true);
                ghost = GeometryHelper.ConvertJackConnectorFigureByInnerBnd(_design, _refBndF, dir, false);
            }

            if (ghost == null) return;

            // The new shape is saved into the existing ghost, and its bounds are recomputed so
            // that later moves and Redraw use the resized outline.
            _ghostFigure.Save(ghost);
            _ghostFigure.SetBoundBoxes();
        }

        private EntityType FigureSchmType()
        {
            // A missing schema maps to EntityType.empty, which matches neither plug nor terminal,
            // so the callers do nothing.
            var schm = FindQueries.Schm(_design, _figure.UniqueName);
            if (schm == null) return EntityType.empty;

            return (EntityType)schm.Type;
        }


    }
}
