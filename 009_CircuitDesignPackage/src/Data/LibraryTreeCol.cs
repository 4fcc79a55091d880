/*
 * Key strings for a library tree: plain node and column names, section keys, and property keys
 * grouped by prefix. Every value equals its constant's name except the six section keys, which end
 * in "@". Physical, electrical and ETC property keys sit in separate blocks whose prefix matches a
 * section key without "Data@", while the cavity properties use a lowercase "cavity" prefix and
 * Connectioncavity puts the word at the end.
 */
namespace CircuitDesignPackage.Data
{
    public class LibraryTreeCol
    {
        /// <summary>
        /// Plain names used for nodes and columns; Value has the same text as
        /// EntityAttrNames.Value, so the two compare equal.
        /// </summary>
        public const string Cavity = "Cavity";
        public const string CavityId = "CavityId";
        public const string CavityChild = "CavityChild";
        public const string PartChild = "PartChild";
        public const string ID = "ID";
        public const string ParentID = "ParentID";
        public const string Properties = "Properties";
        public const string Value = "Value";

        /// <summary>
        /// Section keys end in "@", so "PhysicalData@" differs from LibraryTableCol.PhysicalData,
        /// "PhysicalData"; a key taken from one set needs that character added or removed to match
        /// the other. SubPart@ has no counterpart in LibraryTableCol.
        /// </summary>
        public const string PhysicalData = "PhysicalData@";
        public const string ElectricalData = "ElectricalData@";
        public const string ETCData = "ETCData@";
        public const string SubPart = "SubPart@";
        public const string CavityData = "CavityData@";
        public const string PinData = "PinData@";

        /// <summary>
        /// Physical property keys, each beginning with "Physical". Lower and upper bounds come in
        /// pairs, such as PhysicalLowTempRange with PhysicalHighTempRange, PhysicalMinCSA with
        /// PhysicalMaxCSA, and PhysicalSQ_L with PhysicalSQ_H.
        /// </summary>
        public const string PhysicalSize = "PhysicalSize";
        public const string PhysicalWeight = "PhysicalWeight";
        public const string PhysicalInsertionForce = "PhysicalInsertionForce";
        public const string PhysicalInsertionSound = "PhysicalInsertionSound";
        public const string PhysicalLowTempRange = "PhysicalLowTempRange";
        public const string PhysicalHighTempRange = "PhysicalHighTempRange";
        public const string PhysicalLowHumidityRange = "PhysicalLowHumidityRange";
        public const string PhysicalHighHumidityRange = "PhysicalHighHumidityRange";
        public const string PhysicalWaterProofCapability = "PhysicalWaterProofCapability";
        public const string PhysicalThickness = "PhysicalThickness";
        public const string PhysicalWidth = "PhysicalWidth";
        public const string PhysicalHeight = "PhysicalHeight";
        public const string PhysicalDepth = "PhysicalDepth";
        public const string PhysicalStrip = "PhysicalStrip";
        public const string PhysicalSQ_L = "PhysicalSQ_L";
        public const string PhysicalSQ_H = "PhysicalSQ_H";
        public const string PhysicalCSA = "PhysicalCSA";
        public const string PhysicalAWG = "PhysicalAWG";
        public const string PhysicalJCSA = "PhysicalJCSA";
        public const string PhysicalOutsideDiameter = "PhysicalOutsideDiameter";
        public const string PhysicalSpecificWeight = "PhysicalSpecificWeight";
        public const string PhysicalDiameter = "PhysicalDiameter";
        public const string PhysicalMaxDiameter = "PhysicalMaxDiameter";
        public const string PhysicalInsulatedThickness = "PhysicalInsulatedThickness";
        public const string PhysicalAllowableLowTemp = "PhysicalAllowableLowTemp";
        public const string PhysicalAllowableHighTemp = "PhysicalAllowableHighTemp";
        public const string PhysicalStandardLength = "PhysicalStandardLength";
        public const string PhysicalMinOutSideDiameter = "PhysicalMinOutSideDiameter";
        public const string PhysicalMaxOutSideDiameter = "PhysicalMaxOutSideDiameter";
        public const string PhysicalMinCSA = "PhysicalMinCSA";
        public const string PhysicalMaxCSA = "PhysicalMaxCSA";
        public const string PhysicalUnit = "PhysicalUnit";

        /// <summary>
        /// Electrical property keys, all prefixed "Electrical"; the text is compared as written, so
        /// reuse these constants rather than retyping a literal.
        /// </summary>
        public const string ElectricalCurrentRating = "ElectricalCurrentRating";
        public const string ElectricalContactResistance = "ElectricalContactResistance";
        public const string ElectricalInsulationResistance = "ElectricalInsulationResistance";
        public const string ElectricalDieletricStriength = "ElectricalDieletricStriength";
        public const string ElectricalRatedVoltage = "ElectricalRatedVoltage";
        public const string ElectricalVoltageDrop = "ElectricalVoltageDrop";
        public const string ElectricalConductorResistance = "ElectricalConductorResistance";
        public const string ElectricalAllowableCurrent = "ElectricalAllowableCurrent";
        public const string ElectricalWatt = "ElectricalWatt";

        /// <summary>
        /// ETC property keys with the prefix "ETC"; from cavityAllowLowDiameter on, keys use the
        /// lowercase "cavity" prefix instead, so cavityPlate and ETCPlate, or cavitySealType and
        /// ETCSealType, are separate keys despite the shared word.
        /// </summary>
        public const string ETCColor = "ETCColor";
        public const string ETCWaterProof = "ETCWaterProof";
        public const string ETCSealType = "ETCSealType";
        public const string ETCPinNum = "ETCPinNum";
        public const string ETCPlate = "ETCPlate";
        public const string ETCMaterial = "ETCMaterial";
        public const string ETCMaterialCode = "ETCMaterialCode";
        public const string ETCAbbreviation = "ETCAbbreviation";
        public const string ETCSubWireNumber = "ETCSubWireNumber";
        public const string ETCCavityNum = "ETCCavityNum";
        public const string ETCWireNum = "ETCWireNum";
        public const string cavityAllowLowDiameter = "cavityAllowLowDiameter";
        public const string cavityAllowHighDiameter = "cavityAllowHighDiameter";
        public const string cavityPlate = "cavityPlate";
        public const string cavitySealType = "cavitySealType";
        public const string cavityBlankSeal = "cavityBlankSeal";
        public const string Connectioncavity = "Connectioncavity";
    }
}
