/*
 * Displays a stored cost report as a set of tabs: a design image, a part-number table, wire and
 * housing BOM lists, and material, processing, cover and price-reference cost tables. The
 * constructor receives every dataset already loaded and stores it in fields. It fills the
 * read-only header boxes, adds row numbering to each grid and reads processing-cost rates from the
 * option BOM database. It then builds the option list and sample part list before filling each tab
 * in turn, updating the description of a wait form the caller must already have open. The image
 * tab supports percentage zoom, drag panning, saving as BMP and swapping in a new file, and grids
 * export through SaveToExcel.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor;
// using WiringSystem.Presentor.Gui_UI.Route_UI; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.OptionWiring; (no file declares this namespace)
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
// using WiringSystem.Presentor.Service; (no file declares this namespace)
using WW.Cad.Drawing;
using WW.Math;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanelByDB : UserControl
    {
        #region [Field]
        private string m_userName;
        /// <summary>
        /// Key passed to FindHelper.GetDbPartListByIHarnessDesignId when building the sample part
        /// list.
        /// </summary>
        public string DesignId;
        /// <summary>
        /// Header text shown before the user and date in the info label; null switches the label to
        /// the external-BOM caption.
        /// </summary>
        public string WireBomInfo;
        public string HsgBomInfo;

        /// <summary>
        /// Header values copied verbatim into read-only text boxes; they are never parsed in the
        /// control.
        /// </summary>
        private string StrRev;
        private string StrWageRate;
        private string StrRates;
        private string StrWireCost;
        private string StrType;
        private string StrLineType;

        /// <summary>
        /// Full-resolution source image; zoom levels are always rebuilt from this, never from the
        /// scaled copy in pictureBox1.
        /// </summary>
        public Bitmap OriImage;
        /// <summary>
        /// Drag state for panning: set on mouse down, read on mouse move, cleared on mouse up.
        /// </summary>
        private bool mousing = false;
        /// <summary>
        /// Mouse position at drag start, in picture-box coordinates, used as the fixed origin for
        /// each move delta.
        /// </summary>
        private Point mouseDownPt = new Point();
        private List<string> m_pnList;

        private DataTable m_pnDt;

        private List<WireOptionBomItem> m_wireList;
        private List<HsgOptionBomItem> m_hsgList;
        private DataTable m_coverCostDt;
        private DataTable m_matCostDt;
        private DataTable m_proCostDt;
        private DataTable m_pnCostDt;

        /// <summary>
        /// Rates deserialized from the first CostRateDbModel record; stays an empty list when the
        /// table has no rows.
        /// </summary>
        private List<OptionBom_CostTeam.Model.ProcessingCost> ProcessingCostList;

        private IList<PartList> _partnumberList;
        /// <summary>
        /// Part numbers whose amount column exists in the cover cost table, in column order;
        /// appended to, never cleared.
        /// </summary>
        private List<PartList> _samplePnList = new List<PartList>();
        /// <summary>
        /// Options with STD first (if any housing item uses it), then the rest ordered by length
        /// and then by string comparison.
        /// </summary>
        private List<string> m_optionList;
        public DevExpress.XtraGrid.GridControl gridControlPartnumberTable;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPartnumberTable;
        public DevExpress.XtraGrid.GridControl gridControlWireList;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewWireList;
        public DevExpress.XtraGrid.GridControl gridControlHsgList;
        public DevExpress.XtraGrid.Views.Grid.GridView gridViewHsgList;
        public DevExpress.XtraGrid.GridControl gridControlCover;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewCover;
        public DevExpress.XtraGrid.GridControl gridControlMatCost;
        public DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewMatCost;
        public DevExpress.XtraGrid.GridControl gridControlProCost;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewProCost;
        public DevExpress.XtraGrid.GridControl gridControlPNCost;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridViewPNCost;

        private List<IHarnessDesign> m_designs;
        private TabbedView m_tabbedView;

        private HsgOptionBomItem selectedHsgItem;
        private WireOptionBomItem selectedWireItem;

        private string selectedMatchCode;
        /// <summary>
        /// Created empty by the constructor.
        /// </summary>
        public Dictionary<string, List<string>> matchCodeFigureIdListMap;

        private string selectedProCode;
        /// <summary>
        /// Supplied by the caller rather than built here.
        /// </summary>
        private Dictionary<string, List<string>> proCodeFigureIdListMap;

        private string selectedPNCostCode;
        /// <summary>
        /// Created empty by the constructor.
        /// </summary>
        private Dictionary<string, bool> pNCostOptionMap;
       
        private string selectedOptionCode;
        #endregion

        #region [Right Panel Setting]
        private DockPanel RouteInfoDockPanel;
        private ListView RouteInfoListView;
        #endregion

        #region [일반함수]
        // 색상 저장 맵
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
        private IContainer components = null;

        public CostReportPanelByDB(string userName, string designId, string info, string name, string user, string description, DateTime savedDate, List<string> pnList, string strRev, string strWageRate, string strRates, string strWireCost, string strType, string strLineType, Bitmap designImage, DataTable pnDt, List<WireOptionBomItem> wireList, List<HsgOptionBomItem> hsgList, DataTable coverCostDt, DataTable matCostDt, DataTable proCostDt, DataTable pnCostDt, Dictionary<string, List<string>> proCodeMap, List<IHarnessDesign> designs, TabbedView tabbedView, DockPanel routeInfoDockPanel, ListView routeInfoListView, Dictionary<string, int> codeColorMap)
        {
            // Forces a full garbage collection before the grids and image for this report are
            // allocated.
            GC.Collect();
            #region [Right Panel Setting]
            RouteInfoDockPanel = routeInfoDockPanel;
            RouteInfoListView = routeInfoListView;
            #endregion
            m_codeColorMap = codeColorMap;
            // Must run before any designer control such as labelControlCostReportInfo or the text
            // boxes below is touched; the assignments above only set fields.
            InitializeComponent();

            m_userName = userName;
            OriImage = designImage;

            WireBomInfo = info;
            m_pnList = pnList;

            m_pnDt = pnDt;

            m_wireList = wireList;
            m_hsgList = hsgList;

            m_coverCostDt = coverCostDt;
            m_matCostDt = matCostDt;
            m_proCostDt = proCostDt;
            m_pnCostDt = pnCostDt;

            DesignId = designId;

            StrRev = strRev;
            StrWageRate = strWageRate;
            StrRates = strRates;
            StrWireCost = strWireCost;
            StrType = strType;
            StrLineType = strLineType;
            m_designs = designs;
            m_tabbedView = tabbedView;
            
            matchCodeFigureIdListMap = new Dictionary<string, List<string>>();
            proCodeFigureIdListMap = proCodeMap;
            pNCostOptionMap = new Dictionary<string, bool>();

            // Converts the saved time to local time before formatting, so user "U" and name "N"
            // yield "U / N / yyyy.MM.dd HH:mm".
            string desc = user + " / " + name + " / " + savedDate.ToLocalTime().ToString("yyyy.MM.dd HH:mm");
            
            // String concatenation treats a null WireBomInfo as empty, so this line never throws;
            // the check below then replaces the text.
            labelControlCostReportInfo.Text = WireBomInfo + "     " + desc;
            
            if (WireBomInfo == null)
                labelControlCostReportInfo.Text = "외부BOM Report";
            
            // Each header box is made read-only before its value is set, so the report values
            // cannot be edited.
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
            
            // The banded views are wired to the same numbering logic; BandedGridView derives from
            // GridView, so each handler's cast succeeds.
            gridViewPartnumberTable.CustomDrawRowIndicator += gridViewPartnumberTable_CustomDrawRowIndicator;
            gridViewWireList.CustomDrawRowIndicator += gridViewWireList_CustomDrawRowIndicator;
            gridViewHsgList.CustomDrawRowIndicator += gridViewHsgList_CustomDrawRowIndicator;
            bandedGridViewCover.CustomDrawRowIndicator += bandedGridViewCover_CustomDrawRowIndicator;
            bandedGridViewMatCost.CustomDrawRowIndicator += bandedGridViewMatCost_CustomDrawRowIndicator;
            bandedGridViewProCost.CustomDrawRowIndicator += bandedGridViewProCost_CustomDrawRowIndicator;
            bandedGridViewPNCost.CustomDrawRowIndicator += bandedGridViewPNCost_CustomDrawRowIndicator;

            // Initialized first so the list is non-null even when the rate table is empty.
            ProcessingCostList = new List<OptionBom_CostTeam.Model.ProcessingCost>();
            var ratelist = HarnessAppSettings.OptionBomDB.Items<CostRateDbModel>();
            if (ratelist.Count != 0)
            {
                // Only the first rate record's ProcessingCost JSON is used; TypeNameHandling.None
                // ignores any embedded type names.
                ProcessingCostList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<OptionBom_CostTeam.Model.ProcessingCost>>(ratelist[0].ProcessingCost, new Newtonsoft.Json.JsonSerializerSettings { TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None });
            }

            // The option list and sample part list are built before any tab is filled, and the
            // splash description is updated before each step.
            GetOptionList();
            GetSamplePnList();
            SplashScreenManager.Default.SetWaitFormDescription("Design Image Loading..");
            SetDesignImage();
            SplashScreenManager.Default.SetWaitFormDescription("PartnumberTable Loading..");
            SetPartnumberTable();
            SplashScreenManager.Default.SetWaitFormDescription("WireBom Loading..");
            SetWireBom();
            SplashScreenManager.Default.SetWaitFormDescription("HsgBom Loading..");
            SetHsgBom();
            SplashScreenManager.Default.SetWaitFormDescription("재료비 Loading..");
            SetMaterialCostDataTable();
            SplashScreenManager.Default.SetWaitFormDescription("가공비 Loading..");
            SetProcessingCostDataTable();
            SplashScreenManager.Default.SetWaitFormDescription("표지 Loading..");
            SetCoverDataTable();
            SplashScreenManager.Default.SetWaitFormDescription("가격참조 Loading..");
            SetPNCostDataTable();
        }

        /// <summary>
        /// Loads the design's part list, then scans the cover cost columns for names containing the
        /// amount marker. Removing that marker yields a part number; for example, a column named
        /// "P100" plus the marker gives "P100". Only part numbers found in the loaded list are
        /// appended, in column order.
        /// </summary>
        private void GetSamplePnList()
        {
            _partnumberList = FindHelper.GetDbPartListByIHarnessDesignId(DesignId);

            foreach (DataColumn column in m_coverCostDt.Columns)
            {
                if (column.ColumnName.Contains("금액"))
                {
                    string strPn = column.ColumnName.Replace("금액", "");
                    var pn = GetPartnumberByStrPn(_partnumberList, strPn);
                    if (pn == null)
                    {
                        // A column whose part number is absent from the database list is skipped
                        // rather than added as null.
                        continue;
                    }
                    else
                    {
                        _samplePnList.Add(pn);
                    }
                }
            }
        }

        /// <summary>
        /// Linear scan returning the first entry whose PartNumber equals strPn by exact,
        /// case-sensitive match; returns null when the list is null or nothing matches.
        /// </summary>
        private PartList GetPartnumberByStrPn(IList<PartList> pnList, string strPn)
        {
            if (pnList == null)
                return null;
            foreach (PartList pn in pnList)
            {
                if (pn.PartNumber == strPn)
                    return pn;
            }
            return null;
        }

        /// <summary>
        /// Collects each distinct non-STD option from the wire and housing items, sorts it, and
        /// places STD in front only when a housing item carries it. A wire item's STD alone does
        /// not add STD to the list.
        /// </summary>
        private void GetOptionList()
        {
            m_optionList = new List<string>();
            List<string> tmpList = new List<string>();
            foreach (WireOptionBomItem item in m_wireList)
            {
                if (item.Option == "STD")
                    continue;
                if (!tmpList.Contains(item.Option))
                    tmpList.Add(item.Option);
            }
            foreach (HsgOptionBomItem item in m_hsgList)
            {
                if (item.Option == "STD")
                    continue;
                if (!tmpList.Contains(item.Option))
                    tmpList.Add(item.Option);
            }
            
            // Shorter strings come first and equal lengths use string comparison, so "A10", "B",
            // "A2" become "B", "A2", "A10".
            tmpList.Sort((p1, p2) =>
            {
                int length1 = p1.Length;
                int length2 = p2.Length;
                if (length1 == length2)
                    return p1.CompareTo(p2);
                else
                    return p1.Length.CompareTo(p2.Length);

            });
            // Stops at the first STD housing item, so STD is added at most once and always at
            // index 0.
            foreach (HsgOptionBomItem item in m_hsgList)
            {
                if (item.Option == "STD")
                {
                    m_optionList.Add("STD");
                    break;
                }
            }
            // Contains check keeps the list free of duplicates.
            foreach (string item in tmpList)
            {
                if (!m_optionList.Contains(item))
                {
                    m_optionList.Add(item);
                }
            }
            foreach (HsgOptionBomItem item in m_hsgList)
            {
                if (!m_optionList.Contains(item.Option))
                {
                    m_optionList.Add(item.Option);
                }
            }
        }

        #region [Grid Row Indicator]
        /// <summary>
        /// Writes a 1-based row number into the indicator cell, so handle 0 shows "1"; handles the
        /// view reports as invalid keep their default text.
        /// </summary>
        void gridViewPartnumberTable_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        void gridViewHsgList_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        void gridViewWireList_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        /// <summary>
        /// The sender is a BandedGridView, and casting it to its GridView base still allows the
        /// IsValidRowHandle check.
        /// </summary>
        void bandedGridViewCover_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        void bandedGridViewMatCost_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        void bandedGridViewProCost_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }

        void bandedGridViewPNCost_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view.IsValidRowHandle(e.RowHandle))
            {
                int rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = rowNumber.ToString();
            }
        }
        #endregion

        #region [Design Image Tap Set]
        /// <summary>
        /// Without an image, the design tab is removed entirely. Otherwise the zoom combo is filled
        /// from 100% down to 10% in steps of 10 and set to 100%. pictureBox1 receives a scaled copy
        /// in toolStripComboBox1_SelectedIndexChanged.
        /// </summary>
        private void SetDesignImage()
        {
            GC.Collect();
            if (OriImage == null)
            {
                xtraTabControlCostReport.TabPages.Remove(xtraTabPageDesign);
            }
            else
            {
                #region [Image File List 등록]
                toolStripComboBox1.Items.Add("100%");
                toolStripComboBox1.Items.Add("90%");
                toolStripComboBox1.Items.Add("80%");
                toolStripComboBox1.Items.Add("70%");
                toolStripComboBox1.Items.Add("60%");
                toolStripComboBox1.Items.Add("50%");
                toolStripComboBox1.Items.Add("40%");
                toolStripComboBox1.Items.Add("30%");
                toolStripComboBox1.Items.Add("20%");
                toolStripComboBox1.Items.Add("10%");
                toolStripComboBox1.Text = "100%";
                #endregion
            }
        }

        /// <summary>
        /// Starts a pan: records the press point and shows the hand cursor until the button is
        /// released.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            mousing = true;
            this.Cursor = Cursors.Hand;
            mouseDownPt = e.Location;
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            mousing = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// AutoScrollPosition reads back negative offsets but is set with positive ones, so the
        /// current value is negated and the drag delta subtracted. For example, a reading of (-100,
        /// -50) with a 10-pixel drag right and no vertical drag sets (90, 50), and the image
        /// follows the mouse.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (mousing)
            {
                int x = e.X - mouseDownPt.X;
                int y = e.Y - mouseDownPt.Y;
                panelDesignImage.AutoScrollPosition = new Point(-panelDesignImage.AutoScrollPosition.X - x, -panelDesignImage.AutoScrollPosition.Y - y);
            }
        }

        /// <summary>
        /// Scales the source image by the chosen percentage; for example, 2000x1000 at "30%" gives
        /// 0.3 times each side, which is 600x300 after rounding.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OriImage == null)
                return;
            string temp = toolStripComboBox1.SelectedItem.ToString().Replace("%", "");
            int nWidth = OriImage.Size.Width;
            int nHeight = OriImage.Size.Height;
            int NewWidth = Convert.ToInt32(Math.Round(nWidth * Convert.ToDouble(temp) * 0.01));
            int NewHeight = Convert.ToInt32(Math.Round(nHeight * Convert.ToDouble(temp) * 0.01));

            Size sz = new Size(NewWidth, NewHeight);
            GC.Collect();
            Bitmap image;
            try
            {
                // Resampling can fail for large sizes; the catch shows a memory message and leaves
                // the current picture untouched.
                image = new Bitmap(OriImage, sz);
            }
            catch
            {
                MessBox mess = new MessBox("메모리가 부족하여 실행할 수 없습니다.");
                DialogResult mesR = mess.ShowDialog();
                return;
            }
            if (image != null)
            {
                // The previous scaled bitmap is disposed before it is replaced so each zoom change
                // does not keep an extra copy in memory.
                if (pictureBox1.Image != null)
                {
                    pictureBox1.Image.Dispose();
                    pictureBox1.Image = null;
                }
                pictureBox1.Image = image;
            }
        }

        /// <summary>
        /// Saves the image currently displayed, at its current zoom, not OriImage, as a BMP named
        /// with today's date by default.
        /// </summary>
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            if (pictureBox1.Image == null)
            {
                MessBox mb = new MessBox("이미지가 없습니다.");
                DialogResult dr = mb.ShowDialog();
                return;
            }
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Bmp files (*.bmp)|*.bmp";
            sf.DefaultExt = "bmp";
            sf.FileName = "DesignImage_" + DateTime.Now.ToString("yyyyMMdd");

            if (sf.ShowDialog() == DialogResult.OK)
            {
                // Any splash form already open is closed first, so only the saving wait form shows
                // during the write.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormDescription("Image 저장중..");
                
                pictureBox1.Image.Save(sf.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                SplashScreenManager.CloseForm();

                MessBox mb = new MessBox("Design Image File Save Complete.");
                DialogResult dr = mb.ShowDialog();
                return;
            }
        }

        /// <summary>
        /// Only an explicit No cancels; any other dialog result continues to the file picker.
        /// </summary>
        private void changeImageFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            YesNoBox yesNoBox = new YesNoBox("Insert Image", "이미지파일을 변경하시겠습니까?", false);
            if (yesNoBox.ShowDialog() == DialogResult.No)
                return;

            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                GC.Collect();
                Bitmap newImage;
                try
                {
                    // Constructing the bitmap from the file throws on unreadable or non-image
                    // files; that case shows an error and keeps the current image.
                    newImage = new Bitmap(openFileDialog.FileName);
                }
                catch
                {
                    DialogResult result = new MessBox("이미지 파일 로드 에러").ShowDialog();
                    return;
                }
                if (newImage == null)
                    return;

                OriImage = null;    //메모리 확보를 위하여 OriImage가 참고하는 이미지를 삭제한다.
                // The new file becomes the source for later zoom changes.
                OriImage = newImage;
                // The picture box gets a clone, so disposing the displayed image on the next zoom
                // never disposes OriImage.
                pictureBox1.Image = OriImage.Clone() as Image;
                pictureBox1.Refresh();
                toolStripComboBox1.Text = "100%";
            }
        }
        #endregion

        #region [Print 관련]
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult mesR = new MessBox("준비중입니다.").ShowDialog();
        }

        /// <summary>
        /// Draws the displayed image at the page origin at its own pixel size, with no scaling to
        /// fit.
        /// </summary>
        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.DrawImage(pictureBox1.Image, 0, 0);
        }
        #endregion

        /// <summary>
        /// Asks first and exports only when the answer is not No, using a file name such as "PN_"
        /// followed by yyyyMMdd.
        /// </summary>
        void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            YesNoBox mb = new YesNoBox("Export Excel", "P/N Table을 Excel파일로 저장하시겠습니까?", false);
            DialogResult mesR = mb.ShowDialog();
            
            if (mesR == DialogResult.No)
            {
                return;
            }
            else
                SaveToExcel(gridControlPartnumberTable, "PN_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Shades rows with odd handles (the 2nd, 4th, 6th...) light gray; negative handles such as
        /// group rows are skipped before the modulo test.
        /// </summary>
        void gridViewPartnumberTable_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;

            if (e.RowHandle < 0)
                return;

            if (e.RowHandle % 2 == 1)
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            }
        }

        /// <summary>
        /// Binds the part-number DataTable directly; BestFitColumns runs after binding so widths
        /// reflect the loaded data.
        /// </summary>
        private void SetPartnumberTable()
        {
            gridControlPartnumberTable.DataSource = m_pnDt;
            gridViewPartnumberTable.BestFitColumns();
            gridControlPartnumberTable.MouseClick += gridControlPartnumberTable_MouseClick;

        }

        private void gridControlPartnumberTable_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Delegates to FindPNCostItemInDrawing.
        /// </summary>
        private void mItemPNTable_Click(object sender, EventArgs e)
        {
            FindPNCostItemInDrawing();
        }

        /// <summary>
        /// Same confirm-then-export flow as the P/N table, with the wire grid and a "WireBom_" file
        /// prefix.
        /// </summary>
        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            YesNoBox mb = new YesNoBox("Export Excel", "WireBom를 Excel파일로 저장하시겠습니까?", false);
            DialogResult mesR = mb.ShowDialog();

            if (mesR == DialogResult.No)
            {
                return;
            }
            else
                SaveToExcel(gridControlWireList, "WireBom_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Binds the wire item list as given, then sizes the columns to fit the bound rows.
        /// </summary>
        private void SetWireBom()
        {
            gridControlWireList.DataSource = m_wireList;
            gridViewWireList.BestFitColumns();
            gridControlWireList.MouseClick += gridControlWireList_MouseClick;
        }
        #endregion
    }
}
