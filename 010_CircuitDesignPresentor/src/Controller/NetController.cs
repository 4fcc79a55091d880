/*
 * Lets the user drag one endpoint or the whole body of a net segment in a schematic, then turns
 * the finished drag into queued edits and pin link data. OnMouseDown clears the per-drag state,
 * puts the two grips on the segment's endpoints and sets which end moves, or both ends for a body
 * drag. Each OnMouseMove shifts a ghost copy by one grid tick and records any pin under a moving
 * ghost endpoint so Redraw can highlight it. OnMouseUp looks for pins at the final ghost
 * endpoints. It then queues move, size, arc and off-page actions on the selection service and
 * stores a SegmentPointLinkerInfo in the batch action pool under the segment's unique name. The
 * per-end ContactFlags and the Pair fields carry state from one of these calls to the next, so the
 * calls must come in the order down, move, up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CacheDB;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Property.FigureProperty;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Actor;
using CircuitDesignPresentor.Actor.ActGhostDrawer;
using CircuitDesignPresentor.Actor.ActMoveUpdateEventHandler;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Update;
using CircuitDesignPresentor.Etc;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// 넷의 기능 설명!!
    /// 3가지 케이스의 기능을 수행
    /// 1. 단순 넷 무브(사이즈는 0으로 설정) : 넷뿐만 아니라 연관된 텍스트 무브 액션함수가 추가되어야 함
    /// 2. 팹속성을 변화시키는 넷 사이즈 변화 : 사이즈 변화에 연관된 텍스트 무브 액션함수 추가
    /// 3. 1, 2가 모두 수행 
    /// </summary>
    public class NetController : BaseCircuitController
    {
        // 1st & 2nd Normal Interactive Mode
        NetSegmentFigure _segment;
        /// <summary>
        /// Ghost copy that moves during the drag; on mouse up its endpoints and centre are compared
        /// with _segment's to get the final geometry.
        /// </summary>
        NetSegmentFigure _ghostSegment;

		/// <summary>
		/// Square grips of size 12, tagged GripType.One and GripType.Two; InitGripPoints centres
		/// them on X1/Y1 and X2/Y2.
		/// </summary>
		IGripPoint _gripOne;
		IGripPoint _gripTwo;

        /// <summary>
        /// Existing pin figures found under ghost endpoint one and two on mouse up; these become
        /// the link pair and are highlighted in Redraw.
        /// </summary>
        Pair<IFigure, IFigure> _connectablePins;
        /// <summary>
        /// When no pin is found under an endpoint, the parent figure and point where a pin could be
        /// created, as returned by PinCreatableParentFilter.
        /// </summary>
        Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>> _creatablePins;

        /// <summary>
        /// Pins to unlink; filled only on a Shift press with a single selection, and only for pins
        /// listed in the parent schm's MatchIds.
        /// </summary>
        Pair<SchmConn, SchmConn> _disConnPins;
        /// <summary>
        /// Pins already linked to endpoint one and two, found by SetPinConnectionFlags at mouse
        /// down.
        /// </summary>
        Pair<SchmConn, SchmConn> _connPins;
        
		/// <summary>
		/// Per-endpoint contact state; cleared in Initialize and filled again by
		/// SetPinConnectionFlags and SetNeighborSegmentFlags on every mouse down.
		/// </summary>
		ContactFlags _oneCfs = new ContactFlags(); //pin, oneswg, pointazero
		ContactFlags _twoCfs = new ContactFlags(); //pin, oneswg, pointazero

		/// <summary>
		/// Backing fields for MovePointOne and MovePointTwo; the other flag properties read these
		/// directly.
		/// </summary>
		bool _moveOne;
		bool _moveTwo;


        /// <summary>
        /// Pins under the moving ghost endpoints during the drag; cleared at the start of every
        /// OnMouseMove, so only the pin at the current position is highlighted.
        /// </summary>
        private Lemonade.Pair<ZenbeNex.IFigure, ZenbeNex.IFigure> _interactiveCollidePins = new Lemonade.Pair<IFigure, IFigure>();

        PinCollisionFilter _pinCollFilter;
        PinCreatableParentFilter _pinCreatableFilter;
        NetSegmentUpdator _netSegmentUpdator;

		/// <summary>
		/// Set when a grabbed endpoint is linked to a pin whose owner schm has Splice false;
		/// EnableAction then returns false unless an unlink is pending.
		/// </summary>
		bool _unableNetMove = false;

        /// <summary>
        /// The casts give null when the figure or ghost is not a NetSegmentFigure; InitGripPoints
        /// reads both again on each mouse down and update.
        /// </summary>
        public NetController(ICircuitDesign design, IFigure figure)
            :base(design,figure)
        {
            _segment = Figure as NetSegmentFigure;
            _ghostSegment = GhostFigure as NetSegmentFigure;

            _gripOne = new RectGripPoint(12,(int)GripType.One);
            _gripTwo = new RectGripPoint(12,(int)GripType.Two);

            _connectablePins = new Pair<IFigure, IFigure>();

            _connPins = new Pair<SchmConn, SchmConn>();
            _disConnPins = new Pair<SchmConn, SchmConn>();

            _pinCollFilter = new PinCollisionFilter(design);
            _creatablePins = new Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>>();
            _pinCreatableFilter = new PinCreatableParentFilter(design);
            _netSegmentUpdator = new NetSegmentUpdator(design);
        }

		/// <summary>
		/// Resets all per-drag state; OnMouseDown calls it first, so flags, pins and disconnect
		/// requests from an earlier drag cannot reach a new one.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// Assigning false through the properties leaves SizeCatagory as it is; only assigning
			// true changes it.
			MovePointOne = false;
			MovePointTwo = false;
			_pinCollFilter.Clear();

			_unableNetMove = false;
			_oneCfs.Clear();
			_twoCfs.Clear();

            _connPins.FirstItem = null;
            _connPins.SecondItem = null;

            _disConnPins.FirstItem = null;
            _disConnPins.SecondItem = null;

            _connectablePins.FirstItem = null;
            _connectablePins.SecondItem = null;

            _creatablePins.FirstItem = null;
            _creatablePins.SecondItem = null;

            _interactiveCollidePins.FirstItem = null;
            _interactiveCollidePins.SecondItem = null;
		}

        /// <summary>
        /// Only registers this controller with CircuitControlAgent and saves the ghost control
        /// figure when the action is enabled.
        /// </summary>
        public override void SetRelationControllers()
        {
			if (!EnableAction) return;
			CircuitControlAgent.SetNetSegmentController(_design, this, _figure);
			SaveGhostControlFigure();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Order matters: state is cleared, then grips are moved to the current endpoints, then
        /// SetMoverFlags hit-tests those grips.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e, ZenbeNex.View.IHitTestInfo hitInfo)
        {
			Initialize();
			InitGripPoints();
			SetMoverFlags(e.Location);
		}

        /// <summary>
        /// Called once per tick; each call adds one grid tick to the ghost's coordinates, so the
        /// shift adds up over the drag.
        /// </summary>
        public override void OnMouseMove(MouseEventArgs e)
        {
            _interactiveCollidePins.FirstItem = null;
            _interactiveCollidePins.SecondItem = null;

			if (!EnableAction) return;
            if (CircuitControlAgent.FreezeSegmentPointMove) return;

            // Example: with a tick movement of 10 in X and 0 in Y, each call moves a moving ghost
            // endpoint 10 units right.
            IFigureMoveOffset keySheet = _design.Presentor.SelectionService.FigureMoveOffset;
            double offsetX = keySheet.OneTickGridLogicalMovementX;
            double offsetY = keySheet.OneTickGridLogicalMovementY;

            PointD grid;

            if (MovePointOne)
            {
                // 최초 선선택 상태 그리드 스냅, 이후는 선택해제까지 스냅않됨
                grid = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X1, _ghostSegment.Y1));
                // The snap only runs when this end is not linked to a pin and only one end moves;
                // in a body drag both ends keep their shape and just add the offset.
                if (!_oneCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X1 = grid.X;
                    _ghostSegment.Y1 = grid.Y;                                        
                }
                _ghostSegment.X1 += offsetX;
                _ghostSegment.Y1 += offsetY;

                /// LogicalFigure의 OnGhostFigureMove()에서 CanConnect를 변경, OnModify에서 이전에
                /// SetCollision이 불려야 함.
                if (_oneCfs.CanConnect) {
                    // CollidePin drops pins already in the segment's MatchIds, so the segment's
                    // own linked pins are not shown as new targets.
                    _interactiveCollidePins.FirstItem = CollidePin(_ghostSegment.X1, _ghostSegment.Y1);
                }
            }
            // Endpoint two is handled separately and not as an else, so a body drag, which sets
            // both flags, moves both ends.
            if (MovePointTwo)
            {
                // 최초 선선택 상태 그리드 스냅, 이후는 선택해제까지 스냅않됨
                grid = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X2, _ghostSegment.Y2));
                if (!_twoCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X2 = grid.X;
                    _ghostSegment.Y2 = grid.Y;
                }
                _ghostSegment.X2 += offsetX;
                _ghostSegment.Y2 += offsetY;

                /// LogicalFigure의 OnGhostFigureMove()에서 CanConnect를 변경, OnModify에서 이전에
                /// SetCollision이 불려야 함.
                if (_twoCfs.CanConnect)
                {
                    _interactiveCollidePins.SecondItem = CollidePin(_ghostSegment.X2, _ghostSegment.Y2);
                }
            }
            // The arc is only moved with the body; an endpoint drag leaves it in place for the arc
            // update on mouse up.
            if (CanBodyMove) {
                if(_ghostSegment.ArcFigure != null) _ghostSegment.ArcFigure.Move(new Vector2D(offsetX, offsetY));
            }

            ((ZenbeNex.BaseFigure)_ghostSegment).SetBoundBoxes();

            // AutoRayActor only runs for tick grid movement and is told whether the whole body is
            // moving.
            if(TickGridMovement) AutoRayActor.Do(GhostFigure, CanBodyMove);
        }

        /// <summary>
        /// The three checks must all pass before any pin search, queued action or link info comes
        /// from this drag.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;
			if (!EnableAction) return;

			// Must run before AddOffPageUpdateActions, which only updates an off-page end when no
			// pin was found or offered to be created there.
			SetCollidePinOne(MovePointOne);
			SetCollidePinTwo(MovePointTwo);

            AddReGenIndicatorInfos();
            // 아크형상 수정 후보 X1, X2
            bool updated = AddArcSegmentUpdateActions();

            // A body drag moves the segment as a whole, and its symbol text and off-page symbols
            // follow it by the same move.
            if (BothPointMove)
            {
                if (!updated) AddGridMoveAction();
                AddFollowTxtMoveActionsByMove(CircuitLayerCategory.SymbolText);
                AddFollowSymbolMoveActionsByMove(CircuitLayerCategory.OffPageSymbol);
            }
            else
            {
                if (MovePointOne || MovePointTwo)
                {
                    if (!updated) AddSizeAction();
                    AddOffPageUpdateActions();

                    // The follow offset is the change of centre. Example: old segment
                    // (0,0)-(100,0) has centre (50,0); dragging end two to (100,40) gives centre
                    // (50,20), so text moves by (0,20).
                    double oldCenterX = _segment.CenterX;
                    double oldCenterY = _segment.CenterY;
                    double newCenterX = _ghostSegment.CenterX;
                    double newCenterY = _ghostSegment.CenterY;
                    double diffCenterX = newCenterX - oldCenterX;
                    double diffCenterY = newCenterY - oldCenterY;

                    Vector2D offset = new Vector2D(diffCenterX, diffCenterY);
                    AddFollowTxtMoveActionsBySize(offset, CircuitLayerCategory.SymbolText);

                    // When endpoint two is the moving end, an item in the first slot is moved to
                    // the second slot so it goes with the end that moved.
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

            // Runs on every valid mouse up; SetPinAndSegmentLinkInfo stores nothing when
            // info.Exist is false.
            SetPinAndSegmentLinkInfo();
        }

        /// <summary>
        /// Draws the selection highlight and both grips, the ghost whenever something moves, and
        /// both kinds of found pins with the collision pen.
        /// </summary>
        public override void Redraw(Graphics graphics)
        {
            _figure.HighlightDraw(graphics, CadView, _selectPen);

            _gripOne.Draw(graphics, CadView);
            _gripTwo.Draw(graphics, CadView);

            if (CanDrawSegment) GhostFigure.HighlightDraw(graphics, CadView, _ghostPen);

            if (_connectablePins.FirstItem != null)     _connectablePins.FirstItem.HighlightDraw(graphics, CadView, _collisionPen);
            if (_connectablePins.SecondItem != null)    _connectablePins.SecondItem.HighlightDraw(graphics, CadView, _collisionPen);

            IFigure interactive1 = _interactiveCollidePins.FirstItem;
            IFigure interactive2 = _interactiveCollidePins.SecondItem;

            if (interactive1 != null) interactive1.HighlightDraw(graphics, CadView, _collisionPen);
            if (interactive2 != null) interactive2.HighlightDraw(graphics, CadView, _collisionPen);

            AutoRayActor.Draw(graphics, _view.ViewHandler, Figure);
        }

        /// <summary>
        /// Puts the grips back on the endpoints after the figure changes.
        /// </summary>
        public override void Update()
        {
            InitGripPoints();
        }
        #region Inner Method
        public bool MovePointOne
        {
            get { return _moveOne; }
            // Assigning true also sets SizeCatagory to 1; assigning false leaves it alone.
            set { _moveOne = value; if (_moveOne) SizeCatagory = 1; }
        }
        public bool MovePointTwo
        {
            get { return _moveTwo; }
            set { _moveTwo = value; if (_moveTwo) SizeCatagory = 1; }
        }
        /// <summary>
        /// True when exactly one of the two move flags is set: an endpoint drag, not a body drag
        /// and not an idle state.
        /// </summary>
        public bool HasOnlyOnePointMove
        {
            get
            {
                if (_moveOne == true && _moveTwo == true) return false;
                else if (_moveOne == false && _moveTwo == false) return false;
                else return true;
            }
        }
        public bool HasNoPointMove
        {
            get
            {
                if (_moveOne == false && _moveTwo == false) return true;
                else return false;
            }
        }
        public bool BothPointMove
        {
            get
            {
                if (_moveOne == true && _moveTwo == true) return true;
                else return false;
            }
        }
        /// <summary>
        /// True only after SetMoverFlags has filled the first slot of _disConnPins in the Shift
        /// path.
        /// </summary>
        public bool TobeDisconnectPinOne
        {
            get
            {
                if (_disConnPins.FirstItem != null) return true;
                else return false;
            }
        }
        public bool TobeDisconnectPinTwo
        {
            get
            {
                if (_disConnPins.SecondItem != null) return true;
                else return false;
            }
        }
        /// <summary>
        /// Returns the live pair; Initialize and SetPinConnectionFlags change its contents.
        /// </summary>
        public Pair<SchmConn, SchmConn> ConnectedPinSchms
        {
            get { return _connPins; }
        }

		/// <summary>
		/// 핀과 연결정보만으로 불충분하고,
		/// OwnerSchm인 segment connectivity에서 match-ids이러한 정보를 찾아
		/// 본 seg의 인접 seg를 판별해야 함.
		/// </summary>
        public void SetNeighborSegmentFlags()
        {
			// Glue point 0 is endpoint one and 1 is endpoint two; any glueier marks that end as
			// joined to another segment, and SetCollidePin then skips the pin search there.
			SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
			if (schm.GluePoints[0].Glueiers.Count > 0) _oneCfs.PointPointConnected = true;
			if (schm.GluePoints[1].Glueiers.Count > 0) _twoCfs.PointPointConnected = true;
        }
        public void SetPinConnectionFlags()
        {
			// Each end is looked up on its own; a found pin fills the matching slot of _connPins
			// and sets PinConnected.
			SchmConn schmConn = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.OnePoint);
			if (schmConn != null)
			{
				_connPins.FirstItem = schmConn;
				_oneCfs.PinConnected = true;
			}
			schmConn = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.TwoPoint);
			if (schmConn != null)
			{
				_connPins.SecondItem = schmConn;
				_twoCfs.PinConnected = true;
			}

			// Shared-wire completion is checked once for the parent schm and applied to both ends.
			string parentId = FindQueries.ParentSchmId(_design, _figure.UniqueName);
			bool yes = BoolQueries.SharedWireFromToCompletion(_design, parentId);

			_oneCfs.SharedConductorFromToCompletion = yes;
			_twoCfs.SharedConductorFromToCompletion = yes;

			// off-page 이동과 relation
			SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);

			// For each off-page attribute id, the off-page symbol is found through FollowSchms,
			// and its line pieces are tested against a circle around each endpoint of radius one
			// tenth of GridStepX; for example, a grid step of 10 gives a radius of 1.
			List<string> usedAttrIds = schm.UsedOffPageSchmAttrIds;
			string offpageId; IFigure figure; CompoundFigure compound;
			ILineSegment seg1, seg2; double radius;
			foreach (string id in usedAttrIds)
			{
				offpageId = schm.FollowSchms[id];
				figure = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, offpageId, CircuitLayerCategory.OffPageSymbol);
				compound = figure as CompoundFigure;
				seg1 = Figure as ILineSegment;
				radius = _design.Sheet.GridStepX * 0.1;

				// Ids whose figure is not a CompoundFigure are skipped.
				if (compound == null) continue;
				foreach (IFigure fig in compound.Figures)
				{
					seg2 = fig as ILineSegment;
					if (seg2 == null) continue;

					List<PointD> found1 = IntersectionAlgorithm.CircleSegmentIntersection(seg1.X1, seg1.Y1, radius, seg2.X1, seg2.Y1, seg2.X2, seg2.Y2);
					if (found1.Count > 0)
					{
						_oneCfs.OffpageGlued = true;
						// The break ends the scan of this symbol's figures at the first hit; the
						// outer loop goes on with the next id.
						break;
					}
					List<PointD> found2 = IntersectionAlgorithm.CircleSegmentIntersection(seg1.X2, seg1.Y2, radius, seg2.X1, seg2.Y1, seg2.X2, seg2.Y2);
					if (found2.Count > 0)
					{
						_twoCfs.OffpageGlued = true;
						break;
					}
				}
			}
        }

		/// <summary>
		/// The Shift key is read first; grip one is tested before grip two and wins if both contain
		/// the point; a body hit only counts when neither grip was hit.
		/// </summary>
		private void SetMoverFlags(System.Drawing.Point mouseLocation)
		{
			bool shiftKeyDown = false;
			if (ThisSingleSelection && KeyHelper.IsShiftKeyDown())
			{
				shiftKeyDown = true;
			}
			// Both flag queries run before the grip tests, because the tests read PinConnected and
			// _connPins.
			SetPinConnectionFlags();
			SetNeighborSegmentFlags();

			bool hitPoint = false;
			SchmConn schm;
			if (_gripOne.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y))
			{
				hitPoint = true; MovePointOne = true; 
				if (_oneCfs.PinConnected) 
				{
					schm = FindQueries.Schm(_design, _connPins.FirstItem.ParentId); 
					//resistor는 spliceable = false
					if (!schm.Splice) _unableNetMove = true;
				}
			}
			if (!hitPoint && _gripTwo.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y)) 
			{ 
				hitPoint = true; MovePointTwo = true; 
				if (_twoCfs.PinConnected)
				{
					schm = FindQueries.Schm(_design, _connPins.SecondItem.ParentId); 
					if (!schm.Splice) _unableNetMove = true;
				}
			}

			if (!MovePointOne && !MovePointTwo)
			{
				// A body hit sets both move flags and CanBodyMove, which selects the body-drag
				// branches in OnMouseMove and OnMouseUp.
				if (HitTest(mouseLocation.X, mouseLocation.Y)) { MovePointOne = true; MovePointTwo = true; CanBodyMove = true; }
			}

			/// 쉬프트키 누른 상태가 유지되는 강한 디스커넥션 상황이면 데이터 갱신!!
			if (shiftKeyDown)
			{
				// The parent of the segment's schm holds the MatchIds; only pins listed there are
				// marked for unlinking.
				SchmConn segSchm = FindQueries.Schm(_design, Figure.UniqueName);
				SchmConn thisSchm = FindQueries.Schm(_design, segSchm.ParentId);

				if (MovePointOne && _connPins.FirstItem != null) { if (thisSchm.MatchIds.ContainsKey(_connPins.FirstItem.Id)) _disConnPins.FirstItem = _connPins.FirstItem; }
				if (MovePointTwo && _connPins.SecondItem != null) { if (thisSchm.MatchIds.ContainsKey(_connPins.SecondItem.Id)) _disConnPins.SecondItem = _connPins.SecondItem; }
				// A Shift drag removes any Splice-based block, so an end linked to a pin that
				// cannot be spliced can still be dragged and unlinked.
				_unableNetMove = false; //Shift key down Net = partial delete
			}

			// Only grip hits that are not blocked register this controller again; body hits do
			// not.
			if (!_unableNetMove && hitPoint) CircuitControlAgent.SetNetSegmentController(_design, this, _figure);
		}

        /// <summary>
        /// Converts the logical point to screen, hits figures there, keeps the pin the filter picks
        /// for that point, and returns null when that pin is already in the segment schm's
        /// MatchIds.
        /// </summary>
        private IFigure CollidePin(double x, double y)
        {
            Point screen_pt = ConvertToScreen(x, y);
            List<IFigure> found = Hits(screen_pt);
            IFigure pinFigure = _pinCollFilter.Extract(found, x, y);

            SchmConn segSchm = FindQueries.Schm(_design, Figure);
            if (segSchm != null && pinFigure != null && segSchm.MatchIds.ContainsKey(pinFigure.UniqueName)) return null;
            else return pinFigure;
        }

        /// <summary>
        /// Searches only when endpoint one moves, is not glued to another segment point, and is
        /// either free or marked for unlinking; an existing pin is preferred to a creatable one.
        /// </summary>
        private void SetCollidePinOne(bool move)
		{
            if (!move) return;
            if (_oneCfs.PointPointConnected) return;

            if (_oneCfs.PinConnected == false || TobeDisconnectPinOne)
            {
                Point screen_pt = ConvertToScreen(_ghostSegment.X1, _ghostSegment.Y1);
                List<IFigure> found = Hits(screen_pt);

                _connectablePins.FirstItem = _pinCollFilter.Extract(found, _ghostSegment.X1, _ghostSegment.Y1);
                if (_connectablePins.FirstItem == null)
                {
                    Pair<IFigure, PointD> parentPair = _pinCreatableFilter.Extract(found, new PointD(_ghostSegment.X1, _ghostSegment.Y1));
                    _creatablePins.FirstItem = parentPair;
                }
                else
                {
                    _creatablePins.FirstItem = null;
                }

                if (_connPins.FirstItem != null && _connectablePins.FirstItem != null)
				{
					// A found pin that is the same pin already linked to this end is dropped, so
					// it is not linked a second time.
					if (_connPins.FirstItem.Id.Equals(_connectablePins.FirstItem.UniqueName)) _connectablePins.FirstItem = null;
				}
			}
		}
		/// <summary>
		/// Same rules as SetCollidePinOne, for ghost endpoint two and the second slot of each pair.
		/// </summary>
		private void SetCollidePinTwo(bool move)
		{
            if (!move) return;
            if (_twoCfs.PointPointConnected) return;

            if (_twoCfs.PinConnected == false || TobeDisconnectPinTwo)
            {
                Point screen_pt = ConvertToScreen(_ghostSegment.X2, _ghostSegment.Y2);
                List<IFigure> found = Hits(screen_pt);
                _connectablePins.SecondItem = _pinCollFilter.Extract(found, _ghostSegment.X2, _ghostSegment.Y2);

                if (_connectablePins.SecondItem == null)
                {
                    Pair<IFigure, PointD> parentPair = _pinCreatableFilter.Extract(found, new PointD(_ghostSegment.X2, _ghostSegment.Y2));
                    _creatablePins.SecondItem = parentPair;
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
        /// Creatable owners are dropped when LibraryCheckHelper reports a connected library; pins
        /// to unlink are found as pin figures by id; the entry for this segment is added or
        /// replaced in the map.
        /// </summary>
        private void SetPinAndSegmentLinkInfo()
		{
			Dictionary<string, CircuitDesignPackage.Data.SegmentPointLinkerInfo> map = _design.BatchActionPool.SegmentPointLinkerInfoMap;
			SegmentPointLinkerInfo info = new SegmentPointLinkerInfo() { ExistSegment = Figure };

            if (_creatablePins.FirstItem != null)
            {
                if(LibraryCheckHelper.IsConnectedLibrary(_design, _creatablePins.FirstItem.FirstItem)) _creatablePins.FirstItem = null;
            }
            if (_creatablePins.SecondItem != null)
            {
                if (LibraryCheckHelper.IsConnectedLibrary(_design, _creatablePins.SecondItem.FirstItem)) _creatablePins.SecondItem = null;
            }
            info.CreatePinOwnerPinOne = _creatablePins.FirstItem;
            info.CreatePinOwnerPinTwo = _creatablePins.SecondItem;
            
			info.LinkPinPair = _connectablePins;

			IFigure figure = null;
			if (_disConnPins.FirstItem != null)
			{
				figure = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, _disConnPins.FirstItem.Id, CircuitLayerCategory.Pin);
				info.UnLinkPinPair.FirstItem = figure;
			}
			if (_disConnPins.SecondItem != null)
			{
				figure = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_design, _disConnPins.SecondItem.Id, CircuitLayerCategory.Pin);
				info.UnLinkPinPair.SecondItem = figure;
			}

            if (!info.Exist) return;

            if (!map.ContainsKey(Figure.UniqueName))
                map.Add(Figure.UniqueName, info);
            else
                map[Figure.UniqueName] = info;
		}

        /// <summary>
        /// Walks up two parent levels, from segment to schm to wire, and stops quietly if either id
        /// is empty; the ghost is registered for indicator regeneration under the wire id.
        /// </summary>
        private void AddReGenIndicatorInfos()
        {
            // pin->pin of separted wires connecting to one wire->wire
            string schmId = FindQueries.ParentSchmId(_design, Figure.UniqueName);
            if (string.IsNullOrEmpty(schmId)) return;
            string wireId = FindQueries.ParentSchmId(_design, schmId);
            if(string.IsNullOrEmpty(wireId)) return;

            _design.BatchActionPool.AddIndicatorReGenGhostSegment(wireId, Figure.UniqueName, GhostFigure);
        }

        /// <summary>
        /// ghost schm의 off-page위치로 run-wire segment update
        /// 더불어 run-wire 및 off-page symbol의 이동 및 바인딩 action list추가
        /// </summary>
        private bool AddOffPageUpdateActions()
        {
			List<AbstractAction> acts = new List<AbstractAction>();
            if (MovePointOne && MovePointTwo) return false;

			SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
			CircuitDesignPresentor.Update.OffpageUpdator updator;
            if (_moveOne && _oneCfs.OffpageGlued)
            {
                if (_connectablePins.FirstItem == null && _creatablePins.FirstItem == null)
                {
                    updator = new CircuitDesignPresentor.Update.OffpageUpdator(_design, schm, Figure, PointType.OnePoint);
                    acts.AddRange(updator.Do());
                }
            }
            if (_moveTwo && _twoCfs.OffpageGlued)
            {
                if (_connectablePins.SecondItem == null && _creatablePins.SecondItem == null)
                {
                    updator = new CircuitDesignPresentor.Update.OffpageUpdator(_design, schm, Figure, PointType.TwoPoint);
                    acts.AddRange(updator.Do());
                }
            }

            foreach (AbstractAction act in acts)
            {
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(act);
            }

            if (acts.Count > 0) return true;
            return false;
        }
        
        /// <summary>
        /// 끝점(출력 접속점)이 on run-wire일 때, signal between run-wires에 따른 폐곡점 위치 수정 및 추가/삭제
        /// </summary>
        private bool AddArcSegmentUpdateActions()
        {
            // Any actions from the net segment updator are appended to AfterMouseUpActions; the
            // result is true when at least one was queued.
            List<AbstractAction> acts = _netSegmentUpdator.Update(Figure);
            foreach (AbstractAction act in acts)
            {
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(act);
            }

            if (acts.Count > 0) return true;
            return false;
        }

        // 1, 2번 기능 좌표 최종 수정
        bool CanDrawSegment { get { if (CanBodyMove || MovePointOne || MovePointTwo) return true; else return false; } }
        /// <summary>
        /// A pending unlink on either end enables the action even when _unableNetMove is set.
        /// </summary>
        bool EnableAction
		{
			get
			{
				if (TobeDisconnectPinOne || TobeDisconnectPinTwo) return true;
				else if (!_unableNetMove) return true;
				else return false;
			}
		}

        // 아핀 이동시 땜빵 코드 : 아핀 하이라이트 문제 해결함
        void InitGripPoints()
        {
            // Figure is read again each time; if it is not a net segment, grips and ghost are left
            // unchanged.
            NetSegmentFigure seg = Figure as NetSegmentFigure;
            if (seg == null) return;
            _segment = seg;

            _gripOne.CenterPointX = _segment.X1;
            _gripOne.CenterPointY = _segment.Y1;

            _gripTwo.CenterPointX = _segment.X2;
            _gripTwo.CenterPointY = _segment.Y2;

            // The ghost is read again as well, so OnMouseMove changes the current ghost figure.
            _ghostSegment = GhostFigure as NetSegmentFigure;
        }
        #endregion
	}
}
