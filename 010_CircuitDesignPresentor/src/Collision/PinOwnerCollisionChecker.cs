/*
 * Checks whether a device, plug or jack figure touches other pin owners or wire end points, and
 * records pin-owner end points for a picked point. Execute resets state, stops early when the
 * figure's edges cross the ghost box of another selected figure of the same type, then runs the
 * device, plug or jack branch. Each branch collects edges and pins through base-class helpers and
 * uses EdgeRangeComparer to mark parallel edges that overlap. It then marks edges whose vertices
 * sit in pins or whose edge carries a wire end point, and removes the owners of marked edges from
 * HitDevices and HitPlugs. SegmentEndPoints, HitDevices, HitPlugs and PinOwnerEndPoints live in
 * the base class and are reset by Initialize, which each public entry calls first.
 */
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;

namespace CircuitDesignPresentor.Collision
{
    /// <summary>
    /// Builds on EdgeCollisionChecker for _design, _minTor, _grid, _selSvc and the edge, pin and
    /// end-point helpers.
    /// </summary>
    public class PinOwnerCollisionChecker : EdgeCollisionChecker
    {
        /// <summary>
        /// disconnMode is passed straight to the base class, which decides its effect.
        /// </summary>
        public PinOwnerCollisionChecker(ICircuitDesign design, bool disconnMode = false)
            : base(design, disconnMode)
        {
        }

        /// <summary>
        /// A null figure or EntityType.None leaves only freshly initialized state, and any type
        /// other than Device, Plug or Jack does nothing after the area test.
        /// </summary>
        public void Execute(IFigure ownerFig, EntityType type)
        {
            // Clears results left by an earlier call so they do not mix with this one.
            Initialize();
            if (ownerFig == null || type == EntityType.None)
                return;

            IFigure realFig = RealFigure(ownerFig);
            // If any edge of the figure crosses the fit box of another selected figure of the same
            // type, no contact checks run.
            if (AreaIntersectExceptionOfSameType(realFig, (int)type))
                return;

            switch (type)
            {
                case (EntityType.Device): ExcuteDeviceContactor(realFig); break;
                case (EntityType.Plug): ExcutePlugContactor(realFig); break;
                case (EntityType.Jack): ExcuteJackContactor(realFig); break;
            }
        }

        /// <summary>
        /// Each device edge is checked against the device's own child plugs and pins on that side,
        /// plug edges in contact, and every wire group.
        /// </summary>
        private void ExcuteDeviceContactor(IFigure deviceFig)
        {
            List<EdgeInfo> devEdges = Edges(deviceFig);
            var devSchm = FindQueries.Schm(_design, deviceFig.UniqueName);
            List<IFigure> plugs = FindFigures(CircuitLayerCategory.Symbol, (int)EntityType.Plug);
            List<IFigure> wires = FindFigures(CircuitLayerCategory.Connection, -1);
            var sortedPlugs = SortPlugByDevice(devSchm, plugs);
            var sortedWires = SortConductorMap(wires);
            List<IFigure> childPlugs = ChildPlugs(devSchm);
            List<IFigure> childPins = ChildPins(devSchm);

            foreach (var edge in devEdges)
            {
                List<EdgeInfo> lcdEdges = EdgeSideEdges(edge, childPlugs);
                List<IFigure> lcdPins = EdgeSidePins(edge, childPins);
                List<EdgeInfo> plugEdges = ContactPlugEdges(edge, sortedPlugs);
                // A new comparer per device edge limits overlap tests to plug edges on that edge;
                // the second Compare tests the child plug edges against the contact plug edges and
                // against each other.
                EdgeRangeComparer comparerPlug = new EdgeRangeComparer(_minTor, _grid);
                comparerPlug.Compare(plugEdges);
                comparerPlug.Compare(lcdEdges);
                // Only plug edges not already marked are tested for a vertex inside one of the
                // side pins.
                EdgeVertexPointInPins(plugEdges, lcdPins);

                foreach (var wire in sortedWires)
                {
                    // The ids returned by EndPoints are keys into SegmentEndPoints; an id whose
                    // end point lies on an edge is removed, so a later edge or wire group cannot
                    // claim it again.
                    var epInfo = EndPoints(edge, lcdPins, wire.Value, wire.Key);
                    EdgeIntersectToSegment(lcdEdges, epInfo.Values.ToList());
                    EdgeIntersectToSegment(plugEdges, epInfo.Values.ToList());
                }

                // Runs once per device edge, after all wire groups, so overlaps found through
                // wires are included.
                RemoveHitedOwners(plugEdges);
            }
        }

        private void ExcutePlugContactor(IFigure plugFig)
        {
            // The plug's own direction gives the edge facing wires; the reverse edge faces the
            // devices it plugs into.
            Direction plugdir = DirectionUtil.GetPlugDirection(plugFig);
            Direction revDir = DirectionUtil.ReverseDirection(plugdir);
            EdgeInfo plugEdge = Edge(plugFig, plugdir);
            EdgeInfo revEdge = Edge(plugFig, revDir);
            var plugSchm = FindQueries.Schm(_design, plugFig.UniqueName);

            List<IFigure> devices = FindFigures(CircuitLayerCategory.Device, (int)EntityType.Device);
            List<IFigure> wires = FindFigures(CircuitLayerCategory.Connection, -1);
            var sortedDevices = SortDeviceByPlug(plugSchm, devices);
            var sortedWires = SortConductorMap(wires);
            List<IFigure> childPins = ChildPins(plugSchm);


            // The first Compare marks device edges that overlap each other before each device is
            // checked on its own.
            List<EdgeInfo> devEdges = ContactDeviceEdges(revEdge, sortedDevices);
            EdgeRangeComparer comparerDevice = new EdgeRangeComparer(_minTor, _grid);
            comparerDevice.Compare(devEdges);
            foreach (var devEdge in devEdges)
            {
                SchmConn devSchm = FindQueries.Schm(_design, devEdge.OwnerFigureId);
                if (devSchm == null)
                    continue;
                List<IFigure> chdiPlugs = ChildPlugs(devSchm, plugSchm);
                List<IFigure> chdiPins = ChildPins(devSchm);
                var commponEdges = EdgeSideEdges(devEdge, chdiPlugs);
                var commponPins = EdgeSidePins(devEdge, chdiPins);

                // Resetting the comparer and revEdge.Overlap makes each device's result
                // independent; without it, a hit from one device would carry over to the next.
                comparerDevice.Initialize();
                revEdge.Overlap = false;
                comparerDevice.Compare(commponEdges);
                // revEdge is compared last, so it is checked against this device's child plug
                // edges on the contact side.
                comparerDevice.Compare(revEdge);

                EdgeVertexPointInPins(revEdge, commponPins);

                // Copying the result to the device edge is what lets RemoveHitedOwners drop that
                // device.
                if (revEdge.Overlap)
                    devEdge.Overlap = true;
            }

            foreach (var wire in sortedWires)
            {
                var epInfo = EndPoints(plugEdge, childPins, wire.Value, wire.Key);
            }

            RemoveHitedOwners(devEdges);
        }

        /// <summary>
        /// Works only for a jack whose schematic has a match that resolves to a plug schematic;
        /// otherwise it returns with no results.
        /// </summary>
        private void ExcuteJackContactor(IFigure jackFig)
        {
            var jackSchm = FindQueries.Schm(_design, jackFig.UniqueName);
            if (jackSchm == null)
                return;
            if (jackSchm.ExistMatchs == false)
                return;
            // Only the first match key is used, so a jack with several matches is checked against
            // just one plug.
            var plugId  = jackSchm.MatchIds.Keys.First();
            var plugSchm = FindQueries.Schm(_design, plugId);
            if (plugSchm == null)
                return;
            var plugFigId = plugSchm.Id;
            var plugFig = CircuitFindHelper.FindFigure(_design, plugFigId, CircuitLayerCategory.Symbol);
            Direction plugDir = DirectionUtil.GetPlugDirection(plugFig);
            // The jack faces opposite to its plug, so the reversed plug direction picks the jack's
            // pin placement segment.
            Direction jackDir = DirectionUtil.ReverseDirection(plugDir);
            var jackSegs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(jackFig, jackDir);
            if (jackSegs.Count == 0)
                return;
            var jackSeg = jackSegs.First() as ILineSegment;
            // The first segment found becomes the single edge for the wire end-point lookup.
            EdgeInfo jackEdge = new EdgeInfo(jackFig.UniqueName, jackSeg, jackDir);

            List<IFigure> wires = FindFigures(CircuitLayerCategory.Connection, -1);
            var sortedWires = SortConductorMap(wires);
            List<IFigure> childPins = ChildPins(jackSchm);
            foreach (var wire in sortedWires)
            {
                var epInfo = EndPoints(jackEdge, childPins, wire.Value, wire.Key);
            }
        }

        /// <summary>
        /// Records the point on the hit edge as a pin-owner end point and, for inline owners, a
        /// matching point on the paired device. It then links every wire whose usable start or end
        /// lies within _minTor of any recorded point.
        /// </summary>
        public void ExcutePinContactor(IFigure pinOwnerFig, PointD pt)
        {
            Initialize();
            // A null result means the point is on no usable edge, so nothing is recorded.
            Pair<EdgeInfo, PointD> pointOnEdgeInfo = ExcutePointContactor(pinOwnerFig, pt);
            if (pointOnEdgeInfo == null)
                return;
            SetPinOwnerEndPoints(pointOnEdgeInfo.FirstItem, pointOnEdgeInfo.SecondItem);

            var schm = FindQueries.Schm(_design, pinOwnerFig.UniqueName);
            // For an inline owner, the opposite segment of the first matched figure gets its own
            // end point, so both sides of the joint are linked to wires.
            if (schm.Inline)
            {
                Direction dir;
                if (schm.Type == (int)EntityType.Plug)
                    dir = DirectionUtil.GetPlugDirection(pinOwnerFig);
                else
	                dir = DirectionUtil.GetJackDirection(_design, pinOwnerFig);
                Direction revDir = DirectionUtil.ReverseDirection(dir);
                IFigure deviceFig = CircuitFindHelper.FindFigure(_design, schm.MatchIds.Keys.First());
                List<IFigure> deviceSeg = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(deviceFig, revDir);
                if( deviceSeg.Count != 0 )
                {
                    // The ray from pt runs in the reversed direction onto the device segment, so
                    // the device end point lines up with the picked point.
                    PointD matchPoint = GeometryHelper.ShootingRayToSegment(pt, deviceSeg.First(), revDir);
                    EdgeInfo deviceEdge = new EdgeInfo(deviceFig.UniqueName, deviceSeg.First() as ILineSegment, revDir);
                    SetPinOwnerEndPoints(deviceEdge, matchPoint);
                }
            }
            //선로 연관성.
            List<IFigure> wires = FindFigures(CircuitLayerCategory.Connection, -1);
            // This includes the inline device point when one was added above, so wires are matched
            // against both sides.
            foreach (var ownerendPoint in PinOwnerEndPoints)
            {
                var ep = ownerendPoint.Value;
                foreach (var wire in wires)
                {
                    var wireEp = UsableSegmentEndPoints(wire);
                    var start = wireEp.FirstItem;
                    var end = wireEp.SecondItem;
                    // An end point that does not exist is skipped, so one wire can link at one
                    // end, both ends or neither.
                    if( start.IsExist )
                    {
                        if (GeometryUtil.AreEqual(ep.Point, start, _minTor))
                            SetSegmentEndPoints(ep.EdgeInfo, wire, ep.Point, PointType.Start);
                    }

                    if( end.IsExist )
                    {
                        if (GeometryUtil.AreEqual(ep.Point, end, _minTor))
                            SetSegmentEndPoints(ep.EdgeInfo, wire, ep.Point, PointType.End);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the hit edge paired with the unchanged point, or null when no allowed edge holds
        /// the point or the owner type is not handled.
        /// </summary>
        public Pair<EdgeInfo, PointD> ExcutePointContactor(IFigure pinOwnerFig, PointD pt)
        {
            Initialize();

            var jackSchm = FindQueries.Schm(_design, pinOwnerFig.UniqueName);
            List<EdgeInfo> checkingEdges = new List<EdgeInfo>();
            EdgeInfo hitEdge = null;
            // jackSchm holds the schematic of pinOwnerFig whatever its type, and the switch picks
            // which edges may accept the point.
            switch (jackSchm.Type)
            {
                case ((int)EntityType.Device):
                    checkingEdges = Edges(pinOwnerFig);
                    hitEdge = IsPointInEdges(checkingEdges, pt, true);
                    if( hitEdge != null)
                    {
                        // A point on a device edge that also lies on a child plug edge is
                        // rejected, so the plug rather than the device owns that position.
                        List<EdgeInfo> childPlugEdges = ChildPlugEdges(jackSchm, false);
                        if (IsPointInEdges(childPlugEdges, pt, false) != null)
                            hitEdge = null;
                    }
                    break;
                case ((int)EntityType.Plug):
                    Direction plugDir = DirectionUtil.GetPlugDirection(pinOwnerFig);
                    // For a plug, only the edge in the plug's own direction can take the point.
                    checkingEdges = new List<EdgeInfo>() { Edge(pinOwnerFig, plugDir) };
                    hitEdge = IsPointInEdges(checkingEdges, pt, true);
                    break;
                case ((int)EntityType.Jack):
                    // A jack that is not inline is never treated as a contact.
                    if (jackSchm.Inline == false)
                        return null;
                    ILayer cableLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Symbol.ToString());
                    IFigure cableFig = CircuitFindHelper.FindFigure(_design, jackSchm.MatchIds.First().Key, cableLayer);
                    IFigure jackFig = pinOwnerFig;
                    if (cableFig == null || jackFig == null)
                        return null;
                    Direction cableDir = DirectionUtil.GetPlugDirection(cableFig);
                    // Edges are built from the matched figure and the jack together, with the
                    // direction read from the matched figure as a plug.
                    checkingEdges = InlineEdges(cableFig, jackFig, cableDir);
                    hitEdge = IsPointInEdges(checkingEdges, pt, true);
                    break;
            }

            if (hitEdge == null)
                return null;

            return new Pair<EdgeInfo, PointD>(hitEdge, pt);
        }

        /// <summary>
        /// Returns true when any edge segment of objFig crosses the ghost fit box of a different
        /// selected figure whose schematic type equals entType. Selected figures without a
        /// schematic are skipped, and a null figure gives false.
        /// </summary>
        bool AreaIntersectExceptionOfSameType(IFigure objFig, int entType)
        {
            if (objFig == null)
                return false;

            List<EdgeInfo> objEdges = Edges(objFig);
            foreach (var selFigureCtr in _selSvc.FigureControllers)
            {
                if (selFigureCtr.Key == objFig.UniqueName)
                    continue;
                var schm = FindQueries.Schm(_design, selFigureCtr.Key);
                if (schm == null)
                {
                    continue;
                }

                if (schm.Type != entType)
                {
                    continue;
                }

                var rect = selFigureCtr.Value.GhostFigure.FitBox;
                IRect covRect = new RectangleFigure(rect);
                foreach (var edge in objEdges)
                {
                    PointD sp = new PointD(edge.Edge.X1, edge.Edge.Y1);
                    PointD ep = new PointD(edge.Edge.X2, edge.Edge.Y2);
                    if (GeometryUtil.IsRectIntersectWithSegment(covRect, sp, ep))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Marks an edge when the start or end point recorded for a segment id lies on it. The id
        /// is then dropped from SegmentEndPoints, so each wire end is credited to the first edge
        /// that holds it.
        /// </summary>
        void EdgeIntersectToSegment(List<EdgeInfo> edges, List<string> segmentId)
        {
            foreach (var edge in edges)
            {
                foreach (var wiringId in segmentId)
                {
                    if (SegmentEndPoints.ContainsKey(wiringId) == false)
                        continue;
                    var wiringStart = SegmentEndPoints[wiringId].FirstItem;
                    var wiringEnd = SegmentEndPoints[wiringId].SecondItem;
                    string deleteId = "";
                    // The start and end entries are null-checked on their own, since an entry may
                    // hold only one end.
                    if (wiringStart != null && CircuitCheckHelper.IsPointOnSegmentRange(wiringStart.Point, edge.Edge, false))
                    {
                        edge.Overlap = true;
                        deleteId = wiringId;
                    }

                    if (wiringEnd != null && CircuitCheckHelper.IsPointOnSegmentRange(wiringEnd.Point, edge.Edge, false))
                    {
                        edge.Overlap = true;
                        deleteId = wiringId;
                    }

                    if (string.IsNullOrEmpty(deleteId) == false)
                        SegmentEndPoints.Remove(wiringId);
                }
            }
        }

        /// <summary>
        /// Edges already marked are skipped because pin tests can only set Overlap, never clear it.
        /// </summary>
        void EdgeVertexPointInPins(List<EdgeInfo> edges, List<IFigure> pinfigs)
        {
            foreach (var edge in edges)
            {
                if (edge.Overlap)
                    continue;
                EdgeVertexPointInPins(edge, pinfigs);
            }
        }

        /// <summary>
        /// Sets Overlap when either end vertex of the edge lies inside any given pin figure; it
        /// never resets the flag.
        /// </summary>
        void EdgeVertexPointInPins(EdgeInfo edge, List<IFigure> pinfigs)
        {
            PointD start = new PointD(edge.Edge.X1, edge.Edge.Y1);
            PointD end = new PointD(edge.Edge.X2, edge.Edge.Y2);
            foreach (var pinFig in pinfigs)
            {
                if (CircuitCheckHelper.IsPointInPinFigure(_design, pinFig, start))
                    edge.Overlap = true;
                if (CircuitCheckHelper.IsPointInPinFigure(_design, pinFig, end))
                    edge.Overlap = true;
            }
        }

        /// <summary>
        /// Owners of marked edges are removed from both hit lists; an id missing from a list is
        /// ignored.
        /// </summary>
        void RemoveHitedOwners(List<EdgeInfo> edges)
        {
            foreach (var edge in edges)
            {
                if (edge.Overlap == false)
                    continue;
                if (HitDevices.ContainsKey(edge.OwnerFigureId))
                    HitDevices.Remove(edge.OwnerFigureId);
                if (HitPlugs.ContainsKey(edge.OwnerFigureId))
                    HitPlugs.Remove(edge.OwnerFigureId);
            }
        }


        /// <summary>
        /// Collects edges one by one and tests each new edge against all earlier ones, so every
        /// pair in a sequence is checked once, and marks both edges of an overlapping pair.
        /// Initialize starts a new sequence.
        /// </summary>
        internal class EdgeRangeComparer
        {
            private List<EdgeInfo> CompareEdges { get; set; }
            double _tor;
            double _grid;
            public EdgeRangeComparer(double tor, double grid)
            {
                CompareEdges = new List<EdgeInfo>();
                _tor = tor;
                _grid = grid;
            }

            public void Initialize()
            {
                CompareEdges = new List<EdgeInfo>();
            }

            public void Compare(List<EdgeInfo> edges)
            {
                foreach (var edgeInfo in edges)
                {
                    Compare(edgeInfo);
                }
            }

            /// <summary>
            /// Testing endpoints both ways also catches one segment fully inside the other. For
            /// example, (0,0)-(0,5) and (0,3)-(0,9) are both vertical, and (0,3) lies on the first,
            /// so both are marked.
            /// </summary>
            public void Compare(EdgeInfo edge)
            {
                PointD tsp = new PointD(edge.Edge.X1, edge.Edge.Y1);
                PointD tep = new PointD(edge.Edge.X2, edge.Edge.Y2);
                foreach (var edgeInfo in CompareEdges)
                {
                    if (IsParallel(edge.Edge, edgeInfo.Edge) == false)
                        continue;
                    PointD sp = new PointD(edgeInfo.Edge.X1, edgeInfo.Edge.Y1);
                    PointD ep = new PointD(edgeInfo.Edge.X2, edgeInfo.Edge.Y2);

                    if (CircuitCheckHelper.IsPointOnSegmentRange(tsp, edgeInfo.Edge, true) ||
                        CircuitCheckHelper.IsPointOnSegmentRange(tep, edgeInfo.Edge, true) ||
                        CircuitCheckHelper.IsPointOnSegmentRange(sp, edge.Edge, true) ||
                        CircuitCheckHelper.IsPointOnSegmentRange(ep, edge.Edge, true))
                    {
                        edge.Overlap = true;
                        edgeInfo.Overlap = true;
                    }
                }
                // The edge is added only after the loop, so it is never compared with itself.
                CompareEdges.Add(edge);
            }

            /// <summary>
            /// Only recognizes a pair where both edges are vertical or both horizontal within _tor;
            /// for example (0,0)-(0,5) and (2,1)-(2,8) pass, and the range tests then decide actual
            /// contact. Diagonal edges never count as parallel.
            /// </summary>
            bool IsParallel(ILineSegment ls1, ILineSegment ls2)
            {
                if (GeometryUtil.AreEqual(ls1.X1, ls1.X2, _tor) && GeometryUtil.AreEqual(ls2.X1, ls2.X2, _tor))
                    return true;
                else if (GeometryUtil.AreEqual(ls1.Y1, ls1.Y2, _tor) && GeometryUtil.AreEqual(ls2.Y1, ls2.Y2, _tor))
                    return true;

                return false;
            }
        }
    }
}
