// Written from its callers (009_CircuitDesignPackage LibraryInfo/PlugInfo/BoolQueries, 010
// DBCommand/MemCachedPartLib/PropertyTreeData, 008 library editor, 073 LibraryUploader) because no
// file of the tree declares it; members and types are those the callers use, in the style of PhysicalData (067).
using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// The basic record of a library part: part and serial numbers, names, maker, description,
    /// revision (a number as text; LibraryInfo raises it by one and a pasted copy restarts at "1"),
    /// cost, obsolete flag, type and sub-type, stored through MongoRepository with a string Id
    /// shared by the part's other records.
    /// </summary>
    public class LibraryBasis : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public LibraryBasis()
        {
            // A new part's own id, which its other records take (ExcelLoad, LibraryInfo.SetId, ucNew).
            Id = System.Guid.NewGuid().ToString();
            Type = string.Empty;
            SubType = string.Empty;
            PARTNo = string.Empty;
            PARTName = string.Empty;
            SerialNo = string.Empty;
            SerialName = string.Empty;
            CustomerNo = string.Empty;
            Customer = string.Empty;
            Manufacturer = string.Empty;
            Description = string.Empty;
            // A new part's first revision, as importers and a pasted copy start it (the part form
            // reads it as a number when it saves a new part: PnlPartMgr.ExecuteSave).
            Rev = "1";
            Cost = 0.0;
            Obsolete = false;
            ETC = string.Empty;
            Location = string.Empty;
            SymbolId = string.Empty;
            Alias = string.Empty;
        }

        /// <summary>
        /// Full copy including Id. Throws if other is null.
        /// </summary>
        public LibraryBasis(LibraryBasis other)
        {
            Id = other.Id;
            Type = other.Type;
            SubType = other.SubType;
            PARTNo = other.PARTNo;
            PARTName = other.PARTName;
            SerialNo = other.SerialNo;
            SerialName = other.SerialName;
            CustomerNo = other.CustomerNo;
            Customer = other.Customer;
            Manufacturer = other.Manufacturer;
            Description = other.Description;
            Rev = other.Rev;
            Cost = other.Cost;
            Obsolete = other.Obsolete;
            ETC = other.ETC;
            Location = other.Location;
            SymbolId = other.SymbolId;
            Alias = other.Alias;
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string PARTNo { get; set; }
        public string PARTName { get; set; }
        public string SerialNo { get; set; }
        public string SerialName { get; set; }
        public string CustomerNo { get; set; }
        public string Customer { get; set; }
        public string Manufacturer { get; set; }
        public string Description { get; set; }
        public string Rev { get; set; }
        public double Cost { get; set; }
        public bool Obsolete { get; set; }
        public string ETC { get; set; }
        public string Location { get; set; }
        public string SymbolId { get; set; }
        public string Alias { get; set; }

        /// <summary>
        /// Field-by-field match that ignores Id, as PhysicalData.Equal does; lists compare item by
        /// item in order. Throws if other is null.
        /// </summary>
        public bool Equal(LibraryBasis other)
        {
            if (Type != other.Type) return false;
            if (SubType != other.SubType) return false;
            if (PARTNo != other.PARTNo) return false;
            if (PARTName != other.PARTName) return false;
            if (SerialNo != other.SerialNo) return false;
            if (SerialName != other.SerialName) return false;
            if (CustomerNo != other.CustomerNo) return false;
            if (Customer != other.Customer) return false;
            if (Manufacturer != other.Manufacturer) return false;
            if (Description != other.Description) return false;
            if (Rev != other.Rev) return false;
            if (Cost != other.Cost) return false;
            if (Obsolete != other.Obsolete) return false;
            if (ETC != other.ETC) return false;
            if (Location != other.Location) return false;
            if (SymbolId != other.SymbolId) return false;
            if (Alias != other.Alias) return false;
            return true;
        }
    }
}
