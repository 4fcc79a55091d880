/*
 * Schematic segment running from a start node to an end node and naming its parent conductor's
 * schem id; every id starts as an empty string.
 */
using Lemonade;
using System;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Segment : L_ILogicEntity
    {
        public LSC_Segment()
        {
            BaseId = "";
            StartNodeId = "";
            EndNodeId = "";
            ParentConductorSchemId = "";
        }

        public String BaseId { get; set; }

        public String StartNodeId { get; set; }

        public String EndNodeId { get; set; }

        public String ParentConductorSchemId { get; set; }
    }
}
