/*
 * Builds a multi-sheet Excel report that compares a base path and a shorter alternative path for
 * each result of TopologyHelper.BestPathReport. The constructor shows a wait form, runs Run
 * synchronously and closes the wait form afterwards. Run loads a template workbook and fills the
 * Summary sheet with one row per result. For each result it clones the "Main" template sheet into
 * a ReportN sheet, fills its text cells, renders two off-screen CAD drawings and inserts them as
 * pictures, then deletes Main. The helper methods turn node ids and wire records into sorted,
 * separated name strings for those cells.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmOptimalPathSpreadForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Holds designer-created components so that Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The whole report is built inside the constructor, so the form is fully populated, or
        /// left empty on an early return, before the caller can show it.
        /// </summary>
        public FrmOptimalPathSpreadForm(IApp app, ICircuitDesign design)
        {
            // Closes any wait form that is already open, so the one shown next does not stack on
            // top of it.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.FrmProgressPnlLoading), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Create Report..");
            InitializeComponent();
            ribbonControl1.Minimized = true;
            _design = design;
            _app = app;

            // The wait form stays visible for all of Run, including its early returns, because it
            // is only closed after Run comes back.
            Run();

            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        private void Run()
        {
            // The report rows come from the app's active design, while the layer and entity
            // lookups below use the design passed to the constructor.
            var result = TopologyHelper.BestPathReport(_app.ActiveDesign);
            // With no results the method returns before the template is loaded, so the spreadsheet
            // control stays blank.
            if (result.Count == 0) return;
            var layerConn = AppHelper.GetLayer(_design, MfgLayerCategory.WiresConnector.ToString());
            var layerWire = AppHelper.GetLayer(_design, MfgLayerCategory.Wires.ToString());
            // These lists hold black-stroked copies of the layer figures, so recolouring for the
            // report never changes the figures in the design.
            var connFigs = new List<ZenbeNex.IFigure>();
            var wireFigs = new List<ZenbeNex.IFigure>();

            // The template path is the startup folder with the relative path appended by plain
            // string concatenation.
            var dir = new DirectoryInfo(Application.StartupPath).ToString();
            var path = @"\HelpFile\ReferenceExcel\OptimalPathReport.xlsx";
            dir += path;
            // If the template is missing, nothing is written and the form opens with an empty
            // spreadsheet.
            if (!File.Exists(dir)) return;//리포트 양식 파일이 없는 경우
            spreadsheetControl1.LoadDocument(dir);
            spreadsheetControl1.Refresh();
            // Removes the Ctrl+S shortcut from the spreadsheet control.
            spreadsheetControl1.RemoveShortcutKey(Keys.S, Keys.Control);

            foreach (var i in layerConn.Figures)
            {
                var figure = i.Copy();
                // The copy is given the source's UniqueName, because every highlight check below
                // matches figures to result id lists by this name.
                figure.UniqueName = i.UniqueName;
                figure.SetBoundBoxes();
                figure.StrokeColor = System.Drawing.Color.Black;
                connFigs.Add(figure);
            }

            foreach (var i in layerWire.Figures)
            {
                var figure = i.Copy();
                figure.UniqueName = i.UniqueName;
                figure.SetBoundBoxes();
                figure.StrokeColor = System.Drawing.Color.Black;
                wireFigs.Add(figure);
            }

            var book = spreadsheetControl1.Document;

            // The date parts are not zero-padded, so month 3 and day 5 are written as "-3-5".
            var currentTime = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
            //Summary
            book.Worksheets["Summary"].ActiveView.ShowGridlines = false;
            // Cells is indexed as row then column from zero, so [1, 7] is cell H2 and the rows at
            // 5 + i start at Excel row 6.
            book.Worksheets["Summary"].Cells[1, 7].Value = "Date : " + currentTime;
            for (int i = 0; i < result.Count(); i++)
            {
                book.Worksheets["Summary"].Cells[5 + i, 1].Value = i + 1;
                // The wire names of the existing bundle are sorted and joined with spaces into one
                // cell.
                book.Worksheets["Summary"].Cells[5 + i, 2].Value = ListToString(GetWires(result[i].asisWireData), " ");
                book.Worksheets["Summary"].Cells[5 + i, 3].Value = result[i].asisWireData.Count();
                book.Worksheets["Summary"].Cells[5 + i, 4].Value = result[i].basePathLen;
                book.Worksheets["Summary"].Cells[5 + i, 5].Value = result[i].shortPathLen;
                // The difference is short minus base, so a shorter path shows a negative value;
                // for example base 120.5 and short 98.0 give -22.5.
                book.Worksheets["Summary"].Cells[5 + i, 6].Value = result[i].shortPathLen - result[i].basePathLen;
                // Each inline node is counted as 2; for example 3 base and 2 short nodes write 6,
                // 4 and a difference of -2.
                book.Worksheets["Summary"].Cells[5 + i, 7].Value = result[i].baseInlineNodeIds.Count * 2;
                book.Worksheets["Summary"].Cells[5 + i, 8].Value = result[i].shortInlineNodeIds.Count * 2;
                book.Worksheets["Summary"].Cells[5 + i, 9].Value = (result[i].shortInlineNodeIds.Count - result[i].baseInlineNodeIds.Count) * 2;
                //Border생성
                book.Worksheets["Summary"].Cells[5 + i, 1].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 2].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 3].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 4].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 5].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 6].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 7].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 8].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
                book.Worksheets["Summary"].Cells[5 + i, 9].Borders.SetOutsideBorders(System.Drawing.Color.Black, DevExpress.Spreadsheet.BorderLineStyle.Thin);
            }

            var reportSheet = "Report";
            for (int i = 0; i < result.Count(); i++)
            {
                var basePathSegIds = result[i].basePathSegIds;
                var shortPathSegIds = result[i].shortPathSegIds;
                var endNodeIds = result[i].endNodeIds;
                var baseInlineNodeIds = result[i].baseInlineNodeIds;
                var shortInlineNodeIds = result[i].shortInlineNodeIds;
                var asisWireData = result[i].asisWireData;

                // Sheets are named Report1, Report2 and so on. Main must still exist at this point
                // because every report copies it; Main is removed only after the loop.
                var currentSheetName = reportSheet+(i+1).ToString();
                //Add
                book.Worksheets.Add(currentSheetName);
                //Copy
                book.Worksheets[currentSheetName].CopyFrom(book.Worksheets["Main"]);

                // Two off-screen CAD controls are created for each result and never placed on the
                // form: the first shows the base path, the second shows the short path.
                var cadControl1 = new ZenbeNex.CadControl();
                cadControl1.Size = new System.Drawing.Size(700, 500);
                cadControl1.BackColor = System.Drawing.Color.White;

                var cadControl2 = new ZenbeNex.CadControl();
                cadControl2.Size = new System.Drawing.Size(700, 500);
                cadControl2.BackColor = System.Drawing.Color.White;

                book.Worksheets[currentSheetName].Cells[3, 1].Value = "Date : " + currentTime;
                book.Worksheets[currentSheetName].Cells[4, 1].Value = "Report : " + (i + 1).ToString() + " / " + result.Count().ToString();
                var as2wDis = MFGHelper.DoubleToString(result[i].basePathLen);
                var to2bDis = MFGHelper.DoubleToString(result[i].shortPathLen);
                // Base-path values go to column B and short-path values go to column N of the same
                // rows.
                book.Worksheets[currentSheetName].Cells[25, 1].Value = "Bundle Len : " + as2wDis;
                book.Worksheets[currentSheetName].Cells[25, 13].Value = "Bundle Len : " + to2bDis;

                // Converts inline node ids into connector names, which are sorted and joined with
                // " / " below.
                var basePathConns = GetConnList(baseInlineNodeIds);
                var shortPathConns = GetConnList(shortInlineNodeIds);
                var basePath = ListToString(basePathConns, " / ");
                var shortPath = ListToString(shortPathConns, " / ");
                book.Worksheets[currentSheetName].Cells[26, 1].Value = "Inline : " + basePath;
                book.Worksheets[currentSheetName].Cells[26, 13].Value = "Inline : " + shortPath;

                // End connectors are derived from the base-path inline connectors only, and the
                // same text is written on both sides.
                var endconns = GetEndList(asisWireData, basePathConns, endNodeIds);
                var endconn = ListToString(endconns, " / ");
                book.Worksheets[currentSheetName].Cells[27, 1].Value = "End : " + endconn;
                book.Worksheets[currentSheetName].Cells[27, 13].Value = "End : " + endconn;

                // One row per wire record starts at Excel row 32. Column C is skipped, and the
                // item number goes to column B.
                for (int j = 0; j < asisWireData.Count; j++)
                {
                    book.Worksheets[currentSheetName].Cells[31 + j, 1].Value = asisWireData[j].ITEM;
                    book.Worksheets[currentSheetName].Cells[31 + j, 3].Value = asisWireData[j].WIRE;
                    book.Worksheets[currentSheetName].Cells[31 + j, 4].Value = asisWireData[j].FROM_CONNECTOR;
                    book.Worksheets[currentSheetName].Cells[31 + j, 5].Value = asisWireData[j].PIN_ID1;
                    book.Worksheets[currentSheetName].Cells[31 + j, 6].Value = asisWireData[j].TO_CONNECTOR;
                    book.Worksheets[currentSheetName].Cells[31 + j, 7].Value = asisWireData[j].PIN_ID2;
                    book.Worksheets[currentSheetName].Cells[31 + j, 8].Value = asisWireData[j].LEN;
                    book.Worksheets[currentSheetName].Cells[31 + j, 9].Value = asisWireData[j].WEIGHT;
                    book.Worksheets[currentSheetName].Cells[31 + j, 10].Value = asisWireData[j].COST;
                }


                // The three checks are separate ifs, so a node found in several id lists gets a
                // marker for each list.
                foreach (var i2 in wireFigs)
                {
                    if (endNodeIds.Contains(i2.UniqueName)) // 종점노드
                    {
                        var figure = i2.Copy() as ZenbeNex.FillCircleFigure;
                        figure.SetBoundBoxes();
                        figure.StrokeColor = System.Drawing.Color.LimeGreen;
                        figure.FillColor = System.Drawing.Color.LimeGreen;
                        figure.StrokeThickness = 4;
                        // Scaling about the figure's own fit-box centre grows the marker in place.
                        // End markers use factor 70 and inline markers use 50. The same end-marker
                        // instance is added to both controls.
                        figure = figure.ScaleAt(70, new Lemonade.Mathmatics.PointD(figure.FitBox.CenterX, figure.FitBox.CenterY)) as ZenbeNex.FillCircleFigure;
                        cadControl1.FigureContainer.AddFigure(figure);
                        cadControl2.FigureContainer.AddFigure(figure);
                    }
                    // Base-path inline nodes are drawn only on the left control.
                    if (baseInlineNodeIds.Contains(i2.UniqueName)) // asis
                    {
                        var figure = i2.Copy() as ZenbeNex.FillCircleFigure;
                        figure.SetBoundBoxes();
                        figure.StrokeColor = System.Drawing.Color.DarkOrange;
                        figure.FillColor = System.Drawing.Color.DarkOrange;
                        figure.StrokeThickness = 3;
                        figure = figure.ScaleAt(50, new Lemonade.Mathmatics.PointD(figure.FitBox.CenterX, figure.FitBox.CenterY)) as ZenbeNex.FillCircleFigure;
                        cadControl1.FigureContainer.AddFigure(figure);
                    }
                    // Short-path inline nodes are drawn only on the right control.
                    if (shortInlineNodeIds.Contains(i2.UniqueName))
                    {
                        var figure = i2.Copy() as ZenbeNex.FillCircleFigure;
                        figure.SetBoundBoxes();
                        figure.StrokeColor = System.Drawing.Color.DarkOrange;
                        figure.FillColor = System.Drawing.Color.DarkOrange;
                        figure.StrokeThickness = 3;
                        figure = figure.ScaleAt(50, new Lemonade.Mathmatics.PointD(figure.FitBox.CenterX, figure.FitBox.CenterY)) as ZenbeNex.FillCircleFigure;
                        cadControl2.FigureContainer.AddFigure(figure);
                    }
                }
                // Segments on a path get a thick coloured copy: red on the left and blue on the
                // right. All other segments are added as the shared black copies from connFigs, so
                // the same instance goes into both controls and into the controls of every report.
                foreach (var i2 in connFigs)
                {
                    if (basePathSegIds.Contains(i2.UniqueName)) // asis
                    {
                        var figure = i2.Copy();
                        figure.SetBoundBoxes();
                        figure.StrokeColor = System.Drawing.Color.Red;
                        figure.StrokeThickness = 3;
                        cadControl1.FigureContainer.AddFigure(figure);
                    }
                    else cadControl1.FigureContainer.AddFigure(i2);

                    if (shortPathSegIds.Contains(i2.UniqueName))
                    {
                        var figure = i2.Copy();
                        figure.SetBoundBoxes();
                        figure.StrokeColor = System.Drawing.Color.Blue;
                        figure.StrokeThickness = 3;
                        cadControl2.FigureContainer.AddFigure(figure);
                    }
                    else cadControl2.FigureContainer.AddFigure(i2);
                }
                // The view is zoomed to the drawing's extent before OffScreenBitmap is read, so
                // the picture placed over C9:L24 shows the whole layout.
                cadControl1.ZoomDocumentArea();
                var pic1 = book.Worksheets[currentSheetName].Pictures.AddPicture(cadControl1.OffScreenBitmap, book.Worksheets[currentSheetName].Range["C9:L24"]);
                pic1.BorderWidth = 4;
                pic1.BorderColor = System.Drawing.Color.Black;
                cadControl2.ZoomDocumentArea();
                // The short-path drawing is placed over O9:W24, beside the base-path drawing.
                var pic2 = book.Worksheets[currentSheetName].Pictures.AddPicture(cadControl2.OffScreenBitmap, book.Worksheets[currentSheetName].Range["O9:W24"]);
                pic2.BorderWidth = 4;
                pic2.BorderColor = System.Drawing.Color.Black;
            }
            //Main 삭제
            book.Worksheets.Remove(book.Worksheets["Main"]);

            //Summary 시트 active
            book.Worksheets.ActiveWorksheet = book.Worksheets["Summary"];
        }

        /// <summary>
        /// Scans every entity of the design and keeps entities of type -8000 that have a name and
        /// whose schematic node's ParentId is in nodeIds. Names are de-duplicated and kept in
        /// entity enumeration order; ListToString sorts them later.
        /// </summary>
        private List<string> GetConnList(List<string> nodeIds)
        {
            List<string> result = new List<string>();
            // A null id list yields an empty list, which becomes an empty "Inline : " text.
            if (nodeIds == null) return result;
            foreach (var item in _design.CDocument.EntityMgr.Entities.Values)
            {
                if (item == null)
                    continue;
                else
                {
                    if (item.Type != -8000)
                        continue;

                    if (string.IsNullOrEmpty(item.Name))
                        continue;
                    // Entities without a schematic node are skipped rather than treated as errors.
                    var node = FindQueries.Schm(_design, item.Id);
                    if (node == null)
                        continue;
                    if (nodeIds.Contains(node.ParentId))
                    {
                        if (!result.Contains(item.Name))
                            result.Add(item.Name);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// First collects the distinct from/to connectors that are not inline connectors, then
        /// keeps only those whose schematic ParentId is an end node. For example, wires A-X and X-B
        /// with inline [X] give candidates [A, B], and each is kept if its parent id is in
        /// endNodeIds.
        /// </summary>
        private List<string> GetEndList(List<CompareWireData> list, List<string> inLines, List<string> endNodeIds)
        {
            var result = new List<string>();
            var tmpList = new List<string>();
            // An empty or null wire list returns an empty list before inLines or endNodeIds are
            // read.
            if (list == null || list.Count() == 0) return result;
            foreach (var d in list)
            {
                if (!inLines.Contains(d.FROM_CONNECTOR) && !tmpList.Contains(d.FROM_CONNECTOR))
                    tmpList.Add(d.FROM_CONNECTOR);
                if (!inLines.Contains(d.TO_CONNECTOR) && !tmpList.Contains(d.TO_CONNECTOR))
                    tmpList.Add(d.TO_CONNECTOR);
            }
            foreach (var i in tmpList)
            {
                // Connector names that have no schematic are dropped.
                var connSchm = MFGHelper.GetConnectorSchmByConnectorName(_design, i); if (connSchm == null) continue;
                if (endNodeIds.Contains(connSchm.ParentId)) result.Add(i);
            }
            return result;
        }

        /// <summary>
        /// Sorts the caller's list in place, skips null or empty entries and joins the rest with
        /// the separator. For example, ["B", "", "A"] with " / " gives "A / B".
        /// </summary>
        private string ListToString(List<string> list, string middleChar = " ")
        {
            // Because the sort changes the passed list, the order of basePathConns is changed by
            // the time it is passed to GetEndList; that method only tests membership.
            list.Sort();
            string result = string.Empty;
            foreach (var item in list)
            {
                if (string.IsNullOrEmpty(item)) continue;
                if (string.IsNullOrEmpty(result)) result = item;
                else result += middleChar + item;
            }
            return result;
        }

        /// <summary>
        /// Returns one entry per wire record, in order, keeping duplicates. A null WIRE is added
        /// here but is skipped later by ListToString.
        /// </summary>
        private List<string> GetWires(List<CompareWireData> list)
        {
            var result = new List<string>();
            if (list == null) return result;
            foreach (var d in list)
            {
                result.Add(d.WIRE);
            }
            return result;
        }
        /// <summary>
        /// Disposes the designer component container only on explicit disposal, then lets the
        /// ribbon form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
