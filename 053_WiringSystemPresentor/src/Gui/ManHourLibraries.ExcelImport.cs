/*
 * Loads spreadsheet tables into the ManHourLibraries form's in-memory lists: UPH rates per
 * subsidiary and plant, crimp and assembly equipment, and sub and assembly standard-time items.
 * Each importer keeps the current list in a local, puts a new empty list in the field and reads
 * every record by fixed column positions. Blank label cells take the last non-blank value from a
 * row above it, so a label written once covers the rows that follow. Existing entries are matched
 * by key so they keep their stored identity. The importer then refreshes its grid, so the grid
 * shows only what the sheet supplied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
// using CADControl; (no file declares this namespace)
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using Microsoft.WindowsAPICodePack.Dialogs;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using WiringSystem.Model;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourLibraries : RibbonForm
    {
        /// <summary>
        /// Rebuilds m_ManHourUPHdata from a sheet with one row per subsidiary and plant. Each row's
        /// 117 numeric cells, columns 2 through 118, replace the rate table of the existing pool
        /// entry for that place. Rows cannot create new places. Entries missing from the sheet are
        /// left out of the new list.
        /// </summary>
        private void getExcelUPH(ExcelTable table)
        {
            {
                int nRow_excel = table.Rows;
                // temp keeps the previous list so the loop can find existing entries, while the
                // field starts empty and receives only the entries named in the sheet.
                IList<ManHourUphDataPool> temp = m_ManHourUPHdata;
                m_ManHourUPHdata = new List<ManHourUphDataPool>();
                string _Subsidiary = "";
                string _Plant = "";

                // Rows 0 and 1 are never read. With Rows = 5, only rows 2, 3 and 4 are imported.
                for (int nRow = 2; nRow < nRow_excel; nRow++)
                {
                    string[] excelRecord = table.GetRecord(nRow);

                    // A blank subsidiary or plant cell keeps the value from the row above. If rows
                    // 2 and 3 name one subsidiary and row 4's first cell is blank, row 4 still
                    // uses that subsidiary. Embedded line breaks are removed so the value can
                    // match the stored name.
                    if (!string.IsNullOrEmpty(excelRecord[0].ToString()))
                        _Subsidiary = excelRecord[0].Replace("\n", "");

                    if (!string.IsNullOrEmpty(excelRecord[1].ToString()))
                        _Plant = excelRecord[1].Replace("\n", "");

                    var list = new UPH_Info()
                    {
                        CrimpNormalDuplex = Convert.ToDouble(excelRecord[2].ToString()),
                        CrimpNormalDuplexMs = Convert.ToDouble(excelRecord[3].ToString()),
                        CrimpNormalSide = Convert.ToDouble(excelRecord[4].ToString()),
                        CrimpNormalSideMs = Convert.ToDouble(excelRecord[5].ToString()),
                        CrimpNormalNone = Convert.ToDouble(excelRecord[6].ToString()),
                        CrimpNormalNoneMs = Convert.ToDouble(excelRecord[7].ToString()),
                        CrimpNormalTwist = Convert.ToDouble(excelRecord[8].ToString()),
                        CrimpNormalMdps = Convert.ToDouble(excelRecord[9].ToString()),
                        CrimpDoubleDuplex = Convert.ToDouble(excelRecord[10].ToString()),
                        CrimpDoubleDuplexMs = Convert.ToDouble(excelRecord[11].ToString()),
                        CrimpDoubleSide = Convert.ToDouble(excelRecord[12].ToString()),
                        CrimpDoubleSideMs = Convert.ToDouble(excelRecord[13].ToString()),
                        CrimpSealDuplex = Convert.ToDouble(excelRecord[14].ToString()),
                        CrimpSealDuplexMs = Convert.ToDouble(excelRecord[15].ToString()),
                        CrimpSealSideNormal = Convert.ToDouble(excelRecord[16].ToString()),
                        CrimpSealSideNormalMs = Convert.ToDouble(excelRecord[17].ToString()),
                        CrimpSealSideNone = Convert.ToDouble(excelRecord[18].ToString()),
                        CrimpSealSideNoneMs = Convert.ToDouble(excelRecord[19].ToString()),
                        CrimpSealSideSideDouble = Convert.ToDouble(excelRecord[20].ToString()),
                        CrimpSealDuplexTwist = Convert.ToDouble(excelRecord[21].ToString()),
                        CrimpSealSideTwist = Convert.ToDouble(excelRecord[22].ToString()),
                        SpecialCutShield1Core = Convert.ToDouble(excelRecord[23].ToString()),
                        SpecialCutShield2Core = Convert.ToDouble(excelRecord[24].ToString()),
                        SpecialCutShield3Core = Convert.ToDouble(excelRecord[25].ToString()),
                        SpecialCutShield4Core = Convert.ToDouble(excelRecord[26].ToString()),
                        SpecialCutShield5Core = Convert.ToDouble(excelRecord[27].ToString()),
                        SpecialCutShield6Core = Convert.ToDouble(excelRecord[28].ToString()),
                        SpecialCutShield7Core = Convert.ToDouble(excelRecord[29].ToString()),
                        SpecialCutShield8Core = Convert.ToDouble(excelRecord[30].ToString()),
                        SpecialCutShield9Core = Convert.ToDouble(excelRecord[31].ToString()),
                        SpecialCutShield10Core = Convert.ToDouble(excelRecord[32].ToString()),
                        SpecialCutTwistLeadWire = Convert.ToDouble(excelRecord[33].ToString()),
                        SpecialCut_050_080 = Convert.ToDouble(excelRecord[34].ToString()),
                        SpecialCut_081_250 = Convert.ToDouble(excelRecord[35].ToString()),
                        SpecialCut_251_600 = Convert.ToDouble(excelRecord[36].ToString()),
                        SpecialCutBattLeadWire = Convert.ToDouble(excelRecord[37].ToString()),
                        SpecialCutWheelSenserMarking = Convert.ToDouble(excelRecord[38].ToString()),
                        SpecialCutWheelSenser = Convert.ToDouble(excelRecord[39].ToString()),
                        StripEpbStrip1 = Convert.ToDouble(excelRecord[40].ToString()),
                        StripEpbStrip2 = Convert.ToDouble(excelRecord[41].ToString()),
                        StripEpbStrip3 = Convert.ToDouble(excelRecord[42].ToString()),
                        SemiAutoSealStripCrimp = Convert.ToDouble(excelRecord[43].ToString()),
                        SemiAutoStripCrimp = Convert.ToDouble(excelRecord[44].ToString()),
                        BCrimpStube = Convert.ToDouble(excelRecord[45].ToString()),
                        BCrimpStubeShield = Convert.ToDouble(excelRecord[46].ToString()),
                        BCrimpPVC = Convert.ToDouble(excelRecord[47].ToString()),
                        BCrimpSleev = Convert.ToDouble(excelRecord[48].ToString()),
                        BCrimpInsulator = Convert.ToDouble(excelRecord[49].ToString()),
                        BCrimpBracket = Convert.ToDouble(excelRecord[50].ToString()),
                        BCrimpGrommet = Convert.ToDouble(excelRecord[51].ToString()),
                        BCrimpRubberCover = Convert.ToDouble(excelRecord[52].ToString()),
                        BCrimpLampPVC = Convert.ToDouble(excelRecord[53].ToString()),
                        BCrimpLampHousing = Convert.ToDouble(excelRecord[54].ToString()),
                        BCrimpLampTube = Convert.ToDouble(excelRecord[55].ToString()),
                        BCrimpLampInnerSeal = Convert.ToDouble(excelRecord[56].ToString()),
                        BCrimpLampSeal = Convert.ToDouble(excelRecord[57].ToString()),
                        BCrimpSeal = Convert.ToDouble(excelRecord[58].ToString()),
                        BCrimpSealShield = Convert.ToDouble(excelRecord[59].ToString()),
                        BCrimpShieldPull = Convert.ToDouble(excelRecord[60].ToString()),
                        BCrimpShield1StTaping = Convert.ToDouble(excelRecord[61].ToString()),
                        BCrimpShield1StSTube = Convert.ToDouble(excelRecord[62].ToString()),
                        BCrimpShieldCut = Convert.ToDouble(excelRecord[63].ToString()),
                        BCrimpShieldInnerStrip = Convert.ToDouble(excelRecord[64].ToString()),
                        BCrimpTwistStrip = Convert.ToDouble(excelRecord[65].ToString()),
                        BCrimpMJointStrip = Convert.ToDouble(excelRecord[66].ToString()),
                        BCrimpEndingCut = Convert.ToDouble(excelRecord[67].ToString()),
                        BCrimpShieldCoreCut = Convert.ToDouble(excelRecord[68].ToString()),
                        SemiAutoLampSJoint = Convert.ToDouble(excelRecord[69].ToString()),
                        SemiAutoSJoint_030_Under = Convert.ToDouble(excelRecord[70].ToString()),
                        SemiAutoSJoint_031_050 = Convert.ToDouble(excelRecord[71].ToString()),
                        SemiAutoShield_030_Under = Convert.ToDouble(excelRecord[72].ToString()),
                        SemiAutoShield_031_050 = Convert.ToDouble(excelRecord[73].ToString()),
                        SemiAutoInnerShield = Convert.ToDouble(excelRecord[74].ToString()),
                        SemiAutoSeal_030_Under = Convert.ToDouble(excelRecord[75].ToString()),
                        SemiAutoSeal_031_Over = Convert.ToDouble(excelRecord[76].ToString()),
                        SemiAutoDouble_030_Under = Convert.ToDouble(excelRecord[77].ToString()),
                        SemiAutoDouble_031_Ovewr = Convert.ToDouble(excelRecord[78].ToString()),
                        SemiAutoSquib = Convert.ToDouble(excelRecord[79].ToString()),
                        SemiAutoLamp = Convert.ToDouble(excelRecord[80].ToString()),
                        SemiAutoSmallWire = Convert.ToDouble(excelRecord[81].ToString()),
                        SemiAuto_030_Under = Convert.ToDouble(excelRecord[82].ToString()),
                        SemiAuto_031_049 = Convert.ToDouble(excelRecord[83].ToString()),
                        SemiAuto_050_099 = Convert.ToDouble(excelRecord[84].ToString()),
                        SemiAuto_100_150 = Convert.ToDouble(excelRecord[85].ToString()),
                        SemiAuto_151_300 = Convert.ToDouble(excelRecord[86].ToString()),
                        SemiAuto_301_Over = Convert.ToDouble(excelRecord[87].ToString()),
                        SemiAutoUsmSide = Convert.ToDouble(excelRecord[88].ToString()),
                        SemiAutoUsmDuplex = Convert.ToDouble(excelRecord[89].ToString()),
                        EndingSJointTaping = Convert.ToDouble(excelRecord[90].ToString()),
                        EndingShieldTaping = Convert.ToDouble(excelRecord[91].ToString()),
                        EndingSpotTaping = Convert.ToDouble(excelRecord[92].ToString()),
                        EndingSTubeRingTml = Convert.ToDouble(excelRecord[93].ToString()),
                        EndingSTubeShield = Convert.ToDouble(excelRecord[94].ToString()),
                        EndingSTubeJoint = Convert.ToDouble(excelRecord[95].ToString()),
                        EndingSTubeSmall = Convert.ToDouble(excelRecord[96].ToString()),
                        EndingSTubeHev = Convert.ToDouble(excelRecord[97].ToString()),
                        EndingSTubeHeatGun = Convert.ToDouble(excelRecord[98].ToString()),
                        EndingInjectionConn1 = Convert.ToDouble(excelRecord[99].ToString()),
                        EndingInjectionConn2 = Convert.ToDouble(excelRecord[100].ToString()),
                        EndingInjectionConn3 = Convert.ToDouble(excelRecord[101].ToString()),
                        EndingInjectionBranch = Convert.ToDouble(excelRecord[102].ToString()),
                        EndingTwist3000_Side = Convert.ToDouble(excelRecord[103].ToString()),
                        EndingTwist6000_Side = Convert.ToDouble(excelRecord[104].ToString()),
                        EndingTwist9000_Side = Convert.ToDouble(excelRecord[105].ToString()),
                        EndingTwist3000_Small = Convert.ToDouble(excelRecord[106].ToString()),
                        EndingTwist6000_Small = Convert.ToDouble(excelRecord[107].ToString()),
                        EndingTwist9000_Small = Convert.ToDouble(excelRecord[108].ToString()),
                        EndingTwist3000_Duplex = Convert.ToDouble(excelRecord[109].ToString()),
                        EndingTwist6000_Duplex = Convert.ToDouble(excelRecord[110].ToString()),
                        EndingTwist9000_Duplex = Convert.ToDouble(excelRecord[111].ToString()),
                        EndingTwist3Core = Convert.ToDouble(excelRecord[112].ToString()),
                        Check_Epb_SubColor = Convert.ToDouble(excelRecord[113].ToString()),
                        Check_Epb_Marking = Convert.ToDouble(excelRecord[114].ToString()),
                        Check_WithStandVol = Convert.ToDouble(excelRecord[115].ToString()),
                        Check_WithStandVolWater = Convert.ToDouble(excelRecord[116].ToString()),
                        Check_RingTmlAirCheck = Convert.ToDouble(excelRecord[117].ToString()),
                        Check_Gate = Convert.ToDouble(excelRecord[118].ToString()),
                    };

                    // The match needs both Subsidiary and Plant to be equal as exact,
                    // case-sensitive strings.
                    if (temp.Any(od => od.Place.Subsidiary.Equals(_Subsidiary) && od.Place.Name.Equals(_Plant)))
                    {
                        var prvOd = temp.First(od => od.Place.Subsidiary.Equals(_Subsidiary) && od.Place.Name.Equals(_Plant));
                        // The entry taken from temp is changed in place and the same object goes
                        // into the new list. If two rows name the same place, the object is added
                        // twice and holds the later row's rates.
                        prvOd.UPHinfoMap = list;
                        m_ManHourUPHdata.Add(prvOd);
                    }
                    else
                    {
                        // The message tells the user to add the new subsidiary first. Returning
                        // here leaves m_ManHourUPHdata with only the rows matched so far, and
                        // neither grid is refreshed. Entries matched earlier already carry their
                        // new rates.
                        XtraMessageBox.Show("신규법인은 법인 추가후 진행하세요.");
                        return;
                    }
                }
                // Both grids are rebuilt only after every row has found its place.
                setDataGridViewWorkTable();
                setDataGridViewUPH();
            }
        }

        /// <summary>
        /// Rebuilds m_EquipmentData_Crimp from the sheet. Each row gives an equipment record whose
        /// Id is reused when its IDNO matches an existing record. A new ObjectId is generated when
        /// there is no match. Rows without an IDNO are dropped.
        /// </summary>
        private void getExcelEquipCrimp(ExcelTable table)
        {
            {
                int nRow_excel = table.Rows;
                // The old list stays in temp for Id lookups while the field is refilled from the
                // sheet.
                IList<Equipment_Info_Crimp> temp = m_EquipmentData_Crimp;
                m_EquipmentData_Crimp = new List<Equipment_Info_Crimp>();
                string _Category = "";
                string _ProcName = "";
                string _EquipName = "";

                // Reading starts at row 0, unlike the UPH import, so every record the table
                // returns must parse, including a first row.
                for (int nRow = 0; nRow < nRow_excel; nRow++)
                {
                    string[] excelRecord = table.GetRecord(nRow);
                    // Column 5 holds the size as up to three numbers joined by '*'. For
                    // "1200*800*1500", Horizontal is 1200, Vertical 800 and Height 1500. For
                    // "1200*800", Height stays 0. An empty cell gives one empty part, so all three
                    // are 0. Four or more parts overflow the three-slot array and throw
                    // IndexOutOfRangeException.
                    string data = excelRecord[5].Replace("\n", "");
                    string[] split = data.Split('*');
                    int nCore = split.Length;
                    double[] output = new double[3];
                    // Empty parts such as the middle of "1200**1500" become 0 instead of being
                    // parsed.
                    for (int ii = 0; ii < nCore; ii++)
                    {
                        output[ii] = string.IsNullOrEmpty(split[ii]) ? 0.0 : Convert.ToDouble(split[ii]);
                    }

                    // Category, process name and equipment name carry over from the nearest row
                    // above when blank. A row with an empty IDNO is dropped later but still
                    // updates these values for the rows after it.
                    if (!string.IsNullOrEmpty(excelRecord[2].ToString()))
                        _Category = excelRecord[2].Replace("\n", "");

                    if (!string.IsNullOrEmpty(excelRecord[3].ToString()))
                        _ProcName = excelRecord[3].Replace("\n", "");

                    if (!string.IsNullOrEmpty(excelRecord[4].ToString()))
                        _EquipName = excelRecord[4].Replace("\n", "");

                    var list = new Equipment_Info_Crimp()
                    {
                        IDNO = excelRecord[0].Replace("\n", ""),
                        ProcID = excelRecord[1].Replace("\n", ""),
                        Category = _Category,
                        ProcName = _ProcName,
                        EquipName = _EquipName,
                        Size =
                        {
                            Horizontal = output[0],
                            Vertical = output[1],
                            Height = output[2],
                        },
                        Space = string.IsNullOrEmpty(excelRecord[6].ToString()) ? 0.0 : Convert.ToDouble(excelRecord[6].ToString()),
                        Price = string.IsNullOrEmpty(excelRecord[7].ToString()) ? 0.0 : Convert.ToDouble(excelRecord[7].ToString()),
                    };

                    // An IDNO already in the old list keeps that record's Id, so re-importing the
                    // same sheet keeps identities stable. The first match wins when IDNOs repeat.
                    if (temp.Any(od => od.IDNO.Equals(list.IDNO)))
                    {
                        var prvOd = temp.First(od => od.IDNO.Equals(list.IDNO));
                        list.Id = prvOd.Id;
                    }
                    else
                    {
                        // A new record gets a freshly generated ObjectId in string form.
                        list.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
                    }

                    // Only rows with an IDNO are kept. Blank separator rows still pass through the
                    // parsing above, so their size and price cells must also be empty or numeric.
                    if (!string.IsNullOrEmpty(list.IDNO))
                        m_EquipmentData_Crimp.Add(list);
                }
                // The crimp equipment grid is rebuilt from the new list.
                setDataGridEquipInfo_Crimp();
            }
        }

        /// <summary>
        /// Does the same as the crimp import, but for m_EquipmentData_Assy and Equipment_Info
        /// records: the same columns, the same size parsing, blank labels carried down, Ids kept by
        /// IDNO and rows without IDNO dropped.
        /// </summary>
        private void getExcelEquipAssy(ExcelTable table)
        {
            {
                int nRow_excel = table.Rows;
                IList<Equipment_Info> temp = m_EquipmentData_Assy;
                m_EquipmentData_Assy = new List<Equipment_Info>();
                string _Category = "";
                string _ProcName = "";
                string _EquipName = "";

                for (int nRow = 0; nRow < nRow_excel; nRow++)
                {
                    string[] excelRecord = table.GetRecord(nRow);
                    // Same size format as the crimp sheet: up to three '*'-separated numbers in
                    // column 5, with missing parts becoming 0.
                    string data = excelRecord[5].Replace("\n", "");
                    string[] split = data.Split('*');
                    int nCore = split.Length;
                    double[] output = new double[3];
                    for (int ii = 0; ii < nCore; ii++)
                    {
                        output[ii] = string.IsNullOrEmpty(split[ii]) ? 0.0 : Convert.ToDouble(split[ii]);
                    }

                    if (!string.IsNullOrEmpty(excelRecord[2].ToString()))
                        _Category = excelRecord[2].Replace("\n", "");

                    if (!string.IsNullOrEmpty(excelRecord[3].ToString()))
                        _ProcName = excelRecord[3].Replace("\n", "");

                    if (!string.IsNullOrEmpty(excelRecord[4].ToString()))
                        _EquipName = excelRecord[4].Replace("\n", "");

                    var list = new Equipment_Info()
                    {
                        IDNO = excelRecord[0].Replace("\n", ""),
                        ProcID = excelRecord[1].Replace("\n", ""),
                        Category = _Category,
                        ProcName = _ProcName,
                        EquipName = _EquipName,
                        Size =
                        {
                            Horizontal = output[0],
                            Vertical = output[1],
                            Height = output[2],
                        },
                        Space = string.IsNullOrEmpty(excelRecord[6].ToString()) ? 0.0 : Convert.ToDouble(excelRecord[6].ToString()),
                        Price = string.IsNullOrEmpty(excelRecord[7].ToString()) ? 0.0 : Convert.ToDouble(excelRecord[7].ToString()),
                    };

                    if (temp.Any(od => od.IDNO.Equals(list.IDNO)))
                    {
                        var prvOd = temp.First(od => od.IDNO.Equals(list.IDNO));
                        list.Id = prvOd.Id;
                    }
                    else
                    {
                        list.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
                    }

                    // As in the crimp import, an empty IDNO excludes the row from the list but not
                    // from the label carry-over.
                    if (!string.IsNullOrEmpty(list.IDNO))
                        m_EquipmentData_Assy.Add(list);
                }
                setDataGridEquipInfo_Assy();
            }
        }

        /// <summary>
        /// Rebuilds m_STinfo_Sub from the sheet, one standard-time item per row. Manage number and
        /// the first three category levels carry down from the rows above when blank. Category2,
        /// Unit and ObjUnit are taken as they stand in each row. Unlike the equipment imports, rows
        /// with an empty IDNO are kept.
        /// </summary>
        private void getExcelStSub(ExcelTable table)
        {
            int nRow_excel = table.Rows;
            IList<STInfo_Sub> temp = m_STinfo_Sub;
            m_STinfo_Sub = new List<STInfo_Sub>();
            // These hold the last non-blank value of each grouping column. They start empty, so
            // rows before the first filled cell get empty strings.
            string _ManageNo = "";
            string _CategoryL = "";
            string _CategoryM = "";
            string _Category1 = "";

            for (int nRow = 0; nRow < nRow_excel; nRow++)
            {
                string[] excelRecord = table.GetRecord(nRow);

                if (!string.IsNullOrEmpty(excelRecord[1].ToString()))
                    _ManageNo = excelRecord[1].Replace("\n", "");

                if (!string.IsNullOrEmpty(excelRecord[2].ToString()))
                    _CategoryL = excelRecord[2].Replace("\n", "");

                if (!string.IsNullOrEmpty(excelRecord[3].ToString()))
                    _CategoryM = excelRecord[3].Replace("\n", "");

                if (!string.IsNullOrEmpty(excelRecord[4].ToString()))
                    _Category1 = excelRecord[4].Replace("\n", "");

                var list = new STInfo_Sub()
                {
                    IDNO = excelRecord[0].Replace("\n", ""),
                    ManageNo = _ManageNo,
                    CategoryL = _CategoryL,
                    CategoryM = _CategoryM,
                    Category1 = _Category1,
                    Category2 = excelRecord[5].Replace("\n", ""),
                    Unit = excelRecord[6].Replace("\n", ""),
                    ObjUnit = excelRecord[7].Replace("\n", ""),
                    MOD = string.IsNullOrEmpty(excelRecord[8].Replace("\n", "")) ? 0.0 : Convert.ToDouble(excelRecord[8].Replace("\n", "")),
                    UseTime = string.IsNullOrEmpty(excelRecord[9].Replace("\n", "")) ? 0.0 : Convert.ToDouble(excelRecord[9].Replace("\n", "")),
                };

                // Matching on IDNO keeps the stored Id for records already present. Unmatched
                // rows, including every row with an empty IDNO, get a new ObjectId.
                if (!string.IsNullOrEmpty(list.IDNO) && temp.Any(od => od.IDNO.Equals(list.IDNO)))
                {
                    var prvOd = temp.First(od => od.IDNO.Equals(list.IDNO));
                    list.Id = prvOd.Id;
                }
                else
                {
                    list.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
                }

                // Every row is added, so a blank row in the sheet becomes an item with an empty
                // IDNO and a new Id.
                m_STinfo_Sub.Add(list);
            }
            // The sub standard-time grid is rebuilt from the new list.
            setDataGridSTinfo_Sub();
        }

        /// <summary>
        /// Works like the sub import, but fills m_STinfo_Assy with STInfo_Assy records: the same
        /// ten columns, the same carry-down of manage number and category levels, and Ids kept by
        /// non-empty IDNO.
        /// </summary>
        private void getExcelStAssy(ExcelTable table)
        {
            int nRow_excel = table.Rows;
            IList<STInfo_Assy> temp = m_STinfo_Assy;
            m_STinfo_Assy = new List<STInfo_Assy>();
            string _ManageNo = "";
            string _CategoryL = "";
            string _CategoryM = "";
            string _Category1 = "";

            for (int nRow = 0; nRow < nRow_excel; nRow++)
            {
                string[] excelRecord = table.GetRecord(nRow);

                if (!string.IsNullOrEmpty(excelRecord[1].ToString()))
                    _ManageNo = excelRecord[1].Replace("\n", "");

                if (!string.IsNullOrEmpty(excelRecord[2].ToString()))
                    _CategoryL = excelRecord[2].Replace("\n", "");

                if (!string.IsNullOrEmpty(excelRecord[3].ToString()))
                    _CategoryM = excelRecord[3].Replace("\n", "");

                if (!string.IsNullOrEmpty(excelRecord[4].ToString()))
                    _Category1 = excelRecord[4].Replace("\n", "");

                var list = new STInfo_Assy()
                {
                    IDNO = excelRecord[0].Replace("\n", ""),
                    ManageNo = _ManageNo,
                    CategoryL = _CategoryL,
                    CategoryM = _CategoryM,
                    Category1 = _Category1,
                    Category2 = excelRecord[5].Replace("\n", ""),
                    Unit = excelRecord[6].Replace("\n", ""),
                    ObjUnit = excelRecord[7].Replace("\n", ""),
                    MOD = string.IsNullOrEmpty(excelRecord[8].Replace("\n", "")) ? 0.0 : Convert.ToDouble(excelRecord[8].Replace("\n", "")),
                    UseTime = string.IsNullOrEmpty(excelRecord[9].Replace("\n", "")) ? 0.0 : Convert.ToDouble(excelRecord[9].Replace("\n", "")),
                };

                // An existing non-empty IDNO keeps its Id. Otherwise a new ObjectId is assigned.
                if (!string.IsNullOrEmpty(list.IDNO) && temp.Any(od => od.IDNO.Equals(list.IDNO)))
                {
                    var prvOd = temp.First(od => od.IDNO.Equals(list.IDNO));
                    list.Id = prvOd.Id;
                }
                else
                {
                    list.Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
                }

                // As in the sub import, rows are kept even when IDNO is empty.
                m_STinfo_Assy.Add(list);
            }
            // The assembly standard-time grid is rebuilt from the new list.
            setDataGridSTinfo_Assy();
        }

        /// <summary>
        /// Disposes the components container when called through Dispose rather than the finalizer,
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null when the form holds no container-owned components, so it is
            // checked before use.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
