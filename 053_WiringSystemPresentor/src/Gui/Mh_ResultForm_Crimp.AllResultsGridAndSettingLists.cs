/*
 * Fills the crimp result form's all-results grid and handles toolbar buttons that open setting
 * lists. CrimpGridViewDataSetAll turns each result's per-circuit man-hour values into rows of a
 * DataTable whose columns come from the banded grid view, so the view's field names and the names
 * written here must match. It joins each row to a wire sub-record from subListMap, a form-level
 * map read by each result's raw PartNumber. The four button handlers each read one setting
 * dictionary held by the form and open a selection dialog only when that dictionary is set.
 * Dispose releases the designer component container before the base form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.AutoCrimpSet; (no file declares this namespace)
using WiringSystem.Model;

namespace WiringSystem.Presentor.Gui {
    public partial class Mh_ResultForm_Crimp : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Rebuilds the grid's data with one row per circuit entry of each result, so a result with
        /// three ResultMH entries gives three rows that share its Model, Item, PartNumber and plan
        /// date values. An empty mResult, or results with no entries, give an empty table that
        /// still has every column.
        /// </summary>
        private void CrimpGridViewDataSetAll(GridControl gridControl, DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView, IList<MH_Result_Crimp> mResult) {
            // A new table is built on each call and bound at the end, so rows from an earlier call
            // are dropped and nothing is merged.
            var table = new System.Data.DataTable();
            // Columns are copied from the view in its column order, so the view's field names
            // become the table's column names; every name written below must be one of them, or
            // the DataRow indexer throws ArgumentException.
            foreach (var item in gridView.Columns) {
                var band = item as DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn;
                var col = new DataColumn(band.FieldName);
                // The column type decides how each assigned value is converted; a value that can't
                // be converted to it makes that assignment throw.
                col.DataType = band.ColumnType;
                table.Columns.Add(col);
            }

            foreach (var result in mResult) {
                // ResultMH is read as key/value pairs: the Key is the circuit identifier, written
                // to "Circuit" and used to match the sub-record, and the Value holds the UPH_info
                // figures copied below.
                foreach (var CirResultMH in result.ResultMH) {
                    UPH_info value = CirResultMH.Value;
                    // Keeps only the text after the last underscore, upper-cased, with "-SUB.XLS"
                    // removed. For example, "proj_abc-123-sub.xls" becomes "ABC-123-SUB.XLS" and
                    // then "ABC-123". A name with no underscore is kept whole. Upper-casing first
                    // is what lets a lowercase suffix match. The value depends only on the result,
                    // yet it is recomputed for each circuit.
                    string partNumber = result.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.XLS", "");
                    DataRow row = table.NewRow();
                    #region
                    row["Model"] = result.Project;
                    row["Item"] = result.Item;
                    row["PartNumber"] = partNumber;
                    row["Plan_Y"] = result.Plan_Y;
                    row["Plan_M"] = result.Plan_M;
                    row["Plan_D"] = result.Plan_D;
                    row["Circuit"] = CirResultMH.Key;

                    // Each UPH_info property goes into the column of the same name; the blank-line
                    // groups follow the name prefixes (normal, double, seal crimping and so on).
                    row["CrimpNormalDuplex"] = value.CrimpNormalDuplex;
                    row["CrimpNormalDuplexMs"] = value.CrimpNormalDuplexMs;
                    row["CrimpNormalSide"] = value.CrimpNormalSide;
                    row["CrimpNormalSideMs"] = value.CrimpNormalSideMs;
                    row["CrimpNormalNone"] = value.CrimpNormalNone;
                    row["CrimpNormalNoneMs"] = value.CrimpNormalNoneMs;
                    row["CrimpNormalTwist"] = value.CrimpNormalTwist;
                    row["CrimpNormalMdps"] = value.CrimpNormalMdps;

                    row["CrimpDoubleDuplex"] = value.CrimpDoubleDuplex;
                    row["CrimpDoubleDuplexMs"] = value.CrimpDoubleDuplexMs;
                    row["CrimpDoubleSide"] = value.CrimpDoubleSide;
                    row["CrimpDoubleSideMs"] = value.CrimpDoubleSideMs;

                    row["CrimpSealDuplex"] = value.CrimpSealDuplex;
                    row["CrimpSealDuplexMs"] = value.CrimpSealDuplexMs;
                    row["CrimpSealSideNormal"] = value.CrimpSealSideNormal;
                    row["CrimpSealSideNormalMs"] = value.CrimpSealSideNormalMs;
                    row["CrimpSealSideNone"] = value.CrimpSealSideNone;
                    row["CrimpSealSideNoneMs"] = value.CrimpSealSideNoneMs;
                    row["CrimpSealSideSideDouble"] = value.CrimpSealSideSideDouble;
                    row["CrimpSealDuplexTwist"] = value.CrimpSealDuplexTwist;
                    row["CrimpSealSideTwist"] = value.CrimpSealSideTwist;
                    //현재까지 이더넷 없음
                    row["Ethernet"] = 0;

                    

                    row["SpecialCutShield1Core"] = value.SpecialCutShield1Core;
                    row["SpecialCutShield2Core"] = value.SpecialCutShield2Core;
                    row["SpecialCutShield3Core"] = value.SpecialCutShield3Core;
                    row["SpecialCutShield4Core"] = value.SpecialCutShield4Core;
                    row["SpecialCutShield5Core"] = value.SpecialCutShield5Core;
                    row["SpecialCutShield6Core"] = value.SpecialCutShield6Core;
                    row["SpecialCutShield7Core"] = value.SpecialCutShield7Core;
                    row["SpecialCutShield8Core"] = value.SpecialCutShield8Core;
                    row["SpecialCutShield9Core"] = value.SpecialCutShield9Core;
                    row["SpecialCutShield10Core"] = value.SpecialCutShield10Core;
                    row["SpecialCutTwistLeadWire"] = value.SpecialCutTwistLeadWire;
                    row["SpecialCut_050_080"] = value.SpecialCut_050_080;
                    row["SpecialCut_081_250"] = value.SpecialCut_081_250;
                    row["SpecialCut_251_600"] = value.SpecialCut_251_600;
                    row["SpecialCutBattLeadWire"] = value.SpecialCutBattLeadWire;
                    row["SpecialCutWheelSenserMarking"] = value.SpecialCutWheelSenserMarking;
                    row["SpecialCutWheelSenser"] = value.SpecialCutWheelSenser;

                    row["StripEpbStrip1"] = value.StripEpbStrip1;
                    row["StripEpbStrip2"] = value.StripEpbStrip2;
                    row["StripEpbStrip3"] = value.StripEpbStrip3;
                    row["SemiAutoSealStripCrimp"] = value.SemiAutoSealStripCrimp;
                    row["SemiAutoStripCrimp"] = value.SemiAutoStripCrimp;

                    row["BCrimpStube"] = value.BCrimpStube;
                    row["BCrimpStubeShield"] = value.BCrimpStubeShield;
                    row["BCrimpPVC"] = value.BCrimpPVC;
                    row["BCrimpSleev"] = value.BCrimpSleev;
                    row["BCrimpInsulator"] = value.BCrimpInsulator;
                    row["BCrimpBracket"] = value.BCrimpBracket;
                    row["BCrimpGrommet"] = value.BCrimpGrommet;
                    row["BCrimpRubberCover"] = value.BCrimpRubberCover;

                    // BCrimpRingTML is written as a constant 0, not read from value. The same
                    // holds for Ethernet, BCrimpSalim and SemiAutoUsmRing, so these columns always
                    // show zero whatever the result holds.
                    row["BCrimpRingTML"] = 0;
                    row["BCrimpLampPVC"] = value.BCrimpLampPVC;
                    row["BCrimpLampHousing"] = value.BCrimpLampHousing;
                    row["BCrimpLampTube"] = value.BCrimpLampTube;
                    row["BCrimpLampInnerSeal"] = value.BCrimpLampInnerSeal;
                    row["BCrimpLampSeal"] = value.BCrimpLampSeal;
                    row["BCrimpSeal"] = value.BCrimpSeal;
                    row["BCrimpSealShield"] = value.BCrimpSealShield;
                    row["BCrimpShieldPull"] = value.BCrimpShieldPull;
                    row["BCrimpShield1StTaping"] = value.BCrimpShield1StTaping;
                    row["BCrimpShield1StSTube"] = value.BCrimpShield1StSTube;

                    row["BCrimpSalim"] = 0;
                    row["BCrimpShieldCut"] = value.BCrimpShieldCut;
                    row["BCrimpShieldInnerStrip"] = value.BCrimpShieldInnerStrip;
                    row["BCrimpTwistStrip"] = value.BCrimpTwistStrip;
                    row["BCrimpMJointStrip"] = value.BCrimpMJointStrip;
                    row["BCrimpEndingCut"] = value.BCrimpEndingCut;
                    row["BCrimpShieldCoreCut"] = value.BCrimpShieldCoreCut;

                    row["SemiAutoLampSJoint"] = value.SemiAutoLampSJoint;
                    row["SemiAutoSJoint_050_Under"] = value.SemiAutoSJoint_050_Under;
                    row["SemiAutoSJoint_051_080"] = value.SemiAutoSJoint_051_080;
                    row["SemiAutoShield_050_Under"] = value.SemiAutoShield_050_Under;
                    row["SemiAutoShield_051_080"] = value.SemiAutoShield_051_080;
                    row["SemiAutoInnerShield"] = value.SemiAutoInnerShield;
                    row["SemiAutoSeal_050_Under"] = value.SemiAutoSeal_050_Under;
                    row["SemiAutoSeal_051_Over"] = value.SemiAutoSeal_051_Over;
                    row["SemiAutoDouble_050_Under"] = value.SemiAutoDouble_050_Under;
                    row["SemiAutoDouble_051_Over"] = value.SemiAutoDouble_051_Over;
                    row["SemiAutoSquib"] = value.SemiAutoSquib;
                    row["SemiAutoLamp"] = value.SemiAutoLamp;
                    row["SemiAutoSmallWire"] = value.SemiAutoSmallWire;
                    row["SemiAuto_050_Under"] = value.SemiAuto_050_Under;
                    row["SemiAuto_051_080"] = value.SemiAuto_051_080;
                    row["SemiAuto_081_099"] = value.SemiAuto_081_099;
                    row["SemiAuto_100_200"] = value.SemiAuto_100_200;
                    row["SemiAuto_201_400"] = value.SemiAuto_201_400;
                    row["SemiAuto_401_Over"] = value.SemiAuto_401_Over;
                    row["SemiAutoUsmSide"] = value.SemiAutoUsmSide;
                    row["SemiAutoUsmDuplex"] = value.SemiAutoUsmDuplex;
                    row["SemiAutoUsmRing"] = 0;

                    row["EndingSJointTaping"] = value.EndingSJointTaping;
                    row["EndingShieldTaping"] = value.EndingShieldTaping;
                    row["EndingSpotTaping"] = value.EndingSpotTaping;
                    row["EndingSTubeRingTml"] = value.EndingSTubeRingTml;
                    row["EndingSTubeShield"] = value.EndingSTubeShield;
                    row["EndingSTubeJoint"] = value.EndingSTubeJoint;
                    row["EndingSTubeSmall"] = value.EndingSTubeSmall;
                    row["EndingSTubeHev"] = value.EndingSTubeHev;
                    row["EndingSTubeHeatGun"] = value.EndingSTubeHeatGun;
                    row["EndingInjectionConn1"] = value.EndingInjectionConn1;
                    row["EndingInjectionConn2"] = value.EndingInjectionConn2;
                    row["EndingInjectionConn3"] = value.EndingInjectionConn3;
                    row["EndingInjectionBranch"] = value.EndingInjectionBranch;
                    row["EndingTwist3000_Side"] = value.EndingTwist3000_Side;
                    row["EndingTwist6000_Side"] = value.EndingTwist6000_Side;
                    row["EndingTwist9000_Side"] = value.EndingTwist9000_Side;
                    row["EndingTwist3000_Small"] = value.EndingTwist3000_Small;
                    row["EndingTwist6000_Small"] = value.EndingTwist6000_Small;
                    row["EndingTwist9000_Small"] = value.EndingTwist9000_Small;
                    row["EndingTwist3000_Duplex"] = value.EndingTwist3000_Duplex;
                    row["EndingTwist6000_Duplex"] = value.EndingTwist6000_Duplex;
                    row["EndingTwist9000_Duplex"] = value.EndingTwist9000_Duplex;
                    row["EndingTwist3Core"] = value.EndingTwist3Core;

                    row["Check_Epb_SubColor"] = value.Check_Epb_SubColor;
                    row["Check_Epb_Marking"] = value.Check_Epb_Marking;
                    row["Check_WithStandVol"] = value.Check_WithStandVol;
                    row["Check_WithStandVolWater"] = value.Check_WithStandVolWater;
                    row["Check_RingTmlAirCheck"] = value.Check_RingTmlAirCheck;
                    row["Check_Gate"] = value.Check_Gate;

                    #endregion

                    // The sub-record lookup uses the unchanged PartNumber, not the shortened
                    // partNumber shown in the grid, so keys in subListMap must match the full
                    // original string.
                    string key = result.PartNumber;
                    List<WireSubRecordDX> subList = subListMap[key];

                    // If the list is null, or no record's cir_no equals the circuit key, all the
                    // wire-detail columns are left unset. They stay DBNull in the row and show
                    // empty in the grid.
                    if (subList != null) {
                        // Only the first matching record is used; later records with the same
                        // circuit are ignored. Equals is called on cir_no, so cir_no must not be
                        // null for any record the search reaches, and the match follows that
                        // type's equality with the key.
                        WireSubRecordDX st = subList.FirstOrDefault(s => s.cir_no.Equals(CirResultMH.Key));
                        if (st != null) {
                            #region
                            // subno is stored as text via ToString; the other sub-record fields
                            // are assigned as they are and rely on the column type for conversion.
                            row["subno"] = st.subno.ToString();
                            row["cir_no"] = st.cir_no;
                            row["w_name"] = st.w_name;
                            row["sq"] = st.sq;
                            row["color"] = st.color;
                            row["dim"] = st.dim;
                            row["fstrip"] = st.fstrip;
                            row["tstrip"] = st.tstrip;
                            row["fpc"] = st.fpc;
                            row["ftml"] = st.ftml;
                            row["jsb"] = st.jsb;
                            row["ttml"] = st.ttml;
                            row["tpc"] = st.tpc;
                            row["ftml2"] = st.ftml2;
                            row["ftml3"] = st.ftml3;
                            row["ttml2"] = st.ttml2;
                            row["ttml3"] = st.ttml3;
                            row["fpc1"] = st.fpc1;
                            row["fpc2"] = st.fpc2;
                            row["fpc3"] = st.fpc3;
                            row["fpc4"] = st.fpc4;
                            row["fpc5"] = st.fpc5;
                            row["tpc1"] = st.tpc1;
                            row["tpc2"] = st.tpc2;
                            row["tpc3"] = st.tpc3;
                            row["tpc4"] = st.tpc4;
                            row["tpc5"] = st.tpc5;
                            row["f_cno"] = st.f_cno;
                            row["f_hno"] = st.f_hno;
                            row["l_c_id"] = st.l_c_id;
                            row["l_c_loc"] = st.l_c_loc;
                            row["t_cno"] = st.t_cno;
                            row["t_hno"] = st.t_hno;
                            row["r_c_id"] = st.r_c_id;
                            row["r_c_loc"] = st.r_c_loc;
                            row["j_sym1"] = st.j_sym1;
                            row["j_sym2"] = st.j_sym2;
                            row["j_sym3"] = st.j_sym3;
                            row["j_sym4"] = st.j_sym4;
                            row["j_sym5"] = st.j_sym5;
                            row["j_sym6"] = st.j_sym6;
                            row["j_sym7"] = st.j_sym7;
                            row["mdim1"] = st.mdim1;
                            row["mdim2"] = st.mdim2;
                            row["mdim3"] = st.mdim3;
                            row["mdim4"] = st.mdim4;
                            row["w_code"] = st.w_code;
                            row["tw"] = st.tw;
                            row["cir_no1"] = st.cir_no1;
                            row["cir_no2"] = st.cir_no2;
                            row["cir_no3"] = st.cir_no3;
                            row["cir_no4"] = st.cir_no4;
                            row["cir_no5"] = st.cir_no5;
                            row["sl"] = st.sl;
                            row["sr"] = st.sr;
                            row["m1"] = st.m1;
                            row["m2"] = st.m2;
                            row["m3"] = st.m3;
                            row["m4"] = st.m4;
                            row["tl"] = st.tl;
                            row["tr"] = st.tr;
                            row["cutstl"] = st.cutstl;
                            row["cutstr"] = st.cutstr;
                            row["m_str"] = st.m_str;
                            row["grpno"] = st.grpno;
                            row["l_c_grp"] = st.l_c_grp;
                            row["r_c_grp"] = st.r_c_grp;
                            #endregion
                        }
                    }
                    // The row is added whether or not wire details were found, so each circuit
                    // entry appears exactly once in the table.
                    table.Rows.Add(row);
                }
            }

            // Setting the data source replaces what the grid showed before; the view's columns
            // bind by field name to the table built above.
            gridControl.DataSource = table;
        }
        /// <summary>
        /// Opens the automatic seal crimp setting list. _saS_Dic is only checked for null, so an
        /// empty dictionary still opens the dialog. The message says no such list exists. Show
        /// opens the dialog without blocking, so the result form stays usable and each click opens
        /// another dialog.
        /// </summary>
        private void barButtonItemSeal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (_saS_Dic == null) {
                DevExpress.XtraEditors.XtraMessageBox.Show("자동 씰압착 설정 리스트가 없습니다.");
                return;
            }

            var dialog = new Mh_AutoCrimpSelectForm(_saS_Dic);
            dialog.Show();

        }

        /// <summary>
        /// Follows the same pattern with _saC_Dic; the message says the 5.0~8.0 semi-auto cutting
        /// list does not exist. Only null blocks the dialog, and each click opens a new non-modal
        /// instance.
        /// </summary>
        private void barButtonItemSemiAuto_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (_saC_Dic == null) {
                DevExpress.XtraEditors.XtraMessageBox.Show("5.0~8.0 반자동 컷팅 리스트가 없습니다.");
                return;
            }

            var dialog = new Mh_AutoCrimpSelectForm(_saC_Dic);
            dialog.Show();
        }

        //자동쌍압착설정
        private void barButtonItemDouble_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Follows the same null check and non-modal dialog with _saD_Dic, the automatic double
            // crimp settings; an empty dictionary still opens the dialog.
            if (_saD_Dic == null) {
                DevExpress.XtraEditors.XtraMessageBox.Show("자동 쌍압착 설정 리스트가 없습니다.");
                return;
            }

            var dialog = new Mh_AutoCrimpSelectForm(_saD_Dic);
            dialog.Show();
        }
        //자동중간탈피설정
        private void barButtonItemMStrip_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Follows the same null check and non-modal dialog with _saM_Dic, the automatic
            // middle-strip settings; an empty dictionary still opens the dialog.
            if (_saM_Dic == null) {
                DevExpress.XtraEditors.XtraMessageBox.Show("자동 중간탈피 설정 리스트가 없습니다.");
                return;
            }

            var dialog = new Mh_AutoCrimpSelectForm(_saM_Dic);
            dialog.Show();
        }

        /// <summary>
        /// Follows the standard form disposal pattern. The designer's components container is
        /// disposed only when disposing is true, that is, on an explicit Dispose and not from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base form is disposed in both cases, so its own handles and child controls are
            // released even when components is null.
            base.Dispose(disposing);
        }
    }
}
