/*
 * Decides which neighbouring owners stay in the inherited HitDevices and HitPlugs maps while a
 * device, plug or jack figure is placed. It builds edges for the figure and its neighbours, marks
 * an EdgeInfo as Overlap when parallel edges share range, when an edge end lies in a pin, or when
 * a wire end lies on an edge, and then drops every overlapping owner from both maps. Execute
 * resets the inherited state through Initialize and dispatches by EntityType. ExcutePinContactor
 * and ExcutePointContactor find the edge under a point and match wire ends to it.
 * ContactConnectorEdge creates wires between the pins of SelectFigure and AcrossFigure, and only
 * while Shift is held.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Geometry; (no file declares this namespace)
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CreationTool;
// using CircuitDesignPresentor.Diagram; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Collision
{
    /// <summary>
    /// Shares inherited state that is not declared in this class: _design, _minTor, _grid, _selSvc,
    /// SegmentEndPoints, PinOwnerEndPoints, HitDevices, HitPlugs, SelectFigure and AcrossFigure.
    /// Every public entry point reaches Initialize before it reads that state.
    /// </summary>
    public class PinOwnerCollisionChecker : EdgeCollisionChecker
    {
        /// <summary>
        /// Holds a growing list of edges. Each edge added is tested against all edges held so far,
        /// and both edges of a matching pair get the Overlap flag. The flag is only ever set to
        /// true here and is never cleared.
        /// </summary>
        internal class EdgeRangeComparer
        {
            private double _grid;
            /// <summary>
            /// tor is the tolerance IsParallel uses to decide whether two coordinates are equal.
            /// </summary>
            public EdgeRangeComparer(double tor, double grid)
            {
                this.CompareEdges = new List<EdgeInfo>();
                this._tor = tor;
                this._grid = grid;
            }
            /// <summary>
            /// Empties the held list, so that later Compare calls test only against edges added
            /// after this point. ExcutePlugContactor relies on this to keep each plug side edge
            /// separate.
            /// </summary>
            public void Initialize()
            {
                this.CompareEdges = new List<EdgeInfo>();
            }
            public void Compare(List<EdgeInfo> edges)
            {
                foreach (var edge in edges)
                {
                    this.Compare(edge);
                }
            }
            /// <summary>
            /// An edge is tested against the earlier edges and then added, so each pair is tested
            /// once. Edges passed in the same list are also tested against each other. Calling
            /// Compare(plugs) and then Compare(devices) therefore tests each device edge against
            /// every plug edge and every earlier device edge.
            /// </summary>
            public void Compare(EdgeInfo edge)
            {
                PointD edgeP1 = new PointD(edge.Edge.X1, edge.Edge.Y1);
                PointD edgeP2 = new PointD(edge.Edge.X2, edge.Edge.Y2);

                foreach (var compare in this.CompareEdges)
                {
                    // Only axis-aligned pairs count, so two slanted edges are never compared here
                    // even if they lie along the same line.
                    if (this.IsParallel(edge.Edge, compare.Edge) == false) continue;
                    PointD compP1 = new PointD(compare.Edge.X1, compare.Edge.Y1);
                    PointD compP2 = new PointD(compare.Edge.X2, compare.Edge.Y2);
                    // Testing all four end points catches partial overlap and containment in
                    // either direction, whichever edge is the longer one.
                    if (CircuitCheckHelper.IsPointOnSegmentRange(edgeP1, compare.Edge, true)
                     || CircuitCheckHelper.IsPointOnSegmentRange(edgeP2, compare.Edge, true)
                     || CircuitCheckHelper.IsPointOnSegmentRange(compP1, edge.Edge, true)
                     || CircuitCheckHelper.IsPointOnSegmentRange(compP2, edge.Edge, true)) 
                    { 
                        edge.Overlap = true; 
                        compare.Overlap = true; 
                    }
                }
                this.CompareEdges.Add(edge);
            }
            /// <summary>
            /// Returns true when both segments are vertical within _tor, or both are horizontal
            /// within _tor. A zero-length segment meets both tests and counts as parallel to any
            /// axis-aligned segment.
            /// </summary>
            private bool IsParallel(ILineSegment ls1, ILineSegment ls2)
            {
                if (ZenbeNex.Util.GeometryUtil.AreEqual(ls1.X1, ls1.X2, this._tor) &&
                    ZenbeNex.Util.GeometryUtil.AreEqual(ls2.X1, ls2.X2, this._tor))
                    return true;
                else if (ZenbeNex.Util.GeometryUtil.AreEqual(ls1.Y1, ls1.Y2, this._tor) &&
                         ZenbeNex.Util.GeometryUtil.AreEqual(ls2.Y1, ls2.Y2, this._tor))
                    return true;
                else
                    return false;
            }
            private List<EdgeInfo> CompareEdges { get; set; }
            private double _tor { get; set; }
        }
        /// <summary>
        /// Passes disconnMode through to the base class unchanged; nothing in this class reads it.
        /// </summary>
        public PinOwnerCollisionChecker(ICircuitDesign design, bool disconnMode = false)
            : base(design, disconnMode)
        {
        }
        /// <summary>
        /// Initialize runs before the null check, so the state is reset even when the method
        /// returns early. EntityType.Etc does nothing. For device and jack types the method also
        /// stops when any other selected figure of the same type crosses an edge of the owner.
        /// Types with no case fall through without action.
        /// </summary>
        public void Execute(IFigure ownerFig, EntityType type)
        {
            this.Initialize();
            if (ownerFig == null || type == EntityType.Etc) return;
            var realOwner = this.RealFigure(ownerFig);
            // Plugs skip the same-type area test, so a plug that touches another selected plug
            // still goes on to ExcutePlugContactor.
            if (type != EntityType.Plug)
                if (this.AreaIntersectExceptionOfSameType(realOwner, (int)type)) return;
            switch (type)
            {
                case EntityType.Devc:
                    this.ExcuteDeviceContactor(realOwner);
                    break;
                case EntityType.Plug:
                    this.ExcutePlugContactor(realOwner);
                    break;
                case EntityType.Jack:
                    this.ExcuteJackContactor(realOwner);
                    break;
                default:
                    break;
            }
        }
        // - DeviceContact - //
        private void ExcuteDeviceContactor(IFigure deviceFig)
        {
            // The four true flags request every edge of the device. Plug figures, wires, the
            // device's child plugs and its child pins are gathered once and reused for each edge.
            var edges = this.Edges(deviceFig, true, true, true, true);
            var schm = FindQueries.Schm(this._design, deviceFig.UniqueName);

            var plugs = this.FindFigures(CircuitLayerCategory.Component, (int)EntityType.Plug);
            var conds = this.FindFigures(CircuitLayerCategory.Wire);

            var childPlugs = this.SortPlugByDevice(schm, plugs);
            var condsMap = this.SortConductorMap(conds);
            var childs = this.ChildPlugs(schm);
            var childPins = this.ChildPins(schm);
            // A new comparer is made for each device edge, so overlap marks never cross from one
            // device edge to another. Inside the loop the order is fixed: range overlap first,
            // then the pin test (which skips edges already overlapped), then the wire end test,
            // and last the removal of hit owners.
            foreach (var edge in edges)
            {
                // Device Side Edges
                var deviceSideEdges = this.EdgeSideEdges(edge, childs);
                var deviceSidePins = this.EdgeSidePins(edge, childPins);

                // Plug Side Edges
                var plugSideEdges = this.ContactPlugEdges(edge, childPlugs);
                // check overlap & remove
                var comparer = new EdgeRangeComparer(this._minTor, this._grid);
                comparer.Compare(plugSideEdges);
                comparer.Compare(deviceSideEdges);
                // Only plug side edges are tested against the device's pins. Device side edges can
                // still become Overlap through the comparer.
                this.EdgeVertexPointInPins(plugSideEdges, deviceSidePins);

                foreach (var cond in condsMap)
                {
                    // The values returned by EndPoints are used as segment ids in the
                    // SegmentEndPoints map.
                    var endsPoint = this.EndPoints(edge, deviceSidePins, cond.Value, cond.Key);
                    // Device side edges are tested first. EdgeIntersectToSegment removes a segment
                    // once it hits, so a wire end on a device edge is no longer available to the
                    // plug side edges or to later device edges.
                    this.EdgeIntersectToSegment(deviceSideEdges, endsPoint.Values.ToList());
                    this.EdgeIntersectToSegment(plugSideEdges, endsPoint.Values.ToList());
                }
                // Only plug side edges decide removal. An overlap found on a device side edge
                // affects the hit maps only when the comparer has passed it on to a plug side
                // edge.
                this.RemoveHitedOwners(plugSideEdges);
            }
        }

        // - PlugContact 연결선- //
        public int CheckContactConnectorEdge(IFigure plugFig)
        {
            // Resets the state and then counts the plug edges that touch the side of plugFig
            // opposite its direction. The plugs considered are those sorted against plugFig's
            // schm. ContactConnectorEdge reads SelectFigure and AcrossFigure right after this
            // call.
            Initialize();
            var direction = DirectionUtil.GetPlugDirection(plugFig);
            var reverse = DirectionUtil.ReverseDirection(direction);

            var edge = this.Edge(plugFig, direction);
            var edgeReverse = this.Edge(plugFig, reverse);

            var schm = FindQueries.Schm(this._design, plugFig.UniqueName);

            var plugs = this.FindFigures(CircuitLayerCategory.Component, (int)EntityType.Plug);
            var sortedPlugs = this.SortDeviceByPlug(schm, plugs);

            var plugSideEdges = this.ContactPlugEdges(edgeReverse, sortedPlugs, plugFig);

            if (plugSideEdges.Count == 0)
                return 0;
            else
                return plugSideEdges.Count;

        }


        /// <summary>
        /// Pins of the two figures are paired by vertical order, and a wire is drawn for each pair
        /// that needs one. When the pin counts differ the method returns before any wire is made.
        /// </summary>
        public void ContactConnectorEdge(IFigure plugFig)
        {
            // The test is exact equality, so Shift held together with Ctrl or Alt does not pass.
            if (Control.ModifierKeys != Keys.Shift)
            {
                return;
            }
            var count = CheckContactConnectorEdge(plugFig);

            if (count == 0)
                return;

            var matchPins = this.ChildPins(FindQueries.Schm(_design, SelectFigure)).ToList();
            var coreaxisPins = this.ChildPins(FindQueries.Schm(_design, AcrossFigure)).ToList();

            //연결선이 짧은 경우로 인해 count 가 다를 수도 있음, 그런 경우는 선을 생성하지 않고 
            if (matchPins.Count != coreaxisPins.Count)
                return;

            // Both lists are sorted by CenterY, so the i-th match pin pairs with the i-th coreaxis
            // pin. LINQ OrderBy is stable, so pins with equal CenterY keep their original order.
            coreaxisPins = coreaxisPins.OrderBy(x => x.FitBox.CenterY).ToList();
            matchPins = matchPins.OrderBy(x => x.FitBox.CenterY).ToList();

            for (int i = 0; i < matchPins.Count; i++)
            {
                double x;
                double y;

                x = coreaxisPins[i].FitBox.CenterX;
                y = coreaxisPins[i].FitBox.CenterY;

                var temp = FindQueries.Schm(_design, matchPins[i]);
                // A match pin that already has a segment connection is left as it is.
                if (temp.SegmentConnectionCount != 0)
                    continue;

                var delta = Math.Abs( matchPins[i].FitBox.CenterX - x);

                // Pins that are almost aligned horizontally get no wire. For example, CenterX
                // values of 100 and 103 give a delta of 3, and the pair is skipped.
                if (delta  < 5)
                    continue;

                WireDrawTool createTool;
                PointD startP;
                PointD endP;
                Pair<IFigure, PointD> spin;
                Pair<IFigure, PointD> epin;

                // Each pair gets its own tool. The start and end positions are set in that order
                // before ENDPOINT. The match pin is then linked as a TerminalPoint and the
                // coreaxis pin as a VertexPoint, and the loop index is passed to CreateMultiWire.
                createTool = new WireDrawTool(_design);
                startP = new PointD(matchPins[i].FitBox.CenterX, matchPins[i].FitBox.CenterY);
                endP = new PointD(x, y);

                createTool.SetPositions(startP);
                createTool.SetPositions(endP);
                createTool.ENDPOINT();

                spin = new Pair<IFigure, PointD>(matchPins[i], startP);
                epin = new Pair<IFigure, PointD>(coreaxisPins[i], endP);
                createTool.SETPINLINK(spin, PointType.TerminalPoint);
                createTool.SETPINLINK(epin, PointType.VertexPoint);
                createTool.CreateMultiWire(i);
            }
            // Runs once after the loop, even when every pair was skipped.
            var result = _design.Project.UpdateCreationManager(_design.Project.ObjectCreationMgrFromDB);
            // The static WireCreator.PinCounter goes back to 0 after each batch of wires.
            WireCreator.PinCounter = 0;
        }

        private void ExcutePlugContactor(IFigure plugFig)
        {
            // The edge on the side opposite the plug's direction is the one tested for contact.
            // The edge in the plug's own direction is used only for matching wire ends near the
            // end of the method.
            var direction = DirectionUtil.GetPlugDirection(plugFig);
            var reverse = DirectionUtil.ReverseDirection(direction);

            var edge = this.Edge(plugFig, direction);
            var edgeReverse = this.Edge(plugFig, reverse);

            var schm = FindQueries.Schm(this._design, plugFig.UniqueName);

            var devices = this.FindFigures(CircuitLayerCategory.Device, (int)EntityType.Devc);
            var conds = this.FindFigures(CircuitLayerCategory.Wire);
            var plugsFigs = this.FindFigures(CircuitLayerCategory.Component, (int)EntityType.Plug);
            var sortedDevices = this.SortDeviceByPlug(schm, devices);
            var condsMap = this.SortConductorMap(conds);
            var childPin = this.ChildPins(schm);
            
            var sortedPlugs = this.SortDeviceByPlug(schm, plugsFigs);

            ///Plug Connecting with Device///////////////////////////////////////////////////
            var plugSideEdges = this.ContactDeviceEdges(edgeReverse, sortedDevices);

            // When no device touches the plug and Shift is held, the method falls back to contact
            // with other plugs. When a plug is found there, it may queue a plug-to-plug link
            // instead.
            if (plugSideEdges.Count == 0)
            {
                if (Control.ModifierKeys == Keys.Shift)
                {
                    // Plug Side Edges
                    plugSideEdges = this.ContactPlugEdges(edgeReverse, sortedPlugs, plugFig);
                    if (plugSideEdges.Count != 0)
                    {
                        var conn = LibraryCheckHelper.IsConnectedLibrary(_design, schm);
                        // This return, and the one after CheckSharedConnector, leave the whole
                        // method, so neither the overlap checks nor RemoveHitedOwners run.
                        if (conn) return;
                        var pinid = new List<String>();

                        var createtool = new PinDrawTool(this._design, this.SelectFigure, pinid);

                        var spin = FindQueries.Schm(_design, this.AcrossFigure.UniqueName);
                        var epin = FindQueries.Schm(this._design, this.SelectFigure.UniqueName);

                        var acrosspins = this.ChildPins(epin);
                        var matchpins = this.ChildPins(spin);

                        // The link is queued only when neither connector already has a ShareConn.
                        if (!CheckSharedConnector(epin, spin))
                            return;

                        //match, mated 연결
                        var plugLinker = this._design.BatchActionPool.PinOwnerLinkerInfoMap;
                        // Adds plug-and-plug linker actions to the design's BatchActionPool map,
                        // with AcrossFigure as the owner and SelectFigure in the list.
                        CircuitLinkHelper.AddPlugAndPlugLinkerActions(_design, plugLinker, AcrossFigure, new List<IFigure>() { SelectFigure }, true);
                    }
                }
            }

            // ---------------------------------------------------------------------------------           
            var comparer = new EdgeRangeComparer(this._minTor, this._grid);
            // The plug side edges are first compared with each other, so two of them sharing range
            // mark each other as Overlap.
            comparer.Compare(plugSideEdges);

            foreach (var plugSideEdge in plugSideEdges)
            {
                var deviceSchm = FindQueries.Schm(this._design, plugSideEdge.OwnerFigureId);
                if (deviceSchm == null) continue;
                // Device Side Edges 
                var childPlugs = this.ChildPlugs(deviceSchm, schm);
                var childPins = this.ChildPins(deviceSchm);
                var deviceSideEdges = this.EdgeSideEdges(plugSideEdge, childPlugs);
                var deviceSidePins = this.EdgeSidePins(plugSideEdge, childPins);

                // check overlap & remove
                comparer.Initialize();
                // edgeReverse is reused for every plug side edge and its Overlap flag is never
                // cleared anywhere else. Without this reset, one hit would mark every later plug
                // side edge.
                edgeReverse.Overlap = false;
                comparer.Compare(deviceSideEdges);
                // The device side edges are loaded first, and then edgeReverse is tested against
                // them.
                comparer.Compare(edgeReverse);
                // The single-edge overload tests edgeReverse's ends against the device's pins even
                // if it is already Overlap. A hit is then copied to the current plugSideEdge.
                this.EdgeVertexPointInPins(edgeReverse, deviceSidePins);
                if (edgeReverse.Overlap)
                    plugSideEdge.Overlap = true;                
            }
            foreach (var cond in condsMap)
            {
                // EndPoints is called for each conductor group against the forward edge and the
                // plug's own pins.
                var endsPoint = this.EndPoints(edge, childPin, cond.Value, cond.Key);
            }
            
            // Overlapping plug side edges remove their owners from both hit maps.
            this.RemoveHitedOwners(plugSideEdges);
        }

        /// <summary>
        /// Returns true only when neither schm's EntityConnId leads to a ShareConn in the project's
        /// in-memory manager. EntityConnId is read through dynamic, so an object without that
        /// member throws at run time.
        /// </summary>
        private bool CheckSharedConnector(Object _compareSchm, Object _newPlugSchm)
        {
            bool retValue = true;
            CacheProjectManager cacheProject = CacheProjectManager.FromMemory(_design.Project);
            
            var compareConnPinId = FindQueries.Cvty(_design, ((dynamic)_compareSchm).EntityConnId);           
            var newplugConnPinId = FindQueries.Cvty(_design, ((dynamic)_newPlugSchm).EntityConnId);

            var compareShareConn = _design.Project.ShareConnMgrFromMemory.Find<ShareConn>(compareConnPinId.EntityId);            
            var newplugShareConn = _design.Project.ShareConnMgrFromMemory.Find<ShareConn>(newplugConnPinId.EntityId);

            if(compareShareConn != null || newplugShareConn != null)
            {
                retValue = false;
            }
            return retValue;
        }

        // - JackContact - //
        private void ExcuteJackContactor(IFigure jackFig)
        {
            // A jack with no schm, or with no matches, is ignored. Otherwise the plug in the first
            // match entry supplies the direction. The jack's pin placement segment on the reverse
            // side becomes the edge that wire ends are collected against. No hit map is changed
            // here.
            var schm = FindQueries.Schm(this._design, jackFig.UniqueName);
            if (schm == null) return;
            if (!schm.ExistMatchs) return;
            // 피매칭 기준 연결기 정보 취득
            var _plugSchm = FindQueries.Schm(this._design, schm.MatchIds.Keys.First());
            if (_plugSchm == null) return;
            // 기준기 FigureID
            var condFig = CircuitFindHelper.FindFigure(this._design, _plugSchm.Id, CircuitLayerCategory.Component);
            // 피매칭 기준 연결기 진행방향
            var _direction = DirectionUtil.GetPlugDirection(condFig);
            // 피매칭 기준 연결기 반대방향
            var _reverse = DirectionUtil.ReverseDirection(_direction);
            // 피기준기 선로 세그먼트 취득
            var _segment = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(jackFig, _reverse);
            if (_segment.Count == 0) return;
            // The as cast gives null when the first segment is not an ILineSegment.
            var _lineSeg = _segment.First() as ILineSegment;
            // 기준기 선로 정보
            EdgeInfo bridgeEdge = new EdgeInfo(jackFig.UniqueName, _lineSeg, _reverse);
            var conds = this.FindFigures(CircuitLayerCategory.Wire);
            var condsMap = this.SortConductorMap(conds);
            var childPin = this.ChildPins(schm);
            foreach (var cond in condsMap)
            {   // 선로 끝점 취득
                EndPoints(bridgeEdge, childPin, cond.Value, cond.Key);
            }
        }

        /// <summary>
        /// Records the edge and point under pt as a pin owner end point. For an inline owner it
        /// also records a second point on the first matched figure. Each recorded point is then
        /// matched to wire start or end points within _minTor.
        /// </summary>
        public void ExcutePinContactor(ZenbeNex.IFigure pinOwnerFig, PointD pt)
        {
            this.Initialize();

            var edgeInfo = this.ExcutePointContactor(pinOwnerFig, pt);
            if (edgeInfo == null) return;
            this.SetPinOwnerEndPoints(edgeInfo.FirstItem, edgeInfo.SecondItem);
            // Extracting Jack Pin Segments(2021/01/06)
            var schm = FindQueries.Schm(this._design, pinOwnerFig.UniqueName);
            // From Jack
            if (schm.Inline)
            {
                // Direction.Last is only a placeholder; both branches below overwrite it.
                Direction direction = Direction.Last;// 연결핀 진행방향             
                // 소속의 진행방향
                if (schm.Type == (int)EntityType.Plug)
                    direction = DirectionUtil.GetPlugDirection(pinOwnerFig);
                else
                    direction = DirectionUtil.GetJackDirection(this._design, pinOwnerFig, true);

                Direction reverse = DirectionUtil.ReverseDirection(direction);// 연결핀 반대방향
                var matchFig = CircuitFindHelper.FindFigure(this._design, schm.MatchIds.Keys.First());
                var segments = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(matchFig, reverse);
                if (segments.Count != 0)
                {
                    // The second point is where a ray from pt, sent in the reverse direction,
                    // meets the matched figure's first segment.
                    var pt2 = GeometryHelper.ShootingRayToSegment(pt, segments.First(), reverse);
                    // 연결된 기기단자(잭,플러그) 첫번째 기준 직교방향의 [Pin 위치 EDGE] 구하기
                    EdgeInfo _matchedEdge = new EdgeInfo(matchFig.UniqueName, segments.First() as ILineSegment, reverse);
                    this.SetPinOwnerEndPoints(_matchedEdge, pt2);
                }
            }

            var conds = this.FindFigures(CircuitLayerCategory.Wire);            
            // A wire whose start is equal to a recorded point within _minTor is registered as a
            // TerminalPoint, and one whose end is equal is registered as a VertexPoint. If both
            // ends are equal, both calls run.
            foreach (var pair in PinOwnerEndPoints)
            {
                var edgepoint = pair.Value;
                foreach (var cond in conds)
                {
                    var ends = UsableSegmentEndPoints(cond);
                    var start = ends.FirstItem;
                    var end = ends.SecondItem;

                    // IsExist guards against segments that have no usable start or end.
                    if(start.IsExist)
                    {
                        if (GeometryUtil.AreEqual(edgepoint.Point, start, _minTor))
                            SetSegmentEndPoints(edgepoint.EdgeInfo, cond, edgepoint.Point, PointType.TerminalPoint);
                    }
                    if (end.IsExist)
                    {
                        if (GeometryUtil.AreEqual(edgepoint.Point, end, _minTor))
                            SetSegmentEndPoints(edgepoint.EdgeInfo, cond, edgepoint.Point, PointType.VertexPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the owner edge that contains pt, paired with pt, or null. A device uses all four
        /// edges, but a point that also falls on one of its child plug edges is rejected, so such a
        /// pin belongs to the plug. A plug uses only the edge in its own direction. A jack counts
        /// only when Inline and uses the edges built with its first matched plug.
        /// </summary>
        public Pair<EdgeInfo, PointD> ExcutePointContactor(ZenbeNex.IFigure pinOwnerFig, PointD pt)
        {
            this.Initialize();

            var schm = FindQueries.Schm(this._design, pinOwnerFig.UniqueName);
            List<EdgeInfo> edges = new List<EdgeInfo>();
            EdgeInfo edgeInfo = null;
            switch (schm.Type)
            {
                case (int)EntityType.Devc: // Pin Owner == Devc
                    edges = this.Edges(pinOwnerFig, true, true, true, true);
                    edgeInfo = this.IsPointInEdges(edges, pt, true);                    
                    if(edgeInfo != null)
                    {
                        var childPlugs = this.ChildPlugEdges(schm, false);
                        if (this.IsPointInEdges(childPlugs, pt, false) != null)
                            edgeInfo = null;
                    }

                    break;
                case (int)EntityType.Plug: // Pin Owner == Plug
                    // Edgre Extraction    
                    var direction = DirectionUtil.GetPlugDirection(pinOwnerFig);
                    edges = new List<EdgeInfo>() { this.Edge(pinOwnerFig, direction) };
                    edgeInfo = this.IsPointInEdges(edges, pt, true);
                    break;

                case (int)EntityType.Jack: // Pin Owner == Jack
                    // Pin Join                    
                    if (!schm.Inline) return null;
                    // Jack -> Plugs
                    var pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Component.ToString());
                    var plugFig = CircuitFindHelper.FindFigure(_design, schm.MatchIds.First().Key, pinLayer);
                    var jackFig = pinOwnerFig;
                    if (plugFig == null || jackFig == null) return null;
                    // Plug To Direction
                    var degree = DirectionUtil.GetPlugDirection(plugFig);
                    // Jack Edges
                    edges = this.InlineEdges(plugFig, jackFig, degree);
                    edgeInfo = this.IsPointInEdges(edges, pt, true);
                    break;
                case (int)EntityType.Etc:
                default:
                    break;
            }
            if (edgeInfo == null) return null;
            return new Pair<EdgeInfo, PointD>(edgeInfo, pt);
        }

        // - Private - //
        private bool AreaIntersectExceptionOfSameType(IFigure objFig, int entType)
        {
            // Returns true at the first edge of objFig that crosses the ghost FitBox of another
            // selected figure whose schm Type equals entType. The figure itself and controllers
            // without a schm are skipped. A null figure gives false.
            if (objFig == null) return false;
            List<EdgeInfo> edges = this.Edges(objFig, true, true, true, true);          

            foreach (var fig in this._selSvc.FigureControllers)
            {
                if (fig.Key == objFig.UniqueName) continue;
                var schm = FindQueries.Schm(this._design, fig.Key);
                if (schm == null) { continue; }
                if (schm.Type != entType) { continue; }
                IRectangle2D rect = fig.Value.GhostFigure.FitBox;
                ZenbeNex.Kernel.IRect ret = new RectangleFigure(rect);
                foreach (EdgeInfo edge in edges)
                {
                    PointD p1 = new PointD(edge.Edge.X1, edge.Edge.Y1);
                    PointD p2 = new PointD(edge.Edge.X2, edge.Edge.Y2);
                    if (GeometryUtil.IsRectIntersectWithSegment(ret, p1, p2))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// For each edge and each segment id still in SegmentEndPoints, the edge becomes Overlap
        /// when either stored end of that segment lies on it. The id is then removed, so the first
        /// edge to hit a segment claims it and later edges and later calls no longer see it.
        /// </summary>
        private void EdgeIntersectToSegment(List<EdgeInfo> edges, List<string> segmentId)
        {
            foreach (EdgeInfo edge in edges)
            {
                foreach (var _segmentId in segmentId)
                {
                    EdgeInfo info = edge;
                    // ID를 기준으로 SegmentEndPoints ID를 수집
                    if (!this.SegmentEndPoints.ContainsKey(_segmentId)) continue;
                    // SegmentEndPoints의 Start/End Point를 취득
                    EdgePoint firstPoint = this.SegmentEndPoints[_segmentId].FirstItem;
                    EdgePoint secondPoint = this.SegmentEndPoints[_segmentId].SecondItem;
                    // hitId only records whether either end hit, so that the removal happens after
                    // both ends have been tested.
                    string hitId = "";
                    // Segment의 끝점이 Device의 선로를 침범한 경우 Overlap Check
                    if (firstPoint != null && CircuitCheckHelper.IsPointOnSegmentRange(firstPoint.Point, info.Edge, false))
                    {
                        info.Overlap = true;
                        hitId = _segmentId;
                    }
                    if (secondPoint != null && CircuitCheckHelper.IsPointOnSegmentRange(secondPoint.Point, info.Edge, false))
                    {
                        info.Overlap = true;
                        hitId = _segmentId;
                    }
                    if (!string.IsNullOrEmpty(hitId))
                        this.SegmentEndPoints.Remove(_segmentId);
                }
            }
        }

        /// <summary>
        /// Edges already marked Overlap are skipped, since a pin hit could not change them.
        /// </summary>
        private void EdgeVertexPointInPins(List<EdgeInfo> edges, List<IFigure> pinfigs)
        {
            foreach (EdgeInfo edge in edges)
            {
                if (edge.Overlap) continue;
                this.EdgeVertexPointInPins(edge, pinfigs);

            }
        }

        /// <summary>
        /// Either end of the edge inside any pin figure sets Overlap. The flag is never cleared
        /// here.
        /// </summary>
        private void EdgeVertexPointInPins(EdgeInfo edge, List<IFigure> pinfigs)
        {
            var pt1 = new PointD(edge.Edge.X1, edge.Edge.Y1);
            var pt2 = new PointD(edge.Edge.X2, edge.Edge.Y2);
            foreach (var pin in pinfigs)
            {
                if (CircuitCheckHelper.IsPointInPinFigure(this._design, pin, pt1))
                    edge.Overlap = true;
                if (CircuitCheckHelper.IsPointInPinFigure(this._design, pin, pt2))
                    edge.Overlap = true;
            }
        }

        /// <summary>
        /// Only Overlap edges remove anything. The owner id is taken out of both HitDevices and
        /// HitPlugs, so a hit owner is dropped whichever map held it.
        /// </summary>
        private void RemoveHitedOwners(List<EdgeInfo> edges)
        {
            foreach (EdgeInfo edge in edges)
            {
                if (edge.Overlap == false) continue;
                if (this.HitDevices.ContainsKey(edge.OwnerFigureId))
                    this.HitDevices.Remove(edge.OwnerFigureId);
                if (this.HitPlugs.ContainsKey(edge.OwnerFigureId))
                    this.HitPlugs.Remove(edge.OwnerFigureId);
            }
        }
    }
}
