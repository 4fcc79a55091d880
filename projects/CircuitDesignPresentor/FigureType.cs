// Written from its callers (051 Delete/AboveDeletor.cs, Etc/AutoRayActor.cs) because no file of the
// tree held it. The callers compare connection types and figure categories with it: the parent of
// a glued segment that a shared wire count follows is the wire (5003), a deleted pin is a pin
// (1000), and the symbol whose glued segments the ray actor follows is the off-page symbol, the
// only symbol the tree glues to segment ends (-3000, OffPageCreator, WireOffPageUpdator).
// The net drawing tool (051 CreationTool/NetDrawTool.cs) filters its hits by them: the net layer is
// the net's category (5001, the "5001" its comments name), the pin layer the pin's (1000, the key
// its hit map is given for the pin figure), and a hit pin owner whose category is the device layer
// is named a device, any other a connector (2000).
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
        public const int NetCatLayer = MfgConstant.CT_NET;
        public const int PinCatLayer = MfgConstant.CT_P;
        public const int DeviceCatLayer = MfgConstant.CT_D;
    }
}
