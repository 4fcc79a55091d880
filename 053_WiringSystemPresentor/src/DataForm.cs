/*
 * Plain data shapes for the wiring system. The dbf*Table classes hold rows of part tables. The
 * MH_* classes are MongoRepository entities for places, equipment, time entries, user levels, part
 * lists and results. No type has logic beyond its constructor. Most constructors fill strings with
 * empty text, numbers with zero, and nested objects and collections with new empty instances, so a
 * fresh object can be read without null checks on those members. UPH_info is the shared nested
 * record: a crimp place, a crimp part-list row and each entry of a crimp result carry the same set
 * of doubles.
 */
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Data.SqlClient;
using WiringSystem.Model;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Bson;

namespace WiringSystem.Presentor
{
    /// <summary>
    /// Row combining the part identity fields shared with the other dbf*Table classes (idno, desc_,
    /// vender, venderno, hmcno, rmn1, mattype) with the layout fields that dbfBoxTable also has:
    /// counts, a low/high diameter pair and the numbered slots.
    /// </summary>
    public class dbfHsgTable
    {
        /// <summary>
        /// Only the identity text and rmn1 are set here. pole, pin, w_in, w_out, dia_l and dia_h
        /// start at 0 by language default. Every other string, including seal, plate_l, plate_h,
        /// hv, type, mattype and all tml_, seal_, blk_ and sub_ slots, starts as null. Callers
        /// reading those must expect null rather than the empty text a new dbfBoxTable gives.
        /// </summary>
        public dbfHsgTable()
        {
            idno = "";
            desc_ = "";
            vender = "";
            venderno = "";
            hmcno = "";
            rmn1 = 0;
            idno = "";
        }

        public string idno { get; set; }
        public string desc_ { get; set; }
        public string vender { get; set; }
        public string venderno { get; set; }
        public string hmcno { get; set; } //제번
        public double rmn1 { get; set; } // 소요수량
        /// <summary>
        /// pole, pin, w_in and w_out are whole counts, while the diameter pair below is stored as
        /// doubles so fractional values survive.
        /// </summary>
        public int pole { get; set; }
        public int pin { get; set; }
        public int w_in { get; set; }
        public int w_out { get; set; }
        public string seal { get; set; }
        public string plate_l { get; set; }
        public string plate_h { get; set; }
        public double dia_l { get; set; }
        public double dia_h { get; set; }

        /// <summary>
        /// The numbered slots are fixed properties rather than a list. There are nine tml_, five
        /// seal_, one blk_ and nine sub_. A tenth terminal has no place, and code that walks them
        /// must name each property in turn.
        /// </summary>
        public string tml_1 { get; set; }
        public string tml_2 { get; set; }
        public string tml_3 { get; set; }
        public string tml_4 { get; set; }
        public string tml_5 { get; set; }
        public string tml_6 { get; set; }
        public string tml_7 { get; set; }
        public string tml_8 { get; set; }
        public string tml_9 { get; set; }

        public string seal_1 { get; set; }
        public string seal_2 { get; set; }
        public string seal_3 { get; set; }
        public string seal_4 { get; set; }
        public string seal_5 { get; set; }

        public string blk_1 { get; set; }

        public string sub_1 { get; set; }
        public string sub_2 { get; set; }
        public string sub_3 { get; set; }
        public string sub_4 { get; set; }
        public string sub_5 { get; set; }
        public string sub_6 { get; set; }
        public string sub_7 { get; set; }
        public string sub_8 { get; set; }
        public string sub_9 { get; set; }

        /// <summary>
        /// None of these three is set by the constructor, so each is null until assigned.
        /// </summary>
        public string hv { get; set; }
        public string type { get; set; }
        public string mattype { get; set; }
    }
    
    /// <summary>
    /// Same layout fields as dbfHsgTable without the supplier and description text. idno is the
    /// only identifying text on a row, and rmn1 sits at the end as a double.
    /// </summary>
    public class dbfBoxTable 
    {
        /// <summary>
        /// Every string slot, including all numbered tml_, seal_, blk_ and sub_ properties, starts
        /// as empty text, and every count starts at 0. A default row can therefore be written out
        /// field by field without null checks. rmn1 is not assigned and keeps its default of 0.0.
        /// </summary>
        public dbfBoxTable()
        {
            idno = "";
            pole = 0;
            pin = 0;
            w_in = 0;
            w_out = 0;
            seal = "";
            plate_l = "";
            plate_h = "";

            tml_1 = "";
            tml_2 = "";
            tml_3 = "";
            tml_4 = "";
            tml_5 = "";
            tml_6 = "";
            tml_7 = "";
            tml_8 = "";
            tml_9 = "";

            seal_1 = "";
            seal_2 = "";
            seal_3 = "";
            seal_4 = "";
            seal_5 = "";

            blk_1 = "";

            sub_1 = "";
            sub_2 = "";
            sub_3 = "";
            sub_4 = "";
            sub_5 = "";
            sub_6 = "";
            sub_7 = "";
            sub_8 = "";
            sub_9 = "";
        }

        public string idno { get; set; }
        public int pole { get; set; }
        public int pin { get; set; }
        public int w_in { get; set; }
        public int w_out { get; set; }
        public string seal { get; set; }
        public string plate_l { get; set; }
        public string plate_h { get; set; }
        public string tml_1 { get; set; }
        public string tml_2 { get; set; }
        public string tml_3 { get; set; }
        public string tml_4 { get; set; }
        public string tml_5 { get; set; }
        public string tml_6 { get; set; }
        public string tml_7 { get; set; }
        public string tml_8 { get; set; }
        public string tml_9 { get; set; }
        public string seal_1 { get; set; }
        public string seal_2 { get; set; }
        public string seal_3 { get; set; }
        public string seal_4 { get; set; }
        public string seal_5 { get; set; }
        public string blk_1 { get; set; }
        public string sub_1 { get; set; }
        public string sub_2 { get; set; }
        public string sub_3 { get; set; }
        public string sub_4 { get; set; }
        public string sub_5 { get; set; }
        public string sub_6 { get; set; }
        public string sub_7 { get; set; }
        public string sub_8 { get; set; }
        public string sub_9 { get; set; }
        public double rmn1 { get; set; }

    }

    /// <summary>
    /// Smallest part-row shape: the shared identity fields plus a unit string. The constructor
    /// empties every string except mattype, which stays null.
    /// </summary>
    public class dbfRefTable 
    {
        public dbfRefTable()
        {
            idno = "";
            desc_ = "";
            vender = "";
            venderno = "";
            hmcno = "";
            unit = "";
            rmn1 = 0;
            idno = "";
        }

        public string idno { get; set; }
        public string desc_ { get; set; }
        public string vender { get; set; }
        public string venderno { get; set; }
        public string hmcno { get; set; } //제번
        public string unit { get; set; }
        public double rmn1 { get; set; } // 소요수량
        public string mattype { get; set; }
    }
    
    /// <summary>
    /// Adds strip, a low/high pair sq_l and sq_h, and the double quantity rmn1, plus w_qty as a
    /// whole count and a finish string. The constructor zeroes or empties all of them, but mattype
    /// stays null.
    /// </summary>
    public class dbfTmlTable 
    {
        public dbfTmlTable()
        {
            idno = "";
            desc_ = "";
            vender = "";
            venderno = "";
            hmcno = "";
            rmn1 = 0;
            strip = 0;
            sq_l = 0;
            sq_h = 0;
	        w_qty = 0;
	        finish = "";
            idno = "";
        }

        public string idno { get; set; }
        public string desc_ { get; set; }
        public string vender { get; set; }
        public string venderno { get; set; }
        public string hmcno { get; set; } //제번
        public double rmn1 { get; set; } // 소요수량
        public double strip { get; set; }
        public double sq_l { get; set; }
        public double sq_h { get; set; }
        public int w_qty { get; set; }
        public string finish { get; set; }
        public string mattype { get; set; }
    }

    /// <summary>
    /// Adds a low/high diameter pair and the two pairs sq_l1/sq_l2 and sq_h1/sq_h2, all doubles
    /// that start at 0. As in the other part rows, mattype is left null.
    /// </summary>
    public class dbfSealTable 
    {
        public dbfSealTable()
        {
            idno = "";
            desc_ = "";
            vender = "";
            venderno = "";
            hmcno = "";
            rmn1 = 0;
            dia_l = 0;
            dia_h = 0;
            sq_l1 = 0;
            sq_l2 = 0;
            sq_h1 = 0;
            sq_h2 = 0;
            idno = "";
        }

        public string idno { get; set; }
        public string desc_ { get; set; }
        public string vender { get; set; }
        public string venderno { get; set; }
        public string hmcno { get; set; } //제번
        public double rmn1 { get; set; } // 소요수량
        public double dia_l { get; set; }
        public double dia_h { get; set; }
        public double sq_l1 { get; set; }
        public double sq_l2 { get; set; }
        public double sq_h1 { get; set; }
        public double sq_h2 { get; set; }
        public string mattype { get; set; }
    }

    /// <summary>
    /// Holds only the w_name text and two doubles, sq and dia. A new instance has an empty name and
    /// zeros.
    /// </summary>
    public class dbfWireTable
    {
        public dbfWireTable()
        {
            w_name = "";
            sq = 0;
            dia = 0;
        }

        public string w_name { get; set; }
        public double sq { get; set; }
        public double dia { get; set; }
    }

    /// <summary>
    /// Settings for one crimp place: the time values OfficeDay, OfficeHour, ChangeTime and
    /// LotCount, four int values, a full UPH_info set and a string-keyed map of Equip_Value.
    /// MH_PartList_Crimp repeats the four ints, OfficeDay and OfficeHour by name.
    /// </summary>
    public class MH_Place_Info_Crimp : MongoRepository.Entity
    {
        /// <summary>
        /// Id comes fresh from ObjectId.GenerateNewId as its 24-character hex string, so two places
        /// built in a row never share an id, even before saving. Crimp_UPH starts as a new UPH_info
        /// with every value 0.0, and Crimp_Equip starts empty, so lookups must handle a missing
        /// key.
        /// </summary>
        public MH_Place_Info_Crimp()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Subsidiary = "";
            this.Name = "";
            this.OfficeDay = 0.0;
            this.OfficeHour = 0.0;
            this.ChangeTime = 0.0;
            this.LotCount = 0.0;
            this.InputSealAuto = 0;
            this.CrimpSeal = 0;
            this.CrimpDouble = 0;
            this.CrimpMStrip = 0;
            this.Crimp_UPH = new UPH_info();
            this.Crimp_Equip = new Dictionary<string, Equip_Value>();
        }

        public string Subsidiary { get; set; }
        public string Name { get; set; }
        public double OfficeDay { get; set; }
        public double OfficeHour { get; set; }
        public double ChangeTime { get; set; }
        public double LotCount { get; set; }
        public int InputSealAuto { get; set; }
        public int CrimpSeal { get; set; }
        public int CrimpDouble { get; set; }
        public int CrimpMStrip { get; set; }
        /// <summary>
        /// Assigning this property swaps the whole set by reference. Code still holding the old
        /// UPH_info keeps editing an object the place no longer points to.
        /// </summary>
        public UPH_info Crimp_UPH { get; set; }
        public Dictionary<string, Equip_Value> Crimp_Equip { get; set; }
    }

    /// <summary>
    /// Counterpart of MH_Place_Info_Crimp for Assy places. It has the same time fields but no
    /// UPH_info and no int values, and adds FormRatio and its own Equip_Value map.
    /// </summary>
    public class MH_Place_Info_Assy : MongoRepository.Entity
    {
        public MH_Place_Info_Assy()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Subsidiary = "";
            this.Name = "";
            this.OfficeDay = 0.0;
            this.OfficeHour = 0.0;
            this.ChangeTime = 0.0;
            this.LotCount = 0.0;
            // FormRatio is the one non-zero default here: a new place carries 90.0 until a caller
            // overwrites it.
            this.FormRatio = 90.0;
            this.Assy_Equip = new Dictionary<string, Equip_Value>();
        }

        public string Subsidiary { get; set; }
        public string Name { get; set; }
        public double OfficeDay { get; set; }
        public double OfficeHour { get; set; }
        public double ChangeTime { get; set; }
        public double LotCount { get; set; }
        public double FormRatio { get; set; }
        public Dictionary<string, Equip_Value> Assy_Equip { get; set; }
    }

    /// <summary>
    /// Flat set of 121 named doubles with no constructor, so every value starts at 0.0. The same
    /// shape serves as Crimp_UPH on a place, as UPH on a part-list row and as each value of
    /// MH_Result_Crimp.ResultMH. A property added here therefore appears in all three stored forms.
    /// </summary>
    public class UPH_info
    {
        /// <summary>
        /// Many names come in pairs where the second ends in Ms. Each is a separate value, and
        /// nothing here keeps the pair in step.
        /// </summary>
        public double CrimpNormalDuplex { get; set; }
        public double CrimpNormalDuplexMs { get; set; }
        public double CrimpNormalSide { get; set; }
        public double CrimpNormalSideMs { get; set; }
        public double CrimpNormalNone { get; set; }
        public double CrimpNormalNoneMs { get; set; }
        public double CrimpNormalTwist { get; set; }
        public double CrimpNormalMdps { get; set; }
        public double CrimpDoubleDuplex { get; set; }
        public double CrimpDoubleDuplexMs { get; set; }
        public double CrimpDoubleSide { get; set; }
        public double CrimpDoubleSideMs { get; set; }
        public double CrimpSealDuplex { get; set; }
        public double CrimpSealDuplexMs { get; set; }
        public double CrimpSealSideNormal { get; set; }
        public double CrimpSealSideNormalMs { get; set; }
        public double CrimpSealSideNone { get; set; }
        public double CrimpSealSideNoneMs { get; set; }
        public double CrimpSealSideSideDouble { get; set; }
        public double CrimpSealDuplexTwist { get; set; }
        public double CrimpSealSideTwist { get; set; }
        public double Ethernet { get; set; }
        /// <summary>
        /// SpecialCutShield1Core through SpecialCutShield10Core are ten separate properties, not an
        /// indexed list. Code choosing one by core count must map the number to the property
        /// itself; for 3 that is SpecialCutShield3Core.
        /// </summary>
        public double SpecialCutShield1Core { get; set; }
        public double SpecialCutShield2Core { get; set; }
        public double SpecialCutShield3Core { get; set; }
        public double SpecialCutShield4Core { get; set; }
        public double SpecialCutShield5Core { get; set; }
        public double SpecialCutShield6Core { get; set; }
        public double SpecialCutShield7Core { get; set; }
        public double SpecialCutShield8Core { get; set; }
        public double SpecialCutShield9Core { get; set; }
        public double SpecialCutShield10Core { get; set; }
        public double SpecialCutTwistLeadWire { get; set; }
        /// <summary>
        /// Properties with numeric suffixes such as _050_080 and _081_250 are distinct members.
        /// Nothing in this type checks that a value is stored under the suffix a caller meant.
        /// </summary>
        public double SpecialCut_050_080 { get; set; }
        public double SpecialCut_081_250 { get; set; }
        public double SpecialCut_251_600 { get; set; }
        public double SpecialCutBattLeadWire { get; set; }
        public double SpecialCutWheelSenserMarking { get; set; }
        public double SpecialCutWheelSenser { get; set; }
        public double StripEpbStrip1 { get; set; }
        public double StripEpbStrip2 { get; set; }
        public double StripEpbStrip3 { get; set; }
        public double SemiAutoSealStripCrimp { get; set; }
        public double SemiAutoStripCrimp { get; set; }
        public double BCrimpStube { get; set; }
        public double BCrimpStubeShield { get; set; }
        public double BCrimpPVC { get; set; }
        public double BCrimpSleev { get; set; }
        public double BCrimpInsulator { get; set; }
        public double BCrimpBracket { get; set; }
        public double BCrimpGrommet { get; set; }
        public double BCrimpRubberCover { get; set; }
        public double BCrimpRingwinding { get; set; }
        public double BCrimpLampPVC { get; set; }
        public double BCrimpLampHousing { get; set; }
        public double BCrimpLampTube { get; set; }
        public double BCrimpLampInnerSeal { get; set; }
        public double BCrimpLampSeal { get; set; }
        public double BCrimpSeal { get; set; }
        public double BCrimpSealShield { get; set; }
        public double BCrimpShieldPull { get; set; }
        public double BCrimpShield1StTaping { get; set; }
        public double BCrimpShield1StSTube { get; set; }
        public double BCrimpShieldWinding { get; set; }
        public double BCrimpShieldCut { get; set; }
        public double BCrimpShieldInnerStrip { get; set; }
        public double BCrimpTwistStrip { get; set; }
        public double BCrimpMJointStrip { get; set; }
        public double BCrimpEndingCut { get; set; }
        public double BCrimpShieldCoreCut { get; set; }
        public double SemiAutoLampSJoint { get; set; }
        public double SemiAutoSJoint_050_Under { get; set; }
        public double SemiAutoSJoint_051_080 { get; set; }
        public double SemiAutoShield_050_Under { get; set; }
        public double SemiAutoShield_051_080 { get; set; }
        public double SemiAutoInnerShield { get; set; }
        public double SemiAutoSeal_050_Under { get; set; }
        public double SemiAutoSeal_051_Over { get; set; }
        public double SemiAutoDouble_050_Under { get; set; }
        public double SemiAutoDouble_051_Over { get; set; }
        public double SemiAutoSquib { get; set; }
        public double SemiAutoLamp { get; set; }
        public double SemiAutoSmallWire { get; set; }
        public double SemiAuto_050_Under { get; set; }
        public double SemiAuto_051_080 { get; set; }
        public double SemiAuto_081_099 { get; set; }
        public double SemiAuto_100_200 { get; set; }
        public double SemiAuto_201_400 { get; set; }
        public double SemiAuto_401_Over { get; set; } 
        public double SemiAutoUsmSide { get; set; }     
        public double SemiAutoUsmDuplex { get; set; }
        public double SemiAutoUsmRing { get; set; }
        public double EndingSJointTaping { get; set; }
        public double EndingShieldTaping { get; set; }
        public double EndingSpotTaping { get; set; }
        public double EndingSTubeRingTml { get; set; }
        public double EndingSTubeShield { get; set; }
        public double EndingSTubeJoint { get; set; }
        public double EndingSTubeSmall { get; set; }
        public double EndingSTubeHev { get; set; }
        public double EndingSTubeHeatGun { get; set; }
        public double EndingInjectionConn1 { get; set; }
        public double EndingInjectionConn2 { get; set; }
        public double EndingInjectionConn3 { get; set; }
        public double EndingInjectionBranch { get; set; }
        /// <summary>
        /// The EndingTwist values form a three-by-three grid: suffixes 3000, 6000 and 9000, each
        /// crossed with Side, Small and Duplex. Each cell is its own property.
        /// </summary>
        public double EndingTwist3000_Side { get; set; }
        public double EndingTwist6000_Side { get; set; }
        public double EndingTwist9000_Side { get; set; }
        public double EndingTwist3000_Small { get; set; }
        public double EndingTwist6000_Small { get; set; }
        public double EndingTwist9000_Small { get; set; }
        public double EndingTwist3000_Duplex { get; set; }
        public double EndingTwist6000_Duplex { get; set; }
        public double EndingTwist9000_Duplex { get; set; }
        public double EndingTwist3Core { get; set; }
        public double Check_Epb_SubColor { get; set; }
        public double Check_Epb_Marking { get; set; }
        public double Check_WithStandVol { get; set; }
        public double Check_WithStandVolWater { get; set; }
        public double Check_RingTmlAirCheck { get; set; }
        public double Check_Gate { get; set; }
    }

    /// <summary>
    /// Two doubles with no constructor, so both start at 0.0. It is the value type of Crimp_Equip
    /// and Assy_Equip, and as a class it is shared by reference if one map's entry is placed in
    /// another.
    /// </summary>
    public class Equip_Value
    {
        public double price { get; set; }
        public double space { get; set; }
    }

    /// <summary>
    /// One equipment record: the text identifiers IDNO, Category, ProcName, ProcID and EquipName,
    /// plus Price, an eSize and a separate Space value.
    /// </summary>
    public class MH_Equip_Crimp : MongoRepository.Entity
    {
        public MH_Equip_Crimp()
        {
            // Each string starts empty and Size is a new eSize of zeros, so Size.Height can be
            // read at once. Id is a fresh ObjectId string.
            this.Id = ObjectId.GenerateNewId().ToString();
            this.IDNO = "";
            this.ProcID = "";
            this.Category = "";
            this.ProcName = "";
            this.EquipName = "";
            this.Price = 0.0;
            this.Size = new eSize();
            this.Space = 0.0;
        }

        public string IDNO { get; set; }
        public string Category { get; set; }
        public string ProcName { get; set; }
        public string ProcID { get; set; }
        public string EquipName { get; set; }
        public double Price { get; set; }
        public eSize Size { get; set; }
        public double Space { get; set; }
    }

    /// <summary>
    /// Has the same members and defaults as MH_Equip_Crimp but is an unrelated type. A member added
    /// to one does not appear on the other, so a change meant for both must be made twice.
    /// </summary>
    public class MH_Equip_Assy : MongoRepository.Entity
    {
        public MH_Equip_Assy()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.IDNO = "";
            this.ProcID = "";
            this.Category = "";
            this.ProcName = "";
            this.EquipName = "";
            this.Price = 0.0;
            this.Size = new eSize();
            this.Space = 0.0;
        }

        public string IDNO { get; set; }
        public string Category { get; set; }
        public string ProcName { get; set; }
        public string ProcID { get; set; }
        public string EquipName { get; set; }
        public double Price { get; set; }
        public eSize Size { get; set; }
        public double Space { get; set; }
    }

    /// <summary>
    /// Holds three doubles that all start at 0.0, with no unit fixed by the code. Nothing links
    /// them to the Space value on the equipment records, so changing Size leaves Space as it was.
    /// </summary>
    public class eSize
    {
        public eSize()
        {
            Vertical = 0.0;
            Horizontal = 0.0;
            Height = 0.0;
        }

        public double Vertical { get; set; }
        public double Horizontal { get; set; }
        public double Height { get; set; }
    }

    /// <summary>
    /// Time entry made of identifiers and ManageNo, the categories L, M, 1 and 2, Unit and ObjUnit,
    /// six doubles and the formula text Fomula. ResultTime is stored, not computed: nothing here
    /// ties it to StandardTime or Counts, so callers must keep them consistent.
    /// </summary>
    public class MH_STInfo_Sub : MongoRepository.Entity
    {
        /// <summary>
        /// Every member except Fomula is set. Fomula stays null on a new instance, so code that
        /// shows or parses it must handle null.
        /// </summary>
        public MH_STInfo_Sub()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.IDNO = "";
            this.ManageNo = "";
            this.CategoryL = "";
            this.CategoryM = "";
            this.Category1 = "";
            this.Category2 = "";
            this.Unit = "";
            this.ObjUnit = "";
            this.MOD = 0.0;
            this.UseTime = 0.0;
            this.MODAPTS = 0.0;
            this.StandardTime = 0.0;
            this.Counts = 0.0;
            this.ResultTime = 0.0;
        }

        public string IDNO { get; set; }
        public string ManageNo { get; set; }
        public string CategoryL { get; set; }
        public string CategoryM { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Unit { get; set; }
        public string ObjUnit { get; set; }
        public double MOD { get; set; }
        public double UseTime { get; set; }
        public double MODAPTS { get; set; }
        public double StandardTime { get; set; }
        public double Counts { get; set; }
        public double ResultTime { get; set; }
        public string Fomula { get; set; }
    }

    /// <summary>
    /// Same members as MH_STInfo_Sub plus Note. The constructor sets Note to empty text, while
    /// Fomula again stays null.
    /// </summary>
    public class MH_STInfo_Assy : MongoRepository.Entity
    {
        public MH_STInfo_Assy()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.IDNO = "";
            this.ManageNo = "";
            this.CategoryL = "";
            this.CategoryM = "";
            this.Category1 = "";
            this.Category2 = "";
            this.Unit = "";
            this.ObjUnit = "";
            this.MOD = 0.0;
            this.UseTime = 0.0;
            this.MODAPTS = 0.0;
            this.StandardTime = 0.0;
            this.Counts = 0.0;
            this.ResultTime = 0.0;
            this.Note = "";
        }

        public string IDNO { get; set; }
        public string ManageNo { get; set; }
        public string CategoryL { get; set; }
        public string CategoryM { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Unit { get; set; }
        public string ObjUnit { get; set; }
        public double MOD { get; set; }
        public double UseTime { get; set; }
        public double MODAPTS { get; set; }
        public double StandardTime { get; set; }
        public double Counts { get; set; }
        public double ResultTime { get; set; }
        public string Fomula { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// Pairs a Level name with a double Value. In this file, user level is text on MH_PartList_Assy
    /// and MH_Result_DataPool but a double on MH_Result_Crimp and MH_Result_Assy.
    /// </summary>
    public class MH_UserLevel : MongoRepository.Entity
    {
        public MH_UserLevel()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Level = "";
            this.Value = 0;
        }

        public string Level { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// Part-list row for crimp work. It holds identity text, a plan date split into three ints and
    /// two ratios. It then repeats MH_Place_Info_Crimp members by name: PlaceName, the four int
    /// values, OfficeDay, OfficeHour and a UPH_info.
    /// </summary>
    public class MH_PartList_Crimp : MongoRepository.Entity
    {
        /// <summary>
        /// Unlike the place, equipment and result types here, this constructor sets no Id. UPH
        /// starts as a new UPH_info of zeros, so a row has no rates until a caller fills them.
        /// </summary>
        public MH_PartList_Crimp()
        {
            this.Project = "";
            this.Item = "";
            this.PartNumber = "";
            this.RevNo = "";
            this.RevId = "";
            this.Plan_Y = 0;
            this.Plan_M = 0;
            this.Plan_D = 0;
            this.ProducedRatio = 0;
            this.OptRatio = 0;
            this.PlaceName = "";
            this.InputSealAuto = 0;
            this.CrimpSeal = 0;
            this.CrimpDouble = 0;
            this.CrimpMStrip = 0;
            this.OfficeDay = 0;
            this.OfficeHour = 0;
            this.UPH = new UPH_info();
        }


        public string Project { get; set; }
        public string Item { get; set; }
        public string PartNumber { get; set; }
        public string RevNo { get; set; }
        public string RevId { get; set; }
        /// <summary>
        /// A new row has Plan_Y, Plan_M and Plan_D all 0. new DateTime(0, 0, 0) throws
        /// ArgumentOutOfRangeException, so code building a date from these must check first.
        /// </summary>
        public int Plan_Y { get; set; }
        public int Plan_M { get; set; }
        public int Plan_D { get; set; }
        public double ProducedRatio { get; set; }
        public double OptRatio { get; set; }

        /// <summary>
        /// These values are separate from the place object. Editing MH_Place_Info_Crimp later does
        /// not change a row already filled from it.
        /// </summary>
        public string PlaceName { get; set; }
        public int InputSealAuto { get; set; }
        public int CrimpSeal { get; set; }
        public int CrimpDouble { get; set; }
        public int CrimpMStrip { get; set; }
        public double OfficeDay { get; set; }
        public double OfficeHour { get; set; }

        public UPH_info UPH { get; set; }
    }

    /// <summary>
    /// Part-list row for Assy work. It has the same identity, plan date and ratio fields as the
    /// crimp row. Then come PlaceName, a text UserLevel, AirBagPNo and AirBagRevId, five bool flags
    /// and the text fields ItemClass, BoardSize, VisionChecker and Structure.
    /// </summary>
    public class MH_PartList_Assy : MongoRepository.Entity
    {
        /// <summary>
        /// As with the crimp row, no Id is set here. Every string starts empty and the five bools
        /// (ProtecCloth, HandPress, CpgTool, NutRunner, ClipChecker) start false.
        /// </summary>
        public MH_PartList_Assy()
        {
            this.Project = "";
            this.Item = "";
            this.PartNumber = "";
            this.RevNo = "";
            this.RevId = "";
            this.Plan_Y = 0;
            this.Plan_M = 0;
            this.Plan_D = 0;
            this.ProducedRatio = 0;
            this.OptRatio = 0;
            this.PlaceName = "";
            this.UserLevel = "";
            this.AirBagPNo = "";
            this.AirBagRevId = "";
            this.ProtecCloth = false;
            this.HandPress = false;
            this.CpgTool = false;
            this.ItemClass = "";
            this.BoardSize = "";
            this.VisionChecker = "";
            this.NutRunner = false;
            this.ClipChecker = false;
            this.Structure = "";
        }

        public string Project { get; set; }
        public string Item { get; set; }
        public string PartNumber { get; set; }
        public string RevNo { get; set; }
        public string RevId { get; set; }
        public int Plan_Y { get; set; }
        public int Plan_M { get; set; }
        public int Plan_D { get; set; }
        public double ProducedRatio { get; set; }
        public double OptRatio { get; set; }
        public string PlaceName { get; set; }
        public string UserLevel { get; set; }
        public string AirBagPNo { get; set; }
        public string AirBagRevId { get; set; }
        public bool ProtecCloth { get; set; }
        public bool HandPress { get; set; }
        public bool CpgTool { get; set; }
        public string ItemClass { get; set; }
        public string BoardSize { get; set; }
        public string VisionChecker { get; set; }
        public bool NutRunner { get; set; }
        public bool ClipChecker { get; set; }
        public string Structure { get; set; }
    }

    /// <summary>
    /// Result record for one crimp part. It has identity text, PlantName, a numeric UserLevel, a
    /// plan date, working time and ResultMH, a string-keyed map to full UPH_info sets.
    /// </summary>
    public class MH_Result_Crimp : MongoRepository.Entity
    {
        public MH_Result_Crimp()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.PlantName = "";
            this.Project = "";
            this.Item = "";
            this.PartNumber = "";
            this.UserLevel = 0;
            this.Plan_Y = 0;
            this.Plan_M = 0;
            this.Plan_D = 0;
            this.OfficeDay = 0;
            this.OfficeHour = 0;
            // ResultMH starts empty. Each entry is its own UPH_info, so one result can hold
            // several complete sets under different keys. Writing an existing key through the
            // indexer replaces its set, while Add with that key throws ArgumentException.
            this.ResultMH = new Dictionary<string, UPH_info>();
        }

        public string PlantName { get; set; }
        public string Project { get; set; }
        public string Item { get; set; }
        public string PartNumber { get; set; }
        public double UserLevel { get; set; }
        public int Plan_Y { get; set; }
        public int Plan_M { get; set; }
        public int Plan_D { get; set; }
        public double OfficeDay { get; set; }
        public double OfficeHour { get; set; }

        public Dictionary<string, UPH_info> ResultMH { get; set; }
    }

    /// <summary>
    /// Result record for one Assy part: identity text, CirCnt as an int, a numeric UserLevel, a
    /// plan date and MH_Result. MH_Result maps each string key to a single double rather than to a
    /// full UPH_info set.
    /// </summary>
    public class MH_Result_Assy : MongoRepository.Entity
    {
        public MH_Result_Assy()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Project = "";
            this.Item = "";
            this.PartNumber = "";
            this.CirCnt = 0;
            this.UserLevel = 0;
            this.Plan_Y = 0;
            this.Plan_M = 0;
            this.Plan_D = 0;
            // The map starts empty, never null, so a fresh result can be counted or looped over
            // straight away.
            this.MH_Result = new Dictionary<string, double>();
        }

        public string Project { get; set; }
        public string Item { get; set; }
        public int CirCnt { get; set; }
        public string PartNumber { get; set; }
        public double UserLevel { get; set; }
        public int Plan_Y { get; set; }
        public int Plan_M { get; set; }
        public int Plan_D { get; set; }

        public Dictionary<string, double> MH_Result { get; set; }
    }

    /// <summary>
    /// Saved bundle tagged by type. It carries the user name and level as text, a place name, Date
    /// as plain text, a description, a string-to-string part-list map and four further string-keyed
    /// maps.
    /// </summary>
    public class MH_Result_DataPool : MongoRepository.Entity
    {
        /// <summary>
        /// The only constructor takes the type value, so there is no parameterless form. Every
        /// other string and every map starts empty. Date is text, so sorting or filtering by it
        /// compares characters, not calendar values; "10" sorts before "9" unless callers pad or
        /// use a sortable format.
        /// </summary>
        public MH_Result_DataPool(string _type)
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.type = _type;
            this.UserNm = "";
            this.UserLevel = "";
            this.placeName = "";
            this.Date = "";
            this.Description = "";
            this.PartListDic = new Dictionary<string, string>();
            this.saS_Dic = new Dictionary<string, semiAutoSealMap>();
            this.saC_Dic = new Dictionary<string, semiAutoCutMap>();
            this.saD_Dic = new Dictionary<string, autoDouble>();
            this.saM_Dic = new Dictionary<string, autoMstrip>();
        }


        public string UserNm { get; set; }
        public string UserLevel { get; set; }
        public string type { get; set; }
        public string placeName { get; set; }
        public string Date { get; set; }
        public string Description { get; set; }
        public Dictionary<string, string> PartListDic { get; set; }
        public Dictionary<string, semiAutoSealMap> saS_Dic { get; set; }
        public Dictionary<string, semiAutoCutMap> saC_Dic { get; set; }
        public Dictionary<string, autoDouble> saD_Dic { get; set; }
        public Dictionary<string, autoMstrip> saM_Dic { get; set; }
    }

    /// <summary>
    /// Container holding three lists side by side: MH_Result_Part entries and the Assy and crimp
    /// part-list rows. Nothing links an entry in one list to an entry in another, so callers that
    /// need them aligned must keep the order or match on their own keys.
    /// </summary>
    public class MH_Result_Main_Partlist : MongoRepository.Entity
    {
        public MH_Result_Main_Partlist()
        {
            // All three lists start empty, never null, so counting or looping works on a fresh
            // instance. The lists are replaceable through their setters, which can bring null
            // back.
            this.Id = ObjectId.GenerateNewId().ToString();

            this.PartList = new List<MH_Result_Part>();
            this.PartList_Assy = new List<MH_PartList_Assy>();
            this.PartList_Crimp = new List<MH_PartList_Crimp>();
        }
        public List<MH_Result_Part> PartList { get; set; }
        public List<MH_PartList_Assy> PartList_Assy { get; set; }
        public List<MH_PartList_Crimp> PartList_Crimp { get; set; }
    }
}
