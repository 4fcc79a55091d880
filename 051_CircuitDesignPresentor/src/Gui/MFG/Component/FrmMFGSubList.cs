/*
 * Shows manufacturing lists for one circuit design in four tabs: a material BOM, a wire BOM, a
 * wire sublist and a formatted wiring-list spreadsheet report. The constructor builds the material
 * BOM at once. The other tabs are built on first selection by XtraTabControl1_SelectedPageChanged,
 * which treats a grid with a DataSource, or a report page holding a control, as already built. The
 * ribbon buttons act on the selected tab by its index: export to a file, print preview, or send
 * the grid data to a spreadsheet form. Those indexes follow the tab order set in
 * InitializeComponent, so handlers and layout must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Helper.Report;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;

namespace CircuitDesignPresentor.Gui.MFG.Component {
    /// <summary>
    /// Keeps the design and optional part number given at construction and reuses them for every
    /// list. No tab is rebuilt once it has data, so each list reflects the design as it was when
    /// that tab was first filled.
    /// </summary>
    public class FrmMFGSubList : RibbonForm {

        /// <summary>
        /// Application object taken from the design; handed to FrmSpreadSheet when grid data is
        /// sent there.
        /// </summary>
        IApp _app;
        /// <summary>
        /// Design whose wires, connectors and parts feed every tab; assigned once in the
        /// constructor.
        /// </summary>
        ICircuitDesign _design;
        /// <summary>
        /// Optional part-number filter passed unchanged to each MFGHelper query; may be null.
        /// </summary>
        MFGPartNumberData _part;
        public RibbonControl ribbonControl1;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private BarButtonItem barButtonItem_DownLoadSubList;
        private BarButtonItem bti_designInsert;
        private BarButtonItem bti_Print;
        private GridView gridView_SubList;
        private GridControl gridControl_SubList;
        private XtraTabPage xtraTabPage_SubList;
        private GridView gridView3;
        private XtraTabControl xtraTabControl1;
        private BarButtonItem bti_SubListHelp;
        private BarButtonItem barButtonItem_DownloadMaterialBOM;
        private BarButtonItem barButtonItem_DownLoadWireBOM;
        private RibbonPageGroup ribbonPageGroup2;
        private RibbonPageGroup ribbonPageGroup3;
        private XtraTabPage xtraTabPage_MaterialBOM;
        private XtraTabPage xtraTabPage_WireBOM;
        private GridControl gridControl_MaterialBOM;
        private GridView gridView_MaterialBOM;
        private GridControl gridControl_WireBOM;
        private GridView gridView_WireBOM;
        private XtraTabPage xtraTabPage_BRIMENIX;
        private BarButtonItem barButtonItem_BRIMENIX;
        /// <summary>
        /// Report spreadsheet; stays null until SetWireReport builds it, and the report export
        /// button relies on that null to tell the user nothing has been generated yet.
        /// </summary>
        private SpreadsheetControl _spreadsheetControl = null;
        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// part may be null, in which case the window keeps its resource title. Fields are stored
        /// first, then MFGHelper.SetModelLibraryByMap runs on the design, then the material BOM is
        /// built, all before the tab handler is attached, so the first tab is filled as soon as the
        /// form opens.
        /// </summary>
        public FrmMFGSubList(ICircuitDesign design, MFGPartNumberData part = null) {
            InitializeComponent();
            if (part != null) {
                this.Text = part.PartNumber;
            }
            // The application reference comes from the design itself, so design must not be null
            // here.
            _app = design.App;
            _design = design;
            _part = part;
            MFGHelper.SetModelLibraryByMap(design);
            SetMaterialBOM(_design, _part);

            //탭페이지 이벤트
            xtraTabControl1.SelectedPageChanged += new TabPageChangedEventHandler(XtraTabControl1_SelectedPageChanged);
            // Selects the material BOM page, which is index 0 in the TabPages order.
            xtraTabControl1.SelectedTabPage = xtraTabControl1.TabPages[0];
            // The report page (index 3) and its export button start hidden and are shown only for
            // the domains tested below.
            xtraTabControl1.TabPages[3].PageVisible = false;
            barButtonItem_BRIMENIX.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // Exact, case-sensitive comparisons against the configured access domain; any other
            // value, including an empty one, leaves the report tab and button hidden.
            if (AccessConfigService.AccessConfiguration.Domain == "BRIMENIX" || AccessConfigService.AccessConfiguration.Domain == "EDU" || AccessConfigService.AccessConfiguration.Domain == "ZENROTEC") {
                xtraTabControl1.TabPages[3].PageVisible = true;
                barButtonItem_BRIMENIX.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
        }

        /// <summary>
        /// Builds each tab's content lazily the first time it is selected. Indexes map to the
        /// TabPages order: 0 material BOM, 1 wire BOM, 2 sublist, 3 report. Because each branch
        /// first checks for existing data, switching back to a tab never rebuilds it.
        /// </summary>
        void XtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
            if (xtraTabControl1.SelectedTabPageIndex == 0) {
                // Normally already set by the constructor; this branch rebuilds only if that grid
                // was left without data.
                if (gridControl_MaterialBOM.DataSource == null) {
                    SetMaterialBOM(_design, _part);
                }
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 1) {
                if (gridControl_WireBOM.DataSource == null) {
                    // Wire BOM is queried only on the first visit to this tab.
                    SetWireBOM(_design, _part);
                }
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 2) {
                if (gridControl_SubList.DataSource == null) {
                    // The sublist is built only after the user confirms. Answering No leaves the
                    // grid empty with the tab still shown, and the question is asked again on the
                    // next visit.
                    if (XtraMessageBox.Show("Create SubList?", "Yes or No", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;
                    SetSubList(_design, _part);
                }
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 3) {
                // The report page has no child controls until SetWireReport adds the spreadsheet,
                // so a nonzero count means the report exists.
                if (xtraTabPage_BRIMENIX.Controls.Count == 0) {
                    // Same confirm-before-build rule as the sublist; No leaves the page empty and
                    // the prompt returns on the next visit.
                    if (XtraMessageBox.Show("Create BRIMENIX Report?", "Yes or No", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;
                    SetWireReport(_design);
                }
            }
        }




        /// <summary>
        /// Fills the material BOM grid from MFGHelper.GetMfgBom while a wait splash and wait cursor
        /// are shown. The list is bound directly, columns are sized to content, editing is turned
        /// off and the Id column is hidden. Called from the constructor and from the tab handler.
        /// </summary>
        private void SetMaterialBOM(ICircuitDesign design, MFGPartNumberData part) {
            // Closes any splash still open so the one shown next belongs to this step.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            // Uses the default splash manager with no parent form, unlike the sublist and report
            // builders, which pass this form as owner.
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Creating MaterialBOM..");

            Cursor.Current = Cursors.WaitCursor;

            // The part filter may be null here; it is passed through as received.
            List<MFGBom> mfgBomList = MFGHelper.GetMfgBom(design, part);

            // The list object itself is the data source, so the grid's columns come from the
            // MFGBom property names.
            this.gridControl_MaterialBOM.DataSource = mfgBomList;

            // Makes the grid re-read the bound list so BestFitColumns measures the new rows.
            gridControl_MaterialBOM.RefreshDataSource();
            gridView_MaterialBOM.BestFitColumns();
            gridView_MaterialBOM.OptionsBehavior.Editable = false;

            // Id stays in the bound data but is not displayed.
            gridView_MaterialBOM.Columns["Id"].Visible = false;

            Cursor.Current = Cursors.Default;

            // Splash closes only after the grid is configured, so the user sees the finished
            // table.
            SplashScreenManager.CloseForm();

        }

        /// <summary>
        /// Same pattern as SetMaterialBOM for the wire BOM: splash and cursor, query
        /// MFGHelper.GetMfgWireBom with the optional part, bind, size columns, lock editing, and
        /// hide one column.
        /// </summary>
        private void SetWireBOM(ICircuitDesign design, MFGPartNumberData part) {

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Creating WireBOM..");
            Cursor.Current = Cursors.WaitCursor;

            List<MFGWireBOM> mfgWireBomList = MFGHelper.GetMfgWireBom(design, part);

            gridControl_WireBOM.DataSource = mfgWireBomList;

            gridControl_WireBOM.RefreshDataSource();
            gridView_WireBOM.BestFitColumns();
            gridView_WireBOM.OptionsBehavior.Editable = false;

            // CablePartnumber remains in the bound list but is hidden from the grid.
            gridView_WireBOM.Columns["CablePartnumber"].Visible = false;

            Cursor.Current = Cursors.Default;
            SplashScreenManager.CloseForm();
        }
        /// <summary>
        /// Builds the wiring-list report as a spreadsheet in code. A fixed header block gets
        /// labels, merges, borders and fonts, then the report builder's entries are written one per
        /// row from sheet row 19, followed by shading, column widths and a sheet name. The control
        /// stays hidden while it is filled and is added to the report page only at the end, which
        /// also marks the tab as built for the tab handler.
        /// </summary>
        private void SetWireReport(ICircuitDesign design) {
            // Splash owned by this form; it is closed just before the finished spreadsheet is
            // docked.
            SplashScreenManager.ShowForm(this, typeof(FrmProgressPnlLoading), true, true, false);
            // Wires and connectors are read into lists once here and both handed to the report
            // builder below.
            List<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            List<MFGConnectorData> connectors = ReportQueries.FindConnectorList<MFGConnectorData>(design).ToList();

            //엑셀 양옆 시작
            string curDir = new DirectoryInfo(Application.StartupPath).ToString();
            string reportFileName = @"\HelpFile\ReferenceExcel\BRIMENIX_Report_.xlsx";
            curDir += reportFileName;
            if(string.IsNullOrEmpty(curDir)) return;
            _spreadsheetControl = new SpreadsheetControl();
            // Removes Ctrl+S from the embedded control; saving to disk goes through the ribbon
            // export button instead.
            _spreadsheetControl.RemoveShortcutKey(System.Windows.Forms.Keys.S, System.Windows.Forms.Keys.Control);
            // Hidden while the sheet is formatted; made visible only after it is docked into the
            // tab page.
            _spreadsheetControl.Visible = false;

            DevExpress.Spreadsheet.IWorkbook workbook = _spreadsheetControl.Document;

            // Everything below writes to the first worksheet of the new, empty document.
            DevExpress.Spreadsheet.Worksheet worksheet = workbook.Worksheets[0];


            // Year, month and day joined with hyphens and no zero padding, so month 3 and day 5
            // end the text with "-3-5".
            String curentDate = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
            // Cells[row, column] is zero-based, so [2, 12] is cell M3, just right of column L
            // where the rest of the header ends.
            worksheet.Cells[2, 12].Value = curentDate;

            // Short local names for alignment values reused throughout the header formatting.
            SpreadsheetHorizontalAlignment left = SpreadsheetHorizontalAlignment.Left;
            //공통
            SpreadsheetHorizontalAlignment right = SpreadsheetHorizontalAlignment.Right;
            SpreadsheetHorizontalAlignment center = SpreadsheetHorizontalAlignment.Center;
            SpreadsheetVerticalAlignment vTop = SpreadsheetVerticalAlignment.Top;
            // Vertical centering used for the single-line header cells; vTop is used for label
            // cells that sit above a value.
            SpreadsheetVerticalAlignment vCenter = SpreadsheetVerticalAlignment.Center;

            //datarange 정렬
            worksheet.GetDataRange().Alignment.Horizontal = center;
            worksheet.GetDataRange().Alignment.Vertical = vCenter;
            //Header 정렬
            worksheet.Range["B14:L15"].Alignment.Horizontal = center;
            // Rows 14 and 15 are the blank revision entry rows under the row 13 headings; text
            // there sits at the top of the cell.
            worksheet.Range["B14:L15"].Alignment.Vertical = vTop;
            // Rows 17 merges B17:D17 and K17:L17 below; these two blocks are centered like the
            // END1 and END2 headings.
            worksheet.Range["B17:D17"].Alignment.Horizontal = center;
            worksheet.Range["B17:D17"].Alignment.Vertical = vCenter;
            worksheet.Range["K17:L17"].Alignment.Horizontal = center;
            worksheet.Range["K17:L17"].Alignment.Vertical = vCenter;

            //셀 단위 입력
            worksheet.Cells["B2"].Value = "자료번호 :";
            // Title cell; merged later with B3:G5 into one block, so the 16-point font and
            // centering below are set on the whole range.
            worksheet.Cells["B3"].Value = "배 선 목 록 표";
            worksheet.Cells["B3"].Style.Font.Bold = true;
            // Range.Font formats these cells directly, while the Style.Font call above changes the
            // style object applied to the cell.
            worksheet.Range["B3:G5"].Font.Size = 16;
            worksheet.Range["B3:G5"].Alignment.Horizontal = center;
            worksheet.Range["B3:G5"].Alignment.Vertical = vCenter;
            // Right-aligned text in row 2 at the far right of the header.
            worksheet.Cells["L2"].Value = "RL(KOR) Report";
            worksheet.Range["L2"].Alignment.Horizontal = right;
            // Label cells in rows 6 and 8 sit at the top of their boxes; the values written or
            // left blank fill the cells under them.
            worksheet.Cells["B6"].Value = "부품 번호";
            worksheet.Range["B6"].Alignment.Vertical = vTop;
            worksheet.Cells["B8"].Value = "도면 번호";
            worksheet.Range["B8"].Alignment.Vertical = vTop;
            worksheet.Cells["D6"].Value = "수정부호";
            worksheet.Range["D6"].Alignment.Vertical = vTop;
            worksheet.Cells["D8"].Value = "수정부호";
            worksheet.Range["D8"].Alignment.Vertical = vTop;
            worksheet.Cells["E6"].Value = "품명(도명)";
            worksheet.Range["E6"].Alignment.Vertical = vTop;
            worksheet.Cells["H6"].Value = "작성부서";
            worksheet.Range["H6"].Alignment.Vertical = vTop;
            // Fixed text in the value row under the H6 label; merged across H8:K8 further down.
            worksheet.Cells["H8"].Value = "예시회사";
            worksheet.Range["H8:K8"].Alignment.Horizontal = center;
            worksheet.Range["H8:K8"].Alignment.Vertical = vCenter;
            worksheet.Cells["L6"].Value = "크기";
            worksheet.Range["L6"].Alignment.Horizontal = center;
            worksheet.Range["L6"].Alignment.Vertical = vTop;
            worksheet.Range["L6"].Font.Size = 8;
            // Paper size value shown under the L6 label.
            worksheet.Cells["L8"].Value = "A4";
            worksheet.Range["L8"].Alignment.Horizontal = center;
            worksheet.Range["L8"].Alignment.Vertical = vTop;
            worksheet.Cells["B10"].Value = "승인";
            worksheet.Range["B10"].Alignment.Vertical = vTop;
            worksheet.Cells["B11"].Value = "도면 참조";
            worksheet.Range["B11"].Alignment.Vertical = vTop;
            worksheet.Cells["E10"].Value = "승인부서";
            worksheet.Range["E10"].Alignment.Vertical = vTop;
            // Heading for the revision table; merged across B12:L12 below.
            worksheet.Cells["B12"].Value = "수 정 내 용";
            worksheet.Range["B12"].Alignment.Horizontal = center;
            worksheet.Range["B12"].Alignment.Vertical = vCenter;
            // Row 13 holds the revision-table headings; rows 14 and 15 below are left blank for
            // entries and merged in the same column groups.
            worksheet.Cells["B13"].Value = "부호";
            worksheet.Range["B13"].Alignment.Horizontal = center;
            worksheet.Range["B13"].Alignment.Vertical = vTop;
            worksheet.Cells["C13"].Value = "내용";
            worksheet.Range["C13:G13"].Alignment.Horizontal = center;
            worksheet.Range["C13:G13"].Alignment.Vertical = vTop;
            worksheet.Cells["H13"].Value = "수정자";
            worksheet.Range["H13"].Alignment.Horizontal = center;
            worksheet.Range["H13"].Alignment.Vertical = vTop;
            worksheet.Cells["I13"].Value = "승인자";
            worksheet.Range["I13:J13"].Alignment.Horizontal = center;
            worksheet.Range["I13:J13"].Alignment.Vertical = vTop;
            worksheet.Cells["K13"].Value = "년 월 일";
            worksheet.Range["K13:L13"].Alignment.Horizontal = center;
            worksheet.Range["K13:L13"].Alignment.Vertical = vTop;
            // Section title for the wire list, merged across B16:L16 and left aligned.
            worksheet.Cells["B16"].Value = "배선 목록";
            worksheet.Range["B16:L16"].Alignment.Horizontal = left;
            worksheet.Range["B16:L16"].Alignment.Vertical = vCenter;
            // END1 spans E17:G17 after merging, above the from-side reference, pin and terminal
            // headings on row 18; END2 covers H17:J17 the same way for the to side.
            worksheet.Cells["E17"].Value = "END1";
            worksheet.Range["E17:G17"].Alignment.Horizontal = center;
            worksheet.Range["E17:G17"].Alignment.Vertical = vCenter;
            worksheet.Cells["H17"].Value = "END2";
            worksheet.Range["H17:J17"].Alignment.Horizontal = center;
            worksheet.Range["H17:J17"].Alignment.Vertical = vCenter;
            // Row 18 holds the column headings that the data loop lines up with: C wire names, D
            // length, E to G from side, H to J to side, K wire spec or description, L EMC class.
            worksheet.Cells["B18"].Value = "순번";
            worksheet.Range["B18"].Alignment.Horizontal = center;
            worksheet.Range["B18"].Alignment.Vertical = vCenter;
            worksheet.Cells["C18"].Value = "배선번호";
            worksheet.Range["C18"].Alignment.Horizontal = center;
            worksheet.Range["C18"].Alignment.Vertical = vCenter;
            worksheet.Cells["D18"].Value = "길이(mm)";
            worksheet.Range["D18"].Alignment.Horizontal = center;
            worksheet.Range["D18"].Alignment.Vertical = vCenter;
            worksheet.Cells["E18"].Value = "REFDES1";
            worksheet.Range["E18"].Alignment.Horizontal = center;
            worksheet.Range["E18"].Alignment.Vertical = vCenter;
            worksheet.Cells["F18"].Value = "PIN1";
            worksheet.Range["F18"].Alignment.Horizontal = center;
            worksheet.Range["F18"].Alignment.Vertical = vCenter;
            worksheet.Cells["G18"].Value = "TERM PART1";
            worksheet.Range["G18"].Alignment.Horizontal = center;
            worksheet.Range["G18"].Alignment.Vertical = vCenter;
            worksheet.Cells["H18"].Value = "REFDES2";
            worksheet.Range["H18"].Alignment.Horizontal = center;
            worksheet.Range["H18"].Alignment.Vertical = vCenter;
            worksheet.Cells["I18"].Value = "PIN2";
            worksheet.Range["I18"].Alignment.Horizontal = center;
            worksheet.Range["I18"].Alignment.Vertical = vCenter;
            worksheet.Cells["J18"].Value = "TERM PART2";
            worksheet.Range["J18"].Alignment.Horizontal = center;
            worksheet.Range["J18"].Alignment.Vertical = vCenter;
            worksheet.Cells["K18"].Value = "WIRE 규격";
            worksheet.Range["K18"].Alignment.Horizontal = center;
            worksheet.Range["K18"].Alignment.Vertical = vCenter;
            worksheet.Cells["L18"].Value = "EMC CLASS";
            worksheet.Range["L18"].Alignment.Horizontal = center;
            worksheet.Range["L18"].Alignment.Vertical = vCenter;
            //(셀 단위 입력) 끝

            //셀 병합
            worksheet.Range["B3:G5"].Merge();
            // Merges run after the values are written; a merged range shows the value of its
            // top-left cell.
            worksheet.Range["H3:L5"].Merge();
            worksheet.Range["H8:K8"].Merge();
            worksheet.Range["B12:L12"].Merge();
            worksheet.Range["E10:L10"].Merge();
            worksheet.Range["E11:L11"].Merge();
            worksheet.Range["C13:G13"].Merge();
            worksheet.Range["C14:G14"].Merge();
            worksheet.Range["C15:G15"].Merge();
            worksheet.Range["I13:J13"].Merge();
            worksheet.Range["I14:J14"].Merge();
            worksheet.Range["I15:J15"].Merge();
            worksheet.Range["K13:L13"].Merge();
            worksheet.Range["K14:L14"].Merge();
            worksheet.Range["K15:L15"].Merge();
            worksheet.Range["B16:L16"].Merge();
            worksheet.Range["B17:D17"].Merge();
            worksheet.Range["E17:G17"].Merge();
            worksheet.Range["H17:J17"].Merge();
            worksheet.Range["K17:L17"].Merge();
            //셀 병합 끝

            worksheet.Range["B3:G5"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            // Outside borders draw a black box around each header block; the white inside borders
            // set below hide the lines within each block so it reads as one field.
            worksheet.Range["H3:L5"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["B6:C7"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["D6:D7"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["B8:C9"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["D8:D9"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["B10:D11"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["E6:G9"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["H6:K9"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["L6:L9"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["E10:L11"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["B12:L12"].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);

            // White borders on these two strips make their cell edges match the background, so the
            // row 2 label areas show no grid lines.
            worksheet.Range["B2:D2"].Borders.SetAllBorders(System.Drawing.Color.White, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            worksheet.Range["J2:L2"].Borders.SetAllBorders(System.Drawing.Color.White, DevExpress.Spreadsheet.BorderLineStyle.Thin);

            worksheet.Range["B6:C7"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            // Each range gets the same four settings: thin inside horizontal and vertical lines,
            // both white.
            worksheet.Range["B6:C7"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["B6:C7"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["B6:C7"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["D6:D7"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["D6:D7"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["D6:D7"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["D6:D7"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["D8:D9"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["D8:D9"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["D8:D9"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["D8:D9"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["B8:C9"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["B8:C9"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["B8:C9"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["B8:C9"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["E6:G9"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["E6:G9"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["E6:G9"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["E6:G9"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["H6:K9"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["H6:K9"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["H6:K9"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["H6:K9"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["L6:L9"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["L6:L9"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["L6:L9"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["L6:L9"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["B10:D11"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["B10:D11"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["B10:D11"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["B10:D11"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["E10:L11"].Borders.InsideHorizontalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["E10:L11"].Borders.InsideHorizontalBorders.Color = System.Drawing.Color.White;
            worksheet.Range["E10:L11"].Borders.InsideVerticalBorders.LineStyle = BorderLineStyle.Thin;
            worksheet.Range["E10:L11"].Borders.InsideVerticalBorders.Color = System.Drawing.Color.White;

            // A full black grid over the revision table (rows 13 to 15) and the two heading rows
            // of the wire list (17 and 18).
            worksheet.Range["B13:L18"].Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);

            //폰트설정
            worksheet.Range["B6:L6"].Style.Font.Bold = true;
            // Font sizes by band: 10 for the part and drawing block, 8 for the approval row, 10
            // for the revision rows, 12 for the list headings.
            worksheet.Range["B6:L9"].Font.Size = 10;
            worksheet.Range["B10:L10"].Font.Size = 8;
            worksheet.Range["B11:L16"].Font.Size = 10;
            worksheet.Range["B17:L18"].Font.Size = 12;
            //폰트설정 끝

            // 리포트 파일입력 시작
            BRIMENIXReportBuilder auto = new BRIMENIXReportBuilder(design, wires, connectors);
            // Each returned entry becomes one sheet row, in the order the builder returns them.
            List<BRIMENIXReportDatas> connectorToconnector = auto.GetBRIMENIXReportData();

            // Zero-based row index 18 is sheet row 19, the first row below the row 18 headings.
            int rowNum = 18;

            List<int> connectorToTerminalRowList = new List<int>();
            // For each entry, lengths and pins that parse as integers are stored as numbers, so
            // the sheet sorts and sums them numerically; pins that do not parse are stored as
            // text.
            foreach(BRIMENIXReportDatas brimenixData in connectorToconnector) {
                worksheet.Cells[rowNum, 2].Value = brimenixData.WireNames;
                int dim;
                // Dim "1250" writes the number 1250 to column D; "1250.5" or an empty string fails
                // int.TryParse and the D cell stays empty.
                if(int.TryParse(brimenixData.Dim, out dim)) {
                    worksheet.Cells[rowNum, 3].Value = dim;
                }
                worksheet.Cells[rowNum, 4].Value = brimenixData.FromConnName;
                int fromPin;
                if(int.TryParse(brimenixData.FromConnPin, out fromPin)) {
                    worksheet.Cells[rowNum, 5].Value = fromPin;
                }
                else worksheet.Cells[rowNum, 5].Value = brimenixData.FromConnPin;
                worksheet.Cells[rowNum, 6].Value = brimenixData.FromTerminal;
                worksheet.Cells[rowNum, 7].Value = brimenixData.ToConnName;
                int toPin;
                if(int.TryParse(brimenixData.ToConnPin, out toPin)) {
                    worksheet.Cells[rowNum, 8].Value = toPin;
                }
                else worksheet.Cells[rowNum, 8].Value = brimenixData.ToConnPin;
                worksheet.Cells[rowNum, 9].Value = brimenixData.ToTerminal;
                // An empty from-pin selects WireSpec for column K instead of WireDescription, and
                // the same test below records the row for gray bold shading.
                if(String.IsNullOrEmpty(brimenixData.FromConnPin)) {
                    worksheet.Cells[rowNum, 10].Value = brimenixData.WireSpec;
                }
                else worksheet.Cells[rowNum, 10].Value = brimenixData.WireDescription;
                worksheet.Cells[rowNum, 11].Value = brimenixData.EMC;
                // Incrementing before recording turns the zero-based index just written into the
                // sheet's one-based row number: the first entry is written at index 18, rowNum
                // becomes 19, and 19 is stored, matching "B19:L19" in A1 notation.
                rowNum++;
                if(String.IsNullOrEmpty(brimenixData.FromConnPin))
                    connectorToTerminalRowList.Add(rowNum);
            }
            // After n entries rowNum is 18 + n, so "B19:L" + rowNum spans exactly the written
            // rows; with 3 entries it is B19:L21.
            worksheet.Range["B19:L" + rowNum].Borders.SetAllBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            // Font, size, alignment, color and bold are set on the whole data block, overriding
            // the centered alignment applied earlier to the sheet's data range.
            worksheet.Range["B19:L" + rowNum].Font.Name = "맑은고딕";
            worksheet.Range["B19:L" + rowNum].Font.Size = 12;
            worksheet.Range["B19:L" + rowNum].Alignment.Horizontal = SpreadsheetHorizontalAlignment.Left;
            worksheet.Range["B19:L" + rowNum].Font.Color = System.Drawing.Color.Black;
            // Clears bold on every data row; the shading loop after the column widths sets bold
            // again on the recorded rows, so it must run after this line.
            worksheet.Range["B19:L" + rowNum].Font.Bold = false;
            //열 너비 설정
            worksheet.Columns["C"].AutoFitColumns();
            worksheet.Columns["E"].AutoFitColumns();
            worksheet.Columns["H"].AutoFitColumns();
            worksheet.Columns["K"].AutoFitColumns();
            worksheet.Columns["L"].AutoFitColumns();
            worksheet.Columns["M"].AutoFitColumns();
            worksheet.Columns["G"].AutoFitColumns();
            worksheet.Columns["J"].AutoFitColumns();

            // Each stored number is a one-based sheet row, so 19 gives the range B19:L19.
            foreach(int rowindex in connectorToTerminalRowList) {
                worksheet.Range["B" + rowindex + ":L" + rowindex].Font.Bold = true;
                worksheet.Range["B" + rowindex + ":L" + rowindex].FillColor = System.Drawing.Color.LightGray;
            }

            //배선 목록표 이름
            string sheetName = new string(design.Name.ToString().Select(ch => "\\/?*[]:".IndexOf(ch) >= 0 ? '_' : ch).ToArray());
            // Names over the 31-character sheet-name limit keep only their first 31 characters.
            if (sheetName.Length > 31) sheetName = sheetName.Substring(0, 31);
            // Leading and trailing apostrophes are stripped, since a sheet name may not begin or
            // end with one.
            sheetName = sheetName.Trim('\'');
            // An empty result keeps the default sheet name instead of assigning an empty one.
            if (sheetName.Length > 0) worksheet.Name = sheetName;
            //기존 폰트 변경
            worksheet.Range["B2:D2"].Font.Bold = false;
            worksheet.Range["J2:L2"].Font.Bold = false;
            worksheet.Range["H8:L8"].Font.Bold = false;
            worksheet.Range["B11:L11"].Font.Bold = false;
            worksheet.Range["B13:L15"].Font.Bold = false;
            worksheet.Range["B17:L18"].Font.Bold = false;


            //엑셀 양옆 끝
            SplashScreenManager.CloseForm(false);
            // Docked to fill the page; adding it to the page's controls is what the tab handler
            // checks to treat the report as built.
            _spreadsheetControl.Dock = DockStyle.Fill;
            xtraTabPage_BRIMENIX.Controls.Add(_spreadsheetControl);
            xtraTabPage_BRIMENIX.Refresh();
            // Shown only once the workbook is complete and in place.
            _spreadsheetControl.Visible = true;
        }

        /// <summary>
        /// Builds the sublist grid: fetches records from MFGHelper.GetMfgSubList, turns them into a
        /// DataTable with SetSubListGridColumn, then shades a fixed set of columns gray, sizes
        /// columns, locks editing and pins wireName to the left.
        /// </summary>
        private void SetSubList(ICircuitDesign design, MFGPartNumberData part) {

            // Splash owned by this form for the duration of the query and table build.
            SplashScreenManager.ShowForm(this, typeof(FrmProgressPnlLoading), true, true, false);

            // The part filter may be null; SetSubListGridColumn accepts a null list and still
            // creates all columns.
            List<WireSublistRecord> wireSubLists = MFGHelper.GetMfgSubList(design, part);

            SetSubListGridColumn(wireSubLists);

            // Columns are matched by field name, which comes from the DataTable column names; the
            // gray set is the fields the help dialog lists as system variables, plus the internal
            // number, pair and link columns.
            for (int i = 0; i < gridView_SubList.Columns.Count; i++) {
                string fieldName = gridView_SubList.Columns[i].FieldName;
                if (fieldName == "mdim1" || fieldName == "mdim2" || fieldName == "mdim3" || fieldName == "mdim4" || fieldName == "w_internalNumber" || fieldName == "pair" ||
                    fieldName == "HV_pair" || fieldName == "sl" || fieldName == "tl" || fieldName == "m1" || fieldName == "m2" || fieldName == "m3" || fieldName == "m4" ||
                    fieldName == "sr" || fieldName == "tr" || fieldName == "lnk_ind") {
                    gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray;
                }
            }

            // Column sizing runs after binding so widths fit the loaded values.
            gridView_SubList.BestFitColumns();
            gridView_SubList.OptionsBehavior.Editable = false;
            // Fixed left keeps the wire name visible while scrolling across the many columns to
            // its right.
            gridView_SubList.Columns["wireName"].Fixed = FixedStyle.Left;
            SplashScreenManager.CloseForm(false);
        }

        /// <summary>
        /// Converts the records to a DataTable with a fixed schema and binds it to the sublist
        /// grid. Columns added without a type are string columns; typed ones (double for csa and
        /// strip lengths, Int32 for lengths, adjustments and system values) sort and align as
        /// numbers. A null list yields a table with every heading and no rows.
        /// </summary>
        private void SetSubListGridColumn(List<WireSublistRecord> subList) {
            DataTable table = new DataTable();

            // Clearing the view's columns lets the grid create its columns again from the new
            // table's schema.
            this.gridView_SubList.Columns.Clear();
            table = new DataTable();
            table.Columns.Add("wireName");
            table.Columns.Add("material");
            table.Columns.Add("csa", typeof(double));
            table.Columns.Add("color");
            table.Columns.Add("dim", typeof(Int32));
            table.Columns.Add("a_dim", typeof(Int32));
            table.Columns.Add("dim_p", typeof(Int32));
            table.Columns.Add("f_adj", typeof(Int32));
            table.Columns.Add("t_adj", typeof(Int32));
            table.Columns.Add("fstrip", typeof(double));
            table.Columns.Add("tstrip", typeof(double));
            table.Columns.Add("ftml");
            table.Columns.Add("ftml2");
            table.Columns.Add("ftml3");
            table.Columns.Add("fpc");
            table.Columns.Add("fpc2");
            table.Columns.Add("fpc3");
            table.Columns.Add("fpc4");
            table.Columns.Add("fpc5");
            table.Columns.Add("ttml");
            table.Columns.Add("ttml2");
            table.Columns.Add("ttml3");
            table.Columns.Add("tpc");
            table.Columns.Add("tpc2");
            table.Columns.Add("tpc3");
            table.Columns.Add("tpc4");
            table.Columns.Add("tpc5");
            table.Columns.Add("f_conn");
            table.Columns.Add("f_loc");
            table.Columns.Add("f_h_no");
            table.Columns.Add("j_sym1");
            table.Columns.Add("j_sym2");
            table.Columns.Add("j_sym3");
            table.Columns.Add("j_sym4");
            table.Columns.Add("j_sym5");
            table.Columns.Add("j_sym6");
            table.Columns.Add("j_sym7");
            table.Columns.Add("t_conn");
            table.Columns.Add("t_loc");
            table.Columns.Add("t_h_no");
            table.Columns.Add("mdim1", typeof(Int32));
            table.Columns.Add("mdim2", typeof(Int32));
            table.Columns.Add("mdim3", typeof(Int32));
            table.Columns.Add("mdim4", typeof(Int32));
            table.Columns.Add("w_internalNumber");
            table.Columns.Add("pair");
            table.Columns.Add("HV_pair");
            table.Columns.Add("sl", typeof(Int32));
            table.Columns.Add("tl", typeof(Int32));
            table.Columns.Add("m1", typeof(Int32));
            table.Columns.Add("m2", typeof(Int32));
            table.Columns.Add("m3", typeof(Int32));
            table.Columns.Add("m4", typeof(Int32));
            table.Columns.Add("sr", typeof(Int32));
            table.Columns.Add("tr", typeof(Int32));
            table.Columns.Add("lnk_ind");

            // Each record becomes one row; fields are copied by name into the matching column, and
            // the column type governs how the value is stored.
            if (subList != null) {
                foreach (WireSublistRecord record in subList) {
                    var row = table.NewRow();
                    row["wireName"] = record.wireName;
                    row["material"] = record.material;
                    row["csa"] = record.csa;
                    row["color"] = record.color;
                    row["dim"] = record.dim;
                    row["a_dim"] = record.a_dim;
                    row["dim_p"] = record.dim_p;
                    row["f_adj"] = record.f_adj;
                    row["t_adj"] = record.t_adj;
                    row["fstrip"] = record.fstrip;
                    row["tstrip"] = record.tstrip;
                    row["ftml"] = record.ftml;
                    row["ftml2"] = record.ftml2;
                    row["ftml3"] = record.ftml3;
                    row["fpc"] = record.fpc;
                    row["fpc2"] = record.fpc2;
                    row["fpc3"] = record.fpc3;
                    row["fpc4"] = record.fpc4;
                    row["fpc5"] = record.fpc5;
                    row["ttml"] = record.ttml;
                    row["ttml2"] = record.ttml2;
                    row["ttml3"] = record.ttml3;
                    row["tpc"] = record.tpc;
                    row["tpc2"] = record.tpc2;
                    row["tpc3"] = record.tpc3;
                    row["tpc4"] = record.tpc4;
                    row["tpc5"] = record.tpc5;
                    row["f_conn"] = record.f_conn;
                    row["f_loc"] = record.f_loc;
                    row["f_h_no"] = record.f_h_no;
                    row["j_sym1"] = record.j_sym1;
                    row["j_sym2"] = record.j_sym2;
                    row["j_sym3"] = record.j_sym3;
                    row["j_sym4"] = record.j_sym4;
                    row["j_sym5"] = record.j_sym5;
                    row["j_sym6"] = record.j_sym6;
                    row["j_sym7"] = record.j_sym7;
                    row["t_conn"] = record.t_conn;
                    row["t_loc"] = record.t_loc;
                    row["t_h_no"] = record.t_h_no;
                    row["mdim1"] = record.mdim1;
                    row["mdim2"] = record.mdim2;
                    row["mdim3"] = record.mdim3;
                    row["mdim4"] = record.mdim4;
                    row["w_internalNumber"] = record.w_internalNumber;
                    row["pair"] = record.pair;
                    row["HV_pair"] = record.HV_pair;
                    row["sl"] = record.sl;
                    row["tl"] = record.tl;
                    row["m1"] = record.m1;
                    row["m2"] = record.m2;
                    row["m3"] = record.m3;
                    row["m4"] = record.m4;
                    row["sr"] = record.sr;
                    row["tr"] = record.tr;
                    row["lnk_ind"] = record.lnk_ind;
                    table.Rows.Add(row);
                }
            }

            // The table is bound only after all rows are added.
            this.gridControl_SubList.DataSource = table;
        }

        /// <summary>
        /// Sends the selected tab's grid to FrmSpreadSheet: MFGExcelHelper turns the grid view into
        /// a DataTable, the new form takes this form's size and position and is shown, and then
        /// this form closes. Index 3, the report tab, has no branch, so the button has no effect
        /// there.
        /// </summary>
        private void bti_designInsert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (xtraTabControl1.SelectedTabPageIndex == 0) {
                // The three branches differ only in which grid view is read.
                DataTable dt = MFGExcelHelper.GetDataTableByGridview(gridView_MaterialBOM);
                FrmSpreadSheet spread = new FrmSpreadSheet(_app, dt);
                spread.Size = this.Size;
                spread.Location = this.Location;
                spread.Show();
                // Closing after Show leaves the spreadsheet form in the same place on screen.
                this.Close();

            }
            else if (xtraTabControl1.SelectedTabPageIndex == 1) {
                DataTable dt = MFGExcelHelper.GetDataTableByGridview(gridView_WireBOM);

                FrmSpreadSheet spread = new FrmSpreadSheet(_app, dt);
                spread.Size = this.Size;
                spread.Location = this.Location;
                spread.Show();
                this.Close();
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 2) {
                DataTable dt = MFGExcelHelper.GetDataTableByGridview(gridView_SubList);
                FrmSpreadSheet spread = new FrmSpreadSheet(_app, dt);
                spread.Size = this.Size;
                spread.Location = this.Location;
                spread.Show();
                this.Close();
            }
        }


        /// <summary>
        /// Exports the report spreadsheet to a file the user picks. The extension of the chosen
        /// path decides the format: .xlsx saves the workbook, .pdf and .html export it, and other
        /// extensions write nothing. A file found at the path afterwards is opened; otherwise an
        /// error message is shown.
        /// </summary>
        private void ExportFile(SpreadsheetControl spreadsheetControl1) {
            if(spreadsheetControl1 == null) {
                XtraMessageBox.Show("Execute after data generation.");
            }
            else {
                using(SaveFileDialog saveFileDialog1 = new SaveFileDialog()) {
                    // The dialog's selected filter is not read; only the extension of the entered
                    // file name is used.
                    saveFileDialog1.Filter = "Excel (2010) (.xlsx)|*.xlsx |RichText File (.rtf)|*.rtf |Pdf File (.pdf)|*.pdf |Html File (.html)|*.html";
                    if(saveFileDialog1.ShowDialog() != DialogResult.Cancel) {
                        string exportFilePath = saveFileDialog1.FileName;

                        // Extension includes the leading dot, so "list.xlsx" gives ".xlsx".
                        string fileExtenstion = new FileInfo(exportFilePath).Extension;
                        if(spreadsheetControl1 == null) return;
                        switch(fileExtenstion) {
                            case ".xlsx":
                                spreadsheetControl1.SaveDocument(exportFilePath, DocumentFormat.Xlsx);
                                break;
                            case ".pdf":
                                spreadsheetControl1.ExportToPdf(exportFilePath);
                                break;
                            case ".html":
                                // The second argument is sheet index 0, the only sheet the report
                                // builds.
                                spreadsheetControl1.ExportToHtml(exportFilePath, 0);
                                break;
                        }
                        // A file at the path after export counts as success and is opened.
                        if(File.Exists(exportFilePath)) {
                            try {
                                // Passing a file path to Process.Start opens it with the
                                // application associated with its extension; any failure is caught
                                // below.
                                System.Diagnostics.Process.Start(exportFilePath);
                            }
                            catch {
                                // Shown when the file exists but could not be opened; the path is
                                // included so the user can find it.
                                string msg = "The file could not be opened." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                                MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else {
                            // Shown when nothing exists at the chosen path after the export step.
                            string msg = "The file could not be saved." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                            MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the spreadsheet overload for grids: a grid with no DataSource yet gets a
        /// message instead of the dialog, and the grid's own export methods write the file.
        /// </summary>
        private void ExportFile(GridControl gridcontrol) {
            if(gridcontrol.DataSource == null) {
                XtraMessageBox.Show("Execute after data generation.");
            }
            else {

                using(SaveFileDialog saveFileDialog1 = new SaveFileDialog()) {
                    saveFileDialog1.Filter = "Excel (2010) (.xlsx)|*.xlsx |RichText File (.rtf)|*.rtf |Pdf File (.pdf)|*.pdf |Html File (.html)|*.html";
                    if(saveFileDialog1.ShowDialog() != DialogResult.Cancel) {
                        string exportFilePath = saveFileDialog1.FileName;

                        string fileExtenstion = new FileInfo(exportFilePath).Extension;
                        if(gridcontrol == null) return;
                        switch(fileExtenstion) {
                            case ".xlsx":
                                // Exports what the grid shows, through its main view.
                                gridcontrol.ExportToXlsx(exportFilePath);
                                break;
                            case ".pdf":
                                gridcontrol.ExportToPdf(exportFilePath);
                                break;
                            case ".html":
                                gridcontrol.ExportToHtml(exportFilePath);
                                break;
                        }
                        if(File.Exists(exportFilePath)) {
                            try {
                                System.Diagnostics.Process.Start(exportFilePath);
                            }
                            catch {
                                string msg = "The file could not be opened." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                                MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else {
                            string msg = "The file could not be saved." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                            MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Print preview for the grid on the selected tab; index 3, the report tab, has no branch.
        /// </summary>
        private void bti_Print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (xtraTabControl1.SelectedTabPageIndex == 0) {
                ShowPrintPreview(gridControl_MaterialBOM);
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 1) {
                ShowPrintPreview(gridControl_WireBOM);

            }
            else if (xtraTabControl1.SelectedTabPageIndex == 2) {
                ShowPrintPreview(gridControl_SubList);

            }
        }

        /// <summary>
        /// A grid with no data is skipped silently; when IsPrintingAvailable is false an error
        /// message is shown instead of the preview.
        /// </summary>
        private void ShowPrintPreview(GridControl grid) {
            if (grid.DataSource == null) return;
            if (!grid.IsPrintingAvailable) {
                MessageBox.Show("Print Error.");
                return;
            }
            grid.ShowPrintPreview();
        }

        /// <summary>
        /// Writes one-based row numbers into the row indicator column: handle 0 shows "1", handle
        /// 41 shows "42". Handles that IsValidRowHandle rejects keep their default text. The next
        /// two handlers do the same for the wire BOM and sublist views.
        /// </summary>
        private void gridView_MaterialBOM_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
            GridView gv = sender as GridView;

            if (!gv.IsValidRowHandle(e.RowHandle)) return;

            // Row handles are zero-based, so one is added for display.
            int temp = e.RowHandle + 1;

            e.Info.DisplayText = temp.ToString();
        }

        /// <summary>
        /// Identical numbering for the wire BOM view.
        /// </summary>
        private void gridView_WireBOM_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
            GridView gv = sender as GridView;

            if (!gv.IsValidRowHandle(e.RowHandle)) return;

            int temp = e.RowHandle + 1;

            e.Info.DisplayText = temp.ToString();
        }


        /// <summary>
        /// Identical numbering for the sublist view.
        /// </summary>
        private void gridView1_SubList_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
            GridView gv = sender as GridView;

            if (!gv.IsValidRowHandle(e.RowHandle)) return;

            int temp = e.RowHandle + 1;

            e.Info.DisplayText = temp.ToString();
        }


        /// <summary>
        /// Each export button passes its own fixed grid, whichever tab is selected.
        /// </summary>
        private void barButtonItem_DownloadMaterialBOM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            ExportFile(gridControl_MaterialBOM);
        }

        private void barButtonItem_DownLoadWireBOM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            ExportFile(gridControl_WireBOM);
        }

        private void barButtonItem_DownLoadSubList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            ExportFile(gridControl_SubList);
        }
        /// <summary>
        /// Passes the report spreadsheet, which is null until the report tab has been built; the
        /// export method then only shows a message.
        /// </summary>
        private void barButtonItem_BRIMENIX_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            ExportFile(_spreadsheetControl);

        }

        /// <summary>
        /// Opens a modal dialog listing each sublist field name with a short description. The
        /// Dictionary is bound directly, so the grid shows the Key and Value of each pair as two
        /// read-only columns, in the order the entries were added, which follows the
        /// SetSubListGridColumn schema.
        /// </summary>
        private void bti_SubListHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            Dictionary<string, string> helpList = new Dictionary<string, string>();
            helpList.Add("wireName", "Wire Name");
            helpList.Add("material", "Wire material");
            helpList.Add("csa", "Cross section area");
            helpList.Add("color", "Wire color");
            helpList.Add("dim", "Wire dimension: a_dim + dim_p + f_adj + t_adj");
            helpList.Add("a_dim", "Bundle length(Net)");
            helpList.Add("dim_p", "Wire additional length");
            helpList.Add("f_adj", "From wire end point additional length(Adjustment)");
            helpList.Add("t_adj", "To  wire end point additional length(Adjustment)");
            helpList.Add("fstrip", "From terminal crimp strip length");
            helpList.Add("tstrip", "To terminal crimp strip length");
            helpList.Add("ftml", "From terminal");
            helpList.Add("ftml2", "From terminal");
            helpList.Add("ftml3", "From terminal");
            helpList.Add("fpc", "From wire seal");
            helpList.Add("fpc2", "From wire addition material");
            helpList.Add("fpc3", "From wire addition material");
            helpList.Add("fpc4", "From wire addition material");
            helpList.Add("fpc5", "From wire addition material");
            helpList.Add("ttml", "To terminal");
            helpList.Add("ttml2", "To terminal");
            helpList.Add("ttml3", "To terminal");
            helpList.Add("tpc", "To wire seal");
            helpList.Add("tpc2", "To wire addition material");
            helpList.Add("tpc3", "To wire addition material");
            helpList.Add("tpc4", "To wire addition material");
            helpList.Add("tpc5", "To wire addition material");
            helpList.Add("f_conn", "From connector partnumber");
            helpList.Add("f_loc", "From connector location name)");
            helpList.Add("f_h_no", "From connector pin(Hole No.)");
            helpList.Add("j_sym1", "wire connection symbol(Joint, double crimp)");
            helpList.Add("j_sym2", "wire connection symbol(Joint, double crimp)");
            helpList.Add("j_sym3", "wire connection symbol(Joint, double crimp)");
            helpList.Add("j_sym4", "wire connection symbol(Joint, double crimp)");
            helpList.Add("j_sym5", "wire connection symbol(Joint, double crimp)");
            helpList.Add("j_sym6", "wire connection symbol(Joint, double crimp)");
            helpList.Add("j_sym7", "wire connection symbol(Joint, double crimp)");
            helpList.Add("t_conn", "To connector partnumber");
            helpList.Add("t_loc", "To connector location name");
            helpList.Add("t_h_no", "To connector pin(Hole No.)");
            helpList.Add("mdim1", "Variables for System");
            helpList.Add("mdim2", "Variables for System");
            helpList.Add("mdim3", "Variables for System");
            helpList.Add("mdim4", "Variables for System");
            helpList.Add("w_internalNumber", "wire internal number(Company's material name)");
            helpList.Add("pair", "wire Pair");
            helpList.Add("HV_pair", "composite wire pair");
            helpList.Add("sl", "Variables for System");
            helpList.Add("tl", "Variables for System");
            helpList.Add("m1", "Variables for System");
            helpList.Add("m2", "Variables for System");
            helpList.Add("m3", "Variables for System");
            helpList.Add("m4", "Variables for System");
            helpList.Add("sr", "Variables for System");
            helpList.Add("tr", "Variables for System");
            helpList.Add("lnk_ind", "Linked wire unit");

            // The dialog is built in code on every click and shown centered over this form.
            XtraForm f = new DevExpress.XtraEditors.XtraForm();
            f.Text = "Sublist Help";
            f.Size = new Size(600, 800);

            GridControl c = new GridControl();
            GridView v = new GridView(c);
            c.MainView = v;
            v.OptionsBehavior.Editable = false;
            v.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            v.OptionsSelection.MultiSelect = true;
            v.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            v.OptionsView.ShowGroupPanel = false;
            // Cell merging joins adjacent equal values, so runs of identical descriptions, such as
            // the system-variable entries, appear as one tall cell.
            v.OptionsView.AllowCellMerge = true;
            v.OptionsView.ColumnAutoWidth = false;
            v.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            v.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;


            // Binding the dictionary exposes each KeyValuePair's Key and Value properties as the
            // two columns.
            c.DataSource = helpList;
            f.Controls.Add(c);
            c.Dock = DockStyle.Fill;
            f.StartPosition = FormStartPosition.CenterParent;
            // Widths are fitted after binding so the longest description shows in full.
            v.BestFitColumns();
            // ShowDialog with this form as owner blocks the sublist form until the help dialog
            // closes.
            f.ShowDialog(this);
        }

        /// <summary>
        /// Disposes designer components when disposing is true, then lets the base form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the ribbon, its three button groups, the four tab pages and their grids, and
        /// attaches each button click and row-indicator handler. The TabPages order set here
        /// (material BOM, wire BOM, sublist, report) is the index order the tab, print and
        /// send-to-spreadsheet handlers depend on, so reordering the pages changes which data each
        /// index reaches.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMFGSubList));
            this.ribbonControl1 = new RibbonControl();
            this.barButtonItem_DownLoadSubList = new BarButtonItem();
            this.bti_designInsert = new BarButtonItem();
            this.bti_Print = new BarButtonItem();
            this.bti_SubListHelp = new BarButtonItem();
            this.barButtonItem_DownloadMaterialBOM = new BarButtonItem();
            this.barButtonItem_DownLoadWireBOM = new BarButtonItem();
            this.barButtonItem_BRIMENIX = new BarButtonItem();
            this.ribbonPage1 = new RibbonPage();
            this.ribbonPageGroup1 = new RibbonPageGroup();
            this.ribbonPageGroup2 = new RibbonPageGroup();
            this.ribbonPageGroup3 = new RibbonPageGroup();
            this.gridView_SubList = new GridView();
            this.gridControl_SubList = new GridControl();
            this.gridView3 = new GridView();
            this.xtraTabPage_SubList = new XtraTabPage();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage_MaterialBOM = new XtraTabPage();
            this.gridControl_MaterialBOM = new GridControl();
            this.gridView_MaterialBOM = new GridView();
            this.xtraTabPage_WireBOM = new XtraTabPage();
            this.gridControl_WireBOM = new GridControl();
            this.gridView_WireBOM = new GridView();
            this.xtraTabPage_BRIMENIX = new XtraTabPage();
            ((ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView_SubList)).BeginInit();
            ((ISupportInitialize)(this.gridControl_SubList)).BeginInit();
            ((ISupportInitialize)(this.gridView3)).BeginInit();
            this.xtraTabPage_SubList.SuspendLayout();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage_MaterialBOM.SuspendLayout();
            ((ISupportInitialize)(this.gridControl_MaterialBOM)).BeginInit();
            ((ISupportInitialize)(this.gridView_MaterialBOM)).BeginInit();
            this.xtraTabPage_WireBOM.SuspendLayout();
            ((ISupportInitialize)(this.gridControl_WireBOM)).BeginInit();
            ((ISupportInitialize)(this.gridView_WireBOM)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.ExpandCollapseItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbonControl1.ExpandCollapseItem.ImageOptions.ImageIndex")));
            this.ribbonControl1.ExpandCollapseItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("ribbonControl1.ExpandCollapseItem.ImageOptions.LargeImageIndex")));
            this.ribbonControl1.ExpandCollapseItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ribbonControl1.ExpandCollapseItem.ImageOptions.SvgImage")));
            this.ribbonControl1.ExpandCollapseItem.SearchTags = resources.GetString("ribbonControl1.ExpandCollapseItem.SearchTags");
            this.ribbonControl1.Items.AddRange(new BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ribbonControl1.SearchEditItem,
            this.barButtonItem_DownLoadSubList,
            this.bti_designInsert,
            this.bti_Print,
            this.bti_SubListHelp,
            this.barButtonItem_DownloadMaterialBOM,
            this.barButtonItem_DownLoadWireBOM,
            this.barButtonItem_BRIMENIX});
            this.ribbonControl1.MaxItemId = 2;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = RibbonControlStyle.MacOffice;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            // 
            // barButtonItem_DownLoadSubList
            // 
            resources.ApplyResources(this.barButtonItem_DownLoadSubList, "barButtonItem_DownLoadSubList");
            this.barButtonItem_DownLoadSubList.CategoryGuid = new Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem_DownLoadSubList.Id = 1;
            this.barButtonItem_DownLoadSubList.ImageOptions.Image = ((Image)(resources.GetObject("barButtonItem_DownLoadSubList.ImageOptions.Image")));
            this.barButtonItem_DownLoadSubList.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem_DownLoadSubList.ImageOptions.ImageIndex")));
            this.barButtonItem_DownLoadSubList.ImageOptions.LargeImage = ((Image)(resources.GetObject("barButtonItem_DownLoadSubList.ImageOptions.LargeImage")));
            this.barButtonItem_DownLoadSubList.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem_DownLoadSubList.ImageOptions.LargeImageIndex")));
            this.barButtonItem_DownLoadSubList.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem_DownLoadSubList.ImageOptions.SvgImage")));
            this.barButtonItem_DownLoadSubList.Name = "barButtonItem_DownLoadSubList";
            this.barButtonItem_DownLoadSubList.ItemClick += new ItemClickEventHandler(this.barButtonItem_DownLoadSubList_ItemClick);
            // 
            // bti_designInsert
            // 
            resources.ApplyResources(this.bti_designInsert, "bti_designInsert");
            this.bti_designInsert.CategoryGuid = new Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bti_designInsert.Id = 2;
            this.bti_designInsert.ImageOptions.Image = ((Image)(resources.GetObject("bti_designInsert.ImageOptions.Image")));
            this.bti_designInsert.ImageOptions.ImageIndex = ((int)(resources.GetObject("bti_designInsert.ImageOptions.ImageIndex")));
            this.bti_designInsert.ImageOptions.LargeImage = ((Image)(resources.GetObject("bti_designInsert.ImageOptions.LargeImage")));
            this.bti_designInsert.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bti_designInsert.ImageOptions.LargeImageIndex")));
            this.bti_designInsert.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bti_designInsert.ImageOptions.SvgImage")));
            this.bti_designInsert.Name = "bti_designInsert";
            this.bti_designInsert.ItemClick += new ItemClickEventHandler(this.bti_designInsert_ItemClick);
            // 
            // bti_Print
            // 
            resources.ApplyResources(this.bti_Print, "bti_Print");
            this.bti_Print.Id = 3;
            this.bti_Print.ImageOptions.Image = ((Image)(resources.GetObject("bti_Print.ImageOptions.Image")));
            this.bti_Print.ImageOptions.ImageIndex = ((int)(resources.GetObject("bti_Print.ImageOptions.ImageIndex")));
            this.bti_Print.ImageOptions.LargeImage = ((Image)(resources.GetObject("bti_Print.ImageOptions.LargeImage")));
            this.bti_Print.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bti_Print.ImageOptions.LargeImageIndex")));
            this.bti_Print.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bti_Print.ImageOptions.SvgImage")));
            this.bti_Print.Name = "bti_Print";
            this.bti_Print.ItemClick += new ItemClickEventHandler(this.bti_Print_ItemClick);
            // 
            // bti_SubListHelp
            // 
            resources.ApplyResources(this.bti_SubListHelp, "bti_SubListHelp");
            this.bti_SubListHelp.Id = 5;
            this.bti_SubListHelp.ImageOptions.Image = ((Image)(resources.GetObject("bti_SubListHelp.ImageOptions.Image")));
            this.bti_SubListHelp.ImageOptions.ImageIndex = ((int)(resources.GetObject("bti_SubListHelp.ImageOptions.ImageIndex")));
            this.bti_SubListHelp.ImageOptions.LargeImage = ((Image)(resources.GetObject("bti_SubListHelp.ImageOptions.LargeImage")));
            this.bti_SubListHelp.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bti_SubListHelp.ImageOptions.LargeImageIndex")));
            this.bti_SubListHelp.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bti_SubListHelp.ImageOptions.SvgImage")));
            this.bti_SubListHelp.Name = "bti_SubListHelp";
            this.bti_SubListHelp.ItemClick += new ItemClickEventHandler(this.bti_SubListHelp_ItemClick);
            // 
            // barButtonItem_DownloadMaterialBOM
            // 
            resources.ApplyResources(this.barButtonItem_DownloadMaterialBOM, "barButtonItem_DownloadMaterialBOM");
            this.barButtonItem_DownloadMaterialBOM.Id = 6;
            this.barButtonItem_DownloadMaterialBOM.ImageOptions.Image = ((Image)(resources.GetObject("barButtonItem_DownloadMaterialBOM.ImageOptions.Image")));
            this.barButtonItem_DownloadMaterialBOM.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem_DownloadMaterialBOM.ImageOptions.ImageIndex")));
            this.barButtonItem_DownloadMaterialBOM.ImageOptions.LargeImage = ((Image)(resources.GetObject("barButtonItem_DownloadMaterialBOM.ImageOptions.LargeImage")));
            this.barButtonItem_DownloadMaterialBOM.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem_DownloadMaterialBOM.ImageOptions.LargeImageIndex")));
            this.barButtonItem_DownloadMaterialBOM.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem_DownloadMaterialBOM.ImageOptions.SvgImage")));
            this.barButtonItem_DownloadMaterialBOM.Name = "barButtonItem_DownloadMaterialBOM";
            this.barButtonItem_DownloadMaterialBOM.ItemClick += new ItemClickEventHandler(this.barButtonItem_DownloadMaterialBOM_ItemClick);
            // 
            // barButtonItem_DownLoadWireBOM
            // 
            resources.ApplyResources(this.barButtonItem_DownLoadWireBOM, "barButtonItem_DownLoadWireBOM");
            this.barButtonItem_DownLoadWireBOM.Id = 7;
            this.barButtonItem_DownLoadWireBOM.ImageOptions.Image = ((Image)(resources.GetObject("barButtonItem_DownLoadWireBOM.ImageOptions.Image")));
            this.barButtonItem_DownLoadWireBOM.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem_DownLoadWireBOM.ImageOptions.ImageIndex")));
            this.barButtonItem_DownLoadWireBOM.ImageOptions.LargeImage = ((Image)(resources.GetObject("barButtonItem_DownLoadWireBOM.ImageOptions.LargeImage")));
            this.barButtonItem_DownLoadWireBOM.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem_DownLoadWireBOM.ImageOptions.LargeImageIndex")));
            this.barButtonItem_DownLoadWireBOM.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem_DownLoadWireBOM.ImageOptions.SvgImage")));
            this.barButtonItem_DownLoadWireBOM.Name = "barButtonItem_DownLoadWireBOM";
            this.barButtonItem_DownLoadWireBOM.ItemClick += new ItemClickEventHandler(this.barButtonItem_DownLoadWireBOM_ItemClick);
            // 
            // barButtonItem_BRIMENIX
            // 
            resources.ApplyResources(this.barButtonItem_BRIMENIX, "barButtonItem_BRIMENIX");
            this.barButtonItem_BRIMENIX.CategoryGuid = new Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonItem_BRIMENIX.Id = 1;
            this.barButtonItem_BRIMENIX.ImageOptions.Image = ((Image)(resources.GetObject("barButtonItem_BRIMENIX.ImageOptions.Image")));
            this.barButtonItem_BRIMENIX.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem_BRIMENIX.ImageOptions.ImageIndex")));
            this.barButtonItem_BRIMENIX.ImageOptions.LargeImage = ((Image)(resources.GetObject("barButtonItem_BRIMENIX.ImageOptions.LargeImage")));
            this.barButtonItem_BRIMENIX.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem_BRIMENIX.ImageOptions.LargeImageIndex")));
            this.barButtonItem_BRIMENIX.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem_BRIMENIX.ImageOptions.SvgImage")));
            this.barButtonItem_BRIMENIX.Name = "barButtonItem_BRIMENIX";
            this.barButtonItem_BRIMENIX.ItemClick += new ItemClickEventHandler(this.barButtonItem_BRIMENIX_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_DownloadMaterialBOM);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_DownLoadWireBOM);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_DownLoadSubList);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem_BRIMENIX);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.bti_Print);
            this.ribbonPageGroup2.ItemLinks.Add(this.bti_designInsert);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.bti_SubListHelp);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
            // 
            // gridView_SubList
            // 
            resources.ApplyResources(this.gridView_SubList, "gridView_SubList");
            this.gridView_SubList.GridControl = this.gridControl_SubList;
            this.gridView_SubList.IndicatorWidth = 50;
            this.gridView_SubList.Name = "gridView_SubList";
            this.gridView_SubList.OptionsSelection.MultiSelect = true;
            this.gridView_SubList.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.gridView_SubList.OptionsView.ColumnAutoWidth = false;
            this.gridView_SubList.OptionsView.ShowGroupPanel = false;
            this.gridView_SubList.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridView1_SubList_CustomDrawRowIndicator);
            // 
            // gridControl_SubList
            // 
            resources.ApplyResources(this.gridControl_SubList, "gridControl_SubList");
            this.gridControl_SubList.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_SubList.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_SubList.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_SubList.EmbeddedNavigator.AccessibleName");
            this.gridControl_SubList.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_SubList.EmbeddedNavigator.Anchor = ((AnchorStyles)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.Anchor")));
            this.gridControl_SubList.EmbeddedNavigator.BackgroundImage = ((Image)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_SubList.EmbeddedNavigator.BackgroundImageLayout = ((ImageLayout)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_SubList.EmbeddedNavigator.ImeMode = ((ImeMode)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.ImeMode")));
            this.gridControl_SubList.EmbeddedNavigator.MaximumSize = ((Size)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.MaximumSize")));
            this.gridControl_SubList.EmbeddedNavigator.TextLocation = ((NavigatorButtonsTextLocation)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.TextLocation")));
            this.gridControl_SubList.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_SubList.EmbeddedNavigator.ToolTip");
            this.gridControl_SubList.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_SubList.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_SubList.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_SubList.EmbeddedNavigator.ToolTipTitle");
            this.gridControl_SubList.MainView = this.gridView_SubList;
            this.gridControl_SubList.MenuManager = this.ribbonControl1;
            this.gridControl_SubList.Name = "gridControl_SubList";
            this.gridControl_SubList.ViewCollection.AddRange(new BaseView[] {
            this.gridView_SubList,
            this.gridView3});
            // 
            // gridView3
            // 
            resources.ApplyResources(this.gridView3, "gridView3");
            this.gridView3.GridControl = this.gridControl_SubList;
            this.gridView3.Name = "gridView3";
            // 
            // xtraTabPage_SubList
            // 
            resources.ApplyResources(this.xtraTabPage_SubList, "xtraTabPage_SubList");
            this.xtraTabPage_SubList.Controls.Add(this.gridControl_SubList);
            this.xtraTabPage_SubList.Name = "xtraTabPage_SubList";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage_MaterialBOM;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage_MaterialBOM,
            this.xtraTabPage_WireBOM,
            this.xtraTabPage_SubList,
            this.xtraTabPage_BRIMENIX});
            // 
            // xtraTabPage_MaterialBOM
            // 
            resources.ApplyResources(this.xtraTabPage_MaterialBOM, "xtraTabPage_MaterialBOM");
            this.xtraTabPage_MaterialBOM.Controls.Add(this.gridControl_MaterialBOM);
            this.xtraTabPage_MaterialBOM.Name = "xtraTabPage_MaterialBOM";
            // 
            // gridControl_MaterialBOM
            // 
            resources.ApplyResources(this.gridControl_MaterialBOM, "gridControl_MaterialBOM");
            this.gridControl_MaterialBOM.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_MaterialBOM.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_MaterialBOM.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_MaterialBOM.EmbeddedNavigator.AccessibleName");
            this.gridControl_MaterialBOM.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.Anchor = ((AnchorStyles)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.Anchor")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.BackgroundImage = ((Image)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.BackgroundImageLayout = ((ImageLayout)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.ImeMode = ((ImeMode)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.ImeMode")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.MaximumSize = ((Size)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.MaximumSize")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.TextLocation = ((NavigatorButtonsTextLocation)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.TextLocation")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_MaterialBOM.EmbeddedNavigator.ToolTip");
            this.gridControl_MaterialBOM.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_MaterialBOM.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_MaterialBOM.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_MaterialBOM.EmbeddedNavigator.ToolTipTitle");
            this.gridControl_MaterialBOM.MainView = this.gridView_MaterialBOM;
            this.gridControl_MaterialBOM.MenuManager = this.ribbonControl1;
            this.gridControl_MaterialBOM.Name = "gridControl_MaterialBOM";
            this.gridControl_MaterialBOM.ViewCollection.AddRange(new BaseView[] {
            this.gridView_MaterialBOM});
            // 
            // gridView_MaterialBOM
            // 
            resources.ApplyResources(this.gridView_MaterialBOM, "gridView_MaterialBOM");
            this.gridView_MaterialBOM.GridControl = this.gridControl_MaterialBOM;
            this.gridView_MaterialBOM.IndicatorWidth = 50;
            this.gridView_MaterialBOM.Name = "gridView_MaterialBOM";
            this.gridView_MaterialBOM.OptionsSelection.MultiSelect = true;
            this.gridView_MaterialBOM.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.gridView_MaterialBOM.OptionsView.ColumnAutoWidth = false;
            this.gridView_MaterialBOM.OptionsView.ShowGroupPanel = false;
            this.gridView_MaterialBOM.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridView_MaterialBOM_CustomDrawRowIndicator);
            // 
            // xtraTabPage_WireBOM
            // 
            resources.ApplyResources(this.xtraTabPage_WireBOM, "xtraTabPage_WireBOM");
            this.xtraTabPage_WireBOM.Controls.Add(this.gridControl_WireBOM);
            this.xtraTabPage_WireBOM.Name = "xtraTabPage_WireBOM";
            // 
            // gridControl_WireBOM
            // 
            resources.ApplyResources(this.gridControl_WireBOM, "gridControl_WireBOM");
            this.gridControl_WireBOM.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_WireBOM.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_WireBOM.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_WireBOM.EmbeddedNavigator.AccessibleName");
            this.gridControl_WireBOM.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_WireBOM.EmbeddedNavigator.Anchor = ((AnchorStyles)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.Anchor")));
            this.gridControl_WireBOM.EmbeddedNavigator.BackgroundImage = ((Image)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_WireBOM.EmbeddedNavigator.BackgroundImageLayout = ((ImageLayout)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_WireBOM.EmbeddedNavigator.ImeMode = ((ImeMode)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.ImeMode")));
            this.gridControl_WireBOM.EmbeddedNavigator.MaximumSize = ((Size)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.MaximumSize")));
            this.gridControl_WireBOM.EmbeddedNavigator.TextLocation = ((NavigatorButtonsTextLocation)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.TextLocation")));
            this.gridControl_WireBOM.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_WireBOM.EmbeddedNavigator.ToolTip");
            this.gridControl_WireBOM.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl_WireBOM.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_WireBOM.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_WireBOM.EmbeddedNavigator.ToolTipTitle");
            this.gridControl_WireBOM.MainView = this.gridView_WireBOM;
            this.gridControl_WireBOM.MenuManager = this.ribbonControl1;
            this.gridControl_WireBOM.Name = "gridControl_WireBOM";
            this.gridControl_WireBOM.ViewCollection.AddRange(new BaseView[] {
            this.gridView_WireBOM});
            // 
            // gridView_WireBOM
            // 
            resources.ApplyResources(this.gridView_WireBOM, "gridView_WireBOM");
            this.gridView_WireBOM.GridControl = this.gridControl_WireBOM;
            this.gridView_WireBOM.IndicatorWidth = 50;
            this.gridView_WireBOM.Name = "gridView_WireBOM";
            this.gridView_WireBOM.OptionsSelection.MultiSelect = true;
            this.gridView_WireBOM.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            this.gridView_WireBOM.OptionsView.ColumnAutoWidth = false;
            this.gridView_WireBOM.OptionsView.ShowGroupPanel = false;
            this.gridView_WireBOM.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.gridView_WireBOM_CustomDrawRowIndicator);
            // 
            // xtraTabPage_BRIMENIX
            // 
            resources.ApplyResources(this.xtraTabPage_BRIMENIX, "xtraTabPage_BRIMENIX");
            this.xtraTabPage_BRIMENIX.Name = "xtraTabPage_BRIMENIX";
            // 
            // FrmMFGSubList
            // 
            resources.ApplyResources(this, "$this");
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.True;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "FrmMFGSubList";
            this.Ribbon = this.ribbonControl1;
            ((ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((ISupportInitialize)(this.gridView_SubList)).EndInit();
            ((ISupportInitialize)(this.gridControl_SubList)).EndInit();
            ((ISupportInitialize)(this.gridView3)).EndInit();
            this.xtraTabPage_SubList.ResumeLayout(false);
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage_MaterialBOM.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl_MaterialBOM)).EndInit();
            ((ISupportInitialize)(this.gridView_MaterialBOM)).EndInit();
            this.xtraTabPage_WireBOM.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl_WireBOM)).EndInit();
            ((ISupportInitialize)(this.gridView_WireBOM)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
