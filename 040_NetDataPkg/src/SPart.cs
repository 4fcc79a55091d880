/*
 * Simpler part record stored as a Mongo entity, holding only identifying numbers and descriptive
 * text. Every string starts empty and Id gets a new GUID; SConnector and SWire extend it. Unlike
 * DPart, it carries no dimensions, weight, type code, unit, favourite flag or attribute map.
 */
using MongoRepository;
using System;
namespace NetDataPkg
{
    /// <summary>
    /// Part Data Object
    /// </summary>
    public class SPart : IEntity
    {        
        public SPart()
        {
            Id = System.Guid.NewGuid().ToString();
            BaseNumber = "";
            Series = "";
            SupplierNumber = "";
            ManufacturerNumber = "";
            OEMNumber = "";
            Name = "";
            Alias = "";
            Description = "";
            Material = "";
            Color = "";
        }

        public virtual string Id { get; set; }
        public virtual string BaseNumber { get; set; }
        public virtual string Series { get; set; }
        public virtual string SupplierNumber { get; set; }
        public virtual string ManufacturerNumber { get; set; }
        public virtual string OEMNumber { get; set; }
        public virtual string Name { get; set; }
        public virtual string Alias { get; set; }
        public virtual string Description { get; set; }
        public virtual string Material { get; set; }
        public virtual string Color { get; set; }
    }
}
