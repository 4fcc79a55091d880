/*
 * Builds the placeholder figures for a connector symbol drawing and, when a view handler is given,
 * wraps them in a border sized to fit. Run picks one of two layouts from the sub type string. The
 * 5P case draws a single 60×60 hole numbered "1" and fills Rects with 30 circuit cells in rows of
 * 5. Every other sub type draws _num numbered holes in rows of 10 and leaves Rects empty. Each
 * hole becomes three figures: a white outline, a red number label and a dotted yellow outline
 * tagged with the label's unique name. TemplateCreator then recentres the figures and Rects inside
 * the border it builds, and its border figures are appended to the result.
 */
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport
{
    using Util = Gui.Report.Util;
    using Data = CircuitDesignPackage.Data;

    public class CreateDefaultSymbol
    {
        private IViewHandler _vh;
        private string _subType;
        private int _num;
        /// <summary>
        /// Circuit cell rectangles, filled by Run only in the 5P case. They go to TemplateCreator,
        /// which moves them by the same offset as the hole figures. The list is not cleared between
        /// calls, so a second 5P Run appends another 30 cells.
        /// </summary>
        public List<RectangleFigure> Rects { get; set; }
        /// <summary>
        /// Number of circuit cells laid out in the 5P case: 6 rows of 5.
        /// </summary>
        private const int MAX_CIRCUIT_COUNT = 30;

        public CreateDefaultSymbol(IViewHandler vh, string subType, int num)
        {
            Rects = new List<RectangleFigure>();
            _vh = vh;
            _subType = subType;
            _num = num;
        }

        public List<IFigure> Run()
        {
            List<IFigure> figs = new List<IFigure>();
            int count = 1;
            #region 5P 일때
            if (_subType == Data.TerminalType._5P.ToString() )
            {

                //// 홀 사각형
                double left = -60;
                double top = 0;
                double right = 0;
                double bottom = 60;
                double moveY = 0;
                // circuit 사각형
                left += 60;
                right += 60;
                // hole
                TextFigure frmCnt = new TextFigure("1", new PointD(left, bottom - 2), 2);
                frmCnt.Height = 2;
                frmCnt.Tag = "SymbolHoleNum";
                frmCnt.FillColor = Color.Red;
                frmCnt.SetBoundBoxes();
                // hole
                RectangleFigure holeRect = new RectangleFigure(left, top, right, bottom);
                holeRect.StrokeColor = Color.White;
                holeRect.SetBoundBoxes();
                // 마우스 근처로 갈 사각형
                RectangleFigure selecteRect = new RectangleFigure(left, top, right, bottom);
                // The tag ties the dotted selection outline to its number label through the
                // label's UniqueName.
                selecteRect.Tag = frmCnt.UniqueName;
                selecteRect.StrokeDashStyle = DashStyle.Dot;
                selecteRect.StrokeThickness = 3.0f;
                selecteRect.StrokeColor = Color.Yellow;
                selecteRect.SetBoundBoxes();

                figs.Add(holeRect);
                figs.Add(frmCnt);
                figs.Add(selecteRect);
                #endregion

                #region Circuit Rect
                //// 사각형
                left = -12;
                top = 0;
                right = 0;
                bottom = 10;
                moveY = 0;
                // circuit 사각형
                for (int i = 0; i < MAX_CIRCUIT_COUNT; i++)
                {
                    // Every fifth cell starts a new row: x is reset and y grows by 10. For
                    // example, i=5 gives x 0..12, y 10..20, and i=29 gives x 48..60, y 50..60. The
                    // 5×6 grid of 12×10 cells therefore covers the same 60×60 square as the hole.
                    if(i != 0)
                    {
                        if (i % 5 == 0)
                        {
                            left = -12;
                            top = 0;
                            right = 0;
                            bottom = 10;
                            moveY += 10;
                            top += moveY;
                            bottom += moveY;
                        }
                    }
                    // circuit 사각형
                    left += 12;
                    right += 12;
                    
                    // circuit
                    RectangleFigure circuitRect = new RectangleFigure(left, top, right, bottom);
                    circuitRect.StrokeColor = Color.White;

                    Rects.Add(circuitRect);
                }

                
                #endregion
            }
            else
            {
                int left = -11;
                int top = 0;
                int right = 0;
                int bottom = 11;
                int moveY = 0;

                // Holes are numbered 1 to _num; a _num of zero or less draws nothing and leaves
                // figs empty.
                for (int i = 1; i < _num + 1; i++)
                {
                    string s = i.ToString();
                    // 홀 사각형
                    left += 11;
                    right += 11;
                    // hole
                    TextFigure frmCnt = new TextFigure(s, new PointD(left, bottom - 2), 2);
                    frmCnt.Height = 2;
                    frmCnt.Tag = "SymbolHoleNum";
                    frmCnt.FillColor = Color.Red;
                    frmCnt.SetBoundBoxes();
                    // hole
                    RectangleFigure holeRect = new RectangleFigure(left, top, right, bottom);
                    holeRect.StrokeColor = Color.White;
                    holeRect.SetBoundBoxes();
                    // 마우스 근처로 갈 사각형
                    RectangleFigure selecteRect = new RectangleFigure(left, top, right, bottom);
                    selecteRect.Tag = frmCnt.UniqueName;
                    selecteRect.StrokeDashStyle = DashStyle.Dot;
                    selecteRect.StrokeThickness = 3.0f;
                    selecteRect.StrokeColor = Color.Yellow;
                    selecteRect.SetBoundBoxes();

                    figs.Add(holeRect);
                    figs.Add(frmCnt);
                    figs.Add(selecteRect);

                    // count tracks the position within a row. After the 10th hole, x is reset and
                    // the row moves 11 units down in y (moveY becomes -11, then -22, and so on),
                    // and count restarts at 1 after the increment below. For example, hole 11
                    // spans x 0..11, y -11..0.
                    if (count == 10)
                    {
                        count = 0;
                        left = -11;
                        top = 0;
                        right = 0;
                        bottom = 11;
                        moveY -= 11;
                        top += moveY;
                        bottom += moveY;
                    }
                    count++;
                }
            }

            // Without a view handler the figures are returned with no border, and Rects keep their
            // unmoved coordinates.
            if(_vh != null)
            {
                Util.TemplateCreator tmp = new Util.TemplateCreator(_vh);
                // CreateTemplate returns null for an empty figs list or when no border could be
                // built; in those cases only the symbol figures are returned.
                var tmpFigs = tmp.CreateTemplate(figs, Rects);

                if (tmpFigs != null)
                    figs.AddRange(tmpFigs);
            }

            return figs;
        }
    }
}
