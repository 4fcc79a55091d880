/*
 * Holds one part number with an int Sales value, a Com flag, a substitute and a list of option
 * maps.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public class CommonPTNData
    {
        public int Sales { get; set; }
        public bool Com { get; set; }
        public string PartNumber { get; set; }      
        public string Substitute { get; set; }
        /// <summary>
        /// A public field rather than a property; each dictionary in it maps a string to a flag.
        /// </summary>
        public List<Dictionary<string, bool>> OptionFair = new List<Dictionary<string, bool>>();

    }
}
