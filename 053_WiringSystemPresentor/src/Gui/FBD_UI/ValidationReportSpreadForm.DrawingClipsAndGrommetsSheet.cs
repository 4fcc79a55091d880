/*
 * Builds an assembly-drawing sheet for jigs, grommets, protectors and clips. It copies the node
 * and segment figures into a new CAD control and gathers a labelled figure for each part
 * assignment. It then sorts the parts by horizontal centre, draws a running number beside each
 * one, and writes the numbers and labels into the worksheet in bands of ten columns. The method
 * reads form fields such as _design, the layer fields and the header values, and expects the
 * worksheet to already hold the first seven-row band as a template.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using Lemonade;
using ZenbeNex;
// using Lemonade.Results; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Optimize.Spec; (no file declares this namespace)
// using WiringSystem.Presentor.Tools; (no file declares this namespace)
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;
// using ProgressForm = WiringSystem.Presentor.Forms.ProgressForm; (no file declares this namespace)
using Lemonade.Mathmatics;
using WW.Math;
using WiringSystem.Model;
// using WiringSystem.Relation; (no file declares this namespace)
using DevExpress.Spreadsheet;
namespace WiringSystem.Presentor.Gui.FBD_UI
{
    /// <summary>
    /// form : 검표서 테이블 스프레드 시트
    /// </summary>
    /// <remarks></remarks>
    public partial class ValidationReportSpreadForm : RibbonForm
    {
        #region [Private]
        private void 조립도면성형끝단클립그로멧(Worksheet worksheet)
        {
            var cad = CreateCadcontrol();

            // Final numbered list: key is the running number from 1 upward, value is the label and
            // its figure, in ascending centre-x order.
            var dic = new Dictionary<int, Lemonade.Pair<string, IFigure>>();
            var indi_name = string.Empty;
            int ep_no = 0;
            var jigs = _design.Document.PartAssignments.GetItems<JigAssignment>();

            var grommets = _design.Document.PartAssignments.GetItems<GrommetAssignment>();
            var ps = _design.Document.PartAssignments.GetItems<ProtectionAssignment>();
            var clips = _design.Document.PartAssignments.GetItems<ClipAssignment>();
            var figList = new List<Lemonade.Pair<IFigure, string>>();//FIGURE & 부품명칭리스트
            // Keyed by the figure's centre x, so sorting the keys sorts the parts from left to
            // right.
            var dic2 = new Dictionary<double, Lemonade.Pair<string, IFigure>>();
            // Grows by 0.0001 for every figList entry, including entries without a figure, so each
            // x collision gets its own offset.
            var circleSize = 0.001;

            //그리기
            foreach (var item in _nodelyr.Figures)
            {
                // Node figures are drawn as blue filled circles enlarged three times about their
                // own centre, so the layer's figures are left as they are.
                var fillcircle = item.Copy() as FillCircleFigure;
                fillcircle.FillColor = Color.DodgerBlue;
                fillcircle = fillcircle.ScaleAt(3,new PointD(fillcircle.FitBox.CenterX, fillcircle.FitBox.CenterY)) as FillCircleFigure;
                fillcircle.SetBoundBoxes();
                cad.FigureContainer.AddFigure(fillcircle);
            }
            foreach (var item in _seglyr.Figures)
            {
                var copy = item.Copy();
                copy.StrokeColor = Color.Black;
                copy.SetBoundBoxes();
                cad.FigureContainer.AddFigure(copy);
            }
            //성형지그, 끝단지그
            foreach (var jig in jigs)
            {
                if (jig.JigName.Equals("성형지그"))
                { 
                    var cnn = FBDHelper.FindConnMByNodeId(_design, jig.Id);
                    // A jig with no connector found for its id is skipped and gets no number at
                    // all.
                    if (cnn == null)
                        continue;
                    else
                    {
                        indi_name = "성형지그";
                        if(!string.IsNullOrEmpty(cnn.Name))
                            indi_name +=("\r\n"+ cnn.Name);
                        if (!string.IsNullOrEmpty(cnn.ManufactureNumber))
                            indi_name +=("\r\n" + cnn.ManufactureNumber);
                       
                        // When the jig has a connector but no figure in _otherlyr, a null figure
                        // is stored; the sorting loop drops that entry later.
                        var figure = _otherlyr.FindFigure(jig.Id);
                        if (figure != null)
                        {
                            var compoundFigure = figure.Copy() as CompoundFigure;
                            compoundFigure.SetBoundBoxes();
                            figList.Add(new Pair<IFigure, string>(compoundFigure, indi_name));
                            // The parts of the compound figure are set to black one by one; here
                            // the copy's own stroke is not set.
                            foreach (var item in compoundFigure.Figures)
                            {
                                item.StrokeColor = Color.Black;
                                item.SetBoundBoxes();
                            }
                        }
                        else
                            figList.Add(new Pair<IFigure, string>(null, indi_name));
                    }
                }
            }

            foreach (var jig in jigs)
            {
                if (jig.JigName.Equals("끝단지그"))
                {
                    var cnn = FBDHelper.FindConnMByNodeId(_design, jig.Id);
                    if (cnn == null)
                        continue;
                    else
                    {
                        indi_name = "끝단지그";
                        if (!string.IsNullOrEmpty(cnn.Name))
                            indi_name += ("\r\n"+ cnn.Name);
                        if (!string.IsNullOrEmpty(cnn.ManufactureNumber))
                            indi_name += ("\r\n" + cnn.ManufactureNumber);
                        
                        var figure = _otherlyr.FindFigure(jig.Id);
                        if (figure != null)
                        {
                            var compoundFigure = figure.Copy() as CompoundFigure;
                            compoundFigure.SetBoundBoxes();
                            figList.Add(new Pair<IFigure, string>(compoundFigure, indi_name));
                            foreach (var item in compoundFigure.Figures)
                            {
                                item.StrokeColor = Color.Black;
                                item.SetBoundBoxes();
                            }
                        }
                        else
                            figList.Add(new Pair<IFigure, string>(null, indi_name));
                    }
                }
            }

            //그로멧
            foreach (var grommet in grommets)
            {
                indi_name = "그로멧";
                if(!string.IsNullOrEmpty(grommet.ManufactureNumber))
                    indi_name +=("\r\n" + grommet.ManufactureNumber);
                
                var figure = _otherlyr.FindFigure(grommet.Id);
                if (figure != null)
                {
                    var compoundFigure = figure.Copy() as CompoundFigure;
                    compoundFigure.SetBoundBoxes();
                    figList.Add(new Pair<IFigure, string>(compoundFigure, indi_name));
                    foreach (var item in compoundFigure.Figures)
                    {
                        item.StrokeColor = Color.Black;
                        item.SetBoundBoxes();
                    }
                }
                else
                    figList.Add(new Pair<IFigure, string>(null, indi_name));
            }

            //프로텍터
            foreach (var p in ps)
            {
                indi_name = "프로텍터";
                if(!string.IsNullOrEmpty(p.ManufactureNumber))
                    indi_name +=("\r\n" + p.ManufactureNumber);
                
                var figure = _otherlyr.FindFigure(p.Id);
                if (figure != null)
                {
                    var compoundFigure = figure.Copy() as CompoundFigure;
                    compoundFigure.SetBoundBoxes();
                    figList.Add(new Pair<IFigure, string>(compoundFigure, indi_name));
                    foreach (var item in compoundFigure.Figures)
                    {
                        item.StrokeColor = Color.Black;
                        item.SetBoundBoxes();
                    }
                }
                else
                    figList.Add(new Pair<IFigure, string>(null, indi_name));
            }
   
            //클립
            foreach (var clip in clips)
            {
                indi_name = "클립";
                if(!string.IsNullOrEmpty(clip.ClipCode))
                    indi_name +=("\r\n" + clip.ClipCode);
                if (!string.IsNullOrEmpty(clip.ManufactureNumber))
                    indi_name +=("\r\n" + clip.ManufactureNumber);
                var figure = _otherlyr.FindFigure(clip.Id);
                if (figure != null)
                {
                    // A clip figure is used as a single figure, so its stroke colour is set
                    // directly.
                    var copy = figure.Copy();
                    copy.StrokeColor = Color.Black;
                    copy.SetBoundBoxes();
                    figList.Add(new Pair<IFigure, string>(copy, indi_name));
                }
                else
                    figList.Add(new Pair<IFigure, string>(null, indi_name));
            }
            foreach (var item in figList)
            {
                circleSize +=0.0001;
                // Entries without a figure are left out, but circleSize has already been raised
                // for them.
                if (item == null || item.FirstItem == null)
                    continue;
                else
                {
                    // An exact duplicate x gets the offset x + circleSize. For example, three
                    // parts at x = 50 in entries 1 to 3 give the keys 50, 50.0012 and 50.0013.
                    if (!dic2.ContainsKey(item.FirstItem.FitBox.CenterX))
                        dic2.Add(item.FirstItem.FitBox.CenterX, new Pair<string, IFigure>(item.SecondItem, item.FirstItem));
                    else
                        dic2.Add(item.FirstItem.FitBox.CenterX+circleSize, new Pair<string, IFigure>(item.SecondItem, item.FirstItem));
                }
            }
            // With no drawable parts, the sheet is left untouched and no CAD data is added.
            if (dic2 == null || dic2.Count == 0)
                return;
            var dic3 = dic2.OrderBy(key => key.Key);
            // Rebuilds dic2 from the ascending sequence, so the numbering loop walks the figures
            // from the smallest centre x to the largest.
            dic2 = dic3.ToDictionary(keyItem =>  keyItem.Key,  valueItem => valueItem.Value);
            foreach (var item in dic2)
            {
                // Numbers start at 1. The part figure is added to the CAD only here, after the
                // nodes and segments, and its number text is placed relative to the figure.
                ep_no++;
                cad.FigureContainer.AddFigure(item.Value.SecondItem);
                var textFigure = CreateText(ep_no.ToString(), item.Value.SecondItem, 0.0); 
                cad.FigureContainer.AddFigure(textFigure);
                dic.Add(ep_no, new Lemonade.Pair<string, IFigure>(item.Value.FirstItem, item.Value.SecondItem));
            }
             

            //CAD 추가 및 workbook에 CAD 정보 추가
            AddSpreaeSheetCadData(cad,"조립도면성형끝단클립그로멧");
            // The division is on integers before the result becomes a double: 25 parts give 2, and
            // 10 parts give 1, which adds one band that stays empty. Each extra band takes ten
            // more parts.
            double maxNo = (dic.Count) / 10;
            var div = Math.Truncate(maxNo);
            // Zero-based template band: numbers go in row 4, labels in row 5, and the template
            // ends at row 10.
            var start_row_9 = 4;
            var start_row_10 = 5;
            var start_row_11 = 6;
            var start_row_12 = 7;
            var start_row_13 = 8;
            var start_row_14 = 9;
            var start_row_15 = 10;
            // Starts at the last template row and moves to the last row of the newest copied band,
            // because the image and the borders are placed from it.
            var bottom_row = start_row_15;
            var row9 = worksheet.Rows[start_row_9];
            var row10 = worksheet.Rows[start_row_10];
            var row11 = worksheet.Rows[start_row_11];
            var row12 = worksheet.Rows[start_row_12];
            var row13 = worksheet.Rows[start_row_13];
            var row14 = worksheet.Rows[start_row_14];
            var row15 = worksheet.Rows[start_row_15];
            for (int i = 0; i < div; i++)
            {
                // Band i+1 starts seven rows further down. With div = 2, the bands cover rows
                // 11–17 and 18–24, so bottom_row ends at 24.
                var row_9 = start_row_9 + (i + 1) * 7;
                var row_10 = start_row_10 + (i + 1) * 7;
                var row_11 = start_row_11 + (i + 1) * 7;
                var row_12 = start_row_12 + (i + 1) * 7;
                var row_13 = start_row_13 + (i + 1) * 7;
                var row_14 = start_row_14 + (i + 1) * 7;
                var row_15 = start_row_15 + (i + 1) * 7;
                bottom_row = row_15;
                // Only formats, column widths and row heights are copied, so the template's values
                // are not repeated in the new bands.
                worksheet.Rows[row_9].CopyFrom(row9, PasteSpecial.Formats | PasteSpecial.ColumnWidths | PasteSpecial.RowHeights);
                worksheet.Rows[row_10].CopyFrom(row10, PasteSpecial.Formats | PasteSpecial.ColumnWidths | PasteSpecial.RowHeights);
                worksheet.Rows[row_11].CopyFrom(row11, PasteSpecial.Formats | PasteSpecial.ColumnWidths | PasteSpecial.RowHeights);
                worksheet.Rows[row_12].CopyFrom(row12, PasteSpecial.Formats | PasteSpecial.ColumnWidths | PasteSpecial.RowHeights);
                worksheet.Rows[row_13].CopyFrom(row13, PasteSpecial.Formats | PasteSpecial.ColumnWidths | PasteSpecial.RowHeights);
                worksheet.Rows[row_14].CopyFrom(row14, PasteSpecial.Formats | PasteSpecial.ColumnWidths | PasteSpecial.RowHeights);
                worksheet.Rows[row_15].CopyFrom(row15, PasteSpecial.Formats | PasteSpecial.ColumnWidths | PasteSpecial.RowHeights);
                // These strings are A1 references built from the zero-based row numbers. They
                // merge a column-B block and a full A–X header row for the band.
                var startMergeCell = ("B" + row_11);
                var endMergeCell = ("B" + row_15);
                var startMergeCell3 = ("A" + row_9);
                var endMergeCell3 = ("X" + row_9);
                worksheet.MergeCells(worksheet.Range[startMergeCell + ":" + endMergeCell]);
                worksheet.MergeCells(worksheet.Range[startMergeCell3 + ":" + endMergeCell3]);

                worksheet.Rows[row_9-1].Height = 40;
                // Writes the band's ordinal (2, 3, …) into column B of its label row.
                worksheet.Cells[row_10, 1].Value = (i + 2);
            }


            // pivot is the column slot inside the current band (0–9), and pivot_2 is the index of
            // the extra band, with -1 meaning the template band.
            var pivot = 0;
            var pivot_2 = -1;
            var indi_row = 5;
            for (int j = 0; j < dic.Count; j++)
            {
                // After ten parts, move to the next band: the label row becomes 5 + 7 × (band
                // index), for example 12 for the 11th part.
                if (pivot == 10)
                {
                    pivot = 0;
                    pivot_2 += 1;
                    indi_row = 5 + 7 * (pivot_2 + 1);
                }

                // Slots sit in every second column starting at column 4, so slot 0 is column 4 and
                // slot 9 is column 22, which keeps them inside the A–X width.
                var indi_col = 2 * (2 + pivot);
                pivot++;
                // The number goes in the row above the label. Keys and values are read by position
                // j, which matches the order dic was filled in.
                worksheet.Cells[indi_row - 1, indi_col].Value = dic.Keys.ToList()[j];
                var contents = string.Empty;
                // A null or empty label is written as an empty string.
                if (!string.IsNullOrEmpty(dic.Values.ToList()[j].FirstItem))
                    contents = dic.Values.ToList()[j].FirstItem;
                worksheet.Cells[indi_row, indi_col].Value = contents;
            }
            // Header values go into fixed zero-based cells of the template: E2 and E3 hold project
            // and item, T2 holds the step, and W2 and W3 hold the user and the time.
            worksheet.Cells[1, 4].Value = _prjName;
            worksheet.Cells[2, 4].Value = _itemName;
            worksheet.Cells[1, 19].Value = _stepName;
            worksheet.Cells[1, 22].Value = _userNm; 
            worksheet.Cells[2, 22].Value = _tNow; 

            // The view is zoomed to the drawing before CreateImage, which receives the last band
            // row.
            cad.ZoomDocumentArea();
            CreateImage(worksheet, cad,bottom_row);

            // The merged blocks start right below the last band, so they move down with every band
            // that was added.
            if (_divide > 0)
            {
                Range range3 = worksheet.Range["A" + (bottom_row + 1) + ":" + "X"+ (bottom_row + 3) + ""];
                range3.Merge();
                Range range5 = worksheet.Range["G" + (bottom_row + 4) + ":" + "R" + (bottom_row + 5) + ""];
                range5.Merge();
                Range range6 = worksheet.Range["A" + (bottom_row + 6) + ":" + "X" + (bottom_row + 6) + ""];
                range6.Merge();
                range6.RowHeight = 50.0;
            }

            if (bottom_row > 0)
            {
                // The gray thin border runs from B2 down to five rows below the last band.
                var borderRage = worksheet.Range["B" + "2" + ":" + "X" + (bottom_row + 5) + ""];
                borderRage.Borders.SetAllBorders(Color.Gray, BorderLineStyle.Thin);
            }
        }
        #endregion

    }
}
