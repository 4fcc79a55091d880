/*
 * Names an entity and stores its harness code, option, design Id and entity type. These are
 * serialized under MessagePack keys 1 through 6.
 */
using System;
using MongoRepository;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Manager
{
    public class ObjectName : ICircuitEntity
    {
        /// <summary>
        /// Every string starts as empty rather than null, and Type starts as None, so readers need
        /// no null checks.
        /// </summary>
        public ObjectName(string entityId)
        {
            this.Id = entityId;
            this.Name = string.Empty;
            this.HarnessCode = string.Empty;
            this.Option = string.Empty;
            this.DesignId = string.Empty;
            this.Type = EntityType.None;
        }

        /// <summary>
        /// Same as the Id constructor, but the Id is an empty string.
        /// </summary>
        public ObjectName()
        {
            this.Id = string.Empty;
            this.Name = string.Empty;
            this.HarnessCode = string.Empty;
            this.Option = string.Empty;
            this.DesignId = string.Empty;
            this.Type = EntityType.None;
        }

        /// <summary>
        /// Copies all six properties. Strings and an enum value cannot be changed through the
        /// source, so the two objects stay independent.
        /// </summary>
        public ObjectName(ObjectName on)
        {
            this.Id = on.Id;
            this.Name = on.Name;
            this.HarnessCode = on.HarnessCode;
            this.Option = on.Option;
            this.DesignId = on.DesignId;
            this.Type = on.Type;
        }

        #region ICircuitEntity
        [MsgPack.Serialization.MessagePackMember(1)]
        public string Id { get; set; }

        [MsgPack.Serialization.MessagePackMember(2)]
        public string Name { get; set; }

        [MsgPack.Serialization.MessagePackMember(3)]
        public string HarnessCode { get; set; }

        [MsgPack.Serialization.MessagePackMember(4)]
        public string Option { get; set; }

        [MsgPack.Serialization.MessagePackMember(5)]
        public string DesignId { get; set; }

        [MsgPack.Serialization.MessagePackMember(6)]
        public EntityType Type { get; set; }
        #endregion
    }
}
