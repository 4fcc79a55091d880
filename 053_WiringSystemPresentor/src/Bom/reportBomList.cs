/*
 * Plain report row whose numbered pairs of internal number, quantity and total are all kept as
 * strings. Nothing is initialised, so unset strings are null.
 */
using System;


namespace WiringSystem.Presentor.Bom
{
    public class reportBomList
    {
       
        public string Type { get; set; }
        public int ItCode { get; set; }
        public string InternalNumber { get; set; }
        public string InternalNumber1 { get; set; }
        public string Qty1 { get; set; }
        public string Total1 { get; set; }
        public string InternalNumber2 { get; set; }
        public string Qty2 { get; set; }
        public string Total2 { get; set; }

    }
}
