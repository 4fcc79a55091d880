/*
 * Records that a schematic segment, identified by its id, is glued at a given PointType. Match
 * checks an element against a segment id, with or without the point type. Equals treats two
 * elements with the same segment id and point type as equal, and GluePoint uses it to reject
 * duplicates.
 */
using CircuitDesignPackage.Connectivity;
using System;

namespace CircuitDesignPackage.Schematic
{
    public class GlueElement
    {
        public GlueElement()
        {
            SchemSegmentId = string.Empty;
            GluePointType = PointType.None;
        }
        public GlueElement(string schemSegmentId, PointType pt)
        {
            SchemSegmentId = schemSegmentId;
            GluePointType = pt;
        }
        /// <summary>
        /// Takes only the connection's Id; the SchmConn object itself is not kept.
        /// </summary>
        public GlueElement(SchmConn segmentSchm, PointType pt)
        {
            SchemSegmentId = segmentSchm.Id;
            GluePointType = pt;
        }

        /// <summary>
        /// Makes a copy so that copied glue points do not share element instances.
        /// </summary>
        public GlueElement(GlueElement ge)
        {
            SchemSegmentId = ge.SchemSegmentId;
            GluePointType = ge.GluePointType;
        }

        public string SchemSegmentId { get; set; }
        public PointType GluePointType { get; set; }

        public bool Match(string segmentId, PointType pt)
        {
            if (SchemSegmentId.Equals(segmentId) && GluePointType == pt)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Ignores the point type, so it matches either end of the segment.
        /// </summary>
        public bool Match(string segmentId)
        {
            if (SchemSegmentId.Equals(segmentId))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Requires both the point type and the segment id to match, and any non-GlueElement gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            GlueElement item = obj as GlueElement;
            if (item == null) return false;
            else
            {
                if (GluePointType == item.GluePointType &&
                    SchemSegmentId.Equals(item.SchemSegmentId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
