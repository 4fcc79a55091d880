/*
 * Flat record of one wire sub-record's values with no behaviour: text members are strings, and
 * numeric ones are int or double. The constructor sets every string to string.Empty and every
 * number to 0, so a new instance holds no nulls. No member is computed from another, and nothing
 * checks ranges or formats. Several names also appear in WSubrecords, where they are all strings
 * except check.
 */
namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public class WireSubRecordDX
    {
        /// <summary>
        /// These are defaults only: a 0 in a numeric member cannot be told apart from one never
        /// assigned, while an empty string marks an unset text member.
        /// </summary>
        public WireSubRecordDX()
        {
            subno = string.Empty;
            cir_no = string.Empty;
            w_name = string.Empty;
            sq = 0;
            color = string.Empty;
            dim = 0;
            fstrip = 0;
            crpfstrip = 0;
            tstrip = 0;
            crptstrip = 0;
            fpc = string.Empty;
            fsd = string.Empty;
            ftml = string.Empty;
            crpftml = string.Empty;
            jsb = string.Empty;
            tsd = string.Empty;
            ttml = string.Empty;
            crpttml = string.Empty;
            tpc = string.Empty;
            ftml2 = string.Empty;
            ftml3 = string.Empty;
            ttml2 = string.Empty;
            ttml3 = string.Empty;
            fpc1 = string.Empty;
            fpc2 = string.Empty;
            fpc3 = string.Empty;
            fpc4 = string.Empty;
            fpc5 = string.Empty;
            tpc1 = string.Empty;
            tpc2 = string.Empty;
            tpc3 = string.Empty;
            tpc4 = string.Empty;
            tpc5 = string.Empty;
            a_dim = 0;
            dim_p = 0;
            fw_in = 0;
            tw_in = 0;
            f_adj = 0;
            t_adj = 0;
            f_cno = string.Empty;
            f_hno = string.Empty;
            l_c_id = string.Empty;
            l_c_loc = string.Empty;
            t_cno = string.Empty;
            t_hno = string.Empty;
            r_c_id = string.Empty;
            r_c_loc = string.Empty;
            ad = string.Empty;
            acir_no = string.Empty;
            bd = string.Empty;
            bcir_no = string.Empty;
            asc_g = string.Empty;
            j_sym1 = string.Empty;
            j_sym2 = string.Empty;
            j_sym3 = string.Empty;
            j_sym4 = string.Empty;
            j_sym5 = string.Empty;
            j_sym6 = string.Empty;
            j_sym7 = string.Empty;
            mdim1 = 0;
            mdim2 = 0;
            mdim3 = 0;
            mdim4 = 0;
            w_code = string.Empty;
            tw = string.Empty;
            cir_no1 = string.Empty;
            cir_no2 = string.Empty;
            cir_no3 = string.Empty;
            cir_no4 = string.Empty;
            cir_no5 = string.Empty;
            sl = 0;
            sr = 0;
            m1 = 0;
            m2 = 0;
            m3 = 0;
            m4 = 0;
            tl = 0;
            tr = 0;
            cutstl = 0;
            cutstr = 0;
            m_str = 0;
            opt_code = string.Empty;
            grpno = string.Empty;
            l_c_grp = string.Empty;
            r_c_grp = string.Empty;
            fjdim = string.Empty;
            tjdim = string.Empty;
            fjcd = string.Empty;
            tjcd = string.Empty;
            ftcnt = 0;
            ttcnt = 0;
            rf1 = string.Empty;
            lnk_ind = 0;
            lnk_ind2 = string.Empty;
            tw_wind_d = 0;
            tw_wind_t = 0;
            tw_core = 0;
            tw_length = 0;
            hcbl = string.Empty;
            hangger = string.Empty;
            ecn_no = string.Empty;
            tw_non_l = 0;
            tw_non_r = 0;
            tw_bfr = 0;
            tw_aft = 0;
            OEM = string.Empty;
            tw_l = string.Empty;
            tw_r = string.Empty;
            ts = string.Empty;
            uniqueId = string.Empty;
            prjCode = string.Empty;
            grpCode = string.Empty;
        }
        public string subno { get; set; }
        public string cir_no { get; set; }
        public string w_name { get; set; }
        /// <summary>
        /// sq is a double, so fractional values such as 0.5 are kept; in WSubrecords the same name
        /// is a string.
        /// </summary>
        public double sq { get; set; }
        public string color { get; set; }
        /// <summary>
        /// dim is an int, as are a_dim and dim_p further down; assigning a double to them needs an
        /// explicit cast that drops the fraction, so 12.7 becomes 12.
        /// </summary>
        public int dim { get; set; }
        /// <summary>
        /// The four strip values are doubles, unlike most numeric members here.
        /// </summary>
        public double fstrip { get; set; }
        public double crpfstrip { get; set; }
        public double tstrip { get; set; }
        public double crptstrip { get; set; }
        public string fpc { get; set; }
        public string fsd { get; set; }
        public string ftml { get; set; }
        public string crpftml { get; set; }
        public string jsb { get; set; }
        public string tsd { get; set; }
        public string ttml { get; set; }
        public string crpttml { get; set; }
        public string tpc { get; set; }
        /// <summary>
        /// ftml2, ftml3, ttml2 and ttml3 are extra string slots alongside ftml and ttml, declared
        /// after tpc rather than next to them.
        /// </summary>
        public string ftml2 { get; set; }
        public string ftml3 { get; set; }
        public string ttml2 { get; set; }
        public string ttml3 { get; set; }
        /// <summary>
        /// fpc1..fpc5 and tpc1..tpc5 are five fixed slots each, with no count; an unused slot is an
        /// empty string.
        /// </summary>
        public string fpc1 { get; set; }
        public string fpc2 { get; set; }
        public string fpc3 { get; set; }
        public string fpc4 { get; set; }
        public string fpc5 { get; set; }
        public string tpc1 { get; set; }
        public string tpc2 { get; set; }
        public string tpc3 { get; set; }
        public string tpc4 { get; set; }
        public string tpc5 { get; set; }
        public int a_dim { get; set; }
        public int dim_p { get; set; }
        /// <summary>
        /// Integer members defaulting to 0; this type places no limit on their sign or size.
        /// </summary>
        public int fw_in { get; set; }
        public int tw_in { get; set; }
        public int f_adj { get; set; }
        public int t_adj { get; set; }
        /// <summary>
        /// The f_ and t_ members come in parallel pairs, as do l_c_id, l_c_loc and l_c_grp against
        /// r_c_id, r_c_loc and r_c_grp further down.
        /// </summary>
        public string f_cno { get; set; }
        public string f_hno { get; set; }
        public string l_c_id { get; set; }
        public string l_c_loc { get; set; }
        public string t_cno { get; set; }
        public string t_hno { get; set; }
        public string r_c_id { get; set; }
        public string r_c_loc { get; set; }
        public string ad { get; set; }
        public string acir_no { get; set; }
        public string bd { get; set; }
        public string bcir_no { get; set; }
        public string asc_g { get; set; }
        /// <summary>
        /// Seven fixed string slots, j_sym1..j_sym7; nothing here limits which of them are filled.
        /// </summary>
        public string j_sym1 { get; set; }
        public string j_sym2 { get; set; }
        public string j_sym3 { get; set; }
        public string j_sym4 { get; set; }
        public string j_sym5 { get; set; }
        public string j_sym6 { get; set; }
        public string j_sym7 { get; set; }
        /// <summary>
        /// mdim1..mdim4 are ints here but strings in WSubrecords.
        /// </summary>
        public int mdim1 { get; set; }
        public int mdim2 { get; set; }
        public int mdim3 { get; set; }
        public int mdim4 { get; set; }
        public string w_code { get; set; }
        public string tw { get; set; }
        /// <summary>
        /// Five fixed string slots next to the single cir_no at the top.
        /// </summary>
        public string cir_no1 { get; set; }
        public string cir_no2 { get; set; }
        public string cir_no3 { get; set; }
        public string cir_no4 { get; set; }
        public string cir_no5 { get; set; }
        /// <summary>
        /// sl, sr, m1..m4, tl and tr are ints here and strings in WSubrecords, so copying between
        /// the two needs parsing.
        /// </summary>
        public int sl { get; set; }
        public int sr { get; set; }
        public int m1 { get; set; }
        public int m2 { get; set; }
        public int m3 { get; set; }
        public int m4 { get; set; }
        public int tl { get; set; }
        public int tr { get; set; }
        public int cutstl { get; set; }
        public int cutstr { get; set; }
        public int m_str { get; set; }
        public string opt_code { get; set; }
        public string grpno { get; set; }
        public string l_c_grp { get; set; }
        public string r_c_grp { get; set; }
        public string fjdim { get; set; }
        public string tjdim { get; set; }
        public string fjcd { get; set; }
        public string tjcd { get; set; }
        public int ftcnt { get; set; }
        public int ttcnt { get; set; }
        public string rf1 { get; set; }
        /// <summary>
        /// lnk_ind is an int here but a string in WSubrecords; lnk_ind2 beside it is a string.
        /// </summary>
        public int lnk_ind { get; set; }
        public string lnk_ind2 { get; set; }
        /// <summary>
        /// tw_wind_d, tw_wind_t and tw_length are doubles, while tw_core and the other numeric tw_
        /// members below are ints.
        /// </summary>
        public double tw_wind_d { get; set; }
        public double tw_wind_t { get; set; }
        public int tw_core { get; set; }
        public double tw_length { get; set; }
        public string hcbl { get; set; }
        public string hangger { get; set; }
        public string ecn_no { get; set; }
        public int tw_non_l { get; set; }
        public int tw_non_r { get; set; }
        public int tw_bfr { get; set; }
        public int tw_aft { get; set; }
        public string OEM { get; set; }
        public string tw_l { get; set; }
        public string tw_r { get; set; }
        public string ts { get; set; }
        /// <summary>
        /// uniqueId starts empty; unlike HarnessSymbol, nothing here generates an id, so it stays
        /// empty until assigned.
        /// </summary>
        public string uniqueId { get; set; }
        public string prjCode { get; set; }
        public string grpCode { get; set; }
    }   // public class WireSubRecordDX
}   // namespace CircuitDesignPresentor.Create.MFGCrimp
