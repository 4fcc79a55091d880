/*
 * Handles mouse and keyboard editing of a connector figure, with the behaviour split by the active
 * module. In TD, a mouse-down picks either one of four corner grips to resize from or a body hit
 * to move. Dragging rebuilds a grid-snapped reference rectangle from the pivot corner to the
 * cursor and reshapes the ghost into a plug or jack outline. On release, a PlugControl or
 * JackControl decides whether actions get recorded. In DM the ghost is only moved, and a grid
 * action is added on release. Redraw paints the figure, the grips, the ghost and the auto-router
 * preview for the figure's unique name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Drawing;
using CircuitDesignPackage.Drawing.Connection;
using CircuitDesignPackage.Drawing.Symbol;
using CircuitDesignPackage.Drawing.Text;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.CustomizedControl;
using CircuitDesignPresentor.Util;
using DevExpress.XtraSpreadsheet;
using CircuitDesignPackage.Properties;
using System.Xml.Linq;
using ZenbeNex.Util;
using LayoutAlgorithm;

namespace CircuitDesignPresentor.Controller
{
    public class ConnectorController : BaseCircuitController
    {
        /// <summary>
        /// Reference rectangle for a TD resize drag; it is rebuilt on each mouse move and passed to
        /// the plug or jack operation.
        /// </summary>
        RectangleFigure         _refBndF;        
        /// <summary>
        /// Set only in TD, when a single selection is grabbed by its body with Shift held; it stops
        /// the device controller being attached.
        /// </summary>
        bool                    _disConnectionMode;


        private bool _canSelfMove;
        public bool CanSelfMove { get { return _canSelfMove; } set { _canSelfMove = value; } }

        /// <summary>
        /// Corner the resize rectangle is anchored to; SetStartPivotLocation fills it when a grip
        /// is pressed.
        /// </summary>
        PointD                  _startPoint = PointD.Empty;
        List<IGripPoint>        _rectGrips       = new List<IGripPoint>();

        public ConnectorController(ICircuitDesign design, IFigure figure) : base(design, figure)
        {            
            // SetGripPointsLocation indexes grips 0 to 3, so the creator must supply at least four
            // control grips.
            IGripCreator gripCreator = new RectGripCreator(12f);
            _rectGrips = gripCreator.ControlGrips;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Cleared on every mouse-down, so the Shift state is judged fresh for each press.
            _disConnectionMode = false;
        }

        public override void SetRelationControllers()
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.TD.ToString())
            {
                CircuitControlAgent.SetPinOwnerToPinController(_design, this,         Figure);   // 핀은 선택 되도록
                CircuitControlAgent.SetInlineToConnectorController(_design, this,     Figure);   // 인라인도 선택 되도록
                                
                if(!_disConnectionMode)
                    CircuitControlAgent.SetConnectorToDeviceController(_design, this, Figure);       // 커넥터 옮길 때 단자대도 따라 이동
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DM.ToString())
            {
                // In DM, a connector that is itself selected moves by unsnapped offsets when it is
                // not body-dragged; see OnMouseMove.
                if (_selService.SelectionFigures.ContainsKey(Figure.UniqueName))
                    CanSelfMove = true;

                CircuitControlAgent.SetObjectToChild(_design, this,         Figure);
                CircuitControlAgent.SetObjectToConnectionTable(_design, this,     Figure);
                CircuitControlAgent.SetObjectToAnnotation(_design,this,    Figure);
            }

            // Runs after the related controllers are attached, in either module.
            SaveGhostControlFigure();
        }

        /// <summary>
        /// Only TD connectors of plug or jack type get an operation; any other type, or a missing
        /// schematic record, yields null.
        /// </summary>
        IControllerOperation Operator()
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule != Apps.TD.ToString())
                return null;

            EntityType st = FigureSchmType();

            if(st == EntityType.TD_PLUG_CONN)
                return new PlugControl(_design, Figure, GhostFigure, _refBndF);

            else if (st == EntityType.TD_JACK_CONN)
                return new JackControl(_design, Figure, GhostFigure, _refBndF);

            return null;
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            // Only R is handled, and only for plug or jack connectors in TD; the view is then
            // fully re-rendered.
            if (e.KeyCode == Keys.R)
            {
                IControllerOperation ctlOp = Operator();
                if (ctlOp == null)
                    return;

                ctlOp.KeyDownOperate();

                _design.Presentor.View.RenderAll(true);
            }
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize runs before the hit tests so that the flags start from a known state on
            // each press.
            Initialize();

            if (IsNotSizeControlling)
            {
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.TD.ToString())
                {
                    // The grip test must come first: the pivot depends on the chosen category, and
                    // a body hit is only checked when no grip was pressed.
                    SetSizeControlCategory(e.Location);
                    SetStartPivotLocation();

                    if (IsNotSizeControlling)
                    {
                        if (HitTest(e.X, e.Y))
                        {
                            CanBodyMove = true;

                            // Shift with one selected connector starts a move that does not drag
                            // the attached terminal block along.
                            if (ThisSingleSelection && Lemonade.KeyHelper.IsShiftKeyDown())
                                _disConnectionMode = true;
                            else
                                _disConnectionMode = false;
                        }
                    }
                }
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DM.ToString())
                {
                    if (Figure.HitTest(hitInfo, _view.ViewHandler))
                        CanBodyMove = true;
                }
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            // Without a triggered resize or move, moves only refresh nothing.
            if (IsNotControllingTriggered) return;

            PointD currPt = new PointD(0, 0);

            double gridX = _design.Sheet.GridStepX;
            double gridY = _design.Sheet.GridStepY;


            // Cursor is converted to CAD coordinates using the sheet grid steps.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref currPt, gridX, gridY);

            if (CanBodyMove) // 본체가 이동할 때
            {
                if (CircuitControlAgent.FreezeSegmentPointMove) // 제어에 의해서 연결선을 끌고가지 않도록
                    return;


                // The ghost follows the grid-step offset from the selection service, and its bound
                // boxes are refreshed so that later hit and draw calls use the new position.
                this._ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                this._ghostFigure.SetBoundBoxes();

                double dx = _selService.FigureMoveOffset.OneTickGridLogicalMovementX;
                double dy = _selService.FigureMoveOffset.OneTickGridLogicalMovementY;

                // The same grid offsets go to the auto-router under the figure's unique name;
                // Redraw draws that router preview with the same key.
                LayoutAlgorithm.AutoRouter.Update(Figure.UniqueName, dx, dy);
            }
            else
            {
                if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.TD.ToString())
                {
                    // A new rectangle on each move. With a start X of 40 and a cursor X that snaps
                    // to 20, X1 becomes 20 and X2 becomes 40.
                    _refBndF = new RectangleFigure(0, 0, 0, 0);

                    _refBndF.X1 = _startPoint.X;
                    _refBndF.Y1 = _startPoint.Y;

                    _refBndF.X2 = GeometryUtil.SnapToGrid(currPt.X, Grid);
                    _refBndF.Y2 = GeometryUtil.SnapToGrid(currPt.Y, Grid);

                    // When the cursor is left of or above the pivot, the snapped cursor value
                    // becomes the low edge.
                    if (_startPoint.X > currPt.X)
                    {
                        _refBndF.X1 = GeometryUtil.SnapToGrid(currPt.X, Grid);
                        _refBndF.X2 = _startPoint.X;
                    }

                    if (_startPoint.Y > currPt.Y)
                    {
                        _refBndF.Y1 = GeometryUtil.SnapToGrid(currPt.Y, Grid);
                        _refBndF.Y2 = _startPoint.Y;
                    }

                    GhostFigureUpdator();
                }
                else if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DM.ToString())
                {
                    IFigureMoveOffset ffo = _selService.FigureMoveOffset;

                    // A connector marked CanSelfMove follows the raw offset; others follow the
                    // grid-snapped one.
                    _ghostFigure.Move(CanSelfMove ? ffo.OneTickLogicalMovement : ffo.OneTickGridLogicalMovement);
                }
            }

            // The ray helper runs only on a tick that crossed a grid step, and it is told whether
            // this is a body move.
            if(TickGridMovement)
                Etc.AutoRayActor.Do(_ghostFigure, CanBodyMove);
        }
        
        public override void OnMouseUp(MouseEventArgs e)
        {
            // Nothing is recorded unless the drag covered at least a grid movement and was judged
            // valid.
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;

            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.TD.ToString())
            {
                IControllerOperation ctlOp = Operator();
                if (ctlOp == null)
                    return;

                // The operation receives the grabbed corner category and the disconnection flag,
                // and sets ExcuteAction.
                ctlOp.MouseUpOperate(SizeCatagory, _disConnectionMode);

                // When the operation declines, no follow moves and no grid action are added.
                if (!ctlOp.ExcuteAction)
                    return;

                // Only a body move drags code symbols and cable-name texts along; a resize does
                // not.
                if (CanBodyMove)
                {
                    AddFollowSymbolMoveActionsByMove(CircuitLayerCategory.Code);
                    AddFollowTxtMoveActionsByMove(CircuitLayerCategory.CblNms);
                }

                AddGridAction();
            }
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.DM.ToString())
            {
                // DM records just the grid action, with no plug or jack operation.
                AddGridAction();
            }
        }

        public override void Redraw(Graphics graphics)
        {
            // Grips are drawn every redraw; the ghost is drawn only during an active resize or
            // move.
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);

            foreach (IGripPoint gripPoint in _rectGrips)
                gripPoint.Draw(graphics, _view.ViewHandler);            

            if (IsControllingTriggered)
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);

            LayoutAlgorithm.AutoRouter.Draw(this.Figure.UniqueName, graphics, _view.ViewHandler);
            Etc.AutoRayActor.Draw(graphics, _view.ViewHandler, this.Figure);
        }

        public override void Update()
        {
            SetGripPointsLocation();
        }

        void SetSizeControlCategory(Point mouseClickPoint)
        {
            SetGripPointsLocation();

            // The first grip under the click wins. If none contains it, SizeCatagory is left as it
            // was.
            foreach (IGripPoint gripPoint in _rectGrips)
            {
                if (gripPoint.Contains(_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
                {
                    SizeCatagory = gripPoint.TagIndex;
                    break;
                }                    
            }            
        }

        void SetGripPointsLocation()
        {
            // 연결자는 외부 경계상자에 컨트롤 그립이 표현된다.
            double bl = Figure.FitBox.Left;
            double br = Figure.FitBox.Right;

            double bt = Figure.FitBox.Top;
            double bb = Figure.FitBox.Bottom;

            PointD lefttop   = new PointD(bl, bt);
            PointD righttop  = new PointD(br, bt);
            PointD rightbtm   = new PointD(br, bb);
            PointD leftbtm   = new PointD(bl, bb);

            // Grip order is left-top, right-top, right-bottom, left-bottom; SetStartPivotLocation
            // relies on these indices.
            _rectGrips[0].SetCenterPoint(ref lefttop);
            _rectGrips[1].SetCenterPoint(ref righttop);
            _rectGrips[2].SetCenterPoint(ref rightbtm);
            _rectGrips[3].SetCenterPoint(ref leftbtm);
        }

        void SetStartPivotLocation()
        {
            RectControlCategory ctrl = (RectControlCategory)SizeCatagory;

            if (ctrl == RectControlCategory.PivotNone)
                return;

            // Offset stays 0 for plugs, so their pivot is exactly the grip centre.
            double   offset = 0;
            EntityType st = FigureSchmType();

            if (st == EntityType.TD_JACK_CONN)
            {
                Rectangle2D plcBnd = GeometryHelper.ExtractPinPlacementBound(Figure, (int)st);
                IRectangle2D fitBnd = Figure.FitBox;
                // For a jack, offset is how far the pin placement bound starts right of the fit
                // box.
                offset = plcBnd.X - fitBnd.X;
            }

            // Each pivot is shifted inward horizontally, and by the same amount vertically: plus
            // for bottom grips, minus for top grips. For Pivot3 with a grip at (100, 20) and
            // offset 5, the start point is (95, 25).
            if (ctrl == RectControlCategory.Pivot3)
            {
                _startPoint.X = _rectGrips[2].CenterPointX - offset;
                _startPoint.Y = _rectGrips[2].CenterPointY + offset;
            }
            if (ctrl == RectControlCategory.Pivot4)
            {
                _startPoint.X = _rectGrips[3].CenterPointX + offset;
                _startPoint.Y = _rectGrips[3].CenterPointY + offset;
            }
            if (ctrl == RectControlCategory.Pivot1)
            {
                _startPoint.X = _rectGrips[0].CenterPointX + offset;
                _startPoint.Y = _rectGrips[0].CenterPointY - offset;
            }
            if (ctrl == RectControlCategory.Pivot2)
            {
                _startPoint.X = _rectGrips[1].CenterPointX - offset;
                _startPoint.Y = _rectGrips[1].CenterPointY - offset;
            }
        }

        void GhostFigureUpdator()
        {            
            // Nothing happens before a resize move has built the reference rectangle.
            if (_refBndF == null) return;

            EntityType et = FigureSchmType();

            IFigure ghost = null;
            Direction dir;

            if (et == EntityType.TD_PLUG_CONN)
            {
                // Plugs keep their current direction and are rebuilt from the rectangle as outer
                // bounds, while jacks treat it as the inner bound.
                dir = DirectionUtil.GetPlugDirection(this._figure);
                ghost = GeometryHelper.ConvertPlugConnectorFigure(_design, _refBndF, dir, false);
            }
            if (et == EntityType.TD_JACK_CONN)
            {
                dir = DirectionUtil.GetJackDirection(_design, _figure, true);
                ghost = GeometryHelper.ConvertJackConnectorFigureByInnerBnd(_design, _refBndF, dir, false);
            }

            // Types other than plug or jack leave the ghost unchanged.
            if (ghost == null)
                return;

            // The ghost copies the rebuilt shape, and its bound boxes are refreshed so that the
            // highlight draw matches.
            this._ghostFigure.Save(ghost);
            this._ghostFigure.SetBoundBoxes();
        }

        EntityType FigureSchmType()
        {
            SchmConn sc = FindQueries.Schm(_design, _figure.UniqueName);
            // -1 matches no entity type, so callers treat a missing schematic record as neither
            // plug nor jack.
            if (sc == null) return (EntityType)(-1);
            return (EntityType)sc.Type;
        }
    }
}
