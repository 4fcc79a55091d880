#region Namespaces

using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Event; (no file declares this namespace)
// using CircuitDesignPackage.Model; (no file declares this namespace)
using CircuitDesignPresentor.Helper;

using GuiLabs.Undo;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace CircuitDesignPresentor.Controller
{

    public class SymbolController : BaseCircuitController
    {
        private SegmentFigure _linkFig;
        private bool _showLink;

        public bool CanSelfMove { get; set; }
        public SymbolController(ICircuitDesign design, IFigure figure) : base(design, figure) 
        {
            _linkFig = new SegmentFigure(0d, 0d, 0d, 0d);
            _showLink = false;
        }

        public override void Initialize()
        {
            base.Initialize();
            _ghostFigure.FitBox.Set(Figure.FitBox);
            _ghostFigure.VisibleBox.Set(Figure.VisibleBox);
            _showLink = SetRelationFigure();
        }

        private bool SetRelationFigure()
        {
            // No guide line is drawn unless the symbol's parent schematic has a wire figure on the
            // active module's wire layer.
            if (Figure.Tag == null) return false;
            var parentId = FindQueries.ParentSchmId(_design, Figure);
            var schm = FindQueries.Schm(_design, parentId);
            if (schm == null) return false;
            ILayer layer = null;
            // The layer is looked up only for the VirtualWiring and MfgWiring modules. Any other
            // module leaves it null, so no link is shown.
            if(AccessConfigService.AccessConfiguration.ActiveModule== CommPackage.Apps.VirtualWiring.ToString())
                layer = AppHelper.GetLayer(_design, CircuitLayerCategory.GenericWireSphere.ToString());
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.MfgWiring.ToString())
                layer = AppHelper.GetLayer(_design, MfgLayerCategory.GenericWire.ToString());
            if (layer == null) return false;
            var figure = layer.FindFigure(schm.Id);
            if (figure == null) return false;
            _linkFig.X1 = figure.FitBox.CenterX;
            _linkFig.Y1 = figure.FitBox.CenterY;
            _linkFig.X2 = Figure.FitBox.CenterX;
            _linkFig.Y2 = Figure.FitBox.CenterY;
            return true;
        }

        public override void SetRelationControllers()
        {
            if (_selService.SelectionFigures.ContainsKey(Figure.UniqueName))
                CanSelfMove = true;
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Initialize resets the ghost to the current figure box on each press, so the previous
            // drag's offset is gone.
            Initialize();
            if (IsNotSizeControlling)
            {
                if (HitTest(e.X, e.Y))
                {
                    CanBodyMove = true;
                    _showLink = SetRelationFigure();
                }
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered)
                return;
            if (CanBodyMove)
            {
                // Only the ghost moves during the drag. The real figure changes through the action
                // queued on mouse-up.
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickLogicalMovement);
                if (_showLink)
                {
                    // Only the symbol end of the guide line follows the drag; the wire end stays
                    // at its center.
                    _linkFig.X2 = _ghostFigure.FitBox.CenterX;
                    _linkFig.Y2 = _ghostFigure.FitBox.CenterY;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (CanBodyMove)
                AddFreeAction();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            
        }

        public override void Redraw(Graphics graphics)
        {
            // Hidden figures draw nothing, not even the selection highlight.
            if (_design.Presentor.FigureContainer.UnvisibleFigureIds.ContainsKey(Figure.UniqueName))
                return;
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen, null);
            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
                if (_showLink)
                    _linkFig.HighlightDraw(graphics, _view.ViewHandler, _textGuidePen, null);

            }
        }
    }

#if DUPLICATE_COPY // WireController builds from 010_CircuitDesignPresentor/src/Controller/WireController.cs
    public class WireController : BaseCircuitController
    {
        #region Members

        private ILineSegment _segment;
        private ILineSegment _ghostSegment;
        
        private IGripPoint _gripOne;
        private IGripPoint _gripTwo;
    
        private Pair<IFigure, IFigure> _connectablePins;
        private Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>> _creatablePins;
        private Pair<SchmConn, SchmConn> _disConnPins;
        private Pair<SchmConn, SchmConn> _connPins;

        private ContactFlags _oneCfs = new ContactFlags();
        private ContactFlags _twoCfs = new ContactFlags();
        private Etc.PinCollisionFilter _pinCollFilter;
        private Etc.PinCreatableParentFilter _pinCreatableFilter;
        private bool _moveOne;
        private bool _moveTwo;
        private bool _unableWireMove;
        
        private Pair<IFigure, IFigure> _interactiveCollidePins = new Pair<IFigure, IFigure>();

        #endregion

        #region Constructor

        public WireController(ICircuitDesign design, IFigure figure) : base(design, figure) 
        {
            _segment = Figure as ILineSegment;
            _ghostSegment = _ghostFigure as ILineSegment;
            // 1 × 6 × 2 gives a grip size of 12.
            _gripOne = new RectGripPoint(1f * 6f * 2f, GripPointPosition.PointOne);
            _gripTwo = new RectGripPoint(1f * 6f * 2f, GripPointPosition.PointTwo);

            _connectablePins = new Pair<IFigure, IFigure>();
            _connPins = new Pair<SchmConn, SchmConn>();
            _disConnPins = new Pair<SchmConn, SchmConn>();
            _pinCollFilter = new Etc.PinCollisionFilter(design);
            _creatablePins = new Pair<Pair<IFigure, PointD>, Pair<IFigure, PointD>>();
            _pinCreatableFilter = new Etc.PinCreatableParentFilter(design);
        }

        #endregion

        public override void Initialize()
        {
            base.Initialize(); 
            MovePointOne = false;
            MovePointTwo = false;
            _pinCollFilter.Clear();
            _unableWireMove = false;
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

        #region IControlable Implements
        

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
            SetMoverFlags(e.Location);
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            // Hover highlights are cleared on every move, so they show only while an end is over a
            // pin.
            _interactiveCollidePins.FirstItem = null;
            _interactiveCollidePins.SecondItem = null;
            if (!EnableAction)
                return;
            if (CircuitControlAgent.FreezeSegmentPointMove)
                return;
            IFigureMoveOffset moveOffset = _selService.FigureMoveOffset;
            double delX = moveOffset.OneTickGridLogicalMovementX;
            double delY = moveOffset.OneTickGridLogicalMovementY;

            if (MovePointOne)
            {
                var one = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X1, _ghostSegment.Y1));
                // A connected end is not snapped first: it keeps its exact pin position and only
                // moves by the grid delta. Snapping applies only when one end is dragged alone.
                if (!_oneCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X1 = one.X;
                    _ghostSegment.Y1 = one.Y;
                }
                _ghostSegment.X1 += delX;
                _ghostSegment.Y1 += delY;
                if (_oneCfs.CanConnect)
                {
                    _interactiveCollidePins.FirstItem = CollidePin(_ghostSegment.X1, _ghostSegment.Y1);
                }
                
            }
            if (MovePointTwo)
            {
                var two = AppHelper.GetSnapPoint(_design, new PointD(_ghostSegment.X2, _ghostSegment.Y2));
                if (!_twoCfs.PinConnected && HasOnlyOnePointMove)
                {
                    _ghostSegment.X2 = two.X;
                    _ghostSegment.Y2 = two.Y;
                }
                _ghostSegment.X2 += delX;
                _ghostSegment.Y2 += delY;
                if (_twoCfs.CanConnect)
                {
                    _interactiveCollidePins.SecondItem = CollidePin(_ghostSegment.X2, _ghostSegment.Y2);
                }
            }

            if (TickGridMovement)
                Etc.AutoRayActor.Do(_ghostFigure, CanBodyMove);
           
        }


        public override void OnMouseUp(MouseEventArgs e)
        {
            // A click with no whole grid step of movement, or a move that is not valid, changes
            // nothing.
            if (!TotalGridMovement)
                return;
            if (!IsValidMove)
                return;
            if (!EnableAction)
                return;
            SetCollidePinOne(MovePointOne);
            SetCollidePinTwo(MovePointTwo);
            AddReGenIndicatorInfos();

            if (BothPointMove)
            {
                AddGridMoveAction();
                AddFollowTxtMoveActionsByMove(CircuitLayerCategory.SchmFollowText);
                AddFollowSymbolMoveActionsByMove(CircuitLayerCategory.SchmFollowSymbol);
            }
            else
            {
                if (HasOnlyOnePointMove)
                {
                    AddSizeAction();
                    AddOffPageUpdateActions();
                    // Follow text is moved by the shift of the segment center. For example,
                    // dragging one end from (0,0) to (4,0) on the segment (0,0)-(10,0) moves the
                    // center by (2,0).
                    var fromx = _segment.CenterX;
                    var fromy = _segment.CenterY;
                    var tox = _ghostSegment.CenterX;
                    var toy = _ghostSegment.CenterY;
                    var xx = tox - fromx;
                    var yy = toy - fromy;
                    var vec = new Vector2D(xx, yy);
                    AddFollowTxtMoveActionsBySize(vec, CircuitLayerCategory.SchmFollowText);
                    // The one-point pin and creatable-pin checks can leave the only match in
                    // FirstItem while point two is dragged. It is shifted to SecondItem so the
                    // linker pairs it with the end that moved.
                    if (_connectablePins.FirstItem != null)
                    {
                        if (MovePointTwo)
                        {
                            // Shifted only when FirstItem is set, so a match already in SecondItem
                            // stays where it is.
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
            if (_connectablePins.FirstItem != null)
                _connectablePins.FirstItem.HighlightDraw(graphics, CadView, _collisionPen, null);
            if (_connectablePins.SecondItem != null)
                _connectablePins.SecondItem.HighlightDraw(graphics, CadView, _collisionPen, null);
            
            var one = _interactiveCollidePins.FirstItem;
            var two = _interactiveCollidePins.SecondItem;
            if (one != null)
                one.HighlightDraw(graphics, CadView, _collisionPen, null);
            if (two != null)
                two.HighlightDraw(graphics, CadView, _collisionPen, null);

            Etc.AutoRayActor.Draw(graphics, _view.ViewHandler, Figure);
        }
      
       
        
        #endregion
    

        private IFigure OrthogonalGhostSegment()
        {
            if (!KeyHelper.IsShiftKeyDown())
                return GhostFigure;
            // With Shift held, the ghost is limited to the axis of the larger rounded center
            // shift. For example, a shift of (3, 7) keeps only the Y change.
            double delX = Math.Round(_ghostSegment.CenterX - _segment.CenterX);
            double delY = Math.Round(_ghostSegment.CenterY - _segment.CenterY);
            SegmentFigure ghostSeg = new SegmentFigure(_segment);
            // A tie, such as (5, 5), takes the X branch.
            if (Math.Abs(delX) < Math.Abs(delY))
            {
                ghostSeg.Y1 = _ghostSegment.Y1;
                ghostSeg.Y2 = _ghostSegment.Y2;
            }
            else
            {
                ghostSeg.X1 = _ghostSegment.X1;
                ghostSeg.X2 = _ghostSegment.X2;
            }
            return ghostSeg;
        }

        public override void Update()
        {
            InitGripPoints();
        }

        #region Property

        public bool MovePointOne
        {
            get { return _moveOne; }
            set
            {
                _moveOne = value; 
                if (_moveOne)
                    SizeCatagory = GripPointPosition.PointOne;
            }
        }
        public bool MovePointTwo
        {
            get { return _moveTwo; }
            set
            {
                _moveTwo = value;
                // Unlike MovePointOne, setting MovePointTwo also sets SizeCatagory to PointOne, so
                // the size category alone does not tell which end is being dragged.
                if (_moveTwo)
                    SizeCatagory = GripPointPosition.PointOne;
            }
        }

        public bool HasOnlyOnePointMove
        {
            get
            {
                if (MovePointOne && MovePointTwo)
                    return false;
                else if (MovePointOne || MovePointTwo)
                    return true;
                else
                    return false;
            }
        }
        public bool HasNoPointMove
        {
            get
            {
                if (!MovePointOne && !MovePointTwo)
                    return true;
                else
                    return false;
            }
        }
        public bool BothPointMove
        {
            get
            {
                if (MovePointOne && MovePointTwo)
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

        public Pair<SchmConn, SchmConn> ConnectedPinSchms { get { return _connPins; } }

        #endregion



        public void SetNeighborSegmentFlags()
        {

            SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
            // Assumes the schematic exists and has at least two glue points; index 0 is point one
            // and 1 is point two.
            if (schm.GluePoints[0].Glueiers.Count > 0)
                _oneCfs.PointPointConnected = true;

            if (schm.GluePoints[1].Glueiers.Count > 0)
                _twoCfs.PointPointConnected = true;
            
        }

        public void SetPinConnectionFlags()
        {
            var pinOneSchm = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.PointOne);
            if (pinOneSchm != null)
            {
                _connPins.FirstItem = pinOneSchm;
                _oneCfs.PinConnected = true;
            }

            var pinTwoSchm = FindQueries.LinkedPinFromSegSchm(_design, _figure.UniqueName, PointType.PointTwo);
            if (pinTwoSchm != null)
            {
                _connPins.SecondItem = pinTwoSchm;
                _twoCfs.PinConnected = true;
            }

            string parentId = FindQueries.ParentSchmId(_design, _figure.UniqueName);
            bool wireIn = BoolQueries.SharedWireFromToCompletion(_design, parentId);
            
            _oneCfs.SharedConductorFromToCompletion = wireIn;
            _twoCfs.SharedConductorFromToCompletion = wireIn;


            SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
            var attrIds = schm.UsedOffPageSchmAttrIds;
            foreach (var attrId in attrIds)
            {
                var offpageSchmId = schm.FollowSchms[attrId];
                var fig = CircuitFindHelper.FindFigure(_design, offpageSchmId,
                    CircuitLayerCategory.SchmFollowSymbol);
                var offFig = fig as CompoundFigure;
                var segFig = Figure as ILineSegment;
                // The glue test radius is a tenth of a grid step. For example, a step of 10 gives
                // a circle of radius 1 around each end.
                double mark = _design.Sheet.GridStepX * 0.1;
                if (offFig == null)
                    continue;
                foreach (var sigFig in offFig.Figures)
                {
                    var sig = sigFig as ILineSegment;
                    if (sig == null)
                        continue;
                    // segFig is only null when Figure is not a line segment, which this controller
                    // assumes.
                    var colPoints = IntersectionAlgorithm.CircleSegmentIntersection(segFig.X1, segFig.Y1, mark,
                        sig.X1, sig.Y1, sig.X2, sig.Y2);
                    // The break leaves the signal loop after the first glued end, so a marker
                    // touching point one is not also checked against point two.
                    if (colPoints.Count > 0)
                    {
                        _oneCfs.OffpageGlued = true;
                        break;
                    }
                    var colPoints2 = IntersectionAlgorithm.CircleSegmentIntersection(segFig.X2, segFig.Y2, mark,
                        sig.X1, sig.Y1, sig.X2, sig.Y2);
                    if (colPoints2.Count > 0)
                    {
                        _twoCfs.OffpageGlued = true;
                        break;
                    }

                }
            }
        }
        
        private void SetMoverFlags(Point mouseLocation)
        {
            bool loadConnEvent = false;
            // With Shift held and this wire selected alone, a pin-connected end may be detached.
            // _unableWireMove is cleared below so the drag goes ahead anyway.
            if (ThisSingleSelection && KeyHelper.IsShiftKeyDown())
                loadConnEvent = true;

            SetPinConnectionFlags();
            SetNeighborSegmentFlags();
            bool toControl = false;
            if (_gripOne.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y))
            {
                toControl = true;
                MovePointOne = true;
                // Dragging an end linked to a pin whose owner is not a splice locks the wire,
                // unless the Shift detach below applies.
                if (_oneCfs.PinConnected)
                {
                    var schm = FindQueries.Schm(_design, _connPins.FirstItem.ParentId);
                    if (!schm.Splice)
                        _unableWireMove = true;
                }

            }
            // The grip-one hit test runs first, so when both grips overlap the mouse, only point
            // one is dragged.
            if (!toControl && _gripTwo.Contains(_view.ViewHandler, mouseLocation.X, mouseLocation.Y))
            {
                toControl = true;
                MovePointTwo = true;
                if (_twoCfs.PinConnected)
                {
                    var schm = FindQueries.Schm(_design, _connPins.SecondItem.ParentId);
                    if (!schm.Splice)
                        _unableWireMove = true;
                }
            }

            // A hit on the body instead of a grip moves both ends, which later counts as a plain
            // move, not a resize.
            if (!MovePointOne && !MovePointTwo)
            {
                if (HitTest(mouseLocation.X, mouseLocation.Y))
                {
                    MovePointOne = true;
                    MovePointTwo = true;
                    CanBodyMove = true;
                }
            }

            if(loadConnEvent )
            {
                var segSchm = FindQueries.Schm(_design, Figure.UniqueName);
                var connectedSchm = FindQueries.Schm(_design, segSchm.ParentId);
                if (MovePointOne &&_connPins.FirstItem!= null)
                {
                    // An end is marked for detaching only when its pin is in the parent
                    // schematic's MatchIds.
                    if (connectedSchm.MatchIds.ContainsKey(_connPins.FirstItem.Id))
                        _disConnPins.FirstItem = _connPins.FirstItem;
                }
                if (MovePointTwo && _connPins.SecondItem != null)
                {
                    if (connectedSchm.MatchIds.ContainsKey(_connPins.SecondItem.Id))
                        _disConnPins.SecondItem = _connPins.SecondItem;

                }
                _unableWireMove = false;

            }
            // A non-short-circuit &, but both sides are plain bools, so the result equals &&.
            if (!_unableWireMove & toControl )
                CircuitControlAgent.SetWireSegmentController(_design, this, _figure);

        }

        
        #region Find pins and Set collide pins

        private IFigure CollidePin(double x, double y)
        {
            Point mouseLocDn = ConvertToScreen(x, y);
            var hits = Hits(mouseLocDn);
            var foundPin =  _pinCollFilter.Extract(hits, x, y);
            var movingSchm = FindQueries.Schm(_design, Figure);
            // A pin already in the moving schematic's MatchIds is not offered, so an end does not
            // highlight its own matched pin.
            if (movingSchm != null && foundPin != null && movingSchm.MatchIds.ContainsKey(foundPin.UniqueName))
                return null;

            return foundPin;
        }
        private void SetCollidePinOne(bool move)
        {
            if (!move)
                return;
            // An end glued to another segment end never looks for a pin.
            if (_oneCfs.PointPointConnected)
                return;
            // The search runs only when the end is free or marked for detach. A pin found here
            // clears the creatable owner, so at most one of the two is set per end.
            if (!_oneCfs.PinConnected || TobeDisconnectPinOne)
            {
                Point mouseLocDn = ConvertToScreen(_ghostSegment.X1, _ghostSegment.Y1);
                var hits = Hits(mouseLocDn);
                _connectablePins.FirstItem = _pinCollFilter.Extract(hits, _ghostSegment.X1, _ghostSegment.Y1);
                if (_connectablePins.FirstItem == null)
                {
                    var ownerTuple = _pinCreatableFilter.Extract(hits, new PointD(_ghostSegment.X1, _ghostSegment.Y1));
                    _creatablePins.FirstItem = ownerTuple;
                }
                else
                { _creatablePins.FirstItem = null; }


                // The pin the end is already linked to is dropped, so staying on it adds no new
                // link.
                if (_connPins.FirstItem != null && _connectablePins.FirstItem != null)
                {
                    if (_connPins.FirstItem.Id.Equals(_connectablePins.FirstItem.UniqueName))
                        _connectablePins.FirstItem = null;

                }
            }

        }
        private void SetCollidePinTwo(bool move)
        {
            if (!move)
                return;
            if (_twoCfs.PointPointConnected)
                return;
            if (!_twoCfs.PinConnected || TobeDisconnectPinTwo)
            {
                Point mouseLocDn = ConvertToScreen(_ghostSegment.X2, _ghostSegment.Y2);
                var hits = Hits(mouseLocDn);
                _connectablePins.SecondItem = _pinCollFilter.Extract(hits, _ghostSegment.X2, _ghostSegment.Y2);
                if (_connectablePins.SecondItem == null)
                {
                    var ownerTuple = _pinCreatableFilter.Extract(hits, new PointD(_ghostSegment.X2, _ghostSegment.Y2));
                    _creatablePins.SecondItem = ownerTuple;
                }
                else
                { _creatablePins.SecondItem = null; }


                if (_connPins.SecondItem != null && _connectablePins.SecondItem != null)
                {
                    if (_connPins.SecondItem.Id.Equals(_connectablePins.SecondItem.UniqueName))
                        _connectablePins.SecondItem = null;
                }
            }
        }
        #endregion


        #region Set link pair for creating pin and move segment 
        private void SetPinAndSegmentLinkInfo()
        {
            var linkerMap = _design.BatchActionPool.SegmentPointLinkerInfoMap;
            var pinAndSegmentMover = new SegmentPointLinkerInfo() { ExistSegment = Figure };
            pinAndSegmentMover.CreatePinOwnerPinOne = _creatablePins.FirstItem;
            pinAndSegmentMover.CreatePinOwnerPinTwo = _creatablePins.SecondItem;
            pinAndSegmentMover.LinkPinPair = _connectablePins;

            CircuitLinkHelper.ShowPinMapper(_design, pinAndSegmentMover);
            if (_disConnPins.FirstItem != null)
            {
                var disConnPin = CircuitFindHelper.FindFigure(_design, _disConnPins.FirstItem.Id,
                    CircuitLayerCategory.SchmPin);
                pinAndSegmentMover.UnLinkPinPair.FirstItem = disConnPin;
            }
            if (_disConnPins.SecondItem != null)
            {
                var disConnPin = CircuitFindHelper.FindFigure(_design, _disConnPins.SecondItem.Id,
                    CircuitLayerCategory.SchmPin);
                pinAndSegmentMover.UnLinkPinPair.SecondItem = disConnPin;
            }
            // Nothing is stored unless the linker reports work to do. Otherwise an existing entry
            // for this segment is replaced, so the last mouse-up wins.
            if (!pinAndSegmentMover.Exist)
                return;

            if (!linkerMap.ContainsKey(Figure.UniqueName))
                linkerMap.Add(Figure.UniqueName, pinAndSegmentMover);
            else
                linkerMap[Figure.UniqueName] = pinAndSegmentMover;
        }

        private void AddReGenIndicatorInfos()
        {
            var parentId = FindQueries.ParentSchmId(_design, Figure.UniqueName);
            // The indicator is keyed by the grandparent schematic. Without a parent or grandparent
            // id nothing is recorded.
            if (string.IsNullOrEmpty(parentId))
                return;

            var grandId = FindQueries.ParentSchmId(_design, parentId);
            if (string.IsNullOrEmpty(grandId))
                return;

            _design.BatchActionPool.AddIndicatorReGenGhostSegment(grandId, Figure.UniqueName, GhostFigure);
        }

        private void AddOffPageUpdateActions()
        {
            var actions = new List<AbstractAction>();
            // Offpage markers are updated only on a one-end stretch. A whole-wire move carries
            // follow symbols through AddFollowSymbolMoveActionsByMove instead.
            if (MovePointOne && MovePointTwo)
                return;
            SchmConn schm = FindQueries.Schm(_design, Figure.UniqueName);
            if (_moveOne && _oneCfs.OffpageGlued)
            {
                // A glued marker is updated only when the end lands on no existing or creatable
                // pin.
                if (_connectablePins.FirstItem == null && _creatablePins.FirstItem == null)
                {
                    var reconnector = new Update.OffpageUpdator(_design, schm, Figure, PointType.PointOne);
                    actions.AddRange(reconnector.Do());
                }
            }
            if (_moveTwo && _twoCfs.OffpageGlued)
            {
                if (_connectablePins.SecondItem == null && _creatablePins.SecondItem == null)
                {
                    var reconnector = new Update.OffpageUpdator(_design, schm, Figure, PointType.PointTwo);
                    actions.AddRange(reconnector.Do());
                }
              
            }
            foreach (var action in actions)
            {
                // The actions run after mouse-up rather than now, after the size action has been
                // queued.
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
            }
        }

        private bool CanDrawSegment
        {
            get
            {
                // True when the body or either end moves, so the ghost is drawn only during a
                // drag.
                if(!(!CanBodyMove&&!MovePointOne&&!MovePointTwo))
                    return true;
                return false;
            }
        }
        private bool EnableAction
        {
            get
            {
                // A pending detach re-enables actions even when the wire was locked by a
                // non-splice pin.
                if (TobeDisconnectPinOne || TobeDisconnectPinTwo)
                    return true;
                else if (!_unableWireMove)
                    return true;
                return false;
            }

        }
        private void InitGripPoints()
        {
            var seg = Figure as ILineSegment;
            if (seg == null)
                return;
            _segment = seg;
            _gripOne.CenterPointX = _segment.X1;
            _gripOne.CenterPointY = _segment.Y1;
            _gripTwo.CenterPointX = _segment.X2;
            _gripTwo.CenterPointY = _segment.Y2;
            _ghostSegment = _ghostFigure as ILineSegment;
        }
        #endregion
        
    }
#endif

}
