/*
 * Holds one segment's id, diameter and figure-only flag, plus the circuits passing through it as a
 * dictionary of WireList keyed by string; both constructors start with an empty dictionary and the
 * flag false.
 */
using System.Collections.Generic;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// 含有线段的内定线
    /// </summary>
    public class SegmentContainCicuitInfo
    {
        public SegmentContainCicuitInfo()
        {
            SegmentId = "";
            Circuits = new Dictionary<string, WireList>();
            isFigureOnly = false;
        }

        public SegmentContainCicuitInfo(string segmentId)
        {
            SegmentId = segmentId;
            Circuits = new Dictionary<string, WireList>();
            isFigureOnly = false;
        }
        public string SegmentId { get; set; }
        public Dictionary<string, WireList> Circuits { get; set; }
        /// <summary>
        /// Neither constructor sets this, so it stays 0 until assigned.
        /// </summary>
        public double SegmentDiameter { get; set; }
        public bool isFigureOnly { get; set; }
    }
}
