/*
 * Plain mutable record of a name, an option string and sub-material strings; the parameterless
 * constructor starts them empty rather than null.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Manager
{
    public class UptConnInfo
    {
        public string Name       { get; set; }
        public string Option     { get; set; }
        public List<string> SubMaterials { get; set; }

        public UptConnInfo() {
            this.Name = string.Empty;
            this.Option = string.Empty;
            this.SubMaterials = new List<string>();
        }

        /// <summary>
        /// Keeps the caller's list reference, not a copy, so later edits to it show here; null
        /// arguments are stored unchanged.
        /// </summary>
        public UptConnInfo(string name, string opt, List<string> submats) {
            this.Name = name;
            this.Option = opt;
            this.SubMaterials = submats;
        }
    }
}
