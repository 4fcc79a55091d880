// Written from its callers (010 CircuitDesignPresentor Delete/AboveDeletor.cs, 051
// Collision/IntersectPinPointChecker.cs) because no file of the tree held it. Each code is the one
// the newer copies compare SchmConn.Type with for the same object: the 051 AboveDeletor tests the
// parent of a glued segment against the wire (5003, FigureType.PolySegment) where the 010 copy
// names Projection, and a deleted pin against 1000 where it names Pin; the snap checker's device,
// plug and jack are the ObjectNames codes of the same objects, and its connector the EntityType code.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Schematic type codes (SchmConn.Type) that the delete and snap rules single out.
    /// </summary>
    public static class SchmType
    {
        public const int Pin = MfgConstant.CT_P;
        public const int Projection = MfgConstant.CT_WIRE;
        public const int DESIGN = MfgConstant.CT_D;
        public const int CONNECTOR = (int)EntityType.Connector;
        public const int PLUG = MfgConstant.CT_PLUG;
        public const int JACK = MfgConstant.CT_JK;
    }
}
