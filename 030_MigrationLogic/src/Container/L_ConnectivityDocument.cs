/*
 * Groups the connectivity items of one design into ten string-keyed maps, one per LC_ item kind,
 * each created empty so items can be added without a null check. L_Helper.FindSchemIds and
 * L_Helper.GetModel reach these maps through a design's ConnectivityDocument and look items up by
 * connectivity id.
 */
using Migration.Logic.Connectivity;
using System;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    public class L_ConnectivityDocument : L_ILogicEntity
    {
        public L_ConnectivityDocument()
        {
            BaseId = "";
            LC_Connectors = new Dictionary<string, LC_Connector>();
            LC_Devices = new Dictionary<string, LC_Device>();
            LC_Indicators = new Dictionary<string, LC_Indicator>();
            LC_Multicores = new Dictionary<string, LC_Multicore>();
            LC_Nets = new Dictionary<string, LC_Net>();
            LC_ParentInfos = new Dictionary<string, LC_ParentInfo>();
            LC_Pins = new Dictionary<string, LC_Pin>();
            LC_Shields = new Dictionary<string, LC_Shield>();
            LC_Splices = new Dictionary<string, LC_Splice>();
            LC_Wires = new Dictionary<string, LC_Wire>();
        }

        /// <summary>
        /// Starts as an empty string; the constructor generates no id.
        /// </summary>
        public String BaseId { get; set; }
        public Dictionary<String, LC_Connector> LC_Connectors { get; set; }
        public Dictionary<String, LC_Device> LC_Devices { get; set; }
        public Dictionary<String, LC_Indicator> LC_Indicators { get; set; }
        public Dictionary<String, LC_Multicore> LC_Multicores { get; set; }
        public Dictionary<String, LC_Net> LC_Nets { get; set; }
        public Dictionary<String, LC_ParentInfo> LC_ParentInfos { get; set; }
        /// <summary>
        /// FindSchemIds reads this map for pin types, and GetModel reads it to reach a pin's
        /// ModelId or ShareModelId.
        /// </summary>
        public Dictionary<String, LC_Pin> LC_Pins { get; set; }
        public Dictionary<String, LC_Shield> LC_Shields { get; set; }
        public Dictionary<String, LC_Splice> LC_Splices { get; set; }
        public Dictionary<String, LC_Wire> LC_Wires { get; set; }
    }
}
