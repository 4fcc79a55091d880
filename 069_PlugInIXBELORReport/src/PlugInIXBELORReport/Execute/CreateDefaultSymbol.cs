/*
 * Builds a grid of numbered cells, one per cavity, as a flat list of figures. Each cell adds, in
 * order, a white rectangle, a red number label tagged "CircuitHole", and a dotted yellow
 * rectangle. Cells run ten to a row, and each new row sits 11 units lower.
 */
using System.Collections.Generic;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Document;
using Lemonade.Mathmatics;
using ZenbeNex;
using System.Drawing.Drawing2D;

namespace PlugInIXBELORReport.Execute
{
    public class CreateDefaultSymbol
    {
        /// <summary>
        /// Number of cells Run emits; zero or less yields an empty list.
        /// </summary>
        readonly int _numOfCavity;
        ICircuitDesign _design;

        public CreateDefaultSymbol(int numOfCavity, ICircuitDesign design)
        {
            this._numOfCavity = numOfCavity;
            _design = design;
            
        }
        /// <summary>
        /// 禁止删除
        /// </summary>
        /// <returns></returns>
        public List<IFigure> Run()
        {
            List<IFigure> figures = new List<IFigure>();
            // Counts cells in the current row; reset after the tenth so a new row starts.
            int _num = 1;
            int width = -11;
            double width_ = 0;
            int width2 = 0;
            int height2 = 11;
            int inofHeight = 0;

            // i runs from 1 to _numOfCavity and becomes the label text.
            for (int i =1; i< _numOfCavity + 1; i++)
            {
                var text = i.ToString();
              
                // width and width2 advance together, giving the first cell 0 to 11 in x, the
                // second 11 to 22.
                width += 11;
                width2 += 11;

               
                //创建文本
                TextFigure textFigure = new TextFigure(text, new PointD(width, height2 - 2), 2);
                textFigure.Height = 2;
                textFigure.Tag = "CircuitHole";
                textFigure.FillColor = System.Drawing.Color.Red;
                textFigure.SetBoundBoxes();
           

                //矩形
                RectangleFigure rect1 = new RectangleFigure(width, width_, width2, height2);
                rect1.StrokeColor = System.Drawing.Color.White;
     

                //矩形
                RectangleFigure rect3 = new RectangleFigure(width, width_, width2, height2);
                // Links the dotted rectangle to its label through the label's unique name.
                rect3.Tag = textFigure.UniqueName;
                rect3.StrokeDashStyle = DashStyle.Dot;
                rect3.StrokeThickness = 3;
                rect3.StrokeColor = System.Drawing.Color.Yellow;
                rect3.SetBoundBoxes();


                figures.Add(rect1);
                figures.Add(textFigure);
                figures.Add(rect3);

                // After ten cells, x resets and inofHeight drops by 11, so row two spans y -11 to
                // 0 and row three -22 to -11.
                if (_num == 10)
                {
                    _num = 0;

                    width = -11;
                    width_ = 0;
                    width2 = 0;
                    height2 = 11;

                    inofHeight =inofHeight - 11;

                    //向下偏移
                    width_ += inofHeight;
                    height2 += inofHeight;

                }
                // Running after the reset makes the next row's count start at 1.
                _num ++;
            }
            return figures;
        }
       
    }
}
