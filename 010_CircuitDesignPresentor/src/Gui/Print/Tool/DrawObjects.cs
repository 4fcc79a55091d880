/*
 * Renders the CAD figure container onto a print page, then blanks everything outside the document
 * area. Do clears the page, walks the sorted visible figures and hands a copy of each to
 * PrintDraw. PrintDraw recurses through compound figures, and ROMANS text is drawn as the figures
 * ShxFontConvertor returns for it. Before drawing, SetFigureStyle and SetTextStyle recolour the
 * copy for white paper and the page colour mode, and rescale its stroke width in print pixels.
 * IsColorBlock, backed by ExistBackFillFigure, exempts tagged figures from the white-to-dark swap.
 * MarginDraw runs last so its white strips cover anything drawn past the area.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.GraphicsConfig;
using ZenbeNex.Print;

namespace CircuitDesignPresentor.Gui.Print.Tool
{
    public class DrawObjects
    {
        private readonly PrintApp _printApp;
        private readonly CadControl _cad;
        private IViewHandler _vh;
        private ShxFontConvertor _shxCvt;

        private LineSegment _cacheLs;

        public DrawObjects(PrintApp pa, CadControl cadCon, IViewHandler vh)
        {
            _printApp = pa;
            _cad = cadCon;
            _vh = vh;
            _shxCvt = new ShxFontConvertor();
            RectangleF pb = pa.PageBounds;

            _cacheLs = new LineSegment(0, 0, 0, 0);
        }

        public void Do()
        {
            // Nothing is drawn, not even the white background, when the control, the view handler
            // or the container is missing.
            if (_cad == null || _vh == null) return;
            if (_cad.FigureContainer == null) return;

            _printApp.Graphics.Clear(Color.White);
            // One ViewInfo is shared by every figure drawn in this pass, and all drawing goes to
            // the print Graphics.
            ViewInfo vi = new ViewInfo() { Stroke = ZenbeNex.View.GraphicsFactory.GetPen("PreViewPenID"), RenderGraphics = _printApp.Graphics };

            List<IFigure> sortFigures = CircuitDesignPresentor.Helper.CircuitFindHelper.SortFigures(_cad.FigureContainer);
            IFigure clonefig = null;
            foreach (var f in sortFigures)
            {                
                // Figures the container holds as invisible are skipped.
                if (_cad.FigureContainer.ContainsUnvisibleFigure(f.UniqueName))
                {
                }
                else
                {
                    // A figure whose rotation is NaN is left off the page.
                    if (double.IsNaN(f.RotationAngle))
                    {
                        continue;
                    }
                    // The style setters below write colours and widths onto the figure they are
                    // given, so they work on this copy instead of the container's figure; the copy
                    // is given the source's UniqueName.
                    clonefig = f.Copy();
                    clonefig.UniqueName = f.UniqueName;
                    PrintDraw(clonefig, vi, _vh);
                }
            }
            // Must run after all figures so the white margins paint over any figure parts lying
            // outside the document area.
            MarginDraw();
        }
        private void MarginDraw()
        {
            // No margins are drawn in SelectAll camera mode, or when no document area is set.
            if (_printApp.CameraMode == CircuitDesignPresentor.Gui.Print.Etc.CameraArea.SelectAll.ToString()) return;
            IMinMaxBox _documentArea = _printApp.DocumentArea;
            if (Lemonade.CheckUtil.NotExistObject(_documentArea)) return;

            // Pads the document area by half a millimetre on each side. At 12 pixels per
            // millimetre the pad is 6 px, so an area whose left edge maps to pixel 100 gets a
            // white left strip 94 px wide.
            float m_TO_cm_converter = _printApp.PrintOneMilimeterPixels()*0.5f;
            float _rightside = (float)_vh.XPositionToPixel(_documentArea.MaxX) + m_TO_cm_converter;
            float _leftSide = (float)_vh.XPositionToPixel(_documentArea.MinX) - m_TO_cm_converter;
            // The minimum Y maps to the bottom edge and the maximum Y to the top, so page pixels
            // grow downward.
            float _bottom = (float)_vh.YPositionToPixel(_documentArea.MinY) + m_TO_cm_converter;
            float _top = (float)_vh.YPositionToPixel(_documentArea.MaxY) - m_TO_cm_converter;

            float _paperOriginX = (float)(_printApp.PageBounds.Right);
            float _paperOriginY = (float)(_printApp.PageBounds.Bottom);

            // Each strip runs from a page edge to the padded area and spans the full page in the
            // other direction; the corners are painted twice.
            RectangleF _leftMargin = new RectangleF(0, 0, _leftSide, _paperOriginY);
            RectangleF _topMargin = new RectangleF(0, 0, _paperOriginX, _top);
            RectangleF _rightMargin = new RectangleF(_rightside, 0, _paperOriginX - _rightside, _paperOriginY);
            RectangleF _bottomMargin = new RectangleF(0, _bottom, _paperOriginX, _paperOriginY - _bottom);
            _printApp.Graphics.FillRectangles(Brushes.White, new RectangleF[] { _leftMargin, _topMargin, _rightMargin, _bottomMargin });
        }

        private void PrintDraw(IFigure f, ViewInfo vi, IViewHandler vh)
        {
            // ROMANS text that was converted is finished here; its pieces go through PrintDraw
            // themselves and get their own styling.
            if (ConvertToShxFont(f, vi, vh)) return;
            // Styling also runs on compound figures, before each of their children is styled and
            // drawn in turn.
            SetFigureStyle(f);
            SetTextStyle(f);      

            var cf = f as ICompoundFigure;
            if (cf == null)
            {
                var bf = f as BaseFigure;
                if (bf != null)
                {
                    // A BaseFigure gets its print-specific drawing first; a false return falls
                    // back to the normal Draw.
                    bool printDrawn = bf.PrintDraw(vi, vh);
                    if (!printDrawn)
                    {
                        bf.Draw(vi, vh);
                    }
                }
                else
                {
                    f.Draw(vi, vh);
                }
            }
            else
            {
                foreach (var subf in cf.Figures)
                {
                    PrintDraw(subf, vi, vh);                    
                }
            }
        }

        private bool ConvertToShxFont(IFigure text, ViewInfo vi, IViewHandler vh)
        {
            var txt = text as IText;
            if (txt == null) return false;
            // The font name is upper-cased first, so "romans" or "Romans" match as well.
            if (!txt.FontFamilyName.ToUpper().Equals("ROMANS")) return false;
            var lst = _shxCvt.RomansTest(text);
            // An empty result means no conversion, and the text is drawn the normal way.
            if (lst.Count == 0) return false;
            foreach (var f in lst)
            {
                PrintDraw(f, vi, vh);
            }
            return true;
        }

        private void SetFigureStyle(IFigure f)
        {
            var ff = f as IFillFigure;
            // Tagged colour blocks keep their own colours; other figures get stroke and fill
            // passed through ApplyComplementaryWhite before the colour mode is applied.
            if (!IsColorBlock(f, f.Tag))
            {
                f.StrokeColor = CircuitDrawingColors.ApplyComplementaryWhite(f.StrokeColor);

                //solid blcok 아닌데 (solid block이면 흰색으로 칠하지 않는다) 칠해져 있으면 보통 흰색이니까 검은 색으로 바꿨줌
                if (ff != null)
                {
                    ff.FillColor = CircuitDrawingColors.ApplyComplementaryWhite(ff.FillColor);
                }
            }


            // Runs after the swap above: Mono forces black, GrayScale passes the colours through
            // ApplyMonoBrightness, and Color keeps them.
            if (_printApp.ColorMode == CircuitDesignPresentor.Gui.Print.Etc.PageColor.Mono)
            {
                f.StrokeColor = Color.Black;
                if (ff != null)
                {
                    ff.FillColor = Color.Black;
                }
            }
            else if (_printApp.ColorMode == CircuitDesignPresentor.Gui.Print.Etc.PageColor.GrayScale)
            {
                f.StrokeColor = CircuitDrawingColors.ApplyMonoBrightness(f.StrokeColor);
                if (ff != null)
                {
                    ff.FillColor = CircuitDrawingColors.ApplyMonoBrightness(ff.FillColor);
                }
            }
            //else AsIs

            if (!(_printApp.Thickness == -1))
            {
                // Thickness -1 keeps each figure's own width; any other value is millimetres
                // turned into print pixels, so 0.25 at 12 px/mm gives a 3 px stroke.
                float oneMilimeter = _printApp.PrintOneMilimeterPixels();
                float newThickness = oneMilimeter * (float)(_printApp.Thickness);
                f.StrokeThickness = newThickness;
            }

            //WireFigure는 pen을 갖고 있기 때문에 widht 조정을 위해 pen style을 셋팅해준다!!
            if (f is RichSegmentFigure)
            {
                // The pen is built after the colour and thickness steps so it carries their final
                // values.
                PenStyle newPenStyle = new PenStyle() { Color = f.StrokeColor, Width = f.StrokeThickness };
                f.SetStrokeStyle(newPenStyle);
            }
        }

        private void SetTextStyle(IFigure text)
        {
            var txt = text as IText;
            if (txt == null) return;
            // Text fill goes through the same colour-block exemption as figure colours.
            if (!IsColorBlock(text, text.Tag))
            {
                txt.FillColor = CircuitDrawingColors.ApplyComplementaryWhite(txt.FillColor);
            }

            // Outside Color mode, both Mono and GrayScale force text to black.
            if (!(_printApp.ColorMode == CircuitDesignPresentor.Gui.Print.Etc.PageColor.Color))
            {
                txt.FillColor = Color.Black;
            }
        }

        /// <summary>
        /// True for the four exact tag markers. A "CircuitReference" tag counts only when the
        /// figure's fit-box centre lies on a filled figure. A null or empty tag gives false.
        /// </summary>
        public bool IsColorBlock(IFigure f, object tag)
        {
            if (tag == null) return false;
            string str = tag.ToString();
            if (!string.IsNullOrEmpty(str))
            {
                //Lemonade이냐 standard냐에 따라..
                if (str == "[StandardColor]" || str == "[ColorBlock]" || str == "[SqText]" || str == "[NmText]") return true;
                else if (str == "CircuitReference")
                {
                    if (ExistBackFillFigure(f.FitBox.CenterX, f.FitBox.CenterY)) return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Searches every figure in the container, and the direct children of each CompoundFigure
        /// but no deeper nesting, for a fill figure whose fit box strictly contains the point. A
        /// centre lying exactly on an edge does not count, and the box test takes Bottom to be
        /// below Top.
        /// </summary>
        private bool ExistBackFillFigure(double cenX, double cenY)
        {
            if (_cad == null) return false;
            if (_cad.FigureContainer == null) return false;
            foreach (var f in _cad.FigureContainer.AllFigures)
            {
                var cFig = f as CompoundFigure;
                if (cFig != null && cFig.Figures != null)
                {
                    foreach (var cF in cFig.Figures)
                    {
                        var cFF = cF as IFillFigure;
                        if (cFF != null)
                        {
                            if (cF.FitBox.Left < cenX && cenX < cF.FitBox.Right && cF.FitBox.Bottom < cenY && cenY < cF.FitBox.Top)
                                return true;
                        }
                    }
                }

                var ff = f as IFillFigure;
                if (ff != null)
                {
                    if (f.FitBox.Left < cenX && cenX < f.FitBox.Right && f.FitBox.Bottom < cenY && cenY < f.FitBox.Top)
                        return true;
                }
            }
            return false;

        }
    }
}
