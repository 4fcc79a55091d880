/*
 * Numbers cost categories with explicit values that run without gaps from UnKnown at 799 to
 * BOXRETR at 864, 66 members in all.
 */
namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    public enum CostCategory
    {
        /// <summary>
        /// UnKnown sits one below WIRE; casting an int outside 799 to 864 gives an unnamed value,
        /// not UnKnown, because enum casts do not check range.
        /// </summary>
        UnKnown = 799,

        WIRE = 800,
        WIRE_ABAG = 801,
        WIRE_ABAGS = 802,
        WIRE_ABAG_T2 = 803,
        WIRE_ABAG_T3 = 804,
        WIRE_ABAG_T4 = 805,
        WIRE_ABAG_T5 = 806,
        WIRE_ABAG_S1 = 807,
        WIRE_ABAG_S2 = 808,
        WIRE_ABAG_S3 = 809,
        WIRE_ABAG_S4 = 810,
        WIRE_ABAG_S5 = 811,
        WIRE_T2 = 812,
        WIRE_T3 = 813,
        WIRE_T4 = 814,
        WIRE_T5 = 815,
        WIRE_S1 = 816,
        WIRE_S2 = 817,
        WIRE_S3 = 818,
        WIRE_S4 = 819,
        WIRE_S5 = 820,

        HSG = 821,
        HRETR = 822,
        TML = 823,
        RTML = 824,
        W_SEAL = 825,
        B_SEAL = 826,

        BOX = 827,
        PROTR = 828,
        COVER = 829,

        HSC = 830,
        HMT = 831,
        C_CLIP = 832,
        SHORTBAR = 833,

        B_CABLE = 834, //B-Cable
        GROMT = 835,
        OIL_GROMT = 836,

        DIODE = 837,
        FUSE = 838,
        RELAY = 839,

        P_TUBE = 840,
        C_TUBE = 841,
        TP_PVCA = 842,
        TP_PVCB = 843,
        TP_A = 844,
        TP_B = 845,
        TP_CROSS = 846,
        TP_T = 847,
        /// <summary>
        /// Korean identifiers are legal C# names, and ToString and Enum.Parse use them exactly as
        /// written, so matching by name needs these exact characters.
        /// </summary>
        TP_식별 = 848,
        TP_GROMT = 849,
        TP_BOTHSIDE = 850,

        CS_PAD = 851,
        V_SHEET = 852,
        H_PAD = 853,
        GREASE = 854,
        LEVER = 855,
        ETC = 856,

        SLEEVE = 857,
        S_TML = 858,

        TP_SJ = 859,
        /// <summary>
        /// U_CAP (860) and UCAP (861) are separate members, so parsing by name tells them apart.
        /// </summary>
        U_CAP = 860,
        UCAP = 861,
        TP_천T = 862,

        EARTH = 863,
        BOXRETR = 864
    }
}
