/*
 * Fills three DevExpress worksheets of a validation report from the current harness design: an
 * assembly-board dimension sheet, an assembly-board workability sheet and a circuit-inspection
 * sheet. The two board methods draw copies of node, segment and jig figures into a fresh
 * CadControl and number the segments or jigs left to right by bounding-box centre X. They hand
 * that drawing to AddSpreaeSheetCadData and CreateImage, and write the numbers into ten-column
 * blocks grown by copying template rows. The circuit method instead gathers circuit-number texts
 * with their connector assignments and writes one row per text. All three read shared form fields
 * such as _design, the layer fields and the header strings, and CreateText records each label's
 * measured bounds in TextBoundary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Core;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Object; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Forms; (no file declares this namespace)
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using WiringSystem.Model;
// using WiringSystem.Model.Action; (no file declares this namespace)
// using WiringSystem.Model.Attribute; (no file declares this namespace)
// using WiringSystem.Model.Calc; (no file declares this namespace)
// using WiringSystem.Model.Fbd; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.PartCatalogs; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using WiringSystem.Model.Misc; (no file declares this namespace)
// using UserControls.Converter; (no file declares this namespace)
using DevExpress.Spreadsheet;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ValidationReportSpreadForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 조립판치수 스프레드시트
        /// <summary>
        /// Numbers every segment by ascending centre X and draws nodes, segments and number labels.
        /// It lists each number with its layout length in ten-column blocks that start at template
        /// rows 4 to 8, copying those rows once per full group of ten.
        /// </summary>
        private void 조립판치수(DevExpress.Spreadsheet.Worksheet worksheet)
        {
            CadControl mainCadControl = CreateCadcontrol();
            List<Layoutinfo> layoutInfos = new List<Layoutinfo>();

            int lastRow = 0;
            int decriptorCount = 0;

            // Node copies are enlarged three times about their own centre and filled blue so they
            // stand apart from the black segments.
            foreach (var node in _nodelyr.Figures)
            {
                var cnode = node.Copy() as FillCircleFigure;
                cnode.FillColor = Color.DodgerBlue;
                cnode = cnode.ScaleAt(3, new Lemonade.Mathmatics.PointD(cnode.FitBox.CenterX, cnode.FitBox.CenterY)) as FillCircleFigure;
                cnode.SetBoundBoxes();
                mainCadControl.FigureContainer.AddFigure(cnode);
            }

            Dictionary<double, IFigure> sortedSegment = new Dictionary<double, IFigure>();

            // Keys are centre X values. A segment whose X is already taken gets X plus the running
            // margin, which grows by 0.0001 per segment. So a second segment at X = 50 that is
            // seen third gets key 50.0013 and sorts just after its twin.
            double gapMargin = 0.001;
            foreach (SegmentFigure segment in _seglyr.Figures)
            {
                gapMargin += 0.0001;
                if (!sortedSegment.ContainsKey(segment.FitBox.CenterX))
                    sortedSegment.Add(segment.FitBox.CenterX, segment);
                else
                    sortedSegment.Add(segment.FitBox.CenterX + gapMargin, segment);
            }

            if (sortedSegment == null)
                return;

            // The pairs are re-added in ascending key order, and the loop below numbers segments
            // in bb's enumeration order, left to right.
            var aa = sortedSegment.OrderBy(key => key.Key);
            var bb = aa.ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);

            foreach(var sg in bb.Values)
            {
                decriptorCount++;
                // The layout info's Option carries the display number, which becomes the title
                // cell above that segment's length in the fill loop.
                Layoutinfo findSegInfo = WiringSystem.Presentor.Helper.FBDHelper.GetLayoutInfo(_design, sg.UniqueName);
                findSegInfo.Option = decriptorCount.ToString();
                layoutInfos.Add(findSegInfo);

                IFigure segCopy = sg.Copy();
                segCopy.StrokeColor = Color.Black;
                segCopy.SetBoundBoxes();
                mainCadControl.FigureContainer.AddFigure(segCopy);

                // The label shows the same number and is built by SegmentOnTextCreator on the
                // copied segment with the given offset. It is then forced to height 15 and black.
                SegmentOnTextCreator textCreator = new SegmentOnTextCreator(_design, segCopy as ILineSegment,
                                                                            decriptorCount.ToString(),
                                                                            HarnessTags.VirtualLength,
                                                                           new Lemonade.Mathmatics.PointD(-3.5, 1));

                TextFigure ffNumText = textCreator.Create(HarnessTags.VirtualLength);
                ffNumText.Height = 15d;
                ffNumText.FillColor = Color.Black;
                ffNumText.StrokeColor = Color.Black;

                Rectangle2D txtBoundBox = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(ffNumText, _design.Presentor.View.ViewHandler);

                double diameter = (txtBoundBox.HalfWidth > txtBoundBox.HalfHeight) ? txtBoundBox.HalfWidth : txtBoundBox.HalfHeight;

                mainCadControl.FigureContainer.AddFigure(ffNumText);
            }

            // The drawing is handed over once all figures are added; the image itself is placed
            // later by CreateImage below lastRow.
            AddSpreaeSheetCadData(mainCadControl, "조립판치수");

            // Count / 10 is integer division, so initCount is the number of full groups of ten.
            // For example, 23 segments give 2, and items 11 to 23 fall into the two copied blocks.
            double cnt = layoutInfos.Count / 10;

            double initCount = System.Math.Truncate(cnt);
            double addcount = layoutInfos.Count % 10;

            // Zero-based template rows 4 to 8 form the first block. The fill loop writes numbers
            // into row 4 and lengths into row 5, and each copied block repeats this five rows
            // lower.
            int fmTitleRow = 4;
            int reTitleRow = 5;
            int fmValRow = 6;
            int reValRow = 7;
            int desValRow = 8;

            // lastRow tracks the final block row so that the image, the sign-off area and the
            // border range all go below every block.
            lastRow = desValRow;

            Row rowFmTitle = worksheet.Rows[fmTitleRow];
            Row rowReTitle = worksheet.Rows[reTitleRow];
            Row rowFmVal = worksheet.Rows[fmValRow];
            Row rowReVal = worksheet.Rows[reValRow];
            Row rowDesVal = worksheet.Rows[desValRow];

            for (int i = 0; i < initCount; i++)
            {
                int rowFirstNum = fmTitleRow + ((i + 1) * 5);
                int rowSecondNum = reTitleRow + ((i + 1) * 5);
                int rowThirdNum = fmValRow + ((i + 1) * 5);
                int rowFourthNum = reValRow + ((i + 1) * 5);
                int rowFivethNum = desValRow + ((i + 1) * 5);
  
                lastRow = rowFivethNum;

                // Borders are left out of the copies because one border pass over B2 to X is
                // applied at the end.
                worksheet.Rows[rowFirstNum].CopyFrom(rowFmTitle, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowSecondNum].CopyFrom(rowReTitle, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowThirdNum].CopyFrom(rowFmVal, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowFourthNum].CopyFrom(rowReVal, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowFivethNum].CopyFrom(rowDesVal, PasteSpecial.AllExceptBorders);

                // A1 addresses are one-based. For i = 0 the merges are B11:B13, C11:C12 and A9:X9,
                // and A9:X9 is zero-based row 8, the last row of the template block.
                string lt_first = "B" + rowThirdNum;
                string lt_second = "B" + rowFivethNum;

                string lrt_first = "C" + rowThirdNum;
                string lrt_second = "C" + rowFourthNum;

                string pc_first = "A" + rowFirstNum;
                string pc_second = "X" + rowFirstNum;

                worksheet.MergeCells(worksheet.Range[lt_first + ":" + lt_second]);
                worksheet.MergeCells(worksheet.Range[lrt_first + ":" + lrt_second]);
                worksheet.MergeCells(worksheet.Range[pc_first + ":" + pc_second]);

                // This zero-based index is the same row as the A to X merge above, so that merged
                // band is 40 high.
                worksheet.Rows[rowFirstNum-1].Height = 40;

                // Column B of the copied length row receives the block number. The template block
                // counts as 1, so the copies get 2, 3 and so on.
                worksheet.Cells[rowSecondNum, 1].Value = (i + 2);
            }

            int valCol = 0;
            int mergceCluster = -1;
            int topMargingRow = 5;

            // Item i goes to column 2*(2+valCol), which is E, G and so on up to W, cycling through
            // ten columns. After ten items topMargingRow jumps by five, so item 11 lands in
            // zero-based rows 9 and 10 of the first copied block.
            for (int i = 0; i < layoutInfos.Count; i++)
            {
                if (valCol == 10)
                {
                    valCol = 0;
                    mergceCluster += 1;
                    topMargingRow = 5 + (5 * (mergceCluster + 1));
                }

                int desCol = (2 * (2 + valCol));
                valCol += 1;

                worksheet.Cells[topMargingRow - 1, desCol].Value = layoutInfos[i].Option;
                worksheet.Cells[topMargingRow, desCol].Value = layoutInfos[i].LayoutLength.ToString();
            }

            // Header cells: project and item name in column E, step name in column T, user and
            // time in column W.
            worksheet.Cells[1, 4].Value = _prjName;
            worksheet.Cells[2, 4].Value = _itemName;
            worksheet.Cells[1, 19].Value = _stepName;
            worksheet.Cells[1, 22].Value = _userNm;
            worksheet.Cells[2, 22].Value = _tNow;

            // Zooms to the whole drawing before CreateImage places it after lastRow.
            mainCadControl.ZoomDocumentArea();

            CreateImage(worksheet, mainCadControl, lastRow);

            // When _divide is positive, the six rows after lastRow become a three-row full-width
            // area, a G to R box over two rows, and a 50-high full-width row.
            if (_divide > 0)
            {
                Range topArea = worksheet.Range["A" + (lastRow + 1) + ":X" + (lastRow + 3)];
                topArea.Merge();
                Range sign = worksheet.Range["G" + (lastRow + 4) + ":R" + (lastRow + 5)];
                sign.Merge();

                Range dd = worksheet.Range["A" + (lastRow + 6) + ":X" + (lastRow + 6)];
                dd.Merge();
                dd.RowHeight = 50;
            }

            // lastRow is at least 8 here, so the thin gray grid covers B2 down to five rows past
            // the last block.
            if (lastRow > 0)
                worksheet.Range["B2:X" + (lastRow + 5)].Borders.SetAllBorders(Color.Gray, BorderLineStyle.Thin); 
        }
        #endregion//조립판치수 스프레드시트

        #region 조립판 작업성 스프레드시트
        /// <summary>
        /// Follows the dimension sheet's pattern, but it numbers the jig figures assigned in the
        /// document rather than segments. Each number is written above its jig name in seven-row
        /// blocks built from template rows 4 to 10.
        /// </summary>
        private void 조립판작업성(DevExpress.Spreadsheet.Worksheet worksheet)
        {
            CadControl mainCadControl = CreateCadcontrol();
            
            IList<JigAssignment> jigAssignments = _design.Document.PartAssignments.GetItems<JigAssignment>();
            Dictionary<int, Pair<string, IFigure>> sortedSegment = new Dictionary<int, Pair<string, IFigure>>();
            Dictionary<double, Pair<string, IFigure>> sortedTraps = new Dictionary<double, Pair<string, IFigure>>();
            string jigID = string.Empty;

            int lastRow = 0;

            int decriptorCount = 0;

            double gapMargin = 0.001;
            foreach (var node in _nodelyr.Figures)
            {
                var cnode = node.Copy() as FillCircleFigure;
                cnode.FillColor = Color.DodgerBlue;
                cnode = cnode.ScaleAt(3, new Lemonade.Mathmatics.PointD(cnode.FitBox.CenterX, cnode.FitBox.CenterY)) as FillCircleFigure;
                cnode.SetBoundBoxes();
                mainCadControl.FigureContainer.AddFigure(cnode);
            }

            // Segments are drawn in stored order as background only; they get no numbers here.
            foreach (var segment in _seglyr.Figures)
            {
                var segCopy = segment.Copy();
                segCopy.StrokeColor = Color.Black;
                segCopy.SetBoundBoxes();
                mainCadControl.FigureContainer.AddFigure(segCopy);
            }

            // Only jigs whose Id matches a figure in _otherlyr are drawn and numbered. The margin
            // grows only for those jigs, and the same centre-X keying as the dimension sheet
            // separates equal X values.
            foreach (var jig in jigAssignments)
            {
                jigID = jig.JigName;

                IFigure assigneJigFigure = _otherlyr.FindFigure(jig.Id);

                if (assigneJigFigure != null)
                {
                    gapMargin += 0.0001;
                    CompoundFigure copyCompound = assigneJigFigure.Copy() as CompoundFigure;
                    copyCompound.SetBoundBoxes();
                    // Every child stroke is set to black and its bounds refreshed after the
                    // compound copy.
                    foreach (var cmpFigure in copyCompound.Figures)
                    {
                        cmpFigure.StrokeColor = Color.Black;
                        cmpFigure.SetBoundBoxes();
                    }

                    if (!sortedTraps.ContainsKey(copyCompound.FitBox.CenterX))
                        sortedTraps.Add(copyCompound.FitBox.CenterX, new Pair<string, IFigure>(jigID, copyCompound));
                    else
                        sortedTraps.Add(copyCompound.FitBox.CenterX + gapMargin, new Pair<string, IFigure>(jigID, copyCompound));
                }
            }

            // If no jig figure is found, the method ends before AddSpreaeSheetCadData and before
            // any cell is written.
            if (sortedTraps == null || sortedTraps.Count == 0)
                return;
            
            var aa = sortedTraps.OrderBy(key => key.Key);
            var bb = aa.ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);

            // Numbers start at 1 in ascending X. Each label is placed at its jig's top right
            // through CreateText with no gap, and sortedSegment maps the number to the jig name
            // and figure.
            foreach (var trapPair in bb)
            {
                decriptorCount += 1;
                mainCadControl.FigureContainer.AddFigure(trapPair.Value.SecondItem);
                // 1 부터 출력..
                TextFigure trapMarkText = CreateText((decriptorCount).ToString(), trapPair.Value.SecondItem, 0);
                mainCadControl.FigureContainer.AddFigure(trapMarkText);

                sortedSegment.Add(decriptorCount, new Pair<string, IFigure>(trapPair.Value.FirstItem, trapPair.Value.SecondItem));
            }

            // Here the view is zoomed before the drawing is handed over, and zoomed again before
            // CreateImage.
            mainCadControl.ZoomDocumentArea();

            AddSpreaeSheetCadData(mainCadControl, "조립판작업성");

            double cnt = sortedSegment.Count / 10;

            double initCount = System.Math.Truncate(cnt);
            double addcount = sortedSegment.Count % 10;


            // Seven zero-based template rows make one block. Numbers go into row 4 and jig names
            // into row 5, and each copied block lies seven rows lower.
            int fmTitleRow = 4;
            int fmValRow = 5;
            int reTitleRow = 6;
            int reValRow = 7;
            int descripRow = 8;
            int confirmRow = 9;
            int companRow = 10;

            lastRow = companRow;

            Row rowFmTitle = worksheet.Rows[fmTitleRow];
            Row rowReTitle = worksheet.Rows[reTitleRow];
            Row rowFmVal = worksheet.Rows[fmValRow];
            Row rowReVal = worksheet.Rows[reValRow];
            Row rowDesc = worksheet.Rows[descripRow];
            Row rowConfirm = worksheet.Rows[confirmRow];
            Row rowCompan = worksheet.Rows[companRow];

            for (int i = 0; i < initCount; i++)
            {
                int rowFirstNum = fmTitleRow + ((i + 1) * (7));
                int rowSecondNum = fmValRow + ((i + 1) * (7));
                int rowThirdNum = reTitleRow + ((i + 1) * (7));
                int rowFourthNum = reValRow + ((i + 1) * (7));
                int rowFivethNum = descripRow + ((i + 1) * (7));
                int rowSixPositionNum = confirmRow + ((i + 1) * (7));
                int rowSevenPositionNum = companRow + ((i + 1) * (7));

                lastRow = rowSevenPositionNum;

                worksheet.Rows[rowFirstNum].CopyFrom(rowFmTitle, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowSecondNum].CopyFrom(rowFmVal, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowThirdNum].CopyFrom(rowReTitle, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowFourthNum].CopyFrom(rowReVal, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowFivethNum].CopyFrom(rowDesc, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowSixPositionNum].CopyFrom(rowConfirm, PasteSpecial.AllExceptBorders);
                worksheet.Rows[rowSevenPositionNum].CopyFrom(rowCompan, PasteSpecial.AllExceptBorders);

                // For i = 0 the merges are B13:B17 and A11:X11, and A11:X11 is zero-based row 10,
                // the row whose height is set to 40 below.
                string lt_first = "B" + rowThirdNum;
                string lt_second = "B" + rowSevenPositionNum;

                string lrt_first = "C" + rowThirdNum;
                string lrt_second = "C" + rowFivethNum;

                string lpc_first = "A" + rowFirstNum;
                string lpc_second = "X" + rowFirstNum;

                worksheet.MergeCells(worksheet.Range[lt_first + ":" + lt_second]);

                worksheet.MergeCells(worksheet.Range[lpc_first + ":" + lpc_second]);
                worksheet.Rows[rowFirstNum - 1].Height = 40;

                // Column B of the copied name row receives the block number, starting at 2.
                worksheet.Cells[rowSecondNum, 1].Value = (i + 2);
            }

            int valCol = 0;
            int mergceCluster = -1;
            int topMargingRow = 5;

            // Uses the same ten-column walk as the dimension sheet, but the row pair advances by
            // seven, so item 11 writes to zero-based rows 11 and 12.
            for (int i = 0; i < sortedSegment.Count; i++)
            {
                if (valCol == 10)
                {
                    valCol = 0;
                    mergceCluster += 1;
                    topMargingRow = 5 + (7 * (mergceCluster + 1));
                }

                int desCol = (2 * (2 + valCol)); // 지그에 해당하는 정보를 표기함.
                valCol += 1;

                // Keys were added as 1, 2, 3 in the numbering loop, so the cell receives the jig's
                // display number.
                worksheet.Cells[topMargingRow - 1, desCol].Value = sortedSegment.Keys.ToList()[i];
                string lengStr = string.Empty;
                // A null or empty jig name leaves an empty string in the value cell.
                if (!String.IsNullOrEmpty(sortedSegment.Values.ToList()[i].FirstItem))
                    lengStr = sortedSegment.Values.ToList()[i].FirstItem;
                worksheet.Cells[topMargingRow, desCol].Value = lengStr;
            }

            worksheet.Cells[1, 4].Value = _prjName;
            worksheet.Cells[2, 4].Value = _itemName;
            worksheet.Cells[1, 19].Value = _stepName;
            worksheet.Cells[1, 22].Value = _userNm;
            worksheet.Cells[2, 22].Value = _tNow;

            mainCadControl.ZoomDocumentArea();

            CreateImage(worksheet, mainCadControl, lastRow);

            if (_divide > 0)
            {
                Range topArea = worksheet.Range["A" + (lastRow + 1) + ":X" + (lastRow + 3)];
                topArea.Merge();
                Range sign = worksheet.Range["G" + (lastRow + 4) + ":R" + (lastRow + 5)];
                sign.Merge();

                Range dd = worksheet.Range["A" + (lastRow + 6) + ":X" + (lastRow + 6)];
                dd.Merge();
                dd.RowHeight = 50;
            }

            if (lastRow > 0)
                worksheet.Range["B2:X" + (lastRow + 5)].Borders.SetAllBorders(Color.Gray, BorderLineStyle.Thin); 
        }
        #endregion//조립판 작업성 스프레드시트

        #region 회로검사

        /// <summary>
        /// Lists one row per distinct circuit-number text found in compound figures tagged
        /// CircuitNumberTextF. Each row also shows the connector assignment reached through the
        /// compound's one-to-one relation.
        /// </summary>
        private void 회로검사(DevExpress.Spreadsheet.Worksheet worksheet)
        {
            // Keyed by circuit-number text; the paired flag is set true for every entry.
            Dictionary<string, Pair<ConnectorAssignment, bool>> jigFigures = new Dictionary<string, Pair<ConnectorAssignment, bool>>();

            foreach (var jigsFigure in _design.Presentor.FigureContainer.AllFigures)
            {
                if (jigsFigure.Tag == null)
                    continue;
                if (jigsFigure.Tag.Equals("CircuitNumberTextF"))
                {
                    CompoundFigure copy2 = jigsFigure as CompoundFigure;
                    if (copy2 == null)
                        continue;

                    foreach (var figure in copy2.Figures)
                    {
                        TextFigure textNumFigure = figure as TextFigure;

                        if (textNumFigure == null)
                            continue;

                        // The relation is looked up by the compound's name rather than the text's,
                        // so all texts in one compound share one connector. A missing relation,
                        // parent id or assignment skips the text.
                        IOneToOneRelation cncRelation = _design.RelationContainer.OneToOneRelations[jigsFigure.UniqueName];
                        if (cncRelation == null)
                            continue;

                        string parentID = cncRelation.ParentRelationId;

                        if (string.IsNullOrEmpty(parentID))
                            continue;

                        ConnectorAssignment cnnAssign = _design.Document.PartAssignments.FindItem<ConnectorAssignment>(parentID);
                        if (cnnAssign == null)
                            continue;

                        // The first connector found for a text is kept and later duplicates are
                        // ignored.
                        if (!jigFigures.ContainsKey(textNumFigure.Text))
                            jigFigures.Add(textNumFigure.Text, new Pair<ConnectorAssignment, bool>(cnnAssign, true));
                    }
                }
            }

            int rowNo = 0;
            // Template row 7 (zero-based) is copied to row 7 + i. The first entry is therefore
            // written into the template row itself, and entry 3, for example, goes to row 9.
            for (int i = 0; i < jigFigures.ToList().Count; i++)
            {
                int descriptTopMarginRow = 7;

                Row rowFmTitle = worksheet.Rows[descriptTopMarginRow];
                rowNo = descriptTopMarginRow + (i + 1);

                worksheet.Rows[rowNo - 1].CopyFrom(rowFmTitle, PasteSpecial.AllExceptBorders);

                // Columns B to G hold the sequence number from 1, item name, circuit text,
                // connector name, series name and manufacture number.
                worksheet.Cells[rowNo - 1,1].Value = (i+1);
                worksheet.Cells[rowNo - 1,2].Value = _itemName;
                worksheet.Cells[rowNo - 1,3].Value = jigFigures.ToList()[i].Key;
                worksheet.Cells[rowNo - 1,4].Value = jigFigures.ToList()[i].Value.FirstItem.Name;
                worksheet.Cells[rowNo - 1,5].Value = jigFigures.ToList()[i].Value.FirstItem.SeriesName;
                worksheet.Cells[rowNo - 1,6].Value = jigFigures.ToList()[i].Value.FirstItem.ManufactureNumber;
            }

            // Header values go down column L, rows 1 to 4.
            worksheet.Cells[1, 11].Value = _prjName;
            worksheet.Cells[2, 11].Value = _stepName;
            worksheet.Cells[3, 11].Value = _tNow;
            worksheet.Cells[4, 11].Value = _userNm;

            // rowNo stays 0 when no text was found, so the grid is drawn only when rows exist.
            // Read as a one-based A1 row, rowNo is the last written row.
            if (rowNo > 0)
                worksheet.Range["B2:X" + rowNo].Borders.SetAllBorders(Color.Gray, BorderLineStyle.Thin); 
        }
        #endregion

        /// <summary>
        /// Builds a size-30 black label at the origin and moves it so its bottom-left sits at the
        /// target's top-right, each coordinate offset by gap. Returns null for empty text.
        /// </summary>
        private TextFigure CreateText(string text, IFigure f, double gap)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            TextFigure labelFigure = new TextFigure(text, "굴림", FontStyle.Regular,
                                           new Lemonade.Mathmatics.PointD(0, 0), 30);
            labelFigure.FillColor = Color.Black;

            // 대상 도형의 우측 상단으로 텍스트 이동.
            Vector2D moveVector;

                // Example: a target with right 100 and top 50, a label box with left 0 and bottom
                // 0, and gap 2 give a move of (102, 52).
                moveVector = new Vector2D(f.FitBox.Right - labelFigure.FitBox.Left + gap, f.FitBox.Top - labelFigure.FitBox.Bottom + gap);

            labelFigure.Move(moveVector);
            // The bounds are measured through the view handler, stored in TextBoundary and applied
            // to the label. After each non-empty call, TextBoundary therefore holds that label's
            // bounds.
            TextBoundary = FigureItemUtil.GetTextBoundBox(labelFigure, _design.Presentor.View.ViewHandler);
            labelFigure.SetBoundBoxes(TextBoundary);

            return labelFigure;
        }

        /// <summary>
        /// Overwritten by every CreateText call that builds a label.
        /// </summary>
        public IRectangle2D TextBoundary { get; private set; }

        /// <summary>
        /// Returns an angle that keeps text on a segment from reading upside down, turning angles
        /// between 90 and 270 by half a turn.
        /// </summary>
        private static double GetTextRotationAngleOnSegment(double x1, double y1, double x2, double y2)
        {
            double pointALon = x1;
            double pointALat = y1;

            double pointBLon = x2;
            double pointBLat = y2;

            // The distance and both points go to GeometryUtil to get the segment's angle in
            // degrees.
            double distance = GeometryUtil.GetDistance(pointALon, pointALat, pointBLon, pointBLat);
            double angle = GeometryUtil.GetCircularRotateAngle(pointALon, pointALat, distance, pointBLon, pointBLat);

            // The 0.0001 tolerance leaves exactly 90 and 270 unchanged, while 135 becomes 315 and
            // 200 becomes 20.
            if (angle > 90.0001 && angle < 180.0001)
            {
                double resultAngle = angle + 180;

                // Near 180 the sum can reach 360 and is folded back, so 180 gives 360 and is
                // returned as 0.
                if (resultAngle + 0.0001 > 360)
                    return resultAngle - 360;
                else
                    return angle + 180;
            }
            else if (angle > 180.0001 && angle < 270.0001)
                return angle - 180;
            else
                return angle;
        }
    }
}
