/*
 * Builds the per-wire paste records for a copy document and checks whether a wire's segments form
 * one connected piece. WirePasteAdder.Add creates one WirePaster for each wire schematic, fills it
 * with the child segments that the copy document's SchmMgr can resolve, and stores it in pfr.Wires
 * under the wire id. WirePasteEvaluator holds a wire and a map of its segments. Evaluate counts
 * the connected groups by walking glue points depth-first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry.D2; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor.Command
{
    public class WirePasteAdder : PasterAdder
    {
        public WirePasteAdder(ICircuitDesign design, CopyDocument doc)
            : base(design, doc) { 
        }

        /// <summary>
        /// The two early returns make the call a no-op for a wire with no children or one already
        /// in pfr.Wires, so calling it twice for the same wire registers it once.
        /// </summary>
        public override void Add(SchmConn schm, PasterFilterResult pfr)
        {
            if (schm.ExistChilds == false) return;

            if (pfr.Wires.ContainsKey(schm.Id)) return;

            SchmConn orgSchmWire = schm;

            // PasterFilterResult keeps the wire pasters of the root namespace, the class the other
            // pasters (PasterFilter, MulticorePaster, AbovePaster) use.
            var wireCopier = new CircuitDesignPresentor.WirePaster(_design, pfr) { OrgSelfSchm = orgSchmWire };



            // A child id that is missing from the copy document's SchmMgr is skipped without
            // error, so OrgSegmentSchms can hold fewer segments than ChildIds has keys.
            foreach (var childId in orgSchmWire.ChildIds.Keys)
            {
                if (_doc.SchmMgr.Contains(childId))
                {
                    SchmConn segment = _doc.SchmMgr.Find<SchmConn>(childId);
                    wireCopier.OrgSegmentSchms.Add(segment);

                }
            }

            // The paster is registered even when no child segment was found.
            pfr.Wires.Add(orgSchmWire.Id, wireCopier);
        }
    }

    internal class WirePasteEvaluator
    {
        public WirePasteEvaluator(SchmConn wireSchm)
        {
            WireSchm = wireSchm;
            Segments = new Dictionary<string, SchmConn>();
        }
        public SchmConn WireSchm { get; private set; }
        public Dictionary<string, SchmConn> Segments { get; private set; }

        /// <summary>
        /// Each segment that no earlier walk reached starts a new group. For example, with A glued
        /// to B and C glued to neither, A starts group 1 and marks A and B, B is skipped, and C
        /// starts group 2, so the result is false. An empty Segments map gives zero groups and also
        /// returns false.
        /// </summary>
        public bool Evaluate()
        {
            if (Segments.Count == 1) return true;
            int unconnectedCount = 0;
            Dictionary<string, int> checkDone = new Dictionary<string, int>();
            foreach (var sch in Segments.Values)
            {
                if (checkDone.ContainsKey(sch.Id) == false) unconnectedCount++;
                FindConnectedSegment(sch, checkDone);
            }

            if (unconnectedCount == 1) return true;
            return false;
        }

        /// <summary>
        /// The id is marked before the recursion, so cycles of glued segments end. Only glue
        /// elements whose SchemSegmentId is in Segments are followed. A long chain recurses once
        /// per segment.
        /// </summary>
        void FindConnectedSegment(SchmConn segmentSchm, Dictionary<string, int> searchedIdMap)
        {
            if (searchedIdMap.ContainsKey(segmentSchm.Id)) return;
            searchedIdMap.Add(segmentSchm.Id, 1);
            foreach (var gluePoint in segmentSchm.GluePoints)
            {
                foreach (GlueElement element in gluePoint.Glueiers)
                {
                    if (Segments.ContainsKey(element.SchemSegmentId))
                    {
                        SchmConn segment = Segments[element.SchemSegmentId];
                        FindConnectedSegment(segment, searchedIdMap);
                    }
                }
            }
        }
    }

}
