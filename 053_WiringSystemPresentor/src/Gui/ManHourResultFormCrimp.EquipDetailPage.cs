/*
 * Builds the equipment-detail page of the crimp man-hour result form by turning each man-hour
 * result into three grid rows: per-unit process counts, daily counts, and the number of machines
 * each process needs. The method first writes the header label and rebuilds the banded columns
 * through helper methods, then builds a DataTable whose schema copies those columns. It calls
 * getUPHLibrary with the first result's plant before it reads the shared fields sumOfPtn, keyed by
 * raw part number, and sUPH, which holds one hourly rate per process. Every value is written by
 * column name, so the grid field names, the row keys and the members of both lookups must stay in
 * step. The table is bound and the columns best-fitted only after all rows exist.
 */
using System;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
// using AppResource; (no file declares this namespace)
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq.Helpers;
using DevExpress.Spreadsheet.Functions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ErrorMessage;
// using Lemonade.Utility; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Driver.Builders;
using MongoRepository;
using Newtonsoft.Json;
// using WiringSystem.Model.Utility; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;


namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourResultFormCrimp : XtraForm
    {
        /// <summary>
        /// Reads the class fields mResult, sumOfPtn and sUPH and writes to labelControlDetail,
        /// bandedGridViewEquipDetail and gridControlEquipDetail. It returns nothing and assigns a
        /// new DataTable as the grid's data source, so calling it again rebuilds the page from the
        /// current mResult instead of appending to the previous table.
        /// </summary>
        private void setColumnEquipDetailPage()
        {
            // Header text comes from the first result only, so mResult must be non-empty and every
            // result is assumed to share the same work days and hours; an empty list throws before
            // any grid work is done.
            labelControlDetail.Text = "▶ 작업일수 : " + mResult[0].OfficeDay + ", 작업시간 :" + mResult[0].OfficeHour;
            // Columns are rebuilt from scratch on every call so repeated calls do not stack
            // duplicate columns on the banded view.
            bandedGridViewEquipDetail.Columns.Clear();
            // The band is a new object on every call, and the same instance is passed to both
            // setGridBandHeader and createBaseColumn, so both helpers work on one band and not on
            // two separately created ones.
            GridBand bandeditem = new GridBand() {Caption = "ITEM", Name = "item"};
            // This runs after Columns.Clear and before any column is created for the band, so the
            // band is still empty when its header is set up on this view.
            setGridBandHeader(bandeditem, bandedGridViewEquipDetail);
            // The Korean captions and the field names below are paired by position: caption i
            // labels field i, so both arrays must keep the same length and order.
            string[] operameterc = {"법인", "차종", "품명", "품번", "회로수", "일\n생산계획", "일 절압\n필요본수", "구분"};
            // These eight field names are the exact keys that every row sets in its identifying
            // block, from Subsidiary through Category. If one is renamed here but not in the row0,
            // row1 and row2 keys, the DataRow indexer throws ArgumentException, because the table
            // schema is copied from the columns created from these names.
            string[] operameter = {
                "Subsidiary", "Model", "Item", "PartNumber", "Circuits", "Plan_D", "Work_D", "Category"
            };
            // The fixed ITEM band is created before the per-process columns so the identifying
            // fields stay leftmost in the grid.
            createBaseColumn(bandedGridViewEquipDetail, bandeditem, operameterc, operameter);

            // The process columns added here must carry field names that match every key written
            // into row0, row1 and row2 below; a missing or misspelled field makes the indexer
            // throw at runtime.
            createBandedColumn(bandedGridViewEquipDetail);

            // The table schema is derived from the grid columns just built, so the grid and the
            // table always agree on column names and types.
            DataTable data = new DataTable();
            // The view's column collection is read in its stored order, so the DataTable columns
            // follow whatever order the two helpers added them in. Binding matches columns by
            // field name, so this order affects only the table and not the grid layout.
            foreach (BandedGridColumn t in bandedGridViewEquipDetail.Columns)
            {
                // FieldName is the only link between a grid column and its table column. The
                // DataTable column is named from it here, and after binding the grid looks up each
                // column's data by that same name.
                DataColumn cc = new DataColumn(t.FieldName);
                // Each DataColumn takes the grid column's type, so the values assigned below are
                // converted to that type when stored; a mismatched type fails on assignment.
                cc.DataType = t.ColumnType;
                // Adding a column whose name already exists throws DuplicateNameException, so two
                // grid columns that share a FieldName stop the method here, before any row is
                // built.
                data.Columns.Add(cc);
            }
            // Runs after the schema exists and before any row is filled, and uses the first
            // result's plant for all rows; the per-part sums in sumOfPtn and the hourly rates in
            // sUPH read below are used from here on.
            getUPHLibrary(data, mResult[0].PlantName);
            // Each result adds three consecutive rows sharing the same identifying columns:
            // requirement per unit, daily quantity, and machines needed. The grid relies on that
            // grouping, so the order of the three Add calls matters.
            foreach (var mh in mResult)
            {
                // The daily plan quantity is the multiplier for both the daily row and the machine
                // row.
                var quantity = mh.Plan_D;
                // NewRow creates a row with this table's schema but leaves it detached until
                // Rows.Add. Any column that no assignment below sets stays DBNull and shows as an
                // empty cell.
                var row0 = data.NewRow();
                // PlantName, Project and Item are stored exactly as returned. Unlike PartNumber,
                // nothing trims or upper-cases them, so two spellings of the same plant stay
                // separate values when the grid groups or filters by Subsidiary.
                row0["Subsidiary"] = mh.PlantName;
                row0["Model"] = mh.Project;
                row0["Item"] = mh.Item;
                // The part number keeps only the text after the last underscore, upper-cased, with
                // the "-SUB.XLS" suffix removed. Because the text is upper-cased first, the suffix
                // is also upper-cased so that Replace matches it. For example "A_B_1234-sub.xls"
                // becomes "1234". A value with no underscore is kept whole.
                row0["PartNumber"] =
                    mh.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.xls".ToUpper(), "") ;
                // The circuit count is the number of ResultMH entries for this part.
                row0["Circuits"] = mh.ResultMH.Count();
                // Plan_D holds the raw daily quantity, and the same value is the multiplier in
                // row1 and row2. A result with a zero plan therefore shows zero in every daily
                // cell, and zero machines wherever the divisor is non-zero.
                row0["Plan_D"] = quantity;
                // The daily crimp count needed is the plan quantity times the circuit count, for
                // example 200 per day × 35 circuits = 7000.
                row0["Work_D"] = quantity*mh.ResultMH.Count();
                // This is the per-unit row, showing the raw sums for one unit before any scaling
                // by quantity or time.
                row0["Category"] = "소요원수";
                // The lookup uses the raw PartNumber, not the trimmed display value, so sumOfPtn
                // must be keyed by the same raw string. A missing key throws KeyNotFoundException
                // and aborts the whole table.
                UPH_Info _sumPtn = sumOfPtn[mh.PartNumber];
                // The keys are plain strings while the values are typed members, so the compiler
                // checks the member names but not the column keys. A typo in a key appears only at
                // runtime, when the indexer cannot find the column.
                row0["CrimpNormalDuplex"] = _sumPtn.CrimpNormalDuplex;
                row0["CrimpNormalDuplexMs"] = _sumPtn.CrimpNormalDuplexMs;
                row0["CrimpNormalSide"] = _sumPtn.CrimpNormalSide;
                row0["CrimpNormalSideMs"] = _sumPtn.CrimpNormalSideMs;
                row0["CrimpNormalNone"] = _sumPtn.CrimpNormalNone;
                row0["CrimpNormalNoneMs"] = _sumPtn.CrimpNormalNoneMs;
                row0["CrimpNormalTwist"] = _sumPtn.CrimpNormalTwist;
                row0["CrimpNormalMdps"] = _sumPtn.CrimpNormalMdps;
                // Columns are addressed by name, so the order of these lines has no effect on the
                // table. The three row blocks list the columns in the same sequence, which makes
                // it possible to compare them line by line and spot a column that is missing from
                // one block.
                row0["CrimpDoubleDuplex"] = _sumPtn.CrimpDoubleDuplex;
                row0["CrimpDoubleDuplexMs"] = _sumPtn.CrimpDoubleDuplexMs;
                row0["CrimpDoubleSide"] = _sumPtn.CrimpDoubleSide;
                row0["CrimpDoubleSideMs"] = _sumPtn.CrimpDoubleSideMs;
                row0["CrimpSealDuplex"] = _sumPtn.CrimpSealDuplex;
                row0["CrimpSealDuplexMs"] = _sumPtn.CrimpSealDuplexMs;
                row0["CrimpSealSideNormal"] = _sumPtn.CrimpSealSideNormal;
                row0["CrimpSealSideNormalMs"] = _sumPtn.CrimpSealSideNormalMs;
                row0["CrimpSealSideNone"] = _sumPtn.CrimpSealSideNone;
                row0["CrimpSealSideNoneMs"] = _sumPtn.CrimpSealSideNoneMs;
                row0["CrimpSealSideSideDouble"] = _sumPtn.CrimpSealSideSideDouble;
                row0["CrimpSealDuplexTwist"] = _sumPtn.CrimpSealDuplexTwist;
                row0["CrimpSealSideTwist"] = _sumPtn.CrimpSealSideTwist;
                // The ten shield-core columns are numbered 1 to 10, and each one reads the member
                // with the same number. An eleventh would need a new grid column, new members on
                // both _sumPtn and sUPH, and one line in each of the three row blocks.
                row0["SpecialCutShield1Core"] = _sumPtn.SpecialCutShield1Core;
                row0["SpecialCutShield2Core"] = _sumPtn.SpecialCutShield2Core;
                row0["SpecialCutShield3Core"] = _sumPtn.SpecialCutShield3Core;
                row0["SpecialCutShield4Core"] = _sumPtn.SpecialCutShield4Core;
                row0["SpecialCutShield5Core"] = _sumPtn.SpecialCutShield5Core;
                row0["SpecialCutShield6Core"] = _sumPtn.SpecialCutShield6Core;
                row0["SpecialCutShield7Core"] = _sumPtn.SpecialCutShield7Core;
                row0["SpecialCutShield8Core"] = _sumPtn.SpecialCutShield8Core;
                row0["SpecialCutShield9Core"] = _sumPtn.SpecialCutShield9Core;
                row0["SpecialCutShield10Core"] = _sumPtn.SpecialCutShield10Core;
                row0["SpecialCutTwistLeadWire"] = _sumPtn.SpecialCutTwistLeadWire;
                // The numbers in these names serve only as column keys and member names. This
                // method neither checks nor derives any range; it copies whatever value the member
                // holds.
                row0["SpecialCut_050_080"] = _sumPtn.SpecialCut_050_080;
                row0["SpecialCut_081_250"] = _sumPtn.SpecialCut_081_250;
                row0["SpecialCut_251_600"] = _sumPtn.SpecialCut_251_600;
                row0["SpecialCutBattLeadWire"] = _sumPtn.SpecialCutBattLeadWire;
                row0["SpecialCutWheelSenserMarking"] = _sumPtn.SpecialCutWheelSenserMarking;
                row0["SpecialCutWheelSenser"] = _sumPtn.SpecialCutWheelSenser;
                row0["StripEpbStrip1"] = _sumPtn.StripEpbStrip1;
                row0["StripEpbStrip2"] = _sumPtn.StripEpbStrip2;
                row0["StripEpbStrip3"] = _sumPtn.StripEpbStrip3;
                row0["SemiAutoSealStripCrimp"] = _sumPtn.SemiAutoSealStripCrimp;
                row0["SemiAutoStripCrimp"] = _sumPtn.SemiAutoStripCrimp;
                // _sumPtn is looked up once per result, so two results with the same raw
                // PartNumber read the same object and get identical per-unit rows. They still
                // produce two separate sets of three rows, because nothing here merges duplicates.
                row0["BCrimpStube"] = _sumPtn.BCrimpStube;
                row0["BCrimpStubeShield"] = _sumPtn.BCrimpStubeShield;
                row0["BCrimpPVC"] = _sumPtn.BCrimpPVC;
                row0["BCrimpSleev"] = _sumPtn.BCrimpSleev;
                row0["BCrimpInsulator"] = _sumPtn.BCrimpInsulator;
                row0["BCrimpBracket"] = _sumPtn.BCrimpBracket;
                row0["BCrimpGrommet"] = _sumPtn.BCrimpGrommet;
                row0["BCrimpRubberCover"] = _sumPtn.BCrimpRubberCover;
                row0["BCrimpLampPVC"] = _sumPtn.BCrimpLampPVC;
                row0["BCrimpLampHousing"] = _sumPtn.BCrimpLampHousing;
                row0["BCrimpLampTube"] = _sumPtn.BCrimpLampTube;
                row0["BCrimpLampInnerSeal"] = _sumPtn.BCrimpLampInnerSeal;
                row0["BCrimpLampSeal"] = _sumPtn.BCrimpLampSeal;
                row0["BCrimpSeal"] = _sumPtn.BCrimpSeal;
                row0["BCrimpSealShield"] = _sumPtn.BCrimpSealShield;
                row0["BCrimpShieldPull"] = _sumPtn.BCrimpShieldPull;
                row0["BCrimpShield1StTaping"] = _sumPtn.BCrimpShield1StTaping;
                row0["BCrimpShield1StSTube"] = _sumPtn.BCrimpShield1StSTube;
                row0["BCrimpShieldCut"] = _sumPtn.BCrimpShieldCut;
                row0["BCrimpShieldInnerStrip"] = _sumPtn.BCrimpShieldInnerStrip;
                row0["BCrimpTwistStrip"] = _sumPtn.BCrimpTwistStrip;
                row0["BCrimpMJointStrip"] = _sumPtn.BCrimpMJointStrip;
                row0["BCrimpEndingCut"] = _sumPtn.BCrimpEndingCut;
                row0["BCrimpShieldCoreCut"] = _sumPtn.BCrimpShieldCoreCut;
                // None of these copies is conditional. Every process column gets a value for every
                // result, whether or not the part uses that process, so the per-unit row is always
                // fully populated.
                row0["SemiAutoLampSJoint"] = _sumPtn.SemiAutoLampSJoint;
                row0["SemiAutoSJoint_030_Under"] = _sumPtn.SemiAutoSJoint_030_Under;
                row0["SemiAutoSJoint_031_050"] = _sumPtn.SemiAutoSJoint_031_050;
                row0["SemiAutoShield_030_Under"] = _sumPtn.SemiAutoShield_030_Under;
                row0["SemiAutoShield_031_050"] = _sumPtn.SemiAutoShield_031_050;
                row0["SemiAutoInnerShield"] = _sumPtn.SemiAutoInnerShield;
                row0["SemiAutoSeal_030_Under"] = _sumPtn.SemiAutoSeal_030_Under;
                row0["SemiAutoSeal_031_Over"] = _sumPtn.SemiAutoSeal_031_Over;
                row0["SemiAutoDouble_030_Under"] = _sumPtn.SemiAutoDouble_030_Under;
                row0["SemiAutoDouble_031_Ovewr"] = _sumPtn.SemiAutoDouble_031_Ovewr;
                row0["SemiAutoSquib"] = _sumPtn.SemiAutoSquib;
                row0["SemiAutoLamp"] = _sumPtn.SemiAutoLamp;
                row0["SemiAutoSmallWire"] = _sumPtn.SemiAutoSmallWire;
                row0["SemiAuto_030_Under"] = _sumPtn.SemiAuto_030_Under;
                row0["SemiAuto_031_049"] = _sumPtn.SemiAuto_031_049;
                row0["SemiAuto_050_099"] = _sumPtn.SemiAuto_050_099;
                row0["SemiAuto_100_150"] = _sumPtn.SemiAuto_100_150;
                row0["SemiAuto_151_300"] = _sumPtn.SemiAuto_151_300;
                row0["SemiAuto_301_Over"] = _sumPtn.SemiAuto_301_Over;
                row0["SemiAutoUsmSide"] = _sumPtn.SemiAutoUsmSide;
                row0["SemiAutoUsmDuplex"] = _sumPtn.SemiAutoUsmDuplex;
                // The per-unit row is the base for the other two rows: row1 multiplies these same
                // members and row2 divides that product. A wrong value here therefore appears in
                // all three rows for this process.
                row0["EndingSJointTaping"] = _sumPtn.EndingSJointTaping;
                row0["EndingShieldTaping"] = _sumPtn.EndingShieldTaping;
                row0["EndingSpotTaping"] = _sumPtn.EndingSpotTaping;
                row0["EndingSTubeRingTml"] = _sumPtn.EndingSTubeRingTml;
                row0["EndingSTubeShield"] = _sumPtn.EndingSTubeShield;
                row0["EndingSTubeJoint"] = _sumPtn.EndingSTubeJoint;
                row0["EndingSTubeSmall"] = _sumPtn.EndingSTubeSmall;
                row0["EndingSTubeHev"] = _sumPtn.EndingSTubeHev;
                row0["EndingSTubeHeatGun"] = _sumPtn.EndingSTubeHeatGun;
                row0["EndingInjectionConn1"] = _sumPtn.EndingInjectionConn1;
                row0["EndingInjectionConn2"] = _sumPtn.EndingInjectionConn2;
                row0["EndingInjectionConn3"] = _sumPtn.EndingInjectionConn3;
                row0["EndingInjectionBranch"] = _sumPtn.EndingInjectionBranch;
                // The numbers 3000, 6000 and 9000 are only part of the key and member names; this
                // method never uses them as values.
                row0["EndingTwist3000_Side"] = _sumPtn.EndingTwist3000_Side;
                row0["EndingTwist6000_Side"] = _sumPtn.EndingTwist6000_Side;
                row0["EndingTwist9000_Side"] = _sumPtn.EndingTwist9000_Side;
                row0["EndingTwist3000_Small"] = _sumPtn.EndingTwist3000_Small;
                row0["EndingTwist6000_Small"] = _sumPtn.EndingTwist6000_Small;
                row0["EndingTwist9000_Small"] = _sumPtn.EndingTwist9000_Small;
                row0["EndingTwist3000_Duplex"] = _sumPtn.EndingTwist3000_Duplex;
                row0["EndingTwist6000_Duplex"] = _sumPtn.EndingTwist6000_Duplex;
                row0["EndingTwist9000_Duplex"] = _sumPtn.EndingTwist9000_Duplex;
                row0["EndingTwist3Core"] = _sumPtn.EndingTwist3Core;
                row0["Check_Epb_SubColor"] = _sumPtn.Check_Epb_SubColor;
                row0["Check_Epb_Marking"] = _sumPtn.Check_Epb_Marking;
                row0["Check_WithStandVol"] = _sumPtn.Check_WithStandVol;
                row0["Check_WithStandVolWater"] = _sumPtn.Check_WithStandVolWater;
                row0["Check_RingTmlAirCheck"] = _sumPtn.Check_RingTmlAirCheck;
                // The row joins the table only on the next Add, so an exception in any assignment
                // above leaves this row out. If the method throws partway through the loop, the
                // table is never bound: the grid keeps its previous DataSource, but its columns
                // and the header label have already been rebuilt.
                row0["Check_Gate"] = _sumPtn.Check_Gate;
                
                // Rows are added immediately after they are filled so the three-row order per part
                // stays intact.
                data.Rows.Add(row0);

                // The second row repeats the identifying columns so each row still reads correctly
                // on its own when the grid is sorted or filtered.
                var row1 = data.NewRow();
                // row1 is built from scratch rather than copied from row0, so the identifying
                // values are read from mh again. The part-number trimming is repeated here and in
                // row2, so changing the trimming rule means changing it in all three places.
                row1["Subsidiary"] = mh.PlantName;
                row1["Model"] = mh.Project;
                row1["Item"] = mh.Item;
                // Replace removes every occurrence of the suffix anywhere in the last segment, not
                // only at its end. For example, "X_AB-SUB.XLSX" becomes "ABX", and "X_AB" stays
                // "AB". Split always returns at least one element, so Last has a segment to return
                // for any non-null string.
                row1["PartNumber"] =
                    mh.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.xls".ToUpper(), "");
                // Count() is evaluated separately for Circuits and Work_D in each of the three
                // rows, so six times per result. An empty ResultMH gives 0 circuits and a Work_D
                // of 0 in all three rows.
                row1["Circuits"] = mh.ResultMH.Count();
                row1["Plan_D"] = quantity;
                // Work_D is the same in all three rows of a result, for example 150 × 40 = 6000.
                // Only Category and the process columns differ between the three rows.
                row1["Work_D"] = quantity * mh.ResultMH.Count();
                // This is the daily-quantity row: each process count is the per-unit sum times the
                // daily plan, for example 4 crimps per unit × 200 = 800 per day.
                row1["Category"] = "일 생산본수";
                // Every column in this row follows the same rule, count × quantity, so any process
                // column added here must also be added to row0 and row2.
                row1["CrimpNormalDuplex"] = _sumPtn.CrimpNormalDuplex * quantity;
                // Each product is computed in the member's own numeric type before it is stored.
                // If the members are int, a large product wraps around silently in the default
                // unchecked context, for example 50000 × 50000 exceeds int.MaxValue, before the
                // DataColumn conversion ever sees the value.
                row1["CrimpNormalDuplexMs"] = _sumPtn.CrimpNormalDuplexMs * quantity;
                row1["CrimpNormalSide"] = _sumPtn.CrimpNormalSide * quantity;
                row1["CrimpNormalSideMs"] = _sumPtn.CrimpNormalSideMs * quantity;
                row1["CrimpNormalNone"] = _sumPtn.CrimpNormalNone * quantity;
                row1["CrimpNormalNoneMs"] = _sumPtn.CrimpNormalNoneMs * quantity;
                row1["CrimpNormalTwist"] = _sumPtn.CrimpNormalTwist * quantity;
                row1["CrimpNormalMdps"] = _sumPtn.CrimpNormalMdps * quantity;
                row1["CrimpDoubleDuplex"] = _sumPtn.CrimpDoubleDuplex * quantity;
                row1["CrimpDoubleDuplexMs"] = _sumPtn.CrimpDoubleDuplexMs * quantity;
                row1["CrimpDoubleSide"] = _sumPtn.CrimpDoubleSide * quantity;
                row1["CrimpDoubleSideMs"] = _sumPtn.CrimpDoubleSideMs * quantity;
                row1["CrimpSealDuplex"] = _sumPtn.CrimpSealDuplex * quantity;
                row1["CrimpSealDuplexMs"] = _sumPtn.CrimpSealDuplexMs * quantity;
                row1["CrimpSealSideNormal"] = _sumPtn.CrimpSealSideNormal * quantity;
                row1["CrimpSealSideNormalMs"] = _sumPtn.CrimpSealSideNormalMs * quantity;
                row1["CrimpSealSideNone"] = _sumPtn.CrimpSealSideNone * quantity;
                row1["CrimpSealSideNoneMs"] = _sumPtn.CrimpSealSideNoneMs * quantity;
                row1["CrimpSealSideSideDouble"] = _sumPtn.CrimpSealSideSideDouble * quantity;
                row1["CrimpSealDuplexTwist"] = _sumPtn.CrimpSealDuplexTwist * quantity;
                row1["CrimpSealSideTwist"] = _sumPtn.CrimpSealSideTwist * quantity;
                // In every process column, row1 equals row0 × Plan_D. With a plan of 120 and a
                // per-unit SpecialCutShield2Core of 3, this cell shows 360, and dividing the row1
                // cell by the row0 cell gives back Plan_D.
                row1["SpecialCutShield1Core"] = _sumPtn.SpecialCutShield1Core * quantity;
                row1["SpecialCutShield2Core"] = _sumPtn.SpecialCutShield2Core * quantity;
                row1["SpecialCutShield3Core"] = _sumPtn.SpecialCutShield3Core * quantity;
                row1["SpecialCutShield4Core"] = _sumPtn.SpecialCutShield4Core * quantity;
                row1["SpecialCutShield5Core"] = _sumPtn.SpecialCutShield5Core * quantity;
                row1["SpecialCutShield6Core"] = _sumPtn.SpecialCutShield6Core * quantity;
                row1["SpecialCutShield7Core"] = _sumPtn.SpecialCutShield7Core * quantity;
                row1["SpecialCutShield8Core"] = _sumPtn.SpecialCutShield8Core * quantity;
                row1["SpecialCutShield9Core"] = _sumPtn.SpecialCutShield9Core * quantity;
                row1["SpecialCutShield10Core"] = _sumPtn.SpecialCutShield10Core * quantity;
                row1["SpecialCutTwistLeadWire"] = _sumPtn.SpecialCutTwistLeadWire * quantity;
                row1["SpecialCut_050_080"] = _sumPtn.SpecialCut_050_080 * quantity;
                row1["SpecialCut_081_250"] = _sumPtn.SpecialCut_081_250 * quantity;
                row1["SpecialCut_251_600"] = _sumPtn.SpecialCut_251_600 * quantity;
                row1["SpecialCutBattLeadWire"] = _sumPtn.SpecialCutBattLeadWire * quantity;
                row1["SpecialCutWheelSenserMarking"] = _sumPtn.SpecialCutWheelSenserMarking * quantity;
                row1["SpecialCutWheelSenser"] = _sumPtn.SpecialCutWheelSenser * quantity;
                row1["StripEpbStrip1"] = _sumPtn.StripEpbStrip1 * quantity;
                row1["StripEpbStrip2"] = _sumPtn.StripEpbStrip2 * quantity;
                row1["StripEpbStrip3"] = _sumPtn.StripEpbStrip3 * quantity;
                row1["SemiAutoSealStripCrimp"] = _sumPtn.SemiAutoSealStripCrimp * quantity;
                row1["SemiAutoStripCrimp"] = _sumPtn.SemiAutoStripCrimp * quantity;
                // Multiplying keeps zero counts at zero, so a part that never uses a given B-crimp
                // process shows 0 for it in both the per-unit row and the daily row.
                row1["BCrimpStube"] = _sumPtn.BCrimpStube * quantity;
                row1["BCrimpStubeShield"] = _sumPtn.BCrimpStubeShield * quantity;
                row1["BCrimpPVC"] = _sumPtn.BCrimpPVC * quantity;
                row1["BCrimpSleev"] = _sumPtn.BCrimpSleev * quantity;
                row1["BCrimpInsulator"] = _sumPtn.BCrimpInsulator * quantity;
                row1["BCrimpBracket"] = _sumPtn.BCrimpBracket * quantity;
                row1["BCrimpGrommet"] = _sumPtn.BCrimpGrommet * quantity;
                row1["BCrimpRubberCover"] = _sumPtn.BCrimpRubberCover * quantity;
                row1["BCrimpLampPVC"] = _sumPtn.BCrimpLampPVC * quantity;
                row1["BCrimpLampHousing"] = _sumPtn.BCrimpLampHousing * quantity;
                row1["BCrimpLampTube"] = _sumPtn.BCrimpLampTube * quantity;
                row1["BCrimpLampInnerSeal"] = _sumPtn.BCrimpLampInnerSeal * quantity;
                row1["BCrimpLampSeal"] = _sumPtn.BCrimpLampSeal * quantity;
                row1["BCrimpSeal"] = _sumPtn.BCrimpSeal * quantity;
                row1["BCrimpSealShield"] = _sumPtn.BCrimpSealShield * quantity;
                row1["BCrimpShieldPull"] = _sumPtn.BCrimpShieldPull * quantity;
                row1["BCrimpShield1StTaping"] = _sumPtn.BCrimpShield1StTaping * quantity;
                row1["BCrimpShield1StSTube"] = _sumPtn.BCrimpShield1StSTube * quantity;
                row1["BCrimpShieldCut"] = _sumPtn.BCrimpShieldCut * quantity;
                row1["BCrimpShieldInnerStrip"] = _sumPtn.BCrimpShieldInnerStrip * quantity;
                row1["BCrimpTwistStrip"] = _sumPtn.BCrimpTwistStrip * quantity;
                row1["BCrimpMJointStrip"] = _sumPtn.BCrimpMJointStrip * quantity;
                row1["BCrimpEndingCut"] = _sumPtn.BCrimpEndingCut * quantity;
                row1["BCrimpShieldCoreCut"] = _sumPtn.BCrimpShieldCoreCut * quantity;
                row1["SemiAutoLampSJoint"] = _sumPtn.SemiAutoLampSJoint * quantity;
                row1["SemiAutoSJoint_030_Under"] = _sumPtn.SemiAutoSJoint_030_Under * quantity;
                row1["SemiAutoSJoint_031_050"] = _sumPtn.SemiAutoSJoint_031_050 * quantity;
                row1["SemiAutoShield_030_Under"] = _sumPtn.SemiAutoShield_030_Under * quantity;
                row1["SemiAutoShield_031_050"] = _sumPtn.SemiAutoShield_031_050 * quantity;
                row1["SemiAutoInnerShield"] = _sumPtn.SemiAutoInnerShield * quantity;
                row1["SemiAutoSeal_030_Under"] = _sumPtn.SemiAutoSeal_030_Under * quantity;
                row1["SemiAutoSeal_031_Over"] = _sumPtn.SemiAutoSeal_031_Over * quantity;
                row1["SemiAutoDouble_030_Under"] = _sumPtn.SemiAutoDouble_030_Under * quantity;
                row1["SemiAutoDouble_031_Ovewr"] = _sumPtn.SemiAutoDouble_031_Ovewr * quantity;
                row1["SemiAutoSquib"] = _sumPtn.SemiAutoSquib * quantity;
                row1["SemiAutoLamp"] = _sumPtn.SemiAutoLamp * quantity;
                row1["SemiAutoSmallWire"] = _sumPtn.SemiAutoSmallWire * quantity;
                row1["SemiAuto_030_Under"] = _sumPtn.SemiAuto_030_Under * quantity;
                row1["SemiAuto_031_049"] = _sumPtn.SemiAuto_031_049 * quantity;
                row1["SemiAuto_050_099"] = _sumPtn.SemiAuto_050_099 * quantity;
                row1["SemiAuto_100_150"] = _sumPtn.SemiAuto_100_150 * quantity;
                row1["SemiAuto_151_300"] = _sumPtn.SemiAuto_151_300 * quantity;
                row1["SemiAuto_301_Over"] = _sumPtn.SemiAuto_301_Over * quantity;
                row1["SemiAutoUsmSide"] = _sumPtn.SemiAutoUsmSide * quantity;
                row1["SemiAutoUsmDuplex"] = _sumPtn.SemiAutoUsmDuplex * quantity;
                // All row1 values use the quantity captured once at the top of the loop, so the
                // daily row always matches the Plan_D value shown in all three rows of this
                // result.
                row1["EndingSJointTaping"] = _sumPtn.EndingSJointTaping * quantity;
                row1["EndingShieldTaping"] = _sumPtn.EndingShieldTaping * quantity;
                row1["EndingSpotTaping"] = _sumPtn.EndingSpotTaping * quantity;
                row1["EndingSTubeRingTml"] = _sumPtn.EndingSTubeRingTml * quantity;
                row1["EndingSTubeShield"] = _sumPtn.EndingSTubeShield * quantity;
                row1["EndingSTubeJoint"] = _sumPtn.EndingSTubeJoint * quantity;
                row1["EndingSTubeSmall"] = _sumPtn.EndingSTubeSmall * quantity;
                row1["EndingSTubeHev"] = _sumPtn.EndingSTubeHev * quantity;
                row1["EndingSTubeHeatGun"] = _sumPtn.EndingSTubeHeatGun * quantity;
                row1["EndingInjectionConn1"] = _sumPtn.EndingInjectionConn1 * quantity;
                row1["EndingInjectionConn2"] = _sumPtn.EndingInjectionConn2 * quantity;
                row1["EndingInjectionConn3"] = _sumPtn.EndingInjectionConn3 * quantity;
                row1["EndingInjectionBranch"] = _sumPtn.EndingInjectionBranch * quantity;
                row1["EndingTwist3000_Side"] = _sumPtn.EndingTwist3000_Side * quantity;
                row1["EndingTwist6000_Side"] = _sumPtn.EndingTwist6000_Side * quantity;
                row1["EndingTwist9000_Side"] = _sumPtn.EndingTwist9000_Side * quantity;
                row1["EndingTwist3000_Small"] = _sumPtn.EndingTwist3000_Small * quantity;
                row1["EndingTwist6000_Small"] = _sumPtn.EndingTwist6000_Small * quantity;
                row1["EndingTwist9000_Small"] = _sumPtn.EndingTwist9000_Small * quantity;
                row1["EndingTwist3000_Duplex"] = _sumPtn.EndingTwist3000_Duplex * quantity;
                row1["EndingTwist6000_Duplex"] = _sumPtn.EndingTwist6000_Duplex * quantity;
                row1["EndingTwist9000_Duplex"] = _sumPtn.EndingTwist9000_Duplex * quantity;
                row1["EndingTwist3Core"] = _sumPtn.EndingTwist3Core * quantity;
                // The check columns scale with quantity like every other column; nothing in this
                // block treats them differently from the production steps.
                row1["Check_Epb_SubColor"] = _sumPtn.Check_Epb_SubColor * quantity;
                row1["Check_Epb_Marking"] = _sumPtn.Check_Epb_Marking * quantity;
                row1["Check_WithStandVol"] = _sumPtn.Check_WithStandVol * quantity;
                row1["Check_WithStandVolWater"] = _sumPtn.Check_WithStandVolWater * quantity;
                row1["Check_RingTmlAirCheck"] = _sumPtn.Check_RingTmlAirCheck * quantity;
                row1["Check_Gate"] = _sumPtn.Check_Gate * quantity;
                
                // After this Add, the n-th result has filled table rows 3(n−1) and 3(n−1)+1,
                // counting from zero. row2 comes next, so the second result occupies rows 3, 4 and
                // 5.
                data.Rows.Add(row1);
                // The hours come from each result's own OfficeHour, while the header label shows
                // only the first result's value.
                var worktime = mh.OfficeHour;
                // row2 is the only row that reads sUPH. row0 and row1 depend only on _sumPtn and
                // Plan_D, so a wrong hourly rate changes only the machines row.
                var row2 = data.NewRow();
                row2["Subsidiary"] = mh.PlantName;
                row2["Model"] = mh.Project;
                row2["Item"] = mh.Item;
                row2["PartNumber"] =
                    mh.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.xls".ToUpper(), "");
                row2["Circuits"] = mh.ResultMH.Count();
                row2["Plan_D"] = quantity;
                row2["Work_D"] = quantity * mh.ResultMH.Count();
                // This is the machines-needed row: daily operations divided by the output of one
                // machine over the work day.
                row2["Category"] = "필요설비";
                // Machines needed = per-unit count × quantity / (hours × hourly rate). For
                // example, 4 × 200 / (8 × 50) = 2.0 machines. The result is fractional, not
                // rounded up, so column types must allow decimals. A zero hourly rate or zero
                // worktime gives infinity or NaN with floating types, or a DivideByZeroException
                // with integer or decimal types, depending on the member types.
                row2["CrimpNormalDuplex"] = _sumPtn.CrimpNormalDuplex* quantity / (worktime * sUPH.CrimpNormalDuplex);
                // Each column divides by the hourly rate of the same process, so the rates and the
                // per-unit sums must be kept aligned name by name.
                row2["CrimpNormalDuplexMs"] = _sumPtn.CrimpNormalDuplexMs * quantity / (worktime * sUPH.CrimpNormalDuplexMs);
                // The operators evaluate left to right, so the product of count and quantity is
                // formed first and then divided once. With integer operands the quotient is
                // truncated: 3 × 200 / (8 × 50) = 600 / 400 gives 1, where floating operands give
                // 1.5.
                row2["CrimpNormalSide"] = _sumPtn.CrimpNormalSide * quantity / (worktime * sUPH.CrimpNormalSide);
                row2["CrimpNormalSideMs"] = _sumPtn.CrimpNormalSideMs * quantity / (worktime * sUPH.CrimpNormalSideMs);
                row2["CrimpNormalNone"] = _sumPtn.CrimpNormalNone * quantity / (worktime * sUPH.CrimpNormalNone);
                row2["CrimpNormalNoneMs"] = _sumPtn.CrimpNormalNoneMs * quantity / (worktime * sUPH.CrimpNormalNoneMs);
                row2["CrimpNormalTwist"] = _sumPtn.CrimpNormalTwist * quantity / (worktime * sUPH.CrimpNormalTwist);
                row2["CrimpNormalMdps"] = _sumPtn.CrimpNormalMdps * quantity / (worktime * sUPH.CrimpNormalMdps);
                row2["CrimpDoubleDuplex"] = _sumPtn.CrimpDoubleDuplex * quantity / (worktime * sUPH.CrimpDoubleDuplex);
                row2["CrimpDoubleDuplexMs"] = _sumPtn.CrimpDoubleDuplexMs * quantity / (worktime * sUPH.CrimpDoubleDuplexMs);
                row2["CrimpDoubleSide"] = _sumPtn.CrimpDoubleSide * quantity / (worktime * sUPH.CrimpDoubleSide);
                row2["CrimpDoubleSideMs"] = _sumPtn.CrimpDoubleSideMs * quantity / (worktime * sUPH.CrimpDoubleSideMs);
                // worktime is the same for every column of one result, while sUPH supplies a
                // separate rate for each process. Doubling one process's rate halves only that
                // column, for example 4 × 200 / (8 × 100) = 1.0 instead of 2.0.
                row2["CrimpSealDuplex"] = _sumPtn.CrimpSealDuplex * quantity / (worktime * sUPH.CrimpSealDuplex);
                row2["CrimpSealDuplexMs"] = _sumPtn.CrimpSealDuplexMs * quantity / (worktime * sUPH.CrimpSealDuplexMs);
                row2["CrimpSealSideNormal"] = _sumPtn.CrimpSealSideNormal * quantity / (worktime * sUPH.CrimpSealSideNormal);
                row2["CrimpSealSideNormalMs"] = _sumPtn.CrimpSealSideNormalMs * quantity / (worktime * sUPH.CrimpSealSideNormalMs);
                row2["CrimpSealSideNone"] = _sumPtn.CrimpSealSideNone * quantity / (worktime * sUPH.CrimpSealSideNone);
                row2["CrimpSealSideNoneMs"] = _sumPtn.CrimpSealSideNoneMs * quantity / (worktime * sUPH.CrimpSealSideNoneMs);
                row2["CrimpSealSideSideDouble"] = _sumPtn.CrimpSealSideSideDouble * quantity / (worktime * sUPH.CrimpSealSideSideDouble);
                row2["CrimpSealDuplexTwist"] = _sumPtn.CrimpSealDuplexTwist * quantity / (worktime * sUPH.CrimpSealDuplexTwist);
                row2["CrimpSealSideTwist"] = _sumPtn.CrimpSealSideTwist * quantity / (worktime * sUPH.CrimpSealSideTwist);
                // A process the part does not use still goes through the division. With floating
                // operands, 0 / (8 × 50) is 0, but if that process's rate is also 0 the result is
                // NaN, which is stored as is in a double column.
                row2["SpecialCutShield1Core"] = _sumPtn.SpecialCutShield1Core * quantity / (worktime * sUPH.SpecialCutShield1Core);
                row2["SpecialCutShield2Core"] = _sumPtn.SpecialCutShield2Core * quantity / (worktime * sUPH.SpecialCutShield2Core);
                row2["SpecialCutShield3Core"] = _sumPtn.SpecialCutShield3Core * quantity / (worktime * sUPH.SpecialCutShield3Core);
                row2["SpecialCutShield4Core"] = _sumPtn.SpecialCutShield4Core * quantity / (worktime * sUPH.SpecialCutShield4Core);
                row2["SpecialCutShield5Core"] = _sumPtn.SpecialCutShield5Core * quantity / (worktime * sUPH.SpecialCutShield5Core);
                row2["SpecialCutShield6Core"] = _sumPtn.SpecialCutShield6Core * quantity / (worktime * sUPH.SpecialCutShield6Core);
                row2["SpecialCutShield7Core"] = _sumPtn.SpecialCutShield7Core * quantity / (worktime * sUPH.SpecialCutShield7Core);
                row2["SpecialCutShield8Core"] = _sumPtn.SpecialCutShield8Core * quantity / (worktime * sUPH.SpecialCutShield8Core);
                row2["SpecialCutShield9Core"] = _sumPtn.SpecialCutShield9Core * quantity / (worktime * sUPH.SpecialCutShield9Core);
                // Each shield-core column divides by the rate with the same core number, so the
                // rate for one core count never affects another. For example, 2 × 100 / (8 × 25) =
                // 1.0 for SpecialCutShield10Core, whatever the other nine rates are.
                row2["SpecialCutShield10Core"] = _sumPtn.SpecialCutShield10Core * quantity / (worktime * sUPH.SpecialCutShield10Core);
                row2["SpecialCutTwistLeadWire"] = _sumPtn.SpecialCutTwistLeadWire * quantity / (worktime * sUPH.SpecialCutTwistLeadWire);
                row2["SpecialCut_050_080"] = _sumPtn.SpecialCut_050_080 * quantity / (worktime * sUPH.SpecialCut_050_080);
                row2["SpecialCut_081_250"] = _sumPtn.SpecialCut_081_250 * quantity / (worktime * sUPH.SpecialCut_081_250);
                row2["SpecialCut_251_600"] = _sumPtn.SpecialCut_251_600 * quantity / (worktime * sUPH.SpecialCut_251_600);
                row2["SpecialCutBattLeadWire"] = _sumPtn.SpecialCutBattLeadWire * quantity / (worktime * sUPH.SpecialCutBattLeadWire);
                row2["SpecialCutWheelSenserMarking"] = _sumPtn.SpecialCutWheelSenserMarking * quantity / (worktime * sUPH.SpecialCutWheelSenserMarking);
                row2["SpecialCutWheelSenser"] = _sumPtn.SpecialCutWheelSenser * quantity / (worktime * sUPH.SpecialCutWheelSenser);
                row2["StripEpbStrip1"] = _sumPtn.StripEpbStrip1 * quantity / (worktime * sUPH.StripEpbStrip1);
                row2["StripEpbStrip2"] = _sumPtn.StripEpbStrip2 * quantity / (worktime * sUPH.StripEpbStrip2);
                row2["StripEpbStrip3"] = _sumPtn.StripEpbStrip3 * quantity / (worktime * sUPH.StripEpbStrip3);
                row2["SemiAutoSealStripCrimp"] = _sumPtn.SemiAutoSealStripCrimp * quantity / (worktime * sUPH.SemiAutoSealStripCrimp);
                row2["SemiAutoStripCrimp"] = _sumPtn.SemiAutoStripCrimp * quantity / (worktime * sUPH.SemiAutoStripCrimp);
                // getUPHLibrary received only mResult[0].PlantName, so the rates used here come
                // from that one call for every result. The Subsidiary cell of this row still shows
                // the plant of the current result.
                row2["BCrimpStube"] = _sumPtn.BCrimpStube * quantity / (worktime * sUPH.BCrimpStube);
                row2["BCrimpStubeShield"] = _sumPtn.BCrimpStubeShield * quantity / (worktime * sUPH.BCrimpStubeShield);
                row2["BCrimpPVC"] = _sumPtn.BCrimpPVC * quantity / (worktime * sUPH.BCrimpPVC);
                row2["BCrimpSleev"] = _sumPtn.BCrimpSleev * quantity / (worktime * sUPH.BCrimpSleev);
                row2["BCrimpInsulator"] = _sumPtn.BCrimpInsulator * quantity / (worktime * sUPH.BCrimpInsulator);
                row2["BCrimpBracket"] = _sumPtn.BCrimpBracket * quantity / (worktime * sUPH.BCrimpBracket);
                row2["BCrimpGrommet"] = _sumPtn.BCrimpGrommet * quantity / (worktime * sUPH.BCrimpGrommet);
                row2["BCrimpRubberCover"] = _sumPtn.BCrimpRubberCover * quantity / (worktime * sUPH.BCrimpRubberCover);
                row2["BCrimpLampPVC"] = _sumPtn.BCrimpLampPVC * quantity / (worktime * sUPH.BCrimpLampPVC);
                row2["BCrimpLampHousing"] = _sumPtn.BCrimpLampHousing * quantity / (worktime * sUPH.BCrimpLampHousing);
                row2["BCrimpLampTube"] = _sumPtn.BCrimpLampTube * quantity / (worktime * sUPH.BCrimpLampTube);
                row2["BCrimpLampInnerSeal"] = _sumPtn.BCrimpLampInnerSeal * quantity / (worktime * sUPH.BCrimpLampInnerSeal);
                row2["BCrimpLampSeal"] = _sumPtn.BCrimpLampSeal * quantity / (worktime * sUPH.BCrimpLampSeal);
                row2["BCrimpSeal"] = _sumPtn.BCrimpSeal * quantity / (worktime * sUPH.BCrimpSeal);
                row2["BCrimpSealShield"] = _sumPtn.BCrimpSealShield * quantity / (worktime * sUPH.BCrimpSealShield);
                row2["BCrimpShieldPull"] = _sumPtn.BCrimpShieldPull * quantity / (worktime * sUPH.BCrimpShieldPull);
                row2["BCrimpShield1StTaping"] = _sumPtn.BCrimpShield1StTaping * quantity / (worktime * sUPH.BCrimpShield1StTaping);
                row2["BCrimpShield1StSTube"] = _sumPtn.BCrimpShield1StSTube * quantity / (worktime * sUPH.BCrimpShield1StSTube);
                row2["BCrimpShieldCut"] = _sumPtn.BCrimpShieldCut * quantity / (worktime * sUPH.BCrimpShieldCut);
                row2["BCrimpShieldInnerStrip"] = _sumPtn.BCrimpShieldInnerStrip * quantity / (worktime * sUPH.BCrimpShieldInnerStrip);
                row2["BCrimpTwistStrip"] = _sumPtn.BCrimpTwistStrip * quantity / (worktime * sUPH.BCrimpTwistStrip);
                row2["BCrimpMJointStrip"] = _sumPtn.BCrimpMJointStrip * quantity / (worktime * sUPH.BCrimpMJointStrip);
                row2["BCrimpEndingCut"] = _sumPtn.BCrimpEndingCut * quantity / (worktime * sUPH.BCrimpEndingCut);
                row2["BCrimpShieldCoreCut"] = _sumPtn.BCrimpShieldCoreCut * quantity / (worktime * sUPH.BCrimpShieldCoreCut);
                // Machine counts are computed for each process column independently, and no
                // columns are added together. A part that needs 0.4 machines in each of two
                // processes shows 0.4 twice, not 0.8.
                row2["SemiAutoLampSJoint"] = _sumPtn.SemiAutoLampSJoint * quantity / (worktime * sUPH.SemiAutoLampSJoint);
                row2["SemiAutoSJoint_030_Under"] = _sumPtn.SemiAutoSJoint_030_Under * quantity / (worktime * sUPH.SemiAutoSJoint_030_Under);
                row2["SemiAutoSJoint_031_050"] = _sumPtn.SemiAutoSJoint_031_050 * quantity / (worktime * sUPH.SemiAutoSJoint_031_050);
                row2["SemiAutoShield_030_Under"] = _sumPtn.SemiAutoShield_030_Under * quantity / (worktime * sUPH.SemiAutoShield_030_Under);
                row2["SemiAutoShield_031_050"] = _sumPtn.SemiAutoShield_031_050 * quantity / (worktime * sUPH.SemiAutoShield_031_050);
                row2["SemiAutoInnerShield"] = _sumPtn.SemiAutoInnerShield * quantity / (worktime * sUPH.SemiAutoInnerShield);
                row2["SemiAutoSeal_030_Under"] = _sumPtn.SemiAutoSeal_030_Under * quantity / (worktime * sUPH.SemiAutoSeal_030_Under);
                row2["SemiAutoSeal_031_Over"] = _sumPtn.SemiAutoSeal_031_Over * quantity / (worktime * sUPH.SemiAutoSeal_031_Over);
                // No lower bound is applied, so a negative per-unit sum or quantity keeps its sign
                // through both the multiplication and the division and gives a negative machines
                // cell.
                row2["SemiAutoDouble_030_Under"] = _sumPtn.SemiAutoDouble_030_Under * quantity / (worktime * sUPH.SemiAutoDouble_030_Under);
                row2["SemiAutoDouble_031_Ovewr"] = _sumPtn.SemiAutoDouble_031_Ovewr * quantity / (worktime * sUPH.SemiAutoDouble_031_Ovewr);
                row2["SemiAutoSquib"] = _sumPtn.SemiAutoSquib * quantity / (worktime * sUPH.SemiAutoSquib);
                row2["SemiAutoLamp"] = _sumPtn.SemiAutoLamp * quantity / (worktime * sUPH.SemiAutoLamp);
                row2["SemiAutoSmallWire"] = _sumPtn.SemiAutoSmallWire * quantity / (worktime * sUPH.SemiAutoSmallWire);
                row2["SemiAuto_030_Under"] = _sumPtn.SemiAuto_030_Under * quantity / (worktime * sUPH.SemiAuto_030_Under);
                row2["SemiAuto_031_049"] = _sumPtn.SemiAuto_031_049 * quantity / (worktime * sUPH.SemiAuto_031_049);
                row2["SemiAuto_050_099"] = _sumPtn.SemiAuto_050_099 * quantity / (worktime * sUPH.SemiAuto_050_099);
                row2["SemiAuto_100_150"] = _sumPtn.SemiAuto_100_150 * quantity / (worktime * sUPH.SemiAuto_100_150);
                row2["SemiAuto_151_300"] = _sumPtn.SemiAuto_151_300 * quantity / (worktime * sUPH.SemiAuto_151_300);
                row2["SemiAuto_301_Over"] = _sumPtn.SemiAuto_301_Over * quantity / (worktime * sUPH.SemiAuto_301_Over);
                row2["SemiAutoUsmSide"] = _sumPtn.SemiAutoUsmSide * quantity / (worktime * sUPH.SemiAutoUsmSide);
                row2["SemiAutoUsmDuplex"] = _sumPtn.SemiAutoUsmDuplex * quantity / (worktime * sUPH.SemiAutoUsmDuplex);
                // worktime is this result's own OfficeHour. For two results with 8 and 10 hours
                // and otherwise equal values, the second shows 8/10 of the first's machine count,
                // for example 4 × 200 / (10 × 50) = 1.6 against 2.0.
                row2["EndingSJointTaping"] = _sumPtn.EndingSJointTaping * quantity / (worktime * sUPH.EndingSJointTaping);
                row2["EndingShieldTaping"] = _sumPtn.EndingShieldTaping * quantity / (worktime * sUPH.EndingShieldTaping);
                row2["EndingSpotTaping"] = _sumPtn.EndingSpotTaping * quantity / (worktime * sUPH.EndingSpotTaping);
                row2["EndingSTubeRingTml"] = _sumPtn.EndingSTubeRingTml * quantity / (worktime * sUPH.EndingSTubeRingTml);
                row2["EndingSTubeShield"] = _sumPtn.EndingSTubeShield * quantity / (worktime * sUPH.EndingSTubeShield);
                row2["EndingSTubeJoint"] = _sumPtn.EndingSTubeJoint * quantity / (worktime * sUPH.EndingSTubeJoint);
                row2["EndingSTubeSmall"] = _sumPtn.EndingSTubeSmall * quantity / (worktime * sUPH.EndingSTubeSmall);
                row2["EndingSTubeHev"] = _sumPtn.EndingSTubeHev * quantity / (worktime * sUPH.EndingSTubeHev);
                row2["EndingSTubeHeatGun"] = _sumPtn.EndingSTubeHeatGun * quantity / (worktime * sUPH.EndingSTubeHeatGun);
                row2["EndingInjectionConn1"] = _sumPtn.EndingInjectionConn1 * quantity / (worktime * sUPH.EndingInjectionConn1);
                row2["EndingInjectionConn2"] = _sumPtn.EndingInjectionConn2 * quantity / (worktime * sUPH.EndingInjectionConn2);
                row2["EndingInjectionConn3"] = _sumPtn.EndingInjectionConn3 * quantity / (worktime * sUPH.EndingInjectionConn3);
                row2["EndingInjectionBranch"] = _sumPtn.EndingInjectionBranch * quantity / (worktime * sUPH.EndingInjectionBranch);
                // Every column here divides by the rate of its own name, which keeps row2 equal to
                // row1 / (worktime × rate) cell by cell. Using a rate member with a different name
                // in any line would break that relation for that column only.
                row2["EndingTwist3000_Side"] = _sumPtn.EndingTwist3000_Side * quantity / (worktime * sUPH.EndingTwist3000_Side);
                row2["EndingTwist6000_Side"] = _sumPtn.EndingTwist6000_Side * quantity / (worktime * sUPH.EndingTwist6000_Side);
                row2["EndingTwist9000_Side"] = _sumPtn.EndingTwist9000_Side * quantity / (worktime * sUPH.EndingTwist9000_Side);
                row2["EndingTwist3000_Small"] = _sumPtn.EndingTwist3000_Small * quantity / (worktime * sUPH.EndingTwist3000_Small);
                row2["EndingTwist6000_Small"] = _sumPtn.EndingTwist6000_Small * quantity / (worktime * sUPH.EndingTwist6000_Small);
                row2["EndingTwist9000_Small"] = _sumPtn.EndingTwist9000_Small * quantity / (worktime * sUPH.EndingTwist9000_Small);
                row2["EndingTwist3000_Duplex"] = _sumPtn.EndingTwist3000_Duplex * quantity / (worktime * sUPH.EndingTwist3000_Duplex);
                row2["EndingTwist6000_Duplex"] = _sumPtn.EndingTwist6000_Duplex * quantity / (worktime * sUPH.EndingTwist6000_Duplex);
                row2["EndingTwist9000_Duplex"] = _sumPtn.EndingTwist9000_Duplex * quantity / (worktime * sUPH.EndingTwist9000_Duplex);
                row2["EndingTwist3Core"] = _sumPtn.EndingTwist3Core * quantity / (worktime * sUPH.EndingTwist3Core);
                // The check columns use the same machine formula, so a step with a low hourly rate
                // can lead the row. For example, 1 per unit × 200 / (8 × 10) = 2.5.
                row2["Check_Epb_SubColor"] = _sumPtn.Check_Epb_SubColor * quantity / (worktime * sUPH.Check_Epb_SubColor);
                row2["Check_Epb_Marking"] = _sumPtn.Check_Epb_Marking * quantity / (worktime * sUPH.Check_Epb_Marking);
                row2["Check_WithStandVol"] = _sumPtn.Check_WithStandVol * quantity / (worktime * sUPH.Check_WithStandVol);
                row2["Check_WithStandVolWater"] = _sumPtn.Check_WithStandVolWater * quantity / (worktime * sUPH.Check_WithStandVolWater);
                row2["Check_RingTmlAirCheck"] = _sumPtn.Check_RingTmlAirCheck * quantity / (worktime * sUPH.Check_RingTmlAirCheck);
                row2["Check_Gate"] = _sumPtn.Check_Gate * quantity / (worktime * sUPH.Check_Gate);
               // This Add completes the three rows for this result. The next iteration looks up
               // its own sums, so nothing from this result carries into the next one except the
               // shared sUPH rates.
               data.Rows.Add(row2);
                
            } 
            // Binding happens only after all rows are built, so the grid renders the finished
            // table once.
            gridControlEquipDetail.DataSource = data; 
            // Columns are best-fitted after binding because widths depend on the loaded values and
            // the multi-line captions.
            bandedGridViewEquipDetail.BestFitColumns(); 
        }
    }
}
