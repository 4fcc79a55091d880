/*
 * Builds a wire from mouse and keyboard input by collecting vertices, snapping each one to a pin,
 * a pin owner, a wire segment, a splice or indicator pivot, or the grid. It routes automatically
 * when auto-route is on or Control is held. Every routine first calls _moveFilter.Execute at a
 * point and then reads that checker's hit queries, so each query reflects the most recent Execute.
 * Mouse moves rebuild a ghost polyline and hover highlights that Redraw paints. Clicks append
 * vertices, and the start and end link targets are stored in _spli. Ending the wire passes _points
 * and _spli to WireCreator or SharedWireCreator, and the resulting entity data is then created in
 * the design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex.Controller;
using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)

using ZenbeNex.Util;
using ZenbeNex.Kernel;
using ZenbeNex.View;

using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Etc;

using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;

using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;

using LocalizationPackage;

namespace CircuitDesignPresentor.CreationTool
{
    public class WireDrawTool : CreateHarnessTool, IController
    {
        #region . Field .
        /// <summary>
        /// Preview polyline made of the committed vertices plus the current cursor or route points;
        /// while it is null, Redraw draws no preview.
        /// </summary>
        private PolylineFigure _ghostFigures = null;
        /// <summary>
        /// Committed vertices in design coordinates. Index 0 is the wire start and the last entry
        /// is the current end; the Backspace handling never removes index 0.
        /// </summary>
        private List<PointD> _points;
        /// <summary>
        /// Collects the start and end link targets (pin, pin owner, segment end, splice) as they
        /// are found; it is cleared on a closed loop and consumed by CreateWire.
        /// </summary>
        private SegmentPointLinkerInfo _spli;
        /// <summary>
        /// Collision checker whose hit queries (HitPoint, HitedPinFilter, Filter and so on) read
        /// the state left by its last Execute call.
        /// </summary>
        private WireCollisionChecker _moveFilter;
        private AutoRouteActor _routeActor;
        /// <summary>
        /// When set, WireOperator uses SharedWireCreator and SetPinLink runs a closed-loop check
        /// against this entity's Id.
        /// </summary>
        private EntityPack _sharedWireEntity = null;
        private EntityPack _sharedMulticoreEntity = null;
        private System.Drawing.Point _moveLocation = System.Drawing.Point.Empty;
        private PointD _movePoint = PointD.Empty;

        /// <summary>
        /// FirstItem latches once the start (One) or end (Two) has linked to a splice. While it is
        /// latched, HitChecker stops clearing SecondItem, and SetWireCheck writes new split
        /// previews into _collideWireTwo instead. SecondItem holds the figures Redraw highlights.
        /// </summary>
        private Pair<bool, List<IFigure>> _collideWireOne = new Pair<bool,List<IFigure>>();
        private Pair<bool, List<IFigure>> _collideWireTwo = new Pair<bool,List<IFigure>>();

        /// <summary>
        /// Hover highlights; HitChecker resets both to null before every check, so they only show
        /// the current hit.
        /// </summary>
        private IFigure _distanceArrow = null;
        private IFigure _collidePin = null;

        private List<NoteGraphics> _ngs = null;
        #endregion

        #region . initializing .
        public WireDrawTool(ICircuitDesign design)
            : base(design)
        {
            _points = new List<PointD>();
            _spli = new SegmentPointLinkerInfo();
            _moveFilter = new WireCollisionChecker(design);
            _routeActor = new AutoRouteActor(design, EntityType.LineSegment);
            _collideWireOne = new Pair<bool, List<IFigure>>();
            _collideWireTwo = new Pair<bool, List<IFigure>>();
            _ngs = NoteCreator.CreateWire(_design.Project.Setting);
        }

        public WireDrawTool(ICircuitDesign design, EntityPack sharedWireEntity, EntityPack sharedMulticoreEntity)
            : this(design)
        {
            _sharedWireEntity = sharedWireEntity;
            _sharedMulticoreEntity = sharedMulticoreEntity;
        }
        #endregion

        #region . controller implements(iif. MouseDown, MouseDoubleDonw, MouseMoved, MouseUp, KeyDown, KeyUp, Paint) .
        /// <summary>
        /// Only the left button acts. Once the last collision check succeeded and _clickCounter is
        /// above -1, the click adds a vertex and may finish the wire; otherwise
        /// IncreaseClickCounter runs before the point is added.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {

            if (e.Button != MouseButtons.Left) return;

            if (_moveFilter.Success() && _clickCounter > -1)
            {
                AddPoints(e.Location);

                // The wire is finished on a click only when EndPoint finds the last vertex on a
                // link target and the path is not closed.
                if (EndPoint())
                {
                    CreateWire();
                    _design.Presentor.View.RenderAll(true);
                    _design.Presentor.View.RestoreSelectionMode();
                }
            }
            else
            {
                IncreaseClickCounter();
                AddPoints(e.Location);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
            // The EndPoint result is ignored here. CreateWire still runs with whatever points
            // exist, unless start and end coincide, and returns when fewer than two are present.
            EndPoint();
            if (_points.Count < 2 || !EqualPoint(_points[0], _points[_points.Count - 1]))
                CreateWire();
            // The view is re-rendered and selection mode restored in every case, so the tool ends
            // even when no wire was created.
            _design.Presentor.View.RenderAll(true);
            _design.Presentor.View.RestoreSelectionMode();
        }

        /// <summary>
        /// The auto-route preview is tried first, and the straight preview is the fallback when
        /// auto-route is off, no point is committed yet, or routing returns no path. The pathPoints
        /// list only receives the routed points here and is then dropped.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            List<PointD> pathPoints = new List<PointD>();
            if (!MakeAutoRoutePolyLineByMoving(e.Location, pathPoints))
                MakePolyLineByMoving(e.Location);
            _moveLocation = e.Location;
            // The snapped cursor point is kept for Redraw's snap marker and crosshair, separate
            // from the raw pixel location used later by Backspace.
            _movePoint = GetSnapPoint(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }

        /// <summary>
        /// Backspace removes the last vertex but keeps at least one, then rebuilds the preview from
        /// the last cursor location. Return ends the wire the same way a double click does.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                if (_points.Count > 1)
                {
                    int last = _points.Count - 1;
                    _points.RemoveAt(last);
                    MakePolyLineByMoving(_moveLocation);
                    _design.Presentor.View.RenderAll(true);
                }                
            }
            if (e.KeyCode == Keys.Return)
            {
                EndPoint();
                if (_points.Count < 2 || !EqualPoint(_points[0], _points[_points.Count - 1]))
                    CreateWire();
                _design.Presentor.View.RenderAll(true);
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        /// <summary>
        /// Paint order: notes, ghost polyline, pin or splice highlight, distance arrow, split-wire
        /// previews for both ends, and finally the snap marker and crosshair drawn on top.
        /// </summary>
        public void Redraw(System.Drawing.Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            if (_ghostFigures != null) _ghostFigures.HighlightDraw(graphics, CadView, _drawPen, null);

            if (_collidePin != null) _collidePin.HighlightDraw(graphics, CadView, gw, null);
            if (_distanceArrow != null) _distanceArrow.HighlightDraw(graphics, CadView, gw, _brush);

            if (_collideWireOne.SecondItem != null)
            {
                foreach (IFigure fsm in _collideWireOne.SecondItem)
                {
                    IFigure f = fsm;
                    f.HighlightDraw(graphics, CadView, gw, null);
                }
            }

            if (_collideWireTwo.SecondItem != null)
            {
                foreach (IFigure fsm in _collideWireTwo.SecondItem)
                {
                    IFigure f = fsm;
                    f.HighlightDraw(graphics, CadView, gw, null);
                }
            }

            DrawSnapPoint(graphics, _movePoint);
            DrawCrossHair(graphics, _movePoint);
        }

        public void Update() { }
        #endregion

        #region . accessor .
        public override Boolean CanDraw
        {
            get
            {
                return true;
            }
        }
        #endregion
        #region . operation .
        /// <summary>
        /// Without auto-route, or for the very first vertex, one snapped point is added. Otherwise
        /// the routed path from the last vertex to the click is appended, and the method returns
        /// true even when routing produced no path.
        /// </summary>
        private bool AddPoints(System.Drawing.Point p)
        {
            if (!IsAutoRouteMode || _points.Count == 0) 
                return AddPoint(p);
            
            List<PointD> pathPoints = new List<PointD>();
            
            if (MakeAutoRoutePolyLineByMoving(p, pathPoints))
                _points.AddRange(pathPoints);

            return true;
        }

        /// <summary>
        /// The click point is Shift-constrained in pixels and then checked. Only for the first
        /// vertex is a start link tried, and its hit point is used. Otherwise a snapping hit point
        /// is used, or the grid snap when nothing is hit. A point equal to the previous vertex
        /// within Tor is rejected (false), so no zero-length segment is added.
        /// </summary>
        private bool AddPoint(System.Drawing.Point p)
        {
            System.Drawing.Point orthogonalP = OrthogonalPointConvertor(p);
            _moveFilter.Execute(orthogonalP, true);

            PointD hitPoint = PointD.Empty;

            if (_points.Count == 0)
            {
                if (HitLinker(PointType.Start))
                {
                    hitPoint = _moveFilter.HitPoint;
                }
            }

            if (hitPoint.IsEmpty)
            {
                if (HitChecker())
                    hitPoint = _moveFilter.HitPoint;
                else
                    SetSnapPoint(orthogonalP, ref hitPoint);
            }

            if (_points.Count > 0)
            {
                PointD lastPoint = _points[_points.Count - 1];
                if (EqualPoint(lastPoint, hitPoint)) return false;
            }

            _points.Add(hitPoint);
            return true;
        }

        /// <summary>
        /// Needs at least two vertices. If the start and end match, the stored links are cleared
        /// and a closed-loop message is shown. Otherwise the result is whether the current
        /// collision state hits a link target, which is then recorded as the End link.
        /// </summary>
        private bool EndPoint()
        {
            int count = _points.Count;
            if (count < 2) return false;

            PointD startPoint = _points[0];
            PointD endPoint = _points[count - 1];

            if (EqualPoint(startPoint, endPoint))
            {
                _spli.Initialize();
                _design.App.AppendOutputTxt(MenuStrings.IS_A_CLOSED_LOOP);
                return false;
            }

            return HitLinker(PointType.End);
        }

        /// <summary>
        /// The link targets are tried in priority order, and the first setter that accepts stops
        /// the search.
        /// </summary>
        private bool HitLinker(PointType pType)
        {//wire pin gate device etc..
            //pin element
            Pair<IFigure, PointD> pinInfo = _moveFilter.HitedPinFilter();
            if (SetPinLink(pinInfo, pType)) return true;

            //pinowner element, device || connector,
            Pair<IFigure, PointD> pinOwnerInfo = _moveFilter.HitedPinOwnerFilter();
            if (SetPinOwnerLink(pinOwnerInfo, pType)) return true;

            //segment element
            Pair<IFigure, PointD> segInfo = _moveFilter.Filter(EntityType.LineSegment);
            if (SetWireLink(segInfo, pType)) return true;

            //splice element(splice | indicator wire)
            Pair<IFigure, PointD> spliceInfo = _moveFilter.HitedIndicatorFilter(EntityType.IndicatorWireFigure);
            if (SetSpliceLink(spliceInfo, pType, true)) return true;

            return false;
        }

        /// <summary>
        /// For a shared wire whose connection to this pin would close a loop, the message is
        /// written and true is returned without recording the pin, so no lower-priority target is
        /// tried.
        /// </summary>
        private bool SetPinLink(Pair<IFigure, PointD> pinInfo, PointType pType)
        {
            if (pinInfo == null) return false;

            if (_sharedWireEntity != null)
            {
                String guid = _sharedWireEntity.Id;
                String pinId = pinInfo.FirstItem.UniqueName;
                bool closed = CircuitLinkHelper.IsClosedLoopWireByShareConnection(_design, guid, pinId);
                if (closed)
                {
                    String isCloseLoopCaption = _design.App.Localizer.GetCaption(MenuStrings.IS_A_CLOSED_LOOP);
                    _design.App.AppendOutputTxt(isCloseLoopCaption + ": " + _sharedWireEntity.Name);
                    return true;
                }
            }

            // The pin figure is stored on the start or end side of LinkPinPair, matching which end
            // of the wire is being linked.
            if (pType == PointType.Start)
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

        /// <summary>
        /// A pin owner counts only when ExcutePointContactor finds an edge contact for the hit
        /// point. The whole figure and hit-point pair is stored for the matching end. The debug
        /// text says device for Equipment and connector for every other category.
        /// </summary>
        private bool SetPinOwnerLink(Pair<IFigure, PointD> pinOwnerInfo, PointType pType)
        {
            if (pinOwnerInfo == null) return false;

            PinOwnerCollisionChecker pinOwnerChecker = new PinOwnerCollisionChecker(_design, false);
            IFigure pinOwner = pinOwnerInfo.FirstItem;
            PointD hitPoint = pinOwnerInfo.SecondItem;
            Pair<EdgeInfo, PointD> edgePointPair = pinOwnerChecker.ExcutePointContactor(pinOwner, hitPoint);                                                                
            if (edgePointPair == null) return false;

            String sPinoType = "";
            if (pType == PointType.Start)
            {
                _spli.CreatePinOwnerPinOne = pinOwnerInfo;
                sPinoType = "Start";
            }
            else
            {
                _spli.CreatePinOwnerPinTwo = pinOwnerInfo;
                sPinoType = "End";
            }

            if (pinOwnerInfo.FirstItem.Category == EntityCategory.Equipment)
                sPinoType += " device";
            else
                sPinoType += " connector";
            _design.App.AppendDbgTxt(sPinoType + " contact point OK!");
            return true;
        }

        /// <summary>
        /// Returns true for any non-null segment hit. A hit in a pin area inside the segment
        /// becomes a pin link, and its own result is ignored. A hit within MinTor of a segment end
        /// becomes a branch merge, and any other hit along the segment becomes a splice link.
        /// </summary>
        private bool SetWireLink(Pair<IFigure, PointD> segInfo, PointType pType)
        {
            if (segInfo == null) return false;

            //1. pin area in segment
            Pair<IFigure, PointD> pinAreaInfo = _moveFilter.IsPointInPinAreaFromSegInfo(segInfo);
            if (pinAreaInfo != null)
            {
                SetPinLink(pinAreaInfo, pType);
                return true;                
            }//wire with pin

            //2. branch connection, 
            PointType ipType = _moveFilter.IsSegmentEndPoint(segInfo, MinTor);
            if (ipType != PointType.None)
            {
                if (pType == PointType.Start)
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
            //3. inline splice
            return true;
        }

        /// <summary>
        /// For indicator hits the point must be within MinTor of an indicator pivot, otherwise
        /// nothing is recorded. Plain segment hits skip that test. Recording a splice also latches
        /// the matching collide flag used by HitChecker and SetWireCheck.
        /// </summary>
        private bool SetSpliceLink(Pair<IFigure, PointD> spliceInfo, PointType pType, bool indicator = false)
        {
            if (spliceInfo == null) return false;

            if(indicator)
            {
                PointType pointType = _moveFilter.IsIndicatorrPivotPoint(spliceInfo, MinTor);
                if (pointType == PointType.None) return false;
            }

            if (pType == PointType.Start)
            {
                _spli.CreateSplicePinOne = spliceInfo;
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

        /// <summary>
        /// Snaps the cursor the same way AddPoint does but records no link. With no committed
        /// vertex it returns false and leaves the ghost unchanged, though the hover highlights are
        /// still refreshed by HitChecker.
        /// </summary>
        private bool MakePolyLineByMoving(System.Drawing.Point p)
        {
            System.Drawing.Point orthogonalP = OrthogonalPointConvertor(p);
            _moveFilter.Execute(orthogonalP, true);

            PointD hitPoint = PointD.Empty;
            if (HitChecker()) hitPoint = _moveFilter.HitPoint;
            if (hitPoint.IsEmpty) SetSnapPoint(orthogonalP, ref hitPoint);

            if (_points.Count == 0) return false;

            List<PointD> movedPoints = _points.ToList();
            movedPoints.Add(hitPoint);
            if (movedPoints.Count < 2)
            {
                _ghostFigures = null;
                return false;
            }
            _ghostFigures = new PolylineFigure(movedPoints.ToArray());
            return true;
        }

        /// <summary>
        /// The route runs between virtual points offset one grid step off the faces of the hit pins
        /// or pin owners. For example, a last vertex at (100, 50) on a pin facing Right with Grid
        /// 10 starts the route at (110, 50). When nothing is hit, the snapped cursor point itself
        /// is the route target. The cursor is not Shift-constrained here.
        /// </summary>
        private bool MakeAutoRoutePolyLineByMoving(System.Drawing.Point p, List<PointD> pathPoints)
        {
            if (!IsAutoRouteMode || _points.Count == 0) return false;

            PointD virtualStartPoint, virtualEndPoint;
            virtualStartPoint = _points.Last();
            virtualEndPoint = VirtualPoint(virtualStartPoint);

            PointD movedLogicalPoint = PointD.Empty;
            PointD hitPoint = PointD.Empty;            
            _moveFilter.Execute(p, true);
            
            if (HitChecker())
                movedLogicalPoint = _moveFilter.HitPoint;

            if (movedLogicalPoint.IsEmpty)
            {
                SetSnapPoint(p, ref movedLogicalPoint);
                hitPoint = movedLogicalPoint;
            }
            else
            {
                hitPoint = VirtualPoint(movedLogicalPoint);
            }

            // The route is written into the caller's list; AddPoints later appends exactly these
            // points to _points.
            pathPoints.AddRange(_routeActor.GetPoints(virtualEndPoint, hitPoint));
            if (pathPoints.Count == 0) return false;

            //일치하는 라우팅된 꼭지점을 제거, 마지막에 실제 이동한 히트한 꼭지점으로 보정
            if (GeometryUtil.AreEqual(virtualStartPoint, pathPoints.First(), 0.0001))
                pathPoints.RemoveAt(0);
            if (!GeometryUtil.AreEqual(pathPoints.Last(), movedLogicalPoint, 0.0001))
                pathPoints.Add(movedLogicalPoint);

            List<PointD> movedPoints = _points.ToList();
            movedPoints.AddRange(pathPoints);
            if (movedPoints.Count < 2)
            {
                _ghostFigures = null;
                return false;
            }
            _ghostFigures = new PolylineFigure(movedPoints.ToArray());
            return true;

        }
        #region . helper .
        /// <summary>
        /// Finds the facing direction either from a hit pin, through its parent owner figure, or
        /// from a hit pin owner, and then moves the point one Grid step that way. Upper adds to Y
        /// and Bottom subtracts from Y. With Direction.Unknown the copy is returned unchanged. This
        /// call re-runs Execute and replaces the checker's hit state.
        /// </summary>
        private PointD VirtualPoint(PointD point)
        {
            _moveFilter.Execute(point, true);
            Pair<IFigure, PointD> pinInfo = _moveFilter.HitedPinFilter();
            IFigure device = null;
            Direction orientation = Direction.Unknown;
            if (pinInfo != null)
            {
                //pin
                String uid = pinInfo.FirstItem.UniqueName;
                String sUid = FindQueries.ParentSchmId(_design, uid);
                device = CircuitFindHelper.FindFigure(_design, sUid);
                orientation = DirectionUtil.GetPinDirectionFromPinOwner(_design, device, pinInfo.SecondItem, MinTor);
            }
            else
            {
                Pair<IFigure, PointD> pinOwnerInfo = _moveFilter.HitedPinOwnerFilter();
                if (pinOwnerInfo != null)
                {
                    //device
                    device = pinOwnerInfo.FirstItem;
                    orientation = DirectionUtil.GetPinDirectionFromPinOwner(_design, device, point, MinTor);
                }
            }

            PointD virtualPoint = new PointD(point);
            if (orientation == Direction.Left) virtualPoint.X -= Grid;
            if (orientation == Direction.Right) virtualPoint.X += Grid;
            if (orientation == Direction.Upper) virtualPoint.Y += Grid;
            if (orientation == Direction.Bottom) virtualPoint.Y -= Grid;
            return virtualPoint;
        }
        /// <summary>
        /// Converts a mouse pixel location to design coordinates through the view handler's X and Y
        /// conversions.
        /// </summary>
        private PointD LogicalPoint(System.Drawing.Point mouseLocation)
        {
            IViewHandler viewHandler = _design.Presentor.View.ViewHandler;

            double x = viewHandler.XPixelToPosition(mouseLocation.X);
            double y = viewHandler.YPixelToPosition(mouseLocation.Y);

            return new PointD(x, y);
        }

        /// <summary>
        /// With exactly Shift held and at least one vertex, the point is locked to the horizontal
        /// or vertical through the last vertex in pixel space, keeping the axis with the larger
        /// movement. For example, a last vertex at (100, 100) and a cursor at (130, 110) give dx 30
        /// and dy 10, so Y becomes 100. A tie also locks Y.
        /// </summary>
        private System.Drawing.Point OrthogonalPointConvertor(System.Drawing.Point p)
        {
            System.Drawing.Point orthogonalP = new System.Drawing.Point(p.X, p.Y);

            if (!(Control.ModifierKeys == Keys.Shift)) return orthogonalP;
            if (_points.Count == 0) return orthogonalP;

            PointD lastPoint = _points[_points.Count - 1];
            System.Drawing.Point pixelLastPoint = _moveFilter.PixelPoint(lastPoint);

            int dx = Math.Abs(orthogonalP.X - pixelLastPoint.X);
            int dy = Math.Abs(orthogonalP.Y - pixelLastPoint.Y);

            if (dx < dy)
            {
                orthogonalP.X = pixelLastPoint.X;
            }
            else
            {
                orthogonalP.Y = pixelLastPoint.Y;
            }

            return orthogonalP;
        }

        /// <summary>
        /// Uses the same priority as HitLinker but only prepares highlights. A true result tells
        /// the caller to take _moveFilter.HitPoint as the snapped point.
        /// </summary>
        private bool HitChecker()
        {
            _collidePin = null;
            _distanceArrow = null;

            //1.wire
            if (!_collideWireOne.FirstItem)
                _collideWireOne.SecondItem = new List<IFigure>();
            if (!_collideWireTwo.FirstItem)
                _collideWireTwo.SecondItem = new List<IFigure>();

            //2. pin or pinOwner                        
            Pair<IFigure, PointD> pinInfo = _moveFilter.HitedPinFilter();
            if (SetPinCheck(pinInfo)) return true;

            //3. pin owner check
            Pair<IFigure, PointD> pinOwnerInfo = _moveFilter.HitedPinOwnerFilter();            
            if (SetPinOwnerCheck(pinOwnerInfo)) return true;

            //4. segment wire
            Pair<IFigure, PointD> segInfo = _moveFilter.Filter(EntityType.LineSegment);
            if (SetWireCheck(segInfo)) return true;

            //5. splice (springce or indicator wire)
            Pair<IFigure, PointD> idcInfo = _moveFilter.HitedIndicatorFilter(EntityType.IndicatorWireFigure);
            if (SetIndicatorChecker(idcInfo)) return true;
            
            return false;
        }
        /// <summary>
        /// Marks the hit pin with a circle 1.5 times the pin pixel radius.
        /// </summary>
        private bool SetPinCheck(Pair<IFigure, PointD> pinInfo)
        {
            if (pinInfo == null) return false;
            PointD pinPoint = pinInfo.SecondItem;
            _collidePin = new PixelCircleFigure(pinPoint, CircuitAppSettings.PinPixelRadius * 1.5);
            return true;
        }
        /// <summary>
        /// Requires the same edge contact as SetPinOwnerLink. It also builds the distance arrow
        /// that PinDistanceFilter derives from the edge contact.
        /// </summary>
        private bool SetPinOwnerCheck(Pair<IFigure, PointD> pinOwnerInfo)
        {
            if (pinOwnerInfo == null) return false;

            PinOwnerCollisionChecker pinOwnerChecker = new PinOwnerCollisionChecker(_design, false);
            IFigure pinOwner = pinOwnerInfo.FirstItem;
            PointD hitPoint = pinOwnerInfo.SecondItem;            
            Pair<EdgeInfo, PointD> edgePointPair = pinOwnerChecker.ExcutePointContactor(pinOwner, hitPoint);                
            if (edgePointPair == null) return false;            

            _collidePin = new PixelCircleFigure(hitPoint, CircuitAppSettings.PinPixelRadius * 1.5);
            PinDistanceFilter filter = new PinDistanceFilter(_design);
            _distanceArrow = filter.Do(edgePointPair);            

            return true;
        }
        /// <summary>
        /// Only a hit in the middle of a segment, not within MinTor of either end, previews a
        /// split: two half segments plus a circle at the split point. The list is assigned even
        /// when empty, which clears the old preview. An end-point hit returns false, so the check
        /// moves on to indicators and then to the grid snap.
        /// </summary>
        private bool SetWireCheck(Pair<IFigure, PointD> segInfo)
        {
            List<IFigure> wires = new List<IFigure>();

            if (segInfo != null)
            {
                if (_moveFilter.IsSegmentEndPoint(segInfo, MinTor) == PointType.None)
                {
                    ILineSegment segment = segInfo.FirstItem as ILineSegment;
                    PointD hitPoint = segInfo.SecondItem;

                    wires.Add(new SegmentFigure(segment.X1, segment.Y1, hitPoint.X, hitPoint.Y));
                    wires.Add(new SegmentFigure(hitPoint.X, hitPoint.Y, segment.X2, segment.Y2));
                    wires.Add(new PixelCircleFigure(hitPoint, CircuitAppSettings.PinPixelRadius * 1.5));
                }
            }
            
            if (!_collideWireOne.FirstItem)                    
                _collideWireOne.SecondItem = wires;
            else
                _collideWireTwo.SecondItem = wires;

            if (wires.Count == 0) return false;
            return true;
        }
        /// <summary>
        /// The hit must fall near one of the indicator's two pivot points. Both pivots are then
        /// highlighted together as one compound figure.
        /// </summary>
        private bool SetIndicatorChecker(Pair<IFigure, PointD> idcInfo)
        {
            if (idcInfo == null) return false;

            Pair<PointD, PointD> spliceOrIndicatorPoints = GeometryHelper.GetIndicatorPivotPoint(idcInfo.FirstItem);
            if (spliceOrIndicatorPoints == null) return false;
            else if (!CollideShieldEndPoint(idcInfo.SecondItem, spliceOrIndicatorPoints.FirstItem, spliceOrIndicatorPoints.SecondItem)) return false;

            List<IFigure> visibleSplices = new List<IFigure>();
            double paddingRadius = CircuitAppSettings.PinPixelRadius * 1.5;
            visibleSplices.Add(new PixelCircleFigure(spliceOrIndicatorPoints.FirstItem, paddingRadius));
            visibleSplices.Add(new PixelCircleFigure(spliceOrIndicatorPoints.SecondItem, paddingRadius));

            _collidePin = new CompoundFigure(visibleSplices);
            return true;
        }
        private bool CollideShieldEndPoint(PointD testPoint, PointD firstP, PointD secondP)
        {
            // The tolerance radius is one eighth of the horizontal grid step; for example,
            // GridStepX 8 gives a radius of 1.
            double tor = _design.Sheet.GridStepX * 0.125;
            double x = testPoint.X, y = testPoint.Y;
            if (GeometryUtil.IsPointInCircle(x, y, firstP.X, firstP.Y, tor)) return true;
            if (GeometryUtil.IsPointInCircle(x, y, secondP.X, secondP.Y, tor)) return true;
            return false;
        }

        private bool EqualPoint(PointD p1, PointD p2)
        {
            if(GeometryUtil.AreEqual(p1, p2, Tor)) return true;
            return false;
        }

        /// <summary>
        /// True when the global auto-route setting is on, or when Control alone is held, since
        /// ModifierKeys is compared for exact equality.
        /// </summary>
        private bool IsAutoRouteMode
        {
            get 
            {
                if (CircuitAppSettings.OnAutoRoute || Control.ModifierKeys == Keys.Control) return true;
                return false;
            }
        }
        #endregion
        #region . wire generator .
        /// <summary>
        /// The pin mapper is shown with the collected links before the operation is built. A null
        /// result from Operate means nothing is created. The diagram save step runs only after
        /// creation has executed.
        /// </summary>
        private void CreateWire()
        {
            if (_points.Count < 2) return;            
          
            CircuitLinkHelper.ShowPinMapper(_design, _spli);
            IOperation operation = WireOperator();            
            EntityOperationInfo data = operation.Operate();

            if (data == null) return;            

            CircuitComponentCreation creator = new CircuitComponentCreation(_design, data);
            creator.Execute();
                        
            DiagramSaverWhenShared();
        }
        /// <summary>
        /// The shared-wire creator also receives the multicore entity, which may be null.
        /// </summary>
        private IOperation WireOperator()
        {
            if (_sharedWireEntity != null)
            {
                return new SharedWireCreator(_design, _points, _spli, _sharedWireEntity, _sharedMulticoreEntity);
            }
            else
            {
                return new WireCreator(_design, _points, _spli);                
            }
        }
        #endregion
        #endregion
    }
}
