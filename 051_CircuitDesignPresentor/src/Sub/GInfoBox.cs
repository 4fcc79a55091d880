/*
 * Builds an information block as one CompoundFigure made of line segments and text. In local units
 * the block is 120 wide and reaches from y = 0 down to y = -95 before scaling. The constructor
 * reads the project and design values and the view handler once. CreateFigure then runs five
 * section builders: the comments box, revision history, item info, approval grid and
 * insert-direction legend. Each builder refills its own lists, placing text through two helpers
 * that measure it with the view handler and shrink text that is too wide. CreateFigure finally
 * merges all the lists, turns them white, tags the result and scales it.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AccessConfigService;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// Every coordinate here is a hard-coded layout value in unscaled units. Only CreateFigure
    /// applies _scale, so a section can be edited in these units without accounting for the final
    /// size.
    /// </summary>
    public class GInfoBox
    {
        /// <summary>
        /// Host application. It is read only in the constructor, to get the active design, its
        /// project document and its presenter.
        /// </summary>
        private CircuitDesignPackage.Document.IApp _app = null;
        /// <summary>
        /// Header values captured once at construction. Calling CreateFigure again reuses them and
        /// does not re-read the document.
        /// </summary>
        private GItemInfoData _info;
        /// <summary>
        /// View handler used by FigureItemUtil.GetTextBoundBox to measure text. Every placement
        /// helper needs it to be set.
        /// </summary>
        private IViewHandler _vh = null;
        /// <summary>
        /// Uniform factor applied to the finished compound figure in CreateFigure. With 2.0, the
        /// 120 by 95 block becomes 240 by 190.
        /// </summary>
        private double _scale = 1.0;

        /// <summary>
        /// Per-section figure lists. The fields named m_copy... hold the 6-unit-down duplicates of
        /// a section's first row.
        /// </summary>
        private List<IFigure> m_memoBoxFs;
        private List<IFigure> m_memoBoxTextFs;        
        private List<IFigure> m_terminalDirectionFs;

        private List<IFigure> m_revisionDataHeaderFs;
        private List<IFigure> m_revisionDataMainFs;
        private List<IFigure> m_copyRevisionDataMainFs;
        private List<IFigure> m_revisionDataTextFs;

        private List<IFigure> m_itemInfoFs;
        private List<IFigure> m_itemInfoTextFs;
        private List<IFigure> m_copyitemInfoFs;

        private List<IFigure> m_ApprovalFs;
        private List<IFigure> m_ApprovalTextFs;

        /// <summary>
        /// Font used for every TextFigure in the block.
        /// </summary>
        private string fontName = "Arial";

        /// <summary>
        /// The presenter of the active design must be a CadControl; otherwise the cast gives null
        /// and reading ViewHandler throws. The revision date is converted with Convert.ToDateTime,
        /// so a CreationDate that cannot be converted throws here and no box is created.
        /// </summary>
        public GInfoBox(CircuitDesignPackage.Document.IApp app, double scale)
        {
            _app = app;
            _scale = scale;
            _vh = (_app.ActiveDesign.Presentor as CadControl).ViewHandler;

            DateTime creationTime = Convert.ToDateTime(((CircuitDesignPackage.Document.CircuitDocument)_app.ActiveDesign.Project.PDB).CreationDate);
            // The hyphens are quoted as literals, giving a year-month-day string such as four
            // digits, two digits, two digits joined by hyphens.
            string _rtime = creationTime.ToString("yyyy'-'MM'-'dd");

            _info = new GItemInfoData()
            {
                CarModel = ((CircuitDesignPackage.Document.CircuitDocument)_app.ActiveDesign.Project.PDB).Name,
                ItemName = _app.ActiveDesign.Name,

                RevisionDate = _rtime,
                RevisionNumber = ((CircuitDesignPackage.Document.CircuitDocument)_app.ActiveDesign.Project.PDB).Revision,

                Made = AccessConfiguration.User,
            };
        }

        /// <summary>
        /// Draws a 95-wide box with a 6-unit title band (y 0 to -6) over a body down to y -40, then
        /// adds a title and eight fixed lines of text 4 units apart.
        /// </summary>
        private void CreateMemoBoxFigure()
        {
            m_memoBoxFs = new List<IFigure>();
            m_memoBoxTextFs = new List<IFigure>();

            // The first four segments close the title band. The next three add the body's left,
            // bottom and right sides, and the band's lower edge serves as the body's top.
            m_memoBoxFs.Add(new SegmentFigure(0.0, 0.0, 95, 0.0));
            m_memoBoxFs.Add(new SegmentFigure(95, 0.0, 95, -6));
            m_memoBoxFs.Add(new SegmentFigure(95, -6, 0.0, -6));
            m_memoBoxFs.Add(new SegmentFigure(0.0, -6, 0.0, 0.0));
            m_memoBoxFs.Add(new SegmentFigure(0.0, -6, 0.0, -40));
            m_memoBoxFs.Add(new SegmentFigure(0.0, -40, 95, -40));
            m_memoBoxFs.Add(new SegmentFigure(95, -40, 95, -6));

            // The title is only measured, not moved or shrunk, so it stays at its given insertion
            // point.
            TextFigure textTitle = new TextFigure("Comments", fontName, new PointD(2.0, -4.5), 3);
            textTitle.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textTitle, _vh));
            m_memoBoxTextFs.Add(textTitle);

            string content01 = " 1. Red wire : Insert on both sides of pin.";
            string content02 = " 2. Black wire : Insert on one side of pin.";
            string content03 = " 3. Gold terminal : ★, Silver terminal : @";
            string content04 = " 4. Blue arc : Twisted wire";
            string content05 = " 5. Red box : Connector from previous group";
            string content06 = " 6. Follow the instruction from 'insert direction'.";
            string content07 = " 7. Work sequentially from smaller SQ to larger SQ.";
            string content08 = " 8. When inserting terminal, pull it 2~3 times.";

            // Each line's left edge is set to x = 1, its vertical centre is kept, and it is shrunk
            // only if wider than 95 units. An overwide line ends 0.95 × 95 = 90.25 wide, reaching
            // x = 91.25, inside the box's right edge at 95.
            TextFigure text01 = new TextFigure(content01, fontName, new PointD(1.0, -10.0), 3);
            ChangeMoveAndScaleByLeft(ref text01, 1, 95);
            m_memoBoxTextFs.Add(text01);

            TextFigure text02 = new TextFigure(content02, fontName, new PointD(1.0, -14.0), 3);
            ChangeMoveAndScaleByLeft(ref text02, 1, 95);
            m_memoBoxTextFs.Add(text02);

            TextFigure text03 = new TextFigure(content03, fontName, new PointD(1.0, -18.0), 3);
            ChangeMoveAndScaleByLeft(ref text03, 1, 95);
            m_memoBoxTextFs.Add(text03);

            TextFigure text04 = new TextFigure(content04, fontName, new PointD(1.0, -22.0), 3);
            ChangeMoveAndScaleByLeft(ref text04, 1, 95);
            m_memoBoxTextFs.Add(text04);

            TextFigure text05 = new TextFigure(content05, fontName, new PointD(1.0, -26.0), 3);
            ChangeMoveAndScaleByLeft(ref text05, 1, 95);
            m_memoBoxTextFs.Add(text05);

            TextFigure text06 = new TextFigure(content06, fontName, new PointD(1.0, -30.0), 3);
            ChangeMoveAndScaleByLeft(ref text06, 1, 95);
            m_memoBoxTextFs.Add(text06);

            TextFigure text07 = new TextFigure(content07, fontName, new PointD(1.0, -34.0), 3);
            ChangeMoveAndScaleByLeft(ref text07, 1, 95);
            m_memoBoxTextFs.Add(text07);

            TextFigure text08 = new TextFigure(content08, fontName, new PointD(1.0, -38.0), 3);
            ChangeMoveAndScaleByLeft(ref text08, 1, 95);
            m_memoBoxTextFs.Add(text08);
        }
        /// <summary>
        /// Builds the legend box to the right of the comments box (x 96 to 120, same heights). It
        /// has four label rows at about -13, -21, -29 and -37, each paired with a direction glyph.
        /// </summary>
        private void CreateTerminalDirectionBoxFigure()
        {
            m_terminalDirectionFs = new List<IFigure>();

            m_terminalDirectionFs.Add(new SegmentFigure(96, 0.0, 120, 0.0));
            m_terminalDirectionFs.Add(new SegmentFigure(120, 0.0, 120, -6));
            m_terminalDirectionFs.Add(new SegmentFigure(120, -6, 96, -6));
            m_terminalDirectionFs.Add(new SegmentFigure(96, -6, 96, 0.0));
            m_terminalDirectionFs.Add(new SegmentFigure(96, -6, 96, -40));
            m_terminalDirectionFs.Add(new SegmentFigure(96, -40, 120, -40));
            m_terminalDirectionFs.Add(new SegmentFigure(120, -40, 120, -6));

            TextFigure textTitle = new TextFigure("Insert direction", fontName, new PointD(98, -4.5), 3);
            // The title is centred on the 6-unit title band at (108, -3), the middle of x 96 to
            // 120, and limited to the band's 24-unit width.
            ChangeMoveAndScaleByCen(ref textTitle, 108, -3, 24);
            m_terminalDirectionFs.Add(textTitle);

            TextFigure upText = new TextFigure("Up", fontName, new PointD(97, -13), 4);
            upText.FillColor = Color.Red;
            // Each label is left-aligned at x = 98 and limited to 16 units, which keeps it clear
            // of the glyph column centred at x = 114.
            ChangeMoveAndScaleByLeft(ref upText, 98, 16);
            m_terminalDirectionFs.Add(upText);

            IFigure upF = SubHelper.GetTerminalInsertDirection('U');
            // Moves the glyph so its fit-box centre lands at x = 114 and at the measured vertical
            // centre of the label above. For example, a glyph centred at (3, 1) beside a label
            // centred at y = -12 moves by (111, -13). The label must already be placed, because
            // its FitBox drives this move.
            upF.Move(new Vector2D(114 - upF.FitBox.CenterX, upText.FitBox.CenterY - upF.FitBox.CenterY));
            m_terminalDirectionFs.Add(upF);

            TextFigure downText = new TextFigure("Down", fontName, new PointD(97, -21), 4);
            downText.FillColor = Color.Blue;
            ChangeMoveAndScaleByLeft(ref downText, 98, 16);
            m_terminalDirectionFs.Add(downText);

            IFigure downF = SubHelper.GetTerminalInsertDirection('D');
            downF.Move(new Vector2D(114 - downF.FitBox.CenterX, downText.FitBox.CenterY - downF.FitBox.CenterY));
            m_terminalDirectionFs.Add(downF);

            TextFigure leftText = new TextFigure("Left", fontName, new PointD(97, -29), 4);
            // These colours are set before CreateFigure runs. CreateFigure later sets FillColor to
            // white on every figure that is an IText.
            leftText.FillColor = Color.White;
            ChangeMoveAndScaleByLeft(ref leftText, 98, 16);
            m_terminalDirectionFs.Add(leftText);

            IFigure leftF = SubHelper.GetTerminalInsertDirection('L');
            leftF.Move(new Vector2D(114 - leftF.FitBox.CenterX, leftText.FitBox.CenterY - leftF.FitBox.CenterY));
            m_terminalDirectionFs.Add(leftF);

            TextFigure rightText = new TextFigure("Right", fontName, new PointD(97, -37), 4);
            rightText.FillColor = Color.Green;
            ChangeMoveAndScaleByLeft(ref rightText, 98, 16);
            m_terminalDirectionFs.Add(rightText);

            IFigure rightF = SubHelper.GetTerminalInsertDirection('R');
            rightF.Move(new Vector2D(114 - rightF.FitBox.CenterX, rightText.FitBox.CenterY - rightF.FitBox.CenterY));
            m_terminalDirectionFs.Add(rightF);
        }
        /// <summary>
        /// Builds the revision-history table under the comments box. A 30-wide "Rev.History" header
        /// (y -41 to -46) sits over one column-title row (-46 to -52) and three data rows, drawn as
        /// copies of that row.
        /// </summary>
        private void CreateRevisionDataFigure()
        {
            m_revisionDataHeaderFs = new List<IFigure>();
            m_revisionDataMainFs = new List<IFigure>();
            m_copyRevisionDataMainFs = new List<IFigure>();
            m_revisionDataTextFs = new List<IFigure>();

            double yMov = -6;

            m_revisionDataHeaderFs.Add(new SegmentFigure(0.0, -41, 30, -41));
            m_revisionDataHeaderFs.Add(new SegmentFigure(30, -41, 30, -46));
            m_revisionDataHeaderFs.Add(new SegmentFigure(30, -46, 0.0, -46));
            m_revisionDataHeaderFs.Add(new SegmentFigure(0.0, -46, 0.0, -41));

            // The column-title row has cells for x 0 to 10, 10 to 40, 40 to 100 and 100 to 120.
            // Only the first cell has four sides. Each later cell adds three, because its left
            // side is the previous cell's right side. That makes 4 + 3 + 3 + 3 = 13 segments.
            m_revisionDataMainFs.Add(new SegmentFigure(0.0, -46, 10, -46));
            m_revisionDataMainFs.Add(new SegmentFigure(10, -46, 10, -52));
            m_revisionDataMainFs.Add(new SegmentFigure(10, -52, 0.0, -52));
            m_revisionDataMainFs.Add(new SegmentFigure(0.0, -52, 0.0, -46));

            m_revisionDataMainFs.Add(new SegmentFigure(10, -46, 40, -46));
            m_revisionDataMainFs.Add(new SegmentFigure(40, -46, 40, -52));
            m_revisionDataMainFs.Add(new SegmentFigure(40, -52, 10, -52));

            m_revisionDataMainFs.Add(new SegmentFigure(40, -46, 100, -46));
            m_revisionDataMainFs.Add(new SegmentFigure(100, -46, 100, -52));
            m_revisionDataMainFs.Add(new SegmentFigure(100, -52, 40, -52));

            m_revisionDataMainFs.Add(new SegmentFigure(100, -46, 120, -46));
            m_revisionDataMainFs.Add(new SegmentFigure(120, -46, 120, -52));
            m_revisionDataMainFs.Add(new SegmentFigure(120, -52, 100, -52));

            // Copies the 13 segments three times, shifted by -6, -12 and -18. This gives rows -52
            // to -58, -58 to -64 and -64 to -70, so 39 copies in total. The cast assumes every
            // entry in m_revisionDataMainFs is a SegmentFigure; any other figure type added there
            // would make f null and the loop would throw.
            for(int i = 0; i < 3; i++)
            {
                // count is taken once, before the inner loop. The copies go to a separate list, so
                // the source list does not change while it is read.
                for(int j = 0, count = m_revisionDataMainFs.Count; j < count; j++)
                {
                    double yGap = yMov * (i + 1);
                    SegmentFigure f = (m_revisionDataMainFs)[j] as SegmentFigure;
                    
                    double x1 = f.X1;
                    double x2 = f.X2;
                    double y1 = f.Y1 + yGap;
                    double y2 = f.Y2 + yGap;

                    m_copyRevisionDataMainFs.Add(new SegmentFigure(x1, y1, x2, y2));
                }
            }
            
            TextFigure textTitle = new TextFigure("Rev.History", fontName, new PointD(2, -45), 3);
            // The header caption is centred in the 30-wide header band at (15, -43) and shrunk
            // only if wider than 30.
            ChangeMoveAndScaleByCen(ref textTitle, 15, -43, 30);
            m_revisionDataTextFs.Add(textTitle);

            TextFigure textNo = new TextFigure("No", fontName, new PointD(1.0, -51), 3);
            // Column titles are centred on y = -49, the middle of the title row, each at its own x
            // centre and width limit.
            ChangeMoveAndScaleByCen(ref textNo, 5, -49, 10);
            m_revisionDataTextFs.Add(textNo);

            TextFigure textDate = new TextFigure("Date", fontName, new PointD(10.5, -51), 3);
            ChangeMoveAndScaleByCen(ref textDate, 25, -49, 35);
            m_revisionDataTextFs.Add(textDate);

            TextFigure textContents = new TextFigure("Revised Contents", fontName, new PointD(60.0, -51), 3);
            ChangeMoveAndScaleByCen(ref textContents, 70, -49, 55);
            m_revisionDataTextFs.Add(textContents);

            TextFigure textMade = new TextFigure("Made", fontName, new PointD(102.0, -51), 3);
            ChangeMoveAndScaleByCen(ref textMade, 110, -49, 20);
            m_revisionDataTextFs.Add(textMade);

            // The row numbers are only measured, so they stay at their insertion points. Row 3 is
            // at the top (y -56) and row 1 at the bottom (y -68), so numbering counts upward from
            // the bottom row.
            TextFigure text03 = new TextFigure("3", fontName, new PointD(3.5, -56), 3);
            text03.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text03, _vh));
            m_revisionDataTextFs.Add(text03);

            TextFigure text02 = new TextFigure("2", fontName, new PointD(3.5, -62), 3);
            text02.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text02, _vh));
            m_revisionDataTextFs.Add(text02);

            TextFigure text01 = new TextFigure("1", fontName, new PointD(3.5, -68), 3);
            text01.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text01, _vh));
            m_revisionDataTextFs.Add(text01);

            

            //설계 데이터 대입
            string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            // Only row 1 is filled in: the current date and time, a fixed message, and the user
            // from _info. Rows 2 and 3 are empty TextFigures at the same x positions. They carry
            // tags but are never measured or moved.
            string contents = "Create the first work drawing.";
            TextFigure date01 = new TextFigure(date, fontName, new PointD(10.5, -68), 3);
            date01.Tag = "개정일자1";
            // The date is left-aligned at x = 12 and limited to 33 units. The contents are aligned
            // at x = 42 (limit 53) and the name at x = 102 (limit 16). Each keeps its vertical
            // centre from the insertion y of -68.
            ChangeMoveAndScaleByLeft(ref date01, 12, 33);
            TextFigure date02 = new TextFigure("", fontName, new PointD(10.5, -62), 3);
            date02.Tag = "개정일자2";
            TextFigure date03 = new TextFigure("", fontName, new PointD(10.5, -56), 3);
            date03.Tag = "개정일자3";

            TextFigure contents01 = new TextFigure(contents, fontName, new PointD(48.5, -68), 3);
            contents01.Tag = "개정내용1";
            ChangeMoveAndScaleByLeft(ref contents01, 42, 53);
            TextFigure contents02 = new TextFigure("", fontName, new PointD(48.5, -62), 3);
            contents02.Tag = "개정내용2";
            TextFigure contents03 = new TextFigure("", fontName, new PointD(48.5, -56), 3);
            contents03.Tag = "개정내용3";

            TextFigure made01 = new TextFigure(_info.Made, fontName, new PointD(102.0, -68), 3);
            made01.Tag = "담당자1";
            ChangeMoveAndScaleByLeft(ref made01, 102, 16);
            TextFigure made02 = new TextFigure("", fontName, new PointD(102.0, -62), 3);
            made02.Tag = "담당자2";
            TextFigure made03 = new TextFigure("", fontName, new PointD(102.0, -56), 3);
            made03.Tag = "담당자3";


            m_revisionDataTextFs.Add(date01);
            m_revisionDataTextFs.Add(date02);
            m_revisionDataTextFs.Add(date03);

            m_revisionDataTextFs.Add(contents01);
            m_revisionDataTextFs.Add(contents02);
            m_revisionDataTextFs.Add(contents03);

            m_revisionDataTextFs.Add(made01);
            m_revisionDataTextFs.Add(made02);
            m_revisionDataTextFs.Add(made03);
        }
        /// <summary>
        /// Builds the item-info table at the lower left. A label cell (x 0 to 15) and value cell (x
        /// 15 to 40) make up the row -71 to -77, copied three times downward to reach y -95. Each
        /// row holds a centred caption and a left-aligned value from _info.
        /// </summary>
        private void CreateItemInfoFigure()
        {
            m_itemInfoFs = new List<IFigure>();
            m_itemInfoTextFs = new List<IFigure>();
            m_copyitemInfoFs = new List<IFigure>();

            double yMov = -6;

            m_itemInfoFs.Add(new SegmentFigure(0.0, -71, 15, -71));
            m_itemInfoFs.Add(new SegmentFigure(15, -71, 15, -77));
            m_itemInfoFs.Add(new SegmentFigure(15, -77, 0, -77));
            m_itemInfoFs.Add(new SegmentFigure(0, -77, 0.0, -71));

            m_itemInfoFs.Add(new SegmentFigure(15, -71, 40, -71));
            m_itemInfoFs.Add(new SegmentFigure(40, -71, 40, -77));
            m_itemInfoFs.Add(new SegmentFigure(40, -77, 15, -77));

            // Same copy scheme as the revision table: the 7 original segments give 21 copies,
            // shifted by -6, -12 and -18.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0, count = m_itemInfoFs.Count; j < count; j++)
                {
                    double yGap = yMov * (i + 1);
                    SegmentFigure f = (m_itemInfoFs)[j] as SegmentFigure;

                    double x1 = f.X1;
                    double x2 = f.X2;
                    double y1 = f.Y1 + yGap;
                    double y2 = f.Y2 + yGap;

                    m_copyitemInfoFs.Add(new SegmentFigure(x1, y1, x2, y2));
                }
            }
            

            TextFigure textTitle01 = new TextFigure("Model", fontName, new PointD(2.5, -75.5), 3);
            // Captions are centred at x = 7.5, the middle of the 15-wide label cell. Their y
            // values of -74, -80, -86 and -92 are the middles of the four rows.
            ChangeMoveAndScaleByCen(ref textTitle01, 7.5, -74, 15);
            m_itemInfoTextFs.Add(textTitle01);

            TextFigure textTitle02 = new TextFigure("Product", fontName, new PointD(2.5, -81.5), 3);
            ChangeMoveAndScaleByCen(ref textTitle02, 7.5, -80, 15);
            m_itemInfoTextFs.Add(textTitle02);

            TextFigure textTitle03 = new TextFigure("Rev.No", fontName, new PointD(0.5, -87.5), 3);
            ChangeMoveAndScaleByCen(ref textTitle03, 7.5, -86, 15);
            m_itemInfoTextFs.Add(textTitle03);

            TextFigure textTitle04 = new TextFigure("Rev.Date", fontName, new PointD(0.5, -93.5), 3);
            ChangeMoveAndScaleByCen(ref textTitle04, 7.5, -92, 15);
            m_itemInfoTextFs.Add(textTitle04);
            

            // Values come from _info as read in the constructor. Each is left-aligned at x = 17
            // and limited to 23 units, which keeps it inside the value cell ending at x = 40.
            TextFigure carModel = new TextFigure(_info.CarModel, fontName, new PointD(17, -75.5), 3);
            ChangeMoveAndScaleByLeft(ref carModel, 17, 23);
            carModel.Tag = "차종";
            m_itemInfoTextFs.Add(carModel);

            TextFigure itemName = new TextFigure(_info.ItemName, fontName, new PointD(17, -81.5), 3);
            ChangeMoveAndScaleByLeft(ref itemName, 17, 23);
            itemName.Tag = "품명";
            m_itemInfoTextFs.Add(itemName);

            TextFigure rNum = new TextFigure(_info.RevisionNumber, fontName, new PointD(17, -87.5), 3);
            ChangeMoveAndScaleByLeft(ref rNum, 17, 23);
            rNum.Tag = "개정번호";
            m_itemInfoTextFs.Add(rNum);

            TextFigure rDate = new TextFigure(_info.RevisionDate, fontName, new PointD(17, -93.5), 3);
            ChangeMoveAndScaleByLeft(ref rDate, 17, 23);
            rDate.Tag = "개정일자";
            m_itemInfoTextFs.Add(rDate);
        }
        /// <summary>
        /// Builds the approval grid between the item-info table and the right edge. A 6-wide
        /// caption column (x 41 to 47) spans the full height -71 to -95. Three 24 to 25-wide
        /// columns each have a 6-unit title row and a space below for a name.
        /// </summary>
        private void CreateApprovalFigure()
        {
            m_ApprovalFs = new List<IFigure>();
            m_ApprovalTextFs = new List<IFigure>();

            // The caption column is a closed rectangle. Each of the three columns then adds its
            // top, right side and title-row bottom, followed by its right side again and its
            // bottom down to -95. Left sides are shared, so some segments are drawn twice.
            m_ApprovalFs.Add(new SegmentFigure(41, -71, 47, -71));
            m_ApprovalFs.Add(new SegmentFigure(47, -71, 47, -95));
            m_ApprovalFs.Add(new SegmentFigure(47, -95, 41, -95));
            m_ApprovalFs.Add(new SegmentFigure(41, -95, 41, -71));

            m_ApprovalFs.Add(new SegmentFigure(47, -71, 71, -71));
            m_ApprovalFs.Add(new SegmentFigure(71, -71, 71, -77));
            m_ApprovalFs.Add(new SegmentFigure(71, -77, 47, -77));

            m_ApprovalFs.Add(new SegmentFigure(71, -71, 95, -71));
            m_ApprovalFs.Add(new SegmentFigure(95, -71, 95, -77));
            m_ApprovalFs.Add(new SegmentFigure(95, -77, 71, -77));

            m_ApprovalFs.Add(new SegmentFigure(95, -71, 120, -71));
            m_ApprovalFs.Add(new SegmentFigure(120, -71, 120, -77));
            m_ApprovalFs.Add(new SegmentFigure(120, -77, 95, -77));

            m_ApprovalFs.Add(new SegmentFigure(71, -71, 71, -95));
            m_ApprovalFs.Add(new SegmentFigure(71, -95, 47, -95));

            m_ApprovalFs.Add(new SegmentFigure(95, -71, 95, -95));
            m_ApprovalFs.Add(new SegmentFigure(95, -95, 71, -95));

            m_ApprovalFs.Add(new SegmentFigure(120, -71, 120, -95));
            m_ApprovalFs.Add(new SegmentFigure(120, -95, 95, -95));

            TextFigure textMade = new TextFigure("Approval", fontName, new PointD(42.5, -76), 3);
            // The caption is rotated by 270 about its own insertion point to run vertically.
            // RotateAt returns a new figure, so the variable is reassigned. It is then centred at
            // (44, -83) in the narrow column. The 1000 limit means it is never shrunk.
            textMade = textMade.RotateAt(270, new PointD(textMade.X, textMade.Y)) as TextFigure;
            ChangeMoveAndScaleByCen(ref textMade, 44, -83, 1000);
            m_ApprovalTextFs.Add(textMade);

            TextFigure textMade2 = new TextFigure("Made", fontName, new PointD(55, -76), 3);
            // Column titles are centred on y = -74 in the title row, near the x centres 59, 83 and
            // 107 of the three columns. Each is limited to 24 units.
            ChangeMoveAndScaleByCen(ref textMade2, 59, -74, 24);
            m_ApprovalTextFs.Add(textMade2);

            TextFigure textExamine = new TextFigure("Reviewed", fontName, new PointD(80, -76), 3);
            ChangeMoveAndScaleByCen(ref textExamine, 83, -74, 24);
            m_ApprovalTextFs.Add(textExamine);

            TextFigure textCheck = new TextFigure("Approved", fontName, new PointD(103, -76), 3);
            ChangeMoveAndScaleByCen(ref textCheck, 107, -74, 24);
            m_ApprovalTextFs.Add(textCheck);


            // Only the first signature cell is filled, with the user from _info. The other two are
            // empty, tagged TextFigures centred at the same height, y = -85.
            TextFigure made = new TextFigure(_info.Made, fontName, new PointD(54, -87), 3);
            ChangeMoveAndScaleByCen(ref made, 59, -85, 24);
            made.Tag = "작성";
            TextFigure examine = new TextFigure("", fontName, new PointD(79, -87), 3);
            ChangeMoveAndScaleByCen(ref examine, 83, -85, 24);
            examine.Tag = "검토";
            TextFigure check = new TextFigure("", fontName, new PointD(102, -87), 3);
            ChangeMoveAndScaleByCen(ref check, 107, -85, 24);
            check.Tag = "승인";
            m_ApprovalTextFs.Add(made);
            m_ApprovalTextFs.Add(examine);
            m_ApprovalTextFs.Add(check);
        }
        
        /// <summary>
        /// Places text by its left edge. First it measures the bounds with the view handler. Then
        /// it moves the text so FitBox.Left equals leftX; the y offset is zero, so the vertical
        /// centre does not change. If the text is still wider than deadLen, it scales about that
        /// left-middle point by deadLen / width × 0.95 and measures again. For example, a width of
        /// 120 with deadLen 95 gives a ratio of about 0.79 and a final width of 90.25. A width
        /// exactly equal to deadLen is not scaled.
        /// </summary>
        private void ChangeMoveAndScaleByLeft(ref TextFigure tf, double leftX, double deadLen = 1000)
        {
            tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, _vh));
            PointD p = new PointD(leftX, tf.FitBox.CenterY);
            Vector2D v = new Vector2D(p.X - tf.FitBox.Left, p.Y - tf.FitBox.CenterY);
            tf.Move(v);
            double width = tf.FitBox.Right - tf.FitBox.Left;
            if (deadLen < width)
            {
                double ratio = deadLen / width * 0.95;
                // ScaleAt returns a new figure. tf is passed by ref so the caller's variable gets
                // the scaled figure; without ref, the caller would keep the unscaled one.
                tf = tf.ScaleAt(ratio, p) as TextFigure;
                tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, _vh));
            }
        }
        /// <summary>
        /// Same as ChangeMoveAndScaleByLeft, except the text is moved so its fit-box centre lands
        /// exactly on (cenX, cenY). Any shrinking is done about that centre, so it stays in place.
        /// </summary>
        private void ChangeMoveAndScaleByCen(ref TextFigure tf, double cenX, double cenY, double deadLen = 1000)
        {
            tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, _vh));
            PointD p = new PointD(cenX, cenY);
            Vector2D v = new Vector2D(p.X - tf.FitBox.CenterX, p.Y - tf.FitBox.CenterY);
            tf.Move(v);
            double width = tf.FitBox.Right - tf.FitBox.Left;
            if (deadLen < width)
            {
                double ratio = deadLen / width * 0.95;
                tf = tf.ScaleAt(ratio, p) as TextFigure;
                tf.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(tf, _vh));
            }
        }

        /// <summary>
        /// The order of the five builder calls does not matter, because each uses only the
        /// constructor's state and its own lists. Each call creates new lists, so repeated calls do
        /// not add figures twice. The merged list is recoloured, wrapped in a CompoundFigure tagged
        /// "GInfoBox", and scaled by _scale about default(PointD).
        /// </summary>
        public CompoundFigure CreateFigure()
        {
            CreateMemoBoxFigure();

            CreateRevisionDataFigure();

            CreateItemInfoFigure();

            CreateApprovalFigure();

            CreateTerminalDirectionBoxFigure();

            List<IFigure> totalF = new List<IFigure>();
            totalF.AddRange(m_memoBoxFs);
            totalF.AddRange(m_memoBoxTextFs);

            totalF.AddRange(m_revisionDataHeaderFs);
            totalF.AddRange(m_revisionDataMainFs);
            totalF.AddRange(m_copyRevisionDataMainFs);
            totalF.AddRange(m_revisionDataTextFs);

            totalF.AddRange(m_itemInfoFs);
            totalF.AddRange(m_itemInfoTextFs);
            totalF.AddRange(m_copyitemInfoFs);

            totalF.AddRange(m_ApprovalFs);
            totalF.AddRange(m_ApprovalTextFs);

            totalF.AddRange(m_terminalDirectionFs);

            // Every figure except a FillPolylineFigure gets a white stroke. Those that are IText
            // also get a white fill, which replaces the label colours set in the legend.
            // FillPolylineFigure instances keep their own colours.
            foreach (var f in totalF)
            {
                if(f is FillPolylineFigure)
                {                    
                    continue;
                }
                f.StrokeColor = Color.White;
                IText f1 = f as IText;
                if (f1 != null) f1.FillColor = Color.White;
            }

            CompoundFigure totalFig = new CompoundFigure(totalF);
            totalFig.Tag = "GInfoBox";
            // The scaled result is what callers receive. The unscaled totalFig is not kept.
            return totalFig.ScaleAt(_scale, default(PointD)) as CompoundFigure;
        }

    }
}
