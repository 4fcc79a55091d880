/*
 * Carries one off-page move computed by WireOffPageUpdator: old and new attach segment ids, attach
 * point type, cross-ref text, and Topology, which is set after the symbol is created.
 */
using CircuitDesignPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Delete
{
    public class WireUptOffPageInfo
    {
        //起始方向    
        public Pair<IRectangle2D, Direction> Topology { get; set; }
        public PointType SymbolAttachPos { get; set; }
        public string OldAttachSegmentSchmId { get; set; }
        public string NewAttachSegmentSchmId { get; set; }
        public string CrossRefString { get; set; }
    }
}
