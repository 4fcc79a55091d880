/*
 * Pairs a node id with the segment attach infos linked to it and a fill color.
 */
using System.Collections.Generic;
using System.Drawing;

namespace WiringSystem.Presentor.Linq
{
    public class MoveMResult
    {
        public IEnumerable<WiringSystem.Model.Topology.SegmentAttachInfo> nodeConnectedSegments { get; set; }
        public string nodeId { get; set; }
        public Color fillColor { get; set; }
    }
}
