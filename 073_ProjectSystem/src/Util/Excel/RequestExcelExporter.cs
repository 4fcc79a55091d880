/*
 * Writes the design's unit requests to an Excel workbook at a path chosen through a save dialog.
 * ExportExcelRequest asks for the file name. ExportRequest then builds an XSSF workbook with a
 * UnitList sheet, filled from the design's unit request manager via GetRequestMap, and a fixed
 * Remark legend sheet, and writes it to that path. The unit list nests pins under connectors under
 * units, one block per unit, each block starting with its own header row. Only _design, set in the
 * constructor, is shared between calls; each export builds a fresh workbook.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.Request;
using DevExpress.XtraEditors;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ProjectSystem.Util.Excel
{
    public class RequestExcelExporter
    {
        /// <summary>
        /// Design whose name seeds the suggested file name and whose UnitRequestMgr supplies the
        /// rows.
        /// </summary>
        private ICircuitDesign _design;
        public RequestExcelExporter(ICircuitDesign design)
        {
            _design = design;
        }

        /// <summary>
        /// Returns false only when the save dialog is not confirmed with OK. Once it is confirmed
        /// the result is true, because errors during writing are shown inside ExportRequest and not
        /// passed back.
        /// </summary>
        public bool ExportExcelRequest()
        {
            string appender = "_UnitRequest_";
            string strTime = System.DateTime.Now.ToString("yyMMdd");
            // The suggested name joins the design name, _UnitRequest_ and a six-digit
            // year-month-day stamp, e.g. a design named Main gives Main_UnitRequest_ followed by
            // those six digits and .xlsx.
            var saveFile = new SaveFileDialog()
            {
                Title = "Excel file save",
                FileName = _design.Name + appender + strTime + ".xlsx",
                DefaultExt = "xlsx",
                Filter = "Excel Files (*.xlsx)|*.xlsx|Excel Files (*.xls)|*.xls"
            };

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                ExportRequest(saveFile);
            }
            else
            {
                return false;
            }

            return true;
        }

        private void ExportRequest(SaveFileDialog saveFile)
        {
            try
            {
                XSSFWorkbook workBook = new XSSFWorkbook();
                // UnitList is created before Remark, so it is the first sheet in the saved
                // workbook.
                CreateUnitListSheet(workBook);
                CreateRemarkSheet(workBook);

                // FileMode.Create replaces any existing file at the chosen path; nothing is
                // written until both sheets are complete.
                using (FileStream fs = new FileStream(saveFile.FileName, FileMode.Create))
                {
                    workBook.Write(fs);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from building or writing the workbook is shown in a message box
                // and goes no further.
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds a static legend. Rows 0 and 3 are grey bold headings merged over columns 0 and 1.
        /// Rows 1 and 2 pair each plate name with its symbol, and rows 4 to 6 pair each multicore
        /// letter with its word.
        /// </summary>
        private void CreateRemarkSheet(XSSFWorkbook workBook)
        {
            ISheet sheet = workBook.CreateSheet("Remark");

            // Heading style with the same grey solid fill, bold font and centering as the UnitList
            // header style.
            ICellStyle cellStylePlate = workBook.CreateCellStyle();
            cellStylePlate.FillForegroundColor = IndexedColors.Grey25Percent.Index;
            IFont plateFont = workBook.CreateFont();
            plateFont.Boldweight = (short)FontBoldWeight.Bold;
            cellStylePlate.SetFont(plateFont);
            cellStylePlate.FillPattern = FillPattern.SolidForeground;
            cellStylePlate.Alignment = HorizontalAlignment.Center;
            cellStylePlate.VerticalAlignment = VerticalAlignment.Center;

            ICellStyle cellStyle = workBook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            IRow row = sheet.CreateRow(0);
            ICell pinPlateCell = row.CreateCell(0);
            pinPlateCell.SetCellValue("Pin Plate");
            pinPlateCell.CellStyle = cellStylePlate;

            IRow gold = sheet.CreateRow(1);
            ICell goldCell = gold.CreateCell(0);
            goldCell.SetCellValue("Gold");
            goldCell.CellStyle = cellStyle;
            ICell goldCellValue = gold.CreateCell(1);
            goldCellValue.SetCellValue("*");
            goldCellValue.CellStyle = cellStyle;
            IRow sliver = sheet.CreateRow(2);
            ICell sliverCell = sliver.CreateCell(0);
            sliverCell.SetCellValue("Silver");
            sliverCell.CellStyle = cellStyle;
            ICell sliverCellValue = sliver.CreateCell(1);
            sliverCellValue.SetCellValue("@");
            sliverCellValue.CellStyle = cellStyle;

            IRow multcore = sheet.CreateRow(3);
            ICell mulitcorePlateCell = multcore.CreateCell(0);
            mulitcorePlateCell.SetCellValue("Pin Multicore");
            mulitcorePlateCell.CellStyle = cellStylePlate;

            IRow twist = sheet.CreateRow(4);
            ICell twistCell = twist.CreateCell(0);
            twistCell.SetCellValue("T");
            twistCell.CellStyle = cellStyle;
            ICell twistCellValue = twist.CreateCell(1);
            twistCellValue.SetCellValue("Twist");
            twistCellValue.CellStyle = cellStyle;
            IRow shield = sheet.CreateRow(5);
            ICell sheildCell = shield.CreateCell(0);
            sheildCell.SetCellValue("S");
            sheildCell.CellStyle = cellStyle;
            ICell sheildCellValue = shield.CreateCell(1);
            sheildCellValue.SetCellValue("Shield");
            sheildCellValue.CellStyle = cellStyle;
            IRow cable = sheet.CreateRow(6);
            ICell cableCell = cable.CreateCell(0);
            cableCell.SetCellValue("C");
            cableCell.CellStyle = cellStyle;
            ICell cableCellValue = cable.CreateCell(1);
            cableCellValue.SetCellValue("Cable");
            cableCellValue.CellStyle = cellStyle;

            // Each range covers columns 0 to 1 of a single row, so both headings are centered
            // across the two legend columns.
            CellRangeAddress pinPlateRange = new CellRangeAddress(0, 0, 0, 1);
            CellRangeAddress pinMulticoreRange = new CellRangeAddress(3, 3, 0, 1);
            sheet.AddMergedRegion(pinPlateRange);
            sheet.AddMergedRegion(pinMulticoreRange);
        }

        /// <summary>
        /// Each unit becomes a block: a header row, then the unit row, with the unit name and part
        /// number in columns 0 and 1. Connectors start on the unit row and fill columns 2 and 3.
        /// Each connector's pins start on that connector's row, one pin per row in columns 4 to 8.
        /// firstRow always holds the row where the next block's header goes.
        /// </summary>
        private void CreateUnitListSheet(XSSFWorkbook workBook)
        {
            // All three maps are keyed by entity Id: a unit's ChildIds keys are looked up among
            // the connectors, and a connector's ChildIds keys among the pins.
            Dictionary<string, ICircuitEntity> unitMap = GetRequestMap(CircuitDesignPackage.EntityType.UNIT);
            Dictionary<string, ICircuitEntity> connectorMap = GetRequestMap(CircuitDesignPackage.EntityType.CONNECTOR);
            Dictionary<string, ICircuitEntity> pinMap = GetRequestMap(CircuitDesignPackage.EntityType.PIN);

            ISheet sheet = workBook.CreateSheet("UnitList");
            int firstRow = 0;

            ICellStyle headerStyle = workBook.CreateCellStyle();
            headerStyle.FillForegroundColor = IndexedColors.Grey25Percent.Index;
            IFont headerFont = workBook.CreateFont();
            headerFont.Boldweight = (short)FontBoldWeight.Bold;
            headerStyle.SetFont(headerFont);
            headerStyle.FillPattern = FillPattern.SolidForeground;
            headerStyle.Alignment = HorizontalAlignment.Center;
            headerStyle.VerticalAlignment = VerticalAlignment.Center;

            ICellStyle cellStyle = workBook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            foreach (KeyValuePair<string, ICircuitEntity> unitPair in unitMap)
            {
                IRow header = sheet.CreateRow(firstRow);
                // Nine header cells, columns 0 to 8, matching the captions
                // GetDefaultRequestHeaderName defines.
                for (int headerIndex = 0; headerIndex < 9; headerIndex++)
                {
                    ICell headCell = header.CreateCell(headerIndex);
                    headCell.CellStyle = headerStyle;
                    headCell.SetCellValue(GetDefaultRequestHeaderName(headerIndex));
                }

                // GetRequestMap puts only UnitRequest entities into the unit and connector maps,
                // so this cast and the connector cast below give non-null values.
                UnitRequest unitEntity = unitPair.Value as UnitRequest;

                IRow unitRow = sheet.CreateRow(firstRow + 1);
                unitRow.CreateCell(0).SetCellValue(unitEntity.Name);
                unitRow.CreateCell(1).SetCellValue(unitEntity.PartNumber);
                SetRowCellStyle(unitRow, cellStyle, 0, 1);

                // A unit without connectors uses only its header and unit row, so the next block
                // starts two rows down.
                if (unitEntity.ChildIds.Count == 0)
                {
                    firstRow += 2;
                }
                else
                {
                    // Connector rows start on the unit row. For example, with firstRow 0 and
                    // connectors A with three pins and B with none: A goes on row 1 with pins on
                    // rows 1 to 3 and cCurrentRow becomes 4; B goes on row 4 and cCurrentRow
                    // becomes 5, so the next header lands on row 5.
                    int cCurrentRow = firstRow + 1;

                    foreach (string cId in unitEntity.ChildIds.Keys)
                    {
                        int pinCurrentRow = cCurrentRow;

                        IRow cRow = null;
                        // The row may already exist from the unit row, so it is fetched rather
                        // than created again, which keeps the cells already written there.
                        if (sheet.GetRow(cCurrentRow) == null) cRow = sheet.CreateRow(cCurrentRow);
                        else cRow = sheet.GetRow(cCurrentRow);

                        // Child ids with no matching connector request are skipped without moving
                        // to a new row.
                        if (!connectorMap.ContainsKey(cId))
                            continue;

                        UnitRequest cEntity = connectorMap[cId] as UnitRequest;
                        cRow.CreateCell(2).SetCellValue(cEntity.Name);
                        cRow.CreateCell(3).SetCellValue(cEntity.PartNumber);
                        SetRowCellStyle(cRow, cellStyle, 2, 3);

                        if (cEntity.ChildIds.Count == 0)
                        {
                            // A connector with no pins takes one row.
                            cCurrentRow++;
                        }
                        else
                        {
                            foreach (string pinId in cEntity.ChildIds.Keys)
                            {
                                // Pin ids missing from pinMap are skipped without using a row.
                                if (!pinMap.ContainsKey(pinId))
                                    continue;

                                PinRequest pinEntity = pinMap[pinId] as PinRequest;

                                IRow pinRow = null;
                                if (sheet.GetRow(pinCurrentRow) == null) pinRow = sheet.CreateRow(pinCurrentRow);
                                else pinRow = sheet.GetRow(pinCurrentRow);

                                pinRow.CreateCell(4).SetCellValue(pinEntity.Number);
                                pinRow.CreateCell(5).SetCellValue(pinEntity.Name);
                                pinRow.CreateCell(6).SetCellValue(pinEntity.Description);
                                pinRow.CreateCell(7).SetCellValue(pinEntity.Plate);
                                pinRow.CreateCell(8).SetCellValue(pinEntity.Multicore);
                                SetRowCellStyle(pinRow, cellStyle, 4, 8);

                                pinCurrentRow++;
                            }

                            // The next connector starts on the row below this connector's last
                            // pin.
                            cCurrentRow = pinCurrentRow;
                        }
                    }

                    // Spans the rows from the unit row to the last row used, e.g. firstRow 0 with
                    // connectors using rows 1 to 4 gives rows 1 to 4. A span of fewer than two
                    // rows, which may end above its start, is neither built nor merged.
                    if (cCurrentRow - 1 > firstRow + 1)
                    {
                        // Only the unit name and part number columns are merged; connector cells
                        // are not merged over their pin rows.
                        CellRangeAddress unitRange = new CellRangeAddress(firstRow + 1, cCurrentRow - 1, 0, 0);
                        CellRangeAddress cRange = new CellRangeAddress(firstRow + 1, cCurrentRow - 1, 1, 1);
                        sheet.AddMergedRegion(unitRange);
                        sheet.AddMergedRegion(cRange);
                    }
                    // The next unit's header goes on the first row after this block.
                    firstRow = cCurrentRow;
                }
            }

            // Columns are auto-sized after all blocks are written, so each of the nine widths fits
            // the longest value in that column.
            for (int colIndex = 0; colIndex < 9; colIndex++)
            {
                sheet.AutoSizeColumn(colIndex);
            }
        }
        
        /// <summary>
        /// Applies style to cells s through e inclusive. Every cell in that range must already
        /// exist, because GetCell is used without a null check; each caller creates those cells
        /// just before the call.
        /// </summary>
        private void SetRowCellStyle(IRow devRow, ICellStyle style, int s, int e)
        {
            for (int i = s; i <= e; i++)
            {
                ICell cell = devRow.GetCell(i);
                cell.CellStyle = style;
            }
        }

        /// <summary>
        /// Maps column indexes 0 to 8 to header captions; any other index gives an empty string.
        /// </summary>
        private string GetDefaultRequestHeaderName(int i)
        {
            if (i == 0) return ("Unit Name");
            else if (i == 1) return ("Unit PartNumber");
            else if (i == 2) return ("Connector Name");
            else if (i == 3) return ("Connector PartNumber");
            else if (i == 4) return ("Pin Number");
            else if (i == 5) return ("Pin Name");
            else if (i == 6) return ("Pin Description");
            else if (i == 7) return ("Pin Plate");
            else if (i == 8) return ("Pin Multicore");
            else return string.Empty;
        }

        /// <summary>
        /// Collects requests of one kind from the design's UnitRequestMgr, keyed by entity Id. UNIT
        /// and CONNECTOR select UnitRequest entities whose Type equals that enum value as an int.
        /// PIN selects every PinRequest. Any other type, or a null manager, gives an empty map.
        /// </summary>
        private Dictionary<string, ICircuitEntity> GetRequestMap(CircuitDesignPackage.EntityType type)
        {
            Dictionary<string, ICircuitEntity> requestMap = new Dictionary<string, ICircuitEntity>();
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            EntityManager mgr = _design.CDocument.UnitRequestMgr;
            if (mgr == null) return requestMap;

            Dictionary<string, ICircuitEntity> unitRequestMap = mgr.Entities;
            foreach (ICircuitEntity entity in unitRequestMap.Values)
            {
                if (type == EntityType.UNIT || type == EntityType.CONNECTOR)
                {
                    if (entity is UnitRequest)
                    {
                        UnitRequest unitEntity = entity as UnitRequest;
                        if (unitEntity.Type == (int)type)
                            requestMap.Add(entity.Id, entity);
                    }
                }

                if (type == EntityType.PIN)
                {
                    if (entity is PinRequest)
                        requestMap.Add(entity.Id, entity);
                }
            }

            return requestMap;
        }
    }    
}
