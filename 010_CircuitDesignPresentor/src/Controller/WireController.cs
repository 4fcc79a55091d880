using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;

using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
// using CircuitDesignPresentor.Display; (no file declares this namespace)
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Update;

using GuiLabs.Undo;

using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.Display; (no file declares this namespace)
using ZenbeNex.Controller;

// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// 연결선의 작업 제어를 담당하는 클래스.
    /// </summary>
    public class WireController : BaseCircuitController
    {
        #region Private Fields

        private ILineSegment _segment = null;
        private ILineSegment _ghostSegment = null;

        IGripPoint _gripOne = null;
        IGripPoint _gripTwo = null;

        // 연결선의 대상 핀, 연결 대상 핀이 없는 경우에는 둘 모두 null을 가진다.
        // 핀 생성이 가능한 경우, 이전 부모 객체는 있는 경우, 새로운 부모 객체는 null인 상태로 갖는다.
        private Pair<IFigure, IFigure> _connectablePins = null;

        // 핀 생성이 가능한 객체와 그 핀이 확장되는 방향(PointD)을 갖는다.
        private Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>> _creatablePins = null;

        // 기존에 연결된 핀과 연결이 해제된 핀이 있는지 확인한다.
        private Pair<SchmConn, SchmConn> _disConnPins = null; // null인 상태로 유지된다면 이동되지 않는다.
        private Pair<SchmConn, SchmConn> _connPins = null;

        // Collision Find에 사용되는 필터.
        private PinCollisionFilter _pinCollFilter;
        private PinCreatableParentFilter _pinCreatableFilter;

        private ContactFlags _oneCfs = new ContactFlags();
        private ContactFlags _twoCfs = new ContactFlags();

        // 이동 중 양 단 점과 충돌하는 핀.
        private Pair<IFigure, IFigure> _interactiveCollidePins = new Pair<IFigure, IFigure>();

        // 대상 이동 세그먼트의 양 단 점의 이동 여부를 나타낸다.
        private bool _moveOne; 
        private bool _moveTwo;

        // 대상 세그먼트가 핀에 연결된 상태에서 선택된 상태라면 이동이 불가능하도록 한다.
        private bool _unableWireMove;

        #endregion Private Fields

        #region Constructor

        public WireController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _segment = Figure as ILineSegment; // 세그먼트 Figure가 됨.
            _ghostSegment = _ghostFigure as ILineSegment;

            _gripOne = new RectGripPoint(12, 1);
            _gripTwo = new RectGripPoint(12, 2);

            _connectablePins = new Pair<IFigure, IFigure>();
            _connPins = new Pair<SchmConn, SchmConn>();
            _disConnPins = new Pair<SchmConn, SchmConn>();

            _pinCollFilter = new PinCollisionFilter(design);

            _creatablePins = new Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>>();
            _pinCreatableFilter = new PinCreatableParentFilter(design);
        }

        #endregion Constructor

        #region Override Methods

        public override void Initialize()
        {
            base.Initialize();

            MovePointOne = false;
            MovePointTwo = false;

            _pinCollFilter.Clear();
            _unableWireMove = false;

            // 플래그 초기화.
            _oneCfs.Clear();
            _twoCfs.Clear();

            // 연결선과 가이드 초기화.
            _connPins.FirstItem = null;
            _connPins.SecondItem = null;

            _disConnPins.FirstItem = null;
            _disConnPins.SecondItem = null;

            // Collide Highlighting 초기화.
            _connectablePins.FirstItem = null;
            _connectablePins.SecondItem = null;

            // Creatable Outline 초기화.
            _creatablePins.FirstItem = null;
            _creatablePins.SecondItem = null;

            // Interactive Collide Highlighting 초기화.
            _interactiveCollidePins.FirstItem = null;
            _interactiveCollidePins.SecondItem = null;
        }

        /// <summary>
        /// 자식 Controller에 대한 설정을 한다.
        /// 드래그를 시작할 때마다 호출된다.
        /// </summary>
        public override void SetRelationControllers()
        {
            if (!EnableAction)
                return;

            CircuitControlAgent.SetWireSegmentController(_design, this, _figure); 
            SaveGhostControlFigure();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {

        }


        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            InitGripPoints();
            SetMoverFlags(e.Location); //  Select-> Move시에 사용.
        }


        /// <summary>
        /// 이동 및 Shift-Ortho와 연계 통신 목적의 Port/커넥터 이동 (CanBodyMove == false)
        /// 를 통해 생겨난 마우스 무브 이벤트에 대한 처리를 수행한다.
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseMove(MouseEventArgs e)
        {
            // 매번 초기화하여 보낸다.
            _interactiveCollidePins.FirstItem = null;
            _interactiveCollidePins.SecondItem = null;

            if (!EnableAction)
                return;

            if (CircuitControlAgent.FreezeSegmentPointMove)
                return;

            IFigureMoveOffset mv = _selService.FigureMoveOffset;

            double moveX = mv.OneTickGridLogicalMovementX;
            double moveY = mv.OneTickGridLogicalMovementY;

            PointD snapPointD;

            if (MovePointOne == true)
            {
                snapPointD = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X1, _ghostSegment.Y1));

                // Unconnected end point moved alone is first snapped to the grid, then shifted by
                // one tick; a pin-connected end keeps its exact position and is only shifted, so
                // it does not leave the pin it sits on.
                if (!_oneCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X1 = snapPointD.X;
                    _ghostSegment.Y1 = snapPointD.Y;
                }

                // The offset is one grid tick per mouse move event, so the ghost end accumulates
                // the drag step by step rather than being set from the cursor.
                _ghostSegment.X1 += moveX;
                _ghostSegment.Y1 += moveY;

                // Page간 연결에 대한 연결을 수행할 수 있는 위치를 얻어온다.
                if (_oneCfs.CanConnect) // 이동이 결정되지 않은 상태에 대해서는 Highlight Object을 얻지 못하도록 한다 (CanConnect in Mover::Body).
                {
                    _interactiveCollidePins.FirstItem = CollidePin(_ghostSegment.X1, _ghostSegment.Y1);
                }
            }

            if (MovePointTwo == true)
            {
                snapPointD = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X2, _ghostSegment.Y2));

                if (!_twoCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X2 = snapPointD.X;
                    _ghostSegment.Y2 = snapPointD.Y;
                }

                _ghostSegment.X2 += moveX;
                _ghostSegment.Y2 += moveY;

                // Page간 연결에 대한 이동을 수행한다.
                if (_twoCfs.CanConnect) // 이동이 결정되지 않은 상태에 대해서는 Highlight Object을 얻지 못하도록 한다 (CanConnect in Mover::Body).
                {
                    _interactiveCollidePins.SecondItem = CollidePin(_ghostSegment.X2, _ghostSegment.Y2);
                }
            }

            if (TickGridMovement)
                AutoRayActor.Do(_ghostFigure, CanBodyMove);
        }

        /// <summary>
        /// 이동, 사이즈, Shift-Ortho와 연계 통신 목적의 Port/커넥터 이동 (CanBodyMove == false)
        /// 을 통해 갖게 되는 마우스 업 이벤트에 대한 처리를 수행한다.
        /// 이동 및 Shift-Ortho와 연계 통신 목적의 이동(CanBodyMove == false)에 대한 실제 이동을 수행하는 부분은
        /// 각 부모 Controller의 Shift-Ortho Update 문 호출을 통해 실제적으로 일어나도록 한다.
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseUp(MouseEventArgs e)
        {
            // Nothing is recorded unless the drag covered at least one grid step, the move is
            // valid and the action is enabled; an unconnected release leaves the design untouched.
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;
            if (!EnableAction) return;

            // Update Actions should be passed to the Selection Service.
            SetCollidePinOne(MovePointOne);
            SetCollidePinTwo(MovePointTwo);
            AddReGenIndicatorInfos();

            if (BothPointMove)
            {
                AddGridMoveAction();

                AddFollowTxtMoveActionsByMove(CircuitLayerCategory.FOREGROUND);
                AddFollowSymbolMoveActionsByMove(CircuitLayerCategory.CONNECT_HELPER);
            }
            else
            {
                if (HasOnlyOnePointMove)
                {
                    AddSizeAction();
                    // 연결 대상 Off-Page 및 연결된 Off-Page 관련 정보에 대한 갱신을 수행할 Action을 갖고 있도록 한다.
                    AddOffPageUpdateActions();

                    // ㅅ -> 귱와 같이 전체 한 축에 대한 것이 흔들리게 되면서 Update으로 인해 Position-Text가 달라지게 되므로,
                    // -> 이에 대한 처리를 전체에서 수행하기 보다는 Follow-Text의 대상이 될 만한 Figure가 Glue Point를 Glue하여 
                    // 이동된 경우에 대한 처리를 수행하도록 한다.
                    double ccX = _segment.CenterX; // 이전 중심 좌표.
                    double ccY = _segment.CenterY;

                    double ccX1 = _ghostSegment.CenterX; // 이후 중심 좌표.
                    double ccY1 = _ghostSegment.CenterY;

                    // Delta of the segment center before and after the size change, e.g. one end
                    // moved from (0,0) to (4,0) on a segment ending at (10,0) moves the center
                    // from (5,0) to (7,0), a delta of (2,0).
                    double _dx = ccX1 - ccX;
                    double _dy = ccY1 - ccY;

                    Vector2D _delta = new Vector2D(_dx, _dy);

                    AddFollowTxtMoveActionsBySize(_delta, CircuitLayerCategory.FOREGROUND);

                    // 핀 연결하도록..
                    if (_connectablePins.FirstItem != null)
                    {
                        if (MovePointTwo)
                        {
                            _connectablePins.SecondItem = _connectablePins.FirstItem;
                            _connectablePins.FirstItem = null;
                        }
                    }

                    if (_creatablePins.FirstItem != null)
                    {
                        if (MovePointTwo)
                        {
                            _creatablePins.SecondItem = _creatablePins.FirstItem;
                            _creatablePins.FirstItem = null;
                        }
                    }
                }
            }

            // Runs for every accepted release, so the link map entry for this segment is replaced
            // on each drag that connects, disconnects or creates a pin.
            SetPinAndSegmentLinkInfo();
        }

        public override void Redraw(Graphics graphics)
        {
            _figure.HighlightDraw(graphics, CadView, _selectPen, null); 

            _gripOne.Draw(graphics, CadView);
            _gripTwo.Draw(graphics, CadView);

            if (CanDrawSegment)
            {
                GhostFigure.HighlightDraw(graphics, CadView, _ghostPen, null);
            }

            if (_connectablePins.FirstItem != null) _connectablePins.FirstItem.HighlightDraw(graphics, CadView, _collisionPen, null);
            if (_connectablePins.SecondItem != null) _connectablePins.SecondItem.HighlightDraw(graphics, CadView, _collisionPen, null);
 
            IFigure interPinOne = _interactiveCollidePins.FirstItem;
            IFigure interPinTwo = _interactiveCollidePins.SecondItem;

            if (interPinOne != null) interPinOne.HighlightDraw(graphics, CadView, _collisionPen, null);
            if (interPinTwo != null) interPinTwo.HighlightDraw(graphics, CadView, _collisionPen, null);

            AutoRayActor.Draw(graphics, _view.ViewHandler, Figure); 
        }


        #endregion Override Methods

        #region Private Methods

        // Shift에 대한 Ortho 가이드 선을 얻어 그릴 때, 보이드가 나는 현상을 방지하기 위함.
        // 양 단의 핀이 정해지지 않는 이유는, MOVE_POINT_ONE/TWO 이벤트 처리에서 연결을 담당하는 핀들을 Display하기 위한 작업에서 볼 수 있음.
        private IFigure OrthogonalGhostSegment()
        {
            if (!KeyHelper.IsShiftKeyDown()) return this.GhostFigure;

            // Rounded differences decide which axis dominates; when the ghost has not moved yet
            // both are zero and the X branch is taken.
            double diffX = Math.Round(_ghostSegment.CenterX - _segment.CenterX); // Rounding.. 최초 실행시 Shift Key 누르고 있으면 Ghost Position (0, 0)
            double diffY = Math.Round(_ghostSegment.CenterY - _segment.CenterY);

            SegmentFigure tempSeg = new SegmentFigure(_segment); // Segment을 복사

            // Only the dominant axis of the ghost is copied onto a copy of the original segment,
            // so the result moves horizontally or vertically, never diagonally.
            if (Math.Abs(diffX) < Math.Abs(diffY))
            {
                tempSeg.Y1 = _ghostSegment.Y1;
                tempSeg.Y2 = _ghostSegment.Y2;
            }
            else
            {
                tempSeg.X1 = _ghostSegment.X1;
                tempSeg.X2 = _ghostSegment.X2;
            }

            return tempSeg;
        }

        public override void Update()
        {
            InitGripPoints();
        }

        #endregion Private Methods

        #region Public Properties

        public bool MovePointOne
        {
            get
            {
                return _moveOne;
            }

            set
            {
                _moveOne = value;

                // Setting either flag to true marks the drag as a size operation; setting it back
                // to false does not reset SizeCatagory.
                if (_moveOne == true)
                    SizeCatagory = 1;
            }
        }


        public bool MovePointTwo
        {
            get
            {
                return _moveTwo;
            }

            set
            {
                _moveTwo = value;

                if (_moveTwo == true)
                    SizeCatagory = 1;
            }
        }

        public bool HasOnlyOnePointMove
        {
            get
            {
                if (MovePointOne == true && MovePointTwo == false)
                    return true;
                else if (MovePointOne == false && MovePointTwo == true)
                    return true;
                else
                    return false;
            }
        }

        public bool HasNoPointMove
        {
            get
            {
                if (MovePointOne == false && MovePointTwo == false)
                    return true;
                else
                    return false;
            }
        }

        public bool BothPointMove
        {
            get
            {
                if (MovePointOne == true && MovePointTwo == true)
                    return true;
                else
                    return false;
            }
        }

        public bool TobeDisconnectPinOne
        {
            get
            {
                if (_disConnPins.FirstItem != null)
                    return true;
                else
                    return false;
            }
        }

        public bool TobeDisconnectPinTwo
        {
            get
            {
                if (_disConnPins.SecondItem != null)
                    return true;
                else
                    return false;
            }
        }

        public Pair<SchmConn, SchmConn> ConnectedPinSchms
        {
            get
            {
                return _connPins;
            }
        }

        #endregion Public Properties

        #region Flags Initialization

        /// <summary>
        /// Setting for Point-Point Connectivity.
        /// </summary>
        public void SetNeighborSegmentFlags()
        {
            SchmConn conn = FindQueries.Schm(_design, Figure.UniqueName);

            if (conn.GluePoints[0].Glueiers.Count > 0) _oneCfs.PointPointConnected = true;
            if (conn.GluePoints[1].Glueiers.Count > 0) _twoCfs.PointPointConnected = true;
        }

        /// <summary>
        /// Setting for Point-pin Connectivity.
        /// </summary>
        public void SetPinConnectionFlags()
        {
            // #1. 연결되어 있는 pin-segment 대상 확인.
            SchmConn schm = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.First);

            if (schm != null) { _connPins.FirstItem = schm; _oneCfs.PinConnected = true; }

            SchmConn schm2 = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.Second);

            if (schm2 != null) { _connPins.SecondItem = schm2; _twoCfs.PinConnected = true; }

            // #2. 선에 대한 이동일 경우, From Wire To Completion이 연결되어 있는지 확인.
            string parentSchmId = FindQueries.ParentSchmId(_design, _figure.UniqueName);
            bool connected = BoolQueries.SharedWireFromToCompletion(_design, parentSchmId);
            _oneCfs.SharedConductorFromToCompletion = connected;
            _twoCfs.SharedConductorFromToCompletion = connected;

            // #3. 양 단 점이 Off-Page에 붙어 있는지 확인.
            SchmConn feedSchm = FindQueries.Schm(this._design, Figure.UniqueName);
            List<string> ids = feedSchm.UsedOffPageSchmAttrIds;

            foreach (string id in ids)
            {
                string offpId = feedSchm.FollowSchms[id];
                IFigure fig = CircuitFindHelper.FindFigure(_design, offpId, CircuitLayerCategory.CONNECT_HELPER);
                CompoundFigure feedCmp = fig as CompoundFigure;
                ILineSegment feedOne = Figure as ILineSegment;

                // An end counts as glued to an off-page item when a circle of a tenth of a grid
                // step around it touches one of its sub-segments, e.g. a grid step of 10 gives a
                // radius of 1.
                double radius = _design.Sheet.GridStepX * 0.1;

                if (feedCmp == null) continue;

                foreach (IFigure sub in feedCmp.Figures)
                {
                    ILineSegment seg = sub as ILineSegment;

                    if (seg == null) continue;

                    List<PointD> interPoints;
                    interPoints = IntersectionAlgorithm.CircleSegmentIntersection(feedOne.X1, feedOne.Y1, radius, seg.X1, seg.Y1, seg.X2, seg.Y2);

                    // The break leaves the sub-segment loop as soon as either end is found glued,
                    // so the other end is not tested against the remaining sub-segments of the
                    // same off-page item.
                    if (interPoints.Count > 0)
                    {
                        _oneCfs.OffpageGlued = true; break;
                    }

                    List<PointD> interPoints2;
                    interPoints2 = IntersectionAlgorithm.CircleSegmentIntersection(feedOne.X2, feedOne.Y2, radius, seg.X1, seg.Y1, seg.X2, seg.Y2);

                    if (interPoints2.Count > 0)
                    {
                        _twoCfs.OffpageGlued = true; break;
                    }
                }
            }
        }

        private void SetMoverFlags(Point mouseLocation)
        {
            bool shiftSingleSelection = false;

            if (ThisSingleSelection && KeyHelper.IsShiftKeyDown()) shiftSingleSelection = true;

            SetPinConnectionFlags();
            SetNeighborSegmentFlags();

            bool isMove = false;

            SchmConn schm;
            // The first grip is tested first; the second grip is only tested when the first did
            // not hit, so overlapping grips always pick end one.
            if (_gripOne.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y))
            {
                isMove = true; MovePointOne = true;

                if (_oneCfs.PinConnected)
                {
                    schm = FindQueries.Schm(_design, _connPins.FirstItem.ParentId);

                    // Dragging an end off a pin is blocked unless that pin's parent is a splice.
                    if (!schm.Splice) _unableWireMove = true;
                }
            }
                

            if (!isMove && _gripTwo.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y))
            {
                isMove = true; MovePointTwo = true;
                
                if(_twoCfs.PinConnected)
                {
                    schm = FindQueries.Schm(_design, _connPins.SecondItem.ParentId);

                    if (!schm.Splice) _unableWireMove = true;
                }
            }

            // A click on the body rather than a grip moves both ends and enables body move.
            if(MovePointOne == false && MovePointTwo == false)
            {
                if(HitTest(mouseLocation.X, mouseLocation.Y))
                {
                    MovePointOne = true; MovePointTwo = true; CanBodyMove = true;
                }
            }

            // With Shift and a single selection, a connected end being moved is marked for
            // disconnection when the pin is matched to the parent of this segment, and the
            // blocking flag is cleared so the end may leave its pin.
            if(shiftSingleSelection)
            {
                SchmConn fromSchm = FindQueries.Schm(_design, Figure.UniqueName);
                SchmConn toSchm = FindQueries.Schm(_design, fromSchm.ParentId);

                if (MovePointOne == true && _connPins.FirstItem != null)
                {
                    if (toSchm.MatchIds.ContainsKey(_connPins.FirstItem.Id)) _disConnPins.FirstItem = _connPins.FirstItem;
                }

                if (MovePointTwo == true && _connPins.SecondItem != null)
                {
                    if (toSchm.MatchIds.ContainsKey(_connPins.SecondItem.Id)) _disConnPins.SecondItem = _connPins.SecondItem;
                }

                _unableWireMove = false;
            }

            // 액션 세팅이 실패하는 경우에는 Three State를 해제하도록 한다.
            if (!_unableWireMove && isMove) CircuitControlAgent.SetWireSegmentController(_design, this, _figure);
        }

        private IFigure CollidePin(double x, double y)
        {
            // 이동하는 Wire Point 좌표에 존재하는 Figure를 획득한다.
            Point winPt = ConvertToScreen(x, y);
            List<IFigure> upperFigures = Hits(winPt);
            IFigure pinOrSegment = _pinCollFilter.Extract(upperFigures, x, y);

            // Connectivity 적으로 의미 없는 연결대상을 무시하기 위함.
            SchmConn schm = FindQueries.Schm(_design, Figure);

            // A hit that belongs to the wire this segment is part of is ignored, so an end never
            // connects to its own wire.
            if (schm != null && pinOrSegment != null && schm.MatchIds.ContainsKey(pinOrSegment.UniqueName))
                return null; // 이동 시 자신이 속한 Wire와는 연결 대상에서 제외 되도록 한다.
            else
                return pinOrSegment;
        }

        private void SetCollidePinOne(bool move)
        {
            if (!move) return;
            // Ends glued to another segment never look for pins.
            if (_oneCfs.PointPointConnected) return;

            // 이전에 연결된 핀이 없거나 (#1. : 초기 생성이 아님).
            // 이전에 선택되어 있으며 And 연결된 핀 중에 이동하는 경우가 존재함 (#2.)
            if (!_oneCfs.PinConnected || TobeDisconnectPinOne)
            {
                // 선의 경우에는 Body Move가 허용되지 않으므로 이동된 위치에 핀 이미지를 표시하도록 한다.
                Point pt = ConvertToScreen(_ghostSegment.X1, _ghostSegment.Y1);
                List<IFigure> upperFigures = Hits(pt);
                _connectablePins.FirstItem = _pinCollFilter.Extract(upperFigures, _ghostSegment.X1, _ghostSegment.Y1);

                // 연결 가능 핀의 부모가 없는 경우, 핀 생성 가능 방향을 같이 반환한다.
                if (_connectablePins.FirstItem == null)
                {
                    Pair<IFigure, PointD> pinPt = _pinCreatableFilter.Extract(upperFigures, new PointD(_ghostSegment.X1, _ghostSegment.Y1));
                    _creatablePins.FirstItem = pinPt;
                }
                else
                {
                    _creatablePins.FirstItem = null;
                }

                if (_connPins.FirstItem != null && _connectablePins.FirstItem != null)
                {
                    // 이전에 연결된 핀이 없는 경우 (#1)에는 둘 다 null이다. 즉, Id 속성에 대한 참조 오류가 발생하지 않음.
                    // 이동 위치에 대한 연결된 Pin의 Id와 연결 대상의 Pin Id의 값이 같은 경우 (#2)에는, Collision에 대한 표시를 수행하지 않음.
                    if (_connPins.FirstItem.Id.Equals(_connectablePins.FirstItem.UniqueName)) _connectablePins.FirstItem = null;
                }
            }
        }

        private void SetCollidePinTwo(bool move)
        {
            if (!move) return;
            if (_twoCfs.PointPointConnected) return;

            if (!_twoCfs.PinConnected || TobeDisconnectPinTwo)
            {
                Point pt = ConvertToScreen(_ghostSegment.X2, _ghostSegment.Y2);
                List<IFigure> upperFigures = Hits(pt);
                _connectablePins.SecondItem = _pinCollFilter.Extract(upperFigures, _ghostSegment.X2, _ghostSegment.Y2);

                if (_connectablePins.SecondItem == null)
                {
                    Pair<IFigure, PointD> pinPt = _pinCreatableFilter.Extract(upperFigures, new PointD(_ghostSegment.X2, _ghostSegment.Y2));
                    _creatablePins.SecondItem = pinPt;
                }
                else
                {
                    _creatablePins.SecondItem = null;
                }

                if (_connPins.SecondItem != null && _connectablePins.SecondItem != null)
                {
                    if (_connPins.SecondItem.Id.Equals(_connectablePins.SecondItem.UniqueName)) _connectablePins.SecondItem = null;
                }
            }
        }

        /// <summary>
        /// 보완 작업이 필요한 연결에 대한 정보를 갖는 객체를 생성한다.
        /// </summary>
        private void SetPinAndSegmentLinkInfo()
        {
            // Segment-Link 정보를 얻어온다.
            Dictionary<string, SegmentPointLinkerInfo> linkMap = _design.BatchActionPool.SegmentPointLinkerInfoMap;

            // 연산 처리를 위한 객체를 생성한다.
            SegmentPointLinkerInfo obj = new SegmentPointLinkerInfo() { ExistSegment = Figure };

            if (_creatablePins.FirstItem != null)
            {
                // Owners reported by IsConnectedLibrary are excluded from pin creation.
                if (LibraryCheckHelper.IsConnectedLibrary(_design, _creatablePins.FirstItem.FirstItem))
                    _creatablePins.FirstItem = null; // 이전에 연결된 것이므로, 생성가능하도록 하지 않음.
            }

            if (_creatablePins.SecondItem != null)
            {
                if (LibraryCheckHelper.IsConnectedLibrary(_design, _creatablePins.SecondItem.FirstItem))
                    _creatablePins.SecondItem = null; // 이전에 연결된 것이므로, 생성가능하도록 하지 않음.
            }

            obj.CreatePinOwnerPinOne = _creatablePins.FirstItem;
            obj.CreatePinOwnerPinTwo = _creatablePins.SecondItem;

            // 연결 대상(없을 수도 있음)。
            obj.LinkPinPair = _connectablePins;

            // 연결이 해제된 대상 (이동만 할 수도 있음)。
            IFigure disConnFigureOne;
            if (_disConnPins.FirstItem != null)
            {
                // Symbol Layer에 대한 Figure을 얻어와야 한다. 즉, Wire의 Figure를 갖고와서는 연산처리가 불가능!
                disConnFigureOne = CircuitFindHelper.FindFigure(_design, _disConnPins.FirstItem.Id, CircuitLayerCategory.SYMBOL_2D);
                obj.UnLinkPinPair.FirstItem = disConnFigureOne;
            }

            IFigure disConnFigureTwo;
            if (_disConnPins.SecondItem != null)
            {
                disConnFigureTwo = CircuitFindHelper.FindFigure(_design, _disConnPins.SecondItem.Id, CircuitLayerCategory.SYMBOL_2D);
                obj.UnLinkPinPair.SecondItem = disConnFigureTwo;
            }

            // Pin 연결, 분리, 생성에 대한 의미가 있을 경우에 대해서만 Link Map에 대한 등록이 일어남.
            if (!obj.Exist) return;

            // 연결 정보를 읽은 정보.
            if (!linkMap.ContainsKey(Figure.UniqueName)) linkMap.Add(Figure.UniqueName, obj);
            else linkMap[Figure.UniqueName] = obj;
        }

        /// <summary>
        /// IndicatorGenerator 등록을 수행한다.
        /// </summary>
        private void AddReGenIndicatorInfos()
        {
            // Registration needs both the parent and grandparent schema ids; a missing one skips
            // it silently.
            string wId = FindQueries.ParentSchmId(_design, Figure.UniqueName);
            if (string.IsNullOrEmpty(wId)) return;

            string scId = FindQueries.ParentSchmId(_design, wId);
            if (string.IsNullOrEmpty(scId)) return;

            _design.BatchActionPool.AddIndicatorReGenGhostSegment(scId, Figure.UniqueName, GhostFigure);
        }

        /// <summary>
        /// 이동 결과에 맞게, 액션 정보를 갖는 리스트에 오프-페이지 관련 정보 갱신 액션을 추가한다.
        /// 연결된 핀과 연관된 오프 페이지에 대한 갱신은, 
        /// GlueUpdator 및 OffPageUpdate에서 일어나도록 하므로 Unresolved Page 이슈는 발생하지 않음.
        /// </summary>
        private void AddOffPageUpdateActions()
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            // A both-end move is a plain translation and needs no off-page update.
            if (MovePointOne && MovePointTwo) return;

            SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);

            // One Point.
            OffpageUpdator updator;
            if (_moveOne && _oneCfs.OffpageGlued)
            {
                // 연결 대상이 결정되지 않았음과 And 생성 대상 핀이 없는 경우에...
                if (_connectablePins.FirstItem == null && _creatablePins.FirstItem == null)
                {// 연결대상이 결정된 경우에는, 연결에 대한 정보 갱신을 통해 Off-page 관련 내용을 업데이트 해줄 것이므로.
                    updator = new OffpageUpdator(_design, schm, Figure, PointType.First);
                    actions.AddRange(updator.Do());
                }
            }

            // Two Point.
            if (_moveTwo && _twoCfs.OffpageGlued)
            {
                if (_connectablePins.SecondItem == null && _creatablePins.SecondItem == null)
                {
                    updator = new OffpageUpdator(_design, schm, Figure, PointType.Second);
                    actions.AddRange(updator.Do());
                }
            }

            foreach (var action in actions)
            {
                // Actions are deferred to the selection service and run after mouse up, not
                // immediately.
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
            }
        }

        #endregion Flags Initialization

        #region For Visual Representation

        private bool CanDrawSegment
        {
            get
            {
                if (CanBodyMove || MovePointOne || MovePointTwo)
                    return true;
                else
                    return false;
            }
        }

        private bool EnableAction
        {
            get
            {
                // A pending disconnect enables actions even when the wire is otherwise blocked
                // from moving.
                if (TobeDisconnectPinOne || TobeDisconnectPinTwo) 
                    return true; // ThreeState 되지 않아도, 코드가 끝나도록 한다.
                else if (!_unableWireMove)
                    return true;
                else return false;
            }
        }
        #endregion For Visual Representation

        private void InitGripPoints()
        {
            ILineSegment seg = Figure as ILineSegment;

            if (seg == null) return;

            _segment = seg;
            _gripOne.CenterPointX = _segment.X1;
            _gripOne.CenterPointY = _segment.Y1;
            _gripTwo.CenterPointX = _segment.X2;
            _gripTwo.CenterPointY = _segment.Y2;

            // The ghost reference is taken again because the ghost figure may be replaced between
            // drags.
            _ghostSegment = _ghostFigure as ILineSegment;
        }
    }
}
