using System;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Auto Wire Option "항시 실행" 용
    /// </summary>
    public class WireOptionDbData : IEntity
    {
        /// <summary>
        /// use to WireItemList.docx in WireOption
        /// </summary>
        public WireOptionDbData()
        {
            // This type stores the metadata and all three binary documents in one record. The
            // key/value pair below splits the same data into two records that share one Id.
            Id = ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            Name = "";
            User = "";
            Description = "";
            SavedDate = default(DateTime);
            CreationDate = default(DateTime);
            ProgramTime = "";
            // The three document blobs stay null until they are generated, so readers must handle
            // null.
            WireItemListDoc = null;
            HsgItemListOfWireDoc = null;
            MissingCircuitListDoc = null;
        }
        /// <summary>
        /// DB에 이 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// deisgn id
        /// </summary>
        public string DesignID { get; set; }
        /// <summary>
        /// saved project id
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// user
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Save date
        /// </summary>
        public DateTime SavedDate { get; set; }
        /// <summary>
        /// Data creation time
        /// </summary>
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// program time
        /// </summary>
        public string ProgramTime { get; set; }
        /// <summary>
        /// WireItemList binary data
        /// </summary>
        public byte[] WireItemListDoc { get; set; }
        /// <summary>
        /// HSGItemList of Wire binary data
        /// </summary>
        public byte[] HsgItemListOfWireDoc { get; set; }
        /// <summary>
        /// MissingCircuit binary data
        /// </summary>
        public byte[] MissingCircuitListDoc { get; set; }

    }

    /// <summary>
    /// Auto Wire Option "항시 실행" 용
    /// </summary>
    public class WireOptionDbKeyData : IEntity
    {
        /// <summary>
        /// use to WireItemList.docx in WireOption
        /// </summary>
        public WireOptionDbKeyData()
        {
            // This Id is the link to the matching WireOptionDbValueData. Pass it to that type's
            // constructor.
            Id = ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            Name = "";
            User = "";
            Description = "";
            SavedDate = default(DateTime);
            CreationDate = default(DateTime);
            // Only metadata is kept here. The heavy binaries live in the value record, so the key
            // list can be loaded cheaply.
            ProgramTime = "";
        }
        /// <summary>
        /// DB에 이 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// deisgn id
        /// </summary>
        public string DesignID { get; set; }
        /// <summary>
        /// saved project id
        /// </summary>
        public string Info { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// user
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Save date
        /// </summary>
        public DateTime SavedDate { get; set; }
        /// <summary>
        /// Data creation time
        /// </summary>
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// program time
        /// </summary>
        public string ProgramTime { get; set; }
    }

    /// <summary>
    /// Auto Wire Option "항시 실행" 용
    /// </summary>
    public class WireOptionDbValueData : IEntity
    {
        /// <summary>
        /// use to WireItemList.docx in WireOption
        /// </summary>
        public WireOptionDbValueData()
        {
            // An empty Id means no key is linked yet. Use the keyId constructor to attach the
            // value to its key.
            Id = "";
            WireItemListDoc = null;
            HsgItemListOfWireDoc = null;
            MissingCircuitListDoc = null;
        }
        /// <summary>
        /// ctor
        /// </summary>
        public WireOptionDbValueData(string keyId)
        {
            // Reusing the key's Id as this record's primary key allows at most one value record
            // per key.
            Id = keyId;
            WireItemListDoc = null;
            HsgItemListOfWireDoc = null;
            MissingCircuitListDoc = null;
        }
        /// <summary>
        /// Foreign key id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// WireItemList.docx
        /// </summary>
        public byte[] WireItemListDoc { get; set; }
        /// <summary>
        /// HsgItemListOfWire.docx
        /// </summary>
        public byte[] HsgItemListOfWireDoc { get; set; }
        /// <summary>
        /// MissingCircuit.xlsx
        /// </summary>
        public byte[] MissingCircuitListDoc { get; set; }
    }
}
