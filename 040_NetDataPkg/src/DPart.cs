/*
 * Base part record stored as a Mongo entity: identifying numbers, descriptive text, dimensions,
 * weight, a favourite flag and a map of extended attributes. The constructor gives every string an
 * empty value, every measure 0 and a new GUID Id, so DConnector and DWire start with no nulls.
 * Attrs maps a string key to an ExtAttribute holding a name, type and value as text.
 */
using System.Collections.Generic;
using MongoRepository;
using System;

namespace NetDataPkg
{    
    /// <summary>
    /// Part Data Object
    /// </summary>
    public class DPart : IEntity
    {    
        public DPart()
        {
            // A fresh GUID is created per instance, so two parts built here never share an Id
            // unless one is overwritten.
            this.Id = System.Guid.NewGuid().ToString();
            this.BaseNumber = "";
            this.SupplierNumber = "";
            this.ManufacturerNumber = "";
            this.OEMNumber = "";
            this.Name = "";
            this.Alias = "";
            this.Description = "";
            this.Material = "";
            this.Color = "";
            this.TypeCode = "";
            this.Unit = "";
            this.Series = "";
            this.Width = 0;
            this.Height = 0;
            this.Depth = 0;
            this.Length = 0;
            this.Weight = 0;
            this.Favorite = false;
            // Attrs starts empty rather than null, so callers can add entries without a null
            // check.
            this.Attrs = new Dictionary<string, ExtAttribute>();
        }

        public virtual string Id { get; set; }
        public virtual string BaseNumber { get; set; }
        public virtual string SupplierNumber { get; set; }
        public virtual string ManufacturerNumber { get; set; }
        public virtual string OEMNumber { get; set; }
        public virtual string Name { get; set; }
        public virtual string Alias { get; set; }
        public virtual string Description { get; set; }
        public virtual string Material { get; set; }
        public virtual string Color { get; set; }
        public virtual string TypeCode { get; set; }
        public virtual string Unit { get; set; }
        public virtual string Series { get; set; }
        public virtual double Width { get; set; }
        public virtual double Height { get; set; }
        public virtual double Depth { get; set; }
        public virtual double Length { get; set; }
        public virtual double Weight { get; set; }
        public virtual bool Favorite { get; set; }
        public virtual Dictionary<string, ExtAttribute> Attrs { get; set; } //std, ref, mfr
    }
}
