// Written from its callers (009_CircuitDesignPackage LibraryInfo, 010 MemCachedPartLib/DBCommand, 008 library editor, 073 LibraryUploader) because no file of the tree
// declares it; members and types are those the callers use, in the style of PhysicalData (067).
using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// The other data of a part: cavity, pin and wire counts, colour, material, plating, seal type,
    /// waterproof flag and abbreviation, stored through MongoRepository with a string Id.
    /// </summary>
    public class ETCData : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public ETCData()
        {
            Id = string.Empty;
            Type = string.Empty;
            CavityNum = 0;
            PinNum = 0;
            WireNum = string.Empty;
            Color = string.Empty;
            Material = string.Empty;
            MaterialCode = string.Empty;
            Plate = string.Empty;
            SealType = string.Empty;
            WaterProof = false;
            Abbreviation = string.Empty;
        }

        /// <summary>
        /// Full copy including Id. Throws if other is null.
        /// </summary>
        public ETCData(ETCData other)
        {
            Id = other.Id;
            Type = other.Type;
            CavityNum = other.CavityNum;
            PinNum = other.PinNum;
            WireNum = other.WireNum;
            SubWireNumber = other.SubWireNumber;
            Color = other.Color;
            Material = other.Material;
            MaterialCode = other.MaterialCode;
            Plate = other.Plate;
            SealType = other.SealType;
            WaterProof = other.WaterProof;
            Abbreviation = other.Abbreviation;
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public int CavityNum { get; set; }
        public int PinNum { get; set; }
        public string WireNum { get; set; }
        public string SubWireNumber { get; set; } // a wire's sub-wire count as text (008 MainFormEvent, LibraryUploader)
        public string Color { get; set; }
        public string Material { get; set; }
        public string MaterialCode { get; set; }
        public string Plate { get; set; }
        public string SealType { get; set; }
        public bool WaterProof { get; set; }
        public string Abbreviation { get; set; }

        /// <summary>
        /// True when no number is negative. Strings are not checked.
        /// </summary>
        public bool Valid()
        {
            if (CavityNum < 0 ||
                PinNum < 0) return false;
            return true;
        }

        /// <summary>
        /// Field-by-field match that ignores Id, as PhysicalData.Equal does; lists compare item by
        /// item in order. Throws if other is null.
        /// </summary>
        public bool Equal(ETCData other)
        {
            if (Type != other.Type) return false;
            if (CavityNum != other.CavityNum) return false;
            if (PinNum != other.PinNum) return false;
            if (WireNum != other.WireNum) return false;
            if (Color != other.Color) return false;
            if (Material != other.Material) return false;
            if (MaterialCode != other.MaterialCode) return false;
            if (Plate != other.Plate) return false;
            if (SealType != other.SealType) return false;
            if (WaterProof != other.WaterProof) return false;
            if (Abbreviation != other.Abbreviation) return false;
            return true;
        }
    }
}
