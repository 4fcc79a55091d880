/*
 * Links one segment id to the wire data of the circuits it contains, keyed by string, along with
 * the segment's diameter.
 */
namespace CircuitDesignPackage.Report
{
    using System.Collections.Generic;

    public class SegmentContainCicuitInfo
    {
        public SegmentContainCicuitInfo()
        {
            this.SegmentId = string.Empty;
            this.Circuits = new Dictionary<string, WireData>();
        }

        /// <summary>
        /// segmentId is stored unchecked, so a null stays null. Circuits always starts as a new
        /// empty map.
        /// </summary>
        public SegmentContainCicuitInfo(string segmentId)
        {
            this.SegmentId = segmentId;
            this.Circuits = new Dictionary<string, WireData>();
        }

        public string SegmentId { get; set; }

        public Dictionary<string, WireData> Circuits { get; set; }

        /// <summary>
        /// Neither constructor sets this value, so the diameter stays 0 until it is assigned.
        /// </summary>
        public double SegmentDiameter { get; set; }
    }
}
