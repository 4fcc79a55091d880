// Written from its callers (009_CircuitDesignPackage LibraryInfo, 010/051 property and report code, 008 library editor) because no file of the tree
// declares it; members and types are those the callers use, in the style of PhysicalData (067).
using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// Electrical specification of a part or wire, stored through MongoRepository with a string Id.
    /// Every number is a double.
    /// </summary>
    public class ElectricalData : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public ElectricalData()
        {
            Id = string.Empty;
            Type = string.Empty;
            AllowableCurrent = 0.0;
            ConductorResistance = 0.0;
            ContactResisTance = 0.0;
            CurrentRating = 0.0;
            DieletricStriength = 0.0;
            InsulationResistance = 0.0;
            RatedVoltage = 0.0;
            VoltageDrop = 0.0;
        }

        /// <summary>
        /// Full copy including Id. Throws if other is null.
        /// </summary>
        public ElectricalData(ElectricalData other)
        {
            Id = other.Id;
            Type = other.Type;
            AllowableCurrent = other.AllowableCurrent;
            ConductorResistance = other.ConductorResistance;
            ContactResisTance = other.ContactResisTance;
            CurrentRating = other.CurrentRating;
            DieletricStriength = other.DieletricStriength;
            InsulationResistance = other.InsulationResistance;
            RatedVoltage = other.RatedVoltage;
            VoltageDrop = other.VoltageDrop;
            Watt = other.Watt;
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public double AllowableCurrent { get; set; }
        public double ConductorResistance { get; set; }
        public double ContactResisTance { get; set; }
        public double CurrentRating { get; set; }
        public double DieletricStriength { get; set; }
        public double InsulationResistance { get; set; }
        public double RatedVoltage { get; set; }
        public double VoltageDrop { get; set; }
        public string Watt { get; set; } // text, as the library editor (008 MainFormEvent) and LibraryUploader store it

        /// <summary>
        /// True when no number is negative. Strings are not checked.
        /// </summary>
        public bool Valid()
        {
            if (AllowableCurrent < 0 ||
                ConductorResistance < 0 ||
                ContactResisTance < 0 ||
                CurrentRating < 0 ||
                DieletricStriength < 0 ||
                InsulationResistance < 0 ||
                RatedVoltage < 0) return false;
            return true;
        }

        /// <summary>
        /// Field-by-field match that ignores Id, as PhysicalData.Equal does; lists compare item by
        /// item in order. Throws if other is null.
        /// </summary>
        public bool Equal(ElectricalData other)
        {
            if (Type != other.Type) return false;
            if (AllowableCurrent != other.AllowableCurrent) return false;
            if (ConductorResistance != other.ConductorResistance) return false;
            if (ContactResisTance != other.ContactResisTance) return false;
            if (CurrentRating != other.CurrentRating) return false;
            if (DieletricStriength != other.DieletricStriength) return false;
            if (InsulationResistance != other.InsulationResistance) return false;
            if (RatedVoltage != other.RatedVoltage) return false;
            if (VoltageDrop != other.VoltageDrop) return false;
            return true;
        }
    }
}
