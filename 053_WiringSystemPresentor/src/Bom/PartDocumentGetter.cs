/*
 * Static helpers that read single typed fields out of MongoDB BsonDocument records for cavities,
 * seals, terminals, connectors, wires, special wires, shrink tubes, custom codes and cooperations.
 * Each accessor looks up a key with GetElement, using the string constants from the field classes,
 * and unwraps the value with an As* cast. A missing key therefore raises KeyNotFoundException, and
 * a value of another BSON type raises InvalidCastException. No reader depends on another being
 * called first. A few members soften these failures: the terminal wire lists fall back to empty,
 * and the two shield readers and the cooperation name accept a null document.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;


namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Turns a BSON document that holds Minimum and Maximum numbers into a ValueRange.
    /// </summary>
    public class ValueRangeGetter
    {
        /// <summary>
        /// A single static value that MinMax fills in on every call, instead of creating a new
        /// ValueRange each time.
        /// </summary>
        static ValueRange m_rangeVal = new ValueRange();

        /// <summary>
        /// Writes both bounds into m_rangeVal from the document and returns it; for {Minimum: 0.5,
        /// Maximum: 2.0} the result has Minimum 0.5 and Maximum 2.0.
        /// </summary>
        public static ValueRange MinMax(BsonDocument doc)
        {
            // AsDouble performs no numeric conversion, so a bound stored as an Int32, such as 1
            // instead of 1.0, throws InvalidCastException.
            m_rangeVal.Minimum = doc.GetElement(CommFields.Minimum).Value.AsDouble;
            m_rangeVal.Maximum = doc.GetElement(CommFields.Maximum).Value.AsDouble;
            return m_rangeVal;
        }
    }

    /// <summary>
    /// Readers for cavity documents; the array getters return the stored BsonArray as is and leave
    /// the meaning of its elements to the caller.
    /// </summary>
    public class CavityGetter
    {
        public static BsonArray Terminals(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.Terminals).Value.AsBsonArray;
        }

        public static BsonArray Seals(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.Seals).Value.AsBsonArray;
        }

        public static BsonArray Infos(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.CavityInfos).Value.AsBsonArray;
        }

        public static string Name(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.Name).Value.AsString;
        }

        public static int Number(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.Number).Value.AsInt32;
        }

        public static string WaterproofTypeCode(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.WaterproofTypeCode).Value.AsString;
        }

        /// <summary>
        /// Resolves the stored string as an id in the part database and returns the found EtcPart's
        /// InternalNumber, not the stored id itself.
        /// </summary>
        public static string WaterproofPartNumber(BsonDocument cavityDoc)
        {
            var partId = cavityDoc.GetElement(CavityFields.WaterproofPartNumber).Value.AsString;
            var part = HarnessAppSettings.PartDB.FindPart<EtcPart>(partId);
            // An id that matches no EtcPart gives null rather than an exception, so callers must
            // handle a null result.
            if (part == null)
                return null;
            return part.InternalNumber;
        }

        public static string ParentConnectorId(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.ParentConnectorId).Value.AsString;
        }

        public static double WireAddInLengthIn(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.WireAddLengthIn).Value.AsDouble;
        }

        public static double WireAddInLengthOut(BsonDocument cavityDoc)
        {
            return cavityDoc.GetElement(CavityFields.WireAddLengthOut).Value.AsDouble;
        }

        /// <summary>
        /// The nested document goes through ValueRangeGetter.MinMax, so it must hold Minimum and
        /// Maximum as doubles, and the result is whatever MinMax returns from m_rangeVal.
        /// </summary>
        public static ValueRange AllowableWireDiameter(BsonDocument cavityDoc)
        {
            var elemValue = cavityDoc.GetElement(CavityFields.AllowableWireDiameter).Value.AsBsonDocument;
            return ValueRangeGetter.MinMax(elemValue);
        }
    }


    /// <summary>
    /// Readers for cavity seal documents; the outside diameter comes back as a whole sub-document,
    /// not as a number.
    /// </summary>
    public class CavitySealGetter
    {
        public static BsonDocument OutSideDiameter(BsonDocument sealDoc)
        {
            return sealDoc.GetElement(CavitySealFields.OutSideDiameter).Value.AsBsonDocument;
        }

        public static BsonArray AllowableGeneralWireIds(BsonDocument sealDoc)
        {
            return sealDoc.GetElement(CavitySealFields.AllowableGeneralWireIds).Value.AsBsonArray;
        }
    }

    /// <summary>
    /// Readers for terminal documents; unlike the other getters, the two wire-list readers tolerate
    /// a missing or malformed field.
    /// </summary>
    public class TerminalGetter
    {
        /// <summary>
        /// Returns the nested document unchanged; if it holds Minimum and Maximum, PartGetter.Min
        /// and Max can read its bounds.
        /// </summary>
        public static BsonDocument CrossSectionArea(BsonDocument terminalDoc)
        {
            return terminalDoc.GetElement(TerminalFields.CrossSectionArea).Value.AsBsonDocument;
        }

        public static int AllowedNumberOfWires(BsonDocument terminalDoc)
        {
            return terminalDoc.GetElement(TerminalFields.AllowedNumberOfWires).Value.AsInt32;
        }

        public static string PlateMaterial(BsonDocument terminalDoc)
        {
            return terminalDoc.GetElement(TerminalFields.PlatingMaterial).Value.AsString;
        }

        /// <summary>
        /// Reads the value stored under the WireStripLength key.
        /// </summary>
        public static double StripWidth(BsonDocument terminalDoc)
        {
            return terminalDoc.GetElement(TerminalFields.WireStripLength).Value.AsDouble;
        }

        /// <summary>
        /// Builds a fresh list of the refuseWires entries as strings; any failure while fetching
        /// the array, such as a missing key or a non-array value, yields an empty list instead of
        /// an exception.
        /// </summary>
        public static List<string> refuseWires(BsonDocument terminalDoc)
        {
            List<string> wires = new List<string>();
            BsonArray arrWires;
            try
            {
                arrWires = terminalDoc.GetElement(TerminalFields.refuseWires).Value.AsBsonArray;
            }
            catch
            {
                arrWires = new BsonArray();
            }

            foreach (var item in arrWires.Values)
            {
                // Concatenating with an empty string turns each BsonValue into its ToString text,
                // so the stored array ["W1", "W2"] becomes a list holding W1 and W2.
                wires.Add(item + "");
            }
            return wires;
        }

        /// <summary>
        /// Uses the same fallback and string conversion as refuseWires, applied to the correctWires
        /// key; a missing field gives an empty list.
        /// </summary>
        public static List<string> correctWires(BsonDocument terminalDoc)
        {
            List<string> wires = new List<string>();
            BsonArray arrWires;
            try
            {
                arrWires = terminalDoc.GetElement(TerminalFields.correctWires).Value.AsBsonArray;
            }
            catch
            {
                arrWires = new BsonArray();
            }

            foreach (var item in arrWires.Values)
            {
                wires.Add(item + "");
            }
            return wires;
        }
    }


    /// <summary>
    /// Readers for common part fields, keyed by the CommFields constants.
    /// </summary>
    public class PartGetter
    {
        public static string Id(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Id).Value.AsString;
        }

        public static string InternalNumber(BsonDocument doc)
        {
            return doc.GetElement(CommFields.InternalNumber).Value.AsString;
        }

        public static string ManufacturerInfoId(BsonDocument doc)
        {
            return doc.GetElement(CommFields.ManufacturerInfoId).Value.AsString;
        }

        public static string ManufacturerNumber(BsonDocument doc)
        {
            return doc.GetElement(CommFields.ManufacturerNumber).Value.AsString;
        }

        public static string Description(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Description).Value.AsString;
        }

        public static string OEMNumber(BsonDocument doc)
        {
            return doc.GetElement(CommFields.OEMNumber).Value.AsString;
        }

        public static string MaterialCode(BsonDocument doc)
        {
            return doc.GetElement(CommFields.MaterialCode).Value.AsString;
        }

        public static string TypeIdentity(BsonDocument doc)
        {
            return doc.GetElement(CommFields.TypeIdentity).Value.AsString;
        }

        public static double CorrugateSize(BsonDocument doc)
        {
            return doc.GetElement(CommFields.CorrugateSize).Value.AsDouble;
        }

        public static string Alias(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Alias).Value.AsString;
        }

        public static string ColorCode(BsonDocument doc)
        {
            return doc.GetElement(CommFields.ColorCode).Value.AsString;
        }

        /// <summary>
        /// Min and Max read a range sub-document rather than a part; they use the same keys as
        /// ValueRangeGetter but return each bound on its own, without writing to m_rangeVal.
        /// </summary>
        public static double Min(BsonDocument rangeDoc)
        {
            return rangeDoc.GetElement(CommFields.Minimum).Value.AsDouble;
        }

        public static double Max(BsonDocument rangeDoc)
        {
            return rangeDoc.GetElement(CommFields.Maximum).Value.AsDouble;
        }

        public static double Weight(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Weight).Value.AsDouble;
        }

        public static double Width(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Width).Value.AsDouble;
        }

        public static double Height(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Height).Value.AsDouble;
        }

        public static double Depth(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Depth).Value.AsDouble;
        }

        public static string Abbrevation(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Abbrevation).Value.AsString;
        }
    }
    /// <summary>
    /// Readers for connector documents; ReworkKeys and RetainerIds come back as raw BsonArrays.
    /// </summary>
    public class ConnectorGetter
    {
        public static int NumberOfCavities(BsonDocument doc)
        {
            return doc.GetElement(ConnectorFields.NumberOfCavities).Value.AsInt32;
        }

        public static double DiagonalLength(BsonDocument doc)
        {
            return doc.GetElement(ConnectorFields.DiagonalLength).Value.AsDouble;
        }

        public static BsonArray ReworkKeys(BsonDocument doc)
        {
            return doc.GetElement(ConnectorFields.ReworkKeys).Value.AsBsonArray;
        }

        public static string SubType(BsonDocument doc)
        {
            return doc.GetElement(ConnectorFields.SubType).Value.AsString;
        }

        public static string Tap025Connector(BsonDocument doc)
        {
            return doc.GetElement(ConnectorFields.Tap025Connector).Value.AsString;
        }

        /// <summary>
        /// AsBoolean requires a stored BSON boolean; a value such as 1 or "true" throws
        /// InvalidCastException.
        /// </summary>
        public static bool HighVoltage(BsonDocument doc)
        {
            return doc.GetElement(ConnectorFields.HighVoltage).Value.AsBoolean;
        }

        public static BsonArray RetainerIds(BsonDocument doc)
        {
            return doc.GetElement(ConnectorFields.RetainerIds).Value.AsBsonArray;
        }
    }

    /// <summary>
    /// Readers for wire documents; here CrossSectionArea and OutsideDiameter are plain doubles,
    /// whereas the terminal and seal readers return these as sub-documents.
    /// </summary>
    public class WireGetter
    {
        public static double CrossSectionArea(BsonDocument wireDoc)
        {
            return wireDoc.GetElement(WireFields.CrossSectionArea).Value.AsDouble;
        }

        public static double OutsideDiameter(BsonDocument wireDoc)
        {
            return wireDoc.GetElement(WireFields.OutsideDiameter).Value.AsDouble;
        }

        public static string SpotMaterialCode(BsonDocument wireDoc)
        {
            return wireDoc.GetElement(WireFields.SpotMaterialCode).Value.AsString;
        }

        public static string Abbrevation(BsonDocument wireDoc)
        {
            return wireDoc.GetElement(WireFields.Abbrevation).Value.AsString;
        }
    }

    /// <summary>
    /// Readers for special wire documents; ColorCodes and ChildCoreId take a child-core document
    /// instead of the special wire itself.
    /// </summary>
    public class SpecialWireGetter
    {
        public static BsonArray ChildCores(BsonDocument specialWireDoc)
        {
            return specialWireDoc.GetElement(SpecialWireFields.ChildCores).Value.AsBsonArray;
        }

        public static BsonArray ColorCodes(BsonDocument childCoreDoc)
        {
            return childCoreDoc.GetElement(SpecialWireFields.ColorCodes).Value.AsBsonArray;
        }

        /// <summary>
        /// A child core is identified by the same _id key that parts use.
        /// </summary>
        public static string ChildCoreId(BsonDocument childCoreDoc)
        {
            return childCoreDoc.GetElement(CommFields.Id).Value.AsString;
        }

        /// <summary>
        /// A null document gives 0.0, but a non-null document still throws when the
        /// ShieldCrossSectionArea key is missing.
        /// </summary>
        public static double ShieldCrossSectionArea(BsonDocument specialWireDoc)
        {
            if (specialWireDoc == null)
                return 0.0;
            return specialWireDoc.GetElement(SpecialWireFields.ShieldCrossSectionArea).Value.AsDouble;
        }

        /// <summary>
        /// Handles null the same way as ShieldCrossSectionArea: null gives 0.0, and a missing key
        /// still throws.
        /// </summary>
        public static double ShieldDiameter(BsonDocument specialWireDoc)
        {
            if (specialWireDoc == null)
                return 0.0;
            return specialWireDoc.GetElement(SpecialWireFields.ShieldDiameter).Value.AsDouble;
        }
    }

    /// <summary>
    /// Readers for custom code documents: the id under _id and the text under Value.
    /// </summary>
    public class CustomCodeGetter
    {
        public static string CodeId(BsonDocument doc)
        {
            return doc.GetElement(CommFields.Id).Value.AsString;
        }

        public static string Value(BsonDocument doc)
        {
            return doc.GetElement(CustomCodeFields.Value).Value.AsString;
        }
    }

    /// <summary>
    /// Readers for shrink tube documents; the method names differ from the stored keys, which
    /// ShrinkTubeFields maps.
    /// </summary>
    public class ShrinkTubeGetter
    {
        /// <summary>
        /// Reads the stored SubType key.
        /// </summary>
        public static string ApplyType(BsonDocument doc)
        {
            return doc.GetElement(ShrinkTubeFields.ApplyType).Value.AsString;
        }

        /// <summary>
        /// Reads the stored Code key.
        /// </summary>
        public static string CategoryCode(BsonDocument doc)
        {
            return doc.GetElement(ShrinkTubeFields.CategoryCode).Value.AsString;
        }

        public static double AllowMaxValue(BsonDocument doc)
        {
            return doc.GetElement(ShrinkTubeFields.AllowMaxValue).Value.AsDouble;
        }
    }
    /// <summary>
    /// Reader for cooperation documents.
    /// </summary>
    public class CooperationGetter
    {
        public static string Name(BsonDocument doc)
        {
            // A null document yields an empty string instead of an exception.
            if (doc == null)
                return "";
            return doc.GetElement(CooperationFields.Name).Value.AsString;
        }
    }
}
