/*
 * Fills three report worksheets of the spreadsheet form. The two drawing sheets build an
 * off-screen CAD control from copies of the node, segment and assignment figures. They number the
 * connector or jig figures left to right by centre X, save the drawing with AddSpreaeSheetCadData,
 * and then expand a six-row template block for every ten numbered items. After writing the
 * numbers, labels and header fields, they place the image and draw borders. The circuit sheet
 * splits each wire into its two ends, sorts them by location and pin, and writes one template row
 * per end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Presentor.Gui.Document; (no file declares this namespace)
using WiringSystem.Presentor.Gui;
using ZenbeNex;
using Lemonade.Mathmatics;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using WiringSystem.Presentor.Management;

using DevExpress.XtraBars;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using System.Drawing.Drawing2D;
// using WiringSystem.Presentor.Printers; (no file declares this namespace)
// using NpoiHelper; (no file declares this namespace)
using DevExpress.Utils;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ValidationReportSpreadForm : RibbonForm
    {
        #region 조립도면심볼
        /// <summary>
        /// Connector sheet: node figures are copied as fill circles, recoloured and tripled in size
        /// about their centres. Segment figures are copied in black. Connector figures are copied
        /// and numbered. Label rows grow by one six-row block per ten items, counted as the item
        /// count divided by ten.
        /// </summary>
        private void 조립도면심볼(Worksheet worksheet)
        {
            ZenbeNex.CadControl cad_sub = CreateCadcontrol();
            // Maps the final item number (1, 2, …) to its label text and figure. The number is
            // both the text drawn on the figure and the value written to the sheet.
            Dictionary<int, Lemonade.Pair<string, IFigure>> dic = new Dictionary<int, Lemonade.Pair<string, IFigure>>();
            // Keyed by the figure's centre X, so sorting the keys orders items left to right.
            // checkPt offsets keep duplicate centres apart.
            Dictionary<double, Lemonade.Pair<string, IFigure>> dicitm1 = new Dictionary<double, Lemonade.Pair<string, IFigure>>();
            string fullnm = string.Empty;
            int cellRow_fin = 0;
            int k = 0;
            double checkPt = 0.001;
            // Only assignments whose Id matches a figure in _otherlyr produce an item; the others
            // are skipped.
            IList<ConnectorAssignment> connass = _design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            foreach (var item in _nodelyr.Figures)
            {
                // Each node copy is scaled by 3 around its own FitBox centre. SetBoundBoxes is
                // called again so the enlarged bounds are used when zooming.
                ZenbeNex.FillCircleFigure fill = item.Copy() as ZenbeNex.FillCircleFigure;
                fill.FillColor = Color.DodgerBlue;
                fill = fill.ScaleAt(3, new PointD(fill.FitBox.CenterX, fill.FitBox.CenterY)) as ZenbeNex.FillCircleFigure;
                fill.SetBoundBoxes();
                cad_sub.FigureContainer.AddFigure(fill);
            }
            foreach (var item in _seglyr.Figures)
            {
                var seg = item.Copy();
                seg.StrokeColor = Color.Black;
                seg.SetBoundBoxes();
                cad_sub.FigureContainer.AddFigure(seg);
            }
            foreach (var item in connass)
            {
                // The label is the assignment name, with the manufacture number on a second line
                // when present.
                if (!string.IsNullOrEmpty(item.Name)) fullnm = item.Name;
                if (!string.IsNullOrEmpty(item.ManufactureNumber)) fullnm += "\r\n" + item.ManufactureNumber;

                var plcfigure = _otherlyr.FindFigure(item.Id);
                if (plcfigure != null)
                {
                    // checkPt grows by 0.0001 for each found figure, so offsets differ per item.
                    // The first offset is 0.0011, the second 0.0012.
                    checkPt += 0.0001;
                    ZenbeNex.CompoundFigure clone = plcfigure.Copy() as ZenbeNex.CompoundFigure;
                    clone.SetBoundBoxes();
                    foreach (var subitem in clone.Figures)
                    {
                        subitem.StrokeColor = Color.Black;
                        subitem.SetBoundBoxes();
                    }

                    // A second connector with the same centre X, say 120.0, is stored under 120.0
                    // plus the current checkPt instead. It stays just to the right of the first
                    // one in the ordering.
                    if (!dicitm1.ContainsKey(clone.FitBox.CenterX)) dicitm1.Add(clone.FitBox.CenterX, new Lemonade.Pair<string, IFigure>(fullnm, clone));
                    else dicitm1.Add(clone.FitBox.CenterX + checkPt, new Lemonade.Pair<string, IFigure>(fullnm, clone));
                }
                else continue;
            }
            // With nothing to number, the sheet is left untouched and no CAD data is saved.
            if (dicitm1 == null || dicitm1.Count == 0 ) return; 
            // Ascending centre X; the dictionary built from it is enumerated below to assign
            // numbers 1..n in that order.
            var order = from key in dicitm1 orderby key.Key select key;
            var dicitm2 = order.ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);
            foreach (var item in dicitm2)
            {
                k++;
                cad_sub.FigureContainer.AddFigure(item.Value.SecondItem);
                // Places the item number as text relative to its figure, so the picture and the
                // sheet share the same numbering.
                var txt = CreateText(k.ToString(), item.Value.SecondItem, 0);
                cad_sub.FigureContainer.AddFigure(txt);
                dic.Add(k, new Lemonade.Pair<string, IFigure>(item.Value.FirstItem, item.Value.SecondItem));
            }

            // Saves the finished drawing under this sheet name before the sheet rows are laid out.
            AddSpreaeSheetCadData(cad_sub, "조립도면심볼");

            // Integer division happens before the double conversion. With 25 items, tt is 2, so
            // two extra blocks are added.
            double tt = dic.Count / 10;
            double cnt = Math.Truncate(tt);

            // Zero-based row indexes of the six template rows that make up one label block. The
            // first block is already present in the sheet.
            int insertInfoRowNumber = 4;
            int insertRowNumber2 = 5;
            int insertCell = 6;
            int insertRow3 = 7;
            int insertHeaderNumber = 8;
            int insertHeaderNumber2 = 9;

            // Starts at the last template row, so it stays valid when no block is copied.
            cellRow_fin = insertHeaderNumber2;
            Row curRow = worksheet.Rows[insertInfoRowNumber];
            Row curRow2 = worksheet.Rows[insertRowNumber2];
            Row curRow3 = worksheet.Rows[insertCell];
            Row curRow4 = worksheet.Rows[insertRow3];
            Row curRow5 = worksheet.Rows[insertHeaderNumber];
            Row curRow6 = worksheet.Rows[insertHeaderNumber2];

            // Block i is placed 6*(i+1) rows below the template. For i = 0 this gives rows 10 to
            // 15.
            for (int i = 0; i < cnt; i++)
            {
                int tmpRn = insertInfoRowNumber + (i + 1) * 6;
                int tmpRn2 = insertRowNumber2 + (i + 1) * 6;

                int tmpRn3 = insertCell + (i + 1) * 6;
                int tmpRn4 = insertRow3 + (i + 1) * 6;

                int tmpRn5 = insertHeaderNumber + (i + 1) * 6;
                int tmpRn6 = insertHeaderNumber2 + (i + 1) * 6;
                cellRow_fin = tmpRn6;

                // Copies values, formats and row settings of each template row, so every new block
                // looks like the first.
                worksheet.Rows[tmpRn].CopyFrom(curRow, PasteSpecial.All);
                worksheet.Rows[tmpRn2].CopyFrom(curRow2, PasteSpecial.All);
                worksheet.Rows[tmpRn3].CopyFrom(curRow3, PasteSpecial.All);
                worksheet.Rows[tmpRn4].CopyFrom(curRow4, PasteSpecial.All);
                worksheet.Rows[tmpRn5].CopyFrom(curRow5, PasteSpecial.All);
                worksheet.Rows[tmpRn6].CopyFrom(curRow6, PasteSpecial.All);

                // These addresses use A1 notation, which counts rows from one, while Rows and
                // Cells indexes count from zero.
                string mergeCell1 = "B" + tmpRn3;
                string mergeCel2 = "B" + tmpRn6;

                string mergeCell5 = "A" + tmpRn;
                string mergeCell6 = "X" + tmpRn;

                worksheet.MergeCells(worksheet.Range[mergeCell1 + ":" + mergeCel2]);
                worksheet.MergeCells(worksheet.Range[mergeCell5 + ":" + mergeCell6]);

                // Sets the height of the row just above the block's first copied row.
                worksheet.Rows[tmpRn - 1].Height = 40;

                // Writes the block number. The template block is the first, so copies start at 2.
                worksheet.Cells[tmpRn2, 1].Value = (i + 2);
            }

            int cntCell = 0;
            int lengthDivide = -1;
            int insertRowLength = 5;

            // Ten items fill one block across columns 4, 6, …, 22. The number goes in the upper
            // row and the label in the row below. For item index 12, the switch at index 10 sets
            // insertRowLength to 11 and cntCell to 2, so column 8 gets 13 in row 10 and the label
            // in row 11.
            for (int i = 0; i < dic.Count; i++)
            {
                if (cntCell == 10)
                {
                    cntCell = 0;
                    lengthDivide++;
                    // Moves to the same pair of rows in the next six-row block.
                    insertRowLength = 5 + 6 * (lengthDivide + 1);                
                }
                int curCell = 2 * (2 + cntCell);
                cntCell++;

                // The keys were added as 1..n in order, so this writes i + 1.
                worksheet.Cells[insertRowLength - 1, curCell].Value = dic.Keys.ToList()[i];

                string depth = string.Empty;
                if (!string.IsNullOrEmpty(dic.Values.ToList()[i].FirstItem)) depth = dic.Values.ToList()[i].FirstItem;
                worksheet.Cells[insertRowLength, curCell].Value = depth;

            }
            // Header fields: project, item, step, user and time, in fixed cells of the template.
            worksheet.Cells[1, 4].Value = _prjName;
            worksheet.Cells[2, 4].Value = _itemName;
            worksheet.Cells[1, 19].Value = _stepName;
            worksheet.Cells[1, 22].Value = _userNm;
            worksheet.Cells[2, 22].Value = _tNow;

            // Fits the view to all figures before the drawing is captured into the sheet.
            cad_sub.ZoomDocumentArea();

            // Renders the CAD control into the worksheet, using the last block row.
            CreateImage(worksheet, cad_sub, cellRow_fin);

            // Footer areas start right below the last block: three merged rows across A to X, then
            // G to R over two rows, then one 50-high merged row.
            if (_divide > 0)
            {
                Range foot01 = worksheet.Range["A" + (cellRow_fin + 1) + ":X" + (cellRow_fin + 3)];
                foot01.Merge();
                Range foot02 = worksheet.Range["G" + (cellRow_fin + 4) + ":R" + (cellRow_fin + 5)];
                foot02.Merge();
                Range foot03 = worksheet.Range["A" + (cellRow_fin + 6) + ":X" + (cellRow_fin + 6)];
                foot03.Merge();
                foot03.RowHeight = 50;
            }

            // cellRow_fin is at least 9 once items exist, so the border range always covers the
            // header and all blocks.
            if (cellRow_fin > 0) worksheet.Range["B2:X" + (cellRow_fin + 5)].Borders.SetAllBorders(Color.Gray, BorderLineStyle.Thin);

        }
        #endregion
        #region 회로점검 
        /// <summary>
        /// Circuit check sheet: each wire gives a row for its from end and one for its to end. Rows
        /// are ordered by connector location, then by pin number, and each is written into a copy
        /// of template row 5.
        /// </summary>
        private void 회로점검(Worksheet worksheet)
        {
            var models = FindHelper.GetUpdatedDbWireListByIHarnessDesign(_design);
            // No wires leaves the sheet untouched, without header values or borders.
            if (models.Count == 0) return;

            List<sortByConnName> sortByConn = new List<sortByConnName>();

            foreach (var item in models)
            {
                sortByConnName wireToWire = new sortByConnName();
                wireToWire.location = item.FromConnectorId;
                wireToWire.WireName = item.WireName;

                // A wire whose from pin FBDHelper.VariableCheck rejects is skipped entirely. If
                // only the to pin is rejected, the from row is kept and the to row is dropped.
                if (FBDHelper.VariableCheck(item.FromPinId)) wireToWire.PinNumber = Convert.ToInt32(item.FromPinId);
                else continue;
                
                wireToWire.Color = item.Color;
                sortByConn.Add(wireToWire);

                sortByConnName wireToWire2 = new sortByConnName();
                wireToWire2.location = item.ToConnectorId;
                wireToWire2.WireName = item.WireName;
                if (FBDHelper.VariableCheck(item.ToPinId)) wireToWire2.PinNumber = Convert.ToInt32(item.ToPinId);
                else continue;
                wireToWire2.Color = item.Color;

                sortByConn.Add(wireToWire2);
            }

            // Compares location first, so all pins of one connector stay together. For example,
            // location C1 with pins 3 and 1 lists pin 1 first.
            sortByConn.Sort(delegate(sortByConnName p1, sortByConnName p2)
            {
                if (p1.location != p2.location) return p1.location.CompareTo(p2.location);
                else return p1.PinNumber.CompareTo(p2.PinNumber);
            });

            int cellRow_fin = 0;

            for (int i = 0; i < sortByConn.Count; i++)
            {
                // Row index 5 is the template. Entry i is copied to index 5 + i, so the first
                // entry is written over the template row itself.
                int insertRowNumber = 5;
                Row curRow = worksheet.Rows[insertRowNumber];
                // cellRow_fin is the row just filled, counted from one, which is the A1 row number
                // used for the border range.
                cellRow_fin = insertRowNumber + (i + 1);
                worksheet.Rows[cellRow_fin - 1].CopyFrom(curRow, PasteSpecial.All);
                 
                // Columns hold the running number, location, wire name, pin number and colour.
                worksheet.Cells[cellRow_fin - 1, 1].Value = (i + 1);
                worksheet.Cells[cellRow_fin - 1, 2].Value = sortByConn[i].location;
                worksheet.Cells[cellRow_fin - 1, 5].Value = sortByConn[i].WireName;
                worksheet.Cells[cellRow_fin - 1, 7].Value = sortByConn[i].PinNumber;
                worksheet.Cells[cellRow_fin - 1, 11].Value = sortByConn[i].Color;
            }
            // This template keeps its header fields one column to the left of the two drawing
            // sheets.
            worksheet.Cells[1, 3].Value = _prjName;
            worksheet.Cells[2, 3].Value = _itemName;

            worksheet.Cells[1, 18].Value = _stepName;
            worksheet.Cells[1, 21].Value = _userNm;
            worksheet.Cells[2, 21].Value = _tNow;

            // Stays 0 only when every wire was skipped, and then no borders are drawn.
            if (cellRow_fin > 0) worksheet.Range["B2:X" + cellRow_fin].Borders.SetAllBorders(Color.Gray, BorderLineStyle.Thin);

        }
        #endregion
        #region 조립판지그
        /// <summary>
        /// Jig sheet: same layout and numbering as the connector sheet, but built from jig
        /// assignments and labelled only with the jig name.
        /// </summary>
        private void 조립판지그(Worksheet worksheet)
        {
            ZenbeNex.CadControl cad_sub = CreateCadcontrol();
            Dictionary<int, Lemonade.Pair<string, IFigure>> dic = new Dictionary<int, Lemonade.Pair<string, IFigure>>();
            Dictionary<double, Lemonade.Pair<string, IFigure>> dicitm1 = new Dictionary<double, Lemonade.Pair<string, IFigure>>();
            string fullnm = string.Empty;
            int cellRow_fin = 0;
            int k = 0;
            double checkPt = 0.001;
            IList<JigAssignment> jigassignment = _design.Document.PartAssignments.GetItems<JigAssignment>();

            foreach (var item in _nodelyr.Figures)
            {
                ZenbeNex.FillCircleFigure fill = item.Copy() as ZenbeNex.FillCircleFigure;
                fill.FillColor = Color.DodgerBlue;
                fill = fill.ScaleAt(3, new PointD(fill.FitBox.CenterX, fill.FitBox.CenterY)) as ZenbeNex.FillCircleFigure;
                fill.SetBoundBoxes();
                cad_sub.FigureContainer.AddFigure(fill);
            }
            foreach (var item in _seglyr.Figures)
            {
                var seg = item.Copy();
                seg.StrokeColor = Color.Black;
                seg.SetBoundBoxes();
                cad_sub.FigureContainer.AddFigure(seg);
            }
            foreach (var item in jigassignment)
            {
                // Every jig sets the label directly, so no text carries over from an earlier item.
                fullnm = item.JigName; 
                var plcfigure = _otherlyr.FindFigure(item.Id);
                if (plcfigure != null)
                {
                    checkPt += 0.0001;
                    ZenbeNex.CompoundFigure clone = plcfigure.Copy() as ZenbeNex.CompoundFigure;
                    clone.SetBoundBoxes();
                    foreach (var subitem in clone.Figures)
                    {
                        subitem.StrokeColor = Color.Black;
                        subitem.SetBoundBoxes();
                    }

                    // Same left-to-right keying with checkPt offsets for jigs sharing a centre X.
                    if (!dicitm1.ContainsKey(clone.FitBox.CenterX)) dicitm1.Add(clone.FitBox.CenterX, new Lemonade.Pair<string, IFigure>(fullnm, clone));
                    else dicitm1.Add(clone.FitBox.CenterX + checkPt, new Lemonade.Pair<string, IFigure>(fullnm, clone));
                }
                else continue;
            }
            // Without placed jig figures the sheet is not filled and no CAD data is stored.
            if (dicitm1 == null || dicitm1.Count == 0) return; 
            var order = from key in dicitm1 orderby key.Key select key;
            var dicitm2 = order.ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);
            foreach (var item in dicitm2)
            {
                k++;
                cad_sub.FigureContainer.AddFigure(item.Value.SecondItem);
                var txt = CreateText(k.ToString(), item.Value.SecondItem, 0);
                cad_sub.FigureContainer.AddFigure(txt);
                dic.Add(k, new Lemonade.Pair<string, IFigure>(item.Value.FirstItem, item.Value.SecondItem));
            }

            // Stored under the jig sheet name; the rows below mirror the connector sheet.
            AddSpreaeSheetCadData(cad_sub, "조립판지그");

            // Same block count: item count divided by ten, truncated.
            double tt = dic.Count / 10;
            double cnt = Math.Truncate(tt);

            int insertInfoRowNumber = 4;
            int insertRowNumber2 = 5;
            int insertCell = 6;
            int insertRow3 = 7;
            int insertHeaderNumber = 8;
            int insertHeaderNumber2 = 9;

            cellRow_fin = insertHeaderNumber2;
            Row curRow = worksheet.Rows[insertInfoRowNumber];
            Row curRow2 = worksheet.Rows[insertRowNumber2];
            Row curRow3 = worksheet.Rows[insertCell];
            Row curRow4 = worksheet.Rows[insertRow3];
            Row curRow5 = worksheet.Rows[insertHeaderNumber];
            Row curRow6 = worksheet.Rows[insertHeaderNumber2];

            // Extra label blocks are copied six rows apart from the template rows 4 to 9.
            for (int i = 0; i < cnt; i++)
            {
                int tmpRn = insertInfoRowNumber + (i + 1) * 6;
                int tmpRn2 = insertRowNumber2 + (i + 1) * 6;

                int tmpRn3 = insertCell + (i + 1) * 6;
                int tmpRn4 = insertRow3 + (i + 1) * 6;

                int tmpRn5 = insertHeaderNumber + (i + 1) * 6;
                int tmpRn6 = insertHeaderNumber2 + (i + 1) * 6;
                cellRow_fin = tmpRn6;

                worksheet.Rows[tmpRn].CopyFrom(curRow, PasteSpecial.All);
                worksheet.Rows[tmpRn2].CopyFrom(curRow2, PasteSpecial.All);
                worksheet.Rows[tmpRn3].CopyFrom(curRow3, PasteSpecial.All);
                worksheet.Rows[tmpRn4].CopyFrom(curRow4, PasteSpecial.All);
                worksheet.Rows[tmpRn5].CopyFrom(curRow5, PasteSpecial.All);
                worksheet.Rows[tmpRn6].CopyFrom(curRow6, PasteSpecial.All);

                string mergeCell1 = "B" + tmpRn3;
                string mergeCel2 = "B" + tmpRn6;

                string mergeCell5 = "A" + tmpRn;
                string mergeCell6 = "X" + tmpRn;

                worksheet.MergeCells(worksheet.Range[mergeCell1 + ":" + mergeCel2]);
                worksheet.MergeCells(worksheet.Range[mergeCell5 + ":" + mergeCell6]);

                worksheet.Rows[tmpRn - 1].Height = 40;

                worksheet.Cells[tmpRn2, 1].Value = (i + 2);
            }

            int cntCell = 0;
            int lengthDivide = -1;
            int insertRowLength = 5;

            // Ten numbers per block, in every other column starting at 4. Each name goes in the
            // row below its number.
            for (int i = 0; i < dic.Count; i++)
            {
                if (cntCell == 10)
                {
                    cntCell = 0;
                    lengthDivide++;
                    insertRowLength = 5 + 6 * (lengthDivide + 1);
                }
                int curCell = 2 * (2 + cntCell);
                cntCell++;

                worksheet.Cells[insertRowLength - 1, curCell].Value = dic.Keys.ToList()[i];

                string depth = string.Empty;
                if (!string.IsNullOrEmpty(dic.Values.ToList()[i].FirstItem)) depth = dic.Values.ToList()[i].FirstItem;
                worksheet.Cells[insertRowLength, curCell].Value = depth;

            }
            worksheet.Cells[1, 4].Value = _prjName;
            worksheet.Cells[2, 4].Value = _itemName;
            worksheet.Cells[1, 19].Value = _stepName;
            worksheet.Cells[1, 22].Value = _userNm;
            worksheet.Cells[2, 22].Value = _tNow;

            // Zoom to fit before capture, so every numbered jig appears in the image.
            cad_sub.ZoomDocumentArea();

            CreateImage(worksheet, cad_sub, cellRow_fin);

            // Same footer merges as the connector sheet, placed below the last block.
            if (_divide > 0)
            {
                Range foot01 = worksheet.Range["A" + (cellRow_fin + 1) + ":X" + (cellRow_fin + 3)];
                foot01.Merge();
                Range foot02 = worksheet.Range["G" + (cellRow_fin + 4) + ":R" + (cellRow_fin + 5)];
                foot02.Merge();
                Range foot03 = worksheet.Range["A" + (cellRow_fin + 6) + ":X" + (cellRow_fin + 6)];
                foot03.Merge();
                foot03.RowHeight = 50;
            }

            // Borders run from B2 to five rows past the last block row.
            if (cellRow_fin > 0) worksheet.Range["B2:X" + (cellRow_fin + 5)].Borders.SetAllBorders(Color.Gray, BorderLineStyle.Thin);

        }
        #endregion
    }
}
