/*
 * Holds one covering entry laid between two nodes, with its part numbers, layer, protection,
 * length, size text and category. The constructor clears the text, zeroes the numbers and starts
 * the entry as a tube.
 */
using Lemonade.Mathmatics;
using WiringSystem.Model;

namespace WiringSystem.Presentor.Report
{
    public class DSI_insulation
    {
        public DSI_insulation()
        {
            Fr_node = string.Empty;
            To_node = string.Empty;
            InternalNumber = string.Empty;
            OemNumber = string.Empty;
            ManufacturerNumber = string.Empty;
            Layer = 0;
            Protection = string.Empty;
            Length = 0;
            Category = string.Empty;
            
            Cat_int = 0;
            SizeStr = string.Empty;
            // IsTube starts true, so an entry counts as a tube until a caller sets it to false.
            IsTube = true;
        }
        public string Fr_node { get; set; }
        public string To_node { get; set; }
        public int Layer { get; set; }
        public string Protection { get; set; }
        public string InternalNumber { get; set; }
        public string OemNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public int Length { get; set; }
        public string Category { get; set; }
        
        /// <summary>
        /// Category and Cat_int are separate values; setting one does not update the other.
        /// </summary>
        public int Cat_int { get; set; }
        public bool IsTube { get; set; }
        public string SizeStr { get; set; }
         
        /// <summary>
        /// ModuleFrom is the only property the constructor leaves unset, so it stays null until
        /// assigned.
        /// </summary>
        public string ModuleFrom { get; set; } 
    }
}
