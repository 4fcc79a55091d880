/*
 * Records one place where a conductor connects: the schematic pin, connector, splice and device
 * ids, the design owning the pin, and cross-reference text. The parameterless constructor sets
 * every field to an empty string rather than null, so string comparisons need no null checks. The
 * copy constructor copies the six strings one by one. The MessagePackMember numbers fix each
 * field's slot in the MessagePack stream, so changing or reusing a number breaks data already
 * written.
 */
namespace CircuitDesignPackage.Manager
{
    using MsgPack.Serialization;
    using MongoDB.Bson.Serialization.Attributes;

    public class ConductorConnUsageItem
    {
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
        /// Strings are immutable, so this copy shares no mutable state with the source; a null ccu
        /// throws.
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

        [MessagePackMember(6)]
        public string CrossReferenceInfo { get; set; }
    }
}
