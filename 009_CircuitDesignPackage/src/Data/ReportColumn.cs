using System;
using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Report column captions. The static fields are read from the menu localizer once, when the
    /// type is first touched, so a language change made afterwards does not show up in these values
    /// until the process restarts. The const fields are fixed header texts that do not go through
    /// the localizer.
    /// </summary>
    public class ReportCaption
    {
        /// <summary>
        /// A const, unlike the fields below, so callers compile its text into their own assemblies.
        /// Changing it means rebuilding every assembly that uses it.
        /// </summary>
        public const string Domain = "Domain";

        /// <summary>
        /// Each static caption is resolved in declaration order inside the type initializer. If
        /// GetMenuLocalizer or GetCaption throws for any entry, the whole class fails to initialize
        /// and every later access raises TypeInitializationException.
        /// </summary>
        public static string ItemNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ItemNo);

        public static string SUBGROUP = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SUBGROUP);
        public static string WireNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WireNo);
        public static string WireName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WireName);
        /// <summary>
        /// The field is named Length but reads the CircuitLength menu string, so renaming either
        /// side on its own would split the grid caption from the export caption.
        /// </summary>
        public static string Length = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CircuitLength);

        public static string From = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.From);
        public static string FromConnector = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromConnector);
        public static string FromCavity = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromCavity);
        public static string FromTerminal = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromTerminal);
        public static string FromSeal = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromSeal);
        public static string FromStrip = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromStrip);
        public static string FromManual = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromManual);
        public static string FromBeforeCrimp = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromBeforeCrimp);

        public static string To = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.To);
        public static string ToConnector = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToConnector);
        public static string ToCavity = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToCavity);
        public static string ToTerminal = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToTerminal);
        public static string ToSeal = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToSeal);
        public static string ToStrip = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToStrip);
        public static string ToManual = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToManual);
        public static string ToBeforeCrimp = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToBeforeCrimp);
                     
        public static string EntType = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.EntType); 
        public static string TUBE = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.TUBE);
        public static string INSERT = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INSERT);

        public static string LeftStrip = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LeftStrip);
        public static string RightStrip = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RightStrip);

        public static string LHEIGHT = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LHEIGHT);
        public static string LINSULATION = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LINSULATION);

        public static string RHEIGHT = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RHEIGHT);
        public static string RINSULATION = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RINSULATION);

        public static string LWMIN = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LWMIN);
        public static string LWMAX = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LWMAX);
        public static string LIMIN = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LIMIN);
        public static string LIMAX = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LIMAX);
        public static string RWMIN = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RWMIN);
        public static string RWMAX = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RWMAX);
        public static string RIMIN = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RIMIN);
        public static string RIMAX = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RIMAX);

        public static string FromSubMaterial1 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromSubMaterial1);
        public static string FromSubMaterial2 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromSubMaterial2);
        public static string FromSubMaterial3 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.FromSubMaterial3);

        public static string ToSubMaterial1 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToSubMaterial1);
        public static string ToSubMaterial2 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToSubMaterial2);
        public static string ToSubMaterial3 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ToSubMaterial3);         

        public static string JointG1 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG1);
        public static string JointG2 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG2);
        public static string JointG3 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG3);
        public static string JointG4 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG4);
        public static string JointG5 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG5);
        public static string JointG6 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG6);
        public static string JointG7 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG7);
        public static string JointG8 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG8);
        public static string JointG9 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG9);
        public static string JointG10 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG10);
        public static string JointG11 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG11);
        public static string JointG12 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG12);
        public static string JointG13 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG13);
        public static string JointG14 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG14);
        public static string JointG15 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG15);
        public static string JointG16 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG16);
        public static string JointG17 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG17);
        public static string JointG18 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG18);
        public static string JointG19 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG19);
        public static string JointG20 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG20);
        public static string JointG21 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG21);
        public static string JointG22 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG22);
        public static string JointG23 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG23);
        public static string JointG24 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG24);
        public static string JointG25 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.JointG25);

        public static string INS1 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INS1);
        public static string INS2 = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INS2);
        public static string INS_L = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INS_L);
        public static string INS_R = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.INS_R);

        public static string Division = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Division);
        public static string PartNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PartNumber);
        public static string Qty = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Qty); 
        public static string PartRev = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PartRev); 

        // Captions of the library attribute columns the report list (PnlReportList.SetCaption) names,
        // each read from the menu string of the same name; SerialNumber reads SerialNo and JSCA reads
        // PropertyJCSA, the nearest names the menu strings hold.
        public static string PartName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PartName);
        public static string SerialNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SerialNo);
        public static string SerialName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SerialName);
        public static string Manufacturer = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Manufacturer);
        public static string Cost = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Cost);
        public static string Type = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Type);
        public static string SubType = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SubType);
        public static string Description = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Description);
        public static string Rev = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Rev);
        public static string Size = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Size);
        public static string Weight = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Weight);
        public static string InsertionForce = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.InsertionForce);
        public static string InsertionSound = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.InsertionSound);
        public static string LowTempRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LowTempRange);
        public static string HighTempRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.HighTempRange);
        public static string LowHumidityRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.LowHumidityRange);
        public static string HighHumidityRange = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.HighHumidityRange);
        public static string WaterProofCapability = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.WaterProofCapability);
        public static string Thickness = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Thickness);
        public static string Width = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Width);
        public static string Height = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Height);
        public static string Depth = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Depth);
        public static string Strip = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Strip);
        public static string SQ_L = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SQ_L);
        public static string SQ_H = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SQ_H);
        public static string CSA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CSA);
        public static string JSCA = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PropertyJCSA);
        public static string OutsideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.OutsideDiameter);
        public static string SpecificWeight = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SpecificWeight);
        public static string Diameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Diameter);
        public static string MaxDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MaxDiameter);
        public static string InsulatedThickness = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.InsulatedThickness);
        public static string AllowableLowTemp = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AllowableLowTemp);
        public static string AllowableHighTemp = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.AllowableHighTemp);
        public static string StandardLength = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.StandardLength);
        public static string MinOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MinOutSideDiameter);
        public static string MaxOutSideDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MaxOutSideDiameter);
        public static string Unit = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Unit);
        public static string CurrentRating = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CurrentRating);
        public static string ContactResisTance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ContactResisTance);
        public static string InsulationResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.InsulationResistance);
        public static string DieletricStriength = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.DieletricStriength);
        public static string RatedVoltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.RatedVoltage);
        public static string VoltageDrop = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.VoltageDrop);
        public static string ConductorResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ConductorResistance);
        public static string Color = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Color);
        public static string SealType = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SealType);
        public static string Plate = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Plate);
        public static string Material = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Material);
        public static string MaterialCode = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MaterialCode);
        public static string Abbreviation = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Abbreviation);
        /// <summary>
        /// From here on the S_ prefixed values are literal header texts. Several of them share one
        /// text, for example S_StripLeft, S_TerminalLeft and S_BeforeCrimpLeft are all "Left", so
        /// they cannot serve as unique keys in one column collection.
        /// </summary>
        public const string S_NO = "NO";

        public const string S_DIVISION = "DIVISION";
        public const string S_SUBNO = "SUB NO.";
        public const string S_Name = "Name";

        public const string S_SQ = "SQ";
        public const string S_Color = "Color";
        public const string S_Length = "Length";

        public const string S_StripLeft = "Left";
        public const string S_StripRight = "Right";

        /// <summary>
        /// This value is the same as S_TerminalRightManual. If both are added as column names in
        /// one table, the second add fails as a duplicate name unless it is given a prefix or a
        /// different key.
        /// </summary>
        public const string S_TerminalLeftManual = "수동(V)";
        public const string S_TerminalLeft = "Left";

        public const string S_TerminalRightManual = "수동(V)";        
        public const string S_TerminalRight = "Right";

        public const string S_G1 = "G1";
        public const string S_G2 = "G2";
        public const string S_G3 = "G3";
        public const string S_G4 = "G4";
        public const string S_G5 = "G5";
        public const string S_G6 = "G6";

        public const string S_BeforeCrimpLeft = "Left";
        public const string S_BeforeCrimpRight = "Right";

        public const string S_Tube = "TUBE";
        public const string S_INSERT = "INSERT(V)";

        /// <summary>
        /// These headers look like MFGReportCol entries with the same meaning but use different
        /// text, for example "No.(Seq)" here and "No." there. Headers built from one class will not
        /// match columns looked up through the other.
        /// </summary>
        public const string ErpRev = "Rev";
        public const string SeqNo = "No.(Seq)";
        public const string Grp1 = "Grp1";
        public const string Grp2 = "Grp2";
        public const string CircuitNoFrom = "From (Circuit No.)";
        public const string CircuitNoTo = "To (Circuit No.)";
        public const string TwistNo = "No.(Twist)";

        public const string WireCd = "WIRE_CD";

        public const string WName = "Name";
        public const string WSQ = "SQ";
        public const string WColor = "COLOR";
        public const string WLen = "LEN";

        public const string TerminalManual = "수동";
        public const string TerminalID = "ID";
        public const string TerminalName = "Terminal";

        public const string TerminalINS = "사출 후";
        public const string TerminalStrip = "Strip";

        public const string TerminalCCH = "CCH";
        /// <summary>
        /// All four tolerance captions (CCH, CCW, ICH, ICW) are the same text. Only position or the
        /// prefixed names in MFGReportCol tell them apart.
        /// </summary>
        public const string TerminalCCHAllowance = "공차";

        public const string TerminalCCW = "CCW";
        public const string TerminalCCWAllowance = "공차";

        public const string TerminalICH = "ICH";
        public const string TerminalICHAllowance = "공차";

        public const string TerminalICW = "ICW";
        public const string TerminalICWAllowance = "공차";

        public const string beforeCrimpFromSeal = "LEFT(SEAL)"; 
        public const string beforeCrimpToSeal = "RIGHT(SEAL)";

        public const string beforeCrimpTUBE1 = "TUBE1";
        public const string beforeCrimpTUBE2 = "TUBE2";
        public const string beforeCrimpTUBE3 = "TUBE3";
        /// <summary>
        /// There is one shared length caption for all three tubes. MFGReportCol numbers each one
        /// instead ("-&gt;LEN 1" to "-&gt;LEN 3").
        /// </summary>
        public const string TUBELEN = "->LEN";

        public const string facility = "설비명";

        public const string Grp = "Grp";
        public const string ErpTUBE = "TUBE";
        public const string CONNECTOR = "CONNECTOR";
        public const string CLIP = "CLIP";

        public const string RETN = "RETN";
        public const string TPA = "TPA";
        public const string CAVNO = "CAV NO";
        public const string CAVEA = "CAV EA";

        /// <summary>
        /// Four code captions share a single quantity caption, accQty. MFGReportCol keeps one
        /// quantity caption per code.
        /// </summary>
        public const string acc1Cd = "ACC CD (1)";
        public const string acc2Cd = "ACC CD (2)";
        public const string acc3Cd = "ACC CD (3)";
        public const string acc4Cd = "ACC CD (4)";
        public const string accQty = "소요량";

        public const string BULB = "BULB";
        public const string INSERTNO = "INSERT NO";
        public const string FUNCTION = "FUNCTION";

        public const string DIV1 = "공정1";
        public const string DIV2 = "공정2";
        public const string DIV3 = "공정3";
        public const string DIV4 = "공정4";
    }

    /// <summary>
    /// Column keys for the logic report. The values are used as exact column names, so changing any
    /// text breaks lookups that match on it.
    /// </summary>
#if DUPLICATE_COPY // LogicReportCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class LogicReportCol
    {
        public const string HARN = "HARN";
        public const string WIRE = "WIRE";
        public const string SQUA = "SQUA";
        public const string COL = "COL";
        public const string MAT = "MAT";

        /// <summary>
        /// The FROM and TO groups mirror each other: connector, pin and terminal (T1/T2). Keep the
        /// two sides in step when adding a column.
        /// </summary>
        public const string FROM_CONNECTOR = "FROM_CONNECTOR";
        public const string PIN_ID1 = "PIN_ID1";
        public const string T1 = "T1";

        public const string TO_CONNECTOR = "TO_CONNECTOR";
        public const string PIN_ID2 = "PIN_ID2";
        public const string T2 = "T2";

        public const string APPCODE = "APPCODE";
        public const string Pair = "Pair";
        public const string WireType = "WireType";
        public const string FROM_CONN_LIBID = "FROM_CONN_LIBID";
        public const string TO_CONN_LIBID = "TO_CONN_LIBID";
        public const string PARENT = "PARENT";
    }
#endif

    /// <summary>
    /// Column names for manufacturing report tables. The keys for the same field must match the
    /// names used where ReportCaption captions are attached to them, because a renamed key loses
    /// its caption.
    /// </summary>
#if DUPLICATE_COPY // MFGReportCol builds from 052_CircuitDesignPackage/src/Data/MFGReportCol.cs
    public class MFGReportCol
    {

        public const string EntType = "EntType";
        public const string ItemNo = "ItemNo";
        public const string PartNumber = "PartNumber";
        public const string PartName = "PartName";
        public const string SerialNumber = "SerialNumber";
        public const string SerialName = "SerialName";
        public const string Manufacturer = "Manufacturer";
        public const string Cost = "Cost";
        public const string Type = "Type";
        public const string SubType = "SubType";
        public const string Description = "Description";
        public const string Qty = "Qty";
        public const string Rev = "Rev";
        public const string PartRev = "PartRev";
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
        public const string Unit = "Unit";
        public const string CurrentRating = "CurrentRating";
        /// <summary>
        /// Same as above: the mixed case is part of the key, and column name matching may be
        /// case-sensitive.
        /// </summary>
        public const string ContactResisTance = "ContactResisTance";
        public const string InsulationResistance = "InsulationResistance";
        /// <summary>
        /// The spelling is kept as it stands because the text itself is the key. Correcting it
        /// changes the column name every reader matches against.
        /// </summary>
        public const string DieletricStriength = "DieletricStriength";
        public const string RatedVoltage = "RatedVoltage";
        public const string VoltageDrop = "VoltageDrop";
        public const string ConductorResistance = "ConductorResistance";
        public const string Color = "Color";
        public const string SealType = "SealType";
        public const string Plate = "Plate";

        public const string Material = "Material";
        public const string MaterialCode = "MaterialCode";

        public const string Abbreviation = "Abbreviation";

        //Wire
        public const string SUBGROUP = "SUBGROUP";
        public const string WireNo = "WireNo";
        public const string WireName = "WireName";
        /// <summary>
        /// This key collides with S_Length only if both end up in the same column set.
        /// </summary>
        public const string Length = "Length";
        /// <summary>
        /// "From" is also the value of CircuitNoFrom below. In one table the two would collide, so
        /// they must not appear as columns together.
        /// </summary>
        public const string From = "From";
        public const string FromConnector = "FromConnector";
        public const string FromCavity = "FromCavity";
        public const string FromTerminal = "FromTerminal";
        public const string FromSeal = "FromSeal";
        public const string FromBeforeCrimp = "FromBeforeCrimp";
        public const string FromStrip = "FromStrip";
        public const string FromManual = "FromManual";
        /// <summary>
        /// "To" is also the value of CircuitNoTo below, with the same collision rule as From.
        /// </summary>
        public const string To = "To";
        public const string ToConnector = "ToConnector";
        public const string ToCavity = "ToCavity";
        public const string ToTerminal = "ToTerminal";
        public const string ToSeal = "ToSeal";
        public const string ToBeforeCrimp = "ToBeforeCrimp";
        public const string ToStrip = "ToStrip";
        public const string ToManual = "ToManual";

        public const string TUBE = "TUBE";
        public const string INSERT = "INSERT";
        public const string LeftStrip = "LeftStrip";
        public const string RightStrip = "RightStrip";
        public const string LHEIGHT = "LHEIGHT";
        public const string LINSULATION = "LINSULATION";
        public const string RHEIGHT = "RHEIGHT";
        public const string RINSULATION = "RINSULATION";
        public const string LWMIN = "LWMIN";
        public const string LWMAX = "LWMAX";
        public const string LIMIN = "LIMIN";
        public const string LIMAX = "LIMAX";
        public const string RWMIN = "RWMIN";
        public const string RWMAX = "RWMAX";
        public const string RIMIN = "RIMIN";
        public const string RIMAX = "RIMAX";

        public const string JointG1 = "JointG1";
        public const string JointG2 = "JointG2";
        public const string JointG3 = "JointG3";
        public const string JointG4 = "JointG4";
        public const string JointG5 = "JointG5";
        public const string JointG6 = "JointG6";
        public const string JointG7 = "JointG7";
        public const string JointG8 = "JointG8";
        public const string JointG9 = "JointG9";
        public const string JointG10 = "JointG10";
        public const string JointG11 = "JointG11";
        public const string JointG12 = "JointG12";
        public const string JointG13 = "JointG13";
        public const string JointG14 = "JointG14";
        public const string JointG15 = "JointG15";
        public const string JointG16 = "JointG16";
        public const string JointG17 = "JointG17";
        public const string JointG18 = "JointG18";
        public const string JointG19 = "JointG19";
        public const string JointG20 = "JointG20";
        public const string JointG21 = "JointG21";
        public const string JointG22 = "JointG22";
        public const string JointG23 = "JointG23";
        public const string JointG24 = "JointG24";
        public const string JointG25 = "JointG25";

        /// <summary>
        /// The upper-case G1 to G25 keys and the lower-case g1 to g25 keys differ only by case.
        /// DataTable column names compare without case by default under the default locale, so
        /// adding both sets to one DataTable fails.
        /// </summary>
        public const string G1 = "G1";
        public const string G2 = "G2";
        public const string G3 = "G3";
        public const string G4 = "G4";
        public const string G5 = "G5";
        public const string G6 = "G6";
        public const string G7 = "G7";
        public const string G8 = "G8";
        public const string G9 = "G9";
        public const string G10 = "G10";
        public const string G11 = "G11";
        public const string G12 = "G12";
        public const string G13 = "G13";
        public const string G14 = "G14";
        public const string G15 = "G15";
        public const string G16 = "G16";
        public const string G17 = "G17";
        public const string G18 = "G18";
        public const string G19 = "G19";
        public const string G20 = "G20";
        public const string G21 = "G21";
        public const string G22 = "G22";
        public const string G23 = "G23";
        public const string G24 = "G24";
        public const string G25 = "G25";

        public const string INS1 = "INS1";
        public const string INS2 = "INS2";
        public const string INS_L = "INS_L";
        public const string INS_R = "INS_R";

        /// <summary>
        /// This value is the same as Rev above, so ErpRev and Rev cannot both be columns in one
        /// table.
        /// </summary>
        public const string ErpRev = "Rev";
        public const string SeqNo = "No.";
        public const string GrmGrp1 = "Grp1";
        public const string GrmGrp2 = "Grp2";
        public const string CircuitNoFrom = "From";
        public const string CircuitNoTo = "To";
        public const string TwistNo = "TwistNo.";

        public const string WCd = "WIRE_CD";
        public const string ErpPartRev = "Part Rev";

        public const string WName = "NAME";
        /// <summary>
        /// This is the same value as SQ-style captions elsewhere. WColor and WLen match
        /// ReportCaption's keys, but WName is "NAME" here and "Name" there, so the two agree only
        /// under case-insensitive matching.
        /// </summary>
        public const string WSQ = "SQ";
        public const string WColor = "COLOR";
        public const string WLen = "LEN";

        /// <summary>
        /// The FROM and TO terminal blocks carry the same suffixes with a side prefix. Each side
        /// has 13 entries and they must stay parallel.
        /// </summary>
        public const string FromTerminalManual = "FROM 수동";
        public const string FromTerminalID = "FROM ID";
        public const string FromTerminalName = "FROM Terminal";        
        public const string FromTerminalINS = "FROM 사출 후";
        public const string FromTerminalStrip = "FROM Strip";
        public const string FromTerminalCCH = "FROM CCH";
        public const string FromTerminalCCHAllowance = "FROM CCH 공차";
        public const string FromTerminalCCW = "FROM CCW";
        public const string FromTerminalCCWAllowance = "FROM CCW 공차";
        public const string FromTerminalICH = "FROM ICH";
        public const string FromTerminalICHAllowance = "FROM ICH 공차";
        public const string FromTerminalICW = "FROM ICW";
        public const string FromTerminalICWAllowance = "FROM ICW 공차";

        public const string ToTerminalManual = "TO 수동";
        public const string ToTerminalID = "TO ID";
        public const string ToTerminalName = "TO Terminal";
        public const string ToTerminalINS = "TO 사출 후";
        public const string ToTerminalStrip = "TO Strip";
        public const string ToTerminalCCH = "TO CCH";
        public const string ToTerminalCCHAllowance = "TO CCH 공차";
        public const string ToTerminalCCW = "TO CCW";
        public const string ToTerminalCCWAllowance = "TO CCW 공차";
        public const string ToTerminalICH = "TO ICH";
        public const string ToTerminalICHAllowance = "TO ICH 공차";
        public const string ToTerminalICW = "TO ICW";
        public const string ToTerminalICWAllowance = "TO ICW 공차";

        /// <summary>
        /// See the note on G1: these keys clash with the upper-case set in a case-insensitive
        /// column collection.
        /// </summary>
        public const string g1 = "g1";
        public const string g2 = "g2";
        public const string g3 = "g3";
        public const string g4 = "g4";
        public const string g5 = "g5";
        public const string g6 = "g6";
        public const string g7 = "g7";
        public const string g8 = "g8";
        public const string g9 = "g9";
        public const string g10 = "g10";
        public const string g11 = "g11";
        public const string g12 = "g12";
        public const string g13 = "g13";
        public const string g14 = "g14";
        public const string g15 = "g15";
        public const string g16 = "g16";
        public const string g17 = "g17";
        public const string g18 = "g18";
        public const string g19 = "g19";
        public const string g20 = "g20";
        public const string g21 = "g21";
        public const string g22 = "g22";
        public const string g23 = "g23";
        public const string g24 = "g24";
        public const string g25 = "g25";

        public const string beforeCrimpFromSeal = "SEAL LEFT";
        public const string beforeCrimpToSeal = "SEAL RIGHT";
        public const string beforeCrimpTUBE1 = "TUBE1";
        /// <summary>
        /// Each tube has its own length key here, 1 to 3, so three tubes give six columns: TUBE1,
        /// -&gt;LEN 1, TUBE2, -&gt;LEN 2, TUBE3, -&gt;LEN 3.
        /// </summary>
        public const string beforeCrimpTUBE1Len = "->LEN 1";
        public const string beforeCrimpTUBE2 = "TUBE2";
        public const string beforeCrimpTUBE2Len = "->LEN 2";
        public const string beforeCrimpTUBE3 = "TUBE3";
        public const string beforeCrimpTUBE3Len = "->LEN 3";

        /// <summary>
        /// This text is the same as ReportCaption.facility, so the key and its caption are
        /// identical.
        /// </summary>
        public const string facility = "설비명";

        // Accssory
        public const string fromGrp = "FROM Grp";
        public const string fromTUBE = "FROM TUBE";
        /// <summary>
        /// The leading "&gt;" is part of the key text. Lookups must include it exactly.
        /// </summary>
        public const string fromTUBELen = ">FROM LEN";
        public const string fromCONNECTOR = "FROM CONNECTOR";
        public const string fromCLIP = "FROM CLIP";
        public const string fromRETN = "FROM RETN";
        public const string fromTPA = "FROM TPA";
        public const string fromCAVNO = "FROM CAV NO";
        public const string fromCAVEA = "FROM CAV EA";

        public const string toGrp = "TO Grp";
        public const string toTUBE = "TO TUBE";
        public const string toTUBELen = ">TO LEN";
        public const string toCONNECTOR = "TO CONNECTOR";
        public const string toCLIP = "TO CLIP";
        public const string toRETN = "TO RETN";
        public const string toTPA = "TO TPA";
        public const string toCAVNO = "TO CAV NO";
        public const string toCAVEA = "TO CAV EA";

        /// <summary>
        /// Code and quantity keys alternate per accessory slot, 1 to 4, giving eight columns.
        /// </summary>
        public const string acc1Cd = "ACC1 CD";
        public const string acc1Qty = "소요량 1";
        public const string acc2Cd = "ACC2 CD";
        public const string acc2Qty = "소요량 2";
        public const string acc3Cd = "ACC3 CD";
        public const string acc3Qty = "소요량 3";
        public const string acc4Cd = "ACC4 CD";
        public const string acc4Qty = "소요량 4";
        public const string BULB = "BULB";

        /// <summary>
        /// This is the only localized static in this class. It is resolved when MFGReportCol is
        /// first used, so its text follows the language active at that moment, and a localizer
        /// failure here breaks access to every constant read through the type at run time.
        /// Compile-time consts are inlined and are not affected.
        /// </summary>
        public static string Division = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Division);
        
        public const string INSERTNO = "INSERT NO";
        public const string FUNCTION = "FUNCTION";

        /// <summary>
        /// These texts are the same as ReportCaption.DIV1 to DIV4, so the key doubles as its
        /// caption.
        /// </summary>
        public const string DIV1 = "공정1";
        public const string DIV2 = "공정2";
        public const string DIV3 = "공정3";
        public const string DIV4 = "공정4";
        

    }
#endif


    /// <summary>
    /// Extra part table column names kept apart from MFGReportCol.
    /// </summary>
#if DUPLICATE_COPY // PartCol builds from 052_CircuitDesignPackage/src/Data/PartCol.cs
    public class PartCol
    {
        public const string OldPartNo = "OldPartNo";
        public const string RowId = "RowId";
    }
#endif

    /// <summary>
    /// Column names for insert data. The field names (Insert1Group) differ from the stored texts
    /// ("IG1"), and it is the text that reaches the table.
    /// </summary>
#if DUPLICATE_COPY // InsertCol builds from 052_CircuitDesignPackage/src/Data/InsertCol.cs
    public class InsertCol
    {
        public const string PartNo = "PartNo";
        public const string Insert1Group = "IG1";
        public const string Insert2Group = "IG2";
        public const string Press = "Press";
    }
#endif
}
