/*
 * Schematic device holding a string map of schem pin ids, created empty, with BaseId set to empty.
 */
using System;
using System.Collections.Generic;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Device : LSC_Base
    {
        public LSC_Device():base()
        {
            this.SchemPinIds = new Dictionary<string, string>();

            BaseId = "";
        }

        public Dictionary<String, String> SchemPinIds { get; set; } 
    }
}
