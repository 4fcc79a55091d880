/*
 * Row pairing a segment id with option and location strings. Both constructors default option and
 * location to empty, and the parameterless one also empties the id.
 */
namespace WiringSystem.Presentor.OptionBom
{
    public class SegmentItem
    {
        public SegmentItem(string segmentId)
        {
            SegmentId = segmentId;
            SegmentOption = "";
            Location = "";
        }
        public SegmentItem()
        { 
            SegmentId = "";
            SegmentOption = "";
            Location = "";
        }
        public string SegmentId { get; set; }
        public string SegmentOption { get; set; }
        public string Location { get; set; } 
    }
}
