/*
 * Compares two part-number revisions of a wiring harness and shows the differences on four tabs: a
 * cost-sheet style report, a drawing view, a BOM usage grid and a sub-list (circuit) grid. The
 * constructor opens a selection dialog through ConversionPartnumber, which then runs CompareBOM,
 * CompareSUB, CompareDWG and RecordReportPage in that order. These steps share state through the
 * form's fields: CompareBOM seeds reportBomLists, CompareSUB merges wire rows into it and fills
 * the added and deleted circuit lists, and CompareDWG uses those circuit lists to count route
 * parts and to set the model and item names. RecordReportPage renders the result, and the quantity
 * box, export and print handlers work from the same shared lists.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.IO;
using Lemonade.Core;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Management;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Helper;
using MongoDB.Driver.Builders;
using DevExpress.XtraSplashScreen;
using MongoDB.Driver.Linq;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Management.UserAuthMgr;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace WiringSystem.Presentor.Gui {
    public partial class ConversionResultForm : XtraForm {
        /// <summary>
        /// Opaque tree selection passed on to SelectPtnCompareForm each time a comparison is
        /// started; this form never reads it otherwise.
        /// </summary>
        private object pTreeData = null;

        /// <summary>
        /// Revision and part-number fields are copied from the selection dialog and read by every
        /// comparison step; the revision ids select database records and the part numbers build the
        /// "partnumber-manufacturingRevision" lookup keys.
        /// </summary>
        private string beforeRevID { get; set; }
        private string beforePartNumber { get; set; }
        private string afterRevID { get; set; }
        private string afterPartNumber { get; set; }
        /// <summary>
        /// Circuit numbers from the sub-list comparison: rows marked "추가" go to AddWirelist and
        /// every other result goes to DelWirelist; CompareDWG traces their routes in the after and
        /// before drawings.
        /// </summary>
        private List<string> DelWirelist { get; set; }
        private List<string> AddWirelist { get; set; }
        /// <summary>
        /// Sub-list rows whose Result is not empty; they feed the circuit grid on the report page
        /// and the printed ConversionReport.
        /// </summary>
        private List<CompareSUBData> ReportSubList { get; set; }
        /// <summary>
        /// BOM lines that left (delBom) or entered (addBom) between revisions, including both sides
        /// of a quantity change; CompareBOM fills both before building report rows from them.
        /// </summary>
        private List<BOMData> delBom { get; set; }
        private List<BOMData> addBom { get; set; }
        /// <summary>
        /// Rows of the material comparison, one per InternalNumber, with the before side in the "1"
        /// fields and the after side in the "2" fields; it is recreated per comparison, merged by
        /// three steps, sorted in place and handed to the printed report.
        /// </summary>
        private List<reportBomList> reportBomLists { get; set; }
        private string CarModel { get; set; }
        private string CarItem { get; set; }
        /// <summary>
        /// Starts true and is set to false by ConversionPartnumber when the selection dialog is not
        /// confirmed, so it can be checked right after construction.
        /// </summary>
        public bool canShow { get; set; }
        private UserMgr_M _mUser { get; set; }
        
        /// <summary>
        /// Builds the controls first, then runs a whole comparison at once, so the selection dialog
        /// appears during construction.
        /// </summary>
        public ConversionResultForm(object tData, UserMgr_M userInfo) {

            this.pTreeData = tData;
            InitializeComponent();
            this.canShow = true;
            this._mUser = userInfo;
            this.ConversionPartnumber();
        }

        /// <summary>
        /// Menu entry that reruns the whole selection and comparison on the same form, replacing
        /// all earlier results.
        /// </summary>
        private void Conversion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

            this.ConversionPartnumber();
        }

        /// <summary>
        /// Runs one comparison: shows the pair-selection dialog and, on OK, executes the four steps
        /// in a fixed order, because each later step reads lists filled by the earlier ones
        /// (DelWirelist and AddWirelist come from CompareSUB, CarModel and CarItem from
        /// CompareDWG). Any answer other than OK leaves earlier results untouched and clears
        /// canShow.
        /// </summary>
        private void ConversionPartnumber() {
            SelectPtnCompareForm frm = new SelectPtnCompareForm(this.pTreeData, this._mUser, true);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                // Closes any wait form already open before showing a new one.
                if (SplashScreenManager.Default != null) {
                    SplashScreenManager.CloseForm();
                }

                SplashScreenManager.ShowForm(typeof(WiringSystem.Presentor.Gui.LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption("Conversion Partnumber");
                SplashScreenManager.Default.SetWaitFormDescription("Loading...");

                this.beforeRevID = frm.beforeRevID;
                this.beforePartNumber = frm.beforePartNumber;
                this.afterRevID = frm.afterRevID;
                this.afterPartNumber = frm.afterPartNumber;

                // Form title uses the dialog's visible before and after texts; the Excel export
                // and grid print later reuse this title as file name and page header.
                this.Text = "Conversion Partnumber(" + frm.textEditBefore.Text + " to " + frm.textEditAfter.Text + ")";

                // Report rows start empty for each run so that rows from an earlier comparison are
                // not merged into the new one.
                this.reportBomLists = new List<reportBomList>();

                //BOM 비교
                this.CompareBOM();

                //SUB 비교 / 회로 비교
                this.CompareSUB();

                //도면 비교 / 그림 비교
                this.CompareDWG();

                // Report page 기록
                this.RecordReportPage();

                // Reached only after all four steps return, including when a step returned early
                // after showing its message.
                SplashScreenManager.CloseForm();
            }else
                this.canShow = false;
        }
        
        /// <summary>
        /// BOM 비교
        /// </summary>
        private void CompareBOM() {

            /**
             * Befor의 BOM 구하기
             */
            List<BOMData> beforeBom = new List<BOMData>();

            // Resolves the before revision to read its ManufacturingRevision, which is appended to
            // the part number; for example part "ABC123" with manufacturing revision "02" gives
            // the key "ABC123-02".
            Revision tempRev = HarnessProjectHelper.GetRevisionByRevisionId(this.beforeRevID);

            string partnumberRev = this.beforePartNumber + "-" + tempRev.ManufacturingRevision;
            // Any exception from the query or from reading UsageList (for example when no pool has
            // the matching RevisionId and Find yields null) shows the message and returns before
            // delBom, addBom and the grid are set; ConversionPartnumber still runs the later
            // steps.
            try {

                // Several pools can share the part-number key, so the one whose RevisionId equals
                // the chosen revision is picked from the query result.
                MFGBomDataPool befor = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", partnumberRev)).Find(m => m.RevisionId == this.beforeRevID);
                beforeBom = befor.UsageList;

            } catch(Exception) {

                XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + partnumberRev);
                return;
            }
            
            /**
             * After의 BOM 구하기
             */
            List<BOMData> afterBom = new List<BOMData>();

            // Same lookup as for the before side, keyed on the after part number and its own
            // revision's ManufacturingRevision.
            Revision afterRev = HarnessProjectHelper.GetRevisionByRevisionId(this.afterRevID);

            string afterPartnumberRev = this.afterPartNumber + "-" + afterRev.ManufacturingRevision;
            try {

                MFGBomDataPool after = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", afterPartnumberRev)).Find(m => m.RevisionId == this.afterRevID);
                afterBom = after.UsageList;

            } catch(Exception) {

                XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + afterPartnumberRev);
                return;
            }

            #region // BOM 비교

            // Display rows for the BOM tab; a changed line adds an extra "└→" row directly below
            // it.
            List<CompareBOMData> compareBOMlist = new List<CompareBOMData>();
            
            //BOM이 삭제된버전의 partnumber
            this.delBom = new List<BOMData>();
            //새버전의 partnumber
            this.addBom = new List<BOMData>();
            
            // Each before line starts as "삭제" and is matched against after lines with the same
            // InternalNumber and Work; only the first match is used because of the break.
            foreach (BOMData beforePart in beforeBom) {

                // The comparison uses the display copy, so quantities compare as two-decimal
                // strings.
                CompareBOMData newPart1 = GetNewBOMList(beforePart);
                CompareBOMData newPart2 = new CompareBOMData();

                newPart1.Result = "삭제";

                bool change = false;
                foreach (BOMData afterPart in afterBom.Where(aftPart => aftPart.InternalNumber.Equals(newPart1.InternalNumber)).Where(aftPart => aftPart.Work.Equals(newPart1.Work))) {

                    //comsumption 값이 변할 경우 (삭제후 추가에 기록할 message를 newPart2에 등록)
                    if (newPart1.Qty.Equals(String.Format("{0,0:0.00}", afterPart.Qty))) {

                        newPart1.Result = "";
                        
                    }else {

                        change = true;
                        newPart1.Result = "변경";
                        
                        newPart2.Result = "└→";
                        newPart2.Qty = String.Format("{0,0:0.00}", afterPart.Qty);

                        this.delBom.Add(beforePart);
                        this.addBom.Add(afterPart);
                    }

                    break;
                }

                // The before line is always listed, whether its Result is blank, "변경" or "삭제".
                compareBOMlist.Add(newPart1);
                if (change)
                    compareBOMlist.Add(newPart2);

                //delete가 되서 추가한지 않았다면 bom을 추가함.
                if(newPart1.Result == "삭제")this.delBom.Add(beforePart);
            }

            // 새로 추가된것을 처리
            foreach (CompareBOMData newPart in afterBom.Select(GetNewBOMList)) {

                // Every after line is first marked "추가", but it is listed only when no before line
                // shares both its InternalNumber and its Work; lines matched above were already
                // handled in the first loop.
                newPart.Result = "추가";

                // 기존 list에 없으면 추가
                if (!beforeBom.Where(befoPart => befoPart.InternalNumber.Equals(newPart.InternalNumber)).Any(befoPart => befoPart.Work.Equals(newPart.Work))) {

                    compareBOMlist.Add(newPart);

                    BOMData bom = new BOMData();
                    bom.InternalNumber = newPart.InternalNumber;
                    // ItCode was formatted with "#", which renders 0 as an empty string, so an
                    // empty code maps back to 0.
                    bom.ItCode = String.IsNullOrEmpty(newPart.ItCode) ? 0 : Convert.ToInt32(newPart.ItCode);
                    bom.Type = newPart.Type;
                    // Qty comes back from the two-decimal display string, so an after quantity of
                    // 1.456 is stored here as 1.46.
                    bom.Qty = Convert.ToDouble(newPart.Qty);
                    this.addBom.Add(bom);
                }
            }

            //BOM 결과 리스트 작성
            foreach (reportBomList report in this.delBom.Where(bom => (bom.ItCode != 7 && bom.ItCode != 9 && bom.ItCode !=10)).Select(bom => new reportBomList() {
                InternalNumber = bom.InternalNumber,
                InternalNumber1 = bom.InternalNumber,
                Qty1 = bom.Qty.ToString(),
                Total1 = bom.Qty.ToString(),
                ItCode = bom.ItCode,
                Type = (bom.Type == null ? "" : bom.Type)
            })) {
                // Deleted lines with ItCode 7, 9 or 10 are left out of the report rows; CompareSUB
                // later adds wire rows with ItCode 9 from the sub-list instead.
                this.reportBomLists.Add(report);
            }
            
            // Added lines fill the "2" side of an existing row with the same InternalNumber, so a
            // changed quantity ends up as one row showing both sides; lines without a matching row
            // get a row holding only the after side.
            foreach (BOMData bom in addBom) {

                if (bom.ItCode == 7 || bom.ItCode == 9 || bom.ItCode == 10) {
                    continue;
                }

                bool isTrue = false;
                //Qty1이 있으면 qty2에 값을 입력
                foreach (reportBomList report in this.reportBomLists.Where(report => report.InternalNumber.Equals(bom.InternalNumber))) {
                    report.InternalNumber2 = bom.InternalNumber;
                    report.Qty2 = bom.Qty.ToString();
                    report.Total2 = bom.Qty.ToString();
                    isTrue = true;
                    break;
                }

                //Qty1이 없으면 새로만듬.
                if (isTrue) {
                    continue;
                }

                reportBomList newReport = new reportBomList() {
                    InternalNumber = bom.InternalNumber,
                    InternalNumber2 = bom.InternalNumber,
                    Qty2 = bom.Qty.ToString(),
                    Total2 = bom.Qty.ToString(),
                    ItCode = bom.ItCode,
                    Type = (bom.Type == null ? "" : bom.Type)
                };
                this.reportBomLists.Add(newReport);
            }
            #endregion

            //프로그래밍으로 GridView의 컬럼을 초기화(+OOP)
            this.BOMgridView.Columns.Clear();
            
            //row number 표시해주기
            this.BOMgridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.BOMgridView_CustomDrawRowIndicator);
            
            //그리드 뷰 셋팅
            int cntTotalCount = compareBOMlist.Count.ToString().Length;

            // Row indicator width grows with the digit count of the row total: 120 rows have 3
            // digits, giving 25 + 3 × 7 = 46 pixels.
            int rowIndicatorWidth = 25 + cntTotalCount * 7;
            this.BOMgridView.IndicatorWidth = rowIndicatorWidth;

            //newCompare와 oldCompare의 list를 그리드 뷰에 출력
            this.BOMgridControl.DataSource = compareBOMlist;

            //colom 속성 셋팅
            gridviewColumnset(this.BOMgridView);
            // Column settings and best fit run after binding, because the cleared grid builds its
            // columns from the new data source.
            this.BOMgridView.BestFitColumns();

        }    

        /// <summary>
        /// SubList 비교
        /// </summary>
        private void CompareSUB() {

            /************************
             * Befor의 SUB 구하기
             */
            this.DelWirelist = new List<string>();
            // The circuit lists and report sub-list are recreated at the start, so a lookup
            // failure below leaves them empty instead of holding the previous run's data.
            this.AddWirelist = new List<string>();
            this.ReportSubList = new List<CompareSUBData>();

            // Before and after sub-lists are fetched the same way as the BOM pools, by
            // "partnumber-manufacturingRevision" key and then by exact RevisionId.
            List<WireSubRecordDX> beforeSUB = new List<WireSubRecordDX>();

            Revision tempRev = HarnessProjectHelper.GetRevisionByRevisionId(this.beforeRevID);

            string partnumberRev = this.beforePartNumber + "-" + tempRev.ManufacturingRevision;
            try {

                // Any exception while reading the pool or its SubList shows the message and
                // returns, skipping the grid and the wire rows for the report.
                MFGSubDataPool befor = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", partnumberRev)).Find(m => m.RevisionId == this.beforeRevID);
                beforeSUB = befor.SubList;

            } catch(Exception) {

                XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + partnumberRev);
                return;
            }

            /**
             * After의 SUB 구하기
             */
            List<WireSubRecordDX> afterSUB = new List<WireSubRecordDX>();

            // After-side key is built from the after revision's own ManufacturingRevision.
            Revision afterRev = HarnessProjectHelper.GetRevisionByRevisionId(this.afterRevID);
            string afterPartnumberRev = this.afterPartNumber + "-" + afterRev.ManufacturingRevision;
            try {

                MFGSubDataPool after = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", afterPartnumberRev)).Find(m => m.RevisionId == this.afterRevID);
                afterSUB = after.SubList;

            } catch(Exception) {

                XtraMessageBox.Show("BOM이 생성되지 않은 품번입니다. \n" + afterPartnumberRev);
                return;
            }

            #region SUB(+회로) 비교

            List<string> wirnameList = new List<string>();
            List<string> declist = new List<string>();
            List<string> beflist = new List<string>();
            List<string> aftlist = new List<string>();

            // CompareTool returns every compared row with its Result text; only rows with a
            // non-empty Result are kept for the report, while the grid below shows the full list.
            List<CompareSUBData> compareSublist = WiringSystem.Presentor.Bom.CompareTool.compareSUB(beforeSUB, afterSUB);
            this.ReportSubList.AddRange(compareSublist.Where(s => !String.IsNullOrEmpty(s.Result)));
            #endregion

            // Each changed circuit is keyed as wire name, size and colour joined by "-"; for
            // example name "AVSS", size "0.50" and colour "B" give "AVSS-0.50-B".
            foreach (CompareSUBData sub in this.ReportSubList) {

                // Report rows are merged on this key, so different circuits using the same wire
                // type share one row.
                string wireName = sub.w_name + "-" + sub.sq + "-" + sub.color;

                bool isTrue = false;
                //Qty1이 있으면 qty2에 값을 입력
                foreach (reportBomList report in this.reportBomLists.Where(report => report.InternalNumber.Equals(wireName))) {

                    // "삭제" rows fill the before side with the wire length from dim; any other
                    // result fills the after side, overwriting an earlier value on the same row.
                    if (sub.Result.Equals("삭제")) {
                        report.InternalNumber1 = wireName;
                        report.Qty1 = sub.dim;
                        report.Total1 = sub.dim;
                    }else {
                        report.InternalNumber2 = wireName;
                        report.Qty2 = sub.dim;
                        report.Total2 = sub.dim;
                    }

                    isTrue = true;
                    break;
                }

                //추가된 회로인지 확인하기위해.
                if (sub.Result == "추가")
                    this.AddWirelist.Add(sub.cir_no);
                else
                    this.DelWirelist.Add(sub.cir_no);

                //Qty1이 없으면 새로만듬.
                if (isTrue) {
                    continue;
                }

                // A new wire row carries ItCode 9 and Type "Wire", which places it with the other
                // wire rows when RecordReportPage sorts by ItCode and Type.
                reportBomList newReport = new reportBomList() {
                    InternalNumber = wireName,
                    InternalNumber1 = sub.Result.Equals("삭제") ? wireName : "",
                    InternalNumber2 = sub.Result.Equals("삭제") ? "" : wireName,
                    Qty1 = sub.Result.Equals("삭제") ? sub.dim : "",
                    Qty2 = sub.Result.Equals("삭제") ? "" : sub.dim,
                    Total1 = sub.Result.Equals("삭제") ? sub.dim : "",
                    Total2 = sub.Result.Equals("삭제") ? "" : sub.dim,
                    ItCode = 9,
                    Type = "Wire"
                };
                this.reportBomLists.Add(newReport);
            }

            //프로그래밍으로 GridView의 컬럼을 초기화(+OOP)
            this.SUBgridView.Columns.Clear();

            //row number 표시해주기
            this.SUBgridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(this.SUBegridView_CustomDrawRowIndicator);

            //그리드 뷰 셋팅
            int cntTotalCount = compareSublist.Count.ToString().Length;
            // Same indicator width formula as the BOM grid, based on the full comparison count.
            int rowIndicatorWidth = 25 + cntTotalCount * 7;
            this.SUBgridView.IndicatorWidth = rowIndicatorWidth;

            //newCompare와 oldCompare의 list를 그리드 뷰에 출력
            this.SUBgridControl.DataSource = compareSublist;

            //colom 속성 셋팅
            gridviewColumnset(this.SUBgridView);
            // Best fit runs after the column settings so that hidden columns do not take part in
            // the width calculation.
            this.SUBgridView.BestFitColumns();
        }

        /// <summary>
        /// DWG 비교
        /// </summary>
        private void CompareDWG() {
            // Temporary CAD control used only to load the stored designs; the results are drawn
            // into DWGcadControl afterwards.
            CadControl cadControl = new CadControl();

            //////////////before/////////////////////////////////////
            Dictionary<string, LibErrInfo> hashTable = new Dictionary<string, LibErrInfo>();


            // Loads the design stored under the before revision and reduces it to the drawing of
            // the before part number.
            Design design1 = HarnessAppSettings.ProjectDB.Find<Design>(cd => cd.ParentRevisionId.Equals(this.beforeRevID));
            IHarnessDesign designs = new DesignLoader(cadControl, design1.Id, null).Create();
            IHarnessDesign Before_design = WiringSystem.Presentor.Bom.PartNumberDrawingBuilder.Build(this.beforePartNumber, designs, ref hashTable);

            // Route figures of the deleted circuits are collected in the before drawing and turned
            // into one BOM entry per matching tube, tape, grommet, protector or clip assignment.
            List<string> delfigurelist = GetSegmentListByWires(Before_design, DelWirelist);
            IEnumerable<BOMData> delassign = GetAssignment(Before_design, delfigurelist);

            //////////////after/////////////////////////////////////

            Design design2 = this.beforeRevID.Equals(this.afterRevID) ? design1 : HarnessAppSettings.ProjectDB.Find<Design>(cd => cd.ParentRevisionId.Equals(this.afterRevID));
            // When both part numbers come from the same revision, the loaded design is reused
            // instead of being loaded a second time.
            IHarnessDesign designs2 = this.beforeRevID.Equals(this.afterRevID) ? designs : new DesignLoader(cadControl, design2.Id, null).Create();
            IHarnessDesign After_design = WiringSystem.Presentor.Bom.PartNumberDrawingBuilder.Build(this.afterPartNumber, designs2, ref hashTable);

            // Added circuits are traced in the after drawing the same way as deleted ones in the
            // before drawing.
            List<string> addfigurelist = GetSegmentListByWires(After_design, AddWirelist);
            IEnumerable<BOMData> addassign = GetAssignment(After_design, addfigurelist);

            #region 도면 출력

            #region ShowErrorFrom
            // The error dialog is modal, so the comparison pauses until it is closed.
            if (hashTable.Keys.Count > 0)
            {
                FrmBomError frm = new FrmBomError();
                frm.SetLibErrInfoInListView(hashTable);
                frm.ShowDialog();
            }
            #endregion

            // Collects the figures on the routes of all changed circuits for the comparison
            // drawing; the assignment lookups in getReworkPath use the before design.
            List<string> cirTubeList = getReworkPath(Before_design, DelWirelist, After_design, AddWirelist);

            // The comparison figures become the drawing tab's content, replacing whatever it
            // showed before, and the view zooms to fit the whole drawing.
            List<IFigure> compareFigures = new CompareDesignFigure(Before_design, After_design, delfigurelist, addfigurelist, true, cirTubeList).Compare();

            BasicFigureContainer temp = new BasicFigureContainer(this.DWGcadControl) {
                SaveFigures = new List<IFigure>(compareFigures)
            };
                
            FigureLoaderHelper.InitLayers(this.DWGcadControl, temp);

            this.DWGcadControl.FigureContainer = temp;
            this.DWGcadControl.ZoomDocumentArea();

            #endregion

            // Model and item names are taken from the before design and printed on the report
            // page.
            this.CarItem = FindHelper.GetDbSectionItemModelByIHarnessDesign(designs).Name;
            this.CarModel = FindHelper.GetDbProjectModelByIHarnessDesign(designs).Name;

            //기존의 BOM에 Qty를 생성된 도면에서 부품을 검색해서 입력해줌
            foreach (BOMData bom in delassign) {

                //값이 존재하면
                bool isTrue = false;
                // Each assignment found counts one unit: the first clip with part number "X"
                // creates a row with Qty1 "1", a second finds that row and makes it "2"; a row
                // already filled by the BOM or sub-list step is raised by one in the same way, and
                // Total1 is kept equal to Qty1.
                foreach (reportBomList report in this.reportBomLists.Where(report => report.InternalNumber.Equals(bom.InternalNumber))) {

                    double temp_double = Convert.ToDouble(report.Qty1);
                    report.Qty1 = (temp_double + 1).ToString();
                    report.Total1 = (temp_double + 1).ToString();
                    isTrue = true;
                    break;
                }
                if (isTrue) {
                    continue;
                }
                reportBomList newReport = new reportBomList() {
                    InternalNumber = bom.InternalNumber,
                    InternalNumber1 = bom.InternalNumber,
                    Qty1 = bom.Qty.ToString(),
                    Total1 = bom.Qty.ToString(),
                    ItCode = bom.ItCode,
                    Type = bom.Type
                };
                this.reportBomLists.Add(newReport);
            }

            //새로운 BOM에 Qty를 생성된 도면에서 부품을 검새해서 입력해줌
            foreach (BOMData bom in addassign) {
                //값이 존재하면
                bool isTrue = false;
                // Same counting for the after side, using Qty2 and Total2; a matched row also
                // takes the InternalNumber into its after column.
                foreach (reportBomList report in this.reportBomLists.Where(report => report.InternalNumber.Equals(bom.InternalNumber))) {
                    report.InternalNumber2 = bom.InternalNumber;
                    double temp_double = Convert.ToDouble(report.Qty2);
                    report.Qty2 = (temp_double + 1).ToString();
                    report.Total2 = (temp_double + 1).ToString();
                    isTrue = true;
                    break;
                }
                if (isTrue) {
                    continue;
                }
                reportBomList newReport = new reportBomList() {
                    InternalNumber = bom.InternalNumber,
                    InternalNumber2 = bom.InternalNumber,
                    Qty2 = bom.Qty.ToString(),
                    Total2 = bom.Qty.ToString(),
                    ItCode = bom.ItCode,
                    Type = bom.Type
                };
                this.reportBomLists.Add(newReport);
            }
            
            // Forces a full garbage collection and waits for pending finalizers before the step
            // returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Report 기록
        /// </summary>
        private void RecordReportPage(){
            ////////////////////일반사항///////////////////////
            this.model.Text = this.CarModel;
            // Fills the general section of the report page from fields set by the comparison
            // steps; it can run again whenever the quantity changes.
            this.sectionItem.Text = this.CarItem;
            this.bPartNumber.Text = this.beforePartNumber;
            this.aPartNumber.Text = this.afterPartNumber;
            // The work date is always the current date at render time, formatted like
            // "2024/05/31".
            this.workdate.Text = DateTime.Now.ToString("yyyy/MM/dd");
            if (this._mUser != null) {
                // The team text is looked up by the user's team code and set only when a matching
                // team is found.
                TeamMgr tm = HarnessAppSettings.UserAuthManagerDB.Find<TeamMgr>(t => t.Code.Equals(this._mUser.UserTeam));
                if (tm != null) this.tx_team.Text = tm.Value;
            }

            ////////////////////회로비교결과///////////////////////
            #region 회로비교결과

            this.WireresultgridView.Columns.Clear();

            // The circuit grid is rebuilt from ReportSubList on every call, so only changed
            // circuits appear, with dim shown as Length and the two connector locations as From
            // and To.
            DataTable WiredataTable = new DataTable();
            WiredataTable.Columns.Add("Circuit");
            WiredataTable.Columns.Add("Result");
            WiredataTable.Columns.Add("Wire");
            WiredataTable.Columns.Add("Color");
            WiredataTable.Columns.Add("SQ");
            WiredataTable.Columns.Add("Length");
            WiredataTable.Columns.Add("From");
            WiredataTable.Columns.Add("To");

            foreach (CompareSUBData wire in this.ReportSubList) {
                DataRow row = WiredataTable.NewRow();
                row["Circuit"] = wire.cir_no;
                row["Result"] = wire.Result;
                row["Wire"] = wire.w_name;
                row["Color"] = wire.color;
                row["SQ"] = wire.sq;
                row["Length"] = wire.dim;
                row["From"] = wire.l_c_loc;
                row["To"] = wire.r_c_loc;
                WiredataTable.Rows.Add(row);
            }

            this.WireresultgridControl.DataSource = WiredataTable;

            gridviewColumnset(this.WireresultgridView);
            this.WireresultgridView.BestFitColumns();


            // Sorts the shared list in place, which also changes the row order handed later to the
            // printed report.
            this.reportBomLists.Sort(reportBomListsSort);

            ////////////////////자재비교결과///////////////////////
            this.UsageResultgridView.Columns.Clear();
            // Price1, Price2 and Etc get no values in the loop below, so their cells stay empty in
            // the grid.
            DataTable UsagedataTable = new DataTable();

            UsagedataTable.Columns.Add("Type");
            UsagedataTable.Columns.Add("InternalNumber1");
            UsagedataTable.Columns.Add("Qty1");
            UsagedataTable.Columns.Add("Total1");
            UsagedataTable.Columns.Add("Price1");
            UsagedataTable.Columns.Add("InternalNumber2");
            UsagedataTable.Columns.Add("Qty2");
            UsagedataTable.Columns.Add("Total2");
            UsagedataTable.Columns.Add("Price2");
            UsagedataTable.Columns.Add("Etc");

            foreach (reportBomList report in this.reportBomLists) {
                DataRow row = UsagedataTable.NewRow();
                row["Type"] = report.Type;
                row["InternalNumber1"] = report.InternalNumber1;
                row["Qty1"] = report.Qty1;
                row["Total1"] = report.Total1;
                row["InternalNumber2"] = report.InternalNumber2;
                row["Qty2"] = report.Qty2;
                row["Total2"] = report.Total2;
                UsagedataTable.Rows.Add(row);
            }
            this.UsageResultgridControl.DataSource = UsagedataTable;
            gridviewColumnset(this.UsageResultgridView);
            this.UsageResultgridView.BestFitColumns();
            #endregion
        }
        
        #region GetBomList
        //회로리스트에 대한 선형경로에 포함되는 도형들을 리턴시켜줌
        private static List<string> GetSegmentListByWires(IHarnessDesign design, List<string> wires) {

            // Returns the figure ids of everything lying on the routes of the given circuits:
            // route-related figures first, then the unique segment ids, then the unique node ids.
            List<string> figurelist = new List<string>();
            List<string> segList = new List<string>();
            List<string> nodList = new List<string>();

            //wire에 포함되는 Segment와 Node 추출
            foreach (List<RoutePath> pathlist in wires.Select(wire => FindHelper.GetNodeModelMapByCircuitName(design, wire)).Select(nodeMap => FindHelper.GetRoutePathList_TEST(design, nodeMap))) {
                foreach (RoutePath path in pathlist) {
                    foreach (string seg in path.SegmentList.Where(seg => !segList.Contains(seg))) {
                        segList.Add(seg);
                    }

                    foreach (string node in path.NodeList.Where(node => !nodList.Contains(node))) {
                        nodList.Add(node);
                    }
                }
            }

            figurelist.AddRange(getFigureOnRoute(design, segList, nodList));
            figurelist.AddRange(segList);
            figurelist.AddRange(nodList);

            return figurelist;
        }

        //회로리스트에 대한 선형경로에 포함되는 도형들을 리턴시켜줌
        private static List<string> getReworkPath(IHarnessDesign beforeDesign, List<string> DelWirelist, IHarnessDesign afterDesign, List<string> AddWirelist) {

            // Merges the routes of deleted circuits from the before design with those of added
            // circuits from the after design into one list of segments and nodes without
            // duplicates.
            List<string> cirTubeList = new List<string>();
            List<string> segList = new List<string>();
            List<string> nodList = new List<string>();

            //삭제된 wire에 포함되는 Segment와 Node 추출
            foreach (List<RoutePath> pathlist in DelWirelist.Select(wire => FindHelper.GetNodeModelMapByCircuitName(beforeDesign, wire)).Select(nodeMap => FindHelper.GetRoutePathList_TEST(beforeDesign, nodeMap))) {
                foreach (RoutePath path in pathlist) {

                    foreach (string seg in path.SegmentList.Where(seg => !segList.Contains(seg))) {
                        segList.Add(seg);
                    }

                    foreach (string node in path.NodeList.Where(node => !nodList.Contains(node))) {
                        nodList.Add(node);
                    }
                }
            }

            //추가된 wire에 포함되는 Segment와 Node 추출
            foreach (List<RoutePath> pathlist in AddWirelist.Select(wire => FindHelper.GetNodeModelMapByCircuitName(afterDesign, wire)).Select(nodeMap => FindHelper.GetRoutePathList_TEST(afterDesign, nodeMap))) {
                foreach (RoutePath path in pathlist) {

                    foreach (string seg in path.SegmentList.Where(seg => !segList.Contains(seg))) {
                        segList.Add(seg);
                    }

                    foreach (string node in path.NodeList.Where(node => !nodList.Contains(node))) {
                        nodList.Add(node);
                    }
                }
            }



            // All assignment lookups run against beforeDesign, so a segment or node that exists
            // only in afterDesign is skipped by the null checks in getFigureOnRoute but still
            // appears in the returned segment and node ids.
            cirTubeList.AddRange(getFigureOnRoute(beforeDesign, segList, nodList));
            cirTubeList.AddRange(segList);
            cirTubeList.AddRange(nodList);

            return cirTubeList;
        }

        /// <summary>
        /// Gathers the names of everything attached to the given segments and nodes: segment
        /// assignments, the four annotation ids of each segment property, node assignments,
        /// grommets, protections and option tapes that reference any listed segment, and finally
        /// the annotation figures related to any of those names.
        /// </summary>
        private static IEnumerable<string> getFigureOnRoute(IHarnessDesign design, List<string> segList, List<string> nodList) {

            List<string> namelist = new List<string>();

            foreach (string seg in segList) {
                Segment s = design.Document.Topologies.FindItem<Segment>(seg);
                // Ids missing from the design's topology are skipped instead of failing.
                if (s == null)
                    continue;

                foreach (AssignmentInfo ainfo  in s.Assignments) {
                    // Segment assignments with Category -9990 are excluded.
                    if (ainfo.Category == -9990)
                        continue;
                    namelist.Add(ainfo.Id);
                }

                foreach (SegmentProperty p in s.Properties) {

                    namelist.Add(p.OptionExpression.AnnotationId);
                    namelist.Add(p.TappingMaterial.AnnotationId);
                    namelist.Add(p.TappingMethod.AnnotationId);
                    namelist.Add(p.VirtualLength.AnnotationId);
                }				
            }

            foreach (string nod in nodList) {
                Node n = design.Document.Topologies.FindItem<Node>(nod);
                if (n == null)
                    continue;
                // Node assignments with Category -9998 are excluded.
                foreach (AssignmentInfo ainfo in n.Assignments.Where(assign => assign.Category != -9998)) {
                    namelist.Add(ainfo.Id);
                }
            }

            //grommet 검색
            IList<GrommetAssignment> grommetList = design.Document.PartAssignments.GetItems<GrommetAssignment>();
            // A part assignment is included when at least one of its reference segments is on the
            // route.
            namelist.AddRange(grommetList.Where(grm => grm.ReferenceSegments.Any(segList.Contains)).Select(grm => grm.Id));

            IList<ProtectionAssignment> protectionList = design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            namelist.AddRange(protectionList.Where(prt => prt.ReferenceSegments.Any(segList.Contains)).Select(prt => prt.Id));

            IList<OptionTapeAssignment> optionList = design.Document.PartAssignments.GetItems<OptionTapeAssignment>();
            namelist.AddRange(optionList.Where(opt => opt.ReferenceSegments.Any(segList.Contains)).Select(opt => opt.Id));

            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            IEnumerable<IFigure> figurelist = layer.Figures;
            // Annotation figures are added when their one-to-one relation's parent id is already
            // in the list; figures without such a relation are ignored.
            foreach (IFigure figure in figurelist) {
                if (!design.RelationContainer.OneToOneRelations.ContainsKey(figure.UniqueName))
                    continue;

                IOneToOneRelation rel = design.RelationContainer.OneToOneRelations[figure.UniqueName];
                if (namelist.Contains(rel.ParentRelationId)) {
                    namelist.Add(figure.UniqueName);
                }
            }

            return namelist;
        }

        /// <summary>
        /// Converts the figure ids into BOM lines with Qty 1.0 per matching assignment, so two
        /// matching clips with the same part number give two separate lines that the callers later
        /// count into one row.
        /// </summary>
        private static IEnumerable<BOMData> GetAssignment(IHarnessDesign design, IEnumerable<string> figurelist) {

            List<BOMData> blist = new List<BOMData>();

            //Tube(튜브)
            IEnumerable<TubeAssignment> tubelist = design.Document.PartAssignments.GetItems<TubeAssignment>().Where(c => figurelist.Contains(c.Id));
            // Tubes are named by description, width and length, so description "PVC", width 10 and
            // length 150 give "PVC 10X150", and the description becomes the Type.
            blist.AddRange(tubelist.Where(tub => figurelist.Contains(tub.Id)).Select(tub => new BOMData() { InternalNumber = tub.Description + " " + tub.Width + "X" + tub.Length, Qty = 1.0, Type = tub.Description }));

            //Opt_Tape(팅킹)
            IEnumerable<OptionTapeAssignment> optlist = design.Document.PartAssignments.GetItems<OptionTapeAssignment>().Where(c => figurelist.Contains(c.Id));
            // The other kinds use their PartNumber with a fixed Type text per kind.
            blist.AddRange(optlist.Where(opt => figurelist.Contains(opt.Id)).Select(opt => new BOMData() { InternalNumber = opt.PartNumber, Qty = 1.0, Type = "OPT_TAPE" }));

            //Grommet(그로밋)
            IEnumerable<GrommetAssignment> grmlist = design.Document.PartAssignments.GetItems<GrommetAssignment>().Where(c => figurelist.Contains(c.Id));
            blist.AddRange(grmlist.Where(grm => figurelist.Contains(grm.Id)).Select(grm => new BOMData() { InternalNumber = grm.PartNumber, Qty = 1.0, Type = "GROMMET" }));

            //Protector(프로덱터)
            IEnumerable<ProtectionAssignment> prtlist = design.Document.PartAssignments.GetItems<ProtectionAssignment>().Where(c => figurelist.Contains(c.Id));
            blist.AddRange(prtlist.Where(prt => figurelist.Contains(prt.Id)).Select(prt => new BOMData() { InternalNumber = prt.PartNumber, Qty = 1.0, Type = "PROTECTOR" }));

            //Clip(클립)
            IEnumerable<ClipAssignment> clplist = design.Document.PartAssignments.GetItems<ClipAssignment>().Where(c => figurelist.Contains(c.Id));
            blist.AddRange(clplist.Where(clp => figurelist.Contains(clp.Id)).Select(clp => new BOMData() { InternalNumber = clp.PartNumber, Qty = 1.0, Type = "CLIP" }));

            return blist;
        }

        /// <summary>
        /// Copies a sub-list record into display strings: sq is shown with two decimals, the strip
        /// lengths with one decimal, and mdim1 to mdim4 with the "#" format, which renders 0 as an
        /// empty string; lnk_ind takes its value from lnk_ind2.
        /// </summary>
        private static CompareSUBData GetNewSublist(WireSubRecordDX oldSUB) {

            CompareSUBData newSUB = new CompareSUBData() {
                Result = "",
                subno = oldSUB.subno,
                cir_no = oldSUB.cir_no,
                w_name = oldSUB.w_name,
                sq = String.Format("{0,0:0.00}", oldSUB.sq),
                color = oldSUB.color,
                dim = oldSUB.dim.ToString(),
                fstrip = String.Format("{0,0:0.0}", oldSUB.fstrip),
                tstrip = String.Format("{0,0:0.0}", oldSUB.tstrip),
                fpc = oldSUB.fpc,
                fsd = oldSUB.fsd,
                ftml = oldSUB.ftml,
                jsb = oldSUB.jsb,
                tsd = oldSUB.tsd,
                ttml = oldSUB.ttml,
                tpc = oldSUB.tpc,
                ftml2 = oldSUB.ftml2,
                ftml3 = oldSUB.ftml3,
                ttml2 = oldSUB.ttml2,
                ttml3 = oldSUB.ttml3,
                fpc1 = oldSUB.fpc1,
                fpc2 = oldSUB.fpc2,
                fpc3 = oldSUB.fpc3,
                fpc4 = oldSUB.fpc4,
                fpc5 = oldSUB.fpc5,
                tpc1 = oldSUB.tpc1,
                tpc2 = oldSUB.tpc2,
                tpc3 = oldSUB.tpc3,
                tpc4 = oldSUB.tpc4,
                tpc5 = oldSUB.tpc5,
                a_dim = oldSUB.a_dim.ToString(),
                dim_p = oldSUB.dim_p.ToString(),
                fw_in = oldSUB.fw_in.ToString(),
                tw_in = oldSUB.tw_in.ToString(),
                f_adj = oldSUB.f_adj.ToString(),
                t_adj = oldSUB.t_adj.ToString(),
                f_cno = oldSUB.f_cno,
                f_hno = oldSUB.f_hno,
                l_c_id = oldSUB.l_c_id,
                l_c_loc = oldSUB.l_c_loc,
                t_cno = oldSUB.t_cno,
                t_hno = oldSUB.t_hno,
                r_c_id = oldSUB.r_c_id,
                r_c_loc = oldSUB.r_c_loc,
                ad = oldSUB.ad,
                acir_no = oldSUB.acir_no,
                bd = oldSUB.bd,
                bcir_no = oldSUB.bcir_no,
                j_sym1 = oldSUB.j_sym1,
                j_sym2 = oldSUB.j_sym2,
                j_sym3 = oldSUB.j_sym3,
                j_sym4 = oldSUB.j_sym4,
                j_sym5 = oldSUB.j_sym5,
                j_sym6 = oldSUB.j_sym6,
                j_sym7 = oldSUB.j_sym7,
                mdim1 = String.Format("{0,0:#}", oldSUB.mdim1),
                mdim2 = String.Format("{0,0:#}", oldSUB.mdim2),
                mdim3 = String.Format("{0,0:#}", oldSUB.mdim3),
                mdim4 = String.Format("{0,0:#}", oldSUB.mdim4),
                w_code = oldSUB.w_code,
                tw = oldSUB.tw,
                cir_no1 = oldSUB.cir_no1,
                cir_no2 = oldSUB.cir_no2,
                cir_no3 = oldSUB.cir_no3,
                cir_no4 = oldSUB.cir_no4,
                cir_no5 = oldSUB.cir_no5,
                sl = oldSUB.sl.ToString(),
                sr = oldSUB.sr.ToString(),
                m1 = oldSUB.m1.ToString(),
                m2 = oldSUB.m2.ToString(),
                m3 = oldSUB.m3.ToString(),
                m4 = oldSUB.m4.ToString(),
                tl = oldSUB.tl.ToString(),
                tr = oldSUB.tr.ToString(),
                cutstl = oldSUB.cutstl.ToString(),
                cutstr = oldSUB.cutstr.ToString(),
                m_str = oldSUB.m_str.ToString(),
                opt_code = oldSUB.opt_code,
                grpno = oldSUB.grpno,
                l_c_grp = oldSUB.l_c_grp,
                r_c_grp = oldSUB.r_c_grp,
                tw_wind_d = oldSUB.tw_wind_d.ToString(),
                tw_wind_t = oldSUB.tw_wind_t.ToString(),
                tw_core = oldSUB.tw_core.ToString(),
                tw_length = oldSUB.tw_length.ToString(),
                lnk_ind = oldSUB.lnk_ind2.ToString()
            };

            return newSUB;
        }

        /// <summary>
        /// Copies a BOM line into display strings; Dim uses "#", so 12.6 becomes "13" and 0 becomes
        /// "", Qty uses two decimals, so 1.5 becomes "1.50", and ItCode uses "#", so code 0 becomes
        /// "".
        /// </summary>
        private static CompareBOMData GetNewBOMList(BOMData oldBOM) {

            CompareBOMData newSUB = new CompareBOMData() {
                Result = "",

                InternalNumber = oldBOM.InternalNumber,
                Dim = String.Format("{0,0:#}", oldBOM.Dim),
                Qty = String.Format("{0,0:0.00}", oldBOM.Qty),
                Unit = oldBOM.Unit,
                ItCode = String.Format("{0,0:#}", oldBOM.ItCode),
                Work = oldBOM.Work,
                Description = oldBOM.Description,
                Manufacturer = oldBOM.Manufacturer,
                ManufacturerNumber = oldBOM.ManufacturerNumber,
                Type = oldBOM.Type
            };

            return newSUB;
        }


        #endregion

        #region gridView

        /// <summary>
        /// Applies to all four grids: every column is made read-only, result and wire identity
        /// columns stay fixed on the left while scrolling, numeric columns align right, and ItCode
        /// is hidden; names that do not occur in a grid's data simply never match.
        /// </summary>
        private static void gridviewColumnset(ColumnView gridView){

            foreach (GridColumn column in gridView.Columns) {

                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.AllowEdit = false;

                // Matching uses FieldName, so renaming a property or DataTable column drops its
                // setting without any error.
                switch (column.FieldName) {

                    case "Result":

                        column.Fixed = FixedStyle.Left;
                        break;

                    case "Dim":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "Qty":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "Qty1":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "Qty2":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "Total1":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "Total2":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "Wire":

                        column.Fixed = FixedStyle.Left;
                        break;

                    case "MAT":

                        column.Fixed = FixedStyle.Left;
                        break;

                    case "SQUA":

                        column.Fixed = FixedStyle.Left;
                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "COL":

                        column.Fixed = FixedStyle.Left;
                        break;

                    case "Length":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "M1":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "M2":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "M3":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "M4":

                        column.AppearanceCell.Options.UseTextOptions = true;
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;

                    case "ItCode":

                        column.Visible = false;
                        break;
                }
            }
        }
        
        /// <summary>
        /// Shows one-based row numbers in the indicator; handles that are not valid rows, such as
        /// the header, keep their default text.
        /// </summary>
        private void BOMgridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {

            if (!this.BOMgridView.IsValidRowHandle(e.RowHandle)) return;
            int rowIndex = e.RowHandle + 1;
            e.Info.DisplayText = rowIndex.ToString();
        }

        private void SUBegridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) { 
        
            if (!this.SUBgridView.IsValidRowHandle(e.RowHandle)) return;
            int rowIndex = e.RowHandle + 1;
            e.Info.DisplayText = rowIndex.ToString();
        }

        /// <summary>
        /// Exports the grid of the active tab to an xlsx file; the report tab exports nothing, and
        /// every tab other than BOM, including the drawing tab, exports the sub-list grid.
        /// </summary>
        private void exportExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {

            if (this.xtraTabControl.SelectedTabPage == this.ReportTabPage) {
                return;
            }

            GridControl temp_GridControl = this.xtraTabControl.SelectedTabPage == this.BOMTabPage ? this.BOMgridControl : this.SUBgridControl;
            GridView temp_GridView = this.xtraTabControl.SelectedTabPage == this.BOMTabPage ? this.BOMgridView : this.SUBgridView;
            // Nothing is exported before the grid has been bound, for example when the BOM lookup
            // failed.
            if (temp_GridControl.DataSource == null)
                return;

            // 엑셀로 내보내기
            string saveFileName = "";
            // The window title is proposed as the file name with "/" replaced by "_", so
            // "Conversion Partnumber(A/1 to B)" becomes "Conversion Partnumber(A_1 to B)".
            if (!String.IsNullOrEmpty(this.Text)) {
                saveFileName = this.Text ?? "";
                if (saveFileName.Contains("/")) saveFileName = saveFileName.Replace("/", "_");
            }
            
            SaveFileDialog ofd = new SaveFileDialog() {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = saveFileName
            };

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                temp_GridView.ExportToXlsx(ofd.FileName);
            
        }
        
        /// <summary>
        /// Print preview follows the active tab: the report tab builds a ConversionReport from the
        /// shared lists plus the quantity and description boxes, the drawing tab hands the CAD
        /// control to the print command, and the grid tabs print with the window title as header.
        /// </summary>
        private void exportPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (this.xtraTabControl.SelectedTabPage == this.ReportTabPage) {
                ConversionReport report = new ConversionReport(this.ReportSubList, this.reportBomLists, this.CarModel, this.CarItem, 
                    beforePartNumber, afterPartNumber, qty.Text, description.Text);

                DevExpress.XtraReports.UI.ReportPrintTool tool = new DevExpress.XtraReports.UI.ReportPrintTool(report);
                tool.ShowPreviewDialog();
            }else if (this.xtraTabControl.SelectedTabPage == this.DWGTabPage) {
                if (DWGcadControl != null)
                    Print.PrintCmdMgr.OpenFormShow(this.DWGcadControl);
            }else {
                GridControl printControl = this.xtraTabControl.SelectedTabPage == this.BOMTabPage ? this.BOMgridControl : this.SUBgridControl;
                // BOM grid prints on A4 portrait and the wider sub-list grid on A3 landscape.
                System.Drawing.Printing.PaperKind kind = this.xtraTabControl.SelectedTabPage == this.BOMTabPage ? System.Drawing.Printing.PaperKind.A4 : System.Drawing.Printing.PaperKind.A3;
                bool landScape = this.xtraTabControl.SelectedTabPage != this.BOMTabPage;

                if (printControl.DataSource == null)
                    return;

                DevExpress.XtraPrinting.PageHeaderArea header = new DevExpress.XtraPrinting.PageHeaderArea();
                header.Content.Add(this.Text);
                header.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
                DevExpress.XtraPrinting.PageFooterArea footer = new DevExpress.XtraPrinting.PageFooterArea();
                // The footer uses the printing system's page-number placeholders, which show as
                // "Page 2 of 5" and so on.
                footer.Content.Add("[Page # of Pages #]");
                footer.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
                DevExpress.XtraPrinting.PageHeaderFooter headerFooter = new DevExpress.XtraPrinting.PageHeaderFooter(header, footer);

                DevExpress.XtraPrinting.PrintableComponentLink link = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem()) {
                    Component = printControl,
                    PaperKind = kind,
                    Landscape = landScape,
                    Margins = { Bottom = 40, Left = 10, Right = 10, Top = 40 },
                    PageHeaderFooter = headerFooter
                };
                // The document must be created before the preview tool can show its pages.
                link.CreateDocument();

                DevExpress.XtraPrinting.PrintTool tool = new DevExpress.XtraPrinting.PrintTool(link.PrintingSystemBase);
                tool.ShowPreviewDialog();
            }
        }
        
        /// <summary>
        /// this.BOMTabPage, this.DWGTabPage, this.SUBTabPage, this.ReportTabPage
        /// </summary>
        private void xtraTabControl_Selected(object sender, DevExpress.XtraTab.TabPageEventArgs e) {

            // Moves keyboard focus into the grid of a newly selected BOM or sub-list tab; the
            // other tabs are left alone.
            if (this.xtraTabControl.SelectedTabPage == this.BOMTabPage) {
                this.BOMgridView.Focus();
            }

            if (this.xtraTabControl.SelectedTabPage == this.SUBTabPage) {
                this.SUBgridView.Focus();
            }
        } 

        /// <summary>
        /// Orders report rows by ItCode, then Type, then InternalNumber, joined into one string and
        /// compared as text, so ItCode 9 with Type "Wire" and number "AVSS-0.50-B" compares as
        /// "9WireAVSS-0.50-B"; codes compare character by character, so 12 sorts before 9.
        /// </summary>
        private static int reportBomListsSort(reportBomList x, reportBomList y) {

            string compareX = x.ItCode + x.Type + x.InternalNumber;
            string compareY = y.ItCode + y.Type + y.InternalNumber;

            return compareX.CompareTo(compareY);
        }

        /// <summary>
        /// Multiplies every row's per-unit quantities by the entered set count and redraws the
        /// report page; text that does not parse as a number leaves the totals untouched.
        /// </summary>
        private void qty_EditValueChanged(object sender, EventArgs e) {

            double tempqty;
            if (!double.TryParse(this.qty.Text, out tempqty)) return;

            // Rows with an empty side keep that total empty; Qty1 "2.5" with quantity 4 gives
            // Total1 "10".
            foreach (reportBomList report in this.reportBomLists) {
                if (report.Qty1 != null && !report.Qty1.Equals("")) {
                    report.Total1 = (Convert.ToDouble(report.Qty1) * tempqty).ToString();
                }

                if (report.Qty2 != null && !report.Qty2.Equals("")) {
                    report.Total2 = (Convert.ToDouble(report.Qty2) * tempqty).ToString();
                }
            }
            // The redraw also re-sorts the rows, resets the work date and repeats the team lookup.
            this.RecordReportPage();
        }
        #endregion
    }
}
