/*
 * Shows a harness revision's wire list in an editable grid and writes the edited list back to the
 * revision when the user closes the form. SetGrid flattens WireList records into a DataTable bound
 * to the grid, and GetGrid rebuilds WireList objects from that table. Export, print, checks,
 * comparisons and the save on close all rebuild the list from the grid through GetGrid before
 * using it. Editing needs two things: ModPermission, which is fixed at construction, and the
 * readOnly flag, which the Edit Mode button toggles. Edits to material, size or color recompute
 * the derived columns. The closing handler uses _Changed and multicoreChanged to decide whether
 * the list must be checked, compared with the stored design and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using CellValueChangedEventArgs = DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using DevExpress.XtraBars;

namespace WiringSystem.Presentor.Gui
{
    /// <summary>
    /// The DataTable bound to gridControl holds the list being edited. mRevision.WireList is
    /// replaced with it only when a close ends in a save.
    /// </summary>
    public class WireListTable : XtraForm
    {
        /// <summary>
        /// Null when the form is opened from a stored Revision. Every step that tests it is then
        /// skipped: the title path lookup, the part count on import, WireList Check, and the design
        /// comparison and save on close.
        /// </summary>
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Built fresh on each right-click by gridControl_MouseClick and handed to cell editors by
        /// gridView_ShownEditor. It stays null until the first right-click.
        /// </summary>
        ContextMenu m_cxtMenu = null;

        /// <summary>
        /// Set once in the constructor and never changed afterwards, unlike readOnly. Without it,
        /// the closing handler saves nothing and the add, delete and sheath menu items refuse to
        /// run.
        /// </summary>
        private readonly bool ModPermission;
        /// <summary>
        /// Raised by cell edits (with permission), imports, row adds and deletes, Sub toggles (with
        /// permission) and WireList Check. While it is false, Change List only reports that nothing
        /// changed and closing skips saving.
        /// </summary>
        public bool _Changed;  // Change
        /// <summary>
        /// Set when MAT., SQUA., COL., HC or Pair changes on an SLDT, Shield or HybridCable row.
        /// Only a successful WireList Check clears it again, and while it is set the close of a
        /// design-backed form is cancelled.
        /// </summary>
        private bool multicoreChanged;
        /// <summary>
        /// Wire catalogue from the part database. gridView_CellValueChanged looks up outside
        /// diameter and joint cross-section here by exact material code and area.
        /// </summary>
        private readonly IList<GeneralWire> GeneralWireList;
        /// <summary>
        /// Revision that a saving close writes back through the repository. In the first
        /// constructor it stays null when design is null.
        /// </summary>
        private readonly Revision mRevision;
        /// <summary>
        /// Optional tree that is rebuilt after a save. Only the first constructor assigns it.
        /// </summary>
        private TreeList CircuitTree;
        /// <summary>
        /// Part numbers given to FrmOptionEditor. When the list is empty, every key typed in the
        /// APP.CODE cell opens the editor.
        /// </summary>
        private readonly IList<PartList> openPartnumberlist;
        /// <summary>
        /// Read from the revision's project and passed to every Excel import, every list check and
        /// MakeWireCode.
        /// </summary>
        private bool _bySlash;  // false : _   /// true :  /
        /// <summary>
        /// Written in KeyDown and read by the KeyPress that follows it. True routes the keystroke
        /// to the option editor dialog; false lets it type into the cell.
        /// </summary>
        private Boolean TF_Key;

        private GridControl gridControl;
        private GridView gridView;

        private TableLayoutPanel tableLayoutPanel1;
        private BarManager barManager;
        private Bar bar_Manu;
        private BarButtonItem barButtonItem_import;
        private BarSubItem barSubItem_export;
        private BarButtonItem barButtonItem_ToExcel;
        private BarButtonItem barButtonItem_Print;
        private BarCheckItem barTopMostCheckitem;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonEditmode;
        private RepositoryItemTextEdit repositoryItemWireSQ;
        private RepositoryItemTextEdit repositoryItemWireMaterial;
        private BarButtonItem barButtonWireListChk;
        private RepositoryItemTextEdit repositoryItemOption;
        private RepositoryItemTextEdit repositoryItemWireColor;
        private BarButtonItem ChangeListBtn;
        private BarSubItem ecdCheckItem;
        private BarButtonItem ecdVerification;
        private BarButtonItem ecdCompare;
        /// <summary>
        /// Starts true to match the designer's initial "Read Only" caption. gridviewColumnset
        /// reapplies it to every column on each SetGrid, so the chosen edit mode survives grid
        /// rebuilds.
        /// </summary>
        private bool readOnly = true;
        private System.ComponentModel.IContainer components = null;

        ///<summary>
        /// 하니스 설계 리비전에 해당하는 와이어 리스트를 개정하기 위한 창.
        /// </summary>
        /// <param name="design">하니스 설계 리비전에 대한 설계 개체</param>
        /// <param name="wirelist">와이어 리스트</param>
        /// <param name="caption">제목</param>
        /// <param name="editable">변경 승인 여부</param>
        /// <param name="cirTree">회로 트리 / 설계 인터페이스 & MongoDB</param>
        public WireListTable(IHarnessDesign design, ICollection<WireList> wirelist, string caption, bool editable, TreeList cirTree)
        {
            // Closes any wait form left open before showing a fresh one for the loading work
            // below. The new one stays up until the end of the constructor.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Wire List");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");
            // Controls must exist before the grid, the row indicator and the bar items below are
            // touched.
            InitializeComponent();
            m_design = design;
            // The revision is resolved from the design first because confirmText, _bySlash and the
            // part list all read mRevision.
            if (m_design != null) mRevision = FindHelper.GetDbRevisionModelByIHarnessDesign(m_design, null);
            confirmText(caption);
            // Designer columns are cleared so the grid's columns come from the DataTable that
            // SetGrid binds. gridviewColumnset then formats them by field name.
            gridView.Columns.Clear();
            gridView.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;

            // Widens the row indicator by 7 pixels per digit of the row count. For example, 1234
            // wires have 4 digits, giving 25 + 28 = 53 pixels, so the 1-based numbers drawn by
            // gridView_CustomDrawRowIndicator fit.
            var length = wirelist.Count.ToString().Length;
            gridView.IndicatorWidth = 25 + length * 7;
            // Built while readOnly is still true, so every column starts non-editable.
            SetGrid(wirelist, false);
            ModPermission = editable;
            multicoreChanged = false;
            // Edit mode, import, WireList Check and the ECD submenu are usable only with
            // permission. Change List stays disabled, as set in the designer, until something
            // changes.
            barButtonEditmode.Enabled = ModPermission;
            barButtonItem_import.Enabled = ModPermission;

            barButtonWireListChk.Enabled = ModPermission;
            ecdCheckItem.Enabled = ModPermission;
            CircuitTree = cirTree;
            // Depends on mRevision, so it must come after the revision lookup above.
            _bySlash = HarnessProjectHelper.GetWireCodeBySlash(mRevision);

            GeneralWireList = HarnessAppSettings.PartDB.Parts<GeneralWire>();
            openPartnumberlist = new List<PartList>();
            // Falls back to an empty list so the option editor handlers can read Count without
            // null checks.
            if (mRevision != null && mRevision.PartList != null) openPartnumberlist = mRevision.PartList;

            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// 설계 DB 에서 불러와서 와이어 리스트 개정.
        /// </summary>
        /// <param name="mRevisionData"></param>
        /// <param name="editable"></param>
        public WireListTable(Revision mRevisionData, bool editable)
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Wire List");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");
            InitializeComponent();
            // With no design, the title is the plain caption. WireList Check, part counting, the
            // design comparison and the save on close are all skipped because each one tests
            // m_design.
            m_design = null;
            mRevision = mRevisionData;
            // mRevision must be non-null here, because its ManufacturingRevision becomes the title
            // prefix and its WireList fills the grid.
            confirmText(mRevision.ManufacturingRevision);
            gridView.Columns.Clear();
            gridView.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;

            var length = mRevision.WireList.Count.ToString().Length;
            gridView.IndicatorWidth = 25 + length * 7;
            SetGrid(mRevision.WireList, false);
            ModPermission = editable;
            multicoreChanged = false;
            barButtonEditmode.Enabled = ModPermission;
            barButtonItem_import.Enabled = ModPermission;

            // Unlike the first constructor, this leaves the ECD submenu disabled as the designer
            // set it and keeps no circuit tree.
            barButtonWireListChk.Enabled = ModPermission;
            _bySlash = HarnessProjectHelper.GetWireCodeBySlash(mRevision);

            GeneralWireList = HarnessAppSettings.PartDB.Parts<GeneralWire>();
            openPartnumberlist = new List<PartList>();
            if (mRevision.PartList != null) openPartnumberlist = mRevision.PartList;

            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// 헤더 정보에서 와이어 리스트를 불러와서 화면에 표시.
        /// </summary>
        /// <param name="caption"></param>
        private void confirmText(string caption)
        {
            // The title set here also becomes the default Excel file name and the print page
            // header.
            if (m_design == null)
            {
                Text = caption + "/WireList";
            }
            else
            {
                // Each lookup uses the parent id from the previous result, walking up from section
                // to step, model year and project to build the title path.
                SectionItem workSect = HarnessProjectHelper.GetSectionItemByRevisionId(mRevision.Id);
                ProjectStep workStep = HarnessProjectHelper.GetProjectStepByProjectStepId(workSect.ParentStepId);
                ProjectModelYear workYear = HarnessProjectHelper.GetProjectModelYearByProjectModelYearId(workStep.ParentModelYearId);
                Project workProj = HarnessProjectHelper.GetProjectByProjectId(workYear.ParentProjectId);
                Text = workProj.Name + "/" + workYear.Name + "/" + workStep.Name + "/" + workSect.Name + "/" + mRevision.ManufacturingRevision + "/WireList";
            }
        }

        /// <summary>
        /// 와이어 리스트를 Grid컨트롤 형식의 데이터 테이블로 변환하여 화면 출력.
        /// </summary>
        /// <param name="wirelist"></param>
        /// <param name="exportMode"></param>
        private void SetGrid(ICollection<WireList> wirelist, bool exportMode)
        {
            //테이블 초기화
            var workTable = new DataTable();

            //테이블 컬럼 추가
            workTable.Columns.Add("HARN");
            workTable.Columns.Add("WIRE");
            // In export mode Sub is a text column, so Excel and print show a circle mark or a
            // blank. Otherwise it is typed bool so the check editor can bind to it.
            if (exportMode) workTable.Columns.Add("Sub"); else workTable.Columns.Add("Sub", typeof(bool));
            workTable.Columns.Add("MAT.");
            workTable.Columns.Add("SQUA.", typeof(double));
            workTable.Columns.Add("COL.");
            workTable.Columns.Add("APP.CODE");
            workTable.Columns.Add("HC");
            workTable.Columns.Add("Pair");
            workTable.Columns.Add("From CONNECTOR");
            workTable.Columns.Add("From PIN"); 
            workTable.Columns.Add("From T.");
            workTable.Columns.Add("To CONNECTOR");
            workTable.Columns.Add("To PIN");
            workTable.Columns.Add("To T.");
            workTable.Columns.Add("JointSQUA", typeof(double));
            workTable.Columns.Add("WireDia", typeof(double));
            workTable.Columns.Add("WireType");
            workTable.Columns.Add("+/-");
            workTable.Columns.Add("InternalNumber");
            //숨겨진 컬럼
            workTable.Columns.Add("Material");
            // These columns, together with Material, are hidden by gridviewColumnset. They are
            // carried in the table so GetGrid can rebuild joint, parent and manufacturer data
            // unchanged.
            workTable.Columns.Add("FerriteCore");
            workTable.Columns.Add("FromParentId");
            workTable.Columns.Add("FromJointId");
            workTable.Columns.Add("FromJointType");
            workTable.Columns.Add("ToParentId");
            workTable.Columns.Add("ToJointId");
            workTable.Columns.Add("ToJointType");
            workTable.Columns.Add("FromConn_Manufacturer_ID");
            workTable.Columns.Add("ToConn_Manufacturer_ID");

            // 와이어 리스트 항목 테이블에 추가.
            foreach (var data in wirelist)
            {
                var workRow = workTable.NewRow();
                workRow["HARN"] = data.SectionItem;
                workRow["WIRE"] = data.WireName;
                // Nested conditional: in export mode it gives the circle mark or an empty string;
                // otherwise the bool is boxed to fit the typed column.
                workRow["Sub"] = exportMode ? data.Sub ? "○" : "" : (object)data.Sub;
                workRow["MAT."] = data.MAT;
                workRow["SQUA."] = data.CrossSectionAreaVal;
                workRow["COL."] = data.Color;
                workRow["APP.CODE"] = data.OptionExpression;
                workRow["HC"] = data.HC;
                workRow["Pair"] = data.PairId;
                workRow["From CONNECTOR"] = data.FromConnectorId;
                workRow["From PIN"] = data.FromPinId;
                workRow["From T."] = data.FromPinPlatingType;
                workRow["To CONNECTOR"] = data.ToConnectorId;
                workRow["To PIN"] = data.ToPinId;
                workRow["To T."] = data.ToPinPlatingType;
                workRow["InternalNumber"] = data.InternalNumber;
                workRow["+/-"] = data.AdditionLength;
                workRow["WireType"] = data.Wiretype;
                workRow["WireDia"] = data.OutsideDiaMeter;
                workRow["JointSQUA"] = data.JointCrossSectionArea;
                workRow["Material"] = data.Material;
                workRow["FerriteCore"] = data.FerriteCore;
                workRow["FromParentId"] = data.FromParentId;
                workRow["FromJointId"] = data.FromJointId;
                workRow["FromJointType"] = data.FromJointType;
                workRow["ToParentId"] = data.ToParentId;
                workRow["ToJointId"] = data.ToJointId;
                workRow["ToJointType"] = data.ToJointType;
                workRow["FromConn_Manufacturer_ID"] = data.FromConn_Manufacturer_ID;
                workRow["ToConn_Manufacturer_ID"] = data.ToConn_Manufacturer_ID;
                workTable.Rows.Add(workRow);
            }
            // Replacing the DataSource drops the previous table. gridviewColumnset then reapplies
            // formatting and the current readOnly state to the view's columns.
            gridControl.DataSource = workTable;
            gridviewColumnset(exportMode);
        }

        /// <summary>
        /// 주어진 데이터 컬럼의 이름을 참조하여 읽기전용 여부, 표시형식 등의 표현식 적용.
        /// </summary>
        /// <param name="exportMode"></param>
        private void gridviewColumnset(bool exportMode)
        {
            foreach (GridColumn column in gridView.Columns)
            {
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                column.AppearanceHeader.Options.UseFont = true;
                column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                // Every column first gets the form-wide readOnly state. The cases below then force
                // read-only on the generated and looked-up columns.
                column.OptionsColumn.ReadOnly = readOnly;
                column.OptionsColumn.AllowEdit = !readOnly;

                switch (column.FieldName)
                {

                    case "HARN":
                        column.Fixed = FixedStyle.Left;
                        // HARN is hidden only in export mode, which leaves the section name out of
                        // Excel and print. The next normal SetGrid shows it again.
                        gridView.Columns["HARN"].Visible = !exportMode;
                        break;

                    case "WIRE":
                        column.Fixed = FixedStyle.Left;
                        break;


                    case "MAT.":
                        column.ColumnEdit = repositoryItemWireMaterial;
                        break;

                    case "COL.":
                        column.ColumnEdit = repositoryItemWireMaterial;
                        break;

                    case "APP.CODE":
                        column.ColumnEdit = repositoryItemOption;
                        break;


                    // Left-fixed. In export mode it uses centred text for the circle mark;
                    // otherwise it uses the radio-style check editor, whose CheckedChanged flips
                    // the row value.
                    case "Sub":

                        column.Fixed = FixedStyle.Left;
                        if (exportMode) column.AppearanceCell.Options.UseTextOptions = true;
                        if (exportMode) column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        if (!exportMode) column.ColumnEdit = repositoryItemCheckEdit;
                        break;

                    case "SQUA.": // CrossSectionAreaVal
                        column.ColumnEdit = repositoryItemWireSQ;
                        break;

                    case "Pair":
                        break;

                    // Filled by MakeWireCode in gridView_CellValueChanged. The focus handlers
                    // unlock it only on rows whose WIRE contains HvChar.
                    case "InternalNumber":
                        column.Fixed = FixedStyle.Right;
                        column.OptionsColumn.ReadOnly = true;
                        break;

                    case "+/-":
                        column.Fixed = FixedStyle.Right;
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "WireType":
                        column.Fixed = FixedStyle.Right;
                        column.OptionsColumn.ReadOnly = true;
                        break;

                    // Diameter and joint area come from the GeneralWireList lookup, so they are
                    // read-only. They are shown with two and three decimals respectively.
                    case "WireDia":
                        column.Fixed = FixedStyle.Right;
                        column.OptionsColumn.ReadOnly = true;
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        column.DisplayFormat.FormatType = FormatType.Numeric;
                        column.DisplayFormat.FormatString = "n2";
                        break;

                    case "JointSQUA":
                        column.Fixed = FixedStyle.Right;
                        column.OptionsColumn.ReadOnly = true;
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        column.DisplayFormat.FormatType = FormatType.Numeric;
                        column.DisplayFormat.FormatString = "n3";
                        break;

                }
            }
            // Columns are fitted before the carried columns are hidden. Each lookup below expects
            // SetGrid to have added that field, because an indexer miss returns null.
            gridView.BestFitColumns();

            gridView.Columns["Material"].Visible = false;
            gridView.Columns["FerriteCore"].Visible = false;
            gridView.Columns["FromParentId"].Visible = false;
            gridView.Columns["FromJointId"].Visible = false;
            gridView.Columns["FromJointType"].Visible = false;
            gridView.Columns["ToParentId"].Visible = false;
            gridView.Columns["ToJointId"].Visible = false;
            gridView.Columns["ToJointType"].Visible = false;
            gridView.Columns["FromConn_Manufacturer_ID"].Visible = false;
            gridView.Columns["ToConn_Manufacturer_ID"].Visible = false;
        }

        /// <summary>
        /// Grid컨트롤에 의해 변환된 데이터 테이블을 와이어 리스트로 변환하여 반환
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        private IList<WireList> GetGrid(DataTable dataTable)
        {
            // Rows with an empty WIRE are dropped, so a row added from the menu but never named
            // disappears on the next rebuild. Blank numeric cells become 0, a blank Sub becomes
            // false, and a blank hidden Material falls back to MAT. For example, a row with MAT.
            // X, blank SQUA. and blank Material yields CrossSectionAreaVal 0 and Material X.
            return dataTable.Rows.Cast<object>()
                .Select(row => row as DataRow)
                .Where(dataRow => !dataRow["WIRE"].ToString().Equals(""))
                .Select(dataRow => new WireList
                {
                    SectionItem = dataRow["HARN"].ToString(),
                    WireName = dataRow["WIRE"].ToString(),
                    Sub = !dataRow["Sub"].ToString().Equals("") && (bool)dataRow["Sub"],
                    MAT = dataRow["MAT."].ToString(),
                    CrossSectionAreaVal = String.IsNullOrEmpty(dataRow["SQUA."].ToString()) ? 0d : Convert.ToDouble(dataRow["SQUA."]),
                    Color = dataRow["COL."].ToString(),
                    OptionExpression = dataRow["APP.CODE"].ToString(),
                    HC = dataRow["HC"].ToString(),
                    PairId = dataRow["Pair"].ToString(),
                    FromConnectorId = dataRow["From CONNECTOR"].ToString(),
                    FromPinId = dataRow["From PIN"].ToString(),
                    FromPinPlatingType = dataRow["From T."].ToString(),
                    ToConnectorId = dataRow["To CONNECTOR"].ToString(),
                    ToPinId = dataRow["To PIN"].ToString(),
                    ToPinPlatingType= dataRow["To T."].ToString(),
                    InternalNumber = dataRow["InternalNumber"].ToString(),
                    AdditionLength = String.IsNullOrEmpty(dataRow["+/-"].ToString())
                                        ? 0d
                                        : Convert.ToDouble(dataRow["+/-"]),
                    Wiretype = dataRow["WireType"].ToString(),
                    OutsideDiaMeter = String.IsNullOrEmpty(dataRow["WireDia"].ToString())
                                        ? 0d
                                        : Convert.ToDouble(dataRow["WireDia"]),
                    JointCrossSectionArea = String.IsNullOrEmpty(dataRow["JointSQUA"].ToString())
                                        ? 0d
                                        : Convert.ToDouble(dataRow["JointSQUA"]),
                    Material = dataRow["Material"].ToString() == "" ? dataRow["MAT."].ToString() : dataRow["Material"].ToString(),
                    FerriteCore = dataRow["FerriteCore"].ToString(),
                    FromParentId = dataRow["FromParentId"].ToString(),
                    FromJointId = dataRow["FromJointId"].ToString(),
                    FromJointType = dataRow["FromJointType"].ToString(),
                    ToParentId = dataRow["ToParentId"].ToString(),
                    ToJointId = dataRow["ToJointId"].ToString(),
                    ToJointType = dataRow["ToJointType"].ToString(),
                    FromConn_Manufacturer_ID = dataRow["FromConn_Manufacturer_ID"].ToString(),
                    ToConn_Manufacturer_ID = dataRow["ToConn_Manufacturer_ID"].ToString()
                })
                .ToList();
        }

        /// <summary>
        /// Draws 1-based row numbers: handle 0 shows 1. Handles the view rejects, such as the
        /// header's indicator cell, keep their default text.
        /// </summary>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (!view.IsValidRowHandle(e.RowHandle)) return;
            var handle = e.RowHandle + 1;
            e.Info.DisplayText = handle.ToString();
        }

        /// <summary>
        /// Gives the most recent right-click menu to each cell editor as it opens, so adding and
        /// deleting wires stays reachable while a cell is being edited.
        /// </summary>
        private void gridView_ShownEditor(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            view.ActiveEditor.ContextMenu = m_cxtMenu;
        }

        /// <summary>
        /// The caption itself holds the state. A click flips "Read Only" and "Edit Mode", colours
        /// the caption blue or red, and derives readOnly from the new caption. Applying readOnly to
        /// every column also unlocks InternalNumber, WireType, WireDia and JointSQUA in edit mode
        /// until the next SetGrid or focus change resets them.
        /// </summary>
        private void barButtonEditmode_ItemClick(object sender, ItemClickEventArgs e)
        {
            barButtonEditmode.Caption = barButtonEditmode.Caption.Equals("Read Only") ? "Edit Mode" : "Read Only";
            barButtonEditmode.Appearance.ForeColor = barButtonEditmode.Caption.Equals("Read Only") ? System.Drawing.Color.Blue : System.Drawing.Color.Red;
            readOnly = barButtonEditmode.Caption.Equals("Read Only");

            foreach (GridColumn column in gridView.Columns)
            {
                if (column.FieldName == "CIRCUITS")
                {
                }
                else
                {
                    column.OptionsColumn.ReadOnly = readOnly;
                    column.OptionsColumn.AllowEdit = !readOnly;
                }
            }
        }

        /// <summary>
        /// 엑셀에서 와이어 리스트 데이터를 불러와서 화면에 출력
        /// </summary>
        private void barButtonItem_Upload_ItemClick(object sender, ItemClickEventArgs e)
        {
            var el = new ExcelUtil();
            string fileName = el.ShowOpenExcelDialog("Select WireList");
            var workList = DesignDataExcelInput.GetWireListData(fileName, _bySlash, true);

            // A null list leaves the grid and _Changed untouched.
            if (workList == null) return;

            _Changed = true;
            ChangeListBtn.Enabled = true;
            // Per-part-number wire counts are updated against the revision's part list, but only
            // on a design-backed form.
            if (m_design != null)
            {
                DesignDataExcelInput.WireCountPerPartnumber(mRevision.PartList, workList);
            }
            // The imported list replaces the grid wholesale, so earlier unsaved edits in the grid
            // are discarded.
            SetGrid(workList, false);
            gridView.RefreshData();
            XtraMessageBox.Show(" WireList Upload 완료 ", "WireList");
        }

        /// <summary>
        /// 화면에 출력된 와이어 리스트 데이터를 Excel 파일로 저장
        /// </summary>
        private void barButtonItem_ToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Rebuilds the grid in export mode (Sub as a mark, HARN hidden) only for the export.
            // The normal grid is restored afterwards whether or not the dialog was confirmed.
            var workTable = gridControl.DataSource as DataTable;
            if (workTable == null) return;
            var workWire = GetGrid(workTable);
            SetGrid(workWire, true);

            string strFilename = "";
            if (!String.IsNullOrEmpty(Text))
            {
                strFilename = Text ?? "";
                // Slashes in the title path become underscores so the default file name has no
                // separators. For example, A/B/WireList becomes A_B_WireList.
                if (strFilename.Contains("/")) strFilename = strFilename.Replace("/", "_");  // 파일명으로 변환될 수 없는 문자를 변경
            }

            var fileSave = new SaveFileDialog() { Filter = @"Excel files (*.xlsx)|*.xlsx", FileName = strFilename };
            if (fileSave.ShowDialog() == DialogResult.OK)
            {
                gridView.ExportToXlsx(fileSave.FileName);
            }

            SetGrid(workWire, false);
        }

        /// <summary>
        /// 화면에 출력된 와이어 리스트를 출력물로 인쇄.
        /// </summary>
        private void barButtonItem_Print_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the same export-mode rebuild and restore as the Excel export, so the printout
            // also hides HARN and shows Sub as a mark.
            var workTable = gridControl.DataSource as DataTable;
            if (workTable == null) return;
            var workWire = GetGrid(workTable);
            SetGrid(workWire, true);

            // The header carries the form title, and the footer a page-number template that the
            // printing system fills in.
            var header = new PageHeaderArea();
            header.Content.Add(Text);
            header.LineAlignment = BrickAlignment.Center;
            var footer = new PageFooterArea();
            footer.Content.Add("[Page # of Pages #]");
            footer.LineAlignment = BrickAlignment.Center;

            var hf = new PageHeaderFooter(header, footer);

            // A3 landscape with narrow side margins gives the wide grid, with its fixed left and
            // right columns, room across one page.
            var pcLink = new PrintableComponentLink(new PrintingSystem())
            {
                Component = gridControl,
                PaperKind = System.Drawing.Printing.PaperKind.A3,
                Landscape = true,
                Margins = { Bottom = 40, Left = 10, Right = 10, Top = 40 },
                PageHeaderFooter = hf
            };
            pcLink.CreateDocument();
            var tool = new PrintTool(pcLink.PrintingSystemBase);
            tool.ShowPreviewDialog();

            SetGrid(workWire, false);
        }

        private void ECDCheckBtn_ItemClick(object sender, ItemClickEventArgs e)
        {

            // The grid list must pass WireListTableCheck before an ECD file is requested. The
            // checked list, not the raw grid rows, is compared with the file. The comparison
            // dialog opens only when it reports changed circuits through changeCir.
            var workTable = gridControl.DataSource as DataTable;
            if (workTable == null) return;
            var workWire = GetGrid(workTable);
            var checkList = DesignDataExcelInput.WireListTableCheck(workWire, false, _bySlash);
            if (checkList == null)
            {
                XtraMessageBox.Show(" WireList에서 오류가 발견되었습니다.   \n 진행 할 수 없습니다.", "Error");
                return;
            }

            var el = new ExcelUtil();
            string fileName = el.ShowOpenExcelDialog("Select ECD WireList");
            var workList = DesignDataExcelInput.GetWireListData(fileName, _bySlash, true);

            if (workList == null) return;

            var result = new CompareRevisionDataForm(workList, checkList);
            if (result.changeCir)
                result.ShowDialog();
        }

        private void ecdVerification_ItemClick(object sender, ItemClickEventArgs e)
        {

            // Runs the same check and file import as ECD Compare, but the result opens modelessly
            // in ECDVerification together with mRevision.
            var workTable = gridControl.DataSource as DataTable;
            if (workTable == null) return;
            var workWire = GetGrid(workTable);
            var checkList = DesignDataExcelInput.WireListTableCheck(workWire, false, _bySlash);             
            if (checkList == null)
            {
                XtraMessageBox.Show(" WireList에서 오류가 발견되었습니다.   \n 진행 할 수 없습니다.", "Error");
                return;
            }

            var el = new ExcelUtil();
            string fileName = el.ShowOpenExcelDialog("Select ECD WireList");
            var workList = DesignDataExcelInput.GetWireListData(fileName, _bySlash, true);

            if (workList == null) return;


            var Ecdd = new ECDVerification(workList, checkList, mRevision);
            Ecdd.Show();

        }

        private void ChangeListBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Compares the design's wire list as stored in the database with the checked grid
            // list. The difference dialog opens only when circuits differ, and nothing is saved
            // here.
            if (!_Changed)  // 변경사항이 없는 경우.
            {
                XtraMessageBox.Show("변경내역이 없습니다.");
            }
            else
            {
                //현재 설계되어 있는 와이어 리스트
                IList<WireList> designWireList = FindHelper.GetUpdatedDbWireListByIHarnessDesign(m_design);

                //현재 화면에 출력된 와이어 리스트
                var workTable = gridControl.DataSource as DataTable;
                if (workTable == null) return;
                var workWire = GetGrid(workTable);

                var checkList = DesignDataExcelInput.WireListTableCheck(workWire, false, _bySlash);
                var result = new CompareRevisionDataForm(designWireList, checkList);

                //두 와이어 리스트를 비교
                if (result.changeCir)
                    result.ShowDialog();
            }
        }

        private void barTopMostCheckItem_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Keeps the form above other windows while the TopMost item is checked.
            TopMost = barTopMostCheckitem.Checked;
        }

        /// <summary>
        /// 와이어 리스트를 검사하여 결과를 다시 화면에 출력.
        /// </summary>
        private void multicoreCheck(object sender, EventArgs e)
        {
            // Runs WireListTableCheck with its second argument set to true, unlike the other
            // callers, and reloads the grid with the returned list. This is the only handler that
            // clears multicoreChanged, which is what allows a design-backed form to close. Forms
            // without a design do nothing here.
            var workTable = gridControl.DataSource as DataTable;
            if (workTable == null) return;
            if (m_design == null) return;
            var inputDatas = GetGrid(workTable);
            var resultDatas = DesignDataExcelInput.WireListTableCheck(inputDatas, true, _bySlash);
            // A null result means the check failed, so the grid and both flags stay as they were.
            if (resultDatas == null) return;
            SetGrid(resultDatas, false);
            multicoreChanged = false;
            _Changed = true;
        }

        /// <summary>
        /// Grid Control에서 우클릭 시 컨텍스트 메뉴 표시
        /// </summary>
        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // The menu is rebuilt on every right-click and shown at the click point. Each menu
            // handler checks permission and edit mode itself.
            if (e.Button == MouseButtons.Right)
            {
                m_cxtMenu = new ContextMenu();
                m_cxtMenu.MenuItems.Add("Wire 추가", CxtMenu_AddRow_Click);
                m_cxtMenu.MenuItems.Add("Wire Sheath 추가", CxtMenu_AddRow_Sheath_Click);
                m_cxtMenu.MenuItems.Add("Wire Sheath(HC) 추가", CxtMenu_AddRow_SheathHC_Click);
                m_cxtMenu.MenuItems.Add("-");
                m_cxtMenu.MenuItems.Add("Wire 삭제", CxtMenu_DeleteRow_Click);

                m_cxtMenu.Show(gridControl, new System.Drawing.Point(e.X, e.Y));
            }
        }

        private void gridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // _Changed is raised only with permission, but the derived-column updates below run
            // either way.
            if (ModPermission)
            {
                _Changed = true;
                ChangeListBtn.Enabled = _Changed;
            }
            // Only columns that feed the wire code or the shield and hybrid grouping trigger
            // recalculation. Other edits just mark the list changed.
            if (e.Column.FieldName.Equals("MAT.")
                || e.Column.FieldName.Equals("SQUA.")
                || e.Column.FieldName.Equals("COL.")
                || e.Column.FieldName.Equals("HC")
                || e.Column.FieldName.Equals("Pair"))
            {


                // The focused row is taken as the edited row. The edited column's new value is
                // read from e.Value and the other columns from the row.
                var view = (GridView)gridControl.FocusedView;
                var rowHandle = view.GetFocusedRow();
                var workrow = rowHandle as DataRowView;


                // SLDT, Shield and HybridCable rows are not recomputed here. They only set
                // multicoreChanged, so a WireList Check is required before a design-backed form
                // can close.
                if (workrow["MAT."].ToString().Equals("SLDT") || workrow["WireType"].ToString().Contains("Shield") || workrow["WireType"].ToString().Contains("HybridCable"))
                {
                    multicoreChanged = true;
                    return;
                }

                // MAT is upper-cased and cut only when it contains T_ or P_; otherwise its case is
                // kept, and the matches below are case-sensitive. For example, FlryT_2 becomes
                // FLRYT_2, which is then cut at index 4 to FLRY.
                string MAT = e.Column.FieldName.Equals("MAT.") ? e.Value.ToString() : workrow["MAT."].ToString();
                if (MAT.ToUpper().Contains("T_")) MAT = MAT.ToUpper().Remove(MAT.ToUpper().IndexOf("T_", StringComparison.Ordinal));
                if (MAT.ToUpper().Contains("P_")) MAT = MAT.ToUpper().Remove(MAT.ToUpper().IndexOf("P_", StringComparison.Ordinal));
                var sqval = e.Column.FieldName.Equals("SQUA.") ? e.Value.ToString() : workrow["SQUA."].ToString();
                // A blank size counts as 0, which finds a catalogue match only if some entry has
                // area 0.
                double CSA = sqval == "" ? 0.0 : Convert.ToDouble(sqval);
                var Col = e.Column.FieldName.Equals("COL.") ? e.Value.ToString() : workrow["COL."].ToString();
                var WN = workrow["WIRE"].ToString();

                // checkAluWire means MAT is one of the three listed codes; checkAlu means COL.
                // starts with La, and a color shorter than two characters never qualifies. If both
                // are true, both plating cells become U. If only one is true, both still become U
                // and a mismatch warning is shown. If neither is true, any U plating is cleared
                // with one warning.
                string[] Aluwire = { "FLHALRY", "FLALUY", "FLALRY" };

                bool checkAluWire = Aluwire.Contains(MAT);
                bool checkAlu = (Col.Length >= 2) && (Col.Substring(0, 2).Equals("La"));

                if (checkAluWire && checkAlu)
                {
                    workrow["From T."] = "U";
                    workrow["To T."] = "U";
                }
                else if (checkAluWire || checkAlu)
                {
                    XtraMessageBox.Show("알루미늄 와이어/색상 조합이 잘못되었습니다. \n회로번호 : " + WN + "  선종 : " + MAT + ", 색상 : " + Col);
                    workrow["From T."] = "U";
                    workrow["To T."] = "U";
                }
                else
                {
                    var workCheck = false;
                    if (workrow["From T."].ToString() == "U")
                    {
                        workrow["From T."] = "";
                        workCheck = true;
                    }

                    if (workrow["To T."].ToString() == "U")
                    {
                        workrow["To T."] = "";
                        workCheck = true;
                    }

                    if (workCheck) XtraMessageBox.Show("알루미늄 도금 조건이 맞지않아 도금이 삭제됩니다. \n회로번호 : " + WN + "  선종 : " + MAT + ", 색상 : " + Col);
                }




                // Takes the first catalogue wire whose code and area both match exactly. With no
                // match, FirstOrDefault gives 0, which becomes the cell value.
                workrow["WireDia"] = (from gwr in GeneralWireList
                                      where gwr.MaterialCode.Equals(MAT) && gwr.CrossSectionArea.Equals(CSA)
                                      select gwr.OutsideDiameter).FirstOrDefault();

                workrow["JointSQUA"] = (from gwr in GeneralWireList
                                        where gwr.MaterialCode.Equals(MAT) && gwr.CrossSectionArea.Equals(CSA)
                                        select gwr.JointCrossSectionArea).FirstOrDefault();

                // The wire code is regenerated from material, size and color on every relevant
                // edit, overwriting any hand-typed InternalNumber.
                var InternalID = PartLibHelper.MakeWireCode(MAT, CSA, Col, _bySlash);
                workrow["InternalNumber"] = InternalID;

                // Stores the trimmed code, so GetGrid keeps it instead of falling back to MAT.
                workrow["Material"] = MAT;
            }

        }

        /// <summary>
        /// Wire List에서 '선 추가' 메뉴 항목을 선택하는 이벤트
        /// 추가된 기본 아이템에 대해 전선 Cross Section, Code 값을 변경시 자동 생성 메서드 : gridView_CellValueChanged
        /// DB 연동 코드는 없음
        /// </summary>
        private void CxtMenu_AddRow_Click(object sender, EventArgs e)
        {
            // Permission is checked before edit mode, so without permission the edit-mode hint
            // never appears.
            if (!ModPermission)
            {
                XtraMessageBox.Show(" 수정 권한이 없습니다.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            if (readOnly)
            {
                XtraMessageBox.Show(" EditMode로 변경 후 실행하세요.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            _Changed = true;
            ChangeListBtn.Enabled = _Changed;
            // The new row starts blank. GetGrid drops it unless WIRE is filled, and its derived
            // columns fill in once MAT., SQUA. or COL. are edited.
            var view = (GridView)gridControl.FocusedView;
            view.AddNewRow();
        }

        private void CxtMenu_AddRow_Sheath_Click(object sender, EventArgs e)
        {
            // The SthChar suffix makes AddWireSheath create a WireSheath row.
            AddWireSheath(HarnessAppSettings.SthChar);
        }

        private void CxtMenu_AddRow_SheathHC_Click(object sender, EventArgs e)
        {
            // The HvChar suffix makes AddWireSheath create a HybridCable row; rows named with
            // HvChar also get an editable InternalNumber.
            AddWireSheath(HarnessAppSettings.HvChar);
        }

        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {
            if (!ModPermission)
            {
                XtraMessageBox.Show(" 수정 권한이 없습니다.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            if (readOnly)
            {
                XtraMessageBox.Show(" EditMode로 변경 후 실행하세요.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            // Rows with an empty WIRE are deleted without asking; a named wire needs a Yes.
            var wireName = gridView.GetRowCellValue(gridView.FocusedRowHandle, "WIRE").ToString();
            var result = wireName.Equals("") || (XtraMessageBox.Show(" Wire(" + wireName + ")를 삭제하시겠습니까?", "Wire 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
            if (!result) return;
            _Changed = true;
            ChangeListBtn.Enabled = _Changed;
            gridView.DeleteRow(gridView.FocusedRowHandle);
        }

        /// <summary>
        /// Inserts a copy of the focused row's base wire, renamed with the given suffix and cleared
        /// of pin, joint and derived data, directly before that wire. It then rebuilds the grid
        /// while keeping the scroll position.
        /// </summary>
        private void AddWireSheath(string SthChar)
        {
            if (!ModPermission)
            {
                XtraMessageBox.Show(" 수정 권한이 없습니다.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            if (readOnly)
            {
                XtraMessageBox.Show(" EditMode로 변경 후 실행하세요.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            _Changed = true;
            ChangeListBtn.Enabled = _Changed;
            var focusHandle = gridView.FocusedRowHandle;
            var workTable = gridControl.DataSource as DataTable;
            if (workTable == null) return;
            var workRow = gridView.GetDataRow(focusHandle);
            // If the focused row is itself a sheath, the SldChar2 marker is stripped to find the
            // base wire. Nothing is added if no wire has that name, for example when the focused
            // row has an empty WIRE.
            var selWireName = workRow["WIRE"].ToString().Contains(HarnessAppSettings.SldChar2) ? workRow["WIRE"].ToString().Replace(HarnessAppSettings.SldChar2, "") : workRow["WIRE"].ToString();
            var workList = GetGrid(workTable);
            var selWire = workList.FirstOrDefault(w => w.WireName.Equals(selWireName));
            if (selWire == null) return;

            // Any suffix other than SthChar is treated as hybrid.
            var strWiretype = SthChar == HarnessAppSettings.SthChar ? "WireSheath" : "HybridCable";
            // Fields not set here come from the WireList copy constructor. The listed pin, joint,
            // manufacturer and derived values are blanked so the sheath row has no terminals of
            // its own.
            var sheathWire = new WireList(selWire)
            {
                WireName = selWire.WireName + SthChar,
                Wiretype = strWiretype,
                FromPinId = "",
                FromPinPlatingType = "",
                FromParentId = "",
                FromJointId = "",
                FromJointType = "",
                FromConn_Manufacturer_ID = "",
                ToPinId = "",
                ToPinPlatingType = "",
                ToParentId = "",
                ToJointId = "",
                ToJointType = "",
                ToConn_Manufacturer_ID = "",
                OutsideDiaMeter = 0.0d,
                JointCrossSectionArea = 0.0d,
                InternalNumber = ""
            };

            // A wire can have only one sheath per suffix, so a second request is refused.
            if (workList.Any(w => w.WireName.Equals(sheathWire.WireName)))
            {
                XtraMessageBox.Show("Wire Sheath회로가 이미 등록되었습니다.");
                return;
            }

            // The loop inserts before the base wire and breaks at once, so the list is not
            // iterated after it changes. For example, a base wire at index 5 puts the sheath at 5
            // and moves the base to 6.
            var iNdex = 0;
            foreach (var wtInfo in workList)
            {
                if (wtInfo.WireName.Equals(selWireName))
                {
                    workList.Insert(iNdex, sheathWire);
                    break;
                }
                ++iNdex;
            }

            // The top row is saved before the rebind and restored after it, so the view stays
            // scrolled where it was.
            var wtBefRowHandle = gridView.TopRowIndex;
            SetGrid(workList, false);
            gridView.TopRowIndex = wtBefRowHandle;
        }



        private void tb_Option_KeyDown(object sender, KeyEventArgs e)
        {
            // Applies only in edit mode. With part numbers loaded, holding Ctrl lets keys type
            // into the cell and any other key goes to the option editor; with no part numbers,
            // every key goes to the editor. In read-only mode TF_Key keeps its previous value.
            if (!readOnly)
            {
                if (openPartnumberlist.Count == 0) { TF_Key = true; }
                else
                    TF_Key = !(ModifierKeys == Keys.Control);
            }

        }

        private void tb_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows the typed character and opens FrmOptionEditor beside the editor with the
            // current text. Only an OK result replaces the cell value with _ValidOption.
            if (TF_Key)
            {
                var tb = sender as TextEdit;
                e.Handled = true;
                var workpoint = new System.Drawing.Point(tb.Location.X + tb.Size.Width, tb.Location.Y);
                var fopto = new FrmOptionEditor(openPartnumberlist, tb.Text, workpoint);
                fopto.ShowDialog();
                if (fopto.DialogResult == DialogResult.OK)
                {
                    tb.EditValue = fopto._ValidOption;
                }
            }
            else e.Handled = false;
        }

        /// <summary>
        /// Sub 체크 여부 변경시 실제 데이터 변경
        /// </summary>
        private void repositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Flips the row's Sub value based on its current text: True becomes false, and False
            // or blank becomes true. Without permission the row is left unchanged, and Change List
            // is not enabled here.
            if (ModPermission)
            {
                _Changed = true;
                var workrow = gridView.GetDataRow(gridView.FocusedRowHandle);
                var subchk = workrow["Sub"].ToString() == "True" ? true : false;
                workrow["Sub"] = !subchk;
            }
        }

        /// <summary>
        /// 창 닫기를 선택했을 경우 화면에 출력된 와이어 리스트 데이터를 설계에 적용
        /// </summary>
        private void CirTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close, with permission, of a changed list is processed. Other close
            // reasons pass through without saving.
            if (e.CloseReason != CloseReason.UserClosing || !ModPermission) return;
            if (!_Changed) return;
            // Closing a design-backed form is refused while a shield or hybrid edit has not been
            // followed by WireList Check.
            if (multicoreChanged && m_design != null)
            {
                XtraMessageBox.Show(" WireList Check를 실행하세요.   \n 종료(저장) 할 수 없습니다.", "Error");
                e.Cancel = true;
                return;
            }
            var workTable = gridControl.DataSource as DataTable;
            if (workTable == null) return;
            var workWire = GetGrid(workTable);

            // A failed check (null) cancels the close so the errors can be fixed. A form without a
            // design stops right after this check and writes nothing.
            var checkList = DesignDataExcelInput.WireListTableCheck(workWire, false, _bySlash);
            if (checkList == null)
            {
                XtraMessageBox.Show(" WireList에서 오류가 발견되었습니다.   \n 종료(저장) 할 수 없습니다.", "Error");
                e.Cancel = true;
                return;
            }
            if (m_design == null) return;

            // The comparison dialog opens only when circuits differ. If it is not confirmed with
            // OK, Yes saves anyway, No closes without saving and Cancel keeps the form open.
            IList<WireList> preWireList = FindHelper.GetUpdatedDbWireListByIHarnessDesign(m_design);
            IList<WireList> curWireList = checkList;


            var result = new CompareRevisionDataForm(preWireList, workWire);

            if (result.changeCir)
            {
                if (result.ShowDialog() != DialogResult.OK)
                {
                    var chk = XtraMessageBox.Show(" WireList를 저장하시겠습니까? ", "", MessageBoxButtons.YesNoCancel);
                    if (chk == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (chk == DialogResult.No) return;
                }
            }
            var projectAddress = HarnessAppSettings.ProjectAddress;
            var rep = new MongoRepository.MongoRepository<Revision>(projectAddress);

            // The checked list, not the raw grid rows, is stored on the revision and written
            // through the repository. The circuit tree, if one was given, is then rebuilt from the
            // saved revision.
            mRevision.WireList = curWireList;
            rep.Update(mRevision);
            if (CircuitTree != null)
                HarnessProjectHelper.InitCircuitTree(CircuitTree, m_design, mRevision);

            // Setting OK here tells a caller that used ShowDialog that the list was saved.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Re-evaluates the lock each time focus enters InternalNumber. The cell is editable only
        /// on rows whose WIRE contains HvChar, such as hybrid sheath rows.
        /// </summary>
        private void gridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            var focusedColumn = e.FocusedColumn;
            if (focusedColumn == null) return;
            if (focusedColumn.FieldName != "InternalNumber") return;
            var focusHandle = gridView.FocusedRowHandle;
            var workRow = gridView.GetDataRow(focusHandle);
            var wiretName = workRow["WIRE"].ToString();
            focusedColumn.OptionsColumn.ReadOnly = !wiretName.Contains(HarnessAppSettings.HvChar);
        }

        /// <summary>
        /// Applies the same HvChar rule as focus moves between rows, so the InternalNumber lock
        /// follows the focused wire. A null data row, such as a non-data handle, is skipped.
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var workRow = gridView.GetDataRow(e.FocusedRowHandle);
            if (workRow == null) return;
            var wireName = workRow["WIRE"].ToString();
            var focusedColumn = gridView.Columns.First(c => c.FieldName == "InternalNumber");
            focusedColumn.OptionsColumn.ReadOnly = !wireName.Contains(HarnessAppSettings.HvChar);
        }

        /// <summary>
        /// Disposing the container also releases the bar manager, which the designer created inside
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer 지원에 필요한 메서드입니다. <br/> 이 메서드의
        /// 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WireListTable));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemWireSQ = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemWireMaterial = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemOption = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemWireColor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar_Manu = new DevExpress.XtraBars.Bar();
            this.barButtonItem_import = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_export = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Print = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonWireListChk = new DevExpress.XtraBars.BarButtonItem();
            this.ecdCheckItem = new DevExpress.XtraBars.BarSubItem();
            this.ecdCompare = new DevExpress.XtraBars.BarButtonItem();
            this.ecdVerification = new DevExpress.XtraBars.BarButtonItem();
            this.ChangeListBtn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonEditmode = new DevExpress.XtraBars.BarButtonItem();
            this.barTopMostCheckitem = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWireSQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWireMaterial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWireColor)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(3, 3);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit,
            this.repositoryItemWireSQ,
            this.repositoryItemWireMaterial,
            this.repositoryItemOption,
            this.repositoryItemWireColor});
            this.gridControl.Size = new System.Drawing.Size(1358, 712);
            this.gridControl.TabIndex = 6;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsPrint.AutoWidth = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            this.gridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridView_FocusedColumnChanged);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AllowFocused = false;
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Caption = "Check";
            this.repositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            this.repositoryItemCheckEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit.PictureChecked")));
            this.repositoryItemCheckEdit.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit_CheckedChanged);
            // 
            // repositoryItemWireSQ
            // 
            this.repositoryItemWireSQ.Appearance.Options.UseTextOptions = true;
            this.repositoryItemWireSQ.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemWireSQ.AutoHeight = false;
            this.repositoryItemWireSQ.Mask.EditMask = "n2";
            this.repositoryItemWireSQ.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemWireSQ.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemWireSQ.Name = "repositoryItemWireSQ";
            // 
            // repositoryItemWireMaterial
            // 
            this.repositoryItemWireMaterial.AutoHeight = false;
            this.repositoryItemWireMaterial.Name = "repositoryItemWireMaterial";
            // 
            // repositoryItemOption
            // 
            this.repositoryItemOption.AutoHeight = false;
            this.repositoryItemOption.Name = "repositoryItemOption";
            this.repositoryItemOption.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_Option_KeyDown);
            this.repositoryItemOption.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_Option_KeyPress);
            // 
            // repositoryItemWireColor
            // 
            this.repositoryItemWireColor.AutoHeight = false;
            this.repositoryItemWireColor.Name = "repositoryItemWireColor";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gridControl, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 718F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1364, 718);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar_Manu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem_export,
            this.barTopMostCheckitem,
            this.barButtonEditmode,
            this.barButtonItem_ToExcel,
            this.barButtonItem_Print,
            this.barButtonItem_import,
            this.barButtonWireListChk,
            this.ChangeListBtn,
            this.ecdCheckItem,
            this.ecdCompare,
            this.ecdVerification});
            this.barManager.MainMenu = this.bar_Manu;
            this.barManager.MaxItemId = 17;
            // 
            // bar_Manu
            // 
            this.bar_Manu.BarName = "Menu";
            this.bar_Manu.DockCol = 0;
            this.bar_Manu.DockRow = 0;
            this.bar_Manu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar_Manu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem_import, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_export),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonWireListChk),
            new DevExpress.XtraBars.LinkPersistInfo(this.ecdCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ChangeListBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonEditmode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barTopMostCheckitem)});
            this.bar_Manu.OptionsBar.AllowQuickCustomization = false;
            this.bar_Manu.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.bar_Manu.OptionsBar.DisableClose = true;
            this.bar_Manu.OptionsBar.DisableCustomization = true;
            this.bar_Manu.OptionsBar.DrawBorder = false;
            this.bar_Manu.OptionsBar.DrawDragBorder = false;
            this.bar_Manu.OptionsBar.MultiLine = true;
            this.bar_Manu.OptionsBar.UseWholeRow = true;
            this.bar_Manu.Text = "Menu";
            // 
            // barButtonItem_import
            // 
            this.barButtonItem_import.Caption = "Import";
            this.barButtonItem_import.Id = 9;
            this.barButtonItem_import.Name = "barButtonItem_import";
            this.barButtonItem_import.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Upload_ItemClick);
            // 
            // barSubItem_export
            // 
            this.barSubItem_export.Caption = "Export";
            this.barSubItem_export.Id = 3;
            this.barSubItem_export.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_Print)});
            this.barSubItem_export.Name = "barSubItem_export";
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "To Excel";
            this.barButtonItem_ToExcel.Id = 7;
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            this.barButtonItem_ToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToExcel_ItemClick);
            // 
            // barButtonItem_Print
            // 
            this.barButtonItem_Print.Caption = "Print";
            this.barButtonItem_Print.Id = 8;
            this.barButtonItem_Print.Name = "barButtonItem_Print";
            this.barButtonItem_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Print_ItemClick);
            // 
            // barButtonWireListChk
            // 
            this.barButtonWireListChk.Caption = "WireList Check";
            this.barButtonWireListChk.Id = 11;
            this.barButtonWireListChk.Name = "barButtonWireListChk";
            this.barButtonWireListChk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.multicoreCheck);
            // 
            // ecdCheckItem
            // 
            this.ecdCheckItem.Caption = "ECD Check";
            this.ecdCheckItem.Enabled = false;
            this.ecdCheckItem.Id = 14;
            this.ecdCheckItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ecdCompare),
            new DevExpress.XtraBars.LinkPersistInfo(this.ecdVerification)});
            this.ecdCheckItem.Name = "ecdCheckItem";
            // 
            // ecdCompare
            // 
            this.ecdCompare.Caption = "ECD Compare";
            this.ecdCompare.Id = 15;
            this.ecdCompare.Name = "ecdCompare";
            this.ecdCompare.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ECDCheckBtn_ItemClick);
            // 
            // ecdVerification
            // 
            this.ecdVerification.Caption = "ECD Verification";
            this.ecdVerification.Id = 16;
            this.ecdVerification.Name = "ecdVerification";
            this.ecdVerification.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ecdVerification_ItemClick);
            // 
            // ChangeListBtn
            // 
            this.ChangeListBtn.Caption = "Change List";
            this.ChangeListBtn.Enabled = false;
            this.ChangeListBtn.Id = 13;
            this.ChangeListBtn.Name = "ChangeListBtn";
            this.ChangeListBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ChangeListBtn_ItemClick);
            // 
            // barButtonEditmode
            // 
            this.barButtonEditmode.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barButtonEditmode.Caption = "Read Only";
            this.barButtonEditmode.Id = 9;
            this.barButtonEditmode.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Blue;
            this.barButtonEditmode.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonEditmode.Name = "barButtonEditmode";
            this.barButtonEditmode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEditmode_ItemClick);
            // 
            // barTopMostCheckitem
            // 
            this.barTopMostCheckitem.Caption = "TopMost";
            this.barTopMostCheckitem.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.AfterText;
            this.barTopMostCheckitem.Id = 4;
            this.barTopMostCheckitem.Name = "barTopMostCheckitem";
            this.barTopMostCheckitem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barTopMostCheckItem_CheckedChanged);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1364, 23);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 741);
            this.barDockControlBottom.Size = new System.Drawing.Size(1364, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 23);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 718);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1364, 23);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 718);
            // 
            // WireListTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1364, 741);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WireListTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Circuit Table";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CirTable_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWireSQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWireMaterial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemWireColor)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
