/*
 * Nine type-name constants for schematic items. Each value equals the name of the matching LSC_
 * class, so it matches that class's Type.Name.
 */
using System;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Types
    {
        public static readonly String Connector = "LSC_Connector";
        public static readonly String Device = "LSC_Device";
        public static readonly String Pin = "LSC_Pin";
        public static readonly String Indicator = "LSC_Indicator";
        public static readonly String Segment = "LSC_Segment";
        public static readonly String Splice = "LSC_Splice";
        public static readonly String Node = "LSC_Node";
        public static readonly String Port = "LSC_Port";
        public static readonly String Hook = "LSC_Hook";
    }
}
