/*
 * Holds two node ids, a segment id, an annotation id, a length and an angle, with no behaviour of
 * its own.
 */
namespace WiringSystem.Presentor.Helper
{
    public class PairNodeInfo
    {
        public string FirstNode_Id { get; set; }
        public string SecondNode_Id { get; set; }
        public string Segment_Id { get; set; }
        public string Annotation_Id { get; set; }
        public double Length { get; set; }
        public double Angle { get; set; }
    }
}
