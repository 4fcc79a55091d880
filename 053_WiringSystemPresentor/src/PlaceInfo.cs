/*
 * Plain data holders for a wiring-harness man-hour model: classes with public auto-properties,
 * most of them with a constructor that seeds default values so callers can read or fill a fresh
 * instance without null checks on most members. MH_Result_Part can start empty or be seeded from
 * an MH_Result_Assy, taking its identification and plan fields and zeroing the rest. CrimpWireType
 * composes two independent CrimpMap objects, one per side. MH_FomulaKey, Place_Info_Crimp and
 * Place_Info_Assembly derive from the MongoRepository Entity base, and the two Place_Info classes
 * give themselves a new ObjectId string as Id when constructed. UPH_Info has no constructor and
 * relies on the language default of 0.0 for its doubles; no class here has behaviour beyond
 * construction or shares state with another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MongoDB;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoRepository;
using WiringSystem.Model;
using DevExpress;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraBars;
using DevExpress.XtraSpreadsheet;

namespace WiringSystem.Presentor
{
    #region Assembly 관련 테이블

    /// <summary>
    /// Result row with numeric fields. Instances are built through one of the two constructors
    /// below, which set the same defaults except for the fields taken from an MH_Result_Assy.
    /// </summary>
    public class MH_Result_Part
    {
        /// <summary>
        /// Empty result: strings become "", numbers become zero, and GRatio becomes 1.0. GRatio is
        /// the one numeric property that does not start at zero, so code that reads it from a fresh
        /// instance gets 1.0, not 0.
        /// </summary>
        public MH_Result_Part()
        {
            // Category is set to 0 here and in the other constructor; neither constructor derives
            // it from any input.
            this.Category = 0;
            this.Project = "";
            this.Item = "";
            this.PartNumber = "";
            this.CirCnt = 0;

            this.Plan_Y = 0;
            this.Plan_M = 0;
            this.Plan_D = 0;
            this.Capa_M = 0;
            this.Capa_D = 0;

            this.UPH_Cal = 0.0;
            this.UPH_Mod = 0.0;
            this.UPMH = 0.0;
            this.MH = 0.0;

            // WHour_Cal and WHour_Mod are doubles; the integer literal 0 converts implicitly to
            // 0.0, as it does for the other double properties assigned 0 in this constructor.
            this.WHour_Cal = 0;
            this.WHour_Mod = 0;
            this.GRatio = 1.0;

            this.CrimpTime = 0;
            this.Subtime = 0;
            this.WireHook = 0;
            this.WireAssy = 0;
            this.WireClip = 0;
            this.WireAfter1 = 0;
            this.WireGetClip = 0;
            this.WireCircuit = 0;
            this.WireAfter2 = 0;
            this.WireVision = 0;
            this.CoverJoin = 0;
            this.WireStrt = 0;
            this.WireWrap = 0;
            this.Feeder = 0;
            this.TotalMH = 0.0;
            this.TotalWork = 0.0;

            this.Subtime_Cal = 0;
            this.Subtime_Mod = 0;
            this.WireHook_Cal = 0;
            this.WireTapping_Cal = 0;
            this.WireClip_Cal = 0;
            this.WireAssy_Mod = 0;
            this.WireAfter1_Cal = 0;
            this.WireAfter1_Mod = 0;
            this.WireGetClip_Cal = 0;
            this.WireGetClip_Mod = 0;
            this.WireCircuit_Cal = 0;
            this.WireCircuit_Mod = 0;
            this.WireAfter2_Cal = 0;
            this.WireAfter2_Mod = 0;
            this.WireVision_Cal = 0;
            this.WireVision_Mod = 0;
            this.CoverJoin_Cal = 0;
            this.CoverJoin_Mod = 0;
            this.WireStrt_Cal = 0;
            this.WireStrt_Mod = 0;
            this.WireWrap_Cal = 0;
            this.WireWrap_Mod = 0;
            this.Feeder_Cal = 0;
            this.Feeder_Mod = 0;
            this.OG_Cal = 0.0;
            this.OG_Mod = 0.0;

            this.OG_Direct = 0;
            this.OG_Total = 0;

            this.CR_Ratio = 0.0;
            this.CR_Man = 0.0;
            this.CR_Cost = 0.0;
            this.CR_Space = 0.0;
        }

        /// <summary>
        /// Seeds a result from an MH_Result_Assy. It copies Project, Item, PartNumber, CirCnt,
        /// Plan_Y, Plan_M and Plan_D and resets every other field listed here to the same defaults
        /// as the empty constructor. The mh argument is read on its first member access, so passing
        /// null throws a NullReferenceException before any field is set.
        /// </summary>
        public MH_Result_Part(MH_Result_Assy mh)
        {
            // Category is not copied from mh; it starts at 0 just as in the parameterless
            // constructor.
            this.Category = 0;
            this.Project = mh.Project;
            this.Item = mh.Item;
            this.PartNumber = mh.PartNumber;
            this.CirCnt = mh.CirCnt;

            this.Plan_Y = mh.Plan_Y;
            this.Plan_M = mh.Plan_M;
            this.Plan_D = mh.Plan_D;
            // The Capa_M and Capa_D fields are zeroed, not copied, so capacity has to be filled in
            // separately after construction.
            this.Capa_M = 0;
            this.Capa_D = 0;

            this.UPH_Cal = 0.0;
            this.UPH_Mod = 0.0;
            this.UPMH = 0.0;
            this.MH = 0.0;

            this.WHour_Cal = 0;
            this.WHour_Mod = 0;
            // GRatio again starts at 1.0 rather than zero, matching the parameterless constructor.
            this.GRatio = 1.0;

            this.CrimpTime = 0;
            this.Subtime = 0;
            this.WireHook = 0;
            this.WireAssy = 0;
            this.WireClip = 0;
            this.WireAfter1 = 0;
            this.WireGetClip = 0;
            this.WireCircuit = 0;
            this.WireAfter2 = 0;
            this.WireVision = 0;
            this.CoverJoin = 0;
            this.WireStrt = 0;
            this.WireWrap = 0;
            this.Feeder = 0;
            this.TotalMH = 0.0;
            this.TotalWork = 0.0;

            this.Subtime_Cal = 0;
            this.Subtime_Mod = 0;
            this.WireHook_Cal = 0;
            this.WireTapping_Cal = 0;
            this.WireClip_Cal = 0;
            this.WireAssy_Mod = 0;
            this.WireAfter1_Cal = 0;
            this.WireAfter1_Mod = 0;
            this.WireGetClip_Cal = 0;
            this.WireGetClip_Mod = 0;
            this.WireCircuit_Cal = 0;
            this.WireCircuit_Mod = 0;
            this.WireAfter2_Cal = 0;
            this.WireAfter2_Mod = 0;
            this.WireVision_Cal = 0;
            this.WireVision_Mod = 0;
            this.CoverJoin_Cal = 0;
            this.CoverJoin_Mod = 0;
            this.WireStrt_Cal = 0;
            this.WireStrt_Mod = 0;
            this.WireWrap_Cal = 0;
            this.WireWrap_Mod = 0;
            this.Feeder_Cal = 0;
            this.Feeder_Mod = 0;
            this.OG_Cal = 0.0;
            this.OG_Mod = 0.0;

            this.OG_Direct = 0;
            this.OG_Total = 0;

            this.CR_Ratio = 0.0;
            this.CR_Man = 0.0;
            this.CR_Cost = 0.0;
            this.CR_Space = 0.0;
        }

        /// <summary>
        /// The properties are plain get/set pairs with no validation, so any value, including a
        /// negative count or a null string, can be assigned after construction.
        /// </summary>
        public int Category { get; set; }
        public string Project { get; set; }
        public string Item { get; set; }
        public int CirCnt { get; set; }
        public string PartNumber { get; set; }
        public int Plan_Y { get; set; }
        public int Plan_M { get; set; }
        public int Plan_D { get; set; }
        public int Capa_M { get; set; }
        public int Capa_D { get; set; }
        /// <summary>
        /// Several quantities appear as a _Cal and a _Mod property side by side; nothing in this
        /// class links the two, so keeping them related is up to the code that sets them.
        /// </summary>
        public double UPH_Cal { get; set; }
        public double UPH_Mod { get; set; }
        public double UPMH { get; set; }
        public double MH { get; set; }
        public double WHour_Cal { get; set; }
        public double WHour_Mod { get; set; }
        public double GRatio { get; set; }
        public double CrimpTime { get; set; }
        public double Subtime { get; set; }
        public double WireHook { get; set; }
        public double WireAssy { get; set; }
        public double WireClip { get; set; }
        public double WireAfter1 { get; set; }
        public double WireGetClip { get; set; }
        public double WireCircuit { get; set; }
        public double WireAfter2 { get; set; }
        public double WireVision { get; set; }
        public double CoverJoin { get; set; }
        public double WireStrt { get; set; }
        public double WireWrap { get; set; }
        public double Feeder { get; set; }
        /// <summary>
        /// TotalMH and TotalWork are stored values, not computed from the step properties above, so
        /// they do not change when a step value is set.
        /// </summary>
        public double TotalMH { get; set; }
        public double TotalWork { get; set; }
        public double Subtime_Cal { get; set; }
        public double Subtime_Mod { get; set; }
        public double WireHook_Cal { get; set; }
        /// <summary>
        /// Not every step has both variants here: WireHook_Cal, WireTapping_Cal and WireClip_Cal
        /// have no _Mod partner, and WireAssy_Mod has no _Cal partner.
        /// </summary>
        public double WireTapping_Cal { get; set; }
        public double WireClip_Cal { get; set; }
        public double WireAssy_Mod { get; set; }
        public double WireAfter1_Cal { get; set; }
        public double WireAfter1_Mod { get; set; }
        public double WireGetClip_Cal { get; set; }
        public double WireGetClip_Mod { get; set; }
        public double WireCircuit_Cal { get; set; }
        public double WireCircuit_Mod { get; set; }
        public double WireAfter2_Cal { get; set; }
        public double WireAfter2_Mod { get; set; }
        public double WireVision_Cal { get; set; }
        public double WireVision_Mod { get; set; }
        public double CoverJoin_Cal { get; set; }
        public double CoverJoin_Mod { get; set; }
        public double WireStrt_Cal { get; set; }
        public double WireStrt_Mod { get; set; }
        public double WireWrap_Cal { get; set; }
        public double WireWrap_Mod { get; set; }
        public double Feeder_Cal { get; set; }
        public double Feeder_Mod { get; set; }
        public double OG_Cal { get; set; }
        public double OG_Mod { get; set; }
        /// <summary>
        /// OG_Direct and OG_Total are doubles even though the constructors assign integer literals
        /// to them.
        /// </summary>
        public double OG_Direct { get; set; }
        public double OG_Total { get; set; }
        public double CR_Ratio { get; set; }
        public double CR_Man { get; set; }
        public double CR_Cost { get; set; }
        public double CR_Space { get; set; }
    }

    /// <summary>
    /// Key record stored through the MongoRepository Entity base. Unlike the Place_Info classes,
    /// its constructor does not assign Id, so the Id value comes from the base class.
    /// </summary>
    public class MH_FomulaKey : Entity
    {
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string KeyStr { get; set; }
        public MH_FomulaKey()
        {
            // All three strings start as "" so a fresh key can be compared or concatenated without
            // null checks.
            this.Category1 = "";
            this.Category2 = "";
            this.KeyStr = "";
        }
    }
    #endregion
    #region Crimp 공정 만 자료 구조체
    /// <summary>
    /// 결선자료나 결선 의장관련 hook, assy 등의 작업지시서 table기반 정보
    /// </summary>
    public class CrimpWireType
    {
        /// <summary>
        /// Defaults: isAutoCutting starts true, the other flags start false, wireSQ starts at 0.0,
        /// and both crimp sides get their own CrimpMap.
        /// </summary>
        public CrimpWireType()
        {
            this.isAutoCutting = true;
            this.isMStrip = false;
            this.isMStripAuto = false;
            this.isTwist = false;
            this.isAVP_Twist = false;
            this.isSheidlCore = false;
            this.wireSQ = 0.0;
            // CrimpLeft and CrimpRight are two separate instances, so changing a flag on one side
            // does not affect the other unless a caller later assigns the same object to both
            // properties.
            this.CrimpLeft = new CrimpMap();
            this.CrimpRight = new CrimpMap();
        }
        public bool isAutoCutting { get; set; }     //abon (A)
        public bool isMStrip { get; set; }          //attp (x)
        public bool isMStripAuto { get; set; }      //자동 쑈
        public bool isTwist { get; set; }           //가는선용 Twist
        public bool isAVP_Twist { get; set; }       //AVP_Twist
        public bool isSheidlCore { get; set; }      //실드코어
        /// <summary>
        /// wireSQ of 0.0 is the untouched default; code reading it cannot tell an unset value from
        /// a real zero.
        /// </summary>
        public double wireSQ { get; set; }          //도선.  제품표준은 있으나 실제동선 정보는 없는 경우 대처용...
        public CrimpMap CrimpLeft { get; set; }     //crimp-조골공
        public CrimpMap CrimpRight { get; set; }    //crimp-마감공
    }
    public class CrimpMap
    {
        /// <summary>
        /// Per-side crimp flags. Apart from isAutoCrimp, every flag starts false and joinType
        /// starts as "", so a fresh map describes a side with no extra parts.
        /// </summary>
        public CrimpMap()
        {
            this.isAutoCrimp = true;    // default false 하면 호환공정도 영향 받음.
            this.isDoubleAuto = false;
            this.isEarth = false;
            this.isLampConn = false;
            this.terminal = false;
            // joinType is free text; nothing here restricts it to the values listed in the
            // property comment, so comparisons elsewhere depend on exact spelling and case.
            this.joinType = "";
            this.wireSeal = false;
            this.shirinkTube = false;
            this.jointTape = false;
            this.spotTape = false;
            this.pvcTube = false;
            this.sleev = false;
            this.ferrite = false;
            this.bracket = false;
            this.grommet = false;
            this.lever = false;
            this.resin = false;
        }

        public bool isAutoCrimp { get; set; }   //auto (o)
        public bool isDoubleAuto { get; set; }  //dauto (x)
        public bool isEarth { get; set; }       //earth (x)
        public bool isLampConn { get; set; }    //abon (상상)
        public bool terminal { get; set; }      //term (x)
        public string joinType { get; set; }    //jtype    //"", "Aueto", "Side", "S+Insu", "+DC", "O", "SEAL"
        public bool wireSeal { get; set; }      //wire (x)
        public bool shirinkTube { get; set; }   //Stube (x) 2선 collect 용 추가 됨..
        public bool jointTape { get; set; }     //jtape (x) 2선 collect 용 추가 됨..
        public bool spotTape { get; set; }      //stape (x)
        public bool pvcTube { get; set; }       //ptube (x)
        public bool sleev { get; set; }         //slv (x)
        public bool ferrite { get; set; }       //fite (x)
        public bool bracket { get; set; }       //brak (x)
        public bool grommet { get; set; }       //grom (x)
        public bool lever { get; set; }         //lev (x)
        public bool resin { get; set; }         //res (x)
    }
    public class jointCrimpMap
    {
        /// <summary>
        /// Joint crimp summary with an empty joinType, a zero sumOfSQ and shirinkTube false.
        /// </summary>
        public jointCrimpMap()
        {
            joinType = "";
            // sumOfSQ is one double, so any per-wire breakdown shown in the property comment is
            // not kept once summed.
            sumOfSQ = 0.0;
            shirinkTube = false;
        }
        public string joinType { get; set; }            //"", "Aueto", "Side", "S+Insu", "+DC", "O", "SEAL"
        public double sumOfSQ { get; set; }             //10091 210/0.3+2/0.35
        public bool shirinkTube { get; set; }
    }
    #endregion

    #region 준자동 관련 테이블
    /// <summary>
    /// 결선자료나 결선 의장관련 hook, assy 등의 작업지시서 table기반 정보
    /// </summary>
    public class semiAutoSealMap
    {
        /// <summary>
        /// Row for the semi-automatic sealing table with typed flags. Strings start as "", fsel and
        /// tsel as false, numbers as zero, and cWireList as an empty dictionary.
        /// </summary>
        public semiAutoSealMap()
        {
            this.w_name = "";
            this.sq = 0.0;

            // ftml, fpc, mStrip, ttml and tpc are text even where the property comments describe
            // counts, so any arithmetic on them needs a parse first, and "" must be handled as
            // well as "0".
            this.ftml = "";
            this.fsel = false;
            this.fSeal = "";
            this.fpc = "";
            this.mStrip = "";
            this.ttml = "";
            this.tsel = false;
            this.tSeal = "";
            this.tpc = "";

            // plan_D and sortNo start at 0; sortNo is an ordinary int with no uniqueness enforced
            // here.
            this.plan_D = 0;
            this.sortNo = 0;

            // cWireList is created empty so callers can add entries straight away; each key still
            // needs its own List created before names can be appended to it.
            this.cWireList = new Dictionary<string, List<string>>();
        }

        public int sortNo { get; set; }

        public string w_name { get; set; }              // 선명
        public double sq { get; set; }                  //smm
        public string ftml { get; set; }                //from jtml
        public bool fsel { get; set; }                  //from auto crimping (o) 있는 경우 true
        public string fSeal { get; set; }               //"", "J", "B", "S"
        public string fpc { get; set; }                 //0, 1, 2, 3 accumulated  appliy position count
        public string mStrip { get; set; }              //number of M/C strip, when "0" or "" means nomal one
        public string ttml { get; set; }                //to jtml
        public bool tsel { get; set; }                  //to autocrimping (o) 있는 경우 true
        public string tSeal { get; set; }               //"", "J", "B", "S"
        public string tpc { get; set; }                 //0, 1, 2, 3 accumulated  appliy position count
        public int plan_D { get; set; }                 //plan_m * wir_qty

        /// <summary>
        /// Dictionary lookup uses the default string comparer, so keys differing only in case are
        /// distinct, and adding an existing key with Add throws.
        /// </summary>
        public Dictionary<string, List<string>> cWireList { get; set; }         //복합 Cir_No key / 선명 List value
    }
    /// <summary>
    /// excel defined type
    /// </summary>
    public class semiAutoSealXlsMap
    {
        /// <summary>
        /// Same shape as semiAutoSealMap except that fsel and tsel are strings starting as "", so
        /// spreadsheet cell text can be held as read; turning it into the bool form is left to
        /// other code.
        /// </summary>
        public semiAutoSealXlsMap()
        {
            this.w_name = "";
            this.sq = 0.0;

            this.ftml = "";
            // fsel holds the raw text of the flag instead of a bool, so "" here means an empty
            // cell.
            this.fsel = "";
            this.fSeal = "";
            this.fpc = "";
            this.mStrip = "";
            this.ttml = "";
            this.tsel = "";
            this.tSeal = "";
            this.tpc = "";

            this.plan_D = 0;
            this.sortNo = 0;

            // As in semiAutoSealMap, cWireList starts as an empty dictionary rather than null.
            this.cWireList = new Dictionary<string, List<string>>();
        }

        public int sortNo { get; set; }

        public string w_name { get; set; }              // 선명
        public double sq { get; set; }                  //smm
        public string ftml { get; set; }                //from jtml
        public string fsel { get; set; }                //from auto crimping (o) 있는 경우 true
        public string fSeal { get; set; }               //"", "J", "B", "S"
        public string fpc { get; set; }                 //0, 1, 2, 3 accumulated  appliy position count
        public string mStrip { get; set; }              //number of M/C strip, when "0" or "" means nomal one
        public string ttml { get; set; }                //to jtml
        public string tsel { get; set; }                //to autocrimping (o) 있는 경우 true
        public string tSeal { get; set; }               //"", "J", "B", "S"
        public string tpc { get; set; }                 //0, 1, 2, 3 accumulated  appliy position count
        public int plan_D { get; set; }                 //plan_m * wir_qty

        public Dictionary<string, List<string>> cWireList { get; set; }         //복합 Cir_No key / 선명 List value
    }
    #endregion
    #region 절단 및 배선
    public class semiAutoCutMap
    {
        /// <summary>
        /// Cutting row defaults. sel starts false and the other strings start as "", but fSeal and
        /// tSeal are not assigned here, so they stay null until set.
        /// </summary>
        public semiAutoCutMap()
        {
            // sel starts unselected, so a fresh row is not picked until a caller sets it.
            this.sel = false;
            this.cir_no = "";
            this.w_name = "";
            this.sq = 0.0;

            this.ftml = "";
            this.fpc = "";
            this.ttml = "";
            this.tpc = "";

            this.plan_D = 0;
            this.sortNo = 0;
        }

        public bool sel { get; set; }

        public int sortNo { get; set; }

        public string cir_no { get; set; }          // 회로번호
        public string w_name { get; set; }          // 선명
        public double sq { get; set; }              //smm
        public string ftml { get; set; }            //from jtml
        /// <summary>
        /// fSeal and tSeal start as null, not "", so string calls on them before assignment throw.
        /// </summary>
        public string fSeal { get; set; }           //"", "J", "B", "S"
        public string fpc { get; set; }             //0, 1 accumulated  appliy position count
        public string ttml { get; set; }            //to jtml
        public string tSeal { get; set; }           //"", "J", "B", "S"
        public string tpc { get; set; }             //0, 1 accumulated  appliy position count
        public int plan_D { get; set; }             //plan_m * wir_qty
    }
    #endregion

    #region 자동 관련 테이블
    //_20170227 자동 2선
    public class autoDouble
    {
        /// <summary>
        /// Automatic two-wire row: selected false, w_name and doubleTml "", numbers zero, and the
        /// three collections created empty. color is not assigned, so it starts as null.
        /// </summary>
        public autoDouble()
        {
            this.selected = false;
            this.w_name = "";
            this.sq = 0.0;

            this.doubleTml = "";
            this.plan_D = 0;

            // terminals, dWireList and dPairList are created here so they can be filled without
            // null checks.
            this.terminals = new List<string>();
            this.dWireList = new Dictionary<string, List<string>>();
            // dPairList maps the same kind of key as dWireList to integers rather than names;
            // nothing here keeps the two dictionaries' keys in step.
            this.dPairList = new Dictionary<string, List<int>>();
        }

        public bool selected { get; set; }

        public string w_name { get; set; }              // 선명
        public double sq { get; set; }                  //smm
        /// <summary>
        /// color is left null by the constructor above, unlike autoMstrip, which starts it as "".
        /// </summary>
        public string color { get; set; }               //색상
        public string doubleTml { get; set; }           //double_tml
        public int plan_D { get; set; }                 //plan_m * wir_qty

        public List<string> terminals { get; set; }     // 선로 단말들..
        public Dictionary<string, List<string>> dWireList { get; set; }         //복합 Cir_No key / 선명 List value
        public Dictionary<string, List<int>> dPairList { get; set; }         //복합 개별 길이 Cir_No key / 선명 List value
    }

    //_20170227 자동 MStrip
    public class autoMstrip
    {
        /// <summary>
        /// Automatic M-strip row: strings start as "", selected false, numbers zero, and mWireList
        /// an empty dictionary, so no property of a fresh instance is null.
        /// </summary>
        public autoMstrip()
        {
            this.selected = false;
            this.w_name = "";
            this.sq = 0.0;
            this.color = "";
            this.plan_D = 0;

            this.ftml = "";
            this.fpc = "";
            this.fjType = "";
            // M1 to M4 start at 0 and are four separate int properties rather than a collection,
            // so code handling them in turn must name each one.
            this.M1 = 0;
            this.M2 = 0;
            this.M3 = 0;
            this.M4 = 0;
            this.ttml = "";
            this.tpc = "";
            this.tjType = "";

            this.mWireList = new Dictionary<string, List<string>>();
        }

        public bool selected { get; set; }

        public string w_name { get; set; }              // 선명
        public double sq { get; set; }                  //smm
        public string color { get; set; }               //색상
        public int plan_D { get; set; }                 //plan_m * wir_qty

        public string ftml { get; set; }                //from jtml
        /// <summary>
        /// fpc and tpc are text, as in the semi-automatic maps, so numeric use needs parsing.
        /// </summary>
        public string fpc { get; set; }                 //0, 1, 2, 3 accumulated  appliy position count
        public string fjType { get; set; }              //join type
        public int M1 { get; set; }                     //s-join
        public int M2 { get; set; }                     //join begin strip
        public int M3 { get; set; }                     //join body strip
        public int M4 { get; set; }                     //join end strip
        public string ttml { get; set; }                //to jtml
        public string tpc { get; set; }                 //0, 1, 2, 3 accumulated  appliy position count
        public string tjType { get; set; }              //join type

        /// <summary>
        /// mWireList follows the same key and value layout as cWireList and dWireList.
        /// </summary>
        public Dictionary<string, List<string>> mWireList { get; set; }         //복합 Cir_No key / 선명 List value
    }

    #endregion

    #region 자원 능력 table
    /// <summary>
    /// MH_tblPlace_Info_crimp	collation	    varchar		기본값 하고 있음
    /// MH_tblPlace_Info_crimp	dateofwork_d	float	    기본값 하고 있음
    /// MH_tblPlace_Info_crimp	dateofwork_t	float	    기본값 하고 있음
    /// MH_tblPlace_Info_crimp	dateofwork_t2	float	    기본값 하고 있음
    /// MH_tblPlace_Info_crimp	lotcnt_crimp	float	    기본값 하고 있음
    /// MH_tblPlace_Info_crimp	Non_seal_auto	numeric		기본값 하고 있음
    /// MH_tblPlace_Info_crimp	sealCrimp	    numeric		기본값 하고 있음
    /// MH_tblPlace_Info_crimp	dCrimp	        numeric		기본값 하고 있음
    /// MH_tblPlace_Info_crimp	mCrimp	        numeric		기본값 하고 있음
    /// AssemblyLine	            varchar		기본값 하고 있음
    /// Process_name	varchar		기본값 하고 있음
    /// Day_base_Lot	float		기본값 하고 있음
    /// Hour_base_Lot	float		기본값 하고 있음
    /// Second_base_Lot	float		기본값 하고 있음
    /// Day_Lot_Able	float		기본값 하고 있음
    /// </summary>
    /// 준자동 배선 자원 정보
    public class Place_Info_Crimp : Entity
    {
        /// <summary>
        /// Semi-automatic crimp resource row. The constructor assigns Id a new ObjectId string, so
        /// two instances made here never share an Id, and the rest start at zero or "".
        /// </summary>
        public Place_Info_Crimp()
        {
            // ObjectId.GenerateNewId creates a new MongoDB id, and ToString gives its 24-character
            // hexadecimal form, which is what the string Id property holds.
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Subsidiary = "";
            this.Name = "";
            // OfficeDay, OfficeHour, ChangeTime and LotCount start at 0.0; a zero here means not
            // yet filled in rather than a checked value.
            this.OfficeDay = 0.0;
            this.OfficeHour = 0.0;
            this.ChangeTime = 0.0;
            this.LotCount = 0.0;
            // The four int settings start at 0; the property comments describe 1 and 2 as their
            // working values, so 0 marks an unset row.
            this.inputSealAuto = 0;
            this.crimpSeal = 0;
            this.crimpDouble = 0;
            this.crimpMStrip = 0;
        }

        public string Subsidiary { get; set; }      //법인명
        public string Name { get; set; }            //line 명칭
        /// <summary>
        /// OfficeDay, OfficeHour, ChangeTime and LotCount are doubles, so fractional values are
        /// kept as entered.
        /// </summary>
        public double OfficeDay { get; set; }       //월 (days01)
        public double OfficeHour { get; set; }      //_min 시간 
        public double ChangeTime { get; set; }      //_sec 초
        public double LotCount { get; set; }        //_cnt/day

        /// <summary>
        /// These four settings are plain ints with no range check, so values outside those
        /// described in the comments are accepted.
        /// </summary>
        public int inputSealAuto { get; set; }      //_sgum 고성 시퀀서면 1
        public int crimpSeal { get; set; }          //_seal 1 - 2 sealing
        public int crimpDouble { get; set; }        //_double 1 - 2 auto
        public int crimpMStrip { get; set; }        //_mStrip 1 - 2 mStrip
    }
    /// <summary>
    /// 조립 자원 정보
    /// </summary>
    // MH_tblPlace_Info_assy
    // Day_Lot_Able	이건 관리할 필요가 없는 거다
    public class Place_Info_Assembly : Entity
    {
        /// <summary>
        /// Assembly resource row: same Id generation and the same six leading properties as
        /// Place_Info_Crimp, without the four crimp-specific int settings.
        /// </summary>
        public Place_Info_Assembly()
        {
            // A new ObjectId string is assigned on each construction, as in Place_Info_Crimp.
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Subsidiary = "";
            this.Name = "";
            this.OfficeDay = 0.0;
            this.OfficeHour = 0.0;
            this.ChangeTime = 0.0;
            this.LotCount = 0.0;
        }

        public string Subsidiary { get; set; }      //법인명
        public string Name { get; set; }            //line 명칭
        public double OfficeDay { get; set; }       //월 (days01)
        public double OfficeHour { get; set; }      //_min 시간 
        public double ChangeTime { get; set; }      //_sec 초
        public double LotCount { get; set; }        //_cnt/day
    }
    #endregion

    #region UPH 테이블
    /// <summary>
    /// Rate table with double properties only and no constructor, so every property of a new
    /// instance is 0.0 by language default. It is not an Entity and has no Id.
    /// </summary>
    public class UPH_Info
    {
        //설비 - 압착
        public double CrimpNormalDuplex { get; set; }            //일반 결선(맞압착_겉오구리)
        /// <summary>
        /// In this group most base rates have an Ms counterpart beside them; CrimpNormalTwist,
        /// CrimpNormalMdps, CrimpSealSideSideDouble and the two twist seal rates do not.
        /// </summary>
        public double CrimpNormalDuplexMs { get; set; }          //예외(본압착_겉오구리) 숫자가 아닌 mStrip 인경우 
        public double CrimpNormalSide { get; set; }              //일반 결선(맞압착_일반)
        public double CrimpNormalSideMs { get; set; }            //예외(본압착_일반)
        public double CrimpNormalNone { get; set; }              //일반 결선(feeder_없음)
        public double CrimpNormalNoneMs { get; set; }            //예외(본압착_일반데)
        public double CrimpNormalTwist { get; set; }             //일반 결선(twist_압착)
        public double CrimpNormalMdps { get; set; }              //_20170207 다심 psr 연결체 compress 

        /// <summary>
        /// The Double and Seal crimp rates follow the same Duplex, Side and Ms naming as the Normal
        /// rates, so code choosing a rate by wire type and side picks one property by name.
        /// </summary>
        public double CrimpDoubleDuplex { get; set; }            //재2선결선(맞압착_겉오구리)
        public double CrimpDoubleDuplexMs { get; set; }          //예외(본압착_겉오구리)
        public double CrimpDoubleSide { get; set; }              //재2선결선(맞압착_일반)
        public double CrimpDoubleSideMs { get; set; }            //예외(본압착_일반)

        public double CrimpSealDuplex { get; set; }              //준자동결선(맞압착_겉오구리)
        public double CrimpSealDuplexMs { get; set; }            //예외(본압착_겉오구리)
        public double CrimpSealSideNormal { get; set; }          //준자동결선(맞압착_일반)
        public double CrimpSealSideNormalMs { get; set; }        //예외(본압착_일반)
        public double CrimpSealSideNone { get; set; }            //준자동결선(feeder_없음)
        public double CrimpSealSideNoneMs { get; set; }          //예외(본압착_없음)
        public double CrimpSealSideSideDouble { get; set; }      //준자동결선(single_feeder_이중압착)

        public double CrimpSealDuplexTwist { get; set; }         //준자동결선(twist_압착)
        public double CrimpSealSideTwist { get; set; }           //준자동결선(single_feeder_이중압착_twist압착)

        //설비 - 머신스트립
        public double SpecialCutShield1Core { get; set; }        //특수절단_shield1심용_100035
        /// <summary>
        /// Shield core rates for one to ten cores are ten separate properties, not an indexed list,
        /// so code that selects by core count must map each count to its property.
        /// </summary>
        public double SpecialCutShield2Core { get; set; }        //특수절단_shield2심용_100035
        public double SpecialCutShield3Core { get; set; }        //특수절단_shield3심용_100035
        public double SpecialCutShield4Core { get; set; }        //특수절단_shield4심용_100035
        public double SpecialCutShield5Core { get; set; }        //특수절단_shield5심용_350002
        public double SpecialCutShield6Core { get; set; }        //특수절단_shield6심용_350002
        public double SpecialCutShield7Core { get; set; }        //특수절단_shield7심용_350002
        public double SpecialCutShield8Core { get; set; }        //특수절단_shield8심용_350002
        public double SpecialCutShield9Core { get; set; }        //특수절단_shield9심용_350002
        public double SpecialCutShield10Core { get; set; }      //특수절단_shield10심용_350002
        public double SpecialCutTwistLeadWire { get; set; }     //특수절단_twist_lead wire용_350001
        /// <summary>
        /// Size-band rates carry their band in the property name only; nothing in this class checks
        /// that a value fits its band.
        /// </summary>
        public double SpecialCut_050_080 { get; set; }          //특수절단_050_080이하_350004
        public double SpecialCut_081_250 { get; set; }          //특수절단_081_250이하_350005
        public double SpecialCut_251_600 { get; set; }          //특수절단_251_600이하_350006
        public double SpecialCutBattLeadWire { get; set; }       //특수절단_batt_lead wire용_350009_200925
        public double SpecialCutWheelSenserMarking { get; set; } //특수절단_wheel_senser 선재 마킹용_350008
        public double SpecialCutWheelSenser { get; set; }        //특수절단_wheel_senser 선재 마킹용_350007

        /// <summary>
        /// StripEpbStrip1 to StripEpbStrip3 are separate properties numbered in the name; there is
        /// no lookup by number in this class.
        /// </summary>
        public double StripEpbStrip1 { get; set; }               //strip 1에너법 36045 (used_only_semi_auto)
        public double StripEpbStrip2 { get; set; }               //strip 2에너법 36030 (used_only_semi_auto)
        public double StripEpbStrip3 { get; set; }               //strip 3에너법 20025 (used_only_semi_auto)

        /// <summary>
        /// SemiAutoSealStripCrimp and SemiAutoStripCrimp are distinct properties, so a caller has
        /// to choose one based on whether the row has sealing.
        /// </summary>
        public double SemiAutoSealStripCrimp { get; set; }       //준자동(스트립, Crimp)_35_36_15sec_VallueSensor (used_only_semi_auto)
        public double SemiAutoStripCrimp { get; set; }           //준자동(스트립, Crimp)_35_36_15sec_자동(used_only_semi_auto)

        /// <summary>
        /// B-prefixed rates are independent values; none of them is derived from another in this
        /// class.
        /// </summary>
        public double BCrimpStube { get; set; }                  //일반작업(Stube)__24
        public double BCrimpStubeShield { get; set; }            //일반작업(Stube+실드)_15
        public double BCrimpPVC { get; set; }                    //일반작업(PVC)__26
        public double BCrimpSleev { get; set; }                  //일반작업(Sleev)__23
        public double BCrimpInsulator { get; set; }              //일반작업(Insulator)__20
        public double BCrimpBracket { get; set; }                //일반작업(Bracket)__22
        public double BCrimpGrommet { get; set; }                //일반작업(Grommet)__20
        public double BCrimpRubberCover { get; set; }            //일반작업(Rubber Cover)__12
        public double BCrimpLampPVC { get; set; }                //Lamp_PVC__13
        public double BCrimpLampHousing { get; set; }            //Lamp_Housing__13
        public double BCrimpLampTube { get; set; }               //Lamp_Tube__13
        public double BCrimpLampInnerSeal { get; set; }          //Lamp_innerseal__13
        public double BCrimpLampSeal { get; set; }               //Lamp_seal__26
        public double BCrimpSeal { get; set; }                   //일반작업(씰링)__26
        public double BCrimpSealShield { get; set; }             //일반작업(씰링+실드)__13
        public double BCrimpShieldPull { get; set; }             //일반작업(실드pull)__15
        public double BCrimpShield1StTaping { get; set; }        //일반작업(실드1차테이핑)__30
        public double BCrimpShield1StSTube { get; set; }         //일반작업(실드1차수축)__30
        public double BCrimpShieldCut { get; set; }              //일반작업(실드절단후_glove불착폐기)__90
        public double BCrimpShieldInnerStrip { get; set; }       //일반작업(내부실드절단)__30
        public double BCrimpTwistStrip { get; set; }             //일반작업(twist연선대기strip)__2
        public double BCrimpMJointStrip { get; set; }            //일반작업(m-joint대기strip)__2
        public double BCrimpEndingCut { get; set; }              //일반작업(마무리준자동전선각차단)__2
        public double BCrimpShieldCoreCut { get; set; }          //일반작업(실드core차단)

        /// <summary>
        /// Several semi-automatic rates split by wire size into name-labelled bands; picking the
        /// band for a given sq happens outside this class.
        /// </summary>
        public double SemiAutoLampSJoint { get; set; }           //준자동 작업(Lamp+0.5SQ이하) 22
        public double SemiAutoSJoint_030_Under { get; set; }     //준자동 작업(s-Joint_외층_0.3이하) 23
        public double SemiAutoSJoint_031_050 { get; set; }       //준자동 작업(s-Joint_외층_0.35이하) 20
        public double SemiAutoShield_030_Under { get; set; }     //준자동 작업(실드_0.3이하) 34
        public double SemiAutoShield_031_050 { get; set; }       //준자동 작업(실드_0.35이하) 30
        public double SemiAutoInnerShield { get; set; }          //준자동 작업(내부실드) 20
        public double SemiAutoSeal_030_Under { get; set; }       //준자동 작업(결선씰_0.3이하) 44
        public double SemiAutoSeal_031_Over { get; set; }        //준자동 작업(결선씰_0.3이상) 40
        public double SemiAutoDouble_030_Under { get; set; }     //준자동 작업(2선씰C_0.3이하) 25
        public double SemiAutoDouble_031_Ovewr { get; set; }     //준자동 작업(2선씰C_0.3이상) 24
        public double SemiAutoSquib { get; set; }                //준자동 작업(스퀴브__17
        public double SemiAutoLamp { get; set; }                 //준자동 작업(램프)__10
        public double SemiAutoSmallWire { get; set; }            //준자동 작업(가는선_50이하__22
        public double SemiAuto_030_Under { get; set; }           //준자동 작업(028_이하)__30
        public double SemiAuto_031_049 { get; set; }             //준자동 작업(030-049)__29
        public double SemiAuto_050_099 { get; set; }             //준자동 작업(050-099)__27
        public double SemiAuto_100_150 { get; set; }             //준자동 작업(100-150)__25
        public double SemiAuto_151_300 { get; set; }             //준자동 작업(151-300)__24
        public double SemiAuto_301_Over { get; set; }            //준자동 작업(300이상)__21
        public double SemiAutoUsmSide { get; set; }              //준자동 작업(Common_일반_insulator) 27
        public double SemiAutoUsmDuplex { get; set; }            //준자동 작업(Common_겉오구리_insulator) 20

        //설비 - 시퀀서
        public double EndingSJointTaping { get; set; }           //마무리시퀀서(s-joint taping)_46
        /// <summary>
        /// Ending rates for taping and shrink tube are separate properties; any fallback between
        /// them is not defined here.
        /// </summary>
        public double EndingShieldTaping { get; set; }           //마무리시퀀서(실드_taping)_25
        public double EndingSpotTaping { get; set; }             //마무리시퀀서(spot taping)_28
        public double EndingSTubeRingTml { get; set; }           //마무리시퀀서(수축튜_링단자_anvil_25947(taping spot 공용)
        public double EndingSTubeShield { get; set; }            //마무리시퀀서(수축튜_실드)_57100
        public double EndingSTubeJoint { get; set; }             //마무리시퀀서(수축튜_joint)_27300(겉오 일반)
        public double EndingSTubeSmall { get; set; }             //마무리시퀀서(수축튜_소경)_34930
        public double EndingSTubeHev { get; set; }               //마무리시퀀서(수축튜_hev)_6.72mm 25556
        public double EndingSTubeHeatGun { get; set; }           //마무리시퀀서(수축튜_수축hetagun_3100

        /// <summary>
        /// The three injection connector rates are numbered in the name, like the strip and shield
        /// groups.
        /// </summary>
        public double EndingInjectionConn1 { get; set; }         //마무리시퀀서(injection_conn.1)_46340
        public double EndingInjectionConn2 { get; set; }         //마무리시퀀서(injection_conn.2)_46341
        public double EndingInjectionConn3 { get; set; }         //마무리시퀀서(injection_conn.3)_46342
        public double EndingInjectionBranch { get; set; }        //마무리시퀀서(injection_branch)_35250

        /// <summary>
        /// Twist rates are split by length and by the single, small and duplex variants, giving
        /// nine properties in this run.
        /// </summary>
        public double EndingTwist3000_Side { get; set; }          //마무리시퀀서(twist_3000_single)_34950
        public double EndingTwist6000_Side { get; set; }          //마무리시퀀서(twist_6000_single)_24456
        public double EndingTwist9000_Side { get; set; }          //마무리시퀀서(twist_9000_single)_23556
        public double EndingTwist3000_Small { get; set; }         //마무리시퀀서(twist_3000_소경)_33950
        public double EndingTwist6000_Small { get; set; }         //마무리시퀀서(twist_6000_소경)_24456
        public double EndingTwist9000_Small { get; set; }         //마무리시퀀서(twist_9000_소경)_23556
        public double EndingTwist3000_Duplex { get; set; }        //마무리시퀀서(twist_3000_겉오구리)_34950
        public double EndingTwist6000_Duplex { get; set; }        //마무리시퀀서(twist_6000_겉오구리)_24456
        public double EndingTwist9000_Duplex { get; set; }        //마무리시퀀서(twist_9000_겉오구리)_23556
        public double EndingTwist3Core { get; set; }              //마무리시퀀서(정형성형_3심_군집성형)  /_34930

        /// <summary>
        /// Check_ rates hold inspection step values alongside the other rates and start at 0.0 like
        /// the rest.
        /// </summary>
        public double Check_WithStandVol { get; set; }           //내전압_300	_300
        public double Check_WithStandVolWater { get; set; }      //수도내전압_65	65
        public double Check_RingTmlAirCheck { get; set; }         //CHECK_RING_TML_AIR_SHEAL_적용_15  
        public double Check_Gate { get; set; }                    //GATE_CHECK_AVP_1180_트라이볼_적용_8
        public double Check_Epb_SubColor { get; set; }            //EPB_SUB_Tube_COLOR_MARK_31830 (used_only_semi_auto)
        public double Check_Epb_Marking { get; set; }             //EPB_MARKING_17790 (used_only_semi_auto)

        /// <summary>
        /// A further twist group split by length and by below and over variants; these six
        /// properties are separate from the earlier nine twist rates, and nothing here relates the
        /// two groups.
        /// </summary>
        public double EndingTwist2000_UnderSide { get; set; }     //마무리시퀀서(twist_2000(largeBelow)_single)  29443
        public double EndingTwist2000_OverSide { get; set; }      //마무리시퀀서(twist_2000(largeOver)_single)   28777
        public double EndingTwist4000_UnderSmall { get; set; }    //마무리시퀀서(twist_4000(smallBelow)_소경)    34450
        public double EndingTwist4000_OverSmall { get; set; }     //마무리시퀀서(twist_9000(smallOver)_소경)     12945
        public double EndingTwist2000_UnderDuplex { get; set; }   //마무리시퀀서(twist_2000(largeBelow)_겉오구리)29443
        public double EndingTwist2000_OverDuplex { get; set; }    //마무리시퀀서(twist_2000(largeOver)_겉오구리) 28777
    }
    #endregion
}
