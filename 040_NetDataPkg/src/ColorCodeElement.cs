/*
 * Serializable Mongo entity naming a colour with an abbreviation and a packed ARGB integer; each
 * new instance gets a fresh GUID string as its Id.
 */
using System;
using MongoRepository;

namespace NetDataPkg
{
    [Serializable]
    public class ColorCodeElement : IEntity
    {
        public ColorCodeElement()
        {
            Id = Guid.NewGuid().ToString();
            Name = string.Empty;
            Abbreviation = string.Empty;
            Argb = 0;
        }

        public virtual string Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Abbreviation { get; set; }

        public virtual int Argb { get; set; }
    }
}
