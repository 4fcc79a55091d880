/*
 * Holds two lists of file id strings under a string id as a MongoRepository entity; the
 * constructor starts both lists empty, not null.
 */
using MongoRepository;
using System;
using System.Collections.Generic;

namespace NetDataPkg.LibManager
{
    public class SzBlobMgr : IEntity, IEntity<string>
    {
        public SzBlobMgr()
        {
            // Guid.ToString() gives the 36-character hyphenated form, unlike the ObjectId-based
            // ids of the library data classes.
            Id = Guid.NewGuid().ToString();
            AttachmentFileIds = new List<string>();
            ImageFileIds = new List<string>();
        }
        public string Id { get; set; }
        public List<string> AttachmentFileIds { get; set; }
        public List<string> ImageFileIds { get; set; }
    }
}
