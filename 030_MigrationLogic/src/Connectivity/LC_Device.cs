/*
 * Device entity holding its pin ids and a symbol id; both start empty rather than null.
 */
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public class LC_Device : LC_Base
    {
        public LC_Device()
        {
            BaseId = "";
            PinIds = new List<string>();
            SymbolId = "";
        }

        public List<string> PinIds { get; set; }
        public string SymbolId { get; set; }
    }
}
