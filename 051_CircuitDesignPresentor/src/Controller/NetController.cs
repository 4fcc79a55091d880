/*
 * Lets the user drag one end or the whole of a net segment and turns the drag into queued edit
 * actions. OnMouseDown resets all per-drag state, places the grips on the segment's ends and,
 * through SetMoverFlags, decides which ends move and whether the move is allowed. OnMouseMove
 * shifts the ghost copy by one grid tick and tracks pins under its moving ends. OnMouseUp resolves
 * which pins to link, create or unlink. It then adds actions to the selection service's
 * after-mouse-up list and stores link info in the batch action pool, keyed by the segment's unique
 * name.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
// using CircuitDesignPackage.Data.Enumerate; (no file declares this namespace)
// using CircuitDesignPackage.Data.Parameter; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Update;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Controller
{
    public class NetController : BaseCircuitController
    {
        NetSegmentFigure _segment;
        NetSegmentFigure _ghostSegment;
        IGripPoint _gripOne = null;
        IGripPoint _gripTwo = null;

        /// <summary>
        /// Per-end connection flags, filled on mouse down by SetPinConnectionFlags and
        /// SetNeighborSegmentFlags and read by the move, collide and off-page logic. _oneCfs
        /// belongs to the X1/Y1 end.
        /// </summary>
        ContactFlags _oneCfs = new ContactFlags();
        ContactFlags _twoCfs = new ContactFlags();

        bool _moveOne = false;
        bool _moveTwo = false;
        /// <summary>
        /// Set when a grabbed end is wired to a pin whose parent is not a splice; EnableAction then
        /// blocks the drag unless a pin is marked for unlinking.
        /// </summary>
        bool _unableNetMove = false;

        /// <summary>
        /// Pins found at the moved ends on mouse up, to be linked; Redraw also highlights them.
        /// </summary>
        Pair<IFigure, IFigure> _connectablePins;
        /// <summary>
        /// Per end, when no pin was hit: a figure that can own a new pin and the point where that
        /// pin would go.
        /// </summary>
        Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>> _creatablePins;
        /// <summary>
        /// Currently linked pins that a shift-drag will unlink.
        /// </summary>
        Pair<SchmConn, SchmConn> _disConnPins;
        /// <summary>
        /// Pins linked at each end, found on mouse down.
        /// </summary>
        Pair<SchmConn, SchmConn> _connPins;

        PinCollisionFilter _pinCollFilter;
        PinCreatableParentFilter _pinCreatableFilter;

        NetSegmentUpdator _netSegmentUpdator;

        /// <summary>
        /// Pins under the moving ends during the drag, used only for highlighting and cleared on
        /// every mouse move.
        /// </summary>
        Pair<IFigure, IFigure> _interactiveCollidePins = new Pair<IFigure, IFigure>();

        public NetController(
            ICircuitDesign design,
            IFigure figure
        ) : base(design, figure)
        {
            _segment = Figure as NetSegmentFigure;
            _ghostSegment = GhostFigure as NetSegmentFigure;
            _gripOne = new RectGripPoint(12, 1);
            _gripTwo = new RectGripPoint(12, 2);

            _connectablePins = new Pair<IFigure, IFigure>();
            _connPins = new Pair<SchmConn, SchmConn>();
            _disConnPins = new Pair<SchmConn, SchmConn>();

            _pinCollFilter = new PinCollisionFilter(design);

            _creatablePins = new Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>>();
            _pinCreatableFilter = new PinCreatableParentFilter(design);

            _netSegmentUpdator = new NetSegmentUpdator(design);
        }

        /// <summary>
        /// Clears every per-drag result so nothing from the previous gesture leaks into the next
        /// one; OnMouseDown calls it first.
        /// </summary>
        public override void Initialize() {
            base.Initialize();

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
        public override void SetRelationControllers() {
            // Registers the related net segment controllers and saves the ghost, but only while
            // the action is permitted.
            if (!EnableAction) return;

            CircuitControlAgent.SetNetSegmentController(_design, this, _figure);
            SaveGhostControlFigure();
        }

        public override void OnKeyDown(KeyEventArgs e) {
            
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // The order matters: state is reset, the grips are moved onto the current endpoints,
            // and only then is the click tested against them.
            Initialize();

            InitGripPoints();
            SetMoverFlags(e.Location);
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            // Cleared before the guards so that stale highlights vanish even when the move is
            // blocked or frozen.
            _interactiveCollidePins.FirstItem = null;
            _interactiveCollidePins.SecondItem = null;

            if (!EnableAction) return;

            if (CircuitControlAgent.FreezeSegmentPointMove) return;

            // The offset is one grid tick of pointer movement, so each call nudges the ghost from
            // where it already is rather than placing it at the cursor.
            var gridXY = _design.Presentor.SelectionService.FigureMoveOffset;
            double offsetX = gridXY.OneTickGridLogicalMovementX;
            double offsetY = gridXY.OneTickGridLogicalMovementY;

            if (MovePointOne)
            {
                var snapOne = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X1, _ghostSegment.Y1));
                // A lone free end is first snapped to the grid before the tick is added. An end
                // wired to a pin, or an end in a two-end drag, takes only the offset.
                if (!_oneCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X1 = snapOne.X;
                    _ghostSegment.Y1 = snapOne.Y;
                }

                _ghostSegment.X1 += offsetX;
                _ghostSegment.Y1 += offsetY;

                if (_oneCfs.CanConnect)
                {
                    // For highlighting only; the pins that are actually linked are recomputed in
                    // OnMouseUp.
                    _interactiveCollidePins.FirstItem = CollidePin(_ghostSegment.X1, _ghostSegment.Y1);
                }
                    
            }

            if (MovePointTwo)
            {
                var snapTwo = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X2, _ghostSegment.Y2));
                if (!_twoCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X2 = snapTwo.X;
                    _ghostSegment.Y2 = snapTwo.Y;
                }

                _ghostSegment.X2 += offsetX;
                _ghostSegment.Y2 += offsetY;

                if (_twoCfs.CanConnect)
                {
                    _interactiveCollidePins.SecondItem = CollidePin(_ghostSegment.X2, _ghostSegment.Y2);
                }
                    
            }

            if (CanBodyMove)
            {
                // Only a whole-body drag carries the attached arc along.
                if (_ghostSegment.ArcFigure != null) _ghostSegment.ArcFigure.Move(new Vector2D(offsetX, offsetY));
            }

            // Bound boxes are rebuilt from the new coordinates so that hit tests and drawing use
            // the moved ghost.
            _ghostSegment.SetBoundBoxes();

            if (TickGridMovement) AutoRayActor.Do(GhostFigure, CanBodyMove);
        }


        public override void OnMouseUp(MouseEventArgs e)
        {
            // Nothing is committed unless the drag covered whole grid steps, is valid and is
            // permitted.
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;
            if (!EnableAction) return;

            // Pins are resolved for every moved end, including both ends of a body drag.
            SetCollidePinOne(MovePointOne);
            SetCollidePinTwo(MovePointTwo);

            AddReGenIndicatorInfos();

            // When the net segment updator produced actions, they take the place of the plain move
            // or size action.
            bool updated = AddArcSegmentUpdateActions();

            if (BothPointMove)
            {
                if (!updated) AddGridMoveAction();

                // CktText
                AddFollowTxtMoveActionsByMove(CircuitLayerCategory.Net);

                // Follow Symbol
                AddFollowSymbolMoveActionsByMove(CircuitLayerCategory.Offpage2);
            }
            else
            {
                if (MovePointOne || MovePointTwo)
                {
                    if(!updated) AddSizeAction();

                    AddOffPageUpdateActions();

                    // The text follows the shift of the segment's centre. For a segment from (0,0)
                    // to (10,0) whose end two is dragged to (10,4), the centre goes from (5,0) to
                    // (5,2), so the text moves by (0,2).
                    double xOne = _segment.CenterX;
                    double yOne = _segment.CenterY;
                    double xTwo = _ghostSegment.CenterX;
                    double yTwo = _ghostSegment.CenterY;
                    double offsetX = xTwo - xOne;
                    double offsetY = yTwo - yOne;
                    Vector2D offset = new Vector2D(offsetX, offsetY);
                    
                    // CktText
                    AddFollowTxtMoveActionsBySize(offset, CircuitLayerCategory.Net);

                    if (_connectablePins.FirstItem != null)
                    {
                        if(MovePointTwo)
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
            // Records the link, creation and unlink info for this drag; nothing is stored unless
            // the info reports that it holds something.
            SetPinAndSegmentLinkInfo();
        }

        public override void Redraw(Graphics graphics)
        {
            // Draws the selected segment and its grips, the ghost while anything moves, pins found
            // on mouse up and pins under the moving ends, then the auto rays.
            _figure.HighlightDraw(graphics, CadView, _selectPen, null);
            _gripOne.Draw(graphics, CadView);
            _gripTwo.Draw(graphics, CadView);

            if (CanDrawSegment) GhostFigure.HighlightDraw(graphics, CadView, _ghostPen);

            if (_connectablePins.FirstItem != null) _connectablePins.FirstItem.HighlightDraw(graphics, CadView, _collisionPen);
            if (_connectablePins.SecondItem != null) _connectablePins.SecondItem.HighlightDraw(graphics, CadView, _collisionPen);

            var figureOne = _interactiveCollidePins.FirstItem;
            var figureTwo = _interactiveCollidePins.SecondItem;
            if (figureOne != null) figureOne.HighlightDraw(graphics, CadView, _collisionPen);
            if (figureTwo != null) figureTwo.HighlightDraw(graphics, CadView, _collisionPen);

            AutoRayActor.Draw(graphics, _view.ViewHandler, Figure);
        }
        public override void Update()
        {
            InitGripPoints();
        }

        // Property
        public bool MovePointOne
        {
            get { return _moveOne; }
            // Setting either end to move switches the size category to 1; setting it to false
            // leaves the category unchanged.
            set {
                _moveOne = value;
                if (_moveOne) SizeCatagory = 1;
            }
        }
        public bool MovePointTwo
        {
            get { return _moveTwo; }
            set
            {
                _moveTwo = value;
                if (_moveTwo) SizeCatagory = 1;
            }
        }
        public bool HasOnlyOnePointMove
        {
            // True when exactly one end moves, which is the case where the free end snaps to the
            // grid.
            get
            {
                if (MovePointOne && MovePointTwo) return false;
                else if (MovePointOne || MovePointTwo) return true;
                else return false;
            }
        }
        public bool HasNoPointMove
        {
            get
            {
                if (!MovePointOne && !MovePointTwo) return true;
                else return false;
            }
        }
        public bool BothPointMove
        {
            get {
                if (MovePointOne && MovePointTwo) return true;
                else return false;
            }
        }
        public bool TobeDisconnectPinOne
        {
            // An end is being unlinked only when a shift-drag put its pin into _disConnPins.
            get { if (_disConnPins.FirstItem != null) return true; else return false; }
        }
        public bool TobeDisconnectPinTwo
        {
            get { if (_disConnPins.SecondItem != null) return true; else return false; }
        }
        public Pair<SchmConn, SchmConn> ConnectedPinSchms
        {
            get { return _connPins; }
        }

        // Method
        public void SetNeighborSegmentFlags()
        {
            // Glue point 0 belongs to end one and glue point 1 to end two. Any glued partner marks
            // that end as joined to another segment, which later stops pin searches at that end.
            SchmConn segSchmConn = FindQueries.Schm(_design, Figure.UniqueName);
            if (segSchmConn.GluePoints[0].Glueiers.Count > 0) _oneCfs.PointPointConnected = true;
            if (segSchmConn.GluePoints[1].Glueiers.Count > 0) _twoCfs.PointPointConnected = true;
        }
        public void SetPinConnectionFlags()
        {
            // Looks up the pin linked at each end, then reads from the parent schematic whether a
            // shared wire is complete and applies the same value to both ends.
            SchmConn oneConn = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.PointOne);
            if (oneConn != null)
            {
                _connPins.FirstItem = oneConn;
                _oneCfs.PinConnected = true;
            }

            SchmConn twoConn = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.PointTwo);
            if (twoConn != null)
            {
                _connPins.SecondItem = twoConn;
                _twoCfs.PinConnected = true;
            }

            //1_230
            string pninParentId = FindQueries.ParentSchmId(_design, _figure.UniqueName);
            bool shared = BoolQueries.SharedWireFromToCompletion(_design, pninParentId);
            _oneCfs.SharedConductorFromToCompletion = shared;
            _twoCfs.SharedConductorFromToCompletion = shared;

            //1_231
            SchmConn seg = FindQueries.Schm(_design, Figure.UniqueName);
            // Each off-page symbol used by the segment is looked up on the Offpage2 layer; symbols
            // that are not compound figures are skipped.
            List<string> attrIds = seg.UsedOffPageSchmAttrIds;
            foreach (string attrId in attrIds)
            {
                string schmId = seg.FollowSchms[attrId];
                IFigure fig = CircuitFindHelper.FindFigure(_design, schmId, CircuitLayerCategory.Offpage2);
                CompoundFigure offpageFig = fig as CompoundFigure;
                ILineSegment ls = Figure as ILineSegment;
                // An end counts as glued when a circle of one tenth of a grid step around it
                // touches one of the symbol's line segments. With GridStepX 10 the radius is 1.
                double radius = _design.Sheet.GridStepX * 0.1;
                if (offpageFig == null) continue;
                else
                {
                    foreach (IFigure f in offpageFig.Figures)
                    {
                        ILineSegment fls = f as ILineSegment;
                        if (fls == null) continue;

                        List<PointD> intersections1 = IntersectionAlgorithm.CircleSegmentIntersection(
                            ls.X1, ls.Y1,
                            radius,
                            fls.X1, fls.Y1,
                            fls.X2, fls.Y2
                            );
                        if (intersections1.Count > 0)
                        {
                            _oneCfs.OffpageGlued = true;
                            // The first hit on either end ends the scan of this symbol's lines, so
                            // the other end is not tested against the remaining lines.
                            break;
                        }

                        List<PointD> intersections2 = IntersectionAlgorithm.CircleSegmentIntersection(
                            ls.X2, ls.Y2,
                            radius,
                            fls.X1, fls.Y1,
                            fls.X2, fls.Y2
                            );
                        if (intersections2.Count > 0)
                        {
                            _twoCfs.OffpageGlued = true;
                            break;
                        }
                    }
                }
            } 
            
        }
        /// <summary>
        /// Decides what the click grabs: grip one first, else grip two, else the body, which moves
        /// both ends.
        /// </summary>
        private void SetMoverFlags(Point mouseLocation)
        {
            //1_229
            bool move_pair_also = false;
            // Shift, with this segment as the only selection, allows dragging an end off its pin.
            if (ThisSingleSelection && KeyHelper.IsShiftKeyDown())
            {
                move_pair_also = true;
            }


            SetPinConnectionFlags();
            SetNeighborSegmentFlags();
            
            // Pin과 연결된 녀석
            bool moveSeg = false;
            if (_gripOne.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y))
            {
                moveSeg = true;
                MovePointOne = true;

                if (_oneCfs.PinConnected)
                {
                    var schmConn = FindQueries.Schm(_design, _connPins.FirstItem.ParentId);
                    // Dragging an end that is wired to a pin is blocked unless the pin's parent is
                    // a splice.
                    if (!schmConn.Splice) _unableNetMove = true;
                }
            }
            if (!moveSeg && _gripTwo.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y))
            {
                moveSeg = true;
                MovePointTwo = true;

                if (_twoCfs.PinConnected)
                {
                    var schmConn = FindQueries.Schm(_design, _connPins.SecondItem.ParentId);
                    if (!schmConn.Splice) _unableNetMove = true;
                }
            }

            if (!MovePointOne && !MovePointTwo)
            {
                // When no grip was hit, a hit on the segment body moves both ends together with
                // the body.
                bool hit = HitTest(mouseLocation.X, mouseLocation.Y);
                if (hit)
                {
                    MovePointOne = true;
                    MovePointTwo = true;
                    CanBodyMove = true;
                }
            }

            if (move_pair_also)
            {
                //1_229
                SchmConn myConn = FindQueries.Schm(_design, Figure.UniqueName);
                SchmConn parentConn = FindQueries.Schm(_design, myConn.ParentId);

                // Only a pin whose id is in the parent's match list is marked for unlinking, but
                // the block on the move is lifted either way.
                if (this.MovePointOne && this._connPins.FirstItem != null)
                {
                    if(parentConn.MatchIds.ContainsKey(_connPins.FirstItem.Id)) _disConnPins.FirstItem = _connPins.FirstItem;
                }
                if (this.MovePointTwo && this._connPins.SecondItem != null)
                {
                    if (parentConn.MatchIds.ContainsKey(_connPins.SecondItem.Id)) _disConnPins.SecondItem = _connPins.SecondItem;
                }

                _unableNetMove = false;
            }

            // Related controllers are registered only for an allowed grip drag; body drags skip
            // this step.
            if(!_unableNetMove & moveSeg)CircuitControlAgent.SetNetSegmentController(_design, this, _figure);
        }
        IFigure CollidePin(double x, double y)
        {
            // Returns the pin under the given canvas point, or null when there is none or when it
            // is already in this segment's match list, so pins already bound to the segment are
            // not offered again.
            Point orignPoint = ConvertToScreen(x, y);
            List<IFigure> hits = Hits(orignPoint);
            IFigure collider = _pinCollFilter.Extract(hits, x, y);

            //1_225
            SchmConn segSchmConn = FindQueries.Schm(_design, Figure);
            if (segSchmConn != null && collider != null && segSchmConn.MatchIds.ContainsKey(collider.UniqueName))
                return null;
            else return collider;
        }
        private void SetCollidePinOne(bool move)
        {
            // Skips ends that are not moving or are glued to another segment. A pin is searched
            // only for a free end or an end being unlinked; if none is found, a possible owner for
            // a new pin is recorded instead, and a found pin that is the one already linked is
            // dropped.
            if (!move) return;
            if (_oneCfs.PointPointConnected) return;

            if (!_oneCfs.PinConnected || TobeDisconnectPinOne)
            {
                Point orignPoint = ConvertToScreen(_ghostSegment.X1, _ghostSegment.Y1);
                List<IFigure> hits = Hits(orignPoint);
                _connectablePins.FirstItem = _pinCollFilter.Extract(hits, _ghostSegment.X1, _ghostSegment.Y1);

                if (_connectablePins.FirstItem == null)
                {
                    Pair<IFigure, PointD> creatables = _pinCreatableFilter.Extract(hits, new PointD(_ghostSegment.X1, _ghostSegment.Y1));
                    _creatablePins.FirstItem = creatables;
                }
                else
                {
                    _creatablePins.FirstItem = null;
                }

                if (_connPins.FirstItem != null && _connectablePins.FirstItem != null)
                {
                    if (_connPins.FirstItem.Id.Equals(_connectablePins.FirstItem.UniqueName)) _connectablePins.FirstItem = null;
                }
            }
        }

        private void SetCollidePinTwo(bool move)
        {
            // Applies the same rules as SetCollidePinOne to end two.
            if (!move) return;
            if (_twoCfs.PointPointConnected) return;

            if (!_twoCfs.PinConnected || TobeDisconnectPinTwo)
            {
                Point orignPoint = ConvertToScreen(_ghostSegment.X2, _ghostSegment.Y2);
                List<IFigure> hits = Hits(orignPoint);
                _connectablePins.SecondItem = _pinCollFilter.Extract(hits, _ghostSegment.X2, _ghostSegment.Y2);

                if (_connectablePins.SecondItem == null)
                {
                    Pair<IFigure, PointD> creatables = _pinCreatableFilter.Extract(hits, new PointD(_ghostSegment.X2, _ghostSegment.Y2));
                    _creatablePins.SecondItem = creatables;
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
        private void SetPinAndSegmentLinkInfo()
        {
            // Creatable pins whose owner is a connected library are dropped before the info is
            // built.
            Dictionary<string, SegmentPointLinkerInfo> dictLinkerInfo = _design.BatchActionPool.SegmentPointLinkerInfoMap;
            SegmentPointLinkerInfo linkInfo = new SegmentPointLinkerInfo { ExistSegment = Figure };

            if (_creatablePins.FirstItem != null)
            {
                if (LibraryCheckHelper.IsConnectedLibrary(_design, _creatablePins.FirstItem.FirstItem)) _creatablePins.FirstItem = null;//EDT1502-1
            }
            if (_creatablePins.SecondItem != null)
            {
                if (LibraryCheckHelper.IsConnectedLibrary(_design, _creatablePins.SecondItem.FirstItem)) _creatablePins.SecondItem = null;
            }

            linkInfo.CreatePinOwnerPinOne = _creatablePins.FirstItem;
            linkInfo.CreatePinOwnerPinTwo = _creatablePins.SecondItem;
            linkInfo.LinkPinPair = _connectablePins;
            if (_disConnPins.FirstItem != null)
            {
                IFigure fig = CircuitFindHelper.FindFigure(_design, _disConnPins.FirstItem.Id, CircuitLayerCategory.Pin);
                linkInfo.UnLinkPinPair.FirstItem = fig;
            }
            if (_disConnPins.SecondItem != null)
            {
                IFigure fig = CircuitFindHelper.FindFigure(_design, _disConnPins.SecondItem.Id, CircuitLayerCategory.Pin);
                linkInfo.UnLinkPinPair.SecondItem = fig;
            }

            // An entry is written, or overwritten for the same segment name, only when the info
            // holds something to apply.
            if (!linkInfo.Exist) return;

            if (!dictLinkerInfo.ContainsKey(Figure.UniqueName)) dictLinkerInfo.Add(Figure.UniqueName, linkInfo);
            else dictLinkerInfo[Figure.UniqueName] = linkInfo;
        }
        private void AddReGenIndicatorInfos()
        {
            // Walks two parent levels, the segment schematic and then the block schematic, and
            // queues the ghost so that the block's indicator is regenerated. It stops if either
            // parent id is null or empty.
            string segSchmId = FindQueries.ParentSchmId(_design, Figure.UniqueName);
            if (string.IsNullOrEmpty(segSchmId)) return;
            string blockSchmId = FindQueries.ParentSchmId(_design, segSchmId);
            if (string.IsNullOrEmpty(blockSchmId)) return;

            _design.BatchActionPool.AddIndicatorReGenGhostSegment(blockSchmId, Figure.UniqueName, GhostFigure);
        }
        private bool AddOffPageUpdateActions()
        {
            // Works only for a single-end drag. Each moved end glued to an off-page symbol, with
            // no pin to link or create there, gets OffpageUpdator actions so the symbol follows;
            // the method returns whether any actions were queued.
            List<AbstractAction> allActions = new List<AbstractAction>();
            if (MovePointOne && MovePointTwo) return false;

            SchmConn conn = FindQueries.Schm(_design, Figure.UniqueName);
            if (_moveOne && _oneCfs.OffpageGlued)
            {
                if(_connectablePins.FirstItem == null && _creatablePins.FirstItem == null)
                {
                    OffpageUpdator updator = new OffpageUpdator(
                    _design, conn, Figure, PointType.PointOne
                    );
                    allActions.AddRange(updator.Do());
                }
            }

            if (_moveTwo && _twoCfs.OffpageGlued)
            {
                if (_connectablePins.SecondItem == null && _creatablePins.SecondItem == null)
                {
                    OffpageUpdator updator = new OffpageUpdator(
                        _design, conn, Figure, PointType.PointTwo
                        );
                    allActions.AddRange(updator.Do());
                }
            }

            foreach (var action in allActions)
            {
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
            }
            if (allActions.Count > 0) return true;
            else return false;
        }
        
        private bool AddArcSegmentUpdateActions()
        {
           // Queues whatever the updator returns for this segment and reports whether it returned
           // anything.
           List<AbstractAction> allActions = _netSegmentUpdator.Update(Figure);
            
            foreach (var action in allActions)
            {
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
            }
            if (allActions.Count > 0) return true;
            else return false;
        }

        private bool CanDrawSegment
        {
            // Equivalent to CanBodyMove or either end moving.
            get
            {
                if (!(!CanBodyMove && !MovePointOne) || MovePointTwo) return true;
                else return false;
            }
        }

        private bool EnableAction
        {
            // A pending unlink permits the action even when the move was blocked.
            get{
                if (TobeDisconnectPinOne || TobeDisconnectPinTwo) return true;//EDT1502-4
                else if (!_unableNetMove) return true;
                else return false;
            }
        }

        void InitGripPoints()
        {
            // Moves the grips onto the current endpoints and refreshes the cached segment and
            // ghost; it does nothing if the figure is not a net segment.
            NetSegmentFigure segment = Figure as NetSegmentFigure;
            if (segment == null) return;

            _segment = segment;

            _gripOne.CenterPointX = _segment.X1;
            _gripOne.CenterPointY = _segment.Y1;

            _gripTwo.CenterPointX = _segment.X2;
            _gripTwo.CenterPointY = _segment.Y2;

            _ghostSegment = GhostFigure as NetSegmentFigure;
        }
    }
}
