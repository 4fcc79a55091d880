/*
 * Produces the figures of a sheet's border frame for the CAD view. These are an outer rectangle, a
 * second rectangle offset by the frame thickness, optional separator ticks at section boundaries
 * on both sides of each axis, and a label centered in every section cell of the frame band. Create
 * does everything in one pass from the sheet's size, orientation, section counts and start
 * characters. GetSectionCharText measures each label through the view handler to center it, and
 * each Create call returns a fresh list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Lemonade;
using Lemonade.Mathmatics;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;

using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Util
{
    public class SheetFrameCreator
    {
        private readonly ICadPresentor _cad;
        private readonly CircuitSheet _sheet;

        /// <summary>
        /// The line color is derived once, from the view's surface color at construction, so a
        /// later surface change needs a new instance. Labels always use SandyBrown.
        /// </summary>
        private readonly Color _lineColor;
        private readonly Color _txtColor;

        public SheetFrameCreator(ICadPresentor cad, CircuitSheet sheet)
        {
            _sheet = sheet;
            _cad = cad;

            _lineColor = DrawUtil.ReverseColor(cad.View.SurfaceColor);
            _txtColor = Color.SandyBrown;
        }

        public List<IFigure> Create()
        {
            List<IFigure> figures = new List<IFigure>();

            double sheetWidth = _sheet.Width;
            double sheetHeight = _sheet.Height;

            // A zero width or height gives an empty list, so nothing is drawn for an unsized
            // sheet.
            if (sheetWidth == 0 || sheetHeight == 0)
                return figures;

            // make sure the width and height are correctly arranged.
            if (false == _sheet.HorizontalLong)
            {
                // A sheet that is not HorizontalLong gets the larger value as its height, and a
                // HorizontalLong sheet gets it as its width. For example, 297 by 210 not
                // horizontal becomes 210 by 297.
                if (sheetWidth > sheetHeight)
                    UsefulUtil.Swap(ref sheetWidth, ref sheetHeight);
            }
            else
            {
                if (sheetWidth < sheetHeight)
                    UsefulUtil.Swap(ref sheetWidth, ref sheetHeight);
            }

            int verticalSectionNumber = _sheet.VertSectionNums;
            int horizontalSectionNumber = _sheet.HoriSectionNums;

            string startV = _sheet.VertStartChar;
            string startH = _sheet.HoriStartChar;

            // Section sizes come from the reoriented dimensions: a height of 210 with 4 vertical
            // sections gives 52.5 per row.
            double verticalSelectionSize = sheetHeight / _sheet.VertSectionNums;
            double horizontalSelectionSize = sheetWidth / _sheet.HoriSectionNums;

            double sectionFrameThickness = _sheet.SectionFrameThickness;

            figures.Add(new RectangleFigure(0, 0, sheetWidth, sheetHeight) { StrokeColor = _lineColor });
            figures.Add(new RectangleFigure(sectionFrameThickness, sectionFrameThickness,
                sheetWidth - sectionFrameThickness, sheetHeight - sectionFrameThickness) { StrokeColor = _lineColor });

            // Ticks lie only within the frame band, from each sheet edge across the frame
            // thickness, at the inner boundaries 1..N-1. So N sections give N-1 ticks per side.
            if (_sheet.ShowSectionFrameSeparatorLine)
            {
                LineSegment verticalLineSegment = new LineSegment(0, 0,
                    sectionFrameThickness, 0);

                LineSegment verticalLineSegment2 = new LineSegment(
                    sheetWidth - sectionFrameThickness, 0,
                    sheetWidth, 0);

                for (int i = 1; i < _sheet.VertSectionNums; i++)
                {
                    double y = i * verticalSelectionSize;
                    verticalLineSegment.Y1 = y;
                    verticalLineSegment.Y2 = y;
                    verticalLineSegment2.Y1 = y;
                    verticalLineSegment2.Y2 = y;
                    figures.Add(new SegmentFigure(verticalLineSegment) { StrokeColor = _lineColor });
                    figures.Add(new SegmentFigure(verticalLineSegment2) { StrokeColor = _lineColor });
                }

                LineSegment horizantalLineSegment = new LineSegment(0, 0,
                    0, sectionFrameThickness);

                LineSegment horizantalLineSegment2 = new LineSegment(0,
                    sheetHeight - sectionFrameThickness,
                    0, sheetHeight);

                for (int i = 1; i < _sheet.HoriSectionNums; i++)
                {
                    double x = i * horizontalSelectionSize;
                    horizantalLineSegment.X1 = x;
                    horizantalLineSegment.X2 = x;
                    horizantalLineSegment2.X1 = x;
                    horizantalLineSegment2.X2 = x;
                    figures.Add(new SegmentFigure(horizantalLineSegment) { StrokeColor = _lineColor });
                    figures.Add(new SegmentFigure(horizantalLineSegment2) { StrokeColor = _lineColor });
                }
            }

            // Labels are 75% of the frame thickness; a thickness of 8 gives 6.
            double txtHei = sectionFrameThickness * 0.75;
            Rectangle2D verticalTextBoundBox = new Rectangle2D(0, 0,
                sectionFrameThickness, verticalSelectionSize);
            Rectangle2D verticalTextBoundBox2 = new Rectangle2D(sheetWidth - sectionFrameThickness,
                0, sectionFrameThickness, verticalSelectionSize);

            string strStartSectionCharV = _sheet.VertStartChar;
            string strStartSectionCharH = _sheet.HoriStartChar;

            int sectionCharV = 0;
            int sectionCharH = 0;

            // A start text that parses as an integer gives numeric labels counting up from it.
            // Otherwise the first character's code is used and raised by one per section, so 'A'
            // gives A, B, C.
            bool isNumberV = int.TryParse(strStartSectionCharV, out sectionCharV);
            if (!isNumberV)
            {
                sectionCharV = ToAscii(strStartSectionCharV);
            }

            bool isNumberH = int.TryParse(strStartSectionCharH, out sectionCharH);
            if (!isNumberH)
            {
                sectionCharH = ToAscii(strStartSectionCharH);
            }

            // Rows are labelled from the highest index down. With 4 rows starting at 'A', the row
            // at y = 3*size gets A and the row at y = 0 gets D, and the left and right boxes share
            // each label.
            for (int i = verticalSectionNumber - 1; i >= 0; i--)
            {
                double y = i * verticalSelectionSize;

                verticalTextBoundBox.Y = y;
                verticalTextBoundBox2.Y = y;

                TextFigure leftTf = GetSectionCharText(sectionCharV, isNumberV, txtHei, verticalTextBoundBox);
                figures.Add(leftTf);
                TextFigure rightTf = GetSectionCharText(sectionCharV, isNumberV, txtHei, verticalTextBoundBox2);
                figures.Add(rightTf);
                sectionCharV++;
            }

            Rectangle2D horizantalTextBoundBox = new Rectangle2D(0, 0,
                horizontalSelectionSize, sectionFrameThickness);
            Rectangle2D horizantalTextBoundBox2 = new Rectangle2D(0,
                 sheetHeight - sectionFrameThickness,
                horizontalSelectionSize, sectionFrameThickness);

            // Columns are labelled from x = 0 upward, each both in the band at y = 0 and in the
            // band at sheetHeight minus the frame thickness.
            for (int i = 0; i < _sheet.HoriSectionNums; i++)
            {
                double x = i * horizontalSelectionSize;

                horizantalTextBoundBox.X = x;
                horizantalTextBoundBox2.X = x;

                TextFigure bottomTf = GetSectionCharText(sectionCharH, isNumberH, txtHei, horizantalTextBoundBox);
                figures.Add(bottomTf);
                TextFigure upperTf = GetSectionCharText(sectionCharH, isNumberH, txtHei, horizantalTextBoundBox2);
                figures.Add(upperTf);
                sectionCharH++;
            }
            return figures;
        }

        /// <summary>
        /// Places the text at the cell origin, measures it, then shifts it by half the spare width
        /// and half of (cell height minus h). For example, a 40-wide cell holding 10-wide text
        /// moves 15 to the right.
        /// </summary>
        private TextFigure GetSectionCharText(int sectionChar, bool number, double h, IRectangle2D bnd)
        {
            string strSectionChar = (number) ? (sectionChar.ToString()) : (AsciiToString(sectionChar));

            TextFigure tfSectionChar = new TextFigure(strSectionChar, new PointD(bnd.X, bnd.Y), h)
            { FillColor = _txtColor, FontFamilyName = "Times New Roman" };
            Rectangle2D tfSectionCharBb = FigureItemUtil.GetTextBoundBox(tfSectionChar, _cad.View.ViewHandler);

            double x = (bnd.Width - tfSectionCharBb.Width) * 0.5;
            double y = (bnd.Height - h) * 0.5;
            Vector2D vec = new Vector2D(x, y);

            tfSectionChar.SetBoundBoxes(tfSectionCharBb);
            tfSectionChar.Move(vec);

            return tfSectionChar;
        }
        /// <summary>
        /// Returns the UTF-16 code of the first character and ignores the rest; an empty string
        /// throws at c[0].
        /// </summary>
        public static int ToAscii(string s)
        {
            char[] c = s.ToCharArray();
            return Convert.ToInt32(c[0]);
        }

        public static string AsciiToString(int ascii)
        {
            char c = (char)ascii;
            string s = new string(c, 1);
            return s;
        }
    }
}
