/*
 * Collects attribute names for report columns and part properties as string values, each spelled
 * the same as its identifier. Wire-list names come first, followed by electrical, mechanical,
 * environmental and cable property names, with a few instance fields at the end.
 */
using System;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Report
{
    public class ReportAttrName
    {

        /// <summary>
        /// Because these are const, their strings are compiled into every assembly that uses them,
        /// so a changed value is only seen once those assemblies are rebuilt.
        /// </summary>
        public const string HARN = "HARN";
        public const string WIRE = "WIRE";
        public const string SQUA = "SQUA";
        public const string COL = "COL";
        public const string MAT = "MAT";
        /// <summary>
        /// The from end uses FROM_CONNECTOR, PIN_ID1 and T1, and the to end mirrors it with
        /// TO_CONNECTOR, PIN_ID2 and T2, so the suffix 1 or 2 tells which end a value belongs to.
        /// </summary>
        public const string FROM_CONNECTOR = "FROM_CONNECTOR";
        public const string PIN_ID1 = "PIN_ID1";
        public const string T1 = "T1";
        public const string TO_CONNECTOR = "TO_CONNECTOR";
        public const string PIN_ID2 = "PIN_ID2";
        public const string T2 = "T2";
        public const string APPCODE = "APPCODE";
        public const string Type = "Type";
        public const string SubType = "SubType";
        public const string SerialNumber = "SerialNumber";
        public const string Manufacturer = "Manufacturer";
        public const string Description = "Description";
        public const string CurrentRating = "CurrentRating";
        public const string ContactResisTance = "ContactResisTance";
        public const string InsulationResistance = "InsulationResistance";
        public const string DieletricStriength = "DieletricStriength";
        public const string RatedVoltage = "RatedVoltage";
        public const string VoltageDrop = "VoltageDrop";
        public const string ConductorResistance = "ConductorResistance";
        public const string Size = "Size";
        public const string Weight = "Weight";
        public const string InsertionForce = "InsertionForce";
        public const string InsertionSound = "InsertionSound";
        /// <summary>
        /// Ranges are split into separate low and high names, such as LowTempRange and
        /// HighTempRange, so each bound is its own attribute.
        /// </summary>
        public const string LowTempRange = "LowTempRange";
        public const string HighTempRange = "HighTempRange";
        public const string LowHumidityRange = "LowHumidityRange";
        public const string HighHumidityRange = "HighHumidityRange";
        public const string WaterProofCapability = "WaterProofCapability";
        public const string Thickness = "Thickness";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string Depth = "Depth";
        public const string Strip = "Strip";
        public const string SQ_L = "SQ_L";
        public const string SQ_H = "SQ_H";
        public const string CSA = "CSA";
        public const string JSCA = "JSCA";
        public const string OutsideDiameter = "OutsideDiameter";
        public const string SpecificWeight = "SpecificWeight";
        public const string Diameter = "Diameter";
        public const string MaxDiameter = "MaxDiameter";
        public const string InsulatedThickness = "InsulatedThickness";
        public const string AllowableLowTemp = "AllowableLowTemp";
        public const string AllowableHighTemp = "AllowableHighTemp";
        public const string StandardLength = "StandardLength";
        public const string MinOutSideDiameter = "MinOutSideDiameter";
        public const string MaxOutSideDiameter = "MaxOutSideDiameter";
        public const string Color = "Color";
        public const string SealType = "SealType";
        public const string Plate = "Plate";
        public const string Material = "Material";
        public const string MaterialCode = "MaterialCode";
        public const string Abbreviation = "Abbreviation";

        /// <summary>
        /// Unlike the constants above, these are instance fields: they are read through a
        /// ReportAttrName object rather than the class name, and each instance can have its values
        /// reassigned.
        /// </summary>
        public string Harness = "Harness";
        public string Name = "Name";
        public string PartNumber = "PartNumber";
        public string QUARIRENPartNumber = "QUARIRENPartNumber";
        public string VendorPartNumber = "VendorPartNumber";

    }
}
