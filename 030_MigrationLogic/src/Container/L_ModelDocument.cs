/*
 * Holds model-level objects in one dictionary per kind: connectors, devices, multicores, nets,
 * pins, splices, wires and shields. L_Design uses one as ModelDocument and L_Project as
 * ShareModelDocument. Each map is created empty here, so callers can add without null checks
 * unless a setter replaces it.
 */
using Migration.Logic.Model;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    public class L_ModelDocument : L_ILogicEntity
    {
        public L_ModelDocument()
        {
            BaseId = "";
            // The maps are public and settable, so nothing here ties a key to its value or stops
            // one object from appearing in two maps.
            L_Connectors = new Dictionary<string, L_Connector>();
            L_Devices = new Dictionary<string, L_Device>();
            L_Multicores = new Dictionary<string, L_Multicore>();
            L_Nets = new Dictionary<string, L_Net>();
            L_Pins = new Dictionary<string, L_Pin>();
            L_Splices = new Dictionary<string, L_Splice>();
            L_Wires = new Dictionary<string, L_Wire>();
            L_Shields = new Dictionary<string, L_Shield>();
        }

        public string BaseId { get; set; }

        public Dictionary<string, L_Connector> L_Connectors { get; set; }
        public Dictionary<string, L_Device> L_Devices { get; set; }
        public Dictionary<string, L_Multicore> L_Multicores { get; set; }
        public Dictionary<string, L_Net> L_Nets { get; set; }
        public Dictionary<string, L_Pin> L_Pins { get; set; }
        public Dictionary<string, L_Splice> L_Splices { get; set; }
        public Dictionary<string, L_Wire> L_Wires { get; set; }
        public Dictionary<string, L_Shield> L_Shields { get; set; }
    }
}
