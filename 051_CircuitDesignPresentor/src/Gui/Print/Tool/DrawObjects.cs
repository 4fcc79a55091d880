/*
 * Prints the CAD figure container onto the print page graphics. Do clears the page to white, walks
 * the figures in the order CircuitFindHelper.SortFigures returns, skips hidden, NaN-rotated and
 * transparent ones, and hands a copy of each to PrintDraw. PrintDraw recurses through tables and
 * compound figures, and replaces ROMANS text with stroke segments from ShxFontConvertor. It
 * recolors and re-thickens each figure through SetFigureStyle and SetTextStyle for the chosen
 * color mode before drawing it. Because this styling changes the figure it is given, Do passes
 * f.Copy() rather than the container's figure, and MarginDraw finally whites out the page outside
 * the document area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.Print.Etc;

namespace CircuitDesignPresentor.Gui.Print.Tool
{
    public class DrawObjects
    {
        /// <summary>
        /// Categories that Do turns into tags on the copy: RightDownDirectCategory becomes
        /// RightDirectTag and RightUpDirectCategory becomes LeftDirectTag, which PrintDraw and
        /// SetFigureStyle then check.
        /// </summary>
        private const int RightDownDirectCategory = -6999;
        private const int RightUpDirectCategory = -7000;
        /// <summary>
        /// In the mono and gray-scale branches of SetFigureStyle, a figure of this category gets a
        /// black fill when its tag is null, a white fill when its tag is "[ColorBlock]", and keeps
        /// its fill for any other tag.
        /// </summary>
        private const int SpecificScaleTextCategory = -91;
        /// <summary>
        /// PrintDraw multiplies stroke thickness by 10 for RightDirectTag and by 5 for
        /// LeftDirectTag, and LeftDirectTag also forces a black fill in mono and gray-scale modes.
        /// </summary>
        private const int RightDirectTag = -99;
        private const int LeftDirectTag = -95;

        readonly PrintApp _printApp;
        readonly CadControl _cad;
        readonly IViewHandler _vh;
        /// <summary>
        /// Built once per DrawObjects; its constructor tries to load romans.shx from the
        /// application base directory, and ROMANS text is converted only if that file was found.
        /// </summary>
        private ShxFontConvertor _shxCvt;

        LineSegment _cacheLs;

        /// <summary>
        /// pa is dereferenced here, so it must not be null; cadCon and vh may be null, in which
        /// case Do prints nothing.
        /// </summary>
        public DrawObjects(PrintApp pa, CadControl cadCon, IViewHandler vh)
        {
            _printApp = pa;
            _cad = cadCon;
            _vh = vh;
            _shxCvt = new ShxFontConvertor();
            RectangleF pageRect = pa.PageBounds;
            _cacheLs = new LineSegment(0.0, 0.0, 0.0, 0.0);
        }

        public void Do()
        {
            if (_cad == null || _vh == null) return;
            if (_cad.FigureContainer == null) return;
            // The page is cleared before any figure is drawn, so the white margin strips and white
            // fills used later match the page background.
            _printApp.Graphics.Clear(Color.White);
            ViewInfo vi = new ViewInfo();
            vi.Stroke = GraphicsFactory.GetPen(GraphicResourceIDs.PreViewPen);
            vi.RenderGraphics = _printApp.Graphics;
            // Paint order follows this sorted list, so a later figure covers an earlier one where
            // they overlap.
            List<IFigure> figures = CircuitFindHelper.SortFigures(_cad.FigureContainer);

            IFigure cacheF = null;
            foreach (IFigure f in figures)
            {
                // Figures the container marks as invisible are looked up by unique name and left
                // off the printout.
                if (_cad.FigureContainer.ContainsUnvisibleFigure(f.UniqueName)) continue;
                // A figure whose rotation angle is NaN is skipped rather than drawn.
                if (double.IsNaN(f.RotationAngle)) continue;
                if (f.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) continue; // 기본문구는 출력되지 않도록
                if (f is TextFigure && ((TextFigure)f).FillColor.ToArgb() == Color.Transparent.ToArgb()) continue; // 기본문구는 출력되지 않도록

                // Styling in PrintDraw rewrites colors, thickness and Tag, so it works on this
                // copy; the copy is given the source's UniqueName explicitly so name-based lookups
                // see the same name.
                cacheF = f.Copy();
                cacheF.UniqueName = f.UniqueName;
                if (f.Category == RightDownDirectCategory) cacheF.Tag = RightDirectTag;
                if (f.Category == RightUpDirectCategory) cacheF.Tag = LeftDirectTag;
                PrintDraw(cacheF, vi, _vh);
            }
            // Runs after every figure so the white strips cover anything drawn beyond the document
            // area.
            MarginDraw();
        }

        /// <summary>
        /// Masks the page with four white strips: left of the document box, above it, right of it
        /// and below it. The box is widened by half a millimetre in printer pixels on every side,
        /// so a 0.5 mm border survives around it; for example at 4 px per mm the adjustment is 2
        /// px. r2 runs from the page top to the pixel row of dBox.MaxY and r4 from the row of
        /// dBox.MinY to the page bottom.
        /// </summary>
        private void MarginDraw()
        {
            // In SelectAll camera mode nothing is masked.
            if (_printApp.CameraMode == CameraArea.SelectAll.ToString()) return;
            IMinMaxBox dBox = _printApp.DocumentArea;
            // With no document area there is no box to mask around, so the whole drawing stays
            // visible.
            if (CheckUtil.NotExistObject(dBox)) return;
            
            float adjustment = _printApp.PrintOneMilimeterPixels() * 0.5f;
            float rightPixel = (float)_vh.XPositionToPixel(dBox.MaxX) + adjustment;
            float leftPixel = (float)_vh.XPositionToPixel(dBox.MinX) - adjustment;
            float topPixel = (float)_vh.YPositionToPixel(dBox.MinY) + adjustment;
            float bottomPixel = (float)_vh.YPositionToPixel(dBox.MaxY) - adjustment;

            // Right and Bottom are used as sizes, so each strip reaches the page edge.
            float w = _printApp.PageBounds.Right;
            float h = _printApp.PageBounds.Bottom;
            
            RectangleF r1 = new RectangleF(0, 0, leftPixel, h);
            RectangleF r2 = new RectangleF(0, 0, w, bottomPixel);
            RectangleF r3 = new RectangleF(rightPixel, 0, w - rightPixel, h);
            RectangleF r4 = new RectangleF(0, topPixel, w, h - topPixel);

            _printApp.Graphics.FillRectangles(Brushes.White, new RectangleF[] { r1, r2, r3, r4 });
        }

        /// <summary>
        /// Draws one figure or, for tables and compounds, each child in turn. ROMANS text is
        /// handled first and, when converted, never reaches the styling or drawing below. A
        /// non-compound RectangleFigure tagged "SymbolHoleArea" is dropped while its stroke is
        /// transparent. This check comes before SetFigureStyle, which in mono and gray-scale sets
        /// the stroke to black.
        /// </summary>
        private void PrintDraw(IFigure f, ViewInfo vi, IViewHandler vh)
        {
            // A true result means the text's stroke segments were already drawn through this
            // method, so the text itself is not drawn.
            if (ConvertToShxFont(f, vi, vh)) return;

            ICompoundFigure comp = f as ICompoundFigure;
            if (comp == null)
            {
                RectangleFigure re = f as RectangleFigure;
                if (re != null)
                {
                    if (System.Convert.ToString(re.Tag) == "SymbolHoleArea")
                    {
                        if (f.StrokeColor.ToArgb() == Color.Transparent.ToArgb()) return;
                    }
                }
            }
            // Containers are styled too before their children are recursed into, and each child is
            // then styled again on its own.
            SetFigureStyle(f);
            SetTextStyle(f);

            // A table is not drawn as a whole; only its child figures are printed.
            if (f is TableFigure)
            {
                foreach (IFigure ff in ((TableFigure)f).Figures)
                {
                    PrintDraw(ff, vi, vh);
                }
                return;
            }

            if (comp == null)
            {
                // This scaling runs after SetFigureStyle, so a fixed print thickness is multiplied
                // as well: 0.3 mm at 4 px/mm gives 1.2 px, and RightDirectTag turns that into 12
                // px.
                if (f.Tag is int && (int)f.Tag == RightDirectTag)
                    f.StrokeThickness *= 10;
                if (f.Tag is int && (int)f.Tag == LeftDirectTag)
                    f.StrokeThickness *= 5;
                
                BaseFigure f1 = f as BaseFigure;
                if (f1 != null)
                {
                    // When the figure's print-specific drawing returns false, its normal Draw is
                    // used instead.
                    bool isPrint = f1.PrintDraw(vi, vh);
                    if (!isPrint)
                    {
                        f1.Draw(vi, vh);
                    }
                }
                else
                {
                    f.Draw(vi, vh);
                }
            }
            else
            {
                // For compounds only the children are drawn, each through the full styling path.
                foreach (IFigure ff in comp.Figures)
                {
                    PrintDraw(ff, vi, vh);
                }
            }
        }

        /// <summary>
        /// Applies only to IText figures whose font family is ROMANS in any letter case. RomansTest
        /// returns an empty list when the SHX file is missing or a character has no glyph. That
        /// yields false, and the text is then printed normally. Each returned segment goes through
        /// PrintDraw, so it is styled and colored like any other figure.
        /// </summary>
        private bool ConvertToShxFont(IFigure text, ViewInfo vi, IViewHandler vh)
        {
            IText t = text as IText;
            if (t == null) return false;
            if (!t.FontFamilyName.ToUpper().Equals("ROMANS")) return false;

            List<IFigure> figs = _shxCvt.RomansTest(text);
            if (figs.Count == 0) return false;

            foreach (IFigure f in figs)
            {
                PrintDraw(f, vi, vh);
            }
            return true;
        }

        /// <summary>
        /// Sets print colors and thickness in three passes. First, non-color-block figures get
        /// their stroke and fill through ApplyComplementaryWhite. Next, mono and gray-scale modes
        /// override the colors. Last, a fixed print thickness overrides the width. Later passes
        /// win, so in mono even a color block ends with a black stroke.
        /// </summary>
        private void SetFigureStyle(IFigure f)
        {
            IFillFigure fillFig = f as IFillFigure;
            
            if (!IsColorBlock(f, f.Tag))
            {
                f.StrokeColor = CircuitDrawingColors.ApplyComplementaryWhite(f.StrokeColor);
                if (fillFig != null)
                {
                    fillFig.FillColor = CircuitDrawingColors.ApplyComplementaryWhite(fillFig.FillColor);
                }
            }

            // The mono and gray-scale branches do the same thing. The stroke turns black. A fill
            // of alpha 200 and RGB 128 gray turns LightGray, and LeftDirectTag gives black.
            // SpecificScaleTextCategory follows its tag, and every other fill turns white. The
            // checks run in that order, so a gray-filled LeftDirectTag figure ends up LightGray.
            if (_printApp.ColorMode == PageColor.Mono)
            {
                f.StrokeColor = System.Drawing.Color.Black;
                if (fillFig != null)
                {
                    if(fillFig.FillColor.ToArgb() == Color.FromArgb(200,128,128,128).ToArgb()) fillFig.FillColor = System.Drawing.Color.LightGray;
                    else if (f.Tag is int && (int)f.Tag == LeftDirectTag) fillFig.FillColor = System.Drawing.Color.Black;
                    else if (f.Category == SpecificScaleTextCategory)
                    {
                        if (f.Tag == null) fillFig.FillColor = System.Drawing.Color.Black;
                        else if ((f.Tag as string) == "[ColorBlock]") fillFig.FillColor = System.Drawing.Color.White;
                    }
                    else fillFig.FillColor = System.Drawing.Color.White;
                    
                }
            }
            if (_printApp.ColorMode == PageColor.GrayScale)
            {
                f.StrokeColor = System.Drawing.Color.Black;
                if (fillFig != null)
                {
                    if (fillFig.FillColor.ToArgb() == Color.FromArgb(200, 128, 128, 128).ToArgb()) fillFig.FillColor = System.Drawing.Color.LightGray;
                    else if (f.Tag is int && (int)f.Tag == LeftDirectTag) fillFig.FillColor = System.Drawing.Color.Black;
                    else if (f.Category == SpecificScaleTextCategory)
                    {
                        if (f.Tag == null) fillFig.FillColor = System.Drawing.Color.Black;
                        else if ((f.Tag as string) == "[ColorBlock]") fillFig.FillColor = System.Drawing.Color.White;
                    }
                    else fillFig.FillColor = System.Drawing.Color.White;
                }
            }

            // A Thickness of -1 keeps each figure's own width; any other value is taken as
            // millimetres. For example, 0.5 at 4 px per mm gives 2 px for every figure.
            if (_printApp.Thickness != -1)
            {
                float oneMilimeter = _printApp.PrintOneMilimeterPixels();
                float realPixel = oneMilimeter * _printApp.Thickness;
                f.StrokeThickness = realPixel;
            }

            // For RichSegmentFigure the final color and width are also pushed through
            // SetStrokeStyle as a PenStyle.
            if (f is RichSegmentFigure)
            {
                var ps = new PenStyle
                {
                    Color = f.StrokeColor,
                    Width = f.StrokeThickness
                };
                f.SetStrokeStyle(ps);
            }
        }

        /// <summary>
        /// For text, FillColor is the glyph color. Non-color-block text is passed through
        /// ApplyComplementaryWhite, and a resulting cyan becomes black. Any mode other than Color
        /// then forces black, even on color blocks.
        /// </summary>
        private void SetTextStyle(IFigure text)
        {
            IText ct = text as IText;
            if (ct == null) return;
            if (!IsColorBlock(text, text.Tag))
            {
                ct.FillColor = CircuitDrawingColors.ApplyComplementaryWhite(ct.FillColor);
                if (ct.FillColor.ToArgb() == Color.Cyan.ToArgb()) ct.FillColor = Color.Black;
            }
                
           if (_printApp.ColorMode != PageColor.Color)
           {
              ct.FillColor = Color.Black;
           }
        }

        /// <summary>
        /// A tag counts as a color block when its string is one of the four bracketed markers. A
        /// "CircuitReference" tag also counts, but only when the figure's FitBox center lies inside
        /// some fill figure; a null tag never counts.
        /// </summary>
        public bool IsColorBlock(IFigure f, object tag)
        {
            if (tag == null) return false;

            string symKind = tag.ToString();
            if (!string.IsNullOrEmpty(symKind))
            {
                if (symKind == "[StandardColor]" || symKind == "[ColorBlock]" ||
                    symKind == "[SqText]" || symKind == "[NmText]")
                {
                    return true;
                }

                if (symKind == "CircuitReference")
                {
                    if (ExistBackFillFigure(f.FitBox.CenterX, f.FitBox.CenterY)) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans every figure in the container plus the direct children of each CompoundFigure, one
        /// level deep, for an IFillFigure whose FitBox strictly contains the point. The comparisons
        /// are strict, so with Left 0, Right 10, Bottom 0, Top 5 the point (5, 2.5) matches but
        /// (10, 2.5) on the edge does not. The scan repeats in full for each call.
        /// </summary>
        private bool ExistBackFillFigure(double cenX, double cenY)
        {
            if (_cad == null) return false;
            if (_cad.FigureContainer == null) return false;
                    
            IEnumerable<IFigure> figs = _cad.FigureContainer.AllFigures;
            foreach (IFigure f in figs)
            {
                CompoundFigure comp = f as CompoundFigure;
                if (comp != null && comp.Figures != null)
                {
                    foreach (IFigure ff in comp.Figures)
                    {
                        IFillFigure fig = ff as IFillFigure;
                        if (fig != null)
                        {
                            if (ff.FitBox.Left < cenX && cenX < ff.FitBox.Right
                                && ff.FitBox.Bottom < cenY && cenY < ff.FitBox.Top)
                                return true;
                        }
                    }
                }

                IFillFigure tfig = f as IFillFigure;
                if (tfig != null)
                {
                    if (f.FitBox.Left < cenX && cenX < f.FitBox.Right
                                && f.FitBox.Bottom < cenY && cenY < f.FitBox.Top)
                        return true;
                }
            }
            return false;
        }

    }
}
