// Written from its callers (051 Delete/AboveDeletor.cs, Etc/AutoRayActor.cs) because no file of the
// tree held it. The callers compare connection types and figure categories with it: the parent of
// a glued segment that a shared wire count follows is the wire (5003), a deleted pin is a pin
// (1000), and the symbol whose glued segments the ray actor follows is the off-page symbol, the
// only symbol the tree glues to segment ends (-3000, OffPageCreator, WireOffPageUpdator).
using CircuitDesignPackage;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Connection types and figure categories the delete and ray rules single out.
    /// </summary>
    public static class FigureType
    {
        public const int PolySegment = MfgConstant.CT_WIRE;
        public const int PinType = MfgConstant.CT_P;
        public const int SchmSymbolFigure = -MfgConstant.CT_PER;
    }
}
