/*
 * Holds one circuit BOM line entirely as strings, the quantity included, with no logic.
 */
namespace WiringSystem.Presentor.Bom
{
    public class CircuitBom
    {
        public string PartNumber { get; set; }
        public string Circuit { get; set; }
        public string Category { get; set; }
        public string InternalNumber { get; set; }
        public string QTY { get; set; }
        public string Unit { get; set; }

        /// <summary>
        /// Starts every property as an empty string, so unset fields never read as null.
        /// </summary>
        public CircuitBom(){
            PartNumber = "";
            Circuit = "";
            Category = "";
            InternalNumber = "";
            QTY = "";
            Unit = "";
        }
    }
}
