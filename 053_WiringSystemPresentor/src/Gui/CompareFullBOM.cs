/*
 * Loads the manufacturing BOM records of two revisions, flattens each revision into a
 * de-duplicated list of CompareBOMData rows, and hands both lists to CompareTool.CompaerFullBOM.
 * The result is shown in three grids: every compared row, the rows whose ItCode is 4, and the rows
 * whose ItCode is 9 or more. All of this runs synchronously from the constructor behind a splash
 * wait form, so the grids are filled before the form is shown. The Export and Print menu items act
 * on whichever tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Management;
using MongoDB.Driver.Builders;

namespace WiringSystem.Presentor.Gui
{
    public partial class CompareFullBOM : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The revision IDs must be stored before CompareFullBOMData reads them.
        /// InitializeComponent must also run first, because the load writes into the grid views it
        /// creates.
        /// </summary>
        public CompareFullBOM(string beforeRev, string afterRev)
        {
            beforeRevID = beforeRev;
            afterRevID = afterRev;
            InitializeComponent();
            // Set to true before the load, and nothing in this class changes it afterwards.
            this.canShow = true;
            CompareFullBOMData();
            
        }

        private string beforeRevID { get; set; }
        private string afterRevID { get; set; }

        public bool canShow { get; set; }

        /// <summary>
        /// Closes any splash form that is already open so that ShowForm starts a fresh one. The
        /// before and after revisions then go through the same lookup and flattening steps before
        /// they are compared.
        /// </summary>
        private void CompareFullBOMData()
        {
            if(SplashScreenManager.Default !=  null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(Gui.LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("FullBOM Data Compare");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");
            this.Text = "Compare FullBOM";

            var revInfo = HarnessAppSettings.ProjectDB.Find<Revision>(rv => rv.Id.Equals(beforeRevID));
            var manlist = new List<MFGBomDataPool>();
            // Each created BOM number is joined with the revision's ManufacturingRevision to form
            // the part number, e.g. "ABC123" and "B" give "ABC123-B". Among the records with that
            // part number, the first one carrying this revision's ID is kept.
            foreach (var mantoolnumber in revInfo.CreatedBomList)
            {
                var mantool = mantoolnumber + "-" + revInfo.ManufacturingRevision;
                var bomData =
                    HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", mantool), null).Find(
                        m => m.RevisionId == beforeRevID);
                // A part number with no record for this revision adds nothing to the list.
                if(bomData == null)
                    continue;
                manlist.Add(bomData);
            }

            var str = CreateFulBOM(manlist);

            var afterrevInfo = HarnessAppSettings.ProjectDB.Find<Revision>(rv => rv.Id.Equals(afterRevID));
            var afterManlist = new List<MFGBomDataPool>();
            foreach (var mantoolnumber in afterrevInfo.CreatedBomList)
            {
                var mantool = mantoolnumber + "-" + afterrevInfo.ManufacturingRevision;
                var bomData =
                    HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", mantool), null).Find(
                        m => m.RevisionId == afterRevID);
                if (bomData == null)
                    continue;
                afterManlist.Add(bomData);
            }

            var str2 = CreateFulBOM(afterManlist);
            // The before list is passed first and the after list second, and the grids show
            // whatever sequence the comparison returns.
            var compareFullBOM = CompareTool.CompaerFullBOM(str,str2);
            gridControlDataSource(compareFullBOM);
            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Splits the comparison result by ItCode, which convertBom zero-pads, so "04" converts to
        /// 4 and lands in Terminals. Values "09", "10" and higher go to Wires, and every other code
        /// appears only in the full grid.
        /// </summary>
        private void gridControlDataSource(IEnumerable<CompareBOMData> compareFullBom)
        {
            var Terminals = compareFullBom.Where(bom => Convert.ToDecimal(bom.ItCode) == 4).ToList();
            var Wires = compareFullBom.Where(bom => Convert.ToInt32(bom.ItCode) >= 9).ToList();

            // Clearing the columns lets the grid build a new column set from the data source
            // assigned below; gridviewColumnset then adjusts those columns.
            FullBOMgridView.Columns.Clear();

            FullBOMgridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(FullBOMgridView_CustomDrawRowIndicator);
            // The row-number indicator is sized to the digit count of the row count, e.g. 1234
            // rows gives 4 digits and a width of 25 + 4 * 7 = 53 pixels.
            int indicatorWidthSize = compareFullBom.Count().ToString().Length;
            FullBOMgridView.IndicatorWidth = 25 + (indicatorWidthSize * 7);

            FullBOMgridControl.DataSource = compareFullBom;
            gridviewColumnset(FullBOMgridView);
            FullBOMgridView.BestFitColumns();

            TerminalgridView.Columns.Clear();
            // This value is replaced a few lines below by the width computed from the terminal
            // count.
            TerminalgridView.IndicatorWidth = 50;

            TerminalgridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(TerminalgridView_CustomDrawRowIndicator);
            indicatorWidthSize = Terminals.Count().ToString().Length;
            TerminalgridView.IndicatorWidth = 25 + (indicatorWidthSize * 7);

            TerminalgridControl.DataSource = Terminals;
            gridviewColumnset(TerminalgridView);
            TerminalgridView.BestFitColumns();

            WiregridView.Columns.Clear();

            WiregridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(WiregridView_CustomDrawRowIndicator);
            indicatorWidthSize = Wires.Count().ToString().Length;
            WiregridView.IndicatorWidth = 25 + (indicatorWidthSize * 7);

            WiregridControl.DataSource = Wires;
            gridviewColumnset(WiregridView);
            WiregridView.BestFitColumns();
        }

        /// <summary>
        /// Every generated column is made read-only. Dim, Qty and Length are right-aligned like
        /// numbers, and ItCode, Part_no and Dia are hidden. Any other column only becomes
        /// read-only.
        /// </summary>
        private static void gridviewColumnset(DevExpress.XtraGrid.Views.Base.ColumnView gridView)
        {
            foreach (var item in gridView.Columns)
            {
                var gridColumn = item as DevExpress.XtraGrid.Columns.GridColumn;
                gridColumn.OptionsColumn.ReadOnly = true;
                switch (gridColumn.FieldName)
                {
                    case "Dim":
                        gridColumn.AppearanceCell.Options.UseTextOptions = true;
                        gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case "Qty":
                        gridColumn.AppearanceCell.Options.UseTextOptions = true;
                        gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case "Length":
                        gridColumn.AppearanceCell.Options.UseTextOptions = true;
                        gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        break;
                    case "ItCode":
                        gridColumn.Visible = false;
                        break;
                    case "Part_no":
                        gridColumn.Visible = false;
                        break;
                    case "Dia":
                        gridColumn.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Walks each record's UsageList in order and keys each row as InternalNumber + "/" + Work.
        /// Only the first row with a given key is kept, so a second "X100/CUT" is dropped even if
        /// its Qty differs. An empty input gives an empty list.
        /// </summary>
        private static List<CompareBOMData> CreateFulBOM(IEnumerable<MFGBomDataPool> BOMList)
        {
            var fullBomList = new List<CompareBOMData>();
            foreach (var manType in BOMList)
            {
                var umgList = manType.UsageList;
                foreach (var bom in umgList)
                {
                    var outData = convertBom(bom);
                    var checkName = outData.InternalNumber + "/" + outData.Work;
                    var check = fullBomList.Select(fullbom => fullbom.InternalNumber + "/" + fullbom.Work).Any(fname => fname.Equals(checkName));
                    if (!check)
                    {
                        fullBomList.Add(outData);
                    }
                }
            }

            return fullBomList;
        }

        /// <summary>
        /// For numeric inputs, Qty gets two decimals (3 becomes "3.00") and ItCode is padded to two
        /// digits (4 becomes "04"), the form gridControlDataSource parses back. Dim uses the "#"
        /// custom format, which prints no decimal places. Only the properties listed here are
        /// copied to the new row.
        /// </summary>
        private static CompareBOMData convertBom(BOMData bomList)
        {
            var bomData = new CompareBOMData
            {
                InternalNumber = bomList.InternalNumber,
                Dim = string.Format("{0,0:#}", bomList.Dim),
                Qty = string.Format("{0,0:0.00}", bomList.Qty),
                Unit = bomList.Unit,
                ItCode = string.Format("{0,0:00}", bomList.ItCode),
                Work = bomList.Work,
                Description = bomList.Description,
                Manufacturer = bomList.Manufacturer,
                ManufacturerNumber = bomList.ManufacturerNumber,
                Type = bomList.Type,
            };


            return bomData;
        }

        /// <summary>
        /// Grid row handles start at zero, so the indicator shows handle + 1 to number rows from 1.
        /// Handles that don't refer to a data row, such as the indicator's header cell, keep their
        /// default text.
        /// </summary>
        private void FullBOMgridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!FullBOMgridView.IsValidRowHandle(e.RowHandle)) return;

            int rowHandlenumber = e.RowHandle + 1;
            e.Info.DisplayText = rowHandlenumber.ToString();
        }

        /// <summary>
        /// Same 1-based numbering as the full BOM grid, applied to the terminal grid.
        /// </summary>
        private void TerminalgridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!TerminalgridView.IsValidRowHandle(e.RowHandle)) return;

            int rowHandlenumber = e.RowHandle + 1;
            e.Info.DisplayText = rowHandlenumber.ToString();
        }

        /// <summary>
        /// Same 1-based numbering as the full BOM grid, applied to the wire grid.
        /// </summary>
        private void WiregridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (!WiregridView.IsValidRowHandle(e.RowHandle)) return;

            int rowHandlenumber = e.RowHandle + 1;
            e.Info.DisplayText = rowHandlenumber.ToString();
        }
        private void ExcelbarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The three selectors share one rule: the first tab maps to the full BOM grid, the
            // second to Terminal, and any other tab to Wire.
            var gridControl = (xtraTabControl.SelectedTabPage == FullBOMTabPage) ? FullBOMgridControl : (xtraTabControl.SelectedTabPage == TerminalTabPage) ? TerminalgridControl : WiregridControl;
            var gridView = (xtraTabControl.SelectedTabPage == FullBOMTabPage) ? FullBOMgridView : (xtraTabControl.SelectedTabPage == TerminalTabPage) ? TerminalgridView : WiregridView;
            var sheetName = (xtraTabControl.SelectedTabPage == FullBOMTabPage) ? "CompareBOM" : (xtraTabControl.SelectedTabPage == TerminalTabPage) ? "CompareTerminal" : "CompareWire";
            if (gridControl.DataSource == null) return;

            string saveFileName = "";
            if (!string.IsNullOrEmpty(this.Text))
            {
                // The default file name joins the form title and the sheet name, and the slashes
                // are replaced because a file name can't contain them, e.g. "Compare FullBOM"
                // gives "Compare FullBOM_CompareBOM". An empty title leaves the suggested name
                // blank.
                saveFileName = this.Text + "/" + sheetName;
                if (saveFileName.Contains("/")) saveFileName = saveFileName.Replace("/", "_");
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog
            {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = saveFileName
            };
            // Only the selected view is written to the .xlsx file; cancelling the dialog writes
            // nothing.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                gridView.ExportToXlsx(saveFileDialog1.FileName);
        }

        /// <summary>
        /// Builds a print preview of the selected tab's grid, skipping tabs whose grid has no data
        /// source. The page header holds the form title, and the footer's "[Page # of Pages #]"
        /// placeholders are filled in by the printing system on each page.
        /// </summary>
        private void PrintbarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var gridControl = (xtraTabControl.SelectedTabPage == FullBOMTabPage) ? FullBOMgridControl : (xtraTabControl.SelectedTabPage == TerminalTabPage) ? TerminalgridControl : WiregridControl;
            if (gridControl.DataSource == null) return;

            DevExpress.XtraPrinting.PageHeaderArea headerArea = new DevExpress.XtraPrinting.PageHeaderArea();
            headerArea.Content.Add(this.Text);
            headerArea.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;

            DevExpress.XtraPrinting.PageFooterArea footerArea = new DevExpress.XtraPrinting.PageFooterArea();
            footerArea.Content.Add("[Page # of Pages #]");
            footerArea.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;

            DevExpress.XtraPrinting.PageHeaderFooter HeaderFooter = new DevExpress.XtraPrinting.PageHeaderFooter(headerArea, footerArea);

            // The page is A4 portrait with margins in hundredths of an inch: 10 left and right, 40
            // top and bottom.
            var link = new DevExpress.XtraPrinting.PrintableComponentLink(new DevExpress.XtraPrinting.PrintingSystem())
            {
                Component = gridControl,
                PaperKind = System.Drawing.Printing.PaperKind.A4,
                Landscape = false,
                Margins = new System.Drawing.Printing.Margins(10, 10, 40, 40),
                PageHeaderFooter = HeaderFooter,
            };

            // The document has to be built before the preview tool can show any pages.
            link.CreateDocument();

            var pt = new DevExpress.XtraPrinting.PrintTool(link.PrintingSystemBase);
            pt.ShowPreviewDialog();
        }
    }
}
