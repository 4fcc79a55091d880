/*
 * Carries the common header of a stored circuit document: its identity, name, description,
 * creator, creation date and revision data. The Bson attributes make it the root of a
 * discriminated hierarchy with DesignDB and ProjectDB as known subtypes, so the MongoDB driver can
 * read those subtypes back. The MessagePackMember numbers 1 to 9 fix each property's serialized
 * key.
 */
using MsgPack.Serialization;
using MongoRepository;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// Circuit 도큐먼트에 대한 정보를 가지는 Document Interface이다. (사용불가)
    /// </summary>
    [BsonDiscriminator(RootClass = true)]
    [BsonKnownTypes(typeof(DesignDB), typeof(ProjectDB))]
    public class CircuitDocument : ICircuitEntity
    {
        string id;
        string name;
        string description;
        string creationUserId;
        string creationDate;

        string derivedId;
        string revision;
        int revisionOrder;
        int sequenceNumber;

        /// <summary>
        /// A new document gets a fresh Id from Generator.NewId, empty text fields, revision "A",
        /// and zero revision order and sequence number.
        /// </summary>
        public CircuitDocument()
        {
            Id = Generator.NewId();
            Name = string.Empty;
            Description = string.Empty;
            CreationUserId = string.Empty;
            CreationDate = string.Empty;
            DerivedId = string.Empty;
            Revision = "A";
            RevisionOrder = 0;
            SequenceNumber = 0;
        }

        /// <summary>
        /// Copies all nine fields including Id, so the copy has the same identity as cd. DerivedId
        /// is carried over unchanged and is not pointed at cd.
        /// </summary>
        public CircuitDocument(CircuitDocument cd)
        {
            Id = cd.Id;
            Name = cd.Name;
            Description = cd.Description;
            CreationUserId = cd.CreationUserId;
            CreationDate = cd.CreationDate;
            DerivedId = cd.DerivedId;
            Revision = cd.Revision;
            RevisionOrder = cd.RevisionOrder;
            SequenceNumber = cd.SequenceNumber;
        }

        /// <summary>
        /// These numbers are the MessagePack keys, so renumbering a member stops data already
        /// serialized under the old number from mapping back to it.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get => id; set => id = value; }
        [MessagePackMember(2)]
        public string Name { get => name; set => name = value; }
        [MessagePackMember(3)]
        public string Description { get => description; set => description = value; }
        [MessagePackMember(4)]
        public string CreationUserId { get => creationUserId; set => creationUserId = value; }
        [MessagePackMember(5)]
        public string CreationDate { get => creationDate; set => creationDate = value; }

        /// <summary>
        /// 복사본인 경우 원본 도큐먼본에 대한 ID값을 가질수 있다.
        /// 원본인 경우에는 Empty 값을 가진다.
        /// </summary>
        [MessagePackMember(6)]
        public string DerivedId { get => derivedId; set => derivedId = value; }
        [MessagePackMember(7)]
        public string Revision { get => revision; set => revision = value; }
        [MessagePackMember(8)]
        public int RevisionOrder { get => revisionOrder; set => revisionOrder = value; }
        [MessagePackMember(9)]
        public int SequenceNumber { get => sequenceNumber; set => sequenceNumber = value; }
    }

}
