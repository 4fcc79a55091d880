/*
 * Recomputes the direction indicators of one multicore so they follow ghost segments and
 * controllers, and returns undoable actions rather than editing the drawing directly. Do finds the
 * multicore schematic and builds a ConcernWireInfo that groups its net segments by parent wire,
 * using the ghost in place of any segment that has one. It then runs Update for every matched
 * indicator that is not excluded. Update weighs a candidate rebuilt from the indicator's own ghost
 * against one re-fitted to the moved wires. It also re-attaches shield hooks to inner anchors and
 * queues follow-text moves plus a ChangeFigureAction. The geometry casts rays both ways from the
 * indicator's pivot center along its axis, snaps the hits to the grid and passes them to
 * MulticoreCreator.IndicatorSymbol.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// Keeps state for one regeneration pass: Do fills _cwi and _actions, and Update and its
    /// helpers read and append to them.
    /// </summary>
    public class IndicatorReGenerator 
    {

        private readonly ICircuitDesign _design;
        private readonly string _multicoreSchmId;
        private readonly CacheProjectManager _cachePrjMgr;
        /// <summary>
        /// Ghost figures keyed by original segment. ReGenInfo looks them up by segment schematic id
        /// and ChangedIndicatorByWires by figure unique name, so a ghost is used on both paths only
        /// when those two keys agree.
        /// </summary>
        private readonly Dictionary<string, IFigure> _ghostSegments;
        private readonly ISelectionService _selSvc;
        /// <summary>
        /// Layer named after CircuitLayerCategory.DIRECTION, where indicator figures are searched;
        /// every ChangeFigureAction is given this layer.
        /// </summary>
        private readonly ILayer _mcLayer;
        /// <summary>
        /// Built by Do through ReGenInfo before any Update runs; Update reads its per-wire segment
        /// map.
        /// </summary>
        private ConcernWireInfo _cwi;
        /// <summary>
        /// Actions are appended in order of generation, and Do returns this same list, so a second
        /// Do on one instance appends to it.
        /// </summary>
        private List<AbstractAction> _actions;

        /// <summary>
        /// Takes the multicore id and ghost map from the regen info, and caches the selection
        /// service and DIRECTION layer that every queued action needs.
        /// </summary>
        public IndicatorReGenerator(ICircuitDesign design, IndicatorReGenInfo iri, CacheProjectManager cpm)
        {
            _design = design;
            _multicoreSchmId = iri.MulticoreSchmId;
            _ghostSegments = iri.GhostSegments;
            _cachePrjMgr = cpm;
            
            _actions = new List<AbstractAction>();
            _selSvc = _design.Presentor.SelectionService;
            _mcLayer = _design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.DIRECTION.ToString());

            TobeUpdatedIndicators = new Dictionary<string, IFigure>();
            NoNeedUpdatedIndicators = new Dictionary<string, int>();
        }

        /// <summary>
        /// Sets only the design and the three collections. The multicore id, ghost map, cache
        /// manager, selection service and layer stay null, and because they are readonly nothing
        /// can set them afterwards.
        /// </summary>
        public IndicatorReGenerator(ICircuitDesign design)
        {
            _design = design;
            _actions = new List<AbstractAction>();
            TobeUpdatedIndicators = new Dictionary<string, IFigure>();
            NoNeedUpdatedIndicators = new Dictionary<string, int>();
        }

        /// <summary>
        /// Maps an indicator figure's unique name to a replacement figure. ChangedIndicatorBySelf
        /// prefers this entry over a controller's ghost, and an entry also stops Update from
        /// copying the indicator on the wire-driven path.
        /// </summary>
        public Dictionary<string, IFigure> TobeUpdatedIndicators { get; set; }
        /// <summary>
        /// Indicator schematic ids that Do skips entirely; only the keys are read here.
        /// </summary>
        public Dictionary<string, int> NoNeedUpdatedIndicators { get; set; }

        public List<AbstractAction> Do()
        {
            SchmConn copySchm = FindQueries.Schm(_design, _multicoreSchmId);
            // When no multicore is found, a fresh empty list is returned instead of the instance's
            // action list.
            if (copySchm == null) return new List<AbstractAction>();

            // Indicator ids are the keys of the multicore's MatchIds.
            List<string> indicatorIds = new List<string>(copySchm.MatchIds.Keys);
            Debug.Assert(indicatorIds.Count > 0);
            
            // Must run before the loop, because Update reads _cwi.
            _cwi = ReGenInfo(copySchm);
            List<IFigure> wireSegments = _cwi.WireSegments;
            Dictionary<string, SchmConn> wireSchmMap = _cwi.WireSchmMap;
            List<string> chldWireSchmIds = new List<string>(wireSchmMap.Keys);

            string entityId = FindQueries.EntityIdBySchm(_design, copySchm);
            EntityType mcType = (EntityType)copySchm.Type;
            // One creator is shared by all indicators. It provides the multicore type, the point
            // and list comparers, and the symbol builder used below.
            MulticoreCreator mc = new MulticoreCreator(_design, wireSegments, mcType, wireSchmMap);

            foreach (string indiSchmId in indicatorIds)
            {
                // Excluded ids produce no action at all, not even a follow-text move.
                if (NoNeedUpdatedIndicators.ContainsKey(indiSchmId)) continue;
                
                Update(mc, mcType, indiSchmId);
            }

            return _actions;
        }

        /// <summary>
        /// Picks the new figure for one indicator, optionally splices shield hooks, and queues the
        /// follow-text moves and the figure change.
        /// </summary>
        private void Update(MulticoreCreator mc, EntityType mt, string indicatorSchmId)
        {
            IFigure indiF = CircuitFindHelper.FindFigure(_design, indicatorSchmId, CircuitLayerCategory.DIRECTION);

            Dictionary<string, List<IFigure>> wireSchmPerSegmentsMap = _cwi.SegmentsPerWireSchmMap;

            // Each helper returns a pair. The flag says whether that path applied, and the figure
            // is the rebuilt indicator, or null when nothing new was built.
            var changedIndicatorBySelf = ChangedIndicatorBySelf(mc, indiF, wireSchmPerSegmentsMap);
            var changedIndicatorByWires = ChangedIndicatorByWires(mc, _cwi, indicatorSchmId);

            // The self-driven result replaces the wire-driven one whenever it produced a figure.
            IFigure changedF = changedIndicatorByWires.SecondItem;
            if (changedIndicatorBySelf.SecondItem != null)
                changedF = changedIndicatorBySelf.SecondItem;

            SchmConn indiSchm = FindQueries.Schm(_design, indicatorSchmId);
            // The shield-hook splice applies only to multicore terminals that have inner matches.
            if (CanChangeShieldIndicatorHook(indiSchm, mt))
            {
                // By C# precedence the copy happens when the self path applied without a figure,
                // or when the wire path did so and the indicator has no TobeUpdatedIndicators
                // entry. The copy gives the splice a figure to edit even though the body itself
                // did not move.
                if (EnableCopy(changedIndicatorBySelf) || EnableCopy(changedIndicatorByWires)
                    && !TobeUpdatedIndicators.ContainsKey(indicatorSchmId))
                    changedF = indiF.Copy();
                
                // An empty delete map means every inner match is considered.
                ChangeShieldIndicatorGeomBySplice(indiSchm, indiF, changedF, new Dictionary<string, SchmConn>());
            }
            
            ISelectionService selectionService = _design.Presentor.SelectionService;
            ILayer mcLayer = _design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.DIRECTION.ToString());

            // Null here means there is neither a candidate nor a copy, so nothing is queued for
            // this indicator.
            if (changedF != null)
            {
                // Follow texts are shifted by the pivot displacement between the old and new
                // figure.
                UpdateFollowTexts(mc, indiF, changedF, indiSchm);

                GraphicsUtil.CopyStyles(indiF, changedF);

                // When the indicator has a controller, a ControllerMaintainAction built from it
                // and both figures is attached to the change action.
                IFigureController fc = AppHelper.Controller(_design, indicatorSchmId);
                ControllerMaintainAction cma = null;
                if (fc != null)
                    cma = new ControllerMaintainAction(_selSvc, fc, indiF, changedF);

                _actions.Add(new ChangeFigureAction(indiF, changedF, _mcLayer, _selSvc, null)
                {
                    ControllerMaintainAction = cma
                });
            }
        }

        /// <summary>
        /// Moves the indicator's follow texts by the shift of the pivot center from the original
        /// figure to the updated one. Small shifts are ignored.
        /// </summary>
        private void UpdateFollowTexts(MulticoreCreator mc, IFigure orgIndicator, IFigure uptIndicator, SchmConn indicatorSchm)
        {
            if (orgIndicator == null || uptIndicator == null || indicatorSchm == null) return;

            // Both pivots are read with the multicore type, so both figures must have the child
            // layout that IndicatorPivotLine expects for that type.
            ILineSegment orgPivot = IndicatorPivotLine(orgIndicator as CompoundFigure, mc.MulticoreType);
            ILineSegment uptPivot = IndicatorPivotLine(uptIndicator as CompoundFigure, mc.MulticoreType);

            double orgCx = orgPivot.CenterX;
            double orgCy = orgPivot.CenterY;
            double uptCx = uptPivot.CenterX;
            double uptCy = uptPivot.CenterY;

            double dx = uptCx - orgCx;
            double dy = uptCy - orgCy;

            double gridStepX = _design.Sheet.GridStepX;
            // Example: a grid step of 10 gives a threshold of 1. A shift of (0.5, 0.8) is ignored,
            // while (10, 0) moves the texts.
            double toleranceThreshold = gridStepX * 0.1;
            if (Math.Abs(dx) < toleranceThreshold && Math.Abs(dy) < toleranceThreshold)
                return;

            foreach (string followTextId in indicatorSchm.FollowTexts.Values)
            {
                // Texts for which AppHelper.NotSelected is false are skipped, so only texts it
                // reports as unselected are moved.
                if (!AppHelper.NotSelected(_design, followTextId))
                    continue;

                // Follow texts live on the Symbol layer; an id with no figure there is skipped.
                IFigure f = CircuitFindHelper.FindFigure(_design, followTextId, CircuitLayerCategory.Symbol);
                if (f == null)
                    continue;

                // Every text gets the same vector, which keeps its offset from the indicator
                // pivot.
                MoveAction ma = new MoveAction(f as IMovable, new Vector2D(dx, dy));
                _actions.Add(ma);
            }
        }

        /// <summary>
        /// Rebuilds the indicator along its current axis and falls back to the perpendicular axis
        /// when the first attempt fails the anchor-overlap check. Unlike the by-move variant, it
        /// never compares the two orientations.
        /// </summary>
        public IFigure SelfChangedIndicator(MulticoreCreator mc, IFigure indiF, Dictionary<string, List<IFigure>> wireSchmPerSegmentsMap)
        {
            Pair<bool, ILineSegment> igi = IndicatorGeomInfo(indiF, mc.MulticoreType);
            IFigure retIndiF = GenerateIndicatorSymbol(mc, igi, wireSchmPerSegmentsMap);
            if (retIndiF == null)
            {
                igi = ReverseIndicatorGeomInfo(igi);
                retIndiF = GenerateIndicatorSymbol(mc, igi, wireSchmPerSegmentsMap);
            }
            if (retIndiF != null) GraphicsUtil.CopyStyles(indiF, retIndiF);

            return retIndiF;
        }

        /// <summary>
        /// Tries the current axis first. If that works, it also tries the perpendicular axis and
        /// lets FitIndicatorSymbol choose between the two. If the current axis fails, the
        /// perpendicular result is taken as is, so null means both axes failed.
        /// </summary>
        public IFigure SelfChangedIndicatorByMoveItSelf(MulticoreCreator mc, IFigure indiF, Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap)
        {
            Pair<bool, ILineSegment> igi = IndicatorGeomInfo(indiF, mc.MulticoreType);
            IFigure retIndiF = GenerateIndicatorSymbol(mc, igi, wireSegmentsPerWireSchmMap);

            if (retIndiF != null)
            {
                Pair<bool, ILineSegment> reverseIgi = ReverseIndicatorGeomInfo(igi);
                IFigure reverseIndiF = GenerateIndicatorSymbol(mc, reverseIgi, wireSegmentsPerWireSchmMap);

                if (reverseIndiF != null)
                    retIndiF = FitIndicatorSymbol(retIndiF, reverseIndiF);
            }
            else
            {
                igi = ReverseIndicatorGeomInfo(igi);
                retIndiF = GenerateIndicatorSymbol(mc, igi, wireSegmentsPerWireSchmMap);
            }
            
            if (retIndiF != null)
                GraphicsUtil.CopyStyles(indiF, retIndiF);

            return retIndiF;
        }

        /// <summary>
        /// Chooses between two candidates by pivot length against the grid step gs. A pivot shorter
        /// than 0.1·gs loses first, then one shorter than 1.1·gs, and otherwise the shorter pivot
        /// wins, with ties going to sym2.
        /// </summary>
        public IFigure FitIndicatorSymbol(IFigure sym1, IFigure sym2)
        {
            double len1 = GeometryHelper.GetIndicatorPivotLineLength(sym1);
            double len2 = GeometryHelper.GetIndicatorPivotLineLength(sym2);

            double gs = _design.Sheet.GridStepX;
            double lowerBound = gs * 0.1;

            // Example with gs 10: lengths 5 and 30 return sym2 at the second bound (5 < 11),
            // lengths 20 and 30 return sym1 as the shorter, and if both are under 1, sym2 comes
            // back.
            if (len1 < lowerBound)
                return sym2;

            if (len2 < lowerBound)
                return sym1;

            // The second bound is one grid step plus the tenth, so a pivot of about one step or
            // less loses to the other candidate.
            lowerBound = gs + lowerBound;
            if (len1 < lowerBound)
                return sym2;

            if (len2 < lowerBound)
                return sym1;

            if (len1 < len2)
                return sym1;

            return sym2;
        }

        /// <summary>
        /// Re-attaches the hook ends of a shield indicator to its inner anchor circles. The free
        /// ends (X2, Y2) of the original's first and last children are tested against each anchor
        /// circle, and the matching child of the changed figure is pointed at that anchor's current
        /// center.
        /// </summary>
        public void ChangeShieldIndicatorGeomBySplice(SchmConn indiSchm, IFigure orgIndiF, IFigure changeIndiF, Dictionary<string, SchmConn> delSchmMap)
        {
            if (orgIndiF == null || changeIndiF == null) return;
            if (!indiSchm.ExistInnerMatchs) return;

            CompoundFigure orgCptF = orgIndiF as CompoundFigure;
            CompoundFigure changeCptF = changeIndiF as CompoundFigure;

            // The changed figure is indexed with the original's child count, so both compound
            // figures are expected to share the same child layout with line segments at both ends.
            int cnt = orgCptF.Figures.Count;

            ILineSegment ols0 = orgCptF.Figures[0] as ILineSegment;
            ILineSegment olse = orgCptF.Figures[cnt - 1] as ILineSegment;
            PointD p0 = new PointD(ols0.X2, ols0.Y2);
            PointD pe = new PointD(olse.X2, olse.Y2);

            ILineSegment cls0 = changeCptF.Figures[0] as ILineSegment;
            ILineSegment clse = changeCptF.Figures[cnt - 1] as ILineSegment;

            foreach (string innerMatchId in indiSchm.InnerMatchIds.Keys)
            {
                // Anchors listed in delSchmMap are left out, so their hook ends keep the changed
                // figure's geometry.
                if (delSchmMap.ContainsKey(innerMatchId)) continue;

                ICircle circle = CircuitFindHelper.FindFigure(_design, innerMatchId, CircuitLayerCategory.Anchor) as ICircle;
                ICircle chdF = circle;
                // While an anchor has a controller, its ghost circle gives the target center. The
                // containment test still uses the committed circle, because the original hook ends
                // sit on it.
                if (AppHelper.ContainsController(_design, innerMatchId))
                    chdF = AppHelper.GhostFigureInController(_design, innerMatchId) as ICircle;

                // Once the first end matches an anchor, the last end is not tested against that
                // anchor, so each anchor moves at most one end.
                if (GeometryUtil.IsPointInCircle(p0, circle))
                {
                    cls0.X2 = chdF.CenterX;
                    cls0.Y2 = chdF.CenterY;
                }
                else if (GeometryUtil.IsPointInCircle(pe, circle))
                {
                    clse.X2 = chdF.CenterX;
                    clse.Y2 = chdF.CenterY;
                }
            }

            // Bounds are refreshed because the endpoints were edited in place.
            changeIndiF.SetBoundBoxes();
        }

        /// <summary>
        /// Groups the multicore's segment ids by parent wire and substitutes the ghost for any
        /// segment that has one. It packages four views: the flat list of effective segments, wire
        /// schematics under fresh ids, the committed Net figures keyed by unique name, and the
        /// effective segments per parent wire id.
        /// </summary>
        public ConcernWireInfo ReGenInfo(SchmConn multicoreSchm)
        {
            List<string> segmentSchmIds = FindQueries.SegmentSchmIds(_design, multicoreSchm);

            List<IFigure> wireSegments = new List<IFigure>();
            Dictionary<string, SchmConn> newWireSchmMap = new Dictionary<string, SchmConn>();
            Dictionary<string, IFigure> wireSegmentsMap = new Dictionary<string, IFigure>();
            Dictionary<string, List<IFigure>> newWireSchmSegmentsMap = new Dictionary<string, List<IFigure>>();
            
            foreach (string segId in segmentSchmIds)
            {
                string parentSchmId = FindQueries.ParentSchmId(_design, segId);
                // A new SchmConn is created on every pass but is stored only for a parent's first
                // segment; later segments of that parent reuse the stored one.
                SchmConn wireSchm = new SchmConn();

                if (newWireSchmMap.ContainsKey(parentSchmId)) wireSchm = newWireSchmMap[parentSchmId];
                else
                {
                    newWireSchmMap.Add(parentSchmId, wireSchm);
                    newWireSchmSegmentsMap.Add(parentSchmId, new List<IFigure>());
                }

                // A multicore groups net segments, which NetCreator puts on the Net layer.
                IFigure f = CircuitFindHelper.FindFigure(_design, segId, CircuitLayerCategory.Net);
                // Dictionary.Add throws if two segments resolve to figures with the same unique
                // name.
                wireSegmentsMap.Add(f.UniqueName, f);

                // The ghost replaces the original in the wire's child ids and in both segment
                // lists. OriginWireSegmentMap still holds the committed figure, which
                // ChangedIndicatorByWires needs to find where the indicator collided before the
                // move.
                if (_ghostSegments.ContainsKey(segId))
                {
                    IFigure gs = _ghostSegments[segId];
                    wireSchm.AddChildId(gs.UniqueName);
                    wireSegments.Add(gs);
                    newWireSchmSegmentsMap[parentSchmId].Add(gs);
                }
                else
                {
                    wireSchm.AddChildId(segId);
                    wireSegments.Add(f);
                    newWireSchmSegmentsMap[parentSchmId].Add(f);
                }
            }

            Dictionary<string, SchmConn> indiWireMap = new Dictionary<string,SchmConn>();

            // Keys of the returned wire map are freshly generated ids, not parent ids;
            // SegmentsPerWireSchmMap keeps the parent ids.
            foreach (KeyValuePair<string, SchmConn> kv in newWireSchmMap)
            {
                indiWireMap.Add(Generator.NewId(), kv.Value);
            }

            ConcernWireInfo cwi = new ConcernWireInfo()
            {
                WireSegments = wireSegments,
                WireSchmMap = indiWireMap,
                OriginWireSegmentMap = wireSegmentsMap,
                SegmentsPerWireSchmMap = newWireSchmSegmentsMap
            };
            
            return cwi;
        }

        /// <summary>
        /// Builds a symbol whose endpoints are, for each wire, the ray hit nearest the pivot
        /// center, with rays cast both ways along the axis flag. Returns null when any endpoint
        /// lies within an eighth of a grid step of any segment endpoint.
        /// </summary>
        public IFigure GenerateIndicatorSymbol(MulticoreCreator mc, Pair<bool, ILineSegment> igi, Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap)
        {
            EntityType mcType = mc.MulticoreType;
            int numWireSchms = wireSegmentsPerWireSchmMap.Count;
            Pair<Ray2D, Ray2D> rayPair = RayPair(igi);
            Ray2D ray0 = rayPair.FirstItem;
            Ray2D ray1 = rayPair.SecondItem;

            bool isXAxis = igi.FirstItem;

            List<List<PointD>> wireSegsPerWireSegmentList = new List<List<PointD>>();

            List<PointD> wireSegsAnchors = new List<PointD>();
            foreach (List<IFigure> wireSegments in wireSegmentsPerWireSchmMap.Values)
            {
                List<PointD> perWireSeg = new List<PointD>();
                foreach (IFigure f in wireSegments)
                {
                    ILineSegment ls = f as ILineSegment;
                    wireSegsAnchors.Add(new PointD(ls.X1, ls.Y1));
                    wireSegsAnchors.Add(new PointD(ls.X2, ls.Y2));

                    // The first ray is tried before the second, which is used only on a miss, so
                    // each segment yields at most one hit.
                    PointD p0 = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray0.Origin, ray0.Direction, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.0001);

                    if (p0.IsEmpty)
                        p0 = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray1.Origin, ray1.Direction, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.0001);

                    if (!p0.IsEmpty)
                    {
                        // Terminals snap both coordinates. Other types snap only the coordinate
                        // across the ray, which keeps the exact position along it.
                        if (mcType == EntityType.TypeMulticoreTerminal)
                        {
                            perWireSeg.Add(Snap(p0));
                        }
                        else
                        {
                            perWireSeg.Add(Snap(p0, isXAxis));
                        }
                    }   
                }

                // Hits of one wire are ordered along the ray axis with the creator's point
                // comparers.
                if (perWireSeg.Count > 1)
                {
                    if (isXAxis)
                        perWireSeg.Sort(new Comparison<PointD>(mc.CompareX));
                    else
                        perWireSeg.Sort(new Comparison<PointD>(mc.CompareY));
                }

                // Wires the rays miss contribute nothing, so the endpoint count equals the number
                // of wires hit.
                if (perWireSeg.Count > 0) wireSegsPerWireSegmentList.Add(perWireSeg);
            }

            // Orders whole wires along the axis with the creator's list comparers.
            if (isXAxis)
                wireSegsPerWireSegmentList.Sort(new Comparison<List<PointD>>(mc.CompareX));
            else
                wireSegsPerWireSegmentList.Sort(new Comparison<List<PointD>>(mc.CompareY));

            List<PointD> endPoints = new List<PointD>();

            double px = igi.SecondItem.CenterX;
            double py = igi.SecondItem.CenterY;

            int listCnt = wireSegsPerWireSegmentList.Count;
            if (listCnt >= 1)
            {
                for (int i = 0; i < listCnt; i++)
                {
                    // Example on a horizontal ray: with the pivot center at x 50 and a wire hit at
                    // x 30 and x 80, the hit at 30 is kept (distance 20 versus 30).
                    PointD p = ClosestPoint(px, py, wireSegsPerWireSegmentList[i]);
                    endPoints.Add(p);
                }
                if (isXAxis)
                    endPoints.Sort(new Comparison<PointD>(mc.CompareX));
                else
                    endPoints.Sort(new Comparison<PointD>(mc.CompareY));
            }

            // Example: a grid step of 10 gives 1.25, so an endpoint at (40, 20) next to a segment
            // end at (40, 21) makes this overload return null, and callers then try the other
            // axis.
            double tolnc = _design.Sheet.GridStepX * 0.125;
            foreach (PointD p0 in wireSegsAnchors)  //检查端点与线段端点有没有太重合
            {
                foreach (PointD ep in endPoints)
                {
                    if (GeometryUtil.AreEqual(p0, ep, tolnc))
                        return null;
                }
            }

            // The orientation flag given to the creator is the opposite of the ray-axis flag.
            IFigure retF = mc.IndicatorSymbol(endPoints, !isXAxis);

            return retF;
        }

        /// <summary>
        /// Tries a two-grid-step horizontal pivot and a two-grid-step vertical pivot through the
        /// snapped point. Keeps whichever succeeds, and uses FitIndicatorSymbol when both do.
        /// </summary>
        public IFigure GenerateIndicatorSymbol(MulticoreCreator mc, PointD pivot, Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap)
        {
            double gridStepX = _design.Sheet.GridStepX;
            double gridStepY = _design.Sheet.GridStepY;
            double sx = GeometryUtil.SnapToGrid(pivot.X, gridStepX);
            double sy = GeometryUtil.SnapToGrid(pivot.Y, gridStepY);

            // Example: for a snapped point (20, 50) and steps of 10, the pivots are
            // (10,50)-(30,50) and (20,40)-(20,60).
            LineSegment phl = new LineSegment(sx - gridStepX, sy, sx + gridStepX, sy);
            LineSegment pvl = new LineSegment(sx, sy - gridStepY, sx, sy + gridStepY);

            IFigure hSymbol = GenerateIndicatorSymbol(mc, new Pair<bool, ILineSegment>(true, phl), wireSegmentsPerWireSchmMap);
            IFigure vSymbol = GenerateIndicatorSymbol(mc, new Pair<bool, ILineSegment>(false, pvl), wireSegmentsPerWireSchmMap);

            if (hSymbol != null && vSymbol != null)
            {
                IFigure fitIndiF = FitIndicatorSymbol(hSymbol, vSymbol);
                return fitIndiF;
            }
            else if (hSymbol != null)
                return hSymbol;
            else if (vSymbol != null)
                return vSymbol;

            return null;
        }

        /// <summary>
        /// Pairs the pivot line with whether it is close to horizontal. That flag drives ray
        /// direction, snapping and sorting in the other helpers.
        /// </summary>
        public Pair<bool, ILineSegment> IndicatorGeomInfo(IFigure indi, EntityType mt)
        {
            CompoundFigure indiF = indi as CompoundFigure;
            ILineSegment indiPivotLine = IndicatorPivotLine(indiF, mt);

            bool xAxis = CloseToHorizontal(indiPivotLine);
            
            return new Pair<bool, ILineSegment>(xAxis, indiPivotLine);
        }

        public Pair<Ray2D, Ray2D> RayPair(Pair<bool, ILineSegment> igi)
        {
            ILineSegment indiPivotLine = igi.SecondItem;
            return RayPair(new PointD(indiPivotLine.CenterX, indiPivotLine.CenterY), igi.FirstItem);
        }

        /// <summary>
        /// Horizontal gives rays toward -X and then +X; otherwise the rays point toward +Y and then
        /// -Y. Both start at the same center, and callers try the first before the second.
        /// </summary>
        public Pair<Ray2D, Ray2D> RayPair(PointD cp, bool horizontal)
        {
            if (horizontal)
            {
                return new Pair<Ray2D, Ray2D>
                        (
                            new Ray2D() { Direction = new Vector2D(-1, 0), Origin = new Vector2D(cp.X, cp.Y) },
                            new Ray2D() { Direction = new Vector2D(1, 0), Origin = new Vector2D(cp.X, cp.Y) }
                        );
            }
            else
            {
                return new Pair<Ray2D, Ray2D>
                        (
                            new Ray2D() { Direction = new Vector2D(0, 1), Origin = new Vector2D(cp.X, cp.Y) },
                            new Ray2D() { Direction = new Vector2D(0, -1), Origin = new Vector2D(cp.X, cp.Y) }
                        );
            }
        }

        /// <summary>
        /// A single point is returned without measuring. Otherwise the strict comparison keeps the
        /// earliest point on ties. GenerateIndicatorSymbol only passes non-empty lists.
        /// </summary>
        private PointD ClosestPoint(double cx, double cy, List<PointD> points)
        {
            int points_cnt = points.Count;
            if (points.Count == 1)
                return points[0];
            double minDistance = Double.MaxValue;
            int mi = -1;

            for (int i = 0; i < points_cnt; i++)
            {
                PointD p = points[i];
                double distance = GeometryUtil.GetDistance(cx, cy, p.X, p.Y);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    mi = i;
                }
            }

            return points[mi];
        }

        /// <summary>
        /// True only for an "applied but built nothing" result, such as (true, null) from
        /// ChangedIndicatorByWires when no ghost crosses the indicator or the shift is negligible.
        /// </summary>
        private bool EnableCopy(Pair<bool, IFigure> retInfo)
        {
            if (retInfo.FirstItem && retInfo.SecondItem == null)
                return true;

            return false;
        }

        /// <summary>
        /// Re-fits an indicator to moved wires. It collects where the rays hit committed segments,
        /// swaps ghost-backed segments for their ghosts, shifts the rays and the remaining hits by
        /// RayMoveVec, re-intersects the ghosts and builds a symbol from the outermost hits. A
        /// controlled indicator yields (false, null) and is left to ChangedIndicatorBySelf.
        /// </summary>
        private Pair<bool, IFigure> ChangedIndicatorByWires(MulticoreCreator mc, ConcernWireInfo cwi, string indicatorSchmId)
        {
            if (AppHelper.ContainsController(_design, indicatorSchmId))
                return new Pair<bool, IFigure>(false, null);
             
            IFigure indiF = CircuitFindHelper.FindFigure(_design, indicatorSchmId, CircuitLayerCategory.DIRECTION);
            EntityType mType = mc.MulticoreType;
            Pair<bool, ILineSegment> igi = IndicatorGeomInfo(indiF, mType);

            bool xAxis = igi.FirstItem;
            int numOfWireSchms = cwi.SegmentsPerWireSchmMap.Count;

            Pair<Ray2D, Ray2D> rayPair = RayPair(igi);
            Ray2D ray0 = rayPair.FirstItem;
            Ray2D ray1 = rayPair.SecondItem;
            List<Ray2D> rays = new List<Ray2D>() { ray0, ray1 };

            Dictionary<string, PointD> intersectionPoints = new Dictionary<string, PointD>();

            Dictionary<string, IFigure> orgTotalWireSegs = new Dictionary<string, IFigure>();
            Dictionary<string, IFigure> parallelSegments = new Dictionary<string,IFigure>();
            Dictionary<string, IFigure> totalToBeBondedSegments = new Dictionary<string, IFigure>();

            // Hits are keyed by segment unique name, so each committed segment contributes at most
            // one point.
            foreach (IFigure seg in cwi.OriginWireSegmentMap.Values)
            {
                ILineSegment segLs = seg as ILineSegment;
                PointD pt = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray0.Origin, ray0.Direction, segLs.X1, segLs.Y1, segLs.X2, segLs.Y2, 0.0001);
                if (pt.IsEmpty)
                    pt = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray1.Origin, ray1.Direction, segLs.X1, segLs.Y1, segLs.X2, segLs.Y2, 0.0001);

                if (!pt.IsEmpty)
                {
                    if (mType == EntityType.TypeMulticoreTerminal)
                    {
                        intersectionPoints.Add(seg.UniqueName, Snap(pt));
                    }
                    else
                    {
                        intersectionPoints.Add(seg.UniqueName, Snap(pt, xAxis));
                    }
                    orgTotalWireSegs.Add(seg.UniqueName, seg);
                    totalToBeBondedSegments.Add(seg.UniqueName, seg);
                }
            }

            int numOfMathWithGhostSegments = 0;
            foreach (KeyValuePair<string, IFigure> kv in orgTotalWireSegs)
            {
                string orgSegId = kv.Key;
                if (_ghostSegments.ContainsKey(orgSegId))
                {
                    IFigure ghostSeg = _ghostSegments[orgSegId];
                    parallelSegments.Add(orgSegId, ghostSeg);
                    numOfMathWithGhostSegments++;
                }
            }

            // (true, null) means the path was evaluated but no ghost-backed segment crosses the
            // indicator, so there is nothing to re-fit.
            if (numOfMathWithGhostSegments == 0)
            {
                _design.App.AppendDbgTxt("numOfMathWithGhostSegments == 0");
                return new Pair<bool, IFigure>(true, null);
            }


            int numOfIps = intersectionPoints.Count;
            bool horizontalAxis = igi.FirstItem;

            // The extent of the committed hits along the ray is kept here for comparison with the
            // extent after the shift.
            Pair<double, double> lmv = MinMaxLimit(intersectionPoints.Values, horizontalAxis);
            double lowerMinValue = lmv.FirstItem;
            double upperMaxValue = lmv.SecondItem;

            // Ghost-backed segments lose their committed hit and are replaced by the ghost in the
            // bonded set; their new hits are added after the rays move.
            foreach (KeyValuePair<string, IFigure> kv in parallelSegments)
            {
                string orgSegId = kv.Key;
                if (totalToBeBondedSegments.ContainsKey(orgSegId))
                {
                    intersectionPoints.Remove(orgSegId);
                    totalToBeBondedSegments.Remove(orgSegId);
                    totalToBeBondedSegments.Add(orgSegId, kv.Value);
                }
            }

            List<PointD> allPoints = new List<PointD>(intersectionPoints.Values);

            PointD org = new PointD(ray0.Origin.X, ray0.Origin.Y);
            // Passing the opposite of the ray axis makes the shift perpendicular to the rays, so a
            // horizontal indicator slides vertically.
            Vector2D moveVec = RayMoveVec(orgTotalWireSegs.Values, totalToBeBondedSegments.Values, rays, org, !horizontalAxis);
            ray0.Origin.X += moveVec.X;
            ray0.Origin.Y += moveVec.Y;
            ray1.Origin.X += moveVec.X;
            ray1.Origin.Y += moveVec.Y;

            numOfIps = allPoints.Count;
            // Remaining hits get the same vector so they stay on the shifted rays.
            for (int i = 0; i < numOfIps; i++)
            {
                PointD p = allPoints[i];
                double x = p.X;
                double y = p.Y;
                x += moveVec.X;
                y += moveVec.Y;
                allPoints[i] = new PointD(x, y);
            }

            // Ghosts are intersected with the shifted rays, first ray then second, like the
            // committed segments were.
            foreach (IFigure seg in parallelSegments.Values)
            {
                ILineSegment segLs = seg as ILineSegment;
                PointD pt = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray0.Origin, ray0.Direction, segLs.X1, segLs.Y1, segLs.X2, segLs.Y2, 0.0001);
                if (pt.IsEmpty)
                {
                    pt = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray1.Origin, ray1.Direction, segLs.X1, segLs.Y1, segLs.X2, segLs.Y2, 0.0001);
                }
                if (!pt.IsEmpty)
                {
                    if (mType == EntityType.TypeMulticoreTerminal)
                    {
                        allPoints.Add(Snap(pt));
                    }
                    else
                    {
                        allPoints.Add(Snap(pt, xAxis));
                    }
                }
            }

            Pair<double, double> newLmv = MinMaxLimit(allPoints, horizontalAxis);
            double newLowerMinValue = newLmv.FirstItem;
            double newUpperMaxValue = newLmv.SecondItem;

            double tolerance = _design.Sheet.GridStepX * 0.1;
            double absX = Math.Abs(moveVec.X);
            double absY = Math.Abs(moveVec.Y);
            // Example with grid step 10: a shift of (0, 0.5) with the same min and max as before
            // counts as no change and yields (true, null). Update may then copy the original for a
            // shield splice.
            bool tooSmall = absX < tolerance && absY < tolerance;
            bool closeTo = GeometryUtil.AreEqual(lowerMinValue, newLowerMinValue, 0.0001) 
                            && GeometryUtil.AreEqual(upperMaxValue, newUpperMaxValue, 0.0001);

            if (closeTo && tooSmall)
            {
                _design.App.AppendDbgTxt(MenuStrings.Msg_IndiCloseToNewPos);
                return new Pair<bool, IFigure>(true, null);
            }

            if (horizontalAxis)
            {
                allPoints.Sort(new Comparison<PointD>(mc.CompareX));
            }
            else
            {
                allPoints.Sort(new Comparison<PointD>(mc.CompareY));
            }

            numOfIps = allPoints.Count;
            // Only the first and last points along the axis are kept, so the symbol spans the
            // outermost wires hit.
            if (numOfIps > 2)
            {
                allPoints = new List<PointD> { allPoints[0], allPoints[numOfIps - 1] };
            }

            IFigure retFg = mc.IndicatorSymbol(allPoints, !horizontalAxis);
            return new Pair<bool, IFigure>(true, retFg);
        }

        /// <summary>
        /// Decides how far to slide the rays across their axis. The rays follow the selection's
        /// total grid movement when every collided segment is body-moving, stay put when
        /// FixedIndicator says so, and otherwise move one grid step inside the nearer edge of the
        /// combined bounds of old and new segments.
        /// </summary>
        private Vector2D RayMoveVec(IEnumerable<IFigure> orgCollideSegments, IEnumerable<IFigure> toBeBondedSegments, IEnumerable<Ray2D> rays, PointD cp, bool checkIsXAxis)
        {
            double resultX = 0, resultY = 0;
            //if body move with ALL collide wire segments then tell process to do body move itself
            if (BodyMoveWithAllCollideWireSegments(orgCollideSegments))
            {
                // Only the component on the checked axis is taken; the other stays zero.
                if (checkIsXAxis)
                    resultX = _selSvc.FigureMoveOffset.TotalGridLogicalMovement.X;
                else
                    resultY = _selSvc.FigureMoveOffset.TotalGridLogicalMovement.Y;

                return new Vector2D(resultX, resultY);
            }

            if (FixedIndicator(orgCollideSegments, toBeBondedSegments, rays))
                return new Vector2D(0,0);

            Rectangle2D collideRect = Bnd(orgCollideSegments);
            Rectangle2D newRect = Bnd(toBeBondedSegments);

            double pos = cp.X;
            if (!checkIsXAxis)
                pos = cp.Y;

            double gridStepX = _design.Sheet.GridStepX;
            Rectangle2D unionRect = Union(collideRect, newRect);
            if (checkIsXAxis)
            {
                // Example: with a union from 0 to 100, grid 10 and pos 20 below center 50, the
                // result is 0 + 10 - 20 = -10, landing at 10. A pos of 80 gives 100 - 10 - 80 =
                // 10, landing at 90.
                if (pos < unionRect.CenterX)
                    resultX = unionRect.Left + gridStepX - pos;
                else
                    resultX = unionRect.Right - gridStepX - pos;
            }
            else
            {
                // The Y branch also uses GridStepX for the inset.
                if (pos < unionRect.CenterY)
                    resultY = unionRect.Bottom + gridStepX - pos;
                else
                    resultY = unionRect.Top - gridStepX - pos;
            }

            return new Vector2D(resultX, resultY);
        }

        /// <summary>
        /// True when every segment has a controller and no controller that is found forbids body
        /// move. An empty collection also returns true.
        /// </summary>
        private bool BodyMoveWithAllCollideWireSegments(IEnumerable<IFigure> orgCollideSegments)
        {
            bool retVal = true;
            foreach (IFigure f in orgCollideSegments)
            {
                if (!AppHelper.ContainsController(_design, f.UniqueName))
                {
                    retVal = false;
                    break;
                }

                IFigureController fc = AppHelper.Controller(_design, f.UniqueName);
                if (fc != null && !fc.CanBodyMove)
                {
                    retVal = false;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// True when any committed segment lacks a controller, or when the rays at their unshifted
        /// origin already cross any to-be-bonded segment. Figures in the second set that are not
        /// line segments are ignored.
        /// </summary>
        private bool FixedIndicator(IEnumerable<IFigure> orgCollideSegments, IEnumerable<IFigure> toBeBondedSegments, IEnumerable<Ray2D> rays)
        {
            foreach (IFigure f in orgCollideSegments)
            {
                if (!AppHelper.ContainsController(_design, f.UniqueName))
                    return true;
            }

            foreach (IFigure fg in toBeBondedSegments)
            {
                ILineSegment ls = fg as ILineSegment;
                if (ls == null) continue;
                
                foreach (Ray2D ray in rays)
                {
                    PointD p = ZenbeNex.Kernel.IntersectionAlgorithm.RayLineSegment(ray.Origin, ray.Direction, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.0001);
                    if (!p.IsEmpty) return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Returns the min and max of X or Y over the points. For an empty set the pair is
        /// (Double.MaxValue, Double.MinValue).
        /// </summary>
        private Pair<double, double> MinMaxLimit(IEnumerable<PointD> anchors, bool xAxis)
        {
            double toleranceThreshold = _design.Sheet.GridStepX * 0.1;
            if (xAxis)
                return MinMaxLimitX(anchors);

            return MinMaxLimitY(anchors);
        }

        /// <summary>
        /// Example: X values 30, 10 and 20 give (10, 30).
        /// </summary>
        private Pair<double, double> MinMaxLimitX(IEnumerable<PointD> anchors)
        {
            double minX = Double.MaxValue;
            double maxX = Double.MinValue;

            foreach (PointD p in anchors)
            {
                if (p.X < minX) minX = p.X;

                if (p.X > maxX) maxX = p.X;
            }

            return new Pair<double, double>(minX, maxX);
        }

        private Pair<double, double> MinMaxLimitY(IEnumerable<PointD> anchors)
        {
            double minY = Double.MaxValue;
            double maxY = Double.MinValue;

            foreach (PointD p in anchors)
            {
                if (p.Y < minY) minY = p.Y;

                if (p.Y > maxY) maxY = p.Y;
            }

            return new Pair<double, double>(minY, maxY);
        }

        /// <summary>
        /// Returns the overlap bounds of the segments' X spans: the largest lower endpoint and the
        /// smallest upper endpoint. Subtracting cx does not change which segment wins. Example:
        /// spans [0,10] and [4,20] give (4, 10). With no segments both values are 0.
        /// </summary>
        private Pair<double, double> MostNearXPairFromCenter(double cx, IEnumerable<IFigure> segments)
        {
            double tmpMost = 0, tmpLeast = 0;
            double minXChecker = Double.MinValue;
            double maxXChecker = Double.MaxValue;

            foreach (IFigure f in segments)
            {
                ILineSegment ls = f as ILineSegment;

                double firstMinValue = ls.X1;
                double firstMaxValue = ls.X2;
                if (firstMinValue > firstMaxValue)
                {
                    firstMinValue = ls.X2;
                    firstMaxValue = ls.X1;
                }

                double tmp = firstMinValue - cx;
                double tmpMax = firstMaxValue - cx;

                if (tmp > minXChecker)
                {
                    minXChecker = tmp;
                    tmpMost = firstMinValue;
                }

                if (tmpMax < maxXChecker)
                {
                    maxXChecker = tmpMax;
                    tmpLeast = firstMaxValue;
                }
            }

            return new Pair<double, double>(tmpMost, tmpLeast);
        }

        /// <summary>
        /// Same computation as the X version, applied to Y spans.
        /// </summary>
        private Pair<double, double> MostNearYPairFromCenter(double cy, IEnumerable<IFigure> segments)
        {
            double tmpMost = 0, tmpLeast = 0;
            double minYChecker = Double.MinValue;
            double maxYChecker = Double.MaxValue;

            foreach (IFigure f in segments)
            {
                ILineSegment ls = f as ILineSegment;

                double firstMinValue = ls.Y1;
                double firstMaxValue = ls.Y2;
                if (firstMinValue > firstMaxValue)
                {
                    firstMinValue = ls.Y2;
                    firstMaxValue = ls.Y1;
                }

                double tmp = firstMinValue - cy;
                double tmpMax = firstMaxValue - cy;

                if (tmp > minYChecker)
                {
                    minYChecker = tmp;
                    tmpMost = firstMinValue;
                }

                if (tmpMax < maxYChecker)
                {
                    maxYChecker = tmpMax;
                    tmpLeast = firstMaxValue;
                }
            }

            return new Pair<double, double>(tmpMost, tmpLeast);
        }

        /// <summary>
        /// Bounding box of line endpoints; every figure is cast to ILineSegment without a check.
        /// </summary>
        private Rectangle2D Bnd(IEnumerable<IFigure> segments)
        {
            // width holds the running maximum X and top the running maximum Y; the rectangle is
            // built from the minima and the spans.
            double x = Double.MaxValue;
            double width = Double.MinValue;
            double top = Double.MinValue;
            double y = Double.MaxValue;

            foreach (IFigure f in segments)
            {
                ILineSegment ls = f as ILineSegment;                
                if (ls.X1 < x)
                    x = ls.X1;
                if (ls.X1 > width)
                    width = ls.X1;
                if (ls.X2 < x)
                    x = ls.X2;
                if (ls.X2 > width)
                    width = ls.X2;

                if (ls.Y1 < y)
                    y = ls.Y1;
                if (ls.Y1 > top)
                    top = ls.Y1;
                if (ls.Y2 < y)
                    y = ls.Y2;
                if (ls.Y2 > top)
                    top = ls.Y2;
            }

            // Example: segments (0,0)-(10,5) and (20,2)-(15,8) give origin (0,0) with a size of 20
            // by 8.
            return new Rectangle2D(x, y, width - x, top - y);
        }

        /// <summary>
        /// Takes the lower Left and Bottom and the higher Right and Top of the two rectangles, then
        /// rebuilds the rectangle from left, bottom and the spans.
        /// </summary>
        private Rectangle2D Union(Rectangle2D r1, Rectangle2D r2)
        {
            double left = r1.Left;
            double right = r1.Right;
            double top = r1.Top;
            double bottom = r1.Bottom;

            if (r2.Left < left) left = r2.Left;
            if (r2.Right > right) right = r2.Right;
            if (r2.Bottom < bottom) bottom = r2.Bottom;
            if (r2.Top > top) top = r2.Top;

            return new Rectangle2D(left, bottom, right - left, top - bottom);
        }

        /// <summary>
        /// Applies only when the indicator has a controller or a TobeUpdatedIndicators entry, and
        /// the entry takes precedence over the controller's ghost. The ghost is re-fitted with
        /// SelfChangedIndicatorByMoveItSelf, so (true, null) means that fit failed on both axes.
        /// </summary>
        private Pair<bool, IFigure> ChangedIndicatorBySelf(MulticoreCreator mc, IFigure indi, Dictionary<string, List<IFigure>> wireSegmentsPerWireSchmMap)
        {
            if (!AppHelper.ContainsController(_design, indi.UniqueName) && !TobeUpdatedIndicators.ContainsKey(indi.UniqueName))
                return new Pair<bool, IFigure>(false, null);

            IFigure ghostIndiFg = null;

            if (TobeUpdatedIndicators.ContainsKey(indi.UniqueName))
            {
                ghostIndiFg = TobeUpdatedIndicators[indi.UniqueName];
            }
            else
            {
                // Reached only without an entry, which means ContainsController was true above.
                IFigureController indiController = _design.Presentor.SelectionService.FigureControllers[indi.UniqueName];
                if (indiController != null)
                {
                    ghostIndiFg = indiController.GhostFigure;
                }
            }

            if (ghostIndiFg == null) 
                return new Pair<bool, IFigure>(false, null);

            IFigure changedIndiFg = SelfChangedIndicatorByMoveItSelf(mc, ghostIndiFg, wireSegmentsPerWireSchmMap);

            return new Pair<bool, IFigure>(true, changedIndiFg);
        }

        /// <summary>
        /// Builds the perpendicular pivot through the same center with the same half-length, and
        /// flips the axis flag.
        /// </summary>
        private Pair<bool, ILineSegment> ReverseIndicatorGeomInfo(Pair<bool, ILineSegment> igi)
        {
            ILineSegment indiPivotLine = igi.SecondItem;
            double cx = indiPivotLine.CenterX;
            double cy = indiPivotLine.CenterY;
            // Example: (0,0)-(20,0) has center (10,0) and r 10, so the result is (10,-10)-(10,10)
            // with the flag false.
            double r = GeometryUtil.GetDistance(cx, cy, indiPivotLine.X2, indiPivotLine.Y2);


            PointD p0 = new PointD(0, 0);
            PointD p1 = new PointD(0, 0);

            if (CloseToHorizontal(igi.SecondItem))
            {
                p0.X = cx;
                p0.Y = cy - r;
                p1.X = cx;
                p1.Y = cy + r;
            }
            else
            {
                p0.X = cx - r;
                p0.Y = cy;
                p1.X = cx + r;
                p1.Y = cy;
            }

            bool xAxsis = !igi.FirstItem;
            LineSegment ls = new LineSegment(p0, p1);

            return new Pair<bool, ILineSegment>(xAxsis, ls);
        }

        /// <summary>
        /// Reads the pivot from fixed children. Terminals use the arc centers of children 1 and 2,
        /// twin connectors those of children 0 and 1, and multicores the grid-snapped ends of line
        /// child 2. Any other type gets a zero-length line at the origin.
        /// </summary>
        private ILineSegment IndicatorPivotLine(CompoundFigure indi, EntityType mt)
        {
            PointD p0 = new PointD(0, 0);
            PointD p1 = new PointD(0, 0);
            switch (mt)
            {
                case EntityType.TypeMulticoreTerminal:
                    p0.X = (indi.Figures[1] as ArcFigure).CenterX;
                    p0.Y = (indi.Figures[1] as ArcFigure).CenterY;
                    p1.X = (indi.Figures[2] as ArcFigure).CenterX;
                    p1.Y = (indi.Figures[2] as ArcFigure).CenterY;
                    break;

                case EntityType.TypeTwinConnector:
                    p0.X = (indi.Figures[0] as ArcFigure).CenterX;
                    p0.Y = (indi.Figures[0] as ArcFigure).CenterY;
                    p1.X = (indi.Figures[1] as ArcFigure).CenterX;
                    p1.Y = (indi.Figures[1] as ArcFigure).CenterY;
                    break;

                case EntityType.TypeMulticore:
                    ILineSegment ls = indi.Figures[2] as ILineSegment;
                    double gridStepX = _design.Sheet.GridStepX;
                    p0.X = GeometryUtil.SnapToGrid(ls.X1, gridStepX);
                    // The Y coordinate is also snapped with GridStepX.
                    p0.Y = GeometryUtil.SnapToGrid(ls.Y1, gridStepX);
                    p1.X = GeometryUtil.SnapToGrid(ls.X2, gridStepX);
                    p1.Y = GeometryUtil.SnapToGrid(ls.Y2, gridStepX);
                    break;
            }

            return new LineSegment(p0, p1);            
        }

        /// <summary>
        /// Needs the Y ends within a tenth of the grid step and the X ends farther apart than that.
        /// A near-zero-length line counts as not horizontal and is therefore treated as vertical.
        /// </summary>
        private bool CloseToHorizontal(ILineSegment ls)
        {
            double toleranceThreshold = _design.Sheet.GridStepX * 0.1;
            if (GeometryUtil.AreEqual(ls.Y1, ls.Y2, toleranceThreshold) && !GeometryUtil.AreEqual(ls.X1, ls.X2, toleranceThreshold))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Shield splicing needs both a terminal type and inner matches on the indicator schematic.
        /// </summary>
        private bool CanChangeShieldIndicatorHook(SchmConn indiSchm, EntityType mt)
        {
            if (mt != EntityType.TypeMulticoreTerminal)
                return false;

            if (!indiSchm.ExistInnerMatchs)
                return false;            

            return true;
        }

        /// <summary>
        /// Snaps both coordinates with GridStepX, including Y.
        /// </summary>
        private PointD Snap(PointD p)
        {
            double gs = _design.Sheet.GridStepX;
            double sx = GeometryUtil.SnapToGrid(p.X, gs);
            double sy = GeometryUtil.SnapToGrid(p.Y, gs);
            return new PointD(sx, sy);
        }

        /// <summary>
        /// For a horizontal-axis indicator the ray runs along X, so X, where the wire was hit,
        /// stays exact and Y is snapped. For a vertical one X is snapped and Y stays exact.
        /// </summary>
        private PointD Snap(PointD p, bool horiAxisIndicator)
        {
            double gs = _design.Sheet.GridStepX;
            double sx = GeometryUtil.SnapToGrid(p.X, gs);
            double sy = GeometryUtil.SnapToGrid(p.Y, gs);
            if (horiAxisIndicator)
                return new PointD(p.X, sy);

            return new PointD(sx, p.Y);
        }
    }
}
