using System.Data;
using System.IO;
using System.Linq;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Report.Compare;
using CircuitDesignPresentor.Helper;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using WiringSystem.Presentor.Helper;
using Xunit;

namespace CADvizor.Tests.Reports
{
    // The spreadsheets the 010 ExcelUploader reads: the wire code table (two header rows, the code
    // in the first column, a mixed-case colour split at its capitals) and the BOM that the BOM
    // compare reads (one header row; a row without a first cell is skipped, a missing row ends it).
    public class ExcelUploadTests
    {
        // The wire code table's column names are the program's captions.
        public ExcelUploadTests() => EnglishCaptions.Install();

        private static string Sheet(params string[][] rows) => Sheet(new XSSFWorkbook(), ".xlsx", rows);

        private static string Sheet(NPOI.SS.UserModel.IWorkbook wb, string extension, params string[][] rows)
        {
            var sheet = wb.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write)) wb.Write(fs);
            return path;
        }

        [Fact]
        public void WireCodeSheetFillsTheTableAndSplitsColours()
        {
            string path = Sheet(
                new[] { "Wire codes" },
                new[] { "Code", "Description", "Unit", "Material", "CSA", "Color", "Min OD", "Max OD" },
                new[] { "W01", "Signal", "M", "AVSS", "0.5", "BrW", "1.2", "1.4" },
                new[] { "W02", "Power", "M", "CAVS", "2.0", "B", "2.0", "2.4" });

            DataTable table = ExcelUploader.UploadExcelAboutWireCode(path);
            File.Delete(path);

            Assert.Equal(2, table.Rows.Count);
            DataRow first = table.Rows[0];
            Assert.Equal("W01", first[CodeCol.WireCode]);
            Assert.Equal("Signal", first[CommonCol.Description]);
            Assert.Equal("AVSS", first[CommonCol.Material]);
            Assert.Equal("0.5", first[CommonCol.CSA]);
            Assert.Equal("Br,W", first[CommonCol.Color]);
            Assert.Equal("1.4", first[CommonCol.MaxOutSideDiameter]);
            Assert.Equal("B", table.Rows[1][CommonCol.Color]);
        }

        [Fact]
        public void WireCodeSheetInTheOldFormatWithAnUpperCaseExtensionIsRead()
        {
            string path = Sheet(new HSSFWorkbook(), ".XLS", new[] { "Wire codes" }, new[] { "Code" }, new[] { "W01", "Signal" });

            DataTable table = ExcelUploader.UploadExcelAboutWireCode(path);
            File.Delete(path);

            Assert.Equal("W01", Assert.Single(table.Rows.Cast<DataRow>())[CodeCol.WireCode]);
            Assert.Equal("Signal", table.Rows[0][CommonCol.Description]);
        }

        [Fact]
        public void BomCompareReadsTheSourceBomRows()
        {
            string path = Sheet(
                new[] { "Part number", "Description", "Manufacturer", "Qty", "Unit" },
                new[] { "P-100", "Housing 4P", "ACME", "2", "EA" },
                new[] { null, "no part number" },
                new[] { "P-200", "Terminal", "ACME", "8", "EA" });

            var boms = new CompareBomProcessor(path, null).GetSrcData();
            File.Delete(path);

            Assert.Equal(new[] { "P-100", "P-200" }, boms.ConvertAll(b => b.PartNumber).ToArray());
            Assert.Equal("8", boms[1].Qty);
            Assert.Equal("Housing 4P", boms[0].Description);
            Assert.Null(new CompareBomProcessor("", null).GetSrcData());
        }

        [Fact]
        public void HarnessSheetWithHeadersFromColumnBReadsEachValueUnderItsHeader()
        {
            // The harness program's reader (053 FBDHelper), on a sheet whose first column is empty.
            string path = Sheet(
                new[] { null, "Jig", "Qty" },
                new[] { null, "IP-09", "2" });

            DataTable table = FBDHelper.GetDataTableInExcelByFilename(path);
            File.Delete(path);

            Assert.Equal(1, table.Rows.Count);
            Assert.Equal("IP-09", table.Rows[0]["Jig"]);
            Assert.Equal("2", table.Rows[0]["Qty"]);
        }

        // The 053 all-sheets reader: a header with a blank cell between filled ones gives one
        // column per filled header cell, each filled from its own sheet column.
        [Fact]
        public void AllSheetsReaderKeepsTheColumnsBesideABlankHeaderCell()
        {
            string path = Sheet(
                new[] { "Code", null, "Unit" },
                new[] { "W01", "Signal", "M" });

            var tables = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(path);
            File.Delete(path);

            DataTable table = tables["Sheet1"];
            Assert.Equal(new[] { "Code", "Unit" }, table.Columns.Cast<DataColumn>().Select(c => c.Caption));
            Assert.Equal(new object[] { "W01", "M" }, table.Rows[0].ItemArray);
        }
    }
}
