/*
 * Groups the schematic-side items of one diagram into ten string-keyed maps, one per LSC_ kind,
 * each created empty in the constructor. Each L_Diagram constructor makes its own instance. BaseId
 * is not assigned here, so it starts null, unlike L_ConnectivityDocument, which starts it empty.
 */
using Migration.Logic.SchemConnectivity;
using System;
using System.Collections.Generic;

namespace Migration.Logic.Container
{
    public class L_SchemConnectivityDocument : L_ILogicEntity
    {
        public L_SchemConnectivityDocument()
        {
            LSC_Conductors = new Dictionary<string, LSC_Conductor>();
            LSC_Connectors = new Dictionary<string, LSC_Connector>();
            LSC_Devices = new Dictionary<string, LSC_Device>();
            LSC_Hooks = new Dictionary<string, LSC_Hook>();
            LSC_Indicators = new Dictionary<string, LSC_Indicator>();
            LSC_Nodes = new Dictionary<string, LSC_Node>();
            LSC_Pins = new Dictionary<string, LSC_Pin>();
            LSC_Ports = new Dictionary<string, LSC_Port>();
            LSC_Segments = new Dictionary<string, LSC_Segment>();
            LSC_Splices = new Dictionary<string, LSC_Splice>();
        }

        public String BaseId { get; set; }
        public Dictionary<String, LSC_Conductor> LSC_Conductors { get; set; }
        public Dictionary<String, LSC_Connector> LSC_Connectors { get; set; }
        public Dictionary<String, LSC_Device> LSC_Devices { get; set; }
        public Dictionary<String, LSC_Hook> LSC_Hooks { get; set; }
        public Dictionary<String, LSC_Indicator> LSC_Indicators { get; set; }
        /// <summary>
        /// Holds LSC_Node items, whose own constructor gives each node a fresh GUID string as
        /// BaseId.
        /// </summary>
        public Dictionary<String, LSC_Node> LSC_Nodes { get; set; }
        public Dictionary<String, LSC_Pin> LSC_Pins { get; set; }
        public Dictionary<String, LSC_Port> LSC_Ports { get; set; }
        public Dictionary<String, LSC_Segment> LSC_Segments { get; set; }
        public Dictionary<String, LSC_Splice> LSC_Splices { get; set; }
    }
}
