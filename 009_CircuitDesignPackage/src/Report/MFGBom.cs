/*
 * Holds one bill-of-materials row for a manufactured part: its number, quantity, unit,
 * description, maker, type, subtype, tag and id. It is a plain settable record with no behaviour
 * beyond its defaults.
 */
using System;

namespace CircuitDesignPackage.Report
{
    public class MFGBom
    {
        public string  PartNumber { get; set; }
        public double Qty { get; set; }
        public string Unit { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string Tag { get; set; }
        public string Id { get; set; }

        /// <summary>
        /// Every string property starts as an empty string rather than null, and Qty starts at
        /// zero.
        /// </summary>
        public MFGBom()
        {
            PartNumber = string.Empty;
            Qty = 0;
            Unit = string.Empty;
            Description = string.Empty;
            Manufacturer = string.Empty;
            Type = string.Empty;
            SubType = string.Empty;
            Tag = string.Empty;
            Id = string.Empty;
        }
    }
}
