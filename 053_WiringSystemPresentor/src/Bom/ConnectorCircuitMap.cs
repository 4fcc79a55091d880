/*
 * Maps one connector, identified by part id, location, internal number and manufacturer number, to
 * lists of WireList entries keyed by string.
 */
using System.Collections.Generic;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    public class ConnectorCircuitMap
    {
        public ConnectorCircuitMap()
        {
            PartId = "";
            Location = "";
            InternalNumber = "";
            ManufacturerNumber = "";
            // All strings start empty and cavityMap starts as an empty dictionary, so lookups need
            // no null check.
            cavityMap = new Dictionary<string, List<WireList>>();
        }
        public string PartId { get; set; }
        public string Location { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }

        public Dictionary<string, List<WireList>> cavityMap { get; set; }        
    }
}
