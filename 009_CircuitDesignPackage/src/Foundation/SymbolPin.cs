/*
 * Holds a pin's name and a string-to-string info table; a new pin starts with an empty name and an
 * empty table.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Foundation
{
    public class SymbolPin
    {
        private string name;
        
        private Dictionary<string, string> info;

        public SymbolPin()
        {
            Name = "";
            Info = new Dictionary<string, string>();
        }

        /// <summary>
        /// Info is copied into a new dictionary, so editing the copy's entries leaves the source
        /// untouched; the empty table made by this() is simply replaced.
        /// </summary>
        public SymbolPin(SymbolPin p) : this()
        {
            Name = p.Name;
            Info = new Dictionary<string,string>(p.Info);
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Dictionary<string, string> Info
        {
            get { return info; }
            set { info = value; }
        }
    }
}
