/*
 * Links a design entity's id to its harness code, option expression and design id, plus a Saved
 * flag. ObjectCreationInfo keeps these under each name in its name map. The ObjectName constructor
 * copies the same four strings but drops the name and type. It always starts with Saved false, so
 * a record rebuilt from an ObjectName counts as unsaved.
 */
using CircuitDesignPackage.Document;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Manager
{
    using MsgPack.Serialization;

    /// <summary>
    /// NameLinkInfo describes the actual object in a design and meta-information about the object.
    /// </summary>
    public class NameLinkInfo : ICircuitEntity
    {
        /// <summary>
        /// Only the id is given; the other strings become empty so that Equals calls on them do not
        /// throw.
        /// </summary>
        public NameLinkInfo(string id)
        {
            Id = id;
            HarnessCode = string.Empty;
            Option = string.Empty;
            DesignId = string.Empty;
            Saved = false;
        }
          
        /// <summary>
        /// Field-by-field copy that keeps the Saved state, unlike the ObjectName constructor.
        /// </summary>
        public NameLinkInfo(NameLinkInfo nli)
        {
            Id = nli.Id;
            HarnessCode = nli.HarnessCode;
            Option = nli.Option;
            DesignId = nli.DesignId;
            Saved = nli.Saved;
        }

        public NameLinkInfo(ObjectName on)
        {
            Id = on.Id;
            HarnessCode = on.HarnessCode;
            Option = on.Option;
            DesignId = on.DesignId;
            Saved = false;
        }

        /// <summary>
        /// Saved is not assigned here and keeps the bool default of false.
        /// </summary>
        public NameLinkInfo()
        {
            Id = string.Empty;
            HarnessCode = string.Empty;
            Option = string.Empty;
            DesignId = string.Empty;
        }
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string HarnessCode { get; set; }

        [MessagePackMember(3)]
        public string Option { get; set; }

        [MessagePackMember(4)]
        public string DesignId { get; set; }

        [MessagePackMember(5)]
        public bool Saved { get; set; }

        /// <summary>
        /// Single-line summary of all five fields, as used by ObjectCreationInfo.ToString.
        /// </summary>
        public override string ToString()
        {
            return "Entity Id: " + Id + ", Hanress Code: " + HarnessCode + ", Option: " + Option + ", Design Id: " + DesignId + ", Saved: " + Saved;
        }
    }

}
