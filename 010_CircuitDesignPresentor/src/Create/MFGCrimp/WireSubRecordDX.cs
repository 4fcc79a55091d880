/*
 * Holds one flat record of text and numeric values in a single mutable class, with no behaviour
 * beyond storing them. The parameterless constructor seeds every string property with string.Empty
 * and every numeric property with zero, so a new instance can be read field by field without null
 * checks on its strings. Each public property is a plain get/set pair over its own private backing
 * field. No property reads or writes another's field, so values can be set in any order. Nothing
 * validates, trims or converts what callers assign.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.MFGCrimp; (no file declares this namespace)


namespace CircuitDesignPresentor.Create.MFGCrimp
{
    /// <summary>
    /// Declares no Equals, GetHashCode or ToString override, so two instances holding identical
    /// values still compare unequal by reference. A dictionary or set keyed on these objects
    /// matches only the very same instance, and copying a record means assigning each property by
    /// hand.
    /// </summary>
    public class WireSubRecordDX
    {
        /// <summary>
        /// Assigns each property through its setter rather than its field, in the same order the
        /// properties are declared below. The zero assignments only restate the language defaults
        /// for int and double. The string.Empty assignments replace the null that an uninitialised
        /// string field would otherwise hold. A new string property gets null, not an empty string,
        /// unless a matching line is also added here.
        /// </summary>
        public WireSubRecordDX() 
        {
            // Only these constructor defaults keep the strings non-null. The setters accept null,
            // so any string property can become null after construction, and readers should not
            // assume it stays empty or non-null.
            subno = string.Empty;
            cir_no = string.Empty;
            w_name = string.Empty;
            // The int literal 0 widens implicitly to 0.0 for the double-typed sq. The same happens
            // for the four strip values below and for tw_wind_d, tw_wind_t and tw_length further
            // down.
            sq = 0;
            color = string.Empty;
            // dim is int while its neighbour sq is double, so moving a value from sq into dim
            // needs an explicit cast. For example, (int)2.7 stores 2, dropping the fraction toward
            // zero rather than rounding.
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
            // fpc1 to fpc5 and tpc1 to tpc5 are two sets of five independent string slots, kept
            // apart from the unnumbered fpc and tpc. Filling one slot never clears or shifts
            // another, and empty slots stay string.Empty.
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
            // From here on the numeric properties are int, except tw_wind_d, tw_wind_t and
            // tw_length, which are double again.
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
            // j_sym1 to j_sym7 are seven separate string properties with no array or indexer over
            // them. Code that visits all of them must name each one, and a new slot means a new
            // property, field and constructor line.
            j_sym1 = string.Empty;             
            j_sym2 = string.Empty;             
            j_sym3 = string.Empty;             
            j_sym4 = string.Empty;             
            j_sym5 = string.Empty;             
            j_sym6 = string.Empty;             
            j_sym7 = string.Empty;             
            // mdim1 to mdim4 are four independent int slots. Each defaults to 0, so a reader
            // cannot tell an unset slot from one explicitly set to zero.
            mdim1 = 0;             
            mdim2 = 0;             
            mdim3 = 0;             
            mdim4 = 0;             
            w_code = string.Empty;             
            tw = string.Empty;             
            // cir_no1 to cir_no5 sit beside the unnumbered cir_no as six unrelated strings.
            // Assigning cir_no does not fill or check any numbered one.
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
            // lnk_ind holds an int while lnk_ind2 holds a string. Moving a value between them
            // needs an explicit conversion such as ToString or int.TryParse, since C# offers no
            // implicit one.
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
        /// <summary>
        /// Each property's backing field is declared on the line right after the property's closing
        /// brace. The fields have no initialisers, so their starting values come only from the
        /// constructor above.
        /// </summary>
        public string subno
        {
            get { return _subno; }
            set { _subno = value; }
        }
        string _subno;
        public string cir_no
        {
            get { return _cir_no; }
            set { _cir_no = value; }
        }
        string _cir_no;
        public string w_name
        {
            get { return _w_name; }
            set { _w_name = value; }
        }
        string _w_name;
        /// <summary>
        /// sq is double, so it keeps fractional values such as 0.5 exactly as assigned. The class
        /// applies no rounding or range check, and negative values or NaN are stored too.
        /// </summary>
        public double sq
        {
            get { return _sq; }
            set { _sq = value; }
        }
        double _sq;
        public string color
        {
            get { return _color; }
            set { _color = value; }
        }
        string _color;
        public int dim
        {
            get { return _dim; }
            set { _dim = value; }
        }
        int _dim;
        /// <summary>
        /// fstrip, crpfstrip, tstrip and crptstrip are four independent doubles. Setting one never
        /// changes another, so any relation between them is up to callers.
        /// </summary>
        public double fstrip
        {
            get { return _fstrip; }
            set { _fstrip = value; }
        }
        double _fstrip;
        public double crpfstrip
        {
            get { return _crpfstrip; }
            set { _crpfstrip = value; }
        }
        double _crpfstrip;
        public double tstrip
        {
            get { return _tstrip; }
            set { _tstrip = value; }
        }
        double _tstrip;
        public double crptstrip
        {
            get { return _crptstrip; }
            set { _crptstrip = value; }
        }
        double _crptstrip;
        public string fpc
        {
            get { return _fpc; }
            set { _fpc = value; }
        }
        string _fpc;
        public string fsd
        {
            get { return _fsd; }
            set { _fsd = value; }
        }
        string _fsd;
        public string ftml
        {
            get { return _ftml; }
            set { _ftml = value; }
        }
        string _ftml;
        public string crpftml
        {
            get { return _crpftml; }
            set { _crpftml = value; }
        }
        string _crpftml;
        public string jsb
        {
            get { return _jsb; }
            set { _jsb = value; }
        }
        string _jsb;
        public string tsd
        {
            get { return _tsd; }
            set { _tsd = value; }
        }
        string _tsd;
        public string ttml
        {
            get { return _ttml; }
            set { _ttml = value; }
        }
        string _ttml;
        public string crpttml
        {
            get { return _crpttml; }
            set { _crpttml = value; }
        }
        string _crpttml;
        public string tpc
        {
            get { return _tpc; }
            set { _tpc = value; }
        }
        string _tpc;
        public string ftml2
        {
            get { return _ftml2; }
            set { _ftml2 = value; }
        }
        string _ftml2;
        public string ftml3
        {
            get { return _ftml3; }
            set { _ftml3 = value; }
        }
        string _ftml3;
        public string ttml2
        {
            get { return _ttml2; }
            set { _ttml2 = value; }
        }
        string _ttml2;
        public string ttml3
        {
            get { return _ttml3; }
            set { _ttml3 = value; }
        }
        string _ttml3;
        public string fpc1
        {
            get { return _fpc1; }
            set { _fpc1 = value; }
        }
        string _fpc1;
        public string fpc2
        {
            get { return _fpc2; }
            set { _fpc2 = value; }
        }
        string _fpc2;
        public string fpc3
        {
            get { return _fpc3; }
            set { _fpc3 = value; }
        }
        string _fpc3;
        public string fpc4
        {
            get { return _fpc4; }
            set { _fpc4 = value; }
        }
        string _fpc4;
        public string fpc5
        {
            get { return _fpc5; }
            set { _fpc5 = value; }
        }
        string _fpc5;
        
        public string tpc1
        {
            get { return _tpc1; }
            set { _tpc1 = value; }
        }
        string _tpc1;
        public string tpc2
        {
            get { return _tpc2; }
            set { _tpc2 = value; }
        }
        string _tpc2;
        public string tpc3
        {
            get { return _tpc3; }
            set { _tpc3 = value; }
        }
        string _tpc3;
        public string tpc4
        {
            get { return _tpc4; }
            set { _tpc4 = value; }
        }
        string _tpc4;
        public string tpc5
        {
            get { return _tpc5; }
            set { _tpc5 = value; }
        }
        string _tpc5;
        /// <summary>
        /// a_dim and dim_p are int properties separate from dim above. Each holds only what is
        /// assigned to it directly, and none is computed from the others.
        /// </summary>
        public int a_dim
        {
            get { return _a_dim; }
            set { _a_dim = value; }
        }
        int _a_dim;
        public int dim_p
        {
            get { return _dim_p; }
            set { _dim_p = value; }
        }
        int _dim_p;
        public int fw_in
        {
            get { return _fw_in; }
            set { _fw_in = value; }
        }
        int _fw_in;
        public int tw_in
        {
            get { return _tw_in; }
            set { _tw_in = value; }
        }
        int _tw_in;
        public int f_adj
        {
            get { return _f_adj; }
            set { _f_adj = value; }
        }
        int _f_adj;
        public int t_adj
        {
            get { return _t_adj; }
            set { _t_adj = value; }
        }
        int _t_adj;
        public string f_cno
        {
            get { return _f_cno; }
            set { _f_cno = value; }
        }
        string _f_cno;
        public string f_hno
        {
            get { return _f_hno; }
            set { _f_hno = value; }
        }
        string _f_hno;
        /// <summary>
        /// l_c_id, l_c_loc, r_c_id and r_c_loc are plain strings with no link to the group strings
        /// l_c_grp and r_c_grp further down. Keeping them consistent is left to callers.
        /// </summary>
        public string l_c_id
        {
            get { return _l_c_id; }
            set { _l_c_id = value; }
        }
        string _l_c_id;
        public string l_c_loc
        {
            get { return _l_c_loc; }
            set { _l_c_loc = value; }
        }
        string _l_c_loc;
        public string t_cno
        {
            get { return _t_cno; }
            set { _t_cno = value; }
        }
        string _t_cno;
        public string t_hno
        {
            get { return _t_hno; }
            set { _t_hno = value; }
        }
        string _t_hno;
        public string r_c_id
        {
            get { return _r_c_id; }
            set { _r_c_id = value; }
        }
        string _r_c_id;
        public string r_c_loc
        {
            get { return _r_c_loc; }
            set { _r_c_loc = value; }
        }
        string _r_c_loc;
        public string ad
        {
            get { return _ad; }
            set { _ad = value; }
        }
        string _ad;
        public string acir_no
        {
            get { return _acir_no; }
            set { _acir_no = value; }
        }
        string _acir_no;
        public string bd
        {
            get { return _bd; }
            set { _bd = value; }
        }
        string _bd;
        public string bcir_no
        {
            get { return _bcir_no; }
            set { _bcir_no = value; }
        }
        string _bcir_no;
        public string asc_g
        {
            get { return _asc_g; }
            set { _asc_g = value; }
        }
        string _asc_g;
        public string j_sym1
        {
            get { return _j_sym1; }
            set { _j_sym1 = value; }
        }
        string _j_sym1;
        public string j_sym2
        {
            get { return _j_sym2; }
            set { _j_sym2 = value; }
        }
        string _j_sym2;
        
        public string j_sym3
        {
            get { return _j_sym3; }
            set { _j_sym3 = value; }
        }
        string _j_sym3;
        public string j_sym4
        {
            get { return _j_sym4; }
            set { _j_sym4 = value; }
        }
        string _j_sym4;
        public string j_sym5
        {
            get { return _j_sym5; }
            set { _j_sym5 = value; }
        }
        string _j_sym5;
        public string j_sym6
        {
            get { return _j_sym6; }
            set { _j_sym6 = value; }
        }
        string _j_sym6;
        public string j_sym7
        {
            get { return _j_sym7; }
            set { _j_sym7 = value; }
        }
        string _j_sym7;
        public int mdim1
        {
            get { return _mdim1; }
            set { _mdim1 = value; }
        }
        int _mdim1;
        public int mdim2
        {
            get { return _mdim2; }
            set { _mdim2 = value; }
        }
        int _mdim2;
        public int mdim3
        {
            get { return _mdim3; }
            set { _mdim3 = value; }
        }
        int _mdim3;
        public int mdim4
        {
            get { return _mdim4; }
            set { _mdim4 = value; }
        }
        int _mdim4;
        public string w_code
        {
            get { return _w_code; }
            set { _w_code = value; }
        }
        string _w_code;
        public string tw
        {
            get { return _tw; }
            set { _tw = value; }
        }
        string _tw;
        public string cir_no1
        {
            get { return _cir_no1; }
            set { _cir_no1 = value; }
        }
        string _cir_no1;
        public string cir_no2
        {
            get { return _cir_no2; }
            set { _cir_no2 = value; }
        }
        string _cir_no2;
        public string cir_no3
        {
            get { return _cir_no3; }
            set { _cir_no3 = value; }
        }
        string _cir_no3;
        
        public string cir_no4
        {
            get { return _cir_no4; }
            set { _cir_no4 = value; }
        }
        string _cir_no4;
        
        public string cir_no5
        {
            get { return _cir_no5; }
            set { _cir_no5 = value; }
        }
        string _cir_no5;
        /// <summary>
        /// sl, sr, m1 to m4, tl, tr, cutstl, cutstr and m_str are eleven int properties with no
        /// computed relation. For example, setting sl to 5 leaves cutstl at whatever it held
        /// before.
        /// </summary>
        public int sl
        {
            get { return _sl; }
            set { _sl = value; }
        }
        int _sl;
        public int sr
        {
            get { return _sr; }
            set { _sr = value; }
        }
        int _sr;
        public int m1
        {
            get { return _m1; }
            set { _m1 = value; }
        }
        int _m1;
        public int m2
        {
            get { return _m2; }
            set { _m2 = value; }
        }
        int _m2;
        public int m3
        {
            get { return _m3; }
            set { _m3 = value; }
        }
        int _m3;
        public int m4
        {
            get { return _m4; }
            set { _m4 = value; }
        }
        int _m4;
        public int  tl
        {
            get { return _tl; }
            set { _tl = value; }
        }
        int _tl;
        public int tr
        {
            get { return _tr; }
            set { _tr = value; }
        }
        int _tr;
        public int cutstl
        {
            get { return _cutstl; }
            set { _cutstl = value; }
        }
        int _cutstl;
        public int cutstr
        {
            get { return _cutstr; }
            set { _cutstr = value; }
        }
        int _cutstr;
        public int m_str
        {
            get { return _m_str; }
            set { _m_str = value; }
        }
        int _m_str;
        public string opt_code
        {
            get { return _opt_code; }
            set { _opt_code = value; }
        }
        string _opt_code;
        public string grpno
        {
            get { return _grpno; }
            set { _grpno = value; }
        }
        string _grpno;
        public string l_c_grp
        {
            get { return _l_c_grp; }
            set { _l_c_grp = value; }
        }
        string _l_c_grp;
        public string r_c_grp
        {
            get { return _r_c_grp; }
            set { _r_c_grp = value; }
        }
        string _r_c_grp;
        /// <summary>
        /// fjdim and tjdim are strings, unlike the int-typed dim, a_dim and mdim values. Any
        /// arithmetic on them needs parsing by the caller, and the empty default does not parse as
        /// a number.
        /// </summary>
        public string fjdim
        {
            get { return _fjdim; }
            set { _fjdim = value; }
        }
        string _fjdim;
        public string tjdim
        {
            get { return _tjdim; }
            set { _tjdim = value; }
        }
        string _tjdim;
        public string fjcd
        {
            get { return _fjcd; }
            set { _fjcd = value; }
        }
        string _fjcd;
        public string tjcd
        {
            get { return _tjcd; }
            set { _tjcd = value; }
        }
        string _tjcd;
        /// <summary>
        /// ftcnt and ttcnt are ints that the class never updates itself. For example, filling ftml2
        /// and ftml3 leaves ftcnt at 0 unless the caller also sets it.
        /// </summary>
        public int ftcnt
        {
            get { return _ftcnt; }
            set { _ftcnt = value; }
        }
        int _ftcnt;
        public int ttcnt
        {
            get { return _ttcnt; }
            set { _ttcnt = value; }
        }
        int _ttcnt;
        public string rf1
        {
            get { return _rf1; }
            set { _rf1 = value; }
        }
        string _rf1;
        public int lnk_ind
        {
            get { return _lnk_ind; }
            set { _lnk_ind = value; }
        }
        int _lnk_ind;
        public string lnk_ind2
        {
            get { return _lnk_ind2; }
            set { _lnk_ind2 = value; }
        }
        string _lnk_ind2;
        /// <summary>
        /// tw_wind_d and tw_wind_t are doubles, while tw_core, the property after them, is int.
        /// Assigning a fractional value to tw_core needs an explicit cast that truncates.
        /// </summary>
        public double tw_wind_d
        {
            get { return _tw_wind_d; }
            set { _tw_wind_d = value; }
        }
        double _tw_wind_d;
        public double tw_wind_t
        {
            get { return _tw_wind_t; }
            set { _tw_wind_t = value; }
        }
        double _tw_wind_t;
        public int tw_core
        {
            get { return _tw_core; }
            set { _tw_core = value; }
        }
        int _tw_core;
        /// <summary>
        /// tw_length is double, but tw_non_l, tw_non_r, tw_bfr and tw_aft below are int. Comparing
        /// or combining them in arithmetic promotes the int to double.
        /// </summary>
        public double tw_length
        {
            get { return _tw_length; }
            set { _tw_length = value; }
        }
        double _tw_length;
        public string hcbl
        {
            get { return _hcbl; }
            set { _hcbl = value; }
        }
        string _hcbl;
        public string hangger
        {
            get { return _hangger; }
            set { _hangger = value; }
        }
        string _hangger;
        public string ecn_no
        {
            get { return _ecn_no; }
            set { _ecn_no = value; }
        }
        string _ecn_no;
        public int tw_non_l
        {
            get { return _tw_non_l; }
            set { _tw_non_l = value; }
        }
        int _tw_non_l;
        public int tw_non_r
        {
            get { return _tw_non_r; }
            set { _tw_non_r = value; }
        }
        int _tw_non_r;
        public int tw_bfr
        {
            get { return _tw_bfr; }
            set { _tw_bfr = value; }
        }
        int _tw_bfr;
        public int tw_aft
        {
            get { return _tw_aft; }
            set { _tw_aft = value; }
        }
        int _tw_aft;
        /// <summary>
        /// OEM is the only property whose backing field is not its own name with a leading
        /// underscore. Its field is _oem, so renaming either side means updating both the getter
        /// and the setter.
        /// </summary>
        public string OEM
        {
            get { return _oem; }
            set { _oem = value; }
        }
        string _oem;
        /// <summary>
        /// tw_l and tw_r are strings, unlike the int-typed tw_non_l and tw_non_r above. The two
        /// pairs are independent and are not converted into each other.
        /// </summary>
        public string tw_l
        {
            get { return _tw_l; }
            set { _tw_l = value; }
        }
        string _tw_l;
        public string tw_r
        {
            get { return _tw_r; }
            set { _tw_r = value; }
        }
        string _tw_r;
        public string ts
        {
            get { return _ts; }
            set { _ts = value; }
        }
        string _ts;
        /// <summary>
        /// Nothing in the class makes uniqueId distinct across instances. It starts empty like the
        /// other strings and holds whatever the caller assigns, duplicates included.
        /// </summary>
        public string uniqueId
        {
            get { return _uniqueId; }
            set { _uniqueId = value; }
        }
        string _uniqueId;

        /// <summary>
        /// prjCode and grpCode are the last two values the constructor sets to string.Empty. Like
        /// every other property, they have no dependency on the others.
        /// </summary>
        public string prjCode
        {
            get { return _prjCode; }
            set { _prjCode = value; }
        }
        string _prjCode;
        /// <summary>
        /// grpCode and the earlier grpno are separate properties with separate fields. Setting one
        /// never changes the other, so callers that need both must assign both.
        /// </summary>
        public string grpCode
        {
            get { return _grpCode; }
            set { _grpCode = value; }
        }
        string _grpCode;
    }
}
