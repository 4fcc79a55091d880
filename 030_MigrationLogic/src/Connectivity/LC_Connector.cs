/*
 * Connector entity that records by string id its pins, side connectors, a pivot connector and a
 * mate connector, plus a symbol id, a subtype and a parent link exposed through
 * L_IParentReference. After construction every string is empty and the lists and Parent are fresh
 * objects, so none is null until a setter assigns one.
 */
using Migration.Logic.Model;
using System.Collections.Generic;

namespace Migration.Logic.Connectivity
{
    public class LC_Connector : LC_Base, L_IParentReference
    {
        public LC_Connector()
        {
            BaseId = "";
            PinIds = new List<string>();
            SideConnectorIds = new List<string>();
            PivotConnectorId = "";
            MateConnectorId = "";
            Parent = new LC_ParentInfo();

            SubType = "";
            SymbolId = "";
        }

        public List<string> PinIds { get; set; }
        public List<string> SideConnectorIds { get; set; }
        public string PivotConnectorId { get; set; }
        public string MateConnectorId { get; set; }
        public LC_ParentInfo Parent { get; set; }
        public string SymbolId { get; set; }
        public string SubType { get; set; }
    }
}
