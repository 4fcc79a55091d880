/*
 * Two flags, Plugged and Sealed, both false on construction.
 */
namespace CircuitDesignPackage.Entity
{
    public class ConnectorGluedPinInfo
    {
        public bool Plugged { get; set; }
        public bool Sealed { get; set; }
    }
}
