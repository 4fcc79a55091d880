/*
 * Holds one wire record as a flat set of string properties plus a boolean check flag, and
 * separately a set of wire type name constants. WSubrecords has no behaviour beyond its
 * constructor and trivial getters and setters without validation. The constructor sets every
 * string to empty and check to false. WireTypes only exposes const strings for callers to compare
 * or assign.
 */
namespace CircuitDesignPresentor.Create.MFGCrimp
{
    /// <summary>
    /// Every property is a plain get/set over a private backing field, so any value, null included,
    /// is stored as given. Nothing is derived or cross-checked between properties.
    /// </summary>
    public class WSubrecords
    {
        /// <summary>
        /// Starting every string at empty rather than null lets readers compare or concatenate a
        /// property that was never set without a null check. A value becomes null only if a caller
        /// assigns null explicitly.
        /// </summary>
        public WSubrecords()
        {
            this.cir_no = "";
            this.w_name = "";
            this.sq = "";
            this.color = "";
            this.dim = "";
            this.lnk_ind = "";          
            this.fstrip = "";
            this.tstrip = "";
            
            // The fpc, ftml, ftml2, ftml3 group mirrors the ttml, ttml2, ttml3, tpc group below,
            // and both are reset together here.
            this.fpc = "";
            this.ftml = "";
            this.ftml2 = "";
            this.ftml3 = "";

            this.ttml = "";
            this.ttml2 = "";
            this.ttml3 = "";
            this.tpc = "";

            // The numbered sets fpc1 to fpc5 and tpc1 to tpc5 are fixed five-slot groups with no
            // collection behind them, so a sixth value has no place in this record.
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

            // These are two id and location pairs, one with the l_ prefix and one with r_, kept as
            // separate strings.
            this.l_c_id = "";
            this.l_c_loc = "";
            this.r_c_id = "";
            this.r_c_loc = "";

            // mdim1 to mdim4, and m1 to m4 further down, are fixed four-slot groups like the
            // numbered sets above.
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

            // check is the only non-string member and defaults to false. CompNumber is reset to
            // empty like the rest.
            this.check = false;
            this.CompNumber = "";


        }

        /// <summary>
        /// Backing fields follow the same groups and order as the constructor's resets. A field
        /// added here needs a matching line in the constructor, or it starts as null.
        /// </summary>
        private string _cir_no;
        private string _w_name;
        private string _sq;
        private string _color;
        private string _dim;
        private string _lnk_ind;
        private string _fstrip;
        private string _tstrip;

        private string _fpc;
        private string _ftml;
        private string _ftml2;
        private string _ftml3;
 
        private string _ttml;
        private string _ttml2;
        private string _ttml3;
        private string _tpc;
 
        private string _fpc1;
        private string _fpc2;
        private string _fpc3;
        private string _fpc4;
        private string _fpc5;

        private string _tpc1;
        private string _tpc2;
        private string _tpc3;
        private string _tpc4;
        private string _tpc5;

        private string _l_c_id;
        private string _l_c_loc;
        private string _r_c_id;
        private string _r_c_loc;

        private string _mdim1;
        private string _mdim2;
        private string _mdim3;
        private string _mdim4;


        private string _tw;
        private string _sl;
        private string _sr;

        private string _m1;
        private string _m2;
        private string _m3;
        private string _m4;

        private string _tl;
        private string _tr;

        private bool _check;
        private string _CompNumber;


        /// <summary>
        /// Each public name matches its backing field without the leading underscore, so renaming a
        /// property changes the public surface of the record.
        /// </summary>
        public string cir_no
        {
            get { return _cir_no; }
            set { _cir_no = value; }
        }

        public string w_name
        {
            get { return _w_name; }
            set { _w_name = value; }
        }

        public string sq
        {
            get { return _sq; }
            set { _sq = value; }
        }

        public string color
        {
            get { return _color; }
            set { _color = value; }
        }

        public string dim
        {
            get { return _dim; }
            set { _dim = value; }
        }

        public string lnk_ind
        {
            get { return _lnk_ind; }
            set { _lnk_ind = value; }
        }

        public string fstrip
        {
            get { return _fstrip; }
            set { _fstrip = value; }
        }

        public string tstrip
        {
            get { return _tstrip; }
            set { _tstrip = value; }
        }

        public string fpc
        {
            get { return _fpc; }
            set { _fpc = value; }
        }

        public string ftml
        {
            get { return _ftml; }
            set { _ftml = value; }
        }

        public string ftml2
        {
            get { return _ftml2; }
            set { _ftml2 = value; }
        }

        public string ftml3
        {
            get { return _ftml3; }
            set { _ftml3 = value; }
        }

        public string ttml
        {
            get { return _ttml; }
            set { _ttml = value; }
        }

        public string ttml2
        {
            get { return _ttml2; }
            set { _ttml2 = value; }
        }

        public string ttml3
        {
            get { return _ttml3; }
            set { _ttml3 = value; }
        }

        public string tpc
        {
            get { return _tpc; }
            set { _tpc = value; }
        }

        public string fpc1
        {
            get { return _fpc1; }
            set { _fpc1 = value; }
        }

        public string fpc2
        {
            get { return _fpc2; }
            set { _fpc2 = value; }
        }

        public string fpc3
        {
            get { return _fpc3; }
            set { _fpc3 = value; }
        }

        public string fpc4
        {
            get { return _fpc4; }
            set { _fpc4 = value; }
        }

        public string fpc5
        {
            get { return _fpc5; }
            set { _fpc5 = value; }
        }

        public string tpc1
        {
            get { return _tpc1; }
            set { _tpc1 = value; }
        }

        public string tpc2
        {
            get { return _tpc2; }
            set { _tpc2 = value; }
        }

        public string tpc3
        {
            get { return _tpc3; }
            set { _tpc3 = value; }
        }

        public string tpc4
        {
            get { return _tpc4; }
            set { _tpc4 = value; }
        }

        public string tpc5
        {
            get { return _tpc5; }
            set { _tpc5 = value; }
        }
        public string l_c_id
        {
            get { return _l_c_id; }
            set { _l_c_id = value; }
        }

        public string l_c_loc
        {
            get { return _l_c_loc; }
            set { _l_c_loc = value; }
        }

        public string r_c_id
        {
            get { return _r_c_id; }
            set { _r_c_id = value; }
        }

        public string r_c_loc
        {
            get { return _r_c_loc; }
            set { _r_c_loc = value; }
        }

        public string mdim1
        {
            get { return _mdim1; }
            set { _mdim1 = value; }
        } 

        public string mdim2
        {
            get { return _mdim2; }
            set { _mdim2 = value; }
        }

        public string mdim3
        {
            get { return _mdim3; }
            set { _mdim3 = value; }
        }
         
        public string mdim4
        {
            get { return _mdim4; }
            set { _mdim4 = value; }
        }
         
        public string  tw
        {
            get { return _tw; }
            set { _tw = value; }
        }

        public string sl
        {
            get { return _sl; }
            set { _sl = value; }
        }

        public string sr
        {
            get { return _sr; }
            set { _sr = value; }
        }

        public string m1
        {
            get { return _m1; }
            set { _m1 = value; }
        }

        public string m2
        {
            get { return _m2; }
            set { _m2 = value; }
        }

        public string m3
        {
            get { return _m3; }
            set { _m3 = value; }
        }

        public string m4
        {
            get { return _m4; }
            set { _m4 = value; }
        }

        public string tl
        {
            get { return _tl; }
            set { _tl = value; }
        }

        public string tr
        {
            get { return _tr; }
            set { _tr = value; }
        }

        /// <summary>
        /// Being a bool, check can never be null, unlike the string properties.
        /// </summary>
        public bool check
        {
            get { return _check; }
            set { _check = value; }
        }

        public string CompNumber
        {
            get { return _CompNumber; }
            set { _CompNumber = value; }
        }


    }

    /// <summary>
    /// Groups the wire type names as compile-time constants. C# copies const values into calling
    /// assemblies at compile time, so changing one requires rebuilding those callers.
    /// </summary>
    public class WireTypes
    {
        public const string SHIELDCORE_TYPE = "ShieldCore";
        /// <summary>
        /// Twist and Twisted are two separate values, so matching one does not match the other.
        /// </summary>
        public const string TWIST_TYPE = "Twist";
        public const string TWISTED_TYPE = "Twisted";
        public const string PRET_TYPE = "PRET";
        public const string HYBRID_TYPE = "HybridCable";
        public const string ETHERNET_TYPE = "Ethernet";
        public const string GENERAL_JOINT_TYPE = "Joint";
        public const string SHIELD_WIRE_TYPE = "Shield";
        public const string WIRE_SHEATH_TYPE = "WireSheath";

        /// <summary>
        /// The empty constructor adds nothing; the constants are reached through the type name, not
        /// an instance.
        /// </summary>
        public WireTypes()
        {
        }
    }
}
