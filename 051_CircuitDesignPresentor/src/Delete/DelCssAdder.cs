/*
 * Queues center-strip splice schms and their paired schms for deletion when the wire they sit on
 * is being deleted, either as a whole or through one of its segments. Both passes ask
 * FindQueries.CenterStripSplicesOnWire for each wire id and write into the deletion map taken from
 * the DelObjInfo, so a splice the first pass queued is skipped by the second. The second item of
 * each pair is also recorded in that DelObjInfo's DelPinMap.
 */
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor.Delete
{
    class DelCssAdder : DelObjAdder
    {
        private readonly Dictionary<string, bool> _delWireMap;
        private readonly Dictionary<string, Dictionary<string, int>> _sideSegmentDelWireSchmMap;
        /// <summary>
        /// The base class has its own _doi, which is a fresh DelObjInfo. Pin ids are written into
        /// this caller-supplied instance instead, so the caller can see them.
        /// </summary>
        private readonly DelObjInfo _outsideDoi;

        public DelCssAdder(ICircuitDesign design, DelObjInfo doi)
            : base(design, null, doi.DelSchmPairMap)
        {
            _delWireMap = doi.DelWireMap;
            _sideSegmentDelWireSchmMap = doi.DelSideWireSegmentMap;
            _outsideDoi = doi;
        }

        /// <summary>
        /// The whole-wire pass runs first, and its additions make the segment pass skip the same
        /// splices.
        /// </summary>
        public override void Add()
        {
            AddDelCssByWireDeletion();
            AddDelCssBySegmentDeletion();
        }

        private void AddDelCssByWireDeletion()
        {
            foreach (var kv in _delWireMap)
            {
                bool deletable = kv.Value;
                // Only wires marked true in DelWireMap are handled; entries marked false are left
                // alone.
                if (!deletable) continue;

                var wireId = kv.Key;
                var twoCvties = FindQueries.CenterStripSplicesOnWire(_design, wireId);
                foreach (var two in twoCvties)
                {
                    var centerStripSchm = two.FirstItem;
                    if (centerStripSchm == null) continue;

                    var wireSchm = two.SecondItem;
                    if (_delSchmMap.ContainsKey(centerStripSchm.Id)) continue;

                    AddDelSchm(centerStripSchm, CircuitLayerCategory.SymbolContent);
                    AddDelSchm(wireSchm, CircuitLayerCategory.Pin);
                    // The ContainsKey guard is needed because Dictionary.Add throws on a duplicate
                    // key, and the same paired schm can come up more than once.
                    if (!_outsideDoi.DelPinMap.ContainsKey(wireSchm.Id)) _outsideDoi.DelPinMap.Add(wireSchm.Id, true);
                }
            }
        }

        private void AddDelCssBySegmentDeletion()
        {
            foreach (var kv in _sideSegmentDelWireSchmMap)
            {
                Dictionary<string, int> editedNetSegments = kv.Value;
                var wireId = kv.Key;
                List<Pair<SchmConn, SchmConn>> twoCvties = FindQueries.CenterStripSplicesOnWire(_design, wireId);
                foreach (var two in twoCvties)
                {
                    var centerStripSchm = two.FirstItem;
                    if (centerStripSchm == null) continue;
                    var wireSchm = two.SecondItem;

                    if (ExistDelSchmList(centerStripSchm)) continue;

                    // Counts glue elements on the paired schm whose segment id is among this
                    // wire's edited segments. For example, glue elements on segments A and B with
                    // only B edited give found = 1, which is enough to queue the pair.
                    int found = 0;
                    foreach (GluePoint gp in wireSchm.GluePoints)
                        foreach (GlueElement ge in gp.Glueiers)
                            if (editedNetSegments.ContainsKey(ge.SchemSegmentId)) found++;

                    if (found <= 0) continue;

                    AddDelSchm(centerStripSchm, CircuitLayerCategory.SymbolContent);
                    AddDelSchm(wireSchm, CircuitLayerCategory.Pin);
                    if (!_outsideDoi.DelPinMap.ContainsKey(wireSchm.Id)) _outsideDoi.DelPinMap.Add(wireSchm.Id, true);
                }
            }
        }
    }
}
