using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADVizorMain;
using CADvizor.Tests.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Lemonade.Core;
using NPOI.XSSF.UserModel;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Gui.ProjectUI;
using WiringSystem.Presentor.Tool;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Tray
{
    // The harness screens as the tray's FBD and Cost windows open them after kim's
    // login, run on small files made here; the windows' project tree and canvas.
    [Collection(ServerStandIn.Collection)]
    public class HarnessScreenJobTests
    {
        // Two BOM lists, one from each program, compared: the part both hold with the same
        // quantity gives two plain rows, the one whose quantity differs a noted row.
        [Fact]
        public void BomCompareMarksTheDifferingQuantity()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string ours = Bom(dir, "idno", ("P-100", "2"), ("P-200", "4"));
                string theirs = Bom(dir, "InternalNumber", ("P-100", "2"), ("P-200", "5"));
                InScreen<CompareBom_Form>(ModuleNames.Cost, "btnCompareBOM", form =>
                {
                    // A start with one list missing leaves the grid empty.
                    Field<TextEdit>(form, "TX_YuracadFile").Text = ours;
                    Field<SimpleButton>(form, "BTN_Start").PerformClick();
                    var grid = Field<DevExpress.XtraGrid.GridControl>(form, "grid_CompareResult");
                    Assert.Null(grid.DataSource);

                    // The open dialog puts the chosen file in its box.
                    Field<TextEdit>(form, "TX_fenviVoFile").Text = theirs;
                    Field<SimpleButton>(form, "BTN_Start").PerformClick();
                    var rows = (List<CompareResultBomList>)grid.DataSource;
                    Assert.Equal(new[] { "P-100", "P-100", "P-200", "P-200" }, rows.Select(r => r.InternalNumber));
                    Assert.Equal(new[] { "", "", "", "5" }, rows.Select(r => string.IsNullOrEmpty(r.Comments) ? "" : r.Qty));
                });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A tape only one list holds is listed, also when its number is shorter than the
        // six characters a changed tape calculation is told by.
        [Fact]
        public void BomCompareListsAShortTapeOnlyOneListHolds()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                string ours = Bom(dir, "idno", "TAPE", ("T-100", "2"), ("T-1", "3"));
                string theirs = Bom(dir, "InternalNumber", "TAPE", ("T-100", "2"));
                InScreen<CompareBom_Form>(ModuleNames.Cost, "btnCompareBOM", form =>
                {
                    Field<TextEdit>(form, "TX_YuracadFile").Text = ours;
                    Field<TextEdit>(form, "TX_fenviVoFile").Text = theirs;
                    var notice = Library.LibraryTool.WhenNoticed();
                    Field<SimpleButton>(form, "BTN_Start").PerformClick();
                    Assert.Null(notice());
                    var rows = (List<CompareResultBomList>)Field<DevExpress.XtraGrid.GridControl>(form, "grid_CompareResult").DataSource;
                    Assert.Equal(new[] { "T-100", "T-100", "T-1" }, rows.Select(r => r.InternalNumber));
                });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A list laid out otherwise than a BOM sheet is reported and the wait form closes.
        [Fact]
        public void BomCompareReportsAListItCannotRead()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("BOM");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("idno");
            sheet.CreateRow(1).CreateCell(0).SetCellValue("P-100");
            using (var file = File.Create(path)) book.Write(file);
            try
            {
                InScreen<CompareBom_Form>(ModuleNames.Cost, "btnCompareBOM", form =>
                {
                    Field<TextEdit>(form, "TX_YuracadFile").Text = path;
                    Field<TextEdit>(form, "TX_fenviVoFile").Text = path;
                    var notice = WhenNoticed();
                    Field<SimpleButton>(form, "BTN_Start").PerformClick();
                    Assert.NotNull(notice());
                    Assert.False(DevExpress.XtraSplashScreen.SplashScreenManager.Default.IsSplashFormVisible);
                });
            }
            finally
            {
                File.Delete(path);
            }
        }

        // The clip insertion dialog gives back the clip type picked and the numbers typed;
        // OK without an internal number keeps it open.
        [Fact]
        public void ClipDialogGivesBackTheClipTyped()
        {
            InScreen<InsertClipForm>(ModuleNames.FBD, "btnInsertclip", form =>
            {
                typeof(TileItem).GetMethod("RaiseItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<TileItem>(form, "BCable"), null);
                var refused = WhenNoticed();
                Field<SimpleButton>(form, "OK_Button").PerformClick();
                Assert.NotNull(refused());
                Assert.True(form.Visible);

                Field<TextEdit>(form, "InternalNumberBox").Text = "CL-7";
                Field<TextEdit>(form, "ManufacturerNumberBox").Text = "M-7";
                Field<SimpleButton>(form, "OK_Button").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(("B_CABLE", "CL-7", "M-7"), (form.m_clipInfo.ClipType, form.m_clipInfo.InternalNumber, form.m_clipInfo.ManufacturerNumber));
            });
        }

        // OK with an internal number typed but no clip tile picked keeps the dialog open.
        [Fact]
        public void ClipDialogWantsAClipType()
        {
            InScreen<InsertClipForm>(ModuleNames.FBD, "btnInsertclip", form =>
            {
                Field<TextEdit>(form, "InternalNumberBox").Text = "CL-7";
                var refused = WhenNoticed();
                Field<SimpleButton>(form, "OK_Button").PerformClick();
                Assert.NotNull(refused());
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
            });
        }

        // The connector extraction dialog reports only the box checked last.
        [Fact]
        public void ConnectorExtractionReportsTheBoxCheckedLast()
        {
            InScreen<ConnectorExtractionFom>(ModuleNames.FBD, "btnConnectorextraction", form =>
            {
                Field<SimpleButton>(form, "OnlyLibraryInfoBox").PerformClick();
                Field<SimpleButton>(form, "ConnectorExtractionBox").PerformClick();
                Assert.Equal((true, false), (form.m_cebChk.ConnectorExtractionBox, form.m_cebChk.LibraryInfoBox));
                Field<SimpleButton>(form, "OnlyLibraryInfoBox").PerformClick();
                Assert.Equal((false, true), (form.m_cebChk.ConnectorExtractionBox, form.m_cebChk.LibraryInfoBox));
            });
        }

        // A template typed in by its size replaces the design's template; a second one is
        // not added beside it.
        [Fact]
        public void TemplateBySizeReplacesTheTemplate()
        {
            Design made = null;
            HarnessStore.InWindow(ModuleNames.FBD, window => made = HarnessStore.MakeDesign(window, "P-2"));
            HarnessStore.InWindow(ModuleNames.FBD, window =>
            {
                window.Tree.FocusedNode = window.Tree.FindNodeByKeyID(made.Id);
                DoubleClick(window.Tree);
                try
                {
                    foreach (string size in new[] { "100", "200" })
                    {
                        ((SimpleButton)window.Controls.Find("btnInserttemplate", true).Single()).PerformClick();
                        var form = Application.OpenForms.OfType<InsertTemplateForm>().Single(f => f.Visible);
                        var list = Field<ListBoxControl>(form, "FBDTemplateListBox");
                        // The last entry is the one for typing the size in.
                        list.SelectedIndex = list.Items.Count - 1;
                        typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                        Field<TextEdit>(form, "horizontalbox").Text = size;
                        Field<TextEdit>(form, "verticalbox").Text = size;
                        Field<SimpleButton>(form, "btn_ok").PerformClick();
                    }
                    var others = global::WiringSystem.Presentor.Helper.AppHelper.GetLayer(window.Design, HarnessLayerType.Others);
                    Assert.Single(others.Figures.Where(f => "FBDtemplate".Equals(f.Tag)));
                }
                finally
                {
                    foreach (var f in Application.OpenForms.OfType<InsertTemplateForm>().ToList()) f.Dispose();
                }
            });
        }

        // Data utilities (MFG data download): a list of manufacturing part numbers read from
        // Excel shows each with whether the harness project store holds its MFG data; a number
        // whose revision is not two characters is noted and left out.
        [Fact]
        public void MfgDataListShowsWhichPartsHaveData()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                var book = new XSSFWorkbook();
                var sheet = book.CreateSheet("List");
                string[] cells = { "PartNumber", "P-100-01", "P-200-1", "P-300-01" };
                for (int r = 0; r < cells.Length; r++) sheet.CreateRow(r).CreateCell(0).SetCellValue(cells[r]);
                string list = Path.Combine(dir, "list.xlsx");
                using (var file = File.Create(list)) book.Write(file);

                InScreen<MFGDataDownloadForm>(ModuleNames.Cost, "btnMFGdatadownload", form =>
                {
                    // The project store the window connected holds a revision whose BOM was made
                    // for P-100 at manufacturing revision 01.
                    var rev = new Revision { ManufacturingRevision = "01" };
                    rev.CreatedBomList.Add("P-100");
                    HarnessAppSettings.ProjectDB.Create(rev);

                    var notes = new List<string>();
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box == null) return;
                        notes.Add(Field<string>(box, "msgbox_text"));
                        box.Close();
                    };
                    timer.Start();
                    Library.LibraryTool.WhenFileAsked(list);
                    Field<SimpleButton>(form, "simpleButton2").PerformClick();
                    timer.Dispose();
                    Assert.Equal(2, notes.Count);
                    Assert.Contains("P-200-1", notes[0]);
                    var rows = ((System.Data.DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource).Rows.Cast<System.Data.DataRow>();
                    Assert.Equal(new[] { "P-100-01 OK " + rev.Id, "P-300-01 Not found! " }, rows.Select(r => r["PartNumber"] + " " + r["Find"] + " " + r["RevId"]));
                });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // Data utilities (MFG data download): a manufacturing part number typed in is found
        // by its part number without the last segment only, even when an earlier segment reads
        // like the revision.
        [Fact]
        public void MfgDataAddCutsOnlyTheLastRevisionSegment()
        {
            InScreen<MFGDataDownloadForm>(ModuleNames.Cost, "btnMFGdatadownload", form =>
            {
                var rev = new Revision { ManufacturingRevision = "02" };
                rev.CreatedBomList.Add("P-02");
                HarnessAppSettings.ProjectDB.Create(rev);

                var notice = Library.LibraryTool.WhenNoticed();
                Field<TextEdit>(form, "tx_partNumber").Text = "P-02-02";
                Field<SimpleButton>(form, "addBtn").PerformClick();
                Assert.Null(notice());
                var rows = ((System.Data.DataTable)Field<DevExpress.XtraGrid.GridControl>(form, "gridControl").DataSource).Rows.Cast<System.Data.DataRow>();
                Assert.Equal(new[] { "P-02-02 P-02 " + rev.Id }, rows.Select(r => r["PartNumber"] + " " + r["OnlyPartNumber"] + " " + r["RevId"]));
            });
        }

        // The harness window, after kim's login: the project tree holds the design made through the
        // harness panels under its project, model year, step, section item and revision; a double
        // click on a revision opens nothing, on the design opens it on the canvas. Every screen
        // button of the Cost window can be reached at its size: one column in the panel, scrolling.
        [Fact]
        public void WindowShowsTheStoredDesignAndOpensIt()
        {
            Design made = null;
            HarnessStore.InWindow(ModuleNames.Cost, window =>
            {
                made = HarnessStore.MakeDesign(window, "P-1");
                var panel = (FlowLayoutPanel)window.Controls["screensPanel"];
                var buttons = panel.Controls.Cast<Control>().ToList();
                Assert.All(buttons, b => Assert.InRange(b.Right, 1, panel.ClientSize.Width));
                panel.ScrollControlIntoView(buttons.Last());
                Assert.InRange(buttons.Last().Bottom, 1, panel.ClientSize.Height);
            });
            HarnessStore.InWindow(ModuleNames.FBD, window =>
            {
                var node = window.Tree.FindNodeByKeyID(made.Id);
                var path = new List<string>();
                for (var n = node; n != null; n = n.ParentNode) path.Insert(0, ((ProjectTreeItem)window.Tree.GetDataRecordByNode(n)).Name);
                Assert.Equal(new[] { "Project P-1", "MY24", "Proto", "Main", "01", "P-1" }, path);

                window.Tree.FocusedNode = node.ParentNode;
                DoubleClick(window.Tree);
                Assert.Null(window.Design);
                window.Tree.FocusedNode = node;
                DoubleClick(window.Tree);
                Assert.Equal(made.Id, window.Design.Id);
                Assert.Same(window.Canvas, window.Design.Presentor);
                Assert.Equal(made.Id, window.Canvas.Name);
            });
        }

        // The harness window's project tree lists a design stored without a creator beside the
        // others.
        [Fact]
        public void WindowListsADesignStoredWithoutACreator()
        {
            Design made = null;
            HarnessStore.InWindow(ModuleNames.FBD, window =>
            {
                made = HarnessStore.MakeDesign(window, "P-5");
                var stored = HarnessAppSettings.ProjectDB.Find<Design>(made.Id);
                stored.SheetInformation.Creator = null;
                HarnessAppSettings.ProjectDB.Update(stored);
            });
            HarnessStore.InWindow(ModuleNames.FBD, window => Assert.NotNull(window.Tree.FindNodeByKeyID(made.Id)));
        }

        // A revision pasted from the revision panel with the PE tape P as its default tape: P and Q
        // keep the PE tape's ratio, and the revision is made.
        [Fact]
        public void RevisionWithThePeTapeAsDefaultIsPasted()
        {
            HarnessStore.InWindow(ModuleNames.FBD, window =>
            {
                var panel = new pnlConfigRevision();
                panel.InitCellValues(DbOperationType.Create, "");
                var grid = Field<VGridControl>(panel, "m_vGridControl");
                grid.SetCellValue(Field<BaseRow>(panel, "m_rowName"), 0, "02");
                grid.SetCellValue(Field<BaseRow>(panel, "m_rowDefaultTape"), 0, "P");
                grid.SetCellValue(Field<BaseRow>(panel, "m_rowPETapeRatio"), 0, "3:7");

                Revision pasted = panel.GetPasteRevision(new Revision { ECONo = "E-1" }, false, "item");

                Assert.Equal(("02", "P", "E-1"), (pasted.ManufacturingRevision, pasted.DefaultTapeMaterial, pasted.ECONo));
                Assert.Equal(0.7, pasted.TapeRatios["P"].FirstItem, 6);
                Assert.Equal(0.7, pasted.TapeRatios["Q"].FirstItem, 6);
            });
        }

        /// <summary>A BOM sheet: the header row (number, Dim, Qty, Unit, five more, Type) and one
        /// row per part.</summary>
        private static string Bom(string dir, string header, params (string number, string qty)[] parts)
        {
            return Bom(dir, header, "PART", parts);
        }

        /// <summary>A BOM sheet as above whose parts are all of the given type.</summary>
        private static string Bom(string dir, string header, string type, params (string number, string qty)[] parts)
        {
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("BOM");
            string[] head = { header, "Dim", "Qty", "Unit", "C4", "C5", "C6", "C7", "C8", "Type" };
            var row = sheet.CreateRow(0);
            for (int c = 0; c < head.Length; c++) row.CreateCell(c).SetCellValue(head[c]);
            for (int r = 0; r < parts.Length; r++)
            {
                string[] cells = { parts[r].number, "100", parts[r].qty, "EA", "", "", "", "", "", type };
                row = sheet.CreateRow(r + 1);
                for (int c = 0; c < cells.Length; c++) row.CreateCell(c).SetCellValue(cells[c]);
            }
            string path = Path.Combine(dir, header + ".xlsx");
            using (var file = File.Create(path)) book.Write(file);
            return path;
        }

        /// <summary>Opens the module window after kim's login, clicks the screen's button and runs
        /// the job on the screen shown.</summary>
        private static void InScreen<T>(string module, string button, Action<T> job) where T : Form
        {
            HarnessStore.InWindow(module, window =>
            {
                try
                {
                    ((SimpleButton)window.Controls.Find(button, true).Single()).PerformClick();
                    job(Application.OpenForms.OfType<T>().Single(f => f.Visible));
                }
                finally
                {
                    foreach (var f in Application.OpenForms.OfType<T>().ToList()) f.Dispose();
                }
            });
        }

        private static void DoubleClick(Control control)
        {
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
