/*
 * Splice entity with a single pin id, a symbol id and a Pinids list. The constructor does not set
 * Parent, so it stays null until assigned, and the class does not implement L_IParentReference.
 */
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public class LC_Splice : LC_Base
    {
        public LC_Splice()
        {
            BaseId = "";
            PinId = "";
            SymbolId = "";
            Pinids = new List<string>();
        }

        public string PinId { get; set; }
        public string SymbolId { get; set; }
        public List<string> Pinids { get; set; }
        public LC_ParentInfo Parent { get; set; }
    }
}
