/*
 * String constants that name the part kinds and the BSON field keys that the getter classes in
 * this namespace pass to GetElement. Each value must match the stored data exactly, because BSON
 * keys are case-sensitive. Changing a value changes which field the readers using it look up,
 * while renaming a constant only affects C# references. Several constants in different classes
 * share a stored key, such as SubType or CrossSectionArea, and some C# names differ from their
 * keys.
 */
using System;
using MongoDB.Bson;
using WiringSystem.Model.Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
// using WiringSystem.Applications.Designs; (no file declares this namespace)

namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Part kind names as stored; several differ from their C# names, for example Connector is
    /// "ConnectorHousing" and Terminal is "GeneralTerminal".
    /// </summary>
    public class PartTables
    {
        /// <summary>
        /// The constructor does nothing; every member is const and is reached through the type
        /// name.
        /// </summary>
        public PartTables()
        {
        }

        public const string Connector = "ConnectorHousing";
        public const string Cavity = "Cavity";
        public const string Terminal = "GeneralTerminal";
        public const string Wire = "GeneralWire";
        public const string SpecialWire = "SpecialWire";
        public const string CavitySeal = "CavitySeal";
        public const string CustomCode = "CustomCode";
        public const string ShrinkTube = "ShrinkTube";
        public const string EtcPart = "EtcPart";
        public const string Cooperation = "Cooperation";
        public const string ConnectorCover = "ConnectorCover";
    }

    /// <summary>
    /// Keys shared by the part readers; Id is "_id", MongoDB's primary key field.
    /// </summary>
    public class CommFields
    {
        public const string Id = "_id";
        public const string Description = "Description";
        public const string InternalNumber = "InternalNumber";
        public const string ManufacturerInfoId = "ManufacturerInfoId";
        public const string ManufacturerNumber = "ManufacturerNumber";
        public const string OEMNumber = "OEMNumber";
        public const string MaterialCode = "MaterialCode";
        public const string TypeIdentity = "TypeIdentity";
        public const string Alias = "Alias";
        public const string ColorCode = "ColorCode";
        /// <summary>
        /// Min and Minimum hold the same key, as do Max and Maximum, so either constant reads the
        /// same field.
        /// </summary>
        public const string Min = "Minimum";
        public const string Max = "Maximum";
        public const string Weight = "Weight";
        public const string Width = "Width";
        public const string Height = "Height";
        public const string Depth = "Depth";
        /// <summary>
        /// Lookups match this exact spelling, so the string must stay as written for stored fields
        /// to be found.
        /// </summary>
        public const string Abbrevation = "Abbrevation";
        public const string Minimum = "Minimum";
        public const string Maximum = "Maximum";
        public const string NumberOfWire = "NumberOfWire";
        public const string CorrugateSize = "CorrugateSize";
    }

    public class ConnectorFields
    {
        public const string ReworkKeys = "ReworkKeys";
        public const string NumberOfCavities = "NumberOfCavities";
        public const string DiagonalLength = "DiagonalLength";
        public const string SubType = "SubType";
        public const string Tap025Connector = "Tap025Connector";
        public const string HighVoltage = "HighVoltage";
        public const string RetainerIds = "RetainerIds";
    }

    public class CavityFields
    {
        /// <summary>
        /// Terminals and Seals map to the AttachableTerminalIds and AttachableCavitySealIds keys
        /// that CavityGetter reads as arrays.
        /// </summary>
        public const string Terminals = "AttachableTerminalIds";
        public const string Seals = "AttachableCavitySealIds";
        public const string ParentConnectorId = "ParentConnectorId";
        public const string WireAddLengthIn = "WireAddLengthIn";
        public const string WireAddLengthOut = "WireAddLengthOut";
        public const string WaterproofTypeCode = "WaterproofTypeCode";
        public const string WaterproofPartNumber = "WaterproofPartNumber";
        public const string CavityInfos = "CavityInfos";
        public const string Name = "Name";
        public const string Number = "Number";
        public const string AllowableWireDiameter = "AllowableWireDiameter";

        public const string SupplementaryDiameterIndex = "SupplementaryDiameterIndex";
        public const string SupplementarySealDiaIdxMap = "SupplementarySealDiaIdxMap";
        public const string SupplementaryTerminalCSAIdxMap = "SupplementaryTerminalCSAIdxMap";
    }

    public class TerminalFields
    {
        public const string CrossSectionArea = "CrossSectionArea";
        public const string WireStripLength = "WireStripLength";
        public const string PlatingMaterial = "PlatingMaterial";
        public const string InternalNumber = "InternalNumber";
        public const string AllowedNumberOfWires = "AllowedNumberOfWires";
        public const string SupplementaryCrossSectionAreas = "SupplementaryCrossSectionAreas";
        /// <summary>
        /// Lower-case keys, matched exactly by TerminalGetter's wire-list readers.
        /// </summary>
        public const string refuseWires = "refuseWires";
        public const string correctWires = "correctWires";
    }

    public class WireFields
    {
        /// <summary>
        /// Same key string as TerminalFields.CrossSectionArea, but WireGetter reads it as a plain
        /// double rather than a sub-document.
        /// </summary>
        public const string CrossSectionArea = "CrossSectionArea";
        public const string OutsideDiameter = "OutsideDiameter";
        public const string SpotMaterialCode = "SpotMaterialCode";
        public const string Abbrevation = "Abbrevation";
    }

    public class SpecialWireFields
    {
        public const string SubType = "SubType";
        public const string ShieldCrossSectionArea = "ShieldCrossSectionArea";
        public const string ShieldDiameter = "ShieldDiameter";
        public const string NumberOfCores = "NumberOfCores";
        public const string SumOfColorCode = "SumOfColorCode";
        public const string ChildCores = "ChildCores";
        public const string ColorCodes = "ColorCodes";
    }

    public class CavitySealFields
    {
        public const string MinCSA = "MinCrossSectionArea";
        public const string MaxCSA = "MaxCrossSectionArea";
        public const string InternalNumber = "InternalNumber";
        public const string MinDia = "MinOutsideDiameter";
        public const string MaxDia = "MaxOutsideDiameter";
        public const string MinAuxCSA = "AuxMinCrossSectionArea";
        public const string MaxAuxCSA = "AuxMaxCrossSectionArea";
        /// <summary>
        /// The C# name OutSideDiameter maps to the key OutsideDiameter, the same string as
        /// WireFields.OutsideDiameter.
        /// </summary>
        public const string OutSideDiameter = "OutsideDiameter";
        public const string AllowableGeneralWireIds = "AllowableGeneralWireIds";
        public const string SupplementaryDiameters = "SupplementaryDiameters";
    }

    public class CustomCodeFields
    {
        public const string Value = "Value";
        public const string Type = "Type";
    }

    public class ShrinkTubeFields
    {
        /// <summary>
        /// CategoryCode reads the key Code, and ApplyType reads SubType, the same key string that
        /// ConnectorFields and SpecialWireFields use for SubType.
        /// </summary>
        public const string CategoryCode = "Code";
        public const string ApplyType = "SubType";
        public const string AllowMaxValue = "AllowMaxValue";
    }
    public class CooperationFields
    {
        /// <summary>
        /// The same Name key string as CavityFields.Name.
        /// </summary>
        public const string Name = "Name";
    }
}
