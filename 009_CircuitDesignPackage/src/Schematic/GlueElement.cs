/*
 * Pairs a schematic segment id with a PointType and compares such pairs. A pair can be built from
 * a raw id, from a SchmConn's Id, or by copying another GlueElement. Match tests against an id
 * alone or an id plus point type, and Equals compares both fields of two instances.
 */
using System;
using CircuitDesignPackage.Connectivity;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace CircuitDesignPackage.Schematic
{
    public class GlueElement
    {
        private string schemSegmentId;
        private PointType glueType;

        public string SchemSegmentId { get { return schemSegmentId; } set { schemSegmentId = value; } }
        public PointType GluePointType { get { return glueType; } set { glueType = value; } }


        public GlueElement()
        {
            // A default instance has an empty id and PointType.None rather than null, so Match and
            // Equals can call Equals on the id.
            this.SchemSegmentId = string.Empty;
            this.GluePointType = PointType.None;
        }
        public GlueElement(string schemSegmentId, PointType pt)
        {
            this.SchemSegmentId = schemSegmentId;
            this.GluePointType = pt;
        }
        /// <summary>
        /// segmentSchm must not be null, because its Id is read directly.
        /// </summary>
        public GlueElement(SchmConn segmentSchm, PointType pt)
        {
            this.SchemSegmentId = segmentSchm.Id;
            this.GluePointType = pt;
        }
        public GlueElement(GlueElement ge)
        {
            this.SchemSegmentId = ge.SchemSegmentId;
            this.GluePointType = ge.GluePointType;
        }

        public bool Match(String segmentId, PointType pt)
        {
            // Uses ordinal, case-sensitive string comparison. If SchemSegmentId was set to null,
            // this call throws NullReferenceException.
            if (this.SchemSegmentId.Equals(segmentId) && this.GluePointType == pt)
                return true;
            else
                return false;
        }

        public bool Match(String segmentId)
        {
            if (this.SchemSegmentId.Equals(segmentId))
                return true;
            else
                return false;
        }

        public override bool Equals(object obj)
        {
            GlueElement ge = obj as GlueElement;
            if (ge == null) return false;
            else
            {
                // An element equals another only when both the point type and the segment id
                // match. Any object that is not a GlueElement, including null, gives false.
                if (this.GluePointType == ge.GluePointType && this.SchemSegmentId.Equals(ge.SchemSegmentId))
                {
                    return true;
                }
                else { return false; }
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
