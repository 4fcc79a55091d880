/*
 * Holds one sub row in typed form: sq is a double and a_dim is an int, while the other columns,
 * mdim1 to mdim4 included, stay strings.
 */
namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Sup 2차원 정리를 위한 클래스
    /// </summary>
    public class cstSUBData
    {
        public string PartNumber { get; set; }
        public string cir_no { get; set; }
        public string w_name { get; set; }
        /// <summary>
        /// sq and a_dim default to 0 when unset, so a zero cannot be told apart from a missing
        /// value.
        /// </summary>
        public double sq { get; set; }
        public int a_dim { get; set; }
        public string l_c_loc { get; set; }
        public string f_hno { get; set; }
        public string r_c_loc { get; set; }
        public string t_hno { get; set; }
        public string ftml { get; set; }
        public string ttml { get; set; }
        public string tw { get; set; }
        /// <summary>
        /// cir_no1 to cir_no5 and j_sym1 to j_sym7 are numbered slots; any slot that is not set
        /// stays null.
        /// </summary>
        public string cir_no1 { get; set; }
        public string cir_no2 { get; set; }
        public string cir_no3 { get; set; }
        public string cir_no4 { get; set; }
        public string cir_no5 { get; set; }
        public string fpc { get; set; }
        public string tpc { get; set; }
        public string jsb { get; set; }
        public string j_sym1 { get; set; }
        public string j_sym2 { get; set; }
        public string j_sym3 { get; set; }
        public string j_sym4 { get; set; }
        public string j_sym5 { get; set; }
        public string j_sym6 { get; set; }
        public string j_sym7 { get; set; }
        /// <summary>
        /// These are strings here but ints in compareSubMdim, so values moving between the two need
        /// parsing.
        /// </summary>
        public string mdim1 { get; set; }
        public string mdim2 { get; set; }
        public string mdim3 { get; set; }
        public string mdim4 { get; set; }
    }
}
