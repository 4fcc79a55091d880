// Written from its callers (051 CircuitDesignPresentor Update/SizeChange/PinOwnerResizingUpdator.cs)
// because no file of the tree held it. The older copy of the same method (010) compares
// SchmConn.Type with 3002 where the newer one names Plug, and with 3003 where it names Jack.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Schematic type codes (SchmConn.Type) of the two halves of an inline connector.
    /// </summary>
    public static class CircuitClassType
    {
        public const int Plug = Setting.ObjectNames.A_Plug;
        public const int Jack = Setting.ObjectNames.A_Jack;
    }
}
