/*
 * Plain row of part number, description, unit and quantity, with no logic.
 */
namespace WiringSystem.Presentor.Bom
{
    public class CSTData
    {
        public string part_no { get; set; }
        public string desc { get; set; }
        public string unit { get; set; }
        public double qty { get; set; }
    }

}
