/*
 * Schematic indicator holding hook ids and conductor schem ids in two lists, both created empty,
 * with BaseId set to empty.
 */
using System;
using System.Collections.Generic;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Indicator : LSC_Base
    {
        public LSC_Indicator()
        {
            HookIds = new List<String>(); 
            ConductorSchemIds = new List<string>();

            BaseId = "";
        }

        public List<String> HookIds { get; set; }
        public List<String> ConductorSchemIds { get; set; }
    }
}
