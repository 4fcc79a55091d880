/*
 * Mirrors a wire segment, or stretches an unselected segment so it stays glued to mirrored
 * neighbors. Construction computes the mirrored line and then registers the actor. For a selected
 * segment, registration also creates actors for unselected glued segments, splices and components,
 * and for indicators once the whole network is selected. Those constructors register in turn, and
 * checks on selection, existing actors and completed networks guard against duplicates. A neighbor
 * receives the mirrored endpoint through AddMovePoint, and in Do such a segment is copied with
 * only its glued ends moved. Both paths record the result in the mirror data for indicator
 * regeneration and text layout.
 */
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;
using ZenbeNex;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;
namespace CircuitDesignPresentor.Edit
{
    class MirrorWire : MirrorActor
    {
        /// <summary>
        /// Holds endpoint overrides for an unselected neighbor, keyed by which end is glued.
        /// AddMovePoint fills it during a selected segment's registration, and any entry makes Do
        /// move ends instead of mirroring.
        /// </summary>
        public Dictionary<PointType, PointD> PointMovers { get; set; }

        /// <summary>
        /// Holds the mirrored line. It is computed in the constructor before Register, because
        /// RegisterUnselectedNeighborSegment hands its endpoints to glued neighbors.
        /// </summary>
        private ILineSegment _ls;
        public MirrorWire(MirrorDatas mds, IFigure f) : base(mds, f) 
        {
            this._ls = this._f.Mirror(mds.Axis,mds.AxisPosition) as  ILineSegment;
            this.PointMovers = new Dictionary<PointType, PointD>();
            Register();
        }

        public override List<IAction> Do()
        {
            SchmConn schmSegment = FindQueries.Schm(this._mds.Diagram, this._f);
            SchmConn schmWire = FindQueries.Schm(this._mds.Diagram, schmSegment.ParentId);
            ILayer wireLayer = AppHelper.GetLayer(
                this._mds.Diagram,
                CircuitLayerCategory.Wire.ToString());
            List<IAction> actions = new List<IAction>();

            // A segment with no move points is mirrored whole, together with the texts and symbols
            // that follow it.
            if(this.CanMirror() == true)
            {
                this._chf = this._f.Mirror(this._mds.Axis, this._mds.AxisPosition);
                IAction changeGeomAction = this.GetChangeGeomAction(wireLayer, this._f, this._chf);
                actions.Add(changeGeomAction);

                List<IAction> textFollowActions = this.GetFollowTextMirrorActions(schmSegment);
                actions.AddRange(textFollowActions);

                List<IAction> symbolFollowActions = this.GetFollowSymbolMirrorActions(schmSegment, null);
                actions.AddRange(symbolFollowActions);
            }
            else
            {
                // Otherwise the segment is copied rather than mirrored, and only the recorded ends
                // move. Example: PointMovers {LeftTop: (10, 5)} sets X1=10 and Y1=5 and leaves X2,
                // Y2 unchanged. Any key other than LeftTop writes the second end.
                this._chf = this._f.Copy();
                ILineSegment ghostSegment = (this._chf as ILineSegment);

                foreach (KeyValuePair<PointType, PointD> kv in PointMovers)
                {
                    if (kv.Key == PointType.LeftTop)
                    {
                        ghostSegment.X1 = kv.Value.X;
                        ghostSegment.Y1 = kv.Value.Y;
                    }
                    else
                    {
                        ghostSegment.X2 = kv.Value.X;
                        ghostSegment.Y2 = kv.Value.Y;
                    }
                }

                // Bounds are refreshed after the coordinates are edited, because the copy's boxes
                // still describe the old line and indicator regeneration reads them.
                this._chf.SetBoundBoxes();
                IAction changeGeomAction = this.GetChangeGeomAction(wireLayer, this._f, this._chf);
                actions.Add(changeGeomAction);
            }

            // Both branches pass the final figure on, so indicators and wire text are laid out
            // against the mirrored or stretched geometry.
            this.AddIndicatorRegenInfo(schmWire, schmSegment, this._chf);

            this._mds.AddWireSegmentSchmForTextLayout(schmWire.Id, schmSegment.Id, this._chf);
            return actions;
        }

        protected override void Register()
        {
            this._mds.AddMirrorer(this._f.UniqueName, this);

            // 선택되지 않은 Mirror의 대상인 Wire는 선택된 Wire로 연결될 수 있으므로, Glue 관계를 검색한다.
            SchmConn schmSegment = FindQueries.Schm(_mds.Diagram, this._f);
            SchmConn schemWire = FindQueries.Schm(_mds.Diagram, schmSegment.ParentId);

            // Only a selected segment pulls in its surroundings. An unselected neighbor created
            // below therefore only checks indicators and does not register further neighbors.
            if (_mds.Selected(schmSegment.Id) == true)
            {
                this.RegisterUnselectedNeighborSegment(schmSegment);    // 비선택된 연결 wire segment를 미러 대상에 추가한다
                this.RegisterSplices(schmSegment);                      // Splice   "       "
                this.RegisterComponents(schemWire);                     // Device 또는 Connector "       "
            }

            // Indicator의 연결 wire의 전체 선택 여부를 검색한다
            this.RegisterIndicators(schemWire);
        }

        /// <summary>
        /// Handles each wire glued to this segment that isn't selected: it records the mirrored
        /// endpoint that wire must move to, creating a MirrorWire for it first if none exists. A
        /// neighbor glued at its LeftTop end gets this segment's mirrored (X2, Y2). One glued at
        /// RightBottom gets (X1, Y1). Other glue point types add nothing.
        /// </summary>
        private void RegisterUnselectedNeighborSegment(SchmConn segmentSchm)
        {
            foreach (GluePoint gp in segmentSchm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    string seSchmId = ge.SchemSegmentId;
                    if (_mds.Selected(seSchmId) == true)
                        continue;
                    // A neighbor that already has an actor only receives the point. AddMovePoint
                    // keeps the first point given for each end.
                    if (_mds.ContainsActor(seSchmId) == true)
                    {
                        MirrorWire mirrorer = _mds.Mirrors[seSchmId] as MirrorWire;
                        if (ge.GluePointType == PointType.LeftTop) mirrorer.AddMovePoint(ge.GluePointType, new PointD(_ls.X2, _ls.Y2));
                        if (ge.GluePointType == PointType.RightBottom) mirrorer.AddMovePoint(ge.GluePointType, new PointD(_ls.X1, _ls.Y1));
                    }
                    else
                    {
                        IFigure neighborFigure = CircuitFindHelper.FindFigure(this._mds.Diagram, seSchmId, CircuitLayerCategory.Wire);
                        MirrorWire mirrorWire = new MirrorWire(this._mds, neighborFigure);
                        if (ge.GluePointType == PointType.LeftTop) mirrorWire.AddMovePoint(ge.GluePointType, new PointD(_ls.X2, _ls.Y2));
                        if (ge.GluePointType == PointType.RightBottom) mirrorWire.AddMovePoint(ge.GluePointType, new PointD(_ls.X1, _ls.Y1));
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors a network's indicators only when every wire in the network is fully selected.
        /// The network is then marked complete, so later segments skip this scan and
        /// AddIndicatorRegenInfo skips regeneration for it.
        /// </summary>
        private void RegisterIndicators(SchmConn schmWire)
        {
            if (schmWire.ExistParent == false)
                return;

            SchmConn network = FindQueries.Schm(_mds.Diagram, schmWire.ParentId);
            if (_mds.ContainsCompleteSchm(network.Id) == true)
                return;

            // Network이 전체 선택되는 경우에 Indicator와 연관된 Target형상을 탐색한다.
            foreach (string wireId in network.ChildIds.Keys)
            {
                SchmConn childWire = FindQueries.Schm(this._mds.Diagram, wireId);
                // One wire that isn't fully selected ends the whole method and leaves the network
                // unmarked, so a later segment checks it again.
                if (BoolQueries.SelectedAll(childWire, _mds.Selecteds) == false)
                    return;
            }
            _mds.AddCompleteSchm(network.Id);

            foreach (string idxId in network.MatchIds.Keys)
            {
                // 이미 동일한 symbol에 대한 mirror 작업을 추가했으면 continue
                if (_mds.ContainsActor(idxId) == true)
                    continue;

                IFigure indicatorFigure = CircuitFindHelper.FindFigure(
                    this._mds.Diagram, idxId, CircuitLayerCategory.IndicatorSymbol);
                MirrorIndicator mirrorer = new MirrorIndicator(this._mds, indicatorFigure);
            }
        }

        /// <summary>
        /// Each match id is a wire end whose parent is the component it attaches to. An unselected
        /// device or device group gets a MirrorDevice. An unselected connector, configuration or
        /// connector group gets a MirrorConnector. Other entity types are ignored.
        /// </summary>
        private void RegisterComponents(SchmConn schmWire)
        {
            foreach (string wireEndId in schmWire.MatchIds.Keys)
            {
                SchmConn schemWireEnd = FindQueries.Schm(_mds.Diagram, wireEndId);
                SchmConn schemComponent = FindQueries.Schm(this._mds.Diagram, schemWireEnd.ParentId);

                // 이미 동일한 component에 대한 mirror 작업을 추가했으면 continue
                if (_mds.Selected(schemComponent.Id) == true)
                    continue;

                switch ((EntityType)schemComponent.Type)
                {
                    case EntityType.Device:
                    case EntityType.DeviceGroup:
                    {
                        IFigure deviceSymbolFigure = CircuitFindHelper.FindFigure(
                            this._mds.Diagram, schemComponent.Id, CircuitLayerCategory.Device);
                        MirrorDevice mirrorer = new MirrorDevice(this._mds, deviceSymbolFigure);
                    }
                    break;

                    case EntityType.Connector:
                    case EntityType.Configuration:
                    case EntityType.ConnectorGroup:
                    {
                        IFigure deviceCtrFigure = CircuitFindHelper.FindFigure(
                            this._mds.Diagram, schemComponent.Id, CircuitLayerCategory.ConnectorSymbol);
                        MirrorConnector mirrorer = new MirrorConnector(this._mds, deviceCtrFigure);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as RegisterComponents, but on the segment's own match ids. It
        /// creates a MirrorSplice for an unselected splice, splice bus or splice net parent, whose
        /// registration then brings in that splice's pins.
        /// </summary>
        private void RegisterSplices(SchmConn schmSegment)
        {
            foreach (string wireEndId in schmSegment.MatchIds.Keys)
            {
                SchmConn schemWireEnd = FindQueries.Schm(_mds.Diagram, wireEndId);
                SchmConn schemSplice = FindQueries.Schm(this._mds.Diagram, schemWireEnd.ParentId);

                // 이미 동일한 component에 대한 mirror 작업을 추가했으면 continue
                if (_mds.Selected(schemSplice.Id) == true)
                    continue;

                switch ((EntityType)schemSplice.Type)
                {
                    case EntityType.Splice:
                    case EntityType.SpliceBus:
                    case EntityType.SpliceNet:
                    {
                        IFigure spliceSymbolFigure = CircuitFindHelper.FindFigure(
                            this._mds.Diagram, schemSplice.Id, CircuitLayerCategory.SpliceSymbol);
                        MirrorSplice mirrorer = new MirrorSplice(this._mds, spliceSymbolFigure);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The first point recorded for an end wins, and a later call for the same end is ignored.
        /// </summary>
        public void AddMovePoint(PointType pt, PointD p)
        {
            if (PointMovers.ContainsKey(pt) == true)
                return;
            if (pt == PointType.LeftTop) PointMovers.Add(pt, p);
            else PointMovers.Add(pt, p);
        }

        // 이동하는 gluepoint가 한개라도 있으면 mirror할 수 없다
        private bool CanMirror()
        {
            if (PointMovers.Count == 0)
                return true;
            else
                return false;
        }

        // ghost segment는 Indicator 재배치를 위한 정보를 포함하고 있다.
        private void AddIndicatorRegenInfo(
            SchmConn schmWire, SchmConn schmSegment, IFigure ghostSegment)
        {
            // Several cases are skipped: wires with no network parent, networks already marked
            // complete (their indicators are mirrored whole through RegisterIndicators), and
            // segments already recorded. Marking the segment id keeps it from being queued twice.
            if (schmWire.ExistParent == false)
                return;

            string networkId = schmWire.ParentId;
            if(_mds.ContainsCompleteSchm(networkId) == true)
                return;

            if (this._mds.ContainsCompleteSchm(schmSegment.Id) == true)
                return;

            this._mds.AddCompleteSchm(schmSegment.Id);

            // Indicator의 재배치 정보는 coordinate를 IdxEditor.ReplaceIndicator()에서 사용하므로,
            // 최소한 mirror ghost의 boundbox는 설정해 있어야 한다.
            this._mds.BatchActions.AddIndicatorReGenGhostSegment(
                networkId, schmSegment.Id, ghostSegment);
        }
    }
}
