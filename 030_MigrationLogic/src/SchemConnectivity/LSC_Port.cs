/*
 * Schematic port implementing L_ILogicEntity directly, with an id and a node id that both start
 * empty.
 */
using Lemonade;
using System;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Port : L_ILogicEntity
    {
        public LSC_Port()
        {
            BaseId = "";
            NodeId = "";
        }

        public String BaseId { get; set; }

        public String NodeId { get; set; }
    }
}
