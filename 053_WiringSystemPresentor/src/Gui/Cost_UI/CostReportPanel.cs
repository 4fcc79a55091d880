/*
 * Builds a cost report panel for one harness design from BOM lists, rate tables and revision
 * settings handed in by the caller. The constructor stores these inputs in fields and opens a
 * splash wait form. It calls GetOptionList to fix the option order and GetParameter to pick
 * exchange rates, the wage, the indirect expense rate and the T01 to T09 rates for the chosen
 * revision and year. It then runs the Set steps in a fixed order, updating the wait form's
 * description before each one. It closes the form and can show the elapsed time in a message box.
 * Row indicator handlers number the rows of every grid from 1.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking;

// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)

using WiringSystem.Model;

using WiringSystem.Presentor;

// using WiringSystem.Presentor.DB; (no file declares this namespace)
// using WiringSystem.Presentor.Interface; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.CommonModal; (no file declares this namespace)
// using WiringSystem.Presentor.Utility; (no file declares this namespace)

using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;

// using WiringSystem.Model.OpionBom; (no file declares this namespace)
// using ExtensionCommandNamespace; (no file declares this namespace)

using Microsoft.WindowsAPICodePack.Dialogs;

using System.Diagnostics;   //ScheduleTime Check
// using WiringSystem.Presentor.Gui.ResultViewer.Forms.PN관리; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.HarnessInformation; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.ResultViewer; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.LoadingForm; (no file declares this namespace)
#endregion

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        /// <summary>
        /// Stored by the constructor and not read by any method in this class body.
        /// </summary>
        private string m_userName;
        public string DesignId;
        public string WireBomInfo;
        public string HsgBomInfo;
        private List<WireOptionBomItem> m_wireList;
        private List<HsgOptionBomItem> m_hsgList;
        private IList<PartList> m_partnumberList;
        /// <summary>
        /// Keeps the caller's list reference as given; the constructor does not filter it.
        /// </summary>
        private IList<TaldavexCostData> TaldavexCostDbData;

        private List<LossRate> LossRateList;    //Loss율
        private List<ScrapRate> ScrapRateList;  //폐각율

        private List<TwistSldManagement> TwistSldManagementList;
        private List<EtcCostManagementRate> EtcCostManagementRateList;

        private List<WageRate> WageRateList;    //원가비율(표준노무비)
        private List<Rates> RatesList;
        private List<LdcRate> LdcRateList;  //LDC관리(e-mart 물류비계산표)
        private List<TariffRate> TriffRateList; //관세율

        private List<WireCost> WireCostList;
        private List<ProcessingCost> ProcessingCostList;

        /// <summary>
        /// StrRev picks the 차수 entry in the wage, processing cost and etc cost lists; StrRates
        /// picks the 연도 entry in RatesList; StrWageRate picks the 항목 inside the chosen wage entry.
        /// All six strings are also shown in read-only text edits.
        /// </summary>
        private string StrRev;   
        private string StrWageRate;   
        private string StrRates;   
        private string StrWireCost;   
        private string StrType;   
        private string StrLineType;

        /// <summary>
        /// Nullable so that a currency with no entry for the StrRates year stays null instead of
        /// turning into 0.
        /// </summary>
        private double? USD;
        private double? EUR;
        private double? JPY;
        /// <summary>
        /// Set by GetParameter; it stays 0 when no wage entry matches both StrRev and StrWageRate.
        /// </summary>
        private double Wage;
        /// <summary>
        /// Rates for codes T01 to T09 of the StrRev revision; each falls back to 0 when its code is
        /// missing or its value cannot be converted.
        /// </summary>
        private double T01;
        private double T02;
        private double T03;
        private double T04;
        private double T05;
        private double T06;
        private double T07;
        private double T08;
        private double T09;
        /// <summary>
        /// Unlike Wage and T01 to T09, GetParameter does not reset this before searching, so with
        /// no match it keeps its earlier value, 0 on a new panel.
        /// </summary>
        private double 간접경비율;

        private DataRow 재료비RowTotal;
        private DataRow 가공비sumRowTotal;

        private DataRow Cover재료비Row;
        private DataRow CorverKD재료비row;
        private DataRow CorverLP재료비row;
        private DataRow Cover노무비Row;
        private DataRow Cover경비Row;
        private DataRow Cover가공비Row;
        private DataRow Cover물류비Row;
        private DataRow Cover임가공관세Row;
        private DataRow Cover제조원가Row;
        private DataRow Cover일반관리비Row;
        private DataRow Cover이윤Row;
        private DataRow Cover재료관리비Row;
        private DataRow CoverRnD비Row;
        private DataRow Cover견적가격Row;

        private DataRow PNASSYRow;
        private DataRow PN재료비Row;
        private DataRow PN노무비Row;
        private DataRow PN경비Row;
        private DataRow PN물류비Row;
        private DataRow PN임가공관세Row;
        private DataRow PN일관비Row;
        private DataRow PN이윤Row;
        private DataRow PN재관비Row;
        private DataRow PNRnDRow;
        private DataRow PN회로수Row;
        private DataRow PN부품관세Row;

        /// <summary>
        /// Holds the PartList entries whose PartNumber appears in the constructor's samplePnList
        /// argument; it stays empty when either list is null.
        /// </summary>
        private List<PartList> _samplePnList = new List<PartList>();

        /// <summary>
        /// Loaded once per panel through CostHelper.GetAllCostDBMap while the constructor runs.
        /// </summary>
        private Dictionary<string, CostDBGridItem> ManufactureDbMap;
        /// <summary>
        /// Built by GetOptionList: "STD" first when a housing uses it, then the other options
        /// ordered by length and then by string comparison.
        /// </summary>
        private List<string> m_optionList;
        public Bitmap OriImage;

        public GridControl gridControlPartnumberTable;
        private GridView gridViewPartnumberTable;

        public GridControl gridControlWireList;
        public GridView gridViewWireList;

        public GridControl gridControlHsgList;
        public GridView gridViewHsgList;

        public GridControl gridControlCover;
        private BandedGridView bandedGridViewCover;

        public GridControl gridControlMatCost;
        public BandedGridView bandedGridViewMatCost;

        public GridControl gridControlProCost;
        private BandedGridView bandedGridViewProCost;

        public GridControl gridControlPNCost;
        private BandedGridView bandedGridViewPNCost;

        private List<IHarnessDesign> m_designs;
        private TabbedView m_tabbedView;
        private HsgOptionBomItem selectedHsgItem;
        private WireOptionBomItem selectedWireItem;

        private string selectedMatchCode;
        /// <summary>
        /// Both code-to-figure maps start empty in the constructor; these public ones can be read
        /// and filled from outside the class.
        /// </summary>
        public Dictionary<string, List<string>> matchCodeFigureIdListMap;
        private string selectedProCode;
        public Dictionary<string, List<string>> proCodeFigureIdListMap;

        private string selectedPNCostCode;
        /// <summary>
        /// Created empty in the constructor along with the two code maps.
        /// </summary>
        private Dictionary<string, bool> pNCostOptionMap;
        private string selectedOptionCode;

        private bool mousing = false;
        private System.Drawing.Point mouseDownPt;
        private DockPanel RouteInfoDockPanel;
        private ListView RouteInfoListView;
        /// <summary>
        /// Color map handed in by the caller and assigned before InitializeComponent runs.
        /// </summary>
        public Dictionary<string, int> m_codeColorMap;

        public XtraTabControl xtraTabControlCostReport;
        public XtraTabPage xtraTabPageDesign;
        public XtraTabPage xtraTabPageWireBom;
        public XtraTabPage xtraTabPageHsgBom;
        public XtraTabPage xtraTabPageMatCost;
        public XtraTabPage xtraTabPageProCost;
        public XtraTabPage xtraTabPagePNCost;
        public XtraTabPage xtraTabPageCover;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private MenuStrip menuStrip6;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toExcelToolStripMenuItem;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private MenuStrip menuStrip3;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private TableLayoutPanel tableLayoutPanel5;
        private PanelControl panelControl1;
        private SimpleButton simpleButtonToExcel;
        private TextEdit textEditLineType;
        private TextEdit textEditType;
        private TextEdit textEditWireCost;
        private TextEdit textEditRates;
        private TextEdit textEditWageRate;
        private TextEdit textEditRev;
        private LabelControl labelControl8;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private PictureBox pictureBox1;
        private Panel panelDesignImage;
        private TableLayoutPanel tableLayoutPanel6;
        private MenuStrip menuStrip4;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem changeImageFileToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel7;
        private PanelControl panelControl2;
        private LabelControl labelControlCostReportInfo;
        private TableLayoutPanel tableLayoutPanel9;
        private MenuStrip menuStrip7;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem13;
        private TableLayoutPanel tableLayoutPanel8;
        private MenuStrip menuStrip5;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private XtraTabPage xtraTabPagePartNumber;
        private TableLayoutPanel tableLayoutPanel10;
        private MenuStrip menuStrip8;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem toolStripMenuItem15;
        private SimpleButton simpleButtonSaveDb;
        private SimpleButton simpleButtonRealMat;
        /// <summary>
        /// Container for designer components, created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the whole report while it runs: the Set steps below all complete before the
        /// constructor returns. showMessBox decides whether the build time is shown, isApplyImage
        /// decides whether SetDesignImage runs, and strLoadingPannelCaption replaces the wait form
        /// caption when it is not empty.
        /// </summary>
        public CostReportPanel(String userName
            , string designId
            , string wireBomInfo
            , string hsgBomInfo
            , List<WireOptionBomItem> wireList
            , List<HsgOptionBomItem> hsgList
            , IList<PartList> partnumberList
            , List<string> samplePnList
            , IList<TaldavexCostData> taldavexCostDbData
            , List<LossRate> lossRateList
            , List<ScrapRate> scrapRateList
            , List<TwistSldManagement> twistSldManagementList
            , List<EtcCostManagementRate> etcCostManagementRateList
            , List<WageRate> wageRateList
            , List<Rates> ratesList
            , List<LdcRate> ldcRateList
            , List<TariffRate> triffRateList
            , List<WireCost> wireCostList
            , List<ProcessingCost> processingCostList
            , string strRev
            , string strWageRate
            , string strRates
            , string strWireCost
            , string strType
            , string strLineType
            , List<IHarnessDesign> designs
            , TabbedView tabbedView
            , DockPanel routeInfoDockPanel
            , ListView routeInfoListView
            , Dictionary<string, int> codeColorMap
            , bool showMessBox
            , bool isApplyImage = true
            , string strLoadingPannelCaption = null
            )
        {
            // Times the whole build, from the splash form to the last Set step, for the optional
            // message box at the end.
            var stopWatch = new Stopwatch();
            stopWatch.Start();

            // Any wait form left open is closed first, so the loading form shown next is the only
            // one on screen.
            var LoadingPanelFormCheck = DevExpress.XtraSplashScreen.SplashScreenManager.Default;
            if (LoadingPanelFormCheck != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            // The caption changes only when a non-empty caption is passed; otherwise the loading
            // form keeps its own caption.
            if (!string.IsNullOrEmpty(strLoadingPannelCaption)) DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormCaption(strLoadingPannelCaption);

            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("원가산출 준비중..");
            // Forces a garbage collection before the report is built; a second one runs after the
            // build.
            GC.Collect();

            // These three references are stored before InitializeComponent; they do not depend on
            // the designer controls.
            RouteInfoDockPanel = routeInfoDockPanel;
            RouteInfoListView = routeInfoListView;
            m_codeColorMap = codeColorMap; 

            // Creates the labels, text edits and grid views; every control access below depends on
            // this call coming first.
            InitializeComponent();

            m_userName = userName;

            DesignId = designId;
            WireBomInfo = wireBomInfo;
            HsgBomInfo = hsgBomInfo;
            m_wireList = wireList;
            m_hsgList = hsgList;
            m_partnumberList = partnumberList;
            TaldavexCostDbData = taldavexCostDbData;
            LossRateList = lossRateList;
            ScrapRateList = scrapRateList;
            TwistSldManagementList = twistSldManagementList;
            EtcCostManagementRateList = etcCostManagementRateList;
            WageRateList = wageRateList;
            RatesList = ratesList;
            LdcRateList = ldcRateList;
            TriffRateList = triffRateList;
            WireCostList = wireCostList;
            ProcessingCostList = processingCostList;
            StrRev = strRev;
            StrWageRate = strWageRate;
            StrRates = strRates;
            StrWireCost = strWireCost;
            StrType = strType;
            StrLineType = strLineType;
            m_designs = designs;
            m_tabbedView = tabbedView;

            // Each panel gets its own maps, so codes recorded on one report do not leak into
            // another.
            matchCodeFigureIdListMap = new Dictionary<string, List<string>>();
            proCodeFigureIdListMap = new Dictionary<string, List<string>>();
            pNCostOptionMap = new Dictionary<string, bool>();

            ManufactureDbMap = CostHelper.GetAllCostDBMap();

            // When WireBomInfo is null, the label shows a fixed Korean caption in place of BOM
            // info.
            labelControlCostReportInfo.Text = WireBomInfo;
            if (WireBomInfo == null) labelControlCostReportInfo.Text = "외부BOM Report";

            // The settings are display-only here; they are taken from the constructor arguments
            // and cannot be edited in the panel.
            textEditRev.Properties.ReadOnly = true;
            textEditRev.Text = StrRev;
            textEditWageRate.Properties.ReadOnly = true;
            textEditWageRate.Text = StrWageRate;
            textEditRates.Properties.ReadOnly = true;
            textEditRates.Text = StrRates;
            textEditWireCost.Properties.ReadOnly = true;
            textEditWireCost.Text = StrWireCost;
            textEditType.Properties.ReadOnly = true;
            textEditType.Text = StrType;
            textEditLineType.Properties.ReadOnly = true;
            textEditLineType.Text = StrLineType;

            // Attaches the same 1-based row numbering to all seven grid views.
            gridViewPartnumberTable.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridViewPartnumberTable_CustomDrawRowIndicator);
            gridViewWireList.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridViewWireList_CustomDrawRowIndicator);
            gridViewHsgList.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridViewHsgList_CustomDrawRowIndicator);
            bandedGridViewCover.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(bandedGridViewCover_CustomDrawRowIndicator);
            bandedGridViewMatCost.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(bandedGridViewMatCost_CustomDrawRowIndicator);
            bandedGridViewProCost.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(bandedGridViewProCost_CustomDrawRowIndicator);
            bandedGridViewPNCost.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(bandedGridViewPNCost_CustomDrawRowIndicator);

            // Keeps m_partnumberList's order and drops names with no PartList entry: part numbers
            // A, B and C with samplePnList {"C", "A"} give _samplePnList [A, C].
            if (m_partnumberList != null)
            {
                if (samplePnList != null)
                {
                    foreach (var item in m_partnumberList)
                    {
                        if (samplePnList.Contains(item.PartNumber)) _samplePnList.Add(item);
                    }
                }
            }

            // These two calls fill m_optionList and the rate fields before any of the Set steps
            // below run.
            GetOptionList();
            GetParameter();

            // With isApplyImage false, SetDesignImage is not called at all, and the other steps
            // still run.
            if (isApplyImage)
            {
                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Design Image 생성중..");
                SetDesignImage();
            }
            // The steps run strictly in this order, and each updates the wait form text just
            // before it starts.
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("PartnumberTable 생성중..");
            SetPartnumberTable();
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("WireBom 생성중..");
            SetWireBom();
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("HsgBom 생성중..");
            SetHsgBom();
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("재료비 생성중..");
            SetMaterialCostDataTable();
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("가공비 생성중..");
            SetProcessingCostDataTable();
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("표지 생성중..");
            SetCoverDataTable();
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("가격참조 생성중..");
            SetPNCostDataTable();

            // The wait form closes before the timing is formatted and before the optional message
            // box opens.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            stopWatch.Stop();
            // Shows hours:minutes:seconds.hundredths; an elapsed time of 83.456 seconds gives
            // "00:01:23.45", because 456 ms / 10 = 45.
            var scheduleTime = string.Format("{0:00}:{1:00}:{2:00}.{3:00}", stopWatch.Elapsed.Hours,
                                    stopWatch.Elapsed.Minutes, stopWatch.Elapsed.Seconds, stopWatch.Elapsed.Milliseconds / 10);
            GC.Collect();
            if (showMessBox)
            {
                // The dialog result is not used; the box only reports the build time.
                MessBox messBox = new MessBox("레포트 생성 시간 : " + scheduleTime);
                var result = messBox.ShowDialog();
            }
        }

        #region GetParameter

        /// <summary>
        /// Assembles m_optionList in three passes over the wire and housing BOM items, resetting it
        /// first so a repeated call does not duplicate entries.
        /// </summary>
        private void GetOptionList()
        {
            m_optionList = new List<string>();

            //Option 정렬방식 (STD 우선, 이후 길이순/사전순)
            List<string> tempOption = new List<string>();
            // Collects every distinct non-STD option from wires and housings, keeping the order it
            // is first seen, ready for sorting.
            foreach (var item in m_wireList)
            {
                if (item.Option == "STD")
                {
                    continue;
                }
                else if (!tempOption.Contains(item.Option))
                {
                    tempOption.Add(item.Option);
                }
            }

            foreach (var hsgItem in m_hsgList)
            {
                if (hsgItem.Option == "STD")
                {
                    continue;
                }
                else if (!tempOption.Contains(hsgItem.Option))
                {
                    tempOption.Add(hsgItem.Option);
                }
            }

            // Shorter options sort first, and options of equal length fall back to
            // string.CompareTo, which uses the current culture. Example: B2, A, B10, C become A,
            // C, B2, B10.
            tempOption.Sort(new Comparison<string>((p1, p2) =>
            {
                int p1Length = p1.Length;
                int p2Length = p2.Length;

                if (p1Length == p2Length)
                    return p1.CompareTo(p2);
                return p1.Length.CompareTo(p2.Length);
            }));

            // "STD" goes first only if some housing item has it; an STD option found only on wires
            // is not added to the list.
            foreach (var hsgItem in m_hsgList)
            {
                if (hsgItem.Option == "STD")
                {
                    m_optionList.Add("STD");
                    break;
                }
            }

            // Appends the sorted options after "STD"; the Contains check keeps each option to one
            // entry.
            foreach (var item in tempOption)
            {
                if (!m_optionList.Contains(item))
                {
                    m_optionList.Add(item);
                }
            }

            // Adds any housing option not yet in the list, at the end, in housing list order.
            foreach (var hsgItem in m_hsgList)
            {
                if (!m_optionList.Contains(hsgItem.Option))
                {
                    m_optionList.Add(hsgItem.Option);
                }
            }
        }

        /// <summary>
        /// Reads the lists given to the constructor and writes the USD, EUR, JPY, Wage, 간접경비율 and
        /// T01 to T09 fields. Each value is picked by matching StrRates, StrRev or StrWageRate.
        /// </summary>
        private void GetParameter()
        {
            //환율
            #region
            foreach (Rates rates in RatesList)
            {
                // There is no break here, so when several entries share the same currency and
                // year, the last one scanned wins. Currencies other than USD, EUR and JPY are
                // ignored.
                foreach (CountryRateItem item in rates.데이타)
                {
                    if (item.연도 == StrRates)
                    {
                        if (rates.환종 == "USD")
                            USD = item.Value;
                        if (rates.환종 == "EUR")
                            EUR = item.Value;
                        if (rates.환종 == "JPY")
                            JPY = item.Value;
                    }
                }
            }
            #endregion
            //노무비
            #region
            Wage = 0;
            // Only the first wage entry whose 차수 equals StrRev is searched. If it has no 항목 equal
            // to StrWageRate, Wage stays 0 and later revisions with the same 차수 are not tried.
            foreach (WageRate item in WageRateList)
            {
                if (item.차수 == StrRev)
                {
                    foreach (CostRateItem data in item.데이타)
                    {
                        if (data.항목 == StrWageRate)
                        {
                            Wage = Convert.ToDouble(data.value);
                            break;
                        }
                    }

                    break;
                }
            }

            #endregion

            //경비율
            #region
            foreach (ProcessingCost processItem in ProcessingCostList)
            {
                // Takes the first non-null 경비율 from the first processing cost entry for StrRev.
                // Later items and later entries with the same 차수 are ignored.
                if (processItem.차수 == StrRev)
                {
                    foreach (ProcessingCostItem processingCostItem in processItem.데이타)
                    {
                        if (processingCostItem.경비율 != null)
                        {
                            간접경비율 = Convert.ToDouble(processingCostItem.경비율);
                            break;
                        }
                    }

                    break;
                }
            }
            #endregion

            //기타비용 관리율
            #region
            T01 = 0;
            T02 = 0;
            T03 = 0;
            T04 = 0;
            T05 = 0;
            T06 = 0;
            T07 = 0;
            T08 = 0;
            T09 = 0;
            // T01 to T09 are reset above, so a revision with no matching entry leaves all nine at
            // 0.
            foreach (EtcCostManagementRate item in EtcCostManagementRateList)
            {
                if (item.차수 == StrRev)
                {
                    // Every item of the matched revision is scanned without a break, so a code
                    // that appears twice ends up with the later value. Codes other than T01 to T09
                    // are skipped.
                    foreach (CostRateItem costItem in item.데이타)
                    {
                        if (costItem.코드 == "T01")
                        {
                            try
                            {
                                T01 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T01 = 0;
                            }
                        }
                        else if (costItem.코드 == "T02")
                        {
                            try
                            {
                                T02 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T02 = 0;
                            }
                        }
                        else if (costItem.코드 == "T03")
                        {
                            try
                            {
                                T03 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T03 = 0;
                            }
                        }
                        else if (costItem.코드 == "T04")
                        {
                            try
                            {
                                T04 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T04 = 0;
                            }
                        }
                        else if (costItem.코드 == "T05")
                        {
                            try
                            {
                                T05 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T05 = 0;
                            }
                        }
                        else if (costItem.코드 == "T06")
                        {
                            try
                            {
                                T06 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T06 = 0;
                            }
                        }
                        else if (costItem.코드 == "T07")
                        {
                            try
                            {
                                T07 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T07 = 0;
                            }
                        }
                        else if (costItem.코드 == "T08")
                        {
                            try
                            {
                                T08 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T08 = 0;
                            }
                        }
                        else if (costItem.코드 == "T09")
                        {
                            try
                            {
                                T09 = Convert.ToDouble(costItem.value);
                            }
                            catch
                            {
                                T09 = 0;
                            }
                        }
                    }

                    // Only the first entry whose 차수 matches StrRev is used, even if later entries
                    // share the same 차수.
                    break;
                }
            }
            #endregion
        }

        #endregion
        # region Event
        /// <summary>
        /// Grid row handles start at 0, so the indicator shows handle + 1: handle 0 shows "1" and
        /// handle 9 shows "10".
        /// </summary>
        private void gridViewPartnumberTable_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            // The indicator cell of the column header has an invalid handle, so it keeps its
            // default text.
            if (view.IsValidRowHandle(e.RowHandle))
            {
                var rowId = e.RowHandle + 1;
                e.Info.DisplayText = rowId.ToString();
            }
        }

        /// <summary>
        /// Numbers housing BOM rows from 1 in the same way as the part number table.
        /// </summary>
        private void gridViewHsgList_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.IsValidRowHandle(e.RowHandle))
            {
                var rowId = e.RowHandle + 1;
                e.Info.DisplayText = rowId.ToString();
            }
        }

        /// <summary>
        /// Numbers wire BOM rows from 1; rows that fail the handle check keep their default
        /// indicator text.
        /// </summary>
        private void gridViewWireList_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.IsValidRowHandle(e.RowHandle))
            {
                var rowId = e.RowHandle + 1;
                e.Info.DisplayText = rowId.ToString();
            }
        }

        /// <summary>
        /// BandedGridView derives from GridView, so the cast succeeds for the banded cover view and
        /// the same numbering applies.
        /// </summary>
        private void bandedGridViewCover_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.IsValidRowHandle(e.RowHandle))
            {
                var rowId = e.RowHandle + 1;
                e.Info.DisplayText = rowId.ToString();
            }
        }

        /// <summary>
        /// Numbers material cost rows from 1 on the banded view.
        /// </summary>
        private void bandedGridViewMatCost_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.IsValidRowHandle(e.RowHandle))
            {
                var rowId = e.RowHandle + 1;
                e.Info.DisplayText = rowId.ToString();
            }
        }

        /// <summary>
        /// Numbers processing cost rows from 1 on the banded view.
        /// </summary>
        private void bandedGridViewProCost_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.IsValidRowHandle(e.RowHandle))
            {
                var rowId = e.RowHandle + 1;
                e.Info.DisplayText = rowId.ToString();
            }
        }

        /// <summary>
        /// Numbers part number cost rows from 1 on the banded view, like the other six handlers.
        /// </summary>
        private void bandedGridViewPNCost_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.IsValidRowHandle(e.RowHandle))
            {
                var rowId = e.RowHandle + 1;
                e.Info.DisplayText = rowId.ToString();
            }
        }
        #endregion
    }
}
