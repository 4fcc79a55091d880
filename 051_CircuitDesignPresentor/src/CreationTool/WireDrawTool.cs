// using CadControl; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CommPackage;
// using CommUtility; (no file declares this namespace)
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model;

namespace CircuitDesignPresentor.CreationTool
{
    public class WireDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Preview polyline made of the committed vertices plus the current cursor point. Redraw
        /// draws it with _drawPen; the auto-route preview sets it to null when it has fewer than
        /// two points.
        /// </summary>
        protected PolylineFigure _ghostFigures;
        /// <summary>
        /// Committed vertices in logical coordinates; the first is the wire start and the last is
        /// the wire end. WireOperator hands this same list instance to the creators, and getPoints
        /// exposes it without copying.
        /// </summary>
        List<PointD> _points;
        /// <summary>
        /// Collects the link targets for both ends. SCHEMA_11 calls fill the "One"/FirstItem slots
        /// and other point types fill the "Two"/SecondItem slots. EndPoint calls Initialize when
        /// the begin and end points are equal.
        /// </summary>
        SegmentPointLinkerInfo _spli;
        /// <summary>
        /// Hit tester. Every reader (HitPoint, HitedPinFilter, HitedPinOwnerFilter, Filter,
        /// HitedIndicatorFilter) reports on the most recent Execute call, so Execute must run on
        /// the point of interest before any of them is read.
        /// </summary>
        WireCollisionChecker _moveFilter;
        AutoRouteActor _routeActor;
        EntityPack _sharedWireEntity;
        EntityPack _sharedMulticoreEntity;
        EntityPack _entity;
        /// <summary>
        /// FirstItem becomes true once a splice start is recorded. While it is false, HitChecker
        /// replaces SecondItem with a fresh list on every check, and SetWireCheck writes its
        /// highlight figures here; once it is true, those figures go to _collideWireTwo instead.
        /// </summary>
        Pair<bool, List<IFigure>> _collideWireOne;
        Pair<bool, List<IFigure>> _collideWireTwo;
        IFigure _distanceArrow;
        /// <summary>
        /// Highlight for the current pin, pin-owner or indicator hit. HitChecker resets it, and
        /// Redraw paints it with _collistionPen.
        /// </summary>
        IFigure _collidePin;
        List<NoteGraphics> _ngs;
        /// <summary>
        /// The last mouse pixel location, kept so Backspace can rebuild the preview without a new
        /// mouse event.
        /// </summary>
        protected Point _moveLocation = Point.Empty;
        /// <summary>
        /// The snapped point under the cursor, where Redraw draws the snap marker and crosshair.
        /// </summary>
        protected PointD _movePoint = PointD.Empty;

        public WireDrawTool(ICircuitDesign design)
            : base(design)
        {
            _points = new List<PointD>();
            _spli = new SegmentPointLinkerInfo();
            _moveFilter = new WireCollisionChecker(design);
            _routeActor = new AutoRouteActor(design, EntityType.WIRE);
            _collideWireOne = new Pair<bool, List<IFigure>>();
            _collideWireTwo = new Pair<bool, List<IFigure>>();
            // Note graphics built from the project setting; Redraw paints them first, beneath
            // everything else.
            _ngs = NoteCreator.CreateWire(_design.Project.Setting);
        }

        public WireDrawTool(ICircuitDesign design, EntityPack entity)
            : this(design)
        {
            _entity = entity;
        }

        /// <summary>
        /// When a shared wire entity is supplied, WireOperator picks SharedWireCreator and
        /// SetPinLink checks for closed loops through that wire.
        /// </summary>
        public WireDrawTool(ICircuitDesign design, EntityPack sharedWireEntity, EntityPack sharedMulticoreEntity) : this(design)
        {
            _sharedWireEntity = sharedWireEntity;
            _sharedMulticoreEntity = sharedMulticoreEntity;
        }

        /// <summary>
        /// The first branch needs _moveFilter.Success() from the state left by the last Execute,
        /// and _clickCounter above -1. Otherwise the click only raises the counter and adds a
        /// point. That branch either starts a new drawing or retries after a failed hit test.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (_moveFilter.Success() && _clickCounter > -1)
            {
                AddPoints(e.Location);

                // EndPoint is true only when there are at least two distinct end points and the
                // last one landed on a pin, pin owner, wire or indicator. A click on empty space
                // adds a vertex and drawing continues.
                if (EndPoint())
                {
                    CreateWire();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
            else //_clickCounter == -1 || NotSuccess
            {
                IncreaseClickCounter();
                AddPoints(e.Location);
            }
        }

        /// <summary>
        /// Double click always ends the tool. EndPoint runs only to record the end link in _spli,
        /// and its result is ignored. The wire is built unless the two ends coincide. With fewer
        /// than two points the condition is true, but CreateWire returns at once.
        /// </summary>
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
            EndPoint();
            if (_points.Count < 2 || !EqualPoint(_points[0], _points[_points.Count - 1]))
                CreateWire();
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            List<PointD> pathPoints = new List<PointD>();
            // The routed path is used only for the preview here. pathPoints is thrown away, and
            // the straight preview is the fallback when routing is off or produced nothing.
            if (!MakeAutoRoutePolyLineByMoving(e.Location, pathPoints))
                MakePolyLineByMoving(e.Location);

            _moveLocation = e.Location;
            // GetSnapPoint is given the raw pixel location, not the Shift-constrained one, so the
            // marker follows the real cursor.
            _movePoint = GetSnapPoint(e.Location);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void SetPositions(PointD pos)
        {
            // Appends the position as given, without hit testing, snapping, duplicate rejection or
            // link recording.
            _points.Add(pos);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        //ClickCount를 올리지 않고 연결된 와이어를 끊지않은 상태로 복귀.
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                // At least one point is always kept, so Backspace never removes the start vertex
                // and its recorded start link.
                if (_points.Count > 1)
                {
                    var lastIndex = _points.Count - 1;
                    _points.RemoveAt(lastIndex);
                    // Rebuilds the preview from the stored cursor location, because no mouse event
                    // accompanies the key press.
                    MakePolyLineByMoving(_moveLocation);
                    _design.Presentor.View.RenderAll(true);
                }
            }

            if (e.KeyCode == Keys.Return)
            {
                // Enter behaves like a double click: it records the end link, creates the wire
                // unless begin equals end, and restores selection mode.
                EndPoint();
                if (_points.Count < 2 || !EqualPoint(_points[0], _points[_points.Count - 1]))
                    CreateWire();
                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void Redraw(Graphics graphics)
        {
            // Later draws paint over earlier ones. The notes go underneath, then the preview and
            // collision highlights, with the snap marker and crosshair last on top.
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_ghostFigures != null)
                _ghostFigures.HighlightDraw(graphics, CadView, _drawPen, null);
            if (_collidePin != null)
                _collidePin.HighlightDraw(graphics, CadView, _collistionPen, null);
            if (_distanceArrow != null)
                _distanceArrow.HighlightDraw(graphics, CadView, _collistionPen, _brush);

            // SecondItem stays null until the first HitChecker call assigns a list, hence the null
            // checks.
            if (_collideWireOne.SecondItem != null)
            {
                foreach (var item in _collideWireOne.SecondItem)
                    item.HighlightDraw(graphics, CadView, _collistionPen, null);
            }
            if (_collideWireTwo.SecondItem != null)
            {
                foreach (var item in _collideWireTwo.SecondItem)
                    item.HighlightDraw(graphics, CadView, _collistionPen, null);
            }

            DrawSnapPoint(graphics, _movePoint);
            DrawCrossHair(graphics, _movePoint);
        }

        public void Update()
        {
        }

        public override bool CanDraw
        {
            get
            {
                return true;
            }
        }

        //오토라우트가 예외인 경우를 제외하곤 AddPoint메서드를 호출하는 메서드다.
        private bool AddPoints(Point p)
        {
            // The first point always goes through AddPoint, so the start link is recorded even in
            // auto-route mode. Later clicks in auto-route mode append the whole routed path up to
            // the cursor. If routing yields nothing, nothing is appended, yet the method still
            // returns true.
            if (!IsAutoRouteMode || _points.Count == 0)
                return AddPoint(p);

            List<PointD> pathPoints = new List<PointD>();
            if (MakeAutoRoutePolyLineByMoving(p, pathPoints))
                _points.AddRange(pathPoints);

            return true;
        }

        private bool AddPoint(Point p)
        {
            // Holding Shift locks the new point horizontally or vertically to the last vertex
            // before any hit testing.
            Point mp = OrthogonalPointConvertor(p);
            _moveFilter.Execute(mp, true);

            PointD pd = PointD.Empty;
            if (_points.Count == 0)
            {
                // Only the first vertex tries to record a start link. If that succeeds, the vertex
                // is placed on the filter's hit point rather than the snapped cursor point.
                if (HitLinker(PointType.SCHEMA_11))
                {
                    pd = _moveFilter.HitPoint;
                }
            }

            // pd is still empty for every later vertex, and for a first vertex with no link. It
            // then takes the hit point if something highlightable was hit, otherwise the snapped
            // grid point.
            if (pd.IsEmpty)
            {
                if (HitChecker())
                    pd = _moveFilter.HitPoint;
                else
                    SetSnapPoint(mp, ref pd);
            }

            if (_points.Count > 0)
            {
                var lastPoint = _points[_points.Count - 1];
                // A click within Tor of the previous vertex is rejected, so double clicks and
                // repeated clicks add no zero-length segments.
                if (EqualPoint(lastPoint, pd))
                    return false;
            }

            _points.Add(pd);
            return true;
        }

        public void ENDPOINT() => EndPoint();
        /// <summary>
        /// Relies on _moveFilter still holding the Execute result for the last point. In
        /// OnMouseDown that comes from AddPoint just before; for double click or Enter it comes
        /// from the last mouse move.
        /// </summary>
        private bool EndPoint()
        {
            int count = _points.Count;
            if (count < 2)
                return false;

            PointD begin = _points[0];
            PointD end = _points[count - 1];

            // A wire whose two ends coincide is refused. All collected links are cleared, so the
            // next attempt starts with an empty _spli.
            if (EqualPoint(begin, end))
            {
                _spli.Initialize();
                _design.App.AppendOutputTxt(MenuStrings.MM_WIRE_ALREADY_EXIST);
                return false;
            }

            return HitLinker(PointType.SCHEMA_22);
        }

        /// <summary>
        /// Targets are tried in a fixed priority: pending pins from DrawHelper, then pin, pin
        /// owner, wire segment, and indicator pivot. The first one accepted stops the search, so a
        /// pin lying on a wire is linked as a pin, not as a wire.
        /// </summary>
        private bool HitLinker(PointType pType)
        {
            if (DrawHelper.Instance.pinFigure != null && DrawHelper.Instance.pinFigure.Count != 0)
            {
                //얘는 그저 라이브러리 툴에서 배치 스냅을 했을 때 핀이 적어도 1개 이상 찍히는 경우에
                //와이어 드로잉 툴로 넘어오는 포트의 처리를 위한 부분입니다.
                var dh = DrawHelper.Instance;

                // The queued pin's position is taken as the top-left corner of its fit box
                // (FitBox.X, FitBox.Y), not its centre.
                var fig = dh.pinFigure[0].Figures.Values.First();
                var pinInfo = new Pair<IFigure, PointD>(fig, new PointD(fig.FitBox.X, fig.FitBox.Y));

                // The queued entry is consumed here, so each pending pin links exactly one wire
                // end.
                dh.pinFigure.RemoveAt(0);
                if (dh.pinFigure.Count != 0)
                {//배치 스냅을 했을 때 핀이 2개라는 것은 1,2번 두 포트에 대한 것이기 때문에 진행에 영향을 줘서는 안되고
                    //만약 핀이 3개라면 2번 포트는 해당 핀과 쓰기 스왑해야 한다.
                    _moveFilter.HitFigMap.Clear();
                    // Replaces whatever the filter last hit with the next queued pin under key
                    // 1000. A later pin hit test can then find it without the mouse being over it.
                    _moveFilter.HitFigMap.Add(1000, dh.pinFigure[0]);
                }

                if (SetPinLink(pinInfo, pType))
                    return true;
            }

            var pinHit = _moveFilter.HitedPinFilter();
            if (SetPinLink(pinHit, pType))
                return true;

            var pinOwnerHit = _moveFilter.HitedPinOwnerFilter();
            if (SetPinOwnerLink(pinOwnerHit, pType))
                return true;

            var wireHit = _moveFilter.Filter((int)EntityType.WIRE);
            if (SetWireLink(wireHit, pType))
                return true;

            var indicatorHit = _moveFilter.HitedIndicatorFilter((int)EntityType.INDICATOR);
            if (SetSpliceLink(indicatorHit, pType, true))
                return true;

            return false;
        }

        public void SETPINLINK(Pair<IFigure, PointD> pinInfo, PointType pType) => SetPinLink(pinInfo, pType);
        /// <summary>
        /// Returns false only for a null hit. Any non-null pin counts as linked, which stops
        /// HitLinker.
        /// </summary>
        private bool SetPinLink(Pair<IFigure, PointD> pinInfo, PointType pType)
        {
            if (pinInfo == null) return false;

            if (_sharedWireEntity != null)
            {
                string wireEntityId = _sharedWireEntity.Id;
                string pinUniqueName = pinInfo.FirstItem.UniqueName;

                bool isClosedLoopWireByShareConnection = CircuitLinkHelper.IsClosedLoopWireByShareConnection(_design, wireEntityId, pinUniqueName);
                // A closed loop through the shared wire is reported, then true is returned without
                // storing the pin. HitLinker therefore stops, and _spli keeps no pin for this end.
                if (isClosedLoopWireByShareConnection)
                {
                    string prefix = _design.App.Localizer.GetCaption(MenuStrings.MM_WIRE_ALREADY_EXIST);
                    _design.App.AppendOutputTxt(prefix + ": " + _sharedWireEntity.Name);
                    return true;
                }
            }

            // SCHEMA_11 stores the pin as the start; any other point type stores it as the end.
            // Only the figure is kept, not the hit point.
            if (pType == PointType.SCHEMA_11)
            {
                _spli.LinkPinPair.FirstItem = pinInfo.FirstItem;
                _design.App.AppendDbgTxt("Start pin contact point OK!");
            }
            else
            {
                _spli.LinkPinPair.SecondItem = pinInfo.FirstItem;
                _design.App.AppendDbgTxt("End pin contact point OK!");
            }

            return true;
        }

        private bool SetPinOwnerLink(Pair<IFigure, PointD> pinOwnerInfo, PointType pType)
        {
            // A null hit, or a hit that PinOwnerCollisionChecker cannot turn into a contact,
            // returns false. HitLinker then falls through to the wire check.
            if (pinOwnerInfo == null) return false;

            //device or connector
            PinOwnerCollisionChecker cc = new PinOwnerCollisionChecker(_design, false);

            var pinOwnerFigure = pinOwnerInfo.FirstItem;
            var hitPoint = pinOwnerInfo.SecondItem;
            var po = cc.ExcutePointContactor(pinOwnerFigure, hitPoint);
            if (po == null)
                return false;

            string message = "";
            if (pType == PointType.SCHEMA_11)
            {
                // The whole pair, owner figure plus hit point, is stored, so the creator later
                // knows where on the device or connector the pin belongs.
                _spli.CreatePinOwnerPinOne = pinOwnerInfo;
                message = "Start";
            }
            else
            {
                _spli.CreatePinOwnerPinTwo = pinOwnerInfo;
                message = "End";
            }

            // Category 2000 only picks the word "device" for the debug text; any other value
            // prints "connector". The stored link is the same either way.
            if (pinOwnerInfo.FirstItem.Category == 2000)
                message += " device";
            else
                message += " connector";
            _design.App.AppendDbgTxt(message + " contact point OK!");

            return true;
        }

        private bool SetWireLink(Pair<IFigure, PointD> segInfo, PointType pType)
        {
            // Once segInfo is non-null the method always returns true, so HitLinker never reaches
            // the indicator check after a wire hit.
            if (segInfo == null) return false;

            // A wire hit that falls inside a pin area is treated as a pin link. SetPinLink's
            // result is ignored here.
            var endPoint = _moveFilter.IsPointInPinAreaFromSegInfo(segInfo, null);
            if (endPoint != null)
            {
                SetPinLink(endPoint, pType);
                return true;
            }

            // A hit within MinTor of a segment end merges the new wire into that segment. A hit
            // anywhere else along the segment becomes a splice through SetSpliceLink.
            var et = _moveFilter.IsSegmentEndPoint(segInfo, MinTor, null);
            if (et != PointType.NONE)
            {
                if (pType == PointType.SCHEMA_11)
                {
                    _spli.MergeToSegmentEndPointOne = segInfo;
                    _design.App.AppendDbgTxt("Start wire contact point OK!");
                }
                else
                {
                    _spli.MergeToSegmentEndPointTwo = segInfo;
                    _design.App.AppendDbgTxt("End wire contact point OK!");
                }
            }
            else
            {
                SetSpliceLink(segInfo, pType);
            }

            return true;
        }

        private bool SetSpliceLink(Pair<IFigure, PointD> spliceInfo, PointType pType, bool indicator = false)
        {
            if (spliceInfo == null) return false;

            // Indicator hits count only when they are within MinTor of a pivot point; a plain wire
            // hit (indicator false) skips this test.
            if (indicator)
            {
                var pt = _moveFilter.IsIndicatorrPivotPoint(spliceInfo, MinTor, null);
                if (pt == PointType.NONE) return false;
            }

            if (pType == PointType.SCHEMA_11)
            {
                _spli.CreateSplicePinOne = spliceInfo;
                // Latching the flag keeps HitChecker from clearing the start-side wire highlight
                // on later mouse moves. Later wire-hit figures then go to _collideWireTwo.
                _collideWireOne.FirstItem = true;
                _design.App.AppendDbgTxt("Start splice contact point OK!");
            }
            else
            {
                _spli.CreateSplicePinTwo = spliceInfo;
                _collideWireTwo.FirstItem = true;
                _design.App.AppendDbgTxt("End splice contact point OK!");
            }

            return true;
        }

        protected bool MakePolyLineByMoving(Point p)
        {
            // The cursor point is found the same way as in AddPoint, but no start link is
            // recorded, so moving the mouse never changes _spli.
            Point mp = OrthogonalPointConvertor(p);
            _moveFilter.Execute(mp, true);

            PointD pd = PointD.Empty;
            if (HitChecker())
                pd = _moveFilter.HitPoint;

            if (pd.IsEmpty)
                SetSnapPoint(mp, ref pd);

            // Before the first click there is nothing to preview. The method returns false and
            // leaves _ghostFigures as it was.
            if (_points.Count == 0)
                return false;

            List<PointD> pointList = _points.ToList();
            pointList.Add(pd);

            if (pointList.Count < 2)
            {
                _ghostFigures = null;
                return false;
            }

            _ghostFigures = new PolylineFigure(pointList.ToArray());
            return true;
        }

        protected bool MakeAutoRoutePolyLineByMoving(Point p, List<PointD> pathPoints)
        {
            // Auto-route previews are built only in auto-route mode and only after a first vertex
            // exists.
            if (!IsAutoRouteMode || _points.Count == 0)
                return false;

            PointD lasteLinkPoint = _points.Last();
            // Routing starts one grid step outside the pin or owner at the last vertex, so the
            // route leaves the component in the pin's direction.
            PointD beginVirtalPoint = VirtualPoint(lasteLinkPoint);

            PointD movePoint = PointD.Empty;
            PointD endVirtalPoint = PointD.Empty;

            // The raw pixel point is hit-tested here; the Shift constraint does not apply to
            // routed segments.
            _moveFilter.Execute(p, true);
            if (HitChecker())
                movePoint = _moveFilter.HitPoint;

            // With no hit, the route ends exactly at the snapped point. A hit ends the route one
            // grid step outside the hit component, and movePoint is appended afterwards to close
            // the gap.
            if (movePoint.IsEmpty)
            {
                SetSnapPoint(p, ref movePoint);
                endVirtalPoint = movePoint;
            }
            else
            {
                // VirtualPoint runs Execute again on movePoint, so the filter state after this
                // method reflects movePoint, not p.
                endVirtalPoint = VirtualPoint(movePoint);
            }

            pathPoints.AddRange(_routeActor.GetPoints(beginVirtalPoint, endVirtalPoint));
            if (pathPoints.Count == 0)
                return false;

            //중복제거
            if (GeometryUtil.AreEqual(lasteLinkPoint, pathPoints.First(), 0.0001))
                pathPoints.RemoveAt(0);          

            if (!GeometryUtil.AreEqual(pathPoints.Last(), movePoint, 0.0001))
                pathPoints.Add(movePoint);           

            List<PointD> pointList = _points.ToList();
            pointList.AddRange(pathPoints);

            if (pointList.Count < 2)
            {
                _ghostFigures = null;
                return false;
            }

            // The routed part alone is kept for GetLeastCollPoints, which compares candidate paths
            // against it.
            refGhostPoints = new List<PointD>(pathPoints);
            _ghostFigures = new PolylineFigure(pointList.ToArray());
            return true;
        }

        private PointD VirtualPoint(PointD point)
        {
            // The filter state is overwritten by this call, so callers must run Execute again
            // before reading hit results for some other point.
            _moveFilter.Execute(point, true);
            var pinInfo = _moveFilter.HitedPinFilter();

            IFigure ownerFig = null;
            Direction dist = (Direction)(-1);
            if (pinInfo != null)
            {
                var acc = pinInfo.FirstItem.UniqueName;
                // For a pin hit, the pin's parent schematic figure is looked up by the pin's
                // unique name, and the direction is taken relative to that owner.
                var pos = FindQueries.ParentSchmId(_design, acc);

                ownerFig = CircuitFindHelper.FindFigure(_design, pos);
                dist = DirectionUtil.GetPinDirectionFromPinOwner(_design, ownerFig, pinInfo.SecondItem, MinTor);
            }
            else
            {
                var pinOwnerInfo = _moveFilter.HitedPinOwnerFilter();
                if (pinOwnerInfo != null)
                {
                    ownerFig = pinOwnerInfo.FirstItem;
                    dist = DirectionUtil.GetPinDirectionFromPinOwner(_design, ownerFig, point, MinTor);
                }
            }

            // Each case moves the point one Grid step. For example, (20,30) with Grid 10 and LEFT
            // gives (10,30), and DOWN gives (20,40). With no hit, dist stays -1, matches no case,
            // and the point is returned unchanged.
            var pd = new PointD(point);
            if (dist == Direction.LEFT) pd.X -= Grid;
            if (dist == Direction.RIGHT) pd.X += Grid;
            if (dist == Direction.DOWN) pd.Y += Grid;
            if (dist == Direction.UP) pd.Y -= Grid;
            return pd;
        }

        private PointD LogicalPoint(Point mouseLocation)
        {
            IViewHandler vw = _design.Presentor.View.ViewHandler;
            // Converts screen pixels to drawing coordinates through the view handler.
            double x = vw.XPixelToPosition(mouseLocation.X);
            double y = vw.YPixelToPosition(mouseLocation.Y);
            return new PointD(x, y);
        }

        private Point OrthogonalPointConvertor(Point p)
        {
            Point np = new Point(p.X, p.Y);
            // Only Shift pressed alone triggers the constraint. Shift together with another
            // modifier is not equal to Keys.Shift and leaves the point free.
            if (Control.ModifierKeys != Keys.Shift)
                return np;

            if (_points.Count == 0)
                return np;

            var lastPoint = _points[_points.Count - 1];
            var mp = _moveFilter.PixelPoint(lastPoint);
            var diffX = Math.Abs(np.X - mp.X);
            var diffY = Math.Abs(np.Y - mp.Y);
            // The axis with the smaller pixel offset is snapped to the last vertex. For example,
            // last vertex at pixel (100,100) and mouse at (130,105): diffX 30 is not below diffY
            // 5, so Y becomes 100 and the result is (130,100), a horizontal segment.
            if (diffX < diffY)
            {
                np.X = mp.X;
            }
            else
            {
                np.Y = mp.Y;
            }
            return np;
        }

        private bool HitChecker()
        {
            // Clears all per-move highlights first, so a stale pin circle or arrow never survives
            // a move onto empty space.
            _collidePin = null;
            _distanceArrow = null;

            if (!_collideWireOne.FirstItem)
                _collideWireOne.SecondItem = new List<IFigure>();

            if (!_collideWireTwo.FirstItem)
                _collideWireTwo.SecondItem = new List<IFigure>();

            // Same priority as HitLinker (pin, pin owner, wire, indicator), but this only builds
            // highlight figures and changes no links. A true result tells callers to use
            // _moveFilter.HitPoint.
            var pinHit = _moveFilter.HitedPinFilter();
            if (SetPinCheck(pinHit))
                return true;

            var pinOwnerHit = _moveFilter.HitedPinOwnerFilter();
            if (SetPinOwnerCheck(pinOwnerHit))
                return true;

            var segHit = _moveFilter.Filter((int)EntityType.WIRE);
            if (SetWireCheck(segHit))
                return true;

            var indicatorHit = _moveFilter.HitedIndicatorFilter((int)EntityType.INDICATOR);
            if (SetIndicatorChecker(indicatorHit))
                return true;

            return false;
        }

        private bool SetPinCheck(Pair<IFigure, PointD> pinInfo)
        {
            if (pinInfo == null) return false;
            
            var pd = pinInfo.SecondItem;
            // Highlights the pin with a circle 1.5 times the configured pin pixel radius.
            _collidePin = new PixelCircleFigure(pd, CircuitAppSettings.PinPixelRadius * 1.5);
            return true;
        }

        private bool SetPinOwnerCheck(Pair<IFigure, PointD> pinOwnerInfo)
        {
            if (pinOwnerInfo == null) return false;

            PinOwnerCollisionChecker cc = new PinOwnerCollisionChecker(_design, false);
            var pinOwnerFigure = pinOwnerInfo.FirstItem;
            var hitPoint = pinOwnerInfo.SecondItem;
            // Requires a real contact point on the device or connector; without one, nothing is
            // highlighted and the wire check runs next.
            var po = cc.ExcutePointContactor(pinOwnerFigure, hitPoint);
            if (po == null)
                return false;

            _collidePin = new PixelCircleFigure(hitPoint, CircuitAppSettings.PinPixelRadius * 1.5);
            PinDistanceFilter pdf = new PinDistanceFilter(_design);

            // Adds the distance-arrow figure that PinDistanceFilter builds for the contact, drawn
            // with _brush in Redraw.
            _distanceArrow = pdf.Do(po);
            return true;
        }

        private bool SetWireCheck(Pair<IFigure, PointD> segInfo)
        {
            var cFigs = new List<IFigure>();

            if (segInfo != null)
            {
                var et = _moveFilter.IsSegmentEndPoint(segInfo, MinTor, null);
                // Only hits in the middle of a segment produce figures. A hit at a segment end
                // leaves the list empty and returns false, so HitChecker goes on to indicators.
                // For example, segment (0,0)-(10,0) hit at (4,0) gives (0,0)-(4,0), (4,0)-(10,0)
                // and a circle at (4,0).
                if (et == PointType.NONE)
                {
                    var segment = segInfo.FirstItem as ILineSegment;
                    var point = segInfo.SecondItem;
                    cFigs.Add(new SegmentFigure(segment.X1, segment.Y1, point.X, point.Y));
                    cFigs.Add(new SegmentFigure(point.X, point.Y, segment.X2, segment.Y2));
                    cFigs.Add(new PixelCircleFigure(point, CircuitAppSettings.PinPixelRadius * 1.5));
                }
            }

            // The list is assigned even when empty, which clears an earlier highlight on that side
            // when the cursor leaves the wire.
            if (!_collideWireOne.FirstItem)
                _collideWireOne.SecondItem = cFigs;
            else
                _collideWireTwo.SecondItem = cFigs;

            if (cFigs.Count == 0) return false;

            return true;
        }

        private bool SetIndicatorChecker(Pair<IFigure, PointD> idcInfo)
        {
            if (idcInfo == null) return false;

            // The indicator's two pivot points; both are highlighted when the cursor is near
            // either of them.
            var pip = GeometryHelper.GetIndicatorPivotPoint(idcInfo.FirstItem);
            if (pip == null) return false;

            if (!CollideShieldEndPoint(idcInfo.SecondItem, pip.FirstItem, pip.SecondItem))
                return false;

            List<IFigure> figures = new List<IFigure>();
            figures.Add(new PixelCircleFigure(pip.FirstItem, CircuitAppSettings.PinPixelRadius * 1.5));
            figures.Add(new PixelCircleFigure(pip.SecondItem, CircuitAppSettings.PinPixelRadius * 1.5));

            _collidePin = new CompoundFigure(figures);
            return true;
        }

        private bool CollideShieldEndPoint(PointD testPoint, PointD firstP, PointD secondP)
        {
            // The tolerance is one eighth of the horizontal grid step. With GridStepX 8, the test
            // point must lie within a radius of 1 of a pivot.
            double errRange = _design.Sheet.GridStepX * 0.125;
            double x = testPoint.X;
            double y = testPoint.Y;

            if (GeometryUtil.IsPointInCircle(x, y, firstP.X, firstP.Y, errRange))
                return true;

            if (GeometryUtil.IsPointInCircle(x, y, secondP.X, secondP.Y, errRange))
                return true;

            return false;
        }

        private bool EqualPoint(PointD p1, PointD p2)
        {
            // Points count as equal within Tor. This is used for duplicate clicks and for refusing
            // a wire whose two ends meet.
            if (GeometryUtil.AreEqual(p1, p2, Tor))
                return true;

            return false;
        }

        bool IsAutoRouteMode
        {
            get
            {
                // Auto-routing is active when the setting is on, or while only Control is held;
                // Control plus another modifier does not count.
                if (CircuitAppSettings.OnAutoRoute || Control.ModifierKeys == Keys.Control)
                    return true;

                return false;
            }
        }

        public void CreateMultiWire(int pinCount)
        {
            // Like CreateWire, nothing happens with fewer than two vertices.
            if (_points.Count < 2)
                return;

            // The pin count is set on WireCreator before the operator is built and run. The pin
            // mapper also sees _spli before the operation.
            WireCreator.PinCounter = pinCount;
            CircuitLinkHelper.ShowPinMapper(_design, _spli);
            IOperation op = WireOperator();
            var operationInfo = op.Operate();
            if (operationInfo == null)
                return;
            CircuitComponentCreation cc = new CircuitComponentCreation(_design, operationInfo);
            // Unlike CreateWire, the creation items are not executed here. They are added to the
            // operation's extra actions, and all of them are queued in the selection service's
            // AfterMouseUpActions. wireCreated is not set.
            operationInfo.EtcActions.AddRange(cc.ExecutionItems);
            foreach (GuiLabs.Undo.AbstractAction action in operationInfo.EtcActions)
            {
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
            }
            DiagramSaverWhenShared();
        }

        /// <summary>
        /// Both arguments are pixel locations run through the normal click path. If the end does
        /// not land on a linkable target, no wire is made, and the added points stay in _points.
        /// </summary>
        public void CreateRequestWire(Point p, Point endP)
        {
            AddPoints(p);
            AddPoints(endP);

            if (EndPoint())
            {
                CreateWire();
            }
        }

        private void CreateWire()
        {
            if (_points.Count < 2)
                return;

            // In ghost-only mode nothing is built. The flag is set so callers see completion while
            // the points remain available for preview use.
            if (needGhostOnly)
            {
                wireCreated = true;
                return;
            }

            CircuitLinkHelper.ShowPinMapper(_design, _spli);
            IOperation op = WireOperator();
            var operationInfo = op.Operate();
            // A null operation result ends the call without setting wireCreated.
            if (operationInfo == null)
                return;
            CircuitComponentCreation cc = new CircuitComponentCreation(_design, operationInfo);
            cc.Execute();

            // When DrawHelper holds segments from the library draw tool, their properties are
            // reloaded after the new wire exists.
            if (DrawHelper.Instance.segList != null) UseLibraryDrawToolRefreshWire();

            DiagramSaverWhenShared();
            wireCreated = true;
        }

        private void UseLibraryDrawToolRefreshWire()
        {
            try
            {
                var dh = DrawHelper.Instance.segList;
                // Keys are the figures' unique names. A duplicate name makes ToDictionary throw,
                // which the catch below absorbs.
                var obj = dh.ToDictionary(sp => sp.FirstItem.UniqueName, sp => sp.FirstItem);
                DrawHelper.Instance.Ldt.LoadProperty(obj);
            }
            catch (Exception)
            {
                return; //ignored
            }
            finally
            {
                // The segment list is cleared whether or not loading succeeded, so the reload
                // happens at most once per handoff.
                DrawHelper.Instance.segList = null;
            }
        }

        private IOperation WireOperator()
        {
            // Precedence is shared wire first, then the given entity, then a plain wire. Every
            // creator receives the live _points list and the collected _spli links.
            if (_sharedWireEntity != null)
                return new SharedWireCreator(_design, _points, _spli, _sharedWireEntity, _sharedMulticoreEntity);

            if (_entity != null)
                return new WireCreator(_design, _points, _spli, _entity);

            return new WireCreator(_design, _points, _spli);
        }

        public void CreateWire(List<PointD> pointToAdd)
        {
            // Clear empties the old list instance, including any copy of it obtained from
            // getPoints, before it is replaced. Links already recorded in _spli are kept.
            _points.Clear();
            _points = new List<PointD>(pointToAdd);
            CreateWire();
        }

        /// <summary>
        /// Set by CreateWire after a successful build or in ghost-only mode.
        /// </summary>
        public bool wireCreated { get; set; }
        public bool needGhostOnly { get; set; }
        /// <summary>
        /// Offset between parallel wires. GetLeastCollPoints uses only its X or only its Y to shift
        /// candidate paths.
        /// </summary>
        public PointD multiDiffPoints { get; set; }
        /// <summary>
        /// Set to the routed part of each auto-route preview; GetLeastCollPoints needs it set and
        /// indexes into it.
        /// </summary>
        public List<PointD> refGhostPoints { get; set; }
        public List<PointD> GhostPoints { get; set; }
        /// <summary>
        /// Returns the live vertex list; changes made through it affect the wire that is built.
        /// </summary>
        public List<PointD> getPoints()
        {
            return _points;
        }

        /// <summary>
        /// Builds candidate paths by shifting the interior vertices of pathPoints while keeping
        /// both end points, and cleans up each candidate. It returns the candidate whose grid
        /// samples coincide least often with those of refGhostPoints. Index 0, the unshifted path,
        /// wins ties.
        /// </summary>
        private List<PointD> GetLeastCollPoints(List<PointD> pathPoints)
        {
            List<PointD> retlist = new List<PointD>();
            List<List<PointD>> AllPoints = new List<List<PointD>>();

            AllPoints.Add(pathPoints);

            // When only Y is set, four variants shift interior X by +Y, +Y/Grid, -Y and -Y/Grid.
            // With offset (0,10), Grid 5 and interior (30,40), the variants hold (40,40), (32,40),
            // (20,40) and (28,40).
            if (multiDiffPoints.X == 0 && multiDiffPoints.Y != 0)
            {
                List<PointD> newlist01 = new List<PointD>();
                newlist01.Add(new PointD(pathPoints[0].X, pathPoints[0].Y));
                for (int i = 1; i < pathPoints.Count - 1; i++)
                {
                    newlist01.Add(new PointD(pathPoints[i].X + multiDiffPoints.Y, pathPoints[i].Y));
                }
                newlist01.Add(new PointD(pathPoints[pathPoints.Count - 1].X, pathPoints[pathPoints.Count - 1].Y));

                List<PointD> newlist02 = new List<PointD>();
                newlist02.Add(new PointD(pathPoints[0].X, pathPoints[0].Y));
                for (int i = 1; i < pathPoints.Count - 1; i++)
                {
                    newlist02.Add(new PointD(pathPoints[i].X + multiDiffPoints.Y / Grid, pathPoints[i].Y));
                }
                newlist02.Add(new PointD(pathPoints[pathPoints.Count - 1].X, pathPoints[pathPoints.Count - 1].Y));

                List<PointD> newlist03 = new List<PointD>();
                newlist03.Add(new PointD(pathPoints[0].X, pathPoints[0].Y));
                for (int i = 1; i < pathPoints.Count - 1; i++)
                {
                    newlist03.Add(new PointD(pathPoints[i].X - multiDiffPoints.Y, pathPoints[i].Y));
                }
                newlist03.Add(new PointD(pathPoints[pathPoints.Count - 1].X, pathPoints[pathPoints.Count - 1].Y));

                List<PointD> newlist04 = new List<PointD>();
                newlist04.Add(new PointD(pathPoints[0].X, pathPoints[0].Y));
                for (int i = 1; i < pathPoints.Count - 1; i++)
                {
                    newlist04.Add(new PointD(pathPoints[i].X - multiDiffPoints.Y / Grid, pathPoints[i].Y));
                }
                newlist04.Add(new PointD(pathPoints[pathPoints.Count - 1].X, pathPoints[pathPoints.Count - 1].Y));

                AllPoints.Add(newlist01);
                AllPoints.Add(newlist02);
                AllPoints.Add(newlist03);
                AllPoints.Add(newlist04);
            }

            // When only X is set, two variants shift interior Y by +X and -X: (30,40) with offset
            // (10,0) becomes (30,50) and (30,30). If both offsets are zero or both non-zero,
            // pathPoints is the only candidate and is returned.
            if (multiDiffPoints.X != 0 && multiDiffPoints.Y == 0)
            {
                List<PointD> newlist01 = new List<PointD>();
                newlist01.Add(new PointD(pathPoints[0].X, pathPoints[0].Y));
                for (int i = 1; i < pathPoints.Count - 1; i++)
                {
                    newlist01.Add(new PointD(pathPoints[i].X, pathPoints[i].Y + multiDiffPoints.X));
                }
                newlist01.Add(new PointD(pathPoints[pathPoints.Count - 1].X, pathPoints[pathPoints.Count - 1].Y));

                List<PointD> newlist02 = new List<PointD>();
                newlist02.Add(new PointD(pathPoints[0].X, pathPoints[0].Y));
                for (int i = 1; i < pathPoints.Count - 1; i++)
                {
                    newlist02.Add(new PointD(pathPoints[i].X, pathPoints[i].Y - multiDiffPoints.X));
                }
                newlist02.Add(new PointD(pathPoints[pathPoints.Count - 1].X, pathPoints[pathPoints.Count - 1].Y));

                AllPoints.Add(newlist01);
                AllPoints.Add(newlist02);
            }

            // First pass, skipping the unshifted path: an interior horizontal segment is moved
            // when either end X falls within an interior horizontal reference segment at the same
            // Y. Both points then move by |Y offset|, up when the reference ends below the
            // candidate's end, down when it ends above, and not at all when the ends share a Y.
            for (int i = 1; i < AllPoints.Count; i++)
            {
                List<PointD> chkList = AllPoints[i];
                // The bound Count-2 leaves out the segment ending at the final point; starting at
                // 1 leaves out the segment from the start point.
                for (int j = 1; j < chkList.Count - 2; j++)
                {
                    PointD point01 = chkList[j];
                    PointD point02 = chkList[j + 1];
                    bool equalpoint = false;
                    if (point01.Y == point02.Y)
                    {
                        for (int k = 1; k < refGhostPoints.Count - 2; k++)
                        {
                            PointD refpoint01 = refGhostPoints[k];
                            PointD refpoint02 = refGhostPoints[k + 1];

                            if (refpoint01.Y == refpoint02.Y && refpoint01.Y == point02.Y)
                            {
                                if (refpoint01.X <= point01.X && point01.X <= refpoint02.X || refpoint02.X <= point01.X && point01.X <= refpoint01.X)
                                {
                                    equalpoint = true;
                                    break;
                                }
                                if (refpoint01.X <= point02.X && point02.X <= refpoint02.X || refpoint02.X <= point02.X && point02.X <= refpoint01.X)
                                {
                                    equalpoint = true;
                                    break;
                                }
                            }
                        }


                    }

                    if (equalpoint)
                    {
                        Console.WriteLine("in Middle:" + j + ", " + (j + 1));
                        PointD refLastPoint = refGhostPoints[refGhostPoints.Count - 1];
                        PointD chkLastPoint = chkList[chkList.Count - 1];

                        double distanceY = Math.Abs(multiDiffPoints.Y);

                        if (refLastPoint.Y > chkLastPoint.Y)
                        {
                            Console.WriteLine("in Middle:" + j + ", " + (j + 1) + "   Up");
                            chkList[j] = new PointD(point01.X, point01.Y - distanceY);
                            chkList[j + 1] = new PointD(point02.X, point02.Y - distanceY);
                        }
                        else if (refLastPoint.Y < chkLastPoint.Y)
                        {
                            Console.WriteLine("in Middle:" + j + ", " + (j + 1) + "   Down");
                            chkList[j] = new PointD(point01.X, point01.Y + distanceY);
                            chkList[j + 1] = new PointD(point02.X, point02.Y + distanceY);
                        }
                    }
                }
            }

            for (int i = 1; i < AllPoints.Count; i++)
            {
                List<PointD> chkList = AllPoints[i];
                if (chkList.Count > 2)
                {
                    PointD last = chkList[chkList.Count - 1];
                    PointD last02 = chkList[chkList.Count - 2];

                    // Second pass: if the last segment is diagonal, width is the smaller of its
                    // |dx| and |dy|. Walking backwards, each diagonal step has its X or Y snapped
                    // to the following point. For last (50,50) and previous (40,45), width is 5;
                    // dx 10 is too wide, dy 5 fits, so (40,45) becomes (40,50).
                    if (last.X != last02.X && last.Y != last02.Y)
                    {
                        double width = 0;
                        double width01 = Math.Abs(last02.X - last.X);
                        double width02 = Math.Abs(last02.Y - last.Y);

                        if (width02 > width01)
                            width = width01;
                        else
                            width = width02;

                        for (int j = chkList.Count - 2; j > 0; j--)
                        {
                            PointD point00 = chkList[j + 1];

                            PointD point01 = chkList[j];
                            if (point01.X != point00.X && point01.Y != point00.Y)
                            {
                                if (Math.Abs(point01.X - point00.X) <= width || Math.Abs(point00.X - point01.X) <= width)
                                {
                                    chkList[j] = new PointD(point00.X, point01.Y);
                                }
                                else if (Math.Abs(point01.Y - point00.Y) <= width || Math.Abs(point00.Y - point01.Y) <= width)
                                {
                                    chkList[j] = new PointD(point01.X, point00.Y);
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 1; i < AllPoints.Count; i++)
            {
                List<PointD> chkList = AllPoints[i];
                for (int j = 1; j < chkList.Count - 2; j++)
                {
                    bool needtochk = true;

                    PointD item0 = chkList[j - 1];
                    PointD item = chkList[j];
                    PointD item2 = chkList[j + 1];

                    // Third pass: a vertex collinear with both neighbours is removed when it is
                    // not between them, which takes out a segment that doubles back. For example,
                    // (0,0),(0,10),(0,5) loses (0,10). A vertex at a corner keeps the default true
                    // and stays.
                    if (item0.X == item.X && item.X == item2.X)
                    {
                        if (item0.Y <= item.Y && item.Y <= item2.Y)
                            needtochk = true;
                        else if (item2.Y <= item.Y && item.Y <= item0.Y)
                            needtochk = true;
                        else
                            needtochk = false;
                    }
                    else if (item0.Y == item.Y && item.Y == item2.Y)
                    {
                        if (item0.X <= item.X && item.X <= item2.X && item0.X <= item2.X)
                            needtochk = true;
                        else if (item2.X <= item.X && item.X <= item0.X && item2.X <= item0.X)
                            needtochk = true;
                        else
                            needtochk = false;
                    }

                    if (!needtochk)
                    {
                        chkList.RemoveAt(j);
                        // Stepping back re-examines the vertex that moved into position j after
                        // the removal.
                        j--;
                    }
                }
            }

            int indexFinal = 0;
            int crossedCount = -1;

            List<PointD> samplePath = new List<PointD>();
            // Samples the reference path at every Grid step along its horizontal and vertical
            // segments; diagonal segments add nothing. For example, (0,0)-(0,20) with Grid 10
            // yields (0,0),(0,10),(0,20). A corner shared by two segments is sampled twice.
            for (int i = 0; i < refGhostPoints.Count - 1; i++)
            {
                PointD point01 = refGhostPoints[i];
                PointD point02 = refGhostPoints[i + 1];

                if (point01.X == point02.X)
                {
                    if (point01.Y != point02.Y)
                    {
                        double pY = point01.Y;
                        double tox = Grid;
                        if (point01.Y > point02.Y)
                        {
                            tox = tox * -1;
                            while (pY >= point02.Y)
                            {
                                samplePath.Add(new PointD(point01.X, pY));
                                pY += tox;
                            }
                        }
                        else
                        {
                            while (pY <= point02.Y)
                            {
                                samplePath.Add(new PointD(point01.X, pY));
                                pY += tox;
                            }
                        }
                    }
                }
                else if (point01.X != point02.X)
                {
                    if (point01.Y == point02.Y)
                    {
                        double pX = point01.X;
                        double tox = Grid;
                        if (point01.X > point02.X)
                        {
                            tox = tox * -1;
                            while (pX >= point02.X)
                            {
                                samplePath.Add(new PointD(pX, point01.Y));
                                pX += tox;
                            }
                        }
                        else
                        {
                            while (pX <= point02.X)
                            {
                                samplePath.Add(new PointD(pX, point01.Y));
                                pX += tox;
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < AllPoints.Count; i++)
            {
                List<PointD> anotherPath = AllPoints[i];

                int tempCount = GetCrossedPointCount(anotherPath, samplePath);

                // A crossedCount of -1 marks that no candidate has been scored yet. Only a
                // strictly lower count replaces the choice, so the earliest of equally good
                // candidates is kept.
                if (crossedCount == -1)
                {
                    crossedCount = tempCount;
                    indexFinal = i;
                }
                else
                {
                    if (crossedCount > tempCount)
                    {
                        crossedCount = tempCount;
                        indexFinal = i;
                    }
                }
            }

            return AllPoints[indexFinal];
        }

        /// <summary>
        /// Samples Path1 at grid steps, the same way GetLeastCollPoints samples the reference, and
        /// counts every exactly equal pair of doubles. Duplicated samples such as corners count
        /// more than once. For example, Path1 (0,0)-(20,0) against samples (10,0),(10,10) with Grid
        /// 10 gives 1.
        /// </summary>
        private int GetCrossedPointCount(List<PointD> Path1, List<PointD> SplitPath2)
        {
            int retCount = 0;

            List<PointD> samplePath = new List<PointD>();
            for (int i = 0; i < Path1.Count - 1; i++)
            {
                PointD point01 = Path1[i];
                PointD point02 = Path1[i + 1];

                if (point01.X == point02.X)
                {
                    if (point01.Y != point02.Y)
                    {
                        double pY = point01.Y;
                        double tox = Grid;
                        if (point01.Y > point02.Y)
                        {
                            tox = tox * -1;
                            while (pY >= point02.Y)
                            {
                                samplePath.Add(new PointD(point01.X, pY));
                                pY += tox;
                            }
                        }
                        else
                        {
                            while (pY <= point02.Y)
                            {
                                samplePath.Add(new PointD(point01.X, pY));
                                pY += tox;
                            }
                        }
                    }
                }
                else if (point01.X != point02.X)
                {
                    if (point01.Y == point02.Y)
                    {
                        double pX = point01.X;
                        double tox = Grid;
                        if (point01.X > point02.X)
                        {
                            tox = tox * -1;
                            while (pX >= point02.X)
                            {
                                samplePath.Add(new PointD(pX, point01.Y));
                                pX += tox;
                            }
                        }
                        else
                        {
                            while (pX <= point02.X)
                            {
                                samplePath.Add(new PointD(pX, point01.Y));
                                pX += tox;
                            }
                        }
                    }
                }
            }

            foreach (var item in samplePath)
            {
                foreach (var refitem in SplitPath2)
                {
                    if (item.X == refitem.X && item.Y == refitem.Y)
                    {
                        retCount++;
                    }
                }
            }

            return retCount;
        }


        /// <summary>
        /// Builds a wire from explicit vertices between two figures found by id, and records them
        /// directly as the start and end pins. No hit testing is done. Both ids must resolve,
        /// because the figures' fit boxes are read unconditionally.
        /// </summary>
        public void CreateWire(string fromFigID, string toPigID, List<PointD> pointToAdd)
        {
            _points.Clear();
            _points = new List<PointD>(pointToAdd);

            var fromFig = CircuitFindHelper.FindFigure(_design, fromFigID);
            var toFig = CircuitFindHelper.FindFigure(_design, toPigID);
            var fromPoint = new PointD(fromFig.FitBox.CenterX, fromFig.FitBox.CenterY);
            var toPoint = new PointD(fromFig.FitBox.CenterX, toFig.FitBox.CenterY);
            var fromPin = new Pair<IFigure, PointD>(fromFig, fromPoint);
            var toPin = new Pair<IFigure, PointD>(toFig, toPoint);
            // Only the figures go into _spli; the centre points computed above play no part in the
            // link.
            _spli.LinkPinPair.FirstItem = fromPin.FirstItem;
            _spli.LinkPinPair.SecondItem = toPin.FirstItem;
            CreateWire();
        }
    }
}
