using System;

using ZenbeNex;
// using Lemonade.DatExport.Util; (no file declares this namespace)

namespace CircuitDesignPackage.Report.Util {
    /// <summary>
    /// Scales a plug symbol so it fits inside the page border area, which is the page less four
    /// border intervals on each axis.
    /// </summary>
    public class PlugSizeReduction {
        #region Var

        private double bh;
        /// <summary>
        /// border height-배율 계산시 외곽 border 간격으로 계산해야 하므로 이 값도 포함시켜야 한다.
        /// </summary>
        public double Bh {
            get { return bh; }
            set { bh = value; }
        }

        private string orgId;
        public string OrgId {
            get { return orgId; }
            set { orgId = value; }
        }

        private CompoundFigure plugSymbolFigure;
        public CompoundFigure PlugSymbolFigure {
            get { return plugSymbolFigure; }
            set { plugSymbolFigure = value; }
        }

        #endregion

        public PlugSizeReduction() {
        }

        public IFigure GetSizeChangeFigure() {
            var copyFig = PlugSymbolFigure.Copy();
            // newFig starts as a separate copy so it is a complete figure even before the first
            // scaling pass.
            var newFig = PlugSymbolFigure.Copy();
            // The usable height leaves out four border intervals. This local shadows the bh field,
            // so Bh and bh are different values here.
            double bh = SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4.0;
            // temp is the inverse of Bh divided by the usable height, rounded to two places and
            // then cut to one decimal. With Bh 300 and a usable height 200 the ratio is 1.5, 1/1.5
            // is 0.666, and temp is 0.6. The assert fails when the inverse is below 0.1.
            double ratio = Math.Round(Bh / bh, 2);
            double temp = (int)(1 / ratio * 10) / 10.0;
            System.Diagnostics.Debug.Assert(temp > 0.0);
            RecursiveChangeSize(temp, copyFig, ref newFig);

            return newFig;
        }

        /// <summary>
        /// 재귀적으로 계산..
        /// </summary>
        private void RecursiveChangeSize(double ratio, IFigure copyPlug, ref IFigure newPlug) {
            // Scales about the current fit-box centre, so the symbol stays in place while it
            // shrinks.
            var center = new Lemonade.Mathmatics.PointD(copyPlug.FitBox.CenterX, copyPlug.FitBox.CenterY);
            copyPlug = copyPlug.ScaleAt(ratio, center);
            newPlug = copyPlug as CompoundFigure;
            var tempWidth = Math.Round(copyPlug.FitBox.Width);
            var tempHeight = Math.Round(copyPlug.FitBox.Height);
            double width = tempWidth;
            double height = tempHeight;
            // Sizes are rounded before the check, so an overflow under half a unit counts as
            // fitting. The same factor is applied on each pass until both sides fit. A factor
            // outside 0 to 1 never shrinks the symbol, so no further pass is made with it.
            if(ratio > 0.0 && ratio < 1.0 &&
                (height > (SymbolDrawingSize.PageHeight - SymbolDrawingSize.PageBorderInterval * 4.0) ||
                width > (SymbolDrawingSize.PageWidth - SymbolDrawingSize.PageBorderInterval * 4.0))
                ) {
                RecursiveChangeSize(ratio, copyPlug, ref newPlug);
            }
        }
    }
}
