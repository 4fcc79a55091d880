/*
 * Builds a DevExpress form that shows crimp man-hour results. The constructor opens a wait form,
 * stores the result list and the lookup lists and dictionaries it is given, then merges the
 * per-entry UPH_Info values into one total per PartNumber key in getSumOfPtn. It then builds the
 * result page and the equipment-detail page, prepares the man-hour tab, and closes the wait form.
 * setColumnResultPage reads the totals from sumOfPtn, so getSumOfPtn must run first. The result
 * page's DataTable schema is copied from the banded grid's columns, so the grid layout decides
 * which fields a row can be given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using WiringSystem.Presentor.Management;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using MongoDB.Driver;
// using Lemonade.Geometry; (no file declares this namespace)
// using UserControls; (no file declares this namespace)
using MongoDB.Driver.Builders;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using Lemonade.Mathmatics;
using DevExpress.XtraReports.Parameters;
// using Lemonade.Utility; (no file declares this namespace)
using DevExpress.XtraGrid.Registrator;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Npgsql;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Model.Table; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourResultFormCrimp : XtraForm
    {
        #region 멤버변수
        /// <summary>
        /// Input rows passed to the constructor. Each entry has a PartNumber, plan figures, display
        /// fields and a ResultMH dictionary whose UPH_Info values getSumOfPtn totals.
        /// </summary>
        private IList<ResultMhCrimp> mResult;
        /// <summary>
        /// Per-PartNumber totals keyed by the raw PartNumber string, before the display trimming
        /// done in setColumnResultPage. It is rebuilt from scratch on every getSumOfPtn call, and
        /// it stays null until that first call.
        /// </summary>
        private Dictionary<String, UPH_Info> sumOfPtn;
        private UPH_Info sUPH;
        /// <summary>
        /// These three list/dictionary pairs and subListMap are stored as the caller passed them.
        /// They are reference assignments, so later changes the caller makes to the same
        /// collections are visible through these fields.
        /// </summary>
        private List<autoDouble> saD_List;
        private List<autoMstrip> saM_List;
        private List<semiAutoSealMap> saS_List;
        private Dictionary<String, autoDouble> saD_Dic;
        private Dictionary<String, autoMstrip> saM_Dic;
        private Dictionary<String, semiAutoSealMap> saS_Dic;
        /// <summary>
        /// Map from a string key to lists of WireSubRecordDX, taken from the constructor's
        /// ptnSubListMap argument.
        /// </summary>
        private Dictionary<String, List<WireSubRecordDX>> subListMap;

        /// <summary>
        /// Bar, tab, grid and editor components of the form. Of these, setColumnResultPage works
        /// only with gridControlResult and bandedGridViewResult.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarSubItem barSubItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToExcel;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditNumN2;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageHome;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        /// <summary>
        /// Receives the DataTable built in setColumnResultPage as its DataSource.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlResult;
        /// <summary>
        /// Its columns are cleared and rebuilt on each setColumnResultPage call, and they also
        /// define the DataTable's columns.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewResult;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageEquipDetail;
        private DevExpress.XtraGrid.GridControl gridControlEquipDetail;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewEquipDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repEditNumD;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControlDetail;
        private DevExpress.XtraBars.BarButtonItem barButtonItemReSet;
        private DevExpress.XtraBars.BarSubItem barSubItemSet;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSeal;
        private DevExpress.XtraBars.BarButtonItem barButtonItemDouble;
        private DevExpress.XtraBars.BarButtonItem barButtonItemMStrip;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;

        private System.ComponentModel.IContainer components = null;
        #endregion 멤버변수

        /// <summary>
        /// Takes the results, three list/dictionary pairs of lookup data and the sub-record map. It
        /// fills the fields, then builds every page in a fixed order while a wait form is shown.
        /// </summary>
        public ManHourResultFormCrimp(IList<ResultMhCrimp> result, List<autoDouble> d_list, Dictionary<String, autoDouble> d_dic, List<autoMstrip> m_list, Dictionary<String, autoMstrip> m_dic, List<semiAutoSealMap> s_list, Dictionary<String, semiAutoSealMap> s_dic, Dictionary<String, List<WireSubRecordDX>> ptnSubListMap)
        {
            // Closes any wait form that is already open, so that only one is showing when ShowForm
            // is called below.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            // Opens the LoadingPanelForm wait form. The SetWaitForm calls below need
            // SplashScreenManager.Default, which is only set while such a form is shown.
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);

            // These caption and description texts appear on the wait form while the pages are
            // built.
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption("가공 원수산출");
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Data 정리중...");

            // Must run before the setColumn calls below, because those calls use the grid views
            // and bands that belong to the form's components.
            InitializeComponent();

            // Each argument is stored before any page is built, since the builder methods read
            // these fields rather than parameters.
            mResult = result;

            saD_List = d_list;
            saD_Dic = d_dic;

            saM_List = m_list;
            saM_Dic = m_dic;

            saS_List = s_list;
            saS_Dic = s_dic;

            subListMap = ptnSubListMap;

            // Must come before setColumnResultPage, which indexes sumOfPtn by each result's
            // PartNumber. Reversing the order leaves sumOfPtn null there.
            getSumOfPtn();

            // The result page is built first, then the equipment-detail page, then the man-hour
            // tab.
            setColumnResultPage();
            setColumnEquipDetailPage();

            setMHTabPage();

            // Removes the wait form once every page is built.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Walks mResult and, for each result, adds every UPH_Info in its ResultMH dictionary into
        /// one running total per PartNumber. Results that share a PartNumber are merged. For
        /// example, result A1 has ResultMH values with CrimpNormalDuplex 3 and 5, and a second
        /// result also keyed A1 has 2. The total for A1 then becomes 10. An empty mResult gives an
        /// empty dictionary, and a null PartNumber makes Dictionary throw ArgumentNullException.
        /// </summary>
        private void getSumOfPtn()
        {
            // A new dictionary on each call keeps a repeated call from adding onto old totals.
            sumOfPtn = new Dictionary<String, UPH_Info>();

            foreach (ResultMhCrimp rsMh in mResult)
            {
                // The first result seen for a PartNumber creates the UPH_Info that every later
                // result with the same key adds into.
                if (!sumOfPtn.ContainsKey(rsMh.PartNumber))
                {
                    sumOfPtn.Add(rsMh.PartNumber, new UPH_Info());
                }

                // Only the dictionary values are used, and the keys are ignored. Addition does not
                // depend on order, so the dictionary's enumeration order does not change the
                // totals.
                foreach (UPH_Info _uph in rsMh.ResultMH.Values)
                {
                    // Each line adds a field of the entry into the same-named field of the total.
                    // A field added to UPH_Info is not totalled unless a matching line is added
                    // here, and it also needs a row assignment in setColumnResultPage.
                    sumOfPtn[rsMh.PartNumber].CrimpNormalDuplex += _uph.CrimpNormalDuplex;
                    sumOfPtn[rsMh.PartNumber].CrimpNormalDuplexMs += _uph.CrimpNormalDuplexMs;
                    sumOfPtn[rsMh.PartNumber].CrimpNormalSide += _uph.CrimpNormalSide;
                    sumOfPtn[rsMh.PartNumber].CrimpNormalSideMs += _uph.CrimpNormalSideMs;
                    sumOfPtn[rsMh.PartNumber].CrimpNormalNone += _uph.CrimpNormalNone;
                    sumOfPtn[rsMh.PartNumber].CrimpNormalNoneMs += _uph.CrimpNormalNoneMs;
                    sumOfPtn[rsMh.PartNumber].CrimpNormalTwist += _uph.CrimpNormalTwist;
                    sumOfPtn[rsMh.PartNumber].CrimpNormalMdps += _uph.CrimpNormalMdps;
                    sumOfPtn[rsMh.PartNumber].CrimpDoubleDuplex += _uph.CrimpDoubleDuplex;
                    sumOfPtn[rsMh.PartNumber].CrimpDoubleDuplexMs += _uph.CrimpDoubleDuplexMs;
                    sumOfPtn[rsMh.PartNumber].CrimpDoubleSide += _uph.CrimpDoubleSide;
                    sumOfPtn[rsMh.PartNumber].CrimpDoubleSideMs += _uph.CrimpDoubleSideMs;
                    sumOfPtn[rsMh.PartNumber].CrimpSealDuplex += _uph.CrimpSealDuplex;
                    sumOfPtn[rsMh.PartNumber].CrimpSealDuplexMs += _uph.CrimpSealDuplexMs;
                    sumOfPtn[rsMh.PartNumber].CrimpSealSideNormal += _uph.CrimpSealSideNormal;
                    sumOfPtn[rsMh.PartNumber].CrimpSealSideNormalMs += _uph.CrimpSealSideNormalMs;
                    sumOfPtn[rsMh.PartNumber].CrimpSealSideNone += _uph.CrimpSealSideNone;
                    sumOfPtn[rsMh.PartNumber].CrimpSealSideNoneMs += _uph.CrimpSealSideNoneMs;
                    sumOfPtn[rsMh.PartNumber].CrimpSealSideSideDouble += _uph.CrimpSealSideSideDouble;
                    sumOfPtn[rsMh.PartNumber].CrimpSealDuplexTwist += _uph.CrimpSealDuplexTwist;
                    sumOfPtn[rsMh.PartNumber].CrimpSealSideTwist += _uph.CrimpSealSideTwist;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield1Core += _uph.SpecialCutShield1Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield2Core += _uph.SpecialCutShield2Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield3Core += _uph.SpecialCutShield3Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield4Core += _uph.SpecialCutShield4Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield5Core += _uph.SpecialCutShield5Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield6Core += _uph.SpecialCutShield6Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield7Core += _uph.SpecialCutShield7Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield8Core += _uph.SpecialCutShield8Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield9Core += _uph.SpecialCutShield9Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutShield10Core += _uph.SpecialCutShield10Core;
                    sumOfPtn[rsMh.PartNumber].SpecialCutTwistLeadWire += _uph.SpecialCutTwistLeadWire;
                    sumOfPtn[rsMh.PartNumber].SpecialCut_050_080 += _uph.SpecialCut_050_080;
                    sumOfPtn[rsMh.PartNumber].SpecialCut_081_250 += _uph.SpecialCut_081_250;
                    sumOfPtn[rsMh.PartNumber].SpecialCut_251_600 += _uph.SpecialCut_251_600;
                    sumOfPtn[rsMh.PartNumber].SpecialCutBattLeadWire += _uph.SpecialCutBattLeadWire;
                    sumOfPtn[rsMh.PartNumber].SpecialCutWheelSenserMarking += _uph.SpecialCutWheelSenserMarking;
                    sumOfPtn[rsMh.PartNumber].SpecialCutWheelSenser += _uph.SpecialCutWheelSenser;
                    sumOfPtn[rsMh.PartNumber].StripEpbStrip1 += _uph.StripEpbStrip1;
                    sumOfPtn[rsMh.PartNumber].StripEpbStrip2 += _uph.StripEpbStrip2;
                    sumOfPtn[rsMh.PartNumber].StripEpbStrip3 += _uph.StripEpbStrip3;
                    sumOfPtn[rsMh.PartNumber].SemiAutoSealStripCrimp += _uph.SemiAutoSealStripCrimp;
                    sumOfPtn[rsMh.PartNumber].SemiAutoStripCrimp += _uph.SemiAutoStripCrimp;
                    sumOfPtn[rsMh.PartNumber].BCrimpStube += _uph.BCrimpStube;
                    sumOfPtn[rsMh.PartNumber].BCrimpStubeShield += _uph.BCrimpStubeShield;
                    sumOfPtn[rsMh.PartNumber].BCrimpPVC += _uph.BCrimpPVC;
                    sumOfPtn[rsMh.PartNumber].BCrimpSleev += _uph.BCrimpSleev;
                    sumOfPtn[rsMh.PartNumber].BCrimpInsulator += _uph.BCrimpInsulator;
                    sumOfPtn[rsMh.PartNumber].BCrimpBracket += _uph.BCrimpBracket;
                    sumOfPtn[rsMh.PartNumber].BCrimpGrommet += _uph.BCrimpGrommet;
                    sumOfPtn[rsMh.PartNumber].BCrimpRubberCover += _uph.BCrimpRubberCover;
                    sumOfPtn[rsMh.PartNumber].BCrimpLampPVC += _uph.BCrimpLampPVC;
                    sumOfPtn[rsMh.PartNumber].BCrimpLampHousing += _uph.BCrimpLampHousing;
                    sumOfPtn[rsMh.PartNumber].BCrimpLampTube += _uph.BCrimpLampTube;
                    sumOfPtn[rsMh.PartNumber].BCrimpLampInnerSeal += _uph.BCrimpLampInnerSeal;
                    sumOfPtn[rsMh.PartNumber].BCrimpLampSeal += _uph.BCrimpLampSeal;
                    sumOfPtn[rsMh.PartNumber].BCrimpSeal += _uph.BCrimpSeal;
                    sumOfPtn[rsMh.PartNumber].BCrimpSealShield += _uph.BCrimpSealShield;
                    sumOfPtn[rsMh.PartNumber].BCrimpShieldPull += _uph.BCrimpShieldPull;
                    sumOfPtn[rsMh.PartNumber].BCrimpShield1StTaping += _uph.BCrimpShield1StTaping;
                    sumOfPtn[rsMh.PartNumber].BCrimpShield1StSTube += _uph.BCrimpShield1StSTube;
                    sumOfPtn[rsMh.PartNumber].BCrimpShieldCut += _uph.BCrimpShieldCut;
                    sumOfPtn[rsMh.PartNumber].BCrimpShieldInnerStrip += _uph.BCrimpShieldInnerStrip;
                    sumOfPtn[rsMh.PartNumber].BCrimpTwistStrip += _uph.BCrimpTwistStrip;
                    sumOfPtn[rsMh.PartNumber].BCrimpMJointStrip += _uph.BCrimpMJointStrip;
                    sumOfPtn[rsMh.PartNumber].BCrimpEndingCut += _uph.BCrimpEndingCut;
                    sumOfPtn[rsMh.PartNumber].BCrimpShieldCoreCut += _uph.BCrimpShieldCoreCut;
                    sumOfPtn[rsMh.PartNumber].SemiAutoLampSJoint += _uph.SemiAutoLampSJoint;
                    sumOfPtn[rsMh.PartNumber].SemiAutoSJoint_030_Under += _uph.SemiAutoSJoint_030_Under;
                    sumOfPtn[rsMh.PartNumber].SemiAutoSJoint_031_050 += _uph.SemiAutoSJoint_031_050;
                    sumOfPtn[rsMh.PartNumber].SemiAutoShield_030_Under += _uph.SemiAutoShield_030_Under;
                    sumOfPtn[rsMh.PartNumber].SemiAutoShield_031_050 += _uph.SemiAutoShield_031_050;
                    sumOfPtn[rsMh.PartNumber].SemiAutoInnerShield += _uph.SemiAutoInnerShield;
                    sumOfPtn[rsMh.PartNumber].SemiAutoSeal_030_Under += _uph.SemiAutoSeal_030_Under;
                    sumOfPtn[rsMh.PartNumber].SemiAutoSeal_031_Over += _uph.SemiAutoSeal_031_Over;
                    sumOfPtn[rsMh.PartNumber].SemiAutoDouble_030_Under += _uph.SemiAutoDouble_030_Under;
                    sumOfPtn[rsMh.PartNumber].SemiAutoDouble_031_Ovewr += _uph.SemiAutoDouble_031_Ovewr;
                    sumOfPtn[rsMh.PartNumber].SemiAutoSquib += _uph.SemiAutoSquib;
                    sumOfPtn[rsMh.PartNumber].SemiAutoLamp += _uph.SemiAutoLamp;
                    sumOfPtn[rsMh.PartNumber].SemiAutoSmallWire += _uph.SemiAutoSmallWire;
                    sumOfPtn[rsMh.PartNumber].SemiAuto_030_Under += _uph.SemiAuto_030_Under;
                    sumOfPtn[rsMh.PartNumber].SemiAuto_031_049 += _uph.SemiAuto_031_049;
                    sumOfPtn[rsMh.PartNumber].SemiAuto_050_099 += _uph.SemiAuto_050_099;
                    sumOfPtn[rsMh.PartNumber].SemiAuto_100_150 += _uph.SemiAuto_100_150;
                    sumOfPtn[rsMh.PartNumber].SemiAuto_151_300 += _uph.SemiAuto_151_300;
                    sumOfPtn[rsMh.PartNumber].SemiAuto_301_Over += _uph.SemiAuto_301_Over;
                    sumOfPtn[rsMh.PartNumber].SemiAutoUsmSide += _uph.SemiAutoUsmSide;
                    sumOfPtn[rsMh.PartNumber].SemiAutoUsmDuplex += _uph.SemiAutoUsmDuplex;
                    sumOfPtn[rsMh.PartNumber].EndingSJointTaping += _uph.EndingSJointTaping;
                    sumOfPtn[rsMh.PartNumber].EndingShieldTaping += _uph.EndingShieldTaping;
                    sumOfPtn[rsMh.PartNumber].EndingSpotTaping += _uph.EndingSpotTaping;
                    sumOfPtn[rsMh.PartNumber].EndingSTubeRingTml += _uph.EndingSTubeRingTml;
                    sumOfPtn[rsMh.PartNumber].EndingSTubeShield += _uph.EndingSTubeShield;
                    sumOfPtn[rsMh.PartNumber].EndingSTubeJoint += _uph.EndingSTubeJoint;
                    sumOfPtn[rsMh.PartNumber].EndingSTubeSmall += _uph.EndingSTubeSmall;
                    sumOfPtn[rsMh.PartNumber].EndingSTubeHev += _uph.EndingSTubeHev;
                    sumOfPtn[rsMh.PartNumber].EndingSTubeHeatGun += _uph.EndingSTubeHeatGun;
                    sumOfPtn[rsMh.PartNumber].EndingInjectionConn1 += _uph.EndingInjectionConn1;
                    sumOfPtn[rsMh.PartNumber].EndingInjectionConn2 += _uph.EndingInjectionConn2;
                    sumOfPtn[rsMh.PartNumber].EndingInjectionConn3 += _uph.EndingInjectionConn3;
                    sumOfPtn[rsMh.PartNumber].EndingInjectionBranch += _uph.EndingInjectionBranch;
                    sumOfPtn[rsMh.PartNumber].EndingTwist3000_Side += _uph.EndingTwist3000_Side;
                    sumOfPtn[rsMh.PartNumber].EndingTwist6000_Side += _uph.EndingTwist6000_Side;
                    sumOfPtn[rsMh.PartNumber].EndingTwist9000_Side += _uph.EndingTwist9000_Side;
                    sumOfPtn[rsMh.PartNumber].EndingTwist3000_Small += _uph.EndingTwist3000_Small;
                    sumOfPtn[rsMh.PartNumber].EndingTwist6000_Small += _uph.EndingTwist6000_Small;
                    sumOfPtn[rsMh.PartNumber].EndingTwist9000_Small += _uph.EndingTwist9000_Small;
                    sumOfPtn[rsMh.PartNumber].EndingTwist3000_Duplex += _uph.EndingTwist3000_Duplex;
                    sumOfPtn[rsMh.PartNumber].EndingTwist6000_Duplex += _uph.EndingTwist6000_Duplex;
                    sumOfPtn[rsMh.PartNumber].EndingTwist9000_Duplex += _uph.EndingTwist9000_Duplex;
                    sumOfPtn[rsMh.PartNumber].EndingTwist3Core += _uph.EndingTwist3Core;
                    sumOfPtn[rsMh.PartNumber].Check_Epb_SubColor += _uph.Check_Epb_SubColor;
                    sumOfPtn[rsMh.PartNumber].Check_Epb_Marking += _uph.Check_Epb_Marking;
                    sumOfPtn[rsMh.PartNumber].Check_WithStandVol += _uph.Check_WithStandVol;
                    sumOfPtn[rsMh.PartNumber].Check_WithStandVolWater += _uph.Check_WithStandVolWater;
                    sumOfPtn[rsMh.PartNumber].Check_RingTmlAirCheck += _uph.Check_RingTmlAirCheck;
                    // Check_Gate is totalled like the other fields, and setColumnResultPage uses
                    // it as the circuit count and as the multiplier for Work_D.
                    sumOfPtn[rsMh.PartNumber].Check_Gate += _uph.Check_Gate;
                }
            }
        }

        #region [ 첫번째 탭 ManHour 값 출력 ]

        /// <summary>
        /// Rebuilds the first tab's banded grid. It clears the old columns, adds the ITEM band and
        /// eight base columns, then adds the man-hour columns through createBandedColumn. It then
        /// creates a DataTable with one column per grid column and fills one row per entry in
        /// mResult from the sumOfPtn totals. Because the table is derived from the grid, the two
        /// always share column names.
        /// </summary>
        private void setColumnResultPage()
        {
            // Clearing first lets the method be called again without leaving duplicate columns,
            // which would make the DataTable Add below throw DuplicateNameException.
            bandedGridViewResult.Columns.Clear();

            GridBand bandHeader = new GridBand() { Caption = "ITEM", Name = "item" };
            setGridBandHeader(bandHeader, bandedGridViewResult);

            // headerBase and fieldBase are parallel arrays, and each caption pairs with the field
            // name at the same index. Both must keep eight entries in matching order. The \n
            // splits a caption over two header lines.
            string[] headerBase = { "법인", "차종", "품명", "품번", "회로수", "월\n생산계획", "일\n생산계획", "일 절압\n필요본수" };
            string[] fieldBase = { "Subsidiary", "Model", "Item", "PartNumber", "Circuits", "Plan_M", "Plan_D", "Work_D" };
            createBaseColumn(bandedGridViewResult, bandHeader, headerBase, fieldBase);

            // Adds the man-hour columns after the base columns. Their FieldNames must match the
            // dataRow keys assigned in the row loop below.
            createBandedColumn(bandedGridViewResult);

            System.Data.DataTable dtGrid = new System.Data.DataTable();

            // Mirrors the grid's columns into the DataTable so that each FieldName becomes a
            // DataColumn the grid binds to by name.
            foreach (var i in bandedGridViewResult.Columns)
            {
                // Relies on every column in this view being a BandedGridColumn. Any other column
                // type would leave des null and fail on the next line.
                var des = i as BandedGridColumn;

                DataColumn gridColumn = new DataColumn(des.FieldName);
                // Uses the grid column's ColumnType as the DataColumn type, so each assigned value
                // must be convertible to that type when the row is filled.
                gridColumn.DataType = des.ColumnType;

                dtGrid.Columns.Add(gridColumn);
            }

            // Adds one row per result, including results that share a PartNumber.
            foreach (ResultMhCrimp rsMh in mResult)
            {
                DataRow dataRow = dtGrid.NewRow();

                dataRow["Subsidiary"] = rsMh.PlantName;
                dataRow["Model"] = rsMh.Project;
                dataRow["Item"] = rsMh.Item;
                // Shortens the stored PartNumber for display. The string is split on underscores,
                // the last piece is kept and upper-cased, and "-SUB.XLS" is removed. For example,
                // "ABC_12345-sub.xls" becomes "12345-SUB.XLS", then "12345". Upper-casing first
                // lets a lower-case suffix match. A value with no underscore keeps the whole
                // string.
                dataRow["PartNumber"] = rsMh.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.XLS", "");

                // Looks up the untrimmed PartNumber, which is the key getSumOfPtn used. Results
                // with the same PartNumber therefore each show the same merged totals, not their
                // own share.
                var uph = sumOfPtn[rsMh.PartNumber];
                // The circuit count shown is the summed Check_Gate total for the PartNumber.
                dataRow["Circuits"] = uph.Check_Gate;

                dataRow["Plan_M"] = rsMh.Plan_M;
                dataRow["Plan_D"] = rsMh.Plan_D;
                // Daily work count is the daily plan times the circuit count. For example, Plan_D
                // 40 with Check_Gate 25 gives 1000.
                dataRow["Work_D"] = rsMh.Plan_D * uph.Check_Gate;

                // Each man-hour column is copied from the same-named UPH_Info total. Naming a
                // column that the DataTable lacks makes the DataRow indexer throw
                // ArgumentException. A table column that is never assigned stays DBNull in the
                // grid.
                dataRow["CrimpNormalDuplex"] = uph.CrimpNormalDuplex;
                dataRow["CrimpNormalDuplexMs"] = uph.CrimpNormalDuplexMs;
                dataRow["CrimpNormalSide"] = uph.CrimpNormalSide;
                dataRow["CrimpNormalSideMs"] = uph.CrimpNormalSideMs;
                dataRow["CrimpNormalNone"] = uph.CrimpNormalNone;
                dataRow["CrimpNormalNoneMs"] = uph.CrimpNormalNoneMs;
                dataRow["CrimpNormalTwist"] = uph.CrimpNormalTwist;
                dataRow["CrimpNormalMdps"] = uph.CrimpNormalMdps;
                dataRow["CrimpDoubleDuplex"] = uph.CrimpDoubleDuplex;
                dataRow["CrimpDoubleDuplexMs"] = uph.CrimpDoubleDuplexMs;
                dataRow["CrimpDoubleSide"] = uph.CrimpDoubleSide;
                dataRow["CrimpDoubleSideMs"] = uph.CrimpDoubleSideMs;
                dataRow["CrimpSealDuplex"] = uph.CrimpSealDuplex;
                dataRow["CrimpSealDuplexMs"] = uph.CrimpSealDuplexMs;
                dataRow["CrimpSealSideNormal"] = uph.CrimpSealSideNormal;
                dataRow["CrimpSealSideNormalMs"] = uph.CrimpSealSideNormalMs;
                dataRow["CrimpSealSideNone"] = uph.CrimpSealSideNone;
                dataRow["CrimpSealSideNoneMs"] = uph.CrimpSealSideNoneMs;
                dataRow["CrimpSealSideSideDouble"] = uph.CrimpSealSideSideDouble;
                dataRow["CrimpSealDuplexTwist"] = uph.CrimpSealDuplexTwist;
                dataRow["CrimpSealSideTwist"] = uph.CrimpSealSideTwist;
                dataRow["SpecialCutShield1Core"] = uph.SpecialCutShield1Core;
                dataRow["SpecialCutShield2Core"] = uph.SpecialCutShield2Core;
                dataRow["SpecialCutShield3Core"] = uph.SpecialCutShield3Core;
                dataRow["SpecialCutShield4Core"] = uph.SpecialCutShield4Core;
                dataRow["SpecialCutShield5Core"] = uph.SpecialCutShield5Core;
                dataRow["SpecialCutShield6Core"] = uph.SpecialCutShield6Core;
                dataRow["SpecialCutShield7Core"] = uph.SpecialCutShield7Core;
                dataRow["SpecialCutShield8Core"] = uph.SpecialCutShield8Core;
                dataRow["SpecialCutShield9Core"] = uph.SpecialCutShield9Core;
                dataRow["SpecialCutShield10Core"] = uph.SpecialCutShield10Core;
                dataRow["SpecialCutTwistLeadWire"] = uph.SpecialCutTwistLeadWire;
                dataRow["SpecialCut_050_080"] = uph.SpecialCut_050_080;
                dataRow["SpecialCut_081_250"] = uph.SpecialCut_081_250;
                dataRow["SpecialCut_251_600"] = uph.SpecialCut_251_600;
                dataRow["SpecialCutBattLeadWire"] = uph.SpecialCutBattLeadWire;
                dataRow["SpecialCutWheelSenserMarking"] = uph.SpecialCutWheelSenserMarking;
                dataRow["SpecialCutWheelSenser"] = uph.SpecialCutWheelSenser;
                dataRow["StripEpbStrip1"] = uph.StripEpbStrip1;
                dataRow["StripEpbStrip2"] = uph.StripEpbStrip2;
                dataRow["StripEpbStrip3"] = uph.StripEpbStrip3;
                dataRow["SemiAutoSealStripCrimp"] = uph.SemiAutoSealStripCrimp;
                dataRow["SemiAutoStripCrimp"] = uph.SemiAutoStripCrimp;
                dataRow["BCrimpStube"] = uph.BCrimpStube;
                dataRow["BCrimpStubeShield"] = uph.BCrimpStubeShield;
                dataRow["BCrimpPVC"] = uph.BCrimpPVC;
                dataRow["BCrimpSleev"] = uph.BCrimpSleev;
                dataRow["BCrimpInsulator"] = uph.BCrimpInsulator;
                dataRow["BCrimpBracket"] = uph.BCrimpBracket;
                dataRow["BCrimpGrommet"] = uph.BCrimpGrommet;
                dataRow["BCrimpRubberCover"] = uph.BCrimpRubberCover;
                dataRow["BCrimpLampPVC"] = uph.BCrimpLampPVC;
                dataRow["BCrimpLampHousing"] = uph.BCrimpLampHousing;
                dataRow["BCrimpLampTube"] = uph.BCrimpLampTube;
                dataRow["BCrimpLampInnerSeal"] = uph.BCrimpLampInnerSeal;
                dataRow["BCrimpLampSeal"] = uph.BCrimpLampSeal;
                dataRow["BCrimpSeal"] = uph.BCrimpSeal;
                dataRow["BCrimpSealShield"] = uph.BCrimpSealShield;
                dataRow["BCrimpShieldPull"] = uph.BCrimpShieldPull;
                dataRow["BCrimpShield1StTaping"] = uph.BCrimpShield1StTaping;
                dataRow["BCrimpShield1StSTube"] = uph.BCrimpShield1StSTube;
                dataRow["BCrimpShieldCut"] = uph.BCrimpShieldCut;
                dataRow["BCrimpShieldInnerStrip"] = uph.BCrimpShieldInnerStrip;
                dataRow["BCrimpTwistStrip"] = uph.BCrimpTwistStrip;
                dataRow["BCrimpMJointStrip"] = uph.BCrimpMJointStrip;
                dataRow["BCrimpEndingCut"] = uph.BCrimpEndingCut;
                dataRow["BCrimpShieldCoreCut"] = uph.BCrimpShieldCoreCut;
                dataRow["SemiAutoLampSJoint"] = uph.SemiAutoLampSJoint;
                dataRow["SemiAutoSJoint_030_Under"] = uph.SemiAutoSJoint_030_Under;
                dataRow["SemiAutoSJoint_031_050"] = uph.SemiAutoSJoint_031_050;
                dataRow["SemiAutoShield_030_Under"] = uph.SemiAutoShield_030_Under;
                dataRow["SemiAutoShield_031_050"] = uph.SemiAutoShield_031_050;
                dataRow["SemiAutoInnerShield"] = uph.SemiAutoInnerShield;
                dataRow["SemiAutoSeal_030_Under"] = uph.SemiAutoSeal_030_Under;
                dataRow["SemiAutoSeal_031_Over"] = uph.SemiAutoSeal_031_Over;
                dataRow["SemiAutoDouble_030_Under"] = uph.SemiAutoDouble_030_Under;
                dataRow["SemiAutoDouble_031_Ovewr"] = uph.SemiAutoDouble_031_Ovewr;
                dataRow["SemiAutoSquib"] = uph.SemiAutoSquib;
                dataRow["SemiAutoLamp"] = uph.SemiAutoLamp;
                dataRow["SemiAutoSmallWire"] = uph.SemiAutoSmallWire;
                dataRow["SemiAuto_030_Under"] = uph.SemiAuto_030_Under;
                dataRow["SemiAuto_031_049"] = uph.SemiAuto_031_049;
                dataRow["SemiAuto_050_099"] = uph.SemiAuto_050_099;
                dataRow["SemiAuto_100_150"] = uph.SemiAuto_100_150;
                dataRow["SemiAuto_151_300"] = uph.SemiAuto_151_300;
                dataRow["SemiAuto_301_Over"] = uph.SemiAuto_301_Over;
                dataRow["SemiAutoUsmSide"] = uph.SemiAutoUsmSide;
                dataRow["SemiAutoUsmDuplex"] = uph.SemiAutoUsmDuplex;
                dataRow["EndingSJointTaping"] = uph.EndingSJointTaping;
                dataRow["EndingShieldTaping"] = uph.EndingShieldTaping;
                dataRow["EndingSpotTaping"] = uph.EndingSpotTaping;
                dataRow["EndingSTubeRingTml"] = uph.EndingSTubeRingTml;
                dataRow["EndingSTubeShield"] = uph.EndingSTubeShield;
                dataRow["EndingSTubeJoint"] = uph.EndingSTubeJoint;
                dataRow["EndingSTubeSmall"] = uph.EndingSTubeSmall;
                dataRow["EndingSTubeHev"] = uph.EndingSTubeHev;
                dataRow["EndingSTubeHeatGun"] = uph.EndingSTubeHeatGun;
                dataRow["EndingInjectionConn1"] = uph.EndingInjectionConn1;
                dataRow["EndingInjectionConn2"] = uph.EndingInjectionConn2;
                dataRow["EndingInjectionConn3"] = uph.EndingInjectionConn3;
                dataRow["EndingInjectionBranch"] = uph.EndingInjectionBranch;
                dataRow["EndingTwist3000_Side"] = uph.EndingTwist3000_Side;
                dataRow["EndingTwist6000_Side"] = uph.EndingTwist6000_Side;
                dataRow["EndingTwist9000_Side"] = uph.EndingTwist9000_Side;
                dataRow["EndingTwist3000_Small"] = uph.EndingTwist3000_Small;
                dataRow["EndingTwist6000_Small"] = uph.EndingTwist6000_Small;
                dataRow["EndingTwist9000_Small"] = uph.EndingTwist9000_Small;
                dataRow["EndingTwist3000_Duplex"] = uph.EndingTwist3000_Duplex;
                dataRow["EndingTwist6000_Duplex"] = uph.EndingTwist6000_Duplex;
                dataRow["EndingTwist9000_Duplex"] = uph.EndingTwist9000_Duplex;
                dataRow["EndingTwist3Core"] = uph.EndingTwist3Core;
                dataRow["Check_Epb_SubColor"] = uph.Check_Epb_SubColor;
                dataRow["Check_Epb_Marking"] = uph.Check_Epb_Marking;
                dataRow["Check_WithStandVol"] = uph.Check_WithStandVol;
                dataRow["Check_WithStandVolWater"] = uph.Check_WithStandVolWater;
                dataRow["Check_RingTmlAirCheck"] = uph.Check_RingTmlAirCheck;
                // Check_Gate also appears in its own column, in addition to the Circuits value
                // above.
                dataRow["Check_Gate"] = uph.Check_Gate;

                dtGrid.Rows.Add(dataRow);
            }

            // Binding replaces the previous table, so a repeated call shows only the freshly built
            // rows.
            gridControlResult.DataSource = dtGrid;
            // Runs after binding so that column widths are measured against the loaded values.
            bandedGridViewResult.BestFitColumns();
        }

        #endregion

    }
}
