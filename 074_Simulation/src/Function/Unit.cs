/*
 * Supplies the unit symbols shown with simulation values: resistance, current, voltage, power,
 * temperature, length and area.
 */
namespace Simulation.Function
{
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
