/*
 * Logs one revision action as a MongoRepository entity. It records the revision number, the ids of
 * the original and copied items, the action, category, author, time, description and an
 * attachment. A new entry gets a generated ObjectId and revision zero.
 */
using MongoDB.Bson;
using MongoRepository;
using System;

namespace WiringSystem.Model.Foundation.Revision
{
    public class RevisionManagement : IEntity
    {
        public string Id { get; set; }

        public int RevisionNumber { get; set; }

        public string OriginId { get; set; }

        public string CopiedId { get; set; }

        public string Action { get; set; }

        public string Category { get; set; }

        public string Author { get; set; }

        public DateTime Date { get; set; }

        public string Description { get; set; }

        public string Attachment { get; set; }

        public string AttachmentId { get; set; }

        public RevisionManagement()
        {
            Id = ObjectId.GenerateNewId().ToString();
            RevisionNumber = 0;
            Category = "";
            OriginId = "";
            Author = "";
            // The default DateTime is DateTime.MinValue, so Date carries no meaningful time until
            // it is assigned.
            Date = new DateTime();
            Action = "";
            CopiedId = "";
            Description = "";
            Attachment = "";
            AttachmentId = "";
        }
    }
}
