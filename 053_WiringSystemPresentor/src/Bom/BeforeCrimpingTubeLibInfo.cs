/*
 * Holds one tube library entry for the BOM: identifiers, width and length as text, an int count,
 * and the ids of the segments combined into it.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public class BeforeCrimpingTubeLibInfo
    {
        public string PartNumber { get; set; }
        public string LibId { get; set; }
        public string Alias { get; set; }
        public string Width { get; set; }
        public string Length { get; set; }
        public int Quantity { get; set; }
        public List<string> CombineSegmentIds { get; set; }
        public BeforeCrimpingTubeLibInfo()
        {
            // Starts the list empty, so ids can be added without a null check.
            CombineSegmentIds = new List<string>();
        }
    }
}
