/*
 * Detects where rectangular figure edges touch or cross conductor segments (wires and buses),
 * devices and plugs, and records the hits in public dictionaries that callers read after a run.
 * Excute first calls Initialize to replace the result dictionaries. It then groups conductor
 * segments by their parent schm id and tests each group with EndPoints, which looks for free
 * segment ends lying on an edge. Only a wire group with no such end-point hit goes on to
 * Intersect, which counts edge crossings to decide whether the wire is recorded as cut. Dictionary
 * entries are added only through the Set* helpers, which raise Success whenever a new key appears.
 * The Edge, Edges, Child* and FindFigures helpers build EdgeInfo side segments from figure fit
 * boxes, and RealFigure swaps in the selection service's ghost figures so that tests use that
 * geometry when a controller exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

// model
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Document;

using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Collision
{
    //edge collision check class
    public class EdgeCollisionChecker            
    {                       
        /// <summary>
        /// Design that supplies schm lookups, layers, the sheet grid and the presentor's selection
        /// service.
        /// </summary>
        protected ICircuitDesign _design;
        /// <summary>
        /// Selection service whose figure controllers RealFigure consults to swap in ghost figures.
        /// </summary>
        protected ISelectionService _selSvc;
        /// <summary>
        /// Sheet horizontal grid step, copied once as a value in the constructor.
        /// </summary>
        protected double _grid;
        /// <summary>
        /// Tolerance equal to one tenth of CircuitAppSettings.MinGrid, used as the margin when a
        /// pin centre is tested against the box and as the circle radius in EdgeSidePins; for
        /// example a MinGrid of 5 gives 0.5.
        /// </summary>
        protected double _minTor;

        // parameter
        private bool _disconnMode;
        private WireCollisionChecker _wireChecker;        

        // temp settings        
        public Dictionary<string, string> CrossingWires;
        /// <summary>
        /// Devices whose side touched a plug edge in ContactDeviceEdges, keyed by UniqueName.
        /// </summary>
        public Dictionary<string, IFigure> HitDevices;       
        /// <summary>
        /// Plugs recorded by either ContactPlugEdges overload, keyed by UniqueName; in the
        /// three-argument overload the key is whatever SelectFigure was at that moment.
        /// </summary>
        public Dictionary<string, IFigure> HitPlugs;
        /// <summary>
        /// Wire or bus segments with at least one end recorded by SetSegmentEndPins or
        /// SetSegmentEndPoints; Extract filters this set by schm type.
        /// </summary>
        public Dictionary<string, IFigure> HitSegments;
        /// <summary>
        /// Per segment, the pin found at its (X1,Y1) end sits in FirstItem (PointType.Ending) and
        /// the pin at its (X2,Y2) end in SecondItem (PointType.Bigenning); an end with no pin stays
        /// null.
        /// </summary>
        public Dictionary<string, Pair<IFigure, IFigure>> SegmentEndPins;
        /// <summary>
        /// Same layout as SegmentEndPins, but holds the edge point where a free segment end lies on
        /// a checked edge.
        /// </summary>
        public Dictionary<string, Pair<EdgePoint, EdgePoint>> SegmentEndPoints;
        /// <summary>
        /// Latest edge point per edge owner id from SetPinOwnerEndPoints; a later call for the same
        /// owner replaces the earlier point.
        /// </summary>
        public Dictionary<string, EdgePoint> PinOwnerEndPoints;
        /// <summary>
        /// Set by the three-argument ContactPlugEdges for each accepted plug pair, so the last pair
        /// wins; Initialize does not reset this property or AcrossFigure.
        /// </summary>
        public IFigure SelectFigure { get; set; }
        public IFigure AcrossFigure { get; set; }
        /// <summary>
        /// Becomes true when any Set* helper adds a new key; a repeated key leaves it unchanged,
        /// and Initialize never sets it back to false.
        /// </summary>
        public bool Success;       

        /// <summary>
        /// disconnMode makes connected device/plug pairs count as unconnected in
        /// IsAreadyConnectedDeviceAndPlug, SortDeviceByPlug and ChildPlugs.
        /// </summary>
        public EdgeCollisionChecker(ICircuitDesign design, bool disconnMode = false)
        {
            _design = design;
            _selSvc = _design.Presentor.SelectionService;
            _grid = _design.Sheet.GridStepX;
            _minTor = CircuitAppSettings.MinGrid * 0.1;

            _disconnMode = disconnMode;
            _wireChecker = new WireCollisionChecker(design);
        }        

        // check collision logic
        // conductor: 도체 도선
        // plug : 플러그
        public void Excute(List<EdgeInfo> edgeInfos, IRectangle2D box)
        {
            // initialize
            Initialize();

            // inclue conductor
            // include wire
            // include bus
            List<IFigure> conductors = FindFigures(CircuitLayerCategory.Conductor, -1);

            // conductor map key: parent schm id 
            // conductor map value: segment figures
            var conductormap = SortConductorMap(conductors);

            
            // check collison with conductors edge(wire, bus) edge
            foreach (var item in conductormap)
            {
                // check conlision with edgeInfos edge and conductors used target conductors edge 
                var condSchmid = item.Key;
                var condSegments = item.Value;
                // A group counts as matched if any edge finds at least one free segment end on it;
                // EndPoints also records those ends in SegmentEndPoints as a side effect.
                var matches = false;
                foreach (var edgeInfo in edgeInfos)
                {
                    // pinFigs is null here, so PointInPinArea returns no pins and only the
                    // end-point branch of EndPoints can match.
                    var dic = EndPoints(edgeInfo, null, condSegments, condSchmid);
                    if (dic.Count > 0) matches = true;
                }
                // A group that had end-point contact skips the crossing test, so it is never also
                // added to CrossingWires in the same run.
                if (matches) continue;
                
                // if mathching is false, check again with connect schm
                // exist conductorshm
                // check conductor type : wire only
                var condSchm = FindQueries.Schm(_design, condSchmid);                
                // Only groups whose parent schm exists and is a wire reach Intersect; bus groups
                // and groups with no parent schm stop here.
                if (condSchm == null) continue;
                if (condSchm.Type != (int)EntityType.Wire) continue;
                // The return value is ignored, because Intersect reports its result through
                // CrossingWires.
                Intersect(edgeInfos, box, condSegments, condSchmid);                
            }            
        }

        /// <summary>
        /// Assigns new empty dictionaries rather than clearing the old ones, so references taken by
        /// a caller before a run keep the previous results.
        /// </summary>
        protected void Initialize()
        {
            CrossingWires = new Dictionary<string, string>();
            HitDevices = new Dictionary<string, IFigure>();
            HitPlugs = new Dictionary<string, IFigure>();
            HitSegments = new Dictionary<string, IFigure>();
            SegmentEndPins = new Dictionary<string, Pair<IFigure, IFigure>>();
            SegmentEndPoints = new Dictionary<string, Pair<EdgePoint, EdgePoint>>();
            PinOwnerEndPoints = new Dictionary<string, EdgePoint>();
        }
        
        // actually this is devices edge check
        // figuretype contact devices
        protected List<EdgeInfo> ContactDeviceEdges(EdgeInfo pEi, List<IFigure> devices)
        {
            var edgeinfos = new List<EdgeInfo>();

            // plug's edge Direction
            var dir = DirectionUtil.ReverseDirection(pEi.Dir);
            // The device side tested is the one facing the plug edge; for example, a plug edge
            // with Dir East is compared with each device's West side. A direction with no reverse
            // (None) gives an empty list.
            if (dir == Direction.None)  return edgeinfos;            
            foreach (var figure in devices)
            {
                // check device alreay connect with plug?
                var schm = FindQueries.Schm(_design, figure.UniqueName);
                // A device that already owns this plug as a child is skipped unless disconnMode is
                // on.
                if (IsAreadyConnectedDeviceAndPlug(schm, pEi.OwnerFigureId)) continue;

                // get device edge
                var edgeinfo = Edge(figure, dir);

                // check line edge and device edge collision
                var isPinCollide = CircuitCheckHelper.InnerSegmentToSegment(edgeinfo.Edge, pEi.Edge);
                // InnerSegmentToSegment decides whether the device side and the plug edge touch;
                // devices that do not touch are dropped.
                if (!isPinCollide) continue;

                // A touching device is recorded in HitDevices and returned with its own side
                // segment and the reversed direction.
                SetPinOwnerProperty(figure, (int)EntityType.Device);
                edgeinfos.Add(new EdgeInfo(figure.UniqueName, edgeinfo.Edge, dir));
            }

            return edgeinfos;
        }

        /// <summary>
        /// Pairs figure with other plugs whose sides lie against it: figure's side on its own plug
        /// direction is compared with each candidate's side on the reversed direction.
        /// </summary>
        public List<EdgeInfo> ContactPlugEdges(EdgeInfo dEi, List<IFigure> plugs, IFigure figure)
        {
            var direction = DirectionUtil.GetPlugDirection(figure);
            var dir = direction;
            var edgeInfo = Edge(figure, direction);
            var edgeInfo2 = Edge(figure, dir);
            var schm = FindQueries.Schm(_design, figure.UniqueName);
            // Whether figure has child pins decides which plug of a matched pair becomes
            // SelectFigure.
            var pinfigs = ChildPins(schm);                        
            var edgeinfos = new List<EdgeInfo>();
            // A figure with no plug direction gives an empty list, although the lookups above have
            // already run.
            if (dir == Direction.None) return edgeinfos;
                        
            foreach (var figure2 in plugs)
            {
                // The plug that owns dEi is never paired with itself.
                if (figure2.UniqueName == dEi.OwnerFigureId) continue;
                var direction2 = DirectionUtil.GetPlugDirection(figure2);
                // Only plugs that face the same direction as dEi are candidates.
                if (dEi.Dir != direction2) continue;
                var dir2 = DirectionUtil.ReverseDirection(dir);
                var edgeInfo3 = Edge(figure2, dir2);

                // check collision
                var incollision = CircuitCheckHelper.InnerSegmentToSegment(edgeInfo3.Edge, edgeInfo2.Edge);
                // A touching candidate must also have the same side length after truncation to
                // int: 10.7 and 10.2 both give 10 and pass, while 9.9 against 10.0 gives 9 and 10
                // and fails. Then a figure without child pins becomes SelectFigure and the
                // candidate becomes AcrossFigure; otherwise the roles swap.
                if (!incollision) continue;

                // compare length
                if ((int)edgeInfo3.Edge.Length != (int)edgeInfo2.Edge.Length)
                    continue;

                // figure 2, arealdy move selection?
                if (pinfigs.Count == 0) { SelectFigure = figure; AcrossFigure = figure2; }
                else                    { SelectFigure = figure2; AcrossFigure = figure; }

                // setting pin owner
                SetPinOwnerProperty(SelectFigure, (int)EntityType.Plug);

                // add edge                
                edgeinfos.Add(new EdgeInfo(SelectFigure.UniqueName, edgeInfo3.Edge, dir2));                
            }

            // Each returned EdgeInfo is named after SelectFigure but always carries the
            // candidate's side segment and the reversed direction, whichever plug was selected.
            return edgeinfos;
        }

        /// <summary>
        /// Finds plugs whose sides touch edge dEi. A plug must face dEi.Dir, and its side on the
        /// reversed direction is tested; for example, an edge with Dir North is tested against the
        /// South side of North-facing plugs.
        /// </summary>
        protected List<EdgeInfo> ContactPlugEdges(EdgeInfo dEi, List<IFigure> plugs)
        {
            var edgeinfos = new List<EdgeInfo>();

            // plug's edge Direction
            var dir = DirectionUtil.ReverseDirection(dEi.Dir);
            if (dir == Direction.None) return edgeinfos;            
            foreach (var figure in plugs)
            {                
                // get plug edge
                var direction = DirectionUtil.GetPlugDirection(figure);                
                if (dEi.Dir != direction) continue;
                var edgeinfo = Edge(figure, dir);

                // check line edge and plug edge collision
                var isPinCollide = CircuitCheckHelper.InnerSegmentToSegment(dEi.Edge, edgeinfo.Edge);
                // Touching plugs are added to HitPlugs and returned with their own side segment.
                if (!isPinCollide) continue;

                // setting
                SetPinOwnerProperty(figure, (int)EntityType.Plug);
                edgeinfos.Add(new EdgeInfo(figure.UniqueName, edgeinfo.Edge, dir));
            }

            return edgeinfos;
        }

        // actualy this is devices check
        // figuretype contact devices        
        // check edge and segment(wire, bus) collision
        protected Dictionary<string, string> EndPoints(EdgeInfo ei, List<IFigure> pinFigs, List<IFigure> segments, string wireId)
        {   
            // compare points
            var edge = ei.Edge;
            // wireschm is read only when a pin is found at a segment end.
            var wireschm = FindQueries.Schm(_design, wireId);
            // Used as a set of matched segment names; the key and the value are both the segment's
            // UniqueName.
            var dic = new Dictionary<string, string>();

            // for each segments      
            foreach (var segFig in segments)
            {
                var isMatch = false;

                // rounding ending point
                // if points are in pin's area then return pin figure
                // Information : segment is wire & bus 
                var figendpts = UsableSegmentEndPoints(segFig);                
                // Ends already attached to a matched pin or a glue point come back as PointD.Empty
                // and cannot match below.
                var pt1 = figendpts.FirstItem;
                var pt2 = figendpts.SecondItem;
                // With a null pinFigs both results are null, so only the point tests below apply.
                var pair = PointInPinArea(pinFigs, pt1, pt2);
                var pinFig1 = pair.FirstItem;
                var pinFig2 = pair.SecondItem;

                // search result exist pin
                if (pinFig1 != null)
                {                    
                    // select figure connecting forked
                    if (!wireschm.MatchIds.ContainsKey(pinFig1.UniqueName))
                    {
                        // A pin already listed in the wire's MatchIds is ignored, so only a new
                        // pin contact at the (X1,Y1) end is recorded, under Ending.
                        SetSegmentEndPins(segFig, pinFig1, PointType.Ending);
                        isMatch = true;
                    }
                }
                // search result not exist pin, find points
                else
                {
                    // In this case, pt1 is segment's edge, we use syntax sugar
                    if (pt1.IsExist && CircuitCheckHelper.IsPointOnSegmentRange(pt1, edge, true))
                    {
                        // A free (X1,Y1) end counts when it lies on the edge; the true argument is
                        // the same flag that IsPointInEdges exposes as exceptEndPoint.
                        SetSegmentEndPoints(ei, segFig, pt1, PointType.Ending);
                        isMatch = true;
                    }
                }

                // search result exist pin
                if (pinFig2 != null)
                {
                    // select figure connecting forked
                    if (!wireschm.MatchIds.ContainsKey(pinFig2.UniqueName))
                    {
                        // Same pin rule for the (X2,Y2) end, recorded under Bigenning.
                        SetSegmentEndPins(segFig, pinFig2, PointType.Bigenning);
                        isMatch = true;
                    }
                }
                // search result not exist pin, find points
                else
                {                    
                    if (pt2.IsExist && CircuitCheckHelper.IsPointOnSegmentRange(pt2, edge, true))
                    {
                        // Same on-edge rule for a free (X2,Y2) end, recorded under Bigenning.
                        SetSegmentEndPoints(ei, segFig, pt2, PointType.Bigenning);
                        isMatch = true;
                    }
                }

                // conductor added
                if (isMatch && !dic.ContainsKey(segFig.UniqueName))
                    dic.Add(segFig.UniqueName, segFig.UniqueName);
            }

            // Empty when no segment had an end on the edge or at a new pin.
            return dic;
        }

        // intersect conductors
        protected bool Intersect(List<EdgeInfo> edgeInfos, IRectangle2D box, List<IFigure> segments, string wireId)
        {
            // cross count
            double crossCount = 0;

            // for each edgeInfo
            foreach (var edgeInfo in edgeInfos)
            {
                // Every edge is intersected with every segment of the wire, and crossings are
                // summed over all edges. A wire that enters a box by one side and leaves by
                // another reaches 2, while a wire that ends inside reaches 1.
                var edge = edgeInfo.Edge;

                // do for each line segments
                // check intersections with segments
                foreach (var segFig in segments)
                {                    
                    var segSchm = FindQueries.Schm(_design, segFig.UniqueName);                   
                    // Segment coordinates are read through ILineSegment.
                    var segEdge = segFig as ILineSegment;

                    // find cross point
                    var snappedCrossPt = IntersectionAlgorithm.SegmentSegment(edge.X1, edge.Y1, edge.X2, edge.Y2, segEdge.X1, segEdge.Y1, segEdge.X2, segEdge.Y2);
                    // An empty point means the two segments do not intersect.
                    if (snappedCrossPt.IsEmpty) continue;

                    // The crossing is snapped to the design grid before it is compared with the
                    // edge ends.
                    var crossPt = AppHelper.GetSnapPoint(_design, snappedCrossPt);                    
                    
                    // if plug edge cross point equals segment start or end point, pass it
                    if (GeometryUtil.AreEqual(crossPt, new PointD(edge.X1, edge.Y1), 0.0001)) continue;
                    // A crossing within 0.0001 of either end of the edge is not counted, so a wire
                    // that only touches a box corner adds nothing.
                    if (GeometryUtil.AreEqual(crossPt, new PointD(edge.X2, edge.Y2), 0.0001)) continue;                    

                    // count++
                    crossCount++;   // this is always try to cross even though they are same, if cross count is two , cut within two line 

                    // If a crossed segment is glued to a pin whose centre lies inside box, the
                    // whole wire is left uncut and false is returned at once, before further
                    // counting.
                    if (RectangleBoxContainsPin(box, segSchm)) return false;
                }
            }
            
            // check cross length
            if (crossCount > 1)
            {
                // Even with two or more crossings, the wire is left alone when
                // CanNotCutWireExceptions finds it is a child wire, has a selected child, or has
                // missing or shared connectivity.
                if (CanNotCutWireExceptions(wireId)) return false;

                // temp
                SetWireProperty(wireId);

                // true means the wire id is now in CrossingWires, whether or not it was already
                // there.
                return true;
            }
            
            // With zero or one crossing the wire is not cut.
            return false;
        }

        // round endpoints
        protected Pair<PointD, PointD> UsableSegmentEndPoints(IFigure segment)
        {
            var segschm = FindQueries.Schm(_design, segment.UniqueName);
            var segEdge = segment as ILineSegment;
            var pinlyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin.ToString());
            // Starts from the raw (X1,Y1) and (X2,Y2) ends; each end is replaced by PointD.Empty
            // when it is already taken.
            var pair = new Pair<PointD, PointD>(new PointD(segEdge.X1, segEdge.Y1), new PointD(segEdge.X2, segEdge.Y2));

            // round edge
            foreach(var pmid in segschm.MatchIds.Keys)
            {
                var pinfig = CircuitFindHelper.FindFigure(_design, pmid, pinlyr);
                if (pinfig == null) continue;
                // An end inside any pin figure listed in the segment's MatchIds counts as taken.
                if (CircuitCheckHelper.IsPointInPinFigure(_design, pinfig, new PointD(segEdge.X1, segEdge.Y1))) pair.FirstItem = PointD.Empty;
                if (CircuitCheckHelper.IsPointInPinFigure(_design, pinfig, new PointD(segEdge.X2, segEdge.Y2))) pair.SecondItem = PointD.Empty;
            }

            // a glue point that is already glued is not usable
            var glue = segschm.GluePoints.First();
            // First() and Last() need at least one glue point. The first glue point governs the
            // (X1,Y1) end and the last the (X2,Y2) end, and any glueier marks that end as taken;
            // with a single glue point, both ends follow it.
            if (glue.Glueiers.Count != 0) pair.FirstItem = PointD.Empty;
            glue = segschm.GluePoints.Last();
            if (glue.Glueiers.Count != 0) pair.SecondItem = PointD.Empty;

            // Ends that are still set are free to attach to an edge in EndPoints.
            return pair;
        }

        private bool CanNotCutWireExceptions(string wireId)
        {
            // Returns true when the wire must not be cut: no id, no schm, a parent, a selected
            // child segment, or connectivity that is missing or shared.
            if (string.IsNullOrEmpty(wireId)) return true;
            var wireschm = FindQueries.Schm(_design, wireId);
            if (wireschm == null) return true;

            // touched wire is child figure?
            if (!string.IsNullOrEmpty(wireschm.ParentId)) return true;

            // is child wire selected?
            foreach (var segId in wireschm.ChildIds.Keys)
                if (BoolQueries.FigureSelected(_design, segId)) return true;

            // find topology
            var upper = FindQueries.Cvty(_design, wireschm);

            // if upper is missing or shared, pass it
            if (upper == null) return true;
            if (upper.Shared) return true;

            return false;
        }

        private bool RectangleBoxContainsPin(IRectangle2D box, SchmConn segSchm)
        {
            // A null box turns off this pin test, so Intersect counts crossings as usual.
            if (box == null) return false;
            if (!segSchm.ExistMatchs) return false;
            var layer11 = CircuitLayerCategory.Pin;
            foreach (var pair in segSchm.MatchIds)
            {
                // pin check
                // pin as center exist
                var pinSchm = FindQueries.Schm(_design, pair.Key);
                if (pinSchm == null) continue;
                if (pinSchm.Type != (int)EntityType.Pin) continue;
                // Only the pin's first glue point is scanned for a glueier that matches this
                // segment.
                var list = pinSchm.GluePoints[0].Glueiers;
                foreach (GlueElement ele in list)
                {
                    if (ele.Match(segSchm.Id))
                    {
                        var pinfig = CircuitFindHelper.FindFigure(_design, pinSchm.Id, layer11);                                            
                        if (pinfig == null) continue;
                        var pinctr = pinfig as ICenter;
                        // The pin centre is tested against the box sides widened by _minTor.
                        if (CircuitCheckHelper.IsPointInRectangle(pinctr.CenterX, pinctr.CenterY, box.Left, box.Right, box.Top, box.Bottom, _minTor))
                            return true;
                    }
                }
            }

            return false;
        }

        // set ==> segmentendpins
        private void SetSegmentEndPins(IFigure segment, IFigure pin, PointType pType)
        {
            var key = segment.UniqueName;
            // Creates an empty pair the first time a segment is seen, so each end can be filled
            // independently.
            if (!SegmentEndPins.ContainsKey(key))
                SegmentEndPins.Add(key, new Pair<IFigure, IFigure>(null, null));
            if (!HitSegments.ContainsKey(key))
            {
                HitSegments.Add(segment.UniqueName, segment);
                Success = true;
            }
            // Ending fills FirstItem and Bigenning fills SecondItem; a later call for the same end
            // overwrites it.
            if (pType == PointType.Ending) SegmentEndPins[key].FirstItem = pin;
            if (pType == PointType.Bigenning) SegmentEndPins[key].SecondItem = pin;
        }

        // set ==> segmentendpoint
        protected void SetSegmentEndPoints(EdgeInfo ei, IFigure segment, PointD pt, PointType pType)
        {
            var key = segment.UniqueName;
            if (!SegmentEndPoints.ContainsKey(key))
                SegmentEndPoints.Add(key, new Pair<EdgePoint, EdgePoint>(null, null));
            if (!HitSegments.ContainsKey(key))
            {
                HitSegments.Add(segment.UniqueName, segment);
                Success = true;
            }
            // The stored EdgePoint carries both the point and the EdgeInfo it lies on, which is
            // how callers find the touching edge for each end.
            if (pType == PointType.Ending) SegmentEndPoints[key].FirstItem = new EdgePoint(pt, ei, true);
            if (pType == PointType.Bigenning) SegmentEndPoints[key].SecondItem = new EdgePoint(pt, ei, true);
        }

        // set ==> pinOwnerendpoint
        protected void SetPinOwnerEndPoints(EdgeInfo ei, PointD pt)
        {
            var edgePoint = new EdgePoint(pt, ei, true);
            // An edge info without an owner id is ignored.
            if (string.IsNullOrEmpty(ei.OwnerFigureId)) return;
            // Success is raised only for a new owner; an existing owner's point is replaced
            // without changing Success.
            if (!PinOwnerEndPoints.ContainsKey(ei.OwnerFigureId))
            {
                PinOwnerEndPoints.Add(ei.OwnerFigureId, edgePoint);
                Success = true;
            }
            else
            {
                PinOwnerEndPoints[ei.OwnerFigureId] = edgePoint;
            }
        }

        // set ==> wire
        private void SetWireProperty(string wireId)
        {
            // Empty ids are ignored, and a wire already recorded is not added again.
            if (string.IsNullOrEmpty(wireId)) return;
            if (!CrossingWires.ContainsKey(wireId))
            {
                CrossingWires.Add(wireId, wireId);
                Success = true;
            }
        }

        // set ==> pinOwner
        private void SetPinOwnerProperty(IFigure pinOwner, int entType)
        {
            if (pinOwner == null) return;
            // Entity types other than Device and Plug are ignored.
            if (entType == (int)EntityType.Device)
            {
                if (!HitDevices.ContainsKey(pinOwner.UniqueName))
                {
                    HitDevices.Add(pinOwner.UniqueName, pinOwner);
                    Success = true;
                }
            }
            if (entType == (int)EntityType.Plug)
            {
                if (!HitPlugs.ContainsKey(pinOwner.UniqueName))
                {
                    HitPlugs.Add(pinOwner.UniqueName, pinOwner);
                    Success = true;
                }
            }
        }

        // 연결 상태일때
        protected bool IsAreadyConnectedDeviceAndPlug(SchmConn devSchm, string plugId)
        {
            if (devSchm == null || string.IsNullOrEmpty(plugId)) return false;
            if (!devSchm.ChildIds.ContainsKey(plugId)) return false;
            // disconnMode forces false, so devices are also tested against plugs they already own.
            if (_disconnMode) return false;
            return true;
        }

        // 플러그가 정상 상태일때 리턴
        protected List<IFigure> SortPlugByDevice(SchmConn devSchm, List<IFigure> plugFigs)
        {
            var cptPlugFigs = new List<IFigure>();
            foreach (var figure in plugFigs)
            {
                var plugSchm = FindQueries.Schm(_design, figure.UniqueName);
                if (plugSchm == null) continue;
                // Plugs that have any match or a parent are dropped; only unmatched plugs without
                // a parent are kept.
                if (plugSchm.ExistMatchs) continue;
                if (plugSchm.ExistParent) continue;
                cptPlugFigs.Add(figure);
            }
            return cptPlugFigs;
        }

        // device's plugs state
        protected List<IFigure> SortDeviceByPlug(SchmConn plugSchm, List<IFigure> devFigs)
        {
            // With no plug schm there is no restriction, and every device is returned.
            if (plugSchm == null) return devFigs;
            // A plug that already has matches allows no device.
            if (plugSchm.ExistMatchs) return (new List<IFigure>());
            // A plug with a parent allows no device unless disconnMode is on.
            if (!_disconnMode && !string.IsNullOrEmpty(plugSchm.ParentId)) return (new List<IFigure>());

            return devFigs;
        }

        #region sort common

        // find conductors
        // conductor map ==> key parent schm id
        protected Dictionary<string, List<IFigure>> SortConductorMap(List<IFigure> segments)
        {
            // Groups wire and bus segments under their schm's ParentId, keeping layer order within
            // each group; figures of other categories or without a schm are skipped.
            var list = new Dictionary<string, List<IFigure>>();
            foreach (var figure in segments)
            {
                // wire, bus inculde
                if (figure.Category == (int)EntityType.Wire || figure.Category == (int)EntityType.Bus) 
                {
                    var schm = FindQueries.Schm(_design, figure.UniqueName);
                    if (schm == null) continue;
                    // Segments that share a parent end up in one list, so all segments of one wire
                    // are tested together in Excute.
                    if (!list.ContainsKey(schm.ParentId))
                        list.Add(schm.ParentId, new List<IFigure>() { figure });
                    else
                        list[schm.ParentId].Add(figure);
                }
            }
            return list;
        }

        // find figure way segment from pin figures
        protected Pair<IFigure, IFigure> PointInPinArea(List<IFigure> pinFigs, PointD ptOne, PointD ptTwo)
        {
            var result = new Pair<IFigure, IFigure>(null, null);
            // Returns two nulls when both ends are taken or no pins are given.
            if (ptOne.IsEmpty && ptTwo.IsEmpty) return result;
            if (pinFigs == null) return result;
            foreach (var fig in pinFigs)
            {
                // When several pins contain the same end, the last one in pinFigs wins.
                if (ptOne.IsExist && CircuitCheckHelper.IsPointInPinFigure(_design, fig, ptOne))
                {
                    result.FirstItem = fig;
                }

                if (ptTwo.IsExist && CircuitCheckHelper.IsPointInPinFigure(_design, fig, ptTwo))
                {
                    result.SecondItem = fig;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the two opposite sides of one rectangle for a plug/jack pair: West and East for a
        /// horizontal plugDir, North and South for a vertical one. The plug owns the side named by
        /// plugDir and the jack owns the other; for example plugDir East gives the jack the West
        /// edge and the plug the East edge. Returns null for a missing plug or jack, and an empty
        /// list for any other direction.
        /// </summary>
        public List<EdgeInfo> InlineEdges(IFigure plug, IFigure jack, Direction plugDir, Rectangle2D rectArea = null)
        {
            Rectangle2D rect = rectArea;

            // invalid cond
            if (plug == null || jack == null) return null;

            // 1. find area
            var resultList = new List<EdgeInfo>();
            // When no area is given, the bound is derived from the plug and jack geometry.
            if (rect == null) rect = GeometryHelper.ExtractPinPlacementBoundFromInline(plug, jack);

            // 2. create link edge
            switch (plugDir)
            {
                case Direction.East:
                case Direction.West:
                    string edgFigId1 = plug.UniqueName;
                    string edgFigId2 = jack.UniqueName;
                    if (plugDir == Direction.East)
                    {
                        edgFigId1 = jack.UniqueName;
                        edgFigId2 = plug.UniqueName;
                    }
                    resultList.Add(Edge(edgFigId1, rect, Direction.West));
                    resultList.Add(Edge(edgFigId2, rect, Direction.East));
                    break;
                case Direction.North:
                case Direction.South:
                    string edgFigId3 = plug.UniqueName;
                    string edgFigId4 = jack.UniqueName;
                    if (plugDir == Direction.South)
                    {
                        edgFigId3 = jack.UniqueName;
                        edgFigId4 = plug.UniqueName;
                    }
                    resultList.Add(Edge(edgFigId3, rect, Direction.North));
                    resultList.Add(Edge(edgFigId4, rect, Direction.South));
                    break;
                default: break;
            }
            return resultList;
        }

        // get edge
        public List<EdgeInfo> Edges(IFigure fig, bool west, bool east, bool north, bool south)
        {
            // Returns null for a null figure; otherwise the sides come from its FitBox.
            if (fig == null) return null;
            var fb = fig.FitBox;
            var id = fig.UniqueName;
            return Edges(id, fb, west, east, north, south);
        }

        // overload get edge
        public List<EdgeInfo> Edges(string id, IRectangle2D fb, bool west, bool east, bool north, bool south)
        {
            // Sides are added in west, east, north, south order for each flag that is set; all
            // flags false gives an empty list.
            var list = new List<EdgeInfo>();
            // The segments wind around the box: West runs Bottom to Top on Left, East runs Top to
            // Bottom on Right, North runs Left to Right on Top, and South runs Right to Left on
            // Bottom, the same as in Edge.
            if (west) list.Add(new EdgeInfo(id, new LineSegment(fb.Left, fb.Bottom, fb.Left, fb.Top), Direction.West));
            if (east) list.Add(new EdgeInfo(id, new LineSegment(fb.Right, fb.Top, fb.Right, fb.Bottom), Direction.East));
            if (north) list.Add(new EdgeInfo(id, new LineSegment(fb.Left, fb.Top, fb.Right, fb.Top), Direction.North));
            if (south) list.Add(new EdgeInfo(id, new LineSegment(fb.Right, fb.Bottom, fb.Left, fb.Bottom), Direction.South));
            return list;
        }

        // get edge
        public EdgeInfo Edge(IFigure fig, Direction dir)
        {
            if (fig == null) return null;
            var fb = fig.FitBox;
            var id = fig.UniqueName;
            return Edge(id, fb, dir);
        }

        // overload get edge
        public EdgeInfo Edge(string id, IRectangle2D fb, Direction dir)
        {
            // Any direction other than the four sides, such as None, returns null.
            if (dir == Direction.West) return new EdgeInfo(id, new LineSegment(fb.Left, fb.Bottom, fb.Left, fb.Top), dir);
            if (dir == Direction.East) return new EdgeInfo(id, new LineSegment(fb.Right, fb.Top, fb.Right, fb.Bottom), dir);
            if (dir == Direction.North) return new EdgeInfo(id, new LineSegment(fb.Left, fb.Top, fb.Right, fb.Top), dir);
            if (dir == Direction.South) return new EdgeInfo(id, new LineSegment(fb.Right, fb.Bottom, fb.Left, fb.Bottom), dir);
            return null;
        }

        // judge point
        public EdgeInfo IsPointInEdges(List<EdgeInfo> edges, PointD pt, bool exceptEndPoint = false)
        {
            // Null edges, an empty point or no edge containing the point give null; otherwise the
            // first edge in list order that contains it is returned.
            if (edges == null) return null;
            if (pt.IsEmpty) return null;

            foreach (var edge in edges)
            {
                if (edge == null) continue;
                if (CircuitCheckHelper.IsPointOnSegmentRange(pt, edge.Edge, exceptEndPoint))
                    return edge;
            }

            return null;
        }

        // edge side edges
        public List<EdgeInfo> EdgeSideEdges(EdgeInfo edge, List<IFigure> plugs)
        {
            // There is no contact test here: every plug that faces edge.Dir contributes its side
            // on the reversed direction.
            var edges = new List<EdgeInfo>();
            foreach (var plug in plugs)
            {
                var dir = DirectionUtil.GetPlugDirection(plug);
                if (edge.Dir != dir) continue;

                var revDir = DirectionUtil.ReverseDirection(dir);
                var edg = Edge(plug, revDir);

                edges.Add(edg);
            }
            return edges;
        }

        // edge side pins
        public List<IFigure> EdgeSidePins(EdgeInfo edge, List<IFigure> pins)
        {
            var list = new List<IFigure>();
            var ei = edge.Edge;
            foreach (var fig in pins)
            {
                var ctr = fig as ICenter;
                var ctrx = ctr.CenterX;
                var ctry = ctr.CenterY;
                // A pin is kept when a circle of radius _minTor around its centre meets the edge
                // segment; each pin must implement ICenter.
                var crossPtList = IntersectionAlgorithm.CircleSegmentIntersection(ctrx, ctry, _minTor, ei.X1, ei.Y1, ei.X2, ei.Y2);
                if (crossPtList.Count > 0) list.Add(fig);
            }
            return list;
        }

        // child plug edges
        public List<EdgeInfo> ChildPlugEdges(SchmConn schm, bool plugDir = true)
        {
            var list = new List<EdgeInfo>();
            if (schm == null) return list;
            // Children are looked up on the Component layer and swapped for ghost figures; plugDir
            // false turns each edge to the side opposite the plug direction.
            var plugLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Component);
            foreach (var id in schm.ChildIds.Keys)
            {
                var fig = CircuitFindHelper.FindFigure(_design, id, plugLyr);
                if (fig == null) continue;
                var realFig = RealFigure(fig);
                var dir = DirectionUtil.GetPlugDirection(realFig);
                if (!plugDir) dir = DirectionUtil.ReverseDirection(dir);
                list.Add(Edge(realFig, dir));
            }
            return list;
        }

        // child plugs
        public List<IFigure> ChildPlugs(SchmConn schm, SchmConn plugSchm = null)
        {
            var list = new List<IFigure>();
            if (schm == null) return list;
            var plyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Component);
            foreach (var id in schm.ChildIds.Keys)
            {
                // In disconnMode the plug named by plugSchm is left out of the children.
                if (_disconnMode)
                {
                    if (plugSchm != null)
                    {
                        if (id.Equals(plugSchm.Id)) continue;
                    }
                }
                var fig = CircuitFindHelper.FindFigure(_design, id, plyr);
                if (fig == null) continue;
                list.Add(RealFigure(fig));
            }
            return list;
        }

        // child pins
        public List<IFigure> ChildPins(SchmConn schm)
        {
            var list = new List<IFigure>();
            if (schm == null) return list;
            // Same child walk as ChildPlugs, but on the Pin layer and without the disconnMode
            // exclusion.
            var plyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin);
            foreach (var id in schm.ChildIds.Keys)
            {
                var fig = CircuitFindHelper.FindFigure(_design, id, plyr);
                if (fig == null) continue;
                list.Add(RealFigure(fig));
            }
            return list;
        }

        // exist child pin
        public bool ExistChildPin(SchmConn schm)
        {
            // Checks child schm types rather than layers; children without a schm are skipped.
            foreach (var id in schm.ChildIds.Keys)
            {
                var childSchm = FindQueries.Schm(_design, id);
                if (childSchm == null) continue;
                if (childSchm.Type == (int)EntityType.Pin) return true;
            }
            return false;
        }

        // layer find figures
        public List<IFigure> FindFigures(CircuitLayerCategory lyrCtg, int entType = -1)
        {
            var layer = AppHelper.GetLayer(_design, lyrCtg);
            // Plug and Conductor layers are filtered to figures that have a schm, optionally of
            // one schm type, and are swapped to ghost figures; entType -1 turns off the type
            // filter.
            if (lyrCtg == CircuitLayerCategory.Plug || lyrCtg == CircuitLayerCategory.Conductor)
            {
                var list = new List<IFigure>();
                foreach (var fig in layer.Figures)
                {
                    var schm = FindQueries.Schm(_design, fig.UniqueName);
                    if (schm == null) continue;
                    if (entType.Equals(-1))
                    {
                        // conductor
                        list.Add(RealFigure(fig));
                    }
                    else
                    {
                        // specific target find
                        if (schm.Type.Equals(entType)) list.Add(RealFigure(fig));
                    }
                }
                return list;
            }
            else
            {
                // Other layers return all of their figures as stored, without ghost swapping.
                return layer.Figures.ToList();
            }
        }

        // origin figure ==> real figure
        public IFigure RealFigure(IFigure fig)
        {
            // When the selection service holds a controller for this name, its GhostFigure is
            // returned so that collision tests follow the ghost geometry; otherwise the figure
            // itself is returned.
            var rfig = _selSvc.FigureControllers.ContainsKey(fig.UniqueName) ? _selSvc.FigureControllers[fig.UniqueName].GhostFigure : fig;
            return rfig;
        }

        // sort segment
        public List<IFigure> Extract(EntityType subType)
        {
            var list = new List<IFigure>();
            // Returns hit segments whose schm type equals subType, for example EntityType.Wire to
            // separate wires from buses; segments without a schm are dropped.
            foreach (var pair in HitSegments)
            {
                var schm = FindQueries.Schm(_design, pair.Key);
                if (schm == null) continue;
                if (schm.Type == (int)subType)
                    list.Add(pair.Value);
            }
            return list;
        }
        #endregion
    }
}
