/*
 * Plain record of text fields plus one boolean flag, with no behaviour: the constructor sets each
 * string to an empty string and check to false, so a new instance never holds a null string.
 */
namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public class WSubrecords
    {
        /// <summary>
        /// Because every string starts empty, code can concatenate or compare any field of a fresh
        /// record without a null check; each value stays empty until a caller assigns it.
        /// </summary>
        public WSubrecords()
        {
            cir_no = "";
            w_name = "";
            sq = "";
            color = "";
            dim = "";
            lnk_ind = "";
            fstrip = "";
            tstrip = "";
            fpc = "";
            ftml = "";
            ftml2 = "";
            ftml3 = "";
            ttml = "";
            ttml2 = "";
            ttml3 = "";
            tpc = "";
            fpc1 = "";
            fpc2 = "";
            fpc3 = "";
            fpc4 = "";
            fpc5 = "";
            tpc1 = "";
            tpc2 = "";
            tpc3 = "";
            tpc4 = "";
            tpc5 = "";
            l_c_id = "";
            l_c_loc = "";
            r_c_id = "";
            r_c_loc = "";
            mdim1 = "";
            mdim2 = "";
            mdim3 = "";
            mdim4 = "";
            tw = "";
            sl = "";
            sr = "";
            m1 = "";
            m2 = "";
            m3 = "";
            m4 = "";
            tl = "";
            tr = "";
            check = false;
            CompNumber = "";
        }
        public string cir_no { get; set; }
        public string w_name { get; set; }
        public string sq { get; set; }
        public string color { get; set; }
        /// <summary>
        /// dim, mdim1..mdim4, sl, sr, m1..m4, tl and tr are strings here but ints in
        /// WireSubRecordDX, where sq is a double, so moving values between the two types needs
        /// parsing and formatting.
        /// </summary>
        public string dim { get; set; }
        /// <summary>
        /// lnk_ind is a string here but an int in WireSubRecordDX.
        /// </summary>
        public string lnk_ind { get; set; }
        public string fstrip { get; set; }
        public string tstrip { get; set; }
        public string fpc { get; set; }
        public string ftml { get; set; }
        public string ftml2 { get; set; }
        public string ftml3 { get; set; }
        public string ttml { get; set; }
        public string ttml2 { get; set; }
        public string ttml3 { get; set; }
        public string tpc { get; set; }
        /// <summary>
        /// fpc1..fpc5 and tpc1..tpc5 are five fixed slots each, with no count field; an unused slot
        /// is simply an empty string.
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
        public string l_c_id { get; set; }
        public string l_c_loc { get; set; }
        public string r_c_id { get; set; }
        public string r_c_loc { get; set; }
        public string mdim1 { get; set; }
        public string mdim2 { get; set; }
        public string mdim3 { get; set; }
        public string mdim4 { get; set; }
        public string tw { get; set; }
        public string sl { get; set; }
        public string sr { get; set; }
        public string m1 { get; set; }
        public string m2 { get; set; }
        public string m3 { get; set; }
        public string m4 { get; set; }
        public string tl { get; set; }
        public string tr { get; set; }
        /// <summary>
        /// check is the only non-string member and starts false.
        /// </summary>
        public bool check { get; set; }
        public string CompNumber { get; set; }
    }   // public class WSubrecords
}   // namespace CircuitDesignPresentor.Create.MFGCrimp
