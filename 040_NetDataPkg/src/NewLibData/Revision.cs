/*
 * Revision record stored as a MongoRepository entity, with an ObjectId-based string id, empty text
 * fields and an empty LibraryRevision list.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Revision : IEntity, IEntity<string>
    {
        public Revision()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Status = "";
            Category = "";
            Author = "";
            // new DateTime() equals DateTime.MinValue, so an unset date holds that value rather
            // than the current time.
            Date = new DateTime();
            totalRevision = new List<LibraryRevision>();
        }
        #region Common attribute
        public string Id { get; set; }
        public string Status { get; set; }
        public string Category { get; set; }
        public string Author { get; set; }
        public DateTime Date { get; set; }
        public List<LibraryRevision> totalRevision { get; set; }
        #endregion
    }
}
