/*
 * Holds one flat report row describing a circuit design entity, such as a wire together with its
 * two ends, its crimp measurements and its part data. Apart from the Enty reference and seven
 * numeric columns, every column is a string, so measurements and quantities are kept as text. The
 * default constructor gives every string column a non-null value, and the copy constructor
 * duplicates all columns of another row. SetSpecificColumn copies only the identity, end, strip,
 * length and crimp-measurement columns from another row, while InitSpecificColumn blanks most of
 * those same columns. The two partial methods do not cover exactly the same columns, as noted at
 * each.
 */
using System;
using MongoRepository;
using CircuitDesignPackage.Define;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;

using CircuitDesignPackage.Properties;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Every column is an auto-property with a public setter and no validation, so after
    /// construction any value, including null, can be written to any column.
    /// </summary>
    public class ReportData:IManufactureEntity
    {
        /// <summary>
        /// A freshly built row has Enty null, EntType -1, WireNo 1, INS1 and INS2 zero, INS_L and
        /// INS_R set to the text "0", Qty, Rev and PartRev zero, and every other string empty.
        /// </summary>
        public ReportData()
        {
            // Enty is the only reference column left null here, so code that reads through it must
            // check it first.
            Enty = null;
            DesignId = string.Empty;
            Id = string.Empty;
            LibraryId = string.Empty;
            Domain = string.Empty;
            ItemNo = string.Empty;
            // EntType starts at -1 rather than 0, so an untouched row differs from a row
            // explicitly set to 0.
            EntType = -1;
            Division = string.Empty;
            SUBGROUP = string.Empty;
            // WireNo starts at 1, not 0.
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

            // INS1 and INS2 are integers, while INS_L and INS_R are text and start as "0".
            // InitSpecificColumn later sets INS_L and INS_R to empty, so a row can hold either "0"
            // or "" in them.
            INS1 = 0;
            INS2 = 0;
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

            // Qty is a double, and Rev and PartRev are integers. Together with EntType, WireNo,
            // INS1 and INS2 they are the only numeric columns.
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
        }

        /// <summary>
        /// Copies every column of rd one assignment at a time. This constructor does not chain to
        /// the default one, so a new property that is not added here will be null in every copy
        /// rather than empty. Passing a null rd throws NullReferenceException at the first
        /// assignment.
        /// </summary>
        public ReportData(ReportData rd)
        {
            // Enty is assigned directly with no cloning step, so the new row and rd point at the
            // same Enty object. The string columns are immutable, so sharing them between rows is
            // harmless.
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

            // The INS values are copied here. SetSpecificColumn does not copy them.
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
        /// Overwrites this row's identity, end, strip, length and crimp columns with the values
        /// from rd. It keeps Enty, LibraryId, ItemNo, Division, WireCode, WireName, all INS values,
        /// the accessory slots, Qty, Rev, PartRev, and the part, connector and seal columns other
        /// than Strip. For example, if this row has PartNumber "P" and rd has From "A", the row
        /// afterwards has PartNumber "P" and From "A". A null rd throws NullReferenceException.
        /// </summary>
        public void SetSpecificColumn(ReportData rd)
        {
            // Of the identity columns, DesignId, Id, Domain, EntType and SUBGROUP are taken from
            // rd, but LibraryId, ItemNo and Division are not.
            DesignId = rd.DesignId;
            Id = rd.Id;
            Domain = rd.Domain;
            EntType = rd.EntType;
            SUBGROUP = rd.SUBGROUP;
            // WireNo is copied, so the row takes on rd's wire number as well as its ends.
            WireNo = rd.WireNo;
            // Every From-side column, and after it every To-side column, is copied as a block.
            // InitSpecificColumn never clears these.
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
            // Strip is declared among the connector columns but is handled here alongside the
            // length and side-strip columns.
            LeftStrip = rd.LeftStrip;
            RightStrip = rd.RightStrip;
            Length = rd.Length;
            Strip = rd.Strip;

            //12. For Wire /Seal/Terminal/Connector
            BULB = rd.BULB;
            // TUBE, TUBELEN and INSERT are copied here, but InitSpecificColumn does not clear
            // them.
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
            // The three sub-material slots for each end are copied together.
            FromSubMaterial1 = rd.FromSubMaterial1;
            FromSubMaterial2 = rd.FromSubMaterial2;
            FromSubMaterial3 = rd.FromSubMaterial3;
            ToSubMaterial1 = rd.ToSubMaterial1;
            ToSubMaterial2 = rd.ToSubMaterial2;
            ToSubMaterial3 = rd.ToSubMaterial3;
            // All 25 JointG slots are copied. The slot count is fixed by the declared properties.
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
        /// Blanks the length, strip, INS text, crimp-measurement, sub-material, joint and BULB
        /// columns. It leaves the identity, From and To, TUBE, TUBELEN, INSERT and catalog columns
        /// untouched. For example, a row with LHEIGHT "1.2" and TUBE "T" ends with LHEIGHT "" and
        /// TUBE "T".
        /// </summary>
        public void InitSpecificColumn()
        {
            // Length and Strip are cleared together, matching how SetSpecificColumn copies them
            // together.
            Length = string.Empty;
            Strip = string.Empty;

            // INS_L and INS_R become empty rather than the "0" set by the default constructor, so
            // a cleared row differs from a freshly built one here. INS1 and INS2 keep their
            // values.
            INS_L = string.Empty;
            INS_R = string.Empty;
            LeftStrip = string.Empty;
            RightStrip = string.Empty;

            // The height and insulation values, their tolerance companions, and the min/max limits
            // for both sides are cleared as one group.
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
            // The sub-material slots are cleared for both ends.
            FromSubMaterial1 = string.Empty;
            FromSubMaterial2 = string.Empty;
            FromSubMaterial3 = string.Empty;
            ToSubMaterial1 = string.Empty;
            ToSubMaterial2 = string.Empty;
            ToSubMaterial3 = string.Empty;
            // All 25 joint slots are cleared.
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

            // BULB is cleared last. TUBE, TUBELEN and INSERT, which are declared next to it, are
            // not cleared.
            BULB = string.Empty;
        }

        // Document Interface
        public CircuitDesignPackage.Entity.MFG.WhpaContact Enty {set;get;}
        /// <summary>
        /// DesignId and Id are empty strings by default. SetSpecificColumn takes both from the
        /// source row.
        /// </summary>
        public string DesignId {set; get;}
        public string Id {set; get;}
        /// <summary>
        /// LibraryId is carried over only by the copy constructor. SetSpecificColumn keeps the
        /// row's own value.
        /// </summary>
        public string LibraryId {set; get;}
        public string Domain {set; get;}
        public string ItemNo {set; get;}
        /// <summary>
        /// EntType is stored as a plain int with a default of -1. This class does not check its
        /// value.
        /// </summary>
        public int EntType {set; get;}
        public string Division { set; get; }
        public string SUBGROUP {set; get;}
        /// <summary>
        /// WireNo is an int that defaults to 1 and is copied by SetSpecificColumn.
        /// </summary>
        public int WireNo {set; get;}

        // For Wire
        public string WireCode {set; get;}
        /// <summary>
        /// Neither partial method touches WireCode or WireName. Only the two constructors set them.
        /// </summary>
        public string WireName {set; get;}

        // From
        public string From {set; get;}
        /// <summary>
        /// The From-side columns are copied as a group by SetSpecificColumn and are never cleared
        /// by InitSpecificColumn.
        /// </summary>
        public string FromGrp {set; get;}
        public string FromConnector {set; get;}
        public string FromTube {set; get;}
        public string FromTubeLen {set; get;}
        public string FromClip {set; get;}
        public string FromCavity {set; get;}
        public string FromTerminal {set; get;}
        public string FromSeal {set; get;}
        public string FromStrip {set; get;}
        public string FromManual {set; get;}
        public string FromBeforeCrimp {set; get;}

        // To
        public string To {set; get;}
        /// <summary>
        /// The To-side columns mirror the From side column for column, and both methods treat them
        /// the same way.
        /// </summary>
        public string ToGrp {set; get;}
        public string ToConnector {set; get;}
        public string ToTube {set; get;}
        public string ToTubeLen {set; get;}
        public string ToClip {set; get;}
        public string ToCavity {set; get;}
        public string ToTerminal {set; get;}
        public string ToSeal {set; get;}
        public string ToStrip {set; get;}
        public string ToManual {set; get;}
        public string ToBeforeCrimp {set; get;}

        /// <summary>
        /// LeftStrip and RightStrip are separate from FromStrip and ToStrip. SetSpecificColumn
        /// copies both pairs, but InitSpecificColumn clears only LeftStrip and RightStrip.
        /// </summary>
        public string LeftStrip {set; get;}
        public string RightStrip {set; get;}

        // L/R Strip
        // For Wire.
        // (Reference Specific Column of Length in XLS)
        public string BULB {set; get;}
        /// <summary>
        /// TUBE, TUBELEN and INSERT are copied by SetSpecificColumn but survive InitSpecificColumn.
        /// </summary>
        public string TUBE {set; get;}
        public string TUBELEN {set; get;}
        public string INSERT {set; get;}
        /// <summary>
        /// Each height and insulation value has a matching _TOR column, and each exists for the L
        /// and R side. All eight are copied and cleared together.
        /// </summary>
        public string LHEIGHT {set; get;}
        public string LHEIGHT_TOR {set; get;}
        public string LINSULATION {set; get;}
        public string LINSULATION_TOR {set; get;}
        public string RHEIGHT {set; get;}
        public string RHEIGHT_TOR {set; get;}
        public string RINSULATION {set; get;}
        public string RINSULATION_TOR {set; get;}
        /// <summary>
        /// The min and max limits are plain text, so this class neither parses them nor checks that
        /// a min is not above its max.
        /// </summary>
        public string LWMIN {set; get;}
        public string LWMAX {set; get;}
        public string LIMIN {set; get;}
        public string LIMAX {set; get;}
        public string RWMIN {set; get;}
        public string RWMAX {set; get;}
        public string RIMIN {set; get;}
        public string RIMAX {set; get;}
        /// <summary>
        /// There are three sub-material slots per end, and both partial methods handle all six.
        /// </summary>
        public string FromSubMaterial1 {set; get;}
        public string FromSubMaterial2 {set; get;}
        public string FromSubMaterial3 {set; get;}
        public string ToSubMaterial1 {set; get;}
        public string ToSubMaterial2 {set; get;}
        public string ToSubMaterial3 {set; get;}
        /// <summary>
        /// The joint columns are a fixed set of 25. Adding one means adding lines to both
        /// constructors, SetSpecificColumn and InitSpecificColumn.
        /// </summary>
        public string JointG1 {set; get;}
        public string JointG2 {set; get;}
        public string JointG3 {set; get;}
        public string JointG4 {set; get;}
        public string JointG5 {set; get;}
        public string JointG6 {set; get;}
        public string JointG7 {set; get;}
        public string JointG8 {set; get;}
        public string JointG9 {set; get;}
        public string JointG10 {set; get;}
        public string JointG11 {set; get;}
        public string JointG12 {set; get;}
        public string JointG13 {set; get;}
        public string JointG14 {set; get;}
        public string JointG15 {set; get;}
        public string JointG16 {set; get;}
        public string JointG17 {set; get;}
        public string JointG18 {set; get;}
        public string JointG19 {set; get;}
        public string JointG20 {set; get;}
        public string JointG21 {set; get;}
        public string JointG22 {set; get;}
        public string JointG23 {set; get;}
        public string JointG24 {set; get;}
        public string JointG25 {set; get;}

        // Wiring System Lib INS
        public int INS1 {set; get;}
        /// <summary>
        /// INS2 is an int and, like INS1, is changed only by the constructors.
        /// </summary>
        public int INS2 {set; get;}
        /// <summary>
        /// INS_L and INS_R are stored separately from INS1 and INS2. This class never derives them
        /// from those integers, so nothing here keeps the text and the numbers in step.
        /// </summary>
        public string INS_L {set; get;}  // INS1/INS2
        public string INS_R {set; get;}  // INS2/INS1

        // Calculated Property
        public string Length {set; get;}
        
        // Accessory
        public string AccCd1 {set; get;}
        /// <summary>
        /// There are four accessory code and quantity slots. The quantities are text, and only the
        /// constructors set these columns.
        /// </summary>
        public string AccQty1 {set; get;}
        public string AccCd2 {set; get;}
        public string AccQty2 {set; get;}
        public string AccCd3 {set; get;}
        public string AccQty3 {set; get;}
        public string AccCd4 {set; get;}
        public string AccQty4 {set; get;}

        /// <summary>
        /// The part and catalog columns from here down are set only by the constructors, so
        /// SetSpecificColumn keeps the row's own part data.
        /// </summary>
        public string PartNumber {set; get;}
        public string PartName {set; get;}
        public string SerialNumber {set; get;}
        public string SerialName {set; get;}
        public string Manufacturer {set; get;}

        public string Cost {set; get;}
        public string Type {set; get;}
        public string SubType {set; get;}
        public string Description {set; get;}

        /// <summary>
        /// Qty is a double, so it can hold fractional quantities, unlike Rev and PartRev.
        /// </summary>
        public double Qty {set; get;}
        /// <summary>
        /// Rev and PartRev are integers that default to 0 and are touched only by the constructors.
        /// </summary>
        public int Rev {set; get;}
        public int PartRev {set; get;}
        // For Connector
        public string CurrentRating {set; get;}
        /// <summary>
        /// The connector specification columns are text, so any units or ranges are kept as
        /// entered.
        /// </summary>
        public string ContactResisTance {set; get;}
        public string InsulationResistance {set; get;}
        public string DieletricStriength {set; get;}
        public string RatedVoltage {set; get;}
        public string VoltageDrop {set; get;}
        public string ConductorResistance {set; get;}
        public string Size {set; get;}
        public string Weight {set; get;}
        public string InsertionForce {set; get;}
        public string InsertionSound {set; get;}
        public string LowTempRange {set; get;}
        public string HighTempRange {set; get;}
        public string LowHumidityRange {set; get;}
        public string HighHumidityRange {set; get;}
        public string WaterProofCapability {set; get;}
        public string Thickness {set; get;}
        public string Width {set; get;}
        public string Height {set; get;}
        public string Depth {set; get;}
        /// <summary>
        /// Strip, unlike its neighbours, is also copied by SetSpecificColumn and cleared by
        /// InitSpecificColumn.
        /// </summary>
        public string Strip {set; get;}
        public string SQ_L {set; get;}
        public string SQ_H {set; get;}
        public string CSA {set; get;}
        public string JSCA {set; get;}

        // For Seal.
        public string OutsideDiameter {set; get;}
        /// <summary>
        /// The seal columns are text and are set only by the constructors.
        /// </summary>
        public string SpecificWeight {set; get;}
        public string Diameter {set; get;}
        public string MaxDiameter {set; get;}
        public string InsulatedThickness {set; get;}
        public string AllowableLowTemp {set; get;}
        public string AllowableHighTemp {set; get;}
        public string StandardLength {set; get;}
        public string MinOutSideDiameter {set; get;}
        public string MaxOutSideDiameter {set; get;}

        /// <summary>
        /// Unit, Color, SealType, Plate and Material default to empty and are kept by both partial
        /// methods.
        /// </summary>
        public string Unit {set; get;}
        public string Color {set; get;}
        public string SealType {set; get;}
        public string Plate {set; get;}
        public string Material {set; get;}

        // For Wiring System
        public string MaterialCode {set; get;}
        /// <summary>
        /// Abbreviation is the last column that both constructors handle. A column added after it
        /// must be added to both constructors as well.
        /// </summary>
        public string Abbreviation {set; get;}
    }
}
