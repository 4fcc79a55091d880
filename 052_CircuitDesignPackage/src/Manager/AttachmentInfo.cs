/*
 * Holds one attachment: file name, stored file id, raw bytes, description and a timestamp. Each
 * instance gets a new BSON ObjectId string as its Id, and DateTime starts at DateTime.MinValue.
 */
using MongoDB.Bson;
using System;

namespace CircuitDesignPackage.Manager
{
    public class AttachmentInfo
    {
        public AttachmentInfo()
        {
            Id = ObjectId.GenerateNewId().ToString();
            DateTime = new DateTime();
        }

        public string Id { get; set; }

        public string AttachmentFileId { get; set; }

        public string FileName { get; set; }

        public DateTime DateTime { get; set; }

        public byte[] DocContent { get; set; }

        public string Description { get; set; }
    }
}
