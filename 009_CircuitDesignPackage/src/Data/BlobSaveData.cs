/*
 * Holds one stored record made of an Id, a Tag string and two content lists: serialized strings
 * and raw byte arrays. It implements IEntity from MongoRepository. The parameterless constructor
 * makes a new Id with Generator.NewId and empty lists. The copy constructor duplicates the record.
 * The two single-item constructors chain to the parameterless one and then add one entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoRepository;

namespace CircuitDesignPackage.Data
{
    public class BlobSaveData : IEntity
    {

        private String _id;
        private string _tag;
        private List<string> _serializeContent;
        private List<byte[]> _blobContent;


        public BlobSaveData()
        {
            Id = Generator.NewId();
            SerializeContents = new List<string>();
            BlobContents = new List<byte[]>();
            Tag = "";
        }

        /// <summary>
        /// The copy keeps the source's Id, so both objects carry the same identifier. The string
        /// list is rebuilt with ToList, and each byte array is copied element by element, so
        /// changing a byte in the copy leaves the source untouched. A null source, or a null list
        /// in it, throws NullReferenceException.
        /// </summary>
        public BlobSaveData(BlobSaveData bsd)
        {
            Id = bsd.Id;
            SerializeContents = bsd.SerializeContents.ToList();
            BlobContents = new List<byte[]>();
            foreach (byte[] item in bsd.BlobContents)
            {
                int rows = item.Length;
                byte[] p = new byte[item.Length];
                for (int j = 0; j < rows; j++)
                {
                    p[j] = item[j];
                }
                BlobContents.Add(p);
            }
            Tag = bsd.Tag;
        }

        /// <summary>
        /// Chaining to the parameterless constructor creates both lists and a new Id before the
        /// single item is added.
        /// </summary>
        public BlobSaveData(String serializeContent, String tag) : this()
        {
            SerializeContents.Add(serializeContent);
            Tag = tag;
        }

        public BlobSaveData(byte[] blobContent, String tag) : this()
        {
            BlobContents.Add(blobContent);
            Tag = tag;
        }

        public string Id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public List<string> SerializeContents
        {
            get { return _serializeContent; }
            set { _serializeContent = value; }
        }

        public List<byte[]> BlobContents
        {
            get { return _blobContent; }
            set { _blobContent = value; }
        }

    }
}
