/*
 * Holds one BOM line for comparison: a Result beside the part's identifiers, quantity, dimension
 * and unit as text, maker data, work and prices.
 */
using System;

namespace WiringSystem.Presentor.Bom
{
    public class CompareBOMData
    {
        public string Part_no { get; set; }
        public string Result { get; set; }
        public string InternalNumber { get; set; }
        public string Dim { get; set; }
        /// <summary>
        /// Qty and Dim are strings here, unlike cstBOMData, so no number format is enforced.
        /// </summary>
        public string Qty { get; set; }
        public string Unit { get; set; }
        public string Type { get; set; }
        public string ItCode { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerNumber { get; set; }
        public string Work { get; set; }
        /// <summary>
        /// price and t_amount are the only numeric members, and both default to 0.
        /// </summary>
        public double price { get; set; } //가격정보
        public double t_amount { get; set; }
        public string MaterialType { get; set; }

        public CompareBOMData() { }
    }     
}
