/*
 * Finds which wires, devices, plugs and segments a set of edges (the sides of a figure's fit box)
 * touch or cross, and records them in public dictionaries. Excute rebuilds the result maps and
 * groups connectivity segments by their parent wire. It then records segment ends that lie on any
 * edge, and for jumper wires with no such end it counts edge crossings to flag wires cut through.
 * The contact helpers compare facing sides of devices and plugs, and the Edge/Edges helpers build
 * those sides from a fit box. Results live in the public fields and Success, which only the
 * recording helpers fill; figures under a selection controller are read through their ghost via
 * RealFigure.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

#endregion

namespace CircuitDesignPresentor.Collision
{
    /// <summary>
    /// Callers read results from the public fields after running Excute or the protected contact
    /// and end-point routines; each recording helper raises Success only when it adds a new key.
    /// </summary>
    public class EdgeCollisionChecker
    {
        #region Field

        // Temp cache
        protected ICircuitDesign _design;
        protected ISelectionService _selSvc;

        // Common 
        protected double _grid;
        /// <summary>
        /// One tenth of CircuitAppSettings.MinGrid; used as the tolerance in the pin-in-box test
        /// and as the circle radius in EdgeSidePins, e.g. a MinGrid of 10 gives 1.0.
        /// </summary>
        protected double _minTor;

        // Disconn
        private bool _disconnMode;

        // Returns
        public Dictionary<string, string> CrossingWires;
        /// <summary>
        /// Keyed by UniqueName, so a device or plug is recorded at most once however many edges
        /// touch it; CrossingWires above stores the wire id as both key and value.
        /// </summary>
        public Dictionary<string, IFigure> HitDevices;
        public Dictionary<string, IFigure> HitPlugs;
        public Dictionary<string, IFigure> HitSegments;
        /// <summary>
        /// The first item is the pin at the segment's first end (E3), the second the pin at its
        /// second end (E4); a slot stays null when only one end was hit.
        /// </summary>
        public Dictionary<string, Pair<IFigure, IFigure>> SegmentEndPins;
        /// <summary>
        /// Same slot order as SegmentEndPins, but holding the end point together with the edge that
        /// touched it.
        /// </summary>
        public Dictionary<string, Pair<EdgePoint, EdgePoint>> SegmentEndPoints;
        /// <summary>
        /// One entry per owner id; a later call for the same owner replaces the stored point.
        /// </summary>
        public Dictionary<string, EdgePoint> PinOwnerEndPoints;
        /// <summary>
        /// Set true whenever a new key enters HitSegments, HitDevices, HitPlugs, CrossingWires or
        /// PinOwnerEndPoints; Initialize does not reset it.
        /// </summary>
        public bool Success;

        #endregion

        #region Constructor

        /// <summary>
        /// Reads the selection service and grid step at construction, so the design, its Presentor
        /// and its Sheet must be non-null here.
        /// </summary>
        public EdgeCollisionChecker(ICircuitDesign design, bool disconnMode = false)
        {
            _design = design;
            _selSvc = _design.Presentor.SelectionService;
            _grid = _design.Sheet.GridStepX;
            _minTor = CircuitAppSettings.MinGrid*0.1;
            _disconnMode = disconnMode;
        }

        #endregion

        #region Api

        /// <summary>
        /// Each wire id is visited once and tested against every edge with no early exit, so end
        /// points on several edges are all recorded. A wire with any segment end on an edge counts
        /// as attached and skips the crossing test; only jumper wires reach Intersect.
        /// </summary>
        public void Excute(List<EdgeInfo> edgeInfos, IRectangle2D box)
        {
            this.Initialize();

            // EntityType.Common turns off the type filter in FindFigures, so every connectivity
            // figure with a schematic entry is taken, with controlled figures replaced by their
            // ghosts.
            List<IFigure> segments = this.FindFigures(CircuitLayerCategory.Connectivity, (int)EntityType.Common);
            Dictionary<string, List<IFigure>> conductorMap = this.SortConductorMap(segments);

            foreach (KeyValuePair<string, List<IFigure>> kvp in conductorMap)
            {
                bool isEndPoint = false;
                foreach (EdgeInfo edgeInfo in edgeInfos)
                {
                    // Null pin figures make PointInPinArea return no pins, so only the end-on-edge
                    // branch of EndPoints can record hits here.
                    Dictionary<string, string> hitSegmentList = this.EndPoints(edgeInfo, null, kvp.Value, kvp.Key);
                    if (hitSegmentList.Count > 0) isEndPoint = true;
                }

                if (isEndPoint) continue;

                SchmConn wireSchm = FindQueries.Schm(_design, kvp.Key);
                if (wireSchm == null) continue;
                if (wireSchm.Type != (int)EntityType.Jumper) continue;

                // A crossing is reported only through SetWireProperty, which fills CrossingWires
                // and Success.
                this.Intersect(edgeInfos, box, kvp.Value, kvp.Key);
            }
        }

        #endregion

        #region Inner Processors

        protected void Initialize()
        {
            // Fresh dictionaries on each run, so entries from an earlier Excute are dropped.
            CrossingWires = new Dictionary<string, string>();
            HitDevices = new Dictionary<string, IFigure>();
            HitPlugs = new Dictionary<string, IFigure>();
            HitSegments = new Dictionary<string, IFigure>();
            SegmentEndPins = new Dictionary<string, Pair<IFigure, IFigure>>();
            SegmentEndPoints = new Dictionary<string, Pair<EdgePoint, EdgePoint>>();
            PinOwnerEndPoints = new Dictionary<string, EdgePoint>();
        }

        // 1. Device contact check
        protected List<EdgeInfo> ContactDeviceEdges(EdgeInfo pEi, List<IFigure> devices)
        {
            // Returns one EdgeInfo per device whose opposite-facing side overlaps the plug edge,
            // and records each such device in HitDevices.
            var rst = new List<EdgeInfo>();

            // 이동하는 Plug가 와이어인 경우에는 접속된 Device가 없을수 있으므로, 예외처리 한다
            Direction deviceDir = pEi.Dir.ReverseDirection();
            if (deviceDir == Direction.Null) return rst;

            foreach (IFigure device in devices)
            {
                // Exception) 이미 연결된 Plug는 예외 처리한다
                SchmConn devSchm = FindQueries.Schm(this._design, device.UniqueName);
                // Skipped only when the plug is already a child of this device and disconnect mode
                // is off; in disconnect mode that device is still tested.
                if (this.IsAreadyConnectedDeviceAndPlug(devSchm, pEi.OwnerFigureId)) continue;

                // Example: a plug edge with Dir East makes deviceDir West, so each device's left
                // side, (Left, Bottom) to (Left, Top), is tested for overlap with the plug edge.
                EdgeInfo dEi = this.Edge(device, deviceDir);
                bool isContact = dEi.Edge.InnerSegmentToSegment(pEi.Edge);
                if (!isContact) continue;

                // 이동하는 Plug의 실제 부모 Device가 있다면, Success를 Return 해준다
                SetPinOwnerProperty(device, (int)EntityType.Device);

                rst.Add(new EdgeInfo(device.UniqueName, dEi.Edge, deviceDir));
            }

            return rst;
        }

        // 2. Plug contact check
        protected List<EdgeInfo> ContactPlugEdges(EdgeInfo dEi, List<IFigure> plugs)
        {
            // Mirror of ContactDeviceEdges: from a device edge, keeps plugs pointing the same way
            // as that edge, tests their opposite side, and records each contact in HitPlugs.
            var rst = new List<EdgeInfo>();

            // 접속된 이동중인 Device에 Plug가 없을수 있으므로, 예외처리 한다
            Direction plugDir = dEi.Dir.ReverseDirection();
            if (plugDir == Direction.Null) return rst;

            foreach (IFigure plug in plugs)
            {
                // 무조건 마주보고 있는 Plug만 Check 한다
                Direction p0Dir = plug.GetPlugDirection();
                if (dEi.Dir != p0Dir) continue;

                // Example: a device edge with Dir South keeps only plugs whose plug direction is
                // South and tests each plug's North side against it.
                EdgeInfo pEi = this.Edge(plug, plugDir);
                bool isContact = dEi.Edge.InnerSegmentToSegment(pEi.Edge);
                if (!isContact) continue;

                // 이동하는 Device의 실제 부모 Plug가 있다면, Success를 Return 해준다
                SetPinOwnerProperty(plug, (int)EntityType.Plug);

                rst.Add(new EdgeInfo(plug.UniqueName, pEi.Edge, plugDir));
            }

            return rst;
        }

        // 3. Wire end points extract
        protected Dictionary<string, string> EndPoints(EdgeInfo ei, List<IFigure> pinFigs, List<IFigure> segments, string wireId)
        {
            // For each segment of one wire, records which ends sit on a pin the wire is not
            // matched to, or on the edge. Returns the names of segments with at least one such
            // end.
            ILineSegment edge = ei.Edge;
            SchmConn wireSchm = FindQueries.Schm(_design, wireId);
            var hitSegmentList = new Dictionary<string, string>();

            foreach (IFigure segment in segments)
            {
                bool addedHitSegment = false;

                // Ends attached to a matched pin or glued come back empty, so they cannot count as
                // pin ends or edge ends below.
                Pair<PointD, PointD> Segs = UsableSegmentEndPoints(segment);
                PointD ptOne = Segs.FirstItem;
                PointD ptTwo = Segs.SecondItem;

                Pair<IFigure, IFigure> Pins = PointInPinArea(pinFigs, ptOne, ptTwo);
                IFigure pinOne = Pins.FirstItem;
                IFigure pinTwo = Pins.SecondItem;

                // PinEnd
                if (pinOne != null)
                {
                    // A pin already matched by this wire is ignored, so only a pin the wire is not
                    // yet linked to counts; this branch reads wireSchm, so a pin hit needs the
                    // wire's entry to exist.
                    if (!wireSchm.MatchIds.ContainsKey(pinOne.UniqueName))
                    {
                        this.SetSegmentEndPins(segment, pinOne, PointType.E3);
                        addedHitSegment = true;
                    }
                }
                else
                {
                    // With no pin covering this end, it counts only if it still exists and lies
                    // within the edge range; true is the flag IsPointInEdges passes as
                    // exceptEndPoint.
                    if (ptOne.IsExist && CircuitCheckHelper.IsPointOnSegmentRange(ptOne, edge, true))
                    {
                        this.SetSegmentEndPoints(ei, segment, ptOne, PointType.E3);
                        addedHitSegment = true;
                    }
                }

                // PinEnd
                if (pinTwo != null)
                {
                    if (!wireSchm.MatchIds.ContainsKey(pinTwo.UniqueName))
                    {
                        this.SetSegmentEndPins(segment, pinTwo, PointType.E4);
                        addedHitSegment = true;
                    }
                }
                else
                {
                    if (ptTwo.IsExist && CircuitCheckHelper.IsPointOnSegmentRange(ptTwo, edge, true))
                    {
                        this.SetSegmentEndPoints(ei, segment, ptTwo, PointType.E4);
                        addedHitSegment = true;
                    }
                }

                // Both ends may hit, but the segment name is added once.
                if (addedHitSegment)
                    if (!hitSegmentList.ContainsKey(segment.UniqueName))
                        hitSegmentList.Add(segment.UniqueName, segment.UniqueName);
            }

            return hitSegmentList;
        }

        // 4. Intersect check
        protected bool Intersect(List<EdgeInfo> edgeInfos, IRectangle2D box, List<IFigure> segments, string wireId)
        {
            // Counts, over all edges, the points where a segment of this wire crosses an edge,
            // ignoring crossings that snap onto an edge's own end. Example: a jumper running
            // straight through the box enters the West side and leaves the East side, giving a
            // count of 2, so the wire is marked. A wire that enters once and ends inside gives 1
            // and is not marked.
            double count = 0;
            foreach (EdgeInfo edgeInfo in edgeInfos)
            {
                ILineSegment edge = edgeInfo.Edge;
                foreach (IFigure fig in segments)
                {
                    SchmConn segSchm = FindQueries.Schm(this._design, fig.UniqueName);
                    // Each figure must be an ILineSegment; its coordinates feed the
                    // segment-segment intersection directly.
                    var sgm = fig as ILineSegment;

                    PointD pt = IntersectionAlgorithm.SegmentSegment(edge.X1, edge.Y1, edge.X2, edge.Y2, sgm.X1, sgm.Y1, sgm.X2, sgm.Y2);
                    if (pt.IsEmpty) continue;

                    // The hit is snapped to the design grid before the corner comparison, so a
                    // crossing that snaps onto an edge end is dropped.
                    PointD snapPt = AppHelper.GetSnapPoint(this._design, pt);
                    if (GeometryUtil.AreEqual(snapPt, new PointD(edge.X1, edge.Y1), 0.0001)) continue;
                    if (GeometryUtil.AreEqual(snapPt, new PointD(edge.X2, edge.Y2), 0.0001)) continue;

                    count++;
                    // Any counted crossing whose segment has a matched pin inside the box ends the
                    // check with false before the count is judged, so that wire is not marked.
                    if (this.RectangleBoxContainsPin(box, segSchm)) return false;
                }
            }

            if (count > 1)
            {
                // Even with two or more crossings the wire is left unmarked when
                // CanNotCutWireExceptions returns true.
                if (this.CanNotCutWireExceptions(wireId)) return false;

                SetWireProperty(wireId);
                return true;
            }

            return false;
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// Returns the segment's ends in the order (X1, Y1), (X2, Y2). PointD.Empty replaces an end
        /// that lies inside one of its matched pins or whose glue point has gluers.
        /// </summary>
        protected Pair<PointD, PointD> UsableSegmentEndPoints(IFigure segment)
        {
            SchmConn segSchm = FindQueries.Schm(this._design, segment.UniqueName);
            // The figure must be an ILineSegment with a schematic entry holding at least one glue
            // point, since First and Last are read below.
            var sgm = segment as ILineSegment;

            // Pin Layer
            ILayer lyr = _design.GetLayer(CircuitLayerCategory.SchmPin.ToString());
            var ePts = new Pair<PointD, PointD>(new PointD(sgm.X1, sgm.Y1), new PointD(sgm.X2, sgm.Y2));

            // 핀과 연결되 있는 Segment는 사용 불가능
            foreach (string pinId in segSchm.MatchIds.Keys)
            {
                IFigure pinFig = CircuitFindHelper.FindFigure(this._design, pinId, lyr);
                if (pinFig == null) continue;

                if (CircuitCheckHelper.IsPointInPinFigure(this._design, pinFig, new PointD(sgm.X1, sgm.Y1))) ePts.FirstItem = PointD.Empty;
                if (CircuitCheckHelper.IsPointInPinFigure(this._design, pinFig, new PointD(sgm.X2, sgm.Y2))) ePts.SecondItem = PointD.Empty;
            }

            // Glue 상태이면 사용 불가능
            if (segSchm.GluePoints.First().Glueiers.Count != 0) ePts.FirstItem = PointD.Empty;
            if (segSchm.GluePoints.Last().Glueiers.Count != 0) ePts.SecondItem = PointD.Empty;
            return ePts;
        }

        private bool CanNotCutWireExceptions(string wireId)
        {
            // True means the wire must not be cut; an empty id or a missing schematic entry also
            // gives true. Only a parentless wire with a connectivity entry that is not shared and
            // no selected child gives false.
            if (string.IsNullOrEmpty(wireId)) return true;

            SchmConn wireSchm = FindQueries.Schm(this._design, wireId);
            if (wireSchm == null) return true;

            // 1. Exception) 해당 와이어의 부모 Device가 존재하는 경우이다
            if (!string.IsNullOrEmpty(wireSchm.ParentId)) return true;

            // 2. Exception) 해당 와이어의 자식 Device가 선택된 경우이다
            foreach (string childFigId in wireSchm.ChildIds.Keys)
            {
                if (BoolQueries.FigureSelected(this._design, childFigId)) return true;
            }

            // 3. Exception) 해당 와이어는 Connectivity Group에 포함되 있다
            EntityConn wireCvty = FindQueries.Cvty(this._design, wireSchm);
            if (wireCvty == null) return true;
            if (wireCvty.Shared) return true;

            return false;
        }

        private bool RectangleBoxContainsPin(IRectangle2D box, SchmConn segSchm)
        {
            // No box or no matched ids means no pin can be inside, so false.
            if (box == null || !segSchm.ExistMatchs) return false;

            var pinType = CircuitLayerCategory.SchmPin;

            foreach (KeyValuePair<string, string> kvp in segSchm.MatchIds)
            {
                SchmConn pinSchm = FindQueries.Schm(this._design, kvp.Key);
                if (pinSchm == null) continue;
                if (pinSchm.Type != (int)EntityType.Pin) continue;

                // Only the pin's first glue point is read; the pin counts only if one of its
                // gluers matches this segment's id.
                List<GlueElement> glues = pinSchm.GluePoints[0].Glueiers;
                foreach (GlueElement glue in glues)
                {
                    if (!glue.Match(segSchm.Id)) continue;

                    // 해당 핀이 박스 경계선 내부에 있다면 [2010.07.30 복사/공유 를 위해 TRUE를 리턴한다]
                    IFigure fig = CircuitFindHelper.FindFigure(this._design, pinSchm.Id, pinType);
                    if (fig == null) continue;

                    var circle = fig as ICircle;
                    // The pin figure is read as a circle and its center is tested against the box
                    // bounds, with _minTor passed as the tolerance.
                    if (CircuitCheckHelper.IsPointInRectangle(
                        circle.CenterX, circle.CenterY, box.Left, box.Right, box.Top, box.Bottom, this._minTor)) return true;
                }
            }

            return false;
        }

        // PlugEnd or DeviceEnd
        private void SetSegmentEndPins(IFigure segment, IFigure pin, PointType pType)
        {
            // HitSegments is shared with SetSegmentEndPoints, so Success is raised only the first
            // time a segment is hit by either routine. E3 fills the first slot and E4 the second;
            // any other PointType leaves the pair as it is.
            string segmentId = segment.UniqueName;
            if (!this.SegmentEndPins.ContainsKey(segmentId)) this.SegmentEndPins.Add(segmentId, new Pair<IFigure, IFigure>(null, null));
            if (!this.HitSegments.ContainsKey(segmentId))
            {
                this.HitSegments.Add(segment.UniqueName, segment);
                this.Success = true;
            }

            if (pType == PointType.E3) this.SegmentEndPins[segmentId].FirstItem = pin;
            if (pType == PointType.E4) this.SegmentEndPins[segmentId].SecondItem = pin;
        }

        // EdgeEnd
        protected void SetSegmentEndPoints(EdgeInfo ei, IFigure segment, PointD pt, PointType pType)
        {
            // A later hit at the same end overwrites the earlier EdgePoint, so the slot holds the
            // last edge that touched it.
            string segmentId = segment.UniqueName;
            if (!this.SegmentEndPoints.ContainsKey(segmentId)) this.SegmentEndPoints.Add(segmentId, new Pair<EdgePoint, EdgePoint>(null, null));
            if (!this.HitSegments.ContainsKey(segmentId))
            {
                this.HitSegments.Add(segment.UniqueName, segment);
                this.Success = true;
            }

            if (pType == PointType.E3) this.SegmentEndPoints[segmentId].FirstItem = new EdgePoint(pt, ei, true);
            if (pType == PointType.E4) this.SegmentEndPoints[segmentId].SecondItem = new EdgePoint(pt, ei, true);
        }

        protected void SetPinOwnerEndPoints(EdgeInfo ei, PointD pt)
        {
            // Without an owner id nothing is stored. A first entry for an owner raises Success;
            // later ones only replace the point, keeping the most recent position.
            var edgePt = new EdgePoint(pt, ei, true);
            if (string.IsNullOrEmpty(ei.OwnerFigureId)) return;
            if (!this.PinOwnerEndPoints.ContainsKey(ei.OwnerFigureId))
            {
                this.PinOwnerEndPoints.Add(ei.OwnerFigureId, edgePt);
                this.Success = true;
            }
            else
            {
                // 최신 위치로 갱신한다(Device.Plug가 동시에 이동하는 경우이다)
                this.PinOwnerEndPoints[ei.OwnerFigureId] = edgePt;
            }
        }

        private void SetWireProperty(string wireId)
        {
            if (string.IsNullOrEmpty(wireId)) return;
            // Repeated calls for the same wire change nothing.
            if (!this.CrossingWires.ContainsKey(wireId))
            {
                this.CrossingWires.Add(wireId, wireId);
                this.Success = true;
            }
        }

        private void SetPinOwnerProperty(IFigure pinOwner, int entType)
        {
            // Device and Plug go to their own maps; any other entity type is ignored.
            if (pinOwner == null) return;

            if (entType == (int)EntityType.Device)
            {
                if (!this.HitDevices.ContainsKey(pinOwner.UniqueName))
                {
                    this.HitDevices.Add(pinOwner.UniqueName, pinOwner);
                    this.Success = true;
                }
            }

            if (entType == (int)EntityType.Plug)
            {
                if (!this.HitPlugs.ContainsKey(pinOwner.UniqueName))
                {
                    this.HitPlugs.Add(pinOwner.UniqueName, pinOwner);
                    this.Success = true;
                }
            }
        }

        protected bool IsAreadyConnectedDeviceAndPlug(SchmConn devSchm, string plugId)
        {
            // True only when the plug is listed among the device's children and disconnect mode is
            // off; null or empty input gives false.
            if (devSchm == null || string.IsNullOrEmpty(plugId)) return false;

            // 1. Exception) 이미 연결된 Device,Plug는 예외 처리한다(DisconnMode이면 체크하지 않는다)
            if (!devSchm.ChildIds.ContainsKey(plugId)) return false;

            if (this._disconnMode) return false;

            return true;
        }

        protected List<IFigure> SortPlugByDevice(SchmConn devSchm, List<IFigure> plugFigs)
        {
            // Keeps only plugs that have a schematic entry with no matches and no parent; the
            // result depends only on each plug's own entry.
            var rstFigures = new List<IFigure>();

            foreach (IFigure fig in plugFigs)
            {
                SchmConn plugSchm = FindQueries.Schm(this._design, fig.UniqueName);
                if (plugSchm == null) continue;

                // 1. 이미 Import Wire에 의해 연결된 Plug라면 추가 하지 않는다
                if (plugSchm.ExistMatchs) continue;

                // 2. Branch 대상에서 부모가 있는 Plug는 삭제 대상에서 제외한다
                if (plugSchm.ExistParent) continue;

                rstFigures.Add(fig);
            }

            return rstFigures;
        }

        protected List<IFigure> SortDeviceByPlug(SchmConn plugSchm, List<IFigure> devFigs)
        {
            // Without a plug entry every device is kept. A plug with matches yields none, and so
            // does a plug with a parent outside disconnect mode.
            if (plugSchm == null) return devFigs;

            // 1. 이미 Wire에 의해 연결된 Plug라면 추가 하지 않는다
            if (plugSchm.ExistMatchs) return new List<IFigure>();

            // 2. 해당 Plug의 부모가 Device가 있다면 추가 하지 않는다(Disconn인 경우에는 실행하지 않는다)
            if (!this._disconnMode && !string.IsNullOrEmpty(plugSchm.ParentId)) return new List<IFigure>();

            return devFigs;
        }

        protected Dictionary<string, List<IFigure>> SortConductorMap(List<IFigure> segments)
        {
            // Groups figures of the two union categories by the ParentId of their schematic entry,
            // which Excute uses as the wire id; each list keeps input order.
            var map = new Dictionary<string, List<IFigure>>();
            foreach (IFigure f in segments)
            {
                if (f.Category != LibGraphicCategory.SchmSymbolUnion &&
                    f.Category != LibGraphicCategory.SchmVectorUnion) continue;

                SchmConn segSchm = FindQueries.Schm(this._design, f.UniqueName);
                if (segSchm == null) continue;

                if (!map.ContainsKey(segSchm.ParentId)) map.Add(segSchm.ParentId, new List<IFigure> { f });
                else map[segSchm.ParentId].Add(f);
            }

            return map;
        }

        // 핀이 있는 핀 영역 체크
        protected Pair<IFigure, IFigure> PointInPinArea(List<IFigure> pinFigs, PointD ptOne, PointD ptTwo)
        {
            // Both slots start null; every pin figure is tested, so if several contain the same
            // end, the last one in the list wins. Empty ends never match.
            var rst = new Pair<IFigure, IFigure>(null, null);
            if (ptOne.IsEmpty && ptTwo.IsEmpty) return rst;
            if (pinFigs == null) return rst;

            foreach (IFigure pinFig in pinFigs)
            {
                if (ptOne.IsExist && CircuitCheckHelper.IsPointInPinFigure(this._design, pinFig, ptOne))
                {
                    rst.FirstItem = pinFig;
                }

                if (ptTwo.IsExist && CircuitCheckHelper.IsPointInPinFigure(this._design, pinFig, ptTwo))
                {
                    rst.SecondItem = pinFig;
                }
            }

            return rst;
        }

        #endregion

        #region Api.OnDragDrop

        public List<EdgeInfo> InlineEdges(IFigure plug, IFigure jack, Direction plugDir, Rectangle2D rectArea = null)
        {
            // A missing plug or jack gives null rather than an empty list; any direction other
            // than the four compass points gives an empty list.
            if (plug == null || jack == null) return null;

            var rst = new List<EdgeInfo>();
            Rectangle2D rect = rectArea;
            // Both edges are sides of this one rectangle, each tagged with a different owner id.
            if (rect == null) rect = plug.ExtractPinPlacementBoundFromInline(jack);

            switch (plugDir)
            {
                case Direction.East:
                case Direction.West:
                    string outDev = plug.UniqueName;
                    string inDev = jack.UniqueName;

                    // The plug always gets the side named by plugDir and the jack the opposite
                    // one: with plugDir East, the jack gets the West side and the plug the East
                    // side.
                    if (plugDir == Direction.East)
                    {
                        outDev = jack.UniqueName;
                        inDev = plug.UniqueName;
                    }

                    rst.Add(this.Edge(outDev, rect, Direction.West));
                    rst.Add(this.Edge(inDev, rect, Direction.East));
                    break;
                case Direction.North:
                case Direction.South:
                    string inDev1 = plug.UniqueName;
                    string outDev1 = jack.UniqueName;

                    // Same rule vertically: plugDir South gives the jack the North side and the
                    // plug the South side.
                    if (plugDir == Direction.South)
                    {
                        inDev1 = jack.UniqueName;
                        outDev1 = plug.UniqueName;
                    }

                    rst.Add(this.Edge(inDev1, rect, Direction.North));
                    rst.Add(this.Edge(outDev1, rect, Direction.South));
                    break;
            }

            return rst;
        }
        #endregion

        #region Api.EdgeExtract

        public List<EdgeInfo> Edges(IFigure fig, bool west, bool east, bool north, bool south)
        {
            // A null figure gives null; otherwise the sides chosen by the flags are built from its
            // fit box.
            if (fig == null) return null;

            IRectangle2D fb = fig.FitBox;
            string id = fig.UniqueName;

            return Edges(id, fb, west, east, north, south);
        }

        public List<EdgeInfo> Edges(string id, IRectangle2D fb, bool west, bool east, bool north, bool south)
        {
            // Sides are added in West, East, North, South order. Their directions chain end to
            // start in West, North, East, South order: West runs Bottom to Top, North Left to
            // Right, East Top to Bottom, South Right to Left.
            var rst = new List<EdgeInfo>();
            // Left Outline
            if (west) rst.Add(new EdgeInfo(id, new LineSegment(fb.Left, fb.Bottom, fb.Left, fb.Top), Direction.West));

            // Right Outline
            if (east) rst.Add(new EdgeInfo(id, new LineSegment(fb.Right, fb.Top, fb.Right, fb.Bottom), Direction.East));

            // Top Outline
            if (north) rst.Add(new EdgeInfo(id, new LineSegment(fb.Left, fb.Top, fb.Right, fb.Top), Direction.North));

            // Bottom Outline
            if (south) rst.Add(new EdgeInfo(id, new LineSegment(fb.Right, fb.Bottom, fb.Left, fb.Bottom), Direction.South));

            return rst;
        }

        public EdgeInfo Edge(IFigure fig, Direction dir)
        {
            if (fig == null) return null;
            IRectangle2D fb = fig.FitBox;
            string id = fig.UniqueName;

            return this.Edge(id, fb, dir);
        }

        /// <summary>
        /// Builds one side with the same orientation as Edges; Null or any other direction gives
        /// null, which the contact helpers avoid by returning early on Null.
        /// </summary>
        public EdgeInfo Edge(string id, IRectangle2D fb, Direction dir)
        {
            if (dir == Direction.West) return new EdgeInfo(id, new LineSegment(fb.Left, fb.Bottom, fb.Left, fb.Top), dir);
            if (dir == Direction.East) return new EdgeInfo(id, new LineSegment(fb.Right, fb.Top, fb.Right, fb.Bottom), dir);
            if (dir == Direction.North) return new EdgeInfo(id, new LineSegment(fb.Left, fb.Top, fb.Right, fb.Top), dir);
            if (dir == Direction.South) return new EdgeInfo(id, new LineSegment(fb.Right, fb.Bottom, fb.Left, fb.Bottom), dir);

            return null;
        }

        public EdgeInfo IsPointInEdges(List<EdgeInfo> edges, PointD pt, bool exceptEndPoint = false)
        {
            // Returns the first edge in list order whose range contains the point; null entries
            // are skipped, and a null list or empty point gives null.
            if (edges == null || pt.IsEmpty) return null;

            foreach (EdgeInfo e in edges)
            {
                if (e == null) continue;
                if (CircuitCheckHelper.IsPointOnSegmentRange(pt, e.Edge, exceptEndPoint)) return e;
            }

            return null;
        }

        #endregion

        #region Api.MoveEdgeCollector

        public List<EdgeInfo> EdgeSideEdges(EdgeInfo edge, List<IFigure> plugs)
        {
            // For each plug pointing the same way as the edge, returns that plug's opposite side;
            // e.g. an edge with Dir North picks plugs pointing North and yields their South sides.
            var rst = new List<EdgeInfo>();
            foreach (IFigure plug in plugs)
            {
                Direction pDir = plug.GetPlugDirection();
                if (edge.Dir != pDir) continue;

                Direction dDir = pDir.ReverseDirection();
                EdgeInfo wEi = this.Edge(plug, dDir);

                rst.Add(wEi);
            }

            return rst;
        }

        public List<IFigure> EdgeSidePins(EdgeInfo edge, List<IFigure> pins)
        {
            var rst = new List<IFigure>();

            ILineSegment segment = edge.Edge;
            foreach (IFigure pin in pins)
            {
                // Each pin must be an ICircle; it is kept when a circle of radius _minTor around
                // its center meets the edge segment.
                var dot = pin as ICircle;
                double pX = dot.CenterX;
                double pY = dot.CenterY;

                List<PointD> cPts = IntersectionAlgorithm.CircleSegmentIntersection(pX, pY, this._minTor, segment.X1, segment.Y1, segment.X2, segment.Y2);
                if (cPts.Count > 0) rst.Add(pin);
            }

            return rst;
        }

        #endregion

        #region Api.SchmConn ProperyGetter

        // 마주보는 Plug Position 수집
        public List<EdgeInfo> ChildPlugEdges(SchmConn schm, bool plugDir = true)
        {
            var rst = new List<EdgeInfo>();
            if (schm == null) return rst;
            // Children not found on the plug layer are skipped. Each found plug is read through
            // RealFigure, and its side in its plug direction is returned, or the opposite side
            // when plugDir is false.
            ILayer lyr = this._design.GetLayer(CircuitLayerCategory.SchmPlug);

            foreach (string s in schm.ChildIds.Keys)
            {
                IFigure fig = CircuitFindHelper.FindFigure(this._design, s, lyr);
                if (fig == null) continue;

                IFigure realFig = this.RealFigure(fig);
                Direction dir = realFig.GetPlugDirection();
                if (!plugDir) dir = dir.ReverseDirection();

                rst.Add(this.Edge(realFig, dir));
            }

            return rst;
        }

        // 변경될(DisconnMode라면 선택된 자식 핀을 예외 사항으로 한다) Plug 수집
        public List<IFigure> ChildPlugs(SchmConn schm, SchmConn plugSchm = null)
        {
            // Children not found on the plug layer are skipped; found plugs are returned through
            // RealFigure.
            var rstFigures = new List<IFigure>();
            if (schm == null) return rstFigures;
            ILayer lyr = this._design.GetLayer(CircuitLayerCategory.SchmPlug);
            foreach (string s in schm.ChildIds.Keys)
            {
                // Exception) DisconnMode 인 경우에는, 잘려지는 Plug는 Position을 수집하지 않는다
                if (this._disconnMode && plugSchm != null && s.Equals(plugSchm.Id)) continue;

                IFigure fig = CircuitFindHelper.FindFigure(this._design, s, lyr);
                if (fig == null) continue;
                rstFigures.Add(this.RealFigure(fig));
            }
            return rstFigures;
        }

        // 전원 경로 설정을 위한 자식 핀(Power TestPoint)를 수집한다
        public List<IFigure> ChildPins(SchmConn schm)
        {
            var rstFigures = new List<IFigure>();
            if (schm == null) return rstFigures;
            // Same as ChildPlugs but on the pin layer, with no disconnect-mode exclusion.
            ILayer lyr = this._design.GetLayer(CircuitLayerCategory.SchmPin);
            foreach (string s in schm.ChildIds.Keys)
            {
                IFigure fig = CircuitFindHelper.FindFigure(this._design, s, lyr);
                if (fig == null) continue;
                rstFigures.Add(this.RealFigure(fig));
            }
            return rstFigures;
        }

        // AttrText가 이동했을때, 위치가 파워 핀 연결점 위치인지를 체크한다
        public bool ExistChildPin(SchmConn schm)
        {
            // schm must be non-null; returns true at the first child whose entry has the Pin type.
            foreach (string s in schm.ChildIds.Keys)
            {
                SchmConn childSchm = FindQueries.Schm(this._design, s);
                if (childSchm == null) continue;
                if (childSchm.Type == (int)EntityType.Pin) return true;
            }
            return false;
        }

        #endregion

        #region Api.Helper

        public List<IFigure> FindFigures(CircuitLayerCategory lyrCtg, int entType)
        {
            ILayer lyr = this._design.GetLayer(lyrCtg);
            // Only the plug and connectivity layers are filtered by schematic entry and type, with
            // figures read through RealFigure. For any other layer entType is ignored and all its
            // figures are returned as they are.
            if (lyrCtg == CircuitLayerCategory.SchmPlug || lyrCtg == CircuitLayerCategory.Connectivity)
            {
                var rstFigures = new List<IFigure>();
                foreach (IFigure f in lyr.Figures)
                {
                    SchmConn schm = FindQueries.Schm(this._design, f.UniqueName);
                    if (schm == null) continue;

                    // EntityType.Common acts as a wildcard for the type check.
                    if (entType.Equals((int)EntityType.Common))
                    {
                        rstFigures.Add(this.RealFigure(f));
                        continue;
                    }

                    if (schm.Type.Equals(entType)) rstFigures.Add(this.RealFigure(f));
                }

                return rstFigures;
            }
            else
            {
                return lyr.Figures.ToList();
            }
        }

        public IFigure RealFigure(IFigure fig)
        {
            // When the selection service holds a controller for this name, that controller's
            // GhostFigure is returned instead of the given figure.
            IFigure realFig = this._selSvc.FigureControllers.ContainsKey(fig.UniqueName) ? this._selSvc.FigureControllers[fig.UniqueName].GhostFigure : fig;
            return realFig;
        }

        public List<IFigure> Extract(EntityType subType)
        {
            // Filters the segments collected in HitSegments by the type of their schematic entry,
            // so it is meaningful only after a run that filled HitSegments.
            var rst = new List<IFigure>();
            foreach (KeyValuePair<string, IFigure> kvp in this.HitSegments)
            {
                SchmConn schm = FindQueries.Schm(this._design, kvp.Key);
                if (schm == null) continue;

                if (schm.Type == (int)subType) rst.Add(kvp.Value);
            }
            return rst;
        }

        #endregion
    }
}
