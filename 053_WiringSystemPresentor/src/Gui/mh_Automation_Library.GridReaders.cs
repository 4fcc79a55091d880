/*
 * Turns the form's DevExpress grid tables into typed lists and dictionaries for crimp and assembly
 * plants, UPH rates, equipment, standard-time data and user levels, and loads crimp plant working
 * conditions from an Excel sheet. Each reader casts its grid's DataSource to a DataTable, returns
 * an empty collection when that cast fails, skips rows whose mId is blank and parses cells with
 * Convert under the current culture, so a blank or non-numeric cell throws. GetCrimp_Info and
 * GetAssy_Info join each place row with the UPH dictionary keyed by mId and with a per-plant
 * equipment map. That map comes from equipment-grid columns whose names GetFieldName derives from
 * the plant name. The Excel handler edits the shared mh_Crimp_info_List and then redraws the place
 * and UPH grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using WiringSystem.Presentor.Gui;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui
{
    public partial class mh_Automation_Library : RibbonForm
    {

        #region Function

        /// <summary>
        /// Builds one crimp place object per place-grid row that has an mId. Each object is joined
        /// with its UPH rates (same mId in the UPH grid) and with the equipment space and price map
        /// for its plant name. An exception from any row ends the call, so no partial list is
        /// returned.
        /// </summary>
        private List<MH_Place_Info_Crimp> GetCrimp_Info()
        {
            List<MH_Place_Info_Crimp> _Crimp_info = new List<MH_Place_Info_Crimp>();
            DataTable d = gridControlPlaceCrimp.DataSource as DataTable;
            // The place grid may be unbound or bound to something other than a DataTable; the
            // caller then gets an empty list instead of an error.
            if (d == null)
                return _Crimp_info;

            // The UPH grid is read again on every call, so rates edited in the grid since the last
            // read are picked up here.
            Dictionary<string, UPH_info> _UPH_dic = GetUphDic();
            // May be null when the equipment grid is unbound; GetEquipDic then returns an empty
            // map for every plant.
            DataTable dEquip = gridControlEquipCrimp.DataSource as DataTable;
            foreach (DataRow r in d.Rows)
            {
                // A DBNull cell's ToString is empty, so new or unfinished grid rows without an mId
                // are left out.
                if (r["mId"].ToString() == "")
                    continue;

                string key = r["mId"].ToString();
                MH_Place_Info_Crimp _Info = new MH_Place_Info_Crimp()
                {
                    Id = r["mId"].ToString(),
                    Subsidiary = r["Subsidiary"].ToString(),
                    Name = r["Name"].ToString(),
                    OfficeDay = Convert.ToDouble(r["OfficeDay"].ToString()),
                    OfficeHour = Convert.ToDouble(r["OfficeHour"].ToString()),
                    LotCount = Convert.ToDouble(r["LotCount"].ToString()),
                    ChangeTime = Convert.ToDouble(r["ChangeTime"].ToString()),
                    InputSealAuto = Convert.ToInt32(r["InputSealAuto"].ToString()),
                    CrimpSeal = Convert.ToInt32(r["CrimpSeal"].ToString()),
                    CrimpDouble = Convert.ToInt32(r["CrimpDouble"].ToString()),
                    CrimpMStrip = Convert.ToInt32(r["CrimpMStrip"].ToString()),
                    Crimp_UPH = _UPH_dic[key],
                    Crimp_Equip = GetEquipDic(dEquip, r["Name"].ToString())
                };
                _Crimp_info.Add(_Info);
            }
            return _Crimp_info;
        }

        /// <summary>
        /// Same join as GetCrimp_Info for assembly places, with fewer columns and no UPH rates
        /// attached to the result.
        /// </summary>
        private List<MH_Place_Info_Assy> GetAssy_Info()
        {
            List<MH_Place_Info_Assy> _Assy_info = new List<MH_Place_Info_Assy>();
            DataTable d = gridControlPlaceAssy.DataSource as DataTable;
            if (d == null)
                return _Assy_info;

            Dictionary<string, UPH_info> _UPH_dic = GetUphDic();
            DataTable dEquip = gridControlEquipAssy.DataSource as DataTable;
            foreach (DataRow r in d.Rows)
            {
                if (r["mId"].ToString() == "")
                    continue;

                // ChangeTime is parsed with ToInt32 here, so a value such as 1.5 throws
                // FormatException. The crimp reader takes the same column as a double.
                MH_Place_Info_Assy _Info = new MH_Place_Info_Assy()
                {
                    Id = r["mId"].ToString(),
                    Subsidiary = r["Subsidiary"].ToString(),
                    Name = r["Name"].ToString(),
                    OfficeDay = Convert.ToDouble(r["OfficeDay"].ToString()),
                    OfficeHour = Convert.ToDouble(r["OfficeHour"].ToString()),
                    ChangeTime = Convert.ToInt32(r["ChangeTime"].ToString()),
                    LotCount = Convert.ToDouble(r["LotCount"].ToString()),
                    Assy_Equip = GetEquipDic(dEquip, r["Name"].ToString())
                };
                _Assy_info.Add(_Info);
            }
            return _Assy_info;
        }

        /// <summary>
        /// Reads one plant's equipment figures from the equipment grid. That grid carries a space
        /// column and a price column per plant, with one row per item keyed by IDNO. The result
        /// maps IDNO to that plant's space and price.
        /// </summary>
        private Dictionary<string, Equip_Value> GetEquipDic(DataTable dataTable, string plantName)
        {
            Dictionary<string, Equip_Value> data = new Dictionary<string, Equip_Value>();

            if (dataTable == null)
                return data;

            // Plant names become column prefixes. For example, "Plant A (East)" yields
            // "Plant_A__East_", so the columns looked up are "Plant_A__East__Space" and
            // "Plant_A__East__Price".
            string columnName = GetFieldName(plantName);
            string colSpace = columnName + "_Space";
            string colPrice = columnName + "_Price";

            // A plant without a space column gets an empty map rather than an error. Only the
            // space column's presence is tested before both columns are read.
            if (!dataTable.Columns.Contains(colSpace))
                return data;



            foreach (DataRow r in dataTable.Rows)
            {
                // Rows without an IDNO are skipped, matching the mId rule used by the other
                // readers.
                if (r["IDNO"].ToString() == "")
                    continue;

                string key = r["IDNO"].ToString();
                // Blank space or price cells become 0, so a plant that uses only some items needs
                // no value in the other rows. Non-blank text must still parse as a number.
                Equip_Value ee = new Equip_Value
                {
                    space = (r[colSpace].ToString() == "") ? 0 : Convert.ToDouble(r[colSpace].ToString()),
                    price = (r[colPrice].ToString() == "") ? 0 : Convert.ToDouble(r[colPrice].ToString())
                };

                // Dictionary.Add throws ArgumentException if two rows share an IDNO.
                data.Add(key, ee);
            }
            return data;
        }

        /// <summary>
        /// Maps each UPH-grid row's mId to a UPH_info holding every rate column of that row.
        /// GetCrimp_Info then attaches these rates to the crimp place with the same mId.
        /// </summary>
        private Dictionary<string, UPH_info> GetUphDic()
        {
            Dictionary<string, UPH_info> data = new Dictionary<string, UPH_info>();
            DataTable d = gridControlUPH.DataSource as DataTable;
            if (d == null)
                return data;
            
            foreach (DataRow r in d.Rows)
            {
                if (r["mId"].ToString() == "")
                    continue;

                string key = r["mId"].ToString();
                // Every listed column must exist in the table and hold a number. Unlike
                // GetEquipDic there is no blank-to-zero default, so one empty rate cell makes the
                // whole read throw. Column names are matched exactly as written, including
                // "SemiAutoDouble_051_Ovewr".
                UPH_info info = new UPH_info
                {
                    CrimpNormalDuplex = Convert.ToDouble(r["CrimpNormalDuplex"].ToString()),
                    CrimpNormalDuplexMs = Convert.ToDouble(r["CrimpNormalDuplexMs"].ToString()),

                    CrimpNormalSide = Convert.ToDouble(r["CrimpNormalSide"].ToString()),
                    CrimpNormalSideMs = Convert.ToDouble(r["CrimpNormalSideMs"].ToString()),

                    CrimpNormalNone = Convert.ToDouble(r["CrimpNormalNone"].ToString()),
                    CrimpNormalNoneMs = Convert.ToDouble(r["CrimpNormalNoneMs"].ToString()),

                    CrimpNormalTwist = Convert.ToDouble(r["CrimpNormalTwist"].ToString()),

                    CrimpNormalMdps = Convert.ToDouble(r["CrimpNormalMdps"].ToString()),

                    CrimpDoubleDuplex = Convert.ToDouble(r["CrimpDoubleDuplex"].ToString()),
                    CrimpDoubleDuplexMs = Convert.ToDouble(r["CrimpDoubleDuplexMs"].ToString()),

                    CrimpDoubleSide = Convert.ToDouble(r["CrimpDoubleSide"].ToString()),
                    CrimpDoubleSideMs = Convert.ToDouble(r["CrimpDoubleSideMs"].ToString()),

                    CrimpSealDuplex = Convert.ToDouble(r["CrimpSealDuplex"].ToString()),
                    CrimpSealDuplexMs = Convert.ToDouble(r["CrimpSealDuplexMs"].ToString()),

                    CrimpSealSideNormal = Convert.ToDouble(r["CrimpSealSideNormal"].ToString()),
                    CrimpSealSideNormalMs = Convert.ToDouble(r["CrimpSealSideNormalMs"].ToString()),

                    CrimpSealSideNone = Convert.ToDouble(r["CrimpSealSideNone"].ToString()),
                    CrimpSealSideNoneMs = Convert.ToDouble(r["CrimpSealSideNoneMs"].ToString()),

                    CrimpSealSideSideDouble = Convert.ToDouble(r["CrimpSealSideSideDouble"].ToString()),

                    CrimpSealDuplexTwist = Convert.ToDouble(r["CrimpSealDuplexTwist"].ToString()),

                    CrimpSealSideTwist = Convert.ToDouble(r["CrimpSealSideTwist"].ToString()),

                    Ethernet = Convert.ToDouble(r["Ethernet"].ToString()),

                    SpecialCutShield1Core = Convert.ToDouble(r["SpecialCutShield1Core"].ToString()),
                    SpecialCutShield2Core = Convert.ToDouble(r["SpecialCutShield2Core"].ToString()),
                    SpecialCutShield3Core = Convert.ToDouble(r["SpecialCutShield3Core"].ToString()),
                    SpecialCutShield4Core = Convert.ToDouble(r["SpecialCutShield4Core"].ToString()),
                    SpecialCutShield5Core = Convert.ToDouble(r["SpecialCutShield5Core"].ToString()),
                    SpecialCutShield6Core = Convert.ToDouble(r["SpecialCutShield6Core"].ToString()),
                    SpecialCutShield7Core = Convert.ToDouble(r["SpecialCutShield7Core"].ToString()),
                    SpecialCutShield8Core = Convert.ToDouble(r["SpecialCutShield8Core"].ToString()),
                    SpecialCutShield9Core = Convert.ToDouble(r["SpecialCutShield9Core"].ToString()),
                    SpecialCutShield10Core = Convert.ToDouble(r["SpecialCutShield10Core"].ToString()),

                    SpecialCutTwistLeadWire = Convert.ToDouble(r["SpecialCutTwistLeadWire"].ToString()),
                    SpecialCut_050_080 = Convert.ToDouble(r["SpecialCut_050_080"].ToString()),
                    SpecialCut_081_250 = Convert.ToDouble(r["SpecialCut_081_250"].ToString()),
                    SpecialCut_251_600 = Convert.ToDouble(r["SpecialCut_251_600"].ToString()),

                    SpecialCutBattLeadWire = Convert.ToDouble(r["SpecialCutBattLeadWire"].ToString()),

                    SpecialCutWheelSenserMarking = Convert.ToDouble(r["SpecialCutWheelSenserMarking"].ToString()),
                    SpecialCutWheelSenser = Convert.ToDouble(r["SpecialCutWheelSenser"].ToString()),

                    // 皮剥ぎ工程 UPH
                    StripEpbStrip1 = Convert.ToDouble(r["StripEpbStrip1"].ToString()),
                    StripEpbStrip2 = Convert.ToDouble(r["StripEpbStrip2"].ToString()),
                    StripEpbStrip3 = Convert.ToDouble(r["StripEpbStrip3"].ToString()),

                    // 半自動皮剥ぎ圧着
                    SemiAutoSealStripCrimp = Convert.ToDouble(r["SemiAutoSealStripCrimp"].ToString()),
                    SemiAutoStripCrimp = Convert.ToDouble(r["SemiAutoStripCrimp"].ToString()),

                    // バルファイ手動組付工程
                    BCrimpStube = Convert.ToDouble(r["BCrimpStube"].ToString()),
                    BCrimpStubeShield = Convert.ToDouble(r["BCrimpStubeShield"].ToString()),
                    BCrimpPVC = Convert.ToDouble(r["BCrimpPVC"].ToString()),
                    BCrimpSleev = Convert.ToDouble(r["BCrimpSleev"].ToString()),
                    BCrimpInsulator = Convert.ToDouble(r["BCrimpInsulator"].ToString()),
                    BCrimpBracket = Convert.ToDouble(r["BCrimpBracket"].ToString()),
                    BCrimpGrommet = Convert.ToDouble(r["BCrimpGrommet"].ToString()),
                    BCrimpRubberCover = Convert.ToDouble(r["BCrimpRubberCover"].ToString()),
                    BCrimpRingwinding = Convert.ToDouble(r["BCrimpRingwinding"].ToString()),
                    BCrimpLampPVC = Convert.ToDouble(r["BCrimpLampPVC"].ToString()),
                    BCrimpLampHousing = Convert.ToDouble(r["BCrimpLampHousing"].ToString()),
                    BCrimpLampTube = Convert.ToDouble(r["BCrimpLampTube"].ToString()),
                    BCrimpLampInnerSeal = Convert.ToDouble(r["BCrimpLampInnerSeal"].ToString()),
                    BCrimpLampSeal = Convert.ToDouble(r["BCrimpLampSeal"].ToString()),
                    BCrimpSeal = Convert.ToDouble(r["BCrimpSeal"].ToString()),
                    BCrimpSealShield = Convert.ToDouble(r["BCrimpSealShield"].ToString()),
                    BCrimpShieldPull = Convert.ToDouble(r["BCrimpShieldPull"].ToString()),
                    BCrimpShield1StTaping = Convert.ToDouble(r["BCrimpShield1StTaping"].ToString()),
                    BCrimpShield1StSTube = Convert.ToDouble(r["BCrimpShield1StSTube"].ToString()),
                    BCrimpShieldWinding = Convert.ToDouble(r["BCrimpShieldWinding"].ToString()),
                    BCrimpShieldCut = Convert.ToDouble(r["BCrimpShieldCut"].ToString()),
                    BCrimpShieldInnerStrip = Convert.ToDouble(r["BCrimpShieldInnerStrip"].ToString()),
                    BCrimpTwistStrip = Convert.ToDouble(r["BCrimpTwistStrip"].ToString()),
                    BCrimpMJointStrip = Convert.ToDouble(r["BCrimpMJointStrip"].ToString()),
                    BCrimpEndingCut = Convert.ToDouble(r["BCrimpEndingCut"].ToString()),
                    BCrimpShieldCoreCut = Convert.ToDouble(r["BCrimpShieldCoreCut"].ToString()),

                    // 半自動圧着工程 UPH
                    SemiAutoLampSJoint = Convert.ToDouble(r["SemiAutoLampSJoint"].ToString()),

                    SemiAutoSJoint_050_Under = Convert.ToDouble(r["SemiAutoSJoint_050_Under"].ToString()),
                    SemiAutoSJoint_051_080 = Convert.ToDouble(r["SemiAutoSJoint_051_080"].ToString()),

                    SemiAutoShield_050_Under = Convert.ToDouble(r["SemiAutoShield_050_Under"].ToString()),
                    SemiAutoShield_051_080 = Convert.ToDouble(r["SemiAutoShield_051_080"].ToString()),

                    SemiAutoInnerShield = Convert.ToDouble(r["SemiAutoInnerShield"].ToString()),

                    SemiAutoSeal_050_Under = Convert.ToDouble(r["SemiAutoSeal_050_Under"].ToString()),
                    SemiAutoSeal_051_Over = Convert.ToDouble(r["SemiAutoSeal_051_Over"].ToString()),

                    SemiAutoDouble_050_Under = Convert.ToDouble(r["SemiAutoDouble_050_Under"].ToString()),
                    SemiAutoDouble_051_Over = Convert.ToDouble(r["SemiAutoDouble_051_Ovewr"].ToString()),

                    SemiAutoSquib = Convert.ToDouble(r["SemiAutoSquib"].ToString()),

                    SemiAutoLamp = Convert.ToDouble(r["SemiAutoLamp"].ToString()),

                    SemiAutoSmallWire = Convert.ToDouble(r["SemiAutoSmallWire"].ToString()),

                    SemiAuto_050_Under = Convert.ToDouble(r["SemiAuto_050_Under"].ToString()),
                    SemiAuto_051_080 = Convert.ToDouble(r["SemiAuto_051_080"].ToString()),
                    SemiAuto_081_099 = Convert.ToDouble(r["SemiAuto_081_099"].ToString()),
                    SemiAuto_100_200 = Convert.ToDouble(r["SemiAuto_100_200"].ToString()),
                    SemiAuto_201_400 = Convert.ToDouble(r["SemiAuto_201_400"].ToString()),
                    SemiAuto_401_Over = Convert.ToDouble(r["SemiAuto_401_Over"].ToString()),

                    SemiAutoUsmSide = Convert.ToDouble(r["SemiAutoUsmSide"].ToString()),
                    SemiAutoUsmDuplex = Convert.ToDouble(r["SemiAutoUsmDuplex"].ToString()),
                    SemiAutoUsmRing = Convert.ToDouble(r["SemiAutoUsmRing"].ToString()),

                    // 末端組立工程 UPH
                    EndingSJointTaping = Convert.ToDouble(r["EndingSJointTaping"].ToString()),
                    EndingShieldTaping = Convert.ToDouble(r["EndingShieldTaping"].ToString()),
                    EndingSpotTaping = Convert.ToDouble(r["EndingSpotTaping"].ToString()),
                    EndingSTubeRingTml = Convert.ToDouble(r["EndingSTubeRingTml"].ToString()),
                    EndingSTubeShield = Convert.ToDouble(r["EndingSTubeShield"].ToString()),
                    EndingSTubeJoint = Convert.ToDouble(r["EndingSTubeJoint"].ToString()),
                    EndingSTubeSmall = Convert.ToDouble(r["EndingSTubeSmall"].ToString()),
                    EndingSTubeHev = Convert.ToDouble(r["EndingSTubeHev"].ToString()),
                    EndingSTubeHeatGun = Convert.ToDouble(r["EndingSTubeHeatGun"].ToString()),
                    EndingInjectionConn1 = Convert.ToDouble(r["EndingInjectionConn1"].ToString()),
                    EndingInjectionConn2 = Convert.ToDouble(r["EndingInjectionConn2"].ToString()),
                    EndingInjectionConn3 = Convert.ToDouble(r["EndingInjectionConn3"].ToString()),
                    EndingInjectionBranch = Convert.ToDouble(r["EndingInjectionBranch"].ToString()),
                    EndingTwist3000_Side = Convert.ToDouble(r["EndingTwist3000_Side"].ToString()),
                    EndingTwist6000_Side = Convert.ToDouble(r["EndingTwist6000_Side"].ToString()),
                    EndingTwist9000_Side = Convert.ToDouble(r["EndingTwist9000_Side"].ToString()),
                    EndingTwist3000_Small = Convert.ToDouble(r["EndingTwist3000_Small"].ToString()),
                    EndingTwist6000_Small = Convert.ToDouble(r["EndingTwist6000_Small"].ToString()),
                    EndingTwist9000_Small = Convert.ToDouble(r["EndingTwist9000_Small"].ToString()),
                    EndingTwist3000_Duplex = Convert.ToDouble(r["EndingTwist3000_Duplex"].ToString()),
                    EndingTwist6000_Duplex = Convert.ToDouble(r["EndingTwist6000_Duplex"].ToString()),
                    EndingTwist9000_Duplex = Convert.ToDouble(r["EndingTwist9000_Duplex"].ToString()),
                    EndingTwist3Core = Convert.ToDouble(r["EndingTwist3Core"].ToString()),

                    // 検査工程 UPH
                    Check_Epb_SubColor = Convert.ToDouble(r["Check_Epb_SubColor"].ToString()),
                    Check_Epb_Marking = Convert.ToDouble(r["Check_Epb_Marking"].ToString()),
                    Check_WithStandVol = Convert.ToDouble(r["Check_WithStandVol"].ToString()),
                    Check_WithStandVolWater = Convert.ToDouble(r["Check_WithStandVolWater"].ToString()),
                    Check_RingTmlAirCheck = Convert.ToDouble(r["Check_RingTmlAirCheck"].ToString()),
                    Check_Gate = Convert.ToDouble(r["Check_Gate"].ToString()),
                };
                // A second row with the same mId throws ArgumentException from Add.
                data.Add(key, info);
            }
            return data;
        }

        /// <summary>
        /// Copies each crimp equipment row with an mId into an MH_Equip_Crimp. The Size text is
        /// split into its three dimensions.
        /// </summary>
        private List<MH_Equip_Crimp> GetCrimpEquip()
        {
            List<MH_Equip_Crimp> _Equip_Crimp = new List<MH_Equip_Crimp>();
            DataTable d = gridControlEquipCrimp.DataSource as DataTable;
            if (d == null)
                return _Equip_Crimp;

            foreach (DataRow r in d.Rows)
            {
                if (r["mId"].ToString() == "")
                    continue;

                double vertical = 0;
                double horizontal = 0;
                double height = 0;
                // Size is read as "horizontal*vertical*height". For example, "1200*800*1500" gives
                // horizontal 1200, vertical 800 and height 1500. "1200*800" leaves height at 0. A
                // blank Size leaves all three at 0.
                string size = r["Size"].ToString();
                if (!string.IsNullOrEmpty(size))
                {
                    string[] sizes = size.Split('*');

                    if (sizes.Count() > 0)
                        horizontal = Convert.ToDouble(sizes[0]);

                    if (sizes.Count() > 1)
                        vertical = Convert.ToDouble(sizes[1]);

                    if (sizes.Count() > 2)
                        height = Convert.ToDouble(sizes[2]);
                }

                // Space and Price here are the single Space and Price columns, not the per-plant
                // columns read by GetEquipDic. They must be numeric, since blanks are not
                // defaulted.
                MH_Equip_Crimp _Info = new MH_Equip_Crimp()
                {
                    Id = r["mId"].ToString(),
                    IDNO = r["IDNO"].ToString(),
                    ProcID = r["ProcID"].ToString(),
                    Category = r["Category"].ToString(),
                    ProcName = r["ProcName"].ToString(),
                    EquipName = r["EquipName"].ToString(),
                    Size = new eSize { Vertical = vertical, Horizontal = horizontal, Height = height },
                    Space = Convert.ToDouble(r["Space"].ToString()),
                    Price = Convert.ToDouble(r["Price"].ToString())
                };
                _Equip_Crimp.Add(_Info);
            }
            return _Equip_Crimp;
        }

        /// <summary>
        /// Same row-to-object copy as GetCrimpEquip, applied to the assembly equipment grid.
        /// </summary>
        private List<MH_Equip_Assy> GetAssyEquip()
        {
            List<MH_Equip_Assy> _Equip_Assy = new List<MH_Equip_Assy>();
            DataTable d = gridControlEquipAssy.DataSource as DataTable;
            if (d == null)
                return _Equip_Assy;

            foreach (DataRow r in d.Rows)
            {
                if (r["mId"].ToString() == "")
                    continue;

                double vertical = 0;
                double horizontal = 0;
                double height = 0;
                string size = r["Size"].ToString();
                if (!string.IsNullOrEmpty(size))
                {
                    // Same "horizontal*vertical*height" layout as the crimp equipment Size.
                    // Missing trailing parts stay 0.
                    string[] sizes = size.Split('*');

                    if (sizes.Count() > 0)
                        horizontal = Convert.ToDouble(sizes[0]);

                    if (sizes.Count() > 1)
                        vertical = Convert.ToDouble(sizes[1]);

                    if (sizes.Count() > 2)
                        height = Convert.ToDouble(sizes[2]);
                }

                MH_Equip_Assy _Info = new MH_Equip_Assy()
                {
                    Id = r["mId"].ToString(),
                    IDNO = r["IDNO"].ToString(),
                    ProcID = r["ProcID"].ToString(),
                    Category = r["Category"].ToString(),
                    ProcName = r["ProcName"].ToString(),
                    EquipName = r["EquipName"].ToString(),
                    Size = new eSize { Vertical = vertical, Horizontal = horizontal, Height = height },
                    Space = Convert.ToDouble(r["Space"].ToString()),
                    Price = Convert.ToDouble(r["Price"].ToString())
                };
                _Equip_Assy.Add(_Info);
            }
            return _Equip_Assy;
        }

        /// <summary>
        /// Copies each standard-time row with an mId from the sub-assembly grid into an
        /// MH_STInfo_Sub. Text fields are kept as strings and the six time and count fields are
        /// parsed as doubles.
        /// </summary>
        private List<MH_STInfo_Sub> GetSTinfoSub()
        {
            List<MH_STInfo_Sub> data = new List<MH_STInfo_Sub>();
            DataTable d = gridControlST_Sub.DataSource as DataTable;
            if (d == null)
                return data;

            foreach (DataRow r in d.Rows)
            {
                if (r["mId"].ToString() == "")
                    continue;

                // Fomula is carried through as plain text and is not evaluated here. The numeric
                // cells throw FormatException when blank.
                MH_STInfo_Sub info = new MH_STInfo_Sub
                {
                    Id = r["mId"].ToString(),
                    IDNO = r["IDNO"].ToString(),
                    ManageNo = r["ManageNo"].ToString(),
                    CategoryL = r["CategoryL"].ToString(),
                    CategoryM = r["CategoryM"].ToString(),
                    Category1 = r["Category1"].ToString(),
                    Category2 = r["Category2"].ToString(),
                    Unit = r["Unit"].ToString(),
                    ObjUnit = r["ObjUnit"].ToString(),
                    MOD = Convert.ToDouble(r["MOD"].ToString()),
                    UseTime = Convert.ToDouble(r["UseTime"].ToString()),
                    MODAPTS = Convert.ToDouble(r["MODAPTS"].ToString()),
                    StandardTime = Convert.ToDouble(r["StandardTime"].ToString()),
                    Counts = Convert.ToDouble(r["Counts"].ToString()),
                    ResultTime = Convert.ToDouble(r["ResultTime"].ToString()),
                    Fomula = r["Fomula"].ToString()
                };
                data.Add(info);
            }
            return data;
        }

        /// <summary>
        /// Same copy as GetSTinfoSub, reading the assembly standard-time grid into MH_STInfo_Assy
        /// objects.
        /// </summary>
        private List<MH_STInfo_Assy> GetSTinfoAssy()
        {
            List<MH_STInfo_Assy> data = new List<MH_STInfo_Assy>();
            DataTable d = gridControlST_Assy.DataSource as DataTable;
            if (d == null)
                return data;

            foreach (DataRow r in d.Rows)
            {
                if (r["mId"].ToString() == "")
                    continue;

                MH_STInfo_Assy info = new MH_STInfo_Assy
                {
                    Id = r["mId"].ToString(),
                    IDNO = r["IDNO"].ToString(),
                    ManageNo = r["ManageNo"].ToString(),
                    CategoryL = r["CategoryL"].ToString(),
                    CategoryM = r["CategoryM"].ToString(),
                    Category1 = r["Category1"].ToString(),
                    Category2 = r["Category2"].ToString(),
                    Unit = r["Unit"].ToString(),
                    ObjUnit = r["ObjUnit"].ToString(),
                    MOD = Convert.ToDouble(r["MOD"].ToString()),
                    UseTime = Convert.ToDouble(r["UseTime"].ToString()),
                    MODAPTS = Convert.ToDouble(r["MODAPTS"].ToString()),
                    StandardTime = Convert.ToDouble(r["StandardTime"].ToString()),
                    Counts = Convert.ToDouble(r["Counts"].ToString()),
                    ResultTime = Convert.ToDouble(r["ResultTime"].ToString()),
                    Fomula = r["Fomula"].ToString()
                };
                data.Add(info);
            }
            return data;
        }

        /// <summary>
        /// Reads the user-level grid into Level and Value pairs, skipping rows without an mId. A
        /// blank Value throws.
        /// </summary>
        private List<MH_UserLevel> GetSTinfoUserLv()
        {
            List<MH_UserLevel> data = new List<MH_UserLevel>();
            DataTable d = gridControlUserLevel.DataSource as DataTable;
            if (d == null)
                return data;

            foreach (DataRow r in d.Rows)
            {
                if (r["mId"].ToString() == "")
                    continue;

                MH_UserLevel info = new MH_UserLevel
                {
                    Id = r["mId"].ToString(),
                    Level = r["Level"].ToString(),
                    Value = Convert.ToDouble(r["Value"].ToString())
                };
                data.Add(info);
            }
            return data;
        }

        /// <summary>
        /// Groups plant names under their Subsidiary, read straight from the given grid. Rows are
        /// not filtered by mId. The DataSource is used without a null check, so a grid not bound to
        /// a DataTable causes a NullReferenceException at the loop.
        /// </summary>
        private Dictionary<string, List<string>> GetPlaceDic(GridControl gControl)
        {
            DataTable d = gControl.DataSource as DataTable;
            Dictionary<string, List<string>> data = new Dictionary<string, List<string>>();

            foreach (DataRow r in d.Rows)
            {
                string subsidia = r["Subsidiary"].ToString();
                string name = r["Name"].ToString();
                // The first time a subsidiary appears it gets an empty list. Later rows append to
                // that list, so names keep their row order and duplicates are kept.
                if(!data.ContainsKey(subsidia))
                    data.Add(subsidia, new List<string>());
                data[subsidia].Add(name);
            }
            return data;
        }

        /// <summary>
        /// Same grouping as GetPlaceDic, but taken from parsed crimp places. For example,
        /// [(A,P1),(B,P2),(A,P3)] gives {A:[P1,P3], B:[P2]}.
        /// </summary>
        private Dictionary<string, List<string>> GetCrimpPlaceDic(List<MH_Place_Info_Crimp> _Crimp_info)
        {
            Dictionary<string, List<string>> data = new Dictionary<string, List<string>>();
            foreach (MH_Place_Info_Crimp _Info in _Crimp_info)
            {
                if (!data.ContainsKey(_Info.Subsidiary))
                    data.Add(_Info.Subsidiary, new List<string>());
                data[_Info.Subsidiary].Add(_Info.Name);
            }
            return data;
        }

        /// <summary>
        /// Assembly-place counterpart of GetCrimpPlaceDic, with the same order and duplicate
        /// behaviour.
        /// </summary>
        private Dictionary<string, List<string>> GetAssyPlaceDic(List<MH_Place_Info_Assy> _Assy_info)
        {
            Dictionary<string, List<string>> data = new Dictionary<string, List<string>>();
            foreach (MH_Place_Info_Assy r in _Assy_info)
            {
                if (!data.ContainsKey(r.Subsidiary))
                    data.Add(r.Subsidiary, new List<string>());
                data[r.Subsidiary].Add(r.Name);
            }
            return data;
        }

        private string GetFieldName(string _text)
        {
            string columnName = _text.Replace(' ', '_');
            columnName = columnName.Replace('(', '_');
            columnName = columnName.Replace(')', '_');
            return columnName;
        }
        #endregion

        #region Excel Event

        /// <summary>
        /// Merges crimp plant working conditions from an Excel table into mh_Crimp_info_List,
        /// matching plants by subsidiary and plant name. Matched plants are updated in place. New
        /// plants are appended and get equipment grid columns added for them. The place and UPH
        /// grids are then rebuilt from the list.
        /// </summary>
        private void GetExcelPlaceCrimp(ExcelTable table)
        {
            int rows = table.Rows;
            string _Subsidiary = "";
            string _Plant = "";

            // Data starts at row index 2; rows 0 and 1 are never read.
            for (int r = 2; r < rows; r++)
            {
                string[] rowData = table.GetRecord(r);
                // Rows with an empty plant cell are skipped entirely and do not change the current
                // subsidiary.
                if (string.IsNullOrEmpty(rowData[1].ToString()))
                {
                    continue;
                }
                // Line breaks inside the cell are removed so the name can equal the one stored in
                // the list.
                _Plant = rowData[1].Replace("\n", "");
                // A blank subsidiary cell keeps the previous row's subsidiary. For example, rows
                // ("A","P1") and ("","P2") put both plants under A. The first data rows need a
                // subsidiary, or they match on an empty one.
                if (!string.IsNullOrEmpty(rowData[0].ToString()))
                    _Subsidiary = rowData[0].Replace("\n", "");
                // Plants are matched on both subsidiary and name, so the same plant name under two
                // subsidiaries is treated as two plants.
                if (mh_Crimp_info_List.Any(od => od.Subsidiary.Equals(_Subsidiary) && od.Name.Equals(_Plant)))
                {
                    MH_Place_Info_Crimp _Info = mh_Crimp_info_List.First(od => od.Subsidiary.Equals(_Subsidiary) && od.Name.Equals(_Plant));
                    // The sheet columns are read as 2 OfficeDay, 3 OfficeHour, 4 ChangeTime, 5
                    // LotCount and 6 InputSealAuto. Column 7 supplies CrimpSeal, CrimpDouble and
                    // CrimpMStrip. Non-numeric cells throw, leaving the rows handled before them
                    // already changed in the list.
                    _Info.OfficeDay = Convert.ToDouble(rowData[2].ToString());
                    _Info.OfficeHour = Convert.ToDouble(rowData[3].ToString());
                    _Info.ChangeTime = Convert.ToDouble(rowData[4].ToString());
                    _Info.LotCount = Convert.ToDouble(rowData[5].ToString());
                    _Info.InputSealAuto = Convert.ToInt32(rowData[6].ToString());
                    _Info.CrimpSeal = Convert.ToInt32(rowData[7].ToString());
                    _Info.CrimpDouble = Convert.ToInt32(rowData[7].ToString());
                    _Info.CrimpMStrip = Convert.ToInt32(rowData[7].ToString());
                }
                else
                {
                    // New entries get no Id, so Id keeps whatever default MH_Place_Info_Crimp
                    // gives it.
                    MH_Place_Info_Crimp _Info = new MH_Place_Info_Crimp()
                    {
                        Subsidiary = _Subsidiary,
                        Name = _Plant,
                        OfficeDay = Convert.ToDouble(rowData[2].ToString()),
                        OfficeHour = Convert.ToDouble(rowData[3].ToString()),
                        ChangeTime = Convert.ToDouble(rowData[4].ToString()),
                        LotCount = Convert.ToDouble(rowData[5].ToString()),
                        InputSealAuto = Convert.ToInt32(rowData[6].ToString()),
                        CrimpSeal = Convert.ToInt32(rowData[7].ToString()),
                        CrimpDouble = Convert.ToInt32(rowData[7].ToString()),
                        CrimpMStrip = Convert.ToInt32(rowData[7].ToString())
                    };
                    mh_Crimp_info_List.Add(_Info);
                    // Only newly added plants trigger this call; updates to existing plants add no
                    // equipment columns.
                    AddBandGridEquipCrimp(_Subsidiary, _Plant);
                }
            }
            // The grids are redrawn once after all rows are merged, so edits made directly to the
            // list appear only after this point.
            SetDataGridViewPlaceCrimp();
            SetDataGridViewUPH();
            // Shown only when every row was processed; an exception earlier skips both the grid
            // refresh and this message.
            DevExpress.XtraEditors.XtraMessageBox.Show("가공 근무조건 업로드 완료");
        }
        #endregion
    }
}
