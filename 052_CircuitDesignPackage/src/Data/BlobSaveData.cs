/*
 * Stores serialized strings and raw byte arrays under an id and a tag, as an IEntity for
 * MongoRepository. Most constructors start from a fresh Generator id and empty lists; the copy
 * constructor keeps the source id and duplicates its arrays.
 */
using System.Collections.Generic;
using System.Linq;
using MongoRepository;

namespace CircuitDesignPackage.Data
{
    public class BlobSaveData : IEntity
    {
        public BlobSaveData()
        {
            Id = Generator.NewId();
            SerializeContents = new List<string>();
            BlobContents = new List<byte[]>();
            Tag = "";
        }

        /// <summary>
        /// DeepCopy
        /// </summary>
        /// <param name="bsd"></param>
        public BlobSaveData(BlobSaveData bsd)
        {
            // The copy keeps the source's id; bsd, its two lists and each array must be non-null.
            this.Id = bsd.Id;

            this.SerializeContents = bsd.SerializeContents.ToList();
            this.BlobContents = new List<byte[]>();
            foreach (var item in bsd.BlobContents)
            {
                // Each array is copied byte by byte, so changing the copy leaves the source
                // untouched.
                var byteItemBuf = new byte[item.Length];

                int iSrcBufLength = item.Length;
                byte[] baSrcBuf = item;

                for(int i = 0; i < iSrcBufLength; ++i)
                {
                    byteItemBuf[i] = baSrcBuf[i];
                }
                this.BlobContents.Add(byteItemBuf);
            }
            this.Tag = bsd.Tag;
        }

        public BlobSaveData(string serializeContent, string tag) : this()
        {
            SerializeContents.Add(serializeContent);
            Tag = tag;
        }

        /// <summary>
        /// Chains to the parameterless constructor for id and lists; this array is stored as given,
        /// not copied.
        /// </summary>
        public BlobSaveData(byte[] blobContent, string tag) : this()
        {
            BlobContents.Add(blobContent);
            Tag = tag;
        }

        public string Id { get; set; }
        public string Tag { get; set; }
        public List<string> SerializeContents { get; set; }
        public List<byte[]> BlobContents { get; set; }
    }
}
