using System;
// using CadMath; (no file declares this namespace)
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using Newtonsoft.Json;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// One report line for manufacturing output. Every string field starts as an empty string
    /// rather than null, so it can be written out without null checks unless a caller assigns null
    /// later.
    /// </summary>
    public class ReportData : Document.IManufactureEntity, IEntity<string>
    {        
        /// <summary>
        /// Builds an empty row. A few fields do not start empty: EntType starts at -1, WireNo at 1,
        /// INS1, INS2, Qty, Rev and PartRev at 0, and INS_L and INS_R at the text "0".
        /// </summary>
        public ReportData()
        {
            #region CADImport
            // Enty is the only reference field that starts as null, so code reading it on a fresh
            // row must allow for null.
            Enty = null;
            DesignId = string.Empty;
            Id = string.Empty;
            LibraryId = string.Empty;
            Domain = string.Empty;
            ItemNo = string.Empty;
            // -1 is the value for a row whose entity type has not been set yet. Real types are
            // assigned later by whoever fills the row.
            EntType = -1;
            Division = string.Empty;
            SUBGROUP = string.Empty;
            // Wire numbering starts at 1, not 0, on a fresh row.
            WireNo = 1;
            WireCode = string.Empty;
            WireName = string.Empty;
            From = string.Empty;
            FromGrp = string.Empty;
            FromConnector = string.Empty;
            FromTube = string.Empty;
            FromTubeLen = string.Empty;
            FromClip = string.Empty;
            FromCavity = string.Empty;
            FromTerminal = string.Empty;
            FromSeal = string.Empty;
            FromStrip = string.Empty;
            FromManual = string.Empty;
            FromBeforeCrimp = string.Empty;
            To = string.Empty;
            ToGrp = string.Empty;
            ToConnector = string.Empty;
            ToTube = string.Empty;
            ToTubeLen = string.Empty;
            ToClip = string.Empty;
            ToCavity = string.Empty;
            ToTerminal = string.Empty;
            ToSeal = string.Empty;
            ToStrip = string.Empty;
            ToManual = string.Empty;
            ToBeforeCrimp = string.Empty;
            LeftStrip = string.Empty;
            RightStrip = string.Empty;
            BULB = string.Empty;
            TUBE = string.Empty;
            TUBELEN = string.Empty;
            INSERT = string.Empty;
            LHEIGHT = string.Empty;
            LHEIGHT_TOR = string.Empty;
            LINSULATION = string.Empty;
            LINSULATION_TOR = string.Empty;
            RHEIGHT = string.Empty;
            RHEIGHT_TOR = string.Empty;
            RINSULATION = string.Empty;
            RINSULATION_TOR = string.Empty;
            LWMIN = string.Empty;
            LWMAX = string.Empty;
            LIMIN = string.Empty;
            LIMAX = string.Empty;
            RWMIN = string.Empty;
            RWMAX = string.Empty;
            RIMIN = string.Empty;
            RIMAX = string.Empty;
            FromSubMaterial1 = string.Empty;
            FromSubMaterial2 = string.Empty;
            FromSubMaterial3 = string.Empty;
            ToSubMaterial1 = string.Empty;
            ToSubMaterial2 = string.Empty;
            ToSubMaterial3 = string.Empty;
            JointG1 = string.Empty;
            JointG2 = string.Empty;
            JointG3 = string.Empty;
            JointG4 = string.Empty;
            JointG5 = string.Empty;
            JointG6 = string.Empty;
            JointG7 = string.Empty;
            JointG8 = string.Empty;
            JointG9 = string.Empty;
            JointG10 = string.Empty;
            JointG11 = string.Empty;
            JointG12 = string.Empty;
            JointG13 = string.Empty;
            JointG14 = string.Empty;
            JointG15 = string.Empty;
            JointG16 = string.Empty;
            JointG17 = string.Empty;
            JointG18 = string.Empty;
            JointG19 = string.Empty;
            JointG20 = string.Empty;
            JointG21 = string.Empty;
            JointG22 = string.Empty;
            JointG23 = string.Empty;
            JointG24 = string.Empty;
            JointG25 = string.Empty;
            INS1 = 0;
            INS2 = 0;
            // INS_L and INS_R start as "0" here, but InitSpecificColumn sets them to an empty
            // string. A row can therefore hold either value for "nothing set", depending on which
            // path prepared it.
            INS_L = "0";
            INS_R = "0";
            Length = string.Empty;
            AccCd1 = string.Empty;
            AccQty1 = string.Empty;
            AccCd2 = string.Empty;
            AccQty2 = string.Empty;
            AccCd3 = string.Empty;
            AccQty3 = string.Empty;
            AccCd4 = string.Empty;
            AccQty4 = string.Empty;
            PartNumber = string.Empty;
            PartName = string.Empty;
            SerialNumber = string.Empty;
            SerialName = string.Empty;
            Manufacturer = string.Empty;
            Cost = string.Empty;
            Type = string.Empty;
            SubType = string.Empty;
            Description = string.Empty;
            Qty = 0;
            Rev = 0;
            PartRev = 0;
            CurrentRating = string.Empty;
            ContactResisTance = string.Empty;
            InsulationResistance = string.Empty;
            DieletricStriength = string.Empty;
            RatedVoltage = string.Empty;
            VoltageDrop = string.Empty;
            ConductorResistance = string.Empty;
            Size = string.Empty;
            Weight = string.Empty;
            InsertionForce = string.Empty;
            InsertionSound = string.Empty;
            LowTempRange = string.Empty;
            HighTempRange = string.Empty;
            LowHumidityRange = string.Empty;
            HighHumidityRange = string.Empty;
            WaterProofCapability = string.Empty;
            Thickness = string.Empty;
            Width = string.Empty;
            Height = string.Empty;
            Depth = string.Empty;
            Strip = string.Empty;
            SQ_L = string.Empty;
            SQ_H = string.Empty;
            CSA = string.Empty;
            JSCA = string.Empty;
            OutsideDiameter = string.Empty;
            SpecificWeight = string.Empty;
            Diameter = string.Empty;
            MaxDiameter = string.Empty;
            InsulatedThickness = string.Empty;
            AllowableLowTemp = string.Empty;
            AllowableHighTemp = string.Empty;
            StandardLength = string.Empty;
            MinOutSideDiameter = string.Empty;
            MaxOutSideDiameter = string.Empty;
            Unit = string.Empty;
            Color = string.Empty;
            SealType = string.Empty;
            Plate = string.Empty;
            Material = string.Empty;
            MaterialCode = string.Empty;
            Abbreviation = string.Empty;
            #endregion
        }
        /// <summary>
        /// Copies every property of rd onto the new row, including Enty, the accessory pairs and
        /// all part specification fields. rd must not be null, or the first property read throws a
        /// NullReferenceException. The strings are immutable, so sharing them between the two rows
        /// is harmless. Enty is assigned as it is, not rebuilt.
        /// </summary>
        public ReportData(ReportData rd)
        {
            Enty = rd.Enty;
            DesignId = rd.DesignId;
            Id = rd.Id;
            LibraryId = rd.LibraryId;
            Domain = rd.Domain;
            ItemNo = rd.ItemNo;
            EntType = rd.EntType;
            Division = rd.Division;
            SUBGROUP = rd.SUBGROUP;
            WireNo = rd.WireNo;
            WireCode = rd.WireCode;
            WireName = rd.WireName;
            From = rd.From;
            FromGrp = rd.FromGrp;
            FromConnector = rd.FromConnector;
            FromTube = rd.FromTube;
            FromTubeLen = rd.FromTubeLen;
            FromClip = rd.FromClip;
            FromCavity = rd.FromCavity;
            FromTerminal = rd.FromTerminal;
            FromSeal = rd.FromSeal;
            FromStrip = rd.FromStrip;
            FromManual = rd.FromManual;
            FromBeforeCrimp = rd.FromBeforeCrimp;
            To = rd.To;
            ToGrp = rd.ToGrp;
            ToConnector = rd.ToConnector;
            ToTube = rd.ToTube;
            ToTubeLen = rd.ToTubeLen;
            ToClip = rd.ToClip;
            ToCavity = rd.ToCavity;
            ToTerminal = rd.ToTerminal;
            ToSeal = rd.ToSeal;
            ToStrip = rd.ToStrip;
            ToManual = rd.ToManual;
            ToBeforeCrimp = rd.ToBeforeCrimp;
            LeftStrip = rd.LeftStrip;
            RightStrip = rd.RightStrip;
            BULB = rd.BULB;
            TUBE = rd.TUBE;
            TUBELEN = rd.TUBELEN;
            INSERT = rd.INSERT;
            LHEIGHT = rd.LHEIGHT;
            LHEIGHT_TOR = rd.LHEIGHT_TOR;
            LINSULATION = rd.LINSULATION;
            LINSULATION_TOR = rd.LINSULATION_TOR;
            RHEIGHT = rd.RHEIGHT;
            RHEIGHT_TOR = rd.RHEIGHT_TOR;
            RINSULATION = rd.RINSULATION;
            RINSULATION_TOR = rd.RINSULATION_TOR;
            LWMIN = rd.LWMIN;
            LWMAX = rd.LWMAX;
            LIMIN = rd.LIMIN;
            LIMAX = rd.LIMAX;
            RWMIN = rd.RWMIN;
            RWMAX = rd.RWMAX;
            RIMIN = rd.RIMIN;
            RIMAX = rd.RIMAX;
            FromSubMaterial1 = rd.FromSubMaterial1;
            FromSubMaterial2 = rd.FromSubMaterial2;
            FromSubMaterial3 = rd.FromSubMaterial3;
            ToSubMaterial1 = rd.ToSubMaterial1;
            ToSubMaterial2 = rd.ToSubMaterial2;
            ToSubMaterial3 = rd.ToSubMaterial3;
            JointG1 = rd.JointG1;
            JointG2 = rd.JointG2;
            JointG3 = rd.JointG3;
            JointG4 = rd.JointG4;
            JointG5 = rd.JointG5;
            JointG6 = rd.JointG6;
            JointG7 = rd.JointG7;
            JointG8 = rd.JointG8;
            JointG9 = rd.JointG9;
            JointG10 = rd.JointG10;
            JointG11 = rd.JointG11;
            JointG12 = rd.JointG12;
            JointG13 = rd.JointG13;
            JointG14 = rd.JointG14;
            JointG15 = rd.JointG15;
            JointG16 = rd.JointG16;
            JointG17 = rd.JointG17;
            JointG18 = rd.JointG18;
            JointG19 = rd.JointG19;
            JointG20 = rd.JointG20;
            JointG21 = rd.JointG21;
            JointG22 = rd.JointG22;
            JointG23 = rd.JointG23;
            JointG24 = rd.JointG24;
            JointG25 = rd.JointG25;
            INS1 = rd.INS1;
            INS2 = rd.INS2;
            INS_L = rd.INS_L;
            INS_R = rd.INS_R;
            Length = rd.Length;
            AccCd1 = rd.AccCd1;
            AccQty1 = rd.AccQty1;
            AccCd2 = rd.AccCd2;
            AccQty2 = rd.AccQty2;
            AccCd3 = rd.AccCd3;
            AccQty3 = rd.AccQty3;
            AccCd4 = rd.AccCd4;
            AccQty4 = rd.AccQty4;
            PartNumber = rd.PartNumber;
            PartName = rd.PartName;
            SerialNumber = rd.SerialNumber;
            SerialName = rd.SerialName;
            Manufacturer = rd.Manufacturer;
            Cost = rd.Cost;
            Type = rd.Type;
            SubType = rd.SubType;
            Description = rd.Description;
            Qty = rd.Qty;
            Rev = rd.Rev;
            PartRev = rd.PartRev;
            CurrentRating = rd.CurrentRating;
            ContactResisTance = rd.ContactResisTance;
            InsulationResistance = rd.InsulationResistance;
            DieletricStriength = rd.DieletricStriength;
            RatedVoltage = rd.RatedVoltage;
            VoltageDrop = rd.VoltageDrop;
            ConductorResistance = rd.ConductorResistance;
            Size = rd.Size;
            Weight = rd.Weight;
            InsertionForce = rd.InsertionForce;
            InsertionSound = rd.InsertionSound;
            LowTempRange = rd.LowTempRange;
            HighTempRange = rd.HighTempRange;
            LowHumidityRange = rd.LowHumidityRange;
            HighHumidityRange = rd.HighHumidityRange;
            WaterProofCapability = rd.WaterProofCapability;
            Thickness = rd.Thickness;
            Width = rd.Width;
            Height = rd.Height;
            Depth = rd.Depth;
            Strip = rd.Strip;
            SQ_L = rd.SQ_L;
            SQ_H = rd.SQ_H;
            CSA = rd.CSA;
            JSCA = rd.JSCA;
            OutsideDiameter = rd.OutsideDiameter;
            SpecificWeight = rd.SpecificWeight;
            Diameter = rd.Diameter;
            MaxDiameter = rd.MaxDiameter;
            InsulatedThickness = rd.InsulatedThickness;
            AllowableLowTemp = rd.AllowableLowTemp;
            AllowableHighTemp = rd.AllowableHighTemp;
            StandardLength = rd.StandardLength;
            MinOutSideDiameter = rd.MinOutSideDiameter;
            MaxOutSideDiameter = rd.MaxOutSideDiameter;
            Unit = rd.Unit;
            Color = rd.Color;
            SealType = rd.SealType;
            Plate = rd.Plate;
            Material = rd.Material;
            MaterialCode = rd.MaterialCode;
            Abbreviation = rd.Abbreviation;
        }
        /// <summary>
        /// Overwrites only the identity, routing, crimp, sub-material and joint columns with the
        /// values from rd. LibraryId, ItemNo, Division, WireCode, WireName, Enty, INS1, INS2,
        /// INS_L, INS_R, the accessory codes and quantities, and all part specification fields keep
        /// this row's own values. Any column added to the routing group must be added here too, or
        /// it keeps stale data after a merge. rd must not be null.
        /// </summary>
        public void SetSpecificColumn(ReportData rd)
        {
            // The identity fields are taken from rd as well, so after this call the row reports
            // rd's DesignId, Id and EntType.
            DesignId = rd.DesignId;
            Id = rd.Id;
            Domain = rd.Domain;
            EntType = rd.EntType;
            SUBGROUP = rd.SUBGROUP;
            WireNo = rd.WireNo;
            From = rd.From;
            FromGrp = rd.FromGrp;
            FromConnector = rd.FromConnector;
            FromTube = rd.FromTube;
            FromTubeLen = rd.FromTubeLen;
            FromClip = rd.FromClip;
            FromCavity = rd.FromCavity;
            FromTerminal = rd.FromTerminal;
            FromSeal = rd.FromSeal;
            FromStrip = rd.FromStrip;
            FromManual = rd.FromManual;
            FromBeforeCrimp = rd.FromBeforeCrimp;
            To = rd.To;
            ToGrp = rd.ToGrp;
            ToConnector = rd.ToConnector;
            ToTube = rd.ToTube;
            ToTubeLen = rd.ToTubeLen;
            ToClip = rd.ToClip;
            ToCavity = rd.ToCavity;
            ToTerminal = rd.ToTerminal;
            ToSeal = rd.ToSeal;
            ToStrip = rd.ToStrip;
            ToManual = rd.ToManual;
            ToBeforeCrimp = rd.ToBeforeCrimp;
            LeftStrip = rd.LeftStrip;
            RightStrip = rd.RightStrip;
            // Length and Strip sit with the routing columns here, although they are declared among
            // the part data below.
            Length = rd.Length;
            Strip = rd.Strip;
            BULB = rd.BULB;
            TUBE = rd.TUBE;
            TUBELEN = rd.TUBELEN;
            INSERT = rd.INSERT;
            LHEIGHT = rd.LHEIGHT;
            LHEIGHT_TOR = rd.LHEIGHT_TOR;
            LINSULATION = rd.LINSULATION;
            LINSULATION_TOR = rd.LINSULATION_TOR;
            RHEIGHT = rd.RHEIGHT;
            RHEIGHT_TOR = rd.RHEIGHT_TOR;
            RINSULATION = rd.RINSULATION;
            RINSULATION_TOR = rd.RINSULATION_TOR;
            LWMIN = rd.LWMIN;
            LWMAX = rd.LWMAX;
            LIMIN = rd.LIMIN;
            LIMAX = rd.LIMAX;
            RWMIN = rd.RWMIN;
            RWMAX = rd.RWMAX;
            RIMIN = rd.RIMIN;
            RIMAX = rd.RIMAX;
            FromSubMaterial1 = rd.FromSubMaterial1;
            FromSubMaterial2 = rd.FromSubMaterial2;
            FromSubMaterial3 = rd.FromSubMaterial3;
            ToSubMaterial1 = rd.ToSubMaterial1;
            ToSubMaterial2 = rd.ToSubMaterial2;
            ToSubMaterial3 = rd.ToSubMaterial3;
            JointG1 = rd.JointG1;
            JointG2 = rd.JointG2;
            JointG3 = rd.JointG3;
            JointG4 = rd.JointG4;
            JointG5 = rd.JointG5;
            JointG6 = rd.JointG6;
            JointG7 = rd.JointG7;
            JointG8 = rd.JointG8;
            JointG9 = rd.JointG9;
            JointG10 = rd.JointG10;
            JointG11 = rd.JointG11;
            JointG12 = rd.JointG12;
            JointG13 = rd.JointG13;
            JointG14 = rd.JointG14;
            JointG15 = rd.JointG15;
            JointG16 = rd.JointG16;
            JointG17 = rd.JointG17;
            JointG18 = rd.JointG18;
            JointG19 = rd.JointG19;
            JointG20 = rd.JointG20;
            JointG21 = rd.JointG21;
            JointG22 = rd.JointG22;
            JointG23 = rd.JointG23;
            JointG24 = rd.JointG24;
            JointG25 = rd.JointG25;
        }

        /// <summary>
        /// Blanks the per-wire manufacturing columns so the row can be filled again: length, strip
        /// values, insulation markers, crimp height and insulation values with their tolerances,
        /// width and insulation limits, sub-materials, joints and BULB. Identity, From and To
        /// routing, TUBE, TUBELEN, INSERT, the accessories and the part specification fields are
        /// left as they are.
        /// </summary>
        public void InitSpecificColumn()
        {
            Length = string.Empty;
            Strip = string.Empty;

            // These become empty here, not "0" as in the default constructor. Code that tests for
            // "0" will not match a row cleared this way.
            INS_L = string.Empty;
            INS_R = string.Empty;

            LeftStrip = string.Empty;
            RightStrip = string.Empty;

            LHEIGHT = string.Empty;
            LHEIGHT_TOR = string.Empty;
            LINSULATION = string.Empty;
            LINSULATION_TOR = string.Empty;
            RHEIGHT = string.Empty;
            RHEIGHT_TOR = string.Empty;
            RINSULATION = string.Empty;
            RINSULATION_TOR = string.Empty;

            LWMIN = string.Empty;
            LWMAX = string.Empty;
            LIMIN = string.Empty;
            LIMAX = string.Empty;
            RWMIN = string.Empty;
            RWMAX = string.Empty;
            RIMIN = string.Empty;
            RIMAX = string.Empty;

            FromSubMaterial1 = string.Empty;
            FromSubMaterial2 = string.Empty;
            FromSubMaterial3 = string.Empty;
            ToSubMaterial1 = string.Empty;
            ToSubMaterial2 = string.Empty;
            ToSubMaterial3 = string.Empty;

            JointG1 = string.Empty;
            JointG2 = string.Empty;
            JointG3 = string.Empty;
            JointG4 = string.Empty;
            JointG5 = string.Empty;
            JointG6 = string.Empty;
            JointG7 = string.Empty;
            JointG8 = string.Empty;
            JointG9 = string.Empty;
            JointG10 = string.Empty;
            JointG11 = string.Empty;
            JointG12 = string.Empty;
            JointG13 = string.Empty;
            JointG14 = string.Empty;
            JointG15 = string.Empty;
            JointG16 = string.Empty;
            JointG17 = string.Empty;
            JointG18 = string.Empty;
            JointG19 = string.Empty;
            JointG20 = string.Empty;
            JointG21 = string.Empty;
            JointG22 = string.Empty;
            JointG23 = string.Empty;
            JointG24 = string.Empty;
            JointG25 = string.Empty;

            // BULB is cleared, but TUBE, TUBELEN and INSERT, which are copied alongside it in
            // SetSpecificColumn, are not.
            BULB = string.Empty;
        }

        /// <summary>
        /// The only property that holds an object rather than text or a number. It is null on a new
        /// row.
        /// </summary>
        public Entity.MFG.WhpaContact Enty { get; set; }
        public string DesignId { get; set; }
        public string Id { get; set; }
        public string LibraryId { get; set; }
        public string Domain { get; set; }
        public string ItemNo { get; set; }
        /// <summary>
        /// Stays at -1 until a type is assigned.
        /// </summary>
        public int EntType { get; set; }
        public string Division { get; set; }
        public string SUBGROUP { get; set; }
        public int WireNo { get; set; }
        public string WireCode { get; set; }
        public string WireName { get; set; }
        public string From { get; set; }
        public string FromGrp { get; set; }
        public string FromConnector { get; set; }
        public string FromTube { get; set; }
        public string FromTubeLen { get; set; }
        public string FromClip { get; set; }
        public string FromCavity { get; set; }
        public string FromTerminal { get; set; }
        public string FromSeal { get; set; }
        public string FromStrip { get; set; }
        public string FromManual { get; set; }
        public string FromBeforeCrimp { get; set; }
        public string To { get; set; }
        public string ToGrp { get; set; }
        public string ToConnector { get; set; }
        public string ToTube { get; set; }
        public string ToTubeLen { get; set; }
        public string ToClip { get; set; }
        public string ToCavity { get; set; }
        public string ToTerminal { get; set; }
        public string ToSeal { get; set; }
        public string ToStrip { get; set; }
        public string ToManual { get; set; }
        public string ToBeforeCrimp { get; set; }
        public string LeftStrip { get; set; }
        public string RightStrip { get; set; }
        public string BULB { get; set; }
        public string TUBE { get; set; }
        public string TUBELEN { get; set; }
        public string INSERT { get; set; }
        public string LHEIGHT { get; set; }
        public string LHEIGHT_TOR { get; set; }
        public string LINSULATION { get; set; }
        public string LINSULATION_TOR { get; set; }
        public string RHEIGHT { get; set; }
        public string RHEIGHT_TOR { get; set; }
        public string RINSULATION { get; set; }
        public string RINSULATION_TOR { get; set; }
        public string LWMIN { get; set; }
        public string LWMAX { get; set; }
        public string LIMIN { get; set; }
        public string LIMAX { get; set; }
        public string RWMIN { get; set; }
        public string RWMAX { get; set; }
        public string RIMIN { get; set; }
        public string RIMAX { get; set; }
        public string FromSubMaterial1 { get; set; }
        public string FromSubMaterial2 { get; set; }
        public string FromSubMaterial3 { get; set; }
        public string ToSubMaterial1 { get; set; }
        public string ToSubMaterial2 { get; set; }
        public string ToSubMaterial3 { get; set; }
        public string JointG1 { get; set; }
        public string JointG2 { get; set; }
        public string JointG3 { get; set; }
        public string JointG4 { get; set; }
        public string JointG5 { get; set; }
        public string JointG6 { get; set; }
        public string JointG7 { get; set; }
        public string JointG8 { get; set; }
        public string JointG9 { get; set; }
        public string JointG10 { get; set; }
        public string JointG11 { get; set; }
        public string JointG12 { get; set; }
        public string JointG13 { get; set; }
        public string JointG14 { get; set; }
        public string JointG15 { get; set; }
        public string JointG16 { get; set; }
        public string JointG17 { get; set; }
        public string JointG18 { get; set; }
        public string JointG19 { get; set; }
        public string JointG20 { get; set; }
        public string JointG21 { get; set; }
        public string JointG22 { get; set; }
        public string JointG23 { get; set; }
        public string JointG24 { get; set; }
        public string JointG25 { get; set; }
        /// <summary>
        /// INS1 and INS2 are integers, while INS_L and INS_R are strings. Neither pair is converted
        /// into the other anywhere in this class.
        /// </summary>
        public int INS1 { get; set; }
        public int INS2 { get; set; }
        public string INS_L { get; set; }
        public string INS_R { get; set; }
        public string Length { get; set; }
        /// <summary>
        /// Accessory slots come in code and quantity pairs, numbered 1 to 4. Both parts of a pair
        /// are stored as text.
        /// </summary>
        public string AccCd1 { get; set; }
        public string AccQty1 { get; set; }
        public string AccCd2 { get; set; }
        public string AccQty2 { get; set; }
        public string AccCd3 { get; set; }
        public string AccQty3 { get; set; }
        public string AccCd4 { get; set; }
        public string AccQty4 { get; set; }
        public string PartNumber { get; set; }
        public string PartName { get; set; }
        public string SerialNumber { get; set; }
        public string SerialName { get; set; }
        public string Manufacturer { get; set; }
        public string Cost { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Qty is a double, so fractional quantities are possible. It starts at 0.
        /// </summary>
        public double Qty { get; set; }
        public int Rev { get; set; }
        public int PartRev { get; set; }
        public string CurrentRating { get; set; }
        public string ContactResisTance { get; set; }
        public string InsulationResistance { get; set; }
        public string DieletricStriength { get; set; }
        public string RatedVoltage { get; set; }
        public string VoltageDrop { get; set; }
        public string ConductorResistance { get; set; }
        public string Size { get; set; }
        public string Weight { get; set; }
        public string InsertionForce { get; set; }
        public string InsertionSound { get; set; }
        public string LowTempRange { get; set; }
        public string HighTempRange { get; set; }
        public string LowHumidityRange { get; set; }
        public string HighHumidityRange { get; set; }
        public string WaterProofCapability { get; set; }
        public string Thickness { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string Depth { get; set; }
        public string Strip { get; set; }
        public string SQ_L {
            get; set;
        }
        public string SQ_H {
            get; set;
        }
        public string CSA {
            get; set;
        }
        public string JSCA {
            get; set;
        }
        public string OutsideDiameter {
            get; set;
        }
        public string SpecificWeight
        {
            get; set;
        }
        public string Diameter
        {
            get; set;
        }
        public string MaxDiameter
        {
            get; set;
        }
        public string InsulatedThickness
        {
            get; set;
        }
        public string AllowableLowTemp
        {
            get; set;
        }
        public string AllowableHighTemp
        {
            get; set;
        }
        public string StandardLength
        {
            get; set;
        }
        public string MinOutSideDiameter
        {
            get; set;
        }
        public string MaxOutSideDiameter
        {
            get; set;
        }
        public string Unit
        {
            get; set;
        }
        public string Color
        {
            get; set;
        }
        public string SealType
        {
            get; set;
        }
        public string Plate
        {
            get; set;
        }
        public string Material
        {
            get; set;
        }
        public string MaterialCode
        {
            get; set;
        }
        public string Abbreviation
        {
            get; set;
        }
}

/// <summary>
/// A wire record extended with manufacturing columns. Every added field is a string and starts
/// empty.
/// </summary>
#if DUPLICATE_COPY // MFGWireData builds from 009_CircuitDesignPackage/src/Report/MFGWireData.cs
public class MFGWireData : WireData
    {
        public string Item { get; set; }

        public string Len { get;set; }

        public string AddLen { get;set; }

        public string F_adj { get; set; }

        public string T_adj { get; set; }

        public string F_submat { get;set; }

        public string T_submat { get; set; }

        public string Used { get; set; }

        /// <summary>
        /// Builds a new object through the copy constructor, so it carries exactly the fields that
        /// constructor copies and no others.
        /// </summary>
        public MFGWireData Copy()
        {
            MFGWireData newwd = new MFGWireData(this);

            return newwd;
        }

        /// <summary>
        /// Only the fields declared in this class are set here. The inherited WireData fields keep
        /// whatever WireData's own constructor gives them.
        /// </summary>
        public MFGWireData()
        {
            Item = string.Empty;

            Len = string.Empty;

            AddLen = string.Empty;

            F_adj = string.Empty;

            T_adj = string.Empty;

            F_submat = string.Empty;

            T_submat = string.Empty;

            Used = string.Empty;
        }

        

        /// <summary>
        /// Chaining to this() first gives the manufacturing fields their empty defaults, and the
        /// assignments below then overwrite them from w. Only the inherited fields listed here are
        /// carried over; any other WireData member is not copied. w must not be null.
        /// </summary>
        public MFGWireData(MFGWireData w): this()
        {
            Item = w.Item;
            DesignId = w.DesignId;
            Id = w.Id;
            HARN = w.HARN;
            WIRE = w.WIRE;
            SQUA = w.SQUA;
            COL = w.COL;
            MAT = w.MAT;
            FROM_CONNECTOR = w.FROM_CONNECTOR;
            FROM_DEVICE = w.FROM_DEVICE;
            PIN_ID1 = w.PIN_ID1;
            T1 = w.T1;
            DEV_PIN_ID1 = w.DEV_PIN_ID1;
            TO_CONNECTOR = w.TO_CONNECTOR;
            TO_DEVICE = w.TO_DEVICE;
            PIN_ID2 = w.PIN_ID2;
            T2 = w.T2;
            DEV_PIN_ID2 = w.DEV_PIN_ID2;
            APPCODE = w.APPCODE;
            Pair = w.Pair;
            WireType = w.WireType;
            FROM_CONN_LIBID = w.FROM_CONN_LIBID;
            TO_CONN_LIBID = w.TO_CONN_LIBID;
            Len = w.Len;
            AddLen = w.AddLen;
            F_adj = w.F_adj;
            T_adj = w.T_adj;
            F_submat = w.F_submat;
            T_submat = w.T_submat;
            Used = w.Used;
            EMC_Class = w.EMC_Class;
            FROM_TYPE = w.FROM_TYPE;
            TO_TYPE = w.TO_TYPE;
            WireDescription = w.WireDescription;
            MULTICORE_LIBID = w.MULTICORE_LIBID;
        }
        /// <summary>
        /// Promotes a plain wire record. Item, Len, AddLen, F_adj, T_adj, F_submat, T_submat and
        /// Used stay empty because WireData does not have them. The inherited fields copied are the
        /// same as in the constructor above. w must not be null.
        /// </summary>
        public MFGWireData(WireData w) : this()
        {
            DesignId = w.DesignId;
            Id = w.Id;
            HARN = w.HARN;
            WIRE = w.WIRE;
            SQUA = w.SQUA;
            COL = w.COL;
            MAT = w.MAT;
            FROM_CONNECTOR = w.FROM_CONNECTOR;
            FROM_DEVICE = w.FROM_DEVICE;
            PIN_ID1 = w.PIN_ID1;
            T1 = w.T1;
            DEV_PIN_ID1 = w.DEV_PIN_ID1;
            TO_CONNECTOR = w.TO_CONNECTOR;
            TO_DEVICE = w.TO_DEVICE;
            PIN_ID2 = w.PIN_ID2;
            T2 = w.T2;
            DEV_PIN_ID2 = w.DEV_PIN_ID2;
            APPCODE = w.APPCODE;
            Pair = w.Pair;
            WireType = w.WireType;
            FROM_CONN_LIBID = w.FROM_CONN_LIBID;
            TO_CONN_LIBID = w.TO_CONN_LIBID;
            FROM_TYPE = w.FROM_TYPE;
            TO_TYPE = w.TO_TYPE;
            EMC_Class = w.EMC_Class;
            WireDescription = w.WireDescription;
            MULTICORE_LIBID = w.MULTICORE_LIBID;
        }
    }
#endif

    /// <summary>
    /// A connector record extended with manufacturing columns. Every added field is a string and
    /// starts empty.
    /// </summary>
#if DUPLICATE_COPY // MFGConnectorData builds from 009_CircuitDesignPackage/src/Report/MFGConnectorData.cs
    public class MFGConnectorData: ConnectorData
    {
        public string Library { get; set; }
        public string Libraryid { get; set; }
        public string Item { get; set; }        
        public string AddLen { get; set; }
        public string Used { get; set; }
        public string Opt { get; set; }
        public MFGConnectorData()
        {
            Library = string.Empty;
            Libraryid = string.Empty;
            Item = string.Empty;
            AddLen = string.Empty;
            Used = string.Empty;
            Opt = string.Empty;
        }      

        /// <summary>
        /// Chaining to this() sets the defaults first, and the manufacturing fields are then taken
        /// from p. Inherited ConnectorData members not listed here are not copied. p must not be
        /// null.
        /// </summary>
        public MFGConnectorData(MFGConnectorData p) : this()
        {
            Library = p.Library;
            Libraryid = p.Libraryid;
            DesignId = p.DesignId;
            Id = p.Id;
            Item = p.Item;
            Harness = p.Harness;
            Name = p.Name;
            Series = p.Series;
            QUARIRENPartNumber = p.QUARIRENPartNumber;
            VendorPartNumber = p.VendorPartNumber;
            Opt = p.Opt;
            AddLen = p.AddLen;
            Used = p.Used;
            InlinePair = p.InlinePair;
            LogicLibraryId = p.LogicLibraryId;
        }
        /// <summary>
        /// Promotes a plain connector record. Library, Libraryid, Item, AddLen, Used and Opt stay
        /// empty because ConnectorData does not supply them. p must not be null.
        /// </summary>
        public MFGConnectorData(ConnectorData p) : this()
        {
            DesignId = p.DesignId;
            Id = p.Id;
            Harness = p.Harness;
            Name = p.Name;
            Series = p.Series;
            QUARIRENPartNumber = p.QUARIRENPartNumber;
            VendorPartNumber = p.VendorPartNumber;
            InlinePair = p.InlinePair;
            LogicLibraryId = p.LogicLibraryId;
        }
    }
#endif
}
