/*
 * Holds Korean and English label strings for covering, tape, clip and branch attributes, plus two
 * enums, CstType and CstType2, whose member names repeat those constant names. The strings from
 * NORMAL to CROSS match CstType members by name, and the strings from PVC_2 onward match CstType2
 * members by name. Both enums start at -1 for MAIN, so the named attributes count from 0. CstType
 * also reserves -999 and -998 for Error and Empty, far below that range.
 */
using System;

namespace WiringSystem.Presentor.Tool
{
    public static class Attributes
    {
        public static readonly String NORMAL = "일반-";
        public static readonly String IN_TUBE = "TUBE내부-";
        public static readonly String OUT_TUBE = "TUBE외부-";
        public static readonly String IN_PAD = "PAD내부-";
        /// <summary>
        /// Quarter does not follow the upper-case style, but it pairs with the CstType member of
        /// the same spelling.
        /// </summary>
        public static readonly String Quarter = "분기-";
        /// <summary>
        /// The text of MK_TAPE occurs inside both MK_TAPE_PVC and MK_TAPE_H, so a substring test
        /// for MK_TAPE also matches those two. CstType lists those two before MK_TAPE.
        /// </summary>
        public static readonly String MK_TAPE = "MARKING-TAPE";
        public static readonly String MK_TAPE_PVC = "M MARKING-TAPE(PVC)";
        public static readonly String MK_TAPE_H = "M MARKING-TAPE(내열/PE)";
        public static readonly String OPT_TAPE = "OPTION-TAPE";
        public static readonly String BOTH_TAPE = "양면TAPE";
        public static readonly String W_CLIP_ALONE = "W/CLIP-외날-묶음";
        public static readonly String W_CLIP_BOTH = "W/CLIP-양날-묶음";
        public static readonly String GROMMET = "GROMMET-한방향묶음";
        public static readonly String JOINT_TAPE = "JOINT-TAPE";
        public static readonly String SLD_JOINT_TAPE = "SLD-JOINT-TAPE";
        public static readonly String SLD_CUT_OFF = "SLD-CUT-OFF";
        public static readonly String LABEL = "LABEL";
        /// <summary>
        /// HeatTape, PVC and PE hold the same text as HEAT_TAPE, PVC_TAPE and PE_TAPE further down;
        /// each pair differs only in which enum it matches.
        /// </summary>
        public static readonly String HeatTape = "내열테잎-";
        public static readonly String PVC = "PVC-";
        public static readonly String PE = "PE-";
        public static readonly String CS9MM = "CS/9mm-";
        public static readonly String CS19MM = "CS/19mm-";
        public static readonly String STAPE19MM = "S/TAPE/19mm-";
        public static readonly String VTAPE19MM = "V/TAPE/19mm-";
        public static readonly String FLEECE = "Fleece 테잎-";
        public static readonly String PET_DR = "PET DR-";
        public static readonly String PP_TAPE = "PP내열테잎";
        /// <summary>
        /// INTERMIT and CONCENT hold the same text as INTERMIT_2 and CONCENT_2.
        /// </summary>
        public static readonly String INTERMIT = "간헐";
        public static readonly String CONCENT = "밀집";
        public static readonly String BRANCH_ONE = "가지선1개";
        public static readonly String BRANCH_TWO = "가지선2개";
        public static readonly String BRANCH_THR = "가지선3개";
        public static readonly String BRANCH_FOUR = "가지선4개이상";
        public static readonly String CROSS = "CROSS";

        /// <summary>
        /// From here on the names match CstType2: KNIT_2 to KNIT, IN_TUBE_2 to IN_TUBE, the
        /// BRANCH_*_2 strings to the BRANCH_* members, and INTERMIT_2 and CONCENT_2 to INTERMIT and
        /// CONCENT.
        /// </summary>
        public static readonly String PVC_2 = "PVC (";
        public static readonly String KNIT_2 = "면/편물 (";

        public static readonly String YELLOW_TAPE = "YELLOW TAPP'G";
        public static readonly String IN_TUBE_2 = "TUBE_내부-";

        public static readonly String RING_COUPLING = "RING 결합";
        public static readonly String RING_BRANCH = "RING 회로";

        public static readonly String INTERIT_TAPE = "간헐TAP'G: ";
        public static readonly String CONCENT_TAPE = "밀착TAP'G: ";
        public static readonly String QUARTER_TAPE = "분기TAP'G)_";
        public static readonly String CROSS_TAPE = "CROSS TAP'G)_";

        public static readonly String HEAT_TAPE = "내열테잎-";
        public static readonly String PVC_TAPE = "PVC-";
        public static readonly String PE_TAPE = "PE-";
        public static readonly String COTTON_TAPE = "면테잎-";
        public static readonly String LESS_FIVE = "~5Φ)";
        public static readonly String FIVE_BETWEEN_TWENTY = "~5Φ초과~20Φ이하)";
        public static readonly String EXCESS_TWENTY = "20Φ초과)";

        public static readonly String BRANCH_ONE_2 = "HSG(1EA)";
        public static readonly String BRANCH_TWO_2 = "HSG(2EA)";
        public static readonly String BRANCH_THR_2 = "HSG(3EA)";
        public static readonly String BRANCH_FOUR_2 = "HSG(4EA이상)";

        public static readonly String INTERMIT_2 = "간헐";
        public static readonly String CONCENT_2 = "밀집";

        /// <summary>
        /// Members after MAIN take consecutive values in declaration order: NORMAL = 0, IN_TUBE =
        /// 1, MK_TAPE_PVC = 5, MK_TAPE = 7, PVC = 18, CROSS = 33. Inserting or reordering a member
        /// changes the value of every later member.
        /// </summary>
        public enum CstType
        {
            Error = -999,
            Empty = -998,
            MAIN = -1,
            NORMAL,
            IN_TUBE,
            OUT_TUBE,
            IN_PAD,
            Quarter,
            MK_TAPE_PVC,
            MK_TAPE_H,
            MK_TAPE,
            OPT_TAPE,
            BOTH_TAPE,
            W_CLIP_ALONE,
            W_CLIP_BOTH,
            GROMMET,
            JOINT_TAPE,
            SLD_JOINT_TAPE,
            SLD_CUT_OFF,
            LABEL,
            HeatTape,
            PVC,
            PE,
            CS9MM,
            CS19MM,
            STAPE19MM,
            VTAPE19MM,
            FLEECE,
            PET_DR,
            PP_TAPE,
            INTERMIT,
            CONCENT,
            BRANCH_ONE,
            BRANCH_TWO,
            BRANCH_THR,
            BRANCH_FOUR,
            CROSS,
        }

        /// <summary>
        /// Blank lines only group the members; numbering continues through them: PVC = 0, IN_TUBE =
        /// 2, INTERIT_TAPE = 6, HEAT_TAPE = 10, BRANCH_ONE = 17, CONCENT = 22. A member name shared
        /// with CstType usually has a different value, for example IN_TUBE is 1 there and 2 here,
        /// so values must not be converted between the two enums by number.
        /// </summary>
        public enum CstType2
        {
            MAIN = -1,
            PVC,
            KNIT,

            IN_TUBE,
            YELLOW_TAPE,
            RING_COUPLING,
            RING_BRANCH,

            INTERIT_TAPE,
            CONCENT_TAPE,
            QUARTER_TAPE,
            CROSS_TAPE,

            HEAT_TAPE,
            PVC_TAPE,
            PE_TAPE,
            COTTON_TAPE,
            LESS_FIVE,
            FIVE_BETWEEN_TWENTY,
            EXCESS_TWENTY,

            BRANCH_ONE,
            BRANCH_TWO,
            BRANCH_THR,
            BRANCH_FOUR,

            INTERMIT,
            CONCENT,
        }

        
    }
}
