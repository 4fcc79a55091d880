/*
 * Holds string constants. One set labels routing object kinds such as start, last, input, output,
 * ground, connector, diverging and splice pins and conductors. The other gives display symbols for
 * resistance, current, voltage, power, temperature, length and area.
 */
namespace Simulation.Function
{
    /// <summary>
    /// Fields are static readonly rather than const, so other code reads them from this class when
    /// it runs.
    /// </summary>
    public static class RTObjectType
    {
        public static readonly string startpin = "StartPin";
        public static readonly string lastpin = "LastPin";
        public static readonly string inpin = "InPin";
        public static readonly string outpin = "OutPin";
        public static readonly string gndpin = "GNDPin";
        public static readonly string ConnectorPin = "ConnectorPin";
        public static readonly string divergingpin = "DivergingPin";
        public static readonly string divergingconductor= "DivergingConductor";
        public static readonly string pin = "Pin";
        public static readonly string SplicePin = "SplicePin";
        public static readonly string conductor = "Conductor";
    }
    /// <summary>
    /// Symbols only; nothing here converts or scales values.
    /// </summary>
    public static class Unit
    {
        public static readonly string Resistance = "Ω";
        public static readonly string Current = "A";
        public static readonly string Voltage = "V";
        public static readonly string Watt = "W";
        public static readonly string Temp = "℃";
        public static readonly string Length = "㎜";
        public static readonly string Area = "㎟";
    }
}
