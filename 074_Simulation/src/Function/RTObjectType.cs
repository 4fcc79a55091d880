/*
 * Holds the string tags for the pin and conductor kinds used in the simulation. Callers compare
 * against these shared readonly values instead of repeating the literals.
 */
namespace Simulation.Function
{
    public static class RTObjectType
    {
        public static readonly string startpin = "StartPin";
        public static readonly string lastpin = "LastPin";
        public static readonly string inpin = "InPin";
        public static readonly string outpin = "OutPin";
        public static readonly string gndpin = "GNDPin";
        public static readonly string ConnectorPin = "ConnectorPin";
        public static readonly string divergingpin = "DivergingPin";
        public static readonly string divergingconductor = "DivergingConductor";
        public static readonly string pin = "Pin";
        public static readonly string SplicePin = "SplicePin";
        public static readonly string conductor = "Conductor";
    }
}
