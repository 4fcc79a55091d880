using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADVizorMain;
using CADvizor.Tests.Network;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MongoDB.Bson;
using MongoDB.Driver;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Tray
{
    // Man-hours and BOMs: the screens of the tray's Cost window after kim's login,
    // run on small Excel files made here.
    [Collection(ServerStandIn.Collection)]
    public class ManHourBomJobTests
    {
        // A crimping plant kept in the man-hour library (8 working hours, 50 plain duplex
        // crimps an hour) gives the machines a sublist's part number needs: two duplex circuits,
        // 200 a day, one machine. The calculation asks for the plant first.
        [Fact]
        public void CrimpManHoursUseThePlantOfTheLibrary()
        {
            InTempDir(dir =>
            {
                string sublist = Path.Combine(dir, "P-100-SUB.xls");
                Book(new HSSFWorkbook(), sublist, "SUB",
                    new[] { "subno", "cir_no", "w_name", "sq", "color", "ftml", "ttml", "l_c_loc", "r_c_loc", "l_c_id", "r_c_id" },
                    new[] { "1", "1", "AVSS", "0.5", "B", "T-1", "T-2", "C1", "C2", "CN-1", "CN-2" },
                    new[] { "2", "2", "AVSS", "0.5", "R", "T-1", "T-2", "C1", "C2", "CN-1", "CN-2" });

                HarnessStore.InWindow(ModuleNames.Cost, window =>
                {
                    var library = Open<ManHourLibraries>(window, "btnMan-hourlibraries");
                    var places = AddPlant(library, "Plant 1");
                    ((GridView)places.MainView).SetRowCellValue(0, "OfficeHour", 8);
                    ((GridView)Field<GridControl>(library, "gridControlUPH").MainView).SetRowCellValue(0, "2", 50);
                    var saved = Library.LibraryTool.WhenNoticed();
                    Field<BarButtonItem>(library, "barButtonItem_Save").PerformClick();
                    Assert.Equal("저장 완료", saved());
                    library.Close();

                    var calculation = Open<ManHourForTalrimexCAD>(window, "btnCrimpman-hoursfromsublists");
                    Library.LibraryTool.WhenFileAsked(sublist);
                    Field<SimpleButton>(calculation, "simpleButtonAdd").PerformClick();
                    ((GridView)Field<GridControl>(calculation, "gridControlPartList").MainView).SetRowCellValue(0, "planD", 200);
                    var refused = Library.LibraryTool.WhenNoticed();
                    Field<SimpleButton>(calculation, "simpleButtonOK").PerformClick();
                    Assert.Equal("가공 작업장을 선택하세요.", refused());
                    Field<ComboBoxEdit>(calculation, "tx_CPlant").Text = "Plant 1";
                    Field<SimpleButton>(calculation, "simpleButtonOK").PerformClick();

                    var result = Application.OpenForms.OfType<ManHourResultFormCrimp>().Single(f => f.Visible);
                    try
                    {
                        var rows = ((DataTable)Field<GridControl>(result, "gridControlEquipDetail").DataSource).Rows.Cast<DataRow>();
                        // Per unit, per day, machines: 2 crimps a unit, 400 a day, 400 / (8 x 50).
                        Assert.Equal(new[] { "작업 UPH   50", "소요원수 P-100 400 2", "일 생산본수 P-100 400 400", "필요설비 P-100 400 1" },
                            rows.Select(r => r["Category"] + " " + r["PartNumber"] + " " + r["Work_D"] + " " + r["CrimpNormalDuplex"]));
                    }
                    finally
                    {
                        result.Dispose();
                    }
                });
            });
        }

        // A rate cleared in the man-hour library's UPH grid is saved as 0.
        [Fact]
        public void LibrarySavesAClearedUphRateAsZero()
        {
            HarnessStore.InWindow(ModuleNames.Cost, window =>
            {
                var library = Open<ManHourLibraries>(window, "btnMan-hourlibraries");
                try
                {
                    AddPlant(library, "Plant 2");
                    var uph = (GridView)Field<GridControl>(library, "gridControlUPH").MainView;
                    uph.SetRowCellValue(uph.RowCount - 1, "2", 50);
                    uph.SetRowCellValue(uph.RowCount - 1, "3", DBNull.Value);
                    var saved = Library.LibraryTool.WhenNoticed();
                    Field<BarButtonItem>(library, "barButtonItem_Save").PerformClick();
                    Assert.Equal("저장 완료", saved());
                    var stored = HarnessAppSettings.ManHourManagerDB.Items<ManHourUphDataPool>().Single(p => p.Place.Name == "Plant 2").UPHinfoMap;
                    Assert.Equal((50d, 0d), (stored.CrimpNormalDuplex, stored.CrimpNormalDuplexMs));
                }
                finally
                {
                    // The plant is taken out of the shared store again, so the crimping test's plant stays the
                    // library's only one.
                    foreach (var p in HarnessAppSettings.ManHourManagerDB.Items<ManHourUphDataPool>().Where(p => p.Place.Name == "Plant 2"))
                        HarnessAppSettings.ManHourManagerDB.Delete<ManHourUphDataPool>(p.Id);
                    library.Close();
                }
            });
        }

        // A standard time typed as text stops the library's save before anything stored is
        // cleared, so the stored standard times stay as they were.
        [Fact]
        public void LibrarySaveWithATextStandardTimeKeepsTheStoredOnes()
        {
            HarnessStore.InWindow(ModuleNames.Cost, window =>
            {
                var st = new STInfo_Assy { IDNO = "A-1", MOD = 2 };
                HarnessAppSettings.ManHourManagerDB.Create(st);
                var library = Open<ManHourLibraries>(window, "btnMan-hourlibraries");
                try
                {
                    ((GridView)Field<GridControl>(library, "gridControlST_Assy").MainView).SetRowCellValue(0, "MOD", "two");
                    Assert.Throws<FormatException>(() => Field<BarButtonItem>(library, "barButtonItem_Save").PerformClick());
                    Assert.Equal(new[] { "A-1 2" }, HarnessAppSettings.ManHourManagerDB.Items<STInfo_Assy>().Select(s => s.IDNO + " " + s.MOD));
                }
                finally
                {
                    SplashScreenManager.CloseForm(false);
                    HarnessAppSettings.ManHourManagerDB.Delete<STInfo_Assy>(st.Id);
                    library.Close();
                }
            });
        }

        // The full BOM for material supply from an ECD (wire list and part list): each part
        // number takes the wires its options pass, once over all part numbers, and a terminal
        // placeholder per cavity of its unregistered connectors. Supplying with unregistered
        // connectors asks first; No keeps the BOM closed.
        [Fact]
        public void SupplyFullBomTakesTheWiresOfEachPartNumber()
        {
            InTempDir(dir =>
            {
                string ecd = Path.Combine(dir, "ecd.xlsx");
                var book = new XSSFWorkbook();
                Sheet(book, "WIRE",
                    new[] { "HARN", "WIRE", "SQ", "COLOR", "MAT", "FROM", "FPIN", "FPL", "TO", "TPIN", "TPL", "OPT" },
                    new[] { "MAIN", "W1", "0.5", "B", "AVSS", "C1", "1", "", "C2", "1", "", "LHD" },
                    new[] { "MAIN", "W2", "0.5", "R", "AVSS", "C1", "2", "", "C3", "1", "", "RHD" },
                    new[] { "MAIN", "W3", "0.5", "W", "AVSS", "C1", "3", "", "C2", "2", "", "" });
                Book(book, ecd, "PART", new[] { "O/N", "P/NO", "LHD", "RHD" }, new[] { "1", "P-100", "O", "" }, new[] { "2", "P-200", "", "O" });

                HarnessStore.InWindow(ModuleNames.Cost, window =>
                {
                    // The part library the harness program reads: the wire material and the codes
                    // wire numbers are made of (no screen of the tree keeps them).
                    HarnessAppSettings.PartDB.CreatePart(new GeneralWire { MaterialCode = "AVSS", CrossSectionArea = 0.5 });
                    var url = new MongoUrl(HarnessAppSettings.LibraryAddress);
                    var codes = new MongoClient(url).GetServer().GetDatabase(url.DatabaseName).GetCollection(PartTables.CustomCode);
                    codes.Save(new BsonDocument { { "_id", "AVSS" }, { "Type", "MatToWireCode" }, { "Value", "AV" } });
                    foreach (string color in new[] { "B", "R", "W" })
                        codes.Save(new BsonDocument { { "_id", color }, { "Type", "ColorCodeToGenCode" }, { "Value", "0" + color } });

                    var supply = Open<SupplyFullBOM>(window, "btnSupplyfullBOM");
                    try
                    {
                        Library.LibraryTool.WhenFileAsked(ecd);
                        var uploaded = Library.LibraryTool.WhenNoticed();
                        ((Button)supply.Controls.Find("uploadECD", true).Single()).PerformClick();
                        Assert.Equal("업로드 완료", uploaded());
                        var locations = (IEnumerable<ConnGrid>)Field<GridControl>(supply, "gridControlConnList").DataSource;
                        Assert.Equal(new[] { "C1", "C2", "C3" }, locations.Select(c => c.Location));

                        var asked = WhenAnswered("No");
                        ((Button)supply.Controls.Find("btn_FullBom", true).Single()).PerformClick();
                        Assert.StartsWith("3개의 커넥터가 등록되지 않았습니다.", asked());
                        Assert.Empty(Application.OpenForms.OfType<IntegratedBOM>());

                        WhenAnswered("Yes");
                        When<FrmBomError>(f => f.Close());
                        ((Button)supply.Controls.Find("btn_FullBom", true).Single()).PerformClick();
                        var bom = Application.OpenForms.OfType<IntegratedBOM>().Single(f => f.Visible);
                        Assert.Equal(new[] { "P-100 ?TERMINAL_C 4", "P-100 WAV00500B00 1000", "P-200 WAV00500R00 1000", "P-100 WAV00500W00 1000" },
                            ((IEnumerable<CompareBOMData>)Field<GridControl>(bom, "FullBOMgridControl").DataSource).Select(b => b.Part_no + " " + b.InternalNumber + " " + b.Qty));
                    }
                    finally
                    {
                        foreach (var f in Application.OpenForms.OfType<IntegratedBOM>().ToList()) f.Dispose();
                        supply.Dispose();
                    }
                });
            });
        }

        /// <summary>Clicks the window's button and gives the screen it shows.</summary>
        private static T Open<T>(FrmModuleScreens window, string button) where T : Form
        {
            ((SimpleButton)window.Controls.Find(button, true).Single()).PerformClick();
            return Application.OpenForms.OfType<T>().Single(f => f.Visible);
        }

        /// <summary>Adds a plant of that name (subsidiary KR) to the man-hour library by "추가" (add)
        /// of the place grid's right-click menu, and gives the place grid.</summary>
        private static GridControl AddPlant(ManHourLibraries library, string name)
        {
            var places = Field<GridControl>(library, "gridControlWorkTable");
            When<WorkTableAddForm>(add =>
            {
                add.Subsidiary.Text = "KR";
                add.Place.Text = name;
                Field<SimpleButton>(add, "simpleButton1").PerformClick();
            });
            typeof(ManHourLibraries).GetField("CurrGridControl", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(library, places);
            Invoke(library, "InitControls");
            Field<ContextMenu>(library, "m_cxtMenu").MenuItems[0].PerformClick();
            return places;
        }

        /// <summary>Does what the user does in the next dialog of that type shown.</summary>
        private static void When<T>(Action<T> answer) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>Answers the next question box with the button of that caption; the function
        /// returned gives its message once answered.</summary>
        private static Func<string> WhenAnswered(string button)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                text = Field<string>(box, "msgbox_text");
                box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            };
            timer.Start();
            return () => text;
        }

        private static void InTempDir(Action<string> job)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                job(dir);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Adds a sheet of the rows to the workbook and writes the workbook to the path.</summary>
        private static void Book(IWorkbook book, string path, string sheet, params string[][] rows)
        {
            Sheet(book, sheet, rows);
            using (var file = File.Create(path)) book.Write(file);
        }

        private static void Sheet(IWorkbook book, string name, params string[][] rows)
        {
            var sheet = book.CreateSheet(name);
            for (int r = 0; r < rows.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++) row.CreateCell(c).SetCellValue(rows[r][c]);
            }
        }
    }
}
