/*
 * Every member is a string key or header text for MFG report data. All are const except Division,
 * which is read from the menu localizer. The first block holds camel-case keys for part properties
 * and for the two ends of a wire, paired as From and To. The block after the Erp comment holds
 * spaced, mostly upper-case header texts, some in Korean, where the exact spaces and punctuation
 * are part of each value. Const values are copied into calling code at compile time, so reading
 * them never depends on the localizer call behind Division. Changing one takes effect only where
 * the calling code is rebuilt.
 */
using LocalizationPackage;
using Localization;

namespace CircuitDesignPackage.Data
{
    public class MFGReportCol
    {
        /// <summary>
        /// The constructor sets nothing. Members are read through the type name, so an instance
        /// carries no data.
        /// </summary>
        public MFGReportCol() { }

        /// <summary>
        /// From here through INS_R, each value is spelled exactly like its member name, case
        /// included. For example, ContactResisTance holds "ContactResisTance", so only that exact
        /// text matches.
        /// </summary>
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
        /// <summary>
        /// ErpRev further down holds this same "Rev" text. Anything keyed on the string value
        /// treats the two as one key.
        /// </summary>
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
        public const string ContactResisTance = "ContactResisTance";
        public const string InsulationResistance = "InsulationResistance";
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
        public const string Splice = "Splice";
        /// <summary>
        /// SUBGROUP is all upper case in both name and value, unlike most of the keys above it.
        /// </summary>
        public const string SUBGROUP = "SUBGROUP";

        /// <summary>
        /// The wire keys follow. Each From key from FromConnector to FromManual has a To twin with
        /// the same suffix, such as FromSeal and ToSeal, so code can build one end's key from the
        /// other by swapping the prefix.
        /// </summary>
        public const string WireNo = "WireNo";
        public const string WireName = "WireName";
        public const string Length = "Length";
        /// <summary>
        /// CircuitNoFrom in the Erp block has the same "From" text, so the two cannot be told apart
        /// by value.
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
        /// CircuitNoTo in the Erp block has the same "To" text as this key.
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

        /// <summary>
        /// L and R keys come in pairs with the same remaining letters, such as LHEIGHT and RHEIGHT
        /// or LWMIN and RWMIN. Each L key has an R counterpart.
        /// </summary>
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

        /// <summary>
        /// There are 25 keys, and the number in each name equals the number in its value. So
        /// "JointG" + 7 gives "JointG7", and no constant exists past 25.
        /// </summary>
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
        /// G1 to G25 differ from g1 to g25 further down only by letter case. A case-insensitive
        /// comparison treats each pair, such as "G3" and "g3", as the same key.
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

        /// <summary>
        /// INS1 and INS2 are numbered, while INS_L and INS_R below use an underscore and a side
        /// letter. These are four separate keys.
        /// </summary>
        public const string INS1 = "INS1";
        public const string INS2 = "INS2";

        public const string INS_L = "INS_L";
        public const string INS_R = "INS_R";


        // Erp MFG Report spec

        public const string ErpRev = "Rev";
        /// <summary>
        /// The trailing period is part of the value, so "No." and "TwistNo." match only with the
        /// dot.
        /// </summary>
        public const string SeqNo = "No.";
        /// <summary>
        /// From here on, values no longer match member names. For example, GrmGrp1 holds "Grp1" and
        /// WCd holds "WIRE_CD", so a header cannot be derived from its member name.
        /// </summary>
        public const string GrmGrp1 = "Grp1";
        public const string GrmGrp2 = "Grp2";
        public const string CircuitNoFrom = "From";
        public const string CircuitNoTo = "To";
        public const string TwistNo = "TwistNo.";

        public const string WCd = "WIRE_CD";
        /// <summary>
        /// "Part Rev" differs from PartRev's "PartRev" only by the space.
        /// </summary>
        public const string ErpPartRev = "Part Rev";  // ErP
        public const string WName = "NAME";
        public const string WSQ = "SQ";
        public const string WColor = "COLOR";  // wire color 23-SPV4220 - W110-NAT, (ERP)
        public const string WLen = "LEN";

        /// <summary>
        /// Each From header is "FROM " followed by a suffix, and the To block uses "TO " with the
        /// same 13 suffixes in the same order. Some suffixes are Korean text, which must match
        /// character for character, spaces included.
        /// </summary>
        public const string FromTerminalManual = "FROM 수동";
        public const string FromTerminalID = "FROM ID";
        public const string FromTerminalName = "FROM Terminal";
        public const string FromTerminalINS = "FROM 사출 후";
        public const string FromTerminalStrip = "FROM Strip";
        public const string FromTerminalCCH = "FROM CCH";
        /// <summary>
        /// The Allowance headers add " 공차" after the base header. For example, "FROM CCH" becomes
        /// "FROM CCH 공차".
        /// </summary>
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
        /// There are 25 lower-case keys, numbered the same way as G1 to G25 above.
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



        /// <summary>
        /// The seal headers use LEFT and RIGHT rather than FROM and TO. Each length header starts
        /// with "-&gt;" followed by "LEN" and its tube number, so "-&gt;LEN 2" goes with TUBE2.
        /// </summary>
        public const string beforeCrimpFromSeal = "SEAL LEFT";
        public const string beforeCrimpToSeal = "SEAL RIGHT";
        public const string beforeCrimpTUBE1 = "TUBE1";
        public const string beforeCrimpTUBE1Len = "->LEN 1";
        public const string beforeCrimpTUBE2 = "TUBE2";
        public const string beforeCrimpTUBE2Len = "->LEN 2";
        public const string beforeCrimpTUBE3 = "TUBE3";
        public const string beforeCrimpTUBE3Len = "->LEN 3";

        /// <summary>
        /// The only non-const member, set once when the type is initialized. It does not follow a
        /// later language change, and any code can reassign it. If the localizer call throws, the
        /// runtime raises TypeInitializationException, and later uses of Division fail as well.
        /// </summary>
        public static string Division = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.설비명); //"설비명";

        /// <summary>
        /// This holds the Korean text as a constant regardless of language. It equals Division only
        /// when the localizer returns that same caption.
        /// </summary>
        public const string facility = "설비명";

        /// <summary>
        /// The lower-case-named FROM headers are matched by the to group below, one for one with
        /// the same suffix. fromTUBELen begins with "&gt;", which is part of the text.
        /// </summary>
        public const string fromGrp = "FROM Grp";
        public const string fromTUBE = "FROM TUBE";
        public const string fromTUBELen = ">FROM LEN";
        public const string fromCONNECTOR = "FROM CONNECTOR";
        public const string fromCLIP = "FROM CLIP";
        public const string fromRETN = "FROM RETN";
        public const string fromTPA = "FROM TPA";
        /// <summary>
        /// "FROM CAV NO" and "FROM CAV EA" differ only in their last word.
        /// </summary>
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
        /// There are four numbered pairs, and the digit ties a code header to its quantity header.
        /// For example, acc3Cd "ACC3 CD" goes with acc3Qty "소요량 3", which has a space before the
        /// digit.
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
        public const string INSERTNO = "INSERT NO";
        public const string FUNCTION = "FUNCTION";

        /// <summary>
        /// These four Korean headers have no space before the digit, unlike the 소요량 headers above.
        /// </summary>
        public const string DIV1 = "공정1";
        public const string DIV2 = "공정2";
        public const string DIV3 = "공정3";
        public const string DIV4 = "공정4";

    }
}
