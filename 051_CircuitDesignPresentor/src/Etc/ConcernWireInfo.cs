/*
 * Plain data holder that groups a list of wire segment figures with string-keyed maps from
 * segments to figures, to their schematic connections and to per-wire segment lists.
 */
using ZenbeNex;
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Etc
{
    public class ConcernWireInfo
    {
        public List<IFigure> WireSegments { get; set; }
        public Dictionary<string, IFigure> OriginWireSegmentMap { get; set; }
        public Dictionary<string, SchmConn> WireSchmMap { get; set; }
        public Dictionary<string, List<IFigure>> SegmentsPerWireSchmMap { get; set; }
    }
}
