/*
 * Loads spreadsheet sheets, already parsed into an ExcelTable, into the form's in-memory lists of
 * plant working conditions, per-plant UPH values, crimp and assembly equipment, and sub and
 * assembly standard times. Each loader walks the rows by fixed column positions and converts text
 * cells to doubles. It either updates a matching entry or adds a new one, then refreshes its grid
 * and shows a completion message. The loaders share the form's lists, so their order matters. UPH
 * rows and per-plant equipment columns only attach to plants already present in mh_Crimp_info_List
 * or mh_Assy_info_List. New equipment and standard-time entries get ids from MongoDB
 * ObjectId.GenerateNewId.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
// using Lemonade.IO; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Tool;
using MongoRepository;

namespace WiringSystem.Presentor.Gui
{
    public partial class mh_Automation_Library : RibbonForm
    {
        /// <summary>
        /// Merges assembly working-condition rows into mh_Assy_info_List. An entry is keyed by the
        /// pair of subsidiary and plant name. A known pair gets its four numeric values
        /// overwritten, and an unknown pair is appended with those values.
        /// </summary>
        private void GetExcelPlaceAssy(ExcelTable table)
        {
            int rows = table.Rows;
            string _Subsidiary = "";
            string _Plant = "";
            // Rows 0 and 1 are header rows, so data starts at index 2.
            for (int i = 2; i < rows; i++)
            {
                var inline = table.GetRecord(i);
                // A row with an empty plant cell is skipped entirely, including its numeric
                // columns.
                if (string.IsNullOrEmpty(inline[1].ToString())) { continue; }
                else
                {
                    _Plant = inline[1].Replace("\n", "");
                    // The subsidiary cell is often blank under a merged cell, so the last
                    // non-empty subsidiary carries forward. For example, rows holding ("A", "P1")
                    // then ("", "P2") produce A/P1 and A/P2.
                    if (!string.IsNullOrEmpty(inline[0].ToString())) _Subsidiary = inline[0].Replace("\n", "");
                }
                // A plant is identified by subsidiary and name together, so the same plant name
                // under two subsidiaries gives two separate entries.
                if (mh_Assy_info_List.Any(od => od.Subsidiary.Equals(_Subsidiary) && od.Name.Equals(_Plant)))
                {
                    var crimp = mh_Assy_info_List.First(od => od.Subsidiary.Equals(_Subsidiary) && od.Name.Equals(_Plant));
                    crimp.OfficeDay = Convert.ToDouble(inline[2].ToString());
                    crimp.OfficeHour = Convert.ToDouble(inline[3].ToString());
                    crimp.ChangeTime = Convert.ToDouble(inline[4].ToString());
                    crimp.LotCount = Convert.ToDouble(inline[5].ToString());

                }
                else
                {
                    var p_info = new MH_Place_Info_Assy()
                    {
                        Subsidiary = _Subsidiary,
                        Name = _Plant,
                        OfficeDay = Convert.ToDouble(inline[2].ToString()),
                        OfficeHour = Convert.ToDouble(inline[3].ToString()),
                        ChangeTime = Convert.ToDouble(inline[4].ToString()),
                        LotCount = Convert.ToDouble(inline[5].ToString()),
                    };
                    mh_Assy_info_List.Add(p_info);

                    // The band-grid call runs only for a pair seen for the first time.
                    // Re-uploading an existing plant updates values without calling it again.
                    AddBandGridEquipAssy(_Subsidiary, _Plant);
                }
            }
            // The grid is refreshed once after all rows, not per row.
            SetDataGridViewPlaceAssy();
            XtraMessageBox.Show("조립 근무조건 업로드 완료");
        }

        /// <summary>
        /// Builds a full UPH_info for each plant row and attaches it to the matching entry in
        /// mh_Crimp_info_List. This method never creates plants, so the crimp plant list must
        /// already hold every subsidiary and plant pair named in the sheet.
        /// </summary>
        private void GetExcelUPH(ExcelTable table)
        {
            int rows = table.Rows;
            string _Subsidiary = "";
            string _Plant = "";
            for (int i = 2; i < rows; i++)
            {
                var inline = table.GetRecord(i);
                if (string.IsNullOrEmpty(inline[1].ToString())) { continue; }
                else
                {
                    _Plant = inline[1].Replace("\n", "");
                    // Line breaks are removed before the emptiness test, so a subsidiary cell
                    // holding only line breaks counts as blank and the previous subsidiary carries
                    // forward.
                    if (!string.IsNullOrEmpty(inline[0].Replace("\n", "")))
                    {
                        _Subsidiary = inline[0].Replace("\n", "");
                    }
                }
                var uph = new UPH_info()
                {
                    //압착
                    CrimpNormalDuplex = Convert.ToDouble(inline[2].ToString()),
                    CrimpNormalDuplexMs = Convert.ToDouble(inline[3].ToString()),
                    CrimpNormalSide = Convert.ToDouble(inline[4].ToString()),
                    CrimpNormalSideMs = Convert.ToDouble(inline[5].ToString()),
                    CrimpNormalNone = Convert.ToDouble(inline[6].ToString()),
                    CrimpNormalNoneMs = Convert.ToDouble(inline[7].ToString()),
                    CrimpNormalTwist = Convert.ToDouble(inline[8].ToString()),
                    CrimpNormalMdps = Convert.ToDouble(inline[9].ToString()),
                    CrimpDoubleDuplex = Convert.ToDouble(inline[10].ToString()),
                    CrimpDoubleDuplexMs = Convert.ToDouble(inline[11].ToString()),
                    CrimpDoubleSide = Convert.ToDouble(inline[12].ToString()),
                    CrimpDoubleSideMs = Convert.ToDouble(inline[13].ToString()),
                    CrimpSealDuplex = Convert.ToDouble(inline[14].ToString()),
                    CrimpSealDuplexMs = Convert.ToDouble(inline[15].ToString()),
                    CrimpSealSideNormal = Convert.ToDouble(inline[16].ToString()),
                    CrimpSealSideNormalMs = Convert.ToDouble(inline[17].ToString()),
                    CrimpSealSideNone = Convert.ToDouble(inline[18].ToString()),
                    CrimpSealSideNoneMs = Convert.ToDouble(inline[19].ToString()),
                    CrimpSealSideSideDouble = Convert.ToDouble(inline[20].ToString()),
                    CrimpSealDuplexTwist = Convert.ToDouble(inline[21].ToString()),
                    CrimpSealSideTwist = Convert.ToDouble(inline[22].ToString()),

                    //유압
                    Ethernet = Convert.ToDouble(inline[23].ToString()),
                    SpecialCutShield1Core = Convert.ToDouble(inline[24].ToString()),
                    SpecialCutShield2Core = Convert.ToDouble(inline[25].ToString()),
                    SpecialCutShield3Core = Convert.ToDouble(inline[26].ToString()),
                    SpecialCutShield4Core = Convert.ToDouble(inline[27].ToString()),
                    SpecialCutShield5Core = Convert.ToDouble(inline[28].ToString()),
                    SpecialCutShield6Core = Convert.ToDouble(inline[29].ToString()),
                    SpecialCutShield7Core = Convert.ToDouble(inline[30].ToString()),
                    SpecialCutShield8Core = Convert.ToDouble(inline[31].ToString()),
                    SpecialCutShield9Core = Convert.ToDouble(inline[32].ToString()),
                    SpecialCutShield10Core = Convert.ToDouble(inline[33].ToString()),
                    SpecialCutTwistLeadWire = Convert.ToDouble(inline[34].ToString()),
                    SpecialCut_050_080 = Convert.ToDouble(inline[35].ToString()),
                    SpecialCut_081_250 = Convert.ToDouble(inline[36].ToString()),
                    SpecialCut_251_600 = Convert.ToDouble(inline[37].ToString()),
                    SpecialCutBattLeadWire = Convert.ToDouble(inline[38].ToString()),
                    SpecialCutWheelSenserMarking = Convert.ToDouble(inline[39].ToString()),
                    SpecialCutWheelSenser = Convert.ToDouble(inline[40].ToString()),
                    StripEpbStrip1 = Convert.ToDouble(inline[41].ToString()),
                    StripEpbStrip2 = Convert.ToDouble(inline[42].ToString()),
                    StripEpbStrip3 = Convert.ToDouble(inline[43].ToString()),
                    SemiAutoSealStripCrimp = Convert.ToDouble(inline[44].ToString()),
                    SemiAutoStripCrimp = Convert.ToDouble(inline[45].ToString()),
                    BCrimpStube = Convert.ToDouble(inline[46].ToString()),
                    BCrimpStubeShield = Convert.ToDouble(inline[47].ToString()),
                    BCrimpPVC = Convert.ToDouble(inline[48].ToString()),
                    BCrimpSleev = Convert.ToDouble(inline[49].ToString()),
                    BCrimpInsulator = Convert.ToDouble(inline[50].ToString()),
                    BCrimpBracket = Convert.ToDouble(inline[51].ToString()),
                    BCrimpGrommet = Convert.ToDouble(inline[52].ToString()),
                    BCrimpRubberCover = Convert.ToDouble(inline[53].ToString()),
                    BCrimpRingwinding = Convert.ToDouble(inline[54].ToString()),
                    BCrimpLampPVC = Convert.ToDouble(inline[55].ToString()),
                    BCrimpLampHousing = Convert.ToDouble(inline[56].ToString()),
                    BCrimpLampTube = Convert.ToDouble(inline[57].ToString()),
                    BCrimpLampInnerSeal = Convert.ToDouble(inline[58].ToString()),
                    BCrimpLampSeal = Convert.ToDouble(inline[59].ToString()),
                    BCrimpSeal = Convert.ToDouble(inline[60].ToString()),
                    BCrimpSealShield = Convert.ToDouble(inline[61].ToString()),
                    BCrimpShieldPull = Convert.ToDouble(inline[62].ToString()),
                    BCrimpShield1StTaping = Convert.ToDouble(inline[63].ToString()),
                    BCrimpShield1StSTube = Convert.ToDouble(inline[64].ToString()),
                    BCrimpShieldWinding = Convert.ToDouble(inline[65].ToString()),
                    BCrimpShieldCut = Convert.ToDouble(inline[66].ToString()),
                    BCrimpShieldInnerStrip = Convert.ToDouble(inline[67].ToString()),
                    BCrimpTwistStrip = Convert.ToDouble(inline[68].ToString()),
                    BCrimpMJointStrip = Convert.ToDouble(inline[69].ToString()),
                    BCrimpEndingCut = Convert.ToDouble(inline[70].ToString()),
                    BCrimpShieldCoreCut = Convert.ToDouble(inline[71].ToString()),

                    //세미
                    SemiAutoLampSJoint = Convert.ToDouble(inline[72].ToString()),
                    SemiAutoSJoint_050_Under = Convert.ToDouble(inline[73].ToString()),
                    SemiAutoSJoint_051_080 = Convert.ToDouble(inline[74].ToString()),
                    SemiAutoShield_050_Under = Convert.ToDouble(inline[75].ToString()),
                    SemiAutoShield_051_080 = Convert.ToDouble(inline[76].ToString()),
                    SemiAutoInnerShield = Convert.ToDouble(inline[77].ToString()),
                    SemiAutoSeal_050_Under = Convert.ToDouble(inline[78].ToString()),
                    SemiAutoSeal_051_Over = Convert.ToDouble(inline[79].ToString()),
                    SemiAutoDouble_050_Under = Convert.ToDouble(inline[80].ToString()),
                    SemiAutoDouble_051_Over = Convert.ToDouble(inline[81].ToString()),
                    SemiAutoSquib = Convert.ToDouble(inline[82].ToString()),
                    SemiAutoLamp = Convert.ToDouble(inline[83].ToString()),
                    SemiAutoSmallWire = Convert.ToDouble(inline[84].ToString()),
                    SemiAuto_050_Under = Convert.ToDouble(inline[85].ToString()),
                    SemiAuto_051_080 = Convert.ToDouble(inline[86].ToString()),
                    SemiAuto_081_099 = Convert.ToDouble(inline[87].ToString()),
                    SemiAuto_100_200 = Convert.ToDouble(inline[88].ToString()),
                    SemiAuto_201_400 = Convert.ToDouble(inline[89].ToString()),
                    SemiAuto_401_Over = Convert.ToDouble(inline[90].ToString()),
                    SemiAutoUsmSide = Convert.ToDouble(inline[91].ToString()),
                    SemiAutoUsmDuplex = Convert.ToDouble(inline[92].ToString()),
                    SemiAutoUsmRing = Convert.ToDouble(inline[93].ToString()),

                    //수동                 
                    EndingSJointTaping = Convert.ToDouble(inline[94].ToString()),
                    EndingShieldTaping = Convert.ToDouble(inline[95].ToString()),
                    EndingSpotTaping = Convert.ToDouble(inline[96].ToString()),
                    EndingSTubeRingTml = Convert.ToDouble(inline[97].ToString()),
                    EndingSTubeShield = Convert.ToDouble(inline[98].ToString()),
                    EndingSTubeJoint = Convert.ToDouble(inline[99].ToString()),
                    EndingSTubeSmall = Convert.ToDouble(inline[100].ToString()),
                    EndingSTubeHev = Convert.ToDouble(inline[101].ToString()),
                    EndingSTubeHeatGun = Convert.ToDouble(inline[102].ToString()),
                    EndingInjectionConn1 = Convert.ToDouble(inline[103].ToString()),
                    EndingInjectionConn2 = Convert.ToDouble(inline[104].ToString()),
                    EndingInjectionConn3 = Convert.ToDouble(inline[105].ToString()),
                    EndingInjectionBranch = Convert.ToDouble(inline[106].ToString()),
                    EndingTwist3000_Side = Convert.ToDouble(inline[107].ToString()),
                    EndingTwist6000_Side = Convert.ToDouble(inline[108].ToString()),
                    EndingTwist9000_Side = Convert.ToDouble(inline[109].ToString()),
                    EndingTwist3000_Small = Convert.ToDouble(inline[110].ToString()),
                    EndingTwist6000_Small = Convert.ToDouble(inline[111].ToString()),
                    EndingTwist9000_Small = Convert.ToDouble(inline[112].ToString()),
                    EndingTwist3000_Duplex = Convert.ToDouble(inline[113].ToString()),
                    EndingTwist6000_Duplex = Convert.ToDouble(inline[114].ToString()),
                    EndingTwist9000_Duplex = Convert.ToDouble(inline[115].ToString()),
                    EndingTwist3Core = Convert.ToDouble(inline[116].ToString()),

                    //검사
                    Check_Epb_SubColor = Convert.ToDouble(inline[117].ToString()),
                    Check_Epb_Marking = Convert.ToDouble(inline[118].ToString()),
                    Check_WithStandVol = Convert.ToDouble(inline[119].ToString()),
                    Check_WithStandVolWater = Convert.ToDouble(inline[120].ToString()),
                    Check_RingTmlAirCheck = Convert.ToDouble(inline[121].ToString()),
                    Check_Gate = Convert.ToDouble(inline[122].ToString()),

                };

                // The match uses both subsidiary and plant name, the same key GetExcelPlaceAssy
                // uses for assembly plants.
                if (mh_Crimp_info_List.Any(od => od.Subsidiary.Equals(_Subsidiary) && od.Name.Equals(_Plant))) //기존 공장이면
                {
                    var crimp = mh_Crimp_info_List.First(od => od.Subsidiary.Equals(_Subsidiary) && od.Name.Equals(_Plant));
                    // The whole UPH object is replaced, so no value from a previous upload
                    // survives for this plant.
                    crimp.Crimp_UPH = uph;
                }
                else
                {
                    // An unknown plant stops the upload at this row. Rows handled before it keep
                    // their new UPH, later rows are not read, and the grid refresh and completion
                    // message below are skipped.
                    XtraMessageBox.Show("신규 법인/공장 추가후 진행하세요. \n 법인 : " + _Subsidiary + ", 공장 : " + _Plant);
                    return;

                }
            }
            SetDataGridViewUPH();
            XtraMessageBox.Show("UPH 업로드 완료");
        }

        /// <summary>
        /// Rebuilds mh_Equip_Crimp_List from the sheet and fills each crimp plant's Crimp_Equip map
        /// with per-plant space and price. The map is keyed by equipment IDNO.
        /// </summary>
        private void GetExcelEquipCrimp(ExcelTable table)
        {
            int rows = table.Rows;
            string Category = "";
            string ProcName = "";
            string EquipName = "";
            // The list starts empty on every upload, so equipment missing from the sheet is
            // dropped. Ids are generated fresh rather than reused from the previous list.
            mh_Equip_Crimp_List = new List<MH_Equip_Crimp>();

            //Add ColumnList
            Dictionary<string, int> priceColumnIndex = new Dictionary<string, int>();
            var priceColumnList = table.GetRecord(0);
            var colLength = table.Columns;
            // Row 0 names a plant at every second column from index 8. Each name maps to its first
            // column, which holds space, and the next column holds price. For example, "P1" at 8
            // and "P2" at 10 give P1 space/price in 8/9 and P2 in 10/11.
            for (int i = 8; i < colLength; i += 2)
            {
                string key = priceColumnList[i];
                // Dictionary.Add throws ArgumentException if two header cells hold the same plant
                // name.
                priceColumnIndex.Add(key, i);
            }

            for (int i = 2; i < rows; i++)
            {
                //Record
                var inline = table.GetRecord(i);
                // Column 5 holds a size written as "H*V*Height". For example, "1200*800*1500"
                // splits into three parts giving 1200, 800 and 1500.
                var GetImageSize = inline[5].Replace("\n", "");
                var sizeList = GetImageSize.Split('*');
                // At most three parts are used. Missing parts stay 0, so "1200*800" yields Height
                // 0 and an empty cell yields all zeros.
                int col = Math.Min(sizeList.Length, 3);
                double[] sizeString = new double[3];
                for (int j = 0; j < col; j++)
                {
                    // An empty part, as in "1200**1500", becomes 0 instead of throwing.
                    sizeString[j] = string.IsNullOrEmpty(sizeList[j]) ? 0 : Convert.ToDouble(sizeList[j]);
                }

                //Hirerachy
                if (!string.IsNullOrEmpty(inline[2].ToString())) { Category = inline[2].Replace("\n", ""); }
                // Category, process name and equipment name carry forward from the last non-empty
                // cell, so rows under merged cells inherit the group above.
                if (!string.IsNullOrEmpty(inline[3].ToString())) { ProcName = inline[3].Replace("\n", ""); }
                if (!string.IsNullOrEmpty(inline[4].ToString())) { EquipName = inline[4].Replace("\n", ""); }

                // The hierarchy values above are updated before this check, so a row with a blank
                // IDNO but filled category cells still changes the category for the rows after it.
                string exIdno = inline[0].Replace("\n", "");
                if (string.IsNullOrEmpty(exIdno)) { continue; }
                else
                {
                    // The list was reset at the start, so this branch only runs when the same IDNO
                    // appears twice in one sheet. The later row overwrites size, space and price
                    // but keeps the first row's ProcID and hierarchy.
                    if (mh_Equip_Crimp_List.Any(od => od.IDNO.Equals(exIdno)))
                    {
                        var crimp = mh_Equip_Crimp_List.First(od => od.IDNO.Equals(exIdno));
                        crimp.Size = new eSize() { Horizontal = sizeString[0], Vertical = sizeString[1], Height = sizeString[2] };
                        crimp.Space = string.IsNullOrEmpty(inline[6].ToString()) ? 0 : Convert.ToDouble(inline[6].ToString());
                        crimp.Price = string.IsNullOrEmpty(inline[7].ToString()) ? 0 : Convert.ToDouble(inline[7].ToString());

                    }
                    else
                    {
                        // The nested Size initializer assigns into the eSize instance the property
                        // already returns; it does not create a new one.
                        var e_crimp = new MH_Equip_Crimp()
                        {
                            Id = ObjectId.GenerateNewId().ToString(),
                            IDNO = inline[0].Replace("\n", ""),
                            ProcID = inline[1].Replace("\n", ""),
                            Category = Category,
                            ProcName = ProcName,
                            EquipName = EquipName,
                            Size = { Horizontal = sizeString[0], Vertical = sizeString[1], Height = sizeString[2] },
                            Space = string.IsNullOrEmpty(inline[6].ToString()) ? 0 : Convert.ToDouble(inline[6].ToString()),
                            Price = string.IsNullOrEmpty(inline[7].ToString()) ? 0 : Convert.ToDouble(inline[7].ToString()),
                        };
                        if (!string.IsNullOrEmpty(e_crimp.IDNO)) mh_Equip_Crimp_List.Add(e_crimp);
                    }
                    // This loop also runs for repeated IDNO rows, so the last row for an IDNO
                    // decides each plant's space and price.
                    foreach (var item in priceColumnIndex)
                    {
                        // Header names are matched only against crimp plant names, not
                        // subsidiaries. Columns whose header names no known plant are ignored.
                        if (!mh_Crimp_info_List.Any(ci => ci.Name == item.Key)) continue;
                        var headName = item.Key;
                        var colNum = item.Value;

                        // If several subsidiaries have a plant with this name, only the first
                        // match in the list receives the values.
                        MH_Place_Info_Crimp _info_Crimp = mh_Crimp_info_List.First(ci => ci.Name == item.Key);

                        // The placeholder added here is replaced on the next step, so the net
                        // effect is that the IDNO entry always ends up holding this row's values.
                        if (!_info_Crimp.Crimp_Equip.ContainsKey(exIdno)) _info_Crimp.Crimp_Equip.Add(exIdno, new Equip_Value());

                        // Blank space or price cells become 0. For example, with colNum 8, a blank
                        // cell 8 and "3500" in cell 9 give space 0 and price 3500.
                        Equip_Value equipValue = new Equip_Value()
                        {
                            space = string.IsNullOrEmpty(inline[colNum].ToString()) ? 0 : Convert.ToDouble(inline[colNum].ToString()),
                            price = string.IsNullOrEmpty(inline[colNum + 1].ToString()) ? 0 : Convert.ToDouble(inline[colNum + 1].ToString()),
                        };
                        _info_Crimp.Crimp_Equip[exIdno] = equipValue;
                    }
                }
            }
            SetDataGridEquipInfo_Crimp();
            XtraMessageBox.Show("가공설비 업로드 완료");
        }

        /// <summary>
        /// Assembly counterpart of GetExcelEquipCrimp, with the same sheet layout and rules. It
        /// rebuilds mh_Equip_Assy_List and fills each assembly plant's Assy_Equip map.
        /// </summary>
        private void GetExcelEquipAssy(ExcelTable table)
        {
            int rows = table.Rows;
            string Category = "";
            string ProcName = "";
            string EquipName = "";
            // Reset per upload, so only equipment rows in this sheet remain afterwards.
            mh_Equip_Assy_List = new List<MH_Equip_Assy>();

            //Add ColumnList
            Dictionary<string, int> priceColumnIndex = new Dictionary<string, int>();
            var priceColumnList = table.GetRecord(0);
            var colLength = table.Columns;
            // Per-plant pairs again start at column 8 in header row 0, space then price. A
            // repeated header name throws ArgumentException.
            for (int i = 8; i < colLength; i += 2)
            {
                string key = priceColumnList[i];
                priceColumnIndex.Add(key, i);
            }

            for (int i = 2; i < rows; i++)
            {
                //Record
                var inline = table.GetRecord(i);
                var GetImageSize = inline[5].Replace("\n", "");
                var sizeList = GetImageSize.Split('*');
                // Size parsing matches the crimp loader: up to three '*'-separated parts, and
                // missing or empty parts become 0.
                int col = Math.Min(sizeList.Length, 3);
                double[] sizeString = new double[3];
                for (int j = 0; j < col; j++)
                {
                    sizeString[j] = string.IsNullOrEmpty(sizeList[j]) ? 0 : Convert.ToDouble(sizeList[j]);
                }

                //Hirerachy
                if (!string.IsNullOrEmpty(inline[2].ToString())) { Category = inline[2].Replace("\n", ""); }
                // Hierarchy cells carry forward from earlier rows when blank.
                if (!string.IsNullOrEmpty(inline[3].ToString())) { ProcName = inline[3].Replace("\n", ""); }
                if (!string.IsNullOrEmpty(inline[4].ToString())) { EquipName = inline[4].Replace("\n", ""); }

                string exIdno = inline[0].Replace("\n", "");
                // Blank-IDNO rows are skipped after the hierarchy update, so they can still set
                // the group for following rows.
                if (string.IsNullOrEmpty(exIdno)) { continue; }
                else
                {
                    // Reached only for an IDNO repeated within this sheet; the later row wins for
                    // size, space and price.
                    if (mh_Equip_Assy_List.Any(od => od.IDNO.Equals(exIdno)))
                    {
                        var crimp = mh_Equip_Assy_List.First(od => od.IDNO.Equals(exIdno));
                        crimp.Size = new eSize() { Horizontal = sizeString[0], Vertical = sizeString[1], Height = sizeString[2] };
                        crimp.Space = string.IsNullOrEmpty(inline[6].ToString()) ? 0 : Convert.ToDouble(inline[6].ToString());
                        crimp.Price = string.IsNullOrEmpty(inline[7].ToString()) ? 0 : Convert.ToDouble(inline[7].ToString());

                    }
                    else
                    {
                        var e_assy = new MH_Equip_Assy()
                        {
                            Id = ObjectId.GenerateNewId().ToString(),
                            IDNO = inline[0].Replace("\n", ""),
                            ProcID = inline[1].Replace("\n", ""),
                            Category = Category,
                            ProcName = ProcName,
                            EquipName = EquipName,
                            Size = { Horizontal = sizeString[0], Vertical = sizeString[1], Height = sizeString[2] },
                            Space = string.IsNullOrEmpty(inline[6].ToString()) ? 0 : Convert.ToDouble(inline[6].ToString()),
                            Price = string.IsNullOrEmpty(inline[7].ToString()) ? 0 : Convert.ToDouble(inline[7].ToString()),
                        };
                        if (!string.IsNullOrEmpty(e_assy.IDNO)) mh_Equip_Assy_List.Add(e_assy);
                    }
                    foreach (var item in priceColumnIndex)
                    {
                        // Plant headers are matched against mh_Assy_info_List by name only. Plants
                        // must be loaded there, for example by GetExcelPlaceAssy, before their
                        // columns are read.
                        if (!mh_Assy_info_List.Any(ci => ci.Name == item.Key)) continue;
                        var headName = item.Key;
                        var colNum = item.Value;

                        // With a plant name shared by several subsidiaries, only the first listed
                        // entry is updated.
                        MH_Place_Info_Assy _info_Assy = mh_Assy_info_List.First(ci => ci.Name == item.Key);

                        if (!_info_Assy.Assy_Equip.ContainsKey(exIdno)) _info_Assy.Assy_Equip.Add(exIdno, new Equip_Value());

                        Equip_Value equipValue = new Equip_Value()
                        {
                            space = string.IsNullOrEmpty(inline[colNum].ToString()) ? 0 : Convert.ToDouble(inline[colNum].ToString()),
                            price = string.IsNullOrEmpty(inline[colNum + 1].ToString()) ? 0 : Convert.ToDouble(inline[colNum + 1].ToString()),
                        };
                        // The IDNO entry for this plant is overwritten with this row's space and
                        // price.
                        _info_Assy.Assy_Equip[exIdno] = equipValue;
                    }
                }
            }
            SetDataGridEquipInfo_Assy();
            XtraMessageBox.Show("조립설비 업로드 완료");
        }

        /// <summary>
        /// Replaces mh_STinfo_Sub_List with the sheet's rows while keeping the stored Id of any
        /// IDNO that was already present. Re-uploading the same items therefore keeps their ids
        /// stable.
        /// </summary>
        private void GetExcelStSub(ExcelTable table)
        {
            // ToList copies the old entries before the field is replaced, so their ids can still
            // be looked up while the new list is built.
            var OrgList = mh_STinfo_Sub_List.ToList();
            mh_STinfo_Sub_List = new List<MH_STInfo_Sub>();
            int rows = table.Rows;
            string ManageNo = "";
            string CategoryL = "";
            string CategoryM = "";
            string Category1 = "";
            // Only row 0 is a header here, so data starts at index 1.
            for (int i = 1; i < rows; i++)
            {
                var inline = table.GetRecord(i);
                // Rows with no IDNO are skipped before the hierarchy cells are read, so unlike the
                // equipment loaders they do not change the carried-forward categories.
                if (string.IsNullOrEmpty(inline[0].Replace("\n", ""))) { continue; }
                else
                {
                    //Hirerachy
                    if (!string.IsNullOrEmpty(inline[1].ToString())) { ManageNo = inline[1].Replace("\n", ""); }
                    // ManageNo and the three category levels carry forward from the last non-empty
                    // cell of earlier data rows.
                    if (!string.IsNullOrEmpty(inline[2].ToString())) { CategoryL = inline[2].Replace("\n", ""); }
                    if (!string.IsNullOrEmpty(inline[3].ToString())) { CategoryM = inline[3].Replace("\n", ""); }
                    if (!string.IsNullOrEmpty(inline[4].ToString())) { Category1 = inline[4].Replace("\n", ""); }
                    // Columns 5 to 10 are read per row without carry-forward. Blank MOD or UseTime
                    // cells become 0, and any other non-numeric text throws FormatException.
                    var uph = new MH_STInfo_Sub()
                    {
                        IDNO = inline[0].Replace("\n", ""),
                        ManageNo = ManageNo,
                        CategoryL = CategoryL,
                        CategoryM = CategoryM,
                        Category1 = Category1,
                        Category2 = inline[5].Replace("\n", ""),
                        Unit = inline[6].Replace("\n", ""),
                        ObjUnit = inline[7].Replace("\n", ""),
                        MOD = string.IsNullOrEmpty(inline[8].Replace("\n", "")) ? 0 : Convert.ToDouble(inline[8].Replace("\n", "")),
                        UseTime = string.IsNullOrEmpty(inline[9].Replace("\n", "")) ? 0 : Convert.ToDouble(inline[9].Replace("\n", "")),
                        Fomula = inline[10].Replace("\n", ""),
                    };
                    // An IDNO already in the old list keeps its Id. If the sheet repeats an
                    // existing IDNO, every copy receives that same Id.
                    if (OrgList.Any(od => od.IDNO.Equals(uph.IDNO)))
                    {
                        var item = OrgList.First(od => od.IDNO.Equals(uph.IDNO));
                        uph.Id = item.Id;
                    }
                    else
                    {
                        // An IDNO not seen before gets a newly generated ObjectId string.
                        uph.Id = ObjectId.GenerateNewId().ToString();
                    }
                    // Every non-empty row is appended, including repeated IDNOs. Entries absent
                    // from the sheet are gone after the upload.
                    mh_STinfo_Sub_List.Add(uph);

                }

            }
            SetDataGridSTinfo_Sub();
            XtraMessageBox.Show("서브 표준시간 업로드 완료");
        }

        /// <summary>
        /// Assembly counterpart of GetExcelStSub, with the same columns and rules. It rebuilds
        /// mh_STinfo_Assy_List and reuses old ids by IDNO.
        /// </summary>
        private void GetExcelStAssy(ExcelTable table)
        {
            int rows = table.Rows;
            // The snapshot is taken before the field is replaced, so existing ids remain available
            // for lookup.
            var OrgList = mh_STinfo_Assy_List.ToList();
            mh_STinfo_Assy_List = new List<MH_STInfo_Assy>();
            String ManageNo = "";
            String CategoryL = "";
            String CategoryM = "";
            String Category1 = "";
            for (int i = 1; i < rows; i++)
            {
                var inline = table.GetRecord(i);
                // Data starts at row 1. Rows with a blank IDNO are skipped before hierarchy
                // carry-forward runs.
                if (string.IsNullOrEmpty(inline[0].Replace("\n", ""))) { continue; }
                else
                {
                    //Hirerachy
                    if (!string.IsNullOrEmpty(inline[1].ToString())) { ManageNo = inline[1].Replace("\n", ""); }
                    if (!string.IsNullOrEmpty(inline[2].ToString())) { CategoryL = inline[2].Replace("\n", ""); }
                    if (!string.IsNullOrEmpty(inline[3].ToString())) { CategoryM = inline[3].Replace("\n", ""); }
                    if (!string.IsNullOrEmpty(inline[4].ToString())) { Category1 = inline[4].Replace("\n", ""); }
                    // Category2 through Fomula come straight from columns 5 to 10. Blank MOD or
                    // UseTime become 0.
                    var uph = new MH_STInfo_Assy()
                    {
                        IDNO = inline[0].Replace("\n", ""),
                        ManageNo = ManageNo,
                        CategoryL = CategoryL,
                        CategoryM = CategoryM,
                        Category1 = Category1,
                        Category2 = inline[5].Replace("\n", ""),
                        Unit = inline[6].Replace("\n", ""),
                        ObjUnit = inline[7].Replace("\n", ""),
                        MOD = string.IsNullOrEmpty(inline[8].Replace("\n", "")) ? 0 : Convert.ToDouble(inline[8].Replace("\n", "")),
                        UseTime = string.IsNullOrEmpty(inline[9].Replace("\n", "")) ? 0 : Convert.ToDouble(inline[9].Replace("\n", "")),
                        Fomula = inline[10].Replace("\n", ""),
                    };
                    // Matching an old entry by IDNO preserves its Id, so re-uploading the same
                    // sheet gives the same ids.
                    if (OrgList.Any(od => od.IDNO.Equals(uph.IDNO)))
                    {
                        var item = OrgList.First(od => od.IDNO.Equals(uph.IDNO));
                        uph.Id = item.Id;
                    }
                    else
                    {
                        // Items new to this upload get a fresh ObjectId string.
                        uph.Id = ObjectId.GenerateNewId().ToString();
                    }
                    // The list holds exactly the sheet's non-empty rows, in sheet order.
                    mh_STinfo_Assy_List.Add(uph);
                }
            }
            // The grid is refreshed once, after the whole list is rebuilt.
            SetDataGridSTinfo_Assy();
            XtraMessageBox.Show("조립 표준시간 업로드 완료");
        }
    }
}
