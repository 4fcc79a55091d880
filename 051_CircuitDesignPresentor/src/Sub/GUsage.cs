/*
 * Draws a bordered three-column table of material usage: part number, quantity and type. A header
 * row comes first, and a "M A T E R I A L S" band sits above it. The constructor scales the base
 * font size and gaps once. CreateFigure measures every cell and sizes each column to its widest
 * cell. It then stacks rows downward from y 0 and draws a rectangle around each cell. GUsageData
 * is the row record the table reads.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Wiring; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Solid; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Math3d; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.IO.OBJParser; (no file declares this namespace)
// using Lemonade.Utility.Shell; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace CircuitDesignPresentor.Sub
{
    public class GUsage
    {
        List<GUsageData> _usageResult;
        string fontName = "Arial";

        /// <summary>
        /// Base sizes in drawing units, multiplied by the constructor's scale. With scale 0.8 they
        /// become 2.4, 1.2 and 2.4.
        /// </summary>
        double fontSize = 3;
        double heightGap = 1.5;
        double widthGap = 3;

        public GUsage(List<GUsageData> usageResult, double scale)
        {
            _usageResult = usageResult;

            fontSize *= scale;
            heightGap *= scale;
            widthGap *= scale;
        }

        public CompoundFigure CreateFigure()
        {
            // A null or empty list yields null instead of a figure, so callers must allow for a
            // missing table.
            if (_usageResult == null) return null;
            if (_usageResult.Count == 0) return null;

            Color borderColor = Color.White;
            Color textColor = Color.White;
            List<IFigure> names = new List<IFigure>();
            List<IFigure> contents = new List<IFigure>(); ;
            List<IFigure> etcs = new List<IFigure>(); ;
            double widthMax1 = 0;
            double widthMax2 = 0;
            double widthMax3 = 0;

            ViewHandler vh = new ViewHandler(Math.Max(500, 500));

            // The header cells are added first and sit at index 0 of names, contents and etcs.
            // Data row i is therefore at index i+1, and the placement loop runs Count+1 times.
            TextFigure text1 = new TextFigure("Partnumber", fontName, new PointD(0, 0), fontSize);
            text1.FillColor = textColor;
            text1.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text1, vh));
            names.Add(text1);

            TextFigure textQty = new TextFigure("Qty", fontName, new PointD(0, 0), fontSize);
            textQty.FillColor = textColor;
            textQty.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textQty, vh));
            contents.Add(textQty);

            TextFigure textType = new TextFigure("Type", fontName, new PointD(0, 0), fontSize);
            textType.FillColor = textColor;
            textType.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textType, vh));
            etcs.Add(textType);

            for (int i = 0; i < _usageResult.Count; i++)
            {
                TextFigure textName = new TextFigure(_usageResult[i].materialName, new PointD(0, 0), fontSize);
                textName.FillColor = textColor;
                // Cells with empty text are not measured. They keep whatever FitBox the TextFigure
                // constructor gives them, and that box still takes part in the column width
                // maximum.
                if (!string.IsNullOrEmpty(textName.Text)) textName.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textName, vh));
                names.Add(textName);

                // double.ToString uses the current culture, so 2.5 may appear as "2.5" or "2,5"
                // depending on the machine.
                TextFigure textContent = new TextFigure(_usageResult[i].amount.ToString(), new PointD(0, 0), fontSize);
                textContent.FillColor = textColor;
                if (!string.IsNullOrEmpty(textContent.Text)) textContent.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textContent, vh));
                contents.Add(textContent);

                TextFigure textTest = new TextFigure(_usageResult[i].type, new PointD(0, 0), fontSize);
                textTest.FillColor = textColor;
                if (!string.IsNullOrEmpty(textTest.Text)) textTest.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(textTest, vh));
                etcs.Add(textTest);
            }
            // Each column width is the widest cell in it, header included. A column of short
            // values is still at least as wide as "Qty" or "Type".
            foreach (IFigure fig in names)
            {
                if (fig.FitBox.Width > widthMax1) widthMax1 = fig.FitBox.Width;
            }
            foreach (IFigure fig in contents)
            {
                if (fig.FitBox.Width > widthMax2) widthMax2 = fig.FitBox.Width;
            }
            foreach (IFigure fig in etcs)
            {
                if (fig.FitBox.Width > widthMax3) widthMax3 = fig.FitBox.Width;
            }

            // For example, widthMax1 20, widthMax2 5 and widthGap 3 give column starts at 0, 23
            // and 31.
            double firstCol = 0;
            double secondCol = firstCol + widthMax1 + widthGap;
            double thridCol = secondCol + widthMax2 + widthGap;

            double offSet = 0;
            List<IFigure> box = new List<IFigure>();
            for (int i = 0; i < _usageResult.Count + 1; i++)
            {
                // Rows step down by one font height plus one gap. With fontSize 3 and heightGap
                // 1.5, rows sit at 0, -4.5, -9 and so on. Every cell was built at the origin, so
                // Move puts it straight at its row.
                offSet = i * -(fontSize + heightGap);

                names[i].Move(new Vector2D(firstCol, offSet));

                // Each cell's border extends half a gap beyond the text on every side, from offSet
                // - heightGap/2 to offSet + fontSize + heightGap/2. Because rows step by exactly
                // fontSize + heightGap, neighbouring cells share edges. The right edge lies half a
                // gap before the next column's text.
                PolylineFigure fig1 = new PolylineFigure(new PointD[]
                {
                    new PointD(firstCol - widthGap * 0.5 , offSet + fontSize + heightGap * 0.5),
                    new PointD(firstCol - widthGap * 0.5 , offSet - heightGap * 0.5 ),
                    new PointD(secondCol - widthGap * 0.5 , offSet - heightGap * 0.5),
                    new PointD(secondCol - widthGap * 0.5 , offSet + fontSize + heightGap * 0.5)
                }, true);
                fig1.StrokeColor = borderColor;
                box.Add(fig1);

                contents[i].Move(new Vector2D(secondCol, offSet));

                PolylineFigure fig2 = new PolylineFigure(new PointD[]
                {
                    new PointD(secondCol - widthGap * 0.5 , offSet + fontSize + heightGap * 0.5),
                    new PointD(secondCol - widthGap * 0.5 , offSet - heightGap * 0.5 ),
                    new PointD(thridCol - widthGap * 0.5 , offSet - heightGap * 0.5),
                    new PointD(thridCol - widthGap * 0.5 , offSet + fontSize + heightGap * 0.5)
                }, true);
                fig2.StrokeColor = borderColor;
                box.Add(fig2);

                etcs[i].Move(new Vector2D(thridCol, offSet));

                // The last column has no following column, so its right edge is computed from
                // widthMax3 plus half a gap.
                PolylineFigure fig3 = new PolylineFigure(new PointD[]
                {
                    new PointD(thridCol - widthGap * 0.5 , offSet + fontSize + heightGap * 0.5),
                    new PointD(thridCol - widthGap * 0.5 , offSet - heightGap * 0.5 ),
                    new PointD(thridCol + widthMax3 + widthGap * 0.5 , offSet - heightGap * 0.5),
                    new PointD(thridCol + widthMax3 + widthGap * 0.5, offSet + fontSize + heightGap * 0.5)
                }, true);
                fig3.StrokeColor = borderColor;
                box.Add(fig3);
            }

            TextFigure title = new TextFigure("M A T E R I A L S", fontName, new PointD(0, 0), fontSize);
            title.FillColor = textColor;
            title.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(title, vh));

            // The band spans the full table width. Its bottom, at fontSize + heightGap/2, is the
            // top edge of the header row's cells, and its top is twice that. Its height is half a
            // gap less than a row's height.
            PolylineFigure fig4 = new PolylineFigure(new PointD[]
{
                    new PointD(firstCol- widthGap * 0.5 , (fontSize + heightGap * 0.5) * 2),
                    new PointD(firstCol - widthGap * 0.5 , fontSize + heightGap * 0.5 ),
                    new PointD(thridCol + widthMax3 + widthGap * 0.5 , fontSize + heightGap * 0.5),
                    new PointD(thridCol + widthMax3 + widthGap * 0.5, (fontSize + heightGap * 0.5) * 2)
}, true);
            fig4.StrokeColor = borderColor;
            // The title is centered on the band's FitBox, which the PolylineFigure has when it is
            // used here.
            title.Move(new Vector2D(fig4.FitBox.CenterX - title.FitBox.CenterX, fig4.FitBox.CenterY - title.FitBox.CenterY));

            List<IFigure> _figures = new List<IFigure>();
            _figures.AddRange(names);
            _figures.AddRange(contents);
            _figures.AddRange(etcs);
            _figures.AddRange(box);
            _figures.Add(title);
            _figures.Add(fig4);

            CompoundFigure result = new CompoundFigure(_figures);
            // The tag marks this compound as the usage table.
            result.Tag = "GUsage";
            return result;
        }


    }

    public class GUsageData
    {
        /// <summary>
        /// The defaults of two empty strings and zero mean a row with nothing set shows blank name
        /// and type cells and the amount "0".
        /// </summary>
        public GUsageData()
        {
            this.materialName = "";
            this.amount = 0.0d;
            this.type = "";
        }
        public string materialName { get; set; }
        public double amount { get; set; }
        public string type { get; set; }
    }
}
