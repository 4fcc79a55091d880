using CircuitDesignPackage.Report;
using CircuitDesignPackage.Report.Util;
using ZenbeNex;
using ZenbeNex.Figures;
using Lemonade.Mathmatics;
using System;
using System.Diagnostics;

namespace CircuitDesignPackage.Report.Util
{
    /// <summary>
    /// Plug1 심볼의 사이즈와 커넥터 심볼 사이즈 비교에 의해 
    /// Plug1 심볼 사이즈를 축소,확장할 필요가 있는 사이즈 변경 심볼을 만드는 클래스
    /// 기존의 Plug1심볼에 영향을 미치지 않도록 새로운 사이즈 변경 Plug심볼(CompoundFigure)을 만듬.
    /// </summary>
    public class PlugSizeReduction
    {
        /// <summary>
        /// Connector, TerminalBlock의 높이
        /// </summary>
        public double Bh { get; set; }
        
        /// <summary>
        /// Plug의 OriginId
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 사이즈 변경할 Plug 심볼
        /// </summary>
        public CompoundFigure PlugSymbolFigure { get; set; }
        
        public PlugSizeReduction()
        {

        }

        /// <summary>
        /// 비율에 의해 크기가 변경된 Plug 심볼을 만들어 반환함.
        /// </summary>
        public IFigure GetSizeChangeFigure()
        {
            // Scaling works on a copy so the original Plug symbol is never changed.
            var copyPlug = PlugSymbolFigure.Copy();

            IFigure newPlug = PlugSymbolFigure.Copy();
            // Usable page height leaves out the border interval four times; width is checked
            // against the page width the same way further down.
            double pageHeight = SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4; //페이지 세로 크기에서 여백을 뺀 값
            // Ratio is rounded to two places, e.g. Bh 300 over a usable height of 400 gives 0.75.
            double ratio = Math.Round(Bh / pageHeight, 2);  //현재 박스 사이즈로부터 페이지 세로 사이즈까지의 축소 비율
            // Inverse of the ratio cut to one decimal: 1 / 0.75 = 1.333, times 10 gives 13.33,
            // cast to 13, so 1.3. A ratio above 10 makes this 0, which the assert below catches.
            double scaleChageRatio = (int)((1 / ratio) * 10) / 10.0; //변경 비율
            Debug.Assert(scaleChageRatio > 0);

            RecursiveChangeSize(scaleChageRatio, copyPlug, ref newPlug);

            return newPlug;
        }

        /// <summary>
        /// 비율(ratio) 만큼 Plug 심볼의 크기를 변경해서 한 페이지 크기안에 Plug 심볼이 표시되도록 함
        /// </summary>
        private void RecursiveChangeSize(double ratio, IFigure copyPlug, ref IFigure newPlug)
        {
            var scr = new PointD(copyPlug.FitBox.CenterX, copyPlug.FitBox.CenterY);
            // Scales about the box centre, so each pass keeps the symbol centred where it was.
            copyPlug = copyPlug.ScaleAt(ratio, scr);
            // If ScaleAt does not return a CompoundFigure, newPlug becomes null.
            newPlug = copyPlug as CompoundFigure;
            double width = Math.Round(copyPlug.FitBox.Width);
            double height = Math.Round(copyPlug.FitBox.Height);
            double w = width;
            double h = height;
            // Repeats the same ratio until the rounded box fits the usable page. A ratio of 1
            // or more is replaced by the ratio that fits the box to the usable page.
            double maxH = SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4;
            double maxW = SymbolDrawingSize.PageWidth - SymbolDrawingSize.PageBorderInterval * 4;
            if (h > maxH || w > maxW)
            {
                if (ratio >= 1)
                {
                    ratio = Math.Min(maxH / h, maxW / w);
                }
                RecursiveChangeSize(ratio, copyPlug, ref newPlug);
            }
        }
    }
}
