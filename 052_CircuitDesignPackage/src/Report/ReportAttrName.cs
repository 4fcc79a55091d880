/*
 * Defines the string keys used to name report attributes, grouped as wire columns, component
 * library properties, ground/terminal, wire library, cross-section library, seal, color, clip
 * plate, material and BOM. Each value is spelled exactly like its member name, so the key text and
 * the identifier match unless one of them is edited alone. The const members are copied into
 * referencing code when it is compiled, so changing a value only takes effect in code that is
 * rebuilt. The BOM group are instance fields instead and can only be read through a ReportAttrName
 * object.
 */
using System;
using System.Runtime;

namespace CircuitDesignPackage.Report
{
    public class ReportAttrName
    {
        //WIRE
        public const string HARN = "HARN";
        /// <summary>
        /// Each key in this WIRE group has the same spelling as a WireData property: HARN, WIRE,
        /// SQUA, COL, MAT, FROM_CONNECTOR, PIN_ID1, T1, TO_CONNECTOR, PIN_ID2, T2 and APPCODE.
        /// </summary>
        public const string WIRE = "WIRE";
        public const string SQUA = "SQUA";
        public const string COL = "COL";
        public const string MAT = "MAT";
        public const string FROM_CONNECTOR = "FROM_CONNECTOR";
        public const string PIN_ID1 = "PIN_ID1";
        public const string T1 = "T1";
        public const string TO_CONNECTOR = "TO_CONNECTOR";
        public const string PIN_ID2 = "PIN_ID2";
        public const string T2 = "T2";
        public const string APPCODE = "APPCODE";

        //Component (PartNumber Lib)
        public const string Type = "Type";
        /// <summary>
        /// The component keys are compared as exact strings, so letter case and spelling must match
        /// character for character wherever they are looked up.
        /// </summary>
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
        public const string LowTempRange = "LowTempRange";
        public const string HighTempRange = "HighTempRange";
        public const string LowHumidityRange = "LowHumidityRange";
        public const string HighHumidityRange = "HighHumidityRange";
        public const string WaterProofCapability = "WaterProofCapability";
        public const string Thickness = "Thickness";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string Depth = "Depth";

        // Ground/Terminal
        public const string Strip = "Strip";
        public const string SQ_L = "SQ_L";
        public const string SQ_H = "SQ_H";
        public const string CSA = "CSA";
        public const string JSCA = "JSCA";

        // 전선Lib
        public const string OutsideDiameter = "OutsideDiameter";
        public const string SpecificWeight = "SpecificWeight";

        // 재료단면적Lib
        public const string Diameter = "Diameter";
        public const string MaxDiameter = "MaxDiameter";
        public const string InsulatedThickness = "InsulatedThickness";
        public const string AllowableLowTemp = "AllowableLowTemp";
        public const string AllowableHighTemp = "AllowableHighTemp";
        public const string StandardLength = "StandardLength";

        // Seal(M/S)
        public const string MinOutSideDiameter = "MinOutSideDiameter";
        public const string MaxOutSideDiameter = "MaxOutSideDiameter";

        // Color(M/S)
        public const string Color = "Color";

        // Seal (M/S)
        public const string SealType = "SealType";

        //Clip Plate
        public const string Plate = "Plate";

        // Material
        public const string Material = "Material";
        public const string MaterialCode = "MaterialCode";
        public const string Abbreviation = "Abbreviation";

        // BOM
        public string Harness = "Harness";
        /// <summary>
        /// Unlike every group above, these BOM names are non-const instance fields. Each
        /// ReportAttrName instance therefore has its own copies initialised to these strings, and
        /// code holding an instance can reassign them.
        /// </summary>
        public string Name = "Name";
        public string PartNumber = "PartNumber";
        public string QUARIRENPartNumber = "QUARIRENPartNumber";
        public string VendorPartNumber = "VendorPartNumber";
    }
}
