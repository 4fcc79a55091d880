/*
 * Fills the crimp man-hour result grid with one row per circuit, and releases the form's
 * components when it is disposed. crimpGridViewDataSetAll takes its table layout from the banded
 * grid's own columns, so the grid's field names and the keys this method writes must agree. For
 * each result and each circuit entry in its ResultMH, it copies the result's header values and
 * that circuit's man-hour figures. It then joins the circuit to a wire record from the form's
 * subListMap, keyed by part number and revision. The finished table is bound to the grid control
 * in one assignment, after all rows are added.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
// using Lemonade.Utility; (no file declares this namespace)
// using WiringSystem.Presentor.Resource; (no file declares this namespace)
using WiringSystem.Presentor.Management;

#endregion

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourResultFormCrimp : XtraForm
    {
        /// <summary>
        /// Row count equals the total number of ResultMH entries across all results, so an empty
        /// mResult, or results whose ResultMH is empty, gives a table with columns but no rows.
        /// Each row combines one result's header, one circuit's man-hour values and, when one is
        /// found, that circuit's wire record.
        /// </summary>
        private void crimpGridViewDataSetAll(GridControl gridControl, BandedGridView gridView, IList<ResultMhCrimp> mResult)
        {
            // The table is built locally and handed to the grid only at the end, so the grid never
            // shows a half-filled table.
            var trueTable = new DataTable();
            // Each grid column's FieldName becomes the DataColumn name and its ColumnType the data
            // type, which lets the grid bind every column to the table column of the same name.
            // Two grid columns with the same FieldName would make Columns.Add throw
            // DuplicateNameException.
            foreach (var d in from object c in gridView.Columns select c as BandedGridColumn)
            {
                // ReSharper disable once PossibleNullReferenceException
                var col = new DataColumn(d.FieldName) { DataType = d.ColumnType };
                // Every name written into dr below must exist among these columns. Writing to a
                // name that no grid column declares makes the DataRow indexer throw
                // ArgumentException, and so does a value that cannot be converted to the column's
                // type.
                trueTable.Columns.Add(col);
            }

            foreach (var m in mResult)
            {
                // Each ResultMH entry is a key/value pair. The key identifies the circuit, and the
                // value holds that circuit's man-hour figures.
                foreach (var CirResultMH in m.ResultMH)
                {
                    var info = CirResultMH.Value;
                    // NewRow returns a detached row with the table's schema. Any column not
                    // assigned keeps its default, DBNull.
                    var dr = trueTable.NewRow();
                    // Model, Item and the three Plan date parts repeat on every circuit row of the
                    // same result, so the grid can group or filter rows by result.
                    dr["Model"] = m.Project;
                    dr["Item"] = m.Item;
                    // Keeps the part after the last underscore, upper-cases it, then removes the
                    // suffix. Upper-casing first lets a lower-case suffix match the case-sensitive
                    // Replace. Example: "A_B12-sub.xls" splits into "A" and "B12-sub.xls", becomes
                    // "B12-SUB.XLS", then "B12". A name with no underscore is kept whole. The
                    // shortened value is only displayed; the wire lookup below uses the unchanged
                    // PartNumber.
                    dr["PartNumber"] = m.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.XLS", "");
                    dr["Plan_Y"] = m.Plan_Y;
                    dr["Plan_M"] = m.Plan_M;
                    dr["Plan_D"] = m.Plan_D;
                    // The circuit key is stored here and is also the value matched against cir_no
                    // in the wire lookup below.
                    dr["Circuit"] = CirResultMH.Key;
                    // From here on each man-hour column is copied from the info property of the
                    // same name. Adding a figure needs both a grid column with that FieldName and
                    // an assignment here.
                    dr["CrimpNormalDuplex"] = info.CrimpNormalDuplex;
                    dr["CrimpNormalDuplexMs"] = info.CrimpNormalDuplexMs;
                    dr["CrimpNormalSide"] = info.CrimpNormalSide;
                    dr["CrimpNormalSideMs"] = info.CrimpNormalSideMs;
                    dr["CrimpNormalNone"] = info.CrimpNormalNone;
                    dr["CrimpNormalNoneMs"] = info.CrimpNormalNoneMs;
                    dr["CrimpNormalTwist"] = info.CrimpNormalTwist;
                    dr["CrimpNormalMdps"] = info.CrimpNormalMdps;
                    dr["CrimpDoubleDuplex"] = info.CrimpDoubleDuplex;
                    dr["CrimpDoubleDuplexMs"] = info.CrimpDoubleDuplexMs;
                    dr["CrimpDoubleSide"] = info.CrimpDoubleSide;
                    dr["CrimpDoubleSideMs"] = info.CrimpDoubleSideMs;
                    dr["CrimpSealDuplex"] = info.CrimpSealDuplex;
                    dr["CrimpSealDuplexMs"] = info.CrimpSealDuplexMs;
                    dr["CrimpSealSideNormal"] = info.CrimpSealSideNormal;
                    dr["CrimpSealSideNormalMs"] = info.CrimpSealSideNormalMs;
                    dr["CrimpSealSideNone"] = info.CrimpSealSideNone;
                    dr["CrimpSealSideNoneMs"] = info.CrimpSealSideNoneMs;
                    dr["CrimpSealSideSideDouble"] = info.CrimpSealSideSideDouble;
                    dr["CrimpSealDuplexTwist"] = info.CrimpSealDuplexTwist;
                    dr["CrimpSealSideTwist"] = info.CrimpSealSideTwist;
                    dr["SpecialCutShield1Core"] = info.SpecialCutShield1Core;
                    dr["SpecialCutShield2Core"] = info.SpecialCutShield2Core;
                    dr["SpecialCutShield3Core"] = info.SpecialCutShield3Core;
                    dr["SpecialCutShield4Core"] = info.SpecialCutShield4Core;
                    dr["SpecialCutShield5Core"] = info.SpecialCutShield5Core;
                    dr["SpecialCutShield6Core"] = info.SpecialCutShield6Core;
                    dr["SpecialCutShield7Core"] = info.SpecialCutShield7Core;
                    dr["SpecialCutShield8Core"] = info.SpecialCutShield8Core;
                    dr["SpecialCutShield9Core"] = info.SpecialCutShield9Core;
                    dr["SpecialCutShield10Core"] = info.SpecialCutShield10Core;
                    dr["SpecialCutTwistLeadWire"] = info.SpecialCutTwistLeadWire;
                    dr["SpecialCut_050_080"] = info.SpecialCut_050_080;
                    dr["SpecialCut_081_250"] = info.SpecialCut_081_250;
                    dr["SpecialCut_251_600"] = info.SpecialCut_251_600;
                    dr["SpecialCutBattLeadWire"] = info.SpecialCutBattLeadWire;
                    dr["SpecialCutWheelSenserMarking"] = info.SpecialCutWheelSenserMarking;
                    dr["SpecialCutWheelSenser"] = info.SpecialCutWheelSenser;
                    dr["StripEpbStrip1"] = info.StripEpbStrip1;
                    dr["StripEpbStrip2"] = info.StripEpbStrip2;
                    dr["StripEpbStrip3"] = info.StripEpbStrip3;
                    dr["SemiAutoSealStripCrimp"] = info.SemiAutoSealStripCrimp;
                    dr["SemiAutoStripCrimp"] = info.SemiAutoStripCrimp;
                    dr["BCrimpStube"] = info.BCrimpStube;
                    dr["BCrimpStubeShield"] = info.BCrimpStubeShield;
                    dr["BCrimpPVC"] = info.BCrimpPVC;
                    dr["BCrimpSleev"] = info.BCrimpSleev;
                    dr["BCrimpInsulator"] = info.BCrimpInsulator;
                    dr["BCrimpBracket"] = info.BCrimpBracket;
                    dr["BCrimpGrommet"] = info.BCrimpGrommet;
                    dr["BCrimpRubberCover"] = info.BCrimpRubberCover;
                    // BCrimpRingTML is written as the constant 0 instead of being read from info,
                    // so this column shows zero on every row.
                    dr["BCrimpRingTML"] = 0;
                    dr["BCrimpLampPVC"] = info.BCrimpLampPVC;
                    dr["BCrimpLampHousing"] = info.BCrimpLampHousing;
                    dr["BCrimpLampTube"] = info.BCrimpLampTube;
                    dr["BCrimpLampInnerSeal"] = info.BCrimpLampInnerSeal;
                    dr["BCrimpLampSeal"] = info.BCrimpLampSeal;
                    dr["BCrimpSeal"] = info.BCrimpSeal;
                    dr["BCrimpSealShield"] = info.BCrimpSealShield;
                    dr["BCrimpShieldPull"] = info.BCrimpShieldPull;
                    dr["BCrimpShield1StTaping"] = info.BCrimpShield1StTaping;
                    dr["BCrimpShield1StSTube"] = info.BCrimpShield1StSTube;
                    // BCrimpSalim is likewise set to the constant 0 on every row.
                    dr["BCrimpSalim"] = 0;
                    dr["BCrimpShieldCut"] = info.BCrimpShieldCut;
                    dr["BCrimpShieldInnerStrip"] = info.BCrimpShieldInnerStrip;
                    dr["BCrimpTwistStrip"] = info.BCrimpTwistStrip;
                    dr["BCrimpMJointStrip"] = info.BCrimpMJointStrip;
                    dr["BCrimpEndingCut"] = info.BCrimpEndingCut;
                    dr["BCrimpShieldCoreCut"] = info.BCrimpShieldCoreCut;
                    dr["SemiAutoLampSJoint"] = info.SemiAutoLampSJoint;
                    dr["SemiAutoSJoint_030_Under"] = info.SemiAutoSJoint_030_Under;
                    dr["SemiAutoSJoint_031_050"] = info.SemiAutoSJoint_031_050;
                    dr["SemiAutoShield_030_Under"] = info.SemiAutoShield_030_Under;
                    dr["SemiAutoShield_031_050"] = info.SemiAutoShield_031_050;
                    dr["SemiAutoInnerShield"] = info.SemiAutoInnerShield;
                    dr["SemiAutoSeal_030_Under"] = info.SemiAutoSeal_030_Under;
                    dr["SemiAutoSeal_031_Over"] = info.SemiAutoSeal_031_Over;
                    dr["SemiAutoDouble_030_Under"] = info.SemiAutoDouble_030_Under;
                    dr["SemiAutoDouble_031_Ovewr"] = info.SemiAutoDouble_031_Ovewr;
                    dr["SemiAutoSquib"] = info.SemiAutoSquib;
                    dr["SemiAutoLamp"] = info.SemiAutoLamp;
                    dr["SemiAutoSmallWire"] = info.SemiAutoSmallWire;
                    dr["SemiAuto_030_Under"] = info.SemiAuto_030_Under;
                    dr["SemiAuto_031_049"] = info.SemiAuto_031_049;
                    dr["SemiAuto_050_099"] = info.SemiAuto_050_099;
                    dr["SemiAuto_100_150"] = info.SemiAuto_100_150;
                    dr["SemiAuto_151_300"] = info.SemiAuto_151_300;
                    dr["SemiAuto_301_Over"] = info.SemiAuto_301_Over;
                    dr["SemiAutoUsmSide"] = info.SemiAutoUsmSide;
                    dr["SemiAutoUsmDuplex"] = info.SemiAutoUsmDuplex;
                    // SemiAutoUsmRing is likewise set to the constant 0 on every row.
                    dr["SemiAutoUsmRing"] = 0;
                    dr["EndingSJointTaping"] = info.EndingSJointTaping;
                    dr["EndingShieldTaping"] = info.EndingShieldTaping;
                    dr["EndingSpotTaping"] = info.EndingSpotTaping;
                    dr["EndingSTubeRingTml"] = info.EndingSTubeRingTml;
                    dr["EndingSTubeShield"] = info.EndingSTubeShield;
                    dr["EndingSTubeJoint"] = info.EndingSTubeJoint;
                    dr["EndingSTubeSmall"] = info.EndingSTubeSmall;
                    dr["EndingSTubeHev"] = info.EndingSTubeHev;
                    dr["EndingSTubeHeatGun"] = info.EndingSTubeHeatGun;
                    dr["EndingInjectionConn1"] = info.EndingInjectionConn1;
                    dr["EndingInjectionConn2"] = info.EndingInjectionConn2;
                    dr["EndingInjectionConn3"] = info.EndingInjectionConn3;
                    dr["EndingInjectionBranch"] = info.EndingInjectionBranch;
                    dr["EndingTwist3000_Side"] = info.EndingTwist3000_Side;
                    dr["EndingTwist6000_Side"] = info.EndingTwist6000_Side;
                    dr["EndingTwist9000_Side"] = info.EndingTwist9000_Side;
                    dr["EndingTwist3000_Small"] = info.EndingTwist3000_Small;
                    dr["EndingTwist6000_Small"] = info.EndingTwist6000_Small;
                    dr["EndingTwist9000_Small"] = info.EndingTwist9000_Small;
                    dr["EndingTwist3000_Duplex"] = info.EndingTwist3000_Duplex;
                    dr["EndingTwist6000_Duplex"] = info.EndingTwist6000_Duplex;
                    dr["EndingTwist9000_Duplex"] = info.EndingTwist9000_Duplex;
                    dr["EndingTwist3Core"] = info.EndingTwist3Core;
                    dr["Check_Epb_SubColor"] = info.Check_Epb_SubColor;
                    dr["Check_Epb_Marking"] = info.Check_Epb_Marking;
                    dr["Check_WithStandVol"] = info.Check_WithStandVol;
                    dr["Check_WithStandVolWater"] = info.Check_WithStandVolWater;
                    dr["Check_RingTmlAirCheck"] = info.Check_RingTmlAirCheck;
                    dr["Check_Gate"] = info.Check_Gate;

                    //subno
                    var pn = string.IsNullOrEmpty(m.RevNumber)
                                 ? m.PartNumber
                                 : m.PartNumber + "-" + m.RevNumber;

                    // The key joins PartNumber and RevNumber with a hyphen. Example: PartNumber
                    // "P1" with RevNumber "B" gives "P1-B", while a null or empty RevNumber gives
                    // plain "P1". The form's subListMap field is read with its indexer directly.
                    var subs = subListMap[pn];
                    // The null-conditional operator leaves sub_exist null when the map holds null
                    // for this key. Otherwise the first wire record whose cir_no equals the
                    // circuit key is used, and any later record for the same circuit is ignored.
                    var sub_exist = subs?.FirstOrDefault(st => st.cir_no.Equals(CirResultMH.Key));
                    // If no wire record matches, every wire column of the row stays DBNull, but
                    // the man-hour columns are still filled and the circuit still appears in the
                    // grid.
                    if (sub_exist != null)
                    {
                        // subno is stored in its string form. The other wire fields are stored as
                        // they are, and the DataTable converts them to each grid column's type.
                        dr["subno"] = sub_exist.subno.ToString();
                        dr["cir_no"] = sub_exist.cir_no;
                        dr["w_name"] = sub_exist.w_name;
                        dr["sq"] = sub_exist.sq;
                        dr["color"] = sub_exist.color;
                        dr["dim"] = sub_exist.dim;
                        dr["fstrip"] = sub_exist.fstrip;
                        dr["tstrip"] = sub_exist.tstrip;
                        dr["fpc"] = sub_exist.fpc;
                        dr["ftml"] = sub_exist.ftml;

                        // jsb sits between the from-side and to-side terminal fields. Like every
                        // field in this block, it is copied only when a matching wire record
                        // exists.
                        dr["jsb"] = sub_exist.jsb;

                        dr["ttml"] = sub_exist.ttml;
                        dr["tpc"] = sub_exist.tpc;
                        dr["ftml2"] = sub_exist.ftml2;
                        dr["ftml3"] = sub_exist.ftml3;
                        dr["ttml2"] = sub_exist.ttml2;
                        dr["ttml3"] = sub_exist.ttml3;
                        dr["fpc1"] = sub_exist.fpc1;
                        dr["fpc2"] = sub_exist.fpc2;
                        dr["fpc3"] = sub_exist.fpc3;
                        dr["fpc4"] = sub_exist.fpc4;
                        dr["fpc5"] = sub_exist.fpc5;
                        dr["tpc1"] = sub_exist.tpc1;
                        dr["tpc2"] = sub_exist.tpc2;
                        dr["tpc3"] = sub_exist.tpc3;
                        dr["tpc4"] = sub_exist.tpc4;
                        dr["tpc5"] = sub_exist.tpc5;
                        dr["f_cno"] = sub_exist.f_cno;
                        dr["f_hno"] = sub_exist.f_hno;
                        dr["l_c_id"] = sub_exist.l_c_id;
                        dr["l_c_loc"] = sub_exist.l_c_loc;
                        dr["t_cno"] = sub_exist.t_cno;
                        dr["t_hno"] = sub_exist.t_hno;
                        dr["r_c_id"] = sub_exist.r_c_id;
                        dr["r_c_loc"] = sub_exist.r_c_loc;
                        dr["j_sym1"] = sub_exist.j_sym1;
                        dr["j_sym2"] = sub_exist.j_sym2;
                        dr["j_sym3"] = sub_exist.j_sym3;
                        dr["j_sym4"] = sub_exist.j_sym4;
                        dr["j_sym5"] = sub_exist.j_sym5;
                        dr["j_sym6"] = sub_exist.j_sym6;
                        dr["j_sym7"] = sub_exist.j_sym7;
                        dr["mdim1"] = sub_exist.mdim1;
                        dr["mdim2"] = sub_exist.mdim2;
                        dr["mdim3"] = sub_exist.mdim3;
                        dr["mdim4"] = sub_exist.mdim4;
                        dr["w_code"] = sub_exist.w_code;
                        dr["tw"] = sub_exist.tw;
                        dr["cir_no1"] = sub_exist.cir_no1;
                        dr["cir_no2"] = sub_exist.cir_no2;
                        dr["cir_no3"] = sub_exist.cir_no3;
                        dr["cir_no4"] = sub_exist.cir_no4;
                        dr["cir_no5"] = sub_exist.cir_no5;
                        dr["sl"] = sub_exist.sl;
                        dr["sr"] = sub_exist.sr;
                        dr["m1"] = sub_exist.m1;
                        dr["m2"] = sub_exist.m2;
                        dr["m3"] = sub_exist.m3;
                        dr["m4"] = sub_exist.m4;
                        dr["tl"] = sub_exist.tl;
                        dr["tr"] = sub_exist.tr;
                        dr["cutstl"] = sub_exist.cutstl;
                        dr["cutstr"] = sub_exist.cutstr;
                        dr["m_str"] = sub_exist.m_str;
                        dr["grpno"] = sub_exist.grpno;
                        dr["l_c_grp"] = sub_exist.l_c_grp;
                        dr["r_c_grp"] = sub_exist.r_c_grp;
                    }


                    // The row is added once per circuit, whether or not wire data was found for
                    // it.
                    trueTable.Rows.Add(dr);
                }
            }
            // This one assignment replaces whatever the grid showed before with the new table.
            gridControl.DataSource = trueTable;
        }

        /// <summary>
        /// components is disposed only when disposing is true, meaning Dispose was called
        /// explicitly rather than during finalization, when managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose components container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs in both cases, so the XtraForm still releases its own resources.
            base.Dispose(disposing);
        }
    }
}
