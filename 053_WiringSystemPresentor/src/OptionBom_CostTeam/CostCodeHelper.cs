/*
 * Turns a cost category name into its cost code, such as "WIRE" into "WIRE0000", using three
 * separate lookup tables. The constructor creates all three dictionaries and fills each one once.
 * GetCodeByCostCategory then picks a table by an integer type: 1 uses m_categoryCode, 2 uses
 * m_categoryCodeB and 3 uses m_categoryCodeH. It returns the stored code, or an empty string when
 * the type or the category is not recognised. The tables are public fields, so callers can read or
 * change them after construction, and every later lookup sees those changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    // 추가하고자 하는 종류의 원가 코드를 추가하면 된다.
    public class CostCodeHelper
    {
        /// <summary>
        /// The table used when type is 1, which is also the default type. Keys are compared with
        /// the default string comparer, so they are case-sensitive and must match exactly,
        /// including any Korean text or punctuation.
        /// </summary>
        public Dictionary<string, string> m_categoryCode;
        /// <summary>
        /// The table used when type is 3, not 2. The declaration order here does not match the type
        /// numbers.
        /// </summary>
        public Dictionary<string, string> m_categoryCodeH;
        /// <summary>
        /// The table used when type is 2.
        /// </summary>
        public Dictionary<string, string> m_categoryCodeB;


        /// <summary>
        /// All three dictionaries must be created before the fill methods run, because those
        /// methods call Add on them. If a fill ran first, it would throw a NullReferenceException.
        /// </summary>
        public CostCodeHelper()
        {
            m_categoryCode = new Dictionary<string, string>();
            m_categoryCodeH = new Dictionary<string, string>();
            m_categoryCodeB = new Dictionary<string, string>();

            // Each fill method is meant to run only once per table. Dictionary.Add throws
            // ArgumentException on a key that is already present, so calling a fill again, or
            // listing the same category twice in one method, makes construction fail. Duplicate
            // codes under different keys are allowed.
            CategoryCodeSetting();
            CategoryCodeSettingH();
            CategoryCodeSettingB();
        }

        /// <summary>
        /// Looks up one table chosen by type. It returns an empty string for any type other than 1,
        /// 2 or 3, and for any category missing from the chosen table. A null category throws
        /// ArgumentNullException from ContainsKey when type is 1, 2 or 3. With any other type, no
        /// lookup happens and "" comes back.
        /// </summary>
        public string GetCodeByCostCategory(string category,int type = 1)
        {
            // This default is what the caller gets for an unknown type or a missing category,
            // because no branch overwrites it in those cases.
            string ret = "";

            // Worked example: GetCodeByCostCategory("WIRE") uses type 1 and returns "WIRE0000".
            // With type 2 it also returns "WIRE0000", from the B table. With type 3 it returns "",
            // because the H table only has numbered keys such as "WIRE1".
            if (type == 1)
            {
                // ContainsKey followed by the indexer does two lookups, but it keeps a missing key
                // from throwing KeyNotFoundException.
                if(m_categoryCode.ContainsKey(category))
                    ret = m_categoryCode[category];
            }
            else if (type == 2)
            {
                // Type 2 reads m_categoryCodeB, the table filled by CategoryCodeSettingB.
                if (m_categoryCodeB.ContainsKey(category))
                    ret = m_categoryCodeB[category];
            }
            else if(type ==3)
            {
                // Type 3 reads m_categoryCodeH, the table filled by CategoryCodeSettingH.
                if (m_categoryCodeH.ContainsKey(category))
                    ret = m_categoryCodeH[category];
            }


            return ret;
        }


        /// <summary>
        /// Fills the type 1 table. Several keys share one code, so callers can use either spelling
        /// of a category and get the same code.
        /// </summary>
        private void CategoryCodeSetting()
        {
            m_categoryCode.Add("","");
            m_categoryCode.Add("WIRE", "WIRE0000");
            // Each ABAG key has its own code. WIRE_ABAG_T2 gives ABAG00T2, while the plain WIRE_T2
            // key further down gives WIRE00T2.
            m_categoryCode.Add("WIRE_ABAG", "ABAG0000");
            m_categoryCode.Add("WIRE_ABAGS", "ABAGS000");
            m_categoryCode.Add("WIRE_ABAG_T2", "ABAG00T2");
            m_categoryCode.Add("WIRE_ABAG_T3", "ABAG00T3");
            m_categoryCode.Add("WIRE_ABAG_T4", "ABAG00T4");
            m_categoryCode.Add("WIRE_ABAG_T5", "ABAG00T5");
            m_categoryCode.Add("WIRE_ABAG_S1", "ABAG00S1");
            m_categoryCode.Add("WIRE_ABAG_S2", "ABAG00S2");
            m_categoryCode.Add("WIRE_ABAG_S3", "ABAG00S3");
            m_categoryCode.Add("WIRE_ABAG_S4", "ABAG00S4");
            m_categoryCode.Add("WIRE_ABAG_S5", "ABAG00S5");
            m_categoryCode.Add("WIRE_T2", "WIRE00T2");
            m_categoryCode.Add("WIRE_T3", "WIRE00T3");
            m_categoryCode.Add("WIRE_T4", "WIRE00T4");
            m_categoryCode.Add("WIRE_T5", "WIRE00T5");
            m_categoryCode.Add("WIRE_S1", "WIRE00S1");
            m_categoryCode.Add("WIRE_S2", "WIRE00S2");
            m_categoryCode.Add("WIRE_S3", "WIRE00S3");
            m_categoryCode.Add("WIRE_S4", "WIRE00S4");
            m_categoryCode.Add("WIRE_S5", "WIRE00S5");
            // "HSG#" and "HSG" both give HSG00000. Either key works for type 1 only, because the H
            // and B tables have no "HSG#" key.
            m_categoryCode.Add("HSG#", "HSG00000");
            m_categoryCode.Add("HSG", "HSG00000");
            m_categoryCode.Add("HSG1", "HSG10000");
            m_categoryCode.Add("HSG2", "HSG20000");
            m_categoryCode.Add("HSG3", "HSG30000");
            m_categoryCode.Add("HSGBOX", "HSG0B000");
            m_categoryCode.Add("HSG1BOX", "HSG1B000");
            m_categoryCode.Add("HSG2BOX", "HSG2B000");
            m_categoryCode.Add("HSG3BOX", "HSG3B000");
            m_categoryCode.Add("HSGGRE", "HSG0G000");
            m_categoryCode.Add("HSG1GRE", "HSG1G000");
            m_categoryCode.Add("HSG2GRE", "HSG2G000");
            m_categoryCode.Add("HSG3GRE", "HSG3G000");
            m_categoryCode.Add("HSGBGR", "HSG0BG00");
            m_categoryCode.Add("HSG1BGR", "HSG1BG00");
            m_categoryCode.Add("HSG2BGR", "HSG2BG00");
            m_categoryCode.Add("HSG3BGR", "HSG3BG00");
            m_categoryCode.Add("HRETR", "RETR0000");
            m_categoryCode.Add("TML", "TML00000");
            m_categoryCode.Add("S_TML", "STML0000");
            m_categoryCode.Add("WTML", "WTML0000");
            // "RTML#" and "RTML" both give RTML0000. RTML1 and RTML2 each have their own code.
            m_categoryCode.Add("RTML#", "RTML0000");
            m_categoryCode.Add("RTML", "RTML0000");
            m_categoryCode.Add("RTML1", "RTML1000");
            m_categoryCode.Add("RTML2", "RTML2000");
            // In this table the small seal key is spelled "W_SEAL(SM)". The H and B tables spell
            // it "W_SEAL_SM" for the same code WSEAL000, so "W_SEAL_SM" with type 1 returns "".
            m_categoryCode.Add("W_SEAL(SM)", "WSEAL000");
            m_categoryCode.Add("W_SEAL", "WSEAL100");
            m_categoryCode.Add("B_SEAL", "BSEAL000");
            m_categoryCode.Add("UHBOX", "BOX00000");
            m_categoryCode.Add("BOX(일)", "BOX10000");
            m_categoryCode.Add("BOX(EMS)", "BOX20000");
            // "PROTR#", "PROTR" and "PROTR1" all give PROTR100. For types 2 and 3, only "PROTR1"
            // finds that code.
            m_categoryCode.Add("PROTR#", "PROTR100");
            m_categoryCode.Add("PROTR", "PROTR100");
            m_categoryCode.Add("PROTR1", "PROTR100");
            m_categoryCode.Add("PROTR2", "PROTR200");
            m_categoryCode.Add("PROTR3", "PROTR300");
            m_categoryCode.Add("PROTR4", "PROTR400");
            m_categoryCode.Add("P_CAP", "PCAP0000");
            m_categoryCode.Add("C_COVER", "CCVR0000");
            m_categoryCode.Add("R_COVER", "RCVR0000");
            m_categoryCode.Add("U_COVER", "UCVR0000");
            // For types 2 and 3, these two codes are stored under Korean keys instead of "HSC" and
            // "HMT". A lookup of "HSC" with those types therefore returns "".
            m_categoryCode.Add("HSC", "HSC00000");
            m_categoryCode.Add("HMT", "HMT00000");
            m_categoryCode.Add("U_CAP", "UCAP0000");
            // "U_CAP" and "UCAP" differ only by the underscore but give different codes, UCAP0000
            // and UCAP1000.
            m_categoryCode.Add("UCAP", "UCAP1000");
            m_categoryCode.Add("B_CAP", "BCAP0000");
            m_categoryCode.Add("H_CAP", "HCAP0000");
            m_categoryCode.Add("D_CAP", "DCAP0000");
            m_categoryCode.Add("C_CLIP", "CCLIP000");
            // "M_EARTH" and "EARTH" (at the end of this method) are separate categories with
            // different codes.
            m_categoryCode.Add("M_EARTH", "MERT0000");
            m_categoryCode.Add("SLEEVE", "SLEEVE00");
            m_categoryCode.Add("B_CABLE", "BCABLE00");
            m_categoryCode.Add("W_CLIP", "WCLIP000");
            m_categoryCode.Add("GROMT", "GROMT000");
            m_categoryCode.Add("OIL_GROMT", "GOIL0000");
            m_categoryCode.Add("CLAMP", "CLAMP000");
            m_categoryCode.Add("BOLT", "BOLT0000");
            m_categoryCode.Add("DIODE", "DIODE000");
            m_categoryCode.Add("FUSE", "FUSE0000");
            m_categoryCode.Add("RELAY", "RELAY000");
            m_categoryCode.Add("CABLE", "CABLE000");
            m_categoryCode.Add("BRAKET", "BRAKET00");
            m_categoryCode.Add("P_TUBE", "PTUBE000");
            m_categoryCode.Add("C_TUBE", "CTUBE000");
            // "TP_PVCA" and "TP_T" both give TPALL000 here. For types 2 and 3, "TP_T" gives
            // TPT00000 instead.
            m_categoryCode.Add("TP_PVCA", "TPALL000");
            m_categoryCode.Add("TP_PVCB", "TPINI000");
            m_categoryCode.Add("TP_B", "CINI0000");
            m_categoryCode.Add("TP_A", "CALL0000");
            m_categoryCode.Add("TP_SJ", "TPSJ0000");
            m_categoryCode.Add("TP_CROSS", "TPCR0000");
            m_categoryCode.Add("TP_T", "TPALL000");
            m_categoryCode.Add("TP_식별", "TDST0000");
            m_categoryCode.Add("TP_GROMT", "TPGR0000");
            m_categoryCode.Add("CS_PAD", "CPAD0000"); //complete sheet
            m_categoryCode.Add("V_SHEET", "VSHEET00");
            m_categoryCode.Add("TP_BOTHSIDE", "BSIDET00");
            m_categoryCode.Add("H_PAD", "HPAD0000");
            m_categoryCode.Add("A_TUBE", "ATUBE000");
            m_categoryCode.Add("H_GREASE", "HGRE0000");
            m_categoryCode.Add("C_GREASE", "CGRE0000");
            m_categoryCode.Add("LABEL", "LABEL000");
            m_categoryCode.Add("ETC", "ETC00000");
            m_categoryCode.Add("BOXRETR", "RETRB000");
            m_categoryCode.Add("LEVER", "LEVER000");
            m_categoryCode.Add("UP_COVER", "UCVR1000");
            // For type 1, "TP_천T" gives CALL0000, the same code as "TP_A". For type 3 the same key
            // gives CT000000, so the result depends on the type passed.
            m_categoryCode.Add("TP_천T", "CALL0000");
            m_categoryCode.Add("EARTH", "EARTH000");
        }

        /// <summary>
        /// Fills the type 3 table. Many keys and codes overlap with the type 1 table, but some
        /// shared keys give different codes, and some type 1 keys are missing here.
        /// </summary>
        private void CategoryCodeSettingH()
        {
            m_categoryCodeH.Add("", "");
            m_categoryCodeH.Add("B_CABLE", "BCABLE00");
            m_categoryCodeH.Add("BOLT", "BOLT0000");
            m_categoryCodeH.Add("BOX_FUSE", "BOXFUSE0");
            m_categoryCodeH.Add("BOX_INNER", "BOXIN000");
            m_categoryCodeH.Add("B_SEAL", "BSEAL000");
            m_categoryCodeH.Add("CABLE2W", "CABLE2W0");
            m_categoryCodeH.Add("TP_천밀", "CALL0000");
            m_categoryCodeH.Add("C_CLIP", "CCLIP000");
            m_categoryCodeH.Add("C_COVER", "CCVR0000");
            m_categoryCodeH.Add("TP_천간", "CINI0000");
            m_categoryCodeH.Add("CRIMP", "CRIMP000");
            m_categoryCodeH.Add("C_SEAL", "CSEAL000");
            m_categoryCodeH.Add("CSTRIP01", "CSTRIP01");
            m_categoryCodeH.Add("CSTRIP02", "CSTRIP02");
            m_categoryCodeH.Add("TP_천T", "CT000000");
            m_categoryCodeH.Add("C_TUBE", "CTUBE000");
            m_categoryCodeH.Add("C_TUBECL", "CTUBECL0");
            m_categoryCodeH.Add("C_TUBECLA", "CTUBECLA");
            m_categoryCodeH.Add("C_TUBECLB", "CTUBECLB");
            m_categoryCodeH.Add("D_CAP", "DCAP0000");
            m_categoryCodeH.Add("EAR_CRAMP", "EARCRAMP");
            m_categoryCodeH.Add("ELBOW", "ELBOW000");
            m_categoryCodeH.Add("EPDM_A", "EPDMA000");
            m_categoryCodeH.Add("EPDM_B", "EPDMB000");
            m_categoryCodeH.Add("EPDM_C", "EPDMC000");
            m_categoryCodeH.Add("FC_CLIP", "FCCLIP00");
            m_categoryCodeH.Add("FUSE", "FUSE0000");
            // This table uses the key "OIL_G" for GOIL0000, while type 1 uses "OIL_GROMT". Each
            // key works only with its own type.
            m_categoryCodeH.Add("OIL_G", "GOIL0000");
            m_categoryCodeH.Add("GROMT", "GROMT000");
            m_categoryCodeH.Add("GROMTDC", "GROMTDC0");
            m_categoryCodeH.Add("H_CAP", "HCAP0000");
            m_categoryCodeH.Add("열수축_유", "HMT00000");
            m_categoryCodeH.Add("열수축_무", "HSC00000");
            m_categoryCodeH.Add("HSG", "HSG00000");
            m_categoryCodeH.Add("HSGBOX", "HSG0B000");
            m_categoryCodeH.Add("HSGBGR", "HSG0BG00");
            m_categoryCodeH.Add("HSGGRE", "HSG0G000");
            m_categoryCodeH.Add("HSG1", "HSG10000");
            m_categoryCodeH.Add("HSG1BOX", "HSG1B000");
            m_categoryCodeH.Add("HSG1BGR", "HSG1BG00");
            m_categoryCodeH.Add("HSG1GRE", "HSG1G000");
            m_categoryCodeH.Add("HSG2", "HSG20000");
            m_categoryCodeH.Add("HSG2BOX", "HSG2B000");
            m_categoryCodeH.Add("HSG2BGR", "HSG2BG00");
            m_categoryCodeH.Add("HSG2GRE", "HSG2G000");
            m_categoryCodeH.Add("HSG3", "HSG30000");
            m_categoryCodeH.Add("HSG3BOX", "HSG3B000");
            m_categoryCodeH.Add("HSG3BGR", "HSG3BG00");
            m_categoryCodeH.Add("HSG3GRE", "HSG3G000");
            m_categoryCodeH.Add("HVCABBS3", "HVCABBS3");
            m_categoryCodeH.Add("HVCABBS7", "HVCABBS7");
            m_categoryCodeH.Add("HVCABLE3", "HVCABLE3");
            m_categoryCodeH.Add("HVCABLE7", "HVCABLE7");
            // The HV cable, terminal and numbered wire keys exist only in this table, so they
            // return "" for types 1 and 2.
            m_categoryCodeH.Add("HVTML", "HVTML000");
            m_categoryCodeH.Add("HVTMLS", "HVTMLS00");
            m_categoryCodeH.Add("HVTMLU", "HVTMLU00");
            m_categoryCodeH.Add("I_SEAL", "ISEAL000");
            m_categoryCodeH.Add("ITEM_일반", "ITEM0000");
            m_categoryCodeH.Add("ITEM_DC", "ITEMDC00");
            m_categoryCodeH.Add("I_WASH", "IWASH000");
            m_categoryCodeH.Add("LABEL", "LABEL000");
            m_categoryCodeH.Add("LEVER", "LEVER000");
            m_categoryCodeH.Add("NUT", "NUT00000");
            m_categoryCodeH.Add("NUT_BR", "NUTBR000");
            m_categoryCodeH.Add("NUT_TML", "NUTTML00");
            m_categoryCodeH.Add("NUT_WA", "NUTWA000");
            m_categoryCodeH.Add("O_CONN", "OCONN000");
            m_categoryCodeH.Add("ORING", "ORING000");
            m_categoryCodeH.Add("P_CAP", "PCAP0000");
            m_categoryCodeH.Add("P_CAP_TP", "PCAPTP00");
            m_categoryCodeH.Add("PIN", "PIN00000");
            m_categoryCodeH.Add("PROTR1", "PROTR100");
            m_categoryCodeH.Add("PROTR2", "PROTR200");
            m_categoryCodeH.Add("PROTR3", "PROTR300");
            m_categoryCodeH.Add("PROTR4", "PROTR400");
            m_categoryCodeH.Add("PROTR5", "PROTR500");
            m_categoryCodeH.Add("P_TML", "PTML0000");
            m_categoryCodeH.Add("P_TUBE", "PTUBE000");
            m_categoryCodeH.Add("P_TUBEA", "PTUBEA00");
            m_categoryCodeH.Add("R_CAP", "RCAP0000");
            m_categoryCodeH.Add("BOXRETR", "RETRB000");
            m_categoryCodeH.Add("RTML", "RTML0000");
            m_categoryCodeH.Add("RTML1", "RTML1000");
            m_categoryCodeH.Add("RTML1S", "RTML1S00");
            m_categoryCodeH.Add("RTML2", "RTML2000");
            m_categoryCodeH.Add("RTML2S", "RTML2S00");
            m_categoryCodeH.Add("RTMLS", "RTMLS000");
            m_categoryCodeH.Add("RUBBER_A", "RUBBERA0");
            m_categoryCodeH.Add("RUBBER_B", "RUBBERB0");
            m_categoryCodeH.Add("S_COVER", "SCOVER00");
            m_categoryCodeH.Add("TBC", "TBC00000");
            m_categoryCodeH.Add("TP_식별", "TDST0000");
            m_categoryCodeH.Add("TML", "TML00000");
            m_categoryCodeH.Add("TMLS", "TMLS0000");
            m_categoryCodeH.Add("TP_P밀", "TPALL000");
            m_categoryCodeH.Add("TP_CROSS", "TPCR0000");
            m_categoryCodeH.Add("TP_P끝단", "TPFINP00");
            m_categoryCodeH.Add("TP_R끝단", "TPFINR00");
            // The key is spelled "TP_GRMT" here and "TP_GROMT" for type 1, with the same code
            // TPGR0000.
            m_categoryCodeH.Add("TP_GRMT", "TPGR0000");
            m_categoryCodeH.Add("TP_P간", "TPINI000");
            // "TP_T" gives TPT00000 for type 3, unlike type 1, where it gives TPALL000.
            m_categoryCodeH.Add("TP_T", "TPT00000");
            m_categoryCodeH.Add("COVER포장", "VNPKG000");
            m_categoryCodeH.Add("W_CLIP", "WCLIP000");
            // There is no plain "WIRE" key in this table; only numbered and BS variants exist. A
            // caller using type 3 must pass one of these exact names.
            m_categoryCodeH.Add("WIRE1", "WIRE0001");
            m_categoryCodeH.Add("WIRE2", "WIRE0002");
            m_categoryCodeH.Add("WIRE5", "WIRE0005");
            m_categoryCodeH.Add("WIRE6", "WIRE0006");
            m_categoryCodeH.Add("WIREBS1", "WIREBS01");
            m_categoryCodeH.Add("WIREBS2", "WIREBS02");
            m_categoryCodeH.Add("WIREBS5", "WIREBS05");
            m_categoryCodeH.Add("WIREBS6", "WIREBS06");
            m_categoryCodeH.Add("W_SEAL_SM", "WSEAL000");
            m_categoryCodeH.Add("W_SEAL", "WSEAL100");
            m_categoryCodeH.Add("WTML", "WTML0000");
            m_categoryCodeH.Add("WTMLS", "WTMLS000");
            m_categoryCodeH.Add("ETC", "ETC00000");
            // These last four keys copy the type 1 codes exactly. "TP_PVCA" therefore shares
            // TPALL000 with "TP_P밀", and "TP_A" shares CALL0000 with "TP_천밀".
            m_categoryCodeH.Add("TP_PVCA", "TPALL000");
            m_categoryCodeH.Add("TP_PVCB", "TPINI000");
            m_categoryCodeH.Add("TP_B", "CINI0000");
            m_categoryCodeH.Add("TP_A", "CALL0000");
        }

        /// <summary>
        /// Fills the type 2 table, which GetCodeByCostCategory reads when type is 2.
        /// </summary>
        private void CategoryCodeSettingB()
        {
            m_categoryCodeB.Add("", "");
            m_categoryCodeB.Add("BACABLE_A", "BACABLE1");
            m_categoryCodeB.Add("BACABLE_M", "BACABLE2");
            m_categoryCodeB.Add("BALABEL", "BALABEL0");
            m_categoryCodeB.Add("BATML", "BATML000");
            m_categoryCodeB.Add("BATMLS", "BATMLS00");
            m_categoryCodeB.Add("B_CABLE", "BCABLE00");
            m_categoryCodeB.Add("B_CAP", "BCAP0000");
            m_categoryCodeB.Add("BOLT", "BOLT0000");
            m_categoryCodeB.Add("BOLT1", "BOLT1000");
            m_categoryCodeB.Add("B_SEAL", "BSEAL000");
            m_categoryCodeB.Add("TP_천밀", "CALL0000");
            m_categoryCodeB.Add("C_CLIP", "CCLIP000");
            m_categoryCodeB.Add("C_COVER", "CCVR0000");
            m_categoryCodeB.Add("TP_천간", "CINI0000");
            // This table has numbered "W_CLIP1" to "W_CLIP3" keys and no plain "W_CLIP". "W_CLIP"
            // with type 2 returns "", although types 1 and 3 map it to WCLIP000.
            m_categoryCodeB.Add("W_CLIP1", "CLIPASS1");
            m_categoryCodeB.Add("W_CLIP2", "CLIPASS2");
            m_categoryCodeB.Add("W_CLIP3", "CLIPASS3");
            m_categoryCodeB.Add("M_STRIP", "CSTRIP00");
            m_categoryCodeB.Add("C_TUBE", "CTUBE000");
            m_categoryCodeB.Add("C_TUBE통1", "CTUBEBT1");
            m_categoryCodeB.Add("C_TUBE통2", "CTUBEBT2");
            m_categoryCodeB.Add("C_TUBE배", "CTUBEBT3");
            m_categoryCodeB.Add("C_TUBECL", "CTUBECL0");
            m_categoryCodeB.Add("D_CAP", "DCAP0000");
            m_categoryCodeB.Add("D_CRIMP", "DCLIMP01");
            m_categoryCodeB.Add("DIPPING", "DPING000");
            m_categoryCodeB.Add("ELBOW", "ELBOW000");
            m_categoryCodeB.Add("EPDM", "EPDM1000");
            m_categoryCodeB.Add("EPDM_T2", "EPDM2000");
            m_categoryCodeB.Add("EPDM_T3", "EPDM3000");
            m_categoryCodeB.Add("ETC", "ETC00000");
            m_categoryCodeB.Add("FUSE", "FUSE0000");
            m_categoryCodeB.Add("FUSEIN", "FUSEINER");
            m_categoryCodeB.Add("GREASE1", "GREASE01");
            m_categoryCodeB.Add("GREASE2", "GREASE02");
            m_categoryCodeB.Add("GROMT", "GROMT000");
            m_categoryCodeB.Add("H_CAP", "HCAP0000");
            m_categoryCodeB.Add("열수축_유", "HMT00000");
            m_categoryCodeB.Add("열수축_무", "HSC00000");
            m_categoryCodeB.Add("HSG", "HSG00000");
            m_categoryCodeB.Add("HSG1", "HSG10000");
            m_categoryCodeB.Add("HSG1BOX", "HSG1B000");
            m_categoryCodeB.Add("HSG2", "HSG20000");
            m_categoryCodeB.Add("LABEL", "LABEL000");
            m_categoryCodeB.Add("LEVER", "LEVER000");
            // "NUT" gives NUT00001 here but NUT00000 for type 3, so the same key does not give one
            // code across all tables.
            m_categoryCodeB.Add("NUT", "NUT00001");
            m_categoryCodeB.Add("NUT_B", "NUT00002");
            m_categoryCodeB.Add("NUT_WB", "NUT00003");
            m_categoryCodeB.Add("NUT_WTB", "NUT00004");
            m_categoryCodeB.Add("P_CAP", "PCAP0000");
            m_categoryCodeB.Add("CAP_PT", "PCAP1000");
            // Only PROTR1 to PROTR4 exist here. "PROTR5" is in the type 3 table alone, and "PROTR"
            // is in the type 1 table alone.
            m_categoryCodeB.Add("PROTR1", "PROTR100");
            m_categoryCodeB.Add("PROTR2", "PROTR200");
            m_categoryCodeB.Add("PROTR3", "PROTR300");
            m_categoryCodeB.Add("PROTR4", "PROTR400");
            m_categoryCodeB.Add("P_TML", "PTML0000");
            m_categoryCodeB.Add("P_TUBE", "PTUBE000");
            m_categoryCodeB.Add("R_CAP", "RCAP0000");
            m_categoryCodeB.Add("RCRIMP1", "RCLIMP01");
            m_categoryCodeB.Add("RCRIMP2", "RCLIMP02");
            m_categoryCodeB.Add("RCRIMP3", "RCLIMP03");
            m_categoryCodeB.Add("HRETR", "RETR0000");
            m_categoryCodeB.Add("BOXRETR", "RETRB000");
            m_categoryCodeB.Add("R_PAD1", "RUBBER10");
            m_categoryCodeB.Add("R_PAD2", "RUBBER20");
            m_categoryCodeB.Add("STML", "STML0000");
            m_categoryCodeB.Add("S_TMLS", "STMLS000");
            m_categoryCodeB.Add("TP_식별", "TDST0000");
            m_categoryCodeB.Add("TML", "TML00000");
            m_categoryCodeB.Add("TMLS", "TMLS0000");
            m_categoryCodeB.Add("TP_P밀", "TPALL000");
            m_categoryCodeB.Add("TP_CROSS", "TPCR0000");
            m_categoryCodeB.Add("TP_P끝단", "TPFINP00");
            m_categoryCodeB.Add("TP_R끝단", "TPFINR00");
            m_categoryCodeB.Add("TP_P간", "TPINI000");
            m_categoryCodeB.Add("TP_T", "TPT00000");
            m_categoryCodeB.Add("COVER포장", "VNPKG000");
            m_categoryCodeB.Add("V_SHEET", "VSHEET00");
            // Only "WIRE" and "WIRE_T2" are present. The other WIRE_T and WIRE_S keys from the
            // type 1 table return "" with type 2.
            m_categoryCodeB.Add("WIRE", "WIRE0000");
            m_categoryCodeB.Add("WIRE_T2", "WIRE00T2");
            m_categoryCodeB.Add("W_SEAL_SM", "WSEAL000");
            m_categoryCodeB.Add("W_SEAL", "WSEAL100");
            m_categoryCodeB.Add("WTML", "WTML0000");
            m_categoryCodeB.Add("WTMLS", "WTMLS000");
            // As in the type 3 table, these last four entries copy the type 1 codes, so these tape
            // keys give the same code in all three tables.
            m_categoryCodeB.Add("TP_PVCA", "TPALL000");
            m_categoryCodeB.Add("TP_PVCB", "TPINI000");
            m_categoryCodeB.Add("TP_B", "CINI0000");
            m_categoryCodeB.Add("TP_A", "CALL0000");
        }
    }
}
