/*
 * Works out what else must be deleted when wires or indicators of a multicore are deleted, and
 * queues it through the base class's AddDelSchm and AddDelSchmWithParentChilds calls. Add handles
 * the wire map first. For each multicore it either removes the multicore with all its indicators
 * and segments, or removes only the segments plus those indicators left crossing none of the
 * surviving segments. A second pass removes a multicore whose indicators are all being deleted.
 * The indicator test intersects two rays from each indicator's geometry with the wire segment
 * figures.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Delete
{
    #region 멀티코어 삭제 처리
    internal class DelMulticoreAdder : DelObjAdder
    {
        /// <summary>
        /// Keyed by multicore schematic id. Each inner map's keys are the schematic ids of that
        /// multicore's wire segments being deleted; only the keys and their count are read.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _delMulticoreByWires;
        /// <summary>
        /// Keyed by multicore schematic id. Each inner map's keys are the indicator schematic ids
        /// being deleted; its count is compared with the multicore's MatchIds.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _delMulticoreByIndicators;

        public DelMulticoreAdder(ICircuitDesign design, DelObjInfo doi)
            : base(design, null, doi.DelSchmPairMap)
        {
            _delMulticoreByWires = doi.DelMulticoreByWiresMap;
            _delMulticoreByIndicators = doi.DelMulticoreByIndicatorsMap;
        }

        public override void Add()
        {
            foreach (var pair in _delMulticoreByWires)
            {
                var schmId = pair.Key;
                var schm = FindQueries.Schm(_design, schmId);
                if (schm == null)
                    continue;
                var cvty = FindQueries.Cvty(_design, schm);
                if (cvty == null)
                    continue;

                // Full removal queues the multicore entity itself (with no figure), every matched
                // indicator text, and every deleted segment not already queued, together with its
                // parents and children.
                if (CanDeleteAll(schm, cvty, pair.Value.Count))
                {
                    AddDelSchm(schmId, new Pair<SchmConn, IFigure>(schm, null));

                    foreach (var indicatorSchm in schm.MatchIds.Keys)
                    {
                        AddDelSchm(indicatorSchm, CircuitLayerCategory.CharacterText);
                    }
                    foreach (var segmentSchm in pair.Value.Keys)
                    {
                        if (ExistDelSchmList(segmentSchm))
                            continue;
                        AddDelSchmWithParentChilds(null, segmentSchm, CircuitLayerCategory.Harness);
                    }
                }
                else
                {
                    // Partial removal first maps each indicator to the segments it crosses. The
                    // deleted segments are then struck from each list, so an indicator whose list
                    // ends up empty no longer marks any surviving wire.
                    var mcDel = FindDeletableIndicatorInfo(schm);
                    foreach (var pair3 in mcDel)
                    {
                        var pair2 = pair3;
                        foreach (var segmentSchmId in pair.Value.Keys)
                        {
                            var segmentSchm = segmentSchmId; 
                            if (pair2.Value.ContainsKey(segmentSchm))
                                pair2.Value.Remove(segmentSchm);
                        }
                    }
                    foreach (var pair3 in mcDel)
                    {
                        var pair2 = pair3;
                        // Example: an indicator crossing segments A and B, with both deleted,
                        // keeps an empty list and is queued; if only A is deleted, B remains and
                        // the indicator stays.
                        if (pair2.Value.Count == 0)
                        {
                            AddDelSchm(pair2.Key, CircuitLayerCategory.CharacterText);
                        }
                    }
                    foreach (var segmentSchmId in pair.Value.Keys)
                    {
                        var segmentSchm = segmentSchmId; 
                        if (ExistDelSchmList(segmentSchm))
                            continue;
                        AddDelSchmWithParentChilds(null, segmentSchm, CircuitLayerCategory.Harness);
                    }
                }
            }

            // Runs after the wire pass so that multicores already queued there are skipped by
            // ExistDelSchmList.
            foreach (var pair in _delMulticoreByIndicators)
            {
                var schmId = pair.Key;
                if (ExistDelSchmList(schmId))
                    continue;

                var schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
                if (schm == null)
                    continue;

                var totalNum = pair.Value.Count;
                // Example: a multicore with 3 matched indicators and 3 of them in the delete list
                // is removed; with 2 of 3 it is kept.
                if (totalNum == schm.MatchIds.Count)
                {
                    AddDelSchm(schm.Id, new Pair<SchmConn, IFigure>(schm, null));
                }
            }
        }

        private bool CanDeleteAll(SchmConn multicoreSchm, EntityConn multicoreCvty, int numOfDelWires)
        {
            var type = (EntityType)multicoreSchm.Type;
            var numOfWires = multicoreSchm.ChildIds.Count;
            // True when every child wire is being deleted (for example, 4 of 4). It is also true
            // for an airpage multicore whose connectivity is not shared, even if only some of its
            // wires are deleted.
            if (numOfDelWires == numOfWires || (!multicoreCvty.Shared && type == EntityType.AirpageMulticore))
            {
                return true;
            }

            return false;
        }

        private Dictionary<string, Dictionary<string, int>> FindDeletableIndicatorInfo(SchmConn multicoreSchm)
        {
            var igr = new IndicatorReGenInfo(multicoreSchm.Id);
            var reGen = new Etc.IndicatorReGenerator(_design, igr, null);
            // Supplies, per wire segment schematic id, the figures that make up that segment;
            // segments missing from it are skipped below.
            var wireSegmentSchmIdMap = reGen.ReGenInfo(multicoreSchm);
            var type = (EntityType)multicoreSchm.Type;

            var resultMap = new Dictionary<string, Dictionary<string, int>>();

            foreach (var indicatorSchm in multicoreSchm.MatchIds.Keys)
            {
                // The entry is created before the figure lookup. An indicator whose text figure is
                // not found therefore keeps an empty list and is later treated as crossing
                // nothing, so it gets deleted.
                if (!resultMap.ContainsKey(indicatorSchm))
                    resultMap.Add(indicatorSchm, new Dictionary<string, int>());

                var indFig = CircuitFindHelper.FindFigure(_design, indicatorSchm,
                    CircuitLayerCategory.CharacterText);
                if (indFig == null)
                    continue;

                var geo = reGen.IndicatorGeomInfo(indFig, type);
                var rays = reGen.RayPair(geo);

                foreach (var segmentSchm in multicoreSchm.ChildIds.Keys)
                {
                    if (!wireSegmentSchmIdMap.SegmentsPerWireSchmMap.ContainsKey(segmentSchm))
                        continue;

                    var figures = wireSegmentSchmIdMap.SegmentsPerWireSchmMap[segmentSchm];

                    foreach (var figure in figures)
                    {
                        var ls = figure as ILineSegment;
                        if (ls == null)
                            continue;
                        
                        var ray1 = rays.FirstItem;
                        var ray2 = rays.SecondItem;
                        // The first ray is tried first; the second is tested only when the first
                        // misses this line segment.
                        var p = IntersectRayLineSegment(ray1, ls);
                        if (p.IsEmpty)
                            p = IntersectRayLineSegment(ray2, ls);
                        if (!p.IsEmpty)
                        {
                            // The break after the first hit adds each segment at most once per
                            // indicator, which matters because Dictionary.Add throws on a
                            // duplicate key.
                            resultMap[indicatorSchm].Add(segmentSchm, 0);
                            break;
                        }
                    }
                }
            }

            return resultMap;
        }

        private PointD IntersectRayLineSegment(Ray2D ray, ILineSegment ls)
        {
            // Intersects the ray with the segment's end points using a tolerance of 0.0001; a miss
            // comes back as an empty point.
            return IntersectionAlgorithm.RayLineSegment(ray.Origin, ray.Direction, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.0001);
        }
    }
    #endregion
}
