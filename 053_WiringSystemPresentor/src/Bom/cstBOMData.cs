/*
 * One BOM line in typed form: Qty is a double and Dia and Dim are ints, so numeric values are
 * parsed before they reach it; the other members are strings.
 */
using System;

namespace WiringSystem.Presentor.Bom
{
    public class cstBOMData
    {        
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public double Qty { get; set; }
        public string Unit { get; set; }
        public string Type { get; set; }
        public string MatType { get; set; }
        public string Description { get; set; }
        public string Vender { get; set; }
        public string VenderNo { get; set; }
        public string TALDAVEXNumber { get; set; }
        public int Dia { get; set; }
        public int Dim { get; set; }
    }
}
