// Written from its callers (051 CircuitDesignPresentor Collision/IntersectPinPointChecker.cs)
// because no file of the tree held it. Each code is the one the rest of the tree stores in
// SchmConn.Type for the same object: the device, plug and jack are their ObjectNames codes (as
// MfgConstant gives them), the connector its EntityType code.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Schematic type codes (SchmConn.Type) of the pin owners that the snap rule tells apart.
    /// </summary>
    public static class SchmType
    {
        public const int DESIGN = MfgConstant.CT_D;
        public const int CONNECTOR = (int)EntityType.Connector;
        public const int PLUG = MfgConstant.CT_PLUG;
        public const int JACK = MfgConstant.CT_JK;
    }
}
