/*
 * Schematic pin holding its parent info, created as a fresh LC_ParentInfo, and the id of its node,
 * which starts empty.
 */
using Lemonade;
using Migration.Logic.Connectivity;
using Migration.Logic.Container;
using System;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Pin : LSC_Base
    {
        public LSC_Pin() : base()
        {
            BaseId = "";

            Parent = new LC_ParentInfo();

            NodeId = "";
        }

        public LC_ParentInfo Parent { get; set; }

        public String NodeId { get; set; }
    }
}
