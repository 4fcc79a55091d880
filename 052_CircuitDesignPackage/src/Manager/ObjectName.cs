/*
 * Describes one named design entity: its id, display name, harness code, option expression, owning
 * design and entity type. It is the input that ObjectCreationInfo uses to register or move an
 * entity under a name, and the entry type kept by ObjectNameMgr's history. Every constructor fills
 * all string fields with non-null values (empty or copied) and sets Type to EntityType.None unless
 * copied. The MessagePackMember numbers fix the serialized field order.
 */
namespace CircuitDesignPackage.Manager
{
    using CircuitDesignPackage.Document;
    using MsgPack.Serialization;
    using MongoDB.Bson.Serialization.Attributes;
    
    public class ObjectName : ICircuitEntity
    {
        /// <summary>
        /// Only the entity id is known; the name and other fields are filled in later by the
        /// caller.
        /// </summary>
        public ObjectName(string entityId)
        {
            Id = entityId;
            Name = string.Empty;
            HarnessCode = string.Empty;
            Option = string.Empty;
            DesignId = string.Empty;
            Type = EntityType.None;
        }

        public ObjectName()
        {
            Id = string.Empty;
            Name = string.Empty;
            HarnessCode = string.Empty;
            Option = string.Empty;
            DesignId = string.Empty;
            Type = EntityType.None;
        }

        /// <summary>
        /// Copies all six fields; a null on throws.
        /// </summary>
        public ObjectName(ObjectName on)
        {
            Id = on.Id;
            Name = on.Name;
            HarnessCode = on.HarnessCode;
            Option = on.Option;
            DesignId = on.DesignId;
            Type = on.Type;
        }
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string Name { get; set; }

        [MessagePackMember(3)]
        public string HarnessCode { get; set; }

        [MessagePackMember(4)]
        public string Option { get; set; }

        [MessagePackMember(5)]
        public string DesignId { get; set; }

        [MessagePackMember(6)]
        public EntityType Type { get; set; }
    }

}
