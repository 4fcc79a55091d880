/*
 * Links an entity Id to a harness code, option and design Id, with a Saved flag. It can be built
 * from an Id alone, copied from another instance, or taken from an ObjectName.
 */
using CircuitDesignPackage.Document;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Manager
{
    public class NameLinkInfo : ICircuitEntity
    {
        public NameLinkInfo(string id)
        {
            this.Id = id;
            this.HarnessCode = string.Empty;
            this.Option = string.Empty;
            this.DesignId = string.Empty;
            this.Saved = false;
        }

        /// <summary>
        /// All fields are strings or bools, so copying them by reference leaves no shared mutable
        /// state.
        /// </summary>
        public NameLinkInfo(NameLinkInfo nli)
        {
            this.Id = nli.Id;
            this.HarnessCode = nli.HarnessCode;
            this.Option = nli.Option;
            this.DesignId = nli.DesignId;
            this.Saved = nli.Saved;
        }

        /// <summary>
        /// Name and Type from the ObjectName are dropped, and Saved is set to false whatever the
        /// source held.
        /// </summary>
        public NameLinkInfo(ObjectName on)
        {
            this.Id = on.Id;
            this.HarnessCode = on.HarnessCode;
            this.Option = on.Option;
            this.DesignId = on.DesignId;
            this.Saved = false;
        }

        /// <summary>
        /// Saved keeps its default value of false.
        /// </summary>
        public NameLinkInfo()
        {
            this.Id = string.Empty;
            this.HarnessCode = string.Empty;
            this.Option = string.Empty;
            this.DesignId = string.Empty;
        }

        #region ICircuitEntity
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string HarnessCode { get; set; }

        [MessagePackMember(3)]
        public string Option { get; set; }

        [MessagePackMember(4)]
        public string DesignId { get; set; }
        #endregion

        [MessagePackMember(5)]
        public bool Saved { get; set; }

        /// <summary>
        /// Joins all five properties into one line, and the bool appears as True or False.
        /// </summary>
        public override string ToString()
        {
            return "Entity Id: " + Id + ", Hanress Code: " + HarnessCode + ", Option: " + Option + ", Design Id: " + DesignId + ", Saved: " + Saved;
        }
    }
}
