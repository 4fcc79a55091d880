/*
 * Shows a form that totals per-part-number work counts from a list of crimp results and lays them
 * out in a banded grid. The constructor shows a wait form and stores the inputs. GetSumOfPtn then
 * folds every result's ResultMH entries into one UPH_info per PartNumber. SetColumnResultPage
 * reads those totals to build a DataTable whose columns mirror the grid's columns, and the
 * equipment-detail and tab setup steps follow. The order matters: the totals must exist before the
 * result page is filled, and the wait form is closed only after all setup steps finish.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
// using Lemonade.Relation; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Linq;
using DevExpress.Utils.Drawing;
using WiringSystem.Model;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Ribbon;

namespace WiringSystem.Presentor.Gui {
    public partial class Mh_ResultForm_Crimp : XtraForm {

        /// <summary>
        /// Input results as passed to the constructor; each entry contributes one grid row and its
        /// ResultMH values to the per-part totals.
        /// </summary>
        IList<MH_Result_Crimp> mResult;
        /// <summary>
        /// Per-part totals keyed by the raw MH_Result_Crimp.PartNumber, not the trimmed number
        /// shown in the grid; rebuilt from scratch by each GetSumOfPtn call.
        /// </summary>
        Dictionary<string, UPH_info> sumOfPtn;
        UPH_info sUPH;
        /// <summary>
        /// Sub-record lists handed in by the caller, kept as given for use outside the result-page
        /// setup shown here.
        /// </summary>
        Dictionary<string, List<WireSubRecordDX>> subListMap;

        /// <summary>
        /// The four semi-auto and auto lookup dictionaries are stored by reference exactly as
        /// passed in; none of them is read by the totals or the result-page code in this class
        /// part.
        /// </summary>
        Dictionary<string, semiAutoSealMap> _saS_Dic;
        Dictionary<string, semiAutoCutMap> _saC_Dic;
        Dictionary<string, autoDouble> _saD_Dic;
        Dictionary<string, autoMstrip> _saM_Dic;

        /// <summary>
        /// Designer-created menu, tab, grid and editor controls, assigned by InitializeComponent;
        /// none of them can be used before that call.
        /// </summary>
        private BarManager barManager;
        private Bar barMenu;
        private BarSubItem barSubItem;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem_ToExcel;
        private BarButtonItem barButtonItem1;
        private BarSubItem barSubItemSet;
        private BarButtonItem barButtonItemSeal;
        private BarButtonItem barButtonItemDouble;
        private BarButtonItem barButtonItemMStrip;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItemReSet;
        private PopupMenu popupMenu1;
        private ImageCollection imageCollection;
        private XtraTabControl xtraTabControl;
        private XtraTabPage xtraTabPageHome;
        private GridControl gridControlResult;
        private BandedGridView bandedGridViewResult;
        private RepositoryItemTextEdit repEditNumN2;
        private LabelControl labelControl2;
        private XtraTabPage xtraTabPageEquipDetail;
        private LabelControl labelControlDetail;
        private GridControl gridControlEquipDetail;
        private BandedGridView bandedGridViewEquipDetail;
        private RepositoryItemTextEdit repEditNumD;
        private LabelControl labelControl1;
        private BarButtonItem barButtonItemSemiAuto;
        /// <summary>
        /// Container for designer components, null until InitializeComponent creates it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Setup runs entirely inside the constructor, so the form is fully populated before it is
        /// shown; the wait form covers the time spent summing and building tables.
        /// </summary>
        public Mh_ResultForm_Crimp(List<MH_Result_Crimp> result, Dictionary<string, List<WireSubRecordDX>> subListDic, Dictionary<string, semiAutoCutMap> saC_Dic, Dictionary<string, autoDouble> saD_Dic, Dictionary<string, autoMstrip> saM_Dic, Dictionary<string, semiAutoSealMap> saS_Dic) {
            // Closes any wait form that is already open so ShowForm below starts with none open.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            // Caption and description text are shown on the wait form while the data is arranged.
            SplashScreenManager.Default.SetWaitFormCaption("가공 원수산출");
            SplashScreenManager.Default.SetWaitFormDescription("Data 정리중...");

            // Must precede every step below, because the grids, bands and tab pages they fill are
            // created here.
            InitializeComponent();

            // Stored before GetSumOfPtn, which iterates mResult; a null list would make that loop
            // throw.
            mResult = result;
            subListMap = subListDic;

            _saC_Dic = saC_Dic;
            _saD_Dic = saD_Dic;
            _saM_Dic = saM_Dic;
            _saS_Dic = saS_Dic;            

            // Must run before SetColumnResultPage, whose row loop looks up sumOfPtn for each
            // result's PartNumber.
            GetSumOfPtn();
            SetColumnResultPage();
            SetColumnEquipDetailPage();
            SetMHTabPage();
            // Reached only after all four setup calls return, so the wait form stays up for the
            // whole build.
            SplashScreenManager.CloseForm();
        }


        #region UPH 관련

        /// <summary>
        /// Builds sumOfPtn by adding every numeric field of each ResultMH value into the entry for
        /// the result's PartNumber. Results that share a PartNumber accumulate into one entry, e.g.
        /// two results for the same part with ResultMH CrimpNormalDuplex values 3, 5 and 4 give a
        /// total of 12. An empty mResult leaves sumOfPtn empty.
        /// </summary>
        private void GetSumOfPtn() {
            // A fresh dictionary each call, so calling this again recomputes totals instead of
            // adding to old ones.
            sumOfPtn = new Dictionary<string, UPH_info>();
            foreach (var r in mResult) {
                // First sight of a part number creates a zeroed UPH_info; later results with the
                // same number keep adding to it.
                if (!sumOfPtn.ContainsKey(r.PartNumber))
                    sumOfPtn.Add(r.PartNumber, new UPH_info());

                // Only the values of ResultMH are used; its keys play no part in the sum, so all
                // entries of a result merge into one part total.
                foreach (var uph in r.ResultMH.Values) {
                    // Each line below adds one field, and the field set here must match what
                    // SetColumnResultPage copies into the row; a field left out here would show
                    // its initial value in the grid.
                    sumOfPtn[r.PartNumber].CrimpNormalDuplex += uph.CrimpNormalDuplex;
                    sumOfPtn[r.PartNumber].CrimpNormalDuplexMs += uph.CrimpNormalDuplexMs;
                    sumOfPtn[r.PartNumber].CrimpNormalSide += uph.CrimpNormalSide;
                    sumOfPtn[r.PartNumber].CrimpNormalSideMs += uph.CrimpNormalSideMs;
                    sumOfPtn[r.PartNumber].CrimpNormalNone += uph.CrimpNormalNone;
                    sumOfPtn[r.PartNumber].CrimpNormalNoneMs += uph.CrimpNormalNoneMs;
                    sumOfPtn[r.PartNumber].CrimpNormalTwist += uph.CrimpNormalTwist;
                    sumOfPtn[r.PartNumber].CrimpNormalMdps += uph.CrimpNormalMdps;
                    sumOfPtn[r.PartNumber].CrimpDoubleDuplex += uph.CrimpDoubleDuplex;
                    sumOfPtn[r.PartNumber].CrimpDoubleDuplexMs += uph.CrimpDoubleDuplexMs;
                    sumOfPtn[r.PartNumber].CrimpDoubleSide += uph.CrimpDoubleSide;
                    sumOfPtn[r.PartNumber].CrimpDoubleSideMs += uph.CrimpDoubleSideMs;
                    sumOfPtn[r.PartNumber].CrimpSealDuplex += uph.CrimpSealDuplex;
                    sumOfPtn[r.PartNumber].CrimpSealDuplexMs += uph.CrimpSealDuplexMs;
                    sumOfPtn[r.PartNumber].CrimpSealSideNormal += uph.CrimpSealSideNormal;
                    sumOfPtn[r.PartNumber].CrimpSealSideNormalMs += uph.CrimpSealSideNormalMs;
                    sumOfPtn[r.PartNumber].CrimpSealSideNone += uph.CrimpSealSideNone;
                    sumOfPtn[r.PartNumber].CrimpSealSideNoneMs += uph.CrimpSealSideNoneMs;
                    sumOfPtn[r.PartNumber].CrimpSealSideSideDouble += uph.CrimpSealSideSideDouble;
                    sumOfPtn[r.PartNumber].CrimpSealDuplexTwist += uph.CrimpSealDuplexTwist;
                    sumOfPtn[r.PartNumber].CrimpSealSideTwist += uph.CrimpSealSideTwist;
                    sumOfPtn[r.PartNumber].SpecialCutShield1Core += uph.SpecialCutShield1Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield2Core += uph.SpecialCutShield2Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield3Core += uph.SpecialCutShield3Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield4Core += uph.SpecialCutShield4Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield5Core += uph.SpecialCutShield5Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield6Core += uph.SpecialCutShield6Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield7Core += uph.SpecialCutShield7Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield8Core += uph.SpecialCutShield8Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield9Core += uph.SpecialCutShield9Core;
                    sumOfPtn[r.PartNumber].SpecialCutShield10Core += uph.SpecialCutShield10Core;
                    sumOfPtn[r.PartNumber].SpecialCutTwistLeadWire += uph.SpecialCutTwistLeadWire;
                    sumOfPtn[r.PartNumber].SpecialCut_050_080 += uph.SpecialCut_050_080;
                    sumOfPtn[r.PartNumber].SpecialCut_081_250 += uph.SpecialCut_081_250;
                    sumOfPtn[r.PartNumber].SpecialCut_251_600 += uph.SpecialCut_251_600;
                    sumOfPtn[r.PartNumber].SpecialCutBattLeadWire += uph.SpecialCutBattLeadWire;
                    sumOfPtn[r.PartNumber].SpecialCutWheelSenserMarking += uph.SpecialCutWheelSenserMarking;
                    sumOfPtn[r.PartNumber].SpecialCutWheelSenser += uph.SpecialCutWheelSenser;
                    sumOfPtn[r.PartNumber].StripEpbStrip1 += uph.StripEpbStrip1;
                    sumOfPtn[r.PartNumber].StripEpbStrip2 += uph.StripEpbStrip2;
                    sumOfPtn[r.PartNumber].StripEpbStrip3 += uph.StripEpbStrip3;
                    sumOfPtn[r.PartNumber].SemiAutoSealStripCrimp += uph.SemiAutoSealStripCrimp;
                    sumOfPtn[r.PartNumber].SemiAutoStripCrimp += uph.SemiAutoStripCrimp;
                    sumOfPtn[r.PartNumber].BCrimpStube += uph.BCrimpStube;
                    sumOfPtn[r.PartNumber].BCrimpStubeShield += uph.BCrimpStubeShield;
                    sumOfPtn[r.PartNumber].BCrimpPVC += uph.BCrimpPVC;
                    sumOfPtn[r.PartNumber].BCrimpSleev += uph.BCrimpSleev;
                    sumOfPtn[r.PartNumber].BCrimpInsulator += uph.BCrimpInsulator;
                    sumOfPtn[r.PartNumber].BCrimpBracket += uph.BCrimpBracket;
                    sumOfPtn[r.PartNumber].BCrimpGrommet += uph.BCrimpGrommet;
                    sumOfPtn[r.PartNumber].BCrimpRubberCover += uph.BCrimpRubberCover;
                    sumOfPtn[r.PartNumber].BCrimpLampPVC += uph.BCrimpLampPVC;
                    sumOfPtn[r.PartNumber].BCrimpLampHousing += uph.BCrimpLampHousing;
                    sumOfPtn[r.PartNumber].BCrimpLampTube += uph.BCrimpLampTube;
                    sumOfPtn[r.PartNumber].BCrimpLampInnerSeal += uph.BCrimpLampInnerSeal;
                    sumOfPtn[r.PartNumber].BCrimpLampSeal += uph.BCrimpLampSeal;
                    sumOfPtn[r.PartNumber].BCrimpSeal += uph.BCrimpSeal;
                    sumOfPtn[r.PartNumber].BCrimpSealShield += uph.BCrimpSealShield;
                    sumOfPtn[r.PartNumber].BCrimpShieldPull += uph.BCrimpShieldPull;
                    sumOfPtn[r.PartNumber].BCrimpShield1StTaping += uph.BCrimpShield1StTaping;
                    sumOfPtn[r.PartNumber].BCrimpShield1StSTube += uph.BCrimpShield1StSTube;
                    sumOfPtn[r.PartNumber].BCrimpShieldCut += uph.BCrimpShieldCut;
                    sumOfPtn[r.PartNumber].BCrimpShieldInnerStrip += uph.BCrimpShieldInnerStrip;
                    sumOfPtn[r.PartNumber].BCrimpTwistStrip += uph.BCrimpTwistStrip;
                    sumOfPtn[r.PartNumber].BCrimpMJointStrip += uph.BCrimpMJointStrip;
                    sumOfPtn[r.PartNumber].BCrimpEndingCut += uph.BCrimpEndingCut;
                    sumOfPtn[r.PartNumber].BCrimpShieldCoreCut += uph.BCrimpShieldCoreCut;
                    sumOfPtn[r.PartNumber].SemiAutoLampSJoint += uph.SemiAutoLampSJoint;
                    sumOfPtn[r.PartNumber].SemiAutoSJoint_050_Under += uph.SemiAutoSJoint_050_Under;
                    sumOfPtn[r.PartNumber].SemiAutoSJoint_051_080 += uph.SemiAutoSJoint_051_080;
                    sumOfPtn[r.PartNumber].SemiAutoShield_050_Under += uph.SemiAutoShield_050_Under;
                    sumOfPtn[r.PartNumber].SemiAutoShield_051_080 += uph.SemiAutoShield_051_080;
                    sumOfPtn[r.PartNumber].SemiAutoInnerShield += uph.SemiAutoInnerShield;
                    sumOfPtn[r.PartNumber].SemiAutoSeal_050_Under += uph.SemiAutoSeal_050_Under;
                    sumOfPtn[r.PartNumber].SemiAutoSeal_051_Over += uph.SemiAutoSeal_051_Over;
                    sumOfPtn[r.PartNumber].SemiAutoDouble_050_Under += uph.SemiAutoDouble_050_Under;
                    sumOfPtn[r.PartNumber].SemiAutoDouble_051_Over += uph.SemiAutoDouble_051_Over;
                    sumOfPtn[r.PartNumber].SemiAutoSquib += uph.SemiAutoSquib;
                    sumOfPtn[r.PartNumber].SemiAutoLamp += uph.SemiAutoLamp;
                    sumOfPtn[r.PartNumber].SemiAutoSmallWire += uph.SemiAutoSmallWire;
                    sumOfPtn[r.PartNumber].SemiAuto_050_Under += uph.SemiAuto_050_Under;
                    sumOfPtn[r.PartNumber].SemiAuto_051_080 += uph.SemiAuto_051_080;
                    sumOfPtn[r.PartNumber].SemiAuto_081_099 += uph.SemiAuto_081_099;
                    sumOfPtn[r.PartNumber].SemiAuto_100_200 += uph.SemiAuto_100_200;
                    sumOfPtn[r.PartNumber].SemiAuto_201_400 += uph.SemiAuto_201_400;
                    sumOfPtn[r.PartNumber].SemiAuto_401_Over += uph.SemiAuto_401_Over;
                    sumOfPtn[r.PartNumber].SemiAutoUsmSide += uph.SemiAutoUsmSide;
                    sumOfPtn[r.PartNumber].SemiAutoUsmDuplex += uph.SemiAutoUsmDuplex;
                    sumOfPtn[r.PartNumber].EndingSJointTaping += uph.EndingSJointTaping;
                    sumOfPtn[r.PartNumber].EndingShieldTaping += uph.EndingShieldTaping;
                    sumOfPtn[r.PartNumber].EndingSpotTaping += uph.EndingSpotTaping;
                    sumOfPtn[r.PartNumber].EndingSTubeRingTml += uph.EndingSTubeRingTml;
                    sumOfPtn[r.PartNumber].EndingSTubeShield += uph.EndingSTubeShield;
                    sumOfPtn[r.PartNumber].EndingSTubeJoint += uph.EndingSTubeJoint;
                    sumOfPtn[r.PartNumber].EndingSTubeSmall += uph.EndingSTubeSmall;
                    sumOfPtn[r.PartNumber].EndingSTubeHev += uph.EndingSTubeHev;
                    sumOfPtn[r.PartNumber].EndingSTubeHeatGun += uph.EndingSTubeHeatGun;
                    sumOfPtn[r.PartNumber].EndingInjectionConn1 += uph.EndingInjectionConn1;
                    sumOfPtn[r.PartNumber].EndingInjectionConn2 += uph.EndingInjectionConn2;
                    sumOfPtn[r.PartNumber].EndingInjectionConn3 += uph.EndingInjectionConn3;
                    sumOfPtn[r.PartNumber].EndingInjectionBranch += uph.EndingInjectionBranch;
                    sumOfPtn[r.PartNumber].EndingTwist3000_Side += uph.EndingTwist3000_Side;
                    sumOfPtn[r.PartNumber].EndingTwist6000_Side += uph.EndingTwist6000_Side;
                    sumOfPtn[r.PartNumber].EndingTwist9000_Side += uph.EndingTwist9000_Side;
                    sumOfPtn[r.PartNumber].EndingTwist3000_Small += uph.EndingTwist3000_Small;
                    sumOfPtn[r.PartNumber].EndingTwist6000_Small += uph.EndingTwist6000_Small;
                    sumOfPtn[r.PartNumber].EndingTwist9000_Small += uph.EndingTwist9000_Small;
                    sumOfPtn[r.PartNumber].EndingTwist3000_Duplex += uph.EndingTwist3000_Duplex;
                    sumOfPtn[r.PartNumber].EndingTwist6000_Duplex += uph.EndingTwist6000_Duplex;
                    sumOfPtn[r.PartNumber].EndingTwist9000_Duplex += uph.EndingTwist9000_Duplex;
                    sumOfPtn[r.PartNumber].EndingTwist3Core += uph.EndingTwist3Core;
                    sumOfPtn[r.PartNumber].Check_Epb_SubColor += uph.Check_Epb_SubColor;
                    sumOfPtn[r.PartNumber].Check_Epb_Marking += uph.Check_Epb_Marking;
                    sumOfPtn[r.PartNumber].Check_WithStandVol += uph.Check_WithStandVol;
                    sumOfPtn[r.PartNumber].Check_WithStandVolWater += uph.Check_WithStandVolWater;
                    sumOfPtn[r.PartNumber].Check_RingTmlAirCheck += uph.Check_RingTmlAirCheck;                    
                    // Check_Gate is summed like the other counts and later serves both as the
                    // Circuits column and as the multiplier for Work_D.
                    sumOfPtn[r.PartNumber].Check_Gate += uph.Check_Gate;
                }
            }
        }
        #endregion

        #region --Result Page--
        /// <summary>
        /// Rebuilds the result grid: clears its columns, creates the band and column layout, then
        /// builds a DataTable with one column per grid column and one row per result filled from
        /// sumOfPtn. Every name written into a row below must exist as a FieldName among the grid
        /// columns, since DataRow's string indexer throws for an unknown column.
        /// </summary>
        void SetColumnResultPage() {

            // Clearing first keeps a repeated call from adding a second set of columns to the
            // view.
            bandedGridViewResult.Columns.Clear();

            // Root band under which the eight identifying columns are placed.
            GridBand root = new GridBand() { Caption = "ITEM", Name = "item" };
            // Applies header settings to the root band and attaches it to the result view.
            SetGridBandHeader(root, bandedGridViewResult);
            // Header captions shown for the base columns; each one pairs by position with
            // basicField below, and a line break splits a caption over two lines.
            string[] basicHeader = {
                    "법인", "차종", "품명", "품번", "회로수", "월\n생산계획", "일\n생산계획", "일 절압\n필요본수"
                };

            // Field names for the base columns in the same order as basicHeader; these are the
            // keys the row loop uses for the identifying values.
            string[] basicField = {
                    "Subsidiary", "Model", "Item", "PartNumber", "Circuits", "Plan_M", "Plan_D", "Work_D"
                };
            // Creates the eight base columns under the root band, pairing header and field by
            // index.
            CreateBaseColumn(bandedGridViewResult, root, basicHeader, basicField);
            // Adds the remaining work-count columns whose field names the row loop fills, such as
            // CrimpNormalDuplex through Check_Gate.
            CreateBandedColumn(bandedGridViewResult);

            // The table schema is taken from the grid itself, so any column added to the view
            // automatically gets a matching data column.
            DataTable rsTable = new DataTable();
            // Every column of this view is treated as a BandedGridColumn, since bandCol is
            // dereferenced without a null check.
            foreach (var col in bandedGridViewResult.Columns) {
                BandedGridColumn bandCol = col as BandedGridColumn;
                // Data column named after the grid column's FieldName, which is what binds the two
                // once the table becomes the DataSource.
                DataColumn datacol_subRecord = new DataColumn(bandCol.FieldName);
                // Column types follow the grid column types, so values assigned below must convert
                // to them.
                datacol_subRecord.DataType = bandCol.ColumnType;
                rsTable.Columns.Add(datacol_subRecord);
            }
            // One row per input result; results sharing a PartNumber each get their own row, and
            // each of those rows shows the same combined totals.
            foreach (var result in mResult) {
                DataRow dr = rsTable.NewRow();
                // Displayed part number: keeps the text after the last underscore, uppercases it,
                // then removes the literal -SUB.XLS. For example "X_12345-AB000-sub.xls" becomes
                // "12345-AB000"; a name without an underscore is kept whole before the same steps.
                // Uppercasing first lets the suffix match whatever its original case.
                string ptnum = result.PartNumber.Split('_').Last().ToUpper().Replace('-' + "SUB.XLS", "");
                dr["Subsidiary"] = result.PlantName;
                dr["Model"] = result.Project;
                dr["Item"] = result.Item;
                dr["PartNumber"] = ptnum;
                // Lookup uses the untrimmed PartNumber, which always has an entry because
                // GetSumOfPtn ran over the same mResult.
                UPH_info uph = sumOfPtn[result.PartNumber];
                // The circuit count shown is the summed Check_Gate value for the part.
                dr["Circuits"] = uph.Check_Gate;
                dr["Plan_M"] = result.Plan_M;
                dr["Plan_D"] = result.Plan_D;
                // Daily work count is daily plan times circuits, e.g. Plan_D 200 and Check_Gate 35
                // give Work_D 7000.
                dr["Work_D"] = result.Plan_D * uph.Check_Gate;
                // The rows below copy the per-part totals column by column under the same names
                // used in GetSumOfPtn.
                dr["CrimpNormalDuplex"] = uph.CrimpNormalDuplex;
                dr["CrimpNormalDuplexMs"] = uph.CrimpNormalDuplexMs;
                dr["CrimpNormalSide"] = uph.CrimpNormalSide;
                dr["CrimpNormalSideMs"] = uph.CrimpNormalSideMs;
                dr["CrimpNormalNone"] = uph.CrimpNormalNone;
                dr["CrimpNormalNoneMs"] = uph.CrimpNormalNoneMs;
                dr["CrimpNormalTwist"] = uph.CrimpNormalTwist;
                dr["CrimpNormalMdps"] = uph.CrimpNormalMdps;
                dr["CrimpDoubleDuplex"] = uph.CrimpDoubleDuplex;
                dr["CrimpDoubleDuplexMs"] = uph.CrimpDoubleDuplexMs;
                dr["CrimpDoubleSide"] = uph.CrimpDoubleSide;
                dr["CrimpDoubleSideMs"] = uph.CrimpDoubleSideMs;
                dr["CrimpSealDuplex"] = uph.CrimpSealDuplex;
                dr["CrimpSealDuplexMs"] = uph.CrimpSealDuplexMs;
                dr["CrimpSealSideNormal"] = uph.CrimpSealSideNormal;
                dr["CrimpSealSideNormalMs"] = uph.CrimpSealSideNormalMs;
                dr["CrimpSealSideNone"] = uph.CrimpSealSideNone;
                dr["CrimpSealSideNoneMs"] = uph.CrimpSealSideNoneMs;
                dr["CrimpSealSideSideDouble"] = uph.CrimpSealSideSideDouble;
                dr["CrimpSealDuplexTwist"] = uph.CrimpSealDuplexTwist;
                dr["CrimpSealSideTwist"] = uph.CrimpSealSideTwist;
                // Ethernet has no counterpart in UPH_info as summed here, so its column is filled
                // with a fixed 0.
                dr["Ethernet"] = 0;
                dr["SpecialCutShield1Core"] = uph.SpecialCutShield1Core;
                dr["SpecialCutShield2Core"] = uph.SpecialCutShield2Core;
                dr["SpecialCutShield3Core"] = uph.SpecialCutShield3Core;
                dr["SpecialCutShield4Core"] = uph.SpecialCutShield4Core;
                dr["SpecialCutShield5Core"] = uph.SpecialCutShield5Core;
                dr["SpecialCutShield6Core"] = uph.SpecialCutShield6Core;
                dr["SpecialCutShield7Core"] = uph.SpecialCutShield7Core;
                dr["SpecialCutShield8Core"] = uph.SpecialCutShield8Core;
                dr["SpecialCutShield9Core"] = uph.SpecialCutShield9Core;
                dr["SpecialCutShield10Core"] = uph.SpecialCutShield10Core;
                dr["SpecialCutTwistLeadWire"] = uph.SpecialCutTwistLeadWire;
                dr["SpecialCut_050_080"] = uph.SpecialCut_050_080;
                dr["SpecialCut_081_250"] = uph.SpecialCut_081_250;
                dr["SpecialCut_251_600"] = uph.SpecialCut_251_600;
                dr["SpecialCutBattLeadWire"] = uph.SpecialCutBattLeadWire;
                dr["SpecialCutWheelSenserMarking"] = uph.SpecialCutWheelSenserMarking;
                dr["SpecialCutWheelSenser"] = uph.SpecialCutWheelSenser;
                dr["StripEpbStrip1"] = uph.StripEpbStrip1;
                dr["StripEpbStrip2"] = uph.StripEpbStrip2;
                dr["StripEpbStrip3"] = uph.StripEpbStrip3;
                dr["SemiAutoSealStripCrimp"] = uph.SemiAutoSealStripCrimp;
                dr["SemiAutoStripCrimp"] = uph.SemiAutoStripCrimp;
                dr["BCrimpStube"] = uph.BCrimpStube;
                dr["BCrimpStubeShield"] = uph.BCrimpStubeShield;
                dr["BCrimpPVC"] = uph.BCrimpPVC;
                dr["BCrimpSleev"] = uph.BCrimpSleev;
                dr["BCrimpInsulator"] = uph.BCrimpInsulator;
                dr["BCrimpBracket"] = uph.BCrimpBracket;
                dr["BCrimpGrommet"] = uph.BCrimpGrommet;
                dr["BCrimpRubberCover"] = uph.BCrimpRubberCover;
                // BCrimpRingTML is likewise not summed and always shows 0.
                dr["BCrimpRingTML"] = 0;
                dr["BCrimpLampPVC"] = uph.BCrimpLampPVC;
                dr["BCrimpLampHousing"] = uph.BCrimpLampHousing;
                dr["BCrimpLampTube"] = uph.BCrimpLampTube;
                dr["BCrimpLampInnerSeal"] = uph.BCrimpLampInnerSeal;
                dr["BCrimpLampSeal"] = uph.BCrimpLampSeal;
                dr["BCrimpSeal"] = uph.BCrimpSeal;
                dr["BCrimpSealShield"] = uph.BCrimpSealShield;
                dr["BCrimpShieldPull"] = uph.BCrimpShieldPull;
                dr["BCrimpShield1StTaping"] = uph.BCrimpShield1StTaping;
                dr["BCrimpShield1StSTube"] = uph.BCrimpShield1StSTube;
                // BCrimpSalim is written as a constant 0 for every row.
                dr["BCrimpSalim"] = 0;
                dr["BCrimpShieldCut"] = uph.BCrimpShieldCut;
                dr["BCrimpShieldInnerStrip"] = uph.BCrimpShieldInnerStrip;
                dr["BCrimpTwistStrip"] = uph.BCrimpTwistStrip;
                dr["BCrimpMJointStrip"] = uph.BCrimpMJointStrip;
                dr["BCrimpEndingCut"] = uph.BCrimpEndingCut;
                dr["BCrimpShieldCoreCut"] = uph.BCrimpShieldCoreCut;
                dr["SemiAutoLampSJoint"] = uph.SemiAutoLampSJoint;
                dr["SemiAutoSJoint_050_Under"] = uph.SemiAutoSJoint_050_Under;
                dr["SemiAutoSJoint_051_080"] = uph.SemiAutoSJoint_051_080;
                dr["SemiAutoShield_050_Under"] = uph.SemiAutoShield_050_Under;
                dr["SemiAutoShield_051_080"] = uph.SemiAutoShield_051_080;
                dr["SemiAutoInnerShield"] = uph.SemiAutoInnerShield;
                dr["SemiAutoSeal_050_Under"] = uph.SemiAutoSeal_050_Under;
                dr["SemiAutoSeal_051_Over"] = uph.SemiAutoSeal_051_Over;
                dr["SemiAutoDouble_050_Under"] = uph.SemiAutoDouble_050_Under;
                dr["SemiAutoDouble_051_Over"] = uph.SemiAutoDouble_051_Over;
                dr["SemiAutoSquib"] = uph.SemiAutoSquib;
                dr["SemiAutoLamp"] = uph.SemiAutoLamp;
                dr["SemiAutoSmallWire"] = uph.SemiAutoSmallWire;
                dr["SemiAuto_050_Under"] = uph.SemiAuto_050_Under;
                dr["SemiAuto_051_080"] = uph.SemiAuto_051_080;
                dr["SemiAuto_081_099"] = uph.SemiAuto_081_099;
                dr["SemiAuto_100_200"] = uph.SemiAuto_100_200;
                dr["SemiAuto_201_400"] = uph.SemiAuto_201_400;
                dr["SemiAuto_401_Over"] = uph.SemiAuto_401_Over;
                dr["SemiAutoUsmSide"] = uph.SemiAutoUsmSide;
                dr["SemiAutoUsmDuplex"] = uph.SemiAutoUsmDuplex;
                // SemiAutoUsmRing is written as a constant 0 for every row.
                dr["SemiAutoUsmRing"] = 0;
                dr["EndingSJointTaping"] = uph.EndingSJointTaping;
                dr["EndingShieldTaping"] = uph.EndingShieldTaping;
                dr["EndingSpotTaping"] = uph.EndingSpotTaping;
                dr["EndingSTubeRingTml"] = uph.EndingSTubeRingTml;
                dr["EndingSTubeShield"] = uph.EndingSTubeShield;
                dr["EndingSTubeJoint"] = uph.EndingSTubeJoint;
                dr["EndingSTubeSmall"] = uph.EndingSTubeSmall;
                dr["EndingSTubeHev"] = uph.EndingSTubeHev;
                dr["EndingSTubeHeatGun"] = uph.EndingSTubeHeatGun;
                dr["EndingInjectionConn1"] = uph.EndingInjectionConn1;
                dr["EndingInjectionConn2"] = uph.EndingInjectionConn2;
                dr["EndingInjectionConn3"] = uph.EndingInjectionConn3;
                dr["EndingInjectionBranch"] = uph.EndingInjectionBranch;
                dr["EndingTwist3000_Side"] = uph.EndingTwist3000_Side;
                dr["EndingTwist6000_Side"] = uph.EndingTwist6000_Side;
                dr["EndingTwist9000_Side"] = uph.EndingTwist9000_Side;
                dr["EndingTwist3000_Small"] = uph.EndingTwist3000_Small;
                dr["EndingTwist6000_Small"] = uph.EndingTwist6000_Small;
                dr["EndingTwist9000_Small"] = uph.EndingTwist9000_Small;
                dr["EndingTwist3000_Duplex"] = uph.EndingTwist3000_Duplex;
                dr["EndingTwist6000_Duplex"] = uph.EndingTwist6000_Duplex;
                dr["EndingTwist9000_Duplex"] = uph.EndingTwist9000_Duplex;
                dr["EndingTwist3Core"] = uph.EndingTwist3Core;
                dr["Check_Epb_SubColor"] = uph.Check_Epb_SubColor;
                dr["Check_Epb_Marking"] = uph.Check_Epb_Marking;
                dr["Check_WithStandVol"] = uph.Check_WithStandVol;
                dr["Check_WithStandVolWater"] = uph.Check_WithStandVolWater;
                dr["Check_RingTmlAirCheck"] = uph.Check_RingTmlAirCheck;
                // Check_Gate appears both here and as Circuits, with the same value.
                dr["Check_Gate"] = uph.Check_Gate;
                // The row only becomes part of the table once added; NewRow alone gives it the
                // schema without inserting it.
                rsTable.Rows.Add(dr);
            }
            // Binding after all rows are added lets the grid pick up the finished table in one
            // step.
            gridControlResult.DataSource = rsTable;

            // Runs after binding so column widths are measured against the loaded data and the
            // headers.
            bandedGridViewResult.BestFitColumns();
        }

        #endregion
    }
}
