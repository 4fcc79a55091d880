/*
 * Reads the Excel workbooks picked in an open-file dialog and turns their rows into unit,
 * connector and pin request entities, meant to run inside a BackgroundWorker. Work picks one of
 * two sheet layouts from the type given at construction. Each parser opens the selected files in
 * turn, reads only the first sheet, and links children to parents by ids in both directions. The
 * results are appended to the public Entities list. Progress is reported after each fully parsed
 * file and counted in a field that WorkingNumber exposes against Totals. The rollback and status
 * members return fixed values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Geometry;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Entity.User;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Entity.Unit;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Service;

using CommPackage;

using PanelUI.ProjectMgr;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;

using Lemonade.Mathmatics;

using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

using ProjectSystem;
using ProjectSystem.UI;


using NetDataPkg;

// using Lemonade.CollectionHelper.Extension; (no file declares this namespace)
using Lemonade;

namespace ProjectSystem.Util.Excel
{
    public class RequestExcelImporter : IDataIO
    {
        /// <summary>
        /// Use for creating Export file.
        /// </summary>
        public List<ICircuitEntity> Entities;

        private ICircuitDesign _design;
        private OpenFileDialog _fileDlg;
        private RequestExcelType _type;
        /// <summary>
        /// Counts only files parsed to the end, not every selected file. It is set to zero only in
        /// the constructor, so a second Work call on the same instance continues from the earlier
        /// count.
        /// </summary>
        private int _addedExcelFileCount;

        public RequestExcelImporter(
            ICircuitDesign design, 
            OpenFileDialog fileDlg,
            RequestExcelType type)
        {
            _design = design;
            _fileDlg = fileDlg;
            _type = type;
            Entities = new List<ICircuitEntity>();
            _addedExcelFileCount = 0;
        }

        /// <summary>
        /// Request types other than Default and Zalvirio add nothing.
        /// </summary>
        public void Work(object sender, DoWorkEventArgs e)
        {
            if (_type == RequestExcelType.Default)
            {
                Entities.AddRange(DefaultRequest(sender, e));
            }
            else if (_type == RequestExcelType.Zalvirio)
            {
                Entities.AddRange(LorlevanRequest(sender, e));
            }
        }

        /// <summary>
        /// Check that Backgroudworker is exist and receive cancle command, then set e.cancel true and stop work.
        /// </summary>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            // On a pending cancel, the worker thread sleeps 1200 ms before e.Cancel is set.
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Revert to original state.
        /// </summary>
        public bool Rollback()
        {
            // Nothing is undone here; the call always reports success.
            return true;
        }

        /// <summary>
        /// Number fault details.
        /// </summary>
        public object RollbackFault { get { return null; } }

        /// <summary>
        /// Job(Save or Load) on after complete work. 
        /// When the progressbar is 100% the method will call.
        /// Save command finalization.
        /// </summary>
        public void AfterCompleteWork() { }

        /// <summary>
        /// Return the job status.
        /// </summary>
        public IOStatus Status { get { return IOStatus.Suspension; } }

        /// <summary>
        /// All progress of source(single work count ground).
        /// </summary>
        public int Totals { get { return _fileDlg.FileNames.Length; } }

        /// <summary>
        /// Current WorkingProgressing position.
        /// </summary>
        public int WorkingNumber { get { return _addedExcelFileCount; } }

        #region Private

        /// <summary>
        /// Flat layout. Row 0 holds nine fixed headers, and each later row may carry unit columns
        /// 0–1, connector columns 2–3 and pin columns 4–8. Any of these groups may be left blank on
        /// a row.
        /// </summary>
        private List<ICircuitEntity> DefaultRequest(object sender, DoWorkEventArgs e)
        {
            if (_fileDlg == null)
            {
                e.Cancel = true;
                return null;
            }

            BackgroundWorker bw = sender as BackgroundWorker;
            int selectedfileTotalCount = _fileDlg.FileNames.Length;
            double totalProgressPercent = 0.0;
            // Each selected file is worth an equal share of the bar. For example, 4 files give 25
            // per file.
            double oneProgressPercent = 100.0 / selectedfileTotalCount;

            List<ICircuitEntity> addEntities = new List<ICircuitEntity>();

            // The file is opened read-only, but FileShare.ReadWrite lets other handles keep the
            // file open for writing.
            foreach (var path in _fileDlg.FileNames)
            {
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    #region Excel로부터 엔터티 Extraction

                    //2. 엑셀 파일 열기
                    string fileExt = Path.GetExtension(path);
                    IWorkbook workBook = Workbook(fs, fileExt);

                    //3. Sheet 판별
                    ISheet sheet = workBook.GetSheetAt(0);
                    // A continue inside the using block skips the file entirely: it is not
                    // counted, no progress is reported, and no cancel check is made for it.
                    if (sheet == null) continue;

                    //4. 헤더 판별
                    IRow row = sheet.GetRow(0);
                    if (row == null) continue;

                    bool isIllegal = false;
                    // A header cell that is missing passes the check. A present cell must match
                    // GetDefaultRequestHeaderName for its column, or the whole file is skipped.
                    for (int i = 0; i < 9; i++)
                    {
                        ICell cell = row.GetCell(i);
                        if (cell == null) continue;

                        // StringCellValue throws on numeric cells, so every header cell must be
                        // text.
                        if (!(cell.StringCellValue.Equals(GetDefaultRequestHeaderName(i))))
                            isIllegal = true;
                    }
                    if (isIllegal) continue;

                    //5. 엔터티 추출
                    UnitRequest unitRequest = null;
                    // Both requests live for the whole file. A row with only connector or pin
                    // columns attaches to the most recent unit or connector above it.
                    UnitRequest connectorRequest = null;

                    int lastRow = sheet.LastRowNum;
                    for (int i = 0; i <= lastRow; i++)
                    {
                        if (sheet.GetRow(i) == null) continue;

                        var mayblankrow = sheet.GetRow(i).GetCell(0);
                        // Any row whose first cell repeats the "Unit Name" header is skipped,
                        // including row 0.
                        if (mayblankrow != null && mayblankrow.StringCellValue.Equals(GetDefaultRequestHeaderName(0))) { continue; }

                        var unit_name = sheet.GetRow(i).GetCell(0);
                        if (unit_name != null)
                        {
                            unitRequest = new UnitRequest();
                            unitRequest.Type = 2000;
                            unitRequest.Name = unit_name.StringCellValue;

                            var unit_serialno = sheet.GetRow(i).GetCell(1);
                            // ToString is used here, so a numeric part number is accepted, while
                            // the unit name must be a text cell.
                            if (unit_serialno != null) unitRequest.PartNumber = unit_serialno.ToString();

                            addEntities.Add(unitRequest);
                        }

                        var conn_name = sheet.GetRow(i).GetCell(2);
                        if (conn_name != null)
                        {
                            connectorRequest = new UnitRequest();
                            connectorRequest.Type = 3000;
                            connectorRequest.Name = conn_name.StringCellValue;
                            connectorRequest.ParentId = unitRequest.Id;
                            unitRequest.AddChildId(connectorRequest.Id);

                            var unit_serialno = sheet.GetRow(i).GetCell(3);
                            if (unit_serialno != null)
                            {
                                connectorRequest.PartNumber = unit_serialno.StringCellValue;
                                // Searches the cached connector library (type 3000) by serial
                                // number. The last matching row sets LibraryId; with no match,
                                // LibraryId stays unset.
                                var dt = MemCachedPartLib.LstDt(3000);

                                foreach (DataRow row2 in dt.Rows)
                                {
                                    var serialno = row2[CommonCol.SerialNo].ToString();
                                    //// 원본 심볼의 파트너버 (T123)
                                    if (serialno.Equals(connectorRequest.PartNumber))
                                    {
                                        connectorRequest.LibraryId = row2["Id"].ToString();
                                    }
                                }
                            }

                            addEntities.Add(connectorRequest);
                        }


                        var pin_number = sheet.GetRow(i).GetCell(4);
                        var pin_name = sheet.GetRow(i).GetCell(5);
                        // A pin needs both number and name. Description, plate and multicore are
                        // optional.
                        if (pin_number != null && pin_name != null)
                        {
                            PinRequest pinRequest = new PinRequest();
                            pinRequest.Name = pin_name.StringCellValue;
                            pinRequest.Number = pin_number.StringCellValue;
                            pinRequest.ParentId = connectorRequest.Id;
                            connectorRequest.AddChildId(pinRequest.Id);

                            var description = sheet.GetRow(i).GetCell(6);
                            if (description != null) pinRequest.Description = description.StringCellValue;

                            var plate = sheet.GetRow(i).GetCell(7);
                            if (plate != null) pinRequest.Plate = plate.StringCellValue;

                            var multicore = sheet.GetRow(i).GetCell(8);
                            if (multicore != null) pinRequest.Multicore = multicore.StringCellValue;

                            addEntities.Add(pinRequest);
                        }
                    }
                    #endregion
                }

                _addedExcelFileCount++;
                totalProgressPercent += oneProgressPercent;

                if (bw == null) continue;
                // The final parsed file reports exactly 100, so truncating the running sum cannot
                // leave the bar short.
                if (_addedExcelFileCount == selectedfileTotalCount)
                {
                    bw.ReportProgress(100);
                }
                else
                {
                    bw.ReportProgress((int)totalProgressPercent);
                }

                // On cancel, the entities gathered so far are returned, and Work still appends
                // them to Entities.
                if (Cancel(bw, e))
                {
                    e.Cancel = true;
                    return addEntities;
                }
            }

            // Covers skipped trailing files. For example, with 4 files and the last one skipped,
            // the count stops at 3 and the sum at 75, so 100 is reported here.
            if (bw != null && totalProgressPercent < 100)
                bw.ReportProgress(100);

            return addEntities;
        }

        /// <summary>
        /// Form layout. A fixed title at row 2, column 6 and "PART Name"/"PART Number" labels at
        /// rows 12–13, column 0 identify the sheet. Exactly one unit is taken per file, from column
        /// 5 of those rows.
        /// </summary>
        private List<ICircuitEntity> LorlevanRequest(object sender, DoWorkEventArgs e)
        {
            if (_fileDlg == null)
            {
                e.Cancel = true;
                return null;
            }

            BackgroundWorker bw = sender as BackgroundWorker;
            int selectedfileTotalCount = _fileDlg.FileNames.Length;
            double totalProgressPercent = 0.0;
            double oneProgressPercent = 100.0 / selectedfileTotalCount;

            List<ICircuitEntity> addEntities = new List<ICircuitEntity>();
            foreach (var path in _fileDlg.FileNames)
            {
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    #region Excel로부터 엔터티 Extraction

                    // 2. 엑셀 파일 열기
                    string fileExt = Path.GetExtension(path);
                    IWorkbook workBook = Workbook(fs, fileExt);
                    if (workBook == null) continue;

                    // 3. Sheet 판별
                    ISheet sheet = workBook.GetSheetAt(0);
                    if (sheet == null) continue;

                    // 4. 헤더 판별
                    if (sheet.GetRow(2) == null || sheet.GetRow(12) == null || sheet.GetRow(13) == null) continue;
                    // 포맷1
                    ICell title = sheet.GetRow(2).GetCell(6);
                    if (title == null) continue;
                    if (!(title.StringCellValue.Equals("WIRING HARNESS 설계의뢰서"))) continue;

                    // 포맷2
                    ICell partName = sheet.GetRow(12).GetCell(0);
                    ICell partNumber = sheet.GetRow(13).GetCell(0);
                    if (partName == null || partNumber == null) continue;
                    if (!(partName.StringCellValue.Equals("PART Name"))) continue;
                    if (!(partNumber.StringCellValue.Equals("PART Number"))) continue;

                    // 5. 엔터티 추출

                    ICell unitName = sheet.GetRow(12).GetCell(5);
                    ICell unitSerialNo = sheet.GetRow(13).GetCell(5);
                    // Both unit name and unit part number must be non-empty, or the file is
                    // skipped.
                    if (unitName == null || unitSerialNo == null) continue;
                    if (string.IsNullOrEmpty(unitName.StringCellValue) ||
                        string.IsNullOrEmpty(unitSerialNo.StringCellValue)) continue;

                    var unitRequest = new UnitRequest();
                    unitRequest.Type = 2000;
                    unitRequest.Name = unitName.StringCellValue;
                    unitRequest.PartNumber = unitSerialNo.StringCellValue;
                    addEntities.Add(unitRequest);

                    // Maps each connector name to its definition row, and each circuit block key
                    // to the row index where its pin rows start. For duplicate keys, the first
                    // occurrence wins.
                    Dictionary<string, IRow> hshConnectorNameDefinition = new Dictionary<string, IRow>();
                    Dictionary<string, int> hshConnectorDataRow = new Dictionary<string, int>();

                    for (int i = 0; i <= sheet.LastRowNum; i++)
                    {
                        IRow connectorrow = sheet.GetRow(i);
                        if (connectorrow == null) continue;

                        ICell cell = connectorrow.GetCell(1);
                        if (cell == null) continue;

                        // 일반 커넥터 정보
                        if (cell.StringCellValue.Equals("커넥터 정보"))
                        {
                            // The connector name sits three rows below its marker row, in column
                            // 0.
                            IRow customerConnectorRow = sheet.GetRow(i + 3);
                            if (customerConnectorRow != null)
                            {
                                ICell customerCol = customerConnectorRow.GetCell(0);
                                if (customerCol != null)
                                {
                                    if (!(hshConnectorNameDefinition.ContainsKey(customerCol.StringCellValue)))
                                        hshConnectorNameDefinition.Add(customerCol.StringCellValue, customerConnectorRow);
                                }
                            }
                        }

                        // 최상단의 구간별 회로의 뎁스 영역
                        if (cell.StringCellValue.Equals("※ 회로정보"))
                        {
                            // The circuit key sits two rows below its marker, in column 1. That
                            // same row is the first pin row.
                            IRow interRow = sheet.GetRow(i + 2);
                            if (interRow != null)
                            {
                                ICell interCell = interRow.GetCell(1);
                                if (interCell != null)
                                {
                                    if (!(hshConnectorDataRow.ContainsKey(interCell.StringCellValue)))
                                        hshConnectorDataRow.Add(interCell.StringCellValue, i + 2);
                                }
                            }
                        }
                    }

                    // 태초의 구간별 회로의 뎁스가 몇이었는지.
                    // 그래서 구간별 회로와 몇개나 매칭되오?
                    foreach (var keyValuePair in hshConnectorNameDefinition)
                    {
                        // A connector is created for every definition, even when no pins are read
                        // for it later.
                        UnitRequest connectorRequest = new UnitRequest();
                        connectorRequest.Type = 3000;
                        connectorRequest.Name = keyValuePair.Key;
                        connectorRequest.ParentId = unitRequest.Id;
                        unitRequest.AddChildId(connectorRequest.Id);
                        addEntities.Add(connectorRequest);

                        // 커넥터 정보 Row에서 "커넥터 Part Number" 
                        var unit_serialno = keyValuePair.Value.GetCell(3);
                        if (unit_serialno != null)
                        {
                            connectorRequest.PartNumber = unit_serialno.StringCellValue;
                            var dt = MemCachedPartLib.LstDt(3000);

                            foreach (DataRow row in dt.Rows)
                            {
                                var serialno = row[CommonCol.SerialNo].ToString();
                                //// 원본 심볼의 파트너버 (T123)
                                if (serialno.Equals(connectorRequest.PartNumber))
                                {
                                    connectorRequest.LibraryId = row["Id"].ToString();
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }

                        // Column 13 of the definition row gives how many pin rows to read.
                        var ccitooth = keyValuePair.Value.GetCell(13);
                        int ccitooth_int = -1;
                        if(ccitooth == null)
                        {
                            // 컬럼이 잘못되었을 것ㄷ
                            continue;
                        }

                        var toothNumber = ccitooth.ToString();
                        // TryParse sets the value to 0 when parsing fails, so a non-numeric count
                        // reads no pins.
                        int.TryParse(toothNumber, out ccitooth_int);
                        if (ccitooth_int == -1)
                            continue;

                        // Pins are read only when the connector name matches a circuit block key.
                        if (!(hshConnectorDataRow.ContainsKey(keyValuePair.Key)))
                            continue;

                        // Example: if "J1" has a count of 4 and its block starts at row 40, rows
                        // 40–43 are read. Missing rows are skipped.
                        for (int i = 0 ; i < ccitooth_int ; i++)
                        {
                            var interRow = sheet.GetRow(hshConnectorDataRow[keyValuePair.Key] + i);
                            if (interRow == null) continue;

                            PinRequest pinRequest = new PinRequest();

                            // Pin 명 참조방식 변경(원본 커넥터 Pin Serial No)
                            ICell devicePinSerialCell = interRow.GetCell(2);
                            // Rows with an empty pin serial, the unused marker in column 3, or
                            // "Not Connect" in column 6 yield no pin.
                            if (devicePinSerialCell == null || string.IsNullOrEmpty(devicePinSerialCell.ToString()))
                            {
                                continue;
                            }

                            ICell useColumn = interRow.GetCell(3);
                            if (useColumn != null)
                            {
                                if (useColumn.StringCellValue.Equals("미사용"))
                                {
                                    continue;
                                }
                            }

                            ICell deviceColumn = interRow.GetCell(6);
                            if (deviceColumn != null)
                            {
                                if (deviceColumn.StringCellValue.Equals("Not Connect"))
                                {
                                    continue;
                                }
                            }

                            // The pin number comes from ToString, so a numeric serial cell is
                            // accepted. The name comes from column 6 and the description from
                            // column 10.
                            if (devicePinSerialCell != null)
                                pinRequest.Number = devicePinSerialCell.ToString();

                            if (deviceColumn != null)
                                pinRequest.Name = deviceColumn.StringCellValue;

                            ICell sourcepinserial = interRow.GetCell(10);
                            if (sourcepinserial != null)
                                pinRequest.Description = sourcepinserial.StringCellValue;

                            pinRequest.ParentId = connectorRequest.Id;
                            connectorRequest.AddChildId(pinRequest.Id);
                            addEntities.Add(pinRequest);
                        }
                    }
                    #endregion
                }

                _addedExcelFileCount++;
                totalProgressPercent += oneProgressPercent;

                if (bw == null) continue;
                if (_addedExcelFileCount == selectedfileTotalCount)
                {
                    bw.ReportProgress(100);
                }
                else
                {
                    bw.ReportProgress((int)totalProgressPercent);
                }

                if (Cancel(bw, e))
                {
                    e.Cancel = true;
                    return addEntities;
                }
            }

            if (bw != null && totalProgressPercent < 100)
                bw.ReportProgress(100);

            return addEntities;
        }

        private EntityManager GetRequestMgr()
        {
            // Returns the document's request manager, creating one on first use. The new manager
            // is stored on the document together with its Id in FromDB.
            string appInfoX = AccessConfigService.AccessConfiguration.ActiveModule;

            EntityManager manager = _design.CDocument.UnitRequestMgr;
            if (manager == null)
            {
                manager = new EntityManager();
                _design.CDocument.UnitRequestMgr = manager;
                _design.CDocument.FromDB.UnitRequestMgrId = manager.Id;
            }

            return manager;
        }

        /// <summary>
        /// Only ".xls", in any letter case, gets the legacy binary reader. Everything
        /// else is opened as OOXML.
        /// </summary>
        protected IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                return new HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }

        /// <summary>
        /// Maps header columns 0–8 to their expected text. Any other index gives an empty string.
        /// </summary>
        private string GetDefaultRequestHeaderName(int i)
        {
            if (i == 0) return "Unit Name";
            else if (i == 1) return "Unit PartNumber";
            else if (i == 2) return "Connector Name";
            else if (i == 3) return "Connector PartNumber";
            else if (i == 4) return "Pin Number";
            else if (i == 5) return "Pin Name";
            else if (i == 6) return "Pin Description";
            else if (i == 7) return "Pin Plate";
            else if (i == 8) return "Pin Multicore";
            else return string.Empty;
        }
        #endregion
    }
}
