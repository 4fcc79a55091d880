/*
 * Holds one multicore cable entry with its name, material, sheath and wire text plus an integer
 * length; every text field starts empty except IncludeBOM.
 */
using Lemonade.Mathmatics;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Report
{
    public class DSI_multicore
    {
        public DSI_multicore()
        {
            MulticoreName = string.Empty;
            // IncludeBOM is text rather than a bool and defaults to "Yes", so a new entry counts
            // as included unless changed.
            IncludeBOM = "Yes";
            Material = string.Empty;
            Sheathed = string.Empty;
            WireInfo = string.Empty;
            Length = 0;
        }
        public string MulticoreName { get; set; }
        public string IncludeBOM { get; set; }
        public string Material { get; set; }
        public string Sheathed { get; set; }
        public int Length { get; set; }
        public string WireInfo { get; set; }
        
    }
}
