using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class ListCol
    {
        /// <summary>
        /// Part Number List
        /// </summary>
        public const string PartNumber = "PartNumber";
        /// <summary>
        /// Connector List
        /// </summary>
        public const string ConnectorList = "ConnectorList";
        /// <summary>
        /// Wire List
        /// </summary>
        public const string WireList = "WireList";
    }      
}
