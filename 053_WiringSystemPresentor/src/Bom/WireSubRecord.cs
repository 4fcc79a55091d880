namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Full per-wire record behind the grid. The constructor gives every member a known value, so
    /// code that binds or reads a fresh record never meets a null string.
    /// </summary>
    public class WireSubRecordDX
    {
        /// <summary>
        /// SubPart Number
        /// </summary>
        public string subno { get; set; }
        /// <summary>
        /// Wire Mark
        /// </summary>
        public string cir_no { get; set; }
        public string w_name { get; set; }
        /// <summary>
        /// Wire Gauge (Size in mm)
        /// </summary>
        public double sq { get; set; }
        /// <summary>
        /// Wire Color
        /// </summary>
        public string color { get; set; }
        /// <summary>
        /// Core Size
        /// </summary>
        public int dim { get; set; }
        /// <summary>
        /// From Strip(S)
        /// </summary>
        public double fstrip { get; set; }
        /// <summary>
        /// From Strip(C)
        /// </summary>
        public double crpfstrip { get; set; }
        /// <summary>
        /// To Strip (S)
        /// </summary>
        public double tstrip { get; set; }
        /// <summary>
        /// To Strip (C)
        /// </summary>
        public double crptstrip { get; set; }
        /// <summary>
        /// From End Processing Code
        /// </summary>
        public string fpc { get; set; }
        /// <summary>
        /// From Fold,Rubber,Twist,Soldering Times
        /// </summary>
        public string fsd { get; set; }
        /// <summary>
        /// From Main Terminal 
        /// </summary>
        public string ftml { get; set; }
        /// <summary>
        /// <para>From Main Terminal(S)</para>
        /// </summary>
        public string crpftml { get; set; }
        /// <summary>
        /// Shield/Braiding Code
        /// </summary>
        public string jsb { get; set; }
        /// <summary>
        /// To End Processing Code
        /// </summary>
        public string tsd { get; set; }
        /// <summary>
        /// To Main Terminal Code
        /// </summary>
        public string ttml { get; set; }
        /// <summary>
        /// To Main Terminal Code(Crimp)
        /// </summary>
        public string crpttml { get; set; }
        /// <summary>
        /// To End Processing Code
        /// </summary>
        public string tpc { get; set; }
        /// <summary>
        /// From Auxiliary Terminal 1
        /// </summary>
        public string ftml2 { get; set; }
        /// <summary>
        /// From Auxiliary Terminal 2
        /// </summary>
        public string ftml3 { get; set; }
        /// <summary>
        /// To Auxiliary Terminal 1
        /// </summary>
        public string ttml2 { get; set; }
        /// <summary>
        /// To Auxiliary Terminal 2
        /// </summary>
        public string ttml3 { get; set; }
        /// <summary>
        /// From 2nd End Processing Code
        /// </summary>
        public string fpc1 { get; set; }
        /// <summary>
        /// From 3rd End Processing Code
        /// </summary>
        public string fpc2 { get; set; }
        /// <summary>
        /// From 4th End Processing Code
        /// </summary>
        public string fpc3 { get; set; }
        /// <summary>
        /// From 5th End Processing Code
        /// </summary>
        public string fpc4 { get; set; }
        public string fpc5 { get; set; }
        /// <summary>
        /// To 2nd End Processing Code
        /// </summary>
        public string tpc1 { get; set; }
        /// <summary>
        ///  To 3rd End Processing Code
        /// </summary>
        public string tpc2 { get; set; }
        /// <summary>
        /// To 4th End Processing Code
        /// </summary>
        public string tpc3 { get; set; }
        /// <summary>
        /// To 5th End Processing Code
        /// </summary>
        public string tpc4 { get; set; }
        public string tpc5 { get; set; }
        public int a_dim { get; set; }
        public int dim_p { get; set; }
        /// <summary>
        /// From - Cross Point
        /// </summary>
        public int fw_in { get; set; }
        /// <summary>
        /// To - Cross Point
        /// </summary>
        public int tw_in { get; set; }
        public int f_adj { get; set; }
        public int t_adj { get; set; }
        /// <summary>
        /// Wire From Connector Mark
        /// </summary>
        public string f_cno { get; set; }
        /// <summary>
        /// Wire From Connector Circuit No
        /// </summary>
        public string f_hno { get; set; }
        /// <summary>
        /// Wire From Connector From No
        /// </summary>
        public string l_c_id { get; set; }
        /// <summary>
        /// Wire From Connector From No
        /// </summary>
        public string l_c_loc { get; set; }
        ///<summary>
        ///Wire To Connector Mark
        ///</summary>
        public string t_cno { get; set; }
        ///<summary>
        ///Wire To Connector Circuit No
        ///</summary>
        public string t_hno { get; set; }
        /// <summary>
        /// Wire To Connector From No
        /// </summary>
        public string r_c_id { get; set; }
        /// <summary>
        /// Wire To Connector From No
        /// </summary>
        public string r_c_loc { get; set; }
        /// <summary>
        /// From Additional Processing Code
        /// </summary>
        public string ad { get; set; }
        /// <summary>
        /// From Additional Wire Mark
        /// </summary>
        public string acir_no { get; set; }
        /// <summary>
        /// To Additional Processing Code
        /// </summary>
        public string bd { get; set; }
        /// <summary>
        /// To Additional Wire Mark
        /// </summary>
        public string bcir_no { get; set; }
        /// <summary>
        /// Stranded Wire RatatedTemperature/Wire Finshed Colors
        /// </summary>
        public string asc_g { get; set; }
        public string j_sym1 { get; set; }
        public string j_sym2 { get; set; }
        public string j_sym3 { get; set; }
        public string j_sym4 { get; set; }
        public string j_sym5 { get; set; }
        public string j_sym6 { get; set; }
        public string j_sym7 { get; set; }
        public int mdim1 { get; set; }
        public int mdim2 { get; set; }
        public int mdim3 { get; set; }
        public int mdim4 { get; set; }
        /// <summary>
        /// From Additional Wire Gauge
        /// </summary>
        public string w_code { get; set; }
        /// <summary>
        /// To Additional Wire Gauge
        /// </summary>
        public string tw { get; set; }
        public string cir_no1 { get; set; }
        public string cir_no2 { get; set; }
        public string cir_no3 { get; set; }
        public string cir_no4 { get; set; }
        public string cir_no5 { get; set; }
        /// <summary>
        /// From Strip Twist Times
        /// </summary>
        public int sl { get; set; }
        /// <summary>
        /// To Strip Twist Times
        /// </summary>
        public int sr { get; set; }
        /// <summary>
        /// From Main Terminal Pressure Tool
        /// </summary>
        public int m1 { get; set; }
        /// <summary>
        /// From 2nd Main Terminal Pressure Tool
        /// </summary>
        public int m2 { get; set; }
        /// <summary>
        /// From 3rd Main Terminal Pressure Tool
        /// </summary>
        public int m3 { get; set; }
        public int m4 { get; set; }
        /// <summary>
        /// To Main Terminal Pressure Tool
        /// </summary>
        public int tl { get; set; }
        /// <summary>
        /// To 2nd Main Terminal Pressure Tool
        /// </summary>
        public int tr { get; set; }
        /// <summary>
        /// From Start 
        /// </summary>
        public int cutstl { get; set; }
        /// <summary>
        /// To Start
        /// </summary>
        public int cutstr { get; set; }
        /// <summary>
        /// From Extra Strip Length
        /// </summary>
        public int m_str { get; set; }
        /// <summary>
        /// Bundle Cable Grouping
        /// </summary>
        public string opt_code { get; set; }
        /// <summary>
        /// Group Code
        /// </summary>
        public string grpno { get; set; }
        public string l_c_grp { get; set; }
        public string r_c_grp { get; set; }
        public string fjdim { get; set; }
        public string tjdim { get; set; }
        /// <summary>
        /// From Free Fold
        /// </summary>
        public string fjcd { get; set; }
        /// <summary>
        /// To Free Fold
        /// </summary>
        public string tjcd { get; set; }
        /// <summary>
        /// From Multi-Fold
        /// </summary>
        public int ftcnt { get; set; }
        /// <summary>
        /// To Multi-Fold
        /// </summary>
        public int ttcnt { get; set; }
        public string rf1 { get; set; }
        public int lnk_ind { get; set; }
        public string lnk_ind2 { get; set; }
        public double tw_wind_d { get; set; }
        public double tw_wind_t { get; set; }
        /// <summary>
        /// Number of Stranded Wires in Bundle
        /// </summary>
        public int tw_core { get; set; }
        /// <summary>
        /// Length Before twist(Real Cable Length)
        /// </summary>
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
        public string uniqueId { get; set; }
        public string prjCode { get; set; }
        public string grpCode { get; set; }
        /// <summary>
        /// Every string member starts as string.Empty and every numeric member as 0. A new string
        /// property added to this class should also be set here, or it will be the only member that
        /// can be null on a new record.
        /// </summary>
        public WireSubRecordDX()
        {
            this.subno = string.Empty;
            this.cir_no = string.Empty;
            this.w_name = string.Empty;
            // The numeric members are already 0 by default in C#. These assignments only keep the
            // list complete, one line per property.
            this.sq = 0;
            this.color = string.Empty;
            this.dim = 0;
            this.fstrip = 0;
            this.crpfstrip = 0;
            this.tstrip = 0;
            this.crptstrip = 0;
            this.fpc = string.Empty;
            this.fsd = string.Empty;
            this.ftml = string.Empty;
            this.crpftml = string.Empty;
            this.jsb = string.Empty;
            this.tsd = string.Empty;
            this.ttml = string.Empty;
            this.crpttml = string.Empty;
            this.tpc = string.Empty;
            this.ftml2 = string.Empty;
            this.ftml3 = string.Empty;
            this.ttml2 = string.Empty;
            this.ttml3 = string.Empty;
            this.fpc1 = string.Empty;
            this.fpc2 = string.Empty;
            this.fpc3 = string.Empty;
            this.fpc4 = string.Empty;
            this.fpc5 = string.Empty;
            this.tpc1 = string.Empty;
            this.tpc2 = string.Empty;
            this.tpc3 = string.Empty;
            this.tpc4 = string.Empty;
            this.tpc5 = string.Empty;
            this.a_dim = 0;
            this.dim_p = 0;
            this.fw_in = 0;
            this.tw_in = 0;
            this.f_adj = 0;
            this.t_adj = 0;
            this.f_cno = string.Empty;
            this.f_hno = string.Empty;
            this.l_c_id = string.Empty;
            this.l_c_loc = string.Empty;
            this.t_cno = string.Empty;
            this.t_hno = string.Empty;
            this.r_c_id = string.Empty;
            this.r_c_loc = string.Empty;
            this.ad = string.Empty;
            this.acir_no = string.Empty;
            this.bd = string.Empty;
            this.bcir_no = string.Empty;
            this.asc_g = string.Empty;
            this.j_sym1 = string.Empty;
            this.j_sym2 = string.Empty;
            this.j_sym3 = string.Empty;
            this.j_sym4 = string.Empty;
            this.j_sym5 = string.Empty;
            this.j_sym6 = string.Empty;
            this.j_sym7 = string.Empty;
            this.mdim1 = 0;
            this.mdim2 = 0;
            this.mdim3 = 0;
            this.mdim4 = 0;
            this.w_code = string.Empty;
            this.tw = string.Empty;
            this.cir_no1 = string.Empty;
            this.cir_no2 = string.Empty;
            this.cir_no3 = string.Empty;
            this.cir_no4 = string.Empty;
            this.cir_no5 = string.Empty;
            this.sl = 0;
            this.sr = 0;
            this.m1 = 0;
            this.m2 = 0;
            this.m3 = 0;
            this.m4 = 0;
            this.tl = 0;
            this.tr = 0;
            this.cutstl = 0;
            this.cutstr = 0;
            this.m_str = 0;
            this.opt_code = string.Empty;
            this.grpno = string.Empty;
            this.l_c_grp = string.Empty;
            this.r_c_grp = string.Empty;
            this.fjdim = string.Empty;
            this.tjdim = string.Empty;
            this.fjcd = string.Empty;
            this.tjcd = string.Empty;
            this.ftcnt = 0;
            this.ttcnt = 0;
            this.rf1 = string.Empty;
            this.lnk_ind = 0;
            this.lnk_ind2 = string.Empty;
            // The twist members start at 0 like the rest, so a wire with no twist data reads as
            // zero rather than as missing.
            this.tw_wind_d = 0;
            this.tw_wind_t = 0;
            this.tw_core = 0;
            this.tw_length = 0;
            this.hcbl = string.Empty;
            this.hangger = string.Empty;
            this.ecn_no = string.Empty;
            this.tw_non_l = 0;
            this.tw_non_r = 0;
            this.tw_bfr = 0;
            this.tw_aft = 0;
            this.OEM = string.Empty;
            this.tw_l = string.Empty;
            this.tw_r = string.Empty;
            this.ts = string.Empty;
            this.uniqueId = string.Empty;
            this.prjCode = string.Empty;
            this.grpCode = string.Empty;
        }
    }
    /// <summary>
    /// Reduced record for spreadsheet export. It keeps the property names of WireSubRecordDX for
    /// the members it shares, so values can be copied across by name. It leaves out the crimp
    /// (crp*) strip and terminal fields, asc_g, the fold and twist members, and the trailing
    /// identifiers from rf1 onward.
    /// </summary>
    public class WireSubRecordXLS
    {
        /// <summary>
        /// This class has no constructor, so its string members are null until they are assigned,
        /// unlike those of WireSubRecordDX. Code that writes cells from a record that was not fully
        /// filled must handle null.
        /// </summary>
        public string subno { get; set; }
        public string cir_no { get; set; }
        public string w_name { get; set; }
        public double sq { get; set; }
        public string color { get; set; }
        public int dim { get; set; }
        /// <summary>
        /// Only the plain strip lengths are exported. crpfstrip and crptstrip have no counterpart
        /// here.
        /// </summary>
        public double fstrip { get; set; }
        public double tstrip { get; set; }
        public string fpc { get; set; }
        public string fsd { get; set; }
        public string ftml { get; set; }
        public string jsb { get; set; }
        public string tsd { get; set; }
        public string ttml { get; set; }
        public string tpc { get; set; }
        public string ftml2 { get; set; }
        public string ftml3 { get; set; }
        public string ttml2 { get; set; }
        public string ttml3 { get; set; }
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
        public int fw_in { get; set; }
        public int tw_in { get; set; }
        public int f_adj { get; set; }
        public int t_adj { get; set; }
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
        /// The j_sym, mdim and cir_no numbered groups keep the same count as in WireSubRecordDX:
        /// seven, four and five members.
        /// </summary>
        public string j_sym1 { get; set; }
        public string j_sym2 { get; set; }
        public string j_sym3 { get; set; }
        public string j_sym4 { get; set; }
        public string j_sym5 { get; set; }
        public string j_sym6 { get; set; }
        public string j_sym7 { get; set; }
        public int mdim1 { get; set; }
        public int mdim2 { get; set; }
        public int mdim3 { get; set; }
        public int mdim4 { get; set; }
        public string w_code { get; set; }
        public string tw { get; set; }
        public string cir_no1 { get; set; }
        public string cir_no2 { get; set; }
        public string cir_no3 { get; set; }
        public string cir_no4 { get; set; }
        public string cir_no5 { get; set; }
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
        /// <summary>
        /// The record ends at the connector group codes, matching the position of r_c_grp in
        /// WireSubRecordDX. Members after it in the full record are not exported.
        /// </summary>
        public string r_c_grp { get; set; }
    }
    /// <summary>
    /// Pairs a terminal part number with its strip length for one wire end.
    /// </summary>
    public class WireBindInfo
    {
        public string TerminalPartNumber { get; set; }
        /// <summary>
        /// The strip length is held as text, not as the double used by fstrip and tstrip. A caller
        /// that needs a number has to parse it and decide what to do with empty or non-numeric
        /// text.
        /// </summary>
        public string TerminalStripLength { get; set; }
    }
    /// <summary>
    /// Fixed column positions used to address cells by number. The values are not contiguous, so
    /// each position is matched to its own column and is not derived from its neighbours. Changing
    /// one value moves only that column.
    /// </summary>
    public class WireSubIndice
    {
        /// <summary>
        /// Name sits at position 1, and RealTotalLength at position 5.
        /// </summary>
        public const int Name = 1;
        public const int RealTotalLength = 5;
        /// <summary>
        /// tw_dri (80) and tw_ten (81) are listed without position 82. 82 is not named here, so
        /// nothing in this class addresses it.
        /// </summary>
        public const int tw_dri = 80;
        public const int tw_ten = 81;
        /// <summary>
        /// AfterTwistLength is at 83. Positions 84 to 86 are not named here.
        /// </summary>
        public const int AfterTwistLength = 83;
        /// <summary>
        /// These four constants share their names with the tw_non_l, tw_non_r, tw_bfr and tw_aft
        /// properties of WireSubRecordDX. They occupy the consecutive positions 87 to 90, so
        /// inserting a column inside that range shifts all four.
        /// </summary>
        public const int tw_non_l = 87;
        public const int tw_non_r = 88;
        public const int tw_bfr = 89;
        public const int tw_aft = 90;
    }
}
