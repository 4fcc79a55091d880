/*
 * Exports a circuit design's request entities to an .xlsx workbook at a path the user picks in a
 * save dialog. ExportExcelRequest asks for the path, then ExportRequest builds the UnitList,
 * WireList and Remark sheets in that order and writes them to the file. Both list sheets take
 * their rows from GetRequestMap, which filters the entities of the design's UnitRequestMgr by
 * EntityType. They also share SetRowCellStyle and the header-name lookups, while the Remark sheet
 * is fixed text that reads no design data. Any exception raised while building or writing is shown
 * in a message box rather than thrown to the caller.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
using DevExpress.XtraEditors;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;

namespace ProjectSystem.Util.Excel
{
    public class RequestExcelExporter
    {
        /// <summary>
        /// Design whose Name forms the default file name and whose CDocument.UnitRequestMgr
        /// supplies every exported entity.
        /// </summary>
        private ICircuitDesign _design;

        public RequestExcelExporter(ICircuitDesign design)
        {
            _design = design;
        }

        /// <summary>
        /// Returns false only when the dialog is not confirmed with OK. A failure while writing is
        /// reported inside ExportRequest, and the result is still true.
        /// </summary>
        public bool ExportExcelRequest()
        {
            String TITLE = "_UnitRequest_";
            // Two-digit year, month and day, so a design named "Main" gets a default name of
            // "Main_UnitRequest_" followed by that six-digit stamp and ".xlsx".
            String TIME = DateTime.Now.ToString("yyMMdd");
            SaveFileDialog saveFile = new SaveFileDialog()
            {
                Title = "Excel file save",
                FileName = _design.Name + TITLE + TIME + ".xlsx",
                DefaultExt = "xlsx",
                Filter = "Excel Files (*.xlsx)|*.xlsx|" + "Excel Files (*.xls)|*.xls",             
            };

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                ExportRequest(saveFile);
            }
            else
                return false;
            return true;
        }

        private void ExportRequest(SaveFileDialog saveFile)
        {
            try
            {
                // Sheets appear in the workbook in creation order, so UnitList is the first tab,
                // then WireList, then Remark.
                XSSFWorkbook hssfworkbook = new XSSFWorkbook(); //This workbook is an object representation of a .xlsx Excel file

                CreateUnitListSheet(hssfworkbook);
                CreateWireListSheet(hssfworkbook);
                CreateRemarkSheet(hssfworkbook);
                

                // FileMode.Create replaces any existing file at the chosen path. The file is
                // opened only after all three sheets are built, so a failure while building leaves
                // any existing file untouched.
                using (FileStream file = new FileStream(saveFile.FileName, FileMode.Create))
                {
                    hssfworkbook.Write(file);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from sheet building as well as from writing, including a
                // duplicate-key exception from GetRequestMap, and shows only the exception
                // message.
                XtraMessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Writes a fixed legend in two blocks. The "Pin Plate" header sits in row 0, followed by
        /// two plate-to-symbol rows. The "Pin Multicore" header sits in row 3, followed by three
        /// letter-to-word rows. Column A holds the first item of each pair and column B the second.
        /// </summary>
        private void CreateRemarkSheet(XSSFWorkbook workBook)
        {
            ISheet workSheet = workBook.CreateSheet("Remark");
            ICellStyle headerStyle = workBook.CreateCellStyle();
            headerStyle.FillForegroundColor = IndexedColors.Grey25Percent.Index;
            IFont font = workBook.CreateFont();
            font.Boldweight = (short)FontBoldWeight.Bold;
            headerStyle.SetFont(font);
            headerStyle.FillPattern = FillPattern.SolidForeground;
            headerStyle.Alignment = HorizontalAlignment.Center;
            headerStyle.VerticalAlignment = VerticalAlignment.Center;

            ICellStyle cellStyle = workBook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            var devRow = workSheet.CreateRow(0);
            var devCell = devRow.CreateCell(0);
            devCell.SetCellValue("Pin Plate");
            devCell.CellStyle = headerStyle;
            var devRow2 = workSheet.CreateRow(1);
            var devCell2 = devRow2.CreateCell(0);
            devCell2.SetCellValue("Gold");
            devCell2.CellStyle = cellStyle;
            var devCell22 = devRow2.CreateCell(1);
            devCell22.SetCellValue("*");
            devCell22.CellStyle = cellStyle;
            var devRow3 = workSheet.CreateRow(2);
            var devCell3 = devRow3.CreateCell(0);
            devCell3.SetCellValue("Silver");
            devCell3.CellStyle = cellStyle;
            var devCell32 = devRow3.CreateCell(1);
            devCell32.SetCellValue("@");
            devCell32.CellStyle = cellStyle;

            var devRow4 = workSheet.CreateRow(3);
            var devCell4 = devRow4.CreateCell(0);
            devCell4.SetCellValue("Pin Multicore");
            devCell4.CellStyle = headerStyle;
            var devRow5 = workSheet.CreateRow(4);
            var devCell5 = devRow5.CreateCell(0);
            devCell5.SetCellValue("T");
            devCell5.CellStyle = cellStyle;
            var devCell52 = devRow5.CreateCell(1);
            devCell52.SetCellValue("Twist");
            devCell52.CellStyle = cellStyle;
            var devRow6 = workSheet.CreateRow(5);
            var devCell6 = devRow6.CreateCell(0);
            devCell6.SetCellValue("S");
            devCell6.CellStyle = cellStyle;
            var devCell62 = devRow6.CreateCell(1);
            devCell62.SetCellValue("Shield");
            devCell62.CellStyle = cellStyle;
            var devRow7 = workSheet.CreateRow(6);
            var devCell7 = devRow7.CreateCell(0);
            devCell7.SetCellValue("C");
            devCell7.CellStyle = cellStyle;
            var devCell72 = devRow7.CreateCell(1);
            devCell72.SetCellValue("Cable");
            devCell72.CellStyle = cellStyle;
            // Each header spans columns A and B, which is why only cell 0 of rows 0 and 3 is
            // created and styled.
            CellRangeAddress addr = new CellRangeAddress(0, 0, 0, 1);
            CellRangeAddress addr2 = new CellRangeAddress(3, 3, 0, 1);
            workSheet.AddMergedRegion(addr);
            workSheet.AddMergedRegion(addr2);

           
        }

        /// <summary>
        /// Lays out a block per unit: a header row, then the unit's name and part number in columns
        /// 0–1, connectors in columns 2–3, and pins in columns 4–8. Example: a unit at row 0 with
        /// connector A (two pins) and connector B (no pins) gets its header in row 0. Connector A
        /// and its pins fill rows 1–2, and connector B fills row 3. The unit cells are merged over
        /// rows 1–3, and the next unit's header lands in row 4.
        /// </summary>
        private void CreateUnitListSheet(XSSFWorkbook workBook)
        {
            // Units and connectors both come back as UnitRequest, split by their Type field, so
            // the casts below to UnitRequest and PinRequest match the entities in each map.
            Dictionary<String, ICircuitEntity> unitRequestMap = GetRequestMap(EntityType.UNIT);
            Dictionary<String, ICircuitEntity> connectorRequestMap = GetRequestMap(EntityType.CONNECTOR);
            Dictionary<String, ICircuitEntity> pinRequestMap = GetRequestMap(EntityType.PIN);

            ISheet workSheet = workBook.CreateSheet("UnitList");
            int totalRow = 0;
            ICellStyle headerStyle = workBook.CreateCellStyle();
            headerStyle.FillForegroundColor = IndexedColors.Grey25Percent.Index;
            IFont font = workBook.CreateFont();
            font.Boldweight = (short)FontBoldWeight.Bold;
            headerStyle.SetFont(font);
            headerStyle.FillPattern = FillPattern.SolidForeground;
            headerStyle.Alignment = HorizontalAlignment.Center;
            headerStyle.VerticalAlignment = VerticalAlignment.Center;

            ICellStyle cellStyle = workBook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            foreach (var unit in unitRequestMap)
            {
                var devRow = workSheet.CreateRow(totalRow);

                // The nine-column header row is repeated at the top of every unit block rather
                // than written once for the sheet.
                for (int i = 0; i < 9; i++)
                {
                    var devCell = devRow.CreateCell(i);
                    devCell.CellStyle = headerStyle;
                    devCell.SetCellValue(GetDefaultRequestHeaderName(i)); 
                }

                var unitRequest = unit.Value as UnitRequest;
                var devRow2 = workSheet.CreateRow(totalRow + 1);
                devRow2.CreateCell(0).SetCellValue(unitRequest.Name);
                devRow2.CreateCell(1).SetCellValue(unitRequest.PartNumber);
                SetRowCellStyle(devRow2, cellStyle, 0, 1);

                // A unit with no children takes exactly two rows, its header and its data row.
                if (unitRequest.ChildIds.Count == 0)
                {
                    totalRow += 2;
                }
                else
                {
                    // Connector rows start on the unit's own data row, so the first connector
                    // shares that row.
                    int ConnectorTotalRow = totalRow + 1;
                    foreach (String connectorId in unitRequest.ChildIds.Keys)
                    {
                        int devRowNo = ConnectorTotalRow;
                        IRow devRowC = null;
                        // Rows can already exist here, for example the unit row created above, so
                        // the row is fetched before a new one is created to keep the cells already
                        // written.
                        if(workSheet.GetRow(ConnectorTotalRow) == null)
                            devRowC = workSheet.CreateRow(ConnectorTotalRow);
                        else
                            devRowC = workSheet.GetRow(ConnectorTotalRow);

                        // Child ids without a matching connector request are skipped without
                        // moving ConnectorTotalRow.
                        if (!connectorRequestMap.ContainsKey(connectorId)) 
                        {
                            continue;
                        }
                        
                        var connectorRequest = connectorRequestMap[connectorId] as UnitRequest;
                        devRowC.CreateCell(2).SetCellValue(connectorRequest.Name);
                        devRowC.CreateCell(3).SetCellValue(connectorRequest.PartNumber);
                        SetRowCellStyle(devRowC, cellStyle, 2, 3);

                        // A connector without pins still occupies one row.
                        if (connectorRequest.ChildIds.Count == 0)
                        {
                            ConnectorTotalRow++; ;
                        }
                        else
                        {
                            // Pins start on the connector's own row and each pin found takes the
                            // next row down, in ChildIds key order.
                            foreach (String pinId in connectorRequest.ChildIds.Keys)
                            {
                                if (!pinRequestMap.ContainsKey(pinId)) 
                                {
                                    continue;
                                }
                                var pinRequest = pinRequestMap[pinId] as PinRequest;
                                IRow devRowP = null;
                                if (workSheet.GetRow(devRowNo) == null)
                                    devRowP = workSheet.CreateRow(devRowNo);
                                else
                                    devRowP = workSheet.GetRow(devRowNo);

                                devRowP.CreateCell(4).SetCellValue(pinRequest.Number);
                                devRowP.CreateCell(5).SetCellValue(pinRequest.Name);
                                devRowP.CreateCell(6).SetCellValue(pinRequest.Description);
                                devRowP.CreateCell(7).SetCellValue(pinRequest.Plate);
                                devRowP.CreateCell(8).SetCellValue(pinRequest.Multicore);
                                SetRowCellStyle(devRowP, cellStyle, 4, 8);

                                devRowNo++;
                               
                            }
                            // The next connector begins just below this connector's last pin row.
                            ConnectorTotalRow = devRowNo;
                        }
                    }
                    // The unit name and part number cells are merged down over every row its
                    // connectors and pins used. Example: rows 1 to 3 merge when ConnectorTotalRow
                    // is 4. A span of fewer than two rows, which may end above its start, is
                    // neither built nor merged.
                    if (ConnectorTotalRow - 1 > totalRow + 1)
                    {
                        var cellRangeAddress = new CellRangeAddress(totalRow + 1, ConnectorTotalRow - 1, 0, 0);
                        var cellRangeAddress2 = new CellRangeAddress(totalRow + 1, ConnectorTotalRow - 1, 1, 1);
                        workSheet.AddMergedRegion(cellRangeAddress);
                        workSheet.AddMergedRegion(cellRangeAddress2);
                    }

                    // The next unit's header row starts where this unit's connector and pin rows
                    // ended.
                    totalRow = ConnectorTotalRow;
                }
            }
            // Column widths are measured after every row is written, since autosizing measures
            // only the cell content that exists at that moment.
            for (int i = 0; i < 9; i++)
            {
                workSheet.AutoSizeColumn(i);
            }
        }
        /// <summary>
        /// Writes one header row at row 0, then each wire's name and part number on consecutive
        /// rows from row 1, in the map's enumeration order. When no wires exist, the sheet holds
        /// only the header.
        /// </summary>
        private void CreateWireListSheet(XSSFWorkbook workBook)
        {
            Dictionary<String, ICircuitEntity> wireRequestMap = GetRequestMap(EntityType.WIRE);

            ISheet workSheet = workBook.CreateSheet("WireList");
            int totalRow = 0;
            ICellStyle headerStyle = workBook.CreateCellStyle();
            headerStyle.FillForegroundColor = IndexedColors.Grey25Percent.Index;
            IFont font = workBook.CreateFont();
            font.Boldweight = (short)FontBoldWeight.Bold;
            headerStyle.SetFont(font);
            headerStyle.FillPattern = FillPattern.SolidForeground;
            headerStyle.Alignment = HorizontalAlignment.Center;
            headerStyle.VerticalAlignment = VerticalAlignment.Center;

            ICellStyle cellStyle = workBook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            var devRow = workSheet.CreateRow(totalRow);

            for (int i = 0; i < 2; i++)
            {
                var devCell = devRow.CreateCell(i);
                devCell.CellStyle = headerStyle;
                devCell.SetCellValue(GetDefaultWireRequestHeaderName(i)); 
            }

            foreach (var wire in wireRequestMap)
            {

                var wireRequest = wire.Value as WireRequest;
                var devRow2 = workSheet.CreateRow(totalRow + 1);
                devRow2.CreateCell(0).SetCellValue(wireRequest.Name);
                devRow2.CreateCell(1).SetCellValue(wireRequest.PartNumber);
                SetRowCellStyle(devRow2, cellStyle, 0, 1);

                // totalRow counts the wires written so far; the next wire goes to totalRow + 1 to
                // stay below the header.
                totalRow++;        
                       
            }
            for (int i = 0; i < 2; i++)
            {
                workSheet.AutoSizeColumn(i);
            }
        }

        /// <summary>
        /// Applies the style to columns s through e inclusive. Every cell in that range must
        /// already exist, because GetCell returns null for a missing cell and the assignment would
        /// then throw.
        /// </summary>
        private void SetRowCellStyle(IRow devRow, ICellStyle style, int s, int e) 
        {
            for (int i = s; i <= e; i++)
            {
                var devCell = devRow.GetCell(i);
                devCell.CellStyle = style;
            }
        }

        /// <summary>
        /// Maps a column index from 0 to 8 to its header text, matching the column layout used in
        /// CreateUnitListSheet. Any other index yields an empty string.
        /// </summary>
        private String GetDefaultRequestHeaderName(int i)
        {
            switch (i)
            {
                case 0:return "Unit Name";
                case 1:return "Unit PartNumber";
                case 2:return "Connector Name";
                case 3:return "Connector PartNumber";
                case 4:return "Pin Number";
                case 5:return "Pin Name";
                case 6:return "Pin Description";
                case 7:return "Pin Plate";
                case 8:return "Pin Multicore";
                default: break;
            }
            return String.Empty;
        }
        /// <summary>
        /// Maps index 0 or 1 to a wire column header. Any other index yields an empty string.
        /// </summary>
        private String GetDefaultWireRequestHeaderName(int i)
        {
            switch (i)
            {
                case 0: return "Wire Name";
                case 1: return "Wire PartNumber";
                default: break;
            }
            return String.Empty;
        }


        /// <summary>
        /// Collects request entities of one kind, keyed by entity Id. UNIT and CONNECTOR match
        /// UnitRequest objects whose Type equals the enum's integer value. PIN matches PinRequest
        /// objects, and WIRE matches WireRequest objects.
        /// </summary>
        private Dictionary<String, ICircuitEntity> GetRequestMap(EntityType type) 
        {

            var map = new Dictionary<String, ICircuitEntity>();

            String cable = AccessConfigService.AccessConfiguration.ActiveModule;

            // 单元申请书
            EntityManager mgr = _design.CDocument.UnitRequestMgr;
            // With no request manager the map is empty. The UnitList sheet then has no rows at
            // all, and the WireList sheet has only its header.
            if (mgr == null)
                return map;
            var entities = mgr.Entities;
            foreach (var entity in entities.Values)
            {
                if(type == EntityType.UNIT || type == EntityType.CONNECTOR) {
                    if (entity is UnitRequest) {
                        var un = entity as UnitRequest;
                        if (un.Type == (int)type)
                            map.Add(entity.Id, entity);
                    }

                }

                if (type == EntityType.PIN)
                {
                    if (entity is PinRequest)
                        map.Add(entity.Id, entity);
                }
                
                if (type == EntityType.WIRE)
                {
                    // Dictionary.Add throws on a repeated Id, and that exception ends the export
                    // through the catch in ExportRequest.
                    if (entity is WireRequest)
                        map.Add(entity.Id, entity);
                }
            }                    
            return map;
        }       
    }
}
