/*
 * Holds one row of wire data as flat properties: circuit and wire identity, size, color,
 * dimension, several matched sets of properties whose names differ by an f or t (or l or r)
 * prefix, and a check flag. Every value is a string except check, so numbers such as the cross
 * section area must be parsed by whoever reads them. The constructor starts each string empty and
 * check false, so no property is null on a new instance.
 */
namespace WiringSystem.Presentor.Management
{
    public class WSubrecords
    {
        public WSubrecords()
        {
            this.cir_no = "";          // Circuit_ID + Pair_ID
            this.w_name = "";          // Wire Name
            this.sq = "";              // (int) Cross Section Area
            this.color = "";           // Wire color
            this.dim = "";             // Dimemsion
            this.lnk_ind = "";

            // Properties that differ only by an f or t prefix, such as fstrip and tstrip, fpc and
            // tpc, or ftml and ttml, are kept side by side, and the class treats both members of
            // each pair the same way.
            this.fstrip = "";
            this.tstrip = "";
            this.fpc = "";
            this.ftml = "";
            this.ftml2 = "";

            this.ftml3 = "";
            this.ttml = "";
            this.ttml2 = "";
            this.ttml3 = "";
            this.tpc = "";

            // fpc1 to fpc5 and tpc1 to tpc5 are numbered slots next to fpc and tpc. Nothing here
            // fills them in order, so any slot may hold text while the others stay empty.
            this.fpc1 = "";
            this.fpc2 = "";
            this.fpc3 = "";
            this.fpc4 = "";
            this.fpc5 = "";

            this.tpc1 = "";
            this.tpc2 = "";
            this.tpc3 = "";
            this.tpc4 = "";
            this.tpc5 = "";

            // l_c_id and l_c_loc pair with r_c_id and r_c_loc, differing only by an l or r prefix.
            this.l_c_id = "";
            this.l_c_loc = "";
            this.r_c_id = "";
            this.r_c_loc = "";

            // mdim1 to mdim4, and m1 to m4 further on, are numbered string slots with no link
            // between them in this class.
            this.mdim1 = "";
            this.mdim2 = "";
            this.mdim3 = "";
            this.mdim4 = "";

            this.tw = "";
            this.sl = "";
            this.sr = "";
            this.m1 = "";
            this.m2 = "";
            this.m3 = "";
            this.m4 = "";
            this.tl = "";
            this.tr = "";
            // check is the only bool property and starts false; CompNumber is the last string and
            // starts empty.
            this.check = false;
            this.CompNumber = "";
        }

        /// <summary>
        /// These auto-properties have no checks: setting null is allowed and replaces the empty
        /// default, so readers cannot count on non-null values once a caller has written to them.
        /// </summary>
        public string cir_no
        {
            get;
            set;
        }
        public string w_name
        {
            get;
            set;
        }
        public string sq
        {
            get;
            set;
        }
        public string color
        {
            get;
            set;
        }
        public string dim
        {
            get;
            set;
        }
        public string lnk_ind
        {
            get;
            set;
        }
        public string fstrip
        {
            get;
            set;
        }
        public string tstrip
        {
            get;
            set;
        }
        public string fpc
        {
            get;
            set;
        }
        public string ftml
        {
            get;
            set;
        }
        public string ftml2
        {
            get;
            set;
        }
        public string ftml3
        {
            get;
            set;
        }
        public string ttml
        {
            get;
            set;
        }
        public string ttml2
        {
            get;
            set;
        }
        public string ttml3
        {
            get;
            set;
        }
        public string tpc
        {
            get;
            set;
        }
        public string fpc1
        {
            get;
            set;
        }
        public string fpc2
        {
            get;
            set;
        }
        public string fpc3
        {
            get;
            set;
        }
        public string fpc4
        {
            get;
            set;
        }

        public string fpc5
        {
            get;
            set;
        }
        public string tpc1
        {
            get;
            set;
        }
        public string tpc2
        {
            get;
            set;
        }
        public string tpc3
        {
            get;
            set;
        }
        public string tpc4
        {
            get;
            set;
        }

        public string tpc5
        {
            get;
            set;
        }

        public string l_c_id
        {
            get;
            set;
        }
        public string l_c_loc
        {
            get;
            set;
        }
        public string r_c_id
        {
            get;
            set;
        }
        public string r_c_loc
        {
            get;
            set;
        }
        public string mdim1
        {
            get;
            set;
        }
        public string mdim2
        {
            get;
            set;
        }
        public string mdim3
        {
            get;
            set;
        }
        public string mdim4
        {
            get;
            set;
        }
        public string tw
        {
            get;
            set;
        }
        public string sl
        {
            get;
            set;
        }
        public string sr
        {
            get;
            set;
        }
        public string m1
        {
            get;
            set;
        }
        public string m2
        {
            get;
            set;
        }
        public string m3
        {
            get;
            set;
        }
        public string m4
        {
            get;
            set;
        }
        public string tl
        {
            get;
            set;
        }
        public string tr
        {
            get;
            set;
        }
        public bool check
        {
            get;
            set;
        }
        public string CompNumber
        {
            get;
            set;
        }
    }
}
