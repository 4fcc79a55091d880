/*
 * Ties a tube assignment to one segment id and that segment's length and diameter.
 */
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.Bom
{
    public class TubeCombineInfo
    {
        public TubeAssignment Tube { get; set; }
        public string SegmentId { get; set; }
        public double SegmentLen { get; set; }
        public double SegmentDia { get; set; }
    }
}
