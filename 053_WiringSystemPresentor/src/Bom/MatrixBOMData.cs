/*
 * One BOM matrix row: shared item fields plus PartNumberFair, a string-to-string map that the
 * constructor leaves null.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public class MatrixBOMData
    {
        public string InternalNumber { get; set; }
        public string Work { get; set; }
        public string Description { get; set; }
        public string Dim { get; set; }
        public string Unit { get; set; }
        public string ItCode { get; set; }
        public Dictionary<string, string> PartNumberFair { get; set; }

        public MatrixBOMData() { }
    }     
}
