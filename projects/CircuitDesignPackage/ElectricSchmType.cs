// Written from its callers (010 CircuitDesignPresentor Edit/RotatorConnector.cs, Edit/MirrorDevice.cs)
// because no file of the tree held it. The newer copies of the same methods (051) compare
// SchmConn.Type with 3003 where the older ones name JACK, and with 2001 where they name TAPE.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Schematic type codes (SchmConn.Type) of electrical objects that the edit tools treat apart.
    /// </summary>
    public static class ElectricSchmType
    {
        public const int JACK = Setting.ObjectNames.A_Jack;
        public const int TAPE = 2001;
    }
}
