// using CircuitDesignPackage.Chart; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Print; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.Report.Chart; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Util.FigureUtil; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using Localization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport
{
    /// <summary>
    /// Builds the figures for a default terminal symbol. The Hole sub-type gives one numbered 60x60
    /// cell plus a 30-cell grid in Rects; any other sub-type gives _num numbered cells laid out in
    /// rows of ten.
    /// </summary>
    public class CreateDefaultSymbol
    {
        /// <summary>
        /// Number of grid cells put into Rects for the Hole sub-type, five per row, which makes six
        /// rows.
        /// </summary>
        private const int MAX_CIRCUIT_COUNT = 30;
        private IViewHandler _vh;
        private string _subType = String.Empty;
        /// <summary>
        /// Cell count used only by the branch for sub-types other than Hole.
        /// </summary>
        private int _num = 0;

        private List<RectangleFigure> _rects;
        /// <summary>
        /// Filled only by the Hole branch; passed together with the cell figures to the template
        /// creator.
        /// </summary>
        public List<RectangleFigure> Rects
        {
            get { return _rects; }
            set { _rects = value; }
        }

        public CreateDefaultSymbol(IViewHandler vh, string subType, int num)
        {
            this.Rects = new List<RectangleFigure>();
            this._vh = vh;
            this._subType = subType;
            this._num = num;
        }

        public List<IFigure> Run()
        {
            var fs = new List<IFigure>();

            // Position of the current cell within its row in the branch for other sub-types; it
            // restarts after the tenth cell.
            int last = 1;

            double x1 = 0;
            double y1 = 0;
            double x2 = 0;
            double y2 = 0;
            double num = 0;

            if (_subType == TerminalType.Hole.ToString())
            {
                x1 = -60;
                y1 = 0;
                x2 = 0;
                y2 = 60;
                num = 0;

                // After the shift the hole cell spans (0,0) to (60,60), and its label "1" sits at
                // (0,58).
                x1 = x1 + 60;
                x2 = x2 + 60;


                var one = new TextFigure("1", new PointD(x1, y2 - 2), 2);
                one.Height = 2;
                // Each cell is three figures: a white rectangle, a red label tagged
                // "SymbolHoleNum", and a dotted yellow rectangle whose Tag is the label's
                // UniqueName, which ties the cell to its number.
                one.Tag = "SymbolHoleNum";
                one.FillColor = Color.Red;
                one.SetBoundBoxes();

                var r1 = new RectangleFigure(x1, y1, x2, y2);
                r1.StrokeColor = Color.White;
                r1.SetBoundBoxes();

                var r2 = new RectangleFigure(x1, y1, x2, y2);
                r2.Tag = one.UniqueName;
                r2.StrokeDashStyle = DashStyle.Dot;
                r2.StrokeThickness = 3;
                r2.StrokeColor = Color.Yellow;
                r2.SetBoundBoxes();

                fs.Add(r1);
                fs.Add(one);
                fs.Add(r2);

                x1 = -12;
                y1 = 0;
                x2 = 0;
                y2 = 10;

                num = 0;

                // Grid trace: i 0 to 4 give x spans 0-12 through 48-60 at y 0-10. At i 5, x resets
                // and num becomes 10, so y is 10-20; i 25 to 29 end at y 50-60. These rectangles
                // go only into Rects, not into fs.
                for (int i = 0; i < MAX_CIRCUIT_COUNT; i++)
                {
                    if (i != 0 && i % 5 == 0)
                    {
                        x1 = -12; 
                        y1 = 0; 
                        x2 = 0; 
                        y2 = 10; 
                        num = num + 10;
                        y1 = y1 + num;
                        y2 = y2 + num;
                    }


                    x1 = x1 + 12;
                    x2 = x2 + 12;

                    var r = new RectangleFigure(x1, y1, x2, y2);
                    r.StrokeColor = Color.White;
                    Rects.Add(r);
                }
            }
            else
            {
                var x1_ = -11;
                var y1_ = 0;
                var x2_ = 0;

                var y2_ = 11;
                var num_ = 0;
                // Runs for i from 1 to _num, so a _num of zero or less produces no cells.
                for (var i = 1; i < _num + 1; i++)
                {
                    var name = i.ToString();
                    // Cells are 11 units square: cell 1 spans x 0-11 and y 0-11 with its label at
                    // (0,9), and cell 2 spans x 11-22.
                    x1_ = x1_ + 11;
                    x2_ = x2_ + 11;
                    var one = new TextFigure(name, new PointD(x1_, y2_ - 2), 2);
                    one.Height = 2;
                    one.Tag = "SymbolHoleNum";
                    one.FillColor = Color.Red;
                    one.SetBoundBoxes();

                    var r1 = new RectangleFigure(x1_, y1_, x2_, y2_);
                    r1.StrokeColor = Color.White;
                    r1.SetBoundBoxes();

                    var r2 = new RectangleFigure(x1_, y1_, x2_, y2_);
                    r2.Tag = one.UniqueName;
                    r2.StrokeDashStyle = DashStyle.Dot;
                    r2.StrokeThickness = 3;
                    r2.StrokeColor = Color.Yellow;
                    r2.SetBoundBoxes();

                    fs.Add(r1);
                    fs.Add(one);
                    fs.Add(r2);

                    // After the tenth cell in a row, x resets and y moves down by 11: cell 11
                    // spans y -11 to 0, and cell 21 spans -22 to -11. last becomes 0 and then 1
                    // below, so counting restarts.
                    if (last == 10)
                    {
                        last = 0;
                        x1_ = -11;
                        y1_ = 0;
                        x2_ = 0;
                        y2_ = 11;
                        num_ = num_ - 11;
                        y1_ = y1_ + num_;
                        y2_ = y2_ + num_;
                    }

                    last++;
                }
            }

            // Without a view handler only the cell figures are returned; otherwise the figures
            // from TemplateCreator, built from fs and Rects, are appended after them.
            if (_vh != null)
            {
                var tmpCreator = new Util.TemplateCreator(_vh, true, true, true, true, true);

                var tmpFs = tmpCreator.CreateTemplate(fs, Rects); 
                fs.AddRange(tmpFs);
            }

            return fs;
        }
    }
}
