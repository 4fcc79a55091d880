/*
 * Serializable Mongo entity with a manufacturer's name and contact fields, all plain strings.
 * Unlike many entities here, the default Id is empty rather than generated.
 */
using System;
using MongoRepository;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Manufacturer : IEntity
    {
        public Manufacturer()
        {
            Id = "";
            Name = "";
            Address = "";
            TEL = "";
            FAX = "";
            Email = "";
            Memo = "";
        }

        /// <summary>
        /// Copies every field, Id included, so the copy carries the same Id as the original.
        /// </summary>
        public Manufacturer(Manufacturer manu)
        {
            Id = manu.Id;
            Name = manu.Name;
            Address = manu.Address;
            TEL = manu.TEL;
            FAX = manu.FAX;
            Email = manu.Email;
            Memo = manu.Memo;
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string TEL { get; set; }
        public string FAX { get; set; }
        public string Email { get; set; }
        public string Memo { get; set; }
    }
}
