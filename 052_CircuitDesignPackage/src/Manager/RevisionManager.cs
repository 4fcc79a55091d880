/*
 * Records one revision as strings: an action, the origin and copied ids, author, description and
 * date. A new record gets a fresh ObjectId as its Id, and every other field starts as an empty
 * string, never null.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Bson;
using MongoRepository;
using MsgPack.Serialization;
using System;

namespace CircuitDesignPackage.Manager
{
    public class RevisionManager : MongoRepository.IEntity
    {
        public RevisionManager()
        {
            // ObjectId.GenerateNewId().ToString() gives a 24-character hex string, so Id is unique
            // without a database round trip.
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Action = string.Empty;
            this.OriginId = string.Empty;
            this.CopiedId = string.Empty;
            this.Author = string.Empty;
            this.Description = string.Empty;
            this.Date = string.Empty;
        }

        #region common property set.
        /// <summary>
        /// The MessagePack member ids 1 to 7 fix each field's packed position, so renumbering them
        /// changes the serialized format.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public string Action { get; set; }
        [MessagePackMember(3)]
        public string OriginId { get; set; }
        [MessagePackMember(4)]
        public string CopiedId { get; set; }
        [MessagePackMember(5)]
        public string Author { get; set; }
        [MessagePackMember(6)]
        public string Description { get; set; }
        /// <summary>
        /// Date is a plain string; nothing here checks or parses its format.
        /// </summary>
        [MessagePackMember(7)]
        public string Date { get; set; }

        #endregion

    }
}
