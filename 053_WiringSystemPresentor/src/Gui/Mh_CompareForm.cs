/*
 * A WinForms dialog that compares two part numbers, called before and after, item by item in a
 * banded DevExpress grid. Each side gets a count and an analysis time, taken from either an
 * MH_Result_Assy or, when that is null, a dictionary of "count|time" strings keyed by IDNO. The
 * constructor stores both sides and reads the sub and assembly standard-item lists from
 * HarnessAppSettings.ManHourManagerDB. It then builds the bands and columns, whose last step fills
 * a DataTable whose schema is copied from those grid columns. The toolbar button exports the
 * resulting view to an xlsx file.
 */
namespace WiringSystem.Presentor.Gui
{
    // using ControlUtility; (no file declares this namespace)
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class Mh_CompareForm : Form
    {
        /// <summary>
        /// Sub-assembly standard items read in the constructor; SetDataGrid replaces this with a
        /// copy sorted by IDNO before emitting rows.
        /// </summary>
        private List<MH_STInfo_Sub> mh_STinfo_Sub_List;
        /// <summary>
        /// Assembly standard items; emitted after all sub rows, also replaced by a copy sorted by
        /// IDNO.
        /// </summary>
        private List<MH_STInfo_Assy> mh_STinfo_Assy_List;

        /// <summary>
        /// Fallback before-side source, read only when _bfrData is null; each value must hold at
        /// least a count and a time separated by '|', and the dictionary must be non-null whenever
        /// _bfrData is null, because ContainsKey is called on it.
        /// </summary>
        private Dictionary<string, string> _bfrDic;
        /// <summary>
        /// Fallback after-side source with the same "count|time" format and the same non-null
        /// requirement as _bfrDic, used only when _aftData is null.
        /// </summary>
        private Dictionary<string, string> _aftDic;

        /// <summary>
        /// When non-null, takes priority over _bfrDic: counts come from its MH_Result by IDNO and
        /// times are recomputed with its UserLevel.
        /// </summary>
        private MH_Result_Assy _bfrData = null;
        /// <summary>
        /// After-side counterpart of _bfrData, with the same priority over _aftDic.
        /// </summary>
        private MH_Result_Assy _aftData = null;

        private GridControl gridControl;
        private BandedGridView gridView;
        private RepositoryItemComboBox ComboSubsidiaryList;
        private Bar barMenu;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem barButtonItem2;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItem1;
        private BarSubItem barSubItem2;
        private BarButtonItem barButtonItem_ToExcel;
        private BarCheckItem barCheckItem1;
        private BarButtonItem barButtonEditmode;
        private BarSubItem barSubItem3;
        private BarButtonItem barButtonItem1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first so gridView exists; the data sources must be stored
        /// before SetGridSTinfoSub, since that call ends by filling the grid from them.
        /// </summary>
        public Mh_CompareForm(string bfrPtn, MH_Result_Assy bfrData, Dictionary<string, string> bfrDic, string aftPtn, MH_Result_Assy aftData, Dictionary<string, string> aftDic)
        {
            this.InitializeComponent();

            _bfrData = bfrData;
            _bfrDic = bfrDic;

            _aftData = aftData;
            _aftDic = aftDic;

            // ToList materialises both item lists here, so the grid reflects what the database
            // returned at construction time.
            var stlist = HarnessAppSettings.ManHourManagerDB.Items<MH_STInfo_Sub>();
            this.mh_STinfo_Sub_List = stlist.ToList();

            var stalist = HarnessAppSettings.ManHourManagerDB.Items<MH_STInfo_Assy>();
            this.mh_STinfo_Assy_List = stalist.ToList();

            this.SetGridSTinfoSub(bfrPtn, aftPtn);
        }

        /// <summary>
        /// Clears any existing bands and columns, so a repeat call rebuilds the layout instead of
        /// appending to it. It creates four bands (item info, before part, after part, difference)
        /// and then calls SetDataGrid, which needs these columns to exist.
        /// </summary>
        private void SetGridSTinfoSub(string bfrPartNo, string aftPartNo)
        {
            this.gridView.Bands.Clear();
            this.gridView.Columns.Clear();

            // mId gets no owner band; SetGridColumn hides it, but it still becomes a DataTable
            // column because SetDataGrid copies every grid column.
            BandedGridColumn[] mIdColumn = { this.gridView.Columns.AddField("mId") };

            this.SetGridColumn(mIdColumn[0]);

            var band1 = new GridBand { Caption = "구분" };
            this.SetGridBandHeader(band1, this.gridView);

            // The captions here are field names and must match the keys SetDataGrid writes. The
            // header list is paired by index with them and must be at least as long, or the loop
            // indexing band1Headers throws.
            var band1Captions = new List<string> { "IDNO", "ManageNo", "CategoryL", "CategoryM", "Category1", "Category2", "Unit", "ObjUnit", "MOD", "UseTime", "MODAPTS", "StandardTime", "Counts", "ResultTime" };
            var band1Headers = new List<string> { "IDNO", "관리번호", "대분류", "중분류", "소분류", "구분", "단위", "적용기준", "MODAPTS", "설비시간", "정미시간", "표준시간", "원수", "분석시간" };

            int band1Count = band1Captions.Count;
            BandedGridColumn[] columnsInBand1 = new BandedGridColumn[band1Count];

            for (int i = 0; i < band1Count; i++)
            {
                columnsInBand1[i] = this.gridView.Columns.AddField(band1Captions[i]);
                columnsInBand1[i].OwnerBand = band1;
                columnsInBand1[i].Caption = band1Headers[i];

                this.SetGridColumn(columnsInBand1[i]);
            }

            // The band header shows the before part number passed to the constructor; its two
            // columns hold that side's count and time.
            var band2 = new GridBand { Caption = bfrPartNo, };
            this.SetGridBandHeader(band2, this.gridView);

            var band2Captions = new List<string> { "bCounts", "bResultTime" };
            var band2Headers = new List<string> { "원수", "분석시간" };

            int band2Count = band2Captions.Count;
            BandedGridColumn[] columnsInBand2 = new BandedGridColumn[band2Count];

            for (int i = 0; i < band2Count; i++)
            {
                columnsInBand2[i] = this.gridView.Columns.AddField(band2Captions[i]);
                columnsInBand2[i].OwnerBand = band2;
                columnsInBand2[i].Caption = band2Headers[i];

                this.SetGridColumn(columnsInBand2[i]);
            }

            // Same layout as the before band, but for the after part number.
            var band3 = new GridBand { Caption = aftPartNo };
            this.SetGridBandHeader(band3, this.gridView);

            var band3Captions = new List<string> { "aCounts", "aResultTime" };
            var band3Headers = new List<string> { "원수", "분석시간" };

            int band3Count = band3Captions.Count;
            BandedGridColumn[] columnsInBand3 = new BandedGridColumn[band3Count];

            for (int i = 0; i < band3Count; i++)
            {
                columnsInBand3[i] = this.gridView.Columns.AddField(band3Captions[i]);
                columnsInBand3[i].OwnerBand = band3;
                columnsInBand3[i].Caption = band3Headers[i];

                this.SetGridColumn(columnsInBand3[i]);
            }

            // Difference band; SetDataGrid fills it with after minus before.
            var band4 = new GridBand { Caption = "차이" };
            this.SetGridBandHeader(band4, this.gridView);

            var band4Captions = new List<string> { "cCounts", "cResultTime" };
            var band4Headers = new List<string> { "원수", "분석시간" };

            int band4Count = band4Captions.Count;
            BandedGridColumn[] columnsInBand4 = new BandedGridColumn[band4Count];

            for (int i = 0; i < band4Count; i++)
            {
                columnsInBand4[i] = this.gridView.Columns.AddField(band4Captions[i]);
                columnsInBand4[i].OwnerBand = band4;
                columnsInBand4[i].Caption = band4Headers[i];

                this.SetGridColumn(columnsInBand4[i]);
            }

            // Runs last because the DataTable schema is read from gridView.Columns.
            this.SetDataGrid();
        }

        /// <summary>
        /// Gives the band a centred, wrapping header and appends it to the view, so bands appear in
        /// call order.
        /// </summary>
        private void SetGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Applies a centred, wrapping, untrimmed header to every column, then per-field overrides.
        /// Since AllowCellMerge is on for the view, columns not set to AllowMerge False merge
        /// adjacent equal cells. Field names with no matching case keep only the shared settings.
        /// Hidden fields still carry data in the table.
        /// </summary>
        private void SetGridColumn(GridColumn column)
        {
            column.Visible = true;

            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            switch (column.FieldName)
            {
                case "mId":
                case "IDNO":
                    column.Visible = false;
                    break;
                case "ManageNo":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "No":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;

                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "WorkTime":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "Level":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;

                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Value":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;

                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n3";
                    break;
                case "CategoryL":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Category":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "CategoryM":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "CategoryS":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Category1":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Category2":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Unit":
                    break;
                case "ObjUnit":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "MOD":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "UseTime":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "MODAPTS":
                    column.Visible = false;
                    break;
                case "StandardTime":
                    column.Visible = false;
                    break;
                case "Counts":
                    column.Visible = false;
                    break;
                case "ResultTime":
                    column.Visible = false;
                    break;
                case "bCounts":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "bResultTime":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "aCounts":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "aResultTime":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "cCounts":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "cResultTime":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                default:
                    break;
            }
            // Fits the column before any data is bound; SetDataGrid calls BestFitColumns again
            // after binding so widths also cover cell values.
            column.BestFit();
        }

        /// <summary>
        /// Builds a DataTable with one column per grid field. DataColumn(name) defaults to string,
        /// so numbers are stored as their text. It adds one row per sub item, then one per assembly
        /// item, each with before, after and difference values, and binds the table to the grid.
        /// </summary>
        private void SetDataGrid()
        {
            // Multiplier applied to MOD times UserLevel when a side's time is recomputed from an
            // MH_Result_Assy.
            double AutoTime = 1.148;
            var dt = new DataTable();

            foreach (GridColumn column in this.gridView.Columns)
            {
                var columnData = new DataColumn(column.FieldName);
                dt.Columns.Add(columnData);
            }

            // Sorting a copy keeps rows in IDNO order; sub rows all precede assembly rows in the
            // table.
            this.mh_STinfo_Sub_List = this.StSSorted(this.mh_STinfo_Sub_List);

            foreach (var stsRow in this.mh_STinfo_Sub_List)
            {
                var row = dt.NewRow();

                row["mId"] = stsRow.Id;
                row["IDNO"] = stsRow.IDNO;
                row["ManageNo"] = stsRow.ManageNo;
                row["CategoryL"] = stsRow.CategoryL;
                row["CategoryM"] = stsRow.CategoryM;
                row["Category1"] = stsRow.Category1;
                row["Category2"] = stsRow.Category2;
                row["Unit"] = stsRow.Unit;
                row["ObjUnit"] = stsRow.ObjUnit;
                row["Counts"] = stsRow.Counts;
                row["MOD"] = stsRow.MOD;
                row["UseTime"] = stsRow.UseTime;
                row["MODAPTS"] = stsRow.MODAPTS;
                row["StandardTime"] = stsRow.StandardTime;
                row["ResultTime"] = stsRow.ResultTime;

                // 비교1
                var bCount = 0.0;
                var bResultTime = 0.0;
                // The recomputed path wins whenever _bfrData is set; the dictionary is consulted
                // only when it is null. If neither has the IDNO, count and time stay 0.
                if (_bfrData != null)
                {
                    var LV = _bfrData.UserLevel;
                    // An IDNO missing from MH_Result counts as 0.
                    bCount = _bfrData.MH_Result.ContainsKey(stsRow.IDNO) ? _bfrData.MH_Result[stsRow.IDNO] : 0;
                    var motion = stsRow.MOD * LV;
                    var toSec = motion * AutoTime;
                    // Example: MOD 2, UserLevel 1.5 gives motion 3 and toSec 3.444. A count of 4
                    // with UseTime 2 gives 4 × 3.444 + 2 = 15.776, shown as "15.78". A zero count
                    // yields 0, so UseTime is added only for used items.
                    bResultTime = bCount == 0 ? 0 : (bCount * toSec) + stsRow.UseTime;
                }
                else if (_bfrDic.ContainsKey(stsRow.IDNO))
                {
                    var r = _bfrDic[stsRow.IDNO].Split('|');
                    bCount = Convert.ToDouble(r[0]);
                    bResultTime = Convert.ToDouble(r[1]);
                }

                row["bCounts"] = bCount;
                // Times are formatted to two decimals while counts are stored unformatted.
                row["bResultTime"] = string.Format("{0:0.00}", bResultTime);

                // 비교2
                var aCount = 0.0;
                var aResultTime = 0.0;
                if (_aftData != null)
                {
                    var LV = _aftData.UserLevel;
                    aCount = _aftData.MH_Result.ContainsKey(stsRow.IDNO) ? _aftData.MH_Result[stsRow.IDNO] : 0;
                    var motion = stsRow.MOD * LV;
                    var toSec = motion * AutoTime;
                    aResultTime = aCount == 0 ? 0 : (aCount * toSec) + stsRow.UseTime;
                }
                else if (_aftDic.ContainsKey(stsRow.IDNO))
                {
                    var r = _aftDic[stsRow.IDNO].Split('|');
                    aCount = Convert.ToDouble(r[0]);
                    aResultTime = Convert.ToDouble(r[1]);
                }

                row["aCounts"] = aCount;
                row["aResultTime"] = string.Format("{0:0.00}", aResultTime);

                // 차이
                row["cCounts"] = aCount - bCount;
                row["cResultTime"] = string.Format("{0:0.00}", (aResultTime - bResultTime));

                dt.Rows.Add(row);
            }

            // The assembly loop repeats the sub loop's calculation; a change to the count or time
            // rules must be made in both loops to keep the two row groups consistent.
            this.mh_STinfo_Assy_List = this.StASorted(this.mh_STinfo_Assy_List);

            foreach (var staRow in this.mh_STinfo_Assy_List)
            {
                var row = dt.NewRow();

                row["mId"] = staRow.Id;
                row["IDNO"] = staRow.IDNO;
                row["ManageNo"] = staRow.ManageNo;
                row["CategoryL"] = staRow.CategoryL;
                row["CategoryM"] = staRow.CategoryM;
                row["Category1"] = staRow.Category1;
                row["Category2"] = staRow.Category2;
                row["Unit"] = staRow.Unit;
                row["ObjUnit"] = staRow.ObjUnit;
                row["Counts"] = staRow.Counts;
                row["MOD"] = staRow.MOD;
                row["UseTime"] = staRow.UseTime;
                row["MODAPTS"] = staRow.MODAPTS;
                row["StandardTime"] = staRow.StandardTime;
                row["ResultTime"] = staRow.ResultTime;

                // 비교1
                var bCount = 0.0;
                var bResultTime = 0.0;
                if (_bfrData != null)
                {
                    var LV = _bfrData.UserLevel;
                    bCount = _bfrData.MH_Result.ContainsKey(staRow.IDNO) ? _bfrData.MH_Result[staRow.IDNO] : 0;
                    var motion = staRow.MOD * LV;
                    var toSec = motion * AutoTime;
                    bResultTime = bCount == 0 ? 0 : (bCount * toSec) + staRow.UseTime;
                }
                else if (_bfrDic.ContainsKey(staRow.IDNO))
                {
                    var r = _bfrDic[staRow.IDNO].Split('|');
                    bCount = Convert.ToDouble(r[0]);
                    bResultTime = Convert.ToDouble(r[1]);
                }

                row["bCounts"] = bCount;
                row["bResultTime"] = string.Format("{0:0.00}", bResultTime);

                // 비교2
                var aCount = 0.0;
                var aResultTime = 0.0;
                if (_aftData != null)
                {
                    var LV = _aftData.UserLevel;
                    aCount = _aftData.MH_Result.ContainsKey(staRow.IDNO) ? _aftData.MH_Result[staRow.IDNO] : 0;
                    var motion = staRow.MOD * LV;
                    var toSec = motion * AutoTime;
                    aResultTime = aCount == 0 ? 0 : (aCount * toSec) + staRow.UseTime;
                }
                else if (_aftDic.ContainsKey(staRow.IDNO))
                {
                    var r = _aftDic[staRow.IDNO].Split('|');
                    aCount = Convert.ToDouble(r[0]);
                    aResultTime = Convert.ToDouble(r[1]);
                }

                row["aCounts"] = aCount;
                row["aResultTime"] = string.Format("{0:0.00}", aResultTime);

                // 차이
                row["cCounts"] = aCount - bCount;
                row["cResultTime"] = string.Format("{0:0.00}", (aResultTime - bResultTime));

                dt.Rows.Add(row);
            }

            // Binding the table makes the grid show its rows through the field names set in
            // SetGridSTinfoSub.
            this.gridControl.DataSource = dt;
            this.gridView.BestFitColumns();
        }

        /// <summary>
        /// Copies the list with ToList before sorting, so the list passed in keeps its order.
        /// List.Sort is not stable, so items with equal IDNO may appear in any order.
        /// </summary>
        private List<MH_STInfo_Sub> StSSorted(List<MH_STInfo_Sub> mSTinfoSub)
        {
            List<MH_STInfo_Sub> list = mSTinfoSub.ToList();
            list.Sort(Stssort);
            return list;
        }

        /// <summary>
        /// Orders by IDNO's own CompareTo.
        /// </summary>
        private static int Stssort(MH_STInfo_Sub x, MH_STInfo_Sub y)
        {
            var xIDNO = x.IDNO;
            var yIDNO = y.IDNO;

            return xIDNO.CompareTo(yIDNO);
        }

        /// <summary>
        /// Assembly counterpart of StSSorted, with the same copy-then-sort behaviour.
        /// </summary>
        private List<MH_STInfo_Assy> StASorted(List<MH_STInfo_Assy> mSTinfoAssy)
        {
            List<MH_STInfo_Assy> list = mSTinfoAssy.ToList();
            list.Sort(Stasort);
            return list;
        }

        /// <summary>
        /// Orders assembly items by IDNO's own CompareTo.
        /// </summary>
        private static int Stasort(MH_STInfo_Assy x, MH_STInfo_Assy y)
        {
            var xIDNO = x.IDNO;
            var yIDNO = y.IDNO;

            return xIDNO.CompareTo(yIDNO);
        }

        /// <summary>
        /// Asks for an xlsx path with a default file name and exports the banded view there;
        /// cancelling the dialog writes nothing.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = "서브조립 원수비교"
            };

            if (sfd.ShowDialog() == DialogResult.OK)
                this.gridView.ExportToXlsx(sfd.FileName);
        }

        /// <summary>
        /// Disposes the designer container, which owns barManager1, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid fills the client area and the top dock control holds bar1 as
        /// the main menu. Several bar items and repository items are created and registered with
        /// barManager1, but bar1 links only barButtonItem2, and its ItemClick is the one event
        /// handler attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.gridControl = new GridControl();
            this.gridView = new BandedGridView();
            this.ComboSubsidiaryList = new RepositoryItemComboBox();
            this.barMenu = new Bar();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.barSubItem2 = new BarSubItem();
            this.barButtonItem_ToExcel = new BarButtonItem();
            this.barButtonItem1 = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.barSubItem1 = new BarSubItem();
            this.barCheckItem1 = new BarCheckItem();
            this.barButtonEditmode = new BarButtonItem();
            this.barSubItem3 = new BarSubItem();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.barButtonItem2 = new BarButtonItem();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            ((ISupportInitialize)(this.ComboSubsidiaryList)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 22);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.ComboSubsidiaryList });
            this.gridControl.Size = new Size(952, 625);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.AllowCellMerge = true;
            this.gridView.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            // 
            // ComboSubsidiaryList
            // 
            this.ComboSubsidiaryList.AutoHeight = false;
            this.ComboSubsidiaryList.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.ComboSubsidiaryList.Name = "ComboSubsidiaryList";
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = BarDockStyle.Top;
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[] {
                this.barSubItem1,
                this.barSubItem2,
                this.barButtonItem_ToExcel,
                this.barCheckItem1,
                this.barButtonEditmode,
                this.barSubItem3,
                this.barButtonItem1,
                this.barButtonItem2});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 16;
            this.barManager1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemCheckEdit1 });
            // 
            // bar1
            // 
            this.bar1.BarName = "Main menu";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barButtonItem2) });
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main menu";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Export";
            this.barSubItem2.Id = 2;
            this.barSubItem2.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barButtonItem_ToExcel) });
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "To Excel";
            this.barButtonItem_ToExcel.Id = 3;
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Save";
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(952, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 647);
            this.barDockControlBottom.Size = new Size(952, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 22);
            this.barDockControlLeft.Size = new Size(0, 625);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(952, 22);
            this.barDockControlRight.Size = new Size(0, 625);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Id = 0;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "TopMost";
            this.barCheckItem1.CheckBoxVisibility = CheckBoxVisibility.AfterText;
            this.barCheckItem1.Id = 5;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barButtonEditmode
            // 
            this.barButtonEditmode.Border = BorderStyles.NoBorder;
            this.barButtonEditmode.Caption = "Read Only";
            this.barButtonEditmode.Id = 9;
            this.barButtonEditmode.ItemAppearance.Normal.ForeColor = Color.Blue;
            this.barButtonEditmode.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonEditmode.Name = "barButtonEditmode";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "File";
            this.barSubItem3.Id = 10;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Read Only";
            this.repositoryItemCheckEdit1.CheckStyle = CheckStyles.Style2;
            this.repositoryItemCheckEdit1.GlyphAlignment = HorzAlignment.Near;
            this.repositoryItemCheckEdit1.ImageIndexChecked = 0;
            this.repositoryItemCheckEdit1.ImageIndexGrayed = 1;
            this.repositoryItemCheckEdit1.ImageIndexUnchecked = 1;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Export to Excel";
            this.barButtonItem2.Id = 15;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // Mh_CompareForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(952, 647);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Mh_CompareForm";
            this.Text = "원수 비교";
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            ((ISupportInitialize)(this.ComboSubsidiaryList)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
