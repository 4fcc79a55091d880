/*
 * Shows one part number's data in three read-only DevExpress grids on the BOM, SubList and CST
 * tabs, and can save each grid to its own xlsx file. The constructor stores the part number, four
 * data pools and the wire list, then dataGridSet fills the grids in order. BOM rows lose
 * WIRE-typed entries, sub rows pass through conVertSubData, which renames pair rows using counts
 * built from the wire list, and CST rows come from whichever CST pool is present. Each source row
 * is copied into a display object by a GetNew mapper, and gridviewColumnset applies one shared set
 * of column rules to every grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using WiringSystem.Presentor.Bom;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using WiringSystem.Presentor.Management;
namespace WiringSystem.Presentor
{
    public partial class cstView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// m_partNumber and _wireList belong to each instance, so every open cstView keeps its own
        /// values.
        /// </summary>
        private string m_partNumber;

        /// <summary>
        /// Pools passed in by the caller and read only by dataGridSet, through UsageList, SubList,
        /// CHSList and CstList.
        /// </summary>
        private MFGBomDataPool ptnBOM;
        private MFGSubDataPool ptnSUB;
        private MFGCstDataPool ptnCST;
        private MFGCst2DataPool ptnCST2;
        /// <summary>
        /// Wire list used by conVertSubData to find a sub row's wire (WireName equal to cir_no) and
        /// to group wires by PairId.
        /// </summary>
        private IList<WireList> _wireList;

        public cstView(string partNumber, MFGBomDataPool bomDatas, MFGSubDataPool subDatas, MFGCstDataPool cstDatas, MFGCst2DataPool cst2Datas, IList<WireList> wireList)
        {
            InitializeComponent();
            // These must be set before dataGridSet, because the converters read them.
            m_partNumber = partNumber;
            ptnBOM = bomDatas;
            ptnSUB = subDatas;
            ptnCST = cstDatas;
            ptnCST2 = cst2Datas;
            _wireList = wireList;

            // The grids are filled inside the constructor, so any mismatch message from
            // conVertSubData appears while the form is still being built, before it is shown.
            dataGridSet();
        }


        private void dataGridSet()
        {
            // A null BOM pool leaves all three grids empty, CST included, because this return
            // comes before the sub and CST steps.
            if(ptnBOM == null)
                return;

            var tmp_bomData = conVertBomData(ptnBOM.UsageList.ToList());
            var bomDataList = tmp_bomData.Select(GetNewBOMList).ToList();
            BOMgridControl.DataSource = bomDataList;
            // Called after DataSource is assigned so the loop sees the columns the grid built from
            // the bound rows; BestFitColumns then sizes them with the final alignment and
            // visibility.
            gridviewColumnset(BOMgridView);
            BOMgridView.BestFitColumns();

            var tmp_subData = conVertSubData(ptnSUB.SubList.ToList());
            var subDataList = tmp_subData.Select(GetNewSUBList).ToList();
            SUBgridControl.DataSource = subDataList;
            gridviewColumnset(SUBgridView);
            SUBgridView.BestFitColumns();


            if(ptnCST != null)
            {
                var cstData = ptnCST.CHSList.ToList();
                var newCSTList = cstData.Select(GetNewCSTList).ToList();
                CSTgridControl.DataSource = newCSTList;
            }
            // If both CST pools are given, this assignment comes second and replaces the CHSList
            // rows. If neither is given, the CST grid keeps no data source.
            if(ptnCST2 != null)
            {
                // 엑셀 파일 CST List 정보
                var cstData = ptnCST2.CstList.ToList();
                var newCSTList = cstData.Select(GetNewCSTList).ToList();
                CSTgridControl.DataSource = newCSTList;
            }

            gridviewColumnset(CSTgridView);
            CSTgridView.BestFitColumns();
        }

        private static IEnumerable<BOMData> conVertBomData(IEnumerable<BOMData> bomData)
        {
           // Keeps rows whose Type is null or anything other than exactly "WIRE"; the match is
           // case-sensitive. For example, Types "WIRE", "wire" and null keep the last two.
           return bomData.Where(bom => bom.Type == null || bom.Type.Equals("WIRE") == false).ToList();
        }

        /// <summary>
        /// Returns the sub rows with w_name rewritten for twisted, shielded and PRET groups, and
        /// leaves out rows whose wire cannot be paired. It reads _wireList, so the
        /// constructor must run first.
        /// </summary>
        private IEnumerable<WireSubRecordDX> conVertSubData(IEnumerable<WireSubRecordDX> subData)
        {
            // Both dictionaries are keyed by PairId and gain a key only from a non-special wire.
            // They therefore always hold the same keys, which is why the material lookup further
            // down cannot miss once the count lookup has succeeded.
            var tmp_Material = new Dictionary<string, string>();
            var tmp_quantify = new Dictionary<string, int>();
            string temp_str = "";

            foreach(var wire in _wireList)
            {
                // A null or empty PairId is skipped here.
                if(string.IsNullOrEmpty(wire.PairId))
                    continue;

                // Only the first non-special wire seen for a pair sets the pair's material; later
                // wires in the same pair do not overwrite it.
                if(!tmp_Material.ContainsKey(wire.PairId))
                {
                    if(HarnessAppSettings.isSpecialWire(wire.WireName) == false)
                        tmp_Material.Add(wire.PairId, wire.Material);
                }
                // Special wires are left out of the core count. For example, a pair of two normal
                // wires and one special wire counts 2.
                if(HarnessAppSettings.isSpecialWire(wire.WireName) == true)
                    continue;
                if(tmp_quantify.ContainsKey(wire.PairId))
                    tmp_quantify[wire.PairId] += 1;
                else
                    tmp_quantify.Add(wire.PairId, 1);
            }

            var filterdSUBData = new List<WireSubRecordDX>();
            bool WireNoListFlag = false;
            foreach(var sub in subData)
            {
                // Rows with an empty tw are copied through untouched; only rows with tw set are
                // checked against the wire list.
                if(!string.IsNullOrEmpty(sub.tw))
                {
                    // Takes the first wire whose name equals the row's cir_no, so duplicate wire
                    // names resolve to the earliest entry in _wireList.
                    var wire = _wireList.FirstOrDefault(w => w.WireName.Equals(sub.cir_no));
                    if(wire == null || string.IsNullOrEmpty(wire.PairId))
                    {
                        // The row is dropped from the result, not kept unchanged, and the flag
                        // makes one message appear after the loop.
                        WireNoListFlag = true;
                        continue;
                    }
                    // A pair made only of special wires is in neither dictionary, because special
                    // wires are skipped in both, so the row keeps its name.
                    int temp_cnt;
                    if(!tmp_quantify.TryGetValue(wire.PairId, out temp_cnt))
                    {
                        filterdSUBData.Add(sub);
                        continue;
                    }
                    var matType = tmp_Material[wire.PairId];
                    // The _ALS test reads this row's own wire Material, while the prefix is the
                    // pair's first material. For example, a pair of 3 with material M gives "M-ALS
                    // 3CORE" or "M-BS 3CORE". Since Wiretype holds one value, at most one of the
                    // three naming branches runs; other types keep w_name.
                    if(wire.Wiretype.Equals("Shield"))
                    {
                        if(wire.Material.Contains("_ALS"))
                        {
                            temp_str = matType + "-ALS " + temp_cnt + "CORE";
                        }
                        else
                        {
                            temp_str = matType + "-BS " + temp_cnt + "CORE";
                        }
                        // w_name is written on the row object itself, because the same object is
                        // then added to the result.
                        sub.w_name = temp_str;

                    }
                    // Only the exact spellings "Twist" and "Twisted" match; a pair of 2 with
                    // material M becomes "M-TW 2CORE".
                    if(wire.Wiretype.Equals("Twist") || wire.Wiretype.Equals("Twisted")) // 잘못된 소문자 포함 혼용 사용으로 하나의 제품에서의 pair가 중복되는 경우가 발생
                    {
                        temp_str = matType + "-TW " + temp_cnt + "CORE";
                        sub.w_name = temp_str;
                    }
                    // PRET rows ignore the material prefix. A pair of 4 becomes "ABMW 4CORE"
                    // unless MAT contains "XXXX", in which case the name is kept.
                    if(wire.Wiretype.Equals("PRET") && !wire.MAT.Contains("XXXX"))
                    {
                        temp_str = "ABMW " + temp_cnt + "CORE";
                        sub.w_name = temp_str;
                    }

                }
                filterdSUBData.Add(sub);
            }

            // Shown at most once per call, however many rows were dropped.
            if(WireNoListFlag)
                XtraMessageBox.Show("Wire List의 Pair정보가 Sublist와 맞지 않습니다. \n BOM을 재생성하세요.");

            return filterdSUBData;
        }

        public void ExportToExcel(string cstFilePath)
        {
            // The path is joined by plain concatenation with no separator added, so cstFilePath
            // must already end with one. For example, "out/" and part "A100" give
            // "out/A100-USG.xlsx", "out/A100-SUB.xlsx" and "out/A100-CST.xlsx".
            BOMgridView.ExportToXlsx(cstFilePath + m_partNumber + "-USG.xlsx");
            SUBgridView.ExportToXlsx(cstFilePath + m_partNumber + "-SUB.xlsx");
            CSTgridView.ExportToXlsx(cstFilePath + m_partNumber + "-CST.xlsx");
        }


        /// <summary>
        /// One rule set serves all three grids, matched by exact FieldName. A field that appears on
        /// several grids is treated the same on each, and names not listed keep their defaults
        /// apart from being read-only.
        /// </summary>
        private static void gridviewColumnset(ColumnView gridView)
        {

            foreach(GridColumn column in gridView.Columns)
            {
                column.OptionsColumn.ReadOnly = true;
                switch(column.FieldName)
                {
                    case "Dim":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "Qty":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;

                    // These identifier columns are pinned to the left so they stay visible while
                    // the wide sub grid scrolls sideways; sq is both pinned and centered.
                    case "PartNumber":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "subno":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "cir_no":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "w_name":
                        column.Fixed = FixedStyle.Left;
                        break;
                    case "sq":
                        column.Fixed = FixedStyle.Left;
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "color":
                        column.Fixed = FixedStyle.Left;
                        break;
                    // Group01 시작
                    case "length":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "fstrip":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "tstrip":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    // m관련 수치도 가운데 정렬하기
                    case "m1":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "m2":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "m3":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "m4":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "mdim1":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "mdim2":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "mdim3":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case "mdim4":
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;

                    // Group01 끝

                    case "Result":
                        // The columns from here down are hidden, not removed. They stay bound, so
                        // the rows still carry their values.
                        column.Visible = false;
                        break;
                    case "crpftml":
                        column.Visible = false;
                        break;
                    case "crpfstrip":
                        column.Visible = false;
                        break;
                    case "crpttml":
                        column.Visible = false;
                        break;
                    case "crptstrip":
                        column.Visible = false;
                        break;
                    case "fjdim":
                        column.Visible = false;
                        break;
                    case "tjdim":
                        column.Visible = false;
                        break;
                    case "fjcd":
                        column.Visible = false;
                        break;
                    case "tjcd":
                        column.Visible = false;
                        break;
                    case "ftcnt":
                        column.Visible = false;
                        break;
                    case "ttcnt":
                        column.Visible = false;
                        break;
                    case "rf1":
                        column.Visible = false;
                        break;
                    case "lnk_ind":
                        column.Visible = false;
                        break;

                }
            }
        }
        /// <summary>
        /// Every BOM row is given the form's part number, not a value from the row. Type fills both
        /// Type and MatType, and TALDAVEXNumber is always empty. If Dim and Dia are floating or
        /// decimal values, the (int) casts drop the fraction, so 12.7 becomes 12.
        /// </summary>
        private cstBOMData GetNewBOMList(BOMData oldBOM)
        {
            var newBOM = new cstBOMData
            {
                PartNumber = m_partNumber,
                InternalNumber = oldBOM.InternalNumber,
                Dim = (int)oldBOM.Dim,
                Qty = oldBOM.Qty,
                Unit = oldBOM.Unit,
                Description = oldBOM.Description,
                Vender = oldBOM.Manufacturer,
                VenderNo = oldBOM.ManufacturerNumber,
                Type = oldBOM.Type,
                MatType = oldBOM.Type,
                TALDAVEXNumber = "",
                Dia = (int)oldBOM.Dia
            };
            return newBOM;
        }

        /// <summary>
        /// The part number comes from the form, as in the BOM mapper. The "#" format on mdim1 to
        /// mdim4 rounds numeric values to whole numbers and prints zero as an empty cell, so 12.6
        /// shows as "13" and 0 as blank.
        /// </summary>
        private cstSUBData GetNewSUBList(WireSubRecordDX oldSUB)
        {
            var newSub = new cstSUBData
            {
                PartNumber = m_partNumber,
                cir_no = oldSUB.cir_no,
                w_name = oldSUB.w_name,
                sq = oldSUB.sq,
                fpc = oldSUB.fpc,
                ftml = oldSUB.ftml,
                jsb = oldSUB.jsb,
                ttml = oldSUB.ttml,
                tpc = oldSUB.tpc,
                a_dim = oldSUB.a_dim,
                f_hno = oldSUB.f_hno,
                l_c_loc = oldSUB.l_c_loc,
                t_hno = oldSUB.t_hno,
                r_c_loc = oldSUB.r_c_loc,
                j_sym1 = oldSUB.j_sym1,
                j_sym2 = oldSUB.j_sym2,
                j_sym3 = oldSUB.j_sym3,
                j_sym4 = oldSUB.j_sym4,
                j_sym5 = oldSUB.j_sym5,
                j_sym6 = oldSUB.j_sym6,
                j_sym7 = oldSUB.j_sym7,
                // Group01에서 이 간격 유지
                mdim1 = string.Format("{0,0:#}", oldSUB.mdim1),
                mdim2 = string.Format("{0,0:#}", oldSUB.mdim2),
                mdim3 = string.Format("{0,0:#}", oldSUB.mdim3),
                mdim4 = string.Format("{0,0:#}", oldSUB.mdim4),
                tw = oldSUB.tw,
                cir_no1 = oldSUB.cir_no1,
                cir_no2 = oldSUB.cir_no2,
                cir_no3 = oldSUB.cir_no3,
                cir_no4 = oldSUB.cir_no4,
                cir_no5 = oldSUB.cir_no5
            };
            return newSub;
        }

        /// <summary>
        /// Unlike the BOM and sub mappers, PartNumber is taken from each CST row's own part_no.
        /// This method is static and serves both CST pools, since both supply CSTData rows.
        /// </summary>
        private static MFGViewCSTData GetNewCSTList(CSTData oldCST)
        {
            var newCst = new MFGViewCSTData
            {
                PartNumber = oldCST.part_no,
                Description = oldCST.desc,
                Unit = oldCST.unit,
                Qty = oldCST.qty
            };
            return newCst;
        }

    }
}
