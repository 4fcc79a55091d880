/*
 * Holds a binary payload with extension, version and tag strings as a MongoRepository entity.
 */
using System;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Foundation
{
    public class BlobFile : IEntity
    {
        private string id;
        private string extension;
        private string version;
        private byte[] data;
        private string tag;

        public BlobFile()
        {
            // Each new instance gets a fresh ObjectId rendered as a string, so it has an Id before
            // the blob is stored. The strings start empty, while Data stays null until it is
            // assigned.
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Extension = "";
            this.Version = "";
            this.Tag = "";
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Extension
        {
            get { return extension; }
            set { extension = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }
    }
}
