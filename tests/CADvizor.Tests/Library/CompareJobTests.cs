/*
 * Runs the library tool's compare panel end to end. It writes three small Excel workbooks to a
 * temporary folder and imports a before and an after wire list through the validation form. It
 * then reads the part comparison grid, exports the result and opens the exported workbook to find
 * the changed value. The validation form is answered by a callback registered before the import
 * click, because the form is shown during that click.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Gui.Compare;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Library
{
    /// <summary>
    /// The collection attribute groups this class with the other tests of ServerStandIn.Collection,
    /// and xUnit runs the tests of one collection one after another, never in parallel.
    /// </summary>
    [Collection(ServerStandIn.Collection)]
    public class CompareJobTests
    {
        // Compare two Excel lists: the library tool's Compare tile; a Before and an After
        // wire list imported (a connector list as After is refused: different forms) show the
        // changed wire only in the part comparison, and the result is exported to Excel.
        [Fact]
        public void ChangedWireIsFoundAndExported()
        {
            // A randomly named folder under the temp path keeps these workbooks apart from other
            // runs; the finally block removes it with everything in it.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The columns of the wire form the Compare tab's "Download form" writes.
            const string wires = "Harness,Wire,Sq,Col,Mat,F_Connector,F_Pin,F_Plating,T_Connector,T_Pin,T_Plating,Option";
            string before = Sheet(dir, "before", wires, "H1,W1,0.5,RD,AVSS,X1,1,Sn,X2,1,Sn,", "H1,W2,0.85,BK,AVSS,X1,2,Sn,X2,2,Sn,");
            // After differs from before only in W2's Sq, where 0.85 becomes 1.25, so the part
            // comparison must show exactly the two W2 rows.
            string after = Sheet(dir, "after", wires, "H1,W1,0.5,RD,AVSS,X1,1,Sn,X2,1,Sn,", "H1,W2,1.25,BK,AVSS,X1,2,Sn,X2,2,Sn,");
            // The connector sheet has columns unlike the wire sheets; it is offered as After first
            // so that it gets refused.
            string connectors = Sheet(dir, "connectors", "Harness,Name,PartNumber,Series,CustomerNumber", "H1,X1,P-1,S,C"), result = Path.Combine(dir, "result.xlsx");
            try
            {
                using (var tool = new LibraryTool())
                {
                    tool.Tile("tile_btn_Compare");
                    var compare = LibraryTool.All(tool.Window).OfType<HPnlCompare>().Single();
                    string refused = null;
                    // The callback fills the form twice. First it uses the connector list as After
                    // and captures the refusal notice; then it uses the real after list and
                    // presses OK a second time.
                    ServerStandIn.WhenShown<HValidationForm>(f =>
                    {
                        f.Controls.Find("te_before", true).Single().Text = before;
                        f.Controls.Find("te_after", true).Single().Text = connectors;
                        // The notice hook is armed before the click so that the message shown by
                        // the refused OK is caught; calling notice afterwards returns its text.
                        var notice = LibraryTool.WhenNoticed();
                        var ok = (SimpleButton)f.Controls.Find("btn_ok", true).Single();
                        ok.PerformClick();
                        refused = notice();
                        f.Controls.Find("te_after", true).Single().Text = after;
                        ok.PerformClick();
                    });
                    Click(compare, "navButton_Import_Excel");
                    Assert.Contains("different forms", refused);

                    var part = Field<GridView>(compare, "gv_result_Part");
                    // Each row is read as Wire and Sq joined by a space. The expected pair
                    // therefore shows both the old and the new cross section of W2, with no row
                    // for the unchanged W1.
                    Assert.Equal(new[] { "W2 0.85", "W2 1.25" }, Enumerable.Range(0, part.RowCount).Select(i => part.GetRowCellValue(i, "Wire") + " " + part.GetRowCellValue(i, "Sq")));
                    // The file dialog opened by the export is answered with the result path before
                    // the click.
                    LibraryTool.WhenFileAsked(result);
                    Click(compare, "navButton_Export_Result");
                }
                IWorkbook book;
                using (var fs = File.OpenRead(result)) book = new XSSFWorkbook(fs);
                // The export is expected to hold three sheets, and at least one of them must carry
                // the new value 1.25 in a cell.
                Assert.Equal(3, book.NumberOfSheets);
                // LastRowNum is zero-based, hence the + 1. Rows that were never written come back
                // null and are skipped.
                Assert.Contains(Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetAt), s => Enumerable.Range(0, s.LastRowNum + 1).Select(s.GetRow).Any(r => r != null && r.Cells.Any(c => c.ToString() == "1.25")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Writes each comma-separated row as text cells into a one-sheet workbook named name.xlsx
        /// in dir and returns its path. An empty field after a trailing comma still becomes an
        /// empty cell, because Split keeps it.
        /// </summary>
        private static string Sheet(string dir, string name, params string[] rows)
        {
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet(name);
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                var cells = rows[r].Split(',');
                for (int c = 0; c < cells.Length; c++) row.CreateCell(c).SetCellValue(cells[c]);
            }
            string path = Path.Combine(dir, name + ".xlsx");
            using (var fs = File.Create(path)) book.Write(fs);
            return path;
        }

        /// <summary>
        /// The NavButton click is raised by calling NavElement's non-public RaiseElementClick
        /// through reflection, so the panel's click handlers run without a mouse.
        /// </summary>
        private static void Click(HPnlCompare compare, string button)
        {
            var nav = Field<NavButton>(compare, button);
            typeof(NavElement).GetMethod("RaiseElementClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(nav, new object[] { new NavElementEventArgs(nav) });
        }
    }
}
