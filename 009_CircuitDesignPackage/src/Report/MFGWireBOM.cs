/*
 * Holds one wire bill-of-materials row: cable part number, wire material, Sq, Col, Dim, quantity,
 * unit, wire name, type and description. It is a plain settable record with no behaviour beyond
 * its defaults.
 */
using System;

namespace CircuitDesignPackage.Report
{
    public class  MFGWireBOM 
    {
        public string CablePartnumber { get; set; }
        public string WireMat { get; set; }
        public string Sq { get; set; }
        public string Col { get; set; }
        public string Dim { get; set; }
        public double Qty { get; set; }
        public string Unit { get; set; }
        public string WireName {get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Every string property starts as an empty string rather than null, and Qty starts at
        /// zero.
        /// </summary>
        public MFGWireBOM()
        {
            CablePartnumber = string.Empty;
            WireMat = string.Empty;
            Sq = string.Empty;
            Col = string.Empty;
            Dim = string.Empty;
            Qty=0;
            Unit = string.Empty;
            WireName = string.Empty;
            Type = string.Empty;
            Description = string.Empty;
        }
    }
}
