/*
 * Describes a device as a pin container with two lists of linked pin data, an on table and an off
 * table, plus the id of its symbol document. The copy constructor rebuilds both tables entry by
 * entry through CopyPinTable, and Copy then gives the clone a fresh Id. ReplaceOnPinTableIds and
 * ReplaceOffPinTableIds pass an old-to-new id map to every entry's ReplacePinIds.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class DeviceEntity : PinContainerEntity
    {
        public DeviceEntity()
        {
            Type = (int)EntityType.Device;
            // A SubType other than None makes EntityPack.GetRealType report Device instead of
            // falling back to Type.
            SubType = (int)EntityType.Device;
            OnPinTable = new List<LinkedPinData>();
            OffPinTable = new List<LinkedPinData>();
            SymbolDocumentId = string.Empty;
        }

        //for deep copy
        public DeviceEntity(DeviceEntity de)
            : base(de)
        {
            Type = de.Type;

            // Each entry is rebuilt through the LinkedPinData copy constructor into a new list, so
            // editing a copy's tables does not change the source's lists.
            OnPinTable = CopyPinTable(de.OnPinTable);
            OffPinTable = CopyPinTable(de.OffPinTable);
            SymbolDocumentId = de.SymbolDocumentId;
        }

        public override EntityPack Copy()
        {
            DeviceEntity copied = new DeviceEntity(this);
            // The copy constructor keeps the source Id, so without a new one the copy would
            // compare Equal to the source and share its hash.
            copied.Id = Generator.NewId();
            return copied;
        }

        public List<LinkedPinData> CopyPinTable(List<LinkedPinData> table)
        {
            List<LinkedPinData> ret = new List<LinkedPinData>();
            // The table must not be null; an empty table yields an empty list.
            foreach (var pinData in table)
            {
                ret.Add(new LinkedPinData(pinData));
            }
            return ret;
        }

        /// <summary>
        /// MessagePack member keys must stay unique across this class and its bases, and must not
        /// change, or data already serialized reads back wrongly.
        /// </summary>
        [MessagePackMember(16)]
        public List<LinkedPinData> OnPinTable { set; get; }
        [MessagePackMember(17)]
        public List<LinkedPinData> OffPinTable { set; get; }
        [MessagePackMember(18)]
        public string SymbolDocumentId { set; get; }

        public void ReplaceOnPinTableIds(Dictionary<string, string> oldToNewIds)
        {
            foreach (var onTable in OnPinTable)
            {
                onTable.ReplacePinIds(oldToNewIds);
            }
        }

        public void ReplaceOffPinTableIds(Dictionary<string, string> oldToNewIds)
        {
            foreach (var offTable in OffPinTable)
            {
                offTable.ReplacePinIds(oldToNewIds);
            }
        }
    }
}
