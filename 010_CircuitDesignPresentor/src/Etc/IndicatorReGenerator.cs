/*
 * Rebuilds the indicator symbols of a multicore scheme after its wire segments, its shield hooks
 * or the indicators themselves are moved. It returns undoable actions that replace each indicator
 * figure and shift its follow texts. Do gathers the scheme's wire segments into a ConcernWireInfo,
 * using ghost segments in place of those being dragged, and then calls Update once for each
 * matched indicator. Update tries a path driven by the indicator's own ghost and a path driven by
 * moved wires, and prefers the first; for double-ring indicators it may then splice the end lines
 * onto shield hook circles. Symbols are built by casting rays from the centre of the indicator's
 * pivot line along its axis, collecting snapped crossing points and passing them to
 * MulticoreCreator.IndicatorSymbol.
 */
namespace CircuitDesignPresentor.Etc
{
    using System;
    using System.Collections.Generic;
    using Lemonade;
    using ZenbeNex;
    using ZenbeNex.Controller;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.Helper;
    using GuiLabs.Undo;
    using CircuitDesignPackage.Data;
    using System.Diagnostics;
    using CircuitDesignPresentor.Action;
    using ZenbeNex.Command;
    using ZenbeNex.Util;
    using LocalizationPackage;

    /// <summary>
    /// Keeps state for one run: the ConcernWireInfo built by Do is read by Update and its helpers,
    /// and every action produced is appended to one shared list.
    /// </summary>
    public class IndicatorReGenerator
    {
        readonly ICircuitDesign _design;

        /// <summary>
        /// Id of the multicore scheme that Do looks up; only the three-argument constructor sets
        /// it.
        /// </summary>
        string _multicoreSchmId;

        readonly CacheProjectManager _cachePrjMgr;

        /// <summary>
        /// Ghost copies of segments being moved, keyed by segment scheme id. ReGenInfo and
        /// ChangedIndicatorByWires use a ghost in place of the original segment whenever its key is
        /// present. Only the three-argument constructor sets this field.
        /// </summary>
        Dictionary<string, IFigure> _ghostSegments;

        /// <summary>
        /// Selection service given to every ChangeFigureAction and ControllerMaintainAction.
        /// RayMoveVec also reads the total grid movement from it.
        /// </summary>
        ISelectionService _selSvc;

        /// <summary>
        /// Layer of multicore scheme indicators, in which each ChangeFigureAction swaps the
        /// original figure for the rebuilt one.
        /// </summary>
        ILayer _mcLayer;

        /// <summary>
        /// Wire information built at the start of Do. Update and ChangedIndicatorByWires read it,
        /// so they only work after Do has set it.
        /// </summary>
        ConcernWireInfo _cwi;

        /// <summary>
        /// Actions collected across all Update calls. Do returns this same list, so a second Do on
        /// the same instance appends to the list it returned before.
        /// </summary>
        List<AbstractAction> _actions;

        /// <summary>
        /// Ghost figures for indicators, keyed by indicator scheme id. ChangedIndicatorBySelf uses
        /// an entry here before it looks at the figure's controller. For ids listed here, Update
        /// does not replace a null wire-driven result with a copy of the original.
        /// </summary>
        public Dictionary<string, IFigure> TobeUpdatedIndicators 
        {
            get;
            set;
        }

        /// <summary>
        /// Indicator scheme ids that Do skips entirely; only the keys are consulted, and the int
        /// values are not read here.
        /// </summary>
        public Dictionary<string, int> NoNeedUpdatedIndicators 
        {
            get;
            set;
        }

        /// <summary>
        /// Full setup needed by Do: copies the scheme id and ghost segments out of the
        /// IndicatorReGenInfo and caches the selection service and the indicator layer.
        /// </summary>
        public IndicatorReGenerator(ICircuitDesign design, IndicatorReGenInfo iri, CacheProjectManager cpm)
        {
            _design = design;
            _multicoreSchmId = iri.MulticoreSchmId;
            _ghostSegments = iri.GhostSegments;
            _cachePrjMgr = cpm;

            _actions = new List<AbstractAction>();

            _selSvc = _design.Presentor.SelectionService;
            _mcLayer = _design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.MulticoreSchemeIndicator.ToString());
            
            TobeUpdatedIndicators = new Dictionary<string, IFigure>();

            NoNeedUpdatedIndicators = new Dictionary<string, int>();
        }

        /// <summary>
        /// Minimal setup that sets only the design and the empty collections. Do, Update and
        /// ReGenInfo depend on the scheme id, ghost segments, selection service and layer, which
        /// this constructor leaves null. Helpers that read only the design, such as
        /// GenerateIndicatorSymbol or FitIndicatorSymbol, work with it.
        /// </summary>
        public IndicatorReGenerator(ICircuitDesign design)
        {
            _design = design;

            _actions = new List<AbstractAction>();
            TobeUpdatedIndicators = new Dictionary<string, IFigure>();
            NoNeedUpdatedIndicators = new Dictionary<string, int>();
        }
        
        /// <summary>
        /// Returns an empty list when the scheme id does not resolve. Otherwise each matched
        /// indicator that is not listed in NoNeedUpdatedIndicators gets one Update call, and all of
        /// them share a single MulticoreCreator.
        /// </summary>
        public List<AbstractAction> Do()
        {
            var multicoreSchm = FindQueries.Schm(_design, _multicoreSchmId);
            if (multicoreSchm == null)
                return new List<AbstractAction>();

            var indicatorSchmIds = new List<string>(multicoreSchm.MatchIds.Keys);
            // Expects the multicore scheme to have at least one matched indicator; this check only
            // runs in debug builds.
            Debug.Assert(indicatorSchmIds.Count > 0);

            // Has to run before the loop, because Update and its helpers read _cwi.
            _cwi = ReGenInfo(multicoreSchm);

            var wireSegments = _cwi.WireSegments;
            var wireSchmMap = _cwi.WireSchmMap;
            var wireSchmIds = new List<string>(wireSchmMap.Keys);

            var multicoreEntityId = FindQueries.EntityIdBySchm(_design, multicoreSchm);
            var mt = (EntityType)multicoreSchm.Type;
            // The creator receives the regenerated segments (ghosts where a segment moves) and the
            // re-keyed wire map. Its MulticoreType decides how pivot lines are read and how hit
            // points are snapped.
            var mc = new Create.MulticoreCreator(_design, wireSegments, mt, wireSchmMap);

            foreach ( var indiSchmId in indicatorSchmIds )
            {
                if( NoNeedUpdatedIndicators.ContainsKey(indiSchmId) )
                    continue;

                Update(mc, mt, indiSchmId);
            }

            return _actions;
        }

        /// <summary>
        /// Records at most one ChangeFigureAction for the indicator. The self-driven result, from
        /// the indicator's own ghost, overrides the wire-driven one whenever it yields a figure.
        /// For a double-ring indicator with inner matches, a path that handled the case but
        /// produced no figure (EnableCopy) makes the update start from a copy of the original, so
        /// that only the hook ends get spliced. The wire-driven path triggers this copy only when
        /// the id is not in TobeUpdatedIndicators.
        /// </summary>
        void Update(Create.MulticoreCreator mc, EntityType mt, string indicatorSchmId)
        {
            var orgIndicator = Helper.CircuitFindHelper.FindFigure(_design,
                    indicatorSchmId, CircuitLayerCategory.MulticoreSchemeIndicator);
            // Groups segments by parent wire; each group yields at most one anchor when a symbol
            // is generated from them.
            var pairInfo = _cwi.SegmentsPerWireSchmMap;
            var retInfo1 = ChangedIndicatorBySelf(mc, orgIndicator, pairInfo);
            var retInfo2 = ChangedIndicatorByWires(mc, _cwi, indicatorSchmId);

            var uptIndicator = retInfo2.SecondItem;
            if (retInfo1.SecondItem != null)
                uptIndicator = retInfo1.SecondItem;

            var indiSchm = FindQueries.Schm(_design, indicatorSchmId);
            if (CanChangeShieldIndicatorHook(indiSchm, mt) )
            {
                if (EnableCopy(retInfo1) || (EnableCopy(retInfo2) &&
                        !TobeUpdatedIndicators.ContainsKey(indicatorSchmId)))
                    uptIndicator = orgIndicator.Copy();

                // An empty map means no shield hook is treated as deleted. The call returns at
                // once if uptIndicator is still null.
                ChangeShieldIndicatorGeomBySplice(indiSchm, orgIndicator, uptIndicator, 
                        new Dictionary<string, SchmConn>());
            }

            var selSvc = _design.Presentor.SelectionService;
            var mcLayer = _design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.MulticoreSchemeIndicator.ToString());
            // If neither path nor the splice produced a figure, nothing is recorded for this
            // indicator.
            if (uptIndicator != null)
            {
                // Texts shift by the offset between the pivot centres of the original and the
                // updated figure.
                UpdateFollowTexts(mc, orgIndicator, uptIndicator, indiSchm);
                GraphicsUtil.CopyStyles(orgIndicator, uptIndicator);

                // A ControllerMaintainAction is attached only when the indicator currently has a
                // controller; otherwise the property stays null.
                var ctrler = AppHelper.Controller(_design, indicatorSchmId);
                ControllerMaintainAction cma = null;
                if (ctrler != null)
                    cma = new ControllerMaintainAction(_selSvc, ctrler, orgIndicator, uptIndicator);

                _actions.Add(new ChangeFigureAction(orgIndicator, uptIndicator, _mcLayer, _selSvc, null )
                    {ControllerMaintainAction = cma});
            }
        }

        /// <summary>
        /// Returns without adding actions when any argument is null, or when the pivot centre moved
        /// less than a tenth of GridStepX on both axes. Otherwise each follow text that is not
        /// selected and is found on the additional-text layer gets a MoveAction by the same offset.
        /// Example with GridStepX 10: the centre moves from (50, 20) to (60, 20), so dx is 10 and
        /// dy is 0. That exceeds the threshold of 1, and the texts move by (10, 0).
        /// </summary>
        void UpdateFollowTexts(Create.MulticoreCreator mc, IFigure orgIndicator, 
                IFigure uptIndicator, SchmConn indicatorSchm)
        {
            if (orgIndicator == null || uptIndicator == null || indicatorSchm == null)
                return;

            // IndicatorPivotLine indexes Figures, so both indicators must be compound figures with
            // the child layout expected for mc.MulticoreType.
            var indiPivotL1 = IndicatorPivotLine(orgIndicator as CompoundFigure, mc.MulticoreType);
            var indiPivotL2 = IndicatorPivotLine(uptIndicator as CompoundFigure, mc.MulticoreType);
            var cx1 = indiPivotL1.CenterX;
            var cy1 = indiPivotL1.CenterY;
            var cx2 = indiPivotL2.CenterX;
            var cy2 = indiPivotL2.CenterY;
            var dx = cx2 - cx1;
            var dy = cy2 - cy1;

            var innerGridPitch = _design.Sheet.GridStepX * 0.1;
            if( Math.Abs(dx) < innerGridPitch  && Math.Abs(dy) < innerGridPitch)
                return;

            foreach ( var textSchmId in indicatorSchm.FollowTexts.Values)
            {
                // Selected texts are skipped; only unselected ones get a MoveAction.
                if (!AppHelper.NotSelected(_design, textSchmId))
                    continue;

                var followText = CircuitFindHelper.FindFigure( _design,
                        textSchmId, CircuitLayerCategory.AdditionalText);
                if (followText == null)
                    continue;

                var moveAction = new MoveAction(followText, new Vector2D(dx, dy));
                _actions.Add(moveAction);
            }
        }

        /// <summary>
        /// Rebuilds the symbol from indiF's own pivot line and orientation. If
        /// GenerateIndicatorSymbol returns null, it retries with the pivot line turned ninety
        /// degrees about the same centre. Styles from indiF are copied onto any result; null means
        /// neither orientation worked.
        /// </summary>
        public IFigure SelfChangedIndicator(Create.MulticoreCreator mc, IFigure indiF, 
                Dictionary<string, List<IFigure>> wireSchmPerSegmentsMap)
        {
            var igi = IndicatorGeomInfo(indiF, mc.MulticoreType );
            var retF = GenerateIndicatorSymbol(mc, igi, wireSchmPerSegmentsMap );
            if (retF == null)
            {
                igi = ReverseIndicatorGeomInfo(igi);
                retF = GenerateIndicatorSymbol(mc, igi, wireSchmPerSegmentsMap );
            }

            if( retF != null)
                GraphicsUtil.CopyStyles(indiF, retF);

            return retF;
        }

        /// <summary>
        /// Unlike SelfChangedIndicator, this also tries the reversed orientation when the current
        /// one succeeds, and keeps the symbol FitIndicatorSymbol chooses if both succeed. If the
        /// current orientation fails, it returns only the reversed result, which may be null.
        /// </summary>
        public IFigure SelfChangedIndicatorByMoveItSelf(Create.MulticoreCreator mc,
            IFigure indiF, Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap )
        {
            var igi = IndicatorGeomInfo(indiF, mc.MulticoreType);
            var retF1 = GenerateIndicatorSymbol(mc, igi, wireSegmentsPerWireSchmMap);
            var retF = retF1;

            if (retF != null)
            {
                var igi2 = ReverseIndicatorGeomInfo(igi);
                var retF2 = GenerateIndicatorSymbol(mc, igi2, wireSegmentsPerWireSchmMap);
                if (retF2 != null)
                    retF = FitIndicatorSymbol(retF1, retF2);
            }
            else
            {
                igi = ReverseIndicatorGeomInfo(igi);
                retF = GenerateIndicatorSymbol(mc, igi, wireSegmentsPerWireSchmMap);
            }

            if (retF != null)
                GraphicsUtil.CopyStyles(indiF, retF);

            return retF;
        }
        
        /// <summary>
        /// Chooses between two candidate symbols by pivot line length. A length under a tenth of
        /// GridStepX counts as degenerate and loses. Next, a length under 1.1 grid steps loses, and
        /// otherwise the shorter symbol wins. sym1 is tested first at each stage, so sym2 is
        /// returned when both are short. Example with GridStepX 10: lengths 5 and 30 pass the first
        /// limit of 1, but 5 is under 11, so sym2 wins. Lengths 20 and 30 pass both limits, so sym1
        /// wins as the shorter.
        /// </summary>
        public IFigure FitIndicatorSymbol(IFigure sym1, IFigure sym2)
        {
            var len1 = GeometryHelper.GetIndicatorPivotLineLength(sym1);
            var len2 = GeometryHelper.GetIndicatorPivotLineLength(sym2);
            var gridPitchX = _design.Sheet.GridStepX;
            var err = gridPitchX * 0.1;
            if (len1 < err)
                return sym2;
            else if (len2 < err)
                return sym1;
            // The second threshold is one full grid step plus the tolerance.
            err = gridPitchX + err;
            if (len1 < err)
                return sym2;
            else if (len2 < err)
                return sym1;
            else if (len1 < len2)
                return sym1;
            else
                return sym2;
        }

        /// <summary>
        /// Re-attaches the end lines of a double-ring indicator to shield hook circles. The first
        /// and last child line segments of the original end at two anchors. For each inner match id
        /// not in delSchmMap, an anchor inside the hook's current circle decides which end of
        /// changeIndiF moves; anchor1 is checked first, so one hook moves at most one end. Both
        /// figures must be compound figures whose first and last children are line segments, and
        /// changeIndiF needs at least as many children as the original.
        /// </summary>
        public void ChangeShieldIndicatorGeomBySplice(SchmConn indiSchm, IFigure orgIndiF, IFigure changeIndiF,
                Dictionary<string, SchmConn> delSchmMap )
        {
            if (orgIndiF == null || changeIndiF == null)
                return;

            // Returns without change when the scheme has no inner matches.
            if (!indiSchm.ExistInnerMatchs)
                return;
            
            var orgIndiSym = orgIndiF as CompoundFigure;
            var changeIndiSym = changeIndiF as CompoundFigure;
            var size = orgIndiSym.Figures.Count;
            var hori1 = orgIndiSym.Figures[0] as ILineSegment;
            var hori2 = orgIndiSym.Figures[size-1] as ILineSegment;
            var anchor1 = new PointD(hori1.X2, hori1.Y2);
            var anchor2 = new PointD(hori2.X2, hori2.Y2);
            var changeHori1 = changeIndiSym.Figures[0] as ILineSegment;
            var changeHori2 = changeIndiSym.Figures[size - 1] as ILineSegment;

            foreach ( var changedGSchmId in indiSchm.InnerMatchIds.Keys )
            {
                if ( delSchmMap.ContainsKey(changedGSchmId))
                    continue;

                var gshield = CircuitFindHelper.FindFigure( _design, changedGSchmId,
                        CircuitLayerCategory.GHookShield) as ICircle;
                var changedGshield = gshield;
                // For a hook being dragged, the target centre comes from its ghost circle, while
                // the containment test still uses the hook's current circle.
                if (AppHelper.ContainsController(_design, changedGSchmId))
                    changedGshield = AppHelper.GhostFigureInController(_design, changedGSchmId) as ICircle;

                if (GeometryUtil.IsPointInCircle(anchor1, gshield))
                {
                    changeHori1.X2 = changedGshield.CenterX;
                    changeHori1.Y2 = changedGshield.CenterY;
                }
                else if (GeometryUtil.IsPointInCircle(anchor2, gshield))
                {
                    changeHori2.X2 = changedGshield.CenterX;
                    changeHori2.Y2 = changedGshield.CenterY;
                }
            }

            // Bounding boxes are refreshed because the line ends were edited in place.
            changeIndiF.SetBoundBoxes();
        }
        
        /// <summary>
        /// Groups the multicore's segments by their parent wire scheme. Each segment contributes
        /// its ghost when one exists in _ghostSegments, and otherwise the original figure from the
        /// connection layer. The original always goes into OriginWireSegmentMap, keyed by
        /// UniqueName. Each parent wire gets a new SchmConn that collects the ids of the chosen
        /// segments.
        /// </summary>
        public ConcernWireInfo ReGenInfo( SchmConn multicoreSchm )
        {
            var segmentSchmIds = FindQueries.SegmentSchmIds(_design, multicoreSchm);
            var wireSegments = new List<IFigure>();
            var wireSchmMap = new Dictionary<string,SchmConn>();
            var originWireSegMap = new Dictionary<string, IFigure>();
            var wsgPerWireSchmMap = new Dictionary<string,List<IFigure>>();

            foreach ( var segSchmId in segmentSchmIds )
            {
                var parentSchmId = FindQueries.ParentSchmId(_design, segSchmId );
                // A fresh SchmConn is made on every iteration but kept only for a parent seen for
                // the first time. Otherwise the existing one is reused, so all segments of one
                // wire collect into a single SchmConn.
                var wireSchm = new SchmConn();
                if (wireSchmMap.ContainsKey(parentSchmId))
                {
                    wireSchm = wireSchmMap[parentSchmId];
                }
                else 
                {
                    wireSchmMap.Add(parentSchmId, wireSchm);
                    wsgPerWireSchmMap.Add(parentSchmId, new List<IFigure>());
                }

                var originSeg = CircuitFindHelper.FindFigure(_design, segSchmId,
                        CircuitLayerCategory.Connection);
                // Dictionary.Add throws if two segments share a UniqueName.
                originWireSegMap.Add(originSeg.UniqueName, originSeg);

                if ( _ghostSegments.ContainsKey(segSchmId))
                {
                    var ghostSeg = _ghostSegments[segSchmId];
                    // The ghost's own UniqueName is recorded as the child id, not segSchmId.
                    wireSchm.AddChildId(ghostSeg.UniqueName);
                    wireSegments.Add( ghostSeg );
                    wsgPerWireSchmMap[parentSchmId].Add(ghostSeg);
                }
                else
                {
                    wireSchm.AddChildId(segSchmId);
                    wireSegments.Add( originSeg );
                    wsgPerWireSchmMap[parentSchmId].Add(originSeg);
                }
            }

            // WireSchmMap is re-keyed with newly generated ids, while SegmentsPerWireSchmMap keeps
            // the parent scheme ids. The two maps therefore cannot be matched by key.
            var wireSchmMap2 = new Dictionary<string, SchmConn>();
            foreach (var wsm in wireSchmMap)
                wireSchmMap2.Add(Generator.NewId(), wsm.Value );

            var cwi = new ConcernWireInfo
            {
                WireSegments = wireSegments,
                WireSchmMap = wireSchmMap2,
                OriginWireSegmentMap = originWireSegMap,
                SegmentsPerWireSchmMap = wsgPerWireSchmMap
            };

            return cwi;
        }

        /// <summary>
        /// Builds a symbol from a pivot line and its orientation. Rays from the pivot centre along
        /// the axis are intersected with every segment, and each wire group contributes the
        /// crossing point nearest to the pivot centre. Those anchors, sorted along the axis, go to
        /// IndicatorSymbol. Returns null when any anchor lies within an eighth of GridStepX of any
        /// segment endpoint.
        /// </summary>
        public IFigure GenerateIndicatorSymbol(Create.MulticoreCreator mc,
            Pair<bool, ILineSegment> igi, Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap )
        {
            var mt = mc.MulticoreType;
            var numOfWireGroups = wireSegmentsPerWireSchmMap.Count;
            var rayPair = RayPair(igi);
            var ray1 = rayPair.FirstItem;
            var ray2 = rayPair.SecondItem;
            var horIndicator = igi.FirstItem;
            var groupCps = new List<List<PointD>>();
            var allCps = new List<PointD>();
            foreach (var wsgList in wireSegmentsPerWireSchmMap.Values)
            {
                var ownCps = new List<PointD>();
                foreach (var wsg in wsgList)
                {
                    var seg = wsg as ILineSegment;
                    // All endpoints are gathered here, whether or not the segment is hit, for the
                    // endpoint check at the end.
                    allCps.Add(new PointD(seg.X1, seg.Y1));
                    allCps.Add(new PointD(seg.X2, seg.Y2));
                    // ray1 is tried first and ray2 only when it misses, so each segment
                    // contributes at most one point; the tolerance is 0.0001.
                    var p = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray1.Origin, ray1.Direction,
                            seg.X1, seg.Y1, seg.X2, seg.Y2, 0.0001);
                    if (p.IsEmpty)
                        p = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray2.Origin, ray2.Direction, 
                                seg.X1, seg.Y1, seg.X2, seg.Y2, 0.0001);
                    if (!p.IsEmpty)
                    {
                        // Double-ring hits are snapped on both axes. Other types keep the
                        // coordinate along the indicator axis and snap only the perpendicular one.
                        if (mt == EntityType.IndicatorDoubleRing )
                            ownCps.Add(Snap(p));
                        else
                            ownCps.Add(Snap(p, horIndicator));
                    }
                }

                if (ownCps.Count > 1)
                {
                    if (horIndicator)
                        ownCps.Sort(mc.CompareX);
                    else
                        ownCps.Sort(mc.CompareY);
                }

                // Groups with no hit are dropped, so groupCps holds only non-empty lists, as
                // ClosestPoint requires.
                if (ownCps.Count > 0)
                    groupCps.Add(ownCps);
            }

            // Groups are also ordered along the axis, which sets the order in which anchors are
            // gathered before they are sorted again.
            if (horIndicator)
                groupCps.Sort(mc.CompareX);
            else
                groupCps.Sort(mc.CompareY);

            var anchors = new List<PointD>();

            var X1PivotL = igi.SecondItem;
            var cxCp = X1PivotL.CenterX;
            var cyCp = X1PivotL.CenterY;
            var lenOfGroupCpList = groupCps.Count;
            // When no segment is crossed, anchors stays empty; the endpoint check then passes and
            // IndicatorSymbol receives an empty list.
            if (lenOfGroupCpList >= 1)
            {
                for (int i = 0; i < lenOfGroupCpList; ++i)
                {
                    var closestCp = ClosestPoint(cxCp, cyCp, groupCps[i]);
                    anchors.Add(closestCp);
                }

                if (horIndicator)
                    anchors.Sort(mc.CompareX);
                else
                    anchors.Sort(mc.CompareY);
            }

            // Example with GridStepX 10: the tolerance is 1.25, so an anchor at (40, 21) rejects
            // the symbol if any segment ends at (40, 20).
            var innerGridPitch = _design.Sheet.GridStepX * 0.125;
            foreach ( var allCp in allCps )
            {
                foreach ( var anchor in anchors )
                {
                    if (GeometryUtil.AreEqual(allCp, anchor, innerGridPitch))
                    {
                        return null;
                    }
                }
            }
            
            // IndicatorSymbol receives the opposite of the pivot's horizontal flag.
            var newIndiF = mc.IndicatorSymbol(anchors, !horIndicator);
            return newIndiF;
        }
        
        /// <summary>
        /// Places a new symbol at a point. The point is snapped to the grid, and horizontal and
        /// vertical pivot lines two grid steps long are centred on it. Both orientations are tried;
        /// FitIndicatorSymbol chooses if both succeed, otherwise the one that succeeded is
        /// returned, or null. Example with steps of 10: a pivot at (40, 20) gives (30, 20)–(50, 20)
        /// and (40, 10)–(40, 30).
        /// </summary>
        public IFigure GenerateIndicatorSymbol(Create.MulticoreCreator mc, PointD pivot,
                Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap )
        {
            var gridPitchX = _design.Sheet.GridStepX;
            var gridPitchY = _design.Sheet.GridStepY;
            var px = GeometryUtil.SnapToGrid(pivot.X, gridPitchX);
            var py = GeometryUtil.SnapToGrid(pivot.Y, gridPitchY);

            var horLs = new LineSegment(px - gridPitchX, py, px + gridPitchX, py);
            var verLs = new LineSegment(px, py - gridPitchY, px, py + gridPitchY);

            var horIndiF = GenerateIndicatorSymbol(mc,
                new Pair<bool, ILineSegment>(true, horLs), wireSegmentsPerWireSchmMap);
            var verIndiF = GenerateIndicatorSymbol(mc,
                new Pair<bool, ILineSegment>(false, verLs), wireSegmentsPerWireSchmMap);

            if ( horIndiF != null && verIndiF != null )
            {
                var newIndiF = FitIndicatorSymbol(horIndiF, verIndiF);
                return newIndiF;
            }
            else if (horIndiF != null)
                return horIndiF;
            else if (verIndiF != null)
                return verIndiF;

            return null;
        }

        /// <summary>
        /// Returns a pair of (pivot line is close to horizontal, pivot line). The flag is false for
        /// vertical, slanted or zero-length lines.
        /// </summary>
        public Pair<bool, ILineSegment> IndicatorGeomInfo(IFigure indi, EntityType mt)
        {
            var multicoreS = indi as CompoundFigure;
            var pivotLine = IndicatorPivotLine(multicoreS, mt);
            var horIndicator = CloseToHorizontal(pivotLine);

            return new Pair<bool, ILineSegment>(horIndicator, pivotLine);
        }

        public Pair<Ray2D, Ray2D> RayPair(Pair<bool, ILineSegment> igi)
        {
            var X2PivotL = igi.SecondItem;
            return RayPair(new PointD(X2PivotL.CenterX, X2PivotL.CenterY), igi.FirstItem );
        }

        /// <summary>
        /// Horizontal gives rays toward -X and then +X; vertical gives rays toward +Y and then -Y.
        /// Both rays start at cp.
        /// </summary>
        public Pair<Ray2D, Ray2D> RayPair(PointD cp, bool horizontal)
        {
            if (horizontal)
            {
                var ray1 = new Ray2D
                {
                    Direction = new Vector2D(-1.0, 0.0),
                    Origin = new Vector2D(cp.X, cp.Y)
                };
                var ray2 = new Ray2D
                {
                    Direction = new Vector2D(1.0, 0.0),
                    Origin = new Vector2D(cp.X, cp.Y)
                };

                return new Pair<Ray2D, Ray2D>(ray1, ray2);
            }
            else
            {
                var ray1 = new Ray2D
                {
                    Direction = new Vector2D(0.0, 1.0),
                    Origin = new Vector2D(cp.X, cp.Y)
                };
                var ray2 = new Ray2D
                {
                    Direction = new Vector2D(0.0, -1.0),
                    Origin = new Vector2D(cp.X, cp.Y)
                };

                return new Pair<Ray2D, Ray2D>(ray1, ray2);
            }
        }

        /// <summary>
        /// Expects a non-empty list. A single point is returned directly; otherwise it returns the
        /// first point at the smallest distance from (cx, cy), so ties keep the earlier point.
        /// </summary>
        PointD ClosestPoint(double cx, double cy, List<PointD> points)
        {
            var numOfPoints = points.Count;
            if (points.Count == 1)
                return points[0];

            var minDist = double.MaxValue;
            var minIndex = -1;
            for (int i = 0; i < numOfPoints; ++i)
            {
                var cp = points[i];
                var dist = GeometryUtil.GetDistance(cx, cy, cp.X, cp.Y);
                if (dist < minDist)
                {
                    minDist = dist;
                    minIndex = i;
                }
            }

            return points[minIndex];
        }

        /// <summary>
        /// True when a path handled the indicator (FirstItem) but produced no figure; Update then
        /// may start from a copy of the original.
        /// </summary>
        bool EnableCopy( Pair<bool, IFigure> retInfo )
        {
            if (retInfo.FirstItem && retInfo.SecondItem == null)
                return true;

            return false;
        }

        /// <summary>
        /// Wire-driven update. Returns (false, null) when the indicator itself has a controller,
        /// leaving it to ChangedIndicatorBySelf. Otherwise it finds which original segments the
        /// pivot rays cross, and returns (true, null) if none of them has a ghost. For moved
        /// segments, the rays are shifted by RayMoveVec and intersected with the ghosts again, and
        /// the untouched anchors shift by the same vector. If the span and the shift stay unchanged
        /// it returns (true, null); otherwise it returns a symbol built from the outermost anchors.
        /// </summary>
        Pair<bool, IFigure> ChangedIndicatorByWires(Create.MulticoreCreator mc, ConcernWireInfo cwi,
            string indicatorSchmId)
        {
            if (AppHelper.ContainsController(_design, indicatorSchmId))
                return new Pair<bool, IFigure>(false, null);

            var orgIndiF = CircuitFindHelper.FindFigure(_design,
                    indicatorSchmId, CircuitLayerCategory.MulticoreSchemeIndicator);
            var mt = mc.MulticoreType;
            var igi = IndicatorGeomInfo(orgIndiF, mt);
            var horIndicator = igi.FirstItem;
            var numOfWireGroups = cwi.SegmentsPerWireSchmMap.Count;
            var rayPair = RayPair(igi);
            var ray1 = rayPair.FirstItem;
            var ray2 = rayPair.SecondItem;
            var rays = new List<Ray2D>() {ray1, ray2};

            var segAnchorMap = new Dictionary<string, PointD>();
            
            var orgMathSegmentMap = new Dictionary<string, IFigure>();
            var mathGhostSegmentMap = new Dictionary<string, IFigure>();
            var mathSegmentMap = new Dictionary<string, IFigure>();
            
            // Each crossed original segment is recorded in three maps keyed by UniqueName: its
            // anchor, the crossed originals, and the current crossed figures.
            foreach (var orgSegment in cwi.OriginWireSegmentMap.Values)
            {
                var seg = orgSegment;
                var X2PivotL = seg as ILineSegment;

                var p = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray1.Origin, ray1.Direction,
                        X2PivotL.X1, X2PivotL.Y1, X2PivotL.X2, X2PivotL.Y2, 0.0001);
                if (p.IsEmpty)
                    p = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray2.Origin, ray2.Direction, 
                            X2PivotL.X1, X2PivotL.Y1, X2PivotL.X2, X2PivotL.Y2, 0.0001);
                if (!p.IsEmpty)
                {
                    if (mt == EntityType.IndicatorDoubleRing )
                        segAnchorMap.Add(seg.UniqueName, Snap(p));
                    else
                        segAnchorMap.Add(seg.UniqueName, Snap(p, horIndicator));
                    orgMathSegmentMap.Add(seg.UniqueName, seg);
                    mathSegmentMap.Add(seg.UniqueName, seg);
                }
            }

            int numOfMathWithGhostSegments = 0;
            foreach (var keyValue in orgMathSegmentMap)
            {
                var segmentSchmId = keyValue.Key;
                // Ghosts are looked up by UniqueName, the same key used in orgMathSegmentMap.
                if (_ghostSegments.ContainsKey(segmentSchmId))
                {
                    var ghostSegment = _ghostSegments[segmentSchmId];
                    mathGhostSegmentMap.Add(segmentSchmId, ghostSegment);
                    ++numOfMathWithGhostSegments;
                }
            }
            // No crossed segment moves, so the indicator is reported as handled without a new
            // figure.
            if (numOfMathWithGhostSegments == 0)
            {
                _design.App.AppendDbgTxt("numOfMathWithGhostSegments == 0");
                return new Pair<bool, IFigure>(true, null);
            }

            var OldOfCps = segAnchorMap.Count;
            
            var horL = igi.FirstItem;
            // The span along the indicator axis before moving: the X range for horizontal
            // indicators and the Y range for vertical ones.
            var oldlimit = MinMaxLimit(segAnchorMap.Values, horL);
            var oldMinLimit = oldlimit.FirstItem;
            var oldMaxLimit = oldlimit.SecondItem;

            foreach ( var kv in mathGhostSegmentMap )
            {
                var segSchmId = kv.Key;

                // Each moved segment loses its old anchor and is replaced by its ghost in
                // mathSegmentMap. notMatchAnchors below then holds only the anchors of segments
                // that stay in place.
                if (mathSegmentMap.ContainsKey(segSchmId) )
                {
                    segAnchorMap.Remove(segSchmId);
                    mathSegmentMap.Remove(segSchmId);
                    mathSegmentMap.Add(segSchmId, kv.Value );
                }
            }

            var notMatchAnchors = new List<PointD>(segAnchorMap.Values);
            var pivotP1 = new PointD(ray1.Origin.X, ray1.Origin.Y );
            // ray1's origin, the pivot centre, is the reference point. The axis flag is !horL, so
            // a horizontal indicator only shifts along Y and a vertical one only along X.
            var move = RayMoveVec(orgMathSegmentMap.Values, mathSegmentMap.Values,
                                  rays, pivotP1, !horL );

            // The rays and the fixed anchors shift by the same vector, so all anchors stay
            // consistent with the moved pivot before the ghosts are intersected.
            ray1.Origin.X += move.X;
            ray1.Origin.Y += move.Y;
            ray2.Origin.X += move.X;
            ray2.Origin.Y += move.Y;

            OldOfCps = notMatchAnchors.Count;
            for (int i = 0; i < OldOfCps; ++i)
            {
                var p = notMatchAnchors[i];
                var x = p.X;
                var y = p.Y;
                x += move.X;
                y += move.Y;
                notMatchAnchors[i] = new PointD(x, y);
            }
                
            // Ghosts that the shifted rays miss contribute no anchor.
            foreach (var wsg in mathGhostSegmentMap.Values)
            {
                var seg = wsg;
                var X2PivotL = seg as ILineSegment;

                var p = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray1.Origin, ray1.Direction,
                        X2PivotL.X1, X2PivotL.Y1, X2PivotL.X2, X2PivotL.Y2, 0.0001);
                if (p.IsEmpty)
                {
                    p = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray2.Origin, ray2.Direction, 
                            X2PivotL.X1, X2PivotL.Y1, X2PivotL.X2, X2PivotL.Y2, 0.0001);
                }
                if (!p.IsEmpty)
                {
                    if (mt == EntityType.IndicatorDoubleRing )
                        notMatchAnchors.Add(Snap(p));
                    else
                        notMatchAnchors.Add(Snap(p, horIndicator));
                }
            }

            var newlimit = MinMaxLimit(notMatchAnchors, horL);
            var newMinLimit = newlimit.FirstItem;
            var newMaxLimit = newlimit.SecondItem;

            // Example with GridStepX 10: a move of (0, 0.5) is under the threshold of 1, so with
            // an unchanged span the result is "not changed".
            var innerGridPitch = _design.Sheet.GridStepX * 0.1;

            var absDx = Math.Abs(move.X);
            var absDy = Math.Abs(move.Y);
            var diffMove = absDx < innerGridPitch && absDy < innerGridPitch;
            if (GeometryUtil.AreEqual(oldMinLimit, newMinLimit, 0.0001)
                && GeometryUtil.AreEqual(oldMaxLimit, newMaxLimit, 0.0001) && diffMove )
            {
                _design.App.AppendDbgTxt(MenuStrings.IndicatorNotChanged);
                return new Pair<bool, IFigure>(true, null);
            }

            if (horL)
            {
                notMatchAnchors.Sort(mc.CompareX);
            }
            else
            {
                notMatchAnchors.Sort(mc.CompareY);
            }

            // for wire's tail connection point
            OldOfCps = notMatchAnchors.Count;
            // With more than two anchors, only the two extremes along the axis are kept; for
            // example, sorted X values 10, 20, 30 become 10 and 30.
            if ( OldOfCps > 2 )
            {
                notMatchAnchors = new List<PointD>()
                {
                    notMatchAnchors[0], notMatchAnchors[OldOfCps-1]
                };
            }
            var newIndiF = mc.IndicatorSymbol(notMatchAnchors, !horL);
            return new Pair<bool, IFigure>(true, newIndiF);
        }

        /// <summary>
        /// Works out how far the indicator's rays move. If every crossed original segment is
        /// controlled and able to move as a body, it uses the selection's total grid movement on
        /// the checked axis only. If FixedIndicator holds, the result is zero. Otherwise the pivot
        /// coordinate is pulled to one grid step inside the union of the bounds of the original and
        /// current crossed segments, on the side of the nearer half.
        /// </summary>
        Vector2D RayMoveVec( IEnumerable<IFigure> orgCollideSegments,
                IEnumerable<IFigure> toBeBondedSegments,
                IEnumerable<Ray2D> rays, PointD cp,
                bool checkIsXAxis)
        {
            double dx = 0.0;
            double dy = 0.0;

            if (BodyMoveWithAllCollideWireSegments(orgCollideSegments))
            {
                if (checkIsXAxis)
                    dx = _selSvc.FigureMoveOffset.TotalGridLogicalMovement.X;
                else
                    dy = _selSvc.FigureMoveOffset.TotalGridLogicalMovement.Y;

                return new Vector2D(dx, dy);
            }
            
            if (FixedIndicator(orgCollideSegments, toBeBondedSegments, rays))
                return new Vector2D(0.0, 0.0);

            // Bnd requires every item to be an ILineSegment.
            var orgBnd = Bnd(orgCollideSegments);
            var moveBnd = Bnd(toBeBondedSegments);
            var cxy = cp.X;
            if (!checkIsXAxis)
                cxy = cp.Y;
            var gridPitchX = _design.Sheet.GridStepX;
            var newBnd = Union(orgBnd, moveBnd);

            if (checkIsXAxis)
            {
                // Example on X with GridStepX 10: the union spans 100 to 200 and a pivot at 120 is
                // below the centre 150, so dx = 100 + 10 - 120 = -10. A pivot at 180 gives dx =
                // 200 - 10 - 180 = 10.
                if (cxy < newBnd.CenterX)
                {
                    dx = newBnd.Left + gridPitchX - cxy;
                }
                else
                {
                    dx = newBnd.Right - gridPitchX - cxy;
                }
            }
            else
            {
                // The Y branch uses the Bottom and Top of the union and also steps by GridStepX.
                if (cxy < newBnd.CenterY)
                {
                    dy = newBnd.Bottom + gridPitchX - cxy;
                }
                else
                {
                    dy = newBnd.Top - gridPitchX - cxy;
                }
            }

            return new Vector2D(dx, dy);
        }

        /// <summary>
        /// True only when every segment has a controller and no non-null controller forbids body
        /// movement. An empty sequence gives true, and the loop stops at the first segment that
        /// fails.
        /// </summary>
        bool BodyMoveWithAllCollideWireSegments(IEnumerable<IFigure> orgCollideSegments)
        {
            var canBodyMove = true;
            foreach (var seg in orgCollideSegments)
            {
                if (!AppHelper.ContainsController(_design, seg.UniqueName))
                {
                    canBodyMove = false;
                    break;
                }

                var ctrler = AppHelper.Controller(_design, seg.UniqueName);
                if (ctrler != null && !ctrler.CanBodyMove )
                {
                    canBodyMove = false;
                    break;
                }
            }

            return canBodyMove;
        }

        /// <summary>
        /// The indicator stays in place when any crossed original segment has no controller, or
        /// when the unshifted rays still cross any current segment, ghost or original. Current
        /// figures that are not line segments are ignored.
        /// </summary>
        bool FixedIndicator(IEnumerable<IFigure> orgCollideSegments,
                IEnumerable<IFigure> toBeBondedSegments,
                IEnumerable<Ray2D> rays)
        {
            foreach (var orgSeg in orgCollideSegments)
            {
                if (!AppHelper.ContainsController(_design, orgSeg.UniqueName))
                    return true;
            }

            foreach ( var beforeSeg in toBeBondedSegments )
            {
                var lineSeg = beforeSeg as ILineSegment;
                if (lineSeg == null)
                    continue;

                foreach (var ray in rays)
                {
                    var CPoint = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray.Origin, ray.Direction,
                        lineSeg.X1, lineSeg.Y1, lineSeg.X2, lineSeg.Y2, 0.0001);
                    if (!CPoint.IsEmpty)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Chooses the X range or the Y range. An empty sequence gives (double.MaxValue,
        /// double.MinValue) from the helpers below.
        /// </summary>
        Pair<double, double> MinMaxLimit(IEnumerable<PointD> anchors,bool xAxis)
        {
            var innerGridPitch = _design.Sheet.GridStepX * 0.1;

            if (xAxis)
                return MinMaxLimitX(anchors);
            else
                return MinMaxLimitY(anchors);
        }

        /// <summary>
        /// A single pass that tracks the smallest and largest X.
        /// </summary>
        Pair<double, double> MinMaxLimitX(IEnumerable<PointD> anchors)
        {
            var minX = double.MaxValue;
            var maxX = double.MinValue;

            foreach ( var point in anchors )
            {
                if (point.X < minX)
                    minX = point.X;
                if (point.X > maxX)
                    maxX = point.X;
            }

            return new Pair<double, double>(minX, maxX);
        }

        /// <summary>
        /// A single pass that tracks the smallest and largest Y.
        /// </summary>
        Pair<double, double> MinMaxLimitY(IEnumerable<PointD> anchors)
        {
            var minY = double.MaxValue;
            var maxY = double.MinValue;

            foreach (var point in anchors)
            {
                if (point.Y < minY)
                    minY = point.Y;
                if (point.Y > maxY)
                    maxY = point.Y;
            }

            return new Pair<double, double>(minY, maxY);
        }

        /// <summary>
        /// Orders each segment's X ends so that ax &lt;= bx, then keeps the largest low end and the
        /// smallest high end over all segments. Subtracting cx shifts every difference equally, so
        /// cx does not change the result. Example: segments spanning 0–50 and 10–40 give (10, 40).
        /// An empty sequence gives (0, 0), and each item must be an ILineSegment.
        /// </summary>
        Pair<double, double> MostNearXPairFromCenter(double cx, IEnumerable<IFigure> segments)
        {
            var nearDx1 = 0.0;
            var nearDx2 = 0.0;
            var d1 = double.MinValue;
            var d2 = double.MaxValue;
            foreach (var seg in segments)
            {
                var ls = seg as ILineSegment;
                var ax = ls.X1;
                var bx = ls.X2;
                if (ax > bx)
                {
                    ax = ls.X2;
                    bx = ls.X1;
                }

                var d3 = ax - cx;
                var d4 = bx - cx;
                if (d3 > d1)
                {
                    d1 = d3;
                    nearDx1 = ax;
                }

                if (d4 < d2)
                {
                    d2 = d4;
                    nearDx2 = bx;
                }
            }

            return new Pair<double, double>(nearDx1, nearDx2);
        }

        /// <summary>
        /// The same as MostNearXPairFromCenter on Y: the largest low Y end and the smallest high Y
        /// end; an empty sequence gives (0, 0).
        /// </summary>
        Pair<double, double> MostNearYPairFromCenter(double cy, IEnumerable<IFigure> segments)
        {
            var nearDy1 = 0.0;
            var nearDy2 = 0.0;
            var d1 = double.MinValue;
            var d2 = double.MaxValue;
            foreach (var seg in segments)
            {
                var ls = seg as ILineSegment;
                var ay = ls.Y1;
                var by = ls.Y2;
                if (ay > by)
                {
                    ay = ls.Y2;
                    by = ls.Y1;
                }

                var d3 = ay - cy;
                var d4 = by - cy;
                if (d3 > d1)
                {
                    d1 = d3;
                    nearDy1 = ay;
                }

                if (d4 < d2)
                {
                    d2 = d4;
                    nearDy2 = by;
                }
            }

            return new Pair<double, double>(nearDy1, nearDy2);
        }

        /// <summary>
        /// Axis-aligned bounds over both endpoints of every segment, returned as Rectangle2D(minX,
        /// minY, width, height). Each item must be an ILineSegment.
        /// </summary>
        Rectangle2D Bnd(IEnumerable<IFigure> segments)
        {
            var minX = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            var minY = double.MaxValue;
            foreach (var seg in segments)
            {
                var ls = seg as ILineSegment;
                if (ls.X1 < minX)
                    minX = ls.X1;
                if (ls.X1 > maxX)
                    maxX = ls.X1;

                if (ls.X2 < minX)
                    minX = ls.X2;
                if (ls.X2 > maxX)
                    maxX = ls.X2;

                if (ls.Y1 < minY)
                    minY = ls.Y1;
                if (ls.Y1 > maxY)
                    maxY = ls.Y1;

                if (ls.Y2 < minY)
                    minY = ls.Y2;
                if (ls.Y2 > maxY)
                    maxY = ls.Y2;
            }

            return new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
        }
        
        /// <summary>
        /// Union takes the Y range from the smaller and larger of Top and Bottom of each box, so
        /// the result does not depend on which edge Rectangle2D treats as the minimum Y.
        /// </summary>
        Rectangle2D Union(Rectangle2D r1, Rectangle2D r2)
        {
            // Starts from r1's extent and widens it with r2's. Example: X ranges 0–10 and 5–20
            // give left 0 and width 20.
            var minX = r1.Left;
            var maxX = r1.Right;
            var minY = Math.Min(r1.Top, r1.Bottom);
            var maxY = Math.Max(r1.Top, r1.Bottom);
            if (r2.Left < minX)
                minX = r2.Left;
            if (r2.Right > maxX)
                maxX = r2.Right;
            if (Math.Min(r2.Top, r2.Bottom) < minY)
                minY = Math.Min(r2.Top, r2.Bottom);
            if (Math.Max(r2.Top, r2.Bottom) > maxY)
                maxY = Math.Max(r2.Top, r2.Bottom);


            return new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Handles an indicator that is itself being changed. Returns (false, null) unless the
        /// indicator has a controller or an entry in TobeUpdatedIndicators, and the
        /// TobeUpdatedIndicators entry wins over the controller's ghost. With a ghost it returns
        /// (true, figure); the figure is rebuilt around the ghost and may be null if no orientation
        /// fits.
        /// </summary>
        Pair<bool, IFigure> ChangedIndicatorBySelf(Create.MulticoreCreator mc, IFigure indi,
                Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap)
        {
            if (!AppHelper.ContainsController(_design, indi.UniqueName)
                && !TobeUpdatedIndicators.ContainsKey(indi.UniqueName))
            {
                return new Pair<bool, IFigure>(false, null);
            }
            
            IFigure ghostFigure = null;
            if (TobeUpdatedIndicators.ContainsKey(indi.UniqueName))
            {
                ghostFigure = TobeUpdatedIndicators[indi.UniqueName];
            }
            else
            {
                var selSvc = _design.Presentor.SelectionService;
                var ctrler = selSvc.FigureControllers[indi.UniqueName];
                if (ctrler != null)
                {
                    ghostFigure = ctrler.GhostFigure;
                }
            }

            // No ghost means this path does not handle the indicator, so EnableCopy stays false
            // for it.
            if (ghostFigure == null)
                return new Pair<bool, IFigure>(false, null);

            var newIndiF = SelfChangedIndicatorByMoveItSelf(mc, ghostFigure, wireSegmentsPerWireSchmMap );

            return new Pair<bool, IFigure>(true, newIndiF);
        }

        /// <summary>
        /// Turns the pivot line ninety degrees about its centre, keeps its half length and flips
        /// the flag. Example: (0, 0)–(20, 0) has centre (10, 0) and half length 10, which gives
        /// (10, -10)–(10, 10) with the flag false. The direction comes from CloseToHorizontal, not
        /// from the stored flag, so a slanted line becomes horizontal.
        /// </summary>
        Pair<bool, ILineSegment> ReverseIndicatorGeomInfo(Pair<bool, ILineSegment> igi)
        {
            var X2PivotL = igi.SecondItem;
            var cx = X2PivotL.CenterX;
            var cy = X2PivotL.CenterY;
            var length = GeometryUtil.GetDistance(cx, cy, X2PivotL.X2, X2PivotL.Y2);
            var p1 = new PointD(0.0, 0.0);
            var p2 = new PointD(0.0, 0.0);
            if (CloseToHorizontal(igi.SecondItem))
            {
                p1.X = cx;
                p1.Y = cy - length;
                p2.X = cx;
                p2.Y = cy + length;
            }
            else
            {
                p1.X = cx - length;
                p1.Y = cy;
                p2.X = cx + length;
                p2.Y = cy;
            }

            var horizontalL = !igi.FirstItem;
            var pivotL = new LineSegment(p1, p2);
            return new Pair<bool, ILineSegment>(horizontalL, pivotL);
        }
        
        /// <summary>
        /// Pivot line for each type. Double ring uses the centres of the arcs at children 1 and 2,
        /// single ring those at children 0 and 1, and the line type uses child 2's line with every
        /// coordinate snapped to GridStepX. Other types give a zero-length line at the origin.
        /// </summary>
        ILineSegment IndicatorPivotLine(CompoundFigure indi, EntityType mt)
        {
            var p1 = new PointD(0.0, 0.0);
            var p2 = new PointD(0.0, 0.0);
            switch (mt)
            {
                case EntityType.IndicatorDoubleRing:
                    p1.X = ((indi.Figures[1]) as ArcFigure).CenterX;
                    p1.Y = ((indi.Figures[1]) as ArcFigure).CenterY;
                    p2.X = ((indi.Figures[2]) as ArcFigure).CenterX;
                    p2.Y = ((indi.Figures[2]) as ArcFigure).CenterY;
                    break;
                case EntityType.IndicatorSingleRing:
                    p1.X = ((indi.Figures[0]) as ArcFigure).CenterX;
                    p1.Y = ((indi.Figures[0]) as ArcFigure).CenterY;
                    p2.X = ((indi.Figures[1]) as ArcFigure).CenterX;
                    p2.Y = ((indi.Figures[1]) as ArcFigure).CenterY;
                    break;
                case EntityType.IndicatorLine:
                    var pivotL = indi.Figures[2] as ILineSegment;
                    var gridPitchX = _design.Sheet.GridStepX;
                    p1.X = GeometryUtil.SnapToGrid(pivotL.X1, gridPitchX);
                    p1.Y = GeometryUtil.SnapToGrid(pivotL.Y1, gridPitchX);
                    p2.X = GeometryUtil.SnapToGrid(pivotL.X2, gridPitchX);
                    p2.Y = GeometryUtil.SnapToGrid(pivotL.Y2, gridPitchX);
                    break;
            }

            return new LineSegment(p1, p2);
        }

        /// <summary>
        /// Example with GridStepX 10: Y values 20 and 20.5 differ by less than 1 and X values 10
        /// and 30 differ, so the result is true; a vertical line gives false.
        /// </summary>
        bool CloseToHorizontal(ILineSegment ls)
        {
            var innerGridPitch = _design.Sheet.GridStepX*0.1;
            if (GeometryUtil.AreEqual(ls.Y1, ls.Y2, innerGridPitch)
                && !GeometryUtil.AreEqual(ls.X1, ls.X2, innerGridPitch))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only double-ring indicators with inner matches get their end lines spliced onto shield
        /// hooks.
        /// </summary>
        bool CanChangeShieldIndicatorHook(SchmConn indiSchm, EntityType mt)
        {
            if (mt != EntityType.IndicatorDoubleRing)
                return false;

            if (!indiSchm.ExistInnerMatchs)
                return false;

            return true;
        }

        /// <summary>
        /// Snaps both coordinates with GridStepX, including Y.
        /// </summary>
        PointD Snap(PointD p)
        {
            var gridPitchX = _design.Sheet.GridStepX;
            var px = GeometryUtil.SnapToGrid(p.X, gridPitchX);
            var py = GeometryUtil.SnapToGrid(p.Y, gridPitchX);

            return new PointD(px, py);
        }

        /// <summary>
        /// Keeps the coordinate along the indicator axis and snaps the other one: a horizontal
        /// indicator keeps X and snaps Y, and a vertical one snaps X and keeps Y. GridStepX is used
        /// in both cases.
        /// </summary>
        PointD Snap(PointD p, bool horiAxisIndicator)
        {
            var gridPitchX = _design.Sheet.GridStepX;
            var px = GeometryUtil.SnapToGrid(p.X, gridPitchX);
            var py = GeometryUtil.SnapToGrid(p.Y, gridPitchX);

            if( horiAxisIndicator )
                return new PointD(p.X, py);

            return new PointD(px, p.Y);
        }
    }

}
