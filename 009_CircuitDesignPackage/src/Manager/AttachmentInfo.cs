/*
 * One stored attachment: file name, raw content bytes, description, a timestamp and a file id.
 */
using System;
using MongoDB.Bson;

namespace CircuitDesignPackage.Manager
{
    public class AttachmentInfo
    {
		public AttachmentInfo()
		{
            //Initial MongoDB Id, 
            Id = ObjectId.GenerateNewId().ToString();
            // A parameterless DateTime is DateTime.MinValue, not the current time, until a caller
            // sets it.
            DateTime = new DateTime();
		}

        public string Id { get; set; } //MongoDB ObjectID

        public string AttachmentFileId { get; set; }

        public string FileName { get; set; } //File Name

        public DateTime DateTime { get; set; }

        public byte[] DocContent { get; set; }

        public string Description { get; set; }
    }
}
