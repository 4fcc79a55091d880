// Written from its callers in 025 (ElecBodyRouteInfo) because no file of the tree held it.
using System;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// One bundle segment of a harness branch, named by its parameter path, with its length in mm.
    /// </summary>
    public class BundleSegment
    {
        public string name { get; set; }
        public double Length { get; set; }

        /// <summary>
        /// Sets Length from a parameter value such as "45.2mm". A value that does not parse leaves
        /// Length unchanged.
        /// </summary>
        public void setLength(string value)
        {
            double length;
            if (value != null && Double.TryParse(value.Replace("mm", "").Trim(), out length))
                Length = length;
        }
    }
}
