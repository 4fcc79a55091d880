/*
 * Holds one row of sub data for comparison: Part_no and Result sit beside many columns, each a
 * plain string property with no logic or validation, so numeric columns stay as text here.
 */
namespace WiringSystem.Presentor.Bom
{
    public class CompareSUBData
    {
        public string Part_no { get; set; }
        /// <summary>
        /// Result is free text; nothing in this type restricts its values or ties it to the other
        /// columns.
        /// </summary>
        public string Result { get; set; }
        public string subno { get; set; }
        public string cir_no { get; set; }
        public string w_name { get; set; }
        public string sq { get; set; }
        public string color { get; set; }
        public string dim { get; set; }
        /// <summary>
        /// Columns such as tw_length, dim, a_dim and sq are strings here, while cstSUBData keeps sq
        /// as a double and a_dim as an int, so values moving between the two need parsing.
        /// </summary>
        public string tw_length { get; set; }
        public string fstrip { get; set; }
        public string crpfstrip { get; set; }
        public string tstrip { get; set; }
        public string crptstrip { get; set; }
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
        /// ftml, ftml2 and ftml3 and ttml, ttml2 and ttml3 form parallel numbered sets; any slot
        /// that is not set stays null.
        /// </summary>
        public string ftml2 { get; set; }
        public string ftml3 { get; set; }
        public string ttml2 { get; set; }
        public string ttml3 { get; set; }
        /// <summary>
        /// fpc1 to fpc5 mirror tpc1 to tpc5 below, next to the unnumbered fpc and tpc.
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
        public string a_dim { get; set; }
        public string dim_p { get; set; }
        public string fw_in { get; set; }
        public string tw_in { get; set; }
        public string f_adj { get; set; }
        public string t_adj { get; set; }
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
        /// <summary>
        /// j_sym1 to j_sym7, and cir_no1 to cir_no5 further down, are numbered slots with no count
        /// field, so which ones are filled can only be told from their values.
        /// </summary>
        public string j_sym1 { get; set; }
        public string j_sym2 { get; set; }
        public string j_sym3 { get; set; }
        public string j_sym4 { get; set; }
        public string j_sym5 { get; set; }
        public string j_sym6 { get; set; }
        public string j_sym7 { get; set; }
        /// <summary>
        /// mdim1 to mdim4 are strings here but ints in compareSubMdim.
        /// </summary>
        public string mdim1 { get; set; }
        public string mdim2 { get; set; }
        public string mdim3 { get; set; }
        public string mdim4 { get; set; }
        public string w_code { get; set; }
        public string tw { get; set; }
        public string cir_no1 { get; set; }
        public string cir_no2 { get; set; }
        public string cir_no3 { get; set; }
        public string cir_no4 { get; set; }
        public string cir_no5 { get; set; }
        public string sl { get; set; }
        public string sr { get; set; }
        public string m1 { get; set; }
        public string m2 { get; set; }
        public string m3 { get; set; }
        public string m4 { get; set; }
        public string tl { get; set; }
        public string tr { get; set; }
        public string cutstl { get; set; }
        public string cutstr { get; set; }
        public string m_str { get; set; }
        public string opt_code { get; set; }
        public string grpno { get; set; }
        public string l_c_grp { get; set; }
        public string r_c_grp { get; set; }
        public string fjdim { get; set; }
        public string tjdim { get; set; }
        public string fjcd { get; set; }
        public string tjcd { get; set; }
        public string ftcnt { get; set; }
        public string ttcnt { get; set; }
        public string rf1 { get; set; }
        public string lnk_ind { get; set; }
        public string tw_wind_d { get; set; }
        public string tw_wind_t { get; set; }
        public string tw_core { get; set; }
        /// <summary>
        /// A plain string; this type does nothing to keep it unique.
        /// </summary>
        public string uniqueId { get; set; }

        /// <summary>
        /// Sets nothing, so every property starts null rather than empty.
        /// </summary>
        public CompareSUBData() { }


    }     
}
