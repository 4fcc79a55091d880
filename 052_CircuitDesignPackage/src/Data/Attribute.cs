/*
 * Holds per-column display settings as five dictionaries keyed by column name: visibility,
 * horizontal alignment, caption text, editability and width. The constructor only creates the
 * empty dictionaries, and Set then fills in defaults, adding each key only when it is absent. A
 * caller can therefore preset entries before Set and keep them, and Set can run more than once
 * without throwing. Keys come partly from CommonCol constants and partly from string literals, so
 * a lookup has to use the same form that Set used.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using DevExpress.Utils;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// A column can appear in any subset of the five dictionaries; Set gives most columns one
    /// setting, e.g. PartNumber gets a caption and a width but no alignment or visibility entry.
    /// </summary>
    public class Attribute
    {
        /// <summary>
        /// The dictionaries are settable properties, so a caller can replace one or set it to null;
        /// Set then throws a NullReferenceException at the first ContainsKey on a null dictionary.
        /// </summary>
        public Dictionary<string, bool> Visible { get; set; }
        /// <summary>
        /// HorzAlignment is the DevExpress horizontal alignment enum; Set stores only Center.
        /// </summary>
        public Dictionary<string, HorzAlignment> Alignment { get; set; }
        public Dictionary<string, string> Caption { get; set; }
        public Dictionary<string, bool> Editable { get; set; }
        /// <summary>
        /// Holds an integer per column; Set gives Series 220 and three other columns 200.
        /// </summary>
        public Dictionary<string, int> Width { get; set; }

        /// <summary>
        /// No defaults exist until Set is called; a column looked up before then is simply not
        /// found.
        /// </summary>
        public Attribute()
        {
            Visible = new Dictionary<string, bool>();
            Alignment = new Dictionary<string, HorzAlignment>();
            Caption = new Dictionary<string, string>();
            Editable = new Dictionary<string, bool>();
            Width = new Dictionary<string, int>();
        }

        /// <summary>
        ///  2018-10-10-S : 전기 및 기구 라이브러리 재작업
        ///  1. 전기, 기구 라이브러리 정보 및 속성 재작업
        /// </summary>
        public void Set()
        {
            // Each entry is guarded by ContainsKey because Dictionary.Add throws ArgumentException
            // on a duplicate key; with the guard, values preset by a caller win and a second call
            // adds nothing. These first five use literal keys and all default to hidden.
            if (!Visible.ContainsKey("RealId")) Visible.Add("RealId", false);
            if (!Visible.ContainsKey("Deleted")) Visible.Add("Deleted", false);
            if (!Visible.ContainsKey("Identity")) Visible.Add("Identity", false);
            if (!Visible.ContainsKey("Type")) Visible.Add("Type", false);
            if (!Visible.ContainsKey("DiffRevision")) Visible.Add("DiffRevision", false);

            // Entries here are stored as false, so hiding is explicit; a key listed nowhere in
            // Visible has no entry at all rather than a false one.
            if (!Visible.ContainsKey("Id")) Visible.Add("Id", false);
            if (!Visible.ContainsKey("SymbolId")) Visible.Add("SymbolId", false);
            // These keys come from CommonCol; if a constant holds the same text as a literal key
            // above, as CommonCol.Type might beside "Type", the guard skips it instead of
            // throwing.
            if (!Visible.ContainsKey(CommonCol.UserId)) Visible.Add(CommonCol.UserId, false);
            if (!Visible.ContainsKey(CommonCol.Type)) Visible.Add(CommonCol.Type, false);
            if (!Visible.ContainsKey(CommonCol.ETC)) Visible.Add(CommonCol.ETC, false);
            if (!Visible.ContainsKey(CommonCol.Unit)) Visible.Add(CommonCol.Unit, false);
            // Every alignment default is Center, and all alignment keys are CommonCol constants,
            // while most Caption keys below are literals.
            if (!Alignment.ContainsKey(CommonCol.Pin)) Alignment.Add(CommonCol.Pin, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Cavity)) Alignment.Add(CommonCol.Cavity, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Cost)) Alignment.Add(CommonCol.Cost, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Rev)) Alignment.Add(CommonCol.Rev, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.CSA)) Alignment.Add(CommonCol.CSA, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Diameter)) Alignment.Add(CommonCol.Diameter, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.OutsideDiameter)) Alignment.Add(CommonCol.OutsideDiameter, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.CurrentRating)) Alignment.Add(CommonCol.CurrentRating, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.RatedVoltage)) Alignment.Add(CommonCol.RatedVoltage, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.StandardLength)) Alignment.Add(CommonCol.StandardLength, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Width)) Alignment.Add(CommonCol.Width, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Depth)) Alignment.Add(CommonCol.Depth, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.AllowableLowTemp)) Alignment.Add(CommonCol.AllowableLowTemp, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.AllowableHighTemp)) Alignment.Add(CommonCol.AllowableHighTemp, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Height)) Alignment.Add(CommonCol.Height, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.Strip)) Alignment.Add(CommonCol.Strip, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.SQ_L)) Alignment.Add(CommonCol.SQ_L, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.SQ_H)) Alignment.Add(CommonCol.SQ_H, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.MinCSA)) Alignment.Add(CommonCol.MinCSA, HorzAlignment.Center);
            if (!Alignment.ContainsKey(CommonCol.MaxCSA)) Alignment.Add(CommonCol.MaxCSA, HorzAlignment.Center);
            // For these three the key and the caption are the same constant, so the column's
            // caption is its own key text unless a caller preset another.
            if (!Caption.ContainsKey(CommonCol.PartNumber)) Caption.Add(CommonCol.PartNumber, CommonCol.PartNumber);
            if (!Caption.ContainsKey(CommonCol.Series)) Caption.Add(CommonCol.Series, CommonCol.Series);
            if (!Caption.ContainsKey(CommonCol.CustomerNumber)) Caption.Add(CommonCol.CustomerNumber, CommonCol.CustomerNumber);
            // From here the key is a literal and the caption comes from CommonCol, so key text and
            // caption text may differ; lookups must use the literal key.
            if (!Caption.ContainsKey("Obsolete")) Caption.Add("Obsolete", CommonCol.Obsolete);
            if (!Caption.ContainsKey("Location")) Caption.Add("Location", CommonCol.Location);
            if (!Caption.ContainsKey("Manufacturer")) Caption.Add( "Manufacturer", CommonCol.Manufacturer);
            if (!Caption.ContainsKey( "Description")) Caption.Add( "Description", CommonCol.Description);
            // Cost also has a Center alignment under CommonCol.Cost; here its caption key is the
            // literal "Cost", which matches that entry only if the constant holds the same text.
            if (!Caption.ContainsKey("Cost")) Caption.Add("Cost", CommonCol.Cost);
            if (!Caption.ContainsKey("SubType")) Caption.Add("SubType", CommonCol.SubType);
            if (!Caption.ContainsKey("Rev")) Caption.Add("Rev", CommonCol.Rev);
            if (!Caption.ContainsKey("Alias")) Caption.Add("Alias", CommonCol.Alias);
            if (!Caption.ContainsKey("ETC")) Caption.Add("ETC", CommonCol.ETC);
            if (!Caption.ContainsKey("Size")) Caption.Add("Size", CommonCol.Size);
            if (!Caption.ContainsKey("Weight")) Caption.Add("Weight", CommonCol.Weight);
            if (!Caption.ContainsKey("InsertionForce")) Caption.Add("InsertionForce", CommonCol.InsertionForce);
            if (!Caption.ContainsKey("InsertionSound")) Caption.Add("InsertionSound", CommonCol.InsertionSound);
            if (!Caption.ContainsKey("LowTempRange")) Caption.Add("LowTempRange", CommonCol.LowTempRange);
            if (!Caption.ContainsKey("HighTempRange")) Caption.Add("HighTempRange", CommonCol.HighTempRange);
            if (!Caption.ContainsKey("LowHumidityRange")) Caption.Add("LowHumidityRange", CommonCol.LowHumidityRange);
            if (!Caption.ContainsKey("HighHumidityRange")) Caption.Add("HighHumidityRange", CommonCol.HighHumidityRange);
            if (!Caption.ContainsKey("WaterProofCapability")) Caption.Add("WaterProofCapability", CommonCol.WaterProofCapability);
            if (!Caption.ContainsKey("Thickness")) Caption.Add("Thickness", CommonCol.Thickness);
            // Width, Height and Depth likewise get Center alignment above under constant keys and
            // captions here under literal keys.
            if (!Caption.ContainsKey("Width")) Caption.Add("Width", CommonCol.Width);
            if (!Caption.ContainsKey("Height")) Caption.Add("Height", CommonCol.Height);
            if (!Caption.ContainsKey("Depth")) Caption.Add("Depth", CommonCol.Depth);
            if (!Caption.ContainsKey("Strip")) Caption.Add("Strip", CommonCol.Strip);
            if (!Caption.ContainsKey("SQ_L")) Caption.Add("SQ_L", CommonCol.SQ_L);
            if (!Caption.ContainsKey("SQ_H")) Caption.Add("SQ_H", CommonCol.SQ_H);
            if (!Caption.ContainsKey("CSA")) Caption.Add("CSA", CommonCol.CSA);
            if (!Caption.ContainsKey("JCSA")) Caption.Add("JCSA", CommonCol.JCSA);
            if (!Caption.ContainsKey("OutsideDiameter")) Caption.Add("OutsideDiameter", CommonCol.OutsideDiameter);
            if (!Caption.ContainsKey("SpecificWeight")) Caption.Add("SpecificWeight", CommonCol.SpecificWeight);
            if (!Caption.ContainsKey("Diameter")) Caption.Add("Diameter", CommonCol.Diameter);
            if (!Caption.ContainsKey("MaxDiameter")) Caption.Add("MaxDiameter", CommonCol.MaxDiameter);
            if (!Caption.ContainsKey("InsulatedThickness")) Caption.Add("InsulatedThickness", CommonCol.InsulatedThickness);
            if (!Caption.ContainsKey("StandardLength")) Caption.Add("StandardLength", CommonCol.StandardLength);
            if (!Caption.ContainsKey("MinOutSideDiameter")) Caption.Add("MinOutSideDiameter", CommonCol.MinOutSideDiameter);
            if (!Caption.ContainsKey("MaxOutSideDiameter")) Caption.Add("MaxOutSideDiameter", CommonCol.MaxOutSideDiameter);
            if (!Caption.ContainsKey("MinCSA")) Caption.Add("MinCSA", CommonCol.MinCSA);
            if (!Caption.ContainsKey("MaxCSA")) Caption.Add("MaxCSA", CommonCol.MaxCSA);
            if (!Caption.ContainsKey("CurrentRating")) Caption.Add("CurrentRating", CommonCol.CurrentRating);
            if (!Caption.ContainsKey("ContactResisTance")) Caption.Add("ContactResisTance", CommonCol.ContactResisTance);
            if (!Caption.ContainsKey("InsulationResistance")) Caption.Add("InsulationResistance", CommonCol.InsulationResistance);
            if (!Caption.ContainsKey("DieletricStriength")) Caption.Add("DieletricStriength", CommonCol.DieletricStriength);
            if (!Caption.ContainsKey("RatedVoltage")) Caption.Add("RatedVoltage", CommonCol.RatedVoltage);
            if (!Caption.ContainsKey("VoltageDrop")) Caption.Add("VoltageDrop", CommonCol.VoltageDrop);
            if (!Caption.ContainsKey("ConductorResistance")) Caption.Add("ConductorResistance", CommonCol.ConductorResistance);
            if (!Caption.ContainsKey("AllowableCurrent")) Caption.Add("AllowableCurrent", CommonCol.AllowableCurrent);
            if (!Caption.ContainsKey("Watt")) Caption.Add("Watt", CommonCol.Watt);
            if (!Caption.ContainsKey("Color")) Caption.Add("Color", CommonCol.Color);

            // WaterProof is a key of its own, separate from WaterProofCapability above, and gets
            // its own caption.
            if (!Caption.ContainsKey("WaterProof")) Caption.Add("WaterProof", CommonCol.WaterProof);
            if (!Caption.ContainsKey("SealType")) Caption.Add("SealType", CommonCol.SealType);
            // Some literal keys differ from the name of the constant used for their caption:
            // PinNum takes CommonCol.PinNo, WireNum takes CommonCol.WireNumber, and CavityNum
            // below takes CommonCol.CavityNo.
            if (!Caption.ContainsKey("PinNum")) Caption.Add("PinNum", CommonCol.PinNo);
            if (!Caption.ContainsKey("WireNum")) Caption.Add("WireNum", CommonCol.WireNumber);
            if (!Caption.ContainsKey("Plate")) Caption.Add("Plate", CommonCol.Plate);
            if (!Caption.ContainsKey("Material")) Caption.Add("Material", CommonCol.Material);
            if (!Caption.ContainsKey("MaterialCode")) Caption.Add("MaterialCode", CommonCol.MaterialCode);
            if (!Caption.ContainsKey("Abbreviation")) Caption.Add("Abbreviation", CommonCol.Abbreviation);
            if (!Caption.ContainsKey("SubWireNumber")) Caption.Add("SubWireNumber", CommonCol.SubWireNumber);
            if (!Caption.ContainsKey("ConnectionType")) Caption.Add("ConnectionType", CommonCol.ConnectionType);
            if (!Caption.ContainsKey("CavityNum")) Caption.Add("CavityNum", CommonCol.CavityNo);
            #region 2018-09-21-S : 기구 패널 항목 추가 : 코어번호 추가
            // CoreNumber follows the same pattern of a literal key with a CommonCol caption.
            if (!Caption.ContainsKey("CoreNumber")) Caption.Add("CoreNumber", CommonCol.CoreNumber);
            #endregion 2018-09-21-E : 기구 패널 항목 추가 : 코어번호 추가/////////
            // Only two columns get an editability default, both true; "CheckBox" is a literal key
            // while Selection is a constant.
            if (!Editable.ContainsKey("CheckBox")) Editable.Add("CheckBox", true);
            if (!Editable.ContainsKey(CommonCol.Selection)) Editable.Add(CommonCol.Selection, true);

            // Width keys are constants, unlike the literal "Manufacturer" and "Description"
            // caption keys above; the two kinds match only if the constants hold that text.
            if (!Width.ContainsKey(CommonCol.Series)) Width.Add(CommonCol.Series, 220);
            if (!Width.ContainsKey(CommonCol.PartNumber)) Width.Add(CommonCol.PartNumber, 200);
            if (!Width.ContainsKey(CommonCol.Manufacturer)) Width.Add(CommonCol.Manufacturer, 200);
            if (!Width.ContainsKey(CommonCol.Description)) Width.Add(CommonCol.Description, 200);
        }
    }
}
