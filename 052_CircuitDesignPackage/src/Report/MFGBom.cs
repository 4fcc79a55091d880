/*
 * Holds one manufacturing bill-of-materials line with a numeric quantity and type, subtype and tag
 * text.
 */
using System;
using CircuitDesignPackage.Document;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Report
{
    public class MFGBom
    {
        public string PartNumber { get; set; }

        public double Qty { get; set; }

        public string Unit { get; set; }

        public string Description { get; set; }

        public string Manufacturer { get; set; }

        public string Type { get; set; }

        public string SubType { get; set; }

        public string Tag { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// All text fields start empty and Qty at 0; Id is left empty rather than generated, so
        /// callers must assign it.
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
