/*
 * Fills a spreadsheet validation report for a harness design. The constructor stores the design, a
 * map of sheet names to on/off flags, the user name and two integers, then loads an .xlsx template
 * from the application folder and populates it. SetData works only when the map holds exactly nine
 * entries. It reads the design's layers and the project, step and item names, sizes a picture from
 * the figure tagged "FBDtemplate", then sends each enabled sheet to its filler by name and deletes
 * each disabled sheet.
 */
using DevExpress.Spreadsheet;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using MongoDB.Driver.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public partial class ValidationReportSpreadForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Fields
        /// <summary>
        /// Sheet name to flag: true fills that sheet, false removes it from the workbook. The
        /// constructor replaces this empty instance with the caller's map.
        /// </summary>
        private Dictionary<string, bool> _validationMap = new Dictionary<string, bool>();

        /// <summary>
        /// The control's document, assigned in SetData before any worksheet is read or removed.
        /// </summary>
        DevExpress.Spreadsheet.IWorkbook _wb = null;

        private Dictionary<string, CadControl> _spreadSheetcadMap = new Dictionary<string, CadControl>();
        /// <summary>
        /// Taken once at construction, so every sheet that writes a date shows the same timestamp.
        /// </summary>
        DateTime _tNow = DateTime.Now;

        /// <summary>
        /// Picture size; stays 0x0 until SetData reads it from the template figure or falls back to
        /// 1200x400.
        /// </summary>
        Size _size = new Size(0, 0);

        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Constructors

        public ValidationReportSpreadForm(IHarnessDesign design, Dictionary<string, bool> d, string userNm, int resolution, int divide)
        {
            // Must run first because FileLoad uses spreadsheetControl1, which is created here.
            InitializeComponent();
            _design = design;
            _validationMap = d;
            _userNm = userNm;

            _resolution = resolution;
            _divide = divide;

            // Called last so that every field SetData reads is already assigned; the report is
            // complete before the form is shown.
            Run();
        }


        #endregion Constructors

        #region Methods

        private void Run()
        {
            // FileLoad must come first, since SetData writes into spreadsheetControl1.Document.
            FileLoad();
            SetData();
        }
        private void FileLoad()
        {
            string strStartPath = new DirectoryInfo(Application.StartupPath).ToString();
            // The template is a fixed file name in the application startup folder.
            strStartPath += @"\도면 검증 양식.xlsx";
            spreadsheetControl1.LoadDocument(strStartPath);
            // Takes Ctrl+S away from the spreadsheet control, so that key no longer runs its save
            // command.
            spreadsheetControl1.RemoveShortcutKey(Keys.S, Keys.Control);

            spreadsheetControl1.Refresh();
        }
        private void SetData()
        {
            // Nine matches the nine sheet cases below; any other count leaves the loaded template
            // unchanged.
            if (_validationMap.Count != 9) { return; }

            _nodelyr = AppHelper.GetLayer(_design, HarnessLayerType.Node);
            _seglyr = AppHelper.GetLayer(_design, HarnessLayerType.Segment);
            _otherlyr = AppHelper.GetLayer(_design, HarnessLayerType.Others);
            _annolyr = AppHelper.GetLayer(_design, HarnessLayerType.Annotation);

            _prjName = FindHelper.GetDbProjectModelByIHarnessDesign(_design, null, null, null, null, null).Name;
            _stepName = FindHelper.GetDbStepModelByIHarnessDesign(_design, null, null, null).Name;
            _itemName = FindHelper.GetDbSectionItemModelByIHarnessDesign(_design, null, null).Name;

            // The first figure tagged "FBDtemplate" sets the size. Figures with a null Tag are
            // skipped before Equals is called on the tag.
            foreach (IFigure item in _otherlyr.Figures)
            {
                if (item.Tag == null) { continue; }
                if (item.Tag.Equals("FBDtemplate"))
                {
                    _size = new Size(Convert.ToInt32(item.FitBox.Width), Convert.ToInt32(item.FitBox.Height));
                    break;
                }
            }
            if (_size.Width == 0 || _size.Height == 0)
            {
                _size.Width = 1200;
                _size.Height = 400;
            }

            // If either side is too large, both sides are replaced: for example, 1600x900 becomes
            // 1200x400.
            if (_size.Width > 1500 || _size.Height > 1000)
            {
                _size.Width = 1200;
                _size.Height = 400;
            }

            // EndUpdate sits in finally, so the control resumes redrawing even if a sheet filler
            // throws.
            spreadsheetControl1.BeginUpdate();
            try
            {
                _wb = spreadsheetControl1.Document;
                foreach (var item in _validationMap)
                {
                    // Map keys with no matching worksheet are ignored.
                    if (!_wb.Worksheets.Contains(item.Key)) { continue; }
                    Worksheet workSheet = _wb.Worksheets[item.Key];

                    if (item.Value)
                    {
                        switch (item.Key)
                        {
                            case "공통항목": 공통항목(workSheet); break;
                            case "조립도면(치수외장재)": 조립도면치수외장재(workSheet); break;
                            case "조립도면(성형끝단클립그로멧)": 조립도면성형끝단클립그로멧(workSheet); break;
                            case "조립도면(심볼)": 조립도면심볼(workSheet); break;
                            case "회로점검": 회로점검(workSheet); break;
                            case "조립판(지그)": 조립판지그(workSheet); break;
                            case "조립판(치수)": 조립판치수(workSheet); break;
                            case "조립판(작업성)": 조립판작업성(workSheet); break;
                            case "회로검사": 회로검사(workSheet); break;
                        }
                    }
                    else
                    {
                        if (_wb.Worksheets.Contains(workSheet)) _wb.Worksheets.Remove(workSheet);
                    }
                }
            }
            finally
            { spreadsheetControl1.EndUpdate(); }
        }
        /// <summary>
        /// Cells indexes are zero-based [row, column], so the values land in D2, D3, J2, L2 and L3.
        /// </summary>
        private void 공통항목(Worksheet worksheet)
        {
            worksheet.Cells[1, 3].Value = _prjName;
            worksheet.Cells[2, 3].Value = _itemName;
            worksheet.Cells[1, 9].Value = _stepName;
            worksheet.Cells[1, 11].Value = _userNm;
            worksheet.Cells[2, 11].Value = _tNow;
        }
        //조립도면 치수
        private void 조립도면치수외장재(Worksheet worksheet)
        {
            // The drawing is built in a separate CadControl from copies, so the design's own
            // figures are not modified.
            CadControl cad = CreateCadcontrol();

            List<Layoutinfo> li = new List<Layoutinfo>();
            int rowNo = 0;
            int Cnt = 0;

            //Point
            foreach (IFigure fig in _nodelyr.Figures)
            {
                FillCircleFigure circle = fig.Copy() as FillCircleFigure;
                circle.FillColor = Color.DodgerBlue;
                // Each node circle is enlarged three times about its own center so the points
                // stand out in the picture.
                circle = circle.ScaleAt(3, new PointD(circle.FitBox.CenterX, circle.FitBox.CenterY)) as FillCircleFigure;//점 확대
                circle.SetBoundBoxes();
                cad.FigureContainer.AddFigure(circle);
            }

            // Keys are segment center X values, so ordering by key numbers the segments from left
            // to right.
            Dictionary<double, IFigure> sortedSegmentDic = new Dictionary<double, IFigure>();
            double sortMinus = 0.001;
            foreach (SegmentFigure fig in _seglyr.Figures)
            {
                // The offset grows by 0.0001 per segment, so repeated X values get distinct keys.
                // With two segments at X = 50, the first is keyed 50 and the second 50.0012.
                sortMinus += 0.0001;
                if (sortedSegmentDic.ContainsKey(fig.FitBox.CenterX))
                {
                    sortedSegmentDic.Add(fig.FitBox.CenterX + sortMinus, fig);
                }
                else
                {
                    sortedSegmentDic.Add(fig.FitBox.CenterX, fig);
                }
            }

            if (sortedSegmentDic == null) return;

            var orderingSegList = sortedSegmentDic.OrderBy(key => key.Key).ToDictionary(keyItem => keyItem.Key, valueItem => valueItem.Value);

            //Segment
            foreach (IFigure fig in orderingSegList.Values)
            {
                // The same 1-based number goes into the table (Option) and onto the drawing as
                // text, linking each table cell to its segment.
                Cnt = Cnt + 1;
                Layoutinfo info = FBDHelper.GetLayoutInfo(_design, fig.UniqueName);
                info.Option = Cnt.ToString();
                li.Add(info);

                IFigure figure = fig.Copy();
                figure.StrokeColor = System.Drawing.Color.Black;
                figure.SetBoundBoxes();
                cad.FigureContainer.AddFigure(figure);

                // Places the number as text on the copied segment, offset by (-3.5, 1).
                SegmentOnTextCreator creator = new SegmentOnTextCreator(_design, figure as ILineSegment, Cnt.ToString(), HarnessTags.VirtualLength, new PointD(-3.5, 1));
                TextFigure text = creator.Create(HarnessTags.VirtualLength);
                text.Height = 15;
                text.FillColor = Color.Black;

                text.StrokeColor = Color.Black;
                Rectangle2D growth = FigureItemUtil.GetTextBoundBox(text, _design.Presentor.View.ViewHandler);
                double ratio = growth.HalfWidth > growth.HalfHeight ? growth.HalfWidth : growth.HalfHeight;

                cad.FigureContainer.AddFigure(text);
            }
            AddSpreaeSheetCadData(cad, "조립도면치수외장재");

            // Integer division counts full groups of ten; each group copies one extra table block.
            // With 23 segments Pagei is 2, so three blocks hold 10, 10 and 3 entries.
            double Page = li.Count / 10;
            double Pagei = Math.Truncate(Page);
            double Spage = li.Count % 10;

            // The template block spans zero-based rows 4 to 8; copies are stacked below it.
            int spageNoUp = 4;
            int spageNoTop = 5;
            int spageNo = 6;
            int spageNoDown = 7;
            int spageNoBottom = 8;
            // rowNo tracks the last row of the last block; the picture and footer go below it.
            rowNo = spageNoBottom;
            Row row1 = worksheet.Rows[spageNoUp]; //1행        
            Row row = worksheet.Rows[spageNoTop]; //1행        
            Row row2 = worksheet.Rows[spageNo];
            Row row5 = worksheet.Rows[spageNoDown];
            Row row6 = worksheet.Rows[spageNoBottom];

            for (int i = 0; i < Pagei; i++)
            {
                // Each copy starts five rows below the previous one: for i = 0 the rows are 9 to
                // 13.
                int P1 = spageNoUp + ((i + 1) * 5);
                int P = spageNoTop + ((i + 1) * 5);
                int P2 = spageNo + ((i + 1) * 5);
                int P5 = spageNoDown + ((i + 1) * 5);
                int P6 = spageNoBottom + ((i + 1) * 5);
                rowNo = P6;
                worksheet.Rows[P1].CopyFrom(row1, PasteSpecial.All);
                worksheet.Rows[P].CopyFrom(row, PasteSpecial.All);
                worksheet.Rows[P2].CopyFrom(row2, PasteSpecial.All);
                worksheet.Rows[P5].CopyFrom(row5, PasteSpecial.All);
                worksheet.Rows[P6].CopyFrom(row6, PasteSpecial.All);

                // These addresses are one-based. For i = 0 the merges are B11:B13, C11:C12 and
                // A9:X9.
                string B2 = "B" + P2;
                string B6 = "B" + P6;
                string C2 = "C" + P2;
                string C5 = "C" + P5;
                string A1 = "A" + P1;
                string X1 = "X" + P1;
                worksheet.MergeCells(worksheet.Range[B2 + ":" + B6]);
                worksheet.MergeCells(worksheet.Range[C2 + ":" + C5]);
                worksheet.MergeCells(worksheet.Range[A1 + ":" + X1]);

                // Rows is zero-based, so this is the same row as the A:X merge above.
                worksheet.Rows[P1 - 1].Height = 40;

                // Writes the page number in column B of the block; the template block is page 1,
                // so copies start at 2.
                worksheet.Cells[P, 1].Value = i + 2;
            }

            // count is the column slot within a block, rowN the block index (-1 is the template),
            // and Sn2 the options row.
            int count = 0, rowN = -1, Sn2 = spageNoTop;

            for (int i = 0; i < li.Count; i++)
            {
                // After ten entries, moves to the next block: the second block's options row is 5
                // + 5 = 10.
                if (count == 10) { count = 0; rowN++; Sn2 = spageNoTop + (5 * (rowN + 1)); }

                // Every second column, from 4 (E) for slot 0 to 22 (W) for slot 9.
                int n = 2 * (2 + count);
                count++;
                // The segment number goes one row above its options cell.
                worksheet.Cells[Sn2 - 1, n].Value = li[i].Option;

                string Options = string.Empty;

                // Builds the cell text as the length, then "-tape" unless the tape is "NONE", then
                // each non-empty tapping material on its own line. For example, length 120, tape
                // T1 and tapping PVC give "120-T1\r\nPVC".
                if (li[i].LayoutBaseTape.Equals("NONE"))
                {
                    if (!string.IsNullOrEmpty(li[i].LayoutLength.ToString())) Options = li[i].LayoutLength.ToString();
                }
                else
                {
                    if (!string.IsNullOrEmpty(li[i].LayoutLength.ToString())) Options = li[i].LayoutLength.ToString();
                    if (!string.IsNullOrEmpty(li[i].LayoutBaseTape)) Options = Options + "-" + li[i].LayoutBaseTape;
                }
                if (!string.IsNullOrEmpty(li[i].Tapping1Material)) Options = Options + "\r\n" + li[i].Tapping1Material;
                if (!string.IsNullOrEmpty(li[i].Tapping2Material)) Options = Options + "\r\n" + li[i].Tapping2Material;
                if (!string.IsNullOrEmpty(li[i].Tapping3Material)) Options = Options + "\r\n" + li[i].Tapping3Material;
                worksheet.Cells[Sn2, n].Value = Options;
            }

            // This sheet's header layout differs from 공통항목: D2, D3, T2, W2 and W3.
            worksheet.Cells[1, 4].Value = _prjName;
            worksheet.Cells[2, 4].Value = _itemName;
            worksheet.Cells[1, 19].Value = _stepName;
            worksheet.Cells[1, 22].Value = _userNm;
            worksheet.Cells[2, 22].Value = _tNow;

            // Fits the view to all drawn figures before CreateImage is given the last block row.
            cad.ZoomDocumentArea();
            CreateImage(worksheet, cad, rowNo);
            // When _divide is positive, merges areas below the last block. With rowNo = 8 these
            // are A9:X11, G12:R13 and A14:X14, and the last of these is set 50 high.
            if (_divide > 0)
            {
                DevExpress.Spreadsheet.Range range1 = worksheet.Range["A" + (rowNo + 1) + ":X" + (rowNo + 3)];
                range1.Merge();
                DevExpress.Spreadsheet.Range range2 = worksheet.Range["G" + (rowNo + 4) + ":R" + (rowNo + 5)];
                range2.Merge();
                DevExpress.Spreadsheet.Range range3 = worksheet.Range["A" + (rowNo + 6) + ":X" + (rowNo + 6)];
                range3.Merge();
                range3.RowHeight = 50;
            }

            // Draws thin gray borders from B2 down to five rows past the last block, e.g. B2:X13
            // when there is no extra block.
            if (rowNo > 0) worksheet.Range["B2:X" + (rowNo + 5)].Borders.SetAllBorders(System.Drawing.Color.Gray, DevExpress.Spreadsheet.BorderLineStyle.Thin);
        }

        #endregion Methods
    }
} //end of namespace WiringSystem.Presentor.Gui.FBD_UI
