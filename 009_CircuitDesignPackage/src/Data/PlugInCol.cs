/*
 * Plug-in names; each value is the constant's name spelled exactly as shown.
 */
namespace CircuitDesignPackage.Data
{
    public class PlugInCol
    {
        public const string Standard = "Standard";
        public const string DRARIREL = "DRARIREL";
        public const string IXBELOR = "IXBELOR";
        public const string ZALVIRIO = "ZALVIRIO";
    }
}
