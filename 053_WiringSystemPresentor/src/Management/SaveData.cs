/*
 * Stores serialized text and binary blobs under one Id and a tag, and implements IEntity directly.
 * The copy constructor makes a deep copy of the blobs and keeps the source Id.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// 이클립스 파일을 저장하기 위한 클래스.
    /// Id 는 각 Eclipse Document의 ID가 된다.
    /// Tag 는 카테고리로 나뉜다. ( ex. symbol )
    /// </summary>
    public class SaveData : IEntity
    {
        public SaveData()
        {
            Id = ObjectId.GenerateNewId().ToString();
            SerializeContents = new List<string>();
            BlobContents = new List<byte[]>();
            Tag = "";
        }

        public SaveData(SaveData sd)
        {
            Id = sd.Id;
            SerializeContents = WiringSystem.Model.ModelCopyHelper.CopyStrings(sd.SerializeContents);
            // Replaces a null BlobContents on the source object itself with an empty list before
            // copying, so this call changes the argument.
            if (sd.BlobContents == null) sd.BlobContents = new List<byte[]>();

            BlobContents = new List<byte[]>();
            // Each blob is copied element by element into a new array, so a 3-byte source yields
            // its own 3-byte array, and later edits to either side stay separate.
            foreach (byte[] blob in sd.BlobContents)
            {
                int size = blob.Length;
                byte[] copy = new byte[blob.Length];
                byte[] source = blob;
                for (int i = 0; i < size; i++)
                {
                    copy[i] = source[i];
                }
                BlobContents.Add(copy);
            }

            Tag = sd.Tag;
        }

        public SaveData(string serializeContent, string tag)
            : this()
        {
            SerializeContents.Add(serializeContent);
            Tag = tag;
        }

        public SaveData(byte[] blobContent, string tag)
            : this()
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
