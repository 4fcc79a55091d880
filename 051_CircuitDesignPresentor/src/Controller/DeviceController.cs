/*
 * Handles mouse interaction for a selected device figure, either moving its body or resizing it
 * from a corner grip. On mouse down, the corner grips are first placed on the figure's fit box and
 * hit-tested to choose the resize corner; otherwise a hit on the body enables a move. A
 * Shift-press on a single selection also turns on disconnection mode. While the mouse moves, the
 * ghost figure is either shifted by the one-tick grid offset or, for plain devices, rebuilt from a
 * rectangle that spans the fixed opposite corner and the snapped mouse point. On mouse up, a
 * resize is validated and queued through DeviceResizingUpdator, a move links pins and wires, and
 * both paths end by adding the grid action.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;

using GuiLabs.Undo;
using Lemonade;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Util;

using CommPackage;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Update.SizeChange;
using CircuitDesignPresentor.Etc;

using Connectivity = CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// 제품(Device)에 대한 컨트롤러
    /// </summary>
    public class DeviceController : BaseCircuitController
    {
        /// <summary>
        /// Fixed pivot for a resize drag: the corner opposite the grabbed grip. It is set on mouse
        /// down and read on every mouse move.
        /// </summary>
        private PointD _startPoint = PointD.Empty;
        /// <summary>
        /// Rectangle rebuilt on each resize move; it is handed to DeviceResizingUpdator on mouse
        /// up.
        /// </summary>
        private RectangleFigure _refBndF;
        private List<IGripPoint> _rectGrips = new List<IGripPoint>();
        private PointD[] _rect4Points = { PointD.Empty, PointD.Empty, PointD.Empty, PointD.Empty };
        /// <summary>
        /// True only after a Shift-press on the body of a single selection; while set, LinkData is
        /// skipped on mouse up.
        /// </summary>
        private bool _disconnectionMode;
        /// <summary>
        /// Entity type resolved once when the controller is built; OnMouseUp uses it to decide
        /// whether resizing is allowed.
        /// </summary>
        private EntityType _subType;
        public DeviceController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            IGripCreator rectCreator = new RectGripCreator(12);
            // SetGripPointsLocation reads indices 0 to 3 of this list as top-left, top-right,
            // bottom-right and bottom-left.
            _rectGrips = rectCreator.ControlGrips;
            _subType = SubType();
        }

        /// <summary>
        /// 다음을 수행한다.
        /// 1) base.Initialize() 호출
        /// 2) _disconnectionMode를 디폴트값(false)으로 설정
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _disconnectionMode = false;
        }

        #region For Design

        /// <summary>
        /// 다음의 객체에 대한 컨트롤러를 찾아내어 서로 연관시킴
        /// 1) '연결' Pin --> owner Device
        /// 2) Device --> '연결' Pin
        /// </summary>
        public override void SetRelationControllers()
        {
            CircuitControlAgent.SetPinOwnerToPinController(_design, this, Figure);
            CircuitControlAgent.SetDeviceToConnectorController(_design, this, Figure);
            SaveGhostControlFigure();
        }
        #endregion
        #region For Event
        public override void OnKeyDown(KeyEventArgs e)
        {
        }
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            this.Initialize();
            // The grip hit test must run before SetStartPivotLocation, because the pivot is chosen
            // from the SizeCatagory it sets.
            SetSizeControlCategory(e.Location);
            SetStartPivotLocation();
            if (IsNotSizeControlling)
            {
                if (HitTest(e.X, e.Y))
                {
                    CanBodyMove = true;
                    if (ThisSingleSelection && KeyHelper.IsShiftKeyDown())
                    {
                        // Disconnection mode can only be switched on here, and Initialize above
                        // clears it again on every press.
                        _disconnectionMode = true;
                    }
                }
            }
        }
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;	// 이 라인 반드시 있어야 함!!!
            double gridStepX = _design.Sheet.GridStepX;
            double gridStepY = _design.Sheet.GridStepY;
            PointD mousePointInCadCoord = new PointD(0, 0);
            // The mouse pixel position is converted into CAD coordinates using the sheet's grid
            // steps before any geometry is built.
            ViewUtil.ConvertToCadCoord(_view, e.Location, ref mousePointInCadCoord, gridStepX, gridStepY);
            if (CanBodyMove)
            {
                // While segment point moves are frozen by the agent, the ghost stays where it is.
                if (CircuitControlAgent.FreezeSegmentPointMove) return;
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                _ghostFigure.SetBoundBoxes();
            }
            else
            {
                // This checks the current type again on every move rather than using the cached
                // _subType; only plain Device figures rebuild the ghost from the dragged rectangle.
                if (SubType() == EntityType.Device)
                {
                    _refBndF = new RectangleFigure(0, 0, 0, 0);
                    _refBndF.X1 = _startPoint.X;
                    _refBndF.Y1 = _startPoint.Y;
                    _refBndF.X2 = GeometryUtil.SnapToGrid(mousePointInCadCoord.X, Grid);
                    _refBndF.Y2 = GeometryUtil.SnapToGrid(mousePointInCadCoord.Y, Grid);
                    // Normalises the rectangle so X1<=X2 and Y1<=Y2 when the drag crosses the
                    // pivot. With pivot (10,10) and mouse (4,7) the rectangle becomes
                    // (4,7)-(10,10). The swapped corner is snapped to the grid as well.
                    if (_startPoint.X > mousePointInCadCoord.X)
                    {
                        _refBndF.X1 = _refBndF.X2;
                        _refBndF.X2 = _startPoint.X;
                    }
                    if (_startPoint.Y > mousePointInCadCoord.Y)
                    {
                        _refBndF.Y1 = _refBndF.Y2;
                        _refBndF.Y2 = _startPoint.Y;
                    }
                    // The figure's current rotation angle is turned into a Direction, so the
                    // rebuilt device keeps its orientation.
                    Direction dir = DirectionUtil.GetDirectionFromAngle(_figure.RotationAngle);
                    IFigure fig = GeometryHelper.GetDeviceFigure(_design, _refBndF, dir);
                    _ghostFigure.Save(fig);
                    _ghostFigure.SetBoundBoxes();
                }
            }
            // Runs only on moves that crossed a grid tick, so the ray helper updates once per grid
            // step rather than once per pixel.
            if (TickGridMovement) AutoRayActor.Do(_ghostFigure, CanBodyMove);
        }
        public override void OnMouseUp(MouseEventArgs e)
        {
            // A click without grid movement, or an invalid move, adds no actions at all.
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;
            // Resizing applies only to plain Device figures (from the cached type) whose press
            // landed on a grip; -1 means no grip was hit.
            if (_subType == EntityType.Device && SizeCatagory != -1)
            {
                List<AbstractAction> resizingAction = new List<AbstractAction>();
                DeviceResizingUpdator updator = new DeviceResizingUpdator(_design, Figure, _refBndF);
                if (updator.Do(resizingAction))
                {
                    // The resize actions are not run here; they are queued on the selection
                    // service to run after mouse up.
                    foreach (AbstractAction action in resizingAction)
                        _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
                }
                else
                {
                    // When the resize is rejected, an error line is written and the method returns
                    // before any link or grid action is added.
                    _design.App.AppendOutputTxt(MenuStrings.LABEL_ERROR_STR);
                    return;
                }
            }
            if (CanBodyMove)
            {
                if (!_disconnectionMode) LinkData();
                // Pin-number texts and symbol icons that follow the device get their own move
                // actions, whether or not linking ran.
                AddFollowTxtMoveActionsByMove(CircuitLayerCategory.PinNo);
                AddFollowSymbolMoveActionsByMove(CircuitLayerCategory.SymbolIcon);
            }
            AddGridAction();
        }
        public override void Redraw(Graphics graphics)
        {
            // Drawing order: the highlight, then the grips, then the ghost while a drag is active,
            // and finally the router and ray overlays on top.
            this.Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);


            foreach (IGripPoint gripPoint in _rectGrips)
                gripPoint.Draw(graphics, _view.ViewHandler);

            if (IsControllingTriggered)
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);


            LayoutAlgorithm.AutoRouter.Draw(this.Figure.UniqueName, graphics, _view.ViewHandler);


            AutoRayActor.Draw(graphics, _view.ViewHandler, this.Figure);
        }
        #endregion
        public override void Update()
        {
            SetGripPointsLocation();
        }
        /// <summary>
        /// Leaves SizeCatagory unchanged when no grip contains the click point. When grips overlap,
        /// the first one that contains it wins.
        /// </summary>
        private void SetSizeControlCategory(Point mouseClickPoint)
        {
            SetGripPointsLocation();
            foreach (IGripPoint gripPoint in _rectGrips)
            {
                if (gripPoint.Contains(_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
                {
                    SizeCatagory = gripPoint.TagIndex;
                    break;
                }
            }
        }
        /// <summary>
        /// Grip centres follow the figure's current fit box, so this must run after any change to
        /// the figure and before grip hit tests.
        /// </summary>
        private void SetGripPointsLocation()
        {
            // x1, y1, x2, y2를 업데이트 한다.
            double x1 = Figure.FitBox.Left;
            double x2 = Figure.FitBox.Right;
            double y1 = Figure.FitBox.Top;
            double y2 = Figure.FitBox.Bottom;
            PointD topLeft = new PointD(x1, y1);
            PointD topRight = new PointD(x2, y1);
            PointD bottomRight = new PointD(x2, y2);
            PointD bottomLeft = new PointD(x1, y2);
            _rectGrips[0].SetCenterPoint(ref topLeft);
            _rectGrips[1].SetCenterPoint(ref topRight);
            _rectGrips[2].SetCenterPoint(ref bottomRight);
            _rectGrips[3].SetCenterPoint(ref bottomLeft);
        }
        /// <summary>
        /// Copies the centre of the diagonally opposite grip, for example TopLeft gives grip 2
        /// (bottom-right). With category None, the previous _startPoint is kept.
        /// </summary>
        private void SetStartPivotLocation()
        {
            RectControlCategory cat = (RectControlCategory)SizeCatagory;
            if (cat == RectControlCategory.None) return;

            if (cat == RectControlCategory.TopLeft)
            {
                _startPoint.X = _rectGrips[2].CenterPointX ;
				_startPoint.Y = _rectGrips[2].CenterPointY ;
            }
            else if (cat == RectControlCategory.TopRight)
            {
                _startPoint.X = _rectGrips[3].CenterPointX ;
				_startPoint.Y = _rectGrips[3].CenterPointY ;
            }
            else if (cat == RectControlCategory.BottomRight)
            {
                _startPoint.X = _rectGrips[0].CenterPointX ;
				_startPoint.Y = _rectGrips[0].CenterPointY ;
            }
            else if (cat == RectControlCategory.BottomLeft)
            {
                _startPoint.X = _rectGrips[1].CenterPointX ;
				_startPoint.Y = _rectGrips[1].CenterPointY ;
            }
        }
        /// <summary>
        /// Device 이동시 연결된 Pin 및 Segment 처리
        /// </summary>
        private void LinkData()
        {
            // Checks where the moved device's pins land. If the check fails, no link actions are
            // added.
            PinOwnerCollisionChecker deviceCollisionChecker = new PinOwnerCollisionChecker(_design,false);
            deviceCollisionChecker.Execute(_figure, EntityType.Device);
            if (!deviceCollisionChecker.Success) return;
            List<IFigure> hitPlugList = new List<IFigure>(deviceCollisionChecker.HitPlugs.Values);
            Dictionary<string, SegmentPointLinkerInfo> segPointLinkInfoMap = _design.BatchActionPool.SegmentPointLinkerInfoMap;
            Dictionary<string, PinOwnerLinkerInfo> pinPinOwnerLinkInfoMap = _design.BatchActionPool.PinOwnerLinkerInfoMap;
            // Both linker helpers write into the design's shared batch action pool maps rather
            // than running actions directly.
            CircuitLinkHelper.AddPinAndWireLinkerActions(_design, segPointLinkInfoMap, deviceCollisionChecker, _figure);
            CircuitLinkHelper.AddDeviceAndPlugLinkerActions(_design, pinPinOwnerLinkInfoMap, _figure, hitPlugList, true);
            return;
        }

        /// <summary>
        /// A figure with no schematic connection is treated as a plain Device; otherwise the
        /// connection's stored type is cast to EntityType.
        /// </summary>
        private EntityType SubType()
        {
            Connectivity.SchmConn schmConn = FindQueries.Schm(_design, _figure);
            if (schmConn == null) return EntityType.Device;
            return (EntityType)schmConn.Type;
        }
    }
}
