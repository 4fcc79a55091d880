/*
 * Works out which multicore schms, matched indicators and child wires go into the shared deletion
 * map. The first pass takes multicores whose wires are being edited. If CanDeleteAll holds, it
 * queues the multicore, every matched indicator and the edited wires; otherwise it queues only the
 * edited wires and the indicators that cross no remaining child wire. The second pass takes
 * multicores reached through indicators and queues one when its entry count equals its MatchIds
 * count, unless the first pass already queued it. Whether an indicator crosses a wire is found
 * geometrically, from rays that IndicatorReGenerator provides.
 */
using Lemonade.Mathmatics;
using Lemonade;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Delete
{
    class DelMulticoreAdder : DelObjAdder
    {
        /// <summary>
        /// Maps a multicore schm id to the ids of its child wires that are being edited.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _delMulticoreByWires;
        /// <summary>
        /// Maps a multicore schm id to ids whose count the second pass of Add compares with the
        /// multicore's MatchIds count.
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
            foreach (var kv in _delMulticoreByWires)
            {
                // Multiocore 식별.
                string multicoreSchmId = kv.Key;
                SchmConn multicoreSchm = FindQueries.Schm(_design, multicoreSchmId);
                // A multicore that doesn't resolve to a schm, or to connectivity, is skipped and
                // nothing for it is queued.
                if (multicoreSchm == null) continue;

                EntityConn multicoreCvty = FindQueries.Cvty(_design, multicoreSchm);
                if (multicoreCvty == null) continue;

                Dictionary<string, int> editedWires = kv.Value;
                if (CanDeleteAll(multicoreSchm, multicoreCvty, editedWires.Count))
                {
                    // The multicore is queued with a null figure, so only the schm half of the
                    // pair is set.
                    AddDelSchm(multicoreSchmId, new Pair<SchmConn, IFigure>(multicoreSchm, null));
                    foreach (var kv1 in multicoreSchm.MatchIds)
                    {
                        AddDelSchm(kv1.Key, CircuitLayerCategory.Indicator);
                    }

                    foreach (string childId in editedWires.Keys)
                    {
                        if (ExistDelSchmList(childId)) continue;
                        // Each edited wire is queued together with its inline matches and
                        // children. Because the figure is null, a wire whose schm can't be found
                        // adds nothing.
                        AddDelSchmWithParentChilds(null, childId, CircuitLayerCategory.Wire);
                    }
                }
                else
                {
                    // Multicore에 매칭된 Indicator들이 삭제 가능한 지 찾아본다.
                    Dictionary<string, Dictionary<string, int>> indTowires = FindDeletableIndicatorInfo(multicoreSchm);
                    // Removes the edited wires from each indicator's crossing set, leaving only
                    // wires that stay. For example, if I1 crosses {w1, w2} and I2 crosses {w1,
                    // w3}, editing w1 and w2 leaves I1 empty and I2 holding {w3}, so only I1 is
                    // queued below.
                    foreach (var kvP in indTowires)
                    {
                        foreach (string childId in editedWires.Keys)
                        {
                            if (kvP.Value.ContainsKey(childId)) kvP.Value.Remove(childId);
                        }
                    }

                    foreach (var kvP in indTowires)
                    {
                        if (kvP.Value.Count == 0)
                        {
                            AddDelSchm(kvP.Key, CircuitLayerCategory.Indicator);
                        }
                    }

                    foreach (string childId in editedWires.Keys)
                    {
                        if (ExistDelSchmList(childId)) continue;
                        AddDelSchmWithParentChilds(null, childId, CircuitLayerCategory.Wire);
                    }
                }
            }


            // Indicator에 의해 삭제될 Multicood 찾아낸다.
            foreach (var kv in _delMulticoreByIndicators)
            {
                // Multicore 식별.
                string multicoreSchmId = kv.Key;
                // Skips a multicore the wire pass has already queued.
                if (ExistDelSchmList(multicoreSchmId)) continue;

                SchmConn multicoreSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(multicoreSchmId);
                if (multicoreSchm == null) continue;

                int numOfDelWires = kv.Value.Count;
                // The multicore is queued only when the entry count matches MatchIds exactly;
                // fewer or more entries leave it in place.
                if (numOfDelWires != multicoreSchm.MatchIds.Count) continue;

                AddDelSchm(multicoreSchm.Id, new Pair<SchmConn, IFigure>(multicoreSchm, null));
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is true when every child wire is edited
        /// (3 children, 3 edited). It is also true when the connectivity is not Shared and the schm
        /// type is Part_Bus, whatever the count.
        /// </summary>
        private bool CanDeleteAll(SchmConn multicoreSchm, EntityConn multicoreCvty, int numOfDelWires)
        {
            var multicoreSchmType = (EntityType)multicoreSchm.Type;
            int numOfExistChilds = multicoreSchm.ChildIds.Count;
            if (numOfDelWires == numOfExistChilds
                || !multicoreCvty.Shared && multicoreSchmType == EntityType.Part_Bus)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each matched indicator id to the child wire ids whose regenerated segments are hit
        /// by one of the indicator's two rays. Each indicator gets an entry before its figure is
        /// looked up. An indicator with no figure, or with no hit, therefore keeps an empty set,
        /// and Add treats that as deletable.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> FindDeletableIndicatorInfo(SchmConn multicoreSchm)
        {
            var indReGenInfo = new IndicatorReGenInfo(multicoreSchm.Id);
            var indReGenerator = new IndicatorReGenerator(_design, indReGenInfo, null);
            var concInfo = indReGenerator.ReGenInfo(multicoreSchm);
            var multicoreSchmType = (EntityType)multicoreSchm.Type;

            Dictionary<string, Dictionary<string, int>> indToWires = new Dictionary<string, Dictionary<string, int>>();
            foreach (string indSchmId in multicoreSchm.MatchIds.Keys)
            {
                if (!indToWires.ContainsKey(indSchmId)) indToWires.Add(indSchmId, new Dictionary<string, int>());

                IFigure indF = CircuitFindHelper.FindFigure(_design, indSchmId, CircuitLayerCategory.Indicator);
                if (indF == null) continue;

                Pair<bool, ILineSegment> indGeom = indReGenerator.IndicatorGeomInfo(indF, multicoreSchmType);
                Pair<Ray2D, Ray2D> indGeomR = indReGenerator.RayPair(indGeom);

                foreach (string wireSchmId in multicoreSchm.ChildIds.Keys)
                {
                    if (!concInfo.SegmentsPerWireSchmMap.ContainsKey(wireSchmId)) continue;
                    List<IFigure> concGeoms = concInfo.SegmentsPerWireSchmMap[wireSchmId];
                    foreach (IFigure concF in concGeoms)
                    {
                        var concGeom = concF as ILineSegment;
                        if (concGeom == null) continue;

                        Ray2D orgRay = indGeomR.FirstItem;
                        Ray2D posRay = indGeomR.SecondItem;
                        // The first ray is tried first, and the second only when the first misses.
                        // One hit is enough, so the loop then breaks to the next wire.
                        PointD pt = IntersectRayLineSegment(orgRay, concGeom);
                        if (pt.IsEmpty) pt = IntersectRayLineSegment(posRay, concGeom);
                        if (pt.IsEmpty) continue;

                        indToWires[indSchmId].Add(wireSchmId, 0);
                        break;
                    }
                }
            }
            return indToWires;
        }

        private PointD IntersectRayLineSegment(Ray2D ray, ILineSegment ls)
        {
            // This tolerance is passed to the intersection routine. The callers treat an empty
            // returned point as no hit.
            const double lnBuffer = 0.0001;
            return IntersectionAlgorithm.RayLineSegment(
                ray.Origin, ray.Direction
                , ls.X1, ls.Y1, ls.X2, ls.Y2
                , lnBuffer);
        }
    }
}
