/*
 * One part number comparison row: result, description, and a string-to-string option map that
 * starts null.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public class ComparePTNData
    {
        public string Result { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public Dictionary<string, string> OptionFair { get; set; }
    }     
}
