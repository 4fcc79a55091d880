/*
 * Collects a download folder and a tooling type, and optionally reads a connector list from Excel,
 * before opening a tooling-list spreadsheet dialog. The constructor keeps the part maps and the
 * design, and hides the design-check group. Checkbox handlers keep choices exclusive and record
 * the chosen type in _toolingType and the sub-type in _type. The OK handler checks that a type and
 * a folder are set, then dispatches on _toolingType to a spreadsheet form that receives the
 * design, the etc map returned by FBDHelper.SortEtcMap and the folder. The upload button fills
 * _toolingList from the first sheet of the chosen workbook.
 */
using DevExpress.XtraEditors;
using Microsoft.WindowsAPICodePack.Dialogs;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using WiringSystem;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Tool;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ToolingListForm : XtraForm
    {
        #region Field
        /// <summary>
        /// Design the spreadsheet forms read their parts and assignments from; set once in the
        /// constructor.
        /// </summary>
        private IHarnessDesign _design;
        /// <summary>
        /// Connector housing and etc part maps as passed to the constructor; only stored here.
        /// </summary>
        private Dictionary<string, ConnectorHousing> _allConnDBMap;
        private Dictionary<string, EtcPart> _allEtcDBMap;
        /// <summary>
        /// Map returned by FBDHelper.SortEtcMap for the etc parts; it is the map the spreadsheet
        /// forms receive and the one the assembly sheet builder uses to resolve part numbers.
        /// </summary>
        private Dictionary<string, EtcPart> _newEtcDBMap;
        private string _userName;
        #endregion
        #region Private.Field
        /// <summary>
        /// Folder picked in the folder dialog; the OK handler refuses to continue while it is
        /// empty.
        /// </summary>
        private string _savePath = string.Empty;
        /// <summary>
        /// Caption of the active tab; slashes in it are replaced when it is used in a file name.
        /// </summary>
        private string _activeTabViewCaption = string.Empty;
        /// <summary>
        /// Holds "조립" or "구조" once one of those boxes is checked; unchecking a box leaves the last
        /// value in place.
        /// </summary>
        private string _toolingType = string.Empty;
        /// <summary>
        /// Rows read from the uploaded connector list; replaced with a new list on every upload
        /// click.
        /// </summary>
        private List<ToolingList> _toolingList = new List<ToolingList>();
        /// <summary>
        /// Sub-type passed to the 구조 spreadsheet; empty when neither sub-type box is checked.
        /// </summary>
        private string _type = string.Empty;
        #endregion
        #region Constructor
        public ToolingListForm(IHarnessDesign design, string caption, string userName, Dictionary<string, ConnectorHousing> connMap, Dictionary<string, EtcPart> etcMap)
        {
            // Controls must exist before ConnectorUploadUIInfo below touches them.
            InitializeComponent();

            _allConnDBMap = connMap;
            _allEtcDBMap = etcMap;

            _newEtcDBMap = FBDHelper.SortEtcMap(etcMap);

            _design = design;
            _activeTabViewCaption = caption;
            _userName = userName;

            // Hides the design-check group and leaves its checkbox unchecked, so the upload button
            // stays enabled but out of sight.
            ConnectorUploadUIInfo(false);
        }
        #endregion
        #region Event.Handler
        private void simpleButton_folder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            // Cancelling leaves both _savePath and the path box unchanged.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _savePath = dlg.SelectedPath;

                // An empty selection has already overwritten _savePath, so OK will ask for a path
                // again while the box still shows the old text.
                if (string.IsNullOrEmpty(_savePath))
                    return;

                textEdit_path.Text = _savePath;
            }
        }

        private void checkEdit_kor_EditValueChanged(object sender, EventArgs e)
        {
            // Checking one language unchecks the other; unchecking does not check the other, so
            // both can end up unchecked.
            if (checkEdit_kor.Checked)
                checkEdit_eng.Checked = false;
        }

        private void checkEdit_eng_EditValueChanged(object sender, EventArgs e)
        {
            if (checkEdit_eng.Checked)
                checkEdit_kor.Checked = false;
        }

        private void checkEdit_조립_EditValueChanged(object sender, EventArgs e)
        {
            // Checking 조립 records it and unchecks 구조, whose handler then hides and clears the
            // sub-type boxes.
            if (checkEdit_조립.Checked)
            {
                _toolingType = "조립";
                checkEdit_구조.Checked = false;
            }
        }

        private void checkEdit_구조_EditValueChanged(object sender, EventArgs e)
        {
            // Checking 구조 reveals the two sub-type boxes, which start hidden in the designer.
            if (checkEdit_구조.Checked)
            {
                _toolingType = "구조";
                checkEdit_조립.Checked = false;
                checkEdit_매립형.Visible = true;
                checkEdit_일반형.Visible = true;
            }
            else
            {
                // Unchecking the sub-types first fires their handlers, which reset _type to empty
                // before the boxes are hidden.
                checkEdit_매립형.Checked = false;
                checkEdit_일반형.Checked = false;
                checkEdit_매립형.Visible = false;
                checkEdit_일반형.Visible = false;
            }
        }

        private void checkEdit_매립형_CheckedChanged(object sender, EventArgs e)
        {
            // Reset first so that any uncheck leaves no sub-type recorded.
            _type = string.Empty;

            if (checkEdit_매립형.Checked)
            {
                // The other box is unchecked before _type is set, because its handler also clears
                // _type; e.g. with 일반형 checked, checking 매립형 sets _type to empty, the 일반형 handler
                // clears it again, then this line's block sets "매립형".
                checkEdit_일반형.Checked = false;
                _type = "매립형";
            }
            else
            {
                checkEdit_매립형.Checked = false;
            }
        }

        private void checkEdit_일반형_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the 매립형 handler, with the roles of the two boxes swapped.
            _type = string.Empty;

            if (checkEdit_일반형.Checked)
            {
                // Must run before _type is assigned, since the 매립형 handler empties _type when it
                // sees an uncheck.
                checkEdit_매립형.Checked = false;
                _type = "일반형";
            }
            else
            {
                checkEdit_일반형.Checked = false;
            }
        }

        private void simpleButton_ok_Click(object sender, EventArgs e)
        {
            // The type is checked before the path, so with neither set only the type message
            // appears.
            if (string.IsNullOrEmpty(_toolingType))
            {
                XtraMessageBox.Show("타입을 설정 하십시오.");
                textEdit_path.Focus();
            }
            else if (string.IsNullOrEmpty(_savePath))
            {
                XtraMessageBox.Show("경로를 설정 하십시오.");
                textEdit_path.Focus();
            }
            else
            {
                // Setting DialogResult on a modal form closes it once this handler returns, so the
                // spreadsheet dialog opened below runs while this form is still shown.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;

                CreateToolingList();
            }
        }
        #endregion

        #region Create.Method

        /// <summary>
        /// Each branch compares the whole string; only the 조립 and 구조 handlers set _toolingType in
        /// this form.
        /// </summary>
        private void CreateToolingList()
        {
            if (_toolingType.Equals("조립"))
            {
               조립툴링();
            }

            if (_toolingType.Equals("구조"))
            {
                구조툴링();
            }

            if (_toolingType.Equals("후취"))
            {
                
            }

            if (_toolingType.Equals("회로"))
            {
                
            }
        }

        private void 조립툴링()
        {
            // ShowDialog blocks until the spreadsheet form is closed, and only then does the OK
            // handler return.
            JToolingListSpreadsheet spread = new JToolingListSpreadsheet(_design, _newEtcDBMap, _savePath);
            spread.ShowDialog();
        }

        private void 구조툴링()
        {
            // Also receives _type, which is empty when neither sub-type box is checked.
            GToolingListSpreadsheet spread = new GToolingListSpreadsheet(_design, _newEtcDBMap, _savePath, _type);
            spread.ShowDialog();
        }

        private void 조립툴링만들기()
        {
            List<ToolingList> tooligList = new List<ToolingList>();

            // Loads an Excel template stored in GridFS under a fixed ObjectId; when no file
            // matches, nothing is written and no message is shown.
            var blob = HarnessAppSettings.BlobDB.GridFS.FindOne(Query.EQ("_id", new ObjectId("5eb256e57ab0064f3c656d48")));

            if (blob != null)
            {
                using (var ss = blob.OpenRead())
                {
                    // The whole template is held in memory and then parsed from a MemoryStream
                    // below.
                    byte[] b = new byte[ss.Length];

                    ss.Read(b, 0, (int)ss.Length);

                    DateTime dateTime = DateTime.Today;

                    // Month and day are not zero-padded, so the third month of a year appears as
                    // "3", not "03".
                    string date = dateTime.Year + "-" + dateTime.Month + "-" + dateTime.Day;

                    string caption = _activeTabViewCaption;

                    // A slash would act as a path separator in the file name built next.
                    caption = caption.Replace("/", "_");

                    // The file name is the date in parentheses, then the caption, then a fixed
                    // suffix, with the .xls extension, inside the chosen folder.
                    string savePath = _savePath + @"\" + "(" + date + ")" + caption + "-" + "TOOLING LIST" + ".xls";

                    int totalCount = 0;

                    // Rows are built from the design by FBDHelper.MakeToolingMap and then ordered
                    // by Type with ordinal string comparison.
                    tooligList = FBDHelper.MakeToolingMap(_design);

                    foreach (ToolingList part in tooligList)
                    {
                        totalCount += part.SumofNumber;
                    }

                    //Sort 작업처리
                    tooligList.Sort((ToolingList p1, ToolingList p2) => p1.Type.CompareTo(p2.Type));

                    using (var ms = new MemoryStream(b))
                    {
                        HSSFWorkbook wb = new HSSFWorkbook(ms);
                        //sheet1이라는 이름의 sheet를 참조
                        ISheet ws2 = wb.GetSheet("Sheet1");

                        double totalQuantity = 0;

                        // One shared style is reused for every centered cell, since the workbook
                        // holds only a limited number of cell styles.
                        ICellStyle centeredStyle = wb.CreateCellStyle();

                        centeredStyle.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;

                        centeredStyle.VerticalAlignment = VerticalAlignment.Center;

                        centeredStyle.WrapText = true;

                        for (int i = 0; i < tooligList.Count(); i++)
                        {
                            string manufacturerNumber = string.Empty;

                            // Data begins at sheet row 8; ShiftRows pushes the template rows from
                            // that point down by one so the rows below the table stay below it,
                            // e.g. three items land on rows 8, 9 and 10.
                            int rindex = i + 8;

                            ws2.ShiftRows(rindex, ws2.LastRowNum, 1);//시작할 열 index

                            IRow drow = ws2.CreateRow(rindex);

                            //No
                            ICell rCell = drow.CreateCell(1);

                            rCell.CellStyle = centeredStyle;

                            rCell.SetCellValue(i + 1);

                            //type

                            ICell rCell1 = drow.CreateCell(3);

                            rCell1.CellStyle = centeredStyle;

                            rCell1.SetCellValue(tooligList[i].Type);

                            //지명

                            ICell rCell2 = drow.CreateCell(5);

                            rCell2.SetCellValue(tooligList[i].LocationNmae);

                            //시리즈

                            ICell rCell3 = drow.CreateCell(6);

                            rCell3.SetCellValue(tooligList[i].SeriesName);

                            //품번

                            ICell rCell5 = drow.CreateCell(8);

                            rCell5.SetCellValue(tooligList[i].ManufacturerNumber);

                            //발주수량

                            ICell rCell6 = drow.CreateCell(9);

                            rCell6.SetCellValue(tooligList[i].OrderQuantity);

                            //방향

                            if (tooligList[i].AssignmentInfos.Count == 0)
                            {
                                ICell rCell15 = drow.CreateCell(14);

                                rCell15.CellStyle = centeredStyle;

                                rCell15.SetCellValue(tooligList[i].ConnectorDirection);
                            }
                            
                            //Base

                            ICell rCell7 = drow.CreateCell(10);

                            rCell7.CellStyle = centeredStyle;

                            rCell7.SetCellValue(string.Empty);

                            ICell rCell8 = drow.CreateCell(11);

                            rCell8.CellStyle = centeredStyle;

                            rCell8.SetCellValue(string.Empty);

                            //wire seal

                            ICell rCell9 = drow.CreateCell(16);

                            rCell9.CellStyle = centeredStyle;

                            rCell9.SetCellValue(string.Empty);

                            //shortbar

                            ICell rCell10 = drow.CreateCell(19);

                            rCell10.CellStyle = centeredStyle;

                            rCell10.SetCellValue(string.Empty);

                            ICell rCell11 = drow.CreateCell(20);

                            rCell11.CellStyle = centeredStyle;

                            rCell11.SetCellValue(string.Empty);

                            //기타정보 가공 처리
                            foreach (KeyValuePair<string, AssignmentInfo> assignment in tooligList[i].AssignmentInfos)
                            {
                                // Only DefaultAssignment items with a non-empty Type are used;
                                // anything else is skipped.
                                DefaultAssignment defaultAssignment = assignment.Value.AssignmentItem as DefaultAssignment;

                                if (defaultAssignment == null)
                                    continue;

                                if (string.IsNullOrEmpty(defaultAssignment.Type))
                                    continue;

                                //Cover
                                if (defaultAssignment.Type.Equals(HarnessTags.COVER))
                                {
                                    // Cover, clip and lever each mark their own column (12, 13,
                                    // 14) and add a part number to manufacturerNumber, which
                                    // collects them separated by newlines.
                                    if (!string.IsNullOrEmpty(defaultAssignment.InternalNumber))
                                    {
                                        ICell rCell12 = drow.CreateCell(12);

                                        rCell12.CellStyle = centeredStyle;

                                        rCell12.SetCellValue("■");

                                        if (string.IsNullOrEmpty(manufacturerNumber))
                                        {
                                            // The etc map supplies the manufacturer number; when
                                            // the internal number is not a key, the internal
                                            // number itself is written.
                                            if (_newEtcDBMap.ContainsKey(defaultAssignment.InternalNumber))
                                                manufacturerNumber = _newEtcDBMap[defaultAssignment.InternalNumber].ManufacturerNumber;
                                            else
                                                manufacturerNumber = defaultAssignment.InternalNumber;
                                        }
                                        else
                                        {
                                            string tmp = string.Empty;

                                            if (_newEtcDBMap.ContainsKey(defaultAssignment.InternalNumber))
                                                tmp = _newEtcDBMap[defaultAssignment.InternalNumber].ManufacturerNumber;
                                            else
                                                tmp = defaultAssignment.InternalNumber;

                                            manufacturerNumber = manufacturerNumber + "\n" + tmp;
                                        }
                                    }
                                }

                                //Clip
                                else if (defaultAssignment.Type.Equals(HarnessTags.CLIP))
                                {
                                    if (!string.IsNullOrEmpty(defaultAssignment.InternalNumber))
                                    {
                                        ICell rCell13 = drow.CreateCell(13);

                                        rCell13.CellStyle = centeredStyle;

                                        rCell13.SetCellValue("■");

                                        if (string.IsNullOrEmpty(manufacturerNumber))
                                        {
                                            if (_newEtcDBMap.ContainsKey(defaultAssignment.InternalNumber))
                                                manufacturerNumber = _newEtcDBMap[defaultAssignment.InternalNumber].ManufacturerNumber;
                                            else
                                                manufacturerNumber = defaultAssignment.InternalNumber;
                                        }
                                        else
                                        {
                                            string tmp = string.Empty;

                                            if (_newEtcDBMap.ContainsKey(defaultAssignment.InternalNumber))
                                                tmp = _newEtcDBMap[defaultAssignment.InternalNumber].ManufacturerNumber;
                                            else
                                                tmp = defaultAssignment.InternalNumber;

                                            manufacturerNumber = manufacturerNumber + "\n" + tmp;
                                        }
                                    }
                                }

                                //Lever
                                else if (defaultAssignment.Type.Equals(HarnessTags.LEVER))
                                {
                                    if (!string.IsNullOrEmpty(defaultAssignment.InternalNumber))
                                    {
                                        ICell rCell14 = drow.CreateCell(14);

                                        rCell14.CellStyle = centeredStyle;

                                        rCell14.SetCellValue("■");

                                        if (string.IsNullOrEmpty(manufacturerNumber))
                                        {
                                            if (_newEtcDBMap.ContainsKey(defaultAssignment.InternalNumber))
                                                manufacturerNumber = _newEtcDBMap[defaultAssignment.InternalNumber].ManufacturerNumber;
                                            else
                                                manufacturerNumber = defaultAssignment.InternalNumber;
                                        }
                                        else
                                        {
                                            string tmp = string.Empty;

                                            if (_newEtcDBMap.ContainsKey(defaultAssignment.InternalNumber))
                                                tmp = _newEtcDBMap[defaultAssignment.InternalNumber].ManufacturerNumber;
                                            else
                                                tmp = defaultAssignment.InternalNumber;

                                            manufacturerNumber = manufacturerNumber + "\n" + tmp;
                                        }
                                    }
                                }                                

                                //tubTerminal
                                else if (defaultAssignment.Type.Equals(HarnessTags.TAPTERMINAL025))
                                {
                                    // A tap terminal is marked even when its internal number is
                                    // empty.
                                    ICell rCell16 = drow.CreateCell(15);

                                    rCell16.CellStyle = centeredStyle;

                                    rCell16.SetCellValue("■");

                                }

                                //몰딩(type) 체크
                                else if (defaultAssignment.Type.Equals(HarnessTags.MOLDINGDIRECTION))
                                {
                                    // For a molding direction the internal number itself is the
                                    // cell text in column 17.
                                    if (!string.IsNullOrEmpty(defaultAssignment.InternalNumber))
                                    {
                                        ICell rCell17 = drow.CreateCell(17);

                                        rCell17.CellStyle = centeredStyle;

                                        rCell17.SetCellValue(defaultAssignment.InternalNumber);
                                    }                                   
                                }
                            }
                                
                            //기타
                            ICell rCell19 = drow.CreateCell(18);

                            rCell19.CellStyle = centeredStyle;

                            // Column 18 shows the collected part numbers, each on its own line,
                            // followed by SHJigName on the last line.
                            if (string.IsNullOrEmpty(manufacturerNumber))
                                rCell19.SetCellValue(tooligList[i].SHJigName);
                            else
                                rCell19.SetCellValue(manufacturerNumber + "\n" + tooligList[i].SHJigName);

                            // Running total of OrderQuantity across all rows, written in the
                            // summary row.
                            totalQuantity = totalQuantity + tooligList[i].OrderQuantity;

                            // After the last item a summary row at i + 9 gets the total in column
                            // 9 and a label in column 3; e.g. three items put it on row 11.
                            if (tooligList.Count - 1 == i)
                            {
                                drow = ws2.CreateRow(i + 9);

                                ICell rCell20 = drow.CreateCell(9);

                                rCell20.SetCellValue(totalQuantity);

                                ICell rCell21 = drow.CreateCell(3);

                                rCell21.SetCellValue("계");

                                ws2.AddMergedRegion(new NPOI.SS.Util.CellRangeAddress(drow.RowNum, drow.RowNum, 0, 6));
                            }

                            // FileMode.Create replaces any file of the same name.
                            using (FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                            {
                                wb.Write(fs);
                            }
                        }
                    }

                    // This message appears only when the template was found.
                    XtraMessageBox.Show("조립 툴링리스트 생성완료");
                }
            }
        }

        private void 회로툴링만들기(string savePath)
        {
        }
        #endregion

        #region Upload Check
        /// <summary>
        /// Shows or hides the whole design-check group; true also checks its checkbox, whose
        /// handler disables the upload button, and resets the file name text.
        /// </summary>
        private void ConnectorUploadUIInfo(bool bl)
        {
            if (bl)
            {
                groupBox4.Visible = true;

                checkEdit_designCheck.Visible = true;

                textEdit_uploadConnList.Visible = true;

                btnUploadConnList.Visible = true;

                // Checking fires checkEdit_designCheck_EditValueChanged, which disables
                // btnUploadConnList.
                checkEdit_designCheck.Checked = true;

                textEdit_uploadConnList.Text = "Upload ConnectorList";
            }
            else
            {
                groupBox4.Visible = false;

                checkEdit_designCheck.Visible = false;

                textEdit_uploadConnList.Visible = false;

                btnUploadConnList.Visible = false;

                // Unchecking fires the same handler, which enables the upload button even though
                // it is hidden.
                checkEdit_designCheck.Checked = false;
            }
        }

        private void btnUploadConnList_Click(object sender, EventArgs e)
        {
            ToolingList toolingList = new ToolingList();

            // Cleared first, so a cancelled or failed pick leaves an empty list.
            _toolingList = new List<ToolingList>();

            ExcelUtil excelUtil = new ExcelUtil();

            // Only the first table is read; a null array or a null first table stops before any
            // row is read.
            ExcelTable[] excelTables = excelUtil.GetExcelTables();

            if (excelTables == null)
                return;

            var excelTable = excelTables[0];
            if (excelTable == null)
                return;

            // The full path is split on backslashes; each segment with exactly one dot sets the
            // text box to the part before the dot, e.g. "C:\data\list.xlsx" yields "list", while
            // "a.b.xlsx" is skipped.
            var fileName = excelTable.ParentFileName.Split('\\');

            if (fileName.Length == 0)
                return;

            foreach (string aa in fileName)
            {
                string[] bb = aa.Split('.');

                if (bb.Length != 2)
                {
                    continue;
                }

                string file = bb[0];

                // A segment such as ".xlsx" with nothing before the dot ends the handler before
                // any rows are read.
                if (string.IsNullOrEmpty(file))
                    return;

                textEdit_uploadConnList.Text = file;
            }

            // Row 0 is skipped; rows are read from index 1 up to, but not including, Rows.
            for (int i = 1; i < excelTable.Rows; i++)
            {
                var item = excelTable.GetRecord(i);

                if (item == null)
                    continue;

                // The first row with an empty first cell ends the import; rows already read stay
                // in _toolingList.
                if (string.IsNullOrEmpty(item[0]))
                    return;

                // Each row must have exactly 11 cells; on a mismatch the message is shown and rows
                // read before it are kept.
                if (item.Length != 11)
                {
                    XtraMessageBox.Show("엑셀 컬럼 정보가 잘못되었습니다.");
                    return;
                }

                toolingList = new ToolingList();

                // Cells map in order to internal number, location, jig part name and number,
                // lever, cover, clip, shortbar, CPA, other information and connector direction.
                toolingList.InternalNumber = item[0];

                toolingList.LocationNmae = item[1];

                toolingList.JigSpecification.PartName = item[2];

                toolingList.JigSpecification.PartNumber = item[3];

                toolingList.LeverApply = item[4];

                toolingList.CoverApply = item[5];

                toolingList.ClipApply = item[6];

                toolingList.Shortbar = item[7];

                toolingList.CPA = item[8];

                toolingList.Otherinformation = item[9];

                toolingList.ConnectorDirection = item[10];

                _toolingList.Add(toolingList);
            }
        }

        private void checkEdit_designCheck_EditValueChanged(object sender, EventArgs e)
        {
            // Uploading is possible only while the design checkbox is unchecked.
            if (checkEdit_designCheck.Checked)
                btnUploadConnList.Enabled = false;
            else
                btnUploadConnList.Enabled = true;
        }
        #endregion

    }
}
