/*
 * Defines MongoDB document shapes for saved housing-option results. HsgOptionDbKeyData holds
 * metadata under a newly generated Id. HsgOptionDbValueData holds five serialized byte payloads
 * and is tied to its key by reusing the key's Id. HsgOptionDbData puts the same metadata and
 * payloads into a single document with its own generated Id, so it is not linked to any key
 * document.
 */
using MongoRepository;
using System;

namespace WiringSystem.Model.Parts
{
    // MongoDB Model - Key
    public class HsgOptionDbKeyData : IEntity
    {
        /// <summary>
        /// Strings start empty rather than null, and both dates start at DateTime.MinValue until
        /// the caller sets them.
        /// </summary>
        public HsgOptionDbKeyData()
        {
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            Name = "";
            User = "";
            Description = "";
            SavedDate = new DateTime();
            CreationDate = new DateTime();
            // ProgramTime is a string, not a TimeSpan, so any duration stored here is free-form
            // text.
            ProgramTime = "";
        }

        public string Id { get; set; }
        public string DesignID { get; set; }
        public string Info { get; set; }
        public string Name { get; set; }
        public string User { get; set; }
        public string Description { get; set; }
        public DateTime SavedDate { get; set; }
        public DateTime CreationDate { get; set; }
        public string ProgramTime { get; set; }


    }


    // MongoDB Model - Value
    public class HsgOptionDbValueData : IEntity
    {
        /// <summary>
        /// Pass the Id of the matching HsgOptionDbKeyData; reusing it as this Id is the only link
        /// between key and value.
        /// </summary>
        public HsgOptionDbValueData(string KeyId)
        {
            Id = KeyId;
            HsgListDoc = null;
            WireListOnHsgItemDoc = null;
            SegListOnHsgItemDoc = null;
            MissingCircuitListDoc = null;
            ErrorMapDoc = null;
        }
        /// <summary>
        /// Leaves Id empty; assign the key's Id before storing, since no key built by
        /// HsgOptionDbKeyData has an empty Id.
        /// </summary>
        public HsgOptionDbValueData()
        {
            Id = "";
            HsgListDoc = null;
            WireListOnHsgItemDoc = null;
            SegListOnHsgItemDoc = null;
            MissingCircuitListDoc = null;
            ErrorMapDoc = null;
        }

        public string Id { get; set; }
        public byte[] HsgListDoc { get; set; }
        public byte[] WireListOnHsgItemDoc { get; set; }
        public byte[] SegListOnHsgItemDoc { get; set; }
        public byte[] MissingCircuitListDoc { get; set; }
        public byte[] ErrorMapDoc { get; set; }


    }

    // MongoDB Model
    public class HsgOptionDbData : IEntity
    {
        /// <summary>
        /// This combined form generates its own Id, so it shares no Id with a key or value document
        /// created separately.
        /// </summary>
        public HsgOptionDbData()
        {
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            Name = "";
            User = "";
            Description = "";
            SavedDate = new DateTime();
            CreationDate = new DateTime();
            ProgramTime = "";
            HsgListDoc = null;
            WireListOnHsgItemDoc = null;
            SegListOnHsgItemDoc = null;
            MissingCircuitListDoc = null;
            ErrorMapDoc = null;
        }

        public string Id { get; set; }
        public string DesignID { get; set; }
        public string Info { get; set; }
        public string Name { get; set; }
        public string User { get; set; }
        public string Description { get; set; }
        public DateTime SavedDate { get; set; }
        public DateTime CreationDate { get; set; }
        public string ProgramTime { get; set; }
        public byte[] HsgListDoc { get; set; }
        public byte[] WireListOnHsgItemDoc { get; set; }
        public byte[] SegListOnHsgItemDoc { get; set; }
        public byte[] MissingCircuitListDoc { get; set; }
        public byte[] ErrorMapDoc { get; set; }

    }

}
