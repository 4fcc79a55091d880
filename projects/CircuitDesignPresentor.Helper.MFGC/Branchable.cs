// Written from its callers in 025 (ElecBodyRouteInfo) because no file of the tree held it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// A harness branch read from the part's parameters: its name and its bundle segments.
    /// </summary>
    public class Branchable
    {
        public string name { get; set; }
        public List<BundleSegment> SegmentList { get; set; }

        /// <summary>
        /// Length of the branch in mm: the sum of its segments' lengths, rounded to 3 decimals as
        /// CATIA writes lengths, so that Length + "mm" reads like a route length.
        /// </summary>
        public double Length => Math.Round(SegmentList.Sum(segment => segment.Length), 3);

        public Branchable()
        {
            SegmentList = new List<BundleSegment>();
        }

        /// <summary>
        /// True when a length written by CATIA (e.g. "116.385mm") equals the branch length to
        /// 3 decimals; false for null or text that does not parse.
        /// </summary>
        public bool LengthEqual(string length)
        {
            double value;
            if (length == null || !Double.TryParse(length.Replace("mm", "").Trim(), out value))
                return false;
            return Math.Round(value, 3) == Length;
        }
    }
}
