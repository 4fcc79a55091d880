using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
// using Lemonade.Collections; (no file declares this namespace)
using MsgPack.Serialization;

namespace CircuitDesignPackage.Manager
{
    /// <summary>
    /// Exporting a list of conductors for the SpecifyWire menu to use
    /// Conductor comparison for merging. 
    /// </summary>
    public class ConductorConnUsageItem
    {
        /// <summary>
        /// Starts every id and text field as an empty string rather than null, so callers can
        /// compare or concatenate these fields without null checks.
        /// </summary>
        public ConductorConnUsageItem()
        {
            SchematicPinId = string.Empty;
            SchematicConnectorId = string.Empty;
            SchematicSpliceId = string.Empty;
            SchematicDeviceId = string.Empty;
            PinOwnerDesignId = string.Empty;
            CrossReferenceInfo = string.Empty;
        }

        /// <summary>
        /// Copy constructor: copies all six fields from ccu, so a null ccu throws
        /// NullReferenceException.
        /// </summary>
        public ConductorConnUsageItem(ConductorConnUsageItem ccu)
        {
            SchematicPinId = ccu.SchematicPinId;
            SchematicConnectorId = ccu.SchematicConnectorId;
            SchematicSpliceId = ccu.SchematicSpliceId;
            SchematicDeviceId = ccu.SchematicDeviceId;
            PinOwnerDesignId = ccu.PinOwnerDesignId;
            CrossReferenceInfo = ccu.CrossReferenceInfo;
        }

        /// <summary>
        /// MessagePack member ids 1 to 6 fix the serialized layout; renumbering or reusing an id
        /// breaks reading data written with the old numbers.
        /// </summary>
        [MessagePackMember(1)]
        public string SchematicPinId { get; set; }

        [MessagePackMember(2)]
        public string SchematicConnectorId { get; set; }

        [MessagePackMember(3)]
        public string SchematicSpliceId { get; set; }

        [MessagePackMember(4)]
        public string SchematicDeviceId { get; set; }

        [MessagePackMember(5)]
        public string PinOwnerDesignId { get; set; }

        /// <summary>
        /// Cross Refenece usage information (if exist)
        /// 
        /// Connector Pin, Device Pin, Segment,...
        /// </summary>
        [MessagePackMember(6)]
        public string CrossReferenceInfo { get; set; }
    }
}
