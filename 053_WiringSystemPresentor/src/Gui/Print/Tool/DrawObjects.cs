/*
 * Renders one CAD control's figures onto the print Graphics held by a PrintApp. Do clears the page
 * to white, then copies each visible figure, rebuilds the copy's bounding boxes and hands it to
 * PrintDraw. PrintDraw recolors the figure according to ColorMode and Thickness and draws it
 * through the view handler. It recurses into compound figures and passes a color-block flag down,
 * so children of tagged blocks keep their colors. ROMANS text is replaced by figures from
 * ShxFontConvertor. Finally MarginDraw paints white over everything outside a chosen camera area.
 * PageBounds must be set on the PrintApp before construction, because the clipper is built from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Gui.Print.Etc;

namespace WiringSystem.Presentor.Gui.Print.Tool {
    public class DrawObjects {
        readonly PrintApp _printApp;
        readonly CadControl _cad;

        IViewHandler _vh;
        ShxFontConvertor _shxCvt;
        /// <summary>
        /// Built once from PageBounds in the constructor; later changes to PageBounds do not reach
        /// it.
        /// </summary>
        ViewClipper _vc;
        /// <summary>
        /// A single segment reused by every clipped line draw.
        /// </summary>
        LineSegment _cacheLs;

        public DrawObjects(PrintApp pa, CadControl cadCon, IViewHandler vh) {
            _printApp = pa;
            _cad = cadCon;
            _vh = vh;

            _shxCvt = new ShxFontConvertor();
            RectangleF a = pa.PageBounds;
            _vc = new ViewClipper(new Vector2D(a.X, a.Y),
                                                     new Vector2D(a.Width, a.Height));
            _cacheLs = new LineSegment(0, 0, 0, 0);
        }

        public void Do() {
            // Graphics must already be assigned. The clear runs before the FigureContainer check,
            // so a control without a container prints a blank white page.
            _printApp.Graphics.Clear(Color.White);

            ViewInfo vi = new ViewInfo {
                Stroke = GraphicsFactory.GetPen("PreViewPenID"),
                RenderGraphics = _printApp.Graphics
            };

            if (_cad.FigureContainer == null) return;

            IEnumerable<IFigure> filter = _cad.FigureContainer.AllFigures;
            foreach (IFigure f in filter) {
                // Hidden figures and figures whose rotation angle is NaN are skipped.
                if (_cad.FigureContainer.ContainsUnvisibleFigure(f.UniqueName)) continue;
                if (double.IsNaN(f.RotationAngle)) { continue; }

                IFigure newFigure = f.Copy();
                // Name, category and tag are set on the copy explicitly; the tag later decides
                // IsColorBlock.
                newFigure.UniqueName = f.UniqueName;
                newFigure.Category = f.Category;
                newFigure.Tag = f.Tag;
                // 텍스트의 경우 볼딩을 값을 구할 수 없으므로 예상한 광성이로 구해준다.
                TextFigure tf = newFigure as TextFigure;
                // Text bounding boxes are measured through the view handler; every other figure
                // computes its own.
                if (null != tf) {
                    Rectangle2D tbBox = FigureItemUtil.GetTextBoundBox(tf, _vh);
                    tf.SetBoundBoxes(tbBox);
                }
                else {
                    newFigure.SetBoundBoxes();
                }
                PrintDraw(newFigure, vi, _vh);
            }
            
            MarginDraw();
        }

        void MarginDraw() {
            // SelectAll prints the whole document, so nothing is masked.
            if (_printApp.CameraMode == CameraArea.SelectAll.ToString()) return;
            IMinMaxBox mnx = _printApp.DocumentArea;
            if (CheckUtil.NotExistObject(mnx)) return;
            // Half a millimetre in device pixels widens the kept area so edge strokes are not cut;
            // at 600 dpi t is about 11.8.
            float t = _printApp.PrintOneMilimeterPixels() / 2;

            float maxX = (float)_vh.XPositionToPixel(mnx.MaxX) + t;
            float minX = (float)_vh.XPositionToPixel(mnx.MinX) - t;
            // minY becomes the top of the bottom band and maxY the bottom of the top band, so the
            // code expects MaxY to map to the smaller pixel value.
            float minY = (float)_vh.YPositionToPixel(mnx.MinY) + t;
            float maxY = (float)_vh.YPositionToPixel(mnx.MaxY) - t;

            float pW = _printApp.PageBounds.Right;
            float pH = _printApp.PageBounds.Bottom;

            // Left, top, right and bottom bands cover the page outside the kept rectangle; they
            // overlap at the corners.
            RectangleF r1 = new RectangleF(0f, 0f, minX, pH);
            RectangleF r2 = new RectangleF(0f, 0f, pW, maxY);
            RectangleF r3 = new RectangleF(maxX, 0f, pW - maxX, pH);
            RectangleF r4 = new RectangleF(0f, minY, pW, pH - minY);

            _printApp.Graphics.FillRectangles(Brushes.White, new RectangleF[] { r1, r2, r3, r4 });
        }

        void PrintDraw(IFigure f, ViewInfo vi, IViewHandler vh, bool enforceColorBlock = false) {
            // Converted ROMANS text is drawn as its replacement figures, and the original text is
            // not drawn.
            if (ConvertToShxFont(f, vi, vh)) return;

            SetFigureStyle(f, enforceColorBlock);
            SetTextStyle(f, enforceColorBlock);
            // Once a compound figure is a color block, every child it recurses into inherits the
            // flag.
            if (!enforceColorBlock)  enforceColorBlock = IsColorBlock(f.Tag);

            ICompoundFigure cf = f as ICompoundFigure;
            if(null == cf) {
                BaseFigure bf = f as BaseFigure;
                if(null != bf) {
                    // Tries clipped line drawing first, then the print-specific draw, and uses
                    // plain Draw only if both report false.
                    bool clip = bf.ClipLineBasePrintDraw(vi, vh, _vc, _cacheLs);
                    if (clip) return;
                    bool print = bf.PrintDraw(vi, vh);
                    if (print) return;
                    if (!print) { bf.Draw(vi, vh); }
                }
                else {
                    f.Draw(vi, vh);
                }
            }
            else {
                foreach (IFigure figure in cf.Figures) {
                    PrintDraw(figure, vi, vh, enforceColorBlock);
                }
            }
        }

        bool ConvertToShxFont(IFigure text, ViewInfo vi, IViewHandler vh) {
            IText t = text as IText;
            if (null == t) return false;
            // The font match ignores case through ToUpper. An empty conversion result falls back
            // to normal drawing.
            if (!t.FontFamilyName.ToUpper().Equals("ROMANS")) return false;

            List<IFigure> figures = _shxCvt.RomansTest(text);
            if (figures.Count == 0) return false;
            foreach (IFigure f in figures) {
                PrintDraw(f, vi, vh);
            }
            return true;
        }

        /// <summary>
        /// Order of steps: white is swapped to black unless the figure is a color block, then Mono
        /// or GrayScale overrides the colors, including those of color blocks, then the thickness
        /// override is applied.
        /// </summary>
        void SetFigureStyle(IFigure f, bool enforceColorBlock = false) {
            IFillFigure ff = f as IFillFigure;
            if (!enforceColorBlock) {
                if (!IsColorBlock(f.Tag)) {
                    f.StrokeColor = PrintNoteGraphics.ApplyComplementaryWhite(f.StrokeColor);
                    if (null != ff) {
                        ff.FillColor = PrintNoteGraphics.ApplyComplementaryWhite(ff.FillColor);
                    }
                }
            }

            // 인쇄 옵션 처리
            if (_printApp.ColorMode == PageColor.Mono) {
                f.StrokeColor = Color.Black;
                if (null != ff) {
                    ff.FillColor = Color.Black;
                }
            }

            if (_printApp.ColorMode == PageColor.GrayScale) {
                f.StrokeColor = PrintNoteGraphics.ApplyMonoBrightness(f.StrokeColor);
                if (null != ff) {
                    ff.FillColor = PrintNoteGraphics.ApplyMonoBrightness(ff.FillColor);
                }
            }

            if (_printApp.Thickness != -1) {
                float one = _printApp.PrintOneMilimeterPixels();
                // For example, Thickness 0.5 at 600 dpi gives about 11.8 pixels.
                float th = one * _printApp.Thickness;
                f.StrokeThickness = th;
            }

            // Rich segment figures get their pen style rebuilt from the final color and width.
            RichSegmentFigure r = f as RichSegmentFigure;
            if (null != r) {
                PenStyle ps = new PenStyle {
                    Color = f.StrokeColor,
                    Width = f.StrokeThickness
                };
                f.SetStrokeStyle(ps);
            }
        }

        void SetTextStyle(IFigure text, bool enforceColorBlock = false) {
            IText t = text as IText;
            if (null == t) return;

            if (!enforceColorBlock) {
                if (!IsColorBlock(text.Tag)) {
                    t.FillColor = PrintNoteGraphics.ApplyComplementaryWhite(t.FillColor);
                }
            }
            // 인쇄 옵션 처리
            if (_printApp.ColorMode != PageColor.Color) {
                t.FillColor = Color.Black;
            }
        }


        /// <summary>
        /// Tags match only by exact string equality with one of four values.
        /// </summary>
        public bool IsColorBlock(object tag) {
            if (tag == null) return false;
            string s = tag.ToString();
            if (!string.IsNullOrEmpty(s)) {
                if (s == "[StandardColor]" || s == "[SqText]" || s == HarnessTags.TerminalDirection
                    || s == HarnessTags.CircuitBlock) return true;
            }
            return false;
        }
    }
}
