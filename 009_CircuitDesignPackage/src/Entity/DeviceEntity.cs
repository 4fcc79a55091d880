/*
 * Extends the pin-container entity with two tables of linked pins and a symbol document id,
 * serialized by MessagePack under keys 16 to 18. The copy constructor rebuilds each table entry,
 * and Copy then assigns a new id. The two Replace methods remap pin ids in every entry of one
 * table through a map of old to new ids.
 */
using System.Collections.Generic;

using MsgPack.Serialization;

using CircuitDesignPackage.Foundation;

namespace CircuitDesignPackage.Entity
{
    public class DeviceEntity : PinContainerEntity
    {
        public DeviceEntity()
        {
            Type = 2000;
            SubType = 2000;

            OnPinTable = new List<LinkedPinData>();
            OffPinTable = new List<LinkedPinData>();

            SymbolDocumentId = string.Empty;
        }

        /// <summary>
        /// SubType is not assigned here, unlike in the default constructor.
        /// </summary>
        public DeviceEntity(DeviceEntity de) : base(de)
        {
            Type = de.Type;

            OnPinTable = CopyPinTable(de.OnPinTable);
            OffPinTable = CopyPinTable(de.OffPinTable);

            SymbolDocumentId = de.SymbolDocumentId;
        }

        public override EntityPack Copy()
        {
            return new DeviceEntity(this) { Id = Generator.NewId() };
        }

        /// <summary>
        /// table must not be null, since foreach dereferences it; each entry is rebuilt through the
        /// LinkedPinData copy constructor, so the returned list shares no list instance with table.
        /// </summary>
        public List<LinkedPinData> CopyPinTable(List<LinkedPinData> table)
        {
            var nTable = new List<LinkedPinData>();
            foreach (var item in table)
            {
                nTable.Add(new LinkedPinData(item));
            }
            return nTable;
        }

        [MessagePackMember(16)]
        public List<LinkedPinData> OnPinTable { get; set; }
        [MessagePackMember(17)]
        public List<LinkedPinData> OffPinTable { get; set; }
        [MessagePackMember(18)]
        public string SymbolDocumentId { get; set; }

        #region functions
        /// <summary>
        /// Delegates to each entry's ReplacePinIds; nothing here checks for ids that are missing
        /// from the map.
        /// </summary>
        public void ReplaceOnPinTableIds(Dictionary<string, string> oldToNewIds)
        {
            foreach (var item in OnPinTable)
            {
                item.ReplacePinIds(oldToNewIds);
            }
        }

        public void ReplaceOffPinTableIds(Dictionary<string, string> oldToNewIds)
        {
            foreach (var item in OffPinTable)
            {
                item.ReplacePinIds(oldToNewIds);
            }
        }
        #endregion
    }
}
