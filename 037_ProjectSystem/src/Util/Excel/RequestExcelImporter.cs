/*
 * Reads the wiring-request spreadsheets selected in an OpenFileDialog and turns them into one flat
 * list of request entities: units, connectors, pins and wires. Work runs it as a BackgroundWorker
 * DoWork handler. The layout type given to the constructor picks the reader. DefaultRequest reads
 * a tabular unit/connector/pin sheet and then a second wire sheet, and LorlevanRequest reads a
 * form with fixed cell positions. Parents and children are linked through ParentId and AddChildId,
 * and part numbers are matched against the device and wire collections or the cached connector
 * table to fill LibraryId. Both readers update one processed-file counter, exposed by
 * WorkingNumber beside Totals, and report progress and check for cancellation after each accepted
 * file.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using ProjectSystem.IO;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Entity.Computer; (no file declares this namespace)
using CircuitDesignPackage.Entity.Request;
// using CircuitDesignPackage.ProgressState; (no file declares this namespace)
using CircuitDesignPackage.Data;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Interface; (no file declares this namespace)

using MongoDB.Driver;
using NetDataPkg;
using NetDataPkg.NewLibData;
using CommPackage;
using AccessConfigService;

namespace ProjectSystem.Util.Excel
{
    public class RequestExcelImporter : IDataIO
    {        
        /// <summary>
        /// _design is read only by GetRequestMgr; neither reader uses it.
        /// </summary>
        ICircuitDesign _design;
        OpenFileDialog _fileDlg;

        /// <summary>
        /// Each Work call appends to this list, so running Work twice on one instance leaves the
        /// entities of both runs here.
        /// </summary>
        public List<ICircuitEntity> Entities;

        /// <summary>
        /// Counts only files that passed validation in the first pass. A file skipped by a continue
        /// never reaches the increment, so the count can end below Totals.
        /// </summary>
        int _addedExcelFileCount;
        PanelUI.ProjectMgr.RequestExcelType _type;

        public RequestExcelImporter(ICircuitDesign design, OpenFileDialog fileDlg, PanelUI.ProjectMgr.RequestExcelType type = PanelUI.ProjectMgr.RequestExcelType.Default)
        {
            _design = design;
            _fileDlg = fileDlg;
            _type = type;
            Entities = new List<ICircuitEntity>();

            _addedExcelFileCount = 0;
        }

        /// <summary>
        /// A null result from a reader is replaced by an empty list so AddRange never receives
        /// null. A cancel flag the reader set on e is left in place for the worker to report.
        /// </summary>
        public void Work(object sender, DoWorkEventArgs e)
        {
            // As the 073 copy: the layout picks the reader; other RequestExcelType values add nothing.
            if (_type == PanelUI.ProjectMgr.RequestExcelType.Default)
                Entities.AddRange(DefaultRequest(sender, e) ?? new List<ICircuitEntity>());
            else if (_type == PanelUI.ProjectMgr.RequestExcelType.Zalvirio)
                Entities.AddRange(LorlevanRequest(sender, e) ?? new List<ICircuitEntity>());
        }
        
        /// <summary>
        /// Polls only the worker's CancellationPending, so when sender is not a BackgroundWorker no
        /// cancellation is ever seen. On a pending request it blocks the worker thread for 1.2
        /// seconds before flagging e.Cancel and returning true.
        /// </summary>
        bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);

                e.Cancel = true;

                return true;
            }

            return false;
        }
        
        /// <summary>
        /// No rollback is done: Rollback always reports success, RollbackFault is always null and
        /// Status is always complete.
        /// </summary>
        public bool Rollback()
        {

            return true;
        }

        public object RollbackFault
        {
            get { return null; }
        }

        public void AfterCompleteWork()
        {

        }

        public IOStatus Status
        {
            get { return IOStatus.complete; }
        }

        /// <summary>
        /// Counts every selected file, including files later rejected by validation, whereas
        /// WorkingNumber counts only accepted files.
        /// </summary>
        public int Totals
        {
            get
            {
                return _fileDlg.FileNames.Length;
            }
        }

        public int WorkingNumber
        {
            get
            {
                return _addedExcelFileCount;
            }
        }

       
        /// <summary>
        /// Makes two passes over the same files. The first reads sheet 0 into units, connectors and
        /// pins, and the second reopens each file and reads sheet 1 into wires. Progress and
        /// cancellation are handled only in the first pass, so a cancel seen after the last file
        /// returns before any wire is read. A null dialog sets e.Cancel and returns null.
        /// </summary>
        List<ICircuitEntity> DefaultRequest(object sender, DoWorkEventArgs e)
        {
            if (_fileDlg == null)
            {
                e.Cancel = true;

                return null;
            }

            var bw = sender as BackgroundWorker;
            int length = _fileDlg.FileNames.Length;
            double ratio = 0;
            // Progress step per file. With 3 files each step adds 33.33, reported as 33, then 66,
            // then 100. With no files the double division gives positive infinity instead of
            // throwing, the loops do nothing, and only the final 100 is reported.
            double forEach = 100.0 / length;
            List<ICircuitEntity> entListFileRst = new List<ICircuitEntity>();

            foreach (var filePath in _fileDlg.FileNames)
            {
                // FileShare.ReadWrite lets the file be opened even while another process holds it
                // open for writing.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    string fileExtention = Path.GetExtension(filePath);

                    IWorkbook workbook = Workbook(fs, fileExtention);

                    // Only the first sheet holds units, connectors and pins; wires come from the
                    // second pass.
                    ISheet sheet = workbook.GetSheetAt(0);

                    if (sheet == null)
                        continue;

                    IRow firstRow = sheet.GetRow(0);

                    if (firstRow == null)
                        continue;

                    //아래는 정보 검증
                    //1열 Unit Name(대문자 N, W 체크 근거)
                    //2열 Unit Part Number
                    //3열 Connector Name
                    //4열 Connector Part Number
                    //5열 Pin Number
                    //6열 Pin Name
                    //7열 Pin Description
                    //8열 Pin Plate
                    //9열 Pin Multicore
                    bool vecheck = false;

                    // Header check on row 0. A missing cell is ignored, but any present cell whose
                    // text differs from that column's expected header rejects the whole file; the
                    // comparison is ordinal and case-sensitive. A rejected file is skipped and
                    // does not count toward progress.
                    for (int i = 0; i != 9; i++)
                    {
                        ICell cell = firstRow.GetCell(i);

                        if (cell == null)
                            continue;

                        if (!cell.StringCellValue.Equals(GetDefaultRequestHeaderName(i)))
                            vecheck = true;
                    }

                    if (vecheck)
                        continue;

                    UnitRequest unitRequest = null;
                    UnitRequest connectorRequest = null;

                    int rowMax = sheet.LastRowNum;

                    // Row 0 is included in the scan; the check below drops it as the header, along
                    // with any later row that repeats the Unit Name header.
                    for (int row = 0; row <= rowMax; row++)
                    {
                        if (sheet.GetRow(row) == null)
                            continue;

                        if (sheet.GetRow(row).GetCell(0) != null &&
                            sheet.GetRow(row).GetCell(0).StringCellValue.Equals(GetDefaultRequestHeaderName(0)))
                            continue;

                        // The column groups of a row are read independently. Column A opens a new
                        // unit, column C a new connector under the current unit, and columns E and
                        // F a pin under the current connector. For example, the row "U1, PN1, J1,
                        // CPN, 1, GND" creates all three, and a following row with only "2, VCC"
                        // in E and F adds pin 2 to J1.
                        ICell unitName = sheet.GetRow(row).GetCell(0);

                        if (unitName != null && !string.IsNullOrEmpty(unitName.ToString()))
                        {
                            unitRequest = new UnitRequest();
                            unitRequest.Type = (int)CircuitDesignPackage.EntityType.Device;
                            unitRequest.Name = unitName.StringCellValue;

                            ICell unitPn = sheet.GetRow(row).GetCell(1);

                            if (unitPn != null)
                            {
                                // ToString rather than StringCellValue lets a part number stored
                                // as a numeric cell be taken as text.
                                unitRequest.PartNumber = unitPn.ToString();
                               
                                // The whole Devices collection is fetched for each unit row that
                                // has a part number. The scan does not stop at a match, so when
                                // several parts share the number the last one enumerated sets
                                // LibraryId; with no match LibraryId is not set here.
                                string unitDatabase = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.WiringDesigner.ToString());
                                var partDic = NetObjGetter.FindDocuments<Device>(unitDatabase, CollectionNames.Devices, null);
                                foreach (var part in partDic.Values)
                                {
                                    if (part.PartNumber.Equals(unitRequest.PartNumber))
                                    {
                                        unitRequest.LibraryId = part.Id;
                                    }
                                }
                            }
                            entListFileRst.Add(unitRequest);
                        }


                        ICell connName = sheet.GetRow(row).GetCell(2);

                        if (connName != null && !string.IsNullOrEmpty(connName.ToString()))
                        {
                            connectorRequest = new UnitRequest();
                            connectorRequest.Type = (int)CircuitDesignPackage.EntityType.Connector;
                            connectorRequest.Name = connName.ToString();

                            // The connector is linked to the unit most recently opened in column
                            // A, which may be on an earlier row.
                            connectorRequest.ParentId = unitRequest.Id;
                            unitRequest.AddChildId(connectorRequest.Id);

                            ICell connPn = sheet.GetRow(row).GetCell(3);

                            if (connPn != null && !string.IsNullOrEmpty(connName.ToString()))
                            {
                                connectorRequest.PartNumber = connPn.StringCellValue;
                                // Connector part numbers are looked up by the PartNumber column of
                                // the cached connector DataTable. As with units, the Id of the
                                // last matching row wins.
                                DataTable ConnectorDT = MemCachedPartLib.LstDt((int)CircuitDesignPackage.EntityType.Connector);

                                foreach (DataRow dr in ConnectorDT.Rows)
                                {
                                    string pnLine = dr[CommonCol.PartNumber].ToString();

                                    if (pnLine.Equals(connectorRequest.PartNumber))
                                    {
                                        connectorRequest.LibraryId = dr["Id"].ToString();
                                    }
                                }
                            }



                            entListFileRst.Add(connectorRequest);
                        }

                        ICell pinNum = sheet.GetRow(row).GetCell(4);
                        ICell pinName = sheet.GetRow(row).GetCell(5);

                        // A pin needs both a number cell and a name cell; description, plate and
                        // multicore are optional.
                        if (pinNum != null && pinName != null)
                        {
                            PinRequest signalPin = new PinRequest();

                            signalPin.Name = pinName.StringCellValue;
                            // Number uses ToString so a numeric pin number becomes text; the name
                            // is read as a text cell.
                            signalPin.Number = pinNum.ToString();

                            // Pins attach to the connector most recently opened in column C.
                            signalPin.ParentId = connectorRequest.Id;
                            connectorRequest.AddChildId(signalPin.Id);

                            ICell pinDesc = sheet.GetRow(row).GetCell(6);

                            if (pinDesc != null)
                                signalPin.Description = pinDesc.StringCellValue;

                            ICell pinPlate = sheet.GetRow(row).GetCell(7);

                            if (pinPlate != null)
                                signalPin.Plate = pinPlate.StringCellValue;

                            ICell pinMul = sheet.GetRow(row).GetCell(8);

                            if (pinMul != null)
                                signalPin.Multicore = pinMul.StringCellValue;

                            entListFileRst.Add(signalPin);
                        }
                    }
                }

                // Reached only for files that passed validation. For example, with 2 files where
                // the first is rejected, the second reports 50, and the check after the wire pass
                // then sends 100.
                _addedExcelFileCount++;

                ratio += forEach;

                if (bw != null)
                {
                    // The last accepted file reports exactly 100, because the summed steps, such
                    // as 3 × 33.33, can fall just short and truncate to 99.
                    if (_addedExcelFileCount == length)
                        bw.ReportProgress(100);
                    else
                        bw.ReportProgress((int)ratio);

                    // Cancellation is polled only between files. The entities gathered so far are
                    // returned, so the caller still gets a partial result.
                    if (Cancel(bw, e))
                    {
                        e.Cancel = true;

                        return entListFileRst;
                    }
                }
            }

            // Second pass: every selected file is reopened, including files rejected in the first
            // pass, and wires are read from the second sheet when one exists.
            foreach (var filePath in _fileDlg.FileNames)
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    string fileExtention = Path.GetExtension(filePath);

                    IWorkbook workbook = Workbook(fs, fileExtention);

                    // Checking NumberOfSheets first means a single-sheet workbook is skipped
                    // instead of being indexed past its last sheet.
                    ISheet sheet = workbook.NumberOfSheets > 1 ? workbook.GetSheetAt(1) : null;

                    if (sheet == null)
                        continue;

                    IRow firstRow = sheet.GetRow(0);

                    if (firstRow == null)
                        continue;


                    //아래는 정보 검증
                    //1열 Wire Name
                    //2열 Wire Part Number
                    bool vecheck = false;

                    // Same rule as the first pass, over two columns. A differing header rejects
                    // only this file's wire sheet; the units already read from its first sheet
                    // stay in the list.
                    for (int i = 0; i != 2; i++)
                    {
                        ICell cell = firstRow.GetCell(i);

                        if (cell == null)
                            continue;

                        if (!cell.StringCellValue.Equals(GetWireRequestHeaderName(i)))
                            vecheck = true;
                    }

                    if (vecheck)
                        continue;

                    WireRequest wireRequest = null;

                    int rowMax = sheet.LastRowNum;

                    for (int rowIndex = 0; rowIndex <= rowMax; rowIndex++)
                    {
                        if (sheet.GetRow(rowIndex) == null)
                            continue;

                        if (sheet.GetRow(rowIndex).GetCell(0) != null &&
                            sheet.GetRow(rowIndex).GetCell(0).StringCellValue.Equals(GetWireRequestHeaderName(0)))
                            continue;

                        ICell wireName = sheet.GetRow(rowIndex).GetCell(0);

                        // Each row with text in column A gives one WireRequest. Wires are not
                        // linked to units or connectors, and rows without a name are skipped.
                        if (wireName != null && !string.IsNullOrEmpty(wireName.ToString()))
                        {
                            wireRequest = new WireRequest();
                            wireRequest.Type = (int)CircuitDesignPackage.EntityType.Wire;
                            wireRequest.Name = wireName.StringCellValue;
                            ICell wirePn = sheet.GetRow(rowIndex).GetCell(1);

                            if (wirePn != null)
                            {
                                wireRequest.PartNumber = wirePn.StringCellValue;
                                string wireDb = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.WiringDesigner.ToString());
                                // As with units, the whole Wires collection is fetched for each
                                // named wire that has a part number, and the Id of the last
                                // matching wire is kept.
                                var wireDic = NetObjGetter.FindDocuments<NetDataPkg.NewLibData.Wire>(wireDb, CollectionNames.Wires, null);
                                foreach (var wire in wireDic.Values)
                                {
                                    if (wire.PartNumber.Equals(wireRequest.PartNumber))
                                    {
                                        wireRequest.LibraryId = wire.Id;
                                    }
                                }
                            }
                            entListFileRst.Add(wireRequest);
                        }
                    }
                }
            }


            // Sends 100 when the last file never reached the exact-100 report, such as when the
            // last file was rejected or the file list was empty.
            if (ratio < 100.0 && bw != null)
                bw.ReportProgress(100);

            return entListFileRst;
        }

        /// <summary>
        /// Reads a form with fixed cell positions. Each file gives one unit from F13/F14, one
        /// connector per connector-information block, and pins from the circuit block whose name
        /// matches the connector. Files whose title or labels are not in the expected cells are
        /// skipped silently and, as in DefaultRequest, do not advance the counter or the progress.
        /// </summary>
        List<ICircuitEntity> LorlevanRequest(object sender, DoWorkEventArgs e)
        {
            if (_fileDlg == null)
            {
                e.Cancel = true;

                return null;
            }

            var bw = sender as BackgroundWorker;
            int length = _fileDlg.FileNames.Length;
            double ratio = 0;
            double forEach = 100.0 / length;
            List<ICircuitEntity> entListFileRst = new List<ICircuitEntity>();

            foreach (string filePath in _fileDlg.FileNames)
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    string fileExtention = Path.GetExtension(filePath);

                    IWorkbook workbook = Workbook(fs, fileExtention);


                    if (workbook == null)
                        continue;

                    ISheet sheet = workbook.GetSheetAt(0);

                    if (sheet == null)
                        continue;


                    //검증.
                    //G3 = WIRING HARNESS 설계의뢰서
                    //A13 = PART Name
                    //A14 = PART Number
                    if (sheet.GetRow(2) == null || sheet.GetRow(12) == null || sheet.GetRow(13) == null)
                        continue;

                    ICell cell = sheet.GetRow(2).GetCell(6);

                    if (cell == null)
                        continue;

                    // The title text must match exactly and case-sensitively; anything else
                    // rejects the file.
                    if (!cell.StringCellValue.Equals("WIRING HARNESS 설계의뢰서"))
                        continue;


                    ICell partName = sheet.GetRow(12).GetCell(0);
                    ICell partNumber = sheet.GetRow(13).GetCell(0);

                    if (partName == null || partNumber == null)
                        continue;

                    if (!partName.StringCellValue.Equals("PART Name"))
                        continue;

                    if (!partNumber.StringCellValue.Equals("PART Number"))
                        continue;


                    // Column index 5 is column F, so the unit's name and part number sit beside
                    // the labels in F13 and F14. Both must be non-empty text.
                    ICell UnitName = sheet.GetRow(12).GetCell(5);
                    ICell UnitPartNumber = sheet.GetRow(13).GetCell(5);

                    if (UnitName == null || UnitPartNumber == null)
                        continue;

                    if (string.IsNullOrEmpty(UnitName.StringCellValue) ||
                        string.IsNullOrEmpty(UnitPartNumber.StringCellValue))
                        continue;

                    // Unlike the tabular layout, this unit gets no LibraryId lookup.
                    UnitRequest unitRequest = new UnitRequest();
                    unitRequest.Type = (int)CircuitDesignPackage.EntityType.Device;

                    unitRequest.Name = UnitName.StringCellValue;
                    unitRequest.PartNumber = UnitPartNumber.StringCellValue;

                    entListFileRst.Add(unitRequest);

                    // connectorSpecsDic maps a connector name to the row holding its data.
                    // circuitSpecsDic maps a name to the zero-based row where its circuit rows
                    // start.
                    Dictionary<string, IRow> connectorSpecsDic = new Dictionary<string, IRow>();
                    Dictionary<string, int> circuitSpecsDic = new Dictionary<string, int>();

                    for (int ri = 0; ri <= sheet.LastRowNum; ri++)
                    {
                        IRow row = sheet.GetRow(ri);

                        if (row == null)
                            continue;

                        // Column B holds the section markers; rows with nothing there are skipped.
                        ICell srcStr = row.GetCell(1);

                        if (srcStr == null)
                            continue;

                        else if (srcStr.StringCellValue.Equals("커넥터 정보"))
                        {
                            // A connector's data sits three rows below its marker, with its name
                            // in column A. Only the first block for each name is kept; a later
                            // block repeating the name is ignored.
                            IRow nextRow = sheet.GetRow(ri + 3);

                            if (nextRow != null)
                            {
                                ICell conName = nextRow.GetCell(0);

                                if (conName != null)
                                {
                                    if (!connectorSpecsDic.ContainsKey(conName.StringCellValue))
                                        connectorSpecsDic.Add(conName.StringCellValue, nextRow);
                                }
                            }
                        }
                        if (srcStr.StringCellValue.Equals("※ 회로정보"))
                        {
                            // Circuit data starts two rows below its marker. The name in column B
                            // of that first row is the key matched against connector names; for
                            // example, a marker on row 40 stores 42 under that name.
                            IRow nextRow = sheet.GetRow(ri + 2);

                            if (nextRow != null)
                            {
                                ICell conName = nextRow.GetCell(1);

                                if (conName != null)
                                {
                                    if (!circuitSpecsDic.ContainsKey(conName.StringCellValue))
                                        circuitSpecsDic.Add(conName.StringCellValue, ri + 2);
                                }
                            }
                        }
                    }

                    // Connectors are created in dictionary order, each as a child of the file's
                    // single unit.
                    foreach (var kvp in connectorSpecsDic)
                    {
                        UnitRequest connectorRequest = new UnitRequest();
                        connectorRequest.Type = (int)CircuitDesignPackage.EntityType.Connector;

                        connectorRequest.Name = kvp.Key;
                        connectorRequest.ParentId = unitRequest.Id;

                        unitRequest.AddChildId(connectorRequest.Id);

                        entListFileRst.Add(connectorRequest);

                        // The part number comes from column D of the connector row and is matched
                        // against the cached connector table, with the last match winning.
                        ICell partNum = kvp.Value.GetCell(3);

                        if (partNum != null)
                        {
                            connectorRequest.PartNumber = partNum.StringCellValue;

                            DataTable ConnectorDT = MemCachedPartLib.LstDt((int)CircuitDesignPackage.EntityType.Connector);

                            foreach (DataRow dr in ConnectorDT.Rows)
                            {
                                string pnLine = dr[CommonCol.PartNumber].ToString();

                                if (pnLine.Equals(connectorRequest.PartNumber))
                                {
                                    connectorRequest.LibraryId = dr["Id"].ToString();
                                }
                            }
                        }

                        // Column N gives how many circuit rows belong to this connector. If that
                        // cell is missing, the connector stays in the list with no pins and the
                        // loop moves to the next connector.
                        ICell cellSignalNum = kvp.Value.GetCell(13);

                        if (cellSignalNum == null)
                            continue;

                        string stringNum = cellSignalNum.ToString();

                        int signalNum = -1;

                        // A cell that does not parse makes TryParse write 0 to signalNum, so no
                        // pin rows are read.
                        int.TryParse(stringNum, out signalNum);

                        if (signalNum == -1)
                            continue;

                        // A connector with no circuit block of the same name gets no pins.
                        if (!circuitSpecsDic.ContainsKey(kvp.Key))
                            continue;

                        // Reads signalNum consecutive rows from the stored start. For example,
                        // start 42 with a count of 8 reads rows 42 to 49; a missing row is
                        // skipped, not replaced by a later one.
                        for (int j = 0; j < signalNum; j++)
                        {
                            IRow circuitRow = sheet.GetRow(circuitSpecsDic[kvp.Key] + j);

                            if (circuitRow == null)
                                continue;

                            PinRequest connectorStuff = new PinRequest();

                            // Column C carries the pin number, which becomes Number; rows with no
                            // text there are skipped.
                            ICell pinName = circuitRow.GetCell(2);

                            if (pinName == null)
                                continue;

                            if (string.IsNullOrEmpty(pinName.ToString()))
                                continue;

                            ICell signalLineAvail = circuitRow.GetCell(3);

                            // A row carrying the marker text in column D, or reading Not Connect
                            // in column G, produces no pin.
                            if (signalLineAvail != null && signalLineAvail.StringCellValue.Equals("미사용"))
                                continue;

                            ICell pinDefinition = circuitRow.GetCell(6);

                            if (pinDefinition != null && pinDefinition.StringCellValue.Equals("Not Connect"))
                                continue;

                            if (pinName != null)
                                connectorStuff.Number = pinName.ToString();

                            // Column G, the pin definition, becomes the pin's Name, and column K
                            // becomes its Description.
                            if (pinDefinition != null)
                                connectorStuff.Name = pinDefinition.StringCellValue;

                            ICell signalDesc = circuitRow.GetCell(10);

                            if (signalDesc != null)
                                connectorStuff.Description = signalDesc.StringCellValue;

                            connectorStuff.ParentId = connectorRequest.Id;
                            connectorRequest.AddChildId(connectorStuff.Id);

                            entListFileRst.Add(connectorStuff);
                        }
                    }
                }

                // As in DefaultRequest, only files that passed every check reach this increment
                // and the progress report.
                _addedExcelFileCount++;

                ratio += forEach;

                if (bw != null)
                {
                    if (_addedExcelFileCount == length)
                        bw.ReportProgress(100);
                    else
                        bw.ReportProgress((int)ratio);

                    if (Cancel(bw, e))
                    {
                        e.Cancel = true;

                        return entListFileRst;
                    }
                }
            }

            if (ratio < 100.0 && bw != null)
                bw.ReportProgress(100);

            return entListFileRst;
        }

        /// <summary>
        /// 유닛 요구정의서 Entity Manager를 가져오고, 없으면 새로 만드는 함수
        /// </summary>
        /// <returns> 추가 또는 갱신된 확장 유닛 요구정의서 Entity Manager</returns>
        private EntityManager GetRequestMgr()
        {
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // When the document has no manager yet, a new one is attached, and its Id is also
            // copied to FromDB.UnitRequestMgrId; later calls return that same instance.
            EntityManager reqMgr = _design.CDocument.UnitRequestMgr;
            
            if (reqMgr == null)
            {
                reqMgr = new EntityManager();
                _design.CDocument.UnitRequestMgr = reqMgr;
                _design.CDocument.FromDB.UnitRequestMgrId = reqMgr.Id;
            }

            return reqMgr;
        }

        /// <summary>
        /// ".xls", in any case, opens in the older binary format. Every other extension is read as
        /// .xlsx.
        /// </summary>
        protected IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                return new HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }
        
        private string GetDefaultRequestHeaderName(int i)
        {
            if (i == 0)
                return "Unit Name";
            else if (i == 1)
                return "Unit PartNumber";
            else if (i == 2)
                return "Connector Name";
            else if (i == 3)
                return "Connector PartNumber";
            else if (i == 4)
                return "Pin Number";
            else if (i == 5)
                return "Pin Name";
            else if (i == 6)
                return "Pin Description";
            else if (i == 7)
                return "Pin Plate";
            else if (i == 8)
                return "Pin Multicore";

            return string.Empty;
        }

        /// <summary>
        /// Expected headers for columns A and B of the wire sheet; any other index gives an empty
        /// string.
        /// </summary>
        private string GetWireRequestHeaderName(int i)
        {
            if (i == 0)
                return "Wire Name";
            else if (i == 1)
                return "Wire PartNumber";

            return string.Empty;
        }
    }
}
