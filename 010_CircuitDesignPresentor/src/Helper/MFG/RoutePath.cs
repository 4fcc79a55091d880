/*
 * Holds a route as two lists of string ids, segments and nodes. The constructor creates both lists
 * empty, so callers can append to them at once.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// 経路
    /// </summary>
    public class RoutePath
    {
        public List<string> SegmentIds { get; set; }
        public List<string> NodeIds { get; set; }

        public RoutePath()
        {
            this.SegmentIds = new List<string>();
            this.NodeIds = new List<string>();
        }
    }
}
