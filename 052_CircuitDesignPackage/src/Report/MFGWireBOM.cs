/*
 * Holds one wire bill-of-materials line: cable part number, the wire text fields WireMat, Sq, Col
 * and Dim, a numeric quantity with unit, and the wire name, type and description.
 */
using System;
using CircuitDesignPackage.Document;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Report
{
    public class MFGWireBOM
    {
        public string CablePartnumber { get; set; }

        public string WireMat { get; set; }

        public string Sq { get; set; }

        public string Col { get; set; }

        public string Dim { get; set; }

        public double Qty { get; set; }

        public string Unit { get; set; }

        public string WireName { get; set; }

        public string Type { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Every string starts empty and Qty at 0, so no property is null on a new row.
        /// </summary>
        public MFGWireBOM()
        {
            CablePartnumber = string.Empty;
            WireMat = string.Empty;
            Sq = string.Empty;
            Col = string.Empty;
            Dim = string.Empty;
            Qty = 0;
            Unit = string.Empty;
            WireName = string.Empty;
            Type = string.Empty;
            Description = string.Empty;
        }

    }
}
