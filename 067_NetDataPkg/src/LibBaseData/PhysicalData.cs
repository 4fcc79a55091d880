/*
 * Holds one record of physical measurements as a repository entity with a string Id: sizes,
 * weights, forces, temperature and humidity ranges, dimensions, diameters and similar values, plus
 * three text fields. The default constructor sets every number to 0.0 and every string to empty,
 * so a new record passes Valid. The copy constructor duplicates every field including Id.
 * PropertyInput overwrites every field except Id and takes Type from its argument. Valid rejects
 * negative values in most numeric fields, and Equal compares every field except Id.
 */
using System;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// Implements both the plain and the string-keyed repository entity interfaces with Id as the
    /// key. The default constructor leaves Id empty, so a new instance has no real key until a
    /// caller assigns one.
    /// </summary>
    public class PhysicalData : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        #region Constructor
        /// <summary>
        /// Gives every property a value so that no string is null on a fresh instance: Id, Type,
        /// AWG and Unit become empty and all doubles become 0.0.
        /// </summary>
        public PhysicalData()
        {
            Id = string.Empty;

            Type = string.Empty;
            Size = 0.0;
            Weight = 0.0;
            InsertionForce = 0.0;
            InsertionSound = 0.0;

            LowTempRange = 0.0;
            HighTempRange = 0.0;
            LowHumidityRange = 0.0;
            HighHumidityRange = 0.0;
            WaterProofCapability = 0.0;

            Thickness = 0.0;

            Width = 0.0;
            Height = 0.0;
            Depth = 0.0;

            Strip = 0.0;


            SQ_L = 0.0;
            SQ_H = 0.0;
            CSA = 0.0;
            AWG = string.Empty;

            SQ = 0.0;

            JCSA = 0.0;
            OutsideDiameter = 0.0;
            SpecificWeight = 0.0;
            Diameter = 0.0;
            MaxDiameter = 0.0;
            InsulatedThickness = 0.0;
            AllowableLowTemp = 0.0;
            AllowableHighTemp = 0.0;
            StandardLength = 0.0;

            MinOutSideDiameter = 0.0;
            MaxOutSideDiameter = 0.0;
            MinCSA = 0.0;
            MaxCSA = 0.0;

            Unit = string.Empty;
        }

        /// <summary>
        /// Copies every property including Id, so the new object carries the same key as pd. All
        /// members are doubles or immutable strings, so the copy shares no changeable state with
        /// pd. A null pd throws NullReferenceException on its first read.
        /// </summary>
        public PhysicalData(PhysicalData pd)
        {
            Id = pd.Id;
            Type = pd.Type;
            Size = pd.Size;
            Weight = pd.Weight;
            InsertionForce = pd.InsertionForce;
            InsertionSound = pd.InsertionSound;

            LowTempRange = pd.LowTempRange;
            HighTempRange = pd.HighTempRange;
            LowHumidityRange = pd.LowHumidityRange;
            HighHumidityRange = pd.HighHumidityRange;
            WaterProofCapability = pd.WaterProofCapability;

            Thickness = pd.Thickness;

            Width = pd.Width;
            Height = pd.Height;
            Depth = pd.Depth;

            Strip = pd.Strip;

            SQ_L = pd.SQ_L;
            SQ_H = pd.SQ_H;
            CSA = pd.CSA;
            AWG = pd.AWG;

            SQ = pd.SQ;

            JCSA = pd.JCSA;
            OutsideDiameter = pd.OutsideDiameter;
            SpecificWeight = pd.SpecificWeight;
            Diameter = pd.Diameter;
            MaxDiameter = pd.MaxDiameter;
            InsulatedThickness = pd.InsulatedThickness;
            AllowableLowTemp = pd.AllowableLowTemp;
            AllowableHighTemp = pd.AllowableHighTemp;
            StandardLength = pd.StandardLength;

            MinOutSideDiameter = pd.MinOutSideDiameter;
            MaxOutSideDiameter = pd.MaxOutSideDiameter;
            MinCSA = pd.MinCSA;
            MaxCSA = pd.MaxCSA;

            Unit = pd.Unit;

        }
        #endregion Constructor

        #region
        /// <summary>
        /// Overwrites this record's values from data while keeping this.Id, so a record that
        /// already has a key takes on another record's values without changing its key. Type comes
        /// from the type argument, not from data.Type. When a property is added, it has to be added
        /// here, in the copy constructor and in Equal to keep the three in step.
        /// </summary>
        public void PropertyInput(PhysicalData data, string type)
        {
            Type = type;
            Size = data.Size;
            Weight = data.Weight;
            InsertionForce = data.InsertionForce;
            InsertionSound = data.InsertionSound;

            LowTempRange = data.LowTempRange;
            HighTempRange = data.HighTempRange;
            LowHumidityRange = data.LowHumidityRange;
            HighHumidityRange = data.HighHumidityRange;
            WaterProofCapability = data.WaterProofCapability;

            Thickness = data.Thickness;

            Width = data.Width;
            Height = data.Height;
            Depth = data.Depth;

            Strip = data.Strip;

            SQ_L = data.SQ_L;
            SQ_H = data.SQ_H;
            CSA = data.CSA;
            AWG = data.AWG;

            SQ = data.SQ;

            JCSA = data.JCSA;
            OutsideDiameter = data.OutsideDiameter;
            SpecificWeight = data.SpecificWeight;
            Diameter = data.Diameter;
            MaxDiameter = data.MaxDiameter;
            InsulatedThickness = data.InsulatedThickness;
            AllowableLowTemp = data.AllowableLowTemp;
            AllowableHighTemp = data.AllowableHighTemp;
            StandardLength = data.StandardLength;

            MinOutSideDiameter = data.MinOutSideDiameter;
            MaxOutSideDiameter = data.MaxOutSideDiameter;
            MinCSA = data.MinCSA;
            MaxCSA = data.MaxCSA;

            Unit = data.Unit;
        }
        /// <summary>
        /// Returns false as soon as any listed field is below zero; zero passes, so a freshly
        /// constructed record is valid. Only the sign is tested, not the order of a pair: MinCSA 5
        /// with MaxCSA 2 still returns true. LowTempRange, HighTempRange, AllowableLowTemp and
        /// AllowableHighTemp are not in the list and may be negative.
        /// </summary>
        public bool Valid()
        {
            if (Size < 0 ||
                Weight < 0 ||
                InsertionForce < 0 ||
                InsertionSound < 0 ||
                LowHumidityRange < 0 ||
                HighHumidityRange < 0 ||
                WaterProofCapability < 0 ||
                Thickness < 0 ||
                Width < 0 ||
                Height < 0 ||
                Depth < 0 ||
                Strip < 0 ||
                SQ_L < 0 ||
                SQ_H < 0 ||
                CSA < 0 ||
                JCSA < 0 ||
                OutsideDiameter < 0 ||
                SpecificWeight < 0 ||
                Diameter < 0 ||
                MaxDiameter < 0 ||
                InsulatedThickness < 0 ||
                StandardLength < 0 ||
                MinOutSideDiameter < 0 ||
                MaxOutSideDiameter < 0 ||
                MinCSA < 0 ||
                MaxCSA < 0
                ) return false;
            return true;
        }
        /// <summary>
        /// Compares field by field, ignores Id and stops at the first mismatch, so two records with
        /// different keys but the same values are equal. Doubles use exact !=, so 0.1+0.2 against
        /// 0.3 counts as different. Strings use ordinal ==, so null and empty differ. This is a
        /// separate method from object.Equals and has no effect on hashing or on collection
        /// lookups.
        /// </summary>
        public bool Equal(PhysicalData pd)
        {
            if (Type != pd.Type) return false;
            if (Size != pd.Size) return false;
            if (Weight != pd.Weight) return false;
            if (InsertionForce != pd.InsertionForce) return false;
            if (InsertionSound != pd.InsertionSound) return false;

            if (LowTempRange != pd.LowTempRange) return false;
            if (HighTempRange != pd.HighTempRange) return false;
            if (LowHumidityRange != pd.LowHumidityRange) return false;
            if (HighHumidityRange != pd.HighHumidityRange) return false;
            if (WaterProofCapability != pd.WaterProofCapability) return false;

            if (Thickness != pd.Thickness) return false;

            if (Width != pd.Width) return false;
            if (Height != pd.Height) return false;
            if (Depth != pd.Depth) return false;

            if (Strip != pd.Strip) return false;

            if (SQ_L != pd.SQ_L) return false;
            if (SQ_H != pd.SQ_H) return false;
            if (AWG != pd.AWG) return false;
            if (CSA != pd.CSA) return false;
            if (SQ != pd.SQ) return false;


            if (JCSA != pd.JCSA) return false;
            if (OutsideDiameter != pd.OutsideDiameter) return false;
            if (SpecificWeight != pd.SpecificWeight) return false;
            if (Diameter != pd.Diameter) return false;
            if (MaxDiameter != pd.MaxDiameter) return false;
            if (InsulatedThickness != pd.InsulatedThickness) return false;
            if (AllowableLowTemp != pd.AllowableLowTemp) return false;
            if (AllowableHighTemp != pd.AllowableHighTemp) return false;
            if (StandardLength != pd.StandardLength) return false;

            if (MinOutSideDiameter != pd.MinOutSideDiameter) return false;
            if (MaxOutSideDiameter != pd.MaxOutSideDiameter) return false;
            if (MinCSA != pd.MinCSA) return false;
            if (MaxCSA != pd.MaxCSA) return false;

            if (Unit != pd.Unit) return false;

            return true;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Repository key. The copy constructor copies it, but PropertyInput leaves it alone and
        /// Equal ignores it.
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// PropertyInput sets this from its type argument, not from the source record.
        /// </summary>
        public string Type
        {
            get;
            set;
        }
        public double Size
        {
            get;
            set;
        }
        public double Weight
        {
            get;
            set;
        }
        public double InsertionForce
        {
            get;
            set;
        }
        public double InsertionSound
        {
            get;
            set;
        }

        /// <summary>
        /// The temperature ranges are not in Valid's non-negative check, so values below zero are
        /// accepted.
        /// </summary>
        public double LowTempRange
        {
            get;
            set;
        }


        public double HighTempRange
        {
            get;
            set;
        }

        public double LowHumidityRange
        {
            get;
            set;
        }

        public double HighHumidityRange
        {
            get;
            set;
        }

        public double WaterProofCapability
        {
            get;
            set;
        }

        public double Thickness
        {
            get;
            set;
        }

        public double Width
        {
            get;
            set;
        }
        public double Height
        {
            get;
            set;
        }
        public double Depth
        {
            get;
            set;
        }

        public double Strip
        {
            get;
            set;
        }

        public double SQ_L
        {
            get;
            set;
        }
        public double SQ_H
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as text, not as a number, so Valid does not check it and Equal compares it as a
        /// string: "10" and "10.0" count as different.
        /// </summary>
        public string AWG
        {
            get;
            set;
        }
        public double CSA
        {
            get;
            set;
        }
        public double SQ
        {
            get;
            set;
        }
        public double JCSA
        {
            get;
            set;
        }
        public double OutsideDiameter
        {
            get;
            set;
        }
        public double SpecificWeight
        {
            get;
            set;
        }
        public double Diameter
        {
            get;
            set;
        }
        public double MaxDiameter
        {
            get;
            set;
        }
        public double InsulatedThickness
        {
            get;
            set;
        }
        /// <summary>
        /// Like the temperature ranges above, this is exempt from Valid's sign check.
        /// </summary>
        public double AllowableLowTemp
        {
            get;
            set;
        }
        public double AllowableHighTemp
        {
            get;
            set;
        }
        public double StandardLength
        {
            get;
            set;
        }

        public double MinOutSideDiameter
        {
            get;
            set;
        }
        public double MaxOutSideDiameter
        {
            get;
            set;
        }
        public double MinCSA
        {
            get;
            set;
        }
        public double MaxCSA
        {
            get;
            set;
        }

        /// <summary>
        /// Text field. Valid does not check it, but it still takes part in Equal.
        /// </summary>
        public string Unit
        {
            get;
            set;
        }
        #endregion
    }

    
}
