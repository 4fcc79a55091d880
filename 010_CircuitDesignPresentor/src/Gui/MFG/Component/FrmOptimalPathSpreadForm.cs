/*
 * Builds an optimal-path report workbook from the spreadsheet template and shows it in the form's
 * spreadsheet control. The constructor shows a wait form while Run fills the workbook. Run writes
 * a "Summary" sheet with one row per path. It then gives each path its own sheet, copied from the
 * template's "Main" sheet, holding two rendered drawings (base path and short path), inline and
 * end connector lists, and the wire table. GetConnList, GetEndList, GetWires and ListToString turn
 * path data into the connector and wire strings placed in cells. All drawings start from
 * black-stroked copies of the InLine and Node layer figures, so recolouring never touches the
 * design's own figures.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.Spreadsheet;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmOptimalPathSpreadForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Designer container; it is disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs the whole report build synchronously inside the constructor, so the form is
        /// complete before it is first shown.
        /// </summary>
        public FrmOptimalPathSpreadForm(IApp app, ICircuitDesign design)
        {
            // Closes any wait form still open, so ShowForm below starts with none displayed.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("Create Report..");

            this.InitializeComponent();

            // Collapses the ribbon so the spreadsheet gets most of the window.
            this.ribbonControl1.Minimized = true;

            this._design = design;
            this._app = app;
            // Run needs _design and _app assigned first, because it reads both.
            Run();

            SplashScreenManager.CloseForm();
        }

        private void Run()
        {
            // Paths come from the app's active design, while layers and connectors below are read
            // from _design. When there are no paths, Run returns before the template is loaded,
            // and the control stays empty.
            var pathList = TopologyHelper.BestPathReport(this._app.ActiveDesign);

            if (pathList.Count == 0)
                return;

            var inLineLayer = AppHelper.GetLayer(this._design, MfgLayerCategory.InLine.ToString());
            var nodeLayer = AppHelper.GetLayer(this._design, MfgLayerCategory.Node.ToString());
            var baseFigures = new List<IFigure>();
            var shortFigures = new List<IFigure>();

            // The template path is the application startup folder plus a fixed relative path to
            // OptimalPathReport.xlsx.
            var reportPath = new DirectoryInfo(Application.StartupPath).ToString();
            var strFile = "\\HelpFile\\ReferenceExcel\\OptimalPathReport.xlsx";
            reportPath = reportPath + strFile;

            if (string.IsNullOrEmpty(reportPath))
                return;

            this.spreadsheetControl1.LoadDocument(reportPath);
            this.spreadsheetControl1.Refresh();
            // Unbinds Ctrl+S from the spreadsheet control, so that key no longer reaches the
            // control's own save handling.
            this.spreadsheetControl1.RemoveShortcutKey(Keys.S, Keys.Control);

            // UniqueName is copied from the source figure because every later highlight test
            // matches these copies by UniqueName against the path's ID lists.
            foreach (var node in inLineLayer.Figures)
            {
                var figCopy = node.Copy();
                figCopy.UniqueName = node.UniqueName;
                figCopy.SetBoundBoxes();
                figCopy.StrokeColor = Color.Black;
                baseFigures.Add(figCopy);
            }

            foreach (var node in nodeLayer.Figures)
            {
                var figCopy = node.Copy();
                figCopy.UniqueName = node.UniqueName;
                figCopy.SetBoundBoxes();
                figCopy.StrokeColor = Color.Black;
                shortFigures.Add(figCopy);
            }

            IWorkbook workbook = this.spreadsheetControl1.Document;
            // Month and day are not zero-padded, so single-digit values appear as one digit.
            string date = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;

            //////////////////////////////////////////////////////////////////////////////
            //Summary
            //////////////////////////////////////////////////////////////////////////////
            workbook.Worksheets["Summary"].ActiveView.ShowGridlines = false;

            ((Range)workbook.Worksheets["Summary"].Cells[1, 7]).Value = "Date : " + date;

            // One row per path, starting at row offset 5. Count columns are node counts times two.
            // For example, 3 base inline nodes and 1 short inline node give 6, 2 and (1 - 3) * 2 =
            // -4. The length difference is short minus base, so a shorter path gives a negative
            // value.
            for (int index = 0; index < pathList.Count(); index++)
            {
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 1]).Value = index + 1;
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 2]).Value = ListToString(GetWires(pathList[index].asisWireData), " ");
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 3]).Value = pathList[index].asisWireData.Count();
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 4]).Value = pathList[index].basePathLen;
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 5]).Value = pathList[index].shortPathLen;
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 6]).Value = pathList[index].shortPathLen - pathList[index].basePathLen;
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 7]).Value = pathList[index].baseInlineNodeIds.Count * 2;
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 8]).Value = pathList[index].shortInlineNodeIds.Count * 2;
                ((Range)workbook.Worksheets["Summary"].Cells[5 + index, 9]).Value = (pathList[index].shortInlineNodeIds.Count - pathList[index].baseInlineNodeIds.Count) * 2;

                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 1]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 2]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 3]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 4]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 5]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 6]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 7]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 8]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
                ((Formatting)workbook.Worksheets["Summary"].Cells[5 + index, 9]).Borders.SetOutsideBorders(Color.Black, BorderLineStyle.Thin);
            }

            //////////////////////////////////////////////////////////////////////////////
            //Summary END
            //////////////////////////////////////////////////////////////////////////////
            string firstFormat = "Report";

            // Each path gets its own sheet, and each sheet needs the "Main" template. For this
            // reason Main is removed only after this loop ends.
            for (int i = 0; i < pathList.Count(); i++)
            {
                var baseSegIds = pathList[i].basePathSegIds;
                var shortSegIds = pathList[i].shortPathSegIds;
                var endNodeIds = pathList[i].endNodeIds;
                var basenodeIds = pathList[i].baseInlineNodeIds;
                var shortnodeIds = pathList[i].shortInlineNodeIds;
                var compareWireData = pathList[i].asisWireData;

                // Sheet names run Report1, Report2, and so on, in pathList order.
                var format = firstFormat + (i + 1).ToString();
                workbook.Worksheets.Add(format);
                workbook.Worksheets[format].CopyFrom(workbook.Worksheets["Main"]);

                // Two off-screen CAD controls at 700x500: one draws the base path and one draws
                // the short path. They are rendered to bitmaps, never shown.
                var baseControl = new CadControl();
                baseControl.Size = new System.Drawing.Size(700, 500);
                baseControl.BackColor = Color.White;

                var shortControl = new CadControl();
                shortControl.Size = new System.Drawing.Size(700, 500);
                shortControl.BackColor = Color.White;

                ((Range)workbook.Worksheets[format].Cells[3, 1]).Value = "Date : " + date;
                ((Range)workbook.Worksheets[format].Cells[4, 1]).Value = "Report : " + (i + 1).ToString() + " / " + pathList.Count().ToString();

                var baseLen = MFGHelper.DoubleToString(pathList[i].basePathLen, false, false);
                var shortLen = MFGHelper.DoubleToString(pathList[i].shortPathLen, false, false);

                ((Range)workbook.Worksheets[format].Cells[25, 1]).Value = "Bundle Len : " + baseLen;
                ((Range)workbook.Worksheets[format].Cells[25, 13]).Value = "Bundle Len : " + shortLen;

                var baseConnList = GetConnList(basenodeIds);
                var shortConnList = GetConnList(shortnodeIds);

                var baseConnString = ListToString(baseConnList, " / ");
                var shortConnString = ListToString(shortConnList, " / ");

                ((Range)workbook.Worksheets[format].Cells[26, 1]).Value = "Inline : " + baseConnString;
                ((Range)workbook.Worksheets[format].Cells[26, 13]).Value = "Inline : " + shortConnString;

                // The end list is computed against the base inline connectors only. The same
                // string is therefore written under both drawings.
                var endConnList = GetEndList(compareWireData, baseConnList, endNodeIds);
                var endConnString = ListToString(endConnList, " / ");

                ((Range)workbook.Worksheets[format].Cells[27, 1]).Value = "End : " + endConnString;
                ((Range)workbook.Worksheets[format].Cells[27, 13]).Value = "End : " + endConnString;

                // Wire rows start at row offset 31, one row per wire. Column offset 2 is left
                // untouched.
                for (int index = 0; index < compareWireData.Count; index++)
                {
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 1]).Value = compareWireData[index].ITEM;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 3]).Value = compareWireData[index].WIRE;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 4]).Value = compareWireData[index].FROM_CONNECTOR;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 5]).Value = compareWireData[index].PIN_ID1;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 6]).Value = compareWireData[index].TO_CONNECTOR;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 7]).Value = compareWireData[index].PIN_ID2;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 8]).Value = compareWireData[index].LEN;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 9]).Value = compareWireData[index].WEIGHT;
                    ((Range)workbook.Worksheets[format].Cells[index + 31, 10]).Value = compareWireData[index].COST;
                }

                // Marks nodes on both drawings. End nodes are lime green and scaled by 70 about
                // their centre. Inline nodes are dark orange and scaled by 50, shown only on the
                // drawing whose inline ID list holds them. One end figure instance is added to
                // both containers.
                foreach (var baseFigure in shortFigures)
                {
                    var fig = baseFigure;

                    if (endNodeIds.Contains(fig.UniqueName))
                    {
                        var end = baseFigure.Copy() as FillCircleFigure;
                        end.SetBoundBoxes();
                        end.StrokeColor = Color.LimeGreen;
                        end.FillColor = Color.LimeGreen;
                        end.StrokeThickness = 4;
                        // ScaleAt returns a new figure, which is cast back to FillCircleFigure, so
                        // the scaled result must be reassigned.
                        end = end.ScaleAt(70, new PointD(end.FitBox.CenterX, end.FitBox.CenterY)) as FillCircleFigure;
                        baseControl.FigureContainer.AddFigure(end);
                        shortControl.FigureContainer.AddFigure(end);
                    }

                    if (basenodeIds.Contains(fig.UniqueName))
                    {
                        var start = baseFigure.Copy() as FillCircleFigure;
                        start.SetBoundBoxes();
                        start.StrokeColor = Color.DarkOrange;
                        start.FillColor = Color.DarkOrange;
                        start.StrokeThickness = 3;
                        start = start.ScaleAt(50, new PointD(start.FitBox.CenterX, start.FitBox.CenterY)) as FillCircleFigure;
                        baseControl.FigureContainer.AddFigure(start);
                    }

                    if (shortnodeIds.Contains(fig.UniqueName))
                    {
                        var start = baseFigure.Copy() as FillCircleFigure;
                        start.SetBoundBoxes();
                        start.StrokeColor = Color.DarkOrange;
                        start.FillColor = Color.DarkOrange;
                        start.StrokeThickness = 3;
                        start = start.ScaleAt(50, new PointD(start.FitBox.CenterX, start.FitBox.CenterY)) as FillCircleFigure;
                        shortControl.FigureContainer.AddFigure(start);
                    }
                }

                // Segments on the base path get a red, thicker copy. All other segments are added
                // as the shared black instances, which are reused by every control across all
                // paths.
                foreach (var baseFigure in baseFigures)
                {
                    var fig = baseFigure;

                    if (baseSegIds.Contains(fig.UniqueName))
                    {
                        var copy = fig.Copy();
                        copy.SetBoundBoxes();
                        copy.StrokeColor = Color.Red;
                        copy.StrokeThickness = 3;
                        baseControl.FigureContainer.AddFigure(copy);
                    }
                    else
                        baseControl.FigureContainer.AddFigure(fig);
                }

                // Zooms to the drawing's extent before OffScreenBitmap is read, so the captured
                // picture frames the whole layout.
                baseControl.ZoomDocumentArea();

                // The base drawing fills C9:L24 and the short drawing fills O9:W24 on the path's
                // sheet.
                Picture basePicture = workbook.Worksheets[format].Pictures.AddPicture(baseControl.OffScreenBitmap, workbook.Worksheets[format].Range["C9:L24"]);
                basePicture.BorderWidth = 4;
                basePicture.BorderColor = Color.Black;

                // Same pass as for the base drawing, but it keys on the short path's segment IDs
                // and highlights them in blue.
                foreach (var baseFigure in baseFigures)
                {
                    var fig = baseFigure;

                    if (shortSegIds.Contains(fig.UniqueName))
                    {
                        var copy = fig.Copy();
                        copy.SetBoundBoxes();
                        copy.StrokeColor = Color.Blue;
                        copy.StrokeThickness = 3;
                        shortControl.FigureContainer.AddFigure(copy);
                    }
                    else
                        shortControl.FigureContainer.AddFigure(fig);
                }

                shortControl.ZoomDocumentArea();

                Picture shortPicture = workbook.Worksheets[format].Pictures.AddPicture(shortControl.OffScreenBitmap, workbook.Worksheets[format].Range["O9:W24"]);
                shortPicture.BorderWidth = 4;
                shortPicture.BorderColor = Color.Black;
            }



            // Deletes the template sheet once every report sheet has been copied from it, then
            // opens the workbook on Summary.
            workbook.Worksheets.Remove(workbook.Worksheets["Main"]);
            workbook.Worksheets.ActiveWorksheet = workbook.Worksheets["Summary"];

        }

        /// <summary>
        /// Returns the names of connector entities whose schematic parent is one of nodeIds. Each
        /// name appears once, in entity enumeration order. A null nodeIds gives an empty list.
        /// </summary>
        private List<string> GetConnList(List<string> nodeIds)
        {
            var connList = new List<string>();
            if (nodeIds == null) return connList;

            foreach (var entity in this._design.CDocument.EntityMgr.Entities.Values.OfType<EntityPack>())
            {
                if (entity == null) continue;
                // Only connector-type entities are considered.
                if (entity.Type != (int)MfgEntityType.MConn)   // the connector model (-8000), as the 051 copy tests
                    continue;

                if (string.IsNullOrEmpty(entity.Name))
                    continue;

                // Entities without a schematic object are skipped, because the match is made on
                // the schematic's ParentId.
                var schm = FindQueries.Schm(this._design, entity.Id);

                if (schm == null)
                    continue;

                if (nodeIds.Contains(schm.ParentId))
                {
                    if (!connList.Contains(entity.Name))
                        connList.Add(entity.Name);
                }
            }

            return connList;
        }

        /// <summary>
        /// Collects connector names from both wire ends, skipping the given inline connectors and
        /// duplicates. It keeps those whose schematic parent is an end node. For example, wires A→B
        /// and B→X with X inline give the search list [A, B]; if only A's parent is in endNodeIds,
        /// the result is [A]. A null or empty wire list gives an empty list.
        /// </summary>
        private List<string> GetEndList(List<CompareWireData> list, List<string> inLines, List<string> endNodeIds)
        {
            var connList = new List<string>();

            var searchList = new List<string>();

            if (list == null || list.Count() == 0)
                return connList;

            foreach (var compareWireData in list)
            {
                if (!inLines.Contains(compareWireData.FROM_CONNECTOR) && !searchList.Contains(compareWireData.FROM_CONNECTOR))
                    searchList.Add(compareWireData.FROM_CONNECTOR);
                if (!inLines.Contains(compareWireData.TO_CONNECTOR) && !searchList.Contains(compareWireData.TO_CONNECTOR))
                    searchList.Add(compareWireData.TO_CONNECTOR);
            }

            foreach (var connName in searchList)
            {
                // Names with no connector schematic are skipped.
                var schm = MFGHelper.GetConnectorSchmByConnectorName(this._design, connName, "");
                if (schm == null) continue;
                if (endNodeIds.Contains(schm.ParentId))
                    connList.Add(connName);

            }

            return connList;
        }

        /// <summary>
        /// Sorts the passed list in place, which changes the caller's list, then joins its
        /// non-empty entries with middleChar. For example, ["W2", "W1", ""] with " / " gives "W1 /
        /// W2". An empty list gives an empty string.
        /// </summary>
        private string ListToString(List<string> list, string middleChar = " ")
        {
            list.Sort();
            var str = string.Empty;

            foreach (var s in list)
            {
                if (string.IsNullOrEmpty(s)) continue;
                if (string.IsNullOrEmpty(str))
                    str = s;
                else
                    str = str + middleChar + s;
            }

            return str;
        }

        /// <summary>
        /// Returns each wire's WIRE value in input order, keeping duplicates. A null list gives an
        /// empty list. ListToString sorts the result later.
        /// </summary>
        private List<string> GetWires(List<CompareWireData> list)
        {
            var wireList = new List<string>();

            if (list == null) return wireList;

            foreach (var compareWireData in list)
            {
                wireList.Add(compareWireData.WIRE);
            }

            return wireList;
        }

        /// <summary>
        /// Standard designer disposal: frees the components container, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
