/*
 * Builds a tooling list for a harness design and passes it through a chain of modal dialogs. Rows
 * come from one of two sources. One is a connector spreadsheet the user uploads, matched against
 * the connector map first by internal number and then by manufacturer number. The other, used when
 * the design check is on, is the list FBDHelper builds from the design. The OK handler can add
 * clip, protector and grommet rows, then runs MultiScreenshotForm, SpecificationManagementForm and
 * ToolingListSpreadsheet in that order, sharing _toolingList, _cliptoolingList and _savePath. A
 * separate button saves a workbook held in GridFS to a chosen folder.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Lemonade;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Driver.GridFS;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WiringSystem.Model;
// using WiringSystem.Model.BundleParts; (no file declares this namespace)
// using WiringSystem.Model.Harnesses.Nodes; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.Storage; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class CCJToolingListForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Connector housings from the caller. CreateConnectorList re-keys them by internal number,
        /// and every follow-up dialog receives this same dictionary.
        /// </summary>
        private Dictionary<string, ConnectorHousing> _allConnDBMap;
        /// <summary>
        /// Used only to look up manufacturer numbers for clip, protector and grommet rows.
        /// </summary>
        private Dictionary<string, EtcPart> _allEtcDBMap;
        private IHarnessDesign _design;
        /// <summary>
        /// Replaced as a whole by CreateConnectorList on upload, or by FBDHelper when the design
        /// check is on, so whichever ran last decides the rows.
        /// </summary>
        private List<ToolingList> _toolingList = new List<ToolingList>();
        /// <summary>
        /// Cleared and refilled only by GetClipToolingList. If the circuit check is off on a later
        /// OK click, the rows from an earlier click are still passed on.
        /// </summary>
        private List<ToolingList> _cliptoolingList = new List<ToolingList>();
        private string _userName;
        /// <summary>
        /// Stays empty until a folder is picked, and the spreadsheet's output path is this value
        /// plus a generated file name.
        /// </summary>
        private string _savePath = string.Empty;

        public CCJToolingListForm(IHarnessDesign design, Dictionary<string, ConnectorHousing> connMap, Dictionary<string, EtcPart> etcMap, string userName)
        {
            InitializeComponent();

            _design = design;
            _userName = userName;

            _allConnDBMap = connMap;
            _allEtcDBMap = etcMap;

            // The design check starts checked, so the upload button and box stay disabled until
            // the user unchecks it.
            btnUploadConnList.Enabled = false;
            textEdit_uploadConnList.Enabled = false;
        }
        #region event
        private void btnUploadConnList_Click(object sender, EventArgs e)
        {
            CreateConnectorList();
        }

        private void checkEdit_designCheck_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the list will come from the design, so the upload controls are
            // disabled and the box text is reset to its prompt. When unchecked, they are enabled
            // and any file name already shown is left in place.
            if (checkEdit_designCheck.Checked)
            {
                btnUploadConnList.Enabled = false;
                textEdit_uploadConnList.Enabled = false;

                textEdit_uploadConnList.ForeColor = System.Drawing.Color.Gray;
                textEdit_uploadConnList.Text = "ConnectorList Upload File";
            }
            else
            {
                btnUploadConnList.Enabled = true;
                textEdit_uploadConnList.Enabled = true;
                textEdit_uploadConnList.ForeColor = System.Drawing.Color.Black;
            }
        }
        #endregion event

        //커넥터리스트 파일 읽기
        private void CreateConnectorList()
        {
            // Reads a connector spreadsheet the user picks and replaces _toolingList with one
            // tooling row per data row.
            ExcelUtil excelUtil = new ExcelUtil();
            // Only the first table returned is used. A null result or an empty first header ends
            // the method without touching _toolingList.
            ExcelTable[] eTables = excelUtil.GetExcelTables();

            if (eTables == null)
                return;

            ExcelTable excelTable = eTables[0];

            if (excelTable == null)
                return;

            if (string.IsNullOrEmpty(excelTable.GetFieldNames[0]))
                return;

            // The first header must equal a fixed label. Any other layout gets a message box and
            // is rejected before the list is reset.
            if (excelTable.GetFieldNames[0] != "커넥터") {
                XtraMessageBox.Show("엑셀양식을 확인 하십시오.");
                return;
            }
            // Shows the file name without its extension. For "C:\data\list.xlsx" the segments are
            // "C:", "data" and "list.xlsx", and only the last splits into exactly two parts on
            // '.', so the box shows "list". If several segments qualify, the last one wins.
            string[] paths = excelTable.ParentFileName.Split('\\');

            if (paths.Length == 0)
                return;

            foreach (string path in paths){
                string[] po = path.Split('.');
                if (po.Length != 2)
                    continue;

                string name = po[0];
                // A segment such as ".xlsx" gives an empty name and returns from the whole method
                // before any rows are read.
                if (string.IsNullOrEmpty(name))
                    return;

                textEdit_uploadConnList.Text = name;
            }

                //커넥터 설계에 사용되는 인터널넘버
                Dictionary<string, ConnectorHousing> designconnectorMap = new Dictionary<string, ConnectorHousing>();

            //1. sc 범위에 설정된 체결품의 커넥터 인터널넘버를 확인
            foreach (KeyValuePair<string, ConnectorHousing> kv in _allConnDBMap){

                // Internal number to housing. Empty numbers are skipped, and when two housings
                // share a number the first one seen is kept.
                if (string.IsNullOrEmpty(kv.Value.InternalNumber)){ }
                else{
                    if (!designconnectorMap.ContainsKey(kv.Value.InternalNumber))
                        designconnectorMap.Add(kv.Value.InternalNumber, kv.Value);
                }
            }

            // The reset happens only after the file has passed every check above, so a rejected
            // file leaves the previous list in place.
            _toolingList = new List<ToolingList>();

            //2. 엑셀정합성 확인
            for (int rownum = 1; rownum < excelTable.Rows; rownum++)
            {
                // Fields are read by position 0 to 10, so each record must hold at least 11
                // values.
                string[] values = excelTable.GetRecord(rownum);
                if (values == null)
                    continue;

                // Rows with neither an internal number nor a manufacturer number are dropped. Rows
                // with either are kept even when no jig is found, with both counts at 0.
                if (string.IsNullOrEmpty(values[0]) && string.IsNullOrEmpty(values[3]))
                    continue;

                ToolingList temp = new ToolingList();

                temp.InternalNumber = values[0];
                temp.LocationNmae = values[1];
                temp.SeriesName = values[2];
                temp.ManufacturerNumber = values[3];
                temp.LeverApply = values[4];
                temp.CoverApply = values[5];
                temp.ClipApply = values[6];
                temp.Shortbar = values[7];
                temp.CPA = values[8];
                temp.Otherinformation = values[9];
                temp.ConnectorDirection = values[10];
                temp.OrderQuantity = 0;
                temp.SumofNumber = 0;

                //3. 인터널넘버 비교해서 지그리스트 검색.
                if (designconnectorMap.ContainsKey(values[0])){
                    // An exact internal-number hit takes that housing's jig specification and
                    // counts the row once.
                    ConnectorHousing t = designconnectorMap[values[0]];
                    temp.JigSpecification = t.JigSpecification;
                    temp.OrderQuantity = 1;
                    temp.SumofNumber = 1;
                }
                //4. 인터널넘버 비교, 체결품의 제조사번호 비교해서 지그리스트 검색.
                else{
                    // Fallback search by manufacturer number, which runs only when the row has
                    // one.
                    if (!(string.IsNullOrEmpty(values[3])))
                    {
                        JigSpecification jig = null;
                        // new DateTime() is DateTime.MinValue, so the first matching housing with
                        // any revision takes the lead. Housings without revisions are never
                        // chosen. Example: matches A and B whose last revisions are dated D1 < D2
                        // leave B chosen. Because the comparison is strict, equal dates keep the
                        // one seen first.
                        DateTime maxRev = new DateTime();
                        ConnectorHousing connector = new ConnectorHousing();

                        //6.  체결품의 전체 리비젼 비교, 가장 최신에 저장된놈으로 지그리스트 찾기.
                        foreach (KeyValuePair<string, ConnectorHousing> c in designconnectorMap)
                        {
                            if (c.Value.ManufacturerNumber.Equals(values[3]))
                            {
                                if (c.Value.JigSpecification.Revisions.Count > 0)
                                {
                                    // Only the last entry of each Revisions list is compared.
                                    WiringSystem.Model.Parts.SCRevision sc = c.Value.JigSpecification.Revisions[c.Value.JigSpecification.Revisions.Count - 1];
                                    int chk = DateTime.Compare(maxRev, sc.Date);
                                    if (chk < 0)
                                    {
                                        maxRev = sc.Date;
                                        jig = c.Value.JigSpecification;
                                        connector = c.Value;
                                    }
                                }
                            }
                        }
                        if (jig != null){
                            // The row's internal number is overwritten with the matched housing's,
                            // so it names the housing the jig came from.
                            temp.InternalNumber = connector.InternalNumber;
                            temp.JigSpecification = jig;
                            temp.OrderQuantity = 1;
                            temp.SumofNumber = 1;
                        }
                    }
                }
                _toolingList.Add(temp);
            }
        }

        private void simpleButton_folder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FBD = new FolderBrowserDialog();
            if (FBD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Cancelling the dialog leaves any earlier path unchanged.
                _savePath = FBD.SelectedPath;
                if (string.IsNullOrEmpty(_savePath))
                    return;

                textEdit_path.Text = _savePath;
            }
        }

        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            // The project, step and section names of the design form both the title and the file
            // name, so all three lookups must return a model.
            var dbModel = WiringSystem.Presentor.Helper.FindHelper.GetDbProjectModelByIHarnessDesign(_design);
            var dbStepModel = WiringSystem.Presentor.Helper.FindHelper.GetDbStepModelByIHarnessDesign(_design);
            var dbSectionModel = WiringSystem.Presentor.Helper.FindHelper.GetDbSectionItemModelByIHarnessDesign(_design);

            DateTime Ctime = DateTime.Today;
            // Parts are not zero-padded, so month 3, day 7 ends the string as "-3-7".
            string date = Ctime.Year + "-" + Ctime.Month + "-" + Ctime.Day;

            string brochureName = dbModel.Name + "_" + dbStepModel.Name + "_" + dbSectionModel.Name + " 검사지그리스트";
            string savename = dbModel.Name + "_" + dbStepModel.Name + "_" + dbSectionModel.Name + "_회로검사 툴링리스트_" + date;

            bool isUpload = false;
            // isUpload is set before the design check can replace the list. It therefore records
            // whether an upload had produced rows, even when the list is then rebuilt from the
            // design.
            if (_toolingList == null) return;

            if (_toolingList.Count > 0) 
                isUpload = true;

            //1. 설계시 저장된 정보로 툴링 리스트 생성
            if (checkEdit_designCheck.Checked)
                _toolingList = FBDHelper.MakeCCJToolingList(_design, _allConnDBMap, _allEtcDBMap);

            if (checkEdit_circuitCheck.Checked)
                GetClipToolingList();

            #region  ToolingListForm 확인창띄우는곳
            // An empty list ends the flow silently. This includes a design that yields no rows.
            if (_toolingList.Count==0) return;
            MultiScreenshotForm msf = new MultiScreenshotForm(_allConnDBMap, _toolingList);
            // Hooked before ShowDialog so a cancel-close asks for confirmation.
            msf.FormClosing += Msf_FormClosing;
            if (msf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Dictionary<string, ConnectorHousing> selectConnMap = msf.GetSelectConnectorMap();
                // A null selection ends the flow before any spreadsheet is built.
                if (selectConnMap == null)
                    return;

                SpecificationManagementForm sp = new SpecificationManagementForm(_allConnDBMap, _toolingList, _savePath, selectConnMap);
                // Its result is not checked, so the spreadsheet step follows however this dialog
                // closes.
                sp.ShowDialog();

                    ProductionType pType = new ProductionType(checkEdit1.Checked, checkEdit2.Checked, checkEdit3.Checked, checkEdit4.Checked);
                    // The production type comes from the four check boxes in positional order. The
                    // output path joins the chosen folder and the generated name with a backslash.
                    ToolingListSpreadsheet ts = new ToolingListSpreadsheet(_allConnDBMap, _toolingList, _cliptoolingList, checkEdit_designCheck.Checked, brochureName, _userName, pType, _savePath + "\\" + savename, date, isUpload);
                    ts.FormClosing += Ts_FormClosing;
                    ts.ShowDialog();
            }
            #endregion
        }

        private void Ts_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close attempt asks for confirmation, and answering No keeps the spreadsheet
            // open.
            if (XtraMessageBox.Show("종료 하시겠습니까?", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                e.Cancel = true;
        }

        private void Msf_FormClosing(object sender, FormClosingEventArgs e)
        {
            MultiScreenshotForm msf = sender as MultiScreenshotForm;
            if (msf == null)
                return;

            // Only a Cancel result asks for confirmation. An OK close passes straight through, so
            // ShowDialog in the OK handler sees OK.
            if (msf.DialogResult == DialogResult.Cancel){
                if (XtraMessageBox.Show("종료 하시겠습니까?", "Yes or No", MessageBoxButtons.YesNo) == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void simpleButton_connectorListDownload_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

            if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK){
                // Looks the file up by a fixed ObjectId. If none is found, nothing is written and
                // no message is shown.
                MongoGridFSFileInfo file = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId("5dc3bd587ab006387cf3d6a7")));

                if (file != null)
                {
                    MongoGridFSStream fs = file.OpenRead();
                    // The whole GridFS file is copied into memory before NPOI parses it as an
                    // .xlsx workbook.
                    Byte[] bytes = new Byte[fs.Length];
                    fs.Read(bytes, 0, (Int32)fs.Length);

                    using (MemoryStream stream = new MemoryStream(bytes)){
                        XSSFWorkbook workBook = new XSSFWorkbook(stream);

                        string mn = folderBrowser.SelectedPath + "\\커넥터리스트 업로드 자료";
                        string path = string.Empty;

                        // Picks the first free name. If the base ".xlsx" file exists and "(1)"
                        // does not, the workbook goes to the "(1)" file.
                        for (int i = 1; i < 10; i++)
                        {
                            if (i == 1) path = mn + ".xlsx";
                            FileInfo fi = new FileInfo(path);
                            if (fi.Exists)
                            {
                                // Each name is built from the unchanged base, so names do not
                                // stack up as "(1)(2)" and a "(" in the folder path is kept.
                                path = mn + "(" + i + ")" + ".xlsx";
                            }
                            else break;
                        }

                        #region excel 저장
                        // FileMode.Create replaces a file of the same name, and the message
                        // appears only after Write returns.
                        using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                        {
                            workBook.Write(fileStream);
                            fileStream.Close();

                            XtraMessageBox.Show("엑셀 저장 완료.");
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// The parser is chosen by case-sensitive extension: HSSF for ".xls", XSSF for ".xlsx". Any
        /// other ending returns null, and open or parse errors reach the caller.
        /// </summary>
        public IWorkbook GetIWorkbook(string filePath)
        {
            IWorkbook workbook = null;
            try
            {
                if (filePath.EndsWith(".xls"))
                {
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        workbook = new HSSFWorkbook(fileStream);
                    }
                }
                else if (filePath.EndsWith(".xlsx"))
                {
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        workbook = new XSSFWorkbook(fileStream);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return workbook;
        }

        private void GetClipToolingList()
        {
            // Collects the three assignment kinds from the design document that feed the extra
            // tooling rows.
            IList<ClipAssignment> clipAssignments = _design.Document.PartAssignments.GetItems<ClipAssignment>();
            IList<ProtectionAssignment> protectionAssignments = _design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            IList<GrommetAssignment> grommetAssignment = _design.Document.PartAssignments.GetItems<GrommetAssignment>();

            // Cleared first so a second OK click does not add to the previous counts.
            _cliptoolingList.Clear();

            foreach (ClipAssignment clipAssignment in clipAssignments){
                // Clips are merged on their manufacture number, while protectors and grommets are
                // merged on their internal number. All three kinds share one list.
                Pair<bool, ToolingList> is_over_Mn = FBDHelper.ManufacturNumberOverlapChk(_cliptoolingList, clipAssignment.ManufactureNumber);

                if (is_over_Mn.FirstItem){
                    ToolingList getTl = is_over_Mn.SecondItem;

                    // A repeat adds one to both counts of the existing row instead of adding a new
                    // row.
                    getTl.OrderQuantity += 1;
                    getTl.SumofNumber += 1;
                }
                else{
                    ToolingList tl = new ToolingList();

                    // The clip code is kept as the series name, and the manufacturer number is
                    // looked up from the etc map by internal number.
                    tl.Type = "클립 지그";
                    tl.LocationNmae = "클립 지그";
                    tl.PartName = "";

                    tl.SeriesName = clipAssignment.ClipCode;

                    tl.InternalNumber = clipAssignment.InternalNumber;
                    tl.ManufacturerNumber = FBDHelper.FindManufcturerNumberByEtcMap(_allEtcDBMap, clipAssignment.InternalNumber);

                    tl.OrderQuantity = 1;
                    tl.SumofNumber += 1;

                    _cliptoolingList.Add(tl);
                }
            }

            //ui 가이드 리스트에서 인터널넘버 보고 리스트에 추가하기
            foreach (ProtectionAssignment pro in protectionAssignments){
                Pair<bool, ToolingList> is_over_Mn = FBDHelper.ManufacturNumberOverlapChk(_cliptoolingList, pro.InternalNumber);

                if (is_over_Mn.FirstItem){
                    ToolingList getTl = is_over_Mn.SecondItem;

                    getTl.OrderQuantity += 1;
                    getTl.SumofNumber += 1;
                }
                else{
                    ToolingList tl = new ToolingList();

                    // The same pattern as clips, but without a series name.
                    tl.Type = "프로텍터";
                    tl.LocationNmae = "프로텍터";
                    tl.PartName = "";

                    tl.InternalNumber = pro.InternalNumber;
                    tl.ManufacturerNumber = FBDHelper.FindManufcturerNumberByEtcMap(_allEtcDBMap, pro.InternalNumber);

                    tl.OrderQuantity = 1;
                    tl.SumofNumber += 1;

                    _cliptoolingList.Add(tl);
                }
            }
            foreach (GrommetAssignment grom in grommetAssignment){
                Pair<bool, ToolingList> is_over_Mn = FBDHelper.ManufacturNumberOverlapChk(_cliptoolingList, grom.InternalNumber);

                if (is_over_Mn.FirstItem){
                    ToolingList getTl = is_over_Mn.SecondItem;
                    getTl.OrderQuantity += 1;
                    getTl.SumofNumber += 1;
                }
                else{
                    ToolingList tl = new ToolingList();

                    // The same pattern for grommets, and each new row starts with an order
                    // quantity of 1.
                    tl.Type = "그로멧";
                    tl.LocationNmae = "그로멧";
                    tl.PartName = "";

                    tl.InternalNumber = grom.InternalNumber;
                    tl.ManufacturerNumber = FBDHelper.FindManufcturerNumberByEtcMap(_allEtcDBMap, grom.InternalNumber);

                    tl.OrderQuantity = 1;
                    tl.SumofNumber += 1;

                    _cliptoolingList.Add(tl);
                }
            }
        }
    }
}
