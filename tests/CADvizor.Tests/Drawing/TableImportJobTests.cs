using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CADvizor.Tests.Projects;
using Xunit;

namespace CADvizor.Tests.Drawing
{
    [Collection(ServerStandIn.Collection)]
    public class TableImportJobTests
    {
        public TableImportJobTests(ServerStandIn servers) { }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // Insert and edit tables, or import a table from Excel: the ribbon's table item
        // (Ctrl+T) asks for rows and columns, then two clicks on the canvas drag out the table,
        // which is there after a save and a reopen; zero rows keep the dialog open.
        [Fact]
        public void TableIsInsertedWithTwoClicks()
        {
            using (var open = new OpenDiagram("Drawing table"))
            {
                bool keptOpen = false;
                Output.PrintJobTests.WhenShown("InsertTableDialog", f =>
                {
                    var ok = Field<DevExpress.XtraEditors.SimpleButton>(f, "BtnOk");
                    Field<DevExpress.XtraEditors.SpinEdit>(f, "SpinEditRow").Value = 0;
                    Field<DevExpress.XtraEditors.SpinEdit>(f, "SpinEditCol").Value = 2;
                    ProjectJobTests.Answer(DialogResult.OK);
                    ok.PerformClick();
                    keptOpen = f.Visible && f.DialogResult == DialogResult.None;
                    Field<DevExpress.XtraEditors.SpinEdit>(f, "SpinEditRow").Value = 3;
                    ok.PerformClick();
                });
                open.Click("bar_btn_add_table");
                Assert.True(keptOpen);
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 300, 200);
                open.Mouse("Down", 300, 200);
                open.SaveAndReopen();
                var table = Assert.Single(open.Cad.FigureContainer.AllFigures.OfType<global::ZenbeNex.TableFigure>());
                // A line above each row and one below the last; likewise for the columns.
                Assert.Equal(4, table.TableInfos.Count(i => i.TableCatg == global::ZenbeNex.TableCatg.Row));
                Assert.Equal(3, table.TableInfos.Count(i => i.TableCatg == global::ZenbeNex.TableCatg.Col));
            }
        }

        // A table from Excel: a copied row whose empty middle cell the clipboard's XML
        // Spreadsheet format leaves out (the cell after it names its column, ss:Index) is pasted
        // with the ribbon's paste item and placed with two clicks; each value keeps its column.
        [Fact]
        public void ExcelRowWithAnEmptyCellKeepsItsColumns()
        {
            string xml = "<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\""
                + " xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Styles><Style ss:ID=\"Default\"/></Styles>"
                + "<Worksheet ss:Name=\"Sheet1\"><Table><Row><Cell><Data ss:Type=\"String\">A</Data></Cell>"
                + "<Cell ss:Index=\"3\"><Data ss:Type=\"String\">C</Data></Cell></Row></Table></Worksheet></Workbook>\0";
            using (var open = new OpenDiagram("Drawing table Excel"))
            {
                var data = new DataObject();
                data.SetData("XML Spreadsheet", new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
                Clipboard.SetDataObject(data);
                open.Click("bar_btn_paste");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 300, 200);
                open.Mouse("Down", 300, 200);
                var table = Assert.Single(open.Cad.FigureContainer.AllFigures.OfType<global::ZenbeNex.TableFigure>());
                Assert.Equal(4, table.TableInfos.Count(i => i.TableCatg == global::ZenbeNex.TableCatg.Col));
                // Each cell text is tagged TABLE;table;row;column.
                var cells = open.Cad.FigureContainer.AllFigures.Where(f => (f.Tag as string)?.StartsWith("TABLE;") == true)
                    .ToDictionary(f => ((global::ZenbeNex.Kernel.IText)f).Text, f => (string)f.Tag);
                Assert.EndsWith(";0;0", cells["A"]);
                Assert.EndsWith(";0;2", cells["C"]);
            }
        }

        // Import DXF/DWG geometry into the current drawing: the ribbon's DWG/DXF import item
        // asks for the file; the line read from the DXF file hangs on the cursor until a click
        // places it, and it is there after a save and a reopen; a DWG file is refused.
        [Fact]
        public void DxfLineIsImportedWithAClick()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "drw-j51");
            System.IO.Directory.CreateDirectory(dir);
            string dxf = System.IO.Path.Combine(dir, "part.dxf"), dwg = System.IO.Path.Combine(dir, "part.dwg");
            System.IO.File.WriteAllText(dxf, string.Join("\n", "0", "SECTION", "2", "ENTITIES", "0", "LINE", "8", "0",
                "10", "0", "20", "0", "30", "0", "11", "50", "21", "20", "31", "0", "0", "ENDSEC", "0", "EOF") + "\n");
            System.IO.File.WriteAllText(dwg, "AC1018");
            using (var open = new OpenDiagram("Drawing DXF"))
            {
                int before = open.Cad.FigureContainer.TotalFigures;
                Library.LibraryTool.WhenFileAsked(dwg);
                var refused = Assert.Throws<System.NotSupportedException>(() => open.Click("bar_btn_import_dwg_dxf"));
                Assert.Contains("DWG", refused.Message);
                Library.LibraryTool.WhenFileAsked(dxf);
                open.Click("bar_btn_import_dwg_dxf");
                open.Mouse("Move", 200, 300);
                open.Mouse("Down", 200, 300);
                Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
                open.SaveAndReopen();
                Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
            }
        }
    }
}
