/*
 * Holds a binary payload under a string key; the parameterless constructor gives a fresh GUID key
 * and a one-byte zero array.
 */
using System;

namespace CacheDB
{
    public class CBlob
    {
        public CBlob()
        {
            Id = Guid.NewGuid().ToString();
            Content = new byte[1];
        }

        public CBlob(string id,byte[] content)
        {
            Id = id;
            Content = content;
        }

        public virtual string Id { get; set; }
        public virtual byte[] Content { get; set; }
    }
}
